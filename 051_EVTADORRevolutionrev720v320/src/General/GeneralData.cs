// This control class corresponds to the primary XML datatype of "General".
namespace EVTADOR.Revolution.rev720.General
{
    using System;
    using System.Collections;
    using System.Globalization;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Xml;
    using EVTADOR.Revolution.Interfaces;
    using EVTADOR.Revolution.rev720.Base;

    /// <summary>
    /// General Class using a singleton pattern.  This class exposes the data from the XML
    /// related to the indicators General category.
    /// </summary>
    public sealed class GeneralData : IndicatorChildBase, IChildPrint, IDisposable
    {
        /// <summary>
        /// Constants for internal member variable
        /// keys.
        /// </summary>
        public const string ADDRESS_ONE = "CONTACT.ADDR1";
        public const string ADDRESS_TWO = "CONTACT.ADDR2";
        public const string COMPANY_NAME = "CONTACT.COMPANY";
        public const string CONFIGURATION_PASSWORD = "CFGPWD";
        public const string CONSECUTIVE_NUMBER_START = "CONSTUP";
        public const string CONSECUTIVE_NUMBER = "CONSNUM";
        public const string CONTACT_ONE = "CONTACT.NAME1";
        public const string CONTACT_TWO = "CONTACT.NAME2";
        public const string DATE_FORMAT = "DATEFMT";
        public const string DATE_SEPARATOR = "DATESEP";
        public const string DECIMAL_FORMAT = "DECFMT";
        public const string ELEVATION = "ELEV.LOC";
        public const string EMAIL_ADDRESS = "CONTACT.EMAIL";
        public const string GRAVITY_COMPENSATION = "GRAVADJ";
        public const string KEYBOARD_LOCK = "KYBDLK";
        public const string LATITUDE = "LAT.LOC";
        public const string NEXT_CAL_DATE = "NEXTCAL";
        public const string PHONE_ONE = "CONTACT.PHONE1";
        public const string PHONE_TWO = "CONTACT.PHONE2";
        public const string REGULATORY_MODE = "REGULAT";
        public const string REGULATORY_WORDING = "REGWORD";
        public const string SMTP_ADDRESS = "ALERT.SERV";
        public const string TALLYROLL = "ALIBI";
        public const string TIME_FORMAT = "TIMEFMT";
        public const string TIME_SEPARATOR = "TIMESEP";
        public const string TRUCK_MODE = "TRUCK";
        public const string UNIT_ID = "UID";
        public const string DAY_END = "DAY.END";
        public const string DAY_START = "DAY.START";
        public const string SHIFT_1_END = "SHIFT.1.END";
        public const string SHIFT_1_START = "SHIFT.1.START";
        public const string SHIFT_2_END = "SHIFT.2.END";
        public const string SHIFT_2_START = "SHIFT.2.START";
        public const string SHIFT_3_END = "SHIFT.3.END";
        public const string SHIFT_3_START = "SHIFT.3.START";
        public const string PROMPT_COMMENTS = "PROMPT.COMMENTS";
        public const string PROMPT_DELIVERY_NUM = "PROMPT.DELIVERY.NUM";
        public const string PROMPT_DELIVERY_WGT = "PROMPT.DELIVERY.WGT";
        public const string PROMPT_CUSTOMER = "PROMPT.CUSTOMER";
        public const string PROMPT_MATERIAL = "PROMPT.MATERIAL";
        public const string PROMPT_REPRINT = "PROMPT.REPRINT";
        public const string PROMPT_SOURCE = "PROMPT.SOURCE";
        public const string PROMPT_VEHICLE = "PROMPT.VEHICLE";
        public const string PROMPT_PRINT = "PROMPT.PRINT";
        public const string SERIAL_NUMBER = "SERIAL.NUMBER";
        public const string FB_BYTESWAP = "FB.BYTESWAP#2";

        /// <summary>
        /// The relative XPath for the General
        /// section of the Revolution XML schema file.
        /// </summary>
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='General']";

