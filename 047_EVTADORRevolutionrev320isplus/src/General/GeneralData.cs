/*
 * Holds one indicator's general settings (regulatory agency, consecutive numbering, power-up,
 * sampling, count mode, unit ID, standby delay, and date and time formats), each as a pair of
 * default and working values. Defaults are read by key during LoadFactoryDefaults and copied into
 * the working slots by ReloadDefaults. Working values then change through validated property
 * setters, a saved dictionary (Load) or the indicator link (GetFromIndicator). GetConfigData
 * writes them out as KEY=value lines. Text settings are stored in machine form and shown in human
 * form through shared static TextLists. Create guards a single instance with a mutex.
 */
using System;
using System.Text;
using System.Diagnostics;
using System.Threading;
using System.Xml;
using System.Globalization;
using System.Collections.Specialized;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev320isplus.General
{
	/// <summary>
	/// Summary description for GeneralData.
	/// </summary>
	public class GeneralData : IndicatorChildBase, IReloadDefaults, IChildPrint, IDisposable
	{
		#region Private Fields
		
		// Length of each pair below: the default and the working value.
		private const int INDEX_PAIR = 2;

		/// <summary>
		/// Each text array holds the machine-readable form, so the getters below translate it
		/// through the matching list before returning it.
		/// </summary>
		private string[] m_regulatoryAgency = new string[INDEX_PAIR] {null, null};
		/// <summary>
		/// Numeric pairs start at 0 until LoadFactoryDefaults parses the stored defaults.
		/// </summary>
		private int[] m_consecutiveNumber = new int[INDEX_PAIR] {0, 0};
		private int[] m_consecutiveNumberStart = new int [INDEX_PAIR] {0, 0};
		private string[] m_powerUpMode = new string[INDEX_PAIR] {null, null};
		private string[] m_sampleSize = new string[INDEX_PAIR] {null, null};
		private string[] m_countMode = new string[INDEX_PAIR] {null, null};
		private int[] m_unitID = new int[INDEX_PAIR] {0, 0};
		private int[] m_standbyDelay = new int[INDEX_PAIR] {0, 0};
		private string[] m_dateFormat = new string[INDEX_PAIR] {null, null};
		private string[] m_dateSeperator = new string[INDEX_PAIR] {null, null};
		private string[] m_timeFormat = new string[INDEX_PAIR] {null, null};
		private string[] m_timeSeperator = new string[INDEX_PAIR] {null, null};

		#endregion

		#region Lists

		/// <summary>
		/// Static, so every instance shares the same lists, and each construction replaces them
		/// through LoadLists.
		/// </summary>
		private static TextList m_regulatoryAgencyList;
		private static TextList m_powerUpModeList;
		private static TextList m_sampleSizeList;
		private static TextList m_countModeList;
		private static TextList m_dateFormatList;
		private static TextList m_dateSeperatorList;
		private static TextList m_timeFormatList;
		private static TextList m_timeSeperatorList;

		#endregion

		#region Public Properties

		/// <summary>
		/// Returns the shared static list, so this is null until a constructor has run LoadLists.
		/// </summary>
		public TextList RegulatoryAgencyList
		{
			get
			{
				return m_regulatoryAgencyList;
			}
		}

		public TextList PowerUpModeList
		{
			get
			{
				return m_powerUpModeList;
			}
		}
		public TextList SampleSizeList
		{
			get
			{
				return m_sampleSizeList;
			}
		}
		public TextList CountModeList
		{
			get
			{
				return m_countModeList;
			}
		}
		public TextList DateFormatList
		{
			get
			{
				return m_dateFormatList;
			}
		}
		public TextList DateSeperatorList
		{
			get
			{
				return m_dateSeperatorList;
			}
		}
		public TextList TimeFormatList
		{
			get
			{
				return m_timeFormatList;
			}
		}
		public TextList TimeSeperatorList
		{
			get
			{
				return m_timeSeperatorList;
			}
		}
		/// <summary>
		/// Range is 0 to MAX_CONSNBR_VALUE inclusive: 999999 is stored, 1000000 or -1 throws, and
		/// nothing is changed or marked dirty.
		/// </summary>
		public int ConsecutiveNumber
		{
			get
			{
				return m_consecutiveNumber[USRINDEX];
			}
			set
			{
				// The check runs before the store, so a rejected value leaves the working slot as
				// it was.
				if((value < 0)||(value > MAX_CONSNBR_VALUE ))
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
				m_consecutiveNumber[USRINDEX] = value;
				MarkAsDirty();
			}
		}
		/// <summary>
		/// Same inclusive range as ConsecutiveNumber, checked against the same maximum.
		/// </summary>
		public int ConsNumberStartup
		{
			get
			{
				return m_consecutiveNumberStart[USRINDEX];
			}
			set
			{
				if((value < 0)||(value > MAX_CONSNBR_VALUE))
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
				m_consecutiveNumberStart[USRINDEX] = value;
				MarkAsDirty();
			}
		}
		/// <summary>
		/// The getter turns the stored machine code into display text; the setter takes display
		/// text and stores the machine code.
		/// </summary>
		public string RegulatoryAgency
		{
			get
			{
                return m_regulatoryAgencyList.GetHumanReadable(m_regulatoryAgency[USRINDEX]);
			}
			set
			{
				// Text the list cannot map gives null or an empty string, and both are rejected
				// with an exception.
				string val = m_regulatoryAgencyList.GetMachineReadable(value);
				if((val != null)&&(val.Length > 0))
				{
					m_regulatoryAgency[USRINDEX] = val;
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}
		/// <summary>
		/// Accepts 0 through MAX_UNIT_ID_VALUE, so unlike StandbyDelay a value of 0 is allowed.
		/// </summary>
		public int UnitID
		{
			get
			{
				return m_unitID[USRINDEX];
			}
			set
			{
				if((value < 0)||(value > MAX_UNIT_ID_VALUE))
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
				m_unitID[USRINDEX] = value;
				MarkAsDirty();
			}
		}
		/// <summary>
		/// Lower bound is exclusive: 0 throws, 1 and 255 are stored, and 256 throws.
		/// </summary>
		public int StandbyDelay
		{
			get
			{
				return m_standbyDelay[USRINDEX];

			}
			set
			{
				if((value <=0)||(value > MAX_STANDBY_VALUE))
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
				m_standbyDelay[USRINDEX] = value;
				MarkAsDirty();
			}
		}
		/// <summary>
		/// Same translate-and-validate pattern as RegulatoryAgency, using the count-mode list.
		/// </summary>
		public string CountMode
		{
			get
			{
                return m_countModeList.GetHumanReadable(m_countMode[USRINDEX]);
			}
			set
			{
				string val = m_countModeList.GetMachineReadable(value);
				if((val != null)&&(val.Length > 0))
				{
					m_countMode[USRINDEX] = val;
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}
		/// <summary>
		/// Stores the sample-size machine code only when the list maps the given text to a
		/// non-empty code.
		/// </summary>
		public string SampleSize
		{
			get
			{
                return m_sampleSizeList.GetHumanReadable(m_sampleSize[USRINDEX]);
			}
			set
			{
				string val = m_sampleSizeList.GetMachineReadable(value);
				if((val != null)&&(val.Length > 0))
				{
					m_sampleSize[USRINDEX] = val;
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}
		/// <summary>
		/// Power-up mode follows the same mapping rule, and bad text throws before anything is
		/// marked dirty.
		/// </summary>
		public string PowerUpMode
		{
			get
			{
                return m_powerUpModeList.GetHumanReadable(m_powerUpMode[USRINDEX]);
			}
			set
			{
				string val = m_powerUpModeList.GetMachineReadable(value);
				if((val != null)&&(val.Length > 0))
				{
					m_powerUpMode[USRINDEX] = val;
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}
		/// <summary>
		/// Time-separator text is checked against its list; text the list cannot map throws.
		/// </summary>
		public string TimeSeperator
		{
			get
			{
                return m_timeSeperatorList.GetHumanReadable(m_timeSeperator[USRINDEX]);
			}
			set
			{
				string val = m_timeSeperatorList.GetMachineReadable(value);
				if((val != null)&&(val.Length > 0))
				{
					m_timeSeperator[USRINDEX] = val;
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}
		/// <summary>
		/// Time format is validated against its own list in the same way.
		/// </summary>
		public string TimeFormat
		{
			get
			{
                return m_timeFormatList.GetHumanReadable(m_timeFormat[USRINDEX]);
			}
			set
			{
				string val = m_timeFormatList.GetMachineReadable(value);
				if((val != null)&&(val.Length > 0))
				{
					m_timeFormat[USRINDEX] = val;
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}
		/// <summary>
		/// Date separator uses the shared date-separator list for both directions of the mapping.
		/// </summary>
		public string DateSeperator
		{
			get
			{
                return m_dateSeperatorList.GetHumanReadable(m_dateSeperator[USRINDEX]);
			}
			set
			{
				string val = m_dateSeperatorList.GetMachineReadable(value);
				if((val != null)&&(val.Length > 0))
				{
					m_dateSeperator[USRINDEX] = val;
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}
		/// <summary>
		/// Date format rejects any text that the date-format list does not map to a non-empty code.
		/// </summary>
		public string DateFormat
		{
			get
			{
                return m_dateFormatList.GetHumanReadable(m_dateFormat[USRINDEX]);
			}
			set
			{
				string val = m_dateFormatList.GetMachineReadable(value);
				if((val != null)&&(val.Length > 0))
				{
					m_dateFormat[USRINDEX] = val;
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		#endregion

		#region Private Methods & Constructor

		#region Constructor

		/// <summary>
		/// Private, so instances come only from Create. The base receives XPATH to find this
		/// dataset in the XML, and the lists are built after the base constructor finishes.
		/// </summary>
		private GeneralData(XmlDocument xmlDoc, IIndicator indicator) : 
			base(xmlDoc, XPATH, indicator)
		{
            LoadLists();
		}
		#endregion

		#region LoadLists

		/// <summary>
		/// LoadLists - loads all the lists for the global data
		/// </summary>
		private void LoadLists()
		{
			// A failure here is traced and rethrown, so construction fails instead of leaving
			// lists null.
			try
			{
				// Each list is built from the same key that names the setting in defaults, config
				// text and dictionaries.
				m_regulatoryAgencyList = CreateTextList(REGULAT);
				m_powerUpModeList = CreateTextList(PWRUPMD);
				m_sampleSizeList = CreateTextList(SAMPSIZ);
				m_countModeList = CreateTextList(CNTMOD);
				m_dateFormatList = CreateTextList(DATEFMT);
				m_dateSeperatorList = CreateTextList(DATESEP);
				m_timeFormatList = CreateTextList(TIMEFMT);
				m_timeSeperatorList = CreateTextList(TIMESEP);
			}
			catch(Exception exp)
			{
				Trace.WriteLine(exp.ToString());
				throw;
			}
		}

		#endregion


		#endregion
		
		#region Public Functions

		#region Serialization Functions
		#region Create

		/// <summary>
		/// Waits on the mutex so that two threads cannot both see a null instance and build two.
		/// Later calls return the existing instance and ignore their arguments.
		/// </summary>
		public static GeneralData Create(XmlDocument xmlDoc, IIndicator indicator)
		{
			m_mutex.WaitOne();
			try
			{
				if(m_singletonInstance == null)
				{
					m_singletonInstance = new GeneralData(xmlDoc, indicator);
				}
			}
			finally
			{
				// Released in finally so that a constructor exception does not leave the mutex
				// held and block every later Create.
				m_mutex.ReleaseMutex();
			}
			// Read after release, so a Dispose on another thread in between could make this null.
			return m_singletonInstance;
		}

		#endregion

		#region Destructors & Dispose
		/// <summary>
		/// The finalizer passes false, so it only sets the disposed flag and leaves the static
		/// instance in place.
		/// </summary>
		~GeneralData()
		{
			Dispose(false);
		}
		/// <summary>
		/// Runs its body once; a second call sees m_disposed and does nothing.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if(!m_disposed)
			{
				if(disposing)
				{
					// Clearing the static lets the next Create build a fresh instance from new
					// XML.
					m_singletonInstance = null;
					// Remove from finialization queue
					GC.SuppressFinalize(this);
				}
				m_disposed = true;
			}
		}
		/// <summary>
		/// Disposing clears the singleton and removes this object from finalization.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
		}

		#endregion

		#region CreateMmyChildren
		/// <summary>
		/// This dataset has no child datasets, so the override is left empty.
		/// </summary>
		protected override void CreateMyChildren(XmlDocument xmlDoc) {}
		
		#endregion

		#region LoadFactoryDefaults

		/// <summary>
		/// Numeric defaults are parsed with the invariant culture, so the stored text must use
		/// plain digits. If a parse throws, the error is traced and rethrown.
		/// </summary>
		protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
		{
			try
			{
				// Text defaults are taken as stored, with no check against the lists.
				m_regulatoryAgency[DEFINDEX] = GetDefaultValue(REGULAT);
				// Parsing does not check the range; a stored default above 999999 is accepted
				// here, although the setter would reject it.
				m_consecutiveNumber[DEFINDEX] = int.Parse(GetDefaultValue(CONSNUM), CultureInfo.InvariantCulture);
				m_consecutiveNumberStart[DEFINDEX] = int.Parse(GetDefaultValue(CONSTUP), CultureInfo.InvariantCulture);
				m_powerUpMode[DEFINDEX] = GetDefaultValue(PWRUPMD);
				m_sampleSize[DEFINDEX] = GetDefaultValue(SAMPSIZ);
				m_countMode[DEFINDEX] = GetDefaultValue(CNTMOD);
				m_unitID[DEFINDEX] = int.Parse(GetDefaultValue(UID), CultureInfo.InvariantCulture);
				m_standbyDelay[DEFINDEX] = int.Parse(GetDefaultValue(STNDBY), CultureInfo.InvariantCulture);
				m_dateFormat[DEFINDEX] = GetDefaultValue(DATEFMT);
				m_dateSeperator[DEFINDEX] = GetDefaultValue(DATESEP);
				m_timeFormat[DEFINDEX] = GetDefaultValue(TIMEFMT);
				m_timeSeperator[DEFINDEX] = GetDefaultValue(TIMESEP);
				// ReloadDefaults marks the data dirty, so MarkAsNotDirty must come after it to
				// leave freshly loaded defaults clean.
				ReloadDefaults();
				MarkAsNotDirty();
			}
			catch(Exception exp)
			{
				Trace.WriteLine(exp.ToString()); 
				throw;
			}
		}

		#endregion

		#region GetConfigData
		/// <summary>
		/// Produces twelve lines in the form KEY=value followed by CRLF. For example, unit ID 42
		/// gives "UID=42". Text values are written in machine form, straight from the fields.
		/// </summary>
		protected internal override string GetConfigData()
		{
			// MaxDataLength is only the starting capacity; the builder grows if the text is
			// longer.
			StringBuilder builder = new StringBuilder(MaxDataLength);
			builder.Append(REGULAT + "=" + m_regulatoryAgency[USRINDEX] + "\r\n");
			// The invariant culture keeps the digits plain, matching the invariant parse used when
			// the defaults are read.
			builder.Append(CONSNUM + "=" + m_consecutiveNumber[USRINDEX].ToString(CultureInfo.InvariantCulture) + "\r\n");
			builder.Append(CONSTUP + "=" + m_consecutiveNumberStart[USRINDEX].ToString(CultureInfo.InvariantCulture) + "\r\n");
			builder.Append(PWRUPMD + "=" + m_powerUpMode[USRINDEX] + "\r\n");
			builder.Append(SAMPSIZ + "=" + m_sampleSize[USRINDEX] + "\r\n");
			builder.Append(CNTMOD + "=" + m_countMode[USRINDEX] + "\r\n");
			builder.Append(UID + "=" + m_unitID[USRINDEX].ToString(CultureInfo.InvariantCulture) + "\r\n");
			builder.Append(STNDBY + "=" + m_standbyDelay[USRINDEX].ToString(CultureInfo.InvariantCulture) + "\r\n");
			builder.Append(DATEFMT + "=" + m_dateFormat[USRINDEX] + "\r\n");
			builder.Append(DATESEP + "=" + m_dateSeperator[USRINDEX] + "\r\n");
			builder.Append(TIMEFMT + "=" + m_timeFormat[USRINDEX] + "\r\n");
			builder.Append(TIMESEP + "=" + m_timeSeperator[USRINDEX] + "\r\n");
			return builder.ToString();
		}
		#endregion

		#region ReloadDefaults
		/// <summary>
		/// Copies every default into its working slot and bypasses the setters, so no range or list
		/// checks run here.
		/// </summary>
		public void ReloadDefaults()
		{
			m_regulatoryAgency[USRINDEX] = m_regulatoryAgency[DEFINDEX];
			m_consecutiveNumber[USRINDEX] = m_consecutiveNumber[DEFINDEX];
			m_consecutiveNumberStart[USRINDEX] = m_consecutiveNumberStart[DEFINDEX];
			m_powerUpMode[USRINDEX] = m_powerUpMode[DEFINDEX];
			m_sampleSize[USRINDEX] = m_sampleSize[DEFINDEX];
			m_countMode[USRINDEX] = m_countMode[DEFINDEX];
			m_unitID[USRINDEX] = m_unitID[DEFINDEX];
			m_standbyDelay[USRINDEX] = m_standbyDelay[DEFINDEX];
			m_dateFormat[USRINDEX] = m_dateFormat[DEFINDEX];
			m_dateSeperator[USRINDEX] = m_dateSeperator[DEFINDEX];
			m_timeFormat[USRINDEX] = m_timeFormat[DEFINDEX];
			m_timeSeperator[USRINDEX] = m_timeSeperator[DEFINDEX];
			// Marked dirty so that callers treat the restored defaults as a change still to be
			// saved.
			MarkAsDirty();
		}

		#endregion

		#region IChildPrint Implementation
		/// <summary>
		/// Unlike GetConfigData, this reads through the properties, so text settings appear in
		/// human-readable form and numbers use the current culture.
		/// </summary>
		string IChildPrint.GetPrintData(IPrintController pc) 
		{
			StringBuilder output = new StringBuilder(MaxPrintLength);
			// The section and element tokens come from the print controller and come before the
			// heading text.
			output.Append(pc.SectionToken + "Program Features\r\n");
			output.Append(pc.ElementToken +  "Program\r\n");
			output.Append("Regulatory Mode: " + RegulatoryAgency + "\r\n");
			output.Append("Consecutive Number: " + ConsecutiveNumber.ToString(CultureInfo.CurrentCulture) + "\r\n");
			output.Append("Consecutive Number Startup: " + ConsNumberStartup.ToString(CultureInfo.CurrentCulture) + "\r\n");
			output.Append("Power Up Mode: " + PowerUpMode + "\r\n");
			output.Append("Sample Size: " + SampleSize + "\r\n");
			output.Append("Count Mode: " + CountMode + "\r\n");
			output.Append("Unit ID: " +  UnitID.ToString(CultureInfo.CurrentCulture) + "\r\n");
			output.Append("Standby Mode Delay: " + StandbyDelay.ToString(CultureInfo.CurrentCulture) + "\r\n");
			output.Append("Date Format: " + DateFormat + "\r\n");
			output.Append("Date Seperator: " + DateSeperator + "\r\n");
			output.Append("Time Format: " + TimeFormat + "\r\n");
			output.Append("Time Seperator: " + TimeSeperator + "\r\n");
			output.Append("\r\n");
			return output.ToString();
		}
		#endregion

		#endregion

		#region Load / Store Functions
		#region Load

		/// <summary>
		/// A null dictionary returns false and changes nothing. Otherwise every key is loaded and
		/// the result is marked clean, since it matches stored data.
		/// </summary>
		public override bool Load(ListDictionary dictionary)
		{
			bool correctLoad = false;
			if(dictionary != null)
			{
				LoadParmValueArray(dictionary, m_regulatoryAgencyList, REGULAT, m_regulatoryAgency);
				// Numeric settings pass no list, because they have no text mapping.
				LoadParmValueArray(dictionary, null, CONSNUM, m_consecutiveNumber);
				LoadParmValueArray(dictionary, null, CONSTUP, m_consecutiveNumberStart);
				LoadParmValueArray(dictionary, m_powerUpModeList, PWRUPMD, m_powerUpMode);
				LoadParmValueArray(dictionary, m_sampleSizeList, SAMPSIZ, m_sampleSize);
				LoadParmValueArray(dictionary, m_countModeList, CNTMOD, m_countMode);
				LoadParmValueArray(dictionary, null, UID, m_unitID);
				LoadParmValueArray(dictionary, null, STNDBY, m_standbyDelay);
				LoadParmValueArray(dictionary, m_dateFormatList, DATEFMT, m_dateFormat);
				// The properties return the same static lists as the fields used on the lines
				// above.
				LoadParmValueArray(dictionary, DateSeperatorList, DATESEP, m_dateSeperator);
				LoadParmValueArray(dictionary, TimeFormatList, TIMEFMT, m_timeFormat);
				LoadParmValueArray(dictionary, TimeSeperatorList, TIMESEP, m_timeSeperator);
				MarkAsNotDirty();
				correctLoad = true;
			}
			return correctLoad;
		}

		#endregion
		
		#region GetFromIndicator
		/// <summary>
		/// Always returns true, and marks the data dirty after reading from the indicator, whereas
		/// Load marks it clean.
		/// </summary>
		public override bool GetFromIndicator(IIndicatorComm comm)
		{
			bool correctLoad = true;
			// Reads into the same pair arrays as Load, but with no list argument for the text
			// settings.
			LoadParmValueArray(comm, REGULAT, m_regulatoryAgency);
			LoadParmValueArray(comm, CONSNUM, m_consecutiveNumber);
			LoadParmValueArray(comm, CONSTUP, m_consecutiveNumberStart);
			LoadParmValueArray(comm, PWRUPMD, m_powerUpMode);
			LoadParmValueArray(comm, SAMPSIZ, m_sampleSize);
			LoadParmValueArray(comm, CNTMOD, m_countMode);
			LoadParmValueArray(comm, UID, m_unitID);
			LoadParmValueArray(comm, STNDBY, m_standbyDelay);
			LoadParmValueArray(comm, DATEFMT, m_dateFormat);
			LoadParmValueArray(comm, DATESEP, m_dateSeperator);
			LoadParmValueArray(comm, TIMEFMT, m_timeFormat);
			LoadParmValueArray(comm, TIMESEP, m_timeSeperator);
			MarkAsDirty();
			return correctLoad;
		}
		#endregion

		#endregion

		#endregion

		#region Private Data Members
		/// <summary>
		/// Set once by Dispose(bool) so that cleanup is not repeated.
		/// </summary>
		private bool m_disposed = false;
		#endregion

		#region Singleton Methods
		/// <summary>
		/// Shared by every caller of Create and cleared only by Dispose(true).
		/// </summary>
		private static GeneralData m_singletonInstance = null;
		/// <summary>
		/// Guards the check-and-create in Create.
		/// </summary>
		private static Mutex m_mutex = new Mutex();
		#endregion

		#region Private Constants

		#region XPATH
		/// <summary>
		/// Selects the Dataset element whose type attribute is General under Revolution/Indicator.
		/// </summary>
		private const string XPATH = "//Revolution/Indicator/Dataset[@type='General']";
		#endregion

		#region ControlKeys
		/// <summary>
		/// These keys name each setting in the defaults, the config text, the dictionary passed to
		/// Load and the indicator link, so a change here must match all of them.
		/// </summary>
		private const string REGULAT = "REGULAT";
		private const string CONSNUM = "CONSNUM";
		private const string CONSTUP = "CONSTUP";
		private const string PWRUPMD = "PWRUPMD";
		private const string SAMPSIZ = "SAMPSIZ";
		private const string CNTMOD = "CNTMOD";
		private const string UID = "UID";
		private const string STNDBY = "STNDBY";
		private const string DATEFMT = "DATEFMT";
		private const string DATESEP = "DATESEP";
		private const string TIMEFMT = "TIMEFMT";
		private const string TIMESEP = "TIMESEP";
		#endregion

		#region MaxValues
		/// <summary>
		/// Upper bounds are inclusive in the setters; StandbyDelay also rejects 0, while the other
		/// two accept it.
		/// </summary>
		private const int MAX_CONSNBR_VALUE = 999999;
		private const int MAX_UNIT_ID_VALUE = 999999;
		private const int MAX_STANDBY_VALUE = 255;
		#endregion
		#endregion

	}
}
