/*
 * Models one analog output channel of an indicator, identified by a command suffix such as #1,
 * with its parameters taken from the AnalogOut dataset of the XML document. On construction it
 * offers each scale whose type is not None as a selectable source. After the base load, an empty
 * alias gets a default. Alias edits are checked against a name pattern and a keyword list, and the
 * seven parameters are sent and printed in fixed orders.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text.RegularExpressions;
using Lassalle.Flow;
using EVTADOR.Revolution.rev1280.Annotations;
using EVTADOR.Revolution.rev1280.Base;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev1280.Properties;
using System;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.rev1280.Scale;

namespace EVTADOR.Revolution.rev1280.Analog
{
    [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
    public sealed class AnalogOut : IndicatorChildBase, IChildPrint
    {
        #region Constants
        /// <summary>
        /// Passed to the base constructor to locate the AnalogOut dataset.
        /// </summary>
        private const string XPATH = @"//Revolution/Indicator/Dataset[@type='AnalogOut']";
        /// <summary>
        /// Reserved words between pipes, so Validate can search for |alias| and match only a whole
        /// keyword: end is rejected but endx is not. The ordinal search is case-sensitive, so END
        /// passes.
        /// </summary>
        private const string KEYWORDS = "|and|array|begin|builtin|constant|database|datetime|else|elsif|end|exit|for|function|handler|if|integer|is|loop|mod|not|of|or|program|real|record|return|step|string|then|to|type|var|while|";
        /// <summary>
        /// A letter or underscore followed by up to seven word characters, so 1 to 8 characters in
        /// all: AlgOut1 matches, 1Alg does not.
        /// </summary>
        private const string ALIAS_PATTERN = @"^[a-zA-Z_]\w{0,7}$";
        public const string ANALOG_ALIAS_COMMAND = "ALG.ALIAS";
        public const string ANALOG_SOURCE_COMMAND = "ALG.SOURCE";
        public const string ANALOG_MODE_COMMAND = "ALG.MODE";
        public const string ANALOG_ERRACT_COMMAND = "ALG.ERRACT";
        public const string ANALOG_MIN_COMMAND = "ALG.MIN";
        public const string ANALOG_MAX_COMMAND = "ALG.MAX";
        public const string ANALOG_OUTPUT_COMMAND = "ALG.OUTPUT";
        #endregion
        #region Fields
        /// <summary>
        /// Kept so LoadSources can enumerate the indicator's scales; it is set only after the base
        /// constructor has run.
        /// </summary>
        private readonly Indicator m_indicator;
        #endregion
        #region Constructor
        public AnalogOut(XmlDocument xmlDoc, Indicator indicator, string commandSuffix) : base (xmlDoc, XPATH, indicator, 32, commandSuffix)
        {
            m_indicator = indicator;
            // Sources are registered once here, so scales changed later appear only if LoadSources
            // is called again.
            LoadSources();
        }
        #endregion
        #region Methods
        /// <summary>
        /// Writes a header from the section token and suffix, then one label-value line per
        /// parameter with ": " as separator, and ends with a blank line; only the output type label
        /// is a literal instead of a resource.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            StringBuilder sb = new StringBuilder(MaxPrintLength);
            sb.AppendFormat(Resources.AnalogOut_GetPrintData_Analog_Output, pc.SectionToken, CommandSuffix, Environment.NewLine);
            sb.AppendFormat(Resources.AnalogOut_GetPrintData_Source, ": ", Parameters[ANALOG_SOURCE_COMMAND], Environment.NewLine);
            sb.AppendFormat(Resources.AnalogOut_GetPrintData_Mode, ": ", Parameters[ANALOG_MODE_COMMAND], Environment.NewLine);
            sb.AppendFormat(Resources.AnalogOut_GetPrintData_Alias, ": ", Parameters[ANALOG_ALIAS_COMMAND], Environment.NewLine);
            sb.AppendFormat(Resources.AnalogOut_GetPrintData_Error_Action, ": ", Parameters[ANALOG_ERRACT_COMMAND], Environment.NewLine);
            sb.AppendFormat(Resources.AnalogOut_GetPrintData_Minimum_Tracked, ": ", Parameters[ANALOG_MIN_COMMAND], Environment.NewLine);
            sb.AppendFormat(Resources.AnalogOut_GetPrintData_Maximum_Tracked, ": ", Parameters[ANALOG_MAX_COMMAND], Environment.NewLine);
            sb.AppendFormat(@"Output Type{0}{1}{2}", ": ", Parameters[ANALOG_OUTPUT_COMMAND], Environment.NewLine);
            sb.Append(Environment.NewLine);

            return sb.ToString();
        }

        /// <summary>
        /// Maps each scale that is not None to a source option in both directions, with the leading
        /// # trimmed; suffix #2 gives machine value SCALE2 and human text Scale 2.
        /// </summary>
        public void LoadSources()
        {
            var sourceList = (SerialCommandList)this[ANALOG_SOURCE_COMMAND];
            foreach (var scale in m_indicator.Scales)
            {
                if (scale.ScaleType != ScaleType.None)
                {
                    string machineReadable = string.Format(@"SCALE{0}", scale.CommandSuffix.TrimStart('#'));
                    string humanReadable = string.Format(@"Scale {0}", scale.CommandSuffix.TrimStart('#'));
                    sourceList.ParameterList.SetHumanReadableValue(machineReadable, humanReadable);
                    sourceList.ParameterList.SetMachineReadableValue(humanReadable, machineReadable);
                }
            }
        }

        /// <summary>
        /// The base load runs first so the alias reflects the XML; only if that leaves it empty is
        /// a default set, e.g. suffix #3 yields AlgOut3, which fits the alias pattern.
        /// </summary>
        protected override void LoadXmlParameters()
        {
            base.LoadXmlParameters();

            if (Parameters[ANALOG_ALIAS_COMMAND].ToString().Length == 0)
            {
                string algOutAlias = string.Format(@"AlgOut{0}", CommandSuffix.TrimStart('#'));
                this[ANALOG_ALIAS_COMMAND].Value = algOutAlias;
            }

        }


        /// <summary>
        /// All stops at the first parameter whose send returns false, so the rest are not sent and
        /// the method returns false; output type is sent first, min and max last.
        /// </summary>
        protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, DownloadErrorHandlerCallback callbackFunc)
        {
            return new List<SerialCommandBase>
                {
                    Parameters[ANALOG_OUTPUT_COMMAND],
                    Parameters[ANALOG_SOURCE_COMMAND],
                    Parameters[ANALOG_ALIAS_COMMAND],
                    Parameters[ANALOG_MODE_COMMAND],
                    Parameters[ANALOG_ERRACT_COMMAND],
                    Parameters[ANALOG_MIN_COMMAND],
                    Parameters[ANALOG_MAX_COMMAND]
                }.All(parm => parm.SendToIndicator(indicatorComm, callbackFunc));
        }
        

        /// <summary>
        /// Any command name containing ALG.ALIAS, by ordinal substring, counts as the alias: null,
        /// empty or non-string values fail, others must fit ALIAS_PATTERN and not be a keyword.
        /// Every other command goes to the base rule.
        /// </summary>
        protected override bool Validate(string command, object newValue)
        {
            if (command.IndexOf(ANALOG_ALIAS_COMMAND, StringComparison.Ordinal) != -1)
            {
                string check = newValue as string;
                if (!string.IsNullOrEmpty(check))
                {
                    return Regex.IsMatch(check, ALIAS_PATTERN, RegexOptions.Singleline) && KEYWORDS.IndexOf(@"|" + check + @"|", 0, StringComparison.Ordinal) == -1;
                }
                return false;
            }

            return base.Validate(command, newValue);
        }

        #endregion

    }
}
