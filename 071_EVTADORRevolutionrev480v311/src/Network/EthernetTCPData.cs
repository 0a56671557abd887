/*
 * Holds an indicator's Ethernet and USB settings, read from an XML dataset node, as key/value
 * entries in the inherited Parameters collection. SendToIndicatorImpl walks those entries and
 * sends each one over the indicator link. It holds the IP address back unless DHCP reads "Off".
 * GetPrintData turns the same entries into a fixed-order text block for printing. Both methods
 * look values up by the string keys declared below, so a key must match the one stored in
 * Parameters to be found.
 */
using System;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.rev480.v311.Base;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev480.v311.Network
{
    public class EthernetTCPData : IndicatorChildBase, IChildPrint
    {
        /// <summary>
        /// Keys into Parameters. SendToIndicatorImpl checks only ETH_IPADDRESS and ETH_DHCP by
        /// name. GetPrintData reads every key, so a key missing from Parameters matters there.
        /// </summary>
        public const String ETH_DEFAULTGATEWAY          = "ETH.DEFAULTGATEWAY";
        public const String ETH_DHCP                    = "ETH.DHCP";
        public const String ETH_SERVER_ECHO             = "ETH.SERVER.ECHO";
        public const String ETH_IPADDRESS               = "ETH.IPADDRESS";
        public const String ETH_NETMASK                 = "ETH.NETMASK";
        public const String USB_DEVICE                  = "USB.DEVICE";
        public const String USB_TRIGGER                 = "USB.TRIGGER";
        public const String ETH_CLIENT_REMOTESERVERIP   = "ETH.CLIENT.REMOTESERVERIP";
        public const String ETH_CLIENT_REMOTESERVERPORT = "ETH.CLIENT.REMOTESERVERPORT";
        public const String ETH_CLIENT_ECHO             = "ETH.CLIENT.ECHO";
        public const String ETH_CLIENT_SFMT             = "ETH.CLIENT.SFMT";
        public const String ETH_CLIENT_TERMIN           = "ETH.CLIENT.TERMIN";
        public const String ETH_CLIENT_TIMEOUT          = "ETH.CLIENT.TIMEOUT";
        public const String ETH_CLIENT_TRIGGER          = "ETH.CLIENT.TRIGGER";
        public const String ETH_CLIENT_EOLDLY           = "ETH.CLIENT.EOLDLY";
        public const String ETH_SERVER_TERMIN           = "ETH.SERVER.TERMIN";
        public const String ETH_SERVER_TIMEOUT          = "ETH.SERVER.TIMEOUT";
        public const String ETH_SERVER_SFMT             = "ETH.SERVER.SFMT";
        public const String ETH_SERVER_TRIGGER          = "ETH.SERVER.TRIGGER";
        public const String ETH_SERVER_EOLDLY           = "ETH.SERVER.EOLDLY";
        public const String ETH_SERVER_PORT             = "ETH.SERVER.PORT";

        /// <summary>
        /// Passed to the base constructor to pick the settings node: any Dataset element with
        /// type='Ethernet' under Revolution/Indicator.
        /// </summary>
        private const String XPATH = "//Revolution/Indicator/Dataset[@type='Ethernet']";

        // Constructor:
        public EthernetTCPData(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, XPATH, indicator, 35)
        { }

        #region IndicatorChild...
        /// <summary>
        /// Sends entries in the order Parameters enumerates them and returns false at the first
        /// failed send, so entries after a failure are never attempted. Sends already done are not
        /// undone.
        /// </summary>
        protected override bool SendToIndicatorImpl(IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc)
        {
            foreach (System.Collections.DictionaryEntry entry in Parameters)
            {
                // Keys are compared by their ToString form with an ordinal, case-sensitive match,
                // so only the exact text "ETH.IPADDRESS" takes the special branch.
                if (String.CompareOrdinal(entry.Key.ToString(), EthernetTCPData.ETH_IPADDRESS) != 0)
                {    // Anything is allowed to get sent EXCEPT the IP Addres:
                    // Each value must be a SerialCommandBase; any other type makes the cast throw
                    // rather than return false.
                    if (!((SerialCommandBase)entry.Value).SendToIndicator(IndicatorComm, callbackFunc))
                        return false;
                }
                else
                {   // But the IP address is a somewhat special case:
                    // The match is ordinal and exact: "Off" sends the IP address, while "On",
                    // "off" or "OFF" skip it silently, and the loop goes on with the remaining
                    // entries.
                    if (String.CompareOrdinal(Parameters[EthernetTCPData.ETH_DHCP].ToString(), "Off") == 0)
                    {
                        // If DHCP is enabled, attempting to send the IP address
                        // locally results in an error.  However, DHCP can disable
                        // itself after the timeout expires.  Attempting to send this data
                        // (with DHCP disabled) is the only way to re-enable it.  Thus,
                        // only attempt to send the IP adress (i.e. re-enable DHCP if
                        // necessary) if this fater was originally set with DHCP disabled.
                        if (!((SerialCommandBase)entry.Value).SendToIndicator(IndicatorComm,
                         callbackFunc))
                            return false;
                    }
                }
            }
            // Reached only when no attempted send failed, including when Parameters is empty or
            // the IP address was skipped.
            return true;
        }
        #endregion

        #region IPrintsChildInfo...
        /// <summary>
        /// Output starts with the controller's section token and a title line, then one "Label:
        /// value" line per setting in the fixed order below, each ended by CRLF.
        /// </summary>
        public String GetPrintData(IPrintController pc)
        {
            // MaxPrintLength only sets the starting capacity; the builder grows if the text is
            // longer.
            StringBuilder sb = new StringBuilder(MaxPrintLength);
            sb.Append(pc.SectionToken);
            sb.Append("Ethernet TCP/IP\r\n");

            // Each value is shown through its own ToString, so the printed text depends on the
            // stored value type.
            sb.Append("DHCP: " + Parameters[ETH_DHCP].ToString() + "\r\n");
            sb.Append("IP Address: " + Parameters[ETH_IPADDRESS].ToString() + "\r\n");
            sb.Append("Netmask: " + Parameters[ETH_NETMASK].ToString() + "\r\n");
            sb.Append("Default Gateway: " + Parameters[ETH_DEFAULTGATEWAY].ToString() + "\r\n");
            sb.Append("USB Device: " + Parameters[USB_DEVICE].ToString() + "\r\n");
            sb.Append("USB Trigger: " + Parameters[USB_TRIGGER].ToString() + "\r\n");
            sb.Append("Local Listener Port: " + Parameters[ETH_SERVER_PORT].ToString() + "\r\n");
            sb.Append("Server Echo: " + Parameters[ETH_SERVER_ECHO].ToString() + "\r\n");
            sb.Append("Server End Of Line Delay: " + Parameters[ETH_SERVER_EOLDLY].ToString() + "\r\n");
            sb.Append("Server Stream Format: " + Parameters[ETH_SERVER_SFMT].ToString() + "\r\n");
            sb.Append("Server Termin: " + Parameters[ETH_SERVER_TERMIN].ToString() + "\r\n");
            sb.Append("Server Timeout: " + Parameters[ETH_SERVER_TIMEOUT].ToString() + "\r\n");
            sb.Append("Server Trigger: " + Parameters[ETH_SERVER_TRIGGER].ToString() + "\r\n");
            sb.Append("Remote Server IP Address: " + Parameters[ETH_CLIENT_REMOTESERVERIP].ToString() + "\r\n");
            sb.Append("Remote Server TCP Port: " + Parameters[ETH_CLIENT_REMOTESERVERPORT].ToString() + "\r\n");
            sb.Append("Client Echo: " + Parameters[ETH_CLIENT_ECHO].ToString() + "\r\n");
            sb.Append("Client End of Line Delay: " + Parameters[ETH_CLIENT_EOLDLY].ToString() + "\r\n");
            sb.Append("Client Stream Format: " + Parameters[ETH_CLIENT_SFMT].ToString() + "\r\n");
            sb.Append("Client Termin: " + Parameters[ETH_CLIENT_TERMIN].ToString() + "\r\n");
            sb.Append("Client Timeout: " + Parameters[ETH_CLIENT_TIMEOUT].ToString() + "\r\n");
            sb.Append("Client Trigger: " + Parameters[ETH_CLIENT_TRIGGER].ToString() + "\r\n");
            /* Everything after last item must end in a \r\n: */
            sb.Append("\r\n");
			
            // The result always ends in an empty CRLF line after the last setting, which marks the
            // end of this section.
            return (sb.ToString());
        }
        #endregion
    }
}
