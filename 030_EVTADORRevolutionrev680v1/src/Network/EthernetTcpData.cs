/*
 * Holds an indicator's Ethernet and TCP settings. They are read from the dataset that XPATH
 * selects in the configuration XML and exposed through the base class's Parameters collection,
 * keyed by the constants below. GetPrintData turns the values into a plain-text report section.
 * SendToIndicatorImpl writes them to the indicator one parameter at a time through IIndicatorComm.
 */
using System;
using System.Xml;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using EVTADOR.Revolution.rev680.v1.Base;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev680.v1.Network
{
    public class EthernetTcpData : IndicatorChildBase, IChildPrint
    {
        /// <summary>
        /// Keys into Parameters, grouped as wired interface settings, TCP server settings and TCP
        /// client settings.
        /// </summary>
        public const string ETH_DHCP = "WIRED.DHCP";
        public const string ETH_ENABLED = "WIRED.ENABLED";
        public const string ETH_IPADDRESS = "WIRED.IPADDR";
        public const string ETH_NETMASK = "WIRED.SUBNET";
        public const string ETH_DEFAULTGATEWAY = "WIRED.GATEWAY";
        public const string ETH_MACID = "WIRED.MACID";

        public const string ETH_SERVER_PORT = "TCPS.PORT";
        public const string ETH_SERVER_ECHO = "TCPS.ECHO";
        public const string ETH_SERVER_RESPONSE = "TCPS.RESPONSE";
        public const string ETH_SERVER_TERMIN = "TCPS.LINETERM";
        public const string ETH_SERVER_TRIGGER = "TCPS.INPUT";
        public const string ETH_SERVER_HOSTNAME = "TCPS.HOSTNAME";

        public const string ETH_CLIENT_REMOTESERVERIP = "TCPC1.IPADDR";
        public const string ETH_CLIENT_REMOTESERVERPORT = "TCPC1.PORT";
        public const string ETH_CLIENT_EOLDLY = "TCPC1.EOLDLY";
        public const string ETH_CLIENT_TIMEOUT = "TCPC1.DISCTIME";
        public const string ETH_CLIENT_TERMIN = "TCPC1.LINETERM";
        public const string ETH_CLIENT_ECHO = "TCPC1.ECHO";
        public const string ETH_CLIENT_RESPONSE = "TCPC1.RESPONSE";
        public const string ETH_CLIENT_TRIGGER = "TCPC1.INPUT";

        /// <summary>
        /// Selects the Ethernet dataset element anywhere under Revolution/Indicator; the base
        /// constructor receives this path together with the document.
        /// </summary>
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='Ethernet']";

        /// <summary>
        /// All loading is done by the base class from xmlDoc at XPATH.
        /// </summary>
        public EthernetTcpData(XmlDocument xmlDoc, Indicator indicator) : base(xmlDoc, XPATH, indicator, 35)
        {
        }

        /// <summary>
        /// Builds one section: a header prefixed with the controller's SectionToken, then one
        /// "Label: value" line per parameter in the order wired, server, client, each ending in CR
        /// LF, and a final empty line. string.Format writes each value as the parameter's ToString
        /// text, so the IP address line reads "IP Address: " followed by that text.
        /// </summary>
        public string GetPrintData(IPrintController pc)
        {
            // The builder starts with MaxPrintLength capacity from the base class and still grows
            // if the text is longer.
            StringBuilder data = new StringBuilder(MaxPrintLength);

            data.Append(pc.SectionToken + "Ethernet TCP/IP\r\n");
            data.Append(string.Format("Enabled{0}{1}\r\n", ": ", Parameters[ETH_ENABLED]));
            data.Append(string.Format("DHCP{0}{1}\r\n", ": ", Parameters[ETH_DHCP]));
            data.Append(string.Format("IP Address{0}{1}\r\n", ": ", Parameters[ETH_IPADDRESS]));
            data.Append(string.Format("Netmask{0}{1}\r\n", ": ", Parameters[ETH_NETMASK]));
            data.Append(string.Format("Default Gateway{0}{1}\r\n", ": ", Parameters[ETH_DEFAULTGATEWAY]));
            // MAC ID is printed here but is not in the send list below, so it is only reported and
            // never written.
            data.Append(string.Format("MAC ID{0}{1}\r\n", ": ", Parameters[ETH_MACID]));

            data.Append(string.Format("Local Listener Port{0}{1}\r\n", ": ", Parameters[ETH_SERVER_PORT]));
            data.Append(string.Format("Server Echo{0}{1}\r\n", ": ", Parameters[ETH_SERVER_ECHO]));
            data.Append(string.Format("Server Response{0}{1}\r\n", ": ", Parameters[ETH_SERVER_RESPONSE]));
            data.Append(string.Format("Server Line Terminator{0}{1}\r\n", ": ", Parameters[ETH_SERVER_TERMIN]));
            data.Append(string.Format("Server Trigger{0}{1}\r\n", ": ", Parameters[ETH_SERVER_TRIGGER]));
            data.Append(string.Format("Server Hostname{0}{1}\r\n", ": ", Parameters[ETH_SERVER_HOSTNAME]));

            data.Append(string.Format("Remote Server IP Address{0}{1}\r\n", ": ", Parameters[ETH_CLIENT_REMOTESERVERIP]));
            data.Append(string.Format("Remote Server TCP Port{0}{1}\r\n", ": ", Parameters[ETH_CLIENT_REMOTESERVERPORT]));
            data.Append(string.Format("Client End of Line Delay{0}{1}\r\n", ": ", Parameters[ETH_CLIENT_EOLDLY]));
            data.Append(string.Format("Client Disconnect Time{0}{1}\r\n", ": ", Parameters[ETH_CLIENT_TIMEOUT]));
            data.Append(string.Format("Client Line Terminator{0}{1}\r\n", ": ", Parameters[ETH_CLIENT_TERMIN]));
            data.Append(string.Format("Client Echo{0}{1}\r\n", ": ", Parameters[ETH_CLIENT_ECHO]));
            data.Append(string.Format("Client Response{0}{1}\r\n", ": ", Parameters[ETH_CLIENT_RESPONSE]));
            data.Append(string.Format("Client Input Type{0}{1}\r\n", ": ", Parameters[ETH_CLIENT_TRIGGER]));
            
            data.Append("\r\n");

            return data.ToString();
        }

        #region override
        /// <summary>
        /// Writes the settings in list order and returns whether every write succeeded. All stops
        /// at the first parameter whose SendToIndicator returns false, so the parameters after it
        /// are not sent and the result is false.
        /// </summary>
        protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, Func<string, bool> callbackFunc)
        {
            // An empty hostname is replaced by "0" before sending; the stored value itself
            // changes, so a later print also shows "0".
            if (Parameters[ETH_SERVER_HOSTNAME].Value.ToString().Length == 0)
            {
                Parameters[ETH_SERVER_HOSTNAME].Value = "0";
            }

            bool transferSt = new List<SerialCommandBase>
            {
                Parameters[ETH_DHCP],
                Parameters[ETH_ENABLED],
                Parameters[ETH_IPADDRESS],
                Parameters[ETH_NETMASK],
                Parameters[ETH_DEFAULTGATEWAY],

                Parameters[ETH_SERVER_PORT],
                Parameters[ETH_SERVER_ECHO],
                Parameters[ETH_SERVER_RESPONSE],
                Parameters[ETH_SERVER_TERMIN],
                Parameters[ETH_SERVER_TRIGGER],
                Parameters[ETH_SERVER_HOSTNAME],

                Parameters[ETH_CLIENT_REMOTESERVERIP],
                Parameters[ETH_CLIENT_REMOTESERVERPORT],
                Parameters[ETH_CLIENT_EOLDLY],
                Parameters[ETH_CLIENT_TIMEOUT],
                Parameters[ETH_CLIENT_TERMIN],
                Parameters[ETH_CLIENT_ECHO],
                Parameters[ETH_CLIENT_RESPONSE],
                Parameters[ETH_CLIENT_TRIGGER],

            }.All(parm => parm.SendToIndicator(indicatorComm, callbackFunc));
            return transferSt;

        }

        #endregion
    }
}
