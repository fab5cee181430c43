using System.Windows.Forms;
using DesktopDockUI.Simulation;

namespace DesktopDockUI.Dialogs.Panes
{
    /// <summary>
    /// A row of an OrganizeRuleAdvanced list, standing for one criterion of its rule (or for none).
    /// </summary>
    public class OrganizeRuleCriteriaBase : UserControl
    {
        protected OrganizeRuleAdvanced ParentRule;
        protected Criteria CriteriaInUse;

        public OrganizeRuleCriteriaBase(OrganizeRuleAdvanced ParentRule, Criteria CriteriaInUse)
        {
            this.ParentRule = ParentRule;
            this.CriteriaInUse = CriteriaInUse;
        }

        public virtual void RefreshCriteria() { }
    }
}
