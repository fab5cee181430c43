using System.Drawing;
using System.Windows.Forms;

namespace DesktopDockUI.NewUI.Controls
{
    /// <summary>
    /// An auto-sized check box whose text wraps at its parent's width.
    /// </summary>
    public class WrappingCheckBox : CheckBox
    {
        public override Size GetPreferredSize(Size proposedSize)
        {
            return WrappingText.PreferredSize(this, base.GetPreferredSize(proposedSize));
        }
    }

    static class WrappingText
    {
        /// <summary>
        /// Narrows a single-line preferred size to the room left in the parent, growing the
        /// height by the lines the wrapped text needs. The check glyph keeps its width.
        /// </summary>
        public static Size PreferredSize(ButtonBase c, Size Preferred)
        {
            if (c.Parent == null) return Preferred;
            int MaxWidth = c.Parent.ClientSize.Width - c.Parent.Padding.Horizontal - c.Margin.Horizontal;
            if (MaxWidth <= 0 || Preferred.Width <= MaxWidth) return Preferred;

            Size OneLine = TextRenderer.MeasureText(c.Text, c.Font);
            int GlyphWidth = Preferred.Width - OneLine.Width;
            Size Wrapped = TextRenderer.MeasureText(c.Text, c.Font, new Size(MaxWidth - GlyphWidth, int.MaxValue), TextFormatFlags.WordBreak);
            return new Size(MaxWidth, Preferred.Height + Wrapped.Height - OneLine.Height);
        }
    }
}
