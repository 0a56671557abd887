/*
 * Represents one fieldbus option card's settings, which the base class reads from the Fieldbus
 * dataset of the XML document, and formats them as a print section. The section lists byte swap,
 * DeviceNet address and Profibus address.
 */
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev882d.v1.Base;
using EVTADOR.Revolution.rev882d.v1.Hardware;

namespace EVTADOR.Revolution.rev882d.v1.Fieldbus
{
    public sealed class Fieldbus : IndicatorChildBase, IChildPrint
    {
        public const string FIELDBUS_BYTESWAP_COMMAND = "FB.BYTESWAP";
        public const string FIELDBUS_DVCNET_COMMAND = "FB.DEVICENETADDRESS";
        public const string FIELDBUS_PRFBUS_COMMAND = "FB.PROFIBUSADDRESS";

        private const string XPATH = "//Revolution/Indicator/Dataset[@type='Fieldbus']";
        /// <summary>
        /// The command suffix, such as "#1", tells fieldbus cards apart, and FieldbusCollection
        /// keys each card by it.
        /// </summary>
        public Fieldbus(System.Xml.XmlDocument xmlDoc, Indicator indicator, string commandSuffix) : base(xmlDoc, XPATH, indicator, 2, commandSuffix) { }

        public string GetPrintData(IPrintController pc)
        {
            var sb = new System.Text.StringBuilder(MaxPrintLength);
            // The header joins the section token with the suffix. Each following line passes ": "
            // and one parameter value into a resource format string. A final blank line closes the
            // section.
            sb.AppendFormat(Properties.Resources.Fieldbus_GetPrintData__0_Fieldbus__1__2_, pc.SectionToken, CommandSuffix, System.Environment.NewLine);
            sb.AppendFormat(Properties.Resources.Fieldbus_GetPrintData_Byte_Swap_0__1__2_, ": ", Parameters[FIELDBUS_BYTESWAP_COMMAND], System.Environment.NewLine);
            sb.AppendFormat(Properties.Resources.Fieldbus_GetPrintData_DeviceNet_Address_0__1__2_, ": ", Parameters[FIELDBUS_DVCNET_COMMAND], System.Environment.NewLine);
            sb.AppendFormat(Properties.Resources.Fieldbus_GetPrintData_Profibus_Address_0__1__2_, ": ", Parameters[FIELDBUS_PRFBUS_COMMAND], System.Environment.NewLine);
            sb.Append(System.Environment.NewLine);
            return sb.ToString();
        }
    }
}
