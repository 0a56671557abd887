/*
 * Wraps the custom-parameters dataset of the indicator XML as one shared instance, which Create
 * builds once and Dispose clears.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.rev720.Base;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev720.v311
{
    public class CustomParameters : IndicatorChildBase, IChildPrint, IDisposable
	{
		private const string XPATH = "//Revolution/Indicator/Dataset[@type='CustomParms']";
		private static CustomParameters m_singletonInstance;

		private CustomParameters(XmlDocument xmlDoc, Indicator indicator) : 
			base(xmlDoc, XPATH, indicator, 32)
		{
        }

		public static CustomParameters Create(XmlDocument xmlDoc, Indicator indicator) 
		{
			// Later calls return the first instance and ignore their xmlDoc and indicator
			// arguments until Dispose resets the field.
			if (m_singletonInstance == null) 
			{
				m_singletonInstance = new CustomParameters(xmlDoc, indicator);
			}

			return m_singletonInstance;
		}

        #region IChildPrint Members

        string IChildPrint.GetPrintData(IPrintController pc)
        {
            StringBuilder Buffer = new StringBuilder(MaxPrintLength);

            Buffer.Append(pc.SectionToken + "Custom Parameters\r\n");
                       
            return Buffer.ToString();
        }
        #endregion
 
        public void Dispose()
        {
            // Clearing the shared field lets the next Create build a fresh instance.
            m_singletonInstance = null;
        }

        public int MaxCustomParameters 
        {
            get
            {
                // Reports the current count of the inherited Parameters collection.
                return Parameters.Count;
            }
        }
    }
}
