/*
 * Models one printable ticket format on an indicator, built from up to six serial commands: a
 * format string, two destination-port lists, and integer printer, height and width settings.
 * Initialize decides which of those commands exist from the ticket type and the optional format
 * index, and every other method checks each command for null, so header tickets carry only a
 * format and audit tickets only the two ports. The format and ports travel through GetConfigData,
 * LoadImpl and SendToIndicatorImpl, while printer, height and width travel through CustomSave and
 * CustomLoad. Reading from the indicator, reloading defaults and the dirty flag cover all six
 * commands. Load920File fills the same commands from a dictionary that uses a different key naming
 * scheme.
 */
#region Using References

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.rev1280.Properties;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev1280.Base;
using EVTADOR.Revolution.rev1280.Interfaces;
using EVTADOR.Revolution.Library;

#endregion Using References

namespace EVTADOR.Revolution.rev1280.Ticket
{
    public sealed class Ticket : IndicatorChildBase, IReloadDefaults, IChildPrint, IChildCustomPersist, ILoad920I
    {
        #region Member Variables

        /// <summary>
        /// Exposed unchanged through MaxTicketSize.
        /// </summary>
        private const int MAX_TICKET_SIZE = 1000;

        /// <summary>
        /// Passed together with the config document to every serial command built in Initialize.
        /// </summary>
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='Tickets']";
        private readonly TicketType m_ticketType;
        private SerialCommandString m_format;
        private SerialCommandInt m_horz;
        private SerialCommandInt m_printer;
        private SerialCommandInt m_vert;
        /// <summary>
        /// -1 marks an unindexed ticket. The indexed constructor only accepts values of 1 or more,
        /// so -1 never collides with a real index. The value drives the command names in
        /// Initialize, the Name suffix and the key built in LoadImpl.
        /// </summary>
        private readonly int m_formatIndex = -1;

        #endregion Member Variables

        #region Constructor

        /// <summary>
        /// Unindexed form: m_formatIndex stays -1, so Initialize builds plain command names such as
        /// GFMT.PORT.
        /// </summary>
        public Ticket(TicketType ticketType, XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, "", indicator)
        {
            m_ticketType = ticketType;
            Initialize();
        }

        /// <summary>
        /// Indexed form for numbered formats; a zero or negative index throws before any command is
        /// created.
        /// </summary>
        public Ticket(TicketType ticketType, XmlDocument xmlDoc, Indicator indicator, int formatIndex)
            : base(xmlDoc, "", indicator)
        {
            if (formatIndex <= 0) {
                throw new ArgumentOutOfRangeException("formatIndex");
            }
            m_formatIndex = formatIndex;
            m_ticketType = ticketType;
            Initialize();
        }

        #endregion Constructor

        #region Interface Method Implementations

        #region ICustomPersist

        /// <summary>
        /// Parses key=value lines into a dictionary and lets the printer, height and width commands
        /// take their values from it; the format and port commands are not touched here.
        /// </summary>
        public bool CustomLoad(string dataString)
        {
            if (dataString != null) {
                // Line feeds are dropped and carriage returns split the lines, so CRLF and lone CR
                // endings both work; "A=1\r\nB=2" yields "A=1" and "B=2".
                string[] lineData = dataString.Replace("\n", "").Split('\r');
                var items = new Dictionary<string, string>();
                foreach (string currentLine in lineData) {
                    // Only the first equals sign splits, so "K=a=b" gives key K and value "a=b",
                    // and lines without one are skipped. The key is trimmed but the value keeps
                    // its spaces, and a key repeated in the data makes Dictionary.Add throw
                    // ArgumentException.
                    int indexOfEquals = currentLine.IndexOf("=", StringComparison.Ordinal);
                    if (indexOfEquals != -1) {
                        string key = currentLine.Substring(0, indexOfEquals).Trim();
                        string value = currentLine.Substring(indexOfEquals + 1);
                        items.Add(key, value);
                    }
                }

                if (m_printer != null) {
                    m_printer.Load(items);
                }
                if (m_vert != null) {
                    m_vert.Load(items);
                }
                if (m_horz != null) {
                    m_horz.Load(items);
                }
            }
            // Reached even when dataString is null, so a null load still clears the dirty state
            // and reports success.
            MarkAsNotDirty();
            return true;
        }

