/*
 * Holds the indicator's General dataset, read from the configuration XML at the General dataset
 * node, and owns two child datasets: industrial regulatory settings and soft keys. Create hands
 * out one shared instance until Dispose clears it, and the constructor builds both children at
 * once so they exist before any send or print. Sending walks the parameters first and notes
 * whether regulatory mode is set to an INDUST value; it then sends the children, skipping the
 * industrial child unless that mode was seen. Printing lists the parameters under fixed labels,
 * then appends each printable child's section.
 */
using System;
using System.Collections;
using System.Linq;
using System.Text;
using System.Xml;
using System.Text.RegularExpressions;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev820.v314.Base;

namespace EVTADOR.Revolution.rev820.v314.General
{
    public sealed class GeneralData : IndicatorChildBase, IChildPrint, IDisposable
    {
        /// <summary>
        /// Parameter keys used by GetPrintData and Validate, and by the regulatory check in
        /// SendToIndicatorImpl; these exact strings must match the keys held in Parameters.
        /// </summary>
        public const string ADDRESS_ONE = "CONTACT.ADDR1";
        public const string ADDRESS_TWO = "CONTACT.ADDR2";
        public const string BATCHNG = "BATCHNG";
        public const string COMPANY_NAME = "CONTACT.COMPANY";
        public const string CONFIGURATION_PASSWORD = "CFGPWD";
        public const string CONSECUTIVE_NUMBER_START = "CONSTUP";
        public const string CONSECUTIVE_NUMBER = "CONSNUM";
        public const string CONTACT_ONE = "CONTACT.NAME1";
        public const string CONTACT_TWO = "CONTACT.NAME2";
        public const string DATE_FORMAT = "DATEFMT";
        public const string DATE_SEPARATOR = "DATESEP";
        public const string DECIMAL_FORMAT = "DECFMT";
        public const string DISPLAY_RATE = "DSPRATE";
        public const string ELEVATION = "ELEV.LOC";
        public const string EMAIL_ADDRESS = "CONTACT.EMAIL";
        public const string GRAVITY_COMPENSATION = "GRAVADJ";
        public const string IMAGE = "IMAGE";
        public const string KEYBOARD_LOCK = "KYBDLK";
        public const string LATITUDE = "LAT.LOC";
        public const string NEXT_CAL_DATE = "NEXTCAL";
        public const string NUMBER_WIDGETS = "WDGT#1";
        public const string PHONE_ONE = "CONTACT.PHONE1";
        public const string PHONE_TWO = "CONTACT.PHONE2";
        public const string REGULATORY_MODE = "REGULAT";
        public const string REGULATORY_WORDING = "REGWORD";
        public const string SETPOINT_PASSWORD = "SPPWD";
        public const string SMTP_ADDRESS = "ALERT.SERV";
        public const string TALLYROLL = "ALIBI";
        public const string TIME_FORMAT = "TIMEFMT";
        public const string TIME_SEPARATOR = "TIMESEP";
        public const string TRUCK_MODE = "TRUCK";
        public const string UNIT_ID = "UID";
        /// <summary>
        /// XPath that selects this dataset's node in the configuration document; it is passed to
        /// the base constructor.
        /// </summary>
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='General']";

        private IndustrialModeData m_industMode;
        /// <summary>
        /// Shared by every Create call and set back to null by Dispose, so the next Create builds a
        /// new instance.
        /// </summary>
        private static GeneralData m_singletonInstance;
        private SoftKeyData m_softKeys;

        private GeneralData(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, XPATH, indicator, 35)
        {
            // Runs after the base constructor, so ConfigDoc and Indicator are available when
            // CreateChildren passes them to the children's Create methods.
            CreateChildren();
        }

