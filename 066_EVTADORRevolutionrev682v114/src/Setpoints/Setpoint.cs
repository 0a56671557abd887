/*
 * Models one indicator setpoint as a set of parameters loaded from the SETPOINT dataset of an XML
 * configuration, keyed by the public SP_* names, and turns them into the command text sent to the
 * indicator. The machine value of SP.KIND drives almost everything. SendToIndicatorImpl switches
 * on it to pick a builder that appends each relevant parameter's GetConfigData line in a fixed
 * order, and the static Is* predicates classify a setpoint by it. After a dictionary load or an
 * upload from the indicator, BATCH is forced to ON for batch-control kinds, and LoadImpl also maps
 * several raw values back to list entries. ChangeSetpointKind reloads defaults unless the change
 * stays within the weight kinds.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev682.v114.Base;

namespace EVTADOR.Revolution.rev682.v114.Setpoints
{
    /// <summary>
    /// Parameters are read through this[...] or Parameters[...] with an SP_* key and cast to
    /// SerialCommandList wherever list semantics are needed. If a parameter held another command
    /// type, that cast would throw InvalidCastException.
    /// </summary>
    [Serializable]
    public sealed class Setpoint : IndicatorChildBase, IChildPrint, ICloneable
    {
        #region Private Constants

        /// <summary>
        /// These are machine values of the SP.KIND list as compared in the switch statements and ==
        /// tests below. Both forms of comparison are ordinal and case-sensitive, so a kind stored
        /// as lower-case gross matches none of them and falls to the default branch.
        /// </summary>
        private const string STR_GROSS = "GROSS";
        private const string STR_NET = "NET";
        private const string STR_NEGGROSS = "-GROSS";
        private const string STR_NEGNET = "-NET";
        private const string STR_CONCUR = "CONCUR";
        private const string STR_TIMER = "TIMER";
        private const string STR_COZ = "COZ";
        private const string STR_INMOTON = "INMOTON";
        private const string STR_INRANGE = "INRANGE";
        private const string STR_BATCHPR = "BATCHPR";
        private const string STR_TOD = "TOD";
        private const string STR_COUNTER = "COUNTER";
        private const string STR_PAUSE = "PAUSE";
        private const string STR_AUTOJOG = "AUTOJOG";
        private const string STR_ALWAYS = "ALWAYS";
        private const string STR_NEVER = "NEVER";
        private const string STR_WAITSS = "WAITSS";
        private const string STR_DELAY = "DELAY";
        private const string STR_PERCENTREL = "PCTREL";
        private const string STR_POSREL = "POSREL";
        private const string STR_NEGREL = "NEGREL";
        private const string STR_ACCUM = "ACCUM";
        private const string STR_CWOVER = "CWOVER";
        private const string STR_CWACCEPT = "CWACCEPT";
        private const string STR_CWUNDER = "CWUNDER";
        private const string STR_DELTA = "DELTA";
        private const string STR_DELTAPERCENT = "DELTAPERCENT";
        /// <summary>
        /// This XPath is handed to the base constructor and selects Dataset elements whose type
        /// attribute is SETPOINT under Revolution/Indicator. The leading // lets the Revolution
        /// element sit at any depth in the document.
        /// </summary>
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='SETPOINT']";

        #endregion

        #region Public Constants

        /// <summary>
        /// These are keys for the indexer and for Parameters. LoadImpl builds its dictionary keys
        /// by appending CommandSuffix to the same names.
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
        public const string SP_CLRPEAK = "SP.CLRPEAK";

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a setpoint from the dataset selected by XPATH. CommandSuffix later forms the
        /// dictionary keys in LoadImpl and the section header in GetPrintData.
        /// </summary>
        public Setpoint(XmlDocument xmlDoc, Indicator indicator, string commandSuffix)
            : base(xmlDoc, XPATH, indicator, 20, commandSuffix)
        {
        }

        /// <summary>
        /// Copy constructor used by Clone. The source setpoint is passed to the base constructor
        /// together with the document, indicator and suffix given here.
        /// </summary>
        public Setpoint(XmlDocument xmlDoc, Indicator indicator, string commandSuffix, Setpoint setpoint)
            : base(xmlDoc, XPATH, setpoint, indicator, commandSuffix)
        {
        }

        #endregion

        #region IChildPrint Members

        /// <summary>
        /// Writes a section header made of the print controller's SectionToken, "Setpoint" and
        /// CommandSuffix, then the kind. Unless the kind is OFF, it then writes 29 more parameter
        /// lines whatever the kind, which is a wider set than the kind-specific subset
        /// SendToIndicatorImpl transmits. Each value is rendered by string concatenation, so it
        /// shows whatever the parameter's ToString returns.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            // MaxPrintLength is only the starting capacity, and the builder grows past it if the
            // text is longer.
            StringBuilder ret = new StringBuilder(MaxPrintLength);

            ret.Append(pc.SectionToken + "Setpoint" + CommandSuffix + Environment.NewLine);
            ret.Append("Setpoint Kind" + ": " + Parameters[SP_KIND] + Environment.NewLine);

            // Only print parameters with a value when the kind is not off
            if (String.CompareOrdinal(((SerialCommandList)Parameters[SP_KIND]).MachineValue, "OFF") != 0)
            {
                // The OFF test above is ordinal, so only an exact upper-case OFF machine value
                // suppresses these lines; any other spelling prints them all.
                ret.Append("Enable" + ": " + Parameters[SP_ENABLE] + Environment.NewLine);
                ret.Append("Value" + ": " + Parameters[SP_VALUE] + Environment.NewLine);
                ret.Append("Trip" + ": " + Parameters[SP_TRIP] + Environment.NewLine);
                ret.Append("Band Value" + ": " + Parameters[SP_BANDVAL] + Environment.NewLine);
                ret.Append("Hysteresis" + ": " + Parameters[SP_HYSTER] + Environment.NewLine);
                ret.Append("Preact" + ": " + Parameters[SP_PREACT] + Environment.NewLine);
                ret.Append("Preact Value" + ": " + Parameters[SP_PREVAL] + Environment.NewLine);
                ret.Append("Preact Adjust" + ": " + Parameters[SP_PREADJ] + Environment.NewLine);
                ret.Append("Preact Stability" + ": " + Parameters[SP_PRESTAB] + Environment.NewLine);
                ret.Append("Preact Count" + ": " + Parameters[SP_PCOUNT] + Environment.NewLine);
                ret.Append("Batch" + ": " + Parameters[SP_BATCH] + Environment.NewLine);
                ret.Append("Clear Accumulator" + ": " + Parameters[SP_CLRACCM] + Environment.NewLine);
                ret.Append("Clear Tare" + ": " + Parameters[SP_CLRTARE] + Environment.NewLine);
                ret.Append("Push Accumulator" + ": " + Parameters[SP_PSHACCM] + Environment.NewLine);
                ret.Append("Push Print" + ": " + Parameters[SP_PSHPRINT] + Environment.NewLine);
                ret.Append("Push Tare" + ": " + Parameters[SP_PSHTARE] + Environment.NewLine);
                ret.Append("Alarm" + ": " + Parameters[SP_ALARM] + Environment.NewLine);
                ret.Append("Alias" + ": " + Parameters[SP_ALIAS] + Environment.NewLine);
                ret.Append("Access" + ": " + Parameters[SP_ACCESS] + Environment.NewLine);
                ret.Append("Digital Output Slot" + ": " + Parameters[SP_DSLOT] + Environment.NewLine);
                ret.Append("Digital Output Point" + ": " + Parameters[SP_DIGOUT] + Environment.NewLine);
                ret.Append("Sense" + ": " + Parameters[SP_SENSE] + Environment.NewLine);
                ret.Append("Branch" + ": " + Parameters[SP_BRANCH] + Environment.NewLine);
                ret.Append("Relative Number" + ": " + Parameters[SP_RELNUM] + Environment.NewLine);
                ret.Append("Start" + ": " + Parameters[SP_START] + Environment.NewLine);
                ret.Append("End" + ": " + Parameters[SP_END] + Environment.NewLine);
                ret.Append("Time" + ": " + Parameters[SP_TIME] + Environment.NewLine);
                ret.Append("Duration" + ": " + Parameters[SP_DURATION] + Environment.NewLine);
                ret.Append("Clear Peak" + ": " + Parameters[SP_CLRPEAK] + Environment.NewLine);
            }
            // The trailing empty line closes the section and is written for OFF setpoints too.
            ret.Append(Environment.NewLine);
            return ret.ToString();
        }

        #endregion

        #region ICloneable Members

        /// <summary>
        /// Deep copy of the object
        /// </summary>
        /// <returns>New Object</returns>
        public object Clone()
        {
            // The copy shares this setpoint's ConfigDoc, Indicator and CommandSuffix and receives
            // this instance as the source argument of the copy constructor.
            return new Setpoint(ConfigDoc, Indicator, CommandSuffix, this);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Loads the parameters from the XML configuration and drops the BATCHNG parameter
        /// </summary>
        protected override void LoadXmlParameters(string xpathRoot)
        {
            // The base load runs first so the entry exists before it is dropped. Afterwards,
            // lookups by the BATCHNG key no longer find a parameter, and the entry is not among
            // the Parameters.Values that ChangeSetpointKind resets.
            base.LoadXmlParameters(xpathRoot);
            Parameters.Remove("BATCHNG");
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Collects the command lines for the current kind in one buffer and sends them in a single
        /// TransmitParameters call. It returns false when that call fails and true otherwise. Each
        /// builder writes one line per parameter in the order they are transmitted, always starting
        /// with SP.KIND. A kind that matches no case leaves the buffer empty, and an empty string
        /// is then passed to TransmitParameters.
        /// </summary>
        protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, Func<string, bool> callbackFunc)
        {
            var totalCommandsList = new StringBuilder();
            // Branch on Setpoint Kind value to send the proper sequence of commands to
            // the indicator
            switch (((SerialCommandList)this[SP_KIND]).MachineValue)
            {
                // OFF is matched as a literal rather than a constant and sends only the kind line.
                case "OFF":
                    LoadOffSetpointConfig(totalCommandsList);
                    break;
                // All four signed gross and net kinds share one builder, so they transmit
                // identical parameter sets.
                case STR_NET:
                case STR_GROSS:
                case STR_NEGGROSS:
                case STR_NEGNET:
                    LoadGrossSetpointConfig(totalCommandsList);
                    break;
                // ACCUM has its own builder, which has no hysteresis or preact branch.
                case STR_ACCUM:
                    LoadAccumSetpointConfig(totalCommandsList);
                    break;
                case STR_POSREL:
                case STR_NEGREL:
                // The three relative kinds use a builder that matches the gross one apart from a
                // final SP.RELNUM line.
                case STR_PERCENTREL:
                    LoadRelativeSetpointConfig(totalCommandsList);
                    break;
                case STR_TOD:
                    LoadTimeOfDaySetpointConfig(totalCommandsList);
                    break;
                case STR_WAITSS:
                    LoadWaitSsSetpointConfig(totalCommandsList);
                    break;
                case STR_DELAY:
                    LoadDelaySetpointConfig(totalCommandsList);
                    break;
                case STR_COUNTER:
                    LoadCounterSetpointConfig(totalCommandsList);
                    break;
                case STR_PAUSE:
                    LoadPauseSetpointConfig(totalCommandsList);
                    break;
                case STR_AUTOJOG:
                    LoadAutoJogSetpointConfig(totalCommandsList);
                    break;
                case STR_ALWAYS:
                    LoadAlwaysSetpointConfig(totalCommandsList);
                    break;
                case STR_NEVER:
                    LoadNeverSetpointConfig(totalCommandsList);
                    break;
                // COZ, INMOTON and INRANGE transmit the same kind, alias, access, output and sense
                // lines as PAUSE and BATCHPR.
                case STR_COZ:
                case STR_INMOTON:
                case STR_INRANGE:
                    LoadCozSetpointConfig(totalCommandsList);
                    break;
                case STR_BATCHPR:
                    LoadBatchInProcessSetpointConfig(totalCommandsList);
                    break;
                // TIMER and CONCUR share one builder and are also the two kinds
                // IsOverlappedSetpoint accepts.
                case STR_TIMER:
                case STR_CONCUR:
                    LoadConcurSetpointConfig(totalCommandsList);
                    break;
                // The three checkweigh kinds send action lines but no value, trip or alarm.
                case STR_CWOVER:
                case STR_CWUNDER:
                case STR_CWACCEPT:
                    LoadCheckweighSetpointConfig(totalCommandsList);
                    break;
                // DELTA and DELTAPERCENT share the peak-delta builder with its own line order.
                case STR_DELTA:
                case STR_DELTAPERCENT:
                    LoadPeakDeltaSetpointConfig(totalCommandsList);
                    break;
            }

            // The result of TransmitParameters is the only failure signal here. callbackFunc and
            // indicatorComm are passed through unchanged.
            if (!TransmitParameters(indicatorComm, callbackFunc, totalCommandsList.ToString()))
                return false;

            return true;
        }

        /// <summary>
        /// Runs the base load from dicConfig, then adjusts values afterwards. It sets BATCH for
        /// batch-control kinds, resolves an OUTBND trip code, and strips the SLOT and BIT prefixes
        /// from the output fields. The checks below read the kind only after the base load has run.
        /// Dictionary keys are the SP_* names with CommandSuffix appended, and each adjustment
        /// first checks that its key exists, so a dictionary without these entries leaves the base
        /// result untouched.
        /// </summary>
        protected override void LoadImpl(Dictionary<string, string> dicConfig)
        {
            base.LoadImpl(dicConfig);

            // Most setpoints show the BATCH parameter (that is ERC does) but the
            // indicator don't have this parameter. So, translate the batch control
            // modes to ON and send to indicator so ERC don't send the parameter.
            if (IsBatchControlSetpoint(this))
            {
                // The ON machine value is converted to the list's display text before assignment,
                // matching how every Value assignment in this class stores human-readable text.
                var humanReadableValue = ((SerialCommandList)this[SP_BATCH]).ParameterList.GetHumanReadable("ON");
                this[SP_BATCH].Value = humanReadableValue;
            }

            // When the trip value is OUTBND, this[SP_TRIP] is set to the list's Out of Band entry.
            if (dicConfig.ContainsKey(SP_TRIP + CommandSuffix) &&
                0 == String.CompareOrdinal(dicConfig[SP_TRIP + CommandSuffix], "OUTBND"))
                this[SP_TRIP].Value = ((SerialCommandList) this[SP_TRIP]).ParameterList.GetHumanReadable(((SerialCommandList) this[SP_TRIP]).ParameterList.GetMachineReadable("Out of Band"));

            // Remove the "SLOT" prefix
            if (dicConfig.ContainsKey(SP_DSLOT + CommandSuffix) &&
                dicConfig[SP_DSLOT + CommandSuffix].StartsWith("SLOT"))
            {
                // Remove(0, 4) strips the four characters of SLOT, so a raw value of SLOT3 becomes
                // 3 before the list lookup. A bare SLOT becomes an empty string.
                var strTemp = dicConfig[SP_DSLOT + CommandSuffix].Remove(0, 4) ?? "";
                var humanReadableStr = ((SerialCommandList) this[SP_DSLOT]).ParameterList.GetHumanReadable(strTemp);
                // A null lookup result means the list has no entry for the stripped text, and then
                // the current value is kept.
                if (humanReadableStr != null)
                    this[SP_DSLOT].Value = humanReadableStr;
            }

            // Remove the "BIT" prefix
            if (dicConfig.ContainsKey(SP_DIGOUT + CommandSuffix) &&
                dicConfig[SP_DIGOUT + CommandSuffix].StartsWith("BIT"))
            {
                // Same pattern with the three-character BIT prefix, so BIT5 becomes 5. Only a
                // non-null lookup result replaces the current SP.DIGOUT value.
                var strTemp = dicConfig[SP_DIGOUT + CommandSuffix].Remove(0, 3) ?? "";
                var humanReadableStr = ((SerialCommandList) this[SP_DIGOUT]).ParameterList.GetHumanReadable(strTemp);
                if (humanReadableStr != null)
                    this[SP_DIGOUT].Value = humanReadableStr;
            }
        }

        /// <summary>
        /// Keeps the base upload result and returns it unchanged. The BATCH adjustment therefore
        /// runs whether or not the base call reported success, and it never alters the return
        /// value.
        /// </summary>
        protected override bool GetFromIndicatorImpl(IIndicatorComm indicatorComm, bool ignoreUploadErrors)
        {
            var ret = base.GetFromIndicatorImpl(indicatorComm, ignoreUploadErrors);

            // Most setpoints show the BATCH parameter (that is ERC does) but the
            // indicator don't have this parameter. So, translate the batch control
            // modes to ON and send to indicator so ERC don't send the parameter.
            if (IsBatchControlSetpoint(this))
            {
                // Mirrors LoadImpl, so the dictionary load and the upload both end with BATCH at
                // ON for batch-control kinds.
                var humanReadableValue = ((SerialCommandList)this[SP_BATCH]).ParameterList.GetHumanReadable("ON");
                this[SP_BATCH].Value = humanReadableValue;
            }

            return ret;
        }

        /// <summary>
        /// The TIMER and CONCUR block is the only builder that sends SP.START and SP.END. They sit
        /// between the value and access lines, and sense comes last.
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
            // The slot test compares the text ToString returns for SP.DSLOT with None, ignoring
            // case, so None, NONE or none all skip SP.DIGOUT. Every builder that sends a slot
            // applies the same test right after the slot line.
            if (String.Compare(this[SP_DSLOT].ToString(), "None", StringComparison.OrdinalIgnoreCase) != 0)
                sb.Append(this[SP_DIGOUT].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_SENSE].GetConfigData() + Environment.NewLine);
        }

        /// <summary>
        /// Sends the same lines as the COZ and PAUSE builders, with no value, trip or action
        /// parameters.
        /// </summary>
        private void LoadBatchInProcessSetpointConfig(StringBuilder sb)
        {
            sb.Append(this[SP_KIND].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_ALIAS].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_ACCESS].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_DSLOT].GetConfigData() + Environment.NewLine);
            if (String.Compare(this[SP_DSLOT].ToString(), "None", StringComparison.OrdinalIgnoreCase) != 0)
                sb.Append(this[SP_DIGOUT].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_SENSE].GetConfigData() + Environment.NewLine);
        }

        /// <summary>
        /// Sends only the identifying, access and output lines, so nothing about thresholds or
        /// actions is transmitted for these kinds.
        /// </summary>
        private void LoadCozSetpointConfig(StringBuilder sb)
        {
            sb.Append(this[SP_KIND].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_ALIAS].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_ACCESS].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_DSLOT].GetConfigData() + Environment.NewLine);
            if (String.Compare(this[SP_DSLOT].ToString(), "None", StringComparison.OrdinalIgnoreCase) != 0)
                sb.Append(this[SP_DIGOUT].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_SENSE].GetConfigData() + Environment.NewLine);
        }

        /// <summary>
        /// Only the kind and alias are sent. There are no output or sense lines, although ALWAYS is
        /// classed as both conditional and batch-control.
        /// </summary>
        private void LoadAlwaysSetpointConfig(StringBuilder sb)
        {
            sb.Append(this[SP_KIND].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_ALIAS].GetConfigData() + Environment.NewLine);
        }

        /// <summary>
        /// Like the counter and peak-delta builders, this one sends SP.BRANCH without checking
        /// SP.BATCH.
        /// </summary>
        private void LoadNeverSetpointConfig(StringBuilder sb)
        {
            sb.Append(this[SP_KIND].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_ALIAS].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_BRANCH].GetConfigData() + Environment.NewLine);
        }

        /// <summary>
        /// Sends the value, the five clear and push action lines and SP.CLRPEAK, but no SP.ALARM
        /// line.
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
            sb.Append(this[SP_CLRPEAK].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_DSLOT].GetConfigData() + Environment.NewLine);
            if (String.Compare(this[SP_DSLOT].ToString(), "None", StringComparison.OrdinalIgnoreCase) != 0)
                sb.Append(this[SP_DIGOUT].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_SENSE].GetConfigData() + Environment.NewLine);
        }

        /// <summary>
        /// Sends the same lines as the COZ and batch-in-process builders.
        /// </summary>
        private void LoadPauseSetpointConfig(StringBuilder sb)
        {
            sb.Append(this[SP_KIND].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_ALIAS].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_ACCESS].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_DSLOT].GetConfigData() + Environment.NewLine);
            if (String.Compare(this[SP_DSLOT].ToString(), "None", StringComparison.OrdinalIgnoreCase) != 0)
                sb.Append(this[SP_DIGOUT].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_SENSE].GetConfigData() + Environment.NewLine);
        }

        /// <summary>
        /// SP.BRANCH follows the value directly and comes before access and the output lines. No
        /// action or alarm lines are sent.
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
                sb.Append(this[SP_DIGOUT].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_SENSE].GetConfigData() + Environment.NewLine);
        }

        /// <summary>
        /// Differs from the AUTOJOG builder only by an SP.ALARM line placed after the push-tare
        /// line.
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
            sb.Append(this[SP_ALARM].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_ACCESS].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_CLRPEAK].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_DSLOT].GetConfigData() + Environment.NewLine);
            if (String.Compare(this[SP_DSLOT].ToString(), "None", StringComparison.OrdinalIgnoreCase) != 0)
                sb.Append(this[SP_DIGOUT].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_SENSE].GetConfigData() + Environment.NewLine);
        }

        /// <summary>
        /// Matches the DELAY builder without the SP.VALUE line.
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
            sb.Append(this[SP_ALARM].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_ACCESS].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_CLRPEAK].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_DSLOT].GetConfigData() + Environment.NewLine);
            if (String.Compare(this[SP_DSLOT].ToString(), "None", StringComparison.OrdinalIgnoreCase) != 0)
                sb.Append(this[SP_DIGOUT].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_SENSE].GetConfigData() + Environment.NewLine);
        }

        /// <summary>
        /// Unlike the other conditional kinds, TOD sends SP.BATCH. It places SP.DURATION and
        /// SP.TIME between the output lines and SP.SENSE, and sends no SP.ALARM.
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
            sb.Append(this[SP_CLRPEAK].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_DSLOT].GetConfigData() + Environment.NewLine);
            if (String.Compare(this[SP_DSLOT].ToString(), "None", StringComparison.OrdinalIgnoreCase) != 0)
                sb.Append(this[SP_DIGOUT].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_DURATION].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_TIME].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_SENSE].GetConfigData() + Environment.NewLine);
        }

        /// <summary>
        /// Uses the same trip and preact branching as LoadGrossSetpointConfig and likewise sends
        /// SP.BRANCH only when BATCH is exactly ON. SP.RELNUM is appended as the last line.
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
            if ((String.Compare(machineValue, "LOWER", StringComparison.OrdinalIgnoreCase) == 0) ||
                (String.Compare(machineValue, "HIGHER", StringComparison.OrdinalIgnoreCase) == 0))
            {
                sb.Append(this[SP_HYSTER].GetConfigData() + Environment.NewLine);
                sb.Append(this[SP_PREACT].GetConfigData() + Environment.NewLine);
                string machValue = ((SerialCommandList)this[SP_PREACT]).MachineValue;
                if (String.Compare(machValue, "OFF", StringComparison.OrdinalIgnoreCase) != 0)
                {
                    sb.Append(this[SP_PREVAL].GetConfigData() + Environment.NewLine);
                    if ((String.Compare(machValue, "LEARN", StringComparison.OrdinalIgnoreCase) == 0) ||
                        (String.Compare(machValue, "FLOW", StringComparison.OrdinalIgnoreCase) == 0))
                    {
                        sb.Append(this[SP_PREADJ].GetConfigData() + Environment.NewLine);
                        sb.Append(this[SP_PCOUNT].GetConfigData() + Environment.NewLine);
                        sb.Append(this[SP_PRESTAB].GetConfigData() + Environment.NewLine);
                    }
                }
            }
            else
                sb.Append(this[SP_BANDVAL].GetConfigData() + Environment.NewLine);

            // The branch line depends on an ordinal, case-sensitive test for ON. IsBatchSetpoint
            // ignores case, so a lower-case on would count as batching there but skip SP.BRANCH
            // here.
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
            sb.Append(this[SP_CLRPEAK].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_DSLOT].GetConfigData() + Environment.NewLine);
            if (String.Compare(this[SP_DSLOT].ToString(), "None", StringComparison.OrdinalIgnoreCase) != 0)
                sb.Append(this[SP_DIGOUT].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_SENSE].GetConfigData() + Environment.NewLine);
            // SP.RELNUM is the one line that distinguishes the relative block from the gross
            // block.
            sb.Append(this[SP_RELNUM].GetConfigData() + Environment.NewLine);
        }

        /// <summary>
        /// SP.BANDVAL is sent only when the trip machine value is neither LOWER nor HIGHER,
        /// ignoring case. Nothing replaces it for those two trips.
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
            if ((String.Compare(machineValue, "LOWER", StringComparison.OrdinalIgnoreCase) != 0) &&
                (String.Compare(machineValue, "HIGHER", StringComparison.OrdinalIgnoreCase) != 0))
                sb.Append(this[SP_BANDVAL].GetConfigData() + Environment.NewLine);
            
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
            sb.Append(this[SP_CLRPEAK].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_DSLOT].GetConfigData() + Environment.NewLine);
            if (String.Compare(this[SP_DSLOT].ToString(), "None", StringComparison.OrdinalIgnoreCase) != 0)
                sb.Append(this[SP_DIGOUT].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_SENSE].GetConfigData() + Environment.NewLine);
        }

        /// <summary>
        /// The trip machine value chooses which threshold lines follow. LOWER or HIGHER, ignoring
        /// case, add hysteresis and preact, and any other trip adds only SP.BANDVAL. Within preact,
        /// OFF stops after SP.PREACT, any other mode adds SP.PREVAL, and LEARN or FLOW also add
        /// adjust, count and stability. For example, trip HIGHER with preact LEARN sends HYSTER,
        /// PREACT, PREVAL, PREADJ, PCOUNT and PRESTAB, while the same trip with preact OFF sends
        /// only HYSTER and PREACT.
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
            if ((String.Compare(machineValue, "LOWER", StringComparison.OrdinalIgnoreCase) == 0) ||
                (String.Compare(machineValue, "HIGHER", StringComparison.OrdinalIgnoreCase) == 0))
            {
                sb.Append(this[SP_HYSTER].GetConfigData() + Environment.NewLine);
                sb.Append(this[SP_PREACT].GetConfigData() + Environment.NewLine);
                string machValue = ((SerialCommandList)this[SP_PREACT]).MachineValue;
                if (String.Compare(machValue, "OFF", StringComparison.OrdinalIgnoreCase) != 0)
                {
                    sb.Append(this[SP_PREVAL].GetConfigData() + Environment.NewLine);
                    if ((String.Compare(machValue, "LEARN", StringComparison.OrdinalIgnoreCase) == 0) ||
                        (String.Compare(machValue, "FLOW", StringComparison.OrdinalIgnoreCase) == 0))
                    {
                        sb.Append(this[SP_PREADJ].GetConfigData() + Environment.NewLine);
                        sb.Append(this[SP_PCOUNT].GetConfigData() + Environment.NewLine);
                        sb.Append(this[SP_PRESTAB].GetConfigData() + Environment.NewLine);
                    }
                }
            }
            else
                sb.Append(this[SP_BANDVAL].GetConfigData() + Environment.NewLine);

            // Only an exact ON batch value adds SP.BRANCH, before the action lines.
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
            sb.Append(this[SP_CLRPEAK].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_DSLOT].GetConfigData() + Environment.NewLine);
            if (String.Compare(this[SP_DSLOT].ToString(), "None", StringComparison.OrdinalIgnoreCase) != 0)
                sb.Append(this[SP_DIGOUT].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_SENSE].GetConfigData() + Environment.NewLine);
        }

        /// <summary>
        /// SP.BATCH and SP.ENABLE come last here rather than right after the kind as in the weight
        /// builders, and SP.ALARM is not sent.
        /// </summary>
        private void LoadCheckweighSetpointConfig(StringBuilder sb)
        {
            sb.Append(this[SP_KIND].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_ALIAS].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_CLRACCM].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_CLRTARE].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_PSHACCM].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_PSHPRINT].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_PSHTARE].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_ACCESS].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_CLRPEAK].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_DSLOT].GetConfigData() + Environment.NewLine);
            if (String.Compare(this[SP_DSLOT].ToString(), "None", StringComparison.OrdinalIgnoreCase) != 0)
                sb.Append(this[SP_DIGOUT].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_SENSE].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_BATCH].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_ENABLE].GetConfigData() + Environment.NewLine);
        }

        /// <summary>
        /// Uses its own order. Value and alarm follow the kind directly, then the action and output
        /// lines, with enable, access, alias and branch at the end.
        /// </summary>
        private void LoadPeakDeltaSetpointConfig(StringBuilder sb)
        {
            sb.Append(this[SP_KIND].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_VALUE].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_ALARM].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_CLRACCM].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_CLRTARE].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_PSHACCM].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_PSHPRINT].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_PSHTARE].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_CLRPEAK].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_DSLOT].GetConfigData() + Environment.NewLine);
            if (String.Compare(this[SP_DSLOT].ToString(), "None", StringComparison.OrdinalIgnoreCase) != 0)
                sb.Append(this[SP_DIGOUT].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_SENSE].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_ENABLE].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_ACCESS].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_ALIAS].GetConfigData() + Environment.NewLine);
            sb.Append(this[SP_BRANCH].GetConfigData() + Environment.NewLine);
        }

        /// <summary>
        /// Only the kind line is sent, so the indicator receives none of the other stored values
        /// for an OFF setpoint.
        /// </summary>
        private void LoadOffSetpointConfig(StringBuilder sb)
        {
            sb.Append(this[SP_KIND].GetConfigData() + Environment.NewLine);
        }
        
        #endregion

        #region Public Methods

        /// <summary>
        /// Determines if the setpoint can execute actions
        /// </summary>
        /// <param name="setpoint">The setpoint</param>
        /// <returns>True if setpoint creates actions, false otherwise</returns>
        public static bool IsActionAllowed(Setpoint setpoint)
        {
            // Matches the kind's machine value exactly. NEGGROSS and NEGNET are not listed even
            // though they share the gross builder, and any unlisted kind, OFF included, returns
            // false.
            switch (((SerialCommandList)setpoint[SP_KIND]).MachineValue)
            {
                case STR_GROSS:
                case STR_PAUSE:
                case STR_DELAY:
                case STR_NET:
                case STR_PERCENTREL:
                case STR_POSREL:
                case STR_NEGREL:
                case STR_WAITSS:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Determines if the setpoint can trigger alarms
        /// </summary>
        /// <param name="setpoint">The setpoint</param>
        /// <returns>True if creates alarms, false otherwise</returns>
        public static bool IsAlarmAllowed(Setpoint setpoint)
        {
            // Same set as IsActionAllowed minus PAUSE.
            switch (((SerialCommandList)setpoint[SP_KIND]).MachineValue)
            {
                case STR_GROSS:
                case STR_DELAY:
                case STR_NET:
                case STR_PERCENTREL:
                case STR_POSREL:
                case STR_NEGREL:
                case STR_WAITSS:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Determines if the setpoint supports batching
        /// </summary>
        /// <param name="setpoint">The setpoint</param>
        /// <returns>True if supports batching, false otherwise</returns>
        public static bool IsBatchSetpoint(Setpoint setpoint)
        {
            // Ignores case, so on and On count as batching here, unlike the ordinal ON tests in
            // the builders.
            return String.Compare(((SerialCommandList)setpoint[SP_BATCH]).MachineValue, "ON", StringComparison.OrdinalIgnoreCase) == 0;
        }

        /// <summary>
        /// Determines if the setpoint can sense weight
        /// </summary>
        /// <param name="setpoint">The setpoint</param>
        /// <returns>True if setpoint senses weight, false otherwise</returns>
        public static bool IsWeightSetpoint(Setpoint setpoint)
        {
            // The seven weight kinds are the four signed gross and net kinds plus the three
            // relative kinds. IsWeightKind tests the same list against a kind string.
            switch (((SerialCommandList)setpoint[SP_KIND]).MachineValue)
            {
                case STR_GROSS:
                case STR_NET:
                case STR_PERCENTREL:
                case STR_POSREL:
                case STR_NEGREL:
                case STR_NEGGROSS:
                case STR_NEGNET:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Determines if the kind sense weight
        /// </summary>
        /// <param name="kind">The kind to be tested</param>
        /// <returns>True if senses weight, false otherwise</returns>
        public bool IsWeightKind(string kind)
        {
            // The argument may be a machine value or a display text. If the SP.KIND list does not
            // hold it as a machine value, it is converted with GetMachineReadable before the
            // switch. For example, the list's display text for GROSS converts to GROSS and returns
            // true.
            var machineValue = kind;

            try
            {
                if (!((SerialCommandList)this[SP_KIND]).ParameterList.IsMachineReadablePresent(machineValue))
                {
                    machineValue = ((SerialCommandList)this[SP_KIND]).ParameterList.GetMachineReadable(kind);
                }

                switch (machineValue)
                {
                    case STR_GROSS:
                    case STR_NET:
                    case STR_PERCENTREL:
                    case STR_POSREL:
                    case STR_NEGREL:
                    case STR_NEGGROSS:
                    case STR_NEGNET:
                        return true;
                    default:
                        return false;
                }
            }
            catch (Exception)
            {
                // Any exception thrown by the cast or the list lookups produces false instead of
                // reaching the caller.
                return false;
            }
        }

        /// <summary>
        /// Determines if the setpoint is an overlapped setpoint
        /// </summary>
        /// <param name="setpoint">The setpoint</param>
        /// <returns>True if setpoint is overlapped, false otherwise</returns>
        public static bool IsOverlappedSetpoint(Setpoint setpoint)
        {
            // String == in C# is ordinal and case-sensitive, the same as the switch statements
            // elsewhere in this class.
            var machineKind = ((SerialCommandList)setpoint[SP_KIND]).MachineValue;
            if (machineKind == STR_CONCUR || machineKind == STR_TIMER)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Determines if the setpoint is a conditional setpoint
        /// </summary>
        /// <param name="setpoint">The setpoint</param>
        /// <returns>True if setpoint is conditional, false otherwise</returns>
        public static bool IsConditionalSetpoint(Setpoint setpoint)
        {
            // These kinds are matched exactly. Except for WAITSS, none of them sends SP.VALUE in
            // its builder.
            switch (((SerialCommandList)setpoint[SP_KIND]).MachineValue)
            {
                case STR_PAUSE:
                case STR_NEVER:
                case STR_WAITSS:
                case STR_ALWAYS:
                case STR_COZ:
                case STR_TOD:
                case STR_INMOTON:
                case STR_INRANGE:
                case STR_BATCHPR:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Determines if the setpoint can control batching
        /// </summary>
        /// <param name="setpoint">The setpoint</param>
        /// <returns>True if setpoint can control batch, false otherwise</returns>
        public static bool IsBatchControlSetpoint(Setpoint setpoint)
        {
            // None of the builders for these kinds appends SP.BATCH. The ON value forced for them
            // in LoadImpl, GetFromIndicatorImpl and ChangeSetpointKind is therefore not
            // transmitted by SendToIndicatorImpl, though GetPrintData does print it.
            switch (((SerialCommandList)setpoint[SP_KIND]).MachineValue)
            {
                case STR_COUNTER:
                case STR_AUTOJOG:
                case STR_PAUSE:
                case STR_NEVER:
                case STR_DELAY:
                case STR_DELTA:
                case STR_ALWAYS:
                case STR_WAITSS:
                case STR_DELTAPERCENT:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Determines if the setpoint is a relative setpoint
        /// </summary>
        /// <param name="setpoint">The setpoint</param>
        /// <returns>True if setpoint is relative, false otherwise</returns>
        public static bool IsRelativeSetpoint(Setpoint setpoint)
        {
            // Accepts exactly the three kinds routed to LoadRelativeSetpointConfig.
            var machineKind = ((SerialCommandList)setpoint[SP_KIND]).MachineValue;
            if (machineKind == STR_PERCENTREL || machineKind == STR_POSREL || machineKind == STR_NEGREL)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Determines if the kind is a relative kind
        /// </summary>
        /// <param name="kind">The kind to be tested</param>
        /// <returns>True if is relative, false otherwise</returns>
        public bool IsRelativeKind(string kind)
        {
            // Resolves kind the same way as IsWeightKind, then accepts only PCTREL, POSREL and
            // NEGREL. A failing lookup gives false.
            var machineValue = kind;

            try
            {
                if (!((SerialCommandList)this[SP_KIND]).ParameterList.IsMachineReadablePresent(machineValue))
                {
                    machineValue = ((SerialCommandList)this[SP_KIND]).ParameterList.GetMachineReadable(kind);
                }

                if (machineValue == STR_PERCENTREL || machineValue == STR_POSREL || machineValue == STR_NEGREL)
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
        /// Change the setpoint kind to new specified kind
        /// </summary>
        /// <param name="newMachineKind">The new kind</param>
        public void ChangeSetpointKind(string newMachineKind)
        {
            // Nothing changes when the new kind already equals the text SP.KIND's ToString
            // returns, ignoring case.
            if (String.Compare(this[SP_KIND].ToString(), newMachineKind, StringComparison.OrdinalIgnoreCase) != 0)
            {
                // Values survive only when both the current and the new kind are weight kinds. For
                // example, GROSS to NET keeps them, while GROSS to TIMER or TIMER to NET reloads
                // every default first. IsWeightSetpoint still sees the old kind here because
                // SP.KIND is assigned only afterwards.
                if (!IsWeightSetpoint(this) || !IsWeightKind(newMachineKind))
                {
                    foreach (SerialCommandBase scb in Parameters.Values)
                    {
                        // SP.KIND is among the reloaded parameters and is overwritten by the
                        // assignment that follows.
                        scb.ReloadDefault();
                    }
                }
                // newMachineKind is converted from a machine value to the list's display text,
                // because Value holds human-readable text.
                var humanReadableStr = ((SerialCommandList)this[SP_KIND]).ParameterList.GetHumanReadable(newMachineKind);
                this[SP_KIND].Value = humanReadableStr;

                // This test runs after the assignment, so it sees the new kind. It forces BATCH to
                // ON whether or not defaults were reloaded.
                if (IsBatchControlSetpoint(this))
                {
                    humanReadableStr = ((SerialCommandList)this[SP_BATCH]).ParameterList.GetHumanReadable("ON");
                    this[SP_BATCH].Value = humanReadableStr;
                }
            }
        }

        #endregion
    }
}
