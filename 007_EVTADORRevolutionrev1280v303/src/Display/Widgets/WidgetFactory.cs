/*
 * Builds display widgets either fresh from a type with default settings, or from an array of saved
 * field strings. Saved arrays come in two layouts: the current one, indexed through each type's
 * property enum, and a 920-file layout, indexed through the enums whose names end in 920Property
 * or through fixed positions. The three-argument Create chooses between the two layouts. Numbers
 * are read with int.Parse, so a non-numeric field throws FormatException and a short array throws
 * IndexOutOfRangeException, and colors are read with ColorTranslator.FromHtml. An unrecognised
 * type code yields null rather than an exception.
 */
using System.Drawing;

namespace EVTADOR.Revolution.rev1280.v308.Display.Widgets
{
    public static class WidgetFactory
    {
        /// <summary>
        /// Returns a widget with the constructor's defaults at the given point. Any type without a
        /// case, NumericWidget among them, yields null.
        /// </summary>
        public static IWidget Create(WidgetType type, int newWidgetIndex, int screen, Point position)
        {
            switch (type)
            {
                case WidgetType.LabelWidget:
                    return new LabelWidget(newWidgetIndex, screen, position);
                case WidgetType.BargraphWidget:
                    return new BargraphWidget(newWidgetIndex, screen, position);
                case WidgetType.SymbolWidget:
                    return new SymbolWidget(newWidgetIndex, screen, position);
                case WidgetType.BitmapWidget:
                    return new BitmapWidget(newWidgetIndex, screen, position);
                case WidgetType.ScaleWidget:
                    return new ScaleWidget(newWidgetIndex, screen, position);
                case WidgetType.ImageWidget:
                    return new ImageWidget(newWidgetIndex, screen, position);
                case WidgetType.ChartWidget:
                    return new ChartWidget(newWidgetIndex, screen, position);
                case WidgetType.LineWidget:
                    return new LineWidget(newWidgetIndex, screen, position);
				case WidgetType.SoftkeyWidget:
					return new SoftkeyWidget(newWidgetIndex, screen, position);
                default:
                    return null;
            }
        }

        public static IWidget Create(string[] properties, int newWidgetIndex)
        {
            // The type code is read from the WidgetProperty.Type slot and matched as an integer
            // against the WidgetType values. Each reader below then pulls its fields from the
            // positions named by its own enum.
            int widgetType = int.Parse(properties[(int)WidgetProperty.Type]);

            switch (widgetType)
            {
                case (int)WidgetType.ScaleWidget:
                    return CreateScaleWidgetFromExisting(properties, newWidgetIndex);
                case (int)WidgetType.BitmapWidget:
                    return CreateBitmapWidgetFromExisting(properties, newWidgetIndex);
                case (int)WidgetType.BargraphWidget:
                    return CreateBargraphWidgetFromExisting(properties, newWidgetIndex);
                case (int)WidgetType.LabelWidget:
                    return CreateLabelWidgetFromExisting(properties, newWidgetIndex);
                case (int)WidgetType.SymbolWidget:
                    return CreateSymbolWidgetFromExisting(properties, newWidgetIndex);
                case (int)WidgetType.ImageWidget:
                    return CreateImageWidgetFromExisting(properties, newWidgetIndex);
                case (int)WidgetType.ChartWidget:
                    return CreateChartWidgetFromExisting(properties, newWidgetIndex);
                case (int)WidgetType.LineWidget:
                    return CreateLineWidgetFromExisting(properties, newWidgetIndex);
                case (int)WidgetType.SoftkeyWidget:
                    return CreateSoftkeyWidgetFromExisting(properties, newWidgetIndex);
                default:
                    return null;
            }
        }

