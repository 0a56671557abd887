/*
 * Holds serial-port settings for two channels, EDP and printer, plus a stream and a
 * print-destination choice, each kept as a two-slot array of default and user values. Values are
 * stored in machine-readable form and translated to and from human-readable text through static
 * TextLists built from the EDP, STREAM and PRNDEST symbols; the printer properties reuse the EDP
 * lists. Factory defaults fill the default slots and are copied into the user slots, after which
 * Load, GetFromIndicator and the property setters update the arrays and track dirtiness through
 * the base class. GetConfigData emits the user values as SYMBOL=value lines and GetPrintData
 * builds a readable report. One instance is shared through Create until Dispose drops the static
 * reference.
 */
using System;

using System.Globalization;

using System.Diagnostics;
using System.Collections.Specialized;

using System.Xml;

using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;


namespace EVTADOR.Revolution.rev420.v311
{


	/// <summary>
	/// Communication Port data.
	/// </summary> 
	public sealed class CommData : IndicatorChildBase, Revolution.Interfaces.IReloadDefaults, Revolution.Interfaces.IChildPrint, IDisposable
	{
		#region Constants and Objects
		/// <summary>
		/// XPath passed to the base constructor to select the CommPort dataset in the XML document;
		/// the defaults and the HR/MR lists are read from the dataset it selects.
		/// </summary>
		const string XPATH = "//Revolution/Indicator/Dataset[@type='CommPort']";
		
		/// <summary>Maximum Eol Delay Value</summary>
		const int MAX_EOL_DELAY = 0xFF;
		
		/// <summary>Symbol for EDP BAUD</summary>
		const string EDP_BAUD	="EDP.BAUD" ;
		
		/// <summary>Symbol for EDP BITS</summary>
		const string EDP_BITS	="EDP.BITS";
		
		/// <summary>Symbol for EDP Terminator</summary>
		const string EDP_TERMIN="EDP.TERMIN";
		
		/// <summary>Symbol for EDP Delay</summary>
		const string EDP_EOLDLY="EDP.EOLDLY";
		
		/// <summary>Symbol for EDP Echo</summary>
		const string EDP_ECHO	="EDP.ECHO";

		/// <summary>Symbol for Printer BAUD</summary>
		const string PRN_BAUD	="PRN.BAUD" ;
		
		/// <summary>Symbol for Printer BITS</summary>
		const string PRN_BITS	="PRN.BITS";
		
		/// <summary>Symbol for Printer Terminator</summary>
		const string PRN_TERMIN="PRN.TERMIN";
		
		/// <summary>Symbol for Printer Delay</summary>
		const string PRN_EOLDLY="PRN.EOLDLY";
		
		/// <summary>Symbol for Printer Echo</summary>
		const string PRN_ECHO	="PRN.ECHO";
		
		/// <summary>
		/// Stream and print-destination symbols have no EDP/PRN prefix because each is a single
		/// setting with its own TextList.
		/// </summary>
		const string STREAM		="STREAM";
		const string PRNDEST	="PRNDEST";
		
		/// <summary>
		/// Each pair is indexed by DEFINDEX for the factory default and USRINDEX for the current
		/// user value; the user slot is what configuration output, printing and the properties
		/// read.
		/// </summary>
		string[] m_EDPBaud = new string[2];
		string[] m_EDPBits = new string[2];
		string[] m_EDPTerm = new string[2];
		/// <summary>
		/// EOL delays are the only numeric settings, so they are stored as int and have no TextList
		/// translation.
		/// </summary>
		int[]	 m_EDPEolDelay = new int[2];
		string[] m_EDPEcho = new string[2];

		string[] m_PRNBaud = new string[2];
		string[] m_PRNBits = new string[2];
		string[] m_PRNTerm = new string[2];
		int[]	 m_PRNEolDelay = new int[2];
		string[] m_PRNEcho = new string[2];

