/*
 * Holds one numbered product register and its parameters: code, description, location, lot, part
 * number, quantity, units, tare and unit weight. The base class is handed an XPath and the command
 * suffix, such as "#1", which tells this register apart from the others. It can print its values
 * as a text block and report whether every parameter still has its default value.
 */
using System.Text;
using System.Xml;
using System.Windows.Forms;

using EVTADOR.Revolution.revcounterpart.v202.Base;
using EVTADOR.Revolution.Interfaces;


namespace EVTADOR.Revolution.revcounterpart.v202
{
	public class Id : IndicatorChildBase, IReloadDefaults, IChildPrint
	{
		/// <summary>
		/// XPath passed to the base class to find the Id dataset in the configuration document.
		/// </summary>
		private const string XPATH = "//Revolution/Indicator/Dataset[@type='Id']";
		#region Param Fields
		/// <summary>
		/// Keys used to look up this register's entries in Parameters.
		/// </summary>
		public const string ID_CODE				= "ID.CODE";
		public const string ID_DESC1			= "ID.DESC";
		public const string ID_LOCATION			= "ID.LOCATION";
		public const string ID_LOT				= "ID.LOT";
		public const string ID_PARTNUMBER		= "ID.PARTNUMBER";
		public const string ID_QUANTITY			= "ID.QUANTITY";
		public const string ID_UNITS			= "ID.UNITS";
		public const string ID_TARE				= "ID.TARE";
		public const string ID_UNITWEIGHT		= "ID.UNITWEIGHT";
		#endregion

		public Id(XmlDocument xmlDoc, Indicator indicator, string commandSuffix) 
            :base(xmlDoc, XPATH, indicator, 150, commandSuffix)
		{

		}

		#region IChildPrint Members

		string IChildPrint.GetPrintData(IPrintController pc)
		{
			// build the print queue
			StringBuilder sb = new StringBuilder(MaxPrintLength);
			// Heading line such as "Register #3", built from the printer's section token and this
			// register's suffix; a blank line ends the block.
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
			
			return sb.ToString();
		}
		#endregion

		/// <summary>
		/// True only when every parameter is at its default. Each entry is cast to its own command
		/// type, so a parameter stored under another type throws InvalidCastException. The check
		/// stops at the first changed value.
		/// </summary>
		public bool IsDefault
		{
			get
			{
				if (!((SerialCommandString)Parameters[ID_CODE]).IsValueDefault)
					return false;
				if (!((SerialCommandString)Parameters[ID_DESC1]).IsValueDefault)
					return false;

				if (!((SerialCommandString)Parameters[ID_LOCATION]).IsValueDefault)
					return false;

				if (!((SerialCommandString)Parameters[ID_LOT]).IsValueDefault)
					return false;

				if (!((SerialCommandString)Parameters[ID_PARTNUMBER]).IsValueDefault)
					return false;

				if (!((SerialCommandInt)Parameters[ID_QUANTITY]).IsValueDefault)
					return false;

				if (!((SerialCommandList)Parameters[ID_UNITS]).IsValueDefault)
					return false;

				if (!((SerialCommandDouble)Parameters[ID_TARE]).IsValueDefault)
					return false;

				if (!((SerialCommandDouble)Parameters[ID_UNITWEIGHT]).IsValueDefault)
					return false;

				return true;
			}
		}
  }
}
