using System;
using System.Collections.Specialized;
using System.Globalization;
using System.Text;
using System.Xml;
using System.Diagnostics;
using System.Collections;
using System.Windows.Forms;

using EVTADOR.Revolution.Library;
using Rev = EVTADOR.Revolution;


namespace EVTADOR.Revolution.rev480.v311.Ticket
{
	/// <summary>
	/// TicketData implements a custom data handling element for tickets.
	/// </summary>
	/// <remarks>
	/// The data and its associated display is broken out into this class with the
	/// main reason being that the data may exist apart from the display. The display
	/// in this case is the Ticket Setup Page. It may be turned on/off but still needs
	/// an operational class if tickets are to be enabled.
	/// </remarks>
	public sealed class TicketData : IndicatorChildBase, Rev.Interfaces.IReloadDefaults, Rev.Interfaces.IChildPrint, Rev.Interfaces.IChildCustomPersist, IDisposable
	{
        private int m_DefaultCols;
        private int m_DefaultRows;
        private string m_DefaultPrinter;
        private static Rev.Library.Printers m_Printers;
        private static TicketData m_singletonInstance;

		private ArrayList m_Formats;
		private TktFormat m_CurrentFormat = null;

        #region Constants

        private const string XPATH = "//Revolution/Indicator/Dataset[@type='Tickets']";
        private const int MAX_CUSTOM_DATA = 1000;
        private const int MAX_TICKET_SIZE = 300;
        private const int TOTAL_FORMATS =  4;
        private const string GFMT = "GFMT";
        private const string NFMT = "NFMT";
        private const string ACCFMT = "ACCFMT";
        private const string SPFMT = "SPFMT";
        private const string REV_COLS = "REV.COLS";
        private const string REV_ROWS = "REV.ROWS";
        private const string REV_PRTR = "REV.PRTR";
        private const string TYPE = "TYPE";
        private const string PRTR = "PRTR";
        private const string COLS = "COLS";
        private const string ROWS = "ROWS";

        #endregion Constants

        #region Variables

		/// <summary>
		/// Each array holds two values: the factory default at DEFINDEX and the user value at
		/// USRINDEX.
		/// </summary>
		private string[] m_GFMT = new string[2];
		private string[] m_NFMT = new string[2];
		private string[] m_ACCFMT = new string[2];
		private string[] m_SPFMT = new string[2];

        #endregion Variables

        #region Constructors/Destructor/Create

		/// <summary>
		/// Constructor for indicator ticket data
		/// </summary>
		/// <remarks>
		/// Initial instantiation requires parent constructor for Indicator, which in turns calls parent constructor for Revolution.
		/// </remarks>
		/// <param name="xmlDoc">xmlDocument to use on create</param>
		/// <param name="indicator">Parent object if it is known</param>
        private TicketData(XmlDocument xmlDoc, Rev.Interfaces.IIndicator indicator): 
            base(xmlDoc, XPATH, indicator)
		{
            // The printers object is static and replaced on each construction, so every instance
            // shares whichever was made last.
            m_Printers = new EVTADOR.Revolution.Library.Printers();
		}


        /// <summary>
        /// Create a Ticket Data object
        /// </summary>
        /// <param name="xmlDoc">For startup, createing the initial instance</param>
        /// <param name="indicator">Parent indicator instance</param>
        /// <returns></returns>
        public static TicketData Create(XmlDocument xmlDoc, Rev.Interfaces.IIndicator indicator)
        {
            // Only the first call builds the instance; later calls return it and ignore both
            // arguments until Dispose clears it.
            if (m_singletonInstance == null)
            {
                m_singletonInstance = new TicketData(xmlDoc, indicator);
            }
            return m_singletonInstance;
        }

		/// <summary>
		/// Dispose of any created resources.
		/// </summary>
		public void Dispose()
		{
            // Clearing the static instance lets the next Create build a new one, which also
            // replaces the shared printers object.
            m_singletonInstance = null;
		}
        #endregion Constructors/Destructor/Create


		/// <summary>
		/// Get the object name
		/// </summary>
		/// <returns></returns>
		protected internal override string ObjectName()
		{
			return "Ticket Data";
		}


		/// <summary>
		/// Add any children objects to the Ticket data.
		/// </summary>
		/// <param name="xmlDoc"></param>
		protected override void CreateMyChildren(XmlDocument xmlDoc)
		{
            //  nothing to do here
		}