		string[] m_Stream = new string[2];
		string[] m_PrtDest = new string[2];
		
		/// <summary>
		/// Static, so every instance shares one set of lists, and each construction rebuilds them;
		/// the printer channel has no lists of its own and uses the EDP ones.
		/// </summary>
		static TextList m_BaudRates, m_Bits, m_Terms, m_Streams, m_PrintDests, m_Echos;
		/// <summary>
		/// Holds the shared instance that Create hands out; cleared only by Dispose.
		/// </summary>
		static CommData m_singletonInstance;

	
	#endregion	// Constants
		#region Constructor and Destructor
		
		/// <summary>
		/// Private so instances come only from Create; the base constructor runs with the XPath
		/// before LoadLists builds the translation lists.
		/// </summary>
		private CommData(XmlDocument xmlDoc, IIndicator indicator) : base(xmlDoc, XPATH, indicator)			
		{
			LoadLists ();
		}

		#endregion // Constructor and Destructor

		#region Class Methods
		/// <summary>
		/// Returns the existing instance if one exists, so the xmlDoc and indicator of later calls
		/// are ignored until Dispose resets the reference.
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
		/// Only clears the static reference so the next Create builds a fresh instance; the static
		/// TextLists stay until that new construction replaces them.
		/// </summary>
		public void Dispose()
		{
			m_singletonInstance = null;
		}
		protected internal override string ObjectName() {return "Comm Port Data";}

		/// <summary>
		/// Communication data has no child objects, so there is nothing to create.
		/// </summary>
		protected override void CreateMyChildren(XmlDocument xmlDoc)
		{
		}

		/// <summary>
		/// Fills only the default slots from the XML, then copies them into the user slots.
		/// </summary>
		protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
		{
			try
			{
				m_EDPBaud[DEFINDEX] = GetDefaultValue(EDP_BAUD);
				m_EDPBits[DEFINDEX] = GetDefaultValue(EDP_BITS);
				m_EDPTerm[DEFINDEX] = GetDefaultValue(EDP_TERMIN);
				// The delay default is parsed with the invariant culture; a non-numeric default
				// throws, the catch below logs it, and the fields after this line keep their
				// previous values.
				m_EDPEolDelay[DEFINDEX] = Convert.ToInt32(GetDefaultValue(EDP_EOLDLY), CultureInfo.InvariantCulture);
				m_EDPEcho[DEFINDEX] = GetDefaultValue(EDP_ECHO);

				m_PRNBaud[DEFINDEX] = GetDefaultValue(PRN_BAUD);
				m_PRNBits[DEFINDEX] = GetDefaultValue(PRN_BITS);
				m_PRNTerm[DEFINDEX] = GetDefaultValue(PRN_TERMIN);
				m_PRNEolDelay[DEFINDEX] = Convert.ToInt32(GetDefaultValue(PRN_EOLDLY), CultureInfo.InvariantCulture);
				m_PRNEcho[DEFINDEX] = GetDefaultValue(PRN_ECHO);

				m_Stream[DEFINDEX] = GetDefaultValue(STREAM);
				m_PrtDest[DEFINDEX] = GetDefaultValue(PRNDEST);
				
				((Revolution.Interfaces.IReloadDefaults)this).ReloadDefaults ();
				// ReloadDefaults on the line above marks the data dirty, so it is reset here:
				// freshly loaded defaults count as unchanged.
				MarkAsNotDirty();
			}
			catch (Exception  e)
			{
				// Errors are traced rather than thrown, so construction continues with partially
				// loaded defaults.
				Trace.WriteLine(e.ToString());
			}
		}
	
