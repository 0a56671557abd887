/*
 * Holds an indicator's Ethernet, TCP server, TCP client and Wi-Fi/Bluetooth settings. The base
 * class loads these from the XML dataset selected by XPATH and keys them in Parameters by the
 * setting-name constants. GetPrintData turns the settings into a text block for a print
 * controller. SendToIndicatorImpl sends them one at a time over the indicator comm link and stops
 * at the first failure.
 */
namespace EVTADOR.Revolution.revtracerav2.v1.Network
{
    public class EthernetTCPData : Base.IndicatorChildBase, Interfaces.IChildPrint
    {
        #region segment-specific constants

        /// <summary>
        /// Setting names used as Parameters keys in both the print and send lists.
        /// </summary>
        public const string ETH_DHCP = "WIRED.DHCP";
        public const string ETH_ENABLED = "WIRED.ENABLED";
        public const string ETH_IPADDRESS = "WIRED.IPADDR";
        public const string ETH_NETMASK = "WIRED.SUBNET";
        public const string ETH_DEFAULTGATEWAY = "WIRED.GATEWAY";
        /// <summary>
        /// Printed by GetPrintData but absent from the list that SendToIndicatorImpl sends.
        /// </summary>
        public const string ETH_MACID = "WIRED.MACID";
        public const string ETH_SERVER_PORT = "TCPS.PORT";
        public const string ETH_SERVER_ECHO = "TCPS.ECHO";
        public const string ETH_SERVER_RESPONSE = "TCPS.RESPONSE";
        public const string ETH_SERVER_TERMIN = "TCPS.LINETERM";
        public const string ETH_SERVER_TRIGGER = "TCPS.TRIGGER";
        public const string ETH_SERVER_HOSTNAME = "TCPS.HOSTNAME";
        public const string ETH_CLIENT_REMOTESERVERIP = "TCPC1.IPADDR";
        public const string ETH_CLIENT_REMOTESERVERPORT = "TCPC1.PORT";
        public const string ETH_CLIENT_TIMEOUT = "TCPC1.DISCTIME";
        public const string ETH_CLIENT_TERMIN = "TCPC1.LINETERM";
        public const string ETH_CLIENT_EOLDLY = "TCPC1.EOLDLY";
        public const string ETH_CLIENT_ECHO = "TCPC1.ECHO";
        public const string ETH_CLIENT_RESPONSE = "TCPC1.RESPONSE";
        public const string ETH_CLIENT_TRIGGER = "TCPC1.TRIGGER";
        public const string ETH_WIFI_ENABLE = "WIFIBT.ENABLED";
        public const string ETH_WIFI_TRIGGER = "WIFIBT.TRIGGER";
        public const string ETH_WIFI_EOLDLY = "WIFIBT.EOLDLY";
        public const string ETH_WIFI_ECHO = "WIFIBT.ECHO";
        public const string ETH_WIFI_RESPONSE = "WIFIBT.RESPONSE";
        public const string ETH_WIFI_TERMIN = "WIFIBT.TERMIN";
        /// <summary>
        /// Selects the Dataset element whose type attribute is Ethernet under Revolution/Indicator.
        /// It is passed to the base constructor together with 35.
        /// </summary>
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='Ethernet']";

        #endregion segment-specific constants

        /// <summary>
        /// Initializes an instance of the Ethernet TCP/IP settings segment class. 
        /// </summary>
        /// <param name="xmlDoc">Reference to the configuration XML document.</param>
        /// <param name="indicator">Reference to parent indicator class instance.</param>
        public EthernetTCPData(
            System.Xml.XmlDocument xmlDoc,
            Indicator indicator) : base(xmlDoc, XPATH, indicator, 35)
        { }

