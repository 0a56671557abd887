/*
 * Holds the analog output settings of one indicator as a single shared instance, each setting kept
 * in a two-slot array with a factory default slot (DEFINDEX) and a user slot (USRINDEX). The base
 * class is given the XPath of the AnalogOut dataset, and construction builds the shared text lists
 * that map machine codes to human-readable text. Values enter the user slot in four ways: from
 * factory defaults, from a parsed configuration dictionary, from the indicator over
 * IIndicatorComm, or through the validated properties. GetConfigData and GetPrintData read the
 * user slot back out as KEY=value text and as a printable section. Each change path marks the
 * object dirty or not dirty as its method shows.
 */
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev710
{
    public sealed class AnalogData : IndicatorChildBase, IReloadDefaults, IChildPrint, IDisposable
    {
        #region declarations
        /// <summary>
        /// Static, so every instance shares these lists; each construction rebuilds them from the
        /// XML lists for the SOURCE1, ERRACT and OFFSET parameters.
        /// </summary>
        private static TextList m_Sources;
        private static TextList m_ErrActions;
        private static TextList m_Offsets;

        /// <summary>
        /// Cached by Create and cleared by Dispose.
        /// </summary>
        private static AnalogData m_singletonInstance;

        private const string XPATH = "//Revolution/Indicator/Dataset[@type='AnalogOut']";
        /// <summary>
        /// Inclusive upper bound for Minimum, Maximum, TweakZero and TweakSpan; their lower bound
        /// is 0.
        /// </summary>
        private const int MAX_CAL_VALUE = 9999999;

        #region updatable
        private const string SOURCE1 = "SOURCE1";
        /// <summary>
        /// Stores the machine-readable code, not the display text. Each two-element array below
        /// pairs a factory default with a user value, indexed by DEFINDEX and USRINDEX.
        /// </summary>
        private string[] m_Source = new string[2];

        private const string ERRACT = "ERRACT";
        private string[] m_ErrAction = new string[2];

        private const string OFFSET = "OFFSET";
        private string[] m_Offset = new string[2];

        private const string MIN = "MIN";
        private int[] m_Min = new int[2];

        private const string MAX = "MAX";
        private int[] m_Max = new int[2];

        private const string ZERO1 = "ZERO1";
        private int[] m_TWZero = new int[2];

        private const string SPAN1 = "SPAN1";
        private int[] m_TWSpan = new int[2];

        #endregion updatable
        #endregion declarations

        #region constructors

        private AnalogData(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, XPATH, indicator)
        {
            // Runs after the base constructor, so the lists are built from the XML the base was
            // given.
            LoadLists();
        }

        #endregion constructors

        #region methods
        /// <summary>
        /// Only the first call's xmlDoc and indicator are used. Later calls return the cached
        /// object and ignore their arguments until Dispose clears the cache.
        /// </summary>
        public static AnalogData Create(XmlDocument xmlDoc, Indicator indicator)
        {
            if (m_singletonInstance == null)
                m_singletonInstance = new AnalogData(xmlDoc, indicator);

            return m_singletonInstance;
        }
        #endregion methods

        #region overrides
        /// <summary>
        /// Hides the base Dispose rather than overriding it, so only a call through an AnalogData
        /// reference clears the singleton. Nothing else is released here.
        /// </summary>
        public new void Dispose()
        {
            m_singletonInstance = null;
        }
        #region internals
        protected internal override string ObjectName()
        {
            return "Analog Output Data";
        }
        protected override void CreateMyChildren(XmlDocument xmlDoc)
        {
            //no children
        }
        /// <summary>
        /// Integer defaults are parsed with the invariant culture, so digit grouping or decimal
        /// settings of the current locale do not change the result. An exception is written to
        /// Trace and not rethrown, and any field after the failing one keeps its previous value.
        /// </summary>
        protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
        {
            try
            {
                m_Source[DEFINDEX] = GetDefaultValue(SOURCE1);
                m_ErrAction[DEFINDEX] = GetDefaultValue(ERRACT);
                m_Offset[DEFINDEX] = GetDefaultValue(OFFSET);

                m_Min[DEFINDEX] = Convert.ToInt32(GetDefaultValue(MIN), System.Globalization.CultureInfo.InvariantCulture);
                m_Max[DEFINDEX] = Convert.ToInt32(GetDefaultValue(MAX), System.Globalization.CultureInfo.InvariantCulture);
                m_TWZero[DEFINDEX] = Convert.ToInt32(GetDefaultValue(ZERO1), System.Globalization.CultureInfo.InvariantCulture);
                m_TWSpan[DEFINDEX] = Convert.ToInt32(GetDefaultValue(SPAN1), System.Globalization.CultureInfo.InvariantCulture);

                //copy defaults to user values
                ((IReloadDefaults)this).ReloadDefaults();
                this.MarkAsNotDirty();
            }
            catch (Exception ex) { Trace.WriteLine(ex.ToString()); }
        }
        private void LoadLists()
        {
            try
            {
                m_Sources = new TextList(GetHRValue(SOURCE1), GetMRValue(SOURCE1));
                m_ErrActions = new TextList(GetHRValue(ERRACT), GetMRValue(ERRACT));
                m_Offsets = new TextList(GetHRValue(OFFSET), GetMRValue(OFFSET));
            }
            catch (Exception ex) { Trace.WriteLine(ex.ToString()); }
        }
        /// <summary>
        /// Writes each user value as KEY=value followed by CRLF, in a fixed order. For example, a
        /// Minimum of 4000 yields the line "MIN=4000". MaxDataLength only sets the initial
        /// capacity; the builder grows if more text is appended.
        /// </summary>
        protected internal override string GetConfigData()
        {
            StringBuilder sbConfigData = new StringBuilder(MaxDataLength);

            sbConfigData.Append(SOURCE1 + "=" + m_Source[USRINDEX].ToString() + "\r\n");
            sbConfigData.Append(ERRACT + "=" + m_ErrAction[USRINDEX].ToString() + "\r\n");
            sbConfigData.Append(OFFSET + "=" + m_Offset[USRINDEX].ToString() + "\r\n");
            sbConfigData.Append(MIN + "=" + m_Min[USRINDEX].ToString() + "\r\n");
            sbConfigData.Append(MAX + "=" + m_Max[USRINDEX].ToString() + "\r\n");
            sbConfigData.Append(ZERO1 + "=" + m_TWZero[USRINDEX].ToString() + "\r\n");
            sbConfigData.Append(SPAN1 + "=" + m_TWSpan[USRINDEX].ToString() + "\r\n");

            return sbConfigData.ToString();
        }
        /// <summary>
        /// Implemented explicitly, so callers must go through IReloadDefaults. It copies every
        /// default slot into the user slot and marks the object dirty, because the user values have
        /// changed.
        /// </summary>
        void IReloadDefaults.ReloadDefaults()
        {
            m_Source[USRINDEX] = m_Source[DEFINDEX];
            m_ErrAction[USRINDEX] = m_ErrAction[DEFINDEX];
            m_Offset[USRINDEX] = m_Offset[DEFINDEX];

            m_Min[USRINDEX] = m_Min[DEFINDEX];
            m_Max[USRINDEX] = m_Max[DEFINDEX];
            m_TWZero[USRINDEX] = m_TWZero[DEFINDEX];
            m_TWSpan[USRINDEX] = m_TWSpan[DEFINDEX];

            this.MarkAsDirty();
        }
        #endregion
        #endregion overrides

        #region IChildPrint Members
        /// <summary>
        /// The section and element lines are prefixed with the controller's tokens. The list-backed
        /// values are printed through the properties, so they appear as human-readable text rather
        /// than machine codes.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            StringBuilder sbBuff = new StringBuilder(MaxPrintLength);

            sbBuff.Append(pc.SectionToken + "Analog Output\r\n");
            sbBuff.Append(pc.ElementToken + "Analog Output\r\n");
            sbBuff.Append("Source: " + this.Source.ToString() + "\r\n");
            sbBuff.Append("Error Action: " + this.ErrAction.ToString() + "\r\n");
            sbBuff.Append("Offset: " + this.Offset.ToString() + "\r\n");
            sbBuff.Append("Mininum: " + this.Minimum.ToString() + "\r\n");
            sbBuff.Append("Maxinum: " + this.Maximum.ToString() + "\r\n");
            sbBuff.Append("Tweak Zero: " + this.TweakZero.ToString() + "\r\n");
            sbBuff.Append("Tweak Span: " + this.TweakSpan.ToString() + "\r\n");

            return sbBuff.ToString();
        }
        #endregion

        #region interface overrides
        /// <summary>
        /// Returns false and changes nothing when dicConfig is null. List-backed parameters are
        /// passed their TextList and numeric ones pass null. The object is marked not dirty because
        /// the values now match the loaded configuration.
        /// </summary>
        public override bool Load(ListDictionary dicConfig)
        {
            bool success = false;

            if (dicConfig != null)
            {
                LoadParmValueArray(dicConfig, m_Sources, SOURCE1, m_Source);
                LoadParmValueArray(dicConfig, m_ErrActions, ERRACT, m_ErrAction);
                LoadParmValueArray(dicConfig, m_Offsets, OFFSET, m_Offset);

                LoadParmValueArray(dicConfig, null, MIN, m_Min);
                LoadParmValueArray(dicConfig, null, MAX, m_Max);
                LoadParmValueArray(dicConfig, null, ZERO1, m_TWZero);
                LoadParmValueArray(dicConfig, null, SPAN1, m_TWSpan);

                this.MarkAsNotDirty();
                success = true;
            }

            return success;
        }
        /// <summary>
        /// Reads the same seven parameters from the indicator. It returns true whatever the
        /// individual reads produce, and marks the object dirty.
        /// </summary>
        public override bool GetFromIndicator(IIndicatorComm IndicatorComm)
        {
            bool success = true;
            LoadParmValueArray(IndicatorComm, SOURCE1, m_Source);
            LoadParmValueArray(IndicatorComm, ERRACT, m_ErrAction);
            LoadParmValueArray(IndicatorComm, OFFSET, m_Offset);

            LoadParmValueArray(IndicatorComm, MIN, m_Min);
            LoadParmValueArray(IndicatorComm, MAX, m_Max);
            LoadParmValueArray(IndicatorComm, ZERO1, m_TWZero);
            LoadParmValueArray(IndicatorComm, SPAN1, m_TWSpan);

            this.MarkAsDirty();
            return success;
        }
        #endregion

        #region properties

        /// <summary>
        /// The getter translates the stored code to display text. The setter translates display
        /// text back to a code; an empty result, meaning the text is not in the list, throws and
        /// leaves the old value in place.
        /// </summary>
        public string Source
        {
            get { return m_Sources.GetHumanReadable(m_Source[USRINDEX]); }
            set
            {
                string item = m_Sources.GetMachineReadable(value);
                if (item.Length > 0)
                {
                    m_Source[USRINDEX] = item;
                    this.MarkAsDirty();
                }
                else
                    throw new ArgumentOutOfRangeException("Value out of range");
            }
        }
        public TextList Sources
        {
            get { return m_Sources; }
        }
        /// <summary>
        /// Same translate-and-validate pattern as Source, using the ERRACT list.
        /// </summary>
        public string ErrAction
        {
            get { return m_ErrActions.GetHumanReadable(m_ErrAction[USRINDEX]); }
            set
            {
                string item = m_ErrActions.GetMachineReadable(value);
                if (item.Length > 0)
                {
                    m_ErrAction[USRINDEX] = item;
                    this.MarkAsDirty();
                }
                else
                    throw new ArgumentOutOfRangeException("Value out of range");
            }
        }
        public TextList ErrActions
        {
            get { return m_ErrActions; }
        }
        /// <summary>
        /// Same translate-and-validate pattern as Source, using the OFFSET list.
        /// </summary>
        public string Offset
        {
            get { return m_Offsets.GetHumanReadable(m_Offset[USRINDEX]); }
            set
            {
                string item = m_Offsets.GetMachineReadable(value);
                if (item.Length > 0)
                {
                    m_Offset[USRINDEX] = item;
                    this.MarkAsDirty();
                }
                else
                    throw new ArgumentOutOfRangeException("Value out of range");
            }
        }
        public TextList Offsets
        {
            get { return m_Offsets; }
        }
        /// <summary>
        /// Accepts 0 through MAX_CAL_VALUE. For example, 9999999 is stored, while -1 or 10000000
        /// throws and leaves the old value unchanged.
        /// </summary>
        public int Minimum
        {
            get { return m_Min[USRINDEX]; }
            set
            {
                if (value < 0 || value > MAX_CAL_VALUE)
                    throw new ArgumentOutOfRangeException("Value out of range");
                else
                {
                    m_Min[USRINDEX] = value;
                    this.MarkAsDirty();
                }
            }
        }
        /// <summary>
        /// Same range check as Minimum. No comparison against Minimum is made here.
        /// </summary>
        public int Maximum
        {
            get { return m_Max[USRINDEX]; }
            set
            {
                if (value < 0 || value > MAX_CAL_VALUE)
                    throw new ArgumentOutOfRangeException("Value out of range");
                else
                {
                    m_Max[USRINDEX] = value;
                    this.MarkAsDirty();
                }
            }
        }
        /// <summary>
        /// Same 0 to MAX_CAL_VALUE range, stored in the user slot of the ZERO1 parameter.
        /// </summary>
        public int TweakZero
        {
            get { return m_TWZero[USRINDEX]; }
            set
            {
                if (value < 0 || value > MAX_CAL_VALUE)
                    throw new ArgumentOutOfRangeException("Value out of range");
                else
                {
                    m_TWZero[USRINDEX] = value;
                    this.MarkAsDirty();
                }
            }
        }
        /// <summary>
        /// Same 0 to MAX_CAL_VALUE range, stored in the user slot of the SPAN1 parameter.
        /// </summary>
        public int TweakSpan
        {
            get { return m_TWSpan[USRINDEX]; }
            set
            {
                if (value < 0 || value > MAX_CAL_VALUE)
                    throw new ArgumentOutOfRangeException("Value out of range");
                else
                {
                    m_TWSpan[USRINDEX] = value;
                    this.MarkAsDirty();
                }
            }
        }

        #endregion
    }
}
