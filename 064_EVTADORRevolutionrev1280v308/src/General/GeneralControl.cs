/*
 * Builds the Features screen by giving SectionControl the general settings followed by their child
 * sections. The general section is listed as "General", any IndustrialModeData child as
 * "Industrial Mode", and every other child as "Softkeys".
 */
using System.Collections.Generic;
using EVTADOR.Revolution.rev1280.v308.Base;

namespace EVTADOR.Revolution.rev1280.v308.General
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
            // With no children only the general section remains, and SectionControl then hides its
            // section list.
            if (general.Children != null)
            {
                sections.AddRange(general.Children);
            }
            return sections;
        }
    }
}
