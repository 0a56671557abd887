// From 068_EVTADORRevolutionrev420v313/src/CalibrationData.cs, namespace renamed.
using System;
using System.Diagnostics;
using System.Text;
using System.Xml;


namespace EVTADOR.Revolution.rev590ag
{
    using EVTADOR.Revolution.Library;
    using EVTADOR.Revolution.Interfaces;

    /// <summary>
    /// Holds one scale's calibration: zero counts, span counts, a calibration weight, and five
    /// linearisation points, each with a weight value, a count and a millivolt reading. Every value
    /// lives in a two-slot string array with a DEFINDEX slot and a USRINDEX slot. The public
    /// properties read and write only the USRINDEX slot. Values come in from a configuration
    /// dictionary or from the indicator, and go out as key=value text or printed lines.
    /// </summary>
    public sealed class CalibrationData : IndicatorChildBase, IReloadDefaults, IChildPrint, IDisposable, ILinearCalibration
    {
        #region Singleton

        /// <summary>
        /// Passed unchanged to the base constructor together with the XML document.
        /// </summary>
        const string XPATH = "//Revolution/Indicator/Dataset[@type='Scale']";
        /// <summary>
        /// These key strings are used both when reading values in Load and GetFromIndicator and
        /// when writing them in GetCalibrationData, so a key changed here changes all three.
        /// </summary>
        const string WVAL = "WVAL";
        const string WSPAN = "LC.CW";
        const string WZERO = "LC.CD";
        /// <summary>
        /// The three LIN bases take a point number 1 to 5 appended as text, so LINCOUNTBASE + "3"
        /// gives "WLIN.W3".
        /// </summary>
        const string LINCOUNTBASE = "WLIN.W";
        const string LINVALUEBASE = "WLIN.V";
        const string LINVOLTBASE = "WLIN.M";

        /// <summary>
        /// Shared by every caller of Create until Dispose clears it.
        /// </summary>
        static CalibrationData m_singletonInstance = null;

        /// <summary>
        /// Private, so instances can only be built through Create.
        /// </summary>
        private CalibrationData(System.Xml.XmlDocument xmlDoc, IIndicator indicator)
            : base(xmlDoc, XPATH, indicator)
        {
        }

        /// <summary>
        /// Only the first call uses its arguments. A later call returns the existing instance and
        /// ignores the xmlDoc and indicator it is given.
        /// </summary>
        public static CalibrationData Create(System.Xml.XmlDocument xmlDoc, IIndicator indicator)
        {
            if ( m_singletonInstance == null )
            {
                // The instance is created only when no instance is held, either on the first call
                // or on the first call after Dispose.
                m_singletonInstance = new CalibrationData(xmlDoc, indicator);
            }
            return m_singletonInstance;
        }

        /// <summary>
        /// Only clears the static reference. The next Create then builds a fresh instance, while
        /// callers that still hold the old object keep using it.
        /// </summary>
        public void Dispose()
        {
            m_singletonInstance = null;
        }

        #endregion


        #region Base class members

        /// <summary>
        /// Returns a fixed display name for this object.
        /// </summary>
        protected internal override string ObjectName()
        {
            return "Calibration Data";
        }

        /// <summary>
        /// Left empty, so this class creates no child objects.
        /// </summary>
        protected override void CreateMyChildren(XmlDocument xmlDoc)
        {
        }

        /// <summary>
        /// Blanks the DEFINDEX slot of every field and then copies those blanks into the USRINDEX
        /// slots through ReloadDefaults. Afterwards every property returns "". This does not change
        /// the dirty state or m_isNew. Any exception is written to the trace and not rethrown.
        /// </summary>
        protected override void LoadFactoryDefaults(System.Xml.XmlDocument xmlDoc)
        {
            try
            {
                m_WeightValue[DEFINDEX] = "";
                m_ZeroCounts[DEFINDEX] = "";
                m_SpanCounts[DEFINDEX] = "";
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
                // ReloadDefaults is an explicit interface implementation, so it can only be
                // reached through the IReloadDefaults cast on the next line.
                m_LinVolts5[DEFINDEX] = "";
                ((IReloadDefaults)this).ReloadDefaults();
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }
        }

