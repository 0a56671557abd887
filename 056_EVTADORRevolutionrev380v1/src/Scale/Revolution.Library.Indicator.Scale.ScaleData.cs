/*
 * Holds an indicator's scale settings, loaded through IndicatorChildBase from the Scales dataset
 * of the configuration XML, and sends them to the indicator as serial commands keyed by the SC.*
 * names below. SendToIndicatorImpl sends the general settings in a fixed order.
 * SendCalibrationDataToIndicator sends only the load-cell calibration values. Both stop at the
 * first command that fails. GetPrintData renders the stored parameters as a labelled text block.
 * The static DecimalPoints, DisplayDivisions and GetRangeFormatString describe the display pattern
 * for a chosen decimal point and division.
 */
using System;
using System.Collections;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev380.v1.Base;

namespace EVTADOR.Revolution.rev380.v1.Scale
{
    /// <summary>
    /// Summary description for ScaleData.  This class allows a means for
    /// saving scale specific information. Currently it is using the settings 
    /// from a Series1700c scale
    /// </summary>
    public class ScaleData : IndicatorChildBase, IChildPrint
    {
        // scale commnands
        public const string CMD_SC_CAPACITY = "SC.CAPACITY";
        public const string CMD_SC_ZTRKBND = "SC.ZTRKBND";
        public const string CMD_SC_ZRANGE = "SC.ZRANGE";
        public const string CMD_SC_MOTBAND = "SC.MOTBAND";
        public const string CMD_SC_SSTIME = "SC.SSTIME";
        public const string CMD_SC_ACCUM = "SC.ACCUM";
        public const string CMD_SC_INITIALZERO = "SC.INITIALZERO";
        public const string CMD_SC_OVERLOAD = "SC.OVERLOAD";
        public const string CMD_SC_TAREFN = "SC.TAREFN";
        public const string CMD_SC_POWER_UP_MODE = "SC.PWRUPMD";
        public const string CMD_SC_RTZGRAD = "SC.RTZGRAD";
        public const string CMD_SC_SMPRAT = "SC.SMPRAT";
        public const string CMD_SC_FILTERCHAIN = "SC.FILTERCHAIN";
        public const string CMD_SC_DIGFLTR1 = "SC.DIGFLTR1";
        public const string CMD_SC_DIGFLTR2 = "SC.DIGFLTR2";
        public const string CMD_SC_DIGFLTR3 = "SC.DIGFLTR3";
        public const string CMD_SC_DFSENS = "SC.DFSENS";
        public const string CMD_SC_DFTHRH = "SC.DFTHRH";
        public const string CMD_SC_RATLTRAP = "SC.RATLTRAP";
        public const string CMD_SC_PRI_FMT = "SC.PRI.FMT";
        public const string CMD_SC_PRI_UNITS = "SC.PRI.UNITS";
        public const string CMD_SC_SEC_ENABLED = "SC.SEC.ENABLED";
        public const string CMD_SC_SEC_FMT = "SC.SEC.FMT";
        public const string CMD_SC_SEC_UNITS = "SC.SEC.UNITS";
        /// <summary>
        /// This command and those through the WLIN weights make up the twelve values sent by
        /// SendCalibrationDataToIndicator; SendToIndicatorImpl sends none of them.
        /// </summary>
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
        /// <summary>
        /// NUMWEIGH, MAX_WEIGHT and MAX_DATE appear in the printout, but neither send method writes
        /// them.
        /// </summary>
        public const string CMD_SC_NUMWEIGH = "SC.NUMWEIGH";
        public const string CMD_SC_MAX_WEIGHT = "SC.MAX_WEIGHT";
        public const string CMD_SC_MAX_DATE = "SC.MAX_DATE";
        public const string CMD_SC_PRI_DECPNT = "SC.PRI.DECPNT";            // decimal point position
        public const string CMD_SC_PRI_DSPDIV = "SC.PRI.DSPDIV";            // display divisions
        public const string CMD_SC_SEC_DECPNT = "SC.SEC.DECPNT";            // decimal point position
        public const string CMD_SC_SEC_DSPDIV = "SC.SEC.DSPDIV";            // display divisions

