// From 075_EVTADORRevolutionrev880/src/Setpoints/Setpoint.cs, namespace renamed; cut to the 480's setpoint kinds (gross, net, negative gross and net, delay) and its settings, named as the 480's Setpoint Definition screen names them.
using System;
using System.Text;
using System.Xml;
using System.Collections.Generic;
using System.Collections.Specialized;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev480.v311.Base;

namespace EVTADOR.Revolution.rev480.v311.Setpoints
{
    /// <summary>
    /// Holds one setpoint's parameters, keyed by device command names, and sends them as a
    /// kind-dependent command list. Batch is kept ON whenever the kind is DELAY.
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
        /// Reads from the Setpoints dataset selected by XPATH. The other constructor also takes an
        /// existing setpoint to start from; Clone uses that one.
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
            // The base result is returned unchanged, even though Batch may be rewritten
            // afterwards.
            bool retval = base.GetFromIndicatorImpl(IndicatorComm, ignoreUploadErrors);

            // Batch-control kinds (DELAY) have Batch forced ON after upload. Whatever the device
            // reported for SP.BATSEQ is overwritten before the caller sees it.
            if (IsBatchControlSetpoint(this))
            {
                // Note: By convention "Batch" is the last Parameter in BatchControl Setpoints...
                string parameterValue = ((SerialCommandList)this[SP_BATCH]).ParameterList.GetHumanReadable("ON");

                // ON is mapped to its human-readable text from the parameter list, and that text
                // is what gets stored in Value.
                this[SP_BATCH].Value = parameterValue;
            }

