/*
 * Shows a dialog for reordering the enabled rules in a RuleSettings object and writes each move
 * straight back to that object. The constructor fills the list with one entry per enabled rule,
 * labelled with the rule's description and the title of its target group. The Up and Down handlers
 * move a rule in both the list and the underlying Rules.Rules collection, then save. The selection
 * handler keeps the arrow buttons enabled only where a move is possible. Closing the dialog by any
 * route triggers a desktop rule reload.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DesktopDockUI.Simulation;

namespace DesktopDockUI.Dialogs.Panes
{
    public class OrganizePaneChangeOrder : Form
    {
        /// <summary>
        /// The caller's settings object; moves change its Rules list in place and save it, so
        /// nothing is returned on close.
        /// </summary>
        private RuleSettings Rules;
        private Button ReorderRuleDone;
        private Label label1;
        private ListBox ReorderRuleList;
        private Button ReorderRuleUp;
        private Button ReorderRuleDown;
        private Label label2;
        private IContainer components = null;
        /// <summary>
        /// Becomes true after the first successful move and is never reset, so callers can tell
        /// whether the order changed.
        /// </summary>
        public bool AnyChanges = false;

        public OrganizePaneChangeOrder(RuleSettings Rules)
        {
            this.Rules = Rules;

            // Must run before the lines below, which override the button states and images it
            // sets.
            InitializeComponent();
            ReorderRuleUp.Enabled = false;
            ReorderRuleDown.Enabled = false;
            ReorderRuleUp.Image = Properties.Resources.UpG;
            ReorderRuleDown.Image = Properties.Resources.DownG;
            // Enter and Escape both go to Done, which only closes the dialog; there is nothing to
            // cancel because every move is saved at once.
            AcceptButton = ReorderRuleDone;
            CancelButton = ReorderRuleDone;
            Program.TransformAllControl(this);
            Localization.Translate(this);
            ReorderRuleList.HorizontalScrollbar = true;
            if (!Localization.IsEnglish)
                ReorderRuleList.HorizontalScrollbar = true;
            DeskGroupSettings GroupMap = new DeskGroupSettings();
            foreach (Rule Rule in Rules.Rules)
            {
                if (!Rule.Enabled) continue;
                // The label defaults to the localized "Unspecified" in parentheses; when the
                // localized text still equals the literal "Unspecified" on a non-English setup,
                // the localized "(None)" is used instead.
                string RuleTitle = "Unspecified";
                string LocalUnspecified = Localization.NSLocalizedString("Unspecified");
                string TargetArea = "(" + LocalUnspecified + ")";
                if (RuleTitle == LocalUnspecified && !Localization.IsEnglish)
                    TargetArea = Localization.NSLocalizedString("(None)");
                DeskGroup Group = null;
                // A negative TargetGroupID skips the group lookup, so the placeholder label stays.
                if (Rule.TargetGroupID >= 0)
                {
                    Group = GroupMap.FindGroupByID(Rule.TargetGroupID);
                }
                if (Group != null)
                    TargetArea = Group.szTitle;
                // A group whose title is blank or whitespace is labelled "(Unnamed Fence)".
                if (TargetArea.Trim() == "")
                    TargetArea = "(" + Localization.NSLocalizedString("Unnamed Fence") + ")";
                // Each item carries its Rule, and the move handlers read it back through Data.
                ReorderRuleList.Items.Add(
                    new Utils.ComboBoxItem<Rule>(
                        Rule.Description + " " + Localization.NSLocalizedString("go to") + " " + TargetArea, Rule));
            }
            // Stretches the list to end 10 pixels above the Done button.
            ReorderRuleList.Height = ReorderRuleDone.Top - ReorderRuleList.Top - 10;
        }

        private void List_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Up needs a selection below the first row; Down needs a selection above the last row,
            // and SelectedIndex -1 disables both.
            ReorderRuleUp.Enabled = ReorderRuleList.SelectedIndex > 0;
            ReorderRuleDown.Enabled = ((ReorderRuleList.SelectedIndex >= 0) &&
                                       (ReorderRuleList.SelectedIndex < ReorderRuleList.Items.Count - 1));
            if (ReorderRuleUp.Enabled)
                ReorderRuleUp.Image = Properties.Resources.Up;
            else
                ReorderRuleUp.Image = Properties.Resources.UpG;
            if (ReorderRuleDown.Enabled)
                ReorderRuleDown.Image = Properties.Resources.Down;
            else
                ReorderRuleDown.Image = Properties.Resources.DownG;
        }

        /// <summary>
        /// Disabled rules are hidden from the list, so the rule above may not be adjacent in
        /// Rules.Rules. The move puts r0 at r1's index, for example Rules [A, B(disabled), C] with
        /// C selected gives i0=2, i1=0, and the result is [C, A, B].
        /// </summary>
        private void Up_Click(object sender, EventArgs e)
        {
            if (ReorderRuleList.SelectedIndex < 0) return;
            if (ReorderRuleList.SelectedIndex == 0) return;
            if (ReorderRuleList.SelectedItem == null) return;
            int CachedIndex = ReorderRuleList.SelectedIndex;
            Utils.ComboBoxItem<Rule> UserData = (Utils.ComboBoxItem<Rule>) ReorderRuleList.SelectedItem;
            Rule r0 = UserData.Data;
            if (r0 == null) return;
            if (ReorderRuleList.Items[ReorderRuleList.SelectedIndex - 1] == null) return;
            Rule r1 = ((Utils.ComboBoxItem<Rule>) ReorderRuleList.Items[ReorderRuleList.SelectedIndex - 1]).Data;
            if (r1 == null) return;
            int i0 = Rules.Rules.IndexOf(r0);
            int i1 = Rules.Rules.IndexOf(r1);
            if (i0 < 0) return;
            if (i1 < 0) return;
            // Stops if the two collections disagree on which rule comes first.
            if (i0 < i1) return;

            AnyChanges = true;

            Rules.Rules.RemoveAt(i0);
            Rules.Rules.Insert(i1, r0);
            ReorderRuleList.Items.RemoveAt(CachedIndex);
            ReorderRuleList.Items.Insert(CachedIndex - 1, UserData);
            ReorderRuleList.SelectedIndex = CachedIndex - 1;

            Rules.Save();
        }

        /// <summary>
        /// Mirrors Up_Click: with Rules [A, B(disabled), C] and A selected, i0=0 and i1=2;
        /// RemoveAt(0) gives [B, C] and Insert(2, A) gives [B, C, A].
        /// </summary>
        private void Down_Click(object sender, EventArgs e)
        {
            if (ReorderRuleList.SelectedIndex < 0) return;
            if (ReorderRuleList.SelectedIndex == ReorderRuleList.Items.Count - 1) return;
            if (ReorderRuleList.SelectedItem == null) return;
            int CachedIndex = ReorderRuleList.SelectedIndex;
            Utils.ComboBoxItem<Rule> UserData = (Utils.ComboBoxItem<Rule>) ReorderRuleList.SelectedItem;
            Rule r0 = UserData.Data;
            if (r0 == null) return;
            if (ReorderRuleList.Items[ReorderRuleList.SelectedIndex + 1] == null) return;
            Rule r1 = ((Utils.ComboBoxItem<Rule>) ReorderRuleList.Items[ReorderRuleList.SelectedIndex + 1]).Data;
            if (r1 == null) return;
            int i0 = Rules.Rules.IndexOf(r0);
            int i1 = Rules.Rules.IndexOf(r1);
            if (i0 < 0) return;
            if (i1 < 0) return;
            if (i0 > i1) return;

            AnyChanges = true;

            Rules.Rules.RemoveAt(i0);
            Rules.Rules.Insert(i1, r0);
            ReorderRuleList.Items.RemoveAt(CachedIndex);
            ReorderRuleList.Items.Insert(CachedIndex + 1, UserData);
            ReorderRuleList.SelectedIndex = CachedIndex + 1;

            Rules.Save();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // Runs for the Done button, Escape and the title-bar close alike, so the desktop
            // always reloads the rules once the dialog goes away.
            Settings.UpdateDesktop_ReloadRules();
            base.OnClosing(e);
        }


        private void Done_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls, sets their layout, and wires Click and SelectedIndexChanged to the
        /// handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.ReorderRuleDone = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.ReorderRuleList = new System.Windows.Forms.ListBox();
            this.ReorderRuleUp = new System.Windows.Forms.Button();
            this.ReorderRuleDown = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            this.ReorderRuleDone.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ReorderRuleDone.ForeColor = System.Drawing.Color.Black;
            this.ReorderRuleDone.Location = new System.Drawing.Point(530, 632);
            this.ReorderRuleDone.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.ReorderRuleDone.Name = "ReorderRuleDone";
            this.ReorderRuleDone.Size = new System.Drawing.Size(196, 46);
            this.ReorderRuleDone.TabIndex = 3;
            this.ReorderRuleDone.Tag = "2,4";
            this.ReorderRuleDone.Text = "Done";
            this.ReorderRuleDone.UseVisualStyleBackColor = true;
            this.ReorderRuleDone.Click += new System.EventHandler(this.Done_Click);
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                                                                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(12, 48);
            this.label1.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(714, 100);
            this.label1.TabIndex = 1;
            this.label1.Tag = "15,131";
            this.label1.Text = "Change the order in which your rules are applies by choosing a rule below and usi" +
                "ng the up/down arrows.";
            this.ReorderRuleList.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                                                                                  | System.Windows.Forms.AnchorStyles.Left) 
                                                                                 | System.Windows.Forms.AnchorStyles.Right)));
            this.ReorderRuleList.BackColor = System.Drawing.Color.White;
            this.ReorderRuleList.ForeColor = System.Drawing.Color.Black;
            this.ReorderRuleList.ItemHeight = 32;
            this.ReorderRuleList.Location = new System.Drawing.Point(16, 152);
            this.ReorderRuleList.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.ReorderRuleList.Name = "ReorderRuleList";
            this.ReorderRuleList.Size = new System.Drawing.Size(706, 452);
            this.ReorderRuleList.TabIndex = 0;
            this.ReorderRuleList.SelectedIndexChanged += new System.EventHandler(this.List_SelectedIndexChanged);
            this.ReorderRuleUp.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.ReorderRuleUp.ForeColor = System.Drawing.Color.Black;
            this.ReorderRuleUp.Image = Properties.Resources.UpG;
            this.ReorderRuleUp.Location = new System.Drawing.Point(738, 300);
            this.ReorderRuleUp.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.ReorderRuleUp.Name = "ReorderRuleUp";
            this.ReorderRuleUp.Size = new System.Drawing.Size(52, 56);
            this.ReorderRuleUp.TabIndex = 1;
            this.ReorderRuleUp.UseVisualStyleBackColor = true;
            this.ReorderRuleUp.Click += new System.EventHandler(this.Up_Click);
            this.ReorderRuleDown.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.ReorderRuleDown.ForeColor = System.Drawing.Color.Black;
            this.ReorderRuleDown.Image = Properties.Resources.DownG;
            this.ReorderRuleDown.Location = new System.Drawing.Point(738, 376);
            this.ReorderRuleDown.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.ReorderRuleDown.Name = "ReorderRuleDown";
            this.ReorderRuleDown.Size = new System.Drawing.Size(52, 56);
            this.ReorderRuleDown.TabIndex = 2;
            this.ReorderRuleDown.UseVisualStyleBackColor = true;
            this.ReorderRuleDown.Click += new System.EventHandler(this.Down_Click);
            this.label2.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(12, 8);
            this.label2.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(654, 46);
            this.label2.TabIndex = 1;
            this.label2.Tag = "15,130";
            this.label2.Text = "Re-order your Rules";
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(802, 696);
            this.Controls.Add(this.ReorderRuleDown);
            this.Controls.Add(this.ReorderRuleUp);
            this.Controls.Add(this.ReorderRuleList);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ReorderRuleDone);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OrganizePaneChangeOrder";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Tag = "15,129";
            this.Text = "Change Rules Order";
            this.ResumeLayout(false);
        }
    }
}
