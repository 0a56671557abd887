using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using EVTADOR.Revolution.rev1280.Base;
using EVTADOR.Revolution.rev1280.Common;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev1280.Properties;
using System.Text.RegularExpressions;

namespace EVTADOR.Revolution.rev1280.General
{
    /// <summary>
    /// Class to hold general parameters for the indicator.
    /// </summary>
    public sealed class GeneralData : IndicatorChildBase, IChildPrint, IDisposable, ILoad920I
    {
        /// <summary>
        /// XML element.
        /// </summary>
        private const String XPATH = "//Revolution/Indicator/Dataset[@type='General']";
        /// <summary>
        /// Date format command string.
        /// </summary>
        public const String DATE_FORMAT = "DATEFMT";
        /// <summary>
        /// Date separator command string.
        /// </summary>
        public const String DATE_SEPARATOR = "DATESEP";
        /// <summary>
        /// Decimal format command string.
        /// </summary>
        public const String DECIMAL_FORMAT = "DECFMT";
        /// <summary>
        /// Default language command string.
        /// </summary>
        public const String DEFAULT_LANGUAGE = "LANGUAGE";
        /// <summary>
        /// Time format command string.
        /// </summary>
        public const String TIME_FORMAT = "TIMEFMT";
        /// <summary>
        /// Time separator command string.
        /// </summary>
        public const String TIME_SEPARATOR = "TIMESEP";
        /// <summary>
        /// Regulatory mode command string.
        /// </summary>
        public const String REGULATORY_MODE = "REGULAT";
        /// <summary>
        /// Consecutive number start command string.
        /// </summary>
        public const String CONSECUTIVE_NUMBER_START = "CONSTUP";
        /// <summary>
        /// Consecutive number command string.
        /// </summary>
        public const String CONSECUTIVE_NUMBER = "CONSNUM";
        /// <summary>
        /// Alibi (tally roll) command string.
        /// </summary>
        public const String TALLYROLL = "ALIBI";
        /// <summary>
        /// Batching mode command string.
        /// </summary>
        public const String BATCHNG = "BATCHNG";
        /// <summary>
        /// Calibration password command string.
        /// </summary>
        public const String CALIBRATION_PASSWORD = "CALPWD";
        /// <summary>
        /// Configuration password command string.
        /// </summary>
        public const String CONFIGURATION_PASSWORD = "CFGPWD";
        /// <summary>
        /// Current time command string.
        /// </summary>
        public const String CURRENT_TIME = "CURRENTTIME";
        /// <summary>
        /// Current date command string.
        /// </summary>
        public const String CURRENT_DATE = "CURRENTDATE";
        /// <summary>
        /// Elevation command string.
        /// </summary>
        public const String ELEVATION = "ELEV.LOC";
        /// <summary>
        /// Features password command string.
        /// </summary>
        public const String FEATURES_PASSWORD = "FEATUREPWD";
        /// <summary>
        /// Keyboard lock command string.
        /// </summary>
        public const String KEYBOARD_LOCK = "KYBDLK";
        /// <summary>
        /// Latitude command string.
        /// </summary>
        public const String LATITUDE = "LAT.LOC";
        /// <summary>
        /// Gravity compensation command string.
        /// </summary>
        public const String GRAVITY_COMPENSATION = "LOCALE";
        /// <summary>
        /// Monorail mode command string.
        /// </summary>
        public const String MONORAIL_MODE = "REG.MONORAIL";
        /// <summary>
        /// Local remote server address command string.
        /// </summary>
        public const String LOCAL_REMOTE_SERVER_ADDRESS = "LOCALREMOTESERVERADDRESS";
        /// <summary>
        /// Set Point password command string.
        /// </summary>
        public const String SETPOINT_PASSWORD = "SPPWD";
        /// <summary>
        /// Unit ID command string.
        /// </summary>
        public const String UNIT_ID = "UID";
        /// <summary>
        /// Zero keyboard lock command string.
        /// </summary>
        public const String ZERO_KEYBOARD_LOCK = "ZERONLY";
        /// <summary>
        /// Address One command string.
        /// </summary>
        public const String ADDRESS_ONE = "CONTACT.ADDR1";
        /// <summary>
        /// Address Two command string.
        /// </summary>
        public const String ADDRESS_TWO = "CONTACT.ADDR2";
        /// <summary>
        /// Address Three command string.
        /// </summary>
        public const String ADDRESS_THREE = "CONTACT.ADDR3";
        /// <summary>
        /// Company name command string.
        /// </summary>
        public const String COMPANY_NAME = "CONTACT.COMPANY";
        /// <summary>
        /// Email address command string.
        /// </summary>
        public const String EMAIL_ADDRESS = "CONTACT.EMAIL";
        /// <summary>
        /// Last calibration date command string.
        /// </summary>
        public const String LAST_CAL_DATE = "CONTACT.LASTCAL";
        /// <summary>
        /// Contact One command string.
        /// </summary>
        public const String CONTACT_ONE = "CONTACT.NAME1";
        /// <summary>
        /// Contact Two command string.
        /// </summary>
        public const String CONTACT_TWO = "CONTACT.NAME2";
        /// <summary>
        /// Contact Three command string.
        /// </summary>
        public const String CONTACT_THREE = "CONTACT.NAME3";
        /// <summary>
        /// Next calibration date command string.
        /// </summary>
        public const String NEXT_CAL_DATE = "CONTACT.NEXTCAL";
        /// <summary>
        /// Phone One command string.
        /// </summary>
        public const String PHONE_ONE = "CONTACT.PHONE1";
        /// <summary>
        /// Phone Two command string.
        /// </summary>
        public const String PHONE_TWO = "CONTACT.PHONE2";
        /// <summary>
        /// Phone Three command string.
        /// </summary>
        public const String PHONE_THREE = "CONTACT.PHONE3";
        /// <summary>
        /// Screen Saver On off command string.
        /// </summary>
        public const String SCRN_SAVE = "SCRN.SAVE";
        /// <summary>
        /// Screen saver threshold command string.
        /// </summary>
        public const String SCRN_THRESH = "SCRN.THRESH";
        /// <summary>
        /// Screen Saver Inactivity time command string.
        /// </summary>
        public const String SCRN_TIME = "SCRN.TIME";


