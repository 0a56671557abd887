/*
 * Models one setpoint of an indicator, built by the base class from the Setpoints dataset of a
 * configuration XML document. When sending, it reads the machine value of SP.KIND and picks one
 * builder method, which appends the config data of the parameters that kind uses, one
 * CRLF-terminated line each, into a single string. That string is handed to TransmitParameters in
 * one call. After loading from a dictionary, uploading from the indicator, or changing kind,
 * setpoints whose kind is COUNTER, WAITSS or DELAY have SP.BATCH forced to the human-readable form
 * of "ON". Static predicates classify a setpoint by its kind's machine value, and GetPrintData
 * renders a text block for printing.
 */
using System;
using System.Collections.Specialized;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.revcounterpart.v202.Base;

namespace EVTADOR.Revolution.revcounterpart.v202.Setpoints
{
    /// <summary>
    /// Parameters are reached through the string indexer using the SP_ constants. Several paths
    /// cast the SP.KIND, SP.TRIP, SP.PREACT and SP.BATCH entries to SerialCommandList, so those
    /// entries must be list parameters or an InvalidCastException is thrown.
    /// </summary>
    [Serializable()]
    public class Setpoint : IndicatorChildBase, Revolution.Interfaces.IChildPrint, System.ICloneable
    {
        /// <summary>
        /// Terminates every config line sent to the indicator and every printed line.
        /// </summary>
        private const string CRLF = "\r\n";
        #region "Parameters"
        /// <summary>
        /// Parameter names, used as keys both with this class's indexer and with the Parameters
        /// dictionary.
        /// </summary>
        public const string SP_ACCESS = "SP.ACCESS";
        public const string SP_BANDVAL = "SP.BANDVAL";
        public const string SP_BATCH = "SP.BATCH";
        public const string SP_DIGOUT = "SP.DIGOUT";
        public const string SP_HYSTER = "SP.HYSTER";
        public const string SP_KIND = "SP.KIND";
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
        public const string SP_SOURCE = "SP.SOURCE";
        public const string SP_TRIP = "SP.TRIP";
        public const string SP_VALUE = "SP.VALUE";
        #endregion
        #region "String Constants"
        /// <summary>
        /// Machine-readable kind values compared with SP.KIND's MachineValue. The switch statements
        /// that use them compare ordinally, so case must match exactly.
        /// </summary>
        private const string STR_COUNTER = "COUNTER";
        private const string STR_DELAY = "DELAY";
        private const string STR_GROSS = "GROSS";
        private const string STR_INMOTON = "INMOTON";
        private const string STR_NET = "NET";
        private const string STR_PERCENTREL = "%REL";
        private const string STR_PIECECNT = "PIECECNT";
        private const string STR_WAITSS = "WAITSS";
        #endregion
        /// <summary>
        /// Selects the Setpoints dataset; both constructors pass it to the base class.
        /// </summary>
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='Setpoints']";
        #region "Construction and Destruction"
        /// <summary>
        /// Default constructor to build a setpoint.
        /// </summary>
        /// <param name="xmlDoc">Configuration data to create this setpoint from.</param>
        /// <param name="indicator">Indicator this setpoint belongs to.</param>
        /// <param name="commandSuffix">Command Suffix for this setpoint.</param>
        public Setpoint(XmlDocument xmlDoc, Indicator indicator, string commandSuffix)
            : base(xmlDoc, XPATH, indicator, 20, commandSuffix)
        {
            // All setup is done by the base constructor, which receives the document, this XPath,
            // the indicator, the number 20 and the suffix.
            return;
        }

