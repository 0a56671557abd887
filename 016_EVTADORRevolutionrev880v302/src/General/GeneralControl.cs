// From 064_EVTADORRevolutionrev1280v308/src/General/GeneralControl.cs, namespace renamed to rev880.v302: the v3.02 InterfaceHandler opens it (Features) and no rev880 part holds it; it shows the v3.02 general settings and opens 016's IndustrialModeDataForm.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EVTADOR.Revolution.rev880.v302.Base;

namespace EVTADOR.Revolution.rev880.v302.General
{
    /// <summary>
    /// The "Features" screen: the general settings, and the Industrial Mode Settings button that
    /// opens the industrial (regulatory) mode dialog while the regulatory mode is INDUST.
    /// </summary>
    public class GeneralControl : SectionControl
    {
        private readonly Indicator m_indicator;
        private readonly Button btnIndustrialMode = new Button();

        public GeneralControl(Indicator indicator)
            : base("Features", new List<IndicatorChildBase> { indicator.GeneralFeatures }, section => "General")
        {
            m_indicator = indicator;
            btnIndustrialMode.Text = "Industrial Mode Settings...";
            btnIndustrialMode.Dock = DockStyle.Bottom;
            btnIndustrialMode.Click += btnIndustrialMode_Click;
            Controls.Add(btnIndustrialMode);
            SettingsGrid.CellValueChanged += (s, e) => EnableIndustrialMode();
            EnableIndustrialMode();
        }

        private void EnableIndustrialMode()
        {
            btnIndustrialMode.Enabled = string.Compare(m_indicator.GeneralFeatures[GeneralData.REGULATORY_MODE].MachineValue, "INDUST", StringComparison.OrdinalIgnoreCase) == 0;
        }

        private void btnIndustrialMode_Click(object sender, EventArgs e)
        {
            using (var form = new IndustrialModeDataForm(m_indicator))
            {
                form.ShowDialog(this);
            }
        }
    }
}
