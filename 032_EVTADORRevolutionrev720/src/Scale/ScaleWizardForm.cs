// From 064_EVTADORRevolutionrev1280v308/src/Scale/ScaleWizards.cs (its ScaleWizardForm), namespace renamed and its settings named as the 720's ScaleData names them: the 820's Scales screen opens it and no rev720 or rev820 part holds it.
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using EVTADOR.Revolution.rev720.Base;

namespace EVTADOR.Revolution.rev720.Scale
{
    /// <summary>
    /// The Scales screen's scale wizard: the basic weighing settings of one scale (graduations, primary
    /// units, decimal point and display divisions, zero range, motion band) on one page. Finish stores them in the scale;
    /// a value a setting refuses keeps the page open with the message.
    /// </summary>
    public class ScaleWizardForm : Form
    {
        private static readonly string[] SETTINGS =
        {
            ScaleData.CMD_SC_GRADS, ScaleData.CMD_SC_PRI_UNITS, ScaleData.CMD_SC_PRI_DECPNT, ScaleData.CMD_SC_PRI_DSPDIV, ScaleData.CMD_SC_ZRANGE, ScaleData.CMD_SC_MOTBAND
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
}
