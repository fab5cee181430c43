using System.Windows.Forms;

namespace DesktopDockUI.Dialogs
{
    public class MiniScreen : Control
    {
    }
}
