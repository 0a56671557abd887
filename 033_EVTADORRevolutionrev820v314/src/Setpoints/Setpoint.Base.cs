/*
 * Models one indicator setpoint as a set of named serial parameters, held by the base class and
 * reached through the indexer by the SP_* keys. On download, SendToIndicatorImpl reads the machine
 * value of SP_KIND and picks one Load...Config method. That method writes one "\r\n"-terminated
 * config line for each parameter the kind uses. It skips lines that the trip, preact, batch or
 * output-slot values rule out, and the joined text goes out in a single TransmitParameters call.
 * LoadImpl, GetFromIndicatorImpl and ChangeSetpointKind all force SP_BATCH to ON for batch control
 * kinds. ChangeSetpointKind also reloads defaults unless both the old and new kinds are weight
 * kinds, while the static Is... predicates classify a setpoint by its current kind.
 */
namespace EVTADOR.Revolution.rev820.v314.Setpoints
{
    using System;
    using System.Xml;
    using System.Text;
    using System.Collections;
    using System.Collections.Specialized;
    using System.Windows.Forms;
    using System.Text.RegularExpressions;

    using EVTADOR.Revolution.rev820.v314.Base;
    using EVTADOR.Revolution.Interfaces;
    using EVTADOR.Revolution.rev820.v314.StatusManager;


    /// <summary>
    /// Serializable and cloneable setpoint. Clone goes through the copying constructor, so the copy
    /// is built from the same config document, indicator and command suffix as this instance.
    /// </summary>
    [Serializable]
        public class Setpoint : IndicatorChildBase, IChildPrint, System.ICloneable
    {
        #region Local constants
        /// <summary>
        /// Machine-readable SP_KIND values matched in the download switch and the Is... predicates.
        /// "OFF", "ACCUM" and "ROC" are matched as string literals in SendToIndicatorImpl rather
        /// than through constants here.
        /// </summary>
        const string STR_RESREL = "RESREL";
        const string STR_GROSS = "GROSS";
        const string STR_NET = "NET";
        /// <summary>
        /// -GROSS and -NET download through the same loader as GROSS and NET and count as weight
        /// kinds, but IsActionAllowed and IsAlarmAllowed do not list them.
        /// </summary>
        const string STR_NEGGROSS = "-GROSS";
        const string STR_NEGNET = "-NET";
        /// <summary>
        /// CHKWEI is a weight kind with its own loader, the only one that sends SP_DUNDER, SP_DOVER
        /// and SP_DACCEPT in place of SP_DIGOUT.
        /// </summary>
        const string STR_CHKWEI = "CHKWEI";
        /// <summary>
        /// CONCUR and TIMER share LoadConcurSetpointConfig and are the two kinds
        /// IsOverlappedSetpoint reports as true.
        /// </summary>
        const string STR_CONCUR = "CONCUR";
        const string STR_TIMER = "TIMER";
        /// <summary>
        /// COZ, INMOTON and INRANGE download the same parameter list through LoadCOZSetpointConfig,
        /// and all three are conditional kinds except that IsConditionalSetpoint lists every one of
        /// them.
        /// </summary>
        const string STR_COZ = "COZ";
        const string STR_INMOTON = "INMOTON";
        const string STR_INRANGE = "INRANGE";
        const string STR_BATCHPR = "BATCHPR";
        const string STR_DIGIN = "DIGIN";
        const string STR_TOD = "TOD";
        const string STR_PLSCNT = "PLSCNT";
        const string STR_PLSRAT = "PLSRAT";
        const string STR_DINCNT = "DINCNT";
        const string STR_COUNTER = "COUNTER";
        const string STR_PAUSE = "PAUSE";
        const string STR_AUTOJOG = "AUTOJOG";
        const string STR_DELTA = "DELTA";
        const string STR_ALWAYS = "ALWAYS";
        const string STR_AVG = "AVG";
        const string STR_NEVER = "NEVER";
        const string STR_WAITSS = "WAITSS";
        const string STR_DELAY = "DELAY";
        /// <summary>
        /// %REL, +REL, -REL and RESREL form the relative kinds recognised by IsRelativeSetpoint and
        /// IsRelativeKind, and all four share LoadRelativeSetpointConfig on download.
        /// </summary>
        const string STR_PERCENTREL = "%REL";
        const string STR_POSREL = "+REL";
        const string STR_NEGREL ="-REL";
        #endregion Local constants


        // Setpoint is defined in the context of a specific indicator configuration
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='Setpoints']";
        
        /// <summary>
        /// Parameter keys used with the indexer and the Parameters dictionary. The machine value
        /// stored under SP.KIND chooses which of the other keys are downloaded and in what order.
        /// </summary>
        public const string SP_KIND = "SP.KIND";


        public const string SP_VALUE = "SP.VALUE";
        public const string SP_SOURCE = "SP.SOURCE";

        /// <summary>
        /// SP.TRIP drives the branching in the weight-style loaders. LOWER or HIGHER, matched
        /// ignoring case, leads to the hysteresis and tolerance lines, and any other trip value
        /// sends SP.BANDVAL instead.
        /// </summary>
        public const string SP_TRIP = "SP.TRIP";
        public const string SP_BANDVAL = "SP.BANDVAL";

        /// <summary>
        /// SP.HYSTER is sent only when the trip is LOWER or HIGHER, and only by the GROSS-family,
        /// relative and AVG loaders.
        /// </summary>
        public const string SP_HYSTER = "SP.HYSTER";
        /// <summary>
        /// SP.PREACT is sent only by the GROSS-family and relative loaders with a LOWER or HIGHER
        /// trip. Its own machine value then decides whether SP.PREVAL, SP.PREADJ, SP.PCOUNT and
        /// SP.PRESTAB follow.
        /// </summary>
        public const string SP_PREACT = "SP.PREACT";
        public const string SP_PREVAL = "SP.PREVAL";
        public const string SP_PREADJ = "SP.PREADJ";
        public const string SP_PRESTAB = "SP.PRESTAB";
        public const string SP_PCOUNT = "SP.PCOUNT";
        /// <summary>
        /// SP.TOLBAND and SP.TOLCNT always go out as a pair. They are sent only when the trip is
        /// LOWER or HIGHER and SP.BATCH is exactly "ON", in the GROSS-family, relative, AVG and
        /// ACCUM loaders.
        /// </summary>
        public const string SP_TOLBAND = "SP.TOLBAND";
        public const string SP_TOLCNT = "SP.TOLCNT";
        /// <summary>
        /// SP.BATCH is forced to ON for each batch control kind by LoadImpl, GetFromIndicatorImpl
        /// and ChangeSetpointKind. In several loaders its "ON" value also decides whether SP.BRANCH
        /// is sent.
        /// </summary>
        public const string SP_BATCH = "SP.BATCH";

        /// <summary>
        /// The five clear and push actions go out as a block in the GROSS-family, relative, ROC,
        /// ACCUM, AVG, DIGIN, TOD, DELTA, DELAY, AUTOJOG and WAITSS loaders. PLSRAT and PLSCNT send
        /// only SP.PSHPRINT.
        /// </summary>
        public const string SP_CLRACCM = "SP.CLRACCM";
        public const string SP_CLRTARE = "SP.CLRTARE";
        public const string SP_PSHACCM = "SP.PSHACCM";
        public const string SP_PSHPRINT = "SP.PSHPRINT";
        public const string SP_PSHTARE = "SP.PSHTARE";

        /// <summary>
        /// SP.ALARM is sent only by the GROSS-family, relative, ROC, ACCUM, AVG and DIGIN loaders.
        /// </summary>
        public const string SP_ALARM = "SP.ALARM";
        public const string SP_NAME = "SP.NAME";
        public const string SP_ACCESS = "SP.ACCESS";
        /// <summary>
        /// SP.DSLOT is followed by SP.DIGOUT, or by the three checkweigh outputs for CHKWEI, only
        /// when its machine value is not NONE, compared ignoring case.
        /// </summary>
        public const string SP_DSLOT = "SP.DSLOT";
        public const string SP_DIGOUT = "SP.DIGOUT";
        public const string SP_SENSE = "SP.SENSE";

        /// <summary>
        /// SP.BRANCH goes out unconditionally for COUNTER and NEVER. For every other kind that
        /// sends it, it goes out only when SP.BATCH is exactly "ON".
        /// </summary>
        public const string SP_BRANCH = "SP.BRANCH";
        /// <summary>
        /// SP.RELNUM is sent only by the relative loader, as its final line.
        /// </summary>
        public const string SP_RELNUM = "SP.RELNUM";
        /// <summary>
        /// SP.START and SP.END are sent only for CONCUR and TIMER, between SP.VALUE and SP.ACCESS.
        /// </summary>
        public const string SP_START = "SP.START";
        public const string SP_END = "SP.END";

        /// <summary>
        /// SP.DISLOT and SP.MASK are sent only by the DIGIN and DINCNT loaders, after the output
        /// lines.
        /// </summary>
        public const string SP_DISLOT = "SP.DISLOT";
        public const string SP_MASK = "SP.MASK";
        /// <summary>
        /// SP.NSAMPLE is sent only by AVG. SP.TIME and SP.DURATION are sent only by TOD, with
        /// duration first.
        /// </summary>
        public const string SP_NSAMPLE = "SP.NSAMPLE";
        public const string SP_TIME = "SP.TIME";
        public const string SP_DURATION = "SP.DURATION";

