using System;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using System.Collections;
using System.Collections.Specialized;
using System.Collections.Generic;
using EVTADOR.Revolution.revcw90.v313.Base;

namespace EVTADOR.Revolution.revcw90.v313.Ticket
{
	// Ticket
	public class Ticket : IndicatorChildBase, IReloadDefaults, IChildPrint
	{
		#region Constants

		/// <summary>
		/// Exposed only through MaxTicketSize; nothing in this class compares the Format length
		/// against it.
		/// </summary>
		private const int	MAX_TICKET_SIZE = 300;				// number of characters in a ticket format
		/// <summary>
		/// Every command this class builds is passed this XPath, which selects the Tickets dataset
		/// in the configuration document.
		/// </summary>
		private const string XPATH			= "//Revolution/Indicator/Dataset[@type='Tickets']";

		#endregion

		#region Private Fields
		
		/// <summary>
		/// Set once by the constructor and read by Initialize to pick the command names, so it must
		/// be assigned before Initialize runs.
		/// </summary>
		private TicketType m_ticketType;
		private SerialCommandString m_format;
		/// <summary>
		/// Left null for Header1 and Header2 tickets, like m_vert and m_horz, because Initialize
		/// only builds a format command for them; every accessor checks these for null.
		/// </summary>
		private SerialCommandInt    m_printer;
		private SerialCommandInt	m_vert;
		private SerialCommandInt	m_horz;
		/// <summary>
		/// -1 means the ticket has no index. A positive value is appended as "#n" to both the
		/// command names and the Name.
		/// </summary>
		int m_formatIndex = -1;

		#endregion

		#region Class constructors

		/// <summary>
		/// The ticket has no index, so its commands take the plain form, for example "GFMT.FMT" and
		/// "GFMT.PRN" for a Gross ticket.
		/// </summary>
		public Ticket(TicketType ticketType, XmlDocument xmlDoc, Indicator indicator)
			: base(xmlDoc, "", indicator)
		{
			m_ticketType = ticketType;
			Initialize();
		}

		public Ticket(TicketType ticketType, XmlDocument xmlDoc, Indicator indicator, int formatIndex)
			: base(xmlDoc, "", indicator)
		{
			// Index zero or below is rejected, so the -1 sentinel can never be set through this
			// constructor.
			if(formatIndex <= 0) throw new ArgumentOutOfRangeException("formatIndex is out of bounds.");
			m_formatIndex = formatIndex;
			m_ticketType = ticketType;
			Initialize();
		}

		#endregion

		#region IndicatorChildBase overrides

		/// <summary>
		/// Only the format command's data is emitted; printer, height and width are not part of
		/// this string.
		/// </summary>
		protected internal override string GetConfigData()
		{
			StringBuilder result = new StringBuilder(MaxDataLength);

			if(m_format != null)
			{
				if(m_printer != null)
				{
					// A new Printers list is built on each call, and the ticket's printer value is
					// used as an index into its PrinterModels.
					Printers printers = new Printers(); 
					if(printers.PrinterModels[(int)m_printer.Value].ToString() == "TM-U295")
					{
						string ret = Format;
						string stringToCheck = string.Format("{0}{1}", (char)0x1b, 'q');
						// For a TM-U295, a format that ends in "<NL>" and also contains the escape
						// character followed by 'q' loses that trailing four-character token. For
						// example, "A<ESC>qB<NL>" becomes "A<ESC>qB". The shortened text is
						// written back through Format, so the stored value changes, not just the
						// output.
						if (ret.EndsWith("<NL>") && ret.IndexOf(stringToCheck, 0) > -1)
						{
							ret = ret.Substring(0, (ret.Length - 4));
							Format = ret;
						}
					}
				}
				result.Append(m_format.GetConfigData());
			}

			return result.ToString();
		}

		/// <summary>
		/// A null communication object returns false. Otherwise only the format is read back from
		/// the indicator; printer, height and width travel through TicketCollection's CustomSave
		/// and CustomLoad instead.
		/// </summary>
		protected override bool GetFromIndicatorImpl(IIndicatorComm IndicatorComm, bool ignoreUploadErrors)
		{
			if(IndicatorComm == null)
				return false;

			if(m_format != null)
				m_format.GetFromIndicator(IndicatorComm);

			return true;
		}

		/// <summary>
		/// Only the format is restored from the dictionary; a null dictionary leaves the ticket
		/// unchanged.
		/// </summary>
		protected override void LoadImpl(ListDictionary dicConfig)
		{
			if(dicConfig == null)
				return;

			if(m_format != null)
				m_format.Load(dicConfig);
 
		}

