using System;
using System.Drawing;
using System.Windows.Forms;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev1280.v308.Properties;

namespace EVTADOR.Revolution.rev1280.v308
{
    /// <summary>
    /// The first screen of the module: the indicator model, the firmware the setup is for and
    /// the firmware of the connected indicator, and the file the setup came from.
    /// </summary>
    public class IndicatorInfoControl : UserControl
    {
        private readonly Indicator m_indicator;
        private readonly AppSettings m_settings;
        private readonly TileLabel lblTitle = new TileLabel();
        private readonly ListView lvwInfo = new ListView();

        public IndicatorInfoControl(Indicator indicator)
        {
            m_indicator = indicator;

            SuspendLayout();
            lblTitle.Text = " Indicator Information";
            lblTitle.Dock = DockStyle.Top;
            lblTitle.Height = 32;
            lblTitle.Font = new Font("Tahoma", 14.25F, FontStyle.Bold);
            lblTitle.ForeColor = Color.White;
            lvwInfo.Dock = DockStyle.Fill;
            lvwInfo.View = View.Details;
            lvwInfo.HeaderStyle = ColumnHeaderStyle.None;
            lvwInfo.FullRowSelect = true;
            lvwInfo.Columns.Add("Item", 220);
            lvwInfo.Columns.Add("Value", 400);
            Controls.Add(lvwInfo);
            Controls.Add(lblTitle);
            Size = new Size(744, 468);
            ResumeLayout(false);

            m_settings = AppSettings.Create();
            m_settings.SettingsChanged += SettingsChanged;
            SettingsChanged(null, EventArgs.Empty);

            LoadData();
        }

        private void LoadData()
        {
            lvwInfo.Items.Clear();
            AddItem("Indicator Model", m_indicator.IndicatorName);
            AddItem("Setup Firmware Version", m_indicator.SoftwareRevision);
            AddItem("Indicator Firmware Version", string.IsNullOrEmpty(m_indicator.FirmwareRevision) ? "-" : m_indicator.FirmwareRevision);
            AddItem("File", m_indicator.IsNew ? Resources.IndicatorInfoControl_LoadData__New_file___not_saved_ : m_indicator.CurrentFilename);
            AddItem("File Date", m_indicator.FileDate);
            if (!string.IsNullOrEmpty(m_indicator.OldRevolutionVersion))
            {
                AddItem("", string.Format(Resources.IndicatorInfoControl_LoadData_Converted_from_Revolution_ver____0_, m_indicator.OldRevolutionVersion));
            }
        }

        private void AddItem(string item, string value)
        {
            lvwInfo.Items.Add(new ListViewItem(new[] { item, value }));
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