        /// <summary>
        /// SP.VUNDER and SP.VOVER are sent only for CHKWEI. SP.COAST is sent only for PLSCNT.
        /// </summary>
        public const string SP_VUNDER = "SP.VUNDER";
        public const string SP_VOVER = "SP.VOVER";
        public const string SP_COAST = "SP.COAST";

        /// <summary>
        /// SP.ALIAS is the one key with its own check in Validate, and every loader except the OFF
        /// one sends it.
        /// </summary>
        public const string SP_ALIAS = "SP.ALIAS";

        public const string SP_DACCEPT = "SP.DACCEPT";
        public const string SP_DUNDER = "SP.DUNDER";
        public const string SP_DOVER = "SP.DOVER";
        /// <summary>
        /// SP.ENABLE is sent by every loader except the OFF one, though where it falls in the line
        /// order varies by kind.
        /// </summary>
        public const string SP_ENABLE = "SP.ENABLE";

        // Reserved words that may not be used as an alias
        private const string KEYWORDS = "|and|array|begin|builtin|constant|database|datetime|else|elsif|end|exit|for|function|handler|if|integer|is|loop|mod|not|of|or|program|real|record|return|step|string|then|to|type|var|while|";

        /// <summary>
        /// An alias must match this pattern: a first character from the class [a-zA-z_], then at
        /// most seven word characters, so eight characters in all. Wrapped in pipes, it must also
        /// not occur in KEYWORDS.
        /// </summary>
        private const string ALIAS_PATTERN= @"^[a-zA-z_]\w{0,7}$"; // Alias follows key word restriction



        
        #region Constructors
        /// <summary>
        /// Builds a setpoint bound to the Setpoints dataset through XPATH. The command suffix goes
        /// to the base class, and GetPrintData appends it to the section heading.
        /// </summary>
        public Setpoint(System.Xml.XmlDocument xmlDoc, Indicator indicator, string commandSuffix) :
            base(xmlDoc, XPATH, indicator, 20, commandSuffix)
        {
        }

        /// <summary>
        /// Copying constructor used by Clone. The existing setpoint is handed to the base class
        /// together with the same dataset path.
        /// </summary>
        public Setpoint(System.Xml.XmlDocument xmlDoc, Indicator indicator, string commandSuffix, Setpoint setpoint) :
            base(xmlDoc, XPATH, setpoint, indicator, commandSuffix)
        {
        }
        #endregion Constructors

        /// <summary>
        /// Only commands whose text contains SP.ALIAS anywhere get the alias check. Every other
        /// command defers to the base validation.
        /// </summary>
        protected override bool Validate(string command, object newValue)
        {
            if (command.IndexOf(SP_ALIAS) != -1)
            {
                // A non-string value becomes null through the as cast, so it reaches the false
                // below just like an empty alias.
                string sAlias = newValue as string;
                if ((sAlias != null) && (sAlias.Length > 0))
                {
                    // Wrapping the alias in pipes makes the keyword search match whole entries
                    // only. "loop" finds "|loop|" and is rejected, while "arr" is accepted
                    // although it starts "array". "Fill_1" passes both tests, and "tank12345" has
                    // nine characters and fails the pattern.
                    if (Regex.IsMatch(sAlias,Setpoint.ALIAS_PATTERN,RegexOptions.Singleline) && // Alias meets requirments
                        Setpoint.KEYWORDS.IndexOf("|" + sAlias + "|", 0) == -1) // and Alias is not a keyword
                        return true; 
                }

                // Null, empty, pattern-failing and keyword aliases all end here, so an alias can
                // never be cleared to an empty string through validation.
                return false; // Any other value for an alias is invalid or empty
            }
            else
                return base.Validate(command, newValue);
        }

        /// <summary>Sends all parameters for the specific setpoint to the indicator. </summary>
		protected override bool SendToIndicatorImpl( IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc )
		{
			// Collects every parameter line for the current kind into one text block, so the whole
			// setpoint is sent in a single TransmitParameters call.
			StringBuilder commandBuilder = new StringBuilder();

			// The kind's machine value picks exactly one loader. The cast throws if the SP_KIND
			// parameter is not a SerialCommandList, and a value matching no case leaves the
			// builder empty, which is still passed on.
			switch( ((SerialCommandList)this[ SP_KIND ]).MachineValue )
			{
				// An OFF setpoint sends only its kind line.
				case "OFF":
					LoadOffSetpointConfig( commandBuilder );
					break;
				// GROSS, NET, -GROSS and -NET share one loader, so their download layouts cannot
				// differ without splitting this case.
				case STR_GROSS:
				case STR_NET:
                case STR_NEGGROSS:
                case STR_NEGNET:
					LoadGrossSetpointConfig(commandBuilder);
					break;
				case "ACCUM":
					LoadAccumSetpointConfig(commandBuilder);
					break;
				case "ROC":
					LoadRocSetpointConfig(commandBuilder);
					break;
				case STR_POSREL:
                case STR_NEGREL:
                case STR_PERCENTREL:
				case STR_RESREL:
					LoadRelativeSetpointConfig(commandBuilder);
					break;
				case STR_DIGIN:
					LoadDiginSetpointConfig(commandBuilder);
					break;
				case STR_AVG:
					LoadAverageSetpointConfig(commandBuilder);
					break;
				case STR_TOD:
					LoadTimeOfDaySetpointConfig(commandBuilder);
					break;
				case STR_WAITSS:
					LoadWaitSSSetpointConfig(commandBuilder);
					break;
				case STR_DELAY:
					LoadDelaySetpointConfig(commandBuilder);
					break;
				case STR_COUNTER:
					LoadCounterSetpointConfig(commandBuilder);
					break;
				case STR_PAUSE:
					LoadPauseSetpointConfig(commandBuilder);
					break;
				case STR_AUTOJOG:
					LoadAutoJogSetpointConfig(commandBuilder);
					break;
				case STR_DELTA:
					LoadDeltaSetpointConfig(commandBuilder);
					break;
				case STR_ALWAYS:
					LoadAlwaysSetpointConfig(commandBuilder);
					break;
				case STR_NEVER:
					LoadNeverSetpointConfig(commandBuilder);
					break;
				case STR_COZ:
				case STR_INMOTON:
				case STR_INRANGE:
					LoadCOZSetpointConfig(commandBuilder);
					break;
				case STR_BATCHPR:
					LoadBatchInProcessSetpointConfig(commandBuilder);
					break;
				case STR_TIMER:
				case STR_CONCUR:
					LoadConcurSetpointConfig(commandBuilder);
					break;
				case STR_CHKWEI:
					LoadCheckweighSetpointConfig(commandBuilder);
					break;
				case STR_PLSCNT:
					LoadPulseCountSetpointConfig(commandBuilder);
					break;
				case STR_PLSRAT:
					LoadPulseRateSetpointConfig(commandBuilder);
					break;
				case STR_DINCNT:
					LoadDiginCountSetpointConfig(commandBuilder);
					break;
			}
            
            // The method's result is exactly the result of TransmitParameters. The error callback
            // is passed through for that call to use.
            if (!TransmitParameters(IndicatorComm, callbackFunc, commandBuilder.ToString()))
                return false;

			return true;
		}

        /// <summary>Sets up setpoint instance using parameters in dicConfig.  dicConfig is an IDictionary
        /// that contains Revoluton config parameters to be used for setting up this setpoint.</summary>
        protected override void LoadImpl(ListDictionary dicConfig)
        {
            // The base load runs first, so the forced batch value below overwrites whatever
            // SP_BATCH value the config dictionary carried.
            base.LoadImpl(dicConfig);
            // IsBatchControlSetpoint reads SP_KIND, which the base load has just filled in, so the
            // check sees the loaded kind.
            if (IsBatchControlSetpoint(this))
            {
                // All SP_BATCH parameters for BATCH control setpoints must be set to "ON".
                // This is required because we need to be able to send a batch suspended state while the setpoint is off.
                string sBatch = ((SerialCommandList)this[SP_BATCH]).ParameterList.GetHumanReadable("ON");

                // Value is assigned the human-readable text that the list maps to the machine
                // value ON, the same way every list write in this class assigns values.
                this[SP_BATCH].Value = sBatch;
            }
        }

        protected override bool GetFromIndicatorImpl( IIndicatorComm IndicatorComm, bool ignoreUploadErrors )
        {
            // The base upload runs first, and its success flag is kept and returned unchanged
            // after the batch value is forced.
            bool retVal = base.GetFromIndicatorImpl( IndicatorComm, ignoreUploadErrors );

            // Just to make sure...
            if (IsBatchControlSetpoint(this))
            {
                // All SP_BATCH parameters for BATCH control setpoints must be set to "ON".
                // This is required because we need to be able to send a batch suspended state while the setpoint is off.
                string sBatch = ((SerialCommandList)this[SP_BATCH]).ParameterList.GetHumanReadable("ON");

                // Because this overwrite follows the upload, an uploaded SP_BATCH value other than
                // ON is replaced locally for batch control kinds without affecting the return
                // value.
                this[SP_BATCH].Value = sBatch;
            }

            return retVal;
        }

