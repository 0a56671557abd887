/*
 * Holds the serial EDP port settings for one indicator (baud rate, data bits and parity,
 * terminator, end-of-line delay and stream) and moves them between XML factory defaults, a saved
 * configuration dictionary, the live indicator and the UI. Each setting is stored as a
 * machine-readable code in a two-slot array, one slot for the factory default and one for the user
 * value. The properties translate codes to and from display text through static TextLists, which
 * are built when the instance is constructed. GetConfigData produces "NAME=value" lines that
 * TransmitParameters later sends one at a time. When a bits line is sent, TransmitParameters also
 * reconfigures the host serial port to match.
 */
#region Using directives

using System;
using System.Text;
using System.Xml;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Resources;
using System.Diagnostics;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

#endregion Using directives

namespace EVTADOR.Revolution.rev590ag
{
	public sealed class CommData : IndicatorChildBase, IReloadDefaults, IDisposable, IChildPrint
	{
		#region ClassData

        /// <summary>
        /// Shared by every instance and rebuilt by LoadLists on each construction, so a new
        /// instance replaces the lists that earlier ones used.
        /// </summary>
        static TextList m_BaudRates;
        static TextList m_Bits;
        static TextList m_Terms;
        static TextList m_EDPStreams;

        /// <summary>
        /// Cached by Create and cleared by Dispose, so a later Create builds a fresh instance from
        /// its own arguments.
        /// </summary>
        static CommData m_singletonInstance;

		#endregion ClassData

		#region Constants
        const string XPATH = "//Revolution/Indicator/Dataset[@type='CommPort']";
        const int MAX_EOL_DELAY = 255;
        const string EDP_BAUD = "EDP.BAUD";
        const string EDP_BITS = "EDP.BITS";
        const string EDP_TERMIN = "EDP.TERMIN";
        const string EDP_EOLDLY = "EDP.EOLDLY";
        const string EDP_STREAM = "EDP.STREAM";

        /// <summary>
        /// Each array is indexed by DEFINDEX for the factory default and USRINDEX for the user
        /// value, both as machine-readable codes.
        /// </summary>
        private string[] m_EDPBaud = new string[2];
        private string[] m_EDPBits = new string[2];
        private string[] m_EDPTerm = new string[2];
        private int[] m_EDPEolDelay = new int[2];
        private string[] m_EDPStream = new string[2];
		#endregion

		#region Constructor
        /// <summary>
        /// Private ctor.
        /// </summary>
        /// <param name="xmlDoc">Xml document containing data.</param>
 		/// <param name="indicator">The indicator.</param>
		private CommData(XmlDocument xmlDoc, IIndicator indicator)
            : base(xmlDoc, XPATH, indicator)
		{
            LoadLists();
		}

        /// <summary>
        /// After the first call this returns the cached instance and ignores the xmlDoc and
        /// indicator passed in.
        /// </summary>
        public static CommData Create(XmlDocument xmlDoc, IIndicator indicator)
        {
            if (m_singletonInstance == null)
            {
                m_singletonInstance = new CommData(xmlDoc, indicator);
            }
            return m_singletonInstance;
        }

		#endregion Constructor

        #region IDisposable Members

        /// <summary>
        /// Only drops the cached reference; the static TextLists stay in place until the next
        /// construction replaces them.
        /// </summary>
        public void Dispose()
        {
            m_singletonInstance = null;
        }

