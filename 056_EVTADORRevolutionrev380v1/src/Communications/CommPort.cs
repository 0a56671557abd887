/*
 * Represents one indicator communication port: the RS-232 port with suffix "#1" or the USB port
 * with suffix "#4". Its settings come from the CommPort dataset and are keyed by EDP.* or USB.*
 * command names. Both constructors pass the same XPath to the base class, so every port starts
 * from the same dataset. LoadXmlParameters then removes the keys that belong to the other kind of
 * port. GetPrintData formats the remaining keys as a printable section, and MachineValue turns the
 * suffix into a port name.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;

using EVTADOR.Revolution.rev380.v1.Base;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev380.v1.Communications
{
    [Serializable]
    public class CommPort : IndicatorChildBase, IChildPrint
    {
        /// <summary>
        /// RS-232 keys. They are also the names used in Parameters, and LoadXmlParameters removes
        /// all of them from the USB port.
        /// </summary>
        public const string BAUD_RATE_COMMAND = "EDP.BAUD";
        public const string DATA_BITS_COMMAND = "EDP.BITS";
        public const string TERMINATION_COMMAND = "EDP.TERMIN";
        public const string STOP_BITS_COMMAND = "EDP.STOPBITS";
        public const string ECHO_COMMAND = "EDP.ECHO";
        public const string RESPONSE_COMMAND = "EDP.RESPONSE";
        public const string EOL_DELAY_COMMAND = "EDP.EOLDLY";
        public const string ADDRESS_COMMAND = "EDP.ADDRESS";
        /// <summary>
        /// USB keys. For any suffix other than "#4", LoadXmlParameters removes these, so only the
        /// RS-232 keys remain.
        /// </summary>
        public const string USB_TRIGGER_COMMAND = "USB.TRIGGER";
        public const string USB_TERMINATION_COMMAND = "USB.LINETERM";
        public const string USB_ECHO_COMMAND = "USB.ECHO";
        public const string USB_RESPONSE_COMMAND = "USB.RESPONSE";
        public const string USB_EOL_DELAY_COMMAND = "USB.EOLDLY";

        /// <summary>
        /// Belongs with the RS-232 keys even though it is declared apart from them: it is printed
        /// only in the non-USB branch and removed for "#4".
        /// </summary>
        public const string TRIGGER_COMMAND = "EDP.TRIGGER";
     
        /// <summary>
        /// Both constructors use this, so each instance reads the same dataset and depends on
        /// LoadXmlParameters to split it by suffix.
        /// </summary>
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='CommPort']";

        /// <summary>
        /// Passes an existing CommPort to the base constructor along with the indicator and suffix;
        /// the suffix still decides which keys survive loading.
        /// </summary>
        public CommPort(XmlDocument xmlDoc, Indicator indicator, string commandSuffix, CommPort commPort)
            : base(xmlDoc, XPATH, commPort, indicator, commandSuffix)
        {

        }

        public CommPort(XmlDocument xmlDoc, Indicator indicator, string commandSuffix)
            : base(xmlDoc, XPATH, indicator, 20, commandSuffix)
        {

        }

        /// <summary>
        /// A header line is written only for "#1" and "#4". Any other suffix gets no header but
        /// still takes the RS-232 branch below. For "#4" five USB keys are printed; otherwise eight
        /// RS-232 keys are printed, and ADDRESS_COMMAND is never printed. Each line has the form
        /// "Label: value" and ends with CRLF.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            StringBuilder printData = new StringBuilder(MaxPrintLength);

            if (CommandSuffix == "#1")
            {
                printData.Append(pc.SectionToken + "RS-232 (Port" + CommandSuffix + ")\r\n");
            }
            else if (CommandSuffix == "#4")
            {
                printData.Append(pc.SectionToken + "USBCOM (Port" + CommandSuffix + ")\r\n");
            }
            if (this.CommandSuffix == "#4")
            {
                printData.Append(string.Format("Trigger{0}{1}\r\n", ": ", this.Parameters[USB_TRIGGER_COMMAND]));
                printData.Append(string.Format("Termination{0}{1}\r\n", ": ", this.Parameters[USB_TERMINATION_COMMAND]));
                printData.Append(string.Format("Echo{0}{1}\r\n", ": ", this.Parameters[USB_ECHO_COMMAND]));
                printData.Append(string.Format("Response{0}{1}\r\n", ": ", this.Parameters[USB_RESPONSE_COMMAND]));
                printData.Append(string.Format("End of Line Delay{0}{1}\r\n", ": ", this.Parameters[USB_EOL_DELAY_COMMAND]));
            }
            else
            {
                printData.Append(string.Format("Baud Rate{0}{1}\r\n", ": ", this.Parameters[BAUD_RATE_COMMAND]));
                printData.Append(string.Format("Data Bits{0}{1}\r\n", ": ", this.Parameters[DATA_BITS_COMMAND]));
                printData.Append(string.Format("Trigger{0}{1}\r\n", ": ", this.Parameters[TRIGGER_COMMAND]));
                printData.Append(string.Format("Stop Bits{0}{1}\r\n", ": ", this.Parameters[STOP_BITS_COMMAND]));
                printData.Append(string.Format("Termination{0}{1}\r\n", ": ", this.Parameters[TERMINATION_COMMAND]));
                printData.Append(string.Format("End of Line Delay{0}{1}\r\n", ": ", this.Parameters[EOL_DELAY_COMMAND]));
                printData.Append(string.Format("Echo{0}{1}\r\n", ": ", this.Parameters[ECHO_COMMAND]));
                printData.Append(string.Format("Response{0}{1}\r\n", ": ", this.Parameters[RESPONSE_COMMAND]));
            }
            // The blank line separates this port's block from the next one when the collection
            // joins them together.
            printData.Append("\r\n");

            return printData.ToString();
        }

        /// <summary>
        /// The base load runs first because the keys only exist after it, and only then can they be
        /// filtered. Each removal is guarded by ContainsKey, so a dataset that lacks some keys is
        /// handled. Example: for "#4" all nine EDP.* keys, including EDP.ADDRESS, are removed and
        /// the USB.* keys are left; for "#1" the five USB.* keys are removed.
        /// </summary>
        protected override void LoadXmlParameters()
        {
            base.LoadXmlParameters();
            if (CommandSuffix == "#4")
            {
                if (Parameters.ContainsKey(TRIGGER_COMMAND))
                {
                    Parameters.Remove(TRIGGER_COMMAND);
                }
                if (Parameters.ContainsKey(BAUD_RATE_COMMAND))
                {
                    Parameters.Remove(BAUD_RATE_COMMAND);
                }
                if (Parameters.ContainsKey(DATA_BITS_COMMAND))
                {
                    Parameters.Remove(DATA_BITS_COMMAND);
                }
                if (Parameters.ContainsKey(TERMINATION_COMMAND))
                {
                    Parameters.Remove(TERMINATION_COMMAND);
                }
                if (Parameters.ContainsKey(STOP_BITS_COMMAND))
                {
                    Parameters.Remove(STOP_BITS_COMMAND);
                }
                if (Parameters.ContainsKey(ECHO_COMMAND))
                {
                    Parameters.Remove(ECHO_COMMAND);
                }
                if (Parameters.ContainsKey(RESPONSE_COMMAND))
                {
                    Parameters.Remove(RESPONSE_COMMAND);
                }
                if (Parameters.ContainsKey(EOL_DELAY_COMMAND))
                {
                    Parameters.Remove(EOL_DELAY_COMMAND);
                }
                if (Parameters.ContainsKey(ADDRESS_COMMAND))
                {
                    Parameters.Remove(ADDRESS_COMMAND);
                }
            }
            else
            {
                if (Parameters.ContainsKey(USB_TRIGGER_COMMAND))
                {
                    Parameters.Remove(USB_TRIGGER_COMMAND);
                }
                if (Parameters.ContainsKey(USB_TERMINATION_COMMAND))
                {
                    Parameters.Remove(USB_TERMINATION_COMMAND);
                }
                if (Parameters.ContainsKey(USB_ECHO_COMMAND))
                {
                    Parameters.Remove(USB_ECHO_COMMAND);
                }
                if (Parameters.ContainsKey(USB_RESPONSE_COMMAND))
                {
                    Parameters.Remove(USB_RESPONSE_COMMAND);
                }
                if (Parameters.ContainsKey(USB_EOL_DELAY_COMMAND))
                {
                    Parameters.Remove(USB_EOL_DELAY_COMMAND);
                }
            }
        }

        /// <summary>
        /// Strips leading '#' characters from the suffix, so "#1" gives "PORT1" and "#4" gives
        /// "PORT4".
        /// </summary>
        public string MachineValue 
        { 
            get
            {
                return "PORT" + this.CommandSuffix.TrimStart('#');
            } 
        }
    }
}
