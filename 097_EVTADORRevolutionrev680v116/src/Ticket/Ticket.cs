/*
 * Keeps the settings for one kind of ticket format as up to six serial commands (format text, two
 * port lists, and printer, vertical and horizontal integers) and moves them between an XML config,
 * a dictionary, a custom text blob and the indicator. Initialize builds the commands from the
 * ticket type and optional format index, and it decides which of them exist. Each later method
 * works on whichever commands exist and skips the null ones. Format and the ports go through
 * GetConfigData and SendToIndicatorImpl, while printer, vertical and horizontal go through
 * CustomSave and CustomLoad instead.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev680.v1.Base;
using Resources = EVTADOR.Revolution.rev680.v1.Properties.Resources;

namespace EVTADOR.Revolution.rev680.v1.Ticket
{
	/// <summary>
	/// Header1 and Header2 tickets get only a format command, Audit tickets get only the two port
	/// lists, and every other type gets all six commands.
	/// </summary>
	public sealed class Ticket : IndicatorChildBase, IReloadDefaults, IChildPrint, IChildCustomPersist
	{
		/// <summary>
		/// Returned unchanged by MaxTicketSize.
		/// </summary>
		private const int MAX_TICKET_SIZE = 1000;
		/// <summary>
		/// Every command built in Initialize reads from this one Tickets dataset in the config
		/// document.
		/// </summary>
		private const string XPATH = "//Revolution/Indicator/Dataset[@type='Tickets']";
		private readonly TicketType m_ticketType;
		/// <summary>
		/// -1 means the ticket has no numbered format, which is the case set by the first
		/// constructor, and then command names carry no "#n" suffix.
		/// </summary>
		private readonly int m_formatIndex = -1;

		private SerialCommandString m_format;
		private SerialCommandInt m_horz;
		private SerialCommandInt m_printer;
		private SerialCommandInt m_vert;
		private readonly Printers m_printers;

		public Ticket(TicketType ticketType, XmlDocument xmlDoc, Indicator indicator, Printers printers)
			: base(xmlDoc, "", indicator)
		{
			this.m_printers = printers;
			this.m_ticketType = ticketType;
			Initialize();
		}

		/// <summary>
		/// The index must be 1 or more, so -1 stays reserved for the unindexed case.
		/// </summary>
		public Ticket(TicketType ticketType, XmlDocument xmlDoc, Indicator indicator, int formatIndex, Printers printers)
			: base(xmlDoc, "", indicator)
		{
			if (formatIndex <= 0)
			{
				throw new ArgumentOutOfRangeException("formatIndex");
			}

			this.m_printers = printers;
			m_formatIndex = formatIndex;
			this.m_ticketType = ticketType;
			Initialize();
		}

		/// <summary>
		/// Takes lines like "PRN=3\r\nVERT=10", drops every \n, splits on \r, and splits each entry
		/// at its first "=". Keys are trimmed but values are not. Entries without "=" are skipped,
		/// and a repeated key makes Dictionary.Add throw. A null string loads nothing, yet the
		/// ticket is still marked clean and true is returned.
		/// </summary>
		public bool CustomLoad(string dataString)
		{
			if (dataString != null)
			{
				string[] entries = dataString.Replace("\n", "").Split('\r');

				var searchArray = new Dictionary<string, string>();

				foreach (string entry in entries)
				{
					int ndx = entry.IndexOf("=", StringComparison.Ordinal);
					if (ndx != -1)
					{
						string key = entry.Substring(0, ndx).Trim();
						string value = entry.Substring(ndx + 1);

						searchArray.Add(key, value);
					}
				}


				// Only the printer and size commands are read here, matching what CustomSave
				// writes.
				if (m_printer != null)
				{
					m_printer.Load(searchArray);
				}

				if (m_vert != null)
				{
					m_vert.Load(searchArray);
				}

				if (m_horz != null)
				{
					m_horz.Load(searchArray);
				}
			}

			MarkAsNotDirty();
			return true;
		}

		/// <summary>
		/// Joins the config text of the printer, vertical and horizontal commands in that order.
		/// Format and ports are not part of it, since GetConfigData handles those.
		/// </summary>
		public string CustomSave()
		{
			var sb = new StringBuilder(MaxDataLength);

			if (m_printer != null)
			{
				sb.Append(m_printer.GetConfigData());
			}

			if (m_vert != null)
			{
				sb.Append(m_vert.GetConfigData());
			}

			if (m_horz != null)
			{
				sb.Append(m_horz.GetConfigData());
			}

			return sb.ToString();
		}

		/// <summary>
		/// Header tickets list only their name and format, because they have no ports, printer or
		/// sizes.
		/// </summary>
		public string GetPrintData(IPrintController pc)
		{
			var sb = new StringBuilder(MaxPrintLength);

			sb.Append(pc.ElementToken + Name + Environment.NewLine);
			sb.Append(Resources.Ticket_GetPrintData_Format + ": " + Format + Environment.NewLine);
			if ((TicketType != TicketType.Header1) && (TicketType != TicketType.Header2))
			{
				sb.Append(Resources.Ticket_GetPrintData_Destination_Port_1 + ": " + Port1 + Environment.NewLine);
				sb.Append(Resources.Ticket_GetPrintData_Destination_Port_2 + ": " + Port2 + Environment.NewLine);
				sb.Append(Resources.Ticket_GetPrintData_Printer + ": " + Printer + Environment.NewLine);
				sb.Append(Resources.Ticket_GetPrintData_Ticket_Height + ": " + TicketHeight + Environment.NewLine);
				sb.Append(Resources.Ticket_GetPrintData_Ticket_Width + ": " + TicketWidth + Environment.NewLine);
			}

			sb.Append(Environment.NewLine);

			return sb.ToString();
		}

		/// <summary>
		/// Null-conditional calls let the same reset code serve header, audit and full tickets.
		/// </summary>
		void IReloadDefaults.ReloadDefaults()
		{
		    m_format?.ReloadDefault();

		    Port1List?.ReloadDefault();

		    Port2List?.ReloadDefault();

		    m_printer?.ReloadDefault();

		    m_vert?.ReloadDefault();

		    m_horz?.ReloadDefault();
		}

		/// <summary>
		/// The format may be rewritten before it is serialized. The printer value is cast to an
		/// index into PrinterModels, so it must fall in that list's range, and the rewrite goes
		/// through the Format setter and changes the stored value.
		/// </summary>
		protected internal override string GetConfigData()
		{
			var sb = new StringBuilder(MaxDataLength);

			if(m_format != null)
			{
				if (m_printer != null && this.m_printers != null)
				{
					Format = m_printers.StripNewLineIfNeeded(Format, m_printers.PrinterModels[(int)m_printer.Value].ToString());
				}

				sb.Append(m_format.GetConfigData());
			}

			if (Port1List != null)
			{
				sb.Append(Port1List.GetConfigData());
			}

			if (Port2List != null)
			{
				sb.Append(Port2List.GetConfigData());
			}

			return sb.ToString();
		}

		/// <summary>
		/// Reads each existing command from the indicator in turn and returns true whatever the
		/// individual reads did; only a null connection gives false.
		/// </summary>
		protected override bool GetFromIndicatorImpl(IIndicatorComm indicatorComm, bool ignoreUploadErrors)
		{
			if (indicatorComm == null)
			{
				return false;
			}

		    m_format?.GetFromIndicator(indicatorComm);

		    Port1List?.GetFromIndicator(indicatorComm);
		    Port2List?.GetFromIndicator(indicatorComm);

		    m_printer?.GetFromIndicator(indicatorComm);

		    m_vert?.GetFromIndicator(indicatorComm);

		    m_horz?.GetFromIndicator(indicatorComm);

			return true;
		}

		protected override void LoadImpl(Dictionary<string, string> dicConfig)
		{
			if (dicConfig == null)
			{
				return;
			}

			// An indexed override key such as "GFMT.FMT#2" for a Gross ticket with index 2 is
			// applied to the format first, and then the format's own Load runs on the same
			// dictionary.
			string cfgName = GetCommandForType(m_ticketType);
			if(dicConfig.ContainsKey(string.Format("{0}.FMT#{1}", cfgName, m_formatIndex))) {
				m_format.Value = dicConfig[string.Format("{0}.FMT#{1}", cfgName, m_formatIndex)];
			}
			m_format?.Load(dicConfig);

			Port1List?.Load(dicConfig);

			Port2List?.Load(dicConfig);

			m_printer?.Load(dicConfig);

			m_vert?.Load(dicConfig);

			m_horz?.Load(dicConfig);
		}

		/// <summary>
		/// Sends only the format and the two port lists, in that order.
		/// </summary>
		protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, Func<string, bool> callbackFunc)
		{

			var commands = new ArrayList();

			if (m_format != null)
			{
				if (m_printer != null && this.m_printers != null)
				{
					// Like GetConfigData this checks m_printers for null.
					Format = m_printers.StripNewLineIfNeeded(Format, m_printers.PrinterModels[(int)m_printer.Value].ToString());
				}
				commands.Add(m_format);
			}

			if (Port1List != null)
			{
				commands.Add(Port1List);
			}

			if (Port2List != null)
			{
				commands.Add(Port2List);
			}

			// All stops at the first command whose send returns false, so the commands after it
			// are not sent.
			return commands.Cast<SerialCommandBase>().All(parm => parm.SendToIndicator(indicatorComm, callbackFunc));
		}

		/// <summary>
		/// Unknown types give an empty base name, which would produce command names like ".PORT".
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
				default:
					return "";
			}
		}

		/// <summary>
		/// Must run from the constructors after the ticket type and index are set, because every
		/// command name is derived from them.
		/// </summary>
		private void Initialize()
		{
			if (m_ticketType == TicketType.Header1 || m_ticketType == TicketType.Header2)
				m_format = new SerialCommandString(GetCommandForType(m_ticketType), ConfigDoc, XPATH, Indicator);
			else if (m_ticketType == TicketType.Audit)
			{
				Port1List = new SerialCommandList(GetCommandForType(m_ticketType) + ".PORT", ConfigDoc, XPATH, Indicator);
				Port2List = new SerialCommandList(GetCommandForType(m_ticketType) + ".PORT2", ConfigDoc, XPATH, Indicator);
			}
			else
			{
				string formatName, portName;
			    // Without an index, only the format name can differ from the base, for example
			    // "ACCFMT" for Accumulator and "ALERT.FMT" for Alert, while the other commands
			    // still use the plain base, such as "ACC.PORT".
			    if (m_formatIndex == -1)
			    {
			        string commandFormatName = GetCommandForType(m_ticketType);
			        switch (m_ticketType)
			        {
			            case TicketType.Accumulator:
			                formatName = GetCommandForType(m_ticketType) + "FMT";
			                break;

			            case TicketType.Alert:
			                formatName = GetCommandForType(m_ticketType) + ".FMT";
			                break;

			            default:
			                formatName = GetCommandForType(m_ticketType);
			                break;
			        }
			        m_format = new SerialCommandString(formatName, ConfigDoc, XPATH, Indicator);
			        Port1List = new SerialCommandList(commandFormatName + ".PORT", ConfigDoc, XPATH, Indicator);
			        Port2List = new SerialCommandList(commandFormatName + ".PORT2", ConfigDoc, XPATH, Indicator);
			        m_printer = new SerialCommandInt(commandFormatName + ".PRN", ConfigDoc, XPATH, Indicator);
			        m_vert = new SerialCommandInt(commandFormatName + ".VERT", ConfigDoc, XPATH, Indicator);
			        m_horz = new SerialCommandInt(commandFormatName + ".HORZ", ConfigDoc, XPATH, Indicator);
			    }
			    else
			    {
			        // With an index the suffix goes after each field. For example Net with index 3
			        // gives "NFMT#3", "NFMT.PORT#3", "NFMT.PORT2#3", "NFMT.PRN#3", "NFMT.VERT#3"
			        // and "NFMT.HORZ#3".
			        string commandName = GetCommandForType(m_ticketType);
			        formatName = string.Format("{0}#{1}", commandName, m_formatIndex);
			        portName = string.Format("{0}.PORT#{1}", commandName, m_formatIndex);
			        string portName2 = string.Format("{0}.PORT2#{1}", commandName, m_formatIndex);
			        string printerName = string.Format("{0}.PRN#{1}", commandName, m_formatIndex);
			        string vertName = string.Format("{0}.VERT#{1}", commandName, m_formatIndex);
			        string horzName = string.Format("{0}.HORZ#{1}", commandName, m_formatIndex);

			        m_format = new SerialCommandString(formatName, ConfigDoc, XPATH, Indicator);
			        Port1List = new SerialCommandList(portName, ConfigDoc, XPATH, Indicator);
			        Port2List = new SerialCommandList(portName2, ConfigDoc, XPATH, Indicator);
			        m_printer = new SerialCommandInt(printerName, ConfigDoc, XPATH, Indicator);
			        m_vert = new SerialCommandInt(vertName, ConfigDoc, XPATH, Indicator);
			        m_horz = new SerialCommandInt(horzName, ConfigDoc, XPATH, Indicator);
			    }
			}
		}

		/// <summary>
		/// Produces the display name followed by "#" and the index, the same shape Name uses for
		/// indexed tickets.
		/// </summary>
		public static string GetNameForType(TicketType ticketType, int formatIndex)
		{
			return string.Format("{0}#{1}", GetNameForType(ticketType), formatIndex);
		}

		public static string GetNameForType(TicketType ticketType)
		{
			switch (ticketType)
			{
				case TicketType.Gross:
					return Resources.Ticket_GetNameForType_Gross_Format;
				case TicketType.Net:
					return Resources.Ticket_GetNameForType_Net_Format;
				case TicketType.TruckIn:
					return Resources.Ticket_GetNameForType_Truck_Weigh_In_Format;
				case TicketType.TruckOut:
					return Resources.Ticket_GetNameForType_Truck_Weigh_Out_Format;
				case TicketType.TruckRegister:
					return Resources.Ticket_GetNameForType_Truck_Register_Format;
				case TicketType.Auxiliary:
					return Resources.Ticket_GetNameForType_Auxiliary_Format;
				case TicketType.Accumulator:
					return Resources.Ticket_GetNameForType_Accumulator_Format;
				case TicketType.Alert:
					return Resources.Ticket_GetNameForType_Alert_Format;
				case TicketType.Setpoint:
					return Resources.Ticket_GetNameForType_Setpoint_Format;
				case TicketType.Header1:
					return Resources.Ticket_GetNameForType_Header_One;
				case TicketType.Header2:
					return Resources.Ticket_GetNameForType_Header_Two;
				case TicketType.Audit:
					return Resources.Ticket_GetNameForType_Audit_Format;
				default:
					return "";
			}
		}

		/// <summary>
		/// Unindexed tickets show only the resource name, and indexed ones add "#index".
		/// </summary>
		public string Name
		{
			get
			{
				if (m_formatIndex == -1)
				{
					return GetNameForType(this.TicketType);	
				}
				return string.Format("{0}#{1}", GetNameForType(this.TicketType), m_formatIndex);
			}
		}

		/// <summary>
		/// The ticket counts as dirty when any existing command is dirty, including the printer and
		/// size values that only custom persistence saves.
		/// </summary>
		public override bool IsDirty
		{
			get
			{
				bool isDirty = false;

				if (m_format != null)
				{
					isDirty = m_format.IsDirty;
				}
				if (Port1List != null)
				{
					isDirty = isDirty || Port1List.IsDirty;
				}
				if (Port2List != null)
				{
					isDirty = isDirty || Port2List.IsDirty;
				}
				if (m_printer != null)
				{
					isDirty = isDirty || m_printer.IsDirty;
				}
				if (m_vert != null)
				{
					isDirty = isDirty || m_vert.IsDirty;
				}
				if (m_horz != null)
				{
					isDirty = isDirty || m_horz.IsDirty;
				}

				return isDirty;
			}
		}

		public TicketType TicketType
		{
			get { return m_ticketType; }
		}

		/// <summary>
		/// Reads an empty string when no format command exists.
		/// </summary>
		public string Format
		{
			get
			{
				return m_format?.ToString() ?? string.Empty;
			}

			set
			{
				m_format.Value = value;
			}
		}

		/// <summary>
		/// Setting it has no effect when the ticket has no first port list.
		/// </summary>
		public string Port1
		{
			get
			{
				return Port1List?.ToString() ?? string.Empty;
			}

			set
			{
				if (Port1List != null)
				{
					Port1List.Value = value;
				}
			}
		}

		public string Port2
		{
			get
			{
				return Port2List?.ToString() ?? string.Empty;
			}

			set
			{
				if (Port2List != null)
				{
					Port2List.Value = value;
				}
			}
		}

		public SerialCommandList Port1List { get; private set; }

		public SerialCommandList Port2List { get; private set; }

		/// <summary>
		/// Missing commands read as 0 here and in the two size properties, and writes to them are
		/// ignored.
		/// </summary>
		public int Printer
		{
			get
			{
				return m_printer == null ? 0 : Convert.ToInt32(m_printer.Value);
			}

			set
			{
				if (m_printer != null)
				{
					m_printer.Value = value;
				}
			}
		}

		public int TicketHeight
		{
			get
			{
				return (int?)m_vert?.Value ?? 0;
			}

			set
			{
				if (m_vert != null)
				{
					m_vert.Value = value;
				}
			}
		}

		public int TicketWidth
		{
			get
			{
				return (int?)m_horz?.Value ?? 0;
			}

			set
			{
				if (m_horz != null)
				{
					m_horz.Value = value;
				}
			}
		}

		public int MaxTicketSize
		{
			get
			{
				return MAX_TICKET_SIZE;
			}
		}
	}
}
