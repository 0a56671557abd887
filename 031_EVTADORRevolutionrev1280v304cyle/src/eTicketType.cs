/*
 * Numbers five formats from 0; eNONE is 5, so default(eTicketType) is eFMT2.
 */
namespace EVTADOR.Revolution.rev1280.v304.cyleDex
{
    public enum eTicketType
    {
        eFMT2 = 0x00,
        eFMT3 = 0x01,
        eFMT4 = 0x02,
        eFMT5 = 0x03,
        eFMT6 = 0x04,
        eNONE = 0x05,
    }
}