        /// <summary>
        /// Constructor to help in cloning a setpoint.
        /// </summary>
        public Setpoint(XmlDocument xmlDoc, Indicator indicator, string commandSuffix, Setpoint setpoint)
            : base(xmlDoc, XPATH, (IndicatorChildBase)setpoint, indicator, commandSuffix)
        {
            // Used by Clone, which passes this setpoint's own document, indicator and suffix
            // together with the setpoint itself.
            return;
        }
        #endregion
        #region "Overriden Methods From Abstract Base Classes"
        protected override bool GetFromIndicatorImpl(Revolution.Interfaces.IIndicatorComm IndicatorComm, bool ignoreUploadErrors)
        {
            // The base upload runs first so SP.KIND holds the indicator's value before the
            // batch-control check. Its success flag is returned unchanged, and the batch override
            // below runs even when the upload reported failure.
            bool success = base.GetFromIndicatorImpl(IndicatorComm, ignoreUploadErrors);

            if (IsBatchControlSetpoint(this))
            {
                // For batch-control kinds SP.BATCH is set to ON whatever value was read from the
                // indicator.
                SerialCommandList scl = (SerialCommandList)this[SP_BATCH];
                string hrv = scl.ParameterList.GetHumanReadable("ON");
                this[SP_BATCH].Value = hrv;
            }

            return success;
        }

        protected override void LoadImpl(ListDictionary dicConfig)
        {
            // Loads stored configuration first, then applies the same batch-control override as an
            // upload, so both paths leave SP.BATCH ON for COUNTER, WAITSS and DELAY.
            base.LoadImpl(dicConfig);

            if (IsBatchControlSetpoint(this))
            {
                SerialCommandList scl = (SerialCommandList)this[SP_BATCH];
                string hrv = scl.ParameterList.GetHumanReadable("ON");
                this[SP_BATCH].Value = hrv;
            }
        }

        protected override bool SendToIndicatorImpl(Revolution.Interfaces.IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc)
        {
            StringBuilder sb = new StringBuilder();
            // Uses the machine value, and the switch compares ordinally. A kind in a different
            // letter case therefore falls to the default branch.
            string kind = ((SerialCommandList)this[SP_KIND]).MachineValue;

            switch (kind)
            {
                case STR_GROSS:
                case STR_NET:
                case STR_PIECECNT:
                    LoadGrossSetpointConfig(sb);
                    break;

                case STR_PERCENTREL:
                    LoadRelativeSetpointConfig(sb);
                    break;

                case STR_WAITSS:
                    LoadWaitSSSetpointConfig(sb);
                    break;

                case STR_DELAY:
                    LoadDelaySetpointConfig(sb);
                    break;

                case STR_COUNTER:
                    LoadCounterSetpointConfig(sb);
                    break;

                case STR_INMOTON:
                    LoadCOZSetpointConfig(sb);
                    break;

                // OFF and any unrecognised kind send only the SP.KIND line.
                case "OFF":
                default:
                    LoadOffSetpointConfig(sb);
                    break;
            }

            // Every line goes out in one call. Its result becomes the method's result.
            if (!TransmitParameters(IndicatorComm, callbackFunc, sb.ToString()))
            {
                return false;
            }

            return true;
        }

