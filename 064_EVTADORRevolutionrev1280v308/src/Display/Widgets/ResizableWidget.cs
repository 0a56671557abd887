/*
 * Gives editor widgets mouse-driven resizing through eight anchor handles around the selection. On
 * mouse-down the handler records the start point and sets eight flags for the anchors that contain
 * it. Each drag event then resizes according to those flags and raises a property-changed
 * notification, and mouse-up clears IsResizing. While no resize is active, hovering sets the
 * cursor shape for the anchor under the pointer and marks the widget as selected or preparing to
 * resize.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EVTADOR.Revolution.rev1280.v308.Display.Widgets {
	public abstract class ResizableWidget : WidgetBase, IResizableWidget {
		public const int WIDTH_INDEX = 3;
		public const int HEIGHT_INDEX = 4;

		#region -- Private Fields --

		/// <summary>
		/// Pointer location from the last mouse-down or applied drag step. Each drag step compares
		/// against it to skip repeated points and tiny movements.
		/// </summary>
		private Point m_previousLocation;

		/// <summary>
		/// There is one flag per anchor, and all are set together by IsPointInResizeAnchor. A
		/// corner flag counts toward both of its edges in IsTopResize, IsLeftResize and the related
		/// queries.
		/// </summary>
		private bool m_resizeBottom;

		private bool m_resizeLeft;
		private bool m_resizeLeftBottom;
		private bool m_resizeLeftTop;
		private bool m_resizeRight;
		private bool m_resizeRightBottom;
		private bool m_resizeRightTop;

		private bool m_resizeTop;
		#endregion

		#region -- Constructor --

		/// <summary>
		/// Attaching the handlers here gives every subclass resize behaviour without extra wiring.
		/// </summary>
		protected ResizableWidget(int index, int screen, Point position, int width, int height) : base(index, screen, position, width, height) {
			m_resizeTop = false;
			m_resizeLeftTop = false;
			m_resizeLeft = false;
			m_resizeLeftBottom = false;
			m_resizeRightTop = false;
			m_resizeRight = false;
			m_resizeRightBottom = false;
			m_resizeBottom = false;

			IsResizing = false;
			IsSelected = false;

			OnMouseDown += HandleOnMouseDownEvent;
			OnMouseUp += HandleOnMouseUpEvent;
			OnDrag += HandleOnDragEvent;
			OnHover += HandleOnHoverEvent;
		}
		#endregion

		#region -- Properties --

		[Browsable(false)][ReadOnly(true)] public bool IsSelected { get; set; }
		[Browsable(false)][ReadOnly(true)] public bool IsResizing { get; set; }
		[Browsable(false)][ReadOnly(true)] public bool IsPreparingForResize { get; set; }

		[Browsable(true)]
		[ReadOnly(false)]
		[Description("Returns/set the height of a widget")]
		[Category("Position")]
		[DisplayName("Height")]
		public override int Height {
			get => base.Height;

			set => base.Height = value;
		}

		[Browsable(true)]
		[ReadOnly(false)]
		[Description("Returns/set the width of a widget")]
		[Category("Position")]
		[DisplayName("Width")]
		public override int Width {
			get => base.Width;

			set => base.Width = value;
		}
		#endregion

		#region -- Methods --

		/// <summary>
		/// Applies each active edge independently, so a corner anchor changes a vertical and a
		/// horizontal dimension in the same call. A change is applied only if the resulting
		/// dimension stays at least 1 pixel.
		/// </summary>
		protected virtual void ResizeWidgetOnMove(WidgetEventArgs e) {
			if (m_previousLocation == e.ClickPoint) {
				return;
			}

			// stop resize if a minor movement so that drag operation will happen instead
			if (e.IsSnapping && ArePointsNear(m_previousLocation, e.ClickPoint, 4)) {
				// m_previousLocation is not updated on this path, so the distance keeps being
				// measured from the last applied point until the pointer is 4 or more away.
				return;
			}

			if (IsTopResize()) {
				// The title bar height is subtracted from the pointer position to compare it in
				// widget coordinates. For example, with Position.Y 100, a title bar of 30 and the
				// pointer at 110, difference is 20, Top becomes 80 and Height grows by 20.
				int difference = Position.Y - (e.ClickPoint.Y - DisplayRepository.GetInstance().TitleBarHeight);
				if (IsMinimumHeightAfterResize(difference)) {
					if (e.ClickPoint.Y > DisplayRepository.GetInstance().TitleBarHeight) {
						Top = e.ClickPoint.Y - DisplayRepository.GetInstance().TitleBarHeight;
						Height += difference;
					} else {
						// A pointer at or above the title bar pins Top to 0 without changing
						// Height.
						Top = 0;
					}
				}
			}

			if (IsBottomResize()) {
				// The bottom-center anchor's Y is the reference point, so a pointer 10 below it
				// adds 10 to Height.
				int difference = e.ClickPoint.Y - SelectionAnchorBottomCenter.Y;
				if (IsMinimumHeightAfterResize(difference)) {
					Height += difference;
				}
			}

			if (IsLeftResize()) {
				// Width grows before Left moves, which keeps the right edge in place. For example,
				// Left 50 with the pointer at 40 gives difference 10, Width +10 and Left 40. A
				// pointer at X 0 or less pins Left to 0 without changing Width.
				int difference = Position.X - e.ClickPoint.X;
				if (IsMinimumWidthAfterResize(difference)) {
					if (e.ClickPoint.X > 0) {
                        Console.WriteLine(difference);
						Width += difference;
						Left = e.ClickPoint.X;
					} else {
						Left = 0;
					}
				}
			}

			if (IsRightResize()) {
				int difference = e.ClickPoint.X - SelectionAnchorRightCenter.X;
				if (IsMinimumWidthAfterResize(difference)) {
					// Growth stops once the pointer reaches the repository's screen width.
					if (e.ClickPoint.X < DisplayRepository.GetInstance().ScreenWidth) {
						Width += difference;
					}
				}
			}

			// Reached only after the early returns are passed; it becomes the base for the next
			// drag step.
			m_previousLocation = e.ClickPoint;
		}

		public bool IsTopRightResize()
		{
			return m_resizeRightTop;
		}

		public bool IsTopCenterResize()
		{
			return m_resizeTop;
		}

		public bool IsTopLeftResize()
		{
			return m_resizeLeftTop;
		}

		public bool IsMiddleLeftResize()
		{
			return m_resizeLeft;
		}

		public bool IsMiddleRightResize()
		{
			return m_resizeRight;
		}

		public bool IsBottomLeftResize()
		{
			return m_resizeLeftBottom;
		}

		public bool IsBottomCenterResize()
		{
			return m_resizeBottom;
		}

		public bool IsBottomRightResize()
		{
			return m_resizeRightBottom;
		}

		/// <summary>
		/// Each edge query combines its center anchor with its two corners.
		/// </summary>
		protected bool IsTopResize() {
			return m_resizeTop || m_resizeLeftTop || m_resizeRightTop;
		}

		protected bool IsBottomResize() {
			return m_resizeBottom || m_resizeLeftBottom || m_resizeRightBottom;
		}

		protected bool IsLeftResize() {
			return m_resizeLeft || m_resizeLeftTop || m_resizeLeftBottom;
		}

		protected bool IsRightResize() {
			return m_resizeRight || m_resizeRightTop || m_resizeRightBottom;
		}

		/// <summary>
		/// Compares squared distances, so no square root is needed. The test is strictly less-than,
		/// so points exactly distance apart do not count as near.
		/// </summary>
		private bool ArePointsNear(Point p1, Point p2, int distance) { //http://stackoverflow.com/a/25917304
			int dx = p1.X - p2.X;
			int dy = p1.Y - p2.Y;

			return dx * dx + dy * dy < distance * distance;
		}

		/// <summary>
		/// Refuses changes that would bring the dimension below 1; for example, Height 5 with
		/// difference -5 is refused.
		/// </summary>
		private bool IsMinimumHeightAfterResize(int difference) {
			return Height + difference >= 1;
		}

		private bool IsMinimumWidthAfterResize(int difference) {
			return Width + difference >= 1;
		}

		/// <summary>
		/// Every flag is reassigned on each call, so a new press clears the flags from the previous
		/// one. If anchors overlap at the point, more than one flag can be true.
		/// </summary>
		private bool IsPointInResizeAnchor(Point p) {
			m_resizeTop = SelectionAnchorTopCenter.Contains(p);
			m_resizeLeftTop = SelectionAnchorTopLeft.Contains(p);
			m_resizeLeft = SelectionAnchorLeftCenter.Contains(p);
			m_resizeLeftBottom = SelectionAnchorBottomLeft.Contains(p);
			m_resizeRightTop = SelectionAnchorTopRight.Contains(p);
			m_resizeRight = SelectionAnchorRightCenter.Contains(p);
			m_resizeRightBottom = SelectionAnchorBottomRight.Contains(p);
			m_resizeBottom = SelectionAnchorBottomCenter.Contains(p);

			return m_resizeTop || m_resizeLeftTop || m_resizeLeft || m_resizeLeftBottom || m_resizeBottom
					|| m_resizeRightTop || m_resizeRight || m_resizeRightBottom;
		}

		/// <summary>
		/// Unlike IsPointInResizeAnchor, this tests a single anchor and leaves the flags untouched.
		/// </summary>
		public bool IsPointInMiddleLeftResizeAnchor(Point p) {
            Console.WriteLine("IsPointInMiddleLeftResizeAnchor:  p.X = " + p.X.ToString() + ",  p.Y = " + p.Y.ToString());
            Console.WriteLine("SelectionAnchorLeftCenter = " + SelectionAnchorLeftCenter.ToString());
            return SelectionAnchorLeftCenter.Contains(p);
		}
		#endregion

		#region -- Event Handlers --

		/// <summary>
		/// Only IsResizing is cleared; the anchor flags stay set until the next mouse-down
		/// recomputes them.
		/// </summary>
		private void HandleOnMouseUpEvent(object sender, WidgetEventArgs e) {
			IsResizing = false;
		}

		/// <summary>
		/// Runs on every drag, even when no anchor was hit. With every flag false,
		/// ResizeWidgetOnMove changes no dimensions and only records the point.
		/// </summary>
		private void HandleOnDragEvent(object sender, WidgetEventArgs e) {
			ResizeWidgetOnMove(e);
			WidgetPropertyChanged(sender, new EventArgs());
		}

		private void HandleOnMouseDownEvent(object sender, WidgetEventArgs e) {
			// The press point is stored before the anchor test, so the first drag step is measured
			// from it.
			m_previousLocation = e.ClickPoint;
			IsResizing = IsPointInResizeAnchor(e.ClickPoint);
		}

		private void HandleOnHoverEvent(object sender, WidgetEventArgs e) {
			SetMouseCursorIfNotResizing(sender, e);
		}
		#endregion

		#region -- Helpers --

		/// <summary>
		/// The sender must be a UserControl or the casts throw. Opposite anchors share a cursor:
		/// the top and bottom centers get a vertical cursor, and the left and right centers a
		/// horizontal one. Top-left and bottom-right share one diagonal cursor, and top-right and
		/// bottom-left the other. During a resize, the cursor and the selection state are left
		/// alone.
		/// </summary>
		private void SetMouseCursorIfNotResizing(object sender, WidgetEventArgs e) {
			if (!IsResizing) {
				if (SelectionAnchorTopCenter.Contains(e.ClickPoint) || SelectionAnchorBottomCenter.Contains(e.ClickPoint)) {
					((UserControl)sender).Cursor = Cursors.SizeNS;
					IsPreparingForResize = true;
					IsSelected = true;
				} else if (SelectionAnchorTopLeft.Contains(e.ClickPoint) || SelectionAnchorBottomRight.Contains(e.ClickPoint)) {
					((UserControl)sender).Cursor = Cursors.SizeNWSE;
					IsPreparingForResize = true;
					IsSelected = true;
				} else if (SelectionAnchorTopRight.Contains(e.ClickPoint) || SelectionAnchorBottomLeft.Contains(e.ClickPoint)) {
					((UserControl)sender).Cursor = Cursors.SizeNESW;
					IsPreparingForResize = true;
					IsSelected = true;
				} else if (SelectionAnchorLeftCenter.Contains(e.ClickPoint) || SelectionAnchorRightCenter.Contains(e.ClickPoint)) {
					((UserControl)sender).Cursor = Cursors.SizeWE;
					IsPreparingForResize = true;
					IsSelected = true;
				} else {
					((UserControl)sender).Cursor = Cursors.Default;
					IsPreparingForResize = false;
					IsSelected = false;
				}
			}
		}
		#endregion
	}
}