        /// <summary>
        /// Singleton instance of this class.
        /// This member is a place holder to ensure
        /// only one copy of this object is created.
        /// </summary>
        private static GeneralData m_singletonInstance;
        
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GeneralData"/> class.  
        /// This private class constructor calls the base contstructor to fill
        /// the singleton instance of this class.  This class uses the internals
        /// of the base class to validate the existence of the singleton instance
        /// and in this cast uses the Singleton pattern.
        /// </summary>
        /// <param name="xmlDoc">The Rev720XML object.</param>
        /// <param name="indicator">The indicator.</param>
        private GeneralData(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, XPATH, indicator, 35)
        {
            // Builds the IndustrialModeData and SoftKeyData children. It runs inside the private
            // constructor, so both exist before Create hands out the instance.
            CreateChildren();
        }

        #endregion

        #region IChildPrint Members

        /// <summary>
        /// This method returns the child portion of the Print data.  This function is
        /// called by ConfigChildDataController as a result of looping through all of the
        /// child databean objects to assmeble the complete print string.  This is the
        /// IndicatorGeneralData, so results are an entire child printout.
        /// </summary>
        /// <param name="pc">The pc.</param>
        /// <returns>Returns a string of the child databean device settings.</returns>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            // The builder is sized from MaxPrintLength in the base class. It grows if the report
            // runs past that, so the value only affects the first allocation.
            StringBuilder strPrint = new StringBuilder(MaxPrintLength);
            // The section token comes first so the print controller can split the combined report
            // at this section's heading.
            strPrint.Append(pc.SectionToken + "Features\r\n");
            // Each value is printed through its own ToString. A missing key goes to the Parameters
            // indexer, and what that indexer does is defined in the base class.
            strPrint.Append(string.Format("Truck Mode{0}{1}\r\n", ": ", this.Parameters[TRUCK_MODE]));
            strPrint.Append(string.Format("Keyboard Lock{0}{1}\r\n", ": ", this.Parameters[KEYBOARD_LOCK]));
            strPrint.Append(string.Format("Regulatory Wording{0}{1}\r\n", ": ", this.Parameters[REGULATORY_WORDING]));
            strPrint.Append(string.Format("Regulatory Mode{0}{1}\r\n", ": ", this.Parameters[REGULATORY_MODE]));
            strPrint.Append(string.Format("Consecutive Number Start{0}{1}\r\n", ": ", this.Parameters[CONSECUTIVE_NUMBER_START]));
            strPrint.Append(string.Format("Consecutive Number{0}{1}\r\n", ": ", this.Parameters[CONSECUTIVE_NUMBER]));
            strPrint.Append(string.Format("Unit ID{0}{1}\r\n", ": ", this.Parameters[UNIT_ID]));
            strPrint.Append(string.Format("Decimal Format{0}{1}\r\n", ": ", this.Parameters[DECIMAL_FORMAT]));
            strPrint.Append(string.Format("Time Seperator{0}{1}\r\n", ": ", this.Parameters[TIME_SEPARATOR]));
            strPrint.Append(string.Format("Time Format{0}{1}\r\n", ": ", this.Parameters[TIME_FORMAT]));
            strPrint.Append(string.Format("Date Seperator{0}{1}\r\n", ": ", this.Parameters[DATE_SEPARATOR]));
            strPrint.Append(string.Format("Date Format{0}{1}\r\n", ": ", this.Parameters[DATE_FORMAT]));
            strPrint.Append(string.Format("Elevation{0}{1}\r\n", ": ", this.Parameters[ELEVATION]));
            strPrint.Append(string.Format("Latitude{0}{1}\r\n", ": ", this.Parameters[LATITUDE]));
            strPrint.Append(string.Format("Gravity Compensation{0}{1}\r\n", ": ", this.Parameters[GRAVITY_COMPENSATION]));
            strPrint.Append(string.Format("Company Name{0}{1}\r\n", ": ", this.Parameters[COMPANY_NAME]));
            strPrint.Append(string.Format("Address One{0}{1}\r\n", ": ", this.Parameters[ADDRESS_ONE]));
            strPrint.Append(string.Format("Address Two{0}{1}\r\n", ": ", this.Parameters[ADDRESS_TWO]));
            strPrint.Append(string.Format("Contact One{0}{1}\r\n", ": ", this.Parameters[CONTACT_ONE]));
            strPrint.Append(string.Format("Contact Two{0}{1}\r\n", ": ", this.Parameters[CONTACT_TWO]));
            strPrint.Append(string.Format("Phone One{0}{1}\r\n", ": ", this.Parameters[PHONE_ONE]));
            strPrint.Append(string.Format("Phone Two{0}{1}\r\n", ": ", this.Parameters[PHONE_TWO]));
            strPrint.Append(string.Format("Email Address{0}{1}\r\n", ": ", this.Parameters[EMAIL_ADDRESS]));
            strPrint.Append(string.Format("SMTP Server Address{0}{1}\r\n", ": ", this.Parameters[SMTP_ADDRESS]));
            strPrint.Append(string.Format("Next Calibration Date{0}{1}\r\n", ": ", this.Parameters[NEXT_CAL_DATE]));
            strPrint.Append(string.Format("Alibi{0}{1}\r\n", ": ", this.Parameters[TALLYROLL]));
            // ParseExact with "HHmmss" expects exactly six digits, for example "063000", which
            // prints as 6:30 AM in a US culture. An empty value or any other value throws
            // FormatException, and that aborts the whole report.
            strPrint.Append("Start of Day: " + DateTime.ParseExact(this.Parameters[DAY_START].ToString(), "HHmmss", CultureInfo.InvariantCulture).ToShortTimeString() + "\r\n");
            // ToShortTimeString uses the current culture. The same stored value can print as
            // "18:00" on one machine and "6:00 PM" on another.
            strPrint.Append("End of Day: " + DateTime.ParseExact(this.Parameters[DAY_END].ToString(), "HHmmss", CultureInfo.InvariantCulture).ToShortTimeString() + "\r\n");
            strPrint.Append("Start of Shift 1: " + DateTime.ParseExact(this.Parameters[SHIFT_1_START].ToString(), "HHmmss", CultureInfo.InvariantCulture).ToShortTimeString() + "\r\n");
            strPrint.Append("End of Shift 1: " + DateTime.ParseExact(this.Parameters[SHIFT_1_END].ToString(), "HHmmss", CultureInfo.InvariantCulture).ToShortTimeString() + "\r\n");
            strPrint.Append("Start of Shift 2: " + DateTime.ParseExact(this.Parameters[SHIFT_2_START].ToString(), "HHmmss", CultureInfo.InvariantCulture).ToShortTimeString() + "\r\n");
            strPrint.Append("End of Shift 2: " + DateTime.ParseExact(this.Parameters[SHIFT_2_END].ToString(), "HHmmss", CultureInfo.InvariantCulture).ToShortTimeString() + "\r\n");
            strPrint.Append("Start of Shift 3: " + DateTime.ParseExact(this.Parameters[SHIFT_3_START].ToString(), "HHmmss", CultureInfo.InvariantCulture).ToShortTimeString() + "\r\n");
            strPrint.Append("End of Shift 3: " + DateTime.ParseExact(this.Parameters[SHIFT_3_END].ToString(), "HHmmss", CultureInfo.InvariantCulture).ToShortTimeString() + "\r\n");
            strPrint.Append(string.Format("Prompt For Comments{0}{1}\r\n", ": ", this.Parameters[PROMPT_COMMENTS]));
            strPrint.Append(string.Format("Prompt For Delivery Number{0}{1}\r\n", ": ", this.Parameters[PROMPT_DELIVERY_NUM]));
            strPrint.Append(string.Format("Prompt For Delivery Weight{0}{1}\r\n", ": ", this.Parameters[PROMPT_DELIVERY_WGT]));
            strPrint.Append(string.Format("Prompt For Customer{0}{1}\r\n", ": ", this.Parameters[PROMPT_CUSTOMER]));
            strPrint.Append(string.Format("Prompt For Material{0}{1}\r\n", ": ", this.Parameters[PROMPT_MATERIAL]));
            strPrint.Append(string.Format("Prompt For Reprint{0}{1}\r\n", ": ", this.Parameters[PROMPT_REPRINT]));
            strPrint.Append(string.Format("Prompt For Source{0}{1}\r\n", ": ", this.Parameters[PROMPT_SOURCE]));
            strPrint.Append(string.Format("Prompt For Vehicle{0}{1}\r\n", ": ", this.Parameters[PROMPT_VEHICLE]));
            strPrint.Append(string.Format("Weighin Ticket Printing{0}{1}\r\n", ": ", this.Parameters[PROMPT_PRINT]));
            strPrint.Append(string.Format("Advanced Truck Mode Transaction Serial Number{0}{1}\r\n", ": ", this.Parameters[SERIAL_NUMBER]));
            strPrint.Append(string.Format("Fieldbus Byteswap{0}{1}\r\n", ": ", this.Parameters[FB_BYTESWAP]));
            strPrint.Append("\r\n");

