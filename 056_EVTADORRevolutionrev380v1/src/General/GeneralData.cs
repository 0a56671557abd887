/*
 * Reads the General dataset of an indicator's XML configuration and renders it as a printable text
 * section. The constructor hands a fixed XPath and the value 35 to IndicatorChildBase.
 * GetPrintData looks up values in the inherited Parameters collection by the key constants
 * declared here. It writes a Features heading, one label and value line per key and a blank line,
 * then appends the print text of each child that also implements IChildPrint.
 */
using EVTADOR.Revolution.rev380.v1.Base;
using EVTADOR.Revolution.Interfaces;
using System;
using System.Linq;
using System.Text;
using System.Xml;

namespace EVTADOR.Revolution.rev380.v1.General
{
    public sealed class GeneralData : IndicatorChildBase, IChildPrint
    {
        /// <summary>
        /// Each constant is a lookup key into Parameters; the printed labels and line order are set
        /// separately in GetPrintData.
        /// </summary>
        public const String UNIT_ID = "UID";
        public const String REGULATORY_MODE = "REGULAT";
        public const String CONSECUTIVE_NUMBER_START = "CONSTUP";
        public const String CONSECUTIVE_NUMBER = "CONSNUM";
        public const String KEYBOARD_LOCK = "KYBDLK";
        public const String ZERO_KEYBOARD_LOCK = "ZERONLY";
        public const String DATE_FORMAT = "DATEFMT";
        public const String DATE_SEPARATOR = "DATESEP";
        public const String TIME_FORMAT = "TIMEFMT";
        public const String TIME_SEPARATOR = "TIMESEP";
        public const String GRAVITY_ADJUST = "LOCALE";
        public const String DEST_GRAV_LOC = "DEST.GRAV.LOC";
        public const String GRAV_LOC = "GRAV.LOC";
        public const String POWERSAVEMODE = "POWERSAVEMODE";
        public const String AUTOFFTIME = "AUTOFFTIME";
        public const String BATTERYINSTALLED = "BATTERYINSTALLED";
        public const String BRIGHTNESS = "BRIGHTNESS";
        /// <summary>
        /// Matches the Dataset element whose type attribute is General, anywhere under
        /// Revolution/Indicator.
        /// </summary>
        private const String XPATH = "//Revolution/Indicator/Dataset[@type='General']";
        public GeneralData(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, XPATH, indicator, 35) { }
        String IChildPrint.GetPrintData(IPrintController pc)
        {
            // MaxPrintLength is only an initial capacity; the builder grows if the text runs
            // longer.
            StringBuilder data = new StringBuilder(MaxPrintLength);
            // Lines end in a fixed CRLF rather than Environment.NewLine, so output is the same on
            // every platform.
            data.Append(pc.SectionToken + "Features\r\n");
            data.Append(String.Format("Regulatory Mode{0}{1}\r\n", ": ", Parameters[REGULATORY_MODE]));
            data.Append(String.Format("Consecutive Number Start{0}{1}\r\n", ": ", Parameters[CONSECUTIVE_NUMBER_START]));
            data.Append(String.Format("Consecutive Number{0}{1}\r\n", ": ", Parameters[CONSECUTIVE_NUMBER]));
            // If Parameters[UNIT_ID] is 7, this appends "Unit ID: 7" followed by CRLF.
            data.Append(String.Format("Unit ID{0}{1}\r\n", ": ", Parameters[UNIT_ID]));
            data.Append(String.Format("Time Seperator{0}{1}\r\n", ": ", Parameters[TIME_SEPARATOR]));
            data.Append(String.Format("Time Format{0}{1}\r\n", ": ", Parameters[TIME_FORMAT]));
            data.Append(String.Format("Date Seperator{0}{1}\r\n", ": ", Parameters[DATE_SEPARATOR]));
            data.Append(String.Format("Date Format{0}{1}\r\n", ": ", Parameters[DATE_FORMAT]));
            data.Append(String.Format("Gravity Adjustment{0}{1}\r\n", ": ", Parameters[GRAVITY_ADJUST]));
            data.Append(String.Format("Destination Gravity Factor{0}{1}\r\n", ": ", Parameters[DEST_GRAV_LOC]));
            data.Append(String.Format("Origin Gravity Factor{0}{1}\r\n", ": ", Parameters[GRAV_LOC]));
            data.Append(String.Format("Power Save Mode{0}{1}\r\n", ": ", Parameters[POWERSAVEMODE]));
            data.Append(String.Format("Auto Off Time{0}{1}\r\n", ": ", Parameters[AUTOFFTIME]));
            data.Append(String.Format("Battery Installed{0}{1}\r\n", ": ", Parameters[BATTERYINSTALLED]));
            data.Append(String.Format("Brightness{0}{1}\r\n", ": ", Parameters[BRIGHTNESS]));
            // The blank line separates this section from any child sections appended after it.
            data.Append("\r\n");
            // With no children, the result is this section alone.
            if (Children != null)
            {
                foreach (IndicatorChildBase ictd in Children)
                {
                    // The as-cast gives null for children without IChildPrint, so those are
                    // skipped rather than throwing.
                    IChildPrint icp = ictd as IChildPrint;
                    if (icp != null)
                    {
                        data.Append(icp.GetPrintData(pc));
                    }
                }
            }
            return data.ToString();
        }
    }
}
