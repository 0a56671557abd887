/*
 * Models a softkey bar for a display designer and draws it as a background with five labeled
 * buttons, laid out in a row or a column. The Orientation setter resizes the widget, and
 * DrawWidget reads the same Orientation value to pick a layout. Each layout uses fixed offsets
 * sized to fit the dimensions that setter chose. The static DrawDefaultSoftkeys repeats the
 * horizontal layout at a fixed spot in the default colors, without an instance. GetPrintData and
 * WidgetCommandOutput turn the same properties into a readable listing and a comma-separated
 * record.
 */
#region using

using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Text;
using Plasmoid.Extensions;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev1280.v303.Display.Widgets.Converters;
using EVTADOR.Revolution.rev1280.v303.Properties;

#endregion

namespace EVTADOR.Revolution.rev1280.v303.Display.Widgets
{
    public class SoftkeyWidget : WidgetBase, IAlias
    {
        public const int WIDGET_TYPE = 9;
        /// <summary>
        /// These indices match the comma-separated positions in WidgetCommandOutput: 0 type, 1
        /// Left, 2 Top, 3 Orientation, 4 Visible, 5 Color, 6 BackgroundColor, 7 Screen. Keep them
        /// in step if that output changes.
        /// </summary>
        public const int ORIENTATION_INDEX = 3;
        public const int VISIBLE_INDEX = 4;
        public const int COLOR_INDEX = 5;
        public const int BACKGROUND_COLOR_INDEX = 6;
        public const int SCREEN_INDEX = 7;

        /// <summary>
        /// Horizontal size. Five 141-pixel buttons at a 155-pixel step starting at 14 end at 775,
        /// inside 800. The buttons reach 14 + 40 = 54, inside the 70-pixel height.
        /// </summary>
        private const int DEFAULT_WIDTH = 800;
        private const int DEFAULT_HEIGHT = 70;
        /// <summary>
        /// Vertical size. The width is 15 + 141 + 15 = 171. Five 40-pixel buttons at a 55-pixel
        /// step from 15 end at 275, leaving 15 pixels below inside 290.
        /// </summary>
        private const int VERTICAL_ORIENTATION_HEIGHT = 290;
        private const int VERTICAL_ORIENTATION_WIDTH = 171;
        private string m_alias;
        /// <summary>
        /// 1 means horizontal, and the setter treats every other value as vertical.
        /// </summary>
        private int m_orientation;

        /// <summary>
        /// The base gets the horizontal size, which matches the orientation the constructor sets
        /// below.
        /// </summary>
        public SoftkeyWidget(int index, int screen, Point position) : base(index, screen, position, DEFAULT_WIDTH, DEFAULT_HEIGHT)
        {
            // Index 3 gives "sk3". Index 1234567 would give "sk1234567", which the setter cuts to
            // "sk123456".
            Alias = string.Format("sk{0}", index);
            // Assigning through the property runs the sizing logic, and with 1 it re-applies 800 x
            // 70.
            Orientation = 1;
            Visible = 1;
            // These are the same two grays that DrawDefaultSoftkeys paints with.
            Color = DisplayConstants.DarkGray;
            BackgroundColor = DisplayConstants.MediumGray;
        }

        /// <summary>
        ///     Returns/sets the value that identifies the widget. 8 chars max.
        /// </summary>
        [Browsable(true), ReadOnly(false), Description("Sets the name used in code used to identify the widget"), Category("	"), DisplayName("(Alias)")]
        public string Alias
        {
            get { return m_alias; }
            set
            {
                // Longer input is truncated, not rejected: "softkeys1" is stored as "softkeys". A
                // null value throws on the Length access.
                if (value.Length > 8) value = value.Substring(0, 8);
                m_alias = value;
            }
        }

        /// <summary>
        ///     Returns/sets a value that determines whether the softkeys are displayed horizontally or vertically
        /// </summary>
        [Browsable(true), ReadOnly(false), Description("Sets a value that determines whether the softkeys are displayed horizontally or vertically"), Category("Appearance"), DisplayName("Orientation"), TypeConverter(typeof(OrientationConverter))]
        public int Orientation
        {
            get { return m_orientation; }
            set
            {
                // The value is stored first and the size follows it, so Height and Width always
                // match the last orientation set. Sizes assigned earlier are overwritten.
                m_orientation = value;
                // Only exactly 1 is horizontal. 0, 2 or a negative value all take the vertical
                // branch.
                if (m_orientation == 1)
                {
                    Height = DEFAULT_HEIGHT;
                    Width = DEFAULT_WIDTH;
                }
                else
                {
                    Height = VERTICAL_ORIENTATION_HEIGHT;
                    Width = VERTICAL_ORIENTATION_WIDTH;
                }
            }
        }

