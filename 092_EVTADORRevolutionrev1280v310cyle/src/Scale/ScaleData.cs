/*
 * Holds the configuration parameters of one scale, read from the SCALE dataset of an XML document,
 * and sends them out either as a printed text report or to a connected indicator.
 * LoadXmlParameters first runs the base implementation and then works on the keyed Parameters
 * collection: it fills in a default scale name and prunes the collection by CommandSuffix. The
 * suffix "#5" keeps the shared entries and the three total-scale entries, while any other suffix
 * keeps the filter, diagnostic and calibration entries instead. GetPrintData and the two send
 * methods read from that pruned collection and branch on the same suffix test. Sending is split in
 * two: SendToIndicator sends everything except the calibration keys, and
 * SendCalibrationDataToIndicator sends only those keys. ScaleSupportsCalibration is false for
 * exactly the suffix whose calibration keys are pruned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Diagnostics;
using System.Windows.Forms;

using EVTADOR.Revolution.rev1280.v310.cyleDex3.Base;

using EVTADOR.Revolution;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev1280.v310.cyleDex3.Scale
{
	/// <summary>
	/// One scale's parameter set, selected by CommandSuffix. It is sealed, derives its storage and
	/// loading from IndicatorChildBase, and implements IChildPrint explicitly, so GetPrintData is
	/// reachable only through an IChildPrint reference.
	/// </summary>
	public sealed class ScaleData : IndicatorChildBase, IChildPrint
	{
        /// <summary>
        /// Eight display patterns, from four decimal places down to none, and then two patterns
        /// ending in fixed zeros. GetRangeFormatString treats the patterns ending in "0" or "00"
        /// specially, so any new entry with zeros must keep the zeros at the end for that helper to
        /// give a sensible result.
        /// </summary>
        public static readonly string[] DecimalPoints = { "88.88888", "888.8888", "8888.888", "88888.88", "888888.8", "8888888", "8888880", "8888800" };
        /// <summary>
        /// The allowed display divisions. GetRangeFormatString takes one of these, optionally
        /// followed by 'D' characters, and places it in the last significant digit of a pattern.
        /// </summary>
        public static readonly string[] DisplayDivisions = { "1", "2", "5" };

        /// <summary>
        /// The indicator passed to the constructor, kept in addition to the copy handed to the base
        /// class.
        /// </summary>
        readonly Indicator m_indicator;

		#region Parameter Commands
		/// <summary>
		/// Each command string is also the key of its parameter in the inherited Parameters
		/// collection, and every lookup in this class indexes by these constants. Renaming one
		/// changes both the key and the command text.
		/// </summary>
		public const string CMD_SC_CAPACITY             = "IQ3.SC.CAPACITY";
		public const string CMD_SC_OVERLOAD             = "IQ3.SC.OVERLOAD";
		public const string CMD_SC_TAREFN               = "IQ3.SC.TAREFN";
		public const string CMD_SC_CONSNUM              = "IQ3.SC.CONSNUM";
		public const string CMD_SC_CONSTUP              = "IQ3.SC.CONSTUP";
		public const string CMD_SC_GFMT                 = "IQ3.SC.GFMT";
		public const string CMD_SC_NFMT                 = "IQ3.SC.NFMT";
		public const string CMD_SC_PFMT                 = "IQ3.SC.PFMT";
		public const string CMD_SC_PRI_FMT              = "IQ3.SC.PRI.FMT";
		public const string CMD_SC_PRI_UNITS            = "IQ3.SC.PRI.UNITS";
		public const string CMD_SC_PRNDEST              = "IQ3.SC.PRNDEST";
		public const string CMD_SC_PRNDEST2             = "IQ3.SC.PRNDEST2";
		public const string CMD_SC_SEC_ENABLED          = "IQ3.SC.SEC.ENABLED";
		public const string CMD_SC_SEC_FMT              = "IQ3.SC.SEC.FMT";
		public const string CMD_SC_SEC_UNITS            = "IQ3.SC.SEC.UNITS";
		public const string CMD_SC_SFMT                 = "IQ3.SC.SFMT";
		public const string CMD_SC_SPFMT                = "IQ3.SC.SPFMT";
		public const string CMD_SC_STREAM               = "IQ3.SC.STREAM";
		public const string CMD_SC_STREAM2              = "IQ3.SC.STREAM2";
		public const string CMD_SC_TER_ENABLED          = "IQ3.SC.TER.ENABLED";
		public const string CMD_SC_TER_FMT              = "IQ3.SC.TER.FMT";
		public const string CMD_SC_TER_UNITS            = "IQ3.SC.TER.UNITS";

		/// <summary>
		/// From here through CMD_SC_WMTTHRH, every key is removed from Parameters when
		/// CommandSuffix is "#5", and every key is printed only for the other suffixes. CMD_SC_NAME
		/// is the exception and is kept for every suffix.
		/// </summary>
		public const string CMD_SC_NAME                 = "IQ3.SC.NAME";
		public const string CMD_SC_ABSENSITIVITY        = "IQ3.SC.ADSENSITIVITY";
		public const string CMD_SC_ABTHRESHOLD          = "IQ3.SC.ADTHRESHOLD";
		public const string CMD_SC_CALTYPE              = "IQ3.SC.CALTYPE";
		public const string CMD_SC_CUNITS               = "IQ3.SC.CUNITS";
		public const string CMD_SC_CUNITSMULT           = "IQ3.SC.CUNITSMULT";
		public const string CMD_SC_DAMPINGVALUE         = "IQ3.SC.DAMPINGVALUE";
		public const string CMD_SC_DFSENS               = "IQ3.SC.DFSENS";
		public const string CMD_SC_DFTHRH               = "IQ3.SC.DFTHRH";
		public const string CMD_DIA_DRIFT               = "IQ3.SC.DIA.DRIFT";
		public const string CMD_DIA_DRIFT_RANGE         = "IQ3.SC.DIA.DRIFT.RANGE";
		public const string CMD_DIA_DRIFT_THRESH        = "IQ3.SC.DIA.DRIFT.THRESH";
		public const string CMD_DIA_DRIFT_TIME          = "IQ3.SC.DIA.DRIFT.TIME";
		public const string CMD_DIA_NOISE               = "IQ3.SC.DIA.NOISE";
		public const string CMD_DIA_NOISE_THRESH        = "IQ3.SC.DIA.NOISE.THRESH";
		public const string CMD_DIA_NOISE_TIME          = "IQ3.SC.DIA.NOISE.TIME";
		public const string CMD_DIA_OVERLOAD            = "IQ3.SC.DIA.OVERLOAD";
		public const string CMD_DIA_UNBAL               = "IQ3.SC.DIA.UNBAL";
		public const string CMD_DIA_UNBAL_RANGE         = "IQ3.SC.DIA.UNBAL.RANGE";
		public const string CMD_DIA_UNBAL_THRESH        = "IQ3.SC.DIA.UNBAL.THRESH";
		public const string CMD_DIA_UNDERLOAD           = "IQ3.SC.DIA.UNDERLOAD";
		public const string CMD_DIA_ZREF                = "IQ3.SC.DIA.ZREF";
		public const string CMD_DIA_ZREF_RANGE          = "IQ3.SC.DIA.ZREF.RANGE";
		public const string CMD_DIA_ZREF_THRESH         = "IQ3.SC.DIA.ZREF.THRESH";
		public const string CMD_DIA_ZREF_TIME           = "IQ3.SC.DIA.ZREF.TIME";
		public const string CMD_SC_DIGFLTR1             = "IQ3.SC.DIGFLTR1";
		public const string CMD_SC_DIGFLTR2             = "IQ3.SC.DIGFLTR2";
		public const string CMD_SC_DIGFLTR3             = "IQ3.SC.DIGFLTR3";
		public const string CMD_EMULSNAP_COUNT          = "IQ3.SC.EMULSNAP.COUNT";
		public const string CMD_EMULSNAP_THRESET        = "IQ3.SC.EMULSNAP.THRESET";
		public const string CMD_EMULSNAP_THRESH         = "IQ3.SC.EMULSNAP.THRESH";
		public const string CMD_EMULSNAP                = "IQ3.SC.EMULSNAP";
		public const string CMD_SC_FILTERSELECT         = "IQ3.SC.FILTERSELECT";
		public const string CMD_SC_INITIALZERO          = "IQ3.SC.INITIALZERO";
		public const string CMD_SC_KALMANQ              = "IQ3.SC.KALMANQ";
		public const string CMD_SC_KALMANR              = "IQ3.SC.KALMANR";
		public const string CMD_SC_KALMANTHRESH         = "IQ3.SC.KALMANTHRESH";
		public const string CMD_SC_LC_CD                = "IQ3.SC.LC.CD";
		public const string CMD_SC_LC_CW                = "IQ3.SC.LC.CW";
		public const string CMD_SC_MOTBAND              = "IQ3.SC.MOTBAND";
		public const string CMD_SC_RANGE1               = "IQ3.SC.RANGE1";
		public const string CMD_SC_RANGE1_FMT           = "IQ3.SC.RANGE1.FMT";
		public const string CMD_SC_RANGE2               = "IQ3.SC.RANGE2";
		public const string CMD_SC_RANGE2_FMT           = "IQ3.SC.RANGE2.FMT";
		public const string CMD_SC_RATLTRAP             = "IQ3.SC.RATLTRAP";
		public const string CMD_SC_SPLIT                = "IQ3.SC.SPLIT";
		public const string CMD_SC_SSTIME               = "IQ3.SC.SSTIME";
		public const string CMD_SC_WLIN_F1              = "IQ3.SC.WLIN.F1";
		public const string CMD_SC_WLIN_F2              = "IQ3.SC.WLIN.F2";
		public const string CMD_SC_WLIN_F3              = "IQ3.SC.WLIN.F3";
		public const string CMD_SC_WLIN_F4              = "IQ3.SC.WLIN.F4";
		public const string CMD_SC_WLIN_F5              = "IQ3.SC.WLIN.F5";
		public const string CMD_SC_WLIN_V1              = "IQ3.SC.WLIN.V1";
		public const string CMD_SC_WLIN_V2              = "IQ3.SC.WLIN.V2";
		public const string CMD_SC_WLIN_V3              = "IQ3.SC.WLIN.V3";
		public const string CMD_SC_WLIN_V4              = "IQ3.SC.WLIN.V4";
		public const string CMD_SC_WLIN_V5              = "IQ3.SC.WLIN.V5";
		public const string CMD_SC_WVAL                 = "IQ3.SC.WVAL";
		public const string CMD_SC_ZRANGE               = "IQ3.SC.ZRANGE";
		public const string CMD_SC_ZTRKBND              = "IQ3.SC.ZTRKBND";
		public const string CMD_SC_SAMPLE0              = "IQ3.SC.SAMPLE0";
		public const string CMD_SC_SAMPLE1              = "IQ3.SC.SAMPLE1";
		public const string CMD_SC_SAMPLE2              = "IQ3.SC.SAMPLE2";
		public const string CMD_SC_SAMPLE3              = "IQ3.SC.SAMPLE3";
		public const string CMD_SC_SAMPLE4              = "IQ3.SC.SAMPLE4";
		public const string CMD_SC_SAMPLE5              = "IQ3.SC.SAMPLE5";
		public const string CMD_SC_SAMPLE6              = "IQ3.SC.SAMPLE6";
		public const string CMD_SC_SAMPLE7              = "IQ3.SC.SAMPLE7";
		public const string CMD_SC_SAMPLE8              = "IQ3.SC.SAMPLE8";
		public const string CMD_SC_SAMPLE9              = "IQ3.SC.SAMPLE9";
		public const string CMD_SC_SAMPLE10             = "IQ3.SC.SAMPLE10";
		public const string CMD_SC_SAMPLE11             = "IQ3.SC.SAMPLE11";
		public const string CMD_SC_SAMPLE12             = "IQ3.SC.SAMPLE12";
		public const string CMD_SC_SAMPLE13             = "IQ3.SC.SAMPLE13";
		public const string CMD_SC_SAMPLE14             = "IQ3.SC.SAMPLE14";
		public const string CMD_SC_SAMPLE15             = "IQ3.SC.SAMPLE15";
		public const string CMD_SC_SAMPLE16             = "IQ3.SC.SAMPLE16";
		public const string CMD_SC_SAMPLE17             = "IQ3.SC.SAMPLE17";
		public const string CMD_SC_SAMPLE18             = "IQ3.SC.SAMPLE18";
		public const string CMD_SC_SAMPLE19             = "IQ3.SC.SAMPLE19";
		public const string CMD_SC_SAMPLE20             = "IQ3.SC.SAMPLE20";
		public const string CMD_SC_SAMPLE21             = "IQ3.SC.SAMPLE21";
		public const string CMD_SC_SAMPLE22             = "IQ3.SC.SAMPLE22";
		public const string CMD_SC_SAMPLE23             = "IQ3.SC.SAMPLE23";
		public const string CMD_SC_SAMPLE24             = "IQ3.SC.SAMPLE24";
		public const string CMD_SC_WMTTHRH              = "IQ3.SC.WMTTHRH";
		// Changed in Version 1.4.1
		public const string CMD_SC_NUMWEIGH             = "IQ3.SC.NUMWEIGH";
		/// <summary>
		/// Like CMD_SC_NUMWEIGH, these two keys are not in the "#5" removal list, so they stay in
		/// Parameters and are sent for every suffix. GetPrintData prints them only outside "#5".
		/// </summary>
		public const string CMD_SC_MAX_WEIGHT           = "IQ3.SC.MAX_WEIGHT";
		public const string CMD_SC_MAX_DATE             = "IQ3.SC.MAX_DATE";
        // Changed in Version 3.0.7
        public const string CMD_SC_TOTAL_DP_MATCH_SOURCE = "IQ3.SC.TOTAL.DP.MATCH.SOURCE";
        /// <summary>
        /// These three total-scale keys are the mirror image of the group above. They are removed
        /// for every suffix except "#5", and they are printed only for "#5".
        /// </summary>
        public const string CMD_SC_TOTAL_SUM_INTERNAL_RESOLUTION = "IQ3.SC.TOTAL.SUM.INTERNAL.RESOLUTION";
        public const string CMD_SC_NSCALES = "IQ3.SC.NSCALES";

		#endregion

		public const int MAX_SCALE_COMPONENTS = 5;

		/// <summary>
		/// XPath of the Dataset element whose type attribute is SCALE. It is passed to the base
		/// constructor along with this class's other arguments.
		/// </summary>
		const string XPATH = "//Revolution/Indicator/cyleDex3/Dataset[@type='SCALE']";

		/// <summary>
		/// Builds the parameter set through the base constructor and then always overwrites the
		/// name. For example, suffix "#2" gives "SCALE#2". TrimStart removes every leading '#', so
		/// "##2" also gives "SCALE#2", and a null suffix throws. MarkAsNotDirty runs last, so the
		/// assignment of the default name is not left marked as a pending change.
		/// </summary>
		public ScaleData(XmlDocument xmlDoc, Indicator indicator, string commandSuffix)
			: base(xmlDoc, XPATH, indicator, 100, commandSuffix)
		{
			m_indicator = indicator;

			Parameters[CMD_SC_NAME].Value = "SCALE#" + commandSuffix.TrimStart('#');

			MarkAsNotDirty();
		}

		#region IChildPrint Members

		#region IChildPrint Members

		/// <summary>
		/// Builds the report for this scale. The header is the controller's SectionToken, then
		/// "Scale" and the suffix. Each line after that is a label, ": " and the parameter's string
		/// form, ending in CRLF. MaxPrintLength only sets the starting capacity of the
		/// StringBuilder, which still grows if the text is longer.
		/// </summary>
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			StringBuilder builder = new StringBuilder(MaxPrintLength);

			builder.Append(pc.SectionToken + "Scale " + CommandSuffix + "\r\n");
			// The "{0}{1}" pair inserts the ": " separator and then the parameter object.
			// string.Format calls the object's ToString, so the printed value is whatever that
			// ToString returns.
			builder.Append(string.Format("Capacity{0}{1}\r\n", ": ", Parameters[CMD_SC_CAPACITY]));
			builder.Append(string.Format("Overload{0}{1}\r\n", ": ", Parameters[CMD_SC_OVERLOAD]));
			builder.Append(string.Format("Tare Function{0}{1}\r\n", ": ", Parameters[CMD_SC_TAREFN]));
			builder.Append(string.Format("Scale Name{0}{1}\r\n", ": ", Parameters[CMD_SC_NAME]));
			builder.Append(string.Format("Current Consecutive Number{0}{1}\r\n", ": ", Parameters[CMD_SC_CONSNUM]));
			builder.Append(string.Format("Consecutive Number Reset Value{0}{1}\r\n", ": ", Parameters[CMD_SC_CONSTUP]));
			builder.Append(string.Format("Gross Print Format{0}{1}\r\n", ": ", Parameters[CMD_SC_GFMT]));
			builder.Append(string.Format("Net Print Format{0}{1}\r\n", ": ", Parameters[CMD_SC_NFMT]));
			builder.Append(string.Format("Setpoint Print Format{0}{1}\r\n", ": ", Parameters[CMD_SC_SPFMT]));
			builder.Append(string.Format("Print Destination 1{0}{1}\r\n", ": ", Parameters[CMD_SC_PRNDEST]));
			builder.Append(string.Format("Print Destination 2{0}{1}\r\n", ": ", Parameters[CMD_SC_PRNDEST2]));
			builder.Append(string.Format("Stream Format{0}{1}\r\n", ": ", Parameters[CMD_SC_SFMT]));
			builder.Append(string.Format("Stream Destination 1{0}{1}\r\n", ": ", Parameters[CMD_SC_STREAM]));
			builder.Append(string.Format("Stream Destination 2{0}{1}\r\n", ": ", Parameters[CMD_SC_STREAM2]));
			builder.Append(string.Format("Polling Format{0}{1}\r\n", ": ", Parameters[CMD_SC_PFMT]));
			builder.Append(string.Format("Primary Units Format{0}{1}\r\n", ": ", Parameters[CMD_SC_PRI_FMT]));
			builder.Append(string.Format("Primary Units{0}{1}\r\n", ": ", Parameters[CMD_SC_PRI_UNITS]));
			builder.Append(string.Format("Secondary Units Enabled{0}{1}\r\n", ": ", Parameters[CMD_SC_SEC_ENABLED]));
			builder.Append(string.Format("Secondary Units Format{0}{1}\r\n", ": ", Parameters[CMD_SC_SEC_FMT]));
			builder.Append(string.Format("Secondary Units{0}{1}\r\n", ": ", Parameters[CMD_SC_SEC_UNITS]));
			builder.Append(string.Format("Tertiary Units Enabled{0}{1}\r\n", ": ", Parameters[CMD_SC_TER_ENABLED]));
			builder.Append(string.Format("Tertiary Units Format{0}{1}\r\n", ": ", Parameters[CMD_SC_TER_FMT]));
			builder.Append(string.Format("Tertiary Units{0}{1}\r\n", ": ", Parameters[CMD_SC_TER_UNITS]));

            // This suffix test must match the pruning in LoadXmlParameters. Each branch reads only
            // keys that survive for its suffix, and printing a pruned key here would index a key
            // that is no longer in Parameters.
            if (this.CommandSuffix == "#5")
            {
                // For "#5", only the three total-scale entries follow the shared lines. All
                // filter, diagnostic and calibration lines are skipped.
                builder.Append(string.Format("Total SCale Match Source Decimal Point{0}{1}\r\n", ": ", Parameters[CMD_SC_TOTAL_DP_MATCH_SOURCE]));
                builder.Append(string.Format("Total SCale Sun Internal Resolution{0}{1}\r\n", ": ", Parameters[CMD_SC_TOTAL_SUM_INTERNAL_RESOLUTION]));
                builder.Append(string.Format("Scales Included in the Total Scale{0}{1}\r\n", ": ", Parameters[CMD_SC_NSCALES]));
            }
            else
            {
                // For every other suffix, the filter, diagnostic and weighment settings come
                // first, followed by a separate calibration block.
                builder.Append(string.Format("AB Filter Sensitivity{0}{1}\r\n", ": ", Parameters[CMD_SC_ABSENSITIVITY]));
                builder.Append(string.Format("AB Filter Threshold{0}{1}\r\n", ": ", Parameters[CMD_SC_ABTHRESHOLD]));
                builder.Append(string.Format("Custom Units{0}{1}\r\n", ": ", Parameters[CMD_SC_CUNITS]));
                builder.Append(string.Format("Custom Units Multiplier{0}{1}\r\n", ": ", Parameters[CMD_SC_CUNITSMULT]));
                builder.Append(string.Format("Damping Value{0}{1}\r\n", ": ", Parameters[CMD_SC_DAMPINGVALUE]));
                builder.Append(string.Format("Digital Filter Sensitivity{0}{1}\r\n", ": ", Parameters[CMD_SC_DFSENS]));
                builder.Append(string.Format("Digital Filter Threshold{0}{1}\r\n", ": ", Parameters[CMD_SC_DFTHRH]));
                builder.Append(string.Format("Dia Drift{0}{1}\r\n", ": ", Parameters[CMD_DIA_DRIFT]));
                builder.Append(string.Format("Dia Drift Range{0}{1}\r\n", ": ", Parameters[CMD_DIA_DRIFT_RANGE]));
                builder.Append(string.Format("Dia Drift Threshold{0}{1}\r\n", ": ", Parameters[CMD_DIA_DRIFT_THRESH]));
                builder.Append(string.Format("Dia Drift Time{0}{1}\r\n", ": ", Parameters[CMD_DIA_DRIFT_TIME]));
                builder.Append(string.Format("Dia Noise{0}{1}\r\n", ": ", Parameters[CMD_DIA_NOISE]));
                builder.Append(string.Format("Dia Noise Threshold{0}{1}\r\n", ": ", Parameters[CMD_DIA_NOISE_THRESH]));
                builder.Append(string.Format("Dia Noise Time{0}{1}\r\n", ": ", Parameters[CMD_DIA_NOISE_TIME]));
                builder.Append(string.Format("Dia Overload{0}{1}\r\n", ": ", Parameters[CMD_DIA_OVERLOAD]));
                builder.Append(string.Format("Dia Unbalanced{0}{1}\r\n", ": ", Parameters[CMD_DIA_UNBAL]));
                builder.Append(string.Format("Dia Unbalanced Range{0}{1}\r\n", ": ", Parameters[CMD_DIA_UNBAL_RANGE]));
                builder.Append(string.Format("Dia Unbalanced Threshold{0}{1}\r\n", ": ", Parameters[CMD_DIA_UNBAL_THRESH]));
                builder.Append(string.Format("Dia Underload{0}{1}\r\n", ": ", Parameters[CMD_DIA_UNDERLOAD]));
                builder.Append(string.Format("Dia Zero Referance{0}{1}\r\n", ": ", Parameters[CMD_DIA_ZREF]));
                builder.Append(string.Format("Dia Zero Reference Range{0}{1}\r\n", ": ", Parameters[CMD_DIA_ZREF_RANGE]));
                builder.Append(string.Format("Dia Zero Reference Threshold{0}{1}\r\n", ": ", Parameters[CMD_DIA_ZREF_THRESH]));
                builder.Append(string.Format("Dia Zero Reference Time{0}{1}\r\n", ": ", Parameters[CMD_DIA_ZREF_TIME]));
                builder.Append(string.Format("Digital Filter Stage 1{0}{1}\r\n", ": ", Parameters[CMD_SC_DIGFLTR1]));
                builder.Append(string.Format("Digital Filter Stage 2{0}{1}\r\n", ": ", Parameters[CMD_SC_DIGFLTR2]));
                builder.Append(string.Format("Digital Filter Stage 3{0}{1}\r\n", ": ", Parameters[CMD_SC_DIGFLTR3]));
                builder.Append(string.Format("EMULSNAP Count{0}{1}\r\n", ": ", Parameters[CMD_EMULSNAP_COUNT]));
                builder.Append(string.Format("EMULSNAP THRESET{0}{1}\r\n", ": ", Parameters[CMD_EMULSNAP_THRESET]));
                builder.Append(string.Format("EMULSNAP Threshold{0}{1}\r\n", ": ", Parameters[CMD_EMULSNAP_THRESH]));
                builder.Append(string.Format("Filter Select{0}{1}\r\n", ": ", Parameters[CMD_SC_FILTERSELECT]));
                builder.Append(string.Format("Initial Zero{0}{1}\r\n", ": ", Parameters[CMD_SC_INITIALZERO]));
                builder.Append(string.Format("Kalman Filter Q{0}{1}\r\n", ": ", Parameters[CMD_SC_KALMANQ]));
                builder.Append(string.Format("Kalman Filter R{0}{1}\r\n", ": ", Parameters[CMD_SC_KALMANR]));
                builder.Append(string.Format("Falman Filter Threshold{0}{1}\r\n", ": ", Parameters[CMD_SC_KALMANTHRESH]));
                builder.Append(string.Format("Motion Band{0}{1}\r\n", ": ", Parameters[CMD_SC_MOTBAND]));
                builder.Append(string.Format("Range 1 Capacity{0}{1}\r\n", ": ", Parameters[CMD_SC_RANGE1]));
                builder.Append(string.Format("Range 1 Format{0}{1}\r\n", ": ", Parameters[CMD_SC_RANGE1_FMT]));
                builder.Append(string.Format("Range 2 Capacity{0}{1}\r\n", ": ", Parameters[CMD_SC_RANGE2]));
                builder.Append(string.Format("Range 2 Format{0}{1}\r\n", ": ", Parameters[CMD_SC_RANGE2_FMT]));
                builder.Append(string.Format("RattleTrap Filter Enabled{0}{1}\r\n", ": ", Parameters[CMD_SC_RATLTRAP]));
                builder.Append(string.Format("MRMI Setting{0}{1}\r\n", ": ", Parameters[CMD_SC_SPLIT]));
                builder.Append(string.Format("Standstill Time{0}{1}\r\n", ": ", Parameters[CMD_SC_SSTIME]));
                builder.Append(string.Format("Zero Range{0}{1}\r\n", ": ", Parameters[CMD_SC_ZRANGE]));
                builder.Append(string.Format("Zero Track Band{0}{1}\r\n", ": ", Parameters[CMD_SC_ZTRKBND]));
                builder.Append(string.Format("Weighment Threshold{0}{1}\r\n", ": ", Parameters[CMD_SC_WMTTHRH]));
                builder.Append(string.Format("Number of Weighments{0}{1}\r\n", ": ", Parameters[CMD_SC_NUMWEIGH]));
                builder.Append(string.Format("Maximum Weighment{0}{1}\r\n", ": ", Parameters[CMD_SC_MAX_WEIGHT]));
                builder.Append(string.Format("Date of Weighment{0}{1}\r\n", ": ", Parameters[CMD_SC_MAX_DATE]));

                // Starts the calibration block with a blank line and a heading. The keys printed
                // under it are the same set that SendCalibrationDataToIndicator sends.
                builder.Append("\r\n---Calibration Parameters ---\r\n");
                builder.Append(string.Format("Calibration Type{0}{1}\r\n", ": ", Parameters[CMD_SC_CALTYPE]));
                builder.Append(string.Format("Calibration Weight Value{0}{1}\r\n", ": ", Parameters[CMD_SC_WVAL]));
                // The zero and span counts are printed here, before the five linearisation count
                // and value pairs.
                builder.Append(string.Format("Scale Cal Zero Counts{0}{1}\r\n", ": ", Parameters[CMD_SC_LC_CD]));
                builder.Append(string.Format("Scale Cal Span Counts{0}{1}\r\n", ": ", Parameters[CMD_SC_LC_CW]));
                builder.Append(string.Format("Lin Calibration Counts 1{0}{1}\r\n", ": ", Parameters[CMD_SC_WLIN_F1]));
                builder.Append(string.Format("Lin Calibration Counts 2{0}{1}\r\n", ": ", Parameters[CMD_SC_WLIN_F2]));
                builder.Append(string.Format("Lin Calibration Counts 3{0}{1}\r\n", ": ", Parameters[CMD_SC_WLIN_F3]));
                builder.Append(string.Format("Lin Calibration Counts 4{0}{1}\r\n", ": ", Parameters[CMD_SC_WLIN_F4]));
                builder.Append(string.Format("Lin Calibration Counts 5{0}{1}\r\n", ": ", Parameters[CMD_SC_WLIN_F5]));
                builder.Append(string.Format("Lin Calibration Value 1{0}{1}\r\n", ": ", Parameters[CMD_SC_WLIN_V1]));
                builder.Append(string.Format("Lin Calibration Value 2{0}{1}\r\n", ": ", Parameters[CMD_SC_WLIN_V2]));
                builder.Append(string.Format("Lin Calibration Value 3{0}{1}\r\n", ": ", Parameters[CMD_SC_WLIN_V3]));
                builder.Append(string.Format("Lin Calibration Value 4{0}{1}\r\n", ": ", Parameters[CMD_SC_WLIN_V4]));
                builder.Append(string.Format("Lin Calibration Value 5{0}{1}\r\n", ": ", Parameters[CMD_SC_WLIN_V5]));
                // Twenty-five sample entries, numbered 0 to 24, close the calibration block.
                builder.Append(string.Format("Sample 0{0}{1}\r\n", ": ", Parameters[CMD_SC_SAMPLE0]));
                builder.Append(string.Format("Sample 1{0}{1}\r\n", ": ", Parameters[CMD_SC_SAMPLE1]));
                builder.Append(string.Format("Sample 2{0}{1}\r\n", ": ", Parameters[CMD_SC_SAMPLE2]));
                builder.Append(string.Format("Sample 3{0}{1}\r\n", ": ", Parameters[CMD_SC_SAMPLE3]));
                builder.Append(string.Format("Sample 4{0}{1}\r\n", ": ", Parameters[CMD_SC_SAMPLE4]));
                builder.Append(string.Format("Sample 5{0}{1}\r\n", ": ", Parameters[CMD_SC_SAMPLE5]));
                builder.Append(string.Format("Sample 6{0}{1}\r\n", ": ", Parameters[CMD_SC_SAMPLE6]));
                builder.Append(string.Format("Sample 7{0}{1}\r\n", ": ", Parameters[CMD_SC_SAMPLE7]));
                builder.Append(string.Format("Sample 8{0}{1}\r\n", ": ", Parameters[CMD_SC_SAMPLE8]));
                builder.Append(string.Format("Sample 9{0}{1}\r\n", ": ", Parameters[CMD_SC_SAMPLE9]));
                builder.Append(string.Format("Sample 10{0}{1}\r\n", ": ", Parameters[CMD_SC_SAMPLE10]));
                builder.Append(string.Format("Sample 11{0}{1}\r\n", ": ", Parameters[CMD_SC_SAMPLE11]));
                builder.Append(string.Format("Sample 12{0}{1}\r\n", ": ", Parameters[CMD_SC_SAMPLE12]));
                builder.Append(string.Format("Sample 13{0}{1}\r\n", ": ", Parameters[CMD_SC_SAMPLE13]));
                builder.Append(string.Format("Sample 14{0}{1}\r\n", ": ", Parameters[CMD_SC_SAMPLE14]));
                builder.Append(string.Format("Sample 15{0}{1}\r\n", ": ", Parameters[CMD_SC_SAMPLE15]));
                builder.Append(string.Format("Sample 16{0}{1}\r\n", ": ", Parameters[CMD_SC_SAMPLE16]));
                builder.Append(string.Format("Sample 17{0}{1}\r\n", ": ", Parameters[CMD_SC_SAMPLE17]));
                builder.Append(string.Format("Sample 18{0}{1}\r\n", ": ", Parameters[CMD_SC_SAMPLE18]));
                builder.Append(string.Format("Sample 19{0}{1}\r\n", ": ", Parameters[CMD_SC_SAMPLE19]));
                builder.Append(string.Format("Sample 20{0}{1}\r\n", ": ", Parameters[CMD_SC_SAMPLE20]));
                builder.Append(string.Format("Sample 21{0}{1}\r\n", ": ", Parameters[CMD_SC_SAMPLE21]));
                builder.Append(string.Format("Sample 22{0}{1}\r\n", ": ", Parameters[CMD_SC_SAMPLE22]));
                builder.Append(string.Format("Sample 23{0}{1}\r\n", ": ", Parameters[CMD_SC_SAMPLE23]));
                builder.Append(string.Format("Sample 24{0}{1}\r\n", ": ", Parameters[CMD_SC_SAMPLE24]));

            }

            // Adds one blank line after the last entry, in both branches, so that consecutive
            // sections in a combined report are separated.
            builder.Append("\r\n");
			return builder.ToString();
		}

		#endregion

		#endregion

		#region IndicatorChildBase overrides
		#region Xml Routines

		/// <summary>
		/// Runs the base load first, because both the name check and the removals act on the
		/// collection it fills. A loaded name that is empty is replaced with the default. For
		/// example, suffix "#3" gives "SCALE#3", while a non-empty name from the XML is kept as
		/// loaded. The collection is then pruned for the suffix.
		/// </summary>
		protected override void LoadXmlParameters(string xpathRoot)
		{
			base.LoadXmlParameters(xpathRoot);

			// Check to see if a scale name has been assigned.
			if (Parameters[CMD_SC_NAME].ToString().Length == 0)
			{
				Parameters[CMD_SC_NAME].Value = "SCALE#" + CommandSuffix.TrimStart(new char[] { '#' });
			}

			// Runs only for "#5" and removes every per-scale filter, diagnostic and calibration
			// key. After this, ScaleSupportsCalibration is false and
			// SendCalibrationDataToIndicator must not be called for this instance, because it
			// indexes these keys.
			if (CommandSuffix == "#5")
			{
				Parameters.Remove(CMD_SC_ABSENSITIVITY);
				Parameters.Remove(CMD_SC_ABTHRESHOLD);
				Parameters.Remove(CMD_SC_CALTYPE);
				Parameters.Remove(CMD_SC_CUNITS);
				Parameters.Remove(CMD_SC_CUNITSMULT);
				Parameters.Remove(CMD_SC_DAMPINGVALUE);
				Parameters.Remove(CMD_SC_DFSENS);
				Parameters.Remove(CMD_SC_DFTHRH);
				Parameters.Remove(CMD_DIA_DRIFT);
				Parameters.Remove(CMD_DIA_DRIFT_RANGE);
				Parameters.Remove(CMD_DIA_DRIFT_THRESH);
				Parameters.Remove(CMD_DIA_DRIFT_TIME);
				Parameters.Remove(CMD_DIA_NOISE);
				Parameters.Remove(CMD_DIA_NOISE_THRESH);
				Parameters.Remove(CMD_DIA_NOISE_TIME);
				Parameters.Remove(CMD_DIA_OVERLOAD);
				Parameters.Remove(CMD_DIA_UNBAL);
				Parameters.Remove(CMD_DIA_UNBAL_RANGE);
				Parameters.Remove(CMD_DIA_UNBAL_THRESH);
				Parameters.Remove(CMD_DIA_UNDERLOAD);
				Parameters.Remove(CMD_DIA_ZREF);
				Parameters.Remove(CMD_DIA_ZREF_RANGE);
				Parameters.Remove(CMD_DIA_ZREF_THRESH);
				Parameters.Remove(CMD_DIA_ZREF_TIME);
				Parameters.Remove(CMD_SC_DIGFLTR1);
				Parameters.Remove(CMD_SC_DIGFLTR2);
				Parameters.Remove(CMD_SC_DIGFLTR3);
				Parameters.Remove(CMD_EMULSNAP_COUNT);
				Parameters.Remove(CMD_EMULSNAP_THRESET);
				Parameters.Remove(CMD_EMULSNAP_THRESH);
				Parameters.Remove(CMD_EMULSNAP);
				Parameters.Remove(CMD_SC_FILTERSELECT);
				Parameters.Remove(CMD_SC_INITIALZERO);
				Parameters.Remove(CMD_SC_KALMANQ);
				Parameters.Remove(CMD_SC_KALMANR);
				Parameters.Remove(CMD_SC_KALMANTHRESH);
				Parameters.Remove(CMD_SC_LC_CD);
				Parameters.Remove(CMD_SC_LC_CW);
				Parameters.Remove(CMD_SC_MOTBAND);
				Parameters.Remove(CMD_SC_RANGE1);
				Parameters.Remove(CMD_SC_RANGE1_FMT);
				Parameters.Remove(CMD_SC_RANGE2);
				Parameters.Remove(CMD_SC_RANGE2_FMT);
				Parameters.Remove(CMD_SC_RATLTRAP);
				Parameters.Remove(CMD_SC_SPLIT);
				Parameters.Remove(CMD_SC_SSTIME);
				Parameters.Remove(CMD_SC_WLIN_F1);
				Parameters.Remove(CMD_SC_WLIN_F2);
				Parameters.Remove(CMD_SC_WLIN_F3);
				Parameters.Remove(CMD_SC_WLIN_F4);
				Parameters.Remove(CMD_SC_WLIN_F5);
				Parameters.Remove(CMD_SC_WLIN_V1);
				Parameters.Remove(CMD_SC_WLIN_V2);
				Parameters.Remove(CMD_SC_WLIN_V3);
				Parameters.Remove(CMD_SC_WLIN_V4);
				Parameters.Remove(CMD_SC_WLIN_V5);
				Parameters.Remove(CMD_SC_WVAL);
				Parameters.Remove(CMD_SC_ZRANGE);
				Parameters.Remove(CMD_SC_ZTRKBND);
				Parameters.Remove(CMD_SC_SAMPLE0);
				Parameters.Remove(CMD_SC_SAMPLE1);
				Parameters.Remove(CMD_SC_SAMPLE2);
				Parameters.Remove(CMD_SC_SAMPLE3);
				Parameters.Remove(CMD_SC_SAMPLE4);
				Parameters.Remove(CMD_SC_SAMPLE5);
				Parameters.Remove(CMD_SC_SAMPLE6);
				Parameters.Remove(CMD_SC_SAMPLE7);
				Parameters.Remove(CMD_SC_SAMPLE8);
				Parameters.Remove(CMD_SC_SAMPLE9);
				Parameters.Remove(CMD_SC_SAMPLE10);
				Parameters.Remove(CMD_SC_SAMPLE11);
				Parameters.Remove(CMD_SC_SAMPLE12);
				Parameters.Remove(CMD_SC_SAMPLE13);
				Parameters.Remove(CMD_SC_SAMPLE14);
				Parameters.Remove(CMD_SC_SAMPLE15);
				Parameters.Remove(CMD_SC_SAMPLE16);
				Parameters.Remove(CMD_SC_SAMPLE17);
				Parameters.Remove(CMD_SC_SAMPLE18);
				Parameters.Remove(CMD_SC_SAMPLE19);
				Parameters.Remove(CMD_SC_SAMPLE20);
				Parameters.Remove(CMD_SC_SAMPLE21);
				Parameters.Remove(CMD_SC_SAMPLE22);
				Parameters.Remove(CMD_SC_SAMPLE23);
				Parameters.Remove(CMD_SC_SAMPLE24);
				Parameters.Remove(CMD_SC_WMTTHRH);
			}

            // This is the complement of the block above, so exactly one of the two blocks runs for
            // any suffix. Every suffix other than "#5" loses the three total-scale keys.
            if (CommandSuffix != "#5")
            {
                Parameters.Remove(CMD_SC_TOTAL_DP_MATCH_SOURCE);
                Parameters.Remove(CMD_SC_TOTAL_SUM_INTERNAL_RESOLUTION);
                Parameters.Remove(CMD_SC_NSCALES);
            }
		}

		#endregion
		#endregion

		#region Custom routines

		/// <summary>
		/// Builds a display pattern from a decimal-point pattern and a division. Worked cases:
		/// ("8888800", "5D") gives "8888500"; ("8888880", "2") gives "8888820"; ("888.8888", "5")
		/// gives "888.8885".
		/// </summary>
		public static string GetRangeFormatString(string decimalPoint, string division)
		{
			// Removes all trailing 'D' characters, so "5D" and "5DD" both become "5". A division
			// without 'D' is used unchanged.
			division = division.TrimEnd(new char[] { 'D' });

			// The "00" test must come before the single "0" test, because "8888800" also contains
			// a single "0" and would otherwise get the one-zero pattern. Both fixed outputs are
			// seven characters when the division is one character long.
			if (decimalPoint.Contains("00"))
			{
				return "8888" + division + "00";
			}
			else if (decimalPoint.Contains("0"))
			{
				return "88888" + division + "0";
			}

			// With no zeros in the pattern, the last digit is replaced by the division, so the
			// output keeps the length and decimal point of the input. For example, "8888888" with
			// "1" gives "8888881". An empty decimalPoint makes Substring throw, and a null
			// argument throws earlier.
			return decimalPoint.Substring(0, decimalPoint.Length - 1) + division;
		}

        /// <summary>
        /// Sends every non-calibration parameter through that parameter's own SendToIndicator,
        /// passing the link and callback along. It returns true only if every send returns true.
        /// The calibration keys are left for SendCalibrationDataToIndicator, so a full write of a
        /// scale that supports calibration needs both calls.
        /// </summary>
        public bool SendToIndicator(IIndicatorComm IndicatorComm, Func<string, bool> callbackFunc)
        {
            // The removals below act on this copy, so the instance's own Parameters keeps its
            // calibration entries. For "#5" those keys are already absent, and Dictionary.Remove
            // on a missing key simply returns false.
            var oCopy = new Dictionary<string, SerialCommandBase>(Parameters);

            // For optimization reasons, we don't want to send cal data to the indicator
            // with the complete scale parameters.
            oCopy.Remove(CMD_SC_WVAL);
            oCopy.Remove(CMD_SC_LC_CD);
            oCopy.Remove(CMD_SC_LC_CW);
            oCopy.Remove(CMD_SC_WLIN_F1);
            oCopy.Remove(CMD_SC_WLIN_F2);
            oCopy.Remove(CMD_SC_WLIN_F3);
            oCopy.Remove(CMD_SC_WLIN_F4);
            oCopy.Remove(CMD_SC_WLIN_F5);
            oCopy.Remove(CMD_SC_WLIN_V1);
            oCopy.Remove(CMD_SC_WLIN_V2);
            oCopy.Remove(CMD_SC_WLIN_V3);
            oCopy.Remove(CMD_SC_WLIN_V4);
            oCopy.Remove(CMD_SC_WLIN_V5);
            oCopy.Remove(CMD_SC_SAMPLE0);
            oCopy.Remove(CMD_SC_SAMPLE1);
            oCopy.Remove(CMD_SC_SAMPLE2);
            oCopy.Remove(CMD_SC_SAMPLE3);
            oCopy.Remove(CMD_SC_SAMPLE4);
            oCopy.Remove(CMD_SC_SAMPLE5);
            oCopy.Remove(CMD_SC_SAMPLE6);
            oCopy.Remove(CMD_SC_SAMPLE7);
            oCopy.Remove(CMD_SC_SAMPLE8);
            oCopy.Remove(CMD_SC_SAMPLE9);
            oCopy.Remove(CMD_SC_SAMPLE10);
            oCopy.Remove(CMD_SC_SAMPLE11);
            oCopy.Remove(CMD_SC_SAMPLE12);
            oCopy.Remove(CMD_SC_SAMPLE13);
            oCopy.Remove(CMD_SC_SAMPLE14);
            oCopy.Remove(CMD_SC_SAMPLE15);
            oCopy.Remove(CMD_SC_SAMPLE16);
            oCopy.Remove(CMD_SC_SAMPLE17);
            oCopy.Remove(CMD_SC_SAMPLE18);
            oCopy.Remove(CMD_SC_SAMPLE19);
            oCopy.Remove(CMD_SC_SAMPLE20);
            oCopy.Remove(CMD_SC_SAMPLE21);
            oCopy.Remove(CMD_SC_SAMPLE22);
            oCopy.Remove(CMD_SC_SAMPLE23);
            oCopy.Remove(CMD_SC_SAMPLE24);

            try
            {
                // All stops at the first parameter whose send returns false, so the parameters
                // after it are not sent. The send order follows the dictionary's enumeration
                // order, not the order of the constants. An empty copy returns true without
                // sending anything.
                return oCopy.All(parm => parm.Value.SendToIndicator(IndicatorComm, callbackFunc));
            }
            catch (Exception ex)
            {
                // Any exception from a send ends the loop. It is written to the trace listeners
                // and reported to the user in a message box captioned with the application's
                // product name.
                Trace.WriteLine(ex);
                MessageBox.Show("An error occurred when attempting to communicate with the device. Check the connection and try again.", Application.ProductName);
            }

            // Reached only after an exception, so a failed send and an exception both appear to
            // the caller as false.
            return false;
        }

        /// <summary>
        /// Sends exactly the 38 calibration parameters: the calibration weight, the zero and span
        /// counts, five linearisation count and value pairs, and 25 samples. Unlike
        /// SendToIndicator, it has no exception handler, so communication errors reach the caller.
        /// Because it indexes keys that are pruned for "#5", callers should check
        /// ScaleSupportsCalibration first.
        /// </summary>
        public bool SendCalibrationDataToIndicator(IIndicatorComm indicatorComm, Func<string, bool> callbackFunc)
        {
            // For optimization reasons, we don't want to send cal data to the indicator
            // with the complete scale parameters.

            Dictionary<string, SerialCommandBase> dictCals = new Dictionary<string, SerialCommandBase>()
            {
                { CMD_SC_WVAL, Parameters[CMD_SC_WVAL] },
                { CMD_SC_LC_CD, Parameters[CMD_SC_LC_CD] },
                { CMD_SC_LC_CW, Parameters[CMD_SC_LC_CW] },
                { CMD_SC_WLIN_F1, Parameters[CMD_SC_WLIN_F1] },
                { CMD_SC_WLIN_F2, Parameters[CMD_SC_WLIN_F2] },
                { CMD_SC_WLIN_F3, Parameters[CMD_SC_WLIN_F3] },
                { CMD_SC_WLIN_F4, Parameters[CMD_SC_WLIN_F4] },
                { CMD_SC_WLIN_F5, Parameters[CMD_SC_WLIN_F5] },
                { CMD_SC_WLIN_V1, Parameters[CMD_SC_WLIN_V1] },
                { CMD_SC_WLIN_V2, Parameters[CMD_SC_WLIN_V2] },
                { CMD_SC_WLIN_V3, Parameters[CMD_SC_WLIN_V3] },
                { CMD_SC_WLIN_V4, Parameters[CMD_SC_WLIN_V4] },
                { CMD_SC_WLIN_V5, Parameters[CMD_SC_WLIN_V5] },
                { CMD_SC_SAMPLE0, Parameters[CMD_SC_SAMPLE0] },
                { CMD_SC_SAMPLE1, Parameters[CMD_SC_SAMPLE1] },
                { CMD_SC_SAMPLE2, Parameters[CMD_SC_SAMPLE2] },
                { CMD_SC_SAMPLE3, Parameters[CMD_SC_SAMPLE3] },
                { CMD_SC_SAMPLE4, Parameters[CMD_SC_SAMPLE4] },
                { CMD_SC_SAMPLE5, Parameters[CMD_SC_SAMPLE5] },
                { CMD_SC_SAMPLE6, Parameters[CMD_SC_SAMPLE6] },
                { CMD_SC_SAMPLE7, Parameters[CMD_SC_SAMPLE7] },
                { CMD_SC_SAMPLE8, Parameters[CMD_SC_SAMPLE8] },
                { CMD_SC_SAMPLE9, Parameters[CMD_SC_SAMPLE9] },
                { CMD_SC_SAMPLE10, Parameters[CMD_SC_SAMPLE10] },
                { CMD_SC_SAMPLE11, Parameters[CMD_SC_SAMPLE11] },
                { CMD_SC_SAMPLE12, Parameters[CMD_SC_SAMPLE12] },
                { CMD_SC_SAMPLE13, Parameters[CMD_SC_SAMPLE13] },
                { CMD_SC_SAMPLE14, Parameters[CMD_SC_SAMPLE14] },
                { CMD_SC_SAMPLE15, Parameters[CMD_SC_SAMPLE15] },
                { CMD_SC_SAMPLE16, Parameters[CMD_SC_SAMPLE16] },
                { CMD_SC_SAMPLE17, Parameters[CMD_SC_SAMPLE17] },
                { CMD_SC_SAMPLE18, Parameters[CMD_SC_SAMPLE18] },
                { CMD_SC_SAMPLE19, Parameters[CMD_SC_SAMPLE19] },
                { CMD_SC_SAMPLE20, Parameters[CMD_SC_SAMPLE20] },
                { CMD_SC_SAMPLE21, Parameters[CMD_SC_SAMPLE21] },
                { CMD_SC_SAMPLE22, Parameters[CMD_SC_SAMPLE22] },
                { CMD_SC_SAMPLE23, Parameters[CMD_SC_SAMPLE23] },
                { CMD_SC_SAMPLE24, Parameters[CMD_SC_SAMPLE24] }
            };

            // The same short-circuit as in SendToIndicator applies here. The first false result
            // stops the sends and becomes the return value.
            return dictCals.All(parm => parm.Value.SendToIndicator(indicatorComm, callbackFunc));
        }

        /// <summary>
        /// This is false exactly for the suffix whose calibration keys LoadXmlParameters removes,
        /// and true for every other suffix. It is the guard to test before sending or printing
        /// calibration data.
        /// </summary>
        public bool ScaleSupportsCalibration
        {
            get
            {
                return CommandSuffix != "#5";
            }
        }

        #endregion
    }
}
