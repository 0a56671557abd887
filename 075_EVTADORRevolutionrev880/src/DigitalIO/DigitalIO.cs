using System;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev880.v302.Base;
using EVTADOR.Revolution.Library;
using System.Windows.Forms;
using System.Collections;
using System.Globalization;

namespace EVTADOR.Revolution.rev880.v302.DigitalIO
{
    /// <summary>
    /// Class for managing the 880 DigitalIO.
    /// </summary>
    public class DigitalIO : EVTADOR.Revolution.rev880.v302.Base.IndicatorChildBase, IChildPrint
    {
        /// <summary>
        /// Add on digital io EDP command.
        /// </summary>
        public const string ADDON_DIGIO_COMMAND = DIO_BASE_COMMAND + ".{0}#1";
        /// <summary>
        /// Base DIO command.
        /// </summary>
        public const string DIO_BASE_COMMAND = "DIO";
        /// <summary>
        /// Maximum allowed relay card io.
        /// </summary>
        public const int MAX_RELAY_CARD_IO = 4;
        /// <summary>
        /// Maximum allowed add on IO.
        /// </summary>
        public const int MAX_ADDON_IO = 0;
        /// <summary>
        /// Maxiumum on board IO.
        /// </summary>
        public const int MAX_ONBOARD_IO = 4;

        /// <summary>
        /// Onboard digital io EDP command.
        /// </summary>
        public const string ONBOARD_DIGIO_COMMAND = DIO_BASE_COMMAND + ".{0}#0";
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='DigitalIO']";

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="xmlDoc">Xml configuration</param>
        /// <param name="indicator">Indicator controlling this object</param>
        public DigitalIO(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, XPATH, indicator, 32)
        {
        }

        /// <summary>
        /// Load configuration xml data.
        /// </summary>
        protected override void LoadXMLParameters()
        {
            for (int i = 0; i < MAX_ONBOARD_IO; i++)
            {
                // The suffix ".{n}#0" marks an onboard channel; a 1-based n gives keys "DIO.1#0"
                // to "DIO.4#0".
                SerialCommandList list = new SerialCommandList(DIO_BASE_COMMAND, string.Format(".{0}#0", i + 1), ConfigDoc, XPATH, Indicator);
                // Adding a key that is already in Parameters would throw, so each channel number
                // is used only once.
                Parameters.Add(list.EDPCommand, list);
            }

            //add on digital io parsing
            for (int i = 0; i < MAX_ADDON_IO; i++)
            {
                // MAX_ADDON_IO is 0, so this loop adds no add-on channels.
                SerialCommandList list = new SerialCommandList(DIO_BASE_COMMAND, string.Format(".{0}#1", i + 1), ConfigDoc, XPATH, Indicator);
                Parameters.Add(list.EDPCommand, list);
            }
        }

        /// <summary>
        /// Send data to the indicator.
        /// </summary>
        /// <param name="IndicatorComm">Comm with the indicator</param>
        /// <param name="callbackFunc">Callback function</param>
        /// <returns>True if the command was a success</returns>
        protected override bool SendToIndicatorImpl(IIndicatorComm IndicatorComm, Func<string, bool> callbackFunc )
        {
            // Only onboard channels are collected, so add-on channels loaded from the
            // configuration are never sent.
            ArrayList outputs = new ArrayList();

            //add onboard outputs
            for (int iter = 0; iter < MAX_ONBOARD_IO; iter++)
            {
                // Keys are built from ONBOARD_DIGIO_COMMAND with a 1-based index, e.g. iter 0
                // gives "DIO.1#0", which must match the keys added in LoadXMLParameters.
                outputs.Add(Parameters[string.Format(ONBOARD_DIGIO_COMMAND, iter + 1)]);
            }
            

            // Channels are sent in order 1 to 4 and sending stops at the first channel that fails,
            // so later channels are not sent and the result is false.
            foreach (SerialCommandBase cmd in outputs)
            {
                if (!cmd.SendToIndicator(IndicatorComm, callbackFunc))
                {
                    return false;
                }
            }
            return true;
        }

        #region IChildPrint Members

        /// <summary>
        /// Return a formatted string representation of the digital I/O settings.
        /// </summary>
        /// <param name="pc">Print controller</param>
        /// <returns>Digital I/O string</returns>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            StringBuilder retVal = new StringBuilder(MaxPrintLength);
            retVal.Append(pc.SectionToken + "Digital I/O\r\n");

            for (int iter = 0; iter < MAX_ONBOARD_IO; iter++)
            {
				string num = (iter + 1).ToString(CultureInfo.CurrentCulture);
                // The channel number is formatted as a string, so the key still matches "DIO.n#0"
                // as long as the culture writes digits 1 to 4 the usual way.
                retVal.Append("Onboard Digital I/O #" + num + ": " + Parameters[string.Format(ONBOARD_DIGIO_COMMAND, num)].ToString() + "\r\n");
            }

            // MAX_ADDON_IO is 0, so no add-on lines are printed.
            for (int iter = 0; iter < MAX_ADDON_IO; iter++)
            {
				string num = (iter + 1).ToString(CultureInfo.CurrentCulture);
                retVal.Append("Addon Digital I/O #" + num + ": " + Parameters[string.Format(ADDON_DIGIO_COMMAND, num)].ToString() + "\r\n");
            }

            // A trailing blank line ends this section of the printout.
            retVal.Append("\r\n");
            return retVal.ToString();
        }

        #endregion
    }
}