        #endregion
        #region "Interface IChildPrint"
        string EVTADOR.Revolution.Interfaces.IChildPrint.GetPrintData(Revolution.Interfaces.IPrintController pc)
        {
            // MaxPrintLength only sets the builder's initial capacity; longer output still grows
            // the buffer.
            StringBuilder sb = new StringBuilder(MaxPrintLength);
            // Header line: the section token, then "Setpoint" and the suffix. For example, suffix
            // "3" gives token + "Setpoint3" + CRLF.
            sb.Append(string.Format("{0}Setpoint{1}{2}", pc.SectionToken, CommandSuffix, CRLF));
            // Each parameter object is written through its string formatting, not through
            // GetConfigData.
            sb.Append(string.Format("Setpoint Kind{0}{1}{2}", ": ", Parameters[SP_KIND], CRLF));

            // Case-sensitive comparison, so only a machine value of exactly "OFF" suppresses the
            // detail lines. Every other kind prints all eighteen detail lines, whether or not that
            // kind sends them to the indicator.
            if (string.Compare(((SerialCommandList)Parameters[SP_KIND]).MachineValue, "OFF", false) != 0)
            {
                sb.Append(string.Format("Value{0}{1}{2}", ": ", Parameters[SP_VALUE], CRLF));
                sb.Append(string.Format("Source{0}{1}{2}", ": ", Parameters[SP_SOURCE], CRLF));
                sb.Append(string.Format("Trip{0}{1}{2}", ": ", Parameters[SP_TRIP], CRLF));
                sb.Append(string.Format("Band Value{0}{1}{2}", ": ", Parameters[SP_BANDVAL], CRLF));
                sb.Append(string.Format("Hysteresis{0}{1}{2}", ": ", Parameters[SP_HYSTER], CRLF));
                sb.Append(string.Format("Preact{0}{1}{2}", ": ", Parameters[SP_PREACT], CRLF));
                sb.Append(string.Format("Preact Value{0}{1}{2}", ": ", Parameters[SP_PREVAL], CRLF));
                sb.Append(string.Format("Preact Adjust{0}{1}{2}", ": ", Parameters[SP_PREADJ], CRLF));
                sb.Append(string.Format("Preact Stability{0}{1}{2}", ": ", Parameters[SP_PRESTAB], CRLF));
                sb.Append(string.Format("Preact Count{0}{1}{2}", ": ", Parameters[SP_PCOUNT], CRLF));
                sb.Append(string.Format("Batch{0}{1}{2}", ": ", Parameters[SP_BATCH], CRLF));
                sb.Append(string.Format("Push Accumulator{0}{1}{2}", ": ", Parameters[SP_PSHACCM], CRLF));
                sb.Append(string.Format("Push Print{0}{1}{2}", ": ", Parameters[SP_PSHPRINT], CRLF));
                sb.Append(string.Format("Push Tare{0}{1}{2}", ": ", Parameters[SP_PSHTARE], CRLF));
                sb.Append(string.Format("Access{0}{1}{2}", ": ", Parameters[SP_ACCESS], CRLF));
                sb.Append(string.Format("Digital Output Point{0}{1}{2}", ": ", Parameters[SP_DIGOUT], CRLF));
                sb.Append(string.Format("Sense{0}{1}{2}", ": ", Parameters[SP_SENSE], CRLF));
                sb.Append(string.Format("Relative Number{0}{1}{2}", ": ", Parameters[SP_RELNUM], CRLF));
            }

            // Blank line that closes this setpoint's block.
            sb.Append(CRLF);

            return sb.ToString();
        }

        #endregion
        #region "Private Methods"
        /// <summary>
        /// COUNTER sends five lines in this order: kind, value, access, digital output, sense.
        /// </summary>
        private void LoadCounterSetpointConfig(StringBuilder sb)
        {
            sb.Append(this[SP_KIND].GetConfigData() + CRLF);
            sb.Append(this[SP_VALUE].GetConfigData() + CRLF);
            sb.Append(this[SP_ACCESS].GetConfigData() + CRLF);
            sb.Append(this[SP_DIGOUT].GetConfigData() + CRLF);
            sb.Append(this[SP_SENSE].GetConfigData() + CRLF);
            return;
        }

        /// <summary>
        /// INMOTON sends no value. It ends with the source line instead.
        /// </summary>
        private void LoadCOZSetpointConfig(StringBuilder sb)
        {
            sb.Append(this[SP_KIND].GetConfigData() + CRLF);
            sb.Append(this[SP_ACCESS].GetConfigData() + CRLF);
            sb.Append(this[SP_DIGOUT].GetConfigData() + CRLF);
            sb.Append(this[SP_SENSE].GetConfigData() + CRLF);
            sb.Append(this[SP_SOURCE].GetConfigData() + CRLF);
            return;
        }