        #endregion IDisposable Members
        #region ChildBase Members
        protected override bool TransmitParameters(IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc, string configLines)
        {
            char EOLCar = '\r';
            char EOLLF = '\n';
            
            // Turns each "\r\n" from GetConfigData into "\r\r", so splitting yields an empty entry
            // between commands; the Length check below skips those entries.
            configLines = configLines.Replace(EOLLF, EOLCar);
            string[] cmdLines = configLines.Split(EOLCar);
            
            for (int cmdIndex = 0; cmdIndex < cmdLines.GetUpperBound(0); cmdIndex++)
            {
                string cmdLine = cmdLines[cmdIndex].Trim();
                if (cmdLine.Length > 0)
                {
                    
                    // A bits line is never sent over TCP, and on other links it is sent only when
                    // the port's current parity or data bits differ from the user value.
                    if (cmdLine.StartsWith(EDP_BITS)) // We need to check if the data bits/parity value matches our hardware
                    {

                        if (IndicatorComm.CommType != "IndicatorCommunicationsTCP")
                        {
                            try
                            {
                                ObdeRex.JalvaNiaClass spObj = (ObdeRex.JalvaNiaClass)IndicatorComm.GetCommunicationsObject();
                                // Settings is read as comma-separated baud, parity and data bits,
                                // for example "9600,N,8,1".
                                string[] cSettings = spObj.Settings.Split(',');
                                string baudR = cSettings[0];
                                string pairty = cSettings[1];
                                string dataBits = cSettings[2];
                            
                                if (!DataBitsParityCheck(pairty, dataBits))
                                {
                                    // The raw command is sent at the old port settings first, so
                                    // the indicator switches before the host port is changed to
                                    // match.
                                    IndicatorComm.SendRawCommand(cmdLine + "\r\n", 1, false, true, 400); // we need to update the indicator port setting to match the data bits, parity
                                    spObj.PortOpen = false;
                                    // The code is split by character: "7EVEN" gives parity "E" and
                                    // data bits "7", so Settings becomes "9600,E,7,1" when the
                                    // baud is 9600.
                                    spObj.Settings = baudR + "," + m_EDPBits[USRINDEX].Substring(1,1) + "," + m_EDPBits[USRINDEX].Substring(0,1) + ",1";
                                    spObj.PortOpen = true;
                                    // Bytes received before the reopen are discarded so the next
                                    // reply is read at the new settings.
                                    spObj.InBufferCount = 0;
                                    // The command is sent again at the new settings; a failure
                                    // aborts only if the callback returns true.
                                    if (!IndicatorComm.SendCommand(cmdLine, 1) && callbackFunc(cmdLine))
                                    {
                                        return false;
                                    }
                                }
                            }
                            catch { }
                        }
                    }
                    else if (!IndicatorComm.SendCommand(cmdLine, 1) && callbackFunc(cmdLine))
                    {
                              // Stops at the first failed command whose callback asks to abort;
                              // otherwise failures are passed over and the loop continues.
                              return false;
                    }
                   
                }
                // Lets the UI handle pending messages between commands during a long download.
                Application.DoEvents();
            }
            return true;
        }

        bool DataBitsParityCheck(string parity, string dataBits)
        {
            // Maps each known bits code to the parity letter and data-bit count expected in the
            // port settings, comparing parity without regard to case.
            if (m_EDPBits[USRINDEX] == "8NONE")
                return (parity.ToUpper() == "N" && dataBits == "8");
            if (m_EDPBits[USRINDEX] == "7EVEN")
                return (parity.ToUpper() == "E" && dataBits == "7");
            if (m_EDPBits[USRINDEX] == "7ODD")
                return (parity.ToUpper() == "O" && dataBits == "7");
            // An unrecognised code counts as a mismatch, which sends TransmitParameters down the
            // reconfigure path.
            return false;
        }

        protected internal override string ObjectName()
        {
            return "Comm Port Data";
        }

        /// <summary>
        /// This object has no children
        /// </summary>
        /// <param name="xmlDoc"></param>
        protected override void CreateMyChildren(XmlDocument xmlDoc)
        {
        }

		protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
		{
			try
			{
				// Fills only the default slots; ReloadDefaults then copies them into the user
				// slots.
				m_EDPBaud[DEFINDEX]		= GetDefaultValue(EDP_BAUD);
				m_EDPBits[DEFINDEX]		= GetDefaultValue(EDP_BITS);
				m_EDPTerm[DEFINDEX]		= GetDefaultValue(EDP_TERMIN);
				m_EDPEolDelay[DEFINDEX]	= Convert.ToInt32(GetDefaultValue(EDP_EOLDLY), System.Globalization.CultureInfo.InvariantCulture);
				m_EDPStream[DEFINDEX]	= GetDefaultValue(EDP_STREAM);

				((IReloadDefaults)this).ReloadDefaults();

				// Runs after ReloadDefaults, which marks the object dirty, so a freshly loaded
				// object starts out clean.
				MarkAsNotDirty();
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.ToString());
			}
		}
		#endregion ChildBase Members