        /// <summary>
        /// Stored as an int, not a bool, and written as that number in both outputs. The
        /// constructor starts it at 1.
        /// </summary>
        [Browsable(true), ReadOnly(false), Description("Returns/sets the value that determines whether the widget is visible or hidden"), Category("Appearance"), DisplayName("Visible"), TypeConverter(typeof(WidgetBoolConverter))]
        public int Visible { get; set; }

        /// <summary>
        /// Colors both the button outlines and the label text.
        /// </summary>
        [Browsable(true), ReadOnly(false), Description("Returns/sets the value that determines the widget's foreground color"), Category("Appearance"), DisplayName("Color"), Editor(typeof(CustomColorEditor), typeof(UITypeEditor)), TypeConverter(typeof(Converters.ColorConverter))]
        public Color Color { get; set; }

        [Browsable(true), ReadOnly(false), Description("Returns/sets the value that determines the widget's background color"), Category("Appearance"), DisplayName("BackgroundColor"), Editor(typeof(CustomColorEditor), typeof(UITypeEditor)), TypeConverter(typeof(Converters.ColorConverter))]
        public Color BackgroundColor { get; set; }

        /// <summary>
        ///     Returns a string representation of the object
        /// </summary>
        public override string ToString()
        {
            return Alias + " : Softkey";
        }

        /// <summary>
        /// The background is painted first so the outlines and labels land on top. The layout test
        /// is the same one the Orientation setter uses.
        /// </summary>
        protected override void DrawWidget(Graphics graphics)
        {
            DrawBackground(graphics);
            if (Orientation == 1)
                DrawButtonsHorizontal(graphics);
            else
                DrawButtonsVertical(graphics);
        }

        /// <summary>
        /// Draws five square-cornered 141 x 40 boxes in one column. Their tops are 15, 70, 125, 180
        /// and 235 below DrawBounds.Top, a 55-pixel step.
        /// </summary>
        private void DrawButtonsVertical(Graphics graphics)
        {
            // One brush colors both the 2-pixel pen and the text, and the using blocks dispose
            // both.
            using (var displayBrush = new SolidBrush(Color))
            using (var displayPen = new Pen(displayBrush, 2))
            {
                var displayStringFormat = new StringFormat
                {
                    Alignment = StringAlignment.Center,
                    LineAlignment = StringAlignment.Center
                };

                var rect1 = new Rectangle(DrawBounds.Left + 15, DrawBounds.Top + 15, 141, 40);
                graphics.DrawRectangle(displayPen, rect1);

                // Each offset is written as gaps plus heights: the second box is 30 + 40 = 70
                // down, and the third is 45 + 80 = 125.
                var rect2 = new Rectangle(DrawBounds.Left + 15, DrawBounds.Top + 30 + 40, 141, 40);
                graphics.DrawRectangle(displayPen, rect2);

                var rect3 = new Rectangle(DrawBounds.Left + 15, DrawBounds.Top + 45 + 80, 141, 40);
                graphics.DrawRectangle(displayPen, rect3);

                var rect4 = new Rectangle(DrawBounds.Left + 15, DrawBounds.Top + 60 + 120, 141, 40);
                graphics.DrawRectangle(displayPen, rect4);

                var rect5 = new Rectangle(DrawBounds.Left + 15, DrawBounds.Top + 75 + 160, 141, 40);
                graphics.DrawRectangle(displayPen, rect5);

                // Every layout draws the same five resource strings. The 12-point font is created
                // on each draw and disposed afterwards.
                using (var dispFont = new Font("Droid Sans", 12))
                {
                    graphics.DrawString(Resources.DisplayControl_DrawDisplayEditor_Softkey1, dispFont, displayBrush, rect1, displayStringFormat);
                    graphics.DrawString(Resources.DisplayControl_DrawDisplayEditor_Softkey2, dispFont, displayBrush, rect2, displayStringFormat);
                    graphics.DrawString(Resources.DisplayControl_DrawDisplayEditor_Softkey3, dispFont, displayBrush, rect3, displayStringFormat);
                    graphics.DrawString(Resources.DisplayControl_DrawDisplayEditor_Softkey4, dispFont, displayBrush, rect4, displayStringFormat);
                    graphics.DrawString(Resources.DisplayControl_DrawDisplayEditor_Softkey5, dispFont, displayBrush, rect5, displayStringFormat);
                }
            }
        }

