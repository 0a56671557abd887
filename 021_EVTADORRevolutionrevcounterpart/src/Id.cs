/*
 * Holds one product register's fields as serial command parameters, located through an XPath into
 * the indicator XML and keyed by the constants below. The base class gets the XML, the indicator
 * and a command suffix that tells this register apart from others. GetPrintData renders the fields
 * as text lines under a section token, and IsDefault reports whether every field still holds its
 * default value.
 */
using System.Windows.Forms;
using System.Xml;
using System.Text;

using EVTADOR.Revolution.revcounterpart.Base;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.revcounterpart
{
	public class Id : IndicatorChildBase, IReloadDefaults, IChildPrint
	{
		/// <summary>
		/// Selects the Dataset element of type Id under Revolution/Indicator in the configuration
		/// XML.
		/// </summary>
		private const string XPATH = "//Revolution/Indicator/Dataset[@type='Id']";
		/// <summary>
		/// Keys into Parameters, one per register field; GetPrintData and IsDefault read them by
		/// these names.
		/// </summary>
		public const string ID_CODE = "ID.CODE";
		public const string ID_DESC1 = "ID.DESC";
		public const string ID_LOCATION = "ID.LOCATION";
		public const string ID_LOT = "ID.LOT";
		public const string ID_PARTNUMBER = "ID.PARTNUMBER";
		public const string ID_QUANTITY = "ID.QUANTITY";
		public const string ID_UNITS = "ID.UNITS";
		public const string ID_TARE = "ID.TARE";
		public const string ID_UNITWEIGHT = "ID.UNITWEIGHT";

		/// <summary>
		/// The commandSuffix, for example "#1", tells registers apart and appears in the printed
		/// header.
		/// </summary>
		public Id(XmlDocument xmlDoc, Indicator indicator, string commandSuffix) 
			: base(xmlDoc, XPATH, indicator, 150, commandSuffix) 
		{}

		/// <summary>
		/// Starts with the controller's SectionToken, then "Register" and the suffix, then one
		/// CRLF-terminated "Label: value" line per field and a blank line, so consecutive registers
		/// print as separate blocks.
		/// </summary>
		string IChildPrint.GetPrintData (IPrintController pc)
		{
			StringBuilder sb = new StringBuilder(MaxPrintLength);

			sb.Append(pc.SectionToken + "Register " + CommandSuffix + "\r\n");
			sb.Append("Code: " + Parameters[ID_CODE].ToString() + "\r\n");
			sb.Append("Description: " + Parameters[ID_DESC1].ToString() + "\r\n");
			sb.Append("Location: " + Parameters[ID_LOCATION].ToString() + "\r\n");
			sb.Append("Lot: " + Parameters[ID_LOT].ToString() + "\r\n");
			sb.Append("Part Number: " + Parameters[ID_PARTNUMBER].ToString() + "\r\n");
			sb.Append("Quantity: " + Parameters[ID_QUANTITY].ToString() + "\r\n");
			sb.Append("Tare: " + Parameters[ID_TARE].ToString() + "\r\n");
			sb.Append("Units: " + Parameters[ID_UNITS].ToString() + "\r\n");
			sb.Append("Tare: " + Parameters[ID_TARE].ToString() + "\r\n");
			sb.Append("Unit Weight: " + Parameters[ID_UNITWEIGHT].ToString() + "\r\n");
			sb.Append("\r\n");

			return(sb.ToString());
		}

		/// <summary>
		/// Casts each parameter to its concrete command type (string, int, list or double) to read
		/// IsValueDefault, and returns false at the first field that differs. A parameter stored
		/// under a different type would make the cast throw.
		/// </summary>
		public bool IsDefault
		{
			get
			{
				if (!((SerialCommandString) Parameters[ID_CODE]).IsValueDefault)
					return false;
				if (!((SerialCommandString) Parameters[ID_DESC1]).IsValueDefault)
					return false;
				if (!((SerialCommandString) Parameters[ID_LOCATION]).IsValueDefault)
					return false;
				if (!((SerialCommandString) Parameters[ID_LOT]).IsValueDefault)
					return false;
				if (!((SerialCommandString) Parameters[ID_PARTNUMBER]).IsValueDefault)
					return false;
				if (!((SerialCommandInt) Parameters[ID_QUANTITY]).IsValueDefault)
					return false;
				if (!((SerialCommandList) Parameters[ID_UNITS]).IsValueDefault)
					return false;
				if (!((SerialCommandDouble) Parameters[ID_TARE]).IsValueDefault)
					return false;
				if (!((SerialCommandDouble) Parameters[ID_UNITWEIGHT]).IsValueDefault)
					return false;
				return(true);
			}
		}
	}
}
