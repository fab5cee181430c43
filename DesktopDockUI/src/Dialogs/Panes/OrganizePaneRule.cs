/*
 * Shows one organize rule as a row: an enable checkbox, an icon, the rule description as a link,
 * and a link naming the target fence. The constructor stores the settings and the rule, builds the
 * controls, then calls RefreshRule, which fills the two text parts and hands layout to
 * UpdateRuleLinkTextControls. The checkbox, the fence context menu and the edit dialog each change
 * RuleInUse, then usually call Rules.Save, Settings.UpdateDesktop_ReloadRules and RefreshRule in
 * that order. ShowEditDialog keeps string copies of the rule taken before the dialog opens, so it
 * can rebuild the rule when the edit is cancelled or leaves it empty.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DesktopDockUI.Simulation;

namespace DesktopDockUI.Dialogs.Panes
{
    public partial class OrganizePaneRule : UserControl
    {
        private DeskGroupSettings _DeskGroups;
        public DeskGroupSettings DeskGroups
        {
            get
            {
                return _DeskGroups;
            } private set
            {
                _DeskGroups = value;
            }
        }

        private Rule _RuleInUse;
        public Rule RuleInUse
        {
            get
            {
                return _RuleInUse;
            }
            private set
            {
                _RuleInUse = value;
            }
        }

        /// <summary>
        /// RulePart1 holds the rule description and RulePart2 the target fence text; RulePart2 is
        /// empty when the rule is disabled, and UpdateRuleLinkTextControls hides the joining label
        /// and fence link in that case.
        /// </summary>
        string RulePart1 = "";
        string RulePart2 = "";

        /// <summary>
        /// Walks up the Parent chain until an OrganizePane is found; returns null while the row is
        /// not yet placed inside one, for example during construction.
        /// </summary>
        public OrganizePane ParentPane
        {
            get
            {
                Control TestPane = this;
                while (TestPane != null && !(TestPane is OrganizePane))
                    TestPane = TestPane.Parent;
                if (TestPane == null)
                    return null;
                return (OrganizePane)TestPane;
            }
        }

        /// <summary>
        /// The value comes from the static OrganizePane.Rules, but it is read only once a parent
        /// pane exists, so calls made before the row is parented return null and do not fill the
        /// cache.
        /// </summary>
        protected RuleSettings _Rules = null;
        public RuleSettings Rules
        {
            get
            {
                if (_Rules != null)
                    return _Rules;
                if (ParentPane == null)
                    return null;
                _Rules = OrganizePane.Rules;
                return _Rules;
            }
        }

        bool Initalizing = true;

        /// <summary>
        /// Both fields must be set before RefreshRule runs, because it reads RuleInUse and
        /// DeskGroups; RuleInUse must not be null.
        /// </summary>
        public OrganizePaneRule(DeskGroupSettings DeskGroups, Rule RuleInUse)
        {
            this.DeskGroups = DeskGroups;
            this.RuleInUse = RuleInUse;
            InitializeComponent();
            // Replaces the designer image with a DPI-scaled one; RefreshRule below replaces it
            // again with the rule's own image if that differs.
            RuleImage.Image = Program.ScaleBitmap(Properties.Resources.SortIcon_Folder, Properties.Resources.SortIcon_Folder_2x, true);

            Program.TransformAllControl(this);
            Localization.Translate(this);

            // Set after Localization.Translate so the translated text keeps a space on each side.
            JoiningLabel.Text = " " + Localization.NSLocalizedString("go to") + " ";

            Initalizing = false;
            // Runs before the font and visibility handlers are attached, so the first layout comes
            // from this call alone.
            RefreshRule();

            // The labels size themselves to their text, so font and visibility changes alter their
            // widths and the row has to be laid out again.
            this.FontChanged += FontChanged_UpdatePositions;
            RuleDescLink.FontChanged += FontChanged_UpdatePositions;
            JoiningLabel.FontChanged += FontChanged_UpdatePositions;
            FenceSelectionLink.FontChanged += FontChanged_UpdatePositions;

            this.VisibleChanged += FontChanged_UpdatePositions;
            RuleDescLink.VisibleChanged += FontChanged_UpdatePositions;
            JoiningLabel.VisibleChanged += FontChanged_UpdatePositions;
            FenceSelectionLink.VisibleChanged += FontChanged_UpdatePositions;
        }

        /// <summary>
        /// Builds the two text parts from the rule. For example, an enabled rule that targets a
        /// group titled "Docs" with PlaceAtEndOfTargetGroup false gives RulePart2 "Docs (at the
        /// start of the Fence)". If the target ID matches no group, the text becomes "choose a
        /// Fence..." and TargetGroupID is reset to -1 in memory only, since nothing here saves it.
        /// </summary>
        public void RefreshRule()
        {
            Initalizing = true;
            RulePart1 = RuleInUse.Description;

            if (!RuleInUse.Enabled)
                RulePart2 = "";
            else
            {
                string TargetGroupName = "";
                if (RuleInUse.TargetGroupID != -1)
                {
                    foreach (DeskGroup CheckGroup in DeskGroups.Groups)
                    {
                        if (CheckGroup.ID != RuleInUse.TargetGroupID)
                            continue;
                        TargetGroupName = CheckGroup.szTitle;
                        // A title that is empty or only whitespace is shown as "Unnamed Fence", so
                        // the group still counts as found below.
                        if (CheckGroup.szTitle.Trim() == "")
                            TargetGroupName = Localization.NSLocalizedString("Unnamed Fence");
                        break;
                    }
                }

                if (TargetGroupName == "")
                {
                    TargetGroupName = Localization.NSLocalizedString("choose a Fence...");
                    if (RuleInUse.TargetGroupID != -1)
                        RuleInUse.TargetGroupID = -1;
                }
                else if (!RuleInUse.PlaceAtEndOfTargetGroup)
                    TargetGroupName += " (" + Localization.NSLocalizedString("at the start of the Fence") + ")";
                RulePart2 = TargetGroupName;
            }

            // The comparison keeps the checkbox from being set when it already matches;
            // RuleEnabled_CheckedChanged also returns early when the values agree.
            if (RuleEnabled.Checked != RuleInUse.Enabled)
                RuleEnabled.Checked = RuleInUse.Enabled;
            System.Drawing.Bitmap NewImage = RuleInUse.GetImage();
            // This is a reference comparison, so the image is assigned only when GetImage returns
            // a different object.
            if (RuleImage.Image != NewImage)
                RuleImage.Image = NewImage;

            UpdateRuleLinkTextControls();
            Initalizing = false;
        }

        /// <summary>
        /// Ampersands are doubled because labels treat a single &amp; as a mnemonic prefix: "A
        /// &amp; B" becomes "A &amp;&amp; B", which displays as "A &amp; B". RuleDescLink2 is
        /// hidden but sizes itself to the full text, so its width serves as the measured width for
        /// RuleDescLink, which has a fixed size and AutoEllipsis.
        /// </summary>
        private void UpdateRuleLinkTextControls()
        {
            if (RuleDescLink.Text != RulePart1.Replace("&", "&&"))
            {
                RuleDescLink.Text = RulePart1.Replace("&", "&&");
                RuleDescLink2.Text = RulePart1.Replace("&", "&&");
            }
            if (FenceSelectionLink.Text != RulePart2.Replace("&", "&&"))
                FenceSelectionLink.Text = RulePart2.Replace("&", "&&");
            // With no target text, the description is never underlined and its LinkEnabled flag is
            // cleared; otherwise it underlines on hover and LinkEnabled is set.
            LinkBehavior NewBehavior = LinkBehavior.HoverUnderline;
            if (RulePart2 == "")
                NewBehavior = LinkBehavior.NeverUnderline;
            if (RuleDescLink.LinkBehavior != NewBehavior)
            {
                RuleDescLink.LinkBehavior = NewBehavior;
                if (RuleDescLink.LinkBehavior == LinkBehavior.NeverUnderline)
                    RuleDescLink.LinkEnabled = false;
                else
                    RuleDescLink.LinkEnabled = true;
            }

            JoiningLabel.Visible = RulePart2 != "";
            FenceSelectionLink.Visible = RulePart2 != "";

            // Each label starts 5 pixels before the end of the one to its left. Example:
            // RuleDescLink.Left 38 and description width 120 give JoiningLeft 153; with a joining
            // width of 41 the fence link goes to 189.
            int DescWidth = RuleDescLink2.Width;
            int JoiningWidth = JoiningLabel.Width;
            int FenceWidth = FenceSelectionLink.Width;
            int MaxWidth = 10000;
            if (DescWidth > MaxWidth)
                DescWidth = MaxWidth;

            int JoiningLeft = RuleDescLink.Left + DescWidth - 5;
            if (JoiningLabel.Left != JoiningLeft)
                JoiningLabel.Left = JoiningLeft;
            int FenceLeft = JoiningLeft + JoiningWidth - 5;
            if (FenceSelectionLink.Left != FenceLeft)
                FenceSelectionLink.Left = FenceLeft;

            RuleDescLink.Width = DescWidth;
        }

        /// <summary>
        /// Re-runs the layout only when Program.FontScaling is set; otherwise font and visibility
        /// changes leave positions as they are.
        /// </summary>
        private void FontChanged_UpdatePositions(object sender, EventArgs e)
        {
            if (!Program.FontScaling)
                return;
            UpdateRuleLinkTextControls();
        }

        /// <summary>
        /// The early return stops the loop that would start when RefreshRule sets Checked to match
        /// the rule.
        /// </summary>
        private void RuleEnabled_CheckedChanged(object sender, EventArgs e)
        {
            if (RuleInUse.Enabled == RuleEnabled.Checked)
                return;

            RuleInUse.Enabled = RuleEnabled.Checked;
            Rules.Save();
            Settings.UpdateDesktop_ReloadRules();
            RefreshRule();
            if (RuleInUse.Enabled)
            {
                Telemetry.Increment("history", "timesRuleEnabledViaUI", "triedRuleEnabledViaUI");
                // Telemetry keys use the first criterion's type name with "Criteria_" removed, so
                // a type named Criteria_X gives "timesRuleEnabledOfTypeX"; rules with no criteria
                // send only the general counter.
                if (RuleInUse.Criterion.Count > 0)
                    Telemetry.Increment("history", "timesRuleEnabledOfType" + RuleInUse.Criterion[0].GetType().Name.Replace("Criteria_", ""), "triedEnableRuleOfType" + RuleInUse.Criterion[0].GetType().Name.Replace("Criteria_", ""));
                if (RuleInUse.RuleNeedsConfiguring)
                {
                    // If the editor is cancelled or leaves the rule empty, the box is unchecked.
                    // That re-enters this handler, which saves a disabled state if RuleInUse still
                    // reports enabled; the lines after it then save and refresh again.
                    if (ShowEditDialog() == DialogResult.Cancel || RuleInUse.IsRuleEmpty)
                    {
                        RuleEnabled.Checked = false;
                        Rules.Save();
                        Settings.UpdateDesktop_ReloadRules();
                        RefreshRule();
                        if (ParentPane != null)
                            ParentPane.RefreshGroupBasedSettings();
                    }
                }
            }
            else
            {
                if (RuleInUse.Criterion.Count > 0)
                    Telemetry.Increment("history", "timesRuleDisabledOfType" + RuleInUse.Criterion[0].GetType().Name.Replace("Criteria_", ""), "triedDisableRuleOfType" + RuleInUse.Criterion[0].GetType().Name.Replace("Criteria_", ""));
            }
        }

        private void FenceSelectionLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowMenu();
        }

        void ShowMenu()
        {
            ContextMenu LayoutMenu = new ContextMenu();

            if (RuleInUse.AutoGeneratedID == 0)
            {
                string CurrentDesktopTitle = Localization.NSLocalizedString("the general desktop");
                CurrentDesktopTitle = CurrentDesktopTitle.Substring(0, 1).ToUpper() + CurrentDesktopTitle.Substring(1);

                string DeleteThisRule = Localization.NSLocalizedString("Delete this rule");
                LayoutMenu.MenuItems.Add(DeleteThisRule, (a, b) =>
                {
                    if (RuleInUse.AutoGeneratedID == 0)
                    {
                        if (MessageBox.Show(this, Localization.NSLocalizedString("Are you sure you want to remove this rule?"), Localization.NSLocalizedString("Remove rule?"), MessageBoxButtons.YesNo) != DialogResult.Yes)
                            return;
                    }

                    RuleInUse.TargetGroupID = -1;
                    RuleInUse.Enabled = false;
                    if (RuleInUse.AutoGeneratedID == 0)
                        Rules.Rules.Remove(RuleInUse);
                    Rules.Save();
                    Settings.UpdateDesktop_ReloadRules();
                    if (RuleInUse.AutoGeneratedID == 0)
                    {
                        if (ParentPane != null)
                            ParentPane.RefreshGroupBasedSettings(false, true);
                    }
                    else
                        RefreshRule();
                });

                LayoutMenu.MenuItems.Add("-");
            }

            // Sorting a copy leaves DeskGroups.Groups in its own order; titles are compared with
            // the culture-sensitive Comparer<string>.Default.
            List<DeskGroup> FenceList = new List<DeskGroup>();
            foreach (DeskGroup CheckFence in DeskGroups.Groups)
                FenceList.Add(CheckFence);
            FenceList.Sort((DeskGroup s1, DeskGroup s2) => Comparer<string>.Default.Compare(s1.szTitle, s2.szTitle));

            // Created only when the first untitled fence is met and reused for later ones; icons
            // are counted by matching GroupID. One icon gives "with 1 icon", while zero or several
            // use "icons".
            IconElementSettings ImportList = null;
            foreach (DeskGroup FenceItem in FenceList)
            {
                // Each menu lambda captures the group of its own item.
                DeskGroup ThisGroup = FenceItem;
                if (ThisGroup.IsFolderView)
                    continue;
                string Name = ThisGroup.szTitle;
                if (Name.ToString() == "")
                {
                    int iconCount = 0;
                    if (ImportList == null)
                        ImportList = new IconElementSettings();
                    foreach (IconElement CheckIcon in ImportList.Icons)
                    {
                        if (CheckIcon.GroupID == ThisGroup.ID)
                            iconCount++;
                    }

                    if (iconCount == 1)
                        Name = Localization.NSLocalizedString("Unnamed Fence with") + " " + iconCount.ToString() + " " + Localization.NSLocalizedString("icon");
                    else
                        Name = Localization.NSLocalizedString("Unnamed Fence with") + " " + iconCount.ToString() + " " + Localization.NSLocalizedString("icons");
                }

                LayoutMenu.MenuItems.Add(Name.Replace("&", "&&"), (a, b) =>
                {
                    if (ThisGroup.ID == RuleInUse.TargetGroupID)
                        return;
                    RuleInUse.TargetGroupID = ThisGroup.ID;
                    Rules.Save();
                    Settings.UpdateDesktop_ReloadRules();
                    RefreshRule();
                });

                // The item just added is the last one in MenuItems, so Count - 1 addresses it for
                // the checkmark.
                if (ThisGroup.ID == RuleInUse.TargetGroupID)
                    LayoutMenu.MenuItems[LayoutMenu.MenuItems.Count - 1].Checked = true;
            }

            LayoutMenu.MenuItems.Add("-");
            // Flips whether new icons go to the end of the target fence. The item is checked when
            // they go to the start, and disabled while the rule is off or has no target.
            LayoutMenu.MenuItems.Add(Localization.NSLocalizedString("Add new icons as the first icon in the target Fence"), (a, b) =>
            {
                RuleInUse.PlaceAtEndOfTargetGroup = !RuleInUse.PlaceAtEndOfTargetGroup;
                Rules.Save();
                Settings.UpdateDesktop_ReloadRules();
                RefreshRule();
            });
            if (!RuleInUse.PlaceAtEndOfTargetGroup)
                LayoutMenu.MenuItems[LayoutMenu.MenuItems.Count - 1].Checked = true;
            if (!RuleInUse.Enabled || RuleInUse.TargetGroupID == -1)
                LayoutMenu.MenuItems[LayoutMenu.MenuItems.Count - 1].Enabled = false;

            LayoutMenu.Show(this, new System.Drawing.Point(FenceSelectionLink.Left, FenceSelectionLink.Bottom));
        }

        private void RuleDescLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowEditDialog();
        }

        /// <summary>
        /// The target and data strings are taken before the dialog so that a cancelled or emptied
        /// rule can be rebuilt with new Rule(Data, TargetGroup) at its old index. If the rule is
        /// not in the list, the method returns Cancel without showing the dialog.
        /// </summary>
        private DialogResult ShowEditDialog()
        {
            string TargetGroup = RuleInUse.ToString_Target();
            string Data = RuleInUse.ToString_Data();
            if (!Rules.Rules.Contains(RuleInUse))
                return DialogResult.Cancel;

            int Count = Rules.Rules.Count;
            int Index = Rules.Rules.IndexOf(RuleInUse);
            bool Delete = false;
            // The counter is raised before the dialog and lowered after both result branches, so
            // every path that reaches the decrement leaves it balanced.
            RulesUI.RefreshingLocked++;
            RuleEditor DialogToShow = new RuleEditor(RuleInUse);
            DialogResult DoIt = DialogToShow.ShowDialog(this.FindForm());
            if (DoIt == DialogResult.OK && DialogToShow.RuleMarkedForDelete)
            {
                for (int i = 0; i < Rules.Rules.Count; i++)
                {
                    if (Rules.Rules[i] != RuleInUse)
                        continue;
                    if (RuleInUse.AutoGeneratedID == 0)
                        Rules.Rules.RemoveAt(i);
                    else
                    {
                        RuleInUse = (OrganizePane.GetAutoRule(Math.Abs(RuleInUse.AutoGeneratedID)));
                        if (!RuleInUse.IsRuleEmpty)
                            RuleInUse.Enabled = true;
                        Rules.Rules[i] = RuleInUse;
                    }
                    break;
                }

                Rules.Save();
                Settings.UpdateDesktop_ReloadRules();
                RefreshRule();
                if (ParentPane != null)
                    ParentPane.RefreshGroupBasedSettings(false, true);
            }
            else if (DoIt == DialogResult.OK)
            {
                // The edited rule from the dialog replaces the current one. If it is empty, it is
                // treated like a cancel in the restore step below.
                RuleInUse = DialogToShow.RuleToEdit;
                RuleInUse.UpdateAutoDescription();

                if (RuleInUse.IsRuleEmpty)
                    Delete = true;
                else
                {
                    Rules.Save();
                    Settings.UpdateDesktop_ReloadRules();
                    RefreshRule();
                    if (ParentPane != null)
                        ParentPane.RefreshGroupBasedSettings();
                }
            }
            RulesUI.RefreshingLocked--;

            // The restore is skipped when the list's size changed or the rule is gone during the
            // dialog, since Index may no longer point at it. No save or refresh happens here, so
            // the rebuilt rule exists only in memory until a later save.
            if (Delete || DoIt == DialogResult.Cancel)
            {
                if (Count != Rules.Rules.Count)
                    return DialogResult.Cancel;
                if (!Rules.Rules.Contains(RuleInUse))
                    return DialogResult.Cancel;

                Rule NewRule = new Rule(Data, TargetGroup);
                Rules.Rules.RemoveAt(Index);
                Rules.Rules.Insert(Index, NewRule);
                RuleInUse = NewRule;
            }
            return DoIt;
        }

        private void RuleDescLink2_Click(object sender, EventArgs e)
        {
        }
    }
}
