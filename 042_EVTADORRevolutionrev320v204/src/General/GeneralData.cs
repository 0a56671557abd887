/*
 * Keeps one shared instance of the general indicator settings: regulatory agency and wording,
 * consecutive numbering, power-up mode, sample size, count mode, unit ID, standby delay, and date
 * and time formats and separators. Each setting is a two-slot array holding a user value and a
 * default value, selected by USRINDEX and DEFINDEX. Values come from the indicator
 * (GetFromIndicator), from a dictionary (Load) or from factory defaults, and leave as key=value
 * text (GetConfigData) or a printable report. Text settings are stored as machine codes and
 * converted to and from readable text through static TextLists. Setters validate and flag the
 * object dirty.
 */
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Globalization;
using System.Text;
using System.Threading;
using System.Xml;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev320.v204.General
{
	/// <summary>
	/// General indicator settings.
	/// </summary>
	public class GeneralData: IndicatorChildBase, IReloadDefaults, IChildPrint, IDisposable
	{
		#region Public Interface

		/// <summary>
		/// Returns the single shared instance, building it on the first call only. The static mutex
		/// stops two threads from each constructing one. Once an instance exists, the xmlDoc and
		/// indicator arguments are ignored and the existing object is returned. After Dispose
		/// clears the stored instance, the next call builds a new one.
		/// </summary>
		public static GeneralData Create(XmlDocument xmlDoc, IIndicator indicator)
		{
			m_mutex.WaitOne();

			if (m_singletonInstance == null)
			{
				m_singletonInstance = new GeneralData(xmlDoc,indicator);
			}

			m_mutex.ReleaseMutex();

			return m_singletonInstance;
		}

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
		/// Get all the data from the indicator.
		/// </summary>
		/// <returns>True if successful</returns>
		public override bool GetFromIndicator(IIndicatorComm comm)
		{
			// Nothing below changes this, so the method always reports success.
			bool retVal = true;

			// Each call reads one setting from the indicator by its key into that setting's
			// two-slot array. The keys are the same ones GetConfigData writes.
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
			LoadParmValueArray(comm, REGWORD, m_regWord);

			// Freshly read values are flagged dirty, whereas Load clears the flag after filling
			// the same arrays.
			MarkAsDirty();

			return retVal;
		}

		/// <summary>
		/// Load all the data from the dictionary.
		/// </summary>
		/// <param name="dictionary"></param>
		/// <returns>True if successful</returns>
		public override bool Load(ListDictionary dictionary)
		{
			bool retVal = false;

			// A null dictionary returns false and leaves every value and the dirty flag untouched.
			if (dictionary != null)
			{
				// Text settings pass their TextList along with the key. Numeric settings (CONSNUM,
				// CONSTUP, UID, STNDBY) pass null because they have no list of choices.
				LoadParmValueArray(dictionary, m_regulatoryAgencyList, REGULAT, m_regulatoryAgency);
				LoadParmValueArray(dictionary, null, CONSNUM, m_consecutiveNumber);
				LoadParmValueArray(dictionary, null, CONSTUP, m_consecutiveNumberStart);
				LoadParmValueArray(dictionary, m_powerUpModeList, PWRUPMD, m_powerUpMode);
				LoadParmValueArray(dictionary, m_sampleSizeList, SAMPSIZ, m_sampleSize);
				LoadParmValueArray(dictionary, m_countModeList, CNTMOD, m_countMode);
				LoadParmValueArray(dictionary, null, UID, m_unitID);
				LoadParmValueArray(dictionary, null, STNDBY, m_standbyDelay);
				LoadParmValueArray(dictionary, m_dateFormatList, DATEFMT, m_dateFormat);
				// The DateSeperatorList, TimeFormatList, TimeSeperatorList and RegWordList
				// properties return the same static lists that the fields above use directly.
				LoadParmValueArray(dictionary, DateSeperatorList, DATESEP, m_dateSeperator);
				LoadParmValueArray(dictionary, TimeFormatList, TIMEFMT, m_timeFormat);
				LoadParmValueArray(dictionary, TimeSeperatorList, TIMESEP, m_timeSeperator);
				LoadParmValueArray(dictionary, RegWordList, REGWORD, m_regWord);

				MarkAsNotDirty();
				retVal = true;
			}

			return retVal;
		}

		/// <summary>
		/// Copies every default slot over the matching user slot and marks the object dirty. It
		/// only gives meaningful results after LoadFactoryDefaults has filled the default slots;
		/// before that, strings copy as null and integers as 0.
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
			m_regWord[USRINDEX] = m_regWord[DEFINDEX];

			MarkAsDirty();
		}

        /// <summary>
        /// Consecutive Number
        /// </summary>
        public int ConsecutiveNumber
		{
			get
			{
				return m_consecutiveNumber[USRINDEX];
			}
			set
			{
				// The accepted range is 0 to 999999 inclusive. For example, 999999 is stored and
				// 1000000 throws, leaving the old value in place.
				if (value < 0 || value > MAX_CONSNBR_VALUE)
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}

				m_consecutiveNumber[USRINDEX] = value;
				MarkAsDirty();
			}
		}

        /// <summary>
        /// Consecutive Number Startup
        /// </summary>
        public int ConsNumberStartup
		{
			get
			{
				return m_consecutiveNumberStart[USRINDEX];
			}
			set
			{
				// Same 0 to 999999 range as ConsecutiveNumber.
				if (value < 0 || value > MAX_CONSNBR_VALUE)
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
				m_consecutiveNumberStart[USRINDEX] = value;
				MarkAsDirty();
			}
		}

        /// <summary>
        /// Countmode
        /// </summary>
        public string CountMode
		{
			get
			{
				// The stored value is a machine code, which the list turns into readable text for
				// callers.
				return m_countModeList.GetHumanReadable(m_countMode[USRINDEX]);
			}
			set
			{
				// Readable text is mapped back to its machine code. A null or empty result means
				// the text is not one of the list's entries. In that case the setter throws and
				// keeps the previous code. The other list-backed properties below follow this same
				// pattern with their own lists.
				string val = m_countModeList.GetMachineReadable(value);

				if (val != null&& val.Length > 0)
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
        /// Countmode List
        /// </summary>
        public TextList CountModeList
		{
			get
			{
				return m_countModeList;
			}
		}

        /// <summary>
        /// Date Format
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

				if (val != null && val.Length > 0)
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

        /// <summary>
        /// Date Format List
        /// </summary>
        public TextList DateFormatList
		{
			get
			{
				return m_dateFormatList;
			}
		}

        /// <summary>
        /// Date Separator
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

				if (val != null && val.Length > 0)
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
        /// Date Separator List
        /// </summary>
        public TextList DateSeperatorList
		{
			get
			{
				return m_dateSeperatorList;
			}
		}

		/// <summary>
		/// Power Up Mode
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

				if (val != null && val.Length > 0)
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
		/// Power Up Mode List
		/// </summary>
		public TextList PowerUpModeList
		{
			get
			{
				return m_powerUpModeList;
			}
		}

		/// <summary>
		/// Regulatory Mode
		/// </summary>
		public string RegulatoryAgency
		{
			get
			{
				return m_regulatoryAgencyList.GetHumanReadable(m_regulatoryAgency[USRINDEX]);
			}
			set
			{
				string val = m_regulatoryAgencyList.GetMachineReadable(value);

				if (val != null && val.Length > 0)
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
		/// Regulatory Agency List
		/// </summary>
		public TextList RegulatoryAgencyList
		{
			get
			{
				return m_regulatoryAgencyList;
			}
		}

        /// <summary>
        /// Regulatory Word
        /// </summary>
        public string RegWord
		{
			get
			{
				return m_regWordList.GetHumanReadable(m_regWord[USRINDEX]);
			}
			set
			{
				string val = m_regWordList.GetMachineReadable(value);

				if (val != null && val.Length > 0)
				{
					m_regWord[USRINDEX] = val;
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

        /// <summary>
        /// Regulatory Word List
        /// </summary>
        public TextList RegWordList
		{
			get
			{
				return m_regWordList;
			}
		}
        
        /// <summary>
		/// SampleSize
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

				if (val != null && val.Length > 0)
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
		/// SampleSizeList
		/// </summary>
		public TextList SampleSizeList
		{
			get
			{
				return m_sampleSizeList;
			}
		}

		/// <summary>
		/// Standby Mode Delay
		/// </summary>
		public int StandbyDelay
		{
			get
			{
				return m_standbyDelay[USRINDEX];
			}
			set
			{
				// Unlike the other numeric settings, zero is rejected here. The range is 1 to 255,
				// so 0 or 256 throws.
				if (value <= 0 || value > MAX_STANDBY_VALUE)
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}

				m_standbyDelay[USRINDEX] = value;
				MarkAsDirty();
			}
		}

        /// <summary>
        /// Time Format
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

				if (val != null && val.Length > 0)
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
        /// Time Format List
        /// </summary>
        public TextList TimeFormatList
		{
			get
			{
				return m_timeFormatList;
			}
		}

        /// <summary>
        /// Time Separator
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

				if (val != null && val.Length > 0)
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
        /// Time Separator List
        /// </summary>
        public TextList TimeSeperatorList
		{
			get
			{
				return m_timeSeperatorList;
			}
		}

		/// <summary>
		/// Unit ID
		/// </summary>
		public int UnitID
		{
			get
			{
				return m_unitID[USRINDEX];
			}
			set
			{
				// The accepted range is 0 to 999999 inclusive.
				if (value < 0 || value > MAX_UNIT_ID_VALUE)
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}

				m_unitID[USRINDEX] = value;
				MarkAsDirty();
			}
		}

		#endregion
		#region Protected Interface

		/// <summary>
		/// Builds one "KEY=value" line per setting, each ending in CRLF, in a fixed order. Text
		/// settings are written as their stored machine codes rather than readable text. Numbers
		/// use the invariant culture, so the output does not depend on the machine's locale. For
		/// example, a unit ID of 12 yields the line "UID=12". MaxDataLength only sets the builder's
		/// starting capacity.
		/// </summary>
		protected internal override string GetConfigData()
		{
			StringBuilder data = new StringBuilder(MaxDataLength);

			data.Append(REGULAT + "=" + m_regulatoryAgency[USRINDEX] + "\r\n");
			data.Append(CONSNUM + "=" + m_consecutiveNumber[USRINDEX].ToString(CultureInfo.InvariantCulture) + "\r\n");
			data.Append(CONSTUP + "=" + m_consecutiveNumberStart[USRINDEX].ToString(CultureInfo.InvariantCulture) + "\r\n");
			data.Append(PWRUPMD + "=" + m_powerUpMode[USRINDEX] + "\r\n");
			data.Append(SAMPSIZ + "=" + m_sampleSize[USRINDEX] + "\r\n");
			data.Append(CNTMOD + "=" + m_countMode[USRINDEX] + "\r\n");
			data.Append(UID + "=" + m_unitID[USRINDEX].ToString(CultureInfo.InvariantCulture) + "\r\n");
			data.Append(STNDBY + "=" + m_standbyDelay[USRINDEX].ToString(CultureInfo.InvariantCulture) + "\r\n");
			data.Append(DATEFMT + "=" + m_dateFormat[USRINDEX] + "\r\n");
			data.Append(DATESEP + "=" + m_dateSeperator[USRINDEX] + "\r\n");
			data.Append(TIMEFMT + "=" + m_timeFormat[USRINDEX] + "\r\n");
			data.Append(TIMESEP + "=" + m_timeSeperator[USRINDEX] + "\r\n");
			data.Append(REGWORD + "=" + m_regWord[USRINDEX] + "\r\n");

			return data.ToString();
		}

		/// <summary>
		/// Reads each default by key into the DEFINDEX slot, then copies all of them into the user
		/// slots. The xmlDoc argument is not used in this body.
		/// </summary>
		protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
		{
			try
			{
				m_regulatoryAgency[DEFINDEX] = GetDefaultValue(REGULAT);
				// Numeric defaults must parse as invariant-culture integers.
				m_consecutiveNumber[DEFINDEX] = int.Parse(GetDefaultValue(CONSNUM), CultureInfo.InvariantCulture); ;
				m_consecutiveNumberStart[DEFINDEX] = int.Parse(GetDefaultValue(CONSTUP), CultureInfo.InvariantCulture); ;
				m_powerUpMode[DEFINDEX] = GetDefaultValue(PWRUPMD);
				m_sampleSize[DEFINDEX] = GetDefaultValue(SAMPSIZ);
				m_countMode[DEFINDEX] = GetDefaultValue(CNTMOD);
				m_unitID[DEFINDEX] = int.Parse(GetDefaultValue(UID), CultureInfo.InvariantCulture); ;
				m_standbyDelay[DEFINDEX] = int.Parse(GetDefaultValue(STNDBY), CultureInfo.InvariantCulture); ;
				m_dateFormat[DEFINDEX] = GetDefaultValue(DATEFMT);
				m_dateSeperator[DEFINDEX] = GetDefaultValue(DATESEP);
				m_timeFormat[DEFINDEX] = GetDefaultValue(TIMEFMT);
				m_timeSeperator[DEFINDEX] = GetDefaultValue(TIMESEP);
				m_regWord[DEFINDEX] = GetDefaultValue(REGWORD);

				// Runs only after every default has been read. It makes the user values match the
				// defaults and then clears the dirty flag that ReloadDefaults sets.
				ReloadDefaults();
				MarkAsNotDirty();
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.ToString());
			}
		}

		#endregion
		#region Private Interface

        /// <summary>
		/// Constructor
		/// </summary>
		private GeneralData(XmlDocument xmlDoc, IIndicator indicator) : base(xmlDoc,XPATH,indicator)
		{
			// The base class receives XPATH, which selects this dataset. The static choice lists
			// are then rebuilt for the new instance.
			LoadLists();
		}

		/// <summary>
		/// This dataset creates no child objects.
		/// </summary>
		protected override void CreateMyChildren(XmlDocument xmlDoc)
		{
		}

        /// <summary>
        /// The m_disposed flag makes repeated calls do nothing. Only an explicit Dispose clears the
        /// static instance, so a later Create builds afresh, and suppresses the finalizer. The
        /// finalizer path only sets the flag.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (m_disposed)
            {
                return;
            }

            if (disposing)
            {
                m_singletonInstance = null;

                GC.SuppressFinalize(this);
            }

            m_disposed = true;
        }     
		~GeneralData()
		{
			Dispose(false);
		}

		/// <summary>
		/// Print function.
		/// </summary>
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			StringBuilder data = new StringBuilder(MaxPrintLength);

			data.Append(pc.SectionToken + "Program Features\r\n");

			data.Append(pc.ElementToken + "Program\r\n");
			data.Append("Regulatory Mode: " + RegulatoryAgency + "\r\n");
			data.Append("Regulatory Wording: " + RegWord + "\r\n");
			data.Append("Consecutive Number: " + ConsecutiveNumber.ToString(CultureInfo.CurrentCulture) + "\r\n");
			data.Append("Consecutive Number Startup: " + ConsNumberStartup.ToString(CultureInfo.CurrentCulture) + "\r\n");
			data.Append("Power Up Mode: " + PowerUpMode + "\r\n");
			data.Append("Sample Size: " + SampleSize + "\r\n");
			data.Append("Count Mode: " + CountMode + "\r\n");
			data.Append("Unit ID: " + UnitID.ToString(CultureInfo.CurrentCulture) + "\r\n");
			data.Append("Standby Mode Delay: " + StandbyDelay.ToString(CultureInfo.CurrentCulture) + "\r\n");
			data.Append("Date Format: " + DateFormat + "\r\n");
			data.Append("Date Seperator: " + DateSeperator + "\r\n");
			data.Append("Time Format: " + TimeFormat + "\r\n");
			data.Append("Time Seperator: " + TimeSeperator + "\r\n");
			
			data.Append("\r\n");

			return data.ToString();
		}

        /// <summary>
		/// Retrieve all the list items.
		/// </summary>
		private void LoadLists()
		{
			try
			{
				m_regulatoryAgencyList = CreateTextList(REGULAT);
				m_powerUpModeList = CreateTextList(PWRUPMD);
				m_sampleSizeList = CreateTextList(SAMPSIZ);
				m_countModeList = CreateTextList(CNTMOD);
				m_dateFormatList = CreateTextList(DATEFMT);
				m_dateSeperatorList = CreateTextList(DATESEP);
				m_timeFormatList = CreateTextList(TIMEFMT);
				m_timeSeperatorList = CreateTextList(TIMESEP);
				m_regWordList = CreateTextList(REGWORD);
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.ToString());
			}
		}

		#endregion

		#region Attributes

		/// <summary>
		/// These keys serve as the configuration names, the default-value lookups, the list names
		/// and the indicator parameter names.
		/// </summary>
		private const string CNTMOD = "CNTMOD";
		private const string CONSNUM = "CONSNUM";
		private const string CONSTUP = "CONSTUP";
		private const string DATEFMT = "DATEFMT";
		private const string DATESEP = "DATESEP";
		/// <summary>
		/// Upper bounds used by the numeric setters, all inclusive.
		/// </summary>
		private const int MAX_CONSNBR_VALUE = 999999;
		private const int MAX_STANDBY_VALUE = 255;
		private const int MAX_UNIT_ID_VALUE = 999999;
		private const string PWRUPMD = "PWRUPMD";
		private const string REGULAT = "REGULAT";
		private const string REGWORD = "REGWORD";
		private const string SAMPSIZ = "SAMPSIZ";
		private const string STNDBY = "STNDBY";
		private const string TIMEFMT = "TIMEFMT";
		private const string TIMESEP = "TIMESEP";
		private const string UID = "UID";
		/// <summary>
		/// Selects the Dataset element whose type attribute is General.
		/// </summary>
		private const string XPATH = "//Revolution/Indicator/Dataset[@type='General']";
		
		/// <summary>
		/// Serialises Create so that only one thread can construct the shared instance.
		/// </summary>
		private static Mutex m_mutex = new Mutex();
		/// <summary>
		/// The choice lists are static and shared by every instance. Each construction replaces
		/// them.
		/// </summary>
		private static TextList m_countModeList;
		private static TextList m_dateFormatList;
		private static TextList m_dateSeperatorList;
        /// <summary>
        /// Set by Dispose so that later calls return immediately.
        /// </summary>
        private bool m_disposed;
		private static TextList m_powerUpModeList;
		private static TextList m_regulatoryAgencyList;
		private static TextList m_regWordList;
		private static TextList m_sampleSizeList;
		private static GeneralData m_singletonInstance = null;
		private static TextList m_timeFormatList;
		private static TextList m_timeSeperatorList;

		/// <summary>
		/// Each array has two elements, indexed by USRINDEX for the value in use and DEFINDEX for
		/// the factory default.
		/// </summary>
		private int[] m_consecutiveNumber = new int[2];
		private int[] m_consecutiveNumberStart = new int[2];
		private string[] m_countMode = new string[2];
		private string[] m_dateFormat = new string[2];
		private string[] m_dateSeperator = new string[2];
		private string[] m_powerUpMode = new string[2];
		private string[] m_regulatoryAgency = new string[2];
		private string[] m_regWord = new string[2];
		private string[] m_sampleSize = new string[2];
		private int[] m_standbyDelay = new int[2];
		private string[] m_timeFormat = new string[2];
		private string[] m_timeSeperator = new string[2];
		private int[] m_unitID = new int[2];
		
		#endregion
	}
}
