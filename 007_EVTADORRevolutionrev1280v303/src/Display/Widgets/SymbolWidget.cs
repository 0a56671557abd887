/*
 * Models a symbol widget: a 32 x 32 picture cut from a texture map and bound to a data source,
 * field and subfield. Choosing DataSource rebuilds the DataFields and DataSubFields lists and
 * pulls DataField and DataSubField back to valid keys. Setting DataField rebuilds the subfield
 * list again for the digital I/O source. The lists are refilled in place, so the dictionaries the
 * properties return keep their identity while their contents change. These values, with style,
 * state, color and visibility, feed the designer drawing, the printed listing and a
 * comma-separated record.
 */
#region using

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev1280.v303.Display.Widgets.Converters;
using EVTADOR.Revolution.rev1280.v303.Display.Widgets.Enums;

#endregion

namespace EVTADOR.Revolution.rev1280.v303.Display.Widgets
{
    public class SymbolWidget : WidgetBase, IDataBinding, IDataFieldBinding, IAlias
    {
        /// <summary>
        /// Indices follow WidgetCommandOutput: 0 type, 1 Left, 2 Top, 3 Style, 4 Value, 5
        /// SymbolColor, 6 Alias, 7 source, 8 field, 9 subfield, 10 Visible, 11 Screen. That makes
        /// twelve fields.
        /// </summary>
        public const int PROPERTIES_COUNT = 12;
        public const int SYMBOL_INDEX = 3;
        public const int STATE_INDEX = 4;
        public const int SYMCOLOR_INDEX = 5;
        public const int ALIAS_INDEX = 6;
        public const int SOURCE_INDEX = 7;
        public const int FIELD_INDEX = 8;
        public const int SUBFIELD_INDEX = 9;
        public const int VISIBLE_INDEX = 10;
        public const int SCREEN_INDEX = 11;

        /// <summary>
        /// A ten-field layout with no state or color positions. Alias moves from 6 to 4, and every
        /// later index drops by two.
        /// </summary>
        public const int PROPERTIES_920_COUNT = 10;
        public const int SYMBOL_INDEX_920 = 3;
        public const int ALIAS_INDEX_920 = 4;
        public const int SOURCE_INDEX_920 = 5;
        public const int FIELD_INDEX_920 = 6;
        public const int SUBFIELD_INDEX_920 = 7;
        public const int VISIBLE_INDEX_920 = 8;
        public const int SCREEN_INDEX_920 = 9;
        /// <summary>
        /// Also the size of one texture-map cell, because GetSymbolFromTextureMap cuts rectangles
        /// of this size.
        /// </summary>
        private const int DEFAULT_WIDTH = 32;
        private const int DEFAULT_HEIGHT = 32;
        public const int WIDGET_TYPE = 6;
        private string m_alias;
        private int m_dataField;
        private int m_dataSource;
        /// <summary>
        /// Source keys, shared with DataSources. Only 1, 3 and 4 have their own branch in
        /// DataSourceChanged; DATASOURCE_PROGRAM and unknown values take the default branch.
        /// </summary>
        private const int DATASOURCE_SCALE = 1;
        private const int DATASOURCE_PROGRAM = 2;
        private const int DATASOURCE_SETPOINT = 3;
        private const int DATASOURCE_DIO = 4;
        /// <summary>
        /// The one digital I/O field that offers 8 points instead of 24.
        /// </summary>
        private const int DATAFIELD_DIO_ONBOARD = 0;

        [Browsable(false), ReadOnly(true)]
        public Dictionary<int, string> DataSubFields { get; } = new Dictionary<int, string>();

        /// <summary>
        /// DataSubFields already exists through its initializer. DataFields is created first
        /// because DataSourceChanged clears and fills it.
        /// </summary>
        public SymbolWidget(int index, int screen, Point position) : base(index, screen, position, DEFAULT_WIDTH, DEFAULT_HEIGHT)
        {
            DataFields = new Dictionary<int, string>();
            // Index 7 gives "sym7". "sym" leaves room for five digits before the setter cuts the
            // alias to eight characters.
            Alias = string.Format("sym{0}", index);
            // Style and Value are 1-based texture-map indices, so 1 and 1 pick the first cell.
            Style = 1;
            Value = 1;
            SymbolColor = 13;
            Visible = 1;

            // Set through the field, not DataSource, so that DataSourceChanged runs once, below,
            // after DataSources is built.
            m_dataSource = DATASOURCE_SCALE;

            DataSources = new Dictionary<int, string>
            {
                { DATASOURCE_SCALE, "Scale" },
                { DATASOURCE_PROGRAM, "Programmability" },
                { DATASOURCE_SETPOINT, "Setpoint" },
                { DATASOURCE_DIO, "Digital I/O" }
            };

            // DataField is 0 at this point. If the scale sources lack key 0, both DataField and
            // DataSubField become 1.
            DataSourceChanged();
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
                // Longer input is truncated: "symbol123" is stored as "symbol12". A null value
                // throws on Length.
                if (value.Length > 8) value = value.Substring(0, 8);
                m_alias = value;
            }
        }

