using System;
using System.Linq;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.rev1280.Base;
using System.Globalization;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev1280.Properties;

namespace EVTADOR.Revolution.rev1280.General
{
    /// <summary>
    /// Holds the industrial regulatory-mode settings. It is a single shared instance, created by
    /// GeneralData and added to its children, so its section is printed after the general features.
    /// Only one instance exists until Dispose clears the static reference.
    /// </summary>
    public sealed class IndustrialModeData : IndicatorChildBase, IChildPrint, IDisposable
    {
        /// <summary>
        /// XML element.
        /// </summary>
        private const String XPATH = "//Revolution/Indicator/Dataset[@type='IndustrialMode']";
        /// <summary>
        /// Audit agency EDP command.
        /// </summary>
        public const String AUDIT_AGENCY = "AUDAGNCY";
        /// <summary>
        /// Print during hold EDP command.
        /// </summary>
        public const String PRTHLD = "REG.PRTHLD";
        /// <summary>
        /// Add PT oon keyed tare print out EDP command.
        /// </summary>
        public const String PRINTPT = "REG.PRINTPT";
        /// <summary>
        /// Allow print in motion EDP command.
        /// </summary>
        public const String PRTMOT = "REG.PRTMOT";
        /// <summary>
        /// Clear tare from keypad EDP command.
        /// </summary>
        public const String CTARE = "REG.CTARE";
        /// <summary>
        /// Allow zero or negative tare EDP command.
        /// </summary>
        public const String NTARE = "REG.NTARE";
        /// <summary>
        /// Multiple tare action EDP command.
        /// </summary>
        public const String MTARE = "REG.MTARE";
        /// <summary>
        /// Allow keyed tare entry EDP command.
        /// </summary>
        public const String KTARE = "REG.KTARE";
        /// <summary>
        /// Remove tare on zero EDP command.
        /// </summary>
        public const String ZTARE = "REG.ZTARE";
        /// <summary>
        /// Allow tare in display hold EDP command.
        /// </summary>
        public const String HTARE = "REG.HTARE";
        /// <summary>
        /// Weight source for print EDP command.
        /// </summary>
        public const String SNAPSHOT = "REG.SNPSHOT";
        /// <summary>
        /// Clear zero child scales individually EDP command.
        /// </summary>
        public const String CHILDZT = "REG.SOURCEZT";
        /// <summary>
        /// Allow total scale to display negative EDP command.
        /// </summary>
        public const String NEGTOTAL = "REG.NEGTOTAL";
        /// <summary>
        /// Zero base for overload EDP command.
        /// </summary>
        public const String REGBASE = "REG.OVRBASE";
        /// <summary>
        /// Underload limit EDP command.
        /// </summary>
        public const String UNDERLOAD = "REG.UNDERLOAD";
        /// <summary>
        /// Tare in motion command.
        /// </summary>
        public const String TAREINMOTION = "REG.TAREINMOTION";
        /// <summary>
        /// Zero in motion command.
        /// </summary>
        public const String ZEROINMOTION = "REG.ZEROINMOTION";
        /// <summary>
        /// Manual clear tare enable/disable command.
        /// </summary>
        public const String MANUALCLEARTARE = "REG.MANUALCLEARTARE";
        /// <summary>
        /// Auto zero tracking on net zero disabled/enabled command.
        /// </summary>
        public const String AZTNET = "REG.AZTNET";
        /// <summary>
        /// Total scale requires identical child count by enabled/disabled command.
        /// </summary>
        public const String TOTALDPMATCHCHILDREN = "REG.TOTAL.DP.MATCH.SOURCE";

        /// <summary>
        /// RTARE is printed as the fine pushbutton tare setting and RKTARE as the fine keyed tare
        /// setting.
        /// </summary>
        public const String RTARE = "REG.RTARE";
        public const String RKTARE = "REG.RKTARE";

        /// <summary>
        /// Holds reference to singleton.
        /// </summary>
        private static IndustrialModeData m_singletonInstance;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="xmlDoc">EDP data document.</param>
        /// <param name="indicator">Main indicator.</param>
        private IndustrialModeData(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, XPATH, indicator, 50)
        {
            // All parameters come from the base class, read from the IndustrialMode dataset in the
            // document.
            return;
        }