        /// <summary>
        /// DELAY sends eight lines, ending with source and value.
        /// </summary>
        private void LoadDelaySetpointConfig(StringBuilder sb)
        {
            sb.Append(this[SP_KIND].GetConfigData() + CRLF);
            sb.Append(this[SP_ACCESS].GetConfigData() + CRLF);
            sb.Append(this[SP_DIGOUT].GetConfigData() + CRLF);
            sb.Append(this[SP_PSHACCM].GetConfigData() + CRLF);
            sb.Append(this[SP_PSHPRINT].GetConfigData() + CRLF);
            sb.Append(this[SP_PSHTARE].GetConfigData() + CRLF);
            sb.Append(this[SP_SENSE].GetConfigData() + CRLF);
            sb.Append(this[SP_SOURCE].GetConfigData() + CRLF);
            sb.Append(this[SP_VALUE].GetConfigData() + CRLF);
            return;
        }

        /// <summary>
        /// Used for GROSS, NET and PIECECNT. Trip LOWER with preact LEARN gives 17 lines: kind,
        /// value, source, batch, trip, hysteresis, preact, preact value, adjust, count, stability,
        /// then the six common lines. Any other trip gives 12 lines, with band value in place of
        /// the hysteresis and preact group.
        /// </summary>
        private void LoadGrossSetpointConfig(StringBuilder sb)
        {
            sb.Append(this[SP_KIND].GetConfigData() + CRLF);
            sb.Append(this[SP_VALUE].GetConfigData() + CRLF);
            sb.Append(this[SP_SOURCE].GetConfigData() + CRLF);
            sb.Append(this[SP_BATCH].GetConfigData() + CRLF);
            sb.Append(this[SP_TRIP].GetConfigData() + CRLF);
            // The trip is read only after its own line has been appended, so that line is always
            // sent.
            string trip = ((SerialCommandList)this[SP_TRIP]).MachineValue;

            // Unlike the kind switch, these comparisons ignore case.
            if ((string.Compare(trip, "LOWER", true) == 0) || (string.Compare(trip, "HIGHER", true) == 0))
            {
                sb.Append(this[SP_HYSTER].GetConfigData() + CRLF);
                sb.Append(this[SP_PREACT].GetConfigData() + CRLF);
                string preact = ((SerialCommandList)this[SP_PREACT]).MachineValue;

                // Any preact other than OFF adds the preact value. LEARN additionally adds the
                // adjust, count and stability lines.
                if (string.Compare(preact, "OFF", true) != 0)
                {
                    sb.Append(this[SP_PREVAL].GetConfigData() + CRLF);

                    if (string.Compare(preact, "LEARN", true) == 0)
                    {
                        sb.Append(this[SP_PREADJ].GetConfigData() + CRLF);
                        sb.Append(this[SP_PCOUNT].GetConfigData() + CRLF);
                        sb.Append(this[SP_PRESTAB].GetConfigData() + CRLF);
                    }
                }
            }
            else
            {
                sb.Append(this[SP_BANDVAL].GetConfigData() + CRLF);
            }

            // These six lines follow for every trip and preact choice.
            sb.Append(this[SP_PSHACCM].GetConfigData() + CRLF);
            sb.Append(this[SP_PSHPRINT].GetConfigData() + CRLF);
            sb.Append(this[SP_PSHTARE].GetConfigData() + CRLF);
            sb.Append(this[SP_ACCESS].GetConfigData() + CRLF);
            sb.Append(this[SP_DIGOUT].GetConfigData() + CRLF);
            sb.Append(this[SP_SENSE].GetConfigData() + CRLF);
            return;
        }

        /// <summary>
        /// Only the kind is sent for an OFF setpoint.
        /// </summary>
        private void LoadOffSetpointConfig(StringBuilder sb)
        {
            sb.Append(this[SP_KIND].GetConfigData() + CRLF);
            return;
        }

