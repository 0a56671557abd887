/*
 * Holds an indicator's scale calibration settings. These are the weight value, the zero and span
 * counts, the millivolt zero and span, five linear points (each with a value, counts and
 * millivolts), and gravity compensation with latitude and elevation. Each setting lives in a
 * two-slot array, with the DEFINDEX slot holding the default and the USRINDEX slot holding the
 * working value. Values arrive from XML defaults (LoadFactoryDefaults, then ReloadDefaults copying
 * defaults into the user slots), from a parsed configuration dictionary (Load), from the device
 * (GetFromIndicator), or through validating property setters. Values leave as "KEY=value" lines
 * for the device, as config lines for the gravity settings only, or as printable text. One shared
 * instance is handed out by Create until Dispose clears it.
 */
using System;
using System.Globalization;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;


namespace EVTADOR.Revolution.rev520.v314
{
    /// <summary>
    /// Calibration values are kept as strings so they can be sent back to the device as entered;
    /// only gravity, latitude and elevation are typed.
    /// </summary>
    public sealed class CalibrationData : IndicatorChildBase, IReloadDefaults, IChildPrint, ILinearCalibration, IDisposable
    {
        /// <summary>
        /// XPath expression given to the base constructor together with the XML document.
        /// </summary>
        const string XPATH = "//Revolution/Indicator/Dataset[@type='Scale']";

        /// <summary>
        /// These keys serve three purposes: dictionary keys in Load, query names in
        /// GetFromIndicator, and prefixes in the "KEY=value" output. The three linear bases get a
        /// digit 1 to 5 appended, so LINCOUNTBASE with point 3 becomes "WLIN.F3".
        /// </summary>
        const string WVAL = "WVAL";
        const string WSPAN = "LC.CW";
        const string WZERO = "LC.CD";
        const string MVZERO = "MV.CD";
        const string MVSPAN = "MV.CW";
        const string LINCOUNTBASE = "WLIN.F";
        const string LINVALUEBASE = "WLIN.V";
        const string LINVOLTBASE = "WLIN.M";
        const string GRAVADJ = "GRAVADJ";
        const string LATITUDE = "LAT.LOC";
        const string ELEVATION = "ELEV.LOC";

        /// <summary>
        /// Instance shared by every Create call; Dispose sets it back to null so the next Create
        /// builds a fresh one.
        /// </summary>
        private static CalibrationData m_singletonInstance;
        /// <summary>
        /// Slot DEFINDEX holds the default and slot USRINDEX the working value. Getters,
        /// GetCalibrationData and GetConfigData read only the USRINDEX slot.
        /// </summary>
        private string[] m_WeightValue = new string[2];
        private string[] m_ZeroCounts = new string[2];
        private string[] m_SpanCounts = new string[2];
        private string[] m_mvZero = new string[2];
        private string[] m_mvSpan = new string[2];
        private string[] m_LinCounts1 = new string[2];
        private string[] m_LinCounts2 = new string[2];
        private string[] m_LinCounts3 = new string[2];
        private string[] m_LinCounts4 = new string[2];
        private string[] m_LinCounts5 = new string[2];
        private string[] m_LinValues1 = new string[2];
        private string[] m_LinValues2 = new string[2];
        private string[] m_LinValues3 = new string[2];
        private string[] m_LinValues4 = new string[2];
        private string[] m_LinValues5 = new string[2];
        private string[] m_LinVolts1 = new string[2];
        private string[] m_LinVolts2 = new string[2];
        private string[] m_LinVolts3 = new string[2];
        private string[] m_LinVolts4 = new string[2];
        private string[] m_LinVolts5 = new string[2];
        /// <summary>
        /// Gravity settings are typed because their defaults are parsed from XML and their setters
        /// check ranges or need no parsing.
        /// </summary>
        private bool[] m_GravityComp = new bool[2];
        private int[] m_Latitude = new int[2];
        private int[] m_Elevation = new int[2];
        /// <summary>
        /// Stays true until any setter succeeds, GetFromIndicator runs, or Load finds non-empty
        /// zero counts, span counts and weight value. No code shown sets it back to true.
        /// </summary>
        private bool m_isNew = true;