		/// <summary>
		/// Builds each list from the human-readable and machine-readable value sets stored under
		/// the same symbol; a failure is traced and leaves the remaining lists unassigned.
		/// </summary>
		void LoadLists()
		{
			try
			{
				m_BaudRates	= new TextList(GetHRValue(EDP_BAUD  ), GetMRValue(EDP_BAUD  ));
				m_Bits		= new TextList(GetHRValue(EDP_BITS  ), GetMRValue(EDP_BITS  ));
				m_Terms		= new TextList(GetHRValue(EDP_TERMIN), GetMRValue(EDP_TERMIN));
				m_Echos		= new TextList(GetHRValue(EDP_ECHO  ), GetMRValue(EDP_ECHO  ));

				m_Streams	= new TextList(GetHRValue(STREAM), GetMRValue(STREAM));
				m_PrintDests = new TextList(GetHRValue(PRNDEST), GetMRValue(PRNDEST));
			}
			catch (Exception e)
			{
				Trace.WriteLine(e.ToString());
			}

			return;
		}

		/// <summary>
		/// Produces one SYMBOL=value line per setting, ending in CRLF, using only the user slots in
		/// machine-readable form; for example an EDP delay of 10 yields "EDP.EOLDLY=10".
		/// </summary>
		protected internal override string GetConfigData()
		{
			// MaxDataLength is only the initial capacity; the builder grows if the text is longer.
			System.Text.StringBuilder sb = new System.Text.StringBuilder(MaxDataLength);
			sb.Append(EDP_BAUD + "=" + m_EDPBaud[USRINDEX] + "\r\n");
			sb.Append(EDP_BITS + "=" + m_EDPBits[USRINDEX] + "\r\n");
			sb.Append(EDP_TERMIN + "=" + m_EDPTerm[USRINDEX] + "\r\n");
			sb.Append(EDP_EOLDLY + "=" + m_EDPEolDelay[USRINDEX] + "\r\n");
			sb.Append(EDP_ECHO +"=" +  m_EDPEcho[USRINDEX] + "\r\n");

			sb.Append(PRN_BAUD +"=" +  m_PRNBaud[USRINDEX] + "\r\n");
			sb.Append(PRN_BITS +"=" +  m_PRNBits[USRINDEX] + "\r\n");
			sb.Append(PRN_TERMIN +"=" +  m_PRNTerm[USRINDEX] + "\r\n");
			sb.Append(PRN_EOLDLY +"=" +  m_PRNEolDelay[USRINDEX] + "\r\n");
			sb.Append(PRN_ECHO +"=" +  m_PRNEcho[USRINDEX] + "\r\n");

			sb.Append(STREAM +"=" +  m_Stream[USRINDEX] + "\r\n");
			sb.Append(PRNDEST +"=" +  m_PrtDest[USRINDEX] + "\r\n");
			return sb.ToString();
		}