        protected internal override string GetConfigData()
        {
            StringBuilder sbResult = new StringBuilder(MaxDataLength);
            return sbResult.ToString();
        }

        #endregion


        #region IReloadDefaults Members

        /// <summary>
        /// Overwrites each USRINDEX slot with its DEFINDEX slot, losing any value the user has set.
        /// It changes neither the dirty state nor m_isNew.
        /// </summary>
        void IReloadDefaults.ReloadDefaults()
        {
            m_WeightValue[USRINDEX] = m_WeightValue[DEFINDEX];
            m_ZeroCounts[USRINDEX] = m_ZeroCounts[DEFINDEX];
            m_SpanCounts[USRINDEX] = m_SpanCounts[DEFINDEX];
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
        }

        #endregion
    
        #region IChildPrint Members

        /// <summary>
        /// Builds a printable block headed by the controller's section and element tokens, with one
        /// "Label: value" line per field. Lines are written in a different order from
        /// GetCalibrationData: zero, weight and span first, then the five weight values, the five
        /// counts and the five mV readings. A blank field prints as the label alone, for example
        /// "Zero Counts: ".
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            StringBuilder sbResult = new StringBuilder(MaxPrintLength);
            sbResult.Append(pc.SectionToken + "Calibration Data\r\n");
            sbResult.Append(pc.ElementToken + "Scale\r\n");
            // These lines go through the properties, so they print the USRINDEX slot.
            sbResult.Append("Zero Counts: " + ZeroCounts + "\r\n");
            sbResult.Append("Weight Value: " + WeightValue + "\r\n");
            sbResult.Append("Span Counts: " + SpanCounts + "\r\n");
            sbResult.Append("Linear Weight Value #1: " + LinearValue1 + "\r\n");
            sbResult.Append("Linear Weight Value #2: " + LinearValue2 + "\r\n");
            sbResult.Append("Linear Weight Value #3: " + LinearValue3 + "\r\n");
            sbResult.Append("Linear Weight Value #4: " + LinearValue4 + "\r\n");
            sbResult.Append("Linear Weight Value #5: " + LinearValue5 + "\r\n");
            sbResult.Append("Linear Counts #1: " + LinearCounts1 + "\r\n");
            sbResult.Append("Linear Counts #2: " + LinearCounts2 + "\r\n");
            sbResult.Append("Linear Counts #3: " + LinearCounts3 + "\r\n");
            sbResult.Append("Linear Counts #4: " + LinearCounts4 + "\r\n");
            sbResult.Append("Linear Counts #5: " + LinearCounts5 + "\r\n");
            sbResult.Append("Linear mV Value #1: " + LinearVolts1 + "\r\n");
            sbResult.Append("Linear mV Value #2: " + LinearVolts2 + "\r\n");
            sbResult.Append("Linear mV Value #3: " + LinearVolts3 + "\r\n");
            sbResult.Append("Linear mV Value #4: " + LinearVolts4 + "\r\n");
            sbResult.Append("Linear mV Value #5: " + LinearVolts5 + "\r\n");
            return sbResult.ToString();
        }

        #endregion




        #region Members from Indicator Firmware Codebase

