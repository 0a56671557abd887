/*
 * Holds the indicator's general settings, which the base class reads from the General dataset of
 * the XML document, and formats them as a "Features" print section. Each public constant is the
 * command key for one setting and indexes the inherited Parameters. The print order does not
 * follow the order of the constants, so each line looks up its value by key.
 */
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev882d.v1.Base;

namespace EVTADOR.Revolution.rev882d.v1.General
{
    public sealed class GeneralData : IndicatorChildBase, IChildPrint
    {
        public const string AUDITPRINTPORT = "AUDITPRINTPORT";
        public const string CLEARTOTAL1WITHPRINT = "CLEARTOTAL1WITHPRINT";
        public const string CLEARTOTAL2WITHPRINT = "CLEARTOTAL2WITHPRINT";
        /// <summary>
        /// The key text is "BATCHNG", not the constant's name, and lookups use the text exactly as
        /// written.
        /// </summary>
        public const string BATCHING = "BATCHNG";
        public const string UNIT_ID = "UID";
        /// <summary>
        /// As the print labels show, CONSNUM holds the current consecutive number and CONSTUP holds
        /// its start value.
        /// </summary>
        public const string CONSECUTIVE_NUMBER = "CONSNUM";
        public const string CONSECUTIVE_NUMBER_START = "CONSTUP";
        /// <summary>
        /// Each KEYLCK key holds the lock setting for one key. It prints as "Keylock - " followed
        /// by a label, and that label can differ from the key suffix, such as "Number" for NUM.
        /// </summary>
        public const string KEYLOCK_CLR = "KEYLCK.CLR";
        public const string KEYLOCK_DOT = "KEYLCK.DOT";
        public const string KEYLOCK_F1 = "KEYLCK.F1";
        public const string KEYLOCK_F2 = "KEYLCK.F2";
        public const string KEYLOCK_F3 = "KEYLCK.F3";
        public const string KEYLOCK_F4 = "KEYLCK.F4";
        public const string KEYLOCK_MENU = "KEYLCK.MENU";
        public const string KEYLOCK_MODE = "KEYLCK.MODE";
        public const string KEYLOCK_NUM = "KEYLCK.NUM";
        public const string KEYLOCK_PRINT = "KEYLCK.PRINT";
        public const string KEYLOCK_SETPOINT = "KEYLCK.SETPOINT";
        public const string KEYLOCK_ZERO = "KEYLCK.ZERO";
        public const string PWD_SETUP = "PWD.SETUP";
        public const string PWD_USER = "PWD.USER";
        public const string PWD_TOTALIZER = "PWD.TOTALIZER";
        public const string DATE_FORMAT = "DATEFMT";
        public const string DATE_SEPARATOR = "DATESEP";
        public const string TIME_FORMAT = "TIMEFMT";
        public const string TIME_SEPARATOR = "TIMESEP";
        public const string DECIMAL_FORMAT = "DECFMT";

        private const string XPATH = "//Revolution/Indicator/Dataset[@type='General']";
        public GeneralData(System.Xml.XmlDocument xmlDoc, Indicator indicator) : base(xmlDoc, XPATH, indicator, 35) 
        {
            CreateChildren();
        }

        private void CreateChildren()
        {
        }

        /// <summary>
        /// This is an explicit interface implementation, so callers reach it only through an
        /// IChildPrint reference. Every line ends with a literal "\r\n" rather than
        /// Environment.NewLine, which the Fieldbus print sections use.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder(Base.IndicatorChildBase.MaxPrintLength);

            // The header is the section token followed directly by "Features", with no separator
            // between them.
            sb.Append(pc.SectionToken
                      + "Features\r\n");

            // Each value is looked up in Parameters by its key. For example, if CONSTUP holds 100,
            // this line reads "Consecutive Number Start Value: 100".
            sb.Append(string.Format("Consecutive Number Start Value: {0}\r\n", Parameters[CONSECUTIVE_NUMBER_START]));
            sb.Append(string.Format("Consecutive Number Current Value: {0}\r\n", Parameters[CONSECUTIVE_NUMBER]));
            sb.Append(string.Format("Unit ID: {0}\r\n", Parameters[UNIT_ID]));
            sb.Append(string.Format("Decimal Format: {0}\r\n", Parameters[DECIMAL_FORMAT]));
            sb.Append(string.Format("Time Seperator: {0}\r\n", Parameters[TIME_SEPARATOR]));
            sb.Append(string.Format("Time Format: {0}\r\n", Parameters[TIME_FORMAT]));
            sb.Append(string.Format("Date Seperator: {0}\r\n", Parameters[DATE_SEPARATOR]));
            sb.Append(string.Format("Date Format: {0}\r\n", Parameters[DATE_FORMAT]));
            sb.Append(string.Format("Keylock - Menu: {0}\r\n", Parameters[KEYLOCK_MENU]));
            sb.Append(string.Format("Keylock - Print: {0}\r\n", Parameters[KEYLOCK_PRINT]));
            sb.Append(string.Format("Keylock - Zero: {0}\r\n", Parameters[KEYLOCK_ZERO]));
            sb.Append(string.Format("Keylock - Number: {0}\r\n", Parameters[KEYLOCK_NUM]));
            sb.Append(string.Format("Keylock - Decimal Point: {0}\r\n", Parameters[KEYLOCK_DOT]));
            sb.Append(string.Format("Keylock - Clear: {0}\r\n", Parameters[KEYLOCK_CLR]));
            sb.Append(string.Format("Keylock - Mode: {0}\r\n", Parameters[KEYLOCK_MODE]));
            sb.Append(string.Format("Keylock - Setpoint: {0}\r\n", Parameters[KEYLOCK_SETPOINT]));
            sb.Append(string.Format("Keylock - F1: {0}\r\n", Parameters[KEYLOCK_F1]));
            sb.Append(string.Format("Keylock - F2: {0}\r\n", Parameters[KEYLOCK_F2]));
            sb.Append(string.Format("Keylock - F3: {0}\r\n", Parameters[KEYLOCK_F3]));
            sb.Append(string.Format("Keylock - F4: {0}\r\n", Parameters[KEYLOCK_F4]));
            sb.Append(string.Format("Batching: {0}\r\n", Parameters[BATCHING]));
            sb.Append(string.Format("Audit Print Port: {0}\r\n", Parameters[AUDITPRINTPORT]));
            sb.Append(string.Format("Clear Total 1 with Print: {0}\r\n", Parameters[CLEARTOTAL1WITHPRINT]));
            sb.Append(string.Format("Clear Total 2 with Print: {0}\r\n", Parameters[CLEARTOTAL2WITHPRINT]));
            // The trailing blank line ends the section, matching the blank line that closes each
            // Fieldbus section.
            sb.Append("\r\n");

            return sb.ToString();
        }
    }
}
