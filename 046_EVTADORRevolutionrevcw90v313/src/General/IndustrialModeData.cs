using System;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.revcw90.v313.Base;
using System.Windows.Forms;

namespace EVTADOR.Revolution.revcw90.v313.General
{
	/// <summary>
	/// Summary description for IndustrialModeData.
	/// </summary>
	public class IndustrialModeData : IndicatorChildBase, IChildPrint
	{
		#region Constructor
		/// <summary>
		/// Selects the IndustrialMode dataset node, which is separate from the General dataset.
		/// </summary>
		private const string XPATH = "//Revolution/Indicator/Dataset[@type='IndustrialMode']";
		/// <summary>
		/// Constructor 
		/// </summary>
		/// <param name="xmlDoc">The XmlDocument containing the config other fragment doc data.</param>
		/// <param name="indicator">The child's parent Indicator object.</param>
		public IndustrialModeData(XmlDocument xmlDoc, Indicator indicator)
			:base(xmlDoc, XPATH, indicator, 50)
		{
		}
		#endregion		

		public const string MOTWGH			= "REG.MOTWGH";		//Allow Weight In Motion
		public const string HLDWGH			= "REG.HLDWGH";		//Allow Weight in Display Hold
		public const string PRTHLD			= "REG.PRTHLD";		//Print In Display Hold
		public const string PRINTPT			= "REG.PRINTPT";	//Print Keyed Tare w/ PT (FCC mode fixed at OFF)
		public const string PRTMOT			= "REG.PRTMOT";		//Allow Motion Print
		public const string CTARE			= "REG.CTARE";		//Clear Tare From Keypad (CLEAR)
		public const string NTARE			= "REG.NTARE";		//Allow Negative Tare
		public const string MTARE			= "REG.MTARE";		//Multiple Tare Action
		public const string KTARE			= "REG.KTARE";		//Always Allow Keyed Tare (FCC mode fixed at ON)
		public const string ZTARE			= "REG.ZTARE";		//Remove Tare on Zero
		public const string HTARE			= "REG.HTARE";		//Allow Tare in Display Hold
		public const string SNAPSHOT		= "REG.SNPSHOT";	//Use Scale or Use Display Data
		public const string REGBASE			= "REG.BASE";		//Zero Base
		public const string RTARE			= "REG.RTARE";		//Push Button Tare Rounding

		/// <summary>
		/// This only sends when the general regulatory mode's machine value equals "INDUST",
		/// compared ignoring case. In any other mode it returns true without sending, so the caller
		/// sees success. When the mode is INDUST, the result is whatever the base send returns. The
		/// cast throws InvalidCastException if that parameter is not a SerialCommandList.
		/// </summary>
		protected override bool SendToIndicatorImpl(IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc)
		{
			return string.Compare(((SerialCommandList)Indicator.GeneralFeatures[GeneralData.REGULATORY_MODE]).MachineValue, "INDUST", true) != 0 ||  base.SendToIndicatorImpl (IndicatorComm, callbackFunc);
		}

		#region IChildPrint interface method
		/// <summary>
		/// Each line uses the form "label: value", with the value taken from this dataset's
		/// indexer.
		/// </summary>
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			StringBuilder sb = new StringBuilder(IndicatorChildBase.MaxPrintLength);

			sb.Append(string.Format("{0}Industrial Regulatory Mode Settings\r\n", pc.SectionToken));
			sb.Append(string.Format("Use Scale or Display Data{0}{1}\r\n",": ", this[SNAPSHOT]));
			sb.Append(string.Format("Allow Tare in Display Hold{0}{1}\r\n",": ", this[HTARE]));
			sb.Append(string.Format("Remove Tare on Zero{0}{1}\r\n",": ", this[ZTARE]));
			sb.Append(string.Format("Always Allow Keyed Tare{0}{1}\r\n",": ", this[KTARE]));
			sb.Append(string.Format("Multiple Tare Action{0}{1}\r\n",": ", this[MTARE]));
			sb.Append(string.Format("Allow Negative Tare{0}{1}\r\n",": ", this[NTARE]));			
			sb.Append(string.Format("Clear Tare from Keypad{0}{1}\r\n",": ", this[CTARE]));			
			sb.Append(string.Format("Allow Print in Motion{0}{1}\r\n",": ", this[PRTMOT]));			
			sb.Append(string.Format("Add PT to Keyed Tare Printout{0}{1}\r\n",": ", this[PRINTPT]));			
			sb.Append(string.Format("Print during Display Hold{0}{1}\r\n",": ", this[PRTHLD]));			
			sb.Append(string.Format("Allow Weight during Display Hold{0}{1}\r\n",": ", this[HLDWGH]));			
			sb.Append(string.Format("Allow Weighment in Motion{0}{1}\r\n",": ", this[MOTWGH]));	
			sb.Append(string.Format("Zero Base{0}{1}\r\n",": ", this[REGBASE]));
			// This key is used as a string literal and has no named constant, so renaming it on
			// the device side means changing this line as well.
			sb.Append(string.Format("Negative Total{0}{1}\r\n",": ", this["REG.NEGTOTAL"]));

            sb.Append(string.Format("Push Button Tare Rounding{0}{1}\r\n", ": ", this[RTARE]));
			// The trailing blank line separates this block from whatever section the parent
			// appends next.
			sb.Append("\r\n");

			return sb.ToString();
		}
		#endregion
	}
}
