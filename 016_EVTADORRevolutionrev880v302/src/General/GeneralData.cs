/*
 * Wraps the general-features dataset, which it picks out of the configuration XML with a fixed
 * XPath, and exposes its setting keys as constants for lookups in Parameters. On construction it
 * builds an IndustrialModeData child over ConfigDoc and registers it with AddChild, so the
 * regulatory sub-settings belong to this dataset. Printing writes a Features section from its own
 * parameters. It then appends the output of every child that implements IChildPrint. The
 * industrial child can also be reached directly through IndustrialModeSettings.
 */
using System.Text;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev880.v302.Base;

namespace EVTADOR.Revolution.rev880.v302.General
{
    public sealed class GeneralData : IndicatorChildBase, IChildPrint
    {
        /// <summary>
        /// Keys into Parameters. GetPrintData prints every one of them except PWD_SETUP and
        /// PWD_USER. The value of REGULATORY_MODE, "REGULAT", is the same key that
        /// IndustrialModeData uses to read the regulatory mode from Indicator.GeneralFeatures.
        /// </summary>
        public const string BATCHING = "BATCHNG";
        public const string CONSECUTIVE_NUMBER_START = "CONSTUP";
        public const string CONSECUTIVE_NUMBER = "CONSNUM";
        public const string DATE_FORMAT = "DATEFMT";
        public const string DATE_SEPARATOR = "DATESEP";
        public const string DECIMAL_FORMAT = "DECFMT";
        public const string ELEV_LOC = "ELEV.LOC";
        public const string GRAVITY_ADJUST = "GRAVADJ";
        public const string KEYLOCK_GROSSNET = "KEYLCK.GROSSNET";
        public const string KEYLOCK_MENU = "KEYLCK.MENU";
        public const string KEYLOCK_PRINT = "KEYLCK.PRINT";
        public const string KEYLOCK_TARE = "KEYLCK.TARE";
        public const string KEYLOCK_UNITS = "KEYLCK.UNITS";
        public const string KEYLOCK_ZERO = "KEYLCK.ZERO";
        public const string KEYLOCK_NUM = "KEYLCK.NUM";
        public const string KEYLOCK_DOT = "KEYLCK.DOT";
        public const string KEYLOCK_CLR = "KEYLCK.CLR";
        public const string LAT_LOC = "LAT.LOC";
        public const string PWD_SETUP = "PWD.SETUP";
        public const string PWD_USER = "PWD.USER";
        public const string REGULATORY_MODE = "REGULAT";
        public const string REGULATORY_WORDING = "REGWORD";
        public const string TIME_FORMAT = "TIMEFMT";
        public const string TIME_SEPARATOR = "TIMESEP";
        public const string UNIT_ID = "UID";

        // Fieldbus
        public const string FB_BYTESWAP1 = "FB.BYTESWAP#1";
        public const string FB_DEVICENETADDRESS1 = "FB.DEVICENETADDRESS#1";
        public const string FB_PROFIBUSADDRESS1 = "FB.PROFIBUSADDRESS#1";

        /// <summary>
        /// Matches a Dataset element whose type attribute is General, at any depth under
        /// Revolution/Indicator. It is handed to the base constructor together with the document.
        /// </summary>
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='General']";

        /// <summary>
        /// Set once by CreateChildren. AddChild also places it in Children, so printing reaches it
        /// through the Children loop rather than through this field.
        /// </summary>
        private IndustrialModeData m_industMode;

        /// <summary>
        /// The child is built only after the base constructor has run, because CreateChildren reads
        /// the inherited ConfigDoc and Indicator.
        /// </summary>
        public GeneralData(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, XPATH, indicator, 35)
        {
            CreateChildren();
        }

        private void CreateChildren()
        {
            m_industMode = new IndustrialModeData(ConfigDoc, this.Indicator);
            AddChild(m_industMode);
        }

        #region IChildPrint Members

        /// <summary>
        /// Output order is a header of pc.SectionToken plus "Features", then one "Label: value"
        /// line per parameter with CRLF endings, then a blank line, then each printable child's
        /// text. For example, the industrial regulatory section starts right after that blank line.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            // MaxPrintLength only sets the initial capacity, and the builder grows if the report
            // is longer.
            StringBuilder rep = new StringBuilder(MaxPrintLength);

