/*
 * Holds the three ticket format strings (gross, group weight, load total) for the indicator and
 * keeps a list of TktFormat objects in step with them. Each string lives in a two-slot array: the
 * DEFINDEX slot is filled by LoadFactoryDefaults, and the USRINDEX slot is written by
 * ReloadDefaults, Load, GetFromIndicator and SaveFormat. LoadFactoryDefaults builds the TktFormat
 * list, and CustomLoad rebuilds it from the TYPE/PRTR/COLS/ROWS lines that CustomSave writes.
 * Load, GetFromIndicator and CustomLoad copy the USRINDEX strings into the matching list entries.
 * One instance is kept, handed out by Create until Dispose clears it.
 */
using System;
using System.Globalization;
using System.Text;
using System.Collections;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Xml;

using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev482ag.Ticket
{
  /// <summary>
  /// Ticket format data of the indicator.
  /// </summary>
  public sealed class TicketData : IndicatorChildBase, IReloadDefaults, IChildPrint, IChildCustomPersist, IDisposable
  {
		#region Members
		//**************************** Members ***************************************
    private int m_DefaultCols;
    private int m_DefaultRows;
    private string m_DefaultPrinter;

    // Keep a reference to the Printers object
    private static Printers m_Printers;
        
    /// <summary>
    /// Shared by Create and Dispose; while it is set, Create returns it and ignores new arguments.
    /// </summary>
    static TicketData m_singletonInstance = null;  // Refers to the singleton instance

		#endregion
    #region Members For Ticket Formats

    private ArrayList m_Formats;
    private TktFormat m_CurrentFormat;
    
    #endregion
    #region Member Tokens
     
		private string[] m_GFMT = new string[2];
    private string[] m_GWFMT = new string[2];
    private string[] m_LTFMT = new string[2];

    private const string XPATH = "//Revolution/Indicator/Dataset[@type='Tickets']";
    private const int MAX_CUSTOM_DATA = 1000;
    private const int MAX_TICKET_SIZE = 300;     // Maximum size of one ticket
    private const int TOTAL_FORMATS = 3;

    private const string GFMT = "GFMT";
    private const string GWFMT = "GWFMT";
    private const string LTFMT = "LTFMT";

    private const string REV_COLS = "REV.COLS";
    private const string REV_ROWS = "REV.ROWS";
    private const string REV_PRTR = "REV.PRTR";
    private const string TYPE = "TYPE";
    private const string PRTR = "PRTR";
    private const string COLS = "COLS";
    private const string ROWS = "ROWS";
    
    #endregion
		#region Constructor, Destructor
		//***********************Constructor, Destructor ***************************
		private TicketData(XmlDocument xmlDoc, IIndicator indicator) : base(xmlDoc, XPATH, indicator)
    {
      // The Printers field is static, so each new instance, for example after Dispose, replaces
      // the object every earlier holder of PrinterData saw.
      m_Printers = new Printers();
    }

	  /// <summary>
		/// Returns the single instance, creating it on first use.
		/// </summary>
    public static TicketData Create(XmlDocument xmlDoc, IIndicator indicator)
    {
      // Only the first call, or the first call after Dispose, uses xmlDoc and indicator.
      if (m_singletonInstance == null) 
      {
        m_singletonInstance = new TicketData(xmlDoc, indicator);
      }

      return m_singletonInstance;
    }

    public void Dispose()
    {
      // Clears only the static reference; the instance and its format list stay usable by anyone
      // still holding it.
      m_singletonInstance = null;
    }
 
    #endregion

    #region IndicatorChildBase Methods
    
    protected internal override string ObjectName()
    {
      return "Ticket Data";
    }

    protected override void CreateMyChildren(XmlDocument xmlDoc)
    {
      // None
    }

    protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
    {
      try
      {
        m_GFMT[DEFINDEX]  = GetDefaultValue(GFMT);
        m_GWFMT[DEFINDEX] = GetDefaultValue(GWFMT);
        m_LTFMT[DEFINDEX] = GetDefaultValue(LTFMT);
        
        // Parsed with the invariant culture; a non-numeric default throws, and the catch below
        // leaves the fields set so far in place.
        m_DefaultCols     = Convert.ToInt32(GetDefaultValue(REV_COLS), CultureInfo.InvariantCulture);
        m_DefaultRows     = Convert.ToInt32(GetDefaultValue(REV_ROWS), CultureInfo.InvariantCulture);
        m_DefaultPrinter  = GetDefaultValue(REV_PRTR);
        
        // The list must exist before ReloadDefaults runs, because that method walks it to push
        // format strings, sizes and printer into each entry.
        m_Formats = new ArrayList();
        m_Formats.Add( new TktFormat(this, eTicketType.Gross, m_GFMT[DEFINDEX].ToString(), 
                                      m_DefaultPrinter, m_DefaultCols, m_DefaultRows) );
        m_Formats.Add( new TktFormat(this, eTicketType.GroupWeight, m_GWFMT[DEFINDEX].ToString(),
                                      m_DefaultPrinter, m_DefaultCols, m_DefaultRows) );
        m_Formats.Add( new TktFormat(this, eTicketType.LoadTotal, m_LTFMT[DEFINDEX].ToString(), 
                                      m_DefaultPrinter, m_DefaultCols, m_DefaultRows) );

        // An existing selection is kept, so a second factory load does not reset it to the first
        // entry.
        if (m_CurrentFormat == null)
        {
          m_CurrentFormat = (TktFormat)m_Formats[0];
        }

        ((IReloadDefaults)this).ReloadDefaults();

        // ReloadDefaults marks the data dirty, so this call must come after it for a fresh factory
        // load to count as unchanged.
        MarkAsNotDirty();
      }
      catch (Exception excep)
      {
    	  Trace.WriteLine(excep.ToString());
      }
    }

    protected internal override string GetConfigData()
    {
      StringBuilder data = new StringBuilder(MaxDataLength);

      // Only the USRINDEX strings are written here; printer and size settings travel through
      // CustomSave instead.
      data.Append(GFMT + "=" + m_GFMT[USRINDEX] + "\r\n");
      data.Append(GWFMT + "=" + m_GWFMT[USRINDEX] + "\r\n");
      data.Append(LTFMT + "=" + m_LTFMT[USRINDEX] + "\r\n");

      return data.ToString();
    }


    #endregion
    #region IReloadDefaults Members

    void IReloadDefaults.ReloadDefaults()
    {
      // Copies defaults into the user slots first, so the switch below hands each format its
      // default string.
      m_GFMT[USRINDEX]  = m_GFMT[DEFINDEX];
      m_GWFMT[USRINDEX] = m_GWFMT[DEFINDEX];
      m_LTFMT[USRINDEX] = m_LTFMT[DEFINDEX];

      foreach (TktFormat tf in m_Formats)
      {
        switch (tf.TicketType)
        {
          case eTicketType.Gross:
            tf.FormatString = m_GFMT[USRINDEX];
            break;
          case eTicketType.GroupWeight:
            tf.FormatString = m_GWFMT[USRINDEX];
            break;
          case eTicketType.LoadTotal:
            tf.FormatString = m_LTFMT[USRINDEX];
            break;
          // An entry of any other type gets an empty format string, but its size and printer are
          // still reset.
          default:
            tf.FormatString = "";
            break;
        }
        
        tf.Columns = m_DefaultCols;
        tf.Rows = m_DefaultRows;
        tf.PrinterName = m_DefaultPrinter;
      }
      // Marked dirty because the user values may now differ from what was last saved or read.
      MarkAsDirty();
    }

    #endregion
    #region IChildPrint Members

    string IChildPrint.GetPrintData(IPrintController pc)
    {
      StringBuilder data = new StringBuilder(MaxPrintLength);

      data.Append(pc.SectionToken + "Print Formats\r\n");
      data.Append(pc.ElementToken + "Tickets\r\n");
      data.Append("Gross Format: " + m_GFMT[USRINDEX] + "\r\n");
      data.Append("Group Weight Format: " + m_GWFMT[USRINDEX] + "\r\n");
      data.Append("Load Total Format: " + m_LTFMT[USRINDEX] + "\r\n");

      return data.ToString();
    }

    #endregion
    #region IChildCustomPersist Members

    bool IChildCustomPersist.CustomLoad(string dataString)
    {
      // Carriage return is the line separator; line feeds are stripped first, so both CRLF and
      // CR-only text split the same way.
      char st = (char)Convert.ToInt32(13);
      string nl = "" + Convert.ToChar(10);
      string [] elements = dataString.Replace(nl, "").Split(st);

      int i, fmtNdx = 0;
      string fmtType, val;
      eTicketType [] types = new eTicketType[TOTAL_FORMATS];
      string [] prtrs = new string[TOTAL_FORMATS];
      int [] cols = new int[TOTAL_FORMATS];
      int [] rows = new int[TOTAL_FORMATS];

      foreach (string datum in elements)
      {
        // Lines without '=' are skipped; the key is trimmed but the value is kept exactly as
        // stored.
        i = datum.IndexOf("=");
        if (i != -1)
        {
          fmtType = datum.Substring(0, i).Trim();
          val = datum.Substring(i + 1);
          switch (fmtType)
          {
            case TYPE:
              // Both spaced and unspaced names are accepted; CustomSave writes the enum name, for
              // example GroupWeight. An unknown value leaves the slot at the enum's default.
              if (val.ToString() == "Gross")
              {
                types[fmtNdx] = eTicketType.Gross;
              }
              else if (val.ToString() == "Group Weight" || val.ToString() == "GroupWeight")
              {
                types[fmtNdx] = eTicketType.GroupWeight;
              }
              else if (val.ToString() == "Load Total" || val.ToString() == "LoadTotal")
              {
                types[fmtNdx] = eTicketType.LoadTotal;
              }
              break;
            case PRTR:
              prtrs[fmtNdx] = val;
              break;
            case COLS:
              // Parsed with the current culture; non-numeric text throws FormatException out of
              // CustomLoad.
              cols[fmtNdx] = Convert.ToInt32(val);
              break;
            case ROWS:
              rows[fmtNdx] = Convert.ToInt32(val);
              // ROWS closes a group, so each group must end with its ROWS line. For example,
              // TYPE=Gross, PRTR=P1, COLS=40, ROWS=20 fills slot 0 and moves on to slot 1. A
              // fourth ROWS line would index past the three-slot arrays.
              fmtNdx++;
              break;
          }
        }
      }
      
      // Cleanup and Reload
      m_Formats.Clear();   
      // The rebuilt list always has TOTAL_FORMATS entries, whatever the stored text held.
      // m_CurrentFormat is moved to the rebuilt entry of the same type after the loop.
      for (fmtNdx=0; fmtNdx < types.GetLength(0); fmtNdx++)
      {
        // Slots that no group filled give an entry with a null printer and zero columns and rows.
        TktFormat tktFormat = new TktFormat(this);
        tktFormat.TicketType  = types[fmtNdx];
        tktFormat.FormatName   = TktFormat.GetNameFromType(tktFormat.TicketType);
        tktFormat.PrinterName = prtrs[fmtNdx];
        tktFormat.Columns     = cols[fmtNdx];
        tktFormat.Rows        = rows[fmtNdx];

        // Types without a case here leave FormatString as TktFormat(this) set it.
        switch (types[fmtNdx])
        {
          case eTicketType.Gross:
            tktFormat.FormatString = m_GFMT[USRINDEX].ToString();
            break;
          case eTicketType.GroupWeight:
            tktFormat.FormatString = m_GWFMT[USRINDEX].ToString();
            break;
          case eTicketType.LoadTotal:
            tktFormat.FormatString = m_LTFMT[USRINDEX].ToString();
            break;
        }
        m_Formats.Add(tktFormat);
      }

      if (m_CurrentFormat != null)
      {
        eTicketType curType = m_CurrentFormat.TicketType;
        // Falls back to the first rebuilt entry when no entry has the previous type.
        m_CurrentFormat = (TktFormat)m_Formats[0];
        foreach (TktFormat tf in m_Formats)
        {
          if (tf.TicketType == curType)
          {
            m_CurrentFormat = tf;
            break;
          }
        }
      }
      
      MarkAsNotDirty();
      return true;
    }

    string IChildCustomPersist.CustomSave()
    {
      StringBuilder data = new StringBuilder(MAX_CUSTOM_DATA);

      for (int i=0; i < m_Formats.Count; i++)
      {
        TktFormat tktFormat  = (TktFormat)m_Formats[i];
        // The enum is written by name, a form the TYPE parsing in CustomLoad accepts.
        data.Append( String.Format("{0}={1}\r\n", TYPE, tktFormat.TicketType ));
        data.Append(PRTR + "=" + tktFormat.PrinterName + "\r\n");
        data.Append( String.Format("{0}={1}\r\n", COLS, tktFormat.Columns ));
        // ROWS must be the last line of each group, because CustomLoad advances to the next slot
        // on it.
        data.Append( String.Format("{0}={1}\r\n", ROWS, tktFormat.Rows ));
      }
      return data.ToString();
    }
    #endregion

    #region Properties
  
    /// <summary>
    /// The currently selected format
    /// </summary>
    public TktFormat CurrentFormat
    {
      get {return m_CurrentFormat;}
      set {m_CurrentFormat = value;}
    }

    public Printers PrinterData
    {
      get {return m_Printers;}
    }
    
    public ArrayList TicketFormats
    {
      get {return m_Formats;}
    }

    public int MaxTicketSize
    {
      get {return MAX_TICKET_SIZE;}
    }

    /// <summary>
    /// Returns an empty string when no entry carries the name GetNameFromType gives for the Header
    /// type.
    /// </summary>
    public string CurrentHeader
    {
      get 
      {
        string format = "";

        string hdrName = TktFormat.GetNameFromType(eTicketType.Header);
        TktFormat tktFormat = GetFormat(hdrName);
        if ( tktFormat != null )
        {
          format = tktFormat.FormatString;
        }
      return format;
      }
    }
    #endregion

    /// <summary>
    /// Loads the ticket formats from the given configuration
    /// </summary>
    public override bool Load(ListDictionary dicConfig)
    {
      // With a null dictionary nothing changes and false is returned.
      bool bRtn=false;
      TktFormat tktFmt = new TktFormat(this);

      if (dicConfig != null)
      {
        // Each string is read first and then pushed into its list entry; an entry missing from the
        // list is skipped without error.
        LoadParmValueArray(dicConfig, null, GFMT, m_GFMT);
        tktFmt = GetFormatFromLabel(GFMT);
        if (tktFmt != null)
        {
          tktFmt.FormatString = m_GFMT[USRINDEX].ToString();
        }
        
        LoadParmValueArray(dicConfig, null, GWFMT, m_GWFMT);
        tktFmt = GetFormatFromLabel(GWFMT);
        if (tktFmt != null)
        {
          tktFmt.FormatString = m_GWFMT[USRINDEX].ToString();
        }

        LoadParmValueArray(dicConfig, null, LTFMT, m_LTFMT);
        tktFmt = GetFormatFromLabel(LTFMT);
        if (tktFmt != null)
        {
          tktFmt.FormatString = m_LTFMT[USRINDEX].ToString();
        }

        MarkAsNotDirty();
        bRtn = true;

        //Need m_CurrentFormat to be sure it is initialized
        if (m_CurrentFormat == null)
        {
          // Needs the list already built, by LoadFactoryDefaults or CustomLoad; an empty list
          // throws here.
          m_CurrentFormat = (TktFormat)m_Formats[0];
        }
      }
     
      return bRtn;
    }

    public override bool GetFromIndicator(IIndicatorComm IndicatorComm)
    {
      // Always returns true; failures inside LoadParmValueArray are not turned into a false result
      // here.
      bool rtnVal = true;
      TktFormat tktFmt = new TktFormat(this);

      LoadParmValueArray(IndicatorComm, GFMT,  m_GFMT);
      tktFmt = GetFormatFromLabel(GFMT);
      if (tktFmt != null)
      {
        tktFmt.FormatString = m_GFMT[USRINDEX].ToString();
      }
        
      LoadParmValueArray(IndicatorComm, GWFMT, m_GWFMT);
      tktFmt = GetFormatFromLabel(GWFMT);
      if (tktFmt != null)
      {
        tktFmt.FormatString = m_GWFMT[USRINDEX].ToString();
      }

      LoadParmValueArray(IndicatorComm, LTFMT, m_LTFMT);
      tktFmt = GetFormatFromLabel(LTFMT);
      if (tktFmt != null)
      {
        tktFmt.FormatString = m_LTFMT[USRINDEX].ToString();
      }
      
      // Marked dirty, unlike Load, because values read from the device may differ from the saved
      // configuration.
      MarkAsDirty();

      return rtnVal;
    }


    public TktFormat GetFormat(string fmtName)
    {
      // If nothing matches, the check after the loop compares the last entry examined, or this
      // fresh object when the list is empty, and returns null unless its name equals fmtName.
      TktFormat rtnFormat = new TktFormat(this);

      for (int i=0; i < m_Formats.Count; i++)
      {
        rtnFormat = (TktFormat)m_Formats[i];
        if (rtnFormat.FormatName == fmtName)
        {
          break;
        }
      }

      if (rtnFormat.FormatName == fmtName)
      {
        return rtnFormat;
      }
      else
      {
        return null;
      }
    }

    public TktFormat GetFormatFromLabel(string fmtLabel)
    {
      string fmtName = TktFormat.GetNameFromLabel(fmtLabel);
      // An empty name from the label lookup returns null without searching the list.
      if ( fmtName.Length > 0 )
      {
        return GetFormat(fmtName);
      }
      else
      {
        return null;
      }
    }

    public void SaveFormat(string FormatStr)
    {
      // Needs CurrentFormat to be set. Only the USRINDEX string for its type changes; the
      // TktFormat entry keeps its old FormatString until Load, CustomLoad or ReloadDefaults copies
      // it over.
      switch (m_CurrentFormat.TicketType)
      {
        case eTicketType.Gross:
          m_GFMT[USRINDEX] = FormatStr;
          break;
        case eTicketType.GroupWeight:
          m_GWFMT[USRINDEX] = FormatStr;
          break;
        case eTicketType.LoadTotal:
          m_LTFMT[USRINDEX] = FormatStr;
          break;
      }

      // Marked dirty even when the current type matches none of the cases and nothing was stored.
      MarkAsDirty();
    }

    public void MarkAsChanged()
    {
      MarkAsDirty();
    }


  }
}
