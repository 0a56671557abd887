/*
 * Holds one scale's calibration settings and moves them between a configuration dictionary, the
 * indicator hardware and text output. Each setting lives in a two-slot array: the DEFINDEX slot
 * holds factory defaults and the USRINDEX slot holds the working value. LoadFactoryDefaults fills
 * the default slots and copies them into the user slots. Load or GetFromIndicator then overwrite
 * the user slots. GetConfigData, GetCalibrationData and GetPrintData read only the user slots.
 * Only one instance exists at a time: Create hands it out and Dispose clears it.
 */
using System;
using System.Text;
using System.Xml;

using System.Diagnostics;
using System.Globalization;
using System.Collections.Specialized;

namespace EVTADOR.Revolution.rev120plus
{
    /// <summary>
    /// CalibrationData - Descendant class of IndicatorChildBase that manages Indicator Calibration Data
    /// Provides loading and downloading of Scale Calibration data to whole indicator object
    /// and information gathering for printing
    /// </summary>
    public sealed class CalibrationData : IndicatorChildBase, Interfaces.IReloadDefaults, Interfaces.IChildPrint, IDisposable
	{
        #region Constants

		/// <summary>
		/// Passed to the base constructor to select the Scale dataset node in the document.
		/// </summary>
		private const string XPATH = "//Revolution/Indicator/Dataset[@type='Scale']";

		/// <summary>
		/// Parameter names used as dictionary keys, as indicator query names and as the left side
		/// of the NAME=value lines this class writes.
		/// </summary>
		private const string WVAL	= "WVAL";
		private const string WSPAN	= "LC.CW";
		private const string WZERO	= "LC.CD";
		private const string WZEROVERIFY	= "LC.INI";
		private const string GRAVADJ	= "GRAVADJ";
		private const string LATITUDE   = "LATITUD";
		private const string ELEVATION	= "ELEVATN";
		private const string LAT_CAL    = "LAT.CAL";
		private const string ELEV_CAL	= "ELEV.CAL";

        #endregion

        #region Revolution Indicator Scale Data Set
        //<Revolution>
        //    <Indicator>
        //        <Dataset type="Scale">
        //            <WVAL>10000</WVAL>
        //            <LC.CW>561420160</LC.CW>
        //            <LC.CD>1073956864</LC.CD>
        //            <LC.INI>1073956864</LC.INI>
        //            <GRAVADJ>ON</GRAVADJ>
        //            <LATITUD>34</LATITUD>
        //            <ELEVATN>3600</ELEVATN>
        //            <LAT.CAL>34</LAT.CAL>
        //            <ELEV.CAL>3600</ELEV.CAL>
        //        </Dataset>
        //    </Indicator>
        //</Revolution>
        #endregion Revolution Indicator Scale Data Set

        #region Local member variables
		private static CalibrationData m_singletonInstance;

		/// <summary>
		/// Array for holding calibration data for user and default data
		/// </summary>
		private string	[] m_WeightValue = new string  [2];
		private string  [] m_ZeroCounts  = new string  [2];
		private string  [] m_SpanCounts  = new string  [2];
		private string  [] m_ZeroVerify  = new string  [2];

		/// <summary>
		/// Same two-slot layout as the count strings above, for the gravity, latitude and elevation
		/// settings.
		/// </summary>
		private bool	[] m_GravityComp  = new bool	[2];
		private float   [] m_Latitude     = new float   [2];
		private float   [] m_Elevation    = new float   [2];
        private float   [] m_LatitudeCal  = new float   [2];
		private float   [] m_ElevationCal = new float   [2];
		/// <summary>
		/// Starts true and is cleared by any successful setter, by GetFromIndicator, or by a Load
		/// that finds all four count strings non-empty.
		/// </summary>
		private bool	m_isNew = true;
		#endregion

        /// <summary>
        /// Constructor for set of Calibration Data
        /// </summary>
        private CalibrationData(XmlDocument xmlDoc,
                                Interfaces.IIndicator indicator)
			: base(xmlDoc, XPATH, indicator)
		{
		}

		#region public Static functions
        /// <summary>
        /// Return only singleton instance of CalibrationData
        /// </summary>
        public static CalibrationData Create(XmlDocument xmlDoc,
                                             Interfaces.IIndicator indicator)
		{
			// A later call returns the existing instance and ignores its xmlDoc and indicator
			// arguments.
			if (m_singletonInstance == null)
			{
				m_singletonInstance = new CalibrationData(xmlDoc, indicator);
			}
			return m_singletonInstance;
		}
		#endregion

