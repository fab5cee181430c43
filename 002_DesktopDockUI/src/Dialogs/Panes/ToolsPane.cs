using System.Windows.Forms;

namespace DesktopDockUI.Dialogs.Panes
{
    public class ToolsPane : BasePane
    {
    }
}
