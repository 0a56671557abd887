/*
 * Holds the indicator's general program settings (consecutive numbers, unit ID, regulatory mode,
 * auto-zero, standby delay and five front-panel key states) as one cached instance. Each setting
 * lives in a two-slot array: the DEFINDEX slot holds the factory default read from the XML
 * dataset, and the USRINDEX slot holds the working value used by the properties, GetConfigData and
 * the print output. Construction builds static text lists that translate stored codes to display
 * text. LoadFactoryDefaults fills both slots, Load or GetFromIndicator later replace them, and
 * setters validate input and mark the object dirty.
 */
using System;
using System.Collections.Specialized;
using System.Text;
using System.Xml;
using System.Globalization;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev320
{
    /// <summary>
    /// Summary description for GeneralData.
    /// </summary>
    public sealed class GeneralData : IndicatorChildBase , IReloadDefaults, IChildPrint, IDisposable
    {
        /// <summary>
        /// Static, so every instance shares them, and each constructor call rebuilds them; they map
        /// between the machine codes kept in the arrays and the text shown to users.
        /// </summary>
        private static TextList m_RegulatoryAgencyList = null;
        private static TextList m_PushButtonList = null;
        private static TextList m_AutoZeroList = null;
        /// <summary>
        /// Set by Create and cleared only by Dispose.
        /// </summary>
        private static GeneralData m_singletonInstance = null;

        /// <summary>
        /// XPath of the General dataset, passed to the base constructor to locate this object's
        /// defaults and lists.
        /// </summary>
        const string XPATH = "//Revolution/Indicator/Dataset[@type='General']";

        #region constants
        /// <summary>
        /// Upper bounds enforced by the property setters; the lower bound is 0 for these numbers
        /// and 1 for the standby delay.
        /// </summary>
        const Int32 MAX_CONSNBR_VALUE				= 999999;
        const Int32 MAX_UNIT_ID_VALUE               = 999999;
        const Int32 MAX_STANDBY_VALUE               = 120;

        // XML mapped variables
        const string CONSNUM						= "CONSNUM";
        /// <summary>
        /// These names, with CONSNUM above, are the keys used to read defaults, text lists,
        /// configuration dictionaries and indicator values, and they are written verbatim into
        /// GetConfigData output.
        /// </summary>
        const string CONSTUP						= "CONSTUP";
        const string REGULAT						= "REGULAT";
        const string UID							= "UID";
        const string AUTOZERO						= "AUTOZERO";
        const string STNDBY                         = "STNDBY";

        // PushButton mapped variables
        const string PSB_ZERO						= "PSB.ZERO";
        /// <summary>
        /// All five key settings share one text list, which LoadLists builds from the PSB.ZERO
        /// entry only.
        /// </summary>
        const string PSB_GROSSNET					= "PSB.GRSNET";
        const string PSB_TARE						= "PSB.TARE";
        const string PSB_UNITS						= "PSB.UNITS";
        const string PSB_PRINT						= "PSB.PRINT";

        #endregion

        #region Private member variables
        // Consecutive variables
        Int32[] m_ConsecutiveNbr					= new Int32[2];
        /// <summary>
        /// Every array in this region has two slots: DEFINDEX for the factory default and USRINDEX
        /// for the working value; ReloadDefaults copies the first into the second.
        /// </summary>
        Int32[] m_ConsNbrStartup					= new Int32[2];
        Int32[] m_UnitID							= new Int32[2];
        String[] m_RegulatoryAgency					= new String[2];
        String[] m_autoZero                         = new String[2];
        Int32[] m_StandbyDelay                      = new Int32[2];
        // Push Button variables
        String[] m_psbZero							= new String[2];
        String[] m_psbGrossNet						= new String[2];
        String[] m_psbTare							= new String[2];
        String[] m_psbUnits							= new String[2];
        String[] m_psbPrint							= new String[2];
        #endregion

        #region Constructors/Create/Dispose
		/// <summary>
		/// Private so instances come only through Create; LoadLists runs after the base constructor
		/// and replaces the shared static lists.
		/// </summary>
		private GeneralData(XmlDocument xmlDoc, IIndicator indicator) : base(xmlDoc, XPATH, indicator)
		{
            LoadLists();
		}

		/// <summary>
		/// Returns the cached instance when one exists and then ignores both arguments; a new
		/// instance is built only after Dispose has cleared the cache.
		/// </summary>
		public static GeneralData Create(XmlDocument xmlDoc, IIndicator indicator)
		{
			if (m_singletonInstance == null)
				m_singletonInstance = new GeneralData(xmlDoc, indicator);

			return m_singletonInstance;
		}
		/// <summary>
		/// Only drops the cached reference so the next Create builds a new object; the static text
		/// lists stay until a later constructor replaces them.
		/// </summary>
		public void Dispose()
		{
			m_singletonInstance = null;
		}
        #endregion

        #region Child Virtual Overrides
        protected internal override string ObjectName()
        {
            return "General Data";
        }

		protected override void CreateMyChildren(XmlDocument xmlDoc)
		{
		}
        /// <summary>
        /// Int32.Parse throws on a missing or non-numeric default; the catch only traces it, so the
        /// remaining fields, the copy into the working slots and the dirty reset are all skipped.
        /// </summary>
        protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
        {
            try
            {
                m_ConsecutiveNbr[DEFINDEX] = Int32.Parse(GetDefaultValue(CONSNUM), CultureInfo.InvariantCulture);
                m_ConsNbrStartup[DEFINDEX] = Int32.Parse(GetDefaultValue(CONSTUP), CultureInfo.InvariantCulture);
                m_UnitID[DEFINDEX]		 = Int32.Parse(GetDefaultValue(UID), CultureInfo.InvariantCulture);
                m_RegulatoryAgency[DEFINDEX]= GetDefaultValue(REGULAT);
                m_autoZero[DEFINDEX]		 = GetDefaultValue(AUTOZERO);
                m_StandbyDelay[DEFINDEX]   =	Int32.Parse(GetDefaultValue(STNDBY), CultureInfo.InvariantCulture);
				m_psbZero[DEFINDEX]		 = GetDefaultValue(PSB_ZERO);
				m_psbGrossNet[DEFINDEX]	 = GetDefaultValue(PSB_GROSSNET);
				m_psbTare[DEFINDEX]		 = GetDefaultValue(PSB_TARE);
				m_psbUnits[DEFINDEX]		 = GetDefaultValue(PSB_UNITS);
				m_psbPrint[DEFINDEX]		 = GetDefaultValue(PSB_PRINT);

                ((IReloadDefaults)this).ReloadDefaults();
                MarkAsNotDirty();

            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Builds each list from the human-readable and machine-readable values stored under the
        /// setting's key. A failure is traced, and any list not yet assigned keeps its previous
        /// value, which is null on the first construction.
        /// </summary>
        private void LoadLists()
        {
            try
            {
                m_RegulatoryAgencyList = new TextList(GetHRValue(REGULAT),GetMRValue(REGULAT));
                m_PushButtonList = new TextList(GetHRValue(PSB_ZERO),GetMRValue(PSB_ZERO));
				m_AutoZeroList = new TextList(GetHRValue(AUTOZERO),GetMRValue(AUTOZERO));
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.ToString());
            }
        }

		/// <summary>
		/// Serialises the working slots as NAME=value lines ending in CRLF, in a fixed order; a
		/// consecutive number of 42 gives "CONSNUM=42". List-backed settings are written as stored
		/// codes, not display text. MaxDataLength only sets the initial buffer capacity.
		/// </summary>
		protected internal override string GetConfigData()
		{
			StringBuilder sb = new StringBuilder(MaxDataLength);
			sb.Append(CONSNUM + "=" + m_ConsecutiveNbr[USRINDEX].ToString() + "\r\n");
			sb.Append(CONSTUP + "=" + m_ConsNbrStartup[USRINDEX].ToString() + "\r\n");
			sb.Append(UID + "=" + m_UnitID[USRINDEX].ToString() + "\r\n");
			sb.Append(REGULAT + "=" + m_RegulatoryAgency[USRINDEX] + "\r\n");
			sb.Append(AUTOZERO + "=" + m_autoZero[USRINDEX] + "\r\n");
			sb.Append(STNDBY + "=" + m_StandbyDelay[USRINDEX].ToString() + "\r\n");
			sb.Append(PSB_ZERO + "=" + m_psbZero[USRINDEX] + "\r\n");
			sb.Append(PSB_GROSSNET + "=" + m_psbGrossNet[USRINDEX] + "\r\n");
			sb.Append(PSB_TARE + "=" + m_psbTare[USRINDEX] + "\r\n");
			sb.Append(PSB_UNITS + "=" + m_psbUnits[USRINDEX] + "\r\n");
			sb.Append(PSB_PRINT + "=" + m_psbPrint[USRINDEX] + "\r\n");

			return sb.ToString();
		}

		/// <summary>
		/// Gathers one message per empty default and per text list with one or fewer entries,
		/// traces them all in a single write, and returns false if any were found; no field is
		/// changed.
		/// </summary>
		private bool VerifyParameters()
		{
			bool bResult = true;
			StringBuilder sb = new StringBuilder();

			if (m_ConsecutiveNbr[DEFINDEX].ToString().Length == 0)
				sb.Append("Empty Parameter - " + CONSNUM + "\n");
			if (m_ConsNbrStartup[DEFINDEX].ToString().Length == 0)
				sb.Append("Empty Parameter - " + CONSTUP + "\n");
			if (m_UnitID[DEFINDEX].ToString().Length == 0)
				sb.Append("Empty Parameter - " + UID + "\n");
			if (m_RegulatoryAgency[DEFINDEX].ToString().Length == 0)
				sb.Append("Empty Parameter - " + REGULAT + "\n");
			if (m_autoZero[DEFINDEX].ToString().Length == 0)
				sb.Append("Empty Parameter - " + AUTOZERO + "\n");
			if (m_StandbyDelay[DEFINDEX].ToString().Length == 0)
				sb.Append("Empty Parameter - " + STNDBY + "\n");
			if (m_psbZero[DEFINDEX].ToString().Length == 0)
				sb.Append("Empty Parameter - " + PSB_ZERO + "\n");
			if (m_psbGrossNet[DEFINDEX].ToString().Length == 0)
				sb.Append("Empty Parameter - " + PSB_GROSSNET + "\n");
			if (m_psbTare[DEFINDEX].ToString().Length == 0)
				sb.Append("Empty Parameter - " + PSB_TARE + "\n");
			if (m_psbUnits[DEFINDEX].ToString().Length == 0)
				sb.Append("Empty Parameter - " + PSB_UNITS + "\n");
			if (m_psbPrint[DEFINDEX].ToString().Length == 0)
				sb.Append("Empty Parameter - " + PSB_PRINT + "\n");

			//
			// Textlist Check
			//
			if (m_RegulatoryAgencyList.Count <= 1)
				sb.Append("Empty Textlist  - " + REGULAT + "\n");
			if (m_PushButtonList.Count <= 1)
				sb.Append("Empty Textlist  - " + PSB_ZERO + "\n");
			if (m_AutoZeroList.Count <= 1)
				sb.Append("Empty Textlist  - " + AUTOZERO+ "\n");

			if (sb.Length > 0)
			{
				System.Diagnostics.Trace.WriteLine(sb.ToString());
				bResult = false;
			}
			return bResult;
		}
        #endregion

        #region IReloadDefaults Interface
        /// <summary>
        /// Copies every default slot into the working slot, discarding user edits, then marks the
        /// object dirty.
        /// </summary>
        void IReloadDefaults.ReloadDefaults()
        {
            m_ConsecutiveNbr[USRINDEX]	= m_ConsecutiveNbr[DEFINDEX];
            m_ConsNbrStartup[USRINDEX]	= m_ConsNbrStartup[DEFINDEX];
            m_RegulatoryAgency[USRINDEX]= m_RegulatoryAgency[DEFINDEX];
            m_UnitID[USRINDEX]            = m_UnitID[DEFINDEX];
            m_autoZero[USRINDEX]          = m_autoZero[DEFINDEX];
            m_StandbyDelay[USRINDEX]      = m_StandbyDelay[DEFINDEX];
            m_psbZero[USRINDEX]			= m_psbZero[DEFINDEX];
            m_psbGrossNet[USRINDEX]		= m_psbGrossNet[DEFINDEX];
            m_psbTare[USRINDEX]			= m_psbTare[DEFINDEX];
            m_psbUnits[USRINDEX]			= m_psbUnits[DEFINDEX];
            m_psbPrint[USRINDEX]			= m_psbPrint[DEFINDEX];
            MarkAsDirty();
        }
        #endregion

        #region IChildPrint Interface
        /// <summary>
        /// Reads through the public properties, so list-backed settings print as display text
        /// rather than codes; the controller's section and element tokens prefix the two headings.
        /// </summary>
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            StringBuilder sb = new StringBuilder(MaxPrintLength);
            sb.Append(pc.SectionToken + "Program Features\r\n");
            sb.Append(pc.ElementToken + "Program\r\n");
            sb.Append("Consecutive Number: " + ConsecutiveNumber.ToString() + "\r\n");
            sb.Append("Consecutive Number Startup: " + ConsNumberStartup.ToString() + "\r\n");
            sb.Append("Unit ID: " + UnitID.ToString() + "\r\n");
            sb.Append("Regulatory Mode: " + RegulatoryAgency + "\r\n");
            sb.Append("AutoZero: " + AutoZero + "\r\n");
            sb.Append("Standby Mode Delay: " + StandbyDelay.ToString() + "\r\n");
            sb.Append("\r\n");
            sb.Append("Zero Key Enabled: " + ZeroKeyEnabled + "\r\n");
            sb.Append("Gross/Net Key Enabled: " + GrossNetKeyEnabled + "\r\n");
            sb.Append("Tare Key Enabled: " + TareKeyEnabled + "\r\n");
            sb.Append("Units Key Enabled: " + UnitsKeyEnabled + "\r\n");
            sb.Append("Print Key Enabled: " + PrintKeyEnabled + "\r\n");

            return sb.ToString();
        }

        #endregion

        #region IIndicatorParameters Interface
        /// <summary>
        /// A null dictionary returns false and changes nothing. Text lists go with list-backed
        /// settings and null with numeric ones; unlike GetFromIndicator, the object ends marked not
        /// dirty.
        /// </summary>
        public override bool Load(System.Collections.Specialized.ListDictionary dicConfig)
        {
            bool bResult = false;
            if (dicConfig != null)
            {
                LoadParmValueArray(dicConfig, null, CONSNUM, m_ConsecutiveNbr);
				LoadParmValueArray(dicConfig, null, CONSTUP, m_ConsNbrStartup);
				LoadParmValueArray(dicConfig, m_RegulatoryAgencyList, REGULAT, m_RegulatoryAgency);
				LoadParmValueArray(dicConfig, null, UID, m_UnitID);
				LoadParmValueArray(dicConfig, m_AutoZeroList, AUTOZERO, m_autoZero);
				LoadParmValueArray(dicConfig, null, STNDBY, m_StandbyDelay);
				LoadParmValueArray(dicConfig, m_PushButtonList, PSB_ZERO, m_psbZero);
				LoadParmValueArray(dicConfig, m_PushButtonList, PSB_GROSSNET, m_psbGrossNet);
				LoadParmValueArray(dicConfig, m_PushButtonList, PSB_TARE, m_psbTare);
				LoadParmValueArray(dicConfig, m_PushButtonList, PSB_UNITS, m_psbUnits);
				LoadParmValueArray(dicConfig, m_PushButtonList, PSB_PRINT, m_psbPrint);
				MarkAsNotDirty();
                bResult = true;
            }

            return bResult;
        }

        /// <summary>
        /// Uses the same keys as Load but passes no text lists, always returns true, and leaves the
        /// object marked dirty.
        /// </summary>
        public override bool GetFromIndicator(IIndicatorComm IndicatorComm)
        {
            bool bResult = true;

            LoadParmValueArray(IndicatorComm, CONSNUM, m_ConsecutiveNbr);
            LoadParmValueArray(IndicatorComm, CONSTUP, m_ConsNbrStartup);
            LoadParmValueArray(IndicatorComm, REGULAT, m_RegulatoryAgency);
			LoadParmValueArray(IndicatorComm, UID, m_UnitID);
			LoadParmValueArray(IndicatorComm, AUTOZERO, m_autoZero);
            LoadParmValueArray(IndicatorComm, STNDBY, m_StandbyDelay);
			LoadParmValueArray(IndicatorComm, PSB_ZERO, m_psbZero);
			LoadParmValueArray(IndicatorComm, PSB_GROSSNET, m_psbGrossNet);
			LoadParmValueArray(IndicatorComm, PSB_TARE, m_psbTare);
			LoadParmValueArray(IndicatorComm, PSB_UNITS, m_psbUnits);
			LoadParmValueArray(IndicatorComm, PSB_PRINT, m_psbPrint);


            MarkAsDirty();
            return bResult;
        }
        #endregion

        #region Properties
        /// <summary>
        /// These three properties expose the shared static lists, the same ones the list-backed
        /// properties below use for translation.
        /// </summary>
        public TextList RegulatoryList
        {
            get { return m_RegulatoryAgencyList; }
        }

        public TextList PushButtonList
        {
            get { return m_PushButtonList; }
        }
        public TextList AutoZeroList
        {
            get { return m_AutoZeroList; }
        }

        /// <summary>
        /// Accepts 0 to 999999 inclusive; -1 or 1000000 throws ArgumentOutOfRangeException and
        /// leaves the working value unchanged.
        /// </summary>
        public Int32 ConsecutiveNumber { 
            get { return m_ConsecutiveNbr[USRINDEX]; }
            set {
                if ((value < 0) || (value > MAX_CONSNBR_VALUE))
                    throw new System.ArgumentOutOfRangeException("Value out of range");

                m_ConsecutiveNbr[USRINDEX] = value; MarkAsDirty(); 
            }
        }
        public Int32 ConsNumberStartup {
            get { return m_ConsNbrStartup[USRINDEX]; }
            set 
            {
                if ((value < 0) || (value > MAX_CONSNBR_VALUE))
                    throw new System.ArgumentOutOfRangeException("Value out of range");

                m_ConsNbrStartup[USRINDEX] = value; MarkAsDirty(); 
            }
        }
        /// <summary>
        /// The getter turns the stored code into display text. The setter turns display text back
        /// into a code, treats an empty result as not found, and throws without changing the stored
        /// value.
        /// </summary>
        public String RegulatoryAgency { 
            get { return m_RegulatoryAgencyList.GetHumanReadable(m_RegulatoryAgency[USRINDEX]); }
            set { 
                String s = m_RegulatoryAgencyList.GetMachineReadable(value);
                if (s.Length > 0)
                {
                    m_RegulatoryAgency[USRINDEX] = s; MarkAsDirty(); 
                }
                else
                {
                    throw new System.ArgumentOutOfRangeException("Value out of range");
                }
            }
        }
        /// <summary>
        /// Same 0 to 999999 range as the consecutive numbers, checked against its own constant.
        /// </summary>
        public Int32 UnitID { 
            get { return m_UnitID[USRINDEX]; } 
            set 
            {
                if ((value < 0) || (value > MAX_UNIT_ID_VALUE))
                    throw new System.ArgumentOutOfRangeException("Value out of range");

                m_UnitID[USRINDEX] = value; MarkAsDirty(); 
            }
        }
        /// <summary>
        /// Same translation and rejection rule as RegulatoryAgency, using the auto-zero list.
        /// </summary>
        public string AutoZero { 
            get { return m_AutoZeroList.GetHumanReadable(m_autoZero[USRINDEX]); } 
            set {
                string s = m_AutoZeroList.GetMachineReadable(value);
                if (s.Length > 0)
                {
                    m_autoZero[USRINDEX] = s; MarkAsDirty(); 
                }
                else
                {
                    throw new System.ArgumentOutOfRangeException("Value out of range");
                }
            }
        }
        /// <summary>
        /// Unlike the other numeric settings, zero is rejected: valid values are 1 to 120, so both
        /// 0 and 121 throw.
        /// </summary>
        public Int32 StandbyDelay { 
            get { return m_StandbyDelay[USRINDEX]; }
            set {
                if ((value <= 0) || (value > MAX_STANDBY_VALUE))
                    throw new System.ArgumentOutOfRangeException("Value out of range");

                m_StandbyDelay[USRINDEX] = value; MarkAsDirty(); 
            }
        }

		/// <summary>
		/// This and the four key properties below translate through the same list, so a display
		/// text valid for one key is valid for all of them.
		/// </summary>
		public string ZeroKeyEnabled { 
			get { return m_PushButtonList.GetHumanReadable(m_psbZero[USRINDEX]); }
			set 
                {
                    string s = m_PushButtonList.GetMachineReadable(value);
                    if (s.Length > 0)
                    {
                        m_psbZero[USRINDEX] = s; MarkAsDirty();
                    }
                    else
                        throw new System.ArgumentOutOfRangeException("Value out of range");
                }
        }
		public string GrossNetKeyEnabled {
			get { return m_PushButtonList.GetHumanReadable(m_psbGrossNet[USRINDEX]); } 
            set
            {
                string s = m_PushButtonList.GetMachineReadable(value);
                if (s.Length > 0)
                {
                    m_psbGrossNet[USRINDEX] = s; MarkAsDirty();
                }
                else
                    throw new System.ArgumentOutOfRangeException("Value out of range");
            }
		}
		public string TareKeyEnabled {
			get { return m_PushButtonList.GetHumanReadable(m_psbTare[USRINDEX]); } 
            set 
                {
                    string s = m_PushButtonList.GetMachineReadable(value);
                    if (s.Length > 0)
                    {
                        m_psbTare[USRINDEX] = s; MarkAsDirty(); 
                    }
                    else
                        throw new System.ArgumentOutOfRangeException("Value out of range");
                }
		}
		public string UnitsKeyEnabled {
			get { return m_PushButtonList.GetHumanReadable(m_psbUnits[USRINDEX]); }
            set 
            {
                string s = m_PushButtonList.GetMachineReadable(value);
                if (s.Length > 0)
                {
                    m_psbUnits[USRINDEX] = s; MarkAsDirty(); 
                }
                else
                    throw new System.ArgumentOutOfRangeException("Value out of range");
            }
		}
		public string PrintKeyEnabled {
			get { return m_PushButtonList.GetHumanReadable(m_psbPrint[USRINDEX]); }
            set
            {
                string s = m_PushButtonList.GetMachineReadable(value);
                if (s.Length > 0)
                {
                    m_psbPrint[USRINDEX] = s; MarkAsDirty(); 
                }
                else
                    throw new System.ArgumentOutOfRangeException("Value out of range");
            }
		}
        #endregion


    }
}
