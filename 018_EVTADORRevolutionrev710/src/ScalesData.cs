/*
 * Keeps an indicator's scale settings, each as a two-slot array holding a factory default
 * (DEFINDEX) and a user value (USRINDEX), and moves them between factory defaults, a key/value
 * configuration dictionary, the indicator link, configuration text and printouts. Coded settings
 * are stored in machine-readable form, and static TextLists translate them to and from the
 * human-readable text that the properties expose and validate against. ReloadDefaults copies every
 * default slot into its user slot. Create hands out one shared instance until Dispose clears it. A
 * CalibrationData child follows the same load, reload, config, print and dirty-tracking paths.
 * Defining TRACE keeps the Trace.WriteLine error logging compiled in.
 */
#define TRACE
#region Imports
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml;
using System.IO;

using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;
#endregion

namespace EVTADOR.Revolution.rev710
{
    /// <summary>
    /// Scale settings node in the indicator's child tree; it implements default reloading and
    /// printing, and its dirty state also covers its calibration child.
    /// </summary>
    public sealed class ScalesData : IndicatorChildBase, IReloadDefaults, IChildPrint, IDisposable
    {
        #region Member Variables
        /// <summary>
        /// These lookup lists are static, so every instance shares them, and each construction
        /// replaces them. Each one pairs human-readable entries with machine-readable codes for one
        /// coded setting.
        /// </summary>
        private static TextList m_ZTrackBands;
        private static TextList m_ZRanges;
        private static TextList m_MotionBands;
        private static TextList m_OverloadValues;
        private static TextList m_TareFunctions;
        private static TextList m_DigitalFilters;
        private static TextList m_DFSensitivities;
        private static TextList m_DFThresholds;
        private static TextList m_DecimalPoints;
        private static TextList m_DisplayDivisions;
        private static TextList m_Units;
        private static TextList m_SampleRates;
        private static TextList m_DisplayRates;
        private static TextList m_analogFilterList;

        /// <summary>
        /// Created in CreateMyChildren; GetConfigData, Load, GetFromIndicator, ReloadDefaults,
        /// IsDirty and printing all forward to it, so they expect it to be set.
        /// </summary>
        private CalibrationData m_myCalibrationData;
        /// <summary>
        /// Shared instance handed out by Create; Dispose resets it to null so that the next Create
        /// builds a fresh one.
        /// </summary>
        private static ScalesData m_singletonInstance = null;
        
        /// <summary>
        /// XPath of the Scale dataset that is passed to the base constructor for this node.
        /// </summary>
        private const string XPATH = @"//Revolution/Indicator/Dataset[@type='Scale']";
        /// <summary>
        /// Number of digits, not characters, that GetFormattedSecondaryMultiplier keeps. The
        /// decimal point does not count toward the limit.
        /// </summary>
        private const int MAX_MULT_DIGITS = 6;

        /// <summary>
        /// Keys used both for the factory-default lookups and as the KEY part of the KEY=value
        /// configuration lines.
        /// </summary>
        private const string GRADS = "GRADS";
        private const string MOTBAND = "MOTBAND";
        private const string OVRLOAD = "OVRLOAD";
        private const string ZRANGE = "ZRANGE";
        private const string ZTRKBND = "ZTRKBND";
        private const string TAREFN = "TAREFN";
        private const string DIGFLTR1 = "DIGFLTR1";
        private const string DIGFLTR2 = "DIGFLTR2";
        private const string DFSENS = "DFSENS";
        private const string DFTHRH = "DFTHRH";
        private const string PRI_DECPNT = "PRI.DECPNT";
        private const string PRI_DSPDIV = "PRI.DSPDIV";
        private const string PRI_UNITS = "PRI.UNITS";
        private const string SEC_DECPNT = "SEC.DECPNT";
        private const string SEC_DSPDIV = "SEC.DSPDIV";
        private const string SEC_UNITS = "SEC.UNITS";
        private const string SEC_MULT = "SEC.MULT";
        private const string RATLTRAP = "RATLTRAP";
        private const string SMPRAT = "SMPRAT";
        private const string DSPRATE = "DSPRATE";
        private const string ALGFLTR = "ALGFLTR";

        /// <summary>
        /// Each setting array has two slots: DEFINDEX holds the factory default and USRINDEX holds
        /// the current user value. The coded string settings keep machine-readable codes, not
        /// display text.
        /// </summary>
        private int[] m_Grads = new int[2];
        private string[] m_MotionBand = new string[2];
        private string[] m_Overload = new string[2];
        private string[] m_ZTrackBand = new string[2];
        private string[] m_ZRange = new string[2];
        private string[] m_TareFunction = new string[2];
        private string[] m_DigitalFilter1 = new string[2];
        private string[] m_DigitalFilter2 = new string[2];
        private string[] m_DFSensitivity = new string[2];
        private string[] m_DFThreshold = new string[2];
        private string[] m_PriDecimalPoint = new string[2];
        private string[] m_PriDisplayDiv = new string[2];
        private string[] m_PriUnits = new string[2];
        private string[] m_SecDecimalPoint = new string[2];
        private string[] m_SecDisplayDiv = new string[2];
        private string[] m_SecUnits = new string[2];
        private double[] m_SecMultiplier = new double[2];
        private bool[] m_RattleTrap = new bool[2];
        private string[] m_SampleRate = new string[2];
        private string[] m_DisplayRate = new string[2];
        private string[] m_analogFilter = new string[2];

