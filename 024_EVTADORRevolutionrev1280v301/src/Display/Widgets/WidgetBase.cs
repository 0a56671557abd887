/*
 * Common base for display widgets. It keeps a widget's index, screen, position and size, raises
 * its own mouse and drag events, and draws through the abstract DrawWidget and DrawSelection. The
 * constructor subscribes private handlers, so callers drive a widget through WidgetMouseDown,
 * WidgetDragged and WidgetMouseUp: mouse-down selects it when the click falls in DrawBounds, drags
 * move it while it is selected, and mouse-up ends the move. Position is kept without Y_OFFSET,
 * while DrawBounds and CollisionBounds are shifted down by it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev1280.v301.Display.Widgets
{
    public abstract class WidgetBase
    {
        /// <summary>
        /// Vertical shift between Position and the drawn widget: a widget at (10,20) is drawn with
        /// its top at 62.
        /// </summary>
        private const int Y_OFFSET = 42;
        public const int TYPE_INDEX = 0;
        public const int LEFT_INDEX = 1;
        public const int TOP_INDEX = 2;

        private readonly int m_widgetNumber;
        private int m_height;
        private bool m_isMoving;
        private int m_offsetX;
        private int m_offsetY;
        private Point m_position;
        /// <summary>
        /// Position before the most recent drag step or Left/Top assignment;
        /// RevertToPreviousPosition returns to it.
        /// </summary>
        private Point m_previousPosition;
        private readonly int m_screen;
        private bool m_selected;
        private int m_width;

        public event MouseDownHandler OnMouseDown;
        public event MouseUpHandler OnMouseUp;
        public event DragHandler OnDrag;
        public event HoverHandler OnHover;
        public event PropertyChangedHandler OnPropertyChanged;

        protected abstract void DrawWidget(Graphics graphics);
        public abstract void DrawSelection(Graphics graphics);

        protected WidgetBase(int index, int screen, Point position, int width, int height)
        {

            m_widgetNumber = index;
            m_screen = screen;
            m_position = position;
            m_width = width;
            m_height = height;
            m_selected = false;
            // Subscribed here, before any outside handler can be added, so these handlers run
            // first for each event.
            OnMouseDown += Select;
            OnMouseUp += MoveDone;
            OnDrag += OnDragWidget;
        }

        protected WidgetBase(int index, int screen, int x, int y, int width, int height)
            : this(index, screen, new Point(x, y), width, height)
        { }

        /// <summary>
        /// This method and the four below are how outside code raises the events; each does nothing
        /// when no handler is attached.
        /// </summary>
        public void WidgetDragged(object sender, WidgetEventArgs e)
        {
            if (OnDrag != null)
            {
                OnDrag(sender, e);
            }
        }

        public void WidgetMouseUp(object sender, WidgetEventArgs e)
        {
            if (OnMouseUp != null)
            {
                OnMouseUp(sender, e);
            }
        }

        public void WidgetMouseDown(object sender, WidgetEventArgs e)
        {
            if (OnMouseDown != null)
            {
                OnMouseDown(sender, e);
            }
        }

        public void WidgetHovered(object sender, WidgetEventArgs e)
        {
            if (OnHover != null)
            {
                OnHover(sender, e);
            }
        }

        public void WidgetPropertyChanged(object sender, EventArgs e)
        {
            if (OnPropertyChanged != null)
            {
                OnPropertyChanged(sender, e);
            }
        }
        private void MoveDone(object sender, WidgetEventArgs e)
        {
            m_isMoving = false;
        }

        /// <summary>
        /// Moves only a selected widget, and not while an IResizableWidget is preparing to resize,
        /// so a drag that resizes does not also move the widget.
        /// </summary>
        private void OnDragWidget(object sender, WidgetEventArgs e)
        {
            if (m_selected)
            {
                var resized = this as IResizableWidget;
                if (resized == null || !resized.IsPreparingForResize)
                {
                    MoveWidget(sender, e);
                }
            }
        }

        /// <summary>
        /// On the first drag step, the offset from the click to Position is saved so the widget
        /// keeps its grip point. Position (100,50) clicked at (110,100) gives an offset of
        /// (-10,-50), and a drag to (130,120) moves it to (120,70). X is then held to 0–800 and Y
        /// to 0–315.
        /// </summary>
        private void MoveWidget(object sender, WidgetEventArgs e)
        {
            // Saved on every step, so a revert undoes only the last step.
            m_previousPosition = m_position;
            if (!m_isMoving)
            {
                m_offsetX = m_position.X - e.ClickPoint.X;
                m_offsetY = m_position.Y - e.ClickPoint.Y;
                m_isMoving = true;
            }
            var x = e.ClickPoint.X + m_offsetX;
            if (x > 0)
            {
                m_position.X = x < 800 ? x : 800;
            }
            else
            {
                m_position.X = 0;
            }

            var y = e.ClickPoint.Y + m_offsetY;
            if (y > 0)
            {
                m_position.Y = y < 315 ? y : 315;
            }
            else
            {
                m_position.Y = 0;
            }
            WidgetPropertyChanged(sender, new EventArgs());
        }

        /// <summary>
        /// Only the widget's own screen reacts. There the widget is selected exactly when the click
        /// is inside DrawBounds, unless it is preparing to resize, and its data-binding lists are
        /// rebuilt; widgets on other screens are deselected.
        /// </summary>
        private void Select(object sender, WidgetEventArgs e)
        {
            if (e.Screen == m_screen)
            {
                var resized = this as IResizableWidget;
                if (resized == null || !resized.IsPreparingForResize)
                {
                    Selected = DrawBounds.Contains(e.ClickPoint);
                }
                var db = this as IDataBinding;
                if (db != null)
                {
                    // Runs on every mouse-down on this screen, whether or not the click hit this
                    // widget.
                    db.DataSourceChanged();
                    var dfb = this as IDataFieldBinding;
                    if (dfb != null)
                    {
                        dfb.DataFieldChanged();
                    }
                }
            }
            else
            {
                Selected = false;
            }
        }

        /// <summary>
        /// Selection handles are drawn after the widget so they stay on top.
        /// </summary>
        public virtual void Draw(Graphics graphics)
        {
            DrawWidget(graphics);
            if (Selected)
            {
                DrawSelection(graphics);
            }
        }

        [Browsable(false)]
        [ReadOnly(true)]
        public int Screen
        {
            get
            {
                return m_screen;
            }
        }

        [Browsable(false)]
        [ReadOnly(true)]
        public bool Selected
        {
            get
            {
                return m_selected;
            }
            set
            {
                m_selected = value;
            }
        }

        [Browsable(false)]
        [ReadOnly(true)]
        public bool Moving
        {
            get
            {
                return m_isMoving;
            }
        }
        [Browsable(true)]
        [ReadOnly(true)]
        [Description("Widget Number")]
        [Category("\t")]
        [DisplayName("(Widget Number)")]
        public int Index
        {
            get
            {
                return m_widgetNumber;
            }
        }
        [Browsable(false)]
        [ReadOnly(true)]
        public Point Position
        {
            get
            {
                return m_position;
            }
            // Unlike Left and Top, this setter does not record the previous position.
            set
            {
                m_position = value;
                WidgetPropertyChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Goes through the Position setter, so a property change is raised.
        /// </summary>
        public void RevertToPreviousPosition()
        {
            Position = m_previousPosition;
        }

        [Browsable(false)]
        [ReadOnly(true)]
        public Rectangle DrawBounds
        {
            get
            {
                return new Rectangle(new Point(m_position.X, m_position.Y + Y_OFFSET),
                                     new Size(m_width, m_height));
            }
        }

        /// <summary>
        /// Grows by one pixel to the left and above only. Position (10,20) with size 32×32 gives
        /// (9,61) with size 33×33, whose right and bottom edges match DrawBounds.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(true)]
        public Rectangle CollisionBounds
        {
            get
            {
                return new Rectangle(new Point(m_position.X - 1, m_position.Y + Y_OFFSET - 1),
                             new Size(m_width + 1, m_height + 1));
            }
        }

        [Browsable(true)]
        [ReadOnly(false)]
        [Description("Returns/Sets the distance between the left edge of a widgetand the left edge of its container")]
        [Category("Position")]
        [DisplayName("Left")]
        public int Left
        {
            get
            {
                return m_position.X;
            }
            set
            {
                m_previousPosition = m_position;
                m_position.X = value;
                WidgetPropertyChanged(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Left plus Width, without Y_OFFSET; Bottom works the same way with Top and Height.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(true)]
        public int Right
        {
            get
            {
                return Left + Width;
            }
        }
        [Browsable(true)]
        [ReadOnly(false)]
        [Description("Returns/Sets the distance between the top edge of a widgetand the top edge of its container")]
        [Category("Position")]
        [DisplayName("Top")]
        public int Top
        {
            get
            {
                return m_position.Y;
            }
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
            get
            {
                return Top + Height;
            }
        }
        [Browsable(true)]
        [ReadOnly(true)]
        [Description("Returns the height of a widget")]
        [Category("Position")]
        [DisplayName("Height")]
        public virtual int Height
        {
            get
            {
                return m_height;
            }
            // Zero or negative sizes are ignored and raise no property change; Width behaves the
            // same way.
            set
            {
                if (value > 0)
                {
                    m_height = value;
                    WidgetPropertyChanged(this, EventArgs.Empty);
                }
            }
        }
        [Browsable(true)]
        [ReadOnly(true)]
        [Description("Returns the width of a widget")]
        [Category("Position")]
        [DisplayName("Width")]
        public virtual int Width
        {
            get
            {
                return m_width;
            }
            set
            {
                if (value > 0)
                {
                    m_width = value;
                    WidgetPropertyChanged(this, EventArgs.Empty);
                }
            }
        }
    }
}
