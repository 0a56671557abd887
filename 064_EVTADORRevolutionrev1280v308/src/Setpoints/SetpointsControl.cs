using System.Linq;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev1280.v308.Base;
using EVTADOR.Revolution.rev1280.v308.Properties;

namespace EVTADOR.Revolution.rev1280.v308.Setpoints
{
    /// <summary>
    /// The "Setpoint Definition" screen: the setpoints in a list, the chosen one's settings in the
    /// grid. Tools, Batching Wizard builds a batching sequence of setpoints.
    /// </summary>
    public class SetpointsControl : SectionControl, IBatchWizard
    {
        private readonly Indicator m_indicator;

        public SetpointsControl(Indicator indicator, IParentToolbar parentToolbar)
            : base("Setpoint Definition", indicator.Setpoints.Cast<IndicatorChildBase>().ToList(), section => "Setpoint " + section.CommandSuffix.TrimStart('#'))
        {
            m_indicator = indicator;
        }

        /// <summary>
        /// Runs the batching wizard; once it has rebuilt the setpoints, reminds the user that they
        /// still need their digital I/O and target weights.
        /// </summary>
        void IBatchWizard.Show()
        {
            using (var wizard = new BatchingWizardForm(m_indicator))
            {
                if (wizard.ShowDialog(this) == DialogResult.OK)
                {
                    MessageBox.Show(this, Resources.SetpointsControl_Show_The_newly_created_setpoints_require_digital_I_O__and_target_weight_configuration_);
                    LoadData();
                }
            }
        }
    }
}
