/*
 * Holds the settings of two serial ports, EDP and printer, plus a print destination and echo
 * settings, as one shared instance handed out by Create. Each setting lives in a two-slot array:
 * the DEFINDEX slot keeps the factory default read by LoadFactoryDefaults, and the USRINDEX slot
 * keeps the working value. Properties, Load, GetFromIndicator, GetConfigData and printing all read
 * or write the working value. Text settings are stored in machine-readable form and mapped to and
 * from human-readable text through static TextLists built in the constructor. Those lists must
 * exist before any string property or Load is used. Edits set the dirty flag, while default
 * loading and Load clear it.
 */
#region Using Directives

using System.Collections.Specialized;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;
using System.Xml;
using System.Text;
using System.Globalization;
using System;
using System.Diagnostics;

#endregion

namespace EVTADOR.Revolution.rev520.v314
{
  /// <summary>
  /// Communication port class for managing the configuration information specific to the
  /// EDP and printer ports.
  /// </summary>
  public sealed class CommData : IndicatorChildBase, IReloadDefaults, IChildPrint, IDisposable
  {
    #region Data

    /////////
    // Static instance data members

    // TextLists

    private static TextList m_BaudRates;
    /// <summary>
    /// These static lists, together with m_BaudRates above, are shared by every instance and by
    /// both ports, and LoadLists rebuilds them whenever an instance is constructed.
    /// </summary>
    private static TextList m_Bits;
    private static TextList m_Terms;
    private static TextList m_HSStates;
    private static TextList m_Formats;
    private static TextList m_Streams;
    private static TextList m_PrintDests;

    // Default value string constant

    private const string XPATH = "//Revolution/Indicator/Dataset[@type='CommPort']";

    // Unique property names.

    private const int MAX_485ADDRESS = 255;		// Max value of RS485 multidrop bus 
    /// <summary>
    /// Both limits are inclusive upper bounds with a lower bound of zero, checked by the integer
    /// setters before anything is stored.
    /// </summary>
    private const int MAX_EOL_DELAY = 255;			// Max number of milliseconds to delay between bytes

    // EDP config property names.
    private const string EDP_BAUD = "EDP.BAUD";
    /// <summary>
    /// Each name is the key passed to GetDefaultValue, the Load dictionary, the indicator
    /// connection and the GetConfigData text, so changing one string changes the key in all four
    /// places.
    /// </summary>
    private const string EDP_BITS = "EDP.BITS";
    private const string EDP_TERMIN = "EDP.TERMIN";
    private const string EDP_EOLDLY = "EDP.EOLDLY";
    private const string EDP_HANDSHK = "EDP.HANDSHK";
    private const string EDP_FORMAT = "EDP.FORMAT";
    private const string EDP_STREAM = "EDP.STREAM";
    private const string EDP_ADDRESS = "EDP.ADDRESS";
    private const string EDP_ECHO = "EDP.ECHO";

    // PRN config property names.
    private const string PRN_BAUD = "PRN.BAUD";
    /// <summary>
    /// The PRN settings validate against the TextLists that LoadLists builds from the EDP names.
    /// Echo is the exception: its list is built from PRN.ECHO and also serves EDP.ECHO.
    /// </summary>
    private const string PRN_BITS = "PRN.BITS";
    private const string PRN_TERMIN = "PRN.TERMIN";
    private const string PRN_EOLDLY = "PRN.EOLDLY";
    private const string PRN_HANDSHK = "PRN.HANDSHK";
    private const string PRN_FORMAT = "PRN.FORMAT";
    private const string PRN_STREAM = "PRN.STREAM";
    private const string PRN_ECHO = "PRN.ECHO";
    private const string PRNDEST = "PRNDEST";
		
    // EDP Communication properties
    private string[] m_EDPBaud = new string[2];
    /// <summary>
    /// Every array has two elements, indexed by the base class's DEFINDEX for the factory default
    /// and USRINDEX for the current value. Delays and the address are ints checked by range rather
    /// than mapped through a TextList.
    /// </summary>
    private string[] m_EDPBits = new string[2];
    private string[] m_EDPTerm = new string[2];
    private int[] m_EDPEolDelay = new int[2];
    private string[] m_EDPHandshake = new string[2];
    private string[] m_EDPFormat = new string[2];
    private string[] m_EDPStream = new string[2];
    private int[] m_EDPAddress = new int[2];

    // More EDP Communication properties
    private string[] m_EDPEcho = new string[2];

