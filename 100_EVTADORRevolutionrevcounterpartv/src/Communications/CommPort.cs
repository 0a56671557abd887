using System;
using System.Text;
using System.Drawing.Printing;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.revcounterpart.v204.Base;

namespace EVTADOR.Revolution.revcounterpart.v204.Communications
{
    /// <summary>
    /// Represents the collection of commands that control communications through a
    /// specific port of an indicator.
    /// </summary>
    [Serializable]
    public class CommPort : IndicatorChildBase, IChildPrint
    {
        /// <summary>
        /// Selects the CommPort dataset in the configuration XML; both constructors hand this path
        /// to the base class.
        /// </summary>
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='CommPort']";
        public CommPort(XmlDocument xmlDoc, Indicator indicator,
                        string commandSuffix) : base(xmlDoc, XPATH, indicator, 20,
                                                     commandSuffix)
        {
        }

        /// <summary>
        /// Reloads the base parameters, then replaces the input parameter with one whose choices
        /// depend on which port this is. For any suffix other than "#1", "#2" or "#3", the input
        /// parameter stays as the base load left it.
        /// </summary>
        protected override void LoadXMLParameters()
        {
            base.LoadXMLParameters();
            TextList algorithms = null;

            // Port 1 is the only port that offers the two serial scale modes.
            if (CommandSuffix == "#1")
            {
                // The two comma lists have the same count and order, so keep them in step when
                // adding or removing a mode.
                algorithms = new TextList("Command Processor,Scanner,LFT Serial Scale,Industrial Serial Scale", "CMD,SCANNER,SCALE,IND SC");
                // Removing the base-loaded entry first keeps the Add below from meeting an
                // existing key.
                if(Parameters.ContainsKey(SERIAL_INPUT))
                    Parameters.Remove(SERIAL_INPUT);
                SerialCommandList EDPInput = new SerialCommandList(SERIAL_INPUT, CommandSuffix, algorithms, ConfigDoc, XPATH, Indicator);
                Parameters.Add(SERIAL_INPUT, EDPInput);
            }
            // Port 2 offers only the command processor and scanner modes.
            if (CommandSuffix == "#2")
            {
                algorithms = new TextList("Command Processor,Scanner", "CMD,SCANNER");
                if (Parameters.ContainsKey(SERIAL_INPUT))
                    Parameters.Remove(SERIAL_INPUT);
                SerialCommandList EDPInput = new SerialCommandList(SERIAL_INPUT, CommandSuffix, algorithms, ConfigDoc, XPATH, Indicator);
                Parameters.Add(SERIAL_INPUT, EDPInput);
            }
            // Port 3 adds keyboard input to the command processor and scanner modes.
            if (CommandSuffix == "#3")
            {
                algorithms = new TextList("Command Processor,Scanner,Keyboard", "CMD,SCANNER,KEYBOARD");
                if (Parameters.ContainsKey(SERIAL_INPUT))
                    Parameters.Remove(SERIAL_INPUT);
                SerialCommandList EDPInput = new SerialCommandList(SERIAL_INPUT, CommandSuffix, algorithms, ConfigDoc, XPATH, Indicator);
                Parameters.Add(SERIAL_INPUT, EDPInput);
            }
        }

        /// <summary>
        /// Represents the scale's baud rate.
        /// </summary>
        public const string BAUD_RATE_COMMAND = "EDP.BAUD";

        /// <summary>
        /// Represents the number of data bits.
        /// </summary>
        public const string DATA_BITS_COMMAND = "EDP.BITS";

        /// <summary>
        /// Represents the number of stop bits.
        /// </summary>
        public const string STOP_BITS_COMMAND = "EDP.STOPBITS";

        /// <summary>
        /// Represents the termination condition for closing a port.
        /// </summary>
        public const string TERMINATION_COMMAND = "EDP.TERMIN";

        /// <summary>
        /// Represents whether characters echo to the indicator.
        /// </summary>
        public const string ECHO_COMMAND = "EDP.ECHO";

        /// <summary>
        /// Represents the delay after end of line at end of transmission.
        /// </summary>
        public const string EOL_DELAY_COMMAND = "EDP.EOLDLY";

