// After 064_EVTADORRevolutionrev1280v308/src/General/GeneralControl.cs, namespace renamed: the Digital I/O screen over the 820's DigitalIO section, a grid of its points on the section screen.
using System.Collections.Generic;
using EVTADOR.Revolution.rev820.v314.Base;

namespace EVTADOR.Revolution.rev820.v314.DigitalIO
{
    /// <summary>
    /// Shows and edits the function of every digital I/O point, onboard and in slot 2.
    /// </summary>
    public class DigIOControl : SectionControl
    {
        public DigIOControl(DigitalIO digitalIO)
            : base("Digital I/O", new List<IndicatorChildBase> { digitalIO }, section => "Digital I/O")
        {
        }
    }
}
