/*
 * Represents one stream format setting, identified by a command suffix and built on the Ethernet
 * server SFMT command node of the XML configuration. Its only behaviour of its own is printing,
 * where the suffix decides whether the Ethernet client or server stream format is shown.
 */
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev880.v302.Base;
using System;
using System.Linq;
using System.Text;
using System.Xml;

namespace EVTADOR.Revolution.rev880.v302.Communications
{
    [Serializable()]
    public class StreamFormat : IndicatorChildBase, IChildPrint
    {
        #region Constants
        public const string ETH_CLIENT_COMMAND = "ETH.CLIENT.SFMT";
        public const string ETH_SERVER_COMMAND = "ETH.SERVER.SFMT";

        /// <summary>
        /// Both constructors pass this same path to the base, whatever suffix they are given.
        /// </summary>
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='Ethernet']/EDPCommand[@name='ETH.SERVER.SFMT']";
        #endregion
        #region Constructors

        public StreamFormat(XmlDocument xmlDoc, Indicator indicator, string commandSuffix, StreamFormat StreamFormat)
            : base(xmlDoc, XPATH, StreamFormat, indicator, commandSuffix)
        {
        }

        public StreamFormat(XmlDocument xmlDoc, Indicator indicator, string commandSuffix)
            : base(xmlDoc, XPATH, indicator, 20, commandSuffix)
        {
        }

        #endregion

        #region IChildPrint Members

        /// <summary>
        /// The printed value comes from the indicator's EthernetTCP settings indexed by command
        /// name, not from this object. For suffix SFMT1 the heading is the section token followed
        /// by "Ethernet ClientSFMT1", because the suffix is appended with no space.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            StringBuilder data = new StringBuilder(MaxPrintLength);

            // Only the "SFMT1" and "SFMT2" suffixes print a stream format value, read from the
            // Ethernet client and server settings respectively. Any other suffix prints just a heading.
            if (CommandSuffix == "SFMT1")
            {
                data.Append(String.Format("{0}Ethernet Client{1}\r\n", pc.SectionToken, CommandSuffix));
                data.Append("Stream Format: " + Indicator.EthernetTCP[ETH_CLIENT_COMMAND].ToString() + "\r\n");
            }
            else if (CommandSuffix == "SFMT2")
            {
                data.Append(String.Format("{0}Ethernet Server{1}\r\n", pc.SectionToken, CommandSuffix));
                data.Append("Stream Format: " + Indicator.EthernetTCP[ETH_SERVER_COMMAND].ToString() + "\r\n");
            }
            else
            {
                data.Append(String.Format("{0}Comm Port {1}\r\n", pc.SectionToken, CommandSuffix));
            }

            // A blank line ends every block, so consecutive stream format entries print apart from
            // each other.
            data.Append("\r\n");
                return data.ToString();
        }

        #endregion
    }
}
