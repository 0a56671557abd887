using System.Collections;
using System.Collections.Specialized;
using System.Xml;
using System.Text;
using System.Globalization;
using System.Diagnostics;
using System;

using EVTADOR.Revolution.Interfaces;
	
namespace EVTADOR.Revolution.rev590ag
{
	/// <summary>
	/// Singleton class that provides all actions with the Ticket Dataset
	/// </summary>
  public sealed class TicketData : IndicatorChildBase, IReloadDefaults, IChildPrint, IChildCustomPersist, IDisposable
	{
		#region Constants
		private const string sXPATH = "//Revolution/Indicator/Dataset[@type='Tickets']";
		private const string sGFMT = "GFMT";
		private const string sGPFMT = "GPFMT";
		private const string sLDFMT = "LDFMT";
		private const string sTYPE = "TYPE";
		private const string sPRTR = "PRTR";
		private const string sCOLS = "COLS";
		private const string sROWS = "ROWS";
		private const string sREV_PRTR = "REV.PRTR";
		private const string sREV_COLS = "REV.COLS";
		private const string sREV_ROWS = "REV.ROWS";
		// variables used for custom configuration persistence
		private const int iMAX_CUSTOM_DATA = 1000;
		private const int iTOTAL_FORMATS = 3;
		private const int iMAX_TICKET_SIZE = 300;
		#endregion

		#region Member variables
		/// <summary> Current Ticket Format being modified </summary>
		private TktFormat m_CurrentFormat;

		// default ticket values
		private string[] m_GFMT = new string[2];
		private string[] m_GPFMT = new string[2];
		private string[] m_LDFMT = new string[2];
		private int m_DefaultCols;
		private int m_DefaultRows;
		private string m_DefaultPrinter;

		// Array of defined ticket formats
		private ArrayList m_Formats;

		// Singleton instance
		private static EVTADOR.Revolution.Library.Printers m_Printers;
		private static TicketData m_singletonInstance;
		#endregion

		#region Constructors
		/// <summary>
		/// Default constructor is private for singleton class
		/// </summary>
		/// <param name="xmlDoc"></param>
		/// <param name="indicator"></param>
    private TicketData(XmlDocument xmlDoc, IIndicator indicator) : base(xmlDoc, sXPATH, indicator)
		{
			m_Printers = new EVTADOR.Revolution.Library.Printers();
		}
		#endregion

		#region IChildBase overridden methods
    protected override void CreateMyChildren( XmlDocument xmlDoc )
		{
		}

		/// <summary>
		/// Returns all of the configuration data for the current TicketData
		/// </summary>
		/// <returns></returns>
		protected internal override string GetConfigData()
	    {
			StringBuilder buff = new StringBuilder(MaxDataLength);
			buff.Append(sGFMT + "=" + m_GFMT[USRINDEX]);
			buff.Append("\r\n");
			buff.Append(sGPFMT + "=" + m_GPFMT[USRINDEX]);
			buff.Append("\r\n");
			buff.Append(sLDFMT + "=" + m_LDFMT[USRINDEX]);
			buff.Append("\r\n");
			return buff.ToString();
		}

    protected override void LoadFactoryDefaults( XmlDocument xmlDoc )
		{
			try
			{
				m_GFMT[DEFINDEX] = GetDefaultValue(sGFMT);
				m_GPFMT[DEFINDEX] = GetDefaultValue(sGPFMT);
				m_LDFMT[DEFINDEX] = GetDefaultValue(sLDFMT);
				m_DefaultCols = Convert.ToInt32(GetDefaultValue(sREV_COLS), CultureInfo.InvariantCulture);
				m_DefaultRows = Convert.ToInt32(GetDefaultValue(sREV_ROWS), CultureInfo.InvariantCulture);
				m_DefaultPrinter = GetDefaultValue(sREV_PRTR);

				m_Formats = new ArrayList();
				// List order is gross, group, load, and code that uses m_Formats[0] as the first
				// format relies on this order.
				m_Formats.Add(new TktFormat(this, eTicketType.eGROSS, m_GFMT[DEFINDEX], m_DefaultPrinter, m_DefaultCols, m_DefaultRows));
				m_Formats.Add(new TktFormat(this, eTicketType.eGPFMT, m_GPFMT[DEFINDEX], m_DefaultPrinter, m_DefaultCols, m_DefaultRows));
				m_Formats.Add(new TktFormat(this, eTicketType.eLDFMT, m_LDFMT[DEFINDEX], m_DefaultPrinter, m_DefaultCols, m_DefaultRows));

				if( m_CurrentFormat == null )
				{
					m_CurrentFormat = (TktFormat)m_Formats[0];
				}

				((IReloadDefaults)this).ReloadDefaults();
				MarkAsNotDirty();
			}
			catch( Exception exc )
			{
				// Any failure is only traced. m_Formats may then be null or partly filled.
				Trace.WriteLine(exc.ToString());
			}
		}

