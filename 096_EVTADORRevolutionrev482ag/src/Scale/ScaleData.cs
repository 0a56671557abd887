/*
 * Holds one scale's settings as serial command objects in Parameters, keyed by the SC.* command
 * strings below, and bound to the Scales dataset of the XML document. Ordinary download sends
 * every parameter except the three calibration values (WVAL, LC.CW, LC.CD). Those three go to the
 * indicator only when SendCalibrationDataToIndicator is called. The print method writes a fixed,
 * labelled list of parameters, including the calibration values.
 */
namespace EVTADOR.Revolution.rev482ag.Scale
{
    using System;
    using System.Collections;
    using System.Text;
    using System.Xml;
    using EVTADOR.Revolution.rev482ag.Base;
    using EVTADOR.Revolution.Interfaces;

    public class ScaleData : IndicatorChildBase, IChildPrint
    {
        #region Command Constants

        /// <summary>
        /// Each constant is both a command name and the key used to look up the matching entry in
        /// Parameters within this class.
        /// </summary>
        public const string CMD_SC_AFSENS = "SC.AFILTER.SENSITIVITY";
        public const string CMD_SC_AFTHRH = "SC.AFILTER.THRESHOLD";
        public const string CMD_SC_RFSENS = "SC.RFILTER.SENSITIVITY";
        public const string CMD_SC_RFTHRH = "SC.RFILTER.THRESHOLD";
        public const string CMD_SC_STAGE1 = "SC.RFILTER.STAGE1";
        public const string CMD_SC_STAGE2 = "SC.RFILTER.STAGE2";
        public const string CMD_SC_STAGE3 = "SC.RFILTER.STAGE3";
        public const string CMD_SC_DIGFIL = "SC.DIGFIL";
        public const string CMD_SC_DSPRAT = "SC.DSPRAT";
        public const string CMD_SC_GRADS = "SC.GRADS";
        public const string CMD_SC_INIZR = "SC.INIZR";
        public const string CMD_SC_LC_CW = "SC.LC.CW";
        public const string CMD_SC_LC_CD = "SC.LC.CD";
        public const string CMD_SC_MOTBAND = "SC.MOTBAND";
        public const string CMD_SC_OVRLOAD = "SC.OVRLOAD";
        public const string CMD_SC_PRI_DECPNT = "SC.PRI.DECPNT";
        public const string CMD_SC_PRI_DSPDIV = "SC.PRI.DSPDIV";
        public const string CMD_SC_PRI_UNITS = "SC.PRI.UNITS";
        public const string CMD_SC_SEC_DECPNT = "SC.SEC.DECPNT";
        public const string CMD_SC_SEC_DSPDIV = "SC.SEC.DSPDIV";
        public const string CMD_SC_SEC_UNITS = "SC.SEC.UNITS";
        public const string CMD_SC_SMPRAT = "SC.SMPRAT";
        public const string CMD_SC_WVAL = "SC.WVAL";
        public const string CMD_SC_ZRANGE = "SC.ZRANGE";
        public const string CMD_SC_ZTRKBND = "SC.ZTRKBND";
        public const string CMD_SC_DSPMOD = "SC.DSPMOD";
        public const string CMD_SC_WGDELTA = "SC.WGDELTA";
        public const string CMD_SC_SPTIME = "SC.SPTIME";
        public const string CMD_SC_HDELTA = "SC.HDELTA";
        public const string CMD_SC_HDTHRS = "SC.HDTHRS";
        
        #endregion

        public const int MAX_SCALE_COMPONENTS = 1;

        /// <summary>
        /// Selects the Dataset element whose type attribute is Scales under Revolution/Indicator,
        /// wherever that path occurs in the document. Both constructors pass it to the base.
        /// </summary>
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='Scales']";

        #region Public Instance Methods

        /// <summary>
        /// Hands another ScaleData to the base constructor, together with the same XPath, indicator
        /// and suffix.
        /// </summary>
        public ScaleData(XmlDocument xmlDoc, Indicator indicator, string commandSuffix, ScaleData scaleData)
            : base(xmlDoc, XPATH, scaleData, indicator, commandSuffix)
        {
        }

        /// <summary>
        /// ScaleDataCollection.CreateChildren uses this form with an empty suffix for its only
        /// scale.
        /// </summary>
        public ScaleData(XmlDocument xmlDoc, Indicator indicator, string commandSuffix)
            : base(xmlDoc, XPATH, indicator, 100, commandSuffix)
        {
        }

        #endregion

        #region IChildPrint Members

