/*
 * Holds the diagnostic settings of one scale: drift, noise, unbalance and ZREF detection, plus
 * overload and underload limits. Every setting lives in a two-slot array. One slot, addressed by
 * UserIndex, holds the value being edited; the other, addressed by DefaultIndex, holds the factory
 * default. Values come in from the XML defaults, from a key=value dictionary through Load, or from
 * the device through GetFromIndicator. They go out as config lines through GetConfigData or as a
 * report through GetPrintData. Each key gets a per-scale prefix such as "SC1.", and the on/off
 * settings are stored in machine-readable form and translated through TextLists that all instances
 * share.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev1280.v308.cyleDex
{
    /// <summary>
    /// Setters validate the value and mark the object dirty. Load and LoadFactoryDefaults clear the
    /// dirty flag, while ReloadDefaults and GetFromIndicator set it.
    /// </summary>
    public class Diagnostic : IndicatorChildBase, IReloadDefaults, IChildPrint
    {
        #region Constructors
        /// <summary>
        /// diagnosticNumber is the zero-based scale index. It feeds BuildCommandHeader, which adds
        /// one, so scale 0 reads and writes keys beginning "SC1.".
        /// </summary>
        public Diagnostic(int diagnosticNumber, XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, "//Revolution/Indicator/cyleDex/Dataset[@type='Diagnostics']", indicator)
        {
            this.DiagnosticScaleNumber = diagnosticNumber;

            // The TextLists are static, so only the first instance whose LoadLists succeeds builds
            // them. If LoadLists throws, the flag stays false and the next constructor tries
            // again.
            if (false == m_haveLoadedLists)
            {
                LoadLists();
            }
        }
        #endregion Constructors
        #region Private Constants
        private const string XPATH = "//Revolution/Indicator/cyleDex/Dataset[@type='Diagnostics']";
        /// <summary>
        /// Range bounds are inclusive: a setter accepts a value equal to its MIN or MAX and throws
        /// only when the value lies outside. For example, DriftTime accepts 1 and 300 but rejects 0
        /// and 301.
        /// </summary>
        private const double MIN_DRIFT_RANGE = 0;
        private const double MAX_DRIFT_RANGE = 100;
        private const double MIN_DRIFT_THRESHOLD = 0;
        private const double MAX_DRIFT_THRESHOLD = 100;
        private const int MIN_DRIFT_TIME = 1;
        private const int MAX_DRIFT_TIME = 300;
        private const double MIN_OVERLOAD = -100;
        private const double MAX_OVERLOAD = 100;
        private const double MIN_UNBAL_RANGE = -100;
        private const double MAX_UNBAL_RANGE = 100;
        private const double MIN_UNBAL_THRESHOLD = 0;
        private const double MAX_UNBAL_THRESHOLD = 50;
        private const double MIN_UNDERLOAD = -100;
        private const double MAX_UNDERLOAD = 100;
        private const double MIN_ZREF_RANGE = 0;
        private const double MAX_ZREF_RANGE = 100;
        private const int MIN_ZREF_TIME = 1;
        private const int MAX_ZREF_TIME = 60;
        private const double MIN_ZREF_THRESHOLD = -100;
        private const double MAX_ZREF_THRESHOLD = 100;
        /// <summary>
        /// These are the bare parameter names. Config and device keys get the per-scale header
        /// prepended, but GetDefaultValue and the TextList lookups use the bare name, so every
        /// scale shares one set of defaults and one set of choice lists.
        /// </summary>
        private const string DRIFTENABLE = "DIA.DRIFT";
        private const string DRIFTRANGE = "DIA.DRIFT.RANGE";
        private const string DRIFTTHRESH = "DIA.DRIFT.THRESH";
        private const string DRIFTTIME = "DIA.DRIFT.TIME";
        private const string EMULATE = "DIA.EMULATE";
        private const string NOISEENABLE = "DIA.NOISE";
        private const string OVERLOAD = "DIA.OVERLOAD";
        private const string UNBALENABLE = "DIA.UNBAL";
        private const string UNBALRANGE = "DIA.UNBAL.RANGE";
        private const string UNBALTHRESH = "DIA.UNBAL.THRESH";
        private const string UNDERLOAD = "DIA.UNDERLOAD";
        private const string ZREFENABLE = "DIA.ZREF";
        private const string ZREFRANGE = "DIA.ZREF.RANGE";
        private const string ZREFTIME = "DIA.ZREF.TIME";
        private const string ZREFTHRESH = "DIA.ZREF.THRESH";
        #endregion Private Constants
        #region Public Properties
        /// <summary>
        /// Zero-based; it is displayed and sent as one higher.
        /// </summary>
        public int DiagnosticScaleNumber { get; }

        /// <summary>
        /// Exposes the shared choice list so callers can offer the valid human-readable drift
        /// options. Every Diagnostic returns the same instance.
        /// </summary>
        public TextList DriftList
        {
            get
            {
                return m_driftEnableList;
            }
        }

        public TextList EmulateList
        {
            get
            {
                return m_emulateList;
            }
        }

        public TextList UnbalEnableList
        {
            get
            {
                return m_unbalEnableList;
            }
        }

        public TextList NoiseEnableList
        {
            get
            {
                return m_noiseEnableList;
            }
        }

        public TextList ZrefEnableList
        {
            get
            {
                return m_zrefEnableList;
            }
        }

        /// <summary>
        /// The stored value is machine-readable. The getter translates the user slot into its
        /// human-readable form through the shared list.
        /// </summary>
        public string DriftEnable
        {
            get
            {
                return m_driftEnableList.GetHumanReadable(m_driftEnable[UserIndex]);
            }
            set
            {
                // The setter treats an empty translation as an unknown choice: it stores nothing,
                // leaves the dirty flag alone and throws.
                string strValue = m_driftEnableList.GetMachineReadable(value);
                if (strValue.Length > 0)
                {
                    m_driftEnable[UserIndex] = strValue;
                    MarkAsDirty();
                    return;
                }
                throw new ArgumentOutOfRangeException("Value out of range");
            }
        }

        /// <summary>
        /// Edits only the user slot, leaving the default slot for ReloadDefaults to copy back.
        /// </summary>
        public double DriftRange
        {
            get
            {
                return m_driftRange[UserIndex];
            }
            set
            {
                // Out-of-range input throws before the store, so a rejected value leaves the
                // previous setting and the dirty flag untouched.
                if (value < MIN_DRIFT_RANGE || value > MAX_DRIFT_RANGE)
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
                m_driftRange[UserIndex] = value;
                MarkAsDirty();
            }
        }

        public double DriftThreshold
        {
            get
            {
                return m_driftThreshold[UserIndex];
            }
            set
            {
                if (value < MIN_DRIFT_THRESHOLD || value > MAX_DRIFT_THRESHOLD)
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
                m_driftThreshold[UserIndex] = value;
                MarkAsDirty();
            }
        }

        /// <summary>
        /// Whole-number setting, checked against 1 to 300 inclusive.
        /// </summary>
        public int DriftTime
        {
            get
            {
                return m_driftTime[UserIndex];
            }
            set
            {
                if (value < MIN_DRIFT_TIME || value > MAX_DRIFT_TIME)
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
                m_driftTime[UserIndex] = value;
                MarkAsDirty();
            }
        }

        public string NoiseEnable
        {
            get
            {
                return m_noiseEnableList.GetHumanReadable(m_noiseEnable[UserIndex]);
            }
            set
            {
                string strValue = m_noiseEnableList.GetMachineReadable(value);
                if (strValue.Length > 0)
                {
                    m_noiseEnable[UserIndex] = strValue;
                    MarkAsDirty();
                    return;
                }
                throw new ArgumentOutOfRangeException("Value out of range");
            }
        }

        /// <summary>
        /// Overload and Underload both accept -100 to 100, so negative limits are allowed, unlike
        /// the drift and ZREF ranges, which start at 0.
        /// </summary>
        public double Overload
        {
            get
            {
                return m_overload[UserIndex];
            }
            set
            {
                if (value < MIN_OVERLOAD || value > MAX_OVERLOAD)
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
                m_overload[UserIndex] = value;
                MarkAsDirty();
            }
        }

        public string UnbalEnable
        {
            get
            {
                return m_unbalEnableList.GetHumanReadable(m_unbalEnable[UserIndex]);
            }
            set
            {
                string strValue = m_unbalEnableList.GetMachineReadable(value);
                if (strValue.Length > 0)
                {
                    m_unbalEnable[UserIndex] = strValue;
                    MarkAsDirty();
                    return;
                }
                throw new ArgumentOutOfRangeException("Value out of range");
            }
        }

        public double UnbalRange
        {
            get
            {
                return m_unbalRange[UserIndex];
            }
            set
            {
                if (value < MIN_UNBAL_RANGE || value > MAX_UNBAL_RANGE)
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
                m_unbalRange[UserIndex] = value;
                MarkAsDirty();
            }
        }

        public double UnbalThreshold
        {
            get
            {
                return m_unbalThreshold[UserIndex];
            }
            set
            {
                // The unbalance threshold has a ceiling of 50, lower than the other thresholds.
                if (value < MIN_UNBAL_THRESHOLD || value > MAX_UNBAL_THRESHOLD)
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
                m_unbalThreshold[UserIndex] = value;
                MarkAsDirty();
            }
        }

        public double Underload
        {
            get
            {
                return m_underload[UserIndex];
            }
            set
            {
                if (value < MIN_UNDERLOAD || value > MAX_UNDERLOAD)
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
                m_underload[UserIndex] = value;
                MarkAsDirty();
            }
        }

        public string ZrefEnable
        {
            get
            {
                return m_zrefEnableList.GetHumanReadable(m_zrefEnable[UserIndex]);
            }
            set
            {
                string strValue = m_zrefEnableList.GetMachineReadable(value);
                if (strValue.Length > 0)
                {
                    m_zrefEnable[UserIndex] = strValue;
                    MarkAsDirty();
                    return;
                }
                throw new ArgumentOutOfRangeException("Value out of range");
            }
        }

        public double ZrefRange
        {
            get
            {
                return m_zrefRange[UserIndex];
            }
            set
            {
                if (value < MIN_ZREF_RANGE || value > MAX_ZREF_RANGE)
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
                m_zrefRange[UserIndex] = value;
                MarkAsDirty();
            }
        }

        public int ZrefTime
        {
            get
            {
                return m_zrefTime[UserIndex];
            }
            set
            {
                if (value < MIN_ZREF_TIME || value > MAX_ZREF_TIME)
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
                m_zrefTime[UserIndex] = value;
                MarkAsDirty();
            }
        }

        public double ZrefThreshold
        {
            get
            {
                return m_zrefThreshold[UserIndex];
            }
            set
            {
                // Unlike the ZREF range, the ZREF threshold may be negative, down to -100.
                if (value < MIN_ZREF_THRESHOLD || value > MAX_ZREF_THRESHOLD)
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
                m_zrefThreshold[UserIndex] = value;
                MarkAsDirty();
            }
        }
        #endregion Public Properties
        #region Public Methods
        /// <summary>
        /// Builds the human-readable report for one scale. Enable settings appear in their
        /// human-readable form. Numbers use default ToString formatting, so their decimal separator
        /// follows the current culture, unlike GetConfigData. MaxDataLength is only the starting
        /// capacity of the builder.
        /// </summary>
        public string GetPrintData(IPrintController pc)
        {
            StringBuilder strData = new StringBuilder(MaxDataLength);
            strData.Append("\r\n");
            // The heading shows the scale one-based, so DiagnosticScaleNumber 0 prints as "Scale
            // #1", preceded by the controller's element token.
            strData.Append(pc.ElementToken + "Scale #" + (DiagnosticScaleNumber + 1));
            strData.Append("\r\n");
            strData.Append("Drift: " + DriftEnable + "\r\n");
            strData.Append("Drift Range: " + DriftRange + "\r\n");
            strData.Append("Drift Threshold: " + DriftThreshold + "\r\n");
            strData.Append("Drift Time: " + DriftTime + "\r\n");
            strData.Append("Noise: " + NoiseEnable + "\r\n");
            strData.Append("Unbal: " + UnbalEnable + "\r\n");
            strData.Append("Unbal Range: " + UnbalRange + "\r\n");
            strData.Append("Unbal Threshold: " + UnbalThreshold + "\r\n");
            strData.Append("ZREF: " + ZrefEnable + "\r\n");
            strData.Append("ZREF Range: " + ZrefRange + "\r\n");
            strData.Append("ZREF Time: " + ZrefTime + "\r\n");
            strData.Append("ZREF Threshold: " + ZrefThreshold + "\r\n");
            strData.Append("Overload: " + Overload + "\r\n");
            strData.Append("Underload: " + Underload + "\r\n");
            return strData.ToString();
        }

        /// <summary>
        /// Copies every default slot into its user slot, undoing all edits for this scale. It marks
        /// the object dirty because the user values may now differ from what was last loaded.
        /// </summary>
        public void ReloadDefaults()
        {
            m_driftEnable[UserIndex] = m_driftEnable[DefaultIndex];
            m_driftRange[UserIndex] = m_driftRange[DefaultIndex];
            m_driftThreshold[UserIndex] = m_driftThreshold[DefaultIndex];
            m_driftTime[UserIndex] = m_driftTime[DefaultIndex];
            m_noiseEnable[UserIndex] = m_noiseEnable[DefaultIndex];
            m_overload[UserIndex] = m_overload[DefaultIndex];
            m_unbalEnable[UserIndex] = m_unbalEnable[DefaultIndex];
            m_unbalRange[UserIndex] = m_unbalRange[DefaultIndex];
            m_unbalThreshold[UserIndex] = m_unbalThreshold[DefaultIndex];
            m_underload[UserIndex] = m_underload[DefaultIndex];
            m_zrefEnable[UserIndex] = m_zrefEnable[DefaultIndex];
            m_zrefRange[UserIndex] = m_zrefRange[DefaultIndex];
            m_zrefTime[UserIndex] = m_zrefTime[DefaultIndex];
            m_zrefThreshold[UserIndex] = m_zrefThreshold[DefaultIndex];
            MarkAsDirty();
        }
        #endregion Public Methods
        #region Public Overrides
        /// <summary>
        /// Reads this scale's keys from a parsed configuration dictionary. A null dictionary
        /// returns false and leaves every value unchanged.
        /// </summary>
        public override bool Load(Dictionary<string, string> dicConfig)
        {
            bool rtnValue = false;
            if (null != dicConfig)
            {
                // Keys are the header plus the name, so scale 1 looks up "SC2.DIA.DRIFT". The
                // enable settings pass their shared TextList, while the numeric settings pass
                // null.
                LoadParmValueArray(dicConfig, m_driftEnableList, BuildCommandHeader() + DRIFTENABLE, m_driftEnable);
                LoadParmValueArray(dicConfig, m_noiseEnableList, BuildCommandHeader() + NOISEENABLE, m_noiseEnable);
                LoadParmValueArray(dicConfig, m_unbalEnableList, BuildCommandHeader() + UNBALENABLE, m_unbalEnable);
                LoadParmValueArray(dicConfig, m_zrefEnableList, BuildCommandHeader() + ZREFENABLE, m_zrefEnable);
                LoadParmValueArray(dicConfig, null, BuildCommandHeader() + DRIFTRANGE, m_driftRange);
                LoadParmValueArray(dicConfig, null, BuildCommandHeader() + DRIFTTHRESH, m_driftThreshold);
                LoadParmValueArray(dicConfig, null, BuildCommandHeader() + DRIFTTIME, m_driftTime);
                LoadParmValueArray(dicConfig, null, BuildCommandHeader() + OVERLOAD, m_overload);
                LoadParmValueArray(dicConfig, null, BuildCommandHeader() + UNBALRANGE, m_unbalRange);
                LoadParmValueArray(dicConfig, null, BuildCommandHeader() + UNBALTHRESH, m_unbalThreshold);
                LoadParmValueArray(dicConfig, null, BuildCommandHeader() + UNDERLOAD, m_underload);
                LoadParmValueArray(dicConfig, null, BuildCommandHeader() + ZREFRANGE, m_zrefRange);
                LoadParmValueArray(dicConfig, null, BuildCommandHeader() + ZREFTIME, m_zrefTime);
                LoadParmValueArray(dicConfig, null, BuildCommandHeader() + ZREFTHRESH, m_zrefThreshold);
                // The values now match the configuration source, so the object is clean. Any later
                // setter call marks it dirty again.
                MarkAsNotDirty();
                rtnValue = true;
            }
            return rtnValue;
        }

        /// <summary>
        /// Reads each of the fourteen settings from the device, using the same header-prefixed keys
        /// that GetConfigData writes.
        /// </summary>
        public override bool GetFromIndicator(IIndicatorComm indicatorComm)
        {
            // The result is true whatever the individual reads do, because nothing below changes
            // it.
            bool rtnValue = true;
            LoadParmValueArray(indicatorComm, BuildCommandHeader() + DRIFTENABLE, m_driftEnable);
            LoadParmValueArray(indicatorComm, BuildCommandHeader() + DRIFTRANGE, m_driftRange);
            LoadParmValueArray(indicatorComm, BuildCommandHeader() + DRIFTTHRESH, m_driftThreshold);
            LoadParmValueArray(indicatorComm, BuildCommandHeader() + DRIFTTIME, m_driftTime);
            LoadParmValueArray(indicatorComm, BuildCommandHeader() + NOISEENABLE, m_noiseEnable);
            LoadParmValueArray(indicatorComm, BuildCommandHeader() + OVERLOAD, m_overload);
            LoadParmValueArray(indicatorComm, BuildCommandHeader() + UNBALENABLE, m_unbalEnable);
            LoadParmValueArray(indicatorComm, BuildCommandHeader() + UNBALRANGE, m_unbalRange);
            LoadParmValueArray(indicatorComm, BuildCommandHeader() + UNBALTHRESH, m_unbalThreshold);
            LoadParmValueArray(indicatorComm, BuildCommandHeader() + UNDERLOAD, m_underload);
            LoadParmValueArray(indicatorComm, BuildCommandHeader() + ZREFENABLE, m_zrefEnable);
            LoadParmValueArray(indicatorComm, BuildCommandHeader() + ZREFRANGE, m_zrefRange);
            LoadParmValueArray(indicatorComm, BuildCommandHeader() + ZREFTIME, m_zrefTime);
            LoadParmValueArray(indicatorComm, BuildCommandHeader() + ZREFTHRESH, m_zrefThreshold);
            // Unlike Load, this marks the object dirty, so settings read from the device count as
            // unsaved changes.
            MarkAsDirty();
            return rtnValue;
        }
        #endregion Public Overrides
        #region Protected Methods
        /// <summary>
        /// Empty: a scale has no child objects of its own.
        /// </summary>
        protected override void CreateMyChildren(XmlDocument xmlDoc)
        {
        }
        #endregion Protected Methods
        #region Internal Methods
        /// <summary>
        /// Emits one "SCn.NAME=value" line per setting. For example, scale 0 with a drift range of
        /// 2.5 produces "SC1.DIA.DRIFT.RANGE=2.5".
        /// </summary>
        internal protected override string GetConfigData(bool savingToFile)
        {
            StringBuilder strConfig = new StringBuilder(MaxDataLength);
            // Enable settings are written in their stored machine-readable form, the form the
            // setters obtain from GetMachineReadable.
            strConfig.Append(BuildCommandHeader() + DRIFTENABLE + "=" + m_driftEnable[UserIndex] + "\r\n");
            // Doubles are formatted with the invariant culture, so the decimal separator is always
            // a period whatever the locale. This matches the invariant-culture parsing in
            // LoadFactoryDefaults.
            strConfig.Append(BuildCommandHeader() + DRIFTRANGE + "=" + m_driftRange[UserIndex].ToString(System.Globalization.CultureInfo.InvariantCulture) + "\r\n");
            strConfig.Append(BuildCommandHeader() + DRIFTTHRESH + "=" + m_driftThreshold[UserIndex].ToString(System.Globalization.CultureInfo.InvariantCulture) + "\r\n");
            strConfig.Append(BuildCommandHeader() + DRIFTTIME + "=" + m_driftTime[UserIndex] + "\r\n");
            strConfig.Append(BuildCommandHeader() + NOISEENABLE + "=" + m_noiseEnable[UserIndex] + "\r\n");
            strConfig.Append(BuildCommandHeader() + OVERLOAD + "=" + m_overload[UserIndex].ToString(System.Globalization.CultureInfo.InvariantCulture) + "\r\n");
            strConfig.Append(BuildCommandHeader() + UNBALENABLE + "=" + m_unbalEnable[UserIndex] + "\r\n");
            strConfig.Append(BuildCommandHeader() + UNBALRANGE + "=" + m_unbalRange[UserIndex].ToString(System.Globalization.CultureInfo.InvariantCulture) + "\r\n");
            strConfig.Append(BuildCommandHeader() + UNBALTHRESH + "=" + m_unbalThreshold[UserIndex].ToString(System.Globalization.CultureInfo.InvariantCulture) + "\r\n");
            strConfig.Append(BuildCommandHeader() + UNDERLOAD + "=" + m_underload[UserIndex].ToString(System.Globalization.CultureInfo.InvariantCulture) + "\r\n");
            strConfig.Append(BuildCommandHeader() + ZREFENABLE + "=" + m_zrefEnable[UserIndex] + "\r\n");
            strConfig.Append(BuildCommandHeader() + ZREFRANGE + "=" + m_zrefRange[UserIndex].ToString(System.Globalization.CultureInfo.InvariantCulture) + "\r\n");
            strConfig.Append(BuildCommandHeader() + ZREFTIME + "=" + m_zrefTime[UserIndex] + "\r\n");
            strConfig.Append(BuildCommandHeader() + ZREFTHRESH + "=" + m_zrefThreshold[UserIndex].ToString(System.Globalization.CultureInfo.InvariantCulture) + "\r\n");
            return strConfig.ToString();
        }

        /// <summary>
        /// Fills the default slot of every setting from the XML defaults, then copies them into the
        /// user slots.
        /// </summary>
        protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
        {
            try
            {
                m_driftEnable[DefaultIndex] = GetDefaultValue(DRIFTENABLE);
                // Parsing uses the invariant culture, so default values must use a period as the
                // decimal separator regardless of the machine's locale.
                m_driftRange[DefaultIndex] = Double.Parse(GetDefaultValue(DRIFTRANGE), System.Globalization.CultureInfo.InvariantCulture);
                m_driftThreshold[DefaultIndex] = Double.Parse(GetDefaultValue(DRIFTTHRESH), System.Globalization.CultureInfo.InvariantCulture);
                m_driftTime[DefaultIndex] = Int32.Parse(GetDefaultValue(DRIFTTIME), System.Globalization.CultureInfo.InvariantCulture);
                m_noiseEnable[DefaultIndex] = GetDefaultValue(NOISEENABLE);
                m_overload[DefaultIndex] = Double.Parse(GetDefaultValue(OVERLOAD), System.Globalization.CultureInfo.InvariantCulture);
                m_unbalEnable[DefaultIndex] = GetDefaultValue(UNBALENABLE);
                m_unbalRange[DefaultIndex] = Double.Parse(GetDefaultValue(UNBALRANGE), System.Globalization.CultureInfo.InvariantCulture);
                m_unbalThreshold[DefaultIndex] = Double.Parse(GetDefaultValue(UNBALTHRESH), System.Globalization.CultureInfo.InvariantCulture);
                m_underload[DefaultIndex] = Double.Parse(GetDefaultValue(UNDERLOAD), System.Globalization.CultureInfo.InvariantCulture);
                m_zrefEnable[DefaultIndex] = GetDefaultValue(ZREFENABLE);
                m_zrefRange[DefaultIndex] = Double.Parse(GetDefaultValue(ZREFRANGE), System.Globalization.CultureInfo.InvariantCulture);
                m_zrefTime[DefaultIndex] = Int32.Parse(GetDefaultValue(ZREFTIME), System.Globalization.CultureInfo.InvariantCulture);
                m_zrefThreshold[DefaultIndex] = Double.Parse(GetDefaultValue(ZREFTHRESH), System.Globalization.CultureInfo.InvariantCulture);
                // ReloadDefaults marks the object dirty, so MarkAsNotDirty must come after it.
                // Swapping the two would leave a freshly initialised object reporting unsaved
                // changes.
                ReloadDefaults();
                MarkAsNotDirty();
            }
            catch (Exception ex)
            {
                // A missing or unparsable default stops the sequence at that field. That field and
                // all later ones keep whatever they held, ReloadDefaults is skipped and the dirty
                // flag stays as it was; the error is only traced.
                Trace.WriteLine(ex.ToString());
            }
        }
        #endregion Internal Methods
        #region Private Methods
        /// <summary>
        /// Builds the five shared choice lists. Each one pairs the human-readable and
        /// machine-readable values held in the XML for one setting.
        /// </summary>
        void LoadLists()
        {
            try
            {
                m_driftEnableList = new TextList(GetHumanReadableValue(DRIFTENABLE), GetMachineReadableValue(DRIFTENABLE));
                m_emulateList = new TextList(GetHumanReadableValue(EMULATE), GetMachineReadableValue(EMULATE));
                m_noiseEnableList = new TextList(GetHumanReadableValue(NOISEENABLE), GetMachineReadableValue(NOISEENABLE));
                m_unbalEnableList = new TextList(GetHumanReadableValue(UNBALENABLE), GetMachineReadableValue(UNBALENABLE));
                m_zrefEnableList = new TextList(GetHumanReadableValue(ZREFENABLE), GetMachineReadableValue(ZREFENABLE));
                // Set last, only after all five lists are built, so a failure partway leaves it
                // false and a later constructor rebuilds them all.
                m_haveLoadedLists = true;
            }
            catch (Exception ex)
            {
                // A failure is only traced. The lists built before the failure stay assigned, and
                // the flag stays false.
                Trace.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Key prefix for this scale: "SC", then the one-based number, then a dot. For example,
        /// scale 2 gives "SC3.".
        /// </summary>
        private string BuildCommandHeader()
        {
            return "SC" + (DiagnosticScaleNumber + 1) + ".";
        }
        #endregion Private Methods
        #region Private Fields
        /// <summary>
        /// Static, so one set of lists serves every Diagnostic instance.
        /// </summary>
        private static TextList m_driftEnableList;
        private static TextList m_emulateList;
        private static TextList m_noiseEnableList;
        private static TextList m_unbalEnableList;
        private static TextList m_zrefEnableList;
        /// <summary>
        /// Static alongside the lists, so it records whether any instance has already built them.
        /// </summary>
        private static bool m_haveLoadedLists;
        /// <summary>
        /// Each setting is a two-slot array: UserIndex selects the edited value and DefaultIndex
        /// the factory default.
        /// </summary>
        private readonly string[] m_driftEnable = new string[2];
        private readonly double[] m_driftRange = new double[2];
        private readonly double[] m_driftThreshold = new double[2];
        private readonly int[] m_driftTime = new int[2];
        private readonly string[] m_noiseEnable = new string[2];
        private readonly double[] m_overload = new double[2];
        private readonly string[] m_unbalEnable = new string[2];
        private readonly double[] m_unbalRange = new double[2];
        private readonly double[] m_unbalThreshold = new double[2];
        private readonly double[] m_underload = new double[2];
        private readonly string[] m_zrefEnable = new string[2];
        private readonly double[] m_zrefRange = new double[2];
        private readonly double[] m_zrefThreshold = new double[2];
        private readonly int[] m_zrefTime = new int[2];
        #endregion Private Fields
    }
}
