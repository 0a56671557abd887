/*
 * Exposes an indicator's network settings (wired, WiFi, direct, three TCP clients, a TCP server
 * and a UDP server) as one dataset. The dataset is found by an XPath query in an XML document and
 * handled through the inherited IndicatorChildBase, whose Parameters collection is keyed by the
 * public string constants below. GetPrintData turns those values into a labelled text report for a
 * print controller, with the WiFi key hidden. GetImportConfig writes one constant string
 * declaration per communication alias. Validate adds checks for alias names and for the TCP and
 * UDP server ports before deferring to the base class for every other key.
 */
using System;
using System.Text;
using System.Xml;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev1280.v308.Properties;
using EVTADOR.Revolution.rev1280.v308.Base;


namespace EVTADOR.Revolution.rev1280.v308.Network
{
    /// <summary>
    /// Sealed dataset class that reads, prints and validates the network parameters and supplies
    /// alias declarations for import; both interface methods read only from the inherited
    /// Parameters collection.
    /// </summary>
    public sealed class EthernetTcpData : IndicatorChildBase, IChildPrint, IIRiteImport
    {
        // CONSTANTS
        public const string ETH_WIRED_ENABLE = "WIRED.ENABLED";
        /// <summary>
        /// Each key is a dotted name whose prefix selects the interface or channel, so Validate can
        /// match alias keys by searching for the full key text inside a command.
        /// </summary>
        public const string ETH_WIFI_ENABLE = "WIFI.ENABLED";

        /// <summary>
        /// Wired interface address settings; GetPrintData prints them in this order: DHCP, IP
        /// address, netmask, gateway, DNS, MAC.
        /// </summary>
        public const string ETH_WIRED_DHCP = "WIRED.DHCP";
        public const string ETH_WIRED_DEFAULTGATEWAY = "WIRED.GATEWAY";
        public const string ETH_WIRED_IPADDRESS = "WIRED.IPADDR";
        public const string ETH_WIRED_MAC_ADDRESS = "WIRED.MACID";
        public const string ETH_WIRED_DNSPRIMARY = "WIRED.PRIDNS";
        public const string ETH_WIRED_DNSSECONDARY = "WIRED.SECDNS";
        public const string ETH_WIRED_NETMASK = "WIRED.SUBNET";
        
        /// <summary>
        /// WiFi settings; the crypto key is the only value GetPrintData replaces with a fixed mask
        /// instead of printing it.
        /// </summary>
        public const string ETH_WIFI_SECURITYKEY = "WIFI.CRYPTO_KEY";
        public const string ETH_WIFI_DHCP = "WIFI.DHCP";
        public const string ETH_WIFI_ENCRYPTION = "WIFI.ENCRYPTION";
        public const string ETH_WIFI_DEFAULTGATEWAY = "WIFI.GATEWAY";
        public const string ETH_WIFI_IPADDRESS = "WIFI.IPADDR";
        public const string ETH_WIFI_MAC_ADDRESS = "WIFI.MACID";
        public const string ETH_WIFI_NETWORK = "WIFI.NETWORK";
        public const string ETH_WIFI_DNSPRIMARY = "WIFI.PRIDNS";
        public const string ETH_WIFI_DNSSECONDARY = "WIFI.SECDNS";
        public const string ETH_WIFI_SECURITY = "WIFI.SECURITY";
        public const string ETH_WIFI_SSID = "WIFI.SSID";
        public const string ETH_WIFI_NETMASK = "WIFI.SUBNET";
        
        /// <summary>
        /// Declared but not read anywhere in this class.
        /// </summary>
        public const string ETH_WIFI_DIRECT_ENABLED = "DIRECT.ENABLED";
        
