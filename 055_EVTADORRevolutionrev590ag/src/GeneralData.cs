/*
 * Holds the indicator's program-feature settings (consecutive numbers, powerup, standby, unit ID,
 * display and hold settings) for editing in a property grid. Each setting lives in a two-slot
 * array. One slot holds the factory default read from the XML dataset, and the other holds the
 * user's working value. LoadFactoryDefaults fills the default slots and copies them across. The
 * property setters, Load and GetFromIndicator change only the working slots. Mode settings are
 * stored as machine-readable codes and shown through shared TextList lookups. GetConfigData and
 * GetPrintData render the working slots as KEY=value lines and as a printed report.
 */
#region Using Directives

using System;
using System.Collections.Specialized;
using System.Text;
using System.Xml;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

#endregion

namespace EVTADOR.Revolution.rev590ag
{
    /// <summary>
    /// Collects all of the Program Features that can be changed by the user
    /// The user will view and edit this data through the property grid.
    /// The indicator returns back a "config file" containging all of the configurable parameters.
    /// </summary>
    [TypeConverter(typeof(EVTADOR.Revolution.Library.ExpandableObjectConverter))]
    [Serializable()]
    public sealed class GeneralData:IndicatorChildBase, IReloadDefaults, IChildPrint, IDisposable
	{

        /// <summary>
        /// Every setting array has two entries. DEFINDEX holds the factory default, and USRINDEX
        /// holds the working value that the properties, config output and printing read.
        /// </summary>
        private int[] m_ConsecutiveNbr = new Int32[2];
        private int[] m_ConsNbrStartup = new Int32[2];
        private string[] m_Regulatory = new String[2];
        private string[] m_PowerupMode = new String[2];
        private int[] m_StandbyDelay = new Int32[2];
        private int[] m_UnitID = new Int32[2];
        private string[] m_LastMode = new String[2];
        private string[] _displayMode = new String[2];
        private int[] _holdDelta = new Int32[2];
        private int[] _sampleTime = new Int32[2];

        // Options
        private static TextList m_Regulatorys;
        
        /// <summary>
        /// Static lookup lists pair display choices with stored codes. They are shared by every
        /// instance and rebuilt by LoadLists each time a GeneralData is constructed.
        /// </summary>
        private static TextList m_PowerupModes;
        private static TextList m_LastModes;
        private static TextList _displayModes;

        /// <summary>
        /// Shared instance handed out by Create and cleared by Dispose.
        /// </summary>
        private static GeneralData m_singletonInstance = null;

        // XML
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='General']";

        /// <summary>
        /// Upper limits checked by the setters; the lower limits are written inline in each setter.
        /// </summary>
        private const int MAX_UNIT_ID = 9999999;
        private const int MAX_CONSNBR_VALUE = 9999999;
        private const int MAX_STANDBY_VALUE = 120;

        /// <summary>
        /// Parameter keys passed to GetDefaultValue and to the LoadParmValueArray calls in
        /// GetFromIndicator; GetConfigData, Load and LoadLists write the same names as literals, so
        /// a rename must be made in all of them.
        /// </summary>
        private const string CONSNUM    = "CONSNUM";
        private const string CONSTUP    = "CONSTUP";
        private const string REGULAT    = "REGULAT";
        private const string PWRUPMD    = "PWRUPMD";
        private const string SBYDLY     = "SBYDLY";
        private const string UID        = "UID";
        private const string LSTMOD     = "LSTMOD";
        private const string DISPMOD    = "DISPMOD";
        private const string HOLD_DELTA = "HOLD_DELTA";
        private const string SAMPTIME   = "SAMPTIME";

        /// <summary>
        /// The first call constructs the instance from its arguments. Later calls ignore their
        /// arguments and return that same object until Dispose clears the reference.
        /// </summary>
        public static GeneralData Create(XmlDocument xmlDoc, IIndicator indicator)
        {
            if (m_singletonInstance == null)
            {
                m_singletonInstance = new GeneralData(xmlDoc, indicator);
            }
            return m_singletonInstance;
        }

