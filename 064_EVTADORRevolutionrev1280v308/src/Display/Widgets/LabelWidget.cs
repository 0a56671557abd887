/*
 * Defines a resizable label widget for the display editor. It holds a caption, border,
 * justification, font size, color, alias and a data binding made of a source, a field and a
 * subfield, and it exposes these to a property grid through attributes and type converters. Its
 * state is written out as one comma-separated command line or as printable text. Setting the data
 * source rebuilds the DataFields and DataSubFields tables through DataSourceChanged, which also
 * moves DataField and DataSubField back onto keys those tables contain. SaveSharedProperties
 * copies one changed property per call, and the private SetReadOnly changes grid editability by
 * writing into a ReadOnlyAttribute.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Drawing;
using System.Drawing.Design;
using System.Text;
using EVTADOR.Revolution.rev1280.v308.Display.Widgets.Converters;
using Plasmoid.Extensions;
using EVTADOR.Revolution.rev1280.v308.Properties;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev1280.v308.Display.Widgets
{
    public class LabelWidget : ResizableWidget, IDataBinding, IAlias
    {
        /// <summary>
        /// The *_INDEX values are zero-based positions in the comma-separated list that
        /// WidgetCommandOutput builds. Type, Left, Top, Width and Height fill positions 0 to 4,
        /// then Caption is at 5 and the list runs through Screen at 15, sixteen values in all.
        /// </summary>
        public const int PROPERTIES_COUNT = 16;
        public const int CAPTION_INDEX = 5;
        public const int BORDER_INDEX = 6;
        public const int JUSTIFICATION_INDEX = 7;
        public const int FONT_INDEX = 8;
        public const int COLOR_INDEX = 9;
        public const int ALIAS_INDEX = 10;
        public const int SOURCE_INDEX = 11;
        public const int FIELD_INDEX = 12;
        public const int SUBFIELD_INDEX = 13;
        public const int VISIBLE_INDEX = 14;
        public const int SCREEN_INDEX = 15;

        /// <summary>
        /// A second layout of fourteen values. Here Caption sits one place earlier, at 4, and there
        /// is no color entry, so Alias through Screen fall at positions 8 to 13.
        /// </summary>
        public const int PROPERTIES_920_COUNT = 14;
        public const int CAPTION_INDEX_920 = 4;
        public const int BORDER_INDEX_920 = 5;
        public const int JUSTIFICATION_INDEX_920 = 6;
        public const int FONT_INDEX_920 = 7;
        public const int ALIAS_INDEX_920 = 8;
        public const int SOURCE_INDEX_920 = 9;
        public const int FIELD_INDEX_920 = 10;
        public const int SUBFIELD_INDEX_920 = 11;
        public const int VISIBLE_INDEX_920 = 12;
        public const int SCREEN_INDEX_920 = 13;

        private const int DEFAULT_WIDTH = 76;
        private const int DEFAULT_HEIGHT = 20;
        /// <summary>
        /// These are the keys of DataSources and the cases DataSourceChanged switches on. Only
        /// SCALE and SETPOINT have their own branch, so PROGRAM and SELF get the default "None"
        /// tables.
        /// </summary>
        private const int DATA_SOURCE_SCALE = 1;
        private const int DATA_SOURCE_PROGRAM = 2;
        private const int DATA_SOURCE_SETPOINT = 3;
        private const int DATA_SOURCE_SELF = 4;
        public const int WIDGET_TYPE = 4;

        private string m_alias;
        private string m_caption;
        private int m_dataSource;
        private int m_fontSize;

        public LabelWidget(int index, int screen, Point position) : base(index, screen, position, DEFAULT_WIDTH, DEFAULT_HEIGHT)
        {
            // Both tables are created before any property is set, because DataSourceChanged at the
            // end of the constructor clears and fills them.
            DataSubFields = new System.Collections.Generic.Dictionary<int, string>();
            DataFields = new System.Collections.Generic.Dictionary<int, string>();

            Alias = String.Format(@"lbl{0}", index);
            Border = 2;
            Caption = Resources.LabelWidget_LabelWidget_Caption;
            Justification = 1;
            // Font size and data source are written to their fields rather than through their
            // setters. This skips the Font setter's height check and avoids a second
            // DataSourceChanged run before the explicit one below.
            m_fontSize = 12;
            Color = Color.Black;
            Visible = 1;
            m_dataSource = 1;

            DataSources = new System.Collections.Generic.Dictionary<int, string>
            {
                {DATA_SOURCE_SCALE, Resources.LabelWidget_LabelWidget_Scale},
                {DATA_SOURCE_PROGRAM, Resources.LabelWidget_LabelWidget_Programmability},
                {DATA_SOURCE_SETPOINT, Resources.LabelWidget_LabelWidget_Setpoint},
                {DATA_SOURCE_SELF, Resources.LabelWidget_LabelWidget_Self}
            };
            // Builds the tables for the default source 1 (scale). If no scales are available,
            // DataField and DataSubField both end at 0.
            DataSourceChanged();
        }

        /// <summary>
        /// Applies only the first property, in the order checked below, whose value differs between
        /// the shared and the base LabelWidget, then stops. For example, if Left matches but Top is
        /// 10 in shared and 20 in the base, only Top becomes 10. Alias is never copied. A
        /// DataSource copy runs DataSourceChanged, which may reset DataField and DataSubField.
        /// Either argument that is not a LabelWidget makes the cast throw InvalidCastException.
        /// </summary>
        public override void SaveSharedProperties(object sharedProperty, object baseProperty)
        {
            var shared = (LabelWidget)sharedProperty;
            var unique = (LabelWidget)baseProperty;

            if (shared.Left != unique.Left)
            {
                Left = shared.Left;
                return;
            }

            if (shared.Top != unique.Top)
            {
                Top = shared.Top;
                return;
            }

            if (shared.Height != unique.Height)
            {
                Height = shared.Height;
                return;
            }

            if (shared.Width != unique.Width)
            {
                Width = shared.Width;
                return;
            }

            if (shared.DataField != unique.DataField)
            {
                DataField = shared.DataField;
                return;
            }

            if (shared.DataSource != unique.DataSource)
            {
                DataSource = shared.DataSource;
                return;
            }

            if (shared.DataSubField != unique.DataSubField)
            {
                DataSubField = shared.DataSubField;
                return;
            }

            if (shared.Visible != unique.Visible)
            {
                Visible = shared.Visible;
                return;
            }

            if (shared.Border != unique.Border)
            {
                Border = shared.Border;
                return;
            }

            if (shared.Color != unique.Color)
            {
                Color = shared.Color;
                return;
            }

            if (shared.Font != unique.Font)
            {
                Font = shared.Font;
                return;
            }

            if (shared.Justification != unique.Justification)
            {
                Justification = shared.Justification;
                return;
            }

            if (shared.Caption != unique.Caption)
            {
                Caption = shared.Caption;
            }
        }

        /// <summary>
        /// Only the Alias property is switched. The ReadOnlyAttribute is looked up through the
        /// type's property descriptors, not through this instance.
        /// </summary>
        public override void SetReadOnly(bool value)
        {
            SetReadOnly("Alias", value);
        }

        /// <summary>
        /// This writes a private field of ReadOnlyAttribute through reflection: "isReadOnly" on
        /// .NET Framework, the IsReadOnly property's backing field on Mono.
        /// </summary>
        private void SetReadOnly(string property, bool value)
        {
            // The property is looked up by name among the type's descriptors, and an unknown name
            // makes the indexer return null. If neither private field name exists, the ?? yields
            // null. Both cases end in a NullReferenceException.
            var attribs = (ReadOnlyAttribute)TypeDescriptor.GetProperties(GetType())[property].Attributes[typeof(ReadOnlyAttribute)];
            (attribs.GetType().GetField("isReadOnly", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
             ?? attribs.GetType().GetField("<IsReadOnly>k__BackingField", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)).SetValue(attribs, value);
        }

        #region Properties

        [Browsable(true)]
        [ReadOnly(false)]
        [Description(@"Sets the name used in code used to identify the widget")]
        [Category("\t")]
        [DisplayName(@"(Alias)")]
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

        /// <summary>
        /// Display names for the four data sources, keyed 1 to 4. GetPrintData indexes this table
        /// with DataSource.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(true)]
        public System.Collections.Generic.Dictionary<int, string> DataSources { get; }

        /// <summary>
        /// Rebuilds DataFields and DataSubFields for the current m_dataSource and moves DataField
        /// and DataSubField onto keys the new tables contain, so the lookups in GetPrintData can
        /// find them. The scale source offers the scale list with nine subfields. The setpoint
        /// source offers key 0 plus setpoints 1 to 100, with five subfields. Every other source
        /// gets one "None" entry at key 0 in each table, and both selections are set to 0.
        /// </summary>
        public void DataSourceChanged()
        {
            DataFields.Clear();
            DataSubFields.Clear();
            switch (m_dataSource)
            {
                case DATA_SOURCE_SCALE:
                    // The dictionary is handed over to be filled. If it is still empty after the
                    // call, the "no scales" branch below is taken.
                    WidgetCollection.GetAvailableScaleSources(DataFields);

                    if (DataFields.Count > 0)
                    {
                        DataSubFields.Add(1, Resources.LabelWidget_DataSourceChanged_Gross_Primary);
                        DataSubFields.Add(2, Resources.LabelWidget_DataSourceChanged_Gross_Secondary);
                        DataSubFields.Add(3, Resources.LabelWidget_DataSourceChanged_Gross_Tertiary);
                        DataSubFields.Add(4, Resources.LabelWidget_DataSourceChanged_Net_Primary);
                        DataSubFields.Add(5, Resources.LabelWidget_DataSourceChanged_Net_Secondary);
                        DataSubFields.Add(6, Resources.LabelWidget_DataSourceChanged_Net_Tertiary);
                        DataSubFields.Add(7, Resources.LabelWidget_DataSourceChanged_Displayed);
                        DataSubFields.Add(8, Resources.LabelWidget_DataSourceChanged_Rate_of_Change);
                        DataSubFields.Add(9, Resources.LabelWidget_DataSourceChanged_Alias);

                        // A nonzero field chosen earlier is kept when it is still a choice for
                        // the new source.
                        if (DataField == 0 || !DataFields.ContainsKey(DataField))
                        {
                            DataField = 1;
                            DataSubField = 1;
                        }
                        // Subfield keys here run from 1 to 9, so a kept subfield of 0, or one
                        // above 9, returns to 1.
                        if (!DataSubFields.ContainsKey(DataSubField))
                        {
                            DataSubField = 1;
                        }
                    }
                    else
                    {
                        // Placeholder entries at key 0 keep both tables non-empty and give the 0
                        // selections a name to print.
                        DataFields.Add(0, Resources.LabelWidget_DataSourceChanged_No_Scales_Configured);
                        DataSubFields.Add(0, "-");
                        DataField = 0;
                        DataSubField = 0;
                    }

                    break;

                case DATA_SOURCE_SETPOINT:
                    // Key 0 stands for the current setpoint and keys 1 to 100 for the numbered
                    // setpoints, 101 entries in all.
                    DataFields.Add(0, Resources.LabelWidget_DataSourceChanged_Current_Setpoint);
                    for (var i = 0; i < 100; i++)
                    {
                        DataFields.Add(i + 1, String.Format(Resources.LabelWidget_DataSourceChanged_Setpoint_Number__0_, i + 1));
                    }
                    DataSubFields.Add(1, Resources.LabelWidget_DataSourceChanged_Name);
                    DataSubFields.Add(2, Resources.LabelWidget_DataSourceChanged_Target_Value);
                    DataSubFields.Add(3, Resources.LabelWidget_DataSourceChanged_Preact_Vlaue);
                    DataSubFields.Add(4, Resources.LabelWidget_DataSourceChanged_Tolerance_Band);
                    DataSubFields.Add(5, @"Evaluation Value");

                    // A field outside 0 to 100 falls back to 0, the current setpoint.
                    if (!DataFields.ContainsKey(DataField))
                    {
                        DataField = 0;
                    }
                    // Field 0 always forces subfield 1, even when the old subfield is valid.
                    // DataField 42 with DataSubField 3 keeps both values, while DataField 0 with
                    // DataSubField 3 becomes subfield 1.
                    if (DataField == 0 || !DataSubFields.ContainsKey(DataSubField))
                    {
                        DataSubField = 1;
                    }
                    break;

                // Reached for sources 2 and 4, and for any value outside 1 to 4, because the
                // DataSource setter does no range check.
                default:
                    DataFields.Add(0, Resources.LabelWidget_DataSourceChanged_None);
                    DataSubFields.Add(0, Resources.LabelWidget_DataSourceChanged_None);
                    DataField = 0;
                    DataSubField = 0;
                    break;
            }
        }

        [Browsable(false)]
        [ReadOnly(true)]
        public System.Collections.Generic.Dictionary<int, string> DataFields { get; }

        [Browsable(false)]
        [ReadOnly(true)]
        public System.Collections.Generic.Dictionary<int, string> DataSubFields { get; }

        [Browsable(true)]
        [ReadOnly(false)]
        [Description(@"Sets a value that specifies to which scale device the widget is bound.")]
        [Category("Data Binding")]
        [DisplayName("Data \tSource")]
        [TypeConverter(typeof(DataSourceConverter))]
        public int DataSource
        {
            get { return m_dataSource; }
            // Every assignment, even of the same value, rebuilds the tables. A DataField set
            // before DataSource is therefore checked against the new tables, while one set
            // afterwards is stored as given.
            set
            {
                m_dataSource = value;
                DataSourceChanged();
            }
        }

        [Browsable(true)]
        [ReadOnly(false)]
        [Description(@"Sets a value that specifies to which parameter the widget is bound.")]
        [Category("Data Binding")]
        [DisplayName(@"Data Field")]
        [TypeConverter(typeof(DataFieldConverter))]
        public int DataField { get; set; }

        [Browsable(true)]
        [ReadOnly(false)]
        [Description(@"Sets a value that specifies to which device parameter the widget is bound, or provides additional data for the data binding.")]
        [Category("Data Binding")]
        [DisplayName(@"Data Subfield")]
        [TypeConverter(typeof(DataSubFieldConverter))]
        public int DataSubField { get; set; }

        [Browsable(true)]
        [ReadOnly(false)]
        [Description(@"Returns/sets the text displayed in the label widget")]
        [Category("Appearance")]
        [DisplayName(@"Border Style")]
        [TypeConverter(typeof(BorderStyleConverter))]
        public int Border { get; set; }

        [Browsable(true)]
        [ReadOnly(false)]
        [Description(@"Sets the border style for the widget")]
        [Category("Appearance")]
        [DisplayName(@"Caption")]
        [StringLength(64)]
        public string Caption
        {
            get { return m_caption; }
            set
            {
                value = value.Replace(",", "");
                if (value.Length > 64)
                {
                    value = value.Substring(0, 64);
                }
                m_caption = value;
            }
        }

        [Browsable(true)]
        [ReadOnly(false)]
        [Description(@"Sets a value that determines the text justification")]
        [Category("Appearance")]
        [DisplayName(@"Justification")]
        [TypeConverter(typeof(JustificationConverter))]
        public int Justification { get; set; }

        [Browsable(true)]
        [ReadOnly(false)]
        [Description(@"Returns/sets the value that determines whether the widget's Text Size")]
        [Category("Appearance")]
        [DisplayName(@"Font Size")]
        public int Font
        {
            get { return m_fontSize; }
            set
            {
                m_fontSize = value;
                // The font is created only so its Height can be read, and it is disposed at once.
                using (var font = new Font("Droid Sans", m_fontSize))
                {
                    if (font.Height > Height)
                    {
                        Height = font.Height;
                    }
                }
            }
        }

        [Browsable(true)]
        [ReadOnly(false)]
        [Description(@"Returns/sets the value that determines whether the widget's Color")]
        [Category("Appearance")]
        [DisplayName(@"Color")]
        [Editor(typeof(CustomColorEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(Converters.ColorConverter))]
        public Color Color { get; set; }

        [Browsable(true)]
        [ReadOnly(false)]
        [Description(@"Returns/sets the value that determines whether a widget is visible or hidden")]
        [Category("Appearance")]
        [DisplayName(@"Visible")]
        [TypeConverter(typeof(WidgetBoolConverter))]
        public int Visible { get; set; }

        #endregion

        #region Implement IPrintable Interface

        /// <summary>
        /// Builds one "Widget #n Name: value" line per property. In each format, {2} is the newline
        /// and {3} the value, so for index 3 and Top 40 the line reads "Widget #3 Top:  40"
        /// followed by a newline.
        /// </summary>
        public override string GetPrintData(IPrintController pc)
        {
            var outputData = new StringBuilder();

            outputData.AppendFormat("Widget #{0} Type{1} {3}{2}", Index, ": ", Environment.NewLine, "Label");
            outputData.AppendFormat("Widget #{0} Alias{1} {3}{2}", Index, ": ", Environment.NewLine, Alias);
            outputData.AppendFormat("Widget #{0} Screen{1} {3}{2}", Index, ": ", Environment.NewLine, Screen);
            outputData.AppendFormat("Widget #{0} Left{1} {3}{2}", Index, ": ", Environment.NewLine, Left);
            outputData.AppendFormat("Widget #{0} Top{1} {3}{2}", Index, ": ", Environment.NewLine, Top);
            outputData.AppendFormat("Widget #{0} Height{1} {3}{2}", Index, ": ", Environment.NewLine, Height);
            outputData.AppendFormat("Widget #{0} Width{1} {3}{2}", Index, ": ", Environment.NewLine, Width);
            outputData.AppendFormat("Widget #{0} Color{1} {3}{2}", Index, ": ", Environment.NewLine, ColorTranslator.ToHtml(Color));
            outputData.AppendFormat("Widget #{0} Visible{1} {3}{2}", Index, ": ", Environment.NewLine, Visible);
            // These three lookups need DataSource in 1 to 4, and DataField and DataSubField
            // present in the tables DataSourceChanged last built. Otherwise Dictionary's indexer
            // throws KeyNotFoundException.
            outputData.AppendFormat("Widget #{0} Data Source{1} {3}{2}", Index, ": ", Environment.NewLine, DataSources[DataSource]);
            outputData.AppendFormat("Widget #{0} Data Field{1} {3}{2}", Index, ": ", Environment.NewLine, DataFields[DataField]);
            outputData.AppendFormat("Widget #{0} Data Subfield{1} {3}{2}", Index, ": ", Environment.NewLine, DataSubFields[DataSubField]);
            outputData.AppendFormat("Widget #{0} Border{1} {3}{2}", Index, ": ", Environment.NewLine, Border);
            outputData.AppendFormat("Widget #{0} Caption{1} {3}{2}", Index, ": ", Environment.NewLine, Caption);
            outputData.AppendFormat("Widget #{0} Justification{1} {3}{2}", Index, ": ", Environment.NewLine, Justification);
            outputData.AppendFormat("Widget #{0} Font Size{1} {3}{2}", Index, ": ", Environment.NewLine, Font);
            outputData.AppendFormat("Widget #{0} Caption{1} {3}{2}", Index, ": ", Environment.NewLine, Caption);
            outputData.Append(Environment.NewLine);
            return outputData.ToString();
        }

        #endregion

        #region ICloneable Members

        /// <summary>
        /// Starts from a fresh widget with the same index, screen and position, so Alias is the
        /// constructor's lbl{Index} name rather than a copy. The initializers run in order. Font
        /// comes after Height and may raise it. DataSource runs DataSourceChanged, so DataField,
        /// which is set before it, is checked against the new tables, while DataSubField, which is
        /// set after, is stored as given.
        /// </summary>
        public override object Clone()
        {
            return new LabelWidget(Index, Screen, Position)
            {
                Height = Height,
                Width = Width,
                Caption = Caption,
                Border = Border,
                Justification = Justification,
                Font = m_fontSize,
                Color = Color,
                DataField = DataField,
                DataSource = m_dataSource,
                DataSubField = DataSubField,
                Visible = Visible
            };
        }

        #endregion

        #region IWidget Members

        [Browsable(false)]
        [ReadOnly(true)]
        public override string WidgetCommandOutput
        {
            get
            {
                // Sixteen values whose positions match the *_INDEX constants, with the widget type
                // 4 first and no comma after the final Screen value. Color is written in
                // ColorTranslator's HTML form.
                return String.Format(@"{0},{1},{2},{3},{4},", WIDGET_TYPE, Left, Top, Width, Height) +
                        String.Format(@"{0},{1},{2},{3},{4},", Caption, Border, Justification, m_fontSize, ColorTranslator.ToHtml(Color)) +
                        String.Format(@"{0},{1},{2},{3},{4},{5}", Alias, m_dataSource, DataField, DataSubField, Visible, Screen);
            }
        }

        [Browsable(false)]
        [ReadOnly(true)]
        public override WidgetType Type
        {
            get { return WidgetType.LabelWidget; }
        }

        #endregion

        #region Table for converting font size

        /// <summary>
        /// Maps size codes 1 to 7 to point sizes 12, 16, 24, 51, 72, 85 and 96. Any other code,
        /// including 0 and negatives, gives 12, the same as code 1.
        /// </summary>
        public static int ConvertFontSize(int size)
        {
            switch (size)
            {
                case 1:
                    return 12;
                case 2:
                    return 16;
                case 3:
                    return 24;
                case 4:
                    return 51;
                case 5:
                    return 72;
                case 6:
                    return 85;
                case 7:
                    return 96;
                default:
                    return 12;
            }
        }

        #endregion

        #region Support Methods

        /// <summary>
        /// Near and Far follow the text direction, so in left-to-right text the value 2 places the
        /// caption at the right edge.
        /// </summary>
        protected StringAlignment GetStringAlignment()
        {
            switch (Justification)
            {
                case 1:
                    return StringAlignment.Near;
                case 2:
                    return StringAlignment.Far;
                case 3:
                    return StringAlignment.Center;
                default:
                    return StringAlignment.Near;
            }
        }

        /// <summary>
        /// Paints the editor background over DrawBounds, then a 2-pixel rounded outline in Color
        /// when Border is 2. It then draws the caption in bold Droid Sans at m_fontSize points,
        /// kept on one line by NoWrap and centered vertically.
        /// </summary>
        protected override void DrawWidget(Graphics graphics)
        {
            graphics.FillRectangle(new SolidBrush(DisplayConstants.EditorBackground), DrawBounds);
            using (var pen = new Pen(Color, 2))
            {
                if (Border == 2)
                {
                    graphics.DrawRoundedRectangle(pen, DrawBounds.Left, DrawBounds.Top, DrawBounds.Width, DrawBounds.Height, 2);
                }
            }
            //Draw Caption
            using (var brush = new SolidBrush(Color))
            {
                using (var sFormat = new StringFormat(StringFormatFlags.NoWrap))
                {
                    sFormat.Alignment = GetStringAlignment();
                    sFormat.LineAlignment = StringAlignment.Center;
                    const string fontBase = "Droid Sans";
                    // A null caption is drawn as empty text rather than throwing.
                    graphics.DrawString(Caption ?? "", new Font(fontBase, m_fontSize, FontStyle.Bold),
                        brush, DrawBounds, sFormat);
                }
            }
        }

        /// <summary>
        /// Gives the name used in lists, for example "lbl3 : Label".
        /// </summary>
        public override string ToString()
        {
            return String.Format(@"{0} : Label", Alias);
        }

        #endregion
    }
}
