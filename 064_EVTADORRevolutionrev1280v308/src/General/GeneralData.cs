/*
 * Holds the indicator's general configuration block as one shared object with two child blocks,
 * industrial mode and soft keys. Create builds it once, the constructor creates and attaches the
 * children, and Dispose clears the shared reference so a later Create starts again. The same
 * parameter set is printed as a labelled report, checked by Validate, sent to the indicator one
 * command at a time, and filled from a key/value dictionary by Load920File. Print, send and load
 * all move on to the children after this block's own parameters.
 */
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev1280.v308.Base;
using EVTADOR.Revolution.rev1280.v308.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace EVTADOR.Revolution.rev1280.v308.General
{
    public sealed class GeneralData : IndicatorChildBase, IChildPrint, IDisposable, ILoad920I
    {
        /// <summary>
        /// XPath for the Dataset element whose type attribute is General; it is handed to the base
        /// constructor together with the document.
        /// </summary>
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='General']";

        /// <summary>
        /// Each constant is a command name and is also the key used to look values up in
        /// Parameters, so it must match the key the parameter set holds.
        /// </summary>
        public const string DATE_FORMAT = "DATEFMT";
        public const string DATE_SEPARATOR = "DATESEP";
        public const string DECIMAL_FORMAT = "DECFMT";
        public const string DEFAULT_LANGUAGE = "LANGUAGE";
        public const string TIME_FORMAT = "TIMEFMT";
        public const string TIME_SEPARATOR = "TIMESEP";
        public const string REGULATORY_MODE = "REGULAT";
        public const string CONSECUTIVE_NUMBER_START = "CONSTUP";
        public const string CONSECUTIVE_NUMBER = "CONSNUM";
        public const string TALLYROLL = "ALIBI";
        public const string BATCHNG = "BATCHNG";
        public const string CALIBRATION_PASSWORD = "CALPWD";
        public const string CONFIGURATION_PASSWORD = "CFGPWD";
        public const string CURRENT_TIME = "CURRENTTIME";
        public const string CURRENT_DATE = "CURRENTDATE";
        public const string ELEVATION = "ELEV.LOC";
        public const string DEST_ELEVATION = "DEST.ELEV.LOC";
        public const string FEATURES_PASSWORD = "FEATUREPWD";
        public const string KEYBOARD_LOCK = "KYBDLK";
        public const string LATITUDE = "LAT.LOC";
        public const string DEST_LATITUDE = "DEST.LAT.LOC";
        public const string GRAVITY_COMPENSATION = "LOCALE";
        public const string MONORAIL_MODE = "REG.MONORAIL";
        public const string LOCAL_REMOTE_SERVER_ADDRESS = "LOCALREMOTESERVERADDRESS";
        public const string SETPOINT_PASSWORD = "SPPWD";
        public const string UNIT_ID = "UID";
        public const string ZERO_KEYBOARD_LOCK = "ZERONLY";
        public const string ADDRESS_ONE = "CONTACT.ADDR1";
        public const string ADDRESS_TWO = "CONTACT.ADDR2";
        public const string ADDRESS_THREE = "CONTACT.ADDR3";
        public const string COMPANY_NAME = "CONTACT.COMPANY";
        public const string EMAIL_ADDRESS = "CONTACT.EMAIL";
        public const string LAST_CAL_DATE = "CONTACT.LASTCAL";
        public const string CONTACT_ONE = "CONTACT.NAME1";
        public const string CONTACT_TWO = "CONTACT.NAME2";
        public const string CONTACT_THREE = "CONTACT.NAME3";
        public const string NEXT_CAL_DATE = "CONTACT.NEXTCAL";
        public const string PHONE_ONE = "CONTACT.PHONE1";
        public const string PHONE_TWO = "CONTACT.PHONE2";
        public const string PHONE_THREE = "CONTACT.PHONE3";
        public const string SCRN_SAVE = "SCRN.SAVE";
        public const string SCRN_THRESH = "SCRN.THRESH";
        public const string SCRN_TIME = "SCRN.TIME";
        public const string TIMEDATELOCK = "TIMEDATELOCK";
        public const string OS_KEYPAD_ENABLE = "OSKYPD";
        public const string OS_KEYPAD_LOCK = "OSKYPDLK";
        public const string DISPLAY_SOFTKEYS = "DISPLAY.SOFTKEYS";
        public const string ADVPRN_MANUFACTURER = "ADVPRN.MANUFACTURER#1";
        public const string ADVPRN_MODEL = "ADVPRN.MODEL#1";
        public const string ADVPRN_URI = "ADVPRN.DEVICE.URI#1";
        public const string FTP_ENABLED = "FTP.ENABLED";
        public const string FTP_PASSWORD = "FTP.PASSWORD";
        /// <summary>
        /// Static, so every caller of Create gets this one object until Dispose clears it.
        /// </summary>
        private static GeneralData m_singletonInstance;
        /// <summary>
        /// Child blocks set in CreateChildren, exposed through IndustrialModeSettings and SoftKeys,
        /// and released in Dispose.
        /// </summary>
        private IndustrialModeData m_industMode;
        private SoftKeyData m_softKeys;

        /// <summary>
        /// Private, so instances come only from Create; the children are built after the base
        /// constructor has run, because CreateChildren reads ConfigDoc and Indicator from the base.
        /// </summary>
        private GeneralData(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, XPATH, indicator, 35)
        {
            CreateChildren();
        }

        /// <summary>
        /// Builds the report: the section token plus a Features heading, one "Label: value" line
        /// per setting, a blank line, then the text of each child that can print itself. For
        /// example, a unit ID of 5 gives the line "Unit ID: 5".
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            // MaxPrintLength only sets the builder's starting capacity; longer text still makes it
            // grow.
            var printString = new StringBuilder(MaxPrintLength);
            printString.Append(pc.SectionToken + "Features" + Environment.NewLine);

            // Resource formats take ": " as {0}, the value as {1} and a newline as {2}, the same
            // slots the literal formats below use.
            printString.AppendFormat(Resources.GeneralData_GetPrintData_Keyboard_Lock_0__1__2_, ": ", Parameters[KEYBOARD_LOCK], Environment.NewLine);
            printString.AppendFormat(Resources.GeneralData_GetPrintData_Zero_Keyboard_Lock_0__1__2_, ": ", Parameters[ZERO_KEYBOARD_LOCK], Environment.NewLine);
            printString.AppendFormat(Resources.GeneralData_GetPrintData_Regulatory_Mode_0__1__2_, ": ", Parameters[REGULATORY_MODE], Environment.NewLine);
            printString.AppendFormat(Resources.GeneralData_GetPrintData_Consecutive_Number_Start_0__1__2_, ": ", Parameters[CONSECUTIVE_NUMBER_START], Environment.NewLine);
            printString.AppendFormat(Resources.GeneralData_GetPrintData_Consecutive_Number_0__1__2_, ": ", Parameters[CONSECUTIVE_NUMBER], Environment.NewLine);
            printString.AppendFormat("Unit ID{0}{1}{2}", ": ", Parameters[UNIT_ID], Environment.NewLine);
            printString.AppendFormat("Local Remote Server Address{0}{1}{2}", ": ", Parameters[LOCAL_REMOTE_SERVER_ADDRESS], Environment.NewLine);
            printString.AppendFormat("Default Language{0}{1}{2}", ": ", Parameters[DEFAULT_LANGUAGE], Environment.NewLine);
            printString.AppendFormat("Decimal Format{0}{1}{2}", ": ", Parameters[DECIMAL_FORMAT], Environment.NewLine);
            printString.AppendFormat("Time Seperator{0}{1}{2}", ": ", Parameters[TIME_SEPARATOR], Environment.NewLine);
            printString.AppendFormat("Time Format{0}{1}{2}", ": ", Parameters[TIME_FORMAT], Environment.NewLine);
            printString.AppendFormat("Date Seperator{0}{1}{2}", ": ", Parameters[DATE_SEPARATOR], Environment.NewLine);
            printString.AppendFormat("Date Format{0}{1}{2}", ": ", Parameters[DATE_FORMAT], Environment.NewLine);
            printString.AppendFormat("Origin Elevation{0}{1}{2}", ": ", Parameters[ELEVATION], Environment.NewLine);
            printString.AppendFormat("Origin Latitude{0}{1}{2}", ": ", Parameters[LATITUDE], Environment.NewLine);
            printString.AppendFormat("Destination Elevation{0}{1}{2}", ": ", Parameters[DEST_ELEVATION], Environment.NewLine);
            printString.AppendFormat("Destination Latitude{0}{1}{2}", ": ", Parameters[DEST_LATITUDE], Environment.NewLine);
            printString.AppendFormat("Gravity Compensation{0}{1}{2}", ": ", Parameters[GRAVITY_COMPENSATION], Environment.NewLine);
            printString.AppendFormat("Monorail{0}{1}{2}", ": ", Parameters[MONORAIL_MODE], Environment.NewLine);

            printString.AppendFormat("Screen Saver Enable{0}{1}{2}", ": ", Parameters[SCRN_SAVE], Environment.NewLine);
            printString.AppendFormat("Screen Saver Weight Threshold{0}{1}{2}", ": ", Parameters[SCRN_THRESH], Environment.NewLine);
            printString.AppendFormat("Screen Saver Activation Time{0}{1}{2}", ": ", Parameters[SCRN_TIME], Environment.NewLine);

            printString.AppendFormat("Enable Onscreen Keypad{0}{1}{2}", ": ", Parameters[OS_KEYPAD_ENABLE], Environment.NewLine);
            printString.AppendFormat("Lock Onscreen Keypad{0}{1}{2}", ": ", Parameters[OS_KEYPAD_LOCK], Environment.NewLine);

            printString.AppendFormat("Company Name{0}{1}{2}", ": ", Parameters[COMPANY_NAME], Environment.NewLine);
            printString.AppendFormat("Address One{0}{1}{2}", ": ", Parameters[ADDRESS_ONE], Environment.NewLine);
            printString.AppendFormat("Address Two{0}{1}{2}", ": ", Parameters[ADDRESS_TWO], Environment.NewLine);
            printString.AppendFormat("Address Three{0}{1}{2}", ": ", Parameters[ADDRESS_THREE], Environment.NewLine);
            printString.AppendFormat("Contact One{0}{1}{2}", ": ", Parameters[CONTACT_ONE], Environment.NewLine);
            printString.AppendFormat("Contact Two{0}{1}{2}", ": ", Parameters[CONTACT_TWO], Environment.NewLine);
            printString.AppendFormat("Contact Three{0}{1}{2}", ": ", Parameters[CONTACT_THREE], Environment.NewLine);
            printString.AppendFormat("Phone One{0}{1}{2}", ": ", Parameters[PHONE_ONE], Environment.NewLine);
            printString.AppendFormat("Phone Two{0}{1}{2}", ": ", Parameters[PHONE_TWO], Environment.NewLine);
            printString.AppendFormat("Phone Three{0}{1}{2}", ": ", Parameters[PHONE_THREE], Environment.NewLine);
            printString.AppendFormat("Email Address{0}{1}{2}", ": ", Parameters[EMAIL_ADDRESS], Environment.NewLine);
            printString.AppendFormat("Next Calibration Date{0}{1}{2}", ": ", Parameters[NEXT_CAL_DATE], Environment.NewLine);
            printString.AppendFormat("Batching{0}{1}{2}", ": ", Parameters[BATCHNG], Environment.NewLine);
            printString.AppendFormat("Alibi{0}{1}{2}", ": ", Parameters[TALLYROLL], Environment.NewLine);
            printString.AppendFormat("Time/Date Lock{0}{1}{2}", ": ", Parameters[TIMEDATELOCK], Environment.NewLine);
            printString.AppendFormat("Display:Show Softkeys{0}{1}{2}", ": ", Parameters[DISPLAY_SOFTKEYS], Environment.NewLine);
            printString.AppendFormat("Advanced Printing:Manufacturer{0}{1}{2}", ": ", Parameters[ADVPRN_MANUFACTURER], Environment.NewLine);
            printString.AppendFormat("Advanced Printing:Model{0}{1}{2}", ": ", Parameters[ADVPRN_MODEL], Environment.NewLine);
            printString.AppendFormat("Advanced Printing:Uri{0}{1}{2}", ": ", Parameters[ADVPRN_URI], Environment.NewLine);
            printString.AppendFormat("FTP Enabled{0}{1}{2}", ": ", Parameters[FTP_ENABLED], Environment.NewLine);
            // The FTP password itself is never printed: a non-empty value shows as eight asterisks
            // and a null or empty one as a blank field. The other password settings are left out
            // of the report entirely.
            printString.AppendFormat("FTP Password{0}{1}{2}", ": ", string.IsNullOrEmpty(Convert.ToString(Parameters[FTP_PASSWORD])) ? string.Empty : "********", Environment.NewLine);
            printString.AppendFormat("{0}", Environment.NewLine);

            //Print Children
            foreach(var child in Children.OfType<IChildPrint>())
            {
                // Only children that implement IChildPrint add text; IndustrialModeData does, so
                // its section follows this one.
                printString.Append(child.GetPrintData(pc));
            }

            return printString.ToString();
        }

        /// <summary>
        /// Clearing the static reference lets the next Create build a new instance. Disposing the
        /// industrial mode child also clears that child's shared instance, so it is rebuilt along
        /// with this one.
        /// </summary>
        public void Dispose()
        {
            m_singletonInstance = null;
            m_industMode.Dispose();
            m_industMode = null;
            m_softKeys.Dispose();
            m_softKeys= null;
        }

        /// <summary>
        /// Returns the existing instance if there is one. The arguments are used only on the first
        /// call after start-up or after Dispose.
        /// </summary>
        public static GeneralData Create(XmlDocument xmlDoc, Indicator indicator)
        {
            return m_singletonInstance ?? (m_singletonInstance = new GeneralData(xmlDoc, indicator));
        }

        /// <summary>
        /// Returns false to reject a new value for a command. Only the contact email and the five
        /// password commands are checked; every other command is accepted.
        /// </summary>
        protected override bool Validate(string command, object newValue)
        {
            switch (command)
            {
                case GeneralData.EMAIL_ADDRESS:
                    var email = Convert.ToString(newValue);
                    // An empty address is accepted so the field can be cleared; this includes
                    // null, which Convert.ToString turns into an empty string.
                    if (email.Length != 0)
                    {
                        // in case user enters a bad email address we need to deny it
                        string pattern = @"\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*";
                        if (!Regex.IsMatch(email, pattern, RegexOptions.Singleline))
                        {
                            return false;
                        }
                    }
                    break;
                    case GeneralData.SETPOINT_PASSWORD:
                case GeneralData.CALIBRATION_PASSWORD:
                case GeneralData.FEATURES_PASSWORD:
                case GeneralData.CONFIGURATION_PASSWORD:
                case GeneralData.FTP_PASSWORD:
                    {
                        // Each password is accepted unless its text equals 999999; an empty
                        // password is accepted.
                        return String.Compare(Convert.ToString(newValue), "999999", StringComparison.InvariantCultureIgnoreCase) != 0;
                    }
            }

            return true;
        }

        /// <summary>
        /// Both children come from their own Create methods, so they are the same shared instances
        /// any other caller of those methods gets. They are added as children so that print, send
        /// and load reach them.
        /// </summary>
        private void CreateChildren() {
            m_industMode = IndustrialModeData.Create(ConfigDoc, Indicator);
            m_softKeys = SoftKeyData.Create(ConfigDoc, Indicator);

            AddChild(m_industMode);
            AddChild(m_softKeys);
        }

        /// <summary>
        /// Sends every parameter and then every child, stopping at the first failure. Once a
        /// SendToIndicator call returns false, nothing after it is sent and false is returned;
        /// children go only after all parameters succeed.
        /// </summary>
        protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, DownloadErrorHandlerCallback callbackFunc)
        {
            //Send each command
            foreach (var parameter in Parameters)
            {
                //PR21812 should be read created to send in download 					
                if (string.CompareOrdinal(parameter.Key, LAST_CAL_DATE) == 0)
                {
                    // The last calibration date is read but never sent.
                    continue;
                }

                // A non-empty advanced printing value is sent here. A blank one does not skip the
                // parameter: it falls through to the general send at the end of the loop, so each
                // of these three settings is sent either way.
                if (string.CompareOrdinal(parameter.Key, ADVPRN_MANUFACTURER) == 0 &&
                    parameter.Value.Value.ToString().Trim().Length > 0)
                {
                    if (!parameter.Value.SendToIndicator(indicatorComm, callbackFunc))
                    {
                        return false;
                    }

                    continue;
                }

                if (string.CompareOrdinal(parameter.Key, ADVPRN_MODEL) == 0 &&
                    parameter.Value.Value.ToString().Trim().Length > 0)
                {
                    if (!parameter.Value.SendToIndicator(indicatorComm, callbackFunc))
                    {
                        return false;
                    }

                    continue;
                }

                if (string.CompareOrdinal(parameter.Key, ADVPRN_URI) == 0 &&
                    parameter.Value.Value.ToString().Trim().Length > 0)
                {
                    if (!parameter.Value.SendToIndicator(indicatorComm, callbackFunc))
                    {
                        return false;
                    }

                    continue;
                }

                if (!parameter.Value.SendToIndicator(indicatorComm, callbackFunc))
                {
                    return false;
                }
            }

            //Send Child Blocks
            if (Children != null)
            {
                //If any fail were done.
                return Children.All(child => child.SendToIndicator(indicatorComm, callbackFunc));
            }

            // With no child list, the outcome of the parameter loop is the result.
            return true;
        }

        /// <summary>
        /// Fills the parameters and the children from a dictionary keyed by command name, then
        /// marks the block as not dirty so the loaded values count as unchanged. A null dictionary
        /// does nothing, not even the marking.
        /// </summary>
        public void Load920File(Dictionary<string, string> dicConfig)
        {


            if (dicConfig != null)
            {
                foreach (var parameter in Parameters)
                {
                    //Makes no sense to set password to 0 memory locations
                    if (parameter.Value.EdpCommand == CONFIGURATION_PASSWORD && dicConfig.ContainsKey(CONFIGURATION_PASSWORD) && dicConfig[CONFIGURATION_PASSWORD] == "0")
                    {
                        // A configuration password stored as "0" becomes an empty value instead of
                        // being loaded; CFGPWD=0 leaves the parameter blank, while any other value
                        // goes through Load.
                        parameter.Value.Value = "";
                        continue;

                    }
                    //Makes no sense to set password to 0 memory locations
                    if (parameter.Value.EdpCommand == SETPOINT_PASSWORD && dicConfig.ContainsKey(SETPOINT_PASSWORD) && dicConfig[SETPOINT_PASSWORD] == "0")
                    {
                        // Same rule for the setpoint password; the other passwords are loaded as
                        // given.
                        parameter.Value.Value = "";
                        continue;
                    }

                    // An error from one parameter's Load is discarded so that the remaining
                    // parameters and the children still load.
                    try
                    {
                        parameter.Value.Load(dicConfig);
                    }
                    catch (Exception)
                    {
                    }
                }

                if (Children != null)
                {
                    foreach (var child in Children)
                    {
                        // Child loads are not guarded, so an exception here stops the loop and
                        // skips MarkAsNotDirty.
                        child.Load(dicConfig);
                    }
                }
                MarkAsNotDirty();
            }

        }

        /// <summary>
        /// The industrial mode child; null after Dispose.
        /// </summary>
        public IndustrialModeData IndustrialModeSettings
        {
            get
            {
                return this.m_industMode;
            }
        }

        /// <summary>
        /// The soft key child; null after Dispose.
        /// </summary>
        public SoftKeyData SoftKeys
        {
            get
            {
                return this.m_softKeys;
            }
        }
    }
}
