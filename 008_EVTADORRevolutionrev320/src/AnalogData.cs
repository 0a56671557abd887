/*
 * Holds the settings of one analog output and moves them between the XML factory defaults, a saved
 * configuration dictionary, the indicator itself, and text for download or printing. Each setting
 * is a two-slot array. The DEFINDEX slot keeps the factory default, and the USRINDEX slot keeps
 * the working value that the properties, GetConfigData and printing use. The constructor fills the
 * static SOURCE, ERRACT and OFFSET text lists, which all instances share; these lists translate
 * between stored machine codes and the human-readable text the properties expose. Every parameter
 * key is prefixed by BuildCommandHeader, so output index zero reads and writes keys such as
 * AO1.SOURCE.
 */
using System;
using System.Diagnostics;
using System.Xml;
using System.Text;
using System.Collections.Specialized;

using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev320.v204.Analog
{
    /// <summary>
    /// Summary description for Analog Out setting
    /// Each one has MIN/MAX ~~ 4..20 ma or 0..10 volts
    /// </summary>
    public class AnalogData : IndicatorChildBase, IReloadDefaults, IChildPrint
    {
        /// <summary>
        /// Zero-based index of this output; BuildCommandHeader and the print header add one to it,
        /// so index 0 is shown and sent as output 1.
        /// </summary>
        private int m_analogNumber;
        /// <summary>
        /// Static, so the three text lists below are shared by every AnalogData instance; it is set
        /// only after all three lists have been built.
        /// </summary>
        static private bool m_haveLoadedLists = false;
        static private TextList m_Sources;
        static private TextList m_ErrActions;
        static private TextList m_Offsets;

        private const string XPATH = "//Revolution/Indicator/Dataset[@type='AnalogOut']";
        /// <summary>
        /// Inclusive upper bound for Minimum and Maximum; both setters also reject negative values.
        /// </summary>
        private const int MAX_CAL_VALUE = 999990;
        /// <summary>
        /// Inclusive upper bound for TweakZero and TweakSpan, which therefore accept 0 through
        /// 65535.
        /// </summary>
        private const int MAX_TWEAK_VALUE = 65535; //not using values greater than this
        private const string HEADER = "AO";  //header...  increment by nAnalogOut.

        private const string SOURCE = "SOURCE";
        private const string ERRACT = "ERRACT";
        private const string OFFSET = "OFFSET";
        private const string MIN = "MIN";
        private const string MAX = "MAX";
        private const string TWZERO = "TWZERO";
        private const string TWSPAN = "TWSPAN";
        /// <summary>
        /// Each pair keeps the factory default at DEFINDEX and the working value at USRINDEX;
        /// SOURCE, ERRACT and OFFSET hold machine codes, not display text.
        /// </summary>
        private string[] m_Source  = new string[2];
        private string[] m_ErrAction  = new string[2];
        private string[] m_Offset  = new string[2];
        private float[] m_Min  = new float[2];
        private float[] m_Max  = new float[2];
        private int[] m_TWZero  = new int[2];
        private int[] m_TWSpan  = new int[2];

        
        public AnalogData(int AnalogNumber, XmlDocument xmlDoc, IIndicator indicator) : base( xmlDoc, XPATH, indicator )   //Constructor
        {
            m_analogNumber = AnalogNumber;	
            // Later instances reuse the shared lists; if loading threw, the flag is still false
            // and the next instance tries again.
            if (!m_haveLoadedLists)
            {
                this.LoadLists();
            }
        }

        //overrides
        override protected internal string ObjectName()
        {
            return "Analog Output Data";
        }

        override protected void CreateMyChildren(XmlDocument xmlDoc)
        {
        }

        /// <summary>
        /// Reads each default from the XML as text and parses MIN, MAX, TWZERO and TWSPAN with the
        /// invariant culture, so "4.5" parses the same on any PC. If a conversion throws, the
        /// fields after it keep their previous values, the exception is only traced, and the
        /// working values are not refreshed.
        /// </summary>
        override protected void LoadFactoryDefaults(XmlDocument xmlDoc)
        {
            try
            {
                m_Source[DEFINDEX] = GetDefaultValue(SOURCE);
                m_ErrAction[DEFINDEX] = GetDefaultValue(ERRACT);
                m_Offset[DEFINDEX] = GetDefaultValue(OFFSET);
                m_Min[DEFINDEX] = Convert.ToSingle(GetDefaultValue(MIN), System.Globalization.CultureInfo.InvariantCulture);
                m_Max[DEFINDEX] = Convert.ToSingle(GetDefaultValue(MAX), System.Globalization.CultureInfo.InvariantCulture);
                m_TWZero[DEFINDEX] = Convert.ToInt32(GetDefaultValue(TWZERO), System.Globalization.CultureInfo.InvariantCulture);
                m_TWSpan[DEFINDEX] = Convert.ToInt32(GetDefaultValue(TWSPAN), System.Globalization.CultureInfo.InvariantCulture);
                // ReloadDefaults copies the defaults into the working slots and marks the object
                // dirty, so MarkAsNotDirty has to follow it for a freshly built object to start
                // clean.
                ReloadDefaults();
                MarkAsNotDirty();
            }
            catch(Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }

        }

        /// <summary>
        /// Each TextList pairs a parameter's human-readable entries with its machine-readable ones;
        /// the flag is set last, so a failure on any list leaves it false.
        /// </summary>
        private void LoadLists()
        {
            try
            {
                m_Sources = new TextList( GetHRValue(SOURCE), GetMRValue(SOURCE));
                m_ErrActions = new TextList( GetHRValue(ERRACT), GetMRValue(ERRACT));
                m_Offsets = new TextList( GetHRValue(OFFSET), GetMRValue(OFFSET));
                m_haveLoadedLists = true;
            }
            catch(Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }
        }

        ///
        /// <summary>
        /// Returns the current Analog Out values as configuration commands
        /// </summary>
        override protected internal string GetConfigData()
        {
            StringBuilder sb = new StringBuilder(MaxDataLength);

            // Each parameter becomes one KEY=value line from the working slot; for output index 1
            // the header is "AO2.", so this line reads AO2.SOURCE= followed by the stored code and
            // CRLF.
            sb.Append( BuildCommandHeader() + "SOURCE=" + m_Source[USRINDEX].ToString() + "\r\n");
            sb.Append( BuildCommandHeader() + "ERRACT=" + m_ErrAction[USRINDEX].ToString() + "\r\n");
            sb.Append( BuildCommandHeader() + "OFFSET=" + m_Offset[USRINDEX].ToString() + "\r\n");             
            // The float is formatted with the invariant culture, so MIN is always written as "4.5"
            // whatever the PC's regional settings.
            sb.Append( BuildCommandHeader() + "MIN=" + m_Min[USRINDEX].ToString(System.Globalization.CultureInfo.InvariantCulture) + "\r\n");
            sb.Append( BuildCommandHeader() + "MAX=" + m_Max[USRINDEX].ToString(System.Globalization.CultureInfo.InvariantCulture) + "\r\n");
            sb.Append( BuildCommandHeader() + "TWZERO=" + m_TWZero[USRINDEX].ToString() + "\r\n");             
            sb.Append( BuildCommandHeader() + "TWSPAN=" + m_TWSpan[USRINDEX].ToString() + "\r\n");

            return sb.ToString();
        }
        /// <summary>
        /// Checks that every factory default is non-empty and that each text list has more than one
        /// entry, treating a list of zero or one entries as empty. All problems are gathered into
        /// one message written to Trace, and the result is false if any was found.
        /// </summary>
        private bool VerifyParameters()
        {
            bool bRet = true;
            StringBuilder sb = new StringBuilder();

            //done before setting the D flag, so we will be checking the factory default values
            if (m_Source[DEFINDEX].ToString().Length == 0) { sb.Append("Empty Parameter - SOURCE\n"); }
            if (m_ErrAction[DEFINDEX].ToString().Length == 0) { sb.Append("Empty Parameter - ERRACT\n"); }
            if (m_Offset[DEFINDEX].ToString().Length == 0) { sb.Append("Empty Parameter - OFFSET\n"); }
            if (m_Min[DEFINDEX].ToString().Length == 0) { sb.Append("Empty Parameter - MIN\n"); }
            if (m_Max[DEFINDEX].ToString().Length == 0) { sb.Append("Empty Parameter - MAX\n"); }
            if (m_TWZero[DEFINDEX].ToString().Length == 0) { sb.Append("Empty Parameter - TWZERO\n"); }
            if (m_TWSpan[DEFINDEX].ToString().Length == 0) { sb.Append("Empty Parameter - TWSPAN\n"); }

            if (m_Sources.Count <= 1) { sb.Append("Empty Textlist  - SOURCE\n"); }
            if (m_ErrActions.Count <= 1) { sb.Append("Empty Textlist  - ERRACT\n"); }
            if (m_Offsets.Count <= 1) { sb.Append("Empty Textlist  - OFFSET\n"); }

            if (sb.Length > 0)
            {
                Trace.WriteLine (sb.ToString());
                bRet = false;
            }
            return bRet;
        }
        //protecteds

        /// <summary>
        /// Created dynamically... so in the DAT header, these need to be changed from analog1 to analog2...
        /// </summary>
        protected string BuildCommandHeader()
        {
            // HEADER plus the one-based output number and a dot: index 0 gives "AO1." and index 2
            // gives "AO3.".
            return HEADER + (m_analogNumber + 1).ToString() + ".";
        }
        /// <summary>
        /// Copies every factory default over its working value, discarding user edits, and marks
        /// the object dirty so the reset counts as an unsaved change.
        /// </summary>
        public void ReloadDefaults()
        {
            this.m_Source[USRINDEX] = m_Source[DEFINDEX];
            this.m_ErrAction[USRINDEX] = m_ErrAction[DEFINDEX];
            this.m_Offset[USRINDEX] = m_Offset[DEFINDEX];             
            this.m_Min[USRINDEX] = m_Min[DEFINDEX];             
            this.m_Max[USRINDEX] = m_Max[DEFINDEX];             
            this.m_TWZero[USRINDEX] = m_TWZero[DEFINDEX];             
            this.m_TWSpan[USRINDEX] = m_TWSpan[DEFINDEX]; 
            this.MarkAsDirty(); 
        }
        #region IChildPrint Members

        /// <summary>
        /// Goes through the properties, so SOURCE, ERRACT and OFFSET print as display text, and
        /// Minimum and Maximum use the current culture's number format, unlike the invariant form
        /// in GetConfigData.
        /// </summary>
        string EVTADOR.Revolution.Interfaces.IChildPrint.GetPrintData(IPrintController pc)
        {
            StringBuilder sb = new StringBuilder(MaxPrintLength);

            sb.Append("\r\n"); 
            sb.Append(pc.ElementToken);
            sb.Append("Analog Output # " + (m_analogNumber + 1).ToString() +"\r\n");
            sb.Append("Source: " + this.Source.ToString() + "\r\n");
            sb.Append("Error Action: "+ this.ErrAction.ToString() + "\r\n");
            sb.Append("Offset: "+ this.Offset.ToString() + "\r\n");
            sb.Append("Mininum: "+ this.Minimum.ToString() + "\r\n");
            sb.Append("Maxinum: " + this.Maximum.ToString() + "\r\n");
            sb.Append("Tweak Zero: "+ this.TweakZero.ToString() + "\r\n");
            sb.Append("Tweak Span: "+ this.TweakSpan.ToString() + "\r\n");

            return sb.ToString();
        }

        #endregion

        #region public overrides
        /// <summary>
        /// Reads each AOn.KEY entry from the dictionary. The three coded parameters pass their text
        /// list, and the numeric ones pass null. A null dictionary returns false and changes
        /// nothing. Otherwise the object ends clean, since its working values now match the loaded
        /// configuration.
        /// </summary>
        public override bool Load(ListDictionary dicConfig )
        {
            bool bRetVal = false;

            if (dicConfig != null)
            {
                LoadParmValueArray(dicConfig, m_Sources, BuildCommandHeader() + SOURCE, m_Source);
                LoadParmValueArray(dicConfig, m_ErrActions, BuildCommandHeader() + ERRACT, m_ErrAction);
                LoadParmValueArray(dicConfig, m_Offsets, BuildCommandHeader() + OFFSET, m_Offset);
                LoadParmValueArray(dicConfig, null, BuildCommandHeader() + MIN, m_Min);
                LoadParmValueArray(dicConfig, null, BuildCommandHeader() + MAX, m_Max);
                LoadParmValueArray(dicConfig, null, BuildCommandHeader() + TWZERO, m_TWZero);
                LoadParmValueArray(dicConfig, null, BuildCommandHeader() + TWSPAN, m_TWSpan);

                MarkAsNotDirty();
                bRetVal = true;
            }

            return bRetVal;
        }

        /// <summary>
        /// Reads the same seven keys from the indicator and returns true here in every case; unlike
        /// Load it leaves the object dirty, so values pulled from the indicator show as unsaved.
        /// </summary>
        public override bool GetFromIndicator( IIndicatorComm IndicatorComm )
        {
            bool bRetVal = true;

            LoadParmValueArray(IndicatorComm, BuildCommandHeader() + SOURCE, m_Source);
            LoadParmValueArray(IndicatorComm, BuildCommandHeader() + ERRACT, m_ErrAction);
            LoadParmValueArray(IndicatorComm, BuildCommandHeader() + OFFSET, m_Offset);
            LoadParmValueArray(IndicatorComm, BuildCommandHeader() + MIN, m_Min);
            LoadParmValueArray(IndicatorComm, BuildCommandHeader() + MAX, m_Max);
            LoadParmValueArray(IndicatorComm, BuildCommandHeader() + TWZERO, m_TWZero);
            LoadParmValueArray(IndicatorComm, BuildCommandHeader() + TWSPAN, m_TWSpan);

            MarkAsDirty();
            return bRetVal;
        }
        #endregion public overrides

        /// Returns the stored offset value as it came from the indicator or the .dat file,
        /// even when it is not in the list of offsets.
        public string getOffsetValue()
        {
            return m_Offset[USRINDEX];
        }

        
        #region public get/set parameters
        public int AnalogNumber
        {
            get { return m_analogNumber; }
        }
        public string Source
        {
            // Translates the stored machine code into display text through the shared list.
            get { return m_Sources.GetHumanReadable(m_Source[USRINDEX]);}
            set
            {
                string sTemp = m_Sources.GetMachineReadable(value);

                // An empty lookup result means the text is not in the list; the setter then
                // throws, leaving the stored code and dirty flag unchanged.
                if (sTemp.Length > 0)
                {
                    m_Source[USRINDEX] = sTemp;
                    MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }
        public TextList Sources
        {
            get { return m_Sources;}
        }

        public string ErrAction
        {
            get { return m_ErrActions.GetHumanReadable(m_ErrAction[USRINDEX]);}
            set
            {
                // Same lookup rule as Source, checked against the ERRACT list.
                string sTemp = m_ErrActions.GetMachineReadable(value);

                if (sTemp.Length > 0)
                {
                    m_ErrAction[USRINDEX] = sTemp;
                    MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }
        public TextList ErrActions
        {
            get { return m_ErrActions;}
        }
		
        public string Offset
        {
            get { return m_Offsets.GetHumanReadable(m_Offset[USRINDEX]);}
            set
            {
                // Same lookup rule as Source, checked against the OFFSET list.
                string sTemp = m_Offsets.GetMachineReadable(value);

                if (sTemp.Length > 0)
                {
                    m_Offset[USRINDEX] = sTemp;
                    MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }
        public TextList Offsets
        {
            get { return m_Offsets;}
        }
		
        public Single Minimum
        {
            get { return m_Min[USRINDEX];}
            set 
            {
                // Inclusive range: 0 and 999990 are stored, while -0.1 and 999990.5 throw and
                // leave the value unchanged; Minimum and Maximum are each checked on their own.
                if (value < 0 || value > MAX_CAL_VALUE)
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
                else
                {
                    m_Min[USRINDEX] = value;
                    MarkAsDirty();
                }
            }
        }
        public Single Maximum
        {
            get { return m_Max[USRINDEX];}
            set 
            {
                if (value < 0 || value > MAX_CAL_VALUE)
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
                else
                {
                    m_Max[USRINDEX] = value;
                    MarkAsDirty();
                }
            }
        }
        public int TweakZero
        {
            get { return m_TWZero[USRINDEX];}
            set 
            {
                // Inclusive range: 65535 is stored, while 65536 or -1 throws and leaves the value
                // unchanged; TweakSpan uses the same rule.
                if (value < 0 || value > MAX_TWEAK_VALUE)
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
                else
                {
                    m_TWZero[USRINDEX] = value;
                    MarkAsDirty();
                }
            }
        }
        public int TweakSpan
        {
            get { return m_TWSpan[USRINDEX];}
            set 
            {
                if (value < 0 || value > MAX_TWEAK_VALUE)
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
                else
                {
                    m_TWSpan[USRINDEX] = value;
                    MarkAsDirty();
                }
            }
        }
        #endregion public get/set parameters
    }
}
