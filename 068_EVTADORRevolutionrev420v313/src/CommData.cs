/*
 * Holds the indicator's communication-port settings for the EDP and PRN ports, plus the stream and
 * print-destination choices, in one shared instance obtained through Create. Each setting lives in
 * a two-slot array. The default slot is filled from the XML dataset. The user slot is what the
 * properties read and write, what GetConfigData writes out and what Load or GetFromIndicator
 * refill. Static TextLists built by the constructor translate between human-readable text shown to
 * callers and the machine-readable codes kept in the arrays. Setters reject text their list cannot
 * translate, and every change to a user slot goes through the base class dirty flag.
 */
#region USINGS
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Collections.Specialized;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
#endregion

//----------------------------------------------------------------
namespace EVTADOR.Revolution.rev420.v313
{
	/// <summary>
	/// Extend IndicatorChildBase to Create The CommPort Data
	/// </summary>
	public sealed class CommData: IndicatorChildBase, IReloadDefaults, IChildPrint, IDisposable 
	{
		#region privateMembers

        //list of all allowed baud rates
        private static TextList m_BaudRates  = null;
        //list of all allowed byte settings
        private static TextList m_Bits = null;
        //list of all allowed line terminators
        private static TextList m_Terms = null;
        //list of all allowed streams
        private static TextList m_Streams = null;
        //list of all allowed print destinations
        private static TextList m_PrintDests = null;
        //list of all allowed EDP Echo Options
        private static TextList m_Echos = null;
        //list of all allowed stop bits
        private static TextList m_stopBits = null;

		//Here's the singleton instance...
		private static CommData m_singletonInstance = null;

		/// <summary>
		/// Selects the CommPort dataset element and is handed to the base constructor together with
		/// the XML document.
		/// </summary>
		private const string XPATH = "//Revolution/Indicator/Dataset[@type='CommPort']";
        /// <summary>
        /// Inclusive upper bound checked by both EOL delay setters. MaxEOLDelay exposes it so
        /// callers can check a value before setting it.
        /// </summary>
        private const int MAX_EOL_DELAY = 255;
        /// <summary>
        /// Each EDP key is used for the default lookup in LoadFactoryDefaults and the key lookups
        /// in Load and GetFromIndicator, and most also build a list in LoadLists. GetConfigData
        /// spells the same key text as literals, so renaming a constant does not change the
        /// serialized key.
        /// </summary>
        private const string EDP_BAUD = "EDP.BAUD";
        private const string EDP_BITS = "EDP.BITS";
        private const string EDP_TERMIN = "EDP.TERMIN";
	    private const string EDP_EOLDLY = "EDP.EOLDLY";
        private const string EDP_ECHO = "EDP.ECHO";
        private const string EDP_SBITS = "EDP.SBITS";
        /// <summary>
        /// The PRN keys get their own defaults and load lookups but build no lists. LoadLists
        /// builds every list from the EDP keys, so the PRN setters validate against those same
        /// lists.
        /// </summary>
        private const string PRN_BAUD = "PRN.BAUD";
        private const string PRN_BITS = "PRN.BITS";
        private const string PRN_TERMIN = "PRN.TERMIN";
        private const string PRN_EOLDLY = "PRN.EOLDLY";
        private const string PRN_ECHO = "PRN.ECHO";
        private const string PRN_SBITS = "PRN.SBITS";
        /// <summary>
        /// STREAM and PRNDEST each build their own list, unlike the PRN port keys.
        /// </summary>
        private const string STREAM = "STREAM";
        private const string PRNDEST = "PRNDEST";

