/*
 * Holds the indicator's Ethernet TCP/IP settings as entries in the base class's Parameters
 * collection, keyed by the ETH_ constants. SendToIndicatorImpl sends 23 of these entries to the
 * indicator one at a time and stops at the first one that fails. GetPrintData renders all 25 keyed
 * values as labelled lines under a section heading for a print-out. The MAC address and local host
 * name are printed but never sent.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev882d.v1.Base;

namespace EVTADOR.Revolution.rev882d.v1.Network
{
    /// <summary>
    /// Ethernet TCP/IP settings of the indicator.
    /// </summary>
    public class EthernetTcpData : IndicatorChildBase, IChildPrint
    {
        #region Constants
        /// <summary>
        /// Each constant indexes one entry in Parameters; both methods below look values up by
        /// these names.
        /// </summary>
        public const string ETH_DEFAULTGATEWAY = "ETH.DEFAULTGATEWAY";
        public const string ETH_DHCP = "ETH.DHCP";
        public const string ETH_DNSPRIMARY = "ETH.DNSPRIMARY";
        public const string ETH_DNSSECONDARY = "ETH.DNSSECONDARY";
        public const string ETH_IPADDRESS = "ETH.IPADDRESS";
        public const string ETH_NETMASK = "ETH.NETMASK";
        /// <summary>
        /// This key and ETH_LOCALHOSTNAME appear in the print-out but are not in the list sent to
        /// the indicator.
        /// </summary>
        public const string ETH_MACADDRESS = "ETH.MACADDRESS";
        public const string ETH_LOCALHOSTNAME = "ETH.LOCALHOSTNAME";
        public const string ETH_CLIENT_REMOTESERVERIP = "ETH.CLIENT.REMOTESERVERIP";
        public const string ETH_CLIENT_REMOTESERVERPORT = "ETH.CLIENT.REMOTESERVERPORT";
        public const string ETH_CLIENT_RESPONSE = "ETH.CLIENT.RESPONSE";
        public const string ETH_CLIENT_ECHO = "ETH.CLIENT.ECHO";
        public const string ETH_CLIENT_SFMT = "ETH.CLIENT.SFMT";
        public const string ETH_CLIENT_TERMIN = "ETH.CLIENT.TERMIN";
        public const string ETH_CLIENT_TIMEOUT = "ETH.CLIENT.TIMEOUT";
        public const string ETH_CLIENT_TRIGGER = "ETH.CLIENT.TRIGGER";
        public const string ETH_CLIENT_EOLDLY = "ETH.CLIENT.EOLDLY";
        public const string ETH_SERVER_RESPONSE = "ETH.SERVER.RESPONSE";
        public const string ETH_SERVER_TERMIN = "ETH.SERVER.TERMIN";
        public const string ETH_SERVER_TIMEOUT = "ETH.SERVER.TIMEOUT";
        public const string ETH_SERVER_SFMT = "ETH.SERVER.SFMT";
        public const string ETH_SERVER_TRIGGER = "ETH.SERVER.TRIGGER";
        public const string ETH_SERVER_EOLDLY = "ETH.SERVER.EOLDLY";
        public const string ETH_SERVER_PORT = "ETH.SERVER.PORT";
        public const string ETH_SERVER_ECHO = "ETH.SERVER.ECHO";
        /// <summary>
        /// Selects any Dataset element whose type attribute is Ethernet under Revolution/Indicator;
        /// the leading // lets the match start anywhere in the document.
        /// </summary>
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='Ethernet']";
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="EthernetTcpData"/> class.
        /// </summary>
        /// <param name="xmlDoc">The XML document.</param>
        /// <param name="indicator">The indicator.</param>
        public EthernetTcpData(XmlDocument xmlDoc,Indicator indicator)
            : base(xmlDoc, XPATH, indicator,35)
        {
        }

        #endregion

        #region SerialCommandBase Overrides

        /// <summary>
        /// Sends the Ethernet settings to the indicator.
        /// </summary>
        /// <param name="indicatorComm">The indicator communication.</param>
        /// <param name="callbackFunc">The callback function.</param>
        /// <returns>true if every setting was sent.</returns>
        protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, Func<string, bool> callbackFunc)
        {
            // Fixed send order: addressing and DHCP first, then the client settings, then the
            // server settings. Each entry is a SerialCommandBase.
            var commands = new List<SerialCommandBase>
                               {
                                   Parameters[ETH_DEFAULTGATEWAY],
                                   Parameters[ETH_DHCP],
                                   Parameters[ETH_DNSPRIMARY],
                                   Parameters[ETH_DNSSECONDARY],
                                   Parameters[ETH_IPADDRESS],
                                   Parameters[ETH_NETMASK],
                                   Parameters[ETH_CLIENT_REMOTESERVERIP],
                                   Parameters[ETH_CLIENT_REMOTESERVERPORT],
                                   Parameters[ETH_CLIENT_RESPONSE],
                                   Parameters[ETH_CLIENT_ECHO],
                                   Parameters[ETH_CLIENT_SFMT],
                                   Parameters[ETH_CLIENT_TERMIN],
                                   Parameters[ETH_CLIENT_TIMEOUT],
                                   Parameters[ETH_CLIENT_TRIGGER],
                                   Parameters[ETH_CLIENT_EOLDLY],
                                   Parameters[ETH_SERVER_RESPONSE],
                                   Parameters[ETH_SERVER_TERMIN],
                                   Parameters[ETH_SERVER_TIMEOUT],
                                   Parameters[ETH_SERVER_SFMT],
                                   Parameters[ETH_SERVER_TRIGGER],
                                   Parameters[ETH_SERVER_EOLDLY],
                                   Parameters[ETH_SERVER_PORT],
                                   Parameters[ETH_SERVER_ECHO]
                               };

            // Each send must succeed before the next starts. On the first false result the loop
            // returns false and the rest are not sent. Example: if the netmask, sixth in the list,
            // fails, the 17 settings after it are skipped.
            foreach (var command in commands)
            {
                if (!command.SendToIndicator(indicatorComm, callbackFunc))
                {
                    return false;
                }
            }

            // Reached only when all 23 sends returned true.
            return true;
        }

        #endregion

        #region IChildPrint Members

        /// <summary>
        /// Gets the print data for this child.
        /// </summary>
        /// <param name="pc">The controller.</param>
        /// <returns></returns>
        public string GetPrintData(IPrintController pc)
        {
            // Placed between each label and its value, which gives lines such as "IP Address: "
            // followed by the formatted parameter.
            const string SEPARATOR = ": ";

            // MaxPrintLength from the base sets only the starting capacity; the builder grows if
            // the text runs longer.
            var sb = new StringBuilder(MaxPrintLength);
            // The print controller's section token is put in front of the heading line.
            sb.Append(pc.SectionToken + "Ethernet TCP/IP" + "\r\n");
            // string.Format inserts each parameter object's string form. The print order differs
            // from the send order: addressing, MAC and host name come first, then the client
            // settings, then the server settings.
            sb.Append(string.Format("DHCP{0}{1}\r\n", SEPARATOR,
                                    Parameters[ETH_DHCP] ));
            sb.Append(string.Format("IP Address{0}{1}\r\n", SEPARATOR,
                                    Parameters[ETH_IPADDRESS] ));
            sb.Append(string.Format("Netmask{0}{1}\r\n", SEPARATOR,
                                    Parameters[ETH_NETMASK] ));
            sb.Append(string.Format("Default Gateway{0}{1}\r\n", SEPARATOR,
                                    Parameters[ETH_DEFAULTGATEWAY] ));
            sb.Append(string.Format("Primary DNS{0}{1}\r\n", SEPARATOR,
                                    Parameters[ETH_DNSPRIMARY] ));
            sb.Append(string.Format("Secondary DNS{0}{1}\r\n", SEPARATOR,
                                    Parameters[ETH_DNSSECONDARY] ));
            sb.Append(string.Format("MAC Address{0}{1}\r\n", SEPARATOR,
                                    Parameters[ETH_MACADDRESS] ));
            sb.Append(string.Format("Local Host Name{0}{1}\r\n", SEPARATOR,
                                    Parameters[ETH_LOCALHOSTNAME] ));
            sb.Append(string.Format("Client Trigger{0}{1}\r\n", SEPARATOR,
                                    Parameters[ETH_CLIENT_TRIGGER] ));
            sb.Append(string.Format("Client Remote Server IP{0}{1}\r\n", SEPARATOR,
                                    Parameters[ETH_CLIENT_REMOTESERVERIP] ));
            sb.Append(string.Format("Client Remote Server Port{0}{1}\r\n", SEPARATOR,
                                    Parameters[ETH_CLIENT_REMOTESERVERPORT] ));
            sb.Append(string.Format("Client Response{0}{1}\r\n", SEPARATOR,
                                    Parameters[ETH_CLIENT_RESPONSE] ));
            sb.Append(string.Format("Client Echo{0}{1}\r\n",SEPARATOR,
                                    Parameters[ETH_CLIENT_ECHO] ));
            sb.Append(string.Format("Client Stream Format{0}{1}\r\n", SEPARATOR,
                                    Parameters[ETH_CLIENT_SFMT] ));
            sb.Append(string.Format("Client Termination{0}{1}\r\n", SEPARATOR,
                                    Parameters[ETH_CLIENT_TERMIN] ));
            sb.Append(string.Format("Client Timeout{0}{1}\r\n", SEPARATOR,
                                    Parameters[ETH_CLIENT_TIMEOUT] ));
            sb.Append(string.Format("Client End of Line Delay{0}{1}\r\n", SEPARATOR,
                                    Parameters[ETH_CLIENT_EOLDLY] ));
            sb.Append(string.Format("Server Trigger{0}{1}\r\n", SEPARATOR,
                                    Parameters[ETH_SERVER_TRIGGER] ));
            sb.Append(string.Format("Server Port{0}{1}\r\n", SEPARATOR,
                                    Parameters[ETH_SERVER_PORT] ));
            sb.Append(string.Format("Server Response{0}{1}\r\n", SEPARATOR,
                                    Parameters[ETH_SERVER_RESPONSE] ));
            sb.Append(string.Format("Server Echo{0}{1}\r\n", SEPARATOR,
                                    Parameters[ETH_SERVER_ECHO] ));
            sb.Append(string.Format("Server Stream Format{0}{1}\r\n", SEPARATOR,
                                    Parameters[ETH_SERVER_SFMT] ));
            sb.Append(string.Format("Server Termination{0}{1}\r\n", SEPARATOR,
                                    Parameters[ETH_SERVER_TERMIN] ));
            sb.Append(string.Format("Server Timeout{0}{1}\r\n", SEPARATOR,
                                    Parameters[ETH_SERVER_TIMEOUT] ));
            sb.Append(string.Format("Server End of Line Delay{0}{1}\r\n", SEPARATOR,
                                    Parameters[ETH_SERVER_EOLDLY] ));

            // A blank line ends the section, separating it from whatever text comes next in the
            // print-out.
            sb.Append("\r\n");

            return sb.ToString();
        }
        #endregion
    }
}