        /// <summary>
        /// Line order for DINCNT is kind, enable, alias, value, batch, access, name, output slot
        /// and point, input slot, mask and sense. Enable comes before alias here, and no branch
        /// line is sent, so SP_BATCH gates nothing.
        /// </summary>
        private void LoadDiginCountSetpointConfig(StringBuilder sb)
        {
            sb.Append(this[SP_KIND].GetConfigData() + "\r\n");
            sb.Append(this[SP_ENABLE].GetConfigData() + "\r\n");
            sb.Append(this[SP_ALIAS].GetConfigData() + "\r\n");

            sb.Append(this[SP_VALUE].GetConfigData() + "\r\n");
            sb.Append(this[SP_BATCH].GetConfigData() + "\r\n");
            sb.Append(this[SP_ACCESS].GetConfigData() + "\r\n");
            sb.Append(this[SP_NAME].GetConfigData() + "\r\n");
            sb.Append(this[SP_DSLOT].GetConfigData() + "\r\n");
            // SP_DIGOUT follows only when the slot's machine value is not NONE in any letter case.
            // The same test guards the output lines in each loader that sends a slot.
            if (string.Compare(((SerialCommandList)this[SP_DSLOT]).MachineValue, "NONE", true) != 0)
                sb.Append(this[SP_DIGOUT].GetConfigData() + "\r\n");
            sb.Append(this[SP_DISLOT].GetConfigData() + "\r\n");
            sb.Append(this[SP_MASK].GetConfigData() + "\r\n");
            sb.Append(this[SP_SENSE].GetConfigData() + "\r\n");
        }

        /// <summary>
        /// PLSRAT sends no SP_BATCH line, yet the locally held batch value still decides whether
        /// SP_BRANCH goes out. Trip is sent after sense near the end, and no hysteresis or
        /// tolerance lines exist for this kind.
        /// </summary>
        private void LoadPulseRateSetpointConfig(StringBuilder sb)
        {
            sb.Append(this[SP_KIND].GetConfigData() + "\r\n");
            sb.Append(this[SP_ALIAS].GetConfigData() + "\r\n");
            sb.Append(this[SP_ENABLE].GetConfigData() + "\r\n");

            sb.Append(this[SP_VALUE].GetConfigData() + "\r\n");
            sb.Append(this[SP_SOURCE].GetConfigData() + "\r\n");
            sb.Append(this[SP_ACCESS].GetConfigData() + "\r\n");
            sb.Append(this[SP_NAME].GetConfigData() + "\r\n");
            
            sb.Append(this[SP_PSHPRINT].GetConfigData() + "\r\n");

            //if batch = ON
            if (string.Compare(((SerialCommandList)this[SP_BATCH]).MachineValue, "ON",false) == 0)
            {
                // Reached only when the batch machine value is exactly "ON", since the comparison
                // uses ignoreCase false.
                sb.Append(this[SP_BRANCH].GetConfigData() + "\r\n");
            }

            sb.Append(this[SP_DSLOT].GetConfigData() + "\r\n");
            if (string.Compare(((SerialCommandList)this[SP_DSLOT]).MachineValue, "NONE", true) != 0)
                sb.Append(this[SP_DIGOUT].GetConfigData() + "\r\n");

            sb.Append(this[SP_SENSE].GetConfigData() + "\r\n");
            sb.Append(this[SP_TRIP].GetConfigData() + "\r\n");

            //if(SP_TRIP = LOWER/HIGHER
            string sTrip = ((SerialCommandList)this[SP_TRIP]).MachineValue;
            // A LOWER or HIGHER trip adds nothing more. Any other trip machine value appends
            // SP_BANDVAL as the last line.
            if (!(string.Compare(sTrip, "LOWER", true) == 0 || string.Compare(sTrip, "HIGHER", true) == 0))
               sb.Append(this[SP_BANDVAL].GetConfigData() + "\r\n");


        }

        /// <summary>
        /// PLSCNT sends batch, value, source and coast, then access, name and push-print, with
        /// branch only for batch "ON". Unlike PLSRAT it sends no trip or band value.
        /// </summary>
        private void LoadPulseCountSetpointConfig(StringBuilder sb)
        {
            sb.Append(this[SP_KIND].GetConfigData() + "\r\n");
            sb.Append(this[SP_ALIAS].GetConfigData() + "\r\n");
            sb.Append(this[SP_ENABLE].GetConfigData() + "\r\n");

            sb.Append(this[SP_BATCH].GetConfigData() + "\r\n");
            sb.Append(this[SP_VALUE].GetConfigData() + "\r\n");
            sb.Append(this[SP_SOURCE].GetConfigData() + "\r\n");
            sb.Append(this[SP_COAST].GetConfigData() + "\r\n");

            sb.Append(this[SP_ACCESS].GetConfigData() + "\r\n");
            sb.Append(this[SP_NAME].GetConfigData() + "\r\n");
            sb.Append(this[SP_PSHPRINT].GetConfigData() + "\r\n");
            //if BATCH ==ON
            if (string.Compare(((SerialCommandList)this[SP_BATCH]).MachineValue, "ON", false) == 0)
            {
                sb.Append(this[SP_BRANCH].GetConfigData() + "\r\n");
            }

            sb.Append(this[SP_DSLOT].GetConfigData() + "\r\n");
            if (string.Compare(((SerialCommandList)this[SP_DSLOT]).MachineValue, "NONE", true) != 0)
                 sb.Append(this[SP_DIGOUT].GetConfigData() + "\r\n");

            sb.Append(this[SP_SENSE].GetConfigData() + "\r\n");


        }

        /// <summary>
        /// CHKWEI sends source with the under and over values and has no sense line. With a slot
        /// other than NONE it sends three output points, under, over and accept, in place of
        /// SP_DIGOUT.
        /// </summary>
        private void LoadCheckweighSetpointConfig(StringBuilder sb)
        {
            sb.Append(this[SP_KIND].GetConfigData() + "\r\n");
            sb.Append(this[SP_ALIAS].GetConfigData() + "\r\n");
            sb.Append(this[SP_ENABLE].GetConfigData() + "\r\n");

            sb.Append(this[SP_SOURCE].GetConfigData() + "\r\n");
            sb.Append(this[SP_VUNDER].GetConfigData() + "\r\n");
            sb.Append(this[SP_VOVER].GetConfigData() + "\r\n");

            sb.Append(this[SP_ACCESS].GetConfigData() + "\r\n");
            sb.Append(this[SP_NAME].GetConfigData() + "\r\n");
       
            sb.Append(this[SP_DSLOT].GetConfigData() + "\r\n");
            if (string.Compare(((SerialCommandList)this[SP_DSLOT]).MachineValue, "NONE", true) != 0)
            {
                sb.Append(this[SP_DUNDER].GetConfigData() + "\r\n");
                sb.Append(this[SP_DOVER].GetConfigData() + "\r\n");
                sb.Append(this[SP_DACCEPT].GetConfigData() + "\r\n");
            }
                 

        }

        /// <summary>
        /// CONCUR and TIMER send value, start and end between enable and access, followed by the
        /// usual output lines and sense.
        /// </summary>
        private void LoadConcurSetpointConfig(StringBuilder sb)
        {
            sb.Append(this[SP_KIND].GetConfigData() + "\r\n");
            sb.Append(this[SP_ALIAS].GetConfigData() + "\r\n");
            sb.Append(this[SP_ENABLE].GetConfigData() + "\r\n");

            sb.Append(this[SP_VALUE].GetConfigData() + "\r\n");
            sb.Append(this[SP_START].GetConfigData() + "\r\n");
            sb.Append(this[SP_END].GetConfigData() + "\r\n");

            sb.Append(this[SP_ACCESS].GetConfigData() + "\r\n");
            sb.Append(this[SP_NAME].GetConfigData() + "\r\n");

            sb.Append(this[SP_DSLOT].GetConfigData() + "\r\n");


            if (string.Compare(((SerialCommandList)this[SP_DSLOT]).MachineValue, "NONE", true) != 0)
                sb.Append(this[SP_DIGOUT].GetConfigData() + "\r\n");

            sb.Append(this[SP_SENSE].GetConfigData() + "\r\n");


        }

        /// <summary>
        /// BATCHPR sends only the identifying lines, access, name, the output slot and point, and
        /// sense.
        /// </summary>
        private void LoadBatchInProcessSetpointConfig(StringBuilder sb)
        {
            sb.Append(this[SP_KIND].GetConfigData() + "\r\n");
            sb.Append(this[SP_ALIAS].GetConfigData() + "\r\n");
            sb.Append(this[SP_ENABLE].GetConfigData() + "\r\n");

            sb.Append(this[SP_ACCESS].GetConfigData() + "\r\n");
            sb.Append(this[SP_NAME].GetConfigData() + "\r\n");

            sb.Append(this[SP_DSLOT].GetConfigData() + "\r\n");
            if (string.Compare(((SerialCommandList)this[SP_DSLOT]).MachineValue, "NONE", true) != 0)
                sb.Append(this[SP_DIGOUT].GetConfigData() + "\r\n");

            sb.Append(this[SP_SENSE].GetConfigData() + "\r\n");

        }

