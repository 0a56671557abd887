using EVTADOR.Revolution.rev680.v1.Navigation;
using EVTADOR.Revolution.rev680.v1.TicketEditor.HeaderDesign;

namespace EVTADOR.Revolution.rev680.v1
{
}
