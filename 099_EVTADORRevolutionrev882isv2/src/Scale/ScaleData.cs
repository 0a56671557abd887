/*
 * Holds one scale's setup parameters, read from the XML dataset for scales and keyed by command
 * string. The parameters go to an indicator by two separate paths: the base class's send step uses
 * SendToIndicatorImpl for the general settings, and SendCalibrationDataToIndicator handles the
 * load-cell and linearisation values. Both paths send each parameter through its own
 * SerialCommandBase.SendToIndicator call and stop at the first failure. GetPrintData turns every
 * parameter, calibration values included, into labelled text lines for a printout.
 */
#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Xml;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev882is.v2.Base;

#endregion

namespace EVTADOR.Revolution.rev882is.v2.Scale
{
    /// <summary>
    /// Inherits parameter storage, dirty tracking and the public send entry point from
    /// IndicatorChildBase, and adds the scale-specific send order and print layout.
    /// </summary>
    public class ScaleData : IndicatorChildBase, IChildPrint
    {
        #region Constants

        //SCALE PARAMETERS
        public const string CMD_SC_ACCUM		    = "SC.ACCUM";
        public const string CMD_SC_DFSENS		    = "SC.DFSENS";
        public const string CMD_SC_DFTHRH		    = "SC.DFTHRH";
        public const string CMD_SC_DSPRATE		    = "SC.DSPRATE";
        public const string CMD_SC_GRADS		    = "SC.GRADS";
        public const string CMD_SC_LC_CD		    = "SC.LC.CD";
        public const string CMD_SC_LC_CW		    = "SC.LC.CW";
        public const string CMD_SC_LC_CZ		    = "SC.LC.CZ";
        public const string CMD_SC_MOTBAND		    = "SC.MOTBAND";
        public const string CMD_SC_OVRLOAD		    = "SC.OVRLOAD";
        public const string CMD_SC_PRI_DECPNT	    = "SC.PRI.DECPNT";
        public const string CMD_SC_PRI_DSPDIV	    = "SC.PRI.DSPDIV";
        public const string CMD_SC_PRI_UNITS	    = "SC.PRI.UNITS";
        public const string CMD_SC_PWRUPMD		    = "SC.PWRUPMD";
        public const string CMD_SC_RANGE1MAX	    = "SC.RANGE1.MAX";
        public const string CMD_SC_RANGE2MAX	    = "SC.RANGE2.MAX";
        public const string CMD_SC_RANGE3MAX	    = "SC.RANGE3.MAX";
        public const string CMD_SC_SEC_DECPNT	    = "SC.SEC.DECPNT";
        public const string CMD_SC_SEC_DSPDIV	    = "SC.SEC.DSPDIV";
        public const string CMD_SC_SEC_UNITS	    = "SC.SEC.UNITS";
        public const string CMD_SC_SMPRAT		    = "SC.SMPRAT";
        public const string CMD_SC_SPLIT		    = "SC.SPLIT";
        public const string CMD_SC_SSTIME		    = "SC.SSTIME";
        public const string CMD_SC_TAREFN		    = "SC.TAREFN";
        public const string CMD_SC_TER_DECPNT	    = "SC.TER.DECPNT";
        public const string CMD_SC_TER_DSPDIV	    = "SC.TER.DSPDIV";
        public const string CMD_SC_THRESHOLD	    = "SC.THRESH";
        public const string CMD_SC_WLIN_F1		    = "SC.WLIN.F1";
        public const string CMD_SC_WLIN_F2		    = "SC.WLIN.F2";
        public const string CMD_SC_WLIN_F3		    = "SC.WLIN.F3";
        public const string CMD_SC_WLIN_F4		    = "SC.WLIN.F4";
        public const string CMD_SC_WLIN_F5		    = "SC.WLIN.F5";
        public const string CMD_SC_WLIN_V1		    = "SC.WLIN.V1";
        public const string CMD_SC_WLIN_V2		    = "SC.WLIN.V2";
        public const string CMD_SC_WLIN_V3		    = "SC.WLIN.V3";
        public const string CMD_SC_WLIN_V4		    = "SC.WLIN.V4";
        public const string CMD_SC_WLIN_V5		    = "SC.WLIN.V5";
        public const string CMD_SC_WVAL			    = "SC.WVAL";
        public const string CMD_SC_ZRANGE		    = "SC.ZRANGE";
        public const string CMD_SC_ZTRKBND		    = "SC.ZTRKBND";

