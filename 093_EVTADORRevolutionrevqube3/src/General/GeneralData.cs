using System.Collections.Generic;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.revqube3.Base;

namespace EVTADOR.Revolution.revqube3.General
{
    /// <summary>
    /// The indicator's general settings: the template's GENERAL dataset, saved, printed, sent with
    /// the base configuration and read back like every other section. (The qube3 keeps its
    /// gravity, regulatory and tare settings in ScaleGeneralData.)
    /// </summary>
    public sealed class GeneralData : IndicatorChildBase, IChildPrint
    {
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='GENERAL']";

        public GeneralData(XmlDocument xmlDoc, Indicator indicator) : base(xmlDoc, XPATH, indicator, 20)
        {
        }

        /// <summary>
        /// One "Name: value" line per setting under the section heading.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            var sb = new StringBuilder(MaxPrintLength);
            sb.Append(pc.SectionToken + "General\r\n");
            foreach (KeyValuePair<string, SerialCommandBase> parameter in Parameters)
            {
                sb.Append(parameter.Key + ": " + parameter.Value + "\r\n");
            }
            sb.Append("\r\n");
            return sb.ToString();
        }
    }
}
