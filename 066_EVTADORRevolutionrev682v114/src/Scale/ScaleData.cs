/*
 * Holds the scale settings of an indicator and turns them into two outputs: a printable text
 * report and a series of serial commands sent to the device. Settings live in the inherited
 * Parameters map under the string keys declared below, which both the report and the send methods
 * look up. Sending is split in two: SendScaleDataToIndicator sends every setting except the twelve
 * calibration keys (then any child settings), and SendCalibrationDataToIndicator sends only those
 * twelve. A static helper builds a range format string from a decimal-point pattern and a division
 * value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev682.v114.Base;

namespace EVTADOR.Revolution.rev682.v114.Scale
{
    /// <summary>
    /// Scale dataset bound to the SCALE node of the indicator XML; the inherited base supplies
    /// Parameters, Children, CommandSuffix and the dirty-state handling used here.
    /// </summary>
    public class ScaleData : IndicatorChildBase, IChildPrint
    {
        #region Definitions

        /// <summary>
        /// Each constant is the key of one setting in Parameters; GetPrintData and both send
        /// methods read settings by these exact strings, so renaming a value here changes which
        /// entry is looked up.
        /// </summary>
        public const string CMD_SC_CAPACITY = "SC.CAPACITY";
        public const string CMD_SC_ZTRKBND = "SC.ZTRKBND";
        public const string CMD_SC_ZRANGE = "SC.ZRANGE";
        public const string CMD_SC_MOTBAND = "SC.MOTBAND";
        public const string CMD_SC_SSTIME = "SC.SSTIME";
        public const string CMD_SC_ACCUM = "SC.ACCUM";
        public const string CMD_SC_INITIALZERO = "SC.INITIALZERO";
        public const string CMD_SC_OVERLOAD = "SC.OVERLOAD";
        public const string CMD_SC_TAREFN = "SC.TAREFN";
        public const string CMD_SC_SPLIT = "SC.SPLIT";
        public const string CMD_SC_POWER_UP_MODE = "SC.PWRUPMD";
        public const string CMD_SC_RTZGRAD = "SC.RTZGRAD";
        public const string CMD_SC_SENSE = "SC.SENSE";
        public const string CMD_SC_SMPRAT = "SC.SMPRAT";
        public const string CMD_SC_DAMPINGVALUE = "SC.DAMPINGVALUE";
        public const string CMD_SC_FILTERCHAIN = "SC.FILTERCHAIN";
        public const string CMD_SC_ABSENSITIVITY = "SC.ADSENSITIVITY";
        public const string CMD_SC_ABTHRESHOLD = "SC.ADTHRESHOLD";
        public const string CMD_SC_DIGFLTR1 = "SC.DIGFLTR1";
        public const string CMD_SC_DIGFLTR2 = "SC.DIGFLTR2";
        public const string CMD_SC_DIGFLTR3 = "SC.DIGFLTR3";
        public const string CMD_SC_DFSENS = "SC.DFSENS";
        public const string CMD_SC_DFTHRH = "SC.DFTHRH";
        public const string CMD_SC_RATLTRAP = "SC.RATLTRAP";
        public const string CMD_SC_PRI_FMT = "SC.PRI.FMT";
        public const string CMD_SC_PRI_UNITS = "SC.PRI.UNITS";
        public const string CMD_SC_CUNITS1 = "SC.CUNITS1";
        public const string CMD_SC_CUNITSMULT1 = "SC.CUNITSMULT1";
        public const string CMD_SC_SEC_ENABLED = "SC.SEC.ENABLED";
        public const string CMD_SC_SEC_FMT = "SC.SEC.FMT";
        public const string CMD_SC_SEC_UNITS = "SC.SEC.UNITS";
        public const string CMD_SC_CUNITS2 = "SC.CUNITS2";
        public const string CMD_SC_CUNITSMULT2 = "SC.CUNITSMULT2";
        public const string CMD_SC_TER_ENABLED = "SC.TER.ENABLED";
        public const string CMD_SC_TER_FMT = "SC.TER.FMT";
        public const string CMD_SC_TER_UNITS = "SC.TER.UNITS";
        public const string CMD_SC_CUNITS3 = "SC.CUNITS3";
        public const string CMD_SC_CUNITSMULT3 = "SC.CUNITSMULT3";
        public const string CMD_SC_RANGE1 = "SC.RANGE1";
        public const string CMD_SC_RANGE1_FMT = "SC.RANGE1.FMT";
        public const string CMD_SC_RANGE2 = "SC.RANGE2";
        public const string CMD_SC_RANGE2_FMT = "SC.RANGE2.FMT";
        public const string CMD_SC_LC_CD = "SC.LC.CD";
        public const string CMD_SC_LC_CW = "SC.LC.CW";
        public const string CMD_SC_WVAL = "SC.WVAL";
        public const string CMD_SC_LC_CZ = "SC.LC.CZ";
        public const string CMD_SC_WLIN_F1 = "SC.WLIN.F1";
        public const string CMD_SC_WLIN_F2 = "SC.WLIN.F2";
        public const string CMD_SC_WLIN_F3 = "SC.WLIN.F3";
        public const string CMD_SC_WLIN_F4 = "SC.WLIN.F4";
        public const string CMD_SC_WLIN_V1 = "SC.WLIN.V1";
        public const string CMD_SC_WLIN_V2 = "SC.WLIN.V2";
        public const string CMD_SC_WLIN_V3 = "SC.WLIN.V3";
        public const string CMD_SC_WLIN_V4 = "SC.WLIN.V4";
        public const string CMD_SC_WMTTHRH = "SC.WMTTHRH";
        public const string CMD_SC_NUMWEIGH = "SC.NUMWEIGH";
        public const string CMD_SC_MAX_WEIGHT = "SC.MAX_WEIGHT";
        public const string CMD_SC_MAX_DATE = "SC.MAX_DATE";
        public const string CMD_SC_PEAKHOLD = "SC.PEAKHOLD";
        public const string CMD_SC_PEAK_THRESH = "SC.PEAK.THRESH";
        public const string CMD_SC_PEAK_AUTO = "SC.PEAK.AUTO";
        /// <summary>
        /// Serial-scale keys share the Parameters map with the SC keys above; they are printed
        /// under their own section header but sent in the same pass as the other non-calibration
        /// settings.
        /// </summary>
        public const string SERIALSCALE_FORMAT = "SERIALSCALE.FORMAT";
        public const string SERIALSCALE_CUSTOM = "SERIALSCALE.CUSTOM";
        public const string SERIALSCALE_DEMAND_POLLINTERVAL = "SERIALSCALE.DEMAND.POLLINTERVAL";
        public const string SERIALSCALE_DEMAND_STRING = "SERIALSCALE.DEMAND.STRING";
        public const string SERIALSCALE_KEYS_K0 = "SERIALSCALE.KEYS.K0";
        public const string SERIALSCALE_KEYS_K1 = "SERIALSCALE.KEYS.K1";
        public const string SERIALSCALE_KEYS_K2 = "SERIALSCALE.KEYS.K2";
        public const string SERIALSCALE_KEYS_K3 = "SERIALSCALE.KEYS.K3";
        public const string SERIALSCALE_KEYS_K4 = "SERIALSCALE.KEYS.K4";
        public const string SERIALSCALE_KEYS_K5 = "SERIALSCALE.KEYS.K5";
        public const string SERIALSCALE_KEYS_K6 = "SERIALSCALE.KEYS.K6";
        public const string SERIALSCALE_KEYS_K7 = "SERIALSCALE.KEYS.K7";
        public const string SERIALSCALE_KEYS_K8 = "SERIALSCALE.KEYS.K8";
        public const string SERIALSCALE_KEYS_K9 = "SERIALSCALE.KEYS.K9";
        public const string SERIALSCALE_KEYS_KCLR = "SERIALSCALE.KEYS.KCLR";
        public const string SERIALSCALE_KEYS_KDOT = "SERIALSCALE.KEYS.KDOT";
        public const string SERIALSCALE_KEYS_KGROSSNET = "SERIALSCALE.KEYS.KGROSSNET";
        public const string SERIALSCALE_KEYS_KPRINT = "SERIALSCALE.KEYS.KPRINT";
        public const string SERIALSCALE_KEYS_KSOFT1 = "SERIALSCALE.KEYS.KSOFT1";
        public const string SERIALSCALE_KEYS_KSOFT2 = "SERIALSCALE.KEYS.KSOFT2";
        public const string SERIALSCALE_KEYS_KSOFT3 = "SERIALSCALE.KEYS.KSOFT3";
        public const string SERIALSCALE_KEYS_KSOFT4 = "SERIALSCALE.KEYS.KSOFT4";
        public const string SERIALSCALE_KEYS_KSOFT5 = "SERIALSCALE.KEYS.KSOFT5";
        public const string SERIALSCALE_KEYS_KTARE = "SERIALSCALE.KEYS.KTARE";
        public const string SERIALSCALE_KEYS_KUNITS = "SERIALSCALE.KEYS.KUNITS";
        public const string SERIALSCALE_KEYS_KZERO = "SERIALSCALE.KEYS.KZERO";
        public const string SERIALSCALE_KEYSTREAM = "SERIALSCALE.KEYSTREAM";
        public const string SERIALSCALE_TOKEN_CENTEROFZERO = "SERIALSCALE.TOKEN.CENTEROFZERO";
        public const string SERIALSCALE_TOKEN_GROSS = "SERIALSCALE.TOKEN.GROSS";
        public const string SERIALSCALE_TOKEN_INVALID = "SERIALSCALE.TOKEN.INVALID";
        public const string SERIALSCALE_TOKEN_MOTION = "SERIALSCALE.TOKEN.MOTION";
        public const string SERIALSCALE_TOKEN_NEGATIVE = "SERIALSCALE.TOKEN.NEGATIVE";
        public const string SERIALSCALE_TOKEN_NET = "SERIALSCALE.TOKEN.NET";
        public const string SERIALSCALE_TOKEN_OK = "SERIALSCALE.TOKEN.OK";
        public const string SERIALSCALE_TOKEN_OUTOFRANGE = "SERIALSCALE.TOKEN.OUTOFRANGE";
        public const string SERIALSCALE_TOKEN_OVERLOAD = "SERIALSCALE.TOKEN.OVERLOAD";
        public const string SERIALSCALE_TOKEN_POSITIVE = "SERIALSCALE.TOKEN.POSITIVE";
        public const string SERIALSCALE_TOKEN_TARE = "SERIALSCALE.TOKEN.TARE";
        public const string SERIALSCALE_TOKEN_UNDERLOAD = "SERIALSCALE.TOKEN.UNDERLOAD";
        public const string SERIALSCALE_TOKEN_UNITGRAM = "SERIALSCALE.TOKEN.UNITGRAM";
        public const string SERIALSCALE_TOKEN_UNITKILOGRAM = "SERIALSCALE.TOKEN.UNITKILOGRAM";
        public const string SERIALSCALE_TOKEN_UNITMETRICTON = "SERIALSCALE.TOKEN.UNITMETRICTON";
        public const string SERIALSCALE_TOKEN_UNITNONE = "SERIALSCALE.TOKEN.UNITNONE";
        public const string SERIALSCALE_TOKEN_UNITOUNCE = "SERIALSCALE.TOKEN.UNITOUNCE";
        public const string SERIALSCALE_TOKEN_UNITPOUND = "SERIALSCALE.TOKEN.UNITPOUND";
        public const string SERIALSCALE_TOKEN_UNITSHORTTON = "SERIALSCALE.TOKEN.UNITSHORTTON";

        /// <summary>
        /// Eight display patterns ordered from most to fewest decimals; the last two end in "0" and
        /// "00", which is what GetRangeFormatString checks for when choosing its branch.
        /// </summary>
        public static readonly string[] DecimalPoints = new string[]
        {
            "88.88888",
            "888.8888",
            "8888.888",
            "88888.88",
            "888888.8",
            "8888888",
            "8888880",
            "8888800"
        };

        /// <summary>
        /// Division choices; GetRangeFormatString inserts one of these (after stripping any
        /// trailing 'D') into the range format string.
        /// </summary>
        public static readonly string[] DisplayDivisions = new string[]
        {
            "1", "2", "5"
        };

        public const int MAX_SCALE_COMPONENTS = 1;

        #endregion

        /// <summary>
        /// Selects the Dataset element whose type attribute is SCALE under Revolution/Indicator;
        /// the base constructor is given this path to locate the node this object reads.
        /// </summary>
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='SCALE']";

        /// <summary>
        /// Passes the XPath, the owning indicator and two fixed arguments to the base, then clears
        /// the dirty flag so that state produced while loading is not treated as an unsaved user
        /// change.
        /// </summary>
        public ScaleData(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, XPATH, indicator, 100, "#1")
        {
            /* Scale is initialized when parsed. */
            MarkAsNotDirty();
        }

        /// <summary>
        /// Explicit interface implementation, so it is reachable only through an IChildPrint
        /// reference, not directly on a ScaleData variable.
        /// </summary>
        string IChildPrint.GetPrintData(Interfaces.IPrintController pc)
        {
            // MaxPrintLength is only the starting capacity; the StringBuilder grows past it if the
            // report is longer, so it is not a limit on output.
            StringBuilder sb = new StringBuilder(MaxPrintLength);
            // The section header is the print controller's SectionToken, the word "Scale" and the
            // inherited CommandSuffix, ending with CRLF like every report line.
            sb.Append(pc.SectionToken + "Scale " + CommandSuffix + "\r\n");

            // Every report line has the form "Label: value" followed by CRLF; the separator
            // argument evaluates to ": ", and String.Format renders the Parameters entry through
            // its ToString, printing an empty value for a null entry.
            sb.Append(String.Format("Capacity{0}{1}\r\n", String.Empty + ": ", Parameters[CMD_SC_CAPACITY]));
            sb.Append(String.Format("Zero Track Band{0}{1}\r\n", String.Empty + ": ", Parameters[CMD_SC_ZTRKBND]));
            sb.Append(String.Format("Zero Range{0}{1}\r\n", String.Empty + ": ", Parameters[CMD_SC_ZRANGE]));
            sb.Append(String.Format("Motion Band{0}{1}\r\n", String.Empty + ": ", Parameters[CMD_SC_MOTBAND]));
            sb.Append(String.Format("Standstill Time{0}{1}\r\n", String.Empty + ": ", Parameters[CMD_SC_SSTIME]));
            sb.Append(String.Format("Accumulator{0}{1}\r\n", String.Empty + ": ", Parameters[CMD_SC_ACCUM]));
            sb.Append(String.Format("Initial Zero{0}{1}\r\n", String.Empty + ": ", Parameters[CMD_SC_INITIALZERO]));
            sb.Append(String.Format("Overload{0}{1}\r\n", String.Empty + ": ", Parameters[CMD_SC_OVERLOAD]));
            sb.Append(String.Format("Tare Function{0}{1}\r\n", String.Empty + ": ", Parameters[CMD_SC_TAREFN]));
            // Labels follow their own order rather than the order of the constants, e.g.
            // return-to-zero and sense appear before power-up mode and sample rate; keep label and
            // key paired when editing a line.
            sb.Append(String.Format("Return to Zero Graduations{0}{1}\r\n", String.Empty + ": ", Parameters[CMD_SC_RTZGRAD]));
            sb.Append(String.Format("Load Cell Wiring{0}{1}\r\n", String.Empty + ": ", Parameters[CMD_SC_SENSE]));
            sb.Append(String.Format("Power up Mode{0}{1}\r\n", String.Empty + ": ", Parameters[CMD_SC_POWER_UP_MODE]));
            sb.Append(String.Format("Sample Rate{0}{1}\r\n", String.Empty + ": ", Parameters[CMD_SC_SMPRAT]));
            sb.Append(String.Format("Damping Time Constant{0}{1}\r\n", String.Empty + ": ", Parameters[CMD_SC_DAMPINGVALUE]));
            sb.Append(String.Format("Digital Filter Type{0}{1}\r\n", String.Empty + ": ", Parameters[CMD_SC_FILTERCHAIN]));
            sb.Append(String.Format("AB Filter Sensitivity{0}{1}\r\n", String.Empty + ": ", Parameters[CMD_SC_ABSENSITIVITY]));
            sb.Append(String.Format("AB Filter Threshold{0}{1}\r\n", String.Empty + ": ", Parameters[CMD_SC_ABTHRESHOLD]));
            sb.Append(String.Format("3-Stage Filter 1{0}{1}\r\n", String.Empty + ": ", Parameters[CMD_SC_DIGFLTR1]));
            sb.Append(String.Format("3-Stage Filter 2{0}{1}\r\n", String.Empty + ": ", Parameters[CMD_SC_DIGFLTR2]));
            sb.Append(String.Format("3-Stage Filter 3{0}{1}\r\n", String.Empty + ": ", Parameters[CMD_SC_DIGFLTR3]));
            sb.Append(String.Format("3-Stage Filter Sensitivity{0}{1}\r\n", String.Empty + ": ", Parameters[CMD_SC_DFSENS]));
            sb.Append(String.Format("3-Stage Filter Threshold{0}{1}\r\n", String.Empty + ": ", Parameters[CMD_SC_DFTHRH]));
            sb.Append(String.Format("Enable Rattletrap{0}{1}\r\n", String.Empty + ": ", Parameters[CMD_SC_RATLTRAP]));
            // Unit lines come in primary, secondary and tertiary groups, each giving its format
            // and unit, with the secondary and tertiary groups also giving an enabled flag.
            sb.Append(String.Format("Primary Format{0}{1}\r\n", String.Empty + ": ", Parameters[CMD_SC_PRI_FMT]));
            sb.Append(String.Format("Primary Units{0}{1}\r\n", String.Empty + ": ", Parameters[CMD_SC_PRI_UNITS]));
            sb.Append(String.Format("Secondary Units Enabled{0}{1}\r\n", String.Empty + ": ", Parameters[CMD_SC_SEC_ENABLED]));
            sb.Append(String.Format("Secondary Format{0}{1}\r\n", String.Empty + ": ", Parameters[CMD_SC_SEC_FMT]));
            sb.Append(String.Format("Secondary Units{0}{1}\r\n", String.Empty + ": ", Parameters[CMD_SC_SEC_UNITS]));
            sb.Append(String.Format("Tertiary Units Enabled{0}{1}\r\n", String.Empty + ": ", Parameters[CMD_SC_TER_ENABLED]));
            sb.Append(String.Format("Tertiary Format{0}{1}\r\n", String.Empty + ": ", Parameters[CMD_SC_TER_FMT]));
            sb.Append(String.Format("Tertiary Units{0}{1}\r\n", String.Empty + ": ", Parameters[CMD_SC_TER_UNITS]));
            // The custom-unit block prints units 1 to 3 and the multipliers for units 2 and 3,
            // using the CUNITS and CUNITSMULT keys.
            sb.Append(String.Format("Custom Unit 1{0}{1}\r\n", String.Empty + ": ", Parameters[CMD_SC_CUNITS1]));
            sb.Append(String.Format("Custom Unit 2{0}{1}\r\n", String.Empty + ": ", Parameters[CMD_SC_CUNITS2]));
            sb.Append(String.Format("Custom Unit 2 Multiplier{0}{1}\r\n", String.Empty + ": ", Parameters[CMD_SC_CUNITSMULT2]));
            sb.Append(String.Format("Custom Unit 3{0}{1}\r\n", String.Empty + ": ", Parameters[CMD_SC_CUNITS3]));
            sb.Append(String.Format("Custom Unit 3 Multiplier{0}{1}\r\n", String.Empty + ": ", Parameters[CMD_SC_CUNITSMULT3]));
            // Split setting and the two range limits with their formats are printed together so a
            // reader sees the multi-range layout in one block.
            sb.Append(String.Format("Split{0}{1}\r\n", String.Empty + ": ", Parameters[CMD_SC_SPLIT]));
            sb.Append(String.Format("Range 1 Max{0}{1}\r\n", String.Empty + ": ", Parameters[CMD_SC_RANGE1]));
            sb.Append(String.Format("Range 1 Format{0}{1}\r\n", String.Empty + ": ", Parameters[CMD_SC_RANGE1_FMT]));
            sb.Append(String.Format("Range 2 Max{0}{1}\r\n", String.Empty + ": ", Parameters[CMD_SC_RANGE2]));
            sb.Append(String.Format("Range 2 Format{0}{1}\r\n", String.Empty + ": ", Parameters[CMD_SC_RANGE2_FMT]));
            // From here the report includes the calibration values (zero, span, weight value,
            // reference zero and the four count/weight linearization pairs) even though
            // SendScaleDataToIndicator leaves these keys out.
            sb.Append(String.Format("Zero Counts{0}{1}\r\n", String.Empty + ": ", Parameters[CMD_SC_LC_CD]));
            sb.Append(String.Format("Span Counts{0}{1}\r\n", String.Empty + ": ", Parameters[CMD_SC_LC_CW]));
            sb.Append(String.Format("Weight Value{0}{1}\r\n", String.Empty + ": ", Parameters[CMD_SC_WVAL]));
            sb.Append(String.Format("Reference Zero{0}{1}\r\n", String.Empty + ": ", Parameters[CMD_SC_LC_CZ]));
            sb.Append(String.Format("Linear Counts 1{0}{1}\r\n", String.Empty + ": ", Parameters[CMD_SC_WLIN_F1]));
            sb.Append(String.Format("Linear Counts 2{0}{1}\r\n", String.Empty + ": ", Parameters[CMD_SC_WLIN_F2]));
            sb.Append(String.Format("Linear Counts 3{0}{1}\r\n", String.Empty + ": ", Parameters[CMD_SC_WLIN_F3]));
            sb.Append(String.Format("Linear Counts 4{0}{1}\r\n", String.Empty + ": ", Parameters[CMD_SC_WLIN_F4]));
            sb.Append(String.Format("Linear Weight 1{0}{1}\r\n", String.Empty + ": ", Parameters[CMD_SC_WLIN_V1]));
            sb.Append(String.Format("Linear Weight 2{0}{1}\r\n", String.Empty + ": ", Parameters[CMD_SC_WLIN_V2]));
            sb.Append(String.Format("Linear Weight 3{0}{1}\r\n", String.Empty + ": ", Parameters[CMD_SC_WLIN_V3]));
            sb.Append(String.Format("Linear Weight 4{0}{1}\r\n", String.Empty + ": ", Parameters[CMD_SC_WLIN_V4]));
            // Weighment statistics and peak-hold settings close the first section.
            sb.Append(String.Format("Weighment Threshold{0}{1}\r\n", String.Empty + ": ", Parameters[CMD_SC_WMTTHRH]));
            sb.Append(String.Format("Number of Weighments{0}{1}\r\n", String.Empty + ": ", Parameters[CMD_SC_NUMWEIGH]));
            sb.Append(String.Format("Maximum Weighment{0}{1}\r\n", String.Empty + ": ", Parameters[CMD_SC_MAX_WEIGHT]));
            sb.Append(String.Format("Date/Time of Weighment{0}{1}\r\n", String.Empty + ": ", Parameters[CMD_SC_MAX_DATE]));
            sb.Append(String.Format("Peak Hold Enabled{0}{1}\r\n", String.Empty + ": ", Parameters[CMD_SC_PEAKHOLD]));
            sb.Append(String.Format("Peak Hold Threshold{0}{1}\r\n", String.Empty + ": ", Parameters[CMD_SC_PEAK_THRESH]));
            sb.Append(String.Format("Peak Hold Auto Reset{0}{1}\r\n", String.Empty + ": ", Parameters[CMD_SC_PEAK_AUTO]));

            // Starts a second section under its own header, again built from SectionToken and
            // CommandSuffix, for the serial-scale input settings.
            sb.Append(pc.SectionToken + "Serial Scale Settings " + CommandSuffix + "\r\n");
            sb.Append(String.Format("Serial Scale Input Data Format{0}{1}\r\n", String.Empty + ": ", Parameters[SERIALSCALE_FORMAT]));
            sb.Append(String.Format("Serial Scale Custom Format{0}{1}\r\n", String.Empty + ": ", Parameters[SERIALSCALE_CUSTOM]));
            sb.Append(String.Format("Serial Scale Demand Poll Interval{0}{1}\r\n", String.Empty + ": ", Parameters[SERIALSCALE_DEMAND_POLLINTERVAL]));
            sb.Append(String.Format("Serial Scale Demand String{0}{1}\r\n", String.Empty + ": ", Parameters[SERIALSCALE_DEMAND_STRING]));
            // One line per serial key mapping, K0 through K9 followed by the named keys, each read
            // from its own SERIALSCALE.KEYS entry.
            sb.Append(String.Format("Serial Scale Key K0{0}{1}\r\n", String.Empty + ": ", Parameters[SERIALSCALE_KEYS_K0]));
            sb.Append(String.Format("Serial Scale Key K1{0}{1}\r\n", String.Empty + ": ", Parameters[SERIALSCALE_KEYS_K1]));
            sb.Append(String.Format("Serial Scale Key K2{0}{1}\r\n", String.Empty + ": ", Parameters[SERIALSCALE_KEYS_K2]));
            sb.Append(String.Format("Serial Scale Key K3{0}{1}\r\n", String.Empty + ": ", Parameters[SERIALSCALE_KEYS_K3]));
            sb.Append(String.Format("Serial Scale Key K4{0}{1}\r\n", String.Empty + ": ", Parameters[SERIALSCALE_KEYS_K4]));
            sb.Append(String.Format("Serial Scale Key K5{0}{1}\r\n", String.Empty + ": ", Parameters[SERIALSCALE_KEYS_K5]));
            sb.Append(String.Format("Serial Scale Key K6{0}{1}\r\n", String.Empty + ": ", Parameters[SERIALSCALE_KEYS_K6]));
            sb.Append(String.Format("Serial Scale Key K7{0}{1}\r\n", String.Empty + ": ", Parameters[SERIALSCALE_KEYS_K7]));
            sb.Append(String.Format("Serial Scale Key K8{0}{1}\r\n", String.Empty + ": ", Parameters[SERIALSCALE_KEYS_K8]));
            sb.Append(String.Format("Serial Scale Key K9{0}{1}\r\n", String.Empty + ": ", Parameters[SERIALSCALE_KEYS_K9]));
            sb.Append(String.Format("Serial Scale Key KCLR{0}{1}\r\n", String.Empty + ": ", Parameters[SERIALSCALE_KEYS_KCLR]));
            sb.Append(String.Format("Serial Scale Key KDOT{0}{1}\r\n", String.Empty + ": ", Parameters[SERIALSCALE_KEYS_KDOT]));
            sb.Append(String.Format("Serial Scale Key KGROSSNET{0}{1}\r\n", String.Empty + ": ", Parameters[SERIALSCALE_KEYS_KGROSSNET]));
            sb.Append(String.Format("Serial Scale Key KPRINT{0}{1}\r\n", String.Empty + ": ", Parameters[SERIALSCALE_KEYS_KPRINT]));
            sb.Append(String.Format("Serial Scale Key KSOFT1{0}{1}\r\n", String.Empty + ": ", Parameters[SERIALSCALE_KEYS_KSOFT1]));
            sb.Append(String.Format("Serial Scale Key KSOFT2{0}{1}\r\n", String.Empty + ": ", Parameters[SERIALSCALE_KEYS_KSOFT2]));
            sb.Append(String.Format("Serial Scale Key KSOFT3{0}{1}\r\n", String.Empty + ": ", Parameters[SERIALSCALE_KEYS_KSOFT3]));
            sb.Append(String.Format("Serial Scale Key KSOFT4{0}{1}\r\n", String.Empty + ": ", Parameters[SERIALSCALE_KEYS_KSOFT4]));
            sb.Append(String.Format("Serial Scale Key KSOFT5{0}{1}\r\n", String.Empty + ": ", Parameters[SERIALSCALE_KEYS_KSOFT5]));
            sb.Append(String.Format("Serial Scale Key KTARE{0}{1}\r\n", String.Empty + ": ", Parameters[SERIALSCALE_KEYS_KTARE]));
            sb.Append(String.Format("Serial Scale Key KUNITS{0}{1}\r\n", String.Empty + ": ", Parameters[SERIALSCALE_KEYS_KUNITS]));
            sb.Append(String.Format("Serial Scale Key KZERO{0}{1}\r\n", String.Empty + ": ", Parameters[SERIALSCALE_KEYS_KZERO]));
            sb.Append(String.Format("Serial Scale Key Stream{0}{1}\r\n", String.Empty + ": ", Parameters[SERIALSCALE_KEYSTREAM]));
            // Token lines list the strings the serial-scale input format uses to mark status,
            // sign, mode and unit.
            sb.Append(String.Format("Serial Center of Zero Token{0}{1}\r\n", String.Empty + ": ", Parameters[SERIALSCALE_TOKEN_CENTEROFZERO]));

            sb.Append(String.Format("Serial Gross Token{0}{1}\r\n", String.Empty + ": ", Parameters[SERIALSCALE_TOKEN_GROSS]));
            sb.Append(String.Format("Serial Invalid Token{0}{1}\r\n", String.Empty + ": ", Parameters[SERIALSCALE_TOKEN_INVALID]));
            sb.Append(String.Format("Serial Motion Token{0}{1}\r\n", String.Empty + ": ", Parameters[SERIALSCALE_TOKEN_MOTION]));
            sb.Append(String.Format("Serial Negative Token{0}{1}\r\n", String.Empty + ": ", Parameters[SERIALSCALE_TOKEN_NEGATIVE]));
            sb.Append(String.Format("Serial Net Token{0}{1}\r\n", String.Empty + ": ", Parameters[SERIALSCALE_TOKEN_NET]));
            sb.Append(String.Format("Serial OK Token{0}{1}\r\n", String.Empty + ": ", Parameters[SERIALSCALE_TOKEN_OK]));
            sb.Append(String.Format("Serial Out of Range Token{0}{1}\r\n", String.Empty + ": ", Parameters[SERIALSCALE_TOKEN_OUTOFRANGE]));
            sb.Append(String.Format("Serial Overload Token{0}{1}\r\n", String.Empty + ": ", Parameters[SERIALSCALE_TOKEN_OVERLOAD]));
            sb.Append(String.Format("Serial Positive Token{0}{1}\r\n", String.Empty + ": ", Parameters[SERIALSCALE_TOKEN_POSITIVE]));
            sb.Append(String.Format("Serial Tare Token{0}{1}\r\n", String.Empty + ": ", Parameters[SERIALSCALE_TOKEN_TARE]));
            sb.Append(String.Format("Serial Underload Token{0}{1}\r\n", String.Empty + ": ", Parameters[SERIALSCALE_TOKEN_UNDERLOAD]));
            sb.Append(String.Format("Serial Unit Gram Token{0}{1}\r\n", String.Empty + ": ", Parameters[SERIALSCALE_TOKEN_UNITGRAM]));
            sb.Append(String.Format("Serial Unit Kilogram Token{0}{1}\r\n", String.Empty + ": ", Parameters[SERIALSCALE_TOKEN_UNITKILOGRAM]));
            sb.Append(String.Format("Serial Unit Metric Ton Token{0}{1}\r\n", String.Empty + ": ", Parameters[SERIALSCALE_TOKEN_UNITMETRICTON]));
            sb.Append(String.Format("Serial None Token{0}{1}\r\n", String.Empty + ": ", Parameters[SERIALSCALE_TOKEN_UNITNONE]));
            sb.Append(String.Format("Serial Ounce Token{0}{1}\r\n", String.Empty + ": ", Parameters[SERIALSCALE_TOKEN_UNITOUNCE]));
            sb.Append(String.Format("Serial Pound Token{0}{1}\r\n", String.Empty + ": ", Parameters[SERIALSCALE_TOKEN_UNITPOUND]));
            sb.Append(String.Format("Serial Short Ton Token{0}{1}\r\n", String.Empty + ": ", Parameters[SERIALSCALE_TOKEN_UNITSHORTTON]));
            // A trailing blank line separates this block from whatever the print controller
            // appends next.
            sb.Append("\r\n");

            return sb.ToString();
        }

        /// <summary>
        /// Sends scale data to the serial scale indicator
        /// </summary>
        public bool SendScaleDataToIndicator(IIndicatorComm IndicatorComm, Func<String, bool> callbackFunc)
        {
            // Works on a copy of the map so the removals below leave Parameters itself unchanged;
            // the copy holds the same command objects, not clones of them.
            Dictionary<string, SerialCommandBase> parms = new Dictionary<string, SerialCommandBase>(Parameters);

            // Calibration commands. These commands are sent in a separate call, so we don't want them here.
            parms.Remove(CMD_SC_WVAL);
            parms.Remove(CMD_SC_LC_CD);
            parms.Remove(CMD_SC_LC_CW);
            parms.Remove(CMD_SC_LC_CZ);
            parms.Remove(CMD_SC_WLIN_F1);
            parms.Remove(CMD_SC_WLIN_F2);
            parms.Remove(CMD_SC_WLIN_F3);
            parms.Remove(CMD_SC_WLIN_F4);
            parms.Remove(CMD_SC_WLIN_V1);
            parms.Remove(CMD_SC_WLIN_V2);
            parms.Remove(CMD_SC_WLIN_V3);
            parms.Remove(CMD_SC_WLIN_V4);

            // Any stops at the first setting whose SendToIndicator returns false, so later
            // settings are not sent; the order follows the copied dictionary's enumeration, not
            // the order of the constants. Children are then sent the same way with All, and a null
            // Children list counts as success.
            try
            {
                // Send all the parameters and settings for each of the scale modules.
                if (parms.Any(parm => !parm.Value.SendToIndicator(IndicatorComm, callbackFunc)))
                    return false;

                // Send any child indicator settings.
                return Children == null || Children.All(child => child.SendToIndicator(IndicatorComm, callbackFunc));
            }
            catch (Exception err)
            {
                // An exception from any send is logged and shown to the user in a message box, and
                // the method then falls through to return false instead of rethrowing.
                Trace.WriteLine(err);
                MessageBox.Show(
                    "An error occurred when attempting to communicate with the device. Check the connection and try again.",
                    Application.ProductName);
            }
            // Reached only after an exception; a send that simply returns false has already
            // returned inside the try block.
            return false;
        }

        /// <summary>
        /// Sends only the twelve calibration settings that SendScaleDataToIndicator skips, so a
        /// full upload needs both calls. Unlike that method it has no try/catch, so any exception
        /// from a send goes straight to the caller.
        /// </summary>
        public bool SendCalibrationDataToIndicator(IIndicatorComm IndicatorComm, Func<String, bool> callbackFunc)
        {
            // Hashtable enumeration order is not the insertion order, so the twelve commands may
            // go out in any order; nothing here sequences zero before span.
            Hashtable calData = new Hashtable();

            // Each key is read through the Parameters indexer, so all twelve calibration keys must
            // be present; Add would throw on a repeated key, and the twelve keys here are
            // distinct.
            calData.Add(CMD_SC_WVAL, (SerialCommandBase)Parameters[CMD_SC_WVAL]);
            calData.Add(CMD_SC_LC_CD, (SerialCommandBase)Parameters[CMD_SC_LC_CD]);
            calData.Add(CMD_SC_LC_CW, (SerialCommandBase)Parameters[CMD_SC_LC_CW]);
            calData.Add(CMD_SC_LC_CZ, (SerialCommandBase)Parameters[CMD_SC_LC_CZ]);
            calData.Add(CMD_SC_WLIN_F1, (SerialCommandBase)Parameters[CMD_SC_WLIN_F1]);
            calData.Add(CMD_SC_WLIN_F2, (SerialCommandBase)Parameters[CMD_SC_WLIN_F2]);
            calData.Add(CMD_SC_WLIN_F3, (SerialCommandBase)Parameters[CMD_SC_WLIN_F3]);
            calData.Add(CMD_SC_WLIN_F4, (SerialCommandBase)Parameters[CMD_SC_WLIN_F4]);
            calData.Add(CMD_SC_WLIN_V1, (SerialCommandBase)Parameters[CMD_SC_WLIN_V1]);
            calData.Add(CMD_SC_WLIN_V2, (SerialCommandBase)Parameters[CMD_SC_WLIN_V2]);
            calData.Add(CMD_SC_WLIN_V3, (SerialCommandBase)Parameters[CMD_SC_WLIN_V3]);
            calData.Add(CMD_SC_WLIN_V4, (SerialCommandBase)Parameters[CMD_SC_WLIN_V4]);

            // Send all the calibration settings for the scale.
            foreach (DictionaryEntry data in calData)
            {
                // Stops at the first command that reports failure and returns false, leaving the
                // remaining calibration values unsent.
                if (!((SerialCommandBase)data.Value).SendToIndicator(IndicatorComm, callbackFunc))
                    return false;
            }

            // True only when every one of the twelve sends returned true.
            return true;
        }

        /// <summary>
        /// Fixed at true for this dataset; callers can use it to decide whether to offer a
        /// calibration upload.
        /// </summary>
        public bool ScaleSupportsCalibration
        {
            get { return true; }
        }

        /// <summary>
        /// Builds a range format by replacing the last display digit of the pattern with the
        /// division digit. Examples: ("888.8888","2") drops the last char and gives "888.8882";
        /// ("8888880","5D") gives "8888850"; ("8888800","5") gives "8888500". The "00" test must
        /// come before the "0" test, since any pattern with "00" also contains "0". A null argument
        /// throws NullReferenceException, and an empty decimalPoint reaches Substring with length
        /// -1 and throws ArgumentOutOfRangeException.
        /// </summary>
        public static string GetRangeFormatString(string decimalPoint, string division)
        {
            // Strips every trailing 'D', so "5D" and "5DD" both become "5"; a division without a
            // 'D' passes through unchanged.
            division = division.TrimEnd(new[] { 'D' });
            if (decimalPoint.Contains("00"))
            {
                // Patterns ending in hundreds keep a fixed width of seven characters: four 8s, the
                // division, then "00".
                return "8888" + division + "00";
            }
            else if (decimalPoint.Contains("0"))
            {
                // Patterns with a single trailing zero become five 8s, the division and one "0",
                // again seven characters for a one-digit division.
                return "88888" + division + "0";
            }
            else
            {
                // Decimal patterns keep their point position: every character but the last is kept
                // and the division takes the last place, e.g. "88.88888" with "1" gives
                // "88.88881".
                return decimalPoint.Substring(0, decimalPoint.Length - 1) + division;
            }
        }
    }
}
