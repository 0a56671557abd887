/*
 * Holds the indicator's Ethernet settings as entries in the inherited Parameters collection, keyed
 * by the "GROUP.FIELD" constants below: the wired and Wi-Fi interfaces, a TCP server, a UDP server
 * and two TCP clients. GetPrintData renders every entry as a labelled report line, and
 * GetImportConfig emits one string-constant declaration per communication channel, binding the
 * user's alias to that channel's fixed prefix. Validate screens edits before the base rule sees
 * them: aliases must fit an identifier pattern and avoid a reserved-word list, and the TCP and UDP
 * server ports may not equal each other.
 */
using System;
using System.Xml;
using System.Text;
using System.Text.RegularExpressions;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev1280.v305.Base;

namespace EVTADOR.Revolution.rev1280.v305.Network
{
    /// <summary>
    /// GetPrintData provides the printed report and GetImportConfig the import text for the two
    /// interfaces; Validate overrides the base check for alias and server-port commands.
    /// </summary>
    public sealed class EthernetTcpData : IndicatorChildBase, IChildPrint, IIRiteImport
    {
        #region CONSTANTS

        /// <summary>
        /// Every key is a group and a field joined by a dot. For the four communication channels
        /// the group part equals the prefix constants TCPS, UDPS, TCPC1 and TCPC2 declared below.
        /// </summary>
        public const string ETH_WIRED_ENABLE = "WIRED.ENABLED";
        public const string ETH_WIFI_ENABLE = "WIFI.ENABLED";

        public const string ETH_WIRED_DHCP = "WIRED.DHCP";
        public const string ETH_WIRED_DEFAULTGATEWAY = "WIRED.GATEWAY";
        public const string ETH_WIRED_IPADDRESS = "WIRED.IPADDR";
        public const string ETH_WIRED_MAC_ADDRESS = "WIRED.MACID";
        public const string ETH_WIRED_DNSPRIMARY = "WIRED.PRIDNS";
        public const string ETH_WIRED_DNSSECONDARY = "WIRED.SECDNS";
        public const string ETH_WIRED_NETMASK = "WIRED.SUBNET";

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
        /// Client 1 and client 2 keys differ only in their group part, and GetPrintData prints both
        /// groups field by field in the same order.
        /// </summary>
        public const string ETH_CLIENT1_ECHO = "TCPC1.ECHO";
        public const string ETH_CLIENT1_EOLDLY = "TCPC1.EOLDLY";
        public const string ETH_CLIENT1_REMOTESERVERIP = "TCPC1.IPADDR";
        public const string ETH_CLIENT1_TERMIN = "TCPC1.LINETERM";
        public const string ETH_CLIENT1_ALIAS = "TCPC1.NAME";
        public const string ETH_CLIENT1_REMOTESERVERPORT = "TCPC1.PORT";
        public const string ETH_CLIENT1_RESPONSE = "TCPC1.RESPONSE";
        public const string ETH_CLIENT1_TIMEOUT = "TCPC1.DISCTIME";

        public const string ETH_CLIENT2_ECHO = "TCPC2.ECHO";
        public const string ETH_CLIENT2_EOLDLY = "TCPC2.EOLDLY";
        public const string ETH_CLIENT2_REMOTESERVERIP = "TCPC2.IPADDR";
        public const string ETH_CLIENT2_TERMIN = "TCPC2.LINETERM";
        public const string ETH_CLIENT2_ALIAS = "TCPC2.NAME";
        public const string ETH_CLIENT2_REMOTESERVERPORT = "TCPC2.PORT";
        public const string ETH_CLIENT2_RESPONSE = "TCPC2.RESPONSE";
        public const string ETH_CLIENT2_TIMEOUT = "TCPC2.DISCTIME";

        public const string ETH_TCP_SERVER_ECHO = "TCPS.ECHO";
        public const string ETH_TCP_SERVER_INPUT = "TCPS.INPUT";
        public const string ETH_TCP_SERVER_TERMIN = "TCPS.LINETERM";
        public const string ETH_TCP_SERVER_ALIAS = "TCPS.NAME";
        public const string ETH_TCP_SERVER_PORT = "TCPS.PORT";
        public const string ETH_TCP_SERVER_RESPONSE = "TCPS.RESPONSE";