        #endregion


        #region Constructor
        /// <summary>
        /// Private so that instances come only through Create.
        /// </summary>
        private ScalesData(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, XPATH, indicator)
        {
            // Runs after the base constructor has finished. It refills the shared static lists
            // from this instance's lookups.
            LoadLists();
        }

        /// <summary>
        /// On the first call this builds the instance. Later calls ignore both arguments and return
        /// the existing instance, even when they pass a different document or indicator.
        /// </summary>
        public static ScalesData Create(XmlDocument xmlDoc, Indicator indicator)
        {
            if (m_singletonInstance == null)
            {
                m_singletonInstance = new ScalesData(xmlDoc, indicator);
            }
            return m_singletonInstance;
        }

        #endregion

        #region IDisposable
        /// <summary>
        /// Hides the base Dispose instead of overriding it, so this version runs only when the call
        /// is made through a ScalesData-typed reference.
        /// </summary>
        public new void Dispose() // keyword new to hide base.Dispose()
        {
            // Clearing the singleton first lets a later Create construct a new instance from fresh
            // arguments.
            m_singletonInstance = null;
            // Disposes the calibration child and drops the reference to it; after this, any member
            // that forwards to the child would fail.
            m_myCalibrationData.Dispose();
            m_myCalibrationData = null;
        }
        #endregion

        #region Parent Children Methods
        // The ObjectName() function returns the name of this object.  It is used to identify objects within the automatic
        // construction tree that is set up by the IndicatorChildBase.
        protected internal override string ObjectName()
        {
            return "Scale Data";
        }

        /// <summary>
        /// The child is obtained through CalibrationData.Create with the same document and this
        /// node's Indicator.
        /// </summary>
        protected override void CreateMyChildren(XmlDocument xmlDoc)
        {
            m_myCalibrationData = CalibrationData.Create(xmlDoc, this.Indicator);
        }
        #endregion

        #region Load Defaults and Lists

        /// <summary>
        /// Fills the DEFINDEX slot of every setting, copies those defaults into the user slots, and
        /// then clears the dirty flag. Any exception, for example a GRADS or SEC.MULT default that
        /// does not parse as a number, is only traced. In that case later defaults stay unset and
        /// the reload step is skipped.
        /// </summary>
        protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
        {
            try
            {
                // Numeric defaults are parsed with the invariant culture, so "2.5" reads the same
                // on every machine locale.
                m_Grads[DEFINDEX] = Convert.ToInt32(GetDefaultValue(GRADS), CultureInfo.InvariantCulture);
                m_MotionBand[DEFINDEX] = GetDefaultValue(MOTBAND);
                m_Overload[DEFINDEX] = GetDefaultValue(OVRLOAD);
                m_ZTrackBand[DEFINDEX] = GetDefaultValue(ZTRKBND);
                m_ZRange[DEFINDEX] = GetDefaultValue(ZRANGE);
                m_TareFunction[DEFINDEX] = GetDefaultValue(TAREFN);
                m_DigitalFilter1[DEFINDEX] = GetDefaultValue(DIGFLTR1);
                m_DigitalFilter2[DEFINDEX] = GetDefaultValue(DIGFLTR2);
                m_DFSensitivity[DEFINDEX] = GetDefaultValue(DFSENS);
                m_DFThreshold[DEFINDEX] = GetDefaultValue(DFTHRH);
                m_PriDecimalPoint[DEFINDEX] = GetDefaultValue(PRI_DECPNT);
                m_PriDisplayDiv[DEFINDEX] = GetDefaultValue(PRI_DSPDIV);
                m_PriUnits[DEFINDEX] = GetDefaultValue(PRI_UNITS);
                m_SecDecimalPoint[DEFINDEX] = GetDefaultValue(SEC_DECPNT);
                m_SecDisplayDiv[DEFINDEX] = GetDefaultValue(SEC_DSPDIV);
                m_SecUnits[DEFINDEX] = GetDefaultValue(SEC_UNITS);
                // The secondary multiplier default is stored as a double; its range is not checked
                // here as it is in the SecondaryMultiplier setter.
                m_SecMultiplier[DEFINDEX] = Convert.ToDouble(GetDefaultValue(SEC_MULT), CultureInfo.InvariantCulture);
                // Case-insensitive: "on", "On" and "ON" all give true, and any other text gives
                // false.
                m_RattleTrap[DEFINDEX] = GetDefaultValue(RATLTRAP).ToUpper() == "ON" ? true : false;
                m_SampleRate[DEFINDEX] = GetDefaultValue(SMPRAT);
                m_DisplayRate[DEFINDEX] = GetDefaultValue(DSPRATE);
                m_analogFilter[DEFINDEX] = GetDefaultValue(ALGFLTR);

                (this as IReloadDefaults).ReloadDefaults();
                // ReloadDefaults marks the object dirty, so this call must come after it;
                // otherwise freshly loaded factory defaults would report unsaved changes.
                MarkAsNotDirty();
            }
            catch (Exception ex)
            {
                // Failures are written to the trace output and not rethrown, so callers cannot
                // tell that the defaults are incomplete.
                Trace.WriteLine(ex.ToString());
            }
        }


