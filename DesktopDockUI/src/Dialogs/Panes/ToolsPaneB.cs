/*
 * Tracks the display layout through a fingerprint string from a native DLL and adapts groups and
 * icons when that layout changes. GetResolutionFingerprint picks the 64-bit or 32-bit DLL, and
 * ParseResolutionFingerprint turns the string into monitor records. DoDetectResolutionChange
 * compares the new string with the one kept in Settings. It can save and restore each group's
 * geometry per fingerprint, move groups and loose icons onto a new primary monitor, and rescale
 * the remaining groups to their monitor's new origin and size before saving and reloading the
 * desktop. The pane also clears the per-resolution values and runs an auto-layout after an
 * optional snapshot prompt.
 */
#region

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using DesktopDockUI.Properties;
using DesktopDockUI.Simulation;
using Microsoft.SDK.Samples.VistaBridge.Library;
using Microsoft.Win32;

#endregion

namespace DesktopDockUI.Dialogs.Panes
{
    public class ToolsPaneB : BasePane
    {
        /// <summary>
        /// One parsed fingerprint entry: screen bounds, the trimmed name and whether the entry was
        /// flagged primary.
        /// </summary>
        public struct CustomMonitor
        {
            public Rectangle Bounds;
            public string Name;
            public bool IsPrimary;
        }

        private ToolsPane ToolsParent;

        /// <summary>
        /// The same native entry point is declared for both DLLs; GetResolutionFingerprint chooses
        /// between them.
        /// </summary>
        [DllImport("DesktopDock64.dll",
            EntryPoint = "GetResolutionFingerprint",
            CharSet = CharSet.Unicode)]
        private static extern bool GetResolutionFingerprint64(StringBuilder Result);

        [DllImport("DesktopDock.dll",
            EntryPoint = "GetResolutionFingerprint",
            CharSet = CharSet.Unicode)]
        private static extern bool GetResolutionFingerprint32(StringBuilder Result);

        private bool IsInitalized = false;

        public ToolsPaneB(ToolsPane ToolsParent)
        {
            this.ToolsParent = ToolsParent;
        }

        public override void RefreshGroupBasedSettings(bool ChangingPanes)
        {
        }

        private void SwitchPages_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Switches the parent ToolsPane to its pane index 0.
            ToolsParent.SwitchToPane(0);
        }

        public static string GetResolutionFingerprint()
        {
            // The native call writes into this 5000-character buffer, and the returned string is
            // used as an identity of the current monitor setup.
            StringBuilder SB = new StringBuilder(5000);
            if (Program.Is64BitMode())
                GetResolutionFingerprint64(SB);
            else
                GetResolutionFingerprint32(SB);
            return SB.ToString();
        }


        /// <summary>
        /// Entries are separated by ';'; each has brackets trimmed from its ends and must split on
        /// '|' into exactly six fields: x, y, width, height, primary flag and name. For example
        /// "[0|0|1920|1080|1|A];[1920|0|1280|1024|0|B]" gives primary A at 0,0 and B at 1920,0.
        /// Entries with another field count or a field that will not parse are dropped, so an empty
        /// input gives an empty list.
        /// </summary>
        public static List<CustomMonitor> ParseResolutionFingerprint(string ResolutionFingerprint)
        {
            List<CustomMonitor> Ret = new List<CustomMonitor>();
            foreach (string MonitorID in ResolutionFingerprint.Split(';'))
            {
                string EditID = MonitorID.Trim(new char[] {'[', ']'});
                string[] Split = EditID.Split('|');
                if (Split.Length == 6)
                {
                    try
                    {
                        CustomMonitor Monitor = new CustomMonitor();
                        Monitor.Bounds.X = int.Parse(Split[0]);
                        Monitor.Bounds.Y = int.Parse(Split[1]);
                        Monitor.Bounds.Width = int.Parse(Split[2]);
                        Monitor.Bounds.Height = int.Parse(Split[3]);
                        Monitor.IsPrimary = (int.Parse(Split[4]) != 0);
                        Monitor.Name = Split[5].Trim();
                        Ret.Add(Monitor);
                    }
                    catch
                    {
                    }
                }
            }
            return Ret;
        }

