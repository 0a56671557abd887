/*
 * Models one setpoint of an indicator's configuration, bound to the Setpoints dataset of an XML
 * document, with each parameter held as a serial command looked up by keys such as SP.KIND. The
 * machine value of the kind parameter drives the behaviour. On send, a switch picks a builder that
 * returns the ordered subset of commands that kind uses, and sends them one by one until one
 * fails. After a config load, an upload from the indicator or a kind change, batch-control kinds
 * get their batch parameter forced to the human-readable form of "ON". Static and instance
 * predicates classify setpoints or kind strings, and the print method dumps every parameter unless
 * the kind is OFF.
 */
using System;
using System.Text;
using System.Xml;
using System.Collections.Generic;
using System.Collections.Specialized;

using EVTADOR.Library;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev880.Base;

namespace EVTADOR.Revolution.rev880.Setpoints
{
    /// <summary>
    /// A setpoint whose parameters come from the base class; Clone goes through the constructor
    /// that takes an existing setpoint, and the indexer and Parameters are keyed by the SP_
    /// constants below.
    /// </summary>
    [Serializable]
    public class Setpoint : IndicatorChildBase, IChildPrint, ICloneable
    {
        // Constructors...
        //
        public Setpoint(XmlDocument xmlDoc, Indicator indicator,
                        string commandSuffix, Setpoint setpoint)
            : base(xmlDoc, XPATH, setpoint, indicator, commandSuffix)
        {
        }

        /// <summary>
        /// Builds a setpoint from the configuration document alone, passing XPATH and the literal
        /// 20 to the base; the other constructor passes a source setpoint instead and is the one
        /// Clone uses.
        /// </summary>
        public Setpoint(XmlDocument xmlDoc, Indicator indicator,
                        string commandSuffix)
            : base(xmlDoc, XPATH, indicator, 20, commandSuffix)
        {
        }

        //*************************************************************************
        // Abstract Methods
        //*************************************************************************
        // Protected...
        //

        protected override bool GetFromIndicatorImpl(IIndicatorComm IndicatorComm, bool ignoreUploadErrors)
        {
            // The base upload runs first so that the batch override below applies to the freshly
            // uploaded kind; its result is returned unchanged whether or not the override happens.
            bool retval = base.GetFromIndicatorImpl(IndicatorComm, ignoreUploadErrors);

            // The kind tested here is the one just read, so a setpoint uploaded as, for example,
            // DELAY takes the override even if it held a weight kind before.
            if (IsBatchControlSetpoint(this))
            {
                // Note: By convention "Batch" is the last Parameter in BatchControl Setpoints...
                string parameterValue = ((SerialCommandList)this[SP_BATCH]).ParameterList.GetHumanReadable("ON");

                // Whatever the indicator reported for batch is replaced by the display text of the
                // "ON" entry, so batch-control kinds always read as batch on.
                this[SP_BATCH].Value = parameterValue;
            }

            return retval;
        }

        protected override void LoadImpl(ListDictionary dicConfig)
        {
            // Same ordering as the upload path: base loading fills the parameters from the
            // dictionary before the kind is inspected.
            base.LoadImpl(dicConfig);

            // Keeps loaded configs consistent with uploads and kind changes: COUNTR, PAUSE,
            // AUTOJOG, WAITSS and DELAY setpoints end up with batch on.
            if (IsBatchControlSetpoint(this))
            {
                // Note: By convention "Batch" is the last Parameter in BatchControl Setpoints...
                string parameterValue = ((SerialCommandList)this[SP_BATCH]).ParameterList.GetHumanReadable("ON");

                this[SP_BATCH].Value = parameterValue;
            }
        }