		/// <summary>
		/// The ticket's settings are its own fields, not the base's Parameters, so they are cleared
		/// here, as IsDirty reads them.
		/// </summary>
		protected override void MarkAsNotDirtyImpl()
		{
			// For header tickets three of these entries are null and are skipped; the list matches
			// the four commands IsDirty inspects.
			foreach (SerialCommandBase command in new SerialCommandBase[] { m_format, m_printer, m_vert, m_horz })
				if (command != null)
					command.MarkAsNotDirty();
		}

		protected override bool SendToIndicatorImpl(IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc)
		{
			ArrayList list = new ArrayList();
			// The list holds at most the format command, so it is the only setting sent to the
			// indicator.
			if(m_format != null) list.Add(m_format);
 
			foreach(SerialCommandBase command in list)
			{
				// Stops at the first failed send and returns false, so later commands in the list
				// are not attempted.
				if(!command.SendToIndicator(IndicatorComm, callbackFunc))
					return false;
			}
			return true;
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Maps a ticket type to its indicator command prefix, for example TruckIn to "TRWIN". An
		/// unlisted type gives "", which makes the non-header commands begin with a bare ".".
		/// </summary>
		private static string GetCommandForType(TicketType ticketType)
		{
			switch(ticketType)
			{
				case TicketType.Gross:			return "GFMT";
				case TicketType.Net:			return "NFMT";
				case TicketType.TruckIn:		return "TRWIN";
				case TicketType.TruckOut:		return "TRWOUT";
				case TicketType.TruckRegister:	return "TR";
				case TicketType.Auxiliary:      return "AUXFMT";
				case TicketType.Accumulator:	return "ACC";
				case TicketType.Alert:			return "ALERT";
				case TicketType.Setpoint:		return "SPFMT";
				case TicketType.Header1:		return "HDRFMT1";
				case TicketType.Header2:		return "HDRFMT2";
				case TicketType.Audit:			return "AUD";
			   	case TicketType.Buffer:			return "BUF";
				default: return "";
            }
		}

		private void Initialize()
		{
			// Header tickets use the prefix itself as their only command, such as "HDRFMT1", and
			// get no printer or size commands.
			if (m_ticketType == TicketType.Header1 || m_ticketType == TicketType.Header2)
			{
				m_format	= new SerialCommandString (GetCommandForType (m_ticketType), ConfigDoc, XPATH, Indicator);
			}
			else
			{
			   	string command;

			    if (m_formatIndex == -1)
			    {
			        // With no index, Gross produces "GFMT.FMT", "GFMT.PRN", "GFMT.VERT" and
			        // "GFMT.HORZ".
			        command = GetCommandForType(m_ticketType) + ".";
			        m_format	= new SerialCommandString (command + "FMT", ConfigDoc, XPATH, Indicator);
			        m_printer	= new SerialCommandInt    (command + "PRN", ConfigDoc, XPATH, Indicator);
			        m_vert		= new SerialCommandInt    (command + "VERT", ConfigDoc, XPATH, Indicator);
			        m_horz		= new SerialCommandInt    (command + "HORZ", ConfigDoc, XPATH, Indicator);
			    }
			    else
			    {
			        string type = GetCommandForType(m_ticketType);
			        // With index 2, Gross produces "GFMT.FMT#2", and likewise for PRN, VERT and
			        // HORZ.
			        m_format = new SerialCommandString(String.Format("{0}.FMT#{1}", type, m_formatIndex), ConfigDoc, XPATH, Indicator);
			        m_printer = new SerialCommandInt(String.Format("{0}.PRN#{1}", type, m_formatIndex), ConfigDoc, XPATH, Indicator);
			        m_vert = new SerialCommandInt(String.Format("{0}.VERT#{1}", type, m_formatIndex), ConfigDoc, XPATH, Indicator);
			        m_horz = new SerialCommandInt(String.Format("{0}.HORZ#{1}", type, m_formatIndex), ConfigDoc, XPATH, Indicator);
			    }
			}
			
		}

		#endregion

		#region IReloadDefaults implementation

		/// <summary>
		/// Each command that exists reverts to its default; headers only reset their format.
		/// </summary>
		void IReloadDefaults.ReloadDefaults()
		{
			if(m_format!=null)
				m_format.ReloadDefault();
			if(m_printer!=null)
				m_printer.ReloadDefault();
			if(m_vert!=null)
				m_vert.ReloadDefault();
			if(m_horz!=null)
				m_horz.ReloadDefault();
		}

		#endregion

		#region IChildPrint implementation

		/// <summary>
		/// Writes an element token and the ticket Name, then "Format: ...". Only non-header tickets
		/// add the printer number, height and width, each on its own CRLF-terminated line.
		/// </summary>
		public string GetPrintData(IPrintController pc)
		{
			StringBuilder result = new StringBuilder(MaxPrintLength);

			result.Append(pc.ElementToken);
			result.Append(Name);
			result.Append("\r\n");
			
			result.Append("Format");
			result.Append(": ");
			result.Append(Format);
			result.Append("\r\n");
			if(TicketType != TicketType.Header1 && TicketType != TicketType.Header2)
			{
				result.Append("Printer");
				result.Append(": ");
				result.Append(Printer);
				result.Append("\r\n");
				result.Append("Ticket Height");
				result.Append(": ");
				result.Append(TicketHeight);
				result.Append("\r\n");
				result.Append("Ticket Width");
				result.Append(": ");
				result.Append(TicketWidth);
				result.Append("\r\n");
			}

			return result.ToString();
		}
		#endregion

		#region Public Methods

		public static string GetNameForType(TicketType ticketType, int formatIndex)
		{
			// Produces the same text as Name for an indexed ticket, for example "Gross Format#3",
			// so the result can be passed to TicketCollection.GetTicket.
			return String.Format("{0}#{1}", GetNameForType(ticketType), formatIndex);
		}

		public static string GetNameForType(TicketType ticketType)
		{
			switch(ticketType)
			{
				case TicketType.Gross:			return "Gross Format";
				case TicketType.Net:			return "Net Format";
				case TicketType.TruckIn:		return "Truck Weigh In Format";
				case TicketType.TruckOut:		return "Truck Weigh Out Format";
				case TicketType.TruckRegister:	return "Truck Register Format";
				case TicketType.Auxiliary:      return "Auxiliary Format";
				case TicketType.Accumulator:	return "Accumulator Format";
				case TicketType.Alert:			return "Alert Format";
				case TicketType.Setpoint:		return "Setpoint Format";
				case TicketType.Header1:		return "Header One";
				case TicketType.Header2:		return "Header Two";			
				case TicketType.Audit:			return "Audit Format";	
			    case TicketType.Buffer:			return "Buffer Format";
				default: return "";
			}
		}

		#endregion

		#region Public Properties

		/// <summary>Name of ticket according to type</summary>
		public string Name
		{
			// Name doubles as the key in TicketCollection's hashtable, so two tickets with the
			// same type and index cannot both be stored there.
			get
			{
			    if (m_formatIndex == -1)
			        return GetNameForType(TicketType);
			    else
			        return String.Format("{0}#{1}", GetNameForType(TicketType), m_formatIndex);
			}
		}

		/// <summary>Same as IsDirty except only available to Collection object</summary>
		public override bool IsDirty
		{
			get
			{
				bool result = false;
										
				// True if any command that exists reports a change; MarkAsNotDirtyImpl clears
				// these same four commands.
				if(m_format !=null) result	= result || m_format.IsDirty;
				if(m_printer!=null) result	= result || m_printer.IsDirty;
				if(m_vert   !=null)	result	= result || m_vert.IsDirty;
				if(m_horz   !=null)	result	= result || m_horz.IsDirty;
				return result;
			}
		}
		/// <summary>Ticket type represents the output device settings for the ticket format</summary>
		public TicketType TicketType
		{
			get
			{
				return m_ticketType;
			}
		}

		/// <summary>Format defines the fields and order of fields on a ticket</summary>
		public string Format
		{
			get
			{
				if(m_format != null) return m_format.ToString();
				return string.Empty;
			}

			set
			{
				// No null check is needed, because every path through Initialize assigns m_format.
				m_format.Value = value;
			}
		}

		/// <summary>Printer defines the printer the ticket will be sent to</summary>
		public int Printer
		{
			get
			{
				// Header tickets have no printer command, so they read 0 and ignore writes;
				// TicketHeight and TicketWidth behave the same way.
				if(m_printer != null) return Convert.ToInt32(m_printer.Value);
				return 0;
			}

			set
			{
				if(m_printer != null) m_printer.Value = value;
			}
		}

		/// <summary>The ticket height</summary>
		public int TicketHeight
		{
			get
			{
				if(m_vert != null) return (int)m_vert.Value;
				return 0;
			}

			set
			{
				if(m_vert != null) m_vert.Value = value;
			}
		}
		/// <summary>The ticket width</summary>
		public int TicketWidth
		{
			get
			{
				if(m_horz != null) return (int)m_horz.Value;
				return 0;
			}

			set
			{
				if(m_horz != null) m_horz.Value = value;
			}
		}

        /// <summary>
        /// Max. size of ticket format in bytes
        /// </summary>
        public int MaxTicketSize
        {
            get 
            { 
                return MAX_TICKET_SIZE; 
            }
        }

		#endregion
	}

