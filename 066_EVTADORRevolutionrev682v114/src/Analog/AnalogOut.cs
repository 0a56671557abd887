// From 097_EVTADORRevolutionrev680v116/src/Analog/AnalogOut.cs, namespace renamed.
using System;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev682.v114.Base;


namespace EVTADOR.Revolution.rev682.v114.Analog
{
	public class AnalogOut : IndicatorChildBase, IChildPrint
	{
	    /// <summary>
	    /// Each key below looks up a value in Parameters when the print section is built, so a key
	    /// must match the name the base class stores the value under.
	    /// </summary>
	    public const string ANALOG_ERRACT_COMMAND = "ALG.ERRACT#1";
	    public const string ANALOG_MAX_COMMAND = "ALG.MAX#1";
	    public const string ANALOG_MIN_COMMAND = "ALG.MIN#1";
	    public const string ANALOG_MODE_COMMAND = "ALG.MODE#1";
	    public const string ANALOG_OUTPUT_COMMAND = "ALG.OUTPUT#1";
	    public const string ANALOG_TWEAK_ZERO = "ALG.TWZERO#1";
	    public const string ANALOG_TWEAK_SPAN = "ALG.TWSPAN#1";

        /// <summary>
        /// Selects the template dataset whose type attribute is AnalogOut; the base constructor
        /// receives this path together with the indicator.
        /// </summary>
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='AnalogOut']";

		public AnalogOut(XmlDocument xmlDoc, Indicator indicator) : base(xmlDoc, XPATH, indicator, 20)
		{
		}

	    /// <summary>
	    /// Builds the analog output print section: a header from the print controller's
	    /// SectionToken, then one "Label: value" line per setting in a fixed order, each ending in
	    /// a CR LF pair.
	    /// </summary>
	    string IChildPrint.GetPrintData(IPrintController pc)
		{
            StringBuilder data = new StringBuilder(Base.IndicatorChildBase.MaxPrintLength);

			data.Append(pc.SectionToken + "Analog Output\r\n");

		    data.Append(string.Format("Output{0}{1}\r\n", ": ", Parameters[ANALOG_OUTPUT_COMMAND]));
            data.Append(string.Format("Mode{0}{1}\r\n", ": ", Parameters[ANALOG_MODE_COMMAND]));
            data.Append(string.Format("Error Action{0}{1}\r\n", ": ", Parameters[ANALOG_ERRACT_COMMAND]));
            data.Append(string.Format("Minimum Tracked{0}{1}\r\n", ": ", Parameters[ANALOG_MIN_COMMAND]));
            data.Append(string.Format("Maximum Tracked{0}{1}\r\n", ": ", Parameters[ANALOG_MAX_COMMAND]));
            data.Append(string.Format("Tweak Zero{0}{1}\r\n", ": ", Parameters[ANALOG_TWEAK_ZERO]));
            data.Append(string.Format("Tweak Span{0}{1}\r\n", ": ", Parameters[ANALOG_TWEAK_SPAN]));

            // The closing blank line separates this section from whatever is printed after it.
            data.Append("\r\n");

            return data.ToString();
		}
	}
}