		/// <summary>
		/// Reports problems by tracing them and returning false instead of throwing; it looks at
		/// the default slots and the list sizes, not at the user values.
		/// </summary>
		bool VerifyParameters()
		{
			// Do not check contents of texts, want to accept current data, no matter what 
			bool bRetVal = true;
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			// Each empty default adds its own message, so one call can list every missing
			// parameter at once.
			if (m_EDPBaud[DEFINDEX].Length == 0)		sb.Append("Empty Parameter - " + EDP_BAUD + "\n");
			if (m_EDPBits[DEFINDEX].Length == 0)		sb.Append("Empty Parameter - " + EDP_BITS + "\n");
			if (m_EDPTerm[DEFINDEX].Length == 0)		sb.Append("Empty Parameter - " + EDP_TERMIN + "\n");
			if (m_EDPEolDelay[DEFINDEX].ToString().Length == 0)	sb.Append("Empty Parameter - " + EDP_EOLDLY + "\n");
			if (m_EDPEcho[DEFINDEX].Length == 0)		sb.Append("Empty Parameter - " + EDP_ECHO + "\n");

			if (m_PRNBaud[DEFINDEX].Length == 0)		sb.Append("Empty Parameter - " + PRN_BAUD + "\n");
			if (m_PRNBits[DEFINDEX].Length == 0)		sb.Append("Empty Parameter - " + PRN_BITS + "\n");
			if (m_PRNTerm[DEFINDEX].Length == 0)		sb.Append("Empty Parameter - " + PRN_TERMIN + "\n");
			if (m_PRNEolDelay[DEFINDEX].ToString().Length == 0)	sb.Append("Empty Parameter - " + PRN_EOLDLY + "\n");
			if (m_PRNEcho[DEFINDEX].Length == 0)		sb.Append("Empty Parameter - " + PRN_ECHO + "\n");
			if (m_Stream[DEFINDEX].Length == 0)		sb.Append("Empty Parameter - " + STREAM + "\n");
			if (m_PrtDest[DEFINDEX].Length == 0)		sb.Append("Empty Parameter - " + PRNDEST + "\n");

			// A list with one entry or none is reported as empty; PRN lists are not checked
			// separately because the printer shares these lists.
			if (m_BaudRates.Count <= 1)	sb.Append("Empty Textlist  - " + EDP_BAUD + "\n");
			if (m_Bits.Count <= 1)		sb.Append("Empty Textlist  - " + EDP_BITS + "\n");
			if (m_Terms.Count <= 1)		sb.Append("Empty Textlist  - " + EDP_TERMIN + "\n");
			if (m_Streams.Count <= 1)	sb.Append("Empty Textlist  - " + STREAM + "\n");
			if (m_PrintDests.Count <= 1)sb.Append("Empty Textlist  - " + PRNDEST + "\n");
			if (m_Echos.Count <= 1)		sb.Append("Empty Textlist  - " + EDP_ECHO + "\n");
			
			// Any accumulated message means at least one check failed.
			if (sb.Length > 0)
			{
				Trace.WriteLine(sb.ToString());
				bRetVal = false;
			}
			return bRetVal;
		}
		#endregion	//  ClassMethods		

		#region Implement IReloadDefaults
		/// <summary>
		/// Reloads parameter data from the defaults, marks data as Dirty. 
		///  </summary>
		void Revolution.Interfaces.IReloadDefaults.ReloadDefaults ()
		{
			// Copies each default over the user value, including both EOL delays, so every setting
			// returns to its factory state.
			m_EDPBaud[USRINDEX] = m_EDPBaud[DEFINDEX];
			m_EDPBits[USRINDEX] = m_EDPBits[DEFINDEX];
			m_EDPTerm[USRINDEX] = m_EDPTerm[DEFINDEX];
			m_EDPEolDelay[USRINDEX] = m_EDPEolDelay[DEFINDEX];
			m_EDPEcho[USRINDEX] = m_EDPEcho[DEFINDEX];

			m_PRNBaud[USRINDEX] = m_PRNBaud[DEFINDEX];
			m_PRNBits[USRINDEX] = m_PRNBits[DEFINDEX];
			m_PRNTerm[USRINDEX] = m_PRNTerm[DEFINDEX];

			m_PRNEolDelay[USRINDEX] = m_PRNEolDelay[DEFINDEX];
			m_PRNEcho[USRINDEX] = m_PRNEcho[DEFINDEX];

			m_Stream[USRINDEX] = m_Stream[DEFINDEX];
			m_PrtDest[USRINDEX] = m_PrtDest[DEFINDEX];
			// Marked dirty because the user values may now differ from what was last loaded.
			MarkAsDirty();
		}		
		#endregion // IReloadDefaults

		#region Implement IChildPrint
		/// <summary>
		/// Builds a report headed by the controller's section and element tokens, followed by one
		/// labelled line per setting.
		/// </summary>
		string Revolution.Interfaces.IChildPrint.GetPrintData(IPrintController pc)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder(MaxPrintLength);

			// The tokens come from the print controller and are prefixed to the section and
			// element title lines.
			sb.Append(pc.SectionToken + "Communications\r\n");
			sb.Append(pc.ElementToken + "Communications\r\n");
			
