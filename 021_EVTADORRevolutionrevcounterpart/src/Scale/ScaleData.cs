/*
 * Holds one scale's settings as serial commands looked up by the SC.* names below, with the base
 * class given the Scales dataset path and a command suffix such as "#1". Reading from the
 * indicator is left to the base class. Sending takes two paths: SendToIndicatorImpl sends the
 * general settings in a fixed order, and SendCalibrationDataToIndicator sends the zero, span and
 * linearisation values separately. GetPrintData turns the same parameters into a text block and
 * leaves out the calibration lines for scale "#3". Both constructors clear the dirty state last,
 * so a newly built scale starts out unchanged.
 */
using System;
using System.Collections;
using System.Xml;
using System.Text;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.revcounterpart.Base;

namespace EVTADOR.Revolution.revcounterpart.Scale
{
    /// <summary>
    /// Holds the data for a single axis scale
    /// </summary>
    public class ScaleData : IndicatorChildBase, IChildPrint
    {
        // The parent node for the scale information
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='Scales']";

        // The maximum number of scale components (#1, #2, or #3)
        public const int MAX_SCALE_COMPONENTS = 3;

        // The name of the command that sends the commands to the scale components
        public const string CMD_SC_GRADS = "SC.GRADS";
        /// <summary>
        /// Each of these strings is used as the key into Parameters, so a parameter can only be
        /// found under this exact text.
        /// </summary>
        public const string CMD_SC_ZTRKBND = "SC.ZTRKBND";
        public const string CMD_SC_ZRANGE = "SC.ZRANGE";
        public const string CMD_SC_MOTBAND = "SC.MOTBAND";
        public const string CMD_SC_SSTIME = "SC.SSTIME";
        public const string CMD_SC_OVRLOAD = "SC.OVRLOAD";
        public const string CMD_SC_DIGFLTR1 = "SC.DIGFLTR1";
        public const string CMD_SC_DIGFLTR2 = "SC.DIGFLTR2";
        public const string CMD_SC_DIGFLTR3 = "SC.DIGFLTR3";
        public const string CMD_SC_DFSENS = "SC.DFSENS";
        public const string CMD_SC_DFTHRH = "SC.DFTHRH";
        public const string CMD_SC_SMPRAT = "SC.SMPRAT";
        public const string CMD_SC_PWRUPMD = "SC.PWRUPMD";
        public const string CMD_SC_TAREFN = "SC.TAREFN";
        public const string CMD_SC_PRI_DECPNT = "SC.PRI.DECPNT";
        public const string CMD_SC_PRI_DSPDIV = "SC.PRI.DSPDIV";
        public const string CMD_SC_PRI_UNITS = "SC.PRI.UNITS";
        /// <summary>
        /// The secondary and tertiary unit keys are the bare "SC.SEC" and "SC.TER", with no
        /// ".UNITS" part, unlike the primary one.
        /// </summary>
        public const string CMD_SC_SEC_UNITS = "SC.SEC";
        public const string CMD_SC_TER_UNITS = "SC.TER";
        public const string CMD_SC_ACCUM = "SC.ACCUM";
        public const string CMD_SC_WVAL = "SC.WVAL";
        /// <summary>
        /// The F1 to F5 values are printed as linear counts and V1 to V5 as linear weights, paired
        /// index for index. Neither set, nor the LC values, is part of the general send; they go
        /// only through SendCalibrationDataToIndicator.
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
        public const string CMD_SC_LC_CD = "SC.LC.CD";
        public const string CMD_SC_LC_CW = "SC.LC.CW";
        public const string CMD_SC_LC_CZ = "SC.LC.CZ";

        #region Constructors

        /// <summary>
        /// Builds the first scale straight from the XML document, passing the path, the indicator
        /// and the suffix to the base class.
        /// </summary>
        public ScaleData(XmlDocument xmlDoc, Indicator indicator, string commandSuffix) :
            base(xmlDoc, ScaleData.XPATH, indicator, 100, commandSuffix)
        {
            // Runs after the base constructor has filled the parameters, so that only later edits
            // make IsDirty true.
            this.MarkAsNotDirty();
        }

        /// <summary>
        /// Builds a further scale by handing an existing ScaleData to the base constructor. The
        /// collection uses this for scales "#2" and "#3", passing scale "#1".
        /// </summary>
        public ScaleData(XmlDocument xmlDoc, Indicator indicator, string commandSuffix, ScaleData scaleData) :
            base(xmlDoc, ScaleData.XPATH, scaleData, indicator, commandSuffix)
        {
            this.MarkAsNotDirty();
        }

        #endregion

        #region Implementation of IndicatorChildBase

        /// <summary>
        /// Gets the scale info via the base proc.
        /// </summary>
        /// <param name="IndicatorComm"></param>
        /// <returns></returns>
        protected override bool GetFromIndicatorImpl(IIndicatorComm IndicatorComm, bool ignoreUploadErrors)
        {
            // Gives the base result unchanged: false when the base upload fails, true otherwise.
            // No scale-specific reading is added here.
            if (!base.GetFromIndicatorImpl(IndicatorComm, ignoreUploadErrors))
                return false;

            return true;
        }

