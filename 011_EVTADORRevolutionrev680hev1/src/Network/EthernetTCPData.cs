/*
 * Holds the indicator's wired Ethernet and TCP server/client settings, which the base class reads
 * from the Ethernet Dataset node of the XML document. Each setting is reached through Parameters
 * by one of the key constants below. GetPrintData turns every key into a labelled line under a
 * section heading. SendToIndicatorImpl sends every key except the MAC ID, one command at a time,
 * and stops at the first failure. Sending can rewrite an empty hostname, which then also appears
 * in later printouts.
 */
using System.Text;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev680he.v1.Base;

namespace EVTADOR.Revolution.rev680he.v1.Network
{
    public class EthernetTCPData : IndicatorChildBase, IChildPrint
    {
        /// <summary>
        /// Keys into Parameters for the wired interface. ETH_MACID is printed but never put in the
        /// send list.
        /// </summary>
        public const string ETH_DHCP = "WIRED.DHCP";
        public const string ETH_ENABLED = "WIRED.ENABLED";
        public const string ETH_IPADDRESS = "WIRED.IPADDR";
        public const string ETH_NETMASK = "WIRED.SUBNET";
        public const string ETH_DEFAULTGATEWAY = "WIRED.GATEWAY";
        public const string ETH_MACID = "WIRED.MACID";

        /// <summary>
        /// Keys for the TCP server settings, sent in this order after the interface settings.
        /// </summary>
        public const string ETH_SERVER_PORT = "TCPS.PORT";
        public const string ETH_SERVER_ECHO = "TCPS.ECHO";
        public const string ETH_SERVER_RESPONSE = "TCPS.RESPONSE";
        public const string ETH_SERVER_TERMIN = "TCPS.LINETERM";
        public const string ETH_SERVER_TRIGGER = "TCPS.INPUT";
        public const string ETH_SERVER_HOSTNAME = "TCPS.HOSTNAME";

        /// <summary>
        /// Keys for the TCP client settings, sent last.
        /// </summary>
        public const string ETH_CLIENT_REMOTESERVERIP = "TCPC1.IPADDR";
        public const string ETH_CLIENT_REMOTESERVERPORT = "TCPC1.PORT";
        public const string ETH_CLIENT_EOLDLY = "TCPC1.EOLDLY";
        public const string ETH_CLIENT_TIMEOUT = "TCPC1.DISCTIME";
        public const string ETH_CLIENT_TERMIN = "TCPC1.LINETERM";
        public const string ETH_CLIENT_ECHO = "TCPC1.ECHO";
        public const string ETH_CLIENT_RESPONSE = "TCPC1.RESPONSE";
        public const string ETH_CLIENT_TRIGGER = "TCPC1.INPUT";

        /// <summary>
        /// Selects the Dataset element whose type attribute is Ethernet under Revolution/Indicator.
        /// The base constructor uses it to find this section's data.
        /// </summary>
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='Ethernet']";

        public EthernetTCPData(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, XPATH, indicator, 35) { }

        #region IChildPrint Members

