/*
 * Models an image on a device screen for the designer. It holds position, size, border style,
 * visibility, a path or URL with a refresh interval in seconds, the screen and an alias of at most
 * 8 characters. Clone copies these values, SaveSharedProperties merges one changed value during
 * multi-widget edits, and WidgetCommandOutput writes them as one comma-separated firmware command.
 * DrawWidget paints a bundled picture and adds an outline only for the etched border.
 */
namespace EVTADOR.Revolution.rev1280.v308.Display.Widgets {
	using System;
	using System.ComponentModel;
	using System.ComponentModel.DataAnnotations;
	using System.Drawing;
	using System.Drawing.Design;
	using System.IO;
	using System.Windows.Forms;
	using EVTADOR.Revolution.rev1280.v308.Properties;
	using EVTADOR.Revolution.Interfaces;
	using EVTADOR.Revolution.rev1280.v308.Display.Widgets.Converters;
	using Plasmoid.Extensions;

	public class ImageWidget : ResizableWidget, IAlias
	{
		#region variables
		const int DEFAULT_HEIGHT = 100;
		const int DEFAULT_WIDTH = 100;

		/// <summary>
		/// Positions in WidgetCommandOutput: 0 is this type code, 1 to 4 are Left, Top, Width and
		/// Height, then Border, Visible, RefreshTime, Path, Screen and Alias at 5 to 10.
		/// </summary>
		public const int WIDGET_TYPE = 7;
		public const int BORDER_INDEX = 5;
		public const int VISIBLE_INDEX = 6;
		public const int REFRESHTIME_INDEX = 7;
		public const int PATH_INDEX = 8;
		public const int SCREEN_INDEX = 9;
		public const int ALIAS_INDEX = 10;

		private string m_alias;
		#endregion

		#region constructors
		public ImageWidget(int index, int screen, Point position)
			: base(index, screen, position, DEFAULT_WIDTH, DEFAULT_HEIGHT)
		{
			// Defaults: an alias from the index (img4 for index 4, cut to 8 characters by the
			// setter), RefreshTime 0, an empty path, a flat border and visible.
			Alias = string.Format("img{0}", index);
			RefreshTime = 0;
			Path = "";
			Border = (int)ImageWidgetBorder.Flat;
			Visible = (int)ImageWidgetVisible.Visible;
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
				// Longer aliases are truncated, not rejected: imageLogo1 becomes imageLog. A null
				// value throws on Length.
				if (value.Length > 8)
				{
					value = value.Substring(0, 8);
				}

				m_alias = value;
			}
		}

		/// <summary>
		/// Returns/sets the path of the picture to display.
		/// </summary>
		[Browsable(true), ReadOnly(false),
		Description("Returns/sets the value that determines the filename or url of the image to display"),
		Category("Appearance"),
		DisplayName("Filename/Url"),
		StringLength(255)]
		public string Path { get; set; }

		/// <summary>
		/// Returns/sets the refreshtime of the picture from the path; This is in seconds.
		/// </summary>
		[Browsable(true), ReadOnly(false),
		Description("Returns/sets the value that determines how often to refresh the image from its path. This value is in seconds."),
		Category("Appearance"),
		DisplayName("RefreshTime"), Range(0, 300)]
		public int RefreshTime { get; set; }

		/// <summary>
		/// Gets/sets the value that tells if a border should be around the image when it is displayed.
		/// </summary>
		[Browsable(true), ReadOnly(false),
		Description("Returns/sets value that determines if a border is displayed."),
		Category("Appearance"),
		DisplayName("Border Style"),
		TypeConverterAttribute(typeof(BorderStyleConverter)),
		Range((int)ImageWidgetBorder.Flat, (int)ImageWidgetBorder.Etched)]
		public int Border { get; set; }

		/// <summary>
		/// Gets/sets the Visible Flag that determines whether the widget is visible.
		/// </summary>
		[Browsable(true), ReadOnly(false),
		Description("Returns/sets the value that determines whether a widget is visible or hidden."),
		Category("Appearance"),
		DisplayName("Visible"),
		TypeConverterAttribute(typeof(WidgetBoolConverter)),
		Range(1, 2)]
		public int Visible { get; set; }
		#endregion

		#region clone methods
		public override object Clone()
		{
			// Index, Screen and Position go through the constructor, and the initializer then
			// replaces its defaults, including the index-based alias, so the copy matches on every
			// editable value.
			ImageWidget cl = new ImageWidget(Index, Screen, Position)
			{
				Width = Width,
				Height = Height,
				Alias = Alias,
				Border = Border,
				Path = Path,
				RefreshTime = RefreshTime,
				Visible = Visible,
			};

			return cl;
		}