        public const int MAX_SCALE_COMPONENTS = 1;
        /// <summary>
        /// Matches the Dataset element whose type attribute is Scales under Revolution/Indicator;
        /// it is passed to the base constructor together with the document.
        /// </summary>
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='Scales']";


        #region print settings

        /// <summary>
        /// Each line is a label followed by the parameter's text. The null-conditional call turns a
        /// null parameter into an empty value instead of throwing. A blank line closes the block.
        /// The decimal point and division commands are not printed.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            // MaxPrintLength only sets the starting capacity; the builder grows if the text runs
            // longer.
            System.Text.StringBuilder sb = new System.Text.StringBuilder(MaxPrintLength);

            sb.Append($"{pc.SectionToken}Scale {this.CommandSuffix}\r\n");
            sb.Append($"Capacity: {Parameters[CMD_SC_CAPACITY]?.ToString()}\r\n");
            sb.Append($"Zero Track Band: {Parameters[CMD_SC_ZTRKBND]?.ToString()}\r\n");
            sb.Append($"Zero Range: {Parameters[CMD_SC_ZRANGE]?.ToString()}\r\n");
            sb.Append($"Motion Band: {Parameters[CMD_SC_MOTBAND]?.ToString()}\r\n");
            sb.Append($"Standstill Time: {Parameters[CMD_SC_SSTIME]?.ToString()}\r\n");
            sb.Append($"Accumulator: {Parameters[CMD_SC_ACCUM]?.ToString()}\r\n");
            sb.Append($"Initial Zero: {Parameters[CMD_SC_INITIALZERO]?.ToString()}\r\n");
            sb.Append($"Overload: {Parameters[CMD_SC_OVERLOAD]?.ToString()}\r\n");
            sb.Append($"Tare Function: {Parameters[CMD_SC_TAREFN]?.ToString()}\r\n");
            sb.Append($"Return to Zero Graduation: {Parameters[CMD_SC_RTZGRAD]?.ToString()}\r\n");
            sb.Append($"Powerup Mode: {Parameters[CMD_SC_POWER_UP_MODE]?.ToString()}\r\n");
            sb.Append($"Sample Rate: {Parameters[CMD_SC_SMPRAT]?.ToString()}\r\n");
            sb.Append($"Digitial Filter Type: {Parameters[CMD_SC_FILTERCHAIN]?.ToString()}\r\n");
            sb.Append($"Stage 1 Filter: {Parameters[CMD_SC_DIGFLTR1]?.ToString()}\r\n");
            sb.Append($"Stage 2 Filter: {Parameters[CMD_SC_DIGFLTR2]?.ToString()}\r\n");
            sb.Append($"Stage 3 Filter: {Parameters[CMD_SC_DIGFLTR3]?.ToString()}\r\n");
            sb.Append($"Digital Filter Sensitivity: {Parameters[CMD_SC_DFSENS]?.ToString()}\r\n");
            sb.Append($"Digital Filter Threshold: {Parameters[CMD_SC_DFTHRH]?.ToString()}\r\n");
            sb.Append($"Enable Rattletrap: {Parameters[CMD_SC_RATLTRAP]?.ToString()}\r\n");
            sb.Append($"Primary Format: {Parameters[CMD_SC_PRI_FMT]?.ToString()}\r\n");
            sb.Append($"Primary Units: {Parameters[CMD_SC_PRI_UNITS]?.ToString()}\r\n");
            sb.Append($"Secondary Units Enabled: {Parameters[CMD_SC_SEC_ENABLED]?.ToString()}\r\n");
            sb.Append($"Secondary Format: {Parameters[CMD_SC_SEC_FMT]?.ToString()}\r\n");
            sb.Append($"Secondary Units: {Parameters[CMD_SC_SEC_UNITS]?.ToString()}\r\n");
            sb.Append($"Zero Counts: {Parameters[CMD_SC_LC_CD]?.ToString()}\r\n");
            sb.Append($"Span Counts: {Parameters[CMD_SC_LC_CW]?.ToString()}\r\n");
            sb.Append($"Weight Value: {Parameters[CMD_SC_WVAL]?.ToString()}\r\n");
            sb.Append($"Reference Zero: {Parameters[CMD_SC_LC_CZ]?.ToString()}\r\n");
            sb.Append($"Linear Counts 1: {Parameters[CMD_SC_WLIN_F1]?.ToString()}\r\n");
            sb.Append($"Linear Counts 2: {Parameters[CMD_SC_WLIN_F2]?.ToString()}\r\n");
            sb.Append($"Linear Counts 3: {Parameters[CMD_SC_WLIN_F3]?.ToString()}\r\n");
            sb.Append($"Linear Counts 4: {Parameters[CMD_SC_WLIN_F4]?.ToString()}\r\n");
            sb.Append($"Linear Weight 1: {Parameters[CMD_SC_WLIN_V1]?.ToString()}\r\n");
            sb.Append($"Linear Weight 2: {Parameters[CMD_SC_WLIN_V2]?.ToString()}\r\n");
            sb.Append($"Linear Weight 3: {Parameters[CMD_SC_WLIN_V3]?.ToString()}\r\n");
            sb.Append($"Linear Weight 4: {Parameters[CMD_SC_WLIN_V4]?.ToString()}\r\n");
            sb.Append($"Weighment Threshold: {Parameters[CMD_SC_WMTTHRH]?.ToString()}\r\n");
            sb.Append($"Number of Weighments: {Parameters[CMD_SC_NUMWEIGH]?.ToString()}\r\n");
            sb.Append($"Maximum Weighment: {Parameters[CMD_SC_MAX_WEIGHT]?.ToString()}\r\n");
            sb.Append($"Date/Time of Weighment: {Parameters[CMD_SC_MAX_DATE]?.ToString()}\r\n");
            sb.Append($"\r\n");
                       
