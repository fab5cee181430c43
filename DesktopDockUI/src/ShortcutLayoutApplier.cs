/*
 * Applies an OEM fence layout to the current desktop. Shortcut files are collected from the
 * desktop and a second folder. A group is built for each layout fence with its position and size,
 * and each file is matched to at most one fence's shortcut list. Leftover files can go to a
 * catch-all fence. When unmatched layout shortcuts remain and createAllIconsBelongToNoFence is
 * set, link files are written for them and aos runs twice before an early return. Otherwise, the
 * matched items are placed in rows, groups that received nothing are dropped, skin names may be
 * localized, and both sets are finished with btm and ml.
 */
#define TRACE

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

public sealed partial class ShortcutLayoutApplier
{
    public static void ApplyLayout(string defaultDynamicSkinName, DesktopDockUI.OEMLayouts.OEMLayout oemLayout, bool shouldApplySkins, bool createAllIconsBelongToNoFence)
    {
        Tracing.bwu();

        DeskGroupSet newGroupSettings = new DeskGroupSet(oemLayout.Fences.Count); // During processing, this list will hold the Fences.

        ShortcutSet desktopShortcuts = new ShortcutSet();

        string[] dirs =
            new string[]
            {
                Environment.GetFolderPath(Environment.SpecialFolder.Desktop),
                Path.Combine(Environment.ExpandEnvironmentVariables(StringTable.ahq(-389491292)), StringTable.ahq(-389491275))
            };

        foreach (string dir in dirs)
        {
            try
            {
                if (!Directory.Exists(dir))
                {
                    continue;
                }

                // Paths are compared after ToLower, so a file reached twice is added only once. If
                // anything throws while a folder is being read, the rest of that folder is skipped
                // and the loop moves to the next one.
                foreach (string file in Directory.GetFiles(dir, StringTable.ahq(-389506377)))
                {
                    bool alreadyExists = false;

                    foreach (ShortcutItem shortcutItem in desktopShortcuts.mi)
                    {
                        if (shortcutItem.od.ToLower() != file.ToLower())
                        {
                            continue;
                        }

                        alreadyExists = true;
                    }

                    if (!alreadyExists)
                    {
                        ShortcutItem shortcutItem = new ShortcutItem();
                        shortcutItem.od = file;

                        desktopShortcuts.mi.Add(shortcutItem);
                    }
                }
            }
            catch { }
        }

        if (!oemLayout.IsBlank)
        {
            Tracing.mv(oemLayout.Visuals.ccv());
            Tracing.mv(oemLayout.Visuals.ccw());
            Tracing.mw(oemLayout.Visuals.ccy());
        }

        // Group i takes the ID i, so a fence's index and its group ID are the same number in the
        // steps below.
        for (int i = 0; i < oemLayout.Fences.Count; i++)
        {
            newGroupSettings.kx[i].bsw(i);
            newGroupSettings.kx[i].bsw(oemLayout.Fences[i].bsj());
            newGroupSettings.kx[i].bsx(oemLayout.Fences[i].cct().X);
            newGroupSettings.kx[i].bsy(oemLayout.Fences[i].cct().Y);
            newGroupSettings.kx[i].bsz(oemLayout.Fences[i].ccs().Width);
            newGroupSettings.kx[i].bta(oemLayout.Fences[i].ccs().Height);

            // A negative coordinate is measured back from the right or bottom edge of the primary
            // screen. For example, X = -300 on a 1920-pixel-wide screen becomes 1620.
            if (newGroupSettings.kx[i].bsx() < 0)
            {
                newGroupSettings.kx[i].bsx(Screen.PrimaryScreen.Bounds.Width + newGroupSettings.kx[i].bsx());
            }

            if (newGroupSettings.kx[i].bsy() < 0)
            {
                newGroupSettings.kx[i].bsy(Screen.PrimaryScreen.Bounds.Height + newGroupSettings.kx[i].bsy());
            }
        }

        int newLocationFenceIDtoAddItemsWithUnknownLocation = -1;

        // The first fence whose ccr flag is set becomes the catch-all target for unmatched items.
        // The value stays -1 when no fence has the flag.
        for (int i = 0; i < oemLayout.Fences.Count; i++)
        {
            if (!oemLayout.Fences[i].ccr())
            {
                continue;
            }

            newLocationFenceIDtoAddItemsWithUnknownLocation = newGroupSettings.kx[i].bsw();

            break;
        }

        if (shouldApplySkins)
        {
            Tracing.nb(newLocationFenceIDtoAddItemsWithUnknownLocation);
        }

        // Every item is marked unassigned with -1. The matching below only takes unassigned items,
        // which keeps each item in at most one fence.
        foreach (ShortcutItem shortcutItem in desktopShortcuts.mi)
        {
            shortcutItem.oe = -1;
        }

        // This becomes the set of distinct layout shortcuts. Each one that finds a desktop match
        // is removed below, so what remains afterward are the layout shortcuts with no file on the
        // desktop.
        List<DesktopDockUI.OEMLayouts.OEMShortcut> listOEMshortcuts = new List<DesktopDockUI.OEMLayouts.OEMShortcut>();

        foreach (DesktopDockUI.OEMLayouts.OEMLayoutFence oemLayoutFence in oemLayout.Fences)
        {
            foreach (DesktopDockUI.OEMLayouts.OEMShortcut oemShortcut in oemLayoutFence.ccu())
            {
                if (listOEMshortcuts.Contains(oemShortcut))
                {
                    continue;
                }

                listOEMshortcuts.Add(oemShortcut);
            }
        }

        Dictionary<int, List<ShortcutItem>> itemsByFenceID = new Dictionary<int, List<ShortcutItem>>();

        for (int oemLayoutFenceIdx = 0; oemLayoutFenceIdx < oemLayout.Fences.Count; oemLayoutFenceIdx++)
        {
            int newFenceID = newGroupSettings.kx[oemLayoutFenceIdx].bsw();

            DesktopDockUI.OEMLayouts.OEMLayoutFence oemLayoutFence = oemLayout.Fences[oemLayoutFenceIdx];

            foreach (DesktopDockUI.OEMLayouts.OEMShortcut oemShortcut in oemLayoutFence.ccu())
            {
                ShortcutItem shortcutItem = null;

                foreach (ShortcutItem candidate in desktopShortcuts.mi)
                {
                    // The first unassigned candidate that Matches wins. Fences are visited in
                    // layout order, so an earlier fence takes a shared item before a later fence
                    // sees it.
                    if (candidate.oe != -1 || !oemShortcut.Matches(candidate))
                    {
                        continue;
                    }

                    shortcutItem = candidate;

                    break;
                }

                if (shortcutItem == null)
                {
                    continue;
                }

                shortcutItem.oe = newFenceID;

                if (listOEMshortcuts.Contains(oemShortcut))
                {
                    listOEMshortcuts.Remove(oemShortcut);
                }

                if (!itemsByFenceID.ContainsKey(newFenceID))
                {
                    itemsByFenceID[newFenceID] = new List<ShortcutItem>();
                }

                itemsByFenceID[newFenceID].Add(shortcutItem);
            }
        }

        // Unmatched items go to the catch-all fence only when skins are not being applied and such
        // a fence exists.
        if (!shouldApplySkins && newLocationFenceIDtoAddItemsWithUnknownLocation >= 0)
        {
            foreach (ShortcutItem shortcutItem in desktopShortcuts.mi)
            {
                if (shortcutItem.oe != -1)
                {
                    continue;
                }

                shortcutItem.oe = newLocationFenceIDtoAddItemsWithUnknownLocation;

                if (!itemsByFenceID.ContainsKey(shortcutItem.oe))
                {
                    itemsByFenceID[shortcutItem.oe] = new List<ShortcutItem>();
                }

                itemsByFenceID[shortcutItem.oe].Add(shortcutItem);
            }
        }

        // This branch writes link files for the layout shortcuts left unmatched and then returns.
        // Because of that, it skips the row layout, group pruning, skin localization, btm and ml
        // below.
        if (createAllIconsBelongToNoFence && listOEMshortcuts.Count > 0)
        {
            foreach (DesktopDockUI.OEMLayouts.OEMShortcut oemShortcut in listOEMshortcuts)
            {
                string safeShortcutName = oemShortcut.SafeFileName;
                string fencesExePath = Path.Combine(ApplicationPaths.ef.app, safeShortcutName + StringTable.ahq(-389506412));

                string linkFolder = Path.Combine(Environment.ExpandEnvironmentVariables(StringTable.ahq(-389491321)), StringTable.ahq(-389491310));

                if (!Directory.Exists(linkFolder))
                {
                    Directory.CreateDirectory(linkFolder);
                }

                string newLink = Path.Combine(linkFolder, safeShortcutName + StringTable.ahq(-389503226));

                try
                {
                    // A failed serialization is ignored, and the desktop link below is still
                    // created pointing at newLink.
                    Serializer.oz(oemShortcut, newLink);
                }
                catch { }

                string linkPathNoFence = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), safeShortcutName + StringTable.ahq(-389506785));

                int linkNoFenceFileCounter = 1;

                // The name gets a counter until it is free. The first fallback uses 2, so an
                // existing name becomes name, separator, 2 and suffix, then 3, and so on.
                while (File.Exists(linkPathNoFence))
                {
                    linkNoFenceFileCounter++;

                    linkPathNoFence =
                        Path.Combine(
                            Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory),
                            safeShortcutName + StringTable.ahq(-389491587) + linkNoFenceFileCounter + StringTable.ahq(-389491596));
                }

