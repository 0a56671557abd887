/*
 * Holds one indicator's general settings (date and time format and separators, sample rate, AD FIR
 * choice and a warmup count) as paired default and user values, and moves them between XML factory
 * defaults, a key/value dictionary, a live indicator connection and text output. Each setting is
 * stored in a two-slot array indexed by DefaultIndex and UserIndex. The text-valued settings are
 * kept in machine-readable form and go through a shared TextList when read or written as
 * human-readable text. Create hands out one shared instance until Dispose clears it. Loading from
 * a dictionary leaves the object clean, while reloading defaults, edits and reading from the
 * indicator mark it dirty.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Xml;
using System.Text;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using System.ComponentModel.Design;
using WizardWorks.G2000TextDialog;
using System.Diagnostics;

namespace EVTADOR.Revolution.rev1280.v303.cyleDex
{
    public sealed class GeneralData : IndicatorChildBase, IReloadDefaults, IChildPrint, IDisposable
    {
        #region private member variable and methods

        /// <summary>
        /// Hides the base constant and is handed to the base constructor to pick the General
        /// dataset node from the XML document.
        /// </summary>
        new private const string XPATH = "//Revolution/Indicator/cyleDex/Dataset[@type='General']";
        /// <summary>
        /// These lists are static, so every instance shares them, and each construction rebuilds
        /// all six through LoadLists.
        /// </summary>
        static private TextList m_dateFormatList = null;
        static private TextList m_dateSeparatorList = null;
        static private TextList m_timeFormatList = null;
        static private TextList m_timeSeparatorList = null;
        static private TextList m_sampleRateList = null;
        static private TextList m_adFirList = null;
        const string DATEFMT = "DATEFMT";
        const string DATESEP = "DATESEP";
        const string TIMEFMT = "TIMEFMT";
        const string TIMESEP = "TIMESEP";
        const string SMPRAT = "SMPRAT";
        const string ADFIR = "AD.FIR";
        const string WARMUP = "WARMUP";
        /// <summary>
        /// Each array has one slot for the factory default (DefaultIndex) and one for the current
        /// user value (UserIndex).
        /// </summary>
        string[] m_dateFormat = new string[2];
        string[] m_dateSeparator = new string[2];
        string[] m_timeFormat = new string[2];
        string[] m_timeSeparator = new string[2];
        string[] m_sampleRate = new string[2];
        string[] m_adFir = new string[2];
        int[] m_warmup = new int[2];
        
        /// <summary>
        /// Shared instance returned by Create, cleared again by Dispose.
        /// </summary>
        static GeneralData m_singletonInstance;
        
        private GeneralData(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, XPATH, indicator)
        {
            // Builds the lookup lists the properties and Load depend on; a failure here is only
            // traced, which leaves any list not yet built with its old value or null.
            LoadLists();
        }
        /// <summary>
        /// Returns the existing instance when there is one, ignoring the arguments of this call, so
        /// a different document or indicator takes effect only after Dispose.
        /// </summary>
        static public GeneralData Create(XmlDocument xmlDoc, Indicator indicator)
        {
            if (m_singletonInstance == null)
            {
                m_singletonInstance = new GeneralData(xmlDoc, indicator);
            }
            return m_singletonInstance;
        }

        public void Dispose()
        {
            // Only forgets the shared instance so the next Create builds a new one; the static
            // lists stay until that new constructor replaces them.
            m_singletonInstance = null;
        }
        #endregion
        #region IReloadDefaults members
        /// <summary>
        /// Copies every default slot over its user slot, including warmup, and marks the object
        /// dirty because the user values may have changed.
        /// </summary>
        void IReloadDefaults.ReloadDefaults()
        {
            m_dateFormat[UserIndex] = m_dateFormat[DefaultIndex];
            m_dateSeparator[UserIndex] = m_dateSeparator[DefaultIndex];
            m_timeFormat[UserIndex] = m_timeFormat[DefaultIndex];
            m_timeSeparator[UserIndex] = m_timeSeparator[DefaultIndex];
            m_sampleRate[UserIndex] = m_sampleRate[DefaultIndex];
            m_adFir[UserIndex] = m_adFir[DefaultIndex];
            m_warmup[UserIndex] = m_warmup[DefaultIndex];
            base.MarkAsDirty();
        }
        #endregion
        #region IChildPrint Members

        string IChildPrint.GetPrintData(IPrintController pc)
        {
            // Uses the public properties, so the text settings are printed in human-readable form
            // rather than the stored machine codes.
            StringBuilder s = new StringBuilder(MaxPrintLength);
            s.Append(pc.SectionToken + "General Features\r\n");
            s.Append("Date Format: " + DateFormat + "\r\n");
            s.Append("Date Separator: " + DateSeparator + "\r\n");
            s.Append("Time Format: " + TimeFormat + "\r\n");
            s.Append("Time Separator: " + TimeSeparator + "\r\n");
            s.Append("Sample Rate: " + SampleRate + "\r\n");
            s.Append("AD FIR: " + adFir + "\r\n");
            // Invariant culture keeps the warmup number free of locale-specific formatting.
            s.Append("Warmup: " + Warmup.ToString(CultureInfo.InvariantCulture) + "\r\n");
            s.Append("\r\n");
            return s.ToString();
        }
        #endregion
        #region protected overrides from base class

        protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
        {
            try
            {
                // Fills only the default slots first; the user slots are set from them afterwards
                // by ReloadDefaults.
                m_dateFormat[DefaultIndex] = GetDefaultValue(DATEFMT);
                m_dateSeparator[DefaultIndex] = GetDefaultValue(DATESEP);
                m_timeFormat[DefaultIndex] = GetDefaultValue(TIMEFMT);
                m_timeSeparator[DefaultIndex] = GetDefaultValue(TIMESEP);
                m_sampleRate[DefaultIndex] = GetDefaultValue(SMPRAT);
                m_adFir[DefaultIndex] = GetDefaultValue(ADFIR);
                // A WARMUP default that is not an integer string throws here, so the catch skips
                // the copy to the user slots and the dirty reset, leaving the earlier default
                // slots already written.
                m_warmup[DefaultIndex] = Convert.ToInt32(GetDefaultValue(WARMUP), CultureInfo.InvariantCulture);

                (this as IReloadDefaults).ReloadDefaults();
                // Must follow ReloadDefaults, which marks the object dirty; without it freshly
                // loaded factory values would look like unsaved edits.
                MarkAsNotDirty();
            }
            catch (Exception e)
            {
                // Errors are traced and swallowed, so callers get no signal that defaults are
                // incomplete.
                Trace.WriteLine(e.ToString());
            }
        }
        private void LoadLists()
        {
            try
            {
                // Each list is keyed by the same parameter name used for config keys, defaults and
                // indicator reads.
                m_dateFormatList = CreateTextList(DATEFMT);
                m_dateSeparatorList = CreateTextList(DATESEP);
                m_timeFormatList = CreateTextList(TIMEFMT);
                m_timeSeparatorList = CreateTextList(TIMESEP);
                m_sampleRateList = CreateTextList(SMPRAT);
                m_adFirList = CreateTextList(ADFIR);
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
            }
        }
        /// <summary>
        /// General data has no child objects, so nothing is created here.
        /// </summary>
        protected override void CreateMyChildren(XmlDocument xmlDoc)
        {
        }
        protected internal override string ObjectName() { return "General Data"; }
        /// <summary>
        /// Writes the raw machine-readable user values, one KEY=value line each ending in CRLF, not
        /// the human-readable text that printing shows.
        /// </summary>
        protected internal override string GetConfigData(bool savingToFile)
        {
            StringBuilder s = new StringBuilder(MaxDataLength);
            s.Append("DATEFMT=" + m_dateFormat[UserIndex] + "\r\n");
            s.Append("DATESEP=" + m_dateSeparator[UserIndex] + "\r\n");
            s.Append("TIMEFMT=" + m_timeFormat[UserIndex] + "\r\n");
            s.Append("TIMESEP=" + m_timeSeparator[UserIndex] + "\r\n");
            s.Append("SMPRAT=" + m_sampleRate[UserIndex] + "\r\n");

            // do a special case here
            if (savingToFile)
            {
                s.Append("AD.FIR=" + m_adFir[UserIndex] + "\r\n");
            }
            else
            {
                s.Append(ADFIR + m_adFir[UserIndex] + "\r\n");
            }

            // Invariant culture keeps the integer readable by the matching Load regardless of
            // locale.
            s.Append("WARMUP=" + m_warmup[UserIndex].ToString(CultureInfo.InvariantCulture) + "\r\n");
            return s.ToString();
        }

        /// <summary>
        /// A null dictionary changes nothing and returns false; otherwise every setting is handed
        /// to LoadParmValueArray with its list, and the object is left clean and true is returned.
        /// </summary>
        public override bool Load(Dictionary<string, string> dicConfig)
        {
            bool validData = false;
            if (dicConfig != null)
            {
                LoadParmValueArray(dicConfig, m_dateFormatList, DATEFMT, m_dateFormat);
                LoadParmValueArray(dicConfig, m_dateSeparatorList, DATESEP, m_dateSeparator);
                LoadParmValueArray(dicConfig, m_timeFormatList, TIMEFMT, m_timeFormat);
                LoadParmValueArray(dicConfig, m_timeSeparatorList, TIMESEP, m_timeSeparator);
                LoadParmValueArray(dicConfig, m_sampleRateList, SMPRAT, m_sampleRate);
                LoadParmValueArray(dicConfig, m_adFirList, ADFIR, m_adFir);
                // Warmup is numeric, so no TextList is passed for it.
                LoadParmValueArray(dicConfig, null, WARMUP, m_warmup);
                MarkAsNotDirty();
                validData = true;
            }
            return validData;
        }

        /// <summary>
        /// Reads every setting from the indicator connection and always reports success; the result
        /// is marked dirty, unlike Load, so it counts as an unsaved change.
        /// </summary>
        public override bool GetFromIndicator(IIndicatorComm indicatorComm)
        {
            LoadParmValueArray(indicatorComm, DATEFMT, m_dateFormat);
            LoadParmValueArray(indicatorComm, DATESEP, m_dateSeparator);
            LoadParmValueArray(indicatorComm, TIMEFMT, m_timeFormat);
            LoadParmValueArray(indicatorComm, TIMESEP, m_timeSeparator);
            LoadParmValueArray(indicatorComm, SMPRAT, m_sampleRate);
            LoadParmValueArray(indicatorComm, ADFIR, m_adFir);
            LoadParmValueArray(indicatorComm, WARMUP, m_warmup);
            base.MarkAsDirty();
            return true;
        }
        #endregion
        #region public properties
        public TextList DateFormatList { get { return m_dateFormatList; } }
        public TextList DateSeparatorList { get { return m_dateSeparatorList; } }
        public TextList TimeFormatList { get { return m_timeFormatList; } }
        public TextList TimeSeparatorList { get { return m_timeSeparatorList; } }
        public TextList SampleRateList { get { return m_sampleRateList; } }
        public TextList adFirList { get { return m_adFirList; } }

        public string DateFormat
        {
            // Translates the stored machine code back to its display text through the shared list.
            get { return m_dateFormatList.GetHumanReadable(m_dateFormat[UserIndex]); }
            set
            {
                // An empty result from the list means the display text was not found, and the
                // setter throws instead of storing it.
                string machineReadable = m_dateFormatList.GetMachineReadable(value);
                if (machineReadable.Length > 0)
                {
                    m_dateFormat[UserIndex] = machineReadable;
                    MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }
        /// <summary>
        /// Same translate-or-throw pattern as DateFormat, using the date separator list.
        /// </summary>
        public string DateSeparator
        {
            get { return m_dateSeparatorList.GetHumanReadable(m_dateSeparator[UserIndex]); }
            set
            {
                string machineReadable = m_dateSeparatorList.GetMachineReadable(value);
                if (machineReadable.Length > 0)
                {
                    m_dateSeparator[UserIndex] = machineReadable;
                    MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }
        /// <summary>
        /// Same translate-or-throw pattern, using the time format list.
        /// </summary>
        public string TimeFormat
        {
            get { return m_timeFormatList.GetHumanReadable(m_timeFormat[UserIndex]); }
            set
            {
                string machineReadable = m_timeFormatList.GetMachineReadable(value);
                if (machineReadable.Length > 0)
                {
                    m_timeFormat[UserIndex] = machineReadable;
                    MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }
        /// <summary>
        /// Same translate-or-throw pattern, using the time separator list.
        /// </summary>
        public string TimeSeparator
        {
            get { return m_timeSeparatorList.GetHumanReadable(m_timeSeparator[UserIndex]); }
            set
            {
                string machineReadable = m_timeSeparatorList.GetMachineReadable(value);
                if (machineReadable.Length > 0)
                {
                    m_timeSeparator[UserIndex] = machineReadable;
                    MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }
        /// <summary>
        /// Same translate-or-throw pattern, using the sample rate list.
        /// </summary>
        public string SampleRate
        {
            get { return m_sampleRateList.GetHumanReadable(m_sampleRate[UserIndex]); }
            set
            {
                string machineReadable = m_sampleRateList.GetMachineReadable(value);
                if (machineReadable.Length > 0)
                {
                    m_sampleRate[UserIndex] = machineReadable;
                    MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }
        /// <summary>
        /// Same translate-or-throw pattern, using the AD FIR list; the stored code is written under
        /// the AD.FIR key.
        /// </summary>
        public string adFir
        {
            get { return m_adFirList.GetHumanReadable(m_adFir[UserIndex]); }
            set
            {
                string machineReadable = m_adFirList.GetMachineReadable(value);
                if (machineReadable.Length > 0)
                {
                    m_adFir[UserIndex] = machineReadable;
                    MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }
        /// <summary>
        /// Unlike the text settings, warmup is stored and returned as a plain integer with no list
        /// translation.
        /// </summary>
        public int Warmup
        {
            get { return m_warmup[UserIndex]; }
            set
            {
                // Accepts 0 through 10 inclusive: 10 is stored and marks the object dirty, while
                // 11 or -1 throws and leaves the old value.
                if (value >= 0 && value <= 10)
                {
                    m_warmup[UserIndex] = value;
                    MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }
        #endregion
    }
}
