/*
 * On explicit disposal, unsubscribes the settings-change handler and disposes designer components
 * before the base UserControl cleanup.
 */
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev1280.v306.Scale {
	public partial class ScalesControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync, IScaleWizard, ICalibration {
	    protected override void Dispose(bool disposing) {
	        if( disposing ) {
	            // Otherwise the settings object keeps referencing and calling this disposed
	            // control.
	            m_settings.SettingsChanged -= SettingsChanged;
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
    }
}
