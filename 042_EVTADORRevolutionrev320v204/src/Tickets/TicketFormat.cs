// From 047_EVTADORRevolutionrev320isplus/src/Tickets/TicketFormat.cs, namespace renamed: TicketData uses it and no rev320 part holds it.
using System;

namespace EVTADOR.Revolution.rev320.v204.Tickets
{
	/// <summary>
	/// Holds one ticket format's layout text, printer name and size in columns and rows, plus a
	/// display name, for the TicketData owner passed to both constructors. Changing the printer,
	/// columns or rows calls the owner's MarkAsChanged, while the type, text and display-name
	/// setters do not. Two static lookups turn a TicketType or a short label string into the same
	/// display names, and any unmatched input gives an empty string.
	/// </summary>
	public class TicketFormat
	{
		private TicketType m_ticketType;
		private string m_format;
		private string m_formatName;
		private string m_printer;
		private int m_columns;
		private int m_rows;
		/// <summary>
		/// Owner that is told about edits; the printer, column and row setters dereference it, so
		/// it must not be null when they run.
		/// </summary>
		private TicketData m_ticketData;

		public TicketFormat(TicketData ticketData)
		{
			m_ticketType = TicketType.None;
			m_format = "";
			m_formatName = "";
			m_printer = "";
			m_columns = 0;
			m_rows = 0;
			m_ticketData = ticketData;
		}

		public TicketFormat(TicketData ticketData, TicketType ticketType, string format, string printer, int columns, int rows)
		{
			m_ticketData = ticketData;
			m_ticketType = ticketType;
			m_format = format;
			// The display name is derived from the type, so a type outside the switch leaves
			// FormatName empty; the one-argument constructor also leaves it empty until FormatName
			// is set.
			m_formatName = GetNameFromType(ticketType);
			m_printer = printer;
			m_columns = columns;
			m_rows = rows;
		}

		public static string GetNameFromType(TicketType ticketType)
		{
			switch (ticketType)
			{
				case TicketType.Gross:
					return "Gross Format";
				case TicketType.Net:
					return "Net Format";
				case TicketType.Count:
					return "Count Format";
				case TicketType.EDP:
					return "EDP Format";
				case TicketType.Setpoint:
					return "Setpoint Format";
				case TicketType.Header:
					return "Header Format";
				case TicketType.TruckIn:
					return "Truck Weigh-In Format";
				case TicketType.TruckOut:
					return "Truck Weigh-Out Format";
				case TicketType.Auxiliary:
					return "Auxiliary Format";
				case TicketType.Header1:
					return "Header One";
				case TicketType.Header2:
					return "Header Two";
				case TicketType.Accumulator:
					return "Accumulator Format";
				case TicketType.TruckRegister:
					return "Truck Register Format";
				case TicketType.Alert:
					return "Alert Format";
				default:
					return "";
			}
		}

		/// <summary>
		/// Gives the same display names as GetNameFromType, so "TRWIN" and TicketType.TruckIn both
		/// yield "Truck Weigh-In Format"; matching is case-sensitive, and a null or unknown label
		/// falls to the default and returns an empty string.
		/// </summary>
		public static string GetNameFromLabel(string formatLabel)
		{
			switch (formatLabel)
			{
				case "GFMT":
					return "Gross Format";
				case "NFMT":
					return "Net Format";
				case "CFMT":
					return "Count Format";
				case "EDPFMT":
					return "EDP Format";
				case "SPFMT":
					return "Setpoint Format";
				case "HDRFMT":
					return "Header Format";
				case "TRWIN":
					return "Truck Weigh-In Format";
				case "TRWOUT":
					return "Truck Weigh-Out Format";
				case "AUXFMT":
					return "Auxiliary Format";
				case "HDRFMT1":
					return "Header One";
				case "HDRFMT2":
					return "Header Two";
				case "ACCFMT":
					return "Accumulator Format";
				case "TRKREGFMT":
					return "Truck Register Format";
				case "ALERTFMT":
					return "Alert Format";
				default:
					return "";
			}
		}

		public TicketType TicketType
		{
			get { return m_ticketType; }
			set { m_ticketType = value; }
		}

		public string Format
		{
			get
			{
				// Trimming applies only when the printer name equals this literal, and only if the
				// two-character sequence built below appears somewhere in the text.
				if (m_format != null && m_printer == "TM-U295")
				{
					string format = m_format;

					string tempString = string.Format("{0}{1}", (char)27, (char)113);
					// The two checks run in order on the same local, so a text ending in
					// "\r\n<NL>" first loses the 4-character "<NL>" and then the trailing "\r\n".
					if (format.EndsWith("<NL>") && format.IndexOf(tempString, 0) > -1)
					{
						format = format.Substring(0, format.Length - 4);
						// The trimmed text is written back, so reading Format changes the stored
						// value, and later reads see the shorter text.
						m_format = format;
					}
					if (format.EndsWith("\r\n") && format.IndexOf(tempString, 0) > -1)
					{
						format = format.Substring(0, format.Length - 2);
						m_format = format;
					}
				}

				return m_format;
			}
			
			set { m_format = value; }
		}

		public string PrinterName
		{
			get { return m_printer; }
			set
			{
				m_printer = value;
				m_ticketData.MarkAsChanged();
			}
		}

		public int Columns
		{
			get { return m_columns; }
			set 
			{ 
				m_columns = value;
				m_ticketData.MarkAsChanged();
			}
		}

		public int Rows
		{
			get { return m_rows; }
			set
			{
				m_rows = value;
				m_ticketData.MarkAsChanged();
			}
		}

		public string FormatName
		{
			get { return m_formatName; }
			set { m_formatName = value; }
		}
	}
}
