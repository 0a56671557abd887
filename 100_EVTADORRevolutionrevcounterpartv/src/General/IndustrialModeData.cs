/*
 * Holds the industrial regulatory mode settings read from the IndustrialMode dataset, keyed by the
 * REG.* strings. Sending these settings to the indicator depends on the General dataset: they are
 * sent only when the indicator's regulatory mode machine value is INDUST; otherwise the step
 * reports success without sending. The printout does not check the mode, and GeneralData appends
 * it after the Features section through its Children loop.
 */
using System;
using System.Text;
using System.Xml;

using Lassalle.Flow;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.revcounterpart.v204.Base;

namespace EVTADOR.Revolution.revcounterpart.v204.General
{
	public class IndustrialModeData : IndicatorChildBase, IChildPrint
	{
		const string XPATH = "//Revolution/Indicator/Dataset[@type='IndustrialMode']";
		public const string PRINTPT		= "REG.PRINTPT";
		public const string PRTMOT		= "REG.PRTMOT";
		public const string CTARE		= "REG.CTARE";
		public const string NTARE		= "REG.NTARE";
		public const string MTARE		= "REG.MTARE";
		public const string KTARE		= "REG.KTARE";
		public const string ZTARE		= "REG.ZTARE";
		public const string SNAPSHOT	= "REG.SNPSHOT";
		public const string REGBASE		= "REG.BASE";
		public const string AGENCY		= "REG.AGENCY";

		public IndustrialModeData(XmlDocument xmlDoc, Indicator indicator) : base(xmlDoc, XPATH, indicator, 50)
		{

		}

		#region Protected Methods
		/// <summary>
		/// In any mode other than INDUST the method returns true, so the caller carries on as after
		/// a successful step; in INDUST mode it returns the base result. The GeneralFeatures entry
		/// must be a SerialCommandList or the cast throws. The comparison ignores case, so 'indust'
		/// also matches.
		/// </summary>
		protected override bool SendToIndicatorImpl(EVTADOR.Revolution.Interfaces.IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc)
		{
			bool bContinue = true;

			if (string.Compare(((SerialCommandList)Indicator.GeneralFeatures[GeneralData.REGULATORY_MODE]).MachineValue, "INDUST", true) == 0)
				bContinue = base.SendToIndicatorImpl(IndicatorComm, callbackFunc);

			return bContinue;
		}
		#endregion

		#region IChildPrint
		/// <summary>
		/// Values here come through this dataset's own indexer rather than Parameters, and the
		/// title follows pc.SectionToken just as the Features header does.
		/// </summary>
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			StringBuilder sb = new StringBuilder(MaxPrintLength);

			sb.Append(String.Format("{0}Industrial Regulatory Mode Settings\r\n", pc.SectionToken));
			sb.Append(String.Format("Use Scale or Display Data{0}{1}\r\n", (":" + " "), this[SNAPSHOT]));
			sb.Append(String.Format("Remove Tare on Zero{0}{1}\r\n", (":" + " "), this[ZTARE]));
			sb.Append(String.Format("Always Allow Keyed Tare{0}{1}\r\n", (":" + " "), this[KTARE])); 
			sb.Append(String.Format("Multiple Tare Action{0}{1}\r\n", (":" + " "), this[MTARE]));
			sb.Append(String.Format("Allow Negative Tare{0}{1}\r\n", (":" + " "), this[NTARE]));
			sb.Append(String.Format("Clear Tare from Keypad{0}{1}\r\n", (":" + " "), this[CTARE]));
			sb.Append(String.Format("Allow Print in Motion{0}{1}\r\n", (":" + " "), this[PRTMOT]));
			sb.Append(String.Format("Add PT to Keyed Tare Printout{0}{1}\r\n", (":" + " "), this[PRINTPT]));
			sb.Append(String.Format("Zero Base{0}{1}\r\n", (":" + " "), this[REGBASE]));
			sb.Append(String.Format("Regulatory Agency{0}{1}\r\n", (":" + " "), this[AGENCY]));
			// The trailing blank line keeps this section apart from whatever GeneralData appends
			// after it.
			sb.Append("\r\n");

			return sb.ToString();
		}
		#endregion
	}
}
