// From 092_EVTADORRevolutionrev1280v310cyle/src/Fieldbus/Fieldbus.cs (cyleDex3's), namespace renamed, its settings and dataset named without cyleDex3's "IQ3." prefix and cyleDex3 node, as revqube3's own sections name theirs.
using System;
using System.Drawing.Design;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.revqube3.Base;

namespace EVTADOR.Revolution.revqube3.Fieldbus
{
	/// <summary>
	/// Summary description for Fieldbus Reporting
	/// </summary>
	public sealed class Fieldbus : IndicatorChildBase, IChildPrint
	{
		#region Fields

		/// <summary>
		/// The XPath starts with "//", so it matches a FIELDBUS Dataset under
		/// Revolution/Indicator at any depth of the document.
		/// </summary>
		private const string XPATH = "//Revolution/Indicator/Dataset[@type='FIELDBUS']";

		/// <summary>
		/// Command to enable/disable auto ip address assignment
		/// </summary>
		public const string CMD_FIELDBUS_AUTOIP = "FIELDBUS.AUTOIP";

		/// <summary>
		/// Command to retrieve the type of network being used
		/// </summary>
		public const string CMD_FIELDBUS_NETWORK = "FIELDBUS.NETWORK";

		/// <summary>
		/// CANOPEN's network rate
		/// </summary>
		public const string CMD_FIELDBUS_CANOPEN_NETWORKRATE = "FIELDBUS.CANOPEN.NETWORKRATE";

		/// <summary>
		/// CANOPEN's node
		/// </summary>
		public const string CMD_FIELDBUS_CANOPEN_NODE = "FIELDBUS.CANOPEN.NODE";


		/// <summary>
		/// DEVICENET's network rate
		/// </summary>
		public const string CMD_FIELDBUS_DEVICENET_NETWORKRATE = "FIELDBUS.DEVICENET.NETWORKRATE";

        /// <summary>
        /// DEVICENET's node
        /// </summary>
        public const string CMD_FIELDBUS_DEVICENET_NODE = "FIELDBUS.DEVICENET.NODE";

		/// <summary>
		/// PROFIBUS' node
		/// </summary>
		public const string CMD_FIELDBUS_PROFIBUS_NODE = "FIELDBUS.PROFIBUS.NODE";

		/// <summary>
		/// ETHERNET/IP's gateway
		/// </summary>
		public const string CMD_FIELDBUS_ETHERNET_IP_GATEWAY = "FIELDBUS.ETHERNET_IP.GATEWAY";

		/// <summary>
		/// ETHERNET/IP's ip address 
		/// </summary>
		public const string CMD_FIELDBUS_ETHERNET_IP_IPADDR = "FIELDBUS.ETHERNET_IP.IPADDR";

		/// <summary>
		/// ETHERNET/IP's subnet
		/// </summary>
		public const string CMD_FIELDBUS_ETHERNET_IP_SUBNET = "FIELDBUS.ETHERNET_IP.SUBNET";

		/// <summary>
		/// Modbus' gateway
		/// </summary>
		public const string CMD_FIELDBUS_MODBUS_GATEWAY = "FIELDBUS.MODBUS.GATEWAY";

		/// <summary>
		/// Modbus' ip address
		/// </summary>
		public const string CMD_FIELDBUS_MODBUS_IPADDR = "FIELDBUS.MODBUS.IPADDR";

		/// <summary>
		/// Modbus' subnet
		/// </summary>
		public const string CMD_FIELDBUS_MODBUS_SUBNET = "FIELDBUS.MODBUS.SUBNET";

		/// <summary>
		/// PROFINET's gateway
		/// </summary>
		public const string CMD_FIELDBUS_PROFINET_GATEWAY = "FIELDBUS.PROFINET.GATEWAY";

		/// <summary>
		/// PROFINET's ip address
		/// </summary>
		public const string CMD_FIELDBUS_PROFINET_IPADDR = "FIELDBUS.PROFINET.IPADDR";

		/// <summary>
		/// PROFINET's subnet
		/// </summary>
		public const string CMD_FIELDBUS_PROFINET_SUBNET = "FIELDBUS.PROFINET.SUBNET";

		/// <summary>
		/// Fieldbus byte swap
		/// </summary>
		public const string CMD_FIELDBUS_SWAP = "FIELDBUS.SWAP";

		#endregion

		#region Constructors