        /// <summary>
        /// Settings for TCP client 1; clients 2 and 3 use the same suffixes under their own
        /// prefixes, and each NAME key is an alias checked by Validate.
        /// </summary>
        public const string ETH_CLIENT1_ECHO = "TCPC1.ECHO";
        public const string ETH_CLIENT1_EOLDLY = "TCPC1.EOLDLY";
        public const string ETH_CLIENT1_REMOTESERVERIP = "TCPC1.IPADDR";
        public const string ETH_CLIENT1_TERMIN = "TCPC1.LINETERM";
        public const string ETH_CLIENT1_ALIAS = "TCPC1.NAME";
        public const string ETH_CLIENT1_REMOTESERVERPORT = "TCPC1.PORT";
        public const string ETH_CLIENT1_RESPONSE = "TCPC1.RESPONSE";
        public const string ETH_CLIENT1_TIMEOUT = "TCPC1.DISCTIME";
        public const string ETH_CLIENT1_CYLEDEX_UPDATE = "TCPC1.CYLEDEX.UPDATE";

        public const string ETH_CLIENT2_ECHO = "TCPC2.ECHO";
        public const string ETH_CLIENT2_EOLDLY = "TCPC2.EOLDLY";
        public const string ETH_CLIENT2_REMOTESERVERIP = "TCPC2.IPADDR";
        public const string ETH_CLIENT2_TERMIN = "TCPC2.LINETERM";
        public const string ETH_CLIENT2_ALIAS = "TCPC2.NAME";
        public const string ETH_CLIENT2_REMOTESERVERPORT = "TCPC2.PORT";
        public const string ETH_CLIENT2_RESPONSE = "TCPC2.RESPONSE";
        public const string ETH_CLIENT2_TIMEOUT = "TCPC2.DISCTIME";
        public const string ETH_CLIENT2_CYLEDEX_UPDATE = "TCPC2.CYLEDEX.UPDATE";

        public const string ETH_CLIENT3_ECHO = "TCPC3.ECHO";
        public const string ETH_CLIENT3_EOLDLY = "TCPC3.EOLDLY";
        public const string ETH_CLIENT3_REMOTESERVERIP = "TCPC3.IPADDR";
        public const string ETH_CLIENT3_TERMIN = "TCPC3.LINETERM";
        public const string ETH_CLIENT3_ALIAS = "TCPC3.NAME";
        public const string ETH_CLIENT3_REMOTESERVERPORT = "TCPC3.PORT";
        public const string ETH_CLIENT3_RESPONSE = "TCPC3.RESPONSE";
        public const string ETH_CLIENT3_TIMEOUT = "TCPC3.DISCTIME";
        public const string ETH_CLIENT3_CYLEDEX_UPDATE = "TCPC3.CYLEDEX.UPDATE";

        /// <summary>
        /// TCP server keys; its PORT value is cross-checked against the UDP server port in
        /// Validate.
        /// </summary>
        public const string ETH_TCP_SERVER_ECHO = "TCPS.ECHO";
        public const string ETH_TCP_SERVER_INPUT = "TCPS.INPUT";
        public const string ETH_TCP_SERVER_TERMIN = "TCPS.LINETERM";
        public const string ETH_TCP_SERVER_ALIAS = "TCPS.NAME";
        public const string ETH_TCP_SERVER_PORT = "TCPS.PORT";
        public const string ETH_TCP_SERVER_ENABLED = "TCPS.ENABLED";
        public const string ETH_TCP_SERVER_RESPONSE = "TCPS.RESPONSE";
        
        /// <summary>
        /// The UDP server has only a terminator, a name and a port.
        /// </summary>
        public const string ETH_UDP_SERVER_TERMIN = "UDPS.LINETERM";
        public const string ETH_UDP_SERVER_ALIAS = "UDPS.NAME";
        public const string ETH_UDP_SERVER_PORT = "UDPS.PORT";

        /// <summary>
        /// Input-type keys for the three TCP clients, printed first in each client block of the
        /// report.
        /// </summary>
        public const string ETH_TCP_CLIENT1_INPUT = "TCPC1.INPUT";
        public const string ETH_TCP_CLIENT2_INPUT = "TCPC2.INPUT";
        public const string ETH_TCP_CLIENT3_INPUT = "TCPC3.INPUT";