    // PRN Communication properties
    private string[] m_PRNBaud = new string[2];
    private string[] m_PRNBits = new string[2];
    private string[] m_PRNTerm = new string[2];
    private int[] m_PRNEolDelay = new int[2];
    private string[] m_PRNHandshake = new string[2];
    private string[] m_PRNFormat = new string[2];
    private string[] m_PRNStream = new string[2];
    private string[] m_PRNEcho = new string[2];

    // Print Communication properties
    private string[] m_PrtDest = new string[2];

    // Things that don't belong anywhere else

    private static TextList m_echoList;

    #endregion

    //////////////////////
    // Factory Functions Methods

    #region Factory Functions

    /// <summary>
    /// Constructor for CommData class.
    /// </summary>
    /// <param name="xmlDoc">A reference to the xml document used for
    /// storing the configuration information.</param>
    /// <param name="indicator">
    /// A reference to the indicator object that will be processed by this object.
    /// </param>
    private CommData(XmlDocument xmlDoc, IIndicator indicator)
      : base(xmlDoc, CommData.XPATH, indicator)
    {
      // Runs after the base constructor has received XPATH and the indicator. The lists it builds
      // are needed by every string property and by Load.
      LoadLists();
    }

    /// <summary>
    /// Shared reference returned by Create. Dispose clears it, so the next Create constructs a new
    /// instance and rebuilds the static lists.
    /// </summary>
    private static CommData m_singletonInstance = null;

    /// <summary>
    /// Create the singleton instance of the CommData class.
    /// </summary>
    /// <param name="xmlDoc">A reference to the xml document used for
    /// storing the configuration information.</param>
    /// <param name="indicator"></param>
    /// <returns>Returns a reference to the singleton instance of this object.</returns>
    public static CommData Create(XmlDocument xmlDoc, IIndicator indicator)
    {
      // Only create the instance if the variable is null
      if (m_singletonInstance == null)
      {
        // The arguments are used only on this first call; later calls return the existing instance
        // and ignore xmlDoc and indicator.
        m_singletonInstance = new CommData(xmlDoc, indicator);
      }

      // Return the newly created instance to the user
      return m_singletonInstance;
    }

    /// <summary>
    /// Destroys the instance of the class by setting it to null.
    /// </summary>
    public void Dispose()
    {
      // Only drops the shared reference. Instances already handed out remain usable, and the
      // static TextLists stay in place until the next construction replaces them.
      m_singletonInstance = null;
    }

    #endregion

    //////////////////////
    // Protected Methods

    #region Protected Methods

    protected internal override string ObjectName()
    {
      return "Comm Port Data";
    }

    /// <summary>
    /// Create all the children of this class.
    /// </summary>
    /// <param name="xmlDoc"></param>
    protected override void CreateMyChildren(XmlDocument xmlDoc)
    {
      // This is a abstract member that needs to be defined as we used methodology that
      // supports for hierarchial streucture of objects.  This object does not contain any children.  
    }

    /// <summary>
    /// Fills every DEFINDEX slot from the defaults, then copies them into USRINDEX through
    /// ReloadDefaults, which marks the object dirty, and finally clears that flag. The order
    /// matters: clearing before the copy would leave the object dirty after a plain default load.
    /// </summary>
    protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
    {
      try
      {

        // Read default values from XML file to member variables
        //EDPCommPort
        m_EDPBaud[DEFINDEX] = GetDefaultValue(CommData.EDP_BAUD);
        m_EDPBits[DEFINDEX] = GetDefaultValue(CommData.EDP_BITS);
        m_EDPTerm[DEFINDEX] = GetDefaultValue(CommData.EDP_TERMIN);
        // Numeric defaults are parsed with the invariant culture. Text that is not an integer
        // throws FormatException, which skips every later assignment and the ReloadDefaults call;
        // the exception is written to the trace output and not rethrown.
        m_EDPEolDelay[DEFINDEX] = Convert.ToInt32(GetDefaultValue(CommData.EDP_EOLDLY), CultureInfo.InvariantCulture);
        m_EDPHandshake[DEFINDEX] = GetDefaultValue(CommData.EDP_HANDSHK);
        m_EDPFormat[DEFINDEX] = GetDefaultValue(CommData.EDP_FORMAT);
        m_EDPStream[DEFINDEX] = GetDefaultValue(CommData.EDP_STREAM);
        m_EDPAddress[DEFINDEX] = Convert.ToInt32(GetDefaultValue(CommData.EDP_ADDRESS), CultureInfo.InvariantCulture);

        //Printer
        m_PRNBaud[DEFINDEX] = GetDefaultValue(CommData.PRN_BAUD);
        m_PRNBits[DEFINDEX] = GetDefaultValue(CommData.PRN_BITS);
        m_PRNTerm[DEFINDEX] = GetDefaultValue(CommData.PRN_TERMIN);
        m_PRNEolDelay[DEFINDEX] = Convert.ToInt32(GetDefaultValue(CommData.PRN_EOLDLY), CultureInfo.InvariantCulture);
        m_PRNHandshake[DEFINDEX] = GetDefaultValue(CommData.PRN_HANDSHK);
        m_PRNFormat[DEFINDEX] = GetDefaultValue(CommData.PRN_FORMAT);
        m_PRNStream[DEFINDEX] = GetDefaultValue(CommData.PRN_STREAM);

        //Print Dest
        m_PrtDest[DEFINDEX] = GetDefaultValue(CommData.PRNDEST);

        m_PRNEcho[DEFINDEX] = GetDefaultValue(CommData.PRN_ECHO);
        m_EDPEcho[DEFINDEX] = GetDefaultValue(CommData.EDP_ECHO);

        // Reload the defaults for the object.
        ((IReloadDefaults)this).ReloadDefaults();

        // Mark the file as not dirty as this is the only thing that could change this.
        MarkAsNotDirty();
      }
      catch (Exception e)
      {
        Trace.WriteLine(e.ToString());
      }
    }