        /// <summary>
        /// Counterpart of CustomLoad: concatenates the config text of only the printer, height and
        /// width commands, which GetConfigData leaves out. The result is empty for header and audit
        /// tickets, where those commands are null.
        /// </summary>
        public string CustomSave()
        {
            var sb = new StringBuilder(MaxDataLength);

            if (m_printer != null) {
                sb.Append(m_printer.GetConfigData());
            }
            if (m_vert != null) {
                sb.Append(m_vert.GetConfigData());
            }
            if (m_horz != null) {
                sb.Append(m_horz.GetConfigData());
            }
            return sb.ToString();
        }

        #endregion ICustomPersist

        #region IChildPrint Members

        /// <summary>
        /// Emits the element token and ticket name, then the format; non-header tickets add ports,
        /// printer, height and width. An audit ticket prints an empty format because it has no
        /// format command, and the getters fall back to empty text or zero for missing commands.
        /// </summary>
        public string GetPrintData(IPrintController pc)
        {
            var printString = new StringBuilder(MaxPrintLength);

            printString.Append(pc.ElementToken);
            printString.Append(Name);
            printString.Append(Environment.NewLine);

            printString.Append(Resources.Ticket_GetPrintData_Format);
            printString.Append(": ");
            printString.Append(Format);
            printString.Append(Environment.NewLine);

            // Header tickets have no port, printer or size commands, so those lines are left out
            // rather than printed blank.
            if ((TicketType != TicketType.Header1) && (TicketType != TicketType.Header2)) {
                printString.Append(Resources.Ticket_GetPrintData_Destination_Port_1);
                printString.Append(": ");
                printString.Append(Port1);
                printString.Append(Environment.NewLine);

                printString.Append(Resources.Ticket_GetPrintData_Destination_Port_2);
                printString.Append(": ");
                printString.Append(Port2);
                printString.Append(Environment.NewLine);

                printString.Append(Resources.Ticket_GetPrintData_Printer);
                printString.Append(": ");
                printString.Append(Printer);
                printString.Append(Environment.NewLine);

                printString.Append(Resources.Ticket_GetPrintData_Ticket_Height);
                printString.Append(": ");
                printString.Append(TicketHeight);
                printString.Append(Environment.NewLine);

                printString.Append(Resources.Ticket_GetPrintData_Ticket_Width);
                printString.Append(": ");
                printString.Append(TicketWidth);
                printString.Append(Environment.NewLine);
            }
            return printString.ToString();
        }

        #endregion IChildPrint Members

        #region IReloadDefaults Members

        /// <summary>
        /// Explicit implementation, so callers reach it only through an IReloadDefaults reference,
        /// as TicketCollection does by casting.
        /// </summary>
        void IReloadDefaults.ReloadDefaults()
        {
            if (m_format != null) {
                m_format.ReloadDefault();
            }
            if (Port1List != null) {
                Port1List.ReloadDefault();
            }
            if (Port2List != null) {
                Port2List.ReloadDefault();
            }
            if (m_printer != null) {
                m_printer.ReloadDefault();
            }
            if (m_vert != null) {
                m_vert.ReloadDefault();
            }
            if (m_horz != null) {
                m_horz.ReloadDefault();
            }
        }

        #endregion IReloadDefaults Members

        #endregion Interface Method Implementations

        #region Methods

        /// <summary>
        /// Carries only the format and port commands; printer, height and width are saved through
        /// CustomSave instead.
        /// </summary>
        protected internal override string GetConfigData()
        {
            var sb = new StringBuilder(MaxDataLength);
            if (m_format != null) {
                sb.Append(m_format.GetConfigData());
            }
            if (Port1List != null) {
                sb.Append(Port1List.GetConfigData());
            }
            if (Port2List != null) {
                sb.Append(Port2List.GetConfigData());
            }
            return sb.ToString();
        }

