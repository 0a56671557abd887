using EVTADOR.Revolution.rev680.v1.Base;

namespace EVTADOR.Revolution.rev680.v1
{
}
