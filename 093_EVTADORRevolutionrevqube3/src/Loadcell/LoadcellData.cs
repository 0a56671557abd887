/*
 * Holds one load cell's settings, which the base class reads from the LOADCELL dataset of the
 * indicator XML, and formats them as a printable section. The constructor and the XML load both
 * fill the ID and serial number from the command suffix with any leading '#' removed, so each load
 * cell gets its own default.
 */
using System.Text;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Library.Stream;
using EVTADOR.Revolution.revqube3.Base;

namespace EVTADOR.Revolution.revqube3.Loadcell
{
    public class LoadcellData : IndicatorChildBase, IChildPrint
    {
        #region Constants

        public const int MAX_LOADCELL_COMPONENTS = 24;

        public const string CMD_LC_CAPACITY = "LC.CAPACITY";
        public const string CMD_LC_ID = "LC.ID";
        public const string CMD_LC_SENS = "LC.SENS";
        public const string CMD_LC_TRIM = "LC.TRIM";
        public const string CMD_LC_SRLNUM = "LC.SRLNUM";

        private const string XPATH = "//Revolution/Indicator/Dataset[@type='LOADCELL']";

        #endregion

        #region Constructor

        public LoadcellData(
            XmlDocument xmlDoc,
            Indicator indicator,
            string commandSuffix) : base(xmlDoc, XPATH, indicator, 6, commandSuffix)
        {
            //Override default values with suffix
            Parameters[CMD_LC_ID].Value = "LC" + commandSuffix.TrimStart('#');
            // For example, the suffix "#3" gives the ID "LC3" and the serial number "S/N#3".
            Parameters[CMD_LC_SRLNUM].Value = "S/N#" + commandSuffix.TrimStart('#');
            // Clears the dirty state after the defaults are written, so the generated values alone
            // do not mark the object as changed.
            MarkAsNotDirty();
        }

        #endregion

        string IChildPrint.GetPrintData(IPrintController pc)
        {
            // MaxPrintLength only sets the starting capacity; the builder grows if the text is
            // longer.
            var sb = new StringBuilder(MaxPrintLength);

            sb.Append(pc.SectionToken + "Loadcell " + CommandSuffix + "\r\n");
            sb.Append($"Capacity{": "}{Parameters[CMD_LC_CAPACITY]}\r\n");
            sb.Append($"ID{": "}{Parameters[CMD_LC_ID]}\r\n");
            sb.Append($"Serial Number{": "}{Parameters[CMD_LC_SRLNUM]}\r\n");
            sb.Append($"Sensitivity{": "}{Parameters[CMD_LC_SENS]}\r\n");
            sb.Append($"Trim{": "}{Parameters[CMD_LC_TRIM]}\r\n");

            // A trailing blank line separates this section from the next.
            sb.Append("\r\n");

            return sb.ToString();
        }

        protected override void LoadXmlParameters(string xpathRoot)
        {
            // The base load runs first, so the checks below see the values read from XML and
            // replace only empty ones.
            base.LoadXmlParameters(xpathRoot);

            //Check if user used dummy values
            if (Parameters[CMD_LC_ID].ToString().Length == 0)
            {
                Parameters[CMD_LC_ID].Value = "LC" + CommandSuffix.TrimStart('#');
            }

            if (Parameters[CMD_LC_SRLNUM].ToString().Length == 0)
            {
                Parameters[CMD_LC_SRLNUM].Value = "S/N#" + CommandSuffix.TrimStart('#');
            }
        }

    }
}
