/*
 * Releases the control's resources: on an explicit Dispose rather than finalization, it
 * unsubscribes from settings changes and disposes the component container before the base control
 * cleans up.
 */
using System.ComponentModel.Design;
using System.Data.SqlClient;
using System.Timers;
using System.Windows.Forms;
using Lassalle.Flow;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev1280.Res;

namespace EVTADOR.Revolution.rev1280.Scale
{
    public partial class ScalesControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync, IScaleWizard, ICalibration
    {
        #region Initialization

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unhooking stops m_settings from keeping this control reachable and calling
                // SettingsChanged after disposal.
                m_settings.SettingsChanged -= SettingsChanged;
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion Dispose

        #endregion Initialization
    }
}
