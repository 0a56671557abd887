/*
 * Holds an indicator's Ethernet settings as a child dataset, located in the XML document by its
 * XPath, with parameters keyed by the ETH.* constants. Sending walks the parameters and stops at
 * the first failed send. Printing writes a labelled text section of twelve values.
 */
using System;
using System.Xml;
using System.Collections;
using EVTADOR.Revolution.revcounterpart.Base;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.revcounterpart.Communications
{
	public class EthernetData	: IndicatorChildBase,
		                          IChildPrint
	{
		#region Constants
		/// <summary>
		/// Selects any Dataset element under Revolution/Indicator whose type attribute is Ethernet;
		/// it is handed to the base constructor.
		/// </summary>
		private const String XPATH = "//Revolution/Indicator/Dataset[@type='Ethernet']";

		/// <summary>
		/// Keys into Parameters, shared by sending and printing.
		/// </summary>
		public const String ETH_DEFAULT_GATEWAY     = "ETH.DEFAULTGATEWAY";
		public const String ETH_DHCP				        = "ETH.DHCP";
		public const String ETH_DNS_PRIMARY			    = "ETH.DNSPRIMARY";
		public const String ETH_DNS_SECONDARY		    = "ETH.DNSSECONDARY";
		public const String ETH_IP_ADDRESS			    = "ETH.IPADDRESS";
		public const String ETH_PORT				        = "ETH.PORT";
		public const String ETH_LOCAL_HOSTNAME		  = "ETH.LOCALHOSTNAME";
		public const String ETH_MAC_ADDRESS			    = "ETH.MACADDRESS";
		public const String ETH_NET_MASK			      = "ETH.NETMASK";
		public const String ETH_REMOTE_SERVER_IP	  = "ETH.REMOTESERVERIP";
		public const String ETH_REMOTE_SERVER_PORT	= "ETH.REMOTESERVERPORT";
    public const String ETH_WEIGH_VAULT = "ETH.WEIGHVAULT";

		#endregion

		#region Constructors
		public EthernetData(XmlDocument xmlDoc, 
							          Indicator indicator)
			: base(xmlDoc, 
				   XPATH, 
				   indicator, 
				   12)
		{
		}

		#endregion

		#region Indicator

			/// <summary>
			/// Sends each parameter in Parameters order and returns false at the first failure, so
			/// no later entries are sent. It returns true when every send succeeds, including when
			/// Parameters is empty.
			/// </summary>
			protected override bool SendToIndicatorImpl(IIndicatorComm IndicatorComm,
																								  DownloadErrorHandlerCallback callbackFunc)
			{
				foreach (DictionaryEntry o in this.Parameters)
				{
					// The key test runs first, so the MAC address entry is never cast or sent.
					// Every other value must be a SerialCommandBase, or the cast throws.
					if ((!o.Key.Equals(ETH_MAC_ADDRESS)) &&
						(!((SerialCommandBase)o.Value).SendToIndicator(IndicatorComm, callbackFunc)))
					{
						return false;
					}
				}

				return true;
			}
			#endregion

		#region IChildPrint Members

		/// <summary>
		/// Explicit interface member, reachable only through an IChildPrint reference.
		/// MaxPrintLength only sets the builder's starting capacity; longer output still grows.
		/// </summary>
		string IChildPrint.GetPrintData(IPrintController pc) {
			System.Text.StringBuilder sb = new System.Text.StringBuilder(MaxPrintLength);
			sb.Append(pc.SectionToken + "Ethernet\r\n");
			sb.Append(string.Format("Default Gateway : {0}{1}", Parameters[EthernetData.ETH_DEFAULT_GATEWAY], Environment.NewLine));
			sb.Append(string.Format("DHCP : {0}{1}", Parameters[EthernetData.ETH_DHCP], Environment.NewLine));
			sb.Append(string.Format("Primary DNS : {0}{1}", Parameters[EthernetData.ETH_DNS_PRIMARY], Environment.NewLine));
			sb.Append(string.Format("Secondary DNS : {0}{1}", Parameters[EthernetData.ETH_DNS_SECONDARY], Environment.NewLine));
			sb.Append(string.Format("IP Address : {0}{1}", Parameters[EthernetData.ETH_IP_ADDRESS], Environment.NewLine));
			sb.Append(string.Format("Port : {0}{1}", Parameters[EthernetData.ETH_PORT], Environment.NewLine));
			sb.Append(string.Format("Local Host Name : {0}{1}", Parameters[EthernetData.ETH_LOCAL_HOSTNAME], Environment.NewLine));
			sb.Append(string.Format("MAC Address : {0}{1}", Parameters[EthernetData.ETH_MAC_ADDRESS], Environment.NewLine));
			sb.Append(string.Format("Net Mask : {0}{1}", Parameters[EthernetData.ETH_NET_MASK], Environment.NewLine));
			sb.Append(string.Format("Remote Server IP : {0}{1}", Parameters[EthernetData.ETH_REMOTE_SERVER_IP], Environment.NewLine));
			sb.Append(string.Format("Remote Server Port : {0}{1}", Parameters[EthernetData.ETH_REMOTE_SERVER_PORT], Environment.NewLine));
			sb.Append(string.Format("Weigh Vault : {0}{1}", Parameters[EthernetData.ETH_WEIGH_VAULT], Environment.NewLine));
			// The blank line ends this section so the next printed section starts apart from it.
			sb.Append("\r\n");
			return sb.ToString();
		}
		#endregion
	} //class
} //namespace