    protected internal override string ObjectName()
		{
			return "Ticket Data";
		}
		#endregion

		#region IChildPersist methods
    bool IChildCustomPersist.CustomLoad( string dataString )
	{
		const char CR = '\r';
		const string LF = "\n";
		//split the string on the CR
		dataString = dataString.Replace(LF, "");
		// The LF characters were removed first, so splitting on CR handles both CRLF and bare-CR
		// line ends.
		string[] arrData = dataString.Split( new char[] { CR } );
		string parm;
		string data;
		int parmLen;
		// current element
		int curIdx = 0;
		// array holding the loaded types
		eTicketType[] arrTypes = new eTicketType[iTOTAL_FORMATS];
		// array holding the loaded printers
		string[] arrPrinters = new string[iTOTAL_FORMATS];
		// array holding the loaded column values
		int[] arrColumns = new int[iTOTAL_FORMATS];
		// array holding the loaded row values
		int[] arrRows = new int[iTOTAL_FORMATS];

		// parse out the different parms
		foreach( string parmString in arrData )
		{
			// find the "=" in the string if any
			parmLen = parmString.IndexOf("=");
			// Lines with no "=" are skipped, and so are blank lines and unknown keys.
			if( parmLen != -1 )
			{
				// parse out the parmString
				parm = parmString.Substring(0, parmLen).Trim();
				// find and parse out the data after the "=" in the parm
				data = parmString.Substring(parmLen + 1);

				// load the data based on what parm it is
				switch(parm)
				{
					case sTYPE:
						// A type name that matches none of the three values leaves the slot at its
						// default enum value.
						if( data.ToString() == "eGROSS" )
						{
							arrTypes[curIdx] = eTicketType.eGROSS;
						}
						else if( data.ToString() == "eGPFMT" )
						{
							arrTypes[curIdx] = eTicketType.eGPFMT;
						}
						else if( data.ToString() == "eLDFMT" )
						{
							arrTypes[curIdx] = eTicketType.eLDFMT;
						}
						break;
					case sPRTR:
						arrPrinters[curIdx] = data;
						break;
					case sCOLS:
						// Convert.ToInt32 uses the current culture and throws on text that is not
						// numeric.
						arrColumns[curIdx] = Convert.ToInt32(data);
						break;
					case sROWS:
						arrRows[curIdx] = Convert.ToInt32(data);
						// ROWS closes a record, so each format must be saved as TYPE, PRTR, COLS,
						// ROWS in that order. A fourth ROWS entry would index past the three slots
						// and throw.
						curIdx += 1;			// goto the next parm set
						break;
				}
			}
		}

		// The old list is cleared before rebuilding, and exactly iTOTAL_FORMATS entries are always
		// added back. Slots that were missing from the input keep null printer, zero columns and
		// rows, and the default type.
		m_Formats.Clear();
		for( curIdx = 0; curIdx < arrTypes.GetLength(0); curIdx++ )
		{
			TktFormat ticket = new TktFormat(this);

			ticket.TicketType = arrTypes[curIdx];
			ticket.FormatName = TktFormat.GetNameFromType(ticket.TicketType);
			ticket.PrinterName = arrPrinters[curIdx];
			ticket.Columns = arrColumns[curIdx];
			ticket.Rows = arrRows[curIdx];

			switch(arrTypes[curIdx])
			{
				case eTicketType.eGROSS:
					// Format strings come from the user values already held, not from the custom
					// data, which stores only type, printer, columns and rows.
					ticket.FormatString = m_GFMT[USRINDEX];
					break;
				case eTicketType.eGPFMT:
					ticket.FormatString = m_GPFMT[USRINDEX];
					break;
				case eTicketType.eLDFMT:
					ticket.FormatString = m_LDFMT[USRINDEX];
					break;
			}

			m_Formats.Add(ticket);
		}

		// The current format is taken again from the rebuilt list, by its type, so edits made
		// through it reach the list that is saved.
		TktFormat current = (TktFormat)m_Formats[0];
		foreach( TktFormat fmt in m_Formats )
			if( m_CurrentFormat != null && fmt.TicketType == m_CurrentFormat.TicketType ) { current = fmt; break; }
		m_CurrentFormat = current;

		MarkAsNotDirty();
		return true;
	}
	
