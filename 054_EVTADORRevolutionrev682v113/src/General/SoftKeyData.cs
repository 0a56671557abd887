using System;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev682.v113.Base;

namespace EVTADOR.Revolution.rev682.v113.General
{
	/// <summary>Soft key data set with specified commandsuffix value</summary>
	/// <seealso cref="EVTADOR.Revolution.rev682.v113.Base.IndicatorChildBase" />
	/// <seealso cref="EVTADOR.Revolution.Interfaces.IChildPrint" />
	public class SoftKeyData : IndicatorChildBase, IChildPrint
	{
		/// <summary>
		/// Selects every dataset of type SOFTKEY under any Revolution/Indicator path; the base
		/// class receives this query together with the fixed value 10.
		/// </summary>
		private const string XPATH = "//Revolution/Indicator/Dataset[@type='SOFTKEY']";
		/// <summary>Attribute to get commands</summary>
		public const string SOFTKEY_COMMAND = "SOFTKEY.FUNCTION";

		/// <summary>Initializes a new instance of the <see cref="SoftKeyData"/> class.</summary>
		/// <param name="xmlDoc">xml document</param>
		/// <param name="indicator">associated indicator</param>
		/// <param name="commandSuffix">command suffix to use</param>
		public SoftKeyData(XmlDocument xmlDoc, Indicator indicator, string commandSuffix)
			: base(xmlDoc, XPATH, indicator, 10, commandSuffix)
		{
		}

        /// <summary> Get Print Data </summary>
        /// <param name="pc"> printer controller </param>
        /// <returns> returns print data </returns>
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			StringBuilder sb = new StringBuilder(MaxPrintLength);

            // The section header carries the command suffix, so each soft key instance gets its
            // own heading.
            sb.Append(pc.SectionToken + "SoftKey " + CommandSuffix + "\r\n");
			
			// Prints whatever value the SOFTKEY.FUNCTION parameter holds, so the shown function is
			// only as correct as the configuration document.
			sb.Append(String.Format("Function{0}{1}\r\n", ": ", this.Parameters[SOFTKEY_COMMAND]));

			// A blank line ends the section before the next one begins.
			sb.Append("\r\n");
			return sb.ToString();
		}
	}
}
