/*
 * Holds the indicator's network settings as keyed parameters read from several XML datasets: HTTP
 * server, wired Ethernet, TCP server and client, and Wi-Fi/Bluetooth. It turns them into a
 * printable report or into a sequence of commands sent to the device. The constructor hands the
 * HTTPSRVR dataset path to the base class, and the LoadXmlParameters override reads four datasets,
 * so keys from all of them are looked up in the one Parameters collection. GetPrintData lists
 * every key. SendToIndicatorImpl sends a subset in a fixed order and adds each echo setting only
 * when its trigger is not remote.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev682.v113.Base;
using System.Diagnostics;

#endregion

namespace EVTADOR.Revolution.rev682.v113.Network
{
    public class EthernetTcpData : IndicatorChildBase, IChildPrint
    {
        #region HTTP Server Configuration

        /// <summary>
        /// Each key constant is used as an index into Parameters by GetPrintData, and most of them
        /// also by SendToIndicatorImpl.
        /// </summary>
        public const string HTTPSRVR_ENABLED = "HTTPSRVR.ENABLED";

        #endregion

        #region Ethernet Configuration

        public const string ETH_DHCP = "WIRED.DHCP";
        public const string ETH_ENABLED = "WIRED.ENABLED";
        public const string ETH_IPADDRESS = "WIRED.IPADDR";
        public const string ETH_SUBNET = "WIRED.SUBNET";
        public const string ETH_DEFAULTGATEWAY = "WIRED.GATEWAY";
        /// <summary>
        /// The three MAC ID keys (wired, Bluetooth and Wi-Fi) are printed but are not added to the
        /// command list in SendToIndicatorImpl.
        /// </summary>
        public const string ETH_MACID = "WIRED.MACID";

        #endregion

        #region TCPIP Server Configuration

        public const string ETH_SERVER_PORT = "TCPS.PORT";
        public const string ETH_SERVER_ECHO = "TCPS.ECHO";
        public const string ETH_SERVER_RESPONSE = "TCPS.RESPONSE";
        public const string ETH_SERVER_TERMIN = "TCPS.LINETERM";
        public const string ETH_SERVER_TRIGGER = "TCPS.TRIGGER";
        public const string ETH_SERVER_HOSTNAME = "TCPS.HOSTNAME";

        #endregion

        #region TCPIP Client Confifguration

        public const string ETH_CLIENT_REMOTESERVERIP = "TCPC1.IPADDR";
        public const string ETH_CLIENT_REMOTESERVERPORT = "TCPC1.PORT";
        public const string ETH_CLIENT_EOLDLY = "TCPC1.EOLDLY";
        public const string ETH_CLIENT_TIMEOUT = "TCPC1.DISCTIME";
        public const string ETH_CLIENT_TERMIN = "TCPC1.LINETERM";
        public const string ETH_CLIENT_ECHO = "TCPC1.ECHO";
        public const string ETH_CLIENT_RESPONSE = "TCPC1.RESPONSE";
        public const string ETH_CLIENT_TRIGGER = "TCPC1.TRIGGER";

        #endregion

        #region Bluetooth Comm Configuration

        public const string ETH_BLUETOOTH_MACID = "BLUETOOTH.MACID";

        #endregion

        #region Wifi Comm Confifuration

        public const string ETH_WIFI_MACID = "WIFI.MACID";

        #endregion

        #region Wifi/Bluetooth Comm Configuration

        public const string ETH_WIFIBT_ECHO = "WIFIBT.ECHO";
        public const string ETH_WIFIBT_ENABLED = "WIFIBT.ENABLED";
        public const string ETH_WIFIBT_ENDOFLINEDELAY = "WIFIBT.EOLDLY";
        public const string ETH_WIFIBT_RESPONSE = "WIFIBT.RESPONSE";
        public const string ETH_WIFIBT_TERMINATOR = "WIFIBT.TERMIN";
        public const string ETH_WIFIBT_TRIGGER = "WIFIBT.TRIGGER";

        #endregion

        //
        // Xpath constants
        //
        private const string SERVER_XPATH = "//Revolution/Indicator/Dataset[@type='HTTPSRVR']";
        /// <summary>
        /// Paths of the extra datasets that LoadXmlParameters reads after the HTTPSRVR one. Each
        /// selects a Dataset element by its type attribute under //Revolution/Indicator.
        /// </summary>
        private const string TCPIP_XPATH = "//Revolution/Indicator/Dataset[@type='TCPIP']";
        private const string WIRED_XPATH = "//Revolution/Indicator/Dataset[@type='WIRED']";
        private const string WIFIBT_XPATH = "//Revolution/Indicator/Dataset[@type='WIFIBT']";
        /// <summary>
        /// Passes the HTTPSRVR path and 35 to the base class unchanged. In this class the other
        /// three datasets are read only through the LoadXmlParameters override.
        /// </summary>
        public EthernetTcpData(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, SERVER_XPATH, indicator, 35)
        {
        }


        /// <summary>
        /// Prints the Ethernet data.
        /// <param name="pc">The object that will hold the print data</param>
        /// </summary>
        public string GetPrintData(IPrintController pc)
        {
            // MaxPrintLength only sets the builder's starting capacity; the text can grow past it.
            var tempBuffer = new StringBuilder(MaxPrintLength);

            // The print controller's section token prefixes the heading line. Each following line
            // is a label, a colon and a space, then the parameter as String.Format renders it,
            // ended by CRLF: for example "DHCP: " followed by the DHCP parameter.
            tempBuffer.Append(pc.SectionToken + "Ethernet TCP/IP\r\n");
            tempBuffer.Append(String.Format("{0}{1}{2}\r\n", "HTTP Server", ": ", Parameters[HTTPSRVR_ENABLED]));
            tempBuffer.Append(String.Format("{0}{1}{2}\r\n", "DHCP", ": ", Parameters[ETH_DHCP]));
            tempBuffer.Append(String.Format("{0}{1}{2}\r\n", "Enabled", ": ", Parameters[ETH_ENABLED]));
            tempBuffer.Append(String.Format("{0}{1}{2}\r\n", "IP Address", ": ", Parameters[ETH_IPADDRESS]));
            tempBuffer.Append(String.Format("{0}{1}{2}\r\n", "Subnet", ": ", Parameters[ETH_SUBNET]));
            tempBuffer.Append(String.Format("{0}{1}{2}\r\n", "Default Gateway", ": ", Parameters[ETH_DEFAULTGATEWAY]));
            tempBuffer.Append(String.Format("{0}{1}{2}\r\n", "MAC ID", ": ", Parameters[ETH_MACID]));
            tempBuffer.Append(String.Format("{0}{1}{2}\r\n", "Local Listener Port", ": ", Parameters[ETH_SERVER_PORT]));
            tempBuffer.Append(String.Format("{0}{1}{2}\r\n", "Server Echo", ": ", Parameters[ETH_SERVER_ECHO]));
            tempBuffer.Append(String.Format("{0}{1}{2}\r\n", "Server Response", ": ", Parameters[ETH_SERVER_RESPONSE]));
            tempBuffer.Append(String.Format("{0}{1}{2}\r\n", "Server Line Terminator", ": ", Parameters[ETH_SERVER_TERMIN]));
            tempBuffer.Append(String.Format("{0}{1}{2}\r\n", "Server Trigger", ": ", Parameters[ETH_SERVER_TRIGGER]));
            tempBuffer.Append(String.Format("{0}{1}{2}\r\n", "Server Hostname", ": ", Parameters[ETH_SERVER_HOSTNAME]));
            tempBuffer.Append(String.Format("{0}{1}{2}\r\n", "Remote Server IP Address", ": ", Parameters[ETH_CLIENT_REMOTESERVERIP]));
            tempBuffer.Append(String.Format("{0}{1}{2}\r\n", "Remote Server TCP Port", ": ", Parameters[ETH_CLIENT_REMOTESERVERPORT]));
            tempBuffer.Append(String.Format("{0}{1}{2}\r\n", "Client End of Line Delay", ": ", Parameters[ETH_CLIENT_EOLDLY]));
            tempBuffer.Append(String.Format("{0}{1}{2}\r\n", "Client Disconnect Time", ": ", Parameters[ETH_CLIENT_TIMEOUT]));
            tempBuffer.Append(String.Format("{0}{1}{2}\r\n", "Client Line Terminator", ": ", Parameters[ETH_CLIENT_TERMIN]));
            tempBuffer.Append(String.Format("{0}{1}{2}\r\n", "Client Echo", ": ", Parameters[ETH_CLIENT_ECHO]));
            tempBuffer.Append(String.Format("{0}{1}{2}\r\n", "Client Response", ": ", Parameters[ETH_CLIENT_RESPONSE]));
            tempBuffer.Append(String.Format("{0}{1}{2}\r\n", "Client Trigger", ": ", Parameters[ETH_CLIENT_TRIGGER]));
            tempBuffer.Append(String.Format("{0}{1}{2}\r\n", "Bluetooth MacID", ": ", Parameters[ETH_BLUETOOTH_MACID]));
            tempBuffer.Append(String.Format("{0}{1}{2}\r\n", "Wifi MacID", ": ", Parameters[ETH_WIFI_MACID]));
            tempBuffer.Append(String.Format("{0}{1}{2}\r\n", "Wifi/Bluetooth Echo", ": ", Parameters[ETH_WIFIBT_ECHO]));
            tempBuffer.Append(String.Format("{0}{1}{2}\r\n", "Wifi/Bluetooth Enabled", ": ", Parameters[ETH_WIFIBT_ENABLED]));
            tempBuffer.Append(String.Format("{0}{1}{2}\r\n", "Wifi/Bluetooth End of Line Delay", ": ", Parameters[ETH_WIFIBT_ENDOFLINEDELAY]));
            tempBuffer.Append(String.Format("{0}{1}{2}\r\n", "Wifi/Bluetooth Terminator", ": ", Parameters[ETH_WIFIBT_TERMINATOR]));
            tempBuffer.Append(String.Format("{0}{1}{2}\r\n", "Wifi/Bluetooth Trigger", ": ", Parameters[ETH_WIFIBT_TRIGGER]));
            // A trailing blank line ends this section so the next section's heading stands apart.
            tempBuffer.Append("\r\n");

            return tempBuffer.ToString();
        }

        /// <summary>
        /// The xpathRoot argument is ignored. The four hard-coded dataset paths are loaded in this
        /// order instead.
        /// </summary>
        protected override void LoadXmlParameters(string xpathRoot)
        {
            // load the data ignoring the root.
            base.LoadXmlParameters(SERVER_XPATH);

            // now use the hard coded xpath and load more data
            base.LoadXmlParameters(TCPIP_XPATH);

            // now use the hard coded xpath and load more data
            base.LoadXmlParameters(WIRED_XPATH);
            
            base.LoadXmlParameters(WIFIBT_XPATH);
        }

        /// <summary>
        /// Sends the settings as separate commands and reports whether all of them succeeded.
        /// commands.All sends them one at a time in list order and stops at the first one that
        /// returns false, so the settings after it are not sent and false is returned. Any
        /// exception thrown while building or sending the list is traced, a message box is shown to
        /// the user, and false is returned.
        /// </summary>
        protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, Func<string, bool> callbackFunc)
        {
            try
            {
                // An empty host name is replaced with "0" before sending. The change is written
                // back to the stored parameter, so it also shows in later prints and sends.
                if (Parameters[ETH_SERVER_HOSTNAME].Value.ToString().Length == 0)
                {
                    Parameters[ETH_SERVER_HOSTNAME].Value = "0";
                }

                // build a list of all the parameters that need to be sent
                var commands = new List<SerialCommandBase>
								{
									Parameters[HTTPSRVR_ENABLED],
									Parameters[ETH_DHCP],
									Parameters[ETH_ENABLED],
									Parameters[ETH_IPADDRESS],
									Parameters[ETH_SUBNET],
									Parameters[ETH_DEFAULTGATEWAY],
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
                                    Parameters[ETH_WIFIBT_TRIGGER],
                                    Parameters[ETH_WIFIBT_ENABLED],
                                    Parameters[ETH_WIFIBT_ENDOFLINEDELAY],
                                    Parameters[ETH_WIFIBT_TERMINATOR],
                                    Parameters[ETH_WIFIBT_RESPONSE]
								};

                // send the echo settings only where the trigger is not remote
                if (!Parameters[ETH_SERVER_TRIGGER].Value.ToString().ToUpper().Contains("REMOTE"))
                {
                    // Echo settings are appended after all the others. Each one is added only when
                    // its trigger value, upper-cased, does not contain REMOTE. For example, a
                    // trigger of "Remote" becomes "REMOTE" and its echo is skipped, while any
                    // value without that word adds the echo.
                    commands.Add(Parameters[ETH_SERVER_ECHO]);
                }

                if (!Parameters[ETH_CLIENT_TRIGGER].Value.ToString().ToUpper().Contains("REMOTE"))
                {
                    commands.Add(Parameters[ETH_CLIENT_ECHO]);
                }

                // The Wi-Fi/Bluetooth echo is checked last, so when all three echoes are sent they
                // go in the order server, client, Wi-Fi/Bluetooth.
                if (!Parameters[ETH_WIFIBT_TRIGGER].Value.ToString().ToUpper().Contains("REMOTE"))
                {
                    commands.Add(Parameters[ETH_WIFIBT_ECHO]);
                }

                // send all of them            
                return commands.All(parm => parm.SendToIndicator(indicatorComm, callbackFunc));
            }
            catch (Exception e)
            {
                // The exception is traced before the dialog opens. The dialog blocks until the
                // user closes it, so the calling thread waits on it before false is returned.
                Trace.WriteLine(e);
                MessageBox.Show("An error occurred when attempting to communicate with the device. Check the connection and try again.", Application.ProductName);
            }

            return false;
        }

    }
}
