/*
 * Represents one printable ticket format on the indicator as a group of serial commands: a format
 * string, an output port list, and integer printer, vertical and horizontal settings. Initialize
 * builds their command names from the ticket type and an optional format index. Header types get
 * only the format command and Audit gets only the port list, so the other members check each
 * command for null before using it. Format and port travel through GetConfigData, LoadImpl and
 * SendToIndicatorImpl, while printer, vertical and horizontal values travel through the CustomLoad
 * and CustomSave text. Load920File imports a second key layout, escaping non-printable bytes in
 * the format and resetting the three integer settings to their defaults.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev380.v1.Base;
using EVTADOR.Revolution.rev380.v1.Properties;


namespace EVTADOR.Revolution.rev380.v1.Ticket
{
    /// <summary>
    /// TicketType and m_formatIndex are fixed at construction and decide which commands exist for
    /// the whole life of the object.
    /// </summary>
    public sealed class Ticket : IndicatorChildBase, IReloadDefaults, IChildPrint, IChildCustomPersist
    {
        private const int MAX_TICKET_SIZE = 1000;
        /// <summary>
        /// Selects the Dataset elements whose type attribute is Tickets under Revolution/Indicator;
        /// every command built in Initialize is created with this path.
        /// </summary>
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='Tickets']";
        private SerialCommandString m_format;
        private SerialCommandInt m_horz;
        /// <summary>
        /// -1 marks a ticket with no format index. The indexed constructor only accepts values of 1
        /// or more, so -1 never matches a real index.
        /// </summary>
        private readonly int m_formatIndex = -1;
        /// <summary>
        /// Shared printer model list; SendToIndicatorImpl looks up the model selected by m_printer
        /// in it.
        /// </summary>
        private readonly Printers m_printers;
        private SerialCommandInt m_printer;
        private SerialCommandInt m_vert;

        /// <summary>
        /// Unindexed form: m_formatIndex stays -1, so Initialize builds names like GFMT.PRN rather
        /// than GFMT.PRN#n.
        /// </summary>
        public Ticket(TicketType ticketType, XmlDocument xmlDoc, Indicator indicator, Printers printers)
            : base(xmlDoc, "", indicator)
        {
            m_printers = printers;
            TicketType = ticketType;
            Initialize();
        }

        public Ticket(TicketType ticketType, XmlDocument xmlDoc, Indicator indicator, int formatIndex,
                      Printers printers)
            : base(xmlDoc, "", indicator)
        {
            // Only indices of 1 or more are accepted, which keeps -1 free for the unindexed form.
            if (formatIndex <= 0)
            {
                throw new ArgumentOutOfRangeException("formatIndex");
            }
            m_printers = printers;
            m_formatIndex = formatIndex;
            TicketType = ticketType;
            // Initialize runs last because it reads TicketType and m_formatIndex to choose the
            // command names.
            Initialize();
        }

        /// <summary>
        /// Parses key=value lines and lets each integer command pick out its own key; format and
        /// port are not read here but through LoadImpl.
        /// </summary>
        public bool CustomLoad(string dataString)
        {
            if (dataString != null)
            {
                // Line feeds are dropped and the text is split on carriage returns, so CRLF and
                // bare CR endings both give one entry per line.
                string[] lines = dataString.Replace("\n", "").Split('\r');

                var dict = new Dictionary<string, string>();
                foreach (string line in lines)
                {
                    // Splits on the first '=' only, so a value may itself contain '=', and lines
                    // without '=' are skipped. For example, 'GFMT.PRN= 3' gives key 'GFMT.PRN' and
                    // value ' 3', since only the key is trimmed.
                    int i = line.IndexOf("=", StringComparison.Ordinal);
                    if (i != -1)
                    {
                        string key = line.Substring(0, i).Trim();
                        string value = line.Substring(i + 1);
                        // Dictionary.Add throws ArgumentException if the same key appears on two
                        // lines.
                        dict.Add(key, value);
                    }
                }

                if (m_printer != null)
                {
                    m_printer.Load(dict);
                }

                if (m_vert != null)
                {
                    m_vert.Load(dict);
                }

                if (m_horz != null)
                {
                    m_horz.Load(dict);
                }
            }
            // Runs even when dataString is null, so the ticket reports not dirty afterwards in
            // both cases.
            MarkAsNotDirty();
            return true;
        }

        /// <summary>
        /// Writes only the printer, vertical and horizontal settings, the counterpart of
        /// CustomLoad; format and port are written by GetConfigData.
        /// </summary>
        public string CustomSave()
        {
            var ret = new StringBuilder(MaxDataLength);

            if (m_printer != null)
            {
                ret.Append(m_printer.GetConfigData());
            }

            if (m_vert != null)
            {
                ret.Append(m_vert.GetConfigData());
            }

            if (m_horz != null)
            {
                ret.Append(m_horz.GetConfigData());
            }

            return ret.ToString();
        }

        /// <summary>
        /// Builds this ticket's block of the printed configuration report. It starts with a name
        /// line led by the controller's element token, then a format line. The port, printer,
        /// height and width lines follow for types other than the two headers.
        /// </summary>
        public string GetPrintData(IPrintController pc)
        {
            var ret = new StringBuilder(MaxPrintLength);

            ret.Append(pc.ElementToken);
            ret.Append(Name);
            ret.Append(Environment.NewLine);

            ret.Append(Resources.Ticket_GetPrintData_Format);
            ret.Append(": ");
            ret.Append(Format);
            ret.Append(Environment.NewLine);

            // Header tickets have no port or integer commands, so those lines would only show an
            // empty port and zero values.
            if (TicketType != TicketType.Header1 && TicketType != TicketType.Header2)
            {
                ret.Append(Resources.Ticket_GetPrintData_Destination_Port_1);
                ret.Append(": ");
                ret.Append(Port1);
                ret.Append(Environment.NewLine);

                ret.Append(Resources.Ticket_GetPrintData_Printer);
                ret.Append(": ");
                ret.Append(Printer);
                ret.Append(Environment.NewLine);

                ret.Append(Resources.Ticket_GetPrintData_Ticket_Height);
                ret.Append(": ");
                ret.Append(TicketHeight);
                ret.Append(Environment.NewLine);

                ret.Append(Resources.Ticket_GetPrintData_Ticket_Width);
                ret.Append(": ");
                ret.Append(TicketWidth);
                ret.Append(Environment.NewLine);
            }

            return ret.ToString();
        }

        /// <summary>
        /// Resets each command that exists to its default; the null checks cover the header and
        /// Audit types, which create only some of the commands.
        /// </summary>
        void IReloadDefaults.ReloadDefaults()
        {
            if (m_format != null)
            {
                m_format.ReloadDefault();
            }

            if (Port1List != null)
            {
                Port1List.ReloadDefault();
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
        /// For example, Auxiliary with index 2 gives the Auxiliary display name followed by '#2',
        /// the same shape Name uses for indexed tickets.
        /// </summary>
        public static string GetNameForType(TicketType ticketType, int formatIndex)
        {
            return string.Format("{0}#{1}", GetNameForType(ticketType), formatIndex);
        }

        public static string GetNameForType(TicketType ticketType)
        {
            switch (ticketType)
            {
                case TicketType.Gross: { return Resources.Ticket_GetNameForType_Gross_Format; }
                case TicketType.Net: { return Resources.Ticket_GetNameForType_Net_Format; }
                case TicketType.TruckIn: { return Resources.Ticket_GetNameForType_Truck_Weigh_In_Format; }
                case TicketType.TruckOut: { return Resources.Ticket_GetNameForType_Truck_Weigh_Out_Format; }
                case TicketType.TruckRegister: { return Resources.Ticket_GetNameForType_Truck_Register_Format; }
                case TicketType.Auxiliary: { return Resources.Ticket_GetNameForType_Auxiliary_Format; }
                case TicketType.Accumulator: { return Resources.Ticket_GetNameForType_Accumulator_Format; }
                case TicketType.Alert: { return Resources.Ticket_GetNameForType_Alert_Format; }
                case TicketType.Setpoint: { return Resources.Ticket_GetNameForType_Setpoint_Format; }
                case TicketType.Header1: { return Resources.Ticket_GetNameForType_Header_One; }
                case TicketType.Header2: { return Resources.Ticket_GetNameForType_Header_Two; }
                case TicketType.Audit: { return Resources.Ticket_GetNameForType_Audit_Format; }
            }
            // Reached for any TicketType value without a case, giving an empty name.
            return "";
        }

        /// <summary>
        /// Reads keys named by Get920CommandForType rather than by the names Initialize builds, so
        /// it handles a different key layout from LoadImpl.
        /// </summary>
        public void Load920File(Dictionary<string, string> dicConfig)
        {
            if (dicConfig == null)
            {
                return;
            }

            string command = Get920CommandForType(TicketType);

            // Only Auxiliary keys carry the format index, e.g. AUXFMT.FMT#2; for other types the
            // key stays like GFMT.FMT.
            if (TicketType == TicketType.Auxiliary)
            {
                command += string.Format("#{0}", m_formatIndex);
            }

            if (m_format != null && dicConfig.ContainsKey(command))
            {
                string data = dicConfig[command];
                // The text is turned into bytes with Encoding.Default. Each byte from 32 to 126 is
                // kept as its character, and any other byte is written as its three-digit decimal
                // value in angle brackets, so A followed by a carriage return becomes 'A<013>'.
                byte[] ba = Encoding.Default.GetBytes(data);

                string result = string.Empty;

                foreach (byte b in ba)
                {
                    if ((b >= 32) && (b <= 126))
                    {
                        result += ((char)b).ToString();
                    }
                    else
                    {
                        result += "<" + b.ToString("000") + ">";
                    }
                }

                m_format.Value = result;
            }

            // The port key appends .PORT to the whole command, e.g. GFMT.FMT.PORT.
            if (dicConfig.ContainsKey(command + ".PORT"))
            {
                string humanReadable = dicConfig[command + ".PORT"];


                if (Port1List != null)
                {
                    // The stored text is mapped through the port's parameter list, and an empty
                    // result falls back to the list's default value.
                    string reset = Port1List.ParameterList.GetHumanReadable(humanReadable);
                    Port1List.Value = !string.IsNullOrEmpty(reset)
                        ? reset
                        : Port1List.DefaultValue;
                }
            }

            // These three settings are not read from the key set; each call sets them to their
            // defaults.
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

        /// <summary>
        /// Returns the format and port settings only; printer and sizes are persisted separately by
        /// CustomSave.
        /// </summary>
        protected internal override string GetConfigData()
        {
            var ret = new StringBuilder(MaxDataLength);

            if (m_format != null)
            {
                ret.Append(m_format.GetConfigData());
            }

            if (Port1List != null)
            {
                ret.Append(Port1List.GetConfigData());
            }

            return ret.ToString();
        }

        /// <summary>
        /// Reads every command that exists, including the three integer ones, and returns false
        /// only when indicatorComm is null.
        /// </summary>
        protected override bool GetFromIndicatorImpl(IIndicatorComm indicatorComm, bool ignoreUploadErrors)
        {
            if (indicatorComm == null)
            {
                return false;
            }

            if (m_format != null)
            {
                m_format.GetFromIndicator(indicatorComm);
            }

            if (Port1List != null)
            {
                Port1List.GetFromIndicator(indicatorComm);
            }

            if (m_printer != null)
            {
                m_printer.GetFromIndicator(indicatorComm);
            }

            if (m_vert != null)
            {
                m_vert.GetFromIndicator(indicatorComm);
            }

            if (m_horz != null)
            {
                m_horz.GetFromIndicator(indicatorComm);
            }

            return true;
        }

        protected override void LoadImpl(Dictionary<string, string> dicConfig)
        {
            if (dicConfig == null)
            {
                return;
            }

            string name = GetCommandForType(TicketType);
            // For example, Gross with index 2 looks for GFMT.FMT#2, while an unindexed Gross
            // ticket looks for GFMT.FMT#-1. A match is written to the format before m_format.Load
            // runs with the same dictionary.
            string offRampTicketFormat = string.Format("{0}.FMT#{1}", name, m_formatIndex);
            if (dicConfig.ContainsKey(offRampTicketFormat))
            {
                m_format.Value = dicConfig[offRampTicketFormat];
            }

            if (m_format != null)
            {
                m_format.Load(dicConfig);
            }

            if (Port1List != null)
            {
                Port1List.Load(dicConfig);
            }

            if (m_printer != null)
            {
                m_printer.Load(dicConfig);
            }

            if (m_vert != null)
            {
                m_vert.Load(dicConfig);
            }

            if (m_horz != null)
            {
                m_horz.Load(dicConfig);
            }
        }

        /// <summary>
        /// Sends only the format and port commands; the printer and size settings are not part of
        /// this send.
        /// </summary>
        protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, Func<string, bool> callbackFunc)
        {
            var comms = new ArrayList();

            if (m_format != null)
            {
                if (m_printer != null && m_printers != null)
                {
                    // For two particular printer models, a trailing line break is trimmed from the
                    // format when it contains the verticalTab sequence. The model is found by
                    // using the printer setting as an index into the shared model list.
                    if (m_printers.PrinterModels[(int)m_printer.Value].ToString() == "TM-U295" ||
                        m_printers.PrinterModels[(int)m_printer.Value].ToString() == "TM-U590")
                    {
                        string format = Format;
                        const string verticalTab = "<27><113>";

                        // Both checks run in turn, so a format ending in \r\n<NL> loses the
                        // four-character <NL> token first and then the \r\n.
                        if (format.EndsWith("<NL>") && format.IndexOf(verticalTab, 0, StringComparison.Ordinal) > -1)
                        {
                            format = format.Substring(0, format.Length - 4);
                        }

                        if (format.EndsWith("\r\n") && format.IndexOf(verticalTab, 0, StringComparison.Ordinal) > -1)
                        {
                            format = format.Substring(0, format.Length - 2);
                        }

                        // Writing back through Format changes m_format's value before it is queued
                        // for sending.
                        Format = format;
                    }
                }

                comms.Add(m_format);
            }

            if (Port1List != null)
            {
                comms.Add(Port1List);
            }

            // All stops at the first command whose send returns false, so the commands after it
            // are not sent.
            return comms.Cast<SerialCommandBase>().All(parm => parm.SendToIndicator(indicatorComm, callbackFunc));
        }

        /// <summary>
        /// Key names for Load920File; unlike GetCommandForType they carry a .FMT suffix, except for
        /// the two headers.
        /// </summary>
        private static string Get920CommandForType(TicketType ticketType)
        {
            switch (ticketType)
            {
                case TicketType.Gross: { return "GFMT.FMT"; }
                case TicketType.Net: { return "NFMT.FMT"; }
                case TicketType.TruckIn: { return "TRWIN.FMT"; }
                case TicketType.TruckOut: { return "TRWOUT.FMT"; }
                case TicketType.TruckRegister: { return "TR.FMT"; }
                case TicketType.Auxiliary: { return "AUXFMT.FMT"; }
                case TicketType.Accumulator: { return "ACC.FMT"; }
                case TicketType.Alert: { return "ALERT.FMT"; }
                case TicketType.Setpoint: { return "SPFMT.FMT"; }
                case TicketType.Header1: { return "HDRFMT1"; }
                case TicketType.Header2: { return "HDRFMT2"; }
                case TicketType.Audit: { return "AUD.FMT"; }
            }
            return "";
        }

        /// <summary>
        /// Base command names that Initialize and LoadImpl extend with suffixes and indices.
        /// </summary>
        private static string GetCommandForType(TicketType ticketType)
        {
            switch (ticketType)
            {
                case TicketType.Gross: { return "GFMT"; }
                case TicketType.Net: { return "NFMT"; }
                case TicketType.TruckIn: { return "TRWIN"; }
                case TicketType.TruckOut: { return "TRWOUT"; }
                case TicketType.TruckRegister: { return "TR"; }
                case TicketType.Auxiliary: { return "AUXFMT"; }
                case TicketType.Accumulator: { return "ACC"; }
                case TicketType.Alert: { return "ALERT"; }
                case TicketType.Setpoint: { return "SPFMT"; }
                case TicketType.Header1: { return "HDRFMT1"; }
                case TicketType.Header2: { return "HDRFMT2"; }
                case TicketType.Audit: { return "AUD"; }
            }
            return "";
        }

        private void Initialize()
        {
            // Headers get only a format command named by the bare type command, e.g. HDRFMT1;
            // Port1List, m_printer, m_vert and m_horz stay null.
            if (TicketType == TicketType.Header1 || TicketType == TicketType.Header2)
            {
                m_format = new SerialCommandString(GetCommandForType(TicketType),
                                                                 ConfigDoc, XPATH, Indicator);
            }
            else if (TicketType == TicketType.Audit)
            {
                // Audit gets only a port list named AUD.PORT, and m_format stays null.
                Port1List = new SerialCommandList(GetCommandForType(TicketType) + ".PORT", ConfigDoc, XPATH,
                                                                Indicator);
            }
            else
            {
                string command;
                string commandFmt;
                string commandPort;

                // Unindexed names, e.g. for Gross: format GFMT, then GFMT.PORT, GFMT.PRN,
                // GFMT.VERT and GFMT.HORZ.
                if (m_formatIndex == -1)
                {
                    command = GetCommandForType(TicketType) + ".";

                    switch (TicketType)
                    {
                        // The Accumulator format becomes ACCFMT and the Alert format becomes
                        // ALERT.FMT; other types use the bare command.
                        case TicketType.Accumulator:
                            commandFmt = GetCommandForType(TicketType) + "FMT";
                            break;
                        case TicketType.Alert:
                            commandFmt = GetCommandForType(TicketType) + ".FMT";
                            break;
                        default:
                            commandFmt = GetCommandForType(TicketType);
                            break;
                    }

                    m_format = new SerialCommandString(commandFmt, ConfigDoc, XPATH, Indicator);
                    Port1List = new SerialCommandList(command + "PORT", ConfigDoc, XPATH, Indicator);
                    m_printer = new SerialCommandInt(command + "PRN", ConfigDoc, XPATH, Indicator);
                    m_vert = new SerialCommandInt(command + "VERT", ConfigDoc, XPATH, Indicator);
                    m_horz = new SerialCommandInt(command + "HORZ", ConfigDoc, XPATH, Indicator);
                }
                else
                {
                    // Indexed names put the index after the suffix, e.g. for Auxiliary 2:
                    // AUXFMT#2, AUXFMT.PORT#2, AUXFMT.PRN#2, AUXFMT.VERT#2 and AUXFMT.HORZ#2.
                    command = GetCommandForType(TicketType);
                    commandFmt = string.Format("{0}#{1}", command, m_formatIndex);
                    commandPort = string.Format("{0}.PORT#{1}", command, m_formatIndex);

                    m_format = new SerialCommandString(commandFmt, ConfigDoc, XPATH, Indicator);
                    Port1List = new SerialCommandList(commandPort, ConfigDoc, XPATH, Indicator);
                    m_printer = new SerialCommandInt(string.Format("{0}.PRN#{1}", command, m_formatIndex),
                                                                    ConfigDoc, XPATH, Indicator);
                    m_vert = new SerialCommandInt(string.Format("{0}.VERT#{1}", command, m_formatIndex),
                                                                ConfigDoc, XPATH, Indicator);
                    m_horz = new SerialCommandInt(string.Format("{0}.HORZ#{1}", command, m_formatIndex),
                                                                ConfigDoc, XPATH, Indicator);
                }
            }
        }

        public string Format
        {
            // Reads as empty when the ticket has no format command, as for Audit.
            get { return m_format != null ? m_format.ToString() : string.Empty; }
            set { m_format.Value = value; }
        }

        /// <summary>
        /// True when any command that exists is dirty; commands that were never created count as
        /// clean.
        /// </summary>
        public override bool IsDirty
        {
            get
            {
                var ret = false;

                if (m_format != null)
                {
                    ret = m_format.IsDirty;
                }

                if (Port1List != null)
                {
                    ret = ret || Port1List.IsDirty;
                }

                if (m_printer != null)
                {
                    ret = ret || m_printer.IsDirty;
                }

                if (m_vert != null)
                {
                    ret = ret || m_vert.IsDirty;
                }

                if (m_horz != null)
                {
                    ret = ret || m_horz.IsDirty;
                }

                return ret;
            }
        }

        public int MaxTicketSize
        {
            get { return MAX_TICKET_SIZE; }
        }

        /// <summary>
        /// TicketCollection also uses this string as the dictionary key for the ticket.
        /// </summary>
        public string Name
        {
            get {
                if (m_formatIndex == -1)
                {
                    return GetNameForType(TicketType);
                }

                return string.Format("{0}#{1}", GetNameForType(TicketType), m_formatIndex);
            }
        }

        public string Port1 {
            get { return Port1List != null ? Port1List.ToString() : string.Empty; }
            set {
                if (Port1List != null)
                {
                    Port1List.Value = value;
                }
            }
        }

        /// <summary>
        /// Null for the two header types, which create no port list.
        /// </summary>
        public SerialCommandList Port1List { get; private set; }

        public int Printer {
            get { return m_printer != null ? Convert.ToInt32(m_printer.Value) : 0; }
            set {
                if (m_printer != null)
                {
                    m_printer.Value = value;
                }
            }
        }

        public int TicketHeight
        {
            // The value is read as a nullable int, so an unset value reads as 0, as does a missing
            // command.
            get { return m_vert != null ? (int?)m_vert.Value ?? 0 : 0; }
            set
            {
                if (m_vert != null)
                {
                    m_vert.Value = value;
                }
            }
        }

        public TicketType TicketType { get; private set; }

        public int TicketWidth
        {
            // Same rule as TicketHeight: a null value or a missing command reads as 0.
            get { return m_horz != null ? (int?)m_horz.Value ?? 0 : 0; }
            set
            {
                if (m_horz != null)
                {
                    m_horz.Value = value;
                }
            }
        }
    }
}