        //constructor
        GeneralData(XmlDocument xmlDoc, IIndicator indicator) :
            base(xmlDoc, XPATH, indicator)
		{
			// Runs after the base constructor, building the choice lists the mode properties
			// translate through.
			LoadLists();
		}

        //=====================
        // IDisposable
        //=====================
        public void Dispose()
        {
            // Only the static reference is cleared, so the next Create call builds a fresh
            // instance; nothing else on this object is released.
            m_singletonInstance = null;
        }

		protected internal override string ObjectName() { return "General Data"; }

		protected override void CreateMyChildren(XmlDocument xmlDoc) { }

        protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
		{
			// Numeric defaults are parsed with the invariant culture. If any read or conversion
			// throws, the exception is traced and the fields after it keep their previous values.
			try
			{
                m_ConsecutiveNbr[DEFINDEX] =Convert.ToInt32(this.GetDefaultValue(CONSNUM), CultureInfo.InvariantCulture);
                m_ConsNbrStartup[DEFINDEX] =Convert.ToInt32(this.GetDefaultValue(CONSTUP), CultureInfo.InvariantCulture);
                m_Regulatory[DEFINDEX] = this.GetDefaultValue(REGULAT);
                m_PowerupMode[DEFINDEX] = this.GetDefaultValue(PWRUPMD);
                m_StandbyDelay[DEFINDEX] = Convert.ToInt32(this.GetDefaultValue(SBYDLY), CultureInfo.InvariantCulture);
                m_UnitID[DEFINDEX] = Convert.ToInt32(this.GetDefaultValue(UID), CultureInfo.InvariantCulture);
                m_LastMode [DEFINDEX] = this.GetDefaultValue(LSTMOD);
                _displayMode[DEFINDEX] = this.GetDefaultValue(DISPMOD);
                _holdDelta[DEFINDEX] = Convert.ToInt32(this.GetDefaultValue(HOLD_DELTA), CultureInfo.InvariantCulture);
                _sampleTime[DEFINDEX] = Convert.ToInt32(this.GetDefaultValue(SAMPTIME), CultureInfo.InvariantCulture);
 
                ((IReloadDefaults) this).ReloadDefaults();
                this.MarkAsNotDirty();
			}
			catch(Exception e)
			{
                System.Diagnostics.Trace.WriteLine(e.ToString());
			}
        }

		private void LoadLists()
		{
			try
			{
				// Each list is built from the two value sets that GetHRValue and GetMRValue return
				// for the same key; an exception is traced and leaves the lists after it as they
				// were.
				m_Regulatorys = new TextList(this.GetHRValue ("REGULAT"), this.GetMRValue ("REGULAT"));
				m_PowerupModes = new TextList(this.GetHRValue ("PWRUPMD"), this.GetMRValue ("PWRUPMD"));
				m_LastModes = new TextList(this.GetHRValue ("LSTMOD"), this.GetMRValue ("LSTMOD"));
                _displayModes = new TextList(this.GetHRValue("DISPMOD"), this.GetMRValue("DISPMOD"));
			}
			catch(Exception e)
			{
                System.Diagnostics.Trace.WriteLine(e.ToString());
            }
        }

