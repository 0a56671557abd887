/*
 * Base class that lets a widget be resized with the mouse through eight anchor regions. The
 * constructor subscribes four handlers. Mouse down records the start point and sets one flag per
 * anchor that contains it. Drag calls ResizeWidgetOnMove and then raises WidgetPropertyChanged,
 * mouse up ends IsResizing, and hover picks the cursor shape. The anchor flags and
 * m_previousLocation are shared between these handlers, so each drag uses the anchors chosen by
 * the latest mouse down. The Height and Width setters ignore values outside 1–383 and 1–799.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EVTADOR.Revolution.rev1280.v303.Display.Widgets
{
    /// <summary>
    /// This widget is used to make widgets where a user can increase or decrease the size of the widget
    /// </summary>
    public abstract class ResizableWidget : WidgetBase, IResizableWidget
    {
        /// <summary>
        /// Positions of width and height in a widget's comma-separated command output. LineWidget
        /// writes them at these places.
        /// </summary>
        public const int WIDTH_INDEX = 3;
        public const int HEIGHT_INDEX = 4;

        /// <summary>
        /// Last point that was acted on. It is set on mouse down and after each processed move, and
        /// compared against to skip repeats and snapping jitter.
        /// </summary>
        private Point m_previousLocation = Point.Empty;

        /// <summary>
        /// All eight flags are set together by IsPointInResizeAnchor. A corner flag counts for two
        /// edges: m_resizeLeftTop makes both IsTopResize and IsLeftResize true.
        /// </summary>
        private bool m_resizeBottom;
        private bool m_resizeLeft;
        private bool m_resizeLeftBottom;
        private bool m_resizeLeftTop;
        private bool m_resizeRight;
        private bool m_resizeRightBottom;
        private bool m_resizeRightTop;
        private bool m_resizeTop;

        /// <summary>
        /// Constructor for resizable widgets
        /// </summary>
        /// <param name="index">The index of this widget</param>
        /// <param name="screen">The screen the widget is on</param>
        /// <param name="position">Where the widget is positioned</param>
        /// <param name="width">Width of the widget</param>
        /// <param name="height">Height of the widget</param>
        protected ResizableWidget(int index, int screen, Point position, int width, int height)
            : base(index, screen, position, width, height)
        {
            m_resizeTop = false;
            m_resizeLeftTop = false;
            m_resizeLeft = false;
            m_resizeLeftBottom = false;
            m_resizeRightTop = false;
            m_resizeRight = false;
            m_resizeRightBottom = false;
            m_resizeBottom = false;
            IsResizing = false;

            OnMouseDown += HandleOnMouseDownEvent;
            OnMouseUp += HandleOnMouseUpEvent;
            OnDrag += HandleOnDragEvent;
            OnHover += HandleOnHoverEvent;
        }

        /// <summary>
        /// Determines if a widget is being resized
        /// </summary>
        [Browsable(false), ReadOnly(true)]
        public bool IsResizing { get; private set; }

        /// <summary>
        /// True while the pointer hovers over an anchor without resizing. Only
        /// SetMouseCursorIfNotResizing changes it.
        /// </summary>
        [Browsable(false), ReadOnly(true)]
        public bool IsPreparingForResize { get; private set; }

        /// <summary>
        /// Gives/sets the height of a widget
        /// </summary>
        [Browsable(true), ReadOnly(false)]
        [Description("Returns/set the height of a widget")]
        [Category("Position")]
        [DisplayName("Height")]
        public override int Height
        {
            get
            {
                return base.Height;
            }
            set
            {
                if (value > 0 && value < 384)
                {
                    base.Height = value;
                }
            }
        }

        /// <summary>
        /// Gives/sets the width of a widget
        /// </summary>
        [Browsable(true), ReadOnly(false)]
        [Description("Returns/set the width of a widget")]
        [Category("Position")]
        [DisplayName("Width")]
        public override int Width
        {
            get
            {
                return base.Width;
            }
            set
            {
                if (value > 0 && value <= 799)
                {
                    base.Width = value;
                }
            }
        }

        /// <summary>
        /// This method resizes a widget on mouse move
        /// </summary>
        /// <param name="e">The event that was triggered</param>
        protected virtual void ResizeWidgetOnMove(WidgetEventArgs e)
        {
            // Repeated events at the same point are dropped without updating any state.
            if (m_previousLocation == e.ClickPoint)
            {
                return;
            }

            // With snapping on, moves shorter than 4 pixels from the last processed point are
            // ignored. Because m_previousLocation is not updated here, small steps add up.
            // Starting from (10,10), a move to (12,12) is skipped (squared distance 8 < 16) and a
            // move to (13,13) is processed (18).
            if (e.IsSnapping && ArePointsNear(m_previousLocation, e.ClickPoint, 4))
            {
                return;
            }

            if (IsTopResize())
            {
                // 42 is subtracted from the click Y before it is used as the new top. For example,
                // Position.Y 100 and click Y 132 give 100 - 90 = 10, so Top becomes 90 and Height
                // grows by 10.
                var verticalDisplacement = Position.Y - (e.ClickPoint.Y - 42);
                if (IsMinimumHeightAfterResize(verticalDisplacement))
                {
                    // A click at or above Y 42 pins Top to 0 and leaves Height unchanged.
                    if (e.ClickPoint.Y > 42)
                    {
                        Top = e.ClickPoint.Y - 42;
                        Height = Height + verticalDisplacement;
                    }
                    else
                    {
                        Top = 0;
                    }
                }
            }
            if (IsBottomResize())
            {
                // Displacement is measured from the bottom anchor: anchor Y 200 and click Y 215
                // grow the height by 15. Dragging above the anchor gives a negative value that
                // shrinks it.
                var verticalDisplacement = e.ClickPoint.Y - SelectionAnchorBottomCenter.Y;
                if (IsMinimumHeightAfterResize(verticalDisplacement))
                {
                    Height = Height + verticalDisplacement;
                }
            }
            if (IsLeftResize())
            {
                // Width changes by how far the click lies left of Position.X. This is computed
                // before Left is moved to the click.
                var horizontalDisplacement = Position.X - e.ClickPoint.X;
                if (IsMinimumWidthAfterResize(horizontalDisplacement))
                {
                    // A click at X 0 or less only pins Left to 0.
                    if (e.ClickPoint.X > 0)
                    {
                        Console.WriteLine(horizontalDisplacement);
                        Width = Width + horizontalDisplacement;
                        Left = e.ClickPoint.X;
                    }
                    else
                    {
                        Left = 0;
                    }
                }
            }
            if (IsRightResize())
            {
                var horizontalDisplacement = e.ClickPoint.X - SelectionAnchorRightCenter.X;
                if (IsMinimumWidthAfterResize(horizontalDisplacement))
                {
                    // Growth to the right is applied only while the click X stays below 800.
                    if (e.ClickPoint.X < 800)
                    {
                        Width = Width + horizontalDisplacement;
                    }
                }
            }

            // Recorded even when no edge changed, so the next event is measured from here.
            m_previousLocation = e.ClickPoint;
        }

        protected bool IsTopResize()
        {
            return m_resizeTop || m_resizeLeftTop || m_resizeRightTop;
        }

        protected bool IsBottomResize()
        {
            return m_resizeBottom || m_resizeLeftBottom || m_resizeRightBottom;
        }

        protected bool IsLeftResize()
        {
            return m_resizeLeft || m_resizeLeftTop || m_resizeLeftBottom;
        }

        protected bool IsRightResize()
        {
            return m_resizeRight || m_resizeRightTop || m_resizeRightBottom;
        }

        private bool ArePointsNear(Point p1, Point p2, int distance)
        {
            var x = p1.X - p2.X;
            var y = p1.Y - p2.Y;
            // Compares squared distances to avoid a square root. The test is strict, so a point
            // exactly distance away does not count as near.
            return ((x * x) + (y * y)) < distance * distance;
        }

        private bool IsMinimumHeightAfterResize(int difference)
        {
            // Guards each resize step so the new height is at least 1 pixel.
            return (Height + difference) >= 1;
        }

        private bool IsMinimumWidthAfterResize(int difference)
        {
            return (Width + difference) >= 1;
        }

        /// <summary>
        /// Reassigns all eight flags on every call, so flags from an earlier press never carry
        /// over. Returns whether any anchor contains the point.
        /// </summary>
        private bool IsPointInResizeAnchor(Point p)
        {
            m_resizeTop = SelectionAnchorTopCenter.Contains(p);
            m_resizeLeftTop = SelectionAnchorTopLeft.Contains(p);
            m_resizeLeft = SelectionAnchorLeftCenter.Contains(p);
            m_resizeLeftBottom = SelectionAnchorBottomLeft.Contains(p);
            m_resizeRightTop = SelectionAnchorTopRight.Contains(p);
            m_resizeRight = SelectionAnchorRightCenter.Contains(p);
            m_resizeRightBottom = SelectionAnchorBottomRight.Contains(p);
            m_resizeBottom = SelectionAnchorBottomCenter.Contains(p);
            return m_resizeTop || m_resizeLeftTop || m_resizeLeft || m_resizeLeftBottom || m_resizeBottom ||
                   m_resizeRightTop || m_resizeRight || m_resizeRightBottom;
        }

        private void HandleOnMouseUpEvent(object sender, WidgetEventArgs e)
        {
            IsResizing = false;
        }

        private void HandleOnDragEvent(object sender, WidgetEventArgs e)
        {
            ResizeWidgetOnMove(e);
            // Raised on every drag event, even when the move was skipped or nothing changed.
            WidgetPropertyChanged(sender, new EventArgs());
        }

        private void HandleOnMouseDownEvent(object sender, WidgetEventArgs e)
        {
            // Resets the reference point so the first drag is measured from this press, not from
            // the previous gesture. If the press is outside every anchor, all flags are false and
            // later drags resize nothing.
            m_previousLocation = e.ClickPoint;
            IsResizing = IsPointInResizeAnchor(e.ClickPoint);
        }

        private void HandleOnHoverEvent(object sender, WidgetEventArgs e)
        {
            SetMouseCursorIfNotResizing(sender, e);
        }

        private void SetMouseCursorIfNotResizing(object sender, WidgetEventArgs e)
        {
            // While resizing, the cursor and IsPreparingForResize keep whatever was set before the
            // press. Checks run in order and the first matching anchor pair wins. The sender must
            // be a DisplayControl, or the cast throws.
            if (!IsResizing)
            {
                if (SelectionAnchorTopCenter.Contains(e.ClickPoint) || SelectionAnchorBottomCenter.Contains(e.ClickPoint))
                {
                    ((DisplayControl)sender).Cursor = Cursors.SizeNS;
                    IsPreparingForResize = true;
                }
                else if (SelectionAnchorTopLeft.Contains(e.ClickPoint) || SelectionAnchorBottomRight.Contains(e.ClickPoint))
                {
                    ((DisplayControl)sender).Cursor = Cursors.SizeNWSE;
                    IsPreparingForResize = true;
                }
                else if (SelectionAnchorTopRight.Contains(e.ClickPoint) || SelectionAnchorBottomLeft.Contains(e.ClickPoint))
                {
                    ((DisplayControl)sender).Cursor = Cursors.SizeNESW;
                    IsPreparingForResize = true;
                }
                else if (SelectionAnchorLeftCenter.Contains(e.ClickPoint) || SelectionAnchorRightCenter.Contains(e.ClickPoint))
                {
                    ((DisplayControl)sender).Cursor = Cursors.SizeWE;
                    IsPreparingForResize = true;
                }
                else
                {
                    ((DisplayControl)sender).Cursor = Cursors.Default;
                    IsPreparingForResize = false;
                }
            }
        }
    }
}