	    /// <summary>
	    /// DEFINDEX (default) and USRINDEX (current user value) index every array and come from the
	    /// base class. Only the user slot is read by the properties, GetConfigData and
	    /// GetPrintData.
	    /// </summary>
	    private string[] m_EDPBaud = new string[2];
        private string[] m_EDPBits = new string[2];
        private string[] m_EDPTerm = new string[2];
        /// <summary>
        /// EOL delays are kept as ints rather than list codes, so they skip TextList translation
        /// and are range-checked in their setters instead.
        /// </summary>
        private int[] m_EDPEolDelay = new Int32 [2];
        private string[] m_EDPEcho = new string[2];
        private string[] m_EDPStopBits = new string[2];
        private string[] m_PRNBaud = new string[2];
        private string[] m_PRNBits = new string[2];
        private string[] m_PRNTerm = new string[2];
        private int[] m_PRNEolDelay = new Int32[2];
        private string[] m_PRNEcho = new string[2];
        private string[] m_PRNStopBits = new string[2];
        private string[] m_Stream = new string[2];
        private string[] m_PrtDest = new string[2];
		
		#endregion

		/// <summary>
		/// Private, so instances come only from Create. The lists are built after the base
		/// constructor has run.
		/// </summary>
		private CommData(XmlDocument xmlDoc, IIndicator indicator) :
            base(xmlDoc, XPATH, indicator)
		{
            LoadLists();
        }
        /// <summary>
        /// Builds the instance on the first call only. Later calls ignore both arguments and return
        /// the existing object, even if they pass a different document or indicator.
        /// </summary>
        public static CommData Create(XmlDocument xmlDoc, IIndicator indicator)
        {
            if (m_singletonInstance == null)
            {
                m_singletonInstance = new CommData(xmlDoc, indicator);
            }
            return m_singletonInstance;
        }

        /// <summary>
        /// Only clears the static reference and leaves the instance's own state alone. The next
        /// Create then builds a new instance, which also rebuilds the shared static lists.
        /// </summary>
        public void Dispose()
        {
            m_singletonInstance = null;
        }

        /// <summary>
        /// Name used to identify this child object.
        /// </summary>
        protected internal override string ObjectName()
        {
            return "Comm Port Data";
        } //end property


        protected override void CreateMyChildren(XmlDocument xmlDoc) 
		{
            // no children...
		} // end CreateMyChildren

		/// <summary>
		/// Fills the default slots from the dataset, copies them into the user slots through
		/// ReloadDefaults, then clears the dirty flag. MarkAsNotDirty must come after the reload,
		/// because ReloadDefaults marks the object dirty. In the other order, freshly loaded
		/// defaults would look like unsaved edits.
		/// </summary>
		protected override void LoadFactoryDefaults(XmlDocument xmlDoc) 
		{
			try 
			{

                m_EDPBaud[DEFINDEX] = GetDefaultValue(EDP_BAUD);
                m_EDPBits[DEFINDEX] = GetDefaultValue(EDP_BITS);
                m_EDPTerm[DEFINDEX] = GetDefaultValue(EDP_TERMIN);
                // Parsed with the invariant culture, so default text "10" becomes 10 whatever the
                // machine locale. Non-numeric text throws FormatException and jumps to the catch,
                // which leaves the defaults after this line unset and skips the copy into the user
                // slots.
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

                ((IReloadDefaults)this).ReloadDefaults();

                base.MarkAsNotDirty();
			} // end try
			catch ( Exception ex ) 
			{
				// The exception is only traced, not rethrown, so the caller cannot tell a partial
				// load from a full one.
				Trace.WriteLine ( ex.ToString() );
			} // end catch
		} //end LoadFactoryDefaults

