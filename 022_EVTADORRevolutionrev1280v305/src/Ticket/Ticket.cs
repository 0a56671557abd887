/*
 * Models one print ticket format in the indicator's Tickets dataset as a small set of serial
 * commands: a format string, two destination port lists, and printer, height and width integers.
 * Initialize uses the ticket type and an optional positive auxiliary index to decide which
 * commands exist and what they are called. Header1 and Header2 get only a format, and Audit gets
 * only the two ports. Every load, send, upload, print, dirty and reset path walks the same fields
 * and skips the ones left null. Format and ports travel through GetConfigData and
 * SendToIndicatorImpl, while printer, height and width are persisted through CustomSave and
 * CustomLoad, and Load920File imports a separate key layout.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.rev1280.v308.Base;
using EVTADOR.Revolution.rev1280.v308.Properties;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev1280.v308.Ticket
{
    public sealed class Ticket : IndicatorChildBase, IReloadDefaults, IChildPrint, IChildCustomPersist, ILoad920I
    {
        // The maximum size of a single ticket format
        private const int MAX_TICKET_SIZE = 1000;

        /// <summary>
        /// Passed with ConfigDoc to every serial command that Initialize builds.
        /// </summary>
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='Tickets']";

        /// <summary>
        /// Fixed at construction; Initialize reads it to choose which commands to create and how to
        /// name them.
        /// </summary>
        private readonly TicketType m_ticketType;
        /// <summary>
        /// Null for Audit tickets, in which case Format reads as an empty string.
        /// </summary>
        private SerialCommandString m_format;
        /// <summary>
        /// m_horz, m_printer and m_vert stay null for Header1, Header2 and Audit tickets; Printer,
        /// TicketHeight and TicketWidth then read 0 and ignore writes.
        /// </summary>
        private SerialCommandInt m_horz;
        private SerialCommandInt m_printer;
        private SerialCommandInt m_vert;

        /// <summary>
        /// The ticket's ports and page settings, as the Ticket Formatting screen lists them (the
        /// format itself is edited in the Ticket Editor).
        /// </summary>
        internal override IEnumerable<SerialCommandBase> Settings =>
            new SerialCommandBase[] { Port1List, Port2List, m_printer, m_vert, m_horz }.Where(setting => setting != null);

        // The index for an auxiliary format
        private readonly int m_formatIndex = -1;

        /// <summary>
        /// Shared printer-model table, looked up through the printer setting before the format is
        /// saved or sent; when it is null no newline stripping is attempted.
        /// </summary>
        private readonly Printers m_printers;

        /// <summary>
        /// Builds a non-indexed ticket: m_formatIndex keeps its initial -1, which Initialize, Name
        /// and LoadImpl treat as "no index".
        /// </summary>
        public Ticket(TicketType ticketType, XmlDocument xmlDoc, Indicator indicator, Printers printers)
            : base(xmlDoc, String.Empty, indicator)
        {
            m_printers = printers;
            m_ticketType = ticketType;
            // Must run after m_ticketType is assigned, because Initialize branches on it.
            Initialize();
        }

        /// <summary>
        /// Builds an indexed ticket, where indexes start at 1; zero or negative values throw before
        /// any field is set, which keeps -1 reserved as the non-indexed marker.
        /// </summary>
        public Ticket(TicketType ticketType, XmlDocument xmlDoc, Indicator indicator, int formatIndex, Printers printers)
            : base(xmlDoc, String.Empty, indicator)
        {
            if (formatIndex <= 0)
            {
                throw new ArgumentOutOfRangeException("formatIndex");
            }
            m_printers = printers;
            m_formatIndex = formatIndex;
            m_ticketType = ticketType;
            Initialize();
        }

        public bool CustomLoad(string dataString)
        {
            if (dataString != null)
            {
                // LF characters are dropped and lines are split on CR, so CRLF and bare-CR text
                // parse the same way; each key is trimmed, but the value keeps everything after
                // the first '=', spaces included. For example "GFMT.PRN=2" gives key "GFMT.PRN"
                // and value "2". Lines without '=' are skipped, and a repeated key makes
                // Dictionary.Add throw.
                string[] lines = dataString.Replace("\n", "").Split('\r');
                Dictionary<string, string> dicConfig = new Dictionary<string, string>();
                foreach (string line in lines)
                {
                    int position = line.IndexOf("=", StringComparison.Ordinal);
                    if (position != -1)
                    {
                        string key = line.Substring(0, position).Trim();
                        string value = line.Substring(position + 1);
                        dicConfig.Add(key, value);
                    }
                }

                // Only printer, height and width are read from this text; format and ports come in
                // through LoadImpl.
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
            // Runs even for a null string, so the dirty state is cleared whether or not anything
            // was loaded; the method always returns true.
            MarkAsNotDirty();
            return true;
        }

        /// <summary>
        /// Writes the config text of printer, height and width in that order; Header and Audit
        /// tickets have none of these and return an empty string.
        /// </summary>
        public string CustomSave()
        {
            StringBuilder data = new StringBuilder(MaxDataLength);

            if (m_printer != null)
            {
                data.Append(m_printer.GetConfigData());
            }

            if (m_vert != null)
            {
                data.Append(m_vert.GetConfigData());
            }

            if (m_horz != null)
            {
                data.Append(m_horz.GetConfigData());
            }

            return data.ToString();
        }

        /// <summary>
        /// Writes the element token, then the ticket name, then the format. Non-header tickets add
        /// ports, printer, height and width as "label: value" lines, and an integer setting the
        /// ticket lacks prints as 0.
        /// </summary>
        public string GetPrintData(IPrintController pc)
        {
            StringBuilder data = new StringBuilder(MaxPrintLength);

            data.Append(pc.ElementToken);
            data.Append(Name);
            data.Append(Environment.NewLine);
            data.Append(Resources.Ticket_GetPrintData_Format);
            data.Append(": ");
            data.Append(Format);
            data.Append(Environment.NewLine);

            // This ticket is used to define the header text and Format is the only available property for it
            if (TicketType != TicketType.Header1 && TicketType != TicketType.Header2)
            {
                data.Append(Resources.Ticket_GetPrintData_Destination_Port_1);
                data.Append(": ");
                data.Append(Port1);
                data.Append(Environment.NewLine);

                data.Append(Resources.Ticket_GetPrintData_Destination_Port_2);
                data.Append(": ");
                data.Append(Port2);
                data.Append(Environment.NewLine);

                data.Append(Resources.Ticket_GetPrintData_Printer);
                data.Append(": ");
                data.Append(Printer);
                data.Append(Environment.NewLine);

                data.Append(Resources.Ticket_GetPrintData_Ticket_Height);
                data.Append(": ");
                data.Append(TicketHeight);
                data.Append(Environment.NewLine);

                data.Append(Resources.Ticket_GetPrintData_Ticket_Width);
                data.Append(": ");
                data.Append(TicketWidth);
                data.Append(Environment.NewLine);
            }

            return data.ToString();
        }

        /// <summary>
        /// Resets each setting the ticket type created to its default; absent settings are skipped.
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

            if (Port2List != null)
            {
                Port2List.ReloadDefault();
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
        /// Produces the config text for the format and the two ports only. Before the format is
        /// written, the printer value is used as an index into PrinterModels, and that model's name
        /// is handed to StripNewLineIfNeeded. So calling this method can rewrite the stored Format
        /// itself, not just the returned text.
        /// </summary>
        protected internal override string GetConfigData()
        {
            StringBuilder data = new StringBuilder(MaxDataLength);

            if (m_format != null)
            {
                if (m_printer != null && m_printers != null)
                {
                    // Strip the first new line if the selected printer model needs it
                    Format = m_printers.StripNewLineIfNeeded(Format, m_printers.PrinterModels[Convert.ToInt32(m_printer.Value)].ToString());
                }
                data.Append(m_format.GetConfigData());
            }

            if (Port1List != null)
            {
                data.Append(Port1List.GetConfigData());
            }

            if (Port2List != null)
            {
                data.Append(Port2List.GetConfigData());
            }

            return data.ToString();
        }

        /// <summary>
        /// Reads each existing setting in turn: format, ports, printer, height, width. It returns
        /// false only when no connection is given, and true otherwise.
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

            if (Port2List != null)
            {
                Port2List.GetFromIndicator(indicatorComm);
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

        /// <summary>
        /// A null dictionary leaves every setting unchanged.
        /// </summary>
        protected override void LoadImpl(Dictionary<string, string> dicConfig)
        {
            if (dicConfig == null)
            {
                return;
            }

            // Base command name without a trailing dot, e.g. "AUXFMT" for auxiliary tickets.
            string prefix = GetCommandForType(m_ticketType);

            // Check to see if it is an aux format
            if (dicConfig.ContainsKey(string.Format("{0}.FMT#{1}", prefix, m_formatIndex)))
            {
                // An indexed format may be stored under "PREFIX.FMT#n", e.g. "AUXFMT.FMT#3" for
                // index 3. Its value is copied in before the format's own Load reads the
                // dictionary under its command name, "AUXFMT#3". For non-indexed tickets the key
                // carries "#-1".
                m_format.Value = dicConfig[string.Format("{0}.FMT#{1}", prefix, m_formatIndex)];
            }

            if (m_format != null)
            {
                m_format.Load(dicConfig);
            }

            if (Port1List != null)
            {
                Port1List.Load(dicConfig);
            }

            if (Port2List != null)
            {
                Port2List.Load(dicConfig);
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
        /// Sends only the format and the two ports; printer, height and width are not part of this
        /// download. The same newline stripping as GetConfigData is applied to Format first.
        /// </summary>
        protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, DownloadErrorHandlerCallback callbackFunc)
        {
            ArrayList tickets = new ArrayList();

            if (m_format != null)
            {
                if (m_printer != null && m_printers != null)
                {
                    // Strip the first new line if the selected printer model needs it
                    Format = m_printers.StripNewLineIfNeeded(Format, m_printers.PrinterModels[Convert.ToInt32(m_printer.Value)].ToString());
                }

                tickets.Add(m_format);
            }

            if (Port1List != null)
            {
                tickets.Add(Port1List);
            }

            if (Port2List != null)
            {
                tickets.Add(Port2List);
            }

            // Sends in list order: format, port 1, port 2. All stops at the first send that
            // returns false, so the later settings are not sent and false is returned.
            return tickets.Cast<SerialCommandBase>().All(parm => parm.SendToIndicator(indicatorComm, callbackFunc));
        }

        /// <summary>
        /// Maps a ticket type to the base command name used in Initialize and LoadImpl; types not
        /// listed give an empty string.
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
        /// Gives the keys Load920File looks up: the same base names with ".FMT" appended, except
        /// the two headers, which keep the bare name.
        /// </summary>
        private static string Get920CommandForType(TicketType ticketType)
        {
            switch (ticketType)
            {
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
        /// Creates the serial commands for this ticket; the branch taken decides which fields stay
        /// null, and every other member depends on those null checks.
        /// </summary>
        private void Initialize()
        {
            // These tickets do NOT have attachable tickets (ports, printer, etc)
            if (m_ticketType == TicketType.Header1 || m_ticketType == TicketType.Header2)
            {
                m_format = new SerialCommandString(GetCommandForType(m_ticketType), ConfigDoc, XPATH, Indicator);
            }
            else if (m_ticketType == TicketType.Audit)
            {
                // Audit tickets get only the two port lists, e.g. "AUD.PORT" and "AUD.PORT2".
                Port1List = new SerialCommandList(GetCommandForType(m_ticketType) + ".PORT", ConfigDoc, XPATH, Indicator);
                Port2List = new SerialCommandList(GetCommandForType(m_ticketType) + ".PORT2", ConfigDoc, XPATH, Indicator);
            }
            else
            {
                string prefix;
                string ticketCommand;
                if (m_formatIndex == -1) // This is not an aux ticket
                {
                    // For Gross the prefix is "GFMT.", giving "GFMT.PORT", "GFMT.PORT2",
                    // "GFMT.PRN", "GFMT.VERT" and "GFMT.HORZ".
                    prefix = GetCommandForType(m_ticketType) + ".";
                    switch (m_ticketType)
                    {
                        // The format command name is not always the base name. Accumulator gives
                        // "ACCFMT" and Alert gives "ALERT.FMT", while Gross keeps "GFMT". The
                        // other settings still use the dotted prefix, e.g. "ACC.PORT".
                        case TicketType.Accumulator:
                            ticketCommand = GetCommandForType(m_ticketType) + "FMT";
                            break;
                        case TicketType.Alert:
                            ticketCommand = GetCommandForType(m_ticketType) + ".FMT";
                            break;
                        default:
                            ticketCommand = GetCommandForType(m_ticketType);
                            break;
                    }

                    m_format = new SerialCommandString(ticketCommand, ConfigDoc, XPATH, Indicator);
                    Port1List = new SerialCommandList(prefix + "PORT", ConfigDoc, XPATH, Indicator);
                    Port2List = new SerialCommandList(prefix + "PORT2", ConfigDoc, XPATH, Indicator);
                    m_printer = new SerialCommandInt(prefix + "PRN", ConfigDoc, XPATH, Indicator);
                    m_vert = new SerialCommandInt(prefix + "VERT", ConfigDoc, XPATH, Indicator);
                    m_horz = new SerialCommandInt(prefix + "HORZ", ConfigDoc, XPATH, Indicator);
                }
                else // Aux tickets have an index to add to commands
                {
                    // The index follows each command name, e.g. index 3 gives "AUXFMT#3",
                    // "AUXFMT.PORT#3" and "AUXFMT.PRN#3". This branch is taken for any type built
                    // with an index.
                    string typePrefix = GetCommandForType(m_ticketType);
                    m_format = new SerialCommandString(String.Format("{0}#{1}", typePrefix, m_formatIndex), ConfigDoc, XPATH, Indicator);
                    Port1List = new SerialCommandList(String.Format("{0}.PORT#{1}", typePrefix, m_formatIndex), ConfigDoc, XPATH, Indicator);
                    Port2List = new SerialCommandList(String.Format("{0}.PORT2#{1}", typePrefix, m_formatIndex), ConfigDoc, XPATH, Indicator);
                    m_printer = new SerialCommandInt(String.Format("{0}.PRN#{1}", typePrefix, m_formatIndex), ConfigDoc, XPATH, Indicator);
                    m_vert = new SerialCommandInt(String.Format("{0}.VERT#{1}", typePrefix, m_formatIndex), ConfigDoc, XPATH, Indicator);
                    m_horz = new SerialCommandInt(String.Format("{0}.HORZ#{1}", typePrefix, m_formatIndex), ConfigDoc, XPATH, Indicator);
                }
            }
        }

        /// <summary>
        /// Returns the same string Name gives for an indexed ticket, e.g. the auxiliary name
        /// followed by "#3", so callers can build keys for TicketCollection.GetTicket.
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
        /// Used as the key TicketCollection stores the ticket under; indexed tickets append "#" and
        /// the index, so tickets of the same type stay distinct.
        /// </summary>
        public string Name
        {
            get
            {
                if (m_formatIndex == -1)
                {
                    return GetNameForType(TicketType);
                }

                return String.Format("{0}#{1}", GetNameForType(TicketType), m_formatIndex);
            }
        }

        /// <summary>
        /// True if any existing setting is dirty; because || short-circuits, the IsDirty getters
        /// after the first dirty setting are not read.
        /// </summary>
        public override bool IsDirty
        {
            get
            {
                bool dirty = false;

                if (m_format != null)
                {
                    dirty = m_format.IsDirty;
                }

                if (Port1List != null)
                {
                    dirty = dirty || Port1List.IsDirty;
                }

                if (Port2List != null)
                {
                    dirty = dirty || Port2List.IsDirty;
                }

                if (m_printer != null)
                {
                    dirty = dirty || m_printer.IsDirty;
                }

                if (m_vert != null)
                {
                    dirty = dirty || m_vert.IsDirty;
                }

                if (m_horz != null)
                {
                    dirty = dirty || m_horz.IsDirty;
                }

                return dirty;
            }
        }

        public TicketType TicketType
        {
            get { return m_ticketType; }
        }

        public string Format
        {
            get { return m_format != null ? m_format.ToString() : string.Empty; }
            set { m_format.Value = value; }
        }

        /// <summary>
        /// Port1 and Port2 read as empty and ignore writes on Header1 and Header2 tickets, which
        /// have no port lists.
        /// </summary>
        public string Port1
        {
            get { return Port1List != null ? Port1List.ToString() : string.Empty; }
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
            get { return Port2List != null ? Port2List.ToString() : string.Empty; }
            set
            {
                if (Port2List != null)
                {
                    Port2List.Value = value;
                }
            }
        }

        /// <summary>
        /// Null for Header1 and Header2 tickets, so callers using these lists directly must check
        /// for null.
        /// </summary>
        public SerialCommandList Port1List { get; private set; }

        public SerialCommandList Port2List { get; private set; }

        /// <summary>
        /// The printer value is also used as the index into Printers.PrinterModels for newline
        /// stripping; it reads 0 when the ticket has no printer setting.
        /// </summary>
        public int Printer
        {
            get
            {
                if (m_printer == null)
                {
                    return 0;
                }

                return Convert.ToInt32(m_printer.Value);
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
            // Height and width come from the VERT and HORZ commands and read 0 when the ticket
            // lacks them.
            get { return m_vert != null ? Convert.ToInt32(m_vert.Value) : 0; }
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
            get { return m_horz != null ? Convert.ToInt32(m_horz.Value) : 0; }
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
            get { return MAX_TICKET_SIZE; }
        }

        /// <summary>
        /// Imports a ticket from a dictionary whose keys follow Get920CommandForType. Only the
        /// format and port 1 come from the dictionary. Port 2, printer, height and width are reset
        /// to their defaults, even when the format key is missing.
        /// </summary>
        public void Load920File(Dictionary<string, string> dicConfig)
        {
            if (dicConfig == null)
            {
                return;
            }

            // For example Gross looks up "GFMT.FMT", and auxiliary index 3 looks up
            // "AUXFMT.FMT#3"; the port key appends ".PORT", e.g. "AUXFMT.FMT#3.PORT".
            string prefix = Get920CommandForType(m_ticketType);
            if (m_ticketType == TicketType.Auxiliary) // Aux tickets have an index to add to commands
            {
                prefix += string.Format("#{0}", m_formatIndex);
            }
            if (dicConfig.ContainsKey(prefix))
            {
                string content = dicConfig[prefix];

                // Non-printable characters are written as <nnn>
                byte[] ascii = Encoding.Default.GetBytes(content);
                // Each byte outside 32..126 becomes a three-digit decimal in angle brackets. For
                // example "AB" followed by a carriage return becomes "AB<013>", and byte 200
                // becomes "<200>".
                string formatString = string.Empty;
                foreach (byte b in ascii)
                {
                    if (b >= 32 && b <= 126) // Printable ASCII characters from space to tilde
                    {
                        formatString += ((char)b).ToString();
                    }
                    else
                    {
                        formatString += "<" + b.ToString("000") + ">";
                    }
                }
                if (m_format != null)
                {
                    m_format.Value = formatString;
                }
            }
            if (dicConfig.ContainsKey(prefix + ".PORT"))
            {
                string portStr = dicConfig[prefix + ".PORT"];
                if (Port1List != null)
                {
                    // The file's port value is mapped through the parameter list to its displayed
                    // form; a null or empty result falls back to the default port.
                    string portVal = Port1List.ParameterList.GetHumanReadable(portStr);
                    Port1List.Value = !String.IsNullOrEmpty(portVal) ? portVal : Port1List.DefaultValue;
                }
            }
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
