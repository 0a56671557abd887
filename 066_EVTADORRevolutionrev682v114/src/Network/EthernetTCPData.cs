/*
 * Keeps HTTP server, wired, TCP server, TCP client and Wifi/WPAN settings as named entries in one
 * Parameters collection, and can print or send them. The constructor gives the base class the HTTP
 * server dataset path, but the LoadXmlParameters override reads four datasets from the XML
 * document, and every key used later is expected to come from one of them. GetPrintData renders
 * one labelled line per key. SendToIndicatorImpl sends a fixed list in order, adds echo settings
 * only when their trigger is not remote, and stops at the first parameter whose send reports
 * failure.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev682.v114.Base;

namespace EVTADOR.Revolution.rev682.v114.Network {
    /// <summary>
    /// Parameters and MaxPrintLength come from IndicatorChildBase.
    /// </summary>
    public class EthernetTcpData : IndicatorChildBase, IChildPrint {
        /// <summary>
        /// Each key has the form PREFIX.FIELD and is used both to index Parameters and to pick
        /// entries for the print and send lists.
        /// </summary>
        public const string HTTPSRVR_ENABLED = "HTTPSRVR.ENABLED";

        // WIRED
        public const string ETH_DHCP = "WIRED.DHCP";
        public const string ETH_ENABLED = "WIRED.ENABLED";
        public const string ETH_IPADDRESS = "WIRED.IPADDR";
        public const string ETH_SUBNET = "WIRED.SUBNET";
        public const string ETH_DEFAULTGATEWAY = "WIRED.GATEWAY";
        public const string ETH_MACID = "WIRED.MACID";
        public const string ETH_TRANSPORT = "WIRED.TRANSPORT";

        // Server
        public const string ETH_SERVER_PORT = "TCPS.PORT";
        public const string ETH_SERVER_ECHO = "TCPS.ECHO";
        public const string ETH_SERVER_RESPONSE = "TCPS.RESPONSE";
        public const string ETH_SERVER_TERMIN = "TCPS.LINETERM";
        public const string ETH_SERVER_TRIGGER = "TCPS.TRIGGER";
        public const string ETH_SERVER_HOSTNAME = "TCPS.HOSTNAME";

        // Client
        public const string ETH_CLIENT_REMOTESERVERIP = "TCPC1.IPADDR";
        public const string ETH_CLIENT_REMOTESERVERPORT = "TCPC1.PORT";
        public const string ETH_CLIENT_EOLDLY = "TCPC1.EOLDLY";
        public const string ETH_CLIENT_TIMEOUT = "TCPC1.DISCTIME";
        public const string ETH_CLIENT_TERMIN = "TCPC1.LINETERM";
        public const string ETH_CLIENT_ECHO = "TCPC1.ECHO";
        public const string ETH_CLIENT_RESPONSE = "TCPC1.RESPONSE";
        public const string ETH_CLIENT_TRIGGER = "TCPC1.TRIGGER";

        /// <summary>
        /// The MAC ID keys are printed but are not part of the send list.
        /// </summary>
        public const string ETH_WPAN_MACID = "WPAN.MACID";
        public const string ETH_WIFI_MACID = "WIFI.MACID";

        // Wifi & WPAN
        public const string ETH_WIFIWPAN_ECHO = "WIFIWPAN.ECHO";
        public const string ETH_WIFIWPAN_ENABLED = "WIFIWPAN.ENABLED";
        public const string ETH_WIFIWPAN_ENDOFLINEDELAY = "WIFIWPAN.EOLDLY";
        public const string ETH_WIFIWPAN_RESPONSE = "WIFIWPAN.RESPONSE";
        public const string ETH_WIFIWPAN_TERMINATOR = "WIFIWPAN.TERMIN";
        public const string ETH_WIFIWPAN_TRIGGER = "WIFIWPAN.TRIGGER";

        /// <summary>
        /// XPath queries for the four datasets merged by LoadXmlParameters. Each matches on its
        /// type attribute wherever a Revolution/Indicator path occurs in the document.
        /// </summary>
        const string SERVER_XPATH = "//Revolution/Indicator/Dataset[@type='HTTPSRVR']";
        const string TCPIP_XPATH = "//Revolution/Indicator/Dataset[@type='TCPIP']";
        const string WIRED_XPATH = "//Revolution/Indicator/Dataset[@type='WIRED']";
        const string WIFIWPAN_XPATH = "//Revolution/Indicator/Dataset[@type='WIFIWPAN']";

        /// <summary>
        /// SERVER_XPATH is passed as the base root, but the override below loads all four datasets
        /// whatever root it is given.
        /// </summary>
        public EthernetTcpData(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, SERVER_XPATH, indicator, 35) { }

        /// <summary>
        /// Builds the printable block: the controller's SectionToken plus a title, then one "Label:
        /// value" line per key ending in CRLF, and a closing blank line. Each value is written
        /// through the parameter object's string form. MaxPrintLength only sets the builder's
        /// starting capacity, and longer text still grows it.
        /// </summary>
        public string GetPrintData(IPrintController pc) {
            var sb = new StringBuilder(MaxPrintLength);
            sb.Append(pc.SectionToken + "Ethernet TCP/IP\r\n");
            sb.Append(string.Format("HTTP Server{0}{1}\r\n", ": ", Parameters[EthernetTcpData.HTTPSRVR_ENABLED]));
            sb.Append(string.Format("DHCP{0}{1}\r\n", ": ", Parameters[EthernetTcpData.ETH_DHCP]));
            sb.Append(string.Format("Enabled{0}{1}\r\n", ": ", Parameters[EthernetTcpData.ETH_ENABLED]));
            sb.Append(string.Format("IP Address{0}{1}\r\n", ": ", Parameters[EthernetTcpData.ETH_IPADDRESS]));
            sb.Append(string.Format("Subnet{0}{1}\r\n", ": ", Parameters[EthernetTcpData.ETH_SUBNET]));
            sb.Append(string.Format("Default Gateway{0}{1}\r\n", ": ", Parameters[EthernetTcpData.ETH_DEFAULTGATEWAY]));
            sb.Append(string.Format("MAC ID{0}{1}\r\n", ": ", Parameters[EthernetTcpData.ETH_MACID]));
            sb.Append(string.Format("Transport{0}{1}\r\n", ": ", Parameters[EthernetTcpData.ETH_TRANSPORT]));
            sb.Append(string.Format("Local Listener Port{0}{1}\r\n", ": ", Parameters[EthernetTcpData.ETH_SERVER_PORT]));
            sb.Append(string.Format("Server Echo{0}{1}\r\n", ": ", Parameters[EthernetTcpData.ETH_SERVER_ECHO]));
            sb.Append(string.Format("Server Response{0}{1}\r\n", ": ", Parameters[EthernetTcpData.ETH_SERVER_RESPONSE]));
            sb.Append(string.Format("Server Line Terminator{0}{1}\r\n", ": ", Parameters[EthernetTcpData.ETH_SERVER_TERMIN]));
            sb.Append(string.Format("Server Trigger{0}{1}\r\n", ": ", Parameters[EthernetTcpData.ETH_SERVER_TRIGGER]));
            sb.Append(string.Format("Server Hostname{0}{1}\r\n", ": ", Parameters[EthernetTcpData.ETH_SERVER_HOSTNAME]));
            sb.Append(string.Format("Remote Server IP Address{0}{1}\r\n", ": ", Parameters[EthernetTcpData.ETH_CLIENT_REMOTESERVERIP]));
            sb.Append(string.Format("Remote Server TCP Port{0}{1}\r\n", ": ", Parameters[EthernetTcpData.ETH_CLIENT_REMOTESERVERPORT]));
            sb.Append(string.Format("Client End of Line Delay{0}{1}\r\n", ": ", Parameters[EthernetTcpData.ETH_CLIENT_EOLDLY]));
            sb.Append(string.Format("Client Disconnect Time{0}{1}\r\n", ": ", Parameters[EthernetTcpData.ETH_CLIENT_TIMEOUT]));
            sb.Append(string.Format("Client Line Terminator{0}{1}\r\n", ": ", Parameters[EthernetTcpData.ETH_CLIENT_TERMIN]));
            sb.Append(string.Format("Client Echo{0}{1}\r\n", ": ", Parameters[EthernetTcpData.ETH_CLIENT_ECHO]));
            sb.Append(string.Format("Client Response{0}{1}\r\n", ": ", Parameters[EthernetTcpData.ETH_CLIENT_RESPONSE]));
            sb.Append(string.Format("Client Trigger{0}{1}\r\n", ": ", Parameters[EthernetTcpData.ETH_CLIENT_TRIGGER]));
            sb.Append(string.Format("Wireless Personal Area Network MacID{0}{1}\r\n", ": ", Parameters[EthernetTcpData.ETH_WPAN_MACID]));
            sb.Append(string.Format("Wifi MacID{0}{1}\r\n", ": ", Parameters[EthernetTcpData.ETH_WIFI_MACID]));
            sb.Append(string.Format("Wifi/WPAN Echo{0}{1}\r\n", ": ", Parameters[EthernetTcpData.ETH_WIFIWPAN_ECHO]));
            sb.Append(string.Format("Wifi/WPAN Enabled{0}{1}\r\n", ": ", Parameters[EthernetTcpData.ETH_WIFIWPAN_ENABLED]));
            sb.Append(string.Format("Wifi/BlueWPANtooth End of Line Delay{0}{1}\r\n", ": ", Parameters[EthernetTcpData.ETH_WIFIWPAN_ENDOFLINEDELAY]));
            sb.Append(string.Format("Wifi/WPAN Terminator{0}{1}\r\n", ": ", Parameters[EthernetTcpData.ETH_WIFIWPAN_TERMINATOR]));
            sb.Append(string.Format("Wifi/WPAN Trigger{0}{1}\r\n", ": ", Parameters[EthernetTcpData.ETH_WIFIWPAN_TRIGGER]));
            sb.Append("\r\n");
            
            return sb.ToString();
        }

        /// <summary>
        /// Ignores xpathRoot and calls the base loader once per dataset, so parameters from
        /// HTTPSRVR, TCPIP, WIRED and WIFIWPAN all land in Parameters.
        /// </summary>
        protected override void LoadXmlParameters(string xpathRoot) {
            base.LoadXmlParameters(SERVER_XPATH);
            base.LoadXmlParameters(TCPIP_XPATH);
            base.LoadXmlParameters(WIRED_XPATH);
            base.LoadXmlParameters(WIFIWPAN_XPATH);
        }
        /// <summary>
        /// Sends the settings in list order and returns true only if every send succeeds. Any
        /// exception from reading or sending is traced, shown to the user in a message box, and
        /// turned into false.
        /// </summary>
        protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, Func<string, bool> callbackFunc) {
            try {
                // An empty hostname is replaced by "0" in the stored parameter itself, so it stays
                // "0" after sending and in later prints.
                if (Parameters[ETH_SERVER_HOSTNAME].Value.ToString().Length == 0) { Parameters[ETH_SERVER_HOSTNAME].Value = "0"; }

                // The indicator receives the settings in exactly this order, and any echo settings
                // added below come after all of them.
                var stuffToSend = new List<SerialCommandBase> {
                    Parameters[EthernetTcpData.HTTPSRVR_ENABLED], 
                    Parameters[EthernetTcpData.ETH_DHCP], 
                    Parameters[EthernetTcpData.ETH_ENABLED], 
                    Parameters[EthernetTcpData.ETH_IPADDRESS], 
                    Parameters[EthernetTcpData.ETH_SUBNET], 
                    Parameters[EthernetTcpData.ETH_DEFAULTGATEWAY], 
                    Parameters[ETH_TRANSPORT], 
                    Parameters[ETH_SERVER_TRIGGER], 
                    Parameters[ETH_SERVER_PORT],
                    Parameters[ETH_SERVER_RESPONSE], 
                    Parameters[ETH_SERVER_TERMIN],
                    Parameters[ETH_SERVER_HOSTNAME], 
                    Parameters[ETH_CLIENT_TRIGGER], 
                    Parameters[ETH_CLIENT_REMOTESERVERIP], 
                    Parameters[ETH_CLIENT_REMOTESERVERPORT],
                    Parameters[ETH_CLIENT_EOLDLY], 
                    Parameters[ETH_CLIENT_TIMEOUT], 
                    Parameters[ETH_CLIENT_TERMIN], 
                    Parameters[ETH_CLIENT_RESPONSE],
                    Parameters[EthernetTcpData.ETH_WIFIWPAN_TRIGGER], 
                    Parameters[EthernetTcpData.ETH_WIFIWPAN_ENABLED], 
                    Parameters[EthernetTcpData.ETH_WIFIWPAN_ENDOFLINEDELAY], 
                    Parameters[EthernetTcpData.ETH_WIFIWPAN_TERMINATOR],
                    Parameters[EthernetTcpData.ETH_WIFIWPAN_RESPONSE]
                };

                // An echo is sent only when its trigger, in upper case, does not contain REMOTE.
                // For example, a trigger of "Remote" becomes "REMOTE" and the server echo is left
                // out, while any other trigger adds it to the end of the list.
                if (!Parameters[ETH_SERVER_TRIGGER].Value.ToString().ToUpper().Contains("REMOTE")) {
                    stuffToSend.Add(Parameters[ETH_SERVER_ECHO]);
                }
                if (!Parameters[ETH_CLIENT_TRIGGER].Value.ToString().ToUpper().Contains("REMOTE")) {
                    stuffToSend.Add(Parameters[ETH_CLIENT_ECHO]);
                }
                if (!Parameters[ETH_WIFIWPAN_TRIGGER].Value.ToString().ToUpper().Contains("REMOTE")) {
                    stuffToSend.Add(Parameters[ETH_WIFIWPAN_ECHO]);
                }

                // All stops at the first parameter whose send returns false, so the ones after it
                // are not sent and the method returns false.
                return stuffToSend.All(parm => parm.SendToIndicator(indicatorComm, callbackFunc));
            } catch (Exception ex) {
                // Any failure inside the try is both traced and shown, and the method then falls
                // through to return false.
                Trace.WriteLine(ex);
                MessageBox.Show("An error occurred when attempting to communicate with the device. " +
                    "Check the connection and try again.", Application.ProductName);
            }
            return false;
        }
    }
}
