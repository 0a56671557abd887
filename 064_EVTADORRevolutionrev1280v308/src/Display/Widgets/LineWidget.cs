/*
 * Defines a straight-line widget for the display editor. Orientation 1 draws it horizontally, and
 * any other value draws it vertically. Orientation pins one side to 1: the Height and Width
 * overrides force that side to 1 and mark it read-only in the property grid, and the Orientation
 * setter swaps the two sides whenever it changes. The line is drawn along the top or left edge of
 * DrawBounds, printed as text, and written out as nine comma-separated values.
 * SaveSharedProperties copies one differing property per call.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Text;
using EVTADOR.Revolution.rev1280.v308.Display.Widgets.Converters;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev1280.v308.Display.Widgets
{
    public class LineWidget : ResizableWidget, IAlias
    {
        /// <summary>
        /// The *_INDEX values are zero-based positions in WidgetCommandOutput. Type, Left, Top,
        /// Width and Height fill positions 0 to 4, followed by Orientation at 5, Visible at 6,
        /// Color at 7 and Screen at 8.
        /// </summary>
        public const int WIDGET_TYPE = 10;
        public const int ORIENTATION_INDEX = 5;
        public const int VISIBLE_INDEX = 6;
        public const int COLOR_INDEX = 7;
        public const int SCREEN_INDEX = 8;

        /// <summary>
        /// A width of 80 and a height of 1 match the initial horizontal orientation.
        /// </summary>
        public const int DEFAULT_HEIGHT = 1;
        public const int DEFAULT_WIDTH = 80;

        private string m_alias;
        /// <summary>
        /// Initialised at declaration, so the Height and Width overrides already see a horizontal
        /// line before the constructor body runs.
        /// </summary>
        private int m_orientation = 1;

        public LineWidget(int index, int screen, Point position)
            : base(index, screen, position, DEFAULT_WIDTH, DEFAULT_HEIGHT)
        {
            // The Alias setter keeps at most 8 characters, so index 1234567 gives "line1234".
            Alias = String.Format(@"line{0}", index);
            Color = Color.Black;
            Visible = 1;
        }

        [Browsable(true)]
        [ReadOnly(true)]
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

        #region ICloneable Members

        /// <summary>
        /// Orientation is assigned first, while the new line is still horizontal. For a vertical
        /// source, this swaps the fresh 80 by 1 line to 1 by 80; Height is then copied and Width is
        /// forced to 1. For a horizontal source, Height is forced to 1 and Width is copied.
        /// </summary>
        public override object Clone()
        {
            return new LineWidget(Index, Screen, Position)
            {
                Orientation = Orientation,
                Height = Height,
                Width = Width,
                Color = Color,
                Visible = Visible
            };
        }

        #endregion

        #region Implement IPrintable Interface

        /// <summary>
        /// Uses the same "Widget #n Name: value" line format as the label, with Orientation as the
        /// last entry.
        /// </summary>
        public override string GetPrintData(IPrintController pc)
        {
            var outputData = new StringBuilder();
            outputData.AppendFormat("Widget #{0} Type{1} {3}{2}", Index, ": ", Environment.NewLine, "Line");
            outputData.AppendFormat("Widget #{0} Alias{1} {3}{2}", Index, ": ", Environment.NewLine, Alias);
            outputData.AppendFormat("Widget #{0} Screen{1} {3}{2}", Index, ": ", Environment.NewLine, Screen);
            outputData.AppendFormat("Widget #{0} Left{1} {3}{2}", Index, ": ", Environment.NewLine, Left);
            outputData.AppendFormat("Widget #{0} Top{1} {3}{2}", Index, ": ", Environment.NewLine, Top);
            outputData.AppendFormat("Widget #{0} Height{1} {3}{2}", Index, ": ", Environment.NewLine, Height);
            outputData.AppendFormat("Widget #{0} Width{1} {3}{2}", Index, ": ", Environment.NewLine, Width);
            outputData.AppendFormat("Widget #{0} Color{1} {3}{2}", Index, ": ", Environment.NewLine, ColorTranslator.ToHtml(Color));
            outputData.AppendFormat("Widget #{0} Visible{1} {3}{2}", Index, ": ", Environment.NewLine, Visible);
            outputData.AppendFormat("Widget #{0} Orientation{1} {3}{2}", Index, ": ", Environment.NewLine, Orientation);
            outputData.Append(Environment.NewLine);
            return outputData.ToString();
        }

        #endregion

        #region IWidget Members

        public override WidgetType Type
        {
            get { return WidgetType.LineWidget; }
        }

        public override string WidgetCommandOutput
        {
            get
            {
                // Nine values, with no comma after the final Screen value.
                return String.Format(@"{0},{1},{2},{3},{4},{5},{6},{7},{8}",
                    WIDGET_TYPE,
                    Left,
                    Top,
                    Width,
                    Height,
                    Orientation,
                    Visible,
                    ColorTranslator.ToHtml(Color),
                    Screen);
            }
        }

        #endregion

        /// <summary>
        /// Draws with a 2-pixel pen starting at the top-left corner of DrawBounds. It runs along
        /// the top edge for Orientation 1 and down the left edge for any other value.
        /// </summary>
        protected override void DrawWidget(Graphics graphics)
        {
            using (var pen = new Pen(Color, 2))
            {
                if (Orientation == 1)
                {
                    //Horizontal
                    graphics.DrawLine(pen, DrawBounds.Left, DrawBounds.Top, (DrawBounds.Left + DrawBounds.Width), DrawBounds.Top);
                }
                else
                {
                    //Vertical
                    graphics.DrawLine(pen, DrawBounds.Left, DrawBounds.Top, DrawBounds.Left, (DrawBounds.Top + DrawBounds.Height));
                }
            }
        }

        public override string ToString()
        {
            return String.Format(@"{0} : Line", Alias);
        }

        [Browsable(true)]
        [ReadOnly(false)]
        [Description(@"Sets a value that determines whether the line is displayed horizontally or vertically")]
        [Category("Appearance")]
        [DisplayName(@"Orientation")]
        [TypeConverterAttribute(typeof(OrientationConverter))]
        public int Orientation
        {
            // Acts only on a real change. m_orientation is stored first, so the Height and Width
            // overrides already apply the new rule when they run. Going to 1 moves the old Height
            // into Width and sets Height to 1, so a vertical 1 by 60 line becomes 60 by 1. Any
            // other value moves the old Width into Height and sets Width to 1.
            get { return m_orientation; }
            set
            {
                if (m_orientation != value)
                {
                    m_orientation = value;
                    if (m_orientation == 1)
                    {
                        //Horizontal, swap height and width
                        var height = Height;
                        Height = 1;
                        Width = height;
                    }
                    else
                    {
                        //Vertical, swap height and width
                        var width = Width;
                        Width = 1;
                        Height = width;
                    }
                }
            }
        }

        [Browsable(true)]
        [ReadOnly(false)]
        [Description(@"Returns/sets the value that determines the widget's Color")]
        [Category("Appearance")]
        [DisplayName(@"Color")]
        [Editor(typeof(CustomColorEditor), typeof(UITypeEditor))]
        [TypeConverterAttribute(typeof(Converters.ColorConverter))]
        public Color Color { get; set; }

        [Browsable(true)]
        [ReadOnly(false)]
        [Description(@"Returns/sets the value that determines whether a widget is visible or hidden")]
        [Category("Appearance")]
        [DisplayName(@"Visible")]
        [TypeConverter(typeof(WidgetBoolConverter))]
        public int Visible { get; set; }

        [Browsable(true)]
        [ReadOnly(true)]
        [Description(@"Returns/set the height of a widget")]
        [Category("Position")]
        [DisplayName(@"Height")]
        public override int Height
        {
            get
            {
                return base.Height;
            }
            set
            {
                // On a horizontal line, any value is replaced by 1 and Height is locked in the
                // grid. Otherwise Height is unlocked and the value is kept.
                if (Orientation == 1)
                {
                    SetReadOnly("Height", true);
                    value = 1;
                }
                else
                {
                    SetReadOnly("Height", false);
                }
                base.Height = value;
            }
        }

        [Browsable(true)]
        [ReadOnly(false)]
        [Description(@"Returns/set the width of a widget")]
        [Category("Position")]
        [DisplayName(@"Width")]
        public override int Width
        {
            get
            {
                return base.Width;
            }
            set
            {
                // Mirrors Height: Orientation 2 forces the value to 1 and locks Width. Any other
                // orientation, including values besides 1 and 2, unlocks it.
                if (Orientation == 2)
                {
                    SetReadOnly("Width", true);
                    value = 1;
                }
                else
                {
                    SetReadOnly("Width", false);
                }
                base.Width = value;
            }
        }

        /// <summary>
        /// Copies only the first differing property, checked in the order Left, Top, Orientation,
        /// Visible, Color, Height, Width, then returns. An Orientation copy swaps the sides through
        /// its setter. A Height or Width copy still passes through the overrides, so a Height
        /// copied onto a horizontal line stays 1.
        /// </summary>
        public override void SaveSharedProperties(object sharedProperty, object baseProperty)
        {
            var shared = (LineWidget)sharedProperty;
            var unique = (LineWidget)baseProperty;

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

            if (shared.Orientation != unique.Orientation)
            {
                Orientation = shared.Orientation;
                return;
            }

            if (shared.Visible != unique.Visible)
            {
                Visible = shared.Visible;
                return;
            }

            if (shared.Color != unique.Color)
            {
                Color = shared.Color;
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
            }
        }

        /// <summary>
        /// The line's Alias keeps its declared read-only state. Height and Width share their
        /// read-only state with every line, so it is set again here for this line's orientation.
        /// </summary>
        public override void SetReadOnly(bool value)
        {
            // Orientation 1 locks Height and unlocks Width, 2 does the reverse, and any other
            // value unlocks both.
            SetReadOnly("Height", Orientation == 1);
            SetReadOnly("Width", Orientation == 2);
        }

        /// <summary>
        /// This writes a private field of ReadOnlyAttribute through reflection: "isReadOnly" on
        /// .NET Framework, the IsReadOnly property's backing field on Mono.
        /// </summary>
        private void SetReadOnly(string property, bool value)
        {
            // An unknown property name gives a null descriptor. If neither private field name
            // exists, the ?? yields null. Both cases end in a NullReferenceException.
            var attribs = (ReadOnlyAttribute)TypeDescriptor.GetProperties(GetType())[property].Attributes[typeof(ReadOnlyAttribute)];
            (attribs.GetType().GetField("isReadOnly", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
             ?? attribs.GetType().GetField("<IsReadOnly>k__BackingField", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)).SetValue(attribs, value);
        }
    }
}
