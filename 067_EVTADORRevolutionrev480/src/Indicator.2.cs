namespace EVTADOR.Revolution.rev480
{
    using EVTADOR.Revolution.rev480.Analog;
    using EVTADOR.Revolution.rev480.Base;
}