        /// <summary>
        /// Holds reference to singleton.
        /// </summary>
        private static GeneralData m_singletonInstance;
        /// <summary>
        /// Holds reference to IndustrialModeData child.
        /// </summary>
        private IndustrialModeData m_industMode;
        /// <summary>
        /// Holds reference to SoftKeyData child.
        /// </summary>
        private SoftKeyData m_softKeys;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="xmlDoc">EDP data document.</param>
        /// <param name="indicator">Main indicator.</param>
        private GeneralData(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, XPATH, indicator, 35)
        {
            // Builds the industrial-mode and soft-key children here, so both exist before anything
            // can print, send or load through Children.
            CreateChildren();

            return;
        }

        /// <summary>
        /// Builds the printout for the general features, then appends each printable child's own
        /// section. The line order here is the order on the printout. The passwords, current time,
        /// current date and last calibration date are never printed.
        /// </summary>
        String IChildPrint.GetPrintData(IPrintController pc)
        {
            StringBuilder sb = new StringBuilder(MaxPrintLength);

            // The section token comes first so the print controller can tell where this section
            // starts.
            sb.Append(pc.SectionToken + "Features" + Environment.NewLine);
            sb.AppendFormat(Resources.GeneralData_GetPrintData_Keyboard_Lock_0__1__2_, ": ", Parameters[KEYBOARD_LOCK], Environment.NewLine);
            sb.AppendFormat(Resources.GeneralData_GetPrintData_Zero_Keyboard_Lock_0__1__2_, ": ", Parameters[ZERO_KEYBOARD_LOCK], Environment.NewLine);
            sb.AppendFormat(Resources.GeneralData_GetPrintData_Regulatory_Mode_0__1__2_, ": ", Parameters[REGULATORY_MODE], Environment.NewLine);
            sb.AppendFormat(Resources.GeneralData_GetPrintData_Consecutive_Number_Start_0__1__2_, ": ", Parameters[CONSECUTIVE_NUMBER_START], Environment.NewLine);
            sb.AppendFormat(Resources.GeneralData_GetPrintData_Consecutive_Number_0__1__2_, ": ", Parameters[CONSECUTIVE_NUMBER], Environment.NewLine);
            sb.AppendFormat("Unit ID{0}{1}{2}", ": ", Parameters[UNIT_ID], Environment.NewLine);
            sb.AppendFormat("Local Remote Server Address{0}{1}{2}", ": ", Parameters[LOCAL_REMOTE_SERVER_ADDRESS], Environment.NewLine);
            sb.AppendFormat("Default Language{0}{1}{2}", ": ", Parameters[DEFAULT_LANGUAGE], Environment.NewLine);
            sb.AppendFormat("Decimal Format{0}{1}{2}", ": ", Parameters[DECIMAL_FORMAT], Environment.NewLine);
            sb.AppendFormat("Time Seperator{0}{1}{2}", ": ", Parameters[TIME_SEPARATOR], Environment.NewLine);
            sb.AppendFormat("Time Format{0}{1}{2}", ": ", Parameters[TIME_FORMAT], Environment.NewLine);
            sb.AppendFormat("Date Seperator{0}{1}{2}", ": ", Parameters[DATE_SEPARATOR], Environment.NewLine);
            sb.AppendFormat("Date Format{0}{1}{2}", ": ", Parameters[DATE_FORMAT], Environment.NewLine);
            sb.AppendFormat("Elevation{0}{1}{2}", ": ", Parameters[ELEVATION], Environment.NewLine);
            sb.AppendFormat("Latitude{0}{1}{2}", ": ", Parameters[LATITUDE], Environment.NewLine);
            sb.AppendFormat("Gravity Compensation{0}{1}{2}", ": ", Parameters[GRAVITY_COMPENSATION], Environment.NewLine);
            sb.AppendFormat("Monorail{0}{1}{2}", ": ", Parameters[MONORAIL_MODE], Environment.NewLine);
            sb.AppendFormat("Screen Saver Enable{0}{1}{2}", ": ", Parameters[SCRN_SAVE], Environment.NewLine);
            sb.AppendFormat("Screen Saver Weight Threshold{0}{1}{2}", ": ", Parameters[SCRN_THRESH], Environment.NewLine);
            sb.AppendFormat("Screen Saver Activation Time{0}{1}{2}", ": ", Parameters[SCRN_TIME], Environment.NewLine);
            sb.AppendFormat("Company Name{0}{1}{2}", ": ", Parameters[COMPANY_NAME], Environment.NewLine);
            sb.AppendFormat("Address One{0}{1}{2}", ": ", Parameters[ADDRESS_ONE], Environment.NewLine);
            sb.AppendFormat("Address Two{0}{1}{2}", ": ", Parameters[ADDRESS_TWO], Environment.NewLine);
            sb.AppendFormat("Address Three{0}{1}{2}", ": ", Parameters[ADDRESS_THREE], Environment.NewLine);
            sb.AppendFormat("Contact One{0}{1}{2}", ": ", Parameters[CONTACT_ONE], Environment.NewLine);
            sb.AppendFormat("Contact Two{0}{1}{2}", ": ", Parameters[CONTACT_TWO], Environment.NewLine);
            sb.AppendFormat("Contact Three{0}{1}{2}", ": ", Parameters[CONTACT_THREE], Environment.NewLine);
            sb.AppendFormat("Phone One{0}{1}{2}", ": ", Parameters[PHONE_ONE], Environment.NewLine);
            sb.AppendFormat("Phone Two{0}{1}{2}", ": ", Parameters[PHONE_TWO], Environment.NewLine);
            sb.AppendFormat("Phone Three{0}{1}{2}", ": ", Parameters[PHONE_THREE], Environment.NewLine);
            sb.AppendFormat("Email Address{0}{1}{2}", ": ", Parameters[EMAIL_ADDRESS], Environment.NewLine);
            sb.AppendFormat("Next Calibration Date{0}{1}{2}", ": ", Parameters[NEXT_CAL_DATE], Environment.NewLine);
            sb.AppendFormat("Batching{0}{1}{2}", ": ", Parameters[BATCHNG], Environment.NewLine);
            sb.AppendFormat("Alibi{0}{1}{2}", ": ", Parameters[TALLYROLL], Environment.NewLine);

            // A blank line separates this section from the children's sections that follow.
            sb.Append(Environment.NewLine);

            // Only children that implement IChildPrint add text. Those sections appear in the
            // order the children were added in CreateChildren, so the industrial-mode section
            // comes before any soft-key section.
            foreach (IChildPrint child in Children.OfType<IChildPrint>())
            {
                sb.Append(child.GetPrintData(pc));
            }

            return sb.ToString();
        }

