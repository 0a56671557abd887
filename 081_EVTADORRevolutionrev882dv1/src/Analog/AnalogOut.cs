/*
 * Configures a single analog output channel, tied through the base class to the AnalogOut dataset
 * and to the "#n" command suffix the collection supplies. Its six settings come from the inherited
 * Parameters lookup, keyed by the ALG.* command names. They are printed in one order and sent to
 * the indicator in another, with the output type first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev882d.v1.Base;
using EVTADOR.Revolution.rev882d.v1.Hardware;
using EVTADOR.Revolution.rev882d.v1.Properties;

namespace EVTADOR.Revolution.rev882d.v1.Analog
{
    public sealed class AnalogOut : IndicatorChildBase, IChildPrint
    {
        #region Constants, Attributes
        /// <summary>
        /// XPath handed to the base constructor to locate this channel's dataset in the
        /// configuration XML.
        /// </summary>
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='AnalogOut']";
        private const string KEYWORDS = @"|and|array|begin|builtin|constant|database|datetime|else|elsif|end|exit|for|function|handler|if|integer|is|loop|mod|not|of|or|program|real|record|return|step|string|then|to|type|var|while|";
        private const string ALIAS_PATTERN = @"^[a-zA-z_]\w{0,7}$";

        /// <summary>
        /// These command names are the keys into the inherited Parameters lookup, in both
        /// GetPrintData and SendToIndicatorImpl.
        /// </summary>
        public const string ANALOG_SOURCE_COMMAND = "ALG.SOURCE";
        public const string ANALOG_MODE_COMMAND = "ALG.MODE";
        public const string ANALOG_ERRACT_COMMAND = "ALG.ERRACT";
        public const string ANALOG_MIN_COMMAND = "ALG.MIN";
        public const string ANALOG_MAX_COMMAND = "ALG.MAX";
        public const string ANALOG_OUTPUT_COMMAND = "ALG.OUTPUT";  
        
        private readonly Indicator m_indicator;
        #endregion

        #region Constructor
        public AnalogOut(XmlDocument xmlDoc, Indicator indicator, string commandSuffix)
            : base(xmlDoc, XPATH, indicator, 0x20/*32*/, commandSuffix)
        {
            m_indicator = indicator;
        }         
        #endregion

        #region Public Methods
        /// <summary>
        /// Explicit implementation, so callers must cast to IChildPrint, as AnalogOutCollection
        /// does. Each line is a label, the ": " separator, the parameter value and a newline. The
        /// final blank line separates this channel from the next in the collection's printout.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            StringBuilder sb = new StringBuilder(MaxPrintLength);
            sb.AppendFormat(Resources.AnalogOut_GetPrintData_Analog_Output, pc.SectionToken, CommandSuffix, Environment.NewLine);
            sb.AppendFormat(Resources.AnalogOut_GetPrintData_Source, ": ", Parameters[ANALOG_SOURCE_COMMAND], Environment.NewLine);
            sb.AppendFormat(Resources.AnalogOut_GetPrintData_Mode, ": ", Parameters[ANALOG_MODE_COMMAND], Environment.NewLine);
            sb.AppendFormat(Resources.AnalogOut_GetPrintData_Error_Action, ": ", Parameters[ANALOG_ERRACT_COMMAND], Environment.NewLine);
            sb.AppendFormat(Resources.AnalogOut_GetPrintData_Minimum_Tracked, ": ", Parameters[ANALOG_MIN_COMMAND], Environment.NewLine);
            sb.AppendFormat(Resources.AnalogOut_GetPrintData_Maximum_Tracked, ": ", Parameters[ANALOG_MAX_COMMAND], Environment.NewLine);
            // This label is a literal string, unlike the other labels, which come from resources.
            sb.AppendFormat("Output Type{0}{1}{2}", ": ", Parameters[ANALOG_OUTPUT_COMMAND], Environment.NewLine);
            sb.Append(Environment.NewLine);
            return sb.ToString();
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Output type is sent first, then source, mode, error action, min and max.
        /// </summary>
        protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, Func<string, bool> callbackFunc)
        {
            var list = new List<SerialCommandBase>
            {
                Parameters[ANALOG_OUTPUT_COMMAND],
                Parameters[ANALOG_SOURCE_COMMAND],
                Parameters[ANALOG_MODE_COMMAND],
                Parameters[ANALOG_ERRACT_COMMAND],
                Parameters[ANALOG_MIN_COMMAND],
                Parameters[ANALOG_MAX_COMMAND]
            };
            
            // All stops at the first parameter whose send returns false, so the remaining
            // parameters are not sent and the method returns false.
            return list.All((parm) => parm.SendToIndicator(indicatorComm, callbackFunc));
        }        
        #endregion
    }
}
