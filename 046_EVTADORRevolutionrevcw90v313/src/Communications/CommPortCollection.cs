/*
 * Groups the indicator's three comm ports into one child object, so that loading, upload,
 * download, dirty tracking, default reloading and printing are passed on to each port in turn. The
 * constructor builds the ports once and stores them in a Hashtable keyed by suffix, and every
 * operation then walks the table's values. Hashtable does not guarantee an enumeration order, so
 * the order in which ports are processed or printed is not fixed by this code. Port #3 is created
 * with its trigger turned off, and that setting is recorded as both its value and its default.
 */
#region Using Directives

using System;
using System.Xml;
using System.Text;
using System.Collections;
using System.Collections.Specialized;

using EVTADOR.Revolution.revcw90.v313.Base;
using EVTADOR.Revolution.Interfaces;

#endregion Using Directives

namespace EVTADOR.Revolution.revcw90.v313.Communications
{
  public class CommPortCollection : IndicatorChildBase, EVTADOR.Revolution.Interfaces.IChildPrint, System.Collections.IEnumerable,
                                    EVTADOR.Revolution.Interfaces.IReloadDefaults
  {
    #region Members
    
    /// <summary>
    /// Maps a suffix ("#1", "#2", "#3") to its CommPort, and is filled only in CreateChildren.
    /// </summary>
    private Hashtable m_commPorts;
    public const int MAX_COMM_PORTS = 3;
    public const string COMM_1_PORT_SUFFIX = "#1";
    public const string COMM_2_PORT_SUFFIX = "#2";
    public const string COMM_3_PORT_SUFFIX = "#3";

    #endregion Members

    #region Constructors

    public CommPortCollection(XmlDocument xmlDoc, Indicator indicator)
      : base(xmlDoc, "", indicator, 4)
    {
      // The ports must exist before any override below runs, because each override iterates
      // m_commPorts.
      CreateChildren(xmlDoc, indicator);   // create the comm port object
    }

    #endregion Constructors

    #region Overridden IndicatorChildBase Members

    protected override void LoadImpl(ListDictionary dicConfig)
    {
      foreach (CommPort commPort in m_commPorts.Values)
      {
        commPort.Load(dicConfig);
      }
    }

    protected internal override string GetConfigData()
    {
      StringBuilder builder = new StringBuilder(MaxDataLength);

      foreach (CommPort commPort in m_commPorts.Values)
      {
        builder.Append(commPort.GetConfigData());
      }

      return builder.ToString();
    }

    protected override bool GetFromIndicatorImpl(EVTADOR.Revolution.Interfaces.IIndicatorComm IndicatorComm, bool ignoreUploadErrors)
    {
      foreach (CommPort commPort in m_commPorts.Values)
      {
        // In strict mode, the first port that fails to upload ends the loop and returns false, so
        // later ports are not read. When ignoreUploadErrors is set, each port receives the flag,
        // its result is discarded, and the method returns true.
        if (!ignoreUploadErrors)
        {
          if (!commPort.GetFromIndicator(IndicatorComm))
          {
            return false;
          }
        }
        else
          commPort.GetFromIndicator(IndicatorComm, ignoreUploadErrors);
      }

      return true;
    }

    protected override bool SendToIndicatorImpl(IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc)
    {
      foreach (CommPort commPort in m_commPorts.Values)
      {
        // Stops at the first port whose download fails. Ports that were already processed are not
        // rolled back here, and the remaining ports are not sent.
        if (!commPort.SendToIndicator(IndicatorComm, callbackFunc))
      {
          return false;
        }
      }
      return true;
    }

    protected override void MarkAsNotDirtyImpl()
    {
      foreach (CommPort commPort in m_commPorts.Values)
      {
        commPort.MarkAsNotDirty();
      }
    }

    #endregion Overridden IndicatorChildBase Members

    #region Private Functions

    private void CreateChildren(XmlDocument xmlDoc, Indicator indicator)
    {
      m_commPorts = new Hashtable();

      // always create the first three comm ports
      m_commPorts.Add(COMM_1_PORT_SUFFIX, new CommPort(xmlDoc, indicator, COMM_1_PORT_SUFFIX));  // COMM#1
      m_commPorts.Add(COMM_2_PORT_SUFFIX, new CommPort(xmlDoc, indicator, COMM_2_PORT_SUFFIX));  // COMM#2
      CommPort commPort = new CommPort(xmlDoc, indicator, COMM_3_PORT_SUFFIX);                   // COMM#3
      // Port #3 override: the trigger value and the SerialCommandList default are both set.
      // MarkAsNotDirty is then called, so this construction-time change does not count as an edit
      // of the parameter.
      commPort[CommPort.TRIGGER_COMMAND].Value = "Off";
      ((EVTADOR.Revolution.revcw90.v313.Base.SerialCommandList)commPort[CommPort.TRIGGER_COMMAND]).DefaultValue = "OFF";
      commPort[CommPort.TRIGGER_COMMAND].MarkAsNotDirty();
      m_commPorts.Add(COMM_3_PORT_SUFFIX, commPort);
    }

    #endregion Private Functions 

    #region IChildPrint Implementation

    // Get the readout information
    string EVTADOR.Revolution.Interfaces.IChildPrint.GetPrintData(EVTADOR.Revolution.Interfaces.IPrintController pc)
    {
      StringBuilder builder = new StringBuilder(MaxPrintLength);

      builder.Append(pc.SectionToken + "Comm Port Configuration" + "\r\n");

      foreach (CommPort commPort in m_commPorts.Values)
      {
        // Each port prints through its explicit IChildPrint implementation, which is why the cast
        // is needed. The collection heading is written once, ahead of all the ports.
        builder.Append(((EVTADOR.Revolution.Interfaces.IChildPrint)commPort).GetPrintData(pc));
      }

      return builder.ToString();
    }

    #endregion IChildPrint Implementation
   
    #region Public Functions

    // So we can iterate over them...
    public System.Collections.IEnumerator GetEnumerator()
    {
      return m_commPorts.Values.GetEnumerator();
    }

    #region IReloadDefaults Members

    public void ReloadDefaults()
    {
      // The foreach casts each value to IReloadDefaults, so every stored port must implement that
      // interface.
      foreach (EVTADOR.Revolution.Interfaces.IReloadDefaults commPort in m_commPorts.Values)
      {
        commPort.ReloadDefaults();
      }
    }

    #endregion IReloadDefaults Members

    // Direct access...
    public CommPort GetCommPort(string commandSuffix)
    {
      // An unknown suffix returns null instead of throwing, so callers must check the result. The
      // lookup is exact: "#2" matches but "2" does not.
      if (m_commPorts.Contains(commandSuffix))
      {
        return m_commPorts[commandSuffix] as CommPort;
      }

      return null;
  }

    #endregion Public Functions

    #region Public Properties

    public override bool IsDirty
    {
      get
      {
        bool rep = false;

        foreach (CommPort commPort in m_commPorts.Values)
        {
          // Short-circuit OR: once any port reports dirty, IsDirty is no longer read on the
          // remaining ports. The result is false only when all ports are clean.
          rep = rep || commPort.IsDirty;
        }

        return rep;
      }
    }

    #endregion Public Properties 
  }
}