        public static IWidget Create(string[] properties, int newWidgetIndex, bool loadFrom920File)
        {
            int widgetType = int.Parse(properties[(int)WidgetProperty.Type]);
            
            // NumericWidget rows take the 920 path even when loadFrom920File is false. Every other
            // type in a current-layout file goes to the two-argument Create.
            if (!loadFrom920File && widgetType != (int)WidgetType.NumericWidget)
                return Create(properties, newWidgetIndex);
            
            switch (widgetType)
            {
                case (int)WidgetType.ScaleWidget:
                    return CreateScaleWidgetFrom920(properties, newWidgetIndex);
                case (int)WidgetType.BitmapWidget:
                    return CreateBitmapWidgetFrom920(properties, newWidgetIndex);
                case (int)WidgetType.BargraphWidget:
                    return CreateBargraphWidgetFrom920(properties, newWidgetIndex);
                case (int)WidgetType.LabelWidget:
                    return CreateLabelWidgetFrom920(properties, newWidgetIndex);
                case (int)WidgetType.NumericWidget:  //legacy position for widget numbers
                    return CreateLabelWidgetFrom920NumericWidget(properties, newWidgetIndex);
                case (int)WidgetType.SymbolWidget:
                    return CreateSymbolWidgetFrom920(properties, newWidgetIndex);
                case (int)WidgetType.ImageWidget:
                    // Image, chart, line and softkey rows use the current-layout readers even in
                    // 920 files.
                    return CreateImageWidgetFromExisting(properties, newWidgetIndex);
                case (int)WidgetType.ChartWidget:
                    return CreateChartWidgetFromExisting(properties, newWidgetIndex);
                case (int)WidgetType.LineWidget:
                    return CreateLineWidgetFromExisting(properties, newWidgetIndex);
                case (int)WidgetType.SoftkeyWidget:
                    return CreateSoftkeyWidgetFromExisting(properties, newWidgetIndex);
                default:
                    return null;
            }
        }

        private static IWidget CreateChartWidgetFromExisting(string[] properties, int newWidgetIndex)
        {
            // Screen and top-left come from the array for the constructor. Size, visibility and
            // chart style are then set in the object initialiser, after construction and in the
            // order written.
            return new ChartWidget(newWidgetIndex, int.Parse(properties[(int)ChartProperty.Screen]), new Point(int.Parse(properties[(int)ChartProperty.Left]), int.Parse(properties[(int)ChartProperty.Top])))
                       {
                           Width = int.Parse(properties[(int)ChartProperty.Width]),
                           Height = int.Parse(properties[(int)ChartProperty.Height]),
                           Visible = int.Parse(properties[(int)ChartProperty.Visible]),
                           ChartStyle = int.Parse(properties[(int)ChartProperty.Style])
                       };
        }
        
        private static IWidget CreateImageWidgetFromExisting(string[] properties, int newWidgetIndex)
        {
            // The image path is taken as the raw string, and every other field is parsed as an
            // integer.
            return new ImageWidget(newWidgetIndex, int.Parse(properties[(int)ImageProperty.Screen]), new Point(int.Parse(properties[(int)ImageProperty.Left]), int.Parse(properties[(int)ImageProperty.Top])))
                       {
                           Width = int.Parse(properties[(int)ImageProperty.Width]),
                           Height = int.Parse(properties[(int)ImageProperty.Height]),
                           Border = int.Parse(properties[(int)ImageProperty.BorderStyle]),
                           Visible = int.Parse(properties[(int)ImageProperty.Visible]),
                           RefreshTime = int.Parse(properties[(int)ImageProperty.RefreshTime]),
                           Path = properties[(int)ImageProperty.ImagePath],
                       };
        }

        private static IWidget CreateSymbolWidgetFromExisting(string[] properties, int newWidgetIndex)
        {
            // The colour here is parsed as an integer code, not as an HTML colour string as in the
            // label, bar, scale, line and softkey readers.
            return new SymbolWidget(newWidgetIndex, int.Parse(properties[(int)SymbolProperty.Screen]), new Point(int.Parse(properties[(int)SymbolProperty.Left]), int.Parse(properties[(int)SymbolProperty.Top])))
                       {
                           Style = int.Parse(properties[(int)SymbolProperty.SymbolType]),
                           Value = int.Parse(properties[(int)SymbolProperty.ConditionValue]),
                           SymbolColor = int.Parse(properties[(int)SymbolProperty.Color]),
                           DataSource = int.Parse(properties[(int)SymbolProperty.DataSource]),
                           DataField = int.Parse(properties[(int)SymbolProperty.DataField]),
                           DataSubField = int.Parse(properties[(int)SymbolProperty.DataSubField]),
                           Visible = int.Parse(properties[(int)SymbolProperty.Visible]),
                       };
        }