        /// <summary>
        /// Load Lists from : Human Readable, Machine Readable
        /// </summary>
        private void LoadLists()
        {
            // Each list pairs the human-readable and machine-readable sets fetched for one key. If
            // a fetch throws, the lists after it keep whatever value they had before, which on the
            // first build is null.
            try
            {
                m_BaudRates = new TextList(GetHRValue(EDP_BAUD) ,GetMRValue(EDP_BAUD));
                m_Bits = new TextList(GetHRValue(EDP_BITS), GetMRValue(EDP_BITS));
                m_Terms = new TextList(GetHRValue(EDP_TERMIN), GetMRValue(EDP_TERMIN));
                m_Echos = new TextList(GetHRValue(EDP_ECHO), GetMRValue(EDP_ECHO));
                m_Streams = new TextList(GetHRValue(STREAM), GetMRValue(STREAM));
                m_PrintDests = new TextList(GetHRValue(PRNDEST), GetMRValue(PRNDEST));
                m_stopBits = new TextList(GetHRValue(EDP_SBITS), GetMRValue(EDP_SBITS));
            }
            catch (Exception ex)
            {
                // As in LoadFactoryDefaults, a failure here is only traced.
                Trace.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Writes one KEY=value line per setting from the user slots, each ending in CRLF, in the
        /// fixed order EDP, PRN, stream, print destination. MaxDataLength is only the starting
        /// capacity and longer output still grows. Every user slot must be filled first, because
        /// ToString on a null entry throws.
        /// </summary>
        protected internal override string GetConfigData()
        {
            StringBuilder sb = new StringBuilder(base.MaxDataLength);
            sb.Append("EDP.BAUD=" + m_EDPBaud[USRINDEX].ToString() + "\r\n");
            sb.Append("EDP.BITS=" + m_EDPBits[USRINDEX].ToString() + "\r\n");
            sb.Append("EDP.TERMIN=" + m_EDPTerm[USRINDEX].ToString() + "\r\n");
            // The delay is written as a plain decimal int, so a stored 10 gives
            // "EDP.EOLDLY=10\r\n".
            sb.Append("EDP.EOLDLY=" + m_EDPEolDelay[USRINDEX].ToString() + "\r\n");
            sb.Append("EDP.ECHO=" + m_EDPEcho[USRINDEX].ToString() + "\r\n");
            sb.Append("EDP.SBITS=" + m_EDPStopBits[USRINDEX].ToString() + "\r\n");

            sb.Append("PRN.BAUD=" + m_PRNBaud[USRINDEX].ToString() + "\r\n");
            sb.Append("PRN.BITS=" + m_PRNBits[USRINDEX].ToString() + "\r\n");
            sb.Append("PRN.TERMIN=" + m_PRNTerm[USRINDEX].ToString() + "\r\n");
            sb.Append("PRN.EOLDLY=" + m_PRNEolDelay[USRINDEX].ToString() + "\r\n");
            sb.Append("PRN.ECHO=" + m_PRNEcho[USRINDEX].ToString() + "\r\n");
            sb.Append("PRN.SBITS=" + m_PRNStopBits[USRINDEX].ToString() + "\r\n");

            // Stream and print destination are written as machine codes, like the other
            // list-backed settings.
            sb.Append("STREAM=" + m_Stream[USRINDEX].ToString() + "\r\n");
            sb.Append("PRNDEST=" + m_PrtDest[USRINDEX].ToString() + "\r\n");
            return sb.ToString();
        }

        /// <summary>
        /// Copies every default slot over its user slot, discarding user changes, and marks the
        /// object dirty. LoadFactoryDefaults calls this through the interface cast, and outside
        /// callers can reach it the same way.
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
            // Marked dirty because the user values may now differ from the last loaded or saved
            // state.
            base.MarkAsDirty();
        }

        /// <summary>
        /// Uses the human-readable property values rather than the stored codes, led by the
        /// controller's section and element tokens. Blank lines separate the EDP group, the PRN
        /// group and the stream and destination lines.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc) 
		{
            StringBuilder sb = new StringBuilder(MaxPrintLength);
            //communications section
            sb.Append(pc.SectionToken + "Communications\r\n");
            sb.Append(pc.ElementToken + "Communications\r\n");
            sb.Append("EDP Baud: " + this.EDPBaud + "\r\n");
            sb.Append("EDP Bits: " + this.EDPBits + "\r\n");
            sb.Append("EDP Terminator: " + this.EDPTerminator + "\r\n");
            // EOL delays print as plain integers, since they have no list.
            sb.Append("EDP EOL Delay: " + this.EDPEolDelay.ToString() + "\r\n");
            sb.Append("EDP Echo: " + this.EDPEcho + "\r\n");
            sb.Append("EDP Stop Bits: " + this.EDPStopBits + "\r\n");
            sb.Append("\r\n");
            sb.Append("PRN Baud: " + this.PRNBaud + "\r\n");
            sb.Append("PRN Bits: " + this.PRNBits + "\r\n");
            sb.Append("PRN Terminator: " + this.PRNTerminator + "\r\n");
            sb.Append("PRN EOL Delay: " + this.PRNEolDelay.ToString() + "\r\n");
            sb.Append("PRN Echo: " + this.PRNEcho + "\r\n");
            sb.Append("PRN Stop Bits: " + this.PRNStopBits + "\r\n");
            sb.Append("\r\n");
            sb.Append("Stream: " + this.Stream.ToString()+ "\r\n");
            sb.Append("Print Destination: " + this.PrintDestination.ToString() + "\r\n");
            return sb.ToString();
        }

        /// <summary>
        /// Loads the indicator data from the file
        /// </summary>
        public override bool Load(ListDictionary dicConfig)
        {
            // A null dictionary returns false and changes nothing. Any other dictionary always
            // returns true.
            bool blnOK = false;
            if (dicConfig != null)
            {
                LoadParmValueArray(dicConfig, m_BaudRates, EDP_BAUD, m_EDPBaud);
                LoadParmValueArray(dicConfig, m_Bits, EDP_BITS, m_EDPBits);
                LoadParmValueArray(dicConfig, m_Terms, EDP_TERMIN, m_EDPTerm);
                LoadParmValueArray(dicConfig, m_Echos, EDP_ECHO, m_EDPEcho);
                LoadParmValueArray(dicConfig, m_stopBits, EDP_SBITS, m_EDPStopBits);
                // The EOL delay passes a null list, because delays are ints with no code
                // translation.
                LoadParmValueArray(dicConfig, null , EDP_EOLDLY, m_EDPEolDelay);

                LoadParmValueArray(dicConfig, m_BaudRates, PRN_BAUD, m_PRNBaud);
                LoadParmValueArray(dicConfig, m_Bits, PRN_BITS, m_PRNBits);
                LoadParmValueArray(dicConfig, m_Terms, PRN_TERMIN, m_PRNTerm);
                LoadParmValueArray(dicConfig, null, PRN_EOLDLY, m_PRNEolDelay);
                LoadParmValueArray(dicConfig, m_Echos, PRN_ECHO, m_PRNEcho);
                LoadParmValueArray(dicConfig, m_stopBits, PRN_SBITS, m_PRNStopBits);

				LoadParmValueArray(dicConfig, m_Streams, STREAM, m_Stream);
				LoadParmValueArray(dicConfig, m_PrintDests, PRNDEST, m_PrtDest);
                // Cleared because the values now match the configuration just loaded.
                base.MarkAsNotDirty();
                blnOK = true;
            }
            return blnOK;
        }

        /// <summary>
        /// Reads the same keys from the indicator through the overload that takes no list, and
        /// always returns true.
        /// </summary>
        public override bool GetFromIndicator(IIndicatorComm IndicatorComm)
        {
            bool blnOK = true;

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
            // Unlike Load, this marks the object dirty, so values pulled from the indicator count
            // as changes relative to the last saved state.
            base.MarkAsDirty();
            return blnOK;
        }

        /// <summary>
        /// Read-only view of MAX_EOL_DELAY, 255.
        /// </summary>
        public int MaxEOLDelay
        {
            get
            {
                return CommData.MAX_EOL_DELAY;
            }
        }

        
        /// <summary>
        /// The getter turns the stored code into text, and the setter does the reverse. An empty
        /// translation means the text is not in the list. The setter then throws
        /// ArgumentOutOfRangeException and leaves both the stored code and the dirty flag
        /// unchanged. The other list-backed properties below follow the same pattern.
        /// </summary>
        public string EDPBaud
        {
            get
            {
                return m_BaudRates.GetHumanReadable(m_EDPBaud[USRINDEX]);
            }
            set
            {
				string strMR = m_BaudRates.GetMachineReadable(value);
                // Only a non-empty code is stored, so the user slot always holds a code the list
                // produced.
                if (strMR.Length > 0)
                {
					m_EDPBaud[USRINDEX] = strMR;
					base.MarkAsDirty();
                }
                else
                    throw new ArgumentOutOfRangeException("Value out of range");
            }
        }
        
        /// <summary>
        /// The same list backs EDPBaud and PRNBaud, so both ports offer the same choices.
        /// </summary>
        public TextList BaudRates
        {
            get
            {
                return m_BaudRates;
            }
        }

        public string EDPBits
        {
            get
            {
                return  m_Bits.GetHumanReadable(m_EDPBits[USRINDEX]);
            }
            set
            {
				string strMR = m_Bits.GetMachineReadable(value);
                if (strMR.Length > 0)
                {
					m_EDPBits[USRINDEX] = strMR;
					base.MarkAsDirty();
                }
                else
                    throw new ArgumentOutOfRangeException("Value out of range");
            }
        }
        
        /// <summary>
        /// Shared by EDPBits and PRNBits.
        /// </summary>
        public TextList BitSettings
        {
            get
            {
                return m_Bits;
            }
        }

        public string EDPTerminator
        {
            get
            {
                return  m_Terms.GetHumanReadable(m_EDPTerm[USRINDEX]);
            }
            set
            {
				string strMR = m_Terms.GetMachineReadable(value);
                if (strMR.Length > 0)
                {
					m_EDPTerm[USRINDEX] = strMR;
					base.MarkAsDirty();
                }
                else
                    throw new ArgumentOutOfRangeException("Value out of range");
            }
        }
        
        /// <summary>
        /// Shared by EDPTerminator and PRNTerminator.
        /// </summary>
        public TextList Terminators
        {
            get
            {
                return m_Terms;
            }
        }

        /// <summary>
        /// The setter accepts 0 to MAX_EOL_DELAY inclusive. For example, 255 is stored and marked
        /// dirty, while 256 or -1 throws and leaves the old value in place.
        /// </summary>
        public int EDPEolDelay
        {
            get
            {
                return m_EDPEolDelay[USRINDEX];
            }
            set
            {
                if (value >= 0 && value <= MAX_EOL_DELAY )
                {
                    m_EDPEolDelay[USRINDEX] = value;
					base.MarkAsDirty();
                }
                else
                    throw new ArgumentOutOfRangeException("Value out of range");
            }
        }

        public string EDPEcho
        {
            get
            {
                return  m_Echos.GetHumanReadable(m_EDPEcho[USRINDEX]);
            }
            set
            {
				string strMR = m_Echos.GetMachineReadable(value);
                if (strMR.Length > 0)
                {
					m_EDPEcho[USRINDEX] = strMR;
					base.MarkAsDirty();
                }
                else
                    throw new ArgumentOutOfRangeException("Value out of range");
            }
        }
        
        /// <summary>
        /// Shared by EDPEcho and PRNEcho. There is no separate PRN echo list.
        /// </summary>
        public TextList Echos
        {
            get
            {
                return m_Echos;
            }
        }

        /// <summary>
        /// Checked against the same baud list as EDPBaud, which is built from the EDP baud key.
        /// </summary>
        public string PRNBaud
        {
            get
            {
                return  m_BaudRates.GetHumanReadable(m_PRNBaud[USRINDEX]);
            }
            set
            {
				string strMR = m_BaudRates.GetMachineReadable(value);
                if (strMR.Length > 0)
                {
					m_PRNBaud[USRINDEX] = strMR;
					base.MarkAsDirty();
                }
                else
                    throw new ArgumentOutOfRangeException("Value out of range");
            }
        }

        /// <summary>
        /// Checked against the list built from the EDP bits key.
        /// </summary>
        public string PRNBits
        {
            get
            {
                return   m_Bits.GetHumanReadable(m_PRNBits[USRINDEX]);
            }
            set
            {
				string strMR = m_Bits.GetMachineReadable(value);
                if (strMR.Length > 0)
                {
					m_PRNBits[USRINDEX] = strMR;
					base.MarkAsDirty();
                }
                else
                    throw new ArgumentOutOfRangeException("Value out of range");
            }
        }

        /// <summary>
        /// Checked against the list built from the EDP terminator key.
        /// </summary>
        public string PRNTerminator
        {
            get
            {
                return m_Terms.GetHumanReadable(m_PRNTerm[USRINDEX]);
            }
            set
            {
				string strMR = m_Terms.GetMachineReadable(value);
                if (strMR.Length > 0)
                {
					m_PRNTerm[USRINDEX] = strMR;
					base.MarkAsDirty();
                }
                else
                    throw new ArgumentOutOfRangeException("Value out of range");
            }
        }

        /// <summary>
        /// Same 0 to MAX_EOL_DELAY range and rejection behavior as EDPEolDelay.
        /// </summary>
        public int PRNEolDelay
        {
            get
            {
                return (int)m_PRNEolDelay[USRINDEX];
            }
            set
            {
                if (value >= 0 && value <= MAX_EOL_DELAY )
                {
                    m_PRNEolDelay[USRINDEX] = value;
					base.MarkAsDirty();
                }
                else
                    throw new ArgumentOutOfRangeException("Value out of range");
            }
        }

        /// <summary>
        /// Checked against the list built from the EDP echo key.
        /// </summary>
        public string PRNEcho
        {
            get
            {
                return m_Echos.GetHumanReadable(m_PRNEcho[USRINDEX]);
            }
            set
            {
				string strMR = m_Echos.GetMachineReadable(value);
                if (strMR.Length > 0)
                {
					m_PRNEcho[USRINDEX] = strMR;
					base.MarkAsDirty();
                }
                else
                    throw new ArgumentOutOfRangeException("Value out of range");
            }
        }
        
        /// <summary>
        /// Checked against the list built from the STREAM key, the same list Load passes for this
        /// setting.
        /// </summary>
        public string Stream
        {
            get
            {
                return m_Streams.GetHumanReadable( m_Stream[USRINDEX] );
            }
            set
            {
				string strMR = m_Streams.GetMachineReadable(value);
                if (strMR.Length > 0)
				{
					m_Stream[USRINDEX] = strMR;
					base.MarkAsDirty();
				}
                else
                    throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

        /// <summary>
        /// Backs the Stream property.
        /// </summary>
        public TextList Streams
        {
            get
            {
                return m_Streams;
            }
        }

        /// <summary>
        /// Checked against the list built from the PRNDEST key. GetPrintData calls ToString on the
        /// getter's result.
        /// </summary>
        public string PrintDestination
        {
            get
            {
                return m_PrintDests.GetHumanReadable(m_PrtDest[USRINDEX]);
            }
            set
            {
				string strMR = m_PrintDests.GetMachineReadable(value);
                if (strMR.Length > 0)
                {
                    m_PrtDest[USRINDEX] = strMR;
					base.MarkAsDirty();
                }
                else
                    throw new ArgumentOutOfRangeException("Value out of range");
            }
        }
        /// <summary>
        /// Backs PrintDestination.
        /// </summary>
        public TextList PrintDestinations
        {
            get
            {
                return m_PrintDests;
            }
        }

        /// <summary>
        /// Shared by EDPStopBits and PRNStopBits.
        /// </summary>
        public TextList StopBitsList
        {
            get
            {
                return m_stopBits;
            }
        }
        /// <summary>
        /// Checked against the list built from the EDP stop-bits key, like the other EDP settings.
        /// </summary>
        public string EDPStopBits
        {
            get
            {
                return m_stopBits.GetHumanReadable(m_EDPStopBits[USRINDEX]);
            }
            set
            {
                string strMR = m_stopBits.GetMachineReadable(value);
                if (strMR.Length > 0)
                {
                    m_EDPStopBits[USRINDEX] = strMR;
                    base.MarkAsDirty();
                }
                else
                    throw new ArgumentOutOfRangeException("Value out of range");
            }
        }
        /// <summary>
        /// Checked against that same EDP-built stop-bits list.
        /// </summary>
        public string PRNStopBits
        {
            get
            {
                return m_stopBits.GetHumanReadable(m_PRNStopBits[USRINDEX]);
            }
            set
            {
                string strMR = m_stopBits.GetMachineReadable(value);
                if (strMR.Length > 0)
                {
                    m_PRNStopBits[USRINDEX] = strMR;
                    base.MarkAsDirty();
                }
                else
                    throw new ArgumentOutOfRangeException("Value out of range");
            }
        }
    }
}
