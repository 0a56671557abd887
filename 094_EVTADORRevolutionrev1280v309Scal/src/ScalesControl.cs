/*
 * Cleans up the control on disposal: on an explicit dispose it detaches its settings-change
 * handler and disposes designer components, then the base UserControl always finishes disposal.
 */
using System.Windows.Forms;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev1280.v309.Scale
{
    public partial class ScalesControl : System.Windows.Forms.UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync, IScaleWizard, ICalibration
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unsubscribing keeps m_settings from calling back into a disposed control.
                m_settings.SettingsChanged -= SettingsChanged;

                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }
    }
}
