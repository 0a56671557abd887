// From 055_EVTADORRevolutionrev590ag/src/TktFormat.cs, namespace renamed; its ticket types named as the 480's eTicketType names them.
using System;

namespace EVTADOR.Revolution.rev480.v311.Ticket
{
	/// <summary>
	/// A single ticket format with its type, format string, printer and size.
	/// </summary>
	public sealed class TktFormat
	{
		#region CONSTRUCTORS

		/// <summary>
		/// Creates an empty format bound to the given ticket data.
		/// </summary>
		/// <param name="DataObj">TicketData</param>
		public TktFormat(TicketData DataObj)
		{
			m_eTicketType = eTicketType.None;
			m_FormatString = "";
			m_FormatName = "";
			m_Printer = "";
			m_Cols = m_Rows = 0;
			m_TicketData = DataObj;
		}

		/// <summary>
		/// Constructor accepting type and format
		/// </summary>
		/// <param name="DataObj">TicketData</param>
		/// <param name="type">eTicketType</param>
		/// <param name="fmt">Format string</param>
		/// <param name="prtr">Printer name</param>
		/// <param name="cols">ticket width</param>
		/// <param name="rows">ticket height</param>
		public TktFormat(TicketData DataObj, eTicketType type, string fmt, string prtr, int cols, int rows)
		{
			m_TicketData = DataObj;
			m_eTicketType = type;
			m_FormatString = fmt;
			// The display name always comes from the type; a type with no entry in GetNameFromType
			// yields an empty name.
			m_FormatName = GetNameFromType(type);
			m_Printer = prtr;
			m_Cols = cols;
			m_Rows = rows;
		}
		#endregion	// CONSTRUCTORS


		#region HELPER METHODS

		/// <summary>
		/// Given a label, return the associated name
		/// </summary>
		/// <param name="fmtLabel">Format Label</param>
		/// <returns>Format Name</returns>
		public static string GetNameFromLabel(string fmtLabel)
		{
			// Unknown labels return an empty string. This map has no entry for the audit, buffer,
			// pallet or total formats that GetNameFromType covers.
			switch (fmtLabel)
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
				case "GPFMT":
					return "Group Format";
				case "LDFMT":
					return "Load Format";
			}

			return "";
		}

		/// <summary>
		/// Given the ticket type, return the associated name
		/// </summary>
		/// <param name="ticketType">eTicketType</param>
		/// <returns>Format name</returns>
		public static string GetNameFromType(eTicketType ticketType)
		{
			switch (ticketType)
			{
				case eTicketType.Gross:
					return "Gross Format";
				case eTicketType.Net:
					return "Net Format";
				case eTicketType.Count:
					return "Count Format";
				case eTicketType.EDP:
					return "EDP Format";
				case eTicketType.Setpoint:
					return "Setpoint Format";
				case eTicketType.Header:
					return "Header Format";
				case eTicketType.TruckIn:
					return "Truck Weigh-In Format";
				case eTicketType.TruckOut:
					return "Truck Weigh-Out Format";
				case eTicketType.Auxiliary:
					return "Auxiliary Format";
				case eTicketType.Header1:
					return "Header One";
				case eTicketType.Header2:
					return "Header Two";
				case eTicketType.Accumulator:
					return "Accumulator Format";
				case eTicketType.TruckRegister:
					return "Truck Register Format";
				case eTicketType.Alert:
					return "Alert Format";
				case eTicketType.Audit:
					return "Audit Format";
				case eTicketType.Buffer:
					return "Buffer Format";
				case eTicketType.Pallet:
					return "Pallet Format";
				case eTicketType.Total:
					return "Total Format";
			}

			return "";
		}
		#endregion

		#region PROPERTIES

		public int Columns
		{
			get { return m_Cols; }
			set 
			{
				m_Cols = value;
				// Changing size or printer marks the ticket data as changed, but the FormatName,
				// FormatString and TicketType setters do not.
				m_TicketData.MarkAsChanged();
			}
		}

		/// <summary>
		/// Format Name will be a user friendly version of the format
		/// name such as Gross Format or HDRFMT will be put here
		/// </summary>
		public string FormatName
		{
			get { return m_FormatName; }
			set { m_FormatName = value; }
		}

		public string FormatString
		{
			get 
			{
                //
                // Added code to eliminate duplicate line feed on TM-U295 models.
                // The driver automatically adds a line feed (<LF>), and often, we
                // end the ticket format with a <LF> or \r\n. After reading from
                // indicator, we remove the duplicate only.
                //
                if (m_FormatString != null && m_Printer == "TM-U295")
                {
                    string fmt = m_FormatString;
                    // The mode sequence is ESC followed by character 113 ('q'); trimming happens
                    // only when this sequence appears somewhere in the format.
                    string truncMode = "" + (char)27 + (char)113;
                    bool trunk = (fmt.EndsWith(@"<NL>") && fmt.IndexOf(truncMode, 0) > -1);

                    if (trunk)
                    {
                        // Four characters are dropped, the length of "<NL>".
                        fmt = fmt.Substring(0, fmt.Length - 4);
                        // Reading the property changes the stored value, so each read can trim
                        // another trailing line end.
                        m_FormatString = fmt;
                    }

                    // This check runs on the result of the "<NL>" trim, so one read can remove
                    // both a "<NL>" and a "\r\n" before it.
                    trunk = (fmt.EndsWith("\r\n") && fmt.IndexOf(truncMode, 0) > -1);

                    if (trunk)
                    {
                        fmt = fmt.Substring(0, fmt.Length - 2);
                        m_FormatString = fmt;
                    }
                }

				return m_FormatString; 
			}
			set { m_FormatString = value; }
		}

		public string PrinterName
		{
			get { return m_Printer;}
			set { m_Printer = value; m_TicketData.MarkAsChanged(); }
		}

		public int Rows
		{
			get { return m_Rows; }
			set 
			{
				m_Rows = value;
				m_TicketData.MarkAsChanged();
			}
		}

		public eTicketType TicketType
		{
			get { return m_eTicketType; }
			set { m_eTicketType = value; }
		}
		#endregion	// PROPERTIES

		#region MEMBER DATA

		private int					m_Cols;
		private eTicketType			m_eTicketType;
		private string				m_FormatName;
		private string				m_FormatString;
		private string				m_Printer;
		private int					m_Rows;
		private TicketData			m_TicketData;

		#endregion	//MEMBER DATA
	}
}
