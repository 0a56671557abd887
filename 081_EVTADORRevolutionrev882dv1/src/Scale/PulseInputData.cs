namespace EVTADOR.Revolution.rev882d.v1.Scale
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Xml;

    using EVTADOR.Revolution.Interfaces;
    using EVTADOR.Revolution.rev882d.v1.Base;

    /// <summary>
    /// Contains calibration data for pulse input.
    /// </summary>
    public class PulseInputData : IndicatorChildBase, IChildPrint
    {
        /// <summary>
        /// Distance Per Pulse Command.
        /// </summary>
        public const string CMD_SPEED_DPP = "SPEED.DPP";

        /// <summary>
        /// PPR Command.
        /// </summary>
        public const string CMD_SPEED_PPR = "SPEED.PPR";

        /// <summary>
        /// Diameter Command.
        /// </summary>
        public const string CMD_SPEED_DIAMETER = "SPEED.DIAMETER";

        /// <summary>
        /// Speed Calibration Type.
        /// </summary>
        public const string CMD_SPEED_SPEEDCALTYPE = "SPEED.SPEEDCALTYPE";

        /// <summary>
        /// Test Distance Command.
        /// </summary>
        public const string CMD_SPEED_TESTDISTANCE = "SPEED.TESTDISTANCE";

        /// <summary>
        /// Test Revolutions Command.
        /// </summary>
        public const string CMD_SPEED_TESTREVOLUTIONS = "SPEED.TESTREVOLUTIONS";

        /// <summary>
        /// XPath to this object's data nodes.
        /// </summary>
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='PulseInput']";

        /// <summary>
        /// Initializes a new instance of the PulseInputData class.
        /// </summary>
        /// <param name="xmlDoc">XmlDocument containing indicator data.</param>
        /// <param name="indicator">Indicator object.</param>
        /// <param name="commandSuffix">Suffix indicating Pulse Input #1 vs #2.</param>
        public PulseInputData(XmlDocument xmlDoc, Indicator indicator, string commandSuffix)
            : base(xmlDoc, XPATH, indicator, 10, commandSuffix)
        {
            // Values read from the XML when the object is built count as the baseline, so a new
            // object starts out not dirty.
            this.MarkAsNotDirty();
        }

        /// <summary>
        /// Build formatted string to help in printing configuration string.
        /// </summary>
        /// <param name="pc">Print controller that helps determine structure of printed string.</param>
        /// <returns>Returns the formatted string for printing.</returns>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            StringBuilder sb = new StringBuilder(MaxPrintLength);

            sb.Append(pc.SectionToken + "Pulse Input " + this.CommandSuffix + Environment.NewLine);
            // The indexer throws KeyNotFoundException if the dataset has no parameter under one of
            // these commands, so every command listed here must exist in the XML dataset.
            sb.Append(string.Format("Distance Per Pulse: {0}{1}", this.Parameters[CMD_SPEED_DPP], Environment.NewLine));
            sb.Append(string.Format("Calibration Type: {0}{1}", this.Parameters[CMD_SPEED_SPEEDCALTYPE], Environment.NewLine));
            sb.Append(string.Format("Pulses Per Revolution: {0}{1}", this.Parameters[CMD_SPEED_PPR], Environment.NewLine));
            sb.Append(string.Format("Sensor Diameter: {0}{1}", this.Parameters[CMD_SPEED_DIAMETER], Environment.NewLine));
            sb.Append(string.Format("Test Revolutions: {0}{1}", this.Parameters[CMD_SPEED_TESTREVOLUTIONS], Environment.NewLine));
            sb.Append(string.Format("Test Distance: {0}{1}", this.Parameters[CMD_SPEED_TESTDISTANCE], Environment.NewLine));
            sb.Append(Environment.NewLine);

            return sb.ToString();
        }

        /// <summary>
        /// Send Calibration Settings to Indicator. 
        /// </summary>
        /// <param name="indicatorComm">IIndicatorComm class to manage communication with indicator.</param>
        /// <param name="callbackFunc">Callback function to receive communication feedback.</param>
        /// <returns>Returns true on success.</returns>
        public bool SendCalibrationDataToIndicator(IIndicatorComm indicatorComm, Func<string, bool> callbackFunc)
        {
            // The list order fixes the send order: calibration type goes first, ahead of the
            // values it governs. Unlike the normal send, this list includes DPP.
            List<SerialCommandBase> commands = new List<SerialCommandBase>();
            commands.Add(this.Parameters[CMD_SPEED_SPEEDCALTYPE]);
            commands.Add(this.Parameters[CMD_SPEED_DPP]);
            commands.Add(this.Parameters[CMD_SPEED_PPR]);
            commands.Add(this.Parameters[CMD_SPEED_TESTREVOLUTIONS]);
            commands.Add(this.Parameters[CMD_SPEED_TESTDISTANCE]);
            commands.Add(this.Parameters[CMD_SPEED_DIAMETER]);

            // Sending stops at the first failed command, so any commands already sent stay applied
            // on the device.
            foreach (SerialCommandBase pectiveCommand in commands)
            {
                if (!pectiveCommand.SendToIndicator(indicatorComm, callbackFunc))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Sends all PulseInput commands except DPP to indicator.
        /// </summary>
        /// <param name="indicatorComm">IIndicatorComm class to manage communication with indicator.</param>
        /// <param name="callbackFunc">Callback function to receive communication feedback.</param>
        /// <returns>Returns true on success.</returns>
        protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, Func<string, bool> callbackFunc)
        {
            // The parameters are copied so that removing DPP changes only this send list and
            // leaves this.Parameters alone. DPP is sent only through
            // SendCalibrationDataToIndicator.
            Dictionary<string, SerialCommandBase> commands = new Dictionary<string, SerialCommandBase>(this.Parameters);
            commands.Remove(CMD_SPEED_DPP);

            // Here the order follows the dictionary, not a fixed sequence, and the first failure
            // ends the send.
            foreach (SerialCommandBase pectiveCommand in commands.Values)
            {
                if (!pectiveCommand.SendToIndicator(indicatorComm, callbackFunc))
                {
                    return false;
                }
            }

            return true;
        }
    }
}
