using System;
using System.Collections.Specialized;
using System.Xml;
using System.Diagnostics;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev420.v313
{
	/// <summary>
	/// This provides access to the Setpoint child data within the XML
	/// </summary>
	public class Setpoint : IndicatorChildBase, IReloadDefaults, IChildPrint
	{
		#region Data Variables

		/// <summary>
		/// Zero-based index of this setpoint; the command prefix and printed heading show it plus
		/// one, so setpoint 0 appears as "SP1.".
		/// </summary>
		private int m_SptNumber;
		/// <summary>
		/// The four lists are static and shared by every setpoint, filled once by the first
		/// instance that loads them.
		/// </summary>
		private static TextList m_KindList;
		private static TextList m_TripList;
		private static TextList m_AccessList;
		private static TextList m_EnableList;
		/// <summary>
		/// Each two-element array holds the user value at USRINDEX and the factory default at
		/// DEFINDEX.
		/// </summary>
		String[] m_Kind = new String[2];
		String[] m_Trip = new String[2];
		String[] m_Enable = new String[2];
		String[] m_Access = new String[2];
		double[] m_Value = new double[2];
		double[] m_BandValue = new double[2];
		double[] m_Hysteresis = new double[2];
		static bool m_haveLoadedLists = false;
		#endregion
		#region Constants
		private const string XPATH  = "//Revolution/Indicator/Dataset[@type='Setpoints']";
		private const string KIND   = "KIND";
		private const string VALUE  = "VALUE";
		private const string TRIP   = "TRIP";
		private const string BNDVAL = "BNDVAL";
		private const string ENABLE = "ENABLE";
		private const string ACCESS = "ACCESS";
		private const string HYSTER = "HYSTER";	

		#endregion

		public Setpoint(int SetpointNumber, XmlDocument xmlDoc, IIndicator indicator) : base(xmlDoc, XPATH, indicator)
		{
			m_SptNumber = SetpointNumber;
			// If LoadLists fails, the flag stays false and the next constructor tries again; until
			// then the lists are null and the Kind, Trip, Access and Enable setters and Load use
			// them.
			if (!m_haveLoadedLists)
			{
				LoadLists();
			}
		}
		#region Implemented Methods
		protected override void CreateMyChildren(XmlDocument xmlDoc) {}

		/// <summary>
		/// GetConfigdata() implementation
		/// </summary>
		/// <returns>string representing configuration data</returns>
		protected internal override string GetConfigData()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder(MaxDataLength);		
			// Each line has the form "SPn.NAME=value" followed by CR LF, for example
			// "SP3.KIND=..." for setpoint index 2.
			sb.Append(BuildCommandHeader() + KIND + "=" + m_Kind[USRINDEX] +"\r\n");
			sb.Append(BuildCommandHeader() + TRIP + "=" + m_Trip[USRINDEX] +"\r\n");
			// The doubles are formatted with the invariant culture, as the defaults are parsed
			// with the invariant culture.
			sb.Append(BuildCommandHeader() + VALUE + "=" + m_Value[USRINDEX].ToString(System.Globalization.CultureInfo.InvariantCulture)+"\r\n");
			sb.Append(BuildCommandHeader() + ACCESS + "=" + m_Access[USRINDEX] +"\r\n");			
			sb.Append(BuildCommandHeader() + ENABLE + "=" + m_Enable[USRINDEX] +"\r\n");
			// The band value is written only for the OUTBND and INBAND trips; for any other trip
			// the line is left out entirely.
			if (((m_Trip[USRINDEX]=="OUTBND") ||
				(m_Trip[USRINDEX]=="INBAND")))
			{
				sb.Append(BuildCommandHeader() + BNDVAL + "=" + m_BandValue[USRINDEX].ToString(System.Globalization.CultureInfo.InvariantCulture) +"\r\n");
			}
			sb.Append(BuildCommandHeader() + HYSTER + "=" + m_Hysteresis[USRINDEX].ToString(System.Globalization.CultureInfo.InvariantCulture) +"\r\n");
			return sb.ToString();			
		}
		protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
		{
			//Load the default values for this unit
			try
			{
				m_Kind[DEFINDEX] = GetDefaultValue(KIND);
				m_Trip[DEFINDEX] = GetDefaultValue(TRIP);
				// Defaults are parsed with the invariant culture, so a default such as "1.5" reads
				// the same on every machine.
				m_Value[DEFINDEX] = double.Parse(GetDefaultValue(VALUE), System.Globalization.CultureInfo.InvariantCulture);
				m_BandValue[DEFINDEX] = double.Parse(GetDefaultValue(BNDVAL), System.Globalization.CultureInfo.InvariantCulture);
				m_Access[DEFINDEX] = GetDefaultValue(ACCESS);
				m_Enable[DEFINDEX] = GetDefaultValue(ENABLE);
				m_Hysteresis[DEFINDEX] = double.Parse(GetDefaultValue(HYSTER), System.Globalization.CultureInfo.InvariantCulture);
				//Reset all data elements to defaults
				ReloadDefaults();
				MarkAsNotDirty();  //No point saving this.
			}
			catch (Exception e)
			{
				Trace.WriteLine(e.ToString());
			}
		}		
		#endregion
		#region Private Methods
		private void LoadLists()
		{
			try
			{
				m_KindList	= new TextList(GetHRValue(KIND), GetMRValue(KIND));
				m_TripList	= new TextList(GetHRValue(TRIP), GetMRValue(TRIP));
				m_AccessList= new TextList(GetHRValue(ACCESS), GetMRValue(ACCESS));
				m_EnableList= new TextList(GetHRValue(ENABLE), GetMRValue(ENABLE));
				m_haveLoadedLists = true;
			}
			catch (Exception e)
			{
				Trace.WriteLine(e.ToString());
			}
		}
		#endregion
		private string BuildCommandHeader()
		{
			// For example, index 0 gives "SP1." and index 9 gives "SP10.".
			return "SP" + (m_SptNumber+1).ToString() + ".";
		}
		#region Public Methods

		/// <summary>
		/// This will take all the default data (themselves loaded from the XML document
		/// at startup) and reset all data objects to this info.
		/// </summary>
		public void ReloadDefaults()
		{
			m_Kind[USRINDEX] = m_Kind[DEFINDEX];
			m_Trip[USRINDEX] = m_Trip[DEFINDEX];
			m_Value[USRINDEX] = m_Value[DEFINDEX];
			m_BandValue[USRINDEX] = m_BandValue[DEFINDEX];
			m_Access[USRINDEX] = m_Access[DEFINDEX];
			m_Enable[USRINDEX] = m_Enable[DEFINDEX];
			m_Hysteresis[USRINDEX] = m_Hysteresis[DEFINDEX];
			MarkAsDirty();
		}
		public string GetPrintData(IPrintController pc)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder(MaxDataLength);
			// Kind and Trip print their human-readable text, while Enable and Access print the
			// stored machine values.
			sb.Append ("\r\n");                                                             
			sb.Append (pc.ElementToken);
			sb.Append("Setpoint #" + (m_SptNumber+1).ToString());
			sb.Append("\r\n");
			sb.Append("Kind: " + Kind + "\r\n");
			sb.Append("Trip: " + Trip + "\r\n");
			sb.Append("Value: " + TargetValue.ToString() + "\r\n");
			sb.Append("Enable: " + Enable + "\r\n");
			sb.Append("Access: " + Access + "\r\n");
			// This follows the same rule as GetConfigData, so the band value is printed only for
			// in-band or out-of-band trips.
			if (((m_Trip[USRINDEX]=="OUTBND") ||
				(m_Trip[USRINDEX]=="INBAND")))
			{
				sb.Append("Band Value: " + BandValue.ToString() + "\r\n");
			}
			sb.Append("Hysteresis: " + Hysteresis.ToString() + "\r\n");
			sb.Append ("\r\n");
			return sb.ToString();
		}

		#endregion
		#region Public Members
		/// <summary>
		/// A null dictionary returns false and leaves every value unchanged; otherwise the setpoint
		/// is marked clean, because its values now match the saved configuration.
		/// </summary>
		public override bool Load(ListDictionary dicConfig)
		{
			bool retval = false;
			if (dicConfig != null)
			{
				LoadParmValueArray(dicConfig, m_KindList,	BuildCommandHeader() + KIND,	m_Kind);
				LoadParmValueArray(dicConfig, m_TripList,	BuildCommandHeader() + TRIP,	m_Trip);
				LoadParmValueArray(dicConfig, m_AccessList,	BuildCommandHeader() + ACCESS,	m_Access);
				LoadParmValueArray(dicConfig, m_EnableList,	BuildCommandHeader() + ENABLE,	m_Enable);
				// The numeric values use a null list because they have no text mapping.
				LoadParmValueArray(dicConfig, null,					BuildCommandHeader() + VALUE,	m_Value);
				LoadParmValueArray(dicConfig, null,					BuildCommandHeader() + BNDVAL,	m_BandValue);
				LoadParmValueArray(dicConfig, null,					BuildCommandHeader() + HYSTER,	m_Hysteresis);
				MarkAsNotDirty();
				retval = true;
			}					
			return retval;
		}
		/// <summary>
		/// Always returns true. Values read from the device are marked dirty, so they count as
		/// unsaved changes.
		/// </summary>
		public override bool GetFromIndicator(IIndicatorComm IndicatorComm)
		{
			bool retval = true;
			LoadParmValueArray(IndicatorComm,BuildCommandHeader() + KIND, m_Kind);
			LoadParmValueArray(IndicatorComm,BuildCommandHeader() + TRIP, m_Trip);
			LoadParmValueArray(IndicatorComm,BuildCommandHeader() + ACCESS, m_Access);
			LoadParmValueArray(IndicatorComm,BuildCommandHeader() + ENABLE, m_Enable);
			LoadParmValueArray(IndicatorComm,BuildCommandHeader() + VALUE, m_Value);
			LoadParmValueArray(IndicatorComm,BuildCommandHeader() + BNDVAL, m_BandValue);
			LoadParmValueArray(IndicatorComm,BuildCommandHeader() + HYSTER, m_Hysteresis);
			MarkAsDirty();
			return retval;
		}
		/// <summary>
		/// This is the public call to see if the Setpoint is enabled
		/// This method was originally created to service the 
		/// weghting indicator object
		/// </summary>
		/// <returns>Boolean indicating if the setpoint is enabled (true) or not (false)</returns>
		public bool IsEnabled()
		{
			if (m_Enable[USRINDEX] == "ON")
				return true;
			else
				return false;
		}
		#endregion
		#region Public Accessors
		/// <summary>
		/// This is a simple accessor for Setpoint #
		/// </summary>
		public int SetpointNumber
		{
			get
			{
				return m_SptNumber;
			}
		}
		/// <summary>
		/// Accessor for the static list of KindList
		/// </summary>
		public TextList KindList
		{
			get
			{
				return m_KindList;
			}
		}
		/// <summary>
		/// Accessor for the static list of TripList
		/// </summary>
		public TextList TripList
		{
			get
			{
				return m_TripList;
			}
		}
		/// <summary>
		/// Accessor for the static list of AccessList
		/// </summary>
		public TextList AccessList
		{
			get
			{
				return m_AccessList;
			}
		}
		/// <summary>
		/// Access to the Enable List for this setpoint
		/// </summary>
		public TextList EnableList
		{
			get
			{
				return m_EnableList;
			}
		}
		/// <summary>
		/// Access to this setpoint's current Kind setting (a string)
		/// </summary>
		public string Kind
		{
			get
			{
				return m_KindList.GetHumanReadable (m_Kind[USRINDEX]);
			}
			set
			{
				string newKind = m_KindList.GetMachineReadable(value);
				// An empty machine-readable result means the text is not in the list, and the
				// stored value stays unchanged.
				if (newKind.Length > 0)
				{
					m_Kind[USRINDEX] = newKind;
					MarkAsDirty ();
				}
				else
				{
					throw new ArgumentOutOfRangeException ("Value out of range");
				}
			}
		}
		/// <summary>
		/// Access to the current Trip type (a string)
		/// </summary>
		public string Trip
		{
			get
			{
				return m_TripList.GetHumanReadable (m_Trip[USRINDEX]);
			}
			set
			{
				string newtrip = m_TripList.GetMachineReadable(value);
				if (newtrip.Length > 0)
				{
					m_Trip[USRINDEX] = newtrip;
					MarkAsDirty ();
				}
				else
				{
					throw new ArgumentOutOfRangeException ("Value out of range");
				}
			}
		}
		/// <summary>
		/// Access to the current target weight value
		/// </summary>
		public double TargetValue
		{
			get
			{
				return m_Value[USRINDEX];
			}
			set
			{
				//accept 0.0 as a valid value here, so I leave the no compare around it.
				if (value >= 0 && value <= MaxWeightValue)
				{
					m_Value[USRINDEX] = value;
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException ("Value out of range");
				}
			}
		}
		/// <summary>
		/// Access to the current BandValue setting
		/// </summary>
		public double BandValue
		{
			get
			{
				return m_BandValue[USRINDEX];
			}
			set
			{
				//accept 0.0 as a valid value here, so I leave the no compare around it.
				if (value >= 0 && value <= MaxWeightValue)
				{
					m_BandValue[USRINDEX] = value;
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException ("Value out of range");
				}
			}
		}
		/// <summary>
		/// Access to the current Access setting for this setpoint (a string)
		/// </summary>
		public string Access
		{
			get
			{
				// Unlike Kind and Trip, this returns the machine-readable value, not the
				// human-readable text.
				return m_Access[USRINDEX];
			}
			set
			{
				string access = m_AccessList.GetMachineReadable(value);
				if (access.Length > 0)
				{
					m_Access[USRINDEX] = access;
					MarkAsDirty();
				}
				else
					throw new ApplicationException ("Value out of range");
			}
		}	
		/// <summary>
		/// Access to the current Enable setting for this setpoint (a string)
		/// (basically it should be "ON" or "OFF")
		/// </summary>
		public string Enable
		{
			get
			{
				return m_Enable[USRINDEX];
			}
			set
			{
				string enable = m_EnableList.GetMachineReadable(value);
				if (enable.Length > 0)
				{
					m_Enable[USRINDEX] = enable;
					MarkAsDirty();
				}
				else
					throw new ApplicationException ("Value out of range");
			}
		}			
		/// <summary>
		/// Access to the current Hysteresis setting for this setpoint
		/// </summary>
		public double Hysteresis
		{
			get
			{
				return m_Hysteresis[USRINDEX];
			}
			set
			{
				//accept 0.0 as a valid value here, so I leave the no compare around it.
				if (value >= 0 && value <= MaxWeightValue)
				{
					m_Hysteresis[USRINDEX] = value;
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException ("Value out of range");
				}
			}
		}
		#endregion
	}
}
