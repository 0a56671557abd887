/*
 * Models one serial port of the indicator as a table of named parameters loaded from the CommPort
 * dataset of the XML configuration. After the base class loads those parameters, LoadXMLParameters
 * replaces the serial-input entry with a choice list that depends on which port this is.
 * SendToIndicatorImpl later reads that choice's machine value to decide which stream commands are
 * downloaded and in what order. GetPrintData renders the same parameter table as a plain-text
 * report section.
 */
using System;
using System.Collections;
using System.Xml;

using EVTADOR.Revolution.revcounterpart.v202.Base;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.revcounterpart.v202;

namespace EVTADOR.Revolution.revcounterpart.v202.Communications
{
	/// <summary>
	/// A CommPort object holds all data about a CommPort on the indicator.
	/// </summary>
	[Serializable]
	public class CommPort : IndicatorChildBase, IChildPrint
	{
		#region Constants
		// The xpath to the element in the XML document
        private const string XPATH = "//Revolution/Indicator/Dataset[@type=\'CommPort\']";

		/// <summary>
		/// Keys into Parameters; each one names an entry that is printed by GetPrintData or sent by
		/// SendToIndicatorImpl.
		/// </summary>
		public const string BAUD_RATE_COMMAND = "EDP.BAUD";
		public const string DATA_BITS_COMMAND = "EDP.BITS";
		public const string STOP_BITS_COMMAND = "EDP.STOPBITS";
		public const string TERMINATION_COMMAND = "EDP.TERMIN";
		public const string ECHO_COMMAND = "EDP.ECHO";
		public const string EOL_DELAY_COMMAND = "EDP.EOLDLY";
		public const string PRINT_MESSAGE = "EDP.PRNMSG";
		public const string SERIAL_INPUT = "EDP.INPUT";
		public const string HEADERS = "EDP.HEADERS";
		public const string RESPONSE = "EDP.RESPONSE";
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
		public const string STR_MOTION = "STR.MOTION";
		public const string STR_OK = "STR.OK";
		public const string STR_RANGE = "STR.RANGE";
		public const string STR_INVALID = "STR.INVALID";
		
		#endregion

		/// <summary>This one is used to create a top-level instance.</summary>
		public CommPort(XmlDocument xmlDoc, Indicator indicator, string commandSuffix) : base(xmlDoc, XPATH, indicator, 20, commandSuffix)
		{
		}

		/// <summary>
		/// Runs the base load, then rebuilds the SERIAL_INPUT entry so that its allowed values
		/// match this port's suffix; for a suffix other than #1, #2 or #3 the entry keeps whatever
		/// the base load produced.
		/// </summary>
		protected override void LoadXMLParameters() 
		{
			// The base load must run first so the SERIAL_INPUT entry it may have created is the
			// one removed and replaced below.
			base.LoadXMLParameters();

			TextList tl = null;
			if (this.CommandSuffix == CommPortCollection.COMM_1_PORT_SUFFIX)
			{
				// The first list holds display names and the second holds the machine values in
				// the same order, so "Industrial Serial Scale" pairs with "IND SC"; only port #1
				// offers the two scale inputs that SendToIndicatorImpl checks for.
				tl = new TextList("Command Processor,Scanner,LFT Serial Scale,Industrial Serial Scale",
					"CMD,SCANNER,SCALE,IND SC");
				// Removing an existing entry first keeps the Add below from meeting a key that is
				// already in the table.
				if (Parameters.ContainsKey(SERIAL_INPUT)) 
				{
					Parameters.Remove(SERIAL_INPUT);
				}
				// The new list is built from the same document and xpath as the other parameters,
				// so it holds this port's stored value under the suffix-specific command.
				SerialCommandList scl = new SerialCommandList(SERIAL_INPUT, this.CommandSuffix, tl, ConfigDoc, XPATH, Indicator);
				this.Parameters.Add(SERIAL_INPUT, scl);
			}
			if (this.CommandSuffix == CommPortCollection.COMM_2_PORT_SUFFIX)
			{
				// Port #2 offers only the command processor and scanner, so none of its listed
				// choices is SCALE or IND SC.
				tl = new TextList("Command Processor,Scanner",
					"CMD,SCANNER");
				if (Parameters.ContainsKey(SERIAL_INPUT)) 
				{
					Parameters.Remove(SERIAL_INPUT);
				}
				SerialCommandList scl = new SerialCommandList(SERIAL_INPUT, this.CommandSuffix, tl, ConfigDoc, XPATH, Indicator);
				this.Parameters.Add(SERIAL_INPUT, scl);
			}
			if (this.CommandSuffix == CommPortCollection.COMM_3_PORT_SUFFIX)
			{
				// Port #3 adds a keyboard choice but, like port #2, lists no scale input.
				tl = new TextList("Command Processor,Scanner,Keyboard",
					"CMD,SCANNER,KEYBOARD");
				if (Parameters.ContainsKey(SERIAL_INPUT)) 
				{
					Parameters.Remove(SERIAL_INPUT);
				}
				SerialCommandList scl = new SerialCommandList(SERIAL_INPUT, this.CommandSuffix, tl, ConfigDoc, XPATH, Indicator);
				this.Parameters.Add(SERIAL_INPUT, scl);
			}
		}

