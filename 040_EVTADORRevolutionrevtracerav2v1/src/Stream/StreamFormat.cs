/*
 * Represents one stream's settings, read from the Stream dataset of the indicator XML and told
 * apart by its command suffix. It prints its single STRM.FORMAT parameter under a section header.
 */
#region Using Directives

using System.Text;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.revtracerav2.v1.Base;
using EVTADOR.Revolution.revtracerav2.v1.Communications;

#endregion

namespace EVTADOR.Revolution.revtracerav2.v1.Stream
{
	public sealed class StreamFormat : IndicatorChildBase, IChildPrint
	{
		#region constants

		public const string STRM_FORMAT = "STRM.FORMAT";
		private const string XPATH = "//Revolution/Indicator/Dataset[@type='Stream']";

		#endregion

		#region Constructors

		/// <summary>
		/// Passes the fixed Stream XPath to the base, and the second constructor takes a
		/// communication port in place of the number 20.
		/// </summary>
		public StreamFormat(XmlDocument xmlDoc, Indicator indicator, string commandSuffix)
			: base(xmlDoc, XPATH, indicator, 20, commandSuffix)
		{
		}

		public StreamFormat(XmlDocument xmlDoc, Indicator indicator, string commandSuffix, CommPort commPort)
			: base(xmlDoc, XPATH, commPort, indicator, commandSuffix)
		{
		}

		#endregion

		#region IChildPrint Members

		public string GetPrintData(IPrintController pc)
		{
			var sb = new StringBuilder(MaxPrintLength);
			// With suffix "#1" the header is the section token followed by "STREAM #1", and every
			// line ends in CRLF.
			sb.Append(pc.SectionToken + @"STREAM " + CommandSuffix + "\r\n");
			sb.Append(@"Stream Format: " + Parameters[STRM_FORMAT] + "\r\n");
			sb.Append("\r\n");

			return sb.ToString();
		}

		#endregion
	}
}
