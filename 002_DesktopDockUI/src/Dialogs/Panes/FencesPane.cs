using System.Windows.Forms;

namespace DesktopDockUI.Dialogs.Panes
{
    public class FencesPane : UserControl
    {
        protected virtual void UpdateHelpLabelPositions() { }
    }
}
