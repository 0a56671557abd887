// Stand-in for Lassalle.Flow.AddFlow (AddFlow for .NET diagram control, not served): a plain scrolling
// panel that draws its nodes (in their shapes, colours and text) and the links between them (straight,
// orthogonal or curved, with an arrow head), tracks the item under the mouse and the selected item, and
// lets the user drag nodes with the mouse. Called members only (setpoint and macro flow charts).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Lassalle.Flow
{
    /// <summary>The nodes of an AddFlow, in the order they were added.</summary>
    public class NodeCollection : IEnumerable<Node>
    {
        private readonly AddFlow m_owner;
        private readonly List<Node> m_nodes = new List<Node>();

        internal NodeCollection(AddFlow owner)
        {
            m_owner = owner;
        }

        public int Count => m_nodes.Count;

        public Node this[int index] => m_nodes[index];

        public Node Add(Node node)
        {
            node.Owner = m_owner;
            m_nodes.Add(node);
            m_owner.OnNodeAdded(node);
            return node;
        }

        /// <summary>Removes every node and, with them, every link.</summary>
        public void Clear()
        {
            foreach (Node node in m_nodes)
            {
                node.Owner = null;
            }
            m_nodes.Clear();
            m_owner.OnNodesCleared();
        }

        public int IndexOf(Node node) => m_nodes.IndexOf(node);

        public IEnumerator<Node> GetEnumerator() => m_nodes.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>The diagram control.</summary>
    public class AddFlow : Panel
    {
        private const int ChartMargin = 10;
        private const float LinkHitDistance = 4f;

        private readonly List<Link> m_links = new List<Link>();
        private readonly List<Node> m_zOrder = new List<Node>();
        private Size m_autoScrollMinSize;
        private int m_updateCount;
        private Node m_dragNode;
        private SizeF m_dragOffset;

        public AddFlow()
        {
            Nodes = new NodeCollection(this);
            DefLinkProp = new Link { Owner = this };
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
                     ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        public NodeCollection Nodes { get; }

        /// <summary>The settings a link takes for what it does not set itself.</summary>
        public Link DefLinkProp { get; }

        /// <summary>
        /// This flag and the four flags and MultiSel below it are stored but never read in this
        /// stub. The user can never edit a label, resize a node, stretch or draw a link, draw a
        /// node, or select more than one item, whatever they are set to. In AddFlow, these
        /// properties turn those mouse actions on.
        /// </summary>
        public bool CanLabelEdit { get; set; }

        public bool CanSizeNode { get; set; }

        public bool CanStretchLink { get; set; }

        public bool CanDrawLink { get; set; }

        public bool CanDrawNode { get; set; }

        public bool MultiSel { get; set; }

        /// <summary>The item under the mouse, or null.</summary>
        public Item PointedItem { get; private set; }

        /// <summary>The item last clicked, or null.</summary>
        public Item SelectedItem { get; private set; }

        /// <summary>The least scrolling area; the chart grows it to hold every node.</summary>
        public new Size AutoScrollMinSize
        {
            get { return m_autoScrollMinSize; }
            set
            {
                m_autoScrollMinSize = value;
                UpdateScrollArea();
            }
        }

        public Link AddLink(Link link, Node org, Node dst)
        {
            link.Owner = this;
            link.Org = org;
            link.Dst = dst;
            m_links.Add(link);
            OnItemChanged();
            return link;
        }

        public void BeginUpdate()
        {
            m_updateCount++;
        }

        public void EndUpdate()
        {
            if (m_updateCount > 0 && --m_updateCount == 0)
            {
                OnItemChanged();
            }
        }

        internal void OnItemChanged()
        {
            if (m_updateCount == 0)
            {
                UpdateScrollArea();
                Invalidate();
            }
        }

        internal void OnNodeAdded(Node node)
        {
            m_zOrder.Add(node);
            OnItemChanged();
        }

        internal void OnNodesCleared()
        {
            foreach (Link link in m_links)
            {
                link.Owner = null;
            }
            m_links.Clear();
            m_zOrder.Clear();
            PointedItem = null;
            SelectedItem = null;
            m_dragNode = null;
            OnItemChanged();
        }

        internal int GetZOrder(Node node) => m_zOrder.IndexOf(node);

        internal void SetZOrder(Node node, int zOrder)
        {
            if (m_zOrder.Remove(node))
            {
                m_zOrder.Insert(Math.Max(0, Math.Min(zOrder, m_zOrder.Count)), node);
                OnItemChanged();
            }
        }

        private void UpdateScrollArea()
        {
            int width = m_autoScrollMinSize.Width;
            int height = m_autoScrollMinSize.Height;
            foreach (Node node in m_zOrder)
            {
                width = Math.Max(width, (int)Math.Ceiling(node.Rect.Right) + ChartMargin);
                height = Math.Max(height, (int)Math.Ceiling(node.Rect.Bottom) + ChartMargin);
            }
            var size = new Size(width, height);
            if (base.AutoScrollMinSize != size)
            {
                base.AutoScrollMinSize = size;
            }
        }

        private PointF ToChart(Point client) => new PointF(client.X - AutoScrollPosition.X, client.Y - AutoScrollPosition.Y);

        /// <summary>The topmost node under the point, else a selectable link near it, else null.</summary>
        private Item HitTest(PointF point)
        {
            for (int i = m_zOrder.Count - 1; i >= 0; i--)
            {
                if (m_zOrder[i].Rect.Contains(point))
                {
                    return m_zOrder[i];
                }
            }
            foreach (Link link in m_links)
            {
                if (!link.Selectable)
                {
                    continue;
                }
                PointF[] path = LinkPath(link);
                for (int i = 0; i + 1 < path.Length; i++)
                {
                    if (Distance(point, path[i], path[i + 1]) <= LinkHitDistance)
                    {
                        return link;
                    }
                }
            }
            return null;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            PointF point = ToChart(e.Location);
            PointedItem = HitTest(point);
            if (e.Button == MouseButtons.Left)
            {
                SelectedItem = PointedItem;
                m_dragNode = PointedItem as Node;
                if (m_dragNode != null)
                {
                    m_dragOffset = new SizeF(point.X - m_dragNode.Location.X, point.Y - m_dragNode.Location.Y);
                }
                Invalidate();
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            PointF point = ToChart(e.Location);
            if (m_dragNode != null && m_dragNode.Owner == this && (e.Button & MouseButtons.Left) != 0)
            {
                m_dragNode.Location = new PointF(Math.Max(0, point.X - m_dragOffset.Width), Math.Max(0, point.Y - m_dragOffset.Height));
            }
            PointedItem = HitTest(point);
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            PointedItem = HitTest(ToChart(e.Location));
            base.OnMouseUp(e);
            m_dragNode = null;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (m_updateCount > 0)
            {
                return;
            }
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.TranslateTransform(AutoScrollPosition.X, AutoScrollPosition.Y);
            foreach (Link link in m_links)
            {
                DrawLink(g, link);
            }
            foreach (Node node in m_zOrder)
            {
                DrawNode(g, node);
            }
        }

        private void DrawNode(Graphics g, Node node)
        {
            RectangleF rect = node.Rect;
            if (rect.Width <= 0 || rect.Height <= 0)
            {
                return;
            }
            using (GraphicsPath path = ShapePath(node.Shape.Style, rect))
            using (var fill = new SolidBrush(node.FillColor))
            using (var pen = new Pen(node.DrawColor))
            {
                g.FillPath(fill, path);
                g.DrawPath(pen, path);
            }
            using (var text = new SolidBrush(node.TextColor))
            using (var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            {
                g.DrawString(node.Text ?? string.Empty, node.Font ?? Font, text, rect, format);
            }
            if (node == SelectedItem)
            {
                using (var pen = new Pen(SystemColors.Highlight) { DashStyle = DashStyle.Dot })
                {
                    g.DrawRectangle(pen, rect.X - 2, rect.Y - 2, rect.Width + 4, rect.Height + 4);
                }
            }
        }

        private static GraphicsPath ShapePath(ShapeStyle style, RectangleF r)
        {
            var path = new GraphicsPath();
            float l = r.Left, t = r.Top, w = r.Width, h = r.Height, right = r.Right, bottom = r.Bottom;
            float cx = l + w / 2, cy = t + h / 2;
            switch (style)
            {
                case ShapeStyle.RoundedRectangle:
                    float d = Math.Min(Math.Min(w, h), 16f);
                    path.AddArc(l, t, d, d, 180, 90);
                    path.AddArc(right - d, t, d, d, 270, 90);
                    path.AddArc(right - d, bottom - d, d, d, 0, 90);
                    path.AddArc(l, bottom - d, d, d, 90, 90);
                    path.CloseFigure();
                    break;
                case ShapeStyle.Ellipse:
                    path.AddEllipse(r);
                    break;
                case ShapeStyle.Circle:
                    float diameter = Math.Min(w, h);
                    path.AddEllipse(cx - diameter / 2, cy - diameter / 2, diameter, diameter);
                    break;
                case ShapeStyle.Card:
                    float cut = Math.Min(w, h) / 4;
                    path.AddPolygon(new[] { new PointF(l + cut, t), new PointF(right, t), new PointF(right, bottom), new PointF(l, bottom), new PointF(l, t + cut) });
                    break;
                case ShapeStyle.Database:
                    float rim = Math.Min(h / 3, 10f);
                    path.AddArc(l, t, w, rim, 180, 180);
                    path.AddLine(right, t + rim / 2, right, bottom - rim / 2);
                    path.AddArc(l, bottom - rim, w, rim, 0, 180);
                    path.AddLine(l, bottom - rim / 2, l, t + rim / 2);
                    path.CloseFigure();
                    path.AddArc(l, t, w, rim, 0, 180);
                    break;
                case ShapeStyle.Hexagon2:
                    float side = Math.Min(w / 4, h / 2);
                    path.AddPolygon(new[] { new PointF(l + side, t), new PointF(right - side, t), new PointF(right, cy), new PointF(right - side, bottom), new PointF(l + side, bottom), new PointF(l, cy) });
                    break;
                case ShapeStyle.Trapezoid:
                    path.AddPolygon(new[] { new PointF(l + w / 5, t), new PointF(right - w / 5, t), new PointF(right, bottom), new PointF(l, bottom) });
                    break;
                case ShapeStyle.Trapezoid3:
                    path.AddPolygon(new[] { new PointF(l, t), new PointF(right, t), new PointF(right - w / 5, bottom), new PointF(l + w / 5, bottom) });
                    break;
                case ShapeStyle.Parallelogram:
                    path.AddPolygon(new[] { new PointF(l + w / 5, t), new PointF(right, t), new PointF(right - w / 5, bottom), new PointF(l, bottom) });
                    break;
                case ShapeStyle.RightArrow:
                    float head = Math.Min(w / 3, h);
                    path.AddPolygon(new[] { new PointF(l, t + h / 4), new PointF(right - head, t + h / 4), new PointF(right - head, t), new PointF(right, cy), new PointF(right - head, bottom), new PointF(right - head, bottom - h / 4), new PointF(l, bottom - h / 4) });
                    break;
                case ShapeStyle.UpThickArrow:
                    float top = Math.Min(h / 3, w);
                    path.AddPolygon(new[] { new PointF(cx, t), new PointF(right, t + top), new PointF(right - w / 4, t + top), new PointF(right - w / 4, bottom), new PointF(l + w / 4, bottom), new PointF(l + w / 4, t + top), new PointF(l, t + top) });
                    break;
                default:
                    path.AddRectangle(r);
                    break;
            }
            return path;
        }

        private void DrawLink(Graphics g, Link link)
        {
            PointF[] points = LinkPath(link);
            if (points.Length < 2)
            {
                return;
            }
            Color color = link.DrawColor;
            using (var pen = new Pen(color))
            {
                pen.DashStyle = link.Line.Style == LineStyle.Dot && link.DashStyle == DashStyle.Solid ? DashStyle.Dot : link.DashStyle;
                g.DrawLines(pen, points);
            }
            DrawArrow(g, link.ArrowDst, color, points[points.Length - 2], points[points.Length - 1]);
        }

        private static void DrawArrow(Graphics g, Arrow arrow, Color color, PointF from, PointF tip)
        {
            if (arrow.Style == ArrowStyle.None)
            {
                return;
            }
            double direction = Math.Atan2(tip.Y - from.Y, tip.X - from.X);
            double half = (int)arrow.Angle * Math.PI / 360;
            float length = arrow.Style == ArrowStyle.Big ? 16f : 10f;
            var left = new PointF(tip.X - (float)(length * Math.Cos(direction - half)), tip.Y - (float)(length * Math.Sin(direction - half)));
            var right = new PointF(tip.X - (float)(length * Math.Cos(direction + half)), tip.Y - (float)(length * Math.Sin(direction + half)));
            using (var pen = new Pen(color))
            {
                if (arrow.Style == ArrowStyle.Arrow)
                {
                    g.DrawLines(pen, new[] { left, tip, right });
                    return;
                }
                var head = new[] { left, tip, right };
                if (arrow.Filled)
                {
                    using (var brush = new SolidBrush(color))
                    {
                        g.FillPolygon(brush, head);
                    }
                }
                g.DrawPolygon(pen, head);
            }
        }

        /// <summary>
        /// The points a link is drawn through, from the edge of its origin node to the edge of its
        /// destination node; a link from a node to itself loops over the node's top right corner.
        /// </summary>
        private static PointF[] LinkPath(Link link)
        {
            if (link.Org == null || link.Dst == null)
            {
                return new PointF[0];
            }
            RectangleF org = link.Org.Rect;
            RectangleF dst = link.Dst.Rect;
            if (link.Org == link.Dst)
            {
                float midY = org.Top + org.Height / 2, midX = org.Left + org.Width / 2;
                return new[]
                {
                    new PointF(org.Right, midY), new PointF(org.Right + 20, midY), new PointF(org.Right + 20, org.Top - 15),
                    new PointF(midX, org.Top - 15), new PointF(midX, org.Top),
                };
            }
            var start = new PointF(org.Left + org.Width / 2, org.Top + org.Height / 2);
            var end = new PointF(dst.Left + dst.Width / 2, dst.Top + dst.Height / 2);
            var points = new List<PointF> { start };
            bool wide = Math.Abs(end.X - start.X) >= Math.Abs(end.Y - start.Y);
            switch (link.Line.Style)
            {
                case LineStyle.Orthogonal:
                    points.Add(wide ? new PointF(end.X, start.Y) : new PointF(start.X, end.Y));
                    break;
                case LineStyle.DoubleOrtho:
                    if (wide)
                    {
                        float midX = (start.X + end.X) / 2;
                        points.Add(new PointF(midX, start.Y));
                        points.Add(new PointF(midX, end.Y));
                    }
                    else
                    {
                        float midY = (start.Y + end.Y) / 2;
                        points.Add(new PointF(start.X, midY));
                        points.Add(new PointF(end.X, midY));
                    }
                    break;
                case LineStyle.Spline:
                    PointF c1 = wide ? new PointF((start.X + end.X) / 2, start.Y) : new PointF(start.X, (start.Y + end.Y) / 2);
                    PointF c2 = wide ? new PointF((start.X + end.X) / 2, end.Y) : new PointF(end.X, (start.Y + end.Y) / 2);
                    for (int i = 1; i < 16; i++)
                    {
                        float s = i / 16f, u = 1 - s;
                        points.Add(new PointF(
                            u * u * u * start.X + 3 * u * u * s * c1.X + 3 * u * s * s * c2.X + s * s * s * end.X,
                            u * u * u * start.Y + 3 * u * u * s * c1.Y + 3 * u * s * s * c2.Y + s * s * s * end.Y));
                    }
                    break;
            }
            points.Add(end);
            ClipStart(points, org);
            points.Reverse();
            ClipStart(points, dst);
            points.Reverse();
            return points.ToArray();
        }

        /// <summary>Cuts the front of a path back to where it leaves the rectangle.</summary>
        private static void ClipStart(List<PointF> points, RectangleF rect)
        {
            while (points.Count > 2 && rect.Contains(points[1]))
            {
                points.RemoveAt(0);
            }
            if (points.Count < 2 || !rect.Contains(points[0]) || rect.Contains(points[1]))
            {
                return;
            }
            PointF inside = points[0], outside = points[1];
            for (int i = 0; i < 20; i++)
            {
                var middle = new PointF((inside.X + outside.X) / 2, (inside.Y + outside.Y) / 2);
                if (rect.Contains(middle))
                {
                    inside = middle;
                }
                else
                {
                    outside = middle;
                }
            }
            points[0] = outside;
        }

        private static float Distance(PointF p, PointF a, PointF b)
        {
            float dx = b.X - a.X, dy = b.Y - a.Y;
            float lengthSquared = dx * dx + dy * dy;
            float t = lengthSquared == 0 ? 0 : Math.Max(0, Math.Min(1, ((p.X - a.X) * dx + (p.Y - a.Y) * dy) / lengthSquared));
            float x = a.X + t * dx - p.X, y = a.Y + t * dy - p.Y;
            return (float)Math.Sqrt(x * x + y * y);
        }
    }
}