		/// <summary>
		/// Factory default data load
		/// </summary>
		/// <param name="xmlDoc"></param>
		protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
		{
			// Any exception in the default load is only traced, so a bad column or row default
			// stops the load before the format list is built, leaving m_Formats unset.
			try
			{
				//  1)	Read the defaults from the defaults file
				m_GFMT[DEFINDEX] = GetDefaultValue(GFMT);
				m_NFMT[DEFINDEX] = GetDefaultValue(NFMT);
				m_ACCFMT[DEFINDEX] = GetDefaultValue(ACCFMT);
				m_SPFMT[DEFINDEX] = GetDefaultValue(SPFMT);
				// Column and row defaults are parsed with the invariant culture, so the defaults
				// file must hold plain digits whatever the machine's locale.
				m_DefaultCols = Convert.ToInt32(GetDefaultValue(REV_COLS), CultureInfo.InvariantCulture);
				m_DefaultRows = Convert.ToInt32(GetDefaultValue(REV_ROWS), CultureInfo.InvariantCulture);
				m_DefaultPrinter = GetDefaultValue(REV_PRTR);
				
                //  2)	instantiate the default Ticket Formats
				m_Formats = new ArrayList();
                // The list order is Gross, Net, Accumulator, Setpoint, and index 0 (Gross) becomes
                // the current format when none has been chosen.
                m_Formats.Add(new TktFormat(this, eTicketType.Gross, m_GFMT[DEFINDEX].ToString(), m_DefaultPrinter, m_DefaultCols, m_DefaultRows));
                m_Formats.Add(new TktFormat(this, eTicketType.Net, m_NFMT[DEFINDEX].ToString(), m_DefaultPrinter, m_DefaultCols, m_DefaultRows));
                m_Formats.Add(new TktFormat(this, eTicketType.Accumulator, m_ACCFMT[DEFINDEX].ToString(), m_DefaultPrinter, m_DefaultCols, m_DefaultRows));
                m_Formats.Add(new TktFormat(this, eTicketType.Setpoint, m_SPFMT[DEFINDEX].ToString(), m_DefaultPrinter, m_DefaultCols, m_DefaultRows));

                // An existing current format is kept, so reloading the defaults does not move the
                // user's selection.
                if (m_CurrentFormat == null)
                {
                    m_CurrentFormat = (TktFormat) m_Formats[0];
                }
                //  3)	Load those across to the user default areas
				((Rev.Interfaces.IReloadDefaults)this).ReloadDefaults();
				//  4)	Mark the form as not dirty
				MarkAsNotDirty();
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.ToString());
			}
		}


		/// <summary>
		/// Get the config data text.
		/// </summary>
		/// <returns></returns>
		protected internal override string GetConfigData()
		{
			// Example output line: "GFMT=<gross format>\r\n". Only the user values are sent; page
			// size and printer go through CustomSave instead.
			StringBuilder parmData = new StringBuilder(MaxDataLength);

			//  1)	Ticket data is stored in the 'user' value area.
			parmData.Append("GFMT=" + m_GFMT[USRINDEX].ToString() + "\r\n");
			parmData.Append("NFMT=" + m_NFMT[USRINDEX].ToString() + "\r\n");
			parmData.Append("ACCFMT=" + m_ACCFMT[USRINDEX].ToString() + "\r\n");
			parmData.Append("SPFMT=" + m_SPFMT[USRINDEX].ToString() + "\r\n");

			return parmData.ToString();
		}


		/// <summary>
		/// Reload the defaults across to the user values.
		/// </summary>
		void Rev.Interfaces.IReloadDefaults.ReloadDefaults()
		{
			//  1)	Reload the defaults across to the indicator data
			m_GFMT[USRINDEX] = m_GFMT[DEFINDEX];
			m_NFMT[USRINDEX] = m_NFMT[DEFINDEX];
			m_ACCFMT[USRINDEX] = m_ACCFMT[DEFINDEX];
			m_SPFMT[USRINDEX] = m_SPFMT[DEFINDEX];

			// Every format gets the default page size and printer, whatever its type; a type with
			// no format string of its own gets an empty one.
			foreach (TktFormat fmt in m_Formats)
			{
				switch (fmt.TicketType)
				{
					case eTicketType.Gross:
						fmt.FormatString = m_GFMT[USRINDEX];
						break;
					case eTicketType.Net:
						fmt.FormatString = m_NFMT[USRINDEX];
						break;
					case eTicketType.Accumulator:
                        fmt.FormatString = m_ACCFMT[USRINDEX];
                        break;
                    case eTicketType.Setpoint:
                        fmt.FormatString = m_SPFMT[USRINDEX];
                        break;
                    default:
                        fmt.FormatString = "";   // no setup format
                        break;
				}
				fmt.Columns = m_DefaultCols;
				fmt.Rows = m_DefaultRows;
				fmt.PrinterName = m_DefaultPrinter;
			}
			//  2)  mark the form as dirty
			MarkAsDirty();
		}
        

