namespace EVTADOR.Revolution.rev882d.v1.Scale
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Xml;

    using EVTADOR.Revolution.Interfaces;
    using EVTADOR.Revolution.rev882d.v1.Base;

    /// <summary>
    /// Class to contain indicator settings within the Scale dataset.
    /// </summary>
    public class ScaleData : IndicatorChildBase, IChildPrint
    {
        /// <summary>
        /// Auto Zero Band Command.
        /// </summary>
        public const string CMD_SC_AUTOZTRKBND = "SC.AUTOZTRKBND";

        /// <summary>
        /// Auto Zero Track Max Command.
        /// </summary>
        public const string CMD_SC_AUTOZEROMAX = "SC.AUTOZEROMAX";

        /// <summary>
        /// Zero Range Command.
        /// </summary>
        public const string CMD_SC_ZRANGE = "SC.ZRANGE";

        /// <summary>
        /// Zero Track Band Command.
        /// </summary>
        public const string CMD_SC_ZTRKBND = "SC.ZEROBAND";

        /// <summary>
        /// Confirm Zero Command.
        /// </summary>
        public const string CMD_SC_CONFIRMZERO = "SC.CONFIRMZERO";

        /// <summary>
        /// Dead Band Command.
        /// </summary>
        public const string CMD_SC_DEADBAND = "SC.DEADBAND";

        /// <summary>
        /// Display Rate Command.
        /// </summary>
        public const string CMD_SC_DSPRATE = "SC.DSPRATE";

        /// <summary>
        /// Sample Rate Command.
        /// </summary>
        public const string CMD_SC_SMPRAT = "SC.SMPRAT";

        /// <summary>
        /// Warmup Command.
        /// </summary>
        public const string CMD_SC_WARMUP = "SC.WARMUP";

        /// <summary>
        /// Negative Totalize Command.
        /// </summary>
        public const string CMD_SC_NEGTOTALIZE = "SC.NEGATIVETOTALIZE";

        /// <summary>
        /// Amount Per Pulse Command.
        /// </summary>
        public const string CMD_SC_AMOUNTPERPULSE = "SC.AMOUNTPERPULSE";

        /// <summary>
        /// Angle Of Incline Command.
        /// </summary>
        public const string CMD_SC_ANGLEOFINCLINE = "SC.ANGLEOFINCLINE";

        /// <summary>
        /// Belt Length Command.
        /// </summary>
        public const string CMD_SC_BELTLENGTH = "SC.BELTLENGTH";

        /// <summary>
        /// Digital Filter Sensitivity Command.
        /// </summary>
        public const string CMD_SC_DFSENS = "SC.DFSENS";

        /// <summary>
        /// Digital Filter Threshold Command.
        /// </summary>
        public const string CMD_SC_DFTHRH = "SC.DFTHRH";

        /// <summary>
        /// Digital Filter 1 Command.
        /// </summary>
        public const string CMD_SC_DIGFLTR1 = "SC.DIGFLTR1";

        /// <summary>
        /// Digital Filter 2 Command.
        /// </summary>
        public const string CMD_SC_DIGFLTR2 = "SC.DIGFLTR2";

        /// <summary>
        /// Digital Filter 3 Command.
        /// </summary>
        public const string CMD_SC_DIGFLTR3 = "SC.DIGFLTR3";

        /// <summary>
        /// Rattle Trap Filter Command.
        /// </summary>
        public const string CMD_SC_RATLTRAP = "SC.RATLTRAP";

        /// <summary>
        /// Rate Damping Seconds Command.
        /// </summary>
        public const string CMD_SC_RATEDAMPSECS = "SC.RATEDAMPSECONDS";

        /// <summary>
        /// Rate Damping Sensitivity Command.
        /// </summary>
        public const string CMD_SC_RATEDAMPSENS = "SC.RATEDAMPSENS";

        /// <summary>
        /// Rate Damping Threshold Command.
        /// </summary>
        public const string CMD_SC_RATEDAMPTHRESH = "SC.RATEDAMPTHRESH";
        
        /// <summary>
        /// Speed Input Type Command.
        /// </summary>
        public const string CMD_SC_SPEEDTYPE = "SC.SPEEDTYPE";

        /// <summary>
        /// Dynamic Span Type Command.
        /// </summary>
        public const string CMD_SC_DYNAMICSPANTYPE = "SC.DYNAMICSPANTYPE";

        /// <summary>
        /// Fixed Speed Command.
        /// </summary>
        public const string CMD_SC_FIXEDSPEED = "SC.FIXEDSPEED";

        /// <summary>
        /// Idler Spacing Command.
        /// </summary>
        public const string CMD_SC_IDLERSPACING = "SC.IDLERSPACING";

        /// <summary>
        /// Load Resolution Command.
        /// </summary>
        public const string CMD_SC_LOADRESOLUTION = "SC.LOADRESOLUTION";

        /// <summary>
        /// Max Capacity Command.
        /// </summary>
        public const string CMD_SC_MAXCAPACITY = "SC.MAXCAPACITY";

        /// <summary>
        /// Loadcell mV/V Output Command.
        /// </summary>
        public const string CMD_SC_MVV = "SC.MVV";

        /// <summary>
        /// Number Of Idlers Command.
        /// </summary>
        public const string CMD_SC_NUMBEROFIDLERS = "SC.NUMBEROFIDLERS";

        /// <summary>
        /// Pulse Input Type Command.
        /// </summary>
        public const string CMD_SC_PULSEINPUT = "SC.PULSEINPUT";

        /// <summary>
        /// Totalizer Pulse Width Command.
        /// </summary>
        public const string CMD_SC_PULSEWIDTH = "SC.PULSEWIDTH";

        /// <summary>
        /// Rate Resolution Command.
        /// </summary>
        public const string CMD_SC_RATERESOLUTION = "SC.RATERESOLUTION";

        /// <summary>
        /// Ratio Command.
        /// </summary>
        public const string CMD_SC_RATIO = "SC.RATIO";

        /// <summary>
        /// Totalizer Resolution Command.
        /// </summary>
        public const string CMD_SC_TOTALIZERRESOLUTION = "SC.TOTALIZERRESOLUTION";

        /// <summary>
        /// Total Loadcell Build Command.
        /// </summary>
        public const string CMD_SC_TOTALLOADCELLBUILD = "SC.TOTALLOADCELLBUILD";

        /// <summary>
        /// Units Command.
        /// </summary>
        public const string CMD_SC_UNITS = "SC.UNITS";

        /// <summary>
        /// Zero error percent is printed but never sent by SendToIndicatorImpl, and it is not part
        /// of the calibration send either.
        /// </summary>
        public const string CMD_SC_ZEROERRORPERCENT = "SC.ZEROERRORPERCENT";

        /// <summary>
        /// Zero counts is sent only by SendCalibrationDataToIndicator, right after the dynamic span
        /// type.
        /// </summary>
        public const string CMD_SC_ZEROCOUNTS = "SC.ZEROCOUNTS";

        /// <summary>
        /// Maximum number of Scales allowed.
        /// </summary>
        public const int MAX_SCALE_COMPONENTS = 1;

        /// <summary>
        /// String to reduce Dataset XPath retrieval.
        /// </summary>
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='Scales']";

        /// <summary>
        /// Indicator object.
        /// </summary>
        private readonly Indicator m_indicator;

        /// <summary>
        /// Initializes a new instance of the ScaleData class.
        /// </summary>
        /// <param name="xmlDoc">XmlDocument object containing indicator data.</param>
        /// <param name="indicator">Indicator object.</param>
        public ScaleData(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, XPATH, indicator, 100, "#1")
        {
            // The indicator is kept so the firmware revision can be checked at send time instead
            // of at construction, because the revision may only be known after connecting.
            this.m_indicator = indicator;
            // Values read from the XML when the object is built count as the baseline, so a new
            // object starts out not dirty.
            this.MarkAsNotDirty();
        }

        /// <summary>
        /// Build formatted string to help in printing configuration string.
        /// </summary>
        /// <param name="pc">Print controller that helps determine structure of printed string.</param>
        /// <returns>Returns the formatted string for printing.</returns>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            StringBuilder sb = new StringBuilder(MaxPrintLength);

            sb.Append(pc.SectionToken + "Scale " + this.CommandSuffix + Environment.NewLine);
            // Every parameter printed below must exist in the Scales dataset, because a missing
            // key makes the indexer throw and aborts the whole print.
            sb.Append(string.Format("Zero Track Band{0}{1}{2}", ": ", this.Parameters[CMD_SC_ZTRKBND], Environment.NewLine));
            sb.Append(string.Format("Zero Range{0}{1}{2}", ": ", this.Parameters[CMD_SC_ZRANGE], Environment.NewLine));
            sb.Append(string.Format("Auto Zero Track Band{0}{1}{2}", ": ", this.Parameters[CMD_SC_AUTOZTRKBND], Environment.NewLine));
            sb.Append(string.Format("Auto Zero Track Max{0}{1}{2}", ": ", this.Parameters[CMD_SC_AUTOZEROMAX], Environment.NewLine));
            sb.Append(string.Format("Confirm Zero{0}{1}{2}", ": ", this.Parameters[CMD_SC_CONFIRMZERO], Environment.NewLine));
            sb.Append(string.Format("Dead Band{0}{1}{2}", ": ", this.Parameters[CMD_SC_DEADBAND], Environment.NewLine));
            sb.Append(string.Format("Sample Rate{0}{1}{2}", ": ", this.Parameters[CMD_SC_SMPRAT], Environment.NewLine));
            sb.Append(string.Format("Display Rate{0}{1}{2}", ": ", this.Parameters[CMD_SC_DSPRATE], Environment.NewLine));
            sb.Append(string.Format("Warmup{0}{1}{2}", ": ", this.Parameters[CMD_SC_WARMUP], Environment.NewLine));
            sb.Append(string.Format("Negative Totalize{0}{1}{2}", ": ", this.Parameters[CMD_SC_NEGTOTALIZE], Environment.NewLine));
            sb.Append(string.Format("Totalizer Pulse Width{0}{1}{2}", ": ", this.Parameters[CMD_SC_PULSEWIDTH], Environment.NewLine));
            sb.Append(string.Format("Amount per Totalizer Pulse{0}{1}{2}", ": ", this.Parameters[CMD_SC_AMOUNTPERPULSE], Environment.NewLine));
            sb.Append(string.Format("Angle of Incline{0}{1}{2}", ": ", this.Parameters[CMD_SC_ANGLEOFINCLINE], Environment.NewLine));
            sb.Append(string.Format("Belt Length{0}{1}{2}", ": ", this.Parameters[CMD_SC_BELTLENGTH], Environment.NewLine));
            sb.Append(string.Format("Speed Input Tipe{0}{1}{2}", ": ", this.Parameters[CMD_SC_SPEEDTYPE], Environment.NewLine));
            sb.Append(string.Format("Pulse Input Type{0}{1}{2}", ": ", this.Parameters[CMD_SC_PULSEINPUT], Environment.NewLine));
            sb.Append(string.Format("Fixed Speed{0}{1}{2}", ": ", this.Parameters[CMD_SC_FIXEDSPEED], Environment.NewLine));
            sb.Append(string.Format("Idler Spacing{0}{1}{2}", ": ", this.Parameters[CMD_SC_IDLERSPACING], Environment.NewLine));
            sb.Append(string.Format("Load Resolution{0}{1}{2}", ": ", this.Parameters[CMD_SC_LOADRESOLUTION], Environment.NewLine));
            sb.Append(string.Format("Max Capacity{0}{1}{2}", ": ", this.Parameters[CMD_SC_MAXCAPACITY], Environment.NewLine));
            sb.Append(string.Format("Loadcell mV/V Output{0}{1}{2}", ": ", this.Parameters[CMD_SC_MVV], Environment.NewLine));
            sb.Append(string.Format("Number of Idlers{0}{1}{2}", ": ", this.Parameters[CMD_SC_NUMBEROFIDLERS], Environment.NewLine));
            sb.Append(string.Format("Rate Resolution{0}{1}{2}", ": ", this.Parameters[CMD_SC_RATERESOLUTION], Environment.NewLine));
            sb.Append(string.Format("Ratio{0}{1}{2}", ": ", this.Parameters[CMD_SC_RATIO], Environment.NewLine));
            sb.Append(string.Format("Totalizer Resollution{0}{1}{2}", ": ", this.Parameters[CMD_SC_TOTALIZERRESOLUTION], Environment.NewLine));
            sb.Append(string.Format("Total Loadcell Build{0}{1}{2}", ": ", this.Parameters[CMD_SC_TOTALLOADCELLBUILD], Environment.NewLine));
            sb.Append(string.Format("Units{0}{1}{2}", ": ", this.Parameters[CMD_SC_UNITS], Environment.NewLine));
            sb.Append(string.Format("Digital Filter Sensitivity{0}{1}{2}", ": ", this.Parameters[CMD_SC_DFSENS], Environment.NewLine));
            sb.Append(string.Format("Digital Filter Threshold{0}{1}{2}", ": ", this.Parameters[CMD_SC_DFTHRH], Environment.NewLine));
            sb.Append(string.Format("Digital Filter 1 Rate{0}{1}{2}", ": ", this.Parameters[CMD_SC_DIGFLTR1], Environment.NewLine));
            sb.Append(string.Format("Digital Filter 2 Rate{0}{1}{2}", ": ", this.Parameters[CMD_SC_DIGFLTR2], Environment.NewLine));
            sb.Append(string.Format("Digital Filter 3 Rate{0}{1}{2}", ": ", this.Parameters[CMD_SC_DIGFLTR3], Environment.NewLine));
            sb.Append(string.Format("Rattle Trap Filter{0}{1}{2}", ": ", this.Parameters[CMD_SC_RATLTRAP], Environment.NewLine));
            sb.Append(string.Format("Rate Damping Seconds{0}{1}{2}", ": ", this.Parameters[CMD_SC_RATEDAMPSECS], Environment.NewLine));
            sb.Append(string.Format("Rate Damping Sensitivity{0}{1}{2}", ": ", this.Parameters[CMD_SC_RATEDAMPSENS], Environment.NewLine));
            sb.Append(string.Format("Rate Damping Threshold{0}{1}{2}", ": ", this.Parameters[CMD_SC_RATEDAMPTHRESH], Environment.NewLine));
            sb.Append(string.Format("Dynamic Span Type{0}{1}{2}", ": ", this.Parameters[CMD_SC_DYNAMICSPANTYPE], Environment.NewLine));
            sb.Append(string.Format("Zero Counts{0}{1}{2}", ": ", this.Parameters[CMD_SC_ZEROCOUNTS], Environment.NewLine));
            sb.Append(string.Format("Zero Error Percent{0}{1}{2}", ": ", this.Parameters[CMD_SC_ZEROERRORPERCENT], Environment.NewLine));
            sb.Append(Environment.NewLine);

            return sb.ToString();
        }

        /// <summary>
        /// Send Calibration Settings to Indicator. 
        /// </summary>
        /// <param name="IndicatorComm">IIndicatorComm class to manage communication with indicator.</param>
        /// <param name="callbackFunc">Callback function to receive communication feedback.</param>
        /// <returns>Returns true on success.</returns>
        public bool SendCalibrationDataToIndicator(IIndicatorComm IndicatorComm, Func<string, bool> callbackFunc)
        {
            // The list order fixes the send order: dynamic span type goes before zero counts.
            List<SerialCommandBase> commands = new List<SerialCommandBase>();
            commands.Add(this.Parameters[CMD_SC_DYNAMICSPANTYPE]);
            commands.Add(this.Parameters[CMD_SC_ZEROCOUNTS]);

            // Sending stops at the first failure, so the span type may already be applied even
            // when zero counts fails.
            foreach (SerialCommandBase pectiveCommand in commands)
            {
                if (!pectiveCommand.SendToIndicator(IndicatorComm, callbackFunc))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Gives you just the Numeric value of a string input
        /// </summary>
        /// <param name="input">string containing both alphas and numerics Example: "ABC1234567890"</param>
        /// <returns>returns just the numerics Example: "1234567890"</returns>
        private static int GetNumbersOnly(string input)
        {
            // All digit characters are joined regardless of any separators between them; for
            // example, "V2.05.00" becomes 20500. Int32.Parse throws FormatException when there are
            // no digits and OverflowException when more than about ten digits remain.
            return Int32.Parse(new string(input.Where(c => Char.IsDigit(c)).ToArray()));
        }


        /// <summary>
        /// Sends all scale commands to the indicator, except for the calibration-only
        /// dynamic span type, zero counts and zero error percent.
        /// </summary>
        /// <param name="IndicatorComm">IIndicatorComm object to manage communication with indicator.</param>
        /// <param name="callbackFunc">Function to handle feedback comand sent to indicator.</param>
        /// <returns>Returns true on success.</returns>
        protected override bool SendToIndicatorImpl(IIndicatorComm IndicatorComm, Func<string, bool> callbackFunc)
        {
            // Work on a copy so the removals below do not take these parameters out of this
            // object's own set.
            Dictionary<string, SerialCommandBase> commands = new Dictionary<string, SerialCommandBase>(this.Parameters);
            commands.Remove(CMD_SC_DYNAMICSPANTYPE);
            commands.Remove(CMD_SC_ZEROCOUNTS);
            commands.Remove(CMD_SC_ZEROERRORPERCENT);

            // The speed type parameter is not sent to firmware versions below 2.05.00
            try
            {
                // When the revision is null, 99999 stands in as a version high enough to pass the
                // check below, so the speed type is sent.
                int firmwareVersion = 99999;
                if (this.m_indicator.FirmwareRevision != null)
                {
                    // Only the first eight characters are used; for example, "V2.05.00 build" is
                    // read as 20500. A revision shorter than eight characters makes Substring
                    // throw.
                    firmwareVersion = ScaleData.GetNumbersOnly(this.m_indicator.FirmwareRevision.Substring(0, 8));
                }

                // This is a plain integer comparison, so it only works if every revision has the
                // same digit layout; for example, 2.04.09 becomes 20409, which is below 20500, so
                // the speed type is removed.
                if (firmwareVersion < 20500)
                {
                    commands.Remove(CMD_SC_SPEEDTYPE);
                }
            }
            catch
            {
            }

            // The order follows the dictionary, and the first failure ends the send, leaving any
            // earlier commands applied.
            foreach (SerialCommandBase commandParameter in commands.Values)
            {
                if (!commandParameter.SendToIndicator(IndicatorComm, callbackFunc))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Returns true (for now) to indicate that the indicator software supports calibration through the UI checkbox.
        /// </summary>
        public bool ScaleSupportsCalibration { get { return true; } }
    }
}
