/*
 * Gives display widgets a shared model of position, size, selection and dragging on an editor
 * canvas, and leaves the concrete drawing, command output and cloning to abstract members. The
 * constructor subscribes the widget's own Select, MoveDone and OnDragWidget handlers to its mouse
 * events, so an editor drives a widget by calling WidgetMouseDown, then WidgetDragged for each
 * step, then WidgetMouseUp. Changes to Left, Top, Position, Width and Height, and each drag step,
 * are reported through OnPropertyChanged so the editor can redraw. Drawing and hit-testing shift
 * the stored position down by 42 pixels, and the selection handles are 7×7 squares placed around
 * those draw bounds.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace EVTADOR.Revolution.rev1280.v303.Display.Widgets
{
    public abstract class WidgetBase : IWidget, ICloneable
    {
    	/// <summary>
    	/// The base handlers are subscribed here, so they run before any handler that callers add
    	/// later. Selected starts false, so a new widget draws without handles.
    	/// </summary>
    	protected WidgetBase(int index, int screen, Point position, int width, int height)
    	{
    		Index = index;
    		Screen = screen;
    		m_position = position;
    		m_width = width;
    		m_height = height;
    		Selected = false;
    		OnMouseDown += Select;
    		OnMouseUp += MoveDone;
    		OnDrag += OnDragWidget;
    	}
    	
    	protected WidgetBase(int index, int screen, int x, int y, int width, int height)
            : this(index, screen, new Point(x, y), width, height)
        {
        }
    	
        public event MouseDownHandler OnMouseDown;
        public event MouseUpHandler OnMouseUp;
        public event DragHandler OnDrag;
        public event HoverHandler OnHover;
        public event PropertyChangedHandler OnPropertyChanged;

        #region IWidget Members

        public const int TYPE_INDEX = 0;
        public const int LEFT_INDEX = 1;
        public const int TOP_INDEX = 2;
        /// <summary>
        /// Size of each of the eight selection handle squares. The anchor properties use half of
        /// it, 3 by integer division, to centre the edge handles.
        /// </summary>
        private readonly Size m_selectionRectangle = new Size(7, 7);
        private int m_height;
        /// <summary>
        /// Distance from the grab point to the widget's top-left corner. It is captured on the
        /// first drag step of a move, so the widget keeps its place relative to the pointer instead
        /// of jumping.
        /// </summary>
        private int m_offsetX;
        private int m_offsetY;
        private Point m_position;
        /// <summary>
        /// Position before the latest Left, Top or drag change, restored by
        /// RevertToPreviousPosition. Setting Position directly does not update it.
        /// </summary>
        private Point m_previousPosition;
        private int m_width;
        public abstract string WidgetCommandOutput { get; }

        /// <summary>
        /// Compared with WidgetEventArgs.Screen on mouse-down, and a click on any other screen
        /// deselects the widget.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(true)]
        public int Screen { get; set; }

        [Browsable(false)]
        [ReadOnly(true)]
        public bool Selected { get; set; }

        /// <summary>
        /// True from the first drag step that moves the widget until the next mouse-up. While it is
        /// true, the grab offset is reused rather than captured again.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(true)]
        public bool Moving { get; private set; }

        public virtual void DrawSelection(Graphics graphics)
        {
            // The brush is disposed once drawing ends. The four corner handles are filled first,
            // then the four edge-centre handles.
            using(var brush = new SolidBrush(Color.Black))
            {
                DrawSelectionCorners(graphics, brush);
                DrawSelectionConnectors(graphics, brush);
            }
        }

        /// <summary>
        /// Set once by the constructor and has no setter, so the number shown in the property grid
        /// cannot be edited.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(true)]
        [Description("Widget Number")]
        [Category("\t")] //I'm cheating the category so this is the first item in the properties browser
        [DisplayName("(Widget Number)")]
        public int Index { get; }

        [Browsable(false)]
        [ReadOnly(true)]
        public abstract WidgetType Type { get; }

        [Browsable(false)]
        [ReadOnly(true)]
        public Point Position
        {
            get { return m_position; }
            set
            {
                m_position = value;
                WidgetPropertyChanged(this, EventArgs.Empty);
            }
        }

        [Browsable(false)]
        [ReadOnly(true)]
        public Rectangle DrawBounds
        {
            get
            {
                // The draw rectangle sits 42 pixels below Position: Position (10, 20) with size
                // 30×15 gives (10, 62, 30, 15).
                return new Rectangle(new Point(m_position.X, m_position.Y + 42), new Size(m_width, m_height));
            }
        }
        
        [Browsable(false)]
        [ReadOnly(true)]
        public Rectangle CollisionBounds
        {
            get
            {
                // Starts one pixel further left and up than DrawBounds and is one pixel larger, so
                // its right and bottom edges match those of DrawBounds. The same example gives (9,
                // 61, 31, 16).
                return new Rectangle(new Point(m_position.X-1, m_position.Y + 42 - 1), new Size(m_width+1, m_height+1));
            }
        }

        [Browsable(true)]
        [ReadOnly(false)]
        [Description("Returns/Sets the distance between the left edge of a widgetand the left edge of its container")]
        [Category("Position")]
        [DisplayName("Left")]
        public int Left
        {
            get { return m_position.X; }
            set
            {
                // The whole point is saved before X changes, so RevertToPreviousPosition undoes
                // just this edit.
                m_previousPosition = m_position;
                m_position.X = value;
                WidgetPropertyChanged(this, EventArgs.Empty);
            }
        }

        [Browsable(false)]
        [ReadOnly(true)]
        public int Right
        {
            // Right and Bottom are in Position coordinates, without the 42-pixel draw offset.
            get { return Left + Width; }
        }

        [Browsable(true)]
        [ReadOnly(false)]
        [Description("Returns/Sets the distance between the top edge of a widgetand the top edge of its container")]
        [Category("Position")]
        [DisplayName("Top")]
        public int Top
        {
            get { return m_position.Y; }
            set
            {
                m_previousPosition = m_position;
                m_position.Y = value;
                WidgetPropertyChanged(this, EventArgs.Empty);
            }
        }

       [Browsable(false)]
        [ReadOnly(true)]
        public int Bottom
        {
            get { return Top + Height; }
        }

        [Browsable(true)]
        [ReadOnly(true)]
        [Description("Returns the height of a widget")]
        [Category("Position")]
        [DisplayName("Height")]
        public virtual int Height
        {
            get { return m_height; }
            set
            {
                // A zero or negative height is dropped silently and raises no change event, so the
                // stored height stays positive once it is positive.
                if (value <= 0) 
                    return;
                m_height = value;
                WidgetPropertyChanged(this, EventArgs.Empty);
            }
        }

        [Browsable(true)]
        [ReadOnly(true)]
        [Description("Returns the width of a widget")]
        [Category("Position")]
        [DisplayName("Width")]
        public virtual int Width
        {
            get { return m_width; }
            set
            {
                // Same rule as Height: a width of zero or less is ignored without an event.
                if (value <= 0) 
                    return;
                m_width = value;
                WidgetPropertyChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The event raisers do nothing when no handler is subscribed. Because of the constructor's
        /// subscriptions, the mouse-down, mouse-up and drag raisers always reach the base handlers.
        /// </summary>
        public void WidgetDragged(object sender, WidgetEventArgs e)
        {
            if (OnDrag != null)
                OnDrag(sender, e);
        }

        public void WidgetMouseUp(object sender, WidgetEventArgs e)
        {
            if (OnMouseUp != null)
                OnMouseUp(sender, e);
        }

        public void WidgetMouseDown(object sender, WidgetEventArgs e)
        {
            if (OnMouseDown != null)
                OnMouseDown(sender, e);
        }

        public void WidgetHovered(object sender, WidgetEventArgs e)
        {
            if (OnHover != null)
                OnHover(sender, e);
        }

        /// <summary>
        /// Passes the given sender through unchanged. MoveWidget passes the drag event's sender
        /// rather than this.
        /// </summary>
        public void WidgetPropertyChanged(object sender, EventArgs e)
        {
            if (OnPropertyChanged != null)
                OnPropertyChanged(sender, e);
        }

        public virtual string GetPrintData(Interfaces.IPrintController pc)
        {
            return string.Empty;  //must override this to get a functioning widget in your printout
        }

        public abstract object Clone();

        #endregion

        private void DrawSelectionConnectors(Graphics graphics, SolidBrush brush)
        {
            graphics.FillRectangle(brush, SelectionAnchorLeftCenter);
            graphics.FillRectangle(brush, SelectionAnchorTopCenter);
            graphics.FillRectangle(brush, SelectionAnchorRightCenter);
            graphics.FillRectangle(brush, SelectionAnchorBottomCenter);
        }

        private void DrawSelectionCorners(Graphics graphics, Brush brush)
        {
            graphics.FillRectangle(brush, SelectionAnchorTopLeft);
            graphics.FillRectangle(brush, SelectionAnchorTopRight);
            graphics.FillRectangle(brush, SelectionAnchorBottomLeft);
            graphics.FillRectangle(brush, SelectionAnchorBottomRight);
        }

        /// <summary>
        /// Clearing Moving lets the next drag capture a fresh grab offset.
        /// </summary>
        private void MoveDone(object sender, WidgetEventArgs e)
        {
        	Moving = false;
        }

        /// <summary>
        /// Handles a widget being dragged
        /// </summary>
        /// <param name="sender">The Widget</param>
        /// <param name="e">Event Arguments</param>
        private void OnDragWidget(object sender, WidgetEventArgs e)
        {
            // Only a selected widget moves. A resizable widget whose IsPreparingForResize is true
            // is not moved.
            if (Selected == true)
            {
                var resizableObject = this as IResizableWidget;
                if(resizableObject != null)
                {
                    if(!resizableObject.IsPreparingForResize)
                    {
                        MoveWidget(sender, e);
                    }
                }
                else
                {
                    MoveWidget(sender, e);
                }
            }
        }

        private void MoveWidget(object sender, WidgetEventArgs e)
        {
            // Saved at every drag step, so a revert after a drag returns only to the position
            // before the last step.
            m_previousPosition = m_position;

            //Calculate the offset in case a user grabs the item in the middle instead of the upper left corner
            if(Moving == false)
            {
                // A widget at (100, 50) grabbed at (120, 70) gets the offset (-20, -20), and later
                // steps add this offset to the pointer.
                m_offsetX = m_position.X - e.ClickPoint.X;
                m_offsetY = m_position.Y - e.ClickPoint.Y;
                Moving = true;
            }

            //Calculate the new position of the widget after the drag even if we're not snapping to widget(s)
            int newPositionX = (e.ClickPoint.X + m_offsetX);
            // The top-left corner is clamped to 0..800 horizontally and 0..384 vertically,
            // whatever the widget's size. With the offset above, a pointer at (900, 500) gives
            // 880, clamped to 800, and 480, clamped to 384.
            if(newPositionX > 0)
                m_position.X = newPositionX < 800 ? newPositionX : 800;
            else
                m_position.X = 0;

            int newPositionY = (e.ClickPoint.Y + m_offsetY);
            if(newPositionY > 0)
                m_position.Y = newPositionY < 384 ? newPositionY : 384;
            else
                m_position.Y = 0;

            //Force a move event to the display editor so we know to redraw
            WidgetPropertyChanged(sender, new EventArgs());
        }

        /// <summary>
        /// Handles a widget being clicked
        /// </summary>
        /// <param name="sender">The widget</param>
        /// <param name="e">Event Arguments</param>
        private void Select(object sender, WidgetEventArgs e)
        {
            // A click on another screen always deselects. On the same screen the hit test decides,
            // except that a resizable widget preparing to resize keeps its current selection.
            if (e.Screen == Screen)
            {
                var resizableObject = this as IResizableWidget;
                if (resizableObject != null)
                {
                    if (!resizableObject.IsPreparingForResize)
                    {
                        Selected = GetSelectableRectangle().Contains(e.ClickPoint);
                    }
                }
                else
                {
                    Selected = GetSelectableRectangle().Contains(e.ClickPoint);
                }

                // The data source refresh runs on every same-screen click, whether or not the
                // click hit this widget. The field refresh runs only for widgets that also
                // implement IDataBinding.
                var dataBinder = this as IDataBinding;
                if (dataBinder != null)
                {
                    dataBinder.DataSourceChanged();
                    var dataFieldBinder = this as IDataFieldBinding;
                    if (dataFieldBinder != null)
                    {
                        dataFieldBinder.DataFieldChanged();
                    }
                }
            }
            else
            {
                Selected = false;
            }
        }

        /// <summary>
        /// Rectangle which defines the clickable area of the widget or 'anchor bounds'
        /// </summary>
        /// <returns></returns>
        private Rectangle GetSelectableRectangle()
        {
            // Grows DrawBounds by 4 pixels on each side, clamping left and top at 0: draw bounds
            // (10, 62, 30, 15) give (6, 58, 38, 23).
            return new Rectangle(Math.Max(0, DrawBounds.X - 4),
                                 Math.Max(0, DrawBounds.Y - 4),
                                 DrawBounds.Width + 8,
                                 DrawBounds.Height + 8);
        }

        public virtual void Draw(Graphics graphics)
        {
            // The widget body is drawn first so the selection handles paint over it.
            DrawWidget(graphics);

            if (Selected)
            {
                DrawSelection(graphics);
            }
        }

        protected abstract void DrawWidget(Graphics graphics);

        public void RevertToPreviousPosition()
        {
            // Goes through the Position setter so a change event fires. The saved position is not
            // updated, so a second call sets the same point again.
            Position = m_previousPosition;
        }

        #region Anchors

        /// <summary>
        /// True when p lies in any of the eight selection handles, tested in draw coordinates.
        /// </summary>
        protected bool IsPointInAnchor(Point p)
        {
            if (SelectionAnchorBottomCenter.Contains(p)) return true;
            if (SelectionAnchorBottomLeft.Contains(p)) return true;
            if (SelectionAnchorBottomRight.Contains(p)) return true;
            if (SelectionAnchorLeftCenter.Contains(p)) return true;
            if (SelectionAnchorRightCenter.Contains(p)) return true;
            if (SelectionAnchorTopCenter.Contains(p)) return true;
            if (SelectionAnchorTopLeft.Contains(p)) return true;
            if (SelectionAnchorTopRight.Contains(p)) return true;
            return false;
        }

        /// <summary>
        /// Handles are built in draw coordinates (Top + 42). Corner handles sit fully outside the
        /// draw bounds and edge handles are centred on their edge. For Left 10, Top 20 and size
        /// 30×15, TopLeft is at (3, 55), TopCenter at (22, 55), LeftCenter at (3, 66) and
        /// BottomRight at (40, 77).
        /// </summary>
        protected Rectangle SelectionAnchorTopCenter
        {
            get
            {
                return new Rectangle(
                    new Point(Left + Width / 2 - m_selectionRectangle.Width / 2,
                              Top + 42 - m_selectionRectangle.Height),
                    m_selectionRectangle);
            }
        }

        protected Rectangle SelectionAnchorTopLeft
        {
            get
            {
                return new Rectangle(
                    new Point(Left - m_selectionRectangle.Width,
                              Top + 42 - m_selectionRectangle.Height),
                    m_selectionRectangle);
            }
        }

        protected Rectangle SelectionAnchorLeftCenter
        {
            get
            {
                return new Rectangle(
                    new Point(Left - m_selectionRectangle.Width,
                              Top + 42 + Height / 2 - m_selectionRectangle.Height / 2),
                    m_selectionRectangle);
            }
        }

        protected Rectangle SelectionAnchorBottomLeft
        {
            get
            {
                return new Rectangle(
                    new Point(Left - m_selectionRectangle.Width,
                              Top + 42 + Height),
                    m_selectionRectangle);
            }
        }

        protected Rectangle SelectionAnchorTopRight
        {
            get
            {
                return new Rectangle(
                    new Point(Left + Width,
                              Top + 42 - m_selectionRectangle.Height),
                    m_selectionRectangle);
            }
        }

        protected Rectangle SelectionAnchorRightCenter
        {
            get
            {
                return new Rectangle(
                    new Point(Left + Width,
                              Top + 42 + Height / 2 - m_selectionRectangle.Height / 2),
                    m_selectionRectangle);
            }
        }

        protected Rectangle SelectionAnchorBottomRight
        {
            get
            {
                return new Rectangle(
                    new Point(Left + Width,
                              Top + 42 + Height),
                    m_selectionRectangle);
            }
        }

        protected Rectangle SelectionAnchorBottomCenter
        {
            get
            {
                return new Rectangle(
                    new Point(Left + Width / 2 - m_selectionRectangle.Width / 2,
                              Top + 42 + Height),
                    m_selectionRectangle);
            }
        }

        #endregion
    }

    #region MouseEvents

    /// <summary>
    /// Immutable data for widget mouse events: the pointer location, the screen it occurred on and
    /// a snapping flag, all fixed at construction.
    /// </summary>
    public class WidgetEventArgs
    {
        public WidgetEventArgs(Point point, int screen, bool isSnapping)
        {
            ClickPoint = point;
            Screen = screen;
            IsSnapping = isSnapping;
        }

        public Point ClickPoint { get; }
        public int Screen { get; }
        public bool IsSnapping { get; }
    }

    #endregion
}
