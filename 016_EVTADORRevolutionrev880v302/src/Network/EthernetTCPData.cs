/*
 * Holds the Ethernet TCP/IP settings of an indicator, taken from the Ethernet dataset of the
 * indicator XML through IndicatorChildBase. The public constants are the parameter names used as
 * keys into the inherited Parameters collection. GetPrintData turns a subset of those values into
 * a printable text section.
 */
namespace EVTADOR.Revolution.rev880.v302.Network
{
	using System.Windows.Forms;
	using Revolution.Interfaces;
	using System.Xml;
	using IndicatorXML;
	using System.Text;

	using Base;
	/// <summary>
	/// Ethernet TCP/IP
	/// </summary>
	public class EthernetTCPData : IndicatorChildBase, IChildPrint
	{
		#region ---- Exposed Parameter Names  ----------------------------------------
		/// <summary>
		/// Parameter names used as keys into Parameters; GetPrintData reads ten of these
		/// twenty-three.
		/// </summary>
		public const string	ETH_DEFAULTGATEWAY			= "ETH.DEFAULTGATEWAY";
		public const string	ETH_DHCP					= "ETH.DHCP";
		public const string	ETH_DNSPRIMARY				= "ETH.DNSPRIMARY";
		public const string	ETH_DNSSECONDARY			= "ETH.DNSSECONDARY";
		public const string	ETH_SERVER_ECHO				= "ETH.SERVER.ECHO";
		public const string	ETH_IPADDRESS				= "ETH.IPADDRESS";
		public const string	ETH_NETMASK					= "ETH.NETMASK";
		public const string	ETH_CLIENT_REMOTESERVERIP	= "ETH.CLIENT.REMOTESERVERIP";
		public const string	ETH_CLIENT_REMOTESERVERPORT	= "ETH.CLIENT.REMOTESERVERPORT";
		public const string	ETH_CLIENT_RESPONSE			= "ETH.CLIENT.RESPONSE";
		public const string	ETH_CLIENT_ECHO				= "ETH.CLIENT.ECHO";
		public const string	ETH_CLIENT_SFMT				= "ETH.CLIENT.SFMT";
		public const string	ETH_CLIENT_TERMIN			= "ETH.CLIENT.TERMIN";
		public const string	ETH_CLIENT_TIMEOUT			= "ETH.CLIENT.TIMEOUT";			
		public const string	ETH_CLIENT_TRIGGER			= "ETH.CLIENT.TRIGGER";	
		public const string	ETH_CLIENT_EOLDLY			= "ETH.CLIENT.EOLDLY";	
		public const string	ETH_SERVER_RESPONSE			= "ETH.SERVER.RESPONSE";
		public const string	ETH_SERVER_TERMIN			= "ETH.SERVER.TERMIN";
		public const string	ETH_SERVER_TIMEOUT			= "ETH.SERVER.TIMEOUT";			
		public const string	ETH_SERVER_SFMT				= "ETH.SERVER.SFMT";
		public const string	ETH_SERVER_TRIGGER			= "ETH.SERVER.TRIGGER";	
		public const string	ETH_SERVER_EOLDLY			= "ETH.SERVER.EOLDLY";	
		public const string	ETH_SERVER_PORT				= "ETH.SERVER.PORT";	
		#endregion

		#region ---- XML Parameter XPath ---------------------------------------		
		/// <summary>
		/// Matches the Dataset element whose type attribute is Ethernet under Revolution/Indicator,
		/// wherever Revolution sits in the document.
		/// </summary>
		private const string XPATH = "//Revolution/Indicator/Dataset[@type='Ethernet']";
		#endregion
		

		/// <summary>
		/// Passes the document, this XPath, the indicator and the value 35 to IndicatorChildBase
		/// unchanged.
		/// </summary>
		public EthernetTCPData(XmlDocument xmlDoc, Indicator indicator)
			: base(xmlDoc, XPATH, indicator, 35)
		{
		}

		public string GetPrintData(IPrintController pc)
		{
			// MaxPrintLength only sets the builder's starting capacity; longer output still grows
			// it.
			StringBuilder buff = new StringBuilder(MaxPrintLength);

			// The heading carries the controller's section token, every line ends with CRLF, and a
			// blank line closes the section.
			buff.Append(pc.SectionToken+"Ethernet TCP/IP\r\n");
			buff.Append("DHCP: "+Parameters[ETH_DHCP].ToString()+"\r\n");
			buff.Append("IP Address: "+Parameters[ETH_IPADDRESS].ToString()+"\r\n");
			buff.Append("Netmask: "+Parameters[ETH_NETMASK].ToString()+"\r\n");
			buff.Append("Default Gateway: "+Parameters[ETH_DEFAULTGATEWAY].ToString()+"\r\n");
			buff.Append("Primary DNS: "+Parameters[ETH_DNSPRIMARY].ToString()+"\r\n");
			buff.Append("Secondary DNS: "+Parameters[ETH_DNSSECONDARY].ToString()+"\r\n");
			buff.Append("Local Listener Port: "+Parameters[ETH_SERVER_PORT].ToString()+"\r\n");
			buff.Append("Remote Server IP Address: "+Parameters[ETH_CLIENT_REMOTESERVERIP].ToString()+"\r\n");
			buff.Append("Remote Server TCP Port: "+Parameters[ETH_CLIENT_REMOTESERVERPORT].ToString()+"\r\n");
			// The Echo line shows the server echo setting; client echo and the other client and
			// server options are not printed.
			buff.Append("Echo: "+Parameters[ETH_SERVER_ECHO].ToString()+"\r\n");
			buff.Append("\r\n");
	
			return buff.ToString();
		}
	}
}
