using System;
using System.Drawing;
using System.Windows.Forms;

namespace DesktopDockUI.NewUI.Controls
{
    public class NavLabel : Label
    {
        public event EventHandler LinkSelected;

        bool _AlwaysBold = false;
        bool _AlwaysStrikeout = false;
        bool _Indented = false;
        bool _LinkEnabled = true;
        bool _Selected = false;
        bool Hover = false;

        public bool AlwaysBold { get { return _AlwaysBold; } set { _AlwaysBold = value; Invalidate(); } }
        public bool AlwaysStrikeout { get { return _AlwaysStrikeout; } set { _AlwaysStrikeout = value; Invalidate(); } }
        public bool Indented { get { return _Indented; } set { _Indented = value; Invalidate(); } }
        public bool LinkEnabled { get { return _LinkEnabled; } set { _LinkEnabled = value; Invalidate(); } }

        /// <summary>
        /// Free slot for the owner; NewUIPanel keeps the page (or its loader) here.
        /// </summary>
        public object Data { get; set; }

        /// <summary>
        /// Name of a sibling control that is underlined with this link on hover.
        /// </summary>
        public string PairedWith { get; set; }

        /// <summary>
        /// Name of a sibling control that turns bold while this link is selected.
        /// </summary>
        public string PairedWithBold { get; set; }

        /// <summary>
        /// Selecting a link clears the other links in the same container and raises LinkSelected
        /// once. Setting the current value again does nothing.
        /// </summary>
        public bool Selected
        {
            get { return _Selected; }
            set
            {
                if (_Selected == value) return;
                _Selected = value;
                SetPairedStyle(PairedWithBold, FontStyle.Bold, value);
                Invalidate();
                if (!value) return;

                if (Parent != null)
                    foreach (Control c in Parent.Controls)
                        if (c != this && c is NavLabel)
                            ((NavLabel)c).Selected = false;

                if (LinkSelected != null)
                    LinkSelected(this, EventArgs.Empty);
            }
        }

        void SetPairedStyle(string Name, FontStyle Style, bool On)
        {
            if (String.IsNullOrEmpty(Name) || Parent == null || !Parent.Controls.ContainsKey(Name)) return;
            Control c = Parent.Controls[Name];
            c.Font = new Font(c.Font, On ? c.Font.Style | Style : c.Font.Style & ~Style);
        }

        protected override void OnClick(EventArgs e)
        {
            // A disabled link neither selects nor raises Click.
            if (!LinkEnabled) return;
            Selected = true;
            base.OnClick(e);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            Hover = true;
            SetPairedStyle(PairedWith, FontStyle.Underline, LinkEnabled);
            Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            Hover = false;
            SetPairedStyle(PairedWith, FontStyle.Underline, false);
            Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            FontStyle Style = Font.Style;
            if (AlwaysBold || Selected) Style |= FontStyle.Bold;
            if (AlwaysStrikeout) Style |= FontStyle.Strikeout;
            if (Hover && LinkEnabled && !Selected) Style |= FontStyle.Underline;

            if (Selected)
                using (SolidBrush b = new SolidBrush(Color.FromArgb(24, ForeColor)))
                    e.Graphics.FillRectangle(b, ClientRectangle);

            // An indented link is shifted right by one line height.
            int Indent = Indented ? Font.Height : 0;
            Rectangle TextArea = new Rectangle(Padding.Left + Indent, Padding.Top, ClientSize.Width - Padding.Horizontal - Indent, ClientSize.Height - Padding.Vertical);

            using (Font f = new Font(Font, Style))
                TextRenderer.DrawText(e.Graphics, Text, f, TextArea, LinkEnabled ? ForeColor : SystemColors.GrayText, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
        }
    }
}
