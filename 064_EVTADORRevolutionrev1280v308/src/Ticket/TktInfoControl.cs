using System.Linq;
using EVTADOR.Revolution.rev1280.v308.Base;

namespace EVTADOR.Revolution.rev1280.v308.Ticket
{
    /// <summary>
    /// The "Ticket Formatting" screen: each ticket's settings (its ports); the formats themselves
    /// are edited in the Ticket Editor.
    /// </summary>
    public class TktInfoControl : SectionControl
    {
        public TktInfoControl(Indicator indicator)
            : base("Ticket Information", indicator.Tickets.Cast<IndicatorChildBase>().ToList(), section => ((Ticket)section).Name)
        {
        }
    }
}
