using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.revtracerav2.v1.Base;

namespace EVTADOR.Revolution.revtracerav2.v1.Scale
{
    /// <summary>
    /// This class contains the properties and methods used to 
    /// read and write Scale data to an indicator
    /// </summary>
    public class ScaleData : IndicatorChildBase, IChildPrint
    {
        #region Commands
        /// <summary> Capacity of the Scale </summary>
        public const string CMD_SC_CAPACITY = "SC.CAPACITY";

        /// <summary> Zero Track Band of the Scale </summary>
        public const string CMD_SC_ZTRKBND = "SC.ZTRKBND";

        /// <summary> Zero Range of the Scale </summary>
        public const string CMD_SC_ZRANGE = "SC.ZRANGE";

        /// <summary> Motion Band of the Scale </summary>
        public const string CMD_SC_MOTBAND = "SC.MOTBAND";

        /// <summary> Standstill Time of the Scale </summary>
        public const string CMD_SC_SSTIME = "SC.SSTIME";

        /// <summary> Initial Zero of the Scale </summary>
        public const string CMD_SC_INITIALZERO = "SC.INITIALZERO";

        /// <summary> Overload of the Scale </summary>
        public const string CMD_SC_OVERLOAD = "SC.OVERLOAD";

        /// <summary> Split Mode of the Scale </summary>
        public const string CMD_SC_SPLIT = "SC.SPLIT";

        /// <summary> Power Up Mode of the Scale </summary>
        public const string CMD_SC_POWER_UP_MODE = "SC.PWRUPMD";

        /// <summary> Sense of the Scale </summary>
        public const string CMD_SC_SENSE = "SC.SENSE";

        /// <summary> Sample Rate of the Scale </summary>
        public const string CMD_SC_SMPRAT = "SC.SMPRAT";

        /// <summary> Damping Time Constant of the Scale </summary>
        public const string CMD_SC_DAMPINGVALUE = "SC.DAMPINGVALUE";

        /// <summary> Filter Chain Mode of the Scale </summary>
        public const string CMD_SC_FILTERCHAIN = "SC.FILTERCHAIN";

        /// <summary> Adaptive Filter Sensitivity of the Scale </summary>
        public const string CMD_SC_ABSENSITIVITY = "SC.ADSENSITIVITY";

        /// <summary> Adaptive Filter Threshold of the Scale </summary>
        public const string CMD_SC_ABTHRESHOLD = "SC.ADTHRESHOLD";

        /// <summary> Digital Filter 1 Cutoff Frequency of the Scale </summary>
        public const string CMD_SC_DIGFLTR1 = "SC.DIGFLTR1";

        /// <summary> Digital Filter 2 Cutoff Frequency of the Scale </summary>
        public const string CMD_SC_DIGFLTR2 = "SC.DIGFLTR2";

        /// <summary> Digital Filter 3 Cutoff Frequency of the Scale </summary>
        public const string CMD_SC_DIGFLTR3 = "SC.DIGFLTR3";

        /// <summary> Digital Filter Sensitivity of the Scale </summary>
        public const string CMD_SC_DFSENS = "SC.DFSENS";

        /// <summary> Digital Filter Threshold of the Scale </summary>
        public const string CMD_SC_DFTHRH = "SC.DFTHRH";

        /// <summary> Rattletrap of the Scale </summary>
        public const string CMD_SC_RATLTRAP = "SC.RATLTRAP";

        /// <summary> Primary Display Format of the Scale </summary>
        public const string CMD_SC_PRI_FMT = "SC.PRI.FMT";

        /// <summary> Primary Display Units of the Scale </summary>
        public const string CMD_SC_PRI_UNITS = "SC.PRI.UNITS";

        /// <summary> Secondary Display Units Enabled of the Scale </summary>
        public const string CMD_SC_SEC_ENABLED = "SC.SEC.ENABLED";

        /// <summary> Secondary Display Format of the Scale </summary>
        public const string CMD_SC_SEC_FMT = "SC.SEC.FMT";

        /// <summary> Secondary Display Units of the Scale </summary>
        public const string CMD_SC_SEC_UNITS = "SC.SEC.UNITS";

        /// <summary> Zero Counts of the Scale </summary>
        public const string CMD_SC_LC_CD = "SC.LC.CD";

