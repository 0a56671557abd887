using System;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev680.v1.Base;

namespace EVTADOR.Revolution.rev680.v1.General
{
   /// <summary>
   /// Dataset of industrial regulatory options. The device only receives them when the general
   /// regulatory mode is industrial.
   /// </summary>
   public class IndustrialModeData : IndicatorChildBase, IChildPrint
   {
      public const string
         AGENCY = @"AUDAGNCY",      // Audit Agency
         SNAPSHOT = @"REG.SNPSHOT",   // Snapshot
         HTARE = @"REG.HTARE",      // Enable Pushbutton Tare
         ZTARE = @"REG.ZTARE",      // Remove Tare on Zero
         KTARE = @"REG.KTARE",      // Always Enable Keyed Tare
         MTARE = @"REG.MTARE",      // Multiple Tare
         NTARE = @"REG.NTARE",      // Negative Tare
         CTARE = @"REG.CTARE",      // Clear Tare from Keypad
         NEGTOTAL = @"REG.NEGTOTAL",   // Negate Total Weight Value Sign
         PRTMOT = @"REG.PRTMOT",     // Print in Motion
         PRINTPT = @"REG.PRINTPT",    // Print Pt to Keyed Tare Value
         PRTHLD = @"REG.PRTHLD",     // Print on Hold
         HLDWGH = @"REG.HLDWGH",     // Hold unstable Weight
         MOTWGH = @"REG.MOTWGH",     // Display Weight in Motion
         REGBASE = @"REG.OVRBASE",    // Zero Base
         RTARE = @"REG.RTARE",      // Round Pushbutton Tare
         RKTARE = @"REG.RKTARE",     // Round Keyed Tare
         AZTNET = @"REG.AZTNET",     // Auto Zero Tracking Net Target
         MANUALCLEARTARE = @"REG.MANUALCLEARTARE",
         TAREINMOTION = @"REG.TAREINMOTION",
         ZEROINMOTION = @"REG.ZEROINMOTION",
         UNDERLOAD = @"REG.UNDERLOAD";     // Underload
      private const string
         XPATH = @"//Revolution/Indicator/Dataset[@type='IndustrialMode']";

      /// <summary>
      /// The 50 is passed straight to the base constructor, just as GeneralData passes 35.
      /// </summary>
      public IndustrialModeData(XmlDocument xmlDoc, Indicator indicator) : base(xmlDoc, XPATH, indicator, 50)
      {
      }

      #region OVERRIDES

      /// <summary>
      /// Reads the mode from Indicator.GeneralFeatures and compares its machine value with
      /// "INDUST", ignoring case. For any other mode the comparison is nonzero, so the call returns
      /// true without sending anything. Only when the mode is "INDUST" does the base send run and
      /// decide the result. The cast to SerialCommandList throws if that parameter is of some other
      /// type.
      /// </summary>
      protected override bool SendToIndicatorImpl(IIndicatorComm IndicatorComm, Func<string, bool> callbackFunc)
      {
         // If not in industrial mode, return true without sending the industrial settings
         return 0 != String.Compare(((SerialCommandList)Indicator.GeneralFeatures[GeneralData.REGULATORY_MODE]).MachineValue, "INDUST", true) || base.SendToIndicatorImpl(IndicatorComm, callbackFunc);
      }
       
      #endregion


      #region IChild PRINT INTERFACE

      /// <summary>
      /// Only a subset of the options is printed; HTARE, NEGTOTAL, PRTHLD, the motion, underload
      /// and rounded keyed tare options are left out. This runs whatever the regulatory mode is.
      /// </summary>
      string IChildPrint.GetPrintData(IPrintController pc)
      {
         StringBuilder sb = new StringBuilder(MaxPrintLength);
         sb.Append(String.Format("{0}Industrial Regulatory Mode Settings\r\n", pc.SectionToken));
         // The "Agency:" label already ends in a colon, and ": " is added after it.
         sb.Append(string.Format("Agency:{0}{1}\r\n", ": ", this[AGENCY]));
         sb.Append(string.Format("Use Scale or Display Data{0}{1}\r\n", ": ", this[SNAPSHOT]));
         sb.Append(string.Format("Remove Tare on Zero{0}{1}\r\n", ": ", this[ZTARE]));
         sb.Append(string.Format("Always Allow Keyed Tare{0}{1}\r\n", ": ", this[KTARE]));
         sb.Append(string.Format("Multiple Tare Action{0}{1}\r\n", ": ", this[MTARE]));
         sb.Append(string.Format("Round Pushbutton Tare{0}{1}\r\n", ": ", this[RTARE]));
         sb.Append(string.Format("Allow Negative Tare{0}{1}\r\n", ": ", this[NTARE]));
         sb.Append(string.Format("Clear Tare from Keypad{0}{1}\r\n", ": ", this[CTARE]));
         sb.Append(string.Format("Allow Print in Motion{0}{1}\r\n", ": ", this[PRTMOT]));
         sb.Append(string.Format("Add PT to Keyed Tare Printout{0}{1}\r\n", ": ", this[PRINTPT]));
         sb.Append(string.Format("Zero Base{0}{1}\r\n", ": ", this[REGBASE]));
         // A blank line ends the section in the combined report.
         sb.Append("\r\n");
         return sb.ToString();
      }

      #endregion
   }
}