        private static IWidget CreateLabelWidgetFromExisting(string[] properties, int newWidgetIndex)
        {
            // The Caption comes from the Alias slot. The colour comes from an HTML colour string,
            // so both a #RRGGBB value and a known colour name are accepted.
            return new LabelWidget(newWidgetIndex, int.Parse(properties[(int)LabelProperty.Screen]), new Point(int.Parse(properties[(int)LabelProperty.Left]), int.Parse(properties[(int)LabelProperty.Top])))
                       {
                           Width = int.Parse(properties[(int)LabelProperty.Width]),
                           Height = int.Parse(properties[(int)LabelProperty.Height]),
                           Caption = properties[(int)LabelProperty.Alias],
                           Border = int.Parse(properties[(int)LabelProperty.BorderStyle]),
                           Justification = int.Parse(properties[(int)LabelProperty.Justification]),
                           Font = int.Parse(properties[(int)LabelProperty.Font]),
                           Color = ColorTranslator.FromHtml(properties[(int)LabelProperty.Color]),
                           DataSource = int.Parse(properties[(int)LabelProperty.DataSource]),
                           DataField = int.Parse(properties[(int)LabelProperty.DataField]),
                           DataSubField = int.Parse(properties[(int)LabelProperty.DataSubField]),
                           Visible = int.Parse(properties[(int)LabelProperty.Visible]),
                       };
        }

        private static IWidget CreateBargraphWidgetFromExisting(string[] properties, int newWidgetIndex)
        {
            // Reads geometry, border, bar style, graduations, orientation, HTML colour, the three
            // data binding fields and visibility, each from its BarProperty slot.
            return new BargraphWidget(newWidgetIndex, int.Parse(properties[(int)BarProperty.Screen]), new Point(int.Parse(properties[(int)BarProperty.Left]), int.Parse(properties[(int)BarProperty.Top])))
                       {
                           Width = int.Parse(properties[(int)BarProperty.Width]),
                           Height = int.Parse(properties[(int)BarProperty.Height]),
                           Border = int.Parse(properties[(int)BarProperty.BorderStyle]),
                           Style = int.Parse(properties[(int)BarProperty.BarType]),
                           Graduations = int.Parse(properties[(int)BarProperty.MaxGraduations]),
                           Orientation = int.Parse(properties[(int)BarProperty.Orientation]),
                           Color = ColorTranslator.FromHtml(properties[(int)BarProperty.Color]),
                           DataSource = int.Parse(properties[(int)BarProperty.DataSource]),
                           DataField = int.Parse(properties[(int)BarProperty.DataField]),
                           DataSubField = int.Parse(properties[(int)BarProperty.DataSubField]),
                           Visible = int.Parse(properties[(int)BarProperty.Visible])
                       };
        }

        private static IWidget CreateScaleWidgetFrom920(string[] properties, int newWidgetIndex)
        {
            // Uses fixed positions: screen from index 3, X and Size both from index 1, and Y and
            // Displayed both from index 2.
            int displayed = int.Parse(properties[2]);
            
            return new ScaleWidget(newWidgetIndex, int.Parse(properties[3]), new Point(int.Parse(properties[1]), int.Parse(properties[2])))
                       {
                           Size = int.Parse(properties[1]),
                           Displayed = displayed
                       };
        }
        
        private static IWidget CreateSymbolWidgetFrom920(string[] properties, int newWidgetIndex)
        {
            // The 920 Message field becomes the Alias. No colour or condition value is read, so
            // those keep the constructor defaults.
            return new SymbolWidget(newWidgetIndex, int.Parse(properties[(int)Symbol920Property.Screen]), new Point(int.Parse(properties[(int)Symbol920Property.Left]), int.Parse(properties[(int)Symbol920Property.Top])))
                       {
                           Style = int.Parse(properties[(int)Symbol920Property.SymbolType]),
                           Alias = properties[(int)Symbol920Property.Message],
                           DataSource = int.Parse(properties[(int)Symbol920Property.DataSource]),
                           DataField = int.Parse(properties[(int)Symbol920Property.DataField]),
                           DataSubField = int.Parse(properties[(int)Symbol920Property.DataSubField]),
                           Visible = int.Parse(properties[(int)Symbol920Property.Visible])
                       };
        }

