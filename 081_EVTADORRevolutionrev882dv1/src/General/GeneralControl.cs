// From 064_EVTADORRevolutionrev1280v308/src/General/GeneralControl.cs, namespace renamed; this model's Features are its general settings alone.
using System.Collections.Generic;
using EVTADOR.Revolution.rev882d.v1.Base;

namespace EVTADOR.Revolution.rev882d.v1.General
{
    /// <summary>
    /// The "Features" screen: the general settings.
    /// </summary>
    public class GeneralControl : SectionControl
    {
        public GeneralControl(Indicator indicator)
            : base("Features", new List<IndicatorChildBase> { indicator.GeneralFeatures }, section => "General")
        {
        }
    }
}
