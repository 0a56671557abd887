/*
 * Represents one printer ticket setting of an indicator, chosen by a TicketType and an optional
 * positive format index. Initialize builds the ticket's serial commands, and their command names
 * are made from the type's code. The configuration, upload, download and load methods use only the
 * format and port commands. Printer, height and width are reached through properties, default
 * reloading and the dirty check. Header tickets get a format command only, so every member that
 * uses the other commands checks for null first.
 */
using System;
using System.Xml;
using System.Text;
using System.Collections;
using System.Collections.Specialized;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.revcounterpart.Base;

namespace EVTADOR.Revolution.revcounterpart.Ticket
{
	public class Ticket : IndicatorChildBase, IReloadDefaults, IChildPrint
	{
		/// <summary>
		/// Only exposed through MaxTicketSize; nothing in this class checks a format against it.
		/// </summary>
		private const int MAX_TICKET_SIZE = 300;
		private const string XPATH = "//Revolution/Indicator/Dataset[@type='Tickets']";

		#region Member Vars

		private TicketType m_ticketType;
		private SerialCommandString m_format;
		private SerialCommandList m_port;
		private SerialCommandInt m_printer;
		private SerialCommandInt m_vert;
		private SerialCommandInt m_horz;
		/// <summary>
		/// -1 means the ticket has no format index; the indexed constructor accepts only values of
		/// 1 and up, so -1 can never be a real index.
		/// </summary>
		private int m_formatIndex = -1;

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="ticketType">Ticket Type</param>
		/// <param name="xmlDoc">Configuration document</param>		
		/// <param name="indicator">Parent Indicator</param>
		public Ticket(TicketType ticketType, XmlDocument xmlDoc, Indicator indicator) : base(xmlDoc, "", indicator)
		{
			m_ticketType = ticketType;
			Initialize();
		}
			
		/// <summary>
		/// Builds one of several numbered copies of a ticket type, so the command names and Name
		/// carry a "#n" suffix; zero and negative indexes throw before any command is made.
		/// </summary>
		public Ticket(TicketType ticketType, XmlDocument xmlDoc, Indicator indicator, int formatIndex) : base(xmlDoc, "", indicator)
		{
			if (formatIndex <= 0)
			{
				throw new ArgumentOutOfRangeException("formatIndex is out of bounds.");
			}

			m_formatIndex = formatIndex;
			m_ticketType = ticketType;
			Initialize();
		}

		#endregion

		#region Configuration Methods

		/// <summary>
		/// Returns the format command's data followed by the port's, or an empty string for a
		/// ticket with no format command.
		/// </summary>
		protected internal override string GetConfigData()
		{
			StringBuilder strData = new StringBuilder(MaxDataLength);

			if (m_format != null)
			{
				if (m_printer != null) {
					// The printer setting is used as an index into the known printer models, so it
					// must be in range for that list.
					String printerModel = new Printers().PrinterModels[(int)m_printer.Value].ToString();
					if (printerModel == "TM-U295") {
						String strFormat = Format;

						// Drop a trailing <NL> when the format contains the cut code
						String strCutCode = string.Format("{0}{1}", (char)(27), (char)(113));
						if (strFormat.EndsWith("<NL>") && strFormat.IndexOf(strCutCode, 0) > -1) {
							// get rid of NL and recombine with Format
							strFormat = strFormat.Substring(0, strFormat.Length - 4);
							// Writing back through Format changes the stored format itself, not
							// just this output. Later reads of Format and later sends see the
							// shortened string.
							Format = strFormat;
						}
					}
				}
				strData.Append(m_format.GetConfigData());

				if (m_port != null)
				{
					strData.Append(m_port.GetConfigData());
				}
			}

			return strData.ToString();
		}

		/// <summary>
		/// Reads the format before the port and ignores whether each read worked. Once a connection
		/// is given, the result is always true, so a caller's ignoreUploadErrors flag has no effect
		/// here.
		/// </summary>
		protected override bool GetFromIndicatorImpl(IIndicatorComm IndicatorComm, bool ignoreUploadErrors)
		{
			if (IndicatorComm == null) return false;

			// first get the format string
			if (m_format != null)
				m_format.GetFromIndicator(IndicatorComm);

			// lastly get the port
			if (m_port != null)
				m_port.GetFromIndicator(IndicatorComm);

			// we are done in the case of success
			return true;
		}

		/// <summary>
		/// Loads only the format and port. The loaded values are then marked clean so they are not
		/// seen as user edits.
		/// </summary>
		protected override void LoadImpl(ListDictionary dicConfig)
		{
			if (dicConfig == null) return;
			if (m_format != null)
				m_format.Load(dicConfig);
			if (m_port != null)
				m_port.Load(dicConfig);
			MarkAsNotDirty();
		}

		/// <summary>
		/// The ticket's settings are its own fields, not the base's Parameters, so they are cleared
		/// here, as IsDirty reads them.
		/// </summary>
		protected override void MarkAsNotDirtyImpl()
		{
			foreach (SerialCommandBase command in new SerialCommandBase[] { m_format, m_port, m_printer, m_vert, m_horz })
				if (command != null)
					command.MarkAsNotDirty();
		}