        /// <summary>
        /// Represents a string to print.
        /// </summary>
        public const string PRINT_MESSAGE = "EDP.PRNMSG";

        /// <summary>
        /// Represents the input source of the port.
        /// </summary>
        public const string SERIAL_INPUT = "EDP.INPUT";

        /// <summary>
        /// Represents the string to transmit for a header.
        /// </summary>
        public const string HEADERS = "EDP.HEADERS";

        /// <summary>
        /// Represents the response from the connected scale to a command.
        /// </summary>
        public const string RESPONSE = "EDP.RESPONSE";

        /// <summary>
        /// Represents creating a weight stream.
        /// </summary>
        public const string STREAM = "EDP.STREAM";

        /// <summary>
        /// Represents where the scale is to take the weight data from to stream.
        /// </summary>
        public const string SOURCE = "EDP.SOURCE";

        /// <summary>
        /// Represents the weight stream format.
        /// </summary>
        public const string STREAM_FORMAT = "EDP.SFMT";

        /// <summary>
        /// Represents the string replacement for a positive polarity.
        /// </summary>
        public const string STR_POS = "STR.POS";

        /// <summary>
        /// Represents the string replacement for a negative polarity.
        /// </summary>
        public const string STR_NEG = "STR.NEG";

        /// <summary>
        /// Represents the string replacement for the primary interval 
        /// </summary>
        public const string STR_PRI = "STR.PRI";

        /// <summary>
        /// Represents the string replacement for the secondary interval. 
        /// </summary>
        public const string STR_SEC = "STR.SEC";

        /// <summary>
        /// Represents the string replacement for the tertiary interval. 
        /// </summary>
        public const string STR_TER = "STR.TER";

        /// <summary>
        /// Represents the string token gross weight. 
        /// </summary>
        public const string STR_GROSS = "STR.GROSS";

        /// <summary>
        /// Represents the string replacement for a tare weight designation. 
        /// </summary>
        public const string STR_TARE = "STR.TARE";

        /// <summary>
        /// Represents the string replacement for a net weight designation. 
        /// </summary>
        public const string STR_NET = "STR.NET";

        /// <summary>
        /// Represents the string replacement for a motion designation. 
        /// </summary>
        public const string STR_MOTION = "STR.MOTION";

        /// <summary>
        /// Represents the string replacement for a within range state designation. 
        /// </summary>
        public const string STR_OK = "STR.OK";

        /// <summary>
        /// Represents the string replacement for a range state designation. 
        /// </summary>
        public const string STR_RANGE = "STR.RANGE";

        /// <summary>
        /// Represents the string replacement for an invalid state designation. 
        /// </summary>
        public const string STR_INVALID = "STR.INVALID";

        /// <summary>
        /// Builds this port from an existing CommPort passed to the base, rather than from the
        /// numeric argument the other constructor uses.
        /// </summary>
        public CommPort(XmlDocument xmlDoc, Indicator indicator, string commandSuffix, CommPort commPort) : base(xmlDoc, XPATH, commPort, indicator, commandSuffix)
        {
        }

        /// <summary>
        /// Retrieve the printable report data
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            // MaxPrintLength only sets the starting capacity, and the builder grows past it if the
            // report is longer.
            StringBuilder ret = new StringBuilder(IndicatorChildBase.MaxPrintLength);

