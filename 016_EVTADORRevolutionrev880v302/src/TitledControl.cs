// From 064_EVTADORRevolutionrev1280v308/src/TitledControl.cs, namespace renamed to rev880.v302: the written Features screen's title band.
using System;
using System.Drawing;
using System.Windows.Forms;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev880.v302
{
    /// <summary>
    /// A screen with the title bar the other screens have: its tile follows the program's
    /// settings. A screen adds lblTitle last, so that it docks above the rest.
    /// </summary>
    public class TitledControl : UserControl
    {
        private readonly AppSettings m_settings;

        protected readonly TileLabel lblTitle = new TileLabel();

        public TitledControl(string title)
        {
            lblTitle.Text = " " + title;
            lblTitle.Dock = DockStyle.Top;
            lblTitle.Height = 32;
            lblTitle.Font = new Font("Tahoma", 14.25F, FontStyle.Bold);
            lblTitle.ForeColor = Color.White;

            m_settings = AppSettings.Create();
            m_settings.SettingsChanged += SettingsChanged;
            SettingsChanged(null, EventArgs.Empty);
        }

        private void SettingsChanged(object sender, EventArgs e)
        {
            lblTitle.TileImage = m_settings.TileBackgrounds;
            lblTitle.TileImageIndex = m_settings.TileImageIndex;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_settings.SettingsChanged -= SettingsChanged;
            }
            base.Dispose(disposing);
        }
    }
}