        private static IWidget CreateLabelWidgetFrom920NumericWidget(string[] properties, int newWidgetIndex)
        {
            // Turns a legacy numeric widget row into a LabelWidget, passing its font size through
            // LabelWidget.ConvertFontSize.
            return new LabelWidget(newWidgetIndex, int.Parse(properties[(int)NumericProperty.Screen]), new Point(int.Parse(properties[(int)NumericProperty.Left]), int.Parse(properties[(int)NumericProperty.Top])))
                       {
                           Width = int.Parse(properties[(int)NumericProperty.Width]),
                           Height = int.Parse(properties[(int)NumericProperty.Height]),
                           Border = int.Parse(properties[(int)NumericProperty.Height]),
                           Justification = int.Parse(properties[(int)NumericProperty.Justification]),
                           Font = LabelWidget.ConvertFontSize(int.Parse(properties[(int)NumericProperty.FontSize])),
                           Alias = properties[(int)NumericProperty.Alias],
                           DataSource = int.Parse(properties[(int)NumericProperty.DataSource]),
                           DataField = int.Parse(properties[(int)NumericProperty.DataField]),
                           DataSubField = int.Parse(properties[(int)NumericProperty.DataSubField]),
                           Visible = int.Parse(properties[(int)NumericProperty.Visible]),
                       };
        }
        
        private static IWidget CreateLabelWidgetFrom920(string[] properties, int newWidgetIndex)
        {
            // When the data source is 1, the sub-field slot is overwritten with "9" in the
            // caller's own array before it is parsed. The widget gets sub-field 9, and the caller
            // sees the changed array.
            if (int.Parse(properties[(int)Label920Property.DataSource]) == 1)
                properties[(int)Label920Property.DataSubField] = "9";

            // No height is read for 920 labels, so the constructor's height stays, and the colour
            // is always set to black.
            return new LabelWidget(newWidgetIndex, int.Parse(properties[(int)Label920Property.Screen]), new Point(int.Parse(properties[(int)Label920Property.Left]), int.Parse(properties[(int)Label920Property.Top])))
                       {
                           Width = int.Parse(properties[(int)Label920Property.Width]),
                           Caption = properties[(int)Label920Property.Message],
                           Border = int.Parse(properties[(int)Label920Property.BorderStyle]),
                           Justification = int.Parse(properties[(int)Label920Property.Justification]),
                           Font =  LabelWidget.ConvertFontSize(int.Parse(properties[(int)Label920Property.FontSize])),
                           Alias = properties[(int)Label920Property.Alias],
                           DataSource = int.Parse(properties[(int)Label920Property.DataSource]),
                           DataField = int.Parse(properties[(int)Label920Property.DataField]),
                           DataSubField = int.Parse(properties[(int)Label920Property.DataSubField]),
                           Visible = int.Parse(properties[(int)Label920Property.Visible]),
                           Color = Color.Black,
                       };
        }
        
        private static IWidget CreateBargraphWidgetFrom920(string[] properties, int newWidgetIndex)
        {
            // Unlike the current layout, no colour is read, and the Alias is taken from its 920
            // slot.
            return new BargraphWidget(newWidgetIndex, int.Parse(properties[(int)Bar920Property.Screen]), new Point(int.Parse(properties[(int)Bar920Property.Left]), int.Parse(properties[(int)Bar920Property.Top])))
                       {
                           Width = int.Parse(properties[(int)Bar920Property.Width]),
                           Height = int.Parse(properties[(int)Bar920Property.Height]),
                           Border = int.Parse(properties[(int)Bar920Property.BorderStyle]),
                           Style = int.Parse(properties[(int)Bar920Property.BarType]),
                           Graduations = int.Parse(properties[(int)Bar920Property.MaxGraduations]),
                           Orientation = int.Parse(properties[(int)Bar920Property.Orientation]),
                           Alias = properties[(int)Bar920Property.Alias],
                           DataSource = int.Parse(properties[(int)Bar920Property.DataSource]),
                           DataField = int.Parse(properties[(int)Bar920Property.DataField]),
                           DataSubField = int.Parse(properties[(int)Bar920Property.DataSubField]),
                           Visible = int.Parse(properties[(int)Bar920Property.Visible])
                       };
        }
        
        private static IWidget CreateBitmapWidgetFromExisting(string[] properties, int newWidgetIndex)
        {
            // Reads geometry, border, bitmap style and visibility, and nothing else.
            return new BitmapWidget(newWidgetIndex, int.Parse(properties[(int)BitmapProperty.Screen]), new Point(int.Parse(properties[(int)BitmapProperty.Left]), int.Parse(properties[(int)BitmapProperty.Top])))
                       {
                           Width = int.Parse(properties[(int)BitmapProperty.Width]),
                           Height = int.Parse(properties[(int)BitmapProperty.Height]),
                           Border = int.Parse(properties[(int)BitmapProperty.BorderStyle]),
                           Style = int.Parse(properties[(int)BitmapProperty.BitmapType]),
                           Visible = int.Parse(properties[(int)BitmapProperty.Visible]),
                       };
        }
        