        #region Constructors
        /// <summary>
        /// Private so instances come only through Create.
        /// </summary>
        private CalibrationData(XmlDocument xmlDoc, IIndicator indicator)
            : base(xmlDoc, XPATH, indicator)
        {
        }

        /// <summary>
        /// The arguments matter only when no instance exists. If one does exist, the existing
        /// object is returned and the xmlDoc and indicator passed in are ignored.
        /// </summary>
        public static CalibrationData Create(XmlDocument xmlDoc, IIndicator indicator)
        {
            if (m_singletonInstance == null)
                m_singletonInstance = new CalibrationData(xmlDoc, indicator);

            return m_singletonInstance;
        }

        /// <summary>
        /// Only drops the shared reference; anyone still holding this object can keep using it, and
        /// a later Create will not return it.
        /// </summary>
        public void Dispose()
        {
            m_singletonInstance = null;
        }
        #endregion

        protected internal override string ObjectName()
        {
            return "Calibration Data";
        }

        protected override void CreateMyChildren(XmlDocument xmlDoc)
        {
            // No children, just load defaults individually
        }

        /// <summary>
        /// Calibration defaults are empty strings, so after ReloadDefaults the user slots read ""
        /// until Load, GetFromIndicator or a setter fills them. Only the gravity group takes its
        /// defaults from the XML.
        /// </summary>
        protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
        {
            try
            {
                m_WeightValue[DEFINDEX] = "";
                m_ZeroCounts[DEFINDEX] = "";
                m_SpanCounts[DEFINDEX] = "";
                m_mvZero[DEFINDEX] = "";
                m_mvSpan[DEFINDEX] = "";
                m_LinCounts1[DEFINDEX] = "";
                m_LinCounts2[DEFINDEX] = "";
                m_LinCounts3[DEFINDEX] = "";
                m_LinCounts4[DEFINDEX] = "";
                m_LinCounts5[DEFINDEX] = "";
                m_LinValues1[DEFINDEX] = "";
                m_LinValues2[DEFINDEX] = "";
                m_LinValues3[DEFINDEX] = "";
                m_LinValues4[DEFINDEX] = "";
                m_LinValues5[DEFINDEX] = "";
                m_LinVolts1[DEFINDEX] = "";
                m_LinVolts2[DEFINDEX] = "";
                m_LinVolts3[DEFINDEX] = "";
                m_LinVolts4[DEFINDEX] = "";
                m_LinVolts5[DEFINDEX] = "";

                // Case-insensitive through ToUpper, so "on" or "On" count as on; any other text
                // means off.
                m_GravityComp[DEFINDEX] = (GetDefaultValue(GRAVADJ).ToUpper() == "ON"); 
                // A non-numeric or missing default throws here and jumps to the catch. That leaves
                // latitude's default at 0 and skips ReloadDefaults, so the user slots keep
                // whatever they held before.
                m_Elevation[DEFINDEX] = Convert.ToInt32(GetDefaultValue(ELEVATION), CultureInfo.InvariantCulture);
                m_Latitude[DEFINDEX] = Convert.ToInt32(GetDefaultValue(LATITUDE), CultureInfo.InvariantCulture);

                ((IReloadDefaults)this).ReloadDefaults();
            }
            catch (Exception e)
            {
                // Failures are only traced; the caller gets no signal that the defaults are
                // incomplete.
                Trace.WriteLine(e.ToString());
            }
        }

        /// <summary>
        /// Emits only the gravity group from the user slots; the calibration values go out through
        /// GetCalibrationData instead. With gravity on, latitude 45 and elevation 300, the result
        /// is "GRAVADJ=ON", "LAT.LOC=45" and "ELEV.LOC=300", each followed by Eol.
        /// </summary>
        protected internal override string GetConfigData()
        {
            StringBuilder sb = new StringBuilder(MaxDataLength);

            sb.Append(GRAVADJ + "=" + (m_GravityComp[USRINDEX] ? "ON" : "OFF") + Eol);
            sb.Append(LATITUDE + "=" + m_Latitude[USRINDEX].ToString() + Eol);
            sb.Append(ELEVATION + "=" + m_Elevation[USRINDEX].ToString() + Eol);

            return sb.ToString();
        }