        // EthernetTcpData PRIVATE
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='Ethernet']";
        /// <summary>
        /// Every word is wrapped in pipes, so a search for "|" + alias + "|" only matches a whole
        /// word; "end" is found but "endx" and "ends" are not, and the ordinal search is
        /// case-sensitive, so "End" is not found.
        /// </summary>
        private const string KEYWORDS = "|and|array|begin|builtin|constant|database|datetime|else|elsif|end"
            + "|exit|for|function|handler|if|integer|is|loop|mod|not|of|or|program|real|record|return"
            + "|step|string|then|to|type|var|while|";
        /// <summary>
        /// The first character must be a letter or underscore, followed by 0 to 7 word characters,
        /// for 1 to 8 characters in all; "Scale_1" matches, while "1abc" and the nine-character
        /// "ABCDEFGHI" do not.
        /// </summary>
        private const string ALIAS_PATTERN = @"^[a-zA-Z_]\w{0,7}$";

	    /// <summary>
	    /// Fixed channel names placed in quotes on the right side of each declaration
	    /// GetImportConfig writes; the user's aliases go on the left.
	    /// </summary>
	    private const string TCP_SERVER_ALIAS = "TCPS";
	    private const string UDP_SERVER_ALIAS = "UDPS";
	    private const string TCP_CLIENT1_ALIAS = "TCPC1";
	    private const string TCP_CLIENT2_ALIAS = "TCPC2";
	    private const string TCP_CLIENT3_ALIAS = "TCPC3";



        // Constructor
        public EthernetTcpData(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, XPATH, indicator, 35)
        {
        }