        /// <summary>
        /// The line order here is the order on the printout, which differs from the order the
        /// constants are declared in. The header line uses the section token so the print
        /// controller can find this section.
        /// </summary>
        String IChildPrint.GetPrintData(IPrintController pc)
        {
            StringBuilder sb = new StringBuilder(MaxPrintLength);

            sb.AppendFormat(Resources.IndustrialModeData_GetPrintData__0_Industrial_Regulatory_Mode_Settings_1_, pc.SectionToken, Environment.NewLine);
            sb.AppendFormat(Resources.IndustrialModeData_GetPrintData_Audit_Agency_0__1__2_, ": ", this[AUDIT_AGENCY], Environment.NewLine);
            sb.AppendFormat(Resources.IndustrialModeData_GetPrintData_Weight_Source_for_Print_0__1__2_, ": ", this[SNAPSHOT], Environment.NewLine);
            sb.AppendFormat(Resources.IndustrialModeData_GetPrintData_Allow_Tare_in_Display_Hold_0__1__2_, ": ", this[HTARE], Environment.NewLine);
            sb.AppendFormat(Resources.IndustrialModeData_GetPrintData_Print_during_Display_Hold_0__1__2_, ": ", this[PRTHLD], Environment.NewLine);
            sb.AppendFormat(Resources.IndustrialModeData_GetPrintData_Remove_Tare_on_Zero_0__1__2_, ": ", this[ZTARE], Environment.NewLine);
            sb.AppendFormat(Resources.IndustrialModeData_GetPrintData_Always_Allow_Keyed_Tare_0__1__2_, ": ", this[KTARE], Environment.NewLine);
            sb.AppendFormat(Resources.IndustrialModeData_GetPrintData_Multiple_Tare_Action_0__1__2_, ": ", this[MTARE], Environment.NewLine);
            sb.AppendFormat(Resources.IndustrialModeData_GetPrintData_Allow_Zero_Negative_Tare_0__1__2_, ": ", this[NTARE], Environment.NewLine);
            sb.AppendFormat(Resources.IndustrialModeData_GetPrintData_Clear_Tare_from_Keypad_0__1__2_, ": ", this[CTARE], Environment.NewLine);
            sb.AppendFormat(Resources.IndustrialModeData_GetPrintData_Clear_Zero_Child_Scales_Individually_0__1__2_, ": ", this[CHILDZT], Environment.NewLine);
            sb.AppendFormat(Resources.IndustrialModeData_GetPrintData_Allow_Total_Scale_to_Display_Negative_0__1__2_, ": ", this[NEGTOTAL], Environment.NewLine);
            sb.AppendFormat(Resources.IndustrialModeData_GetPrintData_Allow_Print_in_Motion_0__1__2_, ": ", this[PRTMOT], Environment.NewLine);
            sb.AppendFormat(Resources.IndustrialModeData_GetPrintData_Add_PT_to_Keyed_Tare_Printout_0__1__2_, ": ", this[PRINTPT], Environment.NewLine);
            sb.AppendFormat(Resources.IndustrialModeData_GetPrintData_Zero_Base_for_Overload_0__1__2_, ": ", this[REGBASE], Environment.NewLine);
            sb.AppendFormat(Resources.IndustrialModeData_GetPrintData_Use_Fine_Pushbutton_Tare_0__1__2_, ": ", this[RTARE], Environment.NewLine);
            sb.AppendFormat(Resources.IndustrialModeData_GetPrintData_Use_Fine_Keyed_Tare_0__1__2_, ": ", this[RKTARE], Environment.NewLine);
            sb.AppendFormat(Resources.IndustrialModeData_GetPrintData_Tare_in_Motion_0__1__2_, ": ", this[TAREINMOTION], Environment.NewLine);
            sb.AppendFormat(Resources.IndustrialModeData_GetPrintData_Zero_in_Motion_0__1__2_, ": ", this[ZEROINMOTION], Environment.NewLine);
            // Only the underload limit is formatted with the current culture. The other values use
            // their default text.
            sb.AppendFormat(Resources.IndustrialModeData_GetPrintData_Underload_Limit__Display_Divisions__0__1__2_, ": ", this[UNDERLOAD].ToString(CultureInfo.CurrentCulture), Environment.NewLine);
            sb.AppendFormat(Resources.IndustrialModeData_GetPrintData_Allow_Manual_Clear_Tare_0__1__2_, ": ", this[MANUALCLEARTARE], Environment.NewLine);
            sb.AppendFormat(Resources.IndustrialModeData_GetPrintData_Auto_Zero_Tracking_on_Net_Zero_0__1__2_, ": ", this[AZTNET], Environment.NewLine);
            sb.AppendFormat(Resources.IndustrialModeData_GetPrintData_Total_Scale_Requires_Identical_Child_Count_by_0__1__2_, ": ", this[TOTALDPMATCHCHILDREN], Environment.NewLine);

            // A trailing blank line separates this section from whatever GeneralData prints after
            // it.
            sb.Append(Environment.NewLine);

            return sb.ToString();
        }

        /// <summary>
        /// IDisposable interface method.
        /// </summary>
        public void Dispose()
        {
            // Only the static reference is cleared, so the next Create builds a new instance. This
            // instance keeps its parameters.
            m_singletonInstance = null;
            return;
        }

        /// <summary>
        /// Get reference to singleton.
        /// </summary>
        /// <param name="xmlDoc">EDP xml document.</param>
        /// <param name="indicator">Current indicator.</param>
        /// <returns>Reference to IndustrialModeData singleton.</returns>
        public static IndustrialModeData Create(XmlDocument xmlDoc, Indicator indicator)
        {
            // Only the first call uses its arguments. Later calls return the same instance until
            // Dispose runs.
            return m_singletonInstance ?? (m_singletonInstance = new IndustrialModeData(xmlDoc, indicator));
        }
    }
}
