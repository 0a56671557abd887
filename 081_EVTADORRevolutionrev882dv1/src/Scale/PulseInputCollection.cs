namespace EVTADOR.Revolution.rev882d.v1.Scale
{
    using System.Collections.Generic;
    using System.Text;
    using System.Xml;

    using EVTADOR.Revolution.Interfaces;
    using EVTADOR.Revolution.rev882d.v1.Base;

    /// <summary>
    /// Collection Class for Pulse Input Data. Contains two Pulse Inputs.
    /// </summary>
    public class PulseInputCollection : IndicatorChildBase, IChildPrint, System.Collections.IEnumerable, IReloadDefaults
    {
        /// <summary>
        /// Command Suffix to retrieve Pulse Input #1.
        /// </summary>
        public const string PULSEINPUT_1_SUFFIX = "#1";

        /// <summary>
        /// Command Suffix to retrieve Pulse Input #2.
        /// </summary>
        public const string PULSEINPUT_2_SUFFIX = "#2";

        /// <summary>
        /// Collection of Pulse Input Data.
        /// </summary>
        private Dictionary<string, PulseInputData> m_children;

        /// <summary>
        /// Initializes a new instance of the PulseInputCollection class.
        /// </summary>
        /// <param name="xmlDoc">XmlDocument containing all indicator settings.</param>
        /// <param name="indicator">Indicator object</param>
        public PulseInputCollection(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, string.Empty, indicator, 2)
        {
            // Both pulse inputs are created here, so the dictionary always holds exactly the keys
            // "#1" and "#2" from construction on, and no shown code adds or removes entries
            // afterwards.
            this.CreateChildren(xmlDoc, indicator);
        }

        /// <summary>
        /// Get the Pulse Input Collection data.
        /// </summary>
        /// <param name="pc">IPrintController to produce the formatted data.</param>
        /// <returns>Returned formatted string (used in printing).</returns>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            StringBuilder sb = new StringBuilder(MaxPrintLength);

            // This header uses a literal CRLF, while each child section ends with
            // Environment.NewLine; on Windows the two produce the same line break.
            sb.Append(pc.SectionToken + "Pulse Input Configuration\r\n");
            // Each child formats its own section, so the printed output is this header followed by
            // one block per pulse input, in dictionary enumeration order.
            foreach (PulseInputData pectivePulseInputData in this.m_children.Values)
            {
                sb.Append((pectivePulseInputData as IChildPrint).GetPrintData(pc));
            }

            return sb.ToString();
        }

        /// <summary>
        /// IEnumerable Iterator to iterate through all pulse input data.
        /// </summary>
        /// <returns>Returns PulseInputData objects.</returns>
        public System.Collections.IEnumerator GetEnumerator()
        {
            // The enumeration yields the two PulseInputData values only, not the suffix keys, so
            // callers cannot tell which input is which except through CommandSuffix.
            return this.m_children.Values.GetEnumerator();
        }

        /// <summary>
        /// Reload default values into all pulse input data objects.
        /// </summary>
        public void ReloadDefaults()
        {
            foreach (PulseInputData pectivePulseInputData in this.m_children.Values)
            {
                (pectivePulseInputData as IReloadDefaults).ReloadDefaults();
            }
        }

        /// <summary>
        /// Get the specific pulse input object with the provided suffix (such as "#1").
        /// </summary>
        /// <param name="commandSuffix">Command Suffix to reference the pulse input data.</param>
        /// <returns>Returns the Pulse Input Data.</returns>
        public PulseInputData GetPulseInput(string commandSuffix)
        {
            // An unknown suffix returns null instead of throwing, so a caller must check for null
            // before using the result.
            if (!this.m_children.ContainsKey(commandSuffix))
            {
                return null;
            }

            return this.m_children[commandSuffix];
        }

        /// <summary>
        /// Gets important data to send to indicator.
        /// </summary>
        /// <returns>Returns data to send to indicator.</returns>
        protected internal override string GetConfigData()
        {
            // The result is the children's config strings joined with no separator, so each
            // child's string has to carry its own delimiters.
            StringBuilder sb = new StringBuilder(MaxDataLength);

            foreach (PulseInputData pectivePulseInputData in this.m_children.Values)
            {
                sb.Append(pectivePulseInputData.GetConfigData());
            }

            return sb.ToString();
        }

        /// <summary>
        /// Retrieves Pulse Input Data from indicator.
        /// </summary>
        /// <param name="indicatorComm">Indicator object to manage communication with indicator.</param>
        /// <param name="ignoreUploadErrors">Indicates whether or not to ignore upload errors.</param>
        /// <returns>Returns true if data was retrieved successfully.</returns>
        protected override bool GetFromIndicatorImpl(IIndicatorComm indicatorComm, bool ignoreUploadErrors)
        {
            // In strict mode the first failing input stops the upload, and the second input is not
            // read. In lenient mode both inputs are always read, and any failure is ignored.
            foreach (PulseInputData pulseInputData in this.m_children.Values)
            {
                if (!ignoreUploadErrors)
                {
                    if (!pulseInputData.GetFromIndicator(indicatorComm))
                    {
                        return false;
                    }
                }
                else
                {
                    // The result is discarded on purpose, because with errors ignored the method
                    // still reports success.
                    pulseInputData.GetFromIndicator(indicatorComm, true);
                }
            }

            return true;
        }

        /// <summary>
        /// Load configuration data (from .INI file or indicator) into Pulse Input objects.
        /// </summary>
        /// <param name="dicConfig">Dictionary containing configuration data (from .INI file or indicator data).</param>
        protected override void LoadImpl(Dictionary<string, string> dicConfig)
        {
            // The same dictionary is handed to both children; each child is expected to pick out
            // only the keys for its own suffix.
            foreach (PulseInputData pectivePulseInputData in this.m_children.Values)
            {
                pectivePulseInputData.Load(dicConfig);
            }
        }

        /// <summary>
        /// Mark all Pulse Input data as not dirty, ready for future changes.
        /// </summary>
        protected override void MarkAsNotDirtyImpl()
        {
            foreach (PulseInputData pectivePulseInputData in this.m_children.Values)
            {
                pectivePulseInputData.MarkAsNotDirty();
            }
        }

        /// <summary>
        /// Send dirty (changed) settings to the indicator.
        /// </summary>
        /// <param name="indicatorComm">Indicator object to manage communication with indicator.</param>
        /// <param name="callbackFunc">Optional callback function to receive indicator communication.</param>
        /// <returns>Returns true if data successfully transferred.</returns>
        protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm, System.Func<string, bool> callbackFunc)
        {
            // This sends input #1 before input #2 and stops at the first failure, so #1 may
            // already be applied on the device when false is returned.
            foreach (PulseInputData pulseInput in this.m_children.Values)
            {
                if (!pulseInput.SendToIndicator(indicatorComm, callbackFunc))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Calibrating the indicator takes up to several commands. To minimize code, we 
        /// can use SendToIndicatorImpl's callbackFunc for all commands when sending calibrations.
        /// NOTE: This will only be enough to load calibration.
        /// </summary>
        /// <param name="indicatorComm">Communication controller object.</param>
        /// <param name="callbackFunc">Function to receive communication feedback.</param>
        /// <returns>Returns true on success or false on failure.</returns>
        public bool SendCalibrationDataToIndicator(IIndicatorComm indicatorComm, System.Func<string, bool> callbackFunc)
        {
            // This uses the same stop-on-first-failure order as the normal send, so a failure
            // partway through can leave input #1 calibrated and input #2 not.
            foreach (PulseInputData pulseInput in this.m_children.Values)
            {
                if (!pulseInput.SendCalibrationDataToIndicator(indicatorComm, callbackFunc))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Initializes all Pulse Input Data objects.
        /// </summary>
        /// <param name="xmlDoc">XmlDocument containing indicator data.</param>
        /// <param name="indicator">The indicator object to use.</param>
        private void CreateChildren(XmlDocument xmlDoc, Indicator indicator)
        {
            // The keys must match the suffix given to each child, because GetPulseInput looks the
            // children up by the same constants.
            this.m_children = new Dictionary<string, PulseInputData>()
                                      {
                                              { PULSEINPUT_1_SUFFIX, new PulseInputData(xmlDoc, indicator, PULSEINPUT_1_SUFFIX) }, 
                                              { PULSEINPUT_2_SUFFIX, new PulseInputData(xmlDoc, indicator, PULSEINPUT_2_SUFFIX) }, 
                                      };
        }

        /// <summary>
        /// Gets a value indicating whether or not the pulse input was changed or needs to be modified.
        /// </summary>
        public override bool IsDirty
        {
            get
            {
                // Every child is visited and none is skipped; the result is true if at least one
                // pulse input has changed.
                bool isDirty = false;

                foreach (PulseInputData data in this.m_children.Values)
                {
                    isDirty = isDirty || data.IsDirty;
                }

                return isDirty;
            }
        }

        /// <summary>
        /// Returns true (for now) to indicate that the indicator software supports pulse input calibration.
        /// </summary>
        public bool PulseInputSupportsCalibration { get { return true; } }
    }
}
