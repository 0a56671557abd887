using System.Drawing.Printing;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using Lassalle.Flow;

namespace EVTADOR.Revolution.revqube3.Scale
{
    /// <summary>
    /// Scale control layout to display all weight and lot settings parameters
    /// </summary>
    public partial class ScalesControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync, IScaleWizard, ICalibration
    {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed cleanup only runs on an explicit Dispose, not from a finalizer.
            if (disposing)
            {
                // Unsubscribing removes the reference the settings object holds to this control,
                // so a closed panel no longer receives settings changes. Removal works with a
                // newly built delegate because it matches on target and method.
                m_Settings.SettingsChanged -= new Library.AppSettings.SettingsChangedEventHandler(SettingsChanged);

                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Always called last, so the base control releases its handle after this control's
            // cleanup.
            base.Dispose(disposing);
        }
    }
}
