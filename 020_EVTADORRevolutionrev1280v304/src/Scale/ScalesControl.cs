using System; using System.Collections; using System.ComponentModel; using System.Data; using EVTADOR.Revolution.Library; using EVTADOR.Revolution.Library.ScaleLib; using EVTADOR.Revolution.Interfaces; using System.Windows.Forms; 
using System.Drawing; using EVTADOR.Cyledex.ScaleLib; using System.Linq; using static EVTADOR.Cyledex.ScaleLib.ScaleDefinition; using System.Diagnostics;

namespace EVTADOR.Revolution.rev1280.v304.Scale
{
    /// <summary>
    /// Summary description for ScaleControl: a UserControl managing a ListViev that shows the Scales we have.  
    /// </summary>
    public partial class ScalesControl : 
        System.Windows.Forms.UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync, IScaleWizard, ICalibration
    {
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                // Detaching the handler keeps the settings object from holding a reference to this
                // control after it is closed, so the control can be collected and SettingsChanged
                // is no longer called on it.
                m_settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler(SettingsChanged);
                // components is only created when the designer adds components, so it can be null.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Always runs, whether or not disposing is true.
            base.Dispose( disposing );
        }
    }
}