        private static IWidget CreateBitmapWidgetFrom920(string[] properties, int newWidgetIndex)
        {
            // Style starts at 2, and the 920 active-image code below may replace it.
            var baseBitmap = new BitmapWidget(newWidgetIndex, int.Parse(properties[(int)Bitmap920Property.Screen]), new Point(int.Parse(properties[(int)Bitmap920Property.Left]), int.Parse(properties[(int)Bitmap920Property.Top])))
                                 {
                                     Width = int.Parse(properties[(int)Bitmap920Property.Width]),
                                     Height = int.Parse(properties[(int)Bitmap920Property.Height]),
                                     Border = int.Parse(properties[(int)Bitmap920Property.BorderStyle]),
                                     Style = 2,
                                     Alias = properties[(int)Bitmap920Property.Alias],
                                     Visible = int.Parse(properties[(int)Bitmap920Property.Visible])
                                 };
            // Active image 3 becomes style 1 and active image 1 becomes style 3. Any other code
            // keeps style 2.
            int activeImage = int.Parse(properties[(int)Bitmap920Property.ActiveImage]);
            switch (activeImage)
            {
                case 3:
                    {
                        baseBitmap.Style = 1;
                        break;
                    }
                case 1:
                    {
                        baseBitmap.Style = 3;
                        break;
                    }
            }
            return baseBitmap;
        }
        
        private static IWidget CreateScaleWidgetFromExisting(string[] properties, int newWidgetIndex)
        {
            // Size comes from the Width slot and Displayed from the Resolution slot, and both
            // colours are HTML colour strings.
            return new ScaleWidget(newWidgetIndex, int.Parse(properties[(int)ScaleProperty.Screen]), new Point(int.Parse(properties[(int)ScaleProperty.Left]), int.Parse(properties[(int)ScaleProperty.Top])))
                       {
                           Size = int.Parse(properties[(int)ScaleProperty.Width]),
                           Displayed = int.Parse(properties[(int)ScaleProperty.Resolution]),
                           Color = ColorTranslator.FromHtml(properties[(int)ScaleProperty.ForegroundColor]),
                           BackgroundColor = ColorTranslator.FromHtml(properties[(int)ScaleProperty.BackgroundColor])
                       };
        }

        private static IWidget CreateLineWidgetFromExisting(string[] properties, int index)
        {
            // The index parameter plays the same role as newWidgetIndex in the other readers.
            return new LineWidget(index, int.Parse(properties[(int)LineProperty.Screen]), new Point(int.Parse(properties[(int)LineProperty.Left]), int.Parse(properties[(int)LineProperty.Top])))
                       {
                           Orientation = int.Parse(properties[(int)LineProperty.Orientation]),
                           Width = int.Parse(properties[(int)LineProperty.Width]),
                           Height = int.Parse(properties[(int)LineProperty.Height]),
                           Visible = int.Parse(properties[(int)LineProperty.Visible]),
                           Color = ColorTranslator.FromHtml(properties[(int)LineProperty.Color])
                       };
        }

        private static IWidget CreateSoftkeyWidgetFromExisting(string[] properties, int newWidgetIndex)
        {
            // Only visibility, both colours and orientation are read, so position comes from the
            // constructor arguments and size keeps the constructor defaults.
            return new SoftkeyWidget(newWidgetIndex, int.Parse(properties[(int)SoftkeyProperty.Screen]), new Point(int.Parse(properties[(int)SoftkeyProperty.Left]), int.Parse(properties[(int)SoftkeyProperty.Top])))
            {
                Visible = int.Parse(properties[(int)SoftkeyProperty.Visible]),
                Color = ColorTranslator.FromHtml(properties[(int)SoftkeyProperty.Color]),
                BackgroundColor = ColorTranslator.FromHtml(properties[(int)SoftkeyProperty.BackgroundColor]),
                Orientation = int.Parse(properties[(int)SoftkeyProperty.Orientation])
            };
        }
    }
}