        /// <summary>
        /// IDisposable interface method.
        /// </summary>
        public void Dispose()
        {
            // Clearing the static reference lets the next Create build a fresh instance instead of
            // handing back this disposed one.
            m_singletonInstance = null;
            // Both child fields are null after this method runs, so it must run only once per
            // instance. A second call would dereference null.
            m_industMode.Dispose();
            m_industMode = null;
            m_softKeys.Dispose();
            m_softKeys = null;
            return;
        }

        /// <summary>
        /// Get reference to singleton.
        /// </summary>
        /// <param name="xmlDoc">EDP xml document.</param>
        /// <param name="indicator">Current indicator.</param>
        /// <returns>Reference to GeneralData singleton.</returns>
        public static GeneralData Create(XmlDocument xmlDoc, Indicator indicator)
        {
            // Only the first call uses its arguments. Later calls return the same instance
            // whatever document or indicator they pass, until Dispose clears it.
            return m_singletonInstance ?? (m_singletonInstance = new GeneralData(xmlDoc, indicator));
        }

        /// <summary>
        /// Validates the input value.
        /// </summary>
        /// <param name="command">The EDP command to validate.</param>
        /// <param name="newValue">The value to validate.</param>
        /// <returns>True if the new value is valid, false otherwise.</returns>
        protected override bool Validate(String command, Object newValue)
        {
            // Only the e-mail address is checked here. Every other command is accepted without
            // looking at its value.
            if (command == EMAIL_ADDRESS)
            {
                // Email address must be valid or empty.
                String emailAddr = Convert.ToString(newValue);

                // An empty value is accepted, so the address can be cleared. Convert.ToString
                // turns null into an empty string, so null is accepted too.
                if (emailAddr.Length > 0)
                {
                    if (!Regex.IsMatch(emailAddr, @"\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*", RegexOptions.Singleline))
                    {
                        // Failed to match the reg expression.
                        return false;
                    }
                }
            }
            else
            {
                // Not email address - ignore.
                return true;
            }

            return true;
        }