            return sb.ToString();
        }

        #endregion

        /// <summary>
        /// Display patterns ordered from five decimal places down to readings that end in one or
        /// two fixed zeros; GetRangeFormatString picks its case from those trailing zeros.
        /// </summary>
        public static readonly string[] DecimalPoints = new string[] { "8.88888", "88.8888", "888.888",
            "8888.88", "88888.8", "888888", "888880", "888800" };
        public static readonly string[] DisplayDivisions = new string[] { "1", "2", "5" };

        /// <summary>
        /// Replaces the least significant shown digit of the pattern with the division, after
        /// removing trailing uppercase D characters from the division. The "00" test must come
        /// first, because the two-zero pattern also contains a single zero. Examples: "888800" with
        /// "5D" gives "888500", "888880" with "2" gives "888820", and "88.8888" with "5" gives
        /// "88.8885". Both arguments must be non-null, because a null one throws on its first
        /// method call.
        /// </summary>
        public static string GetRangeFormatString(string decimalPoint, string division)
        {
            // strip off d
            division = division.TrimEnd('D');

            if (decimalPoint.Contains("00"))
                return "888" + division + "00";
            if (decimalPoint.Contains("0"))
                return "8888" + division + "0";
            return decimalPoint.Substring(0, decimalPoint.Length - 1) + division;
        }

        public ScaleData(XmlDocument xmlDoc, Indicator indicator) :
            base(xmlDoc, XPATH, indicator, 100 /*wait for at least 100 msecs between comm commands*/, "#1")
        {
            // Clears the dirty flag once the base constructor has run, so a newly built object
            // starts out unchanged.
            MarkAsNotDirty();
        }

        /// <summary>
        /// Sends the twelve calibration parameters, passing the callback unchanged to each one. It
        /// returns false at the first failed send, at which point earlier values may already be
        /// written. It returns true only when every send succeeds.
        /// </summary>
        public bool SendCalibrationDataToIndicator(IIndicatorComm IndicatorComm, Func<string, bool> callbackFunc)
        {
             // Hashtable enumeration does not follow insertion order, so these commands go out in
             // an order set by key hashing rather than as listed.
             var ht = new Hashtable
             {
                {CMD_SC_WVAL, Parameters[CMD_SC_WVAL]},
                {CMD_SC_LC_CD, Parameters[CMD_SC_LC_CD]},
                {CMD_SC_LC_CW, Parameters[CMD_SC_LC_CW]},
                {CMD_SC_LC_CZ, Parameters[CMD_SC_LC_CZ]},
                {CMD_SC_WLIN_F1, Parameters[CMD_SC_WLIN_F1]},
                {CMD_SC_WLIN_F2, Parameters[CMD_SC_WLIN_F2]},
                {CMD_SC_WLIN_F3, Parameters[CMD_SC_WLIN_F3]},
                {CMD_SC_WLIN_F4, Parameters[CMD_SC_WLIN_F4]},
                {CMD_SC_WLIN_V1, Parameters[CMD_SC_WLIN_V1]},
                {CMD_SC_WLIN_V2, Parameters[CMD_SC_WLIN_V2]},
                {CMD_SC_WLIN_V3, Parameters[CMD_SC_WLIN_V3]},
                {CMD_SC_WLIN_V4, Parameters[CMD_SC_WLIN_V4]}
            };
            foreach (DictionaryEntry de in ht)
                if (!((SerialCommandBase) de.Value).SendToIndicator(IndicatorComm, callbackFunc))
                    return false;

            return true;
        }

        /// <summary>
        /// Sends the general settings in array order and returns false at the first failure,
        /// leaving earlier commands already applied. Calibration values and the weighment counters
        /// are left out of this list.
        /// </summary>
        protected override bool SendToIndicatorImpl(IIndicatorComm IndicatorComm, Func<string, bool> callbackFunc)
        {
            foreach (var cmd in new[]
            {
                Parameters[CMD_SC_CAPACITY],
                Parameters[CMD_SC_ZTRKBND],
                Parameters[CMD_SC_ZRANGE],
                Parameters[CMD_SC_MOTBAND],
                Parameters[CMD_SC_SSTIME],
                Parameters[CMD_SC_ACCUM],
                Parameters[CMD_SC_INITIALZERO],

                Parameters[CMD_SC_OVERLOAD],

                Parameters[CMD_SC_TAREFN],
                Parameters[CMD_SC_RTZGRAD],
                Parameters[CMD_SC_POWER_UP_MODE],
                Parameters[CMD_SC_SMPRAT],
                Parameters[CMD_SC_FILTERCHAIN],
                Parameters[CMD_SC_DIGFLTR1],
                Parameters[CMD_SC_DIGFLTR2],
                Parameters[CMD_SC_DIGFLTR3],
                Parameters[CMD_SC_DFSENS],
                Parameters[CMD_SC_DFTHRH],
                Parameters[CMD_SC_RATLTRAP],


                Parameters[CMD_SC_PRI_FMT],
                Parameters[CMD_SC_PRI_UNITS],
                Parameters[CMD_SC_SEC_ENABLED],
                Parameters[CMD_SC_SEC_FMT],
                Parameters[CMD_SC_SEC_UNITS],

                Parameters[CMD_SC_WMTTHRH]
            })
                if (!cmd.SendToIndicator(IndicatorComm, callbackFunc))
                    return false;

            return true;
        }

        /// <summary>
        /// Fixed at true for this class, whatever the stored parameters hold.
        /// </summary>
        public bool ScaleSupportsCalibration { get { return true; } }
    }
}