        public const string ETH_UDP_SERVER_TERMIN = "UDPS.LINETERM";
        public const string ETH_UDP_SERVER_ALIAS = "UDPS.NAME";
        public const string ETH_UDP_SERVER_PORT = "UDPS.PORT";

        /// <summary>
        /// Declared apart from the other client keys, but GetPrintData prints each one as the last
        /// line of its client's block.
        /// </summary>
        public const string ETH_TCP_CLIENT1_INPUT = "TCPC1.INPUT";
        public const string ETH_TCP_CLIENT2_INPUT = "TCPC2.INPUT";
        #endregion

        /// <summary>
        /// Only passes the document, the Ethernet dataset XPath and the indicator to the base
        /// constructor; the class holds no other instance state.
        /// </summary>
        public EthernetTcpData(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, XPATH, indicator, 35)
        {
        }

        // XPATH to get specific data for this class
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='Ethernet']";

        // Keywords that suppose a conflict when used as a user alias
        private const string KEYWORDS = "|and|array|begin|builtin|constant|database|datetime|else|elsif|end|exit|for|function|handler|if|integer|is|loop|mod|not|of|or|program|real|record|return|step|string|then|to|type|var|while|";

        // Aliases do not accept spaces & must start with a letter or '_'. The maximum length is 8. 
        private const string ALIAS_PATTERN = "^[a-zA-z_]\\w{0,7}$";

        // Default alias prefix
        private const string TCP_SERVER_ALIAS = "TCPS";
        /// <summary>
        /// GetImportConfig assigns these fixed names as the values of the user aliases. Each name
        /// equals the group part of the matching parameter keys.
        /// </summary>
        private const string UDP_SERVER_ALIAS = "UDPS";
        private const string TCP_CLIENT1_ALIAS = "TCPC1";
        private const string TCP_CLIENT2_ALIAS = "TCPC2";