        /// <summary>
        /// Returns false and changes nothing when the dictionary is null. Otherwise it passes each
        /// of the 18 arrays to LoadParmValueArray with its key, clears the dirty flag and returns
        /// true, whichever keys the dictionary actually held.
        /// </summary>
        public override bool Load(System.Collections.Specialized.ListDictionary dicConfig)
        {
            bool bSuccess = false;

            if (dicConfig != null)
            {
                LoadParmValueArray(dicConfig, null, WZERO, m_ZeroCounts);
                LoadParmValueArray(dicConfig, null, WVAL, m_WeightValue);
                LoadParmValueArray(dicConfig, null, WSPAN, m_SpanCounts);
                LoadParmValueArray(dicConfig, null, LINVALUEBASE + "1", m_LinValues1);
                LoadParmValueArray(dicConfig, null, LINVALUEBASE + "2", m_LinValues2);
                LoadParmValueArray(dicConfig, null, LINVALUEBASE + "3", m_LinValues3);
                LoadParmValueArray(dicConfig, null, LINVALUEBASE + "4", m_LinValues4);
                LoadParmValueArray(dicConfig, null, LINVALUEBASE + "5", m_LinValues5);
                LoadParmValueArray(dicConfig, null, LINCOUNTBASE + "1", m_LinCounts1);
                LoadParmValueArray(dicConfig, null, LINCOUNTBASE + "2", m_LinCounts2);
                LoadParmValueArray(dicConfig, null, LINCOUNTBASE + "3", m_LinCounts3);
                LoadParmValueArray(dicConfig, null, LINCOUNTBASE + "4", m_LinCounts4);
                LoadParmValueArray(dicConfig, null, LINCOUNTBASE + "5", m_LinCounts5);
                LoadParmValueArray(dicConfig, null, LINVOLTBASE + "1", m_LinVolts1);
                LoadParmValueArray(dicConfig, null, LINVOLTBASE + "2", m_LinVolts2);
                LoadParmValueArray(dicConfig, null, LINVOLTBASE + "3", m_LinVolts3);
                LoadParmValueArray(dicConfig, null, LINVOLTBASE + "4", m_LinVolts4);
                LoadParmValueArray(dicConfig, null, LINVOLTBASE + "5", m_LinVolts5);
                // Clearing the dirty flag here means that values just loaded are not counted as
                // user changes. GetFromIndicator does the opposite.
                this.MarkAsNotDirty();
                bSuccess = true;

                // Loaded data counts as a real calibration only when zero, span and weight are all
                // non-empty. Linearisation points are not checked. The test compares with the
                // empty string only, so a null field would also pass.
                if ((ZeroCounts != "") && (SpanCounts != "") && (WeightValue != ""))
                {
                    m_isNew = false;
                }
            }

            return bSuccess;
        }

        /// <summary>
        /// Writes the 18 USRINDEX values as CRLF-terminated key=value lines. The order is weight,
        /// span, zero, then weight values 1 to 5, counts 1 to 5 and mV readings 1 to 5. For
        /// example, weight "100", span "52000" and zero "1200" start the text with
        /// "WVAL=100\r\nLC.CW=52000\r\nLC.CD=1200\r\n". Blank fields give "key=" lines.
        /// </summary>
        public string GetCalibrationData()
        {
            StringBuilder sbOutput = new StringBuilder(MaxDataLength);

            sbOutput.Append(WVAL + "=" + m_WeightValue[USRINDEX] + "\r\n");
            // Span counts go under LC.CW and zero counts under LC.CD. The same pairing is used by
            // Load and GetFromIndicator.
            sbOutput.Append(WSPAN + "=" + m_SpanCounts[USRINDEX] + "\r\n");
            sbOutput.Append(WZERO + "=" + m_ZeroCounts[USRINDEX] + "\r\n");
            sbOutput.Append(LINVALUEBASE + "1" + "=" + m_LinValues1[USRINDEX] + "\r\n");
            sbOutput.Append(LINVALUEBASE + "2" + "=" + m_LinValues2[USRINDEX] + "\r\n");
            sbOutput.Append(LINVALUEBASE + "3" + "=" + m_LinValues3[USRINDEX] + "\r\n");
            sbOutput.Append(LINVALUEBASE + "4" + "=" + m_LinValues4[USRINDEX] + "\r\n");
            sbOutput.Append(LINVALUEBASE + "5" + "=" + m_LinValues5[USRINDEX] + "\r\n");
            sbOutput.Append(LINCOUNTBASE + "1" + "=" + m_LinCounts1[USRINDEX] + "\r\n");
            sbOutput.Append(LINCOUNTBASE + "2" + "=" + m_LinCounts2[USRINDEX] + "\r\n");
            sbOutput.Append(LINCOUNTBASE + "3" + "=" + m_LinCounts3[USRINDEX] + "\r\n");
            sbOutput.Append(LINCOUNTBASE + "4" + "=" + m_LinCounts4[USRINDEX] + "\r\n");
            sbOutput.Append(LINCOUNTBASE + "5" + "=" + m_LinCounts5[USRINDEX] + "\r\n");
            sbOutput.Append(LINVOLTBASE + "1" + "=" + m_LinVolts1[USRINDEX] + "\r\n");
            sbOutput.Append(LINVOLTBASE + "2" + "=" + m_LinVolts2[USRINDEX] + "\r\n");
            sbOutput.Append(LINVOLTBASE + "3" + "=" + m_LinVolts3[USRINDEX] + "\r\n");
            sbOutput.Append(LINVOLTBASE + "4" + "=" + m_LinVolts4[USRINDEX] + "\r\n");
            sbOutput.Append(LINVOLTBASE + "5" + "=" + m_LinVolts5[USRINDEX] + "\r\n");

            return sbOutput.ToString();
        }