        #region IReloadDefaults Members

        /// <summary>
        /// Overwrites the user slots from the default slots. Neither MarkAsDirty nor m_isNew is
        /// touched, so the dirty state and IsNew stay as they were.
        /// </summary>
        void IReloadDefaults.ReloadDefaults()
        {
            m_WeightValue[USRINDEX] = m_WeightValue[DEFINDEX];
            m_ZeroCounts[USRINDEX] = m_ZeroCounts[DEFINDEX];
            m_SpanCounts[USRINDEX] = m_SpanCounts[DEFINDEX];
            m_mvZero[USRINDEX] = m_mvZero[DEFINDEX];
            m_mvSpan[USRINDEX] = m_mvZero[DEFINDEX];
            m_LinCounts1[USRINDEX] = m_LinCounts1[DEFINDEX];
            m_LinCounts2[USRINDEX] = m_LinCounts2[DEFINDEX];
            m_LinCounts3[USRINDEX] = m_LinCounts3[DEFINDEX];
            m_LinCounts4[USRINDEX] = m_LinCounts4[DEFINDEX];
            m_LinCounts5[USRINDEX] = m_LinCounts5[DEFINDEX];
            m_LinValues1[USRINDEX] = m_LinValues1[DEFINDEX];
            m_LinValues2[USRINDEX] = m_LinValues2[DEFINDEX];
            m_LinValues3[USRINDEX] = m_LinValues3[DEFINDEX];
            m_LinValues4[USRINDEX] = m_LinValues4[DEFINDEX];
            m_LinValues5[USRINDEX] = m_LinValues5[DEFINDEX];
            m_LinVolts1[USRINDEX] = m_LinVolts1[DEFINDEX];
            m_LinVolts2[USRINDEX] = m_LinVolts2[DEFINDEX];
            m_LinVolts3[USRINDEX] = m_LinVolts3[DEFINDEX];
            m_LinVolts4[USRINDEX] = m_LinVolts4[DEFINDEX];
            m_LinVolts5[USRINDEX] = m_LinVolts5[DEFINDEX];

            m_GravityComp[USRINDEX] = m_GravityComp[DEFINDEX];
            m_Elevation[USRINDEX] = m_Elevation[DEFINDEX];
            m_Latitude[USRINDEX] = m_Latitude[DEFINDEX];
        }

