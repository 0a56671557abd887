/*
 * Holds the program settings of one indicator (consecutive numbers, regulatory and power-up modes,
 * standby delay, unit ID, count mode, last mode and sample size) as a single shared instance
 * created through Create. Each setting is a two-slot array: a factory default read from the XML
 * dataset and a user value that the properties, config text and print text use. Five of the
 * settings are stored in machine-readable form and translated through static TextLists built from
 * the same XML. Values enter through LoadFactoryDefaults, Load (a key/value dictionary) or
 * GetFromIndicator, and leave through GetConfigData and GetPrintData, with the dirty flag tracking
 * unsaved user changes.
 */
using System;
using System.Text;
using System.Xml;
using System.Diagnostics;
using System.Collections.Specialized;
using System.Globalization;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev390
{
	/// <summary>
	/// Represents the  Program Parms portion of the Revolution report.
	/// </summary>
	public sealed class GeneralData: IndicatorChildBase, IReloadDefaults, IChildPrint, IDisposable
	{
		#region Private Members
		/// <summary>
		/// Every setting array has two slots, indexed by DEFINDEX for the factory default and
		/// USRINDEX for the user value.
		/// </summary>
		private int[] m_ConsecutiveNbr = new int[2];
		private int[] m_ConsNbrStartup = new int[2];
		private String[] m_Regulatory = new string[2];
		private String[] m_PowerupMode = new string[2];
		private int[] m_StandbyDelay = new int[2];
		private int[] m_UnitID = new int[2];
		private String[] m_CountMode = new string[2];
		private String[] m_LastMode = new string[2];
		private String[] m_SampleSize = new string[2];
		/// <summary>
		/// The lists are static, so they are shared across instances and rebuilt by LoadLists
		/// whenever a new instance is constructed.
		/// </summary>
		private static TextList m_Regulatorys;
		private static TextList m_PowerupModes;
		private static TextList m_CountModes;
		private static TextList m_LastModes;
		private static TextList m_SampleSizes;
		#endregion

		#region Static Variables
		/// <summary>
		/// Shared instance returned by Create; Dispose clears it so the next Create builds a fresh
		/// one.
		/// </summary>
		private static GeneralData m_singletonInstance;
		#endregion

		#region String Constants
		/// <summary>
		/// Passed to the base class to locate this object's dataset in the XML document.
		/// </summary>
		private const string XPATH = "//Revolution/Indicator/Dataset[@type='General']";
		private const int MAX_UNIT_ID = 9999999;
		private const int MAX_CONSNBR_VALUE = 9999999;
		private const int MAX_STANDBY_VALUE = 120;
		/// <summary>
		/// Each key is used for the default lookup, the TextList lookup, the KEY=value config lines
		/// and the dictionary and indicator loads, so renaming one affects all of these.
		/// </summary>
		private const string CONSNUM = "CONSNUM";
		private const string CONSTUP = "CONSTUP";
		private const string REGULAT = "REGULAT";
		private const string PWRUPMD = "PWRUPMD";
		private const string SBYDLY = "SBYDLY";
		private const string UID = "UID";
		private const string CNTMOD = "CNTMOD";
		private const string LSTMOD = "LSTMOD";
		private const string SAMPSIZ = "SAMPSIZ";
		#endregion

		#region Constructor, Finalize, and Initialization
		private GeneralData(XmlDocument xmlDoc, IIndicator indicator): base(xmlDoc, XPATH, indicator)
		{
			// Runs after the base constructor, so the TextLists are built from the already
			// initialised base state before any property can translate values.
			LoadLists();
		}

		/// <summary>
		/// Creates an instance of the GeneralData object.
		/// </summary>
		public static GeneralData Create(XmlDocument xmlDoc, IIndicator indicator)
		{
			// Later calls return the first instance and ignore their own xmlDoc and indicator
			// arguments until Dispose clears it.
			if(m_singletonInstance == null)
			{
				m_singletonInstance = new GeneralData(xmlDoc, indicator);
			}
			return m_singletonInstance;
		}

		/// <summary>
		/// Clear the singleton instance of the object.
		/// </summary>
		public void Dispose()
		{
			m_singletonInstance = null;
		}

		protected override void CreateMyChildren(XmlDocument xmlDoc)
		{
			// Nothing here yet.
		}

		protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
		{
			try
			{
				// THE RULE:
				// Machine readable must match spaces and case of values in xml file.
				// Because of this, NO Convert.ToString is allowed! (invariant culture issue)
				m_ConsecutiveNbr[DEFINDEX] = Convert.ToInt32(GetDefaultValue(CONSNUM), CultureInfo.InvariantCulture);
				// Assignments run in order, so if a conversion throws, earlier defaults stay set,
				// later ones keep their previous values, and the reload and not-dirty steps below
				// are skipped.
				m_ConsNbrStartup[DEFINDEX] = Convert.ToInt32(GetDefaultValue(CONSTUP), CultureInfo.InvariantCulture);
				m_Regulatory[DEFINDEX] = GetDefaultValue(REGULAT);
				m_PowerupMode[DEFINDEX] = GetDefaultValue(PWRUPMD);
				m_StandbyDelay[DEFINDEX] = Convert.ToInt32(GetDefaultValue(SBYDLY), CultureInfo.InvariantCulture);
				m_UnitID[DEFINDEX] = Convert.ToInt32(GetDefaultValue(UID), CultureInfo.InvariantCulture);
				m_CountMode[DEFINDEX] = GetDefaultValue(CNTMOD);
				m_LastMode[DEFINDEX] = GetDefaultValue(LSTMOD);
				m_SampleSize[DEFINDEX] = GetDefaultValue(SAMPSIZ);
				((IReloadDefaults)this).ReloadDefaults();
				// ReloadDefaults marks the object dirty; clearing the flag afterwards leaves
				// freshly loaded factory defaults counted as unchanged.
				MarkAsNotDirty();
			}
			catch(Exception ex)
			{
				Trace.WriteLine(ex.ToString());
			}
		}
		private void LoadLists()
		{
			try
			{
				// Each list pairs the GetHRValue and GetMRValue values for one key, so properties
				// can convert between the human-readable text shown to users and the
				// machine-readable value that is stored.
				m_Regulatorys = new TextList(GetHRValue(REGULAT), GetMRValue(REGULAT));
				m_PowerupModes = new TextList(GetHRValue(PWRUPMD), GetMRValue(PWRUPMD));
				m_CountModes = new TextList(GetHRValue(CNTMOD), GetMRValue(CNTMOD));
				m_LastModes = new TextList(GetHRValue(LSTMOD), GetMRValue(LSTMOD));
				m_SampleSizes = new TextList(GetHRValue(SAMPSIZ), GetMRValue(SAMPSIZ));
			}
			catch(Exception ex)
			{
				Trace.WriteLine(ex.ToString());
			}
		}

		#endregion
		#region IGeneralData Interface
		protected internal override string GetConfigData()
		{
			// Writes one KEY=value line per setting from the user slots, each ended by CRLF, for
			// example "SBYDLY=30\r\n" for a standby delay of 30; the string settings are written
			// in their stored machine-readable form.
			StringBuilder sb = new StringBuilder(MaxDataLength);
			sb.Append(CONSNUM+"=" + m_ConsecutiveNbr[USRINDEX].ToString() + "\r\n");
			sb.Append(CONSTUP+"=" + m_ConsNbrStartup[USRINDEX].ToString() + "\r\n");
			sb.Append(REGULAT+"=" + m_Regulatory[USRINDEX].ToString() + "\r\n");
			sb.Append(PWRUPMD+"=" + m_PowerupMode[USRINDEX].ToString() + "\r\n");
			sb.Append(SBYDLY+"=" + m_StandbyDelay[USRINDEX].ToString() + "\r\n");
			sb.Append(UID+"=" + m_UnitID[USRINDEX].ToString() + "\r\n");
			sb.Append(CNTMOD+"=" + m_CountMode[USRINDEX].ToString() + "\r\n");
			sb.Append(LSTMOD+"=" + m_LastMode[USRINDEX].ToString() + "\r\n");
			sb.Append(SAMPSIZ+"=" + m_SampleSize[USRINDEX].ToString() + "\r\n");
			return sb.ToString();
		}

		private bool VerifyParameters()
		{
			// Collects every problem before reporting, so a single trace lists all empty default
			// strings and every TextList with one entry or fewer, and returns false if anything
			// was found.
			bool verify = true;
			StringBuilder sb = new StringBuilder();
			if(m_ConsecutiveNbr[DEFINDEX].ToString().Length == 0)
			{
				sb.Append("Empty Parameter - " + CONSNUM + "\n");
			}
			if(m_ConsNbrStartup[DEFINDEX].ToString().Length == 0)
			{
				sb.Append("Empty Parameter - " + CONSTUP + "\n");
			}
			if(m_Regulatory[DEFINDEX].ToString().Length == 0)
			{
				sb.Append("Empty Parameter - " + REGULAT + "\n");
			}
			if(m_PowerupMode[DEFINDEX].ToString().Length == 0)
			{
				sb.Append("Empty Parameter - " + PWRUPMD + "\n");
			}
			if(m_StandbyDelay[DEFINDEX].ToString().Length == 0)
			{
				sb.Append("Empty Parameter - "+ SBYDLY + "\n");
			}
			if(m_UnitID[DEFINDEX].ToString().Length == 0)
			{
				sb.Append("Empty Parameter - "+ UID + "\n");
			}
			if(m_CountMode[DEFINDEX].ToString().Length == 0)
			{
				sb.Append("Empty Parameter - "+ CNTMOD + "\n");
			}
			if(m_LastMode[DEFINDEX].ToString().Length == 0)
			{
				sb.Append("Empty Parameter - "+ LSTMOD + "\n");
			}
			if(m_SampleSize[DEFINDEX].ToString().Length == 0)
			{
				sb.Append("Empty Parameter - "+ SAMPSIZ + "\n");
			}
			if(m_Regulatorys.Count <= 1)
			{
				sb.Append("Empty Textlist  - "+ REGULAT + "\n");
			}
			if(m_PowerupModes.Count <= 1)
			{
				sb.Append("Empty Textlist  - "+ PWRUPMD + "\n");
			}
			if(m_CountModes.Count <= 1)
			{
				sb.Append("Empty Textlist  - "+ CNTMOD + "\n");
			}
			if(m_LastModes.Count <= 1)
			{
				sb.Append("Empty Textlist  - "+ LSTMOD + "\n");
			}
			if(m_SampleSizes.Count <= 1)
			{
				sb.Append("Empty Textlist  - "+ SAMPSIZ + "\n");
			}

			if(sb.Length > 0)
			{
				Trace.WriteLine(sb.ToString());
				verify = false;
			}
			return verify;
		}

		/// <summary>
		/// Resets data to defaults, but does not save it.
		/// </summary>
		void IReloadDefaults.ReloadDefaults()
		{
			// Copies each default into its user slot without saving; the dirty mark lets callers
			// see that the user values have changed.
			m_ConsecutiveNbr[USRINDEX] = m_ConsecutiveNbr[DEFINDEX];
			m_ConsNbrStartup[USRINDEX] = m_ConsNbrStartup[DEFINDEX];
			m_Regulatory[USRINDEX] = m_Regulatory[DEFINDEX];
			m_PowerupMode[USRINDEX] = m_PowerupMode[DEFINDEX];
			m_StandbyDelay[USRINDEX] = m_StandbyDelay[DEFINDEX];
			m_UnitID[USRINDEX] = m_UnitID[DEFINDEX];
			m_CountMode[USRINDEX] = m_CountMode[DEFINDEX];
			m_LastMode[USRINDEX] = m_LastMode[DEFINDEX];
			m_SampleSize[USRINDEX] = m_SampleSize[DEFINDEX];
			MarkAsDirty();
		}


		#endregion


		#region IChildPrint Interface
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			StringBuilder sb = new StringBuilder(MaxPrintLength);
			// Reads through the public properties, so list-backed settings print in human-readable
			// form; the section and element tokens come from the print controller.
			sb.Append(pc.SectionToken + "Program Features" + "\r\n");
			sb.Append(pc.ElementToken + "Program" + "\r\n");
			sb.Append("Consecutive Number: " + ConsecutiveNumber.ToString() + "\r\n");
			sb.Append("Consecutive Number Startup: " + ConsNumberStartup.ToString() + "\r\n");
			sb.Append("Regulatory Mode: " + Regulatory + "\r\n");
			sb.Append("Powerup Mode: " + PowerupMode + "\r\n");
			sb.Append("Standby Mode Delay: " + StandbyDelay.ToString() + "\r\n");
			sb.Append("Unit ID: " + UnitID.ToString() + "\r\n");
			sb.Append("\r\n");
			sb.Append("Count Mode: " + CountMode + "\r\n");
			sb.Append("Resume Last Mode: " + LastMode + "\r\n");
			sb.Append("Sample Size: " + SampleSize + "\r\n");
			return sb.ToString();
		}
		#endregion


		#region Load data methods
		public override bool Load(ListDictionary dicConfig)
		{
			bool load = false;
			// A null dictionary returns false and leaves every value untouched.
			if(dicConfig != null)
			{
				LoadParmValueArray(dicConfig,	null, CONSNUM, m_ConsecutiveNbr);
				LoadParmValueArray(dicConfig,	null, CONSTUP, m_ConsNbrStartup);
				// List-backed keys pass their TextList and numeric keys pass null.
				LoadParmValueArray(dicConfig, m_PowerupModes, PWRUPMD, m_PowerupMode);
				LoadParmValueArray(dicConfig, m_Regulatorys, REGULAT, m_Regulatory);
				LoadParmValueArray(dicConfig,	null, SBYDLY, m_StandbyDelay);
				LoadParmValueArray(dicConfig,	null, UID, m_UnitID);
				LoadParmValueArray(dicConfig, m_CountModes, CNTMOD, m_CountMode);
				LoadParmValueArray(dicConfig, m_LastModes, LSTMOD, m_LastMode);
				LoadParmValueArray(dicConfig, m_SampleSizes, SAMPSIZ, m_SampleSize);
				// Unlike GetFromIndicator, which marks the object dirty, a dictionary load leaves
				// it marked as not dirty.
				MarkAsNotDirty();
				load = true;
			}
			return load;
		}
		/// <summary>
		/// Retrieves Program Parms datafrom the indicator.
		/// </summary>
		/// <param name="IndicatorComm">The IndicatorComm</param>
		/// <returns>true means success.</returns>
		public override bool GetFromIndicator(IIndicatorComm IndicatorComm)
		{
			// Always returns true; nothing in this method sets success to false.
			bool success = true;

			LoadParmValueArray(IndicatorComm,	PWRUPMD, m_PowerupMode);
			LoadParmValueArray(IndicatorComm,	CONSNUM, m_ConsecutiveNbr);
			LoadParmValueArray(IndicatorComm,	CONSTUP, m_ConsNbrStartup);
			LoadParmValueArray(IndicatorComm,	REGULAT, m_Regulatory);
			LoadParmValueArray(IndicatorComm,	SBYDLY, m_StandbyDelay);
			LoadParmValueArray(IndicatorComm,	UID, m_UnitID);
			LoadParmValueArray(IndicatorComm,	CNTMOD, m_CountMode);
			LoadParmValueArray(IndicatorComm,	LSTMOD, m_LastMode);
			LoadParmValueArray(IndicatorComm,	SAMPSIZ, m_SampleSize);
			MarkAsDirty();
			return success;
		}
		#endregion


		#region Properties
		/// <summary>
		/// Maximum weight value.
		/// </summary>
		public int MaxWeightValue
		{
			// Exposes the base class value unchanged.
			get {return base.MaxWeightValue;}
		}

		/// <summary>
		/// Consecutive number of weight values for which a ticket was issued.
		/// </summary>
		public int ConsecutiveNumber
		{
			get
			{
				return m_ConsecutiveNbr[USRINDEX];
			}
			set
			{
				// Accepts 0 through 9999999 inclusive; anything outside throws and leaves the
				// stored value and dirty flag unchanged.
				if (value < 0 || value > MAX_CONSNBR_VALUE)
					throw new ArgumentOutOfRangeException("Value out of range");
				m_ConsecutiveNbr[USRINDEX] = value;
				MarkAsDirty();
			}
		}
		/// <summary>
		/// Consecutive number used on the ticket upon startup (power on).
		/// </summary>
		public int ConsNumberStartup
		{
			get
			{
				return m_ConsNbrStartup[USRINDEX];
			}
			set
			{
				if (value < 0 || value > MAX_CONSNBR_VALUE)
					throw new ArgumentOutOfRangeException("Value out of range");
				m_ConsNbrStartup[USRINDEX] = value;
				MarkAsDirty();
			}
		}
		/// <summary>
		/// Regulatory mode.
		/// </summary>
		public string Regulatory
		{
			get
			{
				// The stored machine-readable value is translated to its human-readable text
				// through the list.
				return m_Regulatorys.GetHumanReadable( m_Regulatory[USRINDEX] );
			}
			set
			{
				// The setter takes human-readable text; a value that the list cannot translate
				// gives an empty result, which throws without changing the stored value.
				String machineReable = m_Regulatorys.GetMachineReadable(value);

				if(machineReable.Length > 0)
				{
					m_Regulatory[USRINDEX] = machineReable;
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}
		/// <summary>
		/// Access the list of regulatorys.
		/// </summary>
		public TextList Regulatorys
		{
			get {return m_Regulatorys;}
		}
		/// <summary>
		/// Powerup mode.
		/// </summary>
		public string PowerupMode
		{
			get
			{
				return m_PowerupModes.GetHumanReadable( m_PowerupMode[USRINDEX] );
			}
			set
			{
				String machineReable = m_PowerupModes.GetMachineReadable(value);

				if(machineReable.Length > 0)
				{
					m_PowerupMode[USRINDEX] = machineReable;
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}
		/// <summary>
		/// Access the list of powerup modes.
		/// </summary>
		public TextList PowerupModes
		{
			get {return m_PowerupModes;}
		}

		/// <summary>
		/// Standby delay.
		/// </summary>
		public int StandbyDelay
		{
			get
			{
				return m_StandbyDelay[USRINDEX];
			}
			set
			{
				// Zero is rejected here, unlike ConsecutiveNumber, so the valid range is 1 through
				// 120: 0 or 121 throws, 120 is accepted.
				if (value <= 0 || value > MAX_STANDBY_VALUE)
					throw new ArgumentOutOfRangeException("Value out of range");
				m_StandbyDelay[USRINDEX] = value;
				MarkAsDirty();
			}
		}
		/// <summary>
		/// Unit ID number.
		/// </summary>
		public int UnitID
		{
			get
			{
				return m_UnitID[USRINDEX];
			}
			set
			{
				// Valid range is 1 through 9999999; zero and negative IDs throw.
				if (value <= 0 || value > MAX_UNIT_ID)
					throw new ArgumentOutOfRangeException("Value out of range");
				m_UnitID[USRINDEX] = value;
				MarkAsDirty();
			}
		}
		/// <summary>
		/// Count mode.
		/// </summary>
		public string CountMode
		{
			get
			{
				// Same translation scheme as Regulatory, using the count mode list.
				return m_CountModes.GetHumanReadable( m_CountMode[USRINDEX] );
			}
			set
			{
				String machineReable = m_CountModes.GetMachineReadable(value);

				if(machineReable.Length > 0)
				{
					m_CountMode[USRINDEX] = machineReable;
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}
		/// <summary>
		/// Access the list of count modes.
		/// </summary>
		public TextList CountModes
		{
			get {return m_CountModes;}
		}


		/// <summary>
		/// Last mode used at powerup.
		/// </summary>
		public string LastMode
		{
			get
			{
				// Same translation scheme as Regulatory, using the last mode list.
				return m_LastModes.GetHumanReadable( m_LastMode[USRINDEX] );
			}
			set
			{
				String machineReable = m_LastModes.GetMachineReadable(value);

				if(machineReable.Length > 0)
				{
					m_LastMode[USRINDEX] = machineReable;
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}
		/// <summary>
		/// Access the list of last modes.
		/// </summary>
		public TextList LastModes
		{
			get {return m_LastModes;}
		}


		/// <summary>
		/// Sample size.
		/// </summary>
		public string SampleSize
		{
			get
			{
				// Same translation scheme as Regulatory, using the sample size list.
				return m_SampleSizes.GetHumanReadable( m_SampleSize[USRINDEX] );
			}
			set
			{
				String machineReable = m_SampleSizes.GetMachineReadable(value);

				if(machineReable.Length > 0)
				{
					m_SampleSize[USRINDEX] = machineReable;
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}
		/// <summary>
		/// Access the list of sample sizes.
		/// </summary>
		public TextList SampleSizes
		{
			get {return m_SampleSizes;}
		}


		/// <summary>
		/// Return name
		/// </summary>
		protected internal override String ObjectName()
		{
			return "General Data";
		}
		#endregion
	}
}