        /// <summary>
        /// Calls create on children.
        /// </summary>
        private void CreateChildren()
        {
            // Create all the children.
            m_industMode = IndustrialModeData.Create(ConfigDoc, Indicator);
            // Each Create returns that child's shared singleton, so creating a second GeneralData
            // reuses the same children unless they were disposed first.
            m_softKeys = SoftKeyData.Create(ConfigDoc, Indicator);

            // Add the children to the list of children.
            AddChild(m_industMode);
            // The order of AddChild sets the order in which the children are printed, sent and
            // loaded.
            AddChild(m_softKeys);

            return;
        }

        /// <summary>
        /// Send the parameters in this child to the indicator.
        /// </summary>
        /// <param name="indicatorComm">Interface to indicator's port to send the data on.</param>
        /// <param name="callbackFunc">Callback function to call if there is command execution error.</param>
        /// <returns>True of the all data was send, false otherwise.</returns>
        protected override Boolean SendToIndicatorImpl(IIndicatorComm indicatorComm, DownloadErrorHandlerCallback callbackFunc)
        {
            // Sends this object's own parameters first, then the children's. The first command
            // that fails stops the download and returns false.
            foreach (KeyValuePair<string, SerialCommandBase> kvp in Parameters)
            {
                // The last calibration date is never sent from here. It is kept out of the
                // download on purpose.
                if (string.CompareOrdinal(kvp.Key, LAST_CAL_DATE) == 0)
                    continue; // skip saving this, it's only through Cal/Test

                // Send the command down.
                if (!kvp.Value.SendToIndicator(indicatorComm, callbackFunc))
                {
                    return false;
                }
            }

            // All stops at the first child that fails, so later children are not sent after a
            // failure.
            if (Children != null)
            {
                // Send these value down too.
                return Children.All(child => child.SendToIndicator(indicatorComm, callbackFunc));
            }

            // Reaching this line means every parameter was sent and there were no children to
            // send.
            return true;
        }

