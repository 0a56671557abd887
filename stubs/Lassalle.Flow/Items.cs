// Stand-in for the Lassalle.Flow (AddFlow for .NET, not served) diagram items: Item, Node, Link and the
// Line, Arrow, Shadow and Shape objects they hold. Plain data that asks its AddFlow to repaint when it
// changes. A link's unset colour and arrow come from its AddFlow's DefLinkProp. Called members only.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Lassalle.Flow
{
    /// <summary>Something drawn in an AddFlow: a node or a link.</summary>
    public abstract class Item
    {
        internal AddFlow Owner { get; set; }

        internal void Changed()
        {
            Owner?.OnItemChanged();
        }
    }

    /// <summary>A node's shadow.</summary>
    public class Shadow
    {
        public Color Color { get; set; }

        public ShadowStyle Style { get; set; }
    }

    /// <summary>A node's outline.</summary>
    public class Shape
    {
        private readonly Node m_node;
        private ShapeStyle m_style;

        internal Shape(Node node)
        {
            m_node = node;
        }

        public ShapeStyle Style
        {
            get { return m_style; }
            set
            {
                m_style = value;
                m_node.Changed();
            }
        }
    }

    /// <summary>A box of the diagram with a text in it.</summary>
    public class Node : Item
    {
        private SizeF m_size;
        private PointF m_location;
        private string m_text;
        private Font m_font;
        private Color m_fillColor = Color.White;
        private Color m_drawColor = Color.Black;
        private Color m_textColor = Color.Black;
        private int m_zOrder;

        public Node()
        {
            Shadow = new Shadow();
            Shape = new Shape(this);
        }

        public SizeF Size
        {
            get { return m_size; }
            set { m_size = value; Changed(); }
        }

        public PointF Location
        {
            get { return m_location; }
            set { m_location = value; Changed(); }
        }

        public RectangleF Rect => new RectangleF(m_location, m_size);

        /// <summary>The node's place in the drawing order; the highest is drawn on top.</summary>
        public int ZOrder
        {
            get { return Owner != null ? Owner.GetZOrder(this) : m_zOrder; }
            set
            {
                m_zOrder = value;
                Owner?.SetZOrder(this, value);
            }
        }

        public string Text
        {
            get { return m_text; }
            set { m_text = value; Changed(); }
        }

        public Font Font
        {
            get { return m_font ?? Owner?.Font; }
            set { m_font = value; Changed(); }
        }

        public Color FillColor
        {
            get { return m_fillColor; }
            set { m_fillColor = value; Changed(); }
        }

        public Color DrawColor
        {
            get { return m_drawColor; }
            set { m_drawColor = value; Changed(); }
        }

        public Color TextColor
        {
            get { return m_textColor; }
            set { m_textColor = value; Changed(); }
        }

        public Shadow Shadow { get; }

        public Shape Shape { get; }

        /// <summary>Repaints the node.</summary>
        public void Refresh()
        {
            Changed();
        }
    }

    /// <summary>The path of a link.</summary>
    public class Line
    {
        /// <summary>
        /// The two flags are passed false by every caller; the stand-in draws no variant for them.
        /// </summary>
        public Line(LineStyle style, bool adjustOrigin, bool adjustDestination)
        {
            Style = style;
        }

        public LineStyle Style { get; }
    }

    /// <summary>The head at one end of a link; what is not set comes from the default link.</summary>
    public class Arrow
    {
        private readonly Link m_link;
        private ArrowStyle? m_style;
        private ArrowAngle? m_angle;
        private bool? m_filled;

        internal Arrow(Link link)
        {
            m_link = link;
        }

        private Arrow Default => m_link.DefaultLink?.ArrowDst;

        public ArrowStyle Style
        {
            get { return m_style ?? Default?.Style ?? ArrowStyle.Arrow; }
            set { m_style = value; m_link.Changed(); }
        }

        public ArrowAngle Angle
        {
            get { return m_angle ?? Default?.Angle ?? ArrowAngle.ANormal; }
            set { m_angle = value; m_link.Changed(); }
        }

        /// <summary>Whether a closed head is filled with the link's colour.</summary>
        public bool Filled
        {
            get { return m_filled ?? Default?.Filled ?? true; }
            set { m_filled = value; m_link.Changed(); }
        }
    }

    /// <summary>A line from one node to another (or to itself).</summary>
    public class Link : Item
    {
        private Line m_line;
        private DashStyle? m_dashStyle;
        private Color? m_drawColor;
        private bool m_selectable = true;

        public Link()
        {
            ArrowDst = new Arrow(this);
        }

        /// <summary>The link whose settings this one falls back to: its AddFlow's DefLinkProp.</summary>
        internal Link DefaultLink => Owner != null && Owner.DefLinkProp != this ? Owner.DefLinkProp : null;

        internal Node Org { get; set; }

        internal Node Dst { get; set; }

        public Arrow ArrowDst { get; }

        public Line Line
        {
            get { return m_line ?? DefaultLink?.Line ?? new Line(LineStyle.Straight, false, false); }
            set { m_line = value; Changed(); }
        }

        public DashStyle DashStyle
        {
            get { return m_dashStyle ?? DefaultLink?.DashStyle ?? DashStyle.Solid; }
            set { m_dashStyle = value; Changed(); }
        }

        public Color DrawColor
        {
            get { return m_drawColor ?? DefaultLink?.DrawColor ?? Color.Black; }
            set { m_drawColor = value; Changed(); }
        }

        /// <summary>Whether a click can select the link.</summary>
        public bool Selectable
        {
            get { return m_selectable; }
            set { m_selectable = value; }
        }
    }
}
