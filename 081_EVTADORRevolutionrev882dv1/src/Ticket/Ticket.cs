using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Text;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev882d.v1.Base;
namespace EVTADOR.Revolution.rev882d.v1.Ticket
{
    /// <summary>
    /// Class for handling tickets/printing on an indicator
    /// </summary>
    public class Ticket : IndicatorChildBase, IReloadDefaults, IChildPrint
    {

        #region private variables
        private const int MAX_TICKET_SIZE = 1000;
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='Tickets']";
        /// <summary>
        /// -1 marks a single-format ticket whose command names carry no "#n" suffix; the
        /// four-argument constructor only ever stores 1 or more here.
        /// </summary>
        private readonly int m_formatIndex = -1;
        private SerialCommandString m_format;
        private SerialCommandInt m_horz;
        private SerialCommandInt m_printer;
        private readonly TicketType m_ticketType;
        private SerialCommandInt m_vert;
        private SerialCommandList m_port;
        private SerialCommandList m_commPort;
        private SerialCommandList m_USBCommPort;
        private SerialCommandList m_ethServerPort;
        private SerialCommandList m_ethClientPort;
        #endregion private variables

        #region constructors
        /// <summary>
        /// Constructor for Ticket Class
        /// </summary>
        /// <param name="ticketType">Type of ticket object will be holding</param>
        /// <param name="xmlDoc">XmlDocument containing configuration information for this ticket</param>
        /// <param name="indicator"></param>
        public Ticket(TicketType ticketType, XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, string.Empty, indicator)
        {
            m_ticketType = ticketType;
            Initialize();
        }


        /// <summary>
        /// Constructor for Ticket Class
        /// </summary>
        /// <param name="ticketType">Type of ticket object will be holding</param>
        /// <param name="xmlDoc">XmlDocument containing configuration information for this ticket</param>
        /// <param name="indicator"></param>
        /// <param name="formatIndex">Index of multi format ticket.  I.e. For PFMT#2, the index is 2.  1 is the default ticket</param>
        public Ticket(TicketType ticketType, XmlDocument xmlDoc, Indicator indicator, int formatIndex)
            : base(xmlDoc, string.Empty, indicator)
        {
            // Zero and negatives are rejected so that -1 stays reserved for the single-format
            // form; with index 2 the commands become e.g. "PFMT1.FMT#2".
            if (formatIndex <= 0)
            {
                throw new ArgumentOutOfRangeException("formatIndex is out of bounds.");
            }
            m_formatIndex = formatIndex;
            m_ticketType = ticketType;
            Initialize();
        }
        #endregion constructors

        #region protected Methods
        /// <summary>
        /// Method for getting the configuration data
        /// </summary>
        protected internal override string GetConfigData()
        {

            StringBuilder sbData = new StringBuilder(MaxDataLength);
            // Config text is only produced when a format command exists, so the port fragments are
            // never emitted without their format.
            if (m_format != null)
            {
                // The format is trimmed to the chosen printer model before serializing, so the
                // saved text matches what would be sent to the device. Printer.Value is used as an
                // index into PrinterModels, so it must lie within that list's range.
                if (m_printer != null)
                {
                    Printers printers = new Printers();
                    // This writes back through the Format setter, so it can change the stored
                    // value and mark the format as modified.
                    Format = printers.StripNewLineIfNeeded(Format, printers.PrinterModels[(int)m_printer.Value].ToString());
                }
                // The order of the appended fragments is format, then the ports; printer, vert and
                // horz are never part of this text.
                sbData.Append(m_format.GetConfigData());
                if (m_port != null)
                {
                    sbData.Append(m_port.GetConfigData());
                }
                if (m_commPort != null)
                {
                    sbData.Append(m_commPort.GetConfigData());
                }
                if (m_USBCommPort != null)
                {
                    sbData.Append(m_USBCommPort.GetConfigData());
                }
                if (m_ethServerPort != null)
                {
                    sbData.Append(m_ethServerPort.GetConfigData());
                }
                if (m_ethClientPort != null)
                {
                    sbData.Append(m_ethClientPort.GetConfigData());
                }
            }

            return (sbData.ToString());
        }