		/// <summary>
		/// Get the data for the printing object
		/// </summary>
		/// <param name="pc"></param>
		/// <returns>Print data for the data</returns>
		string Rev.Interfaces.IChildPrint.GetPrintData(Rev.Interfaces.IPrintController pc)
		{
			//  prepare print data from the indicator properties data.
			StringBuilder sbPrint = new StringBuilder(MaxPrintLength);
			
			sbPrint.Append(pc.SectionToken + "Print Formats" + "\r\n");

			sbPrint.Append(pc.ElementToken + "Tickets" + "\r\n");
			sbPrint.Append("Gross Format: " + m_GFMT[USRINDEX].ToString() + "\r\n");
			sbPrint.Append("Net Format: " + m_NFMT[USRINDEX].ToString() + "\r\n");
			sbPrint.Append("Accum Format: " + m_ACCFMT[USRINDEX].ToString() + "\r\n");
			sbPrint.Append("Setpoint Format: " + m_SPFMT[USRINDEX].ToString() + "\r\n");

			return sbPrint.ToString();
		}


		/// <summary>
		/// Load the custom data element
		/// </summary>
		/// <param name="dataString">The user data string to load</param>
		/// <returns>success</returns>
		bool Rev.Interfaces.IChildCustomPersist.CustomLoad(string dataString)
		{
			//  1)	The custom data for this element is a datastream of the custom
			//		TicketFormat elements, so load each one.
			const char lf = ((char)13);
			const string cr = "\n";
			string[] s = dataString.Replace(cr, "").Split(lf);
			string key;
			string value;
			int equalPos;
			int i = 0;

            // At most TOTAL_FORMATS (4) records fit these arrays. Slots that are never filled keep
            // the enum default, a null printer and zero columns and rows.
            eTicketType[] ttypes = new eTicketType[TOTAL_FORMATS];
            string[] prtrs = new string[TOTAL_FORMATS];
            int[] cols = new int[TOTAL_FORMATS];
            int[] rows = new int[TOTAL_FORMATS];

            //  fill the values
			foreach (string d in s)
			{
				equalPos = d.IndexOf("=");
				if (equalPos != -1)
				{
					// Only the key is trimmed; the value is kept as written, so a printer name
					// keeps any surrounding spaces.
					key = d.Substring(0, equalPos).Trim();
					value = d.Substring(equalPos + 1);
					switch (key)
					{
						case TYPE:
							// must be one of the types
							if (value.ToString() == "Gross")
							{
								ttypes[i] = eTicketType.Gross;
							}
							else if (value.ToString() == "Net")
							{
								ttypes[i] = eTicketType.Net;
							}
							else if (value.ToString() == "Accumulator")
							{
								ttypes[i] = eTicketType.Accumulator;
                            }
                            else if (value.ToString() == "Setpoint")
                            {
                                ttypes[i] = eTicketType.Setpoint;
                            }
							break;
						case PRTR:
							//  right now don't have to validate
							prtrs[i] = value;
							break;
						case COLS:
							// Convert.ToInt32 uses the current culture here and throws on text
							// that is not a number.
							cols[i] = Convert.ToInt32(value);
							break;
						case ROWS:
							rows[i] = Convert.ToInt32(value);
							// The record index only advances on ROWS, so each record must end with
							// its ROWS line, as CustomSave writes it. Example: TYPE, PRTR, COLS,
							// ROWS fills slot 0, and the next TYPE starts slot 1.
							i++;
							break;
					}
				}
        	}

            //  now create the new format list.
            int recordsRead = i;
            ArrayList previous = new ArrayList(m_Formats);
            m_Formats.Clear();
            // Slots with no record read keep the format that was already in that position.
            for (i = 0; i < ttypes.GetLength(0); i++)
            {
                if (i >= recordsRead)
                {
                    if (i < previous.Count)
                    {
                        m_Formats.Add(previous[i]);
                    }
                    continue;
                }
                TktFormat fmt = new TktFormat(this);
                fmt.TicketType = ttypes[i];
                fmt.FormatName = TktFormat.GetNameFromType(fmt.TicketType);
                fmt.PrinterName = prtrs[i];
                fmt.Columns = cols[i];
                fmt.Rows = rows[i];
                // The format strings are not part of the custom data. They come from the user
                // values, so those must already hold the wanted strings for the rebuilt formats to
                // carry them.
                switch (ttypes[i])
                {
                    case eTicketType.Gross:
                        fmt.FormatString = m_GFMT[USRINDEX].ToString();
                        break;
                    case eTicketType.Net:
                        fmt.FormatString = m_NFMT[USRINDEX].ToString();
                        break;
                    case eTicketType.Accumulator:
                        fmt.FormatString = m_ACCFMT[USRINDEX].ToString();
                        break;
                    case eTicketType.Setpoint:
                        fmt.FormatString = m_SPFMT[USRINDEX].ToString();
                        break;
                    default:
                        break;           
                }
                m_Formats.Add(fmt);
            }

            MarkAsNotDirty();

			return true;
        }


