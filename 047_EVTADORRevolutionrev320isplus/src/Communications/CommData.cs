/*
 * Holds an indicator's serial communication settings: an EDP port group, a printer port group, and
 * the stream output and print destination. Each setting is kept as a pair of a factory default and
 * a user value. A single shared instance is built through Create, whose constructor loads static
 * text lists that map human-readable choices to the machine strings the indicator uses. Values
 * come from the factory-default dataset, from a key/value dictionary through Load, or from the
 * device through GetFromIndicator, and the typed properties validate user edits. GetConfigData
 * serializes the user values as KEY=value lines, and GetPrintData renders the same values for a
 * printed report.
 */
using System;
using System.Collections.Specialized;
using System.Globalization;
using System.Text;
using System.Threading;
using System.Xml;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev320isplus.Communications
{
    /// <summary>
    /// Every loader and setter updates the base's dirty flag. User edits, ReloadDefaults and
    /// GetFromIndicator mark the object dirty, while Load and the end of LoadFactoryDefaults mark
    /// it clean.
    /// </summary>
    public class CommData : IndicatorChildBase, IReloadDefaults, IChildPrint, IDisposable
    {
        #region Private constants
        /// <summary>
        /// These lists are static, so all instances share them and each constructor run rebuilds
        /// them. They are built from the EDP keys only, and the printer properties and the printer
        /// entries in Load reuse the same lists.
        /// </summary>
        private static TextList m_baudRateList;
        private static TextList m_bitsList;
        private static TextList m_terminatorList;
        private static TextList m_streamList;
        private static TextList m_printDestinationList;
        private static TextList m_portList;
        private static TextList m_echoList;
        /// <summary>
        /// Passed to the base constructor as the query that selects the CommPort dataset in the
        /// configuration XML.
        /// </summary>
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='CommPort']";
        /// <summary>
        /// The address and EOL delay setters enforce these upper bounds, and Max485Address and
        /// MaxEOLDelay expose them unchanged. Both setters accept the bound itself, so 255 passes
        /// while 256 or 255.5 throws.
        /// </summary>
        private const int MAX_485ADDRESS = 255;
        private const double MAX_EOL_DELAY = 255;
        #region Points
        /// <summary>
        /// Each key serves as the default-value name, the dictionary key in Load and the parameter
        /// name read from the indicator. GetConfigData writes the same names as literal strings, so
        /// renaming a key means changing both places.
        /// </summary>
        private const string EDP_BAUD = "EDP.BAUD";			// 9600: Baud rate (300, 600, 1200, 2400, 4800, 9600}
        private const string EDP_BITS = "EDP.BITS";			// 8N1: Bit rate (7E1, 7N1, 8E1, 8N1, 8N2)
        private const string EDP_TERMIN = "EDP.TERMIN";		// CrLf: Terminator between commands (Cr, CrLf, Lf )
        private const string EDP_EOLDLY = "EDP.EOLDLY";		// 10ms: EOL/EDP delay (0-255ms)
        private const string EDP_ADDRESS = "EDP.ADDRESS";	// 0: EDP485 address (0-255)
        private const string EDP_PORT = "EDP.PORT";			// DB9: EDP port number (DB9, DB25)
        private const string EDP_ECHO = "EDP.ECHO";			// Unit: EDP echo protocol (Unit, Enet, 485)
        private const string PRN_BAUD = "PRN.BAUD";			// 9600: Baud rate (300, 600, 1200, 2400, 4800, 9600}
        private const string PRN_BITS = "PRN.BITS";			// 8N1: Bit rate (7E1, 7N1, 8E1, 8N1, 8N2)
        private const string PRN_TERMIN = "PRN.TERMIN";		// CrLf Terminator between commands (Cr, CrLf, Lf )
        private const string PRN_EOLDLY = "PRN.EOLDLY";		// 10ms EOL/EDP delay (0-255ms)
        private const string PRN_ADDRESS = "PRN.ADDRESS";	// 0: EDP485 address (0-255)
        private const string PRN_PORT = "PRN.PORT";			// DB9: Printer port number (DB9, DB25)
        private const string PRN_ECHO = "PRN.ECHO";			// Unit: Printer echo protocol (Unit, Enet, 485)
        private const string STREAM = "STREAM";				// SERIAL: Stream output (Serial, Socket, File)
        private const string PRNDEST = "PRNDEST";			// SERIAL: Print destination (Serial, Socket, File)
        #endregion
        #endregion

        private bool m_disposed;

        /// <summary>
        /// Every setting is a two-slot array: DEFINDEX holds the factory default and USRINDEX the
        /// current user value. ReloadDefaults copies the first slot into the second.
        /// </summary>
        private string[] m_edpBaud = new string[2];
        private string[] m_edpBits = new string[2];
        private string[] m_edpTerminator = new string[2];
        private double[] m_edpEndOfLineDelay = new double[2];
        private int[] m_edpAddress = new int[2];
        private string[] m_edpEcho = new string[2];
        private string[] m_edpPort = new string[2];

        private string[] m_printerBaud = new string[2];
        private string[] m_printerBits = new string[2];
        private string[] m_printerTerminator = new string[2];
        private double[] m_printerEndOfLineDelay = new double[2];
        private int[] m_printerAddress = new int[2];
        private string[] m_printerEcho = new string[2];
        private string[] m_printerPort = new string[2];

        /// <summary>
        /// Stream output and print destination use the same two-slot layout but belong to neither
        /// port group.
        /// </summary>
        private string[] m_printDestination = new string[2];
        private string[] m_stream = new string[2];

        #region Lifecycle
        /// <summary>
        /// The single instance handed out by Create. The Dispose(true) path clears it, so a later
        /// Create builds a fresh one.
        /// </summary>
        private static CommData m_singletonInstance = null;
        /// <summary>
        /// Guards the null check and the construction in Create, so two threads calling at once
        /// cannot both build an instance.
        /// </summary>
        private static Mutex m_mutex = new Mutex();

        /// <summary>
        /// Private, so instances only come from Create. The base constructor runs first with the
        /// dataset query, and the text lists are loaded afterwards.
        /// </summary>
        private CommData(XmlDocument xmlDoc, IIndicator indicator)
            : base(xmlDoc, XPATH, indicator)
        {
            LoadLists();
        }
        /// <summary>
        /// The first call builds the instance from the given document and indicator. Later calls
        /// return that same instance and do not use their arguments.
        /// </summary>
        public static CommData Create(XmlDocument xmlDoc, IIndicator indicator)
        {
            m_mutex.WaitOne();
            if (m_singletonInstance == null)
            {
                m_singletonInstance = new CommData(xmlDoc, indicator);
            }
            m_mutex.ReleaseMutex();
            return m_singletonInstance;
        }
        /// <summary>
        /// Finalizer path: calls Dispose(false), which only sets the disposed flag.
        /// </summary>
        ~CommData()
        {
            Dispose(false);
        }
        /// <summary>
        /// Managed cleanup runs only when disposing is true, which happens only when the call comes
        /// from the public Dispose.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // A repeated call returns here, so the static instance is cleared and the finalizer
            // suppressed at most once.
            if (m_disposed)
                return;

            if (disposing)
            {
                // free managed resources
                m_singletonInstance = null;
                // Once explicit disposal has run, finalization is no longer requested for this
                // object.
                GC.SuppressFinalize(this);
            }

            m_disposed = true;
        }
        public void Dispose()
        {
            Dispose(true);
        }
        #endregion

        #region Tree management
        /// <summary>
        /// The communication settings have no child objects, so nothing is created here.
        /// </summary>
        protected override void CreateMyChildren(XmlDocument xmlDoc)
        {
        }
        #endregion

        #region Default Management
        /// <summary>
        /// Reads every factory default by key into its DEFINDEX slot. The EOL delays are parsed as
        /// doubles and the addresses as integers, both with the invariant culture, so a default of
        /// "12.5" parses the same under any regional setting. A failure, such as a missing or
        /// non-numeric default, stops the remaining assignments. Fields set before it keep their
        /// new values, and later ones keep whatever they held.
        /// </summary>
        protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
        {
            try
            {
                // load default strings
                m_edpBaud[DEFINDEX] = GetDefaultValue(EDP_BAUD);
                m_edpBits[DEFINDEX] = GetDefaultValue(EDP_BITS);
                m_edpTerminator[DEFINDEX] = GetDefaultValue(EDP_TERMIN);
                m_edpEndOfLineDelay[DEFINDEX] = Double.Parse(GetDefaultValue(EDP_EOLDLY), CultureInfo.InvariantCulture);
                m_edpAddress[DEFINDEX] = Int32.Parse(GetDefaultValue(EDP_ADDRESS), CultureInfo.InvariantCulture);
                m_edpPort[DEFINDEX] = GetDefaultValue(EDP_PORT);
                m_edpEcho[DEFINDEX] = GetDefaultValue(EDP_ECHO);

                m_printerBaud[DEFINDEX] = GetDefaultValue(PRN_BAUD);
                m_printerBits[DEFINDEX] = GetDefaultValue(PRN_BITS);
                m_printerTerminator[DEFINDEX] = GetDefaultValue(PRN_TERMIN);
                m_printerEndOfLineDelay[DEFINDEX] = Double.Parse(GetDefaultValue(PRN_EOLDLY), CultureInfo.InvariantCulture);
                m_printerAddress[DEFINDEX] = Int32.Parse(GetDefaultValue(PRN_ADDRESS), CultureInfo.InvariantCulture);
                m_printerPort[DEFINDEX] = GetDefaultValue(PRN_PORT);
                m_printerEcho[DEFINDEX] = GetDefaultValue(PRN_ECHO);

                m_stream[DEFINDEX] = GetDefaultValue(STREAM);
                m_printDestination[DEFINDEX] = GetDefaultValue(PRNDEST);

                // and set it the default values to defaults
                ReloadDefaults();

                // This must follow ReloadDefaults, which marks the object dirty. Clearing the flag
                // here leaves a freshly loaded default set reported as unchanged.
                MarkAsNotDirty();
            }
            catch (Exception ex)
            {
                // The exception is written to trace output and not rethrown.
                System.Diagnostics.Trace.WriteLine(ex.ToString());
            }
        }
        /// <summary>
        /// Builds the human/machine translation lists for each choice-type setting. If one fails,
        /// the failure is traced, and the lists not yet built keep whatever they held before.
        /// </summary>
        private void LoadLists()
        {
            try
            {
                m_baudRateList = CreateTextList(EDP_BAUD);
                m_bitsList = CreateTextList(EDP_BITS);
                m_terminatorList = CreateTextList(EDP_TERMIN);
                m_portList = CreateTextList(EDP_PORT);
                m_echoList = CreateTextList(EDP_ECHO);
                m_streamList = CreateTextList(STREAM);
                m_printDestinationList = CreateTextList(PRNDEST);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.ToString());
            }
        }
        #endregion

        #region Data I/O
        /// <summary>
        /// Serializes the user values, never the defaults, as KEY=value lines each ended by CR LF.
        /// The order is fixed: the EDP group, the printer group, then STREAM and PRNDEST. String
        /// settings are written in their stored machine form, not the human-readable text the
        /// properties return.
        /// </summary>
        protected internal override string GetConfigData()
        {
            StringBuilder configString = new StringBuilder(MaxDataLength);

            configString.Append("EDP.BAUD=" + m_edpBaud[USRINDEX].ToString() + "\r\n");
            configString.Append("EDP.BITS=" + m_edpBits[USRINDEX].ToString() + "\r\n");
            configString.Append("EDP.TERMIN=" + m_edpTerminator[USRINDEX].ToString() + "\r\n");
            // Doubles are formatted with the invariant culture, so a delay of 12.5 is written as
            // "EDP.EOLDLY=12.5" even where the local culture would write 12,5.
            configString.Append("EDP.EOLDLY=" + m_edpEndOfLineDelay[USRINDEX].ToString(CultureInfo.InvariantCulture) + "\r\n");
            configString.Append("EDP.ADDRESS=" + m_edpAddress[USRINDEX].ToString() + "\r\n");
            configString.Append("EDP.PORT=" + m_edpPort[USRINDEX].ToString() + "\r\n");
            configString.Append("EDP.ECHO=" + m_edpEcho[USRINDEX].ToString() + "\r\n");
            configString.Append("PRN.BAUD=" + m_printerBaud[USRINDEX].ToString() + "\r\n");
            configString.Append("PRN.BITS=" + m_printerBits[USRINDEX].ToString() + "\r\n");
            configString.Append("PRN.TERMIN=" + m_printerTerminator[USRINDEX].ToString() + "\r\n");
            configString.Append("PRN.EOLDLY=" + m_printerEndOfLineDelay[USRINDEX].ToString(CultureInfo.InvariantCulture) + "\r\n");
            configString.Append("PRN.ADDRESS=" + m_printerAddress[USRINDEX].ToString() + "\r\n");
            configString.Append("PRN.PORT=" + m_printerPort[USRINDEX].ToString() + "\r\n");
            configString.Append("PRN.ECHO=" + m_printerEcho[USRINDEX].ToString() + "\r\n");
            configString.Append("STREAM=" + m_stream[USRINDEX].ToString() + "\r\n");
            configString.Append("PRNDEST=" + m_printDestination[USRINDEX].ToString() + "\r\n");

            return configString.ToString();
        }

        /// <summary>
        /// Copies every DEFINDEX slot over its USRINDEX slot, discarding user edits.
        /// </summary>
        public void ReloadDefaults()
        {
            // set string to default strings
            m_edpBaud[USRINDEX] = m_edpBaud[DEFINDEX];
            m_edpBits[USRINDEX] = m_edpBits[DEFINDEX];
            m_edpTerminator[USRINDEX] = m_edpTerminator[DEFINDEX];
            m_edpEndOfLineDelay[USRINDEX] = m_edpEndOfLineDelay[DEFINDEX];
            m_edpAddress[USRINDEX] = m_edpAddress[DEFINDEX];
            m_edpPort[USRINDEX] = m_edpPort[DEFINDEX];
            m_edpEcho[USRINDEX] = m_edpEcho[DEFINDEX];

            m_printerBaud[USRINDEX] = m_printerBaud[DEFINDEX];
            m_printerBits[USRINDEX] = m_printerBits[DEFINDEX];
            m_printerTerminator[USRINDEX] = m_printerTerminator[DEFINDEX];
            m_printerEndOfLineDelay[USRINDEX] = m_printerEndOfLineDelay[DEFINDEX];
            m_printerAddress[USRINDEX] = m_printerAddress[DEFINDEX];
            m_printerPort[USRINDEX] = m_printerPort[DEFINDEX];
            m_printerEcho[USRINDEX] = m_printerEcho[DEFINDEX];

            m_stream[USRINDEX] = m_stream[DEFINDEX];
            m_printDestination[USRINDEX] = m_printDestination[DEFINDEX];

            // The user values have changed, so the object is marked dirty. LoadFactoryDefaults
            // clears this mark again when it is the caller.
            MarkAsDirty();
        }
        /// <summary>
        /// Builds the report through the public properties, so list-based settings appear as
        /// human-readable text and the numbers use their default ToString output. The controller's
        /// section and element tokens start the output, and blank lines separate the EDP group, the
        /// printer group and the stream settings.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            StringBuilder printString = new StringBuilder(MaxPrintLength);

            printString.Append(pc.SectionToken + "Communications\r\n");
            printString.Append(pc.ElementToken + "Communications\r\n");

            printString.Append("EDP Baud: " + EDPBaud.ToString() + "\r\n");
            printString.Append("EDP Bits: " + EDPBits.ToString() + "\r\n");
            printString.Append("EDP Terminator: " + EDPTerminator.ToString() + "\r\n");
            // This delay is printed with ToString() and no culture argument, so its decimal
            // separator follows the current culture, unlike in GetConfigData.
            printString.Append("EDP EOL Delay: " + EDPEolDelay.ToString() + "\r\n");
            printString.Append("EDP Address: " + EDPAddress.ToString() + "\r\n");
            printString.Append("EDP Port: " + EDPPort.ToString() + "\r\n");
            printString.Append("EDP Echo: " + EDPEcho.ToString() + "\r\n");

            printString.Append("\r\n");

            printString.Append("PRN Baud: " + PRNBaud.ToString() + "\r\n");
            printString.Append("PRN Bits: " + PRNBits.ToString() + "\r\n");
            printString.Append("PRN Terminator: " + PRNTerminator.ToString() + "\r\n");
            printString.Append("PRN EOL Delay: " + PRNEolDelay.ToString() + "\r\n");
            printString.Append("PRN Address: " + PRNAddress.ToString() + "\r\n");
            printString.Append("PRN Port: " + PRNPort.ToString() + "\r\n");
            printString.Append("PRN Echo: " + PRNEcho.ToString() + "\r\n");

            printString.Append("\r\n");

            printString.Append("Stream: " + Stream.ToString() + "\r\n");
            printString.Append("Print Destination: " + PrintDestination.ToString() + "\r\n");

            return printString.ToString();
        }
        /// <summary>
        /// Returns false and changes nothing when the dictionary is null. Otherwise it loads every
        /// setting and returns true. Choice settings pass their text list, numeric ones pass null
        /// instead, and the printer settings use the same lists as the EDP ones.
        /// </summary>
        public override bool Load(ListDictionary dictionary)
        {
            bool retVal = false;

            if (dictionary != null)
            {
                LoadParmValueArray(dictionary, m_baudRateList, EDP_BAUD, m_edpBaud);
                LoadParmValueArray(dictionary, m_bitsList, EDP_BITS, m_edpBits);
                LoadParmValueArray(dictionary, m_terminatorList, EDP_TERMIN, m_edpTerminator);
                LoadParmValueArray(dictionary, null, EDP_EOLDLY, m_edpEndOfLineDelay);
                LoadParmValueArray(dictionary, null, EDP_ADDRESS, m_edpAddress);
                LoadParmValueArray(dictionary, m_portList, EDP_PORT, m_edpPort);
                LoadParmValueArray(dictionary, m_echoList, EDP_ECHO, m_edpEcho);

                LoadParmValueArray(dictionary, m_baudRateList, PRN_BAUD, m_printerBaud);
                LoadParmValueArray(dictionary, m_bitsList, PRN_BITS, m_printerBits);
                LoadParmValueArray(dictionary, m_terminatorList, PRN_TERMIN, m_printerTerminator);
                LoadParmValueArray(dictionary, null, PRN_EOLDLY, m_printerEndOfLineDelay);
                LoadParmValueArray(dictionary, null, PRN_ADDRESS, m_printerAddress);
                LoadParmValueArray(dictionary, m_portList, PRN_PORT, m_printerPort);
                LoadParmValueArray(dictionary, m_echoList, PRN_ECHO, m_printerEcho);

                LoadParmValueArray(dictionary, m_streamList, STREAM, m_stream);
                LoadParmValueArray(dictionary, m_printDestinationList, PRNDEST, m_printDestination);

                // Unlike GetFromIndicator, a dictionary load leaves the object marked clean.
                MarkAsNotDirty();

                retVal = true;
            }

            return retVal;
        }
        /// <summary>
        /// Reads each setting by its key over the given indicator connection into its array, in the
        /// same order as Load but without text lists, then marks the object dirty. It always
        /// returns true.
        /// </summary>
        public override bool GetFromIndicator(IIndicatorComm comm)
        {
            bool retVal = true;

            LoadParmValueArray(comm, EDP_BAUD, m_edpBaud);
            LoadParmValueArray(comm, EDP_BITS, m_edpBits);
            LoadParmValueArray(comm, EDP_TERMIN, m_edpTerminator);
            LoadParmValueArray(comm, EDP_EOLDLY, m_edpEndOfLineDelay);
            LoadParmValueArray(comm, EDP_ADDRESS, m_edpAddress);
            LoadParmValueArray(comm, EDP_PORT, m_edpPort);
            LoadParmValueArray(comm, EDP_ECHO, m_edpEcho);

            LoadParmValueArray(comm, PRN_BAUD, m_printerBaud);
            LoadParmValueArray(comm, PRN_BITS, m_printerBits);
            LoadParmValueArray(comm, PRN_TERMIN, m_printerTerminator);
            LoadParmValueArray(comm, PRN_EOLDLY, m_printerEndOfLineDelay);
            LoadParmValueArray(comm, PRN_ADDRESS, m_printerAddress);
            LoadParmValueArray(comm, PRN_PORT, m_printerPort);
            LoadParmValueArray(comm, PRN_ECHO, m_printerEcho);

            LoadParmValueArray(comm, STREAM, m_stream);
            LoadParmValueArray(comm, PRNDEST, m_printDestination);

            MarkAsDirty();

            return retVal;
        }
        #endregion

        #region Properties
        /// <summary>
        /// The same bound the EDP and printer address setters check.
        /// </summary>
        public int Max485Address
        {
            get { return MAX_485ADDRESS; }
        }
        public double MaxEOLDelay
        {
            get { return MAX_EOL_DELAY; }
        }
        /// <summary>
        /// Read-only access to the shared static lists, listing the valid choices. Ports, Echos,
        /// Terminators, BitSettings and BaudRates each serve both the EDP and the printer settings.
        /// </summary>
        public TextList Ports { get { return m_portList; } }
        public TextList Echos { get { return m_echoList; } }
        public TextList Streams { get { return m_streamList; } }
        public TextList Terminators { get { return m_terminatorList; } }
        public TextList BitSettings { get { return m_bitsList; } }
        public TextList BaudRates { get { return m_baudRateList; } }
        public TextList PrintDestinations { get { return m_printDestinationList; } }
        /// <summary>
        /// The getter translates the stored machine value into human-readable text through the
        /// stream list, and the setter does the reverse.
        /// </summary>
        public string Stream
        {
            get
            {
                return m_streamList.GetHumanReadable(m_stream[USRINDEX]);
            }
            set
            {
                // The incoming human-readable text is mapped to its machine form. Text the list
                // does not know yields no usable result.
                string temp = m_streamList.GetMachineReadable(value);

                // A null or empty translation throws ArgumentOutOfRangeException, leaving the
                // stored value and the dirty flag unchanged.
                if ((temp != null) && (temp.Length > 0))
                {
                    m_stream[USRINDEX] = temp;
                    MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }
        /// <summary>
        /// Same translate-and-validate pattern as Stream, using the print destination list.
        /// </summary>
        public string PrintDestination
        {
            get
            {
                return m_printDestinationList.GetHumanReadable(m_printDestination[USRINDEX]);
            }
            set
            {
                string temp = m_printDestinationList.GetMachineReadable(value);

                if ((temp != null) && (temp.Length > 0))
                {
                    m_printDestination[USRINDEX] = temp;
                    MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }

        /// <summary>
        /// The EDP baud rate goes through the shared baud list, and unknown text throws without
        /// changing the value. The other list-based EDP and printer properties follow this same
        /// pattern with their own lists.
        /// </summary>
        public string EDPBaud
        {
            get
            {
                return m_baudRateList.GetHumanReadable(m_edpBaud[USRINDEX]);
            }
            set
            {
                string temp = m_baudRateList.GetMachineReadable(value);

                if ((temp != null) && (temp.Length > 0))
                {
                    m_edpBaud[USRINDEX] = temp;
                    MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }
        public string EDPBits
        {
            get
            {
                return m_bitsList.GetHumanReadable(m_edpBits[USRINDEX]);
            }
            set
            {
                string temp = m_bitsList.GetMachineReadable(value);

                if ((temp != null) && (temp.Length > 0))
                {
                    m_edpBits[USRINDEX] = temp;
                    MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }
        public string EDPTerminator
        {
            get
            {
                return m_terminatorList.GetHumanReadable(m_edpTerminator[USRINDEX]);
            }
            set
            {
                string temp = m_terminatorList.GetMachineReadable(value);

                if ((temp != null) && (temp.Length > 0))
                {
                    m_edpTerminator[USRINDEX] = temp;
                    MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }
        /// <summary>
        /// A plain number with no translation: the getter returns the stored user delay directly.
        /// </summary>
        public double EDPEolDelay
        {
            get
            {
                return m_edpEndOfLineDelay[USRINDEX];
            }
            set
            {
                // Accepts 0 through MAX_EOL_DELAY inclusive. So 0.0 and 255.0 are stored, while
                // -0.5 or 255.5 throw without touching the value or the dirty flag.
                if ((value < 0.0) || (value > MAX_EOL_DELAY))
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
                else
                {
                    m_edpEndOfLineDelay[USRINDEX] = value;
                    MarkAsDirty();
                }
            }
        }
        /// <summary>
        /// The EDP address, an integer with no list translation.
        /// </summary>
        public int EDPAddress
        {
            get
            {
                return m_edpAddress[USRINDEX];
            }
            set
            {
                // Both ends are inclusive: 0 and 255 are stored, while -1 and 256 throw.
                if ((value < 0) || (value > MAX_485ADDRESS))
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
                else
                {
                    m_edpAddress[USRINDEX] = value;
                    MarkAsDirty();
                }
            }
        }
        public string EDPPort
        {
            get
            {
                return m_portList.GetHumanReadable(m_edpPort[USRINDEX]);
            }
            set
            {
                string temp = m_portList.GetMachineReadable(value);

                if ((temp != null) && (temp.Length > 0))
                {
                    m_edpPort[USRINDEX] = temp;
                    MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }
        public string EDPEcho
        {
            get
            {
                return m_echoList.GetHumanReadable(m_edpEcho[USRINDEX]);
            }
            set
            {
                string temp = m_echoList.GetMachineReadable(value);

                if ((temp != null) && (temp.Length > 0))
                {
                    m_edpEcho[USRINDEX] = temp;
                    MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }

        /// <summary>
        /// The printer baud rate uses the same baud list as EDPBaud, so both ports accept exactly
        /// the same set of choices.
        /// </summary>
        public string PRNBaud
        {
            get
            {
                return m_baudRateList.GetHumanReadable(m_printerBaud[USRINDEX]);
            }
            set
            {
                string temp = m_baudRateList.GetMachineReadable(value);

                if ((temp != null) && (temp.Length > 0))
                {
                    m_printerBaud[USRINDEX] = temp;
                    MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }
        public string PRNBits
        {
            get
            {
                return m_bitsList.GetHumanReadable(m_printerBits[USRINDEX]);
            }
            set
            {
                string temp = m_bitsList.GetMachineReadable(value);

                if ((temp != null) && (temp.Length > 0))
                {
                    m_printerBits[USRINDEX] = temp;
                    MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }
        public string PRNTerminator
        {
            get
            {
                return m_terminatorList.GetHumanReadable(m_printerTerminator[USRINDEX]);
            }
            set
            {
                string temp = m_terminatorList.GetMachineReadable(value);

                if ((temp != null) && (temp.Length > 0))
                {
                    m_printerTerminator[USRINDEX] = temp;
                    MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }
        /// <summary>
        /// Printer counterpart of EDPEolDelay, with the same inclusive range check from 0 to
        /// MAX_EOL_DELAY.
        /// </summary>
        public double PRNEolDelay
        {
            get
            {
                return m_printerEndOfLineDelay[USRINDEX];
            }
            set
            {
                if ((value < 0.0) || (value > MAX_EOL_DELAY))
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
                else
                {
                    m_printerEndOfLineDelay[USRINDEX] = value;
                    MarkAsDirty();
                }
            }
        }
        /// <summary>
        /// Printer counterpart of EDPAddress, limited to 0 through MAX_485ADDRESS inclusive.
        /// </summary>
        public int PRNAddress
        {
            get
            {
                return m_printerAddress[USRINDEX];
            }
            set
            {
                if ((value < 0) || (value > MAX_485ADDRESS))
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
                else
                {
                    m_printerAddress[USRINDEX] = value;
                    MarkAsDirty();
                }
            }
        }
        /// <summary>
        /// The printer port goes through the shared port list, so the printer and EDP ports draw on
        /// the same choices.
        /// </summary>
        public string PRNPort
        {
            get
            {
                return m_portList.GetHumanReadable(m_printerPort[USRINDEX]);
            }
            set
            {
                string temp = m_portList.GetMachineReadable(value);

                if ((temp != null) && (temp.Length > 0))
                {
                    m_printerPort[USRINDEX] = temp;
                    MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }
        /// <summary>
        /// The printer echo goes through the shared echo list. Like every setter here, it marks the
        /// object dirty only after a successful store.
        /// </summary>
        public string PRNEcho
        {
            get
            {
                return m_echoList.GetHumanReadable(m_printerEcho[USRINDEX]);
            }
            set
            {
                string temp = m_echoList.GetMachineReadable(value);

                if ((temp != null) && (temp.Length > 0))
                {
                    m_printerEcho[USRINDEX] = temp;
                    MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }
        #endregion
    }
}
