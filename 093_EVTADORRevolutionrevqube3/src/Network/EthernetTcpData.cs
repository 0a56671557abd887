using System.Collections.Generic;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.revqube3.Base;

namespace EVTADOR.Revolution.revqube3.Network
{
    /// <summary>
    /// The indicator's Ethernet TCP/IP settings: the template's ETHERNET dataset, saved, printed, sent
    /// with the network configuration and read back like every other section.
    /// </summary>
    public sealed class EthernetTcpData : IndicatorChildBase, IChildPrint
    {
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='ETHERNET']";

        public EthernetTcpData(XmlDocument xmlDoc, Indicator indicator) : base(xmlDoc, XPATH, indicator, 20)
        {
        }

        /// <summary>
        /// One "Name: value" line per setting under the section heading.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            var sb = new StringBuilder(MaxPrintLength);
            sb.Append(pc.SectionToken + "Ethernet TCP/IP\r\n");
            foreach (KeyValuePair<string, SerialCommandBase> parameter in Parameters)
            {
                sb.Append(parameter.Key + ": " + parameter.Value + "\r\n");
            }
            sb.Append("\r\n");
            return sb.ToString();
        }
    }
}
