/*
 * Supplies one shared instance holding the Prompts dataset of an indicator XML document and
 * renders its parameters as a printable section. Create builds the instance on the first call, and
 * later calls return that same instance, ignoring their arguments, until Dispose clears it.
 */
namespace EVTADOR.Revolution.rev1280.v301.Setpoints
{
    using EVTADOR.Revolution.Interfaces;
    using EVTADOR.Revolution.rev1280.v301.Base;
    using System;
    using System.Text;
    using System.Xml;

    public sealed class PromptsData : IndicatorChildBase, IChildPrint, IDisposable
    {
        private const string XPATH = @"//Revolution/Indicator/Dataset[@type='Prompts']";

        private static PromptsData m_singletonInstance;

        private PromptsData(XmlDocument xmlDoc, Indicator indicator) : base(xmlDoc, XPATH, indicator, 60)
        {
        }

        string IChildPrint.GetPrintData(IPrintController pc)
        {
            StringBuilder message = new StringBuilder(MaxPrintLength);


            {

                message.Append(pc.SectionToken + "Prompts\r\n");

                for (int i = 0; i < this.Parameters.Count; i++)
                {
                    // With three parameters this reads keys PROMPT#1 to PROMPT#3, so it relies on
                    // the parameters being keyed that way from 1 upward without gaps.
                    message.Append("Prompt#" + (i + 1).ToString() + ": " + this.Parameters[String.Format("PROMPT#{0}", i + 1)].ToString() + "\r\n");
                }

                message.Append("\r\n");

            }

            return message.ToString();
        }

        public void Dispose()
        {
            // Clearing the static reference lets the next Create build a new instance from a
            // different document.
            m_singletonInstance = null;
        }

        public static PromptsData Create(XmlDocument xmlDoc, Indicator indicator)
        {
            if (m_singletonInstance == null)
            {
                m_singletonInstance = new PromptsData(xmlDoc, indicator);
            }

            return m_singletonInstance;
        }

        public int MaxPrompts
        {
            get
            {
                // This is the same parameter count the print loop uses as its number of prompts.
                return this.Parameters.Count;
            }
        }
    }
}