        /// <summary>
        /// Clears both lists and refills them for the current source. DataField and DataSubField
        /// are kept while they are still keys and reset otherwise. Runs on every DataSource
        /// assignment, even when the value is unchanged.
        /// </summary>
        public void DataSourceChanged()
        {
            DataFields.Clear();
            DataSubFields.Clear();

            switch (m_dataSource)
            {
                case DATASOURCE_SCALE:
                    WidgetCollection.GetAvailableScaleSources(DataFields);

                    DataSubFields.Add(1, "Tare");
                    DataSubFields.Add(2, "Standstill");
                    DataSubFields.Add(3, "Center of Zero");
                    DataSubFields.Add(4, "Overload");
                    DataSubFields.Add(5, "Underload");

                    // When the current field is kept, DataSubField is reset to 1 if it is not one
                    // of the five scale subfields.
                    if (!DataFields.ContainsKey(DataField))
                    {
                        DataField = 1;
                        DataSubField = 1;
                    }
                    if (!DataSubFields.ContainsKey(DataSubField))
                    {
                        DataSubField = 1;
                    }
                    break;
                case DATASOURCE_SETPOINT:
                    // Fields are keyed 1 to 100, and all of them share the single subfield key 1.
                    for (var i = 0; i < 100; i++)
                    {
                        DataFields.Add(i + 1, string.Format("Setpoint Number #{0}", i + 1));
                    }

                    DataSubFields.Add(1, "Setpoint State");

                    if (!DataFields.ContainsKey(DataField))
                    {
                        DataField = 1;
                        DataSubField = 1;
                    }
                    if (!DataSubFields.ContainsKey(DataSubField))
                    {
                        DataSubField = 1;
                    }
                    break;
                case DATASOURCE_DIO:
                    // Here the subfields are filled after the field check, because their count
                    // depends on which field is kept.
                    WidgetCollection.GetAvailableDioSources(DataFields);

                    if (!DataFields.ContainsKey(DataField))
                    {
                        // Going through the setter calls DataFieldChanged, which fills points 1 to
                        // 8 for field 0. So this branch does not leave DataSubFields empty.
                        DataField = 0;
                        DataSubField = 1;
                    }
                    else
                    {
                        // Field 0 gets 8 points and any other field gets 24. A subfield of 12
                        // survives on a 24-point field but becomes 1 on field 0.
                        if (DataField == 0)
                        {
                            for (var i = 0; i < 8; i++)
                            {
                                DataSubFields.Add(i + 1, string.Format("Point Number #{0}", i + 1));
                            }
                        }
                        else
                        {
                            for (var i = 0; i < 24; i++)
                            {
                                DataSubFields.Add(i + 1, string.Format("Point Number #{0}", i + 1));
                            }
                        }
                        if (!DataSubFields.ContainsKey(DataSubField))
                        {
                            DataSubField = 1;
                        }
                    }
                    break;
                default:
                    // Both lists hold just key 0, "None", and field and subfield are forced to 0.
                    DataFields.Add(0, "None");
                    DataSubFields.Add(0, "None");
                    DataField = 0;
                    DataSubField = 0;
                    break;
            }
        }

        /// <summary>
        ///     Gets the list of available data sources
        /// </summary>
        [Browsable(false), ReadOnly(true)]
        public Dictionary<int, string> DataSources { get; }

        /// <summary>
        ///     Gets the list of available data fields
        /// </summary>
        [Browsable(false), ReadOnly(true)]
        public Dictionary<int, string> DataFields { get; }

