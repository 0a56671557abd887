/*
 * Holds one analog output's settings as indicator parameters bound to the AnalogOut dataset in the
 * XML configuration, and renders them as a printable text section. The base class supplies the
 * Parameters table, keyed by the ALG.* command names declared here, and the print method reads
 * eight of them in a fixed order.
 */
using System;
using System.Text;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev680.v1.Base;
using System.Xml;
using System.Windows.Forms;

namespace EVTADOR.Revolution.rev680.v1.Analog
{
    public class AnalogOut : IndicatorChildBase, IChildPrint
    {

        #region Constants

        public const string ANALOG_ERRACT_COMMAND = "ALG.ERRACT";
        public const string ANALOG_MAX_COMMAND = "ALG.MAX";
        public const string ANALOG_MIN_COMMAND = "ALG.MIN";
        public const string ANALOG_MODE_COMMAND = "ALG.MODE";
        public const string ANALOG_OUTPUT_COMMAND = "ALG.OUTPUT";
        public const string ANALOG_SOURCE_COMMAND = "ALG.SOURCE";
        public const string ANALOG_TWEAK_ZERO = "ALG.TWZERO";
        public const string ANALOG_TWEAK_SPAN = "ALG.TWSPAN";
        /// <summary>
        /// Matches the AnalogOut dataset node anywhere under Revolution/Indicator; it is handed to
        /// the base constructor together with the command suffix that tells this output apart.
        /// </summary>
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='AnalogOut']";
        #endregion

        #region Constructor

        public AnalogOut(XmlDocument xmlDoc,
           Indicator indicator, string commandSuffix)
            : base(xmlDoc, XPATH, indicator, 20, commandSuffix)
        { }
        #endregion

        #region IChildPrint Members

        string IChildPrint.GetPrintData(IPrintController pc)
        {
            StringBuilder sb = new StringBuilder(MaxPrintLength);

            sb.Append(pc.SectionToken + "Analog Output\r\n");
            // Each line indexes Parameters by command name, so every name used here must be
            // present there; the value's ToString supplies the printed text.
            sb.Append("Output: " + this.Parameters[ANALOG_OUTPUT_COMMAND].ToString() + "\r\n");
            sb.Append("Source: " + this.Parameters[ANALOG_SOURCE_COMMAND].ToString() + "\r\n");
            sb.Append("Mode: " + this.Parameters[ANALOG_MODE_COMMAND].ToString() + "\r\n");
            sb.Append("Error Action: " + this.Parameters[ANALOG_ERRACT_COMMAND].ToString() + "\r\n");
            sb.Append("Minimum Tracked: " + this.Parameters[ANALOG_MIN_COMMAND].ToString() + "\r\n");
            sb.Append("Maximum Tracked: " + this.Parameters[ANALOG_MAX_COMMAND].ToString() + "\r\n");
            sb.Append("Tweak Zero: " + this.Parameters[ANALOG_TWEAK_ZERO].ToString() + "\r\n");
            sb.Append("Tweak Span: " + this.Parameters[ANALOG_TWEAK_SPAN].ToString() + "\r\n");
            // The trailing blank line separates this section from whatever the caller appends
            // next, such as the next output in the collection's print data.
            sb.Append("\r\n");
            return sb.ToString();
        }
        #endregion
    }
}
