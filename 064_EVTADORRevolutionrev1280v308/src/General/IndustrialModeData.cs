/*
 * Holds the indicator's industrial regulatory-mode settings as one shared block, which GeneralData
 * creates and attaches as a child. Create builds the instance on its first call and returns that
 * same instance afterwards. Dispose, which GeneralData.Dispose calls, clears the shared reference
 * so that the next Create builds a new one. Apart from what the base provides, its only behaviour
 * is the print report, which lists each setting under a section heading.
 */
using System;
using System.Globalization;
using System.Text;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev1280.v308.Base;
using EVTADOR.Revolution.rev1280.v308.Properties;
using System.Xml;

namespace EVTADOR.Revolution.rev1280.v308.General
{
    public sealed class IndustrialModeData : IndicatorChildBase, IChildPrint, IDisposable
    {
        /// <summary>
        /// XPath for the Dataset element of type IndustrialMode, passed to the base constructor
        /// with the document.
        /// </summary>
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='IndustrialMode']";

        /// <summary>
        /// Command names. The print method reads each value through the base indexer using these
        /// strings, so each must match a key in the parameter set.
        /// </summary>
        public const string AUDIT_AGENCY = "AUDAGNCY";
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
        public const string CHILDZT = "REG.SOURCEZT";
        public const string NEGTOTAL = "REG.NEGTOTAL";
        public const string REGBASE = "REG.OVRBASE";
        public const string UNDERLOAD = "REG.UNDERLOAD";
        public const string TAREINMOTION = "REG.TAREINMOTION";
        public const string ZEROINMOTION = "REG.ZEROINMOTION";
        public const string MANUALCLEARTARE = "REG.MANUALCLEARTARE";
        public const string AZTNET = "REG.AZTNET";
        public const string RTARE = "REG.RTARE";
        public const string RKTARE = "REG.RKTARE";
        public const string DISPLAYCAPACITY = "REG.DISPLAYCAPACITY";
        public const string DISPLAYCOUNTBY = "REG.DISPLAYCOUNTBY";

        /// <summary>
        /// Static, so all callers of Create share it until Dispose clears it.
        /// </summary>
        private static IndustrialModeData m_singletonInstance;

        /// <summary>
        /// Private, so Create is the only way to get an instance; nothing is set up beyond what the
        /// base constructor does.
        /// </summary>
        private IndustrialModeData(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, XPATH, indicator, 50)
        {
        }

        /// <summary>
        /// Builds this block's report section: the section token and a heading from the resources,
        /// one "Label: value" line per setting, and a trailing blank line. Unlike GeneralData, it
        /// reads values through this[...] and prints no children.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            var printString = new StringBuilder(MaxPrintLength);
            // The resource format takes the section token as {0} and a newline as {1}; the setting
            // lines below fill ": ", the value and a newline into slots 0 to 2.
            printString.AppendFormat(Resources.IndustrialModeData_GetPrintData__0_Industrial_Regulatory_Mode_Settings_1_, pc.SectionToken, Environment.NewLine);

