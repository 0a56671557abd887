using System;
using System.Collections.Generic;
using System.Xml;
using System.Text;
using System.Diagnostics;
using System.Globalization;

using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev1280.v308.cyleDex
{
    /// <summary>
    /// Class to model Setpoint parameters.
    /// </summary>
    public class Setpoint : IndicatorChildBase, IReloadDefaults, IChildPrint
    {
        #region Data Objects
        private int m_SptNumber;

        /// <summary>
        /// These lists are static, so every Setpoint shares them; the first instance to load them
        /// fills them for all later ones.
        /// </summary>
        private static TextList m_KindList = null;
        private static TextList m_TripList = null;
        private static TextList m_EnableList = null;
        private static TextList m_DigoutList = null;
        /// <summary>
        /// Set only after all four lists load; if loading throws, it stays false and the next
        /// constructed Setpoint retries.
        /// </summary>
        private static bool m_haveLoadedLists = false;

        //_______________________________________________________________Constants
        //
        private const string XPATH = "//Revolution/Indicator/cyleDex/Dataset[@type='Setpoints']";

        // Min and Max values
        const double MIN_TARGET_VALUE = -999999.0;
        const double MAX_TARGET_VALUE = 999999.0;
        const double MIN_BAND_VALUE = -999999.0;
        const double MAX_BAND_VALUE = 999999.0;
        const double MIN_HYSTER_VALUE = -999999.0;
        const double MAX_HYSTER_VALUE = 999999.0;

        // configuration command strings
        const string KIND = "KIND";
        const string VALUE = "VALUE";
        const string TRIP = "TRIP";
        const string BNDVAL = "BNDVAL";
        const string ENABLE = "ENABLE";
        const string DIGOUT = "DIGOUT";
        const string HYSTER = "HYSTER";
        //
        //______________________________________________________________ Constants

        //_______________________________________________________________ Params
        // Setpoint kind (of Dose, Rate, SdDose, SdRate)
        private string[] m_Kind    = new string[2];
        private string[] m_Trip    = new string[2];
        private string[] m_Enable  = new string[2];
        private string[] m_Digout  = new string[2];
        private double[] m_Value   = new double[2];
        private double[] m_BandValue= new double[2];
        private double[] m_Hysteresis= new double[2];

        //_______________________________________________________________ Params
        #endregion


        #region Construction and Initialization

        /// <summary>
        /// Constructor for the Setpoint object. 
        /// </summary>
        /// <param name="SetpointNumber">which setpoint number</param>
        /// <param name="xmlDoc">Reference to an open XmlDocument object.</param>
        public Setpoint(int SetpointNumber, XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, XPATH, indicator)
        {
            m_SptNumber = SetpointNumber;

            // Load reads these lists before any value and uses them to translate human and machine
            // text, so they must exist first.
            if (!m_haveLoadedLists) { LoadLists(); }

            // setup default params
            m_Digout[DefaultIndex] = (SetpointNumber + 1).ToString();
            // The digital output defaults to the setpoint's one-based number, e.g. setpoint index
            // 2 drives output "3", until factory defaults replace it.
            m_Digout[UserIndex] = m_Digout[DefaultIndex];
        }

        /// <summary>
        /// Overridden method to instantiate this object's children (none).
        /// </summary>
        protected override void CreateMyChildren(XmlDocument xmlDoc)
        {
            // do nothing
        }

        /// <summary>
        /// Local method to retrieve the config commands.
        /// </summary>
        /// <param name="savingToFile">is the caller saving to a file or sending to the indicator?</param>
        /// <returns>A string containing the config commands and their parameters, e.g.
        /// "SP1.KIND=..." or "SP1.VALUE=400"</returns>
        protected internal override string GetConfigData(bool savingToFile)
        {
            // Each line is "SPn.NAME=value" followed by CRLF, e.g. "SP1.VALUE=400".
            StringBuilder line = new StringBuilder(MaxDataLength);

            line.Append(BuildCommandHeader() + KIND + "=" + m_Kind[UserIndex] + "\r\n");
            line.Append(BuildCommandHeader() + TRIP + "=" + m_Trip[UserIndex] + "\r\n");
            // Numbers are written with the invariant culture, matching how the defaults are parsed.
            line.Append(BuildCommandHeader() + VALUE + "=" + m_Value[UserIndex].ToString(CultureInfo.InvariantCulture) + "\r\n");
            line.Append(BuildCommandHeader() + DIGOUT + "=" + m_Digout[UserIndex] + "\r\n");
            line.Append(BuildCommandHeader() + ENABLE + "=" + m_Enable[UserIndex] + "\r\n");

            // The band value applies only to band trip modes, so it is sent only for OUTBND or
            // INBAND.
            if ((m_Trip[UserIndex] == "OUTBND") || (m_Trip[UserIndex] == "INBAND"))
            {
                line.Append(BuildCommandHeader() + BNDVAL + "=" + m_BandValue[UserIndex].ToString(CultureInfo.InvariantCulture) + "\r\n");
            }
            
            // Hysteresis is sent for every trip mode, after the band value.
            line.Append(BuildCommandHeader() + HYSTER + "=" + m_Hysteresis[UserIndex].ToString(CultureInfo.InvariantCulture) + "\r\n");

            return (line.ToString());
        }

        /// <summary>
        /// Overridden method to get default data from its corresponding XML node.
        /// The factory defaults must be loaded before property values are loaded.
        /// </summary>
        /// <param name="xmlDoc">An XmlDocument object.</param>
        protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
        {
            // If any default fails to parse, the remaining defaults stay unset and the error is
            // only traced, so construction still completes.
            try
            {
                m_Kind[DefaultIndex] = GetDefaultValue(KIND);
                m_Trip[DefaultIndex] = GetDefaultValue(TRIP);
                // Parsing with the invariant culture reads defaults the same way whatever the
                // machine's regional settings.
                m_Value[DefaultIndex] = Double.Parse(GetDefaultValue(VALUE), CultureInfo.InvariantCulture);
                m_BandValue[DefaultIndex] = Double.Parse(GetDefaultValue(BNDVAL), CultureInfo.InvariantCulture);
                m_Digout[DefaultIndex] = GetDefaultValue(DIGOUT);
                m_Enable[DefaultIndex] = GetDefaultValue(ENABLE);
                m_Hysteresis[DefaultIndex] = Double.Parse(GetDefaultValue(HYSTER), CultureInfo.InvariantCulture);

                // Copies the defaults into the user values; that marks the object dirty, so the
                // next line clears it, because fresh defaults are not unsaved changes.
                ReloadDefaults();
                base.MarkAsNotDirty();
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Builds the shared lookup lists that map each human-readable option to its
        /// machine-readable command value.
        /// </summary>
        private void LoadLists()
        {
            try
            {
                m_KindList = new TextList(GetHumanReadableValue(KIND), GetMachineReadableValue(KIND));
                m_TripList = new TextList(GetHumanReadableValue(TRIP), GetMachineReadableValue(TRIP));
                m_EnableList = new TextList(GetHumanReadableValue(ENABLE), GetMachineReadableValue(ENABLE));
                m_DigoutList = new TextList(GetHumanReadableValue(DIGOUT), GetMachineReadableValue(DIGOUT));
                m_haveLoadedLists = true;
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }
        }
        #endregion


        #region Interface
        //(EVTADOR.Revolution.Interfaces interface methods)
        //=======================================================================
        private string BuildCommandHeader()
        {
            // Setpoint numbers are zero-based inside, but the prefix is one-based: index 0 gives
            // "SP1.".
            return "SP" + (this.m_SptNumber + 1).ToString() + ".";
        }

        /// <summary>
        /// Reloads the param object with factory defaults
        /// </summary>
        public void ReloadDefaults()
        {
            // Overwrites every user value with its default, copying each item in turn.
            m_Kind[UserIndex] = m_Kind[DefaultIndex];
            m_Trip[UserIndex] = m_Trip[DefaultIndex];
            m_Value[UserIndex] = m_Value[DefaultIndex];
            m_BandValue[UserIndex] = m_BandValue[DefaultIndex];
            m_Digout[UserIndex] = m_Digout[DefaultIndex];
            m_Enable[UserIndex] = m_Enable[DefaultIndex];
            m_Hysteresis[UserIndex] = m_Hysteresis[DefaultIndex];

            // Marked dirty because the user values may now differ from what was last saved.
            MarkAsDirty();
        }

        /// <summary>
        /// Override method for the object's GetPrintData method (from IChildPrint).
        /// </summary> 
        /// <param name="pc">The PrintController object responsible for coordinating
        /// document formatting, etc. See notes in IChildPrint for more detail.</param>
        /// <returns>A string containing the child element's print data.</returns>
        public string GetPrintData(IPrintController pc)
        {
            StringBuilder line = new StringBuilder(MaxDataLength);
            line.Append("\r\n");
            line.Append(pc.ElementToken);
            line.Append("Setpoint #" + (this.m_SptNumber + 1).ToString());
            line.Append("\r\n");
            line.Append("Kind: " + this.Kind + "\r\n");
            line.Append("Trip: " + this.Trip + "\r\n");
            line.Append("Value: " + this.TargetValue.ToString() + "\r\n");
            line.Append("Enable: " + this.Enable + "\r\n");
            line.Append("Digout: " + this.Digout + "\r\n");
            // Uses the same band-only rule as the config commands, so the printout matches what
            // would be sent.
            if ((m_Trip[UserIndex] == "OUTBND") || (m_Trip[UserIndex] == "INBAND"))
            {
                line.Append("Band Value: " + this.BandValue.ToString() + "\r\n");
            }
            line.Append("Hysteresis: " + this.Hysteresis.ToString() + "\r\n");
            return (line.ToString());
        }

        /// <summary>
        /// Returns false only for a null dictionary; otherwise every parameter is read and the
        /// object counts as saved.
        /// </summary>
        public override bool Load(Dictionary<string, string> dicConfig)
        {
            bool success = false;

            if (dicConfig != null)
            {
                // at this point, all the lists have been loaded
                LoadParmValueArray(dicConfig, m_KindList, this.BuildCommandHeader() + KIND, m_Kind);
                LoadParmValueArray(dicConfig, m_TripList, this.BuildCommandHeader() + TRIP, m_Trip);
                LoadParmValueArray(dicConfig, m_DigoutList, this.BuildCommandHeader() + DIGOUT, m_Digout);
                LoadParmValueArray(dicConfig, m_EnableList, this.BuildCommandHeader() + ENABLE, m_Enable);
                // Numeric values pass a null list because they have no text mapping.
                LoadParmValueArray(dicConfig, null, this.BuildCommandHeader() + VALUE, m_Value);

                LoadParmValueArray(dicConfig, null, this.BuildCommandHeader() + BNDVAL, m_BandValue);
                LoadParmValueArray(dicConfig, null, this.BuildCommandHeader() + HYSTER, m_Hysteresis);

                // Values just read from a file match that file, so they are not unsaved changes.
                base.MarkAsNotDirty();
                success = true;
            }
            return success;
        }

        /// <summary>
        /// Load this object's properties with data from an indicator
        /// </summary>
        /// <param name="indicatorComm">IIndicatorComm</param>
        /// <remarks>
        /// The setpoints are NOT "KSET" during configuration file retrieval, because
        /// the firmware re-calculates the setpoints UNLESS they are "KSET"-ed. By leaving
        /// them NOT "KSET", no float calculations are necessary.
        /// </remarks>
        public override bool GetFromIndicator(IIndicatorComm indicatorComm)
        {
            // Always true; the individual reads give no result to check here.
            bool success = true;

            // call setpoint object to maintain linked mapping between the Indicator.SetpointConfig.Spt1.X properties
            LoadParmValueArray( indicatorComm, this.BuildCommandHeader() + KIND, m_Kind);
            LoadParmValueArray(indicatorComm, this.BuildCommandHeader() + TRIP, m_Trip);
            LoadParmValueArray(indicatorComm, this.BuildCommandHeader() + DIGOUT, m_Digout);
            LoadParmValueArray(indicatorComm, this.BuildCommandHeader() + ENABLE, m_Enable);
            LoadParmValueArray(indicatorComm, this.BuildCommandHeader() + VALUE, m_Value);

            LoadParmValueArray(indicatorComm, this.BuildCommandHeader() + BNDVAL, m_BandValue);
            LoadParmValueArray(indicatorComm, this.BuildCommandHeader() + HYSTER, m_Hysteresis);


            // Values read from the device have not yet been saved to a file, so the user should be
            // offered a save.
            base.MarkAsDirty(); // dirty until saved
            return success;
        }

        //=======================================================================
        //(EVTADOR.Revolution.Interfaces interface methods)
        #endregion

        #region Indicator Interface
        /// <summary>
        /// Returns whether this setpoint is enabled.
        /// </summary>
        /// <returns>If spoint is enabled</returns>
        public bool IsEnabled()
        {
            // Only the exact machine value "ON" counts as enabled.
            return (this.m_Enable[UserIndex] == "ON") ? true : false;
        }
        #endregion

        #region properties

        //Number
        public int SetpointNumber { get { return this.m_SptNumber; } }

        //Get for SetpointKindList
        public TextList KindList { get { return m_KindList; } }

        //Get for SetpointTripList
        public TextList TripList { get { return m_TripList; } }

        //Get for SetpointDigoutList
        public TextList DigoutList { get { return m_DigoutList; } }

        //Get for SetpointEnableList
        public TextList EnableList { get { return m_EnableList; } }

        //Get() and Set() for Kind
        public string Kind
        {
            // Stored values are machine-readable; the getter turns them into the human text shown
            // to the user.
            get { return m_KindList.GetHumanReadable(m_Kind[UserIndex]); }
            set
            {
                // An empty result means the text is not in the list, which is rejected rather than
                // stored.
                string machineReadale = m_KindList.GetMachineReadable(value);
                if (machineReadale.Length > 0) 
                { 
                    m_Kind[UserIndex] = machineReadale; 
                    MarkAsDirty(); 
                }
                else 
                    throw new ArgumentOutOfRangeException("Value out of range");
            }
        }

        //Get() and Set() for Trip
        public string Trip
        {
            // Same mapping and rejection rule as Kind.
            get { return m_TripList.GetHumanReadable(m_Trip[UserIndex]); }
            set
            {
                string machineReadale = m_TripList.GetMachineReadable(value);
                if (machineReadale.Length > 0)
                {
                    m_Trip[UserIndex] = machineReadale;
                    MarkAsDirty();
                }
                else
                    throw new ArgumentOutOfRangeException("Value out of range");
            }
        }

        //Get() and Set() for Target Value
        public double TargetValue
        {
            get { return m_Value[UserIndex]; }
            set
            {
                // Range is inclusive at both ends; an out-of-range value leaves the stored value
                // and dirty flag untouched.
                if (value < MIN_TARGET_VALUE || value > MAX_TARGET_VALUE)
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
                else
                {
                    m_Value[UserIndex] = value;
                    MarkAsDirty();
                }
            }
        }

        //Get() and Set() for band value
        public double BandValue
        {
            get { return m_BandValue[UserIndex]; }
            set
            {
                if (value < MIN_BAND_VALUE || value > MAX_BAND_VALUE)
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
                else
                {
                    m_BandValue[UserIndex] = value;
                    MarkAsDirty();
                }
            }
        }

        //Get() and Set() for Digout
        public string Digout
        {
            // Unlike Kind and Trip, Digout and Enable return the machine value unchanged.
            get { return m_Digout[UserIndex]; }
            set 
            {
                string machineReadale = m_DigoutList.GetMachineReadable(value);
                if (machineReadale.Length > 0)
                {
                    m_Digout[UserIndex] = machineReadale;
                    MarkAsDirty();
                }
                else
                {
                    // Digout and Enable throw ApplicationException, not
                    // ArgumentOutOfRangeException, so callers catching one type miss the other.
                    throw new ApplicationException("Value out of range");
                }
            }
        }

        //Get() and Set() for Enable
        public string Enable
        {
            get { return m_Enable[UserIndex]; }
            set 
            {
                string machineReadale = m_EnableList.GetMachineReadable(value);
                if (machineReadale.Length > 0)
                {
                    m_Enable[UserIndex] = machineReadale;
                    MarkAsDirty();
                }
                else
                {
                    throw new ApplicationException("Value out of range");
                }
            }
        }

        //Get() and Set() for Hysteresis
        public double Hysteresis
        {
            get { return m_Hysteresis[UserIndex]; }
            set
            {
                if (value < MIN_HYSTER_VALUE || value > MAX_HYSTER_VALUE)
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
                else
                {
                    m_Hysteresis[UserIndex] = value;
                    MarkAsDirty();
                }
            }
        }
        #endregion
    }
}
