/*
 * Two byte-sized action codes, 0x80 and 0x81, for removing or adding a stop cycle.
 */
namespace EVTADOR.Revolution.revqube.v313
{
    public enum CoreOffsetCycleAction : byte
    {
        RemoveStopCycle = 0x80,
        AddStopCycle = 0x81
    }
}
