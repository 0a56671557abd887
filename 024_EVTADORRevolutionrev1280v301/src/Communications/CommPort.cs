/*
 * Holds the settings of one serial port and moves them between the configuration document,
 * printouts and the indicator. The base class loads the values from the CommPort dataset, and
 * LoadXmlParameters then fills in a default alias and swaps the input type and port type entries
 * for fixed choice lists. Validate checks alias edits itself and hands every other command to the
 * base class. SendToIndicatorImpl sends the commands in a fixed order and stops at the first one
 * that fails. GetPrintData turns the same values into a printable block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev1280.v301.Base;

namespace EVTADOR.Revolution.rev1280.v301.Communications {
    [Serializable]
    public sealed class CommPort : IndicatorChildBase, IChildPrint {
        private const string DUALCOMMCARD_ID = "1";
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='CommPort']";
        /// <summary>
        /// Each keyword is wrapped in '|' on both sides, so a lookup of "|loop|" matches only the
        /// whole word; "loops" becomes "|loops|" and is not found.
        /// </summary>
        private const string KEYWORDS = "|and|array|begin|builtin|constant|database|datetime|else|elsif|end|exit|for|function|handler|if|integer|is|loop|mod|not|of|or|program|real|record|return|step|string|then|to|type|var|while|";
        /// <summary>
        /// An alias is a letter or underscore followed by up to seven word characters, 1 to 8
        /// characters in all: "Port1" passes, "1Port" fails, and a nine-character name fails.
        /// </summary>
        private const string ALIAS_PATTERN = @"^[a-zA-Z_]\w{0,7}$";

        #region Command Constants
        /// <summary>
        /// These strings are the keys into Parameters and the indexer. They are public because
        /// CommPortCollection reads the alias through CommPort.ALIAS_COMMAND.
        /// </summary>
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
        #region Constructor
        /// <summary>
        /// Builds a port whose values come from the CommPort dataset of the document; the suffix
        /// ("#1", "#2", …) tells the ports apart.
        /// </summary>
        public CommPort (XmlDocument xmlDoc, Indicator indicator, string commandSuffix) :
            base(xmlDoc, XPATH, indicator, 20, commandSuffix) {
        }

        /// <summary>
        /// Takes an existing CommPort, which is handed to the base together with the dataset path.
        /// </summary>
        public CommPort(XmlDocument xmlDoc, Indicator indicator, string commandSuffix, CommPort commPort) :
            base(xmlDoc, XPATH, commPort, indicator, commandSuffix) {
        }
        #endregion

        #region IChildPrint Members
        [Obfuscation(Exclude = true, Feature = "renaming")]
        string IChildPrint.GetPrintData(IPrintController pc) {
            // The block is one header line, then one line per setting with the alias first, then a
            // blank line. Each resource format gets the separator, the stored value and a line
            // break.
            StringBuilder sb = new StringBuilder(MaxPrintLength);
            
            sb.AppendFormat(Properties.Resources.CommPort_GetPrintData_Comm_Port, pc.SectionToken, this.CommandSuffix, Environment.NewLine);

            sb.AppendFormat(Properties.Resources.CommPort_GetPrintData_Alias, ": ", this.Parameters[ALIAS_COMMAND], Environment.NewLine);
            sb.AppendFormat(Properties.Resources.CommPort_GetPrintData_Baud_Rate, ": ", this.Parameters[BAUD_RATE_COMMAND], Environment.NewLine);
            sb.AppendFormat(Properties.Resources.CommPort_GetPrintData_Data_Bits, ": ", this.Parameters[DATA_BITS_COMMAND], Environment.NewLine);
            sb.AppendFormat(Properties.Resources.CommPort_GetPrintData_Stop_Bits, ": ", this.Parameters[STOP_BITS_COMMAND], Environment.NewLine);
            sb.AppendFormat(Properties.Resources.CommPort_GetPrintData_Termination, ": ", this.Parameters[TERMINATION_COMMAND], Environment.NewLine);
            sb.AppendFormat(Properties.Resources.CommPort_GetPrintData_Echo, ": ", this.Parameters[COMMAND_ECHO_COMMAND], Environment.NewLine);
            sb.AppendFormat(Properties.Resources.CommPort_GetPrintData_Response, ": ", this.Parameters[COMMAND_RESPONSE_COMMAND], Environment.NewLine);
            sb.AppendFormat(Properties.Resources.CommPort_GetPrintData_Handshaking, ": ", this.Parameters[HANDSHAKE_COMMAND], Environment.NewLine);
            sb.AppendFormat(Properties.Resources.CommPort_GetPrintData_Input_Type, ": ", this.Parameters[INPUT_TYPE_COMMAND], Environment.NewLine);
            sb.AppendFormat(Properties.Resources.CommPort_GetPrintData_End_of_Line_Delay, ": ", this.Parameters[EOL_DELAY_COMMAND], Environment.NewLine);
            sb.AppendFormat(Properties.Resources.CommPort_GetPrintData_Port_Type, ": ", this.Parameters[PORT_TYPE_COMMAND], Environment.NewLine);
            sb.AppendFormat(Properties.Resources.CommPort_GetPrintData_Duplex, ": ", this.Parameters[DUPLEX_COMMAND], Environment.NewLine);
            sb.AppendFormat(Properties.Resources.CommPort_GetPrintData_Address, ": ", this.Parameters[ADDRESS_COMMAND], Environment.NewLine);

            // The closing blank line separates the ports when CommPortCollection joins their
            // blocks.
            sb.Append(Environment.NewLine);

            return sb.ToString();
        }
        #endregion
        #region Overridden methods

        protected override void LoadXmlParameters() {
            // The base runs first, so Parameters is filled before the alias is checked and before
            // entries are replaced.
            base.LoadXmlParameters();

            TextList xmlData;
            SerialCommandList xmlList;

            // An empty alias gets a default made from the suffix, for example "#2" gives "Port2".
            // MarkAsNotDirty then keeps this filled-in default from counting as a change.
            if (this.Parameters[ALIAS_COMMAND].ToString().Length == 0) {
                string commandValue = string.Format("Port{0}", this.CommandSuffix.TrimStart('#'));    // Don't want the '#'
                this[ALIAS_COMMAND].Value = commandValue;
                MarkAsNotDirty();
            }

            // The "Input Type" command is hardware dependent and needs to have the appropriate values shown, 
            // which is why we are providing a TextList of acceptable values with accompanying labels.
            xmlData = new TextList("Programmability,Command Processor,LFT Serial Scale,Industrial Serial Scale,cyleDex2®", "PROGIN,CMD,SCALE,IND SC,CYLEDEX");

            // The entry the base loaded is removed so a list-backed command with the same key can
            // take its place.
            if (this.Parameters.ContainsKey(INPUT_TYPE_COMMAND)) {
                this.Parameters.Remove(INPUT_TYPE_COMMAND);
            }
            // The two comma lists line up by position, so the label "Command Processor" goes with
            // the value "CMD".
            xmlList = new SerialCommandList(INPUT_TYPE_COMMAND, this.CommandSuffix, xmlData, this.ConfigDoc, XPATH, this.Indicator);
            this.Parameters.Add(INPUT_TYPE_COMMAND, xmlList);

            // The "Port Type" in the Port1 and Port2 is configurable, as opposed to Ports 3 and 4 which
            // are fixed for RS-232 communication.
            if(this.CommandSuffix == "#3" || this.CommandSuffix == "#4") {
                xmlData = new TextList("RS-232", "232");
            }
            else {
                // Ports #1 and #2 get three choices. So does any suffix other than #3 and #4,
                // including ports added for option cards.
                xmlData = new TextList("RS-232,RS-422,RS-485", "232,422,485");
            }

            if (this.Parameters.ContainsKey(PORT_TYPE_COMMAND)) {
                this.Parameters.Remove(PORT_TYPE_COMMAND);
            }
            xmlList = new SerialCommandList(PORT_TYPE_COMMAND, this.CommandSuffix, xmlData, this.ConfigDoc, XPATH, this.Indicator);
            this.Parameters.Add(PORT_TYPE_COMMAND, xmlList);
        }

        // =============================================================================

        protected override bool Validate(string command, object newValue) {
            // The check is an ordinal substring search, so the alias command is still caught when
            // the command string carries more text around the name.
            if (command.IndexOf(ALIAS_COMMAND, StringComparison.Ordinal) != -1) {
                // A value that is not a string becomes null here and is rejected below, like an
                // empty string.
                string aliasName = newValue as string;

                if (!string.IsNullOrEmpty(aliasName)) {
                    bool Match = Regex.IsMatch(aliasName, ALIAS_PATTERN, RegexOptions.Singleline);
                    // The check is ordinal, so "loop" is rejected but "LOOP" passes.
                    bool IsReserved = KEYWORDS.IndexOf("|" + aliasName + "|", 0, StringComparison.Ordinal) != -1;

                    return (Match && !IsReserved);
                }
                else {
                    return false;
                }
            }
            else {
                return base.Validate(command, newValue);
            }
        }

        // =============================================================================

        protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, DownloadErrorHandlerCallback callbackFunc) {
            // The commands are sent in this order, with input type last, which differs from the
            // printed order.
            List<SerialCommandBase> serialCommands = new List<SerialCommandBase>() {
                this.Parameters[BAUD_RATE_COMMAND],
                this.Parameters[DATA_BITS_COMMAND],
                this.Parameters[STOP_BITS_COMMAND],
                this.Parameters[TERMINATION_COMMAND],
                this.Parameters[ALIAS_COMMAND],
                this.Parameters[COMMAND_ECHO_COMMAND],
                this.Parameters[COMMAND_RESPONSE_COMMAND],
                this.Parameters[HANDSHAKE_COMMAND],
                this.Parameters[EOL_DELAY_COMMAND],
                this.Parameters[PORT_TYPE_COMMAND],
                this.Parameters[DUPLEX_COMMAND],
                this.Parameters[ADDRESS_COMMAND],
                this.Parameters[INPUT_TYPE_COMMAND],
            };

            // All stops at the first command that returns false, so the later commands are not
            // sent. The result is true only when every send succeeded.
            return serialCommands.All(parm => parm.SendToIndicator(indicatorComm, callbackFunc));
        }

        #endregion

        #region Public Properties
        /// <summary>
        /// "MachineValue" returned as "PORT1" or "PORT2", accordingly, for the Command Suffixes of "#1" and "#2"
        /// </summary>
        public string MachineValue {
            // The suffix loses its '#', so "#7" gives "PORT7" in the same way "#1" gives "PORT1".
            get { return string.Format("PORT{0}", CommandSuffix.TrimStart('#')); }
        }

        #endregion
    }
}
