/*
 * Holds the serial-port settings for one numbered COM port of an indicator and moves them between
 * factory defaults, a config dictionary, the live indicator and a text command list. Each setting
 * is a two-slot array: LoadFactoryDefaults fills the DEFINDEX slot, and every property,
 * GetConfigData and GetPrintData work on the USRINDEX slot. Choice-type settings are stored in
 * machine-readable form and translated through static TextList tables that all instances share and
 * that are built once on first construction. Each parameter key is prefixed with "COMn.", so port
 * 0 uses keys such as "COM1.BAUD".
 */
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Globalization;
using System.Text;
using System.Xml;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.revqube2
{
	public class CommData : IndicatorChildBase, IReloadDefaults, IChildPrint
	{
		#region Private variables
		/// <summary>
		/// Zero-based port number; BuildCommandHeader and GetPrintData add one to it for display
		/// and key names.
		/// </summary>
		private int				m_comPortNumber; //Remember, [0] and [1] signify index
		/// <summary>
		/// The lists below are static and shared by every CommData, so all ports translate values
		/// through the same tables.
		/// </summary>
		static TextList			m_baudRateList;
		static TextList			m_bitList;
		static TextList			m_terminationList;
		static TextList			m_checksumList;
		static TextList			m_echoList;
		static TextList			m_stopBitList;
		static TextList			m_pollAndStreamChecksumList;
		static TextList			m_responseDelayList;
		/// <summary>
		/// Set only after every list is built, so a failed LoadLists leaves it false and the next
		/// constructor tries again.
		/// </summary>
		static bool				m_haveLoadedLists;
		private const string	XPATH = "//Revolution/Indicator/Dataset[@type='CommPorts']";
		private const int		MAX_EOL_DELAY = 25;
		private const int		MAX_PRE_AND_POST_FIX = 255;
		private const int		MAX_ADDRESS = 253;
		
		/// <summary>
		/// Parameter names; BuildCommandHeader is prepended to each to form the full key, for
		/// example "COM2.TERMIN".
		/// </summary>
		private const string	ADDRESS = "ADDRESS";
		private const string	BAUD = "BAUD";
		private const string	BITS = "BITS";
		private const string	CHECK = "CHECK";
		private const string	ECHO = "ECHO";
		private const string	EOLDLY = "EOLDLY";
		private const string	POLL_CHECK = "P.CHECK";
		private const string	POLL_POSTFIX = "P.POST";
		private const string	POLL_PREFIX = "P.PREF";
		private const string	STOPBITS = "SBITS";
		private const string	STREAM_CHECK = "STRM.CHECK";
		private const string	STREAM_POSTFIX = "STRM.POST";
		private const string	STREAM_PREFIX = "STRM.PREF";
		private const string	TERMIN = "TERMIN";
		private const string	RESPONSE_DELAY = "RSPDLY";
		
		/// <summary>
		/// Each array has two slots: DEFINDEX holds the factory default, USRINDEX holds the current
		/// working value.
		/// </summary>
		private int[]			m_Address	= new int[2];
		private string[]		m_Baud		= new string[2];
		private string[]		m_Bits		= new string[2];
		private string[]		m_Checksum	= new string[2];
		private string[]		m_Echo		= new string[2];
		private int[]			m_EolDelay	= new int[2];
		private string[]		m_PollChecksum = new string[2];
		private int[]			m_PollPostfix = new int[2];
		private int[]			m_PollPrefix = new int[2];
		private string[]		m_StopBits	= new string[2];
		private string[]		m_StreamChecksum = new string[2];
		private int[]			m_StreamPostfix = new int[2];
		private int[]			m_StreamPrefix = new int[2];
		private string[]		m_Term		= new string[2];
		private string[]		m_ResponseDelay = new string[2];
		#endregion
		#region Constructors
		/// <summary>
		/// Passes XPATH to the base so defaults come from the CommPorts dataset; the shared lists
		/// are loaded on first construction only.
		/// </summary>
		public CommData(int CommNumber, XmlDocument xmlDoc, Indicator indicator)
			:base(xmlDoc, XPATH, indicator)
		{
			m_comPortNumber = CommNumber;
			if(!m_haveLoadedLists)
			{
				LoadLists();
			}
		}
		#endregion
		#region Overriden methods
		protected override void CreateMyChildren(XmlDocument xmlDoc)
		{
			//Comm has no children
		}

		/// <summary>
		/// Emits one "COMn.NAME=value" line per parameter, all 15 taken from the USRINDEX slot and
		/// ended with CRLF. For port 0 with address 1 the first line is "COM1.ADDRESS=1". Choice
		/// settings are written in their stored machine-readable form, not the text the properties
		/// return.
		/// </summary>
		protected internal override string GetConfigData(bool savingToFile)
		{
			StringBuilder parmList = new StringBuilder(MaxDataLength);
			parmList.Append(BuildCommandHeader()+ADDRESS + "=" + m_Address[(int)USRINDEX] + "\r\n");
			parmList.Append(BuildCommandHeader()+BAUD + "=" + m_Baud[(int)USRINDEX] + "\r\n");
			parmList.Append(BuildCommandHeader()+BITS + "=" + m_Bits[(int)USRINDEX] + "\r\n");
			parmList.Append(BuildCommandHeader()+CHECK + "=" + m_Checksum[(int)USRINDEX] + "\r\n");
			parmList.Append(BuildCommandHeader()+ECHO + "=" + m_Echo[(int)USRINDEX] + "\r\n");
			parmList.Append(BuildCommandHeader()+EOLDLY + "=" + m_EolDelay[(int)USRINDEX] + "\r\n");
			parmList.Append(BuildCommandHeader()+POLL_CHECK + "=" + m_PollChecksum[(int)USRINDEX] + "\r\n");
			parmList.Append(BuildCommandHeader()+POLL_POSTFIX + "=" + m_PollPostfix[(int)USRINDEX] + "\r\n");
			parmList.Append(BuildCommandHeader()+POLL_PREFIX + "=" + m_PollPrefix[(int)USRINDEX] + "\r\n");
			parmList.Append(BuildCommandHeader()+STOPBITS + "=" + m_StopBits[(int)USRINDEX] + "\r\n");
			parmList.Append(BuildCommandHeader()+STREAM_CHECK + "=" + m_StreamChecksum[(int)USRINDEX] + "\r\n");
			parmList.Append(BuildCommandHeader()+STREAM_POSTFIX + "=" + m_StreamPostfix[(int)USRINDEX] + "\r\n");
			parmList.Append(BuildCommandHeader()+STREAM_PREFIX + "=" + m_StreamPrefix[(int)USRINDEX] + "\r\n");
			parmList.Append(BuildCommandHeader()+TERMIN + "=" + m_Term[(int)USRINDEX] + "\r\n");
			parmList.Append(BuildCommandHeader()+RESPONSE_DELAY + "=" + m_ResponseDelay[USRINDEX] + "\r\n");
			return parmList.ToString();
		}
		
		/// <summary>
		/// Reads each default into the DEFINDEX slot, converting the six numeric ones with the
		/// invariant culture. If a read or conversion throws, the exception is traced and the
		/// remaining fields, the copy to USRINDEX and the dirty reset are all skipped.
		/// </summary>
		protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
		{
			try
			{
				m_Address		[(int)DEFINDEX]	= Convert.ToInt32(GetDefaultValue(ADDRESS), CultureInfo.InvariantCulture);
				m_Baud			[(int)DEFINDEX]	= GetDefaultValue(BAUD);
				m_Bits			[(int)DEFINDEX]	= GetDefaultValue(BITS);
				m_Checksum		[(int)DEFINDEX]	= GetDefaultValue(CHECK);
				m_Echo			[(int)DEFINDEX]	= GetDefaultValue(ECHO);
				m_EolDelay		[(int)DEFINDEX]	= Convert.ToInt32(GetDefaultValue(EOLDLY), CultureInfo.InvariantCulture);
				m_PollChecksum	[(int)DEFINDEX]	= GetDefaultValue(POLL_CHECK);
				m_PollPostfix	[(int)DEFINDEX]	= Convert.ToInt32(GetDefaultValue(POLL_POSTFIX), CultureInfo.InvariantCulture);
				m_PollPrefix	[(int)DEFINDEX]	= Convert.ToInt32(GetDefaultValue(POLL_PREFIX), CultureInfo.InvariantCulture);
				m_StopBits		[(int)DEFINDEX]	= GetDefaultValue(STOPBITS);
				m_StreamChecksum[(int)DEFINDEX]	= GetDefaultValue(STREAM_CHECK);
				m_StreamPostfix	[(int)DEFINDEX]	= Convert.ToInt32(GetDefaultValue(STREAM_POSTFIX), CultureInfo.InvariantCulture);
				m_StreamPrefix	[(int)DEFINDEX]	= Convert.ToInt32(GetDefaultValue(STREAM_PREFIX), CultureInfo.InvariantCulture);
				m_Term			[(int)DEFINDEX]	= GetDefaultValue(TERMIN);
				m_ResponseDelay	[(int)DEFINDEX]	= GetDefaultValue(RESPONSE_DELAY);
			
				// ReloadDefaults copies defaults into the working slot and marks the object dirty.
				// MarkAsNotDirty must come after it, or freshly loaded defaults would count as
				// changes.
				ReloadDefaults();

				MarkAsNotDirty();
			}
			catch(Exception ex)
			{
				Trace.WriteLine(ex.ToString());
			}
		}
		#endregion
		#region Private methods
		/// <summary>
		/// Builds each TextList from the human-readable and machine-readable entries for one
		/// parameter. Poll and stream checksums share the single list built from the P.CHECK
		/// entries.
		/// </summary>
		private void LoadLists()
		{
			try
			{
				m_baudRateList = new TextList(GetHRValue(BAUD), GetMRValue(BAUD));
				m_bitList = new TextList(GetHRValue(BITS), GetMRValue(BITS));
				m_terminationList = new TextList(GetHRValue(TERMIN), GetMRValue(TERMIN));
				m_checksumList = new TextList(GetHRValue(CHECK), GetMRValue(CHECK));
				m_echoList = new TextList(GetHRValue(ECHO), GetMRValue(ECHO));
				m_stopBitList = new TextList(GetHRValue(STOPBITS), GetMRValue(STOPBITS));
				m_pollAndStreamChecksumList = new TextList(GetHRValue(POLL_CHECK), GetMRValue(POLL_CHECK));
				m_responseDelayList = new TextList(GetHRValue( RESPONSE_DELAY ), GetMRValue ( RESPONSE_DELAY ));
				// Reached only when every constructor above succeeded.
				m_haveLoadedLists = true;
			}
			catch(Exception ex)
			{
				Trace.WriteLine(ex.ToString());
			}

		}

		/// <summary>
		/// Converts the zero-based port index to a one-based key prefix: index 1 gives "COM2.".
		/// </summary>
		private string BuildCommandHeader()
		{
			return "COM" + (m_comPortNumber+1) + ".";
		}
		#endregion
		#region Public methods
		/// <summary>
		/// Overwrites every working value with its default and flags the object dirty, so a reset
		/// appears as an unsaved change.
		/// </summary>
		public void ReloadDefaults()
		{
			m_Address		[(int)USRINDEX]	= m_Address		[(int)DEFINDEX];
			m_Baud			[(int)USRINDEX]	= m_Baud		[(int)DEFINDEX];
			m_Bits			[(int)USRINDEX]	= m_Bits		[(int)DEFINDEX];
			m_Checksum		[(int)USRINDEX]	= m_Checksum	[(int)DEFINDEX];
			m_Echo			[(int)USRINDEX]	= m_Echo		[(int)DEFINDEX];
			m_EolDelay		[(int)USRINDEX]	= m_EolDelay	[(int)DEFINDEX];
			m_PollChecksum	[(int)USRINDEX]	= m_PollChecksum[(int)DEFINDEX];
			m_PollPostfix	[(int)USRINDEX]	= m_PollPostfix	[(int)DEFINDEX];
			m_PollPrefix	[(int)USRINDEX]	= m_PollPrefix	[(int)DEFINDEX];
			m_StopBits		[(int)USRINDEX]	= m_StopBits	[(int)DEFINDEX];
			m_StreamChecksum[(int)USRINDEX]	= m_StreamChecksum[(int)DEFINDEX];
			m_StreamPostfix	[(int)USRINDEX]	= m_StreamPostfix[(int)DEFINDEX];
			m_StreamPrefix	[(int)USRINDEX]	= m_StreamPrefix[(int)DEFINDEX];
			m_Term			[(int)USRINDEX]	= m_Term		[(int)DEFINDEX];
			m_ResponseDelay	[USRINDEX]		= m_ResponseDelay [DEFINDEX];
			
			MarkAsDirty();

		}

		/// <summary>
		/// Lists the port as an element header followed by one "Label: value" line per setting.
		/// Values come through the properties, so choice settings print in human-readable form.
		/// </summary>
		public string GetPrintData(IPrintController pc)
		{
			StringBuilder sb = new StringBuilder(MaxDataLength);

			sb.Append("\r\n");
			sb.Append(pc.ElementToken);
			sb.Append("COM Port #" + (m_comPortNumber+1));

			sb.Append("\r\n");
			sb.Append("Address: " + Address + "\r\n");
			sb.Append("Baud: " + BaudRate + "\r\n");
			sb.Append("Bits: " + Bits + "\r\n");
			sb.Append("Checksum: " + Checksum + "\r\n");
			sb.Append("Echo: " + Echo + "\r\n");
			sb.Append("End of Line Delay: " + EolDelay + "\r\n");
			sb.Append("Polling Checksum: " + PollingChecksum + "\r\n");
			sb.Append("Polling Prefix: " + PollingPrefix + "\r\n");
			sb.Append("Polling Postfix: " + PollingPostfix + "\r\n");
			sb.Append("Response Delay: " + ResponseDelay + "\r\n");
			sb.Append("Stop Bits: " + StopBits + "\r\n");
			sb.Append("Streaming Checksum: " + StreamChecksum + "\r\n");
			sb.Append("Streaming Prefix: " + StreamPrefix + "\r\n");
			sb.Append("Streaming Postfix: " + StreamPostfix + "\r\n");
			sb.Append("Termination: " + Terminator + "\r\n");

			return sb.ToString();
		}
		#endregion
		#region Properties
		public int ComPortNumber
		{
			get{return m_comPortNumber;}
		}

		/// <summary>
		/// Upper bound the EolDelay setter enforces; exposed so callers can size an input range.
		/// </summary>
		public int MaxEOLDelay
		{
			get{return MAX_EOL_DELAY;}
		}

		public TextList MainBaudRates
		{
			get{return m_baudRateList;}
		}

		public TextList StopBitSettings
		{
			get{return m_stopBitList;}
		}

		public TextList BitSettings
		{
			get{return m_bitList;}
		}

		public TextList Terminators
		{
			get{return m_terminationList;}
		}

		/// <summary>
		/// StreamChecksums and PollChecksums return the same shared list object.
		/// </summary>
		public TextList StreamChecksums
		{
			get{return m_pollAndStreamChecksumList;}
		}

		public TextList PollChecksums
		{
			get{return m_pollAndStreamChecksumList;}
		}
		
		public TextList Checksums
		{
			get{return m_checksumList;}
		}

		public TextList ResponseDelaySettings
		{
			get { return m_responseDelayList; }
		}

		/// <summary>
		/// Accepts 0 through MAX_ADDRESS (253) inclusive; anything else throws and leaves the
		/// stored value unchanged.
		/// </summary>
		public Int32 Address
		{
			get
			{
				return m_Address[(int)USRINDEX];
			}
			set
			{
				if(value < 0 || value > MAX_ADDRESS)
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
				m_Address[(int)USRINDEX] = value;
				MarkAsDirty();
			}
		}

		/// <summary>
		/// The getter maps the stored machine value to its display text. The setter maps display
		/// text back and rejects any text that gives an empty machine value, for example a baud
		/// rate not in the list.
		/// </summary>
		public String BaudRate
		{
			get
			{
				return m_baudRateList.GetHumanReadable(m_Baud[(int)USRINDEX]);
			}
			set
			{
				string parmVal = m_baudRateList.GetMachineReadable(value);
				if(parmVal.Length > 0)
				{
					m_Baud[(int)USRINDEX] = parmVal;
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		public String Bits
		{
			get
			{
				return m_bitList.GetHumanReadable(m_Bits[(int)USRINDEX]);
			}
			set
			{
				string parmVal = m_bitList.GetMachineReadable(value);
				if(parmVal.Length > 0)
				{
					m_Bits[(int)USRINDEX] = parmVal;
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		public String Checksum
		{
			get
			{
				return m_checksumList.GetHumanReadable(m_Checksum[(int)USRINDEX]);
			}
			set
			{
				string parmVal = m_checksumList.GetMachineReadable(value);
				if(parmVal.Length > 0)
				{
					m_Checksum[(int)USRINDEX] = parmVal;
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		public String Echo
		{
			get
			{
				return m_echoList.GetHumanReadable(m_Echo[(int)USRINDEX]);
			}
			set
			{
				string parmVal = m_echoList.GetMachineReadable(value);
				if(parmVal.Length > 0)
				{
					m_Echo[(int)USRINDEX] = parmVal;
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		/// <summary>
		/// Accepts 0 through 25; for example 30 throws before anything is stored or marked dirty.
		/// </summary>
		public int EolDelay
		{
			get
			{
				return m_EolDelay[(int)USRINDEX];
			}
			set
			{
				if(value < 0 || value > MAX_EOL_DELAY)
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
				m_EolDelay[(int)USRINDEX] = value;
				MarkAsDirty();
			}
		}

		public String PollingChecksum
		{
			get
			{
				return m_pollAndStreamChecksumList.GetHumanReadable(m_PollChecksum[(int)USRINDEX]);
			}
			set
			{
				string parmVal = m_pollAndStreamChecksumList.GetMachineReadable(value);
				if(parmVal.Length > 0)
				{
					m_PollChecksum[(int)USRINDEX] = parmVal;
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		/// <summary>
		/// The four prefix and postfix settings share the 0 to 255 range of MAX_PRE_AND_POST_FIX.
		/// </summary>
		public int PollingPostfix
		{
			get
			{
				return m_PollPostfix[(int)USRINDEX];
			}
			set
			{
				if(value < 0 || value > MAX_PRE_AND_POST_FIX)
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
				m_PollPostfix[(int)USRINDEX] = value;
				MarkAsDirty();
			}
		}

		public int PollingPrefix
		{
			get
			{
				return m_PollPrefix[(int)USRINDEX];
			}
			set
			{
				if(value < 0 || value > MAX_PRE_AND_POST_FIX)
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
				m_PollPrefix[(int)USRINDEX] = value;
				MarkAsDirty();
			}
		}

		public String StopBits
		{
			get
			{
				return m_stopBitList.GetHumanReadable(m_StopBits[(int)USRINDEX]);
			}
			set
			{
				string parmVal = m_stopBitList.GetMachineReadable(value);
				if(parmVal.Length > 0)
				{
					m_StopBits[(int)USRINDEX] = parmVal;
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		public String StreamChecksum
		{
			get
			{
				return m_pollAndStreamChecksumList.GetHumanReadable(m_StreamChecksum[(int)USRINDEX]);
			}
			set
			{
				string parmVal = m_pollAndStreamChecksumList.GetMachineReadable(value);
				if(parmVal.Length > 0)
				{
					m_StreamChecksum[(int)USRINDEX] = parmVal;
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		public int StreamPostfix
		{
			get
			{
				return m_StreamPostfix[(int)USRINDEX];
			}
			set
			{
				if(value < 0 || value > MAX_PRE_AND_POST_FIX)
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
				m_StreamPostfix[(int)USRINDEX] = value;
				MarkAsDirty();
			}
		}

		public int StreamPrefix
		{
			get
			{
				return m_StreamPrefix[(int)USRINDEX];
			}
			set
			{
				if(value < 0 || value > MAX_PRE_AND_POST_FIX)
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
				m_StreamPrefix[(int)USRINDEX] = value;
				MarkAsDirty();
			}
		}

		public String Terminator
		{
			get
			{
				return m_terminationList.GetHumanReadable(m_Term[(int)USRINDEX]);
			}
			set
			{
				string parmVal = m_terminationList.GetMachineReadable(value);
				if(parmVal.Length > 0)
				{
					m_Term[(int)USRINDEX] = parmVal;
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		public String ResponseDelay
		{
			get
			{
				return m_responseDelayList.GetHumanReadable ( m_ResponseDelay [(int)USRINDEX] );
			}
			set
			{
				string parmVal = m_responseDelayList.GetMachineReadable(value);
				if(parmVal.Length > 0)
				{
					m_ResponseDelay[(int)USRINDEX] = parmVal;
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		#endregion
		#region IIndicatorChild
		/// <summary>
		/// Returns false and changes nothing when dicConfig is null. Otherwise it reads each
		/// "COMn." key into its array and then clears the dirty flag, since the values now match
		/// their source.
		/// </summary>
		public override bool Load(ListDictionary dicConfig)
		{
			bool theResult = false;

			if(dicConfig != null)
			{
				// Choice settings pass their TextList for translation; the numeric settings below
				// pass null.
				LoadParmValueArray(dicConfig, m_baudRateList, BuildCommandHeader()+BAUD, m_Baud);
				LoadParmValueArray(dicConfig, m_bitList, BuildCommandHeader()+BITS, m_Bits);
				LoadParmValueArray(dicConfig, m_checksumList, BuildCommandHeader()+CHECK, m_Checksum);
				LoadParmValueArray(dicConfig, m_echoList, BuildCommandHeader()+ECHO, m_Echo);
				LoadParmValueArray(dicConfig, m_pollAndStreamChecksumList, BuildCommandHeader()+POLL_CHECK, m_PollChecksum);
				LoadParmValueArray(dicConfig, m_stopBitList, BuildCommandHeader()+STOPBITS, m_StopBits);
				LoadParmValueArray(dicConfig, m_pollAndStreamChecksumList, BuildCommandHeader()+STREAM_CHECK, m_StreamChecksum);
				LoadParmValueArray(dicConfig, m_terminationList, BuildCommandHeader()+TERMIN, m_Term);
				LoadParmValueArray(dicConfig, m_responseDelayList, BuildCommandHeader()+RESPONSE_DELAY, m_ResponseDelay);

				LoadParmValueArray(dicConfig, null, BuildCommandHeader()+ADDRESS, m_Address);
				LoadParmValueArray(dicConfig, null, BuildCommandHeader()+EOLDLY, m_EolDelay);
				LoadParmValueArray(dicConfig, null, BuildCommandHeader()+POLL_POSTFIX, m_PollPostfix);
				LoadParmValueArray(dicConfig, null, BuildCommandHeader()+POLL_PREFIX, m_PollPrefix);
				LoadParmValueArray(dicConfig, null, BuildCommandHeader()+STREAM_POSTFIX, m_StreamPostfix);
				LoadParmValueArray(dicConfig, null, BuildCommandHeader()+STREAM_PREFIX, m_StreamPrefix);
				
				MarkAsNotDirty();

				theResult = true;
			}

			return theResult;
		}

		/// <summary>
		/// Reads all 15 parameters from the indicator connection and marks the object dirty, unlike
		/// Load. It returns true in every case, because theResult is never changed.
		/// </summary>
		public override bool GetFromIndicator(IIndicatorComm IndicatorComm)
		{
			bool theResult = true;

			LoadParmValueArray(IndicatorComm, BuildCommandHeader()+ADDRESS, m_Address);
			LoadParmValueArray(IndicatorComm, BuildCommandHeader()+BAUD, m_Baud);
			LoadParmValueArray(IndicatorComm, BuildCommandHeader()+BITS, m_Bits);
			LoadParmValueArray(IndicatorComm, BuildCommandHeader()+CHECK, m_Checksum);
			LoadParmValueArray(IndicatorComm, BuildCommandHeader()+ECHO, m_Echo);
			LoadParmValueArray(IndicatorComm, BuildCommandHeader()+EOLDLY, m_EolDelay);
			LoadParmValueArray(IndicatorComm, BuildCommandHeader()+POLL_CHECK, m_PollChecksum);
			LoadParmValueArray(IndicatorComm, BuildCommandHeader()+POLL_POSTFIX, m_PollPostfix);
			LoadParmValueArray(IndicatorComm, BuildCommandHeader()+POLL_PREFIX, m_PollPrefix);
			LoadParmValueArray(IndicatorComm, BuildCommandHeader()+STOPBITS, m_StopBits);
			LoadParmValueArray(IndicatorComm, BuildCommandHeader()+STREAM_CHECK, m_StreamChecksum);
			LoadParmValueArray(IndicatorComm, BuildCommandHeader()+STREAM_POSTFIX, m_StreamPostfix);
			LoadParmValueArray(IndicatorComm, BuildCommandHeader()+STREAM_PREFIX, m_StreamPrefix);
			LoadParmValueArray(IndicatorComm, BuildCommandHeader()+TERMIN, m_Term);
			LoadParmValueArray(IndicatorComm, BuildCommandHeader()+RESPONSE_DELAY, m_ResponseDelay);

			MarkAsDirty();
			
			return theResult;
		}
		#endregion
	}
}
