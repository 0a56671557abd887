/*
 * Describes one indicator serial port as a set of named parameters keyed by command strings, and
 * renders them as a printable text block. Construction hands the shared XML document and owning
 * indicator to the base class. LoadXMLParameters runs base loading first, then adjusts the trigger
 * and echo entries depending on which port suffix this instance carries. GetPrintData reads those
 * same Parameters entries back by key, so it relies on the keys that loading placed there.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Text;

using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev482ag.Base;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev482ag.Communications
{
	[Serializable]
	public class CommPort : IndicatorChildBase, IChildPrint
	{
		#region --------     Constants and Enumerations     --------
		/// <summary>
		/// XPath selecting the CommPort dataset in the configuration document; both constructors
		/// pass it to the base class, and the list parameters created during loading reuse it.
		/// </summary>
		private const string XPATH = "//Revolution/Indicator/Dataset[@type='CommPort']";
		public const string BAUD_RATE_COMMAND = "EDP.BAUD";
		public const string DATA_BITS_COMMAND = "EDP.BITS";
		public const string STOP_BITS_COMMAND = "EDP.SBITS";
		public const string TERMINATION_COMMAND = "EDP.TERMIN";
		public const string COMMAND_ECHO_COMMAND = "EDP.ECHO";
		public const string EOL_DELAY_COMMAND = "EDP.EOLDLY";
		public const string PRINT_MESSAGE_COMMAND = "EDP.PRNMSG";
		public const string TRIGGER_COMMAND = "EDP.TRIGER";
		#endregion

		#region Constructors
		/// <summary>
		/// Builds a port identified by commandSuffix, which loading compares against the
		/// collection's #1 and #2 suffixes to choose port-specific options.
		/// </summary>
		public CommPort(XmlDocument xmlDoc, Indicator indicator, String commandSuffix)
            : base(xmlDoc, XPATH, indicator, 20, commandSuffix)
		{
		}

		/// <summary>
		/// Variant that also hands an existing CommPort to the base class along with the document,
		/// indicator and suffix.
		/// </summary>
		public CommPort(XmlDocument xmlDoc, Indicator indicator, String commandSuffix, CommPort commPort)
            : base(xmlDoc, XPATH, commPort, indicator, commandSuffix)
		{
		}

		#endregion

		protected override void LoadXMLParameters()
		{
			// Base loading runs first so that Parameters already holds the common entries before
			// the port-specific ones are removed or added here.
			base.LoadXMLParameters();

			TextList textList = null;
			SerialCommandList triggerCommand = null;
			SerialCommandList echoCommand = null;

			if (CommandSuffix == CommPortCollection.COMM_1_PORT_SUFFIX)
			{
				// Port #1 offers four trigger choices, each display label matched by position to
				// the code in the second list; the default is DEMAND.
				textList = new TextList("Command,Demand,Print,None", "COMAND,DEMAND,PRN,NONE");
				triggerCommand = new SerialCommandList(TRIGGER_COMMAND, CommandSuffix, textList, ConfigDoc, XPATH, Indicator);
				triggerCommand.InternallySetDefaultValue = "DEMAND";
				Parameters.Add(TRIGGER_COMMAND, triggerCommand);
				// Any echo entry from base loading is removed first, so the Add below installs
				// this port's list with its own default instead of clashing with the existing key.
				Parameters.Remove(COMMAND_ECHO_COMMAND);
				textList = new TextList("On,Off", "ON,OFF");
				echoCommand = new SerialCommandList(COMMAND_ECHO_COMMAND, CommandSuffix, textList, ConfigDoc, XPATH, Indicator);
				echoCommand.InternallySetDefaultValue = "ON";
				Parameters.Add(COMMAND_ECHO_COMMAND, echoCommand);
			}
			else if (CommandSuffix == CommPortCollection.COMM_2_PORT_SUFFIX)
			{
				// Port #2 has seven trigger choices, five of them string formats coded STR-1
				// through STR-5, and defaults to NONE with echo OFF; any other suffix gets neither
				// adjustment.
				textList = new TextList("Print,None,Northfield,Toledo 8142,Cardinal 738,Weigh-Tronix WI-120,Condec", "PRN,NONE,STR-1,STR-2,STR-3,STR-4,STR-5");
				triggerCommand = new SerialCommandList(TRIGGER_COMMAND, CommandSuffix, textList, ConfigDoc, XPATH, Indicator);
				triggerCommand.InternallySetDefaultValue = "NONE";
				Parameters.Add(TRIGGER_COMMAND, triggerCommand);
				Parameters.Remove(COMMAND_ECHO_COMMAND);
				textList = new TextList("On,Off", "ON,OFF");
				echoCommand = new SerialCommandList(COMMAND_ECHO_COMMAND, CommandSuffix, textList, ConfigDoc, XPATH, Indicator);
				echoCommand.InternallySetDefaultValue = "OFF";
				Parameters.Add(COMMAND_ECHO_COMMAND, echoCommand);
			}
		}

		#region IChildPrint Members

		string IChildPrint.GetPrintData(IPrintController pc)
		{
			// The capacity is only an initial size; the builder grows if the text is longer.
			StringBuilder builder = new StringBuilder(MaxPrintLength);
			// The header line is prefixed with the controller's section token, so port #2 yields
			// the token followed by "Comm Port #2".
			builder.Append(pc.SectionToken + "Comm Port " + CommandSuffix + "\r\n");
			builder.Append(String.Format("Baud Rate{0}{1}\r\n", ": ", this.Parameters[BAUD_RATE_COMMAND]));
			builder.Append(String.Format("Data Bits{0}{1}\r\n", ": ", this.Parameters[DATA_BITS_COMMAND]));
			builder.Append(String.Format("Stop Bits{0}{1}\r\n", ": ", this.Parameters[STOP_BITS_COMMAND]));
			builder.Append(String.Format("Termination{0}{1}\r\n", ": ", this.Parameters[TERMINATION_COMMAND]));
			builder.Append(String.Format("Echo{0}{1}\r\n", ": ", this.Parameters[COMMAND_ECHO_COMMAND]));
			builder.Append(String.Format("End of Line Delay{0}{1}\r\n", ": ", this.Parameters[EOL_DELAY_COMMAND]));
			builder.Append(String.Format("Display Print Message{0}{1}\r\n", ": ", this.Parameters[PRINT_MESSAGE_COMMAND]));
			builder.Append(String.Format("Trigger{0}{1}\r\n", ": ", this.Parameters[TRIGGER_COMMAND]));
			// The trailing blank line separates this port's block from the next one when the
			// collection concatenates them.
			builder.Append("\r\n");
			return builder.ToString();
		}

		#endregion
	}
}
