/*
 * Holds the configuration and calibration values of one load cell, each as a pair of factory
 * default and user value, and turns them into "LCn.NAME=value" command lines, print text and
 * loaded values. Defaults come in through LoadFactoryDefaults, and ReloadDefaults copies them to
 * the user slots. Load fills the values from a parsed config dictionary, and GetFromIndicator
 * fills them from the indicator link. Property setters range-check user values and mark the object
 * dirty, while Load and LoadFactoryDefaults end by clearing the dirty flag. The cell number is
 * zero-based here but one-based in every header, default ID and printed title.
 */
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Globalization;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.revqube2
{
	/// <summary>
	/// Summary description for Loadcell.
	/// </summary>
	public class Loadcell : IndicatorChildBase, IReloadDefaults, IChildPrint
	{
		/// <summary>
		/// Zero-based index of this cell; every command header, default ID, default serial number
		/// and printed title adds one to it.
		/// </summary>
		private int m_loadcellNumber;
		/// <summary>
		/// Only read and written through Used; it is not saved, not sent and not part of the dirty
		/// tracking.
		/// </summary>
		private bool m_used	= false;

		private const string XPATH = "//Revolution/Indicator/Dataset[@type='Loadcells']";

		// min and max constants
		private const int MAX_LOADCELL_CAPACITY = 1000000;
		/// <summary>
		/// Setter bounds are inclusive: Sensitivity accepts -100 through 100, Trim 0.5 through 1.5,
		/// Zero 0 through MAX_LOADCELL_ZERO and Capacity 0 through MAX_LOADCELL_CAPACITY.
		/// </summary>
		private const int MIN_LOADCELL_SENSITIVITY = -100;
		private const int MAX_LOADCELL_SENSITIVITY = 100;
		private const double MIN_LOADCELL_TRIM = 0.5;
		private const double MAX_LOADCELL_TRIM = 1.5;
		private const int MAX_LOADCELL_ZERO = 16777215;

		// config (and factory defaults) data array members (index 0)
		private double[]	m_capacity = new double[2];
		/// <summary>
		/// Each two-element array keeps the factory default at DEFINDEX and the edited value at
		/// USRINDEX; the getters, GetConfigData and GetPrintData read only the USRINDEX slot.
		/// </summary>
		private string[]	m_id = new string[2];
		private double[]	m_sensitivity = new double[2];
		private string[]	m_serialNumber = new string[2];
		private double[]	m_trim = new double[2];
		private int[]		m_zero = new int[2];

		//  cal data array memebers  (index 0)
		private string[]	m_sample = new string[2];

		// config (and factory defaults) parm names
		private const string CAPACITY = "CAPACITY";
		/// <summary>
		/// These names are the suffixes after the header, so cell index 0 uses keys such as
		/// "LC1.SENS" and "LC1.SRLNUM" both in output and in Load.
		/// </summary>
		private const string ID = "ID";
		private const string SENSITIVITY = "SENS";
		private const string SERIALNUMBER = "SRLNUM";
		private const string TRIM = "TRIM";
		private const string ZERO = "ZERO";

		// cal data parm names
		private const string SAMPLE = "SAMPLE";

		#region Initialize ( constructor, create children, etc )
		// constructor
		public Loadcell(int LoadcellNumber, XmlDocument xmlDoc, Indicator indicator) :
			base(xmlDoc, XPATH, indicator)
		{
			// Seeds ID and serial number from the one-based number, so cell index 2 gets "CELL#3"
			// and "S/N#3" in both slots.
			m_loadcellNumber = LoadcellNumber;
			m_id[DEFINDEX] = "CELL#" + (LoadcellNumber+1).ToString();
			m_id[USRINDEX] = m_id[DEFINDEX];
			m_serialNumber[DEFINDEX] = "S/N#" + (LoadcellNumber+1).ToString();
			m_serialNumber[USRINDEX] = m_serialNumber[DEFINDEX];
		}

		/// <summary>
		/// Has nothing to do, since a load cell owns no child objects.
		/// </summary>
		protected override void CreateMyChildren(XmlDocument xmlDoc)
		{
		}
		#endregion

		#region Get Config/Cal Data to write to xml file or to send to indicator
		/// <summary>
		/// gets user config commands and values
		/// </summary>
		/// <param name="savingToFile">true if command is to be sent to file</param>
		/// <returns>current user config commands and values</returns>
		protected internal override string GetConfigData( bool savingToFile)
		{
			StringBuilder sb = new StringBuilder(MaxDataLength);
			// Numbers are formatted with InvariantCulture here, matching the parse in
			// LoadFactoryDefaults, so trim is always written as "1.5" whatever the culture.
			sb.Append(BuildCommandHeader()	+ CAPACITY		+ "=" + m_capacity[USRINDEX].ToString(CultureInfo.InvariantCulture)		+ "\r\n");
			sb.Append(BuildCommandHeader()	+ ID			+ "=" + m_id[USRINDEX]						+ "\r\n");
			sb.Append(BuildCommandHeader()	+ SENSITIVITY	+ "=" + m_sensitivity[USRINDEX].ToString(CultureInfo.InvariantCulture)	+ "\r\n");
			sb.Append(BuildCommandHeader()	+ SERIALNUMBER	+ "=" + m_serialNumber[USRINDEX]			+ "\r\n");

			// Trim, zero and sample lines are added only when savingToFile is true; otherwise only
			// the four config lines are produced.
			if (savingToFile)
			{
				sb.Append(GetCalibrationData());
			}
			
			return sb.ToString();
		}

		/// <summary>
		/// gets user calibration commands and values
		/// </summary>
		/// <returns>current user calibration commands and values</returns>
		protected internal override string GetCalibrationData()
		{
			StringBuilder sb = new StringBuilder(MaxDataLength);
			sb.Append(BuildCommandHeader()	+ TRIM	+ "=" + m_trim[USRINDEX].ToString(CultureInfo.InvariantCulture)	+ "\r\n");
			sb.Append(BuildCommandHeader()	+ ZERO	+ "=" + m_zero[USRINDEX].ToString()	+ "\r\n");
			// The sample string is written as stored, so whatever text it holds follows the equals
			// sign directly.
			sb.Append(BuildCommandHeader()	+ SAMPLE	+ "=" + m_sample[USRINDEX]		+ "\r\n");

			return sb.ToString();
		}
		#endregion

		#region Loading Factory Defaults ( GetDefaultValue, LoadFactoryDefaults, ReloadDefaults )

		/// <summary>
		/// gets the factory default config values from the config file and makes them the user defaults
		/// </summary>
		/// <param name="xmlDoc"></param>
		protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
		{
			// Any exception from reading or parsing a value lands in the catch. Fields assigned
			// before it keep their new defaults, later ones keep their earlier values, and
			// ReloadDefaults and MarkAsNotDirty are skipped.
			try
			{
			// get all of the factory default config values
				m_capacity[DEFINDEX]		= Double.Parse(GetDefaultValue(CAPACITY), CultureInfo.InvariantCulture);
				m_id[DEFINDEX]				= GetDefaultValue(ID);
				m_sensitivity[DEFINDEX]		= Double.Parse(GetDefaultValue(SENSITIVITY), CultureInfo.InvariantCulture);
				m_serialNumber[DEFINDEX]	= GetDefaultValue(SERIALNUMBER);
				m_trim[DEFINDEX]			= Double.Parse(GetDefaultValue(TRIM), CultureInfo.InvariantCulture);
				m_zero[DEFINDEX]			= Int32.Parse(GetDefaultValue(ZERO), CultureInfo.InvariantCulture);

			// initialize the calibration values
				m_sample[DEFINDEX] = GetDefaultValue(SAMPLE);

				// ReloadDefaults marks the object dirty, so MarkAsNotDirty must follow it; freshly
				// loaded defaults then do not count as unsaved edits.
				ReloadDefaults();

				MarkAsNotDirty();
			}
			catch (Exception Ex)
			{
				Trace.WriteLine(Ex.ToString());
			}
		}

		/// <summary>
		/// builds the command header from the loadcell number e.g.,  LC3.
		/// </summary>
		/// <returns>returns the command header</returns>
		private string BuildCommandHeader()
		{
			// For m_loadcellNumber 2 this gives "LC3.", which every key and command line of this
			// cell starts with.
			return "LC" + (m_loadcellNumber+1).ToString() + ".";
		}

		/// <summary>
		/// Copies all seven default slots into the user slots, discarding edits. It marks the
		/// object dirty so the restored values count as changes to be saved or sent.
		/// </summary>
		public void ReloadDefaults()
		{
			m_capacity[USRINDEX]		= m_capacity[DEFINDEX];
			m_id[USRINDEX]				= m_id[DEFINDEX];
			m_sensitivity[USRINDEX]		= m_sensitivity[DEFINDEX];
			m_serialNumber[USRINDEX]	= m_serialNumber[DEFINDEX];
			m_trim[USRINDEX]			= m_trim[DEFINDEX];
			m_zero[USRINDEX]			= m_zero[DEFINDEX];
			m_sample[USRINDEX]			= m_sample[DEFINDEX];
			MarkAsDirty();
		}

		#endregion

		#region Get PrintData ( IChildPrint )
		/// <summary>
		/// Reads through the public properties, so numbers here use the current culture's ToString,
		/// unlike the invariant form in GetConfigData. The title line is prefixed with the
		/// controller's element token.
		/// </summary>
		public string GetPrintData(IPrintController pc)
		{
			StringBuilder sb = new StringBuilder(MaxDataLength);

			sb.Append("\r\n");
			sb.Append(pc.ElementToken);
			sb.Append("Loadcell #" + (m_loadcellNumber+1).ToString());
			sb.Append("\r\n");
			sb.Append("Capacity: "		+ Capacity.ToString()	+ "\r\n");
			sb.Append("ID: "			+ Id					+ "\r\n");
			sb.Append("Sensitivity: "	+ Sensitivity.ToString()+ "\r\n");
			sb.Append("Serial Number: "	+ SerialNumber			+ "\r\n");
			sb.Append("Trim: "			+ Trim.ToString()		+ "\r\n");
			sb.Append("Zero: "			+ Zero.ToString()		+ "\r\n");
			sb.Append("Sample: "		+ Sample				+ "\r\n");

			return sb.ToString();
		}
		#endregion

		#region Data Load and Update ( Load, GetFromIndicator )
		/// <summary>
		/// Loads the config settings from the file
		/// </summary>
		public override bool Load(ListDictionary dicConfig)
		{
			bool retval = false;
			// A null dictionary returns false and leaves every value untouched; otherwise true is
			// returned whatever each lookup found.
			if (dicConfig != null)
			{
				LoadParmValueArray(dicConfig,	null, BuildCommandHeader() + CAPACITY,		m_capacity);
				LoadParmValueArray(dicConfig,	null, BuildCommandHeader() + ID,			m_id);
				LoadParmValueArray(dicConfig,	null, BuildCommandHeader() + SENSITIVITY,	m_sensitivity);
				LoadParmValueArray(dicConfig,	null, BuildCommandHeader() + SERIALNUMBER,	m_serialNumber);
				LoadParmValueArray(dicConfig,	null, BuildCommandHeader() + TRIM,			m_trim);
				LoadParmValueArray(dicConfig,	null, BuildCommandHeader() + ZERO,			m_zero);
				LoadParmValueArray(dicConfig,	null, BuildCommandHeader() + SAMPLE,		m_sample);

				// The values now match the file, so the object is clean.
				MarkAsNotDirty();
				retval = true;
			}

			return retval;
		}

		/// <summary>
		/// Gets the config settings from the indicator
		/// </summary>
		public override bool GetFromIndicator(IIndicatorComm IndicatorComm)
		{
			// Always returns true; no read result is checked here.
			bool retval = true;

			LoadParmValueArray(IndicatorComm, BuildCommandHeader() + CAPACITY,		 m_capacity);
			LoadParmValueArray(IndicatorComm, BuildCommandHeader() + ID,			 m_id);
			LoadParmValueArray(IndicatorComm, BuildCommandHeader() + SENSITIVITY,	 m_sensitivity);
			LoadParmValueArray(IndicatorComm, BuildCommandHeader() + SERIALNUMBER,	 m_serialNumber);
			LoadParmValueArray(IndicatorComm, BuildCommandHeader() + TRIM,			 m_trim);
			LoadParmValueArray(IndicatorComm, BuildCommandHeader() + ZERO,			 m_zero);
			LoadParmValueArray(IndicatorComm, BuildCommandHeader() + SAMPLE,		 m_sample);

			// Marked dirty because values taken from the indicator may differ from what is saved
			// in the file.
			MarkAsDirty();
			return retval;
		}
		#endregion

		#region Properties ( LoadcellNumber, Capacity, Id, Sensitivity, SerialNumber, Trim, Zero )
		public int LoadcellNumber { get { return m_loadcellNumber; } }

		public double Capacity
		{
			get { return m_capacity[USRINDEX]; }
			set
			{
				// Both bounds are inclusive, so 0 and 1000000 are accepted. A rejected value
				// leaves the stored value and the dirty flag unchanged.
				if ( ( value < 0 )	|| ( value > MAX_LOADCELL_CAPACITY ) )
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
				m_capacity[USRINDEX] = value;
				MarkAsDirty();
			}
		}

		public string Id
		{
			get { return m_id[USRINDEX]; }
			set
			{
				// Accepts 1 to 16 characters. An empty string throws, and a null value throws from
				// reading Length before the range test.
				if ((value.Length > 0) && (value.Length <= 16))
				{
					m_id[USRINDEX] = value;
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		public double Sensitivity
		{
			get { return m_sensitivity[USRINDEX]; }
			set
			{
				if ( ( value < MIN_LOADCELL_SENSITIVITY ) || ( value > MAX_LOADCELL_SENSITIVITY ) )
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
				m_sensitivity[USRINDEX] = value;
				MarkAsDirty();
			}
		}

		public string SerialNumber
		{
			get { return m_serialNumber[USRINDEX]; }
			set
			{
				if ((value.Length > 0) && (value.Length <= 16))
				{
					m_serialNumber[USRINDEX] = value;
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		public double Trim
		{
			get { return m_trim[USRINDEX]; }
			set
			{
				// For example, 1.5 passes and 1.51 throws.
				if ( ( value < MIN_LOADCELL_TRIM ) || ( value > MAX_LOADCELL_TRIM ) )
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
				m_trim[USRINDEX] = value;
				MarkAsDirty();
			}
		}

		public int Zero
		{
			get { return m_zero[USRINDEX]; }
			set
			{
				// Negative values are rejected, as is anything above MAX_LOADCELL_ZERO.
				if ((value < 0) || (value > MAX_LOADCELL_ZERO))
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
				m_zero[USRINDEX] = value;
				MarkAsDirty();
			}
		}

		// cell is used determines if it is allowed to show
		public bool Used
		{
			get {return m_used;}
			set {m_used = value;}
		}

		public string Sample
		{
			get { return m_sample[USRINDEX]; }
			set 
			{
				// Allows up to 150 characters, against the 16 allowed for Id and SerialNumber.
				if ( ( value.Length > 0 ) && ( value.Length <= 150 ) )
				{
					m_sample[USRINDEX] = value;
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}
		#endregion
	}
}
