/*
 * Holds the General dataset of the indicator configuration. Each setting is a two-slot array, with
 * the factory default at DEFINDEX and the edited value at USRINDEX. Create hands out a single
 * instance, whose constructor builds shared static TextLists that convert between stored codes and
 * the display text used by the public properties. Defaults come from GetDefaultValue and are
 * copied to the user slots by ReloadDefaults. User values can then be replaced from a parsed
 * config dictionary, read from the indicator, or changed through the setters, which mark the
 * object dirty. GetConfigData writes the user slots as KEY=value lines, and GetPrintData builds a
 * readable report through the same properties.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Collections.Specialized;
using System.Text;
using System.Diagnostics;
using System.Globalization;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev120plus
{
    #region General Settings class... "General" in Revolution's config
    public sealed class GeneralData : IndicatorChildBase, IReloadDefaults, IChildPrint, IDisposable
    {
        #region Data Members

        /// <summary>
        /// Shared by every instance and rebuilt by LoadLists whenever a new instance is
        /// constructed; each one maps stored codes to display text for one list-valued setting.
        /// </summary>
        private static TextList m_PowerupModes;
        private static TextList m_Regulatorys;
        private static TextList m_shutdownList;
        private static TextList m_backlightList;
        private static TextList m_buzzerList;
        private static TextList m_holdModeList;
        private static TextList m_averageTimeList;
        private static TextList m_holdTimeList;
        private static TextList m_keyLockList;
        private static TextList m_rpnBandList;

        /// <summary>
        /// Every setting array has two slots: DEFINDEX for the factory default and USRINDEX for the
        /// value that is edited, printed and sent; ReloadDefaults copies the first over the second.
        /// </summary>
        private string[] m_PowerupMode = new string[2];
        /// <summary>
        /// Integer slots for the consecutive number, limited to 0 through MAX_CONSNBR_VALUE when
        /// set through the property.
        /// </summary>
        private int[] m_ConsecutiveNbr = new int[2];
        private string[] m_Regulatory = new string[2];
        private string[] m_shutdown = new string[2];
        private string[] m_backlight = new string[2];
        private string[] m_buzzer = new string[2];
        private string[] m_holdMode = new string[2];
        private string[] m_averageTime = new string[2];
        private string[] m_holdTime = new string[2];
        private string[] m_keyLock = new string[2];
        /// <summary>
        /// Date and time are free text with no TextList; their defaults use yyyy/MM/dd and
        /// HH:mm:ss, which fit the 10 and 8 character limits of the setters.
        /// </summary>
        private string[] m_date = new string[2];
        private string[] m_time = new string[2];
        private string[] m_rpnBand = new string[2];

        #endregion

        #region CTOR and Related Items

        /// <summary>
        /// The only instance handed out by Create; Dispose sets it back to null.
        /// </summary>
        private static GeneralData m_singletonInstance = null;

        // private CTOR
        private GeneralData(XmlDocument xmlDoc, IIndicator indicator) : base(xmlDoc, XPATH, indicator)
		{
            // Runs after the base constructor has been given the document, XPATH and indicator, so
            // the per-key lookups used by LoadLists come after that setup.
            LoadLists();
        }

        // public CTOR
        static public GeneralData Create(XmlDocument xmlDoc, IIndicator indicator)
        {
            // Later calls return the existing instance and ignore their arguments, so a different
            // document or indicator takes effect only after Dispose has cleared the reference.
            if (m_singletonInstance == null)
            {
                m_singletonInstance = new GeneralData(xmlDoc, indicator);
            }
            return m_singletonInstance;
        }

        #endregion

        #region Public Interface Implementation
        public void Dispose()
        {
            // Only drops the static reference; the next Create builds a fresh instance, and its
            // constructor rebuilds the static lists.
            m_singletonInstance = null;
        }

        #endregion

        #region Protected Interface Implementation

        protected internal override string ObjectName()
        {
            return("General Data");
        }

        protected override void CreateMyChildren(XmlDocument xmlDoc)
        {
            // none
        }

        protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
        {
            try
            {
                // Fills only the default slots. ReloadDefaults then copies them to the user slots
                // and marks the object dirty, so the MarkAsNotDirty call must stay after it to
                // clear that flag.
                m_PowerupMode[DEFINDEX] = GetDefaultValue(PWRUPMD);
                // Parsed with the invariant culture. If the default text is not a valid integer,
                // the exception skips every later default and the copy to the user slots, and is
                // only traced.
                m_ConsecutiveNbr[DEFINDEX] = Convert.ToInt32(GetDefaultValue(CONSNUM), CultureInfo.InvariantCulture);
                m_Regulatory[DEFINDEX] = GetDefaultValue(REGULAT);
                m_shutdown[DEFINDEX] = GetDefaultValue(SHUTDN);
                m_backlight[DEFINDEX] = GetDefaultValue(BAKLIT);
                m_buzzer[DEFINDEX] = GetDefaultValue(BUZZER);
                m_holdMode[DEFINDEX] = GetDefaultValue(HOLDMD);
                m_averageTime[DEFINDEX] = GetDefaultValue(AVGTM);
                m_holdTime[DEFINDEX] = GetDefaultValue(HOLDTM);
                m_keyLock[DEFINDEX] = GetDefaultValue(KYLOCK);
                // Date and time defaults come from the local clock at load time, not from the
                // defaults lookup; for example, 2:05:09 pm becomes 14:05:09.
                m_date[DEFINDEX] = DateTime.Now.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture);
                m_time[DEFINDEX] = DateTime.Now.ToString("HH:mm:ss", CultureInfo.InvariantCulture);
                m_rpnBand[DEFINDEX] = GetDefaultValue(RPNBAND);
                

                // set user values equal to default values
                ((IReloadDefaults)this).ReloadDefaults();

                // zap the dirty flag because we can't save data to indicator from here
                MarkAsNotDirty();
            }
            catch (Exception Ex)
            {
                // Any exception from a lookup or conversion is written to the trace and swallowed;
                // fields after the failing one keep whatever they held before.
                Trace.WriteLine(Ex.ToString());
            }
        }

        /// <summary>
        /// Builds one TextList per list-valued setting from the GetHRValue and GetMRValue strings
        /// of its key; the consecutive number, date and time get no list.
        /// </summary>
        private void LoadLists()
        {
            try
            {
                m_PowerupModes = new TextList(GetHRValue(PWRUPMD), GetMRValue(PWRUPMD));
                m_Regulatorys = new TextList(GetHRValue(REGULAT), GetMRValue(REGULAT));
                m_shutdownList = new TextList(GetHRValue(SHUTDN), GetMRValue(SHUTDN));
                m_backlightList = new TextList(GetHRValue(BAKLIT), GetMRValue(BAKLIT));
                m_buzzerList = new TextList(GetHRValue(BUZZER), GetMRValue(BUZZER));
                m_holdModeList = new TextList(GetHRValue(HOLDMD), GetMRValue(HOLDMD));
                m_averageTimeList = new TextList(GetHRValue(AVGTM), GetMRValue(AVGTM));
                m_holdTimeList = new TextList(GetHRValue(HOLDTM), GetMRValue(HOLDTM));
                m_keyLockList = new TextList(GetHRValue(KYLOCK), GetMRValue(KYLOCK));
                m_rpnBandList = new TextList(GetHRValue(RPNBAND), GetMRValue(RPNBAND));
            }
            catch (Exception Ex)
            {
                // A failure is only traced, and lists after the failing one are not rebuilt. Their
                // static fields keep their earlier value, which is null if no previous instance
                // set them.
                Trace.WriteLine(Ex.ToString());
            }
        }

        protected internal override string GetConfigData()
        {
            // Capacity comes from the base MaxDataLength; the builder still grows past it if the
            // text is longer.
            StringBuilder sb = new StringBuilder(MaxDataLength);

            // this data has to be in the correct order
            sb.Append("PWRUPMD=" + m_PowerupMode[USRINDEX].ToString() + "\r\n");
            // The key text CONSNU is the same as the value of the CONSNUM constant used by Load
            // and GetFromIndicator.
            sb.Append("CONSNU=" + m_ConsecutiveNbr[USRINDEX].ToString() + "\r\n");
            sb.Append("REGULAT=" + m_Regulatory[USRINDEX].ToString() + "\r\n");
            sb.Append("SHUTDN=" + m_shutdown[USRINDEX].ToString() + "\r\n");
            sb.Append("BAKLIT=" + m_backlight[USRINDEX].ToString() + "\r\n");
            sb.Append("BUZZER=" + m_buzzer[USRINDEX].ToString() + "\r\n");
            sb.Append("HOLDMD=" + m_holdMode[USRINDEX].ToString() + "\r\n");
            sb.Append("AVGTM=" + m_averageTime[USRINDEX].ToString() + "\r\n");
            sb.Append("HOLDTM=" + m_holdTime[USRINDEX].ToString() + "\r\n");
            sb.Append("KYLOCK=" + m_keyLock[USRINDEX].ToString() + "\r\n");
            // Date and time are written exactly as stored, since no TextList converts them.
            sb.Append("DATE=" + m_date[USRINDEX].ToString() + "\r\n");
            sb.Append("TIME=" + m_time[USRINDEX].ToString() + "\r\n");
            sb.Append("RPNBAND=" + m_rpnBand[USRINDEX].ToString() + "\r\n");

            return sb.ToString();
        }
        #endregion

        #region IReloadDefaults Member

        /// <summary>
        /// Copies every default slot into its user slot, including date and time, and marks the
        /// object dirty so the restored values count as unsaved.
        /// </summary>
        void IReloadDefaults.ReloadDefaults()
        {
            m_PowerupMode[USRINDEX] = m_PowerupMode[DEFINDEX];
            m_ConsecutiveNbr[USRINDEX] = m_ConsecutiveNbr[DEFINDEX];
            m_Regulatory[USRINDEX] = m_Regulatory[DEFINDEX];
            m_shutdown[USRINDEX] = m_shutdown[DEFINDEX];
            m_backlight[USRINDEX] = m_backlight[DEFINDEX];
            m_buzzer[USRINDEX] = m_buzzer[DEFINDEX];
            m_holdMode[USRINDEX] = m_holdMode[DEFINDEX];
            m_averageTime[USRINDEX] = m_averageTime[DEFINDEX];
            m_holdTime[USRINDEX] = m_holdTime[DEFINDEX];
            m_keyLock[USRINDEX] = m_keyLock[DEFINDEX];
            m_date[USRINDEX] = m_date[DEFINDEX];
            m_time[USRINDEX] = m_time[DEFINDEX];
            m_rpnBand[USRINDEX] = m_rpnBand[DEFINDEX];
            MarkAsDirty();
        }

        #endregion

        #region IChildPrint Member

        string IChildPrint.GetPrintData(IPrintController pc)
        {
            // Values come through the public properties, so list-backed settings print as display
            // text from GetHumanReadable, while date and time print as stored.
            StringBuilder sb = new StringBuilder(MaxPrintLength);

            // The print controller's SectionToken and ElementToken prefix the heading and
            // sub-heading lines.
            sb.Append(pc.SectionToken + "Program Features\r\n");
            sb.Append(pc.ElementToken + "Program\r\n");
            sb.Append("Powerup Mode: " + PowerupMode + "\r\n");
            sb.Append("Consecutive Number: " + ConsecutiveNumber.ToString() + "\r\n");
            sb.Append("Regulatory Mode: " + Regulatory + "\r\n");
            sb.Append("Shutdown Mode: " + ShutdownMode + "\r\n");
            sb.Append("Backlight: " + Backlight + "\r\n");
            sb.Append("Buzzer: " + Buzzer + "\r\n");
            sb.Append("Hold Mode: " + HoldMode + "\r\n");
            sb.Append("Average Timer for Hold: " + AverageTime + "\r\n");
            sb.Append("Hold Timer: " + HoldTime + "\r\n");
            sb.Append("Keylock: " + Keylock + "\r\n");
            sb.Append("Date: " + Date + "\r\n");
            sb.Append("Time: " + Time + "\r\n");
            sb.Append("Return to Zero Print Band: " + RpnBand + "\r\n");
            
            return sb.ToString();
        }

        #endregion

        #region IChildIO Member

        /// <summary>
        /// Returns false only for a null dictionary, and then leaves every field untouched.
        /// </summary>
        public override bool Load(ListDictionary dicConfig)
        {
            bool res = false;

            if (dicConfig != null)
            {
                // Only the power-up mode and regulatory entries get their TextLists; every other
                // entry is passed null, whether or not it has a list.
                LoadParmValueArray(dicConfig, m_PowerupModes, PWRUPMD, m_PowerupMode);
                LoadParmValueArray(dicConfig, m_Regulatorys, REGULAT, m_Regulatory);
                LoadParmValueArray(dicConfig, null, CONSNUM, m_ConsecutiveNbr);
                LoadParmValueArray(dicConfig, null, SHUTDN, m_shutdown);
                LoadParmValueArray(dicConfig, null, BAKLIT, m_backlight);
                LoadParmValueArray(dicConfig, null, BUZZER, m_buzzer);
                LoadParmValueArray(dicConfig, null, HOLDMD, m_holdMode);
                LoadParmValueArray(dicConfig, null, AVGTM, m_averageTime);
                LoadParmValueArray(dicConfig, null, HOLDTM, m_holdTime);
                LoadParmValueArray(dicConfig, null, KYLOCK, m_keyLock);
                LoadParmValueArray(dicConfig, null, DATE, m_date);
                LoadParmValueArray(dicConfig, null, TIME, m_time);
                LoadParmValueArray(dicConfig, null, RPNBAND, m_rpnBand);
                
                // we haven't done anything to dirty the data, but it might be, so we'll zap he dirty flag
                MarkAsNotDirty();

                // The dirty flag has just been cleared, so values loaded from the dictionary count
                // as saved.
                res = true;
            }
            return res;
        }

        public override bool GetFromIndicator(IIndicatorComm IndicatorComm)
        {
            // Always returns true whatever the reads produce. It reads the same thirteen keys as
            // Load, in a slightly different order and with no TextLists, then leaves the object
            // dirty so the values read count as unsaved.
            bool res = true;
            
            // this data is strictly read from the indicator

            LoadParmValueArray(IndicatorComm, PWRUPMD, m_PowerupMode);
            LoadParmValueArray(IndicatorComm, CONSNUM, m_ConsecutiveNbr);
            LoadParmValueArray(IndicatorComm, REGULAT, m_Regulatory);
            LoadParmValueArray(IndicatorComm, SHUTDN, m_shutdown);
            LoadParmValueArray(IndicatorComm, BAKLIT, m_backlight);
            LoadParmValueArray(IndicatorComm, BUZZER, m_buzzer);
            LoadParmValueArray(IndicatorComm, HOLDMD, m_holdMode);
            LoadParmValueArray(IndicatorComm, AVGTM, m_averageTime);
            LoadParmValueArray(IndicatorComm, HOLDTM, m_holdTime);
            LoadParmValueArray(IndicatorComm, KYLOCK, m_keyLock);
            LoadParmValueArray(IndicatorComm, DATE, m_date);
            LoadParmValueArray(IndicatorComm, TIME, m_time);
            LoadParmValueArray(IndicatorComm, RPNBAND, m_rpnBand);
            // but it IS dirty, so please save us?
            MarkAsDirty();
            return res;
        }

        #endregion

        #region Public Interface

        // this prop should be in an indicator info class
        public int MaxWeightValue
        {
            get
            {
                // Passes the base class value straight through.
                return base.MaxWeightValue;
            }
        }


        public string PowerupMode
        {
            get
            {
                // Converts the stored code in the user slot into display text through the shared
                // list.
                return m_PowerupModes.GetHumanReadable(m_PowerupMode[USRINDEX]);
            }
            set
            {
                // The setter takes display text and looks up its code. An empty result means the
                // text is not in the list, so ArgumentOutOfRangeException is thrown and the stored
                // code and dirty flag stay unchanged.
                string HR = m_PowerupModes.GetMachineReadable(value);
                if (HR.Length > 0)
                {
                    m_PowerupMode[USRINDEX] = HR;
                    MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }

        /// <summary>
        /// Returns the shared static list object itself, the same one the PowerupMode property
        /// converts through.
        /// </summary>
        public TextList PowerupModes
        {
            get
            {
                return m_PowerupModes;
            }
        }


        public int ConsecutiveNumber
        {
            get
            {
                return m_ConsecutiveNbr[USRINDEX];
            }
            set
            {
                // Accepts 0 through 999999 inclusive. For example, 999999 is stored and marks the
                // object dirty, while 1000000 or -1 throws and keeps the old value.
                if (value >= 0 && value <= MAX_CONSNBR_VALUE)
                {
                    m_ConsecutiveNbr[USRINDEX] = value;
                    MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }
        // Consecutive Number is a number !


        public string Regulatory
        {
            get
            {
                // Same pattern as PowerupMode: the getter shows display text for the stored code,
                // and the setter rejects text the list does not contain.
                return m_Regulatorys.GetHumanReadable(m_Regulatory[USRINDEX]);
            }
            set
            {
                string HR = m_Regulatorys.GetMachineReadable(value);
                if (HR.Length > 0)
                {
                    m_Regulatory[USRINDEX] = HR;
                    MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }
        public TextList Regulatorys
        {
            get
            {
                return m_Regulatorys;
            }
        }

        public string ShutdownMode
        {
            get
            {
                // Same list lookup as PowerupMode, against the shutdown list.
                return m_shutdownList.GetHumanReadable(m_shutdown[USRINDEX]);
            }
            set
            {
                 string HR = m_shutdownList.GetMachineReadable(value);
                if (HR.Length > 0)
                {
                    m_shutdown[USRINDEX] = HR;
                    MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }
        public TextList ShutdownModeList
        {
            get
            {
                return m_shutdownList;
            }
        }

        public string Backlight
        {
            get
            {
                return m_backlightList.GetHumanReadable(m_backlight[USRINDEX]);
            }
            set
            {
                  string HR = m_backlightList.GetMachineReadable(value);
                if (HR.Length > 0)
                {
                    m_backlight[USRINDEX] = HR;
                    MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
           }
        }
        public TextList BacklightList
        {
            get
            {
                return m_backlightList;
            }
        }

        public string Buzzer
        {
            get
            {
                return m_buzzerList.GetHumanReadable(m_buzzer[USRINDEX]);
                 }
            set
            {
                string HR = m_buzzerList.GetMachineReadable(value);
                if (HR.Length > 0)
                {
                    m_buzzer[USRINDEX] = HR;
                    MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }
        public TextList BuzzerList
        {
            get
            {
                return m_buzzerList;
            }
        }

        public string HoldMode
        {
            get
            {
                return m_holdModeList.GetHumanReadable(m_holdMode[USRINDEX]);
            }
            set
            {
                string HR = m_holdModeList.GetMachineReadable(value);
                if (HR.Length > 0)
                {
                    m_holdMode[USRINDEX] = HR;
                    MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }

        public TextList HoldModeList
        {
            get
            {
                return m_holdModeList;
            }
        }

        public string AverageTime
        {
            get
            {
                return m_averageTimeList.GetHumanReadable(m_averageTime[USRINDEX]);
            }
            set
            {
                string HR = m_averageTimeList.GetMachineReadable(value);
                if (HR.Length > 0)
                {
                    m_averageTime[USRINDEX] = HR;
                    MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }

        public TextList AverageTimeList
        {
            get
            {
                return m_averageTimeList;
            }
        }

        public string HoldTime
        {
            get
            {
                return m_holdTimeList.GetHumanReadable(m_holdTime[USRINDEX]);
           }
            set
            {
                string HR = m_holdTimeList.GetMachineReadable(value);
                if (HR.Length > 0)
                {
                    m_holdTime[USRINDEX] = HR;
                    MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }

        public TextList HoldTimeList
        {
            get
            {
                return m_holdTimeList;
            }
        }

        public string Keylock
        {
            get
            {
                return m_keyLockList.GetHumanReadable(m_keyLock[USRINDEX]);
            }
            set
            {
                string HR = m_keyLockList.GetMachineReadable(value);
                if (HR.Length > 0)
                {
                    m_keyLock[USRINDEX] = HR;
                    MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }

        public TextList KeylockList
        {
            get
            {
                return m_keyLockList;
            }
        }
        

        public string Date
        {
            get
            {
                return m_date[USRINDEX];
            }
            set
            {
                // Only the length is checked, up to 10 characters, the length of a yyyy/MM/dd
                // date; any short enough text is stored and later sent unchanged.
                if (value.Length <= 10)
                {
                    m_date[USRINDEX] = value;
                    MarkAsDirty();
                }
                else
                {
                    throw new ArgumentException("String length is too long.");
                }
            }
        }

        public string Time
        {
            get
            {
                return m_time[USRINDEX];
            }
            set
            {
                // Only the length is checked, up to 8 characters, the length of HH:mm:ss; for
                // example, 14:05:09 passes, while 14:05:09.5 with 10 characters throws.
                if (value.Length <= 8)
                {
                    m_time[USRINDEX] = value;
                    MarkAsDirty();
                }
                else
                {
                    throw new ArgumentException("String length is too long.");
                }
            }
        }

        public string RpnBand
        {
            get
            {
                // Same list lookup as PowerupMode, against the RPN band list.
                return m_rpnBandList.GetHumanReadable(m_rpnBand[USRINDEX]);
            }
            set
            {
                string HR = m_rpnBandList.GetMachineReadable(value);
                if (HR.Length > 0)
                {
                    m_rpnBand[USRINDEX] = HR;
                    MarkAsDirty();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }

        public TextList RpnBandList
        {
            get
			{
				return m_rpnBandList;
			}
        }
        #endregion

        #region Constants
        /// <summary>
        /// Passed to the base constructor; it selects the Dataset element under
        /// Revolution/Indicator whose type attribute is General.
        /// </summary>
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='General']";

        /// <summary>
        /// Upper bound for ConsecutiveNumber, the largest six-digit value.
        /// </summary>
        private const int MAX_CONSNBR_VALUE = 999999;

        /// <summary>
        /// Keys used for default lookups, list building, loading and reading from the indicator.
        /// GetConfigData writes the same texts as literals, so a change here must be matched there.
        /// </summary>
        private const string PWRUPMD = "PWRUPMD";
        /// <summary>
        /// The key text is CONSNU, not CONSNUM.
        /// </summary>
        private const string CONSNUM = "CONSNU";
        private const string REGULAT = "REGULAT";
        private const string SHUTDN = "SHUTDN";
        private const string BAKLIT = "BAKLIT";
        private const string BUZZER = "BUZZER";
        private const string HOLDMD = "HOLDMD";
        private const string AVGTM = "AVGTM";
        private const string HOLDTM = "HOLDTM";
        private const string KYLOCK = "KYLOCK";
        private const string DATE = "DATE";
        private const string TIME = "TIME";
        private const string RPNBAND = "RPNBAND";
        #endregion
    }
    #endregion
}
