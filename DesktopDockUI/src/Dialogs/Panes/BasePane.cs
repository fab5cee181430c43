/*
 * Base for settings panes; RefreshGroupBasedSettings does nothing unless a derived pane overrides
 * it.
 */
using System.Windows.Forms;

namespace DesktopDockUI.Dialogs.Panes
{
    public class BasePane : UserControl
    {
        public virtual void RefreshGroupBasedSettings(bool b) { }
    }
}