        /// <summary>
        /// Same sequence as BATCHPR with SP_SOURCE added after enable. COZ, INMOTON and INRANGE all
        /// use it.
        /// </summary>
        private void LoadCOZSetpointConfig(StringBuilder sb)
        {
            sb.Append(this[SP_KIND].GetConfigData() + "\r\n");
            sb.Append(this[SP_ALIAS].GetConfigData() + "\r\n");
            sb.Append(this[SP_ENABLE].GetConfigData() + "\r\n");

            sb.Append(this[SP_SOURCE].GetConfigData() + "\r\n");

            sb.Append(this[SP_ACCESS].GetConfigData() + "\r\n");
            sb.Append(this[SP_NAME].GetConfigData() + "\r\n");
       

            sb.Append(this[SP_DSLOT].GetConfigData() + "\r\n");
            if (string.Compare(((SerialCommandList)this[SP_DSLOT]).MachineValue, "NONE", true) != 0)
                sb.Append(this[SP_DIGOUT].GetConfigData() + "\r\n");

            sb.Append(this[SP_SENSE].GetConfigData() + "\r\n");

        }

        /// <summary>
        /// ALWAYS sends three lines only: kind, alias and enable.
        /// </summary>
        private void LoadAlwaysSetpointConfig(StringBuilder sb)
        {
            sb.Append(this[SP_KIND].GetConfigData() + "\r\n");
            sb.Append(this[SP_ALIAS].GetConfigData() + "\r\n");
            sb.Append(this[SP_ENABLE].GetConfigData() + "\r\n");
 
        }

        /// <summary>
        /// NEVER sends branch without any batch test, placed between alias and enable.
        /// </summary>
        private void LoadNeverSetpointConfig(StringBuilder sb)
        {
            sb.Append(this[SP_KIND].GetConfigData() + "\r\n");
            sb.Append(this[SP_ALIAS].GetConfigData() + "\r\n");

            sb.Append(this[SP_BRANCH].GetConfigData() + "\r\n");
            sb.Append(this[SP_ENABLE].GetConfigData() + "\r\n");

           
        }

        /// <summary>
        /// DELTA sends value and source before enable, then the five clear and push actions,
        /// access, name, outputs and sense. LoadDelaySetpointConfig builds the identical sequence.
        /// </summary>
        private void LoadDeltaSetpointConfig(StringBuilder sb)
        {
            sb.Append(this[SP_KIND].GetConfigData() + "\r\n");
            sb.Append(this[SP_ALIAS].GetConfigData() + "\r\n");

            sb.Append(this[SP_VALUE].GetConfigData() + "\r\n");
            sb.Append(this[SP_SOURCE].GetConfigData() + "\r\n");
            sb.Append(this[SP_ENABLE].GetConfigData() + "\r\n");
            sb.Append(this[SP_CLRACCM].GetConfigData() + "\r\n");
            sb.Append(this[SP_CLRTARE].GetConfigData() + "\r\n");
            sb.Append(this[SP_PSHACCM].GetConfigData() + "\r\n");
            sb.Append(this[SP_PSHPRINT].GetConfigData() + "\r\n");
            sb.Append(this[SP_PSHTARE].GetConfigData() + "\r\n");
            sb.Append(this[SP_ACCESS].GetConfigData() + "\r\n");
            sb.Append(this[SP_NAME].GetConfigData() + "\r\n");

            sb.Append(this[SP_DSLOT].GetConfigData() + "\r\n");
            if (string.Compare(((SerialCommandList)this[SP_DSLOT]).MachineValue, "NONE", true) != 0)
                sb.Append(this[SP_DIGOUT].GetConfigData() + "\r\n");
                
            sb.Append(this[SP_SENSE].GetConfigData() + "\r\n");
          
        }

        /// <summary>
        /// Same sequence as DELTA but without SP_SOURCE.
        /// </summary>
        private void LoadAutoJogSetpointConfig(StringBuilder sb)
        {
            sb.Append(this[SP_KIND].GetConfigData() + "\r\n");
            sb.Append(this[SP_ALIAS].GetConfigData() + "\r\n");

            sb.Append(this[SP_VALUE].GetConfigData() + "\r\n");
            sb.Append(this[SP_ENABLE].GetConfigData() + "\r\n");
            sb.Append(this[SP_CLRACCM].GetConfigData() + "\r\n");
            sb.Append(this[SP_CLRTARE].GetConfigData() + "\r\n");
            sb.Append(this[SP_PSHACCM].GetConfigData() + "\r\n");
            sb.Append(this[SP_PSHPRINT].GetConfigData() + "\r\n");
            sb.Append(this[SP_PSHTARE].GetConfigData() + "\r\n");
            sb.Append(this[SP_ACCESS].GetConfigData() + "\r\n");
            sb.Append(this[SP_NAME].GetConfigData() + "\r\n");

            sb.Append(this[SP_DSLOT].GetConfigData() + "\r\n");
            if (string.Compare(((SerialCommandList)this[SP_DSLOT]).MachineValue, "NONE", true) != 0)
                sb.Append(this[SP_DIGOUT].GetConfigData() + "\r\n");
           
            sb.Append(this[SP_SENSE].GetConfigData() + "\r\n");
           
        }

        /// <summary>
        /// PAUSE sends the identifying lines, access, name, the output slot and point, and sense,
        /// with no value or source.
        /// </summary>
        private void LoadPauseSetpointConfig(StringBuilder sb)
        {
            sb.Append(this[SP_KIND].GetConfigData() + "\r\n");
            sb.Append(this[SP_ALIAS].GetConfigData() + "\r\n");
            sb.Append(this[SP_ENABLE].GetConfigData() + "\r\n");

            sb.Append(this[SP_ACCESS].GetConfigData() + "\r\n");
            sb.Append(this[SP_NAME].GetConfigData() + "\r\n");

            sb.Append(this[SP_DSLOT].GetConfigData() + "\r\n");
            if (string.Compare(((SerialCommandList)this[SP_DSLOT]).MachineValue, "NONE", true) != 0)
                sb.Append(this[SP_DIGOUT].GetConfigData() + "\r\n");
            
            sb.Append(this[SP_SENSE].GetConfigData() + "\r\n");

        }

        /// <summary>
        /// COUNTER sends branch unconditionally and places enable after name, just before the slot.
        /// </summary>
        private void LoadCounterSetpointConfig(StringBuilder sb)
        {
            sb.Append(this[SP_KIND].GetConfigData() + "\r\n");
            sb.Append(this[SP_ALIAS].GetConfigData() + "\r\n");

            sb.Append(this[SP_VALUE].GetConfigData() + "\r\n");
            sb.Append(this[SP_BRANCH].GetConfigData() + "\r\n");
            sb.Append(this[SP_ACCESS].GetConfigData() + "\r\n");
            sb.Append(this[SP_NAME].GetConfigData() + "\r\n");
            sb.Append(this[SP_ENABLE].GetConfigData() + "\r\n");

            sb.Append(this[SP_DSLOT].GetConfigData() + "\r\n");
            if (string.Compare(((SerialCommandList)this[SP_DSLOT]).MachineValue, "NONE", true) != 0)
                sb.Append(this[SP_DIGOUT].GetConfigData() + "\r\n");
        
            sb.Append(this[SP_SENSE].GetConfigData() + "\r\n");
        }

        /// <summary>
        /// Identical line sequence to LoadDeltaSetpointConfig, so a change to one should be weighed
        /// against the other.
        /// </summary>
        private void LoadDelaySetpointConfig(StringBuilder sb)
        {
            sb.Append(this[SP_KIND].GetConfigData() + "\r\n");
            sb.Append(this[SP_ALIAS].GetConfigData() + "\r\n");

            sb.Append(this[SP_VALUE].GetConfigData() + "\r\n");
            sb.Append(this[SP_SOURCE].GetConfigData() + "\r\n");
            sb.Append(this[SP_ENABLE].GetConfigData() + "\r\n");
            sb.Append(this[SP_CLRACCM].GetConfigData() + "\r\n");
            sb.Append(this[SP_CLRTARE].GetConfigData() + "\r\n");
            sb.Append(this[SP_PSHACCM].GetConfigData() + "\r\n");
            sb.Append(this[SP_PSHPRINT].GetConfigData() + "\r\n");
            sb.Append(this[SP_PSHTARE].GetConfigData() + "\r\n");
            sb.Append(this[SP_ACCESS].GetConfigData() + "\r\n");
            sb.Append(this[SP_NAME].GetConfigData() + "\r\n");

            sb.Append(this[SP_DSLOT].GetConfigData() + "\r\n");
            if (string.Compare(((SerialCommandList)this[SP_DSLOT]).MachineValue, "NONE", true) != 0)
                sb.Append(this[SP_DIGOUT].GetConfigData() + "\r\n");

            sb.Append(this[SP_SENSE].GetConfigData() + "\r\n");
        }

