using System.Drawing;
using System.Windows.Forms;

namespace DesktopDockUI.Dialogs.Panes
{
    public class OrganizePaneElement : UserControl
    {
        public Color ColorInUse = Color.White;
    }
}
