using System.Windows.Forms;

namespace DesktopDockUI.NewUI.Controls
{
    /// <summary>
    /// Takes the full client width of its parent, less the parent's padding and its own margin.
    /// </summary>
    public class FullWidthTablePanel : TableLayoutPanel
    {
        Control LastParent = null;

        protected override void OnParentChanged(System.EventArgs e)
        {
            if (LastParent != null) LastParent.Layout -= Parent_Layout;
            LastParent = Parent;
            if (Parent != null) Parent.Layout += Parent_Layout;
            base.OnParentChanged(e);
        }

        void Parent_Layout(object sender, LayoutEventArgs e)
        {
            int NewWidth = Parent.ClientSize.Width - Parent.Padding.Horizontal - Margin.Horizontal;
            if (NewWidth > 0 && Width != NewWidth) Width = NewWidth;
        }
    }
}
