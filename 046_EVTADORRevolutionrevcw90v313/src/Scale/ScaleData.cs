/*
 * Holds one indicator's scale settings and lists the command names that key each setting in
 * Parameters. The constructor passes the XML document and the Scales dataset XPath to the base
 * class, then clears the dirty state. GetPrintData turns a fixed set of parameters into a text
 * section for printing. SendCalibrationDataToIndicator sends only the fourteen calibration
 * parameters and stops at the first failed send, while SendToIndicatorImpl adds nothing to the
 * base send.
 */
using System;
using System.Xml;
using System.Collections;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.revcw90.v313.Base;

namespace EVTADOR.Revolution.revcw90.v313.Scale
{
    public class ScaleData : IndicatorChildBase, IChildPrint
    {
        /// <summary>
        /// Selects the Dataset element with type Scales under Revolution/Indicator anywhere in the
        /// document; the base constructor receives it as the node to read the scale parameters
        /// from.
        /// </summary>
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='Scales']";
        public const int MAX_SCALE_COMPONENTS = 1;

        /// <summary>
        /// Passed to the base constructor as its fourth argument, next to the XPath.
        /// </summary>
        private const int MAX_SCALES_SIZE = 100;
        /// <summary>
        /// GetPrintData and SendCalibrationDataToIndicator look up Parameters by these strings, so
        /// changing a value changes which parameter they reach.
        /// </summary>
        public const string CMD_SC_ALIAS         = "SC.ALIAS";
        public const string CMD_SC_GRADS         = "SC.GRADS";
        public const string CMD_SC_SPLIT         = "SC.SPLIT";
        public const string CMD_SC_ZTRKBND       = "SC.ZTRKBND";
        public const string CMD_SC_ZRANGE        = "SC.ZRANGE";
        public const string CMD_SC_MOTBAND       = "SC.MOTBAND";
        public const string CMD_SC_SSTIME        = "SC.SSTIME";
        public const string CMD_SC_OVRLOAD       = "SC.OVRLOAD";
        public const string CMD_SC_DIGFLTR1      = "SC.DIGFLTR1";
        public const string CMD_SC_DIGFLTR2      = "SC.DIGFLTR2";
        public const string CMD_SC_DIGFLTR3      = "SC.DIGFLTR3";
        public const string CMD_SC_DFSENS        = "SC.DFSENS";
        public const string CMD_SC_DFTHRH        = "SC.DFTHRH";
        public const string CMD_SC_SMPRAT        = "SC.SMPRAT";
        public const string CMD_SC_PWRUPMD       = "SC.PWRUPMD";
        public const string CMD_SC_TAREFN        = "SC.TAREFN";

        //dependent on scale.
        public const string CMD_SC_PRI_DECPNT    = "SC.PRI.DECPNT";
        public const string CMD_SC_PRI_DSPDIV    = "SC.PRI.DSPDIV";
        public const string CMD_SC_PRI_UNITS     = "SC.PRI.UNITS";
        
        public const string CMD_SC_ACCUM        = "SC.ACCUM";
        public const string CMD_SC_VISIBLE       = "SC.VISIBLE";

        //calibration commands
        public const string CMD_SC_WVAL  = "SC.WVAL";
        /// <summary>
        /// F1 to F5 are printed as Linear Counts and V1 to V5 as Linear Weight, so each F and V
        /// with the same number make one report pair; all ten are in the calibration send.
        /// </summary>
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
        public const string CMD_SC_LC_CD  = "SC.LC.CD"; //Zero count
        public const string CMD_SC_LC_CW = "SC.LC.CW"; //Span count
        public const string CMD_SC_LC_CZ  = "SC.LC.CZ"; //Reference zero 

        public const string CMD_SC_SEC_UNITS     = "SC.SEC"; //Secondary units
        public const string CMD_SC_TER_UNITS     = "SC.TER"; //Tertiary units
        public const string CMD_SC_THRESHOLD     = "SC.THRESH"; //Threshold
        