  string IChildCustomPersist.CustomSave()
	{
		// This is only the starting capacity, and the builder grows past 1000 if it has to.
		StringBuilder buff = new StringBuilder(iMAX_CUSTOM_DATA);

		for( int i = 0; i < m_Formats.Count; i++ )
		{
			TktFormat ticket = (TktFormat)m_Formats[i];
			buff.Append(sTYPE + "=" + ticket.TicketType.ToString());
			buff.Append("\r\n");
			// A null printer name is written as an empty value. That can happen after CustomLoad
			// leaves a slot unset.
			buff.Append(sPRTR + "=" + ticket.PrinterName);
			buff.Append("\r\n");
			buff.Append(sCOLS + "=" + ticket.Columns.ToString());
			buff.Append("\r\n");
			buff.Append(sROWS + "=" + ticket.Rows.ToString());
			buff.Append("\r\n");
		}

		return buff.ToString();
	}
		#endregion

		#region IChildPrint methods
    string IChildPrint.GetPrintData(IPrintController pc)
		{
			StringBuilder buff = new StringBuilder(MaxPrintLength);
			buff.Append(pc.SectionToken + "Print Formats\r\n");
			buff.Append(pc.ElementToken + "Tickets\r\n");
			buff.Append("Gross Format: " + m_GFMT[USRINDEX] + "\r\n");
			buff.Append("Group Format: " + m_GPFMT[USRINDEX] + "\r\n");
			buff.Append("Load Format: " + m_LDFMT[USRINDEX] + "\r\n");
			return buff.ToString();
		}
		#endregion

		#region IReloadDefaults methods
    void IReloadDefaults.ReloadDefaults()
		{
			m_GFMT[USRINDEX] = m_GFMT[DEFINDEX];
			m_GPFMT[USRINDEX] = m_GPFMT[DEFINDEX];
			m_LDFMT[USRINDEX] = m_LDFMT[DEFINDEX];
			// Along with the format strings, this resets printer, columns and rows on every format
			// back to the factory values.
			foreach( TktFormat ticket in m_Formats )
			{
				switch( ticket.TicketType )
				{
					case eTicketType.eGROSS:
						ticket.FormatString = m_GFMT[USRINDEX];
						break;
					case eTicketType.eGPFMT:
						ticket.FormatString = m_GPFMT[USRINDEX];
						break;
					case eTicketType.eLDFMT:
						ticket.FormatString = m_LDFMT[USRINDEX];
						break;
					default:
						ticket.FormatString = "";
						break;
				}
				ticket.Columns = m_DefaultCols;
				ticket.Rows = m_DefaultRows;
				ticket.PrinterName = m_DefaultPrinter;
			}
			MarkAsDirty();
		}
		#endregion

    public static TicketData Create( XmlDocument xmlDoc, IIndicator indicator )
    {
      // The first call fixes the document and indicator. Later calls return that same instance and
      // ignore their arguments until Dispose clears it.
      if( m_singletonInstance == null )
        m_singletonInstance = new TicketData( xmlDoc, indicator );

      return m_singletonInstance;
    }

		#region IDisposable methods
		public void Dispose()
		{
			// Only the static reference is dropped, so the next Create builds a new instance.
			m_singletonInstance = null;
		}
		#endregion

		public TktFormat GetFormat(string fmtName)
		{
			// initialize new format
			TktFormat fmt = new TktFormat( this );

			// iterate thru ticket formats
			for( int i = 0; i < m_Formats.Count; i++ )
			{
				fmt = (TktFormat)m_Formats[i];
				// When nothing matches, fmt holds the last list entry. The check after the loop
				// then returns null.
				if( fmt.FormatName == fmtName )
					break;
			}
			if( fmt.FormatName == fmtName )
				return fmt;
			else return null;
		}

