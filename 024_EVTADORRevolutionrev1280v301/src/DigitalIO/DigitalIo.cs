/*
 * Holds the digital I/O settings of one location on an indicator. That location is either the
 * onboard ports (suffix "#0") or an option card slot with a four-port relay card or a 24-port
 * card. LoadXmlParameters builds two commands for each port in Parameters: a function command
 * "DIO.n<suffix>" and an alias command "DIO.ALIAS.n<suffix>". It also fills empty aliases with
 * defaults. The constructor swaps the function commands of onboard and relay ports for lists with
 * their own option sets. Printing, import text, config data and sending then look up the same
 * keys, built from the format constants, and each branches on the suffix and the relay flag.
 */
namespace EVTADOR.Revolution.rev1280.v308.DigitalIO
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Globalization;
    using System.Linq;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Xml;

    using rev1280.v308.Base;
    using rev1280.v308.Hardware;
    using rev1280.v308.Network;

    using Library;

    using Interfaces;

    using static rev1280.v308.Properties.Resources;
    
    public sealed class DigitalIo : IndicatorChildBase, IChildPrint, IIRiteImport
    {       
        #region Constants
        /// <summary>
        /// XPath to the Dataset element of type DigitalIO under Revolution/Indicator, passed to the
        /// base and to every command built here.
        /// </summary>
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='DigitalIO']";
        
        /// <summary>
        /// Pipe-delimited with a pipe at each end, so searching for "|" + alias + "|" matches whole
        /// words only: "end" is found, but "ends" and "en" are not.
        /// </summary>
        private const string KEYWORDS = "|and|array|begin|builtin|constant|database|datetime|else|elsif|end|exit|for|function|handler|if|integer|is|loop|mod|not|of|or|program|real|record|return|step|string|then|to|type|var|while|";
        /// <summary>
        /// A letter or underscore followed by up to seven word characters, so an accepted alias is
        /// 1 to 8 characters long and cannot start with a digit.
        /// </summary>
        private const string ALIAS_PATTERN = @"^[a-zA-Z_]\w{0,7}$";

        /// <summary>
        /// Port counts: four on a relay card, eight onboard and 24 on any other option card. The
        /// loops below number ports from 1 up to these.
        /// </summary>
        public const int MAX_RELAY_IO = 4;
        public const int MAX_ONBOARD_IO = 8;
        public const int MAX_ADDON_IO = 24;
        #endregion

        #region Serial Commands
        public const string DIO_BASE_COMMAND = "DIO";
        public const string DIO_BASE_ALIAS_COMMAND = "DIO.ALIAS";

        // 0 - port number, 1 - suffix
        public const string ONBOARD_DIGIO_COMMAND = "DIO.{0}#0";
        /// <summary>
        /// Example: port 3 on the card with suffix "#2" gives "DIO.3#2". The onboard form is the
        /// same with the suffix fixed to "#0".
        /// </summary>
        public const string ADDON_DIGIO_COMMAND = "DIO.{0}{1}";

        // 0 - port number, 1 - suffix
        public const string ONBOARD_DIGIO_ALIAS_COMMAND = "DIO.ALIAS.{0}#0";
        /// <summary>
        /// Alias key of the same port, e.g. "DIO.ALIAS.3#2"; its value is the name written into the
        /// import text.
        /// </summary>
        public const string ADDON_DIGIO_ALIAS_COMMAND = "DIO.ALIAS.{0}{1}";
        #endregion


        /// <summary>
        /// Only onboard and relay card ports get their function commands replaced here. A 24-port
        /// card keeps the function commands that LoadXmlParameters creates.
        /// </summary>
        public DigitalIo(XmlDocument xmlDoc, Indicator indicator, string commandSuffix, bool isRelayCard)
            : base(xmlDoc, XPATH, indicator, 32, commandSuffix)
        {
            IsRelayCard = isRelayCard;
            
            if (IsRelayCard)
            {
                TextList digitalIORelayCardOptions = new TextList(
                    "Off,Output",
                    "OFF,OUTPUT"
                    );

                // Add the four Digital I/O relay card commands to the collection
                for (int port = 0; port < MAX_RELAY_IO; port++)
                {
                    // Ports are numbered from 1, so loop index 0 becomes port "1".
                    string portNum = (port + 1).ToString(CultureInfo.CurrentCulture);
                    string command1 = string.Format(ADDON_DIGIO_COMMAND, portNum, CommandSuffix);
                    // LoadXmlParameters adds an entry under this key for each port, so it is
                    // removed first. Add then does not meet a duplicate, and the relay list with
                    // only Off and Output takes its place.
                    if (Parameters.ContainsKey(command1))
                    {
                        Parameters.Remove(command1);
                    }
                    // Built from "DIO.n" and the slot suffix, the same pieces that make up
                    // command1.
                    SerialCommandList command = new SerialCommandList(DIO_BASE_COMMAND + "." + portNum, CommandSuffix, digitalIORelayCardOptions, ConfigDoc, XPATH, Indicator);
                    Parameters.Add(command1, command);
                    // Each replaced port starts at the readable form of the "OFF" option.
                    Parameters[command1].Value = command.ParameterList.GetHumanReadable("OFF");
                }
            }
            else
            {
                // Only the onboard ports get the long function list. Its two comma lists run in
                // parallel, readable name and code at the same position, e.g. "Net/Gross" and
                // "NT/GRS".
                if (CommandSuffix == "#0")
                {
                    TextList digitalIOOptions = new TextList(
                        "Off,Input,Output,Programmability,Zero,Net/Gross,Tare,Units,Print,Accumulate,Setpoint,Time and Date,Escape,Clear,Display Tare,Key 1,Key 2,Key 3,Key 4,Key 5,Key 6,Key 7,Key 8,Key 9,Decimal Point,Key 0,Enter,Navigate Up,Navigate Down,Navigate Left,Navigate Right,Keyboard Lock,Hold,Batch Run,Batch Start,Batch Pause,Batch Reset,Clear Consecutive Number,Gross,Net,Primary,Secondary,Tertiary,Clear Tare,Clear Accumulator,Batch Stop,Pulse Input",
                        "OFF,INPUT,OUTPUT,PROGIN,ZERO,NT/GRS,TARE,UNITS,PRINT,ACCUM,SETPNT,TIMEDATE,ESC,CLEAR,DSPTAR,KEY1,KEY2,KEY3,KEY4,KEY5,KEY6,KEY7,KEY8,KEY9,KEYDP,KEY0,ENTER,NAVUP,NAVDN,NAVLFT,NAVRGT,KBDLOC,HOLD,BATRUN,BATSTRT,BATPAUS,BATRESET,CLRCN,GROSS,NET,PRIM,SEC,TER,CLRTAR,CLRACC,BATSTOP,PULSEIN"
                        );

                    for (int port = 0; port < MAX_ONBOARD_IO; port++)
                    {
                        string portNum = (port + 1).ToString(CultureInfo.CurrentCulture);
                        string command1 = string.Format(ONBOARD_DIGIO_COMMAND, portNum);
                        if (Parameters.ContainsKey(command1))
                        {
                            Parameters.Remove(command1);
                        }
                        // Here the full key is passed as the name with an empty suffix, whereas
                        // the relay branch passes name and suffix apart.
                        SerialCommandList command = new SerialCommandList(command1, string.Empty, digitalIOOptions, ConfigDoc, XPATH, Indicator);
                        Parameters.Add(command1, command);                        
                        Parameters[command1].Value = command.ParameterList.GetHumanReadable("OFF");
                    }
                }
            }
            
        }

        #region IChildPrint Members

        /// <summary>
        /// Starts with the section token and a heading, then writes two lines per port, function
        /// and alias: 8 for onboard, 4 for a relay card or 24 for another card. "#0" is tested
        /// before the relay flag. Each Parameters entry becomes text through string concatenation,
        /// that is, through its ToString.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            StringBuilder parms = new StringBuilder(MaxPrintLength);
            parms.Append(pc.SectionToken + "Digital I/O\r\n");

            if (CommandSuffix == "#0")
            {
                for (int port = 0; port < MAX_ONBOARD_IO; port++)
                {
                    string portNum = (port + 1).ToString(CultureInfo.CurrentCulture);
                    // For port 2 this reads "Onboard Digital I/O #2: " followed by the text of the
                    // entry under "DIO.2#0".
                    parms.Append("Onboard Digital I/O #" + portNum + ": " + Parameters[string.Format(ONBOARD_DIGIO_COMMAND, portNum)] + "\r\n");
                    parms.Append("Onboard Digital I/O #" + portNum + " Alias: " + Parameters[(string.Format(ONBOARD_DIGIO_ALIAS_COMMAND, portNum))] + "\r\n");
                }
            }
            else if (IsRelayCard)
            {
                for (int port = 0; port < MAX_RELAY_IO; port++)
                {
                    string portNum = (port + 1).ToString(CultureInfo.CurrentCulture);
                    // The slot suffix keeps its "#", so port 3 of slot "#1" prints as "Relay Card
                    // Slot #1 #3: ...".
                    parms.Append("Relay Card Slot " + CommandSuffix + " #" + portNum + ": " + Parameters[string.Format(ADDON_DIGIO_COMMAND, portNum, CommandSuffix)] + "\r\n");
                    parms.Append("Relay Card Slot " + CommandSuffix + " #" + portNum + " Alias: " + Parameters[string.Format(ADDON_DIGIO_ALIAS_COMMAND, portNum, CommandSuffix)] + "\r\n");
                }
            }
            else
            {
                for (int port = 0; port < MAX_ADDON_IO; port++)
                {
                    string portNum = (port + 1).ToString(CultureInfo.CurrentCulture);
                    parms.Append("Digital I/O Slot " + CommandSuffix + " #" + portNum + ": " + Parameters[string.Format(ADDON_DIGIO_COMMAND, portNum, CommandSuffix)] + "\r\n");
                    parms.Append("Digital I/O Slot " + CommandSuffix + " #" + portNum + " Alias: " + Parameters[string.Format(ADDON_DIGIO_ALIAS_COMMAND, portNum, CommandSuffix)] + "\r\n");
                }
            }

            parms.Append("\r\n");
            return parms.ToString();
        }
        #endregion

        #region IIRiteImport Members
        /// <summary>
        /// Writes one constant per port that has an alias, named by its alias and valued by its port number, e.g.
        /// "DIO0_1    : constant integer := 1;". The alias is padded to ten characters so the
        /// colons line up.
        /// </summary>
        public string GetImportConfig()
        {
            StringBuilder value = new StringBuilder(MaxDataLength);            

            // add the onboard I/O to the import config file
            if (CommandSuffix == "#0")
            {
                for (int port = 0; port < MAX_ONBOARD_IO; port++)
                {
                    // The port number becomes the constant's value in the output, formatted with
                    // the invariant culture.
                    string portNum = (port + 1).ToString(CultureInfo.InvariantCulture);
                    // A port with an empty alias produces no line; alias_Validate allows an empty
                    // alias.
                    if (Parameters[string.Format(ONBOARD_DIGIO_ALIAS_COMMAND, portNum)].ToString().Length == 0)
                    {
                        continue;
                    }
                    // Left-aligns the alias in ten characters. An alias accepted by alias_Validate
                    // has at most eight, so at least two spaces come before the colon.
                    value.Append(string.Format("{0,-10}", Parameters[string.Format(ONBOARD_DIGIO_ALIAS_COMMAND, portNum)]));
                    value.Append(": constant integer := ");
                    // The value is the port number within this card only, e.g. 3 for
                    // "DIO.ALIAS.3#2". DigitalIoCollection writes a DIOCRD constant for the card
                    // before this block.
                    value.Append(portNum + ";");
                    value.Append("\r\n");
                }
            }
            // add the relay card Digital I/O to the import config file
            else if (IsRelayCard)
            {
                for (int port = 0; port < MAX_RELAY_IO; port++)
                {
                    string portNum = (port + 1).ToString(CultureInfo.InvariantCulture);
                    if (Parameters[string.Format(ADDON_DIGIO_ALIAS_COMMAND, portNum, CommandSuffix)].ToString().Length == 0)
                    {
                        continue;
                    }
                    value.Append(string.Format("{0,-10}", Parameters[string.Format(ADDON_DIGIO_ALIAS_COMMAND, portNum, CommandSuffix)]));
                    value.Append(": constant integer := ");
                    value.Append(portNum + ";");
                    value.Append("\r\n");
                }
            }
            // add the other addon Digital I/O ports to the import config file
            else
            {
                for (int port = 0; port < MAX_ADDON_IO; port++)
                {
                    string portNum = (port + 1).ToString(CultureInfo.InvariantCulture);
                    if (Parameters[string.Format(ADDON_DIGIO_ALIAS_COMMAND, portNum, CommandSuffix)].ToString().Length == 0)
                    {
                        continue;
                    }
                    value.Append(string.Format("{0,-10}", Parameters[string.Format(ADDON_DIGIO_ALIAS_COMMAND, portNum, CommandSuffix)]));
                    value.Append(": constant integer := ");
                    value.Append(portNum + ";");
                    value.Append("\r\n");
                }
            }            

            // A blank line ends the block, even when no port has an alias.
            value.Append("\r\n");
            return value.ToString();
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Concatenates each parameter's own config data, then that of any children.
        /// </summary>
        protected internal override string GetConfigData()
        {
            var returnValue = new StringBuilder(INITIAL_CONFIG_DATA_LEN);

            // A relay card writes only its four function and four alias entries, in port order
            // with function before alias. Other locations write every entry in the order
            // Parameters enumerates them.
            if (IsRelayCard)
            {
                for (int port = 0; port < MAX_RELAY_IO; port++)
                {
                    string portNum = (port + 1).ToString(CultureInfo.InvariantCulture);
                    string command = string.Format(ADDON_DIGIO_COMMAND, portNum, CommandSuffix);
                    returnValue.Append(Parameters[command].GetConfigData());
                    command = string.Format(ADDON_DIGIO_ALIAS_COMMAND, portNum, CommandSuffix);
                    returnValue.Append(Parameters[command].GetConfigData());
                }
            }
            else
            {
                foreach (KeyValuePair<string, SerialCommandBase> parmEntry in Parameters)
                {
                    returnValue.Append(parmEntry.Value.GetConfigData());
                }
            }

            // Children may be null, so the loop is guarded.
            if (Children != null)
            {
                foreach (IndicatorChildBase child in Children)
                {
                    returnValue.Append(child.GetConfigData());
                }
            }

            return returnValue.ToString();
        }

        /// <summary>
        /// For each port of this location it builds a list command for the function and a string
        /// command for the alias, with alias_Validate attached to the alias. Both are added to
        /// Parameters under their EdpCommand. The suffix and relay flag choose the branch and the
        /// port count.
        /// </summary>
        protected override void LoadXmlParameters()
        {
            if (CommandSuffix == "#0")
            {
                for (int port = 0; port < MAX_ONBOARD_IO; port++)
                {
                    // Name "DIO" with suffix ".n#0", the same pieces that ONBOARD_DIGIO_COMMAND
                    // joins into "DIO.n#0".
                    SerialCommandList digInput = new SerialCommandList(DIO_BASE_COMMAND, string.Format(".{0}#0", (port + 1)), ConfigDoc, XPATH, Indicator);
                    Parameters.Add(digInput.EdpCommand, digInput);

                    SerialCommandString digAlias = new SerialCommandString(DIO_BASE_ALIAS_COMMAND, string.Format(".{0}#0", (port + 1)), ConfigDoc, XPATH, Indicator);
                    digAlias.Validate += alias_Validate;
                    Parameters.Add(digAlias.EdpCommand, digAlias);

                    string cmd = string.Format(ONBOARD_DIGIO_ALIAS_COMMAND, port + 1);
                    // An empty alias gets a default, e.g. "DIO0_5" for onboard port 5.
                    if (Parameters[cmd].ToString().Length == 0)
                    {
                        string alias = string.Format("DIO0_{0}", port + 1);
                        this[cmd].Value = alias;
                    }
                }
            }
            else
            {
                // if the relay card option is visible, setup parameters for the four relays
                if (IsRelayCard)
                {
                    for (int port = 0; port < MAX_RELAY_IO; port++)
                    {
                        SerialCommandList digInput = new SerialCommandList(DIO_BASE_COMMAND, string.Format(".{0}{1}", (port + 1), CommandSuffix), ConfigDoc, XPATH, Indicator);
                        Parameters.Add(digInput.EdpCommand, digInput);

                        SerialCommandString digAlias = new SerialCommandString(DIO_BASE_ALIAS_COMMAND, string.Format(".{0}{1}", (port + 1), CommandSuffix), ConfigDoc, XPATH, Indicator);
                        digAlias.Validate += alias_Validate;
                        Parameters.Add(digAlias.EdpCommand, digAlias);                        

                        string cmd = string.Format(ADDON_DIGIO_ALIAS_COMMAND, port + 1, CommandSuffix);
                        if (Parameters[cmd].ToString().Length == 0)
                        {
                            // The "#" is stripped because the alias pattern does not allow it.
                            // Slot "#2", port 4 gives "DIO2_4", and slot "#12", port 24 gives
                            // "DIO12_24", still eight characters.
                            string suffix = CommandSuffix.TrimStart(new[] { '#' });
                            string alias = string.Format("DIO{0}_{1}", suffix, port + 1);
                            this[cmd].Value = alias;
                        }
                    }
                }
                else
                {
                    for (int port = 0; port < MAX_ADDON_IO; port++)
                    {
                        SerialCommandList digInput = new SerialCommandList(DIO_BASE_COMMAND, string.Format(".{0}{1}", (port + 1), CommandSuffix), ConfigDoc, XPATH, Indicator);
                        Parameters.Add(digInput.EdpCommand, digInput);

                        SerialCommandString digAlias = new SerialCommandString(DIO_BASE_ALIAS_COMMAND, string.Format(".{0}{1}", (port + 1), CommandSuffix), ConfigDoc, XPATH, Indicator);
                        digAlias.Validate += alias_Validate;
                        Parameters.Add(digAlias.EdpCommand, digAlias);

                        string cmd = string.Format(ADDON_DIGIO_ALIAS_COMMAND, port + 1, CommandSuffix);
                        if (Parameters[cmd].ToString().Length == 0)
                        {
                            string suffix = CommandSuffix.TrimStart(new[] { '#' });
                            string alias = string.Format("DIO{0}_{1}", suffix, port + 1);
                            this[cmd].Value = alias;
                        }
                    }
                }
            }
        }

        public void Load920File(ListDictionary dicConfig)
        {
        }

        /// <summary>
        /// Sends in the same order that GetConfigData uses for a relay card; the first failed send
        /// stops the rest and returns false.
        /// </summary>
        protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, DownloadErrorHandlerCallback callbackFunc)
        {
            if (IsRelayCard)
            {
                for (int port = 0; port < MAX_RELAY_IO; port++)
                {
                    string portNum = (port + 1).ToString(CultureInfo.InvariantCulture);
                    string parm = string.Format(ADDON_DIGIO_COMMAND, portNum, CommandSuffix);
                    if (!Parameters[parm].SendToIndicator(indicatorComm, callbackFunc))
                    {
                        return false;
                    }
                    parm = string.Format(ADDON_DIGIO_ALIAS_COMMAND, portNum, CommandSuffix);
                    if (!Parameters[parm].SendToIndicator(indicatorComm, callbackFunc))
                    {
                        return false;
                    }
                }
                return true;
            }
            else
            {
                // All stops at the first parameter whose send returns false, so later parameters
                // are not sent.
                return Parameters.All(parm => parm.Value.SendToIndicator(indicatorComm, callbackFunc));
            }
        }

        /// <summary>
        /// Validate the alias
        /// </summary>
        private void alias_Validate(object sender, SerialCommandBase.ValidateEventArgs e)
        {
            // string.Empty is a valid value for the alias: an alias is not required
            var value = e.NewValue as string;
            // A null value, or a NewValue that is not a string and so becomes null through the as
            // cast, counts as no alias and is accepted.
            if (!string.IsNullOrEmpty(value))
            {
                // Both checks must pass. The keyword lookup is ordinal, so "END" is not found in
                // the lowercase list. Example: "tare1" passes, while "loop" and "1tare" are
                // rejected.
                if (Regex.IsMatch(value, ALIAS_PATTERN, RegexOptions.Singleline) && KEYWORDS.IndexOf("|" + value + "|", 0, StringComparison.Ordinal) == -1)
                {
                    e.Cancel = false;
                }
                else
                {
                    // Setting Cancel to true refuses the new value.
                    e.Cancel = true;
                }
            }
            else
            {
                e.Cancel = false;
            }
        }
        #endregion

        /// <summary>
        /// Set only by the constructor. It picks the relay branch in every method, but printing,
        /// import text and LoadXmlParameters test for "#0" first.
        /// </summary>
        public bool IsRelayCard { get; }

        /// <summary>
        /// The kinds of digital I/O the Digital I/O screen lays out: the onboard ports, the
        /// 24-channel card, the 24 V card and the relay card.
        /// </summary>
        public enum DIOTypes
        {
            DIO_ONBOARD,
            DIO_24CHAN_CARD,
            DIO_24VOLT_CARD,
            DIO_RELAY_CARD
        }

        /// <summary>
        /// "#0" is the onboard ports; an option card slot holds a relay card or a 24-channel card.
        /// </summary>
        public DIOTypes DIOType => IsRelayCard ? DIOTypes.DIO_RELAY_CARD : CommandSuffix == "#0" ? DIOTypes.DIO_ONBOARD : DIOTypes.DIO_24CHAN_CARD;

        /// <summary>
        /// The number of ports of a kind of digital I/O.
        /// </summary>
        public int GetDIOBits(DIOTypes dioType)
        {
            // Both 24-port card kinds fall to the default, so only relay and onboard differ.
            switch (dioType)
            {
                case DIOTypes.DIO_RELAY_CARD:
                    return MAX_RELAY_IO;
                case DIOTypes.DIO_ONBOARD:
                    return MAX_ONBOARD_IO;
                default:
                    return MAX_ADDON_IO;
            }
        }
        
    }
}