        /// <summary>
        /// Sends the scale parameters to the indicator
        /// </summary>
        /// <param name="IndicatorComm"></param>
        /// <returns></returns>
        protected override bool SendToIndicatorImpl(IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc)
        {
            // Send the scale parameters to the indicator
            foreach (SerialCommandBase com in new System.Collections.ArrayList()
            {
                this.Parameters[CMD_SC_GRADS],
                this.Parameters[CMD_SC_ZRANGE],
                this.Parameters[CMD_SC_MOTBAND],
                this.Parameters[CMD_SC_SSTIME],
                this.Parameters[CMD_SC_OVRLOAD],
                this.Parameters[CMD_SC_TAREFN],
                this.Parameters[CMD_SC_ACCUM],
                this.Parameters[CMD_SC_ZTRKBND],
                this.Parameters[CMD_SC_DIGFLTR1],
                this.Parameters[CMD_SC_DIGFLTR2],
                this.Parameters[CMD_SC_DIGFLTR3],
                this.Parameters[CMD_SC_DFSENS],
                this.Parameters[CMD_SC_DFTHRH],
                this.Parameters[CMD_SC_SMPRAT],
                this.Parameters[CMD_SC_PWRUPMD],
                this.Parameters[CMD_SC_PRI_DECPNT],
                this.Parameters[CMD_SC_PRI_DSPDIV],
                this.Parameters[CMD_SC_PRI_UNITS],
                this.Parameters[CMD_SC_SEC_UNITS],
                this.Parameters[CMD_SC_TER_UNITS]
            })
            {
                // Stops at the first command whose send fails and returns false. Commands later in
                // the list are then not sent, but earlier ones have already reached the indicator.
                // The foreach casts each of the 20 list entries to SerialCommandBase, so every
                // listed parameter must be of that type.
                if (!com.SendToIndicator(IndicatorComm, callbackFunc))
                    return false;
            };

            return true;
        }

        #endregion

        #region Implementation IChildPrint

        /// <summary>
        /// Builds the print block for one scale. A header line carries the section token and the
        /// suffix, for example "Scale #2", and each following line pairs a label with the
        /// parameter's ToString text.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            // The capacity is only an initial size; the StringBuilder grows if the text is longer.
            StringBuilder strData = new StringBuilder(IndicatorChildBase.MaxPrintLength);

            strData.Append(string.Format("{0}Scale {1}\r\n", pc.SectionToken, this.CommandSuffix));
            strData.Append(string.Format("Graduations: {0}\r\n", this.Parameters[CMD_SC_GRADS].ToString()));
            strData.Append(string.Format("Zero Track Band: {0}\r\n", this.Parameters[CMD_SC_ZTRKBND].ToString()));
            strData.Append(string.Format("Zero Range: {0}\r\n", this.Parameters[CMD_SC_ZRANGE].ToString()));
            strData.Append(string.Format("Motion Band: {0}\r\n", this.Parameters[CMD_SC_MOTBAND].ToString()));
            strData.Append(string.Format("Standstill Time: {0}\r\n", this.Parameters[CMD_SC_SSTIME].ToString()));
            strData.Append(string.Format("Overload: {0}\r\n", this.Parameters[CMD_SC_OVRLOAD].ToString()));
            strData.Append(string.Format("Tare Function: {0}\r\n", this.Parameters[CMD_SC_TAREFN].ToString()));
            strData.Append(string.Format("Powerup Mode: {0}\r\n", this.Parameters[CMD_SC_PWRUPMD].ToString()));
            
            strData.Append(string.Format("Digital Filter Stage One: {0}\r\n", this.Parameters[CMD_SC_DIGFLTR1].ToString()));
            strData.Append(string.Format("Digital Filter Stage Two: {0}\r\n", this.Parameters[CMD_SC_DIGFLTR2].ToString()));
            strData.Append(string.Format("Digital Filter Stage Three: {0}\r\n", this.Parameters[CMD_SC_DIGFLTR3].ToString()));
            strData.Append(string.Format("Digital Filter Sensitivity: {0}\r\n", this.Parameters[CMD_SC_DFSENS].ToString()));
            strData.Append(string.Format("Digital Filter Threshold: {0}\r\n", this.Parameters[CMD_SC_DFTHRH].ToString()));
            strData.Append(string.Format("Sample Rate: {0}\r\n", this.Parameters[CMD_SC_SMPRAT].ToString()));
            