		/// <summary>
		/// Sends the format before the port and stops at the first command that fails, so a failed
		/// format leaves the port unsent.
		/// </summary>
		protected override bool SendToIndicatorImpl(IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc)
		{
			ArrayList arrSend = new ArrayList();
			if (m_format != null)
				arrSend.Add(m_format);
			if (m_port != null)
				arrSend.Add(m_port);

			foreach (SerialCommandBase command in arrSend)
			{
				if (command.SendToIndicator(IndicatorComm, callbackFunc) == false)
					return false;
			}

			return true;
		}

		#endregion

		#region Public API Interface

		/// <summary>
		/// Maps a type to the command prefix that the indicator uses. Count and PartCount share
		/// "CFMT". Types not listed here, such as Buffer, get an empty prefix.
		/// </summary>
		private static string GetCommandForType(TicketType ticketType)
		{
			switch (ticketType)
			{
				case TicketType.Gross:
					return "GFMT";
				case TicketType.Net:
					return "NFMT";
				case TicketType.TruckIn:
					return "TRWIN";
				case TicketType.TruckOut:
					return "TRWOUT";
				case TicketType.TruckRegister:
					return "TR";
				case TicketType.Auxiliary:
					return "AUXFMT";
				case TicketType.Accumulator:
					return "ACC";
				case TicketType.Alert:
					return "ALERT";
				case TicketType.Setpoint:
					return "SPFMT";
				case TicketType.Header1:
					return "HDRFMT1";
				case TicketType.Header2:
					return "HDRFMT2";
				case TicketType.Audit:
					return "AUD";
				case TicketType.Total:
					return "TOTAL";
				case TicketType.PartCount:
					return "CFMT";
				case TicketType.Count:
					return "CFMT";
				case TicketType.Pallet:
					return "PALFMT";
			}

			return "";
		}

		/// <summary>
		/// Must run after m_ticketType and m_formatIndex are set, as both constructors do. For
		/// example, Gross with no index yields "GFMT.FMT", "GFMT.PORT", "GFMT.PRN", "GFMT.VERT" and
		/// "GFMT.HORZ". With index 2 it yields "GFMT.FMT#2", "GFMT.PORT#2" and so on.
		/// </summary>
		private void Initialize()
		{
			if (m_ticketType == TicketType.Header1 || m_ticketType == TicketType.Header2)
			{
				// Header tickets use the bare prefix as their single command and ignore any format
				// index, so their port, printer, height and width stay null.
				m_format = new SerialCommandString(Ticket.GetCommandForType(m_ticketType),	ConfigDoc, XPATH, Indicator);
			}
			else
			{
				if (m_formatIndex == -1)
				{
					// crappy way to set this string
					string strCommand = Ticket.GetCommandForType(m_ticketType) + ".";

					m_format = new SerialCommandString	(strCommand + "FMT", ConfigDoc, XPATH, Indicator);
					m_port 	 = new SerialCommandList	(strCommand + "PORT", ConfigDoc, XPATH, Indicator);
					m_printer = new SerialCommandInt 	(strCommand + "PRN", ConfigDoc, XPATH, Indicator);
					m_vert 	 = new SerialCommandInt 	(strCommand + "VERT", ConfigDoc, XPATH, Indicator);
					m_horz 	 = new SerialCommandInt 	(strCommand + "HORZ", ConfigDoc, XPATH, Indicator);
				}
				else
				{
					// crappy way to set this string
					string strCommand = Ticket.GetCommandForType(m_ticketType);

					m_format = new SerialCommandString	(String.Format("{0}.FMT#{1}", strCommand, m_formatIndex), ConfigDoc, XPATH, Indicator);
					m_port	 = new SerialCommandList	(String.Format("{0}.PORT#{1}", strCommand, m_formatIndex), ConfigDoc, XPATH, Indicator);
					m_printer = new SerialCommandInt 	(String.Format("{0}.PRN#{1}", strCommand, m_formatIndex), ConfigDoc, XPATH, Indicator);
					m_vert 	 = new SerialCommandInt 	(String.Format("{0}.VERT#{1}", strCommand, m_formatIndex), ConfigDoc, XPATH, Indicator);
					m_horz 	 = new SerialCommandInt 	(String.Format("{0}.HORZ#{1}", strCommand, m_formatIndex), ConfigDoc, XPATH, Indicator);
				}
			}
		}

		/// <summary>
		/// Resets each command that exists to its default. Header tickets reset only their format.
		/// </summary>
		void IReloadDefaults.ReloadDefaults()
		{
			if (m_format != null)
				m_format.ReloadDefault();
			
			if (m_port != null)
				m_port.ReloadDefault();
			
			if (m_printer != null)
				m_printer.ReloadDefault();

			if (m_vert != null)
				m_vert.ReloadDefault();
			
			if (m_horz != null)
				m_horz.ReloadDefault();
		}