		#region IDisposable
		/// <summary>
		/// Perform App level cleanup
		/// </summary>
		public void Dispose()
		{
			// Only drops the static reference, so the next Create builds a fresh instance.
			m_singletonInstance = null;
		}
		#endregion //IDisposable

        /// <summary>
        /// What object am I?
        /// </summary>
        protected internal override string ObjectName()
        {
            return "Calibration Data";
        }

        protected override void CreateMyChildren(XmlDocument xmlDoc)
        {
            // Nothing to do here
        }

        /// <summary>
        /// Default set of Calibration Data
        /// </summary>
        protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
		{
			try
			{
				// The four count values are fixed strings here, while gravity, elevation and
				// latitude come from GetDefaultValue.
				m_WeightValue[DEFINDEX] = "10000";
				m_ZeroCounts [DEFINDEX] = "1073956864";
				m_SpanCounts [DEFINDEX] = "561420160";
				m_ZeroVerify [DEFINDEX] = "1073956864";

				m_GravityComp [DEFINDEX] = ( GetDefaultValue(GRAVADJ).ToUpper() == "ON" );
				// Convert.ToInt32 needs whole-number text, so "34.5" throws FormatException. The
				// catch below then traces it, and the remaining assignments and the copy into the
				// user slots are skipped.
				m_Elevation   [DEFINDEX] = Convert.ToInt32(GetDefaultValue(ELEVATION), CultureInfo.InvariantCulture);
                m_Latitude    [DEFINDEX] = Convert.ToInt32(GetDefaultValue(LATITUDE), CultureInfo.InvariantCulture);

                m_ElevationCal[DEFINDEX] = Convert.ToInt32(GetDefaultValue(ELEVATION), CultureInfo.InvariantCulture);
                m_LatitudeCal [DEFINDEX] = Convert.ToInt32(GetDefaultValue(LATITUDE), CultureInfo.InvariantCulture);

                ((Interfaces.IReloadDefaults)this).ReloadDefaults();
            }
			catch (Exception ex)
			{
				Trace.WriteLine(ex.ToString());
			}
		}

		/// <summary>
		/// Return parameter list of all config data for indicator
		/// </summary>
		protected internal override string GetConfigData()
		{
			// Writes the gravity and location settings, one NAME=value pair per CRLF-terminated
			// line, e.g. "GRAVADJ=ON", "LATITUD=34". The count values go out through
			// GetCalibrationData instead.
			StringBuilder sb = new StringBuilder(MaxDataLength);

			sb.Append(GRAVADJ + '=' + (m_GravityComp[USRINDEX]? "ON":"OFF") + "\r\n");
			sb.Append(LATITUDE + '=' + m_Latitude   [USRINDEX].ToString(CultureInfo.InvariantCulture) + "\r\n");
			sb.Append(ELEVATION + '=' + m_Elevation  [USRINDEX].ToString(CultureInfo.InvariantCulture) + "\r\n");
			sb.Append(LAT_CAL + '=' + m_LatitudeCal [USRINDEX].ToString(CultureInfo.InvariantCulture) + "\r\n");
			sb.Append(ELEV_CAL + '=' + m_ElevationCal[USRINDEX].ToString(CultureInfo.InvariantCulture) + "\r\n");
			return sb.ToString();
		}

		/// <summary>
		/// Reload default values into this object
		/// </summary>
		void Interfaces.IReloadDefaults.ReloadDefaults()
		{
			// Copies every default slot over its user slot, discarding any loaded or edited
			// values.
			m_WeightValue[USRINDEX] = m_WeightValue[DEFINDEX];
			m_ZeroCounts [USRINDEX] = m_ZeroCounts [DEFINDEX];
			m_SpanCounts [USRINDEX] = m_SpanCounts [DEFINDEX];
			m_ZeroVerify [USRINDEX] = m_ZeroVerify [DEFINDEX];

			m_GravityComp [USRINDEX] = m_GravityComp [DEFINDEX];
			m_Elevation   [USRINDEX] = m_Elevation   [DEFINDEX];
			m_Latitude    [USRINDEX] = m_Latitude    [DEFINDEX];
			m_ElevationCal[USRINDEX] = m_ElevationCal[DEFINDEX];
			m_LatitudeCal [USRINDEX] = m_LatitudeCal [DEFINDEX];
		}

