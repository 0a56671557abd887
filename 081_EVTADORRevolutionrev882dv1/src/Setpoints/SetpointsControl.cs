// From 064_EVTADORRevolutionrev1280v308/src/Setpoints/SetpointsControl.cs, namespace renamed; this model has no batching wizard, a kind is
// changed the way its Setpoint changes one, and New Setpoint opens its SetpointAddForm.
using System.Linq;
using System.Windows.Forms;
using EVTADOR.Revolution.rev882d.v1.Base;

namespace EVTADOR.Revolution.rev882d.v1.Setpoints
{
    /// <summary>
    /// The "Setpoint Definition" screen: the setpoints in a list, the chosen one's settings in the
    /// grid. New Setpoint gives the first free (OFF) setpoint the kind chosen in the dialog.
    /// </summary>
    public class SetpointsControl : SectionControl
    {
        private readonly Indicator m_indicator;
        private readonly Button btnNew = new Button { Text = "New Setpoint...", Dock = DockStyle.Bottom };

        public SetpointsControl(Indicator indicator)
            : base("Setpoint Definition", indicator.Setpoints.Cast<IndicatorChildBase>().ToList(), section => "Setpoint " + section.CommandSuffix.TrimStart('#'))
        {
            m_indicator = indicator;
            btnNew.Click += btnNew_Click;
            Controls.Add(btnNew);
        }

        /// <summary>
        /// A new kind resets the setpoint's other settings (Setpoint.ChangeSetpointKind), so the
        /// grid is shown again once the edit has ended.
        /// </summary>
        protected override void SetValue(SerialCommandBase setting, string text)
        {
            if (setting.EdpCommand == Setpoint.SP_KIND + CurrentSection.CommandSuffix)
            {
                ((Setpoint)CurrentSection).ChangeSetpointKind(((SerialCommandList)setting).ParameterList.GetMachineReadable(text));
                BeginInvoke(new MethodInvoker(LoadData));
            }
            else
            {
                base.SetValue(setting, text);
            }
        }

        private void btnNew_Click(object sender, System.EventArgs e)
        {
            using (var dlg = new SetpointAddForm(m_indicator.Setpoints))
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    Setpoint setpoint = m_indicator.Setpoints.GetFirstFreeSetpoint();
                    if (setpoint != null)
                    {
                        setpoint.ChangeSetpointKind(dlg.SelectedSetpointType);
                        ShowSection(setpoint);
                        LoadData();
                    }
                }
            }
        }
    }
}