            // Child sections are appended after this section's blank line and in the order they
            // were added: industrial mode first, then soft keys.
            if (this.Children != null)
            {
                foreach (IndicatorChildBase child in this.Children)
                {
                    // Only children that implement IChildPrint add text. Any other child is
                    // skipped without an error.
                    IChildPrint childPrint = child as IChildPrint;
                    if (childPrint != null)
                    {
                        strPrint.Append(childPrint.GetPrintData(pc));
                    }
                }
            }

            return strPrint.ToString();
        }

        #endregion

        #region IDisposable Members
        /// <summary>
        /// This method is used to cleanup internal memory structures of GeneralData.
        /// </summary>
        public void Dispose()
        {
            // Clearing the static field lets the next Create build a fresh instance from a new
            // document. Any caller still holding the old reference keeps an object whose children
            // are null.
            m_singletonInstance = null;
            // The children are disposed here, so their own singletons reset together with this
            // one. Calling Dispose a second time throws NullReferenceException, because the
            // properties are already null.
            this.IndustrialModeSettings.Dispose();
            this.IndustrialModeSettings = null;
            this.SoftKeys.Dispose();
            this.SoftKeys = null;
        }
        #endregion

        #region Public Static Methods

        /// <summary>
        /// This method can be called only once, after that,
        /// this method will return the singletonInstance.  The
        /// call to GeneralData.Create can be followed by Dispose
        /// and the resulting object is NULL; this is where this
        /// singleton pattern is inappropriate, but it will work for
        /// demos of factory operating in a single instance.
        /// Here is the sequence to use GeneralData:
        /// Step 1:  Call GeneralData.Create(doc, indicator); (GeneralData singleton is created,
        /// can be called on any subsequent times, and the same instance is returned.
        /// Step 2:  When finished, call Dispose to de-allocate resources for this GeneralData singleton.
        /// Step 3:  Future calls to GeneralData.Create(doc, indicator) will create a new singleton.
        /// </summary>
        /// <param name="xmlDoc">The XML doc.</param>
        /// <param name="indicator">The indicator.</param>
        /// <returns>A single instance of GeneralData object.</returns>
        public static GeneralData Create(XmlDocument xmlDoc, Indicator indicator)
        {
            // Once an instance exists, xmlDoc and indicator are ignored. A second call with a
            // different document still returns the object built from the first. The check and the
            // assignment are not synchronized, so concurrent first calls can each construct an
            // instance.
            return m_singletonInstance ?? (m_singletonInstance = new GeneralData(xmlDoc, indicator));
        }

        /// <summary>
        /// This method is overridden to include logic to send the current truck, keyboard lock,
        /// clock, deveice, regulatory mode, and regulatory editable setting to the indicator.
        /// </summary>
        /// <param name="indicatorComm">The indicator comm.</param>
        /// <param name="callbackFunc">error callback.</param>
        /// <returns>Validity of send to indicator attempt.</returns>
        protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, DownloadErrorHandlerCallback callbackFunc)
        {
            // The industrial children are sent only when the regulatory mode value contains
            // "INDUST". This flag records that for the child loop below.
            var industrialModeEnabled = false;

            foreach (DictionaryEntry param in this.Parameters)
            {
                // Every parameter is cast to SerialCommandBase. A value of any other type throws
                // InvalidCastException. The mode check uses substring matching, so any value
                // containing "INDUST" counts.
                if (((SerialCommandBase)param.Value).EDPCommand.Contains(REGULATORY_MODE) && ((SerialCommandBase)param.Value).ToString().Contains("INDUST"))
                {
                    industrialModeEnabled = true;
                }

                // The byteswap value is stored as "BYTE" or "NONE", but the device takes YES or
                // NO. The command is therefore written by hand instead of through the parameter's
                // own SendToIndicator.
                if (((SerialCommandBase) param.Value).EDPCommand.Contains(FB_BYTESWAP))
                {
                    var commandList = (SerialCommandList)param.Value;
                    // The comparison is case sensitive. A value other than "BYTE" or "NONE" sends
                    // nothing and raises no error.
                    if (commandList.MachineValue == "BYTE")
                    {
                        // After a successful send, the loop moves on. If the send fails, the
                        // callback is asked whether to abort. A true result stops the whole
                        // download, and a false result skips this setting and continues.
                        if (indicatorComm.SendCommand(FB_BYTESWAP + "=YES\r")) continue;
                        if (callbackFunc.Invoke((FB_BYTESWAP + "=YES\r").Trim())) return false;
                    }
                    else if (commandList.MachineValue == "NONE")
                    {
                        if (indicatorComm.SendCommand(FB_BYTESWAP + "=NO\r")) continue;
                        if (callbackFunc.Invoke((FB_BYTESWAP + "=NO\r").Trim())) return false;
                    }
                }
                else
                {
                    // All other parameters use their own send logic. A false result aborts the
                    // download before any child section is sent.
                    if (!((SerialCommandBase)param.Value).SendToIndicator(indicatorComm, callbackFunc))
                    {
                        return false;
                    }
                }
            }

            // Children are sent after all of this section's parameters. Because of that, the mode
            // flag is final before the industrial child is considered.
            if (this.Children != null)
            {
                foreach (IndicatorChildBase child in this.Children)
                {
                    // The industrial settings are skipped completely unless regulatory mode is
                    // industrial. The soft keys are always sent.
                    if (child is IndustrialModeData && !industrialModeEnabled)
                    {
                        continue;
                    }
                    if (!child.SendToIndicator(indicatorComm, callbackFunc))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// The validate.
        /// </summary>
        /// <param name="command">
        /// The command.
        /// </param>
        /// <param name="newValue">
        /// The new value.
        /// </param>
        /// <returns>
        /// Returns bool.
        /// </returns>
        protected override bool Validate(string command, object newValue)
        {
            switch (command)
            {
                // An empty value is accepted, and any other value must contain a dotted quad. The
                // match is not anchored, so extra text around a matching address also passes.
                case SMTP_ADDRESS:
                    var smtpString = Convert.ToString(newValue);
                    // Convert.ToString turns null into an empty string, so a null value is
                    // accepted as empty.
                    if (smtpString.Length != 0 &&
                        !Regex.IsMatch(
                            smtpString,
                            @"(?:(?:25[0-5]|2[0-4]\d|[01]\d\d|\d?\d)(?(?=\.?\d)\.)){4}",
                            RegexOptions.Singleline))
                    {
                        return false;
                    }

                    break;

                case EMAIL_ADDRESS:
                    var emailString = Convert.ToString(newValue);
                    if (emailString.Length != 0 &&
                        !Regex.IsMatch(
                            emailString,
                            @"\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*",
                            RegexOptions.Singleline))
                    {
                        return false;
                    }

                    break;
            }

            // Every key other than the two above is accepted without checks.
            return true;
        }

        #endregion

        /// <summary>
        /// This method is used to create all childdatabean classes within GeneralData.
        /// </summary>
        private void CreateChildren()
        {
            // Both children are singletons. If either already exists from an earlier GeneralData
            // that was never disposed, that existing object is reused, together with its original
            // document.
            this.IndustrialModeSettings = IndustrialModeData.Create(this.ConfigDoc, this.Indicator);
            this.SoftKeys = SoftKeyData.Create(this.ConfigDoc, this.Indicator);
            this.AddChild(this.IndustrialModeSettings);
            this.AddChild(this.SoftKeys);
        }

        /// <summary>
        /// An internal property used for accessing IndustrialModeData object
        /// The IndustrialModeData object is a singleton object which is created internally
        /// to GeneralData.  If GeneralData.Dispose is called, the next call to
        /// GeneralData.Create will create a new instance of all objects.
        /// </summary>
        /// <value>
        /// The SectionHeader class.
        /// </value>
        public IndustrialModeData IndustrialModeSettings { get; private set; }

        /// <summary>
        /// An internal property used for accessing SoftKeyData object
        /// The SoftKeyData object is a singleton object which is created internally
        /// to GeneralData.  If GeneralData.Dispose is called, the next call to
        /// GeneralData.Create will create a new instance of all objects.
        /// </summary>
        /// <value>
        /// The SectionHeader class.
        /// </value>
        public SoftKeyData SoftKeys { get; private set; }
    }
}