            return retval;
        }

        protected override void LoadImpl(ListDictionary dicConfig)
        {
            // Runs first so the kind is loaded before it is tested.
            base.LoadImpl(dicConfig);

            // A saved configuration that holds Batch OFF for a DELAY setpoint comes back as ON.
            if (IsBatchControlSetpoint(this))
            {
                // Note: By convention "Batch" is the last Parameter in BatchControl Setpoints...
                string parameterValue = ((SerialCommandList)this[SP_BATCH]).ParameterList.GetHumanReadable("ON");

                this[SP_BATCH].Value = parameterValue;
            }
        }

        /// <summary>
        /// Chooses the commands to send from the current machine value of Kind.
        /// </summary>
        protected override bool SendToIndicatorImpl(IIndicatorComm IndicatorComm,
                                                       DownloadErrorHandlerCallback callbackFunc)
        {
            List<SerialCommandBase> loadCommands = new List<SerialCommandBase>();

            // A kind matching no case leaves the list empty, so nothing is sent and true is
            // returned.
            switch ( ((SerialCommandList)this[SP_KIND]).MachineValue )
            {
                // OFF sends only Kind.
                case "OFF":
                    loadCommands.AddRange(LoadOffSetpointConfig());
                    break;
                // The two plain and two negative weight kinds share one list.
                case STR_GROSS:
                case STR_NET:
                case STR_NEGGROSS:
                case STR_NEGNET:
                    loadCommands.AddRange(LoadGrossSetpointConfig());
                    break;
                // DELAY sends no Batch, Trip, Hysteresis or Preact.
                case STR_DELAY:
                    loadCommands.AddRange(LoadDelaySetpointConfig());
                    break;
            }

            // Commands go out in list order. The first failure returns false, and every later
            // command stays unsent while earlier ones have already been sent.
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
            // MaxPrintLength only sets the starting capacity; the builder grows past it if needed.
            StringBuilder builder = new StringBuilder(MaxPrintLength);
            // The section token and CommandSuffix form the header, which tells apart the several
            // setpoints in one printout.
            builder.Append(pc.SectionToken + "Setpoint" + CommandSuffix + "\r\n");

            // Kind is always printed. The remaining lines appear only when Kind's machine value is
            // not exactly OFF; the compare is case-sensitive.
            builder.Append("Setpoint Kind: " + Parameters[SP_KIND].ToString() + "\r\n");
            // If Kind is actually set...
            if (string.Compare(((SerialCommandList)(Parameters[SP_KIND])).MachineValue, "OFF", false) != 0)
            {
                builder.Append("Value: " + Parameters[SP_VALUE].ToString() + "\r\n");
                builder.Append("Trip: " + Parameters[SP_TRIP].ToString() + "\r\n");
                builder.Append("Hysteresis: " + Parameters[SP_HYSTER].ToString() + "\r\n");
                builder.Append("Preact: " + Parameters[SP_PREACT].ToString() + "\r\n");
                // Printed for DELAY too, where load, upload and kind change leave it ON.
                builder.Append("Batch: " + Parameters[SP_BATCH].ToString() + "\r\n");
                builder.Append("Push Accumulator: " + Parameters[SP_PSHACCM].ToString() + "\r\n");
                builder.Append("Push Print: " + Parameters[SP_PSHPRINT].ToString() + "\r\n");
                builder.Append("Push Tare: " + Parameters[SP_PSHTARE].ToString() + "\r\n");
                builder.Append("Digital Output Point: " + Parameters[SP_DIGOUT].ToString() + "\r\n");
                builder.Append("Wait for Standstill: " + Parameters[SP_WAITSS].ToString() + "\r\n");
                builder.Append("Enable: " + Parameters[SP_ENABLE].ToString() + "\r\n");
            }
            // A blank line closes the section.
            builder.Append("\r\n");
            return builder.ToString();
        }

        //*************************************************************************
        // Parameters
        //*************************************************************************

        // Public...
        //
        /// <summary>
        /// The parameter is named Batch, but its device command is SP.BATSEQ.
        /// </summary>
        public const string SP_BATCH = "SP.BATSEQ";
        public const string SP_ENABLE = "SP.ENABLE";
        public const string SP_DIGOUT = "SP.DIGOUT";
        public const string SP_HYSTER = "SP.HYSTER";
        /// <summary>
        /// Its machine value selects both the download list and whether the detail lines are
        /// printed.
        /// </summary>
        public const string SP_KIND = "SP.KIND";
        public const string SP_PREACT = "SP.PREACT";
        /// <summary>
        /// The constant names differ from the command strings, so always use the constants as keys.
        /// </summary>
        public const string SP_PSHACCM = "SP.PUSHAC";
        public const string SP_PSHPRINT = "SP.PUSHPR";
        public const string SP_PSHTARE = "SP.PUSHTR";
        public const string SP_TRIP = "SP.TRIP";
        public const string SP_VALUE = "SP.VALUE";
        public const string SP_WAITSS = "SP.WAITSS";

        // Private...
        //
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='Setpoints']";

        // Predefined strings which match items in .def file ...
        //
        private const string STR_DELAY = "DELAY";
        /// <summary>
        /// Kind machine values, compared with == and so case-sensitive. The negative kinds are
        /// separate values, not variants of GROSS and NET.
        /// </summary>
        private const string STR_GROSS = "GROSS";
        private const string STR_NEGGROSS = "-GROSS";
        private const string STR_NEGNET = "-NET";
        private const string STR_NET = "NET";

        //*************************************************************************
        // Methods
        //*************************************************************************

        // Private...
        //
        private List<SerialCommandBase> LoadDelaySetpointConfig()
        {
            // Kind goes first, followed by the settings DELAY shares with the weight kinds.
            List<SerialCommandBase> retval = new List<SerialCommandBase>();

            retval.Add(this[SP_KIND]);
            retval.Add(this[SP_ENABLE]);
            retval.Add(this[SP_VALUE]);
            retval.Add(this[SP_PSHACCM]);
            retval.Add(this[SP_PSHPRINT]);
            retval.Add(this[SP_PSHTARE]);
            retval.Add(this[SP_DIGOUT]);
            retval.Add(this[SP_WAITSS]);

            return retval;
        }

        private List<SerialCommandBase> LoadGrossSetpointConfig()
        {
            List<SerialCommandBase> retval = new List<SerialCommandBase>();

            // Kind, Enable and Value come first, then the four weight-only settings, then the
            // shared push, output and standstill settings.
            retval.Add(this[SP_KIND]);
            retval.Add(this[SP_ENABLE]);
            retval.Add(this[SP_VALUE]);
            retval.Add(this[SP_BATCH]);
            retval.Add(this[SP_TRIP]);
            retval.Add(this[SP_HYSTER]);
            retval.Add(this[SP_PREACT]);

            retval.Add(this[SP_PSHACCM]);
            retval.Add(this[SP_PSHPRINT]);
            retval.Add(this[SP_PSHTARE]);
            retval.Add(this[SP_DIGOUT]);
            retval.Add(this[SP_WAITSS]);

            return retval;
        }

        private List<SerialCommandBase> LoadOffSetpointConfig()
        {
            // Only the kind is sent, so an OFF setpoint's other values are not downloaded.
            return new List<SerialCommandBase> { this[ SP_KIND ] };
        }

        // Public...
        //
        public void ChangeSetpointKind(String newMachineKind)
        {
            // Does nothing when Kind's current text equals newMachineKind, ignoring case.
            if (string.Compare(this[SP_KIND].ToString(), newMachineKind, true) != 0)
            {
                // We're changing Kinds; reload so only some params are DefParse.GetKeyValue.
                // Prevents the problem of Preact ON and a non-Gross kind, then switching to Gross and
                // Preact comes up as Off.
                if (!IsWeightSetpoint(this) || !IsWeightKind(newMachineKind))
                {
                    // Every parameter returns to its default unless both the old and the new kind
                    // are weight kinds. IsWeightSetpoint still sees the old kind at this point.
                    // For example, GROSS to NET keeps all settings, while GROSS to DELAY or OFF to
                    // GROSS resets them.
                    foreach(SerialCommandBase s in Parameters.Values)
                        s.ReloadDefault();
                }

                // The new kind is set after the reset, so the reset cannot overwrite it.
                String parmVal = ((SerialCommandList)this[SP_KIND]).ParameterList.GetHumanReadable(newMachineKind);
                this[SP_KIND].Value = parmVal;

                // This now tests the new kind, so switching to DELAY forces Batch ON.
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
            // The copy gets the same ConfigDoc, Indicator and CommandSuffix, and this setpoint is
            // passed in as its source.
            return new Setpoint(ConfigDoc, Indicator, CommandSuffix, this);
        }

        /// <summary>
        /// Only an exact DELAY counts; the compare is case-sensitive.
        /// </summary>
        public static bool IsBatchControlSetpoint(Setpoint setpoint)
        {
            String kind = ((SerialCommandList)setpoint[SP_KIND]).MachineValue;
            if (kind == STR_DELAY)
                return true;

            return false;
        }
        public static bool IsBatchSetpoint(Setpoint setpoint)
        {
            // Batch's machine value is compared with ON, ignoring case.
            return (string.Compare(((SerialCommandList)setpoint[SP_BATCH]).MachineValue,
                                   "ON", true) == 0) ? true : false;
        }
        /// <summary>
        /// Accepts either form. A value present as a machine value is used as is; anything else is
        /// first mapped from human-readable text.
        /// </summary>
        public bool IsWeightKind(String kind)
        {
            // If we don't find the human readable given, assume that the kind was machine readable...
            String machineKind = kind;

            try
            {
                // For example, NET is found directly, while a display name is translated before
                // the comparison.
                if (!((SerialCommandList)this[SP_KIND]).ParameterList.IsMachineReadablePresent(machineKind))
                {
                    machineKind = ((SerialCommandList)this[SP_KIND]).ParameterList.GetMachineReadable(kind);
                }

                if (machineKind == STR_GROSS ||
                        machineKind == STR_NET ||
                        machineKind == STR_NEGGROSS ||
                        machineKind == STR_NEGNET)
                    return true;
                else
                    return false;
            }
            catch (Exception)
            {
                // Any lookup failure counts as not a weight kind, which makes ChangeSetpointKind
                // reset every parameter.
                return false;
            }
        }
        /// <summary>
        /// Uses the same four values as IsWeightKind but reads the stored machine value, with no
        /// mapping.
        /// </summary>
        public static bool IsWeightSetpoint(Setpoint setpoint)
        {
            String SetpointKind = ((SerialCommandList)setpoint[SP_KIND]).MachineValue;
            if (SetpointKind == STR_GROSS ||
                    SetpointKind == STR_NET ||
                    SetpointKind == STR_NEGGROSS ||
                    SetpointKind == STR_NEGNET)
                return true;

            return false;
        }
    }
}
