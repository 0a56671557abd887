/*
 * Holds the scale settings dataset that is bound to the 'Scales' Dataset element of an indicator's
 * XML document, and moves those settings to the indicator or into printed text. Each value lives
 * in the inherited Parameters collection under one of the SC.* keys, and each entry is a
 * SerialCommandBase that sends itself. Sending is split in two. The SendToIndicatorImpl override
 * sends the general settings. SendCalibrationDataToIndicator sends the count, weight and
 * linearization values on its own. GetPrintData reads both groups, plus the weighment statistics,
 * into one report. GetRangeFormatString builds display patterns from the DecimalPoints and
 * DisplayDivisions tables.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.Text;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev680.v1.Base;


namespace EVTADOR.Revolution.rev680.v1.Scale
{
    /// <summary>
    /// IChildPrint is implemented explicitly, so GetPrintData can only be reached through an
    /// IChildPrint reference and not through a ScaleData reference.
    /// </summary>
    public class ScaleData : IndicatorChildBase, IChildPrint
    {
        #region Instance Variables

        /// <summary>
        /// These strings are the keys into the inherited Parameters collection. The same key
        /// selects a value for sending, for printing and for the calibration table, so renaming one
        /// changes the lookup everywhere in this class.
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
        public const string CMD_SC_SEC_ENABLED = "SC.SEC.ENABLED";
        public const string CMD_SC_SEC_FMT = "SC.SEC.FMT";
        public const string CMD_SC_SEC_UNITS = "SC.SEC.UNITS";
        public const string CMD_SC_SEC_MULT = "SC.SEC.MULT";
        public const string CMD_SC_TER_ENABLED = "SC.TER.ENABLED";
        public const string CMD_SC_TER_FMT = "SC.TER.FMT";
        public const string CMD_SC_TER_UNITS = "SC.TER.UNITS";
        public const string CMD_SC_TER_CUNITS = "SC.TER.CUNITS";
        public const string CMD_SC_TER_WEIGHTSEP = "SC.TER.WEIGHTSEP";
        public const string CMD_SC_TER_MULT = "SC.TER.MULT";
        public const string CMD_SC_RANGE1 = "SC.RANGE1";
        public const string CMD_SC_RANGE1_FMT = "SC.RANGE1.FMT";
        public const string CMD_SC_RANGE2 = "SC.RANGE2";
        public const string CMD_SC_RANGE2_FMT = "SC.RANGE2.FMT";
        public const string CMD_SC_RANGE3 = "SC.RANGE3";
        public const string CMD_SC_RANGE3_FMT = "SC.RANGE3.FMT";
        public const string CMD_SC_MRMI_UNITS = "SC.MRMI.UNITS";
        public const string CMD_SC_MRMI_WEIGHTSEP = "SC.MRMI.WEIGHTSEP";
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
        public const string CMD_SC_PRI_DECPNT = "SC.PRI.DECPNT";
        public const string CMD_SC_PRI_DSPDIV = "SC.PRI.DSPDIV";
        public const string CMD_SC_SEC_DECPNT = "SC.SEC.DECPNT";
        public const string CMD_SC_SEC_DSPDIV = "SC.SEC.DSPDIV";
        public const string CMD_SC_TER_DECPNT = "SC.TER.DECPNT";
        public const string CMD_SC_TER_DSPDIV = "SC.TER.DSPDIV";

        public const int MAX_SCALE_COMPONENTS = 1;

        /// <summary>
        /// Decimal-point patterns, ordered from five decimal places down to two fixed trailing
        /// zeros. GetRangeFormatString checks a pattern for "00" or "0"; for any other pattern it
        /// replaces the last character.
        /// </summary>
        public static readonly string[] DecimalPoints ={ "88.88888",
                                                         "888.8888",
                                                         "8888.888",
                                                         "88888.88",
                                                         "888888.8",
                                                         "8888888",
                                                         "8888880",
                                                         "8888800" };

        /// <summary>
        /// Display division steps. GetRangeFormatString removes any trailing 'D' from a division
        /// before using it, so both "5" and "5D" give the same result.
        /// </summary>
        public static readonly string[] DisplayDivisions ={ "1", "2", "5" };

      
        #endregion
        #region Constructors/Destructors
        /// <summary>
        /// Selects the Dataset element whose type attribute is 'Scales' anywhere under
        /// Revolution/Indicator. The base constructor receives this path together with the
        /// document.
        /// </summary>
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='Scales']";
        public ScaleData(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, XPATH, indicator, 100, "#1")
        {
            // Runs after the base constructor has loaded the parameters, so a newly built dataset
            // starts out marked as unmodified.
            this.MarkAsNotDirty();
        }

        #region Indicator Implementation

        /// <summary>
        /// Send the values in this Data Set to the Indicator.
        /// </summary>
        /// <param name="IndicatorComm">IIndicatorComm object.</param>
        protected override bool SendToIndicatorImpl(IIndicatorComm IndicatorComm, Func<string, bool> callbackFunc)
        {
            // The order of this list is the order in which settings are sent. The calibration
            // values, range, tertiary and statistics keys are not in it; the calibration values go
            // through SendCalibrationDataToIndicator instead.
            foreach (SerialCommandBase command in new List<SerialCommandBase>()
                {
                    this.Parameters[ScaleData.CMD_SC_CAPACITY],
                    this.Parameters[ScaleData.CMD_SC_ZTRKBND],
                    this.Parameters[ScaleData.CMD_SC_ZRANGE],
                    this.Parameters[ScaleData.CMD_SC_MOTBAND],
                    this.Parameters[ScaleData.CMD_SC_SSTIME],
                    this.Parameters[ScaleData.CMD_SC_ACCUM],
                    this.Parameters[ScaleData.CMD_SC_INITIALZERO],
                    this.Parameters[ScaleData.CMD_SC_OVERLOAD],
                    this.Parameters[ScaleData.CMD_SC_TAREFN],
                    this.Parameters[ScaleData.CMD_SC_RTZGRAD],
                    this.Parameters[ScaleData.CMD_SC_SENSE],
                    this.Parameters[ScaleData.CMD_SC_POWER_UP_MODE],
                    this.Parameters[ScaleData.CMD_SC_SMPRAT],
                    this.Parameters[ScaleData.CMD_SC_DAMPINGVALUE],
                    this.Parameters[ScaleData.CMD_SC_FILTERCHAIN],
                    this.Parameters[ScaleData.CMD_SC_ABSENSITIVITY],
                    this.Parameters[ScaleData.CMD_SC_ABTHRESHOLD],
                    this.Parameters[ScaleData.CMD_SC_DIGFLTR1],
                    this.Parameters[ScaleData.CMD_SC_DIGFLTR2],
                    this.Parameters[ScaleData.CMD_SC_DIGFLTR3],
                    this.Parameters[ScaleData.CMD_SC_DFSENS],
                    this.Parameters[ScaleData.CMD_SC_DFTHRH],
                    this.Parameters[ScaleData.CMD_SC_RATLTRAP],
                    this.Parameters[ScaleData.CMD_SC_PRI_FMT],
                    this.Parameters[ScaleData.CMD_SC_PRI_UNITS],
                    this.Parameters[ScaleData.CMD_SC_SEC_ENABLED],
                    this.Parameters[ScaleData.CMD_SC_SEC_FMT],
                    this.Parameters[ScaleData.CMD_SC_SEC_UNITS],
                    this.Parameters[ScaleData.CMD_SC_WMTTHRH] })
            {
                // The first command that reports failure ends the send and returns false. Commands
                // later in the list are not sent, and commands already sent are not undone.
                if (!command.SendToIndicator(IndicatorComm, callbackFunc))
                    return false;
            }
            // Reached only after every one of the 29 listed commands has returned true.
            return true;
        }
        #endregion

        #endregion

        #region IChildPrint Members

        /// <summary>
        /// Builds one plain-text section: a header line, then one "Label: value" line per
        /// parameter, each ending in CRLF, then a blank line.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            // MaxPrintLength is only the starting capacity. StringBuilder grows past it if the
            // text is longer.
            StringBuilder sb = new StringBuilder(MaxPrintLength);

            // The header joins the controller's SectionToken with "Scale" and this dataset's
            // CommandSuffix.
            sb.Append(pc.SectionToken + "Scale " + this.CommandSuffix + "\r\n");
            sb.Append("Capacity: " + this.Parameters[ScaleData.CMD_SC_CAPACITY].ToString() + "\r\n");
            sb.Append("Zero Track Band: " + this.Parameters[ScaleData.CMD_SC_ZTRKBND].ToString() + "\r\n");
            sb.Append("Zero Range: " + this.Parameters[ScaleData.CMD_SC_ZRANGE].ToString() + "\r\n");
            sb.Append("Motion Band: " + this.Parameters[ScaleData.CMD_SC_MOTBAND].ToString() + "\r\n");
            sb.Append("Standstill Time: " + this.Parameters[ScaleData.CMD_SC_SSTIME].ToString() + "\r\n");
            sb.Append("Accumulator: " + this.Parameters[ScaleData.CMD_SC_ACCUM].ToString() + "\r\n");
            sb.Append("Initial Zero: " + this.Parameters[ScaleData.CMD_SC_INITIALZERO].ToString() + "\r\n");
            sb.Append("Overload: " + this.Parameters[ScaleData.CMD_SC_OVERLOAD].ToString() + "\r\n");
            sb.Append("Tare Function: " + this.Parameters[ScaleData.CMD_SC_TAREFN].ToString() + "\r\n");
            sb.Append("Return to Zero Graduation: " + this.Parameters[ScaleData.CMD_SC_RTZGRAD].ToString() + "\r\n");
            sb.Append("Load Cell Wiring: " + this.Parameters[ScaleData.CMD_SC_SENSE].ToString() + "\r\n");
            sb.Append("Powerup Mode: " + this.Parameters[ScaleData.CMD_SC_POWER_UP_MODE].ToString() + "\r\n");
            sb.Append("Sample Rate: " + this.Parameters[ScaleData.CMD_SC_SMPRAT].ToString() + "\r\n");
            sb.Append("Damping Time Constant: " + this.Parameters[ScaleData.CMD_SC_DAMPINGVALUE].ToString() + "\r\n");
            sb.Append("Digitial Filter Type: " + this.Parameters[ScaleData.CMD_SC_FILTERCHAIN].ToString() + "\r\n");
            sb.Append("Filter Sensitivity: " + this.Parameters[ScaleData.CMD_SC_ABSENSITIVITY].ToString() + "\r\n");
            sb.Append("Filter Threshold: " + this.Parameters[ScaleData.CMD_SC_ABTHRESHOLD].ToString() + "\r\n");
            sb.Append("Stage 1 Filter: " + this.Parameters[ScaleData.CMD_SC_DIGFLTR1].ToString() + "\r\n");
            sb.Append("Stage 2 Filter: " + this.Parameters[ScaleData.CMD_SC_DIGFLTR2].ToString() + "\r\n");
            sb.Append("Stage 3 Filter: " + this.Parameters[ScaleData.CMD_SC_DIGFLTR3].ToString() + "\r\n");
            sb.Append("Digital Filter Sensitivity: " + this.Parameters[ScaleData.CMD_SC_DFSENS].ToString() + "\r\n");
            sb.Append("Digital Filter Threshold: " + this.Parameters[ScaleData.CMD_SC_DFTHRH].ToString() + "\r\n");
            sb.Append("Enable Rattletrap: " + this.Parameters[ScaleData.CMD_SC_RATLTRAP].ToString() + "\r\n");
            sb.Append("Primary Format: " + this.Parameters[ScaleData.CMD_SC_PRI_FMT].ToString() + "\r\n");
            sb.Append("Primary Units: " + this.Parameters[ScaleData.CMD_SC_PRI_UNITS].ToString() + "\r\n");
            sb.Append("Secondary Units Enabled: " + this.Parameters[ScaleData.CMD_SC_SEC_ENABLED].ToString() + "\r\n");
            sb.Append("Secondary Format: " + this.Parameters[ScaleData.CMD_SC_SEC_FMT].ToString() + "\r\n");
            sb.Append("Secondary Units: " + this.Parameters[ScaleData.CMD_SC_SEC_UNITS].ToString() + "\r\n");
            // From here on the report includes values that SendToIndicatorImpl does not send: the
            // calibration counts and linearization points.
            sb.Append("Zero Counts: " + this.Parameters[ScaleData.CMD_SC_LC_CD].ToString() + "\r\n");
            sb.Append("Span Counts: " + this.Parameters[ScaleData.CMD_SC_LC_CW].ToString() + "\r\n");
            sb.Append("Weight Value: " + this.Parameters[ScaleData.CMD_SC_WVAL].ToString() + "\r\n");
            sb.Append("Reference Zero: " + this.Parameters[ScaleData.CMD_SC_LC_CZ].ToString() + "\r\n");
            sb.Append("Linear Counts 1: " + this.Parameters[ScaleData.CMD_SC_WLIN_F1].ToString() + "\r\n");
            sb.Append("Linear Counts 2: " + this.Parameters[ScaleData.CMD_SC_WLIN_F2].ToString() + "\r\n");
            sb.Append("Linear Counts 3: " + this.Parameters[ScaleData.CMD_SC_WLIN_F3].ToString() + "\r\n");
            sb.Append("Linear Counts 4: " + this.Parameters[ScaleData.CMD_SC_WLIN_F4].ToString() + "\r\n");
            sb.Append("Linear Weight 1: " + this.Parameters[ScaleData.CMD_SC_WLIN_V1].ToString() + "\r\n");
            sb.Append("Linear Weight 2: " + this.Parameters[ScaleData.CMD_SC_WLIN_V2].ToString() + "\r\n");
            sb.Append("Linear Weight 3: " + this.Parameters[ScaleData.CMD_SC_WLIN_V3].ToString() + "\r\n");
            sb.Append("Linear Weight 4: " + this.Parameters[ScaleData.CMD_SC_WLIN_V4].ToString() + "\r\n");
            sb.Append("Weighment Threshold: " + this.Parameters[ScaleData.CMD_SC_WMTTHRH].ToString() + "\r\n");
            // The weighment count, maximum weight and its date are printed as stored and are never
            // sent by either send method here.
            sb.Append("Number of Weighments: " + this.Parameters[ScaleData.CMD_SC_NUMWEIGH].ToString() + "\r\n");
            sb.Append("Maximum Weighment: " + this.Parameters[ScaleData.CMD_SC_MAX_WEIGHT].ToString() + "\r\n");
            sb.Append("Date/Time of Weighment: " + this.Parameters[ScaleData.CMD_SC_MAX_DATE].ToString() + "\r\n");
            // The trailing blank line separates this section from whatever the print controller
            // appends next.
            sb.Append("\r\n");

            return sb.ToString();
        }




        #endregion

        /// <summary>
        /// Sends the twelve calibration and linearization parameters. Like SendToIndicatorImpl, it
        /// returns false at the first command that fails.
        /// </summary>
        public bool SendCalibrationDataToIndicator(IIndicatorComm IndicatorComm, Func<string,bool> callbackFunc)
        {
            // Hashtable enumeration follows hash buckets, not insertion order, so the commands are
            // not sent in the order they are added below. Add throws on a duplicate key, and the
            // twelve keys here are distinct.
            Hashtable commands = new Hashtable();
            commands.Add(ScaleData.CMD_SC_WVAL, this.Parameters[ScaleData.CMD_SC_WVAL]);
            commands.Add(ScaleData.CMD_SC_LC_CD, this.Parameters[ScaleData.CMD_SC_LC_CD]);
            commands.Add(ScaleData.CMD_SC_LC_CW, this.Parameters[ScaleData.CMD_SC_LC_CW]);
            commands.Add(ScaleData.CMD_SC_LC_CZ, this.Parameters[ScaleData.CMD_SC_LC_CZ]);
            commands.Add(ScaleData.CMD_SC_WLIN_F1, this.Parameters[ScaleData.CMD_SC_WLIN_F1]);
            commands.Add(ScaleData.CMD_SC_WLIN_F2, this.Parameters[ScaleData.CMD_SC_WLIN_F2]);
            commands.Add(ScaleData.CMD_SC_WLIN_F3, this.Parameters[ScaleData.CMD_SC_WLIN_F3]);
            commands.Add(ScaleData.CMD_SC_WLIN_F4, this.Parameters[ScaleData.CMD_SC_WLIN_F4]);
            commands.Add(ScaleData.CMD_SC_WLIN_V1, this.Parameters[ScaleData.CMD_SC_WLIN_V1]);
            commands.Add(ScaleData.CMD_SC_WLIN_V2, this.Parameters[ScaleData.CMD_SC_WLIN_V2]);
            commands.Add(ScaleData.CMD_SC_WLIN_V3, this.Parameters[ScaleData.CMD_SC_WLIN_V3]);
            commands.Add(ScaleData.CMD_SC_WLIN_V4, this.Parameters[ScaleData.CMD_SC_WLIN_V4]);
            foreach (DictionaryEntry entry in commands)
            {
                // Every value stored above is a SerialCommandBase, so this cast holds for each
                // entry.
                SerialCommandBase command = (SerialCommandBase)entry.Value;
                if (!command.SendToIndicator(IndicatorComm, callbackFunc))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Always returns true for this scale type.
        /// </summary>
        public bool ScaleSupportsCalibration
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Combines a decimal-point pattern with a display division, dropping any trailing 'D' from
        /// the division first. Patterns with fixed zeros keep those zeros after the division digit.
        /// Otherwise the division replaces the last character of the pattern.
        /// </summary>
        public static string GetRangeFormatString(string decimalPoint, string division)
        {
            //cut off D at the end of display division
            division = division.TrimEnd(new char[] { 'D' });
            // "00" is tested first because every pattern containing "00" also contains "0", and
            // the order matters for the result.
            if (decimalPoint.Contains("00"))
            {
                // For example, "8888800" with "5D" gives "8888500".
                return "8888" + division + "00";
            }
            else if (decimalPoint.Contains("0"))
            {
                // For example, "8888880" with "2" gives "8888820".
                return "88888" + division + "0";
            }
            else
            {
                // For example, "888.8888" with "5" gives "888.888" plus "5", which is "888.8885".
                // An empty decimalPoint makes Substring throw ArgumentOutOfRangeException.
                return decimalPoint.Substring(0, decimalPoint.Length -1) + division;
            }
        }
    }
}
