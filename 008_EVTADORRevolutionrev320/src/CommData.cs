/*
 * Holds the indicator's communication port settings and moves them between a defaults document, a
 * parameter dictionary, the indicator and text output. The settings cover two serial channels,
 * named EDP and PRN, plus a stream setting and a print destination. Each setting lives in a
 * two-slot array: the DEFINDEX slot keeps the factory default, and the USRINDEX slot keeps the
 * working value that accessors, configuration output and printing read. Shared static TextLists,
 * built at construction from the dataset's human-readable and machine-readable entries, translate
 * between stored codes and display text. Only one instance is live at a time through Create. The
 * dirty flag is set by each accepted change, by ReloadDefaults and by GetFromIndicator, and is
 * cleared after factory defaults or a dictionary load.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Collections.Specialized;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev320 
{
	/// <summary>
	/// Communication port settings of the indicator.
	/// </summary>
	public sealed class CommData : IndicatorChildBase, IReloadDefaults, IChildPrint, IDisposable
	{
		/// <summary>
		/// The base constructor receives this to locate the dataset element whose type attribute is
		/// CommPort in the XML document.
		/// </summary>
		private const string XPATH = "//Revolution/Indicator/Dataset[@type='CommPort']";

		/// <summary>
		/// Inclusive upper bound checked by both address setters; the lower bound is 0, so 256
		/// addresses from 0 to 255 are accepted.
		/// </summary>
		private const int MAX_485ADDRESS = 255;
		/// <summary>
		/// Inclusive upper bound checked by both EOL delay setters, in the same units as the stored
		/// delays; negative values are rejected as well.
		/// </summary>
		private const double MAX_EOL_DELAY = 255.0;

		#region Constant Variable Declarations
		/// <summary>
		/// Each key is used to fetch its default and its list entries, to find its value in a
		/// loaded dictionary or on the indicator, and as the name written before "=" in
		/// GetConfigData.
		/// </summary>
		private const string EDP_BAUD	 = "EDP.BAUD";
		private const string EDP_BITS	 = "EDP.BITS";
		private const string EDP_TERMIN	 = "EDP.TERMIN";
		private const string EDP_EOLDLY	 = "EDP.EOLDLY";
		private const string EDP_ADDRESS = "EDP.ADDRESS";
		private const string EDP_PORT	 = "EDP.PORT";
		private const string EDP_ECHO	 = "EDP.ECHO";
		/// <summary>
		/// PRN keys have defaults of their own but no lists; their text settings are translated
		/// with the lists built from the EDP keys.
		/// </summary>
		private const string PRN_BAUD	 = "PRN.BAUD";
		private const string PRN_BITS	 = "PRN.BITS";
		private const string PRN_TERMIN	 = "PRN.TERMIN";
		private const string PRN_EOLDLY	 = "PRN.EOLDLY";
		private const string PRN_ADDRESS = "PRN.ADDRESS";
		private const string PRN_PORT	 = "PRN.PORT";
		private const string PRN_ECHO	 = "PRN.ECHO";
		private const string STREAM	 = "STREAM";
		private const string PRNDEST	 = "PRNDEST";
		#endregion

		#region Constant Properties

		/// <summary>
		/// Exposes MAX_485ADDRESS so callers can bound input by the same limit the address setters
		/// enforce.
		/// </summary>
		public int Max485Address
		{
			get
			{
				return MAX_485ADDRESS;
			}
		}
		/// <summary>
		/// Exposes MAX_EOL_DELAY so callers can bound input by the same limit the delay setters
		/// enforce.
		/// </summary>
		public double MaxEOLDelay
		{
			get
			{
				return MAX_EOL_DELAY;
			}
		}				
		#endregion	


		#region Variable Declarations

		/// <summary>
		/// Slot DEFINDEX holds the factory default and slot USRINDEX the working value;
		/// ReloadDefaults copies the first into the second. The string arrays hold machine-readable
		/// codes, not display text.
		/// </summary>
		private string[] m_EDPBaud		= new string[2];
		private string[] m_EDPBits		= new string[2];
		private string[] m_EDPTerm		= new string[2];
		/// <summary>
		/// Delays and addresses are stored as numbers, not list codes, so Load passes no TextList
		/// for them and their setters check ranges instead.
		/// </summary>
		private double[] m_EDPEolDelay	= new double[2];
		private int   [] m_EDPAddress	= new int   [2];
		private string[] m_EDPEcho		= new string[2];
		private string[] m_EDPPort		= new string[2];
		private string[] m_PRNBaud		= new string[2];
		private string[] m_PRNBits		= new string[2];
		private string[] m_PRNTerm		= new string[2];
		private double[] m_PRNEolDelay	= new double[2];
		private int   [] m_PRNAddress	= new int   [2];
		private string[] m_PRNEcho		= new string[2];
		private string[] m_PRNPort		= new string[2];
		private string[] m_PrtDest      = new string[2];
		private string[] m_Stream		= new string[2];

		#endregion
		#region Variable List Declarations
		/// <summary>
		/// These lists are static, so all instances share them and each new construction replaces
		/// them. Ports serves both EDPPort and PRNPort, and likewise for baud, bits, terminator and
		/// echo.
		/// </summary>
		static private TextList m_BaudRates;
		static private TextList m_Bits;
		static private TextList m_Terms;
		static private TextList m_Streams;
		static private TextList m_PrintDests;
		static private TextList m_Ports;
		static private TextList m_Echos;

		#endregion

		#region Constructor

		/// <summary>
		/// Private so that instances come only from Create. The lists are built here, before any
		/// accessor can translate a value.
		/// </summary>
		private CommData( XmlDocument xmlDoc, IIndicator indicator ) : base( xmlDoc, XPATH, indicator )
		{
			this.LoadLists();
		}

		// create singleton
		static private CommData m_singletonInstance	= null;
		/// <summary>
		/// Returns the live instance if there is one and ignores both arguments in that case; only
		/// the first call, or the first after Dispose, builds an object from xmlDoc and indicator.
		/// </summary>
		static public CommData Create( XmlDocument xmlDoc, IIndicator indicator )
		{	
			if ( m_singletonInstance == null )
			{	m_singletonInstance = new CommData( xmlDoc, indicator ); }

			return m_singletonInstance;
		}

		#endregion

		/// <summary>
		/// Dispose of object
		/// </summary>
		public void Dispose()
		{
			// Only clears the static reference so the next Create builds a new instance; the
			// static lists and this object's arrays are left as they are.
			m_singletonInstance = null;
		}

		/// <summary>
		/// Returns object name 
		/// </summary>
		/// <returns>Name </returns>
		protected internal override string ObjectName()
		{
			return "Comm Port Data";
		}

		/// <summary>
		/// Creates my children objects if any
		/// </summary>
		protected override void CreateMyChildren( XmlDocument xmlDoc  )
		{
		}

		/// <summary>
		/// Load Factory Defaults
		/// </summary>
		/// <param name="xmlDoc">Defaults XML document</param>
		protected override void LoadFactoryDefaults( XmlDocument xmlDoc )
		{
			// Any exception, for example from a default that does not parse as a number, is traced
			// and swallowed. Fields assigned before it keep their new defaults, while the later
			// fields, the copy into the working slot and the dirty reset are skipped.
			try
			{
				m_EDPBaud	[DEFINDEX] = this.GetDefaultValue(EDP_BAUD	 );
				m_EDPBits	[DEFINDEX] = this.GetDefaultValue(EDP_BITS	 );
				m_EDPTerm	[DEFINDEX] = this.GetDefaultValue(EDP_TERMIN );
				// Parsed with the invariant culture, so a default written as "2.5" reads as two
				// and a half whatever the machine's locale is.
				m_EDPEolDelay	[DEFINDEX] = double.Parse(this.GetDefaultValue(EDP_EOLDLY ), CultureInfo.InvariantCulture );
				// The address default must be an integer string such as "1"; a value like "1.0"
				// makes int.Parse throw, which ends the load in the catch below.
				m_EDPAddress	[DEFINDEX] = int.Parse(this.GetDefaultValue(EDP_ADDRESS ), CultureInfo.InvariantCulture );
				m_EDPPort	[DEFINDEX] = this.GetDefaultValue(EDP_PORT	 );
				m_EDPEcho	[DEFINDEX] = this.GetDefaultValue(EDP_ECHO );
				m_PRNBaud	[DEFINDEX] = this.GetDefaultValue(PRN_BAUD	 );
				m_PRNBits	[DEFINDEX] = this.GetDefaultValue(PRN_BITS	 );
				m_PRNTerm	[DEFINDEX] = this.GetDefaultValue(PRN_TERMIN );
				m_PRNEolDelay	[DEFINDEX] = double.Parse(this.GetDefaultValue(PRN_EOLDLY ), CultureInfo.InvariantCulture );
				m_PRNAddress	[DEFINDEX] = int.Parse(this.GetDefaultValue(PRN_ADDRESS ), CultureInfo.InvariantCulture );
				m_PRNPort	[DEFINDEX] = this.GetDefaultValue(PRN_PORT	 );
				m_PRNEcho	[DEFINDEX] = this.GetDefaultValue(PRN_ECHO );
				m_Stream	[DEFINDEX] = this.GetDefaultValue(STREAM );
				m_PrtDest	[DEFINDEX] = this.GetDefaultValue(PRNDEST );

				((IReloadDefaults)this).ReloadDefaults();

				// ReloadDefaults above copies every default into the working slot and sets the
				// dirty flag; clearing the flag here makes freshly loaded defaults count as
				// unchanged.
				this.MarkAsNotDirty();
			}
			catch ( Exception ex )
			{
				System.Diagnostics.Trace.WriteLine( ex.ToString() );
			}
		}
		#region Lists
		/// <summary>
		/// Builds each shared list from the human-readable and machine-readable entries for one
		/// key. A failure is traced and leaves the remaining lists as they were, which is null if
		/// this is the first construction.
		/// </summary>
		private void LoadLists( )
		{
			try
			{
				m_BaudRates = new TextList( this.GetHRValue (EDP_BAUD   ), this.GetMRValue (EDP_BAUD   ) );
				m_Bits      = new TextList( this.GetHRValue (EDP_BITS   ), this.GetMRValue (EDP_BITS   ) );
				m_Terms     = new TextList( this.GetHRValue (EDP_TERMIN ), this.GetMRValue (EDP_TERMIN ) );
				m_Ports     = new TextList( this.GetHRValue (EDP_PORT   ), this.GetMRValue (EDP_PORT   ) );
				m_Echos     = new TextList( this.GetHRValue (EDP_ECHO   ), this.GetMRValue (EDP_ECHO   ) );
				m_Streams   = new TextList( this.GetHRValue (STREAM     ), this.GetMRValue (STREAM     ) );
				m_PrintDests = new TextList( this.GetHRValue( PRNDEST ), this.GetMRValue( PRNDEST ) );
			}
			catch( Exception ex )
			{
				System.Diagnostics.Trace.WriteLine( ex.ToString() );
			}
		}
		#endregion

		/// <summary>
		/// Returns string of dataset for configuration
		/// </summary>
		/// <returns></returns>
		protected internal override string GetConfigData()
		{
			// Produces one "KEY=value" line per setting, each ended by CR LF, in a fixed order:
			// the EDP group, the PRN group, then STREAM and PRNDEST, all taken from the working
			// slot.
			StringBuilder configData = new StringBuilder( this.MaxDataLength );

			// Text settings are written as their stored machine-readable codes, not as the display
			// text that the properties return.
			configData.Append ( EDP_BAUD	 + "=" + m_EDPBaud    [USRINDEX].ToString()	+ "\r\n");
			configData.Append ( EDP_BITS	 + "=" + m_EDPBits    [USRINDEX].ToString()	+ "\r\n"); 
			configData.Append ( EDP_TERMIN	 + "=" + m_EDPTerm    [USRINDEX].ToString()	+ "\r\n");
			// The invariant culture keeps the decimal point a period, so a delay of 2.5 is written
			// "EDP.EOLDLY=2.5" even where the locale would write "2,5".
			configData.Append ( EDP_EOLDLY	 + "=" + m_EDPEolDelay[USRINDEX].ToString(CultureInfo.InvariantCulture)	+ "\r\n");
			configData.Append ( EDP_ADDRESS  + "=" + m_EDPAddress [USRINDEX].ToString()	+ "\r\n");
			configData.Append ( EDP_PORT	 + "=" + m_EDPPort    [USRINDEX].ToString()	+ "\r\n");
			configData.Append ( EDP_ECHO	 + "=" + m_EDPEcho    [USRINDEX].ToString()	+ "\r\n");
			configData.Append ( PRN_BAUD	 + "=" + m_PRNBaud    [USRINDEX].ToString()	+ "\r\n");
			configData.Append ( PRN_BITS	 + "=" + m_PRNBits    [USRINDEX].ToString()	+ "\r\n");
			configData.Append ( PRN_TERMIN	 + "=" + m_PRNTerm    [USRINDEX].ToString()	+ "\r\n");
			configData.Append ( PRN_EOLDLY	 + "=" + m_PRNEolDelay[USRINDEX].ToString(CultureInfo.InvariantCulture)	+ "\r\n");
			configData.Append ( PRN_ADDRESS  + "=" + m_PRNAddress [USRINDEX].ToString()	+ "\r\n");
			configData.Append ( PRN_PORT	 + "=" + m_PRNPort    [USRINDEX].ToString()	+ "\r\n");
			configData.Append ( PRN_ECHO	 + "=" + m_PRNEcho    [USRINDEX].ToString()	+ "\r\n");
			configData.Append ( STREAM	 + "=" + m_Stream     [USRINDEX].ToString()	+ "\r\n");
			configData.Append ( PRNDEST 	 + "=" + m_PrtDest    [USRINDEX].ToString()	+ "\r\n");

			return configData.ToString();
		}

		/// <summary>
		/// Validates current parameters
		/// </summary>
		/// <returns></returns>
		private bool VerifyParameters()
		{
			// Checks the default slot of every setting and the size of every shared list, and
			// collects one message line per problem. Any messages are traced together and the
			// method returns false; otherwise it returns true.
			bool retVal = true;

			StringBuilder OutputStr = new StringBuilder();

			if (m_EDPBaud[DEFINDEX].ToString().Length == 0)
			{ OutputStr.Append( "Empty Parameter - " + EDP_BAUD   + "\n" );}
			if (m_EDPBits[DEFINDEX].ToString().Length == 0)
			{ OutputStr.Append( "Empty Parameter - " + EDP_BITS   + "\n" );}
			if (m_EDPTerm[DEFINDEX].ToString().Length == 0)
			{ OutputStr.Append( "Empty Parameter - " + EDP_TERMIN + "\n" );}
			if (m_EDPEolDelay[DEFINDEX].ToString().Length == 0)
			{ OutputStr.Append( "Empty Parameter - " + EDP_EOLDLY + "\n" );}
			if (m_EDPAddress[DEFINDEX].ToString().Length == 0)
			{ OutputStr.Append( "Empty Parameter - " + EDP_ADDRESS+ "\n" );}
			if (m_EDPEcho[DEFINDEX].ToString().Length == 0)
			{ OutputStr.Append( "Empty Parameter - " + EDP_ECHO+ "\n" );}
			if (m_EDPPort[DEFINDEX].ToString().Length == 0)
			{ OutputStr.Append( "Empty Parameter - " + EDP_PORT + "\n" );}
			if (m_PRNBaud[DEFINDEX].ToString().Length == 0)
			{ OutputStr.Append( "Empty Parameter - " + PRN_BAUD   + "\n" );}
			if (m_PRNBits[DEFINDEX].ToString().Length == 0)
			{ OutputStr.Append( "Empty Parameter - " + PRN_BITS   + "\n" );}
			if (m_PRNTerm[DEFINDEX].ToString().Length == 0)
			{ OutputStr.Append( "Empty Parameter - " + PRN_TERMIN + "\n" );}
			if (m_PRNEolDelay[DEFINDEX].ToString().Length == 0)
			{ OutputStr.Append( "Empty Parameter - " + PRN_EOLDLY + "\n" );}
			if (m_PRNAddress[DEFINDEX].ToString().Length == 0)
			{ OutputStr.Append( "Empty Parameter - " + PRN_ADDRESS+ "\n" );}
			if (m_PRNEcho[DEFINDEX].ToString().Length == 0)
			{ OutputStr.Append( "Empty Parameter - " + PRN_ECHO+ "\n" );}
			if (m_PRNPort[DEFINDEX].ToString().Length == 0)
			{ OutputStr.Append( "Empty Parameter - " + PRN_PORT + "\n" );}
			if (m_Stream[DEFINDEX].ToString().Length == 0)
			{ OutputStr.Append( "Empty Parameter - " + STREAM + "\n" );}
			if (m_PrtDest[DEFINDEX].ToString().Length == 0)
			{ OutputStr.Append( "Empty Parameter - " + PRNDEST + "\n" );}
			
			// A list with one entry or none is reported as empty. Only seven lists are checked
			// because the PRN settings use the same ones.
			if ( m_BaudRates.Count <= 1 )
			{ 	OutputStr.Append( "Empty Textlist  - " + EDP_BAUD  + "\n" );}
			if ( m_Bits.Count <= 1 )
			{   OutputStr.Append( "Empty Textlist  - " + EDP_BITS  + "\n" );}
			if ( m_Terms.Count <= 1 )
			{   OutputStr.Append( "Empty Textlist  - " + EDP_TERMIN + "\n" );}
			if ( m_Ports.Count <= 1 )
			{   OutputStr.Append( "Empty Textlist  - " + EDP_PORT + "\n" );}			
			if ( m_Echos.Count <= 1 )
			{   OutputStr.Append( "Empty Textlist  - " + EDP_ECHO + "\n" );}			
			if ( m_Streams.Count <= 1 )
			{   OutputStr.Append( "Empty Textlist  - " + STREAM + "\n" );}
			if ( m_PrintDests.Count <= 1 )
			{   OutputStr.Append( "Empty Textlist  - " + PRNDEST + "\n" );}
			
			if ( OutputStr.Length > 0)
			{
				System.Diagnostics.Trace.WriteLine( OutputStr.ToString() );
				retVal = false;
			}

			return retVal;
		}
		#region Childern
		
		#region IReloadDefaults Members

		/// <summary>
		/// re-loads default parameters into current data
		/// </summary>
		void IReloadDefaults.ReloadDefaults()
		{
			// Overwrites every working value with its default. The object is then marked dirty
			// because the working set now differs from whatever was last loaded or read.
			m_EDPBaud    [USRINDEX] = m_EDPBaud		[DEFINDEX];
			m_EDPBits    [USRINDEX] = m_EDPBits		[DEFINDEX];
			m_EDPTerm    [USRINDEX] = m_EDPTerm		[DEFINDEX];
			m_EDPEolDelay[USRINDEX] = m_EDPEolDelay	[DEFINDEX];
			m_EDPAddress [USRINDEX] = m_EDPAddress	[DEFINDEX];
			m_EDPPort    [USRINDEX] = m_EDPPort		[DEFINDEX];
			m_EDPEcho    [USRINDEX] = m_EDPEcho		[DEFINDEX];
			m_PRNBaud    [USRINDEX] = m_PRNBaud		[DEFINDEX];
			m_PRNBits    [USRINDEX] = m_PRNBits		[DEFINDEX];
			m_PRNTerm    [USRINDEX] = m_PRNTerm		[DEFINDEX];
			m_PRNEolDelay[USRINDEX] = m_PRNEolDelay	[DEFINDEX];
			m_PRNAddress [USRINDEX] = m_PRNAddress	[DEFINDEX];
			m_PRNPort    [USRINDEX] = m_PRNPort		[DEFINDEX];
			m_PRNEcho    [USRINDEX] = m_PRNEcho		[DEFINDEX];
			m_Stream     [USRINDEX] = m_Stream		[DEFINDEX];
			m_PrtDest    [USRINDEX] = m_PrtDest	[DEFINDEX];

			this.MarkAsDirty();
		}

		#endregion

		#region IChildPrint Members

		/// <summary>
		/// Returns string of current parameters for formatted 
		/// printing
		/// </summary>
		/// <returns>string</returns>
		string IChildPrint.GetPrintData( IPrintController pc )
		{
			// Output begins with the print controller's section and element tokens, each followed
			// by "Communications". The value lines follow with labels meant for people.
			StringBuilder configData = new StringBuilder( this.MaxPrintLength );

			configData.Append( pc.SectionToken + "Communications" + "\r\n");
			configData.Append( pc.ElementToken + "Communications" + "\r\n");

			// EDP 
			configData.Append ( "EDP Baud: "    + this.EDPBaud		+ "\r\n");
			configData.Append ( "EDP Bits: "    + this.EDPBits		+ "\r\n"); 
			configData.Append ( "EDP Terminator: "    + this.EDPTerminator	+ "\r\n");
			// String concatenation formats the delay with the current culture, unlike the
			// invariant formatting in GetConfigData.
			configData.Append ( "EDP EOL Delay: "    + this.EDPEolDelay	+ "\r\n");
			configData.Append ( "EDP Address: "	    + this.EDPAddress	+ "\r\n");
			configData.Append ( "EDP Port: "    + this.EDPPort		+ "\r\n");
			configData.Append ( "EDP Echo: "    + this.EDPEcho		+ "\r\n");
			// Blank lines separate the EDP group, the PRN group and the stream and destination
			// pair.
			configData.Append("\r\n" );
			// PRN 
			configData.Append ( "PRN Baud: "    + this.PRNBaud		+ "\r\n");
			configData.Append ( "PRN Bits: "    + this.PRNBits		+ "\r\n"); 
			configData.Append ( "PRN Terminator: "    + this.PRNTerminator	+ "\r\n");
			configData.Append ( "PRN EOL Delay: "    + this.PRNEolDelay	+ "\r\n");
			configData.Append ( "PRN Address: "	    + this.PRNAddress	+ "\r\n");
			configData.Append ( "PRN Port: "    + this.PRNPort		+ "\r\n");
			configData.Append ( "PRN Echo: "    + this.PRNEcho		+ "\r\n");
			configData.Append("\r\n" );
			configData.Append ( "Stream: " + this.Stream		+ "\r\n");
			configData.Append ( "Print Destination: " + this.PrintDestination		+ "\r\n");

			return configData.ToString();
		}

		#endregion
		#endregion

		/// <summary>
		/// Loads object with given settings
		/// </summary>
		/// <param name="dicConfig">Parameter List</param>
		/// <returns>Success or fail</returns>
		public override bool Load ( ListDictionary dicConfig  )
		{
			// A null dictionary leaves every value untouched and returns false.
			bool retVal = false;

			if (dicConfig != null)
			{

				// Each call gets the list that belongs to its setting, or null for the numeric
				// delays and addresses, which have none. The PRN settings are paired with the same
				// lists as EDP.
				this.LoadParmValueArray ( dicConfig, m_BaudRates, EDP_BAUD   , m_EDPBaud     );
				this.LoadParmValueArray ( dicConfig, m_Bits     , EDP_BITS   , m_EDPBits     );
				this.LoadParmValueArray ( dicConfig, m_Terms    , EDP_TERMIN , m_EDPTerm     );
				this.LoadParmValueArray ( dicConfig, null       , EDP_EOLDLY , m_EDPEolDelay );
				this.LoadParmValueArray ( dicConfig, null       , EDP_ADDRESS, m_EDPAddress  );
				this.LoadParmValueArray ( dicConfig, m_Ports    , EDP_PORT   , m_EDPPort     );
				this.LoadParmValueArray ( dicConfig, m_Echos    , EDP_ECHO   , m_EDPEcho     );
				this.LoadParmValueArray ( dicConfig, m_BaudRates, PRN_BAUD   , m_PRNBaud     );
				this.LoadParmValueArray ( dicConfig, m_Bits     , PRN_BITS   , m_PRNBits     );
				this.LoadParmValueArray ( dicConfig, m_Terms    , PRN_TERMIN , m_PRNTerm     );
				this.LoadParmValueArray ( dicConfig, null       , PRN_EOLDLY , m_PRNEolDelay );
				this.LoadParmValueArray ( dicConfig, null       , PRN_ADDRESS, m_PRNAddress  );
				this.LoadParmValueArray ( dicConfig, m_Ports    , PRN_PORT   , m_PRNPort     );
				this.LoadParmValueArray ( dicConfig, m_Echos    , PRN_ECHO   , m_PRNEcho     );
				this.LoadParmValueArray ( dicConfig, m_Streams  , STREAM     , m_Stream      );
				this.LoadParmValueArray ( dicConfig, m_PrintDests, PRNDEST   , m_PrtDest     );

				// Loaded values count as unchanged, so the dirty flag is cleared before reporting
				// success.
				this.MarkAsNotDirty();
				retVal = true;
			}

			return retVal;
		}

		/// <summary>
		/// Queries indicator for settings for this object
		/// </summary>
		/// <param name="IndicatorComm">Indicator</param>
		/// <returns>Success or fail</returns>
		public override bool GetFromIndicator(IIndicatorComm IndicatorComm)
		{
			// retVal is never changed, so this method always returns true.
			bool retVal = true;

			// Same sixteen keys and arrays as Load, but read through the indicator connection, and
			// no list is passed.
			this.LoadParmValueArray ( IndicatorComm, EDP_BAUD   , m_EDPBaud     );
			this.LoadParmValueArray ( IndicatorComm, EDP_BITS   , m_EDPBits     );
			this.LoadParmValueArray ( IndicatorComm, EDP_TERMIN , m_EDPTerm     );
			this.LoadParmValueArray ( IndicatorComm, EDP_EOLDLY , m_EDPEolDelay );
			this.LoadParmValueArray ( IndicatorComm, EDP_ADDRESS, m_EDPAddress  );
			this.LoadParmValueArray ( IndicatorComm, EDP_PORT   , m_EDPPort     );
			this.LoadParmValueArray ( IndicatorComm, EDP_ECHO   , m_EDPEcho     );
			this.LoadParmValueArray ( IndicatorComm, PRN_BAUD   , m_PRNBaud     );
			this.LoadParmValueArray ( IndicatorComm, PRN_BITS   , m_PRNBits     );
			this.LoadParmValueArray ( IndicatorComm, PRN_TERMIN , m_PRNTerm     );
			this.LoadParmValueArray ( IndicatorComm, PRN_EOLDLY , m_PRNEolDelay );
			this.LoadParmValueArray ( IndicatorComm, PRN_ADDRESS, m_PRNAddress  );
			this.LoadParmValueArray ( IndicatorComm, PRN_PORT   , m_PRNPort     );
			this.LoadParmValueArray ( IndicatorComm, PRN_ECHO   , m_PRNEcho     );
			this.LoadParmValueArray ( IndicatorComm, STREAM     , m_Stream      );
			this.LoadParmValueArray ( IndicatorComm, PRNDEST    , m_PrtDest     );
	
			// Unlike Load, values read from the indicator leave the object marked dirty.
			this.MarkAsDirty();

			return retVal;
		}

		#region Other Lists
		/// <summary>
		/// Each of these getters returns the shared list that the matching setters use to translate
		/// display text into stored codes.
		/// </summary>
		public TextList Ports
		{
			get     
			{ return m_Ports; }
		}	
		public TextList Echos
		{
			get     
			{ return m_Echos; }
		}	
		public TextList Streams
		{
			get     
			{ return m_Streams; }
		}
		public TextList Terminators
		{
			get     
			{ return m_Terms; }
		}
		public TextList BitSettings
		{
			get     
			{ return m_Bits; }
		}
		public TextList BaudRates
		{
			get     
			{ return m_BaudRates; }
		}
		public TextList PrintDestinations
		{
			get     
			{ return m_PrintDests; }
		}
		#endregion

		#region Accessors

		public string Stream
		{
			get     
			{ return m_Streams.GetHumanReadable( m_Stream[USRINDEX]); }
			set     
			{
				// An empty translation is treated as not found. In that case the stored code and
				// the dirty flag stay as they were, and ArgumentOutOfRangeException is thrown.
				string st = m_Streams.GetMachineReadable( value);
				if ( st.Length > 0 )
				{ 
					m_Stream[USRINDEX] = st; 
					this.MarkAsDirty();
				}
				else
				{ throw new ArgumentOutOfRangeException("Value out of range"); }
			}
		}
		public string PrintDestination
		{
			// Works like Stream, but with the print destination list and the m_PrtDest array.
			get     
			{ return m_PrintDests.GetHumanReadable( m_PrtDest[USRINDEX]); }
			set     
			{
				string st = m_PrintDests.GetMachineReadable( value);
				if ( st.Length > 0 )
				{ 
					m_PrtDest[USRINDEX] = st; 
					this.MarkAsDirty();
				}
				else
				{ throw new ArgumentOutOfRangeException("Value out of range"); }
			}
		}
			////////////////////////
			// EDP Comm Accessors //
			////////////////////////

			public string EDPBaud
			{
				// Shows the EDP baud code as display text from the shared baud list. The setter
				// stores only text that translates to a non-empty code and marks the object dirty
				// only then.
				get     
				{ return m_BaudRates.GetHumanReadable( m_EDPBaud[USRINDEX] ); }
				set     
				{
					string st = m_BaudRates.GetMachineReadable( value);
					if ( st.Length > 0 )
					{ 
						m_EDPBaud[USRINDEX] = st;
						this.MarkAsDirty();
					}
					else
					{ throw new ArgumentOutOfRangeException("Value out of range"); }
				}
			}
			public string EDPBits
			{
				// Works like EDPBaud, with the bits list.
				get     
				{ return m_Bits.GetHumanReadable( m_EDPBits[USRINDEX]); }
				set     
				{
					string st = m_Bits.GetMachineReadable( value);
					if ( st.Length > 0 )
					{ 
						m_EDPBits[USRINDEX] = st;
						this.MarkAsDirty();
					}
					else
					{ throw new ArgumentOutOfRangeException("Value out of range"); }
				}
			}
			public string EDPTerminator
			{
				// Works like EDPBaud, with the terminator list.
				get     
				{ return m_Terms.GetHumanReadable( m_EDPTerm[USRINDEX] ); }
				set     
				{
					string st = m_Terms.GetMachineReadable( value);
					if ( st.Length > 0 )
					{ 
						m_EDPTerm[USRINDEX] = st;
						this.MarkAsDirty();
					}
					else
					{ throw new ArgumentOutOfRangeException("Value out of range"); }
				}
			}
			public double EDPEolDelay
			{
				// Returned as the stored number, with no list translation.
				get     
				{ return m_EDPEolDelay[USRINDEX]; }
				set     
				{ 
					// Both ends are inclusive. For example, 0.0 and 255.0 are stored, while -0.1
					// or 255.5 throw and leave the previous value in place.
					if ( value < 0.0 || value > MAX_EOL_DELAY )
					{ throw new ArgumentOutOfRangeException("Value out of range"); }
					m_EDPEolDelay[USRINDEX] = value; 
					this.MarkAsDirty();
				}
			}
			public int EDPAddress
			{
				get     
				{ return m_EDPAddress[USRINDEX]; }
				set     
				{ 
					// Checked before anything changes. For example, 255 is stored, while 256 or -1
					// throw and leave the address and dirty flag as they were.
					if ( value < 0 || value > MAX_485ADDRESS )
					{ throw new ArgumentOutOfRangeException("Value out of range"); }
					m_EDPAddress[USRINDEX] = value; 
					this.MarkAsDirty();
				}
			}
			public string EDPPort
			{
				// Works like EDPBaud, with the ports list.
				get     
				{ return m_Ports.GetHumanReadable( m_EDPPort[USRINDEX]); }
				set     
				{
					string st = m_Ports.GetMachineReadable( value);
					if ( st.Length > 0 )
					{ 
						m_EDPPort[USRINDEX] = st;
						this.MarkAsDirty();
					}
					else
					{ throw new ArgumentOutOfRangeException("Value out of range"); }
				}
			}
			public string EDPEcho
			{
				// Works like EDPBaud, with the echo list.
				get     
				{ return m_Echos.GetHumanReadable( m_EDPEcho[USRINDEX] ); }
				set     
				{
					string st = m_Echos.GetMachineReadable( value);
					if ( st.Length > 0 )
					{ 
						m_EDPEcho[USRINDEX] = st;
						this.MarkAsDirty();
					}
					else
					{ throw new ArgumentOutOfRangeException("Value out of range"); }
				}
			}

			////////////////////////
			// PRN Comm Accessors //
			////////////////////////

			public string PRNBaud
			{
				// Uses the same baud list as EDPBaud, so both channels accept exactly the same
				// rates.
				get     
				{ return m_BaudRates.GetHumanReadable( m_PRNBaud[USRINDEX]); }
				set     
				{
					string st = m_BaudRates.GetMachineReadable( value);
					if ( st.Length > 0 )
					{ 
						m_PRNBaud[USRINDEX] = st;
						this.MarkAsDirty();
					}
					else
					{ throw new ArgumentOutOfRangeException("Value out of range"); }
				}
			}
			public string PRNBits
			{
				// Same bits list and the same rule for empty translations as EDPBits, but writes
				// only the PRN working slot.
				get     
				{ return m_Bits.GetHumanReadable( m_PRNBits[USRINDEX]); }
				set     
				{
					string st = m_Bits.GetMachineReadable( value);
					if ( st.Length > 0 )
					{ 
						m_PRNBits[USRINDEX] = st;
						this.MarkAsDirty();
					}
					else
					{ throw new ArgumentOutOfRangeException("Value out of range"); }
				}
			}
			public string PRNTerminator
			{
				// Same terminator list as EDPTerminator; the two channels can still hold different
				// codes because each has its own array.
				get     
				{ return m_Terms.GetHumanReadable( m_PRNTerm[USRINDEX] ); }
				set     
				{
					string st = m_Terms.GetMachineReadable( value);
					if ( st.Length > 0 )
					{ 
						m_PRNTerm[USRINDEX] = st;
						this.MarkAsDirty();
					}
					else
					{ throw new ArgumentOutOfRangeException("Value out of range"); }
				}
			}
			public double PRNEolDelay
			{
				// Range and units match EDPEolDelay; MAX_EOL_DELAY is the shared inclusive limit.
				get     
				{ return m_PRNEolDelay[USRINDEX]; }
				set     
				{ 
					if ( value < 0.0 || value > MAX_EOL_DELAY )
					{ throw new ArgumentOutOfRangeException("Value out of range"); }
					m_PRNEolDelay[USRINDEX] = value; 
					this.MarkAsDirty();
				}
			}
			public int PRNAddress
			{
				// Range matches EDPAddress, from 0 to MAX_485ADDRESS inclusive.
				get     
				{ return m_PRNAddress[USRINDEX]; }
				set     
				{ 
					if ( value < 0 || value > MAX_485ADDRESS )
					{ throw new ArgumentOutOfRangeException("Value out of range"); }
					m_PRNAddress[USRINDEX] = value; 
					this.MarkAsDirty();
				}
			}
			public string PRNPort
			{
				// Same ports list as EDPPort; text the list cannot translate throws without
				// changing the stored code.
				get     
				{ return m_Ports.GetHumanReadable( m_PRNPort[USRINDEX]); }
				set     
				{
					string st = m_Ports.GetMachineReadable( value);
					if ( st.Length > 0 )
					{ 
						m_PRNPort[USRINDEX] = st;
						this.MarkAsDirty();
					}
					else
					{ throw new ArgumentOutOfRangeException("Value out of range"); }
				}
			}
			public string PRNEcho
			{
				// Same echo list as EDPEcho; only an accepted value marks the object dirty.
				get     
				{ return m_Echos.GetHumanReadable( m_PRNEcho[USRINDEX] ); }
				set     
				{ 
					string st = m_Echos.GetMachineReadable( value);
					if ( st.Length > 0 )
					{ 
						m_PRNEcho[USRINDEX] = st;
						this.MarkAsDirty();
					}
					else
					{ throw new ArgumentOutOfRangeException("Value out of range"); }
				}
			}
			#endregion

	}
}