		public override void SaveSharedProperties(object sharedProperty, object baseProperty)
		{
			ImageWidget widget = (ImageWidget)sharedProperty;
			ImageWidget baseWidget = (ImageWidget)baseProperty;

			// The casts throw for arguments that are not ImageWidgets. Checks run Left, Top,
			// Height, Width, Visible, Border, RefreshTime, Path and stop at the first difference,
			// so one call copies one value. Path uses string value equality, and Alias is never
			// copied.
			if (widget.Left != baseWidget.Left)
			{
				this.Left = widget.Left;
			}
			else if (widget.Top != baseWidget.Top)
			{
				this.Top = widget.Top;
			}
			else if (widget.Height != baseWidget.Height)
			{
				this.Height = widget.Height;
			}
			else if (widget.Width != baseWidget.Width)
			{
				this.Width = widget.Width;
			}
			else if (widget.Visible != baseWidget.Visible)
			{
				this.Visible = widget.Visible;
			}
			else if (widget.Border != baseWidget.Border)
			{
				this.Border = widget.Border;
			}
			else if (widget.RefreshTime != baseWidget.RefreshTime)
			{
				this.RefreshTime = widget.RefreshTime;
			}
			else if (widget.Path != baseWidget.Path)
			{
				this.Path = widget.Path;
			}
		}
		#endregion

		public override void SetReadOnly(bool value)
		{
			// Only Alias switches between editable and read-only.
			SetReadOnly("Alias", value);
		}

		private void SetReadOnly(string property, bool value)
		{
			// Sets the private flag on the ReadOnlyAttribute that TypeDescriptor returns for the
			// named property of this type. It tries the field isReadOnly, then the auto-property
			// backing field of IsReadOnly. If neither exists, SetValue is called on null and
			// throws.
			ReadOnlyAttribute attribute = (ReadOnlyAttribute)(TypeDescriptor.GetProperties(this.GetType())[property].Attributes[typeof(ReadOnlyAttribute)]);
			(attribute.GetType().GetField("isReadOnly", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
			 ?? attribute.GetType().GetField("<IsReadOnly>k__BackingField", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)).SetValue(attribute, value);
		}

		public override string GetPrintData(EVTADOR.Revolution.Interfaces.IPrintController pc)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();

			// Lines read like Widget #4 Path/Url:  value, with the value in slot 3 and the newline
			// in slot 2; the closing blank line separates widgets.
			sb.AppendFormat("Widget #{0} Type{1} {3}{2}", Index, ": ", Environment.NewLine, "Image");
			sb.AppendFormat("Widget #{0} Alias{1} {3}{2}", Index, ": ", Environment.NewLine, Alias);
			sb.AppendFormat("Widget #{0} Screen{1} {3}{2}", Index, ": ", Environment.NewLine, Screen);
			sb.AppendFormat("Widget #{0} Left{1} {3}{2}", Index, ": ", Environment.NewLine, Left);
			sb.AppendFormat("Widget #{0} Top{1} {3}{2}", Index, ": ", Environment.NewLine, Top);
			sb.AppendFormat("Widget #{0} Height{1} {3}{2}", Index, ": ", Environment.NewLine, Height);
			sb.AppendFormat("Widget #{0} Width{1} {3}{2}", Index, ": ", Environment.NewLine, Width);
			sb.AppendFormat("Widget #{0} Visible{1} {3}{2}", Index, ": ", Environment.NewLine, Visible);
			sb.AppendFormat("Widget #{0} Border{1} {3}{2}", Index, ": ", Environment.NewLine, Border);
			sb.AppendFormat("Widget #{0} Path/Url{1} {3}{2}", Index, ": ", Environment.NewLine, Path);
			sb.AppendFormat("Widget #{0} Refresh Time{1} {3}{2}", Index, ": ", Environment.NewLine, RefreshTime);
			sb.Append(Environment.NewLine);

			return sb.ToString();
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
			get { return WidgetType.ImageWidget; }
		}

		/// <summary>
		/// Returns a string that will be sent to the firmware when it is built to the device.
		/// </summary>
		[Browsable(false), ReadOnly(true)]
		public override string WidgetCommandOutput
		{
			get
			{
				// Eleven fields in index-constant order, with Path and Alias written as they are.
				// With Left 5, Top 5, the default size, RefreshTime 30, Path logo.png, screen 1
				// and alias img4, the line is 7,5,5,100,100, then Border and Visible, then
				// 30,logo.png,1,img4.
				return string.Format("{0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10}",
					WIDGET_TYPE,
					Left,
					Top,
					Width,
					Height,
					Border,
					Visible,
					RefreshTime,
					Path,
					Screen,
					Alias
				);
			}
		}

		/// <summary>
		/// Draws the widget.
		/// </summary>
		/// <param name="graphics"></param>
		protected override void DrawWidget(Graphics graphics)
		{
			// The bundled picture resource is drawn over a gray fill whatever Path holds.
			graphics.FillRectangle(Brushes.LightGray, DrawBounds);
			
			graphics.DrawImage(Resources.picture, DrawBounds);

			// Only Etched gets a black rounded outline; Flat and any other value draw none. The
			// using block disposes the pen after drawing.
			if (Border == (int)ImageWidgetBorder.Etched)
			{
				using (Pen blackPen = new Pen(Color.Black))
				{
					graphics.DrawRoundedRectangle(blackPen, DrawBounds.Left, DrawBounds.Top, DrawBounds.Width, DrawBounds.Height, 2);
				}
			}
		}

		public override string ToString()
		{
			// For example img4 : Image.
			return Alias + " : " + "Image";
		}
	}
}