        public string GetPrintData(Interfaces.IPrintController pc)
        {
            // MaxPrintLength is only the builder's starting capacity, and longer output still
            // fits.
            var sbPrintData = new System.Text.StringBuilder(MaxPrintLength);

            // The section token from the print controller prefixes the heading line, and every
            // line ends in CRLF.
            sbPrintData.Append(pc.SectionToken + "Ethernet TCP/IP\r\n");

            // Each parameter object is concatenated as a string, so the printed value is whatever
            // its ToString produces.
            sbPrintData.Append("DHCP: " + Parameters[ETH_DHCP] + "\r\n");
            sbPrintData.Append("Enabled: " + Parameters[ETH_ENABLED] + "\r\n");
            sbPrintData.Append("IP Address: " + Parameters[ETH_IPADDRESS] + "\r\n");
            sbPrintData.Append("Netmask: " + Parameters[ETH_NETMASK] + "\r\n");
            sbPrintData.Append("Default Gateway: " + Parameters[ETH_DEFAULTGATEWAY] + "\r\n");
            sbPrintData.Append("MAC ID: " + Parameters[ETH_MACID] + "\r\n");
            sbPrintData.Append("Local Listener Port: " + Parameters[ETH_SERVER_PORT] + "\r\n");
            sbPrintData.Append("Server Echo: " + Parameters[ETH_SERVER_ECHO] + "\r\n");
            sbPrintData.Append("Server Response: " + Parameters[ETH_SERVER_RESPONSE] + "\r\n");
            sbPrintData.Append("Server Line Terminator: " + Parameters[ETH_SERVER_TERMIN] + "\r\n");
            sbPrintData.Append("Server Trigger: " + Parameters[ETH_SERVER_TRIGGER] + "\r\n");
            sbPrintData.Append("Server Hostname: " + Parameters[ETH_SERVER_HOSTNAME] + "\r\n");
            sbPrintData.Append("Remote Server IP Address: " + Parameters[ETH_CLIENT_REMOTESERVERIP] + "\r\n");
            sbPrintData.Append("Remote Server TCP Port: " + Parameters[ETH_CLIENT_REMOTESERVERPORT] + "\r\n");
            sbPrintData.Append("Client End of Line Delay: " + Parameters[ETH_CLIENT_EOLDLY] + "\r\n");
            sbPrintData.Append("Client Disconnect Time: " + Parameters[ETH_CLIENT_TIMEOUT] + "\r\n");
            sbPrintData.Append("Client Line Terminator: " + Parameters[ETH_CLIENT_TERMIN] + "\r\n");
            sbPrintData.Append("Client Echo: " + Parameters[ETH_CLIENT_ECHO] + "\r\n");
            sbPrintData.Append("Client Response: " + Parameters[ETH_CLIENT_RESPONSE] + "\r\n");
            sbPrintData.Append("Client Trigger: " + Parameters[ETH_CLIENT_TRIGGER] + "\r\n");
            sbPrintData.Append("Wi-Fi/Bluetooth Enabled: " + Parameters[ETH_WIFI_ENABLE] + "\r\n");
            sbPrintData.Append("Wi-Fi/Bluetooth End of Line Delay: " + Parameters[ETH_WIFI_EOLDLY] + "\r\n");
            sbPrintData.Append("Wi-Fi/Bluetooth Line Terminator: " + Parameters[ETH_WIFI_TERMIN] + "\r\n");
            sbPrintData.Append("Wi-Fi/Bluetooth Echo: " + Parameters[ETH_WIFI_ECHO] + "\r\n");
            sbPrintData.Append("Wi-Fi/Bluetooth Response: " + Parameters[ETH_WIFI_RESPONSE] + "\r\n");
            sbPrintData.Append("Wi-Fi/Bluetooth Trigger: " + Parameters[ETH_WIFI_TRIGGER] + "\r\n");

            // A trailing blank line separates this block from the next printed section.
            sbPrintData.Append("\r\n");

            return sbPrintData.ToString();
        }

        protected override bool SendToIndicatorImpl(Interfaces.IIndicatorComm IndicatorComm, System.Func<string, bool> callbackFunc)
        {
            // The settings are sent in list order, which differs from the print order.
            var LocalParam = new System.Collections.Generic.List<Base.SerialCommandBase>();

            LocalParam.Add(Parameters[ETH_DHCP]);
            LocalParam.Add(Parameters[ETH_ENABLED]);
            LocalParam.Add(Parameters[ETH_IPADDRESS]);
            LocalParam.Add(Parameters[ETH_NETMASK]);
            LocalParam.Add(Parameters[ETH_DEFAULTGATEWAY]);
            LocalParam.Add(Parameters[ETH_SERVER_PORT]);
            LocalParam.Add(Parameters[ETH_SERVER_ECHO]);
            LocalParam.Add(Parameters[ETH_SERVER_RESPONSE]);
            LocalParam.Add(Parameters[ETH_SERVER_TERMIN]);
            LocalParam.Add(Parameters[ETH_SERVER_TRIGGER]);

            // An empty hostname is replaced with "0" on the stored parameter itself before it is
            // queued. Later prints therefore show 0 as well.
            if (Parameters[ETH_SERVER_HOSTNAME].Value.ToString().Length == 0)
            {
                // Ethernet Setting "TCPS.HOSTNAME":
                // If the user doesn't enter a value during initial set up, then auto fill it with a single 0. 
                Parameters[ETH_SERVER_HOSTNAME].Value = "0";
            }

            LocalParam.Add(Parameters[ETH_SERVER_HOSTNAME]);
            LocalParam.Add(Parameters[ETH_CLIENT_REMOTESERVERIP]);
            LocalParam.Add(Parameters[ETH_CLIENT_REMOTESERVERPORT]);
            LocalParam.Add(Parameters[ETH_CLIENT_EOLDLY]);
            LocalParam.Add(Parameters[ETH_CLIENT_TIMEOUT]);
            LocalParam.Add(Parameters[ETH_CLIENT_TERMIN]);
            LocalParam.Add(Parameters[ETH_CLIENT_ECHO]);
            LocalParam.Add(Parameters[ETH_CLIENT_RESPONSE]);
            LocalParam.Add(Parameters[ETH_CLIENT_TRIGGER]);
            LocalParam.Add(Parameters[ETH_WIFI_ENABLE]);
            LocalParam.Add(Parameters[ETH_WIFI_TRIGGER]);
            LocalParam.Add(Parameters[ETH_WIFI_ECHO]);
            LocalParam.Add(Parameters[ETH_WIFI_EOLDLY]);
            LocalParam.Add(Parameters[ETH_WIFI_RESPONSE]);
            LocalParam.Add(Parameters[ETH_WIFI_TERMIN]);

            foreach (var x in LocalParam)
            {
                // The first failed send returns false. Settings already sent stay sent, and the
                // remaining ones are not attempted.
                if (!x.SendToIndicator(IndicatorComm, callbackFunc))
                {
                    return false;
                }
            }

            // Reached only when all 25 queued settings were sent successfully.
            return true;


        }//SendToIndicatorImpl
    }
}//revtracerav2.v1.Network
