/*
 * Symbol widget for a display layout. It draws one 32×32 cell from a symbol texture map, cut from
 * a bitmap chosen by color. It binds itself to a data source, field and subfield picked from
 * dictionaries that it rebuilds itself. Setting DataSource runs DataSourceChanged, which refills
 * DataFields and DataSubFields and resets DataField and DataSubField when they stop being valid
 * keys. Setting DataField runs DataFieldChanged, which refills the point list for digital I/O.
 * Data writes the settings as one comma-separated line whose positions match the *_INDEX
 * constants, and GetPrintData renders them as labelled text lines.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev1280.v301.Display.Widgets.Converters;

namespace EVTADOR.Revolution.rev1280.v301.Display.Widgets
{
    /// <summary>
    /// WidgetBase.Select reaches this class through IDataBinding and IDataFieldBinding, calling
    /// DataSourceChanged and then DataFieldChanged on every mouse-down on the widget's screen.
    /// </summary>
    public class SymbolWidget : SelectableWidget, ISelectableWidget, IWidget, ICloneable, IDataBinding, IDataFieldBinding, IAlias
    {
        /// <summary>
        /// Field count of the 12-value layout produced by Data. Indices 0 to 2 (type, left, top)
        /// come from WidgetBase and 3 to 11 are listed below, with Style at SYMBOL_INDEX and Value
        /// at STATE_INDEX.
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
        /// A second, 10-value layout in the same order but without the state and color slots, so
        /// alias moves to 4 and screen to 9.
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
        /// Used both as the widget's initial size and as the size of one cell cut from the texture
        /// map.
        /// </summary>
        private const int DEFAULT_WIDTH = 32;
        private const int DEFAULT_HEIGHT = 32;

        private int m_dataSource;
        private int m_dataField;
        private string m_alias;
        /// <summary>
        /// Keys of DataSources and the values DataSourceChanged switches on; any other source value
        /// falls to the None case.
        /// </summary>
        private const int DATASOURCE_SCALE = 1;
        private const int DATASOURCE_PROGRAM = 2;
        private const int DATASOURCE_SETPOINT = 3;
        private const int DATASOURCE_DIO = 4;
        /// <summary>
        /// DataField key for on-board digital I/O, which gets 8 points; every other digital I/O
        /// field gets 24.
        /// </summary>
        private const int DATAFIELD_DIO_ONBOARD = 0;

        /// <summary>
        /// Names of the subfields valid for the current source and field, keyed by DataSubField
        /// value. DataSourceChanged and DataFieldChanged clear and refill this dictionary in place
        /// and never replace it.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(true)]
        public Dictionary<int, string> DataSubFields { get; } = new Dictionary<int, string>();

        public SymbolWidget(int index, int screen, Point position)
            : base(index, screen, position, DEFAULT_WIDTH, DEFAULT_HEIGHT)
        {
            DataFields = new Dictionary<int, string>();
            // An index of up to five digits fits whole within the 8-character alias limit, e.g.
            // index 12 gives sym12.
            Alias = string.Format("sym{0}", index);
            Style = 1;
            Value = 1;
            SymbolColor = 13;
            Visible = 1;
            // Set through the field rather than the DataSource property, so DataSourceChanged runs
            // only once, at the end, after DataFields, DataSubFields and DataSources all exist.
            m_dataSource = DATASOURCE_SCALE;
            DataSources = new Dictionary<int, string>
                              {
                                  { DATASOURCE_SCALE, "Scale" },
                                  { DATASOURCE_PROGRAM, "Programmability" },
                                  { DATASOURCE_SETPOINT, "Setpoint" },
                                  { DATASOURCE_DIO, "Digital I/O" }
                              };
            // Starts with the scale lists. DataField is still 0 here, so it becomes 1 unless the
            // scale sources include key 0.
            DataSourceChanged();
        }
        #region IAlias Properties
        [Browsable(true)]
        [ReadOnly(false)]
        [Description("Sets the name used in code used to identify the widget")]
        [Category("\t")]
        [DisplayName("(Alias)")]
        public string Alias
        {
            get
            {
                return m_alias;
            }
            set
            {
                // Longer aliases are cut to their first 8 characters, e.g. sym123456789 is stored
                // as sym12345.
                if (value.Length > 8)
                {
                    value = value.Substring(0, 8);
                }
                m_alias = value;
            }
        }

        #endregion
        #region Widget Common overrides

        /// <summary>
        /// Builds one line per property in the form 'Widget #&lt;Index&gt; &lt;label&gt;:
        /// &lt;value&gt;', each followed by a newline, then a blank line at the end. For example,
        /// index 3 with alias sym3 gives 'Widget #3 Alias:  sym3', because the format adds a space
        /// after ': '.
        /// </summary>
        public string GetPrintData(IPrintController pc)
        {
            var data = new StringBuilder();
            data.AppendFormat("Widget #{0} Type{1} {3}{2}", Index, ": ", Environment.NewLine, "Symbol");
            data.AppendFormat("Widget #{0} Alias{1} {3}{2}", Index, ": ", Environment.NewLine, Alias);
            data.AppendFormat("Widget #{0} Screen{1} {3}{2}", Index, ": ", Environment.NewLine, Screen);
            data.AppendFormat("Widget #{0} Left{1} {3}{2}", Index, ": ", Environment.NewLine, Left);
            data.AppendFormat("Widget #{0} Top{1} {3}{2}", Index, ": ", Environment.NewLine, Top);
            data.AppendFormat("Widget #{0} Color{1} {3}{2}", Index, ": ", Environment.NewLine, SymbolColor);
            data.AppendFormat("Widget #{0} Visible{1} {3}{2}", Index, ": ", Environment.NewLine, Visible);
            // Source, field and subfield print their dictionary names, so each current value must
            // be a key; the Dictionary indexer throws KeyNotFoundException otherwise.
            data.AppendFormat("Widget #{0} Data Source{1} {3}{2}", Index, ": ", Environment.NewLine, DataSources[DataSource]);
            data.AppendFormat("Widget #{0} Data Field{1} {3}{2}", Index, ": ", Environment.NewLine, DataFields[DataField]);
            data.AppendFormat("Widget #{0} Data Subfield{1} {3}{2}", Index, ": ", Environment.NewLine, DataSubFields[DataSubField]);
            data.AppendFormat("Widget #{0} Style{1} {3}{2}", Index, ": ", Environment.NewLine, Style);
            data.AppendFormat("Widget #{0} Value{1} {3}{2}", Index, ": ", Environment.NewLine, Value);
            data.Append(Environment.NewLine);

            return data.ToString();
        }

        #endregion
        #region IDataBinding Properties

        /// <summary>
        /// Rebuilds both lists for m_dataSource and pulls DataField and DataSubField back to valid
        /// keys. Assigning DataField here goes through its setter, so DataFieldChanged also runs,
        /// but that only changes anything for the digital I/O source.
        /// </summary>
        public void DataSourceChanged()
        {
            DataFields.Clear();
            DataSubFields.Clear();

            switch (m_dataSource)
            {
                case DATASOURCE_SCALE:
                    // The five status subfields are the same for every scale source.
                    WidgetCollection.GetAvailableScaleSources(DataFields);
                    DataSubFields.Add(1, "Tare");
                    DataSubFields.Add(2, "Standstill");
                    DataSubFields.Add(3, "Center of Zero");
                    DataSubFields.Add(4, "Overload");
                    DataSubFields.Add(5, "Underload");
                    // When the old field is gone, both selections restart at 1. Otherwise only an
                    // out-of-range subfield is reset, e.g. subfield 5 survives but 7 becomes 1.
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
                    // Setpoints are keyed 1 to 100, and key 1 is the only subfield.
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
                    WidgetCollection.GetAvailableDioSources(DataFields);

                    // An unknown field falls back to 0, the on-board key. The DataField setter
                    // then runs DataFieldChanged, which fills the 8 on-board points, because
                    // m_dataSource is already digital I/O.
                    if (!DataFields.ContainsKey(DataField))
                    {
                        DataField = 0;
                        DataSubField = 1;
                    }
                    else
                    {
                        // A field that is still valid gets its point list here directly: 8 entries
                        // for on-board, 24 for the others, keyed from 1.
                        if (DataField == DATAFIELD_DIO_ONBOARD)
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
                    }
                    // Checked after both branches, e.g. subfield 12 on the on-board field becomes
                    // 1.
                    if (!DataSubFields.ContainsKey(DataSubField))
                    {
                        DataSubField = 1;
                    }

                    break;
                default:
                    // Any unrecognised source value, such as 0, gets single None entries keyed 0,
                    // and both selections are set to 0.
                    DataFields.Add(0, "None");
                    DataSubFields.Add(0, "None");
                    DataField = 0;
                    DataSubField = 0;
                    break;
            }
        }

        /// <summary>
        /// Source names keyed by the DATASOURCE_* values, filled once in the constructor.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(true)]
        public Dictionary<int, string> DataSources { get; }
        [Browsable(false)]
        [ReadOnly(true)]
        public Dictionary<int, string> DataFields { get; }
        [Browsable(true)]
        [ReadOnly(false)]
        [Description("Sets a value that specifies to which scale device the widget is bound.")]
        [Category("Data Binding")]
        [DisplayName("Data \tSource")]
        [TypeConverter(typeof(DataSourceConverter))]
        public int DataSource
        {
            get
            {
                return m_dataSource;
            }
            // Every assignment, even of the same value, rebuilds the lists and may reset DataField
            // and DataSubField.
            set
            {
                m_dataSource = value;
                DataSourceChanged();
            }
        }
        [Browsable(true)]
        [ReadOnly(false)]
        [Description("Sets a value that specifies to which parameter the widget is bound.")]
        [Category("Data Binding")]
        [DisplayName("Data Field")]
        [TypeConverter(typeof(DataFieldConverter))]
        public int DataField
        {
            get
            {
                return m_dataField;
            }
            // Every assignment runs DataFieldChanged, which replaces the subfield list when the
            // source is digital I/O.
            set
            {
                m_dataField = value;
                DataFieldChanged();
            }
        }
        [Browsable(true)]
        [ReadOnly(false)]
        [Description("Sets a value that specifies to which device parameter the widget is bound, or provides additional data for the data binding.")]
        [Category("Data Binding")]
        [DisplayName("Data Subfield")]
        [TypeConverter(typeof(DataSubFieldConverter))]
        public int DataSubField { get; set; }

        /// <summary>
        /// Acts only when the source is digital I/O. The on-board field gets points 1 to 8, and a
        /// subfield above 8 goes back to 1. Any other field gets points 1 to 24 and keeps its
        /// subfield.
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

        #endregion
        #region WidgetBase Properties

        /// <summary>
        /// Fills each of the eight Resize* rectangles from the base class with one black brush,
        /// which is disposed at the end.
        /// </summary>
        public override void DrawSelection(Graphics graphics)
        {
            using (var resizeHandleBrush = new SolidBrush(Color.Black))
            {
                graphics.FillRectangle(resizeHandleBrush, ResizeLeftTop);
                graphics.FillRectangle(resizeHandleBrush, ResizeRightTop);
                graphics.FillRectangle(resizeHandleBrush, ResizeLeftBottom);
                graphics.FillRectangle(resizeHandleBrush, ResizeRightBottom);

                graphics.FillRectangle(resizeHandleBrush, ResizeLeft);
                graphics.FillRectangle(resizeHandleBrush, ResizeTop);
                graphics.FillRectangle(resizeHandleBrush, ResizeRight);
                graphics.FillRectangle(resizeHandleBrush, ResizeBottom);
            }
        }
        /// <summary>
        /// Copies Index, Screen and Position into a new widget, then overwrites the constructor
        /// defaults. DataSource is assigned before DataField and DataSubField because its setter
        /// runs DataSourceChanged, which can reset them; the later assignments restore the copied
        /// values.
        /// </summary>
        public object Clone()
        {
            var clone = new SymbolWidget(Index, Screen, Position)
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
            return clone;
        }

        [Browsable(false)]
        [ReadOnly(true)]
        public string Data
        {
            get
            {
                return string.Format("{0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11}",
                                     (int)WidgetType.SymbolWidget,
                                     Left,
                                     Top,
                                     Style,
                                     Value,
                                     SymbolColor,
                                     Alias,
                                     m_dataSource,
                                     DataField,
                                     DataSubField,
                                     Visible,
                                     Screen);

            }
        }
        [Browsable(false)]
        [ReadOnly(true)]
        public WidgetType Type
        {
            get
            {
                return WidgetType.SymbolWidget;
            }
        }

        /// <summary>
        /// Looks up the top-left of a cell in the texture map, using the 1-based symbol (Style) and
        /// state (Value), and returns a 32×32 source rectangle there. A (0,0) point counts as
        /// empty, so it yields an empty rectangle and nothing is drawn.
        /// </summary>
        private Rectangle GetSymbolFromTextureMap(int symbol, int state)
        {
            var symbolPoint = SymbolStyleConverter.SymbolToTextureMap()[symbol - 1][state - 1];
            if (!symbolPoint.IsEmpty)
            {
                return new Rectangle(symbolPoint, new Size(DEFAULT_WIDTH, DEFAULT_HEIGHT));
            }
            return new Rectangle();
        }

        /// <summary>
        /// Paints DrawBounds white, then scales the chosen 32×32 texture cell from the bitmap for
        /// SymbolColor into DrawBounds, so a widget of another size stretches the cell.
        /// </summary>
        protected override void DrawWidget(Graphics graphics)
        {

            // clear any stale draw that may exist on screen
            graphics.FillRectangle(new SolidBrush(Color.White), DrawBounds);

            var symbol = GetSymbolFromTextureMap(Style, Value);
            if (!symbol.IsEmpty)
            {
                graphics.DrawImage(SymbolColorConverter.GetColorBitmap(SymbolColor), DrawBounds, symbol, GraphicsUnit.Pixel);
            }
        }
        /// <summary>
        /// For example, alias sym3 gives 'sym3 : Symbol'.
        /// </summary>
        public override string ToString()
        {
            return Alias + " : Symbol";
        }

        #endregion
        #region ISymbol Properties

        /// <summary>
        /// 1-based symbol number, used as the first texture-map index and written at SYMBOL_INDEX.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [Description("Specifies the style and size of the widget")]
        [Category("Appearance")]
        [DisplayName("Style")]
        [TypeConverter(typeof(SymbolStyleConverter))]
        public int Style { get; set; }
        /// <summary>
        /// Drawing uses this as the 1-based state, the second texture-map index; it is written at
        /// STATE_INDEX, and the constructor starts it at 1.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [Description("Returns/sets the value that determines whether a widget is visible or hidden")]
        [Category("Appearance")]
        [DisplayName("Value")]
        [TypeConverter(typeof(SymbolValueConverter))]
        public int Value { get; set; }
        /// <summary>
        /// Key passed to SymbolColorConverter.GetColorBitmap to pick the bitmap the cell is cut
        /// from.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [Description("Returns/sets the value that determines whether the widget's Color")]
        [Category("Appearance")]
        [DisplayName("Color")]
        [TypeConverter(typeof(SymbolColorConverter))]
        public int SymbolColor { get; set; }
        /// <summary>
        /// Held as an int that the constructor starts at 1; it is printed and written at
        /// VISIBLE_INDEX.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [Description("Returns/sets the value that determines whether a widget is visible or hidden")]
        [Category("Appearance")]
        [DisplayName("Visible")]
        [TypeConverter(typeof(WidgetBoolConverter))]
        public int Visible { get; set; }

        #endregion
    }
}
