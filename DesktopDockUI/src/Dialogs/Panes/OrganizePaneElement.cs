/*
 * Builds one fence's box in the advanced rules view: a bold title and a top-down list with an
 * OrganizeRuleAdvanced row for each rule whose TargetGroupID equals the fence's ID. RefreshRules
 * rebuilds that list from the shared RuleSettings whenever it is called. A rule row calls it after
 * it removes its rule, so the list matches the saved rules.
 */
using System.Drawing;
using System.Windows.Forms;
using DesktopDockUI.Simulation;

namespace DesktopDockUI.Dialogs.Panes
{
    /// <summary>
    /// One fence in the advanced view, in its own colour, with the rules that target it.
    /// </summary>
    public class OrganizePaneElement : UserControl
    {
        public DeskGroup Group;
        public RuleSettings AllRules;
        /// <summary>
        /// Reads back BackColor, so it gives the colour passed to the constructor unless BackColor
        /// is changed later.
        /// </summary>
        public Color ColorInUse { get { return BackColor; } }
        private Label Title;
        private FlowLayoutPanel RuleList;

        public OrganizePaneElement(DeskGroup Group, RuleSettings AllRules, Color ColorInUse)
        {
            this.Group = Group;
            this.AllRules = AllRules;

            Title = new Label();
            Title.AutoSize = true;
            Title.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            Title.Text = RulesUI.FenceTitle(Group);
            RuleList = new FlowLayoutPanel();
            RuleList.FlowDirection = FlowDirection.TopDown;
            RuleList.WrapContents = false;
            RuleList.AutoSize = true;
            RuleList.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            // Placed at y 24, below the title label.
            RuleList.Location = new Point(8, 24);
            Controls.Add(Title);
            Controls.Add(RuleList);
            BackColor = ColorInUse;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Padding = new Padding(0, 0, 8, 8);

            RefreshRules();
        }

        public void RefreshRules()
        {
            RuleList.SuspendLayout();
            // Disposing a child also removes it from Controls, so index 0 is always the next row
            // and the loop ends once the list is empty.
            while (RuleList.Controls.Count > 0)
                RuleList.Controls[0].Dispose();
            // Rows follow the order of AllRules.Rules. If no rule targets this fence, the list
            // stays empty.
            foreach (Rule R in AllRules.Rules)
                if (R.TargetGroupID == Group.ID)
                    RuleList.Controls.Add(new OrganizeRuleAdvanced(this, R));
            RuleList.ResumeLayout();
        }
    }
}