        // IChildPrint IMPLEMENTATION
        public string GetPrintData(IPrintController pc)
        {
            // MaxPrintLength comes from the base class and only sets the starting capacity; the
            // builder grows if the report is longer.
            StringBuilder s = new StringBuilder(MaxPrintLength);
            // The section header takes the print controller's section token as argument 0 and a
            // line break as argument 1.
            s.AppendFormat(Resources.EthernetTcpData_GetPrintData__0_Ethernet_TCP_IP_1_, pc.SectionToken, Environment.NewLine);
            
            // Every detail line passes the same three arguments to its resource format: the ": "
            // separator, the parameter, and a line break.
            s.AppendFormat(Resources.EthernetTcpData_GetPrintData_Wired_Enabled_0__1__2_, ": ", Parameters[ETH_WIRED_ENABLE], Environment.NewLine);
            s.AppendFormat(Resources.EthernetTcpData_GetPrintData_Wired_DHCP_0__1__2_, ": ", Parameters[ETH_WIRED_DHCP], Environment.NewLine);
            s.AppendFormat(Resources.EthernetTcpData_GetPrintData_Wired_IP_Address_0__1__2_, ": ", Parameters[ETH_WIRED_IPADDRESS], Environment.NewLine);
            s.AppendFormat(Resources.EthernetTcpData_GetPrintData_Wired_Subnet_Mark_0__1__2_, ": ", Parameters[ETH_WIRED_NETMASK], Environment.NewLine);
            s.AppendFormat(Resources.EthernetTcpData_GetPrintData_Wired_Default_Gateway_0__1__2_, ": ", Parameters[ETH_WIRED_DEFAULTGATEWAY], Environment.NewLine);
            s.AppendFormat(Resources.EthernetTcpData_GetPrintData_Wired_Primary_DNS_0__1__2_, ": ", Parameters[ETH_WIRED_DNSPRIMARY], Environment.NewLine);
            s.AppendFormat(Resources.EthernetTcpData_GetPrintData_Wired_Secondary_DNS_0__1__2_, ": ", Parameters[ETH_WIRED_DNSSECONDARY], Environment.NewLine);
            s.AppendFormat(Resources.EthernetTcpData_GetPrintData_Wired_Mac_Address_0__1__2_, ": ", Parameters[ETH_WIRED_MAC_ADDRESS], Environment.NewLine);

            // The WiFi block follows the wired block and uses the same pattern.
            s.AppendFormat(Resources.EthernetTcpData_GetPrintData_WiFi_Enabled_0__1__2_, ": ", Parameters[ETH_WIFI_ENABLE], Environment.NewLine);
            s.AppendFormat(Resources.EthernetTcpData_GetPrintData_Wifi_SSID_0__1__2_, ": ", Parameters[ETH_WIFI_SSID], Environment.NewLine);
            s.AppendFormat(Resources.EthernetTcpData_GetPrintData_Wifi_Network_Type_0__1__2_, ": ", Parameters[ETH_WIFI_NETWORK], Environment.NewLine);
            s.AppendFormat(Resources.EthernetTcpData_GetPrintData_Wifi_Security_Type_0__1__2_, ": ", Parameters[ETH_WIFI_SECURITY], Environment.NewLine);
            s.AppendFormat(Resources.EthernetTcpData_GetPrintData_Wifi_Encryption_Type_0__1__2_, ": ", Parameters[ETH_WIFI_ENCRYPTION], Environment.NewLine);
            // The WiFi security key is masked rather than printed.
            s.AppendFormat(Resources.EthernetTcpData_GetPrintData_Wifi_Security_Key_0__1__2_, ": ", string.IsNullOrEmpty(Convert.ToString(Parameters[ETH_WIFI_SECURITYKEY])) ? string.Empty : "********", Environment.NewLine);
            // After the masked key, the WiFi address settings follow in the same order as the
            // wired ones.
            s.AppendFormat(Resources.EthernetTcpData_GetPrintData_Wifi_DHCP_0__1__2_, ": ", Parameters[ETH_WIFI_DHCP], Environment.NewLine);
            s.AppendFormat(Resources.EthernetTcpData_GetPrintData_Wifi_IP_Address_0__1__2_, ": ", Parameters[ETH_WIFI_IPADDRESS], Environment.NewLine);
            s.AppendFormat(Resources.EthernetTcpData_GetPrintData_Wifi_Subnet_Mark_0__1__2_, ": ", Parameters[ETH_WIFI_NETMASK], Environment.NewLine);
            s.AppendFormat(Resources.EthernetTcpData_GetPrintData_Wifi_Default_Gateway_0__1__2_, ": ", Parameters[ETH_WIFI_DEFAULTGATEWAY], Environment.NewLine);
            s.AppendFormat(Resources.EthernetTcpData_GetPrintData_Wifi_Primary_DNS_0__1__2_, ": ", Parameters[ETH_WIFI_DNSPRIMARY], Environment.NewLine);
            s.AppendFormat(Resources.EthernetTcpData_GetPrintData_Wifi_Secondary_DNS_0__1__2_, ": ", Parameters[ETH_WIFI_DNSSECONDARY], Environment.NewLine);
            s.AppendFormat(Resources.EthernetTcpData_GetPrintData_Wifi_Mac_Address_0__1__2_, ": ", Parameters[ETH_WIFI_MAC_ADDRESS], Environment.NewLine);

            // TCP server block: enabled, port, alias, echo, response, terminator, input type.
            s.AppendFormat(Resources.EthernetTcpData_GetPrintData_TCP_Server_Enabled_0__1__2_, ": ", Parameters[ETH_TCP_SERVER_ENABLED], Environment.NewLine);
            s.AppendFormat(Resources.EthernetTcpData_GetPrintData_TCP_Server_Port_0__1__2_, ": ", Parameters[ETH_TCP_SERVER_PORT], Environment.NewLine);
            s.AppendFormat(Resources.EthernetTcpData_GetPrintData_TCP_Server_Alias_0__1__2_, ": ", Parameters[ETH_TCP_SERVER_ALIAS], Environment.NewLine);
            s.AppendFormat(Resources.EthernetTcpData_GetPrintData_TCP_Server_Echo_0__1__2_, ": ", Parameters[ETH_TCP_SERVER_ECHO], Environment.NewLine);
            s.AppendFormat(Resources.EthernetTcpData_GetPrintData_TCP_Server_Response_0__1__2_, ": ", Parameters[ETH_TCP_SERVER_RESPONSE], Environment.NewLine);
            s.AppendFormat(Resources.EthernetTcpData_GetPrintData_TCP_Server_Termin_0__1__2_, ": ", Parameters[ETH_TCP_SERVER_TERMIN], Environment.NewLine);
            s.AppendFormat(Resources.EthernetTcpData_GetPrintData_TCP_Server_Input_Type_0__1__2_, ": ", Parameters[ETH_TCP_SERVER_INPUT], Environment.NewLine);
            
            // The UDP server prints only port, alias and terminator, matching its three keys.
            s.AppendFormat(Resources.EthernetTcpData_GetPrintData_UDP_Server_Port_0__1__2_, ": ", Parameters[ETH_UDP_SERVER_PORT], Environment.NewLine);
            s.AppendFormat(Resources.EthernetTcpData_GetPrintData_UDP_Server_Alias_0__1__2_, ": ", Parameters[ETH_UDP_SERVER_ALIAS], Environment.NewLine);
            s.AppendFormat(Resources.EthernetTcpData_GetPrintData_UDP_Server_Termin_0__1__2_, ": ", Parameters[ETH_UDP_SERVER_TERMIN], Environment.NewLine);
            
            // Each TCP client block has ten lines in the same order; clients 2 and 3 repeat it
            // with their own keys and resource strings.
            s.AppendFormat(Resources.EthernetTcpData_GetPrintData_TCP_Client_1_Input_Type_0__1__2_, ": ", Parameters[ETH_TCP_CLIENT1_INPUT], Environment.NewLine);
            s.AppendFormat(Resources.EthernetTcpData_GetPrintData_TCP_Client_1_Remote_Address_0__1__2_, ": ", Parameters[ETH_CLIENT1_REMOTESERVERIP], Environment.NewLine);
            s.AppendFormat(Resources.EthernetTcpData_GetPrintData_TCP_Client_1_Alias_0__1__2_, ": ", Parameters[ETH_CLIENT1_ALIAS], Environment.NewLine);
            s.AppendFormat(Resources.EthernetTcpData_GetPrintData_TCP_Client_1_Remote_Port_0__1__2_, ": ", Parameters[ETH_CLIENT1_REMOTESERVERPORT], Environment.NewLine);
            s.AppendFormat(Resources.EthernetTcpData_GetPrintData_TCP_Client_1_Termin_0__1__2_, ": ", Parameters[ETH_CLIENT1_TERMIN], Environment.NewLine);
            s.AppendFormat(Resources.EthernetTcpData_GetPrintData_TCP_Client_1_End_Of_Line_Delay_0__1__2_, ": ", Parameters[ETH_CLIENT1_EOLDLY], Environment.NewLine);
            s.AppendFormat(Resources.EthernetTcpData_GetPrintData_TCP_Client_1_Echo_0__1__2_, ": ", Parameters[ETH_CLIENT1_ECHO], Environment.NewLine);
            s.AppendFormat(Resources.EthernetTcpData_GetPrintData_TCP_Client_1_Response_0__1__2_, ": ", Parameters[ETH_CLIENT1_RESPONSE], Environment.NewLine);
            s.AppendFormat(Resources.EthernetTcpData_GetPrintData_TCP_Client_1_Disconnect_Time_0__1__2_, ": ", Parameters[ETH_CLIENT1_TIMEOUT], Environment.NewLine);
            s.AppendFormat(Resources.EthernetTcpData_GetPrintData_TCP_Client_1_Cyledex2_Update_0__1__2_, ": ", Parameters[ETH_CLIENT1_CYLEDEX_UPDATE], Environment.NewLine);

            // Second TCP client block, built the same way as client 1.
            s.AppendFormat(Resources.EthernetTcpData_GetPrintData_TCP_Client_2_Input_Type_0__1__2_, ": ", Parameters[ETH_TCP_CLIENT2_INPUT], Environment.NewLine);
            s.AppendFormat(Resources.EthernetTcpData_GetPrintData_TCP_Client_2_Remote_Address_0__1__2_, ": ", Parameters[ETH_CLIENT2_REMOTESERVERIP], Environment.NewLine);
            s.AppendFormat(Resources.EthernetTcpData_GetPrintData_TCP_Client_2_Alias_0__1__2_, ": ", Parameters[ETH_CLIENT2_ALIAS], Environment.NewLine);
            s.AppendFormat(Resources.EthernetTcpData_GetPrintData_TCP_Client_2_Remote_Port_0__1__2_, ": ", Parameters[ETH_CLIENT2_REMOTESERVERPORT], Environment.NewLine);
            s.AppendFormat(Resources.EthernetTcpData_GetPrintData_TCP_Client_2_Termin_0__1__2_, ": ", Parameters[ETH_CLIENT2_TERMIN], Environment.NewLine);
            s.AppendFormat(Resources.EthernetTcpData_GetPrintData_TCP_Client_2_End_Of_Line_Delay_0__1__2_, ": ", Parameters[ETH_CLIENT2_EOLDLY], Environment.NewLine);
            s.AppendFormat(Resources.EthernetTcpData_GetPrintData_TCP_Client_2_Echo_0__1__2_, ": ", Parameters[ETH_CLIENT2_ECHO], Environment.NewLine);
            s.AppendFormat(Resources.EthernetTcpData_GetPrintData_TCP_Client_2_Response_0__1__2_, ": ", Parameters[ETH_CLIENT2_RESPONSE], Environment.NewLine);
            s.AppendFormat(Resources.EthernetTcpData_GetPrintData_TCP_Client_2_Disconnect_Time_0__1__2_, ": ", Parameters[ETH_CLIENT2_TIMEOUT], Environment.NewLine);
            s.AppendFormat(Resources.EthernetTcpData_GetPrintData_TCP_Client_2_Cyledex2_Update_0__1__2_, ": ", Parameters[ETH_CLIENT2_CYLEDEX_UPDATE], Environment.NewLine);

            // Third TCP client block, built the same way as client 1.
            s.AppendFormat(Resources.EthernetTcpData_GetPrintData_TCP_Client_3_Input_Type_0__1__2_, ": ", Parameters[ETH_TCP_CLIENT3_INPUT], Environment.NewLine);
            s.AppendFormat(Resources.EthernetTcpData_GetPrintData_TCP_Client_3_Remote_Address_0__1__2_, ": ", Parameters[ETH_CLIENT3_REMOTESERVERIP], Environment.NewLine);
            s.AppendFormat(Resources.EthernetTcpData_GetPrintData_TCP_Client_3_Alias_0__1__2_, ": ", Parameters[ETH_CLIENT3_ALIAS], Environment.NewLine);
            s.AppendFormat(Resources.EthernetTcpData_GetPrintData_TCP_Client_3_Remote_Port_0__1__2_, ": ", Parameters[ETH_CLIENT3_REMOTESERVERPORT], Environment.NewLine);
            s.AppendFormat(Resources.EthernetTcpData_GetPrintData_TCP_Client_3_Termin_0__1__2_, ": ", Parameters[ETH_CLIENT3_TERMIN], Environment.NewLine);
            s.AppendFormat(Resources.EthernetTcpData_GetPrintData_TCP_Client_3_End_Of_Line_Delay_0__1__2_, ": ", Parameters[ETH_CLIENT3_EOLDLY], Environment.NewLine);
            s.AppendFormat(Resources.EthernetTcpData_GetPrintData_TCP_Client_3_Echo_0__1__2_, ": ", Parameters[ETH_CLIENT3_ECHO], Environment.NewLine);
            s.AppendFormat(Resources.EthernetTcpData_GetPrintData_TCP_Client_3_Response_0__1__2_, ": ", Parameters[ETH_CLIENT3_RESPONSE], Environment.NewLine);
            s.AppendFormat(Resources.EthernetTcpData_GetPrintData_TCP_Client_3_Disconnect_Time_0__1__2_, ": ", Parameters[ETH_CLIENT3_TIMEOUT], Environment.NewLine);
            s.AppendFormat(Resources.EthernetTcpData_GetPrintData_TCP_Client_3_Cyledex2_Update_0__1__2_, ": ", Parameters[ETH_CLIENT3_CYLEDEX_UPDATE], Environment.NewLine);

            // The extra line break leaves a blank line after this section in the printed output.
            s.Append(Environment.NewLine);
            return s.ToString();
        }

