/*
 * Models one serial port's settings, keyed by command names such as EDP.BAUD and read from the EDP
 * dataset of the configuration XML. The base class loads the parameters first. LoadXmlParameters
 * then rebuilds the port-type entry with a choice list chosen by the port suffix, strips the
 * RS-485-only entries from port #1 and narrows its trigger choices, and finally clears the dirty
 * state. GetPrintData reads the same Parameters entries to produce a printable block, and skips
 * the RS-485 lines for port #1 because those entries were removed during loading.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;

using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.revqube3.Base;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.revqube3.Communications
{
	[Serializable]
	public class CommPort : IndicatorChildBase, IChildPrint
	{
        public const string TYPE_COMMAND = "EDP.TYPE";
        public const string BAUD_RATE_COMMAND = "EDP.BAUD";
        public const string DATA_BITS_COMMAND = "EDP.BITS";
        public const string TERMINATION_COMMAND = "EDP.TERMIN";
        public const string STOP_BITS_COMMAND = "EDP.STOPBITS";
        public const string ECHO_COMMAND = "EDP.ECHO";
        public const string RESPONSE_COMMAND = "EDP.RESPONSE";
        public const string EOL_DELAY_COMMAND = "EDP.EOLDLY";
        public const string ADDRESS_COMMAND = "EDP.ADDRESS";
        public const string TRIGGER_COMMAND = "EDP.TRIGGER";
        public const string DUPLEX_COMMAND = "EDP.DUPLEX";
        public const string RSPDLY_COMMAND = "EDP.RSPDLY";

        /// <summary>
        /// Both constructors and every SerialCommandList built in LoadXmlParameters use this path,
        /// so the rebuilt type and trigger entries come from the same EDP dataset as the rest of
        /// the port.
        /// </summary>
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='EDP']";


		public CommPort( XmlDocument xmlDoc, Indicator indicator, string commandSuffix, CommPort commPort ) :
			base(xmlDoc, XPATH, commPort, indicator, commandSuffix)
		{ }

		public CommPort( XmlDocument xmlDoc, Indicator indicator, string commandSuffix ) :
			base(xmlDoc, XPATH, indicator, (uint)UploadRequest.EDP, commandSuffix)
		{ }

		#region IChildPrint Members
		/// <summary>
		/// Builds one section headed by the port suffix, with one "Label: value" line per setting
		/// in a fixed order. Each line ends in CRLF, and a closing blank line keeps the sections
		/// appended by CommPortCollection apart.
		/// </summary>
		string IChildPrint.GetPrintData( IPrintController pc )
		{
			//	Comm port config
			StringBuilder sb = new StringBuilder(MaxPrintLength);
			sb.Append(pc.SectionToken + "Serial Port " + CommandSuffix + "\r\n");
			sb.Append(string.Format("Trigger{0}{1}\r\n", ": ", Parameters[TRIGGER_COMMAND]));
			sb.Append(string.Format("Baud Rate{0}{1}\r\n", ": ", Parameters[BAUD_RATE_COMMAND]));
			sb.Append(string.Format("Data Bits{0}{1}\r\n", ": ", Parameters[DATA_BITS_COMMAND]));
			sb.Append(string.Format("Type{0}{1}\r\n", ": ", Parameters[TYPE_COMMAND]));
			sb.Append(string.Format("Stop Bits{0}{1}\r\n", ": ", Parameters[STOP_BITS_COMMAND]));
			sb.Append(string.Format("Termination{0}{1}\r\n", ": ", Parameters[TERMINATION_COMMAND]));
			sb.Append(string.Format("End of Line Delay{0}{1}\r\n", ": ", Parameters[EOL_DELAY_COMMAND]));
			sb.Append(string.Format("Echo{0}{1}\r\n", ": ", Parameters[ECHO_COMMAND]));
			sb.Append(string.Format("Response{0}{1}\r\n", ": ", Parameters[RESPONSE_COMMAND]));
			sb.Append(string.Format("Response Delay{0}{1}\r\n", ": ", Parameters[RSPDLY_COMMAND]));
			// Port #1 had its address and duplex entries removed in LoadXmlParameters, so these
			// two lines are printed only for the other ports.
			if (CommandSuffix != CommPortCollection.COMM_1_PORT_SUFFIX)
			{
				sb.Append(string.Format("RS-485 Address{0}{1}\r\n", ": ", Parameters[ADDRESS_COMMAND]));
				sb.Append(string.Format("RS-485 Duplex{0}{1}\r\n", ": ", Parameters[DUPLEX_COMMAND]));
			}
			sb.Append("\r\n");

			return sb.ToString();
		}
		#endregion

		/// <summary>
		/// Runs the base load first so Parameters is filled from XML; the removals and replacements
		/// below act on the entries it just created, so this order matters.
		/// </summary>
		protected override void LoadXmlParameters( string xpathRoot )
		{
			base.LoadXmlParameters(xpathRoot);

            // Each TextList pairs two spellings of the same choice set; the combined list offers
            // both RS-232 and RS-485.
            TextList serialRS232 = new TextList("RS-232", "RS232");
            TextList serialRS485 = new TextList("RS-485", "RS485");
            TextList serialRS232RS485 = new TextList("RS-232,RS-485", "RS232,RS485");
            TextList serialTriggerCMD = new TextList("Command", "CMD");

            // Drops whatever type entry the base load produced, so each branch below can add its
            // replacement under the same key without a duplicate.
            if (this.Parameters.ContainsKey(TYPE_COMMAND))
            {
                this.Parameters.Remove(TYPE_COMMAND);
            }

            // Port #1 offers only RS-232 and loses the RS-485 address and duplex settings.
            if (this.CommandSuffix == CommPortCollection.COMM_1_PORT_SUFFIX)
            {
                SerialCommandList serialType = new SerialCommandList(TYPE_COMMAND, this.CommandSuffix, serialRS232, this.ConfigDoc, XPATH, this.Indicator);
                this.Parameters.Add(TYPE_COMMAND, serialType);

                if (this.Parameters.ContainsKey(DUPLEX_COMMAND))
                {
                    this.Parameters.Remove(DUPLEX_COMMAND);
                }

                if (this.Parameters.ContainsKey(ADDRESS_COMMAND))
                {
                    this.Parameters.Remove(ADDRESS_COMMAND);
                }
            }
            else if (this.CommandSuffix == CommPortCollection.COMM_2_PORT_SUFFIX)
            {
                // Port #2 offers only RS-485, and its value is forced to "RS-485" whatever the XML
                // held.
                SerialCommandList serialType = new SerialCommandList(TYPE_COMMAND, this.CommandSuffix, serialRS485, this.ConfigDoc, XPATH, this.Indicator);
                this.Parameters.Add(TYPE_COMMAND, serialType);
                this.Parameters[TYPE_COMMAND].Value = "RS-485";
            }
            else
            {
                // Any other suffix, such as "#3" to "#6", may choose RS-232, RS-485 or both.
                SerialCommandList serialType = new SerialCommandList(TYPE_COMMAND, this.CommandSuffix, serialRS232RS485, this.ConfigDoc, XPATH, this.Indicator);
                this.Parameters.Add(TYPE_COMMAND, serialType);
            }

            if (this.CommandSuffix == CommPortCollection.COMM_1_PORT_SUFFIX)
            {
                // The trigger entry is replaced only if the base load created one, which limits
                // port #1 to the command trigger.
                if (this.Parameters.ContainsKey(TRIGGER_COMMAND))
                {
                    this.Parameters.Remove(TRIGGER_COMMAND);
                    SerialCommandList serialType = new SerialCommandList(TRIGGER_COMMAND, this.CommandSuffix, serialTriggerCMD, this.ConfigDoc, XPATH, this.Indicator);
                    this.Parameters.Add(TRIGGER_COMMAND, serialType);
                }
            }

            // Clears the dirty state last, so the forced RS-485 value and the rebuilt entries are
            // not reported as pending changes through IsDirty.
            this.MarkAsNotDirty();
        }
    }
}
