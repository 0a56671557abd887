using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

// Scales usercontrol.

namespace EVTADOR.Revolution.rev1280.v307.Scale
{
	/// <summary>
	/// Scales control.
	/// </summary>
	public partial class ScalesControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync, IScaleWizard, ICalibration
	{
		#region Protected Methods

		/// <inheritdoc />
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">
		/// true if managed resources should be disposed; otherwise, false.
		/// </param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Detach from the settings event so the settings object no longer holds a
				// reference to this control and never calls into it after disposal.
				m_settings.SettingsChanged -= SettingsChanged;

				if (components != null)
				{
					components.Dispose();
				}
			}
			// Base disposal runs on both paths, after managed cleanup.
			base.Dispose(disposing);
		}
		#endregion
	}
}
