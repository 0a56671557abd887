/*
 * Manages the ticket print formats for an indicator as one shared instance obtained through
 * Create. Each of the five format strings (gross, net, setpoint, truck in, truck out) is held in a
 * two-slot array, with one slot for the factory default and one for the user value. The matching
 * TktFormat in m_Formats carries that string along with its printer, columns and rows. Factory
 * defaults, a config dictionary, the indicator and custom persisted text each fill these slots and
 * push them into the TktFormat objects, while GetConfigData, GetPrintData and CustomSave write
 * them back out. Loads from defaults, the dictionary or custom text mark the object clean, and
 * indicator reads, default reloads and format edits mark it dirty.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Specialized;
using System.Xml;
using System.Text;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev810
{
	/// <summary>
	/// Summary description for TicketData.
	/// </summary>
	public sealed class TicketData : IndicatorChildBase, IReloadDefaults, IChildPrint, IChildCustomPersist, IDisposable
	{
		/// <summary>
		/// Factory column count, row count and printer name; ReloadDefaults applies these three to
		/// every format.
		/// </summary>
		private int m_DefaultCols;
		private int m_DefaultRows;
		private string m_DefaultPrinter;
		/// <summary>
		/// Each pair is indexed by DEFINDEX for the factory value and USRINDEX for the value
		/// currently in use.
		/// </summary>
		private string[] m_GFMT = new string[2];
		private string[] m_NFMT = new string[2];
		private string[] m_SPFMT = new string[2];
		private string[] m_TRWIN = new string[2];
		private string[] m_TRWOUT = new string[2];
		/// <summary>
		/// This field is static, so it is shared across instances. Every construction replaces it,
		/// and Dispose leaves it in place.
		/// </summary>
		private static Printers m_Printers;
		private static TicketData m_singletonInstance;
		private ArrayList m_Formats;
		private TktFormat m_CurrentFormat;
		private const string XPATH = @"//Revolution/Indicator/Dataset[@type='Tickets']";
		/// <summary>
		/// This only sets the initial capacity of the CustomSave builder, which grows past it if
		/// needed.
		/// </summary>
		private const int MAX_CUSTOM_DATA = 1000;	// custom file size
		/// <summary>
		/// Only exposed through MaxTicketSize; this class does not check any length against it.
		/// </summary>
		private const int MAX_TICKET_SIZE = 300;
		/// <summary>
		/// Sizes the four parallel arrays in CustomLoad, one slot per ticket type.
		/// </summary>
		private const int TOTAL_FORMATS = 5;  //GROSS,NET,SETPOINT,TRWTIN,TRWOUT

		/// <summary>
		/// These keys are used both to look up factory defaults and to load config values, and
		/// GetConfigData writes the same names.
		/// </summary>
		private  const string GFMT = "GFMT";
		private  const string NFMT = "NFMT";
		private  const string SPFMT = "SPFMT";
		private  const string TRWIN = "TRWIN";
		private const string TRWOUT = "TRWOUT";
		private const string REV_COLS = "REV.COLS";
		private const string REV_ROWS = "REV.ROWS";
		private const string REV_PRTR = "REV.PRTR";
		/// <summary>
		/// Keys of the custom persisted text. Each format is written as a group of four lines with
		/// ROWS last.
		/// </summary>
		private const string TYPE = "TYPE";
		private const string PRTR = "PRTR";
		private const string COLS = "COLS";
		private const string ROWS = "ROWS";

		/// <summary>
		/// The constructor is private, so instances come only through Create.
		/// </summary>
		private TicketData(XmlDocument xmlDoc, Indicator indicator) :
			base(xmlDoc, XPATH, indicator)
		{
			m_Printers = new Printers();
		}

		/// <summary>
		/// Creation function for TicketData since this is a singleton class
		/// </summary>
		public static TicketData Create(XmlDocument xmlDoc, Indicator indicator)
		{
			// Once an instance exists, later calls ignore their xmlDoc and indicator arguments and
			// return that same instance.
			if (m_singletonInstance == null)
			{
				m_singletonInstance = new TicketData(xmlDoc,indicator);			
			}
			return m_singletonInstance;
		}

		public void Dispose()
		{
			// Dropping the static reference lets the next Create build a new instance.
			m_singletonInstance = null;
		}

		protected internal override string ObjectName()
		{
			return "Ticket Data";
		}

		protected override void CreateMyChildren(XmlDocument xmlDoc)
		{
		}

		/// <summary>
		/// Builds the five formats in the fixed order gross, net, setpoint, truck in, truck out. It
		/// then copies the defaults into the user slots and marks the object clean. MarkAsNotDirty
		/// must follow ReloadDefaults, because ReloadDefaults marks the object dirty. Any exception
		/// is only traced, so the object can be left partly loaded.
		/// </summary>
		protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
		{

			try
			{
				//retrieve all default values from xml doc
				m_GFMT[DEFINDEX] = GetDefaultValue(GFMT);
				m_NFMT[DEFINDEX] = GetDefaultValue(NFMT); 
				m_SPFMT[DEFINDEX]= GetDefaultValue(SPFMT); 
				m_TRWIN[DEFINDEX] = GetDefaultValue(TRWIN); 
				m_TRWOUT[DEFINDEX] = GetDefaultValue(TRWOUT);
				// Convert.ToInt32 turns a null string into 0. Non-numeric text throws a
				// FormatException, which the catch below absorbs.
				m_DefaultCols = Convert.ToInt32(GetDefaultValue(REV_COLS),
					System.Globalization.CultureInfo.InvariantCulture);
				m_DefaultRows = Convert.ToInt32(GetDefaultValue(REV_ROWS),
					System.Globalization.CultureInfo.InvariantCulture);
				m_DefaultPrinter = GetDefaultValue(REV_PRTR);

				//load the formats
				m_Formats = new ArrayList();


				// If a default format string were null, the ToString call here would throw before
				// the list is complete.
				m_Formats.Add(new TktFormat(this, eTicketType.eGROSS, m_GFMT[DEFINDEX].ToString(),m_DefaultPrinter, m_DefaultCols,m_DefaultRows));
				m_Formats.Add(new TktFormat(this, eTicketType.eNET, m_NFMT[DEFINDEX].ToString(),m_DefaultPrinter,m_DefaultCols,m_DefaultRows));
				m_Formats.Add(new TktFormat(this, eTicketType.eSPT, m_SPFMT[DEFINDEX].ToString(),m_DefaultPrinter,m_DefaultCols,m_DefaultRows));
				m_Formats.Add(new TktFormat(this, eTicketType.eTRWIN, m_TRWIN[DEFINDEX].ToString(),m_DefaultPrinter,m_DefaultCols,m_DefaultRows));
				m_Formats.Add(new TktFormat(this, eTicketType.eTRWOUT, m_TRWOUT[DEFINDEX].ToString(),m_DefaultPrinter,m_DefaultCols,m_DefaultRows));
			
				// An existing current format is kept; otherwise the gross format becomes current.
				if (m_CurrentFormat == null)
					m_CurrentFormat = (TktFormat)m_Formats[0];

				((IReloadDefaults)this).ReloadDefaults();
				MarkAsNotDirty();
			}
			catch (Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}

		/// <summary>
		/// Emits the user values as KEY=value lines ending in CRLF, for example "NFMT=" followed by
		/// the net format string. MaxDataLength is only the starting capacity.
		/// </summary>
		protected internal override string GetConfigData()
		{
			StringBuilder s = new StringBuilder(MaxDataLength);
			s.Append("GFMT=" + m_GFMT[USRINDEX].ToString() + "\r\n");
			s.Append("NFMT=" + m_NFMT[USRINDEX].ToString() + "\r\n");
			s.Append("SPFMT=" + m_SPFMT[USRINDEX].ToString() + "\r\n");
			s.Append("TRWIN=" + m_TRWIN[USRINDEX].ToString() + "\r\n");
			s.Append("TRWOUT=" + m_TRWOUT[USRINDEX].ToString() + "\r\n");
			return s.ToString();
		}

		/// <summary>
		/// Resets every user slot to its factory value, then resets every format's string, columns,
		/// rows and printer to the defaults. A ticket type outside the five known ones gets an
		/// empty string.
		/// </summary>
		void  IReloadDefaults.ReloadDefaults()
		{
			m_GFMT[USRINDEX] = m_GFMT[DEFINDEX];
			m_NFMT[USRINDEX] = m_NFMT[DEFINDEX];
			m_SPFMT[USRINDEX] = m_SPFMT[DEFINDEX];
			m_TRWIN[USRINDEX] = m_TRWIN[DEFINDEX];
			m_TRWOUT[USRINDEX] = m_TRWOUT[DEFINDEX];

			foreach(TktFormat tf in m_Formats)
			{
                switch (tf.TicketType)
                {
                    case eTicketType.eGROSS: tf.FormatString = m_GFMT[USRINDEX]; break;
                    case eTicketType.eNET: tf.FormatString = m_NFMT[USRINDEX]; break;
                    case eTicketType.eSPT: tf.FormatString = m_SPFMT[USRINDEX]; break;
                    case eTicketType.eTRWIN: tf.FormatString = m_TRWIN[USRINDEX]; break;
                    case eTicketType.eTRWOUT: tf.FormatString = m_TRWOUT[USRINDEX]; break;
                    default: tf.FormatString = ""; break;
                }

                tf.Columns = m_DefaultCols;
                tf.Rows = m_DefaultRows;
                tf.PrinterName = m_DefaultPrinter;
			}
			MarkAsDirty();
		}

		/// <summary>
		/// The controller's section and element tokens prefix the two heading lines, and the five
		/// user format strings follow.
		/// </summary>
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			StringBuilder s = new StringBuilder(MaxPrintLength);
			s.Append(pc.SectionToken + "Print Formats\r\n");
			s.Append(pc.ElementToken + "Tickets\r\n");
			s.Append("Gross Format: " + m_GFMT[USRINDEX].ToString() + "\r\n");
			s.Append("Net Format: " + m_NFMT[USRINDEX].ToString() + "\r\n");
			s.Append("Setpoint Format: " + m_SPFMT[USRINDEX].ToString() + "\r\n");
			s.Append("Truck Weigh-In Format: " + m_TRWIN[USRINDEX].ToString() + "\r\n");
			s.Append("Truck Weigh-Out Format: " + m_TRWOUT[USRINDEX].ToString() + "\r\n");
			return s.ToString();
		}

		/// <summary>
		/// Reads printer, column and row settings per ticket type from either an XML fragment or
		/// KEY=value text. It rebuilds m_Formats from the five collected slots and keeps the
		/// current selection by ticket type.
		/// </summary>
		bool IChildCustomPersist.CustomLoad(string dataString)
		{
            eTicketType[] TypeArray = new eTicketType[TOTAL_FORMATS];
            string[] PrtArray = new string[TOTAL_FORMATS];
            int[] ColArray = new int[TOTAL_FORMATS];
            int[] RowArray = new int[TOTAL_FORMATS];

			//Determine if this is new style config data or old
			if (dataString.IndexOf("<Ticket", 0) >= 0)
			{
				LoadOldFileFormat(dataString, TypeArray, PrtArray, ColArray, RowArray);
			}
			else
			{
                // Removing every \n and then splitting on \r handles both CRLF and bare CR line
                // endings. Blank lines fall out at the '=' check.
                char[] _cr = new char[1];
                _cr[0] = '\r';
                string _nl = "\n";

                string[] t = dataString.Replace(_nl, "").Split(_cr);
                string key;
                string value;
                int index;
                // Groups are read by position, and only ROWS advances the slot. For example,
                // "TYPE=eNET", "PRTR=P1", "COLS=40", "ROWS=10" fill slot 0 and move i to 1. A
                // sixth ROWS line would index past the five-slot arrays and throw.
                int i = 0;    //really just a kludge to track the value array

                foreach (string line in t)
                {
					if (line.IndexOf("=") != -1) 
					{
						index = line.IndexOf("=");
						// The key is trimmed but the value is not. A TYPE value outside the five
						// known names leaves that slot unchanged.
						key = line.Substring(0,index).Trim();
						value = line.Substring(index+1);
						
						switch (key)
						{
							case TYPE: 
							if (value.ToString()=="eGROSS")  
								TypeArray[i] = eTicketType.eGROSS; 
							else if (value.ToString()=="eNET")   
								TypeArray[i] = eTicketType.eNET;
							else if (value.ToString()=="eSPT") 
								TypeArray[i] = eTicketType.eSPT;
							else if (value.ToString()=="eTRWIN") 
								TypeArray[i] = eTicketType.eTRWIN;
							else if (value.ToString()=="eTRWOUT") 
								TypeArray[i] = eTicketType.eTRWOUT;
						break;

							case PRTR: 
								PrtArray[i] = value ; 
								break;

							case COLS: 
								// Convert.ToInt32 here parses with the current culture.
								// Non-numeric text throws out of CustomLoad, and nothing catches
								// it.
								ColArray[i] = Convert.ToInt32(value); 
								break;

							case ROWS: RowArray[i] = Convert.ToInt32(value);
								i++;    //increment value array index
								break;
						}
					}
                }
			}

            // Now load this data into array list.
            TktFormat _oldCurrent = m_CurrentFormat;
            // The list is rebuilt from all five slots whatever number of groups was read. A slot
            // that no group filled keeps a null printer and zero columns and rows.
            m_Formats.Clear();
            for (int x = 0; x < TypeArray.GetLength(0); x++)
            {
                TktFormat _tf = new TktFormat(this);
                _tf.TicketType = TypeArray[x];
                _tf.FormatName = TktFormat.GetNameFromType(_tf.TicketType);
                _tf.PrinterName = PrtArray[x];
                _tf.Columns = ColArray[x];
                _tf.Rows = RowArray[x];

                // Format strings come from the current user slots, not from the persisted text,
                // which carries only type, printer and size.
                switch (TypeArray[x])
                {
                    case eTicketType.eGROSS: _tf.FormatString = m_GFMT[USRINDEX].ToString(); break;
                    case eTicketType.eNET: _tf.FormatString = m_NFMT[USRINDEX].ToString(); break;
                    case eTicketType.eSPT: _tf.FormatString = m_SPFMT[USRINDEX].ToString(); break;
                    case eTicketType.eTRWIN: _tf.FormatString = m_TRWIN[USRINDEX].ToString(); break;
                    case eTicketType.eTRWOUT: _tf.FormatString = m_TRWOUT[USRINDEX].ToString(); break;
                }

                m_Formats.Add(_tf);
                // The first new format whose type matches the old current format replaces it. If
                // nothing matches, or there was no current format, the first entry becomes
                // current.
                if (m_CurrentFormat == _oldCurrent && _oldCurrent != null && _oldCurrent.TicketType == _tf.TicketType)
                    m_CurrentFormat = _tf;
            }
            if (m_CurrentFormat == _oldCurrent)
                m_CurrentFormat = (TktFormat)m_Formats[0];

            MarkAsNotDirty();
            return true;
		}

		/// <summary>
		/// The fragment is wrapped in a Data root so several top-level elements parse as one
		/// document. A null XmlResolver keeps external references in the text from being resolved.
		/// </summary>
		private static void LoadOldFileFormat(string dataString,
					eTicketType[] TypeArray,
					string[] PrtArray,
					int[] ColArray,    //column max chars
					int[] RowArray )
		{
			//Load the old values into array list
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.XmlResolver = null;
			xmlDoc.LoadXml(@"<?xml version='1.0' ?><Data>" + dataString + @"</Data>");

			// Gross Ticket
            LoadOldFileElement("Gross", eTicketType.eGROSS, xmlDoc, 0, TypeArray, PrtArray, ColArray, RowArray);
            LoadOldFileElement("Net", eTicketType.eNET, xmlDoc, 1, TypeArray, PrtArray, ColArray, RowArray);
            LoadOldFileElement("Setpoint", eTicketType.eSPT, xmlDoc, 2, TypeArray, PrtArray, ColArray, RowArray);
            LoadOldFileElement("TruckIn", eTicketType.eTRWIN, xmlDoc, 3, TypeArray, PrtArray, ColArray, RowArray);
            LoadOldFileElement("TruckOut", eTicketType.eTRWOUT, xmlDoc, 4, TypeArray, PrtArray, ColArray, RowArray);
		}

        private static void LoadOldFileElement(
            string TicketTypeName, eTicketType ticketType, XmlDocument doc
            , int index
            , eTicketType[] TypeArray
            , string[] PrtArray
            , int[] ColArray    //column max chars
            , int[] RowArray )
        {
            // For example, "Gross" produces //Data/Tickets/Ticket[@value='Gross']/Printer. The
            // type is always set, but a missing node leaves that slot's printer, columns or rows
            // untouched.
            string fmtXPath = @"//Data/Tickets/Ticket[@value='" + TicketTypeName + "']/Printer";
            TypeArray[index] = ticketType;
            XmlNode nodeObj = doc.SelectSingleNode(fmtXPath);
            if (nodeObj != null)
                PrtArray[index] = nodeObj.InnerText;

            fmtXPath = @"//Data/Tickets/Ticket[@value='" + TicketTypeName + "']/Columns";
            nodeObj = doc.SelectSingleNode(fmtXPath);
            if (nodeObj != null)
            {
                // Parse failures are swallowed, so the slot keeps its earlier value of zero.
                try { ColArray[index] = Int32.Parse(nodeObj.InnerText,
                          System.Globalization.CultureInfo.InvariantCulture); }
                catch { }
            }

            fmtXPath = @"//Data/Tickets/Ticket[@value='" + TicketTypeName + "']/Rows";
            nodeObj = doc.SelectSingleNode(fmtXPath);
            if (nodeObj != null)
            {
                try { RowArray[index] = Int32.Parse(nodeObj.InnerText,
                          System.Globalization.CultureInfo.InvariantCulture); }
                catch { }
            }
        }

		/// <summary>
		/// Writes one TYPE/PRTR/COLS/ROWS group per format, in list order and with ROWS last, which
		/// is the layout CustomLoad expects. Format strings are not included here because
		/// GetConfigData carries them.
		/// </summary>
		string IChildCustomPersist.CustomSave()
		{
			StringBuilder sbBuild = new StringBuilder(MAX_CUSTOM_DATA);

			//save each format in array list
			TktFormat tf;

			//save each format as a string of =type
			for(int i=0;i<m_Formats.Count;i++)
			{
				tf = (TktFormat)m_Formats[i];
				sbBuild.Append("TYPE=" + tf.TicketType.ToString() + "\r\n");
				// A null format entry would throw at the cast.
				sbBuild.Append("PRTR=" + tf.PrinterName + "\r\n");
				sbBuild.Append("COLS=" + tf.Columns.ToString() + "\r\n");
				sbBuild.Append("ROWS=" + tf.Rows.ToString() + "\r\n");

			}

			return sbBuild.ToString();
		}

		/// <summary>
		/// For each key, fills that format's value pair from the dictionary and then copies the
		/// user value into the TktFormat found through the label. It returns false only for a null
		/// dictionary.
		/// </summary>
		public override bool Load(ListDictionary dicConfig)
		{
			bool flReturn = false;

			// This placeholder is overwritten by the first lookup below.
			TktFormat tf = new TktFormat(this);   //create empty for compile purposes
	
			if (dicConfig != null)
			{
				// Gross Ticket
				LoadParmValueArray(dicConfig, null, GFMT, m_GFMT);
				tf = GetFormatFromLabel(GFMT);
				if (tf != null)
					tf.FormatString = m_GFMT[USRINDEX].ToString();
				//*** Net
				LoadParmValueArray(dicConfig, null, NFMT, m_NFMT);
				tf = GetFormatFromLabel(NFMT);
				if (tf != null)
					tf.FormatString = m_NFMT[USRINDEX].ToString();
				//*** Setpoint
				LoadParmValueArray(dicConfig, null, SPFMT, m_SPFMT);
				tf = GetFormatFromLabel(SPFMT);
				if (tf != null)
					tf.FormatString = m_SPFMT[USRINDEX].ToString();
				//*** Truck Weigh In
				LoadParmValueArray(dicConfig, null, TRWIN, m_TRWIN);
				tf = GetFormatFromLabel(TRWIN);
				if (tf != null)
					tf.FormatString = m_TRWIN[USRINDEX].ToString();
				//*** Truck Weigh Out
				LoadParmValueArray(dicConfig, null, TRWOUT, m_TRWOUT);
				tf = GetFormatFromLabel(TRWOUT);
				if (tf != null)
					tf.FormatString = m_TRWOUT[USRINDEX].ToString();
				
				MarkAsNotDirty();

				flReturn = true;

				// ensure we are all set with a current format
				if (m_CurrentFormat == null)
					m_CurrentFormat = (TktFormat)m_Formats[0];
			}

			return flReturn;
		}

        /// <summary>
        /// Get Data from the Indicator/Workstation
        /// </summary>
		public override bool GetFromIndicator(IIndicatorComm IndicatorComm)
		{
			bool flReturn = true;
			TktFormat tf = new TktFormat(this);   //create empty for compile purposes

			// Ticket Defaults
			LoadParmValueArray(IndicatorComm, GFMT, m_GFMT);
			tf = GetFormatFromLabel(GFMT);
			if (tf != null)
				tf.FormatString = m_GFMT[USRINDEX].ToString();
			//*** Net
			LoadParmValueArray(IndicatorComm, NFMT, m_NFMT);
			tf = GetFormatFromLabel(NFMT);
			if (tf != null)
				tf.FormatString = m_NFMT[USRINDEX].ToString();
			//*** Setpoint
			LoadParmValueArray(IndicatorComm, SPFMT, m_SPFMT);
			tf = GetFormatFromLabel(SPFMT);
			if (tf != null)
				tf.FormatString = m_SPFMT[USRINDEX].ToString();
			//*** Truck Weigh In
			LoadParmValueArray(IndicatorComm, TRWIN, m_TRWIN);
			tf = GetFormatFromLabel(TRWIN);
			if (tf != null)
				tf.FormatString = m_TRWIN[USRINDEX].ToString();
			//*** Truck Weigh Out
			LoadParmValueArray(IndicatorComm, TRWOUT, m_TRWOUT);
			tf = GetFormatFromLabel(TRWOUT);
			if (tf != null)
				tf.FormatString = m_TRWOUT[USRINDEX].ToString();

			MarkAsDirty();
			return flReturn;
		}

		/// <summary>
		/// Returns the first format whose FormatName equals fmtName. With no match the loop leaves
		/// the last entry, so the final comparison yields null. With an empty list the placeholder
		/// itself is compared.
		/// </summary>
		public TktFormat GetFormat(string fmtName) 
		{      
			TktFormat fmtReturn = new TktFormat(this);   //dummy for compile purposes
     
			for (int i=0;i<m_Formats.Count;i++)
			{
				fmtReturn = (TktFormat)m_Formats[i];
				if (fmtReturn.FormatName == fmtName) 
					break;
			}

			if (fmtReturn.FormatName == fmtName) 
				return fmtReturn;      
			else
				return null;
		}

		/// <summary>
		/// An empty name from the label lookup returns null without searching.
		/// </summary>
		public TktFormat GetFormatFromLabel(string fmtLabel)
		{
			string tktName = TktFormat.GetNameFromLabel(fmtLabel); 

			if (tktName.Length > 0)
				return GetFormat(tktName);
			else
				return null;
		}

		/// <summary>
		/// Stores the text in the user slot that matches the current format's ticket type. It does
		/// not update that TktFormat's FormatString, and it needs a current format to be set.
		/// </summary>
		public void SaveFormat(string FormatStr)
		{
            switch (m_CurrentFormat.TicketType)
            {
                case eTicketType.eGROSS: m_GFMT[USRINDEX] = FormatStr; break;
                case eTicketType.eNET: m_NFMT[USRINDEX] = FormatStr; break;
                case eTicketType.eSPT: m_SPFMT[USRINDEX] = FormatStr; break;
                case eTicketType.eTRWIN: m_TRWIN[USRINDEX] = FormatStr; break;
                case eTicketType.eTRWOUT: m_TRWOUT[USRINDEX] = FormatStr; break;
            }

			MarkAsDirty();
		}

		// indicates that the format has changed and the tickets need to be saved
		public void MarkAsChanged()
		{
			MarkAsDirty();
		}

		#region ...Accessors...

		public TktFormat CurrentFormat
		{
			get {return m_CurrentFormat;}
			set {m_CurrentFormat = value;}
		}

		public Printers PrinterData
		{
			get {return m_Printers;}
		}

		/// <summary>
		/// Returns the live list, so changes the caller makes affect this object directly.
		/// </summary>
		public ArrayList TicketFormats
		{
			get {return m_Formats;}
		}

		public int MaxTicketSize
		{
			get	{return MAX_TICKET_SIZE;}
		}

		#endregion

	}  // end TicketData Class
}
