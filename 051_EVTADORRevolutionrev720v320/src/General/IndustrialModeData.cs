namespace EVTADOR.Revolution.rev720.General
{
    using System;
    using System.Text;
    using System.Xml;
    using EVTADOR.Revolution.Interfaces;
    using EVTADOR.Revolution.rev720.Base;

    /// <summary>
    /// IndustrialMode Class using a singleton pattern.  This class exposes the data from the XML
    /// related to the indicators IndustrialMode category.
    /// </summary>
    public class IndustrialModeData : IndicatorChildBase, IChildPrint, IDisposable
    {
        /// <summary>
        /// Constants for internal member variable
        /// keys.
        /// </summary>
        public const string AUDIT_AGENCY = "AUDIT.AGENCY";

        public const string MOTWGH = "REG.MOTWGH";

        public const string HLDWGH = "REG.HLDWGH";

        public const string PRTHLD = "REG.PRTHLD";

        public const string PRINTPT = "REG.PRINTPT";

        public const string PRTMOT = "REG.PRTMOT";

        public const string CTARE = "REG.CTARE";

        public const string NTARE = "REG.NTARE";

        public const string MTARE = "REG.MTARE";

        public const string KTARE = "REG.KTARE";

        public const string ZTARE = "REG.ZTARE";

        public const string HTARE = "REG.HTARE";

        public const string SNAPSHOT = "REG.SNPSHOT";

        public const string REGBASE = "REG.BASE";

        /// <summary>
        /// The relative XPath for the IndustrialMode
        /// section of the Revolution XML schema file.
        /// </summary>
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='IndustrialMode']";

        /// <summary>
        /// Singleton instance of this class.
        /// This member is a place holder to ensure
        /// only one copy of this object is created.
        /// </summary>
        private static IndustrialModeData m_singletonInstance;

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="IndustrialModeData"/> class.
        /// This private class constructor calls the base contstructor to fill
        /// the singleton instance of this class.  This class uses the internals
        /// of the base class to validate the existance of the singleton instance
        /// and in this cast uses the Singleton pattern.
        /// </summary>
        /// <param name="xmlDoc">
        /// The Rev720XML object.
        /// </param>
        /// <param name="indicator">The indicator.</param>
        private IndustrialModeData(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, XPATH, indicator, 50)
        {
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Returns the single instance of IndustrialModeData, creating it when none exists.
        /// </summary>
        public static IndustrialModeData Create(XmlDocument xmlDoc, Indicator indicator)
        {
            // This check is not synchronized, and it ignores the arguments when an instance
            // already exists. Only Dispose clears the instance, which GeneralData.Dispose does
            // through its own Dispose.
            if (m_singletonInstance == null)
            {
                m_singletonInstance = new IndustrialModeData(xmlDoc, indicator);
            }

            return m_singletonInstance;
        }

        /// <summary>
        /// The send to indicator impl.
        /// </summary>
        /// <param name="IndicatorComm">
        /// The indicator comm.
        /// </param>
        /// <param name="callbackFunc">error callback.</param>
        /// <returns>
        /// Returns bool.
        /// </returns>
        protected override bool SendToIndicatorImpl(IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc)
        {
            // The audit agency value is compared case-insensitively. Only "INDUST" sends the full
            // set of industrial settings.
            if (String.Compare(((SerialCommandList)this[AUDIT_AGENCY]).MachineValue, "INDUST", true) == 0)
            {
                // The base implementation sends every parameter in this section, including
                // AUDIT_AGENCY itself.
                if (!base.SendToIndicatorImpl(IndicatorComm, callbackFunc))
                {
                    return false;
                }
            }
            else
            {
                // For any other agency, only the agency setting is sent, and the REG.* options are
                // left unchanged on the device. The cast above throws InvalidCastException if
                // AUDIT_AGENCY is not a SerialCommandList.
                if (!this[AUDIT_AGENCY].SendToIndicator(IndicatorComm, callbackFunc))
                {
                    return false;
                }
            }

            // True means every attempted send succeeded, or that a failure was passed to the
            // callback and did not abort.
            return true;
        }

        /// <summary>
        /// This method returns the child portion of the Print data.  This function is
        /// called by ConfigChildDataController as a result of looping through all of the
        /// child databean objects to assmeble the complete print string.  This is the
        /// IndustrialModeData, so results are an entire child printout.
        /// </summary>
        /// <param name="pc">The pc.</param>
        /// <returns>Returns a string of the child databean device settings.</returns>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            var strPrint = new StringBuilder(MaxPrintLength);
            strPrint.Append(pc.SectionToken + "Industrial Regulatory Mode Settings\r\n");
            // Each value is printed through its ToString. Apart from the heading and the order,
            // the report text is independent of the send logic.
            strPrint.Append("Use Scale or Display Data: " + this[SNAPSHOT] + "\r\n");
            strPrint.Append("Allow Tare in Display Hold: " + this[HTARE] + "\r\n");
            strPrint.Append("Remove Tare on Zero: " + this[ZTARE] + "\r\n");
            strPrint.Append("Always Allow Keyed Tare: " + this[KTARE] + "\r\n");
            strPrint.Append("Multiple Tare Action: " + this[MTARE] + "\r\n");
            strPrint.Append("Allow Negative Tare: " + this[NTARE] + "\r\n");
            strPrint.Append("Clear Tare from Keypad: " + this[CTARE] + "\r\n");
            strPrint.Append("Allow Print in Motion: " + this[PRTMOT] + "\r\n");
            strPrint.Append("Add PT to Keyed Tare Printout: " + this[PRINTPT] + "\r\n");
            strPrint.Append("Print during Display Hold: " + this[PRTHLD] + "\r\n");
            strPrint.Append("Allow Weight during Display Hold: " + this[HLDWGH] + "\r\n");
            strPrint.Append("Allow Weighment in Motion: " + this[MOTWGH] + "\r\n");
            strPrint.Append("Zero Base: " + this[REGBASE] + "\r\n");
            strPrint.Append("Audit Agency: " + this[AUDIT_AGENCY] + "\r\n");
            strPrint.Append("\r\n");
            return strPrint.ToString();
        }

        /// <summary>
        /// This method is used to cleanup internal memory structures of IndustrialMode.
        /// </summary>
        public void Dispose()
        {
            // Only the static reference is cleared. This instance stays usable for callers that
            // still hold it, but the next Create builds a new instance.
            m_singletonInstance = null;
        }

        #endregion
    }
}
