/*
 * Holds the analog output settings of an indicator, keeping each parameter in a two-slot array:
 * the DEFINDEX slot holds factory defaults and the USRINDEX slot holds the working value. Create
 * builds one shared instance, and its constructor builds static lookup lists that translate
 * between human-readable and machine-readable text. LoadFactoryDefaults fills the default slots
 * and copies them into the working slots. Load and GetFromIndicator refill the arrays from a
 * configuration dictionary or from indicator communication. GetConfigData writes the working
 * values out as KEY=value lines, GetPrintData formats them for printing, and the property setters
 * validate input and mark the object dirty.
 */
namespace EVTADOR.Revolution.rev420.v313
{
    using System;
    using System.Collections.Specialized;
    using System.Diagnostics;
    using System.Globalization;
    using System.Runtime;
    using System.Text;
    using System.Xml;
    using EVTADOR.Revolution.Interfaces;
    using EVTADOR.Revolution.Library;


    /// <summary>
    /// One instance is shared through Create, so every caller that asks for it edits the same
    /// analog output settings.
    /// </summary>
    public sealed class AnalogData : IndicatorChildBase,
                                     IReloadDefaults,
                                     IChildPrint,
                                     IDisposable
    {
        #region Private Member Variables

        /// <summary>
        /// These lists are static and are rebuilt by LoadLists each time an instance is
        /// constructed, which happens on the first Create and again after Dispose. The getters and
        /// setters of the list-backed properties depend on them, so they are null if LoadLists
        /// failed.
        /// </summary>
        private static TextList m_Sources;        //  Sources
        private static TextList m_ErrActions;     //  Error Action
        private static TextList m_Offsets;        //  Offset
        private static TextList m_minMaxNegList;  //  Min, Max and Negative values

        /// <summary>
        /// Set by the first Create and cleared by Dispose; while it is set, every Create returns
        /// this object.
        /// </summary>
        private static AnalogData m_singletonInstance = null;

        /// <summary>
        /// Passed to the base constructor to select the AnalogOut dataset element in the
        /// configuration XML.
        /// </summary>
        private const string XPATH = ("//Revolution/Indicator/Dataset[@type='AnalogOut']");

        /// <summary>
        /// Inclusive upper bound checked by the Minimum, Maximum, TweakZero and TweakSpan setters;
        /// their lower bound is 0.
        /// </summary>
        private const int MAX_CAL_VALUE = 9999999;

        //-------------------------------------
        //  XML Tag Names
        //-------------------------------------

        private const string SOURCE = ("SOURCE");
        /// <summary>
        /// Each tag name serves as the key for default lookup, for list construction, for
        /// configuration lines and for indicator parameters, so renaming one changes all four.
        /// </summary>
        private const string ERRACT = ("ERRACT");
        private const string OFFSET = ("OFFSET");
        private const string MIN    = ("MIN");
        private const string MAX    = ("MAX");
        private const string TWZERO = ("TWZERO");
        private const string TWSPAN = ("TWSPAN");
        private const string MINNEG = ("MINNEG");
        private const string MAXNEG = ("MAXNEG");

        //-------------------------------------
        //  Member Variables.
        //-------------------------------------

        private string [] m_Source    = new string[2];   //  Source       <SOURCE>
        /// <summary>
        /// Every array has two slots, indexed by DEFINDEX for the default value and USRINDEX for
        /// the working value. Each list-backed array stores the machine-readable form of its value.
        /// </summary>
        private string [] m_ErrAction = new string[2];   //  Error Action <ERRACT>
        private string [] m_Offset    = new string[2];   //  Offset       <OFFSET>
        private double [] m_Min       = new double[2];   //  Minimum Value
        private double [] m_Max       = new double[2];   //  Maximum Value
        private int    [] m_TWZero    = new int[2];      //  Tweak Zero Value 
        private int    [] m_TWSpan    = new int[2];      //  Tweak Span Value
        private string [] m_minNeg    = new string[2];   //  Minimum Negative
        private string [] m_maxNeg    = new string[2];   //  Maximum Negative

        #endregion

        //------------------------------------- public ------------------------------------

        #region Creation, Destruction and Initialization

        private AnalogData(XmlDocument xmlDoc, IIndicator indicator ) : base(xmlDoc, XPATH, indicator)
        {
            // Runs after the base constructor, so the lists are ready before any property is read
            // or written.
            LoadLists();

        }   //  AnalogData(xmlDoc)

        /// <summary>
        /// Arguments are used only when no instance exists; after that they are ignored and the
        /// existing object is returned.
        /// </summary>
        public static AnalogData Create(XmlDocument xmlDoc, IIndicator indicator)
        {
            if (m_singletonInstance == null)
            {
                m_singletonInstance = new AnalogData(xmlDoc, indicator);
            }
            return m_singletonInstance;
        }

        /// <summary>
        /// Only clears the singleton reference; the static lists stay as they are until the next
        /// Create constructs a new instance and rebuilds them.
        /// </summary>
        public void Dispose()
        {
            m_singletonInstance = null;
        }

        protected internal override string ObjectName()
        {
            return "Analog Output Data";
        }

        /// <summary>
        /// This dataset has no child objects to create.
        /// </summary>
        protected override void CreateMyChildren(System.Xml.XmlDocument xmlDoc)
        {
       
        }

        /// <summary>
        /// Numeric defaults are parsed with the invariant culture, so a default of "12.5" gives
        /// 12.5 on every locale. If any read or parse throws, the remaining steps are skipped,
        /// including the copy into the working slots, and the exception is only traced.
        /// </summary>
        protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
        {
            try
            {
                m_Source[DEFINDEX]    = GetDefaultValue(SOURCE);
                m_ErrAction[DEFINDEX] = GetDefaultValue(ERRACT);
                m_Offset[DEFINDEX]    = GetDefaultValue(OFFSET);
                m_Min[DEFINDEX] = Convert.ToDouble(GetDefaultValue(MIN), CultureInfo.InvariantCulture);
                m_Max[DEFINDEX] = Convert.ToDouble(GetDefaultValue(MAX), CultureInfo.InvariantCulture);
                m_TWZero[DEFINDEX] = Convert.ToInt32(GetDefaultValue(TWZERO), CultureInfo.InvariantCulture);
                m_TWSpan[DEFINDEX] = Convert.ToInt32(GetDefaultValue(TWSPAN), CultureInfo.InvariantCulture);

                // MINNEG and MAXNEG defaults stay as text because they are list-backed choices,
                // not numbers.
                m_minNeg[DEFINDEX] = GetDefaultValue(MINNEG);
                m_maxNeg[DEFINDEX] = GetDefaultValue(MAXNEG);

                ((IReloadDefaults)this).ReloadDefaults();

                // ReloadDefaults marks the object dirty; resetting it here keeps freshly loaded
                // defaults from counting as unsaved changes.
                MarkAsNotDirty();
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
            }
        }

        /// <summary>
        /// Builds each TextList from the human-readable and machine-readable values stored under
        /// its tag. Exceptions are traced and swallowed, which can leave later lists unassigned.
        /// </summary>
        private void LoadLists()
        {
            try
            {
                m_Sources     = new TextList(GetHRValue(SOURCE), GetMRValue(SOURCE));
                m_ErrActions  = new TextList(GetHRValue(ERRACT), GetMRValue(ERRACT));
                m_Offsets     = new TextList(GetHRValue(OFFSET), GetMRValue(OFFSET));
                // One list serves both MinNeg and MaxNeg, so both properties offer the same
                // choices.
                m_minMaxNegList = new TextList(GetHRValue(MINNEG), GetMRValue(MINNEG));
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
            }

        }  //  LoadLists()

        #endregion

        #region Configuration Data Methods

        /// <summary>
        /// Emits the working slot of every parameter in a fixed order, one CRLF-terminated
        /// KEY=value line each. The doubles use the invariant culture, so a Minimum of 2.5 is
        /// written as "MIN=2.5" and not "2,5". List-backed values are written in machine-readable
        /// form.
        /// </summary>
        protected internal override string GetConfigData()
        {
            StringBuilder sb = new StringBuilder(MaxDataLength);

            sb.Append(SOURCE + "=" + m_Source[USRINDEX] + "\r\n");
            sb.Append(ERRACT + "=" + m_ErrAction[USRINDEX] + "\r\n");
            sb.Append(OFFSET + "=" + m_Offset[USRINDEX] + "\r\n");
            sb.Append(MIN + "=" + m_Min[USRINDEX].ToString(System.Globalization.CultureInfo.InvariantCulture) + "\r\n");
            sb.Append(MAX + "=" + m_Max[USRINDEX].ToString(System.Globalization.CultureInfo.InvariantCulture) + "\r\n");
            sb.Append(TWZERO + "=" + m_TWZero[USRINDEX] + "\r\n");
            sb.Append(TWSPAN + "=" + m_TWSpan[USRINDEX] + "\r\n");
            sb.Append(MINNEG + "=" + m_minNeg[USRINDEX] + "\r\n");
            sb.Append(MAXNEG + "=" + m_maxNeg[USRINDEX] + "\r\n");

            return sb.ToString();
        }  //  GetConfigData()

        /// <summary>
        /// Overwrites every working value with its default and marks the object dirty, because the
        /// working values may now differ from what was saved.
        /// </summary>
        void IReloadDefaults.ReloadDefaults()
        {
            m_Source[USRINDEX]    = m_Source[DEFINDEX];
            m_ErrAction[USRINDEX] = m_ErrAction[DEFINDEX];
            m_Offset[USRINDEX]    = m_Offset[DEFINDEX];
            m_Min[USRINDEX]       = m_Min[DEFINDEX];
            m_Max[USRINDEX]       = m_Max[DEFINDEX];
            m_TWZero[USRINDEX]    = m_TWZero[DEFINDEX];
            m_TWSpan[USRINDEX]    = m_TWSpan[DEFINDEX];

            m_minNeg[USRINDEX]     = m_minNeg[DEFINDEX];
            m_maxNeg[USRINDEX]     = m_maxNeg[DEFINDEX];

            MarkAsDirty();

        }   //  ReloadDefaults()

        /// <summary>
        /// Reads values through the properties, so list-backed settings print in human-readable
        /// form. The output starts with the section token line, followed by the element token line.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            StringBuilder sb = new StringBuilder(MaxPrintLength);

            sb.Append(pc.SectionToken + "Analog Output\r\n");

            sb.Append(pc.ElementToken + "Analog Output\r\n");

            sb.Append("Source: " + this.Source + "\r\n");
            sb.Append("Error Action: " + this.ErrAction + "\r\n");
            sb.Append("Offset: " + this.Offset + "\r\n");

            sb.Append("Mininum: " + this.Minimum + "\r\n");
            sb.Append("Maxinum: " + this.Maximum + "\r\n");

            sb.Append("Tweak Zero: " + this.TweakZero + "\r\n");
            sb.Append("Tweak Span: " + this.TweakSpan + "\r\n");

            sb.Append("Minimum Negative: " + this.MinNeg + "\r\n");
            sb.Append("Maximum Negative: " + this.MaxNeg + "\r\n");

            return sb.ToString();
        }  //  GetPrintData()