        /// <summary>
        /// WAITSS sends source and the clear and push block but no SP_VALUE.
        /// </summary>
        private void LoadWaitSSSetpointConfig(StringBuilder sb)
        {
            sb.Append(this[SP_KIND].GetConfigData() + "\r\n");
            sb.Append(this[SP_ALIAS].GetConfigData() + "\r\n");
            sb.Append(this[SP_ENABLE].GetConfigData() + "\r\n");


            sb.Append(this[SP_SOURCE].GetConfigData() + "\r\n");
            sb.Append(this[SP_CLRACCM].GetConfigData() + "\r\n");
            sb.Append(this[SP_CLRTARE].GetConfigData() + "\r\n");
            sb.Append(this[SP_PSHACCM].GetConfigData() + "\r\n");
            sb.Append(this[SP_PSHPRINT].GetConfigData() + "\r\n");
            sb.Append(this[SP_PSHTARE].GetConfigData() + "\r\n");
            sb.Append(this[SP_ACCESS].GetConfigData() + "\r\n");
            sb.Append(this[SP_NAME].GetConfigData() + "\r\n");
      

            sb.Append(this[SP_DSLOT].GetConfigData() + "\r\n");
            if (string.Compare(((SerialCommandList)this[SP_DSLOT]).MachineValue, "NONE", true) != 0)
                sb.Append(this[SP_DIGOUT].GetConfigData() + "\r\n");


            sb.Append(this[SP_SENSE].GetConfigData() + "\r\n");
     
        }

        /// <summary>
        /// TOD sends batch without gating anything on it. Duration and then time come after the
        /// output lines and before sense.
        /// </summary>
        private void LoadTimeOfDaySetpointConfig(StringBuilder sb)
        {
            sb.Append(this[SP_KIND].GetConfigData() + "\r\n");
            sb.Append(this[SP_ALIAS].GetConfigData() + "\r\n");
            sb.Append(this[SP_ENABLE].GetConfigData() + "\r\n");

            sb.Append(this[SP_SOURCE].GetConfigData() + "\r\n");
            sb.Append(this[SP_BATCH].GetConfigData() + "\r\n");
            sb.Append(this[SP_CLRACCM].GetConfigData() + "\r\n");
            sb.Append(this[SP_CLRTARE].GetConfigData() + "\r\n");
            sb.Append(this[SP_PSHACCM].GetConfigData() + "\r\n");
            sb.Append(this[SP_PSHPRINT].GetConfigData() + "\r\n");
            sb.Append(this[SP_PSHTARE].GetConfigData() + "\r\n");
            sb.Append(this[SP_ACCESS].GetConfigData() + "\r\n");
            sb.Append(this[SP_NAME].GetConfigData() + "\r\n");
       

            sb.Append(this[SP_DSLOT].GetConfigData() + "\r\n");
            if (string.Compare(((SerialCommandList)this[SP_DSLOT]).MachineValue, "NONE", true) != 0)
                 sb.Append(this[SP_DIGOUT].GetConfigData() + "\r\n");
           

            sb.Append(this[SP_DURATION].GetConfigData() + "\r\n");
            sb.Append(this[SP_TIME].GetConfigData() + "\r\n");

            sb.Append(this[SP_SENSE].GetConfigData() + "\r\n");
        }

        /// <summary>
        /// AVG follows the GROSS pattern for trip and batch but sends no preact lines, and adds
        /// SP_NSAMPLE after the outputs. For example, trip HIGHER with batch "ON" sends hysteresis,
        /// tolerance band, tolerance count and branch, while another trip with batch OFF sends only
        /// the band value.
        /// </summary>
        private void LoadAverageSetpointConfig(StringBuilder sb)
        {
            sb.Append(this[SP_KIND].GetConfigData() + "\r\n");

            sb.Append(this[SP_ALIAS].GetConfigData() + "\r\n");
            sb.Append(this[SP_VALUE].GetConfigData() + "\r\n");
            sb.Append(this[SP_SOURCE].GetConfigData() + "\r\n");
            sb.Append(this[SP_BATCH].GetConfigData() + "\r\n");
          
            sb.Append(this[SP_TRIP].GetConfigData() + "\r\n");
            sb.Append(this[SP_ENABLE].GetConfigData() + "\r\n");
          
            // Trip is matched ignoring case, while batch is matched with exact case.
            string sTrip = ((SerialCommandList)this[SP_TRIP]).MachineValue;
            if (string.Compare(sTrip, "LOWER", true) == 0 || string.Compare(sTrip, "HIGHER", true) == 0)
            {
                sb.Append(this[SP_HYSTER].GetConfigData() + "\r\n");

                //if(SP_BATCH==ON)
                if (string.Compare(((SerialCommandList)this[SP_BATCH]).MachineValue, "ON", false) == 0)
                {
                    sb.Append(this[SP_TOLBAND].GetConfigData() + "\r\n");
                    sb.Append(this[SP_TOLCNT].GetConfigData() + "\r\n");
                }

            }
            else
                 sb.Append(this[SP_BANDVAL].GetConfigData() + "\r\n");


            //if(SP_BATCH==ON)
            if (string.Compare(((SerialCommandList)this[SP_BATCH]).MachineValue, "ON",false) == 0)
            {
                // Tested apart from the trip branch, so branch is sent for batch "ON" whatever the
                // trip value is.
                sb.Append(this[SP_BRANCH].GetConfigData() + "\r\n");
            }


            sb.Append(this[SP_CLRACCM].GetConfigData() + "\r\n");
            sb.Append(this[SP_CLRTARE].GetConfigData() + "\r\n");
            sb.Append(this[SP_PSHACCM].GetConfigData() + "\r\n");
            sb.Append(this[SP_PSHPRINT].GetConfigData() + "\r\n");
            sb.Append(this[SP_PSHTARE].GetConfigData() + "\r\n");
            sb.Append(this[SP_ALARM].GetConfigData() + "\r\n");
            sb.Append(this[SP_ACCESS].GetConfigData() + "\r\n");
            sb.Append(this[SP_NAME].GetConfigData() + "\r\n");
        

            sb.Append(this[SP_DSLOT].GetConfigData() + "\r\n");
            if (string.Compare(((SerialCommandList)this[SP_DSLOT]).MachineValue, "NONE", true) != 0)
                sb.Append(this[SP_DIGOUT].GetConfigData() + "\r\n");
            // The sample count is sent between the output lines and sense, a position unique to
            // AVG.
            sb.Append(this[SP_NSAMPLE].GetConfigData() + "\r\n");

            sb.Append(this[SP_SENSE].GetConfigData() + "\r\n");
        }

        /// <summary>
        /// DIGIN sends batch and then enable, with branch right after when batch is "ON". The input
        /// slot and mask follow the output lines.
        /// </summary>
        private void LoadDiginSetpointConfig(StringBuilder sb)
        {
            sb.Append(this[SP_KIND].GetConfigData() + "\r\n");
            sb.Append(this[SP_ALIAS].GetConfigData() + "\r\n");
            
            sb.Append(this[SP_BATCH].GetConfigData() + "\r\n");
            sb.Append(this[SP_ENABLE].GetConfigData() + "\r\n");
            //if(SP_BATCH==ON)
            if (string.Compare(((SerialCommandList)this[SP_BATCH]).MachineValue, "ON",false) == 0)
                sb.Append(this[SP_BRANCH].GetConfigData() + "\r\n");
            

            sb.Append(this[SP_CLRACCM].GetConfigData() + "\r\n");
            sb.Append(this[SP_CLRTARE].GetConfigData() + "\r\n");
            sb.Append(this[SP_PSHACCM].GetConfigData() + "\r\n");
            sb.Append(this[SP_PSHPRINT].GetConfigData() + "\r\n");
            sb.Append(this[SP_PSHTARE].GetConfigData() + "\r\n");
            sb.Append(this[SP_ALARM].GetConfigData() + "\r\n");
            sb.Append(this[SP_ACCESS].GetConfigData() + "\r\n");
            sb.Append(this[SP_NAME].GetConfigData() + "\r\n");
       

            sb.Append(this[SP_DSLOT].GetConfigData() + "\r\n");
            if (string.Compare(((SerialCommandList)this[SP_DSLOT]).MachineValue, "NONE", true) != 0)
                sb.Append(this[SP_DIGOUT].GetConfigData() + "\r\n");
            
            sb.Append(this[SP_DISLOT].GetConfigData() + "\r\n");
            sb.Append(this[SP_MASK].GetConfigData() + "\r\n");

            sb.Append(this[SP_SENSE].GetConfigData() + "\r\n");
        }

