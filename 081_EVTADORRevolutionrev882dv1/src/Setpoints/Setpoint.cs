/*
 * Represents one indicator setpoint as a set of named serial commands, configured from the
 * Setpoints dataset of the config XML. The machine value of SP.KIND decides which commands are
 * sent to the indicator, in what order, and what is printed. After an upload, a load from saved
 * config or a kind change, PAUSE and DELAY setpoints get their SP.BATCH parameter rewritten to the
 * translated form of ON. Static helpers classify a setpoint by its kind and batch values.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using EVTADOR.Revolution.rev882d.v1.Base;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev882d.v1;

namespace EVTADOR.Revolution.rev882d.v1.Setpoints
{
    [Serializable()]
    public class Setpoint : EVTADOR.Revolution.rev882d.v1.Base.IndicatorChildBase, IChildPrint, ICloneable
	{
        /// <summary>
        /// Machine values of SP.KIND. The send switch and IsBatchControlSetpoint compare against
        /// these exactly, so they must match the indicator's spelling, including the space in "%
        /// RATE" and "CELL MV".
        /// </summary>
        private const string STR_RATE = "RATE";
        private const string STR_PERCENTRATE = "% RATE";
        private const string STR_LOAD = "LOAD";
        private const string STR_SPEED = "SPEED";
        private const string STR_TOTAL = "TOTAL";
        private const string STR_CELLMV = "CELL MV";
        private const string STR_PAUSE = "PAUSE";
        private const string STR_DELAY = "DELAY";

        /// <summary>
        /// Parameter keys used to index this setpoint's commands; the form class also looks up
        /// "SP.KIND" by literal string.
        /// </summary>
        public const string SP_ACCESS = "SP.ACCESS";
        public const string SP_BATCH = "SP.BATSEQ";
        public const string SP_ENABLE = "SP.ENABLE";
        public const string SP_DIGOUT = "SP.DIGOUT";
        public const string SP_DSLOT = "SP.DSLOT";
        public const string SP_KIND = "SP.KIND";
        public const string SP_NAME = "SP.NAME";
        public const string SP_PREACT = "SP.PREACT";
        public const string SP_PREVAL = "SP.PREVAL";
        public const string SP_PSHPRINT = "SP.PSHPRINT";
        public const string SP_SENSE = "SP.SENSE";
        public const string SP_SOURCE = "SP.SOURCE";
        public const string SP_TRIP = "SP.TRIP";
        public const string SP_VALUE = "SP.VALUE";

        /// <summary>
        /// Locates the Setpoints dataset in the config document that both constructors hand to the
        /// base class.
        /// </summary>
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='Setpoints']";

		/// <summary>
		/// Used by Clone to build a new instance from an existing setpoint, with the same document,
		/// indicator and suffix.
		/// </summary>
		public Setpoint( System.Xml.XmlDocument xmlDoc, Indicator indicator, string commandSuffix, Setpoint setpoint ) : base( xmlDoc, XPATH, setpoint, indicator, commandSuffix )
		{
		}

        public Setpoint(System.Xml.XmlDocument xmlDoc, Indicator indicator, string commandSuffix)
            : base(xmlDoc, XPATH, indicator, 20, commandSuffix)
        {
        }

        #region Overridden Methods
        /// <summary>
        /// Runs the base upload first, then rewrites SP.BATCH for batch control kinds; the base
        /// result is returned unchanged, so the rewrite happens even when the upload reported
        /// failure.
        /// </summary>
        protected override bool GetFromIndicatorImpl(IIndicatorComm IndicatorComm, bool ignoreUploadErrors)
        {
            bool bSuccess = base.GetFromIndicatorImpl(IndicatorComm, ignoreUploadErrors);

            // Only PAUSE and DELAY qualify, so other kinds keep whatever SP.BATCH value was
            // uploaded.
            if (Setpoint.IsBatchControlSetpoint(this))
            {
                string nowValue = ((SerialCommandList)this[Setpoint.SP_BATCH]).ParameterList.GetHumanReadable("ON");
                this[Setpoint.SP_BATCH].Value = nowValue;    // Just so it is translated from the verbose ON to the configured "Now" value of the Translation section.
            }

            return bSuccess;
        }

        /// <summary>
        /// Applies the same SP.BATCH rewrite as the upload path, after the base class has filled
        /// the parameters from the dictionary.
        /// </summary>
        protected override void LoadImpl(Dictionary<string, string> dicConfig)
        {
            base.LoadImpl(dicConfig);

            if (Setpoint.IsBatchControlSetpoint(this))
            {
                string nowValue = ((SerialCommandList)this[Setpoint.SP_BATCH]).ParameterList.GetHumanReadable("ON");
                this[Setpoint.SP_BATCH].Value = nowValue;    // Just so it is translated from the verbose ON to the configured "Now" value of the Translation section.
            }
        }

        /// <summary>
        /// Builds an ordered list of commands for the current kind and sends them one at a time;
        /// SP.KIND always goes first because the other parameters available on the indicator depend
        /// on it.
        /// </summary>
        protected override bool SendToIndicatorImpl(IIndicatorComm IndicatorComm, System.Func<string, bool> callbackFunc)
        {
            List<SerialCommandBase> setpointConfigToSend = new List<SerialCommandBase>();

            // Send puts them in this order, because the actual set up for these things on the indicator is different if the MODE is off.  IOW, AMOUNT and ENABLE disappear.
            // Keep in this order.
            string kind = ((SerialCommandList)this[Setpoint.SP_KIND]).MachineValue;
            // A machine value matched by no case, for example an unexpected spelling, leaves the
            // list empty, so nothing is sent and the method returns true.
            switch (kind)
            {
                case "OFF":
                    setpointConfigToSend.AddRange(LoadOffSetpointConfig());
                    break;

                case STR_RATE:
                case STR_LOAD:
                case STR_PERCENTRATE:
                case STR_SPEED:
                case STR_CELLMV:
                    setpointConfigToSend.AddRange(LoadRateLoadSpeedSetpointConfig());
                    break;

                case STR_TOTAL:
                    setpointConfigToSend.AddRange(LoadTotalSetpointConfig());
                    break;

                case STR_PAUSE:
                    setpointConfigToSend.AddRange(LoadPauseSetpointConfig());
                    break;

                case STR_DELAY:
                    setpointConfigToSend.AddRange(LoadDelaySetpointConfig());
                    break;
            }

            // Now send them.
            foreach (SerialCommandBase scb in setpointConfigToSend)
            {
                // Stops at the first failing command; commands earlier in the list have already
                // reached the indicator and are not rolled back.
                if (!scb.SendToIndicator(IndicatorComm, callbackFunc))
                {
                    // Exit the function; we failed.  The command itself will log the error.
                    return false;
                }
            }

            // Reached only when every command in the list was sent successfully, or when the list
            // was empty.
            return true;

        }

        /// <summary>
        /// Builds a text block with a section header, the kind, and for any kind other than OFF
        /// twelve parameter lines, ending with a blank line.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            // MaxPrintLength sets only the starting capacity; the builder grows if the text is
            // longer.
            System.Text.StringBuilder sb = new System.Text.StringBuilder(Setpoint.MaxPrintLength);

            sb.Append(pc.SectionToken + "Setpoint" + CommandSuffix + "\r\n");

            sb.Append("Setpoint Kind: " + Parameters[Setpoint.SP_KIND].ToString() + "\r\n");

            // Case-sensitive comparison, so only an exact "OFF" machine value skips the detail
            // lines.
            if (string.Compare(((SerialCommandList)Parameters[Setpoint.SP_KIND]).MachineValue, "OFF", false) != 0)
            {
                sb.Append("Value: " + Parameters[Setpoint.SP_VALUE].ToString() + "\r\n");
                sb.Append("Trip: " + Parameters[Setpoint.SP_TRIP].ToString() + "\r\n");
                sb.Append("Preact: " + Parameters[Setpoint.SP_PREACT].ToString() + "\r\n");
                sb.Append("Preact Value: " + Parameters[Setpoint.SP_PREVAL].ToString() + "\r\n");
                sb.Append("Batch: " + Parameters[Setpoint.SP_BATCH].ToString() + "\r\n");
                sb.Append("Push Print: " + Parameters[Setpoint.SP_PSHPRINT].ToString() + "\r\n");
                sb.Append("Name: " + Parameters[Setpoint.SP_NAME].ToString() + "\r\n");
                sb.Append("Access: " + Parameters[Setpoint.SP_ACCESS].ToString() + "\r\n");
                sb.Append("Digital Output Slot: " + Parameters[Setpoint.SP_DSLOT].ToString() + "\r\n");
                sb.Append("Digital Output Point: " + Parameters[Setpoint.SP_DIGOUT].ToString() + "\r\n");
                sb.Append("Sense: " + Parameters[Setpoint.SP_SENSE].ToString() + "\r\n");
                sb.Append("Enable: " + Parameters[Setpoint.SP_ENABLE].ToString() + "\r\n");
            }

            sb.Append("\r\n");

            return sb.ToString();
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// DELAY order: kind, enable, value, push print, access, name, slot, an optional output
        /// point, and sense; it has no trip or batch commands.
        /// </summary>
        private List<SerialCommandBase> LoadDelaySetpointConfig()
        {
            List<SerialCommandBase> commands = new List<SerialCommandBase>();

            commands.Add(this[Setpoint.SP_KIND]);
            commands.Add(this[Setpoint.SP_ENABLE]);
            commands.Add(this[Setpoint.SP_VALUE]);
            commands.Add(this[Setpoint.SP_PSHPRINT]);
            commands.Add(this[Setpoint.SP_ACCESS]);
            commands.Add(this[Setpoint.SP_NAME]);
            commands.Add(this[Setpoint.SP_DSLOT]);

            // The output point is sent only when a slot is chosen; "NONE" is matched
            // case-insensitively, so "none" also skips SP.DIGOUT.
            if (string.Compare(((SerialCommandList)this[Setpoint.SP_DSLOT]).MachineValue, "NONE", true) != 0)
            {
                commands.Add(this[Setpoint.SP_DIGOUT]);
            }

            commands.Add(this[Setpoint.SP_SENSE]);

            return commands;
        }

        /// <summary>
        /// Shared by RATE, % RATE, LOAD, SPEED and CELL MV; unlike TOTAL it never sends source or
        /// preact commands.
        /// </summary>
        private List<SerialCommandBase> LoadRateLoadSpeedSetpointConfig()
        {
            List<SerialCommandBase> commands = new List<SerialCommandBase>();

            commands.Add(this[Setpoint.SP_KIND]);
            commands.Add(this[Setpoint.SP_ENABLE]);
            // Value is the threshold for the kind.
            commands.Add(this[Setpoint.SP_VALUE]);
            commands.Add(this[Setpoint.SP_TRIP]);
            commands.Add(this[Setpoint.SP_BATCH]);
            commands.Add(this[Setpoint.SP_PSHPRINT]);
            commands.Add(this[Setpoint.SP_ACCESS]);
            commands.Add(this[Setpoint.SP_NAME]);
            commands.Add(this[Setpoint.SP_DSLOT]);

            if (string.Compare(((SerialCommandList)this[Setpoint.SP_DSLOT]).MachineValue, "NONE", true) != 0)
            {
                commands.Add(this[Setpoint.SP_DIGOUT]);
            }

            commands.Add(this[Setpoint.SP_SENSE]);

            return commands;
        }

        /// <summary>
        /// An OFF setpoint sends only its kind, so a send cannot fail on parameters the indicator
        /// does not offer in that mode.
        /// </summary>
        private List<SerialCommandBase> LoadOffSetpointConfig()
        {
            return new List<SerialCommandBase>() { this[Setpoint.SP_KIND] };
        }

        // No value scb for the pause.
        private List<SerialCommandBase> LoadPauseSetpointConfig()
        {
            // PAUSE order: kind, enable, access, name, slot, an optional output point, and sense.
            List<SerialCommandBase> commands = new List<SerialCommandBase>();

            commands.Add(this[Setpoint.SP_KIND]);
            commands.Add(this[Setpoint.SP_ENABLE]);
            commands.Add(this[Setpoint.SP_ACCESS]);
            commands.Add(this[Setpoint.SP_NAME]);
            commands.Add(this[Setpoint.SP_DSLOT]);

            if (string.Compare(((SerialCommandList)this[Setpoint.SP_DSLOT]).MachineValue, "NONE", true) != 0)
            {
                commands.Add(this[Setpoint.SP_DIGOUT]);
            }

            commands.Add(this[Setpoint.SP_SENSE]);

            return commands;
        }

        /// <summary>
        /// TOTAL is the only kind that sends SP.SOURCE, and the only one whose preact commands
        /// depend on the trip value.
        /// </summary>
        private List<SerialCommandBase> LoadTotalSetpointConfig()
        {
            List<SerialCommandBase> commands = new List<SerialCommandBase>();

            commands.Add(this[Setpoint.SP_KIND]);
            commands.Add(this[Setpoint.SP_ENABLE]);
            commands.Add(this[Setpoint.SP_VALUE]);
            commands.Add(this[Setpoint.SP_SOURCE]);
            commands.Add(this[Setpoint.SP_TRIP]);

            // The trip value is read after SP.TRIP has been queued, but the commands are not sent
            // until the caller's loop, so the value is the same either way.
            string trip = ((SerialCommandList)this[Setpoint.SP_TRIP]).MachineValue;

            // Preact applies only to LOWER or HIGHER trips. Example: trip LOWER with preact OFF
            // gives kind, enable, value, source, trip, preact, batch, and so on, with no
            // SP.PREVAL.
            if (string.Compare(trip, "LOWER", true) == 0 || string.Compare(trip, "HIGHER", true) == 0)
            {
                commands.Add(this[Setpoint.SP_PREACT]);

                // SP.PREVAL follows SP.PREACT only when preact is not OFF (case-insensitive),
                // keeping the preact value after the mode it belongs to.
                if (string.Compare(((SerialCommandList)this[Setpoint.SP_PREACT]).MachineValue, "OFF", true) != 0)
                {
                    commands.Add(this[Setpoint.SP_PREVAL]);
                }
            }
            commands.Add(this[Setpoint.SP_BATCH]);
            commands.Add(this[Setpoint.SP_PSHPRINT]);
            commands.Add(this[Setpoint.SP_ACCESS]);
            commands.Add(this[Setpoint.SP_NAME]);
            commands.Add(this[Setpoint.SP_DSLOT]);

            if (string.Compare(((SerialCommandList)this[Setpoint.SP_DSLOT]).MachineValue, "NONE", true) != 0)
            {
                commands.Add(this[Setpoint.SP_DIGOUT]);
            }

            commands.Add(this[Setpoint.SP_SENSE]);

            return commands;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Switches the setpoint to another kind by its machine value; if the new kind equals the
        /// current one (case-insensitive), nothing changes.
        /// </summary>
        public void ChangeSetpointKind(string newMachineKind)
        {
            // Compares the string form of SP.KIND with the machine value passed in.
            if (string.Compare(this[Setpoint.SP_KIND].ToString(), newMachineKind, true) != 0)
            {
                // With IsWeightSetpoint as shown returning false, this test is always true, so
                // each parameter goes back to its default whenever the kind changes.
                if (!IsWeightSetpoint(this) || !IsWeightKind(newMachineKind))
                {
                    foreach (SerialCommandBase scb in this.Parameters.Values)
                    {
                        scb.ReloadDefault();
                    }
                }

                // The defaults are reset before the new kind is set, so the reset cannot overwrite
                // it.
                string nowValue = ((SerialCommandList)this[Setpoint.SP_KIND]).ParameterList.GetHumanReadable(newMachineKind);
                this[Setpoint.SP_KIND].Value = nowValue;    // Just so it is translated from the verbose "Continuous Weighing System" to the configured "STD WGH" value of the Translation section (or whatever I choose to call it).

                // Checked after the new kind is set, so a change to PAUSE or DELAY also gets the
                // SP.BATCH rewrite, on top of the defaults just loaded.
                if (Setpoint.IsBatchControlSetpoint(this))
                {
                    nowValue = ((SerialCommandList)this[Setpoint.SP_BATCH]).ParameterList.GetHumanReadable("ON");
                    this[Setpoint.SP_BATCH].Value = nowValue;    // Just so it is translated from the verbose ON to the configured "Now" value of the Translation section.
                }
            }
        }

        /// <summary>
        /// Returns a new Setpoint built by the constructor that takes an existing setpoint, sharing
        /// this instance's config document, indicator and command suffix.
        /// </summary>
        public object Clone()
        {
            return new Setpoint(this.ConfigDoc, this.Indicator, this.CommandSuffix, this);
        }

        /// <summary>
        /// True only for the PAUSE and DELAY kinds; the comparison is case-sensitive.
        /// </summary>
        public static bool IsBatchControlSetpoint(Setpoint setpoint)
        {
            string message = ((SerialCommandList)(setpoint[Setpoint.SP_KIND])).MachineValue;

            if (message == Setpoint.STR_PAUSE || message == Setpoint.STR_DELAY)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// True when SP.BATCH's machine value is ON, in any case; for example "on" also counts.
        /// </summary>
        public static bool IsBatchSetpoint(Setpoint setpoint)
        {
            return string.Compare(((SerialCommandList)(setpoint[Setpoint.SP_BATCH])).MachineValue, "ON", true) == 0 ? true : false;
        }

        public bool IsRelativeKind(string kind)
        {
            return false;
        }

        public static bool IsRelativeSetpoint(Setpoint setpoint)
        {
            return false;
        }

        public bool IsWeightKind(string kind)
        {
            return false;
        }

        public static bool IsWeightSetpoint(Setpoint setpoint)
        {
            return false;
        }
        #endregion
	}
}
