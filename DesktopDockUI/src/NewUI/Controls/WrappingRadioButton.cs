using System.Drawing;
using System.Windows.Forms;

namespace DesktopDockUI.NewUI.Controls
{
    /// <summary>
    /// An auto-sized radio button whose text wraps at its parent's width.
    /// </summary>
    public class WrappingRadioButton : RadioButton
    {
        public override Size GetPreferredSize(Size proposedSize)
        {
            return WrappingText.PreferredSize(this, base.GetPreferredSize(proposedSize));
        }
    }
}