        protected override bool SendToIndicatorImpl(IIndicatorComm IndicatorComm,
                                                       Func<string, bool> callbackFunc)
        {
            // Collects commands in the exact order they will go to the indicator; kind is always
            // first in every builder.
            List<SerialCommandBase> loadCommands = new List<SerialCommandBase>();

            // Dispatch is on the machine value and is case-sensitive; a kind matching no case
            // leaves the list empty, so nothing is sent and the method reports success.
            switch ( ((SerialCommandList)this[SP_KIND]).MachineValue )
            {
                case "OFF":
                    loadCommands.AddRange(LoadOffSetpointConfig());
                    break;
                case STR_GROSS:
                case STR_NET:
                case STR_NEGGROSS:
                case STR_NEGNET:
                    loadCommands.AddRange(LoadGrossSetpointConfig());
                    break;
                case STR_PERCENTREL:
                    loadCommands.AddRange(LoadRelativeSetpointConfig());
                    break;
                case STR_WAITSS:
                    loadCommands.AddRange(LoadWaitSSSetpointConfig());
                    break;
                case STR_DELAY:
                    loadCommands.AddRange(LoadDelaySetpointConfig());
                    break;
                case STR_COUNTER:
                    loadCommands.AddRange(LoadCounterSetpointConfig());
                    break;
                case STR_PAUSE:
                    loadCommands.AddRange(LoadPauseSetpointConfig());
                    break;
                case STR_AUTOJOG:
                    loadCommands.AddRange(LoadAutoJogSetpointConfig());
                    break;
                case STR_TIMER:
                // TIMER and CONCUR share one builder, so both send value, start and end.
                case STR_CONCUR:
                    loadCommands.AddRange(LoadConcurSetpointConfig());
                    break;
            }

            // Commands are sent strictly in sequence; the first false return stops the loop, so
            // later commands are not sent while earlier ones stay applied on the indicator.
            foreach (SerialCommandBase s in loadCommands )
            {
                if ( ! s.SendToIndicator(IndicatorComm, callbackFunc) )
                    return false;
            }

            return true;
        }

        // Exposed Interface...
        //*************************************************************************
        // IChildPrint
        //*************************************************************************
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            // MaxPrintLength only sets the initial capacity; the builder still grows if the text
            // is longer.
            StringBuilder builder = new StringBuilder(MaxPrintLength);
            // Section header built from the controller's token and this setpoint's command suffix,
            // so each setpoint prints under its own heading.
            builder.Append(pc.SectionToken + "Setpoint" + CommandSuffix + "\r\n");

            // The kind line is printed in every case, including OFF.
            builder.Append("Setpoint Kind: " + Parameters[SP_KIND].ToString() + "\r\n");
            // If Kind is actually set...
            if (string.Compare(((SerialCommandList)(Parameters[SP_KIND])).MachineValue, "OFF", false) != 0)
            {
                // Reached only when the kind's machine value is not exactly "OFF"
                // (case-sensitive); unlike sending, printing lists every parameter whatever the
                // kind uses.
                builder.Append("Value: " + Parameters[SP_VALUE].ToString() + "\r\n");
                builder.Append("Trip: " + Parameters[SP_TRIP].ToString() + "\r\n");
                builder.Append("Band Value: " + Parameters[SP_BANDVAL].ToString() + "\r\n");
                builder.Append("Hysteresis: " + Parameters[SP_HYSTER].ToString() + "\r\n");
                builder.Append("Preact: " + Parameters[SP_PREACT].ToString() + "\r\n");
                builder.Append("Preact Value: " + Parameters[SP_PREVAL].ToString() + "\r\n");
                builder.Append("Preact Adjust: " + Parameters[SP_PREADJ].ToString() + "\r\n");
                builder.Append("Preact Stability: " + Parameters[SP_PRESTAB].ToString() + "\r\n");
                builder.Append("Preact Count: " + Parameters[SP_PCOUNT].ToString() + "\r\n");
                builder.Append("Batch: " + Parameters[SP_BATCH].ToString() + "\r\n");
                builder.Append("Clear Accumulator: " + Parameters[SP_CLRACCM].ToString() + "\r\n");
                builder.Append("Clear Tare: " + Parameters[SP_CLRTARE].ToString() + "\r\n");
                builder.Append("Push Accumulator: " + Parameters[SP_PSHACCM].ToString() + "\r\n");
                builder.Append("Push Print: " + Parameters[SP_PSHPRINT].ToString() + "\r\n");
                builder.Append("Push Tare: " + Parameters[SP_PSHTARE].ToString() + "\r\n");
                builder.Append("Name: " + Parameters[SP_NAME].ToString() + "\r\n");
                builder.Append("Access: " + Parameters[SP_ACCESS].ToString() + "\r\n");
                builder.Append("Digital Output Slot: " + Parameters[SP_DSLOT].ToString() + "\r\n");
                builder.Append("Digital Output Point: " + Parameters[SP_DIGOUT].ToString() + "\r\n");
                builder.Append("Sense: " + Parameters[SP_SENSE].ToString() + "\r\n");
                builder.Append("Branch: " + Parameters[SP_BRANCH].ToString() + "\r\n");
                builder.Append("Relative Number: " + Parameters[SP_RELNUM].ToString() + "\r\n");
                builder.Append("Start: " + Parameters[SP_START].ToString() + "\r\n");
                builder.Append("End: " + Parameters[SP_END].ToString() + "\r\n");
                builder.Append("Enable: " + Parameters[SP_ENABLE].ToString() + "\r\n");
            }
            // A blank line closes the section; for an OFF setpoint the output is just the header,
            // the kind line and this blank line.
            builder.Append("\r\n");
            return builder.ToString();
        }