    /// <summary>
    /// Each TextList pairs the human-readable and machine-readable values found under one property
    /// name. The EDP names stand for both ports because the PRN properties reuse the same lists. An
    /// exception stops the remaining lists from being built and is only traced.
    /// </summary>
    private void LoadLists()
    {
      try
      {

        // Create all the lists for the properties of this object.
        m_BaudRates = new TextList(GetHRValue(CommData.EDP_BAUD), GetMRValue(CommData.EDP_BAUD));
        m_Bits = new TextList(GetHRValue(CommData.EDP_BITS), GetMRValue(CommData.EDP_BITS));
        m_Terms = new TextList(GetHRValue(CommData.EDP_TERMIN), GetMRValue(CommData.EDP_TERMIN));
        m_HSStates = new TextList(GetHRValue(CommData.EDP_HANDSHK), GetMRValue(CommData.EDP_HANDSHK));
        m_Formats = new TextList(GetHRValue(CommData.EDP_FORMAT), GetMRValue(CommData.EDP_FORMAT));
        m_Streams = new TextList(GetHRValue(CommData.EDP_STREAM), GetMRValue(CommData.EDP_STREAM));
        m_PrintDests = new TextList(GetHRValue(CommData.PRNDEST), GetMRValue(CommData.PRNDEST));
        m_echoList = new TextList(GetHRValue(CommData.PRN_ECHO), GetMRValue(CommData.PRN_ECHO));
      }
      catch (Exception e)
      {
        Trace.WriteLine(e.ToString());
      }
    }

    #endregion

    //////////////////////
    // Private Methods

    #region Private Methods

    // Retrieves a string representing the properties of this object in a format that can 
    // be processed into an object at a later time.

    protected internal override string GetConfigData()
    {
      // Emits one KEY=value line per setting, each ended by CRLF, taken from the USRINDEX slots in
      // machine-readable form. For example, an EDP EOL delay of 10 gives the line EDP.EOLDLY=10.
      // The keys are the same names Load looks up. MaxDataLength only presizes the builder.
      StringBuilder str = new StringBuilder(MaxDataLength);

      // ToString on each slot requires the working values to have been filled first, by
      // ReloadDefaults or by a load.
      str.Append(CommData.EDP_BAUD + "=" + m_EDPBaud[USRINDEX].ToString() + "\r\n");
      str.Append(CommData.EDP_BITS + "=" + m_EDPBits[USRINDEX].ToString() + "\r\n");
      str.Append(CommData.EDP_TERMIN + "=" + m_EDPTerm[USRINDEX].ToString() + "\r\n");
      str.Append(CommData.EDP_EOLDLY + "=" + m_EDPEolDelay[USRINDEX].ToString() + "\r\n");
      str.Append(CommData.EDP_HANDSHK + "=" + m_EDPHandshake[USRINDEX].ToString() + "\r\n");
      str.Append(CommData.EDP_FORMAT + "=" + m_EDPFormat[USRINDEX].ToString() + "\r\n");
      str.Append(CommData.EDP_STREAM + "=" + m_EDPStream[USRINDEX].ToString() + "\r\n");
      str.Append(CommData.EDP_ADDRESS + "=" + m_EDPAddress[USRINDEX].ToString() + "\r\n");
      str.Append(CommData.EDP_ECHO + "=" + m_EDPEcho[USRINDEX].ToString() + "\r\n");

      // The PRN block follows the EDP block and has no address line, since only the EDP port
      // carries an address.
      str.Append(CommData.PRN_BAUD + "=" + m_PRNBaud[USRINDEX].ToString() + "\r\n");
      str.Append(CommData.PRN_BITS + "=" + m_PRNBits[USRINDEX].ToString() + "\r\n");
      str.Append(CommData.PRN_TERMIN + "=" + m_PRNTerm[USRINDEX].ToString() + "\r\n");
      str.Append(CommData.PRN_EOLDLY + "=" + m_PRNEolDelay[USRINDEX].ToString() + "\r\n");
      str.Append(CommData.PRN_HANDSHK + "=" + m_PRNHandshake[USRINDEX].ToString() + "\r\n");
      str.Append(CommData.PRN_FORMAT + "=" + m_PRNFormat[USRINDEX].ToString() + "\r\n");
      str.Append(CommData.PRN_STREAM + "=" + m_PRNStream[USRINDEX].ToString() + "\r\n");
      str.Append(CommData.PRN_ECHO + "=" + m_PRNEcho[USRINDEX].ToString() + "\r\n");

      str.Append(CommData.PRNDEST + "=" + m_PrtDest[USRINDEX].ToString() + "\r\n");

      return str.ToString();
    }

