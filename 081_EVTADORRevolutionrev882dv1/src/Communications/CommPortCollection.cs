/*
 * Groups the indicator's comm ports under one configuration node. It builds ports "#1" and "#2" at
 * construction and forwards config export, upload, send, load, dirty-reset, default reload and
 * printing to every port in the table. Uploads and sends stop at the first port that fails unless
 * upload errors are ignored. Iteration follows Hashtable order, which need not match insertion
 * order. GetCommPort and the enumerator expose the ports to callers.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Xml;
using System.Windows.Forms;

using EVTADOR.Revolution.rev882d.v1.Base;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev882d.v1.Communications
{
  public class CommPortCollection : IndicatorChildBase, IChildPrint, IEnumerable, IReloadDefaults
  {
    public const string COMM_1_PORT_SUFFIX = "#1";
    public const string COMM_2_PORT_SUFFIX = "#2";
    public const int MAX_COMM_PORTS  = 2;
    /// <summary>
    /// Ports keyed by command suffix; the table is filled by CreateChildren and only ever shrunk by
    /// LoadChildren.
    /// </summary>
    private Hashtable m_commPorts;
    private Hashtable m_streamFormats;
    private readonly Indicator m_indicator;
    private readonly XmlDocument m_xmlDoc;

    public CommPortCollection(XmlDocument xmlDoc, Indicator indicator) : base(xmlDoc, string.Empty, indicator, 4)
    {
      // Runs before m_indicator is assigned, so the children get the indicator through the
      // parameter rather than the field.
      CreateChildren(xmlDoc, indicator);

      m_indicator = indicator;
      m_xmlDoc = xmlDoc;
    }

    protected internal override string GetConfigData()
    {
      System.Text.StringBuilder strXml = new System.Text.StringBuilder(MaxDataLength);

      foreach (CommPort commPort in m_commPorts.Values)
        strXml.Append(commPort.GetConfigData());

      return strXml.ToString();
    }

    protected override bool GetFromIndicatorImpl(IIndicatorComm IndicatorComm, bool ignoreUploadErrors)
    {
      foreach (CommPort commPort in m_commPorts.Values)
      {
        // With errors ignored, every port is tried and its result discarded, so the method returns
        // true; otherwise the first failed port ends the upload with false.
        if (ignoreUploadErrors)
        {
          commPort.GetFromIndicator(IndicatorComm, ignoreUploadErrors);

          continue;
        }

        if (!commPort.GetFromIndicator(IndicatorComm))
          return false;
      }
      return true;
    }

    protected override void LoadImpl(Dictionary<string, string> dicConfig)
    {
      foreach (CommPort commPort in m_commPorts.Values)
        commPort.Load(dicConfig);
    }

    protected override void MarkAsNotDirtyImpl()
    {
      foreach (CommPort commPort in m_commPorts.Values)
        commPort.MarkAsNotDirty();
    }

    protected override bool SendToIndicatorImpl(IIndicatorComm IndicatorComm, Func<string, bool> callbackFunc)
    {
      // Stops at the first port that fails to send, which leaves later ports unsent.
      foreach (CommPort commPort in m_commPorts.Values)
        if (!commPort.SendToIndicator(IndicatorComm, callbackFunc))
          return false;

      return true;
    }

    private void CreateChildren(XmlDocument xmlDoc, Indicator indicator)
    {
      m_commPorts = new Hashtable();

      m_commPorts.Add(COMM_1_PORT_SUFFIX, new CommPort(xmlDoc, indicator, COMM_1_PORT_SUFFIX));
      m_commPorts.Add(COMM_2_PORT_SUFFIX, new CommPort(xmlDoc, indicator, COMM_2_PORT_SUFFIX));
    }

    public void LoadChildren()
    {
      // For option card i, the suffixes to drop start at slot 2i+5: card 0 gives "#5" and "#6",
      // and card 1 gives "#7" and "#8". Suffixes not in the table are skipped.
      for (int i = 0; i < m_indicator.HardwareCards.OptionCards.Count; i++)
      {
        int slot = (i * 2) + 5;
        for (int portCount = 0; portCount < MAX_COMM_PORTS; portCount++)
        {
          string strPortSuffix = string.Format("#{0}", slot);
          if (m_commPorts.ContainsKey(strPortSuffix))
            m_commPorts.Remove(strPortSuffix);
          slot++;
        }
      }
    }

    #region IChildPrint Implementation

    string IChildPrint.GetPrintData(IPrintController pc)
    {
      System.Text.StringBuilder strOut = new System.Text.StringBuilder(MaxPrintLength);

      strOut.Append(pc.SectionToken + "Comm Port Configuration\r\n");

      foreach (CommPort commPort in m_commPorts.Values)
        strOut.Append(((IChildPrint)commPort).GetPrintData(pc));

      return strOut.ToString();
    }

    #endregion

    public CommPort GetCommPort(string commandSuffix)
    {
      // Returns null for an unknown suffix rather than throwing.
      if (m_commPorts.Contains(commandSuffix))
        return m_commPorts[commandSuffix] as CommPort;
      else
        return null;
    }

    public IEnumerator GetEnumerator()
    {
      return m_commPorts.Values.GetEnumerator();
    }

    #region IReloadDefaults Members

    public void ReloadDefaults()
    {
      foreach (CommPort cp in m_commPorts.Values)
        ((IReloadDefaults)cp).ReloadDefaults();
    }

    #endregion

    public override bool IsDirty
    {
      get 
      {
        bool bIsDirty = false;
        // The short-circuit || stops querying ports once one reports dirty.
        foreach (CommPort cp in m_commPorts.Values)
          bIsDirty = bIsDirty || cp.IsDirty;
        return bIsDirty;
      }
    }
  }
}
