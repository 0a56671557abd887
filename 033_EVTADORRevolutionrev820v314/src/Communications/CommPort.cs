// From 021_EVTADORRevolutionrevcounterpart/src/Communications/CommPort.cs, namespace renamed.
using System;
using System.Text;
using System.Xml;
using System.Collections;

using EVTADOR.Revolution.rev820.v314.Base;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev820.v314.Communications
{
    [Serializable]
    public class CommPort : IndicatorChildBase, IChildPrint
    {
        //================================================================================
        //================================================================================
        // CONSTANTS
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='CommPort']";
        // channel settings
        public const string BAUD_RATE_COMMAND  = "EDP.BAUD";
        public const string DATA_BITS_COMMAND  = "EDP.BITS";
        public const string STOP_BITS_COMMAND  = "EDP.STOPBITS";
        public const string TERMINATION_COMMAND  = "EDP.TERMIN";
        public const string ECHO_COMMAND = "EDP.ECHO";
        public const string EOL_DELAY_COMMAND  = "EDP.EOLDLY";
        public const string PRINT_MESSAGE = "EDP.PRNMSG";
        public const string SERIAL_INPUT = "EDP.INPUT";
        public const string HEADERS = "EDP.HEADERS";
        public const string RESPONSE = "EDP.RESPONSE";
        // stream settings
        public const string STREAM = "EDP.STREAM";
        public const string SOURCE = "EDP.SOURCE";
        public const string STREAM_FORMAT = "EDP.SFMT";
        public const string STR_POS = "STR.POS";
        public const string STR_NEG = "STR.NEG";
        public const string STR_PRI = "STR.PRI";
        public const string STR_SEC = "STR.SEC";
        public const string STR_TER = "STR.TER";
        public const string STR_GROSS = "STR.GROSS";
        public const string STR_TARE = "STR.TARE";
        public const string STR_NET = "STR.NET";
        public const string STR_MOTION  = "STR.MOTION";
        public const string STR_OK  = "STR.OK";
        public const string STR_RANGE  = "STR.RANGE";
        public const string STR_INVALID  = "STR.INVALID";
                        
        //================================================================================

        public CommPort(System.Xml.XmlDocument xmlDoc, Indicator indicator, string commandSuffix)
            : base(xmlDoc, XPATH, indicator, 20, commandSuffix)
        {}

        /// <summary>
        /// Hands an existing CommPort to the base constructor instead of the number 20 that the
        /// first constructor passes. Otherwise it takes the same template path, indicator and
        /// suffix.
        /// </summary>
        public CommPort(System.Xml.XmlDocument xmlDoc, Indicator indicator, string commandSuffix, CommPort commPort)
            : base(xmlDoc, XPATH, commPort, indicator, commandSuffix)
        {}

        #region IChildPrint Members
        /// <summary>
        /// Builds the printed block for this port: a section heading, then one "Label: value" line
        /// per setting, then a blank line.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            // MaxPrintLength is only the builder's starting capacity; a longer text still fits.
            StringBuilder sb = new StringBuilder(IndicatorChildBase.MaxPrintLength);

            // Ports made by CommPortCollection carry "#1" to "#4", "#7" or "#8", so the heading
            // reads, for example, "Comm Port #3".
            sb.Append(pc.SectionToken + "Comm Port " + this.CommandSuffix + "\r\n");
            // A setting's ToString gives Convert.ToString(Value). For a list setting that is the
            // human readable text the screens show, not the machine value the indicator holds.
            sb.Append("Baud Rate: " + Parameters[BAUD_RATE_COMMAND].ToString() + "\r\n");
            sb.Append("Data Bits: " + Parameters[DATA_BITS_COMMAND].ToString() + "\r\n");
            sb.Append("Stop Bits: " + Parameters[STOP_BITS_COMMAND].ToString() + "\r\n");
            sb.Append("Termination: " + Parameters[TERMINATION_COMMAND].ToString() + "\r\n");
            sb.Append("Echo: " + Parameters[ECHO_COMMAND].ToString() + "\r\n");
            sb.Append("End of Line Delay: " + Parameters[EOL_DELAY_COMMAND].ToString() + "\r\n");
            sb.Append("Print Message: " + Parameters[PRINT_MESSAGE].ToString() + "\r\n");
            sb.Append("Input: " + Parameters[SERIAL_INPUT].ToString() + "\r\n");
            sb.Append("Headers: " + Parameters[HEADERS].ToString() + "\r\n");
            sb.Append("Response: " + Parameters[RESPONSE].ToString() + "\r\n");
            sb.Append("Stream: " + Parameters[STREAM].ToString() + "\r\n");
            sb.Append("Source: " + Parameters[SOURCE].ToString() + "\r\n");
            sb.Append("Stream Format: " + Parameters[STREAM_FORMAT].ToString() + "\r\n");
            sb.Append("Custom Stream Format: " + Parameters[STREAM_FORMAT].ToString() + "\r\n");
            sb.Append("Stream Positive Polarity: " + Parameters[STR_POS].ToString() + "\r\n");
            sb.Append("Stream Negative Polarity: " + Parameters[STR_NEG].ToString() + "\r\n");
            sb.Append("Stream Primary Token: " + Parameters[STR_PRI].ToString() + "\r\n");
            sb.Append("Stream Secondary Token: " + Parameters[STR_SEC].ToString() + "\r\n");
            sb.Append("Stream Tertiary Token: " + Parameters[STR_TER].ToString() + "\r\n");
            sb.Append("Stream Gross Token: " + Parameters[STR_GROSS].ToString() + "\r\n");
            sb.Append("Stream Tare Token: " + Parameters[STR_TARE].ToString() + "\r\n");
            sb.Append("Stream Net Token: " + Parameters[STR_NET].ToString() + "\r\n");
            sb.Append("Stream Motion Token: " + Parameters[STR_MOTION].ToString() + "\r\n");
            sb.Append("Stream OK Token: " + Parameters[STR_OK].ToString() + "\r\n");
            sb.Append("Stream Range Token: " + Parameters[STR_RANGE].ToString() + "\r\n");
            sb.Append("Stream Invalid Token: " + Parameters[STR_INVALID].ToString() + "\r\n");
            // CommPortCollection appends the ports' blocks one after another, so this blank line
            // separates them.
            sb.Append("\r\n");

            return sb.ToString();
        }
        #endregion

        //================================================================================


        protected override bool SendToIndicatorImpl(IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc)
        {
            // Settings are sent in the order they are added here. EDP.PRNMSG and EDP.HEADERS are
            // printed but never added, so this method does not send them.
            ArrayList arrayList = new ArrayList();

            arrayList.Add(Parameters[BAUD_RATE_COMMAND]);
            arrayList.Add(Parameters[DATA_BITS_COMMAND]);
            arrayList.Add(Parameters[STOP_BITS_COMMAND]);
            arrayList.Add(Parameters[TERMINATION_COMMAND]);
            arrayList.Add(Parameters[ECHO_COMMAND]);
            arrayList.Add(Parameters[RESPONSE]);
            arrayList.Add(Parameters[EOL_DELAY_COMMAND]);
            arrayList.Add(Parameters[SERIAL_INPUT]);

            // MachineValue is the indicator's own text, so the tests below compare machine
            // readable entries, not the labels shown on screen. string.Compare with false is case
            // sensitive, so only exactly "SCALE" or "IND SC" matches.
            string serialInput = ((SerialCommandList)Parameters[SERIAL_INPUT]).MachineValue;

            // When the port's input comes from a scale, the stream format and the twelve STR
            // tokens are sent, but EDP.STREAM and EDP.SOURCE are not. That gives 8 + 13 = 21
            // settings.
            if ((string.Compare(serialInput ,"SCALE", false) == 0)
                || (string.Compare(serialInput,"IND SC", false) == 0))
            {
                arrayList.Add(Parameters[STREAM_FORMAT]);
                arrayList.Add(Parameters[STR_POS]);
                arrayList.Add(Parameters[STR_NEG]);
                arrayList.Add(Parameters[STR_PRI]);
                arrayList.Add(Parameters[STR_SEC]);
                arrayList.Add(Parameters[STR_TER]);
                arrayList.Add(Parameters[STR_GROSS]);
                arrayList.Add(Parameters[STR_TARE]);
                arrayList.Add(Parameters[STR_NET]);
                arrayList.Add(Parameters[STR_MOTION]);
                arrayList.Add(Parameters[STR_OK]);
                arrayList.Add(Parameters[STR_RANGE]);
                arrayList.Add(Parameters[STR_INVALID]);
            }
            else
            {
                // Any other input always sends EDP.STREAM.
                arrayList.Add(Parameters[STREAM]);


                string stream = ((SerialCommandList)Parameters[STREAM]).MachineValue;

                // Only a stream other than "OFF" adds the source, format and tokens. For example,
                // input "CMD" with stream "OFF" sends 8 + 1 = 9 settings, and with stream on it
                // sends 8 + 1 + 14 = 23.
                if (string.Compare(stream,"OFF", false) != 0)
                {
                    arrayList.Add(Parameters[SOURCE]);
                    arrayList.Add(Parameters[STREAM_FORMAT]);
                    arrayList.Add(Parameters[STR_POS]);
                    arrayList.Add(Parameters[STR_NEG]);
                    arrayList.Add(Parameters[STR_PRI]);
                    arrayList.Add(Parameters[STR_SEC]);
                    arrayList.Add(Parameters[STR_TER]);
                    arrayList.Add(Parameters[STR_GROSS]);
                    arrayList.Add(Parameters[STR_TARE]);
                    arrayList.Add(Parameters[STR_NET]);
                    arrayList.Add(Parameters[STR_MOTION]);
                    arrayList.Add(Parameters[STR_OK]);
                    arrayList.Add(Parameters[STR_RANGE]);
                    arrayList.Add(Parameters[STR_INVALID]);
                }
            }

            foreach (object o in arrayList)
            {
                // A setting returns false only when one of its lines failed and the error callback
                // asked to stop; a read-only setting returns true without sending. The first false
                // ends the loop, so the settings after it are not sent.
                if (!((SerialCommandBase)o).SendToIndicator(IndicatorComm, callbackFunc))
                {
                    return false;
                }
            }

            // True when every listed setting was sent, skipped as read-only, or failed with a
            // callback that chose to go on.
            return true;
        }
    }
}