        protected internal override string GetConfigData()
        {
            // Emits one KEY=value line per setting, each ending in CRLF, from the working slots.
            // Mode settings are written as their stored codes, not the text shown in the grid. For
            // example, a StandbyDelay of 30 produces "SBYDLY=30\r\n".
            StringBuilder sb = new StringBuilder(MaxDataLength);
            sb.Append("CONSNUM=" + m_ConsecutiveNbr[USRINDEX].ToString() + "\r\n");
            sb.Append("CONSTUP=" + m_ConsNbrStartup[USRINDEX].ToString() + "\r\n");
            sb.Append("REGULAT=" + m_Regulatory[USRINDEX].ToString() + "\r\n");
            sb.Append("PWRUPMD=" + m_PowerupMode[USRINDEX].ToString() + "\r\n");
            sb.Append("SBYDLY="  + m_StandbyDelay[USRINDEX].ToString() + "\r\n");
            sb.Append("UID="     + m_UnitID[USRINDEX].ToString() + "\r\n");
            sb.Append("LSTMOD="  + m_LastMode[USRINDEX].ToString() + "\r\n");
            sb.Append("DISPMOD=" + _displayMode[USRINDEX] + "\r\n");
            sb.Append("HOLD_DELTA=" + _holdDelta[USRINDEX].ToString(CultureInfo.InvariantCulture) + "\r\n");
            sb.Append("SAMPTIME=" + _sampleTime[USRINDEX].ToString(CultureInfo.InvariantCulture) + "\r\n");
            return sb.ToString();
        }

        // IReloadDefaults interface
        void IReloadDefaults.ReloadDefaults()
        {
            // Overwrites every working value with its factory default. The default slots must be
            // filled first, as LoadFactoryDefaults does, or the working values become zeros and
            // nulls.
            m_ConsecutiveNbr[USRINDEX] = m_ConsecutiveNbr[DEFINDEX];
            m_ConsNbrStartup[USRINDEX] = m_ConsNbrStartup[DEFINDEX];
            m_Regulatory[USRINDEX] = m_Regulatory[DEFINDEX];
            m_PowerupMode[USRINDEX] = m_PowerupMode[DEFINDEX];
            m_StandbyDelay[USRINDEX] = m_StandbyDelay[DEFINDEX];
            m_UnitID[USRINDEX] = m_UnitID[DEFINDEX];
            m_LastMode[USRINDEX] = m_LastMode[DEFINDEX];
            _displayMode[USRINDEX] = _displayMode[DEFINDEX];
            _holdDelta[USRINDEX] = _holdDelta[DEFINDEX];
            _sampleTime[USRINDEX] = _sampleTime[DEFINDEX];

            // Marked dirty because the working values may now differ from what was last loaded.
            MarkAsDirty();
        }

        #region IChildPrint Members

        string IChildPrint.GetPrintData(IPrintController pc)
        {
            // Reads through the public properties, so mode settings print as display text rather
            // than codes; the section and element prefixes come from the print controller.
            StringBuilder sb = new StringBuilder(MaxPrintLength);
            sb.Append(pc.SectionToken + "Program Features\r\n");
            sb.Append(pc.ElementToken + "Program\r\n");
            sb.Append("Consecutive Number: " + this.ConsecutiveNumber.ToString() + "\r\n");
            sb.Append("Consecutive Number Startup: " + this.ConsNumberStartup.ToString() + "\r\n");
            sb.Append("Regulatory Mode: " + this.Regulatory + "\r\n");
            sb.Append("Powerup Mode: " + this.PowerupMode + "\r\n");
            sb.Append("Standby Mode Delay: " + this.StandbyDelay.ToString() + "\r\n");
            sb.Append("Unit ID: " + this.UnitID.ToString() + "\r\n");
            // A blank line splits the report into two groups.
            sb.Append("\r\n");
            sb.Append("Resume Last Mode: " + this.LastMode + "\r\n");
            sb.Append("Display Mode: " + this.DisplayMode + "\r\n");
            sb.Append("Hold Delta: " + this.HoldDelta.ToString() + "\r\n");
            sb.Append("Sample Time: " + this.SampleTime.ToString() + "\r\n");
            return sb.ToString();
        }

        #endregion

