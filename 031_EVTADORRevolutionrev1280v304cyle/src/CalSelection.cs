/*
 * Defines four selection codes numbered 0 to 3, with None as zero.
 */
using EVTADOR.Revolution.Library;
namespace EVTADOR.Revolution.rev1280.v304.cyleDex
{
    // ----- CAL SELECTION -----
    public enum CalSelection 
    {
        None        = 0x00,
        Standard    = 0x01,
        Theoretical = 0x02,
        TempZero    = 0x03
}
    // ----- END OF CALSELECTION -----
}
