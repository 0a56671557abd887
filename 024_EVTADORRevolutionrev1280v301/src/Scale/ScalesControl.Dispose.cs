/*
 * Releases the scales control's resources: on explicit disposal it unsubscribes from the settings
 * change event and disposes the component container, then hands off to the base UserControl in
 * every case.
 */
using System.Windows.Forms;
using System.ComponentModel;
using RevInterfaces = EVTADOR.Revolution.Interfaces;
using RevLibrary = EVTADOR.Revolution.Library;
using RevDataGridView = EVTADOR.Revolution.UI.DataGridView;

namespace EVTADOR.Revolution.rev1280.v301.Scale
{
    public partial class ScalesControl : UserControl, RevInterfaces.IChildView, RevInterfaces.IReloadDefaults, RevInterfaces.IChildPrint, RevInterfaces.IClipboard, RevInterfaces.IChildSync, RevInterfaces.IScaleWizard, RevInterfaces.ICalibration
    {
        private readonly RevLibrary.AppSettings m_settings;

        private System.ComponentModel.IContainer components = null;
        
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Detaching the handler means the settings object no longer references this
                // control or calls SettingsChanged on it after disposal.
                this.m_settings.SettingsChanged -= this.SettingsChanged;
                if (components != null)
                {
                    components.Dispose();
                }
            }

            // This runs whether or not disposing is true, so base cleanup also happens on the
            // finalizer path.
            base.Dispose(disposing);
        }
    }
}