        /// <summary>
        /// Sends the complete text from GetCalibrationData in one TransmitParameters call. The
        /// callback is passed through unchanged, and the result of that call is returned.
        /// </summary>
        public bool SendCalibrationToIndicator(IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc)
        {
            string allData = GetCalibrationData();
            return TransmitParameters(IndicatorComm, callbackFunc, allData);
        }

        /// <summary>
        /// Reads all 18 keys through the communications overload of LoadParmValueArray. Unlike
        /// Load, it always returns true and always clears m_isNew, whatever was read.
        /// </summary>
        public override bool GetFromIndicator(IIndicatorComm IndicatorComm)
        {
            bool bSuccess = true;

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
            LoadParmValueArray(IndicatorComm, LINVOLTBASE + "1", m_LinVolts1);
            LoadParmValueArray(IndicatorComm, LINVOLTBASE + "2", m_LinVolts2);
            LoadParmValueArray(IndicatorComm, LINVOLTBASE + "3", m_LinVolts3);
            LoadParmValueArray(IndicatorComm, LINVOLTBASE + "4", m_LinVolts4);
            LoadParmValueArray(IndicatorComm, LINVOLTBASE + "5", m_LinVolts5);
            m_isNew = false;
            // Marked dirty after the read, unlike Load, which marks the object not dirty.
            this.MarkAsDirty();

            return bSuccess;
        }//GetFromIndicator

        #endregion

        #region Calibration values

        /// <summary>
        /// Each array holds two entries, one at DEFINDEX and one at USRINDEX. Every entry starts as
        /// null until LoadFactoryDefaults, Load, GetFromIndicator or a setter fills it.
        /// </summary>
        private string[] m_WeightValue = new string[2];
        private string[] m_ZeroCounts = new string[2];
        private string[] m_SpanCounts = new string[2];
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

        #endregion





        /// <summary>
        /// True until a setter succeeds, GetFromIndicator runs, or Load finds zero, span and weight
        /// all non-empty. Nothing in this class sets it back to true.
        /// </summary>
        private bool m_isNew = true;

        public bool IsNew
        {
            get { return m_isNew; }
        }

        /// <summary>
        /// Each property getter returns the raw USRINDEX string, which can be "" or null. Each
        /// setter first parses the text only to check it. It then stores the trimmed original text,
        /// not the parsed number, so "+0100" is stored as "+0100".
        /// </summary>
        public string ZeroCounts
        {
            get { return m_ZeroCounts[USRINDEX]; }
            set
            {
                try
                {
                    // Convert.ToInt32 accepts surrounding white space and a sign, so " 1200 "
                    // passes and is stored as "1200". "12.5" and "3000000000" both fail, the first
                    // on format and the second on overflow.
                    int val = System.Convert.ToInt32(value);
                    // A null value parses as 0 but fails on Trim. That failure is also caught and
                    // reported as ArgumentOutOfRangeException.
                    m_ZeroCounts[USRINDEX] = value.Trim();
                    m_isNew = false;
                }
                catch
                {
                    // Any failure is turned into ArgumentOutOfRangeException. The stored value,
                    // m_isNew and the dirty flag are then left as they were.
                    throw new System.ArgumentOutOfRangeException("Value out of range");
                }
                // Reached only after a successful store, because the throw above leaves the setter
                // first.
                base.MarkAsDirty();
            }
        }

