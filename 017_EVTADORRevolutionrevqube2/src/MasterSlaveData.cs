/*
 * Holds the settings of up to three master/slave links for one indicator, each an ID string and an
 * integer address, with a factory-default slot and a user slot per setting. LoadFactoryDefaults
 * reads the defaults from the XML dataset selected by XPATH and copies them into the user slots.
 * Load and GetFromIndicator fill the arrays from a parameter dictionary or from a live indicator
 * connection. The public properties check values written to the user slots. GetConfigData and
 * GetPrintData turn the user slots into file text, indicator commands or a printable section. A
 * single shared instance is handed out by Create until Dispose clears it.
 */
using System;
using System.Collections.Specialized;
using System.Globalization;
using System.Xml;
using System.Xml.XPath;
using System.Windows.Forms;
using System.Text;
using System.Diagnostics;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.revqube2
{
    /// <summary>
    /// This class holds all the Master Slave data fields of one Indicator.
    /// </summary>
    public sealed class MasterSlaveData : IndicatorChildBase, IReloadDefaults, IChildPrint, IDisposable
    {
        // This is a singleton class
        private static MasterSlaveData m_singletonInstance;

        // XPath to the start element ...
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='MasterSlave']";

        /// <summary>
        /// Each setting is a two-element array: the DEFINDEX slot holds the factory default read
        /// from XML, and the USRINDEX slot holds the value that the properties, printing and config
        /// output use.
        /// </summary>
        private string[] m_ms1Id = new string[2];
        private int[] m_ms1Address = new int[2];
        private string[] m_ms2Id = new string[2];
        private int[] m_ms2Address = new int[2];
        private string[] m_ms3Id = new string[2];
        private int[] m_ms3Address = new int[2];

        /// <summary>
        /// An ID equal to either of these, or to an empty string, means the link is unused and is
        /// left out of indicator config output; the eight-character one also fixes the length every
        /// ID written through a property must have.
        /// </summary>
        private const string EMPTY_ID_00000000 = "00000000";
        private const string EMPTY_ID_0 = "0";

        // Specific Addr min and max
        private const int MIN_ADDRESS = 1;
        /// <summary>
        /// Inclusive range enforced by the address setters, so 1 and 252 are accepted while 0 and
        /// 253 throw.
        /// </summary>
        private const int MAX_ADDRESS = 252;

        #region "Parameter Textname constants"
        // Parameter Textnames
        //
        private const string MS1ID = "MS1.ID";
        /// <summary>
        /// Each name is the lookup key for XML defaults and for dictionary and indicator loads, and
        /// is the left side of the NAME=value lines written when saving to file.
        /// </summary>
        private const string MS1ADDRESS = "MS1.ADDR";

        private const string MS2ID = "MS2.ID";
        private const string MS2ADDRESS = "MS2.ADDR";

        private const string MS3ID = "MS3.ID";
        private const string MS3ADDRESS = "MS3.ADDR";
        #endregion // "Parameter Textname constants"

        #region "Constructors and destructor"
        // private constructor to prevent instances of this from being created
        private MasterSlaveData(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, XPATH, indicator)
        {
            LoadLists();
        }

        /// <summary>
        /// Builds the shared instance on the first call only; later calls ignore their xmlDoc and
        /// indicator arguments and return the existing object until Dispose resets the static
        /// field.
        /// </summary>
        public static MasterSlaveData Create(XmlDocument xmlDoc, Indicator indicator)
        {
            if (m_singletonInstance == null)
            {
                m_singletonInstance = new MasterSlaveData(xmlDoc, indicator);
            }
            return m_singletonInstance;
        }

        public void Dispose()
        {
            // Clearing the static reference lets the next Create build a fresh instance from new
            // arguments, while the disposed object keeps its own data.
            m_singletonInstance = null;
        }

        #endregion // "Constructors and destructor"

        #region "'Base' class virtualized functions"

        /// <summary>
        /// The Data Object specific helper function.
        /// This needs to coordinate with the "uiText" xml attribute used in the xml file.
        /// </summary>
        protected internal override string ObjectName()
        {
            return "Primary Secondary Data";
        }

        /// <summary>
        /// No children objects to manage.
        /// </summary>
        /// <param name="xmlDoc">unused param</param>
        protected override void CreateMyChildren(XmlDocument xmlDoc)
        {
        }

        /// <summary>
        /// Loads the factory default values that are stored in the xml file
        /// into the appropriate members of this instance.
        /// </summary>
        /// <param name="xmlDoc">the xml document</param>
        protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
        {
            // A failed lookup or parse is only traced. Fields read before the failure keep their
            // new defaults, the rest keep earlier values, and ReloadDefaults and MarkAsNotDirty
            // are skipped.
            try
            {
                // Defaults are filled first because ReloadDefaults copies them into the user
                // slots. That call marks the object dirty, so MarkAsNotDirty has to run after it.
                m_ms1Id[DEFINDEX] = GetDefaultValue(MS1ID);
                // The invariant culture makes the XML number text parse the same under every
                // machine locale; non-numeric text throws FormatException into the catch below.
                m_ms1Address[DEFINDEX] = Int32.Parse(GetDefaultValue(MS1ADDRESS), CultureInfo.InvariantCulture);

                m_ms2Id[DEFINDEX] = GetDefaultValue(MS2ID);
                m_ms2Address[DEFINDEX] = Int32.Parse(GetDefaultValue(MS2ADDRESS), CultureInfo.InvariantCulture);

                m_ms3Id[DEFINDEX] = GetDefaultValue(MS3ID);
                m_ms3Address[DEFINDEX] = Int32.Parse(GetDefaultValue(MS3ADDRESS), CultureInfo.InvariantCulture);

                ((IReloadDefaults)this).ReloadDefaults();

                // we just defaulted or loaded in defaults, mark it as not dirty
                MarkAsNotDirty();
            }
            catch (Exception exc)
            {
                Trace.WriteLine(exc.ToString());
            }
        }

        private void LoadLists()
        {
        }

        /// <summary>
        /// Converts all the properties in this object into a data string that
        /// is delivered to the Revolution Configurator.
        /// </summary>
        protected internal override string GetConfigData(bool savingToFile)
        {
            // Builds one of two text formats from the user slots: all six NAME=value lines when
            // saving to file, otherwise indicator commands for configured links only.
            // MaxDataLength only sets the builder's starting capacity.
            StringBuilder sb = new StringBuilder(MaxDataLength);

            // Used to keep track of whether to append rescan or not
            bool containsSlave = false;

            if (savingToFile)
            {
                // we are saving to file
                sb.Append(MS1ID + "=" + m_ms1Id[USRINDEX] + "\r\n");
                // Lines look like MS1.ADDR=5 and use the same names that Load looks up in its
                // dictionary.
                sb.Append(MS1ADDRESS + "=" + m_ms1Address[USRINDEX].ToString() + "\r\n");

                sb.Append(MS2ID + "=" + m_ms2Id[USRINDEX] + "\r\n");
                sb.Append(MS2ADDRESS + "=" + m_ms2Address[USRINDEX].ToString() + "\r\n");

                sb.Append(MS3ID + "=" + m_ms3Id[USRINDEX] + "\r\n");
                sb.Append(MS3ADDRESS + "=" + m_ms3Address[USRINDEX].ToString() + "\r\n");
            }
            else
            {
                // A link is sent only when its ID differs, ignoring case, from empty, "0" and
                // "00000000". For example, ID 1A2B3C4D with address 5 produces MS1 1A2B3C4D 5.
                if (((string.Compare(m_ms1Id[USRINDEX], "", true) != 0)) && 
                    ((string.Compare(m_ms1Id[USRINDEX], EMPTY_ID_0, true) != 0)) &&
                    ((string.Compare(m_ms1Id[USRINDEX], EMPTY_ID_00000000, true) != 0)))
                {
                    sb.Append(string.Format("MS1 {0} {1}\r\n", m_ms1Id[USRINDEX], m_ms1Address[USRINDEX]));
                    containsSlave = true;
                }

                if (((string.Compare(m_ms2Id[USRINDEX], "", true) != 0)) &&
                    ((string.Compare(m_ms2Id[USRINDEX], EMPTY_ID_0, true) != 0)) &&
                    ((string.Compare(m_ms2Id[USRINDEX], EMPTY_ID_00000000, true) != 0)))
                {
                    sb.Append(string.Format("MS2 {0} {1}\r\n", m_ms2Id[USRINDEX], m_ms2Address[USRINDEX]));
                    containsSlave = true;
                }

                if (((string.Compare(m_ms3Id[USRINDEX], "", true) != 0)) &&
                    ((string.Compare(m_ms3Id[USRINDEX], EMPTY_ID_0, true) != 0)) &&
                    ((string.Compare(m_ms3Id[USRINDEX], EMPTY_ID_00000000, true) != 0)))
                {
                    sb.Append(string.Format("MS3 {0} {1}\r\n", m_ms3Id[USRINDEX], m_ms3Address[USRINDEX]));
                    containsSlave = true;
                }

                // Only append rescan if the slave id was valid
                if (containsSlave)
                {
                    // MS.RESCAN comes after the link lines and is written once however many links
                    // were sent; with no configured link the method returns an empty string.
                    sb.Append("MS.RESCAN\r\n");
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Verifies that the data elements are properly set.  If any component or functions is
        /// set improperly, the trace output will contain all the elements in the component
        /// that were not set properly.  Return value if all items are success or failed.
        /// </summary>
        private bool VerifyParameters()
        {
            // Checks only the default slots and collects every empty entry into one trace message
            // instead of stopping at the first.
            bool bRetCode = true;

            StringBuilder sb = new StringBuilder();

            if (m_ms1Id[DEFINDEX].ToString().Length == 0)
            {
                sb.Append("Empty Parameter - " + MS1ID + "\n");
            }
            if (m_ms1Address[DEFINDEX].ToString().Length == 0)
            {
                sb.Append("Empty Parameter - " + MS1ADDRESS + "\n");
            }
            if (m_ms2Id[DEFINDEX].ToString().Length == 0)
            {
                sb.Append("Empty Parameter - " + MS2ID + "\n");
            }
            if (m_ms2Address[DEFINDEX].ToString().Length == 0)
            {
                sb.Append("Empty Parameter - " + MS2ADDRESS + "\n");
            }
            if (m_ms3Id[DEFINDEX].ToString().Length == 0)
            {
                sb.Append("Empty Parameter - " + MS3ID + "\n");
            }
            if (m_ms3Address[DEFINDEX].ToString().Length == 0)
            {
                sb.Append("Empty Parameter - " + MS3ADDRESS + "\n");
            }
            if (sb.Length > 0)
            {
                Trace.WriteLine(sb.ToString());
                bRetCode = false;
            }

            // Return the result back to the caller
            return bRetCode;
        }

        /// <summary>
        /// Returns true when every character is 0-9, a-f or A-F, so 00ab12FF passes and 0000000G
        /// fails. An empty string also yields true, which is why the ID setters pair this with a
        /// length check.
        /// </summary>
        private bool IsHex(string value)
        {
            bool bReturn = true;
            string hex = value;
            for (int i = 0; i < hex.Length; i++)
            {
                char c = hex[i];

                if (((c >= '0') && (c <= '9'))
                    || ((c >= 'a') && (c <= 'f'))
                    || ((c >= 'A') && (c <= 'F')))
                {
                    // Don't do anything, it's good
                }
                else
                {
                    bReturn = false;
                }
            }

            return bReturn;
        }

        #endregion // "'Base' class virtualized functions"

        #region "Public IReloadDefaults Functions"

        /// <summary>
        /// Call to load the factory default values into the user (non-factory) 
        /// members of this instance.
        /// </summary>
        void IReloadDefaults.ReloadDefaults()
        {
            // Copies each factory default into its user slot and then marks the object dirty;
            // LoadFactoryDefaults clears that flag right after calling this.
            m_ms1Id[USRINDEX] = m_ms1Id[DEFINDEX];
            m_ms1Address[USRINDEX] = m_ms1Address[DEFINDEX];

            m_ms2Id[USRINDEX] = m_ms2Id[DEFINDEX];
            m_ms2Address[USRINDEX] = m_ms2Address[DEFINDEX];

            m_ms3Id[USRINDEX] = m_ms3Id[DEFINDEX];
            m_ms3Address[USRINDEX] = m_ms3Address[DEFINDEX];

            MarkAsDirty();
        }

        #endregion // "Public IReloadDefaults Functions"

        #region "Public IChildPrint Functions"

		string IChildPrint.GetPrintData(IPrintController pc)
		{
            // Reads through the public properties, so the section shows user-slot values under a
            // header prefixed by the controller's SectionToken and ends with a blank line.
            StringBuilder sb = new StringBuilder(MaxPrintLength);

            sb.Append(pc.SectionToken + "Primary Secondary Settings\r\n");
            sb.Append("Slave 1 ID: " + this.Slave1Id.ToString() + "\r\n");
            sb.Append("Slave 1 Address: " + this.Slave1Address.ToString() + "\r\n");
            sb.Append("Slave 2 ID: " + this.Slave2Id.ToString() + "\r\n");
            sb.Append("Slave 2 Address: " + this.Slave2Address.ToString() + "\r\n");
            sb.Append("Slave 3 ID: " + this.Slave3Id.ToString() + "\r\n");
            sb.Append("Slave 3 Address: " + this.Slave3Address.ToString() + "\r\n");
            sb.Append("\r\n");


			return sb.ToString();
		}

        #endregion // Public IChildPrint Functions

        #region "Public IChild  Functions"

        /// <summary>
        /// A null dictionary returns false and changes nothing. Otherwise all six settings are
        /// read, the object is marked clean and true is returned, since the results of the
        /// individual lookups are not checked here.
        /// </summary>
        public override bool Load(ListDictionary dicConfig)
        {
            bool bRetCode = false;
            if (dicConfig != null)
            {
                LoadParmValueArray(dicConfig, null, MS1ID, m_ms1Id);
                LoadParmValueArray(dicConfig, null, MS1ADDRESS, m_ms1Address);

                LoadParmValueArray(dicConfig, null, MS2ID, m_ms2Id);
                LoadParmValueArray(dicConfig, null, MS2ADDRESS, m_ms2Address);

                LoadParmValueArray(dicConfig, null, MS3ID, m_ms3Id);
                LoadParmValueArray(dicConfig, null, MS3ADDRESS, m_ms3Address);

                MarkAsNotDirty();

                bRetCode = true;
            }
            return bRetCode;
        }

        /// <summary>
        /// Read the current state of the Indicator.
        /// Load new values into the properties.
        /// </summary>
        /// <param name="IndicatorComm"></param>
        /// <returns></returns>
        public override bool GetFromIndicator(IIndicatorComm IndicatorComm)
        {
            // Fills the same arrays as a dictionary load. Unlike Load, it leaves the object marked
            // dirty and always returns true.
            LoadParmValueArray(IndicatorComm, MS1ID, m_ms1Id);
            LoadParmValueArray(IndicatorComm, MS1ADDRESS, m_ms1Address);

            LoadParmValueArray(IndicatorComm, MS2ID, m_ms2Id);
            LoadParmValueArray(IndicatorComm, MS2ADDRESS, m_ms2Address);

            LoadParmValueArray(IndicatorComm, MS3ID, m_ms3Id);
            LoadParmValueArray(IndicatorComm, MS3ADDRESS, m_ms3Address);

            // Mark dataset as being dirty because it's values may not
            // reflect what is stored in the Indicator's configuration
            MarkAsDirty();

            return true;
        }
        #endregion // "Public IChild  Functions"

        #region "Public Properties"
        /// <summary>
        /// Only the property setters check values; Load, GetFromIndicator and the defaults write
        /// the arrays directly.
        /// </summary>
        public string Slave1Id
        {
            get
            {
                return m_ms1Id[USRINDEX];
            }
            set
            {
                // Accepts only eight hex characters, the length of EMPTY_ID_00000000. For example,
                // 001A2B3C is stored, while 12345 or 1234567Z throws ArgumentOutOfRangeException
                // and keeps the old ID. Writing 00000000 is allowed and marks the link unused in
                // indicator output.
                if ((value.Length == MasterSlaveData.EMPTY_ID_00000000.Length) && (IsHex(value)))
                {
                    m_ms1Id[USRINDEX] = value;
                    MarkAsDirty();
                }
                else
                {
                    // The written value is not in range
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }

        public string Slave2Id
        {
            get
            {
                return this.m_ms2Id[USRINDEX];
            }
            set
            {
                // Same eight-hex-character rule as Slave1Id.
                if ((value.Length == MasterSlaveData.EMPTY_ID_00000000.Length) && (IsHex(value)))
                {
                    m_ms2Id[USRINDEX] = value;
                    MarkAsDirty();
                }
                else
                {
                    // The written value is not in range
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }

        public string Slave3Id
        {
            get
            {
                return this.m_ms3Id[USRINDEX];
            }
            set
            {
                // Same eight-hex-character rule as Slave1Id.
                if ((value.Length == MasterSlaveData.EMPTY_ID_00000000.Length) && (IsHex(value)))
                {
                    m_ms3Id[USRINDEX] = value;
                    MarkAsDirty();
                }
                else
                {
                    // The written value is not in range
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
            }
        }

        public int Slave1Address
        {
            get
            {
                return m_ms1Address[USRINDEX];
            }
            set
            {
                // Values outside 1..252 throw and leave the stored address unchanged; accepted
                // values mark the object dirty.
                if ((value < MIN_ADDRESS) ||
                    (value > MAX_ADDRESS))
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
                else
                {
                    m_ms1Address[USRINDEX] = value;
                    MarkAsDirty();
                }
            }
        }

        public int Slave2Address
        {
            get
            {
                return m_ms2Address[USRINDEX];
            }
            set
            {
                // Same 1..252 rule as Slave1Address.
                if ((value < MIN_ADDRESS) ||
                    (value > MAX_ADDRESS))
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
                else
                {
                    m_ms2Address[USRINDEX] = value;
                    MarkAsDirty();
                }
            }
        }

        public int Slave3Address
        {
            get
            {
                return m_ms3Address[USRINDEX];
            }
            set
            {
                // Same 1..252 rule as Slave1Address.
                if ((value < MIN_ADDRESS) ||
                    (value > MAX_ADDRESS))
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
                else
                {
                    m_ms3Address[USRINDEX] = value;
                    MarkAsDirty();
                }
            }
        }
        #endregion // "Public Properties"
    }
}