		/// <summary>
		/// Used to create a top-level child.  Unfortunately we still need a reference to the
		///  parent object since all the classes use a single iterator for xmlParameterNodes.
		/// </summary>
		/// <param name="xmlDoc"></param>
		/// <param name="commPort"></param>
		public CommPort(XmlDocument xmlDoc, Indicator indicator, string commandSuffix, CommPort commPort) : base(xmlDoc, XPATH, commPort, indicator, commandSuffix)
		{
		}

		#region IChildPrint implementation
		/// <summary>
		/// Builds one report section: a heading that combines the controller's section token with
		/// the port suffix, then one "Label: value" line per parameter, each using that parameter's
		/// ToString.
		/// </summary>
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			// MaxPrintLength only sets the starting capacity; the builder grows if the text is
			// longer.
			System.Text.StringBuilder sb = new System.Text.StringBuilder(MaxPrintLength);
			sb.Append(pc.SectionToken + "Comm Port " + this.CommandSuffix + "\r\n");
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
			// A trailing blank line separates this section from the next port's section when the
			// collection joins them.
			sb.Append("\r\n");

			return sb.ToString();
		}
		#endregion

		#region Overridden IndicatorChildBase methods

		/// <summary>
		/// Collects the parameters into a fixed download order and sends them one at a time. The
		/// first eight (baud, bits, stop bits, termination, echo, response, end-of-line delay,
		/// input) always go; the stream settings that follow depend on the serial input type.
		/// </summary>
		protected override bool SendToIndicatorImpl(IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc) 
		{
			ArrayList commandsToSend = new ArrayList();
			commandsToSend.Add(Parameters[BAUD_RATE_COMMAND]);
			commandsToSend.Add(Parameters[DATA_BITS_COMMAND]);
			commandsToSend.Add(Parameters[STOP_BITS_COMMAND]);
			commandsToSend.Add(Parameters[TERMINATION_COMMAND]);
			commandsToSend.Add(Parameters[ECHO_COMMAND]);
			commandsToSend.Add(Parameters[RESPONSE]);
			commandsToSend.Add(Parameters[EOL_DELAY_COMMAND]);
			// SERIAL_INPUT goes before any stream setting because its machine value chooses the
			// branch below.
			commandsToSend.Add(Parameters[SERIAL_INPUT]);

			//Add all stream related items based on serial input type
			string serIn = ((SerialCommandList) Parameters[SERIAL_INPUT]).MachineValue;
			// Case-sensitive match on the machine value. For example, input "SCALE" sends the
			// format and twelve token commands for 21 commands in all, with neither STREAM nor
			// SOURCE.
			if (string.Compare(serIn, "SCALE", false) == 0  || string.Compare(serIn, "IND SC", false) ==0)
			{
				commandsToSend.Add(Parameters[STREAM_FORMAT]);
				commandsToSend.Add(Parameters[STR_POS]);
				commandsToSend.Add(Parameters[STR_NEG]);
				commandsToSend.Add(Parameters[STR_PRI]);
				commandsToSend.Add(Parameters[STR_SEC]);
				commandsToSend.Add(Parameters[STR_TER]);
				commandsToSend.Add(Parameters[STR_GROSS]);
				commandsToSend.Add(Parameters[STR_TARE]);
				commandsToSend.Add(Parameters[STR_NET]);
				commandsToSend.Add(Parameters[STR_MOTION]);
				commandsToSend.Add(Parameters[STR_OK]);
				commandsToSend.Add(Parameters[STR_RANGE]);
				commandsToSend.Add(Parameters[STR_INVALID]);
			}
			else
			{
				// For other inputs the STREAM setting itself is sent; with "OFF" the download
				// stops there at 9 commands, otherwise SOURCE, the format and the tokens follow
				// for 23.
				commandsToSend.Add(Parameters[STREAM]);
				if (string.Compare(((SerialCommandList) Parameters[STREAM]).MachineValue, "OFF", false) != 0) 
				{
					commandsToSend.Add(Parameters[SOURCE]);
					commandsToSend.Add(Parameters[STREAM_FORMAT]);
					commandsToSend.Add(Parameters[STR_POS]);
					commandsToSend.Add(Parameters[STR_NEG]);
					commandsToSend.Add(Parameters[STR_PRI]);
					commandsToSend.Add(Parameters[STR_SEC]);
					commandsToSend.Add(Parameters[STR_TER]);
					commandsToSend.Add(Parameters[STR_GROSS]);
					commandsToSend.Add(Parameters[STR_TARE]);
					commandsToSend.Add(Parameters[STR_NET]);
					commandsToSend.Add(Parameters[STR_MOTION]);
					commandsToSend.Add(Parameters[STR_OK]);
					commandsToSend.Add(Parameters[STR_RANGE]);
					commandsToSend.Add(Parameters[STR_INVALID]);
				}
			}

            // send those commands to the indicator
            foreach (SerialCommandBase command in commandsToSend) 
            {
                // A false result ends the download at once, so the commands after it are not sent
                // and the caller receives false.
                if (!command.SendToIndicator(IndicatorComm, callbackFunc)) 
                {
                    // abort if any of the commands return false indicating a need to retry.
                    return false;
                }
            }
			// Reached only when every collected command reported success.
			return true;

		}

		#endregion
	}
}
