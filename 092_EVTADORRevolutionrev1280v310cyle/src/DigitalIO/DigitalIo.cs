using System;
using System.Collections;
using System.Globalization;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev1280.v310.cyleDex3.Base;

namespace EVTADOR.Revolution.rev1280.v310.cyleDex3.DigitalIO
{
    /// <summary>
    /// Digital IO Child
    /// </summary>
    public class DigitalIo : IndicatorChildBase, IChildPrint
    {
        #region Constants

        /// <summary>
        /// Base command for DIO functions.
        /// </summary>
        public const string DIO_BASE_COMMAND = "IQ3.DIO";

        /// <summary>
        /// Base command for DIO scaling.
        /// </summary>
        public const string DIO_SCALE_BASE_COMMAND = "IQ3.DIO.SCALE";

        /// <summary>
        /// Command for an Onboard card
        /// </summary>
        public const string ONBOARD_DIGIO_COMMAND = "IQ3.DIO.{0}#0";

        /// <summary>
        /// Command for an Onboard card scale
        /// </summary>
        public const string ONBOARD_DIGIO_SCALE_COMMAND = "IQ3.DIO.SCALE.{0}#0";

        /// <summary>
        /// Maximum number of onboard digital io
        /// </summary>
        public const int MAX_ONBOARD_IO = 4;

        /// <summary>
        /// Names the dataset in the configuration XML from which all the DIO parameters are loaded.
        /// </summary>
        private const string XPATH = "//Revolution/Indicator/cyleDex3/Dataset[@type='DIGITAL_IO']";

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Constructor for the DigitalIo class.
        /// </summary>
        public DigitalIo(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, XPATH, indicator, 32)
        {
        }

        #endregion

        #region IChildPrint Methods

        string IChildPrint.GetPrintData(IPrintController pc)
        {
            // MaxPrintLength is only the starting capacity; the builder grows if the text is
            // longer.
            var sb = new StringBuilder(MaxPrintLength);
            sb.Append(pc.SectionToken + "Digital I/O\r\n");

            var i = 0;
            while (i < MAX_ONBOARD_IO)
            {
                var tmp = (i + 1).ToString(CultureInfo.CurrentCulture);
                var name = string.Format(ONBOARD_DIGIO_COMMAND, i + 1);
                // Writes one line per point, for example "Onboard Digital I/O #1: value", followed
                // by a line for its scale.
                sb.Append(string.Format("Onboard Digital I/O #{0}" + ": " + "{1}\r\n", tmp, Parameters[name]));
                name = string.Format(ONBOARD_DIGIO_SCALE_COMMAND, i + 1);
                sb.Append(string.Format("Onboard Digital I/O #{0} Scale #" + ": " + "{1}\r\n", tmp, Parameters[name]));
                i++;
            }

            sb.Append("\r\n");
            return sb.ToString();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Loads the Digitial Io Parameters.
        /// </summary>
        protected override void LoadXmlParameters(string xpathRoot)
        {
            for (int i = 0; i < MAX_ONBOARD_IO; i++)
            {
                // The suffix ".1#0" joined to "IQ3.DIO" should give EdpCommand "IQ3.DIO.1#0", the
                // key the UI and the send use. A duplicate key would make Add throw.
                var cmd = new SerialCommandList(DIO_BASE_COMMAND, string.Format(".{0}#0", i + 1), ConfigDoc, XPATH, Indicator);
                Parameters.Add(cmd.EdpCommand, cmd);

                cmd = new SerialCommandList(DIO_SCALE_BASE_COMMAND, string.Format(".{0}#0", i + 1), ConfigDoc, XPATH, Indicator);
                Parameters.Add(cmd.EdpCommand, cmd);
            }
        }

        /// <summary>
        /// Returns a custom implementation to send parameters to the indicator.
        /// </summary>
        /// <param name="indicatorComm">IIndicatorComm to send data.</param>
        /// <param name="callbackFunc">Callback function</param>
        /// <returns></returns>
        protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, Func<string, bool> callbackFunc)
        {
            var commands = new ArrayList();

            // Commands are sent in a set order, function then scale for points 1 to 4.
            for (int i = 0; i < MAX_ONBOARD_IO; i++)
            {
                var name = string.Format(ONBOARD_DIGIO_COMMAND, i + 1);
                commands.Add(Parameters[name]);

                name = string.Format(ONBOARD_DIGIO_SCALE_COMMAND, i + 1);
                commands.Add(Parameters[name]);
            }

            foreach (SerialCommandBase cmd in commands)
            {
                // Sending stops at the first failure. Commands already sent stay on the device,
                // and the rest are not sent.
                if (!cmd.SendToIndicator(indicatorComm, callbackFunc))
                {
                    return false;
                }
            }

            return true;
        }

        #endregion
    }
}
