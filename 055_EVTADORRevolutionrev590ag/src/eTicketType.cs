// From 068_EVTADORRevolutionrev420v313/src/eTicketType.cs, namespace renamed, with the formats TktFormat and TicketData name that it lacks (audit to load format).
namespace EVTADOR.Revolution.rev590ag
{
    /// <summary>
    /// The explicit values fix each ticket type's number, so members must not be renumbered or
    /// reordered. eNONE is the last value.
    /// </summary>
    public enum eTicketType
    {
        eGROSS  = 0,
        eNET    = 1,
        eCOUNT  = 2,
        eEDP    = 3,
        eSPT    = 4,
        eHDR    = 5,
        eTRWIN  = 6,
        eTRWOUT = 7,
        eAUX    = 8,
        eHDR1   = 9,
        eHDR2   = 10,
        eACCUM  = 11,
        eTRKREG = 12,
        eALERT  = 13,
        eAUDITFMT = 14,
        eBUFFER = 15,
        ePALLET = 16,
        eTOTAL  = 17,
        eGPFMT  = 18,
        eLDFMT  = 19,
        eNONE   = 20
    }
}
