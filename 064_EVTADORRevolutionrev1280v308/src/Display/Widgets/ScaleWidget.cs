/*
 * Represents a scale area in the display editor whose pixel dimensions come from a size number
 * looked up in the display repository. Assigning Size recomputes Width and Height through that
 * lookup, and drawing repeats the lookup before drawing the guide lines. The widget writes itself
 * as a comma-separated command line and as a printable property listing. It also clones itself
 * with its size, colors and Displayed value, and applies edits shared across widgets through
 * SaveSharedProperties.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Reflection;
using System.Text;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev1280.v308.Display.Widgets.Converters;

namespace EVTADOR.Revolution.rev1280.v308.Display.Widgets {
	public class ScaleWidget : WidgetBase {
		public const int WIDGET_PROPERTIES_COUNT = 6;
		public const int SIZE_INDEX = 3;
		public const int DISPLAYED_INDEX = 4;
		public const int SCREEN_INDEX = 5;
		public const int COLOR_INDEX = 6;
		public const int BACKCOLOR_INDEX = 7;

		public const int WIDGET_PROPERTIES_920_COUNT = 4;
		public const int INDEX_920 = 0;
		public const int SIZE_INDEX_920 = 1;
		public const int DISPLAY_INDEX_920 = 2;
		public const int SCREEN_INDEX_920 = 3;

		/// <summary>
		/// These defaults last only until Size is assigned or the widget is first drawn; then
		/// SetSize replaces Width and Height.
		/// </summary>
		private const int DEFAULT_WIDTH = 400;
		private const int DEFAULT_HEIGHT = 98;
		public const int WIDGET_TYPE = 1;
		private int m_size;

		#region -- Constructor --

		public ScaleWidget(int index, int screen, Point position) : base(index, screen, position, DEFAULT_WIDTH, DEFAULT_HEIGHT) {
			// Writing the field directly skips SetSize, so the bounds stay at 400 by 98 for now.
			m_size = 4;
			Displayed = 1;
			Color = DisplayConstants.DarkGray;
			BackgroundColor = DisplayConstants.EditorBackground;
		}

		public override object Clone() {
			// Size is assigned through its setter, so the clone's Width and Height are recomputed
			// from the repository rather than copied.
			return new ScaleWidget(Index, Screen, Position) {
				Size = m_size,
				Color = Color,
				BackgroundColor = BackgroundColor,
				Displayed = Displayed
			};
		}
		#endregion

		#region -- Properties --
		/// <summary>
		/// The fields are: type code, Left, Top, size number, the literal 1 regardless of
		/// Displayed, Screen, then the foreground and background colors as HTML strings.
		/// </summary>
		[Browsable(false)][ReadOnly(true)] public override string WidgetCommandOutput => $"{WIDGET_TYPE},{Left},{Top},{m_size}," + $"1,{Screen},{ColorTranslator.ToHtml(Color)},{ColorTranslator.ToHtml(BackgroundColor)}";
		[Browsable(false)][ReadOnly(true)] public override WidgetType Type => WidgetType.ScaleWidget;

		#region New Properties

		#region Size Property

		[Browsable(true)]
		[ReadOnly(false)]
		[Description("Sets the size for the widget")]
		[Category("Appearance")]
		[DisplayName("Size")]
		[ TypeConverter(typeof(ScaleSizeConverter)) ]
		public int Size {
			get => m_size;

			// Every assignment resizes the widget immediately from the repository lookup for the
			// new number.
			set {
				m_size = value;
				SetSize();
			}
		}
		#endregion

		#region Displayed Property

		/// <summary>
		/// Hidden from the property grid. The constructor sets it to 1, and Clone and GetPrintData
		/// carry it.
		/// </summary>
		[Browsable(false)][ReadOnly(true)] public int Displayed { get; set; }
		#endregion

		#region Color Property

		[Browsable(true)]
		[ReadOnly(false)]
		[Description("Sets the Foreground Color for the widget")]
		[Category("Appearance")]
		[DisplayName("Foreground Color")]
		[Editor(typeof(CustomColorEditor), typeof(UITypeEditor)) ]
		[TypeConverter(typeof(Converters.ColorConverter))]
		public Color Color { get; set; }
		#endregion

		#region BackgroundColor Property

		[Browsable(true)]
		[ReadOnly(false)]
		[Description("Sets the Background Color for the widget")]
		[Category("Appearance")]
		[DisplayName("Background Color")]
		[Editor(typeof(CustomColorEditor), typeof(UITypeEditor)) ]
		[TypeConverter(typeof(Converters.ColorConverter))]
		public Color BackgroundColor { get; set; }
		#endregion
		#endregion

		#endregion

		#region -- Methods --

		public override string GetPrintData(IPrintController pc) {
			StringBuilder output = new StringBuilder();

			output.AppendFormat("Widget #{0} Type{1} {3}{2}", Index, ": ", Environment.NewLine, "Scale");
			output.AppendFormat("Widget #{0} Screen{1} {3}{2}", Index, ": ", Environment.NewLine, Screen);
			output.AppendFormat("Widget #{0} Left{1} {3}{2}", Index, ": ", Environment.NewLine, Left);
			output.AppendFormat("Widget #{0} Top{1} {3}{2}", Index, ": ", Environment.NewLine, Top);
			output.AppendFormat("Widget #{0} Color{1} {3}{2}", Index, ": ", Environment.NewLine, ColorTranslator.ToHtml(Color));
			output.AppendFormat("Widget #{0} Background Color{1} {3}{2}", Index, ": ", Environment.NewLine, ColorTranslator.ToHtml(BackgroundColor));
			output.AppendFormat("Widget #{0} Displayed{1} {3}{2}", Index, ": ", Environment.NewLine, Displayed);
			output.AppendFormat("Widget #{0} Size{1} {3}{2}", Index, ": ", Environment.NewLine, Size);
			output.Append(Environment.NewLine);

			return output.ToString();
		}

		/// <summary>
		/// The same lookup SetSize uses, available without an instance.
		/// </summary>
		public static Size GetSize(int size) {
			return DisplayRepository.GetInstance().GetScaleWidgetSize(size);
		}

		/// <summary>
		/// The casts throw if either argument is not a ScaleWidget. Left, Top and BackgroundColor
		/// form one else-if chain, so at most one of them applies per call, while Color and Size
		/// are checked independently. If Top, Color and Size all differ, all three are copied; if
		/// Left and Top differ, only Left is.
		/// </summary>
		public override void SaveSharedProperties(object sharedProperty, object baseProperty) {
			ScaleWidget shared = (ScaleWidget) sharedProperty;
			ScaleWidget current = (ScaleWidget) baseProperty;

			if (shared.Left != current.Left) {
				Left = shared.Left;
			} else if (shared.Top != current.Top) {
				Top = shared.Top;
			} else if (shared.BackgroundColor != current.BackgroundColor) {
				BackgroundColor = shared.BackgroundColor;
			}

			if (shared.Color != current.Color) {
				Color = shared.Color;
			}

			if (shared.Size != current.Size) {
				Size = shared.Size;
			}
		}

		public override void SetReadOnly(bool value) {
		}

		private void SetReadOnly(string property, bool value) {
			PropertyDescriptor descriptor = TypeDescriptor.GetProperties(GetType())[property];
			ReadOnlyAttribute attribute = (ReadOnlyAttribute) descriptor.Attributes[typeof(ReadOnlyAttribute)];
			FieldInfo fieldInfo = attribute.GetType().GetField("isReadOnly", BindingFlags.NonPublic | BindingFlags.Instance)
			    ?? attribute.GetType().GetField("<IsReadOnly>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance);
			fieldInfo.SetValue(attribute, value);
		}

		/// <summary>
		/// Looks up the size twice, once for each dimension, both times with the same m_size.
		/// </summary>
		private void SetSize() {
			Width = DisplayRepository.GetInstance().GetScaleWidgetSize(m_size).Width;
			Height = DisplayRepository.GetInstance().GetScaleWidgetSize(m_size).Height;
		}

		/// <summary>
		/// Fills the background and draws the index caption first. SetSize then refreshes Width and
		/// Height, so the guide lines match the current size number.
		/// </summary>
		protected override void DrawWidget(Graphics graphics) {
			//Background
			graphics.FillRectangle(new SolidBrush(BackgroundColor), DrawBounds);

			using (SolidBrush fontBrush = new SolidBrush(Color)) {
				using (StringFormat justification = new StringFormat(StringFormatFlags.NoWrap)) {
					justification.Alignment = StringAlignment.Center;
					justification.LineAlignment = StringAlignment.Center;

					graphics.DrawString($"Scale Widget {Index}", new Font("Droid Sans", 14f), fontBrush, DrawBounds, justification);

					SetSize();

					using (SolidBrush boundsBrush = new SolidBrush(DisplayConstants.DarkDarkGray)) {
						using (Pen boundsPen = new Pen(boundsBrush, 3f)) {
							// Two horizontal lines, one at Top and one at Top + Height, each Width
							// long, mark the vertical extent of the scale area; no side lines are
							// drawn.
							graphics.DrawLine(boundsPen, DrawBounds.Left, DrawBounds.Top, DrawBounds.Left + Width, DrawBounds.Top);
							graphics.DrawLine(boundsPen, DrawBounds.Left, DrawBounds.Top + Height, DrawBounds.Left + Width, DrawBounds.Top + Height);
						}
					}
				}
			}
		}

		public override string ToString() {
			return $"Scale: {Index}";
		}
		#endregion
	}
}