        /// <summary>
        /// These two command keys take part in both the general send and the printout, like the
        /// constants above them.
        /// </summary>
        public const string CMD_SC_OVRLOAD_VAL      = "SC.OVRLOAD_VAL";
        public const string CMD_SC_PEAKHOLD         = "SC.PEAKHOLD";
                        
        public const int MAX_SCALE_COMPONENTS       = 1;
        #endregion

        #region Constructors
        /// <summary>
        /// The leading "//" matches a Revolution element at any depth, and the predicate keeps only
        /// Dataset nodes whose type attribute is exactly 'Scales'.
        /// </summary>
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='Scales']";

        /// <summary>
        /// Passes the document, the XPath and the owning indicator to the base class, which builds
        /// the Parameters entries indexed below.
        /// </summary>
        public ScaleData(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, XPATH, indicator, 100, "#1")
        {
            // Clears the dirty state once the base constructor has loaded the values, so the
            // freshly read data counts as the unchanged baseline.
            MarkAsNotDirty();
        }
        #endregion

        #region public methods
        /// <summary>
        /// Sends the 28 general scale settings in the order listed. The calibration keys (WVAL,
        /// LC.CD, LC.CW, LC.CZ and the WLIN pairs) are left out on purpose, because
        /// SendCalibrationDataToIndicator sends them.
        /// </summary>
        protected override bool SendToIndicatorImpl(IIndicatorComm IndicatorComm, Func<string, bool> callbackFunc)
        {
            // The list is filled by indexing Parameters before the loop starts, so every key is
            // looked up before the first command goes out. List position alone sets the send
            // order, so reordering these entries changes what the indicator receives first.
            foreach(SerialCommandBase sc in new List<SerialCommandBase>() {
                Parameters[CMD_SC_ACCUM],
                Parameters[CMD_SC_GRADS],
                Parameters[CMD_SC_THRESHOLD],
                Parameters[CMD_SC_ZTRKBND],
                Parameters[CMD_SC_ZRANGE],
                Parameters[CMD_SC_MOTBAND],
                Parameters[CMD_SC_SSTIME],
                Parameters[CMD_SC_OVRLOAD],
                Parameters[CMD_SC_OVRLOAD_VAL],
                Parameters[CMD_SC_DFSENS],
                Parameters[CMD_SC_DFTHRH],
                Parameters[CMD_SC_SMPRAT],
                Parameters[CMD_SC_PWRUPMD],
                Parameters[CMD_SC_TAREFN],
                Parameters[CMD_SC_PRI_DECPNT],
                Parameters[CMD_SC_PRI_DSPDIV],
                Parameters[CMD_SC_PRI_UNITS],
                Parameters[CMD_SC_SEC_DECPNT],
                Parameters[CMD_SC_SEC_DSPDIV],
                Parameters[CMD_SC_SEC_UNITS],
                Parameters[CMD_SC_TER_DECPNT],
                Parameters[CMD_SC_TER_DSPDIV],
                Parameters[CMD_SC_DSPRATE],
                Parameters[CMD_SC_RANGE1MAX],
                Parameters[CMD_SC_RANGE2MAX],
                Parameters[CMD_SC_RANGE3MAX],
                Parameters[CMD_SC_SPLIT],
                Parameters[CMD_SC_PEAKHOLD] })
            {
                // The first failed send aborts the loop. Commands already sent stay applied on the
                // indicator, and the rest are skipped. For example, if the eighth entry
                // (SC.OVRLOAD) fails, seven settings have been written and twenty have not.
                if(!sc.SendToIndicator(IndicatorComm, callbackFunc))
                {
                    return false;
                }
            }
            // Reached only when all 28 sends returned true.
            return true;
        }
        #endregion

        #region IChildPrint Members

        /// <summary>
        /// This is an explicit interface implementation, so it can be called only through an
        /// IChildPrint reference, not on a ScaleData variable directly.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            // MaxPrintLength is only the starting capacity; the builder still grows if the text
            // turns out longer.
            StringBuilder sb = new StringBuilder(MaxPrintLength);

