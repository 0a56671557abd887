/*
 * Models a resizable picture widget for the display layout editor; Style selects a hopper,
 * horizontal tank or vertical tank outline. It keeps alias, border, style and visibility, shows
 * them in a property grid, and writes them as a 10-field comma-separated command line and as a
 * printable report. DrawWidget draws a preview outline of the chosen shape from Left, Top and the
 * title bar height. Clone and SaveSharedProperties copy values through the public properties, so
 * the 8-character alias limit also applies to copies.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Reflection;
using System.Text;
using System.Windows.Forms.Design;
using Plasmoid.Extensions;
using EVTADOR.Revolution.rev1280.v308.Display.Widgets.Converters;
using EVTADOR.Revolution.rev1280.v308.Properties;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev1280.v308.Display.Widgets
{
    public class BitmapWidget : ResizableWidget , IAlias
    {

        #region Constants
        /// <summary>
        /// Zero-based positions in WidgetCommandOutput, where positions 0 to 4 hold type, left,
        /// top, width and height; the 920 layout is identical to this one.
        /// </summary>
        public const int PROPERTIES_COUNT = 10;
        public const int BORDER_INDEX = 5;
        public const int BITMAP_STYLE_INDEX = 6;
        public const int ALIAS_INDEX = 7;
        public const int VISIBLE_INDEX = 8;
        public const int SCREEN_INDEX = 9;

        public const int PROPERTIES_920_COUNT = 10;
        public const int BORDER_INDEX_920 = 5;
        public const int BITMAP_STYLE_INDEX_920 = 6;
        public const int ALIAS_INDEX_920 = 7;
        public const int VISIBLE_INDEX_920 = 8;
        public const int SCREEN_INDEX_920 = 9;

        /// <summary>
        /// Type code written first in WidgetCommandOutput.
        /// </summary>
        public const int WIDGET_TYPE = 2;

        private const int DEFAULT_WIDTH = 80;
        private const int DEFAULT_HEIGHT = 80;

        /// <summary>
        /// Values of Style that DrawWidget handles; any other value draws only the background and
        /// the border.
        /// </summary>
        private const int HOPPER_STYLE = 1;
        private const int HORIZONTAL_TANK_STYLE = 2;
        private const int VERTICAL_TANK_STYLE = 3;
        #endregion

        #region Private Members

        private string m_alias;
        #endregion

        #region Constructors

        /// <summary>
        /// Starts as a hopper with border 1 (no frame) and an alias of "bit" plus the index, cut to
        /// 8 characters by the Alias setter.
        /// </summary>
        public BitmapWidget(int index, int screen, Point position) : base(index, screen, position, DEFAULT_WIDTH, DEFAULT_HEIGHT)
        {
            Alias = string.Format("bit{0}", index);
            Border = 1;
            Style = BitmapWidget.HOPPER_STYLE;
            Visible = 1;
        }

        #endregion

        [Browsable(true), ReadOnly(false)]
        [Description("Sets the name used in code used to identify the widget")]
        [Category("	")]
        [DisplayName("(Alias)")]
        public string Alias
        {
            get
            {
                return m_alias;
            }
            set
            {
                // Truncates to 8 characters, so "bit123456" becomes "bit12345"; a null value
                // throws because Length is read.
                if (value.Length > 8)
                {
                    value = value.Substring(0, 8);
                }
                m_alias = value;
            }
        }

        #region Public Functions

        /// <summary>
        /// Copies onto this widget only the first property whose value differs between
        /// sharedProperty and baseProperty, checked in the order Left, Top, Height, Width, Style,
        /// Visible, Border; Alias is not compared. Both arguments must be BitmapWidget, or the
        /// casts throw InvalidCastException.
        /// </summary>
        public override void SaveSharedProperties(object sharedProperty, object baseProperty)
        {
            BitmapWidget sharedSWidget = (BitmapWidget)sharedProperty;
            BitmapWidget baseSWidget = (BitmapWidget)baseProperty;

            if (sharedSWidget.Left != baseSWidget.Left)
            {
                Left = sharedSWidget.Left;

            }
            else if (sharedSWidget.Top != baseSWidget.Top)
            {
                Top = sharedSWidget.Top;
            }
            else if (sharedSWidget.Height != baseSWidget.Height)
            {
                Height = sharedSWidget.Height;
            }
            else if (sharedSWidget.Width != baseSWidget.Width)
            {
                Width = sharedSWidget.Width;
            }
            else if (sharedSWidget.Style != baseSWidget.Style)
            {
                Style = sharedSWidget.Style;
            }
            else if (sharedSWidget.Visible != baseSWidget.Visible)
            {
                Visible = sharedSWidget.Visible;
            }
            else if (sharedSWidget.Border != baseSWidget.Border)
            {
                Border = sharedSWidget.Border;
            }
        }

        /// <summary>
        /// Locks or unlocks only Alias, by rewriting the flag of the ReadOnlyAttribute on its
        /// property descriptor through reflection.
        /// </summary>
        public override void SetReadOnly(bool value)
        {
            SetReadOnly("Alias", value);
        }
        private void SetReadOnly(string property, bool value)
        {
            ReadOnlyAttribute attrib = (ReadOnlyAttribute)TypeDescriptor.GetProperties(GetType())[property].Attributes[typeof(ReadOnlyAttribute)];
            (attrib.GetType().GetField("isReadOnly", BindingFlags.Instance | BindingFlags.NonPublic)
             ?? attrib.GetType().GetField("<IsReadOnly>k__BackingField", BindingFlags.Instance | BindingFlags.NonPublic)).SetValue(attrib, value);
        }

        /// <summary>
        /// Writes one "Widget #&lt;Index&gt; &lt;Name&gt;:  &lt;value&gt;" line per property,
        /// followed by a blank line; for example, "Widget #2 Style:  1".
        /// </summary>
        public override string GetPrintData(IPrintController pc)
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendFormat("Widget #{0} Type{1} {3}{2}", Index, ": ", Environment.NewLine, "Bitmap");
            sb.AppendFormat("Widget #{0} Alias{1} {3}{2}", Index, ": ", Environment.NewLine, Alias);
            sb.AppendFormat("Widget #{0} Screen{1} {3}{2}", Index, ": ", Environment.NewLine, Screen);
            sb.AppendFormat("Widget #{0} Left{1} {3}{2}", Index, ": ", Environment.NewLine, Left);
            sb.AppendFormat("Widget #{0} Top{1} {3}{2}", Index, ": ", Environment.NewLine, Top);
            sb.AppendFormat("Widget #{0} Height{1} {3}{2}", Index, ": ", Environment.NewLine, Height);
            sb.AppendFormat("Widget #{0} Width{1} {3}{2}", Index, ": ", Environment.NewLine, Width);
            sb.AppendFormat("Widget #{0} Visible{1} {3}{2}", Index, ": ", Environment.NewLine, Visible);
            sb.AppendFormat("Widget #{0} Border{1} {3}{2}", Index, ": ", Environment.NewLine, Border);
            sb.AppendFormat("Widget #{0} Style{1} {3}{2}", Index, ": ", Environment.NewLine, Style);
            sb.Append(Environment.NewLine);

            return sb.ToString();
        }

        /// <summary>
        /// The constructor supplies Index, Screen, Position and default values, and the remaining
        /// properties are copied over those defaults.
        /// </summary>
        public override object Clone()
        {
            BitmapWidget bitmapWidget = new BitmapWidget(Index, Screen, Position);

            bitmapWidget.Height = Height;
            bitmapWidget.Width = Width;
            bitmapWidget.Border = Border;
            bitmapWidget.Style = Style;
            bitmapWidget.Alias = Alias;
            bitmapWidget.Visible = Visible;

            return bitmapWidget;
        }
        #endregion
        /// <summary>
        /// Clears DrawBounds to the editor background, frames it when Border is 2, and then draws
        /// the Style shape with a 5-pixel pen. Shape coordinates come from Left and from topPos,
        /// which adds the title bar height to Top.
        /// </summary>
        protected override void DrawWidget(Graphics graphics)
        {
            int topPos = Top + DisplayRepository.GetInstance().TitleBarHeight;
            using (SolidBrush brush = new SolidBrush(DisplayConstants.EditorBackground))
            {
                graphics.FillRectangle(brush, DrawBounds);
            }

            // The frame is drawn before the shape, so the shape's thick outline can overlap it.
            if (Border == 2)
            {
                using (Pen bluePen = new Pen(DisplayConstants.DarkDarkGray, 2))
                {
                    graphics.DrawRoundedRectangle(bluePen, DrawBounds.Left, DrawBounds.Top, DrawBounds.Width, DrawBounds.Height, 2);
                }
            }
            using (Pen drawPen = new Pen(DisplayConstants.DarkDarkGray, 5))
            {
                switch (Style)
                {
                    case VERTICAL_TANK_STYLE:
                        // top of tank
                        float vSwathHeight = Height * 0.2f;
                        var topRect = new RectangleF(Left, topPos, Width, vSwathHeight);
                        graphics.DrawEllipse(drawPen, topRect);

                        // bottom of tank
                        float vBottomArcBase = vSwathHeight;
                        var vBottomRectY = (topPos + Height) - vBottomArcBase;
                        var vBottomRect = new RectangleF(Left, vBottomRectY, Width, vBottomArcBase);
                        // The lower half of an ellipse the same size as the top one (0 to 180,
                        // clockwise from the positive x axis), ending at topPos + Height; for
                        // Height 80 it spans 64 to 80.
                        graphics.DrawArc(drawPen, vBottomRect, 0, 180);

                        // left border
                        var vleftLinePoint1 = new Point(Left, Convert.ToInt32(topPos + (topRect.Height / 2)));
                        var vleftLinePoint2 = new Point(Left, Convert.ToInt32(topPos + (Height - (vBottomArcBase / 2))));
                        // The side lines join the vertical middles of the two ellipse boxes,
                        // running from topPos + 8 to topPos + 72 for Height 80.
                        graphics.DrawLine(drawPen, vleftLinePoint1, vleftLinePoint2);

                        // right border
                        var vrightLinePoint1 = new Point(Left + Width, Convert.ToInt32(topPos + (topRect.Height / 2)));
                        var vrightLinePoint2 = new Point(Left + Width, Convert.ToInt32(topPos + (Height - (vBottomArcBase / 2))));
                        graphics.DrawLine(drawPen, vrightLinePoint1, vrightLinePoint2);
                        break;
                    case HORIZONTAL_TANK_STYLE:
                        // left of tank
                        float swathTop = topPos + Height * 0.25f;
                        // The body takes the lower 75% of Height, leaving the top quarter for the
                        // valve; the end caps are 20% of Width wide.
                        float swathBase = Height * 0.75f;
                        float swathWidth = Width * 0.2f;
                        var leftRect = new RectangleF(Left, swathTop, swathWidth, swathBase);

                        // 90 sweeping 180 draws the left half of the left cap; the right cap below
                        // uses 270 to draw its right half.
                        graphics.DrawArc(drawPen, leftRect, 90, 180);

                        // right of tank
                        float rightArcLeft = Left + (Width - swathWidth);
                        var rightRect = new RectangleF(rightArcLeft, swathTop, swathWidth, swathBase);
                        graphics.DrawArc(drawPen, rightRect, 270, 180);

                        // top of tank
                        float hLeft = Left + (leftRect.Width / 2);
                        // The body rectangle runs between the caps' centre lines: for Width 80 the
                        // caps are 16 wide, hLeft is Left + 8 and hWidth is 64, so it ends at Left
                        // + 72, the right cap's centre.
                        float hWidth = Width - rightRect.Width;
                        graphics.DrawRectangle(drawPen, hLeft, swathTop, hWidth, swathBase);

                        // valve on top
                        float r1x2 = topPos + Height * 0.05f;
                        // The valve sits at 60% of Width and 5% of Height below topPos, and it
                        // measures 10% × 5%.
                        float r1x1 = Left + (Width * 0.6f);
                        float r1width = Width * 0.1f;
                        float r1height = Height * 0.05f;

                        graphics.DrawRectangle(drawPen, r1x1, r1x2, r1width, r1height);

                        // lever part of valve
                        float r2x1 = r1x1 + (r1width * 0.25f);
                        // The lever is half the valve's width, moved in by a quarter of that width
                        // to centre it, and 15% tall; 5% + 5% + 15% puts its lower end exactly at
                        // the body top (25%).
                        float r2x2 = r1x2 + r1height;
                        float r2width = r1width / 2f;
                        float r2height = Height * 0.15f;

                        graphics.DrawRectangle(drawPen, r2x1, r2x2, r2width, r2height);
                        break;
                    // Integer division happens before multiplying: Width 80 puts the stems at 50
                    // and 30, and Width 81 gives the same values because 81/8 is 10; Height 80
                    // puts the taper at 26 and the stem start at 70.
                    case HOPPER_STYLE:
                        // upper outline of hopper
                        Point[] bitmapPoints = new Point[]{
                            new Point(Left, topPos),
                            new Point(Left + Width, topPos),
                            new Point(Left + Width, topPos + (Height / 3)),
                            new Point(Left + 5*(Width/ 8), topPos + 7*(Height / 8)),
                            new Point(Left + 5*(Width/ 8), topPos + Height),
                            new Point(Left + 3*(Width/ 8), topPos + Height),
                            new Point(Left + 3*(Width/ 8), topPos + 7*(Height / 8)),
                            new Point(Left, topPos + Height / 3)
                        };

                        graphics.DrawPolygon(drawPen, bitmapPoints);
                        break;
                }
            }
        }

        /// <summary>
        /// For example, "bit2 : Bitmap".
        /// </summary>
        public override string ToString()
        {
            return Alias + " : Bitmap";
        }

        /// <summary>
        /// Writes the 10 fields in the order of the *_INDEX constants: type, left, top, width,
        /// height, border, style, alias, visible and screen.
        /// </summary>
        [Browsable(false), ReadOnly(true)]
        public override string WidgetCommandOutput
        {
            get
            {
                return String.Format("{0}," +
                     "{1}," +
                     "{2}," +
                     "{3}," +
                     "{4}," +
                     "{5}," +
                     "{6}," +
                     "{7}," +
                     "{8}," +
                     "{9}",
                     WIDGET_TYPE,
                     Left,
                     Top,
                     Width,
                     Height,
                     Border,
                     Style,
                     Alias,
                     Visible,
                     Screen);
            }
        }

        [Browsable(false), ReadOnly(true)]
        public override WidgetType Type
        {
            get
            {
                return WidgetType.BitmapWidget;
            }
        }

        /// <summary>
        /// The default is 1, and DrawWidget frames the widget only for 2; unlike BargraphWidget, no
        /// value is refused.
        /// </summary>
        [Browsable(true), ReadOnly(false)]
        [Description("Returns/sets the text displayed in the label widget")]
        [Category("Appearance")]
        [DisplayName("Border Style")]
        [TypeConverter(typeof(BorderStyleConverter))]
        public int Border
        {
            get;
            set;
        }

        /// <summary>
        /// 1 is a hopper, 2 a horizontal tank and 3 a vertical tank, matching the style constants.
        /// </summary>
        [Browsable(true), ReadOnly(false)]
        [Description("Specifies the style of the widget")]
        [Category("Appearance")]
        [DisplayName("Style")]
        [TypeConverter(typeof(BitmapStyleConverter))]
        public int Style
        {
            get;
            set;
        }

        /// <summary>
        /// Stored as 1 by default and written into the command line as a number.
        /// </summary>
        [Browsable(true), ReadOnly(false)]
        [Description("Returns/sets the value that determines whether a widget is visible or hidden")]
        [Category("Appearance")]
        [DisplayName("Visible")]
        [TypeConverter(typeof(WidgetBoolConverter))]
        public int Visible
        {
            get;
            set;
        }
    }
}
