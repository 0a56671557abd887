/*
 * Holds a scale's setup and calibration parameters, loaded from the "Scales" dataset of an XML
 * document. It can send them to an indicator as serial commands and format them as printable text.
 * The base class owns the Parameters lookup, keyed by command strings. The send methods and
 * GetPrintData all read from that lookup. Configuration and calibration are sent by separate
 * methods, and each stops at the first command that fails.
 */
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev880.v302.Base;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace EVTADOR.Revolution.rev880.v302.Scale
{
    public class ScaleData : IndicatorChildBase, IChildPrint
    {
        /// <summary>
        /// Each constant's text equals a Parameters key read below, but the methods spell those
        /// keys as literals, so editing a constant alone changes neither what is sent nor what is
        /// printed.
        /// </summary>
        public const string CMD_SC_ACCUM = "SC.ACCUM";
        public const string CMD_SC_DFSENS = "SC.DFSENS";
        public const string CMD_SC_DFTHRH = "SC.DFTHRH";
        public const string CMD_SC_DSPRATE = "SC.DSPRATE";
        public const string CMD_SC_GRADS = "SC.GRADS";
        public const string CMD_SC_LC_CD = "SC.LC.CD";
        public const string CMD_SC_LC_CW = "SC.LC.CW";
        public const string CMD_SC_LC_CZ = "SC.LC.CZ";
        public const string CMD_SC_MOTBAND = "SC.MOTBAND";
        public const string CMD_SC_OVRLOAD = "SC.OVRLOAD";
        public const string CMD_SC_PRI_DECPNT = "SC.PRI.DECPNT";
        public const string CMD_SC_PRI_DSPDIV = "SC.PRI.DSPDIV";
        public const string CMD_SC_PRI_UNITS = "SC.PRI.UNITS";
        public const string CMD_SC_PWRUPMD = "SC.PWRUPMD";
        public const string CMD_SC_RANGE1MAX = "SC.RANGE1.MAX";
        public const string CMD_SC_RANGE2MAX = "SC.RANGE2.MAX";
        public const string CMD_SC_RANGE3MAX = "SC.RANGE3.MAX";
        public const string CMD_SC_SEC_DECPNT = "SC.SEC.DECPNT";
        public const string CMD_SC_SEC_DSPDIV = "SC.SEC.DSPDIV";
        public const string CMD_SC_SEC_UNITS = "SC.SEC.UNITS";
        public const string CMD_SC_SMPRAT = "SC.SMPRAT";
        public const string CMD_SC_SPLIT = "SC.SPLIT";
        public const string CMD_SC_SSTIME = "SC.SSTIME";
        public const string CMD_SC_TAREFN = "SC.TAREFN";
        public const string CMD_SC_TER_DECPNT = "SC.TER.DECPNT";
        public const string CMD_SC_TER_DSPDIV = "SC.TER.DSPDIV";
        public const string CMD_SC_THRESHOLD = "SC.THRESH";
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
        public const string CMD_SC_WVAL = "SC.WVAL";
        public const string CMD_SC_ZRANGE = "SC.ZRANGE";
        public const string CMD_SC_ZTRKBND = "SC.ZTRKBND";
        public const int MAX_SCALE_COMPONENTS = 1;
        /// <summary>
        /// The leading "//" matches a Revolution/Indicator/Dataset element at any depth, picking
        /// the one whose type attribute is exactly 'Scales'.
        /// </summary>
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='Scales']";

        /// <summary>
        /// XPATH tells the base which dataset element to bind to; the other two arguments are
        /// passed through unchanged.
        /// </summary>
        public ScaleData(XmlDocument xmlDoc, Indicator indicator) : base(xmlDoc, XPATH, indicator, 100, "#1")
        {
            // Runs only after base construction is complete, so whatever dirty state loading
            // leaves behind is cleared before any caller sees the object.
            MarkAsNotDirty();
        }

        /// <summary>
        /// Sends only the 26 configuration commands; the 14 calibration values (SC.WVAL, SC.LC.*,
        /// SC.WLIN.*) are left to SendCalibrationDataToIndicator.
        /// </summary>
        protected override bool SendToIndicatorImpl(IIndicatorComm IndicatorComm, Func<string, bool> callbackFunc)
        {
            // The list order is the send order, since a List enumerates in insertion order,
            // starting with SC.ACCUM and ending with SC.SPLIT.
            List<SerialCommandBase> list = new List<SerialCommandBase>
            {
                Parameters["SC.ACCUM"],
                Parameters["SC.GRADS"],
                Parameters["SC.THRESH"],
                Parameters["SC.ZTRKBND"],
                Parameters["SC.ZRANGE"],
                Parameters["SC.MOTBAND"],
                Parameters["SC.SSTIME"],
                Parameters["SC.OVRLOAD"],
                Parameters["SC.DFSENS"],
                Parameters["SC.DFTHRH"],
                Parameters["SC.SMPRAT"],
                Parameters["SC.PWRUPMD"],
                Parameters["SC.TAREFN"],
                Parameters["SC.PRI.DECPNT"],
                Parameters["SC.PRI.DSPDIV"],
                Parameters["SC.PRI.UNITS"],
                Parameters["SC.SEC.DECPNT"],
                Parameters["SC.SEC.DSPDIV"],
                Parameters["SC.SEC.UNITS"],
                Parameters["SC.TER.DECPNT"],
                Parameters["SC.TER.DSPDIV"],
                Parameters["SC.DSPRATE"],
                Parameters["SC.RANGE1.MAX"],
                Parameters["SC.RANGE2.MAX"],
                Parameters["SC.RANGE3.MAX"],
                Parameters["SC.SPLIT"]
            };
            foreach (SerialCommandBase serialCommandBase in list)
            {
                // The first failed send ends the loop. For example, if SC.THRESH (third) fails,
                // SC.ACCUM and SC.GRADS have already gone out and stay sent, while the remaining
                // 23 are never attempted.
                if (!serialCommandBase.SendToIndicator(IndicatorComm, callbackFunc))
                {
                    return false;
                }
            }
            // Reached only when all 26 sends reported success.
            return true;
        }

        /// <summary>
        /// An explicit interface implementation, so it is reachable only through an IChildPrint
        /// reference. It emits a header line made from the controller's section token, "Scale " and
        /// CommandSuffix. After that comes one "Label: value" line, ending in CRLF, for each of the
        /// 40 parameters, calibration ones included, and then a blank line.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            // MaxPrintLength only sets the builder's starting capacity; longer text still fits
            // because StringBuilder grows as needed.
            StringBuilder stringBuilder = new StringBuilder(MaxPrintLength);
            stringBuilder.Append(pc.SectionToken + "Scale " + CommandSuffix + "\r\n");
            // Print order is independent of send order, so lines here can be reordered or
            // relabelled without changing what reaches the indicator.
            stringBuilder.Append("Graduations: " + Parameters["SC.GRADS"].ToString() + "\r\n");
            stringBuilder.Append("Zero Track Band: " + Parameters["SC.ZTRKBND"].ToString() + "\r\n");
            stringBuilder.Append("Zero Range: " + Parameters["SC.ZRANGE"].ToString() + "\r\n");
            stringBuilder.Append("Motion Band: " + Parameters["SC.MOTBAND"].ToString() + "\r\n");
            stringBuilder.Append("Standstill Time: " + Parameters["SC.SSTIME"].ToString() + "\r\n");
            stringBuilder.Append("Overload: " + Parameters["SC.OVRLOAD"].ToString() + "\r\n");
            stringBuilder.Append("Tare Function: " + Parameters["SC.TAREFN"].ToString() + "\r\n");
            stringBuilder.Append("Powerup Mode: " + Parameters["SC.PWRUPMD"].ToString() + "\r\n");
            stringBuilder.Append("Threshold: " + Parameters["SC.THRESH"].ToString() + "\r\n");
            stringBuilder.Append("Digital Filter Sensitivity: " + Parameters["SC.DFSENS"].ToString() + "\r\n");
            stringBuilder.Append("Digital Filter Threshold: " + Parameters["SC.DFTHRH"].ToString() + "\r\n");
            stringBuilder.Append("Sample Rate: " + Parameters["SC.SMPRAT"].ToString() + "\r\n");
            stringBuilder.Append("Display Rate: " + Parameters["SC.DSPRATE"].ToString() + "\r\n");
            stringBuilder.Append("Primary Decimal Point: " + Parameters["SC.PRI.DECPNT"].ToString() + "\r\n");
            stringBuilder.Append("Primary Display Divisions: " + Parameters["SC.PRI.DSPDIV"].ToString() + "\r\n");
            stringBuilder.Append("Primary Units: " + Parameters["SC.PRI.UNITS"].ToString() + "\r\n");
            stringBuilder.Append("Secondary Decimal Point: " + Parameters["SC.SEC.DECPNT"].ToString() + "\r\n");
            stringBuilder.Append("Secondary Display Divisions: " + Parameters["SC.SEC.DSPDIV"].ToString() + "\r\n");
            stringBuilder.Append("Secondary Units: " + Parameters["SC.SEC.UNITS"].ToString() + "\r\n");
            stringBuilder.Append("Tertiary/Range 3 Decimal Point: " + Parameters["SC.TER.DECPNT"].ToString() + "\r\n");
            stringBuilder.Append("Tertiary/Range 3 Display Divisions: " + Parameters["SC.TER.DSPDIV"].ToString() + "\r\n");
            stringBuilder.Append("Split: " + Parameters["SC.SPLIT"].ToString() + "\r\n");
            stringBuilder.Append("Range One Max: " + Parameters["SC.RANGE1.MAX"].ToString() + "\r\n");
            stringBuilder.Append("Range Two Max: " + Parameters["SC.RANGE2.MAX"].ToString() + "\r\n");
            stringBuilder.Append("Range Three Max: " + Parameters["SC.RANGE3.MAX"].ToString() + "\r\n");
            stringBuilder.Append("Accumulator: " + Parameters["SC.ACCUM"].ToString() + "\r\n");
            // The calibration values are printed under descriptive labels but keyed by their
            // command strings, so each label must stay paired with its own key.
            stringBuilder.Append("Zero Counts: " + Parameters["SC.LC.CD"].ToString() + "\r\n");
            stringBuilder.Append("Weight Value: " + Parameters["SC.WVAL"].ToString() + "\r\n");
            stringBuilder.Append("Span Counts: " + Parameters["SC.LC.CW"].ToString() + "\r\n");
            stringBuilder.Append("Reference Zero: " + Parameters["SC.LC.CZ"].ToString() + "\r\n");
            stringBuilder.Append("Linear Counts 1: " + Parameters["SC.WLIN.F1"].ToString() + "\r\n");
            stringBuilder.Append("Linear Counts 2: " + Parameters["SC.WLIN.F2"].ToString() + "\r\n");
            stringBuilder.Append("Linear Counts 3: " + Parameters["SC.WLIN.F3"].ToString() + "\r\n");
            stringBuilder.Append("Linear Counts 4: " + Parameters["SC.WLIN.F4"].ToString() + "\r\n");
            stringBuilder.Append("Linear Counts 5: " + Parameters["SC.WLIN.F5"].ToString() + "\r\n");
            stringBuilder.Append("Linear Weight 1: " + Parameters["SC.WLIN.V1"].ToString() + "\r\n");
            stringBuilder.Append("Linear Weight 2: " + Parameters["SC.WLIN.V2"].ToString() + "\r\n");
            stringBuilder.Append("Linear Weight 3: " + Parameters["SC.WLIN.V3"].ToString() + "\r\n");
            stringBuilder.Append("Linear Weight 4: " + Parameters["SC.WLIN.V4"].ToString() + "\r\n");
            stringBuilder.Append("Linear Weight 5: " + Parameters["SC.WLIN.V5"].ToString() + "\r\n");
            // The trailing empty line separates this section from whatever the print controller
            // appends next.
            stringBuilder.Append("\r\n");
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Sends the 14 calibration commands apart from the configuration set and returns false on
        /// the first failed send.
        /// </summary>
        public bool SendCalibrationDataToIndicator(IIndicatorComm IndicatorComm, Func<string, bool> callbackFunc)
        {
            // A Hashtable does not enumerate in insertion order, so these commands go out in an
            // order set by the keys' hashes rather than the order written here. Code that needs a
            // fixed sequence cannot rely on this listing.
            foreach (DictionaryEntry dictionaryEntry in new Hashtable
            {
                {
                    "SC.WVAL",
                    Parameters["SC.WVAL"]
                },
                {
                    "SC.LC.CD",
                    Parameters["SC.LC.CD"]
                },
                {
                    "SC.LC.CW",
                    Parameters["SC.LC.CW"]
                },
                {
                    "SC.LC.CZ",
                    Parameters["SC.LC.CZ"]
                },
                {
                    "SC.WLIN.F1",
                    Parameters["SC.WLIN.F1"]
                },
                {
                    "SC.WLIN.F2",
                    Parameters["SC.WLIN.F2"]
                },
                {
                    "SC.WLIN.F3",
                    Parameters["SC.WLIN.F3"]
                },
                {
                    "SC.WLIN.F4",
                    Parameters["SC.WLIN.F4"]
                },
                {
                    "SC.WLIN.F5",
                    Parameters["SC.WLIN.F5"]
                },
                {
                    "SC.WLIN.V1",
                    Parameters["SC.WLIN.V1"]
                },
                {
                    "SC.WLIN.V2",
                    Parameters["SC.WLIN.V2"]
                },
                {
                    "SC.WLIN.V3",
                    Parameters["SC.WLIN.V3"]
                },
                {
                    "SC.WLIN.V4",
                    Parameters["SC.WLIN.V4"]
                },
                {
                    "SC.WLIN.V5",
                    Parameters["SC.WLIN.V5"]
                }
            })
            {
                // Each value is a Parameters entry stored as object, so it is cast back before
                // sending. Commands already sent before a failure stay sent, and those not yet
                // enumerated are skipped.
                if (!((SerialCommandBase)dictionaryEntry.Value).SendToIndicator(IndicatorComm, callbackFunc))
                {
                    return false;
                }
            }
            // Reached only when every one of the 14 sends succeeded.
            return true;
        }

        /// <summary>
        /// Always true for this class, whatever the loaded parameter values are.
        /// </summary>
        public bool ScaleSupportsCalibration => true;
    }
}
