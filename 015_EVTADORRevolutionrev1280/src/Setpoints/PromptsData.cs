/*
 * Reads the prompts dataset from an indicator's XML document into one shared instance and renders
 * it as a printable section. Create builds the instance once, and later calls return it whatever
 * arguments they pass. Dispose clears that instance so the next Create builds one afresh.
 */
using System;
using System.Text;
using System.Xml;

using Flow.Lib.Serializer;
using Flow.Lib.Helpers;
using EVTADOR.Revolution.Library.Utility;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Logging;
using EVTADOR.Revolution.rev1280.Base;

namespace EVTADOR.Revolution.rev1280.Setpoints
{
  public sealed class PromptsData : IndicatorChildBase,IChildPrint,IDisposable
	{
    /// <summary>
    /// Selects the Dataset element whose type attribute is Prompts.
    /// </summary>
    private const string XPATH = "//Revolution/Indicator/Dataset[@type='Prompts']";
    static private PromptsData m_singletonInstance = null;

    #region Constructor(s)

    private PromptsData(XmlDocument xmlDoc, Indicator indicator) : base(xmlDoc, XPATH, indicator, 60)
    {
    }
    #endregion

    #region IChildPrint Members

    string IChildPrint.GetPrintData(IPrintController pc)
    {
      StringBuilder printData = new StringBuilder(MaxPrintLength);

      printData.Append(pc.SectionToken+"Prompts\r\n");
      // Parameters are looked up by key, so those keyed PROMPT#1 through PROMPT#n are printed in
      // order. For example, with 3 parameters the output lines are Prompt#1 to Prompt#3.
      for (int i=0; i < this.Parameters.Count; i++)
        printData.Append("Prompt#" + (i+1).ToString() + ": " + this.Parameters[string.Format("PROMPT#{0}",(i+1))].ToString() + "\r\n");
      printData.Append("\r\n");

			return printData.ToString();
    }
    #endregion

    #region IDisposable Members

    public void Dispose()
    {
      // Clears only the static reference, so a later Create reads a new document.
      m_singletonInstance = null;
    }

    #endregion

    #region Static Methods
    static public PromptsData Create(XmlDocument xmlDoc, Indicator indicator)
    {
      if (null == m_singletonInstance)
        m_singletonInstance = new PromptsData(xmlDoc, indicator);

      return m_singletonInstance;
    }
    #endregion
   
    public int MaxPrompts
    {
      get
      {
        // This is the same count that bounds the print loop.
        return this.Parameters.Count;
      }
    }
	}
}
