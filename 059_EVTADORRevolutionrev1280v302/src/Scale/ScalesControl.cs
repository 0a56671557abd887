/*
 * Disposes the scale control by detaching it from settings change notifications and then releasing
 * its designer components.
 */
using System.Resources;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev1280.v302.Scale.RVELIB;

namespace EVTADOR.Revolution.rev1280.v302.Scale
{
    public partial class ScalesControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync, IScaleWizard,ICalibration
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unhooking the handler stops the settings object from holding a reference to this
                // disposed control and calling SettingsChanged on it afterwards.
                m_settings.SettingsChanged -= SettingsChanged;

                if (components != null)
                {
                    components.Dispose();
                }
            }

            // This runs on both the disposing and finalizer paths, so the base control always
            // releases its own resources.
            base.Dispose(disposing);
        }
    }
}
