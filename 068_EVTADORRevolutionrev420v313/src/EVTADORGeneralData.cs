/*
 * Holds two types. GeneralData keeps the settings of the General dataset of an indicator
 * configuration, and GoToForm is a dialog that lets the user pick one indicator feature from a
 * tree. GeneralData keeps each setting in a two-slot array indexed by DEFINDEX and USRINDEX.
 * LoadFactoryDefaults fills the default slots from the XML and then copies them into the user
 * slots. Load, GetFromIndicator and the property setters later overwrite those slots, and
 * GetConfigData and GetPrintData read them back. Static TextLists built in the constructor
 * translate between stored machine values and the human-readable text the properties expose.
 * GoToForm fills its tree when constructed, enables OK only on feature nodes, and exposes the
 * choice through SelectedFeature.
 */
using System;
using System.IO;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Xml;
using System.Globalization;
using System.Windows.Forms;
using System.Reflection;
using InterfaceHandler = EVTADOR.Revolution.rev420.v313.InterfaceHandler;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev420.v313
{
	/// <summary>
	/// Single shared instance per process: the constructor is private, so instances come only from
	/// Create, and Dispose clears the shared reference so the next Create builds a fresh object.
	/// </summary>
	public sealed class GeneralData : IndicatorChildBase, IReloadDefaults, IChildPrint, IDisposable
	{
		/// <summary>
		/// Selects the Dataset element whose type attribute is General; it is handed to the base
		/// constructor, so the default and list lookups below read from that node.
		/// </summary>
		private const string XPATH = @"//Revolution/Indicator/Dataset[@type='General']";
		/// <summary>
		/// Each key serves as the XML lookup name for defaults and lists, as the key in GETDATA
		/// lines, and as the lookup key in Load and GetFromIndicator.
		/// </summary>
		private const string DATEFMT = "DATEFMT";
		private const string DATESEP = "DATESEP";
		private const string TIMEFMT = "TIMEFMT";
		private const string TIMESEP = "TIMESEP";
		private const string PWRUPMD = "PWRUPMD";
		private const string CONSNUM = "CONSNUM";
		private const string CONSTUP = "CONSTUP";
		private const string UID = "UID";
		private const string REGULAT = "REGULAT";
		private const string CNTMOD = "CNTMOD";
		private const string SAMPSIZ = "SAMPSIZ";
		private const string ACCUM = "ACCUM";
		private const string STRRTE = "STRRTE";
		/// <summary>
		/// Static, so every instance shares these lists; they are rebuilt by LoadLists each time
		/// the constructor runs, and the list properties hand out these same objects.
		/// </summary>
		private static TextList m_DateFormats;
		private static TextList m_DateSeparators;
		private static TextList m_TimeFormats;
		private static TextList m_TimeSeparators;
		private static TextList m_PowerupModes;
		private static TextList m_Regulatorys;
		private static TextList m_CountModes;
		private static TextList m_SampleSizes;
		private static TextList m_AccumValues;
		private static TextList m_streamRateList;
		/// <summary>
		/// Each array has two slots, one for the factory default and one for the user value,
		/// addressed by DEFINDEX and USRINDEX.
		/// </summary>
		private string[] m_DateFormat = new string[2];
		private string[] m_DateSeparator = new string[2];
		private string[] m_TimeFormat = new string[2];
		private string[] m_TimeSeparator = new string[2];
		private string[] m_PowerupMode = new string[2];
		/// <summary>
		/// The two consecutive-number settings are ints rather than strings, so their defaults are
		/// parsed in LoadFactoryDefaults and range-checked in the setters.
		/// </summary>
		private int[] m_ConsecutiveNbr = new int[2];
		private int[] m_ConsNbrStartup = new int[2];
		private string[] m_Regulatory = new string[2];
		private string[] m_UnitID = new string[2];
		private string[] m_CountMode = new string[2];
		private string[] m_SampleSize = new string[2];
		private string[] m_Accum = new string[2];
		private string[] m_streamRate = new string[2];
		private static GeneralData m_singletonInstance;
		/// <summary>
		/// LoadLists runs after the base constructor, because the list values are read from the
		/// dataset node that the base constructor receives.
		/// </summary>
		private GeneralData (XmlDocument xmlDoc, IIndicator indicator)
			:
			base (xmlDoc, GeneralData.XPATH, indicator)
		{
			LoadLists();
		}

		// public methods
		protected override void CreateMyChildren(System.Xml.XmlDocument xmlDoc)
		{
			//no children
		}

		/// <summary>
		/// Emits one KEY=value line per setting from the user slots only, CRLF-terminated, in the
		/// order shown; for example, a consecutive number of 42 gives the line CONSNUM=42.
		/// </summary>
		protected internal override string GetConfigData()
		{
//			The configuration data in the GETDATA format
//				DATEFMT=x
//				DATESEP=x
//				TIMEFMT=x
//				TIMESEP=x
//				PWRUPMD=x
//				CONSNUM=x
//				CONSTUP=x
//				REGULAT=x
//				UID=x
//				CNTMOD=x
//				SAMPSIZ=x
//				ACCUM=x
//				STRRTE=x

			StringBuilder data = new StringBuilder(MaxDataLength);
			data.Append ("DATEFMT=" + m_DateFormat[USRINDEX].ToString() + "\r\n");
			data.Append ("DATESEP=" + m_DateSeparator[USRINDEX].ToString() + "\r\n");
			data.Append ("TIMEFMT=" + m_TimeFormat[USRINDEX].ToString() + "\r\n");
			data.Append ("TIMESEP=" + m_TimeSeparator[USRINDEX].ToString() + "\r\n");
			data.Append ("PWRUPMD=" + m_PowerupMode[USRINDEX].ToString() + "\r\n");
			data.Append ("CONSNUM=" + m_ConsecutiveNbr[USRINDEX].ToString() + "\r\n");
			data.Append ("CONSTUP=" + m_ConsNbrStartup[USRINDEX].ToString() + "\r\n");
			data.Append ("REGULAT=" + m_Regulatory[USRINDEX].ToString() + "\r\n");
			data.Append ("UID=" + m_UnitID[USRINDEX].ToString() + "\r\n");
			data.Append ("CNTMOD=" + m_CountMode[USRINDEX] + "\r\n");
			data.Append ("SAMPSIZ=" + m_SampleSize[USRINDEX] + "\r\n");
			data.Append ("ACCUM=" + m_Accum[USRINDEX] + "\r\n");
			data.Append ("STRRTE=" + m_streamRate[USRINDEX] + "\r\n");
			return (data.ToString());
		}

		/// <summary>
		/// Fills every default slot, copies defaults into the user slots through ReloadDefaults,
		/// then clears the dirty flag so a freshly loaded object does not report changes.
		/// </summary>
		protected override void LoadFactoryDefaults (XmlDocument xmlDoc)
		{
			try 
			{
				// If any read or conversion below throws, the catch only traces it; fields already
				// assigned keep their new defaults, and ReloadDefaults and MarkAsNotDirty are
				// skipped.
				m_DateFormat[DEFINDEX] = GetDefaultValue(GeneralData.DATEFMT);
				m_DateSeparator[DEFINDEX] = GetDefaultValue(GeneralData.DATESEP);
				m_TimeFormat[DEFINDEX] = GetDefaultValue(GeneralData.TIMEFMT);
				m_TimeSeparator[DEFINDEX] = GetDefaultValue(GeneralData.TIMESEP);
				m_PowerupMode[DEFINDEX] = GetDefaultValue(GeneralData.PWRUPMD);
				// Parsed with the invariant culture, so "0012" gives 12 on any machine locale; a
				// non-numeric default throws FormatException and lands in the catch.
				m_ConsecutiveNbr[DEFINDEX] = System.Convert.ToInt32 (GetDefaultValue(GeneralData.CONSNUM), System.Globalization.CultureInfo.InvariantCulture);
				m_ConsNbrStartup[DEFINDEX] = System.Convert.ToInt32 (GetDefaultValue(GeneralData.CONSTUP), System.Globalization.CultureInfo.InvariantCulture);
				m_UnitID[DEFINDEX] = GetDefaultValue(GeneralData.UID);
				m_Regulatory[DEFINDEX] = GetDefaultValue(GeneralData.REGULAT);
				m_CountMode[DEFINDEX] = GetDefaultValue(GeneralData.CNTMOD);
				m_SampleSize[DEFINDEX] = GetDefaultValue(GeneralData.SAMPSIZ);
				m_Accum[DEFINDEX] = GetDefaultValue(GeneralData.ACCUM);
				m_streamRate[DEFINDEX] = GetDefaultValue(GeneralData.STRRTE);
				((IReloadDefaults)this).ReloadDefaults();
				// Must follow ReloadDefaults, which marks the object dirty; reversing the order
				// would leave a newly loaded object flagged as changed.
				MarkAsNotDirty();
			}
			catch (Exception ex)
			{
				System.Diagnostics.Trace.WriteLine(ex.ToString());
			}
		}

		protected internal override string ObjectName()
		{
			// Fixed text returned as this object's name.
			return ("General Data");
		}

		/// <summary>
		/// Reads through the public properties, so list-backed settings print as human-readable
		/// text rather than stored codes; Count Mode and Sample Size come after a blank line.
		/// </summary>
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			StringBuilder data = new StringBuilder(MaxPrintLength);

			data.Append(pc.SectionToken + "Program Features\r\n");
			data.Append(pc.ElementToken + "Program\r\n");
			data.Append("Date Format: " + DateFormat.ToString() + "\r\n");
			data.Append("Date Separator: " + DateSeparator + "\r\n");
			data.Append("Time Format: " + TimeFormat.ToString() + "\r\n");
			data.Append("Time Separator: " + TimeSeparator + "\r\n");
			data.Append("Powerup Mode: " + PowerupMode + "\r\n");
			data.Append("Consecutive Number: " + ConsecutiveNumber.ToString() + "\r\n");
			data.Append("Consecutive Number Startup: " + ConsNumberStartup.ToString() + "\r\n");
			data.Append("Unit ID: " + UnitID + "\r\n");
			data.Append("Regulatory Mode: " + Regulatory + "\r\n");
			data.Append("Accumulator: " + Accumulate + "\r\n");
			data.Append("Stream Rate: " + StreamRate + "\r\n");
			data.Append("\r\n");

			data.Append("Count Mode: " + CountMode + "\r\n");
			data.Append("Sample Size: " + SampleSize + "\r\n");
			return(data.ToString());
		}
	
		/// <summary>
		/// Resets all thirteen user values to their factory defaults and marks the object dirty,
		/// since the user values may now differ from what was last loaded or saved.
		/// </summary>
		void IReloadDefaults.ReloadDefaults()
		{
			m_DateFormat[USRINDEX] = m_DateFormat[DEFINDEX];
			m_DateSeparator[USRINDEX] = m_DateSeparator[DEFINDEX];
			m_TimeFormat[USRINDEX] = m_TimeFormat[DEFINDEX];
			m_TimeSeparator[USRINDEX] = m_TimeSeparator[DEFINDEX];
			m_PowerupMode[USRINDEX] = m_PowerupMode[DEFINDEX];
			m_ConsecutiveNbr[USRINDEX] = m_ConsecutiveNbr[DEFINDEX];
			m_ConsNbrStartup[USRINDEX] = m_ConsNbrStartup[DEFINDEX];
			m_Regulatory[USRINDEX] = m_Regulatory[DEFINDEX];
			m_UnitID[USRINDEX] = m_UnitID[DEFINDEX];
			m_CountMode[USRINDEX] = m_CountMode[DEFINDEX];
			m_SampleSize[USRINDEX] = m_SampleSize[DEFINDEX];
			m_Accum[USRINDEX] = m_Accum[DEFINDEX];
			m_streamRate[USRINDEX] = m_streamRate[DEFINDEX];
			MarkAsDirty();
		}
	
		/// <summary>
		/// Builds each lookup list from the pair of human-readable and machine-readable values
		/// stored in the XML for that key.
		/// </summary>
		private void LoadLists()
		{
			try
			{
				m_DateFormats = new TextList (GetHRValue(GeneralData.DATEFMT), GetMRValue(GeneralData.DATEFMT));
				m_DateSeparators = new TextList  (GetHRValue(GeneralData.DATESEP), GetMRValue(GeneralData.DATESEP));
				m_TimeFormats = new TextList (GetHRValue(GeneralData.TIMEFMT), GetMRValue(GeneralData.TIMEFMT));
				m_TimeSeparators = new TextList (GetHRValue(GeneralData.TIMESEP), GetMRValue(GeneralData.TIMESEP));
				m_PowerupModes = new TextList (GetHRValue(GeneralData.PWRUPMD), GetMRValue(GeneralData.PWRUPMD));
				m_Regulatorys = new TextList (GetHRValue(GeneralData.REGULAT), GetMRValue(GeneralData.REGULAT));
				m_CountModes = new TextList (GetHRValue(GeneralData.CNTMOD), GetMRValue(GeneralData.CNTMOD));
				m_SampleSizes = new TextList (GetHRValue(GeneralData.SAMPSIZ), GetMRValue(GeneralData.SAMPSIZ));
				m_AccumValues = new TextList (GetHRValue(GeneralData.ACCUM), GetMRValue(GeneralData.ACCUM));
				m_streamRateList = new TextList (GetHRValue(GeneralData.STRRTE), GetMRValue(GeneralData.STRRTE));
			}
			catch (Exception ex)
			{
				// On failure, lists assigned before the exception hold their new values, and the
				// rest keep whatever they held before, which is null on first construction.
				System.Diagnostics.Trace.WriteLine(ex.ToString());
			}
		}

		/// <summary>
		/// The first call builds the instance; later calls return it unchanged and ignore their
		/// arguments until Dispose clears the shared reference.
		/// </summary>
		public static GeneralData Create (XmlDocument xmlDoc, IIndicator indicator)
		{
			if (m_singletonInstance == null)
			{
				m_singletonInstance = new GeneralData(xmlDoc, indicator);
			}
			return(m_singletonInstance);
		}

		public void Dispose()
		{
			// Only drops the shared reference; the object itself stays usable by anyone still
			// holding it.
			m_singletonInstance = null;
		}

		/// <summary>
		/// Reads each parameter through the indicator link into its two-slot array, then marks the
		/// object dirty; the result is true whatever the reads return.
		/// </summary>
		public override bool GetFromIndicator(EVTADOR.Revolution.Interfaces.IIndicatorComm IndicatorComm)
		{
			Boolean blnRetVal = true;
	 
			LoadParmValueArray (IndicatorComm, GeneralData.DATEFMT, m_DateFormat);
			LoadParmValueArray (IndicatorComm, GeneralData.DATESEP, m_DateSeparator);
			LoadParmValueArray (IndicatorComm, GeneralData.TIMEFMT, m_TimeFormat);
			LoadParmValueArray (IndicatorComm, GeneralData.TIMESEP, m_TimeSeparator);
			LoadParmValueArray (IndicatorComm, GeneralData.PWRUPMD, m_PowerupMode);
			LoadParmValueArray (IndicatorComm, GeneralData.CONSNUM, m_ConsecutiveNbr);
			LoadParmValueArray (IndicatorComm, GeneralData.CONSTUP, m_ConsNbrStartup);
			LoadParmValueArray (IndicatorComm, GeneralData.UID, m_UnitID);
			LoadParmValueArray (IndicatorComm, GeneralData.REGULAT, m_Regulatory);
			LoadParmValueArray (IndicatorComm, GeneralData.CNTMOD, m_CountMode);
			LoadParmValueArray (IndicatorComm, GeneralData.SAMPSIZ, m_SampleSize);
			LoadParmValueArray (IndicatorComm, GeneralData.ACCUM, m_Accum);
			LoadParmValueArray (IndicatorComm, GeneralData.STRRTE, m_streamRate);
			MarkAsDirty();

			return blnRetVal;
		}

		/// <summary>
		/// A null dictionary leaves every value untouched and returns false; otherwise every
		/// setting is loaded and the object is marked not dirty.
		/// </summary>
		public override Boolean Load(ListDictionary dicConfig)
		{
			Boolean blnRetVal = false;
			if (dicConfig != null)
			{
				LoadParmValueArray (dicConfig, m_DateFormats, GeneralData.DATEFMT, m_DateFormat);
				LoadParmValueArray (dicConfig, m_DateSeparators, GeneralData.DATESEP, m_DateSeparator);
				LoadParmValueArray (dicConfig, m_TimeFormats, GeneralData.TIMEFMT, m_TimeFormat);
				LoadParmValueArray (dicConfig, m_TimeSeparators, GeneralData.TIMESEP, m_TimeSeparator);
				LoadParmValueArray (dicConfig, m_PowerupModes, GeneralData.PWRUPMD, m_PowerupMode);
				LoadParmValueArray (dicConfig, m_Regulatorys, GeneralData.REGULAT, m_Regulatory);
				LoadParmValueArray (dicConfig, m_streamRateList, GeneralData.STRRTE, m_streamRate);
				LoadParmValueArray (dicConfig, m_CountModes, GeneralData.CNTMOD, m_CountMode);
				LoadParmValueArray (dicConfig, m_SampleSizes, GeneralData.SAMPSIZ, m_SampleSize);
				LoadParmValueArray (dicConfig, m_AccumValues, GeneralData.ACCUM, m_Accum);
				// The consecutive numbers and unit ID have no TextList, so null is passed and no
				// list translation applies to them.
				LoadParmValueArray (dicConfig, null, GeneralData.CONSNUM, m_ConsecutiveNbr);
				LoadParmValueArray (dicConfig, null, GeneralData.CONSTUP, m_ConsNbrStartup);
				LoadParmValueArray (dicConfig, null, GeneralData.UID, m_UnitID);
				MarkAsNotDirty();
				blnRetVal = true;
			}
			return(blnRetVal);
		}


		/// <summary>
		/// The getter maps the stored machine value to its display text. The setter maps display
		/// text back, and an empty result means the text is not in the list. In that case it throws
		/// and leaves the stored value unchanged; the list-backed properties below all follow this
		/// pattern.
		/// </summary>
		public string Accumulate
		{
			get
			{
				return m_AccumValues.GetHumanReadable(m_Accum[USRINDEX]);
			}
			set
			{
				string value2store = m_AccumValues.GetMachineReadable(value);
				if (value2store.Length > 0)
				{
					m_Accum[USRINDEX] = value2store;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		/// <summary>
		/// Returns the shared static list, the same one the Accumulate property translates against.
		/// </summary>
		public TextList AccumulateValues
		{
			get
			{
				return m_AccumValues;
			}
		}

		/// <summary>
		/// Upper bound for both consecutive-number settings, inclusive: 9999999 is accepted and
		/// 10000000 throws.
		/// </summary>
		private const int MAX_CONSNBR_VALUE = 9999999;

		public int ConsecutiveNumber
		{
			get
			{
				return m_ConsecutiveNbr[USRINDEX];
			}
			set
			{
				// Rejects negatives and values above the maximum before anything is stored, so a
				// failed set leaves the old value and the dirty flag unchanged.
				if ((value < 0) || (value > GeneralData.MAX_CONSNBR_VALUE))
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
				m_ConsecutiveNbr[USRINDEX] = value;
				MarkAsDirty();
			}
		}


		/// <summary>
		/// Same 0 to 9999999 range and failure behaviour as ConsecutiveNumber.
		/// </summary>
		public int ConsNumberStartup
		{
			get
			{
				return m_ConsNbrStartup[USRINDEX];
			}
			set
			{
				if ((value < 0) || (value > GeneralData.MAX_CONSNBR_VALUE))
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
				m_ConsNbrStartup[USRINDEX] = value;
				MarkAsDirty();
			}
		}

		/// <summary>
		/// Translated through m_CountModes; text not in that list throws.
		/// </summary>
		public string CountMode
		{
			get
			{
				return m_CountModes.GetHumanReadable(m_CountMode[USRINDEX]);
			}
			set
			{
				string value2store = m_CountModes.GetMachineReadable(value);
				if (value2store.Length > 0)
				{
					m_CountMode[USRINDEX] = value2store;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		public TextList CountModes
		{
			get
			{
				return m_CountModes;
			}
		}

		/// <summary>
		/// Translated through m_DateFormats; text not in that list throws.
		/// </summary>
		public string DateFormat
		{
			get
			{
				return m_DateFormats.GetHumanReadable(m_DateFormat[USRINDEX]);
			}
			set
			{
				string value2store = m_DateFormats.GetMachineReadable(value);
				if (value2store.Length > 0)
				{
					m_DateFormat[USRINDEX] = value2store;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		public TextList DateFormats
		{
			get
			{
				return m_DateFormats;
			}
		}

		/// <summary>
		/// Translated through m_DateSeparators; text not in that list throws.
		/// </summary>
		public string DateSeparator
		{
			get
			{
				return m_DateSeparators.GetHumanReadable(m_DateSeparator[USRINDEX]);
			}
			set
			{
				string value2store = m_DateSeparators.GetMachineReadable(value);
				if (value2store.Length > 0)
				{
					m_DateSeparator[USRINDEX] = value2store;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		public TextList DateSeparators
		{
			get
			{
				return m_DateSeparators;
			}
		}

		/// <summary>
		/// Hides the inherited member with new and exposes it publicly as read-only, returning the
		/// base value unchanged.
		/// </summary>
		public new int MaxWeightValue
		{
			get
			{
				return base.MaxWeightValue;
			}
		}

		/// <summary>
		/// Translated through m_PowerupModes; text not in that list throws.
		/// </summary>
		public string PowerupMode
		{
			get
			{
				return m_PowerupModes.GetHumanReadable(m_PowerupMode[USRINDEX]);
			}
			set
			{
				string value2store = m_PowerupModes.GetMachineReadable(value);
				if (value2store.Length > 0)
				{
					m_PowerupMode[USRINDEX] = value2store;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		public TextList PowerupModes
		{
			get
			{
				return m_PowerupModes;
			}
		}

		/// <summary>
		/// Translated through m_Regulatorys; text not in that list throws.
		/// </summary>
		public string Regulatory
		{
			get
			{
				return m_Regulatorys.GetHumanReadable(m_Regulatory[USRINDEX]);
			}
			set
			{
				string value2store = m_Regulatorys.GetMachineReadable(value);
				if (value2store.Length > 0)
				{
					m_Regulatory[USRINDEX] = value2store;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		public TextList Regulatorys
		{
			get
			{
				return m_Regulatorys;
			}
		}

		/// <summary>
		/// Translated through m_SampleSizes; text not in that list throws.
		/// </summary>
		public string SampleSize
		{
			get
			{
				return m_SampleSizes.GetHumanReadable(m_SampleSize[USRINDEX]);
			}
			set
			{
				string value2store = m_SampleSizes.GetMachineReadable(value);
				if (value2store.Length > 0)
				{
					m_SampleSize[USRINDEX] = value2store;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		public TextList SampleSizes
		{
			get
			{
				return m_SampleSizes;
			}
		}

		/// <summary>
		/// Translated through m_streamRateList; text not in that list throws.
		/// </summary>
		public string StreamRate
		{
			get
			{
				return m_streamRateList.GetHumanReadable(m_streamRate[USRINDEX]);
			}
			set
			{
				string value2store = m_streamRateList.GetMachineReadable(value);
				if (value2store.Length > 0)
				{
					m_streamRate[USRINDEX] = value2store;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		public TextList StreamRateList
		{
			get
			{
				return m_streamRateList;
			}
		}

		/// <summary>
		/// Translated through m_TimeFormats; text not in that list throws.
		/// </summary>
		public string TimeFormat
		{
			get
			{
				return m_TimeFormats.GetHumanReadable(m_TimeFormat[USRINDEX]);
			}
			set
			{
				string value2store = m_TimeFormats.GetMachineReadable(value);
				if (value2store.Length > 0)
				{
					m_TimeFormat[USRINDEX] = value2store;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		public TextList TimeFormats
		{
			get
			{
				return m_TimeFormats;
			}
		}

		/// <summary>
		/// Translated through m_TimeSeparators; text not in that list throws.
		/// </summary>
		public string TimeSeparator
		{
			get
			{
				return m_TimeSeparators.GetHumanReadable(m_TimeSeparator[USRINDEX]);
			}
			set
			{
				string value2store = m_TimeSeparators.GetMachineReadable(value);
				if (value2store.Length > 0)
				{
					m_TimeSeparator[USRINDEX] = value2store;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		public TextList TimeSeparators
		{
			get
			{
				return m_TimeSeparators;
			}
		}

		/// <summary>
		/// Free text with no list and no check, so any string, including empty or null, is stored
		/// and marked dirty.
		/// </summary>
		public string UnitID
		{
			get
			{
				return m_UnitID[USRINDEX];
			}
			set
			{
				m_UnitID[USRINDEX] =  value;
				MarkAsDirty();
			}
		}
	}


	/// <summary>
	/// Modal picker; the caller shows it and, on an OK result, reads SelectedFeature.
	/// </summary>
	public class GoToForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Tag value for group header nodes, so the handlers can tell headers from selectable
		/// feature nodes.
		/// </summary>
		private const int SECTION_ID = -1;
		/// <summary>
		/// Incremented before each use, so the first icon added by CreateNavigationItem gets index
		/// 1; a failed icon load does not increment it.
		/// </summary>
		private int	m_currentImageID;
		private	InterfaceHandler.IndicatorFeature m_Feature;
		internal EVTADOR.Windows.Forms.ThemedButton btnCancel;
		internal System.Windows.Forms.TreeView tvwSections;
		internal EVTADOR.Windows.Forms.ThemedButton btnOK;
		internal System.Windows.Forms.ImageList ImageList1;

		///	<summary>
		///	Required designer variable.
		///	</summary>
		private System.ComponentModel.IContainer components;

		#region	Constructor and Initilisation

		/// <summary>
		/// InitializeComponent must run first, because LoadFeatures uses the tree view and image
		/// list it creates.
		/// </summary>
		public GoToForm()
		{

			InitializeComponent();
			LoadFeatures();
		}

		///	<summary>
		///	Clean up any resources being used.
		///	</summary>
		protected override void Dispose (bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose (disposing);
		}

		/// <summary>
		/// OK starts disabled and is enabled only when a feature node is selected.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(GoToForm));
			this.btnCancel = new EVTADOR.Windows.Forms.ThemedButton();
			this.tvwSections = new System.Windows.Forms.TreeView();
			this.ImageList1 = new System.Windows.Forms.ImageList(this.components);
			this.btnOK = new EVTADOR.Windows.Forms.ThemedButton();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
			this.btnCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnCancel.Location = new System.Drawing.Point(136, 256);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(72, 24);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// tvwSections
			// 
			this.tvwSections.ImageList = this.ImageList1;
			this.tvwSections.Indent = 19;
			this.tvwSections.ItemHeight = 16;
			this.tvwSections.Location = new System.Drawing.Point(8, 8);
			this.tvwSections.Name = "tvwSections";
			this.tvwSections.Size = new System.Drawing.Size(232, 240);
			this.tvwSections.TabIndex = 0;
			this.tvwSections.DoubleClick += new System.EventHandler(this.tvwSections_DoubleClick);
			this.tvwSections.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvwSections_AfterSelect);
			// 
			// ImageList1
			// 
			this.ImageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.ImageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ImageList1.ImageStream")));
			this.ImageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
			this.btnOK.Enabled = false;
			this.btnOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnOK.Location = new System.Drawing.Point(40, 256);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(72, 24);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "&OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// GoToForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(250, 286);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.tvwSections);
			this.Controls.Add(this.btnOK);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "GoToForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Go To Section";
			this.ResumeLayout(false);

		}
		#endregion	//Constructor and Initilisation

		#region Helper methods

		/// <summary>
		/// Builds a node whose Tag holds the feature, then appends the embedded icon to the image
		/// list and points the node at its index.
		/// </summary>
		private System.Windows.Forms.TreeNode CreateNavigationItem (string Caption, InterfaceHandler.IndicatorFeature Feature, string iconResourcePath)
		{			
			Assembly assembly = Assembly.GetAssembly(GetType());
			
			System.Windows.Forms.TreeNode tn = new System.Windows.Forms.TreeNode(Caption);
			tn.Tag = Feature;
			
			//	try to load icon from string
			try
			{
				// Any failure to load the icon is caught and traced, and the node is still
				// returned without an image index set here.
				ImageList1.Images.Add(Image.FromStream (assembly.GetManifestResourceStream(iconResourcePath)));
				m_currentImageID++;
				tn.ImageIndex = m_currentImageID;
				tn.SelectedImageIndex = m_currentImageID;
			}

			catch (Exception ex)
			{
				Trace.WriteLine ("Can't read icon from resource stream:" + ex.ToString());
			}
			return tn;
		}

		/// <summary>
		/// Builds five header groups holding feature nodes, then grows the tree and form if the
		/// items need more height than the designer gave.
		/// </summary>
		private void LoadFeatures()
		{
			System.Windows.Forms.TreeNode newNode;
			int myHeight;

			tvwSections.BeginUpdate();
			tvwSections.Nodes.Clear();
			
			// Header nodes carry SECTION_ID, so selecting one keeps OK disabled.
			newNode = tvwSections.Nodes.Add("Indicator");
			newNode.Tag = SECTION_ID;
			newNode.Nodes.Add(CreateNavigationItem ("Indicator Info", 
						InterfaceHandler.IndicatorFeature.eIndicatorInfo, 
						"EVTADOR.Revolution.rev420.v313.Resources.LargeIcons.IndicatorInfoL.ico"));

			newNode = tvwSections.Nodes.Add("Scale Configuration");
			newNode.Tag = SECTION_ID;
			newNode.Nodes.Add(CreateNavigationItem ("Scale", 
						InterfaceHandler.IndicatorFeature.eScales, 
						"EVTADOR.Revolution.rev420.v313.Resources.LargeIcons.ScalesL.ico"));
			newNode.Nodes.Add(CreateNavigationItem ("Calibration", 
						InterfaceHandler.IndicatorFeature.eCalibration, 
						"EVTADOR.Revolution.rev420.v313.Resources.LargeIcons.CalibrationL.ico"));
			
			newNode = tvwSections.Nodes.Add("Base Configuration");
			newNode.Tag = SECTION_ID;
			newNode.Nodes.Add(CreateNavigationItem ("Program", 
						InterfaceHandler.IndicatorFeature.eGeneral, 
						"EVTADOR.Revolution.rev420.v313.Resources.LargeIcons.GeneralL.ico"));
			newNode.Nodes.Add(CreateNavigationItem ("Comm Ports", 
						InterfaceHandler.IndicatorFeature.eCommunications, 
						"EVTADOR.Revolution.rev420.v313.Resources.LargeIcons.CommL.ico"));
			newNode.Nodes.Add(CreateNavigationItem ("Digital Inputs", 
						InterfaceHandler.IndicatorFeature.eDigitalIO, 
						"EVTADOR.Revolution.rev420.v313.Resources.LargeIcons.DigioL.ico"));
			newNode.Nodes.Add(CreateNavigationItem ("Analog Outputs", 
						InterfaceHandler.IndicatorFeature.eAnalogOut, 
						"EVTADOR.Revolution.rev420.v313.Resources.LargeIcons.AnalogOutputL.ico"));
			
			newNode = tvwSections.Nodes.Add("Ticket Formatting");
			newNode.Tag = SECTION_ID;
			newNode.Nodes.Add(CreateNavigationItem ("Ticket Information", 
						InterfaceHandler.IndicatorFeature.eTicketInfo, 
						"EVTADOR.Revolution.rev420.v313.Resources.LargeIcons.TicketInfoL.ico"));
			newNode.Nodes.Add(CreateNavigationItem ("Ticket Editor", 
						InterfaceHandler.IndicatorFeature.eTicketEditor, 
						"EVTADOR.Revolution.rev420.v313.Resources.LargeIcons.TicketEditorL.ico"));
			
			newNode = tvwSections.Nodes.Add("Setpoints");
			newNode.Tag = SECTION_ID;
			newNode.Nodes.Add(CreateNavigationItem ("Setpoint Definition", 
								InterfaceHandler.IndicatorFeature.eSetpointDefinition, 
								"EVTADOR.Revolution.rev420.v313.Resources.LargeIcons.SetpointL.ico"));
			// Counts top-level nodes plus their direct children: 5 headers and 10 features give 15
			// items.
			int totalItems = 0;
			foreach (TreeNode tn in tvwSections.Nodes)
			{
				totalItems += 1;
				totalItems += tn.Nodes.Count;
			}
			// Each row is taken as ItemHeight plus 2: (16 + 2) * 15 = 270. Against the designer
			// height of 240 this gives a diff of 30, so the form and the tree each grow by 30.
			myHeight = ((tvwSections.ItemHeight + 2) * totalItems);

			int diff = myHeight - tvwSections.Height;
			// Only grows: when the items fit, the designer sizes stay as they are.
			if (diff > 0)
			{
				this.Size = new Size(this.Width, this.Height + diff);
				tvwSections.Size = new Size(tvwSections.Width, myHeight);
			}
			tvwSections.EndUpdate();
			// Expands every group after the update ends, then scrolls back to the first node.
			tvwSections.ExpandAll();
			tvwSections.Nodes[0].EnsureVisible();
		}

		#endregion

		#region	Event Handlers

		/// <summary>
		/// The Tag is unboxed as int for both header and feature nodes. A header keeps OK disabled;
		/// a feature node records its feature and enables OK.
		/// </summary>
		private void tvwSections_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			if (((int) e.Node.Tag) != SECTION_ID)
			{
				m_Feature = (InterfaceHandler.IndicatorFeature) e.Node.Tag;
				btnOK.Enabled = true;
			}
			else 
			{
				btnOK.Enabled = false;
			}
		}
		
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Setting DialogResult on a modal form closes it with that result.
			DialogResult = DialogResult.OK;
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// A double-click accepts immediately, but only when a node is selected and it is a feature
		/// node rather than a header.
		/// </summary>
		private void tvwSections_DoubleClick(object sender, System.EventArgs e)
		{
			if (tvwSections.SelectedNode != null && (((int) tvwSections.SelectedNode.Tag)!= SECTION_ID))
			{
				DialogResult = DialogResult.OK;
				this.Close();
			}
		}
		#endregion

		/// <summary>
		/// The last feature node selected; if none was ever selected it holds the enum's default
		/// value.
		/// </summary>
		public InterfaceHandler.IndicatorFeature SelectedFeature
		{
			get
			{
				return m_Feature;
			}
		}
	}
}