    #endregion

    #region Interface IReloadDefaults

    /// <summary>
    /// Discards every user edit by copying each DEFINDEX slot into its USRINDEX slot, covering all
    /// seventeen settings, then marks the object dirty so the reset counts as a change.
    /// </summary>
    void IReloadDefaults.ReloadDefaults()
    {
      // Copy the default values to the user values.
      m_EDPBaud[USRINDEX] = m_EDPBaud[DEFINDEX];
      m_EDPBits[USRINDEX] = m_EDPBits[DEFINDEX];
      m_EDPTerm[USRINDEX] = m_EDPTerm[DEFINDEX];
      m_EDPEolDelay[USRINDEX] = m_EDPEolDelay[DEFINDEX];
      m_EDPHandshake[USRINDEX] = m_EDPHandshake[DEFINDEX];
      m_EDPFormat[USRINDEX] = m_EDPFormat[DEFINDEX];
      m_EDPStream[USRINDEX] = m_EDPStream[DEFINDEX];
      m_EDPAddress[USRINDEX] = m_EDPAddress[DEFINDEX];
      m_EDPEcho[USRINDEX] = m_EDPEcho[DEFINDEX];

      m_PRNBaud[USRINDEX] = m_PRNBaud[DEFINDEX];
      m_PRNBits[USRINDEX] = m_PRNBits[DEFINDEX];
      m_PRNTerm[USRINDEX] = m_PRNTerm[DEFINDEX];
      m_PRNEolDelay[USRINDEX] = m_PRNEolDelay[DEFINDEX];
      m_PRNHandshake[USRINDEX] = m_PRNHandshake[DEFINDEX];
      m_PRNFormat[USRINDEX] = m_PRNFormat[DEFINDEX];
      m_PRNStream[USRINDEX] = m_PRNStream[DEFINDEX];
      m_PRNEcho[USRINDEX] = m_PRNEcho[DEFINDEX];

      m_PrtDest[USRINDEX] = m_PrtDest[DEFINDEX];


      // Mark the file as dirty as it has changed.
      MarkAsDirty();
    }

    #endregion

    #region IChildPrint Members

    /// <summary>
    /// Reads through the public properties rather than the arrays, so text settings print in
    /// human-readable form via the TextLists, while delays and the address print as plain integers.
    /// The output is a section header line and an element header line, each the controller's token
    /// followed by Communications. After that come the EDP lines, a blank line, the PRN lines, a
    /// blank line and the print destination.
    /// </summary>
    string IChildPrint.GetPrintData(IPrintController pc)
    {
      StringBuilder str = new StringBuilder(MaxPrintLength);

      // Generate the section header
      str.Append(pc.SectionToken + "Communications" + "\r\n");

      // Generate the element header
      str.Append(pc.ElementToken + "Communications" + "\r\n");

      str.Append("EDP Baud: " + this.EDPBaud.ToString() + "\r\n");
      str.Append("EDP Bits: " + this.EDPBits.ToString() + "\r\n");
      str.Append("EDP Terminator: " + this.EDPTerminator.ToString() + "\r\n");
      str.Append("EDP EOL Delay: " + this.EDPEolDelay.ToString() + "\r\n");
      str.Append("EDP Handshaking: " + this.EDPHandshake.ToString() + "\r\n");
      str.Append("EDP Format: " + this.EDPFormat.ToString() + "\r\n");
      str.Append("EDP Stream: " + this.EDPStream.ToString() + "\r\n");
      str.Append("EDP Address: " + this.EDPAddress.ToString() + "\r\n");
      str.Append("EDP Echo: " + this.EDPEcho.ToString() + "\r\n");
      str.Append("\r\n");
      str.Append("PRN Baud: " + this.PRNBaud.ToString() + "\r\n");
      str.Append("PRN Bits: " + this.PRNBits.ToString() + "\r\n");
      str.Append("PRN Terminator: " + this.PRNTerminator.ToString() + "\r\n");
      str.Append("PRN EOL Delay: " + this.PRNEolDelay.ToString() + "\r\n");
      str.Append("PRN Handshaking: " + this.PRNHandshake.ToString() + "\r\n");
      str.Append("PRN Format: " + this.PRNFormat.ToString() + "\r\n");
      str.Append("PRN Stream: " + this.PRNStream.ToString() + "\r\n");
      str.Append("PRN Echo: " + this.PRNEcho.ToString() + "\r\n");
      str.Append("\r\n");
      str.Append("Print Destination: " + this.PrintDestination.ToString() + "\r\n");

      return str.ToString();
    }