	// TicketCollection
	public class TicketCollection : IndicatorChildBase, System.Collections.IEnumerable, IChildPrint, IReloadDefaults, IChildCustomPersist
	{

		#region Private field

		private EVTADOR.Revolution.Library.Printers m_printers;
		private Hashtable m_tickets = new Hashtable();
		/// <summary>
		/// Builds six fixed, unindexed tickets keyed by their Name. Hashtable.Add throws if two of
		/// them produce the same name.
		/// </summary>
		public TicketCollection(XmlDocument xmlDoc, Indicator indicator) : base(xmlDoc, "", indicator)
		{
			this.m_printers = new EVTADOR.Revolution.Library.Printers();
			Ticket ticket = new Ticket(TicketType.Gross, xmlDoc, indicator);
			this.m_tickets.Add(ticket.Name, ticket);
			ticket = new Ticket(TicketType.Net, xmlDoc, indicator);
			this.m_tickets.Add(ticket.Name, ticket);
			ticket = new Ticket(TicketType.Accumulator, xmlDoc, indicator);
			this.m_tickets.Add(ticket.Name, ticket);
			ticket = new Ticket(TicketType.Header1, xmlDoc, indicator);
			this.m_tickets.Add(ticket.Name, ticket);
			ticket = new Ticket(TicketType.Header2, xmlDoc, indicator);
			this.m_tickets.Add(ticket.Name, ticket);
			ticket = new Ticket(TicketType.Buffer, xmlDoc, indicator);
			this.m_tickets.Add(ticket.Name, ticket);
		}

