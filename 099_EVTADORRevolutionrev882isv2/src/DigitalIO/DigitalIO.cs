// From 097_EVTADORRevolutionrev680v116/src/DigitalIO/DigitalIO.cs (as rev680.v1 builds it; 075 rev880 holds the same DIO.n#0 settings), namespace renamed: the v2 DownloadForm sends the Indicator's DigitalIo and no rev882is part holds it.
using System;
using System.Collections;
using System.Globalization;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev882is.v2.Base;

namespace EVTADOR.Revolution.rev882is.v2.DigitalIO
{
    public class DigitalIO : IndicatorChildBase, IChildPrint
    {
        public const string DIO_BASE_COMMAND = "DIO";
        /// <summary>
        /// Loops run i from 0 to 3 and use i + 1, so the onboard points are numbered 1 to 4.
        /// </summary>
        public const int MAX_ONBOARD_IO = 4;
        /// <summary>
        /// Format for one point's parameter key; point 2 gives "DIO.2#0".
        /// </summary>
        public const string ONBOARD_DIGIO_COMMAND = "DIO.{0}#0";
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='DigitalIO']";

        // Constructor for Parent lists
        public DigitalIO(System.Xml.XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, DigitalIO.XPATH, indicator, 32)
        {
        }

        #region Parameter Loading Functions

        /// <summary>
        /// Creates one parameter for each onboard point, so the send and print code below can look
        /// each one up by its formatted key.
        /// </summary>
        protected override void LoadXmlParameters()
        {
            SerialCommandList sc = null;
            for (int i = 0; i < DigitalIO.MAX_ONBOARD_IO; i++)
            {
                // Base "DIO" plus suffix ".1#0" for i = 0, the same text that
                // ONBOARD_DIGIO_COMMAND yields for point 1.
                sc = new SerialCommandList(DigitalIO.DIO_BASE_COMMAND,
                                                $".{i + 1}#0",
                                                this.ConfigDoc,
                                                DigitalIO.XPATH,
                                                this.Indicator);
                Parameters.Add(sc.EdpCommand, sc);
            }
        }

        #endregion

        #region Download/Upload

        /// <summary>
        /// Sends points 1 to 4 in that order and returns true only if every send succeeds.
        /// </summary>
        protected override bool SendToIndicatorImpl(IIndicatorComm IndicatorComm,
            Func<string, bool> callbackFunc)
        {
            ArrayList DIOCommands = new ArrayList();

            for (int i = 0; i < DigitalIO.MAX_ONBOARD_IO; i++)
            {
                // Commands are collected by key in point order, so sending follows point numbers 1
                // to 4.
                DIOCommands.Add(Parameters[string.Format(ONBOARD_DIGIO_COMMAND, i + 1)]);
            }

            foreach (SerialCommandBase command in DIOCommands)
            {
                // Stops at the first failed send, so later points are not sent and the caller gets
                // false.
                if (!command.SendToIndicator(IndicatorComm, callbackFunc))
                    return false;
            }

            return true;
        }

        #endregion

        #region IChildPrint Related Functions

        string IChildPrint.GetPrintData(IPrintController pc)
        {
            StringBuilder sb = new StringBuilder(IndicatorChildBase.MaxPrintLength);

            // The section token comes before the heading, so the print controller can find where
            // this block starts.
            sb.Append(pc.SectionToken + "Digital I/O\r\n");

            // Add Digital I/O
            for (int i = 0; i < MAX_ONBOARD_IO; i++)
            {
                // The point number as text, e.g. "3", which string.Format turns into the key
                // "DIO.3#0".
                string myIndex = (i + 1).ToString(CultureInfo.CurrentCulture);
                sb.Append("Onboard Digital I/O #" + myIndex + ": " +
                    Parameters[string.Format(ONBOARD_DIGIO_COMMAND, myIndex)].ToString() +
                    "\r\n");
            }
            // A blank line closes the section after the four point lines.
            sb.Append("\r\n");

            return sb.ToString();
        }

        #endregion
    }
}
