/*
 * Holds the indicator's communications settings for the EDP and PRN ports and the print
 * destination, and moves them between factory defaults, a saved configuration dictionary, the
 * indicator itself, and configuration and print text. Each setting lives in a two-slot array: the
 * DEFINDEX slot holds the factory default and the USRINDEX slot holds the working value. String
 * settings are stored in machine-readable form. The shared TextList tables convert them to and
 * from the human-readable form used by the public properties. Load clears the dirty flag, while
 * GetFromIndicator, ReloadDefaults and every successful property set raise it.
 */
using System;
using System.Xml;
using System.Text;
using System.Diagnostics;
using System.Globalization;
using System.Collections.Specialized;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev710
{
	/// <summary>CommData handler</summary>
	public sealed class CommData : IndicatorChildBase, IReloadDefaults, IChildPrint, IDisposable
	{
		#region Statics
		/// <summary>
		/// Each table pairs human-readable and machine-readable entries for one setting. The tables
		/// are static, so every instance shares them, and each LoadLists call replaces them.
		/// </summary>
		static TextList m_BaudRates;	//BaudRate List
		static TextList m_Bits;			//Bits List
		static TextList m_Terms;		//Terminator List
		static TextList m_HSStates;		//Handshake List
		static TextList m_Streams;		//Stream list
		static TextList m_PrintDests;	//PrintDestinations List
		/// <summary>
		/// The EDP and PRN properties share these tables, so a baud rate valid for one port is
		/// valid for the other.
		/// </summary>
		static TextList m_BusParms;		//Bus List

		/// <summary>
		/// Shared instance handed out by Create. Dispose clears it so that the next Create builds a
		/// fresh instance.
		/// </summary>
		static CommData m_singletonInstance = null;
		#endregion

		#region Constants
		/// <summary>
		/// XPath passed to the base class, picking the Dataset element whose type attribute is
		/// CommPort.
		/// </summary>
		private const string XPATH = "//Revolution/Indicator/Dataset[@type='CommPort']";
		/// <summary>
		/// Inclusive upper bound checked by the EDPAddress setter. The accepted range is 0 to 255.
		/// </summary>
		private const int MAX_485ADDRESS = 255;
		/// <summary>
		/// Inclusive upper bound checked by both EOL delay setters. For example, 255 is stored and
		/// 256 throws.
		/// </summary>
		private const int MAX_EOL_DELAY = 255;
		/// <summary>
		/// These keys name each setting in the defaults, in the configuration dictionary, in the
		/// indicator exchange and in the GetConfigData output.
		/// </summary>
		private const string EDP_BAUD = "EDP.BAUD";
		private const string EDP_BITS = "EDP.BITS";
		private const string EDP_TERMIN = "EDP.TERMIN";
		private const string EDP_EOLDLY = "EDP.EOLDLY";
		private const string EDP_HANDSHK = "EDP.HANDSHK";
		private const string EDP_STREAM = "EDP.STREAM";
		private const string EDP_ADDRESS = "EDP.ADDRESS";
		private const string EDP_BUS = "EDP.BUS";
		private const string PRN_BAUD = "PRN.BAUD";
		private const string PRN_BITS = "PRN.BITS";
		private const string PRN_TERMIN = "PRN.TERMIN";
		private const string PRN_EOLDLY = "PRN.EOLDLY";
		private const string PRN_HANDSHK = "PRN.HANDSHK";
		private const string PRN_STREAM = "PRN.STREAM";
		private const string PRN_BUS = "PRN.BUS";
		private const string PRNDEST = "PRNDEST";
		#endregion
		#region Properties
		/// <summary>
		/// Index DEFINDEX holds the factory default and index USRINDEX holds the value the
		/// properties read and write.
		/// </summary>
		private string[] m_EDPBaud = new string[2];
		private string[] m_EDPBits = new string[2];
		private string[] m_EDPTerm = new string[2];
		/// <summary>
		/// The delay and address settings are stored as plain integers, with no TextList
		/// translation.
		/// </summary>
		private int[] m_EDPEolDelay = new int[2];
		private string[] m_EDPHandshake = new string[2];
		private string[] m_EDPStream = new string[2];
		private int[] m_EDPAddress = new int[2];
		private string[] m_EDPBus = new string[2];
		private string[] m_PRNBaud = new string[2];
		private string[] m_PRNBits = new string[2];
		private string[] m_PRNTerm = new string[2];
		private int[] m_PRNEolDelay = new int[2];
		private string[] m_PRNHandshake = new string[2];
		private string[] m_PRNStream = new string[2];
		private string[] m_PRNBus = new string[2];
		private string[] m_PrtDest = new string[2];
		#endregion

		#region Constructors and Destructors
		/// <summary>
		/// The constructor is private, so instances come only from Create. The lookup tables are
		/// built after the base constructor has run.
		/// </summary>
		CommData(XmlDocument xmlDoc, Indicator indicator) : base(xmlDoc, XPATH, indicator)
		{
			LoadLists();
		}
		/// <summary>
		/// Returns the existing instance if there is one, ignoring the xmlDoc and indicator passed
		/// on later calls. A new instance is built only after Dispose has cleared it.
		/// </summary>
		public static CommData Create(XmlDocument xmlDoc, Indicator indicator)
		{
			if(m_singletonInstance == null)
			{
				m_singletonInstance = new CommData(xmlDoc, indicator);
			}
			return m_singletonInstance;
		}
		/// <summary>
		/// Only drops the shared reference; the object itself and the static lookup tables remain
		/// untouched.
		/// </summary>
		public void Dispose()
		{
			m_singletonInstance = null;
		}
		#endregion

		#region Virtual Overide Methods (ChildBase)

		protected internal override string ObjectName()
		{
			return "Comm Port Data";
		}

		protected override void CreateMyChildren(XmlDocument xmlDoc)
		{
			//No class objects to create
		}
		
 
		/// <summary>
		/// Fills the default slot of every setting, copies the defaults into the working slots, and
		/// then clears the dirty flag.
		/// </summary>
		protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
		{
			try
			{
				m_EDPBaud		[DEFINDEX] = GetDefaultValue(EDP_BAUD);
				m_EDPBits		[DEFINDEX] = GetDefaultValue(EDP_BITS);
				m_EDPTerm		[DEFINDEX] = GetDefaultValue(EDP_TERMIN);
				// Numeric defaults are parsed with the invariant culture. A non-numeric default
				// throws here, and the catch below then skips the remaining assignments and the
				// copy into the working slots.
				m_EDPEolDelay	[DEFINDEX] = Convert.ToInt32(GetDefaultValue(EDP_EOLDLY), CultureInfo.InvariantCulture);
				m_EDPHandshake	[DEFINDEX] = GetDefaultValue(EDP_HANDSHK);
				m_EDPStream		[DEFINDEX] = GetDefaultValue(EDP_STREAM);
				m_EDPAddress	[DEFINDEX] = Convert.ToInt32(GetDefaultValue(EDP_ADDRESS), CultureInfo.InvariantCulture);
				m_EDPBus		[DEFINDEX] = GetDefaultValue(EDP_BUS);
				m_PRNBaud		[DEFINDEX] = GetDefaultValue(PRN_BAUD);
				m_PRNBits		[DEFINDEX] = GetDefaultValue(PRN_BITS);
				m_PRNTerm		[DEFINDEX] = GetDefaultValue(PRN_TERMIN);
				m_PRNEolDelay	[DEFINDEX] = Convert.ToInt32(GetDefaultValue(PRN_EOLDLY), CultureInfo.InvariantCulture);
				m_PRNHandshake	[DEFINDEX] = GetDefaultValue(PRN_HANDSHK);
				m_PRNStream		[DEFINDEX] = GetDefaultValue(PRN_STREAM);
				m_PRNBus		[DEFINDEX] = GetDefaultValue(PRN_BUS);
				m_PrtDest		[DEFINDEX] = GetDefaultValue(PRNDEST);

				((IReloadDefaults)this).ReloadDefaults();
				MarkAsNotDirty();
			}
			catch(Exception e)
			{
				// Failures are only written to the trace output, so callers cannot see that the
				// defaults are incomplete.
				Trace.WriteLine(e.ToString());
			}
		}
		/// <summary>
		/// Builds each lookup table from the human-readable and machine-readable value sets for one
		/// key. Only EDP keys and PRNDEST are used, because the PRN settings share the EDP tables.
		/// </summary>
		private void LoadLists()
		{
			try
			{
				m_BaudRates	 = new TextList(GetHRValue(EDP_BAUD),	GetMRValue(EDP_BAUD));
				m_Bits		 = new TextList(GetHRValue(EDP_BITS),	GetMRValue(EDP_BITS));
				m_Terms		 = new TextList(GetHRValue(EDP_TERMIN), GetMRValue(EDP_TERMIN));
				m_HSStates	 = new TextList(GetHRValue(EDP_HANDSHK),GetMRValue(EDP_HANDSHK));
				m_Streams	 = new TextList(GetHRValue(EDP_STREAM), GetMRValue(EDP_STREAM));
				m_PrintDests = new TextList(GetHRValue(PRNDEST),	GetMRValue(PRNDEST));
				m_BusParms	 = new TextList(GetHRValue(EDP_BUS),	GetMRValue(EDP_BUS));
			}
			catch(Exception e)
			{
				// An exception here leaves the tables not yet assigned as they were before,
				// possibly null. The getters and setters would then fail when they use them.
				Trace.WriteLine(e.ToString());
			}
		}

		/// <summary>
		/// Writes one KEY=value line per setting, terminated by CR LF, in a fixed order. String
		/// values are written in their stored machine-readable form and integers in decimal.
		/// </summary>
		protected internal override string GetConfigData()
		{
			// The builder's starting capacity comes from the base class value MaxDataLength. The
			// text is not cut to that length.
			StringBuilder sb = new StringBuilder(MaxDataLength);
			
			sb.Append("EDP.BAUD=" + m_EDPBaud[USRINDEX] + "\r\n");
			sb.Append("EDP.BITS=" + m_EDPBits[USRINDEX] + "\r\n");
			sb.Append("EDP.TERMIN=" + m_EDPTerm[USRINDEX] + "\r\n");
			sb.Append("EDP.EOLDLY=" + m_EDPEolDelay[USRINDEX] + "\r\n");
			sb.Append("EDP.HANDSHK=" + m_EDPHandshake[USRINDEX] + "\r\n");
			sb.Append("EDP.STREAM=" + m_EDPStream[USRINDEX] + "\r\n");
			sb.Append("EDP.ADDRESS=" + m_EDPAddress[USRINDEX] + "\r\n");
			sb.Append("EDP.BUS=" + m_EDPBus[USRINDEX] + "\r\n");
			sb.Append("PRN.BAUD=" + m_PRNBaud[USRINDEX] + "\r\n");
			sb.Append("PRN.BITS=" + m_PRNBits[USRINDEX] + "\r\n");
			sb.Append("PRN.TERMIN=" + m_PRNTerm[USRINDEX] + "\r\n");
			sb.Append("PRN.EOLDLY=" + m_PRNEolDelay[USRINDEX] + "\r\n");
			sb.Append("PRN.HANDSHK=" + m_PRNHandshake[USRINDEX] + "\r\n");
			sb.Append("PRN.STREAM=" + m_PRNStream[USRINDEX] + "\r\n");
			sb.Append("PRN.BUS=" + m_PRNBus[USRINDEX] + "\r\n");
			sb.Append("PRNDEST=" + m_PrtDest[USRINDEX] + "\r\n");
			return sb.ToString();
		}
		#endregion
		#region Virtual Interface Implementation (IReloadDefaults)
		/// <summary>
		/// Copies every default slot over its working slot, discarding user edits. The object is
		/// then flagged as changed.
		/// </summary>
		void IReloadDefaults.ReloadDefaults()
		{
			m_EDPBaud		[USRINDEX] = m_EDPBaud		[DEFINDEX];
			m_EDPBits		[USRINDEX] = m_EDPBits		[DEFINDEX];
			m_EDPTerm		[USRINDEX] = m_EDPTerm		[DEFINDEX];
			m_EDPEolDelay	[USRINDEX] = m_EDPEolDelay	[DEFINDEX];
			m_EDPHandshake	[USRINDEX] = m_EDPHandshake	[DEFINDEX];
			m_EDPStream		[USRINDEX] = m_EDPStream	[DEFINDEX];
			m_EDPAddress	[USRINDEX] = m_EDPAddress	[DEFINDEX];
			m_EDPBus		[USRINDEX] = m_EDPBus		[DEFINDEX];
			m_PRNBaud		[USRINDEX] = m_PRNBaud		[DEFINDEX];
			m_PRNBits		[USRINDEX] = m_PRNBits		[DEFINDEX];
			m_PRNTerm		[USRINDEX] = m_PRNTerm		[DEFINDEX];
			m_PRNEolDelay	[USRINDEX] = m_PRNEolDelay	[DEFINDEX];
			m_PRNHandshake	[USRINDEX] = m_PRNHandshake	[DEFINDEX];
			m_PRNStream		[USRINDEX] = m_PRNStream	[DEFINDEX];
			m_PRNBus		[USRINDEX] = m_PRNBus		[DEFINDEX];
			m_PrtDest		[USRINDEX] = m_PrtDest		[DEFINDEX];
			MarkAsDirty();
		}
		#endregion

		#region Interface IChildPrint Implementation

		/// <summary>
		/// Builds printable text through the public properties, so settings appear in
		/// human-readable form. The section and element tokens from the print controller head the
		/// block.
		/// </summary>
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			StringBuilder sb = new StringBuilder(MaxPrintLength);

			sb.Append(pc.SectionToken	+ "Communications" + "\r\n");
			sb.Append(pc.ElementToken	+ "Communications" + "\r\n");
			sb.Append("EDP Baud: "		+ EDPBaud.ToString()		+ "\r\n");
			sb.Append("EDP Bits: "		+ EDPBits.ToString()		+ "\r\n");
			sb.Append("EDP Terminator: "+ EDPTerminator.ToString()	+ "\r\n");
			sb.Append("EDP EOL Delay: "	+ EDPEolDelay.ToString()	+ "\r\n");
			sb.Append("EDP Handshaking: "+EDPHandshake.ToString()	+ "\r\n");
			sb.Append("EDP Stream: "	+ EDPStream.ToString()		+ "\r\n");
			sb.Append("EDP Address: "	+ EDPAddress.ToString()		+ "\r\n");
			sb.Append("EDP Bus: "		+ EDPBus.ToString()			+ "\r\n");
			// Blank lines separate the EDP group, the PRN group and the print destination.
			sb.Append("\r\n");
			sb.Append("PRN Baud: "		+ PRNBaud.ToString()		+ "\r\n");
			sb.Append("PRN Bits: "		+ PRNBits.ToString()		+ "\r\n");
			sb.Append("PRN Terminator: "+ PRNTerminator.ToString()	+ "\r\n");
			sb.Append("PRN EOL Delay: "	+ PRNEolDelay.ToString()	+ "\r\n");
			sb.Append("PRN Handshaking: "+ PRNHandshake.ToString()	+ "\r\n");
			sb.Append("PRN Stream: "	+ PRNStream.ToString()		+ "\r\n");
			sb.Append("PRN Bus: "		+ PRNBus.ToString()			+ "\r\n");
			sb.Append("\r\n");
			sb.Append("Print Destination: " + PrintDestination.ToString() + "\r\n");

			return sb.ToString();
		}
		#endregion

		#region Overrides of IndicatorChildBase
		/// <summary>
		/// Reads each setting from the configuration dictionary into its value array. The matching
		/// lookup table is passed for list settings, and null for the integer ones. Returns false
		/// and changes nothing when the dictionary is null.
		/// </summary>
		public override bool Load(ListDictionary dicConfig)
		{
			bool retVal = false;

			//Load the device configuration data
			if (dicConfig != null)
			{
				LoadParmValueArray(dicConfig, m_BaudRates,	EDP_BAUD,	m_EDPBaud);
				LoadParmValueArray(dicConfig, m_Bits,		EDP_BITS,	m_EDPBits);
				LoadParmValueArray(dicConfig, m_Terms,		EDP_TERMIN,	m_EDPTerm);
				// The delay and address settings have no lookup table, so null is passed for them.
				LoadParmValueArray(dicConfig, null,			EDP_EOLDLY,	m_EDPEolDelay);
				LoadParmValueArray(dicConfig, m_HSStates,	EDP_HANDSHK,m_EDPHandshake);
				LoadParmValueArray(dicConfig, m_Streams,	EDP_STREAM,	m_EDPStream);
				LoadParmValueArray(dicConfig, m_BusParms,	EDP_BUS,	m_EDPBus);
				LoadParmValueArray(dicConfig, null,			EDP_ADDRESS,m_EDPAddress);
				LoadParmValueArray(dicConfig, m_BaudRates,	PRN_BAUD,	m_PRNBaud);
				LoadParmValueArray(dicConfig, m_Bits,		PRN_BITS,	m_PRNBits);
				LoadParmValueArray(dicConfig, m_Terms,		PRN_TERMIN,	m_PRNTerm);
				LoadParmValueArray(dicConfig, null,			PRN_EOLDLY,	m_PRNEolDelay);
				LoadParmValueArray(dicConfig, m_HSStates,	PRN_HANDSHK,m_PRNHandshake);
				LoadParmValueArray(dicConfig, m_Streams,	PRN_STREAM,	m_PRNStream);
				LoadParmValueArray(dicConfig, m_BusParms,	PRN_BUS,	m_PRNBus);
				LoadParmValueArray(dicConfig, m_PrintDests,	PRNDEST,	m_PrtDest);
				// Values just loaded from saved configuration count as unchanged.
				MarkAsNotDirty();
				retVal = true;
			}
			return retVal;
		}


		/// <summary>
		/// Reads every setting from the indicator connection and always returns true. It flags the
		/// object as dirty, unlike Load, which clears the flag.
		/// </summary>
		public override bool GetFromIndicator(IIndicatorComm IndicatorComm)
		{
			bool retVal = true;

			LoadParmValueArray(IndicatorComm, EDP_BAUD,		m_EDPBaud);
			LoadParmValueArray(IndicatorComm, EDP_BITS,		m_EDPBits);
			LoadParmValueArray(IndicatorComm, EDP_TERMIN,	m_EDPTerm);
			LoadParmValueArray(IndicatorComm, EDP_EOLDLY,	m_EDPEolDelay);
			LoadParmValueArray(IndicatorComm, EDP_HANDSHK,	m_EDPHandshake);
			LoadParmValueArray(IndicatorComm, EDP_STREAM,	m_EDPStream);
			LoadParmValueArray(IndicatorComm, EDP_ADDRESS,	m_EDPAddress);
			LoadParmValueArray(IndicatorComm, EDP_BUS,		m_EDPBus);
			LoadParmValueArray(IndicatorComm, PRN_BAUD,		m_PRNBaud);
			LoadParmValueArray(IndicatorComm, PRN_BITS,		m_PRNBits);
			LoadParmValueArray(IndicatorComm, PRN_TERMIN,	m_PRNTerm);
			LoadParmValueArray(IndicatorComm, PRN_EOLDLY,	m_PRNEolDelay);
			LoadParmValueArray(IndicatorComm, PRN_HANDSHK,	m_PRNHandshake);
			LoadParmValueArray(IndicatorComm, PRN_STREAM,	m_PRNStream);
			LoadParmValueArray(IndicatorComm, PRN_BUS,		m_PRNBus);
			LoadParmValueArray(IndicatorComm, PRNDEST,		m_PrtDest);

			// After a read from the indicator, the object is reported as changed.
			MarkAsDirty();
			return retVal;
		}
		#endregion

		#region Properties
		/// <summary>Returns Max 485 Spec</summary>
		public int Max485Address
		{
			get
			{
				return MAX_485ADDRESS;
			}
		}

		/// <summary>Returns Max EOL Delay</summary>
		public int MaxEOLDelay
		{
			get
			{
				return MAX_EOL_DELAY;
			}
		}

		/// <summary>Baud Rate (EDP)</summary>
		public string EDPBaud
		{
			get
			{
				// Converts the stored machine-readable value to its human-readable text through
				// the shared baud rate table.
				return m_BaudRates.GetHumanReadable(m_EDPBaud[USRINDEX]);
			}
			set
			{
				// The setter takes human-readable text. An empty result from GetMachineReadable
				// means the value is not in the table.
				string temp = m_BaudRates.GetMachineReadable(value);
				if(temp.Length > 0)
				{
					m_EDPBaud[USRINDEX] = temp; MarkAsDirty();
				}
				else
				{
					// The stored value and the dirty flag are left unchanged when the text is not
					// recognised.
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}
		/// <summary>Baud Rate (EDP) List</summary>
		public TextList BaudRates
		{
			// Exposes the shared table itself, not a copy, so it can supply choices for these
			// properties.
			get
			{
				return m_BaudRates;
			}
		}

		/// <summary>Bits (EDP)</summary>
		public string EDPBits
		{
			get
			{
				return m_Bits.GetHumanReadable(m_EDPBits[USRINDEX]);
			}
			set
			{
				string temp = m_Bits.GetMachineReadable(value);
				if(temp.Length > 0)
				{
					m_EDPBits[USRINDEX] = temp; MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}
		/// <summary>Bits (EDP) List</summary>
		public TextList BitSettings
		{
			get
			{
				return m_Bits;
			}
		}

		/// <summary>Terminator (EDP)</summary>
		public string EDPTerminator
		{
			get
			{
				return m_Terms.GetHumanReadable(m_EDPTerm[USRINDEX]);
			}
			set
			{
				string temp = m_Terms.GetMachineReadable(value);
				if(temp.Length > 0)
				{
					m_EDPTerm[USRINDEX] = temp; MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}
		/// <summary>Terminator (EDP) List</summary>
		public TextList Terminators
		{
			get
			{
				return m_Terms;
			}
		}

		/// <summary>EOL Delay (EDP)</summary>
		public int EDPEolDelay
		{
			get
			{
				return m_EDPEolDelay[USRINDEX];
			}
			set
			{
				// Negative values and values above MAX_EOL_DELAY are rejected before anything is
				// stored.
				if (value < 0 || value > MAX_EOL_DELAY)
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
				else
				{
					m_EDPEolDelay[USRINDEX] = value;
					MarkAsDirty();
				}
			}
		}

		/// <summary>Handshake (EDP)</summary>
		public string EDPHandshake
		{
			get
			{
				return m_HSStates.GetHumanReadable(m_EDPHandshake[USRINDEX]);
			}
			set
			{
				string temp = m_HSStates.GetMachineReadable(value);
				if(temp.Length > 0)
				{
					m_EDPHandshake[USRINDEX] = temp; MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}
		/// <summary>Handshake (EDP) List</summary>
		public TextList HandshakeStates
		{
			get
			{
				return  m_HSStates;
			}
		}

		/// <summary>Stream (EDP)</summary>
		public string EDPStream
		{
			get
			{
				return m_Streams.GetHumanReadable(m_EDPStream[USRINDEX]);
			}
			set
			{
				string temp = m_Streams.GetMachineReadable(value);
				if(temp.Length > 0)
				{
					m_EDPStream[USRINDEX] = temp; MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}
		/// <summary>Stream (EDP) List</summary>
		public TextList Streams
		{
			get
			{
				return m_Streams;
			}
		}

		/// <summary>Address RS485 (EDP)</summary>
		public int EDPAddress
		{
			get
			{
				return m_EDPAddress[USRINDEX];
			}
			set
			{
				// RS-485 addresses from 0 to 255 inclusive are accepted. For example, 0 is stored
				// and -1 throws.
				if (value < 0 || value > MAX_485ADDRESS)
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
				else
				{
					m_EDPAddress[USRINDEX] = value;
					MarkAsDirty();
				}
			}
		}

		/// <summary>Bus Parameters (EDP)</summary>
		public string EDPBus
		{
			get
			{
				return m_BusParms.GetHumanReadable(m_EDPBus[USRINDEX]);
			}
			set
			{
				string temp = m_BusParms.GetMachineReadable(value);
				if(temp.Length > 0)
				{
					m_EDPBus[USRINDEX] = temp; MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}
		/// <summary>Bus Parameters (EDP) List</summary>
		public TextList BusParms
		{
			get
			{
				return m_BusParms;
			}
		}

		/// <summary>Printer Baud Rate (PRN)</summary>
		public string PRNBaud
		{
			get
			{
				// The printer baud rate uses the same shared table as EDPBaud, so both accept the
				// same set of values.
				return m_BaudRates.GetHumanReadable(m_PRNBaud[USRINDEX]);
			}
			set
			{
				string temp = m_BaudRates.GetMachineReadable(value);
				if(temp.Length > 0)
				{
					m_PRNBaud[USRINDEX] = temp; MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		/// <summary>Printer Bits (PRN)</summary>
		public string PRNBits
		{
			get
			{
				return m_Bits.GetHumanReadable(m_PRNBits[USRINDEX]);
			}
			set
			{
				string temp = m_Bits.GetMachineReadable(value);
				if(temp.Length > 0)
				{
					m_PRNBits[USRINDEX] = temp; MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		/// <summary>Printer Terminator (PRN)</summary>
		public string PRNTerminator
		{
			get
			{
				return m_Terms.GetHumanReadable(m_PRNTerm[USRINDEX]);
			}
			set
			{
				string temp = m_Terms.GetMachineReadable(value);
				if(temp.Length > 0)
				{
					m_PRNTerm[USRINDEX] = temp; MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		/// <summary>Printer EOL Delay (PRN)</summary>
		public int PRNEolDelay
		{
			get
			{
				return m_PRNEolDelay[USRINDEX];
			}
			set
			{
				if (value < 0 || value > MAX_EOL_DELAY)
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
				else
				{
					m_PRNEolDelay[USRINDEX] = value;
					MarkAsDirty();
				}
			}
		}

		/// <summary>Printer Handshake (PRN)</summary>
		public string PRNHandshake
		{
			get
			{
				return m_HSStates.GetHumanReadable(m_PRNHandshake[USRINDEX]);
			}
			set
			{
				string temp = m_HSStates.GetMachineReadable(value);
				if(temp.Length > 0)
				{
					m_PRNHandshake[USRINDEX] = temp; MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		/// <summary>Printer Stream (PRN)</summary>
		public string PRNStream
		{
			get
			{
				return m_Streams.GetHumanReadable(m_PRNStream[USRINDEX]);
			}
			set
			{
				string temp = m_Streams.GetMachineReadable(value);
				if(temp.Length > 0)
				{
					m_PRNStream[USRINDEX] = temp; MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		/// <summary>Printer Bus Parameters (PRN)</summary>
		public string PRNBus
		{
			get
			{
				return m_BusParms.GetHumanReadable(m_PRNBus[USRINDEX]);
			}
			set
			{
				string temp = m_BusParms.GetMachineReadable(value);
				if(temp.Length > 0)
				{
					m_PRNBus[USRINDEX] = temp; MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		/// <summary>Print Destination</summary>
		public string PrintDestination
		{
			get
			{
				// The print destination has its own table, built from the PRNDEST key, and follows
				// the same translate, check and store pattern.
				return m_PrintDests.GetHumanReadable(m_PrtDest[USRINDEX]);
			}
			set
			{
				string temp = m_PrintDests.GetMachineReadable(value);
				if(temp.Length > 0)
				{
					m_PrtDest[USRINDEX] = temp; MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}
		/// <summary>Print Destination List</summary>
		public TextList PrintDestinations
		{
			// Returns the shared destination table, which another LoadLists call would replace for
			// every instance.
			get
			{
				return m_PrintDests;
			}
		}
		#endregion
	}
}
