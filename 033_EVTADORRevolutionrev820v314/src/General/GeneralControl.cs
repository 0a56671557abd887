// From 064_EVTADORRevolutionrev1280v308/src/General/GeneralControl.cs, namespace renamed.
using System.Collections.Generic;
using EVTADOR.Revolution.rev820.v314.Base;

namespace EVTADOR.Revolution.rev820.v314.General
{
    /// <summary>
    /// The "Features" screen: the general settings, the industrial (regulatory) mode settings and
    /// the softkeys.
    /// </summary>
    public class GeneralControl : SectionControl
    {
        public GeneralControl(Indicator indicator)
            : base("Features", Sections(indicator.GeneralFeatures), section => section == indicator.GeneralFeatures ? "General" : section is IndustrialModeData ? "Industrial Mode" : "Softkeys")
        {
        }

        private static IList<IndicatorChildBase> Sections(GeneralData general)
        {
            var sections = new List<IndicatorChildBase> { general };
            if (general.Children != null)
            {
                sections.AddRange(general.Children);
            }
            return sections;
        }
    }
}