        /// <summary>
        /// Reads all six commands, unlike the send path. Individual results are ignored, so false
        /// comes back only for a null connection, and ignoreUploadErrors is not consulted.
        /// </summary>
        protected override bool GetFromIndicatorImpl(IIndicatorComm indicatorComm, bool ignoreUploadErrors)
        {
            if (indicatorComm == null) {
                return false;
            }
            if (m_format != null) {
                m_format.GetFromIndicator(indicatorComm);
            }
            if (Port1List != null) {
                Port1List.GetFromIndicator(indicatorComm);
            }
            if (Port2List != null) {
                Port2List.GetFromIndicator(indicatorComm);
            }
            if (m_printer != null) {
                m_printer.GetFromIndicator(indicatorComm);
            }
            if (m_vert != null) {
                m_vert.GetFromIndicator(indicatorComm);
            }
            if (m_horz != null) {
                m_horz.GetFromIndicator(indicatorComm);
            }
            return true;
        }

        protected override void LoadImpl(Dictionary<string, string> dicConfig)
        {
            if (dicConfig == null) {
                return;
            }
            // Builds a key such as AUXFMT.FMT#3 for the third auxiliary format; an unindexed gross
            // ticket gets GFMT.FMT#-1. A matching entry is written straight into the format before
            // the per-command Load calls run.
            string testcommand = GetCommandForType(m_ticketType);
            if (dicConfig.ContainsKey(String.Format("{0}.FMT#{1}", testcommand, m_formatIndex))) {
                m_format.Value = dicConfig[String.Format("{0}.FMT#{1}", testcommand, m_formatIndex)];
            }
            if (m_format != null) {
                m_format.Load(dicConfig);
            }
            if (Port1List != null) {
                Port1List.Load(dicConfig);
            }
            if (Port2List != null) {
                Port2List.Load(dicConfig);
            }
            if (m_printer != null) {
                m_printer.Load(dicConfig);
            }
            if (m_vert != null) {
                m_vert.Load(dicConfig);
            }
            if (m_horz != null) {
                m_horz.Load(dicConfig);
            }
        }