        string Interfaces.IChildPrint.GetPrintData(Interfaces.IPrintController pc)
		{
			// Reads through the public properties, so it prints the user values. Elevation and
			// Latitude use current-culture float formatting here, unlike GetConfigData.
			StringBuilder sb = new StringBuilder(MaxPrintLength);

			sb.Append(pc.SectionToken + "Calibration Data\r\n");
			sb.Append(pc.ElementToken + "Scale\r\n");
			sb.Append("Zero Counts: " + ZeroCounts + "\r\n");
			sb.Append("Zero Verify: " + ZeroVerify + "\r\n");
			sb.Append("Weight Value: " + WeightValue + "\r\n");
			sb.Append("Span Counts: " + SpanCounts + "\r\n");
			sb.Append("Gravity Compensation: " + (GravityCompensation? "ON" : "OFF") + "\r\n");
			sb.Append("Elevation: " + Elevation.ToString() + "\r\n");
			sb.Append("Latitude: " + Latitude.ToString() + "\r\n");

			return sb.ToString();
		}

		/// <summary>
		/// Return just data that needs to be downloaded for calibration
		/// </summary>
		public string GetCalibrationData()
		{
			// Produces four lines, e.g. "WVAL=10000", "LC.CW=561420160", "LC.CD=1073956864" and
			// "LC.INI=1073956864".
			StringBuilder sb = new StringBuilder(MaxDataLength);

			sb.Append(WVAL	    + '=' + m_WeightValue[USRINDEX] + "\r\n");
			sb.Append(WSPAN	    + '=' + m_SpanCounts [USRINDEX] + "\r\n");
			sb.Append(WZERO	    + '=' + m_ZeroCounts [USRINDEX] + "\r\n");
			sb.Append(WZEROVERIFY + '=' + m_ZeroVerify[USRINDEX] + "\r\n");

			return sb.ToString();
		}

		/// <summary>
		/// Load Calibration Data object with source data
		/// </summary>
		public override bool Load(ListDictionary dicConfig)
		{
			// A null dictionary returns false and leaves every value unchanged.
			bool success = false;

            if (dicConfig != null)
            {
                LoadParmValueArray(dicConfig, null, WZERO,   m_ZeroCounts);
                LoadParmValueArray(dicConfig, null, WZEROVERIFY, m_ZeroVerify);
                LoadParmValueArray(dicConfig, null, WVAL,   m_WeightValue);
                LoadParmValueArray(dicConfig, null, WSPAN,   m_SpanCounts);

                try
                {
                    // A missing key gives a null cast, so Trim throws. The empty catch then keeps
                    // the previous gravity setting. The match is case-sensitive, so only "ON"
                    // after trimming turns it on.
                    m_GravityComp[USRINDEX] = (((string)dicConfig[GRAVADJ]).Trim() == "ON");
                }
                catch
                {
                }

                LoadParmValueArray(dicConfig, null, LATITUDE,   m_Latitude);
                LoadParmValueArray(dicConfig, null, ELEVATION,  m_Elevation);
                LoadParmValueArray(dicConfig, null, LAT_CAL, m_LatitudeCal);
                LoadParmValueArray(dicConfig, null, ELEV_CAL, m_ElevationCal);
                // Values just read from the source are treated as saved, unlike GetFromIndicator,
                // which marks the object dirty.
                MarkAsNotDirty();
                success = true;
                // These are the property getters, so the check looks at the user slots just
                // loaded.
                if ((ZeroCounts != "") && (SpanCounts != "") && (WeightValue != "") && (ZeroVerify != ""))
                {
                    m_isNew = false;
                }
            }
			return success;
		}

		/// <summary>
		/// Downloads calibration data to hardware
		/// </summary>
		public bool SendCalibrationToIndicator(Interfaces.IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc)
		{
			string parms = GetCalibrationData();
			// Returns whatever TransmitParameters reports, and passes the callback through to it
			// for download errors.
			return TransmitParameters(IndicatorComm, callbackFunc, parms);
		}

