/*
 * Holds the diagnostics settings of an indicator: backlight control and email notification
 * parameters. DiagnosticsData keeps a dictionary of diagnostic devices by device id, containing
 * one 1280 device, and also registers that device as its child. The abstract DiagnosticDevice
 * binds its parameters to the Diagnostics1280 dataset in the configuration XML and requires a
 * device id. DiagnosticDevice1280 prints the settings and validates new values for the email
 * addresses and account password before they are accepted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev1280.v307.Base;
using EVTADOR.Revolution.rev1280.v307.Properties;
using System.Text.RegularExpressions;

namespace EVTADOR.Revolution.rev1280.v307.Diagnostics
{
    public sealed class DiagnosticsData : IndicatorChildBase, IChildPrint
    {
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='Diagnostics']";

        public DiagnosticsData(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, "", indicator, 1)
        {
            Devices = new Dictionary<string, IDiagnosticDevice>();

            // The device is both stored in Devices by its id and added as a child, so it is
            // reachable for printing through Devices and through the base class's child handling.
            DiagnosticDevice1280 device = new DiagnosticDevice1280(xmlDoc, indicator);
            Devices.Add(device.DeviceId, device);

            AddChild(device);
        }


        public Dictionary<string, IDiagnosticDevice> Devices { get; private set; }

        string IChildPrint.GetPrintData(IPrintController pc)
        {
            StringBuilder sb = new StringBuilder(MaxPrintLength);

            sb.AppendFormat(Resources.DiagnosticsData_GetPrintData_Diagnostics, pc.SectionToken, Environment.NewLine);

            // Only devices that also implement IChildPrint contribute print text.
            foreach (IChildPrint cp in Devices.Values.OfType<IChildPrint>())
            {
                sb.Append(cp.GetPrintData(pc));
            }

            sb.Append(Environment.NewLine);
            return sb.ToString();
        }
    }

    public abstract class DiagnosticDevice : IndicatorChildBase, IDiagnosticDevice
    {
        protected DiagnosticDevice(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, XPATH, indicator, 1)
        {
        }

        public abstract string DeviceId { get; }

        /// <summary>
        /// All devices built on this class read their parameters from the Diagnostics1280 dataset
        /// node.
        /// </summary>
        protected const string XPATH = "//Revolution/Indicator/Dataset[@type='Diagnostics1280']";
    }

    public class DiagnosticDevice1280 : DiagnosticDevice, IChildPrint
    {
        public DiagnosticDevice1280(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, indicator)
        {
            // The id is stored in a static field, so every instance reports the same value.
            m_deviceId = DeviceId1280;
        }

        public string GetPrintData(IPrintController pc)
        {
            StringBuilder sb = new StringBuilder();
            // A device line made of the element token and device id precedes the parameter lines.
            sb.AppendFormat("{0}{1}{2}",
                pc.ElementToken,
                DeviceId,
                Environment.NewLine);

            // Each resource format gets the separator ": ", the parameter value and a line break.
            sb.AppendFormat(Resources.DiagnosticsData_GetPrintData_Automatic_Backlight_Control, ": ", Parameters[AUTOBACKLIGHT], Environment.NewLine);
            sb.AppendFormat(Resources.DiagnosticsData_GetPrintData_Manual_Backlight_Value, ": ", Parameters[BACKLIGHT], Environment.NewLine);
            sb.AppendFormat(Resources.DiagnosticsData_GetPrintData_Email_Enable_Notification, ": ", Parameters[EMAIL_ENABLE_NOTIF], Environment.NewLine);
            sb.AppendFormat(Resources.DiagnosticsData_GetPrintData_Email_Server_Address, ": ", Parameters[EMAIL_SERVER_ADDR], Environment.NewLine);
            sb.AppendFormat(Resources.DiagnosticsData_GetPrintData_Email_Server_Port, ": ", Parameters[EMAIL_SERVER_PORT], Environment.NewLine);
            sb.AppendFormat(Resources.DiagnosticsData_GetPrintData_Email_Account_Name, ": ", Parameters[EMAIL_ACCT_NAME], Environment.NewLine);
            // The account password is masked rather than printed.
            sb.AppendFormat(Resources.DiagnosticsData_GetPrintData_Email_Account_Password, ": ", "********", Environment.NewLine);
            sb.AppendFormat(Resources.DiagnosticsData_GetPrintData_Email_Enable_SSL, ": ", Parameters[EMAIL_ENABLE_SSL], Environment.NewLine);
            sb.AppendFormat(Resources.DiagnosticsData_GetPrintData_Email_Default_To_Address, ": ", Parameters[EMAIL_DEF_TOADDR], Environment.NewLine);
            sb.AppendFormat(Resources.DiagnosticsData_GetPrintData_Email_Default_From_Address, ": ", Parameters[EMAIL_DEF_FROMADDR], Environment.NewLine);
            sb.AppendFormat(Resources.DiagnosticsData_GetPrintData_Email_Default_Subject, ": ", Parameters[EMAIL_DEF_SUBJ], Environment.NewLine);

            return sb.ToString();
        }

        public override string ToString()
        {
            return DeviceId;
        }


        public override string DeviceId
        {
            get { return m_deviceId; }
        }

        public static readonly string DeviceId1280 = "1280 Enterprise";

        public const string AUTOBACKLIGHT = "AUTOBKLGHT";
        public const string BACKLIGHT = "BKLGHT";
        public const string EMAIL_ENABLE_NOTIF = "EMAIL.ENABLE_NOTIFICATION";
        public const string EMAIL_SERVER_ADDR = "EMAIL.SERVER_ADDRESS";
        public const string EMAIL_SERVER_PORT = "EMAIL.SERVER_PORT";
        public const string EMAIL_ACCT_NAME = "EMAIL.ACCOUNT_NAME";
        public const string EMAIL_ACCT_PASSWD = "EMAIL.ACCOUNT_PASSWORD";
        public const string EMAIL_DEF_TOADDR = "EMAIL.DEFAULT_TOADDRESS";
        public const string EMAIL_DEF_FROMADDR = "EMAIL.DEFAULT_FROMADDRESS";
        public const string EMAIL_DEF_SUBJ = "EMAIL.DEFAULT_SUBJECT";
        public const string EMAIL_ENABLE_SSL = "EMAIL.ENABLE_SSL";

        private static string m_deviceId;

        #region Validation
        /// <summary>
        /// Returns false to reject a new value; commands not listed here are always accepted.
        /// </summary>
        protected override bool Validate(string command, object newValue)
        {
            switch (command)
            {
                case EMAIL_DEF_TOADDR:
                case EMAIL_DEF_FROMADDR:
                    string arg = Convert.ToString(newValue);
                    if (arg.Length != 0 && !Regex.IsMatch(arg, @"\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*", RegexOptions.Singleline))
                    {
                        //Failed regular expression
                        return false;
                    }
                    break;

                case EMAIL_ACCT_PASSWD:
                    // The password is rejected only when it equals "999999", compared without
                    // case; any other value is accepted.
                    return string.Compare(Convert.ToString(newValue), "999999", StringComparison.InvariantCultureIgnoreCase) != 0;

                default: return true;
            }
            return true;
        }
        #endregion
    }
}
