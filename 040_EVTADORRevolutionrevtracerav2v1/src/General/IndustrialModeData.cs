/*
 * Holds the industrial regulatory mode parameters from the 'IndustrialMode' dataset, prints a few
 * of them, and sends them only when the general regulatory mode is industrial. GeneralData creates
 * this object, prints it as a child and sends it after its own parameters. Sending reads
 * REGULATORY_MODE through Indicator.GeneralFeatures to decide whether to do anything.
 */
using System;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.revtracerav2.v1.Base;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.revtracerav2.v1.General
{
    public class IndustrialModeData : IndicatorChildBase, IChildPrint
    {        
        public const string AGENCY = "AUDAGNCY";
        public const string SNAPSHOT = "REG.SNPSHOT";
        public const string NEGTOTAL = "REG.NEGTOTAL";
        public const string PRTMOT = "REG.PRTMOT";
        public const string PRTHLD = "REG.PRTHLD";
        public const string HLDWGH = "REG.HLDWGH";
        public const string MOTWGH = "REG.MOTWGH";
        public const string REGBASE = "REG.OVRBASE";
        public const string ZEROINMOTION= "REG.ZEROINMOTION";
        public const string UNDERLOAD = "REG.UNDERLOAD";

        private const string XPATH = @"//Revolution/Indicator/Dataset[@type='IndustrialMode']";

        public IndustrialModeData(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, XPATH, indicator, 50)
        {
        }

        string IChildPrint.GetPrintData(IPrintController pc)
        {
            var sb = new StringBuilder(MaxPrintLength);

            sb.Append(pc.SectionToken + "Industrial Regulatory Mode Settings\r\n");
            // Only AGENCY, SNAPSHOT, PRTMOT and REGBASE are printed; the other settings are edited
            // in the form and sent but not listed here.
            sb.Append(string.Format("Agency:{0}{1}\r\n", ": ", this[AGENCY]));
            sb.Append(string.Format("Use Scale or Display Data{0}{1}\r\n", ": ", this[SNAPSHOT]));
            sb.Append(string.Format("Allow Print in Motion{0}{1}\r\n", ": ", this[PRTMOT]));
            sb.Append(string.Format("Zero Base{0}{1}\r\n", ": ", this[REGBASE]));
            sb.Append("\r\n");
            
            return sb.ToString();
        }

        protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, Func<string, bool> callbackFunc)
        {
            var generalSettings = Indicator.GeneralFeatures;
            // Compares MachineValue, not the displayed text, ignoring case. With 'INDUST' or
            // 'indust' the compare gives 0 and base.SendToIndicatorImpl sends the parameters. With
            // any other value the || short-circuits, nothing is sent and true is returned, so
            // GeneralData's send still counts as a success. The cast throws if that parameter is
            // not a SerialCommandList.
            var result = string.Compare(((SerialCommandList)generalSettings[GeneralData.REGULATORY_MODE]).MachineValue, "INDUST",
                StringComparison.OrdinalIgnoreCase) != 0 || base.SendToIndicatorImpl(indicatorComm, callbackFunc);
            
            return result;
        }
    }
}
