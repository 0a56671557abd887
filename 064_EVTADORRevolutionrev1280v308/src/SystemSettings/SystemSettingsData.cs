/*
 * Holds the indicator's system-settings dataset, such as backlight, network update and e-mail
 * notification parameters, as a single shared instance built from the configuration XML through
 * IndicatorChildBase. Create builds the instance once, and Dispose clears it so the next Create
 * builds a fresh one. The base class calls Validate before accepting new values, and
 * SendToIndicatorImpl writes every parameter to the indicator in turn. The print method formats
 * the values into a report section and masks the password.
 */
using System;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev1280.v308.Base;

namespace EVTADOR.Revolution.rev1280.v308.SystemSettings
{
    public sealed class SystemSettingsData : IndicatorChildBase, IChildPrint, IDisposable
    {
        #region Data Members
        /// <summary>
        /// The XPath query used to find the system settings dataset node
        ///  in the indicatorconfig xml document.
        /// </summary>
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='SystemSettings']";

        /// <summary>
        /// Parameter keys used to index Parameters when printing and validating.
        /// </summary>
        public const string AUTOBACKLIGHT = "AUTOBKLGHT";
        public const string BACKLIGHT = "BKLGHT";
		public const string NETUPDATE_ENABLE = "NETUPDATE.ENABLE";
        public const string EMAIL_ENABLE_NOTIF = "EMAIL.ENABLE_NOTIFICATION";
        public const string EMAIL_SERVER_ADDR = "EMAIL.SERVER_ADDRESS";
        public const string EMAIL_SERVER_PORT = "EMAIL.SERVER_PORT";
        public const string EMAIL_ACCT_NAME = "EMAIL.ACCOUNT_NAME";
        public const string EMAIL_ACCT_PASSWD = "EMAIL.ACCOUNT_PASSWORD";
        public const string EMAIL_DEF_TOADDR = "EMAIL.DEFAULT_TOADDRESS";
        public const string EMAIL_DEF_FROMADDR = "EMAIL.DEFAULT_FROMADDRESS";
        public const string EMAIL_DEF_SUBJ = "EMAIL.DEFAULT_SUBJECT";
        public const string EMAIL_ENABLE_SSL = "EMAIL.ENABLE_SSL";

        /// <summary>
        /// Static singleton instance of the SystemSettings data
        /// </summary>
        private static SystemSettingsData m_singletonInstance;
        #endregion

        #region Ctors
        /// <summary>
        /// Private so that instances come only from Create; the base receives the XML, the dataset
        /// XPath and the indicator.
        /// </summary>
        private SystemSettingsData(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, XPATH, indicator, 35)
        {
        }
        #endregion

		#region IChildPrint
        /// <summary>
        /// Writes a section header followed by one line per setting. Each resource format string
        /// receives ": ", the value and a newline as its three arguments.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            var sb = new System.Text.StringBuilder(MaxPrintLength);

            // Header section
            sb.Append(pc.SectionToken + "System Settings" + Environment.NewLine);

