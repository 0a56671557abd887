// ReSharper disable CheckNamespace
namespace EVTADOR.Revolution.rev480.v311.Analog
// ReSharper restore CheckNamespace
{
    using System;
    using System.Text;
    using System.Xml;
    using Base;
    using Interfaces;
    using Scale;

    /// <summary>
    /// AnalogOutRev child class
    /// </summary>
    public class AnalogOut : IndicatorChildBase, IChildPrint, IDisposable
    {
        #region private constants
        /// <summary>Error Action command</summary>
        public const string ANALOG_ERRACT_COMMAND = "ALG.ERRACT";
        /// <summary>Maximum tracked command</summary>
        public const string ANALOG_MAX_COMMAND = "ALG.MAX";
        /// <summary>Maximum negative command</summary>
        public const string ANALOG_MAXNEG_COMMAND = "ALG.MAXNEG";
        /// <summary>Minimum tracked command</summary>
        public const string ANALOG_MIN_COMMAND = "ALG.MIN";
        /// <summary>Minimum negative command</summary>
        public const string ANALOG_MINNEG_COMMAND = "ALG.MINNEG";
        /// <summary>Offset command</summary>
        public const string ANALOG_OFFSET_COMMAND = "ALG.OFFSET";
        /// <summary>Analog Output command</summary>
        public const string ANALOG_OUTPUT_COMMAND = "ALG.OUTPUT";
        /// <summary>Source command</summary>
        public const string ANALOG_SOURCE_COMMAND = "ALG.SOURCE";
        /// <summary>Span command</summary>
        public const string ANALOG_SPAN_COMMAND = "ALG.TWSPAN";
        /// <summary>Zero command</summary>
        public const string ANALOG_ZERO_COMMAND = "ALG.TWZERO";
        #endregion

        #region private fields
        /// <summary>
        /// XPath given to the base constructor to select Dataset elements of type AnalogOut under
        /// Revolution/Indicator, wherever the Revolution element sits in the document.
        /// </summary>
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='AnalogOut']";
        // The singleton instance
        private static AnalogOut m_singletonInstance;
        #endregion

        #region protected constructors
        /// <summary>
        /// Creates a new instance of the <see cref="AnalogOut" /> class.
        /// </summary>
        /// <param name="xmlDoc">The XML doc.</param>
        /// <param name="indicator">The indicator.</param>
        protected AnalogOut(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, XPATH, indicator, 32)
        {
        }
        #endregion

        #region public methods
        /// <summary>
        /// Explicit interface implementation, so it is reachable only through an IChildPrint
        /// reference; it builds one report section of ten labelled lines in a fixed order, each
        /// value looked up in Parameters by its command key and rendered with ToString.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            // MaxPrintLength only sets the starting capacity; the builder grows past it if the
            // section text turns out longer.
            var sb = new StringBuilder(MaxPrintLength);

            // The controller's section token marks the start of this section, and every line
            // written here ends with CRLF.
            sb.Append(pc.SectionToken + "Analog Output" + "\r\n");

            sb.Append("Source: " + Parameters[ANALOG_SOURCE_COMMAND].ToString() + "\r\n");
            sb.Append("Output: " + Parameters[ANALOG_OUTPUT_COMMAND].ToString() + "\r\n");
            sb.Append("Offset: " + Parameters[ANALOG_OFFSET_COMMAND].ToString() + "\r\n");
            sb.Append("Error Action: " + Parameters[ANALOG_ERRACT_COMMAND].ToString() + "\r\n");
            sb.Append("Minimum Tracked: " + Parameters[ANALOG_MIN_COMMAND].ToString() + "\r\n");
            sb.Append("Maximum Tracked: " + Parameters[ANALOG_MAX_COMMAND].ToString() + "\r\n");
            sb.Append("Zero: " + Parameters[ANALOG_ZERO_COMMAND].ToString() + "\r\n");
            sb.Append("Span: " + Parameters[ANALOG_SPAN_COMMAND].ToString() + "\r\n");
            sb.Append("Minimum Negative: " + Parameters[ANALOG_MINNEG_COMMAND].ToString() + "\r\n");
            sb.Append("Maximum Negative: " + Parameters[ANALOG_MAXNEG_COMMAND].ToString() + "\r\n");
            // A trailing blank line separates this section from whatever the print controller
            // appends after it.
            sb.Append("\r\n");

            return sb.ToString();
        }

        /// <summary>
        /// Returns the shared instance; only the first call, or the first call after Dispose, uses
        /// its arguments, and later calls return that same instance even when passed a different
        /// document or indicator.
        /// </summary>
        public static AnalogOut Create(XmlDocument xmlDoc, Indicator indicator)
        {
            if (m_singletonInstance == null)
            {
                m_singletonInstance = new AnalogOut(xmlDoc, indicator);
            }
            return (m_singletonInstance);
        }

        public void Dispose()
        {
            // Dispose only clears the static reference, so the next Create builds a fresh instance
            // from its own arguments; nothing else is released here.
            m_singletonInstance = null;
        }
        #endregion
    }
}
