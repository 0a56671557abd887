/*
 * Defines a line widget: a resizable widget drawn as a 2-pixel line along the top edge
 * (horizontal) or the left edge (vertical) of its draw bounds. Orientation 1 means horizontal. The
 * Orientation setter swaps Width and Height when the orientation changes. The overridden Height
 * and Width setters pin the cross dimension to 1 for the current orientation. The same properties
 * feed a comma-separated command line, a labelled print listing and the display string. Because
 * the setters read Orientation, the order in which properties are assigned (as in Clone) decides
 * which values survive.
 */
using System;
using EVTADOR.Revolution.rev1280.v303.Display.Widgets.Converters;
using EVTADOR.Revolution.Interfaces;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Text;

namespace EVTADOR.Revolution.rev1280.v303.Display.Widgets
{
	public class LineWidget : ResizableWidget, IAlias
	{
	    /// <summary>
	    /// The *_INDEX constants here, together with WIDTH_INDEX (3) and HEIGHT_INDEX (4) from
	    /// ResizableWidget, match the field positions written by WidgetCommandOutput, where field 0
	    /// is WIDGET_TYPE.
	    /// </summary>
	    public const int WIDGET_TYPE = 10;
		public const int ORIENTATION_INDEX = 5;
		public const int VISIBLE_INDEX = 6;
		public const int COLOR_INDEX = 7;
		public const int SCREEN_INDEX = 8;
		/// <summary>
		/// Default size passed to the base constructor, 80 wide by 1 high, which fits the initial
		/// horizontal orientation.
		/// </summary>
		public const int DEFAULT_HEIGHT = 1;
		public const int DEFAULT_WIDTH = 80;
        private string m_alias = string.Empty;
        /// <summary>
        /// 1 is horizontal. DrawWidget and the Height setter test for 1, while the Width setter
        /// treats 2 as vertical.
        /// </summary>
        private int m_orientation = 1;

		public LineWidget(int index, int screen, Point position) : base(index, screen, position, DEFAULT_WIDTH, DEFAULT_HEIGHT)
		{
			// The default alias is "line" plus the index, so index 3 gives "line3". Longer results
			// are cut to 8 characters by the setter.
			Alias = string.Format("line{0}", index);
			Color = Color.Black;
			Visible = 1;
		}

        [Browsable(true), ReadOnly(false)]
        [Description("Sets the name used in code used to identify the widget")]
        [Category("\t")]
        [DisplayName("(Alias)")]
        public string Alias
        {
            get { return m_alias; }
            set
            {
                // Aliases longer than 8 characters are truncated, not rejected, so "line123456"
                // becomes "line1234". A null value throws, because Length is read first.
                if (value.Length > 8)
                {
                    value = value.Substring(0, 8);
                }
                m_alias = value;
            }
        }

        public override object Clone()
        {
            // Orientation is set first in the initializer, so Height and Width are applied
            // under the rule of the copied orientation rather than the default horizontal one.
            return new LineWidget(Index, Screen, Position)
            {
                Orientation = this.Orientation,
                Height = this.Height,
                Width = this.Width,
                Color = this.Color,
                Visible = this.Visible
            };
        }

		public override string GetPrintData(IPrintController pc)
		{
			StringBuilder builder = new StringBuilder();

			// Arguments are passed as index, separator, newline, value, but the format writes {3}
			// before {2}. Each row therefore reads, for example, "Widget #3 Type: Line" followed
			// by a newline.
			builder.AppendFormat("Widget #{0} Type{1} {3}{2}", Index, ": ", System.Environment.NewLine, "Line");
			builder.AppendFormat("Widget #{0} Alias{1} {3}{2}", Index, ": ", System.Environment.NewLine, this.Alias);
			builder.AppendFormat("Widget #{0} Screen{1} {3}{2}", Index, ": ", System.Environment.NewLine, this.Screen);
			builder.AppendFormat("Widget #{0} Left{1} {3}{2}", Index, ": ", System.Environment.NewLine, this.Left);
			builder.AppendFormat("Widget #{0} Top{1} {3}{2}", Index, ": ", System.Environment.NewLine, this.Top);
			builder.AppendFormat("Widget #{0} Height{1} {3}{2}", Index, ": ", System.Environment.NewLine, this.Height);
			builder.AppendFormat("Widget #{0} Width{1} {3}{2}", Index, ": ", System.Environment.NewLine, this.Width);
			builder.AppendFormat("Widget #{0} Color{1} {3}{2}", Index, ": ", System.Environment.NewLine, ColorTranslator.ToHtml(this.Color));
			builder.AppendFormat("Widget #{0} Visible{1} {3}{2}", Index, ": ", System.Environment.NewLine, this.Visible);
			builder.AppendFormat("Widget #{0} Orientation{1} {3}{2}", Index, ": ", System.Environment.NewLine, this.Orientation);
		    // A trailing blank line ends this widget's block of rows.
		    builder.Append(Environment.NewLine);

            return builder.ToString();
		}

