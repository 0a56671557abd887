/*
 * Releases this control's resources on disposal and declares the editor states it can be in.
 * Disposal unhooks the settings-change handler before disposing designer components and the base
 * control.
 */
#region ========== using ==========
using System.Text;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using Lassalle.Flow;   
#endregion ========== using ==========

namespace EVTADOR.Revolution.rev682.v112.Scale
{
	public partial class ScalesControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync, IScaleWizard, ICalibration
	{
		#region ========== Protected Methods ==========
		#region  Overrides
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Unsubscribing stops the settings object from holding a reference to this
				// disposed control and calling SettingsChanged on it later.
				m_Settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler(SettingsChanged);
				if (components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}
		#endregion
		#endregion ========== Protected Methods ==========
		#region ========== Private Constants ==========
		private enum ChildEditorStates
		{
			/// <summary>
			/// None is the first member, so it is the default value of any uninitialised
			/// ChildEditorStates field.
			/// </summary>
			None,
			Bits,
			Ascii,
			Weight,
			TokenCommon,
			TokenOther
		}
		#endregion
	}
}
