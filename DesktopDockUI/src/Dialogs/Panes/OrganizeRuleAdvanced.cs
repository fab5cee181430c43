using System.Drawing;
using System.Windows.Forms;
using DesktopDockUI.Simulation;

namespace DesktopDockUI.Dialogs.Panes
{
    /// <summary>
    /// One rule of a fence in the advanced view: a row per criterion and a trailing add row. The
    /// rows change the rule in place and save the rules of the fence at once.
    /// </summary>
    public class OrganizeRuleAdvanced : UserControl
    {
        public Rule RuleInUse;
        public OrganizePaneElement Fence;
        private FlowLayoutPanel CriterionList;

        public OrganizeRuleAdvanced(OrganizePaneElement Fence, Rule RuleInUse)
        {
            this.Fence = Fence;
            this.RuleInUse = RuleInUse;

            CriterionList = new FlowLayoutPanel();
            CriterionList.FlowDirection = FlowDirection.TopDown;
            CriterionList.WrapContents = false;
            CriterionList.AutoSize = true;
            CriterionList.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            CriterionList.Margin = new Padding(0);
            Controls.Add(CriterionList);
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Margin = new Padding(0, 0, 0, 6);

            RefreshCriterionList();
        }

        public void RefreshCriterionList()
        {
            CriterionList.SuspendLayout();
            while (CriterionList.Controls.Count > 0)
                CriterionList.Controls[0].Dispose();
            foreach (Criteria C in RuleInUse.Criterion)
                CriterionList.Controls.Add(new OrganizeRuleCriteriaItem(this, C));
            CriterionList.Controls.Add(new OrganizeRuleCriteriaPlus(this, null));
            CriterionList.ResumeLayout();
        }

        /// <summary>
        /// Offers the criterion methods in a menu under the add row; the picked one is appended.
        /// </summary>
        public void AddCriteria()
        {
            ContextMenu MethodMenu = new ContextMenu();
            foreach (string Entry in Criteria.GetMethodList())
            {
                string Method = Entry.Split('|')[0];
                MethodMenu.MenuItems.Add(Entry.Split('|')[1].Replace("&", "&&"), delegate
                {
                    RuleInUse.Criterion.Add(Criteria.CreateCriteria(Method));
                    Fence.AllRules.Save();
                    RefreshCriterionList();
                    Settings.UpdateDesktop_ReloadRules();
                });
            }
            MethodMenu.Show(TopLevelControl, GetContextMenuPoint(CriterionList.Controls[CriterionList.Controls.Count - 1]));
        }

        public void RemoveRule()
        {
            Fence.AllRules.Rules.Remove(RuleInUse);
            Fence.AllRules.Save();
            Settings.UpdateDesktop_ReloadRules();
            Fence.RefreshRules();
        }

        /// <summary>
        /// The point just below the control, in the client coordinates of its top-level window.
        /// </summary>
        public static Point GetContextMenuPoint(Control Item)
        {
            return Item.TopLevelControl.PointToClient(Item.PointToScreen(new Point(0, Item.Height)));
        }
    }
}
