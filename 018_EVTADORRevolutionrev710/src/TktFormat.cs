using System;

namespace EVTADOR.Revolution.rev710
{
	/// <summary>
	/// One ticket format of the 710: its type, the format text the indicator keeps under the
	/// type's EDP name (GFMT, NFMT, ...), and the printer and ticket size the editor shows it with.
	/// </summary>
	public sealed class TktFormat
	{
		private static readonly eTicketType[] s_types  = { eTicketType.eGROSS, eTicketType.eNET, eTicketType.eEDP, eTicketType.eSPT, eTicketType.eHDR, eTicketType.eTRWIN, eTicketType.eTRWOUT };
		private static readonly string[] s_names  = { "GFMT", "NFMT", "EDPFMT", "SPFMT", "HDRFMT", "TRWIN", "TRWOUT" };
		private static readonly string[] s_labels = { "Gross Format", "Net Format", "EDP Format", "Setpoint Format", "Header Format", "Truck In Format", "Truck Out Format" };

		private TicketData	m_TicketData;
		private eTicketType	m_eTicketType;
		private string		m_FormatName;
		private string		m_FormatString;
		private string		m_Printer;
		private int			m_Cols;
		private int			m_Rows;

		public TktFormat( TicketData DataObj )
		{
			m_TicketData	= DataObj;
			m_eTicketType	= eTicketType.eNONE;
			m_FormatName	= "";
			m_FormatString	= "";
			m_Printer		= "";
		}

		public TktFormat( TicketData DataObj, eTicketType type, string fmt, string prtr, int cols, int rows )
		{
			m_TicketData	= DataObj;
			m_eTicketType	= type;
			m_FormatName	= GetNameFromType( type );
			m_FormatString	= fmt;
			m_Printer		= prtr;
			m_Cols			= cols;
			m_Rows			= rows;
		}

		/// <summary>
		/// The EDP name of a format type, e.g. eGROSS gives "GFMT"; eNONE gives "".
		/// </summary>
		public static string GetNameFromType( eTicketType ticketType )
		{
			int i = Array.IndexOf( s_types, ticketType );
			return ( i < 0 ) ? "" : s_names[i];
		}

		/// <summary>
		/// The EDP name for a label the editor lists, e.g. "Gross Format" gives "GFMT"; an unknown
		/// label gives "".
		/// </summary>
		public static string GetNameFromLabel( string fmtLabel )
		{
			int i = Array.IndexOf( s_labels, fmtLabel );
			return ( i < 0 ) ? "" : s_names[i];
		}

		/// <summary>
		/// The label the editor lists for a format type; eNONE gives "".
		/// </summary>
		public static string GetLabelFromType( eTicketType ticketType )
		{
			int i = Array.IndexOf( s_types, ticketType );
			return ( i < 0 ) ? "" : s_labels[i];
		}

		public string FormatName
		{
			get { return m_FormatName; }
			set { m_FormatName = value; }
		}

		public string FormatString
		{
			get { return m_FormatString; }
			set { m_FormatString = value; }
		}

		/// <summary>
		/// Changing the printer or the ticket size marks the ticket data as changed.
		/// </summary>
		public string PrinterName
		{
			get { return m_Printer; }
			set { m_Printer = value; m_TicketData.MarkAsChanged(); }
		}

		public int Columns
		{
			get { return m_Cols; }
			set { m_Cols = value; m_TicketData.MarkAsChanged(); }
		}

		public int Rows
		{
			get { return m_Rows; }
			set { m_Rows = value; m_TicketData.MarkAsChanged(); }
		}

		public eTicketType TicketType
		{
			get { return m_eTicketType; }
			set { m_eTicketType = value; }
		}
	}
}
