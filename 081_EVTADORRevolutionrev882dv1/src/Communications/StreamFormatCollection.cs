/*
 * Holds the two stream-format children, keyed "SFMT1" and "SFMT2". It forwards config export,
 * upload, send, load, dirty-reset and default reload to each of them in Hashtable order. Uploads
 * and sends return false at the first failing child unless upload errors are ignored. Unlike the
 * comm port collection, it prints nothing.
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
  public class StreamFormatCollection : IndicatorChildBase, IChildPrint, IEnumerable, IReloadDefaults
  {
    /// <summary>
    /// Built once in CreateChildren; nothing in this class adds or removes entries afterwards.
    /// </summary>
    private Hashtable m_streamFormats;

    public StreamFormatCollection(XmlDocument xmlDoc, Indicator indicator) : base(xmlDoc, string.Empty, indicator, 4)
    {
      CreateChildren(xmlDoc, indicator);
    }

    protected internal override string GetConfigData()
    {
      System.Text.StringBuilder strXml = new System.Text.StringBuilder(MaxDataLength);

      // Concatenates each child's config text in table order, with no separator.
      foreach (StreamFormat StreamFormat in m_streamFormats.Values)
        strXml.Append(StreamFormat.GetConfigData());

      return strXml.ToString();
    }

    protected override bool GetFromIndicatorImpl(IIndicatorComm IndicatorComm, bool ignoreUploadErrors)
    {
      foreach (StreamFormat StreamFormat in m_streamFormats.Values)
      {
        // When errors are ignored, each child is uploaded and its result dropped, so the loop
        // always reaches the final true.
        if (ignoreUploadErrors)
        {
          StreamFormat.GetFromIndicator(IndicatorComm, ignoreUploadErrors);

          continue;
        }

        if (!StreamFormat.GetFromIndicator(IndicatorComm))
          return false;
      }
      return true;
    }

    protected override void LoadImpl(Dictionary<string, string> dicConfig)
    {
      foreach (StreamFormat StreamFormat in m_streamFormats.Values)
        StreamFormat.Load(dicConfig);
    }

    protected override void MarkAsNotDirtyImpl()
    {
      foreach (StreamFormat StreamFormat in m_streamFormats.Values)
        StreamFormat.MarkAsNotDirty();
    }

    protected override bool SendToIndicatorImpl(IIndicatorComm IndicatorComm, Func<string, bool> callbackFunc)
    {
      // A failed send returns false at once, which leaves later children unsent.
      foreach (StreamFormat StreamFormat in m_streamFormats.Values)
        if (!StreamFormat.SendToIndicator(IndicatorComm, callbackFunc))
          return false;

      return true;
    }

    private void CreateChildren(XmlDocument xmlDoc, Indicator indicator)
    {
      m_streamFormats = new Hashtable()
      {
        {"SFMT1", new StreamFormat(xmlDoc, indicator, "SFMT1")},
        {"SFMT2", new StreamFormat(xmlDoc, indicator, "SFMT2")}
      };
    }

    #region IChildPrint Implementation

    string IChildPrint.GetPrintData(IPrintController pc)
    {
      // Empty output keeps this collection out of the printed report.
      return string.Empty;
    }
    #endregion

    public StreamFormat GetStreamFormat(string commandSuffix)
    {
      // An unknown key such as "SFMT3" yields null.
      if (m_streamFormats.Contains(commandSuffix))
        return m_streamFormats[commandSuffix] as StreamFormat;
      else
        return null;
    }

    public IEnumerator GetEnumerator()
    {
      return m_streamFormats.Values.GetEnumerator();
    }

    #region IReloadDefaults Members

    public void ReloadDefaults()
    {
      foreach (StreamFormat StreamFormat in m_streamFormats.Values)
        ((IReloadDefaults)StreamFormat).ReloadDefaults();
    }

    #endregion

    public override bool IsDirty
    {
      get
      {
        bool bIsDirty = false;
        // Once one child is dirty, || skips the rest.
        foreach (StreamFormat dtr in m_streamFormats.Values)
          bIsDirty = bIsDirty || dtr.IsDirty;
        return bIsDirty;
      }
    }
  }
}
