using System.Windows.Forms;

namespace DesktopDockUI.NewUI.Controls
{
    public class WrappingRadioButton : RadioButton
    {
    }
}