        #region IChildPrint Members
        public string GetPrintData(IPrintController pc)
        {
            // MaxPrintLength only sets the starting capacity; the builder grows past it when the
            // report is longer.
            StringBuilder sb = new StringBuilder(MaxPrintLength);
            // The section header comes from the print controller's token, so every child's section
            // starts with the same marker.
            sb.AppendFormat(Properties.Resources.EthernetTcpData_GetPrintData__0_Ethernet_TCP_IP_1_, pc.SectionToken, Environment.NewLine);

            // Every line passes three arguments, {0} the ": " separator, {1} the parameter and {2}
            // a newline, and the resource strings get the same three, so a reworded resource must
            // keep these placeholders. The parameter object itself is formatted here, so the
            // printed text comes from its own string conversion and not from its Value.
            sb.AppendFormat("Wired Enable{0}{1}{2}",
                            ": ",
                            Parameters[ETH_WIRED_ENABLE],
                            Environment.NewLine);

            sb.AppendFormat(Properties.Resources.EthernetTcpData_GetPrintData_Wired_DHCP_0__1__2_,
                            ": ",
                            Parameters[ETH_WIRED_DHCP],
                            Environment.NewLine);

            sb.AppendFormat(Properties.Resources.EthernetTcpData_GetPrintData_Wired_IP_Address_0__1__2_,
                            ": ",
                            Parameters[ETH_WIRED_IPADDRESS],
                            Environment.NewLine);

            sb.AppendFormat(Properties.Resources.EthernetTcpData_GetPrintData_Wired_Subnet_Mark_0__1__2_,
                            ": ",
                            Parameters[ETH_WIRED_NETMASK],
                            Environment.NewLine);

            sb.AppendFormat(Properties.Resources.EthernetTcpData_GetPrintData_Wired_Default_Gateway_0__1__2_,
                            ": ",
                            Parameters[ETH_WIRED_DEFAULTGATEWAY],
                            Environment.NewLine);

            sb.AppendFormat(Properties.Resources.EthernetTcpData_GetPrintData_Wired_Primary_DNS_0__1__2_,
                            ": ",
                            Parameters[ETH_WIRED_DNSPRIMARY],
                            Environment.NewLine);

            sb.AppendFormat(Properties.Resources.EthernetTcpData_GetPrintData_Wired_Secondary_DNS_0__1__2_,
                            ": ",
                            Parameters[ETH_WIRED_DNSSECONDARY],
                            Environment.NewLine);
                   
            sb.AppendFormat(Properties.Resources.EthernetTcpData_GetPrintData_Wired_Mac_Address_0__1__2_,
                            ": ",
                            Parameters[ETH_WIRED_MAC_ADDRESS],
                            Environment.NewLine);


            // The Wi-Fi block repeats the wired fields and adds the SSID, network type, security
            // type, encryption type and key lines after the enable flag.
            sb.AppendFormat("Wifi Enable{0}{1}{2}",
                            ": ",
                            Parameters[ETH_WIFI_ENABLE],
                            Environment.NewLine);

            sb.AppendFormat(Properties.Resources.EthernetTcpData_GetPrintData_Wifi_SSID_0__1__2_,
                            ": ",
                            Parameters[ETH_WIFI_SSID],
                            Environment.NewLine);
            
            sb.AppendFormat(Properties.Resources.EthernetTcpData_GetPrintData_Wifi_Network_Type_0__1__2_,
                            ": ",
                            Parameters[ETH_WIFI_NETWORK],
                            Environment.NewLine);
            
            sb.AppendFormat(Properties.Resources.EthernetTcpData_GetPrintData_Wifi_Security_Type_0__1__2_,
                            ": ",
                            Parameters[ETH_WIFI_SECURITY],
                            Environment.NewLine);
            sb.AppendFormat(Properties.Resources.EthernetTcpData_GetPrintData_Wifi_Encryption_Type_0__1__2_,
                            ": ",
                            Parameters[ETH_WIFI_ENCRYPTION],
                            Environment.NewLine);

            sb.AppendFormat(Properties.Resources.EthernetTcpData_GetPrintData_Wifi_Security_Key_0__1__2_,
                            ": ",
                            Parameters[ETH_WIFI_SECURITYKEY],
                            Environment.NewLine);

            sb.AppendFormat(Properties.Resources.EthernetTcpData_GetPrintData_Wifi_DHCP_0__1__2_,
                            ": ",
                            Parameters[ETH_WIFI_DHCP],
                            Environment.NewLine);
                    
            sb.AppendFormat(Properties.Resources.EthernetTcpData_GetPrintData_Wifi_IP_Address_0__1__2_,
                            ": ",
                            Parameters[ETH_WIFI_IPADDRESS],
                            Environment.NewLine);
            
            sb.AppendFormat(Properties.Resources.EthernetTcpData_GetPrintData_Wifi_Subnet_Mark_0__1__2_,
                            ": ",
                            Parameters[ETH_WIFI_NETMASK],
                            Environment.NewLine);

            sb.AppendFormat(Properties.Resources.EthernetTcpData_GetPrintData_Wifi_Default_Gateway_0__1__2_,
                            ": ",
                            Parameters[ETH_WIFI_DEFAULTGATEWAY],
                            Environment.NewLine);
                     
            sb.AppendFormat(Properties.Resources.EthernetTcpData_GetPrintData_Wifi_Primary_DNS_0__1__2_,
                            ": ",
                            Parameters[ETH_WIFI_DNSPRIMARY],
                            Environment.NewLine);
            
            sb.AppendFormat(Properties.Resources.EthernetTcpData_GetPrintData_Wifi_Secondary_DNS_0__1__2_,
                            ": ",
                            Parameters[ETH_WIFI_DNSSECONDARY],
                            Environment.NewLine);

            sb.AppendFormat(Properties.Resources.EthernetTcpData_GetPrintData_Wifi_Mac_Address_0__1__2_,
                            ": ",
                            Parameters[ETH_WIFI_MAC_ADDRESS],
                            Environment.NewLine);



            // TCP SERVER - TCPS
            sb.AppendFormat(Properties.Resources.EthernetTcpData_GetPrintData_TCP_Server_Port_0__1__2_,
                            ": ",
                            Parameters[ETH_TCP_SERVER_PORT],
                            Environment.NewLine);
            
            // Server lines follow a fixed order: port, alias, echo, response, line terminator and
            // input type.
            sb.AppendFormat(Properties.Resources.EthernetTcpData_GetPrintData_TCP_Server_Alias_0__1__2_,
                            ": ",
                            Parameters[ETH_TCP_SERVER_ALIAS],
                            Environment.NewLine);

            sb.AppendFormat(Properties.Resources.EthernetTcpData_GetPrintData_TCP_Server_Echo_0__1__2_,
                            ": ",
                            Parameters[ETH_TCP_SERVER_ECHO],
                            Environment.NewLine);

            sb.AppendFormat(Properties.Resources.EthernetTcpData_GetPrintData_TCP_Server_Response_0__1__2_,
                            ": ",
                            Parameters[ETH_TCP_SERVER_RESPONSE],
                            Environment.NewLine);
            
            sb.AppendFormat(Properties.Resources.EthernetTcpData_GetPrintData_TCP_Server_Termin_0__1__2_,
                            ": ",
                            Parameters[ETH_TCP_SERVER_TERMIN],
                            Environment.NewLine);
            
            sb.AppendFormat(Properties.Resources.EthernetTcpData_GetPrintData_TCP_Server_Input_Type_0__1__2_,
                            ": ",
                            Parameters[ETH_TCP_SERVER_INPUT],
                            Environment.NewLine);
            
           // UDP SERVER - UDPS

            sb.AppendFormat(Properties.Resources.EthernetTcpData_GetPrintData_UDP_Server_Port_0__1__2_,
                            ": ",
                            Parameters[ETH_UDP_SERVER_PORT],
                            Environment.NewLine);

            // The UDP server has only port, alias and terminator keys, so its block is three lines
            // long.
            sb.AppendFormat(Properties.Resources.EthernetTcpData_GetPrintData_UDP_Server_Alias_0__1__2_,
                            ": ",
                            Parameters[ETH_UDP_SERVER_ALIAS],
                            Environment.NewLine);

            sb.AppendFormat(Properties.Resources.EthernetTcpData_GetPrintData_UDP_Server_Termin_0__1__2_,
                            ": ",
                            Parameters[ETH_UDP_SERVER_TERMIN],
                            Environment.NewLine);

            // TCP CLIENT 1 - TCPC1

            sb.AppendFormat(Properties.Resources.EthernetTcpData_GetPrintData_TCP_Client_1_Remote_Address_0__1__2_,
                            ": ",
                            Parameters[ETH_CLIENT1_REMOTESERVERIP],
                            Environment.NewLine);

            // The client 1 block lists remote address, alias, remote port, terminator, end-of-line
            // delay, echo, response, disconnect time and input type, and the client 2 block below
            // uses the same order.
            sb.AppendFormat(Properties.Resources.EthernetTcpData_GetPrintData_TCP_Client_1_Alias_0__1__2_,
                           ": ",
                           Parameters[ETH_CLIENT1_ALIAS],
                           Environment.NewLine);

            sb.AppendFormat(Properties.Resources.EthernetTcpData_GetPrintData_TCP_Client_1_Remote_Port_0__1__2_,
                            ": ",
                            Parameters[ETH_CLIENT1_REMOTESERVERPORT],
                            Environment.NewLine);

            sb.AppendFormat(Properties.Resources.EthernetTcpData_GetPrintData_TCP_Client_1_Termin_0__1__2_,
                            ": ",
                            Parameters[ETH_CLIENT1_TERMIN],
                            Environment.NewLine);

            sb.AppendFormat(Properties.Resources.EthernetTcpData_GetPrintData_TCP_Client_1_End_Of_Line_Delay_0__1__2_,
                            ": ",
                            Parameters[ETH_CLIENT1_EOLDLY],
                            Environment.NewLine);

            sb.AppendFormat(Properties.Resources.EthernetTcpData_GetPrintData_TCP_Client_1_Echo_0__1__2_,
                            ": ",
                            Parameters[ETH_CLIENT1_ECHO],
                            Environment.NewLine);

            sb.AppendFormat(Properties.Resources.EthernetTcpData_GetPrintData_TCP_Client_1_Response_0__1__2_,
                            ": ",
                            Parameters[ETH_CLIENT1_RESPONSE],
                            Environment.NewLine);

            sb.AppendFormat(Properties.Resources.EthernetTcpData_GetPrintData_TCP_Client_1_Disconnect_Time_0__1__2_,
                            ": ",
                            Parameters[ETH_CLIENT1_TIMEOUT],
                            Environment.NewLine);

            // This label is written inline instead of coming from a resource string, but it uses
            // the same separator and newline arguments, so the output layout matches the other
            // lines.
            sb.AppendFormat("TCP Client 1 Input Type{0}{1}{2}",
                            ": ",
                            Parameters[ETH_TCP_CLIENT1_INPUT],
                            Environment.NewLine);



            // TCP CLIENT 2 - TCPC2

            sb.AppendFormat(Properties.Resources.EthernetTcpData_GetPrintData_TCP_Client_2_Remote_Address_0__1__2_,
                            ": ",
                            Parameters[ETH_CLIENT2_REMOTESERVERIP],
                            Environment.NewLine);

            sb.AppendFormat(Properties.Resources.EthernetTcpData_GetPrintData_TCP_Client_2_Alias_0__1__2_,
                            ": ",
                            Parameters[ETH_CLIENT2_ALIAS],
                            Environment.NewLine);


            sb.AppendFormat(Properties.Resources.EthernetTcpData_GetPrintData_TCP_Client_2_Remote_Port_0__1__2_,
                            ": ",
                            Parameters[ETH_CLIENT2_REMOTESERVERPORT],
                            Environment.NewLine);

            sb.AppendFormat(Properties.Resources.EthernetTcpData_GetPrintData_TCP_Client_2_Termin_0__1__2_,
                            ": ",
                            Parameters[ETH_CLIENT2_TERMIN],
                            Environment.NewLine);

            sb.AppendFormat(Properties.Resources.EthernetTcpData_GetPrintData_TCP_Client_2_End_Of_Line_Delay_0__1__2_,
                            ": ",
                            Parameters[ETH_CLIENT2_EOLDLY],
                            Environment.NewLine);

            sb.AppendFormat(Properties.Resources.EthernetTcpData_GetPrintData_TCP_Client_2_Echo_0__1__2_,
                            ": ",
                            Parameters[ETH_CLIENT2_ECHO],
                            Environment.NewLine);

            sb.AppendFormat(Properties.Resources.EthernetTcpData_GetPrintData_TCP_Client_2_Response_0__1__2_,
                            ": ",
                            Parameters[ETH_CLIENT2_RESPONSE],
                            Environment.NewLine);

            sb.AppendFormat(Properties.Resources.EthernetTcpData_GetPrintData_TCP_Client_2_Disconnect_Time_0__1__2_,
                            ": ",
                            Parameters[ETH_CLIENT2_TIMEOUT],
                            Environment.NewLine);

            sb.AppendFormat("TCP Client 2 Input Type{0}{1}{2}",
                            ": ",
                            Parameters[ETH_TCP_CLIENT2_INPUT],
                            Environment.NewLine);


            // A blank line after the last client line closes the Ethernet section of the report.
            sb.Append(Environment.NewLine);

            return sb.ToString();
        }
        #endregion

