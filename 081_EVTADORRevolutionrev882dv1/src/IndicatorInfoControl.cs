// From 064_EVTADORRevolutionrev1280v308/src/IndicatorInfoControl.cs, namespace renamed; it takes the parent form's comm services as this model's InterfaceHandler hands them in, and holds its two texts.
using System;
using System.Drawing;
using System.Windows.Forms;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev882d.v1
{
    /// <summary>
    /// The first screen of the module: the indicator model, the firmware the setup is for and
    /// the firmware of the connected indicator, and the file the setup came from.
    /// </summary>
    public class IndicatorInfoControl : TitledControl
    {
        private readonly Indicator m_indicator;
        private readonly ListView lvwInfo = new ListView();

        /// <summary>
        /// The page shows the setup and needs no connection.
        /// </summary>
        public IndicatorInfoControl(Indicator indicator, IParentComm parentComm)
            : base("Indicator Information")
        {
            m_indicator = indicator;

            SuspendLayout();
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

            LoadData();
        }

        private void LoadData()
        {
            lvwInfo.Items.Clear();
            AddItem("Indicator Model", m_indicator.IndicatorName);
            AddItem("Setup Firmware Version", m_indicator.SoftwareRevision);
            AddItem("Indicator Firmware Version", string.IsNullOrEmpty(m_indicator.FirmwareRevision) ? "-" : m_indicator.FirmwareRevision);
            AddItem("File", m_indicator.IsNew ? "New file - not saved" : m_indicator.CurrentFilename);
            AddItem("File Date", m_indicator.FileDate);
            if (!string.IsNullOrEmpty(m_indicator.OldRevolutionVersion))
            {
                AddItem("", string.Format("Converted from Revolution ver - {0}", m_indicator.OldRevolutionVersion));
            }
        }

        private void AddItem(string item, string value)
        {
            lvwInfo.Items.Add(new ListViewItem(new[] { item, value }));
        }
    }
}
