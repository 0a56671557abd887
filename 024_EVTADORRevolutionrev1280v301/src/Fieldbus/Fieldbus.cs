/*
 * Reads the indicator's Fieldbus dataset out of an XML document and turns its four settings into a
 * printable text section. The constructor passes the dataset's XPath and child type to the base
 * class. GetPrintData then looks up each setting in Parameters by its command constant and writes
 * one line per setting.
 */
using System;
using System.Text;

namespace EVTADOR.Revolution.rev1280.v301.Fieldbus
{
    #region Usings

    using System.Text;
    using Interfaces;
    using EVTADOR.Revolution.rev1280.v301.Base;
    using System.Xml;
    using EVTADOR.Revolution.rev1280.v301.Properties;

    #endregion

    public sealed class Fieldbus : IndicatorChildBase, IChildPrint
    {
	    /// <summary>
	    /// These four command strings are also the keys GetPrintData uses to look up values in
	    /// Parameters.
	    /// </summary>
	    public const string FIELDBUS_BYTESWAP_COMMAND = "FB.BYTESWAP";
        public const string FIELDBUS_SIZE_COMMAND = "FB.SIZE";
        public const string FIELDBUS_DVCNET_COMMAND = "FB.DVCNET";
        public const string FIELDBUS_PRFBUS_COMMAND = "FB.PRFBUS";

		/// <summary>
		/// Selects the Dataset element whose type attribute is Fieldbus under Revolution/Indicator.
		/// </summary>
		private const string XPATH = "//Revolution/Indicator/Dataset[@type='Fieldbus']";

        public Fieldbus(XmlDocument xmlDoc, Indicator indicator, String commandSuffix)
            : base(xmlDoc, XPATH, indicator, (int)IndicatorChildType.Fieldbus, commandSuffix)
        {
            
        }

		/// <summary>
		/// The header line is built from the controller's section token and CommandSuffix.
		/// </summary>
		public string GetPrintData(IPrintController pc)
		{
			// MaxPrintLength only sets the starting capacity, so longer text still fits.
			var sb = new StringBuilder(MaxPrintLength);
		    sb.AppendFormat(Resources.Fieldbus_GetPrintData__0_Fieldbus__1__2_, pc.SectionToken, CommandSuffix, Environment.NewLine);
            // ": " is passed as the separator placed between each label and its value.
            sb.AppendFormat(Resources.Fieldbus_GetPrintData_Byte_Swap_0__1__2_, ": ", Parameters[FIELDBUS_BYTESWAP_COMMAND], Environment.NewLine);
            sb.AppendFormat(Resources.Fieldbus_GetPrintData_Size_0__1__2_, ": ", Parameters[FIELDBUS_SIZE_COMMAND], Environment.NewLine);
            sb.AppendFormat(Resources.Fieldbus_GetPrintData_DeviceNet_Address_0__1__2_, ": ", Parameters[FIELDBUS_DVCNET_COMMAND], Environment.NewLine);
            sb.AppendFormat(Resources.Fieldbus_GetPrintData_Profibus_Address_0__1__2_, ": ", Parameters[FIELDBUS_PRFBUS_COMMAND], Environment.NewLine);
		    // The extra blank line separates this section from the text that follows it.
		    sb.Append(Environment.NewLine);
			return sb.ToString();
		}

    }
}