        #region IIRiteImport Members
        /// <summary>
        /// Output example: with the TCP server alias set to "Scale", the first declaration reads
        /// Scale     : constant string := "TCPS"; because the five letters are padded to ten
        /// columns.
        /// </summary>
        public string GetImportConfig()
        {
            StringBuilder sb = new StringBuilder(MaxDataLength);
            sb.AppendFormat(Properties.Resources.EthernetTcpData_GetImportConfig____Ethernet_Communication_Aliases_0_, Environment.NewLine);

            // {0,-10} left-aligns the value in ten columns and never cuts longer text; an alias
            // that passed Validate has at most eight characters, so at least two spaces follow it.
            sb.Append(string.Format("{0,-10}", Parameters[ETH_TCP_SERVER_ALIAS]));
            sb.Append(": constant string := ");
            // The quoted right-hand side is the fixed prefix and not the parameter key, so
            // whatever alias the user picks, it stands for "TCPS".
            sb.Append("\"" + TCP_SERVER_ALIAS + "\";");
            sb.Append(Environment.NewLine);

            sb.Append(string.Format("{0,-10}", Parameters[ETH_UDP_SERVER_ALIAS]));
            sb.Append(": constant string := ");
            sb.Append("\"" + UDP_SERVER_ALIAS + "\";");
            sb.Append(Environment.NewLine);

            sb.Append(string.Format("{0,-10}", Parameters[ETH_CLIENT1_ALIAS]));
            sb.Append(": constant string := ");
            sb.Append("\"" + TCP_CLIENT1_ALIAS + "\";");
            sb.Append(Environment.NewLine);

            sb.Append(string.Format("{0,-10}", Parameters[ETH_CLIENT2_ALIAS]));
            sb.Append(": constant string := ");
            sb.Append("\"" + TCP_CLIENT2_ALIAS + "\";");
            sb.Append(Environment.NewLine);

            // A trailing blank line separates this alias block from any text that follows it in
            // the import output.
            sb.Append(Environment.NewLine);

            return sb.ToString();
        }
        #endregion

