/*
 * Holds one scale's settings as a set of serial command parameters. It also keeps an array of
 * component indices (load-cell channels, port or TCP client IDs, or child scale numbers) in step
 * with the SC.KIND, SC.SLOT, SC.CHANNEL, SC.COMM and SC.SOURCESCALES parameters. LoadImpl either
 * converts a dictionary keyed by SC.SRC (the 920 form) or reads SC.KIND and rebuilds the
 * components from the stored slot, channel, comm or child list; GetFromIndicatorImpl does the same
 * after uploading from an indicator. Editing runs the other way: AddScaleComponent and
 * RemoveScaleComponent change the array, and SetScaleConfig writes it back into the parameters.
 * The ScaleType setter resets the array and the per-type component limit, and refuses a change
 * while components remain unless the current type is ProgramScale. Downloads keep calibration
 * values apart, sending them only through SendCalibrationDataToIndicator.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

using EVTADOR.Revolution.rev1280.v308.Base;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev1280.v308.Scale
{
    /// <summary>
    /// Scale child of an indicator that also produces a printable text block through IChildPrint.
    /// Its component array (m_components), ComponentCount and m_maxComponentsForType together say
    /// which inputs feed the scale, and every load, edit and upload path below reads or rewrites
    /// them.
    /// </summary>
    public sealed class ScaleData : IndicatorChildBase, IChildPrint
    {
        /// <summary>
        /// Scale operations types for the scale.
        /// </summary>
        public enum ScaleOperatingType
        {
            /// <summary>
            /// Scale is not configured.
            /// </summary>
            None = 0,
            /// <summary>
            /// Scale is a member of a group of analog load cell scales.
            /// </summary>
            LoadCell = 1,
            /// <summary>
            /// Scale is a member of a legal serial communications or TCPClient group.
            /// </summary>
            LegalSerial = 2,
            /// <summary>
            /// Scale is a member of a total scale group.
            /// </summary>
            Total = 3,
            /// <summary>
            /// Scale is an cyleDex scale.
            /// </summary>
            cyleDex = 4,
            /// <summary>
            /// Scale is a member of the program controlled value group.
            /// </summary>
            ProgramScale = 5,
            /// <summary>
            /// Scale is a member of the analog voltage input group.
            /// </summary>
            AnalogInput = 6,
            /// <summary>
            /// Scale is a member of a industrial serial communications or TCPClient group.
            /// </summary>
            IndustrialSerial = 7,
            /// <summary>
            /// Scale is a member of the sensocar DLC group of scales.
            /// </summary>
            SensocarDLC = 8,
        }

        /// <summary>
        /// Returns true if the calibration procedure applies to the scale.
        /// </summary>
        public bool ScaleSupportsCalibration
        {
            get
            {
                // True only for LoadCell and AnalogInput; serial, total, program, cyleDex,
                // SensocarDLC and None scales all report false.
                return m_scaleType == ScaleOperatingType.LoadCell
                    || m_scaleType == ScaleOperatingType.AnalogInput;
            }
        }
        /// <summary>
        /// Gets the decimal point options. This is a read-only list.
        /// </summary>
        public static readonly string[] DecimalPoints = { "8.888888", "88.88888",
                                                          "888.8888", "8888.888", "88888.88", "888888.8",
                                                          "8888888", "8888880", "8888800"};

        /// <summary>
        /// Gets the display division options. This is a read-only list.
        /// </summary>
        public static readonly string[] DisplayDivisions = { "1", "2", "5" };

        /// <summary>
        /// Kept so the two send methods can read FeatureFlags and decide whether the DLC-related
        /// commands are included.
        /// </summary>
        private readonly Indicator m_indicator;

        /// <summary>
        /// Offset value to apply to TCPClient component IDs.
        /// </summary>
        public const int TCPCLIENT_COMPONENT_OFFSET = 100;

        /// <summary>
        /// TCPClient1 ID
        /// </summary>
        public const int TCPCLIENT1_COMPONENT_ID = TCPCLIENT_COMPONENT_OFFSET + 1;

        /// <summary>
        /// TCPClient2 ID
        /// </summary>
        public const int TCPCLIENT2_COMPONENT_ID = TCPCLIENT_COMPONENT_OFFSET + 2;

        /// <summary>
        /// TCPClient3 ID
        /// </summary>
        public const int TCPCLIENT3_COMPONENT_ID = TCPCLIENT_COMPONENT_OFFSET + 3;

        /// <summary>
        /// Xml parsing path for scales.
        /// </summary>
        private const string XPATH = @"//Revolution/Indicator/Dataset[@type='Scales']";

        /// <summary>
        /// Scale command templates.
        /// </summary>
        public const string CMD_SC_ALIAS = "SC.ALIAS";
        /// <summary>
        /// In this class grads is read only from a 920 dictionary, where it is multiplied by the
        /// display division and the decimal factor to give SC.CAPACITY.
        /// </summary>
        public const string CMD_SC_GRADS = "SC.GRADS";
        public const string CMD_SC_CAPACITY = "SC.CAPACITY";
        public const string CMD_SC_SPLIT = "SC.SPLIT";
        /// <summary>
        /// The constant name and its command text differ: CMD_SC_INPRNG carries SC.ALGINTYPE, which
        /// GetPrintData prints as the analog input range.
        /// </summary>
        public const string CMD_SC_INPRNG = "SC.ALGINTYPE";
        public const string CMD_SC_INFORMAT = "SC.INFORMAT";
        public const string CMD_SC_ZTRKBND = "SC.ZTRKBND";
        public const string CMD_SC_ZRANGE = "SC.ZRANGE";
        public const string CMD_SC_INITIALZERO = "SC.INITIALZERO";
        public const string CMD_SC_MIN_WEIGHT = "SC.MIN.WEIGHT";
        public const string CMD_SC_MOTBAND = "SC.MOTBAND";
        public const string CMD_SC_SSTIME = "SC.SSTIME";
        /// <summary>
        /// SC.OVRLOAD is read only from a 920 dictionary, and ConvertFrom920Configuration
        /// translates its value into SC.OVERLOAD.
        /// </summary>
        public const string CMD_SC_OVRLOAD = "SC.OVRLOAD"; //Deprecated legacy
        public const string CMD_SC_OVERLOAD = "SC.OVERLOAD";
        public const string CMD_SC_FILTERCHAIN = "SC.FILTERCHAIN";                
        public const string CMD_SC_SMPRAT = "SC.SMPRAT";
        public const string CMD_SC_DAMPING = "SC.DAMPINGVALUE";
        public const string CMD_SC_ABSENSITIVITY = "SC.ABSENSITIVITY"; // Deprecated
        public const string CMD_SC_ABTHRESHOLD = "SC.ABTHRESHOLD"; // Deprecated
        public const string CMD_SC_DIGFLTR1 = "SC.DIGFLTR1";
        public const string CMD_SC_DIGFLTR2 = "SC.DIGFLTR2";
        public const string CMD_SC_DIGFLTR3 = "SC.DIGFLTR3";
        public const string CMD_SC_DFSENS = "SC.DFSENS";
        public const string CMD_SC_DFTHRH = "SC.DFTHRH";
        public const string CMD_SC_RATLTRAP = "SC.RATLTRAP";
        public const string CMD_SC_SMPRAT_10V = "SC.SMPRAT.10V";
        public const string CMD_SC_PWRUPMD = "SC.PWRUPMD";
        public const string CMD_SC_TAREFN = "SC.TAREFN";
        /// <summary>
        /// The DECPNT and DSPDIV keys marked deprecated are read only when converting a 920
        /// dictionary, where GetRangeFormatString folds each pair into one FMT string.
        /// </summary>
        public const string CMD_SC_PRI_DECPNT = "SC.PRI.DECPNT"; // Deprecated
        public const string CMD_SC_PRI_DSPDIV = "SC.PRI.DSPDIV"; // Deprecated
        public const string CMD_SC_PRI_ENABLED = "SC.PRI.ENABLED";
        public const string CMD_SC_PRI_FMT = "SC.PRI.FMT";
        public const string CMD_SC_PRI_UNITS = "SC.PRI.UNITS";
        public const string CMD_SC_PRI_CUNITS = "SC.PRI.CUNITS";
        public const string CMD_SC_SEC_DECPNT = "SC.SEC.DECPNT"; // Deprecated
        public const string CMD_SC_SEC_DSPDIV = "SC.SEC.DSPDIV"; // Deprecated
        public const string CMD_SC_SEC_ENABLED = "SC.SEC.ENABLED";
        public const string CMD_SC_SEC_FMT = "SC.SEC.FMT";
        public const string CMD_SC_SEC_UNITS = "SC.SEC.UNITS";
        public const string CMD_SC_SEC_CUNITS = "SC.SEC.CUNITS";
        public const string CMD_SC_SEC_MULT = "SC.SEC.MULT";
        public const string CMD_SC_TER_DECPNT = "SC.TER.DECPNT"; // Deprecated
        public const string CMD_SC_TER_DSPDIV = "SC.TER.DSPDIV"; // Deprecated
        public const string CMD_SC_TER_ENABLED = "SC.TER.ENABLED";
        public const string CMD_SC_TER_FMT = "SC.TER.FMT";
        public const string CMD_SC_TER_UNITS = "SC.TER.UNITS";
        public const string CMD_SC_TER_CUNITS = "SC.TER.CUNITS";
        public const string CMD_SC_TER_MULT = "SC.TER.MULT";
        public const string CMD_SC_ROC_FMT = "SC.ROC.FMT";
        public const string CMD_SC_ROC_DECPNT = "SC.ROC.DECPNT"; // Deprecated
        public const string CMD_SC_ROC_MULT = "SC.ROC.MULT";
        public const string CMD_SC_ROC_UNITS = "SC.ROC.UNITS";
        public const string CMD_SC_ROC_INTERVL = "SC.ROC.INTERVL";
        public const string CMD_SC_RANGE1 = "SC.RANGE1";
        public const string CMD_SC_RANGE2 = "SC.RANGE2";
        public const string CMD_SC_RANGE1_FMT = "SC.RANGE1.FMT";
        public const string CMD_SC_RANGE2_FMT = "SC.RANGE2.FMT";
        public const string CMD_SC_CUNITS1 = "SC.CUNITS1";
        public const string CMD_SC_CUNITS2 = "SC.CUNITS2";
        public const string CMD_SC_CUNITS3 = "SC.CUNITS3";
        public const string CMD_SC_ACCUM = "SC.ACCUM";
        public const string CMD_SC_VISIBLE = "SC.VISIBLE";
        public const string CMD_SC_WVAL = "SC.WVAL";
        public const string CMD_SC_WLIN_F1 = "SC.WLIN.F1";
        public const string CMD_SC_WLIN_F2 = "SC.WLIN.F2";
        public const string CMD_SC_WLIN_F3 = "SC.WLIN.F3";
        public const string CMD_SC_WLIN_F4 = "SC.WLIN.F4";
        public const string CMD_SC_WLIN_V1 = "SC.WLIN.V1";
        public const string CMD_SC_WLIN_V2 = "SC.WLIN.V2";
        public const string CMD_SC_WLIN_V3 = "SC.WLIN.V3";
        public const string CMD_SC_WLIN_V4 = "SC.WLIN.V4";
        public const string CMD_SC_LC_CD = "SC.LC.CD";
        public const string CMD_SC_LC_CW = "SC.LC.CW";
        /// <summary>
        /// The presence of SC.SRC plus the command suffix marks an incoming dictionary as 920 form,
        /// and ParseScaleComponents920 parses its comma list.
        /// </summary>
        public const string CMD_SC_SRC = "SC.SRC"; // Deprecated
        /// <summary>
        /// SC.KIND holds the kind strings that GetScaleKind(string) maps to ScaleOperatingType,
        /// such as ANALOG, TOTAL or LFT-SERIAL; the presence of this key marks a 1280 dictionary.
        /// </summary>
        public const string CMD_SC_KIND = "SC.KIND";
        public const string CMD_SC_CHANNEL = "SC.CHANNEL";
        public const string CMD_SC_SLOT = "SC.SLOT";
        public const string CMD_SC_COMM = "SC.COMM";
        /// <summary>
        /// Holds a total scale's child scale numbers as a comma list, for example "1,2,4".
        /// </summary>
        public const string CMD_SC_CHILDSCALES = "SC.SOURCESCALES";
        public const string CMD_SC_PEAKHOLD = "SC.PEAKHOLD";
        public const string CMD_SC_WMTTHRH = "SC.WMTTHRH";
        public const string CMD_SC_MAX_DATE = "SC.MAX_DATE";
        public const string CMD_SC_MAX_WEIGHT = "SC.MAX_WEIGHT";
        public const string CMD_SC_NUMWEIGH = "SC.NUMWEIGH";
        public const string CMD_SC_IQUBESCALE = "SC.IQUBESCALE";
        public const string CMD_SC_DIA_ZREF = "SC.DIA.ZREF";
        public const string CMD_SC_DIA_ZREF_RANGE = "SC.DIA.ZREF.RANGE";
        public const string CMD_SC_DIA_ZREF_THRESH = "SC.DIA.ZREF.THRESH";
        public const string CMD_SC_DIA_ZREF_TIME = "SC.DIA.ZREF.TIME";
        public const string CMD_SC_DIA_DRIFT = "SC.DIA.DRIFT";
        public const string CMD_SC_DIA_DRIFT_RANGE = "SC.DIA.DRIFT.RANGE";
        public const string CMD_SC_DIA_DRIFT_THRESH = "SC.DIA.DRIFT.THRESH";
        public const string CMD_SC_DIA_DRIFT_TIME = "SC.DIA.DRIFT.TIME";
        public const string CMD_SC_DIA_NOISE = "SC.DIA.NOISE";
        public const string CMD_SC_DIA_NOISE_THRESH = "SC.DIA.NOISE.THRESH";
        public const string CMD_SC_DIA_NOISE_TIME = "SC.DIA.NOISE.TIME";
        public const string CMD_SC_DIA_UNBAL = "SC.DIA.UNBAL";
        public const string CMD_SC_DIA_UNBAL_RANGE = "SC.DIA.UNBAL.RANGE";
        public const string CMD_SC_DIA_UNBAL_THRESH = "SC.DIA.UNBAL.THRESH";
        public const string CMD_SC_SIM = "SC.SIM";
        public const string CMD_SC_NCELLS = "SC.NCELLS";
        #region Calibration

        // Calibration Commands.
        private const string CMD_SC_CALIBRATION_TYPE = "SC.CALIBRATION.TYPE";
        private const string CMD_SC_CAL_ZERO = "SC.CAL.ZERO";
        private const string CMD_SC_EMULATION_SNAPSHOT = "SC.EMULATION.SNAPSHOT";
        /// <summary>
        /// Sample commands are built as SC.CAL.SAMPLE1 through SC.CAL.SAMPLE16 by appending 1 to
        /// 16. These, together with CAL.TYPE, CAL.ZERO and EMULATION.SNAPSHOT, are sent only by
        /// SendCalibrationDataToIndicator, and only when the DLC feature flag is set.
        /// </summary>
        private const string CMD_SC_CAL_SAMPLE_BASE = "SC.CAL.SAMPLE";

        #endregion

        /// <summary>
        /// Sum option for total scales.
        /// </summary>
        public const string CMD_SC_TOTAL_DP_MATCH_SOURCE = "SC.TOTAL.DP.MATCH.SOURCE";
        /// <summary>
        /// Both total-scale options are printed under the Total Scale heading in GetPrintData; the
        /// children themselves live in SC.SOURCESCALES.
        /// </summary>
        public const string CMD_SC_TOTAL_SUM_INTERNAL_RESOLUTION = "SC.TOTAL.SUM.INTERNAL.RESOLUTION";
        /// <summary>
        /// Scale command values
        /// </summary>
        public const string CMD_SC_AVERAGE_FILTER = @"AVG";
        
        /// <summary>
        /// Max components allowed for a scale, regardless of type.
        /// </summary>
        public const int MAX_SCALE_COMPONENTS = 7;

        /// <summary>
        /// Max components allowed for a DLC scale, regardless of type.
        /// </summary>
        public const int MAX_DLC_COMPONENTS = 1;

        /// <summary>
        /// Max components allowed for the scale being processed, determined by the scale type.
        /// </summary>
        private int m_maxComponentsForType;

        /// <summary>
        /// Alias regular expression pattern
        /// </summary>
        private const string KEYWORDS =
            @"|and|array|begin|builtin|constant|database|datetime|else|elsif|end|exit|for|function|handler|if|integer|is|loop|mod|not|of|or|program|real|record|return|step|string|then|to|type|var|while|";
        /// <summary>
        /// Validate accepts an alias only if it matches this pattern and "|alias|" is not found in
        /// KEYWORDS. The pattern allows one leading character and at most seven word characters
        /// after it, so eight in all. The pipes around every keyword make the search whole-word:
        /// "format" passes while "for" is rejected. The search is ordinal, so "Loop" is not taken
        /// as the keyword "loop".
        /// </summary>
        private const string ALIAS_PATTERN = @"^[a-zA-z_]\w{0,7}$";

        /// <summary>
        /// Component indices of all configured components.
        /// Indices corresponding with SC.SRC values
        /// </summary>
        private readonly int[] m_components = new int[MAX_SCALE_COMPONENTS];

        /// <summary>
        /// Current operating type, read by every component path. The load and upload paths assign
        /// it directly, bypassing the checks in the ScaleType setter; editing code goes through
        /// ScaleType.
        /// </summary>
        private ScaleOperatingType m_scaleType;

        /// <summary>
        /// Standard constructor.
        /// </summary>
        /// <param name="xmlDoc">The parent xml document for defaults and loading.</param>
        /// <param name="indicator">The parent indicator.</param>
        /// <param name="commandSuffix">The suffix used to identify commands from this component.</param>
        public ScaleData(XmlDocument xmlDoc, Indicator indicator, string commandSuffix)
            : base(xmlDoc, XPATH, indicator, TCPCLIENT_COMPONENT_OFFSET, commandSuffix)
        {
            m_indicator = indicator;
            // Empties the component array and count before any use; because the array is cleared
            // first, the ScaleType assignment inside cannot throw.
            ClearScaleData();
            MarkAsNotDirty();
        }
        /// <summary>
        /// Alternative constructor taking a scale configuration as the base for the new scale
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <param name="indicator"></param>
        /// <param name="commandSuffix"></param>
        /// <param name="scaleData"></param>
        public ScaleData(XmlDocument xmlDoc, Indicator indicator, string commandSuffix, ScaleData scaleData)
            : base(xmlDoc, XPATH, scaleData, indicator, commandSuffix)
        {
            m_indicator = indicator;
            ClearScaleData();
            // A copied scale gets its own alias from the suffix instead of any alias taken over
            // from scaleData; for example, suffix "#3" gives "Scale3".
            Parameters[CMD_SC_ALIAS].Value = @"Scale" + CommandSuffix.TrimStart(new char[] { '#' });
            MarkAsNotDirty();
        }

        #region IChildPrint member

        /// <summary>
        /// Gets the data that should be printed for the scale.
        /// </summary>
        /// <param name="pc">The destination context for the printed data.
        /// This context is used to get any end of line indicators that may be required for the
        /// destination.</param>
        /// <returns>The data to be printed for the configuration section.</returns>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            // MaxPrintLength is only the builder's starting capacity; longer output still grows
            // the buffer.
            StringBuilder sb = new StringBuilder(MaxPrintLength);

            //Create header for child
            sb.AppendFormat("{0}Scale {1}{2}", pc.SectionToken, CommandSuffix, Environment.NewLine);

            //Transfer attributes
            sb.AppendFormat("Scale Type{0}{1}{2}", ": ", ScaleType, Environment.NewLine);
            // Values are the parameters' own string forms. Lines end in Environment.NewLine, and
            // pc is used only for the SectionToken in the header.
            sb.AppendFormat("Scale Kind{0}{1}{2}", ": ", Parameters[CMD_SC_KIND], Environment.NewLine);
            sb.AppendFormat("Alias{0}{1}{2}", ": ", Parameters[CMD_SC_ALIAS], Environment.NewLine);
            sb.AppendFormat("Capacity{0}{1}{2}", ": ", Parameters[CMD_SC_CAPACITY], Environment.NewLine);
            sb.AppendFormat("Zero Track Band{0}{1}{2}", ": ", Parameters[CMD_SC_ZTRKBND], Environment.NewLine);
            sb.AppendFormat("Zero Range{0}{1}{2}", ": ", Parameters[CMD_SC_ZRANGE], Environment.NewLine);
            sb.AppendFormat("Initial Zero{0}{1}{2}", ": ", Parameters[CMD_SC_INITIALZERO], Environment.NewLine);
            sb.AppendFormat("Minimum Print Weight{0}{1}{2}", ": ", Parameters[CMD_SC_MIN_WEIGHT], Environment.NewLine);
            sb.AppendFormat("Motion Band{0}{1}{2}", ": ", Parameters[CMD_SC_MOTBAND], Environment.NewLine);
            sb.AppendFormat("Standstill Time{0}{1}{2}", ": ", Parameters[CMD_SC_SSTIME], Environment.NewLine);
            sb.AppendFormat("Overload{0}{1}{2}", ": ", Parameters[CMD_SC_OVERLOAD], Environment.NewLine);
            sb.AppendFormat("Tare Function{0}{1}{2}", ": ", Parameters[CMD_SC_TAREFN], Environment.NewLine);
            sb.AppendFormat("Powerup Mode{0}{1}{2}", ": ", Parameters[CMD_SC_PWRUPMD], Environment.NewLine);
            sb.AppendFormat("Digital Filter Type{0}{1}{2}", ": ", Parameters[CMD_SC_FILTERCHAIN], Environment.NewLine);
            sb.AppendFormat("Sample Rate{0}{1}{2}", ": ", Parameters[CMD_SC_SMPRAT], Environment.NewLine);
            sb.AppendFormat("Damping Time Constant{0}{1}{2}", ": ", Parameters[CMD_SC_DAMPING], Environment.NewLine);
            sb.AppendFormat("Digital Filter Stage One{0}{1}{2}", ": ", Parameters[CMD_SC_DIGFLTR1], Environment.NewLine);
            sb.AppendFormat("Digital Filter Stage Two{0}{1}{2}", ": ", Parameters[CMD_SC_DIGFLTR2], Environment.NewLine);
            sb.AppendFormat("Digital Filter Stage Three{0}{1}{2}", ": ", Parameters[CMD_SC_DIGFLTR3], Environment.NewLine);
            sb.AppendFormat("Digital Filter Sensitivity{0}{1}{2}", ": ", Parameters[CMD_SC_DFSENS], Environment.NewLine);
            sb.AppendFormat("Digital Filter Threshold{0}{1}{2}", ": ", Parameters[CMD_SC_DFTHRH], Environment.NewLine);
            sb.AppendFormat("RattleTrap Filtering{0}{1}{2}", ": ", Parameters[CMD_SC_RATLTRAP], Environment.NewLine);
            sb.AppendFormat("Analog Input Range{0}{1}{2}", ": ", Parameters[CMD_SC_INPRNG], Environment.NewLine);
            sb.AppendFormat("Analog Input Sample Rate{0}{1}{2}", ": ", Parameters[CMD_SC_SMPRAT_10V], Environment.NewLine);
            sb.AppendFormat("Primary Units Enabled{0}{1}{2}", ": ", Parameters[CMD_SC_PRI_ENABLED], Environment.NewLine);
            sb.AppendFormat("Primary Format{0}{1}{2}", ": ", Parameters[CMD_SC_PRI_FMT], Environment.NewLine);
            sb.AppendFormat("Primary Units{0}{1}{2}", ": ", Parameters[CMD_SC_PRI_UNITS], Environment.NewLine);
            sb.AppendFormat("Secondary Units Enabled{0}{1}{2}", ": ", Parameters[CMD_SC_SEC_ENABLED], Environment.NewLine);
            sb.AppendFormat("Secondary Units{0}{1}{2}", ": ", Parameters[CMD_SC_SEC_UNITS], Environment.NewLine);
            sb.AppendFormat("Secondary Multiplier{0}{1}{2}", ": ", Parameters[CMD_SC_SEC_MULT], Environment.NewLine);
            sb.AppendFormat("Tertiary Units Enabled{0}{1}{2}", ": ", Parameters[CMD_SC_TER_ENABLED], Environment.NewLine);
            sb.AppendFormat("Tertiary Units{0}{1}{2}", ": ", Parameters[CMD_SC_TER_UNITS], Environment.NewLine);
            sb.AppendFormat("Tertiary Multiplier{0}{1}{2}", ": ", Parameters[CMD_SC_TER_MULT], Environment.NewLine);
            sb.AppendFormat("Custom Units 1{0}{1}{2}", ": ", Parameters[CMD_SC_CUNITS1], Environment.NewLine);
            sb.AppendFormat("Custom Units 2{0}{1}{2}", ": ", Parameters[CMD_SC_CUNITS2], Environment.NewLine);
            sb.AppendFormat("Custom Units 3{0}{1}{2}", ": ", Parameters[CMD_SC_CUNITS3], Environment.NewLine);
            sb.AppendFormat("Rate of Change Format{0}{1}{2}", ": ", Parameters[CMD_SC_ROC_FMT], Environment.NewLine);
            sb.AppendFormat("Rate of Change Interval{0}{1}{2}", ": ", Parameters[CMD_SC_ROC_INTERVL], Environment.NewLine);
            sb.AppendFormat("Rate of Change Units{0}{1}{2}", ": ", Parameters[CMD_SC_ROC_UNITS], Environment.NewLine);
            sb.AppendFormat("Multi-Range/Multi-Interval{0}{1}{2}", ": ", Parameters[CMD_SC_SPLIT], Environment.NewLine);
            sb.AppendFormat("MR/MI Range One Capacity{0}{1}{2}", ": ", Parameters[CMD_SC_RANGE1], Environment.NewLine);
            sb.AppendFormat("MR/MI Range One Format{0}{1}{2}", ": ", Parameters[CMD_SC_RANGE1_FMT], Environment.NewLine);
            sb.AppendFormat("MR/MI Range Two Capacity{0}{1}{2}", ": ", Parameters[CMD_SC_RANGE2], Environment.NewLine);
            sb.AppendFormat("MR/MI Range Two Format{0}{1}{2}", ": ", Parameters[CMD_SC_RANGE2_FMT], Environment.NewLine);
            sb.AppendFormat("Accumulator{0}{1}{2}", ": ", Parameters[CMD_SC_ACCUM], Environment.NewLine);
            sb.AppendFormat("Visible{0}{1}{2}", ": ", Parameters[CMD_SC_VISIBLE], Environment.NewLine);
            // Zero and span counts and the linearisation points are printed here although
            // SendToIndicatorImpl leaves them out; they reach the indicator only through
            // SendCalibrationDataToIndicator.
            sb.AppendFormat("Zero Counts{0}{1}{2}", ": ", Parameters[CMD_SC_LC_CD], Environment.NewLine);
            sb.AppendFormat("Weight Value{0}{1}{2}", ": ", Parameters[CMD_SC_WVAL], Environment.NewLine);
            sb.AppendFormat("Span Counts{0}{1}{2}", ": ", Parameters[CMD_SC_LC_CW], Environment.NewLine);
            sb.AppendFormat("Linear Counts 1{0}{1}{2}", ": ", Parameters[CMD_SC_WLIN_F1], Environment.NewLine);
            sb.AppendFormat("Linear Counts 2{0}{1}{2}", ": ", Parameters[CMD_SC_WLIN_F2], Environment.NewLine);
            sb.AppendFormat("Linear Counts 3{0}{1}{2}", ": ", Parameters[CMD_SC_WLIN_F3], Environment.NewLine);
            sb.AppendFormat("Linear Counts 4{0}{1}{2}", ": ", Parameters[CMD_SC_WLIN_F4], Environment.NewLine);
            sb.AppendFormat("Linear Weight 1{0}{1}{2}", ": ", Parameters[CMD_SC_WLIN_V1], Environment.NewLine);
            sb.AppendFormat("Linear Weight 2{0}{1}{2}", ": ", Parameters[CMD_SC_WLIN_V2], Environment.NewLine);
            sb.AppendFormat("Linear Weight 3{0}{1}{2}", ": ", Parameters[CMD_SC_WLIN_V3], Environment.NewLine);
            sb.AppendFormat("Linear Weight 4{0}{1}{2}", ": ", Parameters[CMD_SC_WLIN_V4], Environment.NewLine);
            sb.AppendFormat("Peak Hold{0}{1}{2}", ": ", Parameters[CMD_SC_PEAKHOLD], Environment.NewLine);
            sb.AppendFormat("Weighment Threshold{0}{1}{2}", ": ", Parameters[CMD_SC_WMTTHRH], Environment.NewLine);
            sb.AppendFormat("Date of Max Weighment{0}{1}{2}", ": ", Parameters[CMD_SC_MAX_DATE], Environment.NewLine);
            sb.AppendFormat("Captured Max Weighment{0}{1}{2}", ": ", Parameters[CMD_SC_MAX_WEIGHT], Environment.NewLine);
            sb.AppendFormat("Number of Weighments{0}{1}{2}", ": ", Parameters[CMD_SC_NUMWEIGH], Environment.NewLine);
            sb.AppendFormat("Total Scale: Match Source Decimal Points{0}{1}{2}", ": ", Parameters[CMD_SC_TOTAL_DP_MATCH_SOURCE], Environment.NewLine);
            sb.AppendFormat("Total Scale: Sum Internal Resolution{0}{1}{2}", ": ", Parameters[CMD_SC_TOTAL_SUM_INTERNAL_RESOLUTION], Environment.NewLine);
            // A blank line closes the section, so consecutive children print apart.
            sb.Append(Environment.NewLine);
            return sb.ToString();
        }

        #endregion

        /// <summary>
        /// Loads parameters from the current XML dataset
        /// </summary>
        protected override void LoadXmlParameters()
        {
            //Assign base.
            base.LoadXmlParameters();

            //Null or empty alias gets default alias
            if (Parameters[CMD_SC_ALIAS].ToString().Length == 0)
            {
                //Get the scale alias.
                string name = @"Scale" + CommandSuffix.TrimStart(new char[] {'#'});
                // Runs after the base load, so an empty alias from the dataset is replaced. Suffix
                // "#12" yields "Scale12"; TrimStart removes every leading '#'.
                Parameters[CMD_SC_ALIAS].Value = name;
            }
        }

        /// <summary>
        /// Base override for alias validation.
        /// </summary>
        /// <param name="command">Command to validate</param>
        /// <param name="newValue">Comamnd value</param>
        /// <returns>True if valid, false if not</returns>
        protected override bool Validate(string command, object newValue)
        {
            // This is component specific.
            if (command.IndexOf(CMD_SC_ALIAS, StringComparison.Ordinal) != -1)
            {
                // Validate the alias is acceptable.
                string alias = newValue as string;
                // 'as string' turns a non-string value into null, so numbers and other objects are
                // rejected along with null and empty strings.
                if (!string.IsNullOrEmpty(alias))
                {
                    // For example, "Scale1" and "_tmp" pass; "1scale" fails the pattern;
                    // "Scale12345" has ten characters and fails the length limit; and "loop" is
                    // found in KEYWORDS and rejected.
                    if (Regex.IsMatch(alias, ALIAS_PATTERN, RegexOptions.Singleline)
                        && KEYWORDS.IndexOf(@"|" + alias + @"|", 0, StringComparison.Ordinal) == -1)
                    {
                        return true;
                    }
                    return false;
                }
                return false;
            }
            // Every command that does not contain SC.ALIAS falls through to the base class's own
            // validation.
            return base.Validate(command, newValue);
        }

        /// <summary>
        /// Runs the base load first, then decides the dictionary's form by key: SC.SRC plus the
        /// suffix means 920 form and is converted; otherwise SC.KIND plus the suffix means 1280
        /// form. A dictionary with neither key leaves the scale type and components as they were.
        /// Because the 920 test comes first, a dictionary holding both keys is treated as 920.
        /// </summary>
        protected override void LoadImpl(Dictionary<String, String> dicConfig)
        {
            // Load the base implementation
            base.LoadImpl(dicConfig);

            // Check which version the incoming dictionary is representative of.
            if (Is920ConfigurationDictionary(dicConfig))
            {
                // Convert the 920 configuration dictionary.
                ConvertFrom920Configuration(dicConfig);
            }
            else if (Is1280ConfigurationDictionary(dicConfig))
            {
                // The kind comes straight from the dictionary text, while
                // SetComponentsFrom1280Configuration reads slot, channel and comm through
                // Parameters; only the total-scale child list is read from dicConfig.
                m_scaleType = GetScaleKind(dicConfig[CMD_SC_KIND + CommandSuffix]);
                SetComponentsFrom1280Configuration(dicConfig);
            }
        }

        /// <summary>
        /// Both tests look for the key with the command suffix appended, for example "SC.KIND#1"
        /// for suffix "#1".
        /// </summary>
        private bool Is1280ConfigurationDictionary(Dictionary<string, string> dicConfig)
        {
            return dicConfig.ContainsKey(CMD_SC_KIND + CommandSuffix);
        }

        private bool Is920ConfigurationDictionary(Dictionary<string, string> dicConfig)
        {
            return dicConfig.ContainsKey(CMD_SC_SRC + CommandSuffix);
        }

        /// <summary>
        /// Converts a 920 dictionary into the current parameters. It sets components and kind
        /// first, then capacity, the range formats, band and range values stripped of their unit
        /// suffixes, overload and the unit enable flags. Each of those blocks runs only when its
        /// 920 keys are present; the filter type and the calibration starting values are always
        /// written.
        /// </summary>
        private void ConvertFrom920Configuration(Dictionary<String, String> dicConfig)
        {
            // Parse the scale components from the legacy source definition.
            ParseScaleComponents920(dicConfig);

            #region Capacity

            // Capacity needs all three of grads, primary decimal point and primary display
            // division; if any is missing, SC.CAPACITY keeps its loaded value.
            if (dicConfig.ContainsKey(CMD_SC_GRADS + CommandSuffix) && dicConfig.ContainsKey(CMD_SC_PRI_DECPNT + CommandSuffix) && dicConfig.ContainsKey(CMD_SC_PRI_DSPDIV + CommandSuffix))
            {
                string grads = dicConfig[CMD_SC_GRADS + CommandSuffix];
                string decPnt = dicConfig[CMD_SC_PRI_DECPNT + CommandSuffix];
                string dspDiv = dicConfig[CMD_SC_PRI_DSPDIV + CommandSuffix];
                // Example: grads "10000", decimal point "888.8888" and division "5D" give 10000 ×
                // 5 × 0.0001 = 5. Grads "1000" with "8888800" and "2D" give 1000 × 2 × 100 =
                // 200000.
                this[CMD_SC_CAPACITY].Value = CalculateCapacity(grads, decPnt, dspDiv);
            }

            #endregion

            #region Primary Format

            if (dicConfig.ContainsKey(CMD_SC_PRI_DECPNT + CommandSuffix) && dicConfig.ContainsKey(CMD_SC_PRI_DSPDIV + CommandSuffix))
            {
                // Example: "888.8888" with "5D" becomes "888.8885", and "8888800" with "2D"
                // becomes "8888200"; see GetRangeFormatString.
                this[CMD_SC_PRI_FMT].Value = GetRangeFormatString(dicConfig[CMD_SC_PRI_DECPNT + CommandSuffix], dicConfig[CMD_SC_PRI_DSPDIV + CommandSuffix]);
            }

            #endregion

            #region Secondary Format

            if (dicConfig.ContainsKey(CMD_SC_SEC_DECPNT + CommandSuffix) && dicConfig.ContainsKey(CMD_SC_SEC_DSPDIV + CommandSuffix))
            {
                this[CMD_SC_SEC_FMT].Value = GetRangeFormatString(dicConfig[CMD_SC_SEC_DECPNT + CommandSuffix],
                            dicConfig[CMD_SC_SEC_DSPDIV + CommandSuffix]);
            }

            #endregion

            #region Tertiary Format

			if (dicConfig.ContainsKey(CMD_SC_TER_DECPNT + CommandSuffix) && dicConfig.ContainsKey(CMD_SC_TER_DSPDIV + CommandSuffix))
			{
                this[CMD_SC_TER_FMT].Value = GetRangeFormatString(dicConfig[CMD_SC_TER_DECPNT + CommandSuffix], dicConfig[CMD_SC_TER_DSPDIV + CommandSuffix]);
			}

            #endregion

            #region ROC Format

            if (dicConfig.ContainsKey(CMD_SC_ROC_DECPNT + CommandSuffix))
            {
                // Rate of change has no 920 division key, so a division of "1" is supplied;
                // "88.88888" becomes "88.88881".
                this[CMD_SC_ROC_FMT].Value = GetRangeFormatString(dicConfig[CMD_SC_ROC_DECPNT + CommandSuffix],
                        "1");
            }

            #endregion

            #region ZTRKBND

            if (dicConfig.ContainsKey(CMD_SC_ZTRKBND + CommandSuffix))
            {
                // TrimEnd removes every trailing 'D', so "0.5D" becomes "0.5", and a value without
                // the suffix passes unchanged. The band is stored as text, while ZRANGE below is
                // stored as a parsed number.
                string ztrkbnd = dicConfig[CMD_SC_ZTRKBND + CommandSuffix];
                // Remove the D suffix from ztrkbnd
                this[CMD_SC_ZTRKBND].Value = ztrkbnd.TrimEnd(new[] { 'D' });
            }

            #endregion

            #region MOTBAND

            if (dicConfig.ContainsKey(CMD_SC_MOTBAND + CommandSuffix))
            {
                string motBand = dicConfig[CMD_SC_MOTBAND + CommandSuffix];
                // Remove the D suffix from motband
                this[CMD_SC_MOTBAND].Value = motBand.TrimEnd(new[] { 'D' });
            }

            #endregion

            #region ZRANGE

            if (dicConfig.ContainsKey(CMD_SC_ZRANGE + CommandSuffix))
            {
                // "2%" becomes 2.0. Parsing uses the invariant culture, so a comma decimal
                // separator or any other non-numeric text throws out of the conversion.
                string zRange = dicConfig[CMD_SC_ZRANGE + CommandSuffix];
                // Remove the % suffix from ZRANGE
                this[CMD_SC_ZRANGE].Value = double.Parse(zRange.TrimEnd(new[] { '%' }), CultureInfo.InvariantCulture);
            }

            #endregion

            #region SC.OVRLOAD

            if (dicConfig.ContainsKey(CMD_SC_OVRLOAD + CommandSuffix))
            {
                //Adapt the 920 value to the current dataset.
                SerialCommandList ovl = (SerialCommandList)this[CMD_SC_OVERLOAD];
                // The SC.OVERLOAD parameter's own ParameterList maps the 920 machine value to its
                // human-readable text. The cast throws if SC.OVERLOAD is not a SerialCommandList.
                this[CMD_SC_OVERLOAD].Value = ovl.ParameterList.GetHumanReadable(dicConfig[CMD_SC_OVRLOAD + CommandSuffix]);
            }

            #endregion

            #region Units

            #region Primary

            if (dicConfig.ContainsKey(CMD_SC_PRI_UNITS + CommandSuffix))
            {
                string units = dicConfig[CMD_SC_PRI_UNITS + CommandSuffix];
                // "OFF" disables the unit and restores the default units. "NONE" restores the
                // default units only. "CUSTOM" selects "Custom Units 1". Any other text enables
                // the unit and leaves SC.PRI.UNITS as loaded.
                switch (units)
                {
                    case "OFF":
                        this[CMD_SC_PRI_ENABLED].Value = "Off";
                        this[CMD_SC_PRI_UNITS].ReloadDefault();
                        break;
                    case "NONE":
                        this[CMD_SC_PRI_UNITS].ReloadDefault();
                        break;
                    case "CUSTOM":
                        this[CMD_SC_PRI_UNITS].Value = "Custom Units 1";
                        break;
                    default:
                        this[CMD_SC_PRI_ENABLED].Value = "On";
                        break;
                }
            }
            #endregion
            #region Secondary

            if (dicConfig.ContainsKey(CMD_SC_SEC_UNITS + CommandSuffix))
            {
                string units = dicConfig[CMD_SC_SEC_UNITS + CommandSuffix];
                // The "OFF", "CUSTOM" and other cases work as in the primary block, but against
                // the secondary ENABLED and UNITS parameters.
                switch (units)
                {
                    case "OFF":
                        this[CMD_SC_SEC_ENABLED].Value = "Off";
                        this[CMD_SC_SEC_UNITS].ReloadDefault();
                        break;
                    case "NONE":
                        this[CMD_SC_PRI_UNITS].ReloadDefault();
                        break;
                    case "CUSTOM":
                        this[CMD_SC_SEC_UNITS].Value = "Custom Units 1";
                        break;
                    default:
                        this[CMD_SC_SEC_ENABLED].Value = "On";
                        break;
                }
            }
            #endregion
            #region Tertiary

            if (dicConfig.ContainsKey(CMD_SC_TER_UNITS + CommandSuffix))
            {
                switch (dicConfig[CMD_SC_TER_UNITS + CommandSuffix])
				{
					case "OFF":
						this[CMD_SC_TER_ENABLED].Value = "Off";
						this[CMD_SC_TER_UNITS].ReloadDefault();
					    break;
					case "NONE":
						this[CMD_SC_PRI_UNITS].ReloadDefault();
					    break;
					case "CUSTOM":
						this[CMD_SC_TER_UNITS].Value = "Custom Units 1";
					    break;
					default:
						 this[CMD_SC_TER_ENABLED].Value = "On";
					    break;
				}
            }
            #endregion

            #endregion

            #region Filter

            // A converted scale always gets the "AVG" filter chain, whatever the 920 dictionary
            // held.
            this[CMD_SC_FILTERCHAIN].Value = CMD_SC_AVERAGE_FILTER;

            #endregion

            #region Members with no 920 Equivelant

            //LC_CD -> SC.LC.CD
            this[CMD_SC_LC_CD].Value = 8386509;

            //W.VAL -> SC.WVAL
            this[CMD_SC_WVAL].Value = INITIAL_CONFIG_DATA_LEN;

            //LC_CW -> SC.LC.CW
            this[CMD_SC_LC_CW].Value = 2186044;

            //W.LIN.F1 -> SC.WLIN.F1
            this[CMD_SC_WLIN_F1].Value = 0;

            //W.LIN.V1 -> SC.WLIN.V1
            this[CMD_SC_WLIN_V1].Value = 0;

            //W.LIN.F2 -> SC.WLIN.F2
            this[CMD_SC_WLIN_F2].Value = 0;

            //W.LIN.V2 -> SC.WLIN.V2
            this[CMD_SC_WLIN_V2].Value = 0;

            //W.LIN.F3 -> SC.WLIN.F3
            this[CMD_SC_WLIN_F3].Value = 0;

            //W.LIN.V3 -> SC.WLIN.V3
            this[CMD_SC_WLIN_V3].Value = 0;

            //W.LIN.F4 -> SC.WLIN.F4
            this[CMD_SC_WLIN_F4].Value = 0;

            //W.LIN.V4 -> SC.WLIN.V4
            this[CMD_SC_WLIN_V4].Value = 0;

            #endregion
        }

        /// <summary>
        /// Rebuilds component 0, or the total scale's child list, from an already loaded 1280
        /// configuration, after setting the limit to MAX_SCALE_COMPONENTS for every kind. A parse
        /// failure is caught and written to the trace, leaving whatever components were set before
        /// the failing step.
        /// </summary>
        private void SetComponentsFrom1280Configuration(Dictionary<string, string> dicConfig)
        {
            m_maxComponentsForType = MAX_SCALE_COMPONENTS;

            // Parse any components.
            try
            {
                // slot stays 0 when the comm text matches none of the forms tested below, so
                // component 0 then becomes 0.
                int slot = 0;
                switch (m_scaleType)
                {
                    case ScaleOperatingType.LoadCell:
                    case ScaleOperatingType.AnalogInput:
                        // Special handling for load cells to reformat the slot information to a component id.
                        // In 920, channel 1 = A, channel 2 = B for each slot, which are always sequenced.
                        // Determine which slot.
                        if (int.Parse(this.Parameters[CMD_SC_CHANNEL].ToString()) % 2 == 0)
                        {
                            // A load-cell component comes from slot and channel: an even channel
                            // gives slot × 2 and an odd one gives slot × 2 − 1. So slot 3 channel
                            // 2 is component 6, and slot 3 channel 1 is component 5.
                            // SetScaleConfig reverses this mapping.
                            slot = int.Parse(Parameters[CMD_SC_SLOT].ToString()) * 2;
                        }
                        else
                        {
                            slot = (int.Parse(Parameters[CMD_SC_SLOT].ToString()) * 2) - 1;
                        }
                        m_components[0] = slot;
                        this.ComponentCount = 1;
                        break;
                    case ScaleOperatingType.LegalSerial:
                    case ScaleOperatingType.IndustrialSerial:
                    case ScaleOperatingType.SensocarDLC:
                        string commValue = Parameters[CMD_SC_COMM].ToString();

                        // "PORT3" becomes component 3, and "TCPC1" to "TCPC3" become 101 to 103.
                        // This keeps client IDs above every ID that SetScaleConfig treats as a
                        // port, which are those below 100.
                        if (commValue.Contains("PORT"))
                        {
                            //Add the new Command port or TCPServer ID
                            slot = int.Parse(commValue.Replace("PORT", ""));
                        }
                        else if (commValue.Contains("TCPC1"))
                        {
                            slot = TCPCLIENT1_COMPONENT_ID;
                        }
                        else if (commValue.Contains("TCPC2"))
                        {
                            slot = TCPCLIENT2_COMPONENT_ID;
                        }
                        else if (commValue.Contains("TCPC3"))
                        {
                            slot = TCPCLIENT3_COMPONENT_ID;
                        }
                        m_components[0] = slot;
                        this.ComponentCount = 1;
                        break;
                    case ScaleOperatingType.Total:
                        // Split the string value of the scales that apply to this total scale.
                        string[] srcs = dicConfig[CMD_SC_CHILDSCALES + CommandSuffix].Split(new[] { ',' });

                        // The array is cleared first, so entries from an earlier, longer list do
                        // not survive past the new count.
                        Array.Clear(m_components, 0, m_components.Length);
                        this.ComponentCount = 0;
                        //Copy the source values over.
                        for (int i = 0; i < srcs.Length; i++)
                        {
                            // For SC.SOURCESCALES "1,2,4" the array becomes 1, 2, 4, 0, 0, 0, 0
                            // with ComponentCount 3. An entry that does not parse, or an eighth
                            // entry beyond the array, throws; the catch below keeps the entries
                            // copied so far.
                            m_components[i] = int.Parse(srcs[i]);
                            this.ComponentCount++;
                        }

                        break;
                }
                
                // cyleDex
                if (m_scaleType == ScaleOperatingType.cyleDex)
                {
                    // cyleDex is not among the switch cases, so it is handled here with the same
                    // PORT and TCPC mapping as the serial kinds.
                    string commValue = Parameters[CMD_SC_COMM].ToString();

                    if (commValue.Contains("PORT"))
                    {
                        //Add the new Command port or TCPServer ID
                        slot = int.Parse(commValue.Replace("PORT", ""));
                    }
                    else if (commValue.Contains("TCPC1"))
                    {
                        slot = TCPCLIENT1_COMPONENT_ID;
                    }
                    else if (commValue.Contains("TCPC2"))
                    {
                        slot = TCPCLIENT2_COMPONENT_ID;
                    }
                    else if (commValue.Contains("TCPC3"))
                    {
                        slot = TCPCLIENT3_COMPONENT_ID;
                    }
                    m_components[0] = slot;
                    this.ComponentCount = 1;
                }
            }
            catch (Exception ex)
            {
                // Apart from this trace line, parse failures end the method quietly; LoadImpl does
                // not see them.
                System.Diagnostics.Trace.WriteLine(ex);
            }
        }

        /// <summary>
        /// Upload counterpart of SetComponentsFrom1280Configuration, rebuilding components from
        /// parameters just read from the indicator. Unlike that method, it reads the child list
        /// from Parameters, handles cyleDex inside the switch, and parses any TCPC number rather
        /// than only 1 to 3.
        /// </summary>
        private void SetComponentsFromIndicatorCommunications()
        {
            // Parse any components.
            try
            {
                int slot = 0;
                switch (m_scaleType)
                {
                    case ScaleOperatingType.LoadCell:
                    case ScaleOperatingType.AnalogInput:
                        // Special handling for load cells to reformat the slot information to a component id.
                        // In 920, channel 1 = A, channel 2 = B for each slot, which are always sequenced.
                        // Determine which slot.
                        if (int.Parse(Parameters[CMD_SC_CHANNEL].ToString()) % 2 == 0)
                        {
                            slot = int.Parse(Parameters[CMD_SC_SLOT].ToString()) * 2;
                        }
                        else
                        {
                            slot = (int.Parse(Parameters[CMD_SC_SLOT].ToString()) * 2) - 1;
                        }

                        m_components[0] = slot;
                        this.ComponentCount = 1;
                        break;
                    case ScaleOperatingType.LegalSerial:
                    case ScaleOperatingType.IndustrialSerial:
                    case ScaleOperatingType.SensocarDLC:
                    case ScaleOperatingType.cyleDex:
                        // As in the configuration path, "PORTn" becomes component n and "TCPCn"
                        // becomes the TCP client's component 100 + n.
                        string commValue = Parameters[CMD_SC_COMM].ToString();
                        // "TCPC2" gives 100 + 2 = 102 and "PORT4" gives 4. Comm text of neither
                        // form fails int.Parse and lands in the catch, leaving component 0 as it
                        // was.
                        slot = commValue.StartsWith("TCPC") ? TCPCLIENT_COMPONENT_OFFSET + int.Parse(commValue.Substring(4)) : int.Parse(commValue.Replace("PORT", ""));
                        m_components[0] = slot;
                        this.ComponentCount = 1;
                        break;
                    case ScaleOperatingType.Total:
                        // Split the string value of the scales that apply to this total scale.
                        string[] srcs = this[CMD_SC_CHILDSCALES].ToString().Split(new[] { ',' });

                        // Clearing and copying work as in the configuration path. A kind outside
                        // these cases, such as None or ProgramScale, keeps its existing
                        // components.
                        Array.Clear(m_components, 0, m_components.Length);
                        this.ComponentCount = 0;
                        //Copy the source values over.
                        for (int i = 0; i < srcs.Length; i++)
                        {
                            m_components[i] = int.Parse(srcs[i]);
                            this.ComponentCount++;
                        }

                        break;
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex);
            }
        }

        /// <summary>
        /// Capacity is grads × display division × decimal factor; the precision output of
        /// ParseDecimalPointInfo is discarded. Both integers are parsed with the current culture,
        /// and the division has 'D' trimmed from both ends.
        /// </summary>
        private double CalculateCapacity(string grads, string decimalPoint, string displayDivisions)
        {
            double decimalMultiplier = 1;
            string ignored = "";
            
            ParseDecimalPointInfo(decimalPoint, ref ignored, ref decimalMultiplier);

            return (Int32.Parse(grads, CultureInfo.CurrentCulture) *
                    Int32.Parse(displayDivisions.Trim(new[] { 'D' }), CultureInfo.CurrentCulture) *
                    decimalMultiplier);
        }

        /// <summary>
        /// Turns a decimal point pattern into a shown precision and a multiplier. With a '.', the n
        /// digits after it give precision n and multiplier 10^−n, so "888.8888" gives "4" and
        /// 0.0001. Without a '.', the precision is "0" and trailing zeros set the multiplier:
        /// "8888800" gives 100, "8888880" gives 10 and "8888888" gives 1.
        /// </summary>
        private static void ParseDecimalPointInfo(string decimalPointSelection,
            ref string displayedPrecision, ref double decimalMultiplier)
        {
            int decimalIndex = decimalPointSelection.IndexOf(".", 0, StringComparison.Ordinal);

            if (decimalIndex == -1)
            {
                displayedPrecision = "0";

                // "00" is tested before "0" because a string ending in "00" also ends in "0".
                if (decimalPointSelection.EndsWith(@"00"))
                {
                    decimalMultiplier = 100;
                }
                else if (decimalPointSelection.EndsWith(@"0"))
                {
                    decimalMultiplier = 10;
                }
                else
                {
                    decimalMultiplier = 1;
                }
            }
            else
            {
                int numDecimals = decimalPointSelection.Length - decimalIndex - 1;
                displayedPrecision = numDecimals.ToString();
                decimalMultiplier = Math.Pow(10.0, -(numDecimals));
            }
        }

        /// <summary>
        /// Uploads the scale: hardware card data first, then every parameter, then the kind and
        /// components derived from what was read. With ignoreUploadErrors set, each parameter's
        /// failure is ignored. Otherwise the first failing parameter returns false at once, and the
        /// kind and components are not refreshed.
        /// </summary>
        protected override bool GetFromIndicatorImpl(IIndicatorComm indicatorComm, bool ignoreUploadErrors)
        {
            // The cards belong to the indicator, not to this scale, and are loaded from its
            // HARDWARE data before any scale parameter is read.
            this.Indicator.HardwareCards.LoadCards(indicatorComm.GetData(@"HARDWARE", 0, false, true, Encoding.UTF8));

            // Get the any primary attributes
            foreach (var p in Parameters)
            {
                if (ignoreUploadErrors)
                {
                    p.Value.GetFromIndicator(indicatorComm);
                }
                else
                {
                    if (!p.Value.GetFromIndicator(indicatorComm))
                    {
                        return false;
                    }
                }
            }
            //Transfer the kind to local var.
            if (Parameters.ContainsKey(CMD_SC_KIND))
            {
                // m_scaleType is set directly, not through ScaleType, so the setter's component
                // check and clearing are skipped during upload.
                m_scaleType = GetScaleKind(Parameters[CMD_SC_KIND].ToString());
            }

            // Parse the source to determine the channel and slot/componentOffset or componentIds.
            SetComponentsFromIndicatorCommunications();

            // Returns true even when component parsing failed, since
            // SetComponentsFromIndicatorCommunications only traces such errors.
            return true;
        }
        /// <summary>
        /// Clears the array before assigning ScaleType, so the setter's assigned-components check
        /// cannot throw. The setter then clears the array again, resets the limit and writes
        /// SC.KIND, but only if the type was not already None; ComponentCount is reset here in any
        /// case.
        /// </summary>
        private void ClearScaleData()
        {
            // Clear the component values.
            Array.Clear(m_components, 0, m_components.Length);
            this.ComponentCount = 0;
            this.ScaleType = ScaleOperatingType.None;
        }

        /// <summary>
        /// Maps a 920 channel number to a 1280 slot and channel. An odd channel is raised to the
        /// next even number, the slot is half of that capped at 6, and odd input means channel 1
        /// while even input means channel 2. So "3" gives slot 2 channel 1, "4" gives slot 2
        /// channel 2, and "14" gives slot 6 (7 capped) channel 2. Null or non-numeric text gives
        /// slot 1 channel 1.
        /// </summary>
        private void Convert920ChannelTo1280SlotChannel(string channel920, out int slot1280, out int channel1280)
        {
            int channel920Int;

            if (int.TryParse(channel920, NumberStyles.Integer, CultureInfo.InvariantCulture, out channel920Int))
            {
                // Computed before the increment, so the channel choice reflects the number as
                // given.
                bool isChannelOdd = (channel920Int % 2 == 1);

                // Load cell channels on the 920 are reversed to match 1280 scale usage. 
                // Ex. In 920 A & B of slot 1 = 1 & 2, but it is reversed since A & B are connected to slot 1 and 2.
                // The indicator takes the channel and slot numbers in a 1 based order and converts to actual counts.
                if (isChannelOdd)
                {
                    channel920Int++;
                }

                // For DLC scales we should only treat things as slot 7 even though they think they are slot 8.
                slot1280 = Math.Min(channel920Int / 2, 6);
                channel1280 = isChannelOdd ? 1 : 2;
            }
            else
            {
                slot1280 = 1;
                channel1280 = 1;
            }
        }

        /// <summary>
        /// Reads SC.SRC, for example "A,3", "T,1,2", "S,2.1" or "P". Its first entry sets
        /// m_scaleType, SC.KIND and the component limit; the remaining entries fill the component
        /// array. An empty value sends the scale back to None with no components.
        /// </summary>
        private void ParseScaleComponents920(Dictionary<string,string> dicConfig)
        {
            // Reset all command properties.
            string src = dicConfig[CMD_SC_SRC + CommandSuffix];
            if (!string.IsNullOrEmpty(src))
            {
                // If components are not defined, then it is a NONE type.
                string[] cmpntArr = src.Split(new[] { ',' });
                if (cmpntArr.Length > 0)
                {
                    // Generic scale with at least one component.
                    switch (cmpntArr[0])
                    {
                        case "A": // Load Cell (Analog)
                            {
                                // "A,3" makes a load cell with slot 2 and channel 1 from
                                // Convert920ChannelTo1280SlotChannel, while the component loop
                                // further down stores the raw 3 as component 0; SetScaleConfig
                                // maps 3 back to the same slot 2 and channel 1.
                                m_scaleType = ScaleOperatingType.LoadCell;
                                int slot1280;
                                int channel1280;
                                // A bare "A" has no channel and takes the unparseable channel's
                                // slot 1, channel 1.
                                Convert920ChannelTo1280SlotChannel(cmpntArr.Length > 1 ? cmpntArr[1] : null, out slot1280, out channel1280);
                                this[CMD_SC_KIND].Value = @"ANALOG";
                                this[CMD_SC_SLOT].Value = slot1280;
                                this[CMD_SC_CHANNEL].Value = channel1280;
                                m_maxComponentsForType = 1;
                            }
                            break;
                        case "T": // Total
                            // "T,1,2,4" writes SC.SOURCESCALES "1,2,4"; a bare "T" leaves the
                            // child list at its loaded value.
                            m_scaleType = ScaleOperatingType.Total;
                            this[CMD_SC_KIND].Value = @"TOTAL";

                            // Total scale component src list format: T,1,2
                            if (cmpntArr.Length > 1)
                            {
                                List<string> allCmpnts = new List<string>();

                                for (int i = 1; i < cmpntArr.Length; i++)
                                {
                                    // Add all of the scale components referenced.
                                    allCmpnts.Add(cmpntArr[i]);
                                }

                                this[CMD_SC_CHILDSCALES].Value = string.Join(",", allCmpnts);
                            }
                            m_maxComponentsForType = MAX_SCALE_COMPONENTS;
                            break;
                        case "B": // Analog Input
                            {
                                m_scaleType = ScaleOperatingType.AnalogInput;
                                int slot1280;
                                int channel1280;
                                Convert920ChannelTo1280SlotChannel(cmpntArr.Length > 1 ? cmpntArr[1] : null, out slot1280, out channel1280);
                                this[CMD_SC_KIND].Value = @"ANALOG-INPUT";
                                this[CMD_SC_SLOT].Value = slot1280;
                                this[CMD_SC_CHANNEL].Value = channel1280;
                                m_maxComponentsForType = 1;
                            }
                            break;
                        case "P": // Program Scale
                            m_scaleType = ScaleOperatingType.ProgramScale;
                            // A program scale's component comes from the command suffix further
                            // down, not from the source list.
                            this[CMD_SC_KIND].Value = @"PROGRAM";
                            m_maxComponentsForType = 1;
                            break;
                        case "NONE":
                            m_scaleType = ScaleOperatingType.None;
                            this[CMD_SC_KIND].Value = @"NONE";
                            m_maxComponentsForType = 0;
                            break;
                        case "S": // Serial
                            {
                                // "S" starts as legal serial, but the port's EDP.INPUT setting
                                // below decides the final kind; "S" with no port number becomes
                                // None.
                                m_scaleType = ScaleOperatingType.LegalSerial;
                                this[CMD_SC_KIND].Value = @"LFT-SERIAL";
                                m_maxComponentsForType = 1;
                                if (cmpntArr.Length > 1)
                                {
                                    string id;

                                    // Source list format: S,n
                                    if (cmpntArr[1].IndexOf(".", StringComparison.Ordinal) > 0)
                                    {
                                        // "S,2.1" keeps the text before the first '.', which gives
                                        // port 2 and SC.COMM "PORT2".
                                        id = cmpntArr[1].Substring(0, cmpntArr[1].IndexOf(".", StringComparison.Ordinal));
                                    }
                                    else
                                    {
                                        id = cmpntArr[1];
                                    }

                                    // Figure out which port the component offset is defined to. 
                                    int portId = int.Parse(id, CultureInfo.InvariantCulture);
                                    this[CMD_SC_COMM].Value = @"PORT" + portId.ToString(CultureInfo.InvariantCulture);
                                    // The legacy port's EDP.INPUT setting decides the final kind,
                                    // so "S" can become cyleDex, industrial serial, legal serial or
                                    // None. A port id that does not parse throws from int.Parse
                                    // and is not caught inside this method.
                                    switch (((SerialCommandList)Indicator.CommPorts.GetCommPort(@"#" + portId.ToString(CultureInfo.InvariantCulture))
                                                [@"EDP.INPUT"]).MachineValue)
                                    {
                                        case "CYLEDEX":
                                            m_scaleType = ScaleOperatingType.cyleDex;
                                            this[CMD_SC_KIND].Value = @"CYLEDEX";
                                            m_maxComponentsForType = 1;
                                            break;
                                        case "IND SC":
                                            m_scaleType = ScaleOperatingType.IndustrialSerial;
                                            this[CMD_SC_KIND].Value = @"IND-SERIAL";
                                            m_maxComponentsForType = 1;
                                            break;
                                        case "SCALE":
                                            m_scaleType = ScaleOperatingType.LegalSerial;
                                            this[CMD_SC_KIND].Value = @"LFT-SERIAL";
                                            m_maxComponentsForType = 1;
                                            break;
                                        default:
                                            m_scaleType = ScaleOperatingType.None;
                                            this[CMD_SC_KIND].Value = @"NONE";
                                            m_maxComponentsForType = 0;
                                            break;
                                    }
                                }
                                else
                                {
                                    m_scaleType = ScaleOperatingType.None;
                                    this[CMD_SC_KIND].Value = @"NONE";
                                    m_maxComponentsForType = 0;
                                }
                            }
                            break;
                        default:
                            // Any first entry not listed above makes the scale None with a limit
                            // of 0.
                            m_scaleType = ScaleOperatingType.None;
                            this[CMD_SC_KIND].Value = @"NONE";
                            m_maxComponentsForType = 0;
                            break;
                    }


                    // Clear the component values.
                    ComponentCount = 0;

                    // Components are filled only for kinds other than None; a None scale ends with
                    // ComponentCount 0.
                    if (m_scaleType != ScaleOperatingType.None)
                    {
                        // Special handling for ProgramScale
                        if (m_scaleType == ScaleOperatingType.ProgramScale)
                        {
                            try
                            {
                                // Suffix "#3" gives component 3. A suffix whose remainder is not
                                // an integer sends the scale back to None through ClearScaleData.
                                m_components[0] = int.Parse(CommandSuffix.Substring(1), CultureInfo.InvariantCulture);
                                ComponentCount = 1;
                            }
                            catch (Exception)
                            {
                                ClearScaleData();
                            }
                        }
                        else if (cmpntArr.Length <= MAX_SCALE_COMPONENTS)
                        {
                            // The limit counts the leading kind letter, so at most six source
                            // entries load. "T" with seven children (eight entries) loads no
                            // components at all, while SC.SOURCESCALES above still holds all
                            // seven.
                            for (int i = 1; i < cmpntArr.Length; i++)
                            {
                                try
                                {
                                    if (m_scaleType == ScaleOperatingType.cyleDex)
                                    {
                                        // An cyleDex entry such as "2.1" stores only the port number
                                        // 2.
                                        string[] temp = cmpntArr[i].Split('.');
                                        m_components[i - 1] = int.Parse(temp[0], CultureInfo.InvariantCulture);
                                    }
                                    else
                                    {
                                        // For kinds other than cyleDex, an entry such as "2.1"
                                        // fails int.Parse; it is traced and skipped without being
                                        // counted. Entry i lands at position i − 1 because
                                        // position 0 of cmpntArr is the kind letter.
                                        int cmpntValue = int.Parse(cmpntArr[i], CultureInfo.InvariantCulture);
                                        // Set the value.
                                        m_components[i - 1] = cmpntValue;
                                    }

                                    ComponentCount++;
                                }
                                catch (Exception e)
                                {
                                    System.Diagnostics.Trace.WriteLine(e);
                                }
                            }
                        }
                    }
                }
                else
                {
                    ClearScaleData();
                }
            }
            else
            {
                // An empty SC.SRC value resets the scale to None with no components.
                ClearScaleData();
            }
        }

        /// <summary>
        /// Kind text for the current m_scaleType. These are the exact strings that
        /// GetScaleKind(string) maps back, so each listed type makes a round trip; None and any
        /// unlisted value give "NONE".
        /// </summary>
        private string GetScaleKind()
        {
            switch (m_scaleType)
            {
                case ScaleOperatingType.LoadCell:
                    return @"ANALOG";
                case ScaleOperatingType.AnalogInput:
                    return @"ANALOG-INPUT";
                case ScaleOperatingType.Total:
                    return @"TOTAL";
                case ScaleOperatingType.LegalSerial:
                    return @"LFT-SERIAL";
                case ScaleOperatingType.IndustrialSerial:
                    return @"IND-SERIAL";
                case ScaleOperatingType.cyleDex:
                    return @"CYLEDEX";
                  case ScaleOperatingType.ProgramScale:
                    return @"PROGRAM";
                case ScaleOperatingType.SensocarDLC:
                    return @"SENSOCAR-DLC";
                default:
                    return @"NONE";
            }
        }

        /// <summary>
        /// Ordinal, case-sensitive match of SC.KIND text. "analog", "PROGRAM " with a trailing
        /// space, and null all give None.
        /// </summary>
        private ScaleOperatingType GetScaleKind(string kind)
        {
            if (string.CompareOrdinal(kind, "ANALOG") == 0)
            {
                return ScaleOperatingType.LoadCell;
            }
            if (string.CompareOrdinal(kind, "ANALOG-INPUT") == 0)
            {
                return ScaleOperatingType.AnalogInput;
            }
            if (string.CompareOrdinal(kind, "TOTAL") == 0)
            {
                return ScaleOperatingType.Total;
            }
            if (string.CompareOrdinal(kind, "LFT-SERIAL") == 0)
            {
                return ScaleOperatingType.LegalSerial;
            }
            if (string.CompareOrdinal(kind, "IND-SERIAL") == 0)
            {
                return ScaleOperatingType.IndustrialSerial;
            }
            if (string.CompareOrdinal(kind, "CYLEDEX") == 0)
            {
                return ScaleOperatingType.cyleDex;
            }
            if (string.CompareOrdinal(kind, "SENSOCAR-DLC") == 0)
            {
                return ScaleOperatingType.SensocarDLC;
            }
            if (string.CompareOrdinal(kind, "PROGRAM") == 0)
            {
                return ScaleOperatingType.ProgramScale;
            }
            return ScaleOperatingType.None;
        }

        #region Public Members
        /// <summary>
        /// Gets or sets the scale operating type.
        /// </summary>
        public ScaleOperatingType ScaleType
        {
            get 
            { 
                return m_scaleType; 
            }
            set
            {
                // Assigning the current type does nothing, so the components, limit and SC.KIND
                // stay untouched.
                if (m_scaleType != value)
                {
                    // If the scale type is changed, a scale cannot have had components assigned.
                    // A program-controlled scale may only have one component.
                    if (m_scaleType != ScaleOperatingType.ProgramScale
                        && m_components.Any(t => t != 0))
                    {
                        // Any nonzero entry blocks the change unless the current type is
                        // ProgramScale, whose component is cleared with the change. To change any
                        // other type, its components must first be removed, for example with
                        // RemoveScaleComponent.
                        throw new ArgumentException("This scale contains assigned components. Remove all components before changing scale operating type.");
                    }
                    m_scaleType = value;

                    // Sets the per-type limit used by AddScaleComponent: 7 for LoadCell and Total,
                    // 1 for the single-input kinds, and 0 for None, so nothing can be added to a
                    // None scale.
                    switch (m_scaleType)
                    {
                        case ScaleOperatingType.SensocarDLC:
                            m_maxComponentsForType = 1;
                            break;
                        case ScaleOperatingType.LoadCell:
                        case ScaleOperatingType.Total:
                            m_maxComponentsForType = MAX_SCALE_COMPONENTS;
                            break;
                        case ScaleOperatingType.LegalSerial:
                        case ScaleOperatingType.cyleDex:
                        case ScaleOperatingType.ProgramScale:
                        case ScaleOperatingType.AnalogInput:
                        case ScaleOperatingType.IndustrialSerial:
                            m_maxComponentsForType = 1;
                            break;
                        default: // scale::none
                            m_maxComponentsForType = 0;
                            break;
                    }

                    // The program-controlled scale has one component
                    ComponentCount = (m_scaleType == ScaleOperatingType.ProgramScale ? 1 : 0);

                    // Clear components.

                    Array.Clear(m_components, 0, m_components.Length);

                    // SC.KIND is written after the array and count reset, so the parameter matches
                    // the new type.
                    Parameters[CMD_SC_KIND].Value = GetScaleKind();
                }
            }
        }

        /// <summary>
        /// Gets the number of components that have been assigned to the scale.
        /// </summary>
        public int ComponentCount { get; private set; }

        #region Component

        /// <summary>
        /// Adds the component specified as a component of this scale.
        /// </summary>
        /// <param name="componentIndex">Component index of the component to assign to the scale.</param>
        /// <exception cref="ArgumentException">The component is already assigned to this scale or too many components.</exception>
        public void AddScaleComponent(int componentIndex)
        {
            // A full scale throws rather than replacing an entry: with a limit of 1, a second add
            // fails even for a different component.
            if(ComponentCount < m_maxComponentsForType)
            {
                if (ComponentCount == 0)
                {
                    m_components[ComponentCount++] = componentIndex;
                }
                else
                {
                    // Only adds after the first are checked for duplicates; for example, adding 5
                    // to a Total scale holding 3 and 5 throws.
                    if (m_components.Any(t => t == componentIndex))
                    {
                        throw new ArgumentException("The component index is already used within this scale.");
                    }
                    m_components[ComponentCount++] = componentIndex;
                }
                // Every successful add rewrites SC.KIND and the slot, channel, comm or child
                // parameters from the array.
                SetScaleConfig();
            }
            else
            {
                throw new ArgumentException("The maximum number of components for this scale type has been exceeded.");
            }
        }

        /// <summary>
        /// Writes the component array back into the parameters for the current type. SC.KIND is
        /// written for every type, then the type's slot and channel, comm text or child list;
        /// ProgramScale and None get nothing beyond SC.KIND.
        /// </summary>
        private void SetScaleConfig()
        {
            string[] cmpntComponents = new string[ComponentCount];
            int count;
            for (count = 0; count < ComponentCount; count++)
            {
                cmpntComponents[count] = m_components[count].ToString(CultureInfo.InvariantCulture);
            }

            Parameters[CMD_SC_KIND].Value = GetScaleKind();
            switch (m_scaleType)
            {
                case ScaleOperatingType.LoadCell:
                case ScaleOperatingType.AnalogInput:
                    // Inverse of the slot mapping used on load: component 6 gives channel 2 slot
                    // 3, and component 5 gives channel 1 slot (5 + 1) / 2 = 3. The slot is written
                    // as text and the channel as an int.
                    if (m_components[0] % 2 == 0)
                    {
                        Parameters[CMD_SC_CHANNEL].Value = 2;
                        Parameters[CMD_SC_SLOT].Value = string.Format("{0}", (m_components[0] / 2));
                    }
                    else
                    {
                        Parameters[CMD_SC_CHANNEL].Value = 1;
                        Parameters[CMD_SC_SLOT].Value = string.Format("{0}", (m_components[0] + 1) / 2);
                    }
                    break;
                case ScaleOperatingType.LegalSerial:
                case ScaleOperatingType.cyleDex:
                case ScaleOperatingType.IndustrialSerial:
                case ScaleOperatingType.SensocarDLC:
                    // IDs below 100 are command ports, so 4 gives "PORT4"; 101 to 103 give "TCPC1"
                    // to "TCPC3". Any other ID of 100 or more leaves SC.COMM unchanged.
                    if (m_components[0] < TCPCLIENT_COMPONENT_OFFSET)
                    {
                        //Command port ID seen
                        Parameters[CMD_SC_COMM].Value = string.Format("PORT{0}",
                            m_components[0]);
                    }
                    else if (m_components[0] == TCPCLIENT1_COMPONENT_ID)
                    {
                        Parameters[CMD_SC_COMM].Value = string.Format(@"TCPC1");
                    }
                    else if (m_components[0] == TCPCLIENT2_COMPONENT_ID)
                    {
                        Parameters[CMD_SC_COMM].Value = string.Format(@"TCPC2");
                    }
                    else if (m_components[0] == TCPCLIENT3_COMPONENT_ID)
                    {
                        Parameters[CMD_SC_COMM].Value = string.Format(@"TCPC3");
                    }
                    break;
                case ScaleOperatingType.Total:
                        // Filter out zeros from the m_components array, and create a List of ints
                        var cmpntToSend = m_components
                            .Where(component => component != 0)
                            .ToList();

                        // Zeros mark empty positions and are left out, so components 1, 2 and 4
                        // give "1,2,4".
                        Parameters[CMD_SC_CHILDSCALES].Value = string.Join(",", cmpntToSend);
                    break;
            }
        }

        /// <summary>
        /// Removes the component specified.
        /// </summary>
        /// <param name="componentIndex">Component index of the component to remove from the scale.</param>
        public void RemoveScaleComponent(int componentIndex)
        {
            // With no components the search is skipped, but SC.KIND is still set to "NONE" below.
            if (ComponentCount != 0)
            {
                for (int i = 0; i < m_components.Length; i++)
                {
                    if (m_components[i] == componentIndex)
                    {
                        // Rebuilds the array without position i: entries before i are copied as
                        // they are, entries after i shift one place left, and the last position is
                        // left 0. For example, removing 2 from 1, 2, 4 gives 1, 4, 0.
                        int[] tempComponents = new int[m_components.Length];

                        Array.Copy(m_components, 0, tempComponents, 0, i);
                        Array.Copy(m_components, i + 1, tempComponents, i, (m_components.Length - 1) - i);

                        Array.Clear(m_components, 0, m_components.Length);
                        Array.Copy(tempComponents, 0, m_components, 0, m_components.Length);

                        ComponentCount--;
                    }
                }
            }
            // SC.KIND becomes NONE once no component is left; otherwise the settings are
            // rewritten from the components that remain.
            if (ComponentCount == 0)
            {
                // Only the parameter changes; m_scaleType keeps its value, so later adds still use
                // that type's limit.
                Parameters[CMD_SC_KIND].Value = @"NONE";
            }
            else
            {
                SetScaleConfig();
            }
        }

        /// <summary>
        /// Gets a copy of the components.
        /// </summary>
        /// <returns>Array of components indices.</returns>
        public int[] GetScaleComponents()
        {
            // Returns all seven entries: the first ComponentCount hold the assigned indices and
            // the rest are 0. Changing the returned array does not touch the scale.
            int[] copy = new int[m_components.Length];
            Array.Copy(m_components, 0, copy, 0, m_components.Length);

            return copy;
        }

        /// <summary>
        /// Returns true if the component is already used or not.
        /// </summary>
        /// <param name="componentIndex">Component index of the component in question.</param>
        /// <returns>True if the component is already assigned to the scale.</returns>
        public bool IsComponentUsed(int componentIndex)
        {
            // A scale with no components reports false for every index, including 0.
            return (ComponentCount != 0) && m_components.Any(t => t == componentIndex);
        }

        #endregion

        /// <summary>
        /// Builds a display format from a decimal point pattern and a division with trailing 'D'
        /// removed; the division takes the place of the last shown digit. Patterns containing "00"
        /// give "8888" + division + "00", those with a single "0" give "88888" + division + "0",
        /// and others replace their final character. So ("8888800", "2D") gives "8888200",
        /// ("8888880", "5") gives "8888850" and ("888.8888", "5") gives "888.8885".
        /// </summary>
        public static string GetRangeFormatString(string decimalPoint, string division)
        {
            division = division.TrimEnd(new[] { 'D' });
            // "00" is tested first because any pattern containing "00" also contains "0".
            if (decimalPoint.Contains(@"00"))
            {
                 return @"8888" + division + @"00";
            }
            if (decimalPoint.Contains(@"0"))
            {
                return @"88888" + division + @"0";
            }
            // An empty decimalPoint throws from Substring, since its length less one is −1.
            return decimalPoint.Substring(0, decimalPoint.Length - 1) + division;
        }

        /// <summary>
        /// Downloads every parameter except the calibration values, which go through
        /// SendCalibrationDataToIndicator. Without the DLC feature flag, it also leaves out the
        /// cell count, simulation and diagnostic commands.
        /// </summary>
        protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, 
            DownloadErrorHandlerCallback callbackFunc)
        {
            List<string> exclusionList = new List<string>
                {
                    CMD_SC_WVAL,
                    CMD_SC_LC_CD,
                    CMD_SC_LC_CW,
                    CMD_SC_WLIN_F1,
                    CMD_SC_WLIN_F2,
                    CMD_SC_WLIN_F3,
                    CMD_SC_WLIN_F4,
                    CMD_SC_WLIN_V1,
                    CMD_SC_WLIN_V2,
                    CMD_SC_WLIN_V3,
                    CMD_SC_WLIN_V4,
                    CMD_SC_CALIBRATION_TYPE,
                    CMD_SC_CAL_ZERO,
                    CMD_SC_EMULATION_SNAPSHOT
                };

            // Adds SC.CAL.SAMPLE1 through SC.CAL.SAMPLE16; joining the base text with i + 1 gives
            // the numbered keys.
            for (int i = 0; i < 16; i++)
            {
                exclusionList.Add(CMD_SC_CAL_SAMPLE_BASE + (i + 1));
            }

            // Without the DlcEnable flag, these DLC commands stay in Parameters but are not sent.
            if (!m_indicator.FeatureFlags.Contains(Constants.DlcEnable))
            {
                exclusionList.Add(CMD_SC_NCELLS);
                exclusionList.Add(CMD_SC_SIM);
                exclusionList.Add(CMD_SC_DIA_ZREF);
                exclusionList.Add(CMD_SC_DIA_ZREF_RANGE);
                exclusionList.Add(CMD_SC_DIA_ZREF_THRESH);
                exclusionList.Add(CMD_SC_DIA_ZREF_TIME);
                exclusionList.Add(CMD_SC_DIA_DRIFT);
                exclusionList.Add(CMD_SC_DIA_DRIFT_RANGE);
                exclusionList.Add(CMD_SC_DIA_DRIFT_THRESH);
                exclusionList.Add(CMD_SC_DIA_DRIFT_TIME);
                exclusionList.Add(CMD_SC_DIA_NOISE);
                exclusionList.Add(CMD_SC_DIA_NOISE_THRESH);
                exclusionList.Add(CMD_SC_DIA_NOISE_TIME);
                exclusionList.Add(CMD_SC_DIA_UNBAL);
                exclusionList.Add(CMD_SC_DIA_UNBAL_RANGE);
                exclusionList.Add(CMD_SC_DIA_UNBAL_THRESH);
            }

            // The parameters are collected first and then sent in turn. All stops at the first
            // send that returns false, so later parameters are not sent and false is returned;
            // with no parameters left to send, the result is true.
            return Parameters
                .Where(p => !exclusionList.Contains(p.Key))
                .Select(p => p.Value)
                .ToList()
                .All(
                    parm => parm.SendToIndicator(indicatorComm, callbackFunc));
        }

        /// <summary>
        /// Sends the zero, span and linearisation values, plus the calibration type, zero, snapshot
        /// and SC.CAL.SAMPLE1 to 16 when the DLC flag is set. All stops at the first send that
        /// returns false and returns false.
        /// </summary>
        public bool SendCalibrationDataToIndicator(IIndicatorComm indicatorComm, DownloadErrorHandlerCallback callbackFunc)
        {
            // Calibration commands should send be sent as a batch of commands.

            Dictionary<string, SerialCommandBase> messageDictionary = new Dictionary<string, SerialCommandBase>
                                                {
                                                    {CMD_SC_WVAL, Parameters[CMD_SC_WVAL]},
                                                    {CMD_SC_LC_CD, Parameters[CMD_SC_LC_CD]},
                                                    {CMD_SC_LC_CW, Parameters[CMD_SC_LC_CW]},
                                                    {CMD_SC_WLIN_F1, Parameters[CMD_SC_WLIN_F1]},
                                                    {CMD_SC_WLIN_F2, Parameters[CMD_SC_WLIN_F2]},
                                                    {CMD_SC_WLIN_F3, Parameters[CMD_SC_WLIN_F3]},
                                                    {CMD_SC_WLIN_F4, Parameters[CMD_SC_WLIN_F4]},
                                                    {CMD_SC_WLIN_V1, Parameters[CMD_SC_WLIN_V1]},
                                                    {CMD_SC_WLIN_V2, Parameters[CMD_SC_WLIN_V2]},
                                                    {CMD_SC_WLIN_V3, Parameters[CMD_SC_WLIN_V3]},
                                                    {CMD_SC_WLIN_V4, Parameters[CMD_SC_WLIN_V4]}
                                                };

            if (m_indicator.FeatureFlags.Contains(Constants.DlcEnable))
            {
                messageDictionary.Add(CMD_SC_CALIBRATION_TYPE, Parameters[CMD_SC_CALIBRATION_TYPE]);
                messageDictionary.Add(CMD_SC_CAL_ZERO, Parameters[CMD_SC_CAL_ZERO]);
                messageDictionary.Add(CMD_SC_EMULATION_SNAPSHOT, Parameters[CMD_SC_EMULATION_SNAPSHOT]);

                // These are the same sixteen sample keys that SendToIndicatorImpl excludes.
                for (int i = 0; i < 16; i++)
                {
                    string index = CMD_SC_CAL_SAMPLE_BASE + (i + 1);
                    messageDictionary.Add(index,Parameters[index]);
                }
            }

            return messageDictionary.All(parm => parm.Value.SendToIndicator(indicatorComm, callbackFunc));
        }
        #endregion
    }
}