        /// <summary>
        /// Builds each TextList from the human-readable and machine-readable values looked up under
        /// the same key. An exception stops the sequence, so lists after the failing one keep their
        /// earlier contents or stay null.
        /// </summary>
        private void LoadLists()
        {
            try
            {
                // The first argument is the human-readable list and the second is the
                // machine-readable list for the key; the properties translate between the two
                // through GetHumanReadable and GetMachineReadable.
                m_ZTrackBands = new TextList(GetHRValue(ZTRKBND), GetMRValue(ZTRKBND));
                m_ZRanges = new TextList(GetHRValue(ZRANGE), GetMRValue(ZRANGE));
                m_MotionBands = new TextList(GetHRValue(MOTBAND), GetMRValue(MOTBAND));
                m_OverloadValues = new TextList(GetHRValue(OVRLOAD), GetMRValue(OVRLOAD));
                m_TareFunctions = new TextList(GetHRValue(TAREFN), GetMRValue(TAREFN));
                // Only the DIGFLTR1 lookup is read; DigitalFilter1 and DigitalFilter2 both
                // validate against this one list.
                m_DigitalFilters = new TextList(GetHRValue(DIGFLTR1), GetMRValue(DIGFLTR1));
                m_DFSensitivities = new TextList(GetHRValue(DFSENS), GetMRValue(DFSENS));
                m_DFThresholds = new TextList(GetHRValue(DFTHRH), GetMRValue(DFTHRH));
                // Built from the primary keys only; the secondary decimal point, display division
                // and units reuse these same lists.
                m_DecimalPoints = new TextList(GetHRValue(PRI_DECPNT), GetMRValue(PRI_DECPNT));
                m_DisplayDivisions = new TextList(GetHRValue(PRI_DSPDIV), GetMRValue(PRI_DSPDIV));
                m_Units = new TextList(GetHRValue(PRI_UNITS), GetMRValue(PRI_UNITS));
                m_DisplayRates = new TextList(GetHRValue(DSPRATE), GetMRValue(DSPRATE));
                m_SampleRates = new TextList(GetHRValue(SMPRAT), GetMRValue(SMPRAT));
                m_analogFilterList = new TextList(GetHRValue(ALGFLTR), GetMRValue(ALGFLTR));
            }
            catch (Exception ex)
            {
                // As in LoadFactoryDefaults, the error is only traced.
                Trace.WriteLine(ex.ToString());
            }
        }
        #endregion

        #region Configuration and Calibration