        /// <summary>
        /// Same layout as the gross builder, except that SP.RELNUM follows the trip line. Trip
        /// LOWER with preact LEARN therefore yields 18 lines.
        /// </summary>
        private void LoadRelativeSetpointConfig(StringBuilder sb)
        {
            sb.Append(this[SP_KIND].GetConfigData() + CRLF);
            sb.Append(this[SP_VALUE].GetConfigData() + CRLF);
            sb.Append(this[SP_SOURCE].GetConfigData() + CRLF);
            sb.Append(this[SP_BATCH].GetConfigData() + CRLF);
            sb.Append(this[SP_TRIP].GetConfigData() + CRLF);
            sb.Append(this[SP_RELNUM].GetConfigData() + CRLF);
            string trip = ((SerialCommandList)this[SP_TRIP]).MachineValue;

            if ((string.Compare(trip, "LOWER", true) == 0) || (string.Compare(trip, "HIGHER", true) == 0))
            {
                sb.Append(this[SP_HYSTER].GetConfigData() + CRLF);
                sb.Append(this[SP_PREACT].GetConfigData() + CRLF);
                string preact = ((SerialCommandList)this[SP_PREACT]).MachineValue;

                if (string.Compare(preact, "OFF", true) != 0)
                {
                    sb.Append(this[SP_PREVAL].GetConfigData() + CRLF);

                    if (string.Compare(preact, "LEARN", true) == 0)
                    {
                        sb.Append(this[SP_PREADJ].GetConfigData() + CRLF);
                        sb.Append(this[SP_PCOUNT].GetConfigData() + CRLF);
                        sb.Append(this[SP_PRESTAB].GetConfigData() + CRLF);
                    }
                }
            }
            else
            {
                sb.Append(this[SP_BANDVAL].GetConfigData() + CRLF);
            }

            sb.Append(this[SP_PSHACCM].GetConfigData() + CRLF);
            sb.Append(this[SP_PSHPRINT].GetConfigData() + CRLF);
            sb.Append(this[SP_PSHTARE].GetConfigData() + CRLF);
            sb.Append(this[SP_ACCESS].GetConfigData() + CRLF);
            sb.Append(this[SP_DIGOUT].GetConfigData() + CRLF);
            sb.Append(this[SP_SENSE].GetConfigData() + CRLF);
            return;
        }

        /// <summary>
        /// WAITSS sends the same lines as DELAY, except SP.VALUE.
        /// </summary>
        private void LoadWaitSSSetpointConfig(StringBuilder sb)
        {
            sb.Append(this[SP_KIND].GetConfigData() + CRLF);
            sb.Append(this[SP_ACCESS].GetConfigData() + CRLF);
            sb.Append(this[SP_DIGOUT].GetConfigData() + CRLF);
            sb.Append(this[SP_PSHACCM].GetConfigData() + CRLF);
            sb.Append(this[SP_PSHPRINT].GetConfigData() + CRLF);
            sb.Append(this[SP_PSHTARE].GetConfigData() + CRLF);
            sb.Append(this[SP_SENSE].GetConfigData() + CRLF);
            sb.Append(this[SP_SOURCE].GetConfigData() + CRLF);
            return;
        }

