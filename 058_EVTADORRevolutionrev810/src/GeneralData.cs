/*
 * Keeps one indicator's general settings as pairs of factory-default and working values, and moves
 * them between several places: XML factory defaults, a saved configuration dictionary, a live
 * indicator connection, a KEY=value text export and a printable report. Each setting lives in a
 * two-element array whose DEFINDEX slot holds the default and whose USRINDEX slot holds the
 * working value that every property, export and report reads. Static option lists translate
 * list-backed settings between stored machine values and display text, while the numeric settings
 * are range-checked instead. Create hands out a single shared instance until Dispose clears it.
 * Loading a dictionary or a complete set of factory defaults ends with MarkAsNotDirty; reading
 * from the indicator, reloading defaults and each successful setter end with MarkAsDirty.
 */
using System;
using System.Collections.Specialized;
using System.Windows.Forms;
using System.Globalization;
using System.Text;
using System.Diagnostics;
using System.Xml;
using System.Xml.XPath;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev810 {
  /// <summary>
  /// This class encapsulates all general data regarding a specific indicator.
  /// </summary>
  public sealed class GeneralData: IndicatorChildBase, IReloadDefaults, IChildPrint, IDisposable {
    #region private variables

    /// <summary>
    /// The option lists are static, so all instances share them, and each construction rebuilds
    /// them through LoadLists. If CreateTextList throws partway, the lists after that point keep
    /// their previous value, which is null on the first construction.
    /// </summary>
    private static TextList m_powerUpModeList;
    private static TextList m_peakHoldList;
    private static TextList m_truckModeList;
    private static TextList m_tareFunctionList;
    private static TextList m_dateFormatList;
    private static TextList m_dateSeparatorList;
    private static TextList m_timeFormatList;
    private static TextList m_timeSeparatorList;
    private static TextList m_channelsList;
    private static TextList m_totalsList;
    private static TextList m_pulseInList;
    private static TextList m_resolutionList;
    private static TextList m_frequencyList;
    private static TextList m_analogFilterList;
    private static TextList m_barModeList;
    /// <summary>
    /// The one instance handed out by Create; Dispose resets it to null so that the next Create
    /// builds a fresh instance from its own arguments.
    /// </summary>
    private static GeneralData m_singletonInstance;

    /// <summary>
    /// Passed to the base constructor; it selects the Dataset element whose type attribute is
    /// General under Revolution/Indicator, wherever that sits in the document.
    /// </summary>
    const string XPATH = "//Revolution/Indicator/Dataset[@type='General']";

    /// <summary>
    /// Inclusive bounds checked by the ConsecutiveNumber setter, so 0 and 9999999 are stored while
    /// -1 and 10000000 throw.
    /// </summary>
    const int MIN_CONSNBR_VALUE = 0;
    const int MAX_CONSNBR_VALUE = 9999999;

    /// <summary>
    /// Inclusive bounds for BargraphReference: 1 through 20 are accepted and anything else throws.
    /// </summary>
    const int MIN_BAR_REF_VALUE = 1;
    const int MAX_BAR_REF_VALUE = 20;

    /// <summary>
    /// Inclusive bounds for BargraphBandValue. They are integers but are compared against a double,
    /// so 0.5 is rejected while 1.0 and 9999999.0 are accepted.
    /// </summary>
    const int MIN_BARBAND_VALUE = 1;
    const int MAX_BARBAND_VALUE = 9999999;

    // Strings for different parameters
    const string PWRUPMD = "PWRUPMD";
    /// <summary>
    /// Each key serves four roles: the default looked up by GetDefaultValue, the option list built
    /// by CreateTextList, the entry read by Load and the left side of each line written by
    /// GetConfigData. The truck mode setting uses this TARE200 key rather than a key of its own
    /// name.
    /// </summary>
    const string TARE200 = "TARE200";
    const string PKHOLD   = "PKHOLD";
    const string TAREFN  = "TAREFN";
    /// <summary>
    /// The constant name is shortened, but the key text that is read, written and reported is
    /// CONSECNUM.
    /// </summary>
    const string CONSNUM = "CONSECNUM";
    const string DATEFMT = "DATEFMT";
    const string DATESEP = "DATESEP";
    const string TIMEFMT = "TIMEFMT";
    const string TIMESEP = "TIMESEP";
    const string CHANS   = "CHANS";
    const string TOTALS  = "TOTALS";
    const string PULSEIN = "PULSEIN";
    const string RESOLUT = "RESOLUT";
    const string FREQ    = "FREQ";
    const string ALGFLTR = "ALGFLTR";
    const string BARGRF  = "BARGRF";
    const string BARREF  = "BARREF";
    const string BARBAND = "BARBAND";

    // To stupid to handle C# properties in arrays!!!
    string[] m_powerUpMode = new string[2];
    /// <summary>
    /// As in every pair here, the DEFINDEX slot holds the factory default and the USRINDEX slot the
    /// working value; ReloadDefaults copies the first into the second.
    /// </summary>
    string[] m_truckMode = new string[2];
    string[] m_peakHold = new string[2];
    string[] m_tareFunction = new string[2];
    /// <summary>
    /// The three numeric settings use int or double arrays with no option list, so Load passes null
    /// as their list and their setters check ranges instead of translating text.
    /// </summary>
    int[] m_consecutiveNumber = new int[2];
    string[] m_dateFormat = new string[2];
    string[] m_dateSeparator = new string[2];
    string[] m_timeFormat = new string[2];
    string[] m_timeSeparator = new string[2];
    string[] m_channels = new string[2];
    string[] m_totals = new string[2];
    string[] m_pulseIn = new string[2];
    string[] m_resolution = new string[2];
    string[] m_frequency = new string[2];
    string[] m_analogFilter = new string[2];
    string[] m_barMode = new string[2];
    int[] m_barReference = new int[2];
    double[] m_barBand = new double[2];
		
    #endregion
		
    #region constructors

    /// <summary>
    /// The constructor is private, so instances come only from Create; the base constructor
    /// receives the document and XPATH, and LoadLists then refills the static option lists.
    /// </summary>
    GeneralData( System.Xml.XmlDocument xmlDoc, Indicator indicator ) : base( xmlDoc, XPATH, indicator ) {
      LoadLists();
    }

    // static factory method to create singleton
    static public GeneralData Create( System.Xml.XmlDocument xmlDoc, Indicator indicator ) {
      // If an instance already exists it is returned, and the xmlDoc and indicator passed in are
      // ignored, so callers with a different document still get the first instance until Dispose
      // runs.
      if( m_singletonInstance == null ) {
        m_singletonInstance = new GeneralData( xmlDoc, indicator );
      }
      return m_singletonInstance;
    }

    /// <summary>
    /// Clean up class when finished
    /// </summary>
    public void Dispose() {
      // Only the static reference is cleared; the static option lists and this object's stored
      // values stay as they are.
      m_singletonInstance = null;
    }

    #endregion
		
    #region public methods

    protected internal override string ObjectName() { return "General Data"; }

    /// <summary>
    /// General data has no child objects, so nothing is created.
    /// </summary>
    protected override void CreateMyChildren( System.Xml.XmlDocument xmlDoc ) { }

    protected override void LoadFactoryDefaults( System.Xml.XmlDocument xmlDoc ) {
      // All defaults are read inside one try block. The first lookup or parse that fails, for
      // example a CONSECNUM default that is not an integer, skips every later field, the copy into
      // the working values and MarkAsNotDirty, and the exception text goes only to the trace.
      try {
        m_powerUpMode[DEFINDEX] = GetDefaultValue( PWRUPMD );
        m_truckMode[DEFINDEX] = GetDefaultValue( TARE200 );
        m_peakHold[DEFINDEX] = GetDefaultValue( PKHOLD );
        m_tareFunction[DEFINDEX] = GetDefaultValue( TAREFN );
        // Numeric defaults are parsed with the invariant culture, so a band default of "2.5" reads
        // as 2.5 whatever the machine's regional settings are.
        m_consecutiveNumber[DEFINDEX] = Int32.Parse( GetDefaultValue( CONSNUM ), CultureInfo.InvariantCulture );
        m_dateFormat[DEFINDEX] = GetDefaultValue( DATEFMT );
        m_dateSeparator[DEFINDEX] = GetDefaultValue( DATESEP );
        m_timeFormat[DEFINDEX] = GetDefaultValue( TIMEFMT );
        m_timeSeparator[DEFINDEX] = GetDefaultValue( TIMESEP );
        m_channels[DEFINDEX] = GetDefaultValue( CHANS );
        m_totals[DEFINDEX] = GetDefaultValue( TOTALS );
        m_pulseIn[DEFINDEX] = GetDefaultValue( PULSEIN );
        m_resolution[DEFINDEX] = GetDefaultValue( RESOLUT );
        m_frequency[DEFINDEX] = GetDefaultValue( FREQ );
        m_analogFilter[DEFINDEX] = GetDefaultValue( ALGFLTR );
        m_barMode[DEFINDEX] = GetDefaultValue( BARGRF );
        m_barReference[DEFINDEX] = Int32.Parse( GetDefaultValue( BARREF ), CultureInfo.InvariantCulture );
        m_barBand[DEFINDEX] = Double.Parse( GetDefaultValue( BARBAND ), CultureInfo.InvariantCulture );

        ((IReloadDefaults)this).ReloadDefaults();
        // This must run after ReloadDefaults: that copy ends in MarkAsDirty, and clearing the flag
        // here makes freshly loaded defaults count as unchanged.
        MarkAsNotDirty();
      }
      catch( Exception e ) {
        Trace.WriteLine( e.ToString() );
      }
    }

    /// <summary>
    /// Builds one option list per list-backed key, including ALGFLTR and BARGRF; CONSECNUM, BARREF
    /// and BARBAND get no list because their properties hold plain numbers.
    /// </summary>
    void LoadLists() {
      try {
        m_powerUpModeList  = CreateTextList( PWRUPMD );
        m_truckModeList    = CreateTextList( TARE200 );
        m_peakHoldList     = CreateTextList( PKHOLD );
        m_tareFunctionList = CreateTextList( TAREFN );
        m_dateFormatList   = CreateTextList( DATEFMT );
        m_dateSeparatorList = CreateTextList( DATESEP );
        m_timeFormatList   = CreateTextList( TIMEFMT );
        m_timeSeparatorList = CreateTextList( TIMESEP );
        m_channelsList     = CreateTextList( CHANS );
        m_totalsList       = CreateTextList( TOTALS );
        m_pulseInList      = CreateTextList( PULSEIN );
        m_resolutionList   = CreateTextList( RESOLUT );
        m_frequencyList    = CreateTextList( FREQ );
        m_analogFilterList = CreateTextList( ALGFLTR );
        m_barModeList      = CreateTextList( BARGRF );
      }
      catch( Exception e ) {
        Trace.WriteLine( e.ToString() );
      }
    }

    /// <summary>
    /// Writes the working values as one KEY=value pair per line with CRLF endings, in a fixed
    /// order. List-backed settings are written as their stored machine value, not as the display
    /// text the properties return; a consecutive number of 42, for example, gives the line
    /// CONSECNUM=42.
    /// </summary>
    protected internal override string GetConfigData() {
      // MaxDataLength only sets the starting capacity; the builder grows if the text turns out
      // longer.
      StringBuilder data = new StringBuilder( MaxDataLength );

      // Add all parameters for windows file
      data.Append( PWRUPMD + "=" + m_powerUpMode[USRINDEX] + "\r\n" );
      data.Append( TARE200 + "=" + m_truckMode[USRINDEX] + "\r\n" );
      data.Append( PKHOLD + "=" + m_peakHold[USRINDEX] + "\r\n" );
      data.Append( TAREFN + "=" + m_tareFunction[USRINDEX] + "\r\n" );
      data.Append( CONSNUM + "=" + m_consecutiveNumber[USRINDEX].ToString() + "\r\n" );
      data.Append( DATEFMT + "=" + m_dateFormat[USRINDEX] + "\r\n" );
      data.Append( DATESEP + "=" + m_dateSeparator[USRINDEX] + "\r\n" );
      data.Append( TIMEFMT + "=" + m_timeFormat[USRINDEX] + "\r\n" );
      data.Append( TIMESEP + "=" + m_timeSeparator[USRINDEX] + "\r\n" );
      data.Append( CHANS + "=" + m_channels[USRINDEX] + "\r\n" );
      data.Append( TOTALS + "=" + m_totals[USRINDEX] + "\r\n" );
      data.Append( PULSEIN + "=" + m_pulseIn[USRINDEX] + "\r\n" );
      data.Append( RESOLUT + "=" + m_resolution[USRINDEX] + "\r\n" );
      data.Append( FREQ + "=" + m_frequency[USRINDEX] + "\r\n" );
      data.Append( ALGFLTR + "=" + m_analogFilter[USRINDEX] + "\r\n" );
      data.Append( BARGRF + "=" + m_barMode[USRINDEX] + "\r\n" );
      data.Append( BARREF + "=" + m_barReference[USRINDEX].ToString() + "\r\n" );
      data.Append( BARBAND + "=" + m_barBand[USRINDEX].ToString() + "\r\n" );

      return data.ToString();
    }

    /// <summary>
    /// Checks that the default slots hold text and that each option list has more than one entry.
    /// Every problem is gathered into one trace message rather than stopping at the first, and any
    /// problem makes the method return false. A list with exactly one entry is reported as empty,
    /// just like a list with none.
    /// </summary>
    bool VerifyParameters() {
      bool isOk = true;
      StringBuilder debugMessage = new StringBuilder();

      // Check that no entries are empty
      if( m_powerUpMode[DEFINDEX].ToString().Length == 0 )
        debugMessage.Append( "Empty Parameter - PWRUPMD\n" );
      if( m_truckMode[DEFINDEX].ToString().Length == 0 )
        debugMessage.Append( "Empty Parameter - TARE200\n" );
      if( m_peakHold[DEFINDEX].ToString().Length == 0 )
        debugMessage.Append( "Empty Parameter - PKHOLD\n" );
      if( m_tareFunction[DEFINDEX].ToString().Length == 0 )
        debugMessage.Append( "Empty Parameter - TAREFN\n" );
      if( m_consecutiveNumber[DEFINDEX].ToString().Length == 0 )
        debugMessage.Append( "Empty Parameter - CONSECNUM\n" );
      if( m_dateFormat[DEFINDEX].ToString().Length == 0 )
        debugMessage.Append( "Empty Parameter - DATEFMT\n" );
      if( m_dateSeparator[DEFINDEX].ToString().Length == 0 )
        debugMessage.Append( "Empty Parameter - DATESEP\n" );
      if( m_timeFormat[DEFINDEX].ToString().Length == 0 )
        debugMessage.Append( "Empty Parameter - TIMEFMT\n" );
      if( m_timeSeparator[DEFINDEX].ToString().Length == 0 )
        debugMessage.Append( "Empty Parameter - TIMESEP\n" );
      if( m_channels[DEFINDEX].ToString().Length == 0 )
        debugMessage.Append( "Empty Parameter - CHANS\n" );
      if( m_totals[DEFINDEX].ToString().Length == 0 )
        debugMessage.Append( "Empty Parameter - TOTALS\n" );
      if( m_pulseIn[DEFINDEX].ToString().Length == 0 )
        debugMessage.Append( "Empty Parameter - PULSEIN\n" );
      if( m_resolution[DEFINDEX].ToString().Length == 0 )
        debugMessage.Append( "Empty Parameter - RESOLUT\n" );
      if( m_frequency[DEFINDEX].ToString().Length == 0 )
        debugMessage.Append( "Empty Parameter - FREQ\n" );
      if( m_barMode[DEFINDEX].ToString().Length == 0 )
        debugMessage.Append( "Empty Parameter - BARGRF\n" );
      if( m_barReference[DEFINDEX].ToString().Length == 0 )
        debugMessage.Append( "Empty Parameter - BARREF\n" );
      if( m_barBand[DEFINDEX].ToString().Length == 0 )
        debugMessage.Append( "Empty Parameter - BARBAND\n" );

      // Check that no entries are empty
      if( m_dateFormatList.Count <= 1 )
        debugMessage.Append( "Empty Textlist  - DATEFMT\n" );
      if( m_dateSeparatorList.Count <= 1 )
        debugMessage.Append( "Empty Textlist  - DATESEP\n" );
      if( m_timeFormatList.Count <= 1 )
        debugMessage.Append( "Empty Textlist  - TIMEFMT\n" );
      if( m_timeSeparatorList.Count <= 1 )
        debugMessage.Append( "Empty Textlist  - TIMESEP\n" );
      if( m_powerUpModeList.Count <= 1 )
        debugMessage.Append( "Empty Textlist  - PWRUPMD\n" );
      if( m_truckModeList.Count <= 1 )
        debugMessage.Append( "Empty Textlist  - TARE200\n" );
      if( m_peakHoldList.Count <= 1 )
        debugMessage.Append( "Empty Textlist  - PKHOLD\n" );
      if( m_tareFunctionList.Count <= 1 )
        debugMessage.Append( "Empty Textlist  - TAREFN\n" );
      if( m_channelsList.Count <= 1 )
        debugMessage.Append( "Empty Textlist  - CHANS\n" );
      if( m_totalsList.Count <= 1 )
        debugMessage.Append( "Empty Textlist  - TOTALS\n" );
      if( m_pulseInList.Count <= 1 )
        debugMessage.Append( "Empty Textlist  - PULSEIN\n" );
      if( m_resolutionList.Count <= 1 )
        debugMessage.Append( "Empty Textlist  - RESOLUT\n" );
      if( m_frequencyList.Count <= 1 )
        debugMessage.Append( "Empty Textlist  - FREQ\n" );
      if( m_analogFilterList.Count <= 1 )
        debugMessage.Append( "Empty Textlist  - ALGFLTR\n" );
      if( m_barModeList.Count <= 1 )
        debugMessage.Append( "Empty Textlist  - BARGRF\n" );

      // Write error message to trace
      if( debugMessage.Length > 0 ) {
        Trace.WriteLine( debugMessage.ToString() );
        isOk = false;
      }
      return isOk;
    }

    // From the interface IReloadDefaults
    void IReloadDefaults.ReloadDefaults() {
      // Copies every default slot over its working slot, which discards user edits, then calls
      // MarkAsDirty so the restored values count as changes. When LoadFactoryDefaults calls this,
      // it clears that flag again straight afterwards.
      m_powerUpMode[USRINDEX] = m_powerUpMode[DEFINDEX];
      m_truckMode[USRINDEX] = m_truckMode[DEFINDEX];
      m_peakHold[USRINDEX] = m_peakHold[DEFINDEX];
      m_tareFunction[USRINDEX] = m_tareFunction[DEFINDEX];
      m_consecutiveNumber[USRINDEX] = m_consecutiveNumber[DEFINDEX];
      m_dateFormat[USRINDEX] = m_dateFormat[DEFINDEX];
      m_dateSeparator[USRINDEX] = m_dateSeparator[DEFINDEX];
      m_timeFormat[USRINDEX] = m_timeFormat[DEFINDEX];
      m_timeSeparator[USRINDEX] = m_timeSeparator[DEFINDEX];
      m_channels[USRINDEX] = m_channels[DEFINDEX];
      m_totals[USRINDEX] = m_totals[DEFINDEX];
      m_pulseIn[USRINDEX] = m_pulseIn[DEFINDEX];
      m_resolution[USRINDEX] = m_resolution[DEFINDEX];
      m_frequency[USRINDEX] = m_frequency[DEFINDEX];
      m_analogFilter[USRINDEX] = m_analogFilter[DEFINDEX];
      m_barMode[USRINDEX] = m_barMode[DEFINDEX];
      m_barReference[USRINDEX] = m_barReference[DEFINDEX];
      m_barBand[USRINDEX] = m_barBand[DEFINDEX];

      MarkAsDirty();
    }

    // From the interface IChildPrint
    string IChildPrint.GetPrintData( IPrintController pc ) {
      // Builds the report from the public properties, so list-backed settings appear as display
      // text, unlike GetConfigData, which writes the stored machine values. The controller's
      // SectionToken prefixes the heading, and a trailing blank line closes the section.
      StringBuilder data = new StringBuilder( MaxPrintLength );

      data.Append( pc.SectionToken + "Program Features\r\n" );
      data.Append( "Powerup Mode: " + PowerupMode + "\r\n" );
      data.Append( "Truck Mode: " + TruckMode + "\r\n" );
      data.Append( "Peak Hold: " + PeakHold + "\r\n" );
      data.Append( "Tare Function: " + TareFunction + "\r\n" );
      data.Append( "Consecutive Number: " + ConsecutiveNumber.ToString() + "\r\n" );
      data.Append( "Date Format: " + DateFormat + "\r\n" );
      data.Append( "Date Separator: " + DateSeparator + "\r\n" );
      data.Append( "Time Format: " + TimeFormat + "\r\n" );
      data.Append( "Time Separator: " + TimeSeparator + "\r\n" );
      data.Append( "Channels: " + Channels + "\r\n" );
      data.Append( "Totals: " + Totals + "\r\n" );
      data.Append( "Pulse Inputs: " + PulseInput + "\r\n" );
      data.Append( "Resolution: " + Resolution + "\r\n" );
      data.Append( "Frequency: " + Frequency + "\r\n" );
      data.Append( "Analog Filter: " + AnalogFilter + "\r\n" );
      data.Append( "Bargraph Mode: " + BargraphMode + "\r\n" );
      data.Append( "Bargraph Reference Setpoint: " + BargraphReference.ToString() + "\r\n" );
      data.Append( "Bargraph Band Value: " + BargraphBandValue.ToString() + "\r\n" );
      data.Append( "\r\n" );

      return data.ToString();
    }

    /// <summary>
    /// A null dictionary returns false and leaves every value and the dirty state untouched.
    /// Otherwise each setting goes to LoadParmValueArray with its option list, or with null for the
    /// three numeric settings. The object is then marked not dirty and the method returns true,
    /// whatever each lookup found.
    /// </summary>
    public override bool Load(  ListDictionary dicConfig  ) {
      bool parmLoaded = false;
      if(  dicConfig != null  ) {
        LoadParmValueArray(  dicConfig, m_powerUpModeList , PWRUPMD, m_powerUpMode  );
        LoadParmValueArray(  dicConfig, m_truckModeList , TARE200, m_truckMode  );
        LoadParmValueArray(  dicConfig, m_peakHoldList , PKHOLD, m_peakHold  );
        LoadParmValueArray(  dicConfig, m_tareFunctionList , TAREFN, m_tareFunction  );
        // Null is passed because the consecutive number has no option list; the same holds for
        // BARREF and BARBAND below.
        LoadParmValueArray(  dicConfig, null , CONSNUM, m_consecutiveNumber  );
        LoadParmValueArray(  dicConfig, m_dateFormatList , DATEFMT, m_dateFormat  );
        LoadParmValueArray(  dicConfig, m_dateSeparatorList , DATESEP, m_dateSeparator  );
        LoadParmValueArray(  dicConfig, m_timeFormatList , TIMEFMT, m_timeFormat  );
        LoadParmValueArray(  dicConfig, m_timeSeparatorList , TIMESEP, m_timeSeparator  );
        LoadParmValueArray(  dicConfig, m_channelsList , CHANS, m_channels  );
        LoadParmValueArray(  dicConfig, m_totalsList , TOTALS, m_totals  );
        LoadParmValueArray(  dicConfig, m_pulseInList , PULSEIN, m_pulseIn  );
        LoadParmValueArray(  dicConfig, m_resolutionList , RESOLUT, m_resolution  );
        LoadParmValueArray(  dicConfig, m_frequencyList , FREQ, m_frequency  );
        LoadParmValueArray(  dicConfig, m_analogFilterList , ALGFLTR, m_analogFilter  );
        LoadParmValueArray(  dicConfig, m_barModeList , BARGRF, m_barMode  );
        LoadParmValueArray(  dicConfig, null , BARREF, m_barReference  );
        LoadParmValueArray(  dicConfig, null , BARBAND, m_barBand  );

        MarkAsNotDirty();
        parmLoaded = true;
      }
      return parmLoaded;
    }


    /// <summary>
    /// Reads each setting from the indicator connection into its array, in the same order as Load
    /// and without option lists. It then calls MarkAsDirty so the values read from the device count
    /// as unsaved changes, and it returns true in every case.
    /// </summary>
    public override bool GetFromIndicator( IIndicatorComm IndicatorComm ) {

      LoadParmValueArray( IndicatorComm, PWRUPMD, m_powerUpMode );
      LoadParmValueArray( IndicatorComm, TARE200, m_truckMode );
      LoadParmValueArray( IndicatorComm, PKHOLD, m_peakHold );
      LoadParmValueArray( IndicatorComm, TAREFN, m_tareFunction );
      LoadParmValueArray( IndicatorComm, CONSNUM, m_consecutiveNumber );
      LoadParmValueArray( IndicatorComm, DATEFMT, m_dateFormat );
      LoadParmValueArray( IndicatorComm, DATESEP, m_dateSeparator );
      LoadParmValueArray( IndicatorComm, TIMEFMT, m_timeFormat );
      LoadParmValueArray( IndicatorComm, TIMESEP, m_timeSeparator );
      LoadParmValueArray( IndicatorComm, CHANS, m_channels );
      LoadParmValueArray( IndicatorComm, TOTALS, m_totals );
      LoadParmValueArray( IndicatorComm, PULSEIN, m_pulseIn );
      LoadParmValueArray( IndicatorComm, RESOLUT, m_resolution );
      LoadParmValueArray( IndicatorComm, FREQ, m_frequency );
      LoadParmValueArray( IndicatorComm, ALGFLTR, m_analogFilter );
      LoadParmValueArray( IndicatorComm, BARGRF, m_barMode );
      LoadParmValueArray( IndicatorComm, BARREF, m_barReference );
      LoadParmValueArray( IndicatorComm, BARBAND, m_barBand );

      MarkAsDirty();
      return true;
    }

    /// <summary>
    /// Returns the raw stored bar mode value rather than the translated text that BargraphMode
    /// gives, for callers that need the stored value itself.
    /// </summary>
    internal string getBargraphModeCommand() {
      return m_barMode[USRINDEX];
    }

    #endregion
		
    #region public properties

    /// <summary>
    /// The texts available to be used with PowerUpMode
    /// </summary>
    public TextList PowerUpModeList { get { return m_powerUpModeList;} }
    /// <summary>
    /// The texts available to be used with TruckMode
    /// </summary>
    public TextList TruckModeList { get { return m_truckModeList;} }
    /// <summary>
    /// The texts available to be used with PeakHold
    /// </summary>
    public TextList PeakHoldList { get { return m_peakHoldList;} }
    /// <summary>
    /// The texts available to be used with TareFunction
    /// </summary>
    public TextList TareFunctionList { get { return m_tareFunctionList;} }
    /// <summary>
    /// The texts available to be used with DateFormat
    /// </summary>
    public TextList DateFormatList { get { return m_dateFormatList;} }
    /// <summary>
    /// The texts available to be used with DateSeparator
    /// </summary>
    public TextList DateSeparatorList { get { return m_dateSeparatorList;} }
    /// <summary>
    /// The texts available to be used with TimeFormat
    /// </summary>
    public TextList TimeFormatList { get { return m_timeFormatList;} }
    /// <summary>
    /// The texts available to be used with TimeSeparator
    /// </summary>
    public TextList TimeSeparatorList { get { return m_timeSeparatorList;} }
    /// <summary>
    /// The texts available to be used with Channels
    /// </summary>
    public TextList ChannelsList { get { return m_channelsList;} }
    /// <summary>
    /// The texts available to be used with Totals
    /// </summary>
    public TextList TotalsList { get { return m_totalsList;} }
    /// <summary>
    /// The texts available to be used with PulseInput
    /// </summary>
    public TextList PulseInputList { get { return m_pulseInList;} }
    /// <summary>
    /// The texts available to be used with Resolution
    /// </summary>
    public TextList ResolutionList { get { return m_resolutionList;} }
    /// <summary>
    /// The texts available to be used with Frequency
    /// </summary>
    public TextList FrequencyList { get { return m_frequencyList;} }
    /// <summary>
    /// The texts available to be used with AnalogFilter
    /// </summary>
    public TextList AnalogFilterList { get { return m_analogFilterList;} }
    /// <summary>
    /// The texts available to be used with BargraphMode
    /// </summary>
    public TextList BargraphModeList { get { return m_barModeList;} }

    /// <summary>
    /// The powerup mode
    /// </summary>
    public string PowerupMode {
      // The getter maps the stored machine value to display text through the option list, and the
      // setter maps display text back. An empty result from GetMachineReadable raises
      // ArgumentOutOfRangeException and leaves both the stored value and the dirty flag unchanged.
      // Every list-backed property below follows the same pattern with its own list.
      get { return m_powerUpModeList.GetHumanReadable( m_powerUpMode[USRINDEX] );}
      set { 
        string ConvertedValue = m_powerUpModeList.GetMachineReadable( value );
        if( ConvertedValue.Length > 0 ) {
          m_powerUpMode[USRINDEX] = ConvertedValue;
          MarkAsDirty();
        }
        else throw new System.ArgumentOutOfRangeException("Value out of range");
      }
    }
    /// <summary>
    /// Is it used in a truck?
    /// </summary>
    public string  TruckMode {
      // The value is read and written under the TARE200 key through m_truckModeList.
      get { return m_truckModeList.GetHumanReadable( m_truckMode[USRINDEX] );}
      set {
        string ConvertedValue = m_truckModeList.GetMachineReadable( value );
        if( ConvertedValue.Length > 0 ) {
          m_truckMode[USRINDEX] = ConvertedValue;
          MarkAsDirty();
        }
        else throw new System.ArgumentOutOfRangeException("Value out of range");
      }
    }
    /// <summary>
    /// Peak hold option
    /// </summary>
    public string  PeakHold {
      get { return m_peakHoldList.GetHumanReadable( m_peakHold[USRINDEX] );}
      set {
        string ConvertedValue = m_peakHoldList.GetMachineReadable( value );
        if( ConvertedValue.Length > 0 ) {
          m_peakHold[USRINDEX] = ConvertedValue;
          MarkAsDirty();
        }
        else throw new System.ArgumentOutOfRangeException("Value out of range");
      }
    }
    /// <summary>
    /// Type of tare function to be used
    /// </summary>
    public string  TareFunction {
      get { return m_tareFunctionList.GetHumanReadable( m_tareFunction[USRINDEX] );}
      set {
        string ConvertedValue = m_tareFunctionList.GetMachineReadable( value );
        if( ConvertedValue.Length > 0 ) {
          m_tareFunction[USRINDEX] = ConvertedValue;
          MarkAsDirty();
        }
        else throw new System.ArgumentOutOfRangeException("Value out of range");
      }
    }
    /// <summary>
    /// ConsecutiveNumber (0-9999999)
    /// </summary>
    public int ConsecutiveNumber {
      get { return m_consecutiveNumber[USRINDEX];}
      set {
        // Values from 0 to 9999999 inclusive are stored and mark the object dirty; 10000000 throws
        // and leaves the previous number in place.
        if (value < MIN_CONSNBR_VALUE || value > MAX_CONSNBR_VALUE)
          throw new System.ArgumentOutOfRangeException("Value out of range");
        else { 
          m_consecutiveNumber[USRINDEX] = value;
          MarkAsDirty();
        }
      }
    }
    /// <summary>
    /// Date format to be used
    /// </summary>
    public string DateFormat {
      get { return m_dateFormatList.GetHumanReadable( m_dateFormat[USRINDEX] );}
      set {
        string ConvertedValue = m_dateFormatList.GetMachineReadable( value );
        if( ConvertedValue.Length > 0 ) {
          m_dateFormat[USRINDEX] = ConvertedValue;
          MarkAsDirty();
        }
        else throw new System.ArgumentOutOfRangeException("Value out of range");
      }
    }
    /// <summary>
    /// The same translate-or-throw pattern, using the date separator list.
    /// </summary>
    public string DateSeparator {
      get { return m_dateSeparatorList.GetHumanReadable( m_dateSeparator[USRINDEX] );}
      set {
        string ConvertedValue = m_dateSeparatorList.GetMachineReadable( value );
        if( ConvertedValue.Length > 0 ) {
          m_dateSeparator[USRINDEX] = ConvertedValue;
          MarkAsDirty();
        }
        else throw new System.ArgumentOutOfRangeException("Value out of range");
      }
    }
    /// <summary>
    /// Time format to be used
    /// </summary>
    public string TimeFormat {
      get { return m_timeFormatList.GetHumanReadable( m_timeFormat[USRINDEX] );}
      set {
        string ConvertedValue = m_timeFormatList.GetMachineReadable( value );
        if( ConvertedValue.Length > 0 ) {
          m_timeFormat[USRINDEX] = ConvertedValue;
          MarkAsDirty();
        }
        else throw new System.ArgumentOutOfRangeException("Value out of range");
      }
    }
    /// <summary>
    /// Time separator to be used
    /// </summary>
    public string TimeSeparator {
      get { return m_timeSeparatorList.GetHumanReadable( m_timeSeparator[USRINDEX] );}
      set {
        string ConvertedValue = m_timeSeparatorList.GetMachineReadable( value );
        if( ConvertedValue.Length > 0 ) {
          m_timeSeparator[USRINDEX] = ConvertedValue;
          MarkAsDirty();
        }
        else throw new System.ArgumentOutOfRangeException("Value out of range");
      }
    }
    /// <summary>
    /// Number of channels
    /// </summary>
    public string Channels {
      get { return m_channelsList.GetHumanReadable( m_channels[USRINDEX] );}
      set {
        string ConvertedValue = m_channelsList.GetMachineReadable( value );
        if( ConvertedValue.Length > 0 ) {
          m_channels[USRINDEX] = ConvertedValue;
          MarkAsDirty();
        }
        else throw new System.ArgumentOutOfRangeException("Value out of range");
      }
    }
    /// <summary>
    /// Number of totals
    /// </summary>
    public string Totals {
      get { return m_totalsList.GetHumanReadable( m_totals[USRINDEX] );}
      set {
        string ConvertedValue = m_totalsList.GetMachineReadable( value );
        if( ConvertedValue.Length > 0 ) {
          m_totals[USRINDEX] = ConvertedValue;
          MarkAsDirty();
        }
        else throw new System.ArgumentOutOfRangeException("Value out of range");
      }
    }
    /// <summary>
    /// Pulse Input Count
    /// </summary>
    public string PulseInput {
      get { return m_pulseInList.GetHumanReadable( m_pulseIn[USRINDEX] );}
      set {
        string ConvertedValue = m_pulseInList.GetMachineReadable( value );
        if( ConvertedValue.Length > 0 ) {
          m_pulseIn[USRINDEX] = ConvertedValue;
          MarkAsDirty();
        }
        else throw new System.ArgumentOutOfRangeException("Value out of range");
      }
    }
    /// <summary>
    /// Set the resolution
    /// </summary>
    public string Resolution {
      // The resolution is translated through m_resolutionList; unknown text throws and the stored
      // value is kept.
      get { return m_resolutionList.GetHumanReadable( m_resolution[USRINDEX] );}
      set {
        string ConvertedValue = m_resolutionList.GetMachineReadable( value );
        if( ConvertedValue.Length > 0 ) {
          m_resolution[USRINDEX] = ConvertedValue;
          MarkAsDirty();
        }
        else throw new System.ArgumentOutOfRangeException("Value out of range");
      }
    }
    /// <summary>
    /// Set the frequency
    /// </summary>
    public  string Frequency {
      get { return m_frequencyList.GetHumanReadable( m_frequency[USRINDEX] );}
      set {
        string ConvertedValue = m_frequencyList.GetMachineReadable( value );
        if( ConvertedValue.Length > 0 ) {
          m_frequency[USRINDEX] = ConvertedValue;
          MarkAsDirty();
        }
        else throw new System.ArgumentOutOfRangeException("Value out of range");
      }
    }
    /// <summary>
    /// Set the analog filter
    /// </summary>
    public  string AnalogFilter {
      // The analog filter has an option list like the others, and its key ALGFLTR is also written
      // by GetConfigData.
      get { return m_analogFilterList.GetHumanReadable( m_analogFilter[USRINDEX] );}
      set {
        string ConvertedValue = m_analogFilterList.GetMachineReadable( value );
        if( ConvertedValue.Length > 0 ) {
          m_analogFilter[USRINDEX] = ConvertedValue;
          MarkAsDirty();
        }
        else throw new System.ArgumentOutOfRangeException("Value out of range");
      }
    }
    /// <summary>
    /// Bargraph mode
    /// </summary>
    public string BargraphMode {
      // The getter returns display text, whereas getBargraphModeCommand returns the stored value
      // that this setter writes.
      get { return m_barModeList.GetHumanReadable( m_barMode[USRINDEX] );}
      set {
        string ConvertedValue = m_barModeList.GetMachineReadable( value );
        if( ConvertedValue.Length > 0 ) {
          m_barMode[USRINDEX] = ConvertedValue;
          MarkAsDirty();
        }
        else throw new System.ArgumentOutOfRangeException("Value out of range");
      }
    }
    /// <summary>
    /// The bargraph reference point
    /// </summary>
    public int BargraphReference {
      get { return m_barReference[USRINDEX];}
      set {
        // For example 20 is stored, while 0 or 21 throws and leaves the reference unchanged.
        if (value < MIN_BAR_REF_VALUE || value > MAX_BAR_REF_VALUE)
          throw new System.ArgumentOutOfRangeException("Value out of range");
        else { 
          m_barReference[USRINDEX] = value;
          MarkAsDirty();
        }
      }
    }
    /// <summary>
    /// The bargraph band value
    /// </summary>
    public double BargraphBandValue {
      get { return m_barBand[USRINDEX];}
      set {
        // The double is compared against integer bounds, so 0.99 throws while 1 and 9999999 are
        // accepted.
        if (value < MIN_BARBAND_VALUE || value > MAX_BARBAND_VALUE)
          throw new System.ArgumentOutOfRangeException("Value out of range");
        else { 
          // The value is stored without rounding, so 12.5 stays 12.5 and GetConfigData later
          // writes it with ToString.
          m_barBand[USRINDEX] = value;
          MarkAsDirty();
        }
      }
    }
    #endregion
		
  }
}
