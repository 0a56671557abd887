/*
 * Unhooks this control from the settings change event and disposes its designer components when
 * disposed explicitly, then lets the base class finish disposal.
 */
using System;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev1280.v310.cyleDex3.Scale
{
    public partial class ScalesControl : UserControl, IChildView, IReloadDefaults, IChildPrint, IClipboard, IChildSync
    {
        #region protected functions...
        protected override void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                // Removing the handler stops the settings object from calling back into a disposed
                // control.
                m_Settings.SettingsChanged -= SettingsChanged;
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