            printString.AppendFormat(Resources.IndustrialModeData_GetPrintData_Audit_Agency_0__1__2_, ": ", this[AUDIT_AGENCY], Environment.NewLine);
            printString.AppendFormat(Resources.IndustrialModeData_GetPrintData_Weight_Source_for_Print_0__1__2_, ": ", this[SNAPSHOT], Environment.NewLine);
            printString.AppendFormat(Resources.IndustrialModeData_GetPrintData_Allow_Tare_in_Display_Hold_0__1__2_, ": ", this[HTARE], Environment.NewLine);
            printString.AppendFormat(Resources.IndustrialModeData_GetPrintData_Print_during_Display_Hold_0__1__2_, ": ", this[PRTHLD], Environment.NewLine);
            printString.AppendFormat(Resources.IndustrialModeData_GetPrintData_Remove_Tare_on_Zero_0__1__2_, ": ", this[ZTARE], Environment.NewLine);
            printString.AppendFormat(Resources.IndustrialModeData_GetPrintData_Always_Allow_Keyed_Tare_0__1__2_, ": ", this[KTARE], Environment.NewLine);
            printString.AppendFormat(Resources.IndustrialModeData_GetPrintData_Multiple_Tare_Action_0__1__2_, ": ", this[MTARE], Environment.NewLine);
            printString.AppendFormat(Resources.IndustrialModeData_GetPrintData_Allow_Zero_Negative_Tare_0__1__2_, ": ", this[NTARE], Environment.NewLine);
            printString.AppendFormat(Resources.IndustrialModeData_GetPrintData_Clear_Tare_from_Keypad_0__1__2_, ": ", this[CTARE], Environment.NewLine);
            printString.AppendFormat(Resources.IndustrialModeData_GetPrintData_Clear_Zero_Child_Scales_Individually_0__1__2_, ": ", this[CHILDZT], Environment.NewLine);
            printString.AppendFormat(Resources.IndustrialModeData_GetPrintData_Allow_Total_Scale_to_Display_Negative_0__1__2_, ": ", this[NEGTOTAL], Environment.NewLine);
            printString.AppendFormat(Resources.IndustrialModeData_GetPrintData_Allow_Print_in_Motion_0__1__2_, ": ", this[PRTMOT], Environment.NewLine);
            printString.AppendFormat(Resources.IndustrialModeData_GetPrintData_Add_PT_to_Keyed_Tare_Printout_0__1__2_, ": ", this[PRINTPT], Environment.NewLine);
            printString.AppendFormat(Resources.IndustrialModeData_GetPrintData_Zero_Base_for_Overload_0__1__2_, ": ", this[REGBASE], Environment.NewLine);
            printString.AppendFormat(Resources.IndustrialModeData_GetPrintData_Use_Fine_Pushbutton_Tare_0__1__2_, ": ", this[RTARE], Environment.NewLine);
            printString.AppendFormat(Resources.IndustrialModeData_GetPrintData_Use_Fine_Keyed_Tare_0__1__2_, ": ", this[RKTARE], Environment.NewLine);
            printString.AppendFormat(Resources.IndustrialModeData_GetPrintData_Tare_in_Motion_0__1__2_, ": ", this[TAREINMOTION], Environment.NewLine);
            printString.AppendFormat(Resources.IndustrialModeData_GetPrintData_Zero_in_Motion_0__1__2_, ": ", this[ZEROINMOTION], Environment.NewLine);
            // Only the underload limit is turned into text explicitly, with the current culture,
            // so its formatting follows the user's regional settings; AppendFormat formats the
            // other values.
            printString.AppendFormat(Resources.IndustrialModeData_GetPrintData_Underload_Limit__Display_Divisions__0__1__2_, ": ", this[UNDERLOAD].ToString(CultureInfo.CurrentCulture), Environment.NewLine);
            printString.AppendFormat(Resources.IndustrialModeData_GetPrintData_Allow_Manual_Clear_Tare_0__1__2_, ": ", this[MANUALCLEARTARE], Environment.NewLine);
            printString.AppendFormat(Resources.IndustrialModeData_GetPrintData_Auto_Zero_Tracking_on_Net_Zero_0__1__2_, ": ", this[AZTNET], Environment.NewLine);
            printString.AppendFormat(Resources.IndustrialModeData_GetPrintData_Display_Capacity_0__1__2_, ": ", this[DISPLAYCAPACITY], Environment.NewLine);
            printString.AppendFormat(Resources.IndustrialModeData_GetPrintData_Display_Count_By_0__1__2_, ": ", this[DISPLAYCOUNTBY], Environment.NewLine);
            printString.AppendFormat("{0}", Environment.NewLine);

            return printString.ToString();
        }

        /// <summary>
        /// Only clears the shared reference, so the next Create returns a new instance;
        /// GeneralData.Dispose calls this.
        /// </summary>
        public void Dispose()
        {
            m_singletonInstance = null;
        }

        /// <summary>
        /// The first call builds the instance from the given document and indicator. Later calls
        /// return that instance and ignore their arguments until Dispose runs.
        /// </summary>
        public static IndustrialModeData Create(XmlDocument xmlDoc, Indicator indicator)
        {
            return m_singletonInstance ?? (m_singletonInstance = new IndustrialModeData(xmlDoc, indicator));
        }
    }
}
