/*
 * Holds one ticket format: its type, format string and display name, along with a TicketData
 * object passed in at construction. The full constructor fills the display name through
 * GetNameFromType, and GetNameFromLabel maps a text label such as "FMT3" to the same names. All
 * three properties are settable, so changing TicketType later does not update FormatName.
 */
namespace EVTADOR.Revolution.rev1280.v308.cyleDex
{
    public sealed class TktFormat
    {
        private TicketData m_ticketData;

        /// <summary>
        /// Starts as an empty format, with type eNONE and both strings empty rather than null.
        /// </summary>
        public TktFormat(TicketData dataObj)
        {
            TicketType = eTicketType.eNONE;
            FormatString = "";
            FormatName = "";
            m_ticketData = dataObj;
        }

        public TktFormat(TicketData dataObj, eTicketType type, string fmt)
        {
            m_ticketData = dataObj;

            TicketType = type;
            FormatString = fmt;
            // For example, eFMT4 gives "Format 4", while eNONE gives an empty name.
            FormatName = GetNameFromType(type);
        }

        public static string GetNameFromType(eTicketType ticketType)
        {
            switch (ticketType)
            {
            case eTicketType.eFMT2:
                return "Format 2";
            case eTicketType.eFMT3:
                return "Format 3";
            case eTicketType.eFMT4:
                return "Format 4";
            case eTicketType.eFMT5:
                return "Format 5";
            case eTicketType.eFMT6:
                return "Format 6";
            default:
                return "";
            }
        }

        /// <summary>
        /// Labels must match exactly and are case-sensitive, so "fmt2", null or any unknown label
        /// gives an empty string.
        /// </summary>
        public static string GetNameFromLabel(string fmtLabel)
        {
            switch (fmtLabel)
            {
            case "FMT2":
                return "Format 2";
            case "FMT3":
                return "Format 3";
            case "FMT4":
                return "Format 4";
            case "FMT5":
                return "Format 5";
            case "FMT6":
                return "Format 6";
            default:
                return "";
            }
        }

        public eTicketType TicketType { get; set; }
        public string FormatString { get; set; }
        public string FormatName { get; set; }
    }
}