        public string SpanCounts
        {
            get { return m_SpanCounts[USRINDEX]; }
            set
            {
                try
                {
                    int val = System.Convert.ToInt32(value);
                    m_SpanCounts[USRINDEX] = value.Trim();
                    m_isNew = false;
                }
                catch
                {
                    throw new System.ArgumentOutOfRangeException("Value out of range");
                }
                base.MarkAsDirty();
            }
        }

        /// <summary>
        /// Validated as a double rather than an int, so a fractional weight such as "12.5" is
        /// accepted.
        /// </summary>
        public string WeightValue
        {
            get { return m_WeightValue[USRINDEX]; }
            set
            {
                try
                {
                    double val = System.Convert.ToDouble(value);
                    m_WeightValue[USRINDEX] = value.Trim();
                    m_isNew = false;
                }
                catch
                {
                    throw new System.ArgumentOutOfRangeException("Value out of range");
                }
                base.MarkAsDirty();
            }
        }

        /// <summary>
        /// The five linearisation weight values follow the same double check as WeightValue, each
        /// on its own array.
        /// </summary>
        public string LinearValue1
        {
            get { return m_LinValues1[USRINDEX]; }
            set
            {
                try
                {
                    double val = System.Convert.ToDouble(value);
                    m_LinValues1[USRINDEX] = value.Trim();
                    m_isNew = false;
                }
                catch
                {
                    throw new System.ArgumentOutOfRangeException("Value out of range");
                }
                base.MarkAsDirty();
            }
        }

        public string LinearValue2
        {
            get { return m_LinValues2[USRINDEX]; }
            set
            {
                try
                {
                    double val = System.Convert.ToDouble(value);
                    m_LinValues2[USRINDEX] = value.Trim();
                    m_isNew = false;
                }
                catch
                {
                    throw new System.ArgumentOutOfRangeException("Value out of range");
                }
                base.MarkAsDirty();
            }
        }

        public string LinearValue3
        {
            get { return m_LinValues3[USRINDEX]; }
            set
            {
                try
                {
                    double val = System.Convert.ToDouble(value);
                    m_LinValues3[USRINDEX] = value.Trim();
                    m_isNew = false;
                }
                catch
                {
                    throw new System.ArgumentOutOfRangeException("Value out of range");
                }
                base.MarkAsDirty();
            }
        }

        public string LinearValue4
        {
            get { return m_LinValues4[USRINDEX]; }
            set
            {
                try
                {
                    double val = System.Convert.ToDouble(value);
                    m_LinValues4[USRINDEX] = value.Trim();
                    m_isNew = false;
                }
                catch
                {
                    throw new System.ArgumentOutOfRangeException("Value out of range");
                }
                base.MarkAsDirty();
            }
        }

        public string LinearValue5
        {
            get { return m_LinValues5[USRINDEX]; }
            set
            {
                try
                {
                    double val = System.Convert.ToDouble(value);
                    m_LinValues5[USRINDEX] = value.Trim();
                    m_isNew = false;
                }
                catch
                {
                    throw new System.ArgumentOutOfRangeException("Value out of range");
                }
                base.MarkAsDirty();
            }
        }

        /// <summary>
        /// The five linearisation counts are checked as Int32, like ZeroCounts and SpanCounts, so
        /// fractional or out-of-range text is rejected.
        /// </summary>
        public string LinearCounts1
        {
            get { return m_LinCounts1[USRINDEX]; }
            set
            {
                try
                {
                    int val = System.Convert.ToInt32(value);
                    m_LinCounts1[USRINDEX] = value.Trim();
                    m_isNew = false;
                }
                catch
                {
                    throw new System.ArgumentOutOfRangeException("Value out of range");
                }
                base.MarkAsDirty();
            }
        }