        /// <summary>
        /// Method for getting information from the indicator.
        /// </summary>
        /// <param name="IndicatorComm">the indicator to get the info from</param>
        /// <param name="ignoreUploadErrors">If true any errors that occur while uploading the configuration will be ignored</param>
        protected override bool GetFromIndicatorImpl(IIndicatorComm IndicatorComm, bool ignoreUploadErrors)
        {
            // A null connection reports failure rather than throwing; the individual command
            // results are not checked, so any non-null connection returns true.
            if (IndicatorComm == null)
            {
                return (false);
            }

            if (m_format != null)
            {
                m_format.GetFromIndicator(IndicatorComm);
            }
            if (m_port != null)
            {
                m_port.GetFromIndicator(IndicatorComm);
            }
            if (m_commPort != null)
            {
                m_commPort.GetFromIndicator(IndicatorComm);
            }
            if (m_USBCommPort != null)
            {
                m_USBCommPort.GetFromIndicator(IndicatorComm);
            }
            if (m_ethServerPort != null)
            {
                m_ethServerPort.GetFromIndicator(IndicatorComm);
            }
            if (m_ethClientPort != null)
            {
                m_ethClientPort.GetFromIndicator(IndicatorComm);
            }
            return (true);
        }

        /// <summary>
        /// Method for loading information from a dictionary.  The Dictionary key will be the command for the 
        /// configuration setting (IND.SETP$1.SW1) for example.  The dictionary values will be string representation
        /// of the settings.
        /// </summary>
        /// <param name="dicConfig">the dictionary containing the configuration data for the ticket</param>
        protected override void LoadImpl(Dictionary<string, string> dicConfig)
        {
            // A null dictionary leaves every value unchanged.
            if (dicConfig == null)
            {
                return;
            }

            if (m_format != null)
            {
                m_format.Load(dicConfig);
            }
            if (m_port != null)
            {
                m_port.Load(dicConfig);
            }
            if (m_commPort != null)
            {
                m_commPort.Load(dicConfig);
            }
            if (m_USBCommPort != null)
            {
                m_USBCommPort.Load(dicConfig);
            }
            if (m_ethServerPort != null)
            {
                m_ethServerPort.Load(dicConfig);
            }
            if (m_ethClientPort != null)
            {
                m_ethClientPort.Load(dicConfig);
            }
        }


