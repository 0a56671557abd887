/*
 * Part of the control's disposal: on explicit disposal it detaches from settings events and
 * releases designer components before the base class cleans up.
 */
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev1280.v305.Scale
{
    public partial class ScalesControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync, IScaleWizard, ICalibration
    {
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                // Unsubscribing stops the settings object from holding a reference to this control
                // and from calling SettingsChanged on it after disposal.
                m_settings.SettingsChanged -= SettingsChanged;
                if( components != null )
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