		public TktFormat GetFormatFromLabel(string fmtLabel)
		{
			string lbl = TktFormat.GetNameFromLabel(fmtLabel);
			// An empty label name returns null without searching the list.
			if( lbl.Length > 0 )
				return GetFormat(lbl);
			else
			return null;
		}

		public override bool GetFromIndicator(IIndicatorComm IndicatorComm)
		{
			bool success = true;
			TktFormat fmt = new TktFormat(this);

			// load the gross format parms
			LoadParmValueArray(IndicatorComm, sGFMT, m_GFMT);
			fmt = GetFormatFromLabel(sGFMT);
			if( fmt != null )
				fmt.FormatString = m_GFMT[USRINDEX];

			// load the group format parms
			LoadParmValueArray(IndicatorComm, sGPFMT, m_GPFMT);
			fmt = GetFormatFromLabel(sGPFMT);
			if( fmt != null )
				fmt.FormatString = m_GPFMT[USRINDEX];

			// load the load format parms
			LoadParmValueArray(IndicatorComm, sLDFMT, m_LDFMT);
			fmt = GetFormatFromLabel(sLDFMT);
			if( fmt != null )
				fmt.FormatString = m_LDFMT[USRINDEX];

			// Values read from the device differ from the saved file, so the dataset is marked as
			// changed.
			MarkAsDirty();
			return success;
		}

    public override bool Load( ListDictionary dicConfig )
    {
		bool retVal = false;
		TktFormat fmt = new TktFormat(this);
                
        if( dicConfig != null )
        {
			// load the gross format parms
			LoadParmValueArray(dicConfig, (EVTADOR.Revolution.Library.TextList)null, sGFMT, m_GFMT);
			fmt = GetFormatFromLabel(sGFMT);
			if( fmt != null )
				fmt.FormatString = m_GFMT[USRINDEX];

			// load the group format parms
			LoadParmValueArray(dicConfig, (EVTADOR.Revolution.Library.TextList)null, sGPFMT, m_GPFMT);
			fmt = GetFormatFromLabel(sGPFMT);
			if( fmt != null )
				fmt.FormatString = m_GPFMT[USRINDEX];

			// load the load format parms
			LoadParmValueArray(dicConfig, (EVTADOR.Revolution.Library.TextList)null, sLDFMT, m_LDFMT);
			fmt = GetFormatFromLabel(sLDFMT);
			if( fmt != null )
				fmt.FormatString = m_LDFMT[USRINDEX];

			MarkAsNotDirty();
			retVal = true;

			if( m_CurrentFormat == null )
				m_CurrentFormat = (TktFormat)m_Formats[0];
		}
		
		return retVal;
	}

		/// <summary>
		/// Marks the ticket dataset as changed.
		/// </summary>
	public void MarkAsChanged()
	{
		MarkAsDirty();
	}

		/// <summary>
		/// Saves the format string for the current ticket format.
		/// </summary>
		/// <param name="FormatStr">Format string to save to ticket list</param>
	public void SaveFormat(string FormatStr)
	{
			// Throws when no current format is set. Any other ticket type changes nothing but
			// still marks the dataset dirty.
			switch( m_CurrentFormat.TicketType )
			{
				case eTicketType.eGROSS:
					m_GFMT[USRINDEX] = FormatStr;
					break;
				case eTicketType.eGPFMT:
					m_GPFMT[USRINDEX] = FormatStr;
					break;
				case eTicketType.eLDFMT:
					m_LDFMT[USRINDEX] = FormatStr;
					break;
			}

		MarkAsDirty();	
	}

		#region Public Properties
		public TktFormat CurrentFormat
		{
			get
			{
				return m_CurrentFormat;
			}
			set
			{
				m_CurrentFormat = value;
			}
		}
		public int MaxTicketSize
		{
			get 
			{
				return iMAX_TICKET_SIZE;
			}
		}

		public EVTADOR.Revolution.Library.Printers PrinterData
		{
			get 
			{
				return m_Printers;
			}
		}

		public ArrayList TicketFormats
		{
			get
			{
				return m_Formats;
			}
		}
		#endregion
	}
}
