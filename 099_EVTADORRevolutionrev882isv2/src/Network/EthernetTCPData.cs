/*
 * Holds an indicator's Ethernet settings, loaded by the base class from the XML node that XPATH
 * selects. The settings live in the inherited Parameters collection, keyed by the constants below
 * plus two stream-format keys written inline. GetPrintData turns them into a labelled text
 * section, and SendToIndicatorImpl sends them to the device as commands. The two methods use
 * different orders and sets: the MAC address is printed but not sent.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev882is.v2.Base;

namespace EVTADOR.Revolution.rev882is.v2.Network
{
    /// <summary>
    /// IChildPrint supplies the print text. Sending goes through the base class's
    /// SendToIndicatorImpl hook.
    /// </summary>
    public class EthernetTCPData : IndicatorChildBase, IChildPrint 
    {
        #region Constants

        /// <summary>
        /// Each constant is a key into Parameters. They fall into network, client and server
        /// groups, matching the print and send order.
        /// </summary>
        public const string ETH_DEFAULTGATEWAY = "ETH.DEFAULTGATEWAY";
        public const string ETH_DHCP = "ETH.DHCP";
        public const string ETH_DNSPRIMARY = "ETH.DNSPRIMARY";
        public const string ETH_DNSSECONDARY = "ETH.DNSSECONDARY";
        public const string ETH_IPADDRESS = "ETH.IPADDRESS";
        public const string ETH_NETMASK = "ETH.NETMASK";
        /// <summary>
        /// Used only for printing; it is left out of the send list.
        /// </summary>
        public const string ETH_MACADDRESS = "ETH.MACADDRESS";

        public const string ETH_CLIENT_ECHO = "ETH.CLIENT.ECHO";
        public const string ETH_CLIENT_EOLDLY = "ETH.CLIENT.EOLDLY";
        public const string ETH_CLIENT_RESPONSE = "ETH.CLIENT.RESPONSE";
        public const string ETH_CLIENT_REMOTESERVERIP = "ETH.CLIENT.REMOTESERVERIP";
        public const string ETH_CLIENT_REMOTESERVERPORT = "ETH.CLIENT.REMOTESERVERPORT";
        public const string ETH_CLIENT_TERMIN = "ETH.CLIENT.TERMIN";
        public const string ETH_CLIENT_TIMEOUT = "ETH.CLIENT.TIMEOUT";
        public const string ETH_CLIENT_TRIGGER = "ETH.CLIENT.TRIGGER";

        public const string ETH_SERVER_ECHO = "ETH.SERVER.ECHO";
        public const string ETH_SERVER_EOLDLY = "ETH.SERVER.EOLDLY";
        public const string ETH_SERVER_PORT = "ETH.SERVER.PORT";
        public const string ETH_SERVER_RESPONSE = "ETH.SERVER.RESPONSE";
        public const string ETH_SERVER_TERMIN = "ETH.SERVER.TERMIN";
        public const string ETH_SERVER_TIMEOUT = "ETH.SERVER.TIMEOUT";
        public const string ETH_SERVER_TRIGGER = "ETH.SERVER.TRIGGER";

        #endregion Constants

        /// <summary>
        /// Matches a Dataset element whose type attribute is Ethernet, under Revolution/Indicator
        /// anywhere in the document.
        /// </summary>
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='Ethernet']";

        #region Methods

        /// <summary>
        /// All loading happens in the base class. The constructor forwards the document, XPATH, the
        /// indicator and a fixed numeric argument unchanged.
        /// </summary>
        public EthernetTCPData(
            XmlDocument xmlDoc, 
            Indicator indicator
            ) : base(
                    xmlDoc, 
                    XPATH,
                    indicator,
                    35
                    )
        {
        }


        #region IChildPrint Members

        /// <summary>
        /// Builds one section: a heading line, then one "label, separator, value" line per setting
        /// with CRLF endings, and a trailing blank line. Each value is the Parameters entry turned
        /// into text by string concatenation, so its ToString decides what is printed.
        /// </summary>
        public string GetPrintData(EVTADOR.Revolution.Interfaces.IPrintController pc)
        {
            // MaxPrintLength is only the initial capacity; the builder grows if the text is
            // longer.
            StringBuilder sb = new StringBuilder(MaxPrintLength);


            // The controller's SectionToken prefixes the title, marking this line as a section
            // heading.
            sb.Append(pc.SectionToken + "Ethernet TCP/IP" + "\r\n");
            
            sb.Append("MAC Address" + METHOD_RESULT_SEPARATOR 
                + Parameters[EthernetTCPData.ETH_MACADDRESS] + "\r\n");
            sb.Append("DHCP" + METHOD_RESULT_SEPARATOR 
                + Parameters[EthernetTCPData.ETH_DHCP] + "\r\n");
            
            sb.Append("IP Address" + METHOD_RESULT_SEPARATOR 
                + Parameters[EthernetTCPData.ETH_IPADDRESS] + "\r\n");
            sb.Append("Netmask" + METHOD_RESULT_SEPARATOR 
                + Parameters[EthernetTCPData.ETH_NETMASK] + "\r\n");
            sb.Append("Default Gateway" + METHOD_RESULT_SEPARATOR 
                + Parameters[EthernetTCPData.ETH_DEFAULTGATEWAY] + "\r\n");
            
            sb.Append("Primary DNS" + METHOD_RESULT_SEPARATOR 
                + Parameters[EthernetTCPData.ETH_DNSPRIMARY] + "\r\n");
            sb.Append("Secondary DNS" + METHOD_RESULT_SEPARATOR 
                + Parameters[EthernetTCPData.ETH_DNSSECONDARY] + "\r\n");
            
            sb.Append("Client Trigger" + METHOD_RESULT_SEPARATOR 
                + Parameters[EthernetTCPData.ETH_CLIENT_TRIGGER] + "\r\n");
            sb.Append("Client Remote IP" + METHOD_RESULT_SEPARATOR 
                + Parameters[EthernetTCPData.ETH_CLIENT_REMOTESERVERIP] + "\r\n");
            sb.Append("Client Remote Port" + METHOD_RESULT_SEPARATOR 
                + Parameters[EthernetTCPData.ETH_CLIENT_REMOTESERVERPORT] + "\r\n");
            sb.Append("Client Echo" + METHOD_RESULT_SEPARATOR 
                + Parameters[EthernetTCPData.ETH_CLIENT_ECHO] + "\r\n");
            sb.Append("Client EOL Delay" + METHOD_RESULT_SEPARATOR 
                + Parameters[EthernetTCPData.ETH_CLIENT_EOLDLY] + "\r\n");
            sb.Append("Client Response" + METHOD_RESULT_SEPARATOR 
                + Parameters[EthernetTCPData.ETH_CLIENT_RESPONSE] + "\r\n");
            sb.Append("Client Line Termination" + METHOD_RESULT_SEPARATOR 
                + Parameters[EthernetTCPData.ETH_CLIENT_TERMIN] + "\r\n");
            sb.Append("Client Timeout" + METHOD_RESULT_SEPARATOR 
                + Parameters[EthernetTCPData.ETH_CLIENT_TIMEOUT] + "\r\n");
            // The stream-format key has no constant. The same literal is used in the send list and
            // must match the key the base class loads.
            sb.Append("Client Stream Format" + METHOD_RESULT_SEPARATOR 
                + Parameters["ETH.CLIENT.SFMT"] + "\r\n");

            sb.Append("Server Trigger" + METHOD_RESULT_SEPARATOR 
                + Parameters[EthernetTCPData.ETH_SERVER_TRIGGER] + "\r\n");
            sb.Append("Server Port" + METHOD_RESULT_SEPARATOR 
                + Parameters[EthernetTCPData.ETH_SERVER_PORT] + "\r\n");
            sb.Append("Server Echo" + METHOD_RESULT_SEPARATOR 
                + Parameters[EthernetTCPData.ETH_SERVER_ECHO] + "\r\n");
            sb.Append("Server EOL Delay" + METHOD_RESULT_SEPARATOR 
                + Parameters[EthernetTCPData.ETH_SERVER_EOLDLY] + "\r\n");
            sb.Append("Server Response" + METHOD_RESULT_SEPARATOR 
                + Parameters[EthernetTCPData.ETH_SERVER_RESPONSE] + "\r\n");
            sb.Append("Server Line Termination" + METHOD_RESULT_SEPARATOR 
                + Parameters[EthernetTCPData.ETH_SERVER_TERMIN] + "\r\n");
            sb.Append("Server Timeout" + METHOD_RESULT_SEPARATOR 
                + Parameters[EthernetTCPData.ETH_SERVER_TIMEOUT] + "\r\n");
            sb.Append("Server Stream Format" + METHOD_RESULT_SEPARATOR 
                + Parameters["ETH.SERVER.SFMT"] + "\r\n");

            // The blank line separates this section from the next one in the printout.
            sb.Append("\r\n");

            return sb.ToString();
        }

        #endregion IChildPrint Members

        #region ISendable Members

        /// <summary>
        /// Sends 23 commands in list order: six network settings, nine client and eight server. The
        /// MAC address is not sent. Each command gets the same connection and callback.
        /// </summary>
        protected override bool SendToIndicatorImpl(
            IIndicatorComm indicatorComm,
            Func<string, bool> callbackFunc
        )
        {
            // Entries are looked up when the list is built, so every key must already exist in
            // Parameters.
            List<SerialCommandBase> items = new List<SerialCommandBase>() {
                Parameters[EthernetTCPData.ETH_DEFAULTGATEWAY],
                Parameters[EthernetTCPData.ETH_DHCP],
                Parameters[EthernetTCPData.ETH_DNSPRIMARY],
                Parameters[EthernetTCPData.ETH_DNSSECONDARY],
                Parameters[EthernetTCPData.ETH_IPADDRESS],
                Parameters[EthernetTCPData.ETH_NETMASK],
                
                Parameters[EthernetTCPData.ETH_CLIENT_ECHO],
                Parameters[EthernetTCPData.ETH_CLIENT_EOLDLY],
                Parameters[EthernetTCPData.ETH_CLIENT_RESPONSE],
                Parameters[EthernetTCPData.ETH_CLIENT_REMOTESERVERIP],
                Parameters[EthernetTCPData.ETH_CLIENT_REMOTESERVERPORT],
                Parameters[EthernetTCPData.ETH_CLIENT_TERMIN],
                Parameters[EthernetTCPData.ETH_CLIENT_TIMEOUT],
                Parameters[EthernetTCPData.ETH_CLIENT_TRIGGER],
                Parameters["ETH.CLIENT.SFMT"],
                
                Parameters[EthernetTCPData.ETH_SERVER_ECHO],
                Parameters[EthernetTCPData.ETH_SERVER_EOLDLY],
                Parameters[EthernetTCPData.ETH_SERVER_PORT],
                Parameters[EthernetTCPData.ETH_SERVER_RESPONSE],
                Parameters[EthernetTCPData.ETH_SERVER_TERMIN],
                Parameters[EthernetTCPData.ETH_SERVER_TIMEOUT],
                Parameters[EthernetTCPData.ETH_SERVER_TRIGGER],
                Parameters["ETH.SERVER.SFMT"]
            };

            foreach (SerialCommandBase command in items)
            {
                // Stops at the first command that reports failure. Commands already sent are not
                // undone, so the device can be left with only part of the settings.
                if (false == command.SendToIndicator(indicatorComm, callbackFunc))
                {
                    return false;
                }
            }
            // Reached only after all 23 commands succeed.
            return true;
        }

        #endregion ISendable Members

        #endregion Methods
    }
}