        /// <summary> Span(Test) Counts of the Scale </summary>
        public const string CMD_SC_LC_CW = "SC.LC.CW";

        /// <summary> Span(Test) Weight of the Scale </summary>
        public const string CMD_SC_WVAL = "SC.WVAL";

        /// <summary> Reference Zero of the Scale </summary>
        public const string CMD_SC_LC_CZ = "SC.LC.CZ";

        /// <summary> Linear Counts 1 of the Scale </summary>
        public const string CMD_SC_WLIN_F1 = "SC.WLIN.F1";

        /// <summary> Linear Counts 2 of the Scale </summary>
        public const string CMD_SC_WLIN_F2 = "SC.WLIN.F2";

        /// <summary> Linear Counts 3 of the Scale </summary>
        public const string CMD_SC_WLIN_F3 = "SC.WLIN.F3";

        /// <summary> Linear Counts 4 of the Scale </summary>
        public const string CMD_SC_WLIN_F4 = "SC.WLIN.F4";

        /// <summary> Linear Weight 1 of the Scale </summary>
        public const string CMD_SC_WLIN_V1 = "SC.WLIN.V1";

        /// <summary> Linear Weight 2 of the Scale </summary>
        public const string CMD_SC_WLIN_V2 = "SC.WLIN.V2";

        /// <summary> Linear Weight 3 of the Scale </summary>
        public const string CMD_SC_WLIN_V3 = "SC.WLIN.V3";

        /// <summary> Linear Weight 4 of the Scale </summary>
        public const string CMD_SC_WLIN_V4 = "SC.WLIN.V4";

        /// <summary> Weighment Threshold of the Scale </summary>
        public const string CMD_SC_WMTTHRH = "SC.WMTTHRH";

        /// <summary> Number Of Weighments of the Scale </summary>
        public const string CMD_SC_NUMWEIGH = "SC.NUMWEIGH";

        /// <summary> Maximum Weighment of the Scale </summary>
        public const string CMD_SC_MAX_WEIGHT = "SC.MAX_WEIGHT";

        /// <summary> Date/Time of Weighment of the Scale </summary>
        public const string CMD_SC_MAX_DATE = "SC.MAX_DATE";

        /// <summary> Primary Decimal Point of the Scale </summary>
        public const string CMD_SC_PRI_DECPNT = "SC.PRI.DECPNT";

        /// <summary> Primary Display Division of the Scale </summary>
        public const string CMD_SC_PRI_DSPDIV = "SC.PRI.DSPDIV";

        /// <summary> Secondary Display Decimal Point of the Scale </summary>
        public const string CMD_SC_SEC_DECPNT = "SC.SEC.DECPNT";

        /// <summary> Secondary Display Division of the Scale </summary>
        public const string CMD_SC_SEC_DSPDIV = "SC.SEC.DSPDIV";

        /// <summary> Maximum number of scales </summary>
        public const int MAX_SCALE_COMPONENTS = 1;
        #endregion

        /// <summary>
        /// Display patterns for the decimal point position. The last two entries fix trailing zeros
        /// instead of decimal places, and GetRangeFormatString branches on those zeros.
        /// </summary>
        public static readonly string[] DecimalPoints = new string[] { "88.88888", "888.8888", "8888.888", "88888.88", "888888.8", "8888888", "8888880", "8888800" };
        /// <summary>
        /// Display division steps. GetRangeFormatString strips any trailing 'D' from the division
        /// it is given, so "5" and "5D" yield the same digit.
        /// </summary>
        public static readonly string[] DisplayDivisions = new string[] { "1", "2", "5" };
        /// <summary>
        /// Selects the Scales dataset in the report XML. It is passed to the base constructor
        /// together with the document.
        /// </summary>
        const string XPATH = "//Revolution/Indicator/Dataset[@type='Scales']";

        /// <summary>
        /// Constructs the Scale service object
        /// </summary>
        /// <param name="xmlDoc">The xml document of the selected report</param>
        /// <param name="indicator">The indicator component</param>
        public ScaleData(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, XPATH, indicator, 100, "#1")
        {
            // Clear the service dirty flag
            MarkAsNotDirty();
        }