        private void DrawBackground(Graphics graphics)
        {
            using (var bkBrush = new SolidBrush(BackgroundColor))
                graphics.FillRectangle(bkBrush, DrawBounds);
        }

        /// <summary>
        /// Draws five rounded 141 x 40 boxes in one row, 14 pixels down. Their lefts are 14, 169,
        /// 324, 479 and 634, a 155-pixel step made of 141 wide plus a 14-pixel gap.
        /// </summary>
        private void DrawButtonsHorizontal(Graphics graphics)
        {
            using (var displayBrush = new SolidBrush(Color))
            using (var displayPen = new Pen(displayBrush, 2))
            {
                var displayStringFormat = new StringFormat
                {
                    Alignment = StringAlignment.Center,
                    LineAlignment = StringAlignment.Center
                };

                var rect1 = new Rectangle(DrawBounds.Left + 14, DrawBounds.Top + 14, 141, 40);
                // DrawRoundedRectangle is an extension method brought in by the
                // Plasmoid.Extensions using. The vertical layout draws plain rectangles instead.
                graphics.DrawRoundedRectangle(displayPen, rect1, 2);

                var rect2 = new Rectangle(DrawBounds.Left + 169, DrawBounds.Top + 14, 141, 40);
                graphics.DrawRoundedRectangle(displayPen, rect2, 2);

                var rect3 = new Rectangle(DrawBounds.Left + 324, DrawBounds.Top + 14, 141, 40);
                graphics.DrawRoundedRectangle(displayPen, rect3, 2);

                var rect4 = new Rectangle(DrawBounds.Left + 479, DrawBounds.Top + 14, 141, 40);
                graphics.DrawRoundedRectangle(displayPen, rect4, 2);

                var rect5 = new Rectangle(DrawBounds.Left + 634, DrawBounds.Top + 14, 141, 40);
                graphics.DrawRoundedRectangle(displayPen, rect5, 2);

                using (var dispFont = new Font("Droid Sans", 12))
                {
                    graphics.DrawString(Resources.DisplayControl_DrawDisplayEditor_Softkey1, dispFont, displayBrush, rect1, displayStringFormat);
                    graphics.DrawString(Resources.DisplayControl_DrawDisplayEditor_Softkey2, dispFont, displayBrush, rect2, displayStringFormat);
                    graphics.DrawString(Resources.DisplayControl_DrawDisplayEditor_Softkey3, dispFont, displayBrush, rect3, displayStringFormat);
                    graphics.DrawString(Resources.DisplayControl_DrawDisplayEditor_Softkey4, dispFont, displayBrush, rect4, displayStringFormat);
                    graphics.DrawString(Resources.DisplayControl_DrawDisplayEditor_Softkey5, dispFont, displayBrush, rect5, displayStringFormat);
                }
            }
        }

        /// <summary>
        /// Paints the horizontal bar without an instance, in the constructor's default colors. It
        /// ignores any widget's Color, BackgroundColor, Orientation and position.
        /// </summary>
        public static void DrawDefaultSoftkeys(Graphics graphics)
        {
            // The bar covers 800 x 70 from y 358 down to y 428.
            var drawPoint = new Point(0, 358);
            var drawRect = new Rectangle(drawPoint, new Size(DEFAULT_WIDTH, DEFAULT_HEIGHT));

            using (var bkBrush = new SolidBrush(DisplayConstants.MediumGray))
                graphics.FillRectangle(bkBrush, drawRect);

            using (var displayBrush = new SolidBrush(DisplayConstants.DarkGray))
            using (var displayPen = new Pen(displayBrush, 2))
            {
                var displayStringFormat = new StringFormat
                {
                    Alignment = StringAlignment.Center,
                    LineAlignment = StringAlignment.Center
                };

                // These are the same offsets as in DrawButtonsHorizontal, taken from drawRect
                // instead of DrawBounds. Change both together to keep the two drawings matching.
                var rect1 = new Rectangle(drawRect.Left + 14, drawRect.Top + 14, 141, 40);
                graphics.DrawRoundedRectangle(displayPen, rect1, 2);

                var rect2 = new Rectangle(drawRect.Left + 169, drawRect.Top + 14, 141, 40);
                graphics.DrawRoundedRectangle(displayPen, rect2, 2);

                var rect3 = new Rectangle(drawRect.Left + 324, drawRect.Top + 14, 141, 40);
                graphics.DrawRoundedRectangle(displayPen, rect3, 2);

                var rect4 = new Rectangle(drawRect.Left + 479, drawRect.Top + 14, 141, 40);
                graphics.DrawRoundedRectangle(displayPen, rect4, 2);

                var rect5 = new Rectangle(drawRect.Left + 634, drawRect.Top + 14, 141, 40);
                graphics.DrawRoundedRectangle(displayPen, rect5, 2);

                using (var dispFont = new Font("Droid Sans", 12))
                {
                    graphics.DrawString(Resources.DisplayControl_DrawDisplayEditor_Softkey1, dispFont, displayBrush, rect1, displayStringFormat);
                    graphics.DrawString(Resources.DisplayControl_DrawDisplayEditor_Softkey2, dispFont, displayBrush, rect2, displayStringFormat);
                    graphics.DrawString(Resources.DisplayControl_DrawDisplayEditor_Softkey3, dispFont, displayBrush, rect3, displayStringFormat);
                    graphics.DrawString(Resources.DisplayControl_DrawDisplayEditor_Softkey4, dispFont, displayBrush, rect4, displayStringFormat);
                    graphics.DrawString(Resources.DisplayControl_DrawDisplayEditor_Softkey5, dispFont, displayBrush, rect5, displayStringFormat);
                }
            }
        }