        /// <summary>
        /// Returns false and changes nothing when the dictionary is null. Source, ErrAction and
        /// Offset are passed their lists, while the remaining parameters are passed null. The
        /// object ends up not dirty because it now matches the loaded configuration.
        /// </summary>
        public override bool Load(ListDictionary dicConfig)
        {
            bool retVal = false;
            if (dicConfig != null)
            {
                LoadParmValueArray(dicConfig, m_Sources, SOURCE, m_Source);
                LoadParmValueArray(dicConfig, m_ErrActions, ERRACT, m_ErrAction);
                LoadParmValueArray(dicConfig, m_Offsets, OFFSET, m_Offset);
                LoadParmValueArray(dicConfig, null, MIN, m_Min);
                LoadParmValueArray(dicConfig, null, MAX, m_Max);
                LoadParmValueArray(dicConfig, null, TWZERO, m_TWZero);
                LoadParmValueArray(dicConfig, null, TWSPAN, m_TWSpan);
                LoadParmValueArray(dicConfig, null, MINNEG, m_minNeg);
                LoadParmValueArray(dicConfig, null, MAXNEG, m_maxNeg);

                MarkAsNotDirty();

                retVal = true;
            }
            return retVal;
        }  //  Load()

        /// <summary>
        /// Always returns true. Unlike Load, it marks the object dirty, so values read from the
        /// indicator count as unsaved changes.
        /// </summary>
        public override bool GetFromIndicator(IIndicatorComm IndicatorComm)
        {
            bool retVal = true;

            LoadParmValueArray(IndicatorComm, SOURCE, m_Source);
            LoadParmValueArray(IndicatorComm, ERRACT, m_ErrAction);
            LoadParmValueArray(IndicatorComm, OFFSET, m_Offset);
            LoadParmValueArray(IndicatorComm, MIN, m_Min);
            LoadParmValueArray(IndicatorComm, MAX, m_Max);
            LoadParmValueArray(IndicatorComm, TWZERO, m_TWZero);
            LoadParmValueArray(IndicatorComm, TWSPAN, m_TWSpan);
            LoadParmValueArray(IndicatorComm, MINNEG, m_minNeg);
            LoadParmValueArray(IndicatorComm, MAXNEG, m_maxNeg);

            MarkAsDirty();

            return retVal;
        }  //  GetFromIndicator()
        #endregion

