/*
 * Models a text label widget whose caption, border, justification, font size, color, visibility
 * and data binding are edited through property-grid attributes and converters. The binding is a
 * three-level choice. DataSource picks a scale, a setpoint or another source, and every assignment
 * to it runs DataSourceChanged, which rebuilds the DataFields and DataSubFields dictionaries and,
 * in the cases it checks, resets DataField and DataSubField. Data flattens the settings into a
 * 16-field comma-separated record laid out by the *_INDEX constants, and GetPrintData writes them
 * as labelled lines. DrawWidget paints the caption with the chosen alignment, color and size. The
 * constructor creates the dictionaries before DataSourceChanged first runs, because that method
 * clears and refills them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Drawing;
using System.Drawing.Design;
using System.Text;
using EVTADOR.Revolution.Factories;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev1280.Display.Widgets.Converters;
using EVTADOR.Revolution.Display;

using Plasmoid.Extensions;

namespace EVTADOR.Revolution.rev1280.Display.Widgets
{
    public class LabelWidget : ResizableWidget, IResizableWidget, ISelectableWidget, IWidget, ICloneable, IDataBinding, IAlias
    {
        #region Constants

        /// <summary>
        /// PROPERTIES_COUNT and the *_INDEX constants describe the 16-field Data record: position 0
        /// holds the constant 4 and positions 1 to 4 hold Left, Top, Width and Height, so Caption
        /// is field 5 and Screen field 15.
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
        /// A 14-field layout with no color slot: Caption through Font sit one position earlier than
        /// in the 16-field record, and Alias through Screen sit two positions earlier.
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

        /// <summary>
        /// Initial size of a new label; the Font setter can later raise Height but never lowers it.
        /// </summary>
        private const int DEFAULT_WIDTH = 76;
        private const int DEFAULT_HEIGHT = 20;

        /// <summary>
        /// Keys of DataSources; DataSourceChanged builds lists for the scale (1) and setpoint (3)
        /// keys and gives 2, 4 and any other value a single "none" entry.
        /// </summary>
        private const int DATA_SOURCE_SCALE = 1;
        private const int DATA_SOURCE_PROGRAM = 2;
        private const int DATA_SOURCE_SETPOINT = 3;
        private const int DATA_SOURCE_SELF = 4;

        #endregion

        #region Private Members

        /// <summary>
        /// Current data source key; changing it through DataSource rebuilds the field lists, while
        /// writing the field does not.
        /// </summary>
        private int m_dataSource;
        /// <summary>
        /// Font size in points used whenever a Font is created for drawing or measuring; the
        /// constructor writes it directly, which skips the height adjustment in the Font setter.
        /// </summary>
        private int m_fontSize;
        /// <summary>
        /// Caption text, already stripped of commas and at most 64 characters long.
        /// </summary>
        private string m_caption;
        /// <summary>
        /// Alias text, at most eight characters long.
        /// </summary>
        private string m_alias;

        #endregion

        public LabelWidget(int index, int screen, Point position)
            : base(index, screen, position, DEFAULT_WIDTH, DEFAULT_HEIGHT)
        {
            // create subfield dictionary

            DataSubFields = new Dictionary<int, string>();

            // create field dictionary

            DataFields = new Dictionary<int, string>();

            // Defaults are alias "lbl" plus the index, a RaisedDown border, left justification,
            // 12-point black text, visible, and a binding to the scale source.
            Alias = String.Format("lbl{0}", index);
            Border = (int)BorderStyleValue.RaisedDown;
            Caption = Resources.LabelWidget_LabelWidget_Caption;
            Justification = (int)JustificationValue.Left;  // left
            m_fontSize = 12;
            Color = Color.Black;
            Visible = (int)WidgetVisibility.Visible;  // visible
            // Writing the field rather than DataSource leaves the list rebuild to the single
            // DataSourceChanged call below.
            m_dataSource = 1;
            DataSources = new Dictionary<int, string>()
                              {
                                  {DATA_SOURCE_SCALE, Resources.LabelWidget_LabelWidget_Scale},
                                  {DATA_SOURCE_PROGRAM, Resources.LabelWidget_LabelWidget_Programmability},
                                  {DATA_SOURCE_SETPOINT, Resources.LabelWidget_LabelWidget_Setpoint},
                                  {DATA_SOURCE_SELF, Resources.LabelWidget_LabelWidget_Self}
                              };
            // DataField is still 0 here. If scales are configured and 0 is not one of their keys,
            // this resets DataField and DataSubField to 1; with no scales, both stay at 0 and
            // point to placeholder entries.
            DataSourceChanged();
        }

        #region IAlias Implementation

        /// <summary>
        /// The tab in the category name sorts this category ahead of letter-named categories in an
        /// alphabetically sorted property grid.
        /// </summary>
        [Category("\t")]
        [DisplayName("(Alias)")]
        [Description("Sets the name used in code used to identify the widget")]
        [Browsable(true)]
        [ReadOnly(false)]
        public string Alias
        {
            get { return m_alias; }
            set
            {
                // Truncates to eight characters, so "lbl12345678" becomes "lbl12345"; a null value
                // throws when Length is read.
                if (value.Length > 8)
                    value = value.Substring(0, 8);
                m_alias = value;
            }
        }

        #endregion
        
        #region IDataPrintWidget Implementation

        /// <summary>
        /// Writes each setting as a line such as "Widget #2 Caption:  Text" and ends with a blank
        /// line. The binding lines look up DataSource, DataField and DataSubField as keys, and any
        /// key missing from its dictionary makes the indexer throw KeyNotFoundException. Color goes
        /// through ColorTranslator.ToHtml, so Color.Black appears as "Black".
        /// </summary>
        public string GetPrintData(IPrintController pc)
        {
            var printDataBuilder = new StringBuilder();
            printDataBuilder.AppendFormat("Widget #{0} Type{1} {3}{2}", Index, ": ", Environment.NewLine, "Label");
            printDataBuilder.AppendFormat("Widget #{0} Alias{1} {3}{2}", Index, ": ", Environment.NewLine, Alias);
            printDataBuilder.AppendFormat("Widget #{0} Screen{1} {3}{2}", Index, ": ", Environment.NewLine, Screen);
            printDataBuilder.AppendFormat("Widget #{0} Left{1} {3}{2}", Index, ": ", Environment.NewLine, Left);
            printDataBuilder.AppendFormat("Widget #{0} Top{1} {3}{2}", Index, ": ", Environment.NewLine, Top);
            printDataBuilder.AppendFormat("Widget #{0} Height{1} {3}{2}", Index, ": ", Environment.NewLine, Height);
            printDataBuilder.AppendFormat("Widget #{0} Width{1} {3}{2}", Index, ": ", Environment.NewLine, Width);
            printDataBuilder.AppendFormat("Widget #{0} Color{1} {3}{2}", Index, ": ", Environment.NewLine,
                                          ColorTranslator.ToHtml(Color));
            printDataBuilder.AppendFormat("Widget #{0} Visible{1} {3}{2}", Index, ": ", Environment.NewLine, Visible);
            printDataBuilder.AppendFormat("Widget #{0} Data Source{1} {3}{2}", Index, ": ", Environment.NewLine,
                                          DataSources[DataSource]);
            printDataBuilder.AppendFormat("Widget #{0} Data Field{1} {3}{2}", Index, ": ", Environment.NewLine,
                                          DataFields[DataField]);
            printDataBuilder.AppendFormat("Widget #{0} Data Subfield{1} {3}{2}", Index, ": ", Environment.NewLine,
                                          DataSubFields[DataSubField]);
            printDataBuilder.AppendFormat("Widget #{0} Border{1} {3}{2}", Index, ": ", Environment.NewLine, Border);
            printDataBuilder.AppendFormat("Widget #{0} Caption{1} {3}{2}", Index, ": ", Environment.NewLine, Caption);
            printDataBuilder.AppendFormat("Widget #{0} Justification{1} {3}{2}", Index, ": ", Environment.NewLine,
                                          Justification);
            printDataBuilder.AppendFormat("Widget #{0} Font Size{1} {3}{2}", Index, ": ", Environment.NewLine, Font);
            printDataBuilder.AppendFormat("Widget #{0} Caption{1} {3}{2}", Index, ": ", Environment.NewLine, Caption);
            printDataBuilder.Append(Environment.NewLine);
            return printDataBuilder.ToString();
        }

        #endregion

        #region IDataSourceWidget Implementation

        /// <summary>
        ///  Fires when the DataSource is changed, fills the datafield and subfield drop down lists
        /// </summary>
        public void DataSourceChanged()
        {
            // clear fields and subfields
            
            DataFields.Clear();
            // Both lists are emptied first, so each branch below adds to empty dictionaries and
            // its Add calls cannot meet a duplicate key.
            DataSubFields.Clear();
            
            // populate fields and subfields

            switch (m_dataSource)
            {
                // For the scale source, DataFields is handed to GetAvailableScaleSources to fill,
                // and the nine subfields with keys 1 to 9 are added only when at least one entry
                // results.
                case DATA_SOURCE_SCALE:
                    WidgetCollection.GetAvailableScaleSources(DataFields);

                    // if we have scales configured
                    if (DataFields.Count > 0)
                    {
                        DataSubFields.Add(1, Resources.LabelWidget_DataSourceChanged_Gross_Primary);  // GROSS_PRIMARY
                        DataSubFields.Add(2, Resources.LabelWidget_DataSourceChanged_Gross_Secondary);  // GROSS_SECONDARY
                        DataSubFields.Add(3, Resources.LabelWidget_DataSourceChanged_Gross_Tertiary);  // GROSS_TERTIARY
                        DataSubFields.Add(4, Resources.LabelWidget_DataSourceChanged_Net_Primary);  // NET_PRIMARY
                        DataSubFields.Add(5, Resources.LabelWidget_DataSourceChanged_Net_Secondary);  // NET_SECONDARY
                        DataSubFields.Add(6, Resources.LabelWidget_DataSourceChanged_Net_Tertiary);  // NET_TERTIARY
                        DataSubFields.Add(7, Resources.LabelWidget_DataSourceChanged_Displayed);  // DISPLAYED
                        DataSubFields.Add(8, Resources.LabelWidget_DataSourceChanged_Rate_of_Change);  // RATE_OF_CHANGE
                        DataSubFields.Add(9, Resources.LabelWidget_DataSourceChanged_Alias);  // ALIAS

                        // reset the data field and subfield combobox if the field is invalid
                        if (!DataFields.ContainsKey(DataField))
                        {
                            // A DataField that is not a scale key falls back to field 1 and
                            // subfield 1, while a valid field keeps its current subfield.
                            DataField = 1;
                            DataSubField = 1;
                        }
                    }
                    else
                    {
                        // no scales are configured, so add "none"
                        DataFields.Add(0, Resources.LabelWidget_DataSourceChanged_No_Scales_Configured);
                        // With no scales, key 0 in each list is a placeholder, and the selection
                        // points at it so later dictionary lookups find a key.
                        DataSubFields.Add(0, "-");
                        DataField = 0;
                        DataSubField = 0;
                    }
                    break;
                // For the setpoint source, key 0 is the current setpoint and keys 1 to 100 are
                // numbered setpoints, 101 entries in all.
                case DATA_SOURCE_SETPOINT:
                    DataFields.Add(0, Resources.LabelWidget_DataSourceChanged_Current_Setpoint);
                    for (int i = 0; i < 100; i++)
                    {
                        // When i is 0 this adds key 1, with 1 filled into the setpoint-number
                        // format.
                        DataFields.Add(i + 1, String.Format(Resources.LabelWidget_DataSourceChanged_Setpoint_Number__0_, i + 1));
                    }

                    DataSubFields.Add(1, Resources.LabelWidget_DataSourceChanged_Name);
                    DataSubFields.Add(2, Resources.LabelWidget_DataSourceChanged_Target_Value);
                    DataSubFields.Add(3, Resources.LabelWidget_DataSourceChanged_Preact_Vlaue);
                    DataSubFields.Add(4, Resources.LabelWidget_DataSourceChanged_Tolerance_Band);
                    DataSubFields.Add(5, "Evaluation Value");

                    // DataField is kept as it is. The subfield becomes 1 when the field is 0 or
                    // the subfield is outside 1 to 5, so switching from a scale with subfield 7
                    // gives subfield 1.
                    if (DataField == 0 || !DataSubFields.ContainsKey(DataSubField))
                    {
                        DataSubField = 1;
                    }
                    break;
                // Program, self and any unknown key get a single "none" entry at key 0 in both
                // lists, and the selection is reset to it.
                default:
                    DataFields.Add(0, Resources.LabelWidget_DataSourceChanged_None);
                    DataSubFields.Add(0, Resources.LabelWidget_DataSourceChanged_None);
                    DataField = 0;
                    DataSubField = 0;
                    break;
            }
        }
        #region Properties

        /// <summary>
        /// Key-to-name maps for the binding. DataSources is fixed after construction, while
        /// DataSourceChanged rebuilds DataFields and DataSubFields.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(true)]
        public Dictionary<int, string> DataSources { get; private set; }

        [Browsable(false)]
        [ReadOnly(true)]
        public Dictionary<int, string> DataFields { get; private set; }

        [Browsable(false)]
        [ReadOnly(true)]
        public Dictionary<int, string> DataSubFields { get; private set; }

        /// <summary>
        /// The tab in the display name sorts Data Source ahead of Data Field and Data Subfield
        /// within this category.
        /// </summary>
        [Category("Data Binding")]
        [DisplayName("Data \tSource")]
        [Description("Sets a value that specifies to which scale device the widget is bound.")]
        [TypeConverter(typeof(DataSourceConverter))]
        [Browsable(true)]
        [ReadOnly(false)]
        public int DataSource
        {
            get { return m_dataSource; }
            // Every assignment, even of the same value, rebuilds the field lists and may reset
            // DataField and DataSubField.
            set
            {
                m_dataSource = value;
                DataSourceChanged();
            }
        }

        /// <summary>
        /// Setting DataField or DataSubField directly performs no check against DataFields or
        /// DataSubFields; only DataSourceChanged brings them back to listed keys.
        /// </summary>
        [Category("Data Binding")]
        [DisplayName("Data Field")]
        [Description("Sets a value that specifies to which parameter the widget is bound.")]
        [TypeConverter(typeof(DataFieldConverter))]
        [Browsable(true)]
        [ReadOnly(false)]
        public int DataField { get; set; }

        [Category("Data Binding")]
        [DisplayName("Data Subfield")]
        [Description("Sets a value that specifies to which device parameter the widget is bound, or provides additional data for the data binding.")]
        [TypeConverter(typeof(DataSubFieldConverter))]
        [Browsable(true)]
        [ReadOnly(false)]
        public int DataSubField { get; set; }

        #endregion
        
        #endregion

        #region Widget Implementation

        /// <summary>
        /// Draws the same eight black resize handles as the image widget, using the rectangles
        /// inherited from ResizableWidget.
        /// </summary>
        public override void DrawSelection(Graphics graphics)
        {
            using (var sb = new SolidBrush(Color.Black))
            {
                graphics.FillRectangle(sb, ResizeLeftTop);
                graphics.FillRectangle(sb, ResizeRightTop);
                graphics.FillRectangle(sb, ResizeLeftBottom);
                graphics.FillRectangle(sb, ResizeRightBottom);
                graphics.FillRectangle(sb, ResizeLeft);
                graphics.FillRectangle(sb, ResizeTop);
                graphics.FillRectangle(sb, ResizeRight);
                graphics.FillRectangle(sb, ResizeBottom);
            }
        }

        #endregion

        #region ICloneable

        /// <summary>
        /// Object initializers run in the order written. DataField is set before DataSource, whose
        /// setter then rebuilds the lists and may reset it, and DataSubField is applied after that.
        /// Font is set after Height, so the copy's Height grows if the font needs more room.
        /// </summary>
        public object Clone()
        {
            return new LabelWidget(Index, Screen, Position)
                   {
                       Height = Height,
                       Width = Width,
                       Caption = Caption,
                       Border = Border,
                       Justification = Justification,
                       Font = (int)m_fontSize,
                       Color = Color,
                       DataField = DataField,
                       DataSource = m_dataSource,
                       DataSubField = DataSubField,
                       Visible = Visible
                   };
        }

        #endregion

        #region IDataWidget Implementation

        [Browsable(false)]
        [ReadOnly(true)]
        public string Data
        {
            get
            {
                {
                    // Sixteen fields in the order given by the *_INDEX constants, starting with
                    // the constant 4. Caption cannot add fields because its setter strips commas.
                    // Color is written by ColorTranslator.ToHtml, for example "Black" or
                    // "#1A2B3C".
                    return string.Format("{0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},{13},{14},{15}",
                                          4,Left, Top, Width, Height, Caption, Border, Justification, m_fontSize, ColorTranslator.ToHtml(Color), Alias,
                                          m_dataSource, DataField, DataSubField, Visible, Screen);
                }
            }
            set
            {
                var parameters = value.Split(new[] { ',' });
            }
        }

        [Browsable(false)]
        [ReadOnly(true)]
        public WidgetType Type
        {
            get { return WidgetType.LabelWidget; }
        }

        #endregion

        #region Widget Properties

        /// <summary>
        /// Maps a size code from 1 to 7 to the matching FontSizeValue number, so 3 gives Medium; 0,
        /// 8 or any other code falls back to ExtraSmall, the same as 1.
        /// </summary>
        public static int ConvertFontSize(int size)
        {
          switch (size)
          {
            case 1:
              return (int)FontSizeValue.ExtraSmall;
            case 2:
              return (int)FontSizeValue.Small;
            case 3:
              return (int)FontSizeValue.Medium;
            case 4:
              return (int)FontSizeValue.Large;
            case 5:
              return (int)FontSizeValue.ExtraLarge;
            case 6:
              return (int)FontSizeValue.Jumbo;
            case 7:
              return (int)FontSizeValue.Huge;
            default:
              return (int)FontSizeValue.ExtraSmall;
          }
        }

        /// <summary>
        /// Get the widget's justification.
        /// </summary>
        /// <returns>Horizontal justification.</returns>
        private StringAlignment GetStringAlignment()
        {
            // Left maps to Near, Right to Far and Center to Center; any other Justification value
            // is drawn as Near, the same as Left.
            switch (Justification)
            {
                case (int) JustificationValue.Left: // left
                    return StringAlignment.Near;
                case (int) JustificationValue.Right: // right
                    return StringAlignment.Far;
                case (int) JustificationValue.Center: // center
                    return StringAlignment.Center;
                default:
                    return StringAlignment.Near;
            }
        }

        /// <summary>
        /// Paints a control-colored background, then a rounded border two units wide in the text
        /// color for RaisedDown only, then the caption in bold "Droid Sans" at the stored point
        /// size.
        /// </summary>
        protected override void DrawWidget(Graphics graphics)
        {
            // Fill background with system control color
            graphics.FillRectangle(new SolidBrush(Color.FromKnownColor(KnownColor.Control)), DrawBounds);

            // Draw border.
            using (var borderPen = new Pen(Color, 2))
            {
                if (Border == (int) BorderStyleValue.RaisedDown)
                {
                    graphics.DrawRoundedRectangle(borderPen, DrawBounds.Left, DrawBounds.Top, DrawBounds.Width, DrawBounds.Height, 2);
                }
            }

            using (var textBrush = new SolidBrush(Color))
            using (var format = new StringFormat(StringFormatFlags.NoWrap))
            {
                // Horizontal alignment follows Justification and the text is centered vertically.
                // NoWrap keeps the text on one line, so a caption wider than DrawBounds is clipped
                // at the bounds rather than wrapped.
                format.Alignment = GetStringAlignment();
                format.LineAlignment = StringAlignment.Center;
                // A null Caption is drawn as an empty string.
                graphics.DrawString(Caption ?? "", new Font("Droid Sans", m_fontSize, FontStyle.Bold), textBrush, DrawBounds, format);
            }
            
        }

        /// <summary>
        ///  Returns the Alias of the Widget
        /// </summary>
        public override string ToString()
        {
            // Alias "lbl4" gives "lbl4 : Label".
            return Alias + " : Label";
        }

        #region Properties

        /// <summary>
        /// In DrawWidget, only BorderStyleValue.RaisedDown draws an outline, and any other value
        /// draws none.
        /// </summary>
        [Category("Appearance")]
        [DisplayName("Border Style")]
        [Description("Returns/sets the text displayed in the label widget")]
        [TypeConverter(typeof(BorderStyleConverter))]
        [Browsable(true)]
        [ReadOnly(false)]
        public int Border { get; set; }

        [Category("Appearance")]
        [DisplayName("Caption")]
        [Description("Sets the border style for the widget")]
        [StringLength(64)]
        [Browsable(true)]
        [ReadOnly(false)]
        public string Caption
        {
            get { return m_caption; }
            set
            {
                //remove commas from caption so that it can be safely saved to file
                value = value.Replace(",", "");
                // After the commas are removed, the text is cut to 64 characters, so "1,234" is
                // stored as "1234". A null value throws in Replace.
                if (value.Length > 64)
                    value = value.Substring(0, 64);
                m_caption = value;
            }
        }

        [Category("Appearance")]
        [DisplayName("Justification")]
        [Description("Sets a value that determines the text justification")]
        [TypeConverter(typeof(JustificationConverter))]
        [Browsable(true)]
        [ReadOnly(false)]
        public int Justification { get; set; }

        [Category("Appearance")]
        [DisplayName("Font")]
        [Description("Returns/sets the value that determines whether the widget's Text Size")]
        [Browsable(true)]
        [ReadOnly(false)]
        public int Font
        {
            get { return m_fontSize; }
            // Stores the size, and raises Height to the font's line height when that is larger; a
            // smaller font never shrinks the widget. For example, if the new font measures 31 high
            // on a label 20 high, Height becomes 31.
            set { 
              m_fontSize = value;

              // Adjust height automatically
              using (var font = new Font("Droid Sans", m_fontSize))
              {
                  if (font.Height > Height)
                  {
                       Height = font.Height;
                  }
              }
            }
        }

        /// <summary>
        /// Colors both the caption text and the border pen. Converters.ColorConverter is qualified
        /// because System.Drawing, also imported, has its own ColorConverter.
        /// </summary>
        [Category("Appearance")]
        [DisplayName("Color")]
        [Description("Returns/sets the value that determines whether the widget's Color")]
        [TypeConverter(typeof(Converters.ColorConverter))]
        [Editor(typeof(CustomColorEditor), typeof(UITypeEditor))]
        [Browsable(true)]
        [ReadOnly(false)]
        public Color Color { get; set; }

        /// <summary>
        /// Holds a WidgetVisibility value as an integer, which is written into Data and the print
        /// output.
        /// </summary>
        [Category("Appearance")]
        [DisplayName("Visible")]
        [Description("Returns/sets the value that determines whether a widget is visible or hidden")]
        [TypeConverter(typeof(WidgetBoolConverter))]
        [Browsable(true)]
        [ReadOnly(false)]
        public int Visible { get; set; }

        #endregion

        #endregion

    }
}