        /// <summary>
        /// The relative kinds send the same sequence as the GROSS family and add SP_RELNUM as the
        /// final line.
        /// </summary>
        private void LoadRelativeSetpointConfig(StringBuilder sb)
        {
            sb.Append(this[SP_KIND].GetConfigData() + "\r\n");

            sb.Append(this[SP_ALIAS].GetConfigData() + "\r\n");
            sb.Append(this[SP_VALUE].GetConfigData() + "\r\n");
            sb.Append(this[SP_SOURCE].GetConfigData() + "\r\n");
            sb.Append(this[SP_BATCH].GetConfigData() + "\r\n");
            
            sb.Append(this[SP_TRIP].GetConfigData() + "\r\n");
            sb.Append(this[SP_ENABLE].GetConfigData() + "\r\n");
           
            //if(SP_Trip=lower|higher)
            string sTrip = ((SerialCommandList)this[SP_TRIP]).MachineValue;
            if (string.Compare(sTrip, "LOWER", true) == 0 || string.Compare(sTrip, "HIGHER", true) == 0)
            {
                sb.Append(this[SP_HYSTER].GetConfigData() + "\r\n");
                sb.Append(this[SP_PREACT].GetConfigData() + "\r\n");

                // Preact decides how many extra lines follow. OFF adds none, LEARN or FLOW add
                // value, adjust, count and stability, and any other value adds only SP_PREVAL.
                string sPreact = ((SerialCommandList)this[SP_PREACT]).MachineValue;
                if (string.Compare(sPreact, "OFF", true) != 0)
                {
                    sb.Append(this[SP_PREVAL].GetConfigData() + "\r\n");

                    if (string.Compare(sPreact, "LEARN", true) == 0 || string.Compare(sPreact, "FLOW", true) == 0)
                    {
                        sb.Append(this[SP_PREADJ].GetConfigData() + "\r\n");
                        sb.Append(this[SP_PCOUNT].GetConfigData() + "\r\n");
                        sb.Append(this[SP_PRESTAB].GetConfigData() + "\r\n");
                    }
                }

                //if(SP_Batch=on)
                if (string.Compare(((SerialCommandList)this[SP_BATCH]).MachineValue, "ON", false) == 0)
                {
                    sb.Append(this[SP_TOLBAND].GetConfigData() + "\r\n");
                    sb.Append(this[SP_TOLCNT].GetConfigData() + "\r\n");
                }

            }
            else
                sb.Append(this[SP_BANDVAL].GetConfigData() + "\r\n");


            //if(SP_Batch==on)
            if (string.Compare(((SerialCommandList)this[SP_BATCH]).MachineValue, "ON", false) == 0)
            {
                sb.Append(this[SP_BRANCH].GetConfigData() + "\r\n");
            }

            sb.Append(this[SP_CLRACCM].GetConfigData() + "\r\n");
            sb.Append(this[SP_CLRTARE].GetConfigData() + "\r\n");
            sb.Append(this[SP_PSHACCM].GetConfigData() + "\r\n");
            sb.Append(this[SP_PSHPRINT].GetConfigData() + "\r\n");
            sb.Append(this[SP_PSHTARE].GetConfigData() + "\r\n");
            sb.Append(this[SP_ALARM].GetConfigData() + "\r\n");
            sb.Append(this[SP_ACCESS].GetConfigData() + "\r\n");
            sb.Append(this[SP_NAME].GetConfigData() + "\r\n");
         

            sb.Append(this[SP_DSLOT].GetConfigData() + "\r\n");
            if (string.Compare(((SerialCommandList)this[SP_DSLOT]).MachineValue, "NONE", true) != 0)
                 sb.Append(this[SP_DIGOUT].GetConfigData() + "\r\n");


            sb.Append(this[SP_SENSE].GetConfigData() + "\r\n");
            // The relative number is the one line separating this layout from
            // LoadGrossSetpointConfig.
            sb.Append(this[SP_RELNUM].GetConfigData() + "\r\n");
        }

        /// <summary>
        /// ROC has no hysteresis or preact lines. Only a trip other than LOWER or HIGHER adds the
        /// band value, and tolerance lines are never sent.
        /// </summary>
        private void LoadRocSetpointConfig(StringBuilder sb)
        {
            sb.Append(this[SP_KIND].GetConfigData() + "\r\n");
            sb.Append(this[SP_ALIAS].GetConfigData() + "\r\n");

            sb.Append(this[SP_VALUE].GetConfigData() + "\r\n");
            sb.Append(this[SP_SOURCE].GetConfigData() + "\r\n");
            sb.Append(this[SP_BATCH].GetConfigData() + "\r\n");
          
            
            sb.Append(this[SP_TRIP].GetConfigData() + "\r\n");
            sb.Append(this[SP_ENABLE].GetConfigData() + "\r\n");
            
            string sTrip = ((SerialCommandList)this[SP_TRIP]).MachineValue;
            if (!(string.Compare(sTrip, "LOWER", true) == 0 || string.Compare(sTrip, "HIGHER", true) == 0))
                sb.Append(this[SP_BANDVAL].GetConfigData() + "\r\n");

            //if(SP_Batch=on)
            if (string.Compare(((SerialCommandList)this[SP_BATCH]).MachineValue, "ON", false) == 0)
            {
                sb.Append(this[SP_BRANCH].GetConfigData() + "\r\n");
            }

            sb.Append(this[SP_CLRACCM].GetConfigData() + "\r\n");
            sb.Append(this[SP_CLRTARE].GetConfigData() + "\r\n");
            sb.Append(this[SP_PSHACCM].GetConfigData() + "\r\n");
            sb.Append(this[SP_PSHPRINT].GetConfigData() + "\r\n");
            sb.Append(this[SP_PSHTARE].GetConfigData() + "\r\n");
            sb.Append(this[SP_ALARM].GetConfigData() + "\r\n");
            sb.Append(this[SP_ACCESS].GetConfigData() + "\r\n");
            sb.Append(this[SP_NAME].GetConfigData() + "\r\n");
            

            sb.Append(this[SP_DSLOT].GetConfigData() + "\r\n");
            if (string.Compare(((SerialCommandList)this[SP_DSLOT]).MachineValue, "NONE", true) != 0)
                 sb.Append(this[SP_DIGOUT].GetConfigData() + "\r\n");

            sb.Append(this[SP_SENSE].GetConfigData() + "\r\n");
           
         }

        /// <summary>
        /// ACCUM sends the tolerance band and count for a LOWER or HIGHER trip with batch "ON", but
        /// never hysteresis or preact.
        /// </summary>
        private void LoadAccumSetpointConfig(StringBuilder sb)
        {
            sb.Append(this[SP_KIND].GetConfigData() + "\r\n");
            sb.Append(this[SP_ALIAS].GetConfigData() + "\r\n");

            sb.Append(this[SP_VALUE].GetConfigData() + "\r\n");
            sb.Append(this[SP_SOURCE].GetConfigData() + "\r\n");
            sb.Append(this[SP_BATCH].GetConfigData() + "\r\n");
           
            sb.Append(this[SP_TRIP].GetConfigData() + "\r\n");
            sb.Append(this[SP_ENABLE].GetConfigData() + "\r\n");
            
            string sTrip = ((SerialCommandList)this[SP_TRIP]).MachineValue;
            if (string.Compare(sTrip, "LOWER", true) == 0 || string.Compare(sTrip, "HIGHER", true) == 0)
            {
                //if(SP_Batch=on)
                if (string.Compare(((SerialCommandList)this[SP_BATCH]).MachineValue, "ON", false) == 0)
                {
                    sb.Append(this[SP_TOLBAND].GetConfigData() + "\r\n");
                    sb.Append(this[SP_TOLCNT].GetConfigData() + "\r\n");
                }
            }
            else
                sb.Append(this[SP_BANDVAL].GetConfigData() + "\r\n");

            //if(SP_Batch=on)
            if (string.Compare(((SerialCommandList)this[SP_BATCH]).MachineValue, "ON", false) == 0)
            {
             
                sb.Append(this[SP_BRANCH].GetConfigData() + "\r\n");
            }

            sb.Append(this[SP_CLRACCM].GetConfigData() + "\r\n");
            sb.Append(this[SP_CLRTARE].GetConfigData() + "\r\n");
            sb.Append(this[SP_PSHACCM].GetConfigData() + "\r\n");
            sb.Append(this[SP_PSHPRINT].GetConfigData() + "\r\n");
            sb.Append(this[SP_PSHTARE].GetConfigData() + "\r\n");
            sb.Append(this[SP_ALARM].GetConfigData() + "\r\n");
            sb.Append(this[SP_ACCESS].GetConfigData() + "\r\n");
            sb.Append(this[SP_NAME].GetConfigData() + "\r\n");
            

            sb.Append(this[SP_DSLOT].GetConfigData() + "\r\n");
            if (string.Compare(((SerialCommandList)this[SP_DSLOT]).MachineValue, "NONE", true) != 0)
                sb.Append(this[SP_DIGOUT].GetConfigData() + "\r\n");

            sb.Append(this[SP_SENSE].GetConfigData() + "\r\n");
        }

