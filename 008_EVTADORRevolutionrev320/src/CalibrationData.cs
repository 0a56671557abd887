/*
 * Holds one scale's calibration: the weight value and the zero and span counts, stored as strings
 * under the indicator keys WVAL, LC.CD and LC.CW. Values arrive from a saved configuration through
 * Load, from the indicator through GetFromIndicator, or from validated property setters. They go
 * back to the indicator only through SendCalibrationToIndicator, which sends the text from
 * GetCalibrationData, since GetConfigData contributes nothing. IsNew stays true until a value is
 * set, all three values are loaded, or the indicator is read. Create returns one shared instance
 * until Dispose clears it.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Text;
using System.Xml;
using System.Collections.Specialized;

using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev320.v204.Scales
{
    /// <summary>
    /// The values used to calibrate the Scale.
    /// </summary>

    public sealed class CalibrationData : IndicatorChildBase, IReloadDefaults, IChildPrint, IDisposable
    {

        #region Private Members
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='Scale']";
        static private CalibrationData m_singletonInstance;
        private const string WVAL = "WVAL";
        /// <summary>
        /// These hold parameter names, not values: span counts travel under LC.CW and zero counts
        /// under LC.CD.
        /// </summary>
        private const string WSPAN = "LC.CW";
        private const string WZERO = "LC.CD";
        /// <summary>
        /// Each pair keeps the factory default at DEFINDEX and the working value at USRINDEX;
        /// values set through the properties are stored trimmed.
        /// </summary>
        private string[] m_WeightValue = new string[2];
        private string[] m_ZeroCounts = new string[2];
        private string[] m_SpanCounts = new string[2];
        /// <summary>
        /// Only ever set to false in this class, by a successful setter, a complete Load or
        /// GetFromIndicator.
        /// </summary>
        private bool m_isNew = true;
        #endregion
        #region IDisposable Members
        public void Dispose()
        {
            // Set the singleton so that it may be used again
            m_singletonInstance = null;
        }
        #endregion

        #region ctor
        private CalibrationData(XmlDocument xmlDoc, IIndicator indicator) : base( xmlDoc, XPATH, indicator )
        {
        }
        #endregion

        #region public static members
        // Returns the singleton instance and its initialized document
        static public CalibrationData Create(XmlDocument xmlDoc, IIndicator indicator)
        {
            // Later calls return the first instance and ignore their arguments until Dispose
            // clears it.
            if (m_singletonInstance == null)
            {
                m_singletonInstance = new CalibrationData(xmlDoc, indicator);
            }
            return m_singletonInstance;
        }
        #endregion

        #region public overrides
   

        /// <summary>
        /// The name of this class.
        /// </summary>
        override protected internal string ObjectName()
        {
            return "Calibration Data";
        }

        override protected void CreateMyChildren(XmlDocument xmlDoc)
        {
            /// These are "pseudo" 'my' children in that the two Calibrate Button Forms, Weighting and Low Density
            /// are created within the parrent window, and all of the caluclations can be done there, in the parent.
            /// All of the buttons and data elements will be encased by a line drawn within the parent, which allows us to
            /// Treat it as a single entity for managing the Dirty flag and Print/PDF output..    
        }

        override protected void LoadFactoryDefaults(XmlDocument xmlDoc)
        {
            try
            {
                // The factory defaults are empty strings, so a reset leaves all three calibration
                // values blank.
                m_WeightValue[DEFINDEX] = "";
                m_ZeroCounts[DEFINDEX] = "";
                m_SpanCounts[DEFINDEX] = "";

                ((IReloadDefaults)this).ReloadDefaults();

            }
            catch(Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }

        }
 
        #region protecteds
        /// <summary>
        /// Returns an empty string, so calibration adds nothing to the general config text and is
        /// sent by SendCalibrationToIndicator instead.
        /// </summary>
        protected internal override string GetConfigData()
        {
            StringBuilder sb = new StringBuilder(MaxDataLength);
            return sb.ToString();
        }
        #endregion

        #endregion

        #region IReloadDefaults Members

        /// <summary>
        /// Explicit implementation, so it can only be reached through IReloadDefaults, as
        /// LoadFactoryDefaults does with a cast; it copies the defaults without marking the object
        /// dirty or changing IsNew.
        /// </summary>
        void IReloadDefaults.ReloadDefaults()
        {
            this.m_WeightValue[USRINDEX] = m_WeightValue[DEFINDEX];           
            this.m_ZeroCounts[USRINDEX] = m_ZeroCounts[DEFINDEX];
            this.m_SpanCounts[USRINDEX] = m_SpanCounts[DEFINDEX];
        }

        #endregion

        /// <summary>
        /// returns of list of fields and values to be downloaded  (LC.CD, LC.CW WVAL)
        /// </summary>
        public string GetCalibrationData()
        {
            StringBuilder sb = new StringBuilder(MaxDataLength);
            // Order is WVAL, then LC.CW, then LC.CD; with weight 100, span 52000 and zero 1200
            // this gives WVAL=100, LC.CW=52000, LC.CD=1200, each ending in CRLF, and an empty
            // value still yields its KEY= line.
            sb.Append(WVAL + "=" + m_WeightValue[USRINDEX] + "\r\n" );
            sb.Append(WSPAN + "=" + m_SpanCounts[USRINDEX] + "\r\n" );
            sb.Append(WZERO + "=" + m_ZeroCounts[USRINDEX] + "\r\n" );

            return sb.ToString();            
        }
        #region IChildPrint Members

        string EVTADOR.Revolution.Interfaces.IChildPrint.GetPrintData(IPrintController pc)
        {
            StringBuilder sb = new StringBuilder(MaxPrintLength);

            // Prints the stored strings as they are, so an unset value shows as nothing after its
            // label.
            sb.Append(pc.SectionToken + "Calibration Data\r\n");
            sb.Append(pc.ElementToken + "Scale\r\n");
            sb.Append("Zero Counts: " + this.ZeroCounts + "\r\n");
            sb.Append("Weight Value: " + this.WeightValue + "\r\n");
            sb.Append("Span Counts: " + this.SpanCounts + "\r\n");

            return sb.ToString();
        }
        #endregion

        #region public overrides

        public override bool Load(ListDictionary dicConfig)
        {
            bool bRetVal = false;

            if (dicConfig != null)
            {
                LoadParmValueArray(dicConfig, null, WZERO, m_ZeroCounts);
                LoadParmValueArray(dicConfig, null , WVAL, m_WeightValue );
                LoadParmValueArray(dicConfig, null, WSPAN, m_SpanCounts);

                MarkAsNotDirty();
                bRetVal = true;

                // IsNew is cleared only when all three loaded values are non-empty; a partial load
                // leaves it as it was.
                if (ZeroCounts != "" && SpanCounts != "" && WeightValue != "")
                {
                    m_isNew = false;
                }
            }
            return bRetVal;
        }

        /// <summary>
        /// Sends the calibration values to the indicator.
        /// </summary>
        public bool SendCalibrationToIndicator(IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc)
        {
            // Sends the three KEY=value lines through the inherited TransmitParameters, passes the
            // error callback along, and returns its result.
            string s = GetCalibrationData();
            return TransmitParameters(IndicatorComm, callbackFunc, s);
        }

        public override bool GetFromIndicator( IIndicatorComm IndicatorComm )
        {
            bool bRetVal = true;

            LoadParmValueArray(IndicatorComm, WZERO, m_ZeroCounts );
            LoadParmValueArray(IndicatorComm, WVAL , m_WeightValue );
            LoadParmValueArray(IndicatorComm, WSPAN, m_SpanCounts );

            // Reading from the indicator clears IsNew whatever the reads returned, and the object
            // is left dirty.
            m_isNew = false;

            MarkAsDirty();
            return bRetVal;
        }

        #endregion

        #region public get/set parameters
        public bool IsNew
        {
            get { return m_isNew; }
        }

        /// <summary>
        /// zero counts value
        /// </summary>
        public string ZeroCounts
        {
            get { return m_ZeroCounts[USRINDEX] ; }
            set 
            { 
                try
                {
                    // Parses only to validate and discards the number; a parse failure or a null
                    // value ends in ArgumentOutOfRangeException with the old value and dirty flag
                    // unchanged. Integer parsing allows surrounding spaces, so " 1200 " is stored
                    // as "1200", while "12.5" is rejected.
                    System.Convert.ToInt32(value, System.Globalization.CultureInfo.CurrentCulture );
                    m_ZeroCounts[USRINDEX] = value.Trim();
                    this.m_isNew = false;
                }
                catch 
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
                // Reached only when the try block succeeded, because the catch always throws.
                MarkAsDirty();
            }
        }

        /// <summary>
        /// Span counts value
        /// </summary>
        public string SpanCounts
        {
            get { return m_SpanCounts[USRINDEX] ; }
            set   
            { 
                try
                {
                    // Same validation and trimming as ZeroCounts.
                    System.Convert.ToInt32(value, System.Globalization.CultureInfo.CurrentCulture );
                    m_SpanCounts[USRINDEX] = value.Trim();
                    this.m_isNew = false;
                }
                catch 
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
                MarkAsDirty();
            }
        }

        /// <summary>
        /// Weight value
        /// </summary>
        public string WeightValue
        {
            get { return m_WeightValue[USRINDEX] ; }
            set 
            { 
                try
                {
                    // Parsed as a double in the current culture, so a fractional weight such as
                    // 12.5 passes where that culture uses a dot as the decimal separator; the
                    // parsed number is discarded and the trimmed text is kept.
                    System.Convert.ToDouble(value, System.Globalization.CultureInfo.CurrentCulture );
                    m_WeightValue[USRINDEX] = value.Trim();
                    this.m_isNew = false;
                }
                catch 
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
                MarkAsDirty();
            }
        }
        #endregion
    }
}
