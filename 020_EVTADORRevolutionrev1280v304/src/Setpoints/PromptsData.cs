/*
 * Wraps the Prompts dataset found at the XPATH location in the XML document as one shared instance
 * and renders its parameters as a printable section. Create builds the instance on its first call,
 * and Dispose clears it so the next Create builds a new one. Printing walks the parameters by
 * count.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.rev1280.v304.Base;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Skins;

namespace EVTADOR.Revolution.rev1280.v304.Setpoints
{
    public sealed class PromptsData:IndicatorChildBase, IChildPrint, IDisposable
    {
        //singleton
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='Prompts']";
        private static PromptsData m_singletonInstance;


        #region Constructors

        private PromptsData(XmlDocument xmlDoc, Indicator indicator) :
            base(xmlDoc, XPATH, indicator, 60)
        {
        }

        #endregion


        #region IPrint Implementation

        #region IChildPrint Members

        string IChildPrint.GetPrintData(IPrintController pc)
        {
            // MaxPrintLength only sets the builder's starting capacity; longer output still fits.
            StringBuilder sb = new StringBuilder(MaxPrintLength);
            sb.Append(pc.SectionToken + "Prompts\r\n");

            for (int i = 0; i < this.Parameters.Count; i++)
            {
                // Keys are built from i + 1, so three parameters are read as PROMPT#1, PROMPT#2
                // and PROMPT#3, which requires the parameters to use that numbering.
                sb.Append("Prompt#" + (i + 1).ToString() + ": " + this.Parameters[string.Format("PROMPT#{0}", i + 1)].ToString() + "\r\n");
            }
            sb.Append("\r\n");

            return sb.ToString();
        }

        #endregion

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            // Only the static reference is cleared, so a later Create builds a fresh instance.
            m_singletonInstance = null;
        }

        #endregion


        #region Factory Methods
        /// <summary>
        /// While an instance exists, xmlDoc and indicator are ignored and the existing instance is
        /// returned.
        /// </summary>
        public static PromptsData Create(XmlDocument xmlDoc, Indicator indicator)
        {
            // Use lazy initialization for singleton instance
            if (m_singletonInstance == null)
            {
                m_singletonInstance = new PromptsData(xmlDoc, indicator);
            }
            return m_singletonInstance;
        }
        #endregion


        #region Accessors
        public int MaxPrompts
        {
            // This is the same count that sets how many prompts the print loop emits.
            get { return this.Parameters.Count; }
        }
        #endregion

    }
}