        #region Private Methods
		/// <summary>
		/// Each list pairs the human-readable and machine-readable entries for one parameter; a
		/// failure is traced and leaves that list and any later ones unset.
		/// </summary>
		private void LoadLists()
        {
            try
            {
                m_BaudRates     = new TextList(GetHRValue(EDP_BAUD), GetMRValue(EDP_BAUD));
                m_Bits          = new TextList(GetHRValue(EDP_BITS), GetMRValue(EDP_BITS));
                m_Terms         = new TextList(GetHRValue(EDP_TERMIN), GetMRValue(EDP_TERMIN));
                m_EDPStreams    = new TextList(GetHRValue(EDP_STREAM), GetMRValue(EDP_STREAM));
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Emits one "NAME=code\r\n" line per setting from the user slots, in the same order
        /// TransmitParameters later sends them.
        /// </summary>
        protected internal override string GetConfigData()
		{
			StringBuilder sbConfig = new StringBuilder(MaxDataLength);
			sbConfig.Append(EDP_BAUD	+ "=" + m_EDPBaud[USRINDEX].ToString()	+ "\r\n");
			sbConfig.Append(EDP_BITS	+ "=" + m_EDPBits[USRINDEX].ToString()	+ "\r\n");
			sbConfig.Append(EDP_TERMIN	+ "=" + m_EDPTerm[USRINDEX].ToString()	+ "\r\n");
			sbConfig.Append(EDP_EOLDLY	+ "=" + m_EDPEolDelay[USRINDEX].ToString()				+ "\r\n");
			sbConfig.Append(EDP_STREAM	+ "=" + m_EDPStream[USRINDEX].ToString()+ "\r\n");
			
			return sbConfig.ToString();
		}

		private bool VerifyParameters()
		{
			bool bRes = true;

			System.Text.StringBuilder sbError = new System.Text.StringBuilder();

			if (m_EDPBaud[DEFINDEX].ToString().Length == 0)
			   sbError.Append("Empty Parameter - EDP.BAUD\n");

			if (m_EDPBits[DEFINDEX].ToString().Length == 0)
			   sbError.Append("Empty Parameter - EDP.BITS\n");

			if (m_EDPTerm[DEFINDEX].ToString().Length == 0)
			   sbError.Append("Empty Parameter - EDP.TERMIN\n");

			if (m_EDPEolDelay[DEFINDEX].ToString().Length == 0)
			   sbError.Append("Empty Parameter - EDP.EOLDLY\n");

			if (m_EDPStream[DEFINDEX].ToString().Length == 0)
			   sbError.Append("Empty Parameter - EDP.STREAM\n");

			if (m_BaudRates.Count <= 1)
			   sbError.Append("Empty Textlist  - EDP.BAUD\n");

			if (m_Bits.Count <= 1)
			   sbError.Append("Empty Textlist  - EDP.BITS\n");

			if (m_Terms.Count <= 1)
			   sbError.Append("Empty Textlist  - EDP.TERMIN\n");

			if (m_EDPStreams.Count <= 1)
			   sbError.Append("Empty Textlist  - EDP.STREAM\n");

			// If any errors were found, write them to the trace output
			if (sbError.Length > 0)
			{
				Trace.WriteLine(sbError.ToString());
				bRes = false;
			}
			return bRes;
		}

        #endregion Private Members
        #region IReloadDefaults Members

		/// <summary>
		/// Overwrites every user value with its factory default and marks the object dirty, so the
		/// reset is treated as an unsaved change.
		/// </summary>
		void IReloadDefaults.ReloadDefaults()
		{
			m_EDPBaud[USRINDEX]		= m_EDPBaud[DEFINDEX];
			m_EDPBits[USRINDEX]		= m_EDPBits[DEFINDEX];
			m_EDPTerm[USRINDEX]		= m_EDPTerm[DEFINDEX];
			m_EDPEolDelay[USRINDEX]	= m_EDPEolDelay[DEFINDEX];
			m_EDPStream[USRINDEX]	= m_EDPStream[DEFINDEX];

			MarkAsDirty();
		}

		#endregion IReloadDefaults Members
		#region IChildPrint Members

		/// <summary>
		/// Uses the properties, so the printout shows display text rather than the stored codes.
		/// </summary>
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			StringBuilder sbPrintData = new StringBuilder(MaxPrintLength);
			sbPrintData.Append(pc.SectionToken + "Communications\r\n");
			sbPrintData.Append(pc.ElementToken + "Communications\r\n");
			sbPrintData.Append("EDP Baud: "			+ EDPBaud.ToString()				+ "\r\n");
			sbPrintData.Append("EDP Bits: "			+ EDPBits.ToString()				+ "\r\n");
			sbPrintData.Append("EDP Terminator: "	+ EDPTerminator.ToString()			+ "\r\n");
			sbPrintData.Append("EDP EOL Delay: "	+ EDPEolDelay.ToString()			+ "\r\n");
			sbPrintData.Append("EDP Stream: "		+ EDPStream.ToString()				+ "\r\n");
           
			return sbPrintData.ToString();
		}

		#endregion IChildPrint Members
		#region IndicatorChildBase Members
		/// <summary>
		/// With a null dictionary nothing changes and false is returned; otherwise the user values
		/// are loaded by the same parameter names and the object is marked clean.
		/// </summary>
		public override bool Load(ListDictionary dicConfig)
		{
			bool bRetVal = false;

			if (dicConfig != null)
			{
				LoadParmValueArray(dicConfig, m_BaudRates,		EDP_BAUD,		m_EDPBaud);
				LoadParmValueArray(dicConfig, m_Bits,			EDP_BITS,		m_EDPBits);
				LoadParmValueArray(dicConfig, m_Terms,			EDP_TERMIN,		m_EDPTerm);
				// No TextList is passed because the EOL delay is a plain integer, not a coded
				// choice.
				LoadParmValueArray(dicConfig, null,				EDP_EOLDLY,		m_EDPEolDelay);
				LoadParmValueArray(dicConfig, m_EDPStreams,		EDP_STREAM,		m_EDPStream);

				MarkAsNotDirty();

				bRetVal = true;
			}

			return bRetVal;
		}

		/// <summary>
		/// Always returns true and marks the object dirty, because the values read from the
		/// indicator are not yet saved.
		/// </summary>
		public override bool GetFromIndicator(IIndicatorComm IndicatorComm)
		{
			bool dataOK = true;

			LoadParmValueArray(IndicatorComm,	EDP_BAUD,		m_EDPBaud);
			LoadParmValueArray(IndicatorComm,	EDP_BITS,		m_EDPBits);
			LoadParmValueArray(IndicatorComm,	EDP_TERMIN,		m_EDPTerm);
			LoadParmValueArray(IndicatorComm,	EDP_EOLDLY,		m_EDPEolDelay);
			LoadParmValueArray(IndicatorComm,	EDP_STREAM,		m_EDPStream);
			
			MarkAsDirty();

			return dataOK;
		}
		#endregion IndicatorChildBase Members

		#region Properties
        /// <summary>
        /// Upper bound that the EDPEolDelay setter enforces; both 0 and 255 are accepted.
        /// </summary>
        public int MaxEOLDelay
		{
			get
			{
				return MAX_EOL_DELAY;
			}
		}
		/// <summary>
		/// BaudRate
		/// </summary>
		public string EDPBaud
		{
			get
			{
				return m_BaudRates.GetHumanReadable(m_EDPBaud[USRINDEX]);
			}
			set
			{
				// An empty result means the text is not in the list, so the stored code is left
				// unchanged and the setter throws.
				string val = m_BaudRates.GetMachineReadable(value);
				if (val.Length > 0)
				{
					m_EDPBaud[USRINDEX]	= val;
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}
		/// <summary>
		/// List of BaudRates.
		/// </summary>
		public TextList BaudRates
		{
			get
			{
				return m_BaudRates;
			}
		}
		/// <summary>
		/// Bits settings.
		/// </summary>
		public string EDPBits
		{
			get
			{
				return m_Bits.GetHumanReadable(m_EDPBits[USRINDEX]);
			}
			set
			{
				string val = m_Bits.GetMachineReadable(value);
				if (val.Length > 0)
				{
					m_EDPBits[USRINDEX]	= val;
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}
		/// <summary>
		/// List of Bit setting possibilities.
		/// </summary>
		public TextList BitSettings
		{
			get
			{
				return m_Bits;
			}
		}
		/// <summary>
		/// EDP Terminator.
		/// </summary>
		public string EDPTerminator
		{
			get
			{
				return m_Terms.GetHumanReadable(m_EDPTerm[USRINDEX]);
			}
			set
			{
				string val = m_Terms.GetMachineReadable(value);
				if (val.Length > 0)
				{
					m_EDPTerm[USRINDEX]	= val;
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}
		/// <summary>
		/// List of Terminator values.
		/// </summary>
		public TextList Terminators
		{
			get
			{
				return m_Terms;
			}
		}
		/// <summary>
		/// EDP end-of-line delay.
		/// </summary>
		public int EDPEolDelay
		{
			get
			{
				return m_EDPEolDelay[USRINDEX];
			}
			set
			{
				if (value < 0 || value > MAX_EOL_DELAY)
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
				m_EDPEolDelay[USRINDEX] = value;
				MarkAsDirty();
			}
		}
		/// <summary>
		/// EDP stream setting.
		/// </summary>
		public string EDPStream
		{
			get
			{
				return m_EDPStreams.GetHumanReadable(m_EDPStream[USRINDEX]);
			}
			set
			{
				string val = m_EDPStreams.GetMachineReadable(value);
				if (val.Length > 0)
				{
					m_EDPStream[USRINDEX]	= val;
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}
		/// <summary>
		/// List of EDP streams.
		/// </summary>
		public TextList Streams
		{
			get
			{
				return m_EDPStreams;
			}
		}

		#endregion Properties
    }
}
