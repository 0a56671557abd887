using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Globalization;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev210
{
    /// <summary>
    /// ScaleData class for Revolution 
    /// </summary>
    public sealed class ScalesData : IndicatorChildBase, IReloadDefaults, IDisposable, IChildPrint
    {
        /// <summary>
        /// These lists are static and rebuilt by each constructor. Every instance shares the lists
        /// loaded most recently.
        /// </summary>
        private static TextList m_ZTrackBands;
        private static TextList m_ZRanges;
        private static TextList m_MotionBands;
        private static TextList m_OverloadValues;
        private static TextList m_DigitalFilters;
        private static TextList m_DecimalPoints;
        private static TextList m_DisplayDivisions;
        private static TextList m_Units;
        /// <summary>
        /// One list serves all five alternate unit fields.
        /// </summary>
        private static TextList m_AltUnits;

        CalibrationData m_myCalibrationData;
        private static ScalesData m_singletonInstance = null;

        //xpath expression to the parent node of this class' config data
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='Scale']";

        //field names in the indicator's config data
        private const string GRADS = "GRADS";
        private const string MOTBAND = "MOTBAND";
        private const string OVRLOAD = "OVRLOAD";
        private const string ZRANGE = "ZRANGE";
        private const string ZTRKBND = "ZTRKBND";
        private const string DIGFLTR1 = "FILTER";
        private const string PRI_DECPNT = "PRI.DECPNT";
        private const string PRI_DSPDIV = "PRI.DSPDIV";
        private const string PRI_UNITS = "PRI.UNITS";
        private const string ALT_LB = "ALT.LB";
        private const string ALT_KG = "ALT.KG";
        private const string ALT_GM = "ALT.GM";
        private const string ALT_OZ = "ALT.OZ";
        private const string ALT_LBOZ = "ALT.LBOZ";

        //backing fields for properties
        private int[] m_Grads = new int[2];
        private string[] m_MotionBand = new string[2];
        private string[] m_Overload = new string[2];
        private string[] m_ZTrackBand = new string[2];
        private string[] m_ZRange = new string[2];
        private string[] m_DigitalFilter1 = new string[2];
        private string[] m_AltUnitsLB = new string[2];
        private string[] m_AltUnitsKG = new string[2];
        private string[] m_AltUnitsGM = new string[2];
        private string[] m_AltUnitsOZ = new string[2];
        private string[] m_AltUnitsLBOZ = new string[2];
        private string[] m_PriDecimalPoint = new string[2];
        private string[] m_PriDisplayDiv = new string[2];
        private string[] m_PriUnits = new string[2];
        

        /// <summary>
        /// Private constructor is used in Create()
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <param name="indicator"></param>
        private ScalesData(XmlDocument xmlDoc, IIndicator indicator)
            : base(xmlDoc, XPATH, indicator)
        {
            // The lists must exist before the getters and setters run, because they translate
            // between human and machine readable text.
            LoadLists();         

        }

        /// <summary>
        /// Initializes a new instance of the ScalesData class.
        /// </summary>
        /// <param name="xmlDoc">Indicator Data</param>
        /// <param name="indicator">Parent indicator object</param>
        public static ScalesData Create(XmlDocument xmlDoc, IIndicator indicator)
        {

            // Only the first call builds the instance. Later calls return it and ignore their
            // arguments until Dispose clears the field.
            if (m_singletonInstance == null)
            {
                m_singletonInstance = new ScalesData(xmlDoc, indicator);
            }

            return m_singletonInstance;
        }

        /// <summary>
        /// Cleanup ScalesData object
        /// </summary>
        public void Dispose()
        {
            // Clearing the singleton lets the next Create build a fresh object. This throws if
            // CreateMyChildren has not run, since the calibration child would still be null.
            m_singletonInstance = null;
            m_myCalibrationData.Dispose();
            m_myCalibrationData = null;

        }

        /// <summary>
        /// Governs the object's name displayed in WSCal's tree node
        /// </summary>
        /// <returns>Object name</returns>
        protected internal override string ObjectName()
        {
            return "Scale Data";
        }

        /// <summary>
        /// Each top-level configuration dataset should create their own child
        /// objects. Offload the instantation of the child object to this 
        /// method.
        /// </summary>
        /// <param name="xmlDoc"></param>
        protected override void CreateMyChildren(XmlDocument xmlDoc)
        {
            m_myCalibrationData = CalibrationData.Create(xmlDoc, Indicator);
        }

        /// <summary>
        /// Every child object implements LoadFactoryDefaults()
        /// to pull default values for that class from the configuration
        /// xml document. When each object is finished executing this method
        /// they should call ReloadDefaults().
        /// </summary>
        /// <param name="xmlDoc"></param>
        protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
        {
            try
            {
                // GRADS is parsed as an invariant-culture integer. The other fields keep their
                // machine readable text as given.
                m_Grads[DEFINDEX] = Convert.ToInt32(GetDefaultValue(GRADS), CultureInfo.InvariantCulture);
                m_MotionBand[DEFINDEX] = GetDefaultValue(MOTBAND);
                m_Overload[DEFINDEX] = GetDefaultValue(OVRLOAD);
                m_ZTrackBand[DEFINDEX] = GetDefaultValue(ZTRKBND);
                m_ZRange[DEFINDEX] = GetDefaultValue(ZRANGE);
                m_DigitalFilter1[DEFINDEX] = GetDefaultValue(DIGFLTR1);
                m_PriDecimalPoint[DEFINDEX] = GetDefaultValue(PRI_DECPNT);
                m_PriDisplayDiv[DEFINDEX] = GetDefaultValue(PRI_DSPDIV);
                m_PriUnits[DEFINDEX] = GetDefaultValue(PRI_UNITS);
                m_AltUnitsLB[DEFINDEX] = GetDefaultValue(ALT_LB);
                m_AltUnitsKG[DEFINDEX] = GetDefaultValue(ALT_KG);
                m_AltUnitsGM[DEFINDEX] = GetDefaultValue(ALT_GM);
                m_AltUnitsOZ[DEFINDEX] = GetDefaultValue(ALT_OZ);
                m_AltUnitsLBOZ[DEFINDEX] = GetDefaultValue(ALT_LBOZ);

                ((IReloadDefaults)this).ReloadDefaults();
                MarkAsNotDirty();
            }
            catch (Exception x)
            {
                Trace.WriteLine(x.ToString());
            }
        }

        private void LoadLists()
        {
            try
            {
                // The first argument is the human readable text and the second is the machine
                // readable text. The alternate unit list is built from the ALT.LB entries only.
                m_ZTrackBands = new TextList(GetHRValue(ZTRKBND), GetMRValue(ZTRKBND));
            m_ZRanges = new TextList(GetHRValue(ZRANGE), GetMRValue(ZRANGE));
                m_MotionBands = new TextList(GetHRValue(MOTBAND), GetMRValue(MOTBAND));
                m_OverloadValues = new TextList(GetHRValue(OVRLOAD), GetMRValue(OVRLOAD));
                m_DigitalFilters = new TextList(GetHRValue(DIGFLTR1), GetMRValue(DIGFLTR1));
                m_DecimalPoints = new TextList(GetHRValue(PRI_DECPNT), GetMRValue(PRI_DECPNT));
                m_DisplayDivisions = new TextList(GetHRValue(PRI_DSPDIV), GetMRValue(PRI_DSPDIV));
                m_Units = new TextList(GetHRValue(PRI_UNITS), GetMRValue(PRI_UNITS));
                // ALT.KG, ALT.GM, ALT.OZ and ALT.LBOZ share this list, built from the ALT.LB
                // entries.
                m_AltUnits = new TextList(GetHRValue(ALT_LB), GetMRValue(ALT_LB));
            }
            catch (Exception x)
            {
                Trace.WriteLine(x.ToString());
            }
        }

        /// <summary>
        /// Governs how this object formats its data to be transmitted
        /// down to the physical indicator
        /// </summary>
        /// <returns>formatted string</returns>
        protected internal override string GetConfigData()
        {
            StringBuilder sb = new StringBuilder(MaxDataLength);

            // Each line is "NAME=value" ending in CRLF, using the same field names as the config
            // data. The order here sets the transfer order.
            sb.Append("GRADS=" + m_Grads[USRINDEX].ToString() + "\r\n");
            sb.Append("MOTBAND=" + m_MotionBand[USRINDEX] + "\r\n");
            sb.Append("OVRLOAD=" + m_Overload[USRINDEX] + "\r\n");
            sb.Append("ZRANGE=" + m_ZRange[USRINDEX] + "\r\n");
            sb.Append("ZTRKBND=" + m_ZTrackBand[USRINDEX] + "\r\n");
            sb.Append("FILTER=" + m_DigitalFilter1[USRINDEX].ToString() + "\r\n");
            sb.Append("PRI.DECPNT=" + m_PriDecimalPoint[USRINDEX].ToString() + "\r\n");
            sb.Append("PRI.DSPDIV=" + m_PriDisplayDiv[USRINDEX] + "\r\n");
            sb.Append("PRI.UNITS=" + m_PriUnits[USRINDEX] + "\r\n");
            sb.Append("ALT.LB=" + m_AltUnitsLB[USRINDEX] + "\r\n");
            sb.Append("ALT.KG=" + m_AltUnitsKG[USRINDEX] + "\r\n");
            sb.Append("ALT.GM=" + m_AltUnitsGM[USRINDEX] + "\r\n");
            sb.Append("ALT.OZ=" + m_AltUnitsOZ[USRINDEX] + "\r\n");
            sb.Append("ALT.LBOZ=" + m_AltUnitsLBOZ[USRINDEX] + "\r\n");
            // The calibration child's settings follow the scale fields, so both datasets travel in
            // one block.
            sb.Append(m_myCalibrationData.GetConfigData());
            // Calibration data is added only when the text is not being sent, so saved
            // configuration files include it but transfers to the indicator leave it out.
            if (!IsSending)
                sb.Append(m_myCalibrationData.GetCalibrationData());

            return sb.ToString();
        }

        private bool VerifyParameters()
        {
            bool verified = true;
            StringBuilder sb = new StringBuilder();

            // An int's ToString is never empty, so this check on GRADS cannot add a message. The
            // string checks throw NullReferenceException if a default was never loaded.
            if (m_Grads[DEFINDEX].ToString().Length == 0)
                sb.Append("Empty Parameter - GRADS\n");
            if (m_MotionBand[DEFINDEX].ToString().Length == 0)
                sb.Append("Empty Parameter - MOTBAND\n");
            if (m_Overload[DEFINDEX].ToString().Length == 0)
                sb.Append("Empty Parameter - OVRLOAD\n");
            if (m_ZTrackBand[DEFINDEX].ToString().Length == 0)
                sb.Append("Empty Parameter - ZTRKBND\n");
            if (m_ZRange[DEFINDEX].ToString().Length == 0)
                sb.Append("Empty Parameter - ZRANGE\n");
            if (m_DigitalFilter1[DEFINDEX].ToString().Length == 0)
                sb.Append("Empty Parameter - FILTER\n");
            if (m_PriDecimalPoint[DEFINDEX].ToString().Length == 0)
                sb.Append("Empty Parameter - PRI.DECPNT\n");
            if (m_PriDisplayDiv[DEFINDEX].ToString().Length == 0)
                sb.Append("Empty Parameter - PRI.DSPDIV\n");
            if (m_PriUnits[DEFINDEX].ToString().Length == 0)
                sb.Append("Empty Parameter - PRI.UNITS\n");
            if (m_AltUnitsLB[DEFINDEX].ToString().Length == 0)
                sb.Append("Empty Parameter - ALT.LB\n");
            if (m_AltUnitsKG[DEFINDEX].ToString().Length == 0)
                sb.Append("Empty Parameter - ALT.KG\n");
            if (m_AltUnitsGM[DEFINDEX].ToString().Length == 0)
                sb.Append("Empty Parameter - ALT.GM\n");
            if (m_AltUnitsOZ[DEFINDEX].ToString().Length == 0)
                sb.Append("Empty Parameter - ALT.OZ\n");
            if (m_AltUnitsLBOZ[DEFINDEX].ToString().Length == 0)
                sb.Append("Empty Parameter - ALT.LBOZ\n");

            // A count of one or fewer counts as empty, so a list needs at least two entries to
            // pass.
            if (m_ZTrackBands.Count <= 1)
                sb.Append("Empty Textlist  - ZTRKBND\n");
            if (m_ZRanges.Count <= 1)
                sb.Append("Empty Textlist  - ZRANGE\n");
            if (m_MotionBands.Count <= 1)
                sb.Append("Empty Textlist  - MOTBAND\n");
            if (m_OverloadValues.Count <= 1)
                sb.Append("Empty Textlist  - OVRLOAD\n");
            if (m_DigitalFilters.Count <= 1)
                sb.Append("Empty Textlist  - FILTER\n");
            if (m_DecimalPoints.Count <= 1)
                sb.Append("Empty Textlist  - PRI.DECPNT\n");
            if (m_DisplayDivisions.Count <= 1)
                sb.Append("Empty Textlist  - PRI.DSPDIV\n");
            if (m_Units.Count <= 1)
                sb.Append("Empty Textlist  - PRI.UNITS\n");
            if (m_AltUnits.Count <= 1)
                sb.Append("Empty Textlist  - ALT.LB\n");

            // Problems are only traced and reported through the return value. No exception is
            // thrown.
            if (sb.Length > 0)
            {
                Trace.WriteLine(sb.ToString());
                verified = false;
            }

            return verified;

        }

        #region IReloadDefaults implementation

        /// <summary>
        /// All child objects should implement IReloadDefaults.ReloadDefaults()
        /// when the application configuration is reset to factory defaults
        /// </summary>
        void IReloadDefaults.ReloadDefaults()
        {
            // Each user value becomes its factory default, then the calibration child is reset
            // too. The result is marked dirty so it is seen as differing from the indicator.
            m_Grads[USRINDEX] = m_Grads[DEFINDEX];
            m_MotionBand[USRINDEX] = m_MotionBand[DEFINDEX];
            m_Overload[USRINDEX] = m_Overload[DEFINDEX];
            m_ZTrackBand[USRINDEX] = m_ZTrackBand[DEFINDEX];
            m_ZRange[USRINDEX] = m_ZRange[DEFINDEX];
            m_DigitalFilter1[USRINDEX] = m_DigitalFilter1[DEFINDEX];
            m_PriDecimalPoint[USRINDEX] = m_PriDecimalPoint[DEFINDEX];
            m_PriDisplayDiv[USRINDEX] = m_PriDisplayDiv[DEFINDEX];
            m_PriUnits[USRINDEX] = m_PriUnits[DEFINDEX];
            m_AltUnitsLB[USRINDEX] = m_AltUnitsLB[DEFINDEX];
            m_AltUnitsKG[USRINDEX] = m_AltUnitsKG[DEFINDEX];
            m_AltUnitsGM[USRINDEX] = m_AltUnitsGM[DEFINDEX];
            m_AltUnitsOZ[USRINDEX] = m_AltUnitsOZ[DEFINDEX];
            m_AltUnitsLBOZ[USRINDEX] = m_AltUnitsLBOZ[DEFINDEX];
            ((IReloadDefaults)m_myCalibrationData).ReloadDefaults();

            // Marking dirty shows that the values may no longer match the indicator.
            MarkAsDirty();
        }

        #endregion

        #region IChildPrint implementation

        /// <summary>
        /// All child objects should implement IChildPrint.GetPrintData()
        /// to facilitate report generation
        /// </summary>
        /// <param name="pc">PrintController</param>
        /// <returns>formatted report data</returns>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            // The report is a section header and one element, followed by the calibration child's
            // own report.
            StringBuilder sb = new StringBuilder(MaxPrintLength);
            sb.Append(pc.SectionToken + "Scale Configuration\r\n");


            sb.Append(pc.ElementToken + "Scale\r\n");
            // These lines use the human readable property values, not the raw machine readable
            // text.
            sb.Append("Graduations: " + Grads.ToString() + "\r\n");
            sb.Append("Motion Band: " + MotionBand + "\r\n");
            sb.Append("Overload: " + OverloadRange + "\r\n");
            sb.Append("Zero Track Band: " + ZeroTrackBand + "\r\n");
            sb.Append("Zero Range: " + ZeroRange + "\r\n");
            sb.Append("\r\n");
            sb.Append("Primary Decimal Point: " + PrimaryDecimalPoint + "\r\n");
            sb.Append("Primary Display Division: " + PrimaryDisplayDivision + "\r\n");
            sb.Append("Primary Units: " + PrimaryUnits + "\r\n");
            sb.Append("Alternate Units LB: " + AltUnitsLB.ToString() + "\r\n");
            sb.Append("Alternate Units KG: " + AltUnitsKG.ToString() + "\r\n");
            sb.Append("Alternate Units GM: " + AltUnitsGM.ToString() + "\r\n");
            sb.Append("Alternate Units OZ: " + AltUnitsOZ.ToString() + "\r\n");
            sb.Append("Alternate Units LB/OZ: " + AltUnitsLBOZ.ToString() + "\r\n");

            sb.Append("\r\n");
            sb.Append("Digital Filter: " + DigitalFilter + "\r\n");
            sb.Append(((IChildPrint)m_myCalibrationData).GetPrintData(pc));

            return sb.ToString();
        }

        #endregion

        #region IIndicatorChildBase Methods

        public override bool Load(ListDictionary dicConfig)
        {
            bool retVal = false;
            // A null dictionary leaves every value as it was and returns false.
            if (dicConfig != null)
            {
                // GRADS has no list because it is stored as a plain integer.
                LoadParmValueArray(dicConfig, null, GRADS, m_Grads);
                LoadParmValueArray(dicConfig, m_MotionBands, MOTBAND, m_MotionBand);
                LoadParmValueArray(dicConfig, m_OverloadValues, OVRLOAD, m_Overload);
                LoadParmValueArray(dicConfig, m_ZRanges, ZRANGE, m_ZRange);
                LoadParmValueArray(dicConfig, m_ZTrackBands, ZTRKBND, m_ZTrackBand);
                LoadParmValueArray(dicConfig, m_DigitalFilters, DIGFLTR1, m_DigitalFilter1);
                LoadParmValueArray(dicConfig, m_DecimalPoints, PRI_DECPNT, m_PriDecimalPoint);
                LoadParmValueArray(dicConfig, m_DisplayDivisions, PRI_DSPDIV, m_PriDisplayDiv);
                LoadParmValueArray(dicConfig, m_Units, PRI_UNITS, m_PriUnits);
                LoadParmValueArray(dicConfig, m_AltUnits, ALT_LB, m_AltUnitsLB);
                LoadParmValueArray(dicConfig, m_AltUnits, ALT_KG, m_AltUnitsKG);
                LoadParmValueArray(dicConfig, m_AltUnits, ALT_GM, m_AltUnitsGM);
                LoadParmValueArray(dicConfig, m_AltUnits, ALT_OZ, m_AltUnitsOZ);
                LoadParmValueArray(dicConfig, m_AltUnits, ALT_LBOZ, m_AltUnitsLBOZ);
                // Calibration is loaded from the same dictionary before the dirty flag is cleared,
                // so a freshly loaded file reads as clean.
                m_myCalibrationData.Load(dicConfig);
                MarkAsNotDirty();
                retVal = true;
            }

            return retVal;
        }

        public override bool GetFromIndicator(IIndicatorComm IndicatorComm)
        {
            // This always returns true. Read failures are not reflected in the result.
            bool retVal = true;

            LoadParmValueArray(IndicatorComm, GRADS, m_Grads);
            LoadParmValueArray(IndicatorComm, MOTBAND, m_MotionBand);
            LoadParmValueArray(IndicatorComm, OVRLOAD, m_Overload);
            LoadParmValueArray(IndicatorComm, ZRANGE, m_ZRange);
            LoadParmValueArray(IndicatorComm, ZTRKBND, m_ZTrackBand);
            LoadParmValueArray(IndicatorComm, DIGFLTR1, m_DigitalFilter1);
            LoadParmValueArray(IndicatorComm, PRI_DECPNT, m_PriDecimalPoint);
            LoadParmValueArray(IndicatorComm, PRI_DSPDIV, m_PriDisplayDiv);
            LoadParmValueArray(IndicatorComm, PRI_UNITS, m_PriUnits);
            LoadParmValueArray(IndicatorComm, ALT_LB, m_AltUnitsLB);
            LoadParmValueArray(IndicatorComm, ALT_KG, m_AltUnitsKG);
            LoadParmValueArray(IndicatorComm, ALT_GM, m_AltUnitsGM);
            LoadParmValueArray(IndicatorComm, ALT_OZ, m_AltUnitsOZ);
            LoadParmValueArray(IndicatorComm, ALT_LBOZ, m_AltUnitsLBOZ);
            m_myCalibrationData.GetFromIndicator(IndicatorComm);
            // Values read from the indicator are marked dirty, as the remarks on IsDirty describe.
            MarkAsDirty();
            return retVal;
        }
        #endregion

        #region Public Interface

        /// <summary>
        /// Configuration data for the analog-to-digital conversion and digitizing.
        /// </summary>
        public CalibrationData Calibration
        {
            get { return m_myCalibrationData; }
        }

        /// <summary>
        /// Indicates that data is out of sync with the indicator
        /// </summary>
        /// <remarks>
        /// The Dirty Flag is set in all Data Configuration classes when GetFromIndicator is called.
        /// Setting any of the properties in these classes will also set the dirty flag.
        /// MarkAsNotDirty() will clear the flag
        /// The following property is ORed (||) as part of the result</remarks>
        public override bool IsDirty
        {
            get
            {
                // A pending change in the calibration child also makes this dataset dirty.
                return base.IsDirty || m_myCalibrationData.IsDirty;
            }
        }

        /// <summary>
        /// Gets or sets the graduations to use in the scale
        /// </summary>
        public int Grads
        {
            get { return m_Grads[USRINDEX]; }
            set
            {
                // Accepted range is 1 through 10000 inclusive. For example, 0 and 10001 both
                // throw.
                if (value <= 0 || value > 10000)
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
                m_Grads[USRINDEX] = value;
                MarkAsDirty();
            }
        }

        /// <summary>
        /// Gets or sets the motion band to use in the scale.
        /// </summary>
        public string MotionBand
        {
            get { return m_MotionBands.GetHumanReadable(m_MotionBand[USRINDEX]); }
            set
            {
                // An empty machine readable value means the text is not in the list. It is
                // rejected instead of being stored.
                string mVal = m_MotionBands.GetMachineReadable(value);
                if (mVal.Length > 0)
                {
                    m_MotionBand[USRINDEX] = mVal;
                    MarkAsDirty();
                }
                else
                    throw new ArgumentOutOfRangeException("Value out of range");

            }
        }

        /// <summary>
        /// Gets a list of possible motion bands to use in the scale.
        /// </summary>
        public TextList MotionBands
        {
            get { return m_MotionBands; }
        }

        /// <summary>
        /// Gets or sets the overload range to use in the scale.
        /// </summary>
        public string OverloadRange
        {
            get { return m_OverloadValues.GetHumanReadable(m_Overload[USRINDEX]); }
            set
            {
                string mVal = m_OverloadValues.GetMachineReadable(value);
                if (mVal.Length > 0)
                {
                    m_Overload[USRINDEX] = mVal;
                    MarkAsDirty();
                }
                else
                    throw new ArgumentOutOfRangeException("Value out of range");
            }
        }

        /// <summary>
        /// Gets a list of possible overload ranges to use in the scale.
        /// </summary>
        public TextList OverloadRanges
        {
            get { return m_OverloadValues; }
        }

        /// <summary>
        /// Gets or sets the zero track band to use in the scale.
        /// </summary>
        public string ZeroTrackBand
        {
            get { return m_ZTrackBands.GetHumanReadable(m_ZTrackBand[USRINDEX]); }
            set
            {
                string mVal = m_ZTrackBands.GetMachineReadable(value);
                if (mVal.Length > 0)
                {
                    m_ZTrackBand[USRINDEX] = mVal;
                    MarkAsDirty();
                }
                else
                    throw new ArgumentOutOfRangeException("Value out of range");
            }
        }

        /// <summary>
        /// Gets a list of possible zero track band to use in the scale.
        /// </summary>
        public TextList ZeroTrackBands
        {
            get { return m_ZTrackBands; }
        }

        /// <summary>
        /// Gets or sets the zero range to use in the scale.
        /// </summary>
        public string ZeroRange
        {
            get { return m_ZRanges.GetHumanReadable(m_ZRange[USRINDEX]); }
            set
            {
                string mVal = m_ZRanges.GetMachineReadable(value);
                if (mVal.Length > 0)
                {
                    m_ZRange[USRINDEX] = mVal;
                    MarkAsDirty();
                }
                else
                    throw new ArgumentOutOfRangeException("Value out of range");
            }
        }

        /// <summary>
        /// Gets a list of possible zero ranges to use in the scale.
        /// </summary>
        public TextList ZeroRanges
        {
            get { return m_ZRanges; }
        }

        /// <summary>
        /// Gets or sets the digital filter to use in the scale.
        /// </summary>
        public string DigitalFilter
        {
            get { return m_DigitalFilters.GetHumanReadable(m_DigitalFilter1[USRINDEX]); }
            set
            {
                string mVal = m_DigitalFilters.GetMachineReadable(value);
                if (mVal.Length > 0)
                {
                    m_DigitalFilter1[USRINDEX] = mVal;
                    MarkAsDirty();
                }
                else
                    throw new ArgumentOutOfRangeException("Value out of range");
            }
        }

        /// <summary>
        /// Gets a list of possible digital filters to use in the scale
        /// </summary>
        public TextList DigitalFilters
        {
            get { return m_DigitalFilters; }
        }

        /// <summary>
        /// Gets or sets the primary decimal point to use in the scale.
        /// </summary>
        public string PrimaryDecimalPoint
        {
            get { return m_DecimalPoints.GetHumanReadable(m_PriDecimalPoint[USRINDEX]); }
            set
            {
                string mVal = m_DecimalPoints.GetMachineReadable(value);
                if (mVal.Length > 0)
                {
                    // These two grouped layouts are allowed only while the primary units are
                    // already "LB/OZ". To move away from LB/OZ, change the decimal point to
                    // another layout before changing the units, or the units setter will throw.
                    if (mVal == "88 88.8" || mVal == "888 88")
                    {
                        if (m_PriUnits[USRINDEX] != "LB/OZ")
                            throw new ArgumentOutOfRangeException("Value out of range");
                    }
                    m_PriDecimalPoint[USRINDEX] = mVal;
                    MarkAsDirty();
                }
                else
                    throw new ArgumentOutOfRangeException("Value out of range");
            }
        }

        /// <summary>
        /// Gets a list of possible decimal points to use in the scale.
        /// </summary>
        public TextList DecimalPoints
        {
            get { return m_DecimalPoints; }
        }

        /// <summary>
        /// Gets or sets the primary display division to use in the scale.
        /// </summary>
        public string PrimaryDisplayDivision
        {
            get { return m_DisplayDivisions.GetHumanReadable(m_PriDisplayDiv[USRINDEX]); }
            set
            {
                string mVal = m_DisplayDivisions.GetMachineReadable(value);
                if (mVal.Length > 0)
                {
                    m_PriDisplayDiv[USRINDEX] = mVal;
                    MarkAsDirty();
                }
                else
                    throw new ArgumentOutOfRangeException("Value out of range");
            }
        }

        /// <summary>
        /// Gets a list of possible display divisions to use in the scale
        /// </summary>
        public TextList DisplayDivisions
        {
            get { return m_DisplayDivisions; }
        }

        /// <summary>
        /// Gets or sets the primary unit of measure to use in the scale
        /// </summary>
        public string PrimaryUnits
        {
            get { return m_Units.GetHumanReadable(m_PriUnits[USRINDEX]); }
            set
            {
                string mVal = m_Units.GetMachineReadable(value);
                if (mVal.Length > 0)
                {

                    // The decimal point and units setters check each other so that the order of
                    // assignment matters. The two grouped layouts are accepted only while the
                    // units are "LB/OZ", so set units to "LB/OZ" first, then one of these layouts.
                    if (m_PriDecimalPoint[USRINDEX] == "88 88.8" || m_PriDecimalPoint[USRINDEX] == "888 88")
                    {
                        if (mVal != "LB/OZ")
                            throw new ArgumentOutOfRangeException("Value out of range");
                    }


                    m_PriUnits[USRINDEX] = mVal;
                    MarkAsDirty();
                }
                else
                    throw new ArgumentOutOfRangeException("Value out of range");
            }
        }

        /// <summary>
        /// Gets a list of possible units of measure to use in the scale.
        /// </summary>
        public TextList Units
        {
            get { return m_Units; }
        }

        /// <summary>
        /// Gets the maximum weight value of the scale.
        /// </summary>
        public new int MaxWeightValue
        {
            // This re-exposes the base value as public without changing it.
            get { return base.MaxWeightValue; }
        }

        /// <summary>
        /// Gets or sets the alternate unit of measure to use in the scale
        /// </summary>        
        public string AltUnitsLB
        {
            get { return m_AltUnits.GetHumanReadable(m_AltUnitsLB[USRINDEX]); }
            set
            {
                string mVal = m_AltUnits.GetMachineReadable(value);
                if (mVal.Length > 0)
                {
                    m_AltUnitsLB[USRINDEX] = mVal;
                    MarkAsDirty();
                }
                else
                    throw new ArgumentOutOfRangeException("Value out of range");
            }
        }

        /// <summary>
        /// Gets or sets the second alternate unit of measure to use in the scale.
        /// </summary>
        public string AltUnitsKG
        {
            get { return m_AltUnits.GetHumanReadable(m_AltUnitsKG[USRINDEX]); }
            set
            {
                string mVal = m_AltUnits.GetMachineReadable(value);
                if (mVal.Length > 0)
                {
                    m_AltUnitsKG[USRINDEX] = mVal;
                    MarkAsDirty();
                }
                else
                    throw new ArgumentOutOfRangeException("Value out of range");
            }
        }

        /// <summary>
        /// Gets or sets one of the alternate units of measure to use in the scale
        /// </summary>
        public string AltUnitsGM
        {
            get { return m_AltUnits.GetHumanReadable(m_AltUnitsGM[USRINDEX]); }
            set
            {
                string mVal = m_AltUnits.GetMachineReadable(value);
                if (mVal.Length > 0)
                {
                    m_AltUnitsGM[USRINDEX] = mVal;
                    MarkAsDirty();
                }
                else
                    throw new ArgumentOutOfRangeException("Value out of range");
            }
        }

        /// <summary>
        /// Gets or sets one of the alternate units of measure to use in the scale
        /// </summary>
        public string AltUnitsOZ
        {
            get { return m_AltUnits.GetHumanReadable(m_AltUnitsOZ[USRINDEX]); }
            set
            {
                string mVal = m_AltUnits.GetMachineReadable(value);
                if (mVal.Length > 0)
                {
                    m_AltUnitsOZ[USRINDEX] = mVal;
                    MarkAsDirty();
                }
                else
                    throw new ArgumentOutOfRangeException("Value out of range");
            }
        }

        /// <summary>
        /// Gets or sets one of the alternate units of measure to use in the scale
        /// </summary>
        public string AltUnitsLBOZ
        {
            get { return m_AltUnits.GetHumanReadable(m_AltUnitsLBOZ[USRINDEX]); }
            set
            {
                string mVal = m_AltUnits.GetMachineReadable(value);
                // Unlike the other setters, this one calls MarkAsDirty after the if/else rather
                // than inside the success branch. A rejected value still throws before reaching
                // it, so the object is marked dirty only on success.
                if (mVal.Length > 0)
                    m_AltUnitsLBOZ[USRINDEX] = mVal;
                else
                    throw new ArgumentOutOfRangeException("Value out of range");
                MarkAsDirty();
            }
        }

        /// <summary>
        /// Gets a list of possible alternate units of measure to use in the scale. 
        /// </summary>
        public TextList AltUnits
        {
            get { return m_AltUnits; }
        }

        #endregion

    }
}