		#endregion

		#region IndicatorChildBase overrides

		protected internal override string GetConfigData()
		{
			StringBuilder sb = new StringBuilder(MaxPrintLength);

			// Hashtable enumeration order is not insertion order, so the order of tickets in this
			// string is not guaranteed; the same holds for sending, uploading and printing.
			foreach(Ticket t in m_tickets.Values)
				sb.Append(t.GetConfigData());

			return sb.ToString();
		}

		protected override bool GetFromIndicatorImpl(IIndicatorComm IndicatorComm, bool ignoreUploadErrors)
		{
			foreach(object obj in m_tickets.Values)
			{
				// Stops at the first ticket that fails, so the remaining tickets are not read.
				if(!((Ticket)obj).GetFromIndicator(IndicatorComm))
					return false;
			}
			return true;
		}

		protected override void LoadImpl(ListDictionary dicConfig)
		{
			foreach(object obj in m_tickets.Values)
			{
				((Ticket)obj).Load(dicConfig);
			}
		}

		protected override bool SendToIndicatorImpl(IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc)
		{
			foreach(Ticket ticket in m_tickets.Values)
			{
				// Stops at the first ticket whose send fails; tickets after it are not sent.
				if(!ticket.SendToIndicator(IndicatorComm, callbackFunc))
					return false;
			}
			return true;
		}

		protected override void MarkAsNotDirtyImpl()
		{
			foreach(Ticket ticket in m_tickets.Values)
				ticket.MarkAsNotDirty();
		}

		#endregion

		#region IEnumerator implementation

		public System.Collections.IEnumerator GetEnumerator()
		{
			return m_tickets.Values.GetEnumerator();
		}

		#endregion

		#region IChildPrint implementation

		public string GetPrintData(IPrintController pc)
		{
			StringBuilder sb = new StringBuilder(MaxPrintLength);

		    // A section token and the "Ticket Configuration" heading come first, followed by each
		    // ticket's element block from Ticket.GetPrintData.
		    sb.Append(pc.SectionToken);

			sb.Append("Ticket Configuration");
			sb.Append("\r\n");

			foreach(Ticket t in m_tickets.Values)
				sb.Append(t.GetPrintData(pc));

			return sb.ToString();
		}

		#endregion

		#region IReloadDefaults implementation

		public void ReloadDefaults()
		{
			foreach(Ticket ticket in m_tickets.Values)
				((IReloadDefaults)ticket).ReloadDefaults();
		}

