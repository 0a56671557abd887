/*
 * Holds the indicator's ticket print settings: three format strings (gross, net, count), each kept
 * as a default and a user value, plus a list of TktFormat objects that carry type, printer,
 * columns and rows. Factory defaults come from the XML dataset, and ReloadDefaults then copies
 * them into the user slots and pushes them into the formats. Format strings arrive from a config
 * dictionary or the indicator through Load and GetFromIndicator. Printer and layout values persist
 * separately through CustomSave and CustomLoad as TYPE/PRTR/COLS/ROWS blocks. Create hands out one
 * shared instance until Dispose clears it.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Text;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using XmlDocument = System.Xml.XmlDocument;
using XmlNode = System.Xml.XmlNode;

namespace EVTADOR.Revolution.rev420.v313
{
	public sealed class TicketData: IndicatorChildBase, IReloadDefaults, IChildPrint, IChildCustomPersist, IDisposable
	{
		#region Private constants

		/// <summary>
		/// Selects the dataset node that the base class reads defaults from.
		/// </summary>
		private const string XPATH = @"//Revolution/Indicator/Dataset[@type='Tickets']";
		/// <summary>
		/// Initial capacity of the CustomSave builder, not a limit on its output.
		/// </summary>
		private const int MAX_CUSTOM_DATA = 1000;

		private const int MAX_TICKET_SIZE = 300;
		/// <summary>
		/// Sizes the parse arrays in CustomLoad, so it reads at most this many blocks and always
		/// rebuilds exactly this many formats.
		/// </summary>
		private const int TOTAL_FORMATS = 3;
		private const string GFMT = "GFMT";
		private const string NFMT = "NFMT";
		private const string CFMT = "CFMT";
		private const string REV_COLS = "REV.COLS";
		private const string REV_ROWS = "REV.ROWS";
		private const string REV_PRTR = "REV.PRTR";
		private const string TYPE = "TYPE";
		private const string PRTR = "PRTR";
		private const string COLS = "COLS";
		private const string ROWS = "ROWS";

		#endregion

		#region Private memebers

		/// <summary>
		/// Two-slot arrays indexed by DEFINDEX (factory default) and USRINDEX (current user value).
		/// </summary>
		private string[] m_GFMT = new string[2];
		private string[] m_NFMT = new string[2];
		private string[] m_CFMT = new string[2];
		private int m_DefaultCols = 0;
		private int m_DefaultRows = 0;
		private string m_DefaultPrinter = "";

		/// <summary>
		/// Static, so every constructor run replaces the Printers object that PrinterData returns.
		/// </summary>
		private static Printers m_Printers;
		private static TicketData m_singletonInstance = null;

		private ArrayList m_Formats;
		private TktFormat m_CurrentFormat;

		#endregion

		#region Contruction/Destruction

		private TicketData(XmlDocument xmlDoc, IIndicator indicator) : base(xmlDoc, XPATH, indicator)
		{
			m_Printers = new Printers();
		}

		/// <summary>
		/// Once an instance exists, later calls return it and ignore their arguments.
		/// </summary>
		public static TicketData Create(XmlDocument xmlDoc, IIndicator indicator) 
		{
			if(m_singletonInstance == null) 
			{
				m_singletonInstance = new TicketData(xmlDoc, indicator);
			}

			return m_singletonInstance;
		}

		/// <summary>
		/// Only drops the static reference, so the next Create builds a fresh instance.
		/// </summary>
		public void Dispose()
		{
			m_singletonInstance = null;
		}

		#endregion

		#region Overrides

		protected internal override string ObjectName()
		{
			return "Ticket Data";
		}


		protected override void CreateMyChildren(XmlDocument xmlDoc)
		{
		}


		/// <summary>
		/// A non-numeric REV.COLS or REV.ROWS makes Convert.ToInt32 throw. The exception is only
		/// traced, so later steps are skipped and m_Formats may stay unset.
		/// </summary>
		protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
		{
			try
			{
				// retrieve default values from the xmlDoc
				m_GFMT[DEFINDEX] = GetDefaultValue(GFMT);
				m_NFMT[DEFINDEX] = GetDefaultValue(NFMT);
				m_CFMT[DEFINDEX] = GetDefaultValue(CFMT);
				m_DefaultCols = Convert.ToInt32(GetDefaultValue(REV_COLS), CultureInfo.InvariantCulture);
				m_DefaultRows = Convert.ToInt32(GetDefaultValue(REV_ROWS), CultureInfo.InvariantCulture);
				m_DefaultPrinter = GetDefaultValue(REV_PRTR);

				//create Ticket Formats object instances
				m_Formats = new ArrayList();
				// Added in gross, net, count order, so index 0, the fallback current format, is
				// gross.
				m_Formats.Add(new TktFormat(this, eTicketType.eGROSS, m_GFMT[DEFINDEX].ToString(), m_DefaultPrinter, m_DefaultCols, m_DefaultRows));
				m_Formats.Add(new TktFormat(this, eTicketType.eNET, m_NFMT[DEFINDEX].ToString(), m_DefaultPrinter, m_DefaultCols, m_DefaultRows));
				m_Formats.Add(new TktFormat(this, eTicketType.eCOUNT, m_CFMT[DEFINDEX].ToString(), m_DefaultPrinter, m_DefaultCols, m_DefaultRows));
				if(m_CurrentFormat == null)
				{
					m_CurrentFormat = (TktFormat)m_Formats[0];
				}

				((IReloadDefaults)this).ReloadDefaults();
				MarkAsNotDirty();
			}
			catch(Exception ex)
			{
				System.Diagnostics.Trace.WriteLine(ex.ToString());
			}
		}

		/// <summary>
		/// Emits only the three format strings as NAME=value lines. Printer and layout data go
		/// through CustomSave instead.
		/// </summary>
		protected internal override string GetConfigData()
		{
			StringBuilder returnValue = new StringBuilder(this.MaxDataLength);

			returnValue.Append(GFMT + "=" + m_GFMT[USRINDEX].ToString() + "\r\n");
			returnValue.Append(NFMT + "=" + m_NFMT[USRINDEX].ToString() + "\r\n");
			returnValue.Append(CFMT + "=" + m_CFMT[USRINDEX].ToString() + "\r\n");

			return returnValue.ToString();
		}

		#endregion

		#region IReloadDefaults Members

		void IReloadDefaults.ReloadDefaults()
		{
			m_GFMT[USRINDEX] = m_GFMT[DEFINDEX];
			m_NFMT[USRINDEX] = m_NFMT[DEFINDEX];
			m_CFMT[USRINDEX] = m_CFMT[DEFINDEX];

			// reload the ticket formats
			foreach(TktFormat tktFormat in m_Formats)
			{
				// Only the string depends on the type. Every format gets the same default printer,
				// columns and rows below.
				switch (tktFormat.TicketType)
				{
					case eTicketType.eGROSS:
						tktFormat.FormatString = m_GFMT[USRINDEX];
						break;
					case eTicketType.eNET:
						tktFormat.FormatString = m_NFMT[USRINDEX];
						break;
					case eTicketType.eCOUNT:
						tktFormat.FormatString = m_CFMT[USRINDEX];
						break;
					default:
						tktFormat.FormatString = "";
						break;
				}

				tktFormat.Columns = m_DefaultCols;
				tktFormat.Rows = m_DefaultRows;
				tktFormat.PrinterName = m_DefaultPrinter;
			}

			this.MarkAsDirty();
		}

		#endregion

		#region IChildPrint Members

		/// <summary>
		/// Prints the user values, not the defaults.
		/// </summary>
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			StringBuilder returnValue = new StringBuilder(this.MaxPrintLength);

			returnValue.Append(pc.SectionToken + "Print Formats\r\n");
			returnValue.Append(pc.ElementToken + "Tickets\r\n");
			returnValue.Append("Gross Format: " + m_GFMT[USRINDEX].ToString() + "\r\n");
			returnValue.Append("Net Format: " + m_NFMT[USRINDEX].ToString() + "\r\n");
			returnValue.Append("Count Format: " + m_CFMT[USRINDEX].ToString() + "\r\n");

			return returnValue.ToString();
		}

		#endregion

		#region IChildCustomPersist Members

		bool IChildCustomPersist.CustomLoad(string dataString)
		{
			char delimiter = '\r';
			string  remove = "\n";
			// Drops every \n and splits on \r, so both CRLF and CR-only lines parse.
			string[] sWords = dataString.Replace(remove, "").Split(delimiter);

			string sWord;
			string sValue;

			int iEquals;

			int iLoopIndex = 0;
			eTicketType[] eNewTicketFormat = new eTicketType[TOTAL_FORMATS];
			string[] sNewPrintName = new string[TOTAL_FORMATS];
			int[] iNewCols = new int[TOTAL_FORMATS];
			int[] iNewRows = new int[TOTAL_FORMATS];

			foreach(string sSentence in sWords)
			{
				iEquals = sSentence.IndexOf("=");
				if(iEquals != -1)
				{
					// Only the first '=' splits a line, so a value may itself contain '='. The
					// name is trimmed but the value is not.
					sWord = sSentence.Substring(0, iEquals).Trim();
					sValue = sSentence.Substring(iEquals + 1);
					switch (sWord)
					{
						case TYPE:
							// An unrecognised TYPE value leaves the slot at the enum's default
							// value.
							switch (sValue.ToString())
							{
								case "eGROSS":
									eNewTicketFormat[iLoopIndex] = eTicketType.eGROSS;
									break;
								case "eNET":
									eNewTicketFormat[iLoopIndex] = eTicketType.eNET;
									break;
								case "eCOUNT":
									eNewTicketFormat[iLoopIndex] = eTicketType.eCOUNT;
									break;
							}
							break;
						case PRTR:		sNewPrintName[iLoopIndex] = sValue;		break;
						// Convert.ToInt32 uses the current culture and throws FormatException on
						// non-numeric text.
						case COLS:		iNewCols[iLoopIndex] = Convert.ToInt32(sValue); break;
						case ROWS:		iNewRows[iLoopIndex] = Convert.ToInt32(sValue);
							// A ROWS line closes a block. For example, "TYPE=eNET", "PRTR=P1",
							// "COLS=40", "ROWS=10" fill slot 0 and advance to slot 1, so each
							// block must end with ROWS.
							iLoopIndex++;
							break;
					}
				}
			}

			// m_CurrentFormat is moved to the rebuilt format of the same type after this clear, so it
			// stays one of TicketFormats.
			TktFormat oldCurrent = m_CurrentFormat;
			m_CurrentFormat = null;
			m_Formats.Clear();
			// Missing blocks still produce formats, with a null printer and zero columns and rows.
			for (iLoopIndex = 0; iLoopIndex < eNewTicketFormat.GetLength(0); iLoopIndex++)
			{
				TktFormat newTktFormat = new TktFormat(this);
				newTktFormat.TicketType = eNewTicketFormat[iLoopIndex];
				newTktFormat.FormatName = TktFormat.GetNameFromType(newTktFormat.TicketType);
				newTktFormat.PrinterName = sNewPrintName[iLoopIndex];
				newTktFormat.Columns = iNewCols[iLoopIndex];
				newTktFormat.Rows = iNewRows[iLoopIndex];

				// Format strings come from the user slots, never from the data string.
				switch (eNewTicketFormat[iLoopIndex])
				{
					case eTicketType.eGROSS:
						newTktFormat.FormatString = m_GFMT[USRINDEX].ToString();
						break;
					case eTicketType.eNET:
						newTktFormat.FormatString = m_NFMT[USRINDEX].ToString();
						break;
					case eTicketType.eCOUNT:
						newTktFormat.FormatString = m_CFMT[USRINDEX].ToString();
						break;
				}

				// The first rebuilt format with the old current format's type becomes current.
				if(oldCurrent != null && m_CurrentFormat == null && newTktFormat.TicketType == oldCurrent.TicketType)
				{
					m_CurrentFormat = newTktFormat;
				}

				m_Formats.Add(newTktFormat);
			}

			// If no type matched, or there was no current format, this falls back to the first
			// rebuilt format.
			if(m_CurrentFormat == null)
			{
				m_CurrentFormat = (TktFormat)m_Formats[0];
			}

			MarkAsNotDirty();

			return true;
		}


		/// <summary>
		/// Writes one block per format in list order, ending with ROWS, which is the sequence
		/// CustomLoad needs to advance its slots.
		/// </summary>
		string IChildCustomPersist.CustomSave()
		{
			StringBuilder returnValue = new StringBuilder(MAX_CUSTOM_DATA);
		
			for(int iLoopIndex=0; iLoopIndex < m_Formats.Count;iLoopIndex++) 
			{
				TktFormat newTktFormat = (TktFormat)m_Formats[iLoopIndex];
				returnValue.Append("TYPE=" + newTktFormat.TicketType.ToString() + "\r\n");

				returnValue.Append("PRTR=" + newTktFormat.PrinterName.ToString() + "\r\n");
				returnValue.Append("COLS=" + newTktFormat.Columns.ToString() + "\r\n");
				returnValue.Append("ROWS=" + newTktFormat.Rows.ToString() + "\r\n");
			}

			return returnValue.ToString();
		}


		#endregion


		
		#region IIndicatorChild Overrides

		/// <summary>
		/// Returns false only for a null dictionary, and then changes nothing.
		/// </summary>
		public override bool Load(System.Collections.Specialized.ListDictionary dicConfig)
		{
			bool success = false;

			TktFormat theFormat = new TktFormat(this);

			if(dicConfig != null)
			{
				// After each entry loads into its array, the user value goes into the matching
				// format, if GetFormatFromLabel finds one.
				LoadParmValueArray(dicConfig, null, GFMT, m_GFMT);
				theFormat = GetFormatFromLabel(GFMT);
				if(theFormat != null)
				{
					theFormat.FormatString = m_GFMT[USRINDEX].ToString();
				}
				LoadParmValueArray(dicConfig, null, NFMT, m_NFMT);
				theFormat = GetFormatFromLabel(NFMT);
				if(theFormat != null)
				{
					theFormat.FormatString = m_NFMT[USRINDEX].ToString();
				}
				LoadParmValueArray(dicConfig, null, CFMT, m_CFMT);
				theFormat = GetFormatFromLabel(CFMT);
				if(theFormat != null)
				{
					theFormat.FormatString = m_CFMT[USRINDEX].ToString();
				}
				// A dictionary load counts as saved state, unlike GetFromIndicator, which marks
				// the object dirty.
				MarkAsNotDirty();
				success = true;
				if(m_CurrentFormat == null)
				{
					m_CurrentFormat = (TktFormat)m_Formats[0];
				}
			}

			return success;
		}


		/// <summary>
		/// Always returns true. Values read from the device are marked dirty so they count as
		/// unsaved changes.
		/// </summary>
		public override bool GetFromIndicator(IIndicatorComm IndicatorComm)
		{
			bool aOK = true;

			TktFormat wFormat = new TktFormat(this);

			LoadParmValueArray(IndicatorComm, GFMT, m_GFMT);
			wFormat = GetFormatFromLabel(GFMT);
			if(wFormat != null)
			{
				wFormat.FormatString = m_GFMT[USRINDEX].ToString();
			}
			LoadParmValueArray(IndicatorComm, NFMT, m_NFMT);
			wFormat = GetFormatFromLabel(NFMT);
			if(wFormat != null)
			{
				wFormat.FormatString = m_NFMT[USRINDEX].ToString();
			}
			LoadParmValueArray(IndicatorComm, CFMT, m_CFMT);
			wFormat = GetFormatFromLabel(CFMT);
			if(wFormat != null)
			{
				wFormat.FormatString = m_CFMT[USRINDEX].ToString();
			}
			MarkAsDirty();

			return aOK;
		}

		#endregion IIndicatorChild Overrides



		#region Public methods

		/// <summary>
		/// Linear search by FormatName that returns the first match or null. With an empty list,
		/// the check runs against a fresh TktFormat.
		/// </summary>
		public TktFormat GetFormat(string fmtName)
		{
			TktFormat tktFormat = new TktFormat(this);

			for(int i=0; i < m_Formats.Count; i++) 
			{
				tktFormat = (TktFormat)m_Formats[i];

				if(tktFormat.FormatName == fmtName)
				{
					break;
				}
			}
			
	
			if(tktFormat.FormatName == fmtName)
			{
				return tktFormat;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Translates a label such as GFMT into a format name. An empty translation yields null
		/// without searching.
		/// </summary>
		public TktFormat GetFormatFromLabel(string fmtLabel)
		{
			string format = TktFormat.GetNameFromLabel(fmtLabel);

			if(format.Length > 0)
			{
				return this.GetFormat(format);
			}
			else
			{
				return null;
			}
		}
		

		
		/// <summary>
		/// Requires a non-null CurrentFormat. Stores only into the user slot for its type and does
		/// not change any TktFormat's FormatString.
		/// </summary>
		public void SaveFormat(string FormatStr)
		{
			switch (m_CurrentFormat.TicketType)
			{
				case eTicketType.eGROSS:
					m_GFMT[USRINDEX] = FormatStr;
					break;
				case eTicketType.eNET:
					m_NFMT[USRINDEX] = FormatStr;
					break;
				case eTicketType.eCOUNT:
					m_CFMT[USRINDEX] = FormatStr;
					break;
			}
			MarkAsDirty();
		}

		/// <summary>
		/// Public entry to the protected dirty flag, for callers that edit formats directly.
		/// </summary>
		public void MarkAsChanged()
		{
			MarkAsDirty();
		}

		#endregion Public methods

		#region Properties

		/// <summary>
		/// The setter accepts any format, including one that is not in TicketFormats.
		/// </summary>
		public TktFormat CurrentFormat {
			get {return m_CurrentFormat;}
			set {m_CurrentFormat = value;}
		}

		public Printers PrinterData 
		{
			get {return m_Printers;}
		}


		/// <summary>
		/// This is the live list. CustomLoad clears and refills the same object, but
		/// LoadFactoryDefaults replaces it with a new one.
		/// </summary>
		public ArrayList TicketFormats
		{
			get {return m_Formats;}
		}


		public int MaxTicketSize
		{
			get {return MAX_TICKET_SIZE;}
		}


		#endregion Properties

	}
}
