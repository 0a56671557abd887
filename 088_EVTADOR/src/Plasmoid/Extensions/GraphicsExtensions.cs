using System.Drawing;
using System.Drawing.Drawing2D;

namespace Plasmoid.Extensions
{
    /// <summary>
    /// Rounded rectangles for Graphics, as the display editor's widgets draw their frames.
    /// </summary>
    public static class GraphicsExtensions
    {
        /// <summary>
        /// The outline of a rectangle whose corners named in filter are rounded with the given
        /// radius; the other corners stay square. A radius of 0 or less gives a plain rectangle.
        /// </summary>
        private static GraphicsPath RoundedRectangle(RectangleF rectangle, float radius, RectangleEdgeFilter filter)
        {
            var path = new GraphicsPath();
            if (radius <= 0f || filter == RectangleEdgeFilter.None)
            {
                path.AddRectangle(rectangle);
                return path;
            }
            float diameter = radius * 2f;
            if (diameter > rectangle.Width)
                diameter = rectangle.Width;
            if (diameter > rectangle.Height)
                diameter = rectangle.Height;
            var corner = new SizeF(diameter, diameter);

            if ((filter & RectangleEdgeFilter.TopLeft) != 0)
                path.AddArc(new RectangleF(rectangle.Location, corner), 180f, 90f);
            else
                path.AddLine(rectangle.Left, rectangle.Top, rectangle.Left, rectangle.Top);

            if ((filter & RectangleEdgeFilter.TopRight) != 0)
                path.AddArc(new RectangleF(new PointF(rectangle.Right - diameter, rectangle.Top), corner), 270f, 90f);
            else
                path.AddLine(rectangle.Right, rectangle.Top, rectangle.Right, rectangle.Top);

            if ((filter & RectangleEdgeFilter.BottomRight) != 0)
                path.AddArc(new RectangleF(new PointF(rectangle.Right - diameter, rectangle.Bottom - diameter), corner), 0f, 90f);
            else
                path.AddLine(rectangle.Right, rectangle.Bottom, rectangle.Right, rectangle.Bottom);

            if ((filter & RectangleEdgeFilter.BottomLeft) != 0)
                path.AddArc(new RectangleF(new PointF(rectangle.Left, rectangle.Bottom - diameter), corner), 90f, 90f);
            else
                path.AddLine(rectangle.Left, rectangle.Bottom, rectangle.Left, rectangle.Bottom);

            path.CloseFigure();
            return path;
        }

        public static void DrawRoundedRectangle(this Graphics graphics, Pen pen, float x, float y, float width, float height, float radius, RectangleEdgeFilter filter = RectangleEdgeFilter.All)
        {
            using (GraphicsPath path = RoundedRectangle(new RectangleF(x, y, width, height), radius, filter))
            {
                SmoothingMode mode = graphics.SmoothingMode;
                graphics.SmoothingMode = SmoothingMode.AntiAlias;
                graphics.DrawPath(pen, path);
                graphics.SmoothingMode = mode;
            }
        }

        public static void DrawRoundedRectangle(this Graphics graphics, Pen pen, Rectangle rectangle, int radius, RectangleEdgeFilter filter = RectangleEdgeFilter.All)
        {
            graphics.DrawRoundedRectangle(pen, rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height, radius, filter);
        }
    }
}