		/// <summary>
		/// Binds this data set to the FIELDBUS node of the indicator's settings XML. The 17 passed
		/// to the base matches the seventeen command constants above and the seventeen value lines
		/// written by GetPrintData.
		/// </summary>
		public Fieldbus(XmlDocument xmlDoc, Indicator indicator) :
			base(xmlDoc, XPATH, indicator, 17)
		{
		}

		#endregion

		#region IChildPrint Members

		/// <summary>
		/// Creates print data from the values in the control
		/// </summary>
		/// <param name="pc">IPrintController</param>
		/// <returns>string</returns>
		public string GetPrintData(IPrintController pc)
		{
			// MaxPrintLength is only the starting capacity of the builder, so longer output still
			// grows it rather than being cut short.
			StringBuilder sb = new StringBuilder(MaxPrintLength);

			// add hash token + name
			sb.Append(pc.SectionToken + "Fieldbus\r\n");
			// Every line has the form "Label: value" followed by CRLF. All network settings are
			// written whatever network is selected, so the printout lists CANopen, DeviceNet,
			// PROFIBUS and the three IP networks together.
			sb.Append(String.Format("Network{0}{1}\r\n", ": ", this.Parameters[Fieldbus.CMD_FIELDBUS_NETWORK]));
			sb.Append(String.Format("Auto IP{0}{1}\r\n", ": ", this.Parameters[Fieldbus.CMD_FIELDBUS_AUTOIP]));
			sb.Append(String.Format("CANopen Network Rate{0}{1}\r\n", ": ", this.Parameters[Fieldbus.CMD_FIELDBUS_CANOPEN_NETWORKRATE]));
			sb.Append(String.Format("CANopen Node{0}{1}\r\n", ": ", this.Parameters[Fieldbus.CMD_FIELDBUS_CANOPEN_NODE]));
			sb.Append(String.Format("DeviceNet Network Rate{0}{1}\r\n", ": ", this.Parameters[Fieldbus.CMD_FIELDBUS_DEVICENET_NETWORKRATE]));
			sb.Append(String.Format("DeviceNet Node{0}{1}\r\n", ": ", this.Parameters[Fieldbus.CMD_FIELDBUS_DEVICENET_NODE]));
			sb.Append(String.Format("PROFIBUS Node{0}{1}\r\n", ": ", this.Parameters[Fieldbus.CMD_FIELDBUS_PROFIBUS_NODE])); 
			sb.Append(String.Format("EtherNet/IP Gateway{0}{1}\r\n", ": ", this.Parameters[Fieldbus.CMD_FIELDBUS_ETHERNET_IP_GATEWAY])); 
			sb.Append(String.Format("EtherNet/IP Address{0}{1}\r\n", ": ", this.Parameters[Fieldbus.CMD_FIELDBUS_ETHERNET_IP_IPADDR])); 
			sb.Append(String.Format("EtherNet/IP Subnet{0}{1}\r\n", ": ", this.Parameters[Fieldbus.CMD_FIELDBUS_ETHERNET_IP_SUBNET])); 
			sb.Append(String.Format("Modbus TCP Gateway{0}{1}\r\n", ": ", this.Parameters[Fieldbus.CMD_FIELDBUS_MODBUS_GATEWAY])); 
			sb.Append(String.Format("Modbus TCP IP Address{0}{1}\r\n", ": ", this.Parameters[Fieldbus.CMD_FIELDBUS_MODBUS_IPADDR])); 
			sb.Append(String.Format("Modbus TCP Subnet{0}{1}\r\n", ": ", this.Parameters[Fieldbus.CMD_FIELDBUS_MODBUS_SUBNET]));
			sb.Append(String.Format("PROFINET Gateway{0}{1}\r\n", ": ", this.Parameters[Fieldbus.CMD_FIELDBUS_PROFINET_GATEWAY]));
			sb.Append(String.Format("PROFINET IP Address{0}{1}\r\n", ": ", this.Parameters[Fieldbus.CMD_FIELDBUS_PROFINET_IPADDR]));
			sb.Append(String.Format("PROFINET Subnet{0}{1}\r\n", ": ", this.Parameters[Fieldbus.CMD_FIELDBUS_PROFINET_SUBNET]));
			sb.Append(String.Format("Swap{0}{1}\r\n", ": ", this.Parameters[Fieldbus.CMD_FIELDBUS_SWAP]));
			// The blank line ends the section, so the next section's token begins on a fresh line.
			sb.Append("\r\n");

			return sb.ToString();
		}

		#endregion
	}
}
