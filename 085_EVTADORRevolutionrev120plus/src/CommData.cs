/*
 * Holds the indicator's communication-port settings and moves them between an XML dataset, a saved
 * config dictionary, the live indicator and a printout. Each setting lives in a two-slot array:
 * the DEFINDEX slot holds the default and the USRINDEX slot holds the working value. String
 * settings are stored in machine-readable form and converted through a static TextList built from
 * the dataset. One instance is shared through Create until Dispose clears it. Sending builds
 * key=value lines with GetConfigData and hands them to TransmitParameters, which re-opens a serial
 * link when the EDP baud or bits line changes the port settings.
 */
using System;
using System.Collections.Specialized;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Diagnostics;
using System.Globalization;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev120plus
{
	public sealed class CommData : IndicatorChildBase, IReloadDefaults, IChildPrint, IDisposable
	{
		#region member variables

		/// <summary>
		/// Upper bound for EDPAddress, inclusive, so the accepted range is 0 through 255 and 256
		/// throws.
		/// </summary>
		private const int MAX_485ADDRESS = 255;

		/// <summary>
		/// The TextList fields are static, so every instance shares them, and each constructor call
		/// rebuilds them through LoadLists.
		/// </summary>
		private static TextList m_printerBaudRateList;

		private static TextList m_edpBaudRateList;

		private static TextList m_bitsList;

		private static TextList m_terminationList;

		private static TextList m_streamList;

		private static TextList m_printDestinationList;

		private static TextList m_streamDelayList;

		private static TextList m_echoList;

		private static TextList m_languageList;

		private static TextList m_cinstrList;

		private static TextList m_monbatList;

		/// <summary>
		/// Shared instance handed out by Create; Dispose sets it back to null.
		/// </summary>
		private static CommData m_singletonInstance;

		#endregion

		#region member constants

		/// <summary>
		/// XPath of the dataset node passed to the base class, which resolves the default and list
		/// values read below.
		/// </summary>
		private const string XPATH =		"//Revolution/Indicator/Dataset[@type='CommPort']";
        private const string EDP_BAUD =      "EDP.BAUD";
		private const string EDP_BITS =      "EDP.BITS";
		private const string EDP_TERMIN =	"EDP.TERMIN";
		private const string EDP_ECHO =		"EDP.ECHO";
		private const string EDP_ADDRESS =	"EDP.ADDRESS";

		private const string PRN_BAUD =     "PRN.BAUD";
		private const string PRN_BITS =     "PRN.BITS";
		private const string PRN_TERMIN =	"PRN.TERMIN";
		private const string PRN_LANGUAGE =	"PRN.LNGUGE";

        private const string STREAM =		"STREAM";
		private const string PRNDEST =		"PRNDEST";
		private const string STMDLY =		"STMDLY";

		private const string CINSTR =		"CINSTR";
		private const string MONBAT =		"MONBAT";
		#endregion
		
		#region member arrays

		/// <summary>
		/// Each two-element array pairs a DEFINDEX slot (default) with a USRINDEX slot (working
		/// value). The string arrays hold machine-readable codes, not the text shown to users.
		/// </summary>
		private string[] m_EDPBaud = new string[2];
		private string[] m_EDPBits = new string[2];
		private string[] m_EDPTerm = new string[2];
		private string[] m_EDPEcho = new string[2];
		/// <summary>
		/// The address is kept as a plain integer with no TextList mapping, unlike the other
		/// settings.
		/// </summary>
		private int[] m_EDPAddress = new int[2];

		private string[] m_PRNBaud = new string[2];
		private string[] m_PRNBits = new string[2];
		private string[] m_PRNTerm = new string[2];
		private string[] m_PRNLanguage = new string[2];

		private string[] m_printDestination = new string[2];
		private string[] m_stream = new string[2];
		private string[] m_streamDelay = new string[2];

		private string[] m_cinstr = new string[2];
		private string[] m_monbat = new string[2];
		
		#endregion


		#region Constructors

		/// <summary>
		/// Private so that instances come only from Create. The lists are built after the base
		/// constructor has run.
		/// </summary>
		private CommData(XmlDocument xmlDoc, IIndicator indicator) : base(xmlDoc, XPATH, indicator)
		{
			LoadLists();
		}

		/// <summary>
		/// Only the first call builds an instance. Later calls return that same object and ignore
		/// their arguments until Dispose clears the field.
		/// </summary>
		public static CommData Create(XmlDocument xmlDoc, IIndicator indicator)
		{
			if (m_singletonInstance == null)
			{
				m_singletonInstance = new CommData(xmlDoc, indicator);
			}

			return m_singletonInstance;
		}

		#endregion


		#region IDispose

		/// <summary>
		/// Only drops the shared reference so the next Create builds a fresh instance. It holds
		/// nothing else to release.
		/// </summary>
		public void Dispose()
		{
			m_singletonInstance = null;
		}

		#endregion


		#region Overrides

		protected internal override string ObjectName()
		{
			return "Comm Port Data";
		}

		// no children of our own
		protected override void CreateMyChildren(XmlDocument xmlDoc)
		{ }

		/// <summary>
		/// Fills every DEFINDEX slot from the dataset, copies the defaults into the working slots,
		/// then clears the dirty flag that ReloadDefaults set. If any step throws, for example when
		/// the address default is not numeric, the remaining fields stay unloaded and the error
		/// goes only to the trace output.
		/// </summary>
		protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
		
		{
			try
			{
				// load all the default values from the indicator data xml
				m_EDPBaud[DEFINDEX] = GetDefaultValue(EDP_BAUD);
				m_EDPBits[DEFINDEX] = GetDefaultValue(EDP_BITS);
				m_EDPTerm[DEFINDEX] = GetDefaultValue(EDP_TERMIN);
                m_EDPEcho[DEFINDEX] = GetDefaultValue(EDP_ECHO);
				// Parsed with the invariant culture so the number reads the same on every machine
				// locale.
				m_EDPAddress[DEFINDEX] = Convert.ToInt32(GetDefaultValue(EDP_ADDRESS), CultureInfo.InvariantCulture);

				m_PRNBaud[DEFINDEX] = GetDefaultValue(PRN_BAUD);
				m_PRNBits[DEFINDEX] = GetDefaultValue(PRN_BITS);
				m_PRNTerm[DEFINDEX] = GetDefaultValue(PRN_TERMIN);
                m_PRNLanguage[DEFINDEX] = GetDefaultValue(PRN_LANGUAGE);

				m_stream[DEFINDEX] = GetDefaultValue(STREAM);
				m_printDestination[DEFINDEX] = GetDefaultValue(PRNDEST);
				m_streamDelay[DEFINDEX] = GetDefaultValue(STMDLY);

				m_cinstr[DEFINDEX] = GetDefaultValue(CINSTR);
				m_monbat[DEFINDEX] = GetDefaultValue(MONBAT);

				// load our template to usr from defaults
				((IReloadDefaults) this).ReloadDefaults();

				MarkAsNotDirty();
			}
			catch(Exception ex)
			{
                Trace.WriteLine(ex.ToString());
			}
		}

		/// <summary>
		/// Builds each lookup list from a pair of parallel value sets: GetHRValue gives the
		/// human-readable side and GetMRValue the machine-readable side. The PRN bits and
		/// terminator settings reuse the EDP bits and terminator lists.
		/// </summary>
		private void LoadLists() 
		{
			try
			{
				m_edpBaudRateList =  new TextList(GetHRValue(EDP_BAUD), GetMRValue(EDP_BAUD));
				m_printerBaudRateList =  new TextList(GetHRValue(PRN_BAUD), GetMRValue(PRN_BAUD));

				m_bitsList =  new TextList(GetHRValue(EDP_BITS), GetMRValue(EDP_BITS));
				m_terminationList =  new TextList(GetHRValue(EDP_TERMIN), GetMRValue(EDP_TERMIN));

				m_streamList =  new TextList(GetHRValue(STREAM), GetMRValue(STREAM));
				m_printDestinationList =  new TextList(GetHRValue(PRNDEST), GetMRValue(PRNDEST));
				m_streamDelayList =  new TextList(GetHRValue(STMDLY), GetMRValue(STMDLY));

				m_echoList = new TextList(GetHRValue(EDP_ECHO), GetMRValue(EDP_ECHO));
                m_languageList = new TextList(GetHRValue(PRN_LANGUAGE), GetMRValue(PRN_LANGUAGE));
				m_cinstrList = new TextList(GetHRValue(CINSTR), GetMRValue(CINSTR));
				m_monbatList = new TextList(GetHRValue(MONBAT), GetMRValue(MONBAT));
			}
			catch(Exception ex)
			{
                Trace.WriteLine(ex.ToString());
			}
		}

		/// <summary>
		/// The order matters to TransmitParameters. Printer and stream lines go first and the EDP
		/// baud and bits lines last among the port settings, so the link changes as late as
		/// possible. EDP address is not written.
		/// </summary>
		protected internal override string GetConfigData()
		{
			// Each setting becomes one KEY=value line ending in CR LF, using the machine-readable
			// working value.
			StringBuilder sb = new StringBuilder(MaxDataLength);

			sb.Append(PRN_BAUD + "=" + m_PRNBaud[USRINDEX] + "\r\n");
			sb.Append(PRN_BITS + "=" + m_PRNBits[USRINDEX] + "\r\n");
			sb.Append(PRN_TERMIN + "=" + m_PRNTerm[USRINDEX] + "\r\n");
			sb.Append(STREAM + "=" + m_stream[USRINDEX] + "\r\n");
			sb.Append(PRNDEST + "=" + m_printDestination[USRINDEX] + "\r\n");
			sb.Append(STMDLY + "=" + m_streamDelay[USRINDEX] + "\r\n");

			sb.Append(EDP_TERMIN + "=" + m_EDPTerm[USRINDEX] + "\r\n");
			sb.Append(EDP_ECHO + "=" + m_EDPEcho[USRINDEX] + "\r\n");
			sb.Append(EDP_BAUD + "=" + m_EDPBaud[USRINDEX] + "\r\n");
			sb.Append(EDP_BITS + "=" + m_EDPBits[USRINDEX] + "\r\n");

			sb.Append(PRN_LANGUAGE + "=" + m_PRNLanguage[USRINDEX] + "\r\n");
			sb.Append(CINSTR + "=" + m_cinstr[USRINDEX] + "\r\n");
			sb.Append(MONBAT + "=" + m_monbat[USRINDEX] + "\r\n");

			return sb.ToString();

		}

		/// <summary>
		/// Copies every DEFINDEX slot into its USRINDEX slot and marks the object dirty, so
		/// reverted values count as unsaved changes.
		/// </summary>
		void IReloadDefaults.ReloadDefaults()
		{
			m_EDPBaud[USRINDEX] = m_EDPBaud[DEFINDEX];
			m_EDPBits[USRINDEX] = m_EDPBits[DEFINDEX];
			m_EDPTerm[USRINDEX] = m_EDPTerm[DEFINDEX];
			m_EDPEcho[USRINDEX] = m_EDPEcho[DEFINDEX];
			m_EDPAddress[USRINDEX] = m_EDPAddress[DEFINDEX];

			m_PRNBaud[USRINDEX] = m_PRNBaud[DEFINDEX];
			m_PRNBits[USRINDEX] = m_PRNBits[DEFINDEX];
			m_PRNTerm[USRINDEX] = m_PRNTerm[DEFINDEX];

			m_stream[USRINDEX] = m_stream[DEFINDEX];
			m_printDestination[USRINDEX] = m_printDestination[DEFINDEX];
			m_streamDelay[USRINDEX] = m_streamDelay[DEFINDEX];

			m_PRNLanguage[USRINDEX] = m_PRNLanguage[DEFINDEX];
			m_cinstr[USRINDEX] = m_cinstr[DEFINDEX];
			m_monbat[USRINDEX] = m_monbat[DEFINDEX];

			MarkAsDirty();
		}

		// IChildPrint implementation
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			// Uses the property getters, so the printout shows the human-readable text rather than
			// the stored codes. EDP address is not printed.
			StringBuilder sb = new StringBuilder(MaxPrintLength);

			sb.Append(pc.SectionToken + "Communications\r\n");
			sb.Append(pc.ElementToken + "Communications\r\n");
			sb.Append("EDP Baud: " + this.EDPBaud + "\r\n");
			sb.Append("EDP Bits: " + this.EDPBits + "\r\n");
			sb.Append("EDP Terminator: " + this.EDPTerminator + "\r\n");
			sb.Append("EDP Echo: " + this.EDPEcho + "\r\n");
			sb.Append("\r\n");

			sb.Append("PRN Baud: " + this.PRNBaud + "\r\n");
			sb.Append("PRN Bits: " + this.PRNBits + "\r\n");
			sb.Append("PRN Terminator: " + this.PRNTerminator + "\r\n");
			sb.Append("\r\n");

			sb.Append("Print Destination: " + this.PrintDestination + "\r\n");
			sb.Append("Stream: " + this.Stream + "\r\n");
			sb.Append("Stream Delay: " + this.StreamDelay + "\r\n");
			sb.Append("Printer Ticket Language: " + this.PrinterLanguage + "\r\n");
			sb.Append("Cinstr: " + this.Cinstr + "\r\n");
			sb.Append("Monbat: " + this.MonBat + "\r\n");

			return sb.ToString();
		}


		/// <summary>
		/// Returns false and leaves all values untouched when the dictionary is null. Otherwise it
		/// loads each key through its TextList, or through no list for the numeric address, and
		/// marks the data as saved.
		/// </summary>
		public override bool Load(ListDictionary dicConfig)
		{
			bool success = false;

			if (dicConfig != null)
			{
                LoadParmValueArray(dicConfig, m_edpBaudRateList, EDP_BAUD, m_EDPBaud);
				LoadParmValueArray(dicConfig, m_bitsList, EDP_BITS, m_EDPBits);
				LoadParmValueArray(dicConfig, m_terminationList, EDP_TERMIN, m_EDPTerm);
				LoadParmValueArray(dicConfig, m_echoList, EDP_ECHO, m_EDPEcho);
				// A null list is passed here because the address is numeric and has no text
				// mapping.
				LoadParmValueArray(dicConfig, null, EDP_ADDRESS, m_EDPAddress);

				LoadParmValueArray(dicConfig, m_printerBaudRateList, PRN_BAUD, m_PRNBaud);
				LoadParmValueArray(dicConfig, m_bitsList, PRN_BITS, m_PRNBits);
				LoadParmValueArray(dicConfig, m_terminationList, PRN_TERMIN, m_PRNTerm);

				LoadParmValueArray(dicConfig, m_streamList, STREAM, m_stream);
				LoadParmValueArray(dicConfig, m_printDestinationList, PRNDEST, m_printDestination);
				LoadParmValueArray(dicConfig, m_streamDelayList, STMDLY, m_streamDelay);

				LoadParmValueArray(dicConfig, m_languageList, PRN_LANGUAGE, m_PRNLanguage);
				LoadParmValueArray(dicConfig, m_cinstrList, CINSTR, m_cinstr);
				LoadParmValueArray(dicConfig, m_monbatList, MONBAT, m_monbat);

				MarkAsNotDirty();
				success = true;
			}

			return success;
		}


		/// <summary>
		/// Reads each setting back from the connected indicator and marks the object dirty. It
		/// always returns true, whatever the individual reads did.
		/// </summary>
		public override bool GetFromIndicator(IIndicatorComm IndicatorComm)
		{
			bool success = true;

			LoadParmValueArray(IndicatorComm, EDP_BAUD, m_EDPBaud);
			LoadParmValueArray(IndicatorComm, EDP_BITS, m_EDPBits);
			LoadParmValueArray(IndicatorComm, EDP_TERMIN, m_EDPTerm);
			LoadParmValueArray(IndicatorComm, EDP_ECHO, m_EDPEcho);
			LoadParmValueArray(IndicatorComm, EDP_ADDRESS, m_EDPAddress);

			LoadParmValueArray(IndicatorComm, PRN_BAUD, m_PRNBaud);
			LoadParmValueArray(IndicatorComm, PRN_BITS, m_PRNBits);
			LoadParmValueArray(IndicatorComm, PRN_TERMIN, m_PRNTerm);

			LoadParmValueArray(IndicatorComm, STREAM, m_stream);
			LoadParmValueArray(IndicatorComm, PRNDEST, m_printDestination);
			LoadParmValueArray(IndicatorComm, STMDLY, m_streamDelay);

			LoadParmValueArray(IndicatorComm, PRN_LANGUAGE, m_PRNLanguage);
			LoadParmValueArray(IndicatorComm, CINSTR, m_cinstr);
			LoadParmValueArray(IndicatorComm, MONBAT, m_monbat);

			MarkAsDirty();

			return success;
		}


		public override bool SendToIndicator(IIndicatorComm IndicatorComm,
                DownloadErrorHandlerCallback callbackFunc)
		{
			string configLines = this.GetConfigData();
			return this.TransmitParameters(IndicatorComm, callbackFunc, configLines);	
		}


		/// <summary>
		/// Sends the lines one at a time and stops early only when a send fails and callbackFunc
		/// returns true. When the EDP baud or bits line changes settings on a non-TCP link, the
		/// local serial port is reconfigured to match before the line is confirmed.
		/// </summary>
		protected override bool TransmitParameters(IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc, string configLines)
		{
			char CR = (char) 13;
			char LF = (char) 10;

			configLines.Replace(LF, CR);
			// Splitting on CR leaves each later piece starting with the LF of the line before it,
			// which Trim strips. The final piece is only the trailing LF, so the loop stops one
			// short of the upper bound.
			string[] lines = configLines.Split(new char[]{CR});

			for (int i = 0; i <= lines.GetUpperBound(0) -1 ; i++)
			{
				string line = lines[i].Trim();
				if (line.Length > 0)
				{
					if (line.StartsWith(EDP_BAUD))
					{
						// TCP connections have no local serial settings, so a baud change needs no
						// port switch there.
						if (IndicatorComm.CommType != "IndicatorCommunicationsTCP")
						{
							try
							{
								ObdeRex.JalvaNiaClass ser = (ObdeRex.JalvaNiaClass)IndicatorComm.GetCommunicationsObject();
								string[] eSettings = ser.Settings.Split(',');
								string baudRate = eSettings[0];
								string dataBits = eSettings[1];
								string parity = eSettings[2];
								// This compares the port's current baud text against the
								// human-readable working value. The switch runs only when they
								// differ.
								if (baudRate != this.EDPBaud)
								{
                                    // The line first goes out raw at the old rate, with an
                                    // explicit CR LF. After that, the port is closed, given the
                                    // new baud with the current data bits and parity and one stop
                                    // bit, and reopened. The line is then sent again as a normal
                                    // command at the new rate to confirm it.
                                    IndicatorComm.SendRawCommand(line + CR + LF, false, true, 400);
									ser.PortOpen = false;
									ser.Settings = this.EDPBaud+ ","+ dataBits+ "," + parity+ ",1";
									ser.PortOpen = true;
									if (!(IndicatorComm.SendCommand(line)))
									{
										if (callbackFunc(line))
										{
											return false;					
										}
									}
								}
							}
							catch{}
						}
					}
					else if (line.StartsWith(EDP_BITS))
					{
						if (IndicatorComm.CommType != "IndicatorCommunicationsTCP")
						{
							try
							{
								ObdeRex.JalvaNiaClass ser = (ObdeRex.JalvaNiaClass)IndicatorComm.GetCommunicationsObject();
								string[] eSettings = ser.Settings.Split(',');
								string baudRate = eSettings[0];
								string parity = eSettings[1];
								string dataBits = eSettings[2];

								// The port is switched only when its current parity and data bits
								// do not already match the stored EDP bits code.
								if (!this.DataBitsParityCheck(parity, dataBits))
								{
									IndicatorComm.SendRawCommand(line + CR + LF, false, true);
									ser.PortOpen = false;
									// The stored code is split into digit and letter. For example,
									// "7EVEN" gives Substring(1,1) = "E" and Substring(0,1) = "7",
									// so a 9600 port becomes "9600,E,7,1".
									ser.Settings = baudRate + "," + this.m_EDPBits[USRINDEX].Substring(1,1) + "," + this.m_EDPBits[USRINDEX].Substring(0,1) + ",1";
									ser.PortOpen = true;
									if (!(IndicatorComm.SendCommand(line)))
									{
										if (callbackFunc(line))
										{
											return false;					
										}
									}
								}
							}
							catch{}
						}
					}
					// Every non-empty line goes out here, including the EDP baud and bits lines
					// already handled above.
					if (!(IndicatorComm.SendCommand(line)))
					{
						if (callbackFunc(line))
						{
							return false;
						}
					}
				}
				// Lets the form process pending window messages between lines so the UI stays
				// responsive during a long download.
				Application.DoEvents();
			}
			return true;
		}

		/// <summary>
		/// Returns true when the port's parity letter, compared case-insensitively, and its
		/// data-bit count already fit the stored EDP bits code. For example, "8NONE" with "n" and
		/// "8" gives true. A code outside the four known values always gives false, which forces a
		/// port switch.
		/// </summary>
		private bool DataBitsParityCheck(string parity, string dataBits)
		{
			if (this.m_EDPBits[USRINDEX] ==  "8NONE")
			{
				return (parity.ToUpper() == "N" && dataBits == "8");
			}
			else if (this.m_EDPBits[USRINDEX] == "7EVEN")
			{
				return (parity.ToUpper() == "E" && dataBits == "7");
			}
			else if (this.m_EDPBits[USRINDEX] == "7ODD")
			{
				return (parity.ToUpper() == "O" && dataBits == "7");
			}
			else
			{
				return (this.m_EDPBits[USRINDEX] == "7SPACE" && (parity.ToUpper() == "S" && dataBits == "7"));
			}
		}
		#endregion	Overrides



		#region properties

		/// <summary>
		/// The getter maps the stored code to display text. The setter does the reverse, and an
		/// empty mapping means the text is not in the list, so it throws without changing anything.
		/// The other list-backed properties below follow the same pattern with their own list and
		/// array.
		/// </summary>
		public string EDPBaud
		{
			get { return m_edpBaudRateList.GetHumanReadable(m_EDPBaud[USRINDEX]); }
			set 
			{
				string strTemp = m_edpBaudRateList.GetMachineReadable(value);
				if (strTemp.Length > 0)
				{
					m_EDPBaud[USRINDEX] = strTemp;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		/// <summary>
		/// Exposes the shared lookup list so callers can offer the allowed choices. The other
		/// TextList properties do the same for their settings.
		/// </summary>
		public TextList EDPBaudRates
		{
			get { return m_edpBaudRateList; }
		}


		public TextList PRNBaudRates
		{
			get { return m_printerBaudRateList; }
		}


		public string EDPBits
		{
			get { return m_bitsList.GetHumanReadable(m_EDPBits[USRINDEX]); }
			set 
			{
				string strTemp = m_bitsList.GetMachineReadable(value);
				if (strTemp.Length > 0)
				{
					m_EDPBits[USRINDEX] = strTemp;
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
			get { return m_bitsList; }
		}


		public string EDPTerminator
		{
			get { return m_terminationList.GetHumanReadable(m_EDPTerm[USRINDEX]); }
			set 
			{
				string strTemp = m_terminationList.GetMachineReadable(value);
				if (strTemp.Length > 0)
				{
					m_EDPTerm[USRINDEX] = strTemp;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		public TextList Terminators
		{
			get { return m_terminationList; }
		}


		/// <summary>
		/// Unlike the list-backed settings, this is checked only against the numeric range 0
		/// through MAX_485ADDRESS.
		/// </summary>
		public int EDPAddress
		{
			get { return m_EDPAddress[USRINDEX]; }
			set 
			{
				if (value >= 0 &&  value <= MAX_485ADDRESS)
				{
					m_EDPAddress[USRINDEX] = value;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}


		public string PRNBaud
		{
			get { return m_printerBaudRateList.GetHumanReadable(m_PRNBaud[USRINDEX]); }
			set 
			{
				string strTemp = m_printerBaudRateList.GetMachineReadable(value);
				if (strTemp.Length > 0)
				{
					m_PRNBaud[USRINDEX] = strTemp;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}


		/// <summary>
		/// This setting validates against the same list as EDPBits, so printer and EDP offer
		/// identical choices.
		/// </summary>
		public string PRNBits
		{
			get { return m_bitsList.GetHumanReadable(m_PRNBits[USRINDEX]); }
			set 
			{
				string strTemp = m_bitsList.GetMachineReadable(value);
				if (strTemp.Length > 0)
				{
					m_PRNBits[USRINDEX] = strTemp;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}


		/// <summary>
		/// This setting shares m_terminationList with EDPTerminator.
		/// </summary>
		public string PRNTerminator
		{
			get { return m_terminationList.GetHumanReadable(m_PRNTerm[USRINDEX]); }
			set 
			{
				string strTemp = m_terminationList.GetMachineReadable(value);
				if (strTemp.Length > 0)
				{
					m_PRNTerm[USRINDEX] = strTemp;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}


		public string Stream
		{
			get { return m_streamList.GetHumanReadable(m_stream[USRINDEX]); }
			set 
			{
				string strTemp = m_streamList.GetMachineReadable(value);
				if (strTemp.Length > 0)
				{
					m_stream[USRINDEX] = strTemp;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		public TextList Streams
		{
			get { return m_streamList; }
		}

        public string PrintDestination
		{
			get { return m_printDestinationList.GetHumanReadable(m_printDestination[USRINDEX]); }
			set 
			{
				string strTemp = m_printDestinationList.GetMachineReadable(value);
				if (strTemp.Length > 0)
				{
					m_printDestination[USRINDEX] = strTemp;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		public TextList PrintDestinations
		{
			get { return m_printDestinationList; }
		}


		public string StreamDelay
		{
			get { return m_streamDelayList.GetHumanReadable(m_streamDelay[USRINDEX]); }
			set 
			{
				string strTemp = m_streamDelayList.GetMachineReadable(value);
				if (strTemp.Length > 0)
				{
					m_streamDelay[USRINDEX] = strTemp;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		public TextList StreamDelays
		{
			get { return m_streamDelayList; }
		}


		public TextList EDPEchoList
		{
			get { return m_echoList; }
		}

		public string EDPEcho
		{
			get {return m_echoList.GetHumanReadable(m_EDPEcho[USRINDEX]);}
			set 
			{
				string strTemp = m_echoList.GetMachineReadable(value);
				if (strTemp.Length > 0)
				{
					m_EDPEcho[USRINDEX] = strTemp;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}


		public TextList PrinterLanguageList
		{
			get { return m_languageList; }
		}

		public string PrinterLanguage
		{
			get { return m_languageList.GetHumanReadable(m_PRNLanguage[USRINDEX]); }
			set 
			{
				string strTemp = m_languageList.GetMachineReadable(value);
				if (strTemp.Length > 0)
				{
					m_PRNLanguage[USRINDEX] = strTemp;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}


		public TextList CinstrList
		{
			get { return m_cinstrList; }
		}

		public string Cinstr
		{
			get { return m_cinstrList.GetHumanReadable(m_cinstr[USRINDEX]); }
			set 
			{
				string strTemp = m_cinstrList.GetMachineReadable(value);
				if (strTemp.Length > 0)
				{
					m_cinstr[USRINDEX] = strTemp;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}


		public TextList MonBatList
		{
			get { return m_monbatList; }
		}

		/// <summary>
		/// The last list-backed setting. It follows the same lookup, validate, store and mark-dirty
		/// steps as the others.
		/// </summary>
		public string MonBat
		{
			get { return m_monbatList.GetHumanReadable(m_monbat[USRINDEX]); }
			set 
			{
				string strTemp = m_monbatList.GetMachineReadable(value);
				if (strTemp.Length > 0)
				{
					m_monbat[USRINDEX] = strTemp;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}
		#endregion

	}
}