		/// <summary>
		/// Get the custom data string from the element
		/// </summary>
		/// <returns></returns>
		string Rev.Interfaces.IChildCustomPersist.CustomSave()
		{
			StringBuilder sb = new StringBuilder(MAX_CUSTOM_DATA);

			for (int i = 0; i < m_Formats.Count; i++)
			{
				TktFormat fmt = (TktFormat)m_Formats[i];

				// The type is written with its enum name, which is the text CustomLoad matches
				// ("Gross", "Net", "Accumulator", "Setpoint").
				sb.Append("TYPE="+fmt.TicketType.ToString() + "\r\n");
				sb.Append("PRTR="+fmt.PrinterName.ToString() + "\r\n");
				sb.Append("COLS="+fmt.Columns.ToString() + "\r\n");
				sb.Append("ROWS="+fmt.Rows.ToString() + "\r\n");
			}

			return sb.ToString();
		}




		/// <summary>
		/// Load the revolution data values from the indicator list dictionary.
		/// </summary>
		/// <param name="dicConfig">
		/// List dictionary of all the indicator parameter values in the indicator, or the designated
		/// data handling method if the indicator loads the parameter dictionary list different.
		/// </param>
		/// <returns>
		/// True if number and types of data are correct for object type, false otherwise.
		/// </returns>
		public override bool Load(ListDictionary dicConfig)
		{
			bool retVal = false;
            TktFormat fmt = new TktFormat(this);
            //  get the number and type of variables for the object
			if (dicConfig != null)
			{ 
				// After each parameter is loaded, the matching format object receives its user
				// value, so the list and the arrays stay in step.
				LoadParmValueArray(dicConfig, null, GFMT, m_GFMT);
                fmt = GetFormatFromLabel(GFMT);
                if (fmt != null)
                {
                    fmt.FormatString = m_GFMT[USRINDEX].ToString();
                }

				LoadParmValueArray(dicConfig, null, NFMT, m_NFMT);
                fmt = GetFormatFromLabel(NFMT);
                if (fmt != null)
                {
                    fmt.FormatString = m_NFMT[USRINDEX].ToString();
                }

                LoadParmValueArray(dicConfig, null, ACCFMT, m_ACCFMT);
                fmt = GetFormatFromLabel(ACCFMT);
                if (fmt != null)
                {
                    fmt.FormatString = m_ACCFMT[USRINDEX].ToString();
                }

                LoadParmValueArray(dicConfig, null, SPFMT, m_SPFMT);
                fmt = GetFormatFromLabel(SPFMT);
                if (fmt != null)
                {
                    fmt.FormatString = m_SPFMT[USRINDEX].ToString();
                }

                // Values loaded from the stored configuration are treated as saved, so the data is
                // not dirty afterwards.
                MarkAsNotDirty();

				retVal = true;

                // This only runs when the dictionary is present, and it needs the format list to
                // hold at least one entry.
                if (m_CurrentFormat == null)
                {
                    m_CurrentFormat = (TktFormat)m_Formats[0];
                }
			}
			return retVal;
		}


