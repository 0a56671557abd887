namespace EVTADOR.Revolution.rev810
{
    using System;
    using System.Collections.Specialized;
    using System.Globalization;
    using System.Diagnostics;
    using System.Xml;
    using EVTADOR.Revolution.Interfaces;
    using EVTADOR.Revolution.Library;
    using System.Text;

    /// <summary>
    /// This class defines the calibration data set which describe a particular calibration placed in the SCALE/Indicator.
    /// The calibration data set consists of three numbers:
    ///   Zero Counts: The base of the calibration at which the Indicator waits for a stable, zero load on the scale 
    ///        before reading a new base for calibration
    ///   Weight Value: The true value of the weight which will be used to span the calibration to
    ///   Span Counts: The number which corresponds to the true weight when sampled by the system 
    /// </summary>
    public class CalibrationData : IndicatorChildBase, IReloadDefaults, IChildPrint
    {
        int m_scaleNumber;		// This is the scale number of the current calibration dataset
        /// <summary>
        /// Each array has two slots. DEFINDEX holds the default value and USRINDEX holds the value
        /// being edited, sent and shown.
        /// </summary>
        double[] m_WeightValue = new double[2];	// Weight value read in as g
        double[] m_ZeroCounts = new double[2];	// Zero counts placed in the indicator
        double[] m_SpanCounts = new double[2];	// Span counts placed in the indicator
        bool m_isNew = true;			// New Flag: defines whether the current settings are new or have been modified
        const string XPATH = "//Revolution/Indicator/Dataset[@type='Scale']";
        const string WVAL="WVAL";
        const string WSPAN="WSPAN";
        const string WZERO="WZERO";

        /// <summary>
        /// Constructor for the CalibrationData class.
        /// This constructor sets up the scale number which corresponds to the calibration, specified read in from the XML document
        /// and the parent indicator.
        /// </summary>
        /// <param name="ScaleNumber">
        /// This specifies the current scale number placed in the calibration dataset, used to complete the StringToken Value placed
        /// when sending commands to the Indicator
        /// </param>
        /// <param name="xmlDoc">The XmlDocument containing all relevant information</param>
        /// <param name="indicator">The parent indicator object, used to complete the StringToken Value placed in the command to the indicator</param>
        public CalibrationData(int ScaleNumber, XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, XPATH, indicator)
        {
            m_scaleNumber = ScaleNumber;
        }

        private string CommandFooter()
        {
            // The footer ties every parameter name to this scale, so for scale 2 the zero-count
            // key reads "WZERO#2". Load, GetFromIndicator and GetCalibrationData all build their
            // keys this way, so they must stay in step.
            return "#" + m_scaleNumber.ToString();
        }

        /// <summary>
        /// This function provides a simple string identifying what this type of object is.
        /// Currently this is used in CreateChildSubNode() to create an XML Element for this object dataset.
        /// This is also a required for the definition of IndicatorChildBase class.
        /// </summary>
        /// <returns>
        /// A string identifying the object to the calling function.
        /// </returns>
        protected internal override string ObjectName()
        {
            return "Calibration Data";
        }

        /// <summary>
        /// This function is intended to create a child object for this class, and then call it's builder function.
        /// This human readable, calibration data object does not need such a child now, or will not for the forseeable future.
        /// Therefore this function is defined as empty to satisfy the definition of IndicatorChildBase.
        /// </summary>
        /// <param name="xmlDoc">
        /// XmlDocument containing the state of the current configuration
        /// </param>
        protected override void CreateMyChildren(XmlDocument xmlDoc)
        {
        }

        // **** Implementation of IReloadDefaults ****

        /// <summary>
        /// LoadFactoryDefaults loads the current calibration dataset with the default calibration supplied from the XmlDocument
        /// </summary>
        /// <param name="xmlDoc">XmlDocument containing the current calibration properties of the Indicator</param>
        /// <see cref="IReloadDefaults.ReloadDefaults">ReloadDefaults()</see>
        protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
        {
            try
            {
                // The defaults are zero for all three values. They are then copied into the user
                // slot, so after this call the dataset shows zeros.
                m_WeightValue[DEFINDEX] = 0;
                m_ZeroCounts[DEFINDEX] = 0;
                m_SpanCounts[DEFINDEX] = 0;
                ((IReloadDefaults)this).ReloadDefaults();
            }
            catch (Exception ex)
            {
                // Any failure is only traced and not rethrown, so construction carries on with
                // whatever values were set.
                Trace.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// This function formats all relevant calibration data for transmission to the Indicator.
        /// </summary>
        /// <returns>
        /// Returns the data necessary which will be sent directly to the Indicator.
        /// </returns>
        protected internal override string GetConfigData()
        {
            return new StringBuilder(IndicatorChildBase.MaxDataLength).ToString();
        }

        /// <summary>
        /// This function, implementing the IReloadDefaults interface, loads the current calibration properties with the factory defaults.
        /// The current values, shown in this object dataset on the screen, should only be updated when they are accepted.
        /// </summary>
        /// <see cref="IReloadDefaults.ReloadDefaults">IReloadDefaults.ReloadDefaults()</see>
        void IReloadDefaults.ReloadDefaults()
        {
            // This copies the default slot over the user slot only. It does not mark the dataset
            // dirty and does not touch m_isNew.
            m_WeightValue[USRINDEX] = m_WeightValue[DEFINDEX];
            m_ZeroCounts[USRINDEX] = m_ZeroCounts[DEFINDEX];
            m_SpanCounts[USRINDEX] = m_SpanCounts[DEFINDEX];
        }

        // **** Implementation of IChildPrint ****

        /// <summary>
        /// This function implements the interface IChildPrint, and is required for all obects which print as seen from the
        /// UploadRequest object.
        /// This function formats the data relevant to this object according to the print style specified by the IPrintController.
        /// It then concatenates the outcome and returns it to the UploadRequest object.
        /// </summary>
        /// <param name="pc">The type of printing being done</param>
        /// <returns>Formatted string for printing</returns>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            StringBuilder printData = new StringBuilder(MaxPrintLength);
            // The section and element tokens come from the print controller, so each print style
            // decides how the header and the scale line are marked.
            printData.Append(pc.SectionToken + "Calibration Data\r\n");
            // m_scaleNumber is zero-based inside the program and one-based on the printout, so
            // scale 0 prints as "Scale #1".
            printData.Append(pc.ElementToken + "Scale #" + (m_scaleNumber + 1).ToString() + "\r\n");
            printData.Append("Zero Counts: " + ZeroCounts + "\r\n");
            printData.Append("Weight Value: " + WeightValue + "\r\n");
            printData.Append("Span Counts: " + SpanCounts + "\r\n");
            return printData.ToString();
        }

        // **** Load/save data to/from XML ****

        /// <summary>
        /// This loads the data values into the calibration datset from a ListDictionary.
        /// It also tests to determine if the calibration properties are new or have been modified.
        /// </summary>
        /// <param name="dicConfig">ListDictionary containing the properties to be loaded</param>
        /// <returns>True upon success, False upon failure</returns>
        public override bool Load(ListDictionary dicConfig)
        {
            bool LoadSuccess = false;
            if (dicConfig != null)
            {
                // Each value is read into both array slots under its scale-specific key. When
                // dicConfig is null, nothing is loaded and false is returned, leaving the current
                // values in place.
                LoadParmValueArray(dicConfig, null, WZERO + CommandFooter(), m_ZeroCounts);
                LoadParmValueArray(dicConfig, null, WVAL + CommandFooter(), m_WeightValue);
                LoadParmValueArray(dicConfig, null, WSPAN + CommandFooter(), m_SpanCounts);
                // The values now match the saved settings, so the dataset starts out clean.
                MarkAsNotDirty();
                LoadSuccess = true;
                // The test on the three properties compares their text forms with the empty
                // string.
                if (this.ZeroCounts != "" && this.SpanCounts != "" && this.WeightValue != "") m_isNew = false;
            }
            return LoadSuccess;
        }

        /// <summary>
        /// This function formats the data from this dataset object for transmission to the Indicator.
        /// </summary>
        /// <returns>Calibration Data Request String</returns>
        public string GetCalibrationData()
        {
            StringBuilder rData = new StringBuilder(IndicatorChildBase.MaxDataLength);
            // Builds one "NAME#scale=value" line per value, each ending in CRLF. For example,
            // scale 1 with a 500 g weight gives "WVAL#1=500\r\n". The numbers are written with the
            // invariant culture, so the indicator always receives a period decimal separator.
            rData.Append(WVAL + CommandFooter() + "=" + (m_WeightValue[USRINDEX]).ToString(CultureInfo.InvariantCulture) + "\r\n");
            rData.Append(WSPAN + CommandFooter() + "=" + (m_SpanCounts[USRINDEX]).ToString(CultureInfo.InvariantCulture) + "\r\n");
            rData.Append(WZERO + CommandFooter() + "=" + (m_ZeroCounts[USRINDEX]).ToString(CultureInfo.InvariantCulture) + "\r\n");
            return rData.ToString();
        }

        /// <summary>
        /// This function is called when the Scale/Indicator Calibration is to be set.
        /// It prepares the data to be transmitted to the Indicator from the UI, then passes the information to
        /// the IndicatorComm object for transmission to the Indicator.
        /// </summary>
        /// <param name="IndicatorComm">IndicatorComm object which interacts with the UI</param>
        /// <param name="callbackFunc">DownloadErrorHandlerCallback delegate to community unsuccessful communcation events</param>
        /// <returns>True = Success  False = Failed</returns>
        /// <see cref="DownloadErrorHandlerCallback"/>
		public bool SendCalibrationToIndicator(IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc)
        {
            // The payload always carries all three values, even if only one was edited.
            string data = GetCalibrationData();
            return TransmitParameters(IndicatorComm, callbackFunc, data);
        }

        /// <summary>
        /// This function is called when the Dataset object has requested a parameter from the Indicator, and the
        /// information has become available as a result of a call to IndicatorComm.Indicator Transfer Tx proper communication methods.
        /// The results from this communication operation are loaded into the object and the UI update triggered.
        /// </summary>
        /// <param name="IndicatorComm">IndicatorComm object which interacts with the UI</param>
        /// <returns></returns>
        public override bool GetFromIndicator(IIndicatorComm IndicatorComm)
        {
            bool _fromIndicator = true;
            // The values come straight from the indicator. This uses the same scale-specific keys
            // as the saved settings, so both sources fill the same slots.
            LoadParmValueArray(IndicatorComm, WZERO + CommandFooter(), m_ZeroCounts);
            LoadParmValueArray(IndicatorComm, WVAL + CommandFooter(), m_WeightValue);
            LoadParmValueArray(IndicatorComm, WSPAN + CommandFooter(), m_SpanCounts);
            // Values read from the indicator count as an existing calibration. They are marked
            // dirty because they may differ from what is saved.
            m_isNew = false;
            MarkAsDirty();
            // This always returns true. No check is made on whether the three reads succeeded.
            return _fromIndicator;
        }

        /// <summary>
        /// This Boolean property returns the status of whether this calibration dataset is new or not.
        /// This IsNew property is used to flag the user interface if the calibration properties are new or not.
        /// </summary>
        public bool IsNew
        {
            get
            {
                return m_isNew;
            }
        }

        /// <summary>
        /// This property returns the zero base of the calibration dataset.  It is defined to return and accept a string type
        /// to properly decouple the UI from the underlying information.  It manipulates the double variable of the class.
        /// </summary>
        public string ZeroCounts
        {
            get
            {
                // This is formatted with the current culture, so the display and the printout
                // follow the user's locale.
                return m_ZeroCounts[USRINDEX].ToString();
            }
            set
            {
                try
                {
                    double cnts = Convert.ToDouble(value);
                    // The user slot changes only after a successful parse, so bad input leaves the
                    // old value.
                    m_ZeroCounts[USRINDEX] = cnts;
                    m_isNew = false;
                }
                catch
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
                // This is reached only on success, so rejected input neither marks the dataset
                // dirty nor clears the new flag.
                MarkAsDirty();
            }
        }

        /// <summary>
        /// This property returns the span counts of the current calibration dataset.  It is defined to return a string to properly
        /// decouple the UI from the underlying information.  It manipulates the double variable of the class.
        /// </summary>
        public string SpanCounts
        {
            get
            {
                return m_SpanCounts[USRINDEX].ToString();
            }
            set
            {
                try
                {
                    // The same parsing rules as ZeroCounts apply. Culture, null as 0, and any
                    // parse failure become ArgumentOutOfRangeException.
                    double cnts = Convert.ToDouble(value);
                    m_SpanCounts[USRINDEX] = cnts;
                    m_isNew = false;
                }
                catch
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
                // This is reached only when the value was accepted.
                MarkAsDirty();
            }
        }

        /// <summary>
        /// This property returns the true weight which the Indicator takes span counts for as a string to properly
        /// decouple the UI from the underlying information.  It manipulates the double variable of the class.
        /// </summary>
        public string WeightValue
        {
            get
            {
                return m_WeightValue[USRINDEX].ToString();
            }
            set
            {
                try
                {
                    // The value is stored in the same unit as read in. A failed parse leaves the
                    // previous weight in place.
                    double cnts = Convert.ToDouble(value);
                    m_WeightValue[USRINDEX] = cnts;
                    m_isNew = false;
                }
                catch
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
                // This is reached only when the value was accepted.
                MarkAsDirty();
            }
        }
    }
}