        /// <summary>
        /// Produces one KEY=value line per setting, each ending in CRLF and using the user slot's
        /// machine-readable code, followed by the calibration child's text. For example, a Grads
        /// value of 5000 gives the line GRADS=5000.
        /// </summary>
        protected internal override string GetConfigData()
        {
            // MaxDataLength is only the starting capacity; the builder grows if the text is
            // longer.
            StringBuilder sbConfig = new StringBuilder(MaxDataLength);
            sbConfig.Append(GRADS + "=" + m_Grads[USRINDEX].ToString() + "\r\n");
            sbConfig.Append(MOTBAND + "=" + m_MotionBand[USRINDEX] + "\r\n");
            sbConfig.Append(OVRLOAD + "=" + m_Overload[USRINDEX] + "\r\n");
            sbConfig.Append(ZRANGE + "=" + m_ZRange[USRINDEX] + "\r\n");
            sbConfig.Append(ZTRKBND + "=" + m_ZTrackBand[USRINDEX] + "\r\n");
            sbConfig.Append(TAREFN + "=" + m_TareFunction[USRINDEX] + "\r\n");
            sbConfig.Append(DIGFLTR1 + "=" + m_DigitalFilter1[USRINDEX].ToString() + "\r\n");
            sbConfig.Append(DIGFLTR2 + "=" + m_DigitalFilter2[USRINDEX] + "\r\n");
            sbConfig.Append(DFSENS + "=" + m_DFSensitivity[USRINDEX] + "\r\n");
            sbConfig.Append(DFTHRH + "=" + m_DFThreshold[USRINDEX] + "\r\n");
            sbConfig.Append(PRI_DECPNT + "=" + m_PriDecimalPoint[USRINDEX].ToString() + "\r\n");
            sbConfig.Append(PRI_DSPDIV + "=" + m_PriDisplayDiv[USRINDEX] + "\r\n");
            sbConfig.Append(PRI_UNITS + "=" + m_PriUnits[USRINDEX] + "\r\n");
            sbConfig.Append(SEC_DECPNT + "=" + m_SecDecimalPoint[USRINDEX].ToString() + "\r\n");
            sbConfig.Append(SEC_DSPDIV + "=" + m_SecDisplayDiv[USRINDEX] + "\r\n");
            sbConfig.Append(SEC_UNITS + "=" + m_SecUnits[USRINDEX] + "\r\n");
            // The multiplier is written through GetFormattedSecondaryMultiplier, so it is cut to
            // six digits, not written as the raw double.
            sbConfig.Append(SEC_MULT + "=" + GetFormattedSecondaryMultiplier() + "\r\n");
            // The boolean is written as ON or OFF, which matches the text that Load and
            // LoadFactoryDefaults expect for this key.
            sbConfig.Append(RATLTRAP + "=" + (m_RattleTrap[USRINDEX] ? "ON" : "OFF") + "\r\n");
            sbConfig.Append(SMPRAT + "=" + m_SampleRate[USRINDEX] + "\r\n");
            sbConfig.Append(DSPRATE + "=" + m_DisplayRate[USRINDEX] + "\r\n");
            sbConfig.Append(ALGFLTR + "=" + m_analogFilter[USRINDEX] + "\r\n");

            // Calibration configuration lines always follow the scale lines.
            sbConfig.Append(m_myCalibrationData.GetConfigData());
            // Calibration data is added only when IsSending is false, so the text built while
            // sending leaves it out.
            if (IsSending == false)
            {
                sbConfig.Append(m_myCalibrationData.GetCalibrationData());
            }

            return sbConfig.ToString();
        }

        /// <summary>
        /// Copies each DEFINDEX value into its USRINDEX slot, resets the calibration child the same
        /// way, and marks the node dirty. An explicit interface implementation, so callers must go
        /// through IReloadDefaults.
        /// </summary>
        void IReloadDefaults.ReloadDefaults()
        {
            // Each copy is a plain assignment; the values skip the range and list checks that the
            // property setters apply.
            m_Grads[USRINDEX] = m_Grads[DEFINDEX];
            m_MotionBand[USRINDEX] = m_MotionBand[DEFINDEX];
            m_Overload[USRINDEX] = m_Overload[DEFINDEX];
            m_ZTrackBand[USRINDEX] = m_ZTrackBand[DEFINDEX];
            m_ZRange[USRINDEX] = m_ZRange[DEFINDEX];
            m_TareFunction[USRINDEX] = m_TareFunction[DEFINDEX];
            m_DigitalFilter1[USRINDEX] = m_DigitalFilter1[DEFINDEX];
            m_DigitalFilter2[USRINDEX] = m_DigitalFilter2[DEFINDEX];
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
            m_RattleTrap[USRINDEX] = m_RattleTrap[DEFINDEX];
            m_DisplayRate[USRINDEX] = m_DisplayRate[DEFINDEX];
            m_analogFilter[USRINDEX] = m_analogFilter[DEFINDEX];

            (m_myCalibrationData as IReloadDefaults).ReloadDefaults();

            // Left dirty so the reset counts as a change; LoadFactoryDefaults clears the flag
            // again right after calling this.
            MarkAsDirty();
        }

        /// <summary>
        /// Builds the printable report from the public properties, so coded settings appear as
        /// their human-readable text, not as machine-readable codes. The calibration child's
        /// section comes last.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            // MaxPrintLength is only the initial capacity of the builder.
            StringBuilder sb = new StringBuilder(IndicatorChildBase.MaxPrintLength);

