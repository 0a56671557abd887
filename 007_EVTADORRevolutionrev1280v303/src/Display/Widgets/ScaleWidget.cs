/*
 * Defines a scale widget whose dimensions come only from a size code. Setting Size stores the
 * code, and SetSize applies the preset width and height. The static GetSize returns the same table
 * to callers without an instance. It derives from WidgetBase, not ResizableWidget, so it has no
 * mouse resize anchors. It produces a comma-separated command line, a labelled print listing, and
 * a drawing of a filled box with a centered caption and top and bottom border lines.
 */
using System;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev1280.v303.Display.Widgets.Converters;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Text;

namespace EVTADOR.Revolution.rev1280.v303.Display.Widgets
{
	public class ScaleWidget : WidgetBase
	{
		/// <summary>
		/// SIZE_INDEX through BACKCOLOR_INDEX match the field positions written by
		/// WidgetCommandOutput.
		/// </summary>
		public const int WIDGET_PROPERTIES_COUNT = 6;
		public const int SIZE_INDEX = 3;
		public const int DISPLAYED_INDEX = 4;
		public const int SCREEN_INDEX = 5;
		public const int COLOR_INDEX = 6;
		public const int BACKCOLOR_INDEX = 7;
        /// <summary>
        /// Positions in a separate four-field layout of index, size, display and screen.
        /// </summary>
        public const int WIDGET_PROPERTIES_920_COUNT = 4;
        public const int INDEX_920 = 0;
        public const int SIZE_INDEX_920 = 1;
        public const int DISPLAY_INDEX_920 = 2;
        public const int SCREEN_INDEX_920 = 3;
		/// <summary>
		/// The default size equals preset 4, which is the initial size code.
		/// </summary>
		private const int DEFAULT_WIDTH = 400;
		private const int DEFAULT_HEIGHT = 98;
        public const int WIDGET_TYPE = 1;

		private int m_size;

        public ScaleWidget(int index, int screen, Point position) : base(index, screen, position, DEFAULT_WIDTH, DEFAULT_HEIGHT)
		{
			// Set on the field rather than through Size, so SetSize is skipped. The base already
			// received 400x98, which is preset 4.
			m_size = 4;
            Displayed = 1;
            Color = DisplayConstants.DarkGray;
            BackgroundColor = DisplayConstants.EditorBackground;
		}

        public override object Clone()
        {
            // Assigning Size runs SetSize, so the clone's width and height come from the preset
            // rather than being copied. For a code outside 1–7 the clone keeps the default 400x98.
            return new ScaleWidget(Index, Screen, Position)
            {
                Size = m_size,
                Color = this.Color,
                BackgroundColor = this.BackgroundColor,
                Displayed = this.Displayed
            };
        }

		[Browsable(false), ReadOnly(true)]
		public override string WidgetCommandOutput
		{
			get
			{
				// Fields 0 and 4 are the literal 1 (field 0 equals WIDGET_TYPE), and field 4 stays
				// 1 whatever Displayed holds. For example, left 10, top 20, size 4 on screen 0
				// gives "1,10,20,4,1,0," followed by the two HTML color strings.
				string cmdline = string.Format("{0},{1},{2},{3},", 1, Left, Top, m_size);
				cmdline += string.Format("{0},{1},{2},{3}", 1, Screen, ColorTranslator.ToHtml(this.Color), ColorTranslator.ToHtml(this.BackgroundColor));
				return cmdline;
			}
		}

        [Browsable(false), ReadOnly(true)]
	    public override WidgetType Type
        {
            get
            {
                return WidgetType.ScaleWidget;
            }
        }

        public override string GetPrintData(IPrintController pc)
        {
            StringBuilder builder = new StringBuilder();

		    builder.AppendFormat("Widget #{0} Type{1} {3}{2}", Index, ": ", System.Environment.NewLine, "Scale");
		    builder.AppendFormat("Widget #{0} Screen{1} {3}{2}", Index, ": ", System.Environment.NewLine, this.Screen);
		    builder.AppendFormat("Widget #{0} Left{1} {3}{2}", Index, ": ", System.Environment.NewLine, this.Left);
		    builder.AppendFormat("Widget #{0} Top{1} {3}{2}", Index, ": ", System.Environment.NewLine, this.Top);
		    builder.AppendFormat("Widget #{0} Color{1} {3}{2}", Index, ": ", System.Environment.NewLine, ColorTranslator.ToHtml(this.Color));
		    builder.AppendFormat("Widget #{0} Background Color{1} {3}{2}", Index, ": ", System.Environment.NewLine, ColorTranslator.ToHtml(this.BackgroundColor));
		    builder.AppendFormat("Widget #{0} Displayed{1} {3}{2}", Index, ": ", System.Environment.NewLine, this.Displayed);
		    builder.AppendFormat("Widget #{0} Size{1} {3}{2}", Index, ": ", System.Environment.NewLine, Size);
            builder.Append(Environment.NewLine);

            return builder.ToString();
		}

