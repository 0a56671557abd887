/*
 * Holds the general indicator settings (date and time format, their separators, sample rate and
 * AD.FIR) as one shared instance that is created through Create and cleared by Dispose. Each
 * setting is a two-slot array with a user value and a factory default; the base class's DEFINDEX
 * and USRINDEX pick the slot. The base class feeds these arrays from the XML defaults, a config
 * dictionary or the indicator. Static TextLists map each stored machine code to its display text.
 * The properties read and write only the user slot and keep the dirty flag current.
 */
namespace EVTADOR.Revolution.revqube2
{
	using System;
	using System.Collections.Specialized;
	using System.Xml;

	using EVTADOR.Revolution.Interfaces;
	using EVTADOR.Revolution.Library;

	#region GeneralData
	public sealed class GeneralData : IndicatorChildBase, IReloadDefaults, IChildPrint, IDisposable
	{
		#region data
		/// <summary>
		/// The lists are static, so every instance shares them, and each constructor call rebuilds
		/// them through LoadLists.
		/// </summary>
		private static TextList m_dateFormatList;
		private static TextList m_dateSeparatorList;
		private static TextList m_timeFormatList;
		private static TextList m_timeSeparatorList;
		private static TextList m_sampleRateList;
		private static TextList m_adFirList;
		private static GeneralData m_singletonInstance;
		
		// Define Config/Defaults names for string tokens
		private const string XPATH		= "//Revolution/Indicator/Dataset[@type='General']";
		private const string DATEFMT	= "DATEFMT";
		private const string DATESEP	= "DATESEP";
		private const string TIMEFMT	= "TIMEFMT";
		private const string TIMESEP	= "TIMESEP";
		private const string SMPRAT		= "SMPRAT";
		private const string ADFIR		= "AD.FIR";

		// Local persistent copy of the both usr/def values
		private string[] m_dateFormat			= new string[2];
		private string[] m_dateSeparator		= new string[2];
		private string[] m_timeFormat			= new string[2];
		private string[] m_timeSeparator		= new string[2];
		private string[] m_sampleRate			= new string[2];
		private string[] m_adFir				= new string[2];
		#endregion data

		#region constructor
		private GeneralData(XmlDocument xmlDoc, Indicator indicator) : base(xmlDoc, XPATH, indicator)
		{
			LoadLists();
		}
		#endregion constructor

		#region singleton_methods
		/// <summary>
		/// Only the first call builds an instance. Later calls return that same instance and ignore
		/// their arguments until Dispose clears it.
		/// </summary>
		static public GeneralData Create(XmlDocument xmlDoc, Indicator indicator)
		{
			if (m_singletonInstance == null)
			{
				m_singletonInstance = new GeneralData(xmlDoc, indicator);
			}
			return m_singletonInstance;
		}

		/// <summary>
		/// Only clears the static reference, so the next Create builds a fresh instance and reloads
		/// the lists. No resources are released.
		/// </summary>
		public void Dispose()
		{
			m_singletonInstance = null;
		}
		#endregion singleton_methods

		#region base_uimanager
		protected internal override string ObjectName()
		{
			return "General Data";
		}

		protected override void CreateMyChildren(XmlDocument xmlDoc) { }

		/// <summary>
		/// Fills the default slots first, then copies them into the user slots. ReloadDefaults
		/// marks the object dirty, so MarkAsNotDirty must come after it to leave a freshly loaded
		/// object clean. If anything throws, it is only traced and the later steps are skipped.
		/// </summary>
		protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
		{
            try
            {
                m_dateFormat[DEFINDEX] = GetDefaultValue(DATEFMT);
                m_dateSeparator[DEFINDEX] = GetDefaultValue(DATESEP);
                m_timeFormat[DEFINDEX] = GetDefaultValue(TIMEFMT);
                m_timeSeparator[DEFINDEX] = GetDefaultValue(TIMESEP);
                m_sampleRate[DEFINDEX] = GetDefaultValue(SMPRAT);
                m_adFir[DEFINDEX] = GetDefaultValue(ADFIR);

                ((IReloadDefaults)this).ReloadDefaults();
                MarkAsNotDirty();
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.ToString());
            }
		}

