/*
 * Exposes the Prompts dataset of an Indicator's XML document as one shared instance that Create
 * builds on first use and Dispose clears. Printing emits a section heading, then one numbered line
 * per loaded prompt.
 */
namespace EVTADOR.Revolution.rev1280.v303.Setpoints
{
    using EVTADOR.Revolution.rev1280.v303.Base;
    using EVTADOR.Revolution.Interfaces;
    using System;
    using System.Text;
    using System.Xml;

    public sealed class PromptsData : IndicatorChildBase, IChildPrint, IDisposable
    {
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='Prompts']";
        private static PromptsData m_singletonInstance = null;

        private PromptsData(XmlDocument xmlDoc, Indicator indicator) : 
                base(xmlDoc, "//Revolution/Indicator/Dataset[@type='Prompts']", indicator, 60)
        {
        }

        string IChildPrint.GetPrintData(IPrintController pc)
        {
            StringBuilder builder = new StringBuilder(MaxPrintLength);
            builder.Append(pc.SectionToken + "Prompts\r\n");
            for (int i = 0; i < base.Parameters.Count; i++)
            {
                // Keys are expected as PROMPT#1 through PROMPT#n, where n is the parameter count;
                // with three parameters it reads PROMPT#1 to PROMPT#3 and prints them as Prompt#1
                // to Prompt#3.
                builder.Append("Prompt#" + (i + 1).ToString() + ": " + base.Parameters[string.Format("PROMPT#{0}", i + 1)].ToString() + "\r\n");
            }
            builder.Append("\r\n");
            return builder.ToString();
        }

        public void Dispose()
        {
            m_singletonInstance = null;
        }

        public static PromptsData Create(XmlDocument xmlDoc, Indicator indicator)
        {
            // Later calls ignore their arguments and return the existing instance until Dispose
            // resets it.
            if (m_singletonInstance == null)
            {
                m_singletonInstance = new PromptsData(xmlDoc, indicator);
            }
            return m_singletonInstance;
        }

        public int MaxPrompts =>
            base.Parameters.Count;
    }
}
