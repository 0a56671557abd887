using System;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev1280.v308.Base;

namespace EVTADOR.Revolution.rev1280.v308.Scale
{
    /// <summary>
    /// The Scales screen's scale wizard: the basic weighing settings of one scale (capacity, primary
    /// units and format, zero range, motion band) on one page. Finish stores them in the scale;
    /// a value a setting refuses keeps the page open with the message.
    /// </summary>
    public class ScaleWizardForm : Form
    {
        private static readonly string[] SETTINGS =
        {
            ScaleData.CMD_SC_CAPACITY, ScaleData.CMD_SC_PRI_UNITS, ScaleData.CMD_SC_PRI_FMT, "SC.ZRANGE", "SC.MOTBAND"
        };

        private readonly ScaleData m_scale;
        private readonly Control[] m_editors = new Control[SETTINGS.Length];
        private readonly ErrorProvider errorProvider = new ErrorProvider();

        public ScaleWizardForm(ScaleData scale)
        {
            m_scale = scale;
            Text = "Scale Wizard - Scale " + scale.CommandSuffix.TrimStart('#');
            ClientSize = new Size(420, 60 + SETTINGS.Length * 30);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;

            for (int i = 0; i < SETTINGS.Length; i++)
            {
                SerialCommandBase setting = scale[SETTINGS[i]];
                Controls.Add(new Label { Text = SETTINGS[i], Location = new Point(12, 15 + i * 30), AutoSize = true });
                Control editor;
                if (setting.ParameterList != null && setting.ParameterList.Count > 0)
                {
                    var combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
                    combo.Items.AddRange(setting.ParameterList.HumanReadableArray);
                    combo.SelectedIndex = combo.FindStringExact(setting.ToString());
                    editor = combo;
                }
                else
                {
                    editor = new TextBox { Text = setting.ToString(CultureInfo.CurrentCulture) };
                }
                editor.Location = new Point(200, 12 + i * 30);
                editor.Width = 200;
                editor.Name = SETTINGS[i];
                m_editors[i] = editor;
                Controls.Add(editor);
            }

            var btnFinish = new Button { Text = "Finish", Location = new Point(244, ClientSize.Height - 36) };
            var btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(325, ClientSize.Height - 36) };
            btnFinish.Click += (s, e) =>
            {
                if (Apply())
                {
                    DialogResult = DialogResult.OK;
                }
            };
            Controls.Add(btnFinish);
            Controls.Add(btnCancel);
            AcceptButton = btnFinish;
            CancelButton = btnCancel;
        }

        /// <summary>
        /// Stores every page value; false when a setting refused its value.
        /// </summary>
        public bool Apply()
        {
            bool allOk = true;
            for (int i = 0; i < SETTINGS.Length; i++)
            {
                try
                {
                    m_scale[SETTINGS[i]].Value = m_editors[i].Text;
                    errorProvider.SetError(m_editors[i], string.Empty);
                }
                catch (Exception ex)
                {
                    errorProvider.SetError(m_editors[i], ex.Message);
                    allOk = false;
                }
            }
            return allOk;
        }
    }

    /// <summary>
    /// The Scales screen's calibration wizard for a load cell or analog input scale, run on the
    /// connected indicator: with the scale empty, Zero (SC.WZERO#n) takes the dead load; with the
    /// test weight on it, Span stores the weight (SC.WVAL#n=weight) and takes the span
    /// (SC.WSPAN#n). The counts the indicator then holds (SC.LC.CD#n, SC.LC.CW#n) and the test
    /// weight become the scale's settings, so the setup keeps the calibration.
    /// </summary>
    public class CalibrationWizardForm : Form
    {
        private readonly IIndicatorComm m_comm;
        private readonly ScaleData m_scale;
        private readonly TextBox txtTestWeight = new TextBox();
        private readonly Label lblStatus = new Label { AutoSize = false };

        public CalibrationWizardForm(IIndicatorComm indicatorComm, ScaleData scale)
        {
            m_comm = indicatorComm;
            m_scale = scale;
            Text = "Calibration Wizard - Scale " + scale.CommandSuffix.TrimStart('#');
            ClientSize = new Size(420, 170);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;

            var btnZero = new Button { Text = "Zero", Location = new Point(12, 12), Width = 120 };
            btnZero.Click += (s, e) => Report(CalibrateZero(), "Zero calibration");
            Controls.Add(new Label { Text = "Test Weight", Location = new Point(12, 52), AutoSize = true });
            txtTestWeight.Location = new Point(140, 49);
            txtTestWeight.Text = scale[ScaleData.CMD_SC_WVAL].ToString(CultureInfo.CurrentCulture);
            var btnSpan = new Button { Text = "Span", Location = new Point(12, 84), Width = 120 };
            btnSpan.Click += (s, e) => Report(CalibrateSpan(txtTestWeight.Text), "Span calibration");
            lblStatus.Location = new Point(140, 88);
            lblStatus.Size = new Size(270, 40);
            var btnClose = new Button { Text = "Close", DialogResult = DialogResult.OK, Location = new Point(333, 135) };
            Controls.AddRange(new Control[] { btnZero, txtTestWeight, btnSpan, lblStatus, btnClose });
            CancelButton = btnClose;
        }

        private string Suffix => m_scale.CommandSuffix;

        private void Report(bool done, string step)
        {
            lblStatus.Text = step + (done ? " complete." : " failed.");
        }

        /// <summary>
        /// Takes the dead load and keeps the zero counts the indicator reports.
        /// </summary>
        public bool CalibrateZero()
        {
            return m_comm.IsConnected &&
                   m_comm.SendCommand("SC.WZERO" + Suffix, 0, 10000, 5, Encoding.UTF8) &&
                   ReadCounts(ScaleData.CMD_SC_LC_CD);
        }

        /// <summary>
        /// Stores the test weight and takes the span; keeps the weight and the span counts.
        /// </summary>
        public bool CalibrateSpan(string testWeight)
        {
            if (!m_comm.IsConnected ||
                !m_comm.SendCommand("SC.WVAL" + Suffix + "=" + testWeight, 0, 10000, 5, Encoding.UTF8) ||
                !m_comm.SendCommand("SC.WSPAN" + Suffix, 0, 10000, 5, Encoding.UTF8))
            {
                return false;
            }
            m_scale[ScaleData.CMD_SC_WVAL].MachineValue = testWeight;
            return ReadCounts(ScaleData.CMD_SC_LC_CW);
        }

        private bool ReadCounts(string command)
        {
            return m_scale[command].GetFromIndicator(m_comm);
        }
    }
}
