/*
 * Holds the settings of one serial communication port that belongs to an indicator, identified by
 * a command suffix, and renders those settings as printable text. The command-name constants are
 * the keys used to read values from the inherited Parameters table. The XPath constant selects the
 * CommPort dataset of the setup document, which is passed to the base class. CommPortCollection
 * creates one instance per port suffix.
 */
#region Using Directives

using System;
using System.Xml;
using System.Text;

using EVTADOR.Revolution.revcw90.v313.Base;

#endregion Using Directives

namespace EVTADOR.Revolution.revcw90.v313.Communications
{
  [Serializable]
  public class CommPort : IndicatorChildBase, EVTADOR.Revolution.Interfaces.IChildPrint
  {
    #region Members

    /// <summary>
    /// Command names that also serve as keys into Parameters, so a setting is read by its command
    /// name.
    /// </summary>
    public const string BAUD_RATE_COMMAND = "EDP.BAUD";
    public const string DATA_BITS_COMMAND = "EDP.BITS";
    public const string STOP_BITS_COMMAND = "EDP.STOPBITS";
    public const string TERMINATION_COMMAND = "EDP.TERMIN";
    public const string ECHO_COMMAND = "EDP.ECHO";
    public const string EOL_DELAY_COMMAND = "EDP.EOLDLY";
    public const string TRIGGER_COMMAND = "EDP.TRIGGER";
    public const string PRINT_MESSAGE = "EDP.PRNMSG";
    public const string TRIGGER_ACTION_COMMAND = "EDP.TRIGACT";

    private const string XPATH = "//Revolution/Indicator/Dataset[@type='CommPort']";

    #endregion Members

    #region Constructors

    // for construction from Indicator setup file
    public CommPort(XmlDocument xmlDoc, Indicator indicator, string commandSuffix)
      : base(xmlDoc, XPATH, indicator, 20, commandSuffix)
    {
    }

    /// <summary>
    /// Passes an existing CommPort to the base class together with the same XPath, indicator and
    /// suffix, in place of the numeric argument that the setup-file constructor uses.
    /// </summary>
    public CommPort(XmlDocument xmlDoc, Indicator indicator, string commandSuffix, CommPort commPort)
      : base(xmlDoc, XPATH, commPort, indicator, commandSuffix)
    {
    }

    #endregion Constructors

    #region IChildPrint Members

    // Get the readout information
    string EVTADOR.Revolution.Interfaces.IChildPrint.GetPrintData(EVTADOR.Revolution.Interfaces.IPrintController pc)
    {
      StringBuilder builder = new StringBuilder(MaxPrintLength);

      // The output starts with the section token and a heading that names the suffix, e.g. "Comm
      // Port #1". Then comes one "Label: value" line per setting, each ended with CRLF, and a
      // final blank line that separates this port from the next one in the collection's readout.
      builder.Append(pc.SectionToken + "Comm Port " + this.CommandSuffix + "\r\n");
      builder.Append("Baud Rate: " + Parameters[BAUD_RATE_COMMAND].ToString() + "\r\n");
      builder.Append("Data Bits: " + Parameters[DATA_BITS_COMMAND].ToString() + "\r\n");
      builder.Append("Stop Bits: " + Parameters[STOP_BITS_COMMAND].ToString() + "\r\n");
      builder.Append("Termination: " + Parameters[TERMINATION_COMMAND].ToString() + "\r\n");
      builder.Append("Echo: " + Parameters[ECHO_COMMAND].ToString() + "\r\n");
      builder.Append("End of Line Delay: " + Parameters[EOL_DELAY_COMMAND].ToString() + "\r\n");
      builder.Append("Trigger: " + Parameters[TRIGGER_COMMAND].ToString() + "\r\n");
      builder.Append("Print Message: " + Parameters[PRINT_MESSAGE].ToString() + "\r\n");
      builder.Append("\r\n");

      return builder.ToString();
    }
    #endregion
  }
}