        /// <summary>
        /// Returns false as soon as any parameter or child send fails, and later items are not
        /// sent; it returns true only when every attempted send succeeds.
        /// </summary>
        protected override bool SendToIndicatorImpl(IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc)
        {
            bool regMode = false;
            foreach (DictionaryEntry de in Parameters)
            {
                // A parameter whose command contains REGULAT and whose text contains INDUST turns
                // on the industrial child. The flag is read only after this whole loop, so the
                // parameter's position in the dictionary does not matter. For example, REGULAT =
                // INDUST sends the industrial dataset, and any other value skips it.
                if (((SerialCommandBase)de.Value).EDPCommand.Contains(REGULATORY_MODE) && ((SerialCommandBase)de.Value).ToString().Contains("INDUST"))
                {//we set it.
                    regMode = true;
                }
                if (!((SerialCommandBase)de.Value).SendToIndicator(IndicatorComm, callbackFunc))
                {
                    return false;
                }
            }
            if (this.Children != null)
            {
                // Only the industrial child is filtered, by its type; every other child, such as
                // the soft keys, is always sent, in the order it was added.
                foreach (IndicatorChildBase child in Children)
                { //send children. Only Send Ind Children if Flag is set.
                    if (!(child is IndustrialModeData) || regMode)
                    {
                        if (!child.SendToIndicator(IndicatorComm, callbackFunc))
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Only SMTP_ADDRESS and EMAIL_ADDRESS are checked; every other command, and an empty value
        /// for either of these, is accepted.
        /// </summary>
        protected override bool Validate(string command, object newValue)
        {
            switch (command)
            {
                case SMTP_ADDRESS:
                    {
                        string str = Convert.ToString(newValue);
                        if (str.Length > 0)
                        {
                            string sAddressRegEx = @"(?:(?:25[0-5]|2[0-4]\d|[01]\d\d|\d?\d)(?(?=\.?\d)\.)){4}";
                            Regex addressDupRegEx = new Regex(sAddressRegEx, (RegexOptions.Singleline));
                            Match addrMatch = addressDupRegEx.Match(str);
                            if (!addrMatch.Success)
                            {
                                return false;
                            }
                        }
                        break;
                    }
                case EMAIL_ADDRESS:
                    {
                        string str = Convert.ToString(newValue);
                        if (str.Length > 0)
                        {
                            // Requires word characters, an @, and a domain with at least one
                            // dot-separated part after it. A value with no dot after the @ fails.
                            // Like the address check, the match is not anchored.
                            string sEMailRegEx = @"\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*";
                            Regex emailDupRegEx = new Regex(sEMailRegEx, (RegexOptions.Singleline));
                            Match emailMatch = emailDupRegEx.Match(str);
                            if (!emailMatch.Success)
                            {
                                return false;
                            }
                        }
                        break;
                    }
            }
            return true;
        }

        private void CreateChildren()
        {
            // Both Create calls return shared instances, so these children are the same objects
            // that any other caller of those Create methods receives.
            m_industMode = IndustrialModeData.Create(this.ConfigDoc, this.Indicator);
            m_softKeys = SoftKeyData.Create(this.ConfigDoc, this.Indicator);

            // The add order sets the order in which children are sent and printed: industrial
            // settings come before soft keys.
            AddChild(m_industMode);
            AddChild(m_softKeys);
        }

        string IChildPrint.GetPrintData(IPrintController pc)
        {
            // MaxPrintLength only sets the builder's starting capacity; longer output still grows
            // the builder.
            StringBuilder sb = new StringBuilder(MaxPrintLength);
            sb.Append(pc.SectionToken + "Features\r\n");
            sb.Append("Truck Mode: " + Parameters[TRUCK_MODE].ToString() + "\r\n");
            sb.Append("Keyboard Lock: " + Parameters[KEYBOARD_LOCK].ToString() + "\r\n");
            sb.Append("Regulatory Wording: " + Parameters[REGULATORY_WORDING].ToString() + "\r\n");
            sb.Append("Regulatory Mode: " + Parameters[REGULATORY_MODE].ToString() + "\r\n");
            sb.Append("Consecutive Number Start: " + Parameters[CONSECUTIVE_NUMBER_START].ToString() + "\r\n");
            sb.Append("Consecutive Number: " + Parameters[CONSECUTIVE_NUMBER].ToString() + "\r\n");
            sb.Append("Unit ID: " + Parameters[UNIT_ID].ToString() + "\r\n");
            sb.Append("Decimal Format: " + Parameters[DECIMAL_FORMAT].ToString() + "\r\n");
            sb.Append("Time Seperator: " + Parameters[TIME_SEPARATOR].ToString() + "\r\n");
            sb.Append("Time Format: " + Parameters[TIME_FORMAT].ToString() + "\r\n");
            sb.Append("Date Seperator: " + Parameters[DATE_SEPARATOR].ToString() + "\r\n");
            sb.Append("Date Format: " + Parameters[DATE_FORMAT].ToString() + "\r\n");
            sb.Append("Display Rate: " + Parameters[DISPLAY_RATE].ToString() + "\r\n");
            sb.Append("Elevation: " + Parameters[ELEVATION].ToString() + "\r\n");
            sb.Append("Latitude: " + Parameters[LATITUDE].ToString() + "\r\n");
            sb.Append("Gravity Compensation: " + Parameters[GRAVITY_COMPENSATION].ToString() + "\r\n");
            sb.Append("Company Name: " + Parameters[COMPANY_NAME].ToString() + "\r\n");
            sb.Append("Address One: " + Parameters[ADDRESS_ONE].ToString() + "\r\n");
            sb.Append("Address Two: " + Parameters[ADDRESS_TWO].ToString() + "\r\n");
            sb.Append("Contact One: " + Parameters[CONTACT_ONE].ToString() + "\r\n");
            sb.Append("Contact Two: " + Parameters[CONTACT_TWO].ToString() + "\r\n");
            sb.Append("Phone One: " + Parameters[PHONE_ONE].ToString() + "\r\n");
            sb.Append("Phone Two: " + Parameters[PHONE_TWO].ToString() + "\r\n");
            sb.Append("Email Address: " + Parameters[EMAIL_ADDRESS].ToString() + "\r\n");
            sb.Append("SMTP Server Address: " + Parameters[SMTP_ADDRESS].ToString() + "\r\n");
            sb.Append("Next Calibration Date: " + Parameters[NEXT_CAL_DATE].ToString() + "\r\n");
            sb.Append("Batching: " + Parameters[BATCHNG].ToString() + "\r\n");
            sb.Append("Alibi: " + Parameters[TALLYROLL].ToString() + "\r\n");
            sb.Append("Number of Weight Widgets: " + Parameters[NUMBER_WIDGETS].ToString() + "\r\n");
            sb.Append("\r\n");
            // Only children that implement IChildPrint add a section; the others are skipped
            // without output.
            foreach (IndicatorChildBase child in this.Children)
            {
                IChildPrint printChild = child as IChildPrint;
                if (printChild != null)
                {
                    sb.Append(printChild.GetPrintData(pc));
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Later calls return the existing instance and ignore their xmlDoc and indicator arguments
        /// until Dispose has run.
        /// </summary>
        public static GeneralData Create(XmlDocument xmlDoc, Indicator indicator)
        {
            if (m_singletonInstance == null)
            {
                m_singletonInstance = new GeneralData(xmlDoc, indicator);
            }

            return m_singletonInstance;
        }

        #region IDisposable Members

        /// <summary>
        /// Clearing the static field lets the next Create build a fresh instance. Disposing the
        /// industrial child also clears that child's own shared instance, so a rebuilt GeneralData
        /// gets a new one.
        /// </summary>
        public void Dispose()
        {
            m_singletonInstance = null;
            m_industMode.Dispose();
            m_industMode = null;
            m_softKeys.Dispose();
            m_softKeys = null;
        }

        #endregion IDisposable Members

        #region Properties

        /// <summary>
        /// The industrial child created in the constructor; it is null after Dispose.
        /// </summary>
        public IndustrialModeData IndustrialModeSettings
        {
            get { return m_industMode; }
        }

        public SoftKeyData SoftKeys
        {
            get { return m_softKeys; }
        }

        #endregion Properties
    }
}
