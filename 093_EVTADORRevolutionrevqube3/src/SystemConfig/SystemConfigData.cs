using System.Text;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.revqube3.Base;

namespace EVTADOR.Revolution.revqube3.SystemConfig
{
    /// <summary>
    /// The system board configuration: the IDs of the five optional 4-channel load cell boards
    /// (FCB.ID#1 to FCB.ID#5), which the System Configuration screen shows and edits.
    /// </summary>
    public sealed class SystemConfigData : IndicatorChildBase, IChildPrint
    {
        public const int MAX_BOARDS = 5;

        private const string XPATH = "//Revolution/Indicator/Dataset[@type='SYSTEMCONFIG']";

        public SystemConfigData(XmlDocument xmlDoc, Indicator indicator) : base(xmlDoc, XPATH, indicator, MAX_BOARDS)
        {
        }

        /// <summary>
        /// One line per board; board #1 holds cells 5 to 8, each next board the next four.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            var sb = new StringBuilder(MaxPrintLength);
            sb.Append(pc.SectionToken + "System Configuration - Board Assignments\r\n");
            for (int board = 1; board <= MAX_BOARDS; board++)
            {
                sb.Append(string.Format("4-Channel Load Cell Board #{0} (Cells {1} - {2}): {3}\r\n", board, board * 4 + 1, board * 4 + 4, Parameters["FCB.ID#" + board]));
            }
            sb.Append("\r\n");
            return sb.ToString();
        }
    }
}