        /// <summary>
        /// Get the formatted print string
        /// </summary>
        /// <returns></returns>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            // MaxPrintLength is only the starting capacity, and the builder grows if the section
            // runs longer.
            StringBuilder sb = new StringBuilder(IndicatorChildBase.MaxPrintLength);
            // Each entry is one "Label: value" line ending in CRLF. The blank line appended at the
            // end separates this section from the next one in the report.
            sb.Append(pc.SectionToken + "Scale " + this.CommandSuffix + "\r\n");
            sb.Append(string.Format("Capacity{0}{1}\r\n", ": ", Parameters[CMD_SC_CAPACITY]));
            sb.Append(string.Format("Zero Track Band{0}{1}\r\n", ": ", Parameters[CMD_SC_ZTRKBND]));
            sb.Append(string.Format("Zero Range{0}{1}\r\n", ": ", Parameters[CMD_SC_ZRANGE]));
            sb.Append(string.Format("Motion Band{0}{1}\r\n", ": ", Parameters[CMD_SC_MOTBAND]));
            sb.Append(string.Format("Standstill Time{0}{1}\r\n", ": ", Parameters[CMD_SC_SSTIME]));
            sb.Append(string.Format("Initial Zero{0}{1}\r\n", ": ", Parameters[CMD_SC_INITIALZERO]));
            sb.Append(string.Format("Overload{0}{1}\r\n", ": ", Parameters[CMD_SC_OVERLOAD]));
            // Labels need not match command names: SC.SENSE prints as Load Cell Wiring, and
            // SC.FILTERCHAIN below prints as the filter type.
            sb.Append(string.Format("Load Cell Wiring{0}{1}\r\n", ": ", Parameters[CMD_SC_SENSE]));
            sb.Append(string.Format("Powerup Mode{0}{1}\r\n", ": ", Parameters[CMD_SC_POWER_UP_MODE]));
            sb.Append(string.Format("Sample Rate{0}{1}\r\n", ": ", Parameters[CMD_SC_SMPRAT]));
            sb.Append(string.Format("Damping Time Constant{0}{1}\r\n", ": ", Parameters[CMD_SC_DAMPINGVALUE]));
            sb.Append(string.Format("Digitial Filter Type{0}{1}\r\n", ": ", Parameters[CMD_SC_FILTERCHAIN]));
            sb.Append(string.Format("Filter Sensitivity{0}{1}\r\n", ": ", Parameters[CMD_SC_ABSENSITIVITY]));
            sb.Append(string.Format("Filter Threshold{0}{1}\r\n", ": ", Parameters[CMD_SC_ABTHRESHOLD]));
            sb.Append(string.Format("Stage 1 Filter{0}{1}\r\n", ": ", Parameters[CMD_SC_DIGFLTR1]));
            sb.Append(string.Format("Stage 2 Filter{0}{1}\r\n", ": ", Parameters[CMD_SC_DIGFLTR2]));
            sb.Append(string.Format("Stage 3 Filter{0}{1}\r\n", ": ", Parameters[CMD_SC_DIGFLTR3]));
            sb.Append(string.Format("Digital Filter Sensitivity{0}{1}\r\n", ": ", Parameters[CMD_SC_DFSENS]));
            sb.Append(string.Format("Digital Filter Threshold{0}{1}\r\n", ": ", Parameters[CMD_SC_DFTHRH]));
            sb.Append(string.Format("Enable Rattletrap{0}{1}\r\n", ": ", Parameters[CMD_SC_RATLTRAP]));
            sb.Append(string.Format("Primary Format{0}{1}\r\n", ": ", Parameters[CMD_SC_PRI_FMT]));
            sb.Append(string.Format("Primary Units{0}{1}\r\n", ": ", Parameters[CMD_SC_PRI_UNITS]));
            sb.Append(string.Format("Secondary Units Enabled{0}{1}\r\n", ": ", Parameters[CMD_SC_SEC_ENABLED]));
            sb.Append(string.Format("Secondary Format{0}{1}\r\n", ": ", Parameters[CMD_SC_SEC_FMT]));
            sb.Append(string.Format("Secondary Units{0}{1}\r\n", ": ", Parameters[CMD_SC_SEC_UNITS]));
            // The calibration values from here to the linear weights are printed, but only
            // SendCalibrationDataToIndicator sends them, not the regular settings send.
            sb.Append(string.Format("Zero Counts{0}{1}\r\n", ": ", Parameters[CMD_SC_LC_CD]));
            sb.Append(string.Format("Span Counts{0}{1}\r\n", ": ", Parameters[CMD_SC_LC_CW]));
            sb.Append(string.Format("Weight Value{0}{1}\r\n", ": ", Parameters[CMD_SC_WVAL]));
            sb.Append(string.Format("Reference Zero{0}{1}\r\n", ": ", Parameters[CMD_SC_LC_CZ]));
            sb.Append(string.Format("Linear Counts 1{0}{1}\r\n", ": ", Parameters[CMD_SC_WLIN_F1]));
            sb.Append(string.Format("Linear Counts 2{0}{1}\r\n", ": ", Parameters[CMD_SC_WLIN_F2]));
            sb.Append(string.Format("Linear Counts 3{0}{1}\r\n", ": ", Parameters[CMD_SC_WLIN_F3]));
            sb.Append(string.Format("Linear Counts 4{0}{1}\r\n", ": ", Parameters[CMD_SC_WLIN_F4]));
            sb.Append(string.Format("Linear Weight 1{0}{1}\r\n", ": ", Parameters[CMD_SC_WLIN_V1]));
            sb.Append(string.Format("Linear Weight 2{0}{1}\r\n", ": ", Parameters[CMD_SC_WLIN_V2]));
            sb.Append(string.Format("Linear Weight 3{0}{1}\r\n", ": ", Parameters[CMD_SC_WLIN_V3]));
            sb.Append(string.Format("Linear Weight 4{0}{1}\r\n", ": ", Parameters[CMD_SC_WLIN_V4]));
            sb.Append(string.Format("Weighment Threshold{0}{1}\r\n", ": ", Parameters[CMD_SC_WMTTHRH]));
            // The weighment count, the maximum weighment and its date/time are printed only, and
            // neither send method in this class includes them.
            sb.Append(string.Format("Number of Weighments{0}{1}\r\n", ": ", Parameters[CMD_SC_NUMWEIGH]));
            sb.Append(string.Format("Maximum Weighment{0}{1}\r\n", ": ", Parameters[CMD_SC_MAX_WEIGHT]));
            sb.Append(string.Format("Date/Time of Weighment{0}{1}\r\n", ": ", Parameters[CMD_SC_MAX_DATE]));
            sb.Append("\r\n");