        /// <summary>
        /// Builds one header line from the controller's section token plus "Scale " and the suffix.
        /// It then adds one "Label: value" line per parameter, each ending in CRLF, and closes with
        /// a blank line that separates this block from following sections.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            // MaxPrintLength is only the initial capacity; the builder grows if the text is
            // longer.
            StringBuilder sb = new StringBuilder(MaxPrintLength);
            sb.Append(pc.SectionToken + "Scale " + CommandSuffix + "\r\n");
            sb.Append("Graduations: " + this.Parameters[CMD_SC_GRADS].ToString() + "\r\n");
            sb.Append("Zero Track Band: " + this.Parameters[CMD_SC_ZTRKBND].ToString() + "\r\n");
            sb.Append("Zero Range: " + this.Parameters[CMD_SC_ZRANGE].ToString() + "\r\n");
            sb.Append("Initial Zero: " + this.Parameters[CMD_SC_INIZR].ToString() + "\r\n");
            sb.Append("Motion Band: " + this.Parameters[CMD_SC_MOTBAND].ToString() + "\r\n");
            sb.Append("Overload: " + this.Parameters[CMD_SC_OVRLOAD].ToString() + "\r\n");
            sb.Append("Sample Rate: " + this.Parameters[CMD_SC_SMPRAT].ToString() + "\r\n");
            sb.Append("Display Rate: " + this.Parameters[CMD_SC_DSPRAT].ToString() + "\r\n");
            sb.Append("Digital Filter: " + this.Parameters[CMD_SC_DIGFIL].ToString() + "\r\n");
            sb.Append("Digital Filter Sensitivity: " + this.Parameters[CMD_SC_AFSENS].ToString() + "\r\n");
            sb.Append("Digital Filter Threshold: " + this.Parameters[CMD_SC_AFTHRH].ToString() + "\r\n");
            sb.Append("Rolling Filter Sensitivity: " + this.Parameters[CMD_SC_RFSENS].ToString() + "\r\n");
            sb.Append("Rolling Filter Threshold: " + this.Parameters[CMD_SC_RFTHRH].ToString() + "\r\n");
            sb.Append("Rolling Filter Stage 1: " + this.Parameters[CMD_SC_STAGE1].ToString() + "\r\n");
            sb.Append("Rolling Filter Stage 2: " + this.Parameters[CMD_SC_STAGE2].ToString() + "\r\n");
            sb.Append("Rolling Filter Stage 3: " + this.Parameters[CMD_SC_STAGE3].ToString() + "\r\n");
            sb.Append("Primary Decimal Point: " + this.Parameters[CMD_SC_PRI_DECPNT].ToString() + "\r\n");
            sb.Append("Primary Display Divisions: " + this.Parameters[CMD_SC_PRI_DSPDIV].ToString() + "\r\n");
            sb.Append("Primary Units: " + this.Parameters[CMD_SC_PRI_UNITS].ToString() + "\r\n");
            sb.Append("Secondary Decimal Point: " + this.Parameters[CMD_SC_SEC_DECPNT].ToString() + "\r\n");
            sb.Append("Secondary Display Divisions: " + this.Parameters[CMD_SC_SEC_DSPDIV].ToString() + "\r\n");
            sb.Append("Secondary Units: " + this.Parameters[CMD_SC_SEC_UNITS].ToString() + "\r\n");
            sb.Append("Weight Value: " + this.Parameters[CMD_SC_WVAL].ToString() + "\r\n");
            // The label "Span Counts" shows LC.CW and "Reference Zero" shows LC.CD. Both are
            // printed even though SendToIndicatorImpl never sends them.
            sb.Append("Span Counts: " + this.Parameters[CMD_SC_LC_CW].ToString() + "\r\n");
            sb.Append("Reference Zero: " + this.Parameters[CMD_SC_LC_CD].ToString() + "\r\n");
            sb.Append("\r\n");
            return sb.ToString();
        }

        #endregion

        #region Overloaded Methods

        /// <summary>
        /// Sends parameters in the order Parameters enumerates them and stops at the first send
        /// that fails, returning false. Commands sent before that failure have already reached the
        /// indicator and are not undone. An empty Parameters returns true.
        /// </summary>
        protected override bool SendToIndicatorImpl(IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc)
        {
            foreach (DictionaryEntry de in this.Parameters)
            {
                string key = de.Key.ToString();
                // The calibration keys are skipped here, so a normal configuration download never
                // sends weight value or load-cell counts. Removing this check would send them with
                // every download.
                if (key == CMD_SC_WVAL ||
                    key == CMD_SC_LC_CW ||
                    key == CMD_SC_LC_CD)
                {
                    continue;
                }

                // Every non-calibration value must be a SerialCommandBase, or this cast throws
                // InvalidCastException.
                SerialCommandBase con = (SerialCommandBase)de.Value;
                if (!con.SendToIndicator(IndicatorComm, callbackFunc))
                {
                    return false;
                }
            }

            return true;
        }
        #endregion

        #region Misc Public Methods

        /// <summary>
        /// Copies the three calibration entries into a temporary Hashtable and sends them, stopping
        /// at the first failure. A Hashtable does not keep insertion order, so the three commands
        /// may go out in any order, not necessarily WVAL, CW, CD. The keys are distinct constants,
        /// so Add cannot throw for a duplicate key.
        /// </summary>
        public bool SendCalibrationDataToIndicator(IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc)
        {
            Hashtable calibrationData = new Hashtable();
            calibrationData.Add(CMD_SC_WVAL, Parameters[CMD_SC_WVAL]);
            calibrationData.Add(CMD_SC_LC_CW, Parameters[CMD_SC_LC_CW]);
            calibrationData.Add(CMD_SC_LC_CD, Parameters[CMD_SC_LC_CD]);

            foreach (DictionaryEntry de in calibrationData)
            {
                if (!((SerialCommandBase)de.Value).SendToIndicator(IndicatorComm, callbackFunc))
                {
                    return false;
                }
            }
            return true;
        }

        #endregion
    }
}
