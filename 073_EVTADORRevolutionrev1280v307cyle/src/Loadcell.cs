/*
 * Keeps the settings of one load cell (capacity, ID, sensitivity, serial number, trim, zero and
 * sample). Each setting is a two-slot array indexed by the base class's DefaultIndex and
 * UserIndex. Factory defaults come from the XML dataset at XPATH and are copied into the user
 * slots. User values can also come from a key/value dictionary (Load) or from the indicator
 * (GetFromIndicator). Output is command lines of the form "LCn.KEY=value", with n one-based. Trim,
 * zero and sample form the calibration data, which config output includes only when saving to a
 * file. Property setters range-check their input and mark the object dirty.
 */
namespace EVTADOR.Revolution.rev1280.v308.cyleDex {
    using EVTADOR.Revolution.Interfaces;
    using EVTADOR.Revolution.Library;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Text;
    using System.Xml;

    public class Loadcell : IndicatorChildBase, IReloadDefaults, IChildPrint {
        /// <summary>
        /// Locates this class's default values in the XML document given to the base constructor.
        /// </summary>
        private const string XPATH = "//Revolution/Indicator/cyleDex/Dataset[@type='Loadcells']";
        private const int MAX_LOADCELL_CAPACITY = 1000000;
        private const int MIN_LOADCELL_SENSITIVITY = -100;
        private const int MAX_LOADCELL_SENSITIVITY = 100;
        private const double MIN_LOADCELL_TRIM = 0.5;
        private const double MAX_LOADCELL_TRIM = 1.5;
        /// <summary>
        /// 0x00FFFFFF is the largest value that fits in 24 bits, 16777215, and is the upper limit
        /// for Zero.
        /// </summary>
        private const int MAX_LOADCELL_ZERO = 0x00FFFFFF;

        private const string CAPACITY = "CAPACITY";
        private const string ID = "ID";
        private const string SENSITIVITY = "SENS";
        private const string SERIALNUMBER = "SRLNUM";
        private const string TRIM = "TRIM";
        private const string ZERO = "ZERO";
        private const string SAMPLE = "SAMPLE";

        /// <summary>
        /// Each array has slot DefaultIndex for the factory value and slot UserIndex for the
        /// working value; getters and setters touch only the user slot.
        /// </summary>
        private readonly double[] m_capacity = new double[2];
        private readonly string[] m_id = new string[2];
        private readonly string[] m_sample = new string[2];
        private readonly double[] m_sensitivity = new double[2];
        private readonly string[] m_serialNumber = new string[2];
        private readonly double[] m_trim = new double[2];
        private readonly int[] m_zero = new int[2];

        /// <summary>
        /// The constructor body runs after the base constructor, so these assignments replace any
        /// ID and serial values stored during base construction. Load cell 0 gets "CELL#1" and
        /// "S/N#1" in both slots.
        /// </summary>
        public Loadcell(int loadcellNumber, XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, Loadcell.XPATH, indicator) {
            this.LoadcellNumber = loadcellNumber;

            // Unique Defaults
            m_id[DefaultIndex] = "CELL#" + (loadcellNumber + 1).ToString();
            m_id[UserIndex] = m_id[DefaultIndex];

            m_serialNumber[DefaultIndex] = "S/N#" + (loadcellNumber + 1).ToString();
            m_serialNumber[UserIndex] = m_serialNumber[DefaultIndex];
        }

        #region Methods
        #region IChildPrint members

        /// <summary>
        /// Values are read through the properties, so they are the user slots. Numbers are
        /// formatted with the current culture, unlike the command output below.
        /// </summary>
        public string GetPrintData(IPrintController pc) {
            var stringBuilder = new StringBuilder(MaxDataLength);
            stringBuilder.Append("\r\n");
            stringBuilder.Append(pc.ElementToken);
            stringBuilder.Append(String.Format("Loadcell #{0}", LoadcellNumber + 1));
            stringBuilder.Append("\r\n");
            stringBuilder.Append(String.Format("Capacity: {0}\r\n", Capacity));
            stringBuilder.Append("ID: " + Id + "\r\n");
            stringBuilder.Append(String.Format("Sensitivity: {0}\r\n", Sensitivity));
            stringBuilder.Append("Serial Number: " + SerialNumber + "\r\n");
            stringBuilder.Append(String.Format("Trim: {0}\r\n", Trim));
            stringBuilder.Append(String.Format("Zero: {0}\r\n", Zero));
            stringBuilder.Append("Sample: " + Sample + "\r\n");
            return stringBuilder.ToString();
        }
        #endregion