		/// <summary>
		/// Codes 1–6 map to their presets. Any code of 7 or more returns 700x143, and 0 or a
		/// negative code falls back to the size-1 preset, 260x65.
		/// </summary>
		public static Size GetSize(int size)
		{
			switch (size)
			{
				case 1: return new Size(260, 65);
				case 2: return new Size(270, 73);
				case 3: return new Size(340, 84);
				case 4: return new Size(DEFAULT_WIDTH, DEFAULT_HEIGHT);
				case 5: return new Size(470, 105);
				case 6: return new Size(560, 119);
				default:
					if (size >= 1)
					{
						return new Size(700, 143);
					}
					return new Size(260, 65);
			}
		}

		/// <summary>
		/// Unlike GetSize, this leaves the current width and height unchanged for codes outside
		/// 1–7.
		/// </summary>
		private void SetSize()
		{
			switch (m_size)
			{
				case 1:
					Width = 260;
					Height = 65;
					break;
				case 2:
					Width = 270;
					Height = 73;
					break;
				case 3:
					Width = 340;
					Height = 84;
					break;
				case 4:
					Width = DEFAULT_WIDTH;
					Height = DEFAULT_HEIGHT;
					break;
				case 5:
					Width = 470;
					Height = 105;
					break;
				case 6:
					Width = 560;
					Height = 119;
					break;
				case 7:
					Width = 700;
					Height = 143;
					break;
			}
		}

		protected override void DrawWidget(Graphics graphics)
		{
			// The background fills the whole draw bounds before the caption is drawn, so the text
			// sits on top.
			graphics.FillRectangle(new SolidBrush(this.BackgroundColor), this.DrawBounds);
			using (SolidBrush brush = new SolidBrush(this.Color))
			{
				using (var format = new StringFormat(StringFormatFlags.NoWrap))
				{
					format.Alignment = StringAlignment.Center;
					format.LineAlignment = StringAlignment.Center;
					graphics.DrawString(string.Format("Scale Widget {0}", Index), new Font("Droid Sans", 14.0f), brush, this.DrawBounds, format);
                    using (var darkGhost = new SolidBrush(DisplayConstants.DarkDarkGray))
                    {
                        using (
                            var topBorder = new Pen(darkGhost, 3.0f)
                            )
                        {
                            // The border lines use Width and Height rather than the draw bounds'
                            // size and are drawn at the top edge and at Top + Height.
                            graphics.DrawLine(topBorder, DrawBounds.Left, DrawBounds.Top, DrawBounds.Left + Width,
                                              DrawBounds.Top);
                            graphics.DrawLine(topBorder, DrawBounds.Left, DrawBounds.Top + Height,
                                              DrawBounds.Left + Width, DrawBounds.Top + Height);
                        }
                    }
				}
			}
		}

		public override string ToString()
		{
			return string.Format("Scale: {0}", Index);
		}

		[Browsable(true), ReadOnly(false)]
		[Description("Sets the size for the widget")]
		[Category("Appearance")]
		[DisplayName("Size")]
		[TypeConverter(typeof(ScaleSizeConverter))]
		public int Size
		{
			get { return m_size; }	
			// Any integer is stored, even one with no preset in SetSize. It is written as-is to
			// the command output and the print listing.
			set
			{ 
				m_size = value;
				SetSize();
			} 
		}

        /// <summary>
        /// Hidden from the property grid. It appears in the print listing and is copied by Clone.
        /// </summary>
        [Browsable(false), ReadOnly(true)]
        public int Displayed { get; set; }

        [Browsable(true), ReadOnly(false)]
        [Description("Sets the Foreground Color for the widget")]
        [Category("Appearance")]
        [DisplayName("Foreground Color")]
        [TypeConverter(typeof(Converters.ColorConverter))]
        [Editor(typeof(CustomColorEditor), typeof(UITypeEditor))]
        public Color Color { get; set; }

	    [Browsable(true), ReadOnly(false)]
        [Description("Sets the Background Color for the widget")]
        [Category("Appearance")]
        [DisplayName("Background Color")]
        [TypeConverter(typeof(Converters.ColorConverter))]
        [Editor(typeof(CustomColorEditor), typeof(UITypeEditor))]
        public Color BackgroundColor { get; set; }
	}
}
