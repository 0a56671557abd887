// From 092_EVTADORRevolutionrev1280v310cyle/src/Analog/AnalogOut.cs (cyleDex3's), namespace renamed, its settings and dataset named without cyleDex3's "IQ3." prefix and cyleDex3 node, as revqube3's own sections name theirs.
using System;
using System.Text;
using System.Xml;

using EVTADOR.Revolution.revqube3.Base;
using EVTADOR.Revolution.revqube3.Navigation;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.revqube3.Analog
{
    #region Class AnalogOut
    /// <summary>
    /// One analog output of the indicator. Each instance is told apart only by its command suffix,
    /// which the base class keeps as CommandSuffix.
    /// </summary>
    public sealed class AnalogOut : IndicatorChildBase, IChildPrint
    {
        #region Constants
        /// <summary>
        /// All analog outputs share this dataset path; only the command suffix differs between
        /// them.
        /// </summary>
        private const    string XPATH                 = @"//Revolution/Indicator/Dataset[@type='ANALOG_OUTPUT']";
        #endregion

        #region Members
        private readonly Indicator m_indicator;
        #endregion

        #region Constructors
        #endregion
         public const string ANALOG_ERRACT_COMMAND  = "ALG.ERRACT";
        public const string ANALOG_MAX_COMMAND     = "ALG.MAX";
        public const string  ANALOG_MIN_COMMAND     = "ALG.MIN";
        public const string  ANALOG_MODE_COMMAND    = "ALG.MODE";
        public const string  ANALOG_OUTPUT_COMMAND  = "ALG.OUTPUT";
        public const string  ANALOG_SOURCE_COMMAND  = "ALG.SOURCE";
        public const string  ANALOG_TWEAK_ZERO      = "ALG.TWZERO";
        public const string ANALOG_TWEAK_SPAN = "ALG.TWSPAN";
        #region Public Methods
        /// <summary>
        /// The value 32 is passed to the base class unchanged. Its meaning is defined there.
        /// </summary>
        public AnalogOut(XmlDocument xmlDoc, Indicator indicator, string commandSuffix) :
            base(xmlDoc, AnalogOut.XPATH, indicator, 32, commandSuffix)
        {
            m_indicator = indicator;
        }
        #endregion
        #region Implmentation of IChildPrint
        /// <summary>
        /// Builds one report block: a header with the suffix (for example "Analog Output#1"), eight
        /// "Label: value" lines and a blank line between outputs.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            StringBuilder sbPrintData = new StringBuilder(IndicatorChildBase.MaxPrintLength);

            sbPrintData.Append(pc.SectionToken
                         + "Analog Output" + CommandSuffix + "\r\n");
            // Parameters is indexed by the command constants above, so renaming a constant changes
            // which value is printed here.
            sbPrintData.Append(string.Format("Output{0}{1}\r\n",        ": ", Parameters[ANALOG_OUTPUT_COMMAND]));
            sbPrintData.Append(string.Format("Source{0}{1}\r\n",        ": ", Parameters[ANALOG_SOURCE_COMMAND]));
            sbPrintData.Append(string.Format("Mode{0}{1}\r\n",          ": ", Parameters[ANALOG_MODE_COMMAND]));
            sbPrintData.Append(string.Format("Error Action{0}{1}\r\n",  ": ", Parameters[ANALOG_ERRACT_COMMAND]));
            sbPrintData.Append(string.Format("Minimum Tracked{0}{1}\r\n", ": ", Parameters[ANALOG_MIN_COMMAND]));
            sbPrintData.Append(string.Format("Maximum Tracked{0}{1}\r\n", ": ", Parameters[ANALOG_MAX_COMMAND]));
            sbPrintData.Append(string.Format("Tweak Zero{0}{1}\r\n",    ": ", Parameters[ANALOG_TWEAK_ZERO]));
            sbPrintData.Append(string.Format("Tweak Span{0}{1}\r\n",    ": ", Parameters[ANALOG_TWEAK_SPAN]));
          
            sbPrintData.Append("\r\n");

            return sbPrintData.ToString();
        }
        #endregion

        
    }
    #endregion
}
