/*
 * Disposes the scales user control: on explicit disposal it detaches its settings-change handler
 * and disposes its component container before base cleanup runs.
 */
using System.Windows.Forms;

using Infragistics.Win.UltraWinGrid;

using EVTADOR.Revolution.Events;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Library.Security;
using EVTADOR.cyleDex;

namespace EVTADOR.Revolution.rev1280.v303.Scale {
	public partial class ScalesControl : UserControl
												   , IChildView
												   , IReloadDefaults
												   , IChildPrint
												   , IClipboard
												   , IChildSync
												   , IScaleWizard 
												   , ICalibration {
		protected override void Dispose(bool disposing) {
			if (disposing) {
				// Unsubscribing stops the settings object's delegate from keeping this control
				// alive and calling SettingsChanged after disposal.
				this.m_settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler(this.SettingsChanged);
				if (this.components != null)
					this.components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