        /// <summary>
        /// Method to load the available parameters to the indicator.
        /// </summary>
        public void Load920File(Dictionary<String, String> dicConfig)
        {
            // A null dictionary changes nothing, and the dirty state is not reset.
            if (dicConfig != null)
            {
                // Loop through all of this objects supported parameters.
                foreach (var param in this.Parameters)
                {
                    // A configuration password stored as "0" in the file means no password, so it
                    // is cleared instead of being loaded as the literal text "0".
                    if (param.Value.EdpCommand == CONFIGURATION_PASSWORD && dicConfig.ContainsKey(CONFIGURATION_PASSWORD) && dicConfig[CONFIGURATION_PASSWORD] == "0")
                    {
                        param.Value.Value = "";
                    }
                    else if (param.Value.EdpCommand == SETPOINT_PASSWORD && dicConfig.ContainsKey(SETPOINT_PASSWORD) && dicConfig[SETPOINT_PASSWORD] == "0")
                    {
                        // A set point password stored as "0" is cleared in the same way as the
                        // configuration password.
                        param.Value.Value = "";
                    }
                    else
                    {
                        // A parameter that throws while loading is skipped, so one bad entry does
                        // not stop the rest of the file from loading.
                        try
                        {
                            // Load data in file.
                            param.Value.Load(dicConfig);
                        }
                        catch (Exception)
                        {

                        }
                    }
                }


                // Load the data for all the children.
                if (Children != null)
                {
                    // Children load through their own Load method. An exception there is not
                    // caught, so it leaves the rest unloaded and skips MarkAsNotDirty.
                    foreach (IndicatorChildBase child in Children)
                    {
                        child.Load(dicConfig);
                    }
                }


                // Let the indicator know that this object has not changed since the load.
                MarkAsNotDirty();
            }

            // Loaded values should count as the saved state, not as user edits. That is why
            // MarkAsNotDirty runs only after everything has loaded.
            return;
        }

        /// <summary>
        /// Read only property to access industrial mode properties.
        /// </summary>
        public IndustrialModeData IndustrialModeSettings
        {
            // The value is null after Dispose.
            get { return m_industMode; }
        }

        /// <summary>
        /// Read only property to access soft key properties.
        /// </summary>
        public SoftKeyData SoftKeys
        {
            // The value is null after Dispose.
            get { return m_softKeys; }
        }
    }
}