        /// <summary>
        /// If one list fails, the exception is traced and the lists after it are not built. Their
        /// fields stay as they were, null on first use.
        /// </summary>
        private void LoadLists()
        {
            try
            {
                m_dateFormatList = CreateTextList(DATEFMT);
                m_dateSeparatorList = CreateTextList(DATESEP);
                m_timeFormatList = CreateTextList(TIMEFMT);
                m_timeSeparatorList = CreateTextList(TIMESEP);
                m_sampleRateList = CreateTextList(SMPRAT);
                m_adFirList = CreateTextList(ADFIR);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.ToString());
            }
        }

		/// <summary>
		/// Emits one "TOKEN=value" line per setting, CRLF-terminated, taken from the user slots
		/// only.
		/// </summary>
		protected internal override string GetConfigData(bool savingToFile)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder(MaxDataLength);
			sb.Append(DATEFMT + "=" + m_dateFormat[USRINDEX] + "\r\n");
			sb.Append(DATESEP + "=" + m_dateSeparator[USRINDEX] + "\r\n");
			sb.Append(TIMEFMT + "=" + m_timeFormat[USRINDEX] + "\r\n");
			sb.Append(TIMESEP + "=" + m_timeSeparator[USRINDEX] + "\r\n");
			sb.Append(SMPRAT + "=" + m_sampleRate[USRINDEX] + "\r\n");
			if (savingToFile)
			{
				sb.Append(ADFIR + "=" + m_adFir[USRINDEX] + "\r\n");
			} else 
			{
				sb.Append(ADFIR + m_adFir[USRINDEX] + "\r\n");
			}
			return sb.ToString();
		}

		/// <summary>
		/// Collects every problem before reporting, so one trace lists them all. A default counts
		/// as missing when it is empty. A list with one entry or none counts as empty.
		/// </summary>
		private bool VerifyParameters()
		{
			bool retval = true;
			System.Text.StringBuilder sb = new System.Text.StringBuilder();

			if (m_dateFormat[DEFINDEX].ToString().Length == 0)
				sb.Append("Empty Parameter - DATEFMT\n");

			if (m_dateSeparator[DEFINDEX].ToString().Length == 0)
				sb.Append("Empty Parameter - DATESEP\n");

			if (m_timeFormat[DEFINDEX].ToString().Length == 0)
				sb.Append("Empty Parameter - TIMEFMT\n");

			if (m_timeSeparator[DEFINDEX].ToString().Length == 0)
				sb.Append("Empty Parameter - TIMESEP\n");

			if (m_sampleRate[DEFINDEX].ToString().Length == 0)
				sb.Append("Empty Parameter - SMPRAT\n");

			if (m_adFir[DEFINDEX].ToString().Length == 0)
				sb.Append("Empty Parameter - AD.FIR\n");

			if (m_dateFormatList.Count <= 1)
				sb.Append("Empty Textlist  - DATEFMT\n");

			if (m_dateSeparatorList.Count <= 1)
				sb.Append("Empty Textlist  - DATESEP\n");

			if (m_timeFormatList.Count <= 1)
				sb.Append("Empty Textlist  - TIMEFMT\n");

			if (m_timeSeparatorList.Count <= 1)
				sb.Append("Empty Textlist  - TIMESEP\n");

			if (m_sampleRateList.Count <= 1)
				sb.Append("Empty Textlist  - SMPRAT\n");

			if (m_adFirList.Count <= 1)
				sb.Append("Empty Textlist  - AD.FIR\n");

			if (sb.Length > 0)
			{
				System.Diagnostics.Trace.WriteLine(sb.ToString());
				retval = false;
			}
			return retval;
		}
		#endregion base_uimanager

		#region IReloadDefaults
		/// <summary>
		/// Makes the defaults the current user values. The result now differs from what was last
		/// loaded or saved, so it is marked dirty.
		/// </summary>
		void IReloadDefaults.ReloadDefaults()
		{
			m_dateFormat[USRINDEX] = m_dateFormat[DEFINDEX];
			m_dateSeparator[USRINDEX] = m_dateSeparator[DEFINDEX];
			m_timeFormat[USRINDEX] = m_timeFormat[DEFINDEX];
			m_timeSeparator[USRINDEX] = m_timeSeparator[DEFINDEX];
			m_sampleRate[USRINDEX] = m_sampleRate[DEFINDEX];
			m_adFir[USRINDEX] = m_adFir[DEFINDEX];
			MarkAsDirty();
		}
		#endregion IReloadDefaults

		#region IChildPrint
		/// <summary>
		/// Uses the properties rather than the raw arrays, so the printout shows human-readable
		/// text instead of stored codes.
		/// </summary>
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder(MaxPrintLength);
			sb.Append(pc.SectionToken + "General Features" + "\r\n");
			sb.Append("Date Format: " + DateFormat + "\r\n");
			sb.Append("Date Separator: " + DateSeparator + "\r\n");
			sb.Append("Time Format: " + TimeFormat + "\r\n");
			sb.Append("Time Separator: " + TimeSeparator + "\r\n");
			sb.Append("Sample Rate: " + SampleRate + "\r\n");
			sb.Append("AD FIR: " + adFir + "\r\n");
			sb.Append("\r\n");
			return sb.ToString();
		}
		#endregion IChildPrint

		#region api_handling
		/// <summary>
		/// A null dictionary leaves all values untouched and returns false. Otherwise the values
		/// are validated against the lists and the object is marked clean as just loaded.
		/// </summary>
		public override bool Load(ListDictionary dicConfig)
		{
			bool retval = false;
			if (dicConfig != null)
			{
				LoadParmValueArray(dicConfig, m_dateFormatList, DATEFMT, m_dateFormat);
				LoadParmValueArray(dicConfig, m_dateSeparatorList, DATESEP, m_dateSeparator);
				LoadParmValueArray(dicConfig, m_timeFormatList, TIMEFMT, m_timeFormat);
				LoadParmValueArray(dicConfig, m_timeSeparatorList, TIMESEP, m_timeSeparator);
				LoadParmValueArray(dicConfig, m_sampleRateList, SMPRAT, m_sampleRate);
				LoadParmValueArray(dicConfig, m_adFirList, ADFIR, m_adFir);
				MarkAsNotDirty();
				retval = true;
			}
			return retval;
		}

		/// <summary>
		/// Values read from the device are marked dirty, since they may differ from the saved
		/// configuration. The method always reports success.
		/// </summary>
		public override bool GetFromIndicator(IIndicatorComm IndicatorComm)
		{
			LoadParmValueArray(IndicatorComm, DATEFMT, m_dateFormat);
			LoadParmValueArray(IndicatorComm, DATESEP, m_dateSeparator);
			LoadParmValueArray(IndicatorComm, TIMEFMT, m_timeFormat);
			LoadParmValueArray(IndicatorComm, TIMESEP, m_timeSeparator);
			LoadParmValueArray(IndicatorComm, SMPRAT, m_sampleRate);
			LoadParmValueArray(IndicatorComm, ADFIR, m_adFir);
			MarkAsDirty();
			return true;
		}
		#endregion api_handling

		#region properties
		public TextList DateFormatList {
			get {
				return m_dateFormatList;
			}
		}

		public TextList DateSeparatorList {
			get {
				return m_dateSeparatorList;
			}
		}

		public TextList TimeFormatList {
			get {
				return m_timeFormatList;
			}
		}

		public TextList TimeSeparatorList {
			get {
				return m_timeSeparatorList;
			}
		}

		public TextList SampleRateList {
			get {
				return m_sampleRateList;
			}
		}

		public TextList adFirList {
			get {
				return m_adFirList;
			}
		}

		/// <summary>
		/// Get maps the stored code to display text. Set maps display text back to a code, and an
		/// empty code means the text is not in the list. The other five setting properties follow
		/// the same pattern.
		/// </summary>
		public string DateFormat
		{
			get
			{
				return m_dateFormatList.GetHumanReadable(m_dateFormat[USRINDEX]);
			}
			set
			{
				String temp = m_dateFormatList.GetMachineReadable(value);
				if (temp.Length > 0) 
				{
					m_dateFormat[USRINDEX] = temp;
					MarkAsDirty();
				} else
				{
					// Rejects text the list does not know, leaving the stored value and the dirty
					// flag unchanged.
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		public string DateSeparator
		{
			get
			{
				return m_dateSeparatorList.GetHumanReadable(m_dateSeparator[USRINDEX]);
			}
			set
			{
				String temp = m_dateSeparatorList.GetMachineReadable(value);
				if (temp.Length > 0)
				{
					m_dateSeparator[USRINDEX] = temp;
					MarkAsDirty();
				} else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		public string TimeFormat
		{
			get
			{
				return m_timeFormatList.GetHumanReadable(m_timeFormat[USRINDEX]);
			}
			set
			{
				String temp = m_timeFormatList.GetMachineReadable(value);
				if (temp.Length > 0) 
				{
					m_timeFormat[USRINDEX] = temp;
					MarkAsDirty();
				} else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		public string TimeSeparator
		{
			get
			{
				return m_timeSeparatorList.GetHumanReadable(m_timeSeparator[USRINDEX]);
			}
			set
			{
				String temp = m_timeSeparatorList.GetMachineReadable(value);
				if (temp.Length > 0) 
				{
					m_timeSeparator[USRINDEX] = temp;
					MarkAsDirty();
				} else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		public string SampleRate
		{
			get
			{
				return m_sampleRateList.GetHumanReadable(m_sampleRate[USRINDEX]);
			}
			set
			{
				String temp = m_sampleRateList.GetMachineReadable(value);
				if (temp.Length > 0)
				{
					m_sampleRate[USRINDEX] = temp;
					MarkAsDirty();
				} else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		public string adFir
		{
			get
			{
				return m_adFirList.GetHumanReadable(m_adFir[USRINDEX]);
			}
			set
			{
				String temp = m_adFirList.GetMachineReadable(value);
				if (temp.Length > 0)
				{
					m_adFir[USRINDEX] = temp;
					MarkAsDirty();
				} else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		#endregion properties
	}
	#endregion GeneralData
}