            strData.Append(string.Format("Primary Decimal Point: {0}\r\n", this.Parameters[CMD_SC_PRI_DECPNT].ToString()));
            strData.Append(string.Format("Primary Display Divisions: {0}\r\n", this.Parameters[CMD_SC_PRI_DSPDIV].ToString()));
            strData.Append(string.Format("Primary Units: {0}\r\n", this.Parameters[CMD_SC_PRI_UNITS].ToString()));
            strData.Append(string.Format("Secondary Units: {0}\r\n", this.Parameters[CMD_SC_SEC_UNITS].ToString()));
            strData.Append(string.Format("Tertiary Units: {0}\r\n", this.Parameters[CMD_SC_TER_UNITS].ToString()));
            strData.Append(string.Format("Accumulator: {0}\r\n", this.Parameters[CMD_SC_ACCUM].ToString()));
            // This is an exact string comparison on the suffix. For "#3" the block ends after the
            // Accumulator line; for "#1" and "#2" the calibration lines follow.
            if (this.CommandSuffix != "#3")
            {
                strData.Append(string.Format("Zero Counts: {0}\r\n", this.Parameters[CMD_SC_LC_CD].ToString()));
                strData.Append(string.Format("Weight Value: {0}\r\n", this.Parameters[CMD_SC_WVAL].ToString()));
                strData.Append(string.Format("Span Counts: {0}\r\n", this.Parameters[CMD_SC_LC_CW].ToString()));
                strData.Append(string.Format("Reference Zero: {0}\r\n", this.Parameters[CMD_SC_LC_CZ].ToString()));
                strData.Append(string.Format("Linear Counts 1: {0}\r\n", this.Parameters[CMD_SC_WLIN_F1].ToString()));
                strData.Append(string.Format("Linear Counts 2: {0}\r\n", this.Parameters[CMD_SC_WLIN_F2].ToString()));
                strData.Append(string.Format("Linear Counts 3: {0}\r\n", this.Parameters[CMD_SC_WLIN_F3].ToString()));
                strData.Append(string.Format("Linear Counts 4: {0}\r\n", this.Parameters[CMD_SC_WLIN_F4].ToString()));
                strData.Append(string.Format("Linear Counts 5: {0}\r\n", this.Parameters[CMD_SC_WLIN_F5].ToString()));
                strData.Append(string.Format("Linear Weight 1: {0}\r\n", this.Parameters[CMD_SC_WLIN_V1].ToString()));
                strData.Append(string.Format("Linear Weight 2: {0}\r\n", this.Parameters[CMD_SC_WLIN_V2].ToString()));
                strData.Append(string.Format("Linear Weight 3: {0}\r\n", this.Parameters[CMD_SC_WLIN_V3].ToString()));
                strData.Append(string.Format("Linear Weight 4: {0}\r\n", this.Parameters[CMD_SC_WLIN_V4].ToString()));
                strData.Append(string.Format("Linear Weight 5: {0}\r\n", this.Parameters[CMD_SC_WLIN_V5].ToString()));
            }
            // The trailing empty line separates this scale's block from the next one when the
            // collection joins the blocks.
            strData.Append("\r\n");

            return strData.ToString();
        }

        #endregion

        #region Other Methods

        /// <summary>
        /// Sends only the 14 calibration commands. Enumerating a Hashtable does not follow
        /// insertion order, so the commands go out in hash-key order rather than in the order
        /// listed. The initializer calls Add, so a repeated key would throw ArgumentException.
        /// </summary>
        public bool SendCalibrationDataToIndicator(IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc)
        {
            IDictionaryEnumerator dictEnum = new Hashtable()
            {
                { CMD_SC_WVAL, this.Parameters[CMD_SC_WVAL] },
                { CMD_SC_LC_CD, this.Parameters[CMD_SC_LC_CD] },
                { CMD_SC_LC_CW, this.Parameters[CMD_SC_LC_CW] },
                { CMD_SC_LC_CZ, this.Parameters[CMD_SC_LC_CZ] },
                { CMD_SC_WLIN_F1, this.Parameters[CMD_SC_WLIN_F1] },
                { CMD_SC_WLIN_F2, this.Parameters[CMD_SC_WLIN_F2] },
                { CMD_SC_WLIN_F3, this.Parameters[CMD_SC_WLIN_F3] },
                { CMD_SC_WLIN_F4, this.Parameters[CMD_SC_WLIN_F4] },
                { CMD_SC_WLIN_F5, this.Parameters[CMD_SC_WLIN_F5] },
                { CMD_SC_WLIN_V1, this.Parameters[CMD_SC_WLIN_V1] },
                { CMD_SC_WLIN_V2, this.Parameters[CMD_SC_WLIN_V2] },
                { CMD_SC_WLIN_V3, this.Parameters[CMD_SC_WLIN_V3] },
                { CMD_SC_WLIN_V4, this.Parameters[CMD_SC_WLIN_V4] },
                { CMD_SC_WLIN_V5, this.Parameters[CMD_SC_WLIN_V5] }
            }.GetEnumerator();
            while (dictEnum.MoveNext())
            {
                // Each value is cast back to SerialCommandBase before sending. The first failed
                // send returns false, and the commands not yet reached are not sent.
                if (!((SerialCommandBase)((DictionaryEntry)dictEnum.Current).Value).SendToIndicator(IndicatorComm, callbackFunc))
                    return false;
            }
            // Reached only when all 14 sends succeed.
            return true;
        }

        #endregion
    }
}