			// Goes through the properties, so values print in human-readable form and the delays
			// print as plain numbers.
			sb.Append("EDP Baud: " + EDPBaud + "\r\n");
			sb.Append("EDP Bits: " + EDPBits + "\r\n");
			sb.Append("EDP Terminator: " + EDPTerminator + "\r\n");
			sb.Append("EDP EOL Delay: " + EDPEolDelay.ToString() + "\r\n");
			sb.Append("EDP Echo: " + EDPEcho + "\r\n");
			sb.Append("\r\n");
			sb.Append("PRN Baud: " + PRNBaud + "\r\n");
			sb.Append("PRN Bits: " + PRNBits + "\r\n");
			sb.Append("PRN Terminator: " + PRNTerminator + "\r\n");
			sb.Append("PRN EOL Delay: " + PRNEolDelay.ToString() + "\r\n");
			sb.Append("PRN Echo: " + PRNEcho + "\r\n");
			sb.Append("\r\n");
			sb.Append("Stream: " + Stream + "\r\n");
			sb.Append("Print Destination: " + PrintDestination + "\r\n");

			return sb.ToString();
		}


		#endregion // IPrintMe


		/// <summary>
		///	Load configs from ListDictionary collections
		/// </summary>
		/// <param name="dicConfig">Collection of Lists</param>
		/// <returns></returns>
		public override bool Load(ListDictionary dicConfig)
		{
			// A null dictionary returns false and changes nothing; otherwise all twelve settings
			// are loaded and true is returned.
			bool retVal = false;
			if (dicConfig != null)
			{
				// Each setting is loaded with the TextList that translates its values, under its
				// own symbol.
				LoadParmValueArray(dicConfig, m_BaudRates, EDP_BAUD, m_EDPBaud);
				LoadParmValueArray(dicConfig, m_Bits,      EDP_BITS, m_EDPBits);
				LoadParmValueArray(dicConfig, m_Terms,     EDP_TERMIN, m_EDPTerm);
				LoadParmValueArray(dicConfig, m_Echos,     EDP_ECHO, m_EDPEcho);
				// The delay has no TextList, so null is passed for the list.
				LoadParmValueArray(dicConfig, null,        EDP_EOLDLY, m_EDPEolDelay);
				
				// The printer settings reuse the EDP lists, so the printer accepts the same value
				// sets as the EDP channel.
				LoadParmValueArray(dicConfig, m_BaudRates, PRN_BAUD, m_PRNBaud);
				LoadParmValueArray(dicConfig, m_Bits,      PRN_BITS, m_PRNBits);
				LoadParmValueArray(dicConfig, m_Terms,     PRN_TERMIN, m_PRNTerm);
				LoadParmValueArray(dicConfig, null,        PRN_EOLDLY, m_PRNEolDelay);
				LoadParmValueArray(dicConfig, m_Echos,     PRN_ECHO, m_PRNEcho);

				LoadParmValueArray(dicConfig, m_Streams,   STREAM, m_Stream);
				LoadParmValueArray(dicConfig, m_PrintDests, PRNDEST, m_PrtDest);

				// Data just loaded from configuration counts as unchanged.
				MarkAsNotDirty();
				retVal = true;
			}
			return retVal;
		}

