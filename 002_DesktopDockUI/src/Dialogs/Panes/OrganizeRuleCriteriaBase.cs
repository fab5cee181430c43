using System.Windows.Forms;

namespace DesktopDockUI.Dialogs.Panes
{
    public class OrganizeRuleCriteriaBase : UserControl
    {
        public virtual void RefreshCriteria() { }
    }
}
