// From 064_EVTADORRevolutionrev1280v308/src/Communications/JunctionBox/JunctionBoxCollection.cs, namespace renamed into the 720's Communications; one box per serial port (the 720 has no Ethernet ports), sent for a port whose input is the 720's CYLEDEX.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev720.Base;
using System.Collections.Specialized;

namespace EVTADOR.Revolution.rev720.Communications
{
  /// <summary>
  /// Class that describes a collection of junction boxes
  /// </summary>
  public sealed class JunctionBoxCollection : IndicatorChildBase, IChildPrint, IDisposable, IEnumerable<JunctionBoxData>
  {
    /// <summary>
    /// These constants are not referenced in this class.
    /// </summary>
    public const int MAX_PLATFORMS = 4;
    public const int MAX_SYSTEMS = 1;
    public const int MAX_LOADCELLS = 16;

    /// <summary>
    /// Only one instance is kept per process, and it is cleared by Dispose.
    /// </summary>
    private static JunctionBoxCollection m_singletonInstance;

    private Dictionary<string, JunctionBoxData> m_junctionBoxes;

    private JunctionBoxCollection(XmlDocument xmlDoc, Indicator indicator)
      : base(xmlDoc, "", indicator, 0)
    {
      this.CreateChildren(xmlDoc, indicator);
    }

    #region Implementation of IChildPrint

    string IChildPrint.GetPrintData(IPrintController pc)
    {
      StringBuilder sb = new StringBuilder(MaxPrintLength);

      sb.AppendFormat("{0}cyleDex Junction Box Configuration{1}", pc.SectionToken, Environment.NewLine);
      foreach (JunctionBoxData box in m_junctionBoxes.Values)
      {
        sb.Append(((IChildPrint)box).GetPrintData(pc));
      }
      return sb.ToString();
    }

    #endregion

    public void Dispose()
    {
      m_singletonInstance = null;
    }

    #region Implementation of IEnumerable

    public System.Collections.IEnumerator GetEnumerator()
    {
      return m_junctionBoxes.Values.GetEnumerator();
    }

    IEnumerator<JunctionBoxData> IEnumerable<JunctionBoxData>.GetEnumerator()
    {
      return m_junctionBoxes.Values.GetEnumerator();
    }

    #endregion

    public static JunctionBoxCollection Create(XmlDocument xmlDoc, Indicator indicator)
    {
      return m_singletonInstance ?? (m_singletonInstance = new JunctionBoxCollection(xmlDoc, indicator));
    }

    protected override void LoadImpl(ListDictionary dicConfig)
    {
      foreach (JunctionBoxData jb in m_junctionBoxes.Values)
      {
        jb.Load(dicConfig);
      }
    }

    protected internal override string GetConfigData()
    {
      StringBuilder configBuilder = new StringBuilder(MaxDataLength);

      foreach (JunctionBoxData jb in m_junctionBoxes.Values)
      {
        configBuilder.Append(jb.GetConfigData());
      }

      return configBuilder.ToString();
    }

    protected override bool GetFromIndicatorImpl(IIndicatorComm indicatorComm, bool ignoreUploadErrors)
    {
      foreach (JunctionBoxData box in m_junctionBoxes.Values)
      {
        if (!ignoreUploadErrors)
        {
          if (!box.GetFromIndicator(indicatorComm))
            return false;
        }
        else
          box.GetFromIndicator(indicatorComm, true);
      }
      return true;
    }

    /// <summary>
    /// Only boxes whose port input type is CYLEDEX are sent. A box whose suffix has no matching
    /// serial port is skipped. First, the four scale connection counts of each selected box are
    /// reset to NONE in one transmission. After that, each box sends its settings, and the sends
    /// stop at the first failure.
    /// </summary>
    protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, DownloadErrorHandlerCallback callbackFunc)
    {

      StringBuilder sb = new StringBuilder();

      List<JunctionBoxData> junctionBoxList = new List<JunctionBoxData>();
      bool returnValue = false;

      foreach (JunctionBoxData junctionBox in m_junctionBoxes.Values)
      {
        // Removing "PORT" from "#PORT5" gives "#5", which is the key used by the port collection.
        if (junctionBox.CommandSuffix.Contains("PORT"))
        {
          string port = junctionBox.CommandSuffix.Replace("PORT", "");
          CommPort commPort = Indicator.CommPorts.GetCommPort(port);

          if (commPort != null &&
            ((SerialCommandList)commPort[CommPort.INPUT_TYPE_COMMAND]).MachineValue == "CYLEDEX")
          {
            junctionBoxList.Add(junctionBox);
            for (int idx = 0; idx < 4; idx++)
            {
              sb.AppendFormat("SJ{0}.SC{1}.NCELLS=NONE\r", junctionBox.CommandSuffix, idx + 1);
            }
          }
        }
      }

      returnValue = TransmitParameters(indicatorComm, callbackFunc, sb.ToString());

      // The per-box settings are sent only after the reset transmission succeeds.
      if (returnValue &&
        junctionBoxList.Any(box => !box.SendToIndicator(indicatorComm, callbackFunc)))
      {
        returnValue = false;
      }
      return returnValue;
    }

    protected override void MarkAsNotDirtyImpl()
    {
      foreach (JunctionBoxData box in m_junctionBoxes.Values)
      {
        box.MarkAsNotDirty();
      }
    }

    /// <summary>
    /// Creates a junction box for each serial port.
    /// </summary>
    /// <param name="xmlDoc">configuration file</param>
    /// <param name="indicator">Indicator</param>
    private void CreateChildren(XmlDocument xmlDoc, Indicator indicator)
    {
      // One box for each serial port, "#PORT1" for port "#1"; their order is the print and send
      // order.
      m_junctionBoxes = new Dictionary<string, JunctionBoxData>();
      foreach (string port in CommPortCollection.PORT_SUFFIXES)
      {
        string box = port.Replace("#", "#PORT");
        m_junctionBoxes.Add(box, new JunctionBoxData(xmlDoc, indicator, box));
      }
    }

    /// <summary>
    /// Returns the specified Junction Box
    /// </summary>
    /// <param name="commandSuffix">Suffix used by Junction Box</param>
    /// <returns></returns>
    public JunctionBoxData GetJunctionBox(string commandSuffix)
    {
      if (!m_junctionBoxes.ContainsKey(commandSuffix))
      {
        return null;
      }
      return m_junctionBoxes[commandSuffix];
    }

    public override bool IsDirty
    {
      get
      {
        return m_junctionBoxes.Values.Aggregate(false,
                                      (current, jb) => current || jb.IsDirty);
      }
    }
  }
}
//end Communications
