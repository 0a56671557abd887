using System;
using System.Collections;
using System.Collections.Specialized;
using System.Drawing.Printing;
using System.Diagnostics;
using System.Globalization;
using System.Xml;
using System.Xml.XPath;
using System.Text;
using System.Threading;

using EVTADOR.Revolution.Data;
using EVTADOR.Revolution.Indicators;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev320isplus.Tickets
{
#region TicketData Class
	/// <summary>
	/// Summary description for TicketData.
	/// </summary>
	public class TicketData:IndicatorChildBase, IReloadDefaults, IChildPrint, IChildCustomPersist, IDisposable
	{
		private int m_defaultColumns;
		private int m_defaultRows;
		private string m_defaultPrinter;

		// basic configuration data
		private string[] m_grossFormat = new string[2];
		/// <summary>
		/// Like the gross pair, each array holds the factory value at DEFINDEX and the user value
		/// at USRINDEX; ReloadDefaults copies the first into the second.
		/// </summary>
		private string[] m_netFormat = new string[2];
		private string[] m_countFormat = new string[2];
		private string[] m_setpointFormat = new string[2];

		// printing
		private static Printers m_printers;
		
		// ArrayList of multiple ticket formats (Gross, Net, Count)
		private ArrayList m_formats;

		// Application specific current format
		private TicketFormat m_currentFormat;

		// XPath for locating Component data in the XML document
		private const string XPATH = "//Revolution/Indicator/Dataset[@type='Tickets']";
		/// <summary>
		/// Only the StringBuilder's initial capacity; longer output still grows.
		/// </summary>
		private const int MAX_CUSTOM_DATA = 1000;
		/// <summary>
		/// Exposed through MaxTicketSize; nothing in this class enforces it.
		/// </summary>
		private const int MAX_TICKET_SIZE = 300;
		/// <summary>
		/// Sizes the arrays in CustomLoad and sets how many entries it rebuilds.
		/// </summary>
		private const int TOTAL_FORMATS = 4;

		// Labels
		private const string GFMT = "GFMT";
		private const string NFMT = "NFMT";
		private const string CFMT = "CFMT";
		private const string SPFMT = "SPFMT";
		private const string REV_COLS = "REV.COLS";
		private const string REV_ROWS = "REV.ROWS";
		private const string REV_PRTR = "REV.PRTR";

		/// <summary>
		/// Labels for the custom persist records, apart from the database labels above.
		/// </summary>
		private const string TYPE = "TYPE";
		private const string PRTR = "PRTR";
		private const string COLS = "COLS";
		private const string ROWS = "ROWS";

		private bool m_disposed;
		
		#region Singleton Design Pattern
	
		/// <summary>
		/// The singleton instance stored in a local static object
		/// May be "null" when this class is being destroyed
		/// New instances can only be created via the Create() method so there is 
		/// only ever one instance of this class.
		/// </summary>
		private static TicketData m_singletonInstance = null;

		// Locking object to make this thread safe
		private static Mutex m_mutex = new Mutex();

		/// <summary>
		/// The constructor is private so that we can control how many instances
		/// of this class are created.  Use the static Create() method instead.
		/// </summary>
		private TicketData(XmlDocument xmlDoc, IIndicator indicator)
			: base(xmlDoc, XPATH, indicator)
		{
			// The static printer list is assigned here, so it is replaced each time Create builds
			// a new instance.
			m_printers = new Printers();
		}

		/// <summary>
		/// Create a new instance of the TicketData class.
		/// Use this instead of calling the constructor.  This prevents more the more than one instances
		/// from being created.
		/// </summary>
		public static TicketData Create(XmlDocument xmlDoc, IIndicator indicator)
		{
			// Enter thread safe code here
			m_mutex.WaitOne();

			// IMPORTANT: only run this block if an instance hasn't been created yet
			if (m_singletonInstance == null)
			{
				// create the new instance of this class
				m_singletonInstance = new TicketData(xmlDoc, indicator);

			} // END: if (m_singleonInstance == null)

			// Exit thread safe code here
			m_mutex.ReleaseMutex();

			// return the newly created instance
			return m_singletonInstance;
		}

		/// <summary>
		/// The Destructor gets called when .NET Framework recycles the dead instances
		/// of this class
		/// </summary>
		~TicketData()
		{
			// call the private Dispose method
			Dispose(false);

		} // END: Destructor ~TicketData()

		/// <summary>
		/// Implementation of the private Dispose method
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (m_disposed)
				return;

			// Only the explicit Dispose clears the static instance, which lets the next Create
			// build a new one. While that static reference exists the finalizer cannot run.
			if (disposing == true)
			{
				// Clear any data stored for the singleton instance
				m_singletonInstance = null;

				// remove this instance from the Garbage Collection queue
				GC.SuppressFinalize(this);

			} // END: if(disposing == true)

			m_disposed = true;

		} // END: Dispose(bool disposing)

		/// <summary>
		/// The public Dispose() method, which calls the private 
		/// Dispose(bool disposing) method
		/// </summary>
		public void Dispose()
		{
			Dispose(true);

		} // END: Dispose() method

		#endregion // Singleton Design Pattern
		//||------------------------------------------------------------------||
		//|| These are the required CreateMyChildren and LoadFactoryDefaults ||
		//|| methods that must me overriden by the derived class.            ||
		//||------------------------------------------------------------------||
		#region CreateMyChildren and LoadFactoryDefaults Overrides
		/// <summary>
		/// Called internally to create child document nodes in the XmlDocument
		/// that represent the IndicatorChildBase derived class and all of its data.
		/// Any Dataset description from the indicator database schema, should
		/// have a corresponding Dataset element.
		/// </summary>
		protected override void CreateMyChildren(XmlDocument xmlDoc)
		{
		}

			/// <summary>
			/// Used within the OnDatabaseOpen() method for the IIndicator object to reload the XmlDocument
			/// data to factory default condition.
			/// Called internally to write the default data values to the XmlDocument variable
			/// of the  IndicatorChildBase derived class.
			/// </summary>
		protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
		{
			try
			{
				m_grossFormat[DEFINDEX] = GetDefaultValue(GFMT);
				m_netFormat[DEFINDEX] = GetDefaultValue(NFMT);
				m_countFormat[DEFINDEX] = GetDefaultValue(CFMT);
				m_setpointFormat[DEFINDEX] = GetDefaultValue(SPFMT);

				// REV.COLS and REV.ROWS must be integers in invariant form.
				m_defaultColumns = Convert.ToInt32(GetDefaultValue(REV_COLS), CultureInfo.InvariantCulture);
				m_defaultRows = Convert.ToInt32(GetDefaultValue(REV_ROWS), CultureInfo.InvariantCulture);
				m_defaultPrinter = GetDefaultValue(REV_PRTR);

				// instantiate the ticket formats.  m_defaultColumns and m_defaultRows
				// will be loaded later

				m_formats = new ArrayList();
				// Gross is added first because index 0 is taken as the initial current format.
				m_formats.Add(new TicketFormat(this, 
					TicketType.Gross,
					m_grossFormat[DEFINDEX],
					m_defaultPrinter, 
					m_defaultColumns, 
					m_defaultRows));
				m_formats.Add(new TicketFormat(this, 
					TicketType.Net,
					m_netFormat[DEFINDEX],
					m_defaultPrinter, 
					m_defaultColumns, 
					m_defaultRows));
				m_formats.Add(new TicketFormat(this, 
					TicketType.Count,
					m_countFormat[DEFINDEX],
					m_defaultPrinter, 
					m_defaultColumns, 
					m_defaultRows));
				m_formats.Add(new TicketFormat(this, 
					TicketType.Setpoint,
					m_setpointFormat[DEFINDEX],
					m_defaultPrinter, 
					m_defaultColumns, 
					m_defaultRows));

				// to be application specific select the Gross Format as the current format

				if(m_currentFormat == null)
				{
					// Set only when nothing is selected yet, so a later reload does not replace an
					// existing selection.
					m_currentFormat = (TicketFormat)m_formats[0];
				}

				// finally update the user data

				ReloadDefaults();

				// defaults are the same as from the database so don't mark as dirty
			
				MarkAsNotDirty();
			}
			catch(Exception ex)
			{
				// Any failure is only traced. The remaining steps are skipped and fields keep
				// whatever was set before the throw, so a bad REV.COLS leaves m_formats unbuilt.
				Trace.WriteLine(ex.ToString());
			}
		}
		#endregion

		//----------------------------------------------------------
		// IndicatorChildBase interface requirements
		//----------------------------------------------------------
		#region IndicatorChildBase interface requirements

		/// <summary>
		/// Used to collect configration items not in the database
		/// Uses a specific data format to identify each item
		/// Data must be encoded in the format: NAME=DATA\r\n
		/// Must not use any non-printable characters
		/// All data must be used within the member that implements it.
		/// </summary>
		protected internal override string GetConfigData()
		{
			StringBuilder allData = new StringBuilder(MaxDataLength);

			// Now add all of the formats to the config data;
			// The format is the name of the format, followed by an 
			// equals sign, followed by the format string and a newline.

			allData.Append(GFMT + "=" + m_grossFormat[USRINDEX] + "\r\n");
			allData.Append(NFMT + "=" + m_netFormat[USRINDEX] + "\r\n");
			allData.Append(CFMT + "=" + m_countFormat[USRINDEX] + "\r\n");
			allData.Append(SPFMT + "=" + m_setpointFormat[USRINDEX] + "\r\n");	

			return allData.ToString();
		}

		/// <summary>
		/// Used to restore the factory default values, when the user requests "Reload Factory Defaults"
		/// </summary>
		public void ReloadDefaults()
		{
			// update the ticket formats
			
			m_grossFormat[USRINDEX] = m_grossFormat[DEFINDEX];
			m_netFormat[USRINDEX] = m_netFormat[DEFINDEX];
			m_countFormat[USRINDEX] = m_countFormat[DEFINDEX];
			m_setpointFormat[USRINDEX] = m_setpointFormat[DEFINDEX];
			
			// Besides the format text, every entry's columns, rows and printer go back to the
			// REV.* defaults. m_formats must already be built.
			foreach(TicketFormat ticketFormat in this.m_formats)
			{
				switch(ticketFormat.TicketType)
				{
					case TicketType.Gross:
						ticketFormat.Format = this.m_grossFormat[USRINDEX];
						break;

					case TicketType.Net:
						ticketFormat.Format = this.m_netFormat[USRINDEX];
						break;

					case TicketType.Count:
						ticketFormat.Format = this.m_countFormat[USRINDEX];
						break;

					case TicketType.Setpoint:
						ticketFormat.Format = this.m_setpointFormat[USRINDEX];
						break;

					// A type outside the four known ones gets an empty format.
					default:
						ticketFormat.Format = "";
						break;
				
				} // END: switch(ticketFormat.TicketType)

				// also set the default columns, rows and printer
				
				ticketFormat.Columns		= m_defaultColumns;
				ticketFormat.Rows			= m_defaultRows;
				ticketFormat.PrinterName	= m_defaultPrinter;
				
			} // END: loop()
		
			MarkAsDirty();
		}
		#endregion

		//===========================================================
		// IChildPrint Members
		//===========================================================
		#region IChildPrint Members
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			//||------------------------------------------------------------------||
			//|| Specific to this class, override the base implementation to     ||
			//|| return the component or components specific to the class.       ||
			//||------------------------------------------------------------------||

			StringBuilder allData = new StringBuilder(MaxPrintLength);
			allData.Append(pc.SectionToken + "Print Formats\r\n");
			allData.Append(pc.ElementToken + "Tickets\r\n");
			allData.Append("Gross Format: " + m_grossFormat[USRINDEX].ToString() + "\r\n");
			allData.Append("Net Format: " + m_netFormat[USRINDEX].ToString() + "\r\n");
			allData.Append("Count Format: " + m_countFormat[USRINDEX].ToString() + "\r\n");
			allData.Append("Setpoint Format: " + m_setpointFormat[USRINDEX].ToString() + "\r\n");
			return allData.ToString();
		}
		#endregion

		//===========================================================
		// IChildCustomPersist interface Members
		//===========================================================
		#region  IChildCustomPersist Implemetation

		/// <summary>
		/// Used internally to restore custom data in the configuration file
		/// that is not saved in the indicator database.
		/// The input parameter must be encoded in a special format where each data 
		/// item is separated from the next by a newline character and is
		/// encoded to follow the format: NAME=VALUE.
		/// </summary>
		bool IChildCustomPersist.CustomLoad(string dataString)
		{
			char trimChar = '\r';
			string withChar = "\n";
			
	
			// Newlines are dropped and the text is split on carriage returns, so
			// "TYPE=Gross\r\nROWS=5\r\n" gives "TYPE=Gross", "ROWS=5" and a trailing "" that the
			// '=' test skips.
			string[] lines = dataString.Replace(withChar,"").Split(trimChar);

			TicketType[] types = new TicketType[TOTAL_FORMATS];
			string[] printers = new string[TOTAL_FORMATS];
			int[] cols = new int[TOTAL_FORMATS];
			int[] rows = new int[TOTAL_FORMATS];
			
			string Label;
			string Data;
			int Pos;
			
			// counters 
			int counter = 0;			// counter for the number of formats
			
			foreach(string line in lines)
			{
				if((Pos = line.IndexOf("=")) != -1)
				{
					Label = line.Substring(0,Pos).Trim();
					// Data keeps everything after the first '=' untrimmed, so a value may itself
					// contain '=' or spaces; only the label is trimmed.
					Data = line.Substring(Pos+1);
					
					switch(Label)
					{
						case TYPE:
							// Type names match without regard to case. Unknown text leaves the
							// slot at default(TicketType).
							if(string.Compare(Data,"Gross",true) == 0)
							{
								types[counter] = TicketType.Gross;
							}
							else if(string.Compare(Data,"Net",true) == 0)
							{
								types[counter] = TicketType.Net;
							}
							else if(string.Compare(Data,"Count",true) == 0)
							{
								types[counter] = TicketType.Count;
							}
							else if(string.Compare(Data,"Setpoint",true) == 0)
							{
								types[counter] = TicketType.Setpoint;
							}
							break;

						case PRTR:
						{
							printers[counter] = Data;
							break;
						}

						case COLS:
							// COLS and ROWS must be integers in invariant form; an empty or
							// non-numeric value makes Convert.ToInt32 throw FormatException.
							cols[counter] = Convert.ToInt32(Data, CultureInfo.InvariantCulture);
							break;

						case ROWS:
							rows[counter] = Convert.ToInt32(Data, CultureInfo.InvariantCulture);
							// ROWS closes a record, so counter moves on only here. Each format's
							// TYPE, PRTR and COLS must come before its ROWS, in the order
							// CustomSave writes them, and the input may hold no more than
							// TOTAL_FORMATS records.
							counter++;
							break;

						default:
							break;
					}
				}
			}
			
			// This data is what we'll use as the current formats.  Also, there
			// is no "is dirty" information from this persist method, so this data
			// can be treated as if it were a clean load from the database.
			
			TicketFormat previousFormat = m_currentFormat;
			m_formats.Clear();
			
			// Always builds exactly TOTAL_FORMATS entries. A slot with no record keeps its default
			// type, a null printer and zero columns and rows.
			for(counter = 0; counter < types.GetLength(0); counter++)
			{
				TicketFormat tf = new TicketFormat(this);
			
				tf.TicketType = types[counter];
				tf.FormatName = TicketFormat.GetNameFromType(tf.TicketType);
				tf.PrinterName = printers[counter];
				tf.Columns = cols[counter];
				tf.Rows = rows[counter];
				
				// Now pick the correct string from the format string pool
				
				switch(types[counter])
				{
					case TicketType.Gross:
						tf.Format = m_grossFormat[USRINDEX].ToString();
						break;
	
					case TicketType.Net:
						tf.Format = m_netFormat[USRINDEX].ToString();
						break;
	
					case TicketType.Count:
						tf.Format = m_countFormat[USRINDEX].ToString();
						break;

					case TicketType.Setpoint:
						tf.Format = m_setpointFormat[USRINDEX].ToString();
						break;

					default:
						break;
				}
				
				m_formats.Add(tf);

				// keep the selection on the rebuilt entry of the same type, else the first entry
				if(previousFormat != null && (counter == 0 || (m_currentFormat.TicketType != previousFormat.TicketType && tf.TicketType == previousFormat.TicketType)))
				{
					m_currentFormat = tf;
				}
			}
			
			MarkAsNotDirty();
            return true;
		}

		/// <summary>
		/// Used internally to save custom data for the configuration file
		/// that is not saved in the indicator database.
		/// The output parameter must be encoded in a special format where each data 
		/// item is separated from the next by a newline character and is
		/// encoded to follow the format: NAME=VALUE.
		/// </summary>
		string IChildCustomPersist.CustomSave()
		{
			StringBuilder allData = new StringBuilder(MAX_CUSTOM_DATA);
			 
			for(int ix = 0; ix < m_formats.Count; ix++)
			{
				TicketFormat tf = (TicketFormat)m_formats[ix];
		
				// This TYPE, PRTR, COLS, ROWS order is what CustomLoad relies on, since ROWS ends
				// each record there.
				allData.Append(TYPE + "="  + tf.TicketType.ToString() + "\r\n");
				allData.Append(PRTR + "="  + tf.PrinterName.ToString() + "\r\n");
				allData.Append(COLS  + "=" + tf.Columns.ToString() + "\r\n");
				allData.Append(ROWS  + "=" + tf.Rows.ToString() + "\r\n");
			}
		
			return allData.ToString();	
		}
		#endregion  // IChildCustomPersist Members

		//------------------------------------------------------
		// database or instrument update routines
		//------------------------------------------------------
		#region Database / Instrument Update Methods
		/// <summary>
		/// Used to update the member properties from the parameter dictionary loaded
		/// from the database.
		/// </summary>
		/// <param name="dictionary"></param>
		public override bool Load(ListDictionary dictionary)
		{
			bool loaded = false;

			TicketFormat tf = new TicketFormat(this);

			if(dictionary != null)
			{

				LoadParmValueArray(dictionary, (TextList)null, GFMT, m_grossFormat);
				// If no entry has this name, only the value pair is updated.
				tf = GetFormatFromLabel(GFMT);
				if(tf != null)
				{
					tf.Format = this.m_grossFormat[USRINDEX].ToString();
				}
				
				LoadParmValueArray(dictionary, (TextList)null, NFMT, m_netFormat);
				tf = GetFormatFromLabel(NFMT);
				if(tf != null)
				{
					tf.Format = m_netFormat[USRINDEX].ToString();
				}

				LoadParmValueArray(dictionary, (TextList)null, CFMT, m_countFormat);
				tf = GetFormatFromLabel(CFMT);
				if(tf != null)
				{
					tf.Format = m_countFormat[USRINDEX].ToString();
				}
				
				LoadParmValueArray(dictionary, (TextList)null, SPFMT, m_setpointFormat);
				tf = GetFormatFromLabel(SPFMT);
				if(tf != null)
				{
					tf.Format = m_setpointFormat[USRINDEX].ToString();
				}
 
				// The formats in this class trump any formats in the instrument, so no further
				// updates are necessary there.
			
				MarkAsNotDirty();
				loaded = true;
				
				// If we just now loaded this class, that is we are switching 
				// from one instrument to another, then we want to start out
				// with the Gross format as the current format.  Just 
				// look to see if the class has just been loaded for the
				// first time.  This will force the current selection in the
				// UI to be the Gross format after the ticket data has been
				// forced loaded.
				
				if(m_currentFormat == null)
				{
					// Needs at least one entry in m_formats, filled by LoadFactoryDefaults or
					// CustomLoad; index 0 is Gross only when the factory order is in place.
					m_currentFormat = (TicketFormat)m_formats[0];
				}
				
			} // END: if(dictionary != null)

			return loaded;

		} // END: Load(ListDictionary)

		/// <summary>
		/// Called to update the indicator instance with updated transport object
		/// IIndicatorComm data. Basically the opposite of the Load(ListDictionary dictionary)
		/// method.
		/// </summary>
		public override bool GetFromIndicator(IIndicatorComm comm)
		{
			TicketFormat tf = new TicketFormat(this);

			LoadParmValueArray(comm, GFMT, m_grossFormat);
			tf = GetFormatFromLabel(GFMT);
			if(tf != null)
			{
				tf.Format = this.m_grossFormat[USRINDEX].ToString();
			}
				
			LoadParmValueArray(comm, NFMT, m_netFormat);
			tf = GetFormatFromLabel(NFMT);
			if(tf != null)
			{
				tf.Format = m_netFormat[USRINDEX].ToString();
			}

			LoadParmValueArray(comm, CFMT, m_countFormat);
			tf = GetFormatFromLabel(CFMT);
			if(tf != null)
			{
				tf.Format = m_countFormat[USRINDEX].ToString();
			}
				
			LoadParmValueArray(comm, SPFMT, m_setpointFormat);
			tf = GetFormatFromLabel(SPFMT);
			if(tf != null)
			{
				tf.Format = m_setpointFormat[USRINDEX].ToString();
			}
			
			// Mark the dataset as dirty because the internal member variables
			// have been updated from the indicator.
		
			MarkAsDirty();
			
			return true;
		}
		#endregion

		//===========================================================
		// Public methods 
		//===========================================================
		#region Public Methods and Properties
		public TicketFormat GetFormat(string formatName)
		{
			TicketFormat tf = new TicketFormat(this);

			for(int ix = 0; ix < m_formats.Count; ix++)
			{
				tf = (TicketFormat)m_formats[ix];
				if(tf.FormatName == formatName)
				{
					break;
				}
			}

			// When nothing matches, tf holds the last entry, or the fresh one for an empty list,
			// so this test is what turns a miss into null. The match is ordinal and case
			// sensitive.
			return (tf.FormatName == formatName) ? tf : null;
		}

		public TicketFormat GetFormatFromLabel(string formatLabel)
		{
			string formatName = TicketFormat.GetNameFromLabel(formatLabel);
			
			// An empty name returns null without searching the formats.
			if(formatName.Length > 0)
			{
				return GetFormat(formatName);
			}
			else
			{
				return null;
			}
		}

		public void SaveFormat(string format)
		{
			// CurrentFormat must be set before this call. Only the USRINDEX pool entry changes;
			// the TicketFormat's own Format is not touched here.
			switch(m_currentFormat.TicketType)
			{
				case TicketType.Gross:
					m_grossFormat[USRINDEX] = format;
					break;

				case TicketType.Net:
					m_netFormat[USRINDEX] = format;
					break;

				case TicketType.Count:
					m_countFormat[USRINDEX] = format;
					break;

				case TicketType.Setpoint:
					m_setpointFormat[USRINDEX] = format;
					break;

				default:
					break;
			}
			
			MarkAsDirty();
		}

		public void MarkAsChanged()
		{
			MarkAsDirty();
		}

		public TicketFormat CurrentFormat
		{
			get
			{
				return m_currentFormat;
			}

			set
			{
				m_currentFormat = value;
			}
		}

		public Printers PrinterData
		{
			get
			{
				return m_printers;
			}
		}

		public ArrayList TicketFormats
		{
			get
			{
				return m_formats;
			}
		}

		public int MaxTicketSize
		{
			get
			{
				return MAX_TICKET_SIZE;
			}
		}

		#endregion
	};
	#endregion
};