    #endregion

    #region Load Methods

    /// <summary>
    /// Returns false and touches nothing when the dictionary is null; otherwise it fills the
    /// settings from the dictionary and returns true. Text settings are passed their TextList, and
    /// integer settings pass null in its place. The object ends not dirty because the values came
    /// from stored configuration rather than user edits.
    /// </summary>
    public override bool Load(ListDictionary dicConfig)
    {
      bool result = false;
      if (dicConfig != null)
      {
        // EDP Communication values
        LoadParmValueArray(dicConfig, CommData.m_BaudRates, CommData.EDP_BAUD, m_EDPBaud);
        LoadParmValueArray(dicConfig, CommData.m_Bits, CommData.EDP_BITS, m_EDPBits);
        LoadParmValueArray(dicConfig, CommData.m_Terms, CommData.EDP_TERMIN, m_EDPTerm);
        // EOL delays and the address have no TextList because they are plain integers, so null is
        // passed instead.
        LoadParmValueArray(dicConfig, null, CommData.EDP_EOLDLY, m_EDPEolDelay);
        LoadParmValueArray(dicConfig, CommData.m_HSStates, CommData.EDP_HANDSHK, m_EDPHandshake);
        LoadParmValueArray(dicConfig, CommData.m_Formats, CommData.EDP_FORMAT, m_EDPFormat);
        LoadParmValueArray(dicConfig, CommData.m_Streams, CommData.EDP_STREAM, m_EDPStream);
        LoadParmValueArray(dicConfig, null, CommData.EDP_ADDRESS, m_EDPAddress);

        // Print Communication values
        LoadParmValueArray(dicConfig, CommData.m_BaudRates, CommData.PRN_BAUD, m_PRNBaud);
        LoadParmValueArray(dicConfig, CommData.m_Bits, CommData.PRN_BITS, m_PRNBits);
        LoadParmValueArray(dicConfig, CommData.m_Terms, CommData.PRN_TERMIN, m_PRNTerm);
        LoadParmValueArray(dicConfig, null, CommData.PRN_EOLDLY, m_PRNEolDelay);
        LoadParmValueArray(dicConfig, CommData.m_HSStates, CommData.PRN_HANDSHK, m_PRNHandshake);
        LoadParmValueArray(dicConfig, CommData.m_Formats, CommData.PRN_FORMAT, m_PRNFormat);
        LoadParmValueArray(dicConfig, CommData.m_Streams, CommData.PRN_STREAM, m_PRNStream);

        // More Print Stuff
        LoadParmValueArray(dicConfig, CommData.m_PrintDests, CommData.PRNDEST, m_PrtDest);

        // Other stuff
        LoadParmValueArray(dicConfig, m_echoList, PRN_ECHO, m_PRNEcho);
        // Both echo settings use m_echoList, which LoadLists builds from the PRN.ECHO name.
        LoadParmValueArray(dicConfig, m_echoList, EDP_ECHO, m_EDPEcho);

        // Mark it as not dirty cause it wasn't changed by the user.
        MarkAsNotDirty();
        result = true;
      }
      return result;
    }

