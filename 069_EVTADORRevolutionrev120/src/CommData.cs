/*
 * Keeps the indicator's communication-port settings (EDP port, printer port, streaming, print
 * destination and protection), each as a default and a user value in machine-readable form. Shared
 * static lookup lists translate these values to and from human-readable text. Create builds one
 * instance, which loads the lookup lists from the XML dataset. Factory defaults fill the default
 * slot and are copied into the user slot. Values come in from a config dictionary, from the
 * indicator or from property setters, and go out as NAME=value lines for download or as a labelled
 * print section. Defining TRACE keeps the Trace.WriteLine calls in the build.
 */
#define TRACE

using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
using ObdeRex;

using System.Xml;


using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev120
{
	/// <summary>
	/// CommData Data parameters plus support for parameter limits settings and defaults.
	/// Settable parameters are in "Machine Readable" format, and get*/set* values
	/// are in "Human Readable" format.
	/// </summary>
	 public sealed class CommData : IndicatorChildBase,  IDisposable,IReloadDefaults,IChildPrint
	{

		#region Constants
        // Comm port data lookup search string
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='CommPort']";

		/// <summary>
		/// Each key is passed to the base-class default and value lookups and is also written as
		/// the NAME part of each NAME=value config line.
		/// </summary>
		private const string EDP_BAUD		= "EDP.BAUD"	;
        private const string EDP_BITS		= "EDP.BITS"	;
        private const string EDP_TERMIN		= "EDP.TERMIN"	;
        private const string EDP_ECHO		= "EDP.ECHO"	;

        private const string PRN_BAUD		= "PRN.BAUD"	;
        private const string PRN_BITS		= "PRN.BITS"	;
        private const string PRN_TERMIN		= "PRN.TERMIN"	;
        private const string STREAM			= "STREAM"		;
        private const string PRNDEST		= "PRNDEST"		;
        private const string STMDLY			= "STMDLY"		;
        private const string PROTECT		= "PROTECT"		;
       #endregion Constants



		#region Static data Members
        /// <summary>
        /// These lists are static, so every instance shares them, and each constructor run rebuilds
        /// them. m_Bits and m_Terms serve both the EDP port and the printer port.
        /// </summary>
        private static TextList m_printerBaudRates;
        private static TextList m_edpBaudRates;
		private static TextList m_Bits;
		private static TextList m_Terms;
		private static TextList m_Streams;
		private static TextList m_PrintDests;
		private static TextList m_StreamDelays;
		private static TextList m_Protects;
		private static TextList m_echoList;

		#endregion  Static data Members

		#region Data Members
		/// <summary>
		/// Each array has two slots, indexed by DEFINDEX for the factory default and USRINDEX for
		/// the current user value. Both hold machine-readable strings.
		/// </summary>
		private string[]  m_EDPBaud		= new string[2] ;
		private string[]  m_EDPBits		= new string[2] ;
		private string[]  m_EDPTerm		= new string[2] ;
		private string[]  m_EDPEcho		= new string[2] ;

		private string[]  m_PRNBaud		= new string[2] ;
		private string[]  m_PRNBits		= new string[2] ;
		private string[]  m_PRNTerm		= new string[2] ;
		private string[]  m_PrtDest		= new string[2] ;
		private string[]  m_Stream		= new string[2] ;
		private string[]  m_StreamDelay	= new string[2] ;
		private string[]  m_Protect		= new string[2] ;
        #endregion  Data Members


        /// <summary>
        /// Create sets this field and Dispose clears it, so at most one instance is reachable
        /// through Create at a time.
        /// </summary>
        private static CommData singletonInstance =null;

        private CommData(XmlDocument xmlDoc, IIndicator indicator)
            : base(xmlDoc, XPATH, indicator)
        {
            // The lookup lists are built after the base constructor has run with the CommPort
            // dataset path, because GetHRValue and GetMRValue read through that base.
            LoadLists();
        }

        public static CommData Create(XmlDocument xmlDoc, IIndicator indicator)
        {
            // After the first call, any later xmlDoc and indicator arguments are ignored and the
            // existing instance is returned.
            if (singletonInstance == null)
            {
                singletonInstance = new CommData(xmlDoc, indicator);
            }
            return singletonInstance;
        }

        #region IDisposable Members

        public void Dispose()
        {
            // Only the static reference is cleared. The static lookup lists stay until the next
            // constructor run replaces them.
            singletonInstance = null;
        }

        #endregion

        protected internal override string ObjectName()
        {
            return "Comm Port Data";
        }


        /// <summary>
        /// This object has no child objects, so there is nothing to create.
        /// </summary>
        protected override void CreateMyChildren(XmlDocument xmlDoc)
        {
        }


		protected override void LoadFactoryDefaults(XmlDocument xmlDoc )
		{
			try
			{
				// Only the DEFINDEX slot is filled here. The user slot gets its value in the
				// reload call below.
				m_EDPBaud	 [DEFINDEX]		= GetDefaultValue(EDP_BAUD		);
				m_EDPBits	 [DEFINDEX]		= GetDefaultValue(EDP_BITS		);
				m_EDPTerm	 [DEFINDEX]		= GetDefaultValue(EDP_TERMIN	);
				m_EDPEcho	 [DEFINDEX]		= GetDefaultValue(EDP_ECHO		);

				m_PRNBaud	 [DEFINDEX]		= GetDefaultValue(PRN_BAUD		);
				m_PRNBits	 [DEFINDEX]		= GetDefaultValue(PRN_BITS		);
				m_PRNTerm	 [DEFINDEX]		= GetDefaultValue(PRN_TERMIN	);
				m_Stream	 [DEFINDEX]		= GetDefaultValue(STREAM		);	
				m_PrtDest	 [DEFINDEX]		= GetDefaultValue(PRNDEST		);
				m_StreamDelay[DEFINDEX]		= GetDefaultValue(STMDLY		);
				m_Protect	 [DEFINDEX]		= GetDefaultValue(PROTECT		);

                ((IReloadDefaults)this).ReloadDefaults();
				// ReloadDefaults marks the object dirty. Calling MarkAsNotDirty afterwards makes
				// freshly loaded defaults count as unchanged.
				MarkAsNotDirty();
			} 
			catch(Exception e)
			{
				// An exception part-way through is only traced. The fields read before the failure
				// keep their values and the rest stay null.
				Trace.WriteLine(e.ToString());
			}
		}
		
		private void LoadLists()
		{
			try
			{
                // Each TextList pairs the human-readable and machine-readable value sets for one
                // key. The setters and getters below rely on these pairs to translate.
                m_edpBaudRates = new TextList(GetHRValue(EDP_BAUD), GetMRValue(EDP_BAUD));
				m_printerBaudRates = new TextList(GetHRValue(PRN_BAUD	),GetMRValue(PRN_BAUD	));
				m_Bits				= new TextList(GetHRValue(EDP_BITS	),GetMRValue(EDP_BITS	));
				m_Terms			= new TextList(GetHRValue(EDP_TERMIN),GetMRValue(EDP_TERMIN	));
				m_Streams			= new TextList(GetHRValue(STREAM	),GetMRValue(STREAM		));
				m_PrintDests		= new TextList(GetHRValue(PRNDEST	),GetMRValue(PRNDEST	));
				m_Protects			= new TextList(GetHRValue(PROTECT	),GetMRValue(PROTECT	));
				m_StreamDelays		= new TextList(GetHRValue(STMDLY	),GetMRValue(STMDLY		));
				m_echoList			= new TextList(GetHRValue(EDP_ECHO),GetMRValue(EDP_ECHO	));
			}
			catch(Exception e)
			{
				Trace.WriteLine(e.ToString());
			}
		}

		/// <summary>
		/// Get CommData configuration as a string in MachineReadable format
		/// without leading CRLF
		/// </summary>
		/// <returns></returns>
		protected internal override string GetConfigData()
		{
			StringBuilder buf = new StringBuilder(MaxDataLength);
			
			// The lines are built from the USRINDEX slots. EDP_BAUD and EDP_BITS come last, so
			// TransmitParameters sends every other line before it reconfigures the local serial
			// port for them.
			buf.Append(string.Format("{0}={1}{2}", PRN_BAUD		, m_PRNBaud[USRINDEX], CRLF ));
			buf.Append(string.Format("{0}={1}{2}", PRN_BITS		, m_PRNBits[USRINDEX], CRLF ));
			buf.Append(string.Format("{0}={1}{2}", PRN_TERMIN	, m_PRNTerm[USRINDEX], CRLF ));
			buf.Append(string.Format("{0}={1}{2}", STREAM		, m_Stream[USRINDEX]	 , CRLF ));
			buf.Append(string.Format("{0}={1}{2}", PRNDEST		, m_PrtDest[USRINDEX]	 , CRLF ));
			buf.Append(string.Format("{0}={1}{2}", STMDLY		, m_StreamDelay[USRINDEX], CRLF));
			buf.Append(string.Format("{0}={1}{2}", PROTECT      , m_Protect[USRINDEX]	 , CRLF));
			buf.Append(string.Format("{0}={1}{2}", EDP_TERMIN	, m_EDPTerm[USRINDEX]	 , CRLF ));
			buf.Append(string.Format("{0}={1}{2}", EDP_ECHO		, m_EDPEcho[USRINDEX]	 , CRLF ));
            buf.Append(string.Format("{0}={1}{2}", EDP_BAUD     , m_EDPBaud[USRINDEX]    , CRLF));
            buf.Append(string.Format("{0}={1}{2}", EDP_BITS     , m_EDPBits[USRINDEX]    , CRLF));

		return buf.ToString();
		}


		#region IReloadDefaults Members

		void IReloadDefaults.ReloadDefaults()
		{
			 // Every user slot is overwritten with its default, and the object is marked dirty
			 // because the user values may have changed.
			 m_EDPBaud	 [USRINDEX]	 = m_EDPBaud	[DEFINDEX ];
			 m_EDPBits	 [USRINDEX]	 = m_EDPBits	[DEFINDEX ];
			 m_EDPTerm	 [USRINDEX]	 = m_EDPTerm	[DEFINDEX ];
			 m_EDPEcho	 [USRINDEX]	 = m_EDPEcho	[DEFINDEX ];
			 m_PRNBaud	 [USRINDEX]	 = m_PRNBaud	[DEFINDEX ];
			 m_PRNBits	 [USRINDEX]	 = m_PRNBits	[DEFINDEX ];
			 m_PRNTerm	 [USRINDEX]	 = m_PRNTerm	[DEFINDEX ];
			 m_Stream	 [USRINDEX]	 = m_Stream	    [DEFINDEX ];
			 m_PrtDest	 [USRINDEX]	 = m_PrtDest	[DEFINDEX ];
			 m_StreamDelay[USRINDEX]  = m_StreamDelay[DEFINDEX ];
			 m_Protect	 [USRINDEX]	 = m_Protect	[DEFINDEX ];
			MarkAsDirty();
		}
		#endregion


		#region IChildPrint Members


		string EVTADOR.Revolution.Interfaces.IChildPrint.GetPrintData(IPrintController pc)
		{
			StringBuilder buf = new StringBuilder(MaxPrintLength);

			// The section and element markers come from the print controller, so the output layout
			// is set by whichever controller is passed in.
			buf.Append(string.Format("{0}Communications{1}"	, pc.SectionToken,	CRLF			));
			buf.Append(string.Format("{0}Communications{1}"	, pc.ElementToken,	CRLF			));
 	

			// The values go through the properties, so the printout shows human-readable text
			// rather than the stored machine-readable codes.
			buf.Append(string.Format("EDP Baud{0}{1}{2}"		,COLON,	EDPBaud				,CRLF		));
			buf.Append(string.Format("EDP Bits{0}{1}{2}"		,COLON,	EDPBits				,CRLF		));
			buf.Append(string.Format("EDP Terminator{0}{1}{2}"	,COLON,	EDPTerminator	    ,CRLF		));
			buf.Append(string.Format("EDP Echo{0}{1}{2}"		,COLON,	EDPEcho				,CRLF		));
            // A blank line separates the EDP group, the printer group and the general stream and
            // print settings.
            buf.Append(CRLF);

			buf.Append(string.Format("PRN Baud{0}{1}{2}"		,COLON,	PRNBaud				,CRLF		));
			buf.Append(string.Format("PRN Bits{0}{1}{2}"		,COLON,	PRNBits				,CRLF		));
			buf.Append(string.Format("PRN Terminator{0}{1}{2}"	,COLON,	PRNTerminator	    ,CRLF		));
			buf.Append(CRLF);

			buf.Append(string.Format("Print Destination{0}{1}{2}"	,COLON,	PrintDestination	,CRLF		));
			buf.Append(string.Format("Stream{0}{1}{2}"				,COLON,	Stream				,CRLF		));
			buf.Append(string.Format("Stream Delay{0}{1}{2}"		,COLON,	StreamDelay		    ,CRLF		));
			buf.Append(string.Format("Protect{0}{1}{2}"				,COLON,	Protect				,CRLF		));

			return buf.ToString();
		}

		#endregion

		/// <summary>
		/// Loads data members from a dictionary variable.
		/// </summary>
		/// <param name="dicConfig"></param>
		public override bool Load(ListDictionary dicConfig)
		{
			// The method returns false only when the dictionary is null. Otherwise it returns
			// true, whatever each key lookup finds.
			bool bConfigLoadOK = false;
			if (dicConfig != null)
			{
				// Bits and terminator use the same lists for both ports, because the EDP and
				// printer settings take the same value sets.
				LoadParmValueArray(dicConfig, m_edpBaudRates , EDP_BAUD			, m_EDPBaud	  );
				LoadParmValueArray(dicConfig, m_Bits		  , EDP_BITS		, m_EDPBits	  );
				LoadParmValueArray(dicConfig, m_Terms		  , EDP_TERMIN	    , m_EDPTerm	  );
				LoadParmValueArray(dicConfig, m_echoList	  , EDP_ECHO		, m_EDPEcho	  );
				LoadParmValueArray(dicConfig, m_printerBaudRates, PRN_BAUD		, m_PRNBaud	  );
				LoadParmValueArray(dicConfig, m_Bits		  , PRN_BITS		, m_PRNBits	  );
				LoadParmValueArray(dicConfig, m_Terms		  , PRN_TERMIN		, m_PRNTerm	  );
				LoadParmValueArray(dicConfig, m_Streams		  , STREAM			, m_Stream	  );
				LoadParmValueArray(dicConfig, m_PrintDests	  , PRNDEST	 	, m_PrtDest	  );
				LoadParmValueArray(dicConfig, m_StreamDelays   , STMDLY			, m_StreamDelay );
				LoadParmValueArray(dicConfig, m_Protects	  , PROTECT 		, m_Protect	  );
				// Values loaded from a saved configuration count as unchanged.
				MarkAsNotDirty();
				bConfigLoadOK = true;
			}
			return bConfigLoadOK  ;
		}

        /// <summary>
        /// Populate the CommData object with data from the indicator
        /// </summary>
        /// <param name="IndicatorComm">A connection to the indicator</param>
        /// <returns></returns>
        public override bool GetFromIndicator(IIndicatorComm IndicatorComm)
        {
            // The same keys are read from the live indicator, here without a lookup list.
            LoadParmValueArray(IndicatorComm, EDP_BAUD   , m_EDPBaud    );
            LoadParmValueArray(IndicatorComm, EDP_BITS   , m_EDPBits    );
            LoadParmValueArray(IndicatorComm, EDP_TERMIN , m_EDPTerm    );
            LoadParmValueArray(IndicatorComm, EDP_ECHO   , m_EDPEcho    );
            LoadParmValueArray(IndicatorComm, PRN_BAUD   , m_PRNBaud    );
            LoadParmValueArray(IndicatorComm, PRN_BITS   , m_PRNBits    );
            LoadParmValueArray(IndicatorComm, PRN_TERMIN , m_PRNTerm    );
            LoadParmValueArray(IndicatorComm, STREAM     , m_Stream     );
            LoadParmValueArray(IndicatorComm, PRNDEST    , m_PrtDest    );
            LoadParmValueArray(IndicatorComm, STMDLY     , m_StreamDelay);
            LoadParmValueArray(IndicatorComm, PROTECT    , m_Protect    );

            // Unlike Load, this leaves the object dirty, and it returns true whatever the reads
            // produced.
            MarkAsDirty();
            return true;
        }

		/// <summary>
		/// Update the indicator with the data from the CommData object.
		/// </summary>
		/// <param name="IndicatorComm">The connection to the indicator.</param>
		/// <param name="callbackFunc">The callback function to call in the event of an error.</param>
		/// <returns>Success or failure.</returns>
		public override bool SendToIndicator(IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc)
		{
			// The whole configuration is rebuilt from the user slots and sent line by line.
			string cmdStr = GetConfigData();
			return TransmitParameters(IndicatorComm, callbackFunc, cmdStr);
		}


        /// <summary>
        /// Transmit the data to the indicator.
        /// </summary>
        /// <param name="IndicatorComm">A connection to the indicator</param>
        /// <param name="callbackFunc">The function to call on error</param>
        /// <param name="configLines">All the configuration data to send</param>
        /// <returns>True on success, false on failure</returns>
        protected override bool TransmitParameters(IIndicatorComm IndicatorComm,
            DownloadErrorHandlerCallback callbackFunc, 
            string configLines)
        {
            //  Assuming CR LF are the record separators
            const char stringSep = '\r';
            const char resultSep = '\n';
            
            configLines.Replace(resultSep, stringSep);
            // Splitting on CR turns "A=1\r\nB=2\r\n" into "A=1", "\nB=2" and "\n". Trim below
            // removes the leading LF from each piece.
            string[] parms = configLines.Split(new char[] { stringSep });
            // The loop stops before the last piece. That piece is whatever follows the final CR,
            // which is only the trailing LF when the text ends in CRLF.
            for (int length = 0; length < parms.GetUpperBound(0); length++)
            {
                string parm = parms[length].Trim();
                if (parm.Length > 0)
                {
                    // An EDP baud line needs special handling on a serial connection, because
                    // after it the indicator and the local port must use the same rate.
                    if (parm.StartsWith(EDP_BAUD))
                    {
                        // This handling is skipped when the connection's CommType is the TCP one,
                        // because there is no local serial port to reconfigure.
                        if (IndicatorComm.CommType!= "IndicatorCommunicationsTCP")
                        {
                            try
                            {
                                JalvaNiaClass comPort = IndicatorComm.GetCommunicationsObject() as JalvaNiaClass;
                                if (comPort != null)
                                {
                                    // The port Settings string is comma separated. Positions 1 and
                                    // 2 are written back in the same order below, and the last
                                    // field is always set to 1.
                                    string[] commArgs = comPort.Settings.Split(',');
                                    string baud = commArgs[0];
                                    string dataBits = commArgs[1];
                                    string parity = commArgs[2];
                                    // The port's current baud text is compared with the
                                    // human-readable EDPBaud. The port is touched only when they
                                    // differ.
                                    if (baud != EDPBaud)
                                    {
                                        // The line goes out while the port still uses the old
                                        // settings. Only then is the port closed, given the new
                                        // baud and reopened, and the line is sent again through
                                        // SendCommand.
                                        IndicatorComm.SendRawCommand(parm + "\r\n", false,true,400);
                                        comPort.PortOpen = false;
                                        comPort.Settings = string.Format("{0},{1},{2},1", EDPBaud, dataBits, parity);
                                        comPort.PortOpen = true;
                                        // If the callback returns true after a failed send, the
                                        // whole download stops and returns false. If it returns
                                        // false, the loop goes on.
                                        if( !IndicatorComm.SendCommand(parm) )
                                        {
                                            if (callbackFunc.Invoke(parm))
                                                return false;
                                        }
                                    }
                                }
                            }
                            catch { }
                        }
                    }
                    else if (parm.StartsWith(EDP_BITS))
                    {
                        if( IndicatorComm.CommType!= "IndicatorCommunicationsTCP")
                        {
                            try
                            {
                                JalvaNiaClass comPort = IndicatorComm.GetCommunicationsObject() as JalvaNiaClass;
                                if (comPort != null)
                                {
                                    string[] commArgs = comPort.Settings.Split(',');
                                    string baud = commArgs[0];
                                    string parity = commArgs[1];
                                    string dataBits = commArgs[2];
                                    // The port is reconfigured only when its current parity and
                                    // data bits do not match the user EDPBits setting.
                                    if( ! DataBitsParityCheck(parity,dataBits) )
                                    {
                                        IndicatorComm.SendRawCommand(parm + "\r\n", false,true);
                                        comPort.PortOpen = false;
                                        // For "8NONE", Substring(1,1) gives "N" for position 1 and
                                        // Substring(0,1) gives "8" for position 2, so a port at
                                        // "9600,E,7,1" becomes "9600,N,8,1".
                                        comPort.Settings = string.Format("{0},{1},{2},1", baud, m_EDPBits[USRINDEX].Substring(1,1),  m_EDPBits[USRINDEX].Substring(0,1));
                                        comPort.PortOpen = true;
                                        if (!IndicatorComm.SendCommand(parm))
                                        {
                                            if (callbackFunc.Invoke(parm))
                                                return false;
                                        }
                                    }
                                }
                            }
                            catch { }
                        }
                    }
                    // Every non-empty line reaches this send, including EDP lines that were
                    // already sent during port reconfiguration.
                    if (!IndicatorComm.SendCommand(parm))
                    {
                        if (callbackFunc.Invoke(parm))
                            return false;
                    }
                }
                // Pumping window messages between lines keeps the UI responsive while a long
                // download runs.
                Application.DoEvents();
            }
            return true;
        }

        private bool DataBitsParityCheck(string parity, string dataBits)
        {
            // Three codes are recognised. For example, "7EVEN" matches parity "e" or "E" with data
            // bits "7", because the parity is upper-cased before the comparison.
            if (m_EDPBits[USRINDEX] == "8NONE")
                return ((parity.ToUpper() == "N") && (dataBits == "8") ? true : false);

            else if (m_EDPBits[USRINDEX] == "7EVEN")
                return ((parity.ToUpper() == "E") && (dataBits == "7") ? true : false);

            else if (m_EDPBits[USRINDEX] == "7ODD")
                return ((parity.ToUpper() == "O") && (dataBits == "7") ? true : false);

            // Any other code returns false, so an unrecognised EDPBits value always leads to
            // reconfiguring the port.
            return false;
        }




		/// <summary>
		/// Property accessors.
		/// </summary>
		/// 
		public string EDPBaud
		{
			get
			{
				// The getter translates the stored machine-readable value into its human-readable
				// form through the EDP baud list.
				return m_edpBaudRates.GetHumanReadable(m_EDPBaud[USRINDEX]);
			}
			set
			{
				// An empty result from GetMachineReadable means the text is not in the list. In
				// that case the setter throws and leaves the stored value and the dirty flag
				// unchanged.
				string s = m_edpBaudRates.GetMachineReadable(value);
				if (s.Length > 0)
				{
					m_EDPBaud	 [USRINDEX] = s;
					MarkAsDirty();
				}
				else 
                    throw new ArgumentOutOfRangeException("Value out of range");
			}
		}
        /// <summary>
        /// These lists are exposed so callers can show the allowed choices. Values passed to the
        /// setters must match entries in them.
        /// </summary>
        public TextList EDPBaudRates
        {
            get
            {
                return m_edpBaudRates;
            }
        }
        public TextList PRNBaudRates
        {
            get
            {
                return m_printerBaudRates;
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
				// EDP bits and printer bits are both checked against the same m_Bits list.
				string s = m_Bits.GetMachineReadable(value);
				if (s.Length > 0)
				{
					m_EDPBits	 [USRINDEX] = s;
					MarkAsDirty();
				}
				else 
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}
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
				return m_Terms.GetHumanReadable(m_EDPTerm[USRINDEX]);
			}
			set
			{
				// Both ports' terminators share m_Terms, so any value accepted here is also
				// accepted by PRNTerminator.
				string s = m_Terms.GetMachineReadable(value);
				if (s.Length > 0)
				{
					m_EDPTerm [USRINDEX] = s;
					MarkAsDirty();
				}
				else 
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}
		public TextList Terminators
		{
			get
			{
				return m_Terms;
			}
		}



		public string PRNBaud
		{
			get 
			{
                // The printer baud uses its own list, separate from the EDP baud list, so the two
                // ports can allow different rates.
                return m_printerBaudRates.GetHumanReadable(m_PRNBaud[USRINDEX]);
			}
			set
			{
                string s = m_printerBaudRates.GetMachineReadable(value);
				if (s.Length > 0)
				{	
					m_PRNBaud	 [USRINDEX] = s;
					MarkAsDirty();
				}
				else 
					throw new ArgumentOutOfRangeException("Value out of range");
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
				// PRNBits only stores the value. Unlike EDP bits, TransmitParameters never
				// reconfigures the local port for it.
				string s = m_Bits.GetMachineReadable(value);
				if (s.Length > 0)
				{	
					m_PRNBits	 [USRINDEX] = s;
					MarkAsDirty();
				}
				else 
					throw new ArgumentOutOfRangeException("Value out of range");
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
				string s = m_Terms.GetMachineReadable(value);
				if (s.Length > 0)
				{	
					m_PRNTerm  [USRINDEX] = s;
					MarkAsDirty();
				}
				else 
					throw new ArgumentOutOfRangeException("Value out of range");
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

				// The same rule applies as for the other setters: only values found in the Streams
				// list are accepted.
				string s = m_Streams.GetMachineReadable(value);
				if (s.Length > 0)
				{	
					m_Stream	 [USRINDEX] = s;
					MarkAsDirty();
				}
				else 
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}
		public TextList Streams
		{
			get
			{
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
				// The print destination is translated through m_PrintDests. Any text not in that
				// list throws before anything is stored.
				string s = m_PrintDests.GetMachineReadable(value);
				if (s.Length > 0)
				{	
					m_PrtDest		 [USRINDEX] = s;
					MarkAsDirty();
				}
				else 
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}
		public TextList PrintDestinations
		{
			get
			{
				return m_PrintDests;
			}
		}






		public string StreamDelay
		{
			get 
			{
				return m_StreamDelays.GetHumanReadable(m_StreamDelay[USRINDEX]);
			}
			set
			{
				// The stream delay is stored as its machine-readable code, and the human-readable
				// form is produced only when the getter is read.
				string s = m_StreamDelays.GetMachineReadable(value);
				if (s.Length > 0)
				{	
					m_StreamDelay [USRINDEX] = s;
					MarkAsDirty();
				}
				else 
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}
		public TextList StreamDelays
		{
			get
			{
				return m_StreamDelays;
			}
		}





		public string  Protect
		{
			get 
			{
				return m_Protects.GetHumanReadable(m_Protect[USRINDEX]);
			}
			set
			{
				// The protect setting is checked against m_Protects and is sent as the PROTECT
				// line in GetConfigData.
				string s = m_Protects.GetMachineReadable(value);
				if (s.Length > 0)
				{	
					m_Protect		 [USRINDEX] = s;
					MarkAsDirty();
				}
				else 
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}
		public TextList Protects
		{
			get
			{
				return m_Protects;
			}
		}

		public TextList EDPEchoList
		{
			get
			{
				return m_echoList;
			}
		}

		public string EDPEcho
		{
			get 
			{
				// The echo value is read through its own list, which is built from the EDP_ECHO
				// key.
				return m_echoList.GetHumanReadable(m_EDPEcho[USRINDEX]);
			}
			set
			{
				string s = m_echoList.GetMachineReadable(value);
				if (s.Length > 0)
				{
					m_EDPEcho [USRINDEX] = s;
					MarkAsDirty();
				}
				else 
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}
	}
}
