/*
 * Models a symbol widget for a display editor: it carries appearance settings (style, state,
 * colour, visibility), a position inherited from WidgetBase, and a data binding made of a source,
 * a field and a subfield. Setting DataSource runs DataSourceChanged, which refills DataFields and
 * DataSubFields for that source and pulls DataField and DataSubField back to keys it lists.
 * Setting DataField runs DataFieldChanged, which rebuilds the point list for the digital I/O
 * source. The same state feeds three outputs: GetPrintData turns numbers into names through the
 * dictionaries, WidgetCommandOutput emits a comma-separated record, and DrawWidget picks a cell of
 * a texture map by style and state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Text;
using EVTADOR.Revolution.rev1280.v308.Display.Widgets.Converters;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev1280.v308.Display.Widgets
{
    public class SymbolWidget : WidgetBase, IDataBinding, IDataFieldBinding, IAlias
    {
        /// <summary>
        /// Number of comma-separated fields in WidgetCommandOutput. The *_INDEX constants below,
        /// with TYPE_INDEX, LEFT_INDEX and TOP_INDEX from WidgetBase, give each field's position:
        /// for example, field 6 is the alias and field 11 is the screen.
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
        /// A second, ten-field layout with no positions for the state and colour fields, so the
        /// alias moves from 6 to 4 and every later field shifts down by two.
        /// </summary>
        public const int PROPERTIES_920_COUNT = 10;

        public const int SYMBOL_INDEX_920 = 3;
        public const int ALIAS_INDEX_920 = 4;
        public const int SOURCE_INDEX_920 = 5;
        public const int FIELD_INDEX_920 = 6;
        public const int SUBFIELD_INDEX_920 = 7;
        public const int VISIBLE_INDEX_920 = 8;
        public const int SCREEN_INDEX_920 = 9;

        private const int DEFAULT_WIDTH = 32;
        private const int DEFAULT_HEIGHT = 32;

        /// <summary>
        /// Written as the first field of WidgetCommandOutput.
        /// </summary>
        public const int WIDGET_TYPE = 6;

        /// <summary>
        /// Keys of DataSources; DataSourceChanged switches on these to decide which fields and
        /// subfields exist.
        /// </summary>
        private const int DATASOURCE_SCALE = 1;
        private const int DATASOURCE_PROGRAM = 2;
        private const int DATASOURCE_SETPOINT = 3;
        private const int DATASOURCE_DIO = 4;

        /// <summary>
        /// DataField key that DataSourceChanged and DataFieldChanged treat as onboard digital I/O,
        /// which gets 8 points instead of 24.
        /// </summary>
        private const int DATAFIELD_DIO_ONBOARD = 0;

        private string m_alias;
        private int m_dataField;
        private int m_dataSource;

        /// <summary>
        /// Subfield choices for the current source and field. DataSourceChanged rebuilds them, and
        /// so does DataFieldChanged for digital I/O. The dictionary is cleared and refilled in
        /// place, never reassigned.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(true)]
        public Dictionary<int, string> DataSubFields { get; } = new Dictionary<int, string>();

        public SymbolWidget(int index, int screen, Point position)
            : base(index, screen, position, DEFAULT_WIDTH, DEFAULT_HEIGHT)
        {
            // DataFields must exist before DataSourceChanged runs at the end of the constructor,
            // because that method clears and refills it.
            DataFields = new Dictionary<int, string>();

            // For example, index 7 gives "sym7"; an index of 1234567 gives "sym12345" after the
            // setter's eight-character cut.
            Alias = string.Format("sym{0}", index);
            Style = (int)Symbols.SymbolStyle.Symbol_Check;
            Value = (int)Symbols.SymbolValue.Open;
            SymbolColor = (int)Symbols.SymbolColor.White;
            Visible = (int)Symbols.SymbolVisible.Visible;

            m_dataSource = 1;  // Symbol value bound to scale 1 by default.

            //
            // There are four available data sources for the
            // symbol widget 
            //

            DataSources = new Dictionary<int, string>
            {
                { DATASOURCE_SCALE, "Scale" },
                { DATASOURCE_PROGRAM, "Programmability" },
                { DATASOURCE_SETPOINT, "Setpoint" },
                { DATASOURCE_DIO, "Digital I/O" }
            };

            // Builds the scale lists. m_dataField starts at 0, so if the scale list has no key 0
            // the binding becomes field 1, subfield 1.
            DataSourceChanged();
        }

        #region Properties

        #region Widget Editable Properties

        /// <summary>
        /// Stored aliases are at most eight characters, so "symbol12345" is kept as "symbol12". A
        /// null value throws on Length.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [Description("Sets the name used in code used to identify the widget")]
        [Category("\t")]
        [DisplayName("(Alias)")]
        public string Alias
        {
            get { return m_alias; }
            set
            {
                if (value.Length > 8)
                {
                    value = value.Substring(0, 8);
                }

                m_alias = value;
            }
        }
        #endregion

        #endregion

        #region Public Methods

        public override void SaveSharedProperties(object sharedProperty,
                                                  object baseProperty)
        {
            // Both arguments must be SymbolWidget instances or the casts throw
            // InvalidCastException.
            var shared = (SymbolWidget)sharedProperty;
            var baseP = (SymbolWidget)baseProperty;
            // Compares the edited copy with the baseline and copies only the first differing
            // property, in the order checked here, onto this widget. If Left and Top both differ,
            // only Left is taken. Copying DataField or DataSource goes through their setters, so
            // the lists are rebuilt too.
            if (shared.Left != baseP.Left)
            {
                Left = shared.Left;
            }
            else if (shared.Top != baseP.Top)
            {
                Top = shared.Top;
            }
            else if (shared.DataField != baseP.DataField)
            {
                DataField = shared.DataField;
            }
            else if (shared.DataSubField != baseP.DataSubField)
            {
                DataSubField = shared.DataSubField;
            }
            else if (shared.DataSource != baseP.DataSource)
            {
                DataSource = shared.DataSource;
            }
            else if (shared.Visible != baseP.Visible)
            {
                Visible = shared.Visible;
            }
            else if (shared.SymbolColor != baseP.SymbolColor)
            {
                SymbolColor = shared.SymbolColor;
            }
            else if (shared.Value != baseP.Value)
            {
                Value = shared.Value;
            }
            else if (shared.Style != baseP.Style)
            {
                Style = shared.Style;
            }
        }

        public override void SetReadOnly(bool value)
        {
            // Only the alias is switched between editable and read-only; every other property
            // keeps its declared attribute.
            SetReadOnly("Alias", value);
        }

        private void SetReadOnly(string property, bool value)
        {
            // The ReadOnlyAttribute is fetched from the property descriptors of the type, not this
            // instance, and its private flag is overwritten by reflection because the attribute
            // has no setter. Two field names are tried; if neither exists, fieldInfo is null and
            // SetValue throws.
            var readOnlyAttribute = (ReadOnlyAttribute)TypeDescriptor
                .GetProperties(GetType())[property].Attributes[typeof(ReadOnlyAttribute)];
            FieldInfo fieldInfo = readOnlyAttribute.GetType().GetField("isReadOnly",
                              BindingFlags.NonPublic | BindingFlags.Instance)
                ?? readOnlyAttribute.GetType().GetField("<IsReadOnly>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance);
            fieldInfo.SetValue(readOnlyAttribute, value);
        }

        #endregion

        #region Private Methods

        public void DataSourceChanged()
        {
            // Both lists are emptied first so entries from the previous source never mix with the
            // new ones.
            DataFields.Clear();
            DataSubFields.Clear();

            switch (m_dataSource)
            {
                case DATASOURCE_SCALE:
                    // The scale fields come from WidgetCollection, while the five subfields are
                    // the same fixed names for every scale field.
                    WidgetCollection.GetAvailableScaleSources(DataFields);

                    DataSubFields.Add(1, "Tare");
                    DataSubFields.Add(2, "Standstill");
                    DataSubFields.Add(3, "Center of Zero");
                    DataSubFields.Add(4, "Overload");
                    DataSubFields.Add(5, "Underload");

                    // A field left over from another source is replaced by key 1 together with its
                    // subfield. For example, switching from setpoint 50 to a scale list without
                    // key 50 gives field 1, subfield 1.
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
                    // Setpoints are keyed 1 to 100, and each has a single subfield.
                    for (int number = 1; number <= 100; number++)
                    {
                        DataFields.Add(number, string.Format("Setpoint Number #{0}", number));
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

                    // Setting DataField here runs DataFieldChanged, which for this source fills
                    // the 8 onboard points and resets a subfield above 8. The else branch builds
                    // the list itself because DataField is not set there: field 0 gives points 1
                    // to 8, and any other listed field gives 1 to 24.
                    if (!DataFields.ContainsKey(DataField))
                    {
                        DataField = DATAFIELD_DIO_ONBOARD;
                        DataSubField = 1;
                    } 
                    else
                    {
                        int pointCount = DataField == DATAFIELD_DIO_ONBOARD ? 8 : 24;

                        for (int point = 1; point <= pointCount; point++)
                        {
                            DataSubFields.Add(point, string.Format("Point Number #{0}", point));
                        }
                    }
                    // Catches subfields outside the point list, such as 0, or 30 on a 24-point
                    // field.
                    if (!DataSubFields.ContainsKey(DataSubField))
                    {
                        DataSubField = 1;
                    }
                break;
                default:
                    // Any other source value, such as 0, leaves one "None" entry under key 0 and
                    // binds both field and subfield to it.
                    DataFields.Add(0, "None");
                    DataSubFields.Add(0, "None");

                    DataField = 0;
                    DataSubField = 0;

                    break;
            }
            
        }


        #endregion

        #region Data Binding

        #region Data Source property

        [Browsable(false)]
        [ReadOnly(true)]
        public Dictionary<int, string> DataSources { get; }

        [Browsable(false)]
        [ReadOnly(true)]
        public Dictionary<int, string> DataFields { get; }

        /// <summary>
        /// No range check is made: values outside 1 to 4 fall to the default branch of
        /// DataSourceChanged. The field and subfield may change as a side effect.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [Description("Sets a value that specifies to which scale device the widget is bound.")]
        [Category("Data Binding")]
        [DisplayName("Data \tSource")]
        [TypeConverter(typeof(DataSourceConverter))]
        public int DataSource
        {
            get { return m_dataSource; }
            set
            {
                m_dataSource = value;
                DataSourceChanged();

            }
        }

        #endregion

        #region Data Field property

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
            set
            {
                // The value is stored before DataFieldChanged runs because that method reads
                // DataField to size the point list.
                m_dataField = value;

                DataFieldChanged();
            }
        }

        #endregion

        #region Data Subfield property

        /// <summary>
        /// A plain stored value that nothing checks when set, so DataSourceChanged and
        /// DataFieldChanged validate it against DataSubFields themselves.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [Description("Sets a value that specifies to which device parameter the widget is bound, or provides additional data for the data binding.")]
        [Category("Data Binding")]
        [DisplayName("Data Subfield")]
        [TypeConverter(typeof(DataSubFieldConverter))]
        public int DataSubField { get; set; }

        public void DataFieldChanged()
        {
            // Only digital I/O has field-dependent subfields; for other sources the lists from
            // DataSourceChanged stay as they are.
            if (DataSource == DATASOURCE_DIO)
            {
                // If the field is onboard dio, there are only 8 points.
                // If not, there are 24 points.
                DataSubFields.Clear();

                if (DataField == DATAFIELD_DIO_ONBOARD)
                {
                    for (int point = 1; point <= 8; point++)
                    {
                        DataSubFields.Add(point, string.Format("Point Number #{0}", point));
                    }

                    // An onboard subfield above 8, for example 20 kept from a 24-point field,
                    // falls back to point 1.
                    if (DataSubField > 8)
                    {
                        DataSubField = 1;
                    }
                }
                else
                {
                    for (int point = 1; point <= 24; point++)
                    {
                        DataSubFields.Add(point, string.Format("Point Number #{0}", point));
                    }
                }
            }
        }
        #endregion


        #endregion

        #region IPrintableWidget Members

        public override string GetPrintData(IPrintController pc)
        {
            // Each line reads like "Widget #3 Alias:  sym3" and a newline: argument 1 is ": ", 2
            // the newline and 3 the value. The source, field and subfield lines look up names by
            // the current numbers, which must be dictionary keys or the indexer throws
            // KeyNotFoundException.
            var builder = new StringBuilder();

            builder.AppendFormat("Widget #{0} Type{1} {3}{2}", Index, ": ", Environment.NewLine, "Symbol");
            builder.AppendFormat("Widget #{0} Alias{1} {3}{2}", Index, ": ", Environment.NewLine, Alias);
            builder.AppendFormat("Widget #{0} Screen{1} {3}{2}", Index, ": ", Environment.NewLine, Screen);
            builder.AppendFormat("Widget #{0} Left{1} {3}{2}", Index, ": ", Environment.NewLine, Left);
            builder.AppendFormat("Widget #{0} Top{1} {3}{2}", Index, ": ", Environment.NewLine, Top);
            builder.AppendFormat("Widget #{0} Color{1} {3}{2}", Index, ": ", Environment.NewLine, SymbolColor);
            builder.AppendFormat("Widget #{0} Visible{1} {3}{2}", Index, ": ", Environment.NewLine, Visible);
            builder.AppendFormat("Widget #{0} Data Source{1} {3}{2}", Index, ": ", Environment.NewLine, DataSources[DataSource]);
            builder.AppendFormat("Widget #{0} Data Field{1} {3}{2}", Index, ": ", Environment.NewLine, DataFields[DataField]);
            builder.AppendFormat("Widget #{0} Data Subfield{1} {3}{2}", Index, ": ", Environment.NewLine, DataSubFields[DataSubField]);
            builder.AppendFormat("Widget #{0} Style{1} {3}{2}", Index, ": ", Environment.NewLine, Style);
            builder.AppendFormat("Widget #{0} Value{1} {3}{2}", Index, ": ", Environment.NewLine, Value);
            // A blank line ends each widget's block.
            builder.Append(Environment.NewLine);

            return builder.ToString();
        }

        #endregion

        #region ICloneable Members

        public override object Clone()
        {
            // The initializer order matters. DataSource is set first because its setter rebuilds
            // the lists and may reset the field and subfield. DataField then rebuilds the digital
            // I/O points, and DataSubField comes last so the copied value is not overwritten.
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

        #endregion

        /// <summary>
        /// Style and state are 1-based, so style 2 with state 1 reads map entry [1][0]. An entry of
        /// (0,0) counts as Point.Empty and means no artwork; the empty rectangle returned makes
        /// DrawWidget skip the image.
        /// </summary>
        private Rectangle GetSymbolFromTextureMap(int symbol, int state)
        {
            //
            // Get the symbol position from the texture map
            //
            Point p = SymbolStyleConverter.SymbolToTextureMap()[symbol - 1][state - 1];

            if (!p.IsEmpty) //if the point exists return it as a rectangle
            {
                // The map point is the top-left corner of a 32 by 32 source cell.
                return new Rectangle(p, new Size(DEFAULT_WIDTH, DEFAULT_HEIGHT));
            }

            return new Rectangle(); //other the return an empty rectangle meaning not to draw the symbol
        }

        /// <summary>
        /// Draws the widget to the given graphics object.
        /// </summary>
        /// <param name="graphics">Graphics object to draw on.</param>
        protected override void DrawWidget(Graphics graphics)
        {
            //
            // Draw white back since the texture map has a black background
            //
            graphics.FillRectangle(new SolidBrush(Color.White), DrawBounds);

            //
            // Get the symbol to draw and its corners
            //
            Rectangle symbolToDraw = GetSymbolFromTextureMap(Style, Value);

            // Width and Height take the repository's symbol size before drawing, so the
            // destination DrawBounds uses that size and the 32 by 32 cell is scaled into it. The
            // white fill above used the bounds from before this resize.
            if (!symbolToDraw.IsEmpty)
            {
                Height = DisplayRepository.GetInstance().SymbolSize.Height;
                Width = DisplayRepository.GetInstance().SymbolSize.Width;

                // SymbolColor selects the bitmap the cell is cut from.
                graphics.DrawImage(SymbolColorConverter.GetColorBitmap(SymbolColor), DrawBounds, symbolToDraw, GraphicsUnit.Pixel);
            }
        }

        /// <summary>
        /// For example, "sym3 : Symbol".
        /// </summary>
        public override string ToString()
        {
            return Alias + " : Symbol";
        }

        #region Output Properties

        [Browsable(false)]
        [ReadOnly(true)]
        public override string WidgetCommandOutput
        {
            get
            {
                // Twelve values in *_INDEX order: type 6, left, top, style, value, colour, alias,
                // source, field, subfield, visible, screen.
                var widgetCommand = ($"{WIDGET_TYPE},{Left},{Top},{Style},{Value},{SymbolColor}," +
                                     $"{Alias},{m_dataSource}," +
                                     $"{DataField},{DataSubField},{Visible},{Screen}");

                return widgetCommand;
            }
        }

        [Browsable(false)]
        [ReadOnly(true)]
        public override WidgetType Type
        {
            get
            {
                return WidgetType.SymbolWidget;
            }
        }

        #endregion

        #region Symbol Properties
        /// <summary>
        /// DrawWidget uses this as the 1-based row into the texture map.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [Description("Specifies the style and size of the widget")]
        [Category("Appearance")]
        [DisplayName("Style")]
        [TypeConverter(typeof(SymbolStyleConverter))]
        public int Style { get; set; }

        /// <summary>
        /// DrawWidget passes this as the 1-based state column of the texture map, so it selects
        /// which image of the style is shown.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [Description("Returns/sets the value that determines whether a widget is visible or hidden")]
        [Category("Appearance")]
        [DisplayName("Value")]
        [TypeConverter(typeof(SymbolValueConverter))]
        public int Value { get; set; }

        /// <summary>
        /// Passed to SymbolColorConverter.GetColorBitmap to choose the source bitmap.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [Description("Returns/sets the value that determines whether the widget's Color")]
        [Category("Appearance")]
        [DisplayName("Color")]
        [TypeConverter(typeof(SymbolColorConverter))]
        public int SymbolColor { get; set; }

        /// <summary>
        /// Not read by DrawWidget; it is only written to WidgetCommandOutput and the print data.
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
