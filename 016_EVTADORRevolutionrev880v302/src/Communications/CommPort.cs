// From 081_EVTADORRevolutionrev882dv1/src/Communications/CommPort.cs, namespace renamed to rev880.v302: the v3.02 CommPortCollection and StreamControl use it and no rev880 part holds it.
using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;

using EVTADOR.Revolution.rev880.v302.Base;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev880.v302.Communications
{
  [Serializable]
  public class CommPort : IndicatorChildBase, IChildPrint
  {
    public const string BAUD_RATE_COMMAND = "EDP.BAUD";
    public const string DATA_BITS_COMMAND = "EDP.BITS";
    public const string ECHO_COMMAND      = "EDP.ECHO";
    public const string EOL_DELAY_COMMAND = "EDP.EOLDLY";
    public const string STOP_BITS_COMMAND = "EDP.STOPBITS";
    public const string TERMINATION_COMMAND = "EDP.TERMIN";
    public const string TRIGGER_COMMAND     = "EDP.TRIGGER";

    /// <summary>
    /// Selects the CommPort dataset in the configuration document. It is passed both to the base
    /// constructor and to the trigger parameter built in LoadXMLParameters, so both read the same
    /// node.
    /// </summary>
    private const string XPATH = "//Revolution/Indicator/Dataset[@type='CommPort']";

    public const string TYPE_COMMAND            = "EDP.TYPE";
    public const string ADDRESS_COMMAND         = "EDP.ADDRESS";
    public const string PRINT_MESSAGE_COMMAND   = "EDP.PRNMSG";
    public const string RESPONSE_COMMAND        = "EDP.RESPONSE";
    public const string SFMT_COMMAND            = "EDP.SFMT";

    #region Public Methods

    #region Constructors

    /// <summary>
    /// Builds a port from the configuration document and hands an existing CommPort to the base
    /// constructor along with the XPath.
    /// </summary>
    public CommPort(XmlDocument xmlDoc, Indicator indicator, string commandSuffix, CommPort commPort) : base(xmlDoc, XPATH, commPort, indicator, commandSuffix)
    {
    }

    /// <summary>
    /// Builds a port with no existing CommPort to pass along. The literal 20 goes straight to the
    /// base constructor.
    /// </summary>
    public CommPort(XmlDocument xmlDoc, Indicator indicator, string commandSuffix) : base(xmlDoc, XPATH, indicator, 20, commandSuffix)
    {
    }

    #endregion

    /// <summary>
    /// Builds a plain-text block for printing: a heading chosen by suffix, then one "Label: value"
    /// line per parameter in a fixed order, ending with a blank line.
    /// </summary>
    string IChildPrint.GetPrintData(IPrintController pc)
    {
      // MaxPrintLength only sets the starting capacity, and the builder grows past it if the text
      // is longer.
      System.Text.StringBuilder strXml = new System.Text.StringBuilder(MaxPrintLength);

      // For example, suffix "#1" gives the heading SectionToken + "COM (Port#1)", "#2" gives
      // "USBCOM (Port#2)", and any other suffix falls through to "Comm Port " + suffix.
      if (CommandSuffix == "#1")
        strXml.Append(string.Format("{0}COM (Port{1})\r\n", pc.SectionToken, CommandSuffix));
      else if (CommandSuffix == "#2")
        strXml.Append(string.Format("{0}USBCOM (Port{1})\r\n", pc.SectionToken, CommandSuffix));
      else
        strXml.Append(string.Format("{0}Comm Port {1}\r\n", pc.SectionToken, CommandSuffix));

      // Each lookup needs its key to be present in Parameters, so every command printed here must
      // have been loaded.
      strXml.Append("Type: " + Parameters[TYPE_COMMAND].ToString() + "\r\n");
      strXml.Append("RS-485 Address: " + Parameters[ADDRESS_COMMAND].ToString() + "\r\n");
      strXml.Append("Baud Rate: " + Parameters[BAUD_RATE_COMMAND].ToString() + "\r\n");
      strXml.Append("Data Bits: " + Parameters[DATA_BITS_COMMAND].ToString() + "\r\n");
      strXml.Append("Stop Bits: " + Parameters[STOP_BITS_COMMAND].ToString() + "\r\n");
      strXml.Append("Termination: " + Parameters[TERMINATION_COMMAND].ToString() + "\r\n");
      strXml.Append("Echo: " + Parameters[ECHO_COMMAND].ToString() + "\r\n");
      strXml.Append("Response: " + Parameters[RESPONSE_COMMAND].ToString() + "\r\n");
      strXml.Append("End of Line Delay: " + Parameters[EOL_DELAY_COMMAND].ToString() + "\r\n");
      strXml.Append("Trigger: " + Parameters[TRIGGER_COMMAND].ToString() + "\r\n");
      strXml.Append("Print Message: " + Parameters[PRINT_MESSAGE_COMMAND].ToString() + "\r\n");
      strXml.Append("Stream Format: " + Parameters[SFMT_COMMAND].ToString() + "\r\n");
      strXml.Append("\r\n");

      return strXml.ToString();
    }

    /// <summary>
    /// Runs the base load first, then swaps in a three-choice trigger list for port "#2" only.
    /// Other ports keep whatever trigger parameter the base load produced.
    /// </summary>
    protected override void LoadXMLParameters()
    {
      base.LoadXMLParameters();
      TextList TriggerList = null;
      if (CommandSuffix == "#2")
      {
        // Each string holds three comma-separated entries in the same order.
        TriggerList = new TextList("Command,Legal Stream,Industrial Stream", "COMAND,STRLFT,STRIND");
        // Removing any earlier trigger entry keeps the Add below from meeting a key that is
        // already present.
        if (Parameters.ContainsKey(TRIGGER_COMMAND))
          Parameters.Remove(TRIGGER_COMMAND);

        // Built over the same ConfigDoc and XPATH as the port, so the replacement reads the same
        // dataset as the other parameters.
        SerialCommandList triggerParameter = new SerialCommandList(TRIGGER_COMMAND, CommandSuffix, TriggerList, ConfigDoc, XPATH, Indicator);
        Parameters.Add(TRIGGER_COMMAND, triggerParameter);
      }
    }
    #endregion
  }
}
