/*
 * Holds the industrial regulatory-mode settings as a child dataset of GeneralData. It sends them
 * to the indicator only when the general regulatory mode is INDUST. It prints them as a labelled
 * section that GeneralData appends to its own printout.
 */
using System.Xml;
using System.Text;
using EVTADOR.Revolution.revcounterpart.Base;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.revcounterpart.General
{
    /// <summary>
    /// Summary description for IndustrialModeData.
    /// </summary>
    public class IndustrialModeData : IndicatorChildBase, IChildPrint
    {
        #region Member Variables
        /// <summary>
        /// Selects the Dataset node whose type attribute is IndustrialMode.
        /// </summary>
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='IndustrialMode']";
        #endregion //Member Variables

        /// <summary>
        /// Parameter keys read through this class's indexer by the printout below and by
        /// IndustrialModeDataForm.
        /// </summary>
        public const string MOTWGH = "REG.MOTWGH";
        public const string PRINTPT = "REG.PRINTPT";
        public const string PRTMOT = "REG.PRTMOT";
        public const string CTARE = "REG.CTARE";
        public const string NTARE = "REG.NTARE";
        public const string MTARE = "REG.MTARE";
        public const string KTARE = "REG.KTARE";
        public const string ZTARE = "REG.ZTARE";
        public const string SNAPSHOT = "REG.SNPSHOT";
        public const string REGBASE = "REG.BASE";

        #region Constructor
        public IndustrialModeData(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, XPATH, indicator, 50)
        {
        }
        #endregion //Constructor

        #region Serial Command Helpers
        /// <summary>
        /// Reports success without sending anything unless the general regulatory mode's machine
        /// value is INDUST. The comparison ignores case, so "indust" also passes. On a match, the
        /// base class does the transfer with the same comm object and error callback.
        /// </summary>
        protected override bool SendToIndicatorImpl(IIndicatorComm IndicatorComm,
            DownloadErrorHandlerCallback callbackFunc)
        {

            // if regulatory mode isn't industrial, don't bother with the other 
            // settings;  Defaults should ensure that those commands are ignored

            SerialCommandList command = (SerialCommandList)Indicator.GeneralFeatures[GeneralData.REGULATORY_MODE];
            // The cast on the line above assumes the REGULATORY_MODE parameter is a
            // SerialCommandList; any other type throws InvalidCastException.
            if (string.Compare(command.MachineValue, "INDUST", true) == 0)
                return base.SendToIndicatorImpl(IndicatorComm, callbackFunc);
            else
                return true;
        }
        #endregion


        #region IChildPrint Members

        string IChildPrint.GetPrintData(IPrintController pc)
        {
            StringBuilder buffer = new StringBuilder(MaxPrintLength);

            // The header starts with the controller's SectionToken, in the same way as the
            // GeneralData header.
            buffer.Append(string.Format("{0}Industrial Regulatory Mode Settings\r\n",
                pc.SectionToken));

            // Each line is the label, the ": " separator passed as {0}, and the value's text as
            // {1}; a value rendering as X gives "Use Scale or Display Data: X" plus CRLF.
            buffer.Append(string.Format("Use Scale or Display Data{0}{1}\r\n",
                ": ", this[SNAPSHOT]));
            buffer.Append(string.Format("Remove Tare on Zero{0}{1}\r\n",
                ": ", this[ZTARE]));
            buffer.Append(string.Format("Always Allow Keyed Tare{0}{1}\r\n",
                ": ", this[KTARE]));
            buffer.Append(string.Format("Multiple Tare Action{0}{1}\r\n",
                ": ", this[MTARE]));
            buffer.Append(string.Format("Allow Negative Tare{0}{1}\r\n",
                ": ", this[NTARE]));
            buffer.Append(string.Format("Clear Tare from Keypad{0}{1}\r\n",
                ": ", this[CTARE]));
            buffer.Append(string.Format("Allow Print in Motion{0}{1}\r\n",
                ": ", this[PRTMOT]));
            buffer.Append(string.Format("Add PT to Keyed Tare Printout{0}{1}\r\n",
                ": ", this[PRINTPT]));
            buffer.Append(string.Format("Zero Base{0}{1}\r\n",
                ": ", this[REGBASE]));
            // REG.NEGTOTAL has no constant in this class and is read by its literal key.
            buffer.Append(string.Format("Negative Total{0}{1}\r\n",
                ": ", this["REG.NEGTOTAL"]));
            // A trailing blank line separates this section from whatever GeneralData appends next.
            buffer.Append("\r\n");

            return buffer.ToString();
        }

        #endregion
    }
}
