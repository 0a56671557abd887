/*
 * Models a resizable bar graph widget for a display layout editor. It keeps the bar's geometry,
 * appearance and data binding, shows them in a property grid through attributes and type
 * converters, and turns them into a 16-field comma-separated command line, a printable report and
 * a preview drawing. The binding is a three-level choice: DataSource picks a table, and
 * DataSourceChanged rebuilds the DataFields and DataSubFields lookup tables and moves DataField
 * and DataSubField back into them, so every write to DataSource goes through it. Orientations 3
 * and 4 force the border to 1 and refuse border 2. Clone and SaveSharedProperties copy values
 * through the public setters, so these rules also apply to copies.
 */
using System;
using System.Collections.Generic;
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
    public class BargraphWidget : ResizableWidget, IDataBinding, IAlias
    {
        /// <summary>
        /// Field count and zero-based positions of each value in the WidgetCommandOutput line;
        /// position 0 holds WIDGET_TYPE and positions 1 to 4 hold Left, Top, Width and Height, so
        /// the first named index is 5.
        /// </summary>
        public const int PROPERTIES_COUNT = 16;
        public const int BORDER_INDEX = 5;
        public const int STYLE_INDEX = 6;
        public const int GRADS_INDEX = 7;
        public const int ORIENT_INDEX = 8;
        public const int COLOR_INDEX = 9;
        public const int ALIAS_INDEX = 10;
        public const int SOURCE_INDEX = 11;
        public const int FIELD_INDEX = 12;
        public const int SUBFIELD_INDEX = 13;
        public const int VISIBLE_INDEX = 14;
        public const int SCREEN_INDEX = 15;

        /// <summary>
        /// Layout for the 15-field variant, which has no color field: positions up to orientation
        /// match the main layout, and alias through screen each sit one position earlier (alias at
        /// 9 instead of 10).
        /// </summary>
        public const int PROPERTIES_920_COUNT = 15;
        public const int BORDER_INDEX_920 = 5;
        public const int STYLE_INDEX_920 = 6;
        public const int GRADS_INDEX_920 = 7;
        public const int ORIENT_INDEX_920 = 8;
        public const int ALIAS_INDEX_920 = 9;
        public const int SOURCE_INDEX_920 = 10;
        public const int FIELD_INDEX_920 = 11;
        public const int SUBFIELD_INDEX_920 = 12;
        public const int VISIBLE_INDEX_920 = 13;
        public const int SCREEN_INDEX_920 = 14;

        /// <summary>
        /// Type code written as the first field of WidgetCommandOutput.
        /// </summary>
        public const int WIDGET_TYPE = 3;

        private const int DEFAULT_WIDTH = 76;
        private const int DEFAULT_HEIGHT = 16;

        private string m_alias;
        private int m_border;
        /// <summary>
        /// Selects the binding tables: 1 builds scale fields, 3 builds setpoint fields, and any
        /// other value builds a single "none" entry (see DataSourceChanged).
        /// </summary>
        private int m_dataSource;
        /// <summary>
        /// Orientations 1 and 2 draw a bar, 3 a ring and 4 a hopper-shaped outline in DrawWidget; 3
        /// and 4 also keep m_border away from 2.
        /// </summary>
        private int m_orientation;

        /// <summary>
        /// Subfield keys and labels valid for the current DataSource; only DataSourceChanged fills
        /// it, and it clears the table first.
        /// </summary>
        [Browsable(false), ReadOnly(true)]
        public Dictionary<int, string> DataSubFields { get; } = new Dictionary<int, string>();

        /// <summary>
        /// Sets defaults, then builds the source table, and calls DataSourceChanged last so the
        /// field tables exist before any print or lookup. DataField is still 0 at that point, so
        /// the scale branch sets DataField and DataSubField to 1, binding a new widget to scale 1,
        /// gross.
        /// </summary>
        public BargraphWidget(int index, int screen, Point position) : base(index, screen, position, DEFAULT_WIDTH, DEFAULT_HEIGHT)
        {
            // DataFields is get-only, so it can only be assigned in the constructor; it must exist
            // before DataSourceChanged clears and fills it.
            DataFields = new Dictionary<int, string>();

            // Goes through the Alias setter, so a long index is cut to 8 characters: index 123456
            // gives "bar123456", which is stored as "bar12345".
            Alias = String.Format("bar{0}", index);
            // These fields are set directly, bypassing the Border and Orientation setters; with
            // orientation 1 the default border 2 is allowed anyway.
            m_border = 2;
            Graduations = 2;
            m_orientation = 1;
            Style = 1;
            Color = System.Drawing.Color.Black;
            Visible = 1;

            // Default source 1 (scale); GetPrintData looks this key up in DataSources.
            m_dataSource = 1;
            DataSources = new Dictionary<int, string>
            {
                { 1, "Scale" },
                { 2, "Programmability" },
                { 3, "Setpoint" }
            };

            DataSourceChanged();
        }

        [Browsable(true)]
        [ReadOnly(false)]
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
                // Truncates to at most 8 characters; a null value throws because Length is read.
                if (value.Length > 8)
                {
                    value = value.Substring(0, 8);
                }
                m_alias = value;
            }
        }

        #region Public Functions

        /// <summary>
        /// Applies one changed property from a shared view. It compares sharedProperty with
        /// baseProperty in a fixed order and copies only the first value that differs onto this
        /// widget; for example, if Top and Color both changed, only Top is copied on this call.
        /// Alias, Style and Graduations are not compared. Both arguments must be BargraphWidget, or
        /// the casts throw InvalidCastException.
        /// </summary>
        public override void SaveSharedProperties(object sharedProperty, object baseProperty)
        {
            BargraphWidget sharedSWidget = (BargraphWidget)sharedProperty;
            BargraphWidget baseSWidget = (BargraphWidget)baseProperty;

            if (sharedSWidget.Top != baseSWidget.Top)
            {
                Top = sharedSWidget.Top;

            }
            else if (sharedSWidget.Left != baseSWidget.Left)
            {
                Left = sharedSWidget.Left;
            }
            else if (sharedSWidget.Height != baseSWidget.Height)
            {
                Height = sharedSWidget.Height;
            }
            else if (sharedSWidget.Width != baseSWidget.Width)
            {
                Width = sharedSWidget.Width;
            }
            else if (sharedSWidget.DataSource != baseSWidget.DataSource)
            {
                // Goes through the DataSource setter, which reruns DataSourceChanged and may reset
                // DataField and DataSubField.
                DataSource = sharedSWidget.DataSource;
            }
            else if (sharedSWidget.DataField != baseSWidget.DataField)
            {
                DataField = sharedSWidget.DataField;
            }
            else if (sharedSWidget.DataSubField != baseSWidget.DataSubField)
            {
                DataSubField = sharedSWidget.DataSubField;
            }
            else if (sharedSWidget.Visible != baseSWidget.Visible)
            {
                Visible = sharedSWidget.Visible;
            }
            else if (sharedSWidget.Color != baseSWidget.Color)
            {
                Color = sharedSWidget.Color;
            }
            else if (sharedSWidget.Orientation != baseSWidget.Orientation)
            {
                // Setting orientation 3 or 4 also forces Border to 1.
                Orientation = sharedSWidget.Orientation;
            }
            else if (sharedSWidget.Border != baseSWidget.Border)
            {
                // The Border setter ignores the value 2 while this widget's orientation is 3 or 4.
                Border = sharedSWidget.Border;
            }
        }

        /// <summary>
        /// Locks or unlocks only the Alias property.
        /// </summary>
        public override void SetReadOnly(bool value)
        {
            SetReadOnly("Alias", value);
        }
        /// <summary>
        /// Finds the ReadOnlyAttribute on the descriptor of the named property for this runtime
        /// type and overwrites its flag, which changes what that attribute reports from then on.
        /// The name must match a property of the type; otherwise the descriptor lookup returns null
        /// and the call throws.
        /// </summary>
        private void SetReadOnly(string property, bool value)
        {
            ReadOnlyAttribute attrib = (ReadOnlyAttribute)TypeDescriptor.GetProperties(GetType())[property].Attributes[typeof(ReadOnlyAttribute)];
            // ReadOnlyAttribute exposes no setter, so its private field ("isReadOnly" on .NET
            // Framework, the backing field of IsReadOnly on Mono) is set through reflection.
            (attrib.GetType().GetField("isReadOnly", BindingFlags.Instance | BindingFlags.NonPublic)
             ?? attrib.GetType().GetField("<IsReadOnly>k__BackingField", BindingFlags.Instance | BindingFlags.NonPublic)).SetValue(attrib, value);
        }

        /// <summary>
        /// Rebuilds DataFields and DataSubFields for m_dataSource, then moves DataField and
        /// DataSubField onto keys that exist, so that later lookups such as GetPrintData's find
        /// them. Both tables are cleared first so that no entries from a previous source remain.
        /// </summary>
        public void DataSourceChanged()
        {
            DataFields.Clear();
            DataSubFields.Clear();

            switch (m_dataSource)
            {
                case 1:
                    // Scale field keys come from WidgetCollection; the subfields are fixed at keys
                    // 1 to 3.
                    WidgetCollection.GetAvailableScaleSources(DataFields);
                    DataSubFields.Add(1, Resources.BargraphWidget_DataSourceChanged_Gross);
                    DataSubFields.Add(2, Resources.BargraphWidget_DataSourceChanged_Net);
                    DataSubFields.Add(3, Resources.BargraphWidget_DataSourceChanged_Displayed);
                    // A field or subfield missing from the scale tables means the previous source
                    // was not scale, so it moves to scale 1, gross.
                    if (DataField == 0 || !DataFields.ContainsKey(DataField) || !DataSubFields.ContainsKey(DataSubField))
                    {
                        DataField = 1;
                        DataSubField = 1;
                    }
                    break;
                case 3:
                    DataFields.Add(0, Resources.BargraphWidget_DataSourceChanged_Current_Setpoint);
                    // Adds setpoints 1 through 100 after key 0 (the current setpoint), giving 101
                    // field keys from 0 to 100. DataField is not checked in this branch, so it
                    // keeps its previous value.
                    for (int i = 0; i < 100; i++)
                    {
                        DataFields.Add(i + 1, string.Format(Resources.BargraphWidget_DataSourceChanged_Setpoint_Number__0_, (i + 1)));
                    }
                    DataSubFields.Add(0, Resources.BargraphWidget_DataSourceChanged_None);
                    // Only subfield key 0 exists here, so any other subfield is reset to 0.
                    if (!DataSubFields.ContainsKey(DataSubField))
                    {
                        DataSubField = 0;
                    }
                    break;
                // Source 2 and any unknown value get a single "none" entry at key 0, and both
                // selections are forced to 0.
                default:
                    DataFields.Add(0, Resources.BargraphWidget_DataSourceChanged_None);
                    DataSubFields.Add(0, Resources.BargraphWidget_DataSourceChanged_None);
                    DataField = 0;
                    DataSubField = 0;
                    break;
            }
        }
        #region IDataBinding Members

        /// <summary>
        /// Keys are the DataSource values; the table is built once in the constructor and read by
        /// GetPrintData.
        /// </summary>
        [Browsable(false), ReadOnly(true)]
        public Dictionary<int, string> DataSources { get; }
        [Browsable(false), ReadOnly(true)]
        public Dictionary<int, string> DataFields { get; }

        [Browsable(true), ReadOnly(false)]
        [Description("Sets a value that specifies to which scale device the widget is bound.")]
        [Category("Data Binding")]
        [DisplayName("Data 	Source")]
        [TypeConverter(typeof(DataSourceConverter))]
        public int DataSource
        {
            get
            {
                return m_dataSource;
            }
            // Every assignment, even of the same value, rebuilds the field tables and may reset
            // DataField and DataSubField.
            set
            {
                m_dataSource = value;

                DataSourceChanged();
            }
        }

        /// <summary>
        /// Plain auto-properties: setting a field or subfield does not check it against the tables;
        /// they are brought back into range only when DataSourceChanged runs.
        /// </summary>
        [Browsable(true), ReadOnly(false)]
        [Description("Sets a value that specifies to which parameter the widget is bound.")]
        [Category("Data Binding")]
        [DisplayName("Data Field")]
        [TypeConverter(typeof(DataFieldConverter))]
        public int DataField
        {
            get;
            set;
        }
        [Browsable(true), ReadOnly(false)]
        [Description("Sets a value that specifies to which device parameter the widget is bound, or provides additional data for the data binding.")]
        [Category("Data Binding")]
        [DisplayName("Data Subfield")]
        [TypeConverter(typeof(DataSubFieldConverter))]
        public int DataSubField
        {
            get;
            set;
        }
        #endregion

        /// <summary>
        /// Builds one line per property in the form "Widget #&lt;Index&gt; &lt;Name&gt;:
        /// &lt;value&gt;" and ends with a blank line; arguments {2} and {3} are swapped in the
        /// format so that the newline comes last. For example, index 4 gives "Widget #4 Type:  Bar
        /// Graph". The binding lines show labels from the lookup tables, so DataSource, DataField
        /// and DataSubField must be keys in them, or the indexer throws KeyNotFoundException.
        /// </summary>
        public override string GetPrintData(IPrintController pc)
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendFormat("Widget #{0} Type{1} {3}{2}", Index, ": ", Environment.NewLine, "Bar Graph");
            sb.AppendFormat("Widget #{0} Alias{1} {3}{2}", Index, ": ", Environment.NewLine, Alias);
            sb.AppendFormat("Widget #{0} Screen{1} {3}{2}", Index, ": ", Environment.NewLine, Screen);
            sb.AppendFormat("Widget #{0} Left{1} {3}{2}", Index, ": ", Environment.NewLine, Left);
            sb.AppendFormat("Widget #{0} Top{1} {3}{2}", Index, ": ", Environment.NewLine, Top);
            sb.AppendFormat("Widget #{0} Height{1} {3}{2}", Index, ": ", Environment.NewLine, Height);
            sb.AppendFormat("Widget #{0} Width{1} {3}{2}", Index, ": ", Environment.NewLine, Width);
            // ColorTranslator.ToHtml gives the name of a known color and a #RRGGBB string
            // otherwise.
            sb.AppendFormat("Widget #{0} Color{1} {3}{2}", Index, ": ", Environment.NewLine, ColorTranslator.ToHtml(Color));
            sb.AppendFormat("Widget #{0} Visible{1} {3}{2}", Index, ": ", Environment.NewLine, Visible);
            sb.AppendFormat("Widget #{0} Data Source{1} {3}{2}", Index, ": ", Environment.NewLine, DataSources[DataSource]);
            sb.AppendFormat("Widget #{0} Data Field{1} {3}{2}", Index, ": ", Environment.NewLine, DataFields[DataField]);
            sb.AppendFormat("Widget #{0} Data Subfield{1} {3}{2}", Index, ": ", Environment.NewLine, DataSubFields[DataSubField]);
            sb.AppendFormat("Widget #{0} Border{1} {3}{2}", Index, ": ", Environment.NewLine, Border);
            sb.AppendFormat("Widget #{0} Style{1} {3}{2}", Index, ": ", Environment.NewLine, Style);
            sb.AppendFormat("Widget #{0} Graduations{1} {3}{2}", Index, ": ", Environment.NewLine, Graduations);
            sb.Append(Environment.NewLine);

            return sb.ToString();
        }

        /// <summary>
        /// The constructor recreates the defaults, including a new alias and rebuilt tables, and
        /// then each value is copied through its setter. Orientation is set before Border so that
        /// the Border guard checks the copied orientation. DataSource is set before DataField and
        /// DataSubField because its setter may reset them.
        /// </summary>
        public override object Clone()
        {
            BargraphWidget bargraphWidget = new BargraphWidget(Index, Screen, Position);

            bargraphWidget.Height = Height;
            bargraphWidget.Width = Width;
            bargraphWidget.Orientation = m_orientation;
            bargraphWidget.Border = m_border;
            bargraphWidget.Style = Style;
            bargraphWidget.Graduations = Graduations;
            bargraphWidget.Color = Color;
            bargraphWidget.Alias = Alias;
            bargraphWidget.DataSource = m_dataSource;
            bargraphWidget.DataField = DataField;
            bargraphWidget.DataSubField = DataSubField;
            bargraphWidget.Visible = Visible;

            return bargraphWidget;
        }

        [Browsable(false), ReadOnly(true)]
        public override WidgetType Type
        {
            get
            {
                return WidgetType.BargraphWidget;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Serializes the widget as 16 comma-separated fields in the order of the *_INDEX
        /// constants: type, left, top, width, height, border, style, graduations, orientation,
        /// color, alias, source, field, subfield, visible and screen. The values are written
        /// without quoting.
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
                                     "{9}," +
                                     "{10}," +
                                     "{11}," +
                                     "{12}," +
                                     "{13}," +
                                     "{14}," +
                                     "{15}",
                                     WIDGET_TYPE,
                                     Left,
                                     Top,
                                     Width,
                                     Height,
                                     m_border,
                                     Style,
                                     Graduations,
                                     m_orientation,
                                     ColorTranslator.ToHtml(Color),
                                     Alias,
                                     m_dataSource,
                                     DataField,
                                     DataSubField,
                                     Visible,
                                     Screen);
            }
        }

        /// <summary>
        /// Draws an editor preview rather than live data. Orientations 1 and 2 show a half-full
        /// bar, 3 a half-filled ring labelled "50%", and 4 a partly filled hopper outline. Any
        /// other orientation draws nothing but the optional border.
        /// </summary>
        protected override void DrawWidget(Graphics graphics)
        {
            using (SolidBrush backBrush = new SolidBrush(DisplayConstants.EditorBackground))
            {
                using (SolidBrush colorBrush = new SolidBrush(Color))
                {
                    switch (m_orientation)
                    {
                        case 1:
                            // Horizontal: the background is drawn first, then the left half in
                            // Color; a width of 76 fills 38 pixels.
                            graphics.FillRectangle(backBrush, DrawBounds);
                            int barWidth = Width / 2;
                            int barHeight = Height;
                            graphics.FillRectangle(colorBrush, DrawBounds.X, DrawBounds.Y, barWidth, barHeight);
                            break;
                        case 2:
                            // Vertical: the bar fills the lower half, starting Height / 2 below
                            // the top; a height of 16 fills rows 8 to 15.
                            graphics.FillRectangle(backBrush, DrawBounds);
                            int vbarWidth = Width;
                            int vbarHeight = Height / 2;
                            graphics.FillRectangle(colorBrush, DrawBounds.X, DrawBounds.Y + (Height / 2), vbarWidth, vbarHeight);
                            break;
                        case 3:
                            Rectangle circleBounds;
                            // Fits a square on the shorter side and centres it along the longer
                            // one; 76 × 16 gives x = 38 − 8 = 30, so the 16 × 16 square starts 30
                            // pixels in.
                            if (DrawBounds.Width > DrawBounds.Height)
                            {
                                int x = DrawBounds.Width / 2 - DrawBounds.Height / 2;
                                circleBounds = new Rectangle(DrawBounds.X + x, DrawBounds.Y, DrawBounds.Height, DrawBounds.Height);
                            }
                            else
                            {
                                int y = DrawBounds.Height / 2 - DrawBounds.Width / 2;
                                circleBounds = new Rectangle(DrawBounds.X, DrawBounds.Y + y, DrawBounds.Width, DrawBounds.Width);
                            }
                            // GDI+ angles run clockwise from the positive x axis, so 90 sweeping
                            // 180 fills the left half in Color; the next call fills the right half
                            // in a fixed color.
                            graphics.FillPie(colorBrush, circleBounds, 90, 180);
                            graphics.FillPie(new SolidBrush(Color.FromArgb(0xCF, 0xCD, 0xCD)), circleBounds, 270, 180);
                            // A background-colored disc, inset 20 pixels on every side, cuts the
                            // two halves into a ring.
                            graphics.FillEllipse(backBrush, circleBounds.X + 20, circleBounds.Y + 20, circleBounds.Width - 40, circleBounds.Height - 40);
                            using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap))
                            {
                                format.Alignment = StringAlignment.Center;
                                format.LineAlignment = StringAlignment.Center;
                                graphics.DrawString("50%", new Font("Droid Sans", 14, FontStyle.Bold), colorBrush, circleBounds, format);
                            }
                            break;
                        case 4:
                            // Unlike the other cases, these points are built from Left and Top,
                            // offset by the repository's title bar height, rather than from
                            // DrawBounds.
                            int topPos = Top + DisplayRepository.GetInstance().TitleBarHeight;
                            graphics.FillRectangle(backBrush, DrawBounds);

                            using (Pen bluePen = new Pen(System.Drawing.Color.Black, 5))
                            {
                                // The fill starts indent pixels below the outline's top, so the
                                // shape looks partly filled. Height 16 gives an indent of 2, and
                                // the indent never exceeds 30, a cap reached at Height 240.
                                int indent = Math.Min(30, Height / 8);
                                // fill pill
                                Point[] pillPoints = new Point[]{
                                        new Point(Left, topPos + indent),
                                        new Point(Left + Width, topPos + indent),
                                        new Point(Left + Width, topPos +  (int)(Height / 3.0)),
                                        new Point(Left + (int)(5.0 * (Width / 8.0)), topPos +  (int)(7.0 * (Height / 8.0))),
                                        new Point(Left + (int)(5.0 * (Width / 8.0)), topPos + Height),
                                        new Point(Left + 2 + (int)(3.0 * (Width / 8.0)), topPos + Height),
                                        new Point(Left + 2 + (int)(3.0 * (Width / 8.0)), topPos +  (int)(7.0 * (Height / 8.0))),
                                        new Point(Left, topPos + (int)(Height / 3.0))
                                    };
                                // The fill is drawn before the outline, so the 5-pixel outline
                                // covers the fill's edges.
                                graphics.FillPolygon(colorBrush, pillPoints);

                                // draw pill
                                Point[] outlinePillPoints = new Point[]{
                                        new Point(Left, topPos),
                                        new Point(Left + Width, topPos),
                                        new Point(Left + Width, topPos + (int)(Height / 3.0)),
                                        new Point(Left + (int)(5.0 * (Width / 8.0)), topPos +  (int)(7.0 * (Height / 8.0))),
                                        new Point(Left + (int)(5.0 * (Width / 8.0)), topPos + Height),
                                        new Point(Left + (int)(3.0 * (Width / 8.0)), topPos + Height),
                                        new Point(Left + (int)(3.0 * (Width / 8.0)), topPos +  (int)(7.0 * (Height / 8.0))),
                                        new Point(Left, topPos + (int)(Height / 3.0))
                                    };
                                graphics.DrawPolygon(bluePen, outlinePillPoints);
                            }
                            break;
                    }
                }
            }

            // Border style 2 draws a rounded 2-pixel frame in Color, except with orientation 4,
            // which has its own outline.
            if (!(m_border != 2 || m_orientation == 4))
            {
                using (Pen penToDraw = new Pen(Color, 2))
                {
                    graphics.DrawRoundedRectangle(penToDraw, DrawBounds.Left, DrawBounds.Top, DrawBounds.Width, DrawBounds.Height, 2);
                }
            }
        }

        /// <summary>
        /// A default widget with index 3 gives "bar3 : Bar graph".
        /// </summary>
        public override string ToString()
        {
            return Alias + " : Bar graph";
        }

        [Browsable(true), ReadOnly(false)]
        [Description("Returns/sets the text displayed in the label widget")]
        [Category("Appearance")]
        [DisplayName("Border Style")]
        [TypeConverter(typeof(BorderStyleConverter))]
        public int Border
        {
            get
            {
                return m_border;
            }
            // && binds more tightly than ||, so a value is dropped only when it is 2 and the
            // orientation is 3 or 4; any other write is stored. The Orientation setter enforces
            // the same rule from the other side.
            set
            {
                if (m_orientation != 3 && m_orientation != 4 ||
                    value != 2)
                {
                    m_border = value;
                }
            }
        }

        /// <summary>
        /// Hidden from the grid; it is only set to 2 in the constructor, copied by Clone and
        /// written at position 7 of the command line.
        /// </summary>
        [Browsable(false), ReadOnly(true)]
        public int Graduations
        {
            get;
            set;
        }

        [Browsable(true), ReadOnly(false)]
        [Description("Sets a value that determines whether the bargraph is display horizontally or vertically")]
        [Category("Appearance")]
        [DisplayName("Orientation")]
        [TypeConverter(typeof(BargraphOrientationConverter))]
        public int Orientation
        {
            get
            {
                return m_orientation;
            }
            // Orientation 3 or 4 forces the border to 1; switching back to 1 or 2 does not restore
            // the earlier border.
            set
            {
                m_orientation = value;
                if (m_orientation == 3 ||
                    m_orientation == 4)
                {
                    m_border = 1;
                }
            }
        }

        /// <summary>
        /// Hidden from the grid; defaults to 1, is copied by Clone and is written at position 6.
        /// </summary>
        [Browsable(false), ReadOnly(true)]
        public int Style
        {
            get;
            set;
        }

        [Browsable(true), ReadOnly(false)]
        [Description("Returns/sets the value that determines whether the widget's Color")]
        [Category("Appearance")]
        [DisplayName("Color")]
        [Editor(typeof(CustomColorEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(Converters.ColorConverter))]
        public Color Color
        {
            get;
            set;
        }

        /// <summary>
        /// Stored as an int: the constructor sets 1, and the value is written into the command line
        /// as a number.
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

        #endregion
    }
}
