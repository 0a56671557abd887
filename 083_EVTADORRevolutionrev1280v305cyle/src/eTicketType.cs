/*
 * Lists ticket types: formats eFMT2 to eFMT6, then eNONE.
 */
namespace EVTADOR.Revolution.rev1280.v305.cyleDex
{
    using EVTADOR.Revolution.Library;
    using System.Windows.Forms;

    public enum eTicketType
    {
        /// <summary>
        /// Value 0, so the default for an unset field.
        /// </summary>
        eFMT2,
        eFMT3,
        eFMT4,
        eFMT5,
        eFMT6,
        eNONE
    }
}
