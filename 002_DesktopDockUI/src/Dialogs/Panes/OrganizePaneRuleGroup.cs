using System.Windows.Forms;

namespace DesktopDockUI.Dialogs.Panes
{
    public class OrganizePaneRuleGroup : Control
    {
        public string GroupTitle { get; set; }
        public string AddMoreLinkText { get; set; }
    }
}
