using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Globalization;
using System.Text;
using System.Xml;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev710
{
	#region GENERAL
	/// <remarks>
	/// Modified from the listing in the V310 manual
	/// DECFMT : decimal format was moved to GENERAL for 300 series
	/// </remarks>
    public sealed class GeneralData : IndicatorChildBase, IReloadDefaults, IChildPrint, IDisposable
	{
		// constants
		#region Constants

		private const String EQUAL_SIGN = "=";

		#endregion

		// properties
        #region Properties

        private static TextList m_DateFormats;
        public TextList ZeroOnlyStates { get { return m_ZeroOnlyStates; } }

        private static TextList m_DecimalFormats;
        public TextList DecimalFormatList 
        { 
            get { return m_DecimalFormats; } 
        }
        
        public TextList DateFormats
        {
            get { return GeneralData.m_DateFormats; }
        }

        private static TextList m_DateSeparators;
        public TextList DateSeparators
        {
            get { return GeneralData.m_DateSeparators; }
        }

        private static TextList m_TimeFormats;
        public TextList TimeFormats
        {
            get { return GeneralData.m_TimeFormats; }
        }

        private static TextList m_TimeSeparators;
        public TextList TimeSeparators
        {
            get { return GeneralData.m_TimeSeparators; }
        }

        private static TextList m_PowerupModes;
        public TextList PowerupModes
        {
            get { return GeneralData.m_PowerupModes; }
        }

        private static TextList m_Regulatorys;
        public TextList Regulatorys
        {
            get { return GeneralData.m_Regulatorys; }
        }

        private static TextList m_KBLockStates;
        public TextList KBLockStates
        {
            get { return GeneralData.m_onOffList; }
        }


        private static TextList m_ZeroOnlyStates;


        public String DateFormat
        {
            get { return GetListPropertyValue(m_DateFormats, m_DateFormat); }
            set { SetListPropertyValue(m_DateFormats, m_DateFormat, value); }
        }

        public String DateSeparator
        {
            get { return GetListPropertyValue(m_DateSeparators, m_DateSeparator); }
            set { SetListPropertyValue(m_DateSeparators, m_DateSeparator, value); }
        }

        public String TimeFormat
        {
            get { return GetListPropertyValue(m_TimeFormats, m_TimeFormat); }
            set { SetListPropertyValue(m_TimeFormats, m_TimeFormat, value); }
        }

        public String TimeSeparator
        {
            get { return GetListPropertyValue(m_TimeSeparators, m_TimeSeparator); }
            set { SetListPropertyValue(m_TimeSeparators, m_TimeSeparator, value); }
        }

        public String PowerupMode
        {
            get { return GetListPropertyValue(m_PowerupModes, m_PowerupMode); }
            set { SetListPropertyValue(m_PowerupModes, m_PowerupMode, value); }
        }
        
        private Int32[] m_ConsecutiveNbr = new Int32[IndicatorChildBase.OPARRAYSIZE];
        private Int32[] m_ConsNbrStartup = new Int32[IndicatorChildBase.OPARRAYSIZE];
        private const Int32 MAX_CONSNBR_VALUE = 9999999;

		public Int32 ConsecutiveNumber
		{
            get { return m_ConsecutiveNbr[IndicatorChildBase.USRINDEX]; }
			set
			{
                if (value < 0 || value > GeneralData.MAX_CONSNBR_VALUE)
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
                m_ConsecutiveNbr[IndicatorChildBase.USRINDEX] = value;
                MarkAsDirty();
			}
		}

		public Int32 ConsNumberStartup
		{
            get { return m_ConsNbrStartup[IndicatorChildBase.USRINDEX]; }
			set
			{
                if (value < 0 || value > GeneralData.MAX_CONSNBR_VALUE)
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
                m_ConsNbrStartup[IndicatorChildBase.USRINDEX] = value;
                MarkAsDirty();
			}
		}

		public String Regulatory
		{
            get { return GetListPropertyValue(m_Regulatorys, m_Regulatory); }
            set { SetListPropertyValue(m_Regulatorys, m_Regulatory, value); }
		}

		public String UnitID
		{
            get { return m_UnitID[IndicatorChildBase.USRINDEX]; }
			set
			{
				if (value.Length > 7)
				{
					throw new ApplicationException("String value too long.");
				}
				try
				{
					Int32.Parse(value, System.Globalization.CultureInfo.CurrentCulture);
				}
				catch
				{
					throw new ApplicationException("Value out of range.");
				}
                m_UnitID[IndicatorChildBase.USRINDEX] = value;
                MarkAsDirty();
			}
		}

		public String KeyboardLock
		{
            get { return GetListPropertyValue(m_KBLockStates, m_KeyboardLock); }
            set { SetListPropertyValue(m_KBLockStates, m_KeyboardLock, value); }
		}

		public String ZeroOnly
		{
            get { return GetListPropertyValue(m_ZeroOnlyStates, m_ZeroOnly); }
            set { SetListPropertyValue(m_ZeroOnlyStates, m_ZeroOnly, value); }
        }

        public String DecimalFormat
        {
            get { return GetListPropertyValue(m_DecimalFormats, m_decimalFormat); }
            set { SetListPropertyValue(m_DecimalFormats, m_decimalFormat, value); }
        }
        
        private static TextList m_truckModeList;
        public TextList TruckModeList {
            get { return m_truckModeList; }
        }


        private static TextList m_onOffList;
        public TextList AccumulatorList {
            get { return m_onOffList; }
        }

        public String TruckMode {
            get { return GetListPropertyValue(m_truckModeList, m_truckMode); }
            set { SetListPropertyValue(m_truckModeList, m_truckMode, value); }
        }
        public String Accumulator {
            get { return GetListPropertyValue(AccumulatorList, m_accumulator); }
            set { SetListPropertyValue(AccumulatorList, m_accumulator, value); }
        }

        private Int32[] m_configPassword = new Int32[IndicatorChildBase.OPARRAYSIZE];

        
        public Int32 ConfigurationPassword {
            get { return m_configPassword[IndicatorChildBase.USRINDEX]; }
            set 
            { 
                if(value < 0)
                    value = 0;
                if(value > MAX_CONSNBR_VALUE)
                    value = MAX_CONSNBR_VALUE;
                m_configPassword[IndicatorChildBase.USRINDEX] = value; 
                MarkAsDirty(); 
            }
        }
        private Int32[] m_setpointPassword = new Int32[IndicatorChildBase.OPARRAYSIZE];
        public Int32 SetpointPassword {
            get { return m_setpointPassword[IndicatorChildBase.USRINDEX]; }
            set
            {
                if (value < 0)
                    value = 0;
                if (value > MAX_CONSNBR_VALUE)
                    value = MAX_CONSNBR_VALUE;
                m_setpointPassword[IndicatorChildBase.USRINDEX] = value;
                MarkAsDirty();
            }
        }

        public TextList AuxiliaryKeyboardList {
            get { return m_onOffList; }
        }
        public String AuxiliaryKeyboard {
            get { return GetListPropertyValue(this.AuxiliaryKeyboardList, m_auxKeyboardLock); }
            set { SetListPropertyValue(this.AuxiliaryKeyboardList, m_auxKeyboardLock, value); }
        }

        public TextList MacroKeyOnlyList {
            get { return m_onOffList; }
        }
        public String MacroOnly {
            get { return GetListPropertyValue(this.MacroKeyOnlyList, m_macroOnly); }
            set { SetListPropertyValue(this.MacroKeyOnlyList, m_macroOnly, value); }
        }

        public TextList AlphaEntryList {
            get { return m_onOffList; }
        }
        public String AlphaEntry {
            get { return GetListPropertyValue(this.AlphaEntryList, m_alphaEntryKey); }
            set { SetListPropertyValue(this.AlphaEntryList, m_alphaEntryKey, value); }
        }
        public TextList NegativeNetList {
            get { return m_onOffList; }
        }
        public String NegativeNet {
            get { return GetListPropertyValue(this.NegativeNetList, m_negativeNet); }
            set { SetListPropertyValue(this.NegativeNetList, m_negativeNet, value); }
        }

        #endregion

		// member variables
		#region Member Variables

        private String[] m_DateFormat = new String[OPARRAYSIZE];
        private String[] m_DateSeparator = new String[OPARRAYSIZE];
        private String[] m_TimeFormat = new String[OPARRAYSIZE];
        private String[] m_TimeSeparator = new String[OPARRAYSIZE];
        private String[] m_decimalFormat = new String[OPARRAYSIZE];
        private String[] m_PowerupMode = new String[OPARRAYSIZE];
        private String[] m_Regulatory = new String[OPARRAYSIZE];
        private String[] m_UnitID = new String[OPARRAYSIZE];
        private String[] m_KeyboardLock = new String[OPARRAYSIZE];
        private String[] m_ZeroOnly = new String[OPARRAYSIZE];
        private String[] m_negativeNet = new String[OPARRAYSIZE];
        private String[] m_truckMode = new String[OPARRAYSIZE];
        private String[] m_accumulator = new String[OPARRAYSIZE];
        private String[] m_auxKeyboardLock = new String[OPARRAYSIZE];
        private String[] m_macroOnly = new String[OPARRAYSIZE];
        private String[] m_alphaEntryKey = new String[OPARRAYSIZE];

		#endregion

        private const string XPATH = "//Revolution/Indicator/Dataset[@type='General']";

		// static member variables
		#region Static Member Variables

		private static GeneralData instance;

		#endregion

		#region Config

        // Date Format List
        // MM/DD/YY/*/*
		private const String DATEFMT = "DATEFMT";
		// Date Separator List
		// /-.*
		private const String DATESEP = "DATESEP";
		// Time Format List
		// HH:MM/H:MM/NN:MM
		private const String TIMEFMT = "TIMEFMT";
		// Time Separator List
		// :.*
		private const String TIMESEP = "TIMESEP";
		// Powerup Mode List
		// RUN/SAMPLE/DIAG
		private const String PWRUPMD = "PWRUPMD";
		// Consecutive Number 1-7 numeric chars
		private const String CONSNUM = "CONSNUM";
		// Consecutive Number Startup 1-7 numeric chars
		private const String CONSTUP = "CONSTUP";
		// Regulatory Mode List
		// OFF/NTEP/CLASS3/GENERAL/LAMPLIN/R76_LOW_RES/R76_HIGH_RES
		private const String REGULAT = "REGULAT";
		// Unit ID 0 to 7 numeric chars
		private const String UID = "UID";

		// Keyboard Lock List
		// YES/NO
		private const String KYBDLK = "KYBDLK";
		private const String ZERONLY = "ZERONLY";
        private const string DECFMT = "DECFMT";
        private const string TARE100 = "TARE100";
        private const string ACCUM = "ACCUM";
        private const string CFGPWD = "CFGPWD";
        private const string SPPWD = "SPPWD";
        private const string AUXLK = "AUXLK";
        private const string MACONLY = "MACONLY";
        private const string ALPHAKB = "ALPHAKB";
        private const string NEGNET = "NEGNET";
		#endregion

		#region Constructors

        private GeneralData(XmlDocument xmlDoc, Indicator indicator) : base(xmlDoc, GeneralData.XPATH, indicator)
		{
			LoadLists();
		}

        public static GeneralData Create(XmlDocument xmlDoc, Indicator indicator)
		{
            if (instance == null)
			{
				instance = new GeneralData(xmlDoc, indicator);
			}
			return instance;
		}

        public void Dispose() {
            instance = null;
        }

		#endregion

		#region Element Implementations

		// Orb capability
		protected internal override String ObjectName()
		{
			return "General Data";
		}

		protected override void CreateMyChildren(XmlDocument xmlDoc)
		{
			// no child objects 
		}

		#endregion

		// Internal Structure Implementations

        protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
        {
            try
            {
                m_DateFormat[DEFINDEX] = GetDefaultValue(DATEFMT);
                m_DateSeparator[DEFINDEX] = GetDefaultValue(DATESEP);
                m_TimeFormat[DEFINDEX] = GetDefaultValue(TIMEFMT);
                m_TimeSeparator[DEFINDEX] = GetDefaultValue(TIMESEP);
                m_PowerupMode[DEFINDEX] = GetDefaultValue(PWRUPMD);
                m_ConsecutiveNbr[DEFINDEX] = Convert.ToInt32(GetDefaultValue(CONSNUM), CultureInfo.InvariantCulture);
                m_ConsNbrStartup[DEFINDEX] = Convert.ToInt32(GetDefaultValue(CONSTUP), CultureInfo.InvariantCulture);
                m_Regulatory[DEFINDEX] = GetDefaultValue(REGULAT);
                m_UnitID[DEFINDEX] = GetDefaultValue(UID);
                m_negativeNet[DEFINDEX] = GetDefaultValue(GeneralData.NEGNET);
                m_KeyboardLock[DEFINDEX] = GetDefaultValue(KYBDLK);
                m_ZeroOnly[DEFINDEX] = GetDefaultValue(ZERONLY);
                m_decimalFormat[DEFINDEX] = GetDefaultValue(DECFMT);
                m_truckMode[DEFINDEX] = GetDefaultValue(TARE100);
                m_accumulator[DEFINDEX] = GetDefaultValue(ACCUM);
                m_configPassword[DEFINDEX] = Int32.Parse(GetDefaultValue(CFGPWD),System.Globalization.CultureInfo.InvariantCulture);
                m_setpointPassword[DEFINDEX] = Int32.Parse(GetDefaultValue(SPPWD), System.Globalization.CultureInfo.InvariantCulture);
                m_auxKeyboardLock[DEFINDEX] = GetDefaultValue(AUXLK);
                m_macroOnly[DEFINDEX] = GetDefaultValue(MACONLY);
                m_alphaEntryKey[DEFINDEX] = GetDefaultValue(ALPHAKB);

                ((IReloadDefaults)this).ReloadDefaults();

                //default setup data does not dirty the object                
                MarkAsNotDirty();
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
            }
        }

		private void LoadLists()
		{
			// load list objects
            try
            {
                m_DateFormats = CreateTextList(DATEFMT);
                m_DateSeparators = CreateTextList(DATESEP);
                m_TimeFormats = CreateTextList(TIMEFMT);
                m_TimeSeparators = CreateTextList(TIMESEP);
                m_PowerupModes = CreateTextList(PWRUPMD);
                m_Regulatorys = CreateTextList(REGULAT);
                m_KBLockStates = CreateTextList(KYBDLK);
                m_ZeroOnlyStates = CreateTextList(ZERONLY);
                m_DecimalFormats = CreateTextList(GeneralData.DECFMT);
                m_truckModeList = CreateTextList(GeneralData.TARE100);
                m_onOffList = CreateTextList(GeneralData.ACCUM);
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
            }
		}
        
        protected internal override String GetConfigData()
        {
            StringBuilder dataBuf = new StringBuilder(IndicatorChildBase.MaxDataLength);

            dataBuf.Append(DATEFMT + EQUAL_SIGN + m_DateFormat[USRINDEX] + "\r\n");
            dataBuf.Append(DATESEP + EQUAL_SIGN + m_DateSeparator[USRINDEX] + "\r\n");
            dataBuf.Append(TIMEFMT + EQUAL_SIGN + m_TimeFormat[USRINDEX] + "\r\n");
            dataBuf.Append(TIMESEP + EQUAL_SIGN + m_TimeSeparator[USRINDEX] + "\r\n");
            dataBuf.Append(PWRUPMD + EQUAL_SIGN + m_PowerupMode[USRINDEX] + "\r\n");
            dataBuf.Append(CONSNUM + EQUAL_SIGN + m_ConsecutiveNbr[USRINDEX] + "\r\n");
            dataBuf.Append(CONSTUP + EQUAL_SIGN + m_ConsNbrStartup[USRINDEX] + "\r\n");
            dataBuf.Append(REGULAT + EQUAL_SIGN + m_Regulatory[USRINDEX] + "\r\n");
            dataBuf.Append(UID + EQUAL_SIGN + m_UnitID[USRINDEX] + "\r\n");
            dataBuf.Append(NEGNET + EQUAL_SIGN + m_negativeNet[USRINDEX] + "\r\n");

            dataBuf.Append(KYBDLK + EQUAL_SIGN + m_KeyboardLock[USRINDEX] + "\r\n");
            dataBuf.Append(ZERONLY + EQUAL_SIGN + m_ZeroOnly[USRINDEX] + "\r\n");
            dataBuf.Append(DECFMT + EQUAL_SIGN + m_decimalFormat[USRINDEX] + "\r\n");
            dataBuf.Append(TARE100 + EQUAL_SIGN + m_truckMode[USRINDEX] + "\r\n");
            dataBuf.Append(ACCUM + EQUAL_SIGN + m_accumulator[USRINDEX] + "\r\n");
            dataBuf.Append(CFGPWD + EQUAL_SIGN + m_configPassword[USRINDEX] + "\r\n");
            dataBuf.Append(SPPWD + EQUAL_SIGN + m_setpointPassword[USRINDEX] + "\r\n");
            dataBuf.Append(AUXLK + EQUAL_SIGN + m_auxKeyboardLock[USRINDEX] + "\r\n");
            dataBuf.Append(MACONLY + EQUAL_SIGN + m_macroOnly[USRINDEX] + "\r\n");
            dataBuf.Append(ALPHAKB + EQUAL_SIGN + m_alphaEntryKey[USRINDEX] + "\r\n");

            return dataBuf.ToString();
        }
		#region IReloadDefaults Members

        void IReloadDefaults.ReloadDefaults()
		{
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
            m_negativeNet[USRINDEX] = m_negativeNet[DEFINDEX];

            MarkAsDirty();
		}

		#endregion

		#region IChildPrint Members

		String IChildPrint.GetPrintData(IPrintController pc)
		{
			StringBuilder dataBuf = new StringBuilder(IndicatorChildBase.MaxPrintLength);

			// Program Features
			dataBuf.Append(pc.SectionToken + "Program Features\r\n");

			dataBuf.Append(pc.ElementToken + "Program\r\n");

			dataBuf.Append("Date Format: " + DateFormat.ToString() + "\r\n");

			dataBuf.Append("Date Separator: " + DateSeparator + "\r\n");

			dataBuf.Append("Time Format: " + TimeFormat.ToString() + "\r\n");

			dataBuf.Append("Time Separator: " + TimeSeparator + "\r\n");

			dataBuf.Append("Powerup Mode: " + PowerupMode + "\r\n");

			// ConsecutiveNumber
			dataBuf.Append("Consecutive Number: " + ConsecutiveNumber.ToString() + "\r\n");

			dataBuf.Append("Consecutive Number Startup: " + ConsNumberStartup.ToString() + "\r\n");

			dataBuf.Append("Regulatory Mode: " + Regulatory + "\r\n");

			dataBuf.Append("Unit ID: " + UnitID + "\r\n");

			dataBuf.Append("Decimal Format: " + DecimalFormat + "\r\n");

			dataBuf.Append("\r\n");
			//// Keyboard Lock
			dataBuf.Append("Keyboard Lock: " + KeyboardLock + "\r\n");

			//// Zero Key Only
			dataBuf.Append("Zero Key Only: " + ZeroOnly + "\r\n");
            dataBuf.Append("Negative Net: " + NegativeNet + "\r\n");

            dataBuf.Append("Truck Mode: " + TruckMode + "\r\n");

            dataBuf.Append("Accumulator Enable: " + Accumulator + "\r\n");

            dataBuf.Append("Auxiliary Keykoard Disable: " + AuxiliaryKeyboard + "\r\n");
            dataBuf.Append("Disable All Except Macro Keys: " + MacroOnly + "\r\n");
            dataBuf.Append("Alpha Entry Key Enable: " + AlphaEntry + "\r\n");
            
            dataBuf.Append("Configuration and Setpoint Passwords are not printed for security reasons.\r\n");

			return dataBuf.ToString();
		}

        #endregion

        #region IIndicatorChild Members

        public override Boolean Load(ListDictionary dicConfig)
        {
            bool retval = false;
            if (dicConfig != null)
            {
                // program
                LoadParmValueArray(dicConfig, m_DecimalFormats, DECFMT, m_decimalFormat);
                LoadParmValueArray(dicConfig, m_DateFormats, DATEFMT, m_DateFormat);
                LoadParmValueArray(dicConfig, m_DateSeparators, DATESEP, m_DateSeparator);
                LoadParmValueArray(dicConfig, m_TimeFormats, TIMEFMT, m_TimeFormat);
                LoadParmValueArray(dicConfig, m_TimeSeparators, TIMESEP, m_TimeSeparator);
                LoadParmValueArray(dicConfig, m_PowerupModes, PWRUPMD, m_PowerupMode);

                LoadParmValueArray(dicConfig, m_Regulatorys, REGULAT, m_Regulatory);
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
                LoadParmValueArray(dicConfig, NegativeNetList, NEGNET, m_negativeNet);

                MarkAsNotDirty();
                retval = true;
            }
            return retval;
        }

        public override Boolean GetFromIndicator(IIndicatorComm IndicatorComm)
		{
			bool retval = true;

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
            LoadParmValueArray(IndicatorComm, NEGNET, m_negativeNet);

			this.MarkAsDirty();

			return retval;
		}

		#endregion
	}
	#endregion // GENERAL

}