        #region Public Properties
        //-------------------------------------
        //  Minimum Negative
        //-------------------------------------

        public string MinNeg
        {
            get
            {
                // Translates the stored machine value into its display text through the shared
                // list.
                return m_minMaxNegList.GetHumanReadable(m_minNeg[USRINDEX]);
            }
            set
            {
                // An empty lookup result is treated as an invalid choice: the setter throws
                // ArgumentOutOfRangeException and the stored value stays unchanged.
                string tmpVal = m_minMaxNegList.GetMachineReadable(value);
                if (tmpVal.Length > 0)
                {
                    m_minNeg[USRINDEX] = tmpVal;
                    MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }  //  MinNeg

        //-------------------------------------
        //  Maximum Negative
        //-------------------------------------

        public string MaxNeg
        {
            get
            {
                // Uses the same shared list as MinNeg.
                return m_minMaxNegList.GetHumanReadable(m_maxNeg[USRINDEX]);
            }
            set
            {
                // Validated the same way as MinNeg, against the same list.
                string tmpVal = m_minMaxNegList.GetMachineReadable(value);
                if (tmpVal.Length > 0)
                {
                    m_maxNeg[USRINDEX] = tmpVal;
                    MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }  //  MaxNeg

        //-------------------------------------
        //  Returns Min/Max/Negative list
        //-------------------------------------

        public TextList MinMaxNegList
        {
            get
            {
                // Returns the static list object itself, which is shared by all instances and
                // replaced whenever a new instance is constructed.
                return m_minMaxNegList;
            }
        }  // MinMaxNegList

        //-------------------------------------
        //  Property: Source
        //-------------------------------------

        public string Source
        {
            get
            {
                return m_Sources.GetHumanReadable(m_Source[USRINDEX]);
            }
            set
            {
                // Text that is not in the Sources list maps to an empty string and is rejected
                // below.
                string tmpVal = m_Sources.GetMachineReadable(value);
                if (tmpVal.Length > 0)
                {
                    m_Source[USRINDEX] = tmpVal;
                    MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }  //  Source

        public TextList Sources
        {
            get
            {
                // Returns the shared static list used to validate Source.
                return m_Sources;
            }
        }  //  Sources

        //-------------------------------------
        //  Property: ErrAction
        //-------------------------------------

        public string ErrAction
        {
            get
            {
                return m_ErrActions.GetHumanReadable(m_ErrAction[USRINDEX]);
            }
            set
            {
                // Converts the display text to its machine value; an empty result throws and
                // leaves ErrAction unchanged.
                string tmpVal = m_ErrActions.GetMachineReadable(value);
                if (tmpVal.Length > 0)
                {
                    m_ErrAction[USRINDEX] = tmpVal;
                    MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }  //  ErrAction

        public TextList ErrActions
        {
            get
            {
                // Returns the shared static list used to validate ErrAction.
                return m_ErrActions;
            }
        }   //  ErrActions

        //-------------------------------------
        //  Property: Offset
        //-------------------------------------

        public string Offset
        {
            get
            {
                return m_Offsets.GetHumanReadable(m_Offset[USRINDEX]);
            }
            set
            {
                // Converts the display text to its machine value; an empty result throws and
                // leaves Offset unchanged.
                string tmpVal = m_Offsets.GetMachineReadable(value);
               if (tmpVal.Length > 0)
                {
                    m_Offset[USRINDEX] = tmpVal;
                    MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }  //  Offset

        public TextList Offsets
        {
            get
            {
                // Returns the shared static list used to validate Offset.
                return m_Offsets;
            }
        }  //  Offsets

        public double Minimum
        {
            get
            {
                return m_Min[USRINDEX];
            }
            set
            {
                // Accepts 0 through 9999999 inclusive, so -0.5 and 10000000 throw while 9999999 is
                // stored. It is not compared with Maximum.
                if (value < 0 || value > MAX_CAL_VALUE)
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
                m_Min[USRINDEX] = value;
                MarkAsDirty();
            }

        }  //  Minimum

        public double Maximum
        {
            get
            {
                return m_Max[USRINDEX];
            }
            set
            {
                // Same inclusive range as Minimum, and it is not compared with Minimum.
                if (value < 0 || value > MAX_CAL_VALUE)
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
                m_Max[USRINDEX] = value;
                MarkAsDirty();
            }
        }  //  Maximum

        public int TweakZero
        {
            get
            {
                return m_TWZero[USRINDEX];
            }
            set
            {
                // Accepts 0 through 9999999 inclusive, so negative tweak values are rejected.
                if (value < 0 || value > MAX_CAL_VALUE)
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
                m_TWZero[USRINDEX] = value;
                MarkAsDirty();
            }
        }  //  TweakZero

        public int TweakSpan
        {
            get
            {
                return m_TWSpan[USRINDEX];
            }
            set
            {
                // Same inclusive range as TweakZero; a rejected value leaves the stored value and
                // the dirty flag unchanged.
                if (value < 0 || value > MAX_CAL_VALUE)
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
                m_TWSpan[USRINDEX] = value;
                MarkAsDirty();
            }
        }  //  TweakSpan

        #endregion
    
    }
}