        /// <summary>
        /// MarkAsNotDirty runs after the base constructor, so a newly built instance starts with no
        /// pending changes.
        /// </summary>
        public ScaleData(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, XPATH, indicator, MAX_SCALES_SIZE)
        {
            MarkAsNotDirty();
        }      

        /// <summary>
        /// Forwards both arguments unchanged and returns the base result; the calibration subset
        /// has its own send path in SendCalibrationDataToIndicator.
        /// </summary>
        protected override bool SendToIndicatorImpl(IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc)
        {
            return base.SendToIndicatorImpl(IndicatorComm, callbackFunc);
        }


        #region IChildPrint Members

        string IChildPrint.GetPrintData(IPrintController pc)
        {
            // MaxPrintLength only sets the starting capacity; the builder grows if the text is
            // longer.
            System.Text.StringBuilder sb = new System.Text.StringBuilder(MaxPrintLength);
            // The section opens with the controller's SectionToken, then the scale's
            // CommandSuffix, and each line below ends in CRLF.
            sb.Append(pc.SectionToken + "Scale " + CommandSuffix + "\r\n");
            sb.Append("Graduations: " + Parameters[CMD_SC_GRADS].ToString() + "\r\n");
            sb.Append("Zero Track Band: " + Parameters[CMD_SC_ZTRKBND].ToString() + "\r\n");
            sb.Append("Zero Range: " + Parameters[CMD_SC_ZRANGE].ToString() + "\r\n");
            sb.Append("Motion Band: " + Parameters[CMD_SC_MOTBAND].ToString() + "\r\n");
            sb.Append("Standstill Time: " + Parameters[CMD_SC_SSTIME].ToString() + "\r\n");
            sb.Append("Overload: " + Parameters[CMD_SC_OVRLOAD].ToString() + "\r\n");
            sb.Append("Tare Function: " + Parameters[CMD_SC_TAREFN].ToString() + "\r\n");
            sb.Append("Powerup Mode: " + Parameters[CMD_SC_PWRUPMD].ToString() + "\r\n");
            sb.Append("Threshold: " + Parameters[CMD_SC_THRESHOLD].ToString() + "\r\n");
            // Only the first of the three digital filter parameters appears in the report; ALIAS,
            // SPLIT and VISIBLE are not printed either.
            sb.Append("Digital Filter: " + Parameters[CMD_SC_DIGFLTR1].ToString() + "\r\n");
            sb.Append("Digital Filter Sensitivity: " + Parameters[CMD_SC_DFSENS].ToString() + "\r\n");
            sb.Append("Digital Filter Threshold: " + Parameters[CMD_SC_DFTHRH].ToString() + "\r\n");
            sb.Append("Sample Rate: " + Parameters[CMD_SC_SMPRAT].ToString() + "\r\n");
            sb.Append("Primary Decimal Point: " + Parameters[CMD_SC_PRI_DECPNT].ToString() + "\r\n");
            sb.Append("Primary Display Divisions: " + Parameters[CMD_SC_PRI_DSPDIV].ToString() + "\r\n");
            sb.Append("Primary Units: " + Parameters[CMD_SC_PRI_UNITS].ToString() + "\r\n");
            sb.Append("Secondary Units: " + Parameters[CMD_SC_SEC_UNITS].ToString() + "\r\n");
            sb.Append("Tertiary Units: " + Parameters[CMD_SC_TER_UNITS].ToString() + "\r\n");
            sb.Append("Accumulator: " + Parameters[CMD_SC_ACCUM].ToString() + "\r\n");
            sb.Append("Zero Counts: " + Parameters[CMD_SC_LC_CD].ToString() + "\r\n");
            sb.Append("Weight Value: " + Parameters[CMD_SC_WVAL].ToString() + "\r\n");
            sb.Append("Span Counts: " + Parameters[CMD_SC_LC_CW].ToString() + "\r\n");
            sb.Append("Reference Zero: " + Parameters[CMD_SC_LC_CZ].ToString() + "\r\n");
            sb.Append("Linear Counts 1: " + Parameters[CMD_SC_WLIN_F1].ToString() + "\r\n");
            sb.Append("Linear Counts 2: " + Parameters[CMD_SC_WLIN_F2].ToString() + "\r\n");
            sb.Append("Linear Counts 3: " + Parameters[CMD_SC_WLIN_F3].ToString() + "\r\n");
            sb.Append("Linear Counts 4: " + Parameters[CMD_SC_WLIN_F4].ToString() + "\r\n");
            sb.Append("Linear Counts 5: " + Parameters[CMD_SC_WLIN_F5].ToString() + "\r\n");
            sb.Append("Linear Weight 1: " + Parameters[CMD_SC_WLIN_V1].ToString() + "\r\n");
            sb.Append("Linear Weight 2: " + Parameters[CMD_SC_WLIN_V2].ToString() + "\r\n");
            sb.Append("Linear Weight 3: " + Parameters[CMD_SC_WLIN_V3].ToString() + "\r\n");
            sb.Append("Linear Weight 4: " + Parameters[CMD_SC_WLIN_V4].ToString() + "\r\n");
            sb.Append("Linear Weight 5: " + Parameters[CMD_SC_WLIN_V5].ToString() + "\r\n");
            // A trailing blank line ends this scale's section of the printout.
            sb.Append("\r\n");
            return sb.ToString();
        }

