/*
 * Describes one analog output channel. The base class loads its settings from the XML dataset
 * chosen by XPATH, and the channel sends them to the indicator as serial commands. The constructor
 * also fills the source command's choice list from the indicator's active scales. After the base
 * load, an empty alias is replaced by a default built from the channel number. Alias edits must
 * pass the pattern and keyword checks in Validate. The same seven parameters are printed in one
 * order and sent in another.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using EVTADOR.Revolution.rev1280.v308.Base;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev1280.v308.Hardware;
using EVTADOR.Revolution.rev1280.v308.Properties;
using EVTADOR.Revolution.rev1280.v308.Scale;
using System.Text.RegularExpressions;

namespace EVTADOR.Revolution.rev1280.v308.Analog
{
	public sealed class AnalogOut : IndicatorChildBase, IChildPrint
	{
		#region Constants

		private const string XPATH = "//Revolution/Indicator/Dataset[@type='AnalogOut']";

		/// <summary>
		/// Words are wrapped in pipes, so Validate can find an exact word with one ordinal
		/// substring search. For example "loop" becomes "|loop|", which is found, while "loops"
		/// becomes "|loops|", which is not. The search is case-sensitive, so "LOOP" is not matched.
		/// </summary>
		private const string KEYWORDS = "|and|array|begin|builtin|constant|database|datetime|else|elsif|" +
				"end|exit|for|function|handler|if|integer|is|loop|mod|not|of|or|program|real|" +
				"record|return|step|string|then|to|type|var|while|";

		/// <summary>
		/// A letter or underscore, then up to seven word characters, so one to eight characters in
		/// all. "AlgOut12" passes, while "1abc" and "AlgOut123" fail.
		/// </summary>
		private const string ALIAS_PATTERN = @"^[a-zA-Z_]\w{0,7}$";

		/// <summary>
		/// These are keys into Parameters and the indexer. The collection reads
		/// ANALOG_ALIAS_COMMAND from outside to write its import text.
		/// </summary>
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
		/// Kept so LoadSources can read the indicator's scale list.
		/// </summary>
		private readonly Indicator m_indicator;

		#endregion

		#region Constructors

		/// <summary>
		/// LoadSources runs after the base constructor because it reads the source command through
		/// the indexer that the base provides.
		/// </summary>
		public AnalogOut(System.Xml.XmlDocument xmlDoc, Indicator indicator, string commandSuffix)
			: base(xmlDoc, XPATH, indicator, 32, commandSuffix)
		{
			this.m_indicator = indicator;
			this.LoadSources();
		}

		#endregion

		#region IChildPrint Members

		/// <summary>
		/// This is an explicit interface member, so the collection reaches it through an
		/// IChildPrint cast. Each resource format receives the ": " separator, the value and a
		/// newline. The trailing blank line separates one channel's block from the next.
		/// </summary>
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			var sb = new StringBuilder(MaxPrintLength);

			sb.AppendFormat(Resources.AnalogOut_GetPrintData_Analog_Output, pc.SectionToken, CommandSuffix, Environment.NewLine);
			sb.AppendFormat(Resources.AnalogOut_GetPrintData_Source, ": ", Parameters[ANALOG_SOURCE_COMMAND], Environment.NewLine);
			sb.AppendFormat(Resources.AnalogOut_GetPrintData_Mode, ": ", Parameters[ANALOG_MODE_COMMAND], Environment.NewLine);
			sb.AppendFormat(Resources.AnalogOut_GetPrintData_Alias, ": ", Parameters[ANALOG_ALIAS_COMMAND], Environment.NewLine);
			sb.AppendFormat(Resources.AnalogOut_GetPrintData_Error_Action, ": ", Parameters[ANALOG_ERRACT_COMMAND], Environment.NewLine);
			sb.AppendFormat(Resources.AnalogOut_GetPrintData_Minimum_Tracked, ": ", Parameters[ANALOG_MIN_COMMAND], Environment.NewLine);
			sb.AppendFormat(Resources.AnalogOut_GetPrintData_Maximum_Tracked, ": ", Parameters[ANALOG_MAX_COMMAND], Environment.NewLine);
			sb.AppendFormat("{0}{1}{2}{3}", "Output Type", ": ", Parameters[ANALOG_OUTPUT_COMMAND], Environment.NewLine);
			sb.Append(Environment.NewLine);

			return sb.ToString();
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Each scale whose type is not None is registered both ways in the source list. Suffix
		/// "#2" maps machine value "SCALE2" to the text "Scale 2", and "Scale 2" back to "SCALE2".
		/// </summary>
		public void LoadSources()
		{
			var cmd = this[ANALOG_SOURCE_COMMAND] as SerialCommandList;

			foreach (ScaleData scale in this.m_indicator.Scales)
			{
				if (scale.ScaleType != ScaleData.ScaleOperatingType.None)
				{
					string dataName = string.Format("SCALE{0}", scale.CommandSuffix.TrimStart('#'));
					string outputName = string.Format("Scale {0}", scale.CommandSuffix.TrimStart('#'));

					cmd.ParameterList.SetHumanReadableValue(dataName, outputName);
					cmd.ParameterList.SetMachineReadableValue(outputName, dataName);
				}
			}
		}

		#endregion

		#region Base Overrides

		/// <summary>
		/// An empty alias becomes "AlgOut" plus the suffix number; for example "#3" gives
		/// "AlgOut3", which also fits ALIAS_PATTERN.
		/// </summary>
		protected override void LoadXmlParameters()
		{
			base.LoadXmlParameters();

			if (this.Parameters[ANALOG_ALIAS_COMMAND].ToString().Length == 0)
			{
				string strDefaultValue = string.Format("AlgOut{0}", this.CommandSuffix.TrimStart('#'));

				this[ANALOG_ALIAS_COMMAND].Value = strDefaultValue;
			}
		}

		/// <summary>
		/// Output type is sent first, then source, alias, mode, error action, min and max. All()
		/// stops at the first command that returns false, so the rest are not sent and false is
		/// returned.
		/// </summary>
		protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, DownloadErrorHandlerCallback callbackFunc)
		{
			var sendList = new List<SerialCommandBase>()
			{
				this.Parameters[ANALOG_OUTPUT_COMMAND],
				this.Parameters[ANALOG_SOURCE_COMMAND],
				this.Parameters[ANALOG_ALIAS_COMMAND],
				this.Parameters[ANALOG_MODE_COMMAND],
				this.Parameters[ANALOG_ERRACT_COMMAND],
				this.Parameters[ANALOG_MIN_COMMAND],
				this.Parameters[ANALOG_MAX_COMMAND]
			};

			return sendList.All(parm => parm.SendToIndicator(indicatorComm, callbackFunc));
		}

		/// <summary>
		/// Any command name containing ALG.ALIAS gets the alias check. A null, empty or non-string
		/// value is rejected. Every other command falls through to the base check.
		/// </summary>
		protected override bool Validate(string command, object newValue)
		{
			if (command.IndexOf(ANALOG_ALIAS_COMMAND, StringComparison.Ordinal) != -1)
			{
				var strNewValue = newValue as string;

				if (string.IsNullOrEmpty(strNewValue))
				{
					return false;
				}

				// Don't allow keywords or non-alphanumeric values to be entered as an alias
				return (Regex.IsMatch(strNewValue, ALIAS_PATTERN, RegexOptions.Singleline) &&
					KEYWORDS.IndexOf("|" + strNewValue + "|", 0, StringComparison.Ordinal) == -1);
			}

			return base.Validate(command, newValue);
		}

		#endregion
	}
}
