/*
 * Holds the settings of one serial port of an indicator, loaded through the base class from the
 * XML dataset that XPATH selects and keyed by EDP command names plus the port's command suffix.
 * After the base load, a default alias is filled in. The input type and port type entries are then
 * rebuilt as list-backed commands, and the port type choices depend on the suffix. Alias edits
 * must pass a pattern and a keyword check before base validation applies. Sending pushes the
 * parameters in a fixed order, and printing writes each value as one labelled line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev1280.Base;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev1280.Communications
{
    [Serializable]
    public sealed class CommPort : IndicatorChildBase, IChildPrint
    {
        #region Declarations

        private const string DUALCOMMCARD_ID = "1";
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='CommPort']";

        /// <summary>
        /// Each keyword is wrapped in pipes so that searching for "|alias|" matches whole words
        /// only: "end" is found, but "ending" is not.
        /// </summary>
        private const string KEYWORDS =

            "|and|array|begin|builtin|constant|database|datetime|else|elsif|end|exit|" +
            "for|function|handler|if|integer|is|loop|mod|not|of|or|program|real|record|return|" +
            "step|string|then|to|type|var|while|";
        /// <summary>
        /// Anchored at both ends, so an alias is one leading character followed by at most seven
        /// word characters, eight characters in all.
        /// </summary>
        private const string ALIAS_PATTERN = "^[a-zA-z_]\\w{0,7}$";

        public const string BAUD_RATE_COMMAND = "EDP.BAUD";
        public const string DATA_BITS_COMMAND = "EDP.BITS";
        public const string STOP_BITS_COMMAND = "EDP.STOPBITS";
        public const string TERMINATION_COMMAND = "EDP.TERMIN";
        public const string ALIAS_COMMAND = "EDP.ALIAS";
        public const string COMMAND_ECHO_COMMAND = "EDP.ECHO";
        public const string COMMAND_RESPONSE_COMMAND = "EDP.RESPONSE";
        public const string HANDSHAKE_COMMAND = "EDP.HANDSHK";
        public const string INPUT_TYPE_COMMAND = "EDP.INPUT";
        public const string EOL_DELAY_COMMAND = "EDP.EOLDLY";
        public const string PORT_TYPE_COMMAND = "EDP.TYPE";
        public const string DUPLEX_COMMAND = "EDP.DUPLEX";
        public const string ADDRESS_COMMAND = "EDP.ADDRESS";
        #endregion

        #region Constructors
        public CommPort(XmlDocument xmlDoc, Indicator indicator , string commandSuffix) : base(xmlDoc, XPATH, indicator, 20, commandSuffix) { }
        public CommPort(XmlDocument xmlDoc, Indicator indicator, string commandSuffix, CommPort commPort) : base(xmlDoc, XPATH, commPort, indicator, commandSuffix) { }
        #endregion

        #region IChildPrint Members
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            StringBuilder sb = new StringBuilder(MaxPrintLength);
            // The header line carries the print section token and this port's suffix; every
            // following line pairs a resource label with ": " and the stored value.
            sb.AppendFormat(Properties.Resources.CommPort_GetPrintData_Comm_Port, pc.SectionToken, CommandSuffix, Environment.NewLine);
            sb.AppendFormat(Properties.Resources.CommPort_GetPrintData_Alias, ": ", Parameters[ALIAS_COMMAND], Environment.NewLine);
            sb.AppendFormat(Properties.Resources.CommPort_GetPrintData_Baud_Rate, ": ", Parameters[BAUD_RATE_COMMAND], Environment.NewLine);
            sb.AppendFormat(Properties.Resources.CommPort_GetPrintData_Data_Bits, ": ", Parameters[DATA_BITS_COMMAND], Environment.NewLine);
            sb.AppendFormat(Properties.Resources.CommPort_GetPrintData_Stop_Bits, ": ", Parameters[STOP_BITS_COMMAND], Environment.NewLine);
            sb.AppendFormat(Properties.Resources.CommPort_GetPrintData_Termination, ": ", Parameters[TERMINATION_COMMAND], Environment.NewLine);
            sb.AppendFormat(Properties.Resources.CommPort_GetPrintData_Echo, ": ", Parameters[COMMAND_ECHO_COMMAND], Environment.NewLine);
            sb.AppendFormat(Properties.Resources.CommPort_GetPrintData_Response, ": ", Parameters[COMMAND_RESPONSE_COMMAND], Environment.NewLine);
            sb.AppendFormat(Properties.Resources.CommPort_GetPrintData_Handshaking, ": ", Parameters[HANDSHAKE_COMMAND], Environment.NewLine);
            sb.AppendFormat(Properties.Resources.CommPort_GetPrintData_Input_Type, ": ", Parameters[INPUT_TYPE_COMMAND], Environment.NewLine);
            sb.AppendFormat(Properties.Resources.CommPort_GetPrintData_End_of_Line_Delay, ": ", Parameters[EOL_DELAY_COMMAND], Environment.NewLine);
            sb.AppendFormat(Properties.Resources.CommPort_GetPrintData_Port_Type, ": ", Parameters[PORT_TYPE_COMMAND], Environment.NewLine);
            sb.AppendFormat(Properties.Resources.CommPort_GetPrintData_Duplex, ": ", Parameters[DUPLEX_COMMAND], Environment.NewLine);
            sb.AppendFormat(Properties.Resources.CommPort_GetPrintData_Address, ": ", Parameters[ADDRESS_COMMAND], Environment.NewLine);
            sb.Append(Environment.NewLine);//add spacing between ports
            return sb.ToString();
        }
        #endregion

        #region Virtual Methods
        protected override void LoadXmlParameters()
        {
            base.LoadXmlParameters();
            // An empty alias gets a default built from the suffix without its '#', so "#2" becomes
            // "Port2". The port is then marked not dirty so the generated default is not treated
            // as an edit.
            if (Parameters[ALIAS_COMMAND].ToString().Length == 0)
            {
                string value = string.Format("Port{0}", CommandSuffix.TrimStart('#'));
                this[ALIAS_COMMAND].Value = value;
                MarkAsNotDirty();
            }

            // Display names and command values are matched by position in the two comma lists, so
            // "Command Processor" maps to "CMD". Both lists must keep the same count.
            var inputTypes = new TextList("Programmability,Command Processor,LFT Serial Scale,Industrial Serial Scale,cyleDex2®", "PROGIN,CMD,SCALE,IND SC,CYLEDEX");

            // Any entry loaded by the base is removed first so that Add does not meet an existing
            // key.
            if (Parameters.ContainsKey(INPUT_TYPE_COMMAND))
            {
                Parameters.Remove(INPUT_TYPE_COMMAND);
            }

            SerialCommandList inputType = new SerialCommandList(INPUT_TYPE_COMMAND, CommandSuffix, inputTypes, ConfigDoc,XPATH, Indicator);
            Parameters.Add(INPUT_TYPE_COMMAND, inputType);

            TextList portTypes;
            // Ports "#3" and "#4" offer only RS-232; every other suffix can choose RS-232, RS-422
            // or RS-485.
            if (CommandSuffix == "#3" || CommandSuffix == "#4")
            {
                portTypes = new TextList("RS-232", "232");
            }
            else
            {
                portTypes = new TextList("RS-232,RS-422,RS-485", "232,422,485");
            }

            if (Parameters.ContainsKey(PORT_TYPE_COMMAND))
            {
                Parameters.Remove(PORT_TYPE_COMMAND);
            }

            SerialCommandList portType = new SerialCommandList(PORT_TYPE_COMMAND, CommandSuffix, portTypes, ConfigDoc, XPATH, Indicator);
            Parameters.Add(PORT_TYPE_COMMAND, portType);
        }
        protected override bool Validate(string command, object newValue)
        {
            // Uses a substring match, so any command name that contains the alias command, such as
            // one with a suffix appended, is handled here. Null, empty, pattern-failing and
            // keyword aliases return false, so "end" is rejected and "Port1" is accepted. Other
            // commands fall through to the base rules.
            if (command.IndexOf(ALIAS_COMMAND, StringComparison.Ordinal) != -1)
            {
                string alias = newValue as string;
                if (!string.IsNullOrEmpty(alias))
                {
                    if (Regex.IsMatch(alias, ALIAS_PATTERN, RegexOptions.Singleline))
                    {
                        return KEYWORDS.IndexOf("|" + alias + "|", 0, StringComparison.Ordinal) == -1;
                    }
                    return false;
                }
                return false;
            }
            return base.Validate(command, newValue);
        }
        protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, DownloadErrorHandlerCallback callbackFunc)
        {
            // All stops at the first parameter whose send returns false, so the parameters after
            // it are not sent and the method returns false. The input type is sent last.
            bool status = new List<SerialCommandBase> 
            {
                Parameters[BAUD_RATE_COMMAND],
                Parameters[DATA_BITS_COMMAND],
                Parameters[STOP_BITS_COMMAND],
                Parameters[TERMINATION_COMMAND],
                Parameters[ALIAS_COMMAND],
                Parameters[COMMAND_ECHO_COMMAND],
                Parameters[COMMAND_RESPONSE_COMMAND],
                Parameters[HANDSHAKE_COMMAND],
                Parameters[EOL_DELAY_COMMAND],
                Parameters[PORT_TYPE_COMMAND],
                Parameters[DUPLEX_COMMAND],
                Parameters[ADDRESS_COMMAND],
                Parameters[INPUT_TYPE_COMMAND],
            }.All( parm=> parm.SendToIndicator(indicatorComm, callbackFunc));


            return status;
        }
        
        #endregion

        /// <summary>
        /// Builds the name from the suffix without its '#', so "#1" gives "PORT1", in upper case
        /// unlike the "Port1" alias default.
        /// </summary>
        public string MachineValue
		{
			get
			{
			    return string.Format("PORT{0}", CommandSuffix.TrimStart('#'));
			}
		}


    }
}