            // The section token from the print controller opens this port's block, and the suffix
            // names the port, as in "Comm Port #2".
            ret.Append(pc.SectionToken + "Comm Port " + CommandSuffix + "\r\n");
            // Every key read in this report must already be in Parameters.
            ret.Append("Baud Rate: " + Parameters[BAUD_RATE_COMMAND].ToString() + "\r\n");
            ret.Append("Data Bits: " + Parameters[DATA_BITS_COMMAND].ToString() + "\r\n");
            ret.Append("Stop Bits: " + Parameters[STOP_BITS_COMMAND].ToString() + "\r\n");
            ret.Append("Termination: " + Parameters[TERMINATION_COMMAND].ToString() + "\r\n");
            ret.Append("Echo: " + Parameters[ECHO_COMMAND].ToString() + "\r\n");
            ret.Append("End of Line Delay: " + Parameters[EOL_DELAY_COMMAND].ToString() + "\r\n");
            ret.Append("Print Message: " + Parameters[PRINT_MESSAGE].ToString() + "\r\n");
            ret.Append("Input: " + Parameters[SERIAL_INPUT].ToString() + "\r\n");
            ret.Append("Headers: " + Parameters[HEADERS].ToString() + "\r\n");
            ret.Append("Response: " + Parameters[RESPONSE].ToString() + "\r\n");
            ret.Append("Stream: " + Parameters[STREAM].ToString() + "\r\n");
            ret.Append("Source: " + Parameters[SOURCE].ToString() + "\r\n");
            ret.Append("Stream Format: " + Parameters[STREAM_FORMAT].ToString() + "\r\n");
            // This line prints the same stored value as the line above.
            ret.Append("Custom Stream Format: " + Parameters[STREAM_FORMAT].ToString() + "\r\n");
            ret.Append("Stream Positive Polarity: " + Parameters[STR_POS].ToString() + "\r\n");
            ret.Append("Stream Negative Polarity: " + Parameters[STR_NEG].ToString() + "\r\n");
            ret.Append("Stream Primary Token: " + Parameters[STR_PRI].ToString() + "\r\n");
            ret.Append("Stream Secondary Token: " + Parameters[STR_SEC].ToString() + "\r\n");
            ret.Append("Stream Tertiary Token: " + Parameters[STR_TER].ToString() + "\r\n");
            ret.Append("Stream Gross Token: " + Parameters[STR_GROSS].ToString() + "\r\n");
            ret.Append("Stream Tare Token: " + Parameters[STR_TARE].ToString() + "\r\n");
            ret.Append("Stream Net Token: " + Parameters[STR_NET].ToString() + "\r\n");
            ret.Append("Stream Motion Token: " + Parameters[STR_MOTION].ToString() + "\r\n");
            ret.Append("Stream OK Token: " + Parameters[STR_OK].ToString() + "\r\n");
            ret.Append("Stream Range Token: " + Parameters[STR_RANGE].ToString() + "\r\n");
            ret.Append("Stream Invalid Token: " + Parameters[STR_INVALID].ToString() + "\r\n");
            // The blank line separates this port's block from the next section.
            ret.Append("\r\n");

            return ret.ToString();
        }

        /// <summary>
        /// Sends the port settings in a fixed order and stops at the first setting that fails.
        /// Settings later in the list are then not sent, and the error callback is passed down to
        /// each setting.
        /// </summary>
        protected override bool SendToIndicatorImpl(IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc)
        {
            // The foreach casts each entry to SerialCommandBase, so any entry of another type
            // throws an InvalidCastException. The stream setting is printed in the report but is
            // not part of this list.
            foreach (SerialCommandBase currObj in new object[]{Parameters[BAUD_RATE_COMMAND],
                Parameters[DATA_BITS_COMMAND],Parameters[STOP_BITS_COMMAND],Parameters[TERMINATION_COMMAND],Parameters[ECHO_COMMAND],Parameters[RESPONSE],
                Parameters[EOL_DELAY_COMMAND],Parameters[SERIAL_INPUT],Parameters[HEADERS],Parameters[PRINT_MESSAGE],
                Parameters[STREAM_FORMAT],Parameters[SOURCE],Parameters[STR_POS],Parameters[STR_NEG],
                Parameters[STR_PRI],Parameters[STR_SEC], Parameters[STR_TER],Parameters[STR_GROSS],Parameters[STR_TARE],Parameters[STR_NET],Parameters[STR_MOTION],
                Parameters[STR_OK],Parameters[STR_RANGE],Parameters[STR_INVALID]})
            {
                // The first failure returns false at once, so the indicator is left holding only
                // the settings that came before it.
                if (!currObj.SendToIndicator(IndicatorComm, callbackFunc))
                    return false;
            }

            // This is reached only when every setting in the list was sent.
            return true;
        }
    }
}
