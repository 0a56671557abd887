using System;
using System.Xml;
using System.Text;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev682.v1.Properties;
using EVTADOR.Revolution.rev682.v1.Base;

namespace EVTADOR.Revolution.rev682.v1.Fieldbus
{
	/// <summary>
	/// This class is used to encapsulate Fieldbus dataset information.
	/// </summary>
	public sealed class Fieldbus : IndicatorChildBase, IChildPrint
	{
		#region Constants
		/// <summary>
		/// AutoIP Enabled command information
		/// </summary>
		public const string CMD_FIELDBUS_AUTOIP = "FIELDBUS.AUTOIP";

		/// <summary>
		/// CAN Network command information
		/// </summary>
		public const string CMD_FIELDBUS_NETWORK = "FIELDBUS.NETWORK";

		/// <summary>
		/// CAN Network Rate command information
		/// </summary>
		public const string CMD_FIELDBUS_CANOPEN_NETWORKRATE = "FIELDBUS.CANOPEN.NETWORKRATE";

		/// <summary>
		/// CANOpen Node Address
		/// </summary>
		public const string CMD_FIELDBUS_CANOPEN_NODE = "FIELDBUS.CANOPEN.NODE";

		/// <summary>
		/// CAN Network Rate command information
		/// </summary>
		public const string CMD_FIELDBUS_DEVICENET_NETWORKRATE = "FIELDBUS.DEVICENET.NETWORKRATE";

		/// <summary>
		/// DeviceNet Node Address
		/// </summary>
		public const string CMD_FIELDBUS_DEVICENET_NODE = "FIELDBUS.DEVICENET.NODE";

		/// <summary>
		/// PROFIBUS Node Address
		/// </summary>
		public const string CMD_FIELDBUS_PROFIBUS_NODE = "FIELDBUS.PROFIBUS.NODE";

		/// <summary>
		/// EtherNet/IP Gateway Address command information
		/// </summary>
		public const string CMD_FIELDBUS_ETHERNET_IP_GATEWAY = "FIELDBUS.ETHERNET_IP.GATEWAY";

		/// <summary>
		/// EtherNet/IP Ip Address command information
		/// </summary>
		public const string CMD_FIELDBUS_ETHERNET_IP_IPADDR = "FIELDBUS.ETHERNET_IP.IPADDR";

		/// <summary>
		/// EtherNet/IP Subnet Mask command information
		/// </summary>
		public const string CMD_FIELDBUS_ETHERNET_IP_SUBNET = "FIELDBUS.ETHERNET_IP.SUBNET";

		/// <summary>
		/// Modbus Gateway Address command information
		/// </summary>
		public const string CMD_FIELDBUS_MODBUS_GATEWAY = "FIELDBUS.MODBUS.GATEWAY";

		/// <summary>
		/// Modbus Ip Address command information
		/// </summary>
		public const string CMD_FIELDBUS_MODBUS_IPADDR = "FIELDBUS.MODBUS.IPADDR";

		/// <summary>
		/// Modbus Subnet Mask command information
		/// </summary>
		public const string CMD_FIELDBUS_MODBUS_SUBNET = "FIELDBUS.MODBUS.SUBNET";

		/// <summary>
		/// PROFINET Gateway Address command information
		/// </summary>
		public const string CMD_FIELDBUS_PROFINET_GATEWAY = "FIELDBUS.PROFINET.GATEWAY";

		/// <summary>
		/// PROFINET Ip Address command information
		/// </summary>
		public const string CMD_FIELDBUS_PROFINET_IPADDR = "FIELDBUS.PROFINET.IPADDR";

		/// <summary>
		/// PROFINET Subnet Mask command information
		/// </summary>
		public const string CMD_FIELDBUS_PROFINET_SUBNET = "FIELDBUS.PROFINET.SUBNET";

		/// <summary>
		/// EtherNet/IP swap nibbles command information
		/// </summary>
		public const string CMD_FIELDBUS_SWAP = "FIELDBUS.SWAP";
		#endregion

		#region Local variables

		/// <summary>
		/// XPath expression pointing to current dataset
		/// </summary>
		private const string XPATH = "//Revolution/Indicator/Dataset[@type='FIELDBUS']";

		#endregion

		#region Constructors
		/// <summary>
		/// Constructor for Fieldbus
		/// </summary>
		/// <param name="xmlDoc">The XML document</param>
		/// <param name="indicator">The indicator object</param>
		public Fieldbus(XmlDocument xmlDoc, Indicator indicator)
			: base(xmlDoc, XPATH, indicator, 2)
		{

		}
		#endregion

		#region IChildPrint implementation
		/// <summary>
		/// Gets the indicator print data.
		/// </summary>
		/// <param name="pc">The print controller.</param>
		/// <returns>Returns string of Print Data</returns>
		public string GetPrintData(IPrintController pc)
		{
			// MaxPrintLength only sets the starting capacity; the builder grows past it if the
			// text is longer.
			StringBuilder stringBuilder = new StringBuilder(MaxPrintLength);
			// The resource is a composite format string given three arguments: pc.SectionToken,
			// CommandSuffix and the newline. A placeholder above {2} in it throws FormatException,
			// and a null pc throws before anything is appended.
			stringBuilder.AppendFormat(Resources.Fieldbus_GetPrintData__0_Fieldbus__1__2_, pc.SectionToken,
				CommandSuffix, Environment.NewLine);
			// This adds a second line break after the formatted header, so the returned text
			// always ends with Environment.NewLine.
			stringBuilder.Append(Environment.NewLine);

			return(stringBuilder.ToString());
		}
		#endregion
	}
}
