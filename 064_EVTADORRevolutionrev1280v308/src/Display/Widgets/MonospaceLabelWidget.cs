/*
 * Represents a fixed-width text label in the display editor. It draws its caption in a bold
 * monospace font inside its bounds, writes its layout as a comma-separated command line, and
 * produces a plain-text property listing for printing. SaveSharedProperties compares a shared copy
 * with the current copy in a fixed order and copies over at most one property. Clone builds a new
 * instance from the same index, screen and position, so the constructor regenerates the alias, and
 * then copies the appearance and data-binding properties.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using Plasmoid.Extensions;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev1280.v308.Display.Widgets {
	public class MonospaceLabelWidget : LabelWidget {
		/// <summary>
		/// Type code written as the first field of WidgetCommandOutput.
		/// </summary>
		public const int WIDGET_TYPE = 11;

		public MonospaceLabelWidget(int index, int screen, Point position) :base(index, screen, position) {
			// The alias is the index prefixed with "mlbl", so index 3 gives "mlbl3". Clone does
			// not set Alias; the copy gets the same alias because it is built with the same index.
			Alias = $"mlbl{index}";
		}

		/// <summary>
		/// Both arguments must be MonospaceLabelWidget instances or the casts throw
		/// InvalidCastException. The else-if chain stops at the first property that differs, so
		/// each call copies one property at most. The order is position, size, data binding,
		/// visibility, border, color, font, justification, caption. For example, if Left and Color
		/// both differ, only Left is copied.
		/// </summary>
		public override void SaveSharedProperties(object sharedProperty, object baseProperty) {
			MonospaceLabelWidget shared = (MonospaceLabelWidget) sharedProperty;
			MonospaceLabelWidget current = (MonospaceLabelWidget) baseProperty;

			if (shared.Left != current.Left) {
				Left = shared.Left;
			} else if (shared.Top != current.Top) {
				Top = shared.Top;
			} else if (shared.Height != current.Height) {
				Height = shared.Height;
			} else if (shared.Width != current.Width) {
				Width = shared.Width;
			} else if (shared.DataField != current.DataField) {
				DataField = shared.DataField;
			} else if (shared.DataSource != current.DataSource) {
				DataSource = shared.DataSource;
			} else if (shared.DataSubField != current.DataSubField) {
				DataSubField = shared.DataSubField;
			} else if (shared.Visible != current.Visible) {
				Visible = shared.Visible;
			} else if (shared.Border != current.Border) {
				Border = shared.Border;
			} else if (shared.Color != current.Color) {
				Color = shared.Color;
			} else if (shared.Font != current.Font) {
				Font = shared.Font;
			} else if (shared.Justification != current.Justification) {
				Justification = shared.Justification;
			} else if (shared.Caption != current.Caption) {
				Caption = shared.Caption;
			}
		}

		/// <summary>
		/// Each line reads "Widget #&lt;Index&gt; &lt;Name&gt;: &lt;value&gt;" and then a newline,
		/// because the format places argument 3 (the value) before argument 2 (the newline). A
		/// blank line closes the block.
		/// </summary>
		public override string GetPrintData(IPrintController pc) {
			StringBuilder output = new StringBuilder();

			output.AppendFormat("Widget #{0} Type{1} {3}{2}", Index, ": ", Environment.NewLine, "Label");
			output.AppendFormat("Widget #{0} Alias{1} {3}{2}", Index, ": ", Environment.NewLine, Alias);
			output.AppendFormat("Widget #{0} Screen{1} {3}{2}", Index, ": ", Environment.NewLine, Screen);
			output.AppendFormat("Widget #{0} Left{1} {3}{2}", Index, ": ", Environment.NewLine, Left);
			output.AppendFormat("Widget #{0} Top{1} {3}{2}", Index, ": ", Environment.NewLine, Top);
			output.AppendFormat("Widget #{0} Height{1} {3}{2}", Index, ": ", Environment.NewLine, Height);
			output.AppendFormat("Widget #{0} Width{1} {3}{2}", Index, ": ", Environment.NewLine, Width);
			output.AppendFormat("Widget #{0} Color{1} {3}{2}", Index, ": ", Environment.NewLine, ColorTranslator.ToHtml(Color));
			output.AppendFormat("Widget #{0} Visible{1} {3}{2}", Index, ": ", Environment.NewLine, Visible);
			// These three lines print the names looked up for the stored DataSource, DataField and
			// DataSubField values rather than the raw numbers.
			output.AppendFormat("Widget #{0} Data Source{1} {3}{2}", Index, ": ", Environment.NewLine, DataSources[DataSource]);
			output.AppendFormat("Widget #{0} Data Field{1} {3}{2}", Index, ": ", Environment.NewLine, DataFields[DataField]);
			output.AppendFormat("Widget #{0} Data Subfield{1} {3}{2}", Index, ": ", Environment.NewLine, DataSubFields[DataSubField]);
			output.AppendFormat("Widget #{0} Border{1} {3}{2}", Index, ": ", Environment.NewLine, Border);
			output.AppendFormat("Widget #{0} Caption{1} {3}{2}", Index, ": ", Environment.NewLine, Caption);
			output.AppendFormat("Widget #{0} Justification{1} {3}{2}", Index, ": ", Environment.NewLine, Justification);
			// Font holds a size value: it is printed as the font size here and passed as the em
			// size when drawing.
			output.AppendFormat("Widget #{0} Font Size{1} {3}{2}", Index, ": ", Environment.NewLine, Font);
			output.AppendFormat("Widget #{0} Caption{1} {3}{2}", Index, ": ", Environment.NewLine, Caption);
			output.Append(Environment.NewLine);

			return output.ToString();
		}

		public override string ToString() {
			return Alias + " : MonoSpaceLabel";
		}

		public override object Clone() {
			return new MonospaceLabelWidget(Index, Screen, Position) {
				Height = Height,
				Width = Width,
				Caption = Caption,
				Border = Border,
				Justification = Justification,
				Font = Font,
				Color = Color,
				DataField = DataField,
				DataSource = DataSource,
				DataSubField = DataSubField,
				Visible = Visible
			};
		}

		#region -- Properties --

		/// <summary>
		/// The fields appear in this order: type code, Left, Top, Width, Height, Caption, Border,
		/// Justification, Font, the color as an HTML string, Alias, DataSource, DataField,
		/// DataSubField, Visible, Screen.
		/// </summary>
		[Browsable(false)][ReadOnly(true)] public override string WidgetCommandOutput =>
			$"{WIDGET_TYPE},{Left},{Top},{Width},{Height}," +
			$"{Caption},{Border},{Justification},{Font}," +
			$"{ColorTranslator.ToHtml(Color)}," +
			$"{Alias},{DataSource},{DataField},{DataSubField},{Visible},{Screen}";

		[Browsable(false)][ReadOnly(true)] public override WidgetType Type => WidgetType.MonospaceLabelWidget;
		#endregion

		#region -- Methods --

		/// <summary>
		/// Fills the bounds with the editor background color, then draws the border, then draws the
		/// caption on top.
		/// </summary>
		protected override void DrawWidget(Graphics graphics) {
			//Clear background
			graphics.FillRectangle(new SolidBrush(DisplayConstants.EditorBackground), DrawBounds);

			//Handle border drawing
			using (Pen border = new Pen(Color, 2f)) {
				// Only a Border value of 2 draws a rounded outline; any other value leaves the
				// label unframed.
				if (Border == 2) {
					graphics.DrawRoundedRectangle(border, DrawBounds.Left, DrawBounds.Top, DrawBounds.Width, DrawBounds.Height, 2);
				}
			}

			using (SolidBrush fontBrush = new SolidBrush(Color)) {
				// NoWrap keeps the caption on one line. Horizontal alignment comes from the
				// justification setting, and vertical alignment is always centered.
				using (StringFormat justification = new StringFormat(StringFormatFlags.NoWrap)) {
					justification.Alignment = GetStringAlignment();
					justification.LineAlignment = StringAlignment.Center;

					string fontFamily = "Liberation Mono";

					// The Font property only supplies the em size; the family and the bold style
					// are fixed here.
					Font printFont = new Font(fontFamily, Font, FontStyle.Bold);

					// A null caption is drawn as an empty string, so DrawString never receives
					// null.
					graphics.DrawString(Caption ?? "", printFont, fontBrush, DrawBounds, justification);
				}
			}
		}
		#endregion
	}
}
