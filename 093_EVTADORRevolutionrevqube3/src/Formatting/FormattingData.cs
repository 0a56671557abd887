// From 092_EVTADORRevolutionrev1280v310cyle/src/Formatting/FormattingData.cs (cyleDex3's), namespace renamed, its settings and dataset named without cyleDex3's "IQ3." prefix and cyleDex3 node, as revqube3's own sections name theirs.
using System.Text;
using System.Xml;

using EVTADOR.Revolution.revqube3.Base;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.revqube3.Formatting
{
    public sealed class FormattingData : IndicatorChildBase, IChildPrint
    {
        #region [ Constructor ]

        /// <summary>
        /// Passes MAX_FORMATS (6) to the base as its count, the same number of entries the print
        /// loop walks.
        /// </summary>
        public FormattingData(XmlDocument xmlDoc, Indicator indicator) : base(xmlDoc, XPATH, indicator, MAX_FORMATS) {}
        #endregion [ Constructor ]

        #region [ Public Methods ]

        public string GetPrintData(IPrintController pc)
        {
            var sb = new StringBuilder(MaxPrintLength);

            sb.Append(pc.SectionToken + "Data Formats\r\n");
            for (var i = 0; i < MAX_FORMATS; i++)
            {
                // Each entry is looked up by its FORMAT key. With i = 0, this appends "Format #1:
                // " and then the FMT1 parameter, so the labels are 1-based while the index is
                // 0-based.
                sb.Append($"Format #{i + 1}{": "}{Parameters[FORMAT[i]]}\r\n");
            }

            sb.Append("\r\n");
            return sb.ToString();
        }
        #endregion [ Public Methods ]

        /// <summary>
        /// GetPrintData indexes this array from 0 to MAX_FORMATS - 1, so it must hold at least
        /// MAX_FORMATS keys or the loop goes out of range.
        /// </summary>
        public static readonly string[] FORMAT = {"FMT1", "FMT2", "FMT3", "FMT4", "FMT5", "FMT6"};
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='FORMATS']";
        public const int MAX_FORMATS = 6;
    }
}