            return sb.ToString();
        }

        /// <summary>
        /// Builds a range display pattern by putting the division digit in the last significant
        /// place of the decimal point pattern. Examples: ("88.88888", "5") gives "88.88885",
        /// ("8888880", "2D") gives "8888820", and ("8888800", "5") gives "8888500". Neither
        /// argument may be null.
        /// </summary>
        public static string GetRangeFormatString(string decimalPoint, string division)
        {
            // TrimEnd removes every trailing uppercase 'D', but a lowercase 'd' stays in the
            // result.
            division = division.TrimEnd(new char[] { 'D' });
            // The "00" test must come first, because any pattern containing "00" also contains
            // "0". Both zero branches return a fixed seven-digit pattern whatever the input's own
            // length.
            if (decimalPoint.Contains("00"))
            {
                return "8888" + division + "00";
            }
            else if (decimalPoint.Contains("0"))
            {
                return "88888" + division + "0";
            }
            else
            {
                // Replaces the last character with the division. An empty decimalPoint makes
                // Substring throw ArgumentOutOfRangeException.
                return decimalPoint.Substring(0, decimalPoint.Length - 1) + division;
            }
        }

        /// <summary>
        /// Sends only the span weight, the zero, span and reference counts, and the four linear
        /// count and weight pairs. It returns false as soon as one send reports failure, and values
        /// sent before it are not undone here.
        /// </summary>
        public bool SendCalibrationDataToIndicator(IIndicatorComm indicatorComm, Func<String, bool> callbackFunc)
        {
            // Hashtable enumeration order is unrelated to insertion order, so these values reach
            // the device in no fixed sequence. Add throws on a duplicate key, so each command may
            // appear only once.
            Hashtable calVals = new Hashtable();
            calVals.Add(CMD_SC_WVAL, Parameters[CMD_SC_WVAL]);
            calVals.Add(CMD_SC_LC_CD, Parameters[CMD_SC_LC_CD]);
            calVals.Add(CMD_SC_LC_CW, Parameters[CMD_SC_LC_CW]);
            calVals.Add(CMD_SC_LC_CZ, Parameters[CMD_SC_LC_CZ]);
            calVals.Add(CMD_SC_WLIN_F1, Parameters[CMD_SC_WLIN_F1]);
            calVals.Add(CMD_SC_WLIN_F2, Parameters[CMD_SC_WLIN_F2]);
            calVals.Add(CMD_SC_WLIN_F3, Parameters[CMD_SC_WLIN_F3]);
            calVals.Add(CMD_SC_WLIN_F4, Parameters[CMD_SC_WLIN_F4]);
            calVals.Add(CMD_SC_WLIN_V1, Parameters[CMD_SC_WLIN_V1]);
            calVals.Add(CMD_SC_WLIN_V2, Parameters[CMD_SC_WLIN_V2]);
            calVals.Add(CMD_SC_WLIN_V3, Parameters[CMD_SC_WLIN_V3]);
            calVals.Add(CMD_SC_WLIN_V4, Parameters[CMD_SC_WLIN_V4]);

            foreach (DictionaryEntry cal in calVals)
            {
                // Hashtable holds entries as object, so the cast restores the command type. A
                // value of any other type throws InvalidCastException.
                if (!((SerialCommandBase)cal.Value).SendToIndicator(indicatorComm, callbackFunc))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Sends the regular settings and stops at the first failed send, returning false. Nothing
        /// here rolls back commands already sent. Calibration values and weighment statistics are
        /// left out, and SendCalibrationDataToIndicator handles calibration.
        /// </summary>
        protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, Func<String, bool> callbackFunc)
        {
            // The list order is the send order. A new setting that should reach the device must be
            // added here as well as to the print report.
            foreach (SerialCommandBase comm in new List<SerialCommandBase>(){
                    Parameters[ScaleData.CMD_SC_CAPACITY],
                    Parameters[ScaleData.CMD_SC_ZTRKBND],
                    Parameters[ScaleData.CMD_SC_ZRANGE],
                    Parameters[ScaleData.CMD_SC_MOTBAND],
                    Parameters[ScaleData.CMD_SC_SSTIME],
                    Parameters[ScaleData.CMD_SC_INITIALZERO],
                    Parameters[ScaleData.CMD_SC_OVERLOAD],
                    Parameters[ScaleData.CMD_SC_SENSE],
                    Parameters[ScaleData.CMD_SC_POWER_UP_MODE],
                    Parameters[ScaleData.CMD_SC_SMPRAT],
                    Parameters[ScaleData.CMD_SC_DAMPINGVALUE],
                    Parameters[ScaleData.CMD_SC_FILTERCHAIN],
                    Parameters[ScaleData.CMD_SC_ABSENSITIVITY],
                    Parameters[ScaleData.CMD_SC_ABTHRESHOLD],
                    Parameters[ScaleData.CMD_SC_DIGFLTR1],
                    Parameters[ScaleData.CMD_SC_DIGFLTR2],
                    Parameters[ScaleData.CMD_SC_DIGFLTR3],
                    Parameters[ScaleData.CMD_SC_DFSENS],
                    Parameters[ScaleData.CMD_SC_DFTHRH],
                    Parameters[ScaleData.CMD_SC_RATLTRAP],
                    Parameters[ScaleData.CMD_SC_PRI_FMT],
                    Parameters[ScaleData.CMD_SC_PRI_UNITS],
                    Parameters[ScaleData.CMD_SC_SEC_ENABLED],
                    Parameters[ScaleData.CMD_SC_SEC_FMT],
                    Parameters[ScaleData.CMD_SC_SEC_UNITS],
                    Parameters[ScaleData.CMD_SC_WMTTHRH],
                })
            {
                if (!comm.SendToIndicator(indicatorComm, callbackFunc))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Always true for this scale service.
        /// </summary>
        public bool ScaleSupportsCalibration
        {
            get
            {
                return true;
            }
        }
    }
}
