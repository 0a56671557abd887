/*
 * Holds the [General] dataset of a laser indicator: digital I/O, hold weight, intensity, learn
 * lock, startup, zero suppression, no-data and standstill behaviour, and five programmable
 * keypads. Each setting is a two-slot array. The DEFINDEX slot holds the factory default read from
 * the XML database, and the USRINDEX slot holds the working value that properties, printing and
 * GetConfigData use. Values come in through LoadFactoryDefaults, GetFromIndicator or Load, and go
 * out as KEY=value text or as printable lines. Static TextLists, built when the single instance is
 * constructed, translate between the machine-readable codes kept in the arrays and the
 * human-readable text the properties expose.
 */
using System;
using System.Xml;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Globalization;
using System.Text;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.revlaserlt.General
{
	/// <summary>
	/// GeneralData encapsulates Revolution dataset [General].
	/// Contains (among other things) changes to Laser specific default program parameters.
	/// </summary>
	public sealed class GeneralData :IndicatorChildBase, IReloadDefaults, IChildPrint, IDisposable
	{
		#region ------------------------[ Parameter Keys ]------------------------

		/// <summary>
		/// These keys look up defaults and list text in the XML database, read values from the
		/// indicator and from configuration dictionaries, and form the left side of each KEY=value
		/// line. LEARNLOCK maps to "LOCK", so here the key and the property name differ.
		/// </summary>
		private const string DIO1 = "DIO1";
		private const string DIO2 = "DIO2";
		private const string HOLDWEIGHT = "HOLDWEIGHT";
		private const string INTENSITY = "INTENSITY";
		private const string KEYPAD1ENABLE = "KEYPAD1.ENABLE";
		private const string KEYPAD1STRING = "KEYPAD1.STRING";
		private const string KEYPAD2ENABLE = "KEYPAD2.ENABLE";
		private const string KEYPAD2STRING = "KEYPAD2.STRING";
		private const string KEYPAD3ENABLE = "KEYPAD3.ENABLE";
		private const string KEYPAD3STRING = "KEYPAD3.STRING";
		private const string KEYPAD4ENABLE = "KEYPAD4.ENABLE";
		private const string KEYPAD4STRING = "KEYPAD4.STRING";
		private const string KEYPAD5ENABLE = "KEYPAD5.ENABLE";
		private const string KEYPAD5STRING = "KEYPAD5.STRING";
		private const string LEARNLOCK = "LOCK";
		private const string NODATA = "NODATA";
		private const string STANDSTILL = "STANDSTILL";
		private const string STARTUP = "STARTUP";
		private const string SUPPRESSZERO = "SUPPRESSZERO";


		#endregion Parameter Keys

		#region ----------------------[ Private Members ]------------------------
		/// <summary>
		/// Each setting array has two slots: DEFINDEX for the factory default and USRINDEX for the
		/// current value, and ReloadDefaults copies the first into the second. Enumerated settings
		/// store machine-readable codes, not the text shown to users.
		/// </summary>
		private string[] m_dio1 = new string[2];
		private string[] m_dio2 = new string[2];
		private string[] m_holdWeight = new string[2];
		/// <summary>
		/// Intensity is the only integer setting. The property setter limits it to 1 through 7, but
		/// Load and GetFromIndicator do not check that range.
		/// </summary>
		private int[] m_intensity = new int[2];
		private string[] m_keypad1Enable = new string[2];
		private string[] m_keypad1String = new string[2];
		private string[] m_keypad2Enable = new string[2];
		private string[] m_keypad2String = new string[2];
		private string[] m_keypad3Enable = new string[2];
		private string[] m_keypad3String = new string[2];
		private string[] m_keypad4Enable = new string[2];
		private string[] m_keypad4String = new string[2];
		private string[] m_keypad5Enable = new string[2];
		private string[] m_keypad5String = new string[2];
		private string[] m_learnLock = new string[2];
		private string[] m_noData = new string[2];
		private string[] m_standstill = new string[2];
		private string[] m_startup = new string[2];
		private string[] m_suppressZero = new string[2];
		#endregion

		#region -----------------------[ Private TextLists ]---------------------

		/// <summary>
		/// These lists are static, so all callers share them, and they are replaced whenever the
		/// constructor runs again after Dispose. They stay null until an instance is built. DIO1
		/// and DIO2 share m_dioList, and the five keypads share m_keypadEnableList.
		/// </summary>
		private static TextList m_dioList;
		private static TextList m_holdWeightList;
		private static TextList m_keypadEnableList;
		private static TextList m_learnLockList;
		private static TextList m_noDataList;
		private static TextList m_standstillList;
		private static TextList m_startupList;
		private static TextList m_suppressZeroList;
		#endregion

		#region ------------------------[ Singleton ]-----------------------------

		/// <summary>
		/// The one shared instance, handed out by Create and cleared by Dispose.
		/// </summary>
		private static GeneralData m_singletonInstance;

		/// <summary>
		/// The base class uses this XPath to find the General dataset node in the indicator
		/// database.
		/// </summary>
		private const string XPATH = "//Revolution/Indicator/Dataset[@type='General']";
		/// <summary>
		/// Enforce singleton behavior by using a private constructor.
		/// </summary>
		private GeneralData(XmlDocument xmlDoc, IIndicator indicator) : base(xmlDoc, XPATH, indicator)
		{
			// The lists must exist before any enumerated property getter or setter runs, because
			// each one uses its list without a null check.
			LoadLists();
		}

		/// <summary>
		/// Supply those properties needed for this class.
		/// No need to create child members.
		/// </summary>
		protected override void CreateMyChildren(XmlDocument xmlDoc)
		{
		}

		/// <summary>
		/// Writes the USRINDEX slot of every setting as KEY=value lines ending in CRLF; for
		/// example, an intensity of 4 gives "INTENSITY=4\r\n". Values are the stored
		/// machine-readable codes, not the human text. No key is skipped: a null value still yields
		/// "KEY=" with nothing after it. The key order here is fixed and differs from the field
		/// order.
		/// </summary>
		protected internal override string GetConfigData()
		{
			// MaxDataLength is only the builder's starting capacity, and longer output still grows
			// the buffer.
			StringBuilder sb = new StringBuilder(MaxDataLength);

			sb.Append(string.Format("{0}={1}\r\n", DIO1, m_dio1[USRINDEX]));
			sb.Append(string.Format("{0}={1}\r\n", DIO2, m_dio2[USRINDEX]));
			sb.Append(string.Format("{0}={1}\r\n", HOLDWEIGHT, m_holdWeight[USRINDEX]));
			sb.Append(string.Format("{0}={1}\r\n", INTENSITY, m_intensity[USRINDEX]));
			sb.Append(string.Format("{0}={1}\r\n", LEARNLOCK, m_learnLock[USRINDEX]));
			sb.Append(string.Format("{0}={1}\r\n", STARTUP, m_startup[USRINDEX]));
			sb.Append(string.Format("{0}={1}\r\n", SUPPRESSZERO, m_suppressZero[USRINDEX]));
			sb.Append(string.Format("{0}={1}\r\n", NODATA, m_noData[USRINDEX]));
			sb.Append(string.Format("{0}={1}\r\n", STANDSTILL, m_standstill[USRINDEX]));
			sb.Append(string.Format("{0}={1}\r\n", KEYPAD1ENABLE, m_keypad1Enable[USRINDEX]));
			sb.Append(string.Format("{0}={1}\r\n", KEYPAD1STRING, m_keypad1String[USRINDEX]));
			sb.Append(string.Format("{0}={1}\r\n", KEYPAD2ENABLE, m_keypad2Enable[USRINDEX]));
			sb.Append(string.Format("{0}={1}\r\n", KEYPAD2STRING, m_keypad2String[USRINDEX]));
			sb.Append(string.Format("{0}={1}\r\n", KEYPAD3ENABLE, m_keypad3Enable[USRINDEX]));
			sb.Append(string.Format("{0}={1}\r\n", KEYPAD3STRING, m_keypad3String[USRINDEX]));
			sb.Append(string.Format("{0}={1}\r\n", KEYPAD4ENABLE, m_keypad4Enable[USRINDEX]));
			sb.Append(string.Format("{0}={1}\r\n", KEYPAD4STRING, m_keypad4String[USRINDEX]));
			sb.Append(string.Format("{0}={1}\r\n", KEYPAD5ENABLE, m_keypad5Enable[USRINDEX]));
			sb.Append(string.Format("{0}={1}\r\n", KEYPAD5STRING, m_keypad5String[USRINDEX]));

			return sb.ToString();
		}

		/// <summary>
		/// Load the indicator database into this dataset.
		/// </summary>
		/// <param name="xmlDoc">Indicator database.</param>
		protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
		{
			// Any exception, such as INTENSITY failing to parse as an integer, is traced and
			// swallowed. Fields assigned before the failure keep their new defaults, later ones
			// keep their previous values, and the reload and dirty reset below are skipped.
			try
			{
				m_dio1[DEFINDEX] = GetDefaultValue(DIO1);
				m_dio2[DEFINDEX] = GetDefaultValue(DIO2);
				m_holdWeight[DEFINDEX] = GetDefaultValue(HOLDWEIGHT);
				// Parsing uses the invariant culture so the database value reads the same under
				// every machine locale.
				m_intensity[DEFINDEX] = Convert.ToInt32(GetDefaultValue(INTENSITY), CultureInfo.InvariantCulture);
				m_learnLock[DEFINDEX] = GetDefaultValue(LEARNLOCK);
				m_startup[DEFINDEX] = GetDefaultValue(STARTUP);
				m_suppressZero[DEFINDEX] = GetDefaultValue(SUPPRESSZERO);
				m_noData[DEFINDEX] = GetDefaultValue(NODATA);
				m_standstill[DEFINDEX] = GetDefaultValue(STANDSTILL);
				m_keypad1Enable[DEFINDEX] = GetDefaultValue(KEYPAD1ENABLE);
				m_keypad1String[DEFINDEX] = GetDefaultValue(KEYPAD1STRING);
				m_keypad2Enable[DEFINDEX] = GetDefaultValue(KEYPAD2ENABLE);
				m_keypad2String[DEFINDEX] = GetDefaultValue(KEYPAD2STRING);
				m_keypad3Enable[DEFINDEX] = GetDefaultValue(KEYPAD3ENABLE);
				m_keypad3String[DEFINDEX] = GetDefaultValue(KEYPAD3STRING);
				m_keypad4Enable[DEFINDEX] = GetDefaultValue(KEYPAD4ENABLE);
				m_keypad4String[DEFINDEX] = GetDefaultValue(KEYPAD4STRING);
				m_keypad5Enable[DEFINDEX] = GetDefaultValue(KEYPAD5ENABLE);
				m_keypad5String[DEFINDEX] = GetDefaultValue(KEYPAD5STRING);

				((IReloadDefaults)this).ReloadDefaults(); // Make user defaults identical to factory defaults
				// This must follow ReloadDefaults, which marks the dataset dirty, so that freshly
				// loaded defaults start out clean.
				MarkAsNotDirty();
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.ToString());
			}
		}

		/// <summary>
		/// Gather properties for printing.
		/// </summary>
		/// <param name="pc">Current print controller.</param>
		/// <returns>Dataset values formatted with tokens.</returns>
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			// Builds a section header and one element header, followed by "Label: value" lines;
			// the header tokens come from the print controller. Values are read through the public
			// properties, so enumerated settings print their human-readable text rather than the
			// stored codes, and a missing TextList makes this method fail.
			StringBuilder sb = new StringBuilder(MaxPrintLength);
			
			sb.Append(string.Format("{0}Program Features\r\n", pc.SectionToken));

			sb.Append(string.Format("{0}Program\r\n", pc.ElementToken));
			sb.Append(string.Format("Digital I/O 1: {0}\r\n", DigitalIOOne));
			sb.Append(string.Format("Digital I/O 2: {0}\r\n", DigitalIOTwo));
			sb.Append(string.Format("Hold Weight: {0}\r\n", HoldWeight));
			sb.Append(string.Format("Intensity: {0}\r\n", Intensity));
			sb.Append(string.Format("Learn Mode Lock: {0}\r\n", LearnLock));
			sb.Append(string.Format("Startup: {0}\r\n", Startup));
			sb.Append(string.Format("Suppress Zero: {0}\r\n", SuppressZero));
			sb.Append(string.Format("No Data: {0}\r\n", NoData));
			sb.Append(string.Format("Standstill: {0}\r\n", Standstill));
			sb.Append(string.Format("Keypad 1 Enable: {0}\r\n", KeypadOneEnable));
			sb.Append(string.Format("Keypad 1 String: {0}\r\n", KeypadOneString));
			sb.Append(string.Format("Keypad 2 Enable: {0}\r\n", KeypadTwoEnable));
			sb.Append(string.Format("Keypad 2 String: {0}\r\n", KeypadTwoString));
			sb.Append(string.Format("Keypad 3 Enable: {0}\r\n", KeypadThreeEnable));
			sb.Append(string.Format("Keypad 3 String: {0}\r\n", KeypadThreeString));
			sb.Append(string.Format("Keypad 4 Enable: {0}\r\n", KeypadFourEnable));
			sb.Append(string.Format("Keypad 4 String: {0}\r\n", KeypadFourString));
			sb.Append(string.Format("Keypad 5 Enable: {0}\r\n", KeypadFiveEnable));
			sb.Append(string.Format("Keypad 5 String: {0}\r\n", KeypadFiveString));

			return sb.ToString();
		}

		/// <summary>
		/// Copies every default slot into the user slot, discarding current edits, and marks the
		/// dataset dirty so the reset counts as a change. LoadFactoryDefaults calls this and then
		/// clears the flag.
		/// </summary>
		void IReloadDefaults.ReloadDefaults()
		{
			m_dio1[USRINDEX] = m_dio1[DEFINDEX];
			m_dio2[USRINDEX] = m_dio2[DEFINDEX];
			m_holdWeight[USRINDEX] = m_holdWeight[DEFINDEX];
			m_intensity[USRINDEX] = m_intensity[DEFINDEX];
			m_learnLock[USRINDEX] = m_learnLock[DEFINDEX];
			m_startup[USRINDEX] = m_startup[DEFINDEX];
			m_suppressZero[USRINDEX] = m_suppressZero[DEFINDEX];
			m_noData[USRINDEX] = m_noData[DEFINDEX];
			m_standstill[USRINDEX] = m_standstill[DEFINDEX];
			m_keypad1Enable[USRINDEX] = m_keypad1Enable[DEFINDEX];
			m_keypad1String[USRINDEX] = m_keypad1String[DEFINDEX];
			m_keypad2Enable[USRINDEX] = m_keypad2Enable[DEFINDEX];
			m_keypad2String[USRINDEX] = m_keypad2String[DEFINDEX];
			m_keypad3Enable[USRINDEX] = m_keypad3Enable[DEFINDEX];
			m_keypad3String[USRINDEX] = m_keypad3String[DEFINDEX];
			m_keypad4Enable[USRINDEX] = m_keypad4Enable[DEFINDEX];
			m_keypad4String[USRINDEX] = m_keypad4String[DEFINDEX];
			m_keypad5Enable[USRINDEX] = m_keypad5Enable[DEFINDEX];
			m_keypad5String[USRINDEX] = m_keypad5String[DEFINDEX];

			MarkAsDirty();
		}

		/// <summary>
		/// Load lists for referencing with human readable descriptions of various settings.
		/// </summary>
		private void LoadLists()
		{
			// Each TextList pairs the human-readable and machine-readable value sets stored under
			// one key. An exception is traced and swallowed, which leaves that list and every
			// later one as it was before: null, or the list from an earlier instance. The matching
			// property getters and setters then fail or use the old options.
			try
			{
				string humanReadable = string.Empty;
				string machineReadable = string.Empty;

				// The DIO1 list also serves DIO2, and the KEYPAD1.ENABLE list below serves all
				// five keypads. Their option sets are therefore read only from those first keys.
				humanReadable = GetHRValue(DIO1);
				machineReadable = GetMRValue(DIO1);
				m_dioList = new TextList(humanReadable, machineReadable);

				humanReadable = GetHRValue(HOLDWEIGHT);
				machineReadable = GetMRValue(HOLDWEIGHT);
				m_holdWeightList = new TextList(humanReadable, machineReadable);

				humanReadable = GetHRValue(LEARNLOCK);
				machineReadable = GetMRValue(LEARNLOCK);
				m_learnLockList = new TextList(humanReadable, machineReadable);

				humanReadable = GetHRValue(STARTUP);
				machineReadable = GetMRValue(STARTUP);
				m_startupList = new TextList(humanReadable, machineReadable);

				humanReadable = GetHRValue(SUPPRESSZERO);
				machineReadable = GetMRValue(SUPPRESSZERO);
				m_suppressZeroList = new TextList(humanReadable, machineReadable);

				humanReadable = GetHRValue(KEYPAD1ENABLE);
				machineReadable = GetMRValue(KEYPAD1ENABLE);
				m_keypadEnableList = new TextList(humanReadable, machineReadable);

				humanReadable = GetHRValue(NODATA);
				machineReadable = GetMRValue(NODATA);
				m_noDataList = new TextList(humanReadable, machineReadable);

				humanReadable = GetHRValue(STANDSTILL);
				machineReadable = GetMRValue(STANDSTILL);
				m_standstillList = new TextList(humanReadable, machineReadable);
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.ToString());
			}
		}
		/// <summary>
		/// Factory method to create this dataset. This is a singleton.
		/// </summary>
		/// <param name="xmlDoc">The original/modified indicator settings database.</param>
		/// <returns>This factory member.</returns>
		public static GeneralData Create(XmlDocument xmlDoc, IIndicator indicator)
		{
			// Only the first call constructs an instance. Later calls return the existing one and
			// ignore the xmlDoc and indicator passed in, until Dispose clears the reference.
			if ( m_singletonInstance == null )
			{
				m_singletonInstance = new GeneralData(xmlDoc, indicator);
			}

			return m_singletonInstance;
		}

		/// <summary>
		/// Clean up this singleton.
		/// </summary>
		public void Dispose()
		{
			// Drops only the static reference, so the next Create builds a fresh instance. The
			// static TextLists and this object's values are left as they are.
			m_singletonInstance = null;
		}

		/// <summary>
		/// Load current values from indicator.
		/// </summary>
		/// <param name="IndicatorComm">Current indicator communication object.</param>
		/// <returns>True if successful.</returns>
		public override bool GetFromIndicator(IIndicatorComm IndicatorComm)
		{
			// Each call fills the two-slot array for its key from the indicator through the base
			// class, and intensity uses the integer-array form. The method returns true whatever
			// the reads did, and marks the dataset dirty afterward.
			LoadParmValueArray(IndicatorComm, DIO1, m_dio1);
			LoadParmValueArray(IndicatorComm, DIO2, m_dio2);
			LoadParmValueArray(IndicatorComm, HOLDWEIGHT, m_holdWeight);
			LoadParmValueArray(IndicatorComm, INTENSITY, m_intensity);
			LoadParmValueArray(IndicatorComm, KEYPAD1ENABLE, m_keypad1Enable);
			LoadParmValueArray(IndicatorComm, KEYPAD1STRING, m_keypad1String);
			LoadParmValueArray(IndicatorComm, KEYPAD2ENABLE, m_keypad2Enable);
			LoadParmValueArray(IndicatorComm, KEYPAD2STRING, m_keypad2String);
			LoadParmValueArray(IndicatorComm, KEYPAD3ENABLE, m_keypad3Enable);
			LoadParmValueArray(IndicatorComm, KEYPAD3STRING, m_keypad3String);
			LoadParmValueArray(IndicatorComm, KEYPAD4ENABLE, m_keypad4Enable);
			LoadParmValueArray(IndicatorComm, KEYPAD4STRING, m_keypad4String);
			LoadParmValueArray(IndicatorComm, KEYPAD5ENABLE, m_keypad5Enable);
			LoadParmValueArray(IndicatorComm, KEYPAD5STRING, m_keypad5String);
			LoadParmValueArray(IndicatorComm, LEARNLOCK, m_learnLock);
			LoadParmValueArray(IndicatorComm, STARTUP, m_startup);
			LoadParmValueArray(IndicatorComm, SUPPRESSZERO, m_suppressZero);
			LoadParmValueArray(IndicatorComm, NODATA, m_noData);
			LoadParmValueArray(IndicatorComm, STANDSTILL, m_standstill);

			MarkAsDirty();

			return true;
		}

		/// <summary>
		/// Fills settings from a configuration dictionary; a null dictionary returns false and
		/// changes nothing. Each enumerated key is passed with its TextList, while keypad strings
		/// and intensity, which have no list, pass null. On success the dataset is marked not
		/// dirty, unlike GetFromIndicator, which marks it dirty.
		/// </summary>
		public override  bool Load(ListDictionary dicConfig)
		{
			bool bSuccess = false;

			if (dicConfig != null)
			{
				LoadParmValueArray( dicConfig, m_dioList, DIO1, m_dio1);
				LoadParmValueArray( dicConfig, m_dioList, DIO2, m_dio2);
				LoadParmValueArray( dicConfig, m_holdWeightList, HOLDWEIGHT, m_holdWeight);
				LoadParmValueArray( dicConfig, m_keypadEnableList, KEYPAD1ENABLE, m_keypad1Enable);
				LoadParmValueArray( dicConfig, m_keypadEnableList, KEYPAD2ENABLE, m_keypad2Enable);
				LoadParmValueArray( dicConfig, m_keypadEnableList, KEYPAD3ENABLE, m_keypad3Enable);
				LoadParmValueArray( dicConfig, m_keypadEnableList, KEYPAD4ENABLE, m_keypad4Enable);
				LoadParmValueArray( dicConfig, m_keypadEnableList, KEYPAD5ENABLE, m_keypad5Enable);
				LoadParmValueArray( dicConfig, null, KEYPAD1STRING, m_keypad1String);
				LoadParmValueArray( dicConfig, null, KEYPAD2STRING, m_keypad2String);
				LoadParmValueArray( dicConfig, null, KEYPAD3STRING, m_keypad3String);
				LoadParmValueArray( dicConfig, null, KEYPAD4STRING, m_keypad4String);
				LoadParmValueArray( dicConfig, null, KEYPAD5STRING, m_keypad5String);
				LoadParmValueArray( dicConfig, m_learnLockList, LEARNLOCK, m_learnLock);
				LoadParmValueArray( dicConfig, m_startupList, STARTUP, m_startup);
				LoadParmValueArray( dicConfig, m_suppressZeroList, SUPPRESSZERO, m_suppressZero);
				LoadParmValueArray( dicConfig, null, INTENSITY, m_intensity);
				LoadParmValueArray( dicConfig, m_noDataList, NODATA, m_noData);
				LoadParmValueArray( dicConfig, m_standstillList, STANDSTILL, m_standstill);
				
				MarkAsNotDirty();
				bSuccess = true;
			}
			
			return bSuccess;
		}
		#endregion // Singleton

		#region -----------------------------[ Properties ]------------------------------

		/// <summary>
		/// Get/Set the current state of the indicator's output
		/// when its assigned control channel switches OPEN.
		/// </summary>
		public string DigitalIOOne
		{
			get
			{
				// Converts the stored machine-readable code to its human-readable text through the
				// shared DIO list.
				return m_dioList.GetHumanReadable(m_dio1[USRINDEX]);
			}
			set
			{
				// An empty result means the text is not one of the list's human-readable entries.
				// In that case the stored value stays unchanged and the setter throws.
				string mr = m_dioList.GetMachineReadable(value);
				if (mr.Length > 0)
				{
					m_dio1[USRINDEX] = mr;
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		/// <summary>
		/// Get/Set the current state of the second indicator's output
		/// when its assigned control channel switches OPEN.
		/// </summary>
		public string DigitalIOTwo
		{
			get
			{
				// Uses the same DIO list as DigitalIOOne, so both outputs offer the same options.
				return m_dioList.GetHumanReadable(m_dio2[USRINDEX]);
			}
			set
			{
				string mr = m_dioList.GetMachineReadable(value);
				if (mr.Length > 0)
				{
					m_dio2[USRINDEX] = mr;
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		/// <summary>
		/// Get the current list of Digital I/O options.
		/// </summary>
		public static TextList DioList
		{
			get 
			{ 
				// Null until the first instance has been constructed, because the constructor
				// fills the static lists.
				return m_dioList; 
			}
		}
		/// <summary>
		/// Get/Set the current displayed weight value after a SAVE.
		/// </summary>
		public string HoldWeight
		{
			get
			{
				// Shows the stored code as human text through the hold-weight list.
				return m_holdWeightList.GetHumanReadable(m_holdWeight[USRINDEX]);
			}
			set
			{
				// Text that is not in the hold-weight list maps to an empty string and throws,
				// leaving the stored value unchanged.
				string mr = m_holdWeightList.GetMachineReadable(value);
				if (mr.Length > 0)
				{
					m_holdWeight[USRINDEX] = mr;
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		/// <summary>
		/// Get the current list of HoldWeight options.
		/// </summary>
		public static TextList HoldWeightList
		{
			get 
			{
				return m_holdWeightList;
			}
		}
		/// <summary>
		/// Get/Set the intensity whole number for the infrared scan.
		/// </summary>
		public int Intensity
		{
			get
			{
				// Returns the raw integer, with no list lookup, and it is printed and serialized
				// as a plain number.
				return m_intensity[USRINDEX];
			}
			set
			{
				// Accepts 1 through 7 inclusive. For example, 0 or 8 throws and the stored value
				// stays as it was.
				if (value < 1 || value > 7)
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
				m_intensity[USRINDEX] = value;
				MarkAsDirty();
			}
		}

		/// <summary>
		/// Get the current list of Keypad Enable options.
		/// </summary>
		public static TextList KeypadEnableList
		{
			get 
			{
				// Shared by all five keypad enable properties, and built from the KEYPAD1.ENABLE
				// entries.
				return m_keypadEnableList;
			}
		}
		/// <summary>
		/// Get/Set the state of programmable keypad #5.
		/// </summary>
		public string KeypadFiveEnable
		{
			get
			{
				// Translates keypad 5's stored code through the shared keypad enable list.
				return m_keypadEnableList.GetHumanReadable(m_keypad5Enable[USRINDEX]);
			}
			set
			{
				// Only text found in the keypad enable list is stored; anything else throws
				// without marking the dataset dirty.
				string mr = m_keypadEnableList.GetMachineReadable(value);
				if (mr.Length > 0)
				{
					m_keypad5Enable[USRINDEX] = mr;
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		/// <summary>
		/// Get/Set the string for Keypad #5.
		/// </summary>
		public string KeypadFiveString
		{
			get
			{
				// Free text with no list, returned exactly as stored.
				return m_keypad5String[USRINDEX];
			}
			set
			{
				// Up to 32 characters are accepted and 33 throw. A null value throws from the
				// Length check, while an empty string is allowed and stored.
				if (value.Length > 32) // corresponds to 32 device String Parameter
				{
					throw new ArgumentOutOfRangeException("Maximum string length exceeded.");
				}
				m_keypad5String[USRINDEX] = value;
				MarkAsDirty();
			}
		}

		/// <summary>
		/// Get/Set the state of programmable keypad #4.
		/// </summary>
		public string KeypadFourEnable
		{
			get
			{
				// Same shared list as the other keypad enable properties.
				return m_keypadEnableList.GetHumanReadable(m_keypad4Enable[USRINDEX]);
			}
			set
			{
				// An unknown option throws and leaves keypad 4 unchanged.
				string mr = m_keypadEnableList.GetMachineReadable(value);
				if (mr.Length > 0)
				{
					m_keypad4Enable[USRINDEX] = mr;
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		/// <summary>
		/// Get/Set the string for Keypad #4.
		/// </summary>
		public string KeypadFourString
		{
			get
			{
				return m_keypad4String[USRINDEX];
			}
			set
			{
				// Same 32-character limit as KeypadFiveString, so a 32-character value passes.
				if (value.Length > 32) // corresponds to 32 device String Parameter
				{
					throw new ArgumentOutOfRangeException("Maximum string length exceeded.");
				}
				m_keypad4String[USRINDEX] = value;
				MarkAsDirty();
			}
		}


		/// <summary>
		/// Get/Set the state of programmable keypad #1.
		/// </summary>
		public string KeypadOneEnable
		{
			get
			{
				// Same shared list as the other keypad enable properties.
				return m_keypadEnableList.GetHumanReadable(m_keypad1Enable[USRINDEX]);
			}
			set
			{
				// An unknown option throws and leaves keypad 1 unchanged.
				string mr = m_keypadEnableList.GetMachineReadable(value);
				if (mr.Length > 0)
				{
					m_keypad1Enable[USRINDEX] = mr;
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		/// <summary>
		/// Get/Set the string for Keypad #1.
		/// </summary>
		public string KeypadOneString
		{
			get
			{
				return m_keypad1String[USRINDEX];
			}
			set
			{
				// Same 32-character limit as the other keypad strings; a null value fails on
				// Length.
				if (value.Length > 32) // corresponds to 32 device String Parameter
				{
					throw new ArgumentOutOfRangeException("Maximum string length exceeded.");
				}
				m_keypad1String[USRINDEX] = value;
				MarkAsDirty();
			}
		}

		/// <summary>
		/// Get/Set the state of programmable keypad #3.
		/// </summary>
		public string KeypadThreeEnable
		{
			get
			{
				// Same shared list as the other keypad enable properties.
				return m_keypadEnableList.GetHumanReadable(m_keypad3Enable[USRINDEX]);
			}
			set
			{
				// An unknown option throws and leaves keypad 3 unchanged.
				string mr = m_keypadEnableList.GetMachineReadable(value);
				if (mr.Length > 0)
				{
					m_keypad3Enable[USRINDEX] = mr;
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		/// <summary>
		/// Get/Set the string for Keypad #3.
		/// </summary>
		public string KeypadThreeString
		{
			get
			{
				return m_keypad3String[USRINDEX];
			}
			set
			{
				// Same 32-character limit as the other keypad strings.
				if (value.Length > 32) // corresponds to 32 device String Parameter
				{
					throw new ArgumentOutOfRangeException("Maximum string length exceeded.");
				}
				m_keypad3String[USRINDEX] = value;
				MarkAsDirty();
			}
		}

		/// <summary>
		/// Get/Set the state of programmable keypad #2.
		/// </summary>
		public string KeypadTwoEnable
		{
			get
			{
				// Same shared list as the other keypad enable properties.
				return m_keypadEnableList.GetHumanReadable(m_keypad2Enable[USRINDEX]);
			}
			set
			{
				// An unknown option throws and leaves keypad 2 unchanged.
				string mr = m_keypadEnableList.GetMachineReadable(value);
				if (mr.Length > 0)
				{
					m_keypad2Enable[USRINDEX] = mr;
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		/// <summary>
		/// Get/Set the string for Keypad #2.
		/// </summary>
		public string KeypadTwoString
		{
			get
			{
				return m_keypad2String[USRINDEX];
			}
			set
			{
				// Same 32-character limit as the other keypad strings.
				if (value.Length > 32) // corresponds to 32 device String Parameter
				{
					throw new ArgumentOutOfRangeException("Maximum string length exceeded.");
				}
				m_keypad2String[USRINDEX] = value;
				MarkAsDirty();
			}
		}

		/// <summary>
		/// Get/Set the current state of the Learn Lock function.
		/// </summary>
		public string LearnLock
		{
			get
			{
				// Stored under the "LOCK" key and shown through the learn lock list.
				return m_learnLockList.GetHumanReadable(m_learnLock[USRINDEX]);
			}
			set
			{
				// Text outside the learn lock list throws, and the dataset is not marked dirty.
				string mr = m_learnLockList.GetMachineReadable(value);
				if (mr.Length > 0)
				{
					m_learnLock[USRINDEX] = mr;
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		/// <summary>
		/// Get the current list of learn lock options.
		/// </summary>
		public static TextList LearnLockList
		{
			get 
			{
				return m_learnLockList;
			}
		}

		/// <summary>
		/// Get/Set the setting for the behavior of the display when no signal is detected.
		/// </summary>
		public string NoData
		{
			get
			{
				// Translates the stored no-data code through its own list.
				return m_noDataList.GetHumanReadable(m_noData[USRINDEX]);
			}
			set
			{
				// Text outside the no-data list throws, and the stored code is kept.
				string mr = m_noDataList.GetMachineReadable(value);
				if (mr.Length > 0)
				{
					m_noData[USRINDEX] = mr;
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		/// <summary>
		/// Get the current list of NoData options.
		/// </summary>
		public static TextList NoDataList
		{
			get 
			{
				return m_noDataList;
			}
		}

		/// <summary>
		/// Get/Set the behaviour for a read that would be considered a standstill state.
		/// </summary>
		public string Standstill
		{
			get
			{
				// Translates the stored standstill code through its own list.
				return m_standstillList.GetHumanReadable(m_standstill[USRINDEX]);
			}
			set
			{
				// Text outside the standstill list throws, and the stored code is kept.
				string mr = m_standstillList.GetMachineReadable(value);
				if (mr.Length > 0)
				{
					m_standstill[USRINDEX] = mr;
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		/// <summary>
		/// Get the current list of Standstill options.
		/// </summary>
		public static TextList StandstillList
		{
			get 
			{
				return m_standstillList;
			}
		}

		/// <summary>
		/// Get/Set the indicator startup mode.
		/// </summary>
		public string Startup
		{
			get
			{
				// Translates the stored startup code through its own list.
				return m_startupList.GetHumanReadable(m_startup[USRINDEX]);
			}
			set
			{
				// Text outside the startup list throws, and the stored code is kept.
				string mr = m_startupList.GetMachineReadable(value);
				if (mr.Length > 0)
				{
					m_startup[USRINDEX] = mr;
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		/// <summary>
		/// Get the current list of startup options.
		/// </summary>
		public static TextList StartupList
		{
			get 
			{
				return m_startupList;
			}
		}

		/// <summary>
		/// Get/Set the Suppress Zero parameter.
		/// </summary>
		public string SuppressZero
		{
			get
			{
				// Translates the stored suppress-zero code through its own list.
				return m_suppressZeroList.GetHumanReadable(m_suppressZero[USRINDEX]);
			}
			set
			{
				// Text outside the suppress-zero list throws, and the stored code is kept.
				string mr = m_suppressZeroList.GetMachineReadable(value);
				if (mr.Length > 0)
				{
					m_suppressZero[USRINDEX] = mr;
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		/// <summary>
		/// Get the current list of SuppressZero options.
		/// </summary>
		public static TextList SuppressZeroList
		{
			get 
			{
				// Null until the first instance has been constructed.
				return m_suppressZeroList;
			}
		}


		#endregion
	}
}
