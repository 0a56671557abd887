/*
 * Holds an indicator's wired network settings and its TCP server and client settings as named
 * parameters taken from the Ethernet dataset of an XML document. It can render them as a printable
 * section or send them to the device. The base class is given the XPath and fills Parameters.
 * GetPrintData writes each parameter as a "Label: value" line. SendToIndicatorImpl sends the
 * parameters in a fixed order and stops at the first send that fails.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev680.v116.Base;

namespace EVTADOR.Revolution.rev680.v116.Network
{
	public class EthernetTcpData : IndicatorChildBase, IChildPrint
	{
		/// <summary>
		/// These constants are the keys into Parameters, and each one is the device's own setting
		/// name.
		/// </summary>
		public const string ETH_DHCP = "WIRED.DHCP";
		public const string ETH_ENABLED = "WIRED.ENABLED";
		public const string ETH_IPADDRESS = "WIRED.IPADDR";
		public const string ETH_SUBNET = "WIRED.SUBNET";
		public const string ETH_DEFAULTGATEWAY = "WIRED.GATEWAY";
		public const string ETH_MACID = "WIRED.MACID";
		public const string ETH_SERVER_PORT = "TCPS.PORT";
		public const string ETH_SERVER_ECHO = "TCPS.ECHO";
		public const string ETH_SERVER_RESPONSE = "TCPS.RESPONSE";
		public const string ETH_SERVER_TERMIN = "TCPS.LINETERM";
		public const string ETH_SERVER_TRIGGER = "TCPS.TRIGGER";
		public const string ETH_SERVER_HOSTNAME = "TCPS.HOSTNAME";
		public const string ETH_CLIENT_REMOTESERVERIP = "TCPC1.IPADDR";
		public const string ETH_CLIENT_REMOTESERVERPORT = "TCPC1.PORT";
		public const string ETH_CLIENT_EOLDLY = "TCPC1.EOLDLY";
		public const string ETH_CLIENT_TIMEOUT = "TCPC1.DISCTIME";
		public const string ETH_CLIENT_TERMIN = "TCPC1.LINETERM";
		public const string ETH_CLIENT_ECHO = "TCPC1.ECHO";
		public const string ETH_CLIENT_RESPONSE = "TCPC1.RESPONSE";
		public const string ETH_CLIENT_TRIGGER = "TCPC1.TRIGGER";

		/// <summary>
		/// Selects the Dataset element of type Ethernet under the indicator node, which is where
		/// the base class reads these settings.
		/// </summary>
		private const string XPATH = "//Revolution/Indicator/Dataset[@type='Ethernet']";

		public EthernetTcpData(XmlDocument xmlDoc, Indicator indicator)
			: base(xmlDoc, XPATH, indicator, 35)
		{
		}

		#region IChildPrint Members
		public string GetPrintData(IPrintController pc)
		{
			// MaxPrintLength only sets the starting capacity, so longer output still fits.
			var b = new StringBuilder(MaxPrintLength);
			// The controller's SectionToken goes before the heading, and every line after it ends
			// with CRLF.
			b.Append(pc.SectionToken + "Ethernet TCP/IP" + "\r\n");
			b.Append(string.Format("Enabled{0}{1}\r\n", ": ", Parameters[ETH_ENABLED]));
			b.Append(string.Format("DHCP{0}{1}\r\n", ": ", Parameters[ETH_DHCP]));
			b.Append(string.Format("IP Address{0}{1}\r\n", ": ", Parameters[ETH_IPADDRESS]));
			b.Append(string.Format("Netmask{0}{1}\r\n", ": ", Parameters[ETH_SUBNET]));
			b.Append(string.Format("Default Gateway{0}{1}\r\n", ": ", Parameters[ETH_DEFAULTGATEWAY]));
			b.Append(string.Format("MAC ID{0}{1}\r\n", ": ", Parameters[ETH_MACID]));
			b.Append(string.Format("Local Listener Port{0}{1}\r\n", ": ", Parameters[ETH_SERVER_PORT]));
			b.Append(string.Format("Server Echo{0}{1}\r\n", ": ", Parameters[ETH_SERVER_ECHO]));
			b.Append(string.Format("Server Response{0}{1}\r\n", ": ", Parameters[ETH_SERVER_RESPONSE]));
			b.Append(string.Format("Server Line Terminator{0}{1}\r\n", ": ", Parameters[ETH_SERVER_TERMIN]));
			b.Append(string.Format("Server Trigger{0}{1}\r\n", ": ", Parameters[ETH_SERVER_TRIGGER]));
			b.Append(string.Format("Server Hostname{0}{1}\r\n", ": ", Parameters[ETH_SERVER_HOSTNAME]));
			b.Append(string.Format("Remote Server IP Address{0}{1}\r\n", ": ", Parameters[ETH_CLIENT_REMOTESERVERIP]));
			b.Append(string.Format("Remote Server TCP Port{0}{1}\r\n", ": ", Parameters[ETH_CLIENT_REMOTESERVERPORT]));
			b.Append(string.Format("Client End of Line Delay{0}{1}\r\n", ": ", Parameters[ETH_CLIENT_EOLDLY]));
			b.Append(string.Format("Client Disconnect Time{0}{1}\r\n", ": ", Parameters[ETH_CLIENT_TIMEOUT]));
			b.Append(string.Format("Client Line Terminator{0}{1}\r\n", ": ", Parameters[ETH_CLIENT_TERMIN]));
			b.Append(string.Format("Client Echo{0}{1}\r\n", ": ", Parameters[ETH_CLIENT_ECHO]));
			b.Append(string.Format("Client Response{0}{1}\r\n", ": ", Parameters[ETH_CLIENT_RESPONSE]));
			b.Append(string.Format("Client Trigger{0}{1}\r\n", ": ", Parameters[ETH_CLIENT_TRIGGER]));
			// A blank line closes the section, which separates it from any text printed after it.
			b.Append("\r\n");
			return b.ToString();
		}
		#endregion IChildPrint Members

		protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, Func<string, bool> callbackFunc)
		{
			try
			{
				// An empty hostname is replaced with "0" before sending. The change stays in the
				// parameter, so a later print shows "0" rather than a blank.
				if (Parameters[ETH_SERVER_HOSTNAME].Value.ToString().Length == 0)
				{
					Parameters[ETH_SERVER_HOSTNAME].Value = "0";
				}

				// The network addressing settings go first, then the server settings, then the
				// client settings. Each trigger is sent before the settings that follow it.
				List<SerialCommandBase> toSend = new List<SerialCommandBase>()
				{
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
				};

				// Echo settings are added at the end, and only when the trigger, compared in
				// uppercase, does not contain "REMOTE". For example, a trigger of "remote" leaves
				// the server echo unsent.
				if (!Parameters[ETH_SERVER_TRIGGER].Value.ToString().ToUpper().Contains("REMOTE"))
				{
					toSend.Add(Parameters[ETH_SERVER_ECHO]);
				}
				if (!Parameters[ETH_CLIENT_TRIGGER].Value.ToString().ToUpper().Contains("REMOTE"))
				{
					toSend.Add(Parameters[ETH_CLIENT_ECHO]);
				}

				// All() short-circuits. It returns false at the first parameter whose send fails
				// and leaves the later ones unsent, and it returns true only when every send
				// succeeds.
				return toSend.All(parm => parm.SendToIndicator(indicatorComm, callbackFunc));
			}
			catch (Exception ex)
			{
				// Any exception, including one from a missing key, is traced and shown to the
				// user, and the method then returns false.
				Trace.WriteLine(ex);
				System.Windows.Forms.MessageBox.Show("An error occurred when attempting to communicate with the device. Check the connection and try again.", System.Windows.Forms.Application.ProductName);
			}
			return false;
		}
	}
}
