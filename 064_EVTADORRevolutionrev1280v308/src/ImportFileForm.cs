/*
 * Imports a saved configuration text file into the indicator, either for the sections whose check
 * boxes are ticked or for all of them. Both import buttons read the file and turn it into a
 * key-to-value dictionary with ParseConfigData. They always load the hardware cards first, then
 * hand the same dictionary to each chosen section through LoadConfiguration. No handler here
 * catches exceptions from reading, parsing or loading.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using EVTADOR.Revolution.rev1280.v308.Base;

namespace EVTADOR.Revolution.rev1280.v308
{
    /// <inheritdoc />
    public partial class ImportFileForm : Form
    {
        private readonly string m_fileName;
        private readonly Indicator m_indicator;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="indicator">
        /// The indicator instance.
        /// </param>
        /// <param name="fileName">
        /// The import file name.
        /// </param>
        public ImportFileForm(Indicator indicator, string fileName)
        {
            InitializeComponent();
            m_indicator = indicator;
            m_fileName = fileName;
        }

        /// <summary>
        /// Removes every LF and then splits on CR, so CRLF and CR line endings both work, while a
        /// file with LF-only endings becomes one line. Lines without '=' are skipped. The key is
        /// trimmed, and the value keeps its spaces and any later '='. A SETPOINT line is not
        /// stored; it sets a suffix added to every following key, so after SETPOINT=3 the line
        /// KIND=GROSS is stored as KIND#3 -&gt; GROSS. A repeated key makes Add throw
        /// ArgumentException.
        /// </summary>
        private static Dictionary<string, string> ParseConfigData(string configData)
        {
            string[] configLine = configData.Replace("\n", "").Split('\r');
            var dicConfig = new Dictionary<string, string>();

            string strSetpoint = "";
            foreach (string cfgLine in configLine)
            {
                int idx = cfgLine.IndexOf("=", StringComparison.Ordinal);
                if (idx != -1)
                {
                    string key = cfgLine.Substring(0, idx).Trim();
                    string value = cfgLine.Substring(idx + 1);

                    if (key == "SETPOINT")
                    {
                        strSetpoint = @"#" + value;
                        continue;
                    }

                    dicConfig.Add(key + strSetpoint, value);
                }
            }
            return dicConfig;
        }

        /// <summary>
        /// Prefers the ILoad920I loader and otherwise falls back to IndicatorChildBase.Load. If
        /// config is neither type, or is null, nothing is loaded.
        /// </summary>
        private static void LoadConfiguration(object config, Dictionary<string, string> dicConfig)
        {
            // new 920i method
            var s920I = config as ILoad920I;
            if (s920I != null)
            {
                s920I.Load920File(dicConfig);
                return;
            }

            // legacy 920i method
            (config as IndicatorChildBase)?.Load(dicConfig);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Closing a modal dialog without setting DialogResult leaves the caller with Cancel.
            Close();
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            // Reads the file with the system's default encoding.
            string readText = File.ReadAllText(m_fileName, System.Text.Encoding.Default);
            Dictionary<string, string> dicConfig = ParseConfigData(readText);

            // Hardware cards are loaded on every import, before any section and whatever the check
            // boxes say.
            m_indicator.HardwareCards.Load(dicConfig);

            if (chkScales.Checked)
            {
                LoadConfiguration(m_indicator.Scales, dicConfig);
            }

            if (chkComm.Checked)
            {
                LoadConfiguration(m_indicator.CommPorts, dicConfig);
            }
            if (chkFeatures.Checked)
            {
                LoadConfiguration(m_indicator.GeneralFeatures, dicConfig);
            }
            if (chkDIO.Checked)
            {
                LoadConfiguration(m_indicator.DigitalIo, dicConfig);
            }
            if (chkAnalogOut.Checked)
            {
                LoadConfiguration(m_indicator.AnalogOut, dicConfig);
            }

            if (chkDatabase.Checked)
            {
                LoadConfiguration(m_indicator.Database, dicConfig);
            }

            if (chkFieldbus.Checked)
            {
                LoadConfiguration(m_indicator.FieldBus, dicConfig);
            }

            if (chkTickets.Checked)
            {
                LoadConfiguration(m_indicator.Tickets, dicConfig);
            }

            if (chkWidgets.Checked)
            {
                LoadConfiguration(m_indicator.Widgets, dicConfig);
            }

            if (chkSetpoints.Checked)
            {
                LoadConfiguration(m_indicator.Setpoints, dicConfig);
            }

            // Returns OK even when no box is ticked, because the hardware cards were still loaded.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnImportAll_Click(object sender, EventArgs e)
        {
            // Takes the same steps as Import but loads all ten sections in the same fixed order,
            // without looking at the check boxes.
            string readText = File.ReadAllText(m_fileName, System.Text.Encoding.Default);
            Dictionary<string, string> dicConfig = ParseConfigData(readText);

            m_indicator.HardwareCards.Load(dicConfig);
            LoadConfiguration(m_indicator.Scales, dicConfig);
            LoadConfiguration(m_indicator.CommPorts, dicConfig);
            LoadConfiguration(m_indicator.GeneralFeatures, dicConfig);
            LoadConfiguration(m_indicator.DigitalIo, dicConfig);
            LoadConfiguration(m_indicator.AnalogOut, dicConfig);
            LoadConfiguration(m_indicator.Database, dicConfig);
            LoadConfiguration(m_indicator.FieldBus, dicConfig);
            LoadConfiguration(m_indicator.Tickets, dicConfig);
            LoadConfiguration(m_indicator.Widgets, dicConfig);
            LoadConfiguration(m_indicator.Setpoints, dicConfig);

            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