		/// <summary>
		/// Reads every setting from the indicator over the given communication interface and always
		/// returns true.
		/// </summary>
		public override bool GetFromIndicator(IIndicatorComm IndicatorComm)
		{
			bool bRetVal = true;
			LoadParmValueArray( IndicatorComm,  EDP_BAUD, m_EDPBaud);
			LoadParmValueArray( IndicatorComm,  EDP_BITS, m_EDPBits);
			LoadParmValueArray( IndicatorComm,  EDP_TERMIN, m_EDPTerm);
			LoadParmValueArray( IndicatorComm,  EDP_EOLDLY, m_EDPEolDelay);
			LoadParmValueArray( IndicatorComm,  EDP_ECHO, m_EDPEcho);
				
			LoadParmValueArray( IndicatorComm,  PRN_BAUD, m_PRNBaud);
			LoadParmValueArray( IndicatorComm,  PRN_BITS, m_PRNBits);
			LoadParmValueArray( IndicatorComm,  PRN_TERMIN, m_PRNTerm);
			LoadParmValueArray( IndicatorComm,  PRN_EOLDLY, m_PRNEolDelay);
			LoadParmValueArray( IndicatorComm,  PRN_ECHO, m_PRNEcho);

			LoadParmValueArray( IndicatorComm,  STREAM, m_Stream);
			LoadParmValueArray( IndicatorComm,  PRNDEST, m_PrtDest);
			// Marked dirty, unlike Load, so values read from the indicator count as changed.
			MarkAsDirty();
			return bRetVal;
		}


		#region Properties
		/// <summary>
		/// Lets callers check a delay against the same 0 to 255 bound the setters enforce.
		/// </summary>
		public int MaxEOLDelay
		{
			get { return MAX_EOL_DELAY; }
		}
		public string EDPBaud
		{
			// Translates the stored machine value to its human-readable text through the shared
			// baud list.
			get {return m_BaudRates.GetHumanReadable(m_EDPBaud[USRINDEX]);}
			set 
			{
				// An empty result means the text is not in the list; the setter then throws and
				// leaves the stored value and dirty state unchanged.
				string strTemp = m_BaudRates.GetMachineReadable(value);
				if (strTemp.Length > 0)
				{
					m_EDPBaud[USRINDEX] = strTemp;
					MarkAsDirty();
				}
				else {throw new ArgumentOutOfRangeException("Value out of range");}
			}
		}
		/// <summary>
		/// Returns the shared static list itself, so changes made through it affect every setting
		/// that uses it.
		/// </summary>
		public TextList BaudRates {get{return m_BaudRates;}}

		public string EDPBits
		{
			get {return m_Bits.GetHumanReadable(m_EDPBits[USRINDEX]);}
			set 
			{
				string strTemp = m_Bits.GetMachineReadable(value);
				if (strTemp.Length > 0)
				{
					m_EDPBits[USRINDEX] = strTemp;
					MarkAsDirty();
				}
				else {throw new ArgumentOutOfRangeException("Value out of range");}
			}
		}
		public TextList BitSettings {get{return m_Bits;}}

		public string EDPTerminator
		{
			get {return m_Terms.GetHumanReadable(m_EDPTerm[USRINDEX]);}
			set 
			{
				string strTemp = m_Terms.GetMachineReadable(value);
				if (strTemp.Length > 0)
				{
					m_EDPTerm[USRINDEX] = strTemp;
					MarkAsDirty();
				}
				else {throw new ArgumentOutOfRangeException("Value out of range");}
			}
		}

		public TextList Terminators {get{return m_Terms;}}

		
		/// <summary>
		/// Accepts 0 to 255 inclusive; for example 255 is stored and marks the data dirty, while
		/// 256 or -1 throws without changing anything.
		/// </summary>
		public int EDPEolDelay
		{
			get {return m_EDPEolDelay[USRINDEX];}
			set 
			{
				if (value < 0 || value > MAX_EOL_DELAY) {throw new ArgumentOutOfRangeException("Value out of range");}
				m_EDPEolDelay[USRINDEX] = value; 
				MarkAsDirty();
			}
		}
		public string EDPEcho
		{
			get {return m_Echos.GetHumanReadable(m_EDPEcho[USRINDEX]);}
			set 
			{
				string strTemp = m_Echos.GetMachineReadable(value);
				if (strTemp.Length > 0)
				{
					m_EDPEcho[USRINDEX] = strTemp;
					MarkAsDirty();
				}
				else {throw new ArgumentOutOfRangeException("Value out of range");}
			}
		}
		public TextList Echos {get{return m_Echos;}}



