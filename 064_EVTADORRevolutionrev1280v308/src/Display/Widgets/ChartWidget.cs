/*
 * Models a chart on a device screen for the designer. It holds position, size, visibility, chart
 * style, screen and a short alias, shows them in the property grid and writes them as one
 * comma-separated firmware command. The constructor sets defaults from the index, and Clone copies
 * the editable values over those defaults. SaveSharedProperties copies one changed value from an
 * edited widget.
 */
namespace EVTADOR.Revolution.rev1280.v308.Display.Widgets {
	using System;
	using System.ComponentModel;
	using System.ComponentModel.DataAnnotations;
	using System.Drawing;
	using System.Drawing.Design;
	using System.Windows.Forms;
	using EVTADOR.Revolution.rev1280.v308.Properties;
	using EVTADOR.Revolution.Interfaces;
	using EVTADOR.Revolution.rev1280.v308.Display.Widgets.Converters;

	public class ChartWidget : ResizableWidget, IAlias
	{
		#region variables
		/// <summary>
		/// Field positions in WidgetCommandOutput: 0 is this type code, 1 to 4 are Left, Top, Width
		/// and Height, and these constants name the rest, so the format string must keep the same
		/// order.
		/// </summary>
		public const int WIDGET_TYPE = 8;
		public const int VISIBLE_INDEX = 5;
		public const int CHART_STYLE_INDEX = 6;
		public const int SCREEN_INDEX = 7;
		public const int ALIAS_INDEX = 8;

		private string m_alias;

		const int DEFAULT_HEIGHT = 100;
		const int DEFAULT_WIDTH = 100;
		#endregion

		#region constructors
		public ChartWidget(int index, int screen, Point position)
			: base(index, screen, position, DEFAULT_WIDTH, DEFAULT_HEIGHT)
		{
			// The Alias setter cuts the name to 8 characters, so a large index loses digits: index
			// 123456 gives cht123456, stored as cht12345.
			Alias = string.Format("cht{0}", index);
			Visible = (int)ChartWidgetVisible.Visible;
			ChartStyle = (int)ChartWidgetChartStyle.Line;
		}
		#endregion
		
		#region properties

		/// <summary>
		/// Sets the name used in code used to identify the widget
		/// </summary>
		/// <value>
		/// The alias.
		/// </value>
		[Browsable(true), ReadOnly(false), 
		Description("Sets the name used in code used to identify the widget"),
		Category("\t"), 
		DisplayName("(Alias)")
		]
		public string Alias
		{
			get { return m_alias; }
			set 
			{ 
				// Longer names are truncated rather than rejected, e.g. chartMain1 becomes
				// chartMai; a null value throws here because Length is read first.
				if (value.Length > 8)
				{
					value = value.Substring(0, 8);
				}
				
				m_alias = value;
			}
		}

		/// <summary>
		/// Gets the Widget Type
		/// </summary>
		/// <value>
		/// The type of the widget.
		/// </value>
		[Browsable(false), ReadOnly(true)]
		public override WidgetType Type
		{
			get { return WidgetType.ChartWidget; }
		}

		/// <summary>
		/// Returns a string that will be sent to the firmware when it is built to the device.
		/// </summary>
		[Browsable(false), ReadOnly(true)]
		public override string WidgetCommandOutput
		{
			get
			{
				// Nine fields in index-constant order: with Left 10, Top 20, the default 100 by
				// 100 size, screen 0 and alias cht3, the line is 8,10,20,100,100, then Visible and
				// ChartStyle, then 0,cht3.
				return string.Format("{0},{1},{2},{3},{4},{5},{6},{7},{8}", 
					WIDGET_TYPE,
					Left,
					Top,
					Width,
					Height,
					Visible,
					ChartStyle,
					Screen,
					Alias
				);
			}
		}

		/// <summary>
		/// Gets/sets the Visible Flag that determines whether the widget is visible.
		/// </summary>
		/// <value>
		/// The visible.
		/// </value>
		[Browsable(true), ReadOnly(false), 
		Description("Returns/sets the value that determines whether a widget is visible or hidden."),
		Category("Appearance"), 
		DisplayName("Visible"),
		TypeConverterAttribute(typeof(WidgetBoolConverter)), Range(1, 2)
		]
		public int Visible { get; set; }

		/// <summary>
		/// Gets/sets the style of the chart.
		/// </summary>
		/// <value>
		/// The chart style.
		/// </value>
		[Browsable(true), ReadOnly(false), 
		Description("Returns/sets the value that determines the style of the chart."),
		Category("Appearance"), 
		DisplayName("Style"),
		TypeConverterAttribute(typeof(ChartStyleConverter)), Range((int)ChartWidgetChartStyle.Line, (int)ChartWidgetChartStyle.Pie)
		]
		public int ChartStyle { get; set; }

