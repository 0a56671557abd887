// From 016_EVTADORRevolutionrev880v302/src/Analog/AnalogOut.cs, namespace renamed: the v2 AnalogOutCollection holds it and no rev882is part holds it.
using System;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev882is.v2.Base;

namespace EVTADOR.Revolution.rev882is.v2.Analog
{
    /// <summary>
    /// Object model for a Analog Output on the Model 880 Indicator
    /// </summary>
    public class AnalogOut : IndicatorChildBase, IChildPrint
    {
        /// <summary>
        /// Command for the error action
        /// </summary>
        public const string ANALOG_ERRACT_COMMAND = "ALG.ERRACT";
        /// <summary>
        /// Command for the analog maximum output
        /// </summary>
        public const string ANALOG_MAX_COMMAND = "ALG.MAX";
        /// <summary>
        /// Command for maximum is negative
        /// </summary>
        public const string ANALOG_MAXNEG_COMMAND = "ALG.MAXNEG";
        /// <summary>
        /// Command for the minimum output
        /// </summary>
        public const string ANALOG_MIN_COMMAND = "ALG.MIN";
        /// <summary>
        /// Command for minimum is negative
        /// </summary>
        public const string ANALOG_MINNEG_COMMAND = "ALG.MINNEG";
        /// <summary>
        /// Command for the mode
        /// </summary>
        public const string ANALOG_MODE_COMMAND = "ALG.MODE";
        /// <summary>
        /// Command for the output type
        /// </summary>
        public const string ANALOG_OUTPUT_COMMAND = "ALG.OUTPUT";

        /// <summary>
        /// Node type used when searching xml document
        /// </summary>
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='AnalogOut']";

        /// <summary>
        /// Standard constructor
        /// </summary>
        /// <param name="xmlDoc">The XML document to create the commands with</param>
        /// <param name="indicator">The indicator parent</param>
        /// <param name="commandSuffix">The suffix to append to all of the child commands</param>
        public AnalogOut(XmlDocument xmlDoc, Indicator indicator, string commandSuffix)
            : base(xmlDoc, XPATH, indicator, 20, commandSuffix)
        {
        }

        #region IChildPrint Members

        /// <summary>
        /// Returns a string of report data for this object instance from the shared pool provided.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            // MaxPrintLength is only the starting capacity; the builder grows if the text is
            // longer.
            var sb = new StringBuilder(MaxPrintLength);

            // The section token marks the start of this output's block for the print controller.
            sb.Append(pc.SectionToken + "Analog Output\r\n");
            // Each parameter is concatenated using its ToString. The line order here is fixed and
            // differs from the screen layout.
            sb.Append("Mode: " + Parameters[ANALOG_MODE_COMMAND] + "\r\n");
            sb.Append("Error Action: " + Parameters[ANALOG_ERRACT_COMMAND] + "\r\n");
            sb.Append("Minimum Tracked: " + Parameters[ANALOG_MIN_COMMAND] + "\r\n");
            sb.Append("Maximum Tracked: " + Parameters[ANALOG_MAX_COMMAND] + "\r\n");
            sb.Append("Maximum Is Negative: " + Parameters[ANALOG_MAXNEG_COMMAND] + "\r\n");
            sb.Append("Minimum Is Negative: " + Parameters[ANALOG_MINNEG_COMMAND] + "\r\n");
            sb.Append("Output: " + Parameters[ANALOG_OUTPUT_COMMAND] + "\r\n");
            // The trailing blank line separates this output's block from whatever follows it.
            sb.Append("\r\n");

            return sb.ToString();
        }
        #endregion
    }
}