		/// <summary>
		/// Validated against the same baud list as EDPBaud, so both channels accept the same rates.
		/// </summary>
		public string PRNBaud
		{
			get {return m_BaudRates.GetHumanReadable(m_PRNBaud[USRINDEX]);}
			set 
			{
				string strTemp = m_BaudRates.GetMachineReadable(value);
				if (strTemp.Length > 0)
				{
					m_PRNBaud[USRINDEX] = strTemp;
					MarkAsDirty();
				}
				else {throw new ArgumentOutOfRangeException("Value out of range");}
			}
		}

		public string PRNBits
		{
			get {return m_Bits.GetHumanReadable(m_PRNBits[USRINDEX]);}
			set 
			{
				string strTemp = m_Bits.GetMachineReadable(value);
				if (strTemp.Length > 0)
				{
					m_PRNBits[USRINDEX] = strTemp;
					MarkAsDirty();
				}
				else {throw new ArgumentOutOfRangeException("Value out of range");}
			}
		}

		public string PRNTerminator
		{
			get {return m_Terms.GetHumanReadable(m_PRNTerm[USRINDEX]);}
			set 
			{
				string strTemp = m_Terms.GetMachineReadable(value);
				if (strTemp.Length > 0)
				{
					m_PRNTerm[USRINDEX] = strTemp;
					MarkAsDirty();
				}
				else {throw new ArgumentOutOfRangeException("Value out of range");}
			}
		}

		/// <summary>
		/// Same 0 to 255 range check as EDPEolDelay, applied to the printer slot.
		/// </summary>
		public int PRNEolDelay
		{
			get {return m_PRNEolDelay[USRINDEX];}
			set 
			{
				if (value < 0 || value > MAX_EOL_DELAY) {throw new ArgumentOutOfRangeException("Value out of range");}
				m_PRNEolDelay[USRINDEX] = value; 
				MarkAsDirty();
			}
		}

		public string PRNEcho
		{
			get {return m_Echos.GetHumanReadable(m_PRNEcho[USRINDEX]);}
			set 
			{
				string strTemp = m_Echos.GetMachineReadable(value);
				if (strTemp.Length > 0)
				{
					m_PRNEcho[USRINDEX] = strTemp;
					MarkAsDirty();
				}
				else {throw new ArgumentOutOfRangeException("Value out of range");}
			}
		}

		/// <summary>
		/// Translated through the stream list rather than the EDP lists; unknown text throws just
		/// as in the other setters.
		/// </summary>
		public string Stream
		{
			get {return m_Streams.GetHumanReadable(m_Stream[USRINDEX]);}
			set 
			{
				string strTemp = m_Streams.GetMachineReadable(value);
				if (strTemp.Length > 0)
				{
					m_Stream[USRINDEX] = strTemp;
					MarkAsDirty();
				}
				else {throw new ArgumentOutOfRangeException("Value out of range");}
			}
		}
		public TextList Streams {get{return m_Streams;}}

		/// <summary>
		/// Stores the machine-readable print destination found in the print-destination list, or
		/// throws if the text is not listed.
		/// </summary>
		public string PrintDestination
		{
			get {return m_PrintDests.GetHumanReadable(m_PrtDest[USRINDEX]);}
			set 
			{
				string strTemp = m_PrintDests.GetMachineReadable(value);
				if (strTemp.Length > 0)
				{
					m_PrtDest[USRINDEX] = strTemp;
					MarkAsDirty();
				}
				else {throw new ArgumentOutOfRangeException("Value out of range");}
			}
		}
		/// <summary>
		/// Shared static list of print destinations, the same one the PrintDestination setter
		/// validates against.
		/// </summary>
		public TextList PrintDestinations {get{return m_PrintDests;}}



		#endregion // Properties

	}	
}