		#endregion

		#region clone methods
		// Creates a new widget, copying also the position.
		public override object Clone()
		{
			// Index, Screen and Position go through the constructor, and every value it defaulted,
			// including the index-based alias, is overwritten below.
			ChartWidget cl = new ChartWidget(Index, Screen, Position);

			cl.Width = Width;
			cl.Height = Height;
			cl.Alias = Alias;
			cl.Visible = Visible;
			cl.ChartStyle = ChartStyle;

			return cl;
		}

		public override void SaveSharedProperties(object sharedProperty, object baseProperty)
		{
			ChartWidget widget = (ChartWidget)sharedProperty;
			ChartWidget baseWidget = (ChartWidget)baseProperty;

			// The casts throw if either argument is not a ChartWidget. Checks run Left, Top,
			// Height, Width, ChartStyle, Visible, and only the first differing value is copied: if
			// Left and Top both differ, only Left changes. Alias is never copied.
			if (widget.Left != baseWidget.Left)
			{
				this.Left = widget.Left;
			}
			else if (widget.Top != baseWidget.Top)
			{
				this.Top = ((ChartWidget)sharedProperty).Top;
			}
			else if (widget.Height != baseWidget.Height)
			{
				this.Height = widget.Height;
			}
			else if (widget.Width != baseWidget.Width)
			{
				this.Width = widget.Width;
			}
			else if (widget.ChartStyle != baseWidget.ChartStyle)
			{
				this.ChartStyle = widget.ChartStyle;
			}
			else if (widget.Visible != baseWidget.Visible)
			{
				this.Visible = widget.Visible;
			}
		}
		#endregion

		protected override void DrawWidget(Graphics graphics)
		{
			// The fill comes first so the chart image lands on top of it; swapping the calls would
			// hide the image.
			graphics.FillRectangle(Brushes.LightGray, DrawBounds);
			
			graphics.DrawImage(Resources.Chart, DrawBounds);
		}

		public override void SetReadOnly(bool value)
		{
			// Only Alias is toggled; the other properties keep the read-only state set by their
			// attributes.
			SetReadOnly("Alias", value);
		}

	
		private void SetReadOnly(string property, bool value)
		{
			// Sets the private flag on the ReadOnlyAttribute that TypeDescriptor returns for this
			// type's property. It tries the field isReadOnly first, then the auto-property backing
			// field. If neither is found, SetValue is called on null and throws.
			ReadOnlyAttribute attribute = (ReadOnlyAttribute)(TypeDescriptor.GetProperties(this.GetType())[property].Attributes[typeof(ReadOnlyAttribute)]);
			(attribute.GetType().GetField("isReadOnly", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
			 ?? attribute.GetType().GetField("<IsReadOnly>k__BackingField", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)).SetValue(attribute, value);
		}

		public override string GetPrintData(IPrintController pc)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();

			// Each line reads like Widget #3 Alias:  cht3, with the value in slot 3 and the
			// newline in slot 2; the final blank line separates widgets.
			sb.AppendFormat("Widget #{0} Type{1} {3}{2}", Index, ": ", Environment.NewLine, "Chart");
			sb.AppendFormat("Widget #{0} Alias{1} {3}{2}", Index, ": ", Environment.NewLine, Alias);
			sb.AppendFormat("Widget #{0} Screen{1} {3}{2}", Index, ": ", Environment.NewLine, Screen);
			sb.AppendFormat("Widget #{0} Left{1} {3}{2}", Index, ": ", Environment.NewLine, Left);
			sb.AppendFormat("Widget #{0} Top{1} {3}{2}", Index, ": ", Environment.NewLine, Top);
			sb.AppendFormat("Widget #{0} Height{1} {3}{2}", Index, ": ", Environment.NewLine, Height);
			sb.AppendFormat("Widget #{0} Width{1} {3}{2}", Index, ": ", Environment.NewLine, Width);
			sb.AppendFormat("Widget #{0} Visible{1} {3}{2}", Index, ": ", Environment.NewLine, Visible);
			sb.AppendFormat("Widget #{0} Chart Style{1} {3}{2}", Index, ": ", Environment.NewLine, ChartStyle);
			sb.Append(Environment.NewLine);

			return sb.ToString();
		}

		public override string ToString()
		{
			// For example cht3 : Chart.
			return Alias + " : " + "Chart";
		}
	}
}