        /// <summary>
        /// Sends only the format and the two port lists, in that order; printer, height and width
        /// are read from the indicator but not written back here.
        /// </summary>
        protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, DownloadErrorHandlerCallback callbackFunc)
        {
            var configList = new ArrayList();

            if (m_format != null) {
                // m_printer.Value is cast to an index into a freshly built Printers model list,
                // and the trimming below applies only when that entry's text equals one particular
                // model string.
                if ((m_printer != null) && (new Printers().PrinterModels[(int) m_printer.Value].ToString() == "TM-U295")) {
                    string format = Format;
                    // Two-character sequence built from codes 27 and 113; trimming happens only
                    // when the format contains it.
                    var printerCorruptingCharacters = String.Format("{0}{1}", (char) 27, (char) 113);

                    // A trailing <NL> is stripped first and a trailing CRLF second, so a format
                    // ending in CRLF followed by <NL> loses both. Writing through Format stores
                    // the trimmed text back into m_format before it is queued.
                    if (format.EndsWith("<NL>") && (format.IndexOf(printerCorruptingCharacters, 0, StringComparison.Ordinal) > -1)) {
                        format = format.Substring(0, format.Length - 4);
                        Format = format;
                    }
                    if (format.EndsWith("\r\n") && (format.IndexOf(printerCorruptingCharacters, 0, StringComparison.Ordinal) > -1)) {
                        format = format.Substring(0, format.Length - 2);
                        Format = format;
                    }
                }
                configList.Add(m_format);
            }
            if (Port1List != null) {
                configList.Add(Port1List);
            }
            if (Port2List != null) {
                configList.Add(Port2List);
            }
            // All stops at the first command whose send returns false, so later commands are not
            // sent and the result is false.
            return configList.Cast<SerialCommandBase>().All(parm => parm.SendToIndicator(indicatorComm, callbackFunc));
        }

        #endregion Methods

        #region Static Methods

        /// <summary>
        /// Base command prefix per ticket type, used for every command name and for the LoadImpl
        /// key; unknown types yield an empty string.
        /// </summary>
        private static string GetCommandForType(TicketType ticketType)
        {
            switch (ticketType) {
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
        /// Keys used only by Load920File; most add .FMT to the base prefix, but both headers keep
        /// the bare prefix.
        /// </summary>
        private static string Get920CommandForType(TicketType ticketType)
        {
            switch (ticketType) {
                case TicketType.Gross:
                    return "GFMT.FMT";
                case TicketType.Net:
                    return "NFMT.FMT";
                case TicketType.TruckIn:
                    return "TRWIN.FMT";
                case TicketType.TruckOut:
                    return "TRWOUT.FMT";
                case TicketType.TruckRegister:
                    return "TR.FMT";
                case TicketType.Auxiliary:
                    return "AUXFMT.FMT";
                case TicketType.Accumulator:
                    return "ACC.FMT";
                case TicketType.Alert:
                    return "ALERT.FMT";
                case TicketType.Setpoint:
                    return "SPFMT.FMT";
                case TicketType.Header1:
                    return "HDRFMT1";
                case TicketType.Header2:
                    return "HDRFMT2";
                case TicketType.Audit:
                    return "AUD.FMT";                
                default:
                    return "";
            }
        }

   
        /// <summary>
        /// Performs specific initialization tasks for creating the object.
        /// </summary>
        private void Initialize()
        {
            // Header tickets get only a format command named after the prefix, e.g. HDRFMT1;
            // ports, printer and sizes stay null.
            if ((m_ticketType == TicketType.Header1) || (m_ticketType == TicketType.Header2)) {
                m_format = new SerialCommandString(GetCommandForType(m_ticketType), ConfigDoc, XPATH, Indicator);
            } else {
                // Audit tickets get just AUD.PORT and AUD.PORT2 and return early, leaving the
                // format and integer commands null.
                if (m_ticketType == TicketType.Audit) {
                    Port1List = new SerialCommandList(GetCommandForType(m_ticketType) + ".PORT", ConfigDoc, XPATH, Indicator);
                    Port2List = new SerialCommandList(GetCommandForType(m_ticketType) + ".PORT2", ConfigDoc, XPATH, Indicator);
                    return;
                }
                string dotTicket;
                string configType;
                // Unindexed ticket: sub-commands use the prefix plus a dot, e.g. GFMT.PORT,
                // GFMT.PORT2, GFMT.PRN, GFMT.VERT and GFMT.HORZ.
                if(m_formatIndex == -1) {
                    dotTicket = GetCommandForType(m_ticketType) + ".";
                    // The format command name varies by type: ACCFMT for accumulators, ALERT.FMT
                    // for alerts, and the bare prefix such as GFMT for the rest.
                    switch(m_ticketType){
                        case TicketType.Accumulator:
                            configType = GetCommandForType(m_ticketType) + "FMT";
                            break;
                        case TicketType.Alert:
                            configType = GetCommandForType(m_ticketType) + ".FMT";
                            break;
                        default:
                            configType = GetCommandForType(m_ticketType);
                            break;
                    }
                    m_format = new SerialCommandString(configType, ConfigDoc, XPATH, Indicator);
                    Port1List = new SerialCommandList(dotTicket + "PORT", ConfigDoc, XPATH, Indicator);
                    Port2List = new SerialCommandList(dotTicket + "PORT2", ConfigDoc, XPATH, Indicator);
                    m_printer = new SerialCommandInt(dotTicket + "PRN", ConfigDoc, XPATH, Indicator);
                    m_vert = new SerialCommandInt(dotTicket + "VERT", ConfigDoc, XPATH, Indicator);
                    m_horz = new SerialCommandInt(dotTicket + "HORZ", ConfigDoc, XPATH, Indicator);
                    return;
                }
                // Indexed ticket: the index follows a #, so index 3 of an auxiliary ticket gives
                // AUXFMT#3, AUXFMT.PORT#3, AUXFMT.PORT2#3, AUXFMT.PRN#3, AUXFMT.VERT#3 and
                // AUXFMT.HORZ#3.
                string dotFormat = GetCommandForType(m_ticketType);
                m_format = new SerialCommandString(string.Format("{0}#{1}", dotFormat, m_formatIndex), ConfigDoc, XPATH, Indicator);
                Port1List = new SerialCommandList(string.Format("{0}.PORT#{1}", dotFormat, m_formatIndex), ConfigDoc, XPATH, Indicator);
                Port2List = new SerialCommandList(string.Format("{0}.PORT2#{1}", dotFormat, m_formatIndex), ConfigDoc, XPATH, Indicator);
                m_printer = new SerialCommandInt(string.Format("{0}.PRN#{1}", dotFormat, m_formatIndex), ConfigDoc, XPATH, Indicator);
                m_vert = new SerialCommandInt(string.Format("{0}.VERT#{1}", dotFormat, m_formatIndex), ConfigDoc, XPATH, Indicator);
                m_horz = new SerialCommandInt(string.Format("{0}.HORZ#{1}", dotFormat, m_formatIndex), ConfigDoc, XPATH, Indicator);
            }
        }

        /// <summary>
        /// Produces the same text as Name for an indexed ticket, the display name followed by #5
        /// for index 5, so the result can be used as a TicketCollection key.
        /// </summary>
        public static string GetNameForType(TicketType ticketType, int formatIndex)
        {
            return string.Format("{0}#{1}",GetNameForType(ticketType),formatIndex);
        }
        /// <summary>
        /// Localized display names from resources; unknown types yield an empty string.
        /// </summary>
        public static string GetNameForType(TicketType ticketType)
        {
            switch (ticketType) {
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

        #endregion Static Methods

        #region Properties

        /// <summary>
        /// Serves as the ticket's key in TicketCollection, so it must differ between the tickets of
        /// one collection.
        /// </summary>
        public String Name
        {
            get
            {
                if(m_formatIndex == -1) {
                    return GetNameForType(TicketType);
                }
                return string.Format("{0}#{1}",GetNameForType(TicketType),m_formatIndex);
            }
        }

        /// <summary>
        /// True when any existing command is dirty; missing commands are skipped.
        /// </summary>
        public override bool IsDirty
        {
            get
            {
                bool tempIsDirty = false;

                if (m_format != null) {
                    // Plain assignment works because this is the first check and the flag still
                    // holds false.
                    tempIsDirty = m_format.IsDirty;
                }
                if (Port1List != null) {
                    tempIsDirty = tempIsDirty || Port1List.IsDirty;
                }
                if (Port2List != null) {
                    tempIsDirty = tempIsDirty || Port2List.IsDirty;
                }
                if (m_printer != null) {
                    tempIsDirty = tempIsDirty || m_printer.IsDirty;
                }
                if (m_vert != null) {
                    tempIsDirty = tempIsDirty || m_vert.IsDirty;
                }
                if (m_horz != null) {
                    tempIsDirty = tempIsDirty || m_horz.IsDirty;
                }
                return tempIsDirty;
            }
        }

        public TicketType TicketType
        {
            get { return m_ticketType; }
        }

        #region Format

        public String Format
        {
            get { return m_format != null ? m_format.ToString() : String.Empty; }
            set { m_format.Value = value; }
        }

        #endregion Format

        #region Port1

        public String Port1
        {
            get { return Port1List != null ? Port1List.ToString() : String.Empty; }
            set { if (Port1List != null) Port1List.Value = value; }
        }

        public SerialCommandList Port1List { get; private set; }

        #endregion Port1

        #region Port2

        public String Port2
        {
            get { return Port2List != null ? Port2List.ToString() : String.Empty; }
            set { if (Port2List != null) Port2List.Value = value; }
        }

        public SerialCommandList Port2List { get; private set; }

        #endregion Port2

        #region Printer

        public Int32 Printer
        {
            // Returns 0 when there is no printer command, and Convert.ToInt32 also turns a null
            // Value into 0.
            get { return m_printer != null ? Convert.ToInt32(m_printer.Value) : 0; }
            set { if (m_printer != null) m_printer.Value = value; }
        }

        #endregion Printer

        #region TicketHeight

        public Int32 TicketHeight
        {
            // Height and width unbox Value directly and fall back to 0 when the command or its
            // value is missing.
            get { return m_vert != null && m_vert.Value != null ? (int) m_vert.Value : 0; }
            set { if (m_vert != null) m_vert.Value = value; }
        }

        #endregion TicketHeight

        #region TicketWidth

        public Int32 TicketWidth
        {
            get { return m_horz != null && m_horz.Value != null ? (int) m_horz.Value : 0; }
            set { if (m_horz != null) m_horz.Value = value; }
        }

        #endregion TicketWidth

        public Int32 MaxTicketSize
        {
            get { return MAX_TICKET_SIZE; }
        }

        #endregion Properties






        /// <summary>
        /// Imports from a dictionary keyed by 920-style names. Only the format and the first port
        /// are taken from the data; port 2, printer, height and width are reset to their defaults
        /// whether or not their keys exist.
        /// </summary>
        public void Load920File(Dictionary<string, string> dicConfig)
        {
            if (dicConfig == null) {
                return;
            }
            string commandName = Get920CommandForType(m_ticketType);
            // Only auxiliary tickets are numbered in this scheme, so index 3 looks up
            // AUXFMT.FMT#3, while other types use the bare key such as GFMT.FMT.
            if (m_ticketType == TicketType.Auxiliary)
            {
                commandName += String.Format("#{0}", m_formatIndex);
            }
            if (dicConfig.ContainsKey(commandName))
            {
                // Each byte of the value under the system default encoding is kept if it lies in
                // 32 to 126 and is otherwise written as its three-digit decimal value in angle
                // brackets. "AB" followed by bytes 13 and 10 becomes AB<013><010>.
                var rawFormat = dicConfig[commandName];

                // Convert the string to a byte array
                var theBytes = Encoding.Default.GetBytes(rawFormat);

                // Create a new empty string
                var formatString = string.Empty;

                // Cycle through the bytes
                foreach (var charValue in theBytes)
                {
                    // If the character is a normal character...
                    if (charValue >= 32 && charValue <= 126)
                    {
                        // Add the character to the string
                        formatString += ((char)charValue).ToString();
                    }
                    else
                    {
                        // Otherwise, add the decimal notation of the character to the string
                        formatString += "<" + charValue.ToString("000") + ">";
                    }
                }

                // The converted text is stored only when a format command exists, so audit tickets
                // ignore it.
                if (m_format != null)
                {
                    m_format.Value = formatString;
                }
            }
            
       
            // The port key appends .PORT to the format key, e.g. GFMT.FMT.PORT or
            // AUXFMT.FMT#3.PORT.
            if (dicConfig.ContainsKey(commandName + ".PORT"))
            {
                var portData = dicConfig[commandName + ".PORT"];
                if (Port1List != null)
                {
                    // The raw value is mapped through the list's parameter list; a null or empty
                    // result falls back to the default instead of storing blank text.
                    string desPort1 = Port1List.ParameterList.GetHumanReadable(portData);
                    Port1List.Value = !string.IsNullOrEmpty(desPort1) ? desPort1 : Port1List.DefaultValue;
                }
            }

            // Reset regardless of input, so any values loaded earlier are replaced by defaults.
            if (Port2List != null)
            {
                Port2List.Value = Port2List.DefaultValue;
            }

            if (m_printer != null)
            {
                m_printer.Value = m_printer.DefaultValue;
            }

            if (m_vert != null)
            {
                m_vert.Value = m_vert.DefaultValue;
            }

            if (m_horz != null)
            {
                m_horz.Value = m_horz.DefaultValue;
            }
        }
    }
}