    /// <summary>
    /// Reads each setting by name through the indicator connection into its array, covering the
    /// same keys as Load, then marks the object dirty. The result starts true and is never
    /// reassigned, so every call returns true.
    /// </summary>
    public override bool GetFromIndicator(IIndicatorComm IndicatorComm)
    {
      bool result = true;

      // EDP Crap
      LoadParmValueArray(IndicatorComm, CommData.EDP_BAUD, m_EDPBaud);
      LoadParmValueArray(IndicatorComm, CommData.EDP_BITS, m_EDPBits);
      LoadParmValueArray(IndicatorComm, CommData.EDP_TERMIN, m_EDPTerm);
      LoadParmValueArray(IndicatorComm, CommData.EDP_EOLDLY, m_EDPEolDelay);
      LoadParmValueArray(IndicatorComm, CommData.EDP_HANDSHK, m_EDPHandshake);
      LoadParmValueArray(IndicatorComm, CommData.EDP_FORMAT, m_EDPFormat);
      LoadParmValueArray(IndicatorComm, CommData.EDP_STREAM, m_EDPStream);
      LoadParmValueArray(IndicatorComm, CommData.EDP_ADDRESS, m_EDPAddress);

      // Print Crap
      LoadParmValueArray(IndicatorComm, CommData.PRN_BAUD, m_PRNBaud);
      LoadParmValueArray(IndicatorComm, CommData.PRN_BITS, m_PRNBits);
      LoadParmValueArray(IndicatorComm, CommData.PRN_TERMIN, m_PRNTerm);
      LoadParmValueArray(IndicatorComm, CommData.PRN_EOLDLY, m_PRNEolDelay);
      LoadParmValueArray(IndicatorComm, CommData.PRN_HANDSHK, m_PRNHandshake);
      LoadParmValueArray(IndicatorComm, CommData.PRN_FORMAT, m_PRNFormat);
      LoadParmValueArray(IndicatorComm, CommData.PRN_STREAM, m_PRNStream);

      // Other Print Crap
      LoadParmValueArray(IndicatorComm, CommData.PRNDEST, m_PrtDest);


      // Other Stuff
      LoadParmValueArray(IndicatorComm, CommData.PRN_ECHO, m_PRNEcho);
      LoadParmValueArray(IndicatorComm, CommData.EDP_ECHO, m_EDPEcho);

      // Mark it as being dirty as setting one of its values just caused the indicator
      // to be dirty instead.
      MarkAsDirty();

      return result;
    }

    #endregion

    #region Public Properties

    #region EDP Communications

    #region Member EDP Properties

    #region Baud

    /// <summary>
    /// The setter maps human-readable text to its machine-readable form through m_BaudRates. An
    /// empty result means the text is not in the list, and the setter throws without changing the
    /// value or the dirty flag. The getter maps the stored value back for display.
    /// </summary>
    public string EDPBaud
    {
      set
      {
        String valueOut = m_BaudRates.GetMachineReadable(value);
        if (valueOut.Length > 0)
        {
          m_EDPBaud[USRINDEX] = valueOut;
          MarkAsDirty();
        }
        else
          throw new ArgumentOutOfRangeException("Value out of range");
      }
      get
      {
        return m_BaudRates.GetHumanReadable(m_EDPBaud[USRINDEX]);
      }
    }

    /// <summary>
    /// Returns the shared list itself, which also defines the values PRNBaud accepts.
    /// </summary>
    public TextList BaudRates
    {
      get
      {
        return m_BaudRates;
      }
    }

    #endregion

    #region Bits

    /// <summary>
    /// Follows the same mapping and rejection rule as EDPBaud, using m_Bits.
    /// </summary>
    public string EDPBits
    {
      get
      {
        return m_Bits.GetHumanReadable(m_EDPBits[USRINDEX]);
      }
      set
      {
        String valueOut = m_Bits.GetMachineReadable(value);
        if (valueOut.Length > 0)
        {
          m_EDPBits[USRINDEX] = valueOut;
          MarkAsDirty();
        }
        else
          throw new ArgumentOutOfRangeException("Value out of range");
      }
    }

    /// <summary>
    /// The same list validates PRNBits.
    /// </summary>
    public TextList BitSettings
    {
      get
      {
        return m_Bits;
      }
    }

    #endregion

    #region Terminators

