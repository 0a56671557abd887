/*
 * Keeps one indicator's general program settings in two-slot arrays, a factory-default slot and a
 * user slot, and moves them between the dataset defaults, a parsed config file, the indicator
 * link, a saved text block and a printed report. Create hands out a single shared instance, and
 * its constructor builds the static choice lists first. LoadFactoryDefaults fills the default
 * slots and copies them into the user slots. Load or GetFromIndicator then fill the arrays from a
 * dictionary or from the device, and the properties check edits. GetConfigData and GetPrintData
 * turn the user values back into text, while a dirty flag tracks whether anything is unsaved.
 */
namespace EVTADOR.Revolution.rev710
{
	using EVTADOR.Revolution.Library;
	using EVTADOR.Revolution.Interfaces;
	using System;
	using System.Collections.Specialized;
	using System.Xml;
	using System.Xml.XPath;
	using System.Diagnostics;
	using System.Text;
	using System.Windows.Forms;
	using System.Globalization;


    /// <summary>
    /// Each parameter keeps its factory value at DEFINDEX and its working value at USRINDEX; the
    /// int and UnitID properties and GetConfigData read only the USRINDEX slot.
    /// </summary>
    public sealed class GeneralData : IndicatorChildBase, IReloadDefaults, IChildPrint, IDisposable
    {
        #region Class members, fields, constructors, destructors, finalizers

        // static text lists:
        private static TextList m_DateFormats;
        /// <summary>
        /// These lists are static, so every instance shares them, and LoadLists reassigns all of
        /// them each time the constructor runs.
        /// </summary>
        private static TextList m_DateSeparators;
        private static TextList m_TimeFormats;
        private static TextList m_TimeSeparators;
        private static TextList m_PowerupModes;
        private static TextList m_Regulatorys;
        private static TextList m_KBLockStates;
        private static TextList m_ZeroOnlyStates;
        private static TextList m_DecimalFormats;
        /// <summary>
        /// m_onOffList is built from the ACCUM parameter's choices and is also what
        /// AccumulatorList, AuxiliaryKeyboardList, MacroKeyOnlyList and AlphaEntryList return, so
        /// ACCUM, AUXLK, MACONLY and ALPHAKB are all mapped through this one list.
        /// </summary>
        private static TextList m_onOffList;
        /// <summary>
        /// Backs both the TruckMode property and the TARE100 entry read by Load.
        /// </summary>
        private static TextList m_truckModeList;

        // singleton instance
        private static GeneralData m_singletonInstance;

        // object-specific XPath statement to the element
        #region enums
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='General']";
        #endregion enums

        #region variables
        //================================
        // The two element array indexes are:
        // DEFAULT, USER, and they correspond 
        // to the DEFINDEX and USRINDEX consts
        
        private string[] m_DateFormat = new string[2];
        private string[] m_DateSeparator = new string[2];
        private string[] m_TimeFormat = new string[2];
        private string[] m_TimeSeparator = new string[2];
        private string[] m_decimalFormat = new string[2];
        private string[] m_PowerupMode = new string[2];
        /// <summary>
        /// m_ConsecutiveNbr, m_ConsNbrStartup, m_configPassword and m_setpointPassword are ints
        /// with their own range handling; the other arrays hold strings, and most of those are
        /// mapped through a choice list.
        /// </summary>
        private int[] m_ConsecutiveNbr = new int[2];
        private int[] m_ConsNbrStartup = new int[2];
        private string[] m_Regulatory = new string[2];
        /// <summary>
        /// m_UnitID has no choice list; only the UnitID setter checks its user value.
        /// </summary>
        private string[] m_UnitID = new string[2];
        private string[] m_KeyboardLock = new string[2];
        private string[] m_ZeroOnly = new string[2];
        private string[] m_truckMode = new string[2];
        private string[] m_accumulator = new string[2];
        private int[] m_configPassword = new int[2];
        private int[] m_setpointPassword = new int[2];
        private string[] m_auxKeyboardLock = new string[2];
        private string[] m_macroOnly = new string[2];
        private string[] m_alphaEntryKey = new string[2];
        #endregion variables

        //constructors
        private GeneralData(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, XPATH, indicator)
        {
            // LoadLists runs after the base constructor, so the static lists exist before any
            // property or Load call on the new instance.
            LoadLists();
        }

