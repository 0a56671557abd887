/*
 * Holds the indicator's fieldbus settings, read from the XML dataset selected by XPATH and stored
 * by IndicatorChildBase as named parameters. Its only code of its own is GetPrintData, which
 * writes a "Fieldbus" section with one "Label: value" line for each of the seventeen command
 * constants, ending with a blank line. Other behaviour is inherited from IndicatorChildBase.
 */
using System.Xml;
using System.Text;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev682.v114.Base;

namespace EVTADOR.Revolution.rev682.v114.Fieldbus
{
    /// <summary>
    /// The constants are keys into the inherited Parameters collection; each one also appears as a
    /// labelled line in GetPrintData.
    /// </summary>
    public sealed class Fieldbus :  IndicatorChildBase, IChildPrint
    {
        #region Constants
        #region Fieldbus
        public const string CMD_FIELDBUS_AUTOIP = "FIELDBUS.AUTOIP";
        public const string CMD_FIELDBUS_NETWORK = "FIELDBUS.NETWORK";
        public const string CMD_FIELDBUS_CANOPEN_NETWORKRATE = "FIELDBUS.CANOPEN.NETWORKRATE";
        public const string CMD_FIELDBUS_CANOPEN_NODE = "FIELDBUS.CANOPEN.NODE";
        public const string CMD_FIELDBUS_DEVICENET_NETWORKRATE = "FIELDBUS.DEVICENET.NETWORKRATE";
        public const string CMD_FIELDBUS_DEVICENET_NODE = "FIELDBUS.DEVICENET.NODE";
        public const string CMD_FIELDBUS_PROFIBUS_NODE = "FIELDBUS.PROFIBUS.NODE";
        public const string CMD_FIELDBUS_ETHERNET_IP_GATEWAY = "FIELDBUS.ETHERNET_IP.GATEWAY";
        public const string CMD_FIELDBUS_ETHERNET_IP_IPADDR = "FIELDBUS.ETHERNET_IP.IPADDR";
        public const string CMD_FIELDBUS_ETHERNET_IP_SUBNET = "FIELDBUS.ETHERNET_IP.SUBNET";
        public const string CMD_FIELDBUS_MODBUS_GATEWAY = "FIELDBUS.MODBUS.GATEWAY";
        public const string CMD_FIELDBUS_MODBUS_IPADDR = "FIELDBUS.MODBUS.IPADDR";
        public const string CMD_FIELDBUS_MODBUS_SUBNET = "FIELDBUS.MODBUS.SUBNET";
        public const string CMD_FIELDBUS_PROFINET_GATEWAY = "FIELDBUS.PROFINET.GATEWAY";
        public const string CMD_FIELDBUS_PROFINET_IPADDR = "FIELDBUS.PROFINET.IPADDR";
        public const string CMD_FIELDBUS_PROFINET_SUBNET = "FIELDBUS.PROFINET.SUBNET";
        public const string CMD_FIELDBUS_SWAP = "FIELDBUS.SWAP";
        #endregion
        /// <summary>
        /// Selects the Dataset element whose type attribute is FIELDBUS under Revolution/Indicator
        /// in the loaded XML document.
        /// </summary>
        private const string XPATH = @"//Revolution/Indicator/Dataset[@type='FIELDBUS']";
        #endregion

        #region Constructors/Destructors
        /// <summary>
        /// The XML document and indicator are passed straight to IndicatorChildBase together with
        /// XPATH and the value 2.
        /// </summary>
        public Fieldbus(XmlDocument xmlDoc, Indicator indicator) : base(xmlDoc, XPATH, indicator, 2)
        { }
        #endregion

        #region Public Methods
        #region IChildPrint Members
        /// <summary>
        /// Unlike UsbPort, this implements IChildPrint publicly, so callers can use it without
        /// casting to the interface.
        /// </summary>
        public string GetPrintData(IPrintController pc)
        {
            // MaxPrintLength is only the starting capacity of the builder, which grows if the
            // section is longer.
            StringBuilder sb = new StringBuilder(MaxPrintLength);

            // The section token from the print controller comes before the heading, so each
            // section starts the same way whichever child writes it.
            sb.Append(pc.SectionToken + "Fieldbus\r\n");
            // Network is printed before Auto IP, so lines follow this order rather than the order
            // of the constants.
            sb.Append(string.Format("Network{0}{1}\r\n", ": ", Parameters[CMD_FIELDBUS_NETWORK]));
            sb.Append(string.Format("Auto IP{0}{1}\r\n", ": ", Parameters[CMD_FIELDBUS_AUTOIP]));
            // Each value is formatted with its parameter's ToString; for example a stored node of
            // 5 would print as "CANopen Node: 5".
            sb.Append(string.Format("CANopen Network Rate{0}{1}\r\n", ": ", Parameters[CMD_FIELDBUS_CANOPEN_NETWORKRATE]));
            sb.Append(string.Format("CANopen Node{0}{1}\r\n", ": ", Parameters[CMD_FIELDBUS_CANOPEN_NODE]));
            sb.Append(string.Format("DeviceNet Network Rate{0}{1}\r\n", ": ", Parameters[CMD_FIELDBUS_DEVICENET_NETWORKRATE]));
            sb.Append(string.Format("DeviceNet Node{0}{1}\r\n", ": ", Parameters[CMD_FIELDBUS_DEVICENET_NODE]));
            sb.Append(string.Format("PROFIBUS Node{0}{1}\r\n", ": ", Parameters[CMD_FIELDBUS_PROFIBUS_NODE]));
            sb.Append(string.Format("EtherNet/IP Gateway{0}{1}\r\n", ": ", Parameters[CMD_FIELDBUS_ETHERNET_IP_GATEWAY]));
            sb.Append(string.Format("EtherNet/IP Address{0}{1}\r\n", ": ", Parameters[CMD_FIELDBUS_ETHERNET_IP_IPADDR]));
            sb.Append(string.Format("EtherNet/IP Subnet{0}{1}\r\n", ": ", Parameters[CMD_FIELDBUS_ETHERNET_IP_SUBNET]));
            sb.Append(string.Format("Modbus TCP Gateway{0}{1}\r\n", ": ", Parameters[CMD_FIELDBUS_MODBUS_GATEWAY]));
            sb.Append(string.Format("Modbus TCP IP Address{0}{1}\r\n", ": ", Parameters[CMD_FIELDBUS_MODBUS_IPADDR]));
            sb.Append(string.Format("Modbus TCP Subnet{0}{1}\r\n", ": ", Parameters[CMD_FIELDBUS_MODBUS_SUBNET]));
            sb.Append(string.Format("PROFINET Gateway{0}{1}\r\n", ": ", Parameters[CMD_FIELDBUS_PROFINET_GATEWAY]));
            sb.Append(string.Format("PROFINET IP Address{0}{1}\r\n", ": ", Parameters[CMD_FIELDBUS_PROFINET_IPADDR]));
            sb.Append(string.Format("PROFINET Subnet{0}{1}\r\n", ": ", Parameters[CMD_FIELDBUS_PROFINET_SUBNET]));
            sb.Append(string.Format("Swap{0}{1}\r\n", ": ", Parameters[CMD_FIELDBUS_SWAP]));
            // The trailing blank line separates this section from whatever section is printed
            // next.
            sb.Append("\r\n");
            return sb.ToString();
        }
        #endregion
        #endregion
    }
}