            // The header line joins the controller's section token, the word "Scale " and this
            // instance's CommandSuffix, so several scale sections in one printout can be told
            // apart.
            sb.Append(pc.SectionToken + "Scale " + this.CommandSuffix + "\r\n");
            // Each line has the form "Label: value" and ends with CRLF. The value comes from
            // string.Format, which uses the parameter object's ToString and writes nothing for a
            // null entry. The print order here is independent of the send order above.
            sb.Append(string.Format("{0}{1}{2}\r\n", "Graduations", ": ", Parameters[CMD_SC_GRADS]));
            sb.Append(string.Format("{0}{1}{2}\r\n", "Zero Track Band", ": ", Parameters[CMD_SC_ZTRKBND]));
            sb.Append(string.Format("{0}{1}{2}\r\n", "Zero Range", ": ", Parameters[CMD_SC_ZRANGE]));
            sb.Append(string.Format("{0}{1}{2}\r\n", "Motion Band", ": ", Parameters[CMD_SC_MOTBAND]));
            sb.Append(string.Format("{0}{1}{2}\r\n", "Standstill Time", ": ", Parameters[CMD_SC_SSTIME]));
            sb.Append(string.Format("{0}{1}{2}\r\n", "Overload", ": ", Parameters[CMD_SC_OVRLOAD]));
            sb.Append(string.Format("{0}{1}{2}\r\n", "Overload Value", ": ", Parameters[CMD_SC_OVRLOAD_VAL]));
            sb.Append(string.Format("{0}{1}{2}\r\n", "Tare Function", ": ", Parameters[CMD_SC_TAREFN]));
            sb.Append(string.Format("{0}{1}{2}\r\n", "Powerup Mode", ": ", Parameters[CMD_SC_PWRUPMD]));
            sb.Append(string.Format("{0}{1}{2}\r\n", "Threshold", ": ", Parameters[CMD_SC_THRESHOLD]));
            sb.Append(string.Format("{0}{1}{2}\r\n", "Peak Hold", ": ", Parameters[CMD_SC_PEAKHOLD]));
            sb.Append(string.Format("{0}{1}{2}\r\n", "Digital Filter Sensitivity", ": ", Parameters[CMD_SC_DFSENS]));
            sb.Append(string.Format("{0}{1}{2}\r\n", "Digital Filter Threshold", ": ", Parameters[CMD_SC_DFTHRH]));
            sb.Append(string.Format("{0}{1}{2}\r\n", "Sample Rate", ": ", Parameters[CMD_SC_SMPRAT]));
            sb.Append(string.Format("{0}{1}{2}\r\n", "Display Rate", ": ", Parameters[CMD_SC_DSPRATE]));
            sb.Append(string.Format("{0}{1}{2}\r\n", "Primary Decimal Point", ": ", Parameters[CMD_SC_PRI_DECPNT]));
            sb.Append(string.Format("{0}{1}{2}\r\n", "Primary Display Divisions", ": ", Parameters[CMD_SC_PRI_DSPDIV]));
            sb.Append(string.Format("{0}{1}{2}\r\n", "Primary Units", ": ", Parameters[CMD_SC_PRI_UNITS]));
            sb.Append(string.Format("{0}{1}{2}\r\n", "Secondary Decimal Point", ": ", Parameters[CMD_SC_SEC_DECPNT]));
            sb.Append(string.Format("{0}{1}{2}\r\n", "Secondary Display Divisions", ": ", Parameters[CMD_SC_SEC_DSPDIV]));
            sb.Append(string.Format("{0}{1}{2}\r\n", "Secondary Units", ": ", Parameters[CMD_SC_SEC_UNITS]));
            sb.Append(string.Format("{0}{1}{2}\r\n", "Tertiary/Range 3 Decimal Point", ": ", Parameters[CMD_SC_TER_DECPNT]));
            sb.Append(string.Format("{0}{1}{2}\r\n", "Tertiary/Range 3 Display Divisions", ": ", Parameters[CMD_SC_TER_DSPDIV]));
            sb.Append(string.Format("{0}{1}{2}\r\n", "Split", ": ", Parameters[CMD_SC_SPLIT]));
            sb.Append(string.Format("{0}{1}{2}\r\n", "Range One Max", ": ", Parameters[CMD_SC_RANGE1MAX]));
            sb.Append(string.Format("{0}{1}{2}\r\n", "Range Two Max", ": ", Parameters[CMD_SC_RANGE2MAX]));
            sb.Append(string.Format("{0}{1}{2}\r\n", "Range Three Max", ": ", Parameters[CMD_SC_RANGE3MAX]));
            sb.Append(string.Format("{0}{1}{2}\r\n", "Accumulator", ": ", Parameters[CMD_SC_ACCUM]));
            // From here on the lines print the calibration values, which only
            // SendCalibrationDataToIndicator sends.
            sb.Append(string.Format("{0}{1}{2}\r\n", "Zero Counts", ": ", Parameters[CMD_SC_LC_CD]));
            sb.Append(string.Format("{0}{1}{2}\r\n", "Weight Value", ": ", Parameters[CMD_SC_WVAL]));
            sb.Append(string.Format("{0}{1}{2}\r\n", "Span Counts", ": ", Parameters[CMD_SC_LC_CW]));
            sb.Append(string.Format("{0}{1}{2}\r\n", "Reference Zero", ": ", Parameters[CMD_SC_LC_CZ]));
            // The F keys print as counts and the V keys as weights, giving five count/weight pairs
            // for linearisation.
            sb.Append(string.Format("{0}{1}{2}\r\n", "Linear Counts 1", ": ", Parameters[CMD_SC_WLIN_F1]));
            sb.Append(string.Format("{0}{1}{2}\r\n", "Linear Counts 2", ": ", Parameters[CMD_SC_WLIN_F2]));
            sb.Append(string.Format("{0}{1}{2}\r\n", "Linear Counts 3", ": ", Parameters[CMD_SC_WLIN_F3]));
            sb.Append(string.Format("{0}{1}{2}\r\n", "Linear Counts 4", ": ", Parameters[CMD_SC_WLIN_F4]));
            sb.Append(string.Format("{0}{1}{2}\r\n", "Linear Counts 5", ": ", Parameters[CMD_SC_WLIN_F5]));
            sb.Append(string.Format("{0}{1}{2}\r\n", "Linear Weight 1", ": ", Parameters[CMD_SC_WLIN_V1]));
            sb.Append(string.Format("{0}{1}{2}\r\n", "Linear Weight 2", ": ", Parameters[CMD_SC_WLIN_V2]));
            sb.Append(string.Format("{0}{1}{2}\r\n", "Linear Weight 3", ": ", Parameters[CMD_SC_WLIN_V3]));
            sb.Append(string.Format("{0}{1}{2}\r\n", "Linear Weight 4", ": ", Parameters[CMD_SC_WLIN_V4]));
            sb.Append(string.Format("{0}{1}{2}\r\n", "Linear Weight 5", ": ", Parameters[CMD_SC_WLIN_V5]));
            // The empty line closes the section, so it is separated from whatever the print
            // controller appends next.
            sb.Append("\r\n");
            return sb.ToString();
        }

        #endregion
        #region CalibrationData methods

        /// <summary>
        /// Sends the 14 calibration parameters (the weight value, the three load-cell count values
        /// and the five count/weight linearisation pairs). It uses the same per-command send and
        /// the same stop-on-first-failure rule as SendToIndicatorImpl.
        /// </summary>
        public bool SendCalibrationDataToIndicator(IIndicatorComm IndicatorComm, Func<string, bool> callbackFunc)
        {
            // A Hashtable does not enumerate in insertion order, so these commands go out in the
            // table's internal hash order, not in the order written here. If the sequence matters,
            // a Hashtable cannot provide it.
            foreach (DictionaryEntry cmd in new Hashtable() { 
                { CMD_SC_WVAL, Parameters[CMD_SC_WVAL] },
                { CMD_SC_LC_CD, Parameters[CMD_SC_LC_CD] },
                { CMD_SC_LC_CW, Parameters[CMD_SC_LC_CW] },
                { CMD_SC_LC_CZ, Parameters[CMD_SC_LC_CZ] },

                { CMD_SC_WLIN_F1, Parameters[CMD_SC_WLIN_F1] },
                { CMD_SC_WLIN_F2, Parameters[CMD_SC_WLIN_F2] },
                { CMD_SC_WLIN_F3, Parameters[CMD_SC_WLIN_F3] },
                { CMD_SC_WLIN_F4, Parameters[CMD_SC_WLIN_F4] },
                { CMD_SC_WLIN_F5, Parameters[CMD_SC_WLIN_F5] },

                { CMD_SC_WLIN_V1, Parameters[CMD_SC_WLIN_V1] },
                { CMD_SC_WLIN_V2, Parameters[CMD_SC_WLIN_V2] },
                { CMD_SC_WLIN_V3, Parameters[CMD_SC_WLIN_V3] },
                { CMD_SC_WLIN_V4, Parameters[CMD_SC_WLIN_V4] },
                { CMD_SC_WLIN_V5, Parameters[CMD_SC_WLIN_V5] } })
            {
                // Each entry's value is the parameter object, cast back to SerialCommandBase. The
                // cast would throw if Parameters held some other type for one of these keys.
                if (!((SerialCommandBase)cmd.Value).SendToIndicator(IndicatorComm, callbackFunc)) 
                { 
                    return false; 
                }
            }
            // Returned only after all 14 calibration commands report success. If a send fails
            // partway, some values are written and the others are not.
            return true;
        }

        /// <summary>
        /// Fixed at true for this class, so callers that check it always offer the calibration send
        /// for a scale.
        /// </summary>
        public bool ScaleSupportsCalibration
        {
            get { return true; }
        }
        #endregion
    }
}
