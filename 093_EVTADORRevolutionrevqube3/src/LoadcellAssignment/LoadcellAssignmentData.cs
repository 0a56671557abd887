using System.Text;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.revqube3.Base;

namespace EVTADOR.Revolution.revqube3.LoadcellAssignment
{
    /// <summary>
    /// Which load cells make up each of the four scales: SC.NCELLS#1 to SC.NCELLS#4, each "NONE" or
    /// a comma list of cell numbers such as "1,2,3,4" (the total scale #5 has no cells of its own).
    /// </summary>
    public sealed class LoadcellAssignmentData : IndicatorChildBase, IChildPrint
    {
        public const int MAX_SCALES = 4;

        public const string CMD_SC_NCELLS = "SC.NCELLS";

        private const string XPATH = "//Revolution/Indicator/Dataset[@type='LOADCELLASSIGNMENT']";

        public LoadcellAssignmentData(XmlDocument xmlDoc, Indicator indicator) : base(xmlDoc, XPATH, indicator, MAX_SCALES)
        {
        }

        /// <summary>
        /// The cells of scale scaleNumber (1 to 4), as the indicator holds them.
        /// </summary>
        public string GetLoadcellAssignment(int scaleNumber)
        {
            return Parameters[CMD_SC_NCELLS + "#" + scaleNumber].ToString();
        }

        /// <summary>
        /// Frees every cell on the indicator (each scale's NCELLS set to NONE), so that a cell can
        /// be assigned to another scale as the new assignment is sent. False when the indicator
        /// refuses one of them.
        /// </summary>
        public static bool ClearCurrentNCELLSettings(IIndicatorComm indicatorComm)
        {
            for (int scale = 1; scale <= MAX_SCALES; scale++)
            {
                if (!indicatorComm.SendCommand(CMD_SC_NCELLS + "#" + scale + "=NONE"))
                {
                    return false;
                }
            }
            return true;
        }

        string IChildPrint.GetPrintData(IPrintController pc)
        {
            var sb = new StringBuilder(MaxPrintLength);
            sb.Append(pc.SectionToken + "Loadcell Assignment\r\n");
            for (int scale = 1; scale <= MAX_SCALES; scale++)
            {
                sb.Append(string.Format("Scale #{0} Load Cells: {1}\r\n", scale, GetLoadcellAssignment(scale)));
            }
            sb.Append("\r\n");
            return sb.ToString();
        }
    }
}
