/*
 * Builds a closed rounded-rectangle path from four quarter-circle arcs, one per corner. The caller
 * owns the returned GraphicsPath and must dispose it.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace EVTADOR.Windows.Forms
{
	public static class GraphicsHelper
	{
		public static GraphicsPath GetRoundedRectanglePath(Rectangle rect, int radius)
		{
			// For rect (0,0,100,50) with radius 10, the 20x20 arc squares sit at (0,0), (80,0),
			// (80,30) and (0,30).
			int diameter = 2 * radius;
			Rectangle arcRect = new Rectangle(rect.Location, new Size(diameter, diameter));
			GraphicsPath path = new GraphicsPath();

			path.AddArc(arcRect, 180, 90);

			arcRect.X = rect.Right - diameter;
			path.AddArc(arcRect, 270, 90);

			arcRect.Y = rect.Bottom - diameter;
			path.AddArc(arcRect, 0, 90);

			arcRect.X = rect.Left;
			path.AddArc(arcRect, 90, 90);

			path.CloseFigure();

			return path;
		}
	}
}
