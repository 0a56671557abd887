/*
 * Models one ID register of an indicator, whose eight parameters are read from the ID dataset in
 * the XML document. The constructor passes the document, XPath, parent indicator and command
 * suffix to the base class, which holds the Parameters collection keyed by the CW.ID names.
 * IsDefault and GetPrintData both read that collection, the first to test for defaults and the
 * second to build a printable text block.
 */
using System.Xml;
using System.Xml.XPath;
using System.Text;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev682.v114.Base;

namespace EVTADOR.Revolution.rev682.v114.IDs
{
	/// <summary>
	/// This class handles the ID parameters.
	/// </summary>
	public class Id : IndicatorChildBase, IReloadDefaults, IChildPrint
	{
		/// <summary>
		/// Keys into Parameters, shared by IsDefault and GetPrintData.
		/// </summary>
		public const string CW_ID_UNITS		= "CW.ID.UNITS";
		public const string CW_ID_UNDER		= "CW.ID.UNDER";
		public const string CW_ID_OVER		= "CW.ID.OVER";
		public const string CW_ID_TARGET	= "CW.ID.TARGET";
		public const string CW_ID_TARE		= "CW.ID.TARE";
		public const string CW_ID_DESC1		= "CW.ID.DESC1";
		public const string CW_ID_DESC2		= "CW.ID.DESC2";
		public const string CW_ID_PRODID	= "CW.ID.PRODID";

		/// <summary>
		/// Given to the base constructor so the parameters are located under the ID dataset.
		/// </summary>
		private const string XPATH		= "//Revolution/Indicator/Dataset[@type='ID']";


		/// <summary>
		/// The primary constructor. 
		/// </summary>
		/// <param name="xmlDoc">The XmlDocument where this data is located.</param>
		/// <param name="indicator">The parent indicator.</param>
		/// <param name="commandSuffix">The command suffix associated with this ID.</param>
		public Id(XmlDocument xmlDoc, Indicator indicator, string commandSuffix) : base(xmlDoc,
			XPATH, indicator, 50, commandSuffix)
		{
		}


		/// <summary>
		/// True only when all eight parameters hold default values. Each lookup is cast to a
		/// concrete command type, so a parameter of another type throws InvalidCastException.
		/// </summary>
		public bool IsDefault
		{
			get
			{
				// Return false on the first non-default value.
				if(!((SerialCommandList)this.Parameters[CW_ID_UNITS]).IsValueDefault) return false;
				if(!((SerialCommandDouble)this.Parameters[CW_ID_UNDER]).IsValueDefault) return false;
				if(!((SerialCommandDouble)this.Parameters[CW_ID_OVER]).IsValueDefault) return false;
				if(!((SerialCommandDouble)this.Parameters[CW_ID_TARGET]).IsValueDefault) return false;
				if(!((SerialCommandDouble)this.Parameters[CW_ID_TARE]).IsValueDefault) return false;
				if(!((SerialCommandString)this.Parameters[CW_ID_DESC1]).IsValueDefault) return false;
				if(!((SerialCommandString)this.Parameters[CW_ID_DESC2]).IsValueDefault) return false;
				if(!((SerialCommandString)this.Parameters[CW_ID_PRODID]).IsValueDefault) return false;

				return true;
			}
		}


		#region IChildPrint Members
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			// Capacity is only an initial size, and the builder grows past MaxPrintLength if
			// needed.
			StringBuilder sb = new StringBuilder(MaxPrintLength);

			sb.Append(pc.SectionToken + "Register " + this.CommandSuffix + "\r\n");
			// The order of these appends, not the order of the constants, sets the order of the
			// printed lines.
			sb.Append(string.Format("Product ID{0}{1}\r\n", ": ", this.Parameters[CW_ID_PRODID]));
			sb.Append(string.Format("Under{0}{1}\r\n", ": ", this.Parameters[CW_ID_UNDER]));
			sb.Append(string.Format("Over{0}{1}\r\n", ": ", this.Parameters[CW_ID_OVER]));
			sb.Append(string.Format("Target{0}{1}\r\n", ": ", this.Parameters[CW_ID_TARGET]));
			sb.Append(string.Format("Tare{0}{1}\r\n", ": ", this.Parameters[CW_ID_TARE]));
			sb.Append(string.Format("Units{0}{1}\r\n", ": ", this.Parameters[CW_ID_UNITS]));
			sb.Append(string.Format("Description 1{0}{1}\r\n", ": ", this.Parameters[CW_ID_DESC1]));
			sb.Append(string.Format("Description 2{0}{1}\r\n", ": ", this.Parameters[CW_ID_DESC2]));
			// A blank line ends this register's block.
			sb.Append("\r\n");

			return sb.ToString();
		}

		#endregion
	}
}
