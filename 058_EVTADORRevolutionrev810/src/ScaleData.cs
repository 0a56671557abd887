/*
 * Holds the settings of one numbered scale, or of the total scale, for an indicator, and moves
 * them between a factory-default XML dataset, a configuration dictionary, an indicator link, the
 * configuration text built for output and a printed report. Each setting lives in a two-slot
 * array: the DEFINDEX slot keeps the factory default and the USRINDEX slot keeps the working
 * value, and ReloadDefaults copies the first into the second. List-backed settings are stored as
 * machine-readable codes and translated to and from display text through static TextList tables.
 * The first constructed instance fills those tables and every later instance shares them. When the
 * scale number equals Indicator.TotalScaleIndex, the graduation, band, range, filter and
 * calibration settings are left out of the configuration text, the indicator read and the report.
 */
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Xml;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using System.Globalization;

using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev810
{
    /// <summary>
    /// Implements IReloadDefaults and IChildPrint explicitly, so ReloadDefaults and GetPrintData
    /// are reached only through those interface types, as LoadFactoryDefaults does with a cast.
    /// </summary>
    public class ScaleData  : IndicatorChildBase, IReloadDefaults, IChildPrint
    {
        #region XML String Defines
        /// <summary>
        /// Passed with the document to the base constructor to select the Scales dataset.
        /// </summary>
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='Scales']";
        /// <summary>
        /// Parameter keys. The bare key fetches defaults and list text, and GetCommandFooter
        /// appends '#' and the scale number to make the command name used in the configuration
        /// text, the dictionary and the indicator link.
        /// </summary>
        private const string GRADS = "GRADS";
        private const string MOTBAND = "MOTBAND";
        private const string OVRLOAD = "OVRLOAD";
        private const string ZRANGE = "ZRANGE";
        private const string ZTRKBND = "ZTRKBND";
        private const string DIGFLTR = "DIGFLTR";
        private const string PRI_DECPNT = "PRI.DECPNT";
        private const string PRI_DSPDIV = "PRI.DSPDIV";
        private const string PRI_UNITS = "PRI.UNITS";
        private const string SEC_DECPNT = "SEC.DECPNT";
        private const string SEC_DSPDIV = "SEC.DSPDIV";
        private const string SEC_UNITS = "SEC.UNITS";
        private const string SEC_MULT = "SEC.MULT";
        private const string ROC_DSPDIV = "ROC.DSPDIV";
        private const string ROC_DECPNT = "ROC.DECPNT";
        private const string ROC_TIME = "ROC.TIME";
        private const string ROC_MULT = "ROC.MULT";
        #endregion

        #region Member Variables
        private int m_scaleNumber;
        /// <summary>
        /// Each setting is a two-slot array indexed by DEFINDEX for the factory default and
        /// USRINDEX for the working value; the property setters write only the USRINDEX slot, and
        /// GetConfigData sends only that slot.
        /// </summary>
        private int[] m_Grads = new int[2];
        private string[] m_ZTrackBand = new string[2];
        private string[] m_ZRange = new string[2];
        private string[] m_MotionBand = new string[2];
        private string[] m_Overload = new string[2];
        private string[] m_DigitalFilter = new string[2];
        /// <summary>
        /// Static lookup tables shared by every ScaleData, each pairing display text with machine
        /// codes. LoadLists builds them once from whichever instance is constructed first.
        /// </summary>
        private static TextList m_ZTrackBands;
        private static TextList m_ZRanges;
        private static TextList m_MotionBands;
        private static TextList m_OverloadValues;
        private static TextList m_DigitalFilters;
        private string[] m_PriDecimalPoint = new string[2];
        private string[] m_PriDisplayDiv = new string[2];
        private string[] m_PriUnits = new string[2];
        private static TextList m_DecimalPoints;
        private static TextList m_DisplayDivisions;
        private static TextList m_Units;
        private string[] m_SecDecimalPoint = new string[2];
        private string[] m_SecDisplayDiv = new string[2];
        private string[] m_SecUnits = new string[2];
        /// <summary>
        /// The two multipliers are held as numbers rather than codes, so they have no TextList and
        /// are range-checked in their setters instead.
        /// </summary>
        private double[] m_SecMultiplier = new double[2];
        private string[] m_RocDecimalPoint = new string[2];
        private string[] m_RocDisplayDiv = new string[2];
        private string[] m_RocUnits = new string[2];
        private double[] m_RocMultiplier = new double[2];
        private string[] m_RocTime = new string[2];
        private static TextList m_SecDisplayDivisions;
        private static TextList m_SecDecimalPoints;
        private static TextList m_SecUnitsList;
        private static TextList m_RocDisplayDivisions;
        private static TextList m_RocDecimalPoints;
        private static TextList m_RocTimes;
        /// <summary>
        /// Calibration settings owned by this scale. It is created for the total scale too, but the
        /// configuration text, Load, GetFromIndicator and printing skip it there.
        /// </summary>
        private CalibrationData m_myCalibrationData;
        /// <summary>
        /// Number of digits kept by GetFormattedSecondaryMultiplier; separators are not counted
        /// toward it.
        /// </summary>
        private const int MAX_MULT_DIGITS = 6;
        /// <summary>
        /// Set only after all fourteen lists are built; if LoadLists throws partway, it stays false
        /// so the next constructor tries again.
        /// </summary>
        private static Boolean m_haveLoadedLists;
        #endregion

        /// <summary>
        /// The base constructor runs first with the document and XPATH. The shared lists are then
        /// loaded if no earlier instance has done so, and the calibration child is created last
        /// with the same scale number and this object's Indicator.
        /// </summary>
        public ScaleData(int ScaleNumber, XmlDocument xmlDoc, Indicator indicator ) :base( xmlDoc, XPATH, indicator )
        {
            m_scaleNumber = ScaleNumber;

            if (!m_haveLoadedLists)
            {
                LoadLists();
            }

            m_myCalibrationData = new CalibrationData(m_scaleNumber, xmlDoc, this.Indicator);
        }

        protected internal override string ObjectName() 
        {
            return "Scale Data";
        }

        protected override void CreateMyChildren(XmlDocument xmlDoc)
        {
        }

        /// <summary>
        /// Builds the configuration text as one NAME#n=value line per setting, each ending in CR
        /// LF. Values come from the USRINDEX slots, so list settings go out as machine codes. For
        /// scale 2 with 5000 graduations the first line is GRADS#2=5000.
        /// </summary>
        protected internal override string GetConfigData()
        {
            StringBuilder d = new StringBuilder(MaxDataLength);
            // The total scale skips this block and writes only the decimal point, display
            // division, units, multiplier and rate-of-change lines.
            if (m_scaleNumber != Indicator.TotalScaleIndex)
            {
                d.Append(GRADS + GetCommandFooter() + "=" + m_Grads[USRINDEX].ToString() + "\r\n");
                d.Append(MOTBAND + GetCommandFooter() + "=" + m_MotionBand[USRINDEX]+ "\r\n");
                d.Append(OVRLOAD + GetCommandFooter() + "=" + m_Overload[USRINDEX] + "\r\n");
                d.Append(ZRANGE + GetCommandFooter() + "=" + m_ZRange[USRINDEX] + "\r\n");
                d.Append(ZTRKBND + GetCommandFooter() + "=" + m_ZTrackBand[USRINDEX] + "\r\n");
                d.Append(DIGFLTR + GetCommandFooter() + "=" + m_DigitalFilter[USRINDEX] + "\r\n");
            }
            d.Append(PRI_DECPNT + GetCommandFooter() + "=" + m_PriDecimalPoint[USRINDEX] + "\r\n");
            d.Append(PRI_DSPDIV + GetCommandFooter() + "=" + m_PriDisplayDiv[USRINDEX] + "\r\n");
            d.Append(PRI_UNITS + GetCommandFooter() + "=" + m_PriUnits[USRINDEX] + "\r\n");
            d.Append(SEC_DECPNT + GetCommandFooter() + "=" + m_SecDecimalPoint[USRINDEX].ToString() + "\r\n");
            d.Append(SEC_DSPDIV + GetCommandFooter() + "=" + m_SecDisplayDiv[USRINDEX] + "\r\n");
            // The secondary multiplier goes through the digit-limited formatter. The
            // rate-of-change multiplier below is written in full with the invariant culture, so
            // its decimal separator is always a period.
            d.Append(SEC_MULT + GetCommandFooter() + "=" + GetFormattedSecondaryMultiplier() + "\r\n");
            d.Append(SEC_UNITS + GetCommandFooter() + "=" + m_SecUnits[USRINDEX] + "\r\n");
            d.Append(ROC_DECPNT + GetCommandFooter() + "=" + m_RocDecimalPoint[USRINDEX].ToString() + "\r\n");
            d.Append(ROC_DSPDIV + GetCommandFooter() + "=" + m_RocDisplayDiv[USRINDEX] + "\r\n");
            d.Append(ROC_MULT + GetCommandFooter() + "=" + m_RocMultiplier[USRINDEX].ToString(CultureInfo.InvariantCulture) + "\r\n");
            d.Append(ROC_TIME + GetCommandFooter() + "=" + m_RocTime[USRINDEX].ToString() + "\r\n");


            // Calibration lines follow the scale lines for real scales only.
            if (m_scaleNumber != Indicator.TotalScaleIndex)
            {
                d.Append(m_myCalibrationData.GetConfigData());

                // The block from GetCalibrationData is added only while IsSending is false; the
                // lines from GetConfigData are added either way.
                if (!IsSending)
                {
                    d.Append(m_myCalibrationData.GetCalibrationData());
                }
            }

            return (d.ToString());
        }

        /// <summary>
        /// Checks the factory-default slots and the shared lists, collecting one message for each
        /// empty value and each list with fewer than two entries. It reads the static lists
        /// directly, so it assumes LoadLists has succeeded, since a null list would throw here.
        /// </summary>
        private Boolean VerifyParameters()
        {
            Boolean bReturn = true;

            StringBuilder sbMsgs = new StringBuilder();

            if (m_Grads[DEFINDEX].ToString().Length == 0)
                sbMsgs.Append("Empty Parameter - " + GRADS + "\n");
            if (m_MotionBand[DEFINDEX].ToString().Length == 0)
                sbMsgs.Append("Empty Parameter - " + MOTBAND + "\n");
            if (m_Overload[DEFINDEX].ToString().Length == 0)
                sbMsgs.Append("Empty Parameter - " + OVRLOAD + "\n");
            if (m_ZTrackBand[DEFINDEX].ToString().Length == 0)
                sbMsgs.Append("Empty Parameter - " + ZTRKBND + "\n");
            if (m_ZRange[DEFINDEX].ToString().Length == 0)
                sbMsgs.Append("Empty Parameter - " + ZRANGE + "\n");
            if (m_DigitalFilter[DEFINDEX].ToString().Length == 0)
                sbMsgs.Append("Empty Parameter - " + DIGFLTR + "\n");
            if (m_PriDecimalPoint[DEFINDEX].ToString().Length == 0)
                sbMsgs.Append("Empty Parameter - " + PRI_DECPNT + "\n");
            if (m_PriDisplayDiv[DEFINDEX].ToString().Length == 0)
                sbMsgs.Append("Empty Parameter - " + PRI_DSPDIV + "\n");
            if (m_PriUnits[DEFINDEX].ToString().Length == 0)
                sbMsgs.Append("Empty Parameter - " + PRI_UNITS + "\n");
            if (m_SecDecimalPoint[DEFINDEX].ToString().Length == 0)
                sbMsgs.Append("Empty Parameter - " + SEC_DECPNT + "\n");
            if (m_SecDisplayDiv[DEFINDEX].ToString().Length == 0)
                sbMsgs.Append("Empty Parameter - " + SEC_DSPDIV + "\n");
            if (m_SecUnits[DEFINDEX].ToString().Length == 0)
                sbMsgs.Append("Empty Parameter - " + SEC_UNITS + "\n");
            if (m_SecMultiplier[DEFINDEX].ToString().Length == 0)
                sbMsgs.Append("Empty Parameter - " + SEC_MULT + "\n");
            if (m_RocDecimalPoint[DEFINDEX].ToString().Length == 0)
                sbMsgs.Append("Empty Parameter - " + ROC_DECPNT + "\n");
            if (m_RocDisplayDiv[DEFINDEX].ToString().Length == 0)
                sbMsgs.Append("Empty Parameter - " + ROC_DSPDIV + "\n");
            if (m_RocTime[DEFINDEX].ToString().Length == 0)
                sbMsgs.Append("Empty Parameter - " + ROC_TIME + "\n");
            if (m_RocMultiplier[DEFINDEX].ToString().Length == 0)
                sbMsgs.Append("Empty Parameter - " + ROC_MULT + "\n");
            // A list with exactly one entry is also reported as empty, because the test is Count
            // <= 1.
            if (m_ZTrackBands.Count <= 1)
                sbMsgs.Append("Empty Textlist  - " + ZTRKBND + "\n");
            if (m_ZRanges.Count <= 1)
                sbMsgs.Append("Empty Textlist  - " + ZRANGE + "\n");
            if (m_MotionBands.Count <= 1)
                sbMsgs.Append("Empty Textlist  - " + MOTBAND + "\n");
            if (m_OverloadValues.Count <= 1)
                sbMsgs.Append("Empty Textlist  - " + OVRLOAD + "\n");
            if (m_DigitalFilters.Count <= 1)
                sbMsgs.Append("Empty Textlist  - " + DIGFLTR + "\n");
            if (m_DecimalPoints.Count <= 1)
                sbMsgs.Append("Empty Textlist  - " + PRI_DECPNT + "\n");
            if (m_DisplayDivisions.Count <= 1)
                sbMsgs.Append("Empty Textlist  - " + PRI_DSPDIV + "\n");
            if (m_Units.Count <= 1)
                sbMsgs.Append("Empty Textlist  - " + PRI_UNITS + "\n");
            if (m_SecDecimalPoints.Count <= 1)
                sbMsgs.Append("Empty Textlist  - " + SEC_DECPNT + "\n");
            if (m_SecDisplayDivisions.Count <= 1)
                sbMsgs.Append("Empty Textlist  - " + SEC_DSPDIV + "\n");
            if (m_SecUnitsList.Count <= 1)
                sbMsgs.Append("Empty Textlist  - " + SEC_UNITS + "\n");
            if (m_RocDecimalPoints.Count <= 1)
                sbMsgs.Append("Empty Textlist  - " + ROC_DECPNT + "\n");
            if (m_RocDisplayDivisions.Count <= 1)
                sbMsgs.Append("Empty Textlist  - " + ROC_DSPDIV + "\n");
            if (m_RocTimes.Count <= 1)
                sbMsgs.Append("Empty Textlist  - " + ROC_TIME + "\n");

            // Any collected message is written to the trace as one block, and it makes the result
            // false.
            if (sbMsgs.Length > 0)
            {
                Trace.WriteLine(sbMsgs.ToString());
                bReturn = false;
            }
            return (bReturn);
        }

        /// <summary>
        /// Fills every DEFINDEX slot from the dataset's defaults. The graduations are parsed as an
        /// int and both multipliers as doubles with the invariant culture, so "0.5" parses the same
        /// on every locale. Any exception, such as a FormatException from a non-numeric default, is
        /// traced and swallowed. Slots assigned before the failure keep their new values, and the
        /// copy into the working slots is skipped.
        /// </summary>
        protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
        {
            try
            {
                m_Grads[DEFINDEX] = Convert.ToInt32(GetDefaultValue(GRADS), CultureInfo.InvariantCulture);
                m_MotionBand[DEFINDEX] = GetDefaultValue(MOTBAND);
                m_Overload[DEFINDEX] = GetDefaultValue(OVRLOAD);
                m_ZTrackBand[DEFINDEX] = GetDefaultValue(ZTRKBND);
                m_ZRange[DEFINDEX] = GetDefaultValue(ZRANGE);
                m_DigitalFilter[DEFINDEX] = GetDefaultValue(DIGFLTR);
                m_PriDecimalPoint[DEFINDEX] = GetDefaultValue(PRI_DECPNT);
                m_PriDisplayDiv[DEFINDEX] = GetDefaultValue(PRI_DSPDIV);
                m_PriUnits[DEFINDEX] = GetDefaultValue(PRI_UNITS);
                m_SecDecimalPoint[DEFINDEX] = GetDefaultValue(SEC_DECPNT);
                m_SecDisplayDiv[DEFINDEX] = GetDefaultValue(SEC_DSPDIV);
                m_SecUnits[DEFINDEX] = GetDefaultValue(SEC_UNITS);
                m_SecMultiplier[DEFINDEX] = Convert.ToDouble(GetDefaultValue(SEC_MULT), CultureInfo.InvariantCulture);
                m_RocDecimalPoint[DEFINDEX] = GetDefaultValue(ROC_DECPNT);
                m_RocDisplayDiv[DEFINDEX] = GetDefaultValue(ROC_DSPDIV);
                m_RocMultiplier[DEFINDEX] = Convert.ToDouble(GetDefaultValue(ROC_MULT), CultureInfo.InvariantCulture);
                m_RocTime[DEFINDEX] = GetDefaultValue(ROC_TIME);

                ((IReloadDefaults)this).ReloadDefaults();
                // ReloadDefaults ends by marking the object dirty, so this call has to come after
                // it to leave the freshly loaded defaults clean.
                MarkAsNotDirty();
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Makes each key specific to this scale. Scale 3 gives "#3", so MOTBAND becomes MOTBAND#3.
        /// </summary>
        private string GetCommandFooter()
        {
            return ("#" + m_scaleNumber.ToString());
        }

        /// <summary>
        /// Builds each static TextList from the human-readable and machine-readable text that
        /// GetHRValue and GetMRValue return for the same key. Because the fields are static, the
        /// lists come from the document of the first instance that runs this, and later instances
        /// reuse them.
        /// </summary>
        private void LoadLists()
        {
            try
            {
                m_ZTrackBands = new TextList(GetHRValue(ZTRKBND), GetMRValue(ZTRKBND));
                m_ZRanges = new TextList(GetHRValue(ZRANGE), GetMRValue(ZRANGE));
                m_MotionBands = new TextList(GetHRValue(MOTBAND), GetMRValue(MOTBAND));
                m_OverloadValues = new TextList(GetHRValue(OVRLOAD), GetMRValue(OVRLOAD));
                m_DigitalFilters = new TextList(GetHRValue(DIGFLTR), GetMRValue(DIGFLTR));
                m_DecimalPoints = new TextList(GetHRValue(PRI_DECPNT), GetMRValue(PRI_DECPNT));
                m_DisplayDivisions = new TextList(GetHRValue(PRI_DSPDIV), GetMRValue(PRI_DSPDIV));
                m_Units = new TextList(GetHRValue(PRI_UNITS), GetMRValue(PRI_UNITS));
                m_SecDisplayDivisions = new TextList(GetHRValue(SEC_DSPDIV), GetMRValue(SEC_DSPDIV));
                m_SecDecimalPoints = new TextList(GetHRValue(SEC_DECPNT), GetMRValue(SEC_DECPNT));
                m_SecUnitsList = new TextList(GetHRValue(SEC_UNITS), GetMRValue(SEC_UNITS));
                m_RocDisplayDivisions = new TextList(GetHRValue(ROC_DSPDIV), GetMRValue(ROC_DSPDIV));
                m_RocDecimalPoints = new TextList(GetHRValue(ROC_DECPNT), GetMRValue(ROC_DECPNT));
                m_RocTimes = new TextList(GetHRValue(ROC_TIME), GetMRValue(ROC_TIME));

                // Reached only when every list was built. After an exception, the lists assigned
                // before it stay in place and the flag stays false.
                m_haveLoadedLists = true;
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }
        }
        #region IReloadDefaults Members

        /// <summary>
        /// Copies every factory-default slot into its working slot and resets the calibration child
        /// the same way.
        /// </summary>
        void IReloadDefaults.ReloadDefaults ()
        {
            m_Grads[USRINDEX] = m_Grads[DEFINDEX];
            m_MotionBand[USRINDEX] = m_MotionBand[DEFINDEX];
            m_Overload[USRINDEX] = m_Overload[DEFINDEX];
            m_ZTrackBand[USRINDEX] = m_ZTrackBand[DEFINDEX];
            m_ZRange[USRINDEX] = m_ZRange[DEFINDEX];
            m_DigitalFilter[USRINDEX] = m_DigitalFilter[DEFINDEX];
            m_PriDecimalPoint[USRINDEX] = m_PriDecimalPoint[DEFINDEX];
            m_PriDisplayDiv[USRINDEX] = m_PriDisplayDiv[DEFINDEX];
            m_PriUnits[USRINDEX] = m_PriUnits[DEFINDEX];
            m_SecDecimalPoint[USRINDEX] = m_SecDecimalPoint[DEFINDEX];
            m_SecDisplayDiv[USRINDEX] = m_SecDisplayDiv[DEFINDEX];
            m_SecMultiplier[USRINDEX] = m_SecMultiplier[DEFINDEX];
            m_SecUnits[USRINDEX] = m_SecUnits[DEFINDEX];
            m_RocDecimalPoint[USRINDEX] = m_RocDecimalPoint[DEFINDEX];
            m_RocDisplayDiv[USRINDEX] = m_RocDisplayDiv[DEFINDEX];
            m_RocMultiplier[USRINDEX] = m_RocMultiplier[DEFINDEX];
            m_RocTime[USRINDEX] = m_RocTime[DEFINDEX];

            // m_myCalibrationData is assigned only at the end of the constructor, so a call made
            // before then skips the calibration reset instead of throwing.
            if (m_myCalibrationData != null)
            {
                ((IReloadDefaults)m_myCalibrationData).ReloadDefaults();
            }
            // The reset counts as a change, so IsDirty reports true until something marks the
            // object clean again.
            MarkAsDirty();
        }
        
        #endregion

        #region IChildPrint Members

        /// <summary>
        /// Produces this scale's report section: a header line that starts with pc.ElementToken and
        /// names either "Scale #n" or "Total Scale", then one "Label: value" line per setting.
        /// Unlike GetConfigData it reads through the properties, so list settings appear as display
        /// text rather than machine codes.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            StringBuilder d = new StringBuilder(MaxPrintLength);
            if (m_scaleNumber != Indicator.TotalScaleIndex)
            {
                d.Append( pc.ElementToken + "Scale #" + m_scaleNumber.ToString() + "\r\n");
            }
            else
            {
                d.Append( pc.ElementToken + "Total Scale\r\n");
            }

            if (m_scaleNumber != Indicator.TotalScaleIndex)
            {
                d.Append("Graduations: " + Grads.ToString() + "\r\n");
                d.Append("Motion Band: " + MotionBand + "\r\n");
                d.Append("Overload: " + OverloadRange + "\r\n");
                d.Append("Zero Track Band: " + ZeroTrackBand + "\r\n");
                d.Append("Zero Range: " + ZeroRange + "\r\n");
                d.Append("Digital Filter: " + DigitalFilter + "\r\n");
                // A blank line separates the scale-only group from the display settings.
                d.Append("\r\n");
            }
            d.Append("Primary Decimal Point: " + PrimaryDecimalPoint + "\r\n");
            d.Append("Primary Display Division: " + PrimaryDisplayDivision + "\r\n");
            d.Append("Primary Units: " + PrimaryUnits + "\r\n");

            d.Append("Secondary Decimal Point: " + SecondaryDecimalPoint + "\r\n");
            d.Append("Secondary Display Division: " + SecondaryDisplayDivision + "\r\n");
            d.Append("Secondary Multiplier: " + GetFormattedSecondaryMultiplier() + "\r\n");
            d.Append("Secondary Units: " + SecondaryUnits + "\r\n");

            d.Append("Rate of Change Decimal Point: " + RocDecimalPoint + "\r\n");
            d.Append("Rate of Change Display Division: " + RocDisplayDivision + "\r\n");
            // RocMultiplier.ToString() uses the current culture here, so the report can show a
            // comma separator where the configuration text shows a period.
            d.Append("Rate of Change Multiplier: " + RocMultiplier.ToString() + "\r\n");
            d.Append("Rate of Change Time: " + RocTime + "\r\n");
            d.Append("\r\n");

            // The calibration report follows the trailing blank line, for real scales only.
            if (m_scaleNumber != Indicator.TotalScaleIndex)
            {
                d.Append(((IChildPrint)m_myCalibrationData).GetPrintData(pc));
            }

            return (d.ToString());
        }

        #endregion

        /// <summary>
        /// Cuts the secondary multiplier to at most MAX_MULT_DIGITS digits by copying characters
        /// until the sixth digit has been appended; it cuts rather than rounds. For 2.2046226 the
        /// loop copies 2, '.', 2, 0, 4, 6, 2, reaches six digits and returns "2.20462". A value
        /// with six or fewer digits, such as 0.5, comes back whole as "0.5".
        /// </summary>
        public String GetFormattedSecondaryMultiplier()
        {
            // This uses the invariant culture, and the decimal form never has an exponent. The digit
            // test accepts only the digits 0 to 9, so a separator is copied without being counted.
            String secMultiplier = ((decimal)SecondaryMultiplier).ToString(CultureInfo.InvariantCulture);
            int ctr = 0;
            StringBuilder sbTemp = new StringBuilder();
            for (int i = 0; i < secMultiplier.Length; i++)
            {
                // Each character is handled as a one-character string, so the parse below tests
                // exactly one character.
                String sTemp = secMultiplier.Substring(i, 1);
                sbTemp.Append(sTemp);
                double dTemp;
                // A lone digit parses and is counted, while a lone '.' or '-' fails to parse and
                // is only copied.
                if (double.TryParse(sTemp, NumberStyles.AllowDecimalPoint, NumberFormatInfo.InvariantInfo, out dTemp))
                {
                    ctr++;
                }
                // The check comes after the append, so the sixth digit is kept and every character
                // after it is dropped.
                if (ctr >= MAX_MULT_DIGITS)
                {
                    break;
                }
            }
            return (sbTemp.ToString());
        }

        /// <summary>
        /// Fills the setting arrays from a configuration dictionary keyed by NAME#n. List-backed
        /// settings pass their TextList, and the graduations and both multipliers pass null. A null
        /// dictionary changes nothing and returns false. Otherwise the calibration child loads from
        /// the same dictionary for real scales, and the object is marked not dirty.
        /// </summary>
        public override bool Load (ListDictionary dicConfig)
        {
            Boolean fResult = false;

            if (dicConfig != null)
            {
                // GRADS is read outside the scale check, so the total scale also takes a value
                // when the dictionary has a GRADS key with its number.
                LoadParmValueArray(dicConfig, null, GRADS + GetCommandFooter(), m_Grads);
                if (m_scaleNumber != Indicator.TotalScaleIndex)
                {
                    LoadParmValueArray(dicConfig, m_MotionBands, MOTBAND + GetCommandFooter(), m_MotionBand);
                    LoadParmValueArray(dicConfig, m_OverloadValues, OVRLOAD + GetCommandFooter(), m_Overload);
                    LoadParmValueArray(dicConfig, m_ZRanges, ZRANGE + GetCommandFooter(), m_ZRange);
                    LoadParmValueArray(dicConfig, m_ZTrackBands, ZTRKBND + GetCommandFooter(), m_ZTrackBand);
                    LoadParmValueArray(dicConfig, m_DigitalFilters, DIGFLTR + GetCommandFooter(), m_DigitalFilter);
                }
                LoadParmValueArray(dicConfig, m_DecimalPoints, PRI_DECPNT + GetCommandFooter(), m_PriDecimalPoint);
                LoadParmValueArray(dicConfig, m_DisplayDivisions, PRI_DSPDIV + GetCommandFooter(), m_PriDisplayDiv);
                LoadParmValueArray(dicConfig, m_Units, PRI_UNITS + GetCommandFooter(), m_PriUnits);
                LoadParmValueArray(dicConfig, m_SecDecimalPoints, SEC_DECPNT + GetCommandFooter(), m_SecDecimalPoint);
                LoadParmValueArray(dicConfig, m_SecDisplayDivisions, SEC_DSPDIV + GetCommandFooter(), m_SecDisplayDiv);
                LoadParmValueArray(dicConfig, m_SecUnitsList, SEC_UNITS + GetCommandFooter(), m_SecUnits);
                LoadParmValueArray(dicConfig, null, SEC_MULT + GetCommandFooter(), m_SecMultiplier);
                LoadParmValueArray(dicConfig, m_RocDecimalPoints, ROC_DECPNT + GetCommandFooter(), m_RocDecimalPoint);
                LoadParmValueArray(dicConfig, m_RocDisplayDivisions, ROC_DSPDIV + GetCommandFooter(), m_RocDisplayDiv);
                LoadParmValueArray(dicConfig, m_RocTimes, ROC_TIME + GetCommandFooter(), m_RocTime);
                LoadParmValueArray(dicConfig, null, ROC_MULT + GetCommandFooter(), m_RocMultiplier);
                if (m_scaleNumber != Indicator.TotalScaleIndex)
                {
                    m_myCalibrationData.Load(dicConfig);
                }

                MarkAsNotDirty();
                fResult = true;
            }

            return (fResult);
        }

        /// <summary>
        /// Reads each setting from the indicator link under the same NAME#n keys, skipping the
        /// scale-only settings and calibration for the total scale. It always returns true and,
        /// unlike Load, ends by marking the object dirty, so IsDirty reports true afterwards.
        /// </summary>
        public override Boolean GetFromIndicator(IIndicatorComm IndicatorComm)
        {
            Boolean fResult = true;

            if (m_scaleNumber != Indicator.TotalScaleIndex)
            {
                LoadParmValueArray(IndicatorComm, GRADS + GetCommandFooter(), m_Grads);
                LoadParmValueArray(IndicatorComm, MOTBAND + GetCommandFooter(), m_MotionBand);
                LoadParmValueArray(IndicatorComm, OVRLOAD + GetCommandFooter(), m_Overload);
                LoadParmValueArray(IndicatorComm, ZRANGE + GetCommandFooter(), m_ZRange);
                LoadParmValueArray(IndicatorComm, ZTRKBND + GetCommandFooter(), m_ZTrackBand);
                LoadParmValueArray(IndicatorComm, DIGFLTR + GetCommandFooter(), m_DigitalFilter);
            }
            LoadParmValueArray(IndicatorComm, PRI_DECPNT + GetCommandFooter(), m_PriDecimalPoint);
            LoadParmValueArray(IndicatorComm, PRI_DSPDIV + GetCommandFooter(), m_PriDisplayDiv);
            LoadParmValueArray(IndicatorComm, PRI_UNITS + GetCommandFooter(), m_PriUnits);
            LoadParmValueArray(IndicatorComm, SEC_DECPNT + GetCommandFooter(), m_SecDecimalPoint);
            LoadParmValueArray(IndicatorComm, SEC_DSPDIV + GetCommandFooter(), m_SecDisplayDiv);
            LoadParmValueArray(IndicatorComm, SEC_UNITS + GetCommandFooter(), m_SecUnits);
            LoadParmValueArray(IndicatorComm, SEC_MULT + GetCommandFooter(), m_SecMultiplier);
            LoadParmValueArray(IndicatorComm, ROC_DECPNT + GetCommandFooter(), m_RocDecimalPoint);
            LoadParmValueArray(IndicatorComm, ROC_DSPDIV + GetCommandFooter(), m_RocDisplayDiv);
            LoadParmValueArray(IndicatorComm, ROC_TIME + GetCommandFooter(), m_RocTime);
            LoadParmValueArray(IndicatorComm, ROC_MULT + GetCommandFooter(), m_RocMultiplier);

            if (m_scaleNumber != Indicator.TotalScaleIndex)
            {
                // The calibration child reads from the same link before the dirty mark is set.
                m_myCalibrationData.GetFromIndicator(IndicatorComm);
            }

            MarkAsDirty();

            return (fResult);
        }

        /// <summary>
        /// Returns the raw machine code for the secondary units from the working slot, not the
        /// display text that SecondaryUnits returns.
        /// </summary>
        public string getSecondaryUnitsCommandText()
        {
            return (m_SecUnits[USRINDEX]);
        }

        #region Properties
        /// <summary>
        /// Fixed at construction; it selects the "#n" suffix on every key and decides whether this
        /// is the total scale.
        /// </summary>
        public int ScaleNumber { 
            get 
            {
                return m_scaleNumber;
            }
        }
        /// <summary>
        /// The same calibration object for the life of this scale, including the total scale.
        /// </summary>
        public CalibrationData Calibration 
        {
            get 
            {
                return m_myCalibrationData;
            }
        }
        /// <summary>
        /// Dirty when either this object or its calibration child is. The child is read with no
        /// null check, so this relies on the constructor having finished.
        /// </summary>
        public override bool IsDirty 
        { 
            get
            {
                return ((base.IsDirty) || (m_myCalibrationData.IsDirty));
            }
        }
        /// <summary>
        /// These list properties return the shared static tables themselves, the same objects for
        /// every scale.
        /// </summary>
        public TextList MotionBands
        {
            get
            {
                return m_MotionBands;
            }
        }
        public TextList OverloadRanges
        {
            get
            {
                return m_OverloadValues;
            }
        }
        public TextList ZeroTrackBands
        {
            get
            {
                return m_ZTrackBands;
            }
        }
        public TextList ZeroRanges
        {
            get
            {
                return m_ZRanges;
            }
        }
        public TextList DigitalFilters
        {
            get
            {
                return m_DigitalFilters;
            }
        }
        public TextList DecimalPoints
        {
            get
            {
                return m_DecimalPoints;
            }
        }
        public TextList SecondaryDecimalPointsList
        {
            get
            {
                return m_SecDecimalPoints;
            }
        }
        public TextList DisplayDivisions
        {
            get
            {
                return m_DisplayDivisions;
            }
        }
        public TextList SecondaryDisplayDivisionsList
        {
            get
            {
                return m_SecDisplayDivisions;
            }
        }
        public TextList Units
        {
            get
            {
                return m_Units;
            }
        }
        public TextList SecondaryUnitsList
        {
            get
            {
                return m_SecUnitsList;
            }
        }
        public TextList RocDecimalPoints
        {
            get
            {
                return m_RocDecimalPoints;
            }
        }
        public TextList RocDisplayDivisions
        {
            get
            {
                return m_RocDisplayDivisions;
            }
        }
        public TextList RocTimes
        {
            get
            {
                return m_RocTimes;
            }
        }
        /// <summary>
        /// Accepts 1 through MaxWeightValue. Zero, negative or larger values throw
        /// ArgumentOutOfRangeException and leave the stored value and dirty state unchanged.
        /// </summary>
        public int Grads 
        {
            get 
            {
                return m_Grads[USRINDEX];
            }
            set
            {
                if ((value <= 0) || (value > MaxWeightValue))
                {
                    throw (new ArgumentOutOfRangeException("Value out of range"));
                }
                m_Grads[USRINDEX] = value;
                MarkAsDirty();
            }
        }
        /// <summary>
        /// As in each list-backed property below, the getter turns the stored machine code into
        /// display text, and the setter looks the display text up in the list.
        /// </summary>
        public String MotionBand
        {
            get
            {
                return (m_MotionBands.GetHumanReadable(m_MotionBand[USRINDEX]));
            }
            set
            {
                String s = m_MotionBands.GetMachineReadable(value);
                // An empty code means the text was not found in the list. The setter then throws,
                // and the working slot and dirty state stay as they were.
                if (s.Length > 0)
                {
                    m_MotionBand[USRINDEX] = s;
                    MarkAsDirty();
                }
                else
                {
                    throw (new System.ArgumentOutOfRangeException("Value out of range"));
                }
            }
        }
        /// <summary>
        /// Same translation as MotionBand, through the overload list.
        /// </summary>
        public String OverloadRange
        {
            get
            {
                return (m_OverloadValues.GetHumanReadable(m_Overload[USRINDEX]));
            }
            set
            {
                String s = m_OverloadValues.GetMachineReadable(value);
                if (s.Length > 0)
                {
                    m_Overload[USRINDEX] = s;
                    MarkAsDirty();
                }
                else
                {
                    throw (new System.ArgumentOutOfRangeException("Value out of range"));
                }
            }
        }
        /// <summary>
        /// Same translation, through the zero-track-band list.
        /// </summary>
        public String ZeroTrackBand
        {
            get
            {
                return (m_ZTrackBands.GetHumanReadable(m_ZTrackBand[USRINDEX]));
            }
            set
            {
                String s = m_ZTrackBands.GetMachineReadable(value);
                if (s.Length > 0)
                {
                    m_ZTrackBand[USRINDEX] = s;
                    MarkAsDirty();
                }
                else
                {
                    throw (new System.ArgumentOutOfRangeException("Value out of range"));
                }
            }
        }
        /// <summary>
        /// Same translation, through the zero-range list.
        /// </summary>
        public String ZeroRange
        {
            get
            {
                return (m_ZRanges.GetHumanReadable(m_ZRange[USRINDEX]));
            }
            set
            {
                String s = m_ZRanges.GetMachineReadable(value);
                if (s.Length > 0)
                {
                    m_ZRange[USRINDEX] = s;
                    MarkAsDirty();
                }
                else
                {
                    throw (new System.ArgumentOutOfRangeException("Value out of range"));
                }
            }
        }
        /// <summary>
        /// Same translation, through the digital-filter list.
        /// </summary>
        public String DigitalFilter
        {
            get
            {
                return (m_DigitalFilters.GetHumanReadable(m_DigitalFilter[USRINDEX]));
            }
            set
            {
                String s = m_DigitalFilters.GetMachineReadable(value);
                if (s.Length > 0)
                {
                    m_DigitalFilter[USRINDEX] = s;
                    MarkAsDirty();
                }
                else
                {
                    throw (new System.ArgumentOutOfRangeException("Value out of range"));
                }
            }
        }
        /// <summary>
        /// Uses the primary decimal-point list; the secondary and rate-of-change decimal points
        /// each use their own list.
        /// </summary>
        public String PrimaryDecimalPoint
        {
            get
            {
                return (m_DecimalPoints.GetHumanReadable(m_PriDecimalPoint[USRINDEX]));
            }
            set
            {
                String s = m_DecimalPoints.GetMachineReadable(value);
                if (s.Length > 0)
                {
                    m_PriDecimalPoint[USRINDEX] = s;
                    MarkAsDirty();
                }
                else
                {
                    throw (new System.ArgumentOutOfRangeException("Value out of range"));
                }
            }
        }
        public String SecondaryDecimalPoint
        {
            get
            {
                return (m_SecDecimalPoints.GetHumanReadable(m_SecDecimalPoint[USRINDEX]));
            }
            set
            {
                String s = m_SecDecimalPoints.GetMachineReadable(value);
                if (s.Length > 0)
                {
                    m_SecDecimalPoint[USRINDEX] = s;
                    MarkAsDirty();
                }
                else
                {
                    throw (new System.ArgumentOutOfRangeException("Value out of range"));
                }
            }
        }
        /// <summary>
        /// Uses the primary display-division list, separate from the secondary and rate-of-change
        /// lists.
        /// </summary>
        public String PrimaryDisplayDivision
        {
            get
            {
                return (m_DisplayDivisions.GetHumanReadable(m_PriDisplayDiv[USRINDEX]));
            }
            set
            {
                String s = m_DisplayDivisions.GetMachineReadable(value);
                if (s.Length > 0)
                {
                    m_PriDisplayDiv[USRINDEX] = s;
                    MarkAsDirty();
                }
                else
                {
                    throw (new System.ArgumentOutOfRangeException("Value out of range"));
                }
            }
        }
        public String SecondaryDisplayDivision
        {
            get
            {
                return (m_SecDisplayDivisions.GetHumanReadable(m_SecDisplayDiv[USRINDEX]));
            }
            set
            {
                String s = m_SecDisplayDivisions.GetMachineReadable(value);
                if (s.Length > 0)
                {
                    m_SecDisplayDiv[USRINDEX] = s;
                    MarkAsDirty();
                }
                else
                {
                    throw (new System.ArgumentOutOfRangeException("Value out of range"));
                }
            }
        }
        /// <summary>
        /// Uses the primary units list. Secondary units use m_SecUnitsList, so the two can offer
        /// different choices.
        /// </summary>
        public String PrimaryUnits
        {
            get
            {
                return (m_Units.GetHumanReadable(m_PriUnits[USRINDEX]));
            }
            set
            {
                String s = m_Units.GetMachineReadable(value);
                if (s.Length > 0)
                {
                    m_PriUnits[USRINDEX] = s;
                    MarkAsDirty();
                }
                else
                {
                    throw (new System.ArgumentOutOfRangeException("Value out of range"));
                }
            }
        }
        public String SecondaryUnits
        {
            get
            {
                return (m_SecUnitsList.GetHumanReadable(m_SecUnits[USRINDEX]));
            }
            set
            {
                String s = m_SecUnitsList.GetMachineReadable(value);
                if (s.Length > 0)
                {
                    m_SecUnits[USRINDEX] = s;
                    MarkAsDirty();
                }
                else
                {
                    throw (new System.ArgumentOutOfRangeException("Value out of range"));
                }
            }
        }
        /// <summary>
        /// Accepts 0.00001 up to MaxWeightValue, so zero and negatives throw. The value is stored
        /// in full, but output goes through GetFormattedSecondaryMultiplier, so 1.23456789 is kept
        /// as is and written as 1.23456.
        /// </summary>
        public double SecondaryMultiplier
        {
            get
            {
                return (m_SecMultiplier[USRINDEX]);
            }
            set
            {
                if ((value < 0.00001) || (value > MaxWeightValue))
                {
                    throw (new ArgumentOutOfRangeException("Value out of range"));
                }
                m_SecMultiplier[USRINDEX] = value;
                MarkAsDirty();
            }
        }
        public String RocDecimalPoint
        {
            get
            {
                return (m_RocDecimalPoints.GetHumanReadable(m_RocDecimalPoint[USRINDEX]));
            }
            set
            {
                String s = m_RocDecimalPoints.GetMachineReadable(value);
                if (s.Length > 0)
                {
                    m_RocDecimalPoint[USRINDEX] = s;
                    MarkAsDirty();
                }
                else
                {
                    throw (new System.ArgumentOutOfRangeException("Value out of range"));
                }
            }
        }
        public String RocDisplayDivision
        {
            get
            {
                return (m_RocDisplayDivisions.GetHumanReadable(m_RocDisplayDiv[USRINDEX]));
            }
            set
            {
                String s = m_RocDisplayDivisions.GetMachineReadable(value);
                if (s.Length > 0)
                {
                    m_RocDisplayDiv[USRINDEX] = s;
                    MarkAsDirty();
                }
                else
                {
                    throw (new System.ArgumentOutOfRangeException("Value out of range"));
                }
            }
        }
        /// <summary>
        /// Same translation, through the rate-of-change time list.
        /// </summary>
        public String RocTime
        {
            get
            {
                return (m_RocTimes.GetHumanReadable(m_RocTime[USRINDEX]));
            }
            set
            {
                String s = m_RocTimes.GetMachineReadable(value);
                if (s.Length > 0)
                {
                    m_RocTime[USRINDEX] = s;
                    MarkAsDirty();
                }
                else
                {
                    throw (new System.ArgumentOutOfRangeException("Value out of range"));
                }
            }
        }
        /// <summary>
        /// Same range as SecondaryMultiplier, but GetConfigData writes it in full with no digit
        /// limit.
        /// </summary>
        public double RocMultiplier
        {
            get
            {
                return (m_RocMultiplier[USRINDEX]);
            }
            set
            {
                if ((value < 0.00001) || (value > MaxWeightValue))
                {
                    throw (new ArgumentOutOfRangeException("Value out of range"));
                }
                m_RocMultiplier[USRINDEX] = value;
                MarkAsDirty();
            }
        }
        #endregion
    }
}