        /// <summary>
        /// Shared by GROSS, NET, -GROSS and -NET. With trip HIGHER, preact LEARN, batch "ON" and a
        /// slot set, 27 lines go out. With a non-LOWER/HIGHER trip, batch OFF and slot NONE, 18 go
        /// out, with band value in place of the eight trip-dependent lines and branch and output
        /// point dropped.
        /// </summary>
        private void LoadGrossSetpointConfig(StringBuilder sb)
        {
            sb.Append(this[SP_KIND].GetConfigData() + "\r\n");
            sb.Append(this[SP_ALIAS].GetConfigData() + "\r\n");

            sb.Append(this[SP_VALUE].GetConfigData() + "\r\n");
            sb.Append(this[SP_SOURCE].GetConfigData() + "\r\n");
            sb.Append(this[SP_BATCH].GetConfigData() + "\r\n");
          
            sb.Append(this[SP_TRIP].GetConfigData() + "\r\n");
            sb.Append(this[SP_ENABLE].GetConfigData() + "\r\n");
            
            string sTrip = ((SerialCommandList)this[SP_TRIP]).MachineValue;
            if (string.Compare(sTrip, "LOWER", true) == 0 || string.Compare(sTrip, "HIGHER", true) == 0)
            {
                sb.Append(this[SP_HYSTER].GetConfigData() + "\r\n");
                sb.Append(this[SP_PREACT].GetConfigData() + "\r\n");

                // Preact is read only inside the LOWER/HIGHER branch, so its value has no effect
                // on a setpoint with any other trip.
                string sPreact = ((SerialCommandList)this[SP_PREACT]).MachineValue;
                if (string.Compare(sPreact, "OFF", true) != 0)
                {
                    sb.Append(this[SP_PREVAL].GetConfigData() + "\r\n");

                    if (string.Compare(sPreact, "LEARN", true) == 0 || string.Compare(sPreact, "FLOW", true) == 0)
                    {
                        sb.Append(this[SP_PREADJ].GetConfigData() + "\r\n");
                        sb.Append(this[SP_PCOUNT].GetConfigData() + "\r\n");
                        sb.Append(this[SP_PRESTAB].GetConfigData() + "\r\n");
                    }
                }

                //if(SP_Batch=on)
                if (string.Compare(((SerialCommandList)this[SP_BATCH]).MachineValue, "ON", false) == 0)
                {
                    sb.Append(this[SP_TOLBAND].GetConfigData() + "\r\n");
                    sb.Append(this[SP_TOLCNT].GetConfigData() + "\r\n");
                }

            }
            else
                sb.Append(this[SP_BANDVAL].GetConfigData() + "\r\n");


            //if(Sp_Batch=ON)
            if (string.Compare(((SerialCommandList)this[SP_BATCH]).MachineValue, "ON", false) == 0)
            {
                sb.Append(this[SP_BRANCH].GetConfigData() + "\r\n");
            }

            sb.Append(this[SP_CLRACCM].GetConfigData() + "\r\n");
            sb.Append(this[SP_CLRTARE].GetConfigData() + "\r\n");
            sb.Append(this[SP_PSHACCM].GetConfigData() + "\r\n");
            sb.Append(this[SP_PSHPRINT].GetConfigData() + "\r\n");
            sb.Append(this[SP_PSHTARE].GetConfigData() + "\r\n");
            sb.Append(this[SP_ALARM].GetConfigData() + "\r\n");
            sb.Append(this[SP_ACCESS].GetConfigData() + "\r\n");
            sb.Append(this[SP_NAME].GetConfigData() + "\r\n");
           
            sb.Append(this[SP_DSLOT].GetConfigData() + "\r\n");
            if (string.Compare(((SerialCommandList)this[SP_DSLOT]).MachineValue, "NONE", true) != 0)
                 sb.Append(this[SP_DIGOUT].GetConfigData() + "\r\n");

            sb.Append(this[SP_SENSE].GetConfigData() + "\r\n");

            
        }

        /// <summary>
        /// Only the kind line is sent, so the indicator learns the setpoint is OFF without
        /// receiving any other parameter.
        /// </summary>
        private void LoadOffSetpointConfig(StringBuilder sb)
        {
            sb.Append(this[SP_KIND].GetConfigData() + "\r\n");
        }

        /// <summary>
        /// Writes a heading from the controller's section token, the word Setpoint and the command
        /// suffix, then the kind. For any kind but OFF it then writes a line for each parameter,
        /// whether or not that kind downloads it, and the report ends with an empty line.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc) 
        {
            // MaxPrintLength is only the builder's starting capacity, and the StringBuilder grows
            // past it if the report is longer.
            StringBuilder strBulider = new StringBuilder(MaxPrintLength);

            strBulider.Append(pc.SectionToken + "Setpoint" + CommandSuffix + "\r\n");
            strBulider.Append("Setpoint Kind: " + Parameters[SP_KIND].ToString() + "\r\n");

            // Compared with exact case against OFF. An OFF setpoint prints only its heading, kind
            // line and closing blank line.
            if (string.Compare(((SerialCommandList)Parameters[Setpoint.SP_KIND]).MachineValue, "OFF", false) != 0)
            {
                strBulider.Append("Value: " + Parameters[Setpoint.SP_VALUE].ToString() + "\r\n");
                strBulider.Append("Enable: " + Parameters[Setpoint.SP_ENABLE].ToString() + "\r\n");
                strBulider.Append("Source: " + Parameters[Setpoint.SP_SOURCE].ToString() + "\r\n");
                strBulider.Append("Trip: " + Parameters[Setpoint.SP_TRIP].ToString() + "\r\n");
                strBulider.Append("Band Value: " + Parameters[Setpoint.SP_BANDVAL].ToString() + "\r\n");

                strBulider.Append("Hysteresis: " + Parameters[Setpoint.SP_HYSTER].ToString() + "\r\n");
                strBulider.Append("Preact: " + Parameters[Setpoint.SP_PREACT].ToString() + "\r\n");
                strBulider.Append("Preact Value: " + Parameters[Setpoint.SP_PREVAL].ToString() + "\r\n");
                strBulider.Append("Preact Adjust: " + Parameters[Setpoint.SP_PREADJ].ToString() + "\r\n");
                strBulider.Append("Preact Stability: " + Parameters[Setpoint.SP_PRESTAB].ToString() + "\r\n");
                strBulider.Append("Preact Count: " + Parameters[Setpoint.SP_PCOUNT].ToString() + "\r\n");
                strBulider.Append("Tolerance Band: " + Parameters[Setpoint.SP_TOLBAND].ToString() + "\r\n");
                strBulider.Append("Tolerance Count: " + Parameters[Setpoint.SP_TOLCNT].ToString() + "\r\n");
                strBulider.Append("Batch: " + Parameters[Setpoint.SP_BATCH].ToString() + "\r\n");

                strBulider.Append("Clear Accumulator: " + Parameters[Setpoint.SP_CLRACCM].ToString() + "\r\n");
                strBulider.Append("Clear Tare: " + Parameters[Setpoint.SP_CLRTARE].ToString() + "\r\n");
                strBulider.Append("Push Accumulator: " + Parameters[Setpoint.SP_PSHACCM].ToString() + "\r\n");
                strBulider.Append("Push Print: " + Parameters[Setpoint.SP_PSHPRINT].ToString() + "\r\n");
                strBulider.Append("Push Tare: " + Parameters[Setpoint.SP_PSHTARE].ToString() + "\r\n");

                strBulider.Append("Alarm: " + Parameters[Setpoint.SP_ALARM].ToString() + "\r\n");
                strBulider.Append("Name: " + Parameters[Setpoint.SP_NAME].ToString() + "\r\n");
                strBulider.Append("Access: " + Parameters[Setpoint.SP_ACCESS].ToString() + "\r\n");
                strBulider.Append("Digital Output Slot: " + Parameters[Setpoint.SP_DSLOT].ToString() + "\r\n");
                strBulider.Append("Digital Output Point: " + Parameters[Setpoint.SP_DIGOUT].ToString() + "\r\n");
                strBulider.Append("Sense: " + Parameters[Setpoint.SP_SENSE].ToString() + "\r\n");

                strBulider.Append("Branch: " + Parameters[Setpoint.SP_BRANCH].ToString() + "\r\n");
                strBulider.Append("Relative Number: " + Parameters[Setpoint.SP_RELNUM].ToString() + "\r\n");
                strBulider.Append("Start: " + Parameters[Setpoint.SP_START].ToString() + "\r\n");
                strBulider.Append("End: " + Parameters[Setpoint.SP_END].ToString() + "\r\n");

                strBulider.Append("Digital Input Slot: " + Parameters[Setpoint.SP_DISLOT].ToString() + "\r\n");
                strBulider.Append("Digital Input Mask: " + Parameters[Setpoint.SP_MASK].ToString() + "\r\n");
                strBulider.Append("Number of Samples: " + Parameters[Setpoint.SP_NSAMPLE].ToString() + "\r\n");
                strBulider.Append("Time: " + Parameters[Setpoint.SP_TIME].ToString() + "\r\n");
                strBulider.Append("Duration: " + Parameters[Setpoint.SP_DURATION].ToString() + "\r\n");

                strBulider.Append("Checkweigh Under Value: " + Parameters[Setpoint.SP_VUNDER].ToString() + "\r\n");
                strBulider.Append("Checkweigh Over Value: " + Parameters[Setpoint.SP_VOVER].ToString() + "\r\n");
                strBulider.Append("Coast: " + Parameters[Setpoint.SP_COAST].ToString() + "\r\n");

                strBulider.Append("Checkweigh Accept Digital Output : " + Parameters[Setpoint.SP_DACCEPT].ToString() + "\r\n");
                strBulider.Append("Checkweigh Under Digital Output : " + Parameters[Setpoint.SP_DUNDER].ToString() + "\r\n");
                strBulider.Append("Checkweigh Over Digital Output : " + Parameters[Setpoint.SP_DOVER].ToString() + "\r\n");
              
            }

           
            strBulider.Append("\r\n");
            return strBulider.ToString();
        }

		/// <summary>
		/// Builds the copy through the copying constructor, passing this instance as the source of
		/// its parameter values.
		/// </summary>
		public object Clone()
		{
            return new Setpoint(ConfigDoc, Indicator, CommandSuffix, this);
			
		}