        /// <summary>
        /// Get Calibration Data from the indicator.
        /// Normally used for primary upload only
        /// </summary>
        public override bool GetFromIndicator(Interfaces.IIndicatorComm IndicatorComm)
		{
			// Never changes, so this method always returns true.
			bool success = true;

			LoadParmValueArray(IndicatorComm, WZERO, m_ZeroCounts);
			LoadParmValueArray(IndicatorComm, WZEROVERIFY, m_ZeroVerify);
			LoadParmValueArray(IndicatorComm, WVAL, m_WeightValue);
			LoadParmValueArray(IndicatorComm, WSPAN, m_SpanCounts);

			// If the reply fails IsValidResponse, the previous gravity setting stays. The
			// comparison upper-cases the reply, so "on" also counts.
			string response = IndicatorComm.GetData(GRAVADJ, false, true).Trim();
			if (IsValidResponse(response))
			{
				// Goes through the property setter, which also marks the object dirty and clears
				// m_isNew.
				GravityCompensation = (response.ToUpper() == "ON");
			}

            LoadParmValueArray(IndicatorComm, LATITUDE,  m_Latitude);
            LoadParmValueArray(IndicatorComm, ELEVATION, m_Elevation);
			LoadParmValueArray(IndicatorComm, LAT_CAL, m_LatitudeCal);
			LoadParmValueArray(IndicatorComm, ELEV_CAL, m_ElevationCal);
			m_isNew = false;
			// Marks the uploaded values as changed relative to the stored configuration.
			MarkAsDirty();
			return success;
		}

		#region Public accessors

		public bool IsNew
		{
			get { return m_isNew; }
		}

		public string ZeroCounts
		{
			get { return m_ZeroCounts[USRINDEX]; }
			set
			{
				try
				{
					// Serves only as validation, and the result is discarded. Text beyond Int32
					// range, e.g. "3000000000", throws OverflowException and becomes
					// ArgumentOutOfRangeException. A null value parses as 0, but Trim then throws
					// and is converted the same way.
					Convert.ToInt32(value, CultureInfo.CurrentCulture);
					m_ZeroCounts[USRINDEX] = value.Trim();
					m_isNew = false;
				}
				catch
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
				// Reached only on success, because the catch always throws.
				MarkAsDirty();
			}
		}

		public string SpanCounts
		{
			get { return m_SpanCounts[USRINDEX]; }
			set
			{
				try
				{
					Convert.ToInt32(value, CultureInfo.CurrentCulture);
					m_SpanCounts[USRINDEX] = value.Trim();
					m_isNew = false;
				}
				catch
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
				MarkAsDirty();
			}
		}

		public string WeightValue
		{
			get { return m_WeightValue[USRINDEX]; }
			set
			{
				try
				{
					// Unlike the count setters, this uses double parsing, so a fractional weight
					// such as "10000.5" is accepted.
					Convert.ToDouble(value, CultureInfo.CurrentCulture);
					m_WeightValue[USRINDEX] = value.Trim();
					m_isNew = false;
				}
				catch
				{
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
				MarkAsDirty();
			}
		}

		public string ZeroVerify
		{
			get { return m_ZeroVerify[USRINDEX]; }
			set
			{
				try
				{
					Convert.ToInt32(value, CultureInfo.CurrentCulture);
					m_ZeroVerify[USRINDEX] = value.Trim();
					m_isNew = false;
				}
				catch
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
				MarkAsDirty();
			}
		}
		public bool GravityCompensation
		{
			get { return m_GravityComp[USRINDEX]; }
			set
			{
				m_GravityComp[USRINDEX] = value;
				MarkAsDirty();
				m_isNew = false;
			}
		}

		public float Latitude
		{
			get { return m_Latitude[USRINDEX]; }
			set
			{
				// Both bounds are inclusive, so 0 and 90 are accepted and -1 or 90.5 are rejected.
				if (value < 0 || value > 90)
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
				m_Latitude[USRINDEX] = value;
				MarkAsDirty();
				m_isNew = false;
			}
		}
        public float Elevation
        {
            get { return m_Elevation[USRINDEX]; }
            set
            {
                // Accepts -9999 through 9999 inclusive.
                if (value < -9999 || value > 9999)
                {
                    throw new ArgumentOutOfRangeException("Value out of range");
                }
                m_Elevation[USRINDEX] = value;
                MarkAsDirty();
                m_isNew = false;
            }
        }

        #endregion
    }
}
