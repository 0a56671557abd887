/*
 * Holds one ticket format: its type, a format string and a display name, tied to a TicketData
 * object that it stores but never reads here. The typed constructor derives the name from the
 * type, while the bare one starts at eNONE with empty strings. Two static lookups map either a
 * type or a label such as "FMT2" to the same "Format N" names.
 */
using System.Windows.Forms;
namespace EVTADOR.Revolution.rev1280.v304.cyleDex
{
    public sealed class TktFormat
    {
        #region Constructor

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
            // The name is set only here, so changing TicketType later leaves FormatName unchanged.
            FormatName = GetNameFromType(type);
        }
        #endregion

        #region Class functions
        public static string GetNameFromType(eTicketType ticketType)
        {
            switch(ticketType)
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
                // eNONE and any unlisted value give an empty name.
                default:
                    return "";
            }
        }
        public static string GetNameFromLabel(string fmtLabel)
        {
            switch(fmtLabel)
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
                // Matching is exact and case-sensitive, so "fmt2" or null falls through to an
                // empty string.
                default:
                    return "";
            }
        }
        #endregion
 

 
        #region Properties
        public eTicketType TicketType{get;set;}
        public string FormatString{get;set;}
        public string FormatName{get;set;}

        #endregion

        #region DataMember
        TicketData m_ticketData;
        #endregion
    }
}
