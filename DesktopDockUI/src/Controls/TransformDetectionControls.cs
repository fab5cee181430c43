/*
 * Subclasses of standard WinForms controls that turn on the double-buffered painting styles so
 * each control draws through an off-screen buffer. The trackbar also suppresses all background
 * erasing, both by answering the erase message itself and by leaving OnPaintBackground empty.
 * LinkLabelSpecial can optionally draw its link in the label's ForeColor and switch to the
 * original link color only while the pointer is over it. That color is captured on the first
 * paint.
 */
using System;
using System.Windows.Forms;

namespace DesktopDockUI.Controls
{
    public class BufferedTrackbar : TrackBar
    {
        /// <summary>
        /// Window message Windows sends to ask a control to erase its background; it is intercepted
        /// in WndProc below.
        /// </summary>
        private const int WM_ERASEBKGND = 0x14;
        public BufferedTrackbar()
        {
            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            //don't draw background ever
        }

        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                // Setting the result to 1 without passing the message to the base tells Windows
                // the background is already erased, so no erase fill happens between buffered
                // paints.
                case WM_ERASEBKGND:
                    {
                        m.Result = (IntPtr)1;
                        break;
                    }
                // Every other message takes the normal TrackBar path.
                default:
                    base.WndProc(ref m);
                    break;
            }
        }
    }

    public class BufferedComboBox : ComboBox
    {
        public BufferedComboBox()
        {
            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }
    }

    public class BufferedListview : ListView
    {
        public BufferedListview()
        {
            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }
    }

    public class BufferedFlowLayoutPanel : FlowLayoutPanel
    {
        public BufferedFlowLayoutPanel()
        {
            this.SetStyle(
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer, true);
            this.DoubleBuffered = true;
        }
    }

    public class BufferedPanel : Panel
    {
        public BufferedPanel()
        {
            this.SetStyle(
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer, true);
            this.DoubleBuffered = true;
        }
    }

    public class LinkLabelSpecial : LinkLabel
    {
        /// <summary>
        /// When true, the link is drawn in ForeColor until the pointer is over it; when false,
        /// UpdateStyle leaves the link colors alone.
        /// </summary>
        bool _RegularColorUntilMouseover = false;
        public bool RegularColorUntilMouseover
        {
            get { return _RegularColorUntilMouseover; }
            set { _RegularColorUntilMouseover = value; }
        }

        /// <summary>
        /// Boxed so that null can mean the link color has not been captured yet; OnPaint stores
        /// LinkColor here on the first paint.
        /// </summary>
        object _OriginalLinkColor = null;
        bool _IsMouseOver = false;

        public LinkLabelSpecial()
        {
            LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
        }

        /// <summary>
        /// Only the first move after entering flips the flag and forces an immediate repaint; later
        /// moves just pass through to the base.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (!_IsMouseOver)
            {
                _IsMouseOver = true;
                this.Refresh();
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            if (_IsMouseOver)
            {
                _IsMouseOver = false;
                this.Refresh();
            }
            base.OnMouseLeave(e);
        }

        /// <summary>
        /// With the mode on, a captured color and the designer flag off, all three link colors
        /// become ForeColor, or the captured color while hovering. Each is assigned only when it
        /// differs, so repeated paints do not keep reassigning the properties.
        /// </summary>
        void UpdateStyle()
        {
            if (RegularColorUntilMouseover && (_OriginalLinkColor != null) && !Program.IsInDesigner)
            {
                System.Drawing.Color color = this.ForeColor;
                if (_IsMouseOver) color = (System.Drawing.Color)_OriginalLinkColor;

                if (LinkColor != color) LinkColor = color;
                if (VisitedLinkColor != color) VisitedLinkColor = color;
                if (ActiveLinkColor != color) ActiveLinkColor = color;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Captured before UpdateStyle first runs, so it holds the link color as configured
            // rather than the ForeColor substitute.
            if (_OriginalLinkColor == null) _OriginalLinkColor = this.LinkColor;
            // Runs before the base paint so the colors chosen for the current hover state are used
            // in this same paint.
            UpdateStyle();
            base.OnPaint(e);
        }
    }
}
