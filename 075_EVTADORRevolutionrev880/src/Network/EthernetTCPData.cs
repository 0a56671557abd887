/*
 * Holds the Ethernet TCP/IP settings of an indicator and renders them as printable text. The base
 * class receives the XML document, an XPath that selects the Ethernet dataset and the indicator.
 * It exposes the values through Parameters, keyed by the ETH.* names below. GetPrintData writes a
 * section header followed by one labelled line per setting.
 */
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev880.Base;

namespace EVTADOR.Revolution.rev880.Network
{
    /// <summary> 
    /// 	Description	:	Handles all the manipulation of the Ethernet TCP XML data
    /// </summary>
    public class EthernetTCPData : IndicatorChildBase,
                                   IChildPrint
    {
        #region Constants(Public)
        /// <summary>
        /// Keys into Parameters. The trailing comments give each value's kind; the two port
        /// settings, for example, range from 1 to 65535.
        /// </summary>
        public const string ETH_DEFAULTGATEWAY = "ETH.DEFAULTGATEWAY"; // ip addr
        public const string ETH_DHCP = "ETH.DHCP"; // BOOL
        public const string ETH_DNSPRIMARY = "ETH.DNSPRIMARY"; // ip addr
        public const string ETH_DNSSECONDARY = "ETH.DNSSECONDARY"; // ip addr
        public const string ETH_ECHO = "ETH.ECHO"; // IP_ECHO
        public const string ETH_IPADDRESS = "ETH.IPADDRESS"; // ip addr
        public const string ETH_NETMASK = "ETH.NETMASK"; // ip addr
        public const string ETH_PORT = "ETH.PORT"; // INT (1 -> 65535)
        public const string ETH_REMOTESERVERIP = "ETH.REMOTESERVERIP"; // ip addr
        public const string ETH_REMOTESERVERPORT = "ETH.REMOTESERVERPORT"; // INT (1 -> 65535)
        #endregion // Constants(Public)

        #region Constants(Private)
        // xpath of the Ethernet TCP node within the configuration file.
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='Ethernet']";

        #endregion // Constants(Private)

        #region Constructors
        /// <summary>
        /// All reading of xmlDoc happens in the base class. This constructor only supplies the
        /// XPath and the other base arguments.
        /// </summary>
        public EthernetTCPData(XmlDocument xmlDoc,
                                         Indicator indicator)
            : base(xmlDoc, XPATH, indicator, 35)
        {
        }
        #endregion // Constructors

        #region IChildPrint Implementation
        /// <summary>
        /// Produces the print controller's SectionToken plus the heading, then ten label and value
        /// lines in a fixed order, each ending in CRLF, and a blank line that closes the section.
        /// Each value is whatever the Parameters indexer returns for its key, printed through
        /// ToString.
        /// </summary>
        public string GetPrintData(IPrintController pc)
        {
            // MaxPrintLength only sets the builder's starting capacity. Longer text still grows
            // it.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(MaxPrintLength);

            builder.Append(pc.SectionToken + "Ethernet TCP/IP\r\n");

            builder.Append("DHCP: " + Parameters[ETH_DHCP].ToString() + "\r\n");
            builder.Append("IP Address: " + Parameters[ETH_IPADDRESS].ToString() + "\r\n");
            builder.Append("Netmask: " + Parameters[ETH_NETMASK].ToString() + "\r\n");
            builder.Append("Default Gateway: " + Parameters[ETH_DEFAULTGATEWAY].ToString() + "\r\n");
            builder.Append("Primary DNS: " + Parameters[ETH_DNSPRIMARY].ToString() + "\r\n");
            builder.Append("Secondary DNS: " + Parameters[ETH_DNSSECONDARY].ToString() + "\r\n");
            builder.Append("Local Listener Port: " + Parameters[ETH_PORT].ToString() + "\r\n");
            builder.Append("Remote Server IP Address: " + Parameters[ETH_REMOTESERVERIP].ToString() + "\r\n");
            builder.Append("Remote Server TCP Port: " + Parameters[ETH_REMOTESERVERPORT].ToString() + "\r\n");
            builder.Append("Echo: " + Parameters[ETH_ECHO].ToString() + "\r\n");
            builder.Append("\r\n");

            return (builder.ToString());
        }
		
        #endregion // IChildPrint Implementation

    }// EthernetTCPData
}
