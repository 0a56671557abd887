/*
 * Holds one ticket format: its type, its format string, a display name and the TicketData object
 * it was given. The two static lookups turn either an eTicketType or a label such as "FMT3" into
 * the same display names and return an empty string for anything else. The second constructor uses
 * the type lookup to fill in the name.
 */
namespace EVTADOR.Revolution.revqube2
{
	public sealed class TktFormat
	{
		private eTicketType m_eTicketType;
		private string m_FormatString;
		private string m_FormatName;
		private TicketData m_TicketData;
		
		/// <summary>
		/// Starts with no format, meaning type eNONE with an empty string and name, so the caller
		/// can set the properties later.
		/// </summary>
		public TktFormat(TicketData DataObj)
		{
			m_eTicketType = eTicketType.eNONE;
			m_FormatString = "";
			m_FormatName = "";
			m_TicketData = DataObj;
		}
		
		public TktFormat(TicketData DataObj, eTicketType type, string fmt)
		{
			m_TicketData = DataObj;
			m_eTicketType = type;
			m_FormatString = fmt;
			m_FormatName = GetNameFromType(type);
		}
		
		/// <summary>
		/// Example: eFMT3 gives "Format 3", while eNONE falls to the default and gives an empty
		/// string.
		/// </summary>
		public static string GetNameFromType(eTicketType ticketType)
		{
			switch (ticketType)
			{
				case eTicketType.eFMT1:
					return "Format 1";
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
		/// The match is exact and case-sensitive, so "fmt1" or " FMT1" gives an empty string, and a
		/// null label also reaches the default.
		/// </summary>
		public static string GetNameFromLabel(string fmtLabel)
		{
			switch (fmtLabel)
			{
				case "FMT1":
					return "Format 1";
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

		public eTicketType TicketType
		{
			get { return m_eTicketType; }
			set { m_eTicketType = value; }
		}

		public string FormatString
		{
			get { return m_FormatString; }
			set { m_FormatString = value; }
		}

		/// <summary>
		/// Setting TicketType later does not change this name, because it is only derived in the
		/// second constructor.
		/// </summary>
		public string FormatName
		{
			get { return m_FormatName; }
			set { m_FormatName = value; }
		}
	}
	
	/// <summary>
	/// Values 0 to 5 are the six formats, and eNONE = 6 is what the first constructor uses for no
	/// format.
	/// </summary>
	public enum eTicketType : int
	{
		eFMT1 = 0,
		eFMT2 = 1,
		eFMT3 = 2,
		eFMT4 = 3,
		eFMT5 = 4,
		eFMT6 = 5,
		eNONE = 6
	}
	
	public enum CalSelection
	{
		None,
		Standard,
		Theoretical,
		TempZero
	}
	

}