        /// <summary>
        /// Resolution order: a name match ignoring case and outer whitespace, then the first
        /// primary monitor, then the first monitor, then 0,0 for an empty list.
        /// </summary>
        private static Point GetMonitorOrigin(List<CustomMonitor> Monitors, string MonitorID)
        {
            foreach (CustomMonitor Monitor in Monitors)
            {
                if (Monitor.Name.Trim().ToLower() != MonitorID.Trim().ToLower()) continue;
                return Monitor.Bounds.Location;
            }
            foreach (CustomMonitor Monitor in Monitors)
            {
                if (!Monitor.IsPrimary) continue;
                return Monitor.Bounds.Location;
            }
            foreach (CustomMonitor Monitor in Monitors)
            {
                return Monitor.Bounds.Location;
            }
            return new Point(0, 0);
        }

        /// <summary>
        /// Uses the same fallback order as GetMonitorOrigin, except that an empty list yields
        /// Win32.VirtualScreenSize.
        /// </summary>
        private static Size GetMonitorSize(List<CustomMonitor> Monitors, string MonitorID)
        {
            foreach (CustomMonitor Monitor in Monitors)
            {
                if (Monitor.Name.Trim().ToLower() != MonitorID.Trim().ToLower()) continue;
                return Monitor.Bounds.Size;
            }
            foreach (CustomMonitor Monitor in Monitors)
            {
                if (!Monitor.IsPrimary) continue;
                return Monitor.Bounds.Size;
            }
            foreach (CustomMonitor Monitor in Monitors)
            {
                return Monitor.Bounds.Size;
            }
            return Win32.VirtualScreenSize;
        }