            // The section and element tokens come from the print controller, so it controls how
            // the report headings are marked.
            sb.Append(pc.SectionToken + "Scale Configuration\r\n");
            sb.Append(pc.ElementToken + "Scale\r\n");
            sb.Append("Graduations: " + this.Grads.ToString() + "\r\n");
            sb.Append("Motion Band: " + this.MotionBand + "\r\n");
            sb.Append("Tare Function: " + this.TareFunction + "\r\n");
            sb.Append("Overload: " + this.OverloadRange + "\r\n");
            sb.Append("Zero Track Band: " + this.ZeroTrackBand + "\r\n");
            sb.Append("Zero Range: " + this.ZeroRange + "\r\n");
            sb.Append("\r\n");
            sb.Append("Primary Decimal Point: " + this.PrimaryDecimalPoint + "\r\n");
            sb.Append("Primary Display Division: " + this.PrimaryDisplayDivision + "\r\n");
            sb.Append("Primary Units: " + this.PrimaryUnits + "\r\n");
            sb.Append("Secondary Decimal Point: " + this.SecondaryDecimalPoint + "\r\n");
            sb.Append("Secondary Display Division: " + this.SecondaryDisplayDivision + "\r\n");
            sb.Append("Secondary Units: " + this.SecondaryUnits + "\r\n");
            // Uses the same six-digit formatting as the configuration text.
            sb.Append("Secondary Multiplier: " + this.GetFormattedSecondaryMultiplier() + "\r\n");
            sb.Append("\r\n");
            sb.Append("Digital Filter 1: " + this.DigitalFilter1 + "\r\n");
            sb.Append("Digital Filter 2: " + this.DigitalFilter2 + "\r\n");
            sb.Append("Filter Sensitivity: " + this.DFSensitivity + "\r\n");
            sb.Append("Filter Threshold: " + this.DFThreshold + "\r\n");
            sb.Append("RattleTrap: " + (this.RattleTrap ? "ON" : "OFF") + "\r\n");
            sb.Append("Sample Rate: " + this.SampleRate + "\r\n");
            sb.Append("Display Rate: " + this.DisplayRate + "\r\n");
            sb.Append("Analog Filter: " + this.AnalogFilter + "\r\n");

            // The calibration child prints through its own IChildPrint implementation with the
            // same controller.
            sb.Append((m_myCalibrationData as IChildPrint).GetPrintData(pc));

            return sb.ToString();
        }

        /// <summary>
        /// Truncates the multiplier to at most six digits without rounding. For example, 0.45359237
        /// becomes "0.45359": the digits 0,4,5,3,5,9 reach the limit and the loop stops. Digits
        /// before the point count too, so 1234567 becomes "123456".
        /// </summary>
        public string GetFormattedSecondaryMultiplier()
        {
            // Converting to decimal before formatting gives plain invariant text with a '.'
            // separator and no exponent. Casting a double too large for decimal throws
            // OverflowException.
            string sMult = ((decimal)this.SecondaryMultiplier).ToString(CultureInfo.InvariantCulture);
            int nIntCount = 0;
            StringBuilder sbMult = new StringBuilder();
            // Copies characters one at a time and counts only those that parse as numbers.
            for (int i = 0; i < sMult.Length; i++)
            {
                string digit = sMult.Substring(i, 1);
                sbMult.Append(digit);
                double testValue;
                // A single character parses only if it is a digit; "." on its own does not parse,
                // so the decimal point is copied but not counted.
                if (Double.TryParse(digit, NumberStyles.AllowDecimalPoint, NumberFormatInfo.InvariantInfo, out testValue))
                    nIntCount++;
                // Stops right after the sixth digit is appended, so later digits are dropped
                // instead of rounded.
                if (nIntCount >= MAX_MULT_DIGITS)
                    break;
            }
            return sbMult.ToString();
        }