        #endregion

        /// <summary>
        /// Builds a Hashtable of the calibration parameters keyed by command name and sends each
        /// entry in turn. It returns false as soon as one send fails, and true only when every
        /// entry succeeds. A Hashtable does not keep insertion order, so the send order need not
        /// follow the order in the initializer. Entries sent before a failure are not undone.
        /// </summary>
        public bool SendCalibrationDataToIndicator(IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc)
        {
            IDictionaryEnumerator cmds = new Hashtable() {
                { CMD_SC_WVAL, Parameters[CMD_SC_WVAL]},
                { CMD_SC_LC_CD, Parameters[CMD_SC_LC_CD]},
                { CMD_SC_LC_CW, Parameters[CMD_SC_LC_CW]},
                { CMD_SC_LC_CZ, Parameters[CMD_SC_LC_CZ]},
                { CMD_SC_WLIN_F1, Parameters[CMD_SC_WLIN_F1]},
                { CMD_SC_WLIN_F2, Parameters[CMD_SC_WLIN_F2]},
                { CMD_SC_WLIN_F3, Parameters[CMD_SC_WLIN_F3]},
                { CMD_SC_WLIN_F4, Parameters[CMD_SC_WLIN_F4]},
                { CMD_SC_WLIN_F5, Parameters[CMD_SC_WLIN_F5]},
                { CMD_SC_WLIN_V1, Parameters[CMD_SC_WLIN_V1]},
                { CMD_SC_WLIN_V2, Parameters[CMD_SC_WLIN_V2]},
                { CMD_SC_WLIN_V3, Parameters[CMD_SC_WLIN_V3]},
                { CMD_SC_WLIN_V4, Parameters[CMD_SC_WLIN_V4]},
                { CMD_SC_WLIN_V5, Parameters[CMD_SC_WLIN_V5]}
            }.GetEnumerator();

            // Each MoveNext yields a DictionaryEntry whose Value is the parameter object stored
            // above.
            while (cmds.MoveNext())
            {
                // Each parameter must be a SerialCommandBase for this cast to succeed, and the
                // parameter sends itself. A false result ends the whole method at once, so any
                // entries still left are skipped.
                if (!(((SerialCommandBase)((DictionaryEntry)cmds.Current).Value).SendToIndicator(IndicatorComm, callbackFunc)))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true for every ScaleData instance, whatever its parameter values.
        /// </summary>
        public bool ScaleSupportsCalibration {
            get {
                return true;
            }
        }
    }
}