        //accessor method
        public static GeneralData Create(XmlDocument xmlDoc, Indicator indicator)
        {
            // Only the first call builds an instance; later calls return that same object and
            // ignore the xmlDoc and indicator they are given, until Dispose clears the field.
            if (m_singletonInstance == null)
            {
                m_singletonInstance = new GeneralData(xmlDoc, indicator);
            }
            return m_singletonInstance;
        }

        public void Dispose()
        {
            // Dispose only drops the static reference, so the next Create builds a new instance
            // and rebuilds the lists; the static lists themselves are left in place.
            m_singletonInstance = null;
        }
        #endregion Class members, fields, constructors, destructors, finalizers

        #region Methods
        protected internal override string ObjectName()
        {
            // Fixed display name for this dataset.
            return "General Data";
        }

        /// <summary>
        /// This dataset has no child datasets, so nothing is created here.
        /// </summary>
        protected override void CreateMyChildren(XmlDocument xmlDoc)
        {
        }

        /// <summary>
        /// The numeric defaults are parsed with the invariant culture. If any read or parse throws,
        /// the exception is only traced. Slots after the failing one keep whatever they held, and
        /// both the copy into the user slots and the dirty reset are skipped.
        /// </summary>
        protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
        {
            try
            {
                // load all config parameter default values into the default arrays
                m_DateFormat[DEFINDEX] = GetDefaultValue(DATEFMT);
                m_DateSeparator[DEFINDEX] = GetDefaultValue(DATESEP);
                m_TimeFormat[DEFINDEX] = GetDefaultValue(TIMEFMT);
                m_TimeSeparator[DEFINDEX] = GetDefaultValue(TIMESEP);
                m_PowerupMode[DEFINDEX] = GetDefaultValue(PWRUPMD);
                // Convert.ToInt32 turns a null string into 0, whereas the Int32.Parse used for the
                // passwords below throws on null.
                m_ConsecutiveNbr[DEFINDEX] = Convert.ToInt32(GetDefaultValue(CONSNUM), CultureInfo.InvariantCulture);
                m_ConsNbrStartup[DEFINDEX] = Convert.ToInt32(GetDefaultValue(CONSTUP), CultureInfo.InvariantCulture);
                m_Regulatory[DEFINDEX] = GetDefaultValue(REGULAT);
                m_UnitID[DEFINDEX] = GetDefaultValue(UID);
                m_KeyboardLock[DEFINDEX] = GetDefaultValue(KYBDLK);
                m_ZeroOnly[DEFINDEX] = GetDefaultValue(ZERONLY);
                m_decimalFormat[DEFINDEX] = GetDefaultValue(DECFMT);
                m_truckMode[DEFINDEX] = GetDefaultValue(TARE100);
                m_accumulator[DEFINDEX] = GetDefaultValue(ACCUM);
                // A non-numeric password default throws here, so through the catch the later
                // defaults and the copy to the user slots are not done.
                m_configPassword[DEFINDEX] = Int32.Parse(GetDefaultValue(CFGPWD), CultureInfo.InvariantCulture);
                m_setpointPassword[DEFINDEX] = Int32.Parse(GetDefaultValue(SPPWD), CultureInfo.InvariantCulture);
                m_auxKeyboardLock[DEFINDEX] = GetDefaultValue(AUXLK);
                m_macroOnly[DEFINDEX] = GetDefaultValue(MACONLY);
                m_alphaEntryKey[DEFINDEX] = GetDefaultValue(ALPHAKB);

                ((IReloadDefaults)this).ReloadDefaults();

                // The order matters: ReloadDefaults ends with MarkAsDirty, so this reset has to
                // come after it or a freshly created object would count as edited.
                MarkAsNotDirty(); // Do not write default values to config file
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Each list is built by CreateTextList from its parameter name. If one call throws, the
        /// error is traced and the lists after it keep their earlier value, which is null on the
        /// first construction.
        /// </summary>
        private void LoadLists()
        {
            try
            {
                //load static text lists
                m_DateFormats = CreateTextList(DATEFMT);
                m_DateSeparators = CreateTextList(DATESEP);
                m_TimeFormats = CreateTextList(TIMEFMT);
                m_TimeSeparators = CreateTextList(TIMESEP);
                m_PowerupModes = CreateTextList(PWRUPMD);
                m_Regulatorys = CreateTextList(REGULAT);
                m_KBLockStates = CreateTextList(KYBDLK);
                m_ZeroOnlyStates = CreateTextList(ZERONLY);
                m_DecimalFormats = CreateTextList(DECFMT);
                m_truckModeList = CreateTextList(TARE100);
                m_onOffList = CreateTextList(ACCUM);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Emits only the user slot as NAME=value lines in a fixed order. SPPWD is read by Load and
        /// GetFromIndicator and is written here after CFGPWD.
        /// </summary>
        protected internal override string GetConfigData()
        {
            //dataset property ordering is critical to save and load the file!!
            StringBuilder sb = new StringBuilder(MaxDataLength);
            sb.Append(DATEFMT + EQ + m_DateFormat[USRINDEX].ToString() + CRLF);
            sb.Append(DATESEP + EQ + m_DateSeparator[USRINDEX].ToString() + CRLF);
            sb.Append(TIMEFMT + EQ + m_TimeFormat[USRINDEX].ToString() + CRLF);
            sb.Append(TIMESEP + EQ + m_TimeSeparator[USRINDEX].ToString() + CRLF);
            sb.Append(PWRUPMD + EQ + m_PowerupMode[USRINDEX].ToString() + CRLF);
            // Numbers are written with ToString(); for example, a user consecutive number of 42
            // gives the line "CONSNUM=42" followed by CRLF.
            sb.Append(CONSNUM + EQ + m_ConsecutiveNbr[USRINDEX].ToString() + CRLF);
            sb.Append(CONSTUP + EQ + m_ConsNbrStartup[USRINDEX].ToString() + CRLF);
            sb.Append(REGULAT + EQ + m_Regulatory[USRINDEX].ToString() + CRLF);
            sb.Append(UID + EQ + m_UnitID[USRINDEX].ToString() + CRLF);
            sb.Append(KYBDLK + EQ + m_KeyboardLock[USRINDEX].ToString() + CRLF);
            sb.Append(ZERONLY + EQ + m_ZeroOnly[USRINDEX].ToString() + CRLF);
            sb.Append(DECFMT + EQ + m_decimalFormat[USRINDEX] + CRLF);
            // These literal names equal the values of the matching constants, so the keys written
            // here are the same keys Load and GetFromIndicator use.
            sb.Append("TARE100" + EQ + m_truckMode[USRINDEX] + CRLF);
            sb.Append("ACCUM" + EQ + m_accumulator[USRINDEX] + CRLF);
            // Both passwords are written as their plain user-slot integers, although GetPrintData
            // leaves them out.
            sb.Append("CFGPWD" + EQ + m_configPassword[USRINDEX].ToString() + CRLF);
            sb.Append("SPPWD" + EQ + m_setpointPassword[USRINDEX].ToString() + CRLF);
            sb.Append("AUXLK" + EQ + m_auxKeyboardLock[USRINDEX] + CRLF);
            sb.Append("MACONLY" + EQ + m_macroOnly[USRINDEX] + CRLF);
            sb.Append("ALPHAKB" + EQ + m_alphaEntryKey[USRINDEX] + CRLF);

            return sb.ToString();
        }

        /// <summary>
        /// This is an explicit interface member, so it can only be called through an
        /// IReloadDefaults reference, as LoadFactoryDefaults does with its cast. It copies every
        /// default slot into the user slot and marks the object dirty, so a reset counts as an
        /// unsaved change.
        /// </summary>
        void IReloadDefaults.ReloadDefaults()
        {
            // transfer all values
            //  from default arrays to user arrays
            m_DateFormat[USRINDEX] = m_DateFormat[DEFINDEX];
            m_DateSeparator[USRINDEX] = m_DateSeparator[DEFINDEX];
            m_TimeFormat[USRINDEX] = m_TimeFormat[DEFINDEX];
            m_TimeSeparator[USRINDEX] = m_TimeSeparator[DEFINDEX];
            m_PowerupMode[USRINDEX] = m_PowerupMode[DEFINDEX];
            m_ConsecutiveNbr[USRINDEX] = m_ConsecutiveNbr[DEFINDEX];
            m_ConsNbrStartup[USRINDEX] = m_ConsNbrStartup[DEFINDEX];
            m_Regulatory[USRINDEX] = m_Regulatory[DEFINDEX];
            m_UnitID[USRINDEX] = m_UnitID[DEFINDEX];
            m_KeyboardLock[USRINDEX] = m_KeyboardLock[DEFINDEX];
            m_ZeroOnly[USRINDEX] = m_ZeroOnly[DEFINDEX];
            m_decimalFormat[USRINDEX] = m_decimalFormat[DEFINDEX];
            m_truckMode[USRINDEX] = m_truckMode[DEFINDEX];
            m_accumulator[USRINDEX] = m_accumulator[DEFINDEX];
            m_configPassword[USRINDEX] = m_configPassword[DEFINDEX];
            m_setpointPassword[USRINDEX] = m_setpointPassword[DEFINDEX];
            m_auxKeyboardLock[USRINDEX] = m_auxKeyboardLock[DEFINDEX];
            m_macroOnly[USRINDEX] = m_macroOnly[DEFINDEX];
            m_alphaEntryKey[USRINDEX] = m_alphaEntryKey[DEFINDEX];

            MarkAsDirty();
        }

        /// <summary>
        /// The report is built from the public properties, so list-backed settings appear as
        /// GetListPropertyValue returns them and not as raw slot contents; the section and element
        /// headers come from the controller's tokens.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            StringBuilder sb = new StringBuilder(MaxPrintLength);

            sb.Append(pc.SectionToken + "Program Features" + CRLF);
            sb.Append(pc.ElementToken + "Program" + CRLF);

            sb.Append("Date Format: " + DateFormat.ToString() + CRLF);
            sb.Append("Date Separator: " + DateSeparator + CRLF);
            sb.Append("Time Format: " + TimeFormat.ToString() + CRLF);
            sb.Append("Time Separator: " + TimeSeparator + CRLF);
            sb.Append("Powerup Mode: " + PowerupMode + CRLF);
            sb.Append("Consecutive Number: " + ConsecutiveNumber.ToString() + CRLF);
            sb.Append("Consecutive Number Startup: " + ConsNumberStartup.ToString() + CRLF);
            sb.Append("Regulatory Mode: " + Regulatory + CRLF);
            sb.Append("Unit ID: " + UnitID + CRLF);
            sb.Append("Decimal Format: " + DecimalFormat + CRLF);

            // A blank line separates the format settings from the key-lock group.
            sb.Append(CRLF);

            sb.Append("Keyboard Lock: " + KeyboardLock + CRLF);
            sb.Append("Zero Key Only: " + ZeroOnly + CRLF);
            sb.Append("Truck Mode: " + TruckMode + CRLF);
            sb.Append("Accumulator Enable: " + Accumulator + CRLF);
            sb.Append("Auxiliary Keykoard Disable: " + AuxiliaryKeyboard + CRLF);
            sb.Append("Disable All Except Macro Keys: " + MacroOnly + CRLF);
            sb.Append("Alpha Entry Key Enable: " + AlphaEntry + CRLF);

            // Both passwords are kept out of the report; only this notice is printed in their
            // place.
            sb.Append("Configuration and Setpoint Passwords are not printed for security reasons." + CRLF);

            return sb.ToString(); ;
        }

        //load file
        public override bool Load(ListDictionary dicConfig)
        {
            // Returns false only for a null dictionary; otherwise the method returns true once
            // every LoadParmValueArray call has finished.
            bool result = false;
            if (dicConfig != null)
            {
                LoadParmValueArray(dicConfig, m_DecimalFormats, DECFMT, m_decimalFormat);
                LoadParmValueArray(dicConfig, m_DateFormats, DATEFMT, m_DateFormat);
                LoadParmValueArray(dicConfig, m_DateSeparators, DATESEP, m_DateSeparator);
                LoadParmValueArray(dicConfig, m_TimeFormats, TIMEFMT, m_TimeFormat);
                LoadParmValueArray(dicConfig, m_TimeSeparators, TIMESEP, m_TimeSeparator);
                LoadParmValueArray(dicConfig, m_PowerupModes, PWRUPMD, m_PowerupMode);
                LoadParmValueArray(dicConfig, m_Regulatorys, REGULAT, m_Regulatory);
                // A null list is passed for CONSNUM, CONSTUP, UID, CFGPWD and SPPWD, the
                // parameters that have free numeric or text values and no choice list.
                LoadParmValueArray(dicConfig, null, CONSNUM, m_ConsecutiveNbr);
                LoadParmValueArray(dicConfig, null, CONSTUP, m_ConsNbrStartup);
                LoadParmValueArray(dicConfig, null, UID, m_UnitID);
                LoadParmValueArray(dicConfig, m_KBLockStates, KYBDLK, m_KeyboardLock);
                LoadParmValueArray(dicConfig, m_ZeroOnlyStates, ZERONLY, m_ZeroOnly);
                LoadParmValueArray(dicConfig, null, CFGPWD, m_configPassword);
                LoadParmValueArray(dicConfig, null, SPPWD, m_setpointPassword);
                LoadParmValueArray(dicConfig, m_truckModeList, TARE100, m_truckMode);
                LoadParmValueArray(dicConfig, AccumulatorList, ACCUM, m_accumulator);
                LoadParmValueArray(dicConfig, AuxiliaryKeyboardList, AUXLK, m_auxKeyboardLock);
                LoadParmValueArray(dicConfig, MacroKeyOnlyList, MACONLY, m_macroOnly);
                LoadParmValueArray(dicConfig, AlphaEntryList, ALPHAKB, m_alphaEntryKey);

				// Values just read from the file agree with what is stored, so the object is
				// marked clean.
				MarkAsNotDirty();				
                result = true;
            }
            return result;
        }
        /// <summary>
        /// Reads each parameter over IIndicatorComm into its array, starting with DECFMT as Load
        /// does, then marks the object dirty so the device values count as unsaved. result is never
        /// changed, so the method always returns true.
        /// </summary>
        public override bool GetFromIndicator(IIndicatorComm IndicatorComm)
        {
            bool result = true;
            // get all parameters from the indicator

            LoadParmValueArray(IndicatorComm, DECFMT, m_decimalFormat);
            LoadParmValueArray(IndicatorComm, DATEFMT, m_DateFormat);
            LoadParmValueArray(IndicatorComm, DATESEP, m_DateSeparator);
            LoadParmValueArray(IndicatorComm, TIMEFMT, m_TimeFormat);
            LoadParmValueArray(IndicatorComm, TIMESEP, m_TimeSeparator);
            LoadParmValueArray(IndicatorComm, PWRUPMD, m_PowerupMode);
            LoadParmValueArray(IndicatorComm, CONSNUM, m_ConsecutiveNbr);
            LoadParmValueArray(IndicatorComm, CONSTUP, m_ConsNbrStartup);
            LoadParmValueArray(IndicatorComm, REGULAT, m_Regulatory);
            LoadParmValueArray(IndicatorComm, UID, m_UnitID);
            LoadParmValueArray(IndicatorComm, KYBDLK, m_KeyboardLock);
            LoadParmValueArray(IndicatorComm, ZERONLY, m_ZeroOnly);
            LoadParmValueArray(IndicatorComm, TARE100, m_truckMode);
            LoadParmValueArray(IndicatorComm, ACCUM, m_accumulator);
            LoadParmValueArray(IndicatorComm, CFGPWD, m_configPassword);
            LoadParmValueArray(IndicatorComm, SPPWD, m_setpointPassword);
            LoadParmValueArray(IndicatorComm, AUXLK, m_auxKeyboardLock);
            LoadParmValueArray(IndicatorComm, MACONLY, m_macroOnly);
            LoadParmValueArray(IndicatorComm, ALPHAKB, m_alphaEntryKey);
            
            
            MarkAsDirty();
            return result;
        }
        #endregion Methods

		#region Static List Accessor
        /// <summary>
        /// Returns m_ZeroOnlyStates, the list the ZeroOnly property and Load use.
        /// </summary>
        public TextList ZeroOnlyStates
        {
            get { return m_ZeroOnlyStates; }
        }
		
		/// <summary>
		/// Each accessor returns a static list built in LoadLists, so every instance sees the same
		/// list objects.
		/// </summary>
		public TextList DecimalFormatList
		{
			get { return m_DecimalFormats; }
		}
		public TextList DateFormats
		{
			get { return m_DateFormats; }
		}
		public TextList DateSeparators
		{
			get { return m_DateSeparators; }
		}
		public TextList TimeFormats
		{
			get { return m_TimeFormats; }
		}
		public TextList TimeSeparators
		{
			get { return m_TimeSeparators; }
		}
		public TextList PowerupModes
		{
			get { return m_PowerupModes; }
		}
		public TextList Regulatorys
		{
			get { return m_Regulatorys; }
		}
		public TextList KBLockStates
		{
			get { return m_onOffList; }
		}
		public TextList TruckModeList
		{
			get { return m_truckModeList; }
		}
		public TextList AccumulatorList
		{
			get { return m_onOffList; }
		}
		public TextList AuxiliaryKeyboardList
		{
			get { return m_onOffList; }
		}
		public TextList MacroKeyOnlyList
		{
			get { return m_onOffList; }
		}
		public TextList AlphaEntryList
		{
			get { return m_onOffList; }
		}
		#endregion Static List Accessor

		#region Properties
        /// <summary>
        /// List-backed properties pass the choice list and the whole two-slot array to the base
        /// helpers, which do the mapping and any checks; these setters add no checks of their own.
        /// </summary>
        public string DateFormat
        {
            get { return GetListPropertyValue(m_DateFormats, m_DateFormat); }
            set { SetListPropertyValue(m_DateFormats, m_DateFormat, value); }
        }
        public string DateSeparator
        {
            get { return GetListPropertyValue(m_DateSeparators, m_DateSeparator); }
            set { SetListPropertyValue(m_DateSeparators, m_DateSeparator, value); }
        }
        public string TimeFormat
        {
            get { return GetListPropertyValue(m_TimeFormats, m_TimeFormat); }
            set { SetListPropertyValue(m_TimeFormats, m_TimeFormat, value); }
        }
        public string TimeSeparator
        {
            get { return GetListPropertyValue(m_TimeSeparators, m_TimeSeparator); }
            set { SetListPropertyValue(m_TimeSeparators, m_TimeSeparator, value); }
        }
        public string PowerupMode
        {
            get { return GetListPropertyValue(m_PowerupModes, m_PowerupMode); }
            set { SetListPropertyValue(m_PowerupModes, m_PowerupMode, value); }
        }
        public int ConsecutiveNumber
        {
            get { return m_ConsecutiveNbr[USRINDEX]; }
            // Values outside 0..MAX_CONSNBR_VALUE (9999999) are rejected, so 9999999 is stored and
            // 10000000 throws. The single string argument becomes the exception's parameter name,
            // and nothing is changed or marked dirty on rejection.
            set
            {
                if (value < 0 || value > MAX_CONSNBR_VALUE)
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
                m_ConsecutiveNbr[USRINDEX] = value;
                MarkAsDirty();
            }
        }
        /// <summary>
        /// Same range rule as ConsecutiveNumber: 0 through 9999999, otherwise
        /// ArgumentOutOfRangeException with the slot left unchanged.
        /// </summary>
        public int ConsNumberStartup
        {
            get { return m_ConsNbrStartup[USRINDEX]; }
            set
            {
                if (value < 0 || value > MAX_CONSNBR_VALUE)
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
                m_ConsNbrStartup[USRINDEX] = value;
                MarkAsDirty();
            }
        }
        public string Regulatory
        {
            get { return GetListPropertyValue(m_Regulatorys, m_Regulatory); }
            set { SetListPropertyValue(m_Regulatorys, m_Regulatory, value); }
        }
        public string UnitID
        {
            get { return m_UnitID[USRINDEX]; }
            // Accepts at most seven characters that parse as an Int32 under the current culture.
            // For example, "1234567" is stored, "12345678" fails the length check, and "12A" fails
            // parsing. The parsed number is thrown away and the string is stored exactly as given.
            set
            {
                if (value.Length > 7)
                {
                    throw new ApplicationException("String value too long.");
                }
                try
                {
                    Int32.Parse(value, CultureInfo.CurrentCulture);
                }
                catch
                {
                    // Any parse failure, whether bad format or overflow, is replaced by this
                    // ApplicationException, and the slot stays unchanged.
                    throw new ApplicationException("Value out of range.");
                }

                m_UnitID[USRINDEX] = value;
                MarkAsDirty();
            }
        }
        public string KeyboardLock
        {
            get { return GetListPropertyValue(m_KBLockStates, m_KeyboardLock); }
            set { SetListPropertyValue(m_KBLockStates, m_KeyboardLock, value); }
        }
        public string ZeroOnly
        {
            get { return GetListPropertyValue(m_ZeroOnlyStates, m_ZeroOnly); }
            set { SetListPropertyValue(m_ZeroOnlyStates, m_ZeroOnly, value); }
        }
        public string DecimalFormat
        {
            get { return GetListPropertyValue(m_DecimalFormats, m_decimalFormat); }
            set { SetListPropertyValue(m_DecimalFormats, m_decimalFormat, value); }
        }
        public string TruckMode
        {
            get { return GetListPropertyValue(m_truckModeList, m_truckMode); }
            set { SetListPropertyValue(m_truckModeList, m_truckMode, value); }
        }
        public string Accumulator
        {
            get { return GetListPropertyValue(AccumulatorList, m_accumulator); }
            set { SetListPropertyValue(AccumulatorList, m_accumulator, value); }
        }
        public int ConfigurationPassword
        {
            get { return m_configPassword[USRINDEX]; }
            // Unlike ConsecutiveNumber, an out-of-range password is clamped instead of rejected:
            // -5 becomes 0 and 12345678 becomes 9999999, using the same MAX_CONSNBR_VALUE bound.
            set
            {
                if (value < 0)
                    value = 0;
                if (value > MAX_CONSNBR_VALUE)
                    value = MAX_CONSNBR_VALUE;
                m_configPassword[USRINDEX] = value;
                MarkAsDirty();
            }
        }
        public int SetpointPassword
        {
            get { return m_setpointPassword[USRINDEX]; }
            // Same clamping as ConfigurationPassword: below 0 becomes 0 and above 9999999 becomes
            // 9999999, then the object is marked dirty.
            set
            {
                if (value < 0)
                    value = 0;
                if (value > MAX_CONSNBR_VALUE)
                    value = MAX_CONSNBR_VALUE;
                m_setpointPassword[USRINDEX] = value;
                MarkAsDirty();
            }
        }
        /// <summary>
        /// AuxiliaryKeyboard, MacroOnly and AlphaEntry reach their list through the accessor
        /// properties, which all return the shared m_onOffList.
        /// </summary>
        public string AuxiliaryKeyboard
        {
            get { return GetListPropertyValue(AuxiliaryKeyboardList, m_auxKeyboardLock); }
            set { SetListPropertyValue(AuxiliaryKeyboardList, m_auxKeyboardLock, value); }
        }
        public string MacroOnly
        {
            get { return GetListPropertyValue(MacroKeyOnlyList, m_macroOnly); }
            set { SetListPropertyValue(MacroKeyOnlyList, m_macroOnly, value); }
        }
        public string AlphaEntry
        {
            get { return GetListPropertyValue(AlphaEntryList, m_alphaEntryKey); }
            set { SetListPropertyValue(AlphaEntryList, m_alphaEntryKey, value); }
        }
        #endregion Properties

        #region Constants

        // other object-specific constants
        private const int MAX_CONSNBR_VALUE = 9999999;

        // indicator parameters:
        private const string DATEFMT = "DATEFMT";
        /// <summary>
        /// Each parameter name serves three uses: the key looked up in Load's dictionary, the name
        /// passed to the indicator link, and the left side of each NAME=value line in
        /// GetConfigData.
        /// </summary>
        private const string DATESEP = "DATESEP";
        private const string TIMEFMT = "TIMEFMT";
        private const string TIMESEP = "TIMESEP";
        private const string PWRUPMD = "PWRUPMD";
        private const string CONSNUM = "CONSNUM";
        private const string CONSTUP = "CONSTUP";
        private const string REGULAT = "REGULAT";
        private const string UID = "UID";
        private const string KYBDLK = "KYBDLK";
        private const string ZERONLY = "ZERONLY";
        private const string DECFMT = "DECFMT";
        private const string TARE100 = "TARE100";
        private const string ACCUM = "ACCUM";
        private const string CFGPWD = "CFGPWD";
        private const string SPPWD = "SPPWD";
        private const string AUXLK = "AUXLK";
        private const string MACONLY = "MACONLY";
        private const string ALPHAKB = "ALPHAKB";
        #endregion Constants
    }
}
