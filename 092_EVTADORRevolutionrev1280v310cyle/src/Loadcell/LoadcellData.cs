/*
 * Holds one loadcell's parameter set, read from the LOADCELL dataset node of the indicator XML.
 * The ID and serial number default to text built from the command suffix. Its print method writes
 * the five loadcell parameters as a titled, line-per-field text block.
 */
using System;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev1280.v310.cyleDex3.Base;

namespace EVTADOR.Revolution.rev1280.v310.cyleDex3.Loadcell
{
    public class LoadcellData : IndicatorChildBase, IChildPrint
    {
        ///////////////////////////////////////////////////////////////////////
        //PUBLIC constants
        ///////////////////////////////////////////////////////////////////////
        public const int    MAX_LOADCELL_COMPONENTS = 24;

        public const string CMD_LC_CAPACITY             = "IQ3.LC.CAPACITY";
        public const string CMD_LC_ID                   = "IQ3.LC.ID";
        public const string CMD_LC_SENS                 = "IQ3.LC.SENS";
        public const string CMD_LC_TRIM                 = "IQ3.LC.TRIM";
        public const string CMD_LC_SRLNUM               = "IQ3.LC.SRLNUM";
        private const string XPATH                      = "//Revolution/Indicator/cyleDex3/Dataset[@type='LOADCELL']";

        public LoadcellData(XmlDocument xmlDoc, Indicator indicator, string commandSuffix) :
            base(xmlDoc, XPATH, indicator, (int)Enum_Dataset_Types.LOADCELL, commandSuffix)
        {
            // The suffix loses all its leading '#' characters, so "#3" gives "LC3" and "S/N#3",
            // and "##3" also gives "LC3".
            Parameters[CMD_LC_ID].Value = "LC" + commandSuffix.TrimStart(new char[1] { '#' });
            Parameters[CMD_LC_SRLNUM].Value = "S/N#" + commandSuffix.TrimStart(new char[1] { '#' });
            // Runs after both assignments, so the defaults set here leave the object in its
            // not-dirty state.
            MarkAsNotDirty();
        }

        string IChildPrint.GetPrintData(IPrintController pc)
        {
            // MaxPrintLength only sets the starting capacity; the builder grows if the text is
            // longer.
            StringBuilder sb = new StringBuilder((MaxPrintLength));

            sb.Append(pc.SectionToken + "Loadcell " + CommandSuffix + "\r\n");
            // Format turns each parameter object into text through its ToString, and {0} is always
            // ": ".
            sb.Append(string.Format("Capacity{0}{1}\r\n", ": ", Parameters[CMD_LC_CAPACITY]));
            sb.Append(string.Format("ID{0}{1}\r\n", ": ", Parameters[CMD_LC_ID]));
            sb.Append(string.Format("Serial Number{0}{1}\r\n", ": ", Parameters[CMD_LC_SRLNUM]));
            sb.Append(string.Format("Sensitivity{0}{1}\r\n", ": ", Parameters[CMD_LC_SENS]));
            sb.Append(string.Format("Trim{0}{1}\r\n", ": ", Parameters[CMD_LC_TRIM]));
            sb.Append("\r\n");

            return sb.ToString();
        }

        protected override void LoadXmlParameters(string xpathRoot)
        {
            base.LoadXmlParameters(xpathRoot);
            // A default is written only when the text read from XML is empty, so an ID loaded from
            // the file is kept.
            if (Parameters[CMD_LC_ID].ToString().Length == 0)
            {
                Parameters[CMD_LC_ID].Value = "LC" + CommandSuffix.TrimStart(new char[1] { '#' }); //default -> LC### for module #
            }
            if (Parameters[CMD_LC_SRLNUM].ToString().Length == 0)
            {
                Parameters[CMD_LC_SRLNUM].Value = "S/N#" + CommandSuffix.TrimStart(new char[1] { '#' });
            }
        }
    }
}