        //*************************************************************************
        // Parameters
        //*************************************************************************

        // Public...
        //
        public const string SP_ACCESS = "SP.ACCESS";
        public const string SP_BANDVAL = "SP.BANDVAL";
        /// <summary>
        /// The batch parameter is keyed "SP.BATSEQ", so code must use this constant rather than a
        /// name built from "BATCH".
        /// </summary>
        public const string SP_BATCH = "SP.BATSEQ";
        public const string SP_BRANCH = "SP.BRANCH";
        public const string SP_ENABLE = "SP.ENABLE";
        public const string SP_CLRACCM = "SP.CLRACCM";
        public const string SP_CLRTARE = "SP.CLRTARE";
        public const string SP_DIGOUT = "SP.DIGOUT";
        public const string SP_DSLOT = "SP.DSLOT";
        public const string SP_END = "SP.END";
        public const string SP_HYSTER = "SP.HYSTER";
        /// <summary>
        /// The kind parameter's machine value selects the builder in SendToIndicatorImpl and every
        /// Is...Setpoint predicate.
        /// </summary>
        public const string SP_KIND = "SP.KIND";
        public const string SP_NAME = "SP.NAME";
        public const string SP_PCOUNT = "SP.PCOUNT";
        public const string SP_PREACT = "SP.PREACT";
        public const string SP_PREADJ = "SP.PREADJ";
        public const string SP_PRESTAB = "SP.PRESTAB";
        public const string SP_PREVAL = "SP.PREVAL";
        public const string SP_PSHACCM = "SP.PSHACCM";
        public const string SP_PSHPRINT = "SP.PSHPRINT";
        public const string SP_PSHTARE = "SP.PSHTARE";
        public const string SP_RELNUM = "SP.RELNUM";
        public const string SP_SENSE = "SP.SENSE";
        public const string SP_START = "SP.START";
        public const string SP_TRIP = "SP.TRIP";
        public const string SP_VALUE = "SP.VALUE";

