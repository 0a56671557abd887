/*
 * Represents one numbered product ID record, whose settings are seven parameters keyed by the ID_*
 * constants. The record prints a short summary and reports whether all seven settings still hold
 * their default values.
 */
using System.Text;
using System.Xml;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.sz15700.Base;
using EVTADOR.Revolution.sz15700.TypeConverters.Generic;


namespace EVTADOR.Revolution.sz15700
{
	/// <summary>
	/// A single product ID record of the indicator.
	/// </summary>
	public class Id : IndicatorChildBase, IReloadDefaults, IChildPrint
	{		
		const string XPATH = "//Revolution/Indicator/Dataset[@type='Id']";	
		/// <summary>
		/// Keys into the inherited Parameters table. IsDefault casts each entry to a specific
		/// command type, so each key must hold a command of that type.
		/// </summary>
		public const string ID_UNITS = "ID.UNITS";
		public const string ID_UNDER = "ID.UNDER";
		public const string ID_OVER = "ID.OVER";
		public const string ID_TARGET = "ID.TARGET";
		public const string ID_TARE = "ID.TARE";
		public const string ID_DESC1 = "ID.DESC1";
		public const string ID_DESC2 = "ID.DESC2";

        /// <summary>
        /// The command suffix, such as "#1", tells the records apart. It also appears in the
        /// printed heading.
        /// </summary>
        public Id(XmlDocument xmlDoc, Indicator indicator, string commandSuffix)
            : base(xmlDoc, "//Revolution/Indicator/Dataset[@type='Id']", indicator, 50, commandSuffix)
		{
		}

		#region IChildPrint

		string IChildPrint.GetPrintData(IPrintController pc)
		{
			StringBuilder sb = new StringBuilder(MaxPrintLength);
            
			// Prints the section token, "Id" and the suffix, then only the units parameter,
			// followed by a blank line that separates records.
			sb.Append(pc.SectionToken + "Id " + CommandSuffix + "\r\n");			
			sb.Append("Units: " + Parameters[ID_UNITS].ToString() + "\r\n");
			sb.Append("\r\n");

			return sb.ToString();
		}

		#endregion

		#region IReloadDefaults

        public bool IsDefault
        {
            get
            {
                // Returns false at the first setting that differs from its default. The record
                // counts as default only when all seven checks pass.
                if (!((SerialCommandList)Parameters[ID_UNITS]).IsValueDefault) return false;
                if (!((SerialCommandDouble)Parameters[ID_UNDER]).IsValueDefault) return false;
                if (!((SerialCommandDouble)Parameters[ID_OVER]).IsValueDefault) return false;
                if (!((SerialCommandDouble)Parameters[ID_TARGET]).IsValueDefault) return false;
                if (!((SerialCommandDouble)Parameters[ID_TARE]).IsValueDefault) return false;
                if (!((SerialCommandString)Parameters[ID_DESC1]).IsValueDefault) return false;
                if (!((SerialCommandString)Parameters[ID_DESC2]).IsValueDefault) return false;

                return true;
            }
        }

		#endregion
	}
}
