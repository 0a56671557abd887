/*
 * Holds the indicator's general settings, read from the General dataset of the configuration XML,
 * and hands them out as one shared instance. Create builds that instance on its first call and
 * returns it afterwards, and Dispose clears the static reference so the next Create builds a fresh
 * one from its arguments. On load the base class fills the parameters from the configuration
 * dictionary, and the sleep value is then reshaped. The print interface turns a fixed selection of
 * these parameters into a receipt section.
 */
using System;
using System.Collections.Specialized;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev482ag.Base;

namespace EVTADOR.Revolution.rev482ag.General
{
    public sealed class GeneralData : IndicatorChildBase, IChildPrint, IDisposable
    {
        public const string CONFIGURATION_PASSWORD = "CFGPWD";
		public const string CONSECUTIVE_NUMBER_START = "CONSTUP";
        public const string DATE_FORMAT = "DATEFMT";
		public const string DATE_SEPARATOR = "DATESEP";
		public const string REGULATORY_MODE = "REGULAT";
		public const string TIME_FORMAT = "TIMEFMT";
        public const string TIME_SEPARATOR = "TIMESEP";
        public const string DEVICE_MODE = "EDP.STREAM";
        public const string STREAM_UPDATE_RATE = "EDP.STRUR#2";
        public const string UNIT_ID = "UID";
        public const string POWERUP_MODE = "PWRUPMD";
		public const string POWER_SWITCH_MODE = "POWER";
        public const string SLEEP = "SLEEP";
        public const string STANDBY = "STDBY";
        public const string WEIGHT_THRESHOLD = "WGTHRH";
        public const string WEIGH_CHANGE_THRESHOLD = "DDTHRH";
        public const string BACKLIGHT_MODE = "BKLGHT";
        public const string AUTO_BACKLIGHT = "BKLGHT.AUTO";
		
        /// <summary>
        /// Selects the dataset node in the configuration document that the base class reads these
        /// settings from.
        /// </summary>
        const string XPATH = "//Revolution/Indicator/Dataset[@type='General']";
        /// <summary>
        /// Shared instance returned by Create; Dispose sets it back to null.
        /// </summary>
        static GeneralData m_singletonInstance;


        /// <summary>
        /// Private, so instances come only from Create.
        /// </summary>
        GeneralData(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, XPATH, indicator, 35)
        {
            CreateChildren();
        }

        void CreateChildren()
        {
        }


        protected override void LoadImpl(ListDictionary dicConfig)
        {
            base.LoadImpl(dicConfig);

            // Only a present value other than the exact text NEVER is rewritten; the comparison is
            // ordinal, so a value such as never in lower case goes on to the rewrite below.
            if (dicConfig.Contains(SLEEP) && string.CompareOrdinal(dicConfig[SLEEP].ToString(), "NEVER") != 0)
            {
                // Removes every MIN from the text, so 15MIN becomes 15, and writes the bare number
                // to the SLEEP parameter, replacing the value that parameter held.
                string sleepTime = dicConfig[SLEEP].ToString().Replace("MIN", "");
                ((SerialCommandBase)Parameters[SLEEP]).Value = sleepTime;
            }
        }


        /// <summary>
        /// Generate string designated to be printed from stored data.
        /// This string is then passed to the print controller for alignment
        /// and transmission to printer.
        /// </summary>
        /// <param name="pc">Current printer controller</param>
        /// <returns>Receipt string to print</returns>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            // The capacity is only a starting size; the builder grows if the section turns out
            // longer.
            StringBuilder sb = new StringBuilder(MaxPrintLength);

            // The section opens with the controller's section token and a heading; each following
            // line is a label, a colon and a space, then the parameter as formatted by
            // string.Format.
            sb.Append(pc.SectionToken + "Features\r\n");
            sb.Append(string.Format("{0}{1}{2}\r\n", "Regulatory Mode", ": ", Parameters[REGULATORY_MODE]));
            sb.Append(string.Format("{0}{1}{2}\r\n", "Consecutive Number Start", ": ", Parameters[CONSECUTIVE_NUMBER_START]));
            sb.Append(string.Format("{0}{1}{2}\r\n", "Unit ID", ": ", Parameters[UNIT_ID]));
			sb.Append(string.Format("{0}{1}{2}\r\n", "Time Seperator", ": ", Parameters[TIME_SEPARATOR]));
            sb.Append(string.Format("{0}{1}{2}\r\n", "Time Format", ": ", Parameters[TIME_FORMAT]));
            sb.Append(string.Format("{0}{1}{2}\r\n", "Date Seperator", ": ", Parameters[DATE_SEPARATOR]));
            sb.Append(string.Format("{0}{1}{2}\r\n", "Date Format", ": ", Parameters[DATE_FORMAT]));
            sb.Append(string.Format("{0}{1}{2}\r\n", "Sleep Timeout", ": ", Parameters[SLEEP]));
            sb.Append(string.Format("{0}{1}{2}\r\n", "Standby Time", ": ", Parameters[STANDBY]));
            sb.Append(string.Format("{0}{1}{2}\r\n", "Weight Threshold", ": ", Parameters[WEIGHT_THRESHOLD]));
            sb.Append(string.Format("{0}{1}{2}\r\n", "Weigh Change Threshold", ": ", Parameters[WEIGH_CHANGE_THRESHOLD]));
            sb.Append(string.Format("{0}{1}{2}\r\n", "Power Switch Mode", ": ", Parameters[POWER_SWITCH_MODE]));
            sb.Append(string.Format("{0}{1}{2}\r\n", "LCD Backlight Mode", ": ", Parameters[BACKLIGHT_MODE]));
            sb.Append(string.Format("{0}{1}{2}\r\n", "LCD Auto Off Time", ": ", Parameters[AUTO_BACKLIGHT]));
            // A blank line closes the section.
            sb.Append("\r\n");

            return sb.ToString();
        }


        #region IDisposable Members

        /// <summary>
        /// Only the static reference is cleared and nothing else is released, so code still holding
        /// this object keeps using it.
        /// </summary>
        public void Dispose()
        {
            m_singletonInstance = null;
        }

        #endregion


        public static GeneralData Create(XmlDocument xmlDoc, Indicator indicator)
        {
            // Later calls return the first instance and ignore the given document and indicator
            // until Dispose has run.
            if (m_singletonInstance == null)
            {
                m_singletonInstance = new GeneralData(xmlDoc, indicator);
            }
            return m_singletonInstance;
        }
    }
}
