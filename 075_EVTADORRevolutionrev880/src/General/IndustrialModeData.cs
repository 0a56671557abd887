/*
 * Holds the industrial regulatory-mode settings, which live in one dataset element of the
 * indicator's XML document, and ties them to an indicator as one of its children. Sending is gated
 * on the indicator's REGULAT general feature: the dataset goes out only when that feature's
 * machine value is INDUST. Otherwise nothing is sent, yet the call still reports success. Printing
 * renders every setting through the indexer as a titled block of labelled lines.
 */
using System.Linq;
using System;
using System.Text;
using System.Xml;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev880.Base;

namespace EVTADOR.Revolution.rev880.General
{
    public class IndustrialModeData : IndicatorChildBase, IChildPrint
    {
        /// <summary>
        /// These REG.* keys index this child's values, and GetPrintData uses them to read each
        /// printed setting.
        /// </summary>
        public const string AGENCY = "REG.AGENCY";
        public const string CTARE = "REG.CTARE";
        public const string KTARE = "REG.KTARE";
        public const string MTARE = "REG.MTARE";
        public const string NTARE = "REG.NTARE";
        public const string PRINTPT = "REG.PRINTPT";
        public const string PRTMOT = "REG.PRTMOT";
        public const string REGBASE = "REG.BASE";
        public const string SNAPSHOT = "REG.SNPSHOT";
        /// <summary>
        /// Selects the Dataset element whose type attribute is IndustrialMode under
        /// Revolution/Indicator, wherever that path sits in the document.
        /// </summary>
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='IndustrialMode']";
        public const string ZTARE = "REG.ZTARE";

        public IndustrialModeData(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, XPATH, indicator, 50)
        {
        }

        /// <summary>
        /// Send this dataset to the indicator.  Overridden here to check to make sure
        /// we are in the correct regulation mode, otherwise don't send anything.
        /// </summary>
        /// <param name="IndicatorComm"></param>
        /// <param name="callbackFunc"></param>
        /// <returns></returns>
        protected override bool SendToIndicatorImpl(IIndicatorComm IndicatorComm, Func<string, bool> callbackFunc)
        {
            bool retVal;

            // The comparison ignores case, so "indust" also matches; the cast assumes the REGULAT
            // entry is a SerialCommandList.
            if (string.Compare(((SerialCommandList)this.Indicator.GeneralFeatures["REGULAT"]).MachineValue, "INDUST", true) == 0)
                retVal = base.SendToIndicatorImpl(IndicatorComm, callbackFunc);
            else
                retVal = true;

            return retVal;
        }

        /// <summary>
        /// Returns the print string for this child
        /// </summary>
        /// <returns></returns>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            // MaxPrintLength only sets the initial capacity; the builder grows if the text is
            // longer.
            StringBuilder prgString = new StringBuilder(IndicatorChildBase.MaxPrintLength);

            // The section token from the print controller prefixes the heading line.
            prgString.Append(string.Format("{0}Industrial Regulatory Mode Settings\r\n", pc.SectionToken));
            prgString.Append(string.Format("Agency:{0}{1}\r\n", ": ", this[AGENCY]));
            prgString.Append(string.Format("Use Scale or Display Data{0}{1}\r\n", ": ", this[SNAPSHOT]));
            prgString.Append(string.Format("Remove Tare on Zero{0}{1}\r\n", ": ", this[ZTARE]));
            prgString.Append(string.Format("Always Allow Keyed Tare{0}{1}\r\n", ": ", this[KTARE]));
            prgString.Append(string.Format("Multiple Tare Action{0}{1}\r\n", ": ", this[MTARE]));
            prgString.Append(string.Format("Allow Negative Tare{0}{1}\r\n", ": ", this[NTARE]));
            prgString.Append(string.Format("Clear Tare from Keypad{0}{1}\r\n", ": ", this[CTARE]));
            prgString.Append(string.Format("Allow Print in Motion{0}{1}\r\n", ": ", this[PRTMOT]));
            prgString.Append(string.Format("Add PT to Keyed Tare Printout{0}{1}\r\n", ": ", this[PRINTPT]));
            prgString.Append(string.Format("Zero Base{0}{1}\r\n", ": ", this[REGBASE]));

            // The trailing blank line separates this block from whatever section is printed next.
            prgString.Append("\r\n");

            return prgString.ToString();
        }
    }
}
