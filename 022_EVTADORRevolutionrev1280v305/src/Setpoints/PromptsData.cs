/*
 * Exposes the prompts dataset selected from the XML by XPATH as one shared instance and formats
 * its parameters for printing. Create builds the instance once, and Dispose clears the static
 * reference so the next Create builds a fresh one. Printing walks Parameters by count and looks
 * each value up by key "PROMPT#n".
 */
#region using...
using System;
using System.Xml;
using System.Text;

using EVTADOR.Revolution.rev1280.v305.Base;

using EVTADOR.Revolution.Interfaces;
#endregion

namespace EVTADOR.Revolution.rev1280.v305.Setpoints
{
    /// <summary>
    /// Reads and writes Prompts Data
    /// </summary>
    public sealed class PromptsData : IndicatorChildBase, IChildPrint, IDisposable
    {
        #region Field(s)...
        private const String XPATH = "//Revolution/Indicator/Dataset[@type='Prompts']";
        private static PromptsData m_singletonInstance = null;
        #endregion

        #region Ctor(s)...
        private PromptsData(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, XPATH, indicator, 60)
        {
        }
        #endregion

        #region IChildPrint Methods...
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            StringBuilder sb = new StringBuilder(MaxPrintLength);

            sb.Append(pc.SectionToken + "Prompts\r\n");
            for (int i = 0; i < Parameters.Count; i++)
            {
                // Keys are built 1-based, so with three parameters it reads PROMPT#1 to PROMPT#3
                // and prints Prompt#1 to Prompt#3.
                sb.Append("Prompt#" + (i + 1).ToString()
                    + ": " + Parameters[String.Format("PROMPT#{0}", (i + 1))].ToString()
                    + "\r\n");
            }
            sb.Append("\r\n");

            return sb.ToString();
        }
        #endregion

        #region IDispose Methods...
        public void Dispose()
        {
            m_singletonInstance = null;
        }
        #endregion

        #region Public Methods...
        public static PromptsData Create(XmlDocument xmlDoc, Indicator indicator)
        {
            // Later calls return the existing instance and ignore their xmlDoc and indicator
            // arguments.
            if (m_singletonInstance == null)
            {
                m_singletonInstance = new PromptsData(xmlDoc, indicator);
            }
            return m_singletonInstance;
        }
        #endregion

        #region Public Properties...
        public int MaxPrompts
        {
            // Equals the number of parameters, which is also how many lines printing emits.
            get { return Parameters.Count; }
        }
        #endregion
    }
}
