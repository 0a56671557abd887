/*
 * Holds the position, size and selection state shared by editor widgets and turns mouse input into
 * selection and movement. The constructor subscribes Select, MoveDone and OnDragWidget to the
 * widget's own events, so callers drive it through WidgetMouseDown, WidgetDragged and
 * WidgetMouseUp: a press selects or deselects, drags move a selected widget, and a release ends
 * the move. Positions are stored relative to the client area, while DrawBounds, the handles and
 * the hit rectangle add the repository's title bar height to Y. Draw lets the subclass paint
 * through DrawWidget and then overlays eight selection handles.
 */
namespace EVTADOR.Revolution.rev1280.v308.Display.Widgets
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using EVTADOR.Revolution.Interfaces;

    public abstract class WidgetBase : IWidget, ICloneable
    {
        /// <summary>
        /// Positions of the type, left and top values at the start of a subclass's
        /// WidgetCommandOutput record.
        /// </summary>
        public const int TYPE_INDEX = 0;
        public const int LEFT_INDEX = 1;
        public const int TOP_INDEX = 2;

        /// <summary>
        /// Size of each square selection handle.
        /// </summary>
        private readonly Size m_selectionRectangle = new Size(7, 7);
        private int m_height;

        /// <summary>
        /// Offset from the click point to the top-left corner. It is captured when a drag starts so
        /// the widget keeps its grip point instead of jumping to the cursor.
        /// </summary>
        private int m_offsetX;

        private int m_offsetY;

        private Point m_position;
        /// <summary>
        /// The position before the last Left, Top or drag change, restored by
        /// RevertToPreviousPosition; only one step is remembered.
        /// </summary>
        private Point m_previousPosition;

        private int m_width;

        protected WidgetBase(int index, int screen, Point position, int width, int height)
        {
            Index = index;
            Screen = screen;
            m_position = position;
            m_width = width;
            m_height = height;
            Selected = false;

            // Because these handlers are attached to the widget's own events, outside subscribers
            // run alongside the built-in selection and move logic. The hover and property-change
            // events get no built-in handler.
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

        public event SharedPropertyChangedHandler OnSharedPropertyChanged;

        public virtual void DrawSelection(Graphics graphics)
        {
            // The brush is disposed after all eight handles are filled.
            using (var brush = new SolidBrush(Color.Black))
            {
                DrawSelectionCorners(graphics, brush);

                DrawSelectionConnectors(graphics, brush);
            }
        }

        private void DrawSelectionConnectors(Graphics graphics, Brush brush)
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

        #region Event Handlers

        /// <summary>
        /// Entry points for input and changes: each raises the matching event, and the
        /// null-conditional call makes raising with no subscribers a no-op.
        /// </summary>
        public void WidgetDragged(object sender, WidgetEventArgs e)
        {
            OnDrag?.Invoke(sender, e);
        }

        public void WidgetMouseUp(object sender, WidgetEventArgs e)
        {
            OnMouseUp?.Invoke(sender, e);
        }

        public void WidgetMouseDown(object sender, WidgetEventArgs e)
        {
            OnMouseDown?.Invoke(sender, e);
        }

        public void WidgetHovered(object sender, WidgetEventArgs e)
        {
            OnHover?.Invoke(sender, e);
        }

        public void WidgetPropertyChanged(object sender, EventArgs e)
        {
            OnPropertyChanged?.Invoke(sender, e);
        }

        public void WidgetSharedPropertyChanged(object sender,
                                                object sharedProperty,
                                                object baseProperty,
                                                EventArgs e)
        {
            OnSharedPropertyChanged?.Invoke(sender, sharedProperty, baseProperty, e);
        }

        #endregion

        #region IPrintableWidget Members

        /// <summary>
        /// The default print data is empty; SymbolWidget overrides it.
        /// </summary>
        public virtual string GetPrintData(IPrintController pc)
        {
            return string.Empty;
        }

        #endregion

        protected abstract void DrawWidget(Graphics graphics);

        public abstract void SaveSharedProperties(object sharedProperty, object baseProperty);

        #region Event Handlers

        /// <summary>
        /// Clearing Moving makes the next drag capture a fresh click offset.
        /// </summary>
        private void MoveDone(object sender, WidgetEventArgs e)
        {
            Moving = false;
        }

        #endregion

        #region ICloneable Members

        public abstract object Clone();

        #endregion

        #region Properties

        [Browsable(false)]
        [ReadOnly(true)]
        public int Screen { get; set; }

        [Browsable(false)]
        [ReadOnly(true)]
        public bool Selected { get; set; }

        /// <summary>
        /// Set by MoveWidget on the first drag step and cleared by MoveDone.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(true)]
        public bool Moving { get; private set; }

        [Browsable(true)]
        [ReadOnly(true)]
        [Description("Widget Number")]
        [Category("\t")]
        [DisplayName("(Widget Number)")]
        public int Index { get; }

        [Browsable(false)]
        [ReadOnly(true)]
        public Point Position
        {
            get
            {
                return m_position;
            }

            set
            {
                // Replaces both coordinates without saving m_previousPosition, so a revert through
                // this setter does not itself become revertible.
                m_position = value;

                WidgetPropertyChanged(this, EventArgs.Empty);
            }
        }

        [Browsable(false)]
        [ReadOnly(true)]
        public Rectangle DrawBounds
        {
            // Adds the title bar height to Y: with a 16-pixel title bar, a widget at (10, 20) is
            // drawn at (10, 36).
            get
            {
                return new Rectangle(
                    new Point(m_position.X, m_position.Y + DisplayRepository.GetInstance().TitleBarHeight),
                    new Size(m_width, m_height));
            }
        }

        [Browsable(false)]
        [ReadOnly(true)]
        public Rectangle CollisionBounds
        {
            get
            {
                // Grows the drawn area by one pixel on the left and top only. A 32 by 32 widget
                // drawn at (10, 36) gives (9, 35) with size 33 by 33, ending at the same right and
                // bottom edges.
                return new Rectangle(
                    new Point(m_position.X - 1, m_position.Y + DisplayRepository.GetInstance().TitleBarHeight - 1),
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
                // The whole position is saved before X changes so RevertToPreviousPosition can
                // undo this edit. Unlike dragging, no clamping to the screen is applied.
                m_previousPosition = m_position;

                m_position.X = value;

                WidgetPropertyChanged(this, EventArgs.Empty);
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
                // The position is saved before Y changes, as in Left.
                m_previousPosition = m_position;

                m_position.Y = value;

                WidgetPropertyChanged(this, EventArgs.Empty);
            }
        }

        [Browsable(true)]
        [ReadOnly(true)]
        [Description("Returns the distance between the left edge of a widget and the left edge of its container including its width")]
        [Category("Position")]
        [DisplayName("Right")]
        public int Right
        {
            get
            {
                // Right and Bottom are in client coordinates, without the title bar offset.
                return Left + Width;
            }
        }

        [Browsable(true)]
        [ReadOnly(true)]
        [Description("Returns the distance between the top edge of a widget and the top edge of its container including its height")]
        [Category("Position")]
        [DisplayName("Bottom")]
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

            set
            {
                // Zero and negative heights are ignored without raising a change event.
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

        protected Rectangle SelectionAnchorTopCenter
        {
            get
            {
                // Handles sit just outside the drawn edges, and centred ones use integer halves.
                // For example, width 32 at left 10 gives x = 10 + 16 - 3 = 23, a 7-pixel handle
                // spanning 23 to 29 around column 26.
                return new Rectangle(new Point(Left + Width / 2 - m_selectionRectangle.Width / 2, Top + DisplayRepository.GetInstance().TitleBarHeight - m_selectionRectangle.Height), m_selectionRectangle);
            }
        }

        protected Rectangle SelectionAnchorTopLeft
        {
            get
            {
                return new Rectangle(new Point(Left - m_selectionRectangle.Width, Top + DisplayRepository.GetInstance().TitleBarHeight - m_selectionRectangle.Height), m_selectionRectangle);
            }
        }

        protected Rectangle SelectionAnchorLeftCenter
        {
            get
            {
                return new Rectangle(new Point(Left - m_selectionRectangle.Width, Top + DisplayRepository.GetInstance().TitleBarHeight + Height / 2 - m_selectionRectangle.Height / 2), m_selectionRectangle);
            }
        }

        protected Rectangle SelectionAnchorBottomLeft
        {
            get
            {
                return new Rectangle(new Point(Left - m_selectionRectangle.Width, Top + DisplayRepository.GetInstance().TitleBarHeight + Height), m_selectionRectangle);
            }
        }

        protected Rectangle SelectionAnchorTopRight
        {
            get
            {
                return new Rectangle(new Point(Left + Width, Top + DisplayRepository.GetInstance().TitleBarHeight - m_selectionRectangle.Height), m_selectionRectangle);
            }
        }

        protected Rectangle SelectionAnchorRightCenter
        {
            get
            {
                return new Rectangle(new Point(Left + Width, Top + DisplayRepository.GetInstance().TitleBarHeight + Height / 2 - m_selectionRectangle.Height / 2), m_selectionRectangle);
            }
        }

        protected Rectangle SelectionAnchorBottomRight
        {
            get
            {
                return new Rectangle(new Point(Left + Width, Top + DisplayRepository.GetInstance().TitleBarHeight + Height), m_selectionRectangle);
            }
        }

        protected Rectangle SelectionAnchorBottomCenter
        {
            get
            {
                return new Rectangle(new Point(Left + Width / 2 - m_selectionRectangle.Width / 2, Top + DisplayRepository.GetInstance().TitleBarHeight + Height), m_selectionRectangle);
            }
        }

        #region Output Properties

        [Browsable(false)]
        [ReadOnly(true)]
        public abstract string WidgetCommandOutput { get; }

        [Browsable(false)]
        [ReadOnly(true)]
        public abstract WidgetType Type { get; }

        #endregion
        #endregion

        #region Public Methods

        /// <summary>
        /// Goes through Position so the change event fires.
        /// </summary>
        public void RevertToPreviousPosition()
        {
            Position = m_previousPosition;
        }

        /// <summary>
        /// p must be in drawn coordinates, including the title bar offset, like the handle
        /// rectangles.
        /// </summary>
        protected bool IsPointInAnchor(Point p)
        {
            if (SelectionAnchorBottomCenter.Contains(p))
            {
                return true;
            }

            if (SelectionAnchorBottomLeft.Contains(p))
            {
                return true;
            }

            if (SelectionAnchorBottomRight.Contains(p))
            {
                return true;
            }

            if (SelectionAnchorLeftCenter.Contains(p))
            {
                return true;
            }

            if (SelectionAnchorRightCenter.Contains(p))
            {
                return true;
            }

            if (SelectionAnchorTopCenter.Contains(p))
            {
                return true;
            }

            if (SelectionAnchorTopLeft.Contains(p))
            {
                return true;
            }

            if (SelectionAnchorTopRight.Contains(p))
            {
                return true;
            }

            return false;
        }

        #endregion

        private void MoveWidget(object sender, WidgetEventArgs e)
        {
            int tempX;
            int tempY;

            // Saved on every drag step, so a later revert undoes only the last step, not the whole
            // drag.
            m_previousPosition = m_position;

            // On the first step, the corner's distance from the cursor is stored. A corner at (50,
            // 40) clicked at (55, 45) gives offset (-5, -5), and the cursor at (100, 90) then
            // places the corner at (95, 85). Being relative, the offset cancels the title bar
            // shift in the click point.
            if (!Moving)
            {
                m_offsetX = m_position.X - e.ClickPoint.X;
                m_offsetY = m_position.Y - e.ClickPoint.Y;
                Moving = true;
            }

            tempX = (e.ClickPoint.X + m_offsetX);

            // Only the top-left corner is clamped, to 0 through ScreenWidth and 0 through
            // ClientAreaHeight. With a 320-pixel screen, x = 400 becomes 320 and x = -5 becomes 0,
            // so the rest of the widget can lie past the right or bottom edge.
            if (tempX > 0)
            {
                m_position.X = tempX < DisplayRepository.GetInstance().ScreenWidth ? tempX : DisplayRepository.GetInstance().ScreenWidth;
            }
            else
            {
                m_position.X = 0;
            }

            tempY = (e.ClickPoint.Y + m_offsetY);

            if (tempY > 0)
            {
                m_position.Y = tempY < DisplayRepository.GetInstance().ClientAreaHeight ? tempY : DisplayRepository.GetInstance().ClientAreaHeight;
            }
            else
            {
                m_position.Y = 0;
            }

            // Raised with the original sender, not this widget.
            WidgetPropertyChanged(sender, new EventArgs());
        }

        private void OnDragWidget(object sender, WidgetEventArgs e)
        {
            // Only a selected widget moves. A resizable widget that is preparing to resize is left
            // to the resize logic.
            if (Selected)
            {
                var resizable = this as IResizableWidget;

                if (resizable != null)
                {
                    if (!resizable.IsPreparingForResize)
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

        private void Select(object sender, WidgetEventArgs e)
        {
            // A press on another screen deselects. On this screen the widget is selected when the
            // click falls inside the hit rectangle, but a resizable widget preparing to resize
            // keeps its current selection.
            if (e.Screen == Screen)
            {
                var resizable = this as IResizableWidget;

                if (resizable != null)
                {
                    if (!resizable.IsPreparingForResize)
                    {
                        Selected = GetSelectableRectangle().Contains(e.ClickPoint);
                    }
                }
                else
                {
                    Selected = GetSelectableRectangle().Contains(e.ClickPoint);
                }

                // Every press on this screen, hit or miss, makes binding widgets rebuild their
                // field and subfield lists from their current source and field.
                if (this is IDataBinding)
                {
                    ((IDataBinding)this).DataSourceChanged();
                    (this as IDataFieldBinding)?.DataFieldChanged();
                }
            }
            else
            {
                Selected = false;
            }
        }

        private Rectangle GetSelectableRectangle()
        {
            // Enlarges the drawn area by 4 pixels on each side and clamps the corner at 0, so
            // drawn (10, 36, 32, 32) gives (6, 32, 40, 40). Near the origin only the corner is
            // clamped, and the size stays 8 larger.
            return new Rectangle(Math.Max(0, DrawBounds.X - 4),
                                 Math.Max(0, DrawBounds.Y - 4),
                                 DrawBounds.Width + 8,
                                 DrawBounds.Height + 8);
        }

        public virtual void Draw(Graphics graphics)
        {
            // The subclass paints first so the handles are drawn on top.
            DrawWidget(graphics);

            if (Selected)
            {
                DrawSelection(graphics);
            }
        }

        /// <summary>
        /// The default does nothing; SymbolWidget overrides it to toggle its alias.
        /// </summary>
        public virtual void SetReadOnly(bool flag)
        {
        }
    }
}
