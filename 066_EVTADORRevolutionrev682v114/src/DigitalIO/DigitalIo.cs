using System;
using System.Collections;
using System.Globalization;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev682.v114.Base;

namespace EVTADOR.Revolution.rev682.v114.DigitalIO
{
    /// <summary>
    /// Revolution 6.8.2 indicator Section "Digital Input and Output" reads all the
    /// Digital I/O configuration data of an indicator into Revolution
    /// through standard Revolution comms functions.
    /// 
    /// With the read in data, a revolution user can create a local copy of the 
    /// indicator's Digital I/O configuration for editing off-line, and can transmit the configuration
    /// back to the indicator using standard Revolution comms functions.
    /// </summary>
    // ReSharper disable once UnusedMember.Global
    public class DigitalIo : IndicatorChildBase, IChildPrint
    {
        // ReSharper disable once InconsistentNaming
        public const string DIO_BASE_COMMAND = "DIO";
        /// <summary>
        /// Onboard points are numbered 1..MAX_ONBOARD_IO in command keys, while combo names use
        /// 0-based indexes.
        /// </summary>
        public const int MAX_ONBOARD_IO = 4;

        // ReSharper disable once MemberCanBePrivate.Global
        public const string ONBOARD_DIGIO_COMMAND = "DIO.{0}#0";

        private const string XPATH = "//Revolution/Indicator/Dataset[@type='DIGITAL_IO']";

        /// <summary>
        /// The final argument is passed to the base class unchanged.
        /// </summary>
        public DigitalIo(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, XPATH, indicator, 32)
        {
        }

        #region IChildPrint Members

        string IChildPrint.GetPrintData(IPrintController pc)
        {
            var curBuf = new System.Text.StringBuilder(MaxPrintLength);
            // SectionToken is put before the title so the print controller can spot where this
            // section begins.
            curBuf.Append($"{pc.SectionToken}Digital I/O\r\n");

            for (int i = 0; i < MAX_ONBOARD_IO; i++)
            {
                var curParmKey = string.Format(ONBOARD_DIGIO_COMMAND, i + 1);
                // Looked up by the same key format used in LoadXmlParameters, so every point 1..4
                // must have been added there.
                var curParmStr = Parameters[curParmKey];
                var curStr = (i + 1).ToString(CultureInfo.CurrentCulture);

                curBuf.Append($"Onboard Digital I/O #{curStr}: {curParmStr}\r\n");
            }

            curBuf.Append("\r\n");
            return curBuf.ToString();
        }

        #endregion

        protected override void LoadXmlParameters(string xpathRoot)
        {
            //onboard I/O points
            for (int i = 0; i < MAX_ONBOARD_IO; i++)
            {
                // The base command and suffix together form keys such as "DIO.1#0"; Parameters is
                // keyed by command.EdpCommand, which the lookups elsewhere expect to equal that
                // joined string.
                const string CONFIG_KEY = DIO_BASE_COMMAND;
                var commandKey = $".{i + 1}#0";
                const string XPATH = DigitalIo.XPATH;
                var ch = Indicator;
                var command = new SerialCommandList(CONFIG_KEY, commandKey, ConfigDoc, XPATH, ch);

                // If two commands produced the same EdpCommand, Add could reject the duplicate.
                Parameters.Add(command.EdpCommand, command);
            }
        }

        protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, Func<string, bool> callbackFunc)
        {
            var sendList = new ArrayList();

            //onboard Digital IO
            for (int i = 0; i < MAX_ONBOARD_IO; i++)
            {
                var curCmdStr = string.Format(ONBOARD_DIGIO_COMMAND, i + 1);
                sendList.Add(Parameters[curCmdStr]);
            }

            // Points are sent in order 1..4, and sending stops at the first failure, so later
            // points are not sent and earlier ones are not undone.
            foreach (object curItem in sendList)
            {
                // An item that is not a SerialCommandBase becomes null here, and the next line
                // then throws.
                var item = curItem as SerialCommandBase;
                if (!item.SendToIndicator(indicatorComm, callbackFunc))
                {
                    return false;
                }
            }

            return true;
        }
    }
}
