/*
 * Wraps the industrial regulatory-mode dataset and its REG.* setting keys. Sending to the
 * indicator depends on a condition: the base send runs only when the general feature REGULAT has
 * the machine value INDUST. Otherwise nothing is sent and success is reported. Printing lists each
 * setting under its own section header, and GeneralData prints that section after its general
 * features.
 */
using System;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev880.v302.Base;

namespace EVTADOR.Revolution.rev880.v302.General
{
    public class IndustrialModeData : IndicatorChildBase, IChildPrint
    {
        public const string AGENCY = "REG.AGENCY";
        public const string CTARE = "REG.CTARE";
        public const string KTARE = "REG.KTARE";
        public const string MTARE = "REG.MTARE";
        public const string NTARE = "REG.NTARE";
        public const string RTARE = "REG.RTARE";
        public const string PRINTPT = "REG.PRINTPT";
        public const string PRTMOT = "REG.PRTMOT";
        public const string REGBASE = "REG.BASE";
        public const string SNAPSHOT = "REG.SNPSHOT";
        public const string ZTARE = "REG.ZTARE";

        /// <summary>
        /// Matches the Dataset element of type IndustrialMode under Revolution/Indicator. The base
        /// constructor receives it along with the document.
        /// </summary>
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='IndustrialMode']";

        public IndustrialModeData(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, XPATH, indicator, 50)
        { }

        /// <summary>
        /// The comparison ignores case, so "indust" also enables sending. For any other mode the
        /// method returns true without calling the base or callbackFunc, so callers see success.
        /// The GeneralFeatures entry must be a SerialCommandList, or the cast throws.
        /// </summary>
        protected override bool SendToIndicatorImpl(IIndicatorComm IndicatorComm, Func<string, bool> callbackFunc)
        {
            if (string.Compare(((SerialCommandList)Indicator.GeneralFeatures["REGULAT"]).MachineValue, "INDUST", true) == 0)
                return base.SendToIndicatorImpl(IndicatorComm, callbackFunc);
            return true;
        }

        #region IChildPrint Members

        /// <summary>
        /// Each line is a label, the ": " separator passed as a format argument, and the value from
        /// this object's indexer, ending in CRLF. A blank line closes the section so that following
        /// output stays separate.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            StringBuilder rep = new StringBuilder(MaxPrintLength);

            rep.Append(string.Format("{0}Industrial Regulatory Mode Settings\r\n", pc.SectionToken));
            rep.Append(string.Format("Agency{0}{1}\r\n", ": ", this[AGENCY]));
            rep.Append(string.Format("Use Scale or Display Data{0}{1}\r\n", ": ", this[SNAPSHOT]));
            rep.Append(string.Format("Remove Tare on Zero{0}{1}\r\n", ": ", this[ZTARE]));
            rep.Append(string.Format("Always Allow Keyed Tare{0}{1}\r\n", ": ", this[KTARE]));
            rep.Append(string.Format("Multiple Tare Action{0}{1}\r\n", ": ", this[MTARE]));
            rep.Append(string.Format("Round Pushbutton Tare{0}{1}\r\n", ": ", this[RTARE]));
            rep.Append(string.Format("Allow Negative Tare{0}{1}\r\n", ": ", this[NTARE]));
            rep.Append(string.Format("Clear Tare from Keypad{0}{1}\r\n", ": ", this[CTARE]));
            rep.Append(string.Format("Allow Print in Motion{0}{1}\r\n", ": ", this[PRTMOT]));
            rep.Append(string.Format("Add PT to Keyed Tare Printout{0}{1}\r\n", ": ", this[PRINTPT]));
            rep.Append(string.Format("Zero Base{0}{1}\r\n", ": ", this[REGBASE]));
            rep.Append("\r\n");

            return rep.ToString();
        }

        #endregion
    }
}
