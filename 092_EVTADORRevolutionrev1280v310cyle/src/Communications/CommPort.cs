namespace EVTADOR.Revolution.rev1280.v310.cyleDex3.Communications {
	using System;
	using System.Text;
	using System.Xml;
	using Base;
	using Interfaces;
	using Library;

	/// <summary>
	/// Serial communication port (COM1-COM6)
	/// </summary>
	[Serializable]
	public class CommPort : IndicatorChildBase, IChildPrint {
		#region Constants - Local

		/// <summary>
		/// TYPE command constant
		/// </summary>
		public const string TYPE_COMMAND = "IQ3.EDP.TYPE";

		/// <summary>
		/// BAUD command constant
		/// </summary>
		public const string BAUD_RATE_COMMAND = "IQ3.EDP.BAUD";

		/// <summary>
		/// DATA BITS command constant
		/// </summary>
		public const string DATA_BITS_COMMAND = "IQ3.EDP.BITS";

		/// <summary>
		/// TERMINATION command constant
		/// </summary>
		public const string TERMINATION_COMMAND = "IQ3.EDP.TERMIN";

		/// <summary>
		/// STOP BITS command constant
		/// </summary>
		public const string STOP_BITS_COMMAND = "IQ3.EDP.STOPBITS";

		/// <summary>
		/// ECHO command constant
		/// </summary>
		public const string ECHO_COMMAND = "IQ3.EDP.ECHO";

		/// <summary>
		/// RESPONSE #? EDPRESPONSE command constant
		/// </summary>
		public const string RESPONSE_COMMAND = "IQ3.EDP.RESPONSE";

		/// <summary>
		/// EOL (End of Line) DELAY command constant
		/// </summary>
		public const string EOL_DELAY_COMMAND = "IQ3.EDP.EOLDLY";

		/// <summary>
		/// ADDRESS command constant
		/// </summary>
		public const string ADDRESS_COMMAND = "IQ3.EDP.ADDRESS";

		/// <summary>
		/// TRIGGER command constant
		/// </summary>
		public const string TRIGGER_COMMAND = "IQ3.EDP.TRIGGER";

		/// <summary>
		/// DUPLEX command constant
		/// </summary>
		public const string DUPLEX_COMMAND = "IQ3.EDP.DUPLEX";

        /// <summary>
        /// RSPDLY command constant
        /// </summary>
        public const string RSPDLY_COMMAND = "IQ3.EDP.RSPDLY";

        #endregion // Constants - Local

        #region Constants

        /// <summary>
        /// All six ports read their command definitions from this same EDP dataset; the suffix
        /// alone tells one port's parameters from another's.
        /// </summary>
        const string XPATH = "//Revolution/Indicator/cyleDex3/Dataset[@type='EDP']";

		#endregion // Constants

		#region Constructors

		/// <summary>
		/// Copy Constructor
		/// </summary>
		/// <param name="xmlDoc">XmlDocument (XML settings data)</param>
		/// <param name="indicator">Indicator IndicatorBase object reference</param>
		/// <param name="commandSuffix">Command Suffix #1-#6</param>
		/// <param name="commPort">CommPort: Parameter list to copy</param>
		public CommPort(XmlDocument xmlDoc, Indicator indicator, string commandSuffix, CommPort commPort)
			: base(xmlDoc, XPATH, commPort, indicator, commandSuffix) {
			// Parameters come from a serialized deep copy of the source port, so later edits to
			// one port never show up in the other.
			return;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="xmlDoc">XmlDocument (XML settings data)</param>
		/// <param name="indicator">Indicator IndicatorBase object reference</param>		
		/// <param name="commandSuffix">Command Suffix #1-#6</param>
		public CommPort(XmlDocument xmlDoc, Indicator indicator, string commandSuffix)
			: base(xmlDoc, XPATH, indicator, 12, commandSuffix) {
			// Room for 12 parameters is reserved up front, matching the twelve command constants
			// above; the base constructor loads them from XPATH before this body runs.
			return;
		}

		#endregion // Constructors

		#region Methods - Public

		/// <summary>
		/// Gets the indicator data in printer format
		/// </summary>
		/// <param name="pc">Print Controller object</param>
		/// <returns>String representation of the configuration data</returns>
		string IChildPrint.GetPrintData(IPrintController pc) {
			// Capacity is only a starting size; the builder grows if the printout runs longer.
			StringBuilder configData = new StringBuilder(MaxPrintLength);

			configData.Append(pc.SectionToken + "Serial Port " + CommandSuffix + "\r\n");
			configData.Append(String.Format("Trigger{0}{1}\r\n", ": ", this.Parameters[TRIGGER_COMMAND]));
			configData.Append(String.Format("Baud Rate{0}{1}\r\n", ": ", this.Parameters[BAUD_RATE_COMMAND]));
			configData.Append(String.Format("Data Bits{0}{1}\r\n", ": ", this.Parameters[DATA_BITS_COMMAND]));
			configData.Append(String.Format("Type{0}{1}\r\n", ": ", this.Parameters[TYPE_COMMAND]));
			configData.Append(String.Format("Stop Bits{0}{1}\r\n", ": ", this.Parameters[STOP_BITS_COMMAND]));
			configData.Append(String.Format("Termination{0}{1}\r\n", ": ", this.Parameters[TERMINATION_COMMAND]));
			configData.Append(String.Format("End of Line Delay{0}{1}\r\n", ": ", this.Parameters[EOL_DELAY_COMMAND]));
			configData.Append(String.Format("Echo{0}{1}\r\n", ": ", this.Parameters[ECHO_COMMAND]));
			configData.Append(String.Format("Response{0}{1}\r\n", ": ", this.Parameters[RESPONSE_COMMAND]));
            configData.Append(String.Format("Response Delay{0}{1}\r\n", ": ", this.Parameters[RSPDLY_COMMAND]));

            // Port #1 has no RS-485 address or duplex parameters, because LoadXmlParameters
            // removes them, so reading them here for #1 would throw KeyNotFoundException.
            if (CommandSuffix != "#1") {
				configData.Append(String.Format("RS-485 Address{0}{1}\r\n", ": ", Parameters[ADDRESS_COMMAND]));
				configData.Append(String.Format("RS-485 Duplex{0}{1}\r\n", ": ", this.Parameters[DUPLEX_COMMAND]));
			}

			configData.Append("\r\n");

			return configData.ToString();
		}

		#endregion // Methods - Public

		#region Methods - Protected

		/// <summary>
		/// Load individual parameters for this object from the XML given node
		/// </summary>
		/// <param name="xpathRoot">Root XPath statement to look for this section</param>
		protected override void LoadXmlParameters(string xpathRoot) {
			// The base call fills Parameters from XML first; every step after it edits that loaded
			// set, so it has to run first.
			base.LoadXmlParameters(xpathRoot);

			TextList rs232 = new TextList("RS-232", "RS232");
			TextList rs485 = new TextList("RS-485", "RS485");
			TextList commAndRs = new TextList("RS-232,RS-485", "RS232,RS485");
			TextList triggerList = new TextList("Command", "CMD");

			SerialCommandList cmdList = null;

			// TYPE is always removed and added again so that each port gets the choice list that
			// fits its hardware.
			if (this.Parameters.ContainsKey(TYPE_COMMAND)) {
				Parameters.Remove(TYPE_COMMAND);
			}

			// Port #1 is RS-232 only, so the RS-485 address and duplex settings are removed and
			// are never printed, sent or saved for it.
			if (CommandSuffix == "#1") {
				cmdList = new SerialCommandList(TYPE_COMMAND, CommandSuffix, rs232, ConfigDoc, XPATH, this.Indicator);
				Parameters.Add(TYPE_COMMAND, cmdList);

				if (Parameters.ContainsKey(DUPLEX_COMMAND)) {
					Parameters.Remove(DUPLEX_COMMAND);
				}

				if (Parameters.ContainsKey(ADDRESS_COMMAND)) {
					Parameters.Remove(ADDRESS_COMMAND);
				}
			}
			else if (CommandSuffix == "#2") {
				// Port #2 is RS-485 only, and its value is forced to match that single choice.
				cmdList = new SerialCommandList(TYPE_COMMAND, CommandSuffix, rs485, ConfigDoc, XPATH, this.Indicator);
				Parameters.Add(TYPE_COMMAND, cmdList);

				Parameters[TYPE_COMMAND].Value = "RS-485";
			}
			else {
				// Ports #3 to #6 may be set to either interface.
				cmdList = new SerialCommandList(TYPE_COMMAND, CommandSuffix, commAndRs, ConfigDoc, XPATH, this.Indicator);
				Parameters.Add(TYPE_COMMAND, cmdList);
			}
			// When port #1 has a trigger setting, it is rebuilt with "Command" as the only choice.
			if (CommandSuffix == "#1") {
				// Checks for legacy support where trigger was capable
				if (Parameters.ContainsKey(TRIGGER_COMMAND)) {
					Parameters.Remove(TRIGGER_COMMAND);
					// Manually updating the trigger list values for the new hardware so legacy data format continues to work
					SerialCommandList triggerCommandList = new SerialCommandList(TRIGGER_COMMAND, CommandSuffix, triggerList, ConfigDoc, XPATH, this.Indicator);
					Parameters.Add(TRIGGER_COMMAND, triggerCommandList);
				}
			}

			// Rebuilding parameters during load is not a user change, so the dirty flags are
			// cleared here.
			MarkAsNotDirty();
		}

		#endregion // Methods - Protected
	} // Class
} // Namespace