        /// <summary>
        ///     Returns/sets the value that determines the data source the widget is bound to
        /// </summary>
        [Browsable(true), ReadOnly(false), Description("Sets a value that specifies to which scale device the widget is bound."), Category("Data Binding"), DisplayName("Data 	Source"), TypeConverter(typeof(DataSourceConverter))]
        public int DataSource
        {
            get { return m_dataSource; }
            set
            {
                m_dataSource = value;
                DataSourceChanged();
            }
        }

        /// <summary>
        ///     Returns/sets the value that determines the data field the widget is bound to
        /// </summary>
        [Browsable(true), ReadOnly(false), Description("Sets a value that specifies to which parameter the widget is bound."), Category("Data Binding"), DisplayName("Data Field"), TypeConverter(typeof(DataFieldConverter))]
        public int DataField
        {
            get { return m_dataField; }
            set
            {
                // The setter accepts any int without checking DataFields, then DataFieldChanged
                // reacts to it.
                m_dataField = value;
                DataFieldChanged();
            }
        }

        /// <summary>
        ///     Returns/sets the value that determines the data subfield the widget is bound to
        /// </summary>
        [Browsable(true), ReadOnly(false), Description("Sets a value that specifies to which device parameter the widget is bound, or provides additional data for the data binding."), Category("Data Binding"), DisplayName("Data Subfield"), TypeConverter(typeof(DataSubFieldConverter))]
        public int DataSubField { get; set; }

        /// <summary>
        /// Acts only for the digital I/O source. For any other source, DataSubFields and
        /// DataSubField stay as they are.
        /// </summary>
        public void DataFieldChanged()
        {
            if (DataSource == DATASOURCE_DIO)
            {
                if (DataField == DATAFIELD_DIO_ONBOARD)
                {
                    DataSubFields.Clear();
                    for (var i = 0; i < 8; i++)
                    {
                        DataSubFields.Add(i + 1, string.Format("Point Number #{0}", i + 1));
                    }
                    // Only values above 8 are reset. The 24-point branch resets nothing, unlike
                    // DataSourceChanged, which checks the key.
                    if (DataSubField > 8)
                    {
                        DataSubField = 1;
                    }
                }
                else
                {
                    DataSubFields.Clear();
                    for (var i = 0; i < 24; i++)
                    {
                        DataSubFields.Add(i + 1, string.Format("Point Number #{0}", i + 1));
                    }
                }
            }
        }

        /// <summary>
        /// Source, field and subfield print as their dictionary labels. A value that is not a key
        /// makes the indexer throw KeyNotFoundException. The other values print as raw numbers.
        /// </summary>
        public override string GetPrintData(IPrintController pc)
        {
            var sb = new StringBuilder();

            sb.AppendFormat("Widget #{0} Type{1} {3}{2}", Index, ": ", Environment.NewLine, "Symbol");
            sb.AppendFormat("Widget #{0} Alias{1} {3}{2}", Index, ": ", Environment.NewLine, Alias);
            sb.AppendFormat("Widget #{0} Screen{1} {3}{2}", Index, ": ", Environment.NewLine, Screen);
            sb.AppendFormat("Widget #{0} Left{1} {3}{2}", Index, ": ", Environment.NewLine, Left);
            sb.AppendFormat("Widget #{0} Top{1} {3}{2}", Index, ": ", Environment.NewLine, Top);
            sb.AppendFormat("Widget #{0} Color{1} {3}{2}", Index, ": ", Environment.NewLine, SymbolColor);
            sb.AppendFormat("Widget #{0} Visible{1} {3}{2}", Index, ": ", Environment.NewLine, Visible);
            sb.AppendFormat("Widget #{0} Data Source{1} {3}{2}", Index, ": ", Environment.NewLine, DataSources[DataSource]);
            sb.AppendFormat("Widget #{0} Data Field{1} {3}{2}", Index, ": ", Environment.NewLine, DataFields[DataField]);
            sb.AppendFormat("Widget #{0} Data Subfield{1} {3}{2}", Index, ": ", Environment.NewLine, DataSubFields[DataSubField]);
            sb.AppendFormat("Widget #{0} Style{1} {3}{2}", Index, ": ", Environment.NewLine, Style);
            sb.AppendFormat("Widget #{0} Value{1} {3}{2}", Index, ": ", Environment.NewLine, Value);
            sb.Append(Environment.NewLine);

            return sb.ToString();
        }