        #endregion
        #region "Public Methods"
        /// <summary>
        /// Switches the setpoint to another kind. Values are kept only when both the current kind
        /// and the new kind are weight kinds. Otherwise every parameter is reset to its default
        /// first. Example: GROSS to NET keeps the values. GROSS to DELAY resets everything, sets
        /// the kind, and then forces batch ON.
        /// </summary>
        public void ChangeSetpointKind(string newMachineKind)
        {
            // Compares the string form of the kind parameter, not its MachineValue, ignoring case.
            // If the two match, nothing changes.
            if (string.Compare(this[SP_KIND].ToString(), newMachineKind, true) != 0)
            {
                string rv;

                if ((!IsWeightSetpoint(this)) || (!IsWeightKind(newMachineKind)))
                {
                    // Resets every parameter, including SP.KIND itself, which is overwritten just
                    // below.
                    foreach (SerialCommandBase scb in this.Parameters.Values)
                    {
                        scb.ReloadDefault();
                    }
                }

                // The kind is stored through its human-readable form, found from the passed value.
                rv = ((SerialCommandList)this[SP_KIND]).ParameterList.GetHumanReadable(newMachineKind);
                this[SP_KIND].Value = rv;

                // Checked after the new kind is stored, so it tests the new kind rather than the
                // old one.
                if (IsBatchControlSetpoint(this))
                {
                    rv = ((SerialCommandList)this[SP_BATCH]).ParameterList.GetHumanReadable("ON");
                    this[SP_BATCH].Value = rv;
                }
            }
        }
        #endregion

        public object Clone()
        {
            // Builds the copy through the cloning constructor, with the same document, indicator
            // and suffix.
            return new Setpoint(this.ConfigDoc, this.Indicator, this.CommandSuffix, this);
        }

