/*
 * Four int-backed modes: automatic and manual, each with a hopper form at 0x02 and 0x03.
 */
namespace EVTADOR.Revolution.revqube.v313
{
    public enum DeadLoadCellAlgorithmMode : int
    {
        Automatic = 0x00,
        Manual = 0x01,
        AutomaticHopper = 0x02,
        ManualHopper = 0x03
    }
}