        public string LinearCounts2
        {
            get { return m_LinCounts2[USRINDEX]; }
            set
            {
                try
                {
                    int val = System.Convert.ToInt32(value);
                    m_LinCounts2[USRINDEX] = value.Trim();
                    m_isNew = false;
                }
                catch
                {
                    throw new System.ArgumentOutOfRangeException("Value out of range");
                }
                base.MarkAsDirty();
            }
        }

        public string LinearCounts3
        {
            get { return m_LinCounts3[USRINDEX]; }
            set
            {
                try
                {
                    int val = System.Convert.ToInt32(value);
                    m_LinCounts3[USRINDEX] = value.Trim();
                    m_isNew = false;
                }
                catch
                {
                    throw new System.ArgumentOutOfRangeException("Value out of range");
                }
                base.MarkAsDirty();
            }
        }

        public string LinearCounts4
        {
            get { return m_LinCounts4[USRINDEX]; }
            set
            {
                try
                {
                    int val = System.Convert.ToInt32(value);
                    m_LinCounts4[USRINDEX] = value.Trim();
                    m_isNew = false;
                }
                catch
                {
                    throw new System.ArgumentOutOfRangeException("Value out of range");
                }
                base.MarkAsDirty();
            }
        }

        public string LinearCounts5
        {
            get { return m_LinCounts5[USRINDEX]; }
            set
            {
                try
                {
                    int val = System.Convert.ToInt32(value);
                    m_LinCounts5[USRINDEX] = value.Trim();
                    m_isNew = false;
                }
                catch
                {
                    throw new System.ArgumentOutOfRangeException("Value out of range");
                }
                base.MarkAsDirty();
            }
        }

        /// <summary>
        /// The mV readings are checked as doubles. The parsed value in d is kept only for the check
        /// and is never stored.
        /// </summary>
        public string LinearVolts1
        {
            get { return m_LinVolts1[USRINDEX]; }
            set
            {
                double d;
                try
                {
                    d = System.Convert.ToDouble(value);
                    m_LinVolts1[USRINDEX] = value.Trim();
                    m_isNew = false;
                }
                catch
                {
                    throw new System.ArgumentOutOfRangeException("Value out of range");
                }
                base.MarkAsDirty();
            }
        }

        public string LinearVolts2
        {
            get { return m_LinVolts2[USRINDEX]; }
            set
            {
                double d;
                try
                {
                    d = System.Convert.ToDouble(value);
                    m_LinVolts2[USRINDEX] = value.Trim();
                    m_isNew = false;
                }
                catch
                {
                    throw new System.ArgumentOutOfRangeException("Value out of range");
                }
                base.MarkAsDirty();

            }
        }

        public string LinearVolts3
        {
            get { return m_LinVolts3[USRINDEX]; }
            set
            {
                double d;
                try
                {
                    d = System.Convert.ToDouble(value);
                    m_LinVolts3[USRINDEX] = value.Trim();
                    m_isNew = false;
                }
                catch
                {
                    throw new System.ArgumentOutOfRangeException("Value out of range");
                }
                base.MarkAsDirty();
            }
        }

        public string LinearVolts4
        {
            get { return m_LinVolts4[USRINDEX]; }
            set
            {
                double d;
                try
                {
                    d = System.Convert.ToDouble(value);
                    m_LinVolts4[USRINDEX] = value.Trim();
                    m_isNew = false;
                }
                catch
                {
                    throw new System.ArgumentOutOfRangeException("Value out of range");
                }
                base.MarkAsDirty();

            }
        }

        /// <summary>
        /// The last mV point. Like every setter, it clears m_isNew on success, so setting a single
        /// value marks the whole calibration as not new.
        /// </summary>
        public string LinearVolts5
        {
            get { return m_LinVolts5[USRINDEX]; }
            set
            {
                double d;
                try
                {
                    d = System.Convert.ToDouble(value);
                    m_LinVolts5[USRINDEX] = value.Trim();
                    m_isNew = false;
                }
                catch
                {
                    throw new System.ArgumentOutOfRangeException("Value out of range");
                }
                base.MarkAsDirty();
            }
        }
    }
}
