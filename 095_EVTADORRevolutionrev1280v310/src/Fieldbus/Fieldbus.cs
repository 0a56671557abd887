/*
 * Holds one fieldbus card's settings and turns them into either a printed report or a series of
 * commands sent to the indicator. Each setting is read from the inherited Parameters collection
 * under one of the command strings declared below. GetPrintData writes every setting, writable and
 * read-only, as indented "--Label: value" rows under section headings. SendToIndicatorImpl sends
 * only the writable settings in a fixed order, and adds the six iRite input and output settings
 * only when the data format is IRITE, after forcing both types to UINT32. Sending stops at the
 * first command that reports failure, because Enumerable.All stops on the first false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using EVTADOR.Revolution.rev1280.v308.Base;
using EVTADOR.Revolution.rev1280.v308.Hardware;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev1280.v308.Properties;
using System.Text;

namespace EVTADOR.Revolution.rev1280.v308.Fieldbus
{
    /// <summary>
    /// Class for the Fieldbus settings.
    /// </summary>
    public sealed class Fieldbus : IndicatorChildBase, IChildPrint
    {
        #region constants
        /// <summary>
        /// Writable settings; each string is the key used to fetch that setting from Parameters,
        /// both when printing and when building the send list.
        /// </summary>
        public const string FB_DATAFORMAT_COMMAND = "FB.DATAFORMAT";
        public const string FB_BYTESWAP_COMMAND = "FB.BYTESWAP";
        public const string FB_NETWORK_DHCP = "FB.NETWORK.DHCP";
        public const string FB_NETWORK_IPADDRESS = "FB.NETWORK.IPADDRESS";
        public const string FB_NETWORK_SUBNETMASK = "FB.NETWORK.SUBNETMASK";
        public const string FB_NETWORK_GATEWAY = "FB.NETWORK.GATEWAY";
        public const string FB_INPUT_NAME = "FB.INPUT.NAME";
        public const string FB_INPUT_TYPE = "FB.INPUT.TYPE";
        public const string FB_INPUT_SIZE = "FB.INPUT.SIZE";
        public const string FB_OUTPUT_NAME = "FB.OUTPUT.NAME";
        public const string FB_OUTPUT_TYPE = "FB.OUTPUT.TYPE";
        public const string FB_OUTPUT_SIZE = "FB.OUTPUT.SIZE";
        public const string FB_DEVICENET_NODEADDRESS = "FB.DEVICENET.NODEADDRESS";
        public const string FB_PROFIBUS_NODEADDRESS = "FB.PROFIBUS.NODEADDRESS";
        public const string FB_PROFINET_S2REDUNDANCY = "FB.PROFINET.S2REDUNDANCY";

        //ReadOnly commands
        public const string FB_PRODUCTNAME_COMMAND = "FB.PRODUCTNAME";
        /// <summary>
        /// Settings from here down are printed under "Read Only Settings" but are never placed in
        /// the send list, so this class never sends them to the indicator.
        /// </summary>
        public const string FB_NETWORKTYPET_COMMAND = "FB.NETWORKTYPE";
        public const string FB_MODULETYPE_COMMAND = "FB.MODULETYPE";
        public const string FB_OUTPUT_WEIGHT_TYPE = "FB.OUTPUT.WEIGHT.TYPE";
        public const string FB_DEVICENET_NODEADDRESS_AUTODETECT = "FB.DEVICENET.NODEADDRESS.AUTODETECT";
        public const string FB_DEVICENET_DEVICETYPE = "FB.DEVICENET.DEVICETYPE";
        public const string FB_DEVICENET_PRODUCTCODE = "FB.DEVICENET.PRODUCTCODE";
        public const string FB_DEVICENET_SERIALNUMBER = "FB.DEVICENET.SERIALNUMBER";
        public const string FB_DEVICENET_VENDORID = "FB.DEVICENET.VENDORID";
        public const string FB_ETHERCAT_PRODUCTCODE = "FB.ETHERCAT.PRODUCTCODE";
        public const string FB_ETHERCAT_REVISION = "FB.ETHERCAT.REVISION";
        public const string FB_ETHERCAT_VENDORID = "FB.ETHERCAT.VENDORID";
        public const string FB_ETHERNETIP_DEVICETYPE = "FB.ETHERNETIP.DEVICETYPE";
        public const string FB_ETHERNETIP_PRODUCTCODE = "FB.ETHERNETIP.PRODUCTCODE";
        public const string FB_ETHERNETIP_SERIALNUMBER = "FB.ETHERNETIP.SERIALNUMBER";
        public const string FB_ETHERNETIP_VENDORID = "FB.ETHERNETIP.VENDORID";
        public const string FB_MODBUS_PRODUCTCODE = "FB.MODBUS.PRODUCTCODE";
        public const string FB_MODBUS_VENDORNAME = "FB.MODBUS.VENDORNAME";
        public const string FB_MODBUS_VENDORURL = "FB.MODBUS.VENDORURL";
        public const string FB_PROFIBUS_BUFFERMODE = "FB.PROFIBUS.BUFFERMODE";
        public const string FB_PROFIBUS_IDENTNUMBER = "FB.PROFIBUS.IDENTNUMBER";
        public const string FB_PROFIBUS_MANUFACTURERID = "FB.PROFIBUS.MANUFACTURERID";
        public const string FB_PROFIBUS_ORDERID = "FB.PROFIBUS.ORDERID";
        public const string FB_PROFIBUS_SERIALNUMBER = "FB.PROFIBUS.SERIALNUMBER";
        public const string FB_PROFIBUS_SSAENABLED = "FB.PROFIBUS.SSAENABLED";
        public const string FB_PROFINET_DEVICEID = "FB.PROFINET.DEVICEID";
        public const string FB_PROFINET_VENDORID = "FB.PROFINET.VENDORID";

        /// <summary>
        /// Selects the Fieldbus dataset in the loaded configuration; the constructor hands it to
        /// the base class together with 2 and the card's suffix.
        /// </summary>
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='Fieldbus']";
        #endregion

        #region constructors
        /// <summary>
        /// Constructor for the class.
        /// </summary>
        /// <param name="xmlDoc">The Xml Document that contains the loaded configuration from iGate.</param>
        /// <param name="indicator">The indicator.</param>
        /// <param name="commandSuffix">The command suffix (usually a number identifying the number of this fieldbus object).</param>
        public Fieldbus(XmlDocument xmlDoc, Indicator indicator, string commandSuffix)
            : base(xmlDoc, XPATH, indicator, 2, commandSuffix)
        {
        }
        #endregion

        #region IChildPrint implementation
        /// <summary>
        /// Returns string to be printed
        /// </summary>
        /// <param name="pc"></param>
        /// <returns></returns>
        public string GetPrintData(IPrintController pc)
        {
            // MaxPrintLength is only the starting capacity; the builder grows if the report turns
            // out longer.
            StringBuilder sb = new StringBuilder(MaxPrintLength);
            // The heading comes from a resource format filled with the section token, the card
            // suffix such as "#1", and a newline.
            sb.AppendFormat(Resources.Fieldbus_GetPrintData__0_Fieldbus__1__2_, pc.SectionToken, CommandSuffix, Environment.NewLine);
            sb.Append("\r\nConfigurable Settings\r\n");
            sb.Append("-General\r\n");
            // Each row passes ": " as {0} and the Parameters entry as {1}, so the printed value is
            // that entry's ToString text, and a null argument would print as empty. Rows end in a
            // literal CRLF, not in Environment.NewLine.
            sb.Append(string.Format("--Data Format{0}{1}\r\n", ": ", Parameters[FB_DATAFORMAT_COMMAND]));
            sb.Append(string.Format("--Byte / Word Swap{0}{1}\r\n", ": ", Parameters[FB_BYTESWAP_COMMAND]));
            sb.Append("-Network\r\n");
            sb.Append(string.Format("--DHCP Enabled{0}{1}\r\n", ": ", Parameters[FB_NETWORK_DHCP]));
            sb.Append(string.Format("--IP Addresse{0}{1}\r\n", ": ", Parameters[FB_NETWORK_IPADDRESS]));
            sb.Append(string.Format("--Subnet Mask{0}{1}\r\n", ": ", Parameters[FB_NETWORK_SUBNETMASK]));
            sb.Append(string.Format("--Gateway{0}{1}\r\n", ": ", Parameters[FB_NETWORK_GATEWAY]));
            // The iRite input and output rows are printed whatever the data format is, even though
            // SendToIndicatorImpl sends them only in IRITE mode.
            sb.Append("-iRite Data Input\r\n");
            sb.Append(string.Format("--Name{0}{1}\r\n", ": ", Parameters[FB_INPUT_NAME]));
            sb.Append(string.Format("--Type{0}{1}\r\n", ": ", Parameters[FB_INPUT_TYPE]));
            sb.Append(string.Format("--Size{0}{1}\r\n", ": ", Parameters[FB_INPUT_SIZE]));
            sb.Append("-iRite Data Output\r\n");
            sb.Append(string.Format("--Name{0}{1}\r\n", ": ", Parameters[FB_OUTPUT_NAME]));
            sb.Append(string.Format("--Type{0}{1}\r\n", ": ", Parameters[FB_OUTPUT_TYPE]));
            sb.Append(string.Format("--Size{0}{1}\r\n", ": ", Parameters[FB_OUTPUT_SIZE]));
            // The DeviceNet and PROFIBUS node address rows and the PROFINET redundancy row each
            // sit under their own heading. They match the three per-network entries at the end of
            // the send list.
            sb.Append("-DeviceNet\r\n");
            sb.Append(string.Format("--Node Address{0}{1}\r\n", ": ", Parameters[FB_DEVICENET_NODEADDRESS]));
            sb.Append("-PROFIBUS\r\n");
            sb.Append(string.Format("--Node Address{0}{1}\r\n", ": ", Parameters[FB_PROFIBUS_NODEADDRESS]));
            sb.Append("-PROFINET\r\n");
            sb.Append(string.Format("--S2 Redundancy{0}{1}\r\n", ": ", Parameters[FB_PROFINET_S2REDUNDANCY]));

            //now the readonly settings
            sb.Append("\r\nRead Only Settings\r\n");
            // The read-only section reuses heading names from the section above, such as -General,
            // -DeviceNet and -PROFIBUS, so a heading can appear twice in one report.
            sb.Append("-General\r\n");
            sb.Append(string.Format("--Product Name{0}{1}\r\n", ": ", Parameters[FB_PRODUCTNAME_COMMAND]));
            sb.Append(string.Format("--Network Type{0}{1}\r\n", ": ", Parameters[FB_NETWORKTYPET_COMMAND]));
            sb.Append(string.Format("--Module Type{0}{1}\r\n", ": ", Parameters[FB_MODULETYPE_COMMAND]));
            sb.Append("-ADI1 Data Output\r\n");
            sb.Append(string.Format("--Output Weight Type{0}{1}\r\n", ": ", Parameters[FB_OUTPUT_WEIGHT_TYPE]));
            sb.Append("-DeviceNet\r\n");
            sb.Append(string.Format("--Node Address Auto Detect{0}{1}\r\n", ": ", Parameters[FB_DEVICENET_NODEADDRESS_AUTODETECT]));
            sb.Append(string.Format("--Device Type{0}{1}\r\n", ": ", Parameters[FB_DEVICENET_DEVICETYPE]));
            sb.Append(string.Format("--Product Code{0}{1}\r\n", ": ", Parameters[FB_DEVICENET_PRODUCTCODE]));
            sb.Append(string.Format("--Serial Number{0}{1}\r\n", ": ", Parameters[FB_DEVICENET_SERIALNUMBER]));
            sb.Append(string.Format("--Vendor ID{0}{1}\r\n", ": ", Parameters[FB_DEVICENET_VENDORID]));
            sb.Append("-EtherCAT\r\n");
            sb.Append(string.Format("--Product Code{0}{1}\r\n", ": ", Parameters[FB_ETHERCAT_PRODUCTCODE]));
            sb.Append(string.Format("--Revision{0}{1}\r\n", ": ", Parameters[FB_ETHERCAT_REVISION]));
            sb.Append(string.Format("--Vendor ID{0}{1}\r\n", ": ", Parameters[FB_ETHERCAT_VENDORID]));
            sb.Append("-EtherNet/IP\r\n");
            sb.Append(string.Format("--Device Type{0}{1}\r\n", ": ", Parameters[FB_ETHERNETIP_DEVICETYPE]));
            sb.Append(string.Format("--Product Code{0}{1}\r\n", ": ", Parameters[FB_ETHERNETIP_PRODUCTCODE]));
            sb.Append(string.Format("--Serial Number{0}{1}\r\n", ": ", Parameters[FB_ETHERNETIP_SERIALNUMBER]));
            sb.Append(string.Format("--Vendor ID{0}{1}\r\n", ": ", Parameters[FB_ETHERNETIP_VENDORID]));
            sb.Append("-Modbus TCP\r\n");
            sb.Append(string.Format("--Product Code{0}{1}\r\n", ": ", Parameters[FB_MODBUS_PRODUCTCODE]));
            sb.Append(string.Format("--Vendor Name{0}{1}\r\n", ": ", Parameters[FB_MODBUS_VENDORNAME]));
            sb.Append(string.Format("--Vendor URL{0}{1}\r\n", ": ", Parameters[FB_MODBUS_VENDORURL]));
            sb.Append("-PROFIBUS\r\n");
            sb.Append(string.Format("--Buffer Mode{0}{1}\r\n", ": ", Parameters[FB_PROFIBUS_BUFFERMODE]));
            sb.Append(string.Format("--ID Number{0}{1}\r\n", ": ", Parameters[FB_PROFIBUS_IDENTNUMBER]));
            sb.Append(string.Format("--Manufacturer ID{0}{1}\r\n", ": ", Parameters[FB_PROFIBUS_MANUFACTURERID]));
            sb.Append(string.Format("--Order ID{0}{1}\r\n", ": ", Parameters[FB_PROFIBUS_ORDERID]));
            sb.Append(string.Format("--Serial Number{0}{1}\r\n", ": ", Parameters[FB_PROFIBUS_SERIALNUMBER]));
            sb.Append(string.Format("--SSA Enabled{0}{1}\r\n", ": ", Parameters[FB_PROFIBUS_SSAENABLED]));
            sb.Append("-PROFINET\r\n");
            sb.Append(string.Format("--Device ID{0}{1}\r\n", ": ", Parameters[FB_PROFINET_DEVICEID]));
            sb.Append(string.Format("--Vendor ID{0}{1}\r\n", ": ", Parameters[FB_PROFINET_VENDORID]));

            // The closing blank line keeps this card's block apart from the next one when
            // FieldbusCollection appends the reports of all its cards one after another.
            sb.Append(Environment.NewLine);
            // The returned text is the complete report for this card; FieldbusCollection appends
            // it unchanged to its own builder.
            return sb.ToString();
        }
        #endregion

        #region Overridden methods
        /// <summary>
        /// Overide for implementation of SendToIndicatorImpl
        /// </summary>
        /// <param name="indicatorComm">The IndicatorComm object</param>
        /// <param name="callbackFunc">call back </param>
        /// <returns>Success</returns>
        protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, DownloadErrorHandlerCallback callbackFunc)
        {
            // Entries are sent in list order, so DHCP goes out before the IP address, subnet mask
            // and gateway, and the node addresses and redundancy setting go last among these nine.
            List<SerialCommandBase> listCommands = new List<SerialCommandBase>()
            {   Parameters[FB_DATAFORMAT_COMMAND], 
                Parameters[FB_BYTESWAP_COMMAND],
                Parameters[FB_NETWORK_DHCP],
                Parameters[FB_NETWORK_IPADDRESS],
                Parameters[FB_NETWORK_SUBNETMASK],
                Parameters[FB_NETWORK_GATEWAY], 
                Parameters[FB_DEVICENET_NODEADDRESS],
                Parameters[FB_PROFIBUS_NODEADDRESS],
                Parameters[FB_PROFINET_S2REDUNDANCY],
            };


            //iRite Data
            if (Parameters[FB_DATAFORMAT_COMMAND].ToString().ToUpper() == "IRITE")
            {
                // The types are written back into the stored parameters, so the UINT32 value
                // outlives this call and shows in later prints and config data. The check
                // upper-cases the format text, so "irite" and "iRite" both match. Any other format
                // leaves the types as they were.
                Parameters[FB_INPUT_TYPE].Value = "UINT32";
                // Both values are set before the entries are queued, so the commands that are sent
                // carry UINT32.
                Parameters[FB_OUTPUT_TYPE].Value = "UINT32";

                // The six iRite entries are appended after the nine general, network and
                // node-address entries. In any other data format, none of them are sent.
                listCommands.Add(Parameters[FB_INPUT_NAME]);
                listCommands.Add(Parameters[FB_INPUT_TYPE]);
                listCommands.Add(Parameters[FB_INPUT_SIZE]);
                listCommands.Add(Parameters[FB_OUTPUT_NAME]);
                listCommands.Add(Parameters[FB_OUTPUT_TYPE]);
                listCommands.Add(Parameters[FB_OUTPUT_SIZE]);
            }

            //Send all commands
            return listCommands.All(parm => parm.SendToIndicator(indicatorComm, callbackFunc));
        }
        #endregion
    }
}
