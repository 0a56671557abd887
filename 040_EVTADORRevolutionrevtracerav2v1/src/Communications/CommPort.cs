/*
 * Models one communications port of the indicator as a set of named parameters read from the
 * CommPort dataset of the XML document. The command suffix decides which family of parameters the
 * port keeps. After the base class loads the dataset, LoadXmlParameters strips the USB-prefixed
 * commands from serial ports and the EDP-prefixed commands from port #4, so later code sees only
 * one family. GetPrintData reads that same family back to build a text block, and MachineValue
 * turns the suffix into a PORTn label.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.revtracerav2.v1.Base;

#endregion

namespace EVTADOR.Revolution.revtracerav2.v1.Communications
{
    [Serializable]
    public class CommPort : IndicatorChildBase, IChildPrint
    {
        #region Data Members

        /// <summary>
        /// EDP-prefixed commands are the parameter keys kept for every suffix other than #4; the
        /// print block lists them in its own order, not in this declaration order.
        /// </summary>
        public const string TYPE_COMMAND = "EDP.TRIGGER";
        public const string BAUD_RATE_COMMAND = "EDP.BAUD";
        public const string DATA_BITS_COMMAND = "EDP.BITS";
        public const string TERMINATION_COMMAND = "EDP.TERMIN";
        public const string STOP_BITS_COMMAND = "EDP.STOPBITS";
        public const string ECHO_COMMAND = "EDP.ECHO";
        public const string RESPONSE_COMMAND = "EDP.RESPONSE";
        public const string EOL_DELAY_COMMAND = "EDP.EOLDLY";
        public const string HANDSHAKE_COMMAND = "EDP.HANDSHK";

        // USB specific commands
        public const string USB_TYPE_COMMAND = "USB.TRIGGER";
        /// <summary>
        /// USB-prefixed commands are kept only for suffix #4; this family has no baud, data-bit,
        /// stop-bit or handshake entry, so those lines never print for that port.
        /// </summary>
        public const string USB_TERMINATION_COMMAND = "USB.LINETERM";
        public const string USB_ECHO_COMMAND = "USB.ECHO";
        public const string USB_RESPONSE_COMMAND = "USB.RESPONSE";
        public const string USB_EOL_DELAY_COMMAND = "USB.EOLDLY";

        /// <summary>
        /// Both constructors pass this same path, so ports differ only by the suffix they carry.
        /// </summary>
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='CommPort']";

        #endregion

        #region Constructors

        /// <summary>
        /// Hands an existing CommPort to the base constructor together with the same XPath,
        /// indicator and suffix; the collection shown here calls only the other overload.
        /// </summary>
        public CommPort(XmlDocument xmlDoc, Indicator indicator, string commandSuffix, CommPort commPort)
            : base(xmlDoc, XPATH, commPort, indicator, commandSuffix)
        { }

        /// <summary>
        /// Overload used by CommPortCollection.CreateChildren; the 20 goes straight to the base
        /// constructor.
        /// </summary>
        public CommPort(XmlDocument xmlDoc, Indicator indicator, string commandSuffix)
            : base(xmlDoc, XPATH, indicator, 20, commandSuffix)
        { }

        #endregion

        #region IChildPrint

        /// <summary>
        /// Builds the port's printable section: a header line chosen by suffix, one 'Label: value'
        /// line per kept parameter, and a closing blank line that separates this port from the next
        /// when the collection concatenates them.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            StringBuilder sb = new StringBuilder(MaxPrintLength);

            // #1 and #2 share the RS-232 header and differ only by suffix, e.g. '#2' gives 'RS-232
            // (Port#2)'; #4 is labelled USBCOM, and any other suffix falls back to a generic 'Comm
            // Port' header.
            if (this.CommandSuffix == CommPortCollection.COMM_1_PORT_SUFFIX)
                sb.Append(string.Format("{0}RS-232 (Port{1})\r\n", pc.SectionToken, this.CommandSuffix));
            else if (this.CommandSuffix == CommPortCollection.COMM_2_PORT_SUFFIX)
                sb.Append(string.Format("{0}RS-232 (Port{1})\r\n", pc.SectionToken, this.CommandSuffix));
            else if (this.CommandSuffix == CommPortCollection.COMM_4_PORT_SUFFIX)
                sb.Append(string.Format("{0}USBCOM (Port{1})\r\n", pc.SectionToken, this.CommandSuffix));
            else
                sb.Append(string.Format("{0}Comm Port {1}\r\n", pc.SectionToken, this.CommandSuffix));

            // This test mirrors the one in LoadXmlParameters: the keys read below are the family
            // that method leaves for this suffix, since the other family has been removed.
            if (this.CommandSuffix == CommPortCollection.COMM_4_PORT_SUFFIX)
            {
                sb.Append("Type: " + Parameters[USB_TYPE_COMMAND].ToString() + "\r\n");
                sb.Append("Termination: " + Parameters[USB_TERMINATION_COMMAND].ToString() + "\r\n");
                sb.Append("Echo: " + Parameters[USB_ECHO_COMMAND].ToString() + "\r\n");
                sb.Append("Response: " + Parameters[USB_RESPONSE_COMMAND].ToString() + "\r\n");
                sb.Append("End of Line Delay: " + Parameters[USB_EOL_DELAY_COMMAND].ToString() + "\r\n");
            }
            else
            {
                sb.Append("Baud Rate: " + Parameters[BAUD_RATE_COMMAND].ToString() + "\r\n");
                sb.Append("Handshaking: " + Parameters[HANDSHAKE_COMMAND].ToString() + "\r\n");
                sb.Append("Data Bits: " + Parameters[DATA_BITS_COMMAND].ToString() + "\r\n");
                sb.Append("Type: " + Parameters[TYPE_COMMAND].ToString() + "\r\n");
                sb.Append("Stop Bits: " + Parameters[STOP_BITS_COMMAND].ToString() + "\r\n");
                sb.Append("Termination: " + Parameters[TERMINATION_COMMAND].ToString() + "\r\n");
                sb.Append("End of Line Delay: " + Parameters[EOL_DELAY_COMMAND].ToString() + "\r\n");
                sb.Append("Echo: " + Parameters[ECHO_COMMAND].ToString() + "\r\n");
                sb.Append("Response: " + Parameters[RESPONSE_COMMAND].ToString() + "\r\n");
            }
            sb.Append("\r\n");

            return sb.ToString();
        }

        public string MachineValue
        {
            get
            {
                // TrimStart drops every leading '#', so suffix '#4' yields 'PORT4'.
                return string.Format("PORT{0}", this.CommandSuffix.TrimStart(new char[] { '#' }));
            }
        }

        #endregion

        #region Member Functions

        /// <summary>
        /// The base load runs first so the dataset's parameters exist before the unused family is
        /// pruned; each removal is guarded by ContainsKey, so a command absent from the XML is
        /// skipped.
        /// </summary>
        protected override void LoadXmlParameters()
        {
            base.LoadXmlParameters();

            // Remove the parameters not available for this port
            if (this.CommandSuffix == CommPortCollection.COMM_4_PORT_SUFFIX)
            {
                if (this.Parameters.ContainsKey(TYPE_COMMAND))
                    this.Parameters.Remove(TYPE_COMMAND);
                if (this.Parameters.ContainsKey(BAUD_RATE_COMMAND))
                    this.Parameters.Remove(BAUD_RATE_COMMAND);
                if (this.Parameters.ContainsKey(DATA_BITS_COMMAND))
                    this.Parameters.Remove(DATA_BITS_COMMAND);
                if (this.Parameters.ContainsKey(TERMINATION_COMMAND))
                    this.Parameters.Remove(TERMINATION_COMMAND);
                if (this.Parameters.ContainsKey(STOP_BITS_COMMAND))
                    this.Parameters.Remove(STOP_BITS_COMMAND);
                if (this.Parameters.ContainsKey(ECHO_COMMAND))
                    this.Parameters.Remove(ECHO_COMMAND);
                if (this.Parameters.ContainsKey(RESPONSE_COMMAND))
                    this.Parameters.Remove(RESPONSE_COMMAND);
                if (this.Parameters.ContainsKey(EOL_DELAY_COMMAND))
                    this.Parameters.Remove(EOL_DELAY_COMMAND);
                if (this.Parameters.ContainsKey(HANDSHAKE_COMMAND))
                    this.Parameters.Remove(HANDSHAKE_COMMAND);
            }
            else
            {
                if (this.Parameters.ContainsKey(USB_TYPE_COMMAND))
                    this.Parameters.Remove(USB_TYPE_COMMAND);
                if (this.Parameters.ContainsKey(USB_TERMINATION_COMMAND))
                    this.Parameters.Remove(USB_TERMINATION_COMMAND);
                if (this.Parameters.ContainsKey(USB_ECHO_COMMAND))
                    this.Parameters.Remove(USB_ECHO_COMMAND);
                if (this.Parameters.ContainsKey(USB_RESPONSE_COMMAND))
                    this.Parameters.Remove(USB_RESPONSE_COMMAND);
                if (this.Parameters.ContainsKey(USB_EOL_DELAY_COMMAND))
                    this.Parameters.Remove(USB_EOL_DELAY_COMMAND);
            }
        }

        #endregion
    }
}
