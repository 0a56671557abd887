/*
 * Keeps a set of scale parameters, each as a pair of values: a factory default and a working
 * value. The defaults come from the XML dataset selected by XPATH, and the working values are
 * edited through validated properties or filled by Load from a configuration dictionary or by
 * GetFromIndicator from the device. Most parameters are stored as machine-readable codes and shown
 * as human-readable text. The translation goes through static TextLists that every instance
 * shares. GetConfigData turns the working values into key=value text and GetPrintData turns them
 * into a printable report. Each load, reset, dirty check and output step also forwards to the
 * CalibrationData child, and there is only one instance at a time, handed out by Create.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Globalization;
using System.Collections.Specialized;
using System.Diagnostics;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev120
{
  
	/// <summary>
    /// Summary description for ScalesData.
    /// </summary>
    public sealed class ScalesData : IndicatorChildBase, IReloadDefaults, IChildPrint, IDisposable
    {
        /// <summary>
        /// The lookup lists are static, so every instance shares them; each construction rebuilds
        /// them in LoadLists from the human-readable and machine-readable values stored under a
        /// parameter key. The property getters and setters below use them to translate between the
        /// text a user sees and the code that is stored and sent.
        /// </summary>
        private static TextList m_ZTrackBands; 
        private static TextList m_ZRanges;
        private static TextList m_MotionBands;
        private static TextList m_OverloadValues;
        private static TextList m_DigitalFilters;
        private static TextList m_DFSensitivities;
        private static TextList m_DFThresholds;
        private static TextList m_DecimalPoints;
        private static TextList m_DisplayDivisions;
        private static TextList m_Units;
        private static TextList m_SampleRates;
        private static TextList m_DisplayRates;
		private static TextList m_pgaModeList;

		// object references
        private CalibrationData m_myCalibrationData;
        /// <summary>
        /// The one instance that Create hands out. Dispose sets it back to null, so the next Create
        /// builds a fresh object from the document it is given.
        /// </summary>
        private static ScalesData m_singletonInstance;

        // private strings
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='Scale']";

        /// <summary>
        /// Each parameter keeps two slots, indexed by DEFINDEX and USRINDEX. One is the factory
        /// default read from the dataset; the other is the working value that the properties edit,
        /// that Load and GetFromIndicator fill, and that GetConfigData writes. ReloadDefaults
        /// copies the first slot over the second.
        /// </summary>
        private string[] m_pgaMode = new string[2];
        /// <summary>
        /// Each key constant names its parameter in the dataset, in the configuration dictionary,
        /// in the indicator reads and in the config text.
        /// </summary>
        private const string PGA = "PGA";

        /// <summary>
        /// Graduations are held as a plain int rather than a list code, so they have no TextList;
        /// the setter checks them against MaxWeightValue.
        /// </summary>
        private int[] m_Grads = new int[2];
        private const string GRADS = "GRADS";

        private string[] m_MotionBand = new string[2];
        private const string MOTBAND = "MOTBAND";

        private string[] m_Overload = new string[2];
        private const string OVRLOAD = "OVRLOAD";

        private string[] m_ZTrackBand = new string[2];
        private const string ZRANGE = "ZRANGE";

        private string[] m_ZRange = new string[2];
        private const string ZTRKBND = "ZTRKBND";

        private string[] m_DigitalFilter1 = new string[2];
        private const string DIGFLTR1 = "DIGFLTR1";

        private string[] m_DigitalFilter2 = new string[2];
        private const string DIGFLTR2 = "DIGFLTR2";

        private string[] m_DigitalFilter3 = new string[2];
        private const string DIGFLTR3 = "DIGFLTR3";

        private string[] m_DFSensitivity = new string[2];
        private const string DFSENS = "DFSENS";

        private string[] m_DFThreshold = new string[2];
        private const string DFTHRH = "DFTHRH";

        private string[] m_PriDecimalPoint = new string[2];
        private const string PRI_DECPNT = "PRI.DECPNT";

        private string[] m_PriDisplayDiv = new string[2];
        private const string PRI_DSPDIV = "PRI.DSPDIV";

        private string[] m_PriUnits = new string[2];
        private const string PRI_UNITS = "PRI.UNITS";

        private string[] m_SecDecimalPoint = new string[2];
        private const string SEC_DECPNT = "SEC.DECPNT";

        private string[] m_SecDisplayDiv = new string[2];
        private const string SEC_DSPDIV = "SEC.DSPDIV";

        private string[] m_SecUnits = new string[2];
        private const string SEC_UNITS = "SEC.UNITS";

        /// <summary>
        /// A plain number, like Grads; the setter limits it to .00001 through MaxWeightValue, and
        /// config text takes it from GetFormattedSecondaryMultiplier.
        /// </summary>
        private double[] m_SecMultiplier = new double[2];
        private const string SEC_MULT = "SEC.MULT";

        private string[] m_SampleRate = new string[2];

        private const string DSPRAT = "DSPRAT";
        private string[] m_DisplayRate = new string[2];

        private const string SMPRAT = "SMPRAT";
        

        /// <summary>
        /// Number of numeric characters that GetFormattedSecondaryMultiplier keeps; separators are
        /// copied but do not count toward it.
        /// </summary>
        private const int MAX_MULT_DIGITS = 6;

        /*************************************************************************/
		/*************************************************************************/
		/**********************        CONSTRUCTORS        ***********************/
		/*************************************************************************/
		/*************************************************************************/

        private ScalesData(XmlDocument xmlDoc, IIndicator indicator) : base(xmlDoc, XPATH, indicator)
        {
            // The shared lists are built after the base constructor has run with the dataset found
            // by XPATH.
            LoadLists();
        }

        /// <summary>
        /// The arguments are used only when no instance exists. Later calls return the existing
        /// object unchanged, even when given another document or indicator, until Dispose clears
        /// it.
        /// </summary>
        public static ScalesData Create(XmlDocument xmlDoc, IIndicator indicator)
        {
            if (m_singletonInstance == null)
            {
                m_singletonInstance = new ScalesData(xmlDoc, indicator);
            }

            return m_singletonInstance;
        }

        public void Dispose()
        {
            // Clearing the static reference lets the next Create construct a new instance. The
            // static lists are left in place until that construction rebuilds them.
            m_singletonInstance = null;
            m_myCalibrationData.Dispose();
            m_myCalibrationData = null;
        }

        /*************************************************************************/
		/*************************************************************************/
		/************************        METHODS        **************************/
		/*************************************************************************/
		/*************************************************************************/
        protected internal override string ObjectName()
        {
            return "Scale Data";
        }

        protected override void CreateMyChildren(XmlDocument xmlDoc)
        {
            // The calibration child gets the same document and indicator. Load, GetFromIndicator,
            // ReloadDefaults, IsDirty, GetConfigData and GetPrintData all call into it, so it must
            // exist before any of them runs.
            m_myCalibrationData = CalibrationData.Create(xmlDoc, Indicator);
        }

        protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
        {
            // Any exception is written to the trace and not rethrown. Fields after the one that
            // failed keep their earlier values, and the dirty state is not reset.
            try
            {
				
				m_pgaMode[DEFINDEX] = GetDefaultValue(PGA);
                // GRADS and SEC.MULT defaults are parsed with the invariant culture, so the
                // dataset must use a point as decimal separator; "0.5" reads as 0.5 even where the
                // current culture uses a comma.
                m_Grads[DEFINDEX] = Convert.ToInt32(GetDefaultValue(GRADS), CultureInfo.InvariantCulture);
                m_MotionBand[DEFINDEX] = GetDefaultValue(MOTBAND);
                m_Overload[DEFINDEX] = GetDefaultValue(OVRLOAD);
                m_ZTrackBand[DEFINDEX] = GetDefaultValue(ZTRKBND);
                m_ZRange[DEFINDEX] = GetDefaultValue(ZRANGE);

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

                m_DisplayRate[DEFINDEX] = GetDefaultValue(DSPRAT);
                m_SampleRate[DEFINDEX] = GetDefaultValue(SMPRAT);
                
                ((IReloadDefaults)this).ReloadDefaults();
                // ReloadDefaults has just copied the defaults into the working slots and marked
                // the object dirty. Marking it clean here makes freshly loaded factory values
                // count as unchanged.
                MarkAsNotDirty();
            }
            catch (Exception exc)
            {
                Trace.WriteLine(exc.ToString());
            }
        }

        
        /// <summary>
        /// One list is built per choice set. The three digital filters share the list read under
        /// DIGFLTR1. The secondary decimal point, display division and units reuse the lists read
        /// under the primary keys. Grads and the secondary multiplier have no list. On an exception
        /// the remaining lists keep whatever they held before, or stay null on a first
        /// construction.
        /// </summary>
        private void LoadLists()
        {
            try
            {
				
				m_pgaModeList = new TextList(GetHRValue(PGA), GetMRValue(PGA));
                m_ZTrackBands = new TextList(GetHRValue(ZTRKBND), GetMRValue(ZTRKBND));
                m_ZRanges = new TextList(GetHRValue(ZRANGE), GetMRValue(ZRANGE));
                m_MotionBands = new TextList(GetHRValue(MOTBAND), GetMRValue(MOTBAND));
                m_OverloadValues = new TextList(GetHRValue(OVRLOAD), GetMRValue(OVRLOAD));
                m_DigitalFilters = new TextList(GetHRValue(DIGFLTR1), GetMRValue(DIGFLTR1));
                m_DFSensitivities = new TextList(GetHRValue(DFSENS), GetMRValue(DFSENS));
                m_DFThresholds = new TextList(GetHRValue(DFTHRH), GetMRValue(DFTHRH));
                m_DecimalPoints = new TextList(GetHRValue(PRI_DECPNT), GetMRValue(PRI_DECPNT));
                m_DisplayDivisions = new TextList(GetHRValue(PRI_DSPDIV), GetMRValue(PRI_DSPDIV));
                m_Units = new TextList(GetHRValue(PRI_UNITS), GetMRValue(PRI_UNITS));
                m_DisplayRates = new TextList(GetHRValue(DSPRAT), GetMRValue(DSPRAT));
                m_SampleRates = new TextList(GetHRValue(SMPRAT), GetMRValue(SMPRAT));
            }
            catch (Exception exc)
            {
                Trace.WriteLine(exc.ToString());
            }
        }

        /// <summary>
        /// Writes one key=value line per parameter, each ended with CRLF, in a fixed order, then
        /// appends the calibration config text. With Grads at 10000, for example, the second line
        /// is "GRADS=10000". List-valued parameters are written as their stored machine-readable
        /// codes, not the human-readable text the getters return.
        /// </summary>
        protected internal override string GetConfigData()
        {
            StringBuilder sb = new StringBuilder(MaxDataLength);

            // Scale data parameters
            sb.Append(String.Format("{0}={1}\r\n", PGA, m_pgaMode[USRINDEX]));
            sb.Append(String.Format("{0}={1}\r\n", GRADS, m_Grads[USRINDEX]));
            sb.Append(String.Format("{0}={1}\r\n", MOTBAND, m_MotionBand[USRINDEX]));
            sb.Append(String.Format("{0}={1}\r\n", OVRLOAD, m_Overload[USRINDEX]));
            sb.Append(String.Format("{0}={1}\r\n", ZRANGE, m_ZRange[USRINDEX]));
            sb.Append(String.Format("{0}={1}\r\n", ZTRKBND, m_ZTrackBand[USRINDEX]));

            // filter data parameters
            sb.Append(String.Format("{0}={1}\r\n", DIGFLTR1, m_DigitalFilter1[USRINDEX]));
            sb.Append(String.Format("{0}={1}\r\n", DIGFLTR2, m_DigitalFilter2[USRINDEX]));
            sb.Append(String.Format("{0}={1}\r\n", DIGFLTR3, m_DigitalFilter3[USRINDEX]));
            sb.Append(String.Format("{0}={1}\r\n", DFSENS, m_DFSensitivity[USRINDEX]));
            sb.Append(String.Format("{0}={1}\r\n", DFTHRH, m_DFThreshold[USRINDEX]));

            // primary weight readout data parameters
            sb.Append(String.Format("{0}={1}\r\n", PRI_DECPNT, m_PriDecimalPoint[USRINDEX]));
            sb.Append(String.Format("{0}={1}\r\n", PRI_DSPDIV, m_PriDisplayDiv[USRINDEX]));
            sb.Append(String.Format("{0}={1}\r\n", PRI_UNITS, m_PriUnits[USRINDEX]));

            // secondary display division data parameters
            sb.Append(String.Format("{0}={1}\r\n", SEC_DECPNT, m_SecDecimalPoint[USRINDEX]));
            sb.Append(String.Format("{0}={1}\r\n", SEC_DSPDIV, m_SecDisplayDiv[USRINDEX]));
            sb.Append(String.Format("{0}={1}\r\n", SEC_UNITS, m_SecUnits[USRINDEX]));
            // The multiplier is written through GetFormattedSecondaryMultiplier, so the digits
            // after the sixth numeric character are dropped; its decimal separator is sent as a point.
            sb.Append(String.Format("{0}={1}\r\n", SEC_MULT, GetFormattedSecondaryMultiplier().Replace(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator, ".")));

            // rate data parameters
            sb.Append(String.Format("{0}={1}\r\n", DSPRAT, m_DisplayRate[USRINDEX]));
            sb.Append(String.Format("{0}={1}\r\n", SMPRAT, m_SampleRate[USRINDEX]));

            // calibration data string
            sb.Append(m_myCalibrationData.GetConfigData());

            // The calibration data itself is appended only when IsSending is false; while sending,
            // only the calibration config lines are included.
            if (!IsSending)
                sb.Append(m_myCalibrationData.GetCalibrationData());

            return sb.ToString();
        }

        /// <summary>
        /// Copies every default slot into its working slot, has the calibration child do the same,
        /// and then marks the object dirty so the restored values count as a pending change. This
        /// is an explicit interface implementation, so it is reached only through an
        /// IReloadDefaults reference, as the cast in LoadFactoryDefaults does.
        /// </summary>
        void IReloadDefaults.ReloadDefaults()
        {
            m_pgaMode[USRINDEX] = m_pgaMode[DEFINDEX];
            m_Grads[USRINDEX] = m_Grads[DEFINDEX];
            m_MotionBand[USRINDEX] = m_MotionBand[DEFINDEX];
            m_Overload[USRINDEX] = m_Overload[DEFINDEX];
            m_ZTrackBand[USRINDEX] = m_ZTrackBand[DEFINDEX];
            m_ZRange[USRINDEX] = m_ZRange[DEFINDEX];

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

            
            ((IReloadDefaults)m_myCalibrationData).ReloadDefaults();
            MarkAsDirty();
        }

        /// <summary>
        /// The report opens with the controller's section and element tokens, followed by "Label:
        /// value" lines. The values are read through the public properties, so list values appear
        /// in human-readable form. Blank lines separate the first two groups, and the calibration
        /// report follows the last line.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            StringBuilder sb = new StringBuilder(MaxPrintLength);

            sb.Append(String.Format("{0}Scale Configuration\r\n", pc.SectionToken));
            sb.Append(String.Format("{0}Scale\r\n", pc.ElementToken));
            sb.Append(String.Format("PGA Mode{0}{1}\r\n", ": ", PGAMode));
            sb.Append(String.Format("Graduations{0}{1}\r\n", ": ", Grads));
            sb.Append(String.Format("Motion Band{0}{1}\r\n", ": ", MotionBand));
            sb.Append(String.Format("Overload{0}{1}\r\n", ": ", OverloadRange));
            sb.Append(String.Format("Zero Track Band{0}{1}\r\n", ": ", ZeroTrackBand));
            sb.Append(String.Format("Zero Range{0}{1}\r\n", ": ", ZeroRange));
            sb.Append("\r\n");

            sb.Append(String.Format("Primary Decimal Point{0}{1}\r\n", ": ", PrimaryDecimalPoint));
            sb.Append(String.Format("Primary Display Division{0}{1}\r\n", ": ", PrimaryDisplayDivision));
            sb.Append(String.Format("Primary Units{0}{1}\r\n", ": ", PrimaryUnits));
            sb.Append(String.Format("Secondary Decimal Point{0}{1}\r\n", ": ", SecondaryDecimalPoint));
            sb.Append(String.Format("Secondary Display Division{0}{1}\r\n", ": ", SecondaryDisplayDivision));
            sb.Append(String.Format("Secondary Units{0}{1}\r\n", ": ", SecondaryUnits));
            // Unlike the config text, the report shows the multiplier as the full double in the
            // current culture, not cut down by GetFormattedSecondaryMultiplier.
            sb.Append(String.Format("Secondary Multiplier{0}{1}\r\n", ": ", SecondaryMultiplier));
            sb.Append("\r\n");

            sb.Append(String.Format("Digital Filter 1{0}{1}\r\n", ": ", DigitalFilter1));
            sb.Append(String.Format("Digital Filter 2{0}{1}\r\n", ": ", DigitalFilter2));
            sb.Append(String.Format("Digital Filter 3{0}{1}\r\n", ": ", DigitalFilter3));
            sb.Append(String.Format("Filter Sensitivity{0}{1}\r\n", ": ", DFSensitivity));
            sb.Append(String.Format("Filter Threshold{0}{1}\r\n", ": ", DFThreshold));

            sb.Append(String.Format("Sample Rate{0}{1}\r\n", ": ", SampleRate));
            sb.Append(String.Format("Display Rate{0}{1}\r\n", ": ", DisplayRate));

            sb.Append(((IChildPrint)m_myCalibrationData).GetPrintData(pc));

            return sb.ToString();
        }

        /// <summary>
        /// Copies the multiplier's text one character at a time until six numeric characters have
        /// been copied, truncating without rounding. For example, 1.2345678 gives "1.23456": the
        /// point is copied but not counted, and the loop stops after the digit 6. A value such as
        /// 12.5 ends before reaching the limit and stays "12.5".
        /// </summary>
        public string GetFormattedSecondaryMultiplier()
        {
            // ToString here uses the current culture, but each character is then tested with
            // invariant rules. A culture's decimal comma is therefore copied like any other
            // separator and not counted. The decimal form never has an exponent, so 0.00001 stays
            // "0.00001".
            string multiplier = ((decimal)SecondaryMultiplier).ToString();

            // Counts only characters that parse as a number on their own. Under invariant rules a
            // lone point does not parse, so it is copied without being counted.
            int multCount = 0;

            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < multiplier.Length; i++)
            {
                string digit = multiplier.Substring(i, 1);
                // The character is appended before the count is checked, so the sixth digit itself
                // is kept and the loop stops right after it.
                sb.Append(digit);
                double val;

                // Each character is tested on its own with NumberStyles.AllowDecimalPoint and
                // invariant rules; only a character that parses adds to the count.
                if (double.TryParse(digit, NumberStyles.AllowDecimalPoint, 
                    NumberFormatInfo.InvariantInfo, out val) == true)
                    multCount++;

                // Stopping here drops every later character, including any digits still to come.
                if (multCount >= MAX_MULT_DIGITS)
                    break;
            }

            return sb.ToString();
        }

        /***********************************************************************/
		/***********************************************************************/
		/************************      PROPERTIES       ************************/
		/***********************************************************************/
		/***********************************************************************/
        public override bool Load(ListDictionary dicConfig)
        {
            // Returns false and changes nothing when dicConfig is null. Otherwise each parameter
            // is read from the dictionary by its key, together with its list, and then the
            // calibration child loads from the same dictionary. Finally the object is marked
            // clean, so a freshly loaded configuration counts as unchanged.
            bool bRtn = false;

            if (dicConfig != null)
            {
                LoadParmValueArray(dicConfig, m_pgaModeList, PGA, m_pgaMode);
                // Numeric parameters such as GRADS pass null in place of a list.
                LoadParmValueArray(dicConfig, null, GRADS, m_Grads);
                LoadParmValueArray(dicConfig, m_MotionBands, MOTBAND, m_MotionBand);
                LoadParmValueArray(dicConfig, m_OverloadValues, OVRLOAD, m_Overload);
                LoadParmValueArray(dicConfig, m_ZRanges, ZRANGE, m_ZRange);
                LoadParmValueArray(dicConfig, m_ZTrackBands, ZTRKBND, m_ZTrackBand);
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
                // SEC.MULT is numeric as well, so it also passes null in place of a list.
                LoadParmValueArray(dicConfig, null, SEC_MULT, m_SecMultiplier);
                LoadParmValueArray(dicConfig, m_SampleRates, SMPRAT, m_SampleRate);
                LoadParmValueArray(dicConfig, m_DisplayRates, DSPRAT, m_DisplayRate);
                // The calibration child's Load result is not used; this method returns true once
                // the dictionary is non-null.
                m_myCalibrationData.Load(dicConfig);

                MarkAsNotDirty();
                bRtn = true;
            }

            return bRtn;
        }

        /// <summary>
        /// Reads each parameter from the indicator by its key, without lists, and then reads the
        /// calibration child. Unlike Load it marks the object dirty, so values read from the device
        /// count as unsaved changes. It always returns true.
        /// </summary>
        public override bool GetFromIndicator(IIndicatorComm IndicatorComm)
        {
            LoadParmValueArray(IndicatorComm, PGA, m_pgaMode);
            LoadParmValueArray(IndicatorComm, GRADS, m_Grads);
            LoadParmValueArray(IndicatorComm, MOTBAND, m_MotionBand);
            LoadParmValueArray(IndicatorComm, OVRLOAD, m_Overload);
            LoadParmValueArray(IndicatorComm, ZRANGE, m_ZRange);
            LoadParmValueArray(IndicatorComm, ZTRKBND, m_ZTrackBand);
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
            LoadParmValueArray(IndicatorComm, DSPRAT, m_DisplayRate);
            // The calibration values are read after this object's own parameters.
            m_myCalibrationData.GetFromIndicator(IndicatorComm);
            MarkAsDirty();

            return true;
        }

        public CalibrationData Calibration
        {
            get { return m_myCalibrationData; }
        }


        /// <summary>
        /// True when either this object or its calibration child has changes, so an edit made only
        /// to the calibration still shows here.
        /// </summary>
        public override bool IsDirty
        {
            get
            {
                return (base.IsDirty || m_myCalibrationData.IsDirty);
            }
        }


        /// <summary>
        /// GRADUATIONS
        /// </summary>
        public int Grads
        {
            get { return m_Grads[USRINDEX]; }
            // Accepts 1 through MaxWeightValue inclusive. Zero or a negative value throws
            // ArgumentOutOfRangeException and leaves the stored value and the dirty state
            // untouched.
            set
            {
                if (value > 0 && value <= MaxWeightValue)
                {
                    m_Grads[USRINDEX] = value;
                    MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }

        /// <summary>
        /// MOTION BAND
        /// </summary>
        public string MotionBand
        {
            // The getter turns the stored code into human-readable text through the shared list.
            // The setter maps text back to a code, and an empty result, meaning the text is not in
            // the list, throws ArgumentOutOfRangeException without storing or marking dirty. The
            // other list-valued properties below follow this same pattern.
            get { return m_MotionBands.GetHumanReadable(m_MotionBand[USRINDEX]); }
            set 
            {
                string enumString = m_MotionBands.GetMachineReadable(value);
                if (enumString.Length > 0)
                {
                    m_MotionBand[USRINDEX] = enumString;
                    MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }

        /// <summary>
        /// Returns the shared list itself, for example to offer the allowed choices. Because it is
        /// static, every instance returns the same object.
        /// </summary>
        public TextList MotionBands
        {
            get { return m_MotionBands; }
        }

        /// <summary>
        /// OVERLOAD RANGE
        /// </summary>
        public string OverloadRange
        {
            get { return m_OverloadValues.GetHumanReadable(m_Overload[USRINDEX]); }
            set
            {
                string enumString = m_OverloadValues.GetMachineReadable(value);
                if (enumString.Length > 0)
                {
                    m_Overload[USRINDEX] = enumString;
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
        /// ZERO TRACK BAND
        /// </summary>
        public string ZeroTrackBand
        {
            get { return m_ZTrackBands.GetHumanReadable(m_ZTrackBand[USRINDEX]); }
            set 
            {
                string enumString = m_ZTrackBands.GetMachineReadable(value);
                if (enumString.Length > 0)
                {
                    m_ZTrackBand[USRINDEX] = enumString;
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
        
        /// <summary>
        /// ZERO RANGE
        /// </summary>
        public string ZeroRange
        {
            get { return m_ZRanges.GetHumanReadable(m_ZRange[USRINDEX]); }
            set
            {
                string enumString = m_ZRanges.GetMachineReadable(value);
                if (enumString.Length > 0)
                {
                    m_ZRange[USRINDEX] = enumString;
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

        /// <summary>
        /// DIGITAL FILTER 1
        /// </summary>
        public string DigitalFilter1
        {
            // All three digital filters translate through the one list read under DIGFLTR1, so
            // they accept the same set of choices.
            get { return m_DigitalFilters.GetHumanReadable(m_DigitalFilter1[USRINDEX]); }
            set 
            {
                string enumString = m_DigitalFilters.GetMachineReadable(value);
                if (enumString.Length > 0)
                {
                    m_DigitalFilter1[USRINDEX] = enumString;
                    MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }

        /// <summary>
        /// DIGITAL FILTER 2
        /// </summary>
        public string DigitalFilter2
        {
            get { return m_DigitalFilters.GetHumanReadable(m_DigitalFilter2[USRINDEX]); }
            set 
            {
                string enumString = m_DigitalFilters.GetMachineReadable(value);
                if (enumString.Length > 0)
                {
                    m_DigitalFilter2[USRINDEX] = enumString;
                    MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }

        /// <summary>
        /// DIGITAL FILTER 3
        /// </summary>
        public string DigitalFilter3
        {
            get { return m_DigitalFilters.GetHumanReadable(m_DigitalFilter3[USRINDEX]); }
            set
            {
                string enumString = m_DigitalFilters.GetMachineReadable(value);
                if (enumString.Length > 0)
                {
                    m_DigitalFilter3[USRINDEX] = enumString;
                    MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }

        public TextList DigitalFilters
        {
            get { return m_DigitalFilters; }
        }

        /// <summary>
        /// DF SENSITIVITY
        /// </summary>
        public string DFSensitivity
        {
            // Sensitivity has its own list, separate from the filter list.
            get { return m_DFSensitivities.GetHumanReadable(m_DFSensitivity[USRINDEX]); }
            set
            {
                string enumString = m_DFSensitivities.GetMachineReadable(value);
                if (enumString.Length > 0)
                {
                    m_DFSensitivity[USRINDEX] = enumString;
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
        /// <summary>
        /// DF THRESHOLD
        /// </summary>
        public string DFThreshold
        {
            get { return m_DFThresholds.GetHumanReadable(m_DFThreshold[USRINDEX]); }
            set
            {
                string enumString = m_DFThresholds.GetMachineReadable(value);
                if (enumString.Length > 0)
                {
                    m_DFThreshold[USRINDEX] = enumString;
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
        /// <summary>
        /// PRIMARY DECIMAL POINT
        /// </summary>
        public string PrimaryDecimalPoint
        {
            // The primary and secondary decimal points share one list, built from the PRI.DECPNT
            // values.
            get { return m_DecimalPoints.GetHumanReadable(m_PriDecimalPoint[USRINDEX]); }
            set 
            {
                string enumString = m_DecimalPoints.GetMachineReadable(value);
                if (enumString.Length > 0)
                {
                    m_PriDecimalPoint[USRINDEX] = enumString;
                    MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }

        /// <summary>
        /// SECONDARY DECIMAL POINT
        /// </summary>
        public string SecondaryDecimalPoint
        {
            // Secondary decimal point text is looked up in the same list as the primary, so both
            // accept the same choices.
            get { return m_DecimalPoints.GetHumanReadable(m_SecDecimalPoint[USRINDEX]); }
            set 
            {
                string enumString = m_DecimalPoints.GetMachineReadable(value);
                if (enumString.Length > 0)
                {
                    m_SecDecimalPoint[USRINDEX] = enumString;
                    MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }

        public TextList DecimalPoints
        {
            get { return m_DecimalPoints; }
        }

        /// <summary>
        /// PRIMARY DISPLAY DIVISION
        /// </summary>
        public string PrimaryDisplayDivision
        {
            // The display divisions list is built from the PRI.DSPDIV values and also serves the
            // secondary division.
            get { return m_DisplayDivisions.GetHumanReadable(m_PriDisplayDiv[USRINDEX]); }
            set
            {
                string enumString = m_DisplayDivisions.GetMachineReadable(value);
                if (enumString.Length > 0)
                {
                    m_PriDisplayDiv[USRINDEX] = enumString;
                    MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }

        /// <summary>
        /// SECONDARY DISPLAY DIVISION
        /// </summary>
        public string SecondaryDisplayDivision
        {
            get { return m_DisplayDivisions.GetHumanReadable(m_SecDisplayDiv[USRINDEX]); }
            set
            {
                string enumString = m_DisplayDivisions.GetMachineReadable(value);
                if (enumString.Length > 0)
                {
                    m_SecDisplayDiv[USRINDEX] = enumString;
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

        /// <summary>
        /// PRIMARY UNITS
        /// </summary>
        public string PrimaryUnits
        {
            // The units list is built from the PRI.UNITS values and also serves the secondary
            // units.
            get { return m_Units.GetHumanReadable(m_PriUnits[USRINDEX]); }
            set 
            {
                string enumString = m_Units.GetMachineReadable(value);
                if (enumString.Length > 0)
                {
                    m_PriUnits[USRINDEX] = enumString;
                    MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }

        /// <summary>
        /// SECONDARY UNITS
        /// </summary>
        public string SecondaryUnits
        {
            get { return m_Units.GetHumanReadable(m_SecUnits[USRINDEX]); }
            set
            {
                string enumString = m_Units.GetMachineReadable(value);
                if (enumString.Length > 0)
                {
                    m_SecUnits[USRINDEX] = enumString;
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

        /// <summary>
        /// SECONDANRY MULTIPLIER
        /// </summary>
        public double SecondaryMultiplier
        {
            get { return m_SecMultiplier[USRINDEX]; }
            set 
            {
                // Accepts .00001 through MaxWeightValue inclusive, so 0.000005 throws. The
                // smallest value, 0.00001, has exactly six digits counting the leading zero, so
                // GetFormattedSecondaryMultiplier keeps it whole.
                if (value >= .00001 && value <= MaxWeightValue)
                {
                    m_SecMultiplier[USRINDEX] = value;
                    MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }


        /// <summary>
        /// Passes through the base value, which serves as the upper bound in both the Grads and
        /// SecondaryMultiplier setters.
        /// </summary>
        public int MaxWeightValue
        {
            get { return base.MaxWeightValue; }
        }

        /// <summary>
        /// SAMPLE RATE
        /// </summary>
        public string SampleRate
        {
            // Sample and display rates each have their own list and are written as the last two
            // config lines, display rate first.
            get { return m_SampleRates.GetHumanReadable(m_SampleRate[USRINDEX]); }
            set 
            {
                string enumString = m_SampleRates.GetMachineReadable(value);
                if (enumString.Length > 0)
                {
                    m_SampleRate[USRINDEX] = enumString;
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
        /// DISPLAY RATE
        /// </summary>
        public string DisplayRate
        {
            get { return m_DisplayRates.GetHumanReadable(m_DisplayRate[USRINDEX]); }
            set
            {
                string enumString = m_DisplayRates.GetMachineReadable(value);
                if (enumString.Length > 0)
                {
                    m_DisplayRate[USRINDEX] = enumString;
                    MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }

        public TextList DisplayRates
        {
            get { return m_DisplayRates; }
        }
		
		/// <summary>
        /// PGA MODE
        /// </summary>
        public string PGAMode
        {
            // Uses the list read under PGA. It is the first key in the config text and the first
            // value in the printed report.
            get { return m_pgaModeList.GetHumanReadable(m_pgaMode[USRINDEX]); }
            set
            {
                string enumString = m_pgaModeList.GetMachineReadable(value);
                if (enumString.Length > 0)
                {
                    m_pgaMode[USRINDEX] = enumString;
                    MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }
		
		/// <summary>
		/// Returns the same static PGA list that the PGAMode getter and setter translate through.
		/// </summary>
		public TextList PGAModeList
        {
            get { return m_pgaModeList; }
        }
    }
}
