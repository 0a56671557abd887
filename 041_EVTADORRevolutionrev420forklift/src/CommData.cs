/*
 * Holds the comm-port configuration for one indicator: settings for the EDP and PRN ports, plus
 * stream, print destination and serial scale. Each setting is a machine-readable string, or an int
 * for the two end-of-line delays, kept in a two-slot array whose DEFINDEX slot holds the factory
 * default and whose USRINDEX slot holds the value being edited. Static TextList lookup tables,
 * built from the XML dataset when the single instance is constructed, translate between the stored
 * machine strings and the human-readable strings that the properties accept and return. Values
 * reach the user slots from factory defaults, from a token dictionary in Load, from the indicator
 * in GetFromIndicator, or through the property setters, and they leave as TOKEN=value lines in
 * GetConfigData or as a printable summary. The serial scale is tied to EDP baud: any scale other
 * than OFF forces EDP baud to 19200, and the EDPBaud setter then ignores assignments.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Globalization;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev420.forklift
{
	/// <summary>
	/// Summary description for CommData.
	/// </summary>
	public sealed class CommData : IndicatorChildBase, IReloadDefaults, IChildPrint, IDisposable
	{
        /******************/
        /* MEMBER OBJECTS */
        /******************/

        // --- Lookup tables
        private static TextList m_BaudRates;
        /// <summary>
        /// These static tables, with m_BaudRates above, are shared by every instance and rebuilt by
        /// LoadLists each time an instance is constructed; the baud, bits, terminator, echo and
        /// stop-bit tables serve both the EDP and PRN ports.
        /// </summary>
        private static TextList m_Bits;
        private static TextList m_Terms;
        private static TextList m_Streams;
        private static TextList m_PrintDests;
        private static TextList m_Echos;
        private static TextList m_stopBits;
        private static TextList m_serialScales;

        // --- Default and User
        private string[] m_EDPBaud = new string[2];
        /// <summary>
        /// Each array, like m_EDPBaud above, has two slots: DEFINDEX holds the factory default and
        /// USRINDEX the working value, which ReloadDefaults overwrites from the default slot.
        /// </summary>
        private string[] m_EDPBits = new string[2];
        private string[] m_EDPTerm = new string[2];
        /// <summary>
        /// EOL delays are stored as ints, not lookup strings, and their property setters keep the
        /// user value within 0 to MAX_EOL_DELAY.
        /// </summary>
        private int[] m_EDPEolDelay = new int[2];
        private string[] m_EDPEcho = new string[2];
        private string[] m_EDPStopBits = new string[2];
        private string[] m_PRNBaud = new string[2];
        private string[] m_PRNBits = new string[2];
        private string[] m_PRNTerm = new string[2];
        private int[] m_PRNEolDelay = new int[2];
        private string[] m_PRNEcho = new string[2];
        private string[] m_PRNStopBits = new string[2];
        private string[] m_Stream = new string[2];
        private string[] m_PrtDest = new string[2];
        /// <summary>
        /// The EDPBaud and SerialScale setters compare the user value here with OFF, ignoring case.
        /// </summary>
        private string[] m_serialScale = new string[2];

        /*****************/
        /* STATIC OBJECT */
        /*****************/

        // Holder for singleton instance of the object
        private static CommData m_singletonInstance;

        // Default location in XML for our data type
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='CommPort']";

        // Constants
        private const int MAX_EOL_DELAY = 255;

        // Configuration token strings
        private const string EDP_BAUD = "EDP.BAUD";
        /// <summary>
        /// These tokens name each setting in GetConfigData output and are passed to the XML and
        /// loading helpers to select the setting; the PRN baud, bits, terminator, echo and stop-bit
        /// lookup tables are built from the matching EDP tokens.
        /// </summary>
        private const string EDP_BITS = "EDP.BITS";
        private const string EDP_TERMIN = "EDP.TERMIN";
        private const string EDP_EOLDLY = "EDP.EOLDLY";
        private const string EDP_ECHO = "EDP.ECHO";
        private const string EDP_SBITS = "EDP.SBITS";
        private const string PRN_BAUD = "PRN.BAUD";
        private const string PRN_BITS = "PRN.BITS";
        private const string PRN_TERMIN = "PRN.TERMIN";
        private const string PRN_EOLDLY = "PRN.EOLDLY";
        private const string PRN_ECHO = "PRN.ECHO";
        private const string PRN_SBITS = "PRN.SBITS";
        private const string STREAM = "STREAM";
        private const string PRNDEST = "PRNDEST";
        private const string SSCALE = "SSCALE";

        /***************/
        /* CONSTRUCTOR */
        /***************/

        private CommData(XmlDocument xmlDoc, IIndicator indicator)
            : base(xmlDoc, XPATH, indicator)
        {
            // Runs after the base constructor has finished and replaces the static lookup tables
            // with lists read for this dataset, so any earlier instance now shares the new tables
            // too.
            LoadLists();
        }

        /**********/
        /* CREATE */
        /**********/

        public static CommData Create(XmlDocument xmlDoc, IIndicator indicator)
        {
            // Later calls return the existing instance and ignore their arguments until Dispose
            // clears the holder.
            if (m_singletonInstance == null)
            {
                // The constructor is private, so this is the only way to obtain an instance.
                m_singletonInstance = new CommData(xmlDoc, indicator);
            }
            return m_singletonInstance;
        }

        /***********/
        /* DISPOSE */
        /***********/

        // As part of our singleton pattern, we need a way to 
        // "destroy" our instance, so that a new one can be 
        // created if user decides to do a download, performing
        // a second discovery of indicator capabilities before
        // user is finished editing current config.
        public void Dispose()
        {
            // Only clears the static holder; the instance and the static lookup tables stay as
            // they are, so the next Create builds a fresh instance and LoadLists replaces the
            // tables.
            m_singletonInstance = null;
        }

        /****************/
        /* OBJECT NAME */
        /**************/

        protected internal override string ObjectName()
        {
            return "Comm Port Data";
        }

        /****************/
        /* CHILD OBJECTS */
        /**************/

        protected override void CreateMyChildren(XmlDocument xmlDoc)
        {
            // No children to create, do nothing.
        }

        /**********************/
        /* LOAD FACTORY VALUE */
        /**********************/

        protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
        {
            // Load defaults
            try
            {
                // Reads each factory default into its DEFINDEX slot in the order below; an
                // exception at any step jumps to the catch, leaving later defaults unset and
                // skipping both ReloadDefaults and MarkAsNotDirty.
                m_EDPBaud[DEFINDEX] = GetDefaultValue(EDP_BAUD);
                m_EDPBits[DEFINDEX] = GetDefaultValue(EDP_BITS);
                m_EDPTerm[DEFINDEX] = GetDefaultValue(EDP_TERMIN);
                // The EOL delay default must be an integer string in invariant form, for example
                // "10" gives 10; a non-numeric string makes Convert.ToInt32 throw a
                // FormatException.
                m_EDPEolDelay[DEFINDEX] = Convert.ToInt32(GetDefaultValue(EDP_EOLDLY), CultureInfo.InvariantCulture);
                m_EDPEcho[DEFINDEX] = GetDefaultValue(EDP_ECHO);
                m_EDPStopBits[DEFINDEX] = GetDefaultValue(EDP_SBITS);
                m_PRNBaud[DEFINDEX] = GetDefaultValue(PRN_BAUD);
                m_PRNBits[DEFINDEX] = GetDefaultValue(PRN_BITS);
                m_PRNTerm[DEFINDEX] = GetDefaultValue(PRN_TERMIN);
                m_PRNEolDelay[DEFINDEX] = Convert.ToInt32(GetDefaultValue(PRN_EOLDLY), CultureInfo.InvariantCulture);
                m_PRNEcho[DEFINDEX] = GetDefaultValue(PRN_ECHO);
                m_PRNStopBits[DEFINDEX] = GetDefaultValue(PRN_SBITS);
                m_Stream[DEFINDEX] = GetDefaultValue(STREAM);
                m_PrtDest[DEFINDEX] = GetDefaultValue(PRNDEST);
                m_serialScale[DEFINDEX] = GetDefaultValue(SSCALE);

                ((IReloadDefaults)this).ReloadDefaults();
                // ReloadDefaults, just before, marks the object dirty; clearing the flag here
                // makes a freshly loaded object whose user values equal the defaults report no
                // unsaved changes.
                MarkAsNotDirty();
            }
            catch (Exception ex)
            {
                // Failures are only written to the trace output; the caller gets no exception, and
                // the object keeps whatever values were set before the failure.
                System.Diagnostics.Trace.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Builds each lookup table from the two value lists that GetHRValue and GetMRValue return
        /// for a token; the baud, bits, terminator, echo and stop-bit tables come from the EDP
        /// tokens only and are shared with the PRN settings.
        /// </summary>
        private void LoadLists() 
        {
            try 
            {
                m_BaudRates = new TextList(GetHRValue(EDP_BAUD), GetMRValue(EDP_BAUD));
                m_Bits = new TextList(GetHRValue(EDP_BITS), GetMRValue(EDP_BITS));
                m_Terms = new TextList(GetHRValue(EDP_TERMIN), GetMRValue(EDP_TERMIN));
                m_Echos = new TextList(GetHRValue(EDP_ECHO), GetMRValue(EDP_ECHO));
                m_Streams = new TextList(GetHRValue(STREAM), GetMRValue(STREAM));
                m_PrintDests = new TextList(GetHRValue(PRNDEST), GetMRValue(PRNDEST));
                m_stopBits = new TextList(GetHRValue(EDP_SBITS), GetMRValue(EDP_SBITS));
                m_serialScales = new TextList(GetHRValue(SSCALE), GetMRValue(SSCALE));

            }
            catch (Exception ex)
            {
                // On failure, the tables after the failing one keep their previous static values,
                // which are null if no earlier instance built them.
                System.Diagnostics.Trace.WriteLine(ex.ToString());
            }
        }

        /******/
        /* Save and Restore Functions */
        /******/

        protected internal override string GetConfigData()
        {
            // Emits one TOKEN=value line per setting, each ending in CR LF, from the USRINDEX
            // slots in a fixed order; MaxDataLength is only the builder's starting capacity. With
            // an EDP EOL delay of 10, the fourth line is EDP.EOLDLY=10 followed by CR LF.
            System.Text.StringBuilder strBld = new System.Text.StringBuilder(MaxDataLength);

            strBld.Append(EDP_BAUD + "=" + m_EDPBaud[USRINDEX] + "\r\n");
            strBld.Append(EDP_BITS + "=" + m_EDPBits[USRINDEX] + "\r\n");
            strBld.Append(EDP_TERMIN + "=" + m_EDPTerm[USRINDEX] + "\r\n");
            strBld.Append(EDP_EOLDLY + "=" + m_EDPEolDelay[USRINDEX].ToString() + "\r\n");
            strBld.Append(EDP_ECHO + "=" + m_EDPEcho[USRINDEX] + "\r\n");
            strBld.Append(EDP_SBITS + "=" + m_EDPStopBits[USRINDEX] + "\r\n");
            strBld.Append(PRN_BAUD + "=" + m_PRNBaud[USRINDEX] + "\r\n");
            strBld.Append(PRN_BITS + "=" + m_PRNBits[USRINDEX] + "\r\n");
            strBld.Append(PRN_TERMIN + "=" + m_PRNTerm[USRINDEX] + "\r\n");
            strBld.Append(PRN_EOLDLY + "=" + m_PRNEolDelay[USRINDEX].ToString() + "\r\n");
            strBld.Append(PRN_ECHO + "=" + m_PRNEcho[USRINDEX] + "\r\n");
            strBld.Append(PRN_SBITS + "=" + m_PRNStopBits[USRINDEX] + "\r\n");
            strBld.Append(STREAM + "=" + m_Stream[USRINDEX] + "\r\n");
            strBld.Append(PRNDEST + "=" + m_PrtDest[USRINDEX] + "\r\n");
            strBld.Append(SSCALE + "=" + m_serialScale[USRINDEX] + "\r\n");

            return strBld.ToString();
        }

        /// <summary>
        /// Copies every default slot into its user slot, EDP baud included, without going through
        /// the property setters, so neither the lookup check nor the serial scale rule on EDP baud
        /// applies, then marks the object dirty.
        /// </summary>
        void IReloadDefaults.ReloadDefaults()
        {
            m_EDPBaud[USRINDEX] = m_EDPBaud[DEFINDEX];
            m_EDPBits[USRINDEX] = m_EDPBits[DEFINDEX];
            m_EDPTerm[USRINDEX] = m_EDPTerm[DEFINDEX];
            m_EDPEolDelay[USRINDEX] = m_EDPEolDelay[DEFINDEX];
            m_EDPEcho[USRINDEX] = m_EDPEcho[DEFINDEX];
            m_EDPStopBits[USRINDEX] = m_EDPStopBits[DEFINDEX];
            m_PRNBaud[USRINDEX] = m_PRNBaud[DEFINDEX];
            m_PRNBits[USRINDEX] = m_PRNBits[DEFINDEX];
            m_PRNTerm[USRINDEX] = m_PRNTerm[DEFINDEX];
            m_PRNEolDelay[USRINDEX] = m_PRNEolDelay[DEFINDEX];
            m_PRNEcho[USRINDEX] = m_PRNEcho[DEFINDEX];
            m_PRNStopBits[USRINDEX] = m_PRNStopBits[DEFINDEX];
            m_Stream[USRINDEX] = m_Stream[DEFINDEX];
            m_PrtDest[USRINDEX] = m_PrtDest[DEFINDEX];
            m_serialScale[USRINDEX] = m_serialScale[DEFINDEX];
            MarkAsDirty();
        }

        /// <summary>
        /// Builds a printable summary through the public getters, so each string setting appears in
        /// its human-readable form while the two EOL delays print as plain numbers; the section and
        /// element tokens from the print controller prefix the two heading lines.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
			System.Text.StringBuilder strBld = new System.Text.StringBuilder(MaxPrintLength);

			strBld.Append(pc.SectionToken + "Communications\r\n");
			strBld.Append(pc.ElementToken + "Communications\r\n");
			strBld.Append("EDP Baud: " + this.EDPBaud + "\r\n");
			strBld.Append("EDP Bits: " + this.EDPBits + "\r\n");
			strBld.Append("EDP Terminator: " + this.EDPTerminator + "\r\n");
			strBld.Append("EDP EOL Delay: " + this.EDPEolDelay.ToString() + "\r\n");
			strBld.Append("EDP Echo: " + this.EDPEcho + "\r\n");
			strBld.Append("EDP Stop Bits: " + this.EDPStopBits + "\r\n");
			// Blank lines separate the EDP group, the PRN group and the remaining settings.
			strBld.Append("\r\n");
			strBld.Append("PRN Baud: " + this.PRNBaud + "\r\n");
			strBld.Append("PRN Bits: " + this.PRNBits + "\r\n");
			strBld.Append("PRN Terminator: " + this.PRNTerminator + "\r\n");
			strBld.Append("PRN EOL Delay: " + this.PRNEolDelay.ToString() + "\r\n");
			strBld.Append("PRN Echo: " + this.PRNEcho + "\r\n");
			strBld.Append("PRN Stop Bits: " + this.PRNStopBits + "\r\n");
			strBld.Append("\r\n");
			strBld.Append("Stream: " + this.Stream.ToString() + "\r\n");
			strBld.Append("Print Destination: " + this.PrintDestination.ToString() + "\r\n");
			strBld.Append("Serial Scale: " + this.SerialScale + "\r\n");
                    
			return strBld.ToString();
        }

        /// <summary>
        /// Returns false and changes nothing when the dictionary is null; otherwise it passes each
        /// token, with its lookup table and target array, to LoadParmValueArray and returns true.
        /// </summary>
        public override bool Load(System.Collections.Specialized.ListDictionary dicConfig)
        {
            bool rc = false;
            if (dicConfig != null)
            {
                LoadParmValueArray(dicConfig, m_BaudRates, EDP_BAUD, m_EDPBaud);
                LoadParmValueArray(dicConfig, m_Bits, EDP_BITS, m_EDPBits);
                LoadParmValueArray(dicConfig, m_Terms, EDP_TERMIN, m_EDPTerm);
                LoadParmValueArray(dicConfig, m_Echos, EDP_ECHO, m_EDPEcho);
                LoadParmValueArray(dicConfig, m_stopBits, EDP_SBITS, m_EDPStopBits);
                // The EOL delay arrays hold ints and have no lookup table, so null is passed in
                // place of a TextList.
                LoadParmValueArray(dicConfig, null, EDP_EOLDLY, m_EDPEolDelay);
                // The PRN settings reuse the tables built from the EDP tokens.
                LoadParmValueArray(dicConfig, m_BaudRates, PRN_BAUD, m_PRNBaud);
                LoadParmValueArray(dicConfig, m_Bits, PRN_BITS, m_PRNBits);
                LoadParmValueArray(dicConfig, m_Terms, PRN_TERMIN, m_PRNTerm);
                LoadParmValueArray(dicConfig, null, PRN_EOLDLY, m_PRNEolDelay);
                LoadParmValueArray(dicConfig, m_Echos, PRN_ECHO, m_PRNEcho);
                LoadParmValueArray(dicConfig, m_stopBits, PRN_SBITS, m_PRNStopBits);
                LoadParmValueArray(dicConfig, m_Streams, STREAM, m_Stream);
                LoadParmValueArray(dicConfig, m_PrintDests, PRNDEST, m_PrtDest);
                LoadParmValueArray(dicConfig, m_serialScales, SSCALE, m_serialScale);

                // Values just loaded count as the saved state, so the object is marked not dirty.
                MarkAsNotDirty();
                rc = true;
            }
            return rc;
        }

		public override bool GetFromIndicator(EVTADOR.Revolution.Interfaces.IIndicatorComm IndicatorComm)
		{
			// Always returns true; this overload of LoadParmValueArray takes no lookup tables.
			bool rc = true;

            LoadParmValueArray(IndicatorComm, EDP_BAUD, m_EDPBaud);
            LoadParmValueArray(IndicatorComm, EDP_BITS, m_EDPBits);
            LoadParmValueArray(IndicatorComm, EDP_TERMIN, m_EDPTerm);
            LoadParmValueArray(IndicatorComm, EDP_EOLDLY, m_EDPEolDelay);
            LoadParmValueArray(IndicatorComm, EDP_ECHO, m_EDPEcho);
            LoadParmValueArray(IndicatorComm, EDP_SBITS, m_EDPStopBits);
            LoadParmValueArray(IndicatorComm, PRN_BAUD, m_PRNBaud);
            LoadParmValueArray(IndicatorComm, PRN_BITS, m_PRNBits);
            LoadParmValueArray(IndicatorComm, PRN_TERMIN, m_PRNTerm);
            LoadParmValueArray(IndicatorComm, PRN_EOLDLY, m_PRNEolDelay);
            LoadParmValueArray(IndicatorComm, PRN_ECHO, m_PRNEcho);
            LoadParmValueArray(IndicatorComm, PRN_SBITS, m_PRNStopBits);
            LoadParmValueArray(IndicatorComm, STREAM, m_Stream);
            LoadParmValueArray(IndicatorComm, PRNDEST, m_PrtDest);
            LoadParmValueArray(IndicatorComm, SSCALE, m_serialScale);
            // Unlike Load, values read from the indicator leave the object marked dirty.
            MarkAsDirty();

			return rc;
		}

        /**************/
        /* PROPERTIES */
        /**************/

        public int MaxEOLDelay
        {
            // This is the same upper bound that the EDPEolDelay and PRNEolDelay setters enforce.
            get { return MAX_EOL_DELAY; }
        }

        public string EDPBaud
        {
            get
            {
                // Translates the stored machine-readable user value through the baud table.
                return m_BaudRates.GetHumanReadable(m_EDPBaud[USRINDEX]);
            }
            set
            {
                // If using IS-10 OnBoard scale
                // don't allow anything other than 19200 to be loaded in the baud selection
                if (0 == string.Compare(m_serialScale[USRINDEX], "OFF", true))
                {
                    // Only runs while the stored serial scale is OFF, ignoring case; otherwise the
                    // assignment is silently ignored and EDP baud keeps its current value.
                    string newVal = m_BaudRates.GetMachineReadable(value);
                    // An empty result from GetMachineReadable marks a value not in the table,
                    // which throws and leaves the stored baud unchanged.
                    if (newVal.Length > 0)
                    {
                        m_EDPBaud[USRINDEX] = newVal;
                        MarkAsDirty();
                    }
                    else
                    {
                        throw new ArgumentOutOfRangeException("Value out of range");
                    }
                }
            }
        }

        public TextList BaudRates
        {
            get
            {
                // Returns the shared static table itself, which serves both EDP and PRN baud.
                return m_BaudRates;
            }
        }

        public string EDPBits
        {
            get
            {
                return m_Bits.GetHumanReadable(m_EDPBits[USRINDEX]);
            }
            set
            {
                // Follows the pattern of the other string setters: the human-readable input is
                // mapped to its machine form, an empty mapping throws ArgumentOutOfRangeException
                // before anything is stored, and a match is stored in the user slot and marks the
                // object dirty.
                string newVal = m_Bits.GetMachineReadable(value);
                if (newVal.Length > 0)
                {
                    m_EDPBits[USRINDEX] = newVal;
                    MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }

        public TextList BitSettings
        {
            get
            {
                // EDPBits and PRNBits share this table.
                return m_Bits;
            }
        }

        public string EDPTerminator
        {
            get
            {
                return m_Terms.GetHumanReadable(m_EDPTerm[USRINDEX]);
            }
            set
            {
                string newVal = m_Terms.GetMachineReadable(value);
                if (newVal.Length > 0)
                {
                    m_EDPTerm[USRINDEX] = newVal;
                    MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }

        public TextList Terminators
        {
            get
            {
                // EDPTerminator and PRNTerminator share this table.
                return m_Terms;
            }
        }

        public int EDPEolDelay
        {
            get
            {
                return m_EDPEolDelay[USRINDEX];
            }
            set
            {
                // Accepts 0 through MAX_EOL_DELAY inclusive: 255 is stored, while -1 or 256 throws
                // and leaves the previous delay in place.
                if ((value < 0) || (value > MAX_EOL_DELAY))
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }

                m_EDPEolDelay[USRINDEX] = value;
                MarkAsDirty();
            }
        }

        public string EDPEcho
        {
            get
            {
                return m_Echos.GetHumanReadable(m_EDPEcho[USRINDEX]);
            }
            set
            {
                string newVal = m_Echos.GetMachineReadable(value);
                if (newVal.Length > 0)
                {
                    m_EDPEcho[USRINDEX] = newVal;
                    MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }

        public TextList Echos
        {
            get
            {
                // EDPEcho and PRNEcho share this table.
                return m_Echos;
            }
        }

        public string PRNBaud
        {
            get
            {
                return m_BaudRates.GetHumanReadable(m_PRNBaud[USRINDEX]);
            }
            set
            {
                // Unlike EDPBaud, the PRN baud does not depend on the serial scale setting, so any
                // value in the baud table is accepted.
                string newVal = m_BaudRates.GetMachineReadable(value);
                if (newVal.Length > 0)
                {
                    m_PRNBaud[USRINDEX] = newVal;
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
                return m_Bits.GetHumanReadable(m_PRNBits[USRINDEX]);
            }
            set
            {
                string newVal = m_Bits.GetMachineReadable(value);
                if (newVal.Length > 0)
                {
                    m_PRNBits[USRINDEX] = newVal;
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
                return m_Terms.GetHumanReadable(m_PRNTerm[USRINDEX]);
            }
            set
            {
                string newVal = m_Terms.GetMachineReadable(value);
                if (newVal.Length > 0)
                {
                    m_PRNTerm[USRINDEX] = newVal;
                    MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }

        public int PRNEolDelay
        {
            get
            {
                return m_PRNEolDelay[USRINDEX];
            }
            set
            {
                // Applies the same 0 to 255 range check as EDPEolDelay.
                if ((value < 0) || (value > MAX_EOL_DELAY))
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }

                m_PRNEolDelay[USRINDEX] = value;
                MarkAsDirty();
            }
        }

        public string PRNEcho
        {
            get
            {
                return m_Echos.GetHumanReadable(m_PRNEcho[USRINDEX]);
            }
            set
            {
                string newVal = m_Echos.GetMachineReadable(value);
                if (newVal.Length > 0)
                {
                    m_PRNEcho[USRINDEX] = newVal;
                    MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }

        public string Stream
        {
            get
            {
                return m_Streams.GetHumanReadable(m_Stream[USRINDEX]);
            }
            set
            {
                string newVal = m_Streams.GetMachineReadable(value);
                if (newVal.Length > 0)
                {
                    m_Stream[USRINDEX] = newVal;
                    MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }

        public TextList Streams
        {
            get
            {
                // Returns the shared static table used by the Stream property.
                return m_Streams;
            }
        }

        public string PrintDestination
        {
            get
            {
                return m_PrintDests.GetHumanReadable(m_PrtDest[USRINDEX]);
            }
            set
            {
                string newVal = m_PrintDests.GetMachineReadable(value);
                if (newVal.Length > 0)
                {
                    m_PrtDest[USRINDEX] = newVal;
                    MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }

        public TextList PrintDestinations
        {
            get
            {
                // Returns the shared static table used by the PrintDestination property.
                return m_PrintDests;
            }
        }

        public TextList StopBitsList
        {
            get
            {
                // EDPStopBits and PRNStopBits share this table, built from the EDP stop-bit token.
                return m_stopBits;
            }
        }

        public string EDPStopBits
        {
            get
            {
                return m_stopBits.GetHumanReadable(m_EDPStopBits[USRINDEX]);
            }
            set
            {
                string newVal = m_stopBits.GetMachineReadable(value);
                if (newVal.Length > 0)
                {
                    m_EDPStopBits[USRINDEX] = newVal;
                    MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }

        public string PRNStopBits
        {
            get
            {
                return m_stopBits.GetHumanReadable(m_PRNStopBits[USRINDEX]);
            }
            set
            {
                string newVal = m_stopBits.GetMachineReadable(value);
                if (newVal.Length > 0)
                {
                    m_PRNStopBits[USRINDEX] = newVal;
                    MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }

        public TextList SerialScales
        {
            get
            {
                return m_serialScales;
            }
        }

        public string SerialScale
        {
            get
            {
                // Returns the human-readable form of the stored machine value.
                return m_serialScales.GetHumanReadable(m_serialScale[USRINDEX]);
            }
            set
            {
                // The input goes through the serial scale table first, so an unknown value throws
                // before either the scale or the EDP baud is touched.
                string newVal = m_serialScales.GetMachineReadable(value);
                if (newVal.Length > 0)
                {
                    m_serialScale[USRINDEX] = newVal;
                    MarkAsDirty();
                    // The check uses the stored machine-readable value and ignores case. Any value
                    // other than OFF writes 19200 straight into the EDP baud user slot, skipping
                    // the baud table and the EDPBaud setter, which from then on ignores
                    // assignments. Setting the scale back to OFF does not restore the earlier
                    // baud; 19200 remains until the baud is set again.
                    if (0 != string.Compare(m_serialScale[USRINDEX], "OFF", true))
                    {
                        m_EDPBaud[USRINDEX] = "19200";
                    }
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }		
    }
}
