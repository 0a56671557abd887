using System.Text;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev882is.v2.Base;

namespace EVTADOR.Revolution.rev882is.v2.General
{
  /// <summary>
  /// Class to define certification settings for an indicator.
  /// </summary>
  public class IndustrialModeData : IndicatorChildBase, IChildPrint
  {
    public const string AGENCY = "REG.AGENCY";
    public const string CTARE = "REG.CTARE";
    public const string KTARE = "REG.KTARE";
    public const string MTARE = "REG.MTARE";
    public const string NTARE = "REG.NTARE";
    public const string RTARE = "REG.RTARE";
    public const string PRINTPT = "REG.PRINTPT";
    public const string PRTMOT = "REG.PRTMOT";
    public const string REGBASE = "REG.BASE";
    public const string SNAPSHOT = "REG.SNPSHOT";
    public const string ZTARE = "REG.ZTARE";

    private const string XPATH = "//Revolution/Indicator/Dataset[@type='IndustrialMode']";

    public IndustrialModeData(XmlDocument xmlDoc, Indicator indicator) :
      base(xmlDoc, XPATH, indicator, 50)
    {
    }

    /// <summary>
    /// Sends these settings only when the general Regulatory Mode is industrial; otherwise it
    /// returns success without sending anything, so callers see no failure.
    /// </summary>
    protected override bool SendToIndicatorImpl(IIndicatorComm IndicatorComm, System.Func<string, bool> callbackFunc)
    {
      // The cast throws if the regulatory mode parameter is not a SerialCommandList.
      var regulatoryModeSc = (SerialCommandList)Indicator.GeneralFeatures[GeneralData.REGULATORY_MODE];

      // The compare ignores case, so "indust" also matches; any other machine value, including
      // null, skips the send.
      if (string.Compare(regulatoryModeSc.MachineValue, "INDUST", true) != 0)
        return true;

      return base.SendToIndicatorImpl(IndicatorComm, callbackFunc);
    }

    string IChildPrint.GetPrintData(IPrintController pc)
    {
      // Build the print string
      var buff = new StringBuilder(MaxPrintLength);

      // Create a header 
      buff.Append(pc.SectionToken + "Industrial Regulatory Mode Settings\r\n");

      // Agency
      buff.Append(string.Format("Agency{0}{1}\r\n", ": ", this[AGENCY]));

      // Use Scale or Display Data
      buff.Append(string.Format("Use Scale or Display Data{0}{1}\r\n", ": ", this[SNAPSHOT]));

      // Remove Tare on Zero
      buff.Append(string.Format("Remove Tare on Zero{0}{1}\r\n", ": ", this[ZTARE]));

      // Alway Allow Keyed Tare
      buff.Append(string.Format("Always Allow Keyed Tare{0}{1}\r\n", ": ", this[KTARE]));

      // Multiple Tare Action
      buff.Append(string.Format("Multiple Tare Action{0}{1}\r\n", ": ", this[MTARE]));

      // Allow Negative Tare
      buff.Append(string.Format("Allow Negative Tare{0}{1}\r\n", ": ", this[NTARE]));

      // Clear Tare from Keypad
      buff.Append(string.Format("Clear Tare from Keypad{0}{1}\r\n", ": ", this[CTARE]));

      // Allow Print in Motion
      buff.Append(string.Format("Allow Print in Motion{0}{1}\r\n", ": ", this[PRTMOT]));

      // Add PT to Keyed tare printout
      buff.Append(string.Format("Add PT to Keyed Tare Printout{0}{1}\r\n", ": ", this[PRINTPT]));

      // Zero Base
      buff.Append(string.Format("Zero Base{0}{1}\r\n", ": ", this[REGBASE]));

      // Round the Pushbutton Tare
      buff.Append(string.Format("Round the Pushbutton Tare{0}{1}\r\n", ": ", this[RTARE]));

      // A trailing blank line separates this section from whatever follows in the report.
      buff.Append("\r\n");

      return buff.ToString();
    }
  }
}
