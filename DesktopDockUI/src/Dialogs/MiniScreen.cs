using System.Drawing;
using System.Windows.Forms;
using DesktopDockUI.OEMLayouts;

namespace DesktopDockUI.Dialogs
{
    /// <summary>
    /// Picture of a desktop with the fences of OEMLayout drawn on it, scaled from the primary
    /// screen to RenderArea (the picture less RenderAreaPadding).
    /// </summary>
    public class MiniScreen : PictureBox
    {
        private OEMLayout _OEMLayout = null;

        public OEMLayout OEMLayout
        {
            get { return _OEMLayout; }
            set { _OEMLayout = value; Invalidate(); }
        }

        public Padding RenderAreaPadding = new Padding(0);

        /// <summary>
        /// One-based position in OEMLayout.Fences of the fence under the mouse; 0 when none.
        /// </summary>
        public int GroupIDOver = 0;

        public Rectangle RenderArea
        {
            get
            {
                return new Rectangle(RenderAreaPadding.Left, RenderAreaPadding.Top,
                    Width - RenderAreaPadding.Horizontal, Height - RenderAreaPadding.Vertical);
            }
        }

        public double ScaleToCurrentScreenX
        {
            get { return (double)RenderArea.Width / Win32.PrimaryScreenSize.Width; }
        }

        public double ScaleToCurrentScreenY
        {
            get { return (double)RenderArea.Height / Win32.PrimaryScreenSize.Height; }
        }

        private Rectangle FenceArea(OEMLayoutFence Fence)
        {
            // Where the first resolution places the fence: a negative coordinate counts from the edge.
            Point Location = Fence.SupportedResolutions.Count > 0 ? Fence.SupportedResolutions[0].Location : Fence.Location;
            return new Rectangle(
                RenderArea.Left + (int)(Location.X * ScaleToCurrentScreenX),
                RenderArea.Top + (int)(Location.Y * ScaleToCurrentScreenY),
                (int)(Fence.Dimensions.Width * ScaleToCurrentScreenX),
                (int)(Fence.Dimensions.Height * ScaleToCurrentScreenY));
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            GroupIDOver = 0;
            if (_OEMLayout != null)
            {
                // The last fence is drawn on top, so it wins where fences overlap.
                for (int i = _OEMLayout.Fences.Count - 1; i >= 0 && GroupIDOver == 0; i--)
                    if (FenceArea(_OEMLayout.Fences[i]).Contains(e.Location))
                        GroupIDOver = i + 1;
            }
            base.OnMouseMove(e);
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            if (_OEMLayout == null) return;

            OEMLayoutVisuals Visuals = _OEMLayout.Visuals;
            using (SolidBrush Fill = new SolidBrush(Color.FromArgb(Visuals.TransparencyInt, Visuals.Color)))
            using (SolidBrush Text = new SolidBrush(Color.FromArgb(255, Visuals.TextColor)))
            {
                foreach (OEMLayoutFence Fence in _OEMLayout.Fences)
                {
                    Rectangle Area = FenceArea(Fence);
                    pe.Graphics.FillRectangle(Fill, Area);
                    pe.Graphics.DrawRectangle(Pens.DimGray, Area);
                    pe.Graphics.DrawString(Fence.Label, Font, Text, Area);
                }
            }
        }
    }
}