        internal static void DoDetectResolutionChange()
        {
            // Clearing the stored fingerprint makes the first call after re-enabling a
            // start-of-tracking call, so no adjustment runs against a stale layout.
            if (!Settings.AdjustGroupsForResolution)
            {
                Settings.ResolutionLastFingerprint = "";
                return;
            }
            if (!Features.Purchased_AlwaysTrue[FeatureID.Snapshots])
            {
                Settings.ResolutionLastFingerprint = GetResolutionFingerprint();
                return;
            }

            string NewFingerprint = GetResolutionFingerprint();
            string NewFingerprintRKey = "Resolution" + NewFingerprint;
            string OldFingerprint = Settings.ResolutionLastFingerprint;
            string OldFingerprintRKey = "Resolution" + OldFingerprint;
            // Stored before any early return, so each call compares against the fingerprint seen
            // by the previous call.
            Settings.ResolutionLastFingerprint = NewFingerprint;

            if (OldFingerprint == NewFingerprint) return;
            if (OldFingerprint == "")
                //Just starting to track..
                return;
            // Read before anything moves; monitor origins below are shifted by this area's
            // top-left corner.
            Rectangle OldArea = Win32.VirtualScreenArea;
            List<CustomMonitor> Monitors = ParseResolutionFingerprint(NewFingerprint);
            if (Monitors.Count == 0) return;

            string PrimaryMonitor = "";
            string OldPrimaryMonitor = Settings.PrimaryMonitorLast;
            // The first monitor flagged primary names the new primary; with none flagged,
            // PrimaryMonitor stays empty, no primary change is reported and PrimaryMonitorLast is
            // kept.
            foreach (CustomMonitor Monitor in Monitors)
            {
                if (!Monitor.IsPrimary) continue;
                PrimaryMonitor = Monitor.Name;
                break;
            }

            bool PrimaryMonitorChanged = false;
            if (OldPrimaryMonitor != "" &&
                PrimaryMonitor != "" &&
                OldPrimaryMonitor != PrimaryMonitor)
                PrimaryMonitorChanged = true;

            if (PrimaryMonitor != "")
                Settings.PrimaryMonitorLast = PrimaryMonitor;

            DeskGroupSettings Groups = new DeskGroupSettings();
            // Saves ten values per group (ID, x, y, cx, cy, MonitorX, MonitorY, MonitorCX,
            // MonitorCY, szMonitor) under "Resolution" plus the fingerprint being left.
            if (Settings.StoreGroupDataPerResolution)
            {
                List<string> ToS = new List<string>();
                foreach (DeskGroup Group in Groups.Groups)
                {
                    ToS.Add(Group.ID.ToString() ?? "");
                    ToS.Add(Group.x.ToString() ?? "");
                    ToS.Add(Group.y.ToString() ?? "");
                    ToS.Add(Group.cx.ToString() ?? "");
                    ToS.Add(Group.cy.ToString() ?? "");
                    ToS.Add(Group.MonitorX.ToString() ?? "");
                    ToS.Add(Group.MonitorY.ToString() ?? "");
                    ToS.Add(Group.MonitorCX.ToString() ?? "");
                    ToS.Add(Group.MonitorCY.ToString() ?? "");
                    ToS.Add(Group.szMonitor ?? "");
                }
                Settings.ResolutionSetting_Set(OldFingerprintRKey, ToS.ToArray());
            }
            Groups.Reload();

            IconElementSettings Icons = null;

            Dictionary<int, DeskGroup> CurrentGroups = new Dictionary<int, DeskGroup>();
            foreach (DeskGroup Group in Groups.Groups)
                CurrentGroups.Add(Group.ID, Group);
            if (Settings.StoreGroupDataPerResolution)
            {
                string[] VSplit = Settings.ResolutionSetting_Get(NewFingerprintRKey);
                int Len = VSplit.Length;
                // Drops a trailing partial record, for example 23 values become 20, or two
                // records.
                Len -= Len%10;
                for (int i = 0; i < Len; i += 10)
                {
                    try
                    {
                        int ID = int.Parse(VSplit[i]);
                        if (!CurrentGroups.ContainsKey(ID)) continue;
                        DeskGroup Group = CurrentGroups[ID];
                        Group.x = int.Parse(VSplit[i + 1]);
                        Group.y = int.Parse(VSplit[i + 2]);
                        Group.cx = int.Parse(VSplit[i + 3]);
                        Group.cy = int.Parse(VSplit[i + 4]);
                        Group.MonitorX = int.Parse(VSplit[i + 5]);
                        Group.MonitorY = int.Parse(VSplit[i + 6]);
                        Group.MonitorCX = int.Parse(VSplit[i + 7]);
                        Group.MonitorCY = int.Parse(VSplit[i + 8]);
                        Group.szMonitor = VSplit[i + 9];
                        // A group restored here leaves CurrentGroups, so only groups without a
                        // stored layout for this fingerprint go through the follow-primary and
                        // scaling steps below.
                        CurrentGroups.Remove(ID);
                    }
                    catch
                    {
                    }
                }
            }

            //if the primary monitor has changed since the last time we checked, and this was not a 
            //Restore operation, move fence off their monitor, and onto the new primary monitor
            if (
                PrimaryMonitorChanged &&
                !Settings.StoreGroupDataPerResolution &&
                Settings.AdjustGroupsForResolution_FollowPrimary
                )
            {
                //If we don't already have a fence on the new primary monitor..
                bool NewPrimaryAlreadyFilled = false;
                foreach (DeskGroup Group in CurrentGroups.Values)
                {
                    if (Group.szMonitor != PrimaryMonitor) continue;
                    NewPrimaryAlreadyFilled = true;
                    break;
                }
                if (!NewPrimaryAlreadyFilled)
                {
                    // Renaming szMonitor is enough to move a group; the scaling loop then places
                    // it using the new monitor's origin and size.
                    foreach (DeskGroup Group in CurrentGroups.Values)
                    {
                        if (Group.szMonitor != OldPrimaryMonitor) continue;
                        Group.szMonitor = PrimaryMonitor;
                    }
                }

                //If we don't already have an icon on the new primary monitor..
                if (!NewPrimaryAlreadyFilled && Settings.DesktopAutoArrange)
                {
                    Icons = new IconElementSettings();
                    bool CurrentInPrimary = false;
                    foreach (IconElement Icon in Icons.Icons)
                    {
                        // Only icons outside any group (GroupID -1) are considered, and an icon
                        // counts as on the primary only if its path still exists as a file or
                        // directory.
                        if (Icon.GroupID != -1) continue;
                        if (Icon.MonitorLast != PrimaryMonitor) continue;
                        try
                        {
                            if (
                                !(File.Exists(Icon.Name) ||
                                  Directory.Exists(Icon.Name))
                                )
                                continue;
                        }
                        catch
                        {
                            continue;
                        }
                        CurrentInPrimary = true;
                        break;
                    }
                    // Clearing Icons means nothing was changed, so the icon settings are not
                    // saved.
                    if (CurrentInPrimary)
                        Icons = null;
                    else
                    {
                        Point PrimaryOrigin = GetMonitorOrigin(Monitors, PrimaryMonitor);
                        foreach (IconElement Icon in Icons.Icons)
                        {
                            if (Icon.GroupID != -1) continue;
                            if (Icon.MonitorLast != OldPrimaryMonitor) continue;
                            Trace.WriteLine("Moving icon " + Icon.Name + " to " + PrimaryMonitor);
                            Icon.MonitorLast = PrimaryMonitor;
                        }
                    }
                }
            }


            foreach (DeskGroup Group in CurrentGroups.Values)
            {
                // A zero stored monitor size falls back to the primary screen size, which also
                // keeps the ratios below from dividing by zero.
                if (Group.MonitorCX == 0) Group.MonitorCX = Win32.PrimaryScreenSize.Width;
                if (Group.MonitorCY == 0) Group.MonitorCY = Win32.PrimaryScreenSize.Height;
                Size OldMonitorSize = new Size(Group.MonitorCX, Group.MonitorCY);
                Size NewMonitorSize = GetMonitorSize(Monitors, Group.szMonitor);
                Point NewMonitorOrigin = GetMonitorOrigin(Monitors, Group.szMonitor);
                NewMonitorOrigin.X -= OldArea.X;
                NewMonitorOrigin.Y -= OldArea.Y;

                //Adjust X and Y offsets on the new screen
                if (Group.szMonitor.Trim() != "")
                {
                    // Translates the group by the shift between its stored monitor origin and the
                    // new one; groups with a blank monitor name keep their position here.
                    Group.x += NewMonitorOrigin.X - Group.MonitorX;
                    Group.y += NewMonitorOrigin.Y - Group.MonitorY;
                }

                //Adjust CX and CY offsets on the new screen
                try
                {
                    double RatioX = ((double)NewMonitorSize.Width/(double)OldMonitorSize.Width);
                    double RatioY = ((double)NewMonitorSize.Height/(double)OldMonitorSize.Height);

                    // MonitorX/Y must hold the new origin before the next lines, which scale the
                    // group's offset from that origin. For example x=2020, origin 1920 and width
                    // 1280 to 2560 give ratio 2.0 and x=(2020-1920)*2+1920=2120, while cx=300
                    // becomes 600.
                    Group.MonitorX = NewMonitorOrigin.X;
                    Group.MonitorY = NewMonitorOrigin.Y;
                    Group.MonitorCX = NewMonitorSize.Width;
                    Group.MonitorCY = NewMonitorSize.Height;
                    Group.x = (int)Math.Round((Group.x - Group.MonitorX)*RatioX) + Group.MonitorX;
                    Group.y = (int)Math.Round((Group.y - Group.MonitorY)*RatioY) + Group.MonitorY;
                    Group.cx = (int)Math.Round(Group.cx*RatioX);
                    Group.cy = (int)Math.Round(Group.cy*RatioY);
                }
                catch
                {
                }
            }
            Groups.Save();
            if (Icons != null)
                Icons.Save();
            // Saves the groups, and the icons when they changed, then fully reloads the desktop
            // with the new positions.
            Settings.UpdateDesktop_FullReload(false);
        }