	    public override WidgetType Type
	    {
	        get { return WidgetType.LineWidget; }
	    }

		public override string WidgetCommandOutput
		{
			get
			{
			    // Field order must stay in step with the index constants: type, left, top, width,
			    // height, orientation, visible, color as an HTML color string, screen.
			    return String.Format("{0},{1},{2},{3},{4},{5},{6},{7},{8}", 
                    WIDGET_TYPE, Left, Top, Width, Height, Orientation, Visible, ColorTranslator.ToHtml(this.Color), Screen);
			}
		}

	    protected override void DrawWidget(Graphics graphics)
		{
			using (Pen pen = new Pen(this.Color, 2.0f))
			{
				// Only 1 draws horizontally. Every other orientation value draws a vertical line
				// from the top-left corner downward.
				if (this.Orientation == 1)
				{
					graphics.DrawLine(pen, this.DrawBounds.Left, this.DrawBounds.Top, this.DrawBounds.Left + this.DrawBounds.Width, this.DrawBounds.Top);
				}
				else
				{
					graphics.DrawLine(pen, this.DrawBounds.Left, this.DrawBounds.Top, this.DrawBounds.Left, this.DrawBounds.Top + this.DrawBounds.Height);
				}
			}
		}

		public override string ToString()
		{
			return string.Format("{0} : Line", Alias);
		}

		[Browsable(true)]
		[ReadOnly(false)]
		[Description("Sets a value that determines whether the line is displayed horizontally or vertically")]
		[Category("Appearance")]
		[DisplayName("Orientation")]
		[TypeConverter(typeof(OrientationConverter))]
		public int Orientation
		{
		    get { return m_orientation; }
            set
            {
                // Assigning the current value does nothing, so the dimensions are swapped only on
                // a real change.
                if (m_orientation != value)
                {
                    // The field is updated before the swap so that the Height and Width setters
                    // apply the new orientation's rule. For example, switching an 80x1 horizontal
                    // line to 2 sets Width to 1 and Height to 80. A width of 384 or more fails the
                    // Height range check, and the height then keeps its old value.
                    m_orientation = value;
                    // When switching to horizontal, the old height becomes the width and the
                    // height collapses to 1.
                    if (m_orientation == 1)
                    {
                        int height = this.Height;
                        this.Height = 1;
                        this.Width = height;
                    }
                    else
                    {
                        int width = this.Width;
                        this.Width = 1;
                        this.Height = width;
                    }
                }
            } 
		}

		[Browsable(true)]
		[ReadOnly(false)]
		[Description("Returns/sets the value that determines the widget's Color")]
		[Category("Appearance")]
		[DisplayName("Color")]
		[TypeConverter(typeof(Converters.ColorConverter))]
        [Editor(typeof(CustomColorEditor), typeof(UITypeEditor))]
        public Color Color { get; set; }

        [Browsable(true)]
        [ReadOnly(false)]
        [Description("Returns/sets the value that determines whether a widget is visible or hidden")]
        [Category("Appearance")]
        [DisplayName("Visible")]
        [TypeConverter(typeof(WidgetBoolConverter))]
        public int Visible { get; set; }

        [Browsable(true)]
        [ReadOnly(false)]
        [Description("Returns/set the height of a widget")]
        [Category("Position")]
        [DisplayName("Height")]
        public override int Height 
        {
            get
            {
                return base.Height;
            }
            set
            {
                // Values outside 1–383 are ignored silently, and the base setter applies the same
                // range again. In horizontal mode any accepted value is replaced by 1.
                if (value > 0 && value < 384)
                {
                    if (Orientation == 1)
                    {
                        value = 1;
                    }
                    base.Height = value;
                }
            }
        }

        [Browsable(true)]
        [ReadOnly(false)]
        [Description("Returns/set the width of a widget")]
        [Category("Position")]
        [DisplayName("Width")]
        public override int Width
        {
            get
            {
                return base.Width;
            }
            set
            {
                // Accepts 1–799 and ignores anything else. When vertical (2), every accepted value
                // becomes 1, so a vertical line stays one pixel wide.
                if (value > 0 && value <= 799)
                {
                    if (Orientation == 2)
                    {
                        value = 1;
                    }
                    base.Width = value;
                }
            }
        }
	}
}