        /// <summary>
        ///     Create a deep copy of the widget
        /// </summary>
        public override object Clone()
        {
            // Order matters here. DataSource rebuilds the copy's lists before DataField and
            // DataSubField overwrite the fallback values it chose, so the copy ends with the
            // original's three numbers. The copy has its own new dictionaries.
            return new SymbolWidget(Index, Screen, Position)
            {
                Style = Style,
                Value = Value,
                SymbolColor = SymbolColor,
                Alias = Alias,
                DataSource = m_dataSource,
                DataField = DataField,
                DataSubField = DataSubField,
                Visible = Visible
            };
        }

        /// <summary>
        ///     Returns a rectangle based on the style and state of the widgets symbol
        /// </summary>
        /// <param name="symbol">The style of the symbol to return</param>
        /// <param name="state">The state of the symbol to return</param>
        private Rectangle GetSymbolFromTextureMap(int symbol, int state)
        {
            // Style gives the first index and Value the second, each minus 1. Style 2 with Value 1
            // reads [1][0], and an index outside the map throws.
            var loc = SymbolStyleConverter.SymbolToTextureMap()[symbol - 1][state - 1];
            // An empty point, (0, 0), means no picture and yields an empty rectangle. Otherwise
            // the result is a 32 x 32 source rectangle at that point.
            return !loc.IsEmpty ? new Rectangle(loc, new Size(DEFAULT_WIDTH, DEFAULT_HEIGHT)) : new Rectangle();
        }

        /// <summary>
        ///     Designer's draw symbol
        /// </summary>
        /// <param name="graphics">The graphics object to draw with</param>
        protected override void DrawWidget(Graphics graphics)
        {
            // The white fill still marks the widget's area when a style and state pair has no
            // picture.
            graphics.FillRectangle(new SolidBrush(Color.White), DrawBounds);

            var rect = GetSymbolFromTextureMap(Style, Value);

            // Scales the chosen cell from the bitmap for SymbolColor into DrawBounds.
            if (!rect.IsEmpty)
                graphics.DrawImage(SymbolColorConverter.GetColorBitmap(SymbolColor), DrawBounds, rect, GraphicsUnit.Pixel);
        }

        /// <summary>
        ///     Returns a string representation of the object
        /// </summary>
        public override string ToString()
        {
            return Alias + " : Symbol";
        }

        /// <summary>
        ///     Gets the symbol widget string needed to build the display
        /// </summary>
        [Browsable(false), ReadOnly(true)]
        public override string WidgetCommandOutput
        {
            get
            {
                // With Left 10, Top 20, the defaults, field 1, subfield 1 and screen 0, index 7
                // gives "6,10,20,1,1,13,sym7,1,1,1,1,0".
                return string.Format("{0},{1},{2},{3},{4},{5},", WIDGET_TYPE, Left, Top, Style, Value, SymbolColor) +
                       string.Format("{0},{1},{2},{3},{4},{5}", Alias, m_dataSource, DataField, DataSubField, Visible, Screen);
            }
        }

        /// <summary>
        ///     The type of the symbol
        /// </summary>
        [Browsable(false), ReadOnly(true)]
        public override WidgetType Type { get { return WidgetType.SymbolWidget; } }

        /// <summary>
        ///     Returns/sets the value that determines the style of the symbol
        /// </summary>
        [Browsable(true), ReadOnly(false), Description("Specifies the style and size of the widget"), Category("Appearance"), DisplayName("Style"), TypeConverter(typeof(SymbolStyleConverter))]
        public int Style { get; set; }

        /// <summary>
        ///     Returns/sets the value that determines the state of the symbol
        /// </summary>
        [Browsable(true), ReadOnly(false), Description("Returns/sets the value that determines whether a widget is visible or hidden"), Category("Appearance"), DisplayName("Value"), TypeConverter(typeof(SymbolValueConverter))]
        public int Value { get; set; }

        /// <summary>
        ///     Returns/sets the value that determines the color of the symbol
        /// </summary>
        [Browsable(true), ReadOnly(false), Description("Returns/sets the value that determines whether the widget's Color"), Category("Appearance"), DisplayName("Color"), TypeConverter(typeof(SymbolColorConverter))]
        public int SymbolColor { get; set; }

        /// <summary>
        ///     Returns/sets the value that determines if the widget is visible
        /// </summary>
        [Browsable(true), ReadOnly(false), Description("Returns/sets the value that determines whether a widget is visible or hidden"), Category("Appearance"), DisplayName("Visible"), TypeConverter(typeof(WidgetBoolConverter))]
        public int Visible { get; set; }
    }
}