    /// <summary>
    /// Text not found in m_Terms maps to empty and throws; accepted text is stored in
    /// machine-readable form.
    /// </summary>
    public string EDPTerminator
    {
      get
      {
        return m_Terms.GetHumanReadable(m_EDPTerm[USRINDEX]);
      }
      set
      {
        string valueOut = m_Terms.GetMachineReadable(value);
        if (valueOut.Length > 0)
        {
          m_EDPTerm[USRINDEX] = valueOut;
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

    #endregion

    #region EOL Delay

    /// <summary>
    /// Accepts 0 through MAX_EOL_DELAY inclusive: 255 is stored, while 256 or -1 throws before
    /// anything changes. No list is involved, so the getter returns the stored integer directly.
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
          throw new ArgumentOutOfRangeException("Value out of range");

        m_EDPEolDelay[USRINDEX] = value;
        MarkAsDirty();
      }
    }

    /// <summary>
    /// The same limit that EDPEolDelay and PRNEolDelay enforce.
    /// </summary>
    public int MaxEOLDelay
    {
      get
      {
        return MAX_EOL_DELAY;
      }
    }

    #endregion

    #region Handshake

    /// <summary>
    /// Follows the same mapping and rejection rule as EDPBaud, using m_HSStates.
    /// </summary>
    public string EDPHandshake
    {
      get
      {
        return m_HSStates.GetHumanReadable(m_EDPHandshake[USRINDEX]);
      }
      set
      {
        string valueOut = m_HSStates.GetMachineReadable(value);
        if (valueOut.Length > 0)
        {
          m_EDPHandshake[USRINDEX] = valueOut;
          MarkAsDirty();
        }
        else
          throw new ArgumentOutOfRangeException("Value out of range");
      }
    }

    public TextList HandshakeStates
    {
      get
      {
        return m_HSStates;
      }
    }

    #endregion

    #region Format

    /// <summary>
    /// Follows the same mapping and rejection rule as EDPBaud, using m_Formats.
    /// </summary>
    public string EDPFormat
    {
      get
      {
        return m_Formats.GetHumanReadable(m_EDPFormat[USRINDEX]);
      }
      set
      {
        String valueOut = m_Formats.GetMachineReadable(value);
        if (valueOut.Length > 0)
        {
          m_EDPFormat[USRINDEX] = valueOut;
          MarkAsDirty();
        }
        else
          throw new ArgumentOutOfRangeException("Value out of range");
      }
    }

    public TextList Formats
    {
      get
      {
        return m_Formats;
      }
    }

    #endregion

    #region Stream

    /// <summary>
    /// Follows the same mapping and rejection rule as EDPBaud, using m_Streams.
    /// </summary>
    public string EDPStream
    {
      get
      {
        return m_Streams.GetHumanReadable(m_EDPStream[USRINDEX]);
      }
      set
      {
        String valueOut = m_Streams.GetMachineReadable(value);
        if (valueOut.Length > 0)
        {
          m_EDPStream[USRINDEX] = valueOut;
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

    #endregion

    /// <summary>
    /// The upper limit enforced by EDPAddress; the printer port has no counterpart.
    /// </summary>
    public int Max485Address
    {
      get
      {
        return MAX_485ADDRESS;
      }
    }

    #region 485 Address

    /// <summary>
    /// Valid addresses run from 0 through 255 inclusive: 0 and 255 are stored, while 256 or any
    /// negative value throws and leaves the old address in place.
    /// </summary>
    public int EDPAddress
    {
      get
      {
        return m_EDPAddress[USRINDEX];
      }
      set
      {
        if (value < 0 || value > MAX_485ADDRESS)
          throw new ArgumentOutOfRangeException("Value out of range");

        m_EDPAddress[USRINDEX] = value;
        MarkAsDirty();
      }
    }

    #endregion

    #endregion

    #endregion

    #region Print Communication Member Properties

    #region Member Print Properties

    #region Baud

    /// <summary>
    /// Validated against the same m_BaudRates list as EDPBaud, so both ports accept an identical
    /// set of rates.
    /// </summary>
    public string PRNBaud
    {
      set
      {
        String valueOut = m_BaudRates.GetMachineReadable(value);
        if (valueOut.Length > 0)
        {
          m_PRNBaud[USRINDEX] = valueOut;
          MarkAsDirty();
        }
        else
          throw new ArgumentOutOfRangeException("Value out of range");
      }
      get
      {
        return m_BaudRates.GetHumanReadable(m_PRNBaud[USRINDEX]);
      }
    }

    #endregion

    #region Bits

    /// <summary>
    /// Uses m_Bits, the same list as EDPBits.
    /// </summary>
    public string PRNBits
    {
      get
      {
        return m_Bits.GetHumanReadable(m_PRNBits[USRINDEX]);
      }
      set
      {
        String valueOut = m_Bits.GetMachineReadable(value);
        if (valueOut.Length > 0)
        {
          m_PRNBits[USRINDEX] = valueOut;
          MarkAsDirty();
        }
        else
          throw new ArgumentOutOfRangeException("Value out of range");
      }
    }

    #endregion

    #region Terminator

    /// <summary>
    /// Uses m_Terms, the same list as EDPTerminator.
    /// </summary>
    public string PRNTerminator
    {
      get
      {
        return m_Terms.GetHumanReadable(m_PRNTerm[USRINDEX]);
      }
      set
      {
        string valueOut = m_Terms.GetMachineReadable(value);
        if (valueOut.Length > 0)
        {
          m_PRNTerm[USRINDEX] = valueOut;
          MarkAsDirty();
        }
        else
          throw new ArgumentOutOfRangeException("Value out of range");
      }
    }

    #endregion

    #region EOL Delay

    /// <summary>
    /// Uses the same inclusive 0 to 255 range as EDPEolDelay; out-of-range values throw before
    /// anything is stored.
    /// </summary>
    public int PRNEolDelay
    {
      get
      {
        return m_PRNEolDelay[USRINDEX];
      }
      set
      {
        if (value < 0 || value > MAX_EOL_DELAY)
          throw new ArgumentOutOfRangeException("Value out of range");

        m_PRNEolDelay[USRINDEX] = value;
        MarkAsDirty();
      }

    }

    #endregion

    #region Handshake

    /// <summary>
    /// Uses m_HSStates, the same list as EDPHandshake.
    /// </summary>
    public string PRNHandshake
    {
      get
      {
        return m_HSStates.GetHumanReadable(m_PRNHandshake[USRINDEX]);
      }
      set
      {
        String valueOut = m_HSStates.GetMachineReadable(value);
        if (valueOut.Length > 0)
        {
          m_PRNHandshake[USRINDEX] = valueOut;
          MarkAsDirty();
        }
        else
          throw new ArgumentOutOfRangeException("Value out of range");
      }
    }

    #endregion

    #region Format

    /// <summary>
    /// Uses m_Formats, the same list as EDPFormat.
    /// </summary>
    public string PRNFormat
    {
      get
      {
        return m_Formats.GetHumanReadable(m_PRNFormat[USRINDEX]);
      }
      set
      {
        string valueOut = m_Formats.GetMachineReadable(value);
        if (valueOut.Length > 0)
        {
          m_PRNFormat[USRINDEX] = valueOut;
          MarkAsDirty();
        }
        else
          throw new ArgumentOutOfRangeException("Value out of range");
      }
    }

    #endregion

    #region Stream

    /// <summary>
    /// Uses m_Streams, the same list as EDPStream.
    /// </summary>
    public string PRNStream
    {
      get
      {
        return m_Streams.GetHumanReadable(m_PRNStream[USRINDEX]);
      }
      set
      {
        string valueOut = m_Streams.GetMachineReadable(value);
        if (valueOut.Length > 0)
        {
          m_PRNStream[USRINDEX] = valueOut;
          MarkAsDirty();
        }
        else
          throw new ArgumentOutOfRangeException("Value out of range");
      }
    }

    /// <summary>
    /// Validated against m_PrintDests, which LoadLists builds from the PRNDEST name; unlisted text
    /// throws.
    /// </summary>
    public string PrintDestination
    {
      get
      {
        return m_PrintDests.GetHumanReadable(m_PrtDest[USRINDEX]);
      }
      set
      {
        string valueOut = m_PrintDests.GetMachineReadable(value);
        if (valueOut.Length > 0)
        {
          m_PrtDest[USRINDEX] = valueOut;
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


    #endregion

    #endregion

    #endregion

    #region Echo Member Properties

    #region Member ECHO Properties

    #region EDP Echo

    /// <summary>
    /// One list serves both echo settings, so EDPEcho and PRNEcho accept the same values.
    /// </summary>
    public TextList EchoList
    {
      get
      {
        return m_echoList;
      }
    }

    /// <summary>
    /// Unlisted text maps to empty and throws; accepted text is stored in machine-readable form and
    /// marks the object dirty.
    /// </summary>
    public string EDPEcho
    {
      get
      {
        return m_echoList.GetHumanReadable(m_EDPEcho[USRINDEX]);
      }
      set
      {
        string valueOut = m_echoList.GetMachineReadable(value);
        if (valueOut.Length > 0)
        {
          m_EDPEcho[USRINDEX] = valueOut;
          MarkAsDirty();
        }
        else
          throw new ArgumentOutOfRangeException("Value out of range");
      }
    }

    #endregion

    #region Print Echo

    /// <summary>
    /// Follows the same rule as EDPEcho, writing the printer's slot instead.
    /// </summary>
    public string PRNEcho
    {
      get
      {
        return m_echoList.GetHumanReadable(m_PRNEcho[USRINDEX]);
      }
      set
      {
        String valueOut = m_echoList.GetMachineReadable(value);
        if (valueOut.Length > 0)
        {
          m_PRNEcho[USRINDEX] = valueOut;
          MarkAsDirty();
        }
        else
          throw new ArgumentOutOfRangeException("Value out of range");
      }
    }

    #endregion

    #endregion

    #endregion

    #endregion
  }
}