        public string GetPrintData(IPrintController pc)
        {
            // MaxPrintLength only sets the starting capacity, so longer output still fits.
            StringBuilder sb = new StringBuilder(MaxPrintLength);
            // The section token from the print controller comes before the heading, so the
            // controller can find where this section starts.
            sb.Append(pc.SectionToken + "Ethernet TCP/IP\r\n");

            // Each line is label, ": ", value and CRLF. A DHCP value of 1 prints as "DHCP: 1".
            sb.Append(string.Format("{0}{1}{2}\r\n", "DHCP", ": ", Parameters[ETH_DHCP]));
            sb.Append(string.Format("{0}{1}{2}\r\n", "Enabled", ": ", Parameters[ETH_ENABLED]));
            sb.Append(string.Format("{0}{1}{2}\r\n", "IP Address", ": ", Parameters[ETH_IPADDRESS]));
            sb.Append(string.Format("{0}{1}{2}\r\n", "Netmask", ": ", Parameters[ETH_NETMASK]));
            sb.Append(string.Format("{0}{1}{2}\r\n", "Default Gateway", ": ", Parameters[ETH_DEFAULTGATEWAY]));
            sb.Append(string.Format("{0}{1}{2}\r\n", "MAC ID", ": ", Parameters[ETH_MACID]));

            sb.Append(string.Format("{0}{1}{2}\r\n", "Local Listener Port", ": ", Parameters[ETH_SERVER_PORT]));
            sb.Append(string.Format("{0}{1}{2}\r\n", "Server Echo", ": ", Parameters[ETH_SERVER_ECHO]));
            sb.Append(string.Format("{0}{1}{2}\r\n", "Server Response", ": ", Parameters[ETH_SERVER_RESPONSE]));
            sb.Append(string.Format("{0}{1}{2}\r\n", "Server Line Terminator", ": ", Parameters[ETH_SERVER_TERMIN]));
            sb.Append(string.Format("{0}{1}{2}\r\n", "Server Trigger", ": ", Parameters[ETH_SERVER_TRIGGER]));
            sb.Append(string.Format("{0}{1}{2}\r\n", "Server Hostname", ": ", Parameters[ETH_SERVER_HOSTNAME]));

            sb.Append(string.Format("{0}{1}{2}\r\n", "Remote Server IP Address", ": ", Parameters[ETH_CLIENT_REMOTESERVERIP]));
            sb.Append(string.Format("{0}{1}{2}\r\n", "Remote Server TCP Port", ": ", Parameters[ETH_CLIENT_REMOTESERVERPORT]));
            sb.Append(string.Format("{0}{1}{2}\r\n", "Client End of Line Delay", ": ", Parameters[ETH_CLIENT_EOLDLY]));
            sb.Append(string.Format("{0}{1}{2}\r\n", "Client Disconnect Time", ": ", Parameters[ETH_CLIENT_TIMEOUT]));
            sb.Append(string.Format("{0}{1}{2}\r\n", "Client Line Terminator", ": ", Parameters[ETH_CLIENT_TERMIN]));
            sb.Append(string.Format("{0}{1}{2}\r\n", "Client Echo", ": ", Parameters[ETH_CLIENT_ECHO]));
            sb.Append(string.Format("{0}{1}{2}\r\n", "Client Response", ": ", Parameters[ETH_CLIENT_RESPONSE]));
            sb.Append(string.Format("{0}{1}{2}\r\n", "Client Input Type", ": ", Parameters[ETH_CLIENT_TRIGGER]));

            // A blank line ends the section and separates it from the next one.
            sb.Append("\r\n");
            return sb.ToString();
        }

        #endregion

        #region Indicator Interface Methods

        /// <summary>
        /// Sends the settings in a fixed order: interface, server, hostname, then client. Each
        /// command gets the same comm object and callback.
        /// </summary>
        protected override bool SendToIndicatorImpl(IIndicatorComm IndicatorComm, System.Func<string, bool> callbackFunc)
        {
            System.Collections.Generic.List<SerialCommandBase> DataList =
            new System.Collections.Generic.List<SerialCommandBase> {
            Parameters[ETH_DHCP],
            Parameters[ETH_ENABLED],
            Parameters[ETH_IPADDRESS],
            Parameters[ETH_NETMASK],
            Parameters[ETH_DEFAULTGATEWAY],
            Parameters[ETH_SERVER_PORT],
            Parameters[ETH_SERVER_ECHO],
            Parameters[ETH_SERVER_RESPONSE],
            Parameters[ETH_SERVER_TERMIN],
            Parameters[ETH_SERVER_TRIGGER]
        };

            // An empty hostname is sent as "0". The change is written to the stored parameter, not
            // a copy, so it stays after the send.
            if (Parameters[ETH_SERVER_HOSTNAME].Value.ToString().Length == 0)
            {
                Parameters[ETH_SERVER_HOSTNAME].Value = "0";
            }
            // The hostname goes in after the fix above, so the indicator never gets an empty
            // hostname.
            DataList.Add(Parameters[ETH_SERVER_HOSTNAME]);

            DataList.Add(Parameters[ETH_CLIENT_REMOTESERVERIP]);
            DataList.Add(Parameters[ETH_CLIENT_REMOTESERVERPORT]);
            DataList.Add(Parameters[ETH_CLIENT_EOLDLY]);
            DataList.Add(Parameters[ETH_CLIENT_TIMEOUT]);
            DataList.Add(Parameters[ETH_CLIENT_TERMIN]);
            DataList.Add(Parameters[ETH_CLIENT_ECHO]);
            DataList.Add(Parameters[ETH_CLIENT_RESPONSE]);
            DataList.Add(Parameters[ETH_CLIENT_TRIGGER]);

            foreach (SerialCommandBase command in DataList)
            {
                // The first command that fails ends the send and returns false. The commands after
                // it are not sent, and the ones already sent are not undone.
                if (!command.SendToIndicator(IndicatorComm, callbackFunc))
                {
                    return false;
                }
            }
            return true;
        }
        #endregion

    }
}