        private void ResetStoredScreenResolutionInformation()
        {
            // Deletes every value in the writable Settings key whose name starts with
            // "Resolution", which covers the per-fingerprint layouts written by
            // DoDetectResolutionChange; if the key cannot be opened, nothing happens.
            RegistryKey K = Settings.GetKey("Settings", true);
            if (K == null) return;
            string[] Names = K.GetValueNames();
            foreach (string Name in Names)
            {
                if (Name.StartsWith("Resolution"))
                    K.DeleteValue(Name);
            }
            Settings.UpdateDesktop_FullReload(false);
            MessageBox.Show(FindForm(),
                            (Localization.NSLocalizedString(
                                "Stored screen-resolution information has been reset.\n\nYour fences will be scaled to the new screen resolution the next time you change screen resolutions.")),
                            "Fences", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void ResetStoredResolutionInfo_Click(object sender, EventArgs e)
        {
            ResetStoredScreenResolutionInformation();
        }

        private void DoAutoLayout_Click(object sender, EventArgs e)
        {
            DoAutoLayout_ClickStatic(sender, e);
        }

        /// <summary>
        /// Returns true only when the user chose to take a snapshot and it was taken; it returns
        /// false for Cancel, for No, when the Snapshots feature flag is off and when
        /// Settings.Disabled is set.
        /// </summary>
        public static bool DoAutoLayout_ClickStatic(object sender, EventArgs e)
        {
            bool Captured = false;
            if (!Features.Purchased_AlwaysTrue[FeatureID.Snapshots]) return Captured;
            if (Settings.Disabled)
            {
                MessageBox.Show(Localization.NSLocalizedString(
                    "Cannot perform an auto-layout while Fences is not enabled."),
                                "Fences");
                return Captured;
            }

            DialogResult DR = DialogResult.None;
            if (Utils.IsVista())
            {
                if (DR == DialogResult.None)
                {
                    TaskDialog T = new TaskDialog();
                    T.StartupLocation = TaskDialogStartupLocation.CenterScreen;
                    T.Cancelable = true;
                    T.Caption = "Fences";
                    T.Instruction = Localization.NSLocalizedString("Take snapshot before applying?");
                    T.Content =
                        Localization.NSLocalizedString(
                            "Would you like to take a snapshot of your current configuration before applying auto-layout?");
                    T.MainIcon = TaskDialogStandardIcon.Information;
                    T.Controls.Add(new TaskDialogCommandLink("yes",
                                                             Localization.NSLocalizedString(
                                                                 "Take a new snapshot before performing auto-layout"),
                                                             Localization.NSLocalizedString("Yes")));
                    T.Controls.Add(new TaskDialogCommandLink("no",
                                                             Localization.NSLocalizedString(
                                                                 "Just perform auto-layout"),
                                                             Localization.NSLocalizedString("No")));
                    T.Controls.Add(new TaskDialogCommandLink("cancel", "",
                                                             Localization.NSLocalizedString("Cancel")));
                    TaskDialogResult TDR = T.Show();
                    // Cancel is the default, so closing the task dialog or an unrecognised button
                    // choice aborts the auto-layout.
                    DR = DialogResult.Cancel;
                    if (TDR.StandardButtonClicked != TaskDialogStandardButton.Cancel)
                    {
                        if (TDR.CustomButtonClicked == "yes") DR = DialogResult.Yes;
                        else if (TDR.CustomButtonClicked == "no") DR = DialogResult.No;
                        else if (TDR.CustomButtonClicked == "cancel") DR = DialogResult.Cancel;
                    }
                }
            }
            else
            {
                DR = MessageBox.Show(Localization.NSLocalizedString(
                                         "Would you like to take a snapshot of your current configuration before performing an auto-layout?"),
                                     "Fences", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            }

            if (DR == DialogResult.Cancel) return Captured;

            if (DR == DialogResult.Yes)
            {
                // The snapshot is taken before DoInitalLayout so that the configuration from
                // before the layout is the one captured.
                ToolsPaneA.TakeSnapshot(0, false);
                Captured = true;
            }

            Program.DoInitalLayout(0, false);

            return Captured;
        }

        private void FencesEnabled_CheckedChanged(object sender, EventArgs e)
        {
        }
    }
}