        public override bool Load(ListDictionary dicConfig)
        {
            // Returns false only when no dictionary is given. Otherwise every setting is read and
            // the object is marked clean, since the working values now match the loaded
            // configuration.
            bool rc = false;

            if (dicConfig != null)
            {
                this.LoadParmValueArray(dicConfig, null, "CONSNUM", m_ConsecutiveNbr);
                this.LoadParmValueArray(dicConfig, null, "CONSTUP", m_ConsNbrStartup);
                // Mode settings pass their TextList to LoadParmValueArray, while numeric settings
                // pass null.
                this.LoadParmValueArray(dicConfig, m_PowerupModes, "PWRUPMD", m_PowerupMode);
                this.LoadParmValueArray(dicConfig, m_Regulatorys, "REGULAT", m_Regulatory);
                this.LoadParmValueArray(dicConfig, null, "SBYDLY", m_StandbyDelay);
                this.LoadParmValueArray(dicConfig, null, "UID", m_UnitID);
                this.LoadParmValueArray(dicConfig, m_LastModes, "LSTMOD", m_LastMode);
                this.LoadParmValueArray(dicConfig, _displayModes, "DISPMOD", _displayMode);
                this.LoadParmValueArray(dicConfig, null, "HOLD_DELTA", _holdDelta);
                this.LoadParmValueArray(dicConfig, null, "SAMPTIME", _sampleTime);
                MarkAsNotDirty();
                rc = true;
            }
			return(rc);
		}

		public override bool GetFromIndicator(IIndicatorComm IndicatorComm)
		{
            // Always reports success. Unlike Load, the values read from the indicator are marked
            // dirty, so they count as unsaved changes.
            bool rc = true;

            this.LoadParmValueArray(IndicatorComm, PWRUPMD, m_PowerupMode);
            this.LoadParmValueArray(IndicatorComm, CONSNUM, m_ConsecutiveNbr);
            this.LoadParmValueArray(IndicatorComm, CONSTUP, m_ConsNbrStartup);
            this.LoadParmValueArray(IndicatorComm, REGULAT, m_Regulatory);
            this.LoadParmValueArray(IndicatorComm, SBYDLY, m_StandbyDelay);
            this.LoadParmValueArray(IndicatorComm, UID, m_UnitID);
            this.LoadParmValueArray(IndicatorComm, LSTMOD, m_LastMode);
            this.LoadParmValueArray(IndicatorComm, DISPMOD, _displayMode);
            this.LoadParmValueArray(IndicatorComm, HOLD_DELTA, _holdDelta);
            this.LoadParmValueArray(IndicatorComm, SAMPTIME, _sampleTime);
            this.MarkAsDirty();

			return(rc);
		}

        //=================
        // Properties
        //=================

        public int MaxWeightValue
        {
            get
            {
                // Exposes the base class value unchanged on this type.
                return base.MaxWeightValue;
            }
        }

        public Int32 ConsecutiveNumber
        {
            get { return m_ConsecutiveNbr[USRINDEX]; }
            set	
            {
                // Accepts 0 through MAX_CONSNBR_VALUE inclusive; for example, -1 or 10000000
                // throws. In this and every other setter, a rejected value leaves the stored value
                // as it was, and the object is marked dirty only after a valid store.
                if ( value < 0
                    || value > MAX_CONSNBR_VALUE
                    ) 
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
                m_ConsecutiveNbr[USRINDEX] = value; 
                MarkAsDirty();
            }
        }

        public Int32 ConsNumberStartup
        {
            get { return m_ConsNbrStartup[USRINDEX]; }
            set
            {
                if (value < 0
                    || value > MAX_CONSNBR_VALUE
                    )
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
                m_ConsNbrStartup[USRINDEX] = value;
                MarkAsDirty();
            }
        }
      
        public String Regulatory
        {
            // The stored code is translated to its display text on read.
            get { return m_Regulatorys.GetHumanReadable(m_Regulatory[USRINDEX]); }
            set 
            { 
                // The display text is translated back to a code. An empty result means the text is
                // not in the list, and the setter throws without changing the stored value.
                string mr = m_Regulatorys.GetMachineReadable(value);
                if ( mr.Length == 0)
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
                m_Regulatory[USRINDEX] = mr;
                MarkAsDirty();
            }
        }

