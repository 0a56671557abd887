// From 092_EVTADORRevolutionrev1280v310cyle/src/Communications/UsbPort.cs (cyleDex3's), namespace renamed, its settings and dataset named without cyleDex3's "IQ3." prefix and cyleDex3 node, as revqube3's own sections name theirs.
using System;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.revqube3.Base;

namespace EVTADOR.Revolution.revqube3.Communications
{
	/// <summary>
	/// Settings of the USB virtual communications port.
	/// </summary>
	public class UsbPort : IndicatorChildBase, IChildPrint
	{
		#region Fields

		private const string XPATH = "//Revolution/Indicator/Dataset[@type='USB']";

		/// <summary>
		/// Trigger command
		/// </summary>
		public const string USB_TRIGGER_COMMAND     = "USB.TRIGGER";

		/// <summary>
		/// Outgoing EOL termination command
		/// </summary>
		public const string USB_TERMINATION_COMMAND = "USB.LINETERM";

		public const string USB_ECHO_COMMAND        = "USB.ECHO";

		public const string USB_RESPONSE_COMMAND    = "USB.RESPONSE";

		/// <summary>
		/// The on-screen label gives this as 0–255 in steps of 0.1 s, for example 25 means 2.5 s.
		/// </summary>
		public const string USB_EOL_DELAY_COMMAND   = "USB.EOLDLY";

		#endregion		

        #region Constructors

		/// <summary>
		/// Binds to the USB Dataset node. The 5 passed to the base matches the five commands
		/// declared above.
		/// </summary>
		public UsbPort(XmlDocument xmlDoc, Indicator indicator) :
			base(xmlDoc, XPATH, indicator, 5)
		{
		}

		#endregion

		#region IChildPrint Members

		/// <summary>
		/// Pulls data string from the child indicator's control for inclusion in the 
		/// text view and the print capabilities
		/// </summary>
		/// <param name="pc">IPrintController</param>
		/// <returns>string</returns>
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			StringBuilder sb = new StringBuilder(MaxPrintLength);

			// add hash token + name
			sb.Append(pc.SectionToken + "USB\r\n");
			// The lines follow the order of the screen's fields. Each has the form "Label: value"
			// followed by CRLF, and a blank line ends the section.
			sb.Append(String.Format("Trigger{0}{1}\r\n", ": ", this.Parameters[UsbPort.USB_TRIGGER_COMMAND])); 
			sb.Append(String.Format("Termination{0}{1}\r\n", ": ", this.Parameters[UsbPort.USB_TERMINATION_COMMAND])); 
			sb.Append(String.Format("Echo{0}{1}\r\n", ": ", this.Parameters[UsbPort.USB_ECHO_COMMAND])); 
			sb.Append(String.Format("Response{0}{1}\r\n", ": ", this.Parameters[UsbPort.USB_RESPONSE_COMMAND])); 
			sb.Append(String.Format("End of Line Delay{0}{1}\r\n", ": ", this.Parameters[UsbPort.USB_EOL_DELAY_COMMAND])); 
			
			sb.Append("\r\n");
			return sb.ToString();
		}

		#endregion
	}
}