		#endregion

		#region IChildCustomPersist implementation

		public bool CustomLoad(string dataString)
		{
			// NOTE: Per spec, we shall always try to load in all possible values and ignore reading malformed data.

			XmlDocument xmlDoc = new XmlDocument();
			// Wrapping the input in a Data root lets the Tickets fragment written by CustomSave
			// parse. The combined text must still be well-formed XML, because only per-value parse
			// errors are caught below.
			xmlDoc.LoadXml("<?xml version='1.0' ?><Data>" + dataString + "</Data>");

			foreach(Ticket t in this.m_tickets.Values)
			{
				// NOTE: These values aren't localized.
				string xpath = "//Data/Tickets/Ticket[@value='" + t.TicketType.ToString() + "']/Printer";
				XmlNode node = xmlDoc.SelectSingleNode(xpath);
				if(node != null)
				{
					try
					{
						// Trim removes the line breaks CustomSave places around each number. A
						// missing node leaves the current value, and a number that fails to parse
						// is dropped without affecting the other values.
						t.Printer = int.Parse(node.InnerText.Trim(), System.Globalization.CultureInfo.InvariantCulture);
					}
					catch(Exception)
					{
					}
				}
				xpath = "//Data/Tickets/Ticket[@value='" + t.TicketType.ToString() + "']/TicketHeight";
				node = xmlDoc.SelectSingleNode(xpath);
				if(node != null)
				{
					try
					{
						t.TicketHeight = int.Parse(node.InnerText.Trim(), System.Globalization.CultureInfo.InvariantCulture);
					}
					catch(Exception)
					{
					}
				}
				xpath = "//Data/Tickets/Ticket[@value='" + t.TicketType.ToString() + "']/TicketWidth";
				node = xmlDoc.SelectSingleNode(xpath);
				if(node != null)
				{
					try
					{
						t.TicketWidth = int.Parse(node.InnerText.Trim(), System.Globalization.CultureInfo.InvariantCulture);
					}
					catch(Exception)
					{
					}
				}
			}

			// Values restored from saved data are marked as not dirty, so IsDirty reports false
			// right after a successful load.
			this.MarkAsNotDirty();
			return true;
		}

		/// <summary>
		/// Writes printer, height and width for each ticket under its type name, using the
		/// invariant culture so CustomLoad can parse them back. Header tickets always write 0 for
		/// all three, since their getters return 0.
		/// </summary>
		public string CustomSave()
		{
			System.Text.StringBuilder result = new StringBuilder();

			result.Append("<Tickets>" + Environment.NewLine);
			foreach(Ticket t in m_tickets.Values)
			{
				result.Append("<Ticket value='");
				result.Append(t.TicketType.ToString());
				result.Append("'>" + Environment.NewLine);

				result.Append("<Printer>" + Environment.NewLine);
				result.Append(t.Printer.ToString(System.Globalization.CultureInfo.InvariantCulture));
				result.Append("</Printer>" + Environment.NewLine);

				result.Append("<TicketHeight>" + Environment.NewLine);
				result.Append(t.TicketHeight.ToString(System.Globalization.CultureInfo.InvariantCulture));
				result.Append("</TicketHeight>" + Environment.NewLine);

				result.Append("<TicketWidth>" + Environment.NewLine);
				result.Append(t.TicketWidth.ToString(System.Globalization.CultureInfo.InvariantCulture));
				result.Append("</TicketWidth>" + Environment.NewLine);

				result.Append("</Ticket>" + Environment.NewLine);
			}
			result.Append("</Tickets>\r\n");

			return result.ToString();
		}

		#endregion

		#region Public Methods

		public Ticket GetTicket(string ticketName)
		{
			// Keys are display names such as "Gross Format"; an unknown name returns null, and a
			// null name makes Hashtable.ContainsKey throw.
			if(m_tickets.ContainsKey(ticketName))
			{
				return (Ticket)m_tickets[ticketName];
			}
			return null;
		}

		#endregion

		#region Public Properties

		public override bool IsDirty
		{
			get
			{
				bool result = false;
				// True as soon as any ticket reports a change.
				foreach(Ticket ticket in m_tickets.Values)
					result = result || ticket.IsDirty;
				return result;
			}
		}

		public EVTADOR.Revolution.Library.Printers Printers
		{
			get
			{
				// Created once by the constructor and shared by callers of this property;
				// Ticket.GetConfigData builds its own Printers list instead.
				return m_printers;
			}
		}
		#endregion
	}

}