        /// <summary>
        /// Order matters here. Alias commands are checked first and return without reaching
        /// base.Validate. The two port commands also return directly. Only commands matching none
        /// of these reach the base rule.
        /// </summary>
        protected override bool Validate(string command, object newValue)
        {
            // This is an ordinal substring search, not an equality test, so any command that
            // contains one of the four ".NAME" keys takes the alias branch; port commands end in
            // ".PORT" and never match.
            if (command.IndexOf(ETH_TCP_SERVER_ALIAS, StringComparison.Ordinal) != -1 ||
                command.IndexOf(ETH_UDP_SERVER_ALIAS, StringComparison.Ordinal) != -1 ||
                command.IndexOf(ETH_CLIENT1_ALIAS, StringComparison.Ordinal) != -1 ||
                command.IndexOf(ETH_CLIENT2_ALIAS, StringComparison.Ordinal) != -1)
            {
                // `as` yields null for a value that is not a string, and the next check rejects it
                // together with empty text.
                var alias = newValue as string;

                if (String.IsNullOrEmpty(alias)) return false;

                // Both tests must pass. "Scale_1" fits the pattern and is no keyword; "1scale"
                // fails the pattern; "loop" fits the pattern but is listed. The pipes on both ends
                // of KEYWORDS make "|alias|" match only whole words, and the ordinal search is
                // case-sensitive, so "ends" and "END" are accepted.
                return (Regex.IsMatch(alias, ALIAS_PATTERN, RegexOptions.Singleline)
                        && KEYWORDS.IndexOf("|" + alias + "|", 0, StringComparison.Ordinal) == -1);
            }
            // Both values are unboxed to Int32, so the new value and the stored UDP port must be
            // boxed ints, or the cast throws. With the UDP port at 5000, a TCP port of 5000 is
            // rejected and 5001 is accepted.
            if (command == ETH_TCP_SERVER_PORT) 
            {
                return ((!((Int32)newValue == (Int32)Parameters[ETH_UDP_SERVER_PORT].Value)));
            }

            // Mirrors the check above, so neither server port can be set to the other's current
            // value; neither port is compared with the client ports.
            if (command == ETH_UDP_SERVER_PORT)
            {
                return ((!((Int32)Parameters[ETH_TCP_SERVER_PORT].Value == (Int32)newValue)));
            }

            // All other keys, including the wired and Wi-Fi settings and the client ports, are
            // checked only by the base rule.
            return base.Validate(command, newValue);
        }

    }
}
