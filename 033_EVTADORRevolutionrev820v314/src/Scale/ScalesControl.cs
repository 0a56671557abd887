/*
 * Hosts a caller-supplied scale collection in a user control, applies the shared title tile
 * settings on construction, and listens for settings changes until disposal, when that
 * subscription is removed.
 */
using System.IO;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev820.v314.Scale
{
    public partial class ScalesControl : UserControl, Interfaces.IChildView, Interfaces.IReloadDefaults, Interfaces.IChildPrint, Interfaces.IClipboard, Interfaces.IChildSync, Interfaces.IScaleWizard, Interfaces.ICalibration
    {
        private ScaleDataCollection m_scales = null;
        private ScaleData m_currentScale = null;
        private RichTextBox m_rtfTextView = null;
        private Library.AppSettings m_Settings = null;
        private bool m_isLoading = false;

        public ScalesControl(ScaleDataCollection scaleCollection)
        {
            InitializeComponent(); 
            m_Settings = AppSettings.Create();
            m_Settings.SettingsChanged += new AppSettings.SettingsChangedEventHandler(SettingsChanged);
            lblTitle.TileImage = m_Settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_Settings.TileImageIndex;
            m_scales = scaleCollection;
            LoadScalesList();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // A newly built delegate still removes the earlier subscription, because delegate
                // equality compares target and method; leaving it attached would keep this control
                // referenced by the settings object after disposal.
                m_Settings.SettingsChanged -= new AppSettings.SettingsChangedEventHandler(SettingsChanged);
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