        /// <summary>
        ///     Create a deep copy of the widget
        /// </summary>
        public override object Clone()
        {
            // Orientation is assigned last among the initializers. Its setter overwrites the
            // Height and Width copied just before it. Alias is copied from the original.
            return new SoftkeyWidget(Index, Screen, Position)
            {
                Alias = Alias,
                Height = Height,
                Width = Width,
                Color = Color,
                BackgroundColor = BackgroundColor,
                Visible = Visible,
                Orientation = Orientation
            };
        }

        /// <summary>
        /// Builds one line per property, then adds an extra blank line at the end.
        /// </summary>
        public override string GetPrintData(IPrintController pc)
        {
            var sb = new StringBuilder();

            // {3} is the value and {2} the newline. Index 3 gives "Widget #3 Type:  Softkey" and a
            // line break; the ": " plus the literal space leave two spaces before the value.
            sb.AppendFormat("Widget #{0} Type{1} {3}{2}", Index, ": ", Environment.NewLine, "Softkey");
            sb.AppendFormat("Widget #{0} Alias{1} {3}{2}", Index, ": ", Environment.NewLine, Alias);
            sb.AppendFormat("Widget #{0} Screen{1} {3}{2}", Index, ": ", Environment.NewLine, Screen);
            sb.AppendFormat("Widget #{0} Left{1} {3}{2}", Index, ": ", Environment.NewLine, Left);
            sb.AppendFormat("Widget #{0} Top{1} {3}{2}", Index, ": ", Environment.NewLine, Top);
            sb.AppendFormat("Widget #{0} Height{1} {3}{2}", Index, ": ", Environment.NewLine, Height);
            sb.AppendFormat("Widget #{0} Width{1} {3}{2}", Index, ": ", Environment.NewLine, Width);
            // ColorTranslator.ToHtml gives "#RRGGBB", or the name for a known named color.
            sb.AppendFormat("Widget #{0} Color{1} {3}{2}", Index, ": ", Environment.NewLine, ColorTranslator.ToHtml(Color));
            sb.AppendFormat("Widget #{0} Background Color{1} {3}{2}", Index, ": ", Environment.NewLine,  ColorTranslator.ToHtml(BackgroundColor));
            sb.AppendFormat("Widget #{0} Visible{1} {3}{2}", Index, ": ", Environment.NewLine, Visible);
            sb.AppendFormat("Widget #{0} Orientation{1} {3}{2}", Index, ": ", Environment.NewLine, Orientation);
            sb.Append(Environment.NewLine);

            return sb.ToString();
        }

        /// <summary>
        ///     The type of the widget
        /// </summary>
        public override WidgetType Type
        {
            get { return WidgetType.SoftkeyWidget; }
        }

        public override string WidgetCommandOutput
        {
            get
            {
                // Writes eight values with no trailing comma. At Left 0, Top 358, horizontal and
                // visible on screen 0, it reads "9,0,358,1,1,", then the two color strings joined
                // by a comma, then ",0".
                return string.Format("{0},{1},{2},{3},", WIDGET_TYPE, Left, Top, Orientation) +
                       string.Format("{0},{1},", Visible, ColorTranslator.ToHtml(Color)) +
                       string.Format("{0},{1}", ColorTranslator.ToHtml(BackgroundColor), Screen);
            }
        }
    }
}
