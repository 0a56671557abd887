/*
 * Holds one indicator's scale settings. Each setting sits in a two-slot array with a factory
 * default at DEFINDEX and a working value at USRINDEX, and a CalibrationData child that loads,
 * resets, dirty checks, export and print all pass on to. LoadFactoryDefaults reads defaults from
 * the XML, and ReloadDefaults copies them into the working slot. Load and GetFromIndicator fill
 * the arrays from a config dictionary or the indicator link. Properties validate and write only
 * the working slot, translating list settings between human-readable text and stored codes through
 * static TextLists built at construction. GetConfigData emits CRLF-separated KEY=value lines,
 * GetPrintData a readable report, and Create hands out a single instance until Dispose clears it.
 */
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Globalization;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev420.v313
{
    /// <summary>
    /// Manages the data for the indicator's scale settings.
    /// </summary>
    public sealed class ScalesData : IndicatorChildBase, IReloadDefaults, IChildPrint, IDisposable
    {
        /// <summary>
        /// Shared by every instance and rebuilt from the human-readable and machine-readable lists
        /// each time LoadLists runs, which the constructor does; before the first construction they
        /// are null. Property setters and getters translate through them, and several settings
        /// share one list, as LoadLists shows.
        /// </summary>
        static TextList m_OverloadValues;
        static TextList m_TareFunctions;
        static TextList m_DigitalFilters;
        static TextList m_DFSensitivities;
        static TextList m_DFThresholds;
        static TextList m_DecimalPoints;
        static TextList m_DisplayDivisions;
        static TextList m_Units;
        static TextList m_SampleRates;
        static TextList m_DisplayRates;

        /// <summary>
        /// Key to access the calibration data within this scale
        /// </summary>
        CalibrationData m_myCalibrationData;

        /// <summary>
        /// Set by the first Create and cleared by Dispose; while it is set, Create returns it
        /// whatever arguments it is given.
        /// </summary>
        static ScalesData m_singletonInstance;//access to this class is restricted as singleton
        /// <summary>
        /// Passed to the base constructor; it selects the Dataset element whose type attribute is
        /// Scale.
        /// </summary>
        const string XPATH = "//Revolution/Indicator/Dataset[@type='Scale']";

        #region Constants for accessing this dataset and its children

        /// <summary>
        /// Number of digits GetFormattedSecondaryMultiplier keeps; with 6, a multiplier of
        /// 123.456789 becomes "123.456".
        /// </summary>
        const int MAX_MULT_DIGITS = 6;
        /// <summary>
        /// Keys used for default lookups, list lookups, config dictionaries and indicator reads.
        /// GetConfigData writes the same key names as literal strings, so renaming a constant here
        /// does not change the exported keys.
        /// </summary>
        const string GRADS = "GRADS";
        const string MOTBAND = "MOTBAND";
        const string OVRLOAD = "OVRLOAD";
        const string ZRANGE = "ZRANGE";
        const string ZTRKBND = "ZTRKBND";
        const string TAREFN = "TAREFN";
        const string DIGFLTR1 = "DIGFLTR1";
        const string DIGFLTR2 = "DIGFLTR2";
        const string DIGFLTR3 = "DIGFLTR3";
        const string DFSENS = "DFSENS";
        const string DFTHRH = "DFTHRH";
        const string PRI_DECPNT = "PRI.DECPNT";
        const string PRI_DSPDIV = "PRI.DSPDIV";
        const string PRI_UNITS = "PRI.UNITS";
        const string SEC_DECPNT = "SEC.DECPNT";
        const string SEC_DSPDIV = "SEC.DSPDIV";
        const string SEC_UNITS = "SEC.UNITS";
        const string SEC_MULT = "SEC.MULT";
        const string DSPRATE = "DSPRATE";
        const string SMPRAT = "SMPRAT";

        #endregion

        #region Internal data storage -- Grads, Motion Band, Overload, Zero Track Band, Zero Range, Tare Function,...

        /// <summary>
        /// Every setting is a two-element array: DEFINDEX holds the factory default written by
        /// LoadFactoryDefaults, USRINDEX the working value that the properties, GetConfigData and
        /// ReloadDefaults use. Load and GetFromIndicator hand the whole array to
        /// LoadParmValueArray.
        /// </summary>
        int[] m_Grads = new int[2];
        int[] m_MotionBand = new int[2];
        /// <summary>
        /// String arrays for list settings hold machine-readable codes, because setters store the
        /// result of GetMachineReadable and getters translate it back to text.
        /// </summary>
        string[] m_Overload = new string[2];
        double[] m_ZTrackBand = new double[2];
        double[] m_ZRange = new double[2];
        string[] m_TareFunction = new string[2];
        string[] m_DigitalFilter1 = new string[2];
        string[] m_DigitalFilter2 = new string[2];
        string[] m_DigitalFilter3 = new string[2];
        string[] m_DFSensitivity = new string[2];
        string[] m_DFThreshold = new string[2];
        string[] m_PriDecimalPoint = new string[2];
        string[] m_PriDisplayDiv = new string[2];
        string[] m_PriUnits = new string[2];
        string[] m_SecDecimalPoint = new string[2];
        string[] m_SecDisplayDiv = new string[2];
        string[] m_SecUnits = new string[2];
        double[] m_SecMultiplier = new double[2];
        string[] m_DisplayRate = new string[2];
        string[] m_SampleRate = new string[2];
    
        #endregion
        #region Constructors and Dispose()

        /// <summary>
        /// Private, so instances come only from Create. The base constructor runs first with XPATH;
        /// LoadLists then rebuilds the shared static lists, replacing any that an earlier instance
        /// built.
        /// </summary>
        private ScalesData(XmlDocument xmlDoc, IIndicator indicator)
            : base(xmlDoc, XPATH, indicator)
        {
            LoadLists();
        }

        /// <summary>
        /// When an instance exists, xmlDoc and indicator are ignored, so a different document only
        /// takes effect after Dispose has cleared the instance.
        /// </summary>
        public static ScalesData Create(XmlDocument xmlDoc, IIndicator indicator)
        {
            if (m_singletonInstance == null)
            {
                m_singletonInstance = new ScalesData(xmlDoc, indicator);
            }
            return m_singletonInstance;
        }

        /// <summary>
        /// Clears the singleton first so the next Create builds a new instance, then disposes and
        /// drops the calibration child. Afterwards members that use m_myCalibrationData, such as
        /// IsDirty, Load and GetConfigData, can no longer be used on this instance.
        /// </summary>
        public void Dispose()
        {
            m_singletonInstance = null;

            m_myCalibrationData.Dispose();
            m_myCalibrationData = null;    
        }
        #endregion
        #region IMyIndicatorBase Members

        protected internal override string ObjectName()
        {
            return "Scale Data";
        }

        /// <summary>
        /// Creates the objects that this object contains.
        /// </summary>
        /// <param name="xmlDoc">The XML doc.</param>
        protected override void CreateMyChildren(XmlDocument xmlDoc)
        {
            // The calibration child is built through its own Create; members that use
            // m_myCalibrationData depend on this having run.
            m_myCalibrationData = CalibrationData.Create(xmlDoc, Indicator);
        }

        /// <summary>
        /// Loads the factory defaults.
        /// </summary>
        /// <param name="xmlDoc">The XmlDoc to load the config into.</param>
        protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
        {
            // If any lookup or conversion throws, the exception is only traced. Settings assigned
            // before it keep their new defaults, the rest keep their old ones, and the copy into
            // the working slots and the dirty reset below are skipped.
            try
            {
                // Numeric defaults are parsed with the invariant culture, so "0.5" reads as one
                // half on any machine; a GRADS default of "10000" becomes 10000, while non-numeric
                // text throws FormatException and lands in the catch below.
                m_Grads[DEFINDEX] = Convert.ToInt32(GetDefaultValue(GRADS), CultureInfo.InvariantCulture);
                m_MotionBand[DEFINDEX] = Convert.ToInt32(GetDefaultValue(MOTBAND), CultureInfo.InvariantCulture);
                m_Overload[DEFINDEX] = GetDefaultValue(OVRLOAD);
                m_ZTrackBand[DEFINDEX] = Convert.ToDouble(GetDefaultValue(ZTRKBND), CultureInfo.InvariantCulture);
                m_ZRange[DEFINDEX] = Convert.ToDouble(GetDefaultValue(ZRANGE), CultureInfo.InvariantCulture);
                m_TareFunction[DEFINDEX] = GetDefaultValue(TAREFN);
                m_DigitalFilter1[DEFINDEX] = GetDefaultValue(DIGFLTR1);
                m_DigitalFilter2[DEFINDEX] = GetDefaultValue(DIGFLTR2);
                m_DigitalFilter3[DEFINDEX] = GetDefaultValue(DIGFLTR3);
                m_DFSensitivity[DEFINDEX] = GetDefaultValue(DFSENS);
                m_DFThreshold[DEFINDEX] = GetDefaultValue(DFTHRH);
                m_PriDecimalPoint[DEFINDEX] = GetDefaultValue(PRI_DECPNT);
                m_PriDisplayDiv[DEFINDEX] = GetDefaultValue(PRI_DSPDIV);
                m_PriUnits[DEFINDEX] = GetDefaultValue(PRI_UNITS);
                m_SecDecimalPoint[DEFINDEX] = GetDefaultValue(SEC_DECPNT);
                m_SecDisplayDiv[DEFINDEX] = GetDefaultValue(SEC_DSPDIV);
                m_SecUnits[DEFINDEX] = GetDefaultValue(SEC_UNITS);
                m_SecMultiplier[DEFINDEX] = Convert.ToDouble(GetDefaultValue(SEC_MULT), CultureInfo.InvariantCulture);
                m_DisplayRate[DEFINDEX] = GetDefaultValue(DSPRATE);
                m_SampleRate[DEFINDEX] = GetDefaultValue(SMPRAT);
    
                ((IReloadDefaults)this).ReloadDefaults();
                // ReloadDefaults, called just above, copies the new defaults into the working
                // slots and marks the object dirty; this call clears that flag so freshly loaded
                // defaults do not count as unsaved changes.
                MarkAsNotDirty();
            }
            catch (Exception exm)
            {
                Trace.WriteLine(exm.ToString());
            }
        }

        /// <summary>
        /// Uses the machine and human readable lists from the
        /// firmware definition file to populate the item lists
        /// </summary>
        void LoadLists()
        {
            // One list per key. The DIGFLTR1 lists serve all three digital filters, and the
            // primary decimal point, display division and units lists also serve the secondary
            // settings. A failure is traced and swallowed, leaving lists not yet reached as they
            // were: null on the first construction, or those of an earlier instance.
            try
            {
                m_OverloadValues = new TextList(GetHRValue(OVRLOAD), GetMRValue(OVRLOAD));
                m_TareFunctions = new TextList(GetHRValue(TAREFN), GetMRValue(TAREFN));
                m_DigitalFilters = new TextList(GetHRValue(DIGFLTR1), GetMRValue(DIGFLTR1));
                m_DFSensitivities = new TextList(GetHRValue(DFSENS), GetMRValue(DFSENS));
                m_DFThresholds = new TextList(GetHRValue(DFTHRH), GetMRValue(DFTHRH));
                m_DecimalPoints = new TextList(GetHRValue(PRI_DECPNT), GetMRValue(PRI_DECPNT));
                m_DisplayDivisions = new TextList(GetHRValue(PRI_DSPDIV), GetMRValue(PRI_DSPDIV));
                m_Units = new TextList(GetHRValue(PRI_UNITS), GetMRValue(PRI_UNITS));
                m_DisplayRates = new TextList(GetHRValue(DSPRATE), GetMRValue(DSPRATE));
                m_SampleRates = new TextList(GetHRValue(SMPRAT), GetMRValue(SMPRAT));
            }
            catch (Exception exm)
            {
                Trace.WriteLine(exm.ToString());
            }
        }

        protected internal override string GetConfigData()
        {
            // MaxDataLength is only the initial capacity; the builder grows if the text is longer.
            // Values come from the USRINDEX slots, and list settings are written as their stored
            // machine-readable codes, not the text the properties return.
            StringBuilder sbData = new StringBuilder(MaxDataLength);

            sbData.Append("GRADS=" + m_Grads[USRINDEX] + "\r\n");
            // ZRANGE and ZTRKBND are written with the invariant culture, so their decimal
            // separator is always a point. GRADS uses the default ToString, which is
            // culture-dependent.
            sbData.Append("MOTBAND=" + m_MotionBand[USRINDEX].ToString(CultureInfo.CurrentCulture) + "\r\n");
            sbData.Append("OVRLOAD=" + m_Overload[USRINDEX] + "\r\n");
            sbData.Append("ZRANGE=" + m_ZRange[USRINDEX].ToString(CultureInfo.InvariantCulture) + "\r\n");
            sbData.Append("ZTRKBND=" + m_ZTrackBand[USRINDEX].ToString(CultureInfo.InvariantCulture) + "\r\n");
            sbData.Append("TAREFN=" + m_TareFunction[USRINDEX] + "\r\n");
            sbData.Append("DIGFLTR1=" + m_DigitalFilter1[USRINDEX] + "\r\n");
            sbData.Append("DIGFLTR2=" + m_DigitalFilter2[USRINDEX] + "\r\n");
            sbData.Append("DIGFLTR3=" + m_DigitalFilter3[USRINDEX] + "\r\n");
            sbData.Append("DFSENS=" + m_DFSensitivity[USRINDEX] + "\r\n");
            sbData.Append("DFTHRH=" + m_DFThreshold[USRINDEX] + "\r\n");
            sbData.Append("PRI.DECPNT=" + m_PriDecimalPoint[USRINDEX] + "\r\n");
            sbData.Append("PRI.DSPDIV=" + m_PriDisplayDiv[USRINDEX] + "\r\n");
            sbData.Append("PRI.UNITS=" + m_PriUnits[USRINDEX] + "\r\n");
            sbData.Append("SEC.DECPNT=" + m_SecDecimalPoint[USRINDEX] + "\r\n");
            sbData.Append("SEC.DSPDIV=" + m_SecDisplayDiv[USRINDEX] + "\r\n");
            sbData.Append("SEC.UNITS=" + m_SecUnits[USRINDEX] + "\r\n");
            // The multiplier goes out in its truncated six-digit form with a point as decimal
            // separator, not at full double precision.
            sbData.Append("SEC.MULT=" + GetFormattedSecondaryMultiplier().Replace(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator, ".") + "\r\n");
            sbData.Append("DSPRATE=" + m_DisplayRate[USRINDEX] + "\r\n");
            sbData.Append("SMPRAT=" + m_SampleRate[USRINDEX] + "\r\n");
                   
            // Calibration configuration always follows the scale keys; the calibration data block
            // is appended only while IsSending is false.
            sbData.Append(m_myCalibrationData.GetConfigData());
            if (!IsSending)
            {
                sbData.Append(m_myCalibrationData.GetCalibrationData());
            }

            return sbData.ToString();
        }

        #endregion
        #region IReloadDefaults Members

        void IReloadDefaults.ReloadDefaults()
        {
            // Assigns the arrays directly, so the range and list checks in the property setters
            // are not applied to the defaults.
            m_Grads[USRINDEX] = m_Grads[DEFINDEX];
            m_MotionBand[USRINDEX] = m_MotionBand[DEFINDEX];
            m_Overload[USRINDEX] = m_Overload[DEFINDEX];
            m_ZTrackBand[USRINDEX] = m_ZTrackBand[DEFINDEX];
            m_ZRange[USRINDEX] = m_ZRange[DEFINDEX];
            m_TareFunction[USRINDEX] = m_TareFunction[DEFINDEX];
            m_DigitalFilter1[USRINDEX] = m_DigitalFilter1[DEFINDEX];
            m_DigitalFilter2[USRINDEX] = m_DigitalFilter2[DEFINDEX];
            m_DigitalFilter3[USRINDEX] = m_DigitalFilter3[DEFINDEX];
            m_DFSensitivity[USRINDEX] = m_DFSensitivity[DEFINDEX];
            m_DFThreshold[USRINDEX] = m_DFThreshold[DEFINDEX];
            m_PriDecimalPoint[USRINDEX] = m_PriDecimalPoint[DEFINDEX];
            m_PriDisplayDiv[USRINDEX] = m_PriDisplayDiv[DEFINDEX];
            m_PriUnits[USRINDEX] = m_PriUnits[DEFINDEX];
            m_SecDecimalPoint[USRINDEX] = m_SecDecimalPoint[DEFINDEX];
            m_SecDisplayDiv[USRINDEX] = m_SecDisplayDiv[DEFINDEX];
            m_SecUnits[USRINDEX] = m_SecUnits[DEFINDEX];
            m_SecMultiplier[USRINDEX] = m_SecMultiplier[DEFINDEX];
            m_SampleRate[USRINDEX] = m_SampleRate[DEFINDEX];
            m_DisplayRate[USRINDEX] = m_DisplayRate[DEFINDEX];
        
            // children get their defaults reloaded too
            ((IReloadDefaults)m_myCalibrationData).ReloadDefaults();

            // Marks the object dirty so the reset counts as an unsaved change; LoadFactoryDefaults
            // clears the flag again right after calling this method.
            this.MarkAsDirty();
        }
        #endregion
        #region IChildPrint Members

        string IChildPrint.GetPrintData(IPrintController pc)
        {
            // Reads through the public properties, so list settings print as human-readable text
            // rather than stored codes; pc supplies the section and element tokens that prefix the
            // two headings. MaxPrintLength is only the starting capacity.
            StringBuilder builder = new StringBuilder(MaxPrintLength);
            builder.Append(pc.SectionToken + "Scale Configuration\r\n");
            builder.Append(pc.ElementToken + "Scale\r\n");
            builder.Append("Graduations: " + Grads + "\r\n");
            builder.Append("Motion Band: " + MotionBand + "\r\n");
            builder.Append("Tare Function: " + TareFunction + "\r\n");
            builder.Append("Overload: " + OverloadRange + "\r\n");
            builder.Append("Zero Track Band: " + ZeroTrackBand + "\r\n");
            builder.Append("Zero Range: " + ZeroRange + "\r\n");
            builder.Append("\r\n");
            builder.Append("Primary Decimal Point: " + PrimaryDecimalPoint + "\r\n");
            builder.Append("Primary Display Division: " + PrimaryDisplayDivision + "\r\n");
            builder.Append("Primary Units: " + PrimaryUnits + "\r\n");
            builder.Append("Secondary Decimal Point: " + SecondaryDecimalPoint + "\r\n");
            builder.Append("Secondary Display Division: " + SecondaryDisplayDivision + "\r\n");
            builder.Append("Secondary Units: " + SecondaryUnits + "\r\n");
            // Printed in the six-digit form with the current culture's separator, unlike
            // GetConfigData, which swaps the separator for a point.
            builder.Append("Secondary Multiplier: " + GetFormattedSecondaryMultiplier() + "\r\n");
            builder.Append("\r\n");
            builder.Append("Digital Filter 1: " + DigitalFilter1 + "\r\n");
            builder.Append("Digital Filter 2: " + DigitalFilter2 + "\r\n");
            builder.Append("Digital Filter 3: " + DigitalFilter3 + "\r\n");
            builder.Append("Filter Sensitivity: " + DFSensitivity + "\r\n");
            builder.Append("Filter Threshold: " + DFThreshold + "\r\n");
            builder.Append("Sample Rate: " + SampleRate + "\r\n");
            builder.Append("Display Rate: " + DisplayRate + "\r\n");

            // The calibration report is appended after all scale fields.
            builder.Append(((IChildPrint)m_myCalibrationData).GetPrintData(pc));

            return builder.ToString();
        }
        #endregion

        /// <summary>
        /// Returns the secondary multiplier in its human readable form.
        /// </summary>
        /// <returns></returns>
        public string GetFormattedSecondaryMultiplier()
        {
            // The cast to decimal keeps small values in plain notation: double 0.00001 would
            // format as "1E-05", while the decimal prints "0.00001". The text uses the current
            // culture's decimal separator.
            string multiplier = ((decimal)SecondaryMultiplier).ToString();

            int countOfDigits = 0;
            StringBuilder sbFormatted = new StringBuilder();

            // Characters after the cut are dropped. For example, 0.000012345678 becomes "0.00001".
            for (int i = 0; i < multiplier.Length; i++)
            {
                // Each character is copied before it is tested, so a sign or the separator passes
                // through into the result without being counted.
                string currentChar = multiplier.Substring(i, 1);
                sbFormatted.Append(currentChar);

                double d;
                // Only a single digit parses here; a lone point or comma fails the invariant
                // parse, so separators are never counted while leading zeros are.
                if (Double.TryParse(currentChar, NumberStyles.AllowDecimalPoint, NumberFormatInfo.InvariantInfo, out d))
                {
                    countOfDigits++;
                }

                // Stops as soon as six digits are copied; a value with fewer digits, such as 2.5,
                // comes back whole as "2.5".
                if (countOfDigits >= MAX_MULT_DIGITS)
                {
                    break;
                }
            }

            return sbFormatted.ToString();
        }

        #region Load, GetFromIndicator
        /// <summary>
        /// Loads the specified config
        /// </summary>
        public override bool Load(ListDictionary dicConfig)
        {
            // Returns false only for a null dictionary, in which case nothing is changed.
            bool success = false;
            if (dicConfig != null)
            {
                // List-valued keys pass their TextList and numeric keys pass null; the secondary
                // decimal point, display division and units reuse the primary lists.
                LoadParmValueArray(dicConfig, null, GRADS, m_Grads);
                LoadParmValueArray(dicConfig, null, MOTBAND, m_MotionBand);
                LoadParmValueArray(dicConfig, m_OverloadValues, OVRLOAD, m_Overload);
                LoadParmValueArray(dicConfig, null, ZRANGE, m_ZRange);
                LoadParmValueArray(dicConfig, null, ZTRKBND, m_ZTrackBand);
                LoadParmValueArray(dicConfig, m_TareFunctions, TAREFN, m_TareFunction);
                LoadParmValueArray(dicConfig, m_DigitalFilters, DIGFLTR1, m_DigitalFilter1);
                LoadParmValueArray(dicConfig, m_DigitalFilters, DIGFLTR2, m_DigitalFilter2);
                LoadParmValueArray(dicConfig, m_DigitalFilters, DIGFLTR3, m_DigitalFilter3);
                LoadParmValueArray(dicConfig, m_DFSensitivities, DFSENS, m_DFSensitivity);
                LoadParmValueArray(dicConfig, m_DFThresholds, DFTHRH, m_DFThreshold);
                LoadParmValueArray(dicConfig, m_DecimalPoints, PRI_DECPNT, m_PriDecimalPoint);
                LoadParmValueArray(dicConfig, m_DisplayDivisions, PRI_DSPDIV, m_PriDisplayDiv);
                LoadParmValueArray(dicConfig, m_Units, PRI_UNITS, m_PriUnits);
                LoadParmValueArray(dicConfig, m_DecimalPoints, SEC_DECPNT, m_SecDecimalPoint);
                LoadParmValueArray(dicConfig, m_DisplayDivisions, SEC_DSPDIV, m_SecDisplayDiv);
                LoadParmValueArray(dicConfig, m_Units, SEC_UNITS, m_SecUnits);
                LoadParmValueArray(dicConfig, null, SEC_MULT, m_SecMultiplier);
                LoadParmValueArray(dicConfig, m_SampleRates, SMPRAT, m_SampleRate);
                LoadParmValueArray(dicConfig, m_DisplayRates, DSPRATE, m_DisplayRate);

                // The calibration result is not checked, so success depends only on the null test.
                // MarkAsNotDirty then treats the loaded state as saved.
                this.m_myCalibrationData.Load(dicConfig);
                MarkAsNotDirty();

                success = true;
            }
            return success;
        }
            
        /// <summary>
        /// Gets the configuration from the indicator.
        /// </summary>
        /// <returns>true if successful</returns>
        public override bool GetFromIndicator(IIndicatorComm IndicatorComm)
        {
            // success is never set to false, so every call that returns reports true.
            bool success = true;
            // Reads each key over the indicator link into the same arrays Load fills, then lets
            // the calibration child read its own settings.
            LoadParmValueArray(IndicatorComm, GRADS, m_Grads);
            LoadParmValueArray(IndicatorComm, MOTBAND, m_MotionBand);
            LoadParmValueArray(IndicatorComm, OVRLOAD, m_Overload);
            LoadParmValueArray(IndicatorComm, ZRANGE, m_ZRange);
            LoadParmValueArray(IndicatorComm, ZTRKBND, m_ZTrackBand);
            LoadParmValueArray(IndicatorComm, TAREFN, m_TareFunction);
            LoadParmValueArray(IndicatorComm, DIGFLTR1, m_DigitalFilter1);
            LoadParmValueArray(IndicatorComm, DIGFLTR2, m_DigitalFilter2);
            LoadParmValueArray(IndicatorComm, DIGFLTR3, m_DigitalFilter3);
            LoadParmValueArray(IndicatorComm, DFSENS, m_DFSensitivity);
            LoadParmValueArray(IndicatorComm, DFTHRH, m_DFThreshold);
            LoadParmValueArray(IndicatorComm, PRI_DECPNT, m_PriDecimalPoint);
            LoadParmValueArray(IndicatorComm, PRI_DSPDIV, m_PriDisplayDiv);
            LoadParmValueArray(IndicatorComm, PRI_UNITS, m_PriUnits);
            LoadParmValueArray(IndicatorComm, SEC_DECPNT, m_SecDecimalPoint);
            LoadParmValueArray(IndicatorComm, SEC_DSPDIV, m_SecDisplayDiv);
            LoadParmValueArray(IndicatorComm, SEC_UNITS, m_SecUnits);
            LoadParmValueArray(IndicatorComm, SEC_MULT, m_SecMultiplier);
            LoadParmValueArray(IndicatorComm, SMPRAT, m_SampleRate);
            LoadParmValueArray(IndicatorComm, DSPRATE, m_DisplayRate);
            m_myCalibrationData.GetFromIndicator(IndicatorComm);

            // Unlike Load, leaves the object dirty after reading from the indicator.
            MarkAsDirty();

            return success;
        }
        #endregion
        #region Properties
        
        /// <summary>
        /// The calibration data for this indicator
        /// </summary>
        public CalibrationData Calibration
        {
            // Returns null once Dispose has run.
            get
            {
                return m_myCalibrationData;
            }
        }
        #region IMyIndicatorBase Members

        public override bool IsDirty
        {
            // A change made only in the calibration child still reports the scale as dirty.
            get { return base.IsDirty || m_myCalibrationData.IsDirty; }
        }
        #endregion
        /// <summary>
        /// The number of graduations
        /// </summary>
        public int Grads
        {
            set
            {
                // Accepts 1 to MaxWeightValue inclusive; an out-of-range value throws before
                // anything is stored, so the old value and dirty state remain.
                if (value <= 0 || value > MaxWeightValue)
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
                m_Grads[USRINDEX] = value;
                this.MarkAsDirty();
            }
            get
            {
                return m_Grads[USRINDEX];
            }
        }
        /// <summary>
        /// The motion band (MotBand setting)
        /// </summary>
        public int MotionBand
        {
            set
            {
                // Accepts 1 to 100 inclusive; 0 is rejected.
                if (value <= 0 || value > 100)
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
                m_MotionBand[USRINDEX] = value;
                this.MarkAsDirty();
            }
            get
            {
                return m_MotionBand[USRINDEX];
            }
        }
        /// <summary>
        /// The overload range 
        /// </summary>
        public string OverloadRange
        {
            set
            {
                // GetMachineReadable gives an empty string for text not in the list, which is
                // rejected here without changing the stored code. Callers pass the human-readable
                // text and read the same form back from the getter.
                string newValue = m_OverloadValues.GetMachineReadable(value);
                if (newValue.Length > 0)
                {
                    this.m_Overload[USRINDEX] = newValue;
                    this.MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
            get
            {
                return m_OverloadValues.GetHumanReadable(this.m_Overload[USRINDEX]);
            }
        }

        /// <summary>
        /// Returns the list of overload ranges.
        /// </summary>
        public TextList OverloadRanges
        {
            // Returns the shared static list, the same object for every instance; its
            // human-readable entries are the values the OverloadRange setter accepts.
            get
            {
                return m_OverloadValues;
            }
        }
        /// <summary>
        /// The ZeroTrackBand value (ZTRKBND)
        /// </summary>
        public double ZeroTrackBand
        {
            set
            {
                // Accepts 0 to 100 inclusive, so unlike MotionBand a zero band is allowed.
                if (value < 0 || value > 100)
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
                this.m_ZTrackBand[USRINDEX] = value;
                this.MarkAsDirty();
            }
            get
            {
                return this.m_ZTrackBand[USRINDEX];
            }
        }
        /// <summary>
        /// The ZeroRange value (ZRANGE)
        /// </summary>
        public double ZeroRange
        {
            set
            {
                // Same 0 to 100 inclusive range as ZeroTrackBand.
                if (value < 0 || value > 100)
                {
                   throw new ArgumentOutOfRangeException("Value out of range");
                }
                this.m_ZRange[USRINDEX] = value;
                this.MarkAsDirty();
            }
            get
            {
                return this.m_ZRange[USRINDEX];
            }
        }
        /// <summary>
        /// The tare function
        /// </summary>
        public string TareFunction
        {
            set
            {
                // Text not in the tare list maps to an empty code and throws, leaving the stored
                // value unchanged.
                string newValue = m_TareFunctions.GetMachineReadable(value);
                if (newValue.Length > 0)
                {
                    this.m_TareFunction[USRINDEX] = newValue;
                    MarkAsDirty();
                }
                else
                {
                    throw new System.ArgumentOutOfRangeException("Value out of range");
                }
            }
            get
            {
                return m_TareFunctions.GetHumanReadable(this.m_TareFunction[USRINDEX]);
            }
        }

        /// <summary>
        /// Returns the list of tarefunctions.
        /// </summary>
        public TextList TareFunctions
        {
            get
            {
                return m_TareFunctions;
            }
        }

        /// <summary>
        /// The digital filter 1 setting
        /// </summary>
        public string DigitalFilter1
        {
            set
            {
                // All three filter settings validate against one shared list, so text accepted by
                // one is accepted by the others.
                string newValue = m_DigitalFilters.GetMachineReadable(value);
                if (newValue.Length > 0)
                {
                    this.m_DigitalFilter1[USRINDEX] = newValue;
                    MarkAsDirty();
                }
                else
                {
                    throw new System.ArgumentOutOfRangeException("Value out of range");
                }
            }
            get
            {
                return m_DigitalFilters.GetHumanReadable(this.m_DigitalFilter1[USRINDEX]);
            }
        }
     
        /// <summary>
        /// The digital filter 2 setting
        /// </summary>
        public string DigitalFilter2
        {
            set
            {
                // Checked against the same shared filter list as DigitalFilter1.
                string newValue = m_DigitalFilters.GetMachineReadable(value);
                if (newValue.Length > 0)
                {
                    this.m_DigitalFilter2[USRINDEX] = newValue;
                    MarkAsDirty();
                }
                else
                {
                    throw new System.ArgumentOutOfRangeException("Value out of range");
                }
            }
            get
            {
                return m_DigitalFilters.GetHumanReadable(this.m_DigitalFilter2[USRINDEX]);
            }
        }
  
        /// <summary>
        /// The digital filter 3 setting
        /// </summary>
        public string DigitalFilter3
        {
            set
            {
                string newValue = m_DigitalFilters.GetMachineReadable(value);
                if (newValue.Length > 0)
                {
                    this.m_DigitalFilter3[USRINDEX] = newValue;
                    MarkAsDirty();
                }
                else
                {
                    throw new System.ArgumentOutOfRangeException("Value out of range");
                }
            }
            get
            {
                return m_DigitalFilters.GetHumanReadable(this.m_DigitalFilter3[USRINDEX]);
            }
        }
        /// <summary>
        /// Returns the target list of digital filter values.
        /// </summary>
        public TextList DigitalFilters
        {
            get
            {
                return m_DigitalFilters;
            }
        }

        /// <summary>
        /// The Digital Filter Sensitivity value (DFSENS)
        /// </summary>
        public string DFSensitivity
        {
            set
            {
                // Unknown text yields an empty code and throws without storing anything.
                string newValue = m_DFSensitivities.GetMachineReadable(value);
                if (newValue.Length > 0)
                {
                    this.m_DFSensitivity[USRINDEX] = newValue;
                    MarkAsDirty();
                }
                else
                {
                    throw new System.ArgumentOutOfRangeException("Value out of range");
                }
            }
            get
            {
                return m_DFSensitivities.GetHumanReadable(this.m_DFSensitivity[USRINDEX]);
            }
        }

        /// <summary>
        /// Returns the Digital filter sensitivity list.
        /// </summary>
        public TextList DFSensitivities
        {
            get
            {
                return m_DFSensitivities;
            }
        }
        /// <summary>
        /// The Digital Filter Threshold value (DFTHRH)
        /// </summary>
        public string DFThreshold
        {
            set
            {
                // Checked only against the threshold list; no combination with the sensitivity
                // setting is validated here.
                string newValue = m_DFThresholds.GetMachineReadable(value);
                if (newValue.Length > 0)
                {
                    this.m_DFThreshold[USRINDEX] = newValue;
                    MarkAsDirty();
                }
                else
                {
                    throw new System.ArgumentOutOfRangeException("Value out of range");
                }
            }
            get
            {
                return m_DFThresholds.GetHumanReadable(this.m_DFThreshold[USRINDEX]);
            }
        }

        /// <summary>
        /// Returns the threshold list.
        /// </summary>
        public TextList DFThresholds
        {
            get
            {
                return m_DFThresholds;
            }
        }
        /// <summary>
        /// The Primary decimal point value (PriDecimalPoint)
        /// </summary>
        public string PrimaryDecimalPoint
        {
            set
            {
                // Primary and secondary decimal points share one list, so both accept the same
                // choices.
                string newValue = m_DecimalPoints.GetMachineReadable(value);
                if (newValue.Length > 0)
                {
                    this.m_PriDecimalPoint[USRINDEX] = newValue;
                    MarkAsDirty();
                }
                else
                {
                    throw new System.ArgumentOutOfRangeException("Value out of range");
                }
            }
            get
            {
                return m_DecimalPoints.GetHumanReadable(this.m_PriDecimalPoint[USRINDEX]);
            }
        }
        /// <summary>
        /// The Secondary decimal point value (SecDecimalPoint)
        /// </summary>
        public string SecondaryDecimalPoint
        {
            set
            {
                string newValue = m_DecimalPoints.GetMachineReadable(value);
                if (newValue.Length > 0)
                {
                    this.m_SecDecimalPoint[USRINDEX] = newValue;
                    MarkAsDirty();
                }
                else
                {
                    throw new System.ArgumentOutOfRangeException("Value out of range");
                }
            }
            get
            {
                return m_DecimalPoints.GetHumanReadable(this.m_SecDecimalPoint[USRINDEX]);
            }
        }

        /// <summary>
        /// Returns the list of decimal points
        /// </summary>
        public TextList DecimalPoints
        {
            get
            {
                return m_DecimalPoints;
            }
        }

        /// <summary>
        /// The Primary display division value (PriDisplayDivision)
        /// </summary>
        public string PrimaryDisplayDivision
        {
            set
            {
                // Shares the display division list with SecondaryDisplayDivision.
                string newValue = m_DisplayDivisions.GetMachineReadable(value);
                if (newValue.Length > 0)
                {
                    this.m_PriDisplayDiv[USRINDEX] = newValue;
                    MarkAsDirty();
                }
                else
                {
                    throw new System.ArgumentOutOfRangeException("Value out of range");
                }
            }
            get
            {
                return m_DisplayDivisions.GetHumanReadable(this.m_PriDisplayDiv[USRINDEX]);
            }
        }
        /// <summary>
        /// The secondary display division value (SecDisplayDivision)
        /// </summary>
        public string SecondaryDisplayDivision
        {
            set
            {
                string newValue = m_DisplayDivisions.GetMachineReadable(value);
                if (newValue.Length > 0)
                {
                    this.m_SecDisplayDiv[USRINDEX] = newValue;
                    MarkAsDirty();
                }
                else
                {
                    throw new System.ArgumentOutOfRangeException("Value out of range");
                }
            }
            get
            {
                return m_DisplayDivisions.GetHumanReadable(this.m_SecDisplayDiv[USRINDEX]);
            }
        }
        /// <summary>
        /// Returns the list of display divisions
        /// </summary>
        public TextList DisplayDivisions
        {
            get
            {
                return m_DisplayDivisions;
            }
        }
        /// <summary>
        /// Returns the list of units
        /// </summary>
        public TextList Units
        {
            get
            {
                return m_Units;
            }
        }

        /// <summary>
        /// The primary units (PriUnits)
        /// </summary>
        public string PrimaryUnits
        {
            set
            {
                // Primary and secondary units validate against the same units list.
                string newValue = m_Units.GetMachineReadable(value);
                if (newValue.Length > 0)
                {
                    this.m_PriUnits[USRINDEX] = newValue;
                    MarkAsDirty();
                }
                else
                {
                    throw new System.ArgumentOutOfRangeException("Value out of range");
                }
            }
            get
            {
                return m_Units.GetHumanReadable(this.m_PriUnits[USRINDEX]);
            }
        }
        /// <summary>
        /// The Secondary units (SecUnits)
        /// </summary>
        public string SecondaryUnits
        {
            set
            {
                string newValue = m_Units.GetMachineReadable(value);
                if (newValue.Length > 0)
                {
                    this.m_SecUnits[USRINDEX] = newValue;
                    MarkAsDirty();
                }
                else
                {
                    throw new System.ArgumentOutOfRangeException("Value out of range");
                }
            }
            get
            {
                return m_Units.GetHumanReadable(this.m_SecUnits[USRINDEX]);
            }
        }

        /// <summary>
        /// The secondary multiplier value (SecMultiplier)
        /// </summary>
        public double SecondaryMultiplier
        {
            set
            {
                // Accepts 0.00001 to MaxWeightValue inclusive. 0.00001 is also the smallest value
                // whose six-digit form, "0.00001", still shows a nonzero digit; 0.000001 would
                // come out as "0.00000".
                if (value < 0.00001 || value > MaxWeightValue)
                {
                    throw new System.ArgumentOutOfRangeException("Value out of range");
                }
                this.m_SecMultiplier[USRINDEX] = value;
                MarkAsDirty();
            }
            get
            {
                return this.m_SecMultiplier[USRINDEX];
            }
        }

        /// <summary>
        /// Returns the maximum weight value
        /// </summary>
        /// <value></value>
        public new int MaxWeightValue
        {
            get
            {
                // Returns the base class value; the Grads and SecondaryMultiplier setters use it
                // as their upper bound.
                return base.MaxWeightValue;
            }
        }

        /// <summary>
        /// A/D Sample Rate setting
        /// </summary>
        public string SampleRate
        {
            set
            {
                // Unknown text maps to an empty code and throws; the getter translates the stored
                // code back to its text.
                string newValue = m_SampleRates.GetMachineReadable(value);
                if (newValue.Length > 0)
                {
                    this.m_SampleRate[USRINDEX] = newValue;
                    MarkAsDirty();
                }
                else
                {
                    throw new System.ArgumentOutOfRangeException("Value out of range");
                }
            }
            get
            {
                return m_SampleRates.GetHumanReadable(this.m_SampleRate[USRINDEX]);
            }
        }

        /// <summary>
        /// Returns the list of sample rates.
        /// </summary>
        public TextList SampleRates
        {
            get
            {
                return m_SampleRates;
            }
        }

        /// <summary>
        /// The Display update rate value (DSPRATE)
        /// </summary>
        public string DisplayRate
        {
            set
            {
                // Checked against the display rate list in the same way as the other list
                // settings.
                string newValue = m_DisplayRates.GetMachineReadable(value);
                if (newValue.Length > 0)
                {
                    this.m_DisplayRate[USRINDEX] = newValue;
                    MarkAsDirty();
                }
                else
                {
                    throw new System.ArgumentOutOfRangeException("Value out of range");
                }
            }
            get
            {
                return m_DisplayRates.GetHumanReadable(this.m_DisplayRate[USRINDEX]);
            }
        }
        /// <summary>
        /// Returns the list of display rates.
        /// </summary>
        public TextList DisplayRates
        {
            get
            {
                return m_DisplayRates;
            }
        }

        #endregion
    }
}
