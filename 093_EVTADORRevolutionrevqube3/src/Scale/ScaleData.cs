/*
 * Holds one scale's settings as named serial-command parameters loaded from the SCALE dataset of
 * an indicator XML document, builds a text report of them, and sends them to the device. The base
 * class loads the parameters found under XPATH. LoadXmlParameters then fills in a default name and
 * trims the parameter set by command suffix: the "#5" instance keeps a small group of
 * total-related parameters, and every other suffix keeps the filter, diagnostic and calibration
 * parameters. GetPrintData and both send methods look up Parameters by the same command-name
 * constants, so they rely on that trimming. The two send methods split the parameters into two
 * separate batches, general settings and calibration values.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.revqube3.Base;

namespace EVTADOR.Revolution.revqube3.Scale
{
    /// <summary>
    /// One scale's parameter set, keyed by the SC.* command names below. The suffix passed to the
    /// constructor decides which keys survive loading. All access goes through the inherited
    /// Parameters collection, so these constants are the only keys a caller should use.
    /// </summary>
    public sealed class ScaleData : IndicatorChildBase, IChildPrint
    {
        /// <summary>
        /// Eight display patterns. The first five place the decimal point at different positions,
        /// and the last three use no decimal point and end in zero, one or two trailing zeros.
        /// GetRangeFormatString tells these cases apart only by looking for "00" and "0", so a new
        /// entry must follow the same shape to be classified correctly.
        /// </summary>
        public static readonly string[] DecimalPoints = new[] { "88.88888", "888.8888", "8888.888", "88888.88", "888888.8", "8888888", "8888880", "8888800" };
        /// <summary>
        /// Division digits a caller can offer. GetRangeFormatString uses the digit directly and
        /// also accepts it with a trailing 'D'.
        /// </summary>
        public static readonly string[] DisplayDivisions = new[] { "1", "2", "5" };

        /// <summary>
        /// Command names used as keys into Parameters. Which keys an instance actually holds
        /// depends on its suffix, see LoadXmlParameters.
        /// </summary>
        public const string CMD_SC_CAPACITY = "SC.CAPACITY";
        public const string CMD_SC_OVERLOAD = "SC.OVERLOAD";
        public const string CMD_SC_TAREFN = "SC.TAREFN";
        public const string CMD_SC_CONSNUM = "SC.CONSNUM";
        public const string CMD_SC_CONSTUP = "SC.CONSTUP";
        public const string CMD_SC_GFMT = "SC.GFMT";
        public const string CMD_SC_NFMT = "SC.NFMT";
        public const string CMD_SC_PFMT = "SC.PFMT";
        public const string CMD_SC_PRI_FMT = "SC.PRI.FMT";
        public const string CMD_SC_PRI_UNITS = "SC.PRI.UNITS";
        public const string CMD_SC_PRNDEST = "SC.PRNDEST";
        public const string CMD_SC_PRNDEST2 = "SC.PRNDEST2";
        public const string CMD_SC_SEC_ENABLED = "SC.SEC.ENABLED";
        public const string CMD_SC_SEC_FMT = "SC.SEC.FMT";
        public const string CMD_SC_SEC_UNITS = "SC.SEC.UNITS";
        public const string CMD_SC_SFMT = "SC.SFMT";
        public const string CMD_SC_SPFMT = "SC.SPFMT";
        public const string CMD_SC_STREAM = "SC.STREAM";
        public const string CMD_SC_STREAM2 = "SC.STREAM2";
        public const string CMD_SC_TER_ENABLED = "SC.TER.ENABLED";
        public const string CMD_SC_TER_FMT = "SC.TER.FMT";
        public const string CMD_SC_TER_UNITS = "SC.TER.UNITS";
        public const string CMD_SC_NAME = "SC.NAME";
        public const string CMD_SC_ABSENSITIVITY = "SC.ADSENSITIVITY";
        public const string CMD_SC_ABTHRESHOLD = "SC.ADTHRESHOLD";
        public const string CMD_SC_CALTYPE = "SC.CALTYPE";
        public const string CMD_SC_CUNITS = "SC.CUNITS";
        public const string CMD_SC_CUNITSMULT = "SC.CUNITSMULT";
        public const string CMD_SC_DAMPINGVALUE = "SC.DAMPINGVALUE";
        public const string CMD_SC_DFSENS = "SC.DFSENS";
        public const string CMD_SC_DFTHRH = "SC.DFTHRH";
        /// <summary>
        /// The SC.DIA.* diagnostic keys exist only on instances whose suffix is not "#5".
        /// LoadXmlParameters removes them from the "#5" instance.
        /// </summary>
        public const string CMD_DIA_DRIFT = "SC.DIA.DRIFT";
        public const string CMD_DIA_DRIFT_RANGE = "SC.DIA.DRIFT.RANGE";
        public const string CMD_DIA_DRIFT_THRESH = "SC.DIA.DRIFT.THRESH";
        public const string CMD_DIA_DRIFT_TIME = "SC.DIA.DRIFT.TIME";
        public const string CMD_DIA_NOISE = "SC.DIA.NOISE";
        public const string CMD_DIA_NOISE_THRESH = "SC.DIA.NOISE.THRESH";
        public const string CMD_DIA_NOISE_TIME = "SC.DIA.NOISE.TIME";
        public const string CMD_DIA_OVERLOAD = "SC.DIA.OVERLOAD";
        public const string CMD_DIA_UNBAL = "SC.DIA.UNBAL";
        public const string CMD_DIA_UNBAL_RANGE = "SC.DIA.UNBAL.RANGE";
        public const string CMD_DIA_UNBAL_THRESH = "SC.DIA.UNBAL.THRESH";
        public const string CMD_DIA_UNDERLOAD = "SC.DIA.UNDERLOAD";
        public const string CMD_DIA_ZREF = "SC.DIA.ZREF";
        public const string CMD_DIA_ZREF_RANGE = "SC.DIA.ZREF.RANGE";
        public const string CMD_DIA_ZREF_THRESH = "SC.DIA.ZREF.THRESH";
        public const string CMD_DIA_ZREF_TIME = "SC.DIA.ZREF.TIME";
        public const string CMD_SC_DIGFLTR1 = "SC.DIGFLTR1";
        public const string CMD_SC_DIGFLTR2 = "SC.DIGFLTR2";
        public const string CMD_SC_DIGFLTR3 = "SC.DIGFLTR3";
        public const string CMD_EMULSNAP_COUNT = "SC.EMULSNAP.COUNT";
        public const string CMD_EMULSNAP_THRESET = "SC.EMULSNAP.THRESET";
        public const string CMD_EMULSNAP_THRESH = "SC.EMULSNAP.THRESH";
        public const string CMD_EMULSNAP = "SC.EMULSNAP";
        public const string CMD_SC_FILTERSELECT = "SC.FILTERSELECT";
        public const string CMD_SC_INITIALZERO = "SC.INITIALZERO";
        public const string CMD_SC_KALMANQ = "SC.KALMANQ";
        public const string CMD_SC_KALMANR = "SC.KALMANR";
        public const string CMD_SC_KALMANTHRESH = "SC.KALMANTHRESH";
        public const string CMD_SC_LC_CD = "SC.LC.CD";
        public const string CMD_SC_LC_CW = "SC.LC.CW";
        public const string CMD_SC_MOTBAND = "SC.MOTBAND";
        public const string CMD_SC_RANGE1 = "SC.RANGE1";
        public const string CMD_SC_RANGE1_FMT = "SC.RANGE1.FMT";
        public const string CMD_SC_RANGE2 = "SC.RANGE2";
        public const string CMD_SC_RANGE2_FMT = "SC.RANGE2.FMT";
        public const string CMD_SC_RATLTRAP = "SC.RATLTRAP";
        public const string CMD_SC_SPLIT = "SC.SPLIT";
        public const string CMD_SC_SSTIME = "SC.SSTIME";
        public const string CMD_SC_WLIN_F1 = "SC.WLIN.F1";
        public const string CMD_SC_WLIN_F2 = "SC.WLIN.F2";
        public const string CMD_SC_WLIN_F3 = "SC.WLIN.F3";
        public const string CMD_SC_WLIN_F4 = "SC.WLIN.F4";
        public const string CMD_SC_WLIN_F5 = "SC.WLIN.F5";
        public const string CMD_SC_WLIN_V1 = "SC.WLIN.V1";
        public const string CMD_SC_WLIN_V2 = "SC.WLIN.V2";
        public const string CMD_SC_WLIN_V3 = "SC.WLIN.V3";
        public const string CMD_SC_WLIN_V4 = "SC.WLIN.V4";
        public const string CMD_SC_WLIN_V5 = "SC.WLIN.V5";
        public const string CMD_SC_WVAL = "SC.WVAL";
        public const string CMD_SC_ZRANGE = "SC.ZRANGE";
        public const string CMD_SC_ZTRKBND = "SC.ZTRKBND";
        /// <summary>
        /// The twenty-five SAMPLE keys, together with WVAL, LC.CD, LC.CW and the WLIN keys, make up
        /// the calibration batch. SendToIndicator strips exactly this set, and
        /// SendCalibrationDataToIndicator sends exactly this set.
        /// </summary>
        public const string CMD_SC_SAMPLE0 = "SC.SAMPLE0";
        public const string CMD_SC_SAMPLE1 = "SC.SAMPLE1";
        public const string CMD_SC_SAMPLE2 = "SC.SAMPLE2";
        public const string CMD_SC_SAMPLE3 = "SC.SAMPLE3";
        public const string CMD_SC_SAMPLE4 = "SC.SAMPLE4";
        public const string CMD_SC_SAMPLE5 = "SC.SAMPLE5";
        public const string CMD_SC_SAMPLE6 = "SC.SAMPLE6";
        public const string CMD_SC_SAMPLE7 = "SC.SAMPLE7";
        public const string CMD_SC_SAMPLE8 = "SC.SAMPLE8";
        public const string CMD_SC_SAMPLE9 = "SC.SAMPLE9";
        public const string CMD_SC_SAMPLE10 = "SC.SAMPLE10";
        public const string CMD_SC_SAMPLE11 = "SC.SAMPLE11";
        public const string CMD_SC_SAMPLE12 = "SC.SAMPLE12";
        public const string CMD_SC_SAMPLE13 = "SC.SAMPLE13";
        public const string CMD_SC_SAMPLE14 = "SC.SAMPLE14";
        public const string CMD_SC_SAMPLE15 = "SC.SAMPLE15";
        public const string CMD_SC_SAMPLE16 = "SC.SAMPLE16";
        public const string CMD_SC_SAMPLE17 = "SC.SAMPLE17";
        public const string CMD_SC_SAMPLE18 = "SC.SAMPLE18";
        public const string CMD_SC_SAMPLE19 = "SC.SAMPLE19";
        public const string CMD_SC_SAMPLE20 = "SC.SAMPLE20";
        public const string CMD_SC_SAMPLE21 = "SC.SAMPLE21";
        public const string CMD_SC_SAMPLE22 = "SC.SAMPLE22";
        public const string CMD_SC_SAMPLE23 = "SC.SAMPLE23";
        public const string CMD_SC_SAMPLE24 = "SC.SAMPLE24";
        public const string CMD_SC_WMTTHRH = "SC.WMTTHRH";
        public const string CMD_SC_NUMWEIGH = "SC.NUMWEIGH";
        public const string CMD_SC_MAX_WEIGHT = "SC.MAX_WEIGHT";
        public const string CMD_SC_MAX_DATE = "SC.MAX_DATE";
        /// <summary>
        /// These three keys are kept only by the "#5" instance. All other instances drop them in
        /// LoadXmlParameters.
        /// </summary>
        public const string CMD_SC_TOTAL_DP_MATCH_SOURCE = "SC.TOTAL.DP.MATCH.SOURCE";
        public const string CMD_SC_TOTAL_SUM_INTERNAL_RESOLUTION = "SC.TOTAL.SUM.INTERNAL.RESOLUTION";
        public const string CMD_SC_NSCALES = "SC.NSCALES";

        public const int MAX_SCALE_COMPONENTS = 5;

        /// <summary>
        /// The leading "//" matches a SCALE Dataset under Revolution/Indicator at any depth in the
        /// document. The base class receives this path to locate the parameters.
        /// </summary>
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='SCALE']";

        /// <summary>
        /// The base class receives the XML document, the dataset path, the owning indicator, the
        /// number 100 and the command suffix. The suffix is kept as CommandSuffix and is used by
        /// every suffix check in this class.
        /// </summary>
        public ScaleData(XmlDocument xmlDoc, Indicator indicator, string commandSuffix) : base(xmlDoc, XPATH, indicator, 100, commandSuffix)
        {
            // Builds the default name from the suffix with its leading '#' characters removed, so
            // a suffix of "#3" gives "SCALE#3".
            this.Parameters[CMD_SC_NAME].Value = "SCALE#" + commandSuffix.TrimStart('#');
            // Setting the name above changes a parameter. Clearing the dirty state here means a
            // freshly built object does not report unsaved changes just because of that default.
            this.MarkAsNotDirty();
        }

        /// <summary>
        /// Builds a plain-text report with one "Label: value" line per parameter, each ending in
        /// CRLF. The value is whatever the parameter object's ToString returns. The report starts
        /// with the print controller's section token and ends with a blank line, so reports from
        /// several children can be joined one after another.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            // MaxPrintLength is only the builder's starting capacity. A longer report still builds
            // fine, because the builder grows as needed.
            var sb = new StringBuilder(MaxPrintLength);
            // The heading carries the raw suffix, '#' included, e.g. "Scale #2".
            sb.Append(pc.SectionToken + "Scale " + this.CommandSuffix + "\r\n");

            // Lines from here to the suffix check are read by every instance. The keys they use
            // are never removed in LoadXmlParameters.
            sb.Append(string.Format("Capacity{0}{1}\r\n", ": ", this.Parameters[CMD_SC_CAPACITY]));
            sb.Append(string.Format("Overload{0}{1}\r\n", ": ", this.Parameters[CMD_SC_OVERLOAD]));
            sb.Append(string.Format("Tare Function{0}{1}\r\n", ": ", this.Parameters[CMD_SC_TAREFN]));
            sb.Append(string.Format("Scale Name{0}{1}\r\n", ": ", this.Parameters[CMD_SC_NAME]));
            sb.Append(string.Format("Current Consecutive Number{0}{1}\r\n", ": ", this.Parameters[CMD_SC_CONSNUM]));
            sb.Append(string.Format("Consecutive Number Reset Value{0}{1}\r\n", ": ", this.Parameters[CMD_SC_CONSTUP]));
            sb.Append(string.Format("Gross Print Format{0}{1}\r\n", ": ", this.Parameters[CMD_SC_GFMT]));
            sb.Append(string.Format("Net Print Format{0}{1}\r\n", ": ", this.Parameters[CMD_SC_NFMT]));
            sb.Append(string.Format("Setpoint Print Format{0}{1}\r\n", ": ", this.Parameters[CMD_SC_SPFMT]));
            sb.Append(string.Format("Print Destination 1{0}{1}\r\n", ": ", this.Parameters[CMD_SC_PRNDEST]));
            sb.Append(string.Format("Print Destination 2{0}{1}\r\n", ": ", this.Parameters[CMD_SC_PRNDEST2]));
            sb.Append(string.Format("Stream Format{0}{1}\r\n", ": ", this.Parameters[CMD_SC_SFMT]));
            sb.Append(string.Format("Stream Destination 1{0}{1}\r\n", ": ", this.Parameters[CMD_SC_STREAM]));
            sb.Append(string.Format("Stream Destination 2{0}{1}\r\n", ": ", this.Parameters[CMD_SC_STREAM2]));
            sb.Append(string.Format("Polling Format{0}{1}\r\n", ": ", this.Parameters[CMD_SC_PFMT]));
            sb.Append(string.Format("Primary Units Format{0}{1}\r\n", ": ", this.Parameters[CMD_SC_PRI_FMT]));
            sb.Append(string.Format("Primary Units{0}{1}\r\n", ": ", this.Parameters[CMD_SC_PRI_UNITS]));
            sb.Append(string.Format("Secondary Units Enabled{0}{1}\r\n", ": ", this.Parameters[CMD_SC_SEC_ENABLED]));
            sb.Append(string.Format("Secondary Units Format{0}{1}\r\n", ": ", this.Parameters[CMD_SC_SEC_FMT]));
            sb.Append(string.Format("Secondary Units{0}{1}\r\n", ": ", this.Parameters[CMD_SC_SEC_UNITS]));
            sb.Append(string.Format("Tertiary Units Enabled{0}{1}\r\n", ": ", this.Parameters[CMD_SC_TER_ENABLED]));
            sb.Append(string.Format("Tertiary Units Format{0}{1}\r\n", ": ", this.Parameters[CMD_SC_TER_FMT]));
            sb.Append(string.Format("Tertiary Units{0}{1}\r\n", ": ", this.Parameters[CMD_SC_TER_UNITS]));

            // This branch has to match the trimming in LoadXmlParameters: each side reads only
            // keys that its instance keeps. Moving a key between the two lists there means moving
            // its print line here as well, or the lookup will hit a removed key.
            if (this.CommandSuffix == "#5")
            {
                // Printed only for "#5", the one instance that keeps the TOTAL and NSCALES keys.
                sb.Append(string.Format("Total SCale Match Source Decimal Point{0}{1}\r\n", ": ", this.Parameters[CMD_SC_TOTAL_DP_MATCH_SOURCE]));
                sb.Append(string.Format("Total SCale Sun Internal Resolution{0}{1}\r\n", ": ", this.Parameters[CMD_SC_TOTAL_SUM_INTERNAL_RESOLUTION]));
                sb.Append(string.Format("Scales Included in the Total Scale{0}{1}\r\n", ": ", this.Parameters[CMD_SC_NSCALES]));
            }
            else
            {
                // Filter, diagnostic, range and weighment lines follow. They are printed for every
                // suffix other than "#5", and all of their keys survive loading for those
                // instances.
                sb.Append(string.Format("AB Filter Sensitivity{0}{1}\r\n", ": ", this.Parameters[CMD_SC_ABSENSITIVITY]));
                sb.Append(string.Format("AB Filter Threshold{0}{1}\r\n", ": ", this.Parameters[CMD_SC_ABTHRESHOLD]));
                sb.Append(string.Format("Custom Units{0}{1}\r\n", ": ", this.Parameters[CMD_SC_CUNITS]));
                sb.Append(string.Format("Custom Units Multiplier{0}{1}\r\n", ": ", this.Parameters[CMD_SC_CUNITSMULT]));
                sb.Append(string.Format("Damping Value{0}{1}\r\n", ": ", this.Parameters[CMD_SC_DAMPINGVALUE]));
                sb.Append(string.Format("Digital Filter Sensitivity{0}{1}\r\n", ": ", this.Parameters[CMD_SC_DFSENS]));
                sb.Append(string.Format("Digital Filter Threshold{0}{1}\r\n", ": ", this.Parameters[CMD_SC_DFTHRH]));
                sb.Append(string.Format("Dia Drift{0}{1}\r\n", ": ", this.Parameters[CMD_DIA_DRIFT]));
                sb.Append(string.Format("Dia Drift Range{0}{1}\r\n", ": ", this.Parameters[CMD_DIA_DRIFT_RANGE]));
                sb.Append(string.Format("Dia Drift Threshold{0}{1}\r\n", ": ", this.Parameters[CMD_DIA_DRIFT_THRESH]));
                sb.Append(string.Format("Dia Drift Time{0}{1}\r\n", ": ", this.Parameters[CMD_DIA_DRIFT_TIME]));
                sb.Append(string.Format("Dia Noise{0}{1}\r\n", ": ", this.Parameters[CMD_DIA_NOISE]));
                sb.Append(string.Format("Dia Noise Threshold{0}{1}\r\n", ": ", this.Parameters[CMD_DIA_NOISE_THRESH]));
                sb.Append(string.Format("Dia Noise Time{0}{1}\r\n", ": ", this.Parameters[CMD_DIA_NOISE_TIME]));
                sb.Append(string.Format("Dia Overload{0}{1}\r\n", ": ", this.Parameters[CMD_DIA_OVERLOAD]));
                sb.Append(string.Format("Dia Unbalanced{0}{1}\r\n", ": ", this.Parameters[CMD_DIA_UNBAL]));
                sb.Append(string.Format("Dia Unbalanced Range{0}{1}\r\n", ": ", this.Parameters[CMD_DIA_UNBAL_RANGE]));
                sb.Append(string.Format("Dia Unbalanced Threshold{0}{1}\r\n", ": ", this.Parameters[CMD_DIA_UNBAL_THRESH]));
                sb.Append(string.Format("Dia Underload{0}{1}\r\n", ": ", this.Parameters[CMD_DIA_UNDERLOAD]));
                sb.Append(string.Format("Dia Zero Referance{0}{1}\r\n", ": ", this.Parameters[CMD_DIA_ZREF]));
                sb.Append(string.Format("Dia Zero Reference Range{0}{1}\r\n", ": ", this.Parameters[CMD_DIA_ZREF_RANGE]));
                sb.Append(string.Format("Dia Zero Reference Threshold{0}{1}\r\n", ": ", this.Parameters[CMD_DIA_ZREF_THRESH]));
                sb.Append(string.Format("Dia Zero Reference Time{0}{1}\r\n", ": ", this.Parameters[CMD_DIA_ZREF_TIME]));
                // The three filter stages are printed in stage order, 1 to 3.
                sb.Append(string.Format("Digital Filter Stage 1{0}{1}\r\n", ": ", this.Parameters[CMD_SC_DIGFLTR1]));
                sb.Append(string.Format("Digital Filter Stage 2{0}{1}\r\n", ": ", this.Parameters[CMD_SC_DIGFLTR2]));
                sb.Append(string.Format("Digital Filter Stage 3{0}{1}\r\n", ": ", this.Parameters[CMD_SC_DIGFLTR3]));
                sb.Append(string.Format("EMULSNAP Count{0}{1}\r\n", ": ", this.Parameters[CMD_EMULSNAP_COUNT]));
                sb.Append(string.Format("EMULSNAP THRESET{0}{1}\r\n", ": ", this.Parameters[CMD_EMULSNAP_THRESET]));
                sb.Append(string.Format("EMULSNAP Threshold{0}{1}\r\n", ": ", this.Parameters[CMD_EMULSNAP_THRESH]));
                sb.Append(string.Format("Filter Select{0}{1}\r\n", ": ", this.Parameters[CMD_SC_FILTERSELECT]));
                sb.Append(string.Format("Initial Zero{0}{1}\r\n", ": ", this.Parameters[CMD_SC_INITIALZERO]));
                sb.Append(string.Format("Kalman Filter Q{0}{1}\r\n", ": ", this.Parameters[CMD_SC_KALMANQ]));
                sb.Append(string.Format("Kalman Filter R{0}{1}\r\n", ": ", this.Parameters[CMD_SC_KALMANR]));
                sb.Append(string.Format("Falman Filter Threshold{0}{1}\r\n", ": ", this.Parameters[CMD_SC_KALMANTHRESH]));
                sb.Append(string.Format("Motion Band{0}{1}\r\n", ": ", this.Parameters[CMD_SC_MOTBAND]));
                sb.Append(string.Format("Range 1 Capacity{0}{1}\r\n", ": ", this.Parameters[CMD_SC_RANGE1]));
                sb.Append(string.Format("Range 1 Format{0}{1}\r\n", ": ", this.Parameters[CMD_SC_RANGE1_FMT]));
                sb.Append(string.Format("Range 2 Capacity{0}{1}\r\n", ": ", this.Parameters[CMD_SC_RANGE2]));
                sb.Append(string.Format("Range 2 Format{0}{1}\r\n", ": ", this.Parameters[CMD_SC_RANGE2_FMT]));
                sb.Append(string.Format("RattleTrap Filter Enabled{0}{1}\r\n", ": ", this.Parameters[CMD_SC_RATLTRAP]));
                sb.Append(string.Format("MRMI Setting{0}{1}\r\n", ": ", this.Parameters[CMD_SC_SPLIT]));
                sb.Append(string.Format("Standstill Time{0}{1}\r\n", ": ", this.Parameters[CMD_SC_SSTIME]));
                sb.Append(string.Format("Zero Range{0}{1}\r\n", ": ", this.Parameters[CMD_SC_ZRANGE]));
                sb.Append(string.Format("Zero Track Band{0}{1}\r\n", ": ", this.Parameters[CMD_SC_ZTRKBND]));
                sb.Append(string.Format("Weighment Threshold{0}{1}\r\n", ": ", this.Parameters[CMD_SC_WMTTHRH]));
                sb.Append(string.Format("Number of Weighments{0}{1}\r\n", ": ", this.Parameters[CMD_SC_NUMWEIGH]));
                sb.Append(string.Format("Maximum Weighment{0}{1}\r\n", ": ", this.Parameters[CMD_SC_MAX_WEIGHT]));
                sb.Append(string.Format("Date of Weighment{0}{1}\r\n", ": ", this.Parameters[CMD_SC_MAX_DATE]));

                // Everything after this header is the calibration group. Apart from CALTYPE, these
                // are the values SendCalibrationDataToIndicator sends instead of SendToIndicator.
                sb.Append("\r\n---Calibration Parameters ---\r\n");

                // CALTYPE is printed in the calibration group, but it is not in SendToIndicator's
                // exclusion list, so it is sent with the general batch.
                sb.Append(string.Format("Calibration Type{0}{1}\r\n", ": ", this.Parameters[CMD_SC_CALTYPE]));
                sb.Append(string.Format("Calibration Weight Value{0}{1}\r\n", ": ", this.Parameters[CMD_SC_WVAL]));
                sb.Append(string.Format("Scale Cal Zero Counts{0}{1}\r\n", ": ", this.Parameters[CMD_SC_LC_CD]));
                sb.Append(string.Format("Scale Cal Span Counts{0}{1}\r\n", ": ", this.Parameters[CMD_SC_LC_CW]));
                // Five count and value pairs: F1–F5 are printed first, then V1–V5, rather than
                // interleaved.
                sb.Append(string.Format("Lin Calibration Counts 1{0}{1}\r\n", ": ", this.Parameters[CMD_SC_WLIN_F1]));
                sb.Append(string.Format("Lin Calibration Counts 2{0}{1}\r\n", ": ", this.Parameters[CMD_SC_WLIN_F2]));
                sb.Append(string.Format("Lin Calibration Counts 3{0}{1}\r\n", ": ", this.Parameters[CMD_SC_WLIN_F3]));
                sb.Append(string.Format("Lin Calibration Counts 4{0}{1}\r\n", ": ", this.Parameters[CMD_SC_WLIN_F4]));
                sb.Append(string.Format("Lin Calibration Counts 5{0}{1}\r\n", ": ", this.Parameters[CMD_SC_WLIN_F5]));
                sb.Append(string.Format("Lin Calibration Value 1{0}{1}\r\n", ": ", this.Parameters[CMD_SC_WLIN_V1]));
                sb.Append(string.Format("Lin Calibration Value 2{0}{1}\r\n", ": ", this.Parameters[CMD_SC_WLIN_V2]));
                sb.Append(string.Format("Lin Calibration Value 3{0}{1}\r\n", ": ", this.Parameters[CMD_SC_WLIN_V3]));
                sb.Append(string.Format("Lin Calibration Value 4{0}{1}\r\n", ": ", this.Parameters[CMD_SC_WLIN_V4]));
                sb.Append(string.Format("Lin Calibration Value 5{0}{1}\r\n", ": ", this.Parameters[CMD_SC_WLIN_V5]));
                // All twenty-five SAMPLE values are printed, from index 0 through 24.
                sb.Append(string.Format("Sample 0{0}{1}\r\n", ": ", this.Parameters[CMD_SC_SAMPLE0]));
                sb.Append(string.Format("Sample 1{0}{1}\r\n", ": ", this.Parameters[CMD_SC_SAMPLE1]));
                sb.Append(string.Format("Sample 2{0}{1}\r\n", ": ", this.Parameters[CMD_SC_SAMPLE2]));
                sb.Append(string.Format("Sample 3{0}{1}\r\n", ": ", this.Parameters[CMD_SC_SAMPLE3]));
                sb.Append(string.Format("Sample 4{0}{1}\r\n", ": ", this.Parameters[CMD_SC_SAMPLE4]));
                sb.Append(string.Format("Sample 5{0}{1}\r\n", ": ", this.Parameters[CMD_SC_SAMPLE5]));
                sb.Append(string.Format("Sample 6{0}{1}\r\n", ": ", this.Parameters[CMD_SC_SAMPLE6]));
                sb.Append(string.Format("Sample 7{0}{1}\r\n", ": ", this.Parameters[CMD_SC_SAMPLE7]));
                sb.Append(string.Format("Sample 8{0}{1}\r\n", ": ", this.Parameters[CMD_SC_SAMPLE8]));
                sb.Append(string.Format("Sample 9{0}{1}\r\n", ": ", this.Parameters[CMD_SC_SAMPLE9]));
                sb.Append(string.Format("Sample 10{0}{1}\r\n", ": ", this.Parameters[CMD_SC_SAMPLE10]));
                sb.Append(string.Format("Sample 11{0}{1}\r\n", ": ", this.Parameters[CMD_SC_SAMPLE11]));
                sb.Append(string.Format("Sample 12{0}{1}\r\n", ": ", this.Parameters[CMD_SC_SAMPLE12]));
                sb.Append(string.Format("Sample 13{0}{1}\r\n", ": ", this.Parameters[CMD_SC_SAMPLE13]));
                sb.Append(string.Format("Sample 14{0}{1}\r\n", ": ", this.Parameters[CMD_SC_SAMPLE14]));
                sb.Append(string.Format("Sample 15{0}{1}\r\n", ": ", this.Parameters[CMD_SC_SAMPLE15]));
                sb.Append(string.Format("Sample 16{0}{1}\r\n", ": ", this.Parameters[CMD_SC_SAMPLE16]));
                sb.Append(string.Format("Sample 17{0}{1}\r\n", ": ", this.Parameters[CMD_SC_SAMPLE17]));
                sb.Append(string.Format("Sample 18{0}{1}\r\n", ": ", this.Parameters[CMD_SC_SAMPLE18]));
                sb.Append(string.Format("Sample 19{0}{1}\r\n", ": ", this.Parameters[CMD_SC_SAMPLE19]));
                sb.Append(string.Format("Sample 20{0}{1}\r\n", ": ", this.Parameters[CMD_SC_SAMPLE20]));
                sb.Append(string.Format("Sample 21{0}{1}\r\n", ": ", this.Parameters[CMD_SC_SAMPLE21]));
                sb.Append(string.Format("Sample 22{0}{1}\r\n", ": ", this.Parameters[CMD_SC_SAMPLE22]));
                sb.Append(string.Format("Sample 23{0}{1}\r\n", ": ", this.Parameters[CMD_SC_SAMPLE23]));
                sb.Append(string.Format("Sample 24{0}{1}\r\n", ": ", this.Parameters[CMD_SC_SAMPLE24]));
            }

            // The trailing blank line separates this report from whatever the print controller
            // appends next.
            sb.Append("\r\n");

            return sb.ToString();
        }

        /// <summary>
        /// Runs the base XML load first and then adjusts the loaded set. The default name depends
        /// on the loaded value, and the removals need the full set to be in place before they can
        /// drop keys from it.
        /// </summary>
        protected override void LoadXmlParameters(string xpathRoot)
        {
            // Fills Parameters from the XML under xpathRoot. Every step below works on the result.
            base.LoadXmlParameters(xpathRoot);

            // Only an empty loaded name is replaced. A name set in the XML is kept, and a suffix
            // of "#1" with no name gives "SCALE#1".
            if (this.Parameters[CMD_SC_NAME].ToString().Length == 0)
            {
                // set it to SCALE#x as displayed in the tree
                this.Parameters[CMD_SC_NAME].Value = "SCALE#" + this.CommandSuffix.TrimStart('#');
            }

            // The "#5" instance drops every filter, diagnostic, calibration, range, zero and
            // sample key. That leaves the shared print and units keys plus the three total keys.
            if (this.CommandSuffix == "#5")
            {
                // Filter and diagnostic settings go first. Every removal in this block needs a
                // matching omission in the "#5" print branch.
                this.Parameters.Remove(CMD_SC_ABSENSITIVITY);
                this.Parameters.Remove(CMD_SC_ABTHRESHOLD);
                this.Parameters.Remove(CMD_SC_CALTYPE);
                this.Parameters.Remove(CMD_SC_CUNITS);
                this.Parameters.Remove(CMD_SC_CUNITSMULT);
                this.Parameters.Remove(CMD_SC_DAMPINGVALUE);
                this.Parameters.Remove(CMD_SC_DFSENS);
                this.Parameters.Remove(CMD_SC_DFTHRH);
                this.Parameters.Remove(CMD_DIA_DRIFT);
                this.Parameters.Remove(CMD_DIA_DRIFT_RANGE);
                this.Parameters.Remove(CMD_DIA_DRIFT_THRESH);
                this.Parameters.Remove(CMD_DIA_DRIFT_TIME);
                this.Parameters.Remove(CMD_DIA_NOISE);
                this.Parameters.Remove(CMD_DIA_NOISE_THRESH);
                this.Parameters.Remove(CMD_DIA_NOISE_TIME);
                this.Parameters.Remove(CMD_DIA_OVERLOAD);
                this.Parameters.Remove(CMD_DIA_UNBAL);
                this.Parameters.Remove(CMD_DIA_UNBAL_RANGE);
                this.Parameters.Remove(CMD_DIA_UNBAL_THRESH);
                this.Parameters.Remove(CMD_DIA_UNDERLOAD);
                this.Parameters.Remove(CMD_DIA_ZREF);
                this.Parameters.Remove(CMD_DIA_ZREF_RANGE);
                this.Parameters.Remove(CMD_DIA_ZREF_THRESH);
                this.Parameters.Remove(CMD_DIA_ZREF_TIME);
                // The EMULSNAP keys and filter-selection keys are removed here as well, so later
                // code must not read them for "#5".
                this.Parameters.Remove(CMD_SC_DIGFLTR1);
                this.Parameters.Remove(CMD_SC_DIGFLTR2);
                this.Parameters.Remove(CMD_SC_DIGFLTR3);
                this.Parameters.Remove(CMD_EMULSNAP_COUNT);
                this.Parameters.Remove(CMD_EMULSNAP_THRESET);
                this.Parameters.Remove(CMD_EMULSNAP_THRESH);
                this.Parameters.Remove(CMD_EMULSNAP);
                this.Parameters.Remove(CMD_SC_FILTERSELECT);
                this.Parameters.Remove(CMD_SC_INITIALZERO);
                this.Parameters.Remove(CMD_SC_KALMANQ);
                this.Parameters.Remove(CMD_SC_KALMANR);
                this.Parameters.Remove(CMD_SC_KALMANTHRESH);
                this.Parameters.Remove(CMD_SC_LC_CD);
                this.Parameters.Remove(CMD_SC_LC_CW);
                this.Parameters.Remove(CMD_SC_MOTBAND);
                this.Parameters.Remove(CMD_SC_RANGE1);
                this.Parameters.Remove(CMD_SC_RANGE1_FMT);
                this.Parameters.Remove(CMD_SC_RANGE2);
                this.Parameters.Remove(CMD_SC_RANGE2_FMT);
                this.Parameters.Remove(CMD_SC_RATLTRAP);
                this.Parameters.Remove(CMD_SC_SPLIT);
                this.Parameters.Remove(CMD_SC_SSTIME);
                // The calibration keys are removed for "#5". SendCalibrationDataToIndicator looks
                // them up unconditionally, which is why callers check ScaleSupportsCalibration
                // first.
                this.Parameters.Remove(CMD_SC_WLIN_F1);
                this.Parameters.Remove(CMD_SC_WLIN_F2);
                this.Parameters.Remove(CMD_SC_WLIN_F3);
                this.Parameters.Remove(CMD_SC_WLIN_F4);
                this.Parameters.Remove(CMD_SC_WLIN_F5);
                this.Parameters.Remove(CMD_SC_WLIN_V1);
                this.Parameters.Remove(CMD_SC_WLIN_V2);
                this.Parameters.Remove(CMD_SC_WLIN_V3);
                this.Parameters.Remove(CMD_SC_WLIN_V4);
                this.Parameters.Remove(CMD_SC_WLIN_V5);
                this.Parameters.Remove(CMD_SC_WVAL);
                this.Parameters.Remove(CMD_SC_ZRANGE);
                this.Parameters.Remove(CMD_SC_ZTRKBND);
                // The twenty-five SAMPLE keys are removed one by one and must stay in step with
                // the SAMPLE constants above.
                this.Parameters.Remove(CMD_SC_SAMPLE0);
                this.Parameters.Remove(CMD_SC_SAMPLE1);
                this.Parameters.Remove(CMD_SC_SAMPLE2);
                this.Parameters.Remove(CMD_SC_SAMPLE3);
                this.Parameters.Remove(CMD_SC_SAMPLE4);
                this.Parameters.Remove(CMD_SC_SAMPLE5);
                this.Parameters.Remove(CMD_SC_SAMPLE6);
                this.Parameters.Remove(CMD_SC_SAMPLE7);
                this.Parameters.Remove(CMD_SC_SAMPLE8);
                this.Parameters.Remove(CMD_SC_SAMPLE9);
                this.Parameters.Remove(CMD_SC_SAMPLE10);
                this.Parameters.Remove(CMD_SC_SAMPLE11);
                this.Parameters.Remove(CMD_SC_SAMPLE12);
                this.Parameters.Remove(CMD_SC_SAMPLE13);
                this.Parameters.Remove(CMD_SC_SAMPLE14);
                this.Parameters.Remove(CMD_SC_SAMPLE15);
                this.Parameters.Remove(CMD_SC_SAMPLE16);
                this.Parameters.Remove(CMD_SC_SAMPLE17);
                this.Parameters.Remove(CMD_SC_SAMPLE18);
                this.Parameters.Remove(CMD_SC_SAMPLE19);
                this.Parameters.Remove(CMD_SC_SAMPLE20);
                this.Parameters.Remove(CMD_SC_SAMPLE21);
                this.Parameters.Remove(CMD_SC_SAMPLE22);
                this.Parameters.Remove(CMD_SC_SAMPLE23);
                this.Parameters.Remove(CMD_SC_SAMPLE24);
                this.Parameters.Remove(CMD_SC_WMTTHRH);
            }

            // This is the complement of the block above. Each instance ends up holding either the
            // three total keys or the per-scale set, never both.
            if (this.CommandSuffix != "#5")
            {
                // All non-"#5" instances drop the total-related keys, so their print branch must
                // not read them.
                this.Parameters.Remove(CMD_SC_TOTAL_DP_MATCH_SOURCE);
                this.Parameters.Remove(CMD_SC_TOTAL_SUM_INTERNAL_RESOLUTION);
                this.Parameters.Remove(CMD_SC_NSCALES);
            }
        }

        /// <summary>
        /// This static function returns the corresponding calibration range format based on the selected decimal point value and display division
        /// </summary>
        /// <param name="decimalPoint">The selected decimal point value.</param>
        /// <param name="division">The selected divison value.</param>
        /// <returns>A string value containing the calibration range format.</returns>
        public static string GetRangeFormatString(string decimalPoint, string division)
        {
            // Strips any trailing 'D' characters from the division, so "5D" and "5" both give "5".
            // A null division throws here.
            division = division.TrimEnd('D');
            // The "00" check must come before the "0" check, because any pattern containing "00"
            // also contains "0". Example: "8888800" with "2" returns "8888200".
            if (decimalPoint.Contains("00"))
            {
                return "8888" + division + "00";
            }
            // Patterns with a single trailing zero reach this branch. Example: "8888880" with "1"
            // returns "8888810".
            if (decimalPoint.Contains("0"))
            {
                return "88888" + division + "0";
            }

            // With no zeros, the last digit of the pattern is replaced by the division. Example:
            // "888.8888" with "5D" gives "888.888" plus "5", which is "888.8885". decimalPoint
            // must not be empty, since a length of 0 makes the substring length -1 and the call
            // throws.
            return decimalPoint.Substring(0, decimalPoint.Length - 1) + division;
        }

        // Sends all parameters of this group, except the calibration data, to the device
        public bool SendToIndicator(IIndicatorComm IndicatorComm, Func<string, bool> callbackFunc)
        {
            // Works on a new dictionary holding the same entries, so the removals below change
            // only this batch and leave this.Parameters intact for printing and the calibration
            // send.
            var pd = new Dictionary<string, SerialCommandBase>(this.Parameters);

            // do not include the following commands
            pd.Remove(CMD_SC_WVAL);
            // These removals match the calibration batch key for key. CALTYPE is left in, so it
            // goes out with the general settings.
            pd.Remove(CMD_SC_LC_CD);
            pd.Remove(CMD_SC_LC_CW);
            pd.Remove(CMD_SC_WLIN_F1);
            pd.Remove(CMD_SC_WLIN_F2);
            pd.Remove(CMD_SC_WLIN_F3);
            pd.Remove(CMD_SC_WLIN_F4);
            pd.Remove(CMD_SC_WLIN_F5);
            pd.Remove(CMD_SC_WLIN_V1);
            pd.Remove(CMD_SC_WLIN_V2);
            pd.Remove(CMD_SC_WLIN_V3);
            pd.Remove(CMD_SC_WLIN_V4);
            pd.Remove(CMD_SC_WLIN_V5);
            pd.Remove(CMD_SC_SAMPLE0);
            pd.Remove(CMD_SC_SAMPLE1);
            pd.Remove(CMD_SC_SAMPLE2);
            pd.Remove(CMD_SC_SAMPLE3);
            pd.Remove(CMD_SC_SAMPLE4);
            pd.Remove(CMD_SC_SAMPLE5);
            pd.Remove(CMD_SC_SAMPLE6);
            pd.Remove(CMD_SC_SAMPLE7);
            pd.Remove(CMD_SC_SAMPLE8);
            pd.Remove(CMD_SC_SAMPLE9);
            pd.Remove(CMD_SC_SAMPLE10);
            pd.Remove(CMD_SC_SAMPLE11);
            pd.Remove(CMD_SC_SAMPLE12);
            pd.Remove(CMD_SC_SAMPLE13);
            pd.Remove(CMD_SC_SAMPLE14);
            pd.Remove(CMD_SC_SAMPLE15);
            pd.Remove(CMD_SC_SAMPLE16);
            pd.Remove(CMD_SC_SAMPLE17);
            pd.Remove(CMD_SC_SAMPLE18);
            pd.Remove(CMD_SC_SAMPLE19);
            pd.Remove(CMD_SC_SAMPLE20);
            pd.Remove(CMD_SC_SAMPLE21);
            pd.Remove(CMD_SC_SAMPLE22);
            pd.Remove(CMD_SC_SAMPLE23);
            pd.Remove(CMD_SC_SAMPLE24);

            // Only this send is wrapped. Any exception from a parameter's send is logged and shown
            // to the user, and the method then returns false instead of throwing.
            try
            {
                // All stops at the first parameter whose send returns false and reports false, so
                // the parameters after it are not sent. It returns true only if every remaining
                // parameter sent successfully, and also when the batch is empty.
                return pd.All((parm) => parm.Value.SendToIndicator(IndicatorComm, callbackFunc));
            }
            catch (Exception exc)
            {
                // The full exception is written to trace listeners before the user sees the
                // generic message box.
                Trace.WriteLine(exc);
                MessageBox.Show("An error occurred when attempting to communicate with the device. Check the connection and try again.", Application.ProductName);
            }

            // Reached only after an exception, so false here means the communication failed rather
            // than that a parameter was rejected.
            return false;
        }

        /// <summary>
        /// Sends only the calibration values: WVAL, LC.CD, LC.CW, WLIN F1–F5 and V1–V5, and
        /// SAMPLE0–24. This is the exact set that SendToIndicator leaves out. It has no try/catch,
        /// so exceptions from the lookups or the sends reach the caller.
        /// </summary>
        public bool SendCalibrationDataToIndicator(IIndicatorComm indicatorComm, Func<string, bool> callbackFunc)
        {
            // Each entry is looked up in Parameters while the dictionary is being built, so every
            // one of these keys must be present before any send starts. Instances whose suffix is
            // not "#5" keep all of them.
            var calParams = new Dictionary<string, SerialCommandBase>()
                            {
                                { CMD_SC_WVAL, this.Parameters[CMD_SC_WVAL] },
                                { CMD_SC_LC_CD, this.Parameters[CMD_SC_LC_CD] },
                                { CMD_SC_LC_CW, this.Parameters[CMD_SC_LC_CW] },
                                { CMD_SC_WLIN_F1, this.Parameters[CMD_SC_WLIN_F1] },
                                { CMD_SC_WLIN_F2, this.Parameters[CMD_SC_WLIN_F2] },
                                { CMD_SC_WLIN_F3, this.Parameters[CMD_SC_WLIN_F3] },
                                { CMD_SC_WLIN_F4, this.Parameters[CMD_SC_WLIN_F4] },
                                { CMD_SC_WLIN_F5, this.Parameters[CMD_SC_WLIN_F5] },
                                { CMD_SC_WLIN_V1, this.Parameters[CMD_SC_WLIN_V1] },
                                { CMD_SC_WLIN_V2, this.Parameters[CMD_SC_WLIN_V2] },
                                { CMD_SC_WLIN_V3, this.Parameters[CMD_SC_WLIN_V3] },
                                { CMD_SC_WLIN_V4, this.Parameters[CMD_SC_WLIN_V4] },
                                { CMD_SC_WLIN_V5, this.Parameters[CMD_SC_WLIN_V5] },
                                { CMD_SC_SAMPLE0, this.Parameters[CMD_SC_SAMPLE0] },
                                { CMD_SC_SAMPLE1, this.Parameters[CMD_SC_SAMPLE1] },
                                { CMD_SC_SAMPLE2, this.Parameters[CMD_SC_SAMPLE2] },
                                { CMD_SC_SAMPLE3, this.Parameters[CMD_SC_SAMPLE3] },
                                { CMD_SC_SAMPLE4, this.Parameters[CMD_SC_SAMPLE4] },
                                { CMD_SC_SAMPLE5, this.Parameters[CMD_SC_SAMPLE5] },
                                { CMD_SC_SAMPLE6, this.Parameters[CMD_SC_SAMPLE6] },
                                { CMD_SC_SAMPLE7, this.Parameters[CMD_SC_SAMPLE7] },
                                { CMD_SC_SAMPLE8, this.Parameters[CMD_SC_SAMPLE8] },
                                { CMD_SC_SAMPLE9, this.Parameters[CMD_SC_SAMPLE9] },
                                { CMD_SC_SAMPLE10, this.Parameters[CMD_SC_SAMPLE10] },
                                { CMD_SC_SAMPLE11, this.Parameters[CMD_SC_SAMPLE11] },
                                { CMD_SC_SAMPLE12, this.Parameters[CMD_SC_SAMPLE12] },
                                { CMD_SC_SAMPLE13, this.Parameters[CMD_SC_SAMPLE13] },
                                { CMD_SC_SAMPLE14, this.Parameters[CMD_SC_SAMPLE14] },
                                { CMD_SC_SAMPLE15, this.Parameters[CMD_SC_SAMPLE15] },
                                { CMD_SC_SAMPLE16, this.Parameters[CMD_SC_SAMPLE16] },
                                { CMD_SC_SAMPLE17, this.Parameters[CMD_SC_SAMPLE17] },
                                { CMD_SC_SAMPLE18, this.Parameters[CMD_SC_SAMPLE18] },
                                { CMD_SC_SAMPLE19, this.Parameters[CMD_SC_SAMPLE19] },
                                { CMD_SC_SAMPLE20, this.Parameters[CMD_SC_SAMPLE20] },
                                { CMD_SC_SAMPLE21, this.Parameters[CMD_SC_SAMPLE21] },
                                { CMD_SC_SAMPLE22, this.Parameters[CMD_SC_SAMPLE22] },
                                { CMD_SC_SAMPLE23, this.Parameters[CMD_SC_SAMPLE23] },
                                { CMD_SC_SAMPLE24, this.Parameters[CMD_SC_SAMPLE24] }
                            };
            // As in SendToIndicator, the first send that returns false stops the batch, and the
            // method returns false.
            return calParams.All((parm) => parm.Value.SendToIndicator(indicatorComm, callbackFunc));
        }

        /// <summary>
        /// False only for the "#5" instance, the one whose calibration keys LoadXmlParameters
        /// removes. Check it before calling SendCalibrationDataToIndicator.
        /// </summary>
        public bool ScaleSupportsCalibration => this.CommandSuffix != "#5";
    }
}