            // Body section
            sb.AppendFormat(Properties.Resources.SystemSettingsData_GetPrintData_Automatic_Backlight_Control, ": ", Parameters[AUTOBACKLIGHT], Environment.NewLine);
            sb.AppendFormat(Properties.Resources.SystemSettingsData_GetPrintData_Manual_Backlight_Value, ": ", Parameters[BACKLIGHT], Environment.NewLine);
			sb.AppendFormat(Properties.Resources.SystemSettingsData_GetPrintData_NetUpdate_Enable_Value, ": ", Parameters[NETUPDATE_ENABLE], Environment.NewLine);
            sb.AppendFormat(Properties.Resources.SystemSettingsData_GetPrintData_Email_Enable_Notification, ": ", Parameters[EMAIL_ENABLE_NOTIF], Environment.NewLine);
            sb.AppendFormat(Properties.Resources.SystemSettingsData_GetPrintData_Email_Server_Address, ": ", Parameters[EMAIL_SERVER_ADDR], Environment.NewLine);
            sb.AppendFormat(Properties.Resources.SystemSettingsData_GetPrintData_Email_Server_Port, ": ", Parameters[EMAIL_SERVER_PORT], Environment.NewLine);
            sb.AppendFormat(Properties.Resources.SystemSettingsData_GetPrintData_Email_Account_Name, ": ", Parameters[EMAIL_ACCT_NAME], Environment.NewLine);
            // The password is never printed: a non-empty value becomes "********", and a null or
            // empty one prints as empty.
            sb.AppendFormat(Properties.Resources.SystemSettingsData_GetPrintData_Email_Account_Password, ": ", string.IsNullOrEmpty(Convert.ToString(Parameters[EMAIL_ACCT_PASSWD])) ? string.Empty : "********", Environment.NewLine);
            sb.AppendFormat(Properties.Resources.SystemSettingsData_GetPrintData_Email_Account_Password, ": ", string.IsNullOrEmpty(Convert.ToString(Parameters[EMAIL_ACCT_PASSWD])) ? string.Empty : "********", Environment.NewLine);
            sb.AppendFormat(Properties.Resources.SystemSettingsData_GetPrintData_Email_Enable_SSL, ": ", Parameters[EMAIL_ENABLE_SSL], Environment.NewLine);
            sb.AppendFormat(Properties.Resources.SystemSettingsData_GetPrintData_Email_Default_To_Address, ": ", Parameters[EMAIL_DEF_TOADDR], Environment.NewLine);
            sb.AppendFormat(Properties.Resources.SystemSettingsData_GetPrintData_Email_Default_From_Address, ": ", Parameters[EMAIL_DEF_FROMADDR], Environment.NewLine);
            sb.AppendFormat(Properties.Resources.SystemSettingsData_GetPrintData_Email_Default_Subject, ": ", Parameters[EMAIL_DEF_SUBJ], Environment.NewLine);
            sb.Append(Environment.NewLine);
            return sb.ToString();
        }
        #endregion

        #region IDisposable
        /// <summary>
        /// Only clears the static singleton so a later Create builds a new object; the instance
        /// itself holds nothing else to release here.
        /// </summary>
        public void Dispose()
        {
            m_singletonInstance = null;
        }
        #endregion

        #region Creators
        //-----------------------------------------------------------------------
        /// <summary>
        /// Creates a new SystemSettingsData instance
        /// </summary>
        /// <returns>new SystemSettingsData instance</returns>
        //-----------------------------------------------------------------------
        public static SystemSettingsData Create(XmlDocument xmlDoc, Indicator indicator)
        {
            // After the first call, later calls return the existing instance and ignore their
            // xmlDoc and indicator arguments until Dispose resets the field.
            return m_singletonInstance ?? (m_singletonInstance = new SystemSettingsData(xmlDoc, indicator));
        }
        #endregion

        #region Private|Protected Members
        /// <summary>
        /// Returns false to reject a new value. Only the two default address keys and the password
        /// key are checked; every other key is accepted.
        /// </summary>
        protected override bool Validate(string command, Object newValue)
        {
            switch (command)
            {
                case EMAIL_DEF_TOADDR:
                case EMAIL_DEF_FROMADDR:
                    const string emailRegEx =
                        @"\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*";

                    var emailString = Convert.ToString(newValue);
                    // An empty address is allowed. Otherwise Regex.IsMatch must find the pattern,
                    // and because it is unanchored a match anywhere in the text is enough.
                    return ((emailString.Length == 0) || System.Text.RegularExpressions.Regex.IsMatch(emailString, emailRegEx, System.Text.RegularExpressions.RegexOptions.Singleline));

                case EMAIL_ACCT_PASSWD:
                    // Rejects exactly "999999" (case-insensitive comparison); any other password,
                    // including an empty one, passes.
                    return String.Compare(Convert.ToString(newValue), "999999", StringComparison.InvariantCultureIgnoreCase) != 0;

                default:
                    return true;
            }
        }

        /// <summary>
        /// Sends the parameters one at a time in the order Parameters enumerates them.
        /// </summary>
        protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, DownloadErrorHandlerCallback callbackFunc)
        {
            foreach (var command in Parameters)
            {
                // Stops at the first parameter that fails and returns false; parameters already
                // sent are not rolled back.
                if (!command.Value.SendToIndicator(indicatorComm, callbackFunc))
                    return false;
            }

            return true;
        }
        #endregion
    }
}
