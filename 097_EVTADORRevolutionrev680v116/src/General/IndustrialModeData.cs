/*
 * Holds the industrial regulatory mode settings, whose parameter table the base constructor fills
 * from the IndustrialMode dataset. Sending goes through only when the indicator's REGULAT setting
 * has the machine value INDUST; otherwise it is skipped and reported as a success. Printing writes
 * one section of labelled values, read through the indexer.
 */
using System;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev680.v116.Base;
using EVTADOR.Revolution.rev680.v116.Indicator;
using EVTADOR.Revolution.rev680.v116.Indicator.IO;
using EVTADOR.Revolution.rev680.v116.Indicator.QuickTare;
using EVTADOR.Revolution.rev680.v116.Indicator.Stabilizer;
using EVTADOR.Revolution.rev680.v116.Indicator.Accumulator;
using EVTADOR.Revolution.rev680.v116.Indicator.POP;
using EVTADOR.Revolution.rev680.v116.Indicator.Pcs;
using EVTADOR.Revolution.rev680.v116.Printer;
using EVTADOR.Revolution.rev680.v116.Printer.Shared;
using EVTADOR.Revolution.rev680.v116.Printer.Ticket;
using EVTADOR.Revolution.rev680.v116.Printer.Validation;
using EVTADOR.Revolution.rev680.v116.General;

namespace EVTADOR.Revolution.rev680.v116.General
{
	public class IndustrialModeData : IndicatorChildBase, IChildPrint
	{
		#region Private fields
		/// <summary>
		/// Selects the IndustrialMode dataset whose EDPCommand children become this object's
		/// parameters.
		/// </summary>
		private const string XPATH = "//Revolution/Indicator/Dataset[@type='IndustrialMode']";
		#endregion

        #region Public fields

        /// <summary>
        /// Keys into the parameter table; each must equal the name attribute of an EDPCommand in
        /// the IndustrialMode dataset.
        /// </summary>
        public const string AGENCY = "AUDAGNCY";
        public const string ZTARE = "REG.ZTARE";
        public const string KTARE = "REG.KTARE";
        public const string MTARE = "REG.MTARE";
        public const string NTARE = "REG.NTARE";
        public const string CTARE = "REG.CTARE";
        public const string NEGTOTAL = "REG.NEGTOTAL";
        public const string PRTMOT = "REG.PRTMOT";
        public const string PRINTPT = "REG.PRINTPT";
        public const string MOTWGH = "REG.MOTWGH";
        public const string REGBASE = "REG.OVRBASE";
        public const string RTARE = "REG.RTARE";
        public const string RKTARE = "REG.RKTARE";
        public const string AZTNET = "REG.AZTNET";
        public const string MANUALCLEARTARE = "REG.MANUALCLEARTARE";
        public const string TAREINMOTION = "REG.TAREINMOTION";
        public const string ZEROINMOTION = "REG.ZEROINMOTION";
        public const string UNDERLOAD = "REG.UNDERLOAD";

        #endregion

        #region Constructors
        /// <summary>
        /// 50 is the initial table capacity; this class adds no children.
        /// </summary>
        public IndustrialModeData(XmlDocument xmlDoc, Indicator indicator)
			: base(xmlDoc, XPATH, indicator, 50)
		{
		}
		#endregion

        #region Implemented Members
        protected override bool SendToIndicatorImpl(IIndicatorComm IndicatorComm, Func<string, bool> callbackFunc)
		{
			// Uses the same key as GeneralData.REGULATORY_MODE and compares ignoring case, so
			// "indust" also matches. On a mismatch nothing is sent and true is returned, so the
			// parent's send carries on. The cast throws if that entry is not a SerialCommandList.
			return String.Compare(((SerialCommandList)Indicator.GeneralFeatures["REGULAT"]).MachineValue, "INDUST", true) == 0 ?
				base.SendToIndicatorImpl(IndicatorComm, callbackFunc) : true;
		}
		#endregion
	
		#region IChildPrint Members
		/// <summary>
		/// Each value is the command's text from string concatenation; a key missing from the table
		/// makes the indexer throw KeyNotFoundException.
		/// </summary>
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			//Industrial Regulatory Mode data
			StringBuilder sb = new StringBuilder(MaxPrintLength);
			
			sb.Append(pc.SectionToken + "Industrial Regulatory Mode Settings\r\n");

			sb.Append("Agency:" + ": " + this[AGENCY] + "\r\n" );
			sb.Append("Remove Tare on Zero" + ": " + this[ZTARE] + "\r\n");
			sb.Append("Always Allow Keyed Tare" + ": " + this[KTARE] + "\r\n");
			sb.Append("Multiple Tare Action" + ": " + this[MTARE] + "\r\n");
			sb.Append("Allow Negative Tare" + ": " + this[NTARE] + "\r\n");
			sb.Append("Clear Tare from Keypad" + ": " + this[CTARE] + "\r\n");
            sb.Append("Allow total scale to display negative value" + ": " + this[NEGTOTAL] + "\r\n");
			sb.Append("Allow Print in Motion" + ": " + this[PRTMOT] + "\r\n");
			sb.Append("Add PT to Keyed Tare Printout" + ": " + this[PRINTPT] + "\r\n");
			sb.Append("Zero Base" + ": " + this[REGBASE] + "\r\n");
			sb.Append("Auto-Zero Tracking on Net Zero" + ": " + this[AZTNET] + "\r\n");
			sb.Append("Allow Manual Tare Clear" + ": " + this[MANUALCLEARTARE] + "\r\n");
			sb.Append("Allow Tare in Motion" + ": " + this[TAREINMOTION] + "\r\n");
			sb.Append("Allow Zero in Motion" + ": " + this[ZEROINMOTION] + "\r\n");
			sb.Append("Underload (In Divisions)" + ": " + this[UNDERLOAD] + "\r\n");
			sb.Append("Round the Pushbutton Tare" + ": " + this[RTARE] + "\r\n");
            sb.Append("Round the Keyed Tare" + ": " + this[RKTARE] + "\r\n");

            sb.Append("Allow Weighment in Motion" + ": " + this[MOTWGH] + "\r\n");

			sb.Append("\r\n");

			return sb.ToString();
		}
		#endregion
	}
}
