/*
 * Holds one setpoint's parameters for an indicator configuration and turns them into print text
 * and into the command text sent to the indicator. Parameters are read through the indexer and
 * Parameters by command names such as SP.KIND; in a loaded configuration dictionary each key is
 * that name followed by CommandSuffix. To send, SendToIndicatorImpl switches on the SP.KIND
 * machine value to one builder, which appends a GetConfigData line for each parameter that kind
 * uses, some only when trip, preact, batch or output slot settings call for them. Loading,
 * uploading and kind changes all end by forcing SP.BATCH to "ON" for batch-control kinds. The
 * SP.SOURCE choice list is filled from the indicator's scales when the object is built.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Design;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using EVTADOR.Revolution.rev1280.v308.Base;
using EVTADOR.Revolution.rev1280.v308;
using EVTADOR.Revolution.rev1280.v308.Scale;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev1280.v308.Setpoints
{
    /// <summary>
    /// Sealed setpoint node whose behaviour is driven almost entirely by the machine value of
    /// SP.KIND. That value picks the command builder, decides how much is printed, and is tested by
    /// the static Is*Setpoint predicates that other code uses to sort setpoints into groups.
    /// </summary>
    [Serializable]
    public sealed class Setpoint : IndicatorChildBase, IChildPrint, ICloneable
    {
        /// <summary>
        /// Indicator this setpoint belongs to. LoadSources reads its Scales, so both constructors
        /// assign this field before they call LoadSources; with the order swapped, LoadSources
        /// would read a null field.
        /// </summary>
        private readonly Indicator m_indicator;

        #region Constants

        /// <summary>
        /// Machine-readable SP.KIND values. They are matched with C# switch and ordinal comparison,
        /// so they must match the list's machine values exactly, case included. "OFF", "ACCUM" and
        /// "ROC" are written inline in SendToIndicatorImpl instead of being constants.
        /// </summary>
        private const string STR_RESREL = "RESREL";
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
        private const string STR_PERCENTREL = "%REL";
        private const string STR_POSREL = "+REL";
        private const string STR_NEGREL = "-REL";
        #endregion

        /// <summary>
        /// XPath to the Setpoints dataset in the configuration document. Both constructors pass it
        /// to the base class.
        /// </summary>
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='Setpoints']";

        #region Parameter Commands

        /// <summary>
        /// Command names used as keys into this setpoint's parameters. Where they are looked up in
        /// a loaded configuration dictionary, CommandSuffix is appended, so with a suffix of "#3"
        /// the alias key becomes "SP.ALIAS#3".
        /// </summary>
        public const string SP_KIND = "SP.KIND";
        public const string SP_VALUE = "SP.VALUE";
        public const string SP_SOURCE = "SP.SOURCE";
        public const string SP_TRIP = "SP.TRIP";
        public const string SP_BANDVAL = "SP.BANDVAL";
        public const string SP_HYSTER = "SP.HYSTER";
        public const string SP_PREACT = "SP.PREACT";
        public const string SP_PREVAL = "SP.PREVAL";
        public const string SP_PREADJ = "SP.PREADJ";
        public const string SP_PRESTAB = "SP.PRESTAB";
        public const string SP_PCOUNT = "SP.PCOUNT";
        public const string SP_TOLBAND = "SP.TOLBAND";
        public const string SP_TOLCNT = "SP.TOLCNT";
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
        public const string SP_DISLOT = "SP.DISLOT";
        public const string SP_MASK = "SP.MASK";
        public const string SP_NSAMPLE = "SP.NSAMPLE";
        public const string SP_TIME = "SP.TIME";
        public const string SP_DURATION = "SP.DURATION";
        public const string SP_VUNDER = "SP.VUNDER";
        public const string SP_VOVER = "SP.VOVER";
        public const string SP_COAST = "SP.COAST";
        public const string SP_ALIAS = "SP.ALIAS";
        public const string SP_PROMPT = "SP.PROMPT";
        public const string SP_DACCEPT = "SP.DACCEPT";
        public const string SP_DUNDER = "SP.DUNDER";
        public const string SP_DOVER = "SP.DOVER";
        public const string SP_ENABLE = "SP.ENABLE";
        #endregion

        /// <summary>
        /// Builds a setpoint from the configuration document and then fills the SP.SOURCE list from
        /// the indicator's scales. m_indicator is assigned first because LoadSources depends on it.
        /// </summary>
        public Setpoint(XmlDocument xmlDoc, Indicator indicator, string commandSuffix)
            : base(xmlDoc
            , XPATH
            , indicator
            , 20
            , commandSuffix)
        {
            this.m_indicator = indicator;
            LoadSources();
        }

        /// <summary>
        /// Copy constructor used by Clone. The existing setpoint goes to the base class as the
        /// source object, and LoadSources still runs against the given indicator, so the source
        /// list reflects that indicator's current scales.
        /// </summary>
        public Setpoint(XmlDocument xmlDoc, Indicator indicator, string commandSuffix, Setpoint setpoint)
            : base(xmlDoc
            , XPATH
            , setpoint as IndicatorChildBase
            , indicator
            , commandSuffix)
        {
            this.m_indicator = indicator;
            LoadSources();
        }

        #region Print Implementation

        /// <summary>
        /// Builds the printable block for this setpoint: a header line made of the controller's
        /// section token, "Setpoint" and the suffix, then the kind. Each "Label: value" line takes
        /// the value from the parameter's string conversion in Parameters. All detail lines appear
        /// only for kinds other than "OFF", whatever the kind actually uses.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            // MaxPrintLength only sets the builder's starting capacity; the StringBuilder grows
            // past it if the text is longer.
            StringBuilder sb = new StringBuilder(MaxPrintLength);
            sb.Append(pc.SectionToken + "Setpoint" + CommandSuffix + Environment.NewLine);
            sb.Append("Setpoint Kind: " + Parameters[SP_KIND] + Environment.NewLine);

            // Ordinal comparison, so only the exact machine value "OFF" suppresses the detail
            // lines; any other spelling prints the full list.
            if (string.CompareOrdinal((Parameters[SP_KIND] as SerialCommandList).MachineValue, "OFF") != 0)
            {
                sb.Append("Enable: " + Parameters[SP_ENABLE] + Environment.NewLine);
                sb.Append("Value: " + Parameters[SP_VALUE] + Environment.NewLine);
                sb.Append("Source: " + Parameters[SP_SOURCE] + Environment.NewLine);
                sb.Append("Trip: " + Parameters[SP_TRIP] + Environment.NewLine);
                sb.Append("Band Value: " + Parameters[SP_BANDVAL] + Environment.NewLine);
                sb.Append("Hysteresis: " + Parameters[SP_HYSTER] + Environment.NewLine);
                sb.Append("Preact: " + Parameters[SP_PREACT] + Environment.NewLine);
                sb.Append("Preact Value: " + Parameters[SP_PREVAL] + Environment.NewLine);
                sb.Append("Preact Adjust: " + Parameters[SP_PREADJ] + Environment.NewLine);
                sb.Append("Preact Stability: " + Parameters[SP_PRESTAB] + Environment.NewLine);
                sb.Append("Preact Count: " + Parameters[SP_PCOUNT] + Environment.NewLine);
                sb.Append("Tolerance Band: " + Parameters[SP_TOLBAND] + Environment.NewLine);
                sb.Append("Tolerance Count: " + Parameters[SP_TOLCNT] + Environment.NewLine);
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
                sb.Append("Digital Input Slot: " + Parameters[SP_DISLOT] + Environment.NewLine);
                sb.Append("Digital Input Mask: " + Parameters[SP_MASK] + Environment.NewLine);
                sb.Append("Number of Samples: " + Parameters[SP_NSAMPLE] + Environment.NewLine);
                sb.Append("Time: " + Parameters[SP_TIME] + Environment.NewLine);
                sb.Append("Duration: " + Parameters[SP_DURATION] + Environment.NewLine);
                sb.Append("Checkweigh Under Value: " + Parameters[SP_VUNDER] + Environment.NewLine);
                sb.Append("Checkweigh Over Value: " + Parameters[SP_VOVER] + Environment.NewLine);
                sb.Append("Coast: " + Parameters[SP_COAST] + Environment.NewLine);
                sb.Append("Checkweigh Accept Digital Output : " + Parameters[SP_DACCEPT] + Environment.NewLine);
                sb.Append("Checkweigh Under Digital Output : " + Parameters[SP_DUNDER] + Environment.NewLine);
                sb.Append("Checkweigh Over Digital Output : " + Parameters[SP_DOVER] + Environment.NewLine);
            }

            // The trailing empty line separates this setpoint's block from the next section in the
            // printed output.
            sb.Append(Environment.NewLine);
            return sb.ToString();
        }

        #endregion

        #region ICloneable Members

        /// <summary>
        /// Returns a clone of the current setpoint object.
        /// 
        /// <note>This method returns a generic object type for ICloneable.Clone() implementation.</note>
        /// </summary>
        /// <returns>Cloned copy of setpoint</returns>
        public object Clone()
        {
            // Produces a new Setpoint over the same document, indicator and suffix through the
            // copy constructor, with this instance as the source.
            Setpoint newSetpoint = new Setpoint(ConfigDoc, Indicator, CommandSuffix, this);
            return newSetpoint;
        }
        #endregion

        /// <summary>
        /// Adds a two-way "SCALEn" / "Scale n" mapping to the SP.SOURCE choice list for each scale
        /// whose type is not Total. It returns true when the list then holds more than one entry.
        /// Otherwise it registers "SCALE1" / "Scale 1" and returns false. Both constructors ignore
        /// the return value.
        /// </summary>
        public bool LoadSources()
        {
            SerialCommandList srcCommand = this[SP_SOURCE] as SerialCommandList;

            foreach (ScaleData scale in m_indicator.Scales)
            {
                // Scales of operating type Total get no source entry.
                if (scale.ScaleType != ScaleData.ScaleOperatingType.Total)
                {
                    // TrimStart strips only leading '#' characters from the suffix, so a suffix of
                    // "#2" yields "SCALE2" for the machine form and "Scale 2" for the human form.
                    string scaleMachineReadable = "SCALE" + scale.CommandSuffix.TrimStart(new char[] { '#' });
                    string scaleHumanReadable = "Scale " + scale.CommandSuffix.TrimStart(new char[] { '#' });

                    // Two calls register the pair in both directions, so lookups work from machine
                    // text to human text and from human text to machine text.
                    srcCommand.ParameterList.SetHumanReadableValue(scaleMachineReadable, scaleHumanReadable);
                    srcCommand.ParameterList.SetMachineReadableValue(scaleHumanReadable, scaleMachineReadable);
                }
            }

            // The count covers every entry in the list, including any that were already there
            // before this loop, not just the scales added here.
            if (srcCommand.ParameterList.Count > 1)
                return true;

            // Reached when at most one entry exists. "SCALE1" / "Scale 1" is registered so that at
            // least that choice is present.
            srcCommand.ParameterList.SetHumanReadableValue("SCALE1", "Scale 1");
            srcCommand.ParameterList.SetMachineReadableValue("Scale 1", "SCALE1");
            return false;
        }

        #region Keyword list
        /// <summary>
        /// List of revolution file keywords.
        /// 
        /// <note>This is used while checking the alias usage</note>
        /// </summary>
        private const string KEYWORDS = @"|and|array|begin|builtin|constant|database|datetime|else|elsif|end|exit|for|function|handler|if|integer|is|loop|mod|not|of|or|program|real|record|return|step|string|then|to|type|var|while|";

        /// <summary>
        /// Regular expression match pattern to validate alias 
        /// </summary>
        private const string ALIAS_PATTERN = @"^[a-zA-z_]\w{0,7}$";
        #endregion

        /// <summary>
        /// Alias check for any command whose name contains "SP.ALIAS". A null, non-string or empty
        /// value fails. Otherwise the value must match ALIAS_PATTERN: one character from its first
        /// class followed by zero to seven word characters, so eight characters at most. It must
        /// also not appear in KEYWORDS. All other commands go to the base validation.
        /// </summary>
        protected override bool Validate(string command, object newValue)
        {
            if (command.IndexOf(SP_ALIAS, StringComparison.Ordinal) != -1)
            {
                string alias = newValue as string;
                if (!string.IsNullOrEmpty(alias))
                {
                    // The keyword test wraps the alias in '|' so that only whole entries match:
                    // "end" is rejected, but "endx" is not. The test is ordinal, so "If" passes
                    // while "if" fails. In .NET, \w also accepts Unicode letters and digits, not
                    // only ASCII ones.
                    if (System.Text.RegularExpressions.Regex.IsMatch(alias, ALIAS_PATTERN, System.Text.RegularExpressions.RegexOptions.Singleline) == true &&
                        KEYWORDS.IndexOf("|" + alias + "|", 0, StringComparison.Ordinal) == -1)
                        return true;

                    return false;
                }
                else
                {
                    return false;
                }
            }

            // Commands other than the alias skip the rules above and use the base class check
            // unchanged.
            return base.Validate(command, newValue);
        }

        /// <summary>
        /// Builds the command text for the current SP.KIND machine value and hands it to
        /// TransmitParameters. Every builder emits SP.KIND first. Several kinds share a builder:
        /// the four gross and net kinds, the four relative kinds, COZ with INMOTON and INRANGE, and
        /// TIMER with CONCUR. A machine value matching no case appends nothing, so an empty string
        /// is passed on.
        /// </summary>
        protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, DownloadErrorHandlerCallback callbackFunc)
        {
            StringBuilder sb = new StringBuilder();
            switch (((SerialCommandList)this[SP_KIND]).MachineValue)
            {
                case "OFF":
                    LoadOffSetpointConfig(sb);
                    break;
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

            // The result of TransmitParameters is the method's result; nothing else in this method
            // can return false.
            if (!TransmitParameters(indicatorComm, callbackFunc, sb.ToString()))
            {
                return false;
            }

            return true;
        }

        #region Load Implementation

        /// <summary>
        /// Runs the base loader on the configuration dictionary and then normalizes several loaded
        /// values. Batch-control kinds have SP.BATCH forced on. An empty alias gets a default. A
        /// trip of "OUTBND" is mapped through the "Outband" entry. Output slot and bit values with
        /// "SLOT" or "BIT" prefixes are translated into list entries.
        /// </summary>
        protected override void LoadImpl(Dictionary<string, string> dicConfig)
        {
            base.LoadImpl(dicConfig);

            // The kind was just set by base.LoadImpl, so this test sees the loaded kind. For those
            // kinds the loaded batch setting is overwritten with the human label of "ON".
            if (IsBatchControlSetpoint(this))
            {
                string batchOn = ((SerialCommandList)this[SP_BATCH]).ParameterList.GetHumanReadable("ON");
                this[SP_BATCH].Value = batchOn;
            }

            // Only acts when the dictionary has an alias key for this suffix. An empty stored
            // alias becomes "SP" plus the suffix with '#' trimmed from both ends, so suffix "#4"
            // gives "SP4". A non-empty alias is kept as stored.
            if (dicConfig.ContainsKey(SP_ALIAS + CommandSuffix))
            {
                this[SP_ALIAS].Value = dicConfig[SP_ALIAS + CommandSuffix].Length > 0 ? dicConfig[SP_ALIAS + CommandSuffix] : "SP" + CommandSuffix.Trim(new char[] { '#' });
            }

            // A stored trip of exactly "OUTBND" is replaced by the human label found by looking up
            // the machine value of "Outband" and converting it back. The trip then holds whatever
            // list entry carries the "Outband" label.
            if (dicConfig.ContainsKey(SP_TRIP + CommandSuffix) && string.CompareOrdinal(dicConfig[SP_TRIP + CommandSuffix], "OUTBND") == 0)
            {
                this[SP_TRIP].Value = ((SerialCommandList)this[SP_TRIP]).ParameterList.GetHumanReadable(((SerialCommandList)this[SP_TRIP]).ParameterList.GetMachineReadable("Outband"));
            }

            // Values such as "SLOT2" lose their first four characters, giving "2", which is looked
            // up as a machine value. The parameter changes only when that lookup returns a label;
            // otherwise the base-loaded value stays. The StartsWith check is culture-sensitive.
            if (dicConfig.ContainsKey(SP_DSLOT + CommandSuffix) && dicConfig[SP_DSLOT + CommandSuffix].StartsWith("SLOT"))
            {
                string slot = dicConfig[SP_DSLOT + CommandSuffix].Remove(0, 4) ?? "";
                string human = ((SerialCommandList)this[SP_DSLOT]).ParameterList.GetHumanReadable(slot);

                if (human != null)
                {
                    this[SP_DSLOT].Value = human;
                }
            }

            // Same translation for the output point: "BIT5" loses its first three characters,
            // giving "5", which is looked up. An unknown value leaves the base-loaded setting in
            // place.
            if (dicConfig.ContainsKey(SP_DIGOUT + CommandSuffix) && dicConfig[SP_DIGOUT + CommandSuffix].StartsWith("BIT"))
            {
                string bit = dicConfig[SP_DIGOUT + CommandSuffix].Remove(0, 3) ?? "";
                string human = ((SerialCommandList)this[SP_DIGOUT]).ParameterList.GetHumanReadable(bit);

                if (human != null)
                {
                    this[SP_DIGOUT].Value = human;
                }
            }
        }

        #endregion

        /// <summary>
        /// Uploads through the base class, then applies the same batch rule as LoadImpl so that
        /// batch-control kinds read back with SP.BATCH on. The base result is returned unchanged,
        /// and the batch rule runs even when that result is false.
        /// </summary>
        protected override bool GetFromIndicatorImpl(IIndicatorComm indicatorComm, bool ignoreUploadErrors)
        {
            bool retVal = base.GetFromIndicatorImpl(indicatorComm, ignoreUploadErrors);

            if (IsBatchControlSetpoint(this))
            {
                string batchOn = ((SerialCommandList)this[SP_BATCH]).ParameterList.GetHumanReadable("ON");
                this[SP_BATCH].Value = batchOn;
            }

            return retVal;
        }

        /// <summary>
        /// Builder for DINCNT. It sends value, batch, access, the output slot and point, the input
        /// slot and mask, sense and prompt. SP.SOURCE and SP.BRANCH are not sent for this kind.
        /// </summary>
        private void LoadDiginCountSetpointConfig(StringBuilder sb)
        {
            sb.Append(this[SP_KIND].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_ALIAS].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_VALUE].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_BATCH].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_ACCESS].GetConfigData() + Environment.NewLine);

            sb.Append(this[SP_DSLOT].GetConfigData() + Environment.NewLine);

            // The output point is sent only when the slot's string form is not "None", compared
            // without regard to case. The same test appears in every builder that sends SP.DIGOUT.
            if (string.Compare(this[SP_DSLOT].ToString(), "None", StringComparison.OrdinalIgnoreCase) != 0)
            {
                sb.Append(this[SP_DIGOUT].GetConfigData() + Environment.NewLine);
            }

            sb.Append(this[SP_DISLOT].GetConfigData() + Environment.NewLine);

            sb.Append(this[SP_MASK].GetConfigData() + Environment.NewLine);

            sb.Append(this[SP_SENSE].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_PROMPT].GetConfigData() + Environment.NewLine);
        }

        /// <summary>
        /// Builder for PLSRAT. SP.BATCH itself is not sent here, but its machine value still
        /// decides whether SP.BRANCH goes out. The trip is always sent, and the band value follows
        /// only for trips other than LOWER and HIGHER.
        /// </summary>
        private void LoadPulseRateSetpointConfig(StringBuilder sb)
        {
            sb.Append(this[SP_KIND].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_ALIAS].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_VALUE].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_SOURCE].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_ACCESS].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_PSHPRINT].GetConfigData() + Environment.NewLine);
            // Ordinal match on "ON", so only that exact machine value adds the branch line.
            // IsBatchSetpoint, by contrast, ignores case.
            if (string.CompareOrdinal(((SerialCommandList)this[SP_BATCH]).MachineValue, "ON") == 0)
            {
                sb.Append(this[SP_BRANCH].GetConfigData() + Environment.NewLine);
            }

            sb.Append(this[SP_DSLOT].GetConfigData() + Environment.NewLine);

            if (string.Compare(this[SP_DSLOT].ToString(), "None", StringComparison.OrdinalIgnoreCase) != 0)
            {
                sb.Append(this[SP_DIGOUT].GetConfigData() + Environment.NewLine);
            }

            sb.Append(this[SP_SENSE].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_TRIP].GetConfigData() + Environment.NewLine);

            string tempTrip = ((SerialCommandList)this[SP_TRIP]).MachineValue;

            // Trip comparisons ignore case. With a trip of "LOWER" or "HIGHER" no band value is
            // sent; any other trip, such as "OUTBND", adds SP.BANDVAL.
            if (string.Compare(tempTrip, "LOWER", StringComparison.OrdinalIgnoreCase) != 0 &&
                string.Compare(tempTrip, "HIGHER", StringComparison.OrdinalIgnoreCase) != 0)
            {
                sb.Append(this[SP_BANDVAL].GetConfigData() + Environment.NewLine);
            }

            sb.Append(this[SP_PROMPT].GetConfigData() + Environment.NewLine);
        }

        /// <summary>
        /// Builder for PLSCNT. It sends batch before value, adds SP.COAST after the source, and
        /// sends SP.BRANCH only when batch is "ON". No trip or band lines are sent for this kind.
        /// </summary>
        private void LoadPulseCountSetpointConfig(StringBuilder sb)
        {
            sb.Append(this[SP_KIND].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_ALIAS].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_BATCH].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_VALUE].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_SOURCE].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_COAST].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_ACCESS].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_PSHPRINT].GetConfigData() + Environment.NewLine);
            if (string.CompareOrdinal(((SerialCommandList)this[SP_BATCH]).MachineValue, "ON") == 0)
            {
                sb.Append(this[SP_BRANCH].GetConfigData() + Environment.NewLine);
            }

            sb.Append(this[SP_DSLOT].GetConfigData() + Environment.NewLine);

            if (string.Compare(this[SP_DSLOT].ToString(), "None", StringComparison.OrdinalIgnoreCase) != 0)
            {
                sb.Append(this[SP_DIGOUT].GetConfigData() + Environment.NewLine);
            }

            sb.Append(this[SP_SENSE].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_PROMPT].GetConfigData() + Environment.NewLine);
        }

        /// <summary>
        /// Builder for CHKWEI. In place of SP.VALUE it sends the under and over values. When a slot
        /// is chosen, it sends three outputs in the order under, over, accept instead of SP.DIGOUT.
        /// SP.SENSE is not sent for this kind.
        /// </summary>
        private void LoadCheckweighSetpointConfig(StringBuilder sb)
        {
            sb.Append(this[SP_KIND].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_ALIAS].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_SOURCE].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_VUNDER].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_VOVER].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_ACCESS].GetConfigData() + Environment.NewLine);

            sb.Append(this[SP_DSLOT].GetConfigData() + Environment.NewLine);

            // Compared with "NONE", but case is ignored, so this has the same effect as the "None"
            // test in the other builders.
            if (string.Compare(this[SP_DSLOT].ToString(), "NONE", StringComparison.OrdinalIgnoreCase) != 0)
            {
                sb.Append(this[SP_DUNDER].GetConfigData() + Environment.NewLine);
                sb.Append(this[SP_DOVER].GetConfigData() + Environment.NewLine);
                sb.Append(this[SP_DACCEPT].GetConfigData() + Environment.NewLine);
            }

            sb.Append(this[SP_PROMPT].GetConfigData() + Environment.NewLine);
        }

        /// <summary>
        /// Builder shared by TIMER and CONCUR. It sends value, start and end, then access, the
        /// output lines and sense. It is one of the few builders that sends no SP.PROMPT.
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

            if (string.Compare(this[SP_DSLOT].ToString(), "None", StringComparison.OrdinalIgnoreCase) != 0)
            {
                sb.Append(this[SP_DIGOUT].GetConfigData() + Environment.NewLine);
            }

            sb.Append(this[SP_SENSE].GetConfigData() + Environment.NewLine);
        }

        /// <summary>
        /// Builder for BATCHPR. It sends only kind, alias, access, the output lines and sense, with
        /// no value, source or prompt.
        /// </summary>
        private void LoadBatchInProcessSetpointConfig(StringBuilder sb)
        {
            sb.Append(this[SP_KIND].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_ALIAS].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_ACCESS].GetConfigData() + Environment.NewLine);

            sb.Append(this[SP_DSLOT].GetConfigData() + Environment.NewLine);

            if (string.Compare(this[SP_DSLOT].ToString(), "None", StringComparison.OrdinalIgnoreCase) != 0)
            {
                sb.Append(this[SP_DIGOUT].GetConfigData() + Environment.NewLine);
            }

            sb.Append(this[SP_SENSE].GetConfigData() + Environment.NewLine);
        }

        /// <summary>
        /// Builder shared by COZ, INMOTON and INRANGE. It differs from the BATCHPR list only by
        /// sending SP.SOURCE after the alias.
        /// </summary>
        private void LoadCozSetpointConfig(StringBuilder sb)
        {
            sb.Append(this[SP_KIND].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_ALIAS].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_SOURCE].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_ACCESS].GetConfigData() + Environment.NewLine);

            sb.Append(this[SP_DSLOT].GetConfigData() + Environment.NewLine);

            if (string.Compare(this[SP_DSLOT].ToString(), "None", StringComparison.OrdinalIgnoreCase) != 0)
            {
                sb.Append(this[SP_DIGOUT].GetConfigData() + Environment.NewLine);
            }

            sb.Append(this[SP_SENSE].GetConfigData() + Environment.NewLine);
        }

        /// <summary>
        /// Builder for ALWAYS. Only kind and alias are sent.
        /// </summary>
        private void LoadAlwaysSetpointConfig(StringBuilder sb)
        {
            sb.Append(this[SP_KIND].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_ALIAS].GetConfigData() + Environment.NewLine);
        }

        /// <summary>
        /// Builder for NEVER. It sends kind and alias, and sends SP.BRANCH without checking the
        /// batch setting.
        /// </summary>
        private void LoadNeverSetpointConfig(StringBuilder sb)
        {
            sb.Append(this[SP_KIND].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_ALIAS].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_BRANCH].GetConfigData() + Environment.NewLine);
        }

        /// <summary>
        /// Builder for DELTA. It sends value and source, then the clear and push action flags in a
        /// fixed order (clear accumulator, clear tare, push accumulator, push print, push tare),
        /// then access, the output lines, sense and prompt.
        /// </summary>
        private void LoadDeltaSetpointConfig(StringBuilder sb)
        {
            sb.Append(this[SP_KIND].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_ALIAS].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_VALUE].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_SOURCE].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_CLRACCM].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_CLRTARE].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_PSHACCM].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_PSHPRINT].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_PSHTARE].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_ACCESS].GetConfigData() + Environment.NewLine);

            sb.Append(this[SP_DSLOT].GetConfigData() + Environment.NewLine);

            if (string.Compare(this[SP_DSLOT].ToString(), "None", StringComparison.OrdinalIgnoreCase) != 0)
            {
                sb.Append(this[SP_DIGOUT].GetConfigData() + Environment.NewLine);
            }

            sb.Append(this[SP_SENSE].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_PROMPT].GetConfigData() + Environment.NewLine);
        }

        /// <summary>
        /// Builder for AUTOJOG. It sends the same lines as the DELTA builder except SP.SOURCE.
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

            if (string.Compare(this[SP_DSLOT].ToString(), "None", StringComparison.OrdinalIgnoreCase) != 0)
            {
                sb.Append(this[SP_DIGOUT].GetConfigData() + Environment.NewLine);
            }

            sb.Append(this[SP_SENSE].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_PROMPT].GetConfigData() + Environment.NewLine);
        }

        /// <summary>
        /// Builder for PAUSE. It sends kind, alias, access, the output lines, sense and prompt.
        /// </summary>
        private void LoadPauseSetpointConfig(StringBuilder sb)
        {
            sb.Append(this[SP_KIND].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_ALIAS].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_ACCESS].GetConfigData() + Environment.NewLine);

            sb.Append(this[SP_DSLOT].GetConfigData() + Environment.NewLine);

            if (string.Compare(this[SP_DSLOT].ToString(), "None", StringComparison.OrdinalIgnoreCase) != 0)
            {
                sb.Append(this[SP_DIGOUT].GetConfigData() + Environment.NewLine);
            }

            sb.Append(this[SP_SENSE].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_PROMPT].GetConfigData() + Environment.NewLine);
        }

        /// <summary>
        /// Builder for COUNTER. SP.BRANCH is sent without checking the batch setting, between value
        /// and access.
        /// </summary>
        private void LoadCounterSetpointConfig(StringBuilder sb)
        {
            sb.Append(this[SP_KIND].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_ALIAS].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_VALUE].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_BRANCH].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_ACCESS].GetConfigData() + Environment.NewLine);

            sb.Append(this[SP_DSLOT].GetConfigData() + Environment.NewLine);

            if (string.Compare(this[SP_DSLOT].ToString(), "None", StringComparison.OrdinalIgnoreCase) != 0)
            {
                sb.Append(this[SP_DIGOUT].GetConfigData() + Environment.NewLine);
            }

            sb.Append(this[SP_SENSE].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_PROMPT].GetConfigData() + Environment.NewLine);
        }

        /// <summary>
        /// Builder for DELAY. It sends the same sequence of lines as the DELTA builder.
        /// </summary>
        private void LoadDelaySetpointConfig(StringBuilder sb)
        {
            sb.Append(this[SP_KIND].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_ALIAS].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_VALUE].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_SOURCE].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_CLRACCM].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_CLRTARE].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_PSHACCM].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_PSHPRINT].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_PSHTARE].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_ACCESS].GetConfigData() + Environment.NewLine);

            sb.Append(this[SP_DSLOT].GetConfigData() + Environment.NewLine);

            if (string.Compare(this[SP_DSLOT].ToString(), "None", StringComparison.OrdinalIgnoreCase) != 0)
            {
                sb.Append(this[SP_DIGOUT].GetConfigData() + Environment.NewLine);
            }

            sb.Append(this[SP_SENSE].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_PROMPT].GetConfigData() + Environment.NewLine);
        }

        /// <summary>
        /// Builder for WAITSS. It sends the DELTA sequence without SP.VALUE.
        /// </summary>
        private void LoadWaitSsSetpointConfig(StringBuilder sb)
        {
            sb.Append(this[SP_KIND].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_ALIAS].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_SOURCE].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_CLRACCM].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_CLRTARE].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_PSHACCM].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_PSHPRINT].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_PSHTARE].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_ACCESS].GetConfigData() + Environment.NewLine);

            sb.Append(this[SP_DSLOT].GetConfigData() + Environment.NewLine);

            if (string.Compare(this[SP_DSLOT].ToString(), "None", StringComparison.OrdinalIgnoreCase) != 0)
            {
                sb.Append(this[SP_DIGOUT].GetConfigData() + Environment.NewLine);
            }

            sb.Append(this[SP_SENSE].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_PROMPT].GetConfigData() + Environment.NewLine);
        }

        /// <summary>
        /// Builder for TOD. It sends source and batch before the action flags, and puts duration
        /// and time after the output lines, just ahead of sense and prompt.
        /// </summary>
        private void LoadTimeOfDaySetpointConfig(StringBuilder sb)
        {
            sb.Append(this[SP_KIND].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_ALIAS].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_SOURCE].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_BATCH].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_CLRACCM].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_CLRTARE].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_PSHACCM].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_PSHPRINT].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_PSHTARE].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_ACCESS].GetConfigData() + Environment.NewLine);

            sb.Append(this[SP_DSLOT].GetConfigData() + Environment.NewLine);

            if (string.Compare(this[SP_DSLOT].ToString(), "None", StringComparison.OrdinalIgnoreCase) != 0)
            {
                sb.Append(this[SP_DIGOUT].GetConfigData() + Environment.NewLine);
            }

            sb.Append(this[SP_DURATION].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_TIME].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_SENSE].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_PROMPT].GetConfigData() + Environment.NewLine);
        }

        /// <summary>
        /// Builder for AVG. With a trip of LOWER or HIGHER it sends hysteresis, plus tolerance band
        /// and count when batch is "ON"; with any other trip it sends only the band value. For
        /// example, trip "higher" with batch "ON" gives HYSTER, TOLBAND, TOLCNT and later BRANCH.
        /// SP.NSAMPLE comes after the output lines.
        /// </summary>
        private void LoadAverageSetpointConfig(StringBuilder sb)
        {
            sb.Append(this[SP_KIND].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_ALIAS].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_VALUE].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_SOURCE].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_BATCH].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_TRIP].GetConfigData() + Environment.NewLine);

            string tempTrip = ((SerialCommandList)this[SP_TRIP]).MachineValue;

            // Same trip test as the other builders, with case ignored. Here it selects the
            // hysteresis branch, whereas the PLSRAT and ROC builders only add the band value on
            // the opposite case.
            if (string.Compare(tempTrip, "LOWER", StringComparison.OrdinalIgnoreCase) == 0 ||
                string.Compare(tempTrip, "HIGHER", StringComparison.OrdinalIgnoreCase) == 0)
            {
                sb.Append(this[SP_HYSTER].GetConfigData() + Environment.NewLine);

                if (string.CompareOrdinal(((SerialCommandList)this[SP_BATCH]).MachineValue, "ON") == 0)
                {
                    sb.Append(this[SP_TOLBAND].GetConfigData() + Environment.NewLine);
                    sb.Append(this[SP_TOLCNT].GetConfigData() + Environment.NewLine);
                }
            }
            else
            {
                sb.Append(this[SP_BANDVAL].GetConfigData() + Environment.NewLine);
            }

            // The branch line depends only on batch being "ON" and is sent whichever trip branch
            // was taken above.
            if (string.CompareOrdinal(((SerialCommandList)this[SP_BATCH]).MachineValue, "ON") == 0)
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

            if (string.Compare(this[SP_DSLOT].ToString(), "None", StringComparison.OrdinalIgnoreCase) != 0)
            {
                sb.Append(this[SP_DIGOUT].GetConfigData() + Environment.NewLine);
            }

            sb.Append(this[SP_NSAMPLE].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_SENSE].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_PROMPT].GetConfigData() + Environment.NewLine);
        }

        /// <summary>
        /// Builder for DIGIN. It sends batch, then SP.BRANCH when batch is exactly "ON", then the
        /// action flags, alarm, access, output lines, input slot and mask, sense and prompt. No
        /// value or source is sent.
        /// </summary>
        private void LoadDiginSetpointConfig(StringBuilder sb)
        {
            sb.Append(this[SP_KIND].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_ALIAS].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_BATCH].GetConfigData() + Environment.NewLine);
            if (string.CompareOrdinal(((SerialCommandList)this[SP_BATCH]).MachineValue, "ON") == 0)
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

            if (string.Compare(this[SP_DSLOT].ToString(), "None", StringComparison.OrdinalIgnoreCase) != 0)
            {
                sb.Append(this[SP_DIGOUT].GetConfigData() + Environment.NewLine);
            }

            sb.Append(this[SP_DISLOT].GetConfigData() + Environment.NewLine);

            sb.Append(this[SP_MASK].GetConfigData() + Environment.NewLine);

            sb.Append(this[SP_SENSE].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_PROMPT].GetConfigData() + Environment.NewLine);
        }

        /// <summary>
        /// Builder shared by the four relative kinds. SP.ENABLE follows the kind. With a LOWER or
        /// HIGHER trip it sends hysteresis and preact; a preact other than OFF adds the preact
        /// value, and LEARN or FLOW also add the adjust, count and stability lines. For example,
        /// trip HIGHER, preact LEARN and batch ON send HYSTER, PREACT, PREVAL, PREADJ, PCOUNT,
        /// PRESTAB, TOLBAND, TOLCNT and later BRANCH.
        /// </summary>
        private void LoadRelativeSetpointConfig(StringBuilder sb)
        {
            sb.Append(this[SP_KIND].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_ENABLE].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_ALIAS].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_VALUE].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_SOURCE].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_BATCH].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_TRIP].GetConfigData() + Environment.NewLine);

            string tempTrip = ((SerialCommandList)this[SP_TRIP]).MachineValue;

            if (string.Compare(tempTrip, "LOWER", StringComparison.OrdinalIgnoreCase) == 0 ||
                string.Compare(tempTrip, "HIGHER", StringComparison.OrdinalIgnoreCase) == 0)
            {
                sb.Append(this[SP_HYSTER].GetConfigData() + Environment.NewLine);
                sb.Append(this[SP_PREACT].GetConfigData() + Environment.NewLine);

                string tempPreAct = ((SerialCommandList)this[SP_PREACT]).MachineValue;

                // The preact mode is read after SP.PREACT has been appended. The OFF, LEARN and
                // FLOW tests ignore case, so "learn" also adds the three learning lines.
                if (string.Compare(tempPreAct, "OFF", StringComparison.OrdinalIgnoreCase) != 0)
                {
                    sb.Append(this[SP_PREVAL].GetConfigData() + Environment.NewLine);

                    if (string.Compare(tempPreAct, "LEARN", StringComparison.OrdinalIgnoreCase) == 0 ||
                        string.Compare(tempPreAct, "FLOW", StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        sb.Append(this[SP_PREADJ].GetConfigData() + Environment.NewLine);
                        sb.Append(this[SP_PCOUNT].GetConfigData() + Environment.NewLine);
                        sb.Append(this[SP_PRESTAB].GetConfigData() + Environment.NewLine);
                    }
                }

                // Tolerance lines are sent only inside the LOWER or HIGHER branch, so a band-type
                // trip never sends them even with batch on.
                if (string.CompareOrdinal(((SerialCommandList)this[SP_BATCH]).MachineValue, "ON") == 0)
                {
                    sb.Append(this[SP_TOLBAND].GetConfigData() + Environment.NewLine);
                    sb.Append(this[SP_TOLCNT].GetConfigData() + Environment.NewLine);
                }
            }
            else
            {
                sb.Append(this[SP_BANDVAL].GetConfigData() + Environment.NewLine);
            }

            if (string.CompareOrdinal(((SerialCommandList)this[SP_BATCH]).MachineValue, "ON") == 0)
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

            if (string.Compare(this[SP_DSLOT].ToString(), "None", StringComparison.OrdinalIgnoreCase) != 0)
            {
                sb.Append(this[SP_DIGOUT].GetConfigData() + Environment.NewLine);
            }

            sb.Append(this[SP_SENSE].GetConfigData() + Environment.NewLine);
            // SP.RELNUM is sent only by this relative builder, after sense and before prompt.
            sb.Append(this[SP_RELNUM].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_PROMPT].GetConfigData() + Environment.NewLine);
        }

        /// <summary>
        /// Builder for ROC. It always sends the trip. The band value follows only for trips other
        /// than LOWER and HIGHER, and no hysteresis, preact or tolerance lines are sent. Branch,
        /// action flags, alarm, access, output lines, sense and prompt follow.
        /// </summary>
        private void LoadRocSetpointConfig(StringBuilder sb)
        {
            sb.Append(this[SP_KIND].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_ALIAS].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_VALUE].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_SOURCE].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_BATCH].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_TRIP].GetConfigData() + Environment.NewLine);

            string tempTrip = ((SerialCommandList)this[SP_TRIP]).MachineValue;

            if (string.Compare(tempTrip, "LOWER", StringComparison.OrdinalIgnoreCase) != 0 &&
                string.Compare(tempTrip, "HIGHER", StringComparison.OrdinalIgnoreCase) != 0)
            {
                sb.Append(this[SP_BANDVAL].GetConfigData() + Environment.NewLine);
            }

            if (string.CompareOrdinal(((SerialCommandList)this[SP_BATCH]).MachineValue, "ON") == 0)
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

            if (string.Compare(this[SP_DSLOT].ToString(), "None", StringComparison.OrdinalIgnoreCase) != 0)
            {
                sb.Append(this[SP_DIGOUT].GetConfigData() + Environment.NewLine);
            }

            sb.Append(this[SP_SENSE].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_PROMPT].GetConfigData() + Environment.NewLine);
        }

        /// <summary>
        /// Builder for ACCUM. It sends SP.ENABLE like the gross and relative kinds. A LOWER or
        /// HIGHER trip sends no hysteresis or preact, only the tolerance pair when batch is "ON";
        /// any other trip sends the band value.
        /// </summary>
        private void LoadAccumSetpointConfig(StringBuilder sb)
        {
            sb.Append(this[SP_KIND].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_ENABLE].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_ALIAS].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_VALUE].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_SOURCE].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_BATCH].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_TRIP].GetConfigData() + Environment.NewLine);

            string tempTrip = ((SerialCommandList)this[SP_TRIP]).MachineValue;

            if (string.Compare(tempTrip, "LOWER", StringComparison.OrdinalIgnoreCase) == 0
                || string.Compare(tempTrip, "HIGHER", StringComparison.OrdinalIgnoreCase) == 0)
            {
                if (string.CompareOrdinal(((SerialCommandList)this[SP_BATCH]).MachineValue, "ON") == 0)
                {
                    sb.Append(this[SP_TOLBAND].GetConfigData() + Environment.NewLine);
                    sb.Append(this[SP_TOLCNT].GetConfigData() + Environment.NewLine);
                }
            }
            else
            {
                sb.Append(this[SP_BANDVAL].GetConfigData() + Environment.NewLine);
            }

            if (string.CompareOrdinal(((SerialCommandList)this[SP_BATCH]).MachineValue, "ON") == 0)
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

            if (string.Compare(this[SP_DSLOT].ToString(), "None", StringComparison.OrdinalIgnoreCase) != 0)
            {
                sb.Append(this[SP_DIGOUT].GetConfigData() + Environment.NewLine);
            }

            sb.Append(this[SP_SENSE].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_PROMPT].GetConfigData() + Environment.NewLine);
        }

        /// <summary>
        /// Builder shared by GROSS, NET, -GROSS and -NET. It applies the same trip, preact and
        /// batch rules as the relative builder, in the same order, but sends no SP.RELNUM.
        /// </summary>
        private void LoadGrossSetpointConfig(StringBuilder sb)
        {
            sb.Append(this[SP_KIND].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_ENABLE].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_ALIAS].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_VALUE].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_SOURCE].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_BATCH].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_TRIP].GetConfigData() + Environment.NewLine);

            string tempTrip = ((SerialCommandList)this[SP_TRIP]).MachineValue;

            if (string.Compare(tempTrip, "LOWER", StringComparison.OrdinalIgnoreCase) == 0 ||
                string.Compare(tempTrip, "HIGHER", StringComparison.OrdinalIgnoreCase) == 0)
            {
                sb.Append(this[SP_HYSTER].GetConfigData() + Environment.NewLine);
                sb.Append(this[SP_PREACT].GetConfigData() + Environment.NewLine);

                string tempPreAct = ((SerialCommandList)this[SP_PREACT]).MachineValue;

                if (string.Compare(tempPreAct, "OFF", StringComparison.OrdinalIgnoreCase) != 0)
                {
                    sb.Append(this[SP_PREVAL].GetConfigData() + Environment.NewLine);

                    if (string.Compare(tempPreAct, "LEARN", StringComparison.OrdinalIgnoreCase) == 0 ||
                        string.Compare(tempPreAct, "FLOW", StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        sb.Append(this[SP_PREADJ].GetConfigData() + Environment.NewLine);
                        sb.Append(this[SP_PCOUNT].GetConfigData() + Environment.NewLine);
                        sb.Append(this[SP_PRESTAB].GetConfigData() + Environment.NewLine);
                    }
                }

                if (string.CompareOrdinal(((SerialCommandList)this[SP_BATCH]).MachineValue, "ON") == 0)
                {
                    sb.Append(this[SP_TOLBAND].GetConfigData() + Environment.NewLine);
                    sb.Append(this[SP_TOLCNT].GetConfigData() + Environment.NewLine);
                }
            }
            else
            {
                sb.Append(this[SP_BANDVAL].GetConfigData() + Environment.NewLine);
            }

            if (string.CompareOrdinal(((SerialCommandList)this[SP_BATCH]).MachineValue, "ON") == 0)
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

            if (string.Compare(this[SP_DSLOT].ToString(), "None", StringComparison.OrdinalIgnoreCase) != 0)
            {
                sb.Append(this[SP_DIGOUT].GetConfigData() + Environment.NewLine);
            }

            sb.Append(this[SP_SENSE].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_PROMPT].GetConfigData() + Environment.NewLine);
        }

        /// <summary>
        /// Builder for OFF. Only the kind line is sent, so the other parameters keep whatever they
        /// held locally without being transmitted.
        /// </summary>
        private void LoadOffSetpointConfig(StringBuilder sb)
        {
            sb.Append(this[SP_KIND].GetConfigData() + Environment.NewLine);
        }

        /// <summary>
        /// Returns true if Control Setpoints allowed the selected Kind
        /// </summary>
        /// <param name="setpoint">Valid Setpoint obj indicator</param>
        /// <returns></returns>
        public static bool IsActionAllowed(Setpoint setpoint)
        {
            // True for eight kinds: GROSS, NET, +REL, -REL, %REL, DELAY, WAITSS and PAUSE. -GROSS,
            // -NET and RESREL are not in this set, although the gross and relative builders handle
            // them.
            switch (((SerialCommandList)setpoint[SP_KIND]).MachineValue)
            {
                case STR_GROSS:
                case STR_NET:
                case STR_POSREL:
                case STR_NEGREL:
                case STR_PERCENTREL:
                case STR_DELAY:
                case STR_WAITSS:
                case STR_PAUSE:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true if Sense Setpoints allowed the selected Kind
        /// </summary>
        /// <param name="setpoint">Valid Setpoint obj indicator</param>
        /// <returns></returns>
        public static bool IsAlarmAllowed(Setpoint setpoint)
        {
            // Same set as IsActionAllowed except PAUSE, giving seven kinds.
            switch (((SerialCommandList)setpoint[SP_KIND]).MachineValue)
            {
                case STR_GROSS:
                case STR_NET:
                case STR_POSREL:
                case STR_NEGREL:
                case STR_PERCENTREL:
                case STR_DELAY:
                case STR_WAITSS:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true if the selected Setpoints in batching mode
        /// </summary>
        /// <param name="setpoint">Valid Setpoint obj indicator</param>
        /// <returns></returns>
        public static bool IsBatchSetpoint(Setpoint setpoint)
        {
            // Case-insensitive, so a machine value of "on" counts as batching here, while the
            // builders' ordinal "ON" checks would not send the branch or tolerance lines for it.
            return (string.Compare(((SerialCommandList)setpoint[SP_BATCH]).MachineValue, "ON", StringComparison.OrdinalIgnoreCase) == 0);
        }

        /// <summary>
        /// Returns true if Weigh Setpoints allowed the selected Kind
        /// </summary>
        /// <param name="setpoint">Valid Setpoint obj indicator</param>
        /// <returns></returns>
        public static bool IsWeightSetpoint(Setpoint setpoint)
        {
            // True for the ten weight kinds: the four gross and net kinds, +REL, -REL, %REL, AVG,
            // DELTA and CHKWEI. RESREL is not included, and the list must stay equal to the one in
            // IsWeightKind for ChangeSetpointKind to behave consistently.
            switch (((SerialCommandList)setpoint[SP_KIND]).MachineValue)
            {
                case STR_GROSS:
                case STR_NET:
                case STR_NEGGROSS:
                case STR_NEGNET:
                case STR_POSREL:
                case STR_NEGREL:
                case STR_PERCENTREL:
                case STR_AVG:
                case STR_DELTA:
                case STR_CHKWEI:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Provides information if the selected setpoint kind allows the Weight Support
        /// </summary>
        /// <returns></returns>
        public bool IsWeightKind(string kind)
        {
            // Accepts a kind in machine or human form. If the text is not a known machine value of
            // the SP.KIND list, it is converted from human to machine form first. The result is
            // then tested against the same ten kinds as IsWeightSetpoint.
            string machineValue = kind;

            // Any exception from the lookup or conversion, for example a null or unknown kind,
            // makes the method return false instead of propagating.
            try
            {
                //This assumed that the kind is already in machine readable format
                if (!((SerialCommandList)this[SP_KIND]).ParameterList.IsMachineReadablePresent(machineValue))
                {
                    //if the kind is in human readable then convert it to machine readable
                    machineValue = ((SerialCommandList)this[SP_KIND]).ParameterList.GetMachineReadable(kind);
                }

                // A kind found in neither form ends here with a null or unmatched value and falls
                // through to false.
                switch (machineValue)
                {
                    case STR_GROSS:
                    case STR_NET:
                    case STR_NEGGROSS:
                    case STR_NEGNET:
                    case STR_POSREL:
                    case STR_NEGREL:
                    case STR_PERCENTREL:
                    case STR_AVG:
                    case STR_DELTA:
                    case STR_CHKWEI:
                        return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
            return false;
        }

        /// <summary>
        /// Returns true if Overlapped Setpoints allowed the selected Kind
        /// </summary>
        /// <param name="setpoint">Valid Setpoint obj indicator</param>
        /// <returns></returns>
        public static bool IsOverlappedSetpoint(Setpoint setpoint)
        {
            // True only for CONCUR and TIMER, the two kinds that share one builder.
            switch (((SerialCommandList)setpoint[SP_KIND]).MachineValue)
            {
                case STR_CONCUR:
                case STR_TIMER:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true if Control Setpoint allowed the selected Kind
        /// </summary>
        /// <param name="setpoint">Valid Setpoint obj indicator</param>
        /// <returns></returns>
        public static bool IsConditionalSetpoint(Setpoint setpoint)
        {
            // Thirteen kinds count as conditional. WAITSS and PAUSE are also in the action set,
            // and ALWAYS, NEVER, WAITSS and PAUSE are also batch-control kinds.
            switch (((SerialCommandList)setpoint[SP_KIND]).MachineValue)
            {
                case STR_TOD:
                case STR_DIGIN:
                case STR_COZ:
                case STR_BATCHPR:
                case STR_WAITSS:
                case STR_INMOTON:
                case STR_INRANGE:
                case STR_ALWAYS:
                case STR_NEVER:
                case STR_PAUSE:
                case STR_PLSCNT:
                case STR_PLSRAT:
                case STR_DINCNT:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true if Control Setpoint allowed the selected Kind
        /// </summary>
        /// <param name="setpoint">Valid Setpoint obj indicator</param>
        /// <returns></returns>
        public static bool IsBatchControlSetpoint(Setpoint setpoint)
        {
            // Nine kinds, all of which have SP.BATCH forced to "ON" by LoadImpl,
            // GetFromIndicatorImpl and ChangeSetpointKind. AVG and DELTA are also weight kinds.
            switch (((SerialCommandList)setpoint[SP_KIND]).MachineValue)
            {
                case STR_COUNTER:
                case STR_PAUSE:
                case STR_AUTOJOG:
                case STR_DELTA:
                case STR_ALWAYS:
                case STR_NEVER:
                case STR_AVG:
                case STR_WAITSS:
                case STR_DELAY:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true if the selected Kind is a relative setpoint
        /// </summary>
        /// <param name="setpoint">Valid Setpoint obj indicator</param>
        /// <returns></returns>
        public static bool IsRelativeSetpoint(Setpoint setpoint)
        {
            // True for the four relative kinds, RESREL included. These are the same four values
            // that SendToIndicatorImpl routes to the relative builder.
            switch (((SerialCommandList)setpoint[SP_KIND]).MachineValue)
            {
                case STR_PERCENTREL:
                case STR_POSREL:
                case STR_NEGREL:
                case STR_RESREL:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Provides information if the selected setpoint kind is a relative kind
        /// </summary>
        /// <returns></returns>
        public bool IsRelativeKind(string kind)
        {
            // Same two-form lookup as IsWeightKind, tested against the four relative kinds. Any
            // exception during the lookup gives false.
            string machineValue = kind;

            try
            {
                //This assumed that the kind is already in machine readable format
                if (!((SerialCommandList)this[SP_KIND]).ParameterList.IsMachineReadablePresent(machineValue))
                {
                    //if the kind is in human readable then convert it to machine readable
                    machineValue = ((SerialCommandList)this[SP_KIND]).ParameterList.GetMachineReadable(kind);
                }

                switch (machineValue)
                {
                    case STR_PERCENTREL:
                    case STR_POSREL:
                    case STR_NEGREL:
                    case STR_RESREL:
                        return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
            return false;
        }

        /// <summary>
        /// Change the kind of the setpoint
        /// </summary>
        /// <param name="newMachineKind">NewKind</param>
        public void ChangeSetpointKind(string newMachineKind)
        {
            // Does nothing when the kind's string form already equals the new machine value, with
            // case ignored. The weight test on the current kind must run before SP.KIND is
            // overwritten, because IsWeightSetpoint reads the stored kind.
            if (!string.Equals(this[SP_KIND].ToString(), newMachineKind, StringComparison.OrdinalIgnoreCase))
            {
                // Every parameter is reset to its default unless both the old and the new kind are
                // weight kinds. GROSS to NET keeps all settings, while GROSS to DELAY resets
                // everything before the kind is set.
                if (!IsWeightSetpoint(this) || !IsWeightKind(newMachineKind))
                {
                    foreach (SerialCommandBase item in this.Parameters.Values)
                    {
                        item.ReloadDefault();
                    }
                }

                // The kind is stored by its human label looked up from the machine value, in the
                // same form the other list parameters are assigned.
                string humanReadable = ((SerialCommandList)this[SP_KIND]).ParameterList.GetHumanReadable(newMachineKind);
                this[SP_KIND].Value = humanReadable;

                // Exact, case-sensitive match. PLSCNT and PLSRAT get their source set to the entry
                // whose machine value is "PULSE2".
                if (newMachineKind == STR_PLSCNT || newMachineKind == STR_PLSRAT)
                {
                    this[SP_SOURCE].Value = ((SerialCommandList)this[SP_SOURCE]).ParameterList.GetHumanReadable("PULSE2");
                }

                // Runs after the new kind is stored, so the test sees the new kind. DELAY, for
                // example, ends with SP.BATCH on even after the reset to defaults above.
                if (IsBatchControlSetpoint(this))
                {
                    string batchOn = ((SerialCommandList)this[SP_BATCH]).ParameterList.GetHumanReadable("ON");
                    this[SP_BATCH].Value = batchOn;
                }
            }
        }        
    }
}
