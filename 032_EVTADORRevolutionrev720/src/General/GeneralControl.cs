// From 064_EVTADORRevolutionrev1280v308/src/General/GeneralControl.cs, namespace renamed; the screen is named Program, as the 720's navigation names it.
using System.Collections.Generic;
using EVTADOR.Revolution.rev720.Base;

namespace EVTADOR.Revolution.rev720.General
{
    /// <summary>
    /// The "Program" screen: the general settings, the industrial (regulatory) mode settings and
    /// the softkeys.
    /// </summary>
    public class GeneralControl : SectionControl
    {
        public GeneralControl(Indicator indicator)
            : base("Program", Sections(indicator.GeneralFeatures), section => section == indicator.GeneralFeatures ? "General" : section is IndustrialModeData ? "Industrial Mode" : "Softkeys")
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