        /// <summary>
        /// Fills the settings from a parsed key/value configuration and then delegates to the
        /// calibration child. It returns false and changes nothing when the dictionary is null;
        /// otherwise it returns true and marks the scale part clean.
        /// </summary>
        public override bool Load(ListDictionary dicConfig)
        {
            bool ret = false;
            // A null dictionary skips all loading, including the calibration child.
            if (dicConfig != null) // got a valid configuration
            {
                // GRADS and SEC.MULT pass no lookup list because they are plain numbers, not
                // codes.
                LoadParmValueArray(dicConfig, null, GRADS, m_Grads);
                LoadParmValueArray(dicConfig, m_MotionBands, MOTBAND, m_MotionBand);
                LoadParmValueArray(dicConfig, m_OverloadValues, OVRLOAD, m_Overload);
                LoadParmValueArray(dicConfig, m_ZRanges, ZRANGE, m_ZRange);
                LoadParmValueArray(dicConfig, m_ZTrackBands, ZTRKBND, m_ZTrackBand);
                LoadParmValueArray(dicConfig, m_TareFunctions, TAREFN, m_TareFunction);
                LoadParmValueArray(dicConfig, m_DigitalFilters, DIGFLTR1, m_DigitalFilter1);
                // DIGFLTR2 is checked against the same list as DIGFLTR1.
                LoadParmValueArray(dicConfig, m_DigitalFilters, DIGFLTR2, m_DigitalFilter2);
                LoadParmValueArray(dicConfig, m_DFSensitivities, DFSENS, m_DFSensitivity);
                LoadParmValueArray(dicConfig, m_DFThresholds, DFTHRH, m_DFThreshold);
                LoadParmValueArray(dicConfig, m_DecimalPoints, PRI_DECPNT, m_PriDecimalPoint);
                LoadParmValueArray(dicConfig, m_DisplayDivisions, PRI_DSPDIV, m_PriDisplayDiv);
                LoadParmValueArray(dicConfig, m_Units, PRI_UNITS, m_PriUnits);
                // Secondary settings are matched against the lists built from the primary keys.
                LoadParmValueArray(dicConfig, m_DecimalPoints, SEC_DECPNT, m_SecDecimalPoint);
                LoadParmValueArray(dicConfig, m_DisplayDivisions, SEC_DSPDIV, m_SecDisplayDiv);
                LoadParmValueArray(dicConfig, m_Units, SEC_UNITS, m_SecUnits);
                // The secondary multiplier is read here without the .00001 to MaxWeightValue check
                // that its setter applies.
                LoadParmValueArray(dicConfig, null, SEC_MULT, m_SecMultiplier);
                LoadParmValueArray(dicConfig, m_SampleRates, SMPRAT, m_SampleRate);
                LoadParmValueArray(dicConfig, m_DisplayRates, DSPRATE, m_DisplayRate);
                LoadParmValueArray(dicConfig, m_analogFilterList, ALGFLTR, m_analogFilter);
                try
                {
                    // A missing RATLTRAP key makes the cast value null, and Trim then throws; the
                    // empty catch swallows that error and keeps the previous value. Unlike the
                    // defaults, this comparison is case-sensitive, so "on" reads as false.
                    m_RattleTrap[USRINDEX] = ((string)dicConfig[RATLTRAP]).Trim() == "ON" ? true : false;
                }
                catch { }

                // The calibration child reads its own keys from the same dictionary.
                m_myCalibrationData.Load(dicConfig);

                // Clears this node's flag only; IsDirty still reports true if the calibration
                // child is dirty.
                MarkAsNotDirty();
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Reads every setting, then the calibration data, from the indicator link through the comm
        /// overloads of LoadParmValueArray. It leaves the node dirty.
        /// </summary>
        public override bool GetFromIndicator(IIndicatorComm IndicatorComm)
        {
            // As written, the method always returns true.
            bool ret = true;
            LoadParmValueArray(IndicatorComm, GRADS, m_Grads);
            LoadParmValueArray(IndicatorComm, MOTBAND, m_MotionBand);
            LoadParmValueArray(IndicatorComm, OVRLOAD, m_Overload);
            LoadParmValueArray(IndicatorComm, ZRANGE, m_ZRange);
            LoadParmValueArray(IndicatorComm, ZTRKBND, m_ZTrackBand);
            LoadParmValueArray(IndicatorComm, TAREFN, m_TareFunction);
            LoadParmValueArray(IndicatorComm, DIGFLTR1, m_DigitalFilter1);
            LoadParmValueArray(IndicatorComm, DIGFLTR2, m_DigitalFilter2);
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
            LoadParmValueArray(IndicatorComm, ALGFLTR, m_analogFilter);
            // RATLTRAP is read into the bool array directly, unlike Load, which parses its ON/OFF
            // text by hand.
            LoadParmValueArray(IndicatorComm, RATLTRAP, m_RattleTrap);

            m_myCalibrationData.GetFromIndicator(IndicatorComm);

            // Unlike Load, which clears the flag, this leaves the node dirty, so IsDirty reports
            // true after a read from the indicator.
            MarkAsDirty();

            return ret;
        }

        #endregion

        #region Properties
        /// <summary>
        /// Exposes the calibration child itself, not a copy.
        /// </summary>
        public CalibrationData Calibration { get { return m_myCalibrationData; } }

        /// <summary>
        /// The node counts as dirty when either its own flag or the calibration child's flag is
        /// set.
        /// </summary>
        public override bool IsDirty
        {
            get
            {
                return (base.IsDirty || m_myCalibrationData.IsDirty);
            }
        }
        /// <summary>
        /// Graduation count kept as a plain integer, with no lookup list.
        /// </summary>
        public int Grads
        {
            get { return m_Grads[USRINDEX]; }
            set
            {
                // Accepts 1 up to MaxWeightValue inclusive. Zero, negative values or larger values
                // throw and leave the stored value unchanged.
                if (value <=0 || value > this.MaxWeightValue)
                    throw new ArgumentOutOfRangeException("Value out of range");
                m_Grads[USRINDEX] = value;
                MarkAsDirty();
            }
        }
        /// <summary>
        /// Every coded string property works this way. The getter turns the stored machine-readable
        /// code into display text. The setter accepts only display text that the list can
        /// translate, and any value it cannot translate throws without changing the stored value or
        /// the dirty flag.
        /// </summary>
        public string MotionBand
        {
            // Translates with the shared static list, so it relies on LoadLists having filled it.
            get { return m_MotionBands.GetHumanReadable(m_MotionBand[USRINDEX]); }
            set
            {
                // The setter takes the human-readable form and stores its machine-readable
                // counterpart.
                string mr = m_MotionBands.GetMachineReadable(value);
                // An empty translation is treated as a value that is not in the list.
                if (mr.Length > 0)
                {
                    m_MotionBand[USRINDEX] = mr;
                    MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }

        /// <summary>
        /// Shared list a caller can use to offer the accepted MotionBand values.
        /// </summary>
        public TextList MotionBands
        {
            get { return m_MotionBands; }
        }

        /// <summary>
        /// Stored under the OVRLOAD key, and validated against the overload list.
        /// </summary>
        public string OverloadRange
        {
            get { return m_OverloadValues.GetHumanReadable(m_Overload[USRINDEX]); }
            set 
            {
                string mr = m_OverloadValues.GetMachineReadable(value);
                if (mr.Length > 0)
                {
                    m_Overload[USRINDEX] = mr;
                    MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }
        public TextList OverloadRanges
        {
            get { return m_OverloadValues; }
        }

        /// <summary>
        /// Stored under ZTRKBND and translated through the zero-track-band list.
        /// </summary>
        public string ZeroTrackBand
        {
            get { return m_ZTrackBands.GetHumanReadable(m_ZTrackBand[USRINDEX]); }
            set
            {
                string mr = m_ZTrackBands.GetMachineReadable(value);
                if (mr.Length > 0)
                {
                    m_ZTrackBand[USRINDEX] = mr;
                    MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }
        public TextList ZeroTrackBands
        {
            get { return m_ZTrackBands; }
        }

        public string ZeroRange
        {
            get { return m_ZRanges.GetHumanReadable(m_ZRange[USRINDEX]); }
            set
            {
                string mr = m_ZRanges.GetMachineReadable(value);
                if (mr.Length > 0)
                {
                    m_ZRange[USRINDEX] = mr;
                    MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }
        public TextList ZeroRanges
        {
            get { return m_ZRanges; }
        }

        public string TareFunction
        {
            get { return m_TareFunctions.GetHumanReadable(m_TareFunction[USRINDEX]); }
            set
            {
                string mr = m_TareFunctions.GetMachineReadable(value);
                if (mr.Length > 0)
                {
                    m_TareFunction[USRINDEX] = mr;
                    MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }
        public TextList TareFunctions
        {
            get { return m_TareFunctions; }
        }

        /// <summary>
        /// DigitalFilter1 and DigitalFilter2 both translate through the same DigitalFilters list,
        /// so they offer and accept the same set of entries.
        /// </summary>
        public string DigitalFilter1
        {
            get { return m_DigitalFilters.GetHumanReadable(m_DigitalFilter1[USRINDEX]); }
            set
            {
                string mr = m_DigitalFilters.GetMachineReadable(value);
                if (mr.Length > 0)
                {
                    m_DigitalFilter1[USRINDEX] = mr;
                    MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }

        /// <summary>
        /// Uses the same list as DigitalFilter1, but stores its code in its own array under
        /// DIGFLTR2.
        /// </summary>
        public string DigitalFilter2
        {
            get { return m_DigitalFilters.GetHumanReadable(m_DigitalFilter2[USRINDEX]); }
            set
            {
                string mr = m_DigitalFilters.GetMachineReadable(value);
                if (mr.Length > 0)
                {
                    m_DigitalFilter2[USRINDEX] = mr;
                    MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }
        /// <summary>
        /// The one list behind both digital filter properties.
        /// </summary>
        public TextList DigitalFilters
        {
            get { return m_DigitalFilters; }
        }

        public string DFSensitivity
        {
            get { return m_DFSensitivities.GetHumanReadable(m_DFSensitivity[USRINDEX]); }
            set
            {
                string mr = m_DFSensitivities.GetMachineReadable(value);
                if (mr.Length > 0)
                {
                    m_DFSensitivity[USRINDEX] = mr;
                    MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }
        public TextList DFSensitivities
        {
            get { return m_DFSensitivities; }
        }

        public string DFThreshold
        {
            get { return m_DFThresholds.GetHumanReadable(m_DFThreshold[USRINDEX]); }
            set
            {
                string mr = m_DFThresholds.GetMachineReadable(value);
                if (mr.Length > 0)
                {
                    m_DFThreshold[USRINDEX] = mr;
                    MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }
        public TextList DFThresholds
        {
            get { return m_DFThresholds; }
        }

        #region Decimal Points and Display Divisions
        /// <summary>
        /// The primary and secondary decimal points share the DecimalPoints list but keep separate
        /// stored codes.
        /// </summary>
        public string PrimaryDecimalPoint
        {
            get { return m_DecimalPoints.GetHumanReadable(m_PriDecimalPoint[USRINDEX]); }
            set
            {
                string mr = m_DecimalPoints.GetMachineReadable(value);
                if (mr.Length > 0)
                {
                    m_PriDecimalPoint[USRINDEX] = mr;
                    MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }

        /// <summary>
        /// Validated against the list built from the primary decimal point key.
        /// </summary>
        public string SecondaryDecimalPoint
        {
            get { return m_DecimalPoints.GetHumanReadable(m_SecDecimalPoint[USRINDEX]); }
            set
            {
                string mr = m_DecimalPoints.GetMachineReadable(value);
                if (mr.Length > 0)
                {
                    m_SecDecimalPoint[USRINDEX] = mr;
                    MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }

        /// <summary>
        /// Shared by PrimaryDecimalPoint and SecondaryDecimalPoint.
        /// </summary>
        public TextList DecimalPoints
        {
            get { return m_DecimalPoints; }
        }

        public string PrimaryDisplayDivision
        {
            get { return m_DisplayDivisions.GetHumanReadable(m_PriDisplayDiv[USRINDEX]); }
            set
            {
                string mr = m_DisplayDivisions.GetMachineReadable(value);
                if (mr.Length > 0)
                {
                    m_PriDisplayDiv[USRINDEX] = mr;
                    MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }

        public string SecondaryDisplayDivision
        {
            get { return m_DisplayDivisions.GetHumanReadable(m_SecDisplayDiv[USRINDEX]); }
            set
            {
                string mr = m_DisplayDivisions.GetMachineReadable(value);
                if (mr.Length > 0)
                {
                    m_SecDisplayDiv[USRINDEX] = mr;
                    MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }

        public TextList DisplayDivisions
        {
            get { return m_DisplayDivisions; }
        }
        #endregion Decimal Points and Display Divisions

        #region Units
        /// <summary>
        /// Primary and secondary units share the Units list built from the primary units key.
        /// </summary>
        public string PrimaryUnits
        {
            get { return m_Units.GetHumanReadable(m_PriUnits[USRINDEX]); }
            set
            {
                string mr = m_Units.GetMachineReadable(value);
                if (mr.Length > 0)
                {
                    m_PriUnits[USRINDEX] = mr;
                    MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }

        public string SecondaryUnits
        {
            get { return m_Units.GetHumanReadable(m_SecUnits[USRINDEX]); }
            set
            {
                string mr = m_Units.GetMachineReadable(value);
                if (mr.Length > 0)
                {
                    m_SecUnits[USRINDEX] = mr;
                    MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }
        public TextList Units
        {
            get { return m_Units; }
        }
        #endregion Units

        /// <summary>
        /// Secondary multiplier held as a double; its text form in configuration and print output
        /// is cut to six digits by GetFormattedSecondaryMultiplier.
        /// </summary>
        public double SecondaryMultiplier
        {
            get { return m_SecMultiplier[USRINDEX]; }
            set
            {
                // Accepts .00001 up to MaxWeightValue inclusive. Smaller values, including zero
                // and negatives, throw and leave the stored value unchanged.
                if (value < .00001 || value > this.MaxWeightValue)
                    throw new ArgumentOutOfRangeException("Value out of range");

                m_SecMultiplier[USRINDEX] = value;
                MarkAsDirty();
            }
        }

        /// <summary>
        /// Instance wrapper over the static base value, used as the upper bound in the Grads and
        /// SecondaryMultiplier setters.
        /// </summary>
        public int MaxWeightValue
        {
            get { return IndicatorChildBase.MaxWeightValue; }
        }

        /// <summary>
        /// Plain on/off flag with no validation; every assignment marks the node dirty, even when
        /// the value does not change.
        /// </summary>
        public bool RattleTrap
        {
            get { return m_RattleTrap[USRINDEX]; }
            set
            {
                m_RattleTrap[USRINDEX] = value;
                MarkAsDirty();
            }
        }

        /// <summary>
        /// Stored under SMPRAT and translated through the sample-rate list.
        /// </summary>
        public string SampleRate
        {
            get { return m_SampleRates.GetHumanReadable(m_SampleRate[USRINDEX]); }
            set
            {
                string mr = m_SampleRates.GetMachineReadable(value);
                if (mr.Length > 0)
                {
                    m_SampleRate[USRINDEX] = mr;
                    MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }

        public TextList SampleRates
        {
            get { return m_SampleRates; }
        }

        /// <summary>
        /// Stored under DSPRATE and translated through the display-rate list.
        /// </summary>
        public string DisplayRate
        {
            get { return m_DisplayRates.GetHumanReadable(m_DisplayRate[USRINDEX]); }
            set
            {
                string mr = m_DisplayRates.GetMachineReadable(value);
                if (mr.Length > 0)
                {
                    m_DisplayRate[USRINDEX] = mr;
                    MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }

        /// <summary>
        /// Shared lists that callers can use to offer the accepted display-rate and analog-filter
        /// values.
        /// </summary>
        public TextList DisplayRates { get { return m_DisplayRates; } }
        public TextList AnalogFilterList { get { return m_analogFilterList; } }
        /// <summary>
        /// Stored under ALGFLTR and translated through AnalogFilterList in the same way as the
        /// other coded settings.
        /// </summary>
        public string AnalogFilter
        {
            get { return m_analogFilterList.GetHumanReadable(m_analogFilter[USRINDEX]); }
            set
            {
                string mr = m_analogFilterList.GetMachineReadable(value);
                if (mr.Length > 0)
                {
                    m_analogFilter[USRINDEX] = mr;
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
