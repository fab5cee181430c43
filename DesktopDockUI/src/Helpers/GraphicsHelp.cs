using System.Drawing.Drawing2D;
using System.Drawing;

namespace DesktopDockUI.Helpers
{
    public class GraphicsHelp
    {

        /// <summary>
        /// Creates a path representing a rectangle with rounded corners
        /// </summary>
        /// <param name="rect">Dimensions for the rectangle</param>
        /// <param name="cornerRadius">Radius of the rounded corners</param>
        /// <returns>Path representing the rectangle with rounded corners</returns>
        public static GraphicsPath CreateRoundedRectanglePath(Rectangle rect, int cornerRadius)
        {

            // Rounds all four corners.
            return CreateRoundedRectanglePath(rect, cornerRadius, true, true);

        }


        /// <summary>
        /// Creates a path representing a rectangle with rounded corners
        /// </summary>
        /// <param name="rect">Dimensions for the rectangle</param>
        /// <param name="cornerRadius">Radius of the rounded corners</param>
        /// <returns>Path representing the rectangle with rounded corners</returns>
        public static GraphicsPath CreateRoundedRectanglePath(Rectangle rect, int cornerRadius, bool RoundTop, bool RoundBottom)
        {

            // A radius of zero for either edge pair gives square corners there; the arcs are
            // skipped and the lines run to the corner points.
            int TopRadius = cornerRadius;
            int BottomRadius = cornerRadius;
            if (!RoundTop)
                TopRadius = 0;

            if (!RoundBottom)
                BottomRadius = 0;

            // Shrinks the rectangle by one pixel so the right and bottom edges fall inside the
            // bounds when the outline is drawn with a one-pixel pen. For a 100x50 rect the path
            // spans x to x+99 and y to y+49.
            rect.Width = rect.Width - 1;
            rect.Height = rect.Height - 1;

            GraphicsPath path = new GraphicsPath();

            // top left arc
            if (TopRadius > 0)
                path.AddArc(rect.X, rect.Y, TopRadius * 2, TopRadius * 2, 180, 90);

            // line bewteen top left curve and top right curve
            path.AddLine(rect.X + TopRadius, rect.Y, rect.X + rect.Width - TopRadius * 2, rect.Y);

            // top right arc
            if (TopRadius > 0)
                path.AddArc(rect.X + rect.Width - TopRadius * 2, rect.Y, TopRadius * 2, TopRadius * 2, 270, 90);

            // line between right side top arc and bottom arc
            path.AddLine(rect.X + rect.Width, rect.Y + TopRadius * 2, rect.X + rect.Width, rect.Y + rect.Height - BottomRadius * 2);

            // bottom right arc
            if (BottomRadius > 0)
                path.AddArc(rect.X + rect.Width - BottomRadius * 2, rect.Y + rect.Height - BottomRadius * 2, BottomRadius * 2, BottomRadius * 2, 0, 90);

            // line between the bottom arcs
            path.AddLine(rect.X + rect.Width - BottomRadius * 2, rect.Y + rect.Height, rect.X + BottomRadius * 2, rect.Y + rect.Height);

            // bottom left arc
            if (BottomRadius > 0)
                path.AddArc(rect.X, rect.Y + rect.Height - BottomRadius * 2, BottomRadius * 2, BottomRadius * 2, 90, 90);

            // Left edge back up to the top; CloseFigure then joins it to the start of the first
            // segment.
            path.AddLine(rect.X, rect.Y + rect.Height - BottomRadius * 2, rect.X, rect.Y + TopRadius * 2);

            path.CloseFigure();

            // Only the local copy of the struct is restored, so this has no effect on the caller's
            // rectangle.
            rect.Width = rect.Width + 1;
            rect.Height = rect.Height + 1;

            return path;

        }

    }
}
