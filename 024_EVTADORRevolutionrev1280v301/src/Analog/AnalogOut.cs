/*
 * Represents one analog output channel as a set of serial parameters, read from the AnalogOut
 * dataset of the XML document and keyed by the ALG.* command names. The constructor fills the
 * source list with one entry per existing scale. Loading the XML parameters fills in a default
 * alias when none is set, and Validate checks alias edits against a name pattern and a list of
 * reserved words. The parameters are sent to the indicator in a fixed order, and the same values
 * are rendered as a printable block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

using EVTADOR.Revolution.rev1280.v301.Base;
using EVTADOR.Revolution.rev1280.v301.Hardware;
using EVTADOR.Revolution.Interfaces;

using RevProperties = EVTADOR.Revolution.rev1280.v301.Properties;

namespace EVTADOR.Revolution.rev1280.v301.Analog {
    public sealed class AnalogOut : IndicatorChildBase, IChildPrint {
        /// <summary>
        /// XPath of the dataset for this channel; it is passed to the base constructor together
        /// with the channel's command suffix.
        /// </summary>
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='AnalogOut']";
        /// <summary>
        /// Each reserved word has a '|' on both sides, so a search for "|word|" matches whole words
        /// only: "loop" is found, but "lo" is not, because "|lo|" never occurs.
        /// </summary>
        private const string KEYWORDS = "|and|array|begin|builtin|constant|database|datetime|else|elsif|end|exit|for|function|handler|if|integer|is|loop|mod|not|of|or|program|real|record|return|step|string|then|to|type|var|while|";
        /// <summary>
        /// Anchored pattern: one character from the first class, then zero to seven word
        /// characters, so an alias is one to eight characters long.
        /// </summary>
        private const string ALIAS_PATTERN = @"^[a-zA-z_]\w{0,7}$";

        public const string ANALOG_ALIAS_COMMAND =  "ALG.ALIAS";
        public const string ANALOG_SOURCE_COMMAND =  "ALG.SOURCE";
        public const string ANALOG_MODE_COMMAND =  "ALG.MODE";
        public const string ANALOG_ERRACT_COMMAND =  "ALG.ERRACT";
        public const string ANALOG_MIN_COMMAND =  "ALG.MIN";
        public const string ANALOG_MAX_COMMAND =  "ALG.MAX";
        public const string ANALOG_OUTPUT_COMMAND =  "ALG.OUTPUT";

        private readonly Indicator m_indicator;

        /// <summary>
        /// The indicator is kept so that LoadSources can read its scales; LoadSources runs only
        /// after the base constructor has returned.
        /// </summary>
        public AnalogOut(XmlDocument xmlDoc, Indicator indicator, string commandSuffix) : base(xmlDoc, XPATH,  indicator, 32 , commandSuffix) {
            m_indicator = indicator;
            LoadSources();
        }

        /// <summary>
        /// Each line formats a resource label with the ": " separator, the parameter value and a
        /// newline. The header uses the print controller's section token and this channel's suffix,
        /// and a final empty line separates this block from the next.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc) {
            var sb = new StringBuilder(MaxPrintLength);
    
            sb.AppendFormat(RevProperties.Resources.AnalogOut_GetPrintData_Analog_Output, pc.SectionToken,  CommandSuffix, Environment.NewLine);
            sb.AppendFormat(RevProperties.Resources.AnalogOut_GetPrintData_Source, ": ", Parameters[ANALOG_SOURCE_COMMAND], Environment.NewLine);
            sb.AppendFormat(RevProperties.Resources.AnalogOut_GetPrintData_Mode, ": ", Parameters[ANALOG_MODE_COMMAND], Environment.NewLine);
            sb.AppendFormat(RevProperties.Resources.AnalogOut_GetPrintData_Alias, ": ", Parameters[ANALOG_ALIAS_COMMAND], Environment.NewLine);
            sb.AppendFormat(RevProperties.Resources.AnalogOut_GetPrintData_Error_Action, ": ", Parameters[ANALOG_ERRACT_COMMAND], Environment.NewLine);
            sb.AppendFormat(RevProperties.Resources.AnalogOut_GetPrintData_Minimum_Tracked, ": ", Parameters[ANALOG_MIN_COMMAND], Environment.NewLine);
            sb.AppendFormat(RevProperties.Resources.AnalogOut_GetPrintData_Maximum_Tracked, ": ", Parameters[ANALOG_MAX_COMMAND], Environment.NewLine);
            // This label is a literal string rather than a resource.
            sb.AppendFormat("Output Type{0}{1}{2}", ": ", Parameters[ANALOG_OUTPUT_COMMAND], Environment.NewLine);
            sb.Append(Environment.NewLine);

            return sb.ToString();
        }

        #region Private

        /// <summary>
        /// Adds one source choice per scale whose type is not Nonexistent and registers it in both
        /// directions: a scale with suffix "#2" maps key "SCALE2" to display "Scale 2" and back.
        /// The cast throws if the source parameter is not a SerialCommandList.
        /// </summary>
        public void LoadSources() {
            var comboBox = (SerialCommandList) this[ANALOG_SOURCE_COMMAND];

            foreach (var scale in m_indicator.Scales.Where(scale => scale.ScaleType != ScaleCollection.EachScaleType.Nonexistent)) {
                var key = string.Format("SCALE{0}", scale.CommandSuffix.TrimStart('#'));
                var display = string.Format("Scale {0}", scale.CommandSuffix.TrimStart('#'));

                comboBox.ParameterList.SetHumanReadableValue(key, display);
                comboBox.ParameterList.SetMachineReadableValue(display, key);
            }
        }

        protected override void LoadXmlParameters() {
            base.LoadXmlParameters();

            // Runs after the base load, so an alias read from XML is kept. Only an empty alias is
            // replaced, e.g. suffix "#3" gives "AlgOut3".
            if (Parameters[ANALOG_ALIAS_COMMAND].ToString().Length == 0) {
                var alias = string.Format("AlgOut{0}", this.CommandSuffix.TrimStart('#'));
                this[ANALOG_ALIAS_COMMAND].Value = alias;
            }
        }

        /// <summary>
        /// All stops at the first parameter whose send returns false, so the parameters after it
        /// are not sent; the output type is sent first.
        /// </summary>
        protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, DownloadErrorHandlerCallback callbackFunc) {
            return
                new List<SerialCommandBase> {
                    Parameters[ANALOG_OUTPUT_COMMAND],
                    Parameters[ANALOG_SOURCE_COMMAND],
                    Parameters[ANALOG_ALIAS_COMMAND],
                    Parameters[ANALOG_MODE_COMMAND],
                    Parameters[ANALOG_ERRACT_COMMAND],
                    Parameters[ANALOG_MIN_COMMAND],
                    Parameters[ANALOG_MAX_COMMAND]
                }.All(parm => parm.SendToIndicator(indicatorComm, callbackFunc)); 
        }

        protected override bool Validate(string command, object newValue) {
            // Matches any command whose name contains ALG.ALIAS; every other command goes to the
            // base check.
            if(command.IndexOf(ANALOG_ALIAS_COMMAND, StringComparison.Ordinal) != -1) {
                //we know that we have now Generic Params value.  So just cast it to a string 
                var value = newValue as string;
                
                // Null or empty strings are rejected, and so is any value that is not a string,
                // because the as cast yields null.
                if(string.IsNullOrEmpty(value)) {
                    return false;
                } 
                    
                // Both checks must pass. The keyword search is ordinal, so only an exact-case
                // reserved word is refused: "begin" fails, while "Begin" and "AlgOut1" pass.
                if(Regex.IsMatch(value, ALIAS_PATTERN, RegexOptions.Singleline) 
                    && KEYWORDS.IndexOf("|" + value + "|", 0,StringComparison.Ordinal) == -1) {
                    return true;
                }

                return false;
            }

            return base.Validate(command, newValue);
        }

        #endregion Private
    }
}