		/// <summary>
		/// Writes the name and format as "label: value" lines. Printer, height and width are added
		/// for non-header tickets only, because headers lack those commands and would show 0.
		/// </summary>
		public string GetPrintData(IPrintController pc)
		{
			StringBuilder strData = new StringBuilder(MaxPrintLength);
			strData.Append(pc.ElementToken);
			strData.Append(Name);
			strData.Append("\r\n");

			strData.Append("Format");
			strData.Append(": ");
			strData.Append(Format);
			strData.Append("\r\n");

			if (TicketType != TicketType.Header1 && TicketType != TicketType.Header2)
			{
				strData.Append("Printer");
				strData.Append(": ");
				strData.Append(Printer);
				strData.Append("\r\n");

				strData.Append("Ticket Height");
				strData.Append(": ");
				strData.Append(TicketHeight);
				strData.Append("\r\n");

				strData.Append("Ticket Width");
				strData.Append(": ");
				strData.Append(TicketWidth);
				strData.Append("\r\n");
			}

			return strData.ToString();
		}

		/// <summary>
		/// Gives the display name of a numbered copy, for example Gross with index 3 gives "Gross
		/// Format#3".
		/// </summary>
		public static string GetNameForType(TicketType ticketType, int formatIndex)
		{
			return String.Format("{0}#{1}", Ticket.GetNameForType(ticketType), formatIndex);
		}

		/// <summary>
		/// Count and PartCount share one display name, so the two cannot both be keyed by name in
		/// one table.
		/// </summary>
		public static string GetNameForType(TicketType ticketType)
		{
			switch (ticketType)
			{
				case TicketType.Gross:
					return "Gross Format";
				case TicketType.Net:
					return "Net Format";
				case TicketType.TruckIn:
					return "Truck Weigh In Format";
				case TicketType.TruckOut:
					return "Truck Weigh Out Format";
				case TicketType.TruckRegister:
					return "Truck Register Format";
				case TicketType.Auxiliary:
					return "Auxiliary Format";
				case TicketType.Accumulator:
					return "Accumulator Format";
				case TicketType.Alert:
					return "Alert Format";
				case TicketType.Setpoint:
					return "Setpoint Format";
				case TicketType.Header1:
					return "Header One";
				case TicketType.Header2:
					return "Header Two";
				case TicketType.Audit:
					return "Audit Format";
				case TicketType.Buffer:
					return "Buffer Format";
				case TicketType.Count:
					return "Count Format";
				case TicketType.PartCount:
					return "Count Format";
				case TicketType.Total:
					return "Total Format";
				case TicketType.Pallet:
					return "Pallet Format";
			}

			return "";
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Serves as the key under which TicketCollection stores and finds the ticket.
		/// </summary>
		public string Name
		{
			get
			{
				if (m_formatIndex == -1)
				{
					return (Ticket.GetNameForType(TicketType));
				}

				return String.Format("{0}#{1}", Ticket.GetNameForType(TicketType), m_formatIndex);
			}
		}

		/// <summary>
		/// True when any command is dirty. This includes printer, height and width, which the load,
		/// send and upload methods do not use.
		/// </summary>
		public override bool IsDirty
		{
			get
			{
				bool b = false;
				
				if (m_format != null)
					b = b || m_format.IsDirty;
				
				if (m_port != null)
					b = b || m_port.IsDirty;
				
				if (m_printer != null)
					b = b || m_printer.IsDirty;

				if (m_vert != null)
					b = b || m_vert.IsDirty;
				
				if (m_horz != null)
					b = b || m_horz.IsDirty;
				
				return b;
			}
		}

		public TicketType TicketType
		{
			get { return m_ticketType; }
		}

		/// <summary>
		/// The setter writes to m_format with no null check.
		/// </summary>
		public string Format
		{
			get
			{
				if (m_format != null)
					return m_format.ToString();

				return String.Empty;
			}
			set
			{
				m_format.Value = value;
			}
		}

		public string Port
		{
			get
			{
				if (m_port != null)
					return m_port.ToString();
				
				return String.Empty;
			}
			set
			{
				m_port.Value = value;
			}
		}

		public SerialCommandList Ports
		{
			get { return m_port; }
		}

		/// <summary>
		/// Tickets without a printer command read as 0, and setting them does nothing. The same
		/// holds for TicketHeight and TicketWidth.
		/// </summary>
		public int Printer
		{
			get
			{
				if (m_printer != null)
					return Convert.ToInt32(m_printer.Value);

				return 0;
			}
			set
			{
				if (m_printer != null)
					m_printer.Value = value;
			}
		}

		public int TicketHeight
		{
			get
			{
				if (m_vert != null)
					return (int)m_vert.Value;

				return 0;
			}
			set
			{
				if (m_vert != null)
					m_vert.Value = value;
			}
		}

		public int TicketWidth
		{
			get
			{
				if (m_horz != null)
					return (int)m_horz.Value;

				return 0;
			}
			set
			{
				if (m_horz != null)
					m_horz.Value = value;
			}
		}

		public int MaxTicketSize
		{
			get { return MAX_TICKET_SIZE; }
		}

		#endregion
	}
}
