/*
 * Represents one ID set, bound to the indicator dataset of type Id through its base class, with
 * the command suffix that tells this set apart from the others. It defines the parameter keys the
 * set uses, prints a short summary, and reports whether every parameter still holds its default
 * value.
 */
using System.Xml;
using InterfaceHandler;
using EVTADOR.Revolution.revcw90.Base;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.revcw90
{
	/// <summary>
	/// This class represents a single ID Set
	/// </summary>
	public class Id : IndicatorChildBase, IReloadDefaults, IChildPrint
	{
		private const string XPATH = "//Revolution/Indicator/Dataset[@type='Id']";

		/// <summary>
		/// Keys into the base class's Parameters table. IsDefault casts each one to a specific
		/// serial command type, so each key must map to a parameter of that type.
		/// </summary>
		public const string ID_UNITS =           "ID.UNITS";
		public const string ID_UNDER =           "ID.UNDER";
		public const string ID_OVER =            "ID.OVER";
		public const string ID_TARGET =          "ID.TARGET";
		public const string ID_TARE =            "ID.TARE";
		public const string ID_DESC1 =           "ID.DESC1";
		public const string ID_DESC2 =           "ID.DESC2";
		

		/// <summary>
		/// Passes the dataset XPath, a fixed 50 and the suffix (for example "#3" when built by
		/// IdCollection) on to IndicatorChildBase.
		/// </summary>
		public Id(XmlDocument xmlDoc, Indicator indicator, string commandSuffix )
			:base(xmlDoc, "//Revolution/Indicator/Dataset[@type='Id']", indicator, 50, commandSuffix)
		{
		}

		#region IChildPrint Members

		/// <summary>
		/// Prints only the header and the units value. For suffix "#3" the output is the section
		/// token followed by "Id #3", then "Units: " and the value, then a blank line.
		/// </summary>
		string EVTADOR.Revolution.Interfaces.IChildPrint.GetPrintData(EVTADOR.Revolution.Interfaces.IPrintController pc)
		{
			System.Text.StringBuilder result = new System.Text.StringBuilder( MaxPrintLength );

			result.Append( pc.SectionToken + "Id " + CommandSuffix + "\r\n" );
			result.Append( "Units: " + Parameters[Id.ID_UNITS].ToString() + "\r\n");

			result.Append("\r\n");

			return result.ToString();
		}

		#endregion

		#region IReloadDefaults Members

		/// <summary>
		/// Checks the seven parameters one by one and returns false at the first value that is not
		/// its default, so it is true only when all seven are at their defaults.
		/// </summary>
		public bool IsDefault
		{
			get
			{
				if(!((SerialCommandList)Parameters[Id.ID_UNITS]).IsValueDefault )
                {
					return false;
                }

				if(!((SerialCommandDouble)Parameters[Id.ID_UNDER]).IsValueDefault )
                {
					return false;
                }

				if(!((SerialCommandDouble)Parameters[Id.ID_OVER]).IsValueDefault )
                {
					return false;
                }

				if(!((SerialCommandDouble)Parameters[Id.ID_TARGET]).IsValueDefault )
                {
					return false;
                }

				if(!((SerialCommandDouble)Parameters[Id.ID_TARE]).IsValueDefault )
                {
					return false;
                }

				if(!((SerialCommandString)Parameters[Id.ID_DESC1]).IsValueDefault )
                {
					return false;
                }

				if(!((SerialCommandString)Parameters[Id.ID_DESC2]).IsValueDefault )
                {
					return false;
                }
									
				return true;
			}
		}

		#endregion
	}
}