                DataFolders.aey(linkPathNoFence, newLink, string.Empty, string.Empty, fencesExePath);
            }

            Tracing.bwf();

            // aos runs twice with a 500 ms pause between the runs.
            aos(oemLayout, shouldApplySkins, false);

            Thread.Sleep(500);

            aos(oemLayout, shouldApplySkins, false);

            return;
        }

        // Within each fence, items are laid out in a single row in match order with Y = 0. X steps
        // by 266, so the third item gets X = 532.
        foreach (KeyValuePair<int, List<ShortcutItem>> kvp in itemsByFenceID)
        {
            int countX = 0;
            int countY = 0;

            foreach (ShortcutItem shortcutItem in kvp.Value)
            {
                shortcutItem.oh = countX;
                shortcutItem.oi = countY;
                shortcutItem.oj = 0;

                countX += 266;
            }
        }

        Dictionary<int, DesktopDockUI.Simulation.DeskGroup> unusedDeskGroups = new Dictionary<int, DesktopDockUI.Simulation.DeskGroup>();

        foreach (DesktopDockUI.Simulation.DeskGroup deskGroup in newGroupSettings.kx)
        {
            unusedDeskGroups[deskGroup.bsw()] = deskGroup;
        }

        // A group counts as used when at least one item carries its ID. Items left at -1 keep no
        // group alive, because group IDs start at 0.
        foreach (ShortcutItem shortcutItem in desktopShortcuts.mi)
        {
            if (!unusedDeskGroups.ContainsKey(shortcutItem.oe))
            {
                continue;
            }

            unusedDeskGroups.Remove(shortcutItem.oe);
        }

        foreach (DesktopDockUI.Simulation.DeskGroup deskGroup in unusedDeskGroups.Values)
        {
            newGroupSettings.kx.Remove(deskGroup);
        }

        // Localization runs only when skins are not applied, a default skin path is given, that
        // file exists, and a language folder was resolved.
        if (!shouldApplySkins && defaultDynamicSkinName != string.Empty)
        {
            if (!File.Exists(defaultDynamicSkinName))
            {
                Trace.WriteLine(StringTable.ahq(-389491648) + defaultDynamicSkinName + StringTable.ahq(-389500736));
            }

            if (File.Exists(defaultDynamicSkinName))
            {
                LanguageResolver.ResolveLanguage();

                // Skipped when no language folder was found, because ResolvedLanguage is then empty.
                if (LanguageResolver.ResolvedLanguage != null && LanguageResolver.ResolvedLanguage != string.Empty)
                {
                    foreach (DesktopDockUI.Simulation.DeskGroup deskGroup in newGroupSettings.kx)
                    {
                        // rd derives each remaining group's skin name from the default skin, the
                        // group's current value from cda and the resolved language. The result is
                        // stored through bsw whether or not it changed, and the trace line records
                        // which case occurred.
                        string newDynamicSkinName = LanguageResolver.rd(defaultDynamicSkinName, deskGroup.cda(), LanguageResolver.ResolvedLanguage, deskGroup.cda());

                        if (deskGroup.cda() != newDynamicSkinName)
                        {
                            Trace.WriteLine(StringTable.ahq(-389491664) + deskGroup.cda() + StringTable.ahq(-389501657) + newDynamicSkinName + StringTable.ahq(-389491695) + LanguageResolver.ResolvedLanguage + StringTable.ahq(-389491473) + defaultDynamicSkinName + StringTable.ahq(-389500736));
                        }
                        else
                        {
                            Trace.WriteLine(StringTable.ahq(-389491484) + deskGroup.cda() + StringTable.ahq(-389491695) + LanguageResolver.ResolvedLanguage + StringTable.ahq(-389491473) + defaultDynamicSkinName + StringTable.ahq(-389500736));
                        }

                        deskGroup.bsw(newDynamicSkinName);
                    }
                }
            }
        }

        // btm and ml run only on this path, after the groups have been pruned and the items
        // positioned.
        newGroupSettings.btm();

        desktopShortcuts.ml();

        Tracing.bwl();
    }
}