        /// <summary>
        /// Determines if actions are allowed to be associated with 
        /// this setpoint.
        /// </summary>
        /// <param name="setpoint">Setpoint to examine.</param>
        /// <returns>True if the setpoint is allowed to have actions.</returns>
        public static bool IsActionAllowed(Setpoint setpoint)
        {
            // True for GROSS, NET, %REL, DELAY and WAITSS. PIECECNT, COUNTER, INMOTON, OFF and any
            // other value give false.
            string setpoint_kind = ((SerialCommandList)setpoint[SP_KIND]).MachineValue;

            switch (setpoint_kind)
            {
                case STR_GROSS:
                case STR_NET:
                case STR_PERCENTREL:
                case STR_DELAY:
                case STR_WAITSS:
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Determines if an alarm is allowed to be associated with 
        /// this setpoint.
        /// </summary>
        /// <param name="setpoint">Setpoint to examine.</param>
        /// <returns>True if the setpoint is allowed to have an alarm.</returns>
        public static bool IsAlarmAllowed(Setpoint setpoint)
        {
            // The cast still runs, so a SP.KIND entry that is not a list throws before false can
            // be returned.
            string setpoint_kind = ((SerialCommandList)setpoint[SP_KIND]).MachineValue;

            // As of this time, no setpoints support alarms.
            switch (setpoint_kind)
            {
                default:
                    return false;
            }
        }

        /// <summary>
        /// Determines if a setpoint is to be connected
        /// to a batch control.
        /// </summary>
        /// <param name="setpoint">Setpoint to examine.</param>
        /// <returns>True if the setpoint is a batch control setpoint.</returns>
        public static bool IsBatchControlSetpoint(Setpoint setpoint)
        {
            // Defines the kinds that trigger the SP.BATCH override in loading, uploading and
            // ChangeSetpointKind.
            string setpoint_kind = ((SerialCommandList)setpoint[SP_KIND]).MachineValue;

            switch (setpoint_kind)
            {
                case STR_COUNTER:
                case STR_WAITSS:
                case STR_DELAY:
                    return true;

                default:
                    return false;
            }
        }

        public static bool IsBatchSetpoint(Setpoint setpoint)
        {
            // Tests SP.BATCH rather than SP.KIND, comparing its machine value with "ON" while
            // ignoring case.
            return (string.Compare(((SerialCommandList)setpoint[SP_BATCH]).MachineValue, "ON", true) == 0);
        }

        /// <summary>
        /// Determines if a setpoint has actions that occur 
        /// continuously whenever the setpoint is active and
        /// in an asserted state.
        /// </summary>
        public static bool IsConditionalSetpoint(Setpoint setpoint)
        {
            // True only for WAITSS and INMOTON.
            string setpoint_kind = ((SerialCommandList)setpoint[SP_KIND]).MachineValue;

            switch (setpoint_kind)
            {
                case STR_WAITSS:
                case STR_INMOTON:
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Determines if a setpoint may be overlapping
        /// with another setpoint.
        /// </summary>
        /// <param name="setpoint">Setpoint to examine.</param>
        /// <returns>True if the setpoint has the capability of overlapping.</returns>
        public static bool IsOverlappedSetpoint(Setpoint setpoint)
        {
            // As in IsAlarmAllowed, the cast runs before the constant false is returned.
            string setpoint_kind = ((SerialCommandList)setpoint[SP_KIND]).MachineValue;

            // Never returns true, as no setpoint allows overlapping
            switch (setpoint_kind)
            {
                default:
                    return false;
            }
        }
        #region "Static Methods"
        /// <summary>
        /// Accepts either a machine or a human-readable kind. If the value is not present as a
        /// machine value, it is translated through the SP.KIND list first. Any exception during the
        /// lookup yields false rather than propagating.
        /// </summary>
        public bool IsRelativeKind(string kind)
        {
            string rv = kind;

            try
            {
                if (!((SerialCommandList)this[SP_KIND]).ParameterList.IsMachineReadablePresent(rv))
                {
                    rv = ((SerialCommandList)this[SP_KIND]).ParameterList.GetMachineReadable(kind);
                }

                // Ordinal comparison after normalisation. For example, a human-readable entry that
                // maps to "%REL" returns true.
                if (rv == STR_PERCENTREL)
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
        /// Determines if a setpoint is a relative setpoint (value memory).
        /// </summary>
        /// <param name="setpoint">Setpoint to examine.</param>
        /// <returns>True if the setpoint is a relative setpoint.</returns>
        public static bool IsRelativeSetpoint(Setpoint setpoint)
        {
            // Tests the setpoint's current kind, whereas IsRelativeKind tests a value passed in.
            string setpoint_kind = ((SerialCommandList)setpoint[SP_KIND]).MachineValue;

            switch (setpoint_kind)
            {
                case STR_PERCENTREL:
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Normalises the kind the same way as IsRelativeKind. ChangeSetpointKind relies on this to
        /// decide whether to keep parameter values when the new kind is given in either form.
        /// </summary>
        public bool IsWeightKind(string kind)
        {
            string rv = kind;

            try
            {
                if (!((SerialCommandList)this[SP_KIND]).ParameterList.IsMachineReadablePresent(rv))
                {
                    rv = ((SerialCommandList)this[SP_KIND]).ParameterList.GetMachineReadable(kind);
                }

                // Same four kinds as IsWeightSetpoint, so the keep-values rule in
                // ChangeSetpointKind treats old and new kinds alike.
                switch (rv)
                {
                    case STR_GROSS:
                    case STR_NET:
                    case STR_PERCENTREL:
                    case STR_PIECECNT:
                        return true;

                    default:
                        return false;
                }
            }
            catch (System.Exception)
            {
                // A failed lookup counts as not a weight kind, which makes ChangeSetpointKind
                // reset all parameters.
                return false;
            }
        }

        /// <summary>
        /// Determines if the setpoint kind is weight (ie, GROSS, NET, %REL, or PIECECOUNT).
        /// </summary>
        /// <param name="setpoint">Setpoint to examine.</param>
        /// <returns>True if the setpoint is weight based (ie, GROSS, NET, %REL, or PIECECOUNT).</returns>
        public static bool IsWeightSetpoint(Setpoint setpoint)
        {
            // Reads the current machine value directly, with no human-readable translation.
            string setpoint_kind = ((SerialCommandList)setpoint[SP_KIND]).MachineValue;

            switch (setpoint_kind)
            {
                case STR_GROSS:
                case STR_NET:
                case STR_PERCENTREL:
                case STR_PIECECNT:
                    return true;

                default:
                    return false;
            }
        }
        #endregion
    }
}