        [TypeConverter(typeof(EVTADOR.Revolution.Library.ExpandableTextListConverter))]
        public EVTADOR.Revolution.Library.TextList Regulatorys
        {
            // Returns the shared static list, so changes made through it affect every instance.
            get { return(m_Regulatorys); }
        }


        public String PowerupMode
        {
            // Same translation and rejection rule as Regulatory.
            get { return m_PowerupModes.GetHumanReadable(m_PowerupMode[USRINDEX]); }
            set 
            {
                string mr = m_PowerupModes.GetMachineReadable(value);
                if ( mr.Length == 0)
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }

                m_PowerupMode[USRINDEX] = mr; 
                MarkAsDirty();
            }
        }

        [TypeConverter(typeof(EVTADOR.Revolution.Library.ExpandableTextListConverter))]
        public EVTADOR.Revolution.Library.TextList PowerupModes
        {
            get { return(m_PowerupModes); }
        }

        public Int32 StandbyDelay
        {
            get { return m_StandbyDelay[USRINDEX]; }
            set 
            { 
                // Unlike ConsecutiveNumber, zero is rejected here: valid delays are 1 through
                // MAX_STANDBY_VALUE, so 0 and 121 both throw.
                if ( value <= 0 
                    || value > MAX_STANDBY_VALUE
                    )   
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
                m_StandbyDelay[USRINDEX] = value; 
                MarkAsDirty();
            }
        }

        public Int32 UnitID
        {
            get { return m_UnitID[USRINDEX]; }
            set 
            {
                // Valid IDs are 1 through MAX_UNIT_ID; 0 is rejected.
                if ( value <= 0  
                    || value >  MAX_UNIT_ID
                    )  
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
                m_UnitID[USRINDEX] = value; 
                MarkAsDirty();
            }
        }

        public String LastMode
        {
            // Same translation and rejection rule as Regulatory.
            get { return m_LastModes.GetHumanReadable(m_LastMode[USRINDEX]); }
            set 
            {
                string mr = m_LastModes.GetMachineReadable(value);
                if ( mr.Length == 0)
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
                m_LastMode[USRINDEX] = mr; 
                MarkAsDirty();
            }
        }

        [TypeConverter(typeof(EVTADOR.Revolution.Library.ExpandableTextListConverter))]
        public EVTADOR.Revolution.Library.TextList LastModes
        {
            get { return(m_LastModes); }
        }

        public String DisplayMode
        {
            // Same translation and rejection rule as Regulatory.
            get { return _displayModes.GetHumanReadable(_displayMode[USRINDEX]); }
            set
            {
                string mr = _displayModes.GetMachineReadable(value);
                if (mr.Length == 0)
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
                _displayMode[USRINDEX] = mr;
                MarkAsDirty();
            }
        }

        [TypeConverter(typeof(EVTADOR.Revolution.Library.ExpandableTextListConverter))]
        public EVTADOR.Revolution.Library.TextList DisplayModes
        {
            get { return _displayModes; }
        }

        public Int32 HoldDelta
        {
            get { return _holdDelta[USRINDEX]; }
            set 
            { 
                // Only two-digit values from 10 to 99 are accepted; 9 and 100 throw.
                if ( value < 10 || value > 99 )
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
                _holdDelta[USRINDEX] = value; 
                MarkAsDirty();
            }
        }

        public Int32 SampleTime
        {
            get { return _sampleTime[USRINDEX]; }
            set 
            { 
                // Accepts 1 to 10 inclusive.
                if ( value < 1 || value > 10 )
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
                _sampleTime[USRINDEX] = value; 
                MarkAsDirty();
            }
        }
    }
}