            rep.Append(pc.SectionToken + "Features\r\n");
            rep.Append("Regulatory Wording: " + Parameters[GeneralData.REGULATORY_WORDING].ToString() + "\r\n");
            rep.Append("Regulatory Mode: " + Parameters[GeneralData.REGULATORY_MODE].ToString() + "\r\n");
            rep.Append("Consecutive Number Start: " + Parameters[GeneralData.CONSECUTIVE_NUMBER_START].ToString() + "\r\n");
            rep.Append("Consecutive Number: " + Parameters[GeneralData.CONSECUTIVE_NUMBER].ToString() + "\r\n");
            rep.Append("Unit ID: " + Parameters[GeneralData.UNIT_ID].ToString() + "\r\n");
            rep.Append("Decimal Format: " + Parameters[GeneralData.DECIMAL_FORMAT].ToString() + "\r\n");
            rep.Append("Time Seperator: " + Parameters[GeneralData.TIME_SEPARATOR].ToString() + "\r\n");
            rep.Append("Time Format: " + Parameters[GeneralData.TIME_FORMAT].ToString() + "\r\n");
            rep.Append("Date Seperator: " + Parameters[GeneralData.DATE_SEPARATOR].ToString() + "\r\n");
            rep.Append("Date Format: " + Parameters[GeneralData.DATE_FORMAT].ToString() + "\r\n");
            rep.Append("Keylock - GrossNet: " + Parameters[GeneralData.KEYLOCK_GROSSNET].ToString() + "\r\n");
            rep.Append("Keylock - Menu: " + Parameters[GeneralData.KEYLOCK_MENU].ToString() + "\r\n");
            rep.Append("Keylock - Tare: " + Parameters[GeneralData.KEYLOCK_TARE].ToString() + "\r\n");
            rep.Append("Keylock - Print: " + Parameters[GeneralData.KEYLOCK_PRINT].ToString() + "\r\n");
            rep.Append("Keylock - Units: " + Parameters[GeneralData.KEYLOCK_UNITS].ToString() + "\r\n");
            rep.Append("Keylock - Zero: " + Parameters[GeneralData.KEYLOCK_ZERO].ToString() + "\r\n");
            rep.Append("Keylock - Number: " + Parameters[GeneralData.KEYLOCK_NUM].ToString() + "\r\n");
            rep.Append("Keylock - Decimal Point: " + Parameters[GeneralData.KEYLOCK_DOT].ToString() + "\r\n");
            rep.Append("Keylock - Clear: " + Parameters[GeneralData.KEYLOCK_CLR].ToString() + "\r\n");

            rep.Append("Gravity Adjustment: " + Parameters[GeneralData.GRAVITY_ADJUST].ToString() + "\r\n");
            rep.Append("Elevation: " + Parameters[GeneralData.ELEV_LOC].ToString() + "\r\n");
            rep.Append("Latitude: " + Parameters[GeneralData.LAT_LOC].ToString() + "\r\n");
            rep.Append("Batching: " + Parameters[GeneralData.BATCHING].ToString() + "\r\n");

            rep.Append("Fieldbus Byteswapping: " + Parameters[GeneralData.FB_BYTESWAP1].ToString() + "\r\n");
            rep.Append("Fieldbus Devicenet Address: " + Parameters[GeneralData.FB_DEVICENETADDRESS1].ToString() + "\r\n");
            rep.Append("Fieldbus Profibus Address: " + Parameters[GeneralData.FB_PROFIBUSADDRESS1].ToString() + "\r\n");
            rep.Append("\r\n");

            // Children are enumerated as IndicatorChildBase. Only those that also implement
            // IChildPrint add text, and the rest are skipped without output.
            foreach (IndicatorChildBase ic in Children)
            {
                if (ic is IChildPrint)
                    rep.Append(((IChildPrint)ic).GetPrintData(pc));
            }

            return rep.ToString();
        }

        #endregion

        /// <summary>
        /// Returns the child created during construction, which is never null once the constructor
        /// has finished.
        /// </summary>
        public IndustrialModeData IndustrialModeSettings
        {
            get { return m_industMode; }
        }
    }
}