        /// <summary>
        /// Copies all seven default slots into the user slots and marks the object dirty.
        /// </summary>
        public void ReloadDefaults() {
            m_capacity[UserIndex] = m_capacity[DefaultIndex];
            m_id[UserIndex] = m_id[DefaultIndex];
            m_sensitivity[UserIndex] = m_sensitivity[DefaultIndex];
            m_serialNumber[UserIndex] = m_serialNumber[DefaultIndex];
            m_trim[UserIndex] = m_trim[DefaultIndex];
            m_zero[UserIndex] = m_zero[DefaultIndex];
            m_sample[UserIndex] = m_sample[DefaultIndex];

            MarkAsDirty();
        }

        protected override void CreateMyChildren(XmlDocument xmlDoc) { }

        /// <summary>
        /// Capacity and sensitivity are written with the invariant culture so the decimal separator
        /// is always '.'. Load cell 0 with capacity 500 gives "LC1.CAPACITY=500". Calibration lines
        /// are appended only when savingToFile is true.
        /// </summary>
        protected internal override string GetConfigData(bool savingToFile) {
            var stringBuilder = new StringBuilder(MaxDataLength);

            stringBuilder.Append(BuildCommandHeader() + CAPACITY + "=" + m_capacity[UserIndex].ToString(CultureInfo.InvariantCulture) + "\r\n");
            stringBuilder.Append(BuildCommandHeader() + ID + "=" + m_id[UserIndex] + "\r\n");
            stringBuilder.Append(BuildCommandHeader() + SENSITIVITY + "=" + m_sensitivity[UserIndex].ToString(CultureInfo.InvariantCulture) + "\r\n");
            stringBuilder.Append(BuildCommandHeader() + SERIALNUMBER + "=" + m_serialNumber[UserIndex] + "\r\n");

            if (savingToFile)
                stringBuilder.Append(GetCalibrationData());

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Trim is formatted with the invariant culture; zero is an int and is formatted without
        /// one.
        /// </summary>
        protected internal override string GetCalibrationData() {
            var stringBuilder = new StringBuilder(MaxDataLength);

            stringBuilder.Append(
                String.Format(
                    CultureInfo.InvariantCulture,
                    "{0}{1}={2}\r\n",
                    BuildCommandHeader(),
                    TRIM,
                    m_trim[UserIndex]));
            stringBuilder.Append(
                String.Format(
                    "{0}{1}={2}\r\n",
                    BuildCommandHeader(),
                    ZERO,
                    m_zero[UserIndex]));
            stringBuilder.Append(BuildCommandHeader() + SAMPLE + "=" + m_sample[UserIndex] + "\r\n");

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Reads each default in turn. A value that cannot be parsed stops the sequence: the error
        /// is traced, and the remaining defaults and all user slots stay as they were. On success,
        /// MarkAsNotDirty clears the dirty flag that ReloadDefaults set, so fresh defaults do not
        /// count as edits.
        /// </summary>
        protected override void LoadFactoryDefaults(XmlDocument xmlDoc) {
            try {
                m_capacity[DefaultIndex] = double.Parse(GetDefaultValue(CAPACITY), CultureInfo.InvariantCulture);
                m_id[DefaultIndex] = GetDefaultValue(ID);
                m_sensitivity[DefaultIndex] = double.Parse(GetDefaultValue(SENSITIVITY), CultureInfo.InvariantCulture);
                m_serialNumber[DefaultIndex] = GetDefaultValue(SERIALNUMBER);
                m_trim[DefaultIndex] = double.Parse(GetDefaultValue(TRIM), CultureInfo.InvariantCulture);
                m_zero[DefaultIndex] = int.Parse(GetDefaultValue(ZERO), CultureInfo.InvariantCulture);
                m_sample[DefaultIndex] = GetDefaultValue(SAMPLE);

                ReloadDefaults();
                MarkAsNotDirty();
            }
            catch (Exception e) {
                System.Diagnostics.Trace.WriteLine(e.ToString());
            }
        }

        /// <summary>
        /// Converts the zero-based number to the one-based prefix; LoadcellNumber 2 gives "LC3.".
        /// </summary>
        private string BuildCommandHeader() {
            return String.Format("LC{0}.", LoadcellNumber + 1);
        }
        #endregion

        #region IndicatorChildBase Methods

        /// <summary>
        /// A null dictionary returns false and changes nothing. Otherwise each value is looked up
        /// under the prefixed key, such as "LC1.TRIM", and the object is marked clean because it
        /// now matches its source.
        /// </summary>
        public override bool Load(Dictionary<string, string> dicConfig) {
            var retVal = false;
            if (dicConfig != null) {
                LoadParmValueArray(dicConfig, null, BuildCommandHeader() + CAPACITY, m_capacity);
                LoadParmValueArray(dicConfig, null, BuildCommandHeader() + ID, m_id);
                LoadParmValueArray(dicConfig, null, BuildCommandHeader() + SENSITIVITY, m_sensitivity);
                LoadParmValueArray(dicConfig, null, BuildCommandHeader() + SERIALNUMBER, m_serialNumber);
                LoadParmValueArray(dicConfig, null, BuildCommandHeader() + TRIM, m_trim);
                LoadParmValueArray(dicConfig, null, BuildCommandHeader() + ZERO, m_zero);
                LoadParmValueArray(dicConfig, null, BuildCommandHeader() + SAMPLE, m_sample);

                MarkAsNotDirty();
                retVal = true;
            }

            return retVal;
        }

        /// <summary>
        /// Reads the same seven keys from the indicator. Unlike Load, it marks the object dirty,
        /// and it always returns true.
        /// </summary>
        public override bool GetFromIndicator(IIndicatorComm indicatorComm) {
            LoadParmValueArray(indicatorComm, BuildCommandHeader() + CAPACITY, m_capacity);
            LoadParmValueArray(indicatorComm, BuildCommandHeader() + ID, m_id);
            LoadParmValueArray(indicatorComm, BuildCommandHeader() + SENSITIVITY, m_sensitivity);
            LoadParmValueArray(indicatorComm, BuildCommandHeader() + SERIALNUMBER, m_serialNumber);
            LoadParmValueArray(indicatorComm, BuildCommandHeader() + TRIM, m_trim);
            LoadParmValueArray(indicatorComm, BuildCommandHeader() + ZERO, m_zero);
            LoadParmValueArray(indicatorComm, BuildCommandHeader() + SAMPLE, m_sample);

            MarkAsDirty();

            return true;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Zero-based and fixed at construction; every command prefix is derived from it.
        /// </summary>
        public int LoadcellNumber { get; }

        /// <summary>
        /// Accepts 0 to 1,000,000 inclusive. An out-of-range value throws before anything is
        /// stored, so the dirty state is unchanged.
        /// </summary>
        public double Capacity {
            get {
                return m_capacity[UserIndex];
            }
            set {
                if (value < 0 || value > MAX_LOADCELL_CAPACITY)
                    throw new ArgumentOutOfRangeException("value");
                m_capacity[UserIndex] = value;
                MarkAsDirty();
            }
        }
        /// <summary>
        /// Requires 1 to 16 characters; a null value throws NullReferenceException when Length is
        /// read.
        /// </summary>
        public string Id {
            get {
                return m_id[UserIndex];
            }
            set {
                if (value.Length <= 0 || value.Length > 16)
                    throw new ArgumentOutOfRangeException("value");
                m_id[UserIndex] = value;
                MarkAsDirty();
            }
        }
        /// <summary>
        /// Accepts -100 to 100 inclusive.
        /// </summary>
        public double Sensitivity {
            get {
                return m_sensitivity[UserIndex];
            }
            set {
                if (value < MIN_LOADCELL_SENSITIVITY || value > MAX_LOADCELL_SENSITIVITY)
                    throw new ArgumentOutOfRangeException("value");
                m_sensitivity[UserIndex] = value;
                MarkAsDirty();
            }
        }
        /// <summary>
        /// Same 1-to-16 character rule as Id.
        /// </summary>
        public string SerialNumber {
            get {
                return m_serialNumber[UserIndex];
            }
            set {
                if (value.Length <= 0 || value.Length > 16)
                    throw new ArgumentOutOfRangeException("value");
                m_serialNumber[UserIndex] = value;
                MarkAsDirty();
            }
        }
        /// <summary>
        /// Accepts 0.5 to 1.5 inclusive; 1.5 is stored, while 1.51 throws.
        /// </summary>
        public double Trim {
            get {
                return m_trim[UserIndex];
            }
            set {
                if (value < MIN_LOADCELL_TRIM || value > MAX_LOADCELL_TRIM)
                    throw new ArgumentOutOfRangeException("value");
                m_trim[UserIndex] = value;
                MarkAsDirty();
            }
        }
        /// <summary>
        /// Accepts 0 to 16777215 inclusive.
        /// </summary>
        public int Zero {
            get {
                return m_zero[UserIndex];
            }
            set {
                if (value < 0 || value > MAX_LOADCELL_ZERO)
                    throw new ArgumentOutOfRangeException("value");
                m_zero[UserIndex] = value;
                MarkAsDirty();
            }
        }

        /// <summary>
        /// Plain flag that is not printed, not written to config data and not read by this class.
        /// </summary>
        public bool Used { get; set; }

        /// <summary>
        /// Requires 1 to 150 characters.
        /// </summary>
        public string Sample {
            get {
                return m_sample[UserIndex];
            }
            set {
                if (value.Length <= 0 || value.Length > 150)
                    throw new ArgumentOutOfRangeException("value");
                m_sample[UserIndex] = value;
                MarkAsDirty();
            }
        }
        #endregion
    }
}