        // IIRiteImport IMPLEMENTATION
        public string GetImportConfig()
        {
            // MaxDataLength comes from the base class and is only the starting capacity of the
            // builder.
            var s = new StringBuilder(MaxDataLength);
            // Heading line for the block of alias declarations, followed by a line break.
            s.AppendFormat(Resources.EthernetTcpData_GetImportConfig____Ethernet_Communication_Aliases_0_, Environment.NewLine);
            // "{0,-10}" left-aligns the alias in a 10-character column; aliases that pass Validate
            // are at most 8 characters, so the colons line up. For example, alias "Scale" gives
            // Scale followed by five spaces, then ": constant string := \"TCPS\";".
            s.Append(string.Format("{0,-10}", Parameters[ETH_TCP_SERVER_ALIAS]));
            s.Append(": constant string := ");
            s.Append("\"" + TCP_SERVER_ALIAS + "\"");
            s.Append(";");
            s.Append(Environment.NewLine);
            
            // Same declaration for the UDP server alias, assigned the fixed name "UDPS".
            s.Append(string.Format("{0,-10}", Parameters[ETH_UDP_SERVER_ALIAS]));
            s.Append(": constant string := ");
            s.Append("\"" + UDP_SERVER_ALIAS + "\"");
            s.Append(";");
            s.Append(Environment.NewLine);
            
            // The three TCP client aliases follow in order 1, 2, 3, each assigned its own fixed
            // channel name.
            s.Append(string.Format("{0,-10}", Parameters[ETH_CLIENT1_ALIAS]));
            s.Append(": constant string := ");
            s.Append("\"" + TCP_CLIENT1_ALIAS + "\"");
            s.Append(";");
            s.Append(Environment.NewLine);
            
            s.Append(string.Format("{0,-10}", Parameters[ETH_CLIENT2_ALIAS]));
            s.Append(": constant string := ");
            s.Append("\"" + TCP_CLIENT2_ALIAS + "\"");
            s.Append(";");
            s.Append(Environment.NewLine);

            s.Append(string.Format("{0,-10}", Parameters[ETH_CLIENT3_ALIAS]));
            s.Append(": constant string := ");
            s.Append("\"" + TCP_CLIENT3_ALIAS + "\"");
            s.Append(";");
            s.Append(Environment.NewLine);
            // The second line break leaves a blank line after the block.
            s.Append(Environment.NewLine);
            
            return s.ToString();
        }