        // Private...
        //
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='Setpoints']";

        // Predefined strings which match items in .def file ...
        //
        private const string STR_AUTOJOG = "AUTOJOG";
        /// <summary>
        /// These machine values are compared with == against the kind's MachineValue, so they must
        /// match the .def entries exactly, including case; the counter kind is spelled "COUNTR".
        /// </summary>
        private const string STR_CONCUR = "CONCUR";
        private const string STR_COUNTER = "COUNTR";
        private const string STR_DELAY = "DELAY";
        private const string STR_GROSS = "GROSS";
        private const string STR_NEGGROSS = "-GROSS";
        private const string STR_NEGNET = "-NET";
        private const string STR_NET = "NET";
        private const string STR_PAUSE = "PAUSE";
        private const string STR_PERCENTREL = "%REL";
        private const string STR_TIMER = "TIMER";
        private const string STR_WAITSS = "WAITSS";

        //*************************************************************************
        // Methods
        //*************************************************************************

        // Private...
        //
        private List<SerialCommandBase> LoadAutoJogSetpointConfig()
        {
            // Every builder follows one pattern: kind and enable first, then the kind's own
            // parameters, then a shared tail of access, name, slot, optional output point and
            // sense. AUTOJOG adds value and the five clear/push actions.
            List<SerialCommandBase> retval = new List<SerialCommandBase>();

            retval.Add(this[SP_KIND]);
            retval.Add(this[SP_ENABLE]);
            retval.Add(this[SP_VALUE]);
            retval.Add(this[SP_CLRACCM]);
            retval.Add(this[SP_CLRTARE]);
            retval.Add(this[SP_PSHACCM]);
            retval.Add(this[SP_PSHPRINT]);
            retval.Add(this[SP_PSHTARE]);

            retval.Add(this[SP_ACCESS]);
            retval.Add(this[SP_NAME]);
            retval.Add(this[SP_DSLOT]);
            // The output point is sent only when a slot is chosen; with slot "NONE" (any case) the
            // tail is ACCESS, NAME, DSLOT, SENSE.
            if (string.Compare(((SerialCommandList)this[SP_DSLOT]).MachineValue, "NONE", true) != 0)
            {
                retval.Add(this[SP_DIGOUT]);
            }
            retval.Add(this[SP_SENSE]);

            return retval;
        }

        /// <summary>
        /// Used for CONCUR and TIMER: value plus start and end, with no batch, trip or action
        /// parameters.
        /// </summary>
        private List<SerialCommandBase> LoadConcurSetpointConfig()
        {
            List<SerialCommandBase> retval = new List<SerialCommandBase>();

            retval.Add(this[SP_KIND]);
            retval.Add(this[SP_ENABLE]);
            retval.Add(this[SP_VALUE]);
            retval.Add(this[SP_START]);
            retval.Add(this[SP_END]);

            retval.Add(this[SP_ACCESS]);
            retval.Add(this[SP_NAME]);
            retval.Add(this[SP_DSLOT]);
            if (string.Compare(((SerialCommandList)this[SP_DSLOT]).MachineValue, "NONE", true) != 0)
            {
                retval.Add(this[SP_DIGOUT]);
            }
            retval.Add(this[SP_SENSE]);

            return retval;
        }

        /// <summary>
        /// COUNTR sends value and branch but none of the clear/push actions.
        /// </summary>
        private List<SerialCommandBase> LoadCounterSetpointConfig()
        {
            List<SerialCommandBase> retval = new List<SerialCommandBase>();

            retval.Add(this[SP_KIND]);
            retval.Add(this[SP_ENABLE]);
            retval.Add(this[SP_VALUE]);
            retval.Add(this[SP_BRANCH]);

            retval.Add(this[SP_ACCESS]);
            retval.Add(this[SP_NAME]);
            retval.Add(this[SP_DSLOT]);
            if (string.Compare(((SerialCommandList)this[SP_DSLOT]).MachineValue, "NONE", true) != 0)
            {
                retval.Add(this[SP_DIGOUT]);
            }
            retval.Add(this[SP_SENSE]);

            return retval;
        }

        /// <summary>
        /// DELAY sends the same set, in the same order, as AUTOJOG.
        /// </summary>
        private List<SerialCommandBase> LoadDelaySetpointConfig()
        {
            List<SerialCommandBase> retval = new List<SerialCommandBase>();

            retval.Add(this[SP_KIND]);
            retval.Add(this[SP_ENABLE]);
            retval.Add(this[SP_VALUE]);
            retval.Add(this[SP_CLRACCM]);
            retval.Add(this[SP_CLRTARE]);
            retval.Add(this[SP_PSHACCM]);
            retval.Add(this[SP_PSHPRINT]);
            retval.Add(this[SP_PSHTARE]);

            retval.Add(this[SP_ACCESS]);
            retval.Add(this[SP_NAME]);
            retval.Add(this[SP_DSLOT]);
            if (string.Compare(((SerialCommandList)this[SP_DSLOT]).MachineValue, "NONE", true) != 0)
            {
                retval.Add(this[SP_DIGOUT]);
            }
            retval.Add(this[SP_SENSE]);

            return retval;
        }

        /// <summary>
        /// Used for GROSS, NET, -GROSS and -NET; which trip and preact parameters follow depends on
        /// the values already chosen for them.
        /// </summary>
        private List<SerialCommandBase> LoadGrossSetpointConfig()
        {
            List<SerialCommandBase> retval = new List<SerialCommandBase>();

            retval.Add(this[SP_KIND]);
            retval.Add(this[SP_ENABLE]);
            retval.Add(this[SP_VALUE]);
            retval.Add(this[SP_BATCH]);
            retval.Add(this[SP_TRIP]);

            // Trip selects the branch: LOWER or HIGHER (any case) send hysteresis and preact
            // settings; any other value is treated as band and sends only the band value.
            string trip = ((SerialCommandList)this[SP_TRIP]).MachineValue;
            if (string.Compare(trip, "LOWER", true) == 0 || string.Compare(trip, "HIGHER", true) == 0)
            {
                retval.Add(this[SP_HYSTER]);
                retval.Add(this[SP_PREACT]);
                string preact = ((SerialCommandList)this[SP_PREACT]).MachineValue;
                // Preact value goes only when preact is not OFF, and adjust, count and stability
                // only for LEARN or FLOW.
                if (string.Compare(preact, "OFF", true) != 0)
                {
                    retval.Add(this[SP_PREVAL]);
                    // Example: trip HIGHER, preact LEARN, batch ON, slot NONE gives 21 commands:
                    // KIND, ENABLE, VALUE, BATCH, TRIP, HYSTER, PREACT, PREVAL, PREADJ, PCOUNT,
                    // PRESTAB, BRANCH, the five actions, ACCESS, NAME, DSLOT, SENSE.
                    if (string.Compare(preact, "LEARN", true) == 0 || string.Compare(preact, "FLOW", true) == 0)
                    {
                        retval.Add(this[SP_PREADJ]);
                        retval.Add(this[SP_PCOUNT]);
                        retval.Add(this[SP_PRESTAB]);
                    }
                }
            }
            else // "BAND"
            {
                // Hysteresis and preact are skipped in this branch, so their stored values are
                // left as they are on the indicator.
                retval.Add(this[SP_BANDVAL]);
            }

            // Branch is sent only for batch "ON"; this compare is case-sensitive, while
            // IsBatchSetpoint ignores case.
            if (string.Compare(((SerialCommandList)this[SP_BATCH]).MachineValue, "ON", false) == 0)
            {
                retval.Add(this[SP_BRANCH]);
            }

            retval.Add(this[SP_CLRACCM]);
            retval.Add(this[SP_CLRTARE]);
            retval.Add(this[SP_PSHACCM]);
            retval.Add(this[SP_PSHPRINT]);
            retval.Add(this[SP_PSHTARE]);

            retval.Add(this[SP_ACCESS]);
            retval.Add(this[SP_NAME]);
            retval.Add(this[SP_DSLOT]);
            if (string.Compare(((SerialCommandList)this[SP_DSLOT]).MachineValue, "NONE", true) != 0)
            {
                retval.Add(this[SP_DIGOUT]);
            }
            retval.Add(this[SP_SENSE]);

            return retval;
        }

        private List<SerialCommandBase> LoadOffSetpointConfig()
        {
            // An OFF setpoint sends only its kind; all other parameters are left as they are on
            // the indicator.
            return new List<SerialCommandBase> { this[ SP_KIND ] };
        }

        private List<SerialCommandBase> LoadPauseSetpointConfig()
        {
            List<SerialCommandBase> retval = new List<SerialCommandBase>();

            // PAUSE has no value or actions: only kind, enable and the shared output tail.
            retval.Add(this[SP_KIND]);
            retval.Add(this[SP_ENABLE]);

            retval.Add(this[SP_ACCESS]);
            retval.Add(this[SP_NAME]);
            retval.Add(this[SP_DSLOT]);
            if (string.Compare(((SerialCommandList)this[SP_DSLOT]).MachineValue, "NONE", true) != 0)
            {
                retval.Add(this[SP_DIGOUT]);
            }
            retval.Add(this[SP_SENSE]);

            return retval;
        }

        /// <summary>
        /// %REL follows the same trip, preact and batch rules as the weight kinds, plus the
        /// relative number at the end.
        /// </summary>
        private List<SerialCommandBase> LoadRelativeSetpointConfig()
        {
            List<SerialCommandBase> retval = new List<SerialCommandBase>();

            retval.Add(this[SP_KIND]);
            retval.Add(this[SP_ENABLE]);
            retval.Add(this[SP_VALUE]);
            retval.Add(this[SP_BATCH]);
            retval.Add(this[SP_TRIP]);

            string trip = ((SerialCommandList)this[SP_TRIP]).MachineValue;
            if (string.Compare(trip, "LOWER", true) == 0 || string.Compare(trip, "HIGHER", true) == 0)
            {
                retval.Add(this[SP_HYSTER]);
                retval.Add(this[SP_PREACT]);
                string preact = ((SerialCommandList)this[SP_PREACT]).MachineValue;
                if (string.Compare(preact, "OFF", true) != 0)
                {
                    retval.Add(this[SP_PREVAL]);
                    if (string.Compare(preact, "LEARN", true) == 0 || string.Compare(preact, "FLOW", true) == 0)
                    {
                        retval.Add(this[SP_PREADJ]);
                        retval.Add(this[SP_PCOUNT]);
                        retval.Add(this[SP_PRESTAB]);
                    }
                }
            }
            else // "BAND"
            {
                retval.Add(this[SP_BANDVAL]);
            }

            if (string.Compare(((SerialCommandList)this[SP_BATCH]).MachineValue, "ON", false) == 0)
            {
                retval.Add(this[SP_BRANCH]);
            }

            retval.Add(this[SP_CLRACCM]);
            retval.Add(this[SP_CLRTARE]);
            retval.Add(this[SP_PSHACCM]);
            retval.Add(this[SP_PSHPRINT]);
            retval.Add(this[SP_PSHTARE]);

            retval.Add(this[SP_ACCESS]);
            retval.Add(this[SP_NAME]);
            retval.Add(this[SP_DSLOT]);
            if (string.Compare(((SerialCommandList)this[SP_DSLOT]).MachineValue, "NONE", true) != 0)
            {
                retval.Add(this[SP_DIGOUT]);
            }
            retval.Add(this[SP_SENSE]);
            // The relative number comes last, after the shared output tail, and is the only
            // parameter no other builder sends.
            retval.Add(this[SP_RELNUM]);

            return retval;
        }

        /// <summary>
        /// WAITSS sends the five clear/push actions but no value.
        /// </summary>
        private List<SerialCommandBase> LoadWaitSSSetpointConfig()
        {
            List<SerialCommandBase> retval = new List<SerialCommandBase>();

            retval.Add(this[SP_KIND]);
            retval.Add(this[SP_ENABLE]);
            retval.Add(this[SP_CLRACCM]);
            retval.Add(this[SP_CLRTARE]);
            retval.Add(this[SP_PSHACCM]);
            retval.Add(this[SP_PSHPRINT]);
            retval.Add(this[SP_PSHTARE]);

            retval.Add(this[SP_ACCESS]);
            retval.Add(this[SP_NAME]);
            retval.Add(this[SP_DSLOT]);
            if (string.Compare(((SerialCommandList)this[SP_DSLOT]).MachineValue, "NONE", true) != 0)
            {
                retval.Add(this[SP_DIGOUT]);
            }
            retval.Add(this[SP_SENSE]);

            return retval;
        }

        // Public...
        //
        public void ChangeSetpointKind(String newMachineKind)
        {
            // Does nothing when the new kind equals the current one, ignoring case, so repeated
            // calls leave parameters untouched.
            if (string.Compare(this[SP_KIND].ToString(), newMachineKind, true) != 0)
            {
                // We're changing Kinds; reload so only some params are DefParse.GetKeyValue.
                // Prevents the problem of Preact ON and a non-Gross kind, then switching to Gross and
                // Preact comes up as Off.
                if (!IsWeightSetpoint(this) || !IsWeightKind(newMachineKind))
                {
                    foreach(SerialCommandBase s in Parameters.Values)
                        s.ReloadDefault();
                }

                // The caller supplies a machine value, which is mapped to its display text before
                // assignment because Value takes the human-readable form.
                String parmVal = ((SerialCommandList)this[SP_KIND]).ParameterList.GetHumanReadable(newMachineKind);
                this[SP_KIND].Value = parmVal;

                // Tested after the kind is set, so it applies to the new kind and reinstates batch
                // ON after defaults were reloaded.
                if (IsBatchControlSetpoint(this))
                {
                    // Note: By convention "Batch" is the last Parameter in BatchControl Setpoints...
                    parmVal = ((SerialCommandList)this[SP_BATCH]).ParameterList.GetHumanReadable("ON");

                    this[SP_BATCH].Value = parmVal;
                }
            }
        }

        public object Clone()
        {
            // The copy carries the same document, indicator and command suffix and takes its
            // parameter state from this instance through the base copy constructor.
            return new Setpoint(ConfigDoc, Indicator, CommandSuffix, this);
        }

        public static bool IsActionAllowed(Setpoint setpoint)
        {
            // Returns true only for GROSS, NET, %REL, PAUSE, DELAY and WAITSS; -GROSS, -NET,
            // COUNTR, AUTOJOG, CONCUR and TIMER all give false.
            String SetpointKind = ((SerialCommandList)setpoint[SP_KIND]).MachineValue;
            if (SetpointKind == STR_GROSS ||
                    SetpointKind == STR_NET ||
                    SetpointKind == STR_PERCENTREL ||
                    SetpointKind == STR_PAUSE ||
                    SetpointKind == STR_DELAY ||
                    SetpointKind == STR_WAITSS)
                return true;

            return false;
        }
        public static bool IsBatchControlSetpoint(Setpoint setpoint)
        {
            // These five kinds get batch forced on whenever they are loaded, uploaded or chosen
            // through ChangeSetpointKind.
            String kind = ((SerialCommandList)setpoint[SP_KIND]).MachineValue;
            if (kind == STR_COUNTER ||
                    kind == STR_PAUSE ||
                    kind == STR_AUTOJOG ||
                    kind == STR_WAITSS ||
                    kind == STR_DELAY)
                return true;

            return false;
        }
        public static bool IsBatchSetpoint(Setpoint setpoint)
        {
            // Reads the batch parameter directly, ignoring case, and does not consult the kind.
            return (string.Compare(((SerialCommandList)setpoint[SP_BATCH]).MachineValue,
                                   "ON", true) == 0) ? true : false;
        }
        public static bool IsConditionalSetpoint(Setpoint setpoint)
        {
            String kind = ((SerialCommandList)setpoint[SP_KIND]).MachineValue;
            // PAUSE and WAITSS are the two conditional kinds; both also count as batch-control
            // kinds.
            if (kind == STR_PAUSE || kind == STR_WAITSS)
                return true;

            return false;
        }
        public static bool IsOverlappedSetpoint(Setpoint setpoint)
        {
            String kind = ((SerialCommandList)setpoint[SP_KIND]).MachineValue;
            // CONCUR and TIMER, the two kinds that share the concurrent builder.
            if (kind == STR_CONCUR || kind == STR_TIMER)
                return true;
            return false;
        }
        public bool IsRelativeKind(String kind)
        {
            // If we don't find the human readable given, assume that the kind was machine readable...
            String machineKind = kind;

            // Accepts either form of kind: a string found as a machine value is used as it is;
            // otherwise it is converted from display text. Any exception, such as an unknown
            // string, yields false.
            try
            {
                if (!((SerialCommandList)this[SP_KIND]).ParameterList.IsMachineReadablePresent(machineKind))
                {
                    machineKind = ((SerialCommandList)this[SP_KIND]).ParameterList.GetMachineReadable(kind);
                }

                // Only %REL counts; the comparison is case-sensitive after conversion.
                if (machineKind == STR_PERCENTREL)
                    return true;
                else
                    return false;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Static counterpart that checks a setpoint's current kind rather than a string.
        /// </summary>
        public static bool IsRelativeSetpoint(Setpoint setpoint)
        {
            if (((SerialCommandList)setpoint[SP_KIND]).MachineValue == STR_PERCENTREL)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Same machine-or-display resolution as IsRelativeKind, and exceptions also give false;
        /// ChangeSetpointKind relies on this to decide whether defaults are reloaded.
        /// </summary>
        public bool IsWeightKind(String kind)
        {
            // If we don't find the human readable given, assume that the kind was machine readable...
            String machineKind = kind;

            try
            {
                if (!((SerialCommandList)this[SP_KIND]).ParameterList.IsMachineReadablePresent(machineKind))
                {
                    machineKind = ((SerialCommandList)this[SP_KIND]).ParameterList.GetMachineReadable(kind);
                }

                // The five weight kinds are exactly the ones sent through the gross or relative
                // builders.
                if (machineKind == STR_GROSS ||
                        machineKind == STR_NET ||
                        machineKind == STR_PERCENTREL ||
                        machineKind == STR_NEGGROSS ||
                        machineKind == STR_NEGNET)
                    return true;
                else
                    return false;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Uses the same five kinds as IsWeightKind but reads the setpoint's current machine value
        /// directly.
        /// </summary>
        public static bool IsWeightSetpoint(Setpoint setpoint)
        {
            String SetpointKind = ((SerialCommandList)setpoint[SP_KIND]).MachineValue;
            if (SetpointKind == STR_GROSS ||
                    SetpointKind == STR_NET ||
                    SetpointKind == STR_PERCENTREL ||
                    SetpointKind == STR_NEGGROSS ||
                    SetpointKind == STR_NEGNET)
                return true;

            return false;
        }
    }
}
