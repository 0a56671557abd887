/*
 * Keeps the settings of two setpoints and one remote switch definition for an indicator. Each
 * setting is a two-slot array: the DEFINDEX slot holds the XML factory default and the USRINDEX
 * slot holds the working value. GetInstance creates one shared object, and its constructor fills
 * static option lists that the string properties use to move between human-readable and
 * machine-readable text. LoadFactoryDefaults fills the default slots and copies them into the user
 * slots. Load and GetFromIndicator refill the arrays through LoadParmValueArray, and GetConfigData
 * and GetPrintData turn the user slots into KEY=value lines and a printable report.
 */
using System;
using System.Collections.Specialized;
using System.Text;
using System.Xml;
using System.Globalization;

using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev120plus
{
    public class SetpointData : IndicatorChildBase, IReloadDefaults, IChildPrint, IDisposable
    {
        // singleton instance data
        private static SetpointData m_singletonInstance;

        // XML constants
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='Setpoints']";

        // Master list of all value lists
        private static TextList m_kindList = null;
        /// <summary>
        /// These lists are static, so they are shared across instances and rebuilt each time the
        /// constructor runs. Setpoint 1 and setpoint 2 use the same lists, and the float working
        /// value has no list at all.
        /// </summary>
        private static TextList m_contactList = null;
        private static TextList m_conditionList = null;
        private static TextList m_hysteresisList = null;
        private static TextList m_timerList = null;
        private static TextList m_delayList = null;
        private static TextList m_switchDefinitionList = null;

        // specific constants
        private const string S1_KIND = "S1.KIND";
        /// <summary>
        /// Keys used to fetch defaults and option lists from the XML, and also the names written by
        /// GetConfigData and passed to Load.
        /// </summary>
        private const string S1_CONTACT = "S1.CONTACT";
        private const string S1_CONDITI = "S1.CONDITI";
        private const string S1_WVAL = "S1.WVAL";
        private const string S1_HYSTER = "S1.HYSTER";
        private const string S1_TIMER = "S1.TIMER";
        private const string S1_DELAY = "S1.DELAY";

        /// <summary>
        /// Setpoint 2 keys mirror setpoint 1, but S2 settings are still translated through the
        /// lists built from the S1 keys.
        /// </summary>
        private const string S2_KIND = "S2.KIND";
        private const string S2_CONTACT = "S2.CONTACT";
        private const string S2_CONDITI = "S2.CONDITI";
        private const string S2_WVAL = "S2.WVAL";
        private const string S2_HYSTER = "S2.HYSTER";
        private const string S2_TIMER = "S2.TIMER";
        private const string S2_DELAY = "S2.DELAY";

        /// <summary>
        /// Remote switch definition key; unlike the setpoint keys it has its own option list.
        /// </summary>
        private const string RSWDEF = "RSWDEF";

        // class data
        private string[] m_s1Kind = new string[2];
        /// <summary>
        /// Each array has two slots, indexed by DEFINDEX for the factory default and USRINDEX for
        /// the working value; ReloadDefaults copies the first into the second.
        /// </summary>
        private string[] m_s1Contact = new string[2];
        private string[] m_s1Condition = new string[2];
        /// <summary>
        /// Held as a float, unlike the other settings, which keep machine-readable text codes.
        /// </summary>
        private float[] m_s1Value = new float[2];
        private string[] m_s1Hysteresis = new string[2];
        private string[] m_s1Timer = new string[2];
        private string[] m_s1Delay = new string[2];

        private string[] m_s2Kind = new string[2];
        private string[] m_s2Contact = new string[2];
        private string[] m_s2Condition = new string[2];
        private float[] m_s2Value = new float[2];
        private string[] m_s2Hysteresis = new string[2];
        private string[] m_s2Timer = new string[2];
        private string[] m_s2Delay = new string[2];

        private string[] m_switchDefinition = new string[2];

        /// <summary>
        /// Private Constructor
        /// </summary>
        /// <param name="xmlDoc"></param>
        private SetpointData(XmlDocument xmlDoc, IIndicator indicator)
            : base(xmlDoc, XPATH, indicator)
        {
            // Builds the option lists before any property can translate values through them.
            LoadLists();
        }

        /// <summary>
        /// Accessor to singleton instance
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <returns></returns>
        public static SetpointData GetInstance(XmlDocument xmlDoc, IIndicator indicator)
        {
            // Later calls return the existing object and ignore the xmlDoc and indicator they pass
            // in.
            if (m_singletonInstance == null)
            {
                m_singletonInstance = new SetpointData(xmlDoc, indicator);
            }
            return m_singletonInstance;
        }

        /// <summary>
        /// Clears singleton reference
        /// </summary>
        public void Dispose()
        {
            // Only drops the shared reference, so the next GetInstance builds a new object; the
            // static option lists stay until that new constructor rebuilds them.
            m_singletonInstance = null;
        }

        protected internal override String ObjectName()
        {
            return "SetpointData";
        }

        /// <summary>
        /// Not Required
        /// </summary>
        /// <param name="xmlDoc"></param>
        protected override void CreateMyChildren(XmlDocument xmlDoc)
        {
        }

        protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
        {
            try
            {
                // Each default is fetched by its key. Text defaults are stored as returned,
                // without being checked against the option lists.
                m_s1Kind[DEFINDEX] = GetDefaultValue(S1_KIND);
                m_s1Contact[DEFINDEX] = GetDefaultValue(S1_CONTACT);
                m_s1Condition[DEFINDEX] = GetDefaultValue(S1_CONDITI);
                // Parsed with the invariant culture, so a default of 12.5 reads as 12.5 on any
                // system. A missing or malformed default becomes 0.0 instead of aborting the
                // remaining defaults.
                try
                {
                    m_s1Value[DEFINDEX] = Single.Parse(GetDefaultValue(S1_WVAL), CultureInfo.InvariantCulture);
                }
                catch (Exception)
                {
                    m_s1Value[DEFINDEX] = 0.0f;
                }
                m_s1Hysteresis[DEFINDEX] = GetDefaultValue(S1_HYSTER);
                m_s1Timer[DEFINDEX] = GetDefaultValue(S1_TIMER);
                m_s1Delay[DEFINDEX] = GetDefaultValue(S1_DELAY);

                m_s2Kind[DEFINDEX] = GetDefaultValue(S2_KIND);
                m_s2Contact[DEFINDEX] = GetDefaultValue(S2_CONTACT);
                m_s2Condition[DEFINDEX] = GetDefaultValue(S2_CONDITI);
                // Same fallback for setpoint 2: a default that Single.Parse rejects leaves 0.0 in
                // the default slot.
                try
                {
                    m_s2Value[DEFINDEX] = Single.Parse(GetDefaultValue(S2_WVAL), CultureInfo.InvariantCulture);
                }
                catch (Exception)
                {
                    m_s2Value[DEFINDEX] = 0.0f;
                }
                m_s2Hysteresis[DEFINDEX] = GetDefaultValue(S2_HYSTER);
                m_s2Timer[DEFINDEX] = GetDefaultValue(S2_TIMER);
                m_s2Delay[DEFINDEX] = GetDefaultValue(S2_DELAY);

                m_switchDefinition[DEFINDEX] = GetDefaultValue(RSWDEF);

                ((IReloadDefaults)this).ReloadDefaults();
                // Must follow the ReloadDefaults call, which marks the object dirty; this way
                // freshly loaded defaults count as unchanged. If any earlier step throws, both the
                // copy and this reset are skipped.
                MarkAsNotDirty();
            }
            catch (Exception err)
            {
                // The error only goes to the trace output and is not rethrown, so callers cannot
                // tell that defaults failed to load.
                System.Diagnostics.Trace.WriteLine(err.ToString());
            }
        }

        protected internal override string GetConfigData()
        {
            // Writes one KEY=value line per setting, fifteen in all, each ended with CRLF and
            // always taken from the user slots. No string user slot may be null here, because
            // ToString is called on each one.
            StringBuilder Output = new StringBuilder(MaxDataLength);

            Output.Append(S1_KIND + "=" + m_s1Kind[USRINDEX].ToString() + "\r\n");
            Output.Append(S1_CONTACT + "=" + m_s1Contact[USRINDEX].ToString() + "\r\n");
            Output.Append(S1_CONDITI + "=" + m_s1Condition[USRINDEX].ToString() + "\r\n");
            // The float is formatted with the invariant culture, like the invariant parse of the
            // default, so 12.5 is written as "12.5" on every system.
            Output.Append(S1_WVAL + "=" + m_s1Value[USRINDEX].ToString(CultureInfo.InvariantCulture) + "\r\n");
            Output.Append(S1_HYSTER + "=" + m_s1Hysteresis[USRINDEX].ToString() + "\r\n");
            Output.Append(S1_TIMER + "=" + m_s1Timer[USRINDEX].ToString() + "\r\n");
            Output.Append(S1_DELAY + "=" + m_s1Delay[USRINDEX].ToString() + "\r\n");

            // Setpoint 2 lines follow the same order and format as setpoint 1.
            Output.Append(S2_KIND + "=" + m_s2Kind[USRINDEX].ToString() + "\r\n");
            Output.Append(S2_CONTACT + "=" + m_s2Contact[USRINDEX].ToString() + "\r\n");
            Output.Append(S2_CONDITI + "=" + m_s2Condition[USRINDEX].ToString() + "\r\n");
            Output.Append(S2_WVAL + "=" + m_s2Value[USRINDEX].ToString(CultureInfo.InvariantCulture) + "\r\n");
            Output.Append(S2_HYSTER + "=" + m_s2Hysteresis[USRINDEX].ToString() + "\r\n");
            Output.Append(S2_TIMER + "=" + m_s2Timer[USRINDEX].ToString() + "\r\n");
            Output.Append(S2_DELAY + "=" + m_s2Delay[USRINDEX].ToString() + "\r\n");

            Output.Append(RSWDEF + "=" + m_switchDefinition[USRINDEX].ToString() + "\r\n");
            return Output.ToString();
        }

        private void LoadLists()
        {
            try
            {
                // Each list pairs the human-readable and machine-readable option texts stored for
                // a key; all of them are built from S1 keys plus RSWDEF. If one constructor
                // throws, the lists after it are not rebuilt and keep their earlier value, which
                // is null on the first run.
                m_kindList = new TextList(GetHRValue(S1_KIND), GetMRValue(S1_KIND));
                m_contactList = new TextList(GetHRValue(S1_CONTACT), GetMRValue(S1_CONTACT));
                m_conditionList = new TextList(GetHRValue(S1_CONDITI), GetMRValue(S1_CONDITI));
                m_hysteresisList = new TextList(GetHRValue(S1_HYSTER), GetMRValue(S1_HYSTER));
                m_timerList = new TextList(GetHRValue(S1_TIMER), GetMRValue(S1_TIMER));
                m_delayList = new TextList(GetHRValue(S1_DELAY), GetMRValue(S1_DELAY));
                m_switchDefinitionList = new TextList(GetHRValue(RSWDEF), GetMRValue(RSWDEF));
            }
            catch (Exception err)
            {
                System.Diagnostics.Trace.WriteLine(err.ToString());
            }
        }

        #region IReloadDefaults Members

        void IReloadDefaults.ReloadDefaults()
        {
            // Copies every default slot into its user slot, fifteen settings in all, including
            // both float values.
            m_s1Kind[USRINDEX] = m_s1Kind[DEFINDEX];
            m_s1Contact[USRINDEX] = m_s1Contact[DEFINDEX];
            m_s1Condition[USRINDEX] = m_s1Condition[DEFINDEX];
            m_s1Value[USRINDEX] = m_s1Value[DEFINDEX];
            m_s1Hysteresis[USRINDEX] = m_s1Hysteresis[DEFINDEX];
            m_s1Timer[USRINDEX] = m_s1Timer[DEFINDEX];
            m_s1Delay[USRINDEX] = m_s1Delay[DEFINDEX];

            m_s2Kind[USRINDEX] = m_s2Kind[DEFINDEX];
            m_s2Contact[USRINDEX] = m_s2Contact[DEFINDEX];
            m_s2Condition[USRINDEX] = m_s2Condition[DEFINDEX];
            m_s2Value[USRINDEX] = m_s2Value[DEFINDEX];
            m_s2Hysteresis[USRINDEX] = m_s2Hysteresis[DEFINDEX];
            m_s2Timer[USRINDEX] = m_s2Timer[DEFINDEX];
            m_s2Delay[USRINDEX] = m_s2Delay[DEFINDEX];

            m_switchDefinition[USRINDEX] = m_switchDefinition[DEFINDEX];

            // Marks the object dirty because the working values may now differ from what was last
            // loaded; LoadFactoryDefaults clears the flag right after calling this.
            MarkAsDirty();
        }
        #endregion

        #region IChildPrint Members

        string IChildPrint.GetPrintData(IPrintController pc)
        {
            // Reads through the public properties, so text settings print in human-readable form
            // rather than as stored codes.
            StringBuilder Output = new StringBuilder(MaxPrintLength);
            // The section and element tokens come from the print controller, and both are put
            // before the same Setpoints heading.
            Output.Append(pc.SectionToken + "Setpoints" + "\r\n");
            Output.Append(pc.ElementToken + "Setpoints" + "\r\n");

            Output.Append("Setpoint 1 Kind: " + S1Kind + "\r\n");
            Output.Append("Setpoint 1 Contact: " + S1Contact + "\r\n");
            Output.Append("Setpoint 1 Condition: " + S1Condition + "\r\n");
            // Formatted with the current culture, unlike GetConfigData, so 12.5 may print as 12,5
            // on systems that use a comma decimal separator.
            Output.Append("Setpoint 1 Value: " + S1Value.ToString() + "\r\n");
            Output.Append("Setpoint 1 Hysteresis: " + S1Hysteresis + "\r\n");
            Output.Append("Setpoint 1 Timer: " + S1Timer + "\r\n");
            Output.Append("Setpoint 1 Delay: " + S1Delay + "\r\n");

            Output.Append("Setpoint 2 Kind: " + S2Kind + "\r\n");
            Output.Append("Setpoint 2 Contact: " + S2Contact + "\r\n");
            Output.Append("Setpoint 2 Condition: " + S2Condition + "\r\n");
            Output.Append("Setpoint 2 Value: " + S2Value.ToString() + "\r\n");
            Output.Append("Setpoint 2 Hysteresis: " + S2Hysteresis + "\r\n");
            Output.Append("Setpoint 2 Timer: " + S2Timer + "\r\n");
            Output.Append("Setpoint 2 Delay: " + S2Delay + "\r\n");

            Output.Append("Remote Switch Definition: " + SwitchDefinition + "\r\n");

            return Output.ToString();
        }

        #endregion

        public override bool Load(ListDictionary dicConfig)
        {
            bool fLoaded = false;

            // A null dictionary leaves every value untouched and returns false. Otherwise true is
            // returned without checking what each LoadParmValueArray call did.
            if (dicConfig != null)
            {
                // Text settings are passed their option list, and setpoint 2 reuses the setpoint 1
                // lists.
                LoadParmValueArray(dicConfig, m_kindList, S1_KIND, m_s1Kind);
                LoadParmValueArray(dicConfig, m_contactList, S1_CONTACT, m_s1Contact);
                LoadParmValueArray(dicConfig, m_conditionList, S1_CONDITI, m_s1Condition);
                // No list is given for the float working value.
                LoadParmValueArray(dicConfig, null, S1_WVAL, m_s1Value);
                LoadParmValueArray(dicConfig, m_hysteresisList, S1_HYSTER, m_s1Hysteresis);
                LoadParmValueArray(dicConfig, m_timerList, S1_TIMER, m_s1Timer);
                LoadParmValueArray(dicConfig, m_delayList, S1_DELAY, m_s1Delay);

                LoadParmValueArray(dicConfig, m_kindList, S2_KIND, m_s2Kind);
                LoadParmValueArray(dicConfig, m_contactList, S2_CONTACT, m_s2Contact);
                LoadParmValueArray(dicConfig, m_conditionList, S2_CONDITI, m_s2Condition);
                LoadParmValueArray(dicConfig, null, S2_WVAL, m_s2Value);
                LoadParmValueArray(dicConfig, m_hysteresisList, S2_HYSTER, m_s2Hysteresis);
                LoadParmValueArray(dicConfig, m_timerList, S2_TIMER, m_s2Timer);
                LoadParmValueArray(dicConfig, m_delayList, S2_DELAY, m_s2Delay);

                LoadParmValueArray(dicConfig, m_switchDefinitionList, RSWDEF, m_switchDefinition);

                // The arrays now reflect the given configuration, so the object is marked clean.
                MarkAsNotDirty();
                fLoaded = true;
            }
            return fLoaded;
        }

        public override bool GetFromIndicator(IIndicatorComm IndicatorComm)
        {
            // Always returns true; nothing below changes this flag.
            bool fLoaded = true;

            // This overload takes the indicator link instead of a dictionary, and no option list.
            LoadParmValueArray(IndicatorComm, S1_KIND, m_s1Kind);
            LoadParmValueArray(IndicatorComm, S1_CONTACT, m_s1Contact);
            LoadParmValueArray(IndicatorComm, S1_CONDITI, m_s1Condition);
            LoadParmValueArray(IndicatorComm, S1_WVAL, m_s1Value);
            LoadParmValueArray(IndicatorComm, S1_HYSTER, m_s1Hysteresis);
            LoadParmValueArray(IndicatorComm, S1_TIMER, m_s1Timer);
            LoadParmValueArray(IndicatorComm, S1_DELAY, m_s1Delay);

            LoadParmValueArray(IndicatorComm, S2_KIND, m_s2Kind);
            LoadParmValueArray(IndicatorComm, S2_CONTACT, m_s2Contact);
            LoadParmValueArray(IndicatorComm, S2_CONDITI, m_s2Condition);
            LoadParmValueArray(IndicatorComm, S2_WVAL, m_s2Value);
            LoadParmValueArray(IndicatorComm, S2_HYSTER, m_s2Hysteresis);
            LoadParmValueArray(IndicatorComm, S2_TIMER, m_s2Timer);
            LoadParmValueArray(IndicatorComm, S2_DELAY, m_s2Delay);

            LoadParmValueArray(IndicatorComm, RSWDEF, m_switchDefinition);

            // Unlike Load, this marks the object dirty after values are read from the indicator.
            MarkAsDirty();
            return fLoaded;
        }

        #region Properties

        /// <summary>
        /// All options that S1Kind may have 
        /// </summary>
        public TextList KindList
        {
            // Returns the shared static list. The same object serves S1Kind and S2Kind, and it is
            // null if LoadLists failed before building it.
            get { return m_kindList; }
        }

        /// <summary>
        /// All options that Contact may have
        /// </summary>
        public TextList ContactList
        {
            // Shared by S1Contact and S2Contact.
            get { return m_contactList; }
        }

        /// <summary>
        /// All options that S1Condition may have 
        /// </summary>
        public TextList ConditionList
        {
            // Shared by S1Condition and S2Condition.
            get { return m_conditionList; }
        }

        /// <summary>
        /// All options that Hysteresis may have 
        /// </summary>
        public TextList HysteresisList
        {
            // Shared by S1Hysteresis and S2Hysteresis.
            get { return m_hysteresisList; }
        }

        /// <summary>
        /// All options that Timer may have
        /// </summary>
        public TextList TimerList
        {
            // Shared by S1Timer and S2Timer.
            get { return m_timerList; }
        }

        /// <summary>
        /// All options that Delay may have
        /// </summary>
        public TextList DelayList
        {
            // Shared by S1Delay and S2Delay.
            get { return m_delayList; }
        }

        /// <summary>
        /// All options that SwitchDefinition may have
        /// </summary>
        public TextList SwitchDefinitionList
        {
            // Used only by SwitchDefinition.
            get { return m_switchDefinitionList; }
        }

		/// <summary>
		/// Accessor to the S1 Kind
		/// </summary>
		public string S1Kind
		{
			// Converts the stored machine-readable code into its human-readable text through the
			// kind list.
			get { return m_kindList.GetHumanReadable(m_s1Kind[USRINDEX]); }
			set
			{
                // An empty result means the text is not one of the kind options; the setter then
                // throws and leaves both the stored code and the dirty flag unchanged.
                string Val = m_kindList.GetMachineReadable(value);
                if (Val.Length > 0)
                { 
					m_s1Kind[USRINDEX] = Val; 
					MarkAsDirty(); 
				}
				else 
                { 
					throw new ArgumentOutOfRangeException("Value out of range"); 
				}
			}
		}

        /// <summary>
        /// Get/Set S1Contact
        /// </summary>
        public string S1Contact
        {
            get { return m_contactList.GetHumanReadable(m_s1Contact[USRINDEX]); }
            set 
            {
                // Follows the same lookup-then-store rule as S1Kind, using the contact list.
                string Val = m_contactList.GetMachineReadable(value);
                if (Val.Length > 0)
                { 
                    m_s1Contact[USRINDEX] = Val; 
                    MarkAsDirty(); 
                }
                else 
                { 
                    throw new ArgumentOutOfRangeException("Value out of range"); 
                }
            }
        }

		/// <summary>
		/// Accessor to the S1 Condition
		/// </summary>
		public string S1Condition
		{
			get { return m_conditionList.GetHumanReadable(m_s1Condition[USRINDEX]); }
			set
			{
                // Text outside the condition list gives an empty code and is rejected.
                string Val = m_conditionList.GetMachineReadable(value);
                if (Val.Length > 0)
                { 
					m_s1Condition[USRINDEX] = Val; 
					MarkAsDirty(); 
				}
				else 
                { 
					throw new ArgumentOutOfRangeException("Value out of range"); 
				}
			}
		}

        /// <summary>
        /// Get/Set S1 Value
        /// </summary>
        public float S1Value
        {
            get
            {
                // Returned as stored, with no list lookup.
                return m_s1Value[USRINDEX];
            }
            set
            {
				// Accepts only values above zero, up to and including MaxWeightValue. An
				// assignment of 0 is rejected, yet 0.0 can still sit in this slot when a default
				// failed to parse.
				if ((value <= 0) || (value > MaxWeightValue))
                { 
					throw new ArgumentOutOfRangeException("Value out of range"); 
				}
                // Stored only after the range check passes, so a rejected value changes nothing.
                m_s1Value[USRINDEX] = value;
                MarkAsDirty();
            }
        }

        /// <summary>
        /// Get/Set S1 Hysteris
        /// </summary>
        public string S1Hysteresis
        {
            get { return m_hysteresisList.GetHumanReadable(m_s1Hysteresis[USRINDEX]); }
            set 
            {
                // Text outside the hysteresis list gives an empty code and is rejected.
                string Val = m_hysteresisList.GetMachineReadable(value);
                if (Val.Length > 0)
                { 
                    m_s1Hysteresis[USRINDEX] = Val; 
                    MarkAsDirty(); 
                }
                else 
                { 
                    throw new ArgumentOutOfRangeException("Value out of range"); 
                }
            }
        }

		/// <summary>
		/// Accessor to the S1 Timer
		/// </summary>
		public string S1Timer
		{
			get { return m_timerList.GetHumanReadable(m_s1Timer[USRINDEX]); }
			set
			{
                // Text outside the timer list gives an empty code and is rejected.
                string Val = m_timerList.GetMachineReadable(value);
                if (Val.Length > 0)
                { 
					m_s1Timer[USRINDEX] = Val; 
					MarkAsDirty(); 
				}
				else 
                { 
					throw new ArgumentOutOfRangeException("Value out of range"); 
				}
			}
		}

		/// <summary>
		/// Accessor to the S1 Delay
		/// </summary>
		public string S1Delay
		{
			get { return m_delayList.GetHumanReadable(m_s1Delay[USRINDEX]); }
			set
			{
                // Text outside the delay list gives an empty code and is rejected.
                string Val = m_delayList.GetMachineReadable(value);
                if (Val.Length > 0)
                { 
					m_s1Delay[USRINDEX] = Val; 
					MarkAsDirty(); 
				}
				else 
                { 
					throw new ArgumentOutOfRangeException("Value out of range"); 
				}
			}
		}

		/// <summary>
		/// Accessor to the S2 Kind
		/// </summary>
		public string S2Kind
		{
			// Reads setpoint 2's own code through the list shared with S1Kind.
			get { return m_kindList.GetHumanReadable(m_s2Kind[USRINDEX]); }
			set
			{
                string Val = m_kindList.GetMachineReadable(value);
                if (Val.Length > 0)
                { 
					m_s2Kind[USRINDEX] = Val; 
					MarkAsDirty(); 
				}
				else 
                { 
					throw new ArgumentOutOfRangeException("Value out of range"); 
				}
			}
		}

		/// <summary>
		/// Accessor to the S2 Contact
		/// </summary>
		public string S2Contact
		{
			get { return m_contactList.GetHumanReadable(m_s2Contact[USRINDEX]); }
			set
			{
                // Validated against the same contact list as S1Contact.
                string Val = m_contactList.GetMachineReadable(value);
                if (Val.Length > 0)
                { 
					m_s2Contact[USRINDEX] = Val; 
					MarkAsDirty(); 
				}
				else 
                { 
					throw new ArgumentOutOfRangeException("Value out of range"); 
				}
			}
		}

		/// <summary>
		/// Accessor to the S2 Condition
		/// </summary>
		public string S2Condition
		{
			get { return m_conditionList.GetHumanReadable(m_s2Condition[USRINDEX]); }
			set
			{
                // Validated against the same condition list as S1Condition.
                string Val = m_conditionList.GetMachineReadable(value);
                if (Val.Length > 0)
                { 
					m_s2Condition[USRINDEX] = Val; 
					MarkAsDirty(); 
				}
				else 
                { 
					throw new ArgumentOutOfRangeException("Value out of range"); 
				}
			}
		}

        /// <summary>
        /// Get/Set S2 Value
        /// </summary>
        public float S2Value
        {
            get
            {
                return m_s2Value[USRINDEX];
            }
            set
            {
				// Uses the same range as S1Value, from above zero up to and including
				// MaxWeightValue.
				if ((value <= 0) || (value > MaxWeightValue))
                { 
					throw new ArgumentOutOfRangeException("Value out of range"); 
				}
                m_s2Value[USRINDEX] = value;
                MarkAsDirty();
            }
        }

		/// <summary>
		/// Accessor to the S2 Hysteresis
		/// </summary>
		public string S2Hysteresis
		{
			get { return m_hysteresisList.GetHumanReadable(m_s2Hysteresis[USRINDEX]); }
			set
			{
                // Validated against the same hysteresis list as S1Hysteresis.
                string Val = m_hysteresisList.GetMachineReadable(value);
                if (Val.Length > 0)
                { 
					m_s2Hysteresis[USRINDEX] = Val; 
					MarkAsDirty(); 
				}
				else 
                { 
					throw new ArgumentOutOfRangeException("Value out of range"); 
				}
			}
		}

		/// <summary>
		/// Accessor to the S2 Timer
		/// </summary>
		public string S2Timer
		{
			get { return m_timerList.GetHumanReadable(m_s2Timer[USRINDEX]); }
			set
			{
                // Validated against the same timer list as S1Timer.
                string Val = m_timerList.GetMachineReadable(value);
                if (Val.Length > 0)
                { 
					m_s2Timer[USRINDEX] = Val; 
					MarkAsDirty(); 
				}
				else 
                { 
					throw new ArgumentOutOfRangeException("Value out of range"); 
				}
			}
		}

		/// <summary>
		/// Accessor to the S2 Delay
		/// </summary>
		public string S2Delay
		{
			get { return m_delayList.GetHumanReadable(m_s2Delay[USRINDEX]); }
			set
			{
                // Validated against the same delay list as S1Delay.
                string Val = m_delayList.GetMachineReadable(value);
                if (Val.Length > 0)
                { 
					m_s2Delay[USRINDEX] = Val; 
					MarkAsDirty(); 
				}
				else 
                { 
					throw new ArgumentOutOfRangeException("Value out of range"); 
				}
			}
		}

		/// <summary>
		/// Accessor to the Switch Definition
		/// </summary>
		public string SwitchDefinition
		{
            get 
            { 
                // Translated through the switch definition list, the one list not shared with a
                // setpoint setting.
                return m_switchDefinitionList.GetHumanReadable(m_switchDefinition[USRINDEX]); 
            }
			set
			{
                // Text not in the switch definition list gives an empty code and an
                // ArgumentOutOfRangeException, and the stored value stays as it was.
                string Val = m_switchDefinitionList.GetMachineReadable(value);
                if (Val.Length > 0)
                { 
					m_switchDefinition[USRINDEX] = Val; 
					MarkAsDirty(); 
				}
				else 
                { 
					throw new ArgumentOutOfRangeException("Value out of range"); 
				}
			}
		}
        #endregion
    }
}