        /// <summary>
        /// Returns true when newValue is acceptable for the key in command. Alias keys get name
        /// checks, the two server ports are checked against each other, and every other key is
        /// passed to the base class.
        /// </summary>
        protected override bool Validate(string command, object newValue)
        {
            // An ordinal substring search, so a command matches if it contains any of the five
            // NAME keys anywhere in its text.
            if (command.IndexOf(ETH_TCP_SERVER_ALIAS, StringComparison.Ordinal) != -1
                || command.IndexOf(ETH_UDP_SERVER_ALIAS, StringComparison.Ordinal) != -1
                || command.IndexOf(ETH_CLIENT1_ALIAS, StringComparison.Ordinal) != -1
                || command.IndexOf(ETH_CLIENT2_ALIAS, StringComparison.Ordinal) != -1
                || command.IndexOf(ETH_CLIENT3_ALIAS, StringComparison.Ordinal) != -1)
            {
                // The "as" cast gives null for a value that is not a string, so non-string values
                // fail the empty check below.
                string alias = newValue as string;
                if (string.IsNullOrEmpty(alias))
                {
                    // A null or empty alias is rejected before the pattern and keyword checks run.
                    return false;
                }
                // Both conditions must hold: the name fits the pattern and is not a reserved word.
                // "loop" fits the pattern but fails the keyword check; "loop2" passes both.
                if (System.Text.RegularExpressions.Regex.IsMatch(alias, ALIAS_PATTERN, System.Text.RegularExpressions.RegexOptions.Singleline)
                    && KEYWORDS.IndexOf("|" + alias + "|", 0, StringComparison.Ordinal) == -1)
                {
                    return true;
                }
                // Reached when the pattern fails or the alias is a reserved word.
                return false;
            }

            // Cross server port validations
            if (command == ETH_TCP_SERVER_PORT)
                return (int)newValue != (int)Parameters[ETH_UDP_SERVER_PORT].Value;

            // The two server ports must differ. Each check casts newValue and the other server's
            // stored Value to int and compares them. With the UDP port at 8000, a new TCP port of
            // 8000 returns false and 8001 returns true; the UDP check is the mirror of this.
            if (command == ETH_UDP_SERVER_PORT)
                return (int)Parameters[ETH_TCP_SERVER_PORT].Value != (int)newValue;

            // No extra rule applies to any other key, so the base class decides.
            return base.Validate(command,newValue);
        }
    }
}
