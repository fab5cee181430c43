using System.Windows.Forms;

namespace DesktopDockUI.Dialogs.Panes
{
    public class OrganizePaneAdvanced : UserControl
    {
        public static void SetMainPanelActive()
        {
        }
    }
}
