/*
 * Models one indicator comm port as a set of parameters keyed by command name and tagged with a
 * suffix such as "#1". After the base class loads parameters from the CommPort dataset,
 * LoadXmlParameters trims the set to the port's kind. For "#4" it removes the EDP.* keys, for the
 * other ports it removes the USB.* keys, and it removes address and duplex from every port except
 * "#3". GetPrintData then reads exactly the keys that survive, so the pruning and the print layout
 * must name the same commands.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Text;

using EVTADOR.Revolution.rev680.v1.Base;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev680.v1.Communications
{
    /// <summary>
    /// This class models a comm port. Each comm port has a suffix of #1-#4, #1 being internal COM1 (rs-232),
    /// #3 being internal COM3 (rs-485), #4 being internal USBCOM, port. EDP.* commands use these suffixes as 
    /// an identifier for the port.
	/// </summary>
    [Serializable]
    public class CommPort : IndicatorChildBase, IChildPrint
    {
		#region Constants

        /// <summary>
        /// Parameter keys used by the serial ports; the "#4" port has these removed when it loads.
        /// </summary>
        public const string TYPE_COMMAND			= "EDP.INPUT";
        public const string BAUD_RATE_COMMAND		= "EDP.BAUD";			
		public const string DATA_BITS_COMMAND		= "EDP.BITS";
		public const string TERMINATION_COMMAND		= "EDP.TERMIN";
		public const string STOP_BITS_COMMAND = "EDP.STOPBITS";
		public const string ECHO_COMMAND			= "EDP.ECHO";
		public const string RESPONSE_COMMAND		= "EDP.RESPONSE";
        public const string EOL_DELAY_COMMAND		= "EDP.EOLDLY";
        public const string HANDSHAKE_COMMAND		= "EDP.HANDSHK";
		public const string ADDRESS_COMMAND			= "EDP.ADDRESS";

        /// <summary>
        /// USB.* keys used only by the "#4" port; every other port removes them when it loads.
        /// </summary>
        public const string USB_TYPE_COMMAND = "USB.INPUT";
        public const string USB_TERMINATION_COMMAND	= "USB.LINETERM";
		public const string USB_ECHO_COMMAND			= "USB.ECHO";
        public const string USB_RESPONSE_COMMAND		= "USB.RESPONSE";
        public const string USB_EOL_DELAY_COMMAND		= "USB.EOLDLY";

        /// <summary>
        /// Selects the CommPort dataset in the configuration XML that the base class reads
        /// parameters from.
        /// </summary>
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='CommPort']";

		#endregion

	
		#region Constructor

        /// <summary>
        /// Builds a port from an existing CommPort, which is handed to the base class together with
        /// the dataset path and suffix.
        /// </summary>
        public CommPort(XmlDocument xmlDoc, Indicator indicator, string commandSuffix, CommPort commPort) 
			: base(xmlDoc, XPATH, commPort, indicator, commandSuffix) { }


        /// <summary>
        /// Builds a port from the XML dataset alone; the collection creates its four ports with
        /// this overload.
        /// </summary>
        public CommPort(XmlDocument xmlDoc, Indicator indicator, string commandSuffix) 
			: base(xmlDoc, XPATH, indicator, 20, commandSuffix) { }

		#endregion


        #region IChildPrint
     
        /// <summary>
        /// Emits a heading chosen by suffix, then one "Label: value" line per parameter, then a
        /// blank line. The "#4" branch reads only USB.* keys and the other branch reads only EDP.*
        /// keys, which matches what LoadXmlParameters kept for each kind of port.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc) 
        {
            StringBuilder sb = new StringBuilder(MaxPrintLength);

            // "#1" and "#2" both print as RS-232, and an unknown suffix falls through to a generic
            // "Comm Port" heading; for example, "#3" gives "RS-485 (Port#3)".
            if (CommandSuffix == CommPortCollection.COMM_1_PORT_SUFFIX)
                sb.Append(string.Format("{0}RS-232 (Port{1})\r\n", pc.SectionToken, CommandSuffix));
            else if (CommandSuffix == CommPortCollection.COMM_2_PORT_SUFFIX)
                sb.Append(string.Format("{0}RS-232 (Port{1})\r\n", pc.SectionToken, CommandSuffix));
            else if (CommandSuffix == CommPortCollection.COMM_3_PORT_SUFFIX)
                sb.Append(string.Format("{0}RS-485 (Port{1})\r\n", pc.SectionToken, CommandSuffix));
            else if (CommandSuffix == CommPortCollection.COMM_4_PORT_SUFFIX)
                sb.Append(string.Format("{0}USBCOM (Port{1})\r\n", pc.SectionToken, CommandSuffix));
            else
                sb.Append(string.Format("{0}Comm Port {1}\r\n", pc.SectionToken, CommandSuffix));

            if (CommandSuffix == CommPortCollection.COMM_4_PORT_SUFFIX)	// USB COM
			{
                sb.Append("Type: "					+ Parameters[USB_TYPE_COMMAND].ToString()	+ "\r\n");
                sb.Append("Termination: "			+ Parameters[USB_TERMINATION_COMMAND].ToString()	+ "\r\n");
                sb.Append("Echo: "					+ Parameters[USB_ECHO_COMMAND].ToString()	+ "\r\n");
                sb.Append("Response: "				+ Parameters[USB_RESPONSE_COMMAND].ToString()	+ "\r\n");
                sb.Append("End of Line Delay: "		+ Parameters[USB_EOL_DELAY_COMMAND].ToString()	+ "\r\n");
			}
			else
			{
                sb.Append("Baud Rate: "				+ Parameters[BAUD_RATE_COMMAND].ToString() + "\r\n");
                sb.Append("Handshaking: "			+ Parameters[HANDSHAKE_COMMAND].ToString() + "\r\n");
                sb.Append("Data Bits: "				+ Parameters[DATA_BITS_COMMAND].ToString() + "\r\n");
                sb.Append("Type: "					+ Parameters[TYPE_COMMAND].ToString() + "\r\n");
                
                sb.Append("Stop Bits: "				+ Parameters[STOP_BITS_COMMAND].ToString() + "\r\n");
                sb.Append("Termination: "			+ Parameters[TERMINATION_COMMAND].ToString() + "\r\n");
                sb.Append("End of Line Delay: "		+ Parameters[EOL_DELAY_COMMAND].ToString() + "\r\n");
                sb.Append("Echo: "					+ Parameters[ECHO_COMMAND].ToString() + "\r\n");
                sb.Append("Response: "				+ Parameters[RESPONSE_COMMAND].ToString() + "\r\n");

				// Address and duplex lines appear only for "#3", the only serial port that keeps
				// those parameters after loading.
				if (CommandSuffix == CommPortCollection.COMM_3_PORT_SUFFIX)
				{
					sb.Append("RS-485 Address: "	+ Parameters[ADDRESS_COMMAND].ToString() + "\r\n");
					sb.Append("RS-485 Duplex: "		+ Parameters[DUPLEX_COMMAND].ToString() + "\r\n");
				}
			}

            // The trailing blank line separates this port's section from the next one the
            // collection appends.
            sb.Append("\r\n");
            return sb.ToString();
        }

        #endregion


		#region Properties

        /// <summary>
        /// LoadXmlParameters never removes this key, so any value loaded for it stays on all four
        /// ports.
        /// </summary>
        public const string TRIGGER_COMMAND = "EDP.TRIGGER";
        public const string DUPLEX_COMMAND = "EDP.DUPLEX";

        /// <summary>
        /// Leading "#" characters are trimmed from the suffix, so "#3" becomes "PORT3".
        /// </summary>
        public string MachineValue
        {
            get 
            { 
                return string.Format("PORT{0}", CommandSuffix.TrimStart('#')); 
            } 
        }

		#endregion


		#region Protected Methods

		/// <summary>
		/// The base load runs first so that Parameters is filled before anything is removed. Each
		/// removal is guarded by ContainsKey, so a key absent from the dataset is simply skipped.
		/// </summary>
		protected override void LoadXmlParameters()
		{
			base.LoadXmlParameters();

			// The USB port drops every EDP.* key declared in this class except the trigger
			// command.
			if (CommandSuffix == CommPortCollection.COMM_4_PORT_SUFFIX)	// usbcom
			{
				if (Parameters.ContainsKey(TYPE_COMMAND))
					Parameters.Remove(TYPE_COMMAND);

				if (Parameters.ContainsKey(BAUD_RATE_COMMAND))
					Parameters.Remove(BAUD_RATE_COMMAND);

				if (Parameters.ContainsKey(DATA_BITS_COMMAND))
					Parameters.Remove(DATA_BITS_COMMAND);	

				if (Parameters.ContainsKey(TERMINATION_COMMAND))
					Parameters.Remove(TERMINATION_COMMAND);

				if (Parameters.ContainsKey(STOP_BITS_COMMAND))
					Parameters.Remove(STOP_BITS_COMMAND);

				if (Parameters.ContainsKey(ECHO_COMMAND))
					Parameters.Remove(ECHO_COMMAND);

				if (Parameters.ContainsKey(RESPONSE_COMMAND))
					Parameters.Remove(RESPONSE_COMMAND);

				if (Parameters.ContainsKey(EOL_DELAY_COMMAND))
					Parameters.Remove(EOL_DELAY_COMMAND);

				if (Parameters.ContainsKey(HANDSHAKE_COMMAND))
					Parameters.Remove(HANDSHAKE_COMMAND);

				if (Parameters.ContainsKey(ADDRESS_COMMAND))
					Parameters.Remove(ADDRESS_COMMAND);

				if (Parameters.ContainsKey(DUPLEX_COMMAND))
					Parameters.Remove(DUPLEX_COMMAND);

				if (Parameters.ContainsKey(ADDRESS_COMMAND))
					Parameters.Remove(ADDRESS_COMMAND);
			}
			else
			{
				// Serial ports drop all five USB.* keys.
				if (Parameters.ContainsKey(USB_TYPE_COMMAND))
					Parameters.Remove(USB_TYPE_COMMAND);

				if (Parameters.ContainsKey(USB_TERMINATION_COMMAND))
					Parameters.Remove(USB_TERMINATION_COMMAND);

				if (Parameters.ContainsKey(USB_ECHO_COMMAND))
					Parameters.Remove(USB_ECHO_COMMAND);

				if (Parameters.ContainsKey(USB_RESPONSE_COMMAND))
					Parameters.Remove(USB_RESPONSE_COMMAND);

				if (Parameters.ContainsKey(USB_EOL_DELAY_COMMAND))
					Parameters.Remove(USB_EOL_DELAY_COMMAND);

				// Ports "#1" and "#2" also lose the RS-485 address and duplex settings.
				if (CommandSuffix != CommPortCollection.COMM_3_PORT_SUFFIX)
				{
					if (Parameters.ContainsKey(DUPLEX_COMMAND))
						Parameters.Remove(DUPLEX_COMMAND);

					if (Parameters.ContainsKey(ADDRESS_COMMAND))
						Parameters.Remove(ADDRESS_COMMAND);
				}
			}
		}
		#endregion
    }
}
