/*
 * Holds the industrial regulatory settings dataset from the configuration XML's IndustrialMode
 * node, shared through Create until Dispose. Sending depends on the AUDIT_AGENCY value: all
 * settings are sent only when it reads INDUST, and otherwise only the agency itself is sent.
 * Printing lists each setting under a fixed label.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev820.v314.Base;

namespace EVTADOR.Revolution.rev820.v314.General
{
    public class IndustrialModeData : IndicatorChildBase, IChildPrint, IDisposable
    {
        /// <summary>
        /// Parameter keys, looked up through the base indexer by GetPrintData and
        /// SendToIndicatorImpl.
        /// </summary>
        public const string AUDIT_AGENCY = "AUDIT.AGENCY";
        public const string CHILDZT = "REG.CHILDZT";
        public const string CTARE = "REG.CTARE";
        public const string HLDWGH = "REG.HLDWGH";
        public const string HTARE = "REG.HTARE";
        public const string KTARE = "REG.KTARE";
        public const string MOTWGH = "REG.MOTWGH";
        public const string MTARE = "REG.MTARE";
        public const string NEGTOTAL = "REG.NEGTOTAL";
        public const string NTARE = "REG.NTARE";
        public const string PRINTPT = "REG.PRINTPT";
        public const string PRTHLD = "REG.PRTHLD";
        public const string PRTMOT = "REG.PRTMOT";
        public const string REGBASE = "REG.BASE";
        public const string SNAPSHOT = "REG.SNPSHOT";
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='IndustrialMode']";
        public const string ZTARE = "REG.ZTARE";
        public const string RTARE = "REG.RTARE";

        /// <summary>
        /// Shared by every Create call, including the one GeneralData makes for its child; only
        /// Dispose clears it.
        /// </summary>
        private static IndustrialModeData m_singletonInstance;

        private IndustrialModeData(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, XPATH, indicator,50)
        {

        }

        /// <summary>
        /// Returns false if the send it attempts fails, and true otherwise.
        /// </summary>
        protected override bool SendToIndicatorImpl(IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc)
        {
            // Compares the list's MachineValue case-insensitively, so "indust" and "INDUST" both
            // send every setting through the base implementation. Any other value sends only
            // AUDIT_AGENCY. AUDIT_AGENCY is read as a SerialCommandList to get MachineValue.
            if (string.Compare(((SerialCommandList)this[AUDIT_AGENCY]).MachineValue, "INDUST", true) == 0)
            {
                return base.SendToIndicatorImpl(IndicatorComm, callbackFunc);
            }
            else
            {
                if (!this[AUDIT_AGENCY].SendToIndicator(IndicatorComm, callbackFunc))
                {
                    return false;
                }
            }

            return true;
        }

        string IChildPrint.GetPrintData(IPrintController pc)
        {
            // MaxPrintLength only sets the builder's starting capacity.
            StringBuilder sb = new StringBuilder(MaxPrintLength);

            sb.Append(pc.SectionToken + "Industrial Regulatory Mode Settings\r\n");
            sb.Append("Use Scale or Display Data: " + this[SNAPSHOT].ToString() + "\r\n");
            sb.Append("Allow Tare in Display Hold: " + this[HTARE].ToString() + "\r\n");
            sb.Append("Remove Tare on Zero: " + this[ZTARE].ToString() + "\r\n");
            sb.Append("Always Allow Keyed Tare: " + this[KTARE].ToString() + "\r\n");
            sb.Append("Multiple Tare Action: " + this[MTARE].ToString() + "\r\n");
            sb.Append("Allow Negative Tare: " + this[NTARE].ToString() + "\r\n");
            sb.Append("Clear Tare from Keypad: " + this[CTARE].ToString() + "\r\n");
            sb.Append("Allow Print in Motion: " + this[PRTMOT].ToString() + "\r\n");
            sb.Append("Round Tare values so Net + Tare = Gross: " + this[RTARE].ToString() + "\r\n");
            sb.Append("Add PT to Keyed Tare Printout: " + this[PRINTPT].ToString() + "\r\n");
            sb.Append("Print during Display Hold: " + this[PRTHLD].ToString() + "\r\n");
            sb.Append("Allow Weight during Display Hold: " + this[HLDWGH].ToString() + "\r\n");
            sb.Append("Allow Weighment in Motion: " + this[MOTWGH].ToString() + "\r\n");
            // Audit agency is printed last, even though it decides what gets sent.
            sb.Append("Audit Agency: " + this[AUDIT_AGENCY].ToString() + "\r\n");
            sb.Append("\r\n");

            return sb.ToString();
        }

        /// <summary>
        /// Later calls return the existing instance and ignore their arguments until Dispose has
        /// run.
        /// </summary>
        public static IndustrialModeData Create(XmlDocument xmlDoc, Indicator indicator)
        {
            if (m_singletonInstance == null)
            {
                m_singletonInstance = new IndustrialModeData(xmlDoc, indicator);
            }

            return m_singletonInstance;
        }

        #region IDisposable Members

        /// <summary>
        /// Only the shared reference is cleared; the next Create builds a new instance from the
        /// document it is given.
        /// </summary>
        public void Dispose()
        {
            m_singletonInstance = null;
        }

        #endregion IDisposable Members
    }
}
