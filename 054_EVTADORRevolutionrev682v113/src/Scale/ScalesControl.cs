/*
 * Disposes the scales user control by detaching its settings-change handler, then releasing
 * designer components, then letting the base class finish; it also declares a private set of child
 * editor states.
 */
using System.Windows.Forms;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev682.v113.Scale
{
    /// <summary>
    /// Scales page.
    /// </summary>
    public partial class ScalesControl : UserControl,
        EVTADOR.Revolution.Interfaces.IChildView,
        EVTADOR.Revolution.Interfaces.IReloadDefaults,
        EVTADOR.Revolution.Interfaces.IChildPrint,
        EVTADOR.Revolution.Interfaces.IClipboard,
        EVTADOR.Revolution.Interfaces.IChildSync,
        EVTADOR.Revolution.Interfaces.IScaleWizard,
        EVTADOR.Revolution.Interfaces.ICalibration
    {
        #region Overridden Methods

        /// <summary>
        /// Cleans up resources when the control is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed cleanup runs only on explicit disposal; removing the handler stops the
            // settings object from keeping this control alive or calling SettingsChanged after
            // disposal.
            if (disposing)
            {
                // Unregister for settings changed
                m_Settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler(SettingsChanged);

                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Runs whether or not disposing is true, so the base control always releases its own
            // resources.
            base.Dispose(disposing);
        }

        #endregion

        #region Private Members

        private enum ChildEditorStates
        {
            None,
            Bits,
            Ascii,
            Weight,
            TokenCommon,
            TokenOther
        }

        #endregion
    }
}