        /// <summary>
        /// True for eight kinds: PAUSE, DELAY, WAITSS, NET, GROSS, +REL, %REL and -REL. RESREL,
        /// -GROSS, -NET and every other kind give false.
        /// </summary>
        public static bool IsActionAllowed(Setpoint setpoint)
        {
            bool bRetVal = false;

			string machineKind = ((SerialCommandList)setpoint[SP_KIND]).MachineValue;

            #region Comparision Section

			switch (machineKind)
			{
				case STR_PAUSE:
				case STR_DELAY:
				case STR_WAITSS:
				case STR_NET:
				case STR_GROSS:
				case STR_POSREL:
				case STR_PERCENTREL:
				case STR_NEGREL:
                    bRetVal = true;
					break;
			}


            #endregion Comparision Section

            return bRetVal;
        }
 
        /// <summary>
        /// Same set as IsActionAllowed without PAUSE, so seven kinds give true.
        /// </summary>
        public static bool IsAlarmAllowed(Setpoint setpoint)
        {
            bool bRetVal = false;

			string machineKind = ((SerialCommandList)setpoint[SP_KIND]).MachineValue;

            #region Comparision Section

			switch (machineKind)
			{
				case STR_DELAY:
				case STR_WAITSS:
				case STR_NET:
				case STR_GROSS:
				case STR_POSREL:
				case STR_PERCENTREL:
				case STR_NEGREL:
                    bRetVal = true;
					break;
			}


            #endregion Comparision Section

            return bRetVal;
        }

        /// <summary>
        /// Case-insensitive, so "on" or "On" also yields true.
        /// </summary>
        public static bool IsBatchSetpoint(Setpoint setpoint)
        {
            return (string.Compare(((SerialCommandList)setpoint[SP_BATCH]).MachineValue, "ON", true) == 0);
        }

        /// <summary>
        /// True for ten kinds: DELTA, NET, GROSS, +REL, %REL, -REL, AVG, -GROSS, -NET and CHKWEI.
        /// It reads the setpoint's current kind, which ChangeSetpointKind relies on before
        /// assigning a new one.
        /// </summary>
        public static bool IsWeightSetpoint(Setpoint setpoint)
        {
            bool bRetVal = false;

			string machineKind = ((SerialCommandList)setpoint[SP_KIND]).MachineValue;

            #region Comparision Section

			switch (machineKind)
			{
				case STR_DELTA:
				case STR_NET:
				case STR_GROSS:
				case STR_POSREL:
				case STR_PERCENTREL:
				case STR_NEGREL:
				case STR_AVG:
				case STR_NEGGROSS:
				case STR_NEGNET:
				case STR_CHKWEI:
                    bRetVal = true;
					break;
			}

            #endregion Comparision Section

            return bRetVal;
        }

        /// <summary>
        /// Accepts either form of a kind. Text already present among the list's machine values is
        /// used as is, and anything else is translated from human-readable text. Any exception from
        /// the cast or lookup yields false rather than propagating.
        /// </summary>
        public bool IsWeightKind(string kind)
        {
            string machineKind = kind;

            try
            {
                // Is it the machine readable value? If not, look it up.
                if (!((SerialCommandList)this[SP_KIND]).ParameterList.IsMachineReadablePresent(machineKind))
                    machineKind = ((SerialCommandList)this[SP_KIND]).ParameterList.GetMachineReadable(kind);

                bool bRetVal = false;

                #region Comparision Section

			    switch (machineKind)
			    {
				    case STR_DELTA:
				    case STR_NET:
				    case STR_GROSS:
				    case STR_POSREL:
				    case STR_PERCENTREL:
				    case STR_NEGREL:
				    case STR_AVG:
				    case STR_NEGGROSS:
				    case STR_NEGNET:
				    case STR_CHKWEI:
                        bRetVal = true;
					    break;
			    }

                #endregion Comparision Section

                return bRetVal;
            }
            catch (Exception) 
            {
                return false;
            }
        }

        /// <summary>
        /// Compared with ==, so only the exact-case machine values CONCUR and TIMER give true.
        /// </summary>
        public static bool IsOverlappedSetpoint(Setpoint setpoint)
        {
            if( (((SerialCommandList)setpoint[SP_KIND]).MachineValue == STR_CONCUR) || (((SerialCommandList)setpoint[SP_KIND]).MachineValue == STR_TIMER))
                return true;


            return false;
        }

        /// <summary>
        /// True for thirteen kinds: PAUSE, WAITSS, COZ, INMOTON, BATCHPR, DIGIN, TOD, DINCNT,
        /// ALWAYS, PLSCNT, PLSRAT, NEVER and INRANGE.
        /// </summary>
        public static bool IsConditionalSetpoint(Setpoint setpoint)
        {
            bool bRetVal = false;

			string machineKind = ((SerialCommandList)setpoint[SP_KIND]).MachineValue;

            #region Comparision Section

			switch (machineKind)
			{
				case STR_PAUSE:
				case STR_WAITSS:
				case STR_COZ:
				case STR_INMOTON:
				case STR_BATCHPR:
				case STR_DIGIN:
				case STR_TOD:
				case STR_DINCNT:
				case STR_ALWAYS:
				case STR_PLSCNT:
				case STR_PLSRAT:
				case STR_NEVER:
				case STR_INRANGE:
                    bRetVal = true;
					break;
			}


            #endregion Comparision Section

            return bRetVal;
        }

        /// <summary>
        /// True for the nine kinds whose SP_BATCH is forced to ON: PAUSE, WAITSS, DELTA, AVG,
        /// DELAY, COUNTER, NEVER, ALWAYS and AUTOJOG.
        /// </summary>
        public static bool IsBatchControlSetpoint(Setpoint setpoint)
        {
            bool bRetVal = false;

			string machineKind = ((SerialCommandList)setpoint[SP_KIND]).MachineValue;

            #region Comparision Section

			switch (machineKind)
			{
				case STR_PAUSE:
				case STR_WAITSS:
				case STR_DELTA:
				case STR_AVG:
				case STR_DELAY:
				case STR_COUNTER:
				case STR_NEVER:
				case STR_ALWAYS:
				case STR_AUTOJOG:
                    bRetVal = true;
					break;
			}


            #endregion Comparision Section
            
            return bRetVal;
        }

        /// <summary>
        /// Includes RESREL, unlike the action and alarm checks, which list only the other three
        /// relative kinds.
        /// </summary>
        public static bool IsRelativeSetpoint(Setpoint setpoint)
        {
            string machineKind = ((SerialCommandList)setpoint[SP_KIND]).MachineValue;

            if (machineKind == STR_PERCENTREL || machineKind == STR_POSREL || machineKind == STR_NEGREL || machineKind == STR_RESREL)
                return true;

            return false;
        }

        /// <summary>
        /// Uses the same machine-or-human lookup as IsWeightKind and returns false on any
        /// exception.
        /// </summary>
        public bool IsRelativeKind(string kind)
        {
            string machineKind = kind;

            try
            {
                // Is it the machine readable value? If not, look it up.
                if (!((SerialCommandList)this[SP_KIND]).ParameterList.IsMachineReadablePresent(machineKind))
                    machineKind = ((SerialCommandList)this[SP_KIND]).ParameterList.GetMachineReadable(kind);

                if (machineKind == STR_PERCENTREL || machineKind == STR_POSREL || machineKind == STR_NEGREL || machineKind == STR_RESREL)
                    return true;

                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

		/// <summary>
		/// Switches the setpoint to a new kind. It resets defaults when needed, assigns the kind,
		/// then applies the pulse source and batch overrides in an order that keeps the reset from
		/// undoing them.
		/// </summary>
		public void ChangeSetpointKind( string newMachineKind )
        {
            // Nothing changes when the current kind's text equals the argument ignoring case, so
            // choosing the same kind again keeps every value.
            if (String.Compare(this[SP_KIND].ToString(), newMachineKind, true) != 0)  // if old kind is not the same then reload the defaults
            {
                // IsWeightSetpoint still sees the old kind, because SP_KIND is assigned only
                // below. GROSS to NET keeps all current values, while GROSS to TIMER or TIMER to
                // NET resets every parameter, SP_KIND included, to its default.
                if (!IsWeightSetpoint(this) || !IsWeightKind(newMachineKind)) // if at least one of them is not a weight setpoint then reload the defaults
                    foreach (SerialCommandBase scb in Parameters.Values)
                       scb.ReloadDefault();

                // The argument is looked up as a machine value and translated to the list's
                // human-readable text before assignment.
                string machineReadingKind =
                    ((SerialCommandList)this[SP_KIND]).ParameterList.GetHumanReadable(newMachineKind);

                this[SP_KIND].Value = machineReadingKind;

                // Set after the default reload so the PULSE2 source survives it. The argument is
                // compared exactly against the machine constants.
                if (newMachineKind == STR_PLSCNT || newMachineKind == STR_PLSRAT) // it the new kind is an pulse count then set SP_SOURCE to PULSE2
                    this[SP_SOURCE].Value = ((SerialCommandList)this[SP_SOURCE]).ParameterList.GetHumanReadable("PULSE2");

                // Runs after SP_KIND is assigned, so the batch control test sees the new kind
                // rather than the old one.
                if (IsBatchControlSetpoint(this))
                {
                    // All SP_BATCH parameters for BATCH control setpoints must be set to "ON".
                    // This is required because we need to be able to send a batch suspended state while the setpoint is off.
                    string sBatch = ((SerialCommandList)this[SP_BATCH]).ParameterList.GetHumanReadable("ON");

                    this[SP_BATCH].Value = sBatch;
                }
            }
		}

    }


}
