/*
 * Replaces the property grid's color picker with a ColorDialog whose first three custom color
 * slots are pinned to fixed colors. The user's custom colors are kept between openings in the
 * shared CustomColorRepository instance.
 */
namespace EVTADOR.Revolution.rev1280.v308.Display.Widgets {
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Design;
	using System.Linq;
	using System.Windows.Forms;
	using System.Windows.Forms.Design;

	public class CustomColorEditor : ColorEditor
	{
		#region Private Variables

		private int m_defaultForeground;
		private int m_defaultBackground;
		private int m_galbeTroRed;
		#endregion

		#region The code to invoke the native Editor.

		/// <summary>
		/// GetEditStyle
		/// </summary>
		/// <param name="context"></param>
		/// <returns></returns>
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;
		}

		/// <summary>
		/// This code will be used to replace the standard Color Editor within a Dialog to add CustomColors
		/// specific to this SDK and new designer.
		/// </summary>
		/// <param name="context"></param>
		/// <param name="provider"></param>
		/// <param name="value"></param>
		/// <returns></returns>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			// If the editor service or the current value is missing, no dialog opens and the value
			// comes back unchanged.
			var svc = provider?.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;

			if (svc != null && value != null)
			{
				Color color = (Color)value;

				var cd = new ColorDialog() { AnyColor = true };

				this.m_defaultForeground = CustomColorEditor.ColorToBGR(Color.FromArgb(0x39, 0x39, 0x39));
				this.m_defaultBackground = CustomColorEditor.ColorToBGR(Color.FromArgb(0xF0, 0xEE, 0xEE));
				this.m_galbeTroRed = CustomColorEditor.ColorToBGR(Color.FromArgb(0xF3, 0x00, 0x2E));

				// Slots 0 to 2 are overwritten on each opening. A list shorter than three gets the
				// three colors appended after its existing entries.
				if (CustomColorRepository.GetInstance().CustomColors.Count >= 3)
				{
					CustomColorRepository.GetInstance().CustomColors[0] = m_defaultForeground;
					CustomColorRepository.GetInstance().CustomColors[1] = m_defaultBackground;
					CustomColorRepository.GetInstance().CustomColors[2] = m_galbeTroRed;
				}
				else
				{
					CustomColorRepository.GetInstance().CustomColors.Add(m_defaultForeground);
					CustomColorRepository.GetInstance().CustomColors.Add(m_defaultBackground);
					CustomColorRepository.GetInstance().CustomColors.Add(m_galbeTroRed);
				}

				cd.CustomColors = CustomColorRepository.GetInstance().CustomColors.ToArray();
				// Rebuilding the color from ToArgb turns a named or system color into a plain ARGB
				// color for the dialog.
				cd.Color = Color.FromArgb(color.ToArgb());
				cd.ShowDialog();

				// The dialog's custom colors, including any the user added, replace the repository
				// list. The value then becomes cd.Color, however the dialog was closed.
				CustomColorRepository.GetInstance().CustomColors.Clear();
				foreach (int i in cd.CustomColors.ToList())
				{
					CustomColorRepository.GetInstance().CustomColors.Add(i);
				}
				value = cd.Color;
			}
			return value;
		}

		private static int ColorToBGR(Color color)
		{
			// Packs the color into the 0x00BBGGRR layout used by ColorDialog.CustomColors: red F3,
			// green 00, blue 2E gives 0x002E00F3.
			return color.B << 16 | color.G << 8 | color.R;
		}
		#endregion
	}
}
