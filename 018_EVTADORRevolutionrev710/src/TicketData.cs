/*
 * Keeps the seven ticket print formats of an indicator configuration and moves them between
 * factory defaults, a config dictionary, the indicator, a custom saved string and printable text.
 * Each format string lives in a two-slot array: DEFINDEX holds the factory default and USRINDEX
 * the working value. A list of TktFormat objects mirrors the working strings and adds printer,
 * columns and rows for each ticket type. The list must be built by LoadFactoryDefaults before
 * Load, CustomLoad or GetFormat read it. A single instance is shared through Create until Dispose
 * clears it, and the base dirty flag is set or cleared after each change.
 */
using System;
using System.Xml;
using System.Collections;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Globalization;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev710
{
	public sealed class TicketData : IndicatorChildBase, IReloadDefaults, IChildPrint, IChildCustomPersist, IDisposable
	{
		/// <summary>
		/// Static, yet the constructor replaces it each time a new instance is built, for example
		/// after Dispose followed by Create.
		/// </summary>
		private static Printers m_Printers;  // global
		/// <summary>
		/// Create returns this object while it is set and ignores the arguments of later calls.
		/// </summary>
		private static TicketData m_singletonInstance;
		private int m_DefaultCols;
		private int m_DefaultRows;
		private string m_DefaultPrinter;
		private ArrayList m_Formats;
		private TktFormat m_CurrentFormat;

		private const string XPATH = "//Revolution/Indicator/Dataset[@type='Tickets']";
		/// <summary>
		/// This is only the starting capacity for CustomSave's builder; longer output still fits.
		/// </summary>
		private const int MAX_CUSTOM_DATA = 1000;
		private const int MAX_TICKET_SIZE = 300; 
		/// <summary>
		/// Sizes the per-slot arrays in CustomLoad, one slot for each ticket type the class
		/// handles.
		/// </summary>
		private const int TOTAL_FORMATS = 7;
		/// <summary>
		/// Each array has exactly two slots, so DEFINDEX and USRINDEX must be 0 or 1.
		/// </summary>
		private        string[] m_GFMT = new string[2];
		private        string[] m_NFMT = new string[2];
		private        string[] m_EDPFMT = new string[2];
		private        string[] m_SPFMT = new string[2];
		private        string[] m_TRWIN = new string[2];
		private        string[] m_TRWOUT = new string[2];
		private        string[] m_HDRFMT = new string[2];
		// Name of Items in XML //Revolution/...
		private const string GFMT    = "GFMT";
		private const string NFMT    = "NFMT";
		private const string EDPFMT  = "EDPFMT";
		private const string TRWIN   = "TRWIN";
		private const string TRWOUT  = "TRWOUT";
		private const string SPFMT   = "SPFMT";
		private const string HDRFMT  = "HDRFMT";
		private const string REV_COLS   = "REV.COLS";
		private const string REV_ROWS   = "REV.ROWS";
		private const string REV_PRTR   = "REV.PRTR";

		/// <summary>
		/// These four keys form one record per format in CustomSave output and CustomLoad input.
		/// </summary>
		private const string TYPE    = "TYPE"; 
		private const string PRTR    = "PRTR";
		private const string COLS    = "COLS";
		private const string ROWS    = "ROWS";
		
		/// <summary>
		/// Initializes a new instance of the Tickets Class for the Revolution Configurator
		/// </summary>
		/// <param name="xmlDoc">The Config XML to initialize the class with</param>
		private TicketData(XmlDocument xmlDoc, Indicator indicator) : 
			base(xmlDoc, XPATH, indicator)
		{
			m_Printers = new Printers();
		}

		#region Public Methods
		public static TicketData Create(XmlDocument xmlDoc, Indicator indicator)
		{
			if (m_singletonInstance == null)
			{
				m_singletonInstance = new TicketData(xmlDoc,indicator);
			}
			return m_singletonInstance;
		}
		/// <summary>
		/// Only clears the shared reference, so the next Create builds a fresh object with a fresh
		/// printer list.
		/// </summary>
		public void Dispose()
		{
			m_singletonInstance = null;
		}

		protected internal  override string ObjectName()
		{
			return "Ticket Data";
		}

		protected override void CreateMyChildren(XmlDocument xmlDoc)
		{
		}

		/// <summary>
		/// Reads the default strings, column count, row count and printer, then builds the formats
		/// in the fixed order gross, net, EDP, setpoint, truck in, truck out, header. The first
		/// build selects the gross format as current. ReloadDefaults then copies the defaults into
		/// the working slots and marks the object dirty, so MarkAsNotDirty must come after it. Any
		/// exception, such as a non-numeric REV.COLS value, is only traced and leaves the fields
		/// loaded so far.
		/// </summary>
		protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
		{
			try
			{
				m_GFMT[DEFINDEX]   = GetDefaultValue(GFMT);
				m_NFMT[DEFINDEX]   = GetDefaultValue(NFMT);
				m_SPFMT[DEFINDEX]  = GetDefaultValue(SPFMT);
				m_EDPFMT[DEFINDEX] = GetDefaultValue(EDPFMT);
				m_TRWIN[DEFINDEX]  = GetDefaultValue(TRWIN);
				m_TRWOUT[DEFINDEX] = GetDefaultValue(TRWOUT);
				m_HDRFMT[DEFINDEX] = GetDefaultValue(HDRFMT);
				// Get ticket format defaults for rows and columns
				m_DefaultCols    =  Convert.ToInt32(GetDefaultValue(REV_COLS),CultureInfo.InvariantCulture);
				m_DefaultRows    =  Convert.ToInt32(GetDefaultValue(REV_ROWS),CultureInfo.InvariantCulture);
				// Get the Printers defaults
				m_DefaultPrinter = GetDefaultValue(REV_PRTR);

				m_Formats = new ArrayList();
				m_Formats.Add(new TktFormat( this, eTicketType.eGROSS, m_GFMT[DEFINDEX].ToString(),  m_DefaultPrinter, m_DefaultCols, m_DefaultRows) );
				m_Formats.Add(new TktFormat( this, eTicketType.eNET,   m_NFMT[DEFINDEX].ToString(),  m_DefaultPrinter, m_DefaultCols, m_DefaultRows) );
				m_Formats.Add(new TktFormat( this, eTicketType.eEDP,   m_EDPFMT[DEFINDEX].ToString(), m_DefaultPrinter, m_DefaultCols, m_DefaultRows) );
				m_Formats.Add(new TktFormat( this, eTicketType.eSPT,   m_SPFMT[DEFINDEX].ToString(),  m_DefaultPrinter, m_DefaultCols, m_DefaultRows) );
				m_Formats.Add(new TktFormat( this, eTicketType.eTRWIN, m_TRWIN[DEFINDEX].ToString(),  m_DefaultPrinter, m_DefaultCols, m_DefaultRows) );
				m_Formats.Add(new TktFormat( this, eTicketType.eTRWOUT,m_TRWOUT[DEFINDEX].ToString(), m_DefaultPrinter, m_DefaultCols, m_DefaultRows) );
				m_Formats.Add(new TktFormat( this, eTicketType.eHDR,   m_HDRFMT[DEFINDEX].ToString(),  m_DefaultPrinter, m_DefaultCols, m_DefaultRows) );

				if (m_CurrentFormat == null)
				{
					m_CurrentFormat = (TktFormat) m_Formats[0];
				}
				((IReloadDefaults)this).ReloadDefaults();
				MarkAsNotDirty();
			}
			catch (Exception ex) 
			{
				Trace.WriteLine(ex.ToString());
			}
		}

		/// <summary>
		/// Emits one name, DELIMITER, working value and CRLF line per format. The order is GFMT,
		/// NFMT, SPFMT, TRWIN, TRWOUT, EDPFMT, HDRFMT, which differs from the list order. Each
		/// working slot must be non-null, because ToString is called on it.
		/// </summary>
		protected internal override string GetConfigData()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder(MaxDataLength);
			// Create one long string containing each var=val pair
			// On the parent side it will be filtered and transmitted to
			// the indicator

			sb.Append(GFMT   + DELIMITER + m_GFMT[USRINDEX].ToString()   + CRLF);
			sb.Append(NFMT   + DELIMITER + m_NFMT[USRINDEX].ToString()   + CRLF);
			sb.Append(SPFMT  + DELIMITER + m_SPFMT[USRINDEX].ToString()  + CRLF);
			sb.Append(TRWIN  + DELIMITER + m_TRWIN[USRINDEX].ToString()  + CRLF);
			sb.Append(TRWOUT + DELIMITER + m_TRWOUT[USRINDEX].ToString() + CRLF);
			sb.Append(EDPFMT + DELIMITER + m_EDPFMT[USRINDEX].ToString() + CRLF);
			sb.Append(HDRFMT + DELIMITER + m_HDRFMT[USRINDEX].ToString() + CRLF);
			return sb.ToString();
		}
		/// <summary>
		/// Resets every working slot to its default and pushes it into the matching TktFormat,
		/// together with the default columns, rows and printer. An unrecognized type gets an empty
		/// string. The object is marked dirty because the working values may now differ from what
		/// was last saved.
		/// </summary>
		void IReloadDefaults.ReloadDefaults()
		{
			 m_GFMT[USRINDEX]   = m_GFMT[DEFINDEX];
			 m_NFMT[USRINDEX]   = m_NFMT[DEFINDEX];
			 m_EDPFMT[USRINDEX] = m_EDPFMT[DEFINDEX];
			 m_SPFMT[USRINDEX]  = m_SPFMT[DEFINDEX];
			 m_TRWIN[USRINDEX]  = m_TRWIN[DEFINDEX];
			 m_TRWOUT[USRINDEX] = m_TRWOUT[DEFINDEX];
			 m_HDRFMT[USRINDEX] = m_HDRFMT[DEFINDEX];
			// Go through each of the formats in the m_Formats array list and 
			// set it to the default value
			foreach (TktFormat fmt in m_Formats) 
			{
				switch (fmt.TicketType)
				{
					case eTicketType.eGROSS:
						fmt.FormatString = m_GFMT[USRINDEX];
						break;
					case eTicketType.eNET:
						fmt.FormatString = m_NFMT[USRINDEX];
						break;
					case eTicketType.eEDP:
						fmt.FormatString = m_EDPFMT[USRINDEX];
						break;
					case eTicketType.eSPT:
						fmt.FormatString = m_SPFMT[USRINDEX];
						break;
					case eTicketType.eTRWIN:
						fmt.FormatString = m_TRWIN[USRINDEX];
						break;
					case eTicketType.eTRWOUT:
						fmt.FormatString = m_TRWOUT[USRINDEX];
						break;
					case eTicketType.eHDR:
						fmt.FormatString = m_HDRFMT[USRINDEX];
						break;
					default:  // for not supported yet type this is a failsafe
						fmt.FormatString = "";
						break;
				}
				fmt.Columns = m_DefaultCols;
				fmt.Rows =  m_DefaultRows;
				fmt.PrinterName = m_DefaultPrinter;
			}
			MarkAsDirty();
		}

		/// <summary>
		/// Writes a section token and an element token first, then one labeled line per working
		/// format string.
		/// </summary>
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder(MaxPrintLength);
			sb.Append(pc.SectionToken + "Print Formats" + CRLF);
			sb.Append(pc.ElementToken + "Tickets" + CRLF);

			// We already have this data as long as we have done a SAVE first 
			sb.Append("Gross Format: "           +m_GFMT[USRINDEX].ToString()   + CRLF);
			sb.Append("Net Format: "             +m_NFMT[USRINDEX].ToString()   + CRLF);
			sb.Append("EDP Format: "             +m_EDPFMT[USRINDEX].ToString() + CRLF);
			sb.Append("Setpoint Format: "        +m_SPFMT[USRINDEX].ToString()  + CRLF);
			sb.Append("Truck Weigh-In Format: "  +m_TRWIN[USRINDEX].ToString()  + CRLF);
			sb.Append("Truck Weigh-Out Format: " +m_TRWOUT[USRINDEX].ToString() + CRLF);
			sb.Append("Header Format: "          +m_HDRFMT[USRINDEX].ToString() + CRLF);

			return sb.ToString();
		}

		/// <summary>
		/// Accepts two input shapes. Text containing "&lt;Ticket" is read as the older XML
		/// fragment. Anything else is read as the record lines from CustomSave. Line feeds are
		/// stripped and the text is split on carriage returns, so CRLF and CR-only endings both
		/// work.
		/// </summary>
		bool IChildCustomPersist.CustomLoad(string dataString)
		{
			// Look in the formatstring for a single or double carriage return
			char crDelimiter = '\r';
			string crlfDelimiter = "\n";
			// Arrays to store list of printer and ticket type from disk
			eTicketType[] TypeArray = new eTicketType[TOTAL_FORMATS]; 
			string[]PrtArray = new string[TOTAL_FORMATS];
			int []ColArray = new int[TOTAL_FORMATS];
			int []RowArray = new int[TOTAL_FORMATS];

			// Check for an XML document in case it's an old format file
			if (dataString.IndexOf("<Ticket", 0) >= 0)
			{
				// Old file Format, so do a load
				LoadOldFileFormat(dataString, TypeArray, PrtArray, ColArray, RowArray);
			}
			else
			{
				// Parse the string out into its components
				string [] TktStrArray = dataString.Replace(crlfDelimiter,"").Split(crDelimiter);

				string VarName;
				string VarValue;
				int idx;

				int j=0;
				// Each line is split at its first DELIMITER. TYPE, PRTR and COLS fill slot j, and
				// ROWS completes the record and advances j. A TYPE, PRTR, COLS, ROWS group fills
				// slot 0, and the next group fills slot 1. The data must therefore hold at most
				// TOTAL_FORMATS records, each ending with ROWS.
				foreach( string print in TktStrArray)
				{
					idx = print.IndexOf(DELIMITER);
					if(idx != -1)
					{
						VarName	 = print.Substring(0, idx).Trim();
						VarValue = print.Substring(idx+1);
						switch(VarName)
						{
							// An unrecognized type name leaves the slot's type at its array
							// default.
							case TYPE:
								if (VarValue.ToString() ==  "eGROSS") 
								{
									TypeArray[j]= eTicketType.eGROSS;
									break;
								}
								if (VarValue.ToString() == "eNET") 
								{
									TypeArray[j] = eTicketType.eNET;
									break;
								}
								if (VarValue.ToString() == "eEDP") 
								{
									TypeArray[j] = eTicketType.eEDP;
									break;
								}
								if (VarValue.ToString() == "eSPT") 
								{
									TypeArray[j] = eTicketType.eSPT;
									break;
								}
								if (VarValue.ToString() == "eTRWIN") 
								{
									TypeArray[j] = eTicketType.eTRWIN;
									break;
								}
								if (VarValue.ToString() == "eTRWOUT") 
								{
									TypeArray[j] = eTicketType.eTRWOUT;
									break;
								}
								if (VarValue.ToString() == "eHDR") 
								{
									TypeArray[j] = eTicketType.eHDR;
									break;
								}
								break;
							case PRTR:
								PrtArray[j] = VarValue;
								break;
							case COLS:
								ColArray[j] = Convert.ToInt32(VarValue);
								break;
							case ROWS:
								RowArray[j] = Convert.ToInt32(VarValue);
								j++;
								break;
							default:
								break;
						}
					}
				}
			}
			// Always rebuilds TOTAL_FORMATS entries. Slots with no loaded record keep a null
			// printer and zero columns and rows. Format strings come from the working slots, which
			// must already be loaded.
			m_Formats.Clear();

			for (int i=0;i<TypeArray.GetLength(0);i++)
			{
				// Create a Ticket Format for each kind of data - based on ticketformats
				TktFormat fmt = new TktFormat(this);
				fmt.TicketType = TypeArray[i];
				fmt.FormatName = TktFormat.GetNameFromType(fmt.TicketType);
				fmt.PrinterName = PrtArray[i];
				fmt.Columns = ColArray[i];
				fmt.Rows = RowArray[i];
				// Need to assign the right formatstring to it based on ticket type
				switch(TypeArray[i])
				{
					case eTicketType.eGROSS:
						fmt.FormatString = m_GFMT[USRINDEX].ToString();
						break;
					case eTicketType.eNET:
						fmt.FormatString = m_NFMT[USRINDEX].ToString();
						break;
					case eTicketType.eEDP:
						fmt.FormatString = m_EDPFMT[USRINDEX].ToString();
						break;
					case eTicketType.eSPT:
						fmt.FormatString = m_SPFMT[USRINDEX].ToString();
						break;
					case eTicketType.eTRWIN:
						fmt.FormatString = m_TRWIN[USRINDEX].ToString();
						break;
					case eTicketType.eTRWOUT:
						fmt.FormatString = m_TRWOUT[USRINDEX].ToString();
						break;
					case eTicketType.eHDR:
						fmt.FormatString = m_HDRFMT[USRINDEX].ToString();
						break;
				}
				m_Formats.Add(fmt);
			}
			// Keeps the selection on the same ticket type if it is present, otherwise on the first
			// entry. A null current format stays null.
			if (m_CurrentFormat != null)
			{
				TktFormat oldCurrent = m_CurrentFormat;
				m_CurrentFormat = (TktFormat) m_Formats[0];
				foreach (TktFormat f in m_Formats)
				{
					if (f.TicketType == oldCurrent.TicketType)
					{
						m_CurrentFormat = f;
						break;
					}
				}
			}
			MarkAsNotDirty();
			return(true);

		}

		/// <summary>
		/// Wraps the fragment in a Data root so several top-level elements parse as one document;
		/// malformed XML makes LoadXml throw out of CustomLoad. The slot order here puts Header at
		/// index 4, unlike the factory order.
		/// </summary>
		private static void LoadOldFileFormat(string dataString, eTicketType[] TypeArray, string[] PrtArray, int[] ColArray, int[] RowArray)
		{
			// Load the old file format style.
			XmlDocument doc = new XmlDocument();
			doc.LoadXml("<?xml version='1.0' ?><Data>" + dataString + "</Data>");

			LoadOldFileElement("Gross",  eTicketType.eGROSS, doc, 0, TypeArray, PrtArray, ColArray, RowArray); 
			LoadOldFileElement("Net",    eTicketType.eNET,   doc, 1, TypeArray, PrtArray, ColArray, RowArray); 
			LoadOldFileElement("EDP",    eTicketType.eEDP,   doc, 2, TypeArray, PrtArray, ColArray, RowArray); 
			LoadOldFileElement("Setpoint",eTicketType.eSPT,  doc, 3, TypeArray, PrtArray, ColArray, RowArray); 
			LoadOldFileElement("Header", eTicketType.eHDR,   doc, 4, TypeArray, PrtArray, ColArray, RowArray); 
			LoadOldFileElement("TruckIn",eTicketType.eTRWIN, doc, 5, TypeArray, PrtArray, ColArray, RowArray); 
			LoadOldFileElement("TruckOut",eTicketType.eTRWOUT,doc, 6, TypeArray, PrtArray, ColArray, RowArray); 
		}

		/// <summary>
		/// The type is always set. Printer, columns and rows are set only when their element exists
		/// under the Ticket whose value attribute matches. An unparsable number silently leaves the
		/// slot at 0.
		/// </summary>
		private static void LoadOldFileElement(string TicketTypeName, eTicketType ticketType, XmlDocument doc, int index, eTicketType[] TypeArray, string[] PrtArray, int[] ColArray, int[] RowArray)
		{
			string xpath = "//Data/Tickets/Ticket[@value='" + TicketTypeName + "']/Printer";
			TypeArray[index] = ticketType;
			XmlNode x = doc.SelectSingleNode(xpath);
			if (x != null)
			{
				PrtArray[index] = x.InnerText;
			}

			xpath = "//Data/Tickets/Ticket[@value='" + TicketTypeName + "']/Columns";
			x = doc.SelectSingleNode(xpath);
			if (x != null)
			{
				try 
				{
					ColArray[index] = int.Parse(x.InnerText, CultureInfo.InvariantCulture);
				}
				catch {}
			}
			xpath = "//Data/Tickets/Ticket[@value='" + TicketTypeName + "']/Rows";
			x = doc.SelectSingleNode(xpath);
			if (x != null)
			{
				try
				{
					RowArray[index] = int.Parse(x.InnerText, CultureInfo.InvariantCulture);
				}
				catch {}
			}
		}

		/// <summary>
		/// Writes TYPE, PRTR, COLS and ROWS per format in list order. This is the line format that
		/// CustomLoad reads back. A null PrinterName is written as empty.
		/// </summary>
		string IChildCustomPersist.CustomSave()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder(MAX_CUSTOM_DATA);
			for (int i=0; i < m_Formats.Count; i++) 
			{
				TktFormat fmt = (TktFormat) m_Formats[i];
				
				sb.Append(TYPE + DELIMITER + fmt.TicketType.ToString() + CRLF); 
				sb.Append(PRTR + DELIMITER + fmt.PrinterName  + CRLF); 
				sb.Append(COLS + DELIMITER + fmt.Columns.ToString() + CRLF); 
				sb.Append(ROWS + DELIMITER + fmt.Rows.ToString() + CRLF); 
			}
			return sb.ToString();		
		}

		/// <summary>
		/// For each label, LoadParmValueArray fills the two-slot array from the dictionary, and the
		/// matching TktFormat, if found, takes the working string. A null dictionary returns false
		/// and changes nothing. Selecting the first format when none is current requires a
		/// non-empty list.
		/// </summary>
		public override bool Load(ListDictionary dicConfig)
		{
			bool ret = false;
			TktFormat fmt = new TktFormat(this);
			if (dicConfig != null)
			{
				LoadParmValueArray ( dicConfig, null, GFMT, m_GFMT);
				fmt = GetFormatFromLabel(GFMT);
				if (fmt != null)
				{
					fmt.FormatString = m_GFMT[USRINDEX].ToString();
				}
				LoadParmValueArray ( dicConfig, null, NFMT, m_NFMT);
				fmt = GetFormatFromLabel(NFMT);
				if (fmt != null)
				{
					fmt.FormatString = m_NFMT[USRINDEX].ToString();
				}
				LoadParmValueArray ( dicConfig ,null,EDPFMT, m_EDPFMT);
				fmt = GetFormatFromLabel(EDPFMT);
				if (fmt != null)
				{
					fmt.FormatString = m_EDPFMT[USRINDEX].ToString();
				}
				LoadParmValueArray ( dicConfig, null, SPFMT, m_SPFMT);
				fmt = GetFormatFromLabel(SPFMT);
				if (fmt != null)
				{
					fmt.FormatString = m_SPFMT[USRINDEX].ToString();
				}
				LoadParmValueArray ( dicConfig, null, TRWIN, m_TRWIN);
				fmt = GetFormatFromLabel(TRWIN);
				if (fmt != null)
				{
					fmt.FormatString = m_TRWIN[USRINDEX].ToString();
				}
				LoadParmValueArray ( dicConfig, null, TRWOUT, m_TRWOUT);
				fmt = GetFormatFromLabel(TRWOUT);
				if (fmt != null)
				{
					fmt.FormatString = m_TRWOUT[USRINDEX].ToString();
				}
				LoadParmValueArray ( dicConfig, null, HDRFMT, m_HDRFMT);
				fmt = GetFormatFromLabel(HDRFMT);
				if (fmt != null)
				{
					fmt.FormatString = m_HDRFMT[USRINDEX].ToString();
				}
				MarkAsNotDirty();
				ret = true;
				if (m_CurrentFormat == null)
				{
					m_CurrentFormat = (TktFormat) m_Formats[0];
				}
			}
			return ret;
		}
		/// <summary>
		/// Follows the same per-label pattern as Load but reads from the indicator. It always
		/// returns true and marks the object dirty rather than clean.
		/// </summary>
		public override bool GetFromIndicator(IIndicatorComm IndicatorComm)
		{
			bool returnStatus = true;
			TktFormat fmt = new TktFormat(this);
			LoadParmValueArray ( IndicatorComm, GFMT, m_GFMT);
			fmt = GetFormatFromLabel(GFMT);
			if (fmt != null)
			{
				fmt.FormatString   = m_GFMT[USRINDEX].ToString();
			}
			LoadParmValueArray ( IndicatorComm, NFMT, m_NFMT);
			fmt = GetFormatFromLabel(NFMT);
			if (fmt != null)
			{
				fmt.FormatString  = m_NFMT[USRINDEX].ToString();
			}
			LoadParmValueArray ( IndicatorComm, EDPFMT, m_EDPFMT);
			fmt = GetFormatFromLabel(EDPFMT);
			if (fmt != null)
			{
				fmt.FormatString  = m_EDPFMT[USRINDEX].ToString();
			}
			LoadParmValueArray ( IndicatorComm, SPFMT, m_SPFMT);
			fmt = GetFormatFromLabel(SPFMT);
			if (fmt != null)
			{
				fmt.FormatString  = m_SPFMT[USRINDEX].ToString();
			}
			LoadParmValueArray ( IndicatorComm, TRWIN, m_TRWIN);
			fmt = GetFormatFromLabel(TRWIN);
			if (fmt != null)
			{
				fmt.FormatString  = m_TRWIN[USRINDEX].ToString();
			}
			LoadParmValueArray ( IndicatorComm, TRWOUT, m_TRWOUT);
			fmt = GetFormatFromLabel(TRWOUT);
			if (fmt != null)
			{
				fmt.FormatString  = m_TRWOUT[USRINDEX].ToString();
			}
			LoadParmValueArray ( IndicatorComm, HDRFMT, m_HDRFMT);
			fmt = GetFormatFromLabel(HDRFMT);
			if (fmt != null)
			{
				fmt.FormatString  = m_HDRFMT[USRINDEX].ToString();
			}
			MarkAsDirty();
			return returnStatus;
		}

		/// <summary>
		/// Searches the list in order and returns the first format whose FormatName equals fmtName,
		/// otherwise null.
		/// </summary>
		public TktFormat GetFormat(string fmtName)
		{
			TktFormat tktFmt = new TktFormat(this);
			for (int i=0; i < m_Formats.Count; i++)
			{
				tktFmt = (TktFormat) m_Formats[i];
				if (tktFmt.FormatName == fmtName)
					break;
			}
			if (tktFmt.FormatName == fmtName)
			{
				return tktFmt;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Maps a label such as GFMT to a format name through TktFormat; an empty name gives null
		/// without searching.
		/// </summary>
		public TktFormat GetFormatFromLabel(string fmtLabel)
		{
			string fName = TktFormat.GetNameFromLabel(fmtLabel);
			if (fName.Length > 0)
			{
				return GetFormat(fName);
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Writes only the working slot for the current format's type and does not touch that
		/// TktFormat's FormatString. A current format must be selected first.
		/// </summary>
		public void SaveFormat(string FormatStr )
		{
			switch (m_CurrentFormat.TicketType)
			{
				case eTicketType.eGROSS:
					m_GFMT[USRINDEX]   = FormatStr;
					break;
				case eTicketType.eNET:
					m_NFMT[USRINDEX]   = FormatStr;
					break;
				case eTicketType.eEDP:
					m_EDPFMT[USRINDEX] = FormatStr;
					break;
				case eTicketType.eSPT:
					m_SPFMT[USRINDEX]  = FormatStr;
					break;
				case eTicketType.eTRWIN:
					m_TRWIN[USRINDEX]  = FormatStr;
					break;
				case eTicketType.eTRWOUT:
					m_TRWOUT[USRINDEX] = FormatStr;
					break;
				case eTicketType.eHDR:
					m_HDRFMT[USRINDEX] = FormatStr;
					break;
			}
			MarkAsDirty();
		}

		#endregion

		#region Public Methods

		public void MarkAsChanged()
		{
			MarkAsDirty();
		}
		#endregion

		#region Public Properties
		public TktFormat CurrentFormat
		{
			get { return m_CurrentFormat; }
			set { m_CurrentFormat = value;}
		}
		/// <summary>
		/// Returns the live list, so changes made through it act directly on this object.
		/// </summary>
		public ArrayList TicketFormats
		{
			get { return m_Formats; }
		}

		public int MaxTicketSize
		{
			get { return MAX_TICKET_SIZE; }
		}

		/// <summary>
		/// Reads the header text from the header TktFormat rather than the working slot, and
		/// returns an empty string when no header format is found.
		/// </summary>
		public string CurrentHeader
		{
			get
			{
				string hdrString = "";
				string fName = TktFormat.GetNameFromType(eTicketType.eHDR);
				TktFormat fmt = GetFormat(fName);
				if (fmt != null)
				{
					hdrString = fmt.FormatString;
				}
				return hdrString;
			}
		}

		/// <summary>
		/// Exposes the shared static printer list.
		/// </summary>
		public Printers PrinterData
		{
			get
			{
				return m_Printers;
			}
		}				
		#endregion
	}
}
