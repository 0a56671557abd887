/*
 * Holds one numbered setpoint of an indicator as a set of named serial parameters, filled from an
 * XML Setpoints dataset, from a configuration dictionary, or by upload from the indicator, and
 * sent back as kind-specific command text. SendToIndicatorImpl reads the machine value of SP.KIND
 * and hands one StringBuilder to the matching Load...Config builder, which appends only the
 * parameters that kind uses, in a fixed order, and skips those that depend on other settings.
 * LoadImpl and GetFromIndicatorImpl run the base load first and then patch values: batch is forced
 * ON for batch-control kinds, and an empty alias gets a default. The static Is... methods group
 * kinds for callers, ChangeSetpointKind resets parameters when the kind changes, and Validate
 * limits what an alias may be.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev680.v1.Base;

#endregion

namespace EVTADOR.Revolution.rev680.v1.Setpoints
{
	/// <summary>
	/// A sealed setpoint child of an indicator that can print itself, clone itself, validate an
	/// alias and push its kind-dependent parameter set to the indicator. Parameters are reached
	/// through the inherited indexer by bare command name, such as this[SP_TRIP], and list-type
	/// parameters are cast to SerialCommandList to read their MachineValue or map values through
	/// ParameterList.
	/// </summary>
	[Serializable]
	public sealed class Setpoint : IndicatorChildBase, IChildPrint, ICloneable
	{
		#region Constants

		// KIND STRINGS
		private const string STR_RESREL = "RESREL";
		/// <summary>
		/// These kind values are compared with the MachineValue of SP_KIND, both in the send switch
		/// and in the static classifier methods. One kind can belong to several groups, for example
		/// DELAY is action-allowed, alarm-allowed and batch-control. The kinds OFF, ACCUM and ROC
		/// appear only as string literals in the send switch.
		/// </summary>
		private const string STR_GROSS = "GROSS";
		private const string STR_NET = "NET";
		private const string STR_NEGGROSS = "-GROSS";
		private const string STR_NEGNET = "-NET";
		private const string STR_CHKWEI = "CHKWEI";
		private const string STR_CONCUR = "CONCUR";
		private const string STR_TIMER = "TIMER";
		private const string STR_COZ = "COZ";
		private const string STR_INMOTON = "INMOTON";
		private const string STR_INRANGE = "INRANGE";
		private const string STR_BATCHPR = "BATCHPR";
		private const string STR_DIGIN = "DIGIN";
		private const string STR_TOD = "TOD";
		private const string STR_PLSCNT = "PLSCNT";
		private const string STR_PLSRAT = "PLSRAT";
		private const string STR_DINCNT = "DINCNT";
		private const string STR_COUNTER = "COUNTER";
		private const string STR_PAUSE = "PAUSE";
		private const string STR_AUTOJOG = "AUTOJOG";
		private const string STR_DELTA = "DELTA";
		private const string STR_ALWAYS = "ALWAYS";
		private const string STR_AVG = "AVG";
		private const string STR_NEVER = "NEVER";
		private const string STR_WAITSS = "WAITSS";
		private const string STR_DELAY = "DELAY";
		private const string STR_PERCENTREL = "PCTREL";
		private const string STR_POSREL = "POSREL";
		private const string STR_NEGREL = "NEGREL";

		/// <summary>
		/// Passed to both base constructors; it selects the Dataset element whose type attribute is
		/// Setpoints under Revolution/Indicator, wherever that element sits in the document.
		/// </summary>
		private const string XPATH = "//Revolution/Indicator/Dataset[@type='Setpoints']";

		// SP ALIAS key words
		private const string KEYWORDS = "|and|array|begin|builtin|constant|database|datetime|else|elsif|end|exit|for|function|handler|if|integer|is|loop|mod|not|of|or|program|real|record|return|step|string|then|to|type|var|while|";
		/// <summary>
		/// An alias must start with a letter or underscore and be followed by at most seven word
		/// characters, so it is one to eight characters long; "Fill_1" matches and "1Fill" or a
		/// nine-character name does not. The keyword list is wrapped in '|' at both ends so that
		/// Validate can search for "|name|" and match only whole keywords.
		/// </summary>
		private const string ALIAS_PATTERN = @"^[a-zA-z_]\w{0,7}$";

		#region Constants - Commands

		/// <summary>
		/// Command names serve as the indexer keys for this setpoint's parameters. In the
		/// configuration dictionary read by LoadImpl the same names carry CommandSuffix on the end,
		/// so the key for this setpoint's alias is SP_ALIAS + CommandSuffix.
		/// </summary>
		public const string SP_KIND = "SP.KIND";

		public const string SP_VALUE = "SP.VALUE";

		public const string SP_TRIP = "SP.TRIP";

		public const string SP_BANDVAL = "SP.BANDVAL";

		public const string SP_HYSTER = "SP.HYSTER";

		public const string SP_PREACT = "SP.PREACT";

		public const string SP_PREVAL = "SP.PREVAL";

		public const string SP_PREADJ = "SP.PREADJ";

		public const string SP_PRESTAB = "SP.PRESTAB";

		public const string SP_PCOUNT = "SP.PCOUNT";

		public const string SP_BATCH = "SP.BATCH";

		public const string SP_CLRACCM = "SP.CLRACCM";

		public const string SP_CLRTARE = "SP.CLRTARE";

		public const string SP_PSHACCM = "SP.PSHACCM";

		public const string SP_PSHPRINT = "SP.PSHPRINT";

		public const string SP_PSHTARE = "SP.PSHTARE";

		public const string SP_ALARM = "SP.ALARM";

		public const string SP_ACCESS = "SP.ACCESS";

		public const string SP_DSLOT = "SP.DSLOT";

		public const string SP_DIGOUT = "SP.DIGOUT";

		public const string SP_SENSE = "SP.SENSE";

		public const string SP_BRANCH = "SP.BRANCH";

		public const string SP_RELNUM = "SP.RELNUM";

		public const string SP_START = "SP.START";

		public const string SP_END = "SP.END";

		public const string SP_TIME = "SP.TIME";

		public const string SP_DURATION = "SP.DURATION";

		public const string SP_ALIAS = "SP.ALIAS";

		public const string SP_ENABLE = "SP.ENABLE";

		#endregion
		#endregion

		#region Member Variables

		/// <summary>
		/// The indicator this setpoint belongs to, set by both constructors and kept for the
		/// object's lifetime.
		/// </summary>
		private readonly Indicator m_indicator;

		#endregion

		#region Constructor

		/// <summary>
		/// Builds a setpoint from the Setpoints dataset of the given XML document for the given
		/// indicator; commandSuffix tells this setpoint's commands apart from those of the other
		/// setpoints when the base class builds them.
		/// </summary>
		public Setpoint(XmlDocument xmlDoc, Indicator indicator, string commandSuffix)
			: base(xmlDoc, XPATH, indicator, 20, commandSuffix)
		{
			this.m_indicator = indicator;
		}

		/// <summary>
		/// Copy constructor used by Clone: the base class takes its starting parameters from the
		/// given setpoint instead of building them from the document alone.
		/// </summary>
		public Setpoint(XmlDocument xmlDoc, Indicator indicator, String commandSuffix, Setpoint setpoint)
			: base(xmlDoc, XPATH, setpoint, indicator, commandSuffix)
		{
			this.m_indicator = indicator;
		}
		#endregion

		#region Methods
		/// <summary>
		/// Builds the printable text for this setpoint: a section header made of the print
		/// controller's token, the word Setpoint and the command suffix, then one "Label: value"
		/// line per parameter, each value given by the parameter's string conversion.
		/// </summary>
		string IChildPrint.GetPrintData(IPrintController pc)
                {
                    // MaxPrintLength only sets the builder's starting capacity; the text can grow
                    // past it.
                    var sb = new StringBuilder(MaxPrintLength);
 
                    sb.Append(pc.SectionToken + "Setpoint" + CommandSuffix + Environment.NewLine);
                    sb.Append("Setpoint Kind: " + Parameters[SP_KIND] + Environment.NewLine);
 
                    // An OFF setpoint prints only the header and its kind, because no other
                    // parameter applies to it. Every other kind prints the full list below,
                    // including parameters that its send builder leaves out.
                    if (String.CompareOrdinal(((SerialCommandList)Parameters[SP_KIND]).MachineValue, "OFF") != 0)
                    {
                        sb.Append("Enable: " + Parameters[SP_ENABLE] + Environment.NewLine);
                        sb.Append("Value: " + Parameters[SP_VALUE] + Environment.NewLine);
                        sb.Append("Trip: " + Parameters[SP_TRIP] + Environment.NewLine);
                        sb.Append("Band Value: " + Parameters[SP_BANDVAL] + Environment.NewLine);
                        sb.Append("Hysteresis: " + Parameters[SP_HYSTER] + Environment.NewLine);
                        sb.Append("Preact: " + Parameters[SP_PREACT] + Environment.NewLine);
                        sb.Append("Preact Value: " + Parameters[SP_PREVAL] + Environment.NewLine);
                        sb.Append("Preact Adjust: " + Parameters[SP_PREADJ] + Environment.NewLine);
                        sb.Append("Preact Stability: " + Parameters[SP_PRESTAB] + Environment.NewLine);
                        sb.Append("Preact Count: " + Parameters[SP_PCOUNT] + Environment.NewLine);
                        sb.Append("Batch: " + Parameters[SP_BATCH] + Environment.NewLine);
                        sb.Append("Clear Accumulator: " + Parameters[SP_CLRACCM] + Environment.NewLine);
                        sb.Append("Clear Tare: " + Parameters[SP_CLRTARE] + Environment.NewLine);
                        sb.Append("Push Accumulator: " + Parameters[SP_PSHACCM] + Environment.NewLine);
                        sb.Append("Push Print: " + Parameters[SP_PSHPRINT] + Environment.NewLine);
                        sb.Append("Push Tare: " + Parameters[SP_PSHTARE] + Environment.NewLine);
                        sb.Append("Alarm: " + Parameters[SP_ALARM] + Environment.NewLine);
                        sb.Append("Alias: " + Parameters[SP_ALIAS] + Environment.NewLine);
                        sb.Append("Access: " + Parameters[SP_ACCESS] + Environment.NewLine);
                        sb.Append("Digital Output Slot: " + Parameters[SP_DSLOT] + Environment.NewLine);
                        sb.Append("Digital Output Point: " + Parameters[SP_DIGOUT] + Environment.NewLine);
                        sb.Append("Sense: " + Parameters[SP_SENSE] + Environment.NewLine);
                        sb.Append("Branch: " + Parameters[SP_BRANCH] + Environment.NewLine);
                        sb.Append("Relative Number: " + Parameters[SP_RELNUM] + Environment.NewLine);
                        sb.Append("Start: " + Parameters[SP_START] + Environment.NewLine);
                        sb.Append("End: " + Parameters[SP_END] + Environment.NewLine);
                        sb.Append("Time: " + Parameters[SP_TIME] + Environment.NewLine);
                        sb.Append("Duration: " + Parameters[SP_DURATION] + Environment.NewLine);
                    }
 
                    // The trailing blank line keeps this section apart from the next one when
                    // several children's print data are joined.
                    sb.Append(Environment.NewLine);

                    return sb.ToString();
                }

                /// <summary>
                /// Returns a new Setpoint built by the copy constructor with the same configuration
                /// document, indicator and command suffix, so the copy reads its starting values
                /// from this instance.
                /// </summary>
                public object Clone()
				{
					return new Setpoint(ConfigDoc, this.Indicator, CommandSuffix, this);
				}

		/// <summary>
		/// Adds an alias rule on top of the base validation. Any command whose name contains
		/// SP.ALIAS, with or without a suffix, is checked here and never reaches the base class;
		/// every other command is left to base.Validate.
		/// </summary>
		protected override bool Validate(string command, object newValue)
		{
			// IndexOf is used instead of an equality test so that a suffixed name such as SP_ALIAS
			// + CommandSuffix also takes the alias path.
			if (command.IndexOf(SP_ALIAS, StringComparison.Ordinal) != -1)
			{
				// A value that is not a string turns into null here and is then rejected like an
				// empty one.
				string aliasStr = newValue as string;

				if (String.IsNullOrEmpty(aliasStr) == false)
				{
					// Both tests must pass: "Hopper2" matches the pattern and is not in the list,
					// so it is accepted, while "then" matches the pattern but is found as
					// "|then|", so it is rejected. The keyword search is ordinal, so it compares
					// exact characters and treats case as significant.
					if (Regex.IsMatch(aliasStr, ALIAS_PATTERN, RegexOptions.Singleline) == true
						&& KEYWORDS.IndexOf("|" + aliasStr + "|", 0, StringComparison.Ordinal) == -1)
					{
						return true;
					}

					// The alias is non-empty but either breaks the pattern or is a reserved
					// keyword.
					return false;
				}

				// A null or empty alias is rejected; an alias is never allowed to be blank through
				// this check.
				return false;
			}

			// Commands other than the alias keep whatever rules the base class applies.
			return base.Validate(command, newValue);
		}

		/// <summary>
		/// Builds the full command text for this setpoint's current kind and transmits it in one
		/// call. The kind must already be settled before this runs, because it picks which builder
		/// runs and so which parameters are sent at all.
		/// </summary>
		protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, Func<string, bool> callbackFunc)
		{
			StringBuilder sb = new StringBuilder();

			// The switch has no default branch, so a kind not listed here leaves the builder empty
			// and an empty string is passed to TransmitParameters.
			switch (((SerialCommandList)this[SP_KIND]).MachineValue)
			{
				// An OFF setpoint sends only its kind line.
				case "OFF":
					LoadOffSetpointConfig(sb);
					break;
				// GROSS, NET, -GROSS and -NET share one builder, which sends hysteresis and preact
				// settings for LOWER and HIGHER trips.
				case STR_GROSS:
				case STR_NET:
				case STR_NEGGROSS:
				case STR_NEGNET:
					LoadGrossSetpointConfig(sb);
					break;
				case "ACCUM":
					LoadAccumSetpointConfig(sb);
					break;
				case "ROC":
					LoadRocSetpointConfig(sb);
					break;
				// The four relative kinds use a builder that matches the gross one and also sends
				// SP.RELNUM last.
				case STR_POSREL:
				case STR_NEGREL:
				case STR_PERCENTREL:
				case STR_RESREL:
					LoadRelativeSetpointConfig(sb);
					break;
				case STR_DIGIN:
					LoadDiginSetpointConfig(sb);
					break;
				case STR_AVG:
					LoadAverageSetpointConfig(sb);
					break;
				case STR_TOD:
					LoadTimeOfDaySetpointConfig(sb);
					break;
				case STR_WAITSS:
					LoadWaitSsSetpointConfig(sb);
					break;
				case STR_DELAY:
					LoadDelaySetpointConfig(sb);
					break;
				case STR_COUNTER:
					LoadCounterSetpointConfig(sb);
					break;
				case STR_PAUSE:
					LoadPauseSetpointConfig(sb);
					break;
				case STR_AUTOJOG:
					LoadAutoJogSetpointConfig(sb);
					break;
				case STR_DELTA:
					LoadDeltaSetpointConfig(sb);
					break;
				case STR_ALWAYS:
					LoadAlwaysSetpointConfig(sb);
					break;
				case STR_NEVER:
					LoadNeverSetpointConfig(sb);
					break;
				case STR_COZ:
				case STR_INMOTON:
				case STR_INRANGE:
					LoadCozSetpointConfig(sb);
					break;
				case STR_BATCHPR:
					LoadBatchInProcessSetpointConfig(sb);
					break;
				// TIMER and CONCUR share one builder, which sends start and end values.
				case STR_TIMER:
				case STR_CONCUR:
					LoadConcurSetpointConfig(sb);
					break;
				case STR_CHKWEI:
					LoadCheckweighSetpointConfig(sb);
					break;
				case STR_PLSCNT:
					LoadPulseCountSetpointConfig(sb);
					break;
				case STR_PLSRAT:
					LoadPulseRateSetpointConfig(sb);
					break;
				case STR_DINCNT:
					LoadDiginCountSetpointConfig(sb);
					break;
			}

			// The result of the transmit step is returned unchanged; nothing is retried here.
			if (TransmitParameters(indicatorComm, callbackFunc, sb.ToString()) == false)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Loads parameters from a configuration dictionary keyed by command name plus suffix, then
		/// patches values that the base load cannot map straight. The base load runs first, so each
		/// patch below overwrites what it set.
		/// </summary>
		protected override void LoadImpl(Dictionary<string, string> dicConfig)
		{
			base.LoadImpl(dicConfig);

			// For batch-control kinds the batch parameter is forced to the human-readable text of
			// its ON entry, whatever the dictionary held, so those kinds always load as batch
			// setpoints.
			if (IsBatchControlSetpoint(this))
			{
				string keyValue = ((SerialCommandList)this[SP_BATCH]).ParameterList.GetHumanReadable("ON");

				this[SP_BATCH].Value = keyValue;
			}

			if (dicConfig.ContainsKey(SP_ALIAS + CommandSuffix))
			{
				// An empty stored alias is replaced by "SP" plus the suffix with any '#'
				// characters trimmed from both ends; a suffix of "#3", for example, gives "SP3".
				// When the key is absent, the alias keeps its base-loaded value.
				this[SP_ALIAS].Value = dicConfig[SP_ALIAS + CommandSuffix].Length > 0 ? dicConfig[SP_ALIAS + CommandSuffix] : "SP" + CommandSuffix.Trim('#');
			}

			if (dicConfig.ContainsKey(SP_TRIP + CommandSuffix))
			{
				// A stored trip of "OUTBND" is handled here: the machine value whose human text is
				// "Out of Band" is looked up first, and the trip is then set to that entry's human
				// text.
				if (String.CompareOrdinal(dicConfig[SP_TRIP + CommandSuffix], "OUTBND") == 0)
				{
					string tripMachine = ((SerialCommandList)this[SP_TRIP]).ParameterList.GetMachineReadable("Out of Band");

					this[SP_TRIP].Value = ((SerialCommandList)this[SP_TRIP]).ParameterList.GetHumanReadable(tripMachine);
				}
			}

			if (dicConfig.ContainsKey(SP_DSLOT + CommandSuffix))
			{
				// A slot stored with a "SLOT" prefix has the first four characters removed before
				// lookup, so "SLOT2" is looked up as "2". If that code has no human text in the
				// list, the slot keeps its base-loaded value.
				if (dicConfig[SP_DSLOT + CommandSuffix].StartsWith("SLOT"))
				{
					var kval = dicConfig[SP_DSLOT + CommandSuffix].Remove(0, 4) ?? "";
					var keyValue = ((SerialCommandList)this[SP_DSLOT]).ParameterList.GetHumanReadable(kval);

					if (keyValue != null)
					{
						this[SP_DSLOT].Value = keyValue;
					}
				}
			}

			if (dicConfig.ContainsKey(SP_DIGOUT + CommandSuffix))
			{
				// The digital output point is handled the same way with a three-character "BIT"
				// prefix, so "BIT5" is looked up as "5"; an unknown code leaves the base-loaded
				// value in place.
				if (dicConfig[SP_DIGOUT + CommandSuffix].StartsWith("BIT"))
				{
					var kval = dicConfig[SP_DIGOUT + CommandSuffix].Remove(0, 3) ?? "";
					var keyValue = ((SerialCommandList)this[SP_DIGOUT]).ParameterList.GetHumanReadable(kval);

					if (keyValue != null)
					{
						this[SP_DIGOUT].Value = keyValue;
					}
				}
			}
		}

		/// <summary>
		/// After the base upload, batch-control kinds get batch forced to ON, the same as in
		/// LoadImpl. The base result is returned as it is, so a failed upload still gets this batch
		/// adjustment applied to whatever was read.
		/// </summary>
		protected override bool GetFromIndicatorImpl(IIndicatorComm indicatorComm, bool ignoreUploadErrors)
		{
			bool rval = base.GetFromIndicatorImpl(indicatorComm, ignoreUploadErrors);

			if (IsBatchControlSetpoint(this))
			{
				string keyValue = ((SerialCommandList)this[SP_BATCH]).ParameterList.GetHumanReadable("ON");

				this[SP_BATCH].Value = keyValue;
			}

			return rval;
		}

		/// <summary>
		/// Digital-input-count kind: sends value, batch and access. No branch is sent even when
		/// batch is ON.
		/// </summary>
		private void LoadDiginCountSetpointConfig(StringBuilder sb)
		{
			sb.Append(this[SP_KIND].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_ALIAS].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_VALUE].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_BATCH].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_ACCESS].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_DSLOT].GetConfigData() + Environment.NewLine);

			// Applies to every builder below as well: the output point is sent only when the
			// slot's string form is not "None", compared without regard to case, because a point
			// has no meaning without a slot.
			if (String.Compare(this[SP_DSLOT].ToString(), "None", StringComparison.OrdinalIgnoreCase) != 0)
			{
				sb.Append(this[SP_DIGOUT].GetConfigData() + Environment.NewLine);
			}

			sb.Append(this[SP_SENSE].GetConfigData() + Environment.NewLine);
		}

		/// <summary>
		/// Pulse-rate kind: sends value, access and push print, then the output, sense and trip
		/// settings.
		/// </summary>
		private void LoadPulseRateSetpointConfig(StringBuilder sb)
		{
			sb.Append(this[SP_KIND].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_ALIAS].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_VALUE].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_ACCESS].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_PSHPRINT].GetConfigData() + Environment.NewLine);

			// Branch is sent only when batch's machine value is exactly "ON"; this comparison is
			// ordinal and case-sensitive, unlike IsBatchSetpoint.
			if (String.CompareOrdinal(((SerialCommandList)this[SP_BATCH]).MachineValue, "ON") == 0)
			{
				sb.Append(this[SP_BRANCH].GetConfigData() + Environment.NewLine);
			}

			sb.Append(this[SP_DSLOT].GetConfigData() + Environment.NewLine);

			if (String.Compare(this[SP_DSLOT].ToString(), "None", StringComparison.OrdinalIgnoreCase) != 0)
			{
				sb.Append(this[SP_DIGOUT].GetConfigData() + Environment.NewLine);
			}

			sb.Append(this[SP_SENSE].GetConfigData() + Environment.NewLine);
			// Trip is sent after sense here, later than in the weight builders, and it decides
			// whether a band value follows.
			sb.Append(this[SP_TRIP].GetConfigData() + Environment.NewLine);

			string machineValue = ((SerialCommandList)this[SP_TRIP]).MachineValue;

			// Band value is sent only for trips other than LOWER and HIGHER, compared without
			// regard to case; this kind has no hysteresis alternative.
			if (String.Compare(machineValue, "LOWER", StringComparison.OrdinalIgnoreCase) != 0
				&& String.Compare(machineValue, "HIGHER", StringComparison.OrdinalIgnoreCase) != 0)
			{
				sb.Append(this[SP_BANDVAL].GetConfigData() + Environment.NewLine);
			}
		}

		/// <summary>
		/// Pulse-count kind: sends batch before value, unlike the pulse-rate builder, and sends a
		/// branch only when batch is ON. No trip or band is sent.
		/// </summary>
		private void LoadPulseCountSetpointConfig(StringBuilder sb)
		{
			sb.Append(this[SP_KIND].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_ALIAS].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_BATCH].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_VALUE].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_ACCESS].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_PSHPRINT].GetConfigData() + Environment.NewLine);

			if (String.CompareOrdinal(((SerialCommandList)this[SP_BATCH]).MachineValue, "ON") == 0)
			{
				sb.Append(this[SP_BRANCH].GetConfigData() + Environment.NewLine);
			}

			sb.Append(this[SP_DSLOT].GetConfigData() + Environment.NewLine);

			if (String.Compare(this[SP_DSLOT].ToString(), "None", StringComparison.OrdinalIgnoreCase) != 0)
			{
				sb.Append(this[SP_DIGOUT].GetConfigData() + Environment.NewLine);
			}

			sb.Append(this[SP_SENSE].GetConfigData() + Environment.NewLine);
		}

		/// <summary>
		/// Checkweigh kind: sends only kind, alias, access and slot, with no output point or sense,
		/// whatever the slot is.
		/// </summary>
		private void LoadCheckweighSetpointConfig(StringBuilder sb)
		{
			sb.Append(this[SP_KIND].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_ALIAS].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_ACCESS].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_DSLOT].GetConfigData() + Environment.NewLine);
		}

		/// <summary>
		/// Shared by TIMER and CONCUR: value, start and end are sent, then the output settings.
		/// </summary>
		private void LoadConcurSetpointConfig(StringBuilder sb)
		{
			sb.Append(this[SP_KIND].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_ALIAS].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_VALUE].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_START].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_END].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_ACCESS].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_DSLOT].GetConfigData() + Environment.NewLine);

			if (String.Compare(this[SP_DSLOT].ToString(), "None", StringComparison.OrdinalIgnoreCase) != 0)
			{
				sb.Append(this[SP_DIGOUT].GetConfigData() + Environment.NewLine);
			}

			sb.Append(this[SP_SENSE].GetConfigData() + Environment.NewLine);
		}

		/// <summary>
		/// Batch-in-process kind: identifier, access and output settings only.
		/// </summary>
		private void LoadBatchInProcessSetpointConfig(StringBuilder sb)
		{
			sb.Append(this[SP_KIND].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_ALIAS].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_ACCESS].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_DSLOT].GetConfigData() + Environment.NewLine);

			if (String.Compare(this[SP_DSLOT].ToString(), "None", StringComparison.OrdinalIgnoreCase) != 0)
			{
				sb.Append(this[SP_DIGOUT].GetConfigData() + Environment.NewLine);
			}

			sb.Append(this[SP_SENSE].GetConfigData() + Environment.NewLine);
		}

		/// <summary>
		/// Shared by COZ, INMOTON and INRANGE: identifier, access and output settings only, with no
		/// value or trip.
		/// </summary>
		private void LoadCozSetpointConfig(StringBuilder sb)
		{
			sb.Append(this[SP_KIND].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_ALIAS].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_ACCESS].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_DSLOT].GetConfigData() + Environment.NewLine);

			if (String.Compare(this[SP_DSLOT].ToString(), "None", StringComparison.OrdinalIgnoreCase) != 0)
			{
				sb.Append(this[SP_DIGOUT].GetConfigData() + Environment.NewLine);
			}

			sb.Append(this[SP_SENSE].GetConfigData() + Environment.NewLine);
		}

		/// <summary>
		/// ALWAYS kind: only kind and alias are sent.
		/// </summary>
		private void LoadAlwaysSetpointConfig(StringBuilder sb)
		{
			sb.Append(this[SP_KIND].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_ALIAS].GetConfigData() + Environment.NewLine);
		}

		/// <summary>
		/// NEVER kind: sends its branch every time, without the batch ON check the other builders
		/// apply.
		/// </summary>
		private void LoadNeverSetpointConfig(StringBuilder sb)
		{
			sb.Append(this[SP_KIND].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_ALIAS].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_BRANCH].GetConfigData() + Environment.NewLine);
		}

		/// <summary>
		/// DELTA kind: value, then the five clear and push actions, then access and output
		/// settings.
		/// </summary>
		private void LoadDeltaSetpointConfig(StringBuilder sb)
		{
			sb.Append(this[SP_KIND].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_ALIAS].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_VALUE].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_CLRACCM].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_CLRTARE].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_PSHACCM].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_PSHPRINT].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_PSHTARE].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_ACCESS].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_DSLOT].GetConfigData() + Environment.NewLine);

			if (String.Compare(this[SP_DSLOT].ToString(), "None", StringComparison.OrdinalIgnoreCase) != 0)
			{
				sb.Append(this[SP_DIGOUT].GetConfigData() + Environment.NewLine);
			}

			sb.Append(this[SP_SENSE].GetConfigData() + Environment.NewLine);
		}

		/// <summary>
		/// AUTOJOG kind: same parameter sequence as the delta builder.
		/// </summary>
		private void LoadAutoJogSetpointConfig(StringBuilder sb)
		{
			sb.Append(this[SP_KIND].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_ALIAS].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_VALUE].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_CLRACCM].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_CLRTARE].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_PSHACCM].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_PSHPRINT].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_PSHTARE].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_ACCESS].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_DSLOT].GetConfigData() + Environment.NewLine);

			if (String.Compare(this[SP_DSLOT].ToString(), "None", StringComparison.OrdinalIgnoreCase) != 0)
			{
				sb.Append(this[SP_DIGOUT].GetConfigData() + Environment.NewLine);
			}

			sb.Append(this[SP_SENSE].GetConfigData() + Environment.NewLine);
		}

		/// <summary>
		/// PAUSE kind: no value or actions, only access and output settings.
		/// </summary>
		private void LoadPauseSetpointConfig(StringBuilder sb)
		{
			sb.Append(this[SP_KIND].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_ALIAS].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_ACCESS].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_DSLOT].GetConfigData() + Environment.NewLine);

			if (String.Compare(this[SP_DSLOT].ToString(), "None", StringComparison.OrdinalIgnoreCase) != 0)
			{
				sb.Append(this[SP_DIGOUT].GetConfigData() + Environment.NewLine);
			}

			sb.Append(this[SP_SENSE].GetConfigData() + Environment.NewLine);
		}

		/// <summary>
		/// COUNTER kind: sends its branch every time, right after the value, with no batch check.
		/// </summary>
		private void LoadCounterSetpointConfig(StringBuilder sb)
		{
			sb.Append(this[SP_KIND].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_ALIAS].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_VALUE].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_BRANCH].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_ACCESS].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_DSLOT].GetConfigData() + Environment.NewLine);

			if (String.Compare(this[SP_DSLOT].ToString(), "None", StringComparison.OrdinalIgnoreCase) != 0)
			{
				sb.Append(this[SP_DIGOUT].GetConfigData() + Environment.NewLine);
			}

			sb.Append(this[SP_SENSE].GetConfigData() + Environment.NewLine);
		}

		/// <summary>
		/// DELAY kind: same sequence as the delta builder.
		/// </summary>
		private void LoadDelaySetpointConfig(StringBuilder sb)
		{
			sb.Append(this[SP_KIND].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_ALIAS].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_VALUE].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_CLRACCM].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_CLRTARE].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_PSHACCM].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_PSHPRINT].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_PSHTARE].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_ACCESS].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_DSLOT].GetConfigData() + Environment.NewLine);

			if (String.Compare(this[SP_DSLOT].ToString(), "None", StringComparison.OrdinalIgnoreCase) != 0)
			{
				sb.Append(this[SP_DIGOUT].GetConfigData() + Environment.NewLine);
			}

			sb.Append(this[SP_SENSE].GetConfigData() + Environment.NewLine);
		}

		/// <summary>
		/// WAITSS kind: sends the five actions but no value.
		/// </summary>
		private void LoadWaitSsSetpointConfig(StringBuilder sb)
		{
			sb.Append(this[SP_KIND].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_ALIAS].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_CLRACCM].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_CLRTARE].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_PSHACCM].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_PSHPRINT].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_PSHTARE].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_ACCESS].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_DSLOT].GetConfigData() + Environment.NewLine);

			if (String.Compare(this[SP_DSLOT].ToString(), "None", StringComparison.OrdinalIgnoreCase) != 0)
			{
				sb.Append(this[SP_DIGOUT].GetConfigData() + Environment.NewLine);
			}

			sb.Append(this[SP_SENSE].GetConfigData() + Environment.NewLine);
		}

		/// <summary>
		/// Time-of-day kind: sends batch but no branch, then duration and time after the output
		/// point and before sense.
		/// </summary>
		private void LoadTimeOfDaySetpointConfig(StringBuilder sb)
		{
			sb.Append(this[SP_KIND].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_ALIAS].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_BATCH].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_CLRACCM].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_CLRTARE].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_PSHACCM].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_PSHPRINT].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_PSHTARE].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_ACCESS].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_DSLOT].GetConfigData() + Environment.NewLine);

			if (String.Compare(this[SP_DSLOT].ToString(), "None", StringComparison.OrdinalIgnoreCase) != 0)
			{
				sb.Append(this[SP_DIGOUT].GetConfigData() + Environment.NewLine);
			}

			sb.Append(this[SP_DURATION].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_TIME].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_SENSE].GetConfigData() + Environment.NewLine);
		}

		/// <summary>
		/// AVG kind: trip decides between hysteresis and band value.
		/// </summary>
		private void LoadAverageSetpointConfig(StringBuilder sb)
		{
			sb.Append(this[SP_KIND].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_ALIAS].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_VALUE].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_BATCH].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_TRIP].GetConfigData() + Environment.NewLine);

			string machineValue = ((SerialCommandList)this[SP_TRIP]).MachineValue;

			// A LOWER or HIGHER trip, compared without regard to case, sends hysteresis; any other
			// trip sends band value instead, so exactly one of the two goes out.
			if (String.Compare(machineValue, "LOWER", StringComparison.OrdinalIgnoreCase) == 0
				|| String.Compare(machineValue, "HIGHER", StringComparison.OrdinalIgnoreCase) == 0)
			{
				sb.Append(this[SP_HYSTER].GetConfigData() + Environment.NewLine);
			}
			else
			{
				sb.Append(this[SP_BANDVAL].GetConfigData() + Environment.NewLine);
			}

			if (String.CompareOrdinal(((SerialCommandList)this[SP_BATCH]).MachineValue, "ON") == 0)
			{
				sb.Append(this[SP_BRANCH].GetConfigData() + Environment.NewLine);
			}

			sb.Append(this[SP_CLRACCM].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_CLRTARE].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_PSHACCM].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_PSHPRINT].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_PSHTARE].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_ALARM].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_ACCESS].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_DSLOT].GetConfigData() + Environment.NewLine);

			if (String.Compare(this[SP_DSLOT].ToString(), "None", StringComparison.OrdinalIgnoreCase) != 0)
			{
				sb.Append(this[SP_DIGOUT].GetConfigData() + Environment.NewLine);
			}

			sb.Append(this[SP_SENSE].GetConfigData() + Environment.NewLine);
		}

		/// <summary>
		/// DIGIN kind: batch, an optional branch, the five actions, alarm, access and output
		/// settings.
		/// </summary>
		private void LoadDiginSetpointConfig(StringBuilder sb)
		{
			sb.Append(this[SP_KIND].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_ALIAS].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_BATCH].GetConfigData() + Environment.NewLine);

			if (String.CompareOrdinal(((SerialCommandList)this[SP_BATCH]).MachineValue, "ON") == 0)
			{
				sb.Append(this[SP_BRANCH].GetConfigData() + Environment.NewLine);
			}

			sb.Append(this[SP_CLRACCM].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_CLRTARE].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_PSHACCM].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_PSHPRINT].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_PSHTARE].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_ALARM].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_ACCESS].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_DSLOT].GetConfigData() + Environment.NewLine);

			if (String.Compare(this[SP_DSLOT].ToString(), "None", StringComparison.OrdinalIgnoreCase) != 0)
			{
				sb.Append(this[SP_DIGOUT].GetConfigData() + Environment.NewLine);
			}

			sb.Append(this[SP_SENSE].GetConfigData() + Environment.NewLine);
		}

		/// <summary>
		/// Relative kinds: the richest sequence, with enable sent second, a trip-dependent preact
		/// chain and the relative number last.
		/// </summary>
		private void LoadRelativeSetpointConfig(StringBuilder sb)
		{
			sb.Append(this[SP_KIND].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_ENABLE].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_ALIAS].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_VALUE].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_BATCH].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_TRIP].GetConfigData() + Environment.NewLine);

			string machineValue = ((SerialCommandList)this[SP_TRIP]).MachineValue;

			// For a LOWER or HIGHER trip, hysteresis and preact type are sent, and further preact
			// values follow only as the type allows; any other trip sends only band value.
			if (String.Compare(machineValue, "LOWER", StringComparison.OrdinalIgnoreCase) == 0
				|| String.Compare(machineValue, "HIGHER", StringComparison.OrdinalIgnoreCase) == 0)
			{
				sb.Append(this[SP_HYSTER].GetConfigData() + Environment.NewLine);
				sb.Append(this[SP_PREACT].GetConfigData() + Environment.NewLine);

				string preactType = ((SerialCommandList)this[SP_PREACT]).MachineValue;

				// Preact OFF sends nothing more; any other preact type adds the preact value.
				if (String.Compare(preactType, "OFF", StringComparison.OrdinalIgnoreCase) != 0)
				{
					sb.Append(this[SP_PREVAL].GetConfigData() + Environment.NewLine);

					// LEARN and FLOW, compared without regard to case, also send adjust, count and
					// stability, in that order.
					if (String.Compare(preactType, "LEARN", StringComparison.OrdinalIgnoreCase) == 0
						|| String.Compare(preactType, "FLOW", StringComparison.OrdinalIgnoreCase) == 0)
					{
						sb.Append(this[SP_PREADJ].GetConfigData() + Environment.NewLine);
						sb.Append(this[SP_PCOUNT].GetConfigData() + Environment.NewLine);
						sb.Append(this[SP_PRESTAB].GetConfigData() + Environment.NewLine);
					}
				}
			}
			else
			{
				sb.Append(this[SP_BANDVAL].GetConfigData() + Environment.NewLine);
			}

			if (String.CompareOrdinal(((SerialCommandList)this[SP_BATCH]).MachineValue, "ON") == 0)
			{
				sb.Append(this[SP_BRANCH].GetConfigData() + Environment.NewLine);
			}

			sb.Append(this[SP_CLRACCM].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_CLRTARE].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_PSHACCM].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_PSHPRINT].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_PSHTARE].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_ALARM].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_ACCESS].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_DSLOT].GetConfigData() + Environment.NewLine);

			if (String.Compare(this[SP_DSLOT].ToString(), "None", StringComparison.OrdinalIgnoreCase) != 0)
			{
				sb.Append(this[SP_DIGOUT].GetConfigData() + Environment.NewLine);
			}

			sb.Append(this[SP_SENSE].GetConfigData() + Environment.NewLine);

			// The relative number goes last and is sent for every relative kind whatever the trip
			// or batch settings.
			sb.Append(this[SP_RELNUM].GetConfigData() + Environment.NewLine);
		}

		/// <summary>
		/// ROC kind: like the accumulator builder but without the enable line, and the trip adds
		/// only a band value for non-LOWER/HIGHER trips.
		/// </summary>
		private void LoadRocSetpointConfig(StringBuilder sb)
		{
			sb.Append(this[SP_KIND].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_ALIAS].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_VALUE].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_BATCH].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_TRIP].GetConfigData() + Environment.NewLine);

			string machineValue = ((SerialCommandList)this[SP_TRIP]).MachineValue;

			if (String.Compare(machineValue, "LOWER", StringComparison.OrdinalIgnoreCase) != 0
				&& String.Compare(machineValue, "HIGHER", StringComparison.OrdinalIgnoreCase) != 0)
			{
				sb.Append(this[SP_BANDVAL].GetConfigData() + Environment.NewLine);
			}

			if (String.CompareOrdinal(((SerialCommandList)this[SP_BATCH]).MachineValue, "ON") == 0)
			{
				sb.Append(this[SP_BRANCH].GetConfigData() + Environment.NewLine);
			}

			sb.Append(this[SP_CLRACCM].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_CLRTARE].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_PSHACCM].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_PSHPRINT].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_PSHTARE].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_ALARM].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_ACCESS].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_DSLOT].GetConfigData() + Environment.NewLine);

			if (String.Compare(this[SP_DSLOT].ToString(), "None", StringComparison.OrdinalIgnoreCase) != 0)
			{
				sb.Append(this[SP_DIGOUT].GetConfigData() + Environment.NewLine);
			}

			sb.Append(this[SP_SENSE].GetConfigData() + Environment.NewLine);
		}

		/// <summary>
		/// ACCUM kind: enable is sent second, and band value is sent only for trips other than
		/// LOWER and HIGHER, with no hysteresis or preact.
		/// </summary>
		private void LoadAccumSetpointConfig(StringBuilder sb)
		{
			sb.Append(this[SP_KIND].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_ENABLE].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_ALIAS].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_VALUE].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_BATCH].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_TRIP].GetConfigData() + Environment.NewLine);

			string machineValue = ((SerialCommandList)this[SP_TRIP]).MachineValue;

			if (String.Compare(machineValue, "LOWER", StringComparison.OrdinalIgnoreCase) != 0
				&& String.Compare(machineValue, "HIGHER", StringComparison.OrdinalIgnoreCase) != 0)
			{
				sb.Append(this[SP_BANDVAL].GetConfigData() + Environment.NewLine);
			}

			if (String.CompareOrdinal(((SerialCommandList)this[SP_BATCH]).MachineValue, "ON") == 0)
			{
				sb.Append(this[SP_BRANCH].GetConfigData() + Environment.NewLine);
			}

			sb.Append(this[SP_CLRACCM].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_CLRTARE].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_PSHACCM].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_PSHPRINT].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_PSHTARE].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_ALARM].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_ACCESS].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_DSLOT].GetConfigData() + Environment.NewLine);

			if (String.Compare(this[SP_DSLOT].ToString(), "None", StringComparison.OrdinalIgnoreCase) != 0)
			{
				sb.Append(this[SP_DIGOUT].GetConfigData() + Environment.NewLine);
			}

			sb.Append(this[SP_SENSE].GetConfigData() + Environment.NewLine);
		}

		/// <summary>
		/// Gross, net and their negative kinds: same trip, preact and batch rules as the relative
		/// builder but with no relative number at the end.
		/// </summary>
		private void LoadGrossSetpointConfig(StringBuilder sb)
		{
			sb.Append(this[SP_KIND].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_ENABLE].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_ALIAS].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_VALUE].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_BATCH].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_TRIP].GetConfigData() + Environment.NewLine);

			string machineValue = ((SerialCommandList)this[SP_TRIP]).MachineValue;

			if (String.Compare(machineValue, "LOWER", StringComparison.OrdinalIgnoreCase) == 0
				|| String.Compare(machineValue, "HIGHER", StringComparison.OrdinalIgnoreCase) == 0)
			{
				sb.Append(this[SP_HYSTER].GetConfigData() + Environment.NewLine);
				sb.Append(this[SP_PREACT].GetConfigData() + Environment.NewLine);

				string preactType = ((SerialCommandList)this[SP_PREACT]).MachineValue;

				if (String.Compare(preactType, "OFF", StringComparison.OrdinalIgnoreCase) != 0)
				{
					sb.Append(this[SP_PREVAL].GetConfigData() + Environment.NewLine);

					if (String.Compare(preactType, "LEARN", StringComparison.OrdinalIgnoreCase) == 0
						|| String.Compare(preactType, "FLOW", StringComparison.OrdinalIgnoreCase) == 0)
					{
						sb.Append(this[SP_PREADJ].GetConfigData() + Environment.NewLine);
						sb.Append(this[SP_PCOUNT].GetConfigData() + Environment.NewLine);
						sb.Append(this[SP_PRESTAB].GetConfigData() + Environment.NewLine);
					}
				}
			}
			else
			{
				sb.Append(this[SP_BANDVAL].GetConfigData() + Environment.NewLine);
			}

			if (String.CompareOrdinal(((SerialCommandList)this[SP_BATCH]).MachineValue, "ON") == 0)
			{
				sb.Append(this[SP_BRANCH].GetConfigData() + Environment.NewLine);
			}

			sb.Append(this[SP_CLRACCM].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_CLRTARE].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_PSHACCM].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_PSHPRINT].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_PSHTARE].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_ALARM].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_ACCESS].GetConfigData() + Environment.NewLine);
			sb.Append(this[SP_DSLOT].GetConfigData() + Environment.NewLine);

			if (String.Compare(this[SP_DSLOT].ToString(), "None", StringComparison.OrdinalIgnoreCase) != 0)
			{
				sb.Append(this[SP_DIGOUT].GetConfigData() + Environment.NewLine);
			}

			sb.Append(this[SP_SENSE].GetConfigData() + Environment.NewLine);
		}

		/// <summary>
		/// OFF kind: only the kind line, so the indicator is told the setpoint is off and nothing
		/// else.
		/// </summary>
		private void LoadOffSetpointConfig(StringBuilder sb)
		{
			sb.Append(this[SP_KIND].GetConfigData() + Environment.NewLine);
		}

		/// <summary>
		/// True for eight kinds: the three relative kinds other than RESREL, GROSS, NET, DELAY,
		/// WAITSS and PAUSE. -GROSS, -NET and RESREL return false, as do OFF and any kind not
		/// listed.
		/// </summary>
		public static bool IsActionAllowed(Setpoint setpoint)
		{
			string kindValue = ((SerialCommandList)setpoint[SP_KIND]).MachineValue;

			switch (kindValue)
			{
				case STR_NEGREL:
				case STR_POSREL:
				case STR_PERCENTREL:
				case STR_GROSS:
				case STR_NET:
				case STR_DELAY:
				case STR_WAITSS:
				case STR_PAUSE:
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// Same kinds as IsActionAllowed except PAUSE, which allows actions but not an alarm.
		/// </summary>
		public static bool IsAlarmAllowed(Setpoint setpoint)
		{
			string kindValue = ((SerialCommandList)setpoint[SP_KIND]).MachineValue;

			switch (kindValue)
			{
				case STR_NEGREL:
				case STR_POSREL:
				case STR_PERCENTREL:
				case STR_GROSS:
				case STR_NET:
				case STR_DELAY:
				case STR_WAITSS:
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// Compares batch's machine value with "ON" without regard to case, so "on" also counts
		/// here, whereas the send builders match "ON" exactly.
		/// </summary>
		public static bool IsBatchSetpoint(Setpoint setpoint)
		{
			return String.Compare(((SerialCommandList)setpoint[SP_BATCH]).MachineValue, "ON", StringComparison.OrdinalIgnoreCase) == 0;
		}

		/// <summary>
		/// True for ten kinds whose value is a weight: the three relative kinds other than RESREL,
		/// GROSS, NET, their negative forms, AVG, DELTA and CHKWEI.
		/// </summary>
		public static bool IsWeightSetpoint(Setpoint setpoint)
		{
			string kindString = ((SerialCommandList)setpoint[SP_KIND]).MachineValue;

			switch (kindString)
			{
				case STR_PERCENTREL:
				case STR_POSREL:
				case STR_NEGREL:
				case STR_NEGGROSS:
				case STR_NEGNET:
				case STR_NET:
				case STR_AVG:
				case STR_DELTA:
				case STR_GROSS:
				case STR_CHKWEI:
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// Same ten kinds as IsWeightSetpoint, but tests a given kind string against this
		/// setpoint's kind list. The string may be either a machine value or human text: if it is
		/// not a known machine value it is mapped from human text first. Any exception during
		/// lookup or mapping returns false instead of being thrown.
		/// </summary>
		public bool IsWeightKind(string kind)
		{
			string machineValue = kind;

			try
			{
				if (((SerialCommandList)this[SP_KIND]).ParameterList.IsMachineReadablePresent(machineValue) == false)
				{
					machineValue = ((SerialCommandList)this[SP_KIND]).ParameterList.GetMachineReadable(kind);
				}

				switch (machineValue)
				{
					case STR_PERCENTREL:
					case STR_POSREL:
					case STR_NEGREL:
					case STR_NEGGROSS:
					case STR_NEGNET:
					case STR_NET:
					case STR_AVG:
					case STR_DELTA:
					case STR_GROSS:
					case STR_CHKWEI:
						return true;
					default:
						return false;
				}
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// True only for CONCUR and TIMER, the two kinds that send start and end values.
		/// </summary>
		public static bool IsOverlappedSetpoint(Setpoint setpoint)
		{
			string kindString = ((SerialCommandList)setpoint[SP_KIND]).MachineValue;

			if (kindString == STR_CONCUR || kindString == STR_TIMER)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// True for thirteen kinds that act on a condition rather than a compared value, including
		/// WAITSS and PAUSE, which are also in other groups.
		/// </summary>
		public static bool IsConditionalSetpoint(Setpoint setpoint)
		{
			string kindString = ((SerialCommandList)setpoint[SP_KIND]).MachineValue;

			switch (kindString)
			{
				case STR_COZ:
				case STR_INMOTON:
				case STR_INRANGE:
				case STR_BATCHPR:
				case STR_WAITSS:
				case STR_DIGIN:
				case STR_TOD:
				case STR_PLSCNT:
				case STR_PLSRAT:
				case STR_DINCNT:
				case STR_ALWAYS:
				case STR_NEVER:
				case STR_PAUSE:
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// True for nine kinds that are always batch setpoints; LoadImpl, GetFromIndicatorImpl and
		/// ChangeSetpointKind force batch ON for them. Kinds not listed fall out of the switch and
		/// return false.
		/// </summary>
		public static bool IsBatchControlSetpoint(Setpoint setpoint)
		{
			string machineValue = ((SerialCommandList)setpoint[SP_KIND]).MachineValue;

			switch (machineValue)
			{
				case STR_COUNTER:
				case STR_PAUSE:
				case STR_AUTOJOG:
				case STR_DELTA:
				case STR_ALWAYS:
				case STR_AVG:
				case STR_NEVER:
				case STR_WAITSS:
				case STR_DELAY:
					return true;
			}

			return false;
		}

		/// <summary>
		/// True for the four relative kinds, including RESREL, which IsWeightSetpoint leaves out.
		/// </summary>
		public static bool IsRelativeSetpoint(Setpoint setpoint)
		{
			string kindString = ((SerialCommandList)setpoint[SP_KIND]).MachineValue;

			if (kindString == STR_PERCENTREL || kindString == STR_POSREL
				|| kindString == STR_NEGREL || kindString == STR_RESREL)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Relative counterpart of IsWeightKind: accepts a machine value or human text for the
		/// kind, maps the latter, and returns false on any exception.
		/// </summary>
		public bool IsRelativeKind(string kind)
		{
			string machineValue = kind;

			try
			{
				if (((SerialCommandList)this[SP_KIND]).ParameterList.IsMachineReadablePresent(machineValue) == false)
				{
					machineValue = ((SerialCommandList)this[SP_KIND]).ParameterList.GetMachineReadable(kind);
				}

				if (machineValue == STR_PERCENTREL || machineValue == STR_POSREL || machineValue == STR_NEGREL || machineValue == STR_RESREL)
				{
					return true;
				}

				return false;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Changes the kind to the given machine value. Nothing happens when the current kind's
		/// string form already equals it, compared without regard to case.
		/// </summary>
		public void ChangeSetpointKind(string newMachineKind)
		{
			if (String.Compare(this[SP_KIND].ToString(), newMachineKind, StringComparison.OrdinalIgnoreCase) != 0)
			{
				// Parameters are reset to defaults unless both the current kind and the new kind
				// are weight kinds. This check runs before the kind is changed, so
				// IsWeightSetpoint sees the old kind: GROSS to NET keeps the other values, while
				// GROSS to TIMER resets them all.
				if (IsWeightSetpoint(this) == false || (IsWeightKind(newMachineKind) == false))
				{
					// Every parameter is reset, SP_KIND included, which is why the kind is written
					// after this loop.
					foreach (SerialCommandBase command in this.Parameters.Values)
					{
						command.ReloadDefault();
					}
				}

				// The new kind is stored as its human text, looked up from the machine value the
				// caller passed.
				string keyValue = ((SerialCommandList)this[SP_KIND]).ParameterList.GetHumanReadable(newMachineKind);

				this[SP_KIND].Value = keyValue;

				// Runs after the kind is set, so the batch-control test sees the new kind; batch
				// is forced to ON even if the reset above had turned it off.
				if (IsBatchControlSetpoint(this))
				{
					keyValue = ((SerialCommandList)this[SP_BATCH]).ParameterList.GetHumanReadable("ON");

					this[SP_BATCH].Value = keyValue;
				}
			}
		}

		#endregion
	}
}