        /// <summary>
        /// Builds one "KEY=value" line per field from the user slots. An empty field still produces
        /// its line, for example "WVAL=" followed by Eol. Order is weight, span, zero, millivolt
        /// zero, millivolt span, then, if requested, values 1 to 5, counts 1 to 5 and millivolts 1
        /// to 5.
        /// </summary>
        public string GetCalibrationData(bool IncludeLinearCalibration)
        {
            StringBuilder sb = new StringBuilder(MaxDataLength);

            sb.Append(WVAL + "=" + m_WeightValue[USRINDEX] + Eol);
            sb.Append(WSPAN + "=" + m_SpanCounts[USRINDEX] + Eol);
            sb.Append(WZERO + "=" + m_ZeroCounts[USRINDEX] + Eol);
            sb.Append(MVZERO + "=" + m_mvZero[USRINDEX] + Eol);
            sb.Append(MVSPAN + "=" + m_mvSpan[USRINDEX] + Eol);
            // Without the flag the result has 5 lines; with it, 20.
            if (IncludeLinearCalibration)
            {
                sb.Append(LINVALUEBASE + "1=" + m_LinValues1[USRINDEX] + Eol);
                sb.Append(LINVALUEBASE + "2=" + m_LinValues2[USRINDEX] + Eol);
                sb.Append(LINVALUEBASE + "3=" + m_LinValues3[USRINDEX] + Eol);
                sb.Append(LINVALUEBASE + "4=" + m_LinValues4[USRINDEX] + Eol);
                sb.Append(LINVALUEBASE + "5=" + m_LinValues5[USRINDEX] + Eol);
                sb.Append(LINCOUNTBASE + "1=" + m_LinCounts1[USRINDEX] + Eol);
                sb.Append(LINCOUNTBASE + "2=" + m_LinCounts2[USRINDEX] + Eol);
                sb.Append(LINCOUNTBASE + "3=" + m_LinCounts3[USRINDEX] + Eol);
                sb.Append(LINCOUNTBASE + "4=" + m_LinCounts4[USRINDEX] + Eol);
                sb.Append(LINCOUNTBASE + "5=" + m_LinCounts5[USRINDEX] + Eol);
                sb.Append(LINVOLTBASE + "1=" + m_LinVolts1[USRINDEX] + Eol);
                sb.Append(LINVOLTBASE + "2=" + m_LinVolts2[USRINDEX] + Eol);
                sb.Append(LINVOLTBASE + "3=" + m_LinVolts3[USRINDEX] + Eol);
                sb.Append(LINVOLTBASE + "4=" + m_LinVolts4[USRINDEX] + Eol);
                sb.Append(LINVOLTBASE + "5=" + m_LinVolts5[USRINDEX] + Eol);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Reads through the properties, so it prints the working values. The controller's tokens
        /// prefix the section heading and the element heading, and the blank line separates the
        /// gravity block from the calibration numbers.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            StringBuilder sb = new StringBuilder(MaxPrintLength);

            sb.Append(pc.SectionToken + "Calibration Data" + Eol);
            sb.Append(pc.ElementToken + "Scale" + Eol);
            sb.Append("Gravity Compensation: " + (GravityCompensation ? "ON" : "OFF") + Eol);
            sb.Append("Elevation: " + Elevation.ToString() + Eol);
            sb.Append("Latitude: " + Latitude.ToString() + Eol);
            sb.Append(Eol);
            sb.Append("Zero Counts: " + ZeroCounts + Eol);
            sb.Append("Weight Value: " + WeightValue + Eol);
            sb.Append("Span Counts: " + SpanCounts + Eol);
            sb.Append("MilliVolt Zero: " + MVZero + Eol);
            sb.Append("Millivolt Span: " + MVSpan + Eol);
            sb.Append("Linear Weight Value #1: " + LinearValue1 + Eol);
            sb.Append("Linear Weight Value #2: " + LinearValue2 + Eol);
            sb.Append("Linear Weight Value #3: " + LinearValue3 + Eol);
            sb.Append("Linear Weight Value #4: " + LinearValue4 + Eol);
            sb.Append("Linear Weight Value #5: " + LinearValue5 + Eol);
            sb.Append("Linear Counts #1: " + LinearCounts1 + Eol);
            sb.Append("Linear Counts #2: " + LinearCounts2 + Eol);
            sb.Append("Linear Counts #3: " + LinearCounts3 + Eol);
            sb.Append("Linear Counts #4: " + LinearCounts4 + Eol);
            sb.Append("Linear Counts #5: " + LinearCounts5 + Eol);
            sb.Append("Linear mV Value #1: " + LinearVolts1 + Eol);
            sb.Append("Linear mV Value #2: " + LinearVolts2 + Eol);
            sb.Append("Linear mV Value #3: " + LinearVolts3 + Eol);
            sb.Append("Linear mV Value #4: " + LinearVolts4 + Eol);
            sb.Append("Linear mV Value #5: " + LinearVolts5 + Eol);

            return sb.ToString();
        }
        #endregion

        /// <summary>
        /// A null dictionary returns false and changes nothing. Otherwise the keys are read in a
        /// fixed order into the arrays by the base helper, and the method returns true even if
        /// individual keys were absent.
        /// </summary>
        public override bool Load(ListDictionary dicConfig)
        {
            bool bResponse = false;
            if (dicConfig != null)
            {
                LoadParmValueArray(dicConfig, (TextList)null, WZERO, m_ZeroCounts);
                LoadParmValueArray(dicConfig, (TextList)null, WVAL, m_WeightValue);
                LoadParmValueArray(dicConfig, (TextList)null, WSPAN, m_SpanCounts);

                LoadParmValueArray(dicConfig, (TextList)null, LINVALUEBASE + "1", m_LinValues1);
                LoadParmValueArray(dicConfig, (TextList)null, LINVALUEBASE + "2", m_LinValues2);
                LoadParmValueArray(dicConfig, (TextList)null, LINVALUEBASE + "3", m_LinValues3);
                LoadParmValueArray(dicConfig, (TextList)null, LINVALUEBASE + "4", m_LinValues4);
                LoadParmValueArray(dicConfig, (TextList)null, LINVALUEBASE + "5", m_LinValues5);

                LoadParmValueArray(dicConfig, (TextList)null, LINCOUNTBASE + "1", m_LinCounts1);
                LoadParmValueArray(dicConfig, (TextList)null, LINCOUNTBASE + "2", m_LinCounts2);
                LoadParmValueArray(dicConfig, (TextList)null, LINCOUNTBASE + "3", m_LinCounts3);
                LoadParmValueArray(dicConfig, (TextList)null, LINCOUNTBASE + "4", m_LinCounts4);
                LoadParmValueArray(dicConfig, (TextList)null, LINCOUNTBASE + "5", m_LinCounts5);

                try
                {
                    // Read directly rather than through the helper. A missing key gives null, and
                    // Trim then throws; a non-string value fails the cast. Both cases are
                    // swallowed and the previous setting is kept. Unlike GetFromIndicator, the
                    // comparison is case-sensitive, so "on" means off here.
                    m_GravityComp[USRINDEX] = ((string)dicConfig[GRAVADJ]).Trim() == "ON";
                }
                catch
                {
                }

                LoadParmValueArray(dicConfig, (TextList)null, LATITUDE, m_Latitude);
                LoadParmValueArray(dicConfig, (TextList)null, ELEVATION, m_Elevation);

                LoadParmValueArray(dicConfig, (TextList)null, MVZERO, m_mvZero);
                LoadParmValueArray(dicConfig, (TextList)null, MVSPAN, m_mvSpan);

                LoadParmValueArray(dicConfig, (TextList)null, LINVOLTBASE + "1", m_LinVolts1);
                LoadParmValueArray(dicConfig, (TextList)null, LINVOLTBASE + "2", m_LinVolts2);
                LoadParmValueArray(dicConfig, (TextList)null, LINVOLTBASE + "3", m_LinVolts3);
                LoadParmValueArray(dicConfig, (TextList)null, LINVOLTBASE + "4", m_LinVolts4);
                LoadParmValueArray(dicConfig, (TextList)null, LINVOLTBASE + "5", m_LinVolts5);

                // Marks the object clean because the values now match the stored configuration
                // they came from.
                MarkAsNotDirty();
                bResponse = true;
                // Only a complete basic calibration (zero, span and weight all non-empty) clears
                // IsNew; linear points and millivolt values do not count.
                if (ZeroCounts != "" && SpanCounts != "" && WeightValue != "")
                {
                    m_isNew = false;
                }
            }
            return bResponse;
        }


        /// <summary>
        /// Builds the parameter text with or without the linear points and hands it to the base
        /// TransmitParameters along with the error callback, returning that call's result.
        /// </summary>
        public bool SendCalibrationToIndicator(IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc, bool IncludeLinearCalibration)
        {
            string parmString = GetCalibrationData(IncludeLinearCalibration);
            return this.TransmitParameters(IndicatorComm, callbackFunc, parmString);
        }


        /// <summary>
        /// Queries the device key by key in the same order Load uses. The method returns true on
        /// every path, since retVal is never changed.
        /// </summary>
        public override bool GetFromIndicator(IIndicatorComm IndicatorComm)
        {
            bool retVal = true;

            string returnData = "";

            LoadParmValueArray(IndicatorComm, WZERO, m_ZeroCounts);
            LoadParmValueArray(IndicatorComm, WVAL, m_WeightValue);
            LoadParmValueArray(IndicatorComm, WSPAN, m_SpanCounts);

            LoadParmValueArray(IndicatorComm, LINVALUEBASE + "1", m_LinValues1);
            LoadParmValueArray(IndicatorComm, LINVALUEBASE + "2", m_LinValues2);
            LoadParmValueArray(IndicatorComm, LINVALUEBASE + "3", m_LinValues3);
            LoadParmValueArray(IndicatorComm, LINVALUEBASE + "4", m_LinValues4);
            LoadParmValueArray(IndicatorComm, LINVALUEBASE + "5", m_LinValues5);

            LoadParmValueArray(IndicatorComm, LINCOUNTBASE + "1", m_LinCounts1);
            LoadParmValueArray(IndicatorComm, LINCOUNTBASE + "2", m_LinCounts2);
            LoadParmValueArray(IndicatorComm, LINCOUNTBASE + "3", m_LinCounts3);
            LoadParmValueArray(IndicatorComm, LINCOUNTBASE + "4", m_LinCounts4);
            LoadParmValueArray(IndicatorComm, LINCOUNTBASE + "5", m_LinCounts5);

            // GravAdj
            returnData = IndicatorComm.GetData(GRAVADJ, false, true).Trim();
            // Gravity is updated only when the reply passes IsValidResponse. The update goes
            // through the property setter, which also marks the object dirty and clears IsNew.
            if (IsValidResponse(returnData))
            {
                GravityCompensation = returnData.ToUpper() == "ON";
            }

            LoadParmValueArray(IndicatorComm, LATITUDE, m_Latitude);
            LoadParmValueArray(IndicatorComm, ELEVATION, m_Elevation);

            LoadParmValueArray(IndicatorComm, MVZERO, m_mvZero);
            LoadParmValueArray(IndicatorComm, MVSPAN, m_mvSpan);

            LoadParmValueArray(IndicatorComm, LINVOLTBASE + "1", m_LinVolts1);
            LoadParmValueArray(IndicatorComm, LINVOLTBASE + "2", m_LinVolts2);
            LoadParmValueArray(IndicatorComm, LINVOLTBASE + "3", m_LinVolts3);
            LoadParmValueArray(IndicatorComm, LINVOLTBASE + "4", m_LinVolts4);
            LoadParmValueArray(IndicatorComm, LINVOLTBASE + "5", m_LinVolts5);

            // Unlike Load, this marks the object dirty, so values fetched from the device count as
            // unsaved changes. IsNew is cleared even if some queries returned nothing usable.
            m_isNew = false;
            MarkAsDirty();

            return retVal;
        }


        #region Properties

        /// <summary>
        /// True while no calibration has been entered, loaded in full, or fetched from the device.
        /// </summary>
        public bool IsNew
        {
            get
            {
                return m_isNew;
            }
        }

        /// <summary>
        /// The setter parses with Convert.ToInt32 only to validate, then stores the trimmed
        /// original text, so " 1234 " is kept as "1234". Any failure is rethrown as
        /// ArgumentOutOfRangeException: "12.5", an overflow such as "3000000000", an empty string,
        /// or null (the parse returns 0 but Trim throws). The message text becomes the exception's
        /// parameter name. MarkAsDirty runs only after a successful store.
        /// </summary>
        public string ZeroCounts
        {
            get
            {
                return m_ZeroCounts[USRINDEX];
            }
            set
            {
                try
                {
                    Convert.ToInt32(value);
                    m_ZeroCounts[USRINDEX] = value.Trim();
                    m_isNew = false;
                }
                catch
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
                MarkAsDirty();
            }
        }

        /// <summary>
        /// Same integer rule as ZeroCounts: validated with Convert.ToInt32, stored as trimmed text,
        /// and rejected input raises ArgumentOutOfRangeException without changing the stored value.
        /// </summary>
        public string SpanCounts
        {
            get
            {
                return m_SpanCounts[USRINDEX];
            }
            set
            {
                try
                {
                    Convert.ToInt32(value);
                    m_SpanCounts[USRINDEX] = value.Trim();
                    m_isNew = false;
                }
                catch
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
                MarkAsDirty();
            }
        }

        public string WeightValue
        {
            get
            {
                return m_WeightValue[USRINDEX];
            }
            set
            {
                try
                {
                    Convert.ToDouble(value);
                    m_WeightValue[USRINDEX] = value.Trim();
                    m_isNew = false;
                }
                catch
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
                MarkAsDirty();
            }
        }

        /// <summary>
        /// The linear weight values for points 1 to 5 follow the same double-parse rule as
        /// WeightValue, each writing only its own array's user slot.
        /// </summary>
        public string LinearValue1
        {
            get
            {
                return m_LinValues1[USRINDEX];
            }
            set
            {
                try
                {
                    Convert.ToDouble(value);
                    m_LinValues1[USRINDEX] = value.Trim();
                    m_isNew = false;
                }
                catch
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
                MarkAsDirty();
            }
        }

        public string LinearValue2
        {
            get
            {
                return m_LinValues2[USRINDEX];
            }
            set
            {
                try
                {
                    Convert.ToDouble(value);
                    m_LinValues2[USRINDEX] = value.Trim();
                    m_isNew = false;
                }
                catch
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
                MarkAsDirty();
            }
        }

        public string LinearValue3
        {
            get
            {
                return m_LinValues3[USRINDEX];
            }
            set
            {
                try
                {
                    Convert.ToDouble(value);
                    m_LinValues3[USRINDEX] = value.Trim();
                    m_isNew = false;
                }
                catch
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
                MarkAsDirty();
            }
        }

        public string LinearValue4
        {
            get
            {
                return m_LinValues4[USRINDEX];
            }
            set
            {
                try
                {
                    Convert.ToDouble(value);
                    m_LinValues4[USRINDEX] = value.Trim();
                    m_isNew = false;
                }
                catch
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
                MarkAsDirty();
            }
        }

        public string LinearValue5
        {
            get
            {
                return m_LinValues5[USRINDEX];
            }
            set
            {
                try
                {
                    Convert.ToDouble(value);
                    m_LinValues5[USRINDEX] = value.Trim();
                    m_isNew = false;
                }
                catch
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
                MarkAsDirty();
            }
        }

        /// <summary>
        /// The linear counts for points 1 to 5 follow the integer rule of ZeroCounts, so a
        /// fractional count like "100.0" is rejected.
        /// </summary>
        public string LinearCounts1
        {
            get
            {
                return m_LinCounts1[USRINDEX];
            }
            set
            {
                try
                {
                    Convert.ToInt32(value);
                    m_LinCounts1[USRINDEX] = value.Trim();
                    m_isNew = false;
                }
                catch
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
                MarkAsDirty();
            }
        }

        public string LinearCounts2
        {
            get
            {
                return m_LinCounts2[USRINDEX];
            }
            set
            {
                try
                {
                    Convert.ToInt32(value);
                    m_LinCounts2[USRINDEX] = value.Trim();
                    m_isNew = false;
                }
                catch
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
                MarkAsDirty();
            }
        }

        public string LinearCounts3
        {
            get
            {
                return m_LinCounts3[USRINDEX];
            }
            set
            {
                try
                {
                    Convert.ToInt32(value);
                    m_LinCounts3[USRINDEX] = value.Trim();
                    m_isNew = false;
                }
                catch
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
                MarkAsDirty();
            }
        }

        public string LinearCounts4
        {
            get
            {
                return m_LinCounts4[USRINDEX];
            }
            set
            {
                try
                {
                    Convert.ToInt32(value);
                    m_LinCounts4[USRINDEX] = value.Trim();
                    m_isNew = false;
                }
                catch
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
                MarkAsDirty();
            }
        }

        /// <summary>
        /// Last of the count points; its key is LINCOUNTBASE plus "5", both when loading and when
        /// sending.
        /// </summary>
        public string LinearCounts5
        {
            get
            {
                return m_LinCounts5[USRINDEX];
            }
            set
            {
                try
                {
                    Convert.ToInt32(value);
                    m_LinCounts5[USRINDEX] = value.Trim();
                    m_isNew = false;
                }
                catch
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
                MarkAsDirty();
            }
        }

        /// <summary>
        /// No validation is done, and the object is marked dirty and IsNew is cleared even when the
        /// new value equals the old one.
        /// </summary>
        public bool GravityCompensation
        {
            get
            {
                return m_GravityComp[USRINDEX];
            }
            set
            {
                m_GravityComp[USRINDEX] = value;
                MarkAsDirty();
                m_isNew = false;
            }
        }

        public int Latitude
        {
            get
            {
                return m_Latitude[USRINDEX];
            }
            set
            {
                // Accepts 0 to 90 inclusive, so 90 is stored while 91 or -1 throws before anything
                // changes. Values arriving through Load or GetFromIndicator do not pass through
                // this check.
                if (value < 0 || value > 90)
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
                m_Latitude[USRINDEX] = value;
                MarkAsDirty();
                m_isNew = false;
            }
        }

        public int Elevation
        {
            get
            {
                return m_Elevation[USRINDEX];
            }
            set
            {
                // Accepts -9999 to 9999 inclusive; for example -10000 throws and leaves the stored
                // elevation unchanged.
                if (value < -9999 || value > 9999)
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
                m_Elevation[USRINDEX] = value;
                MarkAsDirty();
                m_isNew = false;
            }
        }


        /// <summary>
        /// Parsed as a double, unlike the integer counts, so "0.25" is accepted and stored trimmed.
        /// </summary>
        public string MVZero
        {
            get
            {
                return m_mvZero[USRINDEX];
            }
            set
            {
                try
                {
                    Convert.ToDouble(value);
                    m_mvZero[USRINDEX] = value.Trim();
                    m_isNew = false;
                }
                catch
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
                MarkAsDirty();
            }
        }

        /// <summary>
        /// Same double rule as MVZero; GetCalibrationData sends it under MVSPAN after the millivolt
        /// zero.
        /// </summary>
        public string MVSpan
        {
            get
            {
                return m_mvSpan[USRINDEX];
            }
            set
            {
                try
                {
                    Convert.ToDouble(value);
                    m_mvSpan[USRINDEX] = value.Trim();
                    m_isNew = false;
                }
                catch
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
                MarkAsDirty();
            }
        }

        /// <summary>
        /// The millivolt readings for linear points 1 to 5 use the double rule, so decimal readings
        /// are accepted, and each is stored trimmed in its own user slot.
        /// </summary>
        public string LinearVolts1
        {
            get
            {
                return m_LinVolts1[USRINDEX];
            }
            set
            {
                try
                {
                    Convert.ToDouble(value);
                    m_LinVolts1[USRINDEX] = value.Trim();
                    m_isNew = false;
                }
                catch
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
                MarkAsDirty();
            }
        }

        public string LinearVolts2
        {
            get
            {
                return m_LinVolts2[USRINDEX];
            }
            set
            {
                try
                {
                    Convert.ToDouble(value);
                    m_LinVolts2[USRINDEX] = value.Trim();
                    m_isNew = false;
                }
                catch
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
                MarkAsDirty();
            }
        }

        public string LinearVolts3
        {
            get
            {
                return m_LinVolts3[USRINDEX];
            }
            set
            {
                try
                {
                    Convert.ToDouble(value);
                    m_LinVolts3[USRINDEX] = value.Trim();
                    m_isNew = false;
                }
                catch
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
                MarkAsDirty();
            }
        }

        public string LinearVolts4
        {
            get
            {
                return m_LinVolts4[USRINDEX];
            }
            set
            {
                try
                {
                    Convert.ToDouble(value);
                    m_LinVolts4[USRINDEX] = value.Trim();
                    m_isNew = false;
                }
                catch
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
                MarkAsDirty();
            }
        }

        /// <summary>
        /// Last millivolt point; sent as LINVOLTBASE plus "5" only when linear calibration is
        /// included.
        /// </summary>
        public string LinearVolts5
        {
            get
            {
                return m_LinVolts5[USRINDEX];
            }
            set
            {
                try
                {
                    Convert.ToDouble(value);
                    m_LinVolts5[USRINDEX] = value.Trim();
                    m_isNew = false;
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
