/*
 * Models a soft key bar for a display layout editor. It keeps an alias, an orientation, visibility
 * and two colors, draws five labeled key outlines in a row or a column, and turns its settings
 * into a comma-separated command string and debug print text. Sizing comes from the shared
 * DisplayRepository instance: the Orientation setter and DrawWidget both replace Width and Height
 * with the repository's horizontal or vertical area size. Clone and SaveSharedProperties copy the
 * other settings and assign Orientation last, so the size set by the orientation wins over any
 * copied size. The static DrawDefaultSoftkeys draws the same horizontal bar without needing an
 * instance.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Text;
using Plasmoid.Extensions;

namespace EVTADOR.Revolution.rev1280.v308.Display.Widgets
{
    /// <summary>
    /// Represents a soft key layout
    /// </summary>
    public class SoftkeyWidget : WidgetBase, IAlias
    {
        /// <summary>
        /// Written in decimal as the first field of WidgetCommandOutput, so 0x09 appears there as
        /// "9".
        /// </summary>
        public const int WIDGET_TYPE = 0x09;

        /// <summary>
        /// Zero-based positions of fields in the WidgetCommandOutput string. Field 0 is the type, 1
        /// Left, 2 Top, 3 Orientation, 4 Visible, 5 Color, 6 BackgroundColor and 7 Screen, which is
        /// the order the getter formats them in.
        /// </summary>
        public const int ORIENTATION_INDEX = 3;
        public const int VISIBLE_INDEX = 4;
        public const int COLOR_INDEX = 5;
        public const int BACKGROUND_COLOR_INDEX = 6;
        public const int SCREEN_INDEX = 7;

        // Sets the default width and height of the softkey widget
        private const int DEFAULT_WIDTH = 800;
        /// <summary>
        /// Passed only to the base constructor; the constructor's Orientation assignment then
        /// replaces both with the repository's softkey area size.
        /// </summary>
        private const int DEFAULT_HEIGHT = 70;

        // Sets some constant values
        private const int VERTICAL_ORIENTATION_HEIGHT = 290;
        private const int VERTICAL_ORIENTATION_WIDTH = 171;

        #region Class Variables

        // Local object variables
        private string m_alias;
        /// <summary>
        /// A value of 1 means horizontal; every other value is treated as vertical by the setter
        /// and by DrawWidget.
        /// </summary>
        private int m_orientation;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor of the SoftkeyWidget class that sets default values for the widget
        /// </summary>
        public SoftkeyWidget(int index, int screen, Point position)
            : base(index, screen, position, DEFAULT_WIDTH, DEFAULT_HEIGHT)
        {
            // Sets the default values of the class
            Alias = string.Format("sk{0}", index);
            // Assigning Orientation runs its setter, which overwrites the DEFAULT_WIDTH by
            // DEFAULT_HEIGHT size given to the base with the horizontal area size from
            // DisplayRepository.
            Orientation = 1;
            // Visible is an int flag, shown through a bool converter and written as field 4 of the
            // command output.
            Visible = 1;
            Color = DisplayConstants.DarkGray;
            // Color is a value type, so the widget keeps its own copy of the repository background
            // taken at construction time.
            BackgroundColor = DisplayRepository.GetInstance().SoftkeyBackground;
        }

        #endregion

        #region Class Properties

        /// <summary>
        /// Shown as read-only in the property grid, but the setter is public, so code can still
        /// assign it; the constructor sets it to "sk" followed by the index.
        /// </summary>
        [Browsable(true),
        ReadOnly(true),
        Description("Sets the name used in code used to identify the widget"),
        Category("\t"),
        DisplayName("(Alias)")]
        public string Alias
        {
            get
            {
                return m_alias;
            }
            set
            {
                // Values longer than eight characters are cut to their first eight. For example,
                // index 1234567 gives "sk1234567", which is stored as "sk123456". The value must
                // not be null, because Length is read before any check.
                if (value.Length > 8)
                {
                    value = value.Substring(0, 8);
                }
                m_alias = value;
            }
        }

        /// <summary>
        /// Sets/Gets a value that determines whether the softkeys are displayed horizontally or vertically
        /// </summary>
        [Browsable(true),
        ReadOnly(false),
        Description("Sets a value that determines whether the softkeys are displayed horizontally or vertically"),
        Category("Appearance"),
        DisplayName("Orientation"),
        TypeConverter(typeof(Converters.OrientationConverter))]
        public int Orientation
        {
            get
            {
                return m_orientation;
            }
            set
            {
                // The value is stored as given and only the size reacts to it, so assigning
                // Orientation always resizes the widget and discards any Width or Height set
                // before it.
                m_orientation = value;

                // A value of 1 selects the horizontal bar size; any other value, such as 0 or 2,
                // selects the vertical column size.
                if (m_orientation == 1)
                {
                    Width = DisplayRepository.GetInstance().SoftkeyAreaWidth;
                    Height = DisplayRepository.GetInstance().SoftkeyAreaHeight;
                }
                else
                {
                    Height = DisplayRepository.GetInstance().SoftKeyVerticalOrientationHeight;
                    Width = DisplayRepository.GetInstance().SoftKeyVerticalOrientationWidth;
                }
            }
        }

        /// <summary>
        /// Gets/Sets the value that determines whether the widget is visible or hidden
        /// </summary>
        [Browsable(true),
        ReadOnly(false),
        Description("Returns/sets the value that determines whether the widget is visible or hidden"),
        Category("Appearance"),
        DisplayName("Visible"),
        TypeConverter(typeof(Converters.WidgetBoolConverter))]
        public int Visible
        {
            get;
            set;
        }

        /// <summary>
        /// Gets/Sets the value that determines the widget's foreground color
        /// </summary>
        [Browsable(true),
        ReadOnly(false),
        Description("Returns/sets the value that determines the widget's foreground color"),
        Category("Appearance"),
        DisplayName("Color"),
        Editor(typeof(CustomColorEditor), typeof(System.Drawing.Design.UITypeEditor)),
        TypeConverter(typeof(Converters.ColorConverter))]
        public Color Color
        {
            // Used as the pen and text brush color for the key outlines and labels, and written as
            // field 5 through ColorTranslator.ToHtml.
            get;
            set;
        }

        /// <summary>
        /// Gets/Sets the value that determines the widget's background color
        /// </summary>
        [Browsable(true),
        ReadOnly(false),
        Description("Returns/sets the value that determines the widget's background color"),
        Category("Appearance"),
        DisplayName("BackgroundColor"),
        Editor(typeof(CustomColorEditor), typeof(System.Drawing.Design.UITypeEditor)),
        TypeConverter(typeof(Converters.ColorConverter))]
        public Color BackgroundColor
        {
            // Fills the whole DrawBounds before the keys are drawn, and is written as field 6 of
            // the command output.
            get;
            set;
        }

        #endregion

        /// <summary>
        /// Gets the string value of the widget
        /// </summary>
        /// <returns>Returns a string value of the widget</returns>
        public override string ToString()
        {
            // Returns a string value of the alias
            return Alias + " : Softkey";
        }

        /// <summary>
        /// Draws the widget.
        /// </summary>
        /// <param name="graphics">Reference to the Graphics object.</param>
        protected override void DrawWidget(Graphics graphics)
        {
            // The size is reapplied from the repository on every draw, so the drawn area follows
            // the current repository values even if Width or Height were changed after
            // Orientation. The background is drawn before the buttons so the outlines and labels
            // paint over the fill.
            if (Orientation == 1)
            {
                // Set the width and height of the widget
                Width = DisplayRepository.GetInstance().SoftkeyAreaWidth;
                Height = DisplayRepository.GetInstance().SoftkeyAreaHeight;

                // Draw the background of the SoftkeyWidget
                DrawBackground(graphics);
                DrawButtonsHorizontal(graphics);
            }
            else
            {
                // Set the width and height of the widget
                Height = DisplayRepository.GetInstance().SoftKeyVerticalOrientationHeight;
                Width = DisplayRepository.GetInstance().SoftKeyVerticalOrientationWidth;

                // Draw the background of the SoftkeyWidget
                DrawBackground(graphics);
                DrawButtonsVertical(graphics);
            }
        }

        /// <summary>
        /// Draws the SoftkeyWidget buttons, vertically
        /// </summary>
        /// <param name="graphics">Reference to the Graphics object</param>
        private void DrawButtonsVertical(Graphics graphics)
        {
            // The same brush paints the outline pen and the label text, so both take the widget's
            // Color.
            using (SolidBrush brushGlyph = new SolidBrush(Color))
            {
                using (Pen penGlyph = new Pen(brushGlyph, 2))
                {
                    StringFormat format = new StringFormat
                    {
                        Alignment = StringAlignment.Center,
                        LineAlignment = StringAlignment.Center
                    };

                    // Gets the values
                    int softkeyWidth = DisplayRepository.GetInstance().SoftkeyWidth;
                    int softkeyHeight = DisplayRepository.GetInstance().SoftkeyHeight;
                    // The height left over after five keys is split into six equal spaces: one
                    // above each key and one below the last. With Height 290 and softkeyHeight 50,
                    // (290 - 250) / 6 = 6 by integer division, which leaves 4 spare pixels at the
                    // bottom. If five keys are taller than Height, the gap is negative and the
                    // keys overlap.
                    int gap = (Height - (softkeyHeight * 5)) / 6;

                    // Creates a rectangle
                    var rectangle1 = new Rectangle(DrawBounds.Left + gap, DrawBounds.Top + gap, softkeyWidth, softkeyHeight);
                    // Key n, counting from 0, sits at Top + gap + n * (gap + softkeyHeight), and
                    // the same gap is used as the left margin. With gap 6 and height 50, the tops
                    // are 6, 62, 118, 174 and 230. These keys use plain rectangles, while the
                    // horizontal layout uses rounded ones.
                    graphics.DrawRectangle(penGlyph, rectangle1);

                    var rectangle2 = new Rectangle(DrawBounds.Left + gap, DrawBounds.Top + (gap + (gap + softkeyHeight)), softkeyWidth, softkeyHeight);
                    graphics.DrawRectangle(penGlyph, rectangle2);

                    var rectangle3 = new Rectangle(DrawBounds.Left + gap, DrawBounds.Top + (gap + ((gap * 2) + (softkeyHeight * 2))), softkeyWidth, softkeyHeight);
                    graphics.DrawRectangle(penGlyph, rectangle3);

                    var rectangle4 = new Rectangle(DrawBounds.Left + gap, DrawBounds.Top + (gap + ((gap * 3) + (softkeyHeight * 3))), softkeyWidth, softkeyHeight);
                    graphics.DrawRectangle(penGlyph, rectangle4);

                    var rectangle5 = new Rectangle(DrawBounds.Left + gap, DrawBounds.Top + (gap + ((gap * 4) + (softkeyHeight * 4))), softkeyWidth, softkeyHeight);
                    graphics.DrawRectangle(penGlyph, rectangle5);

                    // One font is created per call and disposed after the five labels are drawn;
                    // the StringFormat centres each label in its key rectangle on both axes.
                    using (Font glyphFont = new Font("Droid Sans", 12))
                    {
                        // Label text comes from resources, one string per key position, so the
                        // keys read one to five from top to bottom.
                        graphics.DrawString(Properties.Resources.DisplayControl_DrawDisplayEditor_Softkey1, glyphFont, brushGlyph, rectangle1, format);
                        graphics.DrawString(Properties.Resources.DisplayControl_DrawDisplayEditor_Softkey2, glyphFont, brushGlyph, rectangle2, format);
                        graphics.DrawString(Properties.Resources.DisplayControl_DrawDisplayEditor_Softkey3, glyphFont, brushGlyph, rectangle3, format);
                        graphics.DrawString(Properties.Resources.DisplayControl_DrawDisplayEditor_Softkey4, glyphFont, brushGlyph, rectangle4, format);
                        graphics.DrawString(Properties.Resources.DisplayControl_DrawDisplayEditor_Softkey5, glyphFont, brushGlyph, rectangle5, format);
                    }
                }
            }
        }

        /// <summary>
        /// Saves the shared properties of the widget.
        /// </summary>
        /// <param name="sharedProperty">Reference to the widget property object being saved, which should be a recast of this object.</param>
        /// <param name="baseProperty">Reference to the widget which is being saved.</param>
        public override void SaveSharedProperties(object sharedProperty, object baseProperty)
        {
            // Get the properties
            Height = ((SoftkeyWidget)sharedProperty).Height;
            // sharedProperty must be a SoftkeyWidget, or each cast throws InvalidCastException.
            // Height and Width are copied first but are overwritten when Orientation is assigned
            // last, so the final size is the repository size for the copied orientation.
            Width = ((SoftkeyWidget)sharedProperty).Width;
            BackgroundColor = ((SoftkeyWidget)sharedProperty).BackgroundColor;
            Color = ((SoftkeyWidget)sharedProperty).Color;
            Visible = ((SoftkeyWidget)sharedProperty).Visible;
            Orientation = ((SoftkeyWidget)sharedProperty).Orientation;
        }

        /// <summary>
        /// Draw the background of the SoftkeyWidget
        /// </summary>
        /// <param name="graphics">Reference to the Graphics object</param>
        private void DrawBackground(Graphics graphics)
        {
            // Fills DrawBounds, the base-class drawing rectangle, with BackgroundColor; the brush
            // is disposed straight after the fill.
            using (SolidBrush backgroundBrush = new SolidBrush(BackgroundColor))
            {
                graphics.FillRectangle(backgroundBrush, DrawBounds);
            }
        }

        /// <summary>
        /// Draws the SoftkeyWidget buttons, horizontally
        /// </summary>
        /// <param name="graphics">Reference to the Graphics object</param>
        private void DrawButtonsHorizontal(Graphics graphics)
        {
            using (SolidBrush brushGlyph = new SolidBrush(Color))
            {
                using (Pen penGlyph = new Pen(brushGlyph, 2))
                {
                    StringFormat format = new StringFormat
                    {
                        Alignment = StringAlignment.Center,
                        LineAlignment = StringAlignment.Center
                    };

                    // Gets the values
                    int gap = DisplayRepository.GetInstance().SoftkeyGap;
                    // Unlike the vertical layout, the gap and the top padding come from the
                    // repository instead of being derived from the widget's height.
                    int softkeyWidth = DisplayRepository.GetInstance().SoftkeyWidth;
                    int softkeyHeight = DisplayRepository.GetInstance().SoftkeyHeight;
                    int softkeytPaddingTop = DisplayRepository.GetInstance().SoftkeyPaddingTop;

                    // Creates a rectangle for the first button
                    var rectangle1 = new Rectangle(DrawBounds.Left + gap, DrawBounds.Top + softkeytPaddingTop, softkeyWidth, softkeyHeight);
                    // Key n, counting from 0, sits at Left + gap * (n + 1) + softkeyWidth * n.
                    // With gap 10 and softkeyWidth 140, the lefts are 10, 160, 310, 460 and 610,
                    // and the fifth key ends at 750. All five keys share one top: DrawBounds.Top
                    // plus the padding.
                    graphics.DrawRoundedRectangle(penGlyph, rectangle1, 2);

                    var rectangle2 = new Rectangle(DrawBounds.Left + softkeyWidth + (gap * 2), DrawBounds.Top + softkeytPaddingTop, softkeyWidth, softkeyHeight);
                    graphics.DrawRoundedRectangle(penGlyph, rectangle2, 2);

                    var rectangle3 = new Rectangle(DrawBounds.Left + (softkeyWidth * 2) + (gap * 3), DrawBounds.Top + softkeytPaddingTop, softkeyWidth, softkeyHeight);
                    graphics.DrawRoundedRectangle(penGlyph, rectangle3, 2);

                    var rectangle4 = new Rectangle(DrawBounds.Left + (softkeyWidth * 3) + (gap * 4), DrawBounds.Top + softkeytPaddingTop, softkeyWidth, softkeyHeight);
                    graphics.DrawRoundedRectangle(penGlyph, rectangle4, 2);

                    var rectangle5 = new Rectangle(DrawBounds.Left + (softkeyWidth * 4) + (gap * 5), DrawBounds.Top + softkeytPaddingTop, softkeyWidth, softkeyHeight);
                    graphics.DrawRoundedRectangle(penGlyph, rectangle5, 2);

                    using (Font glyphFont = new Font("Droid Sans", 12))
                    {
                        graphics.DrawString(Properties.Resources.DisplayControl_DrawDisplayEditor_Softkey1, glyphFont, brushGlyph, rectangle1, format);
                        graphics.DrawString(Properties.Resources.DisplayControl_DrawDisplayEditor_Softkey2, glyphFont, brushGlyph, rectangle2, format);
                        graphics.DrawString(Properties.Resources.DisplayControl_DrawDisplayEditor_Softkey3, glyphFont, brushGlyph, rectangle3, format);
                        graphics.DrawString(Properties.Resources.DisplayControl_DrawDisplayEditor_Softkey4, glyphFont, brushGlyph, rectangle4, format);
                        graphics.DrawString(Properties.Resources.DisplayControl_DrawDisplayEditor_Softkey5, glyphFont, brushGlyph, rectangle5, format);
                    }
                }
            }
        }

        /// <summary>
        /// Static, so no widget is needed. It draws the horizontal bar at x 0 and y
        /// DefaultSoftkeyTop, using DarkGray keys and the repository background rather than any
        /// widget's colors or orientation.
        /// </summary>
        public static void DrawDefaultSoftkeys(Graphics graphics)
        {
            // Sets the point location and creates the rectangle for where the background goes
            Point point = new Point(0, DisplayRepository.GetInstance().DefaultSoftkeyTop);
            var rectangle = new Rectangle(point, new Size(DisplayRepository.GetInstance().SoftkeyAreaWidth, DisplayRepository.GetInstance().SoftkeyAreaHeight));

            // Draws the background
            using (var backgroundBrush = new SolidBrush(DisplayRepository.GetInstance().SoftkeyBackground))
            {
                graphics.FillRectangle(backgroundBrush, rectangle);
            }

            using (SolidBrush brushGlyph = new SolidBrush(DisplayConstants.DarkGray))
            {
                using (Pen penGlyph = new Pen(brushGlyph, 2))
                {
                    StringFormat format = new StringFormat
                    {
                        Alignment = StringAlignment.Center,
                        LineAlignment = StringAlignment.Center
                    };

                    // Gets the values
                    int gap = DisplayRepository.GetInstance().SoftkeyGap;
                    int softkeyWidth = DisplayRepository.GetInstance().SoftkeyWidth;
                    int softkeyHeight = DisplayRepository.GetInstance().SoftkeyHeight;
                    int softkeytPaddingTop = DisplayRepository.GetInstance().SoftkeyPaddingTop;

                    // Creates a rectangle for the first button
                    var rectangle1 = new Rectangle(rectangle.Left + gap, rectangle.Top + softkeytPaddingTop, softkeyWidth, softkeyHeight);
                    // Uses the same spacing formula as DrawButtonsHorizontal, measured from this
                    // fixed rectangle instead of DrawBounds.
                    graphics.DrawRoundedRectangle(penGlyph, rectangle1, 2);

                    var rectangle2 = new Rectangle(rectangle.Left + softkeyWidth + (gap * 2), rectangle.Top + softkeytPaddingTop, softkeyWidth, softkeyHeight);
                    graphics.DrawRoundedRectangle(penGlyph, rectangle2, 2);

                    var rectangle3 = new Rectangle(rectangle.Left + (softkeyWidth * 2) + (gap * 3), rectangle.Top + softkeytPaddingTop, softkeyWidth, softkeyHeight);
                    graphics.DrawRoundedRectangle(penGlyph, rectangle3, 2);

                    var rectangle4 = new Rectangle(rectangle.Left + (softkeyWidth * 3) + (gap * 4), rectangle.Top + softkeytPaddingTop, softkeyWidth, softkeyHeight);
                    graphics.DrawRoundedRectangle(penGlyph, rectangle4, 2);

                    var rectangle5 = new Rectangle(rectangle.Left + (softkeyWidth * 4) + (gap * 5), rectangle.Top + softkeytPaddingTop, softkeyWidth, softkeyHeight);
                    graphics.DrawRoundedRectangle(penGlyph, rectangle5, 2);

                    using (Font glyphFont = new Font("Droid Sans", 12))
                    {
                        graphics.DrawString(Properties.Resources.DisplayControl_DrawDisplayEditor_Softkey1, glyphFont, brushGlyph, rectangle1, format);
                        graphics.DrawString(Properties.Resources.DisplayControl_DrawDisplayEditor_Softkey2, glyphFont, brushGlyph, rectangle2, format);
                        graphics.DrawString(Properties.Resources.DisplayControl_DrawDisplayEditor_Softkey3, glyphFont, brushGlyph, rectangle3, format);
                        graphics.DrawString(Properties.Resources.DisplayControl_DrawDisplayEditor_Softkey4, glyphFont, brushGlyph, rectangle4, format);
                        graphics.DrawString(Properties.Resources.DisplayControl_DrawDisplayEditor_Softkey5, glyphFont, brushGlyph, rectangle5, format);
                    }
                }
            }
        }

        /// <summary>
        /// Returns a memberwise copy of the object
        /// </summary>
        /// <returns>Copy of this object</returns>
        public override object Clone()
        {
            // The constructor rebuilds Alias as "sk" plus Index instead of copying it. Orientation
            // is set last in the initializer, so it recomputes Height and Width from the
            // repository and overrides the values copied just before it.
            return new SoftkeyWidget(Index, Screen, Position)
            {
                Height = Height,
                Width = Width,
                Color = Color,
                BackgroundColor = BackgroundColor,
                Visible = Visible,
                Orientation = Orientation
            };
        }

        /// <summary>
        /// Gets the print data of the widget for debugging purposes.
        /// </summary>
        /// <param name="pc">Reference to the Print Controller object.</param>
        public override string GetPrintData(EVTADOR.Revolution.Interfaces.IPrintController pc)
        {
            // Create the string builder
            var stringBuiler = new StringBuilder();

            // Add the print data for the widget
            stringBuiler.AppendFormat("Widget #{0} Type{1} {3}{2}", Index, ": ", Environment.NewLine, "Softkey");
            // Each line reads "Widget #n Name:  value" followed by a newline: {1} supplies ": "
            // ahead of the format's own space, and the value {3} is placed before the newline {2}.
            // For example, index 3 gives "Widget #3 Alias:  sk3".
            stringBuiler.AppendFormat("Widget #{0} Alias{1} {3}{2}", Index, ": ", Environment.NewLine, Alias);
            stringBuiler.AppendFormat("Widget #{0} Screen{1} {3}{2}", Index, ": ", Environment.NewLine, Screen);
            stringBuiler.AppendFormat("Widget #{0} Left{1} {3}{2}", Index, ": ", Environment.NewLine, Left);
            stringBuiler.AppendFormat("Widget #{0} Top{1} {3}{2}", Index, ": ", Environment.NewLine, Top);
            stringBuiler.AppendFormat("Widget #{0} Height{1} {3}{2}", Index, ": ", Environment.NewLine, Height);
            stringBuiler.AppendFormat("Widget #{0} Width{1} {3}{2}", Index, ": ", Environment.NewLine, Width);
            // ColorTranslator.ToHtml returns a name for named colors and "#RRGGBB" for the rest.
            stringBuiler.AppendFormat("Widget #{0} Color{1} {3}{2}", Index, ": ", Environment.NewLine, ColorTranslator.ToHtml(Color));
            stringBuiler.AppendFormat("Widget #{0} Background Color{1} {3}{2}", Index, ": ", Environment.NewLine, ColorTranslator.ToHtml(BackgroundColor));
            stringBuiler.AppendFormat("Widget #{0} Visible{1} {3}{2}", Index, ": ", Environment.NewLine, Visible);
            stringBuiler.AppendFormat("Widget #{0} Orientation{1} {3}{2}", Index, ": ", Environment.NewLine, Orientation);
            // The extra newline leaves a blank line after this widget's block, separating it from
            // the next one.
            stringBuiler.Append(Environment.NewLine);
            return stringBuiler.ToString();
        }

        /// <summary>
        /// Gets the widget type.
        /// </summary>
        public override WidgetType Type
        {
            get
            {
                return WidgetType.SoftkeyWidget;
            }
        }

        /// <summary>
        /// Gets the widget command output that is utilized by GenerateCommand.
        /// </summary>
        public override string WidgetCommandOutput
        {
            // Builds eight comma-separated fields in the order given by the *_INDEX constants. For
            // Left 0, Top 410, Orientation 1, Visible 1 and Screen 2, it yields
            // "9,0,410,1,1,c,b,2", where c and b are the ToHtml strings of Color and
            // BackgroundColor.
            get
            {
                // Returns the information from the widget
                string output = string.Format("{0},{1},{2},{3},",
                    WIDGET_TYPE,
                    Left,
                    Top,
                    Orientation);

                output += string.Format("{0},{1},",
                    Visible,
                    ColorTranslator.ToHtml(Color));

                // This last part has no trailing comma, so the string ends with the Screen value.
                output += string.Format("{0},{1}",
                    ColorTranslator.ToHtml(BackgroundColor),
                    Screen);

                // Return the output
                return output;
            }
        }
    }
}
