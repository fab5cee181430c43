using System.Drawing;
using System.Windows.Forms;

namespace DesktopDockUI.NewUI.Controls
{
    /// <summary>
    /// Keeps its scroll position when a child takes the focus. Scrolling a control into view
    /// happens only while ScrollControlIntoViewAllowed is set.
    /// </summary>
    public class GuardedScrollFlowLayoutPanel : FlowLayoutPanel
    {
        public bool ScrollControlIntoViewAllowed { get; set; }

        protected override Point ScrollToControl(Control activeControl)
        {
            if (ScrollControlIntoViewAllowed)
                return base.ScrollToControl(activeControl);
            return DisplayRectangle.Location;
        }
    }
}