		/// <summary>
		/// Fill revolution data values from the indicator.
		/// </summary>
		/// <param name="IndicatorComm"></param>
		/// <returns></returns>
		public override bool GetFromIndicator(Rev.Interfaces.IIndicatorComm IndicatorComm)
		{
			bool retVal = true;
            TktFormat fmt = new TktFormat(this);
            //  get the number and type of variables for the object
            LoadParmValueArray(IndicatorComm, GFMT, m_GFMT);
            fmt = GetFormatFromLabel(GFMT);
            if (fmt != null)
            {
                fmt.FormatString = m_GFMT[USRINDEX].ToString();
            }

            LoadParmValueArray(IndicatorComm, NFMT, m_NFMT);
            fmt = GetFormatFromLabel(NFMT);
            if (fmt != null)
            {
                fmt.FormatString = m_NFMT[USRINDEX].ToString();
            }

            LoadParmValueArray(IndicatorComm, ACCFMT, m_ACCFMT);
            fmt = GetFormatFromLabel(ACCFMT);
            if (fmt != null)
            {
                fmt.FormatString = m_ACCFMT[USRINDEX].ToString();
            }

            LoadParmValueArray(IndicatorComm, SPFMT, m_SPFMT);
            fmt = GetFormatFromLabel(SPFMT);
            if (fmt != null)
            {
                fmt.FormatString = m_SPFMT[USRINDEX].ToString();
            } 

            // Values read from the indicator may differ from what is stored, so the data is marked
            // dirty to have them saved.
            MarkAsDirty();

			return retVal;
		}


        /// <summary>
        /// Given a format caption, return the actual format.
        /// </summary>
        /// <param name="fmtName"></param>
        /// <returns></returns>
        public TktFormat GetFormat(string fmtName)
        {
            // When nothing matches, fmt is left as the last format in the list, or as this new
            // object if the list is empty. The name check after the loop therefore decides whether
            // a match was found.
            TktFormat fmt = new TktFormat(this);

            for (int i = 0; i < m_Formats.Count; i++)
			{
				fmt = (TktFormat)m_Formats[i];
                if (fmt.FormatName == fmtName)
                {
                    break;
                }
			}

            if (fmt.FormatName == fmtName)
            {
                return fmt;
            }
            return null;
        }


        /// <summary>
        /// Return a format given the format label
        /// </summary>
        /// <param name="fmtLabel"></param>
        /// <returns></returns>
        public TktFormat GetFormatFromLabel(string fmtLabel)
        {
            // A label the format class does not recognise yields an empty name, and the result is
            // then null.
            string s = TktFormat.GetNameFromLabel(fmtLabel);
            if (s.Length > 0)
            {
                return GetFormat(s);
            }
            return null;
        }


        /// <summary>
        /// Save the user's format
        /// </summary>
        /// <param name="FormatStr"></param>
        public void SaveFormat(string FormatStr)
        {
            //  up date the member
            switch (m_CurrentFormat.TicketType)
            {
                case eTicketType.Gross:
                    m_GFMT[USRINDEX] = FormatStr;
                    break;
                case eTicketType.Net:
                    m_NFMT[USRINDEX] = FormatStr;
                    break;
                case eTicketType.Accumulator:
                    m_ACCFMT[USRINDEX] = FormatStr;
                    break;
                case eTicketType.Setpoint:
                    m_SPFMT[USRINDEX] = FormatStr;
                    break;
                default:
                    break;
            }

            //  store for persistence
            MarkAsDirty();
        }


        /// <summary>
        /// Mark ticket settings as changed
        /// </summary>
        public void MarkAsChanged()
        {
            MarkAsDirty();
        }


        /// <summary>
        /// Get and Set the current highlighted format.
        /// </summary>
        public TktFormat CurrentFormat
        {
            get { return m_CurrentFormat; }
            set { m_CurrentFormat = value; }
        }


        /// <summary>
        /// Get the replacement printers object
        /// </summary>
        public Rev.Library.Printers PrinterData
        {
            get { return m_Printers; }
        }


        /// <summary>
        /// Get the custom format list.
        /// </summary>
        public ArrayList TicketFormats
        {
            get { return m_Formats; }
        }


        /// <summary>
        /// Get the maximum ticket size.
        /// </summary>
        public int MaxTicketSize
        {
            get { return MAX_TICKET_SIZE; }
        }


        /// <summary>
        /// Get the header from the format.
        /// </summary>
        public string CurrentHeader
        {
            get
            {
                // Returns an empty string when the list holds no header format.
                string retVal = "";
                string fmtName = TktFormat.GetNameFromType(eTicketType.Header);
                TktFormat fmt = GetFormat(fmtName);
                if (fmt != null)
                {
                    retVal = fmt.FormatString;
                }
                return retVal;
            }
        }
    }
}