        /// <summary>
        /// Method for sending the configuration data to the indicator
        /// </summary>
        /// <param name="indicatorComm">the indicator to send the data to</param>
        /// <param name="callbackFunc">Method to call before sending each command</param>
        protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, Func<String, bool> callbackFunc)
        {
            // Commands are queued in the same order GetConfigData uses: format first, then the
            // ports.
            var commandList = new System.Collections.ArrayList();
            if (m_format != null)
            {
                // The same printer-based newline trimming as in GetConfigData is applied before
                // sending, so the value stored here is the one that goes out.
                if (m_printer != null)
                {
                    Printers printers = new Printers();
                    Format = printers.StripNewLineIfNeeded(Format, printers.PrinterModels[(int)m_printer.Value].ToString());
                }
                commandList.Add(m_format);
            }
            if (m_port != null)
            {
                commandList.Add(m_port);
            }
            if (m_commPort != null)
            {
                commandList.Add(m_commPort);
            }
            if (m_USBCommPort != null)
            {
                commandList.Add(m_USBCommPort);
            }
            if (m_ethServerPort != null)
            {
                commandList.Add(m_ethServerPort);
            }
            if (m_ethClientPort != null)
            {
                commandList.Add(m_ethClientPort);
            }
            // All() stops at the first command that fails, so the commands after it are not sent
            // and false is returned. Printer, vert and horz are never sent from here.
            return commandList.Cast<SerialCommandBase>().All(command => command.SendToIndicator(indicatorComm, callbackFunc));
        }
        #endregion protected Methods

        #region private methods
        /// <summary>
        /// Maps a ticket type to the command prefix used by the device. Any unlisted type yields an
        /// empty prefix, so its command names start with ".".
        /// </summary>
        private static string GetCommandForType(TicketType ticketType)
        {
            switch (ticketType)
            {
                case TicketType.Gross:
                    return ("GFMT");
                case TicketType.Net:
                    return ("NFMT");
                case TicketType.TruckIn:
                    return ("TRWIN");
                case TicketType.TruckOut:
                    return ("TRWOUT");
                case TicketType.TruckRegister:
                    return ("TR");
                case TicketType.Auxiliary:
                    return ("AUXFMT");
                case TicketType.Accumulator:
                    return ("ACC");
                case TicketType.Alert:
                    return ("ALERT");
                case TicketType.Setpoint:
                    return ("SPFMT");
                case TicketType.Header1:
                    return ("HDRFMT1");
                case TicketType.Header2:
                    return ("HDRFMT2");
                case TicketType.Audit:
                    return ("AUD");
                case TicketType.Buffer:
                    return ("BUF");
                case TicketType.PrintFormat1:
                    return ("PFMT1");
                case TicketType.PrintFormat2:
                    return ("PFMT2");
                case TicketType.PrintFormat3:
                    return ("PFMT3");
                case TicketType.PrintFormat4:
                    return ("PFMT4");
                default:
                    return ("");
            }
        }


        private void Initialize()
        {
            // Header tickets use the bare prefix as their only command and get no printer, size or
            // port commands, so those fields stay null.
            if (m_ticketType == TicketType.Header1 || m_ticketType == TicketType.Header2)//these don't have a printer, vert, or horz
            {
                m_format = new SerialCommandString(GetCommandForType(m_ticketType), ConfigDoc, XPATH, Indicator);
            }
            else
            {
                // Only the four print formats get the COM, USB, Ethernet server and Ethernet
                // client port commands. Other single-format types have no port command at all.
                if (m_formatIndex == -1)
                {
                    string commandBase = GetCommandForType(m_ticketType) + ".";
                    m_format = new SerialCommandString(commandBase + "FMT", ConfigDoc, XPATH, Indicator);
                    m_printer = new SerialCommandInt(commandBase + "PRN", ConfigDoc, XPATH, Indicator);
                    m_vert = new SerialCommandInt(commandBase + "VERT", ConfigDoc, XPATH, Indicator);
                    m_horz = new SerialCommandInt(commandBase + "HORZ", ConfigDoc, XPATH, Indicator);
                    if (m_ticketType == TicketType.PrintFormat1 || m_ticketType == TicketType.PrintFormat2 ||
                        m_ticketType == TicketType.PrintFormat3 || m_ticketType == TicketType.PrintFormat4)
                    {
                        m_commPort = new SerialCommandList(commandBase + "PORT.COM", ConfigDoc, XPATH, Indicator);
                        m_USBCommPort = new SerialCommandList(commandBase + "PORT.USBCOM", ConfigDoc, XPATH, Indicator);
                        m_ethServerPort = new SerialCommandList(commandBase + "PORT.ETH-S", ConfigDoc, XPATH, Indicator);
                        m_ethClientPort = new SerialCommandList(commandBase + "PORT.ETH-C", ConfigDoc, XPATH, Indicator);
                    }
                }
                else
                {
                    // Multi-format tickets get a single indexed port list instead of the four
                    // separate port commands. For Gross with index 2 this gives "GFMT.FMT#2",
                    // "GFMT.PORT#2" and so on.
                    string name = GetCommandForType(m_ticketType);
                    m_format = new SerialCommandString(string.Format("{0}.FMT#{1}", name, m_formatIndex), ConfigDoc, XPATH, Indicator);
                    m_port = new SerialCommandList(string.Format("{0}.PORT#{1}", name, m_formatIndex), ConfigDoc, XPATH, Indicator);
                    m_printer = new SerialCommandInt(string.Format("{0}.PRN#{1}", name, m_formatIndex), ConfigDoc, XPATH, Indicator);
                    m_vert = new SerialCommandInt(string.Format("{0}.VERT#{1}", name, m_formatIndex), ConfigDoc, XPATH, Indicator);
                    m_horz = new SerialCommandInt(string.Format("{0}.HORZ#{1}", name, m_formatIndex), ConfigDoc, XPATH, Indicator);
                }
            }
        }
        #endregion private methods
        #region Public Properties
        /// <summary>
        /// Property for getting/setting the ticket format
        /// </summary>
        public string Format
        {
            get
            {
                if (m_format != null)
                {
                    return (m_format.ToString());
                }
                return (string.Empty);
            }
            set
            {
                // The port setters do not check for null, so setting a port the ticket type lacks
                // throws. The getters return an empty string instead.
                m_format.Value = value;
            }
        }
        /// <summary>
        /// Property for getting/setting the output port for the ticket
        /// </summary>
        public string Port
        {
            get
            {
                if (m_port != null)
                {
                    return (m_port.ToString());
                }
                return (string.Empty);
            }
            set
            {
                // m_port exists only for multi-format tickets.
                m_port.Value = value;
            }
        }
        /// <summary>
        /// Gets the serial list of printer ports
        /// </summary>
        public SerialCommandList Ports
        {
            get
            {
                return m_port;
            }
        }

        /// <summary>
        /// Property for getting/setting the output comm port.
        /// </summary>
        public string CommPort
        {
            get
            {
                if (m_commPort != null)
                {
                    return m_commPort.ToString();
                }
                return string.Empty;
            }
            set
            {
                // The four port commands exist only for single-format PrintFormat1 to PrintFormat4
                // tickets.
                m_commPort.Value = value;
            }
        }

        /// <summary>
        /// Property for getting the output comm port list.
        /// </summary>
        public SerialCommandList CommPortList
        {
            get
            {
                return m_commPort;
            }
        }

        /// <summary>
        /// Property for getting/setting the output USB comm port.
        /// </summary>
        public string USBCommPort
        {
            get
            {
                if (m_USBCommPort != null)
                {
                    return m_USBCommPort.ToString();
                }
                return string.Empty;
            }
            set
            {
                m_USBCommPort.Value = value;
            }
        }

        /// <summary>
        /// Property for getting the output USB comm port list.
        /// </summary>
        public SerialCommandList USBCommPortList
        {
            get
            {
                return m_USBCommPort;
            }
        }

        /// <summary>
        /// Property for getting/setting the output ethernet server port.
        /// </summary>
        public string EthServerPort
        {
            get
            {
                if (m_ethServerPort != null)
                {
                    return m_ethServerPort.ToString();
                }
                return string.Empty;
            }
            set
            {
                m_ethServerPort.Value = value;
            }
        }

        /// <summary>
        /// Property for getting the output ethernet server port list.
        /// </summary>
        public SerialCommandList EthServerPortList
        {
            get
            {
                return m_ethServerPort;
            }
        }

        /// <summary>
        /// Property for getting/setting the output ethernet client port.
        /// </summary>
        public string EthClientPort
        {
            get
            {
                if (m_ethClientPort != null)
                {
                    return m_ethClientPort.ToString();
                }
                return string.Empty;
            }
            set
            {
                m_ethClientPort.Value = value;
            }
        }

        /// <summary>
        /// Property for getting the output ethernet list.
        /// </summary>
        public SerialCommandList EthClientPortList
        {
            get
            {
                return m_ethClientPort;
            }
        }

        /// <summary>
        /// returns boolean indicating that at least one serial command has been modified, but not downloaded to the indicator
        /// </summary>
        public override bool IsDirty
        {
            get
            {
                // Unlike GetConfigData and the send path, this also checks printer, vert and horz,
                // so size or printer edits alone count as unsaved changes.
                bool isDirty = false;
                if (m_format != null)
                { isDirty = isDirty || m_format.IsDirty; }
                if (m_port != null)
                { isDirty = isDirty || m_port.IsDirty; }
                if (m_commPort != null)
                { isDirty = isDirty || m_commPort.IsDirty; }
                if (m_USBCommPort != null)
                { isDirty = isDirty || m_USBCommPort.IsDirty; }
                if (m_ethServerPort != null)
                { isDirty = isDirty || m_ethServerPort.IsDirty; }
                if (m_ethClientPort != null)
                { isDirty = isDirty || m_ethClientPort.IsDirty; }
                if (m_printer != null)
                { isDirty = isDirty || m_printer.IsDirty; }
                if (m_vert != null)
                { isDirty = isDirty || m_vert.IsDirty; }
                if (m_horz != null)
                { isDirty = isDirty || m_horz.IsDirty; }
                return (isDirty);
            }
        }


        /// <summary>
        /// Property which returns the maximum size in characters each ticket can be
        /// </summary>
        public int MaxTicketSize { get { return (MAX_TICKET_SIZE); } }


        /// <summary>
        /// Property which returns a string representation of the ticket type.
        /// </summary>
        public string Name
        {
            get
            {
                if (m_formatIndex == -1)
                {
                    // The multi-format name appends "#index". For example, Gross with index 2
                    // becomes "Gross Format#2". TicketCollection keys its dictionary by this name.
                    return (GetNameForType(TicketType));
                }
                else
                {
                    return (string.Format("{0}#{1}", GetNameForType(TicketType), m_formatIndex));
                }
            }
        }

        /// <summary>
        /// Method for returning the name of a specific ticket type.
        /// </summary>
        /// <param name="ticketType">The ticket type to return the name for</param>
        /// <param name="formatIndex">The index for the ticket format</param>
        /// <returns></returns>
        public static string GetNameForType(TicketType ticketType, int formatIndex)
        {
            return string.Format("{0}#{1}", GetNameForType(ticketType), formatIndex);
        }

        /// <summary>
        /// Method for returning the name of a specific ticket type.
        /// </summary>
        /// <param name="ticketType">The ticket type to return the name for</param>
        public static string GetNameForType(TicketType ticketType)
        {
            switch (ticketType)
            {
                case TicketType.Gross:
                    return ("Gross Format");
                case TicketType.Net:
                    return ("Net Format");
                case TicketType.TruckIn:
                    return ("Truck Weigh In Format");
                case TicketType.TruckOut:
                    return ("Truck Weigh Out Format");
                case TicketType.TruckRegister:
                    return ("Truck Register Format");
                case TicketType.Auxiliary:
                    return ("Auxiliary Format");
                case TicketType.Accumulator:
                    return ("Accumulator Format");
                case TicketType.Alert:
                    return ("Alert Format");
                case TicketType.Setpoint:
                    return ("Setpoint Format");
                case TicketType.Header1:
                    return ("Header One");
                case TicketType.Header2:
                    return ("Header Two");
                case TicketType.Audit:
                    return ("Audit Format");
                case TicketType.Buffer:
                    return ("Buffer Format");
                case TicketType.PrintFormat1:
                    return ("Print Format 1");
                case TicketType.PrintFormat2:
                    return ("Print Format 2");
                case TicketType.PrintFormat3:
                    return ("Print Format 3");
                case TicketType.PrintFormat4:
                    return ("Print Format 4");
                default:
                    return ("");
            }
        }


        /// <summary>
        /// Property for getting/setting the printer that the ticket will print on.
        /// </summary>
        public int Printer
        {
            get
            {
                if (m_printer != null)
                {
                    // Returns 0 for header tickets, which have no printer command. The setter
                    // silently ignores the value for them.
                    return (Convert.ToInt32(m_printer.Value));
                }
                else
                {
                    return (0);
                }
            }
            set
            {
                if (m_printer != null)
                {
                    m_printer.Value = value;
                }
            }
        }

        /// <summary>
        /// Property for getting/setting the height (in inches) of the printed ticket.
        /// </summary>
        public int TicketHeight
        {
            get
            {
                if (m_vert != null)
                {
                    // Header tickets have no vert or horz command, so height and width read as 0
                    // and writes are dropped.
                    return ((int)m_vert.Value);
                }
                return (0);
            }
            set
            {
                if (m_vert != null)
                {
                    m_vert.Value = value;
                }
            }
        }

        /// <summary>
        /// Property for getting the ticket type.
        /// </summary>
        public TicketType TicketType
        {
            get
            {
                return (m_ticketType);
            }
        }

        /// <summary>
        /// Property for getting/setting the width (in inches) of the printed ticket.
        /// </summary>
        public int TicketWidth
        {
            get
            {
                if (m_horz != null)
                {
                    return ((int)m_horz.Value);
                }
                return (0);
            }
            set
            {
                if (m_horz != null)
                {
                    m_horz.Value = value;
                }
            }
        }
        #endregion  Public Properties

        /// <summary>
        /// Method for resetting configuration to the default configuration object/file.
        /// </summary>
        void IReloadDefaults.ReloadDefaults()
        {
            // Resets every command that exists, including printer and size, which are not part of
            // the config text.
            if (m_format != null)
            {
                m_format.ReloadDefault();
            }
            if (m_port != null)
            {
                m_port.ReloadDefault();
            }
            if (m_commPort != null)
            {
                m_commPort.ReloadDefault();
            }
            if (m_USBCommPort != null)
            {
                m_USBCommPort.ReloadDefault();
            }
            if (m_ethServerPort != null)
            {
                m_ethServerPort.ReloadDefault();
            }
            if (m_ethClientPort != null)
            {
                m_ethClientPort.ReloadDefault();
            }
            if (m_printer != null)
            {
                m_printer.ReloadDefault();
            }
            if (m_vert != null)
            {
                m_vert.ReloadDefault();
            }
            if (m_horz != null)
            {
                m_horz.ReloadDefault();
            }
        }



        /// <summary>
        /// Builds one element of the printable summary. Port lines are always written, empty when
        /// absent, while printer and size lines are skipped for headers.
        /// </summary>
        public string GetPrintData(IPrintController pc)
        {
            StringBuilder sb = new StringBuilder(MaxPrintLength);

            // Write out data
            sb.Append(pc.ElementToken);
            sb.Append(Name);
            sb.Append("\r\n");

            sb.Append("Format");
            sb.Append(": ");
            sb.Append(Format);
            sb.Append("\r\n");

            sb.Append("Port");
            sb.Append(": ");
            sb.Append(Port);
            sb.Append("\r\n");

            sb.Append("Comm Port");
            sb.Append(": ");
            sb.Append(CommPort);
            sb.Append("\r\n");

            sb.Append("USB Comm Port");
            sb.Append(": ");
            sb.Append(USBCommPort);
            sb.Append("\r\n");

            sb.Append("Ethernet Server Port");
            sb.Append(": ");
            sb.Append(EthServerPort);
            sb.Append("\r\n");

            sb.Append("Ethernet Client Port");
            sb.Append(": ");
            sb.Append(EthClientPort);
            sb.Append("\r\n");

            // Header tickets carry no printer or size commands, so these lines would only print
            // zeros.
            if (TicketType != TicketType.Header1 && TicketType != TicketType.Header2)  // Only print out all other data for non-header tickets
            {
                sb.Append("Printer");
                sb.Append(": ");
                sb.Append(Printer);
                sb.Append("\r\n");

                sb.Append("Ticket Height");
                sb.Append(": ");
                sb.Append(TicketHeight);
                sb.Append("\r\n");

                sb.Append("Ticket Width");
                sb.Append(": ");
                sb.Append(TicketWidth);
                sb.Append("\r\n");
            }

            return (sb.ToString());
        }
    }
}
