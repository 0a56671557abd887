/*
 * Models one serial port's settings as a set of serial commands and groups the ports into one
 * shared collection. CommPort builds its parameters from the configuration XML. It then replaces
 * the input type and port type entries with port-specific dropdowns, and for ports past #4 the
 * data bits entry too. It checks aliases and sends its commands in a fixed order.
 * CommPortCollection starts with ports #1 to #4, adds or drops a pair of ports for each option
 * card slot in LoadChildren, and hands printing, loading, upload, download and dirty tracking on
 * to the ports it holds. Create and Dispose share one static instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using System.Text;
using EVTADOR.Revolution.rev1280.v308.Base;
using EVTADOR.Revolution.rev1280.v308.Hardware;
using EVTADOR.Revolution.rev1280.v308.Properties;

// ReSharper disable SpecifyACultureInStringConversionExplicitly

namespace EVTADOR.Revolution.rev1280.v308.Communications
{
  // Encapsulates Communication Port command set

  [Serializable]
  public sealed class CommPort : IndicatorChildBase, IChildPrint
  {

    private const string DUALCOMMCARD_ID = "1";

    /// <summary>
    /// XPath of the CommPort dataset in the configuration document; it goes to the base class and
    /// to each dropdown built in LoadXmlParameters.
    /// </summary>
    private const string XPATH = "//Revolution/Indicator/Dataset[@type='CommPort']";

    /// <summary>
    /// Words an alias may not equal. Every word is wrapped in '|' so Validate can search for
    /// "|alias|" and match whole words only, the outer bars covering the first and last entries.
    /// </summary>
    private const string KEYWORDS =
                         "|and|array|begin|builtin|constant|database|datetime|" +
                         "else|elsif|end|exit|for|function|handler|if|integer|is|" +
                         "loop|mod|not|of|or|program|real|record|return|" +
                         "step|string|then|to|type|var|while|";

    /// <summary>
    /// One leading letter or underscore, then up to seven word characters, so aliases are 1 to 8
    /// characters long; "Scale_1" passes, while "1Scale" and "Serial_Port" (11 characters) fail.
    /// </summary>
    private const string ALIAS_PATTERN = "^[a-zA-z_]\\w{0,7}$";

    // Supported Commands
    public const string BAUD_RATE_COMMAND = @"EDP.BAUD";
    public const string DATA_BITS_COMMAND = @"EDP.BITS";
    public const string STOP_BITS_COMMAND = @"EDP.STOPBITS";
    public const string TERMINATION_COMMAND = @"EDP.TERMIN";
    public const string ALIAS_COMMAND = @"EDP.ALIAS";
    public const string COMMAND_ECHO_COMMAND = @"EDP.ECHO";
    public const string COMMAND_RESPONSE_COMMAND = @"EDP.RESPONSE";
    public const string HANDSHAKE_COMMAND = @"EDP.HANDSHK";
    public const string INPUT_TYPE_COMMAND = @"EDP.INPUT";
    public const string EOL_DELAY_COMMAND = @"EDP.EOLDLY";
    public const string PORT_TYPE_COMMAND = @"EDP.TYPE";
    public const string DUPLEX_COMMAND = @"EDP.DUPLEX";
    public const string ADDRESS_COMMAND = @"EDP.ADDRESS";
    public const string CYLEDEX_UPDATE_COMMAND = @"CYLEDEX.UPDATE";

    /// <summary>
    /// Supports configuration of Serial Port
    /// </summary>
    /// <param name="xmlDoc">Indicator Configuration data</param>
    /// <param name="indicator">Indicator</param>
    /// <param name="commandSuffix">Serial Port suffix</param>
    public CommPort(XmlDocument xmlDoc, Indicator indicator, string commandSuffix)
      : base(xmlDoc, XPATH, indicator, 20, commandSuffix)
    {
    }

    /// <summary>
    /// Template Constructor supporting configuration of Serial Port
    /// </summary>
    /// <param name="xmlDoc">Indicator Configuration data</param>
    /// <param name="indicator">Indicator</param>
    /// <param name="commandSuffix">Serial Port suffix</param>
    /// <param name="commPort">Serial Port template</param>
    public CommPort(XmlDocument xmlDoc, Indicator indicator, string commandSuffix, CommPort commPort)
      : base(xmlDoc, XPATH, commPort, indicator, commandSuffix)
    {
    }

    // PRINTING

    string IChildPrint.GetPrintData(IPrintController pc)
    {
      StringBuilder sb = new StringBuilder(MaxPrintLength);

      // The header line takes the section token and the port suffix; each later line passes ": "
      // and one parameter into its resource format, so the resource text sets the layout.
      sb.AppendFormat(Resources.CommPort_GetPrintData_Comm_Port, pc.SectionToken, CommandSuffix, Environment.NewLine);
      sb.AppendFormat(Resources.CommPort_GetPrintData_Alias, ": ", Parameters[ALIAS_COMMAND], Environment.NewLine);
      sb.AppendFormat(Resources.CommPort_GetPrintData_Baud_Rate, ": ", Parameters[BAUD_RATE_COMMAND], Environment.NewLine);
      sb.AppendFormat(Resources.CommPort_GetPrintData_Data_Bits, ": ", Parameters[DATA_BITS_COMMAND], Environment.NewLine);
      sb.AppendFormat(Resources.CommPort_GetPrintData_Stop_Bits, ": ", Parameters[STOP_BITS_COMMAND], Environment.NewLine);
      sb.AppendFormat(Resources.CommPort_GetPrintData_Termination, ": ", Parameters[TERMINATION_COMMAND], Environment.NewLine);
      sb.AppendFormat(Resources.CommPort_GetPrintData_Echo, ": ", Parameters[COMMAND_ECHO_COMMAND], Environment.NewLine);
      sb.AppendFormat(Resources.CommPort_GetPrintData_Response, ": ", Parameters[COMMAND_RESPONSE_COMMAND], Environment.NewLine);
      sb.AppendFormat(Resources.CommPort_GetPrintData_Handshaking, ": ", Parameters[HANDSHAKE_COMMAND], Environment.NewLine);
      sb.AppendFormat(Resources.CommPort_GetPrintData_Input_Type, ": ", Parameters[INPUT_TYPE_COMMAND], Environment.NewLine);
      sb.AppendFormat(Resources.CommPort_GetPrintData_End_of_Line_Delay, ": ", Parameters[EOL_DELAY_COMMAND], Environment.NewLine);
      sb.AppendFormat(Resources.CommPort_GetPrintData_Port_Type, ": ", Parameters[PORT_TYPE_COMMAND], Environment.NewLine);
      sb.AppendFormat(Resources.CommPort_GetPrintData_Duplex, ": ", Parameters[DUPLEX_COMMAND], Environment.NewLine);
      sb.AppendFormat(Resources.CommPort_GetPrintData_Address, ": ", Parameters[ADDRESS_COMMAND], Environment.NewLine);
      sb.AppendFormat(Resources.CommPort_GetPrintData_Cyledex_Update, ": ", Parameters[CYLEDEX_UPDATE_COMMAND], Environment.NewLine);
      // A blank line ends each port's block, which keeps ports apart when the collection
      // concatenates them.
      sb.Append(Environment.NewLine);

      return sb.ToString();
    }

    //
    // INITIALIZE
    //
    protected override void LoadXmlParameters()
    {
      // The base load runs first because the alias check and the Remove calls below read and
      // replace entries in the Parameters it fills.
      base.LoadXmlParameters();

      // Default the Alias if blank
      if (Parameters[ALIAS_COMMAND].ToString().Length == 0)
      {
        // For example, suffix "#3" gives "Port3", which also satisfies ALIAS_PATTERN.
        string aliasDefault = string.Format("Port{0}", CommandSuffix.TrimStart('#'));
        this[ALIAS_COMMAND].Value = aliasDefault;
        // Resets the dirty state right after this automatic default, so the default written here
        // is not counted as an edit.
        MarkAsNotDirty();
      }

      TextList inputTypes;

      // Ports #3 and #4 offer only the program and command inputs. All other ports also offer
      // scale, cyleDex 2 and load cell inputs.
      if (CommandSuffix == "#3" || CommandSuffix == "#4")
      {
        // Both comma-separated strings list the same number of entries in the same order; "Command
        // Processor" is second in the first string and "CMD" second in the other.
        inputTypes = new TextList("Programmability,Command Processor", "PROGIN,CMD");
      }
      else
      {
        inputTypes = new TextList("Programmability,Command Processor,LFT Serial Scale,Industrial Serial Scale,cyleDex 2,Digital Load Cell", "PROGIN,CMD,SCALE,IND SC,CYLEDEX2,DIGITALLOADCELL");
      }

      // Drops any input type entry left by the base load so the port-specific list replaces it and
      // the Add below never meets an existing key.
      if (Parameters.ContainsKey(INPUT_TYPE_COMMAND))
      {
        Parameters.Remove(INPUT_TYPE_COMMAND);
      }

      // Load input type dropdown
      var inputTypeCommand = new SerialCommandList(INPUT_TYPE_COMMAND, CommandSuffix, inputTypes, ConfigDoc, XPATH, Indicator);
      Parameters.Add(INPUT_TYPE_COMMAND, inputTypeCommand);

      // The same variable is reused for the port type choices: ports #3 and #4 offer RS-232 only,
      // the others RS-232, RS-422 and RS-485.
      if (CommandSuffix == "#3" || CommandSuffix == "#4")
      {
        inputTypes = new TextList("RS-232", "232");
      }
      else
      {
        inputTypes = new TextList("RS-232,RS-422,RS-485", "232,422,485");
      }

      if (Parameters.ContainsKey(PORT_TYPE_COMMAND))
      {
        Parameters.Remove(PORT_TYPE_COMMAND);
      }

      // Load port type dropdown
      var portTypeCommand = new SerialCommandList(PORT_TYPE_COMMAND, CommandSuffix, inputTypes, ConfigDoc, XPATH, Indicator);
      Parameters.Add(PORT_TYPE_COMMAND, portTypeCommand);

      // Ports other than #1 to #4 get a fixed data bits dropdown
      if (CommandSuffix != "#1" && CommandSuffix != "#2" && CommandSuffix != "#3" && CommandSuffix != "#4")
      {
        // Suffixes reaching this branch are #5 and up, which CommPortCollection.LoadChildren
        // creates for communications option cards.
        if (Parameters.ContainsKey(DATA_BITS_COMMAND))
        {
          Parameters.Remove(DATA_BITS_COMMAND);
        }
        Parameters.Add(DATA_BITS_COMMAND, new SerialCommandList(DATA_BITS_COMMAND, CommandSuffix,
                                                        new TextList("8 None,7 Even,7 Odd", "8NONE,7EVEN,7ODD"),
                                                        ConfigDoc, XPATH, Indicator));
      }
    }

    /// <summary>
    /// Catches any command whose text contains EDP.ALIAS; every other command goes to the base
    /// check.
    /// </summary>
    protected override bool Validate(string command, object newValue)
    {
      if (command.IndexOf(ALIAS_COMMAND, StringComparison.Ordinal) != -1)
      {
        // A non-string value becomes null here and is refused by the empty check below.
        string alias = newValue as string;

        if (!string.IsNullOrEmpty(alias))
        {
          // Both the pattern and the keyword test must pass. The keyword search is ordinal and
          // case-sensitive, so "while" is refused and "While" passes.
          return System.Text.RegularExpressions.Regex.IsMatch(alias, ALIAS_PATTERN,
            System.Text.RegularExpressions.RegexOptions.Singleline)
            && KEYWORDS.IndexOf("|" + alias + "|", 0, StringComparison.Ordinal) == -1;
        }
        // Null or empty aliases are refused.
        return false;
      }
      return base.Validate(command, newValue);
    }

    protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, DownloadErrorHandlerCallback callbackFunc)
    {
      // This list fixes the download order: the line settings go first and the input type goes
      // second to last.
      var commandsToSend = new List<SerialCommandBase>()
                             {
                               Parameters[BAUD_RATE_COMMAND],
                               Parameters[DATA_BITS_COMMAND],
                               Parameters[STOP_BITS_COMMAND],
                               Parameters[TERMINATION_COMMAND],
                               Parameters[ALIAS_COMMAND],
                               Parameters[COMMAND_ECHO_COMMAND],
                               Parameters[COMMAND_RESPONSE_COMMAND],
                               Parameters[HANDSHAKE_COMMAND],
                               Parameters[EOL_DELAY_COMMAND],
                               Parameters[PORT_TYPE_COMMAND],
                               Parameters[DUPLEX_COMMAND],
                               Parameters[ADDRESS_COMMAND],
                               Parameters[INPUT_TYPE_COMMAND],
                               Parameters[CYLEDEX_UPDATE_COMMAND],
                             };

      bool retVal = true;
      // Stops at the first command that fails, leaving later ones unsent, and returns that false;
      // if every send succeeds the result is true.
      foreach (SerialCommandBase parm in commandsToSend)
      {
        retVal = parm.SendToIndicator(indicatorComm, callbackFunc);
        if (retVal == false)
          break;
      }
      return retVal;
    }

    public string MachineValue
    {
      // For example, "#3" gives "PORT3".
      get { return String.Format("PORT{0}", CommandSuffix.TrimStart('#')); }
    }
  }

  /// <summary>
  /// Collection of the Serial Ports. 
  /// </summary>
  public sealed class CommPortCollection : IndicatorChildBase, IChildPrint, IDisposable, IEnumerable<CommPort>, IReloadDefaults, IIRiteImport
  {
    /// <summary>
    /// Shared by Create and Dispose; while it is set, Create returns it whatever arguments are
    /// passed.
    /// </summary>
    private static CommPortCollection m_singletonInstance;

    private readonly Indicator m_indicator;
    private readonly XmlDocument m_xmlDoc;

    /// <summary>
    /// Keyed by port suffix ("#1", "#5", ...), the same string each CommPort got as its command
    /// suffix.
    /// </summary>
    private Dictionary<string, CommPort> m_commPorts;

    /// <summary>
    /// Supports configuration of the Serial Ports
    /// </summary>
    /// <param name="xmlDoc">Indicator Configuration data</param>
    /// <param name="indicator">Indicator</param>
    private CommPortCollection(XmlDocument xmlDoc, Indicator indicator)
      : base(xmlDoc, "", indicator, 4)
    {
      // CreateChildren uses its parameters rather than the fields, so it can run before they are
      // set; LoadChildren reads the fields and works only after construction.
      this.CreateChildren(xmlDoc, indicator);
      m_xmlDoc = xmlDoc;
      m_indicator = indicator;
    }


    #region Implementation of IChildPrint

    string IChildPrint.GetPrintData(IPrintController pc)
    {
      StringBuilder sb = new StringBuilder(MaxPrintLength);

      sb.AppendFormat(Resources.CommPortCollection_GetPrintData__0_Comm_Port_Configuration_1_, pc.SectionToken, Environment.NewLine);
      foreach (CommPort port in m_commPorts.Values)
      {
        // Each port's block already ends in a blank line.
        sb.Append(((IChildPrint)port).GetPrintData(pc));
      }
      return sb.ToString();
    }

    #endregion

    #region Implementation of IDisposable


    /// <summary>
    /// Only clears the shared instance so the next Create builds a new collection; the ports
    /// themselves are not touched.
    /// </summary>
    public void Dispose()
    {
      m_singletonInstance = null;
    }

    #endregion

    #region Implementation of IEnumerable

    public System.Collections.IEnumerator GetEnumerator()
    {
      return m_commPorts.Values.GetEnumerator();
    }

    IEnumerator<CommPort> IEnumerable<CommPort>.GetEnumerator()
    {
      return m_commPorts.Values.GetEnumerator();
    }

    #endregion


    public string GetImportConfig()
    {
      StringBuilder configFileCommPort = new StringBuilder(MaxDataLength);
      configFileCommPort.AppendFormat(Resources.CommPortCollection_GetImportConfig____Serial_Port_Aliases_0_, Environment.NewLine);

      foreach (CommPort commPort in m_commPorts.Values)
      {
        // Each port adds one constant line: if the alias prints as "Port1" on port "#1", the line
        // is "Port1     : constant integer := 1;" with the alias left-aligned in 10 characters.
        configFileCommPort.Append(
          string.Format("{0,-10}", commPort[CommPort.ALIAS_COMMAND]));
        configFileCommPort.Append(": constant integer := ");
        configFileCommPort.Append(commPort.CommandSuffix.TrimStart('#') + ";");
        configFileCommPort.Append(Environment.NewLine);
      }
      configFileCommPort.Append(Environment.NewLine);
      return configFileCommPort.ToString();
    }

    public void ReloadDefaults()
    {
      // Each port reloads its own defaults; the set of ports held is not changed.
      foreach (CommPort commPort in m_commPorts.Values)
      {
        ((IReloadDefaults)commPort).ReloadDefaults();
      }
    }

    /// <summary>
    /// Singleton to create () CommPortCollection
    /// </summary>
    /// <param name="xmlDoc">Indicator Configuration data</param>
    /// <param name="indicator">Indicator</param>
    /// <returns>Serial Port Collection</returns>
    public static CommPortCollection Create(XmlDocument xmlDoc, Indicator indicator)
    {
      // A later call with a different document or indicator still returns the first instance until
      // Dispose clears it.
      return m_singletonInstance ?? (m_singletonInstance = new CommPortCollection(xmlDoc, indicator));
    }

    protected override void LoadImpl(Dictionary<string, string> dicConfig)
    {
      // Option card ports are added or removed first so that the loop loads settings for the
      // current set of ports.
      this.LoadChildren();
      foreach (CommPort commPort in m_commPorts.Values)
      {
        commPort.Load(dicConfig);
      }
    }

    protected internal override string GetConfigData()
    {
      StringBuilder configBuilder = new StringBuilder(MaxDataLength);

      foreach (CommPort commPort in m_commPorts.Values)
      {
        configBuilder.Append(commPort.GetConfigData());
      }
      return configBuilder.ToString();
    }

    protected override bool GetFromIndicatorImpl(IIndicatorComm indicatorComm, bool ignoreUploadErrors)
    {
      foreach (CommPort port in m_commPorts.Values)
      {
        // Without ignoreUploadErrors the first failing port ends the upload with false; with it
        // every port is read, passing true, and the result is true.
        if (!ignoreUploadErrors)
        {
          if (!port.GetFromIndicator(indicatorComm))
            return false;
        }
        else
          port.GetFromIndicator(indicatorComm, true);
      }
      return true;
    }

    protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, DownloadErrorHandlerCallback callbackFunc)
    {
      // All stops at the first port whose send returns false, so later ports are not sent.
      return m_commPorts.All(port => (port.Value.SendToIndicator(indicatorComm, callbackFunc)));
    }

    protected override void MarkAsNotDirtyImpl()
    {
      foreach (CommPort port in m_commPorts.Values)
      {
        port.MarkAsNotDirty();
      }
    }

    /// <summary>
    /// Creates the Serial Port children
    /// </summary>
    private void CreateChildren(XmlDocument xmlDoc, Indicator indicator)
    {
      // Ports #1 to #4 are created here; option card ports are added later by LoadChildren.
      m_commPorts = new Dictionary<string, CommPort>()
                      {
                        { "#1", new CommPort(xmlDoc, indicator, "#1") },
                        { "#2", new CommPort(xmlDoc, indicator, "#2") },
                        { "#3", new CommPort(xmlDoc, indicator, "#3") },
                        { "#4", new CommPort(xmlDoc, indicator, "#4") }
                      };
    }

    public void LoadChildren()
    {
      // Slot keys run "#0", "#1", ... up to the option card count minus one.
      for (int card = 0; card < m_indicator.HardwareCards.OptionCards.Count; card++)
      {

        var cardKey = String.Format ("#{0}", card);

        // Each option card slot maps to two ports, starting at #5
        int currentChildCnt = card * 2 + 5;

        // For example, slot 1 owns ports #7 and #8. A communications card adds whichever of its
        // two ports are missing and keeps existing ones with their settings; any other card
        // removes both, so GetCommPort returns null for them.
        if (m_indicator.HardwareCards.OptionCards[cardKey]
          == Hardware.HardwareCollection.OptionCard.Communications)
        {
          for (int index = 0; index < 2; index++)
          {
            string s = String.Format("#{0}", currentChildCnt);

            if (m_commPorts.ContainsKey(s) == false)
              m_commPorts.Add(s, new CommPort(m_xmlDoc, m_indicator, s));

            currentChildCnt++;
          }
        }
        else
        {
          for (int index = 0; index < 2; index++)
          {
            string s = String.Format("#{0}", currentChildCnt);
            if (m_commPorts.ContainsKey(s))
              m_commPorts.Remove(s);

            currentChildCnt++;
          }
        }
      }
    }

    /// <summary>
    /// Returns null for a suffix not held, such as "#5" when slot 0 holds no communications card.
    /// </summary>
    public CommPort GetCommPort(string commandSuffix)
    {
      if (!m_commPorts.ContainsKey(commandSuffix))
      {
        return null;
      }
      return m_commPorts[commandSuffix];
    }

    public override bool IsDirty
    {
      get
      {
        // True when any port is dirty; false when none is or there are no ports.
        return m_commPorts.Values.Aggregate(false,
                                      (current, port) => current || port.IsDirty);
      }
    }

  }
}
//end Communications
