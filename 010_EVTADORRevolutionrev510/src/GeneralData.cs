/*
 * Holds the indicator's general program settings, such as date and time formats, power-up mode,
 * consecutive numbers, unit ID, keyboard lock and decimal format. Each setting is a two-slot array
 * that keeps a factory default at DEFINDEX and a working value at USRINDEX. The constructor builds
 * static lookup lists that translate between human-readable text and machine-readable codes, and
 * LoadFactoryDefaults fills the default slots and copies them into the working slots. Load and
 * GetFromIndicator overwrite the working slots, GetConfigData writes them back out as KEY=value
 * lines, and GetPrintData renders them for printing. Property setters check values against the
 * lists or a numeric range and mark the object dirty.
 */
using System;
using System.Xml;
using System.Diagnostics;
using System.Collections.Specialized;
using System.Globalization;
using System.Text;
using EVTADOR.Revolution;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev510 
{
	/// <summary>
	/// Only one instance exists at a time: the constructor is private, and Create hands out the
	/// cached instance until Dispose clears it.
	/// </summary>
	public sealed class GeneralData : IndicatorChildBase, IReloadDefaults, IChildPrint, System.IDisposable 
	{
		/// <summary>
		/// These lists are static, so every instance shares them and each constructor call rebuilds
		/// them; each list pairs display text with the machine-readable code that is stored and
		/// sent.
		/// </summary>
		private static TextList	m_DateFormats;
		private static TextList	m_DateSeparators;
		private static TextList	m_TimeFormats;
		private static TextList	m_TimeSeparators;
		private static TextList	m_PowerupModes;
		private static TextList m_Regulatorys;
		private static TextList m_KBLockStates;
		private static TextList m_ZeroOnlyStates;
		private static TextList	m_DecimalFormats;
		private static GeneralData m_singletonInstance;
		/// <summary>
		/// XPath handed to the base constructor, selecting the General dataset in the indicator
		/// XML.
		/// </summary>
		private const string XPATH = "//Revolution/Indicator/Dataset[@type='General']";
		/// <summary>
		/// Inclusive upper bound for ConsecutiveNumber and ConsNumberStartup; their setters reject
		/// anything above it or below 0.
		/// </summary>
		private const int MAX_CONSNBR_VALUE	= 9999999;
		/// <summary>
		/// Parameter keys, used to look up defaults and list entries, as the names in GetConfigData
		/// output, and as keys when loading from a dictionary or from the indicator.
		/// </summary>
		private const string DATEFMT= "DATEFMT";
		private const string DATESEP= "DATESEP";
		private const string TIMEFMT = "TIMEFMT";
		private const string TIMESEP = "TIMESEP";
		private const string PWRUPMD = "PWRUPMD";
		private const string CONSNUM = "CONSNUM";
		private const string CONSTUP = "CONSTUP";
		private const string REGULAT = "REGULAT";
		private const string UID	 = "UID";
		private const string KYBDLK	= "KYBDLK";
		private const string ZERONLY = "ZERONLY";
		private const string DECFMT= "DECFMT";
		/// <summary>
		/// Two slots per setting: DEFINDEX holds the factory default, and USRINDEX holds the
		/// working value that the properties, Load, GetFromIndicator and GetConfigData use.
		/// </summary>
		private string[]		m_DateFormat = new string[2];
		private string[]		m_DateSeparator = new string[2];
		private string[]		m_TimeFormat = new string[2];
		private string[]		m_TimeSeparator = new string[2];
		private string[]		m_PowerupMode = new string[2];
		/// <summary>
		/// The numeric settings are kept as int, so LoadFactoryDefaults parses their default text
		/// with the invariant culture.
		/// </summary>
		private int[]			m_ConsecutiveNbr = new int[2];
		private int[]			m_ConsNbrStartup = new int[2];
		private string[]		m_Regulatory = new string[2];
		private string[]		m_UnitID = new string[2];
		private string[]		m_KeyboardLock = new string[2];
		private string[]		m_ZeroOnly = new string[2];
		private string[]		m_DecimalFormat = new string[2];

		#region Constructors
		private GeneralData(XmlDocument xmlDoc, Indicator indicator) : base (xmlDoc, XPATH, indicator )
		{
			// Lists are built here so every property getter has a list to translate with; the base
			// constructor, which receives the XML and XPath, runs before this call.
			LoadLists();
		}
		#endregion

		#region Factory Methods
		/// <summary>
		/// Returns the cached instance if one exists and ignores the arguments; only the first call
		/// at startup or after Dispose builds a new object from xmlDoc and indicator.
		/// </summary>
		public static GeneralData Create (XmlDocument xmlDoc, Indicator indicator)
		{
			if (m_singletonInstance == null)
			{
				m_singletonInstance = new GeneralData (xmlDoc, indicator);
			}
			return m_singletonInstance;
		}
		#endregion

		#region IDisposable Members
		public void Dispose()
		{
			// Only the static reference is cleared, so the next Create builds a fresh instance and
			// rebuilds the shared lists; until then the lists stay as they are.
			m_singletonInstance = null;
		}
		#endregion

		#region Base member functions
		protected override internal string ObjectName()
		{
			return "General Data";
		}
		protected override void CreateMyChildren(XmlDocument xmlDoc) 
		{
			// No Children
		}

		/// <summary>
		/// Fills every DEFINDEX slot from the default values, then copies them to the working
		/// slots.
		/// </summary>
		protected override void LoadFactoryDefaults(XmlDocument xmlDoc) 
		{
			try
			{
				m_DateFormat[DEFINDEX] 			= GetDefaultValue (DATEFMT);
				m_DateSeparator[DEFINDEX] 		= GetDefaultValue (DATESEP);
				m_TimeFormat[DEFINDEX] 			= GetDefaultValue (TIMEFMT);
				m_TimeSeparator[DEFINDEX] 		= GetDefaultValue (TIMESEP);
				m_PowerupMode[DEFINDEX] 		= GetDefaultValue (PWRUPMD);
				// Non-numeric default text makes Convert.ToInt32 throw. The catch below then
				// traces the error, and the slots after this point keep their previous values; a
				// null default converts to 0.
				m_ConsecutiveNbr[DEFINDEX]		= Convert.ToInt32(GetDefaultValue (CONSNUM),  System.Globalization.CultureInfo.InvariantCulture);
				m_ConsNbrStartup[DEFINDEX]		= Convert.ToInt32(GetDefaultValue (CONSTUP),  System.Globalization.CultureInfo.InvariantCulture);
				m_Regulatory[DEFINDEX] 			= GetDefaultValue (REGULAT);
				m_UnitID[DEFINDEX] 				= GetDefaultValue ( UID);
				m_KeyboardLock[DEFINDEX]		= GetDefaultValue (KYBDLK);
				m_ZeroOnly[DEFINDEX]			= GetDefaultValue (ZERONLY);
				m_DecimalFormat[DEFINDEX]		= GetDefaultValue (DECFMT);

				((IReloadDefaults)this).ReloadDefaults(); // set user data
                
				MarkAsNotDirty(); // load defaults does not mean the UI was updated.
			}
			catch (Exception ex)
			{	
				// Failures are only traced, so the caller gets no signal that the defaults are
				// incomplete.
				Trace.WriteLine(ex.ToString());
			}
		}

		/// <summary>
		/// Each list pairs the human-readable and machine-readable entries for one key. An
		/// exception is traced and leaves the later lists as they were, which is null on the first
		/// construction.
		/// </summary>
		private void LoadLists()
		{
			try
			{
				m_DateFormats		= new TextList ( GetHRValue (DATEFMT), GetMRValue (DATEFMT) );
				m_DateSeparators	= new TextList ( GetHRValue (DATESEP), GetMRValue (DATESEP) );
				m_TimeFormats		= new TextList ( GetHRValue (TIMEFMT), GetMRValue (TIMEFMT) );
				m_TimeSeparators	= new TextList ( GetHRValue (TIMESEP), GetMRValue (TIMESEP) );
				m_PowerupModes		= new TextList ( GetHRValue (PWRUPMD), GetMRValue (PWRUPMD) );
				m_Regulatorys		= new TextList ( GetHRValue (REGULAT), GetMRValue (REGULAT) );
				m_KBLockStates		= new TextList ( GetHRValue (KYBDLK), GetMRValue (KYBDLK) );
				m_ZeroOnlyStates	= new TextList ( GetHRValue (ZERONLY), GetMRValue (ZERONLY) );
				m_DecimalFormats	= new TextList ( GetHRValue (DECFMT), GetMRValue (DECFMT) );
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.ToString());
			}
		}

		/// <summary>
		/// Emits one CRLF-terminated KEY=value line per setting from the working slots, in a fixed
		/// order; a consecutive number of 42, for example, becomes CONSNUM=42. Values are written
		/// as machine-readable codes, not the text the properties return.
		/// </summary>
		protected override internal string GetConfigData() 
		{
			StringBuilder configData = new StringBuilder(MaxDataLength);

			configData.Append (DATEFMT + "=" + m_DateFormat[USRINDEX] + "\r\n");
			configData.Append (DATESEP + "=" + m_DateSeparator[USRINDEX] + "\r\n");
			configData.Append (TIMEFMT + "=" + m_TimeFormat[USRINDEX] + "\r\n");
			configData.Append (TIMESEP + "=" + m_TimeSeparator[USRINDEX] + "\r\n");
			configData.Append (PWRUPMD + "=" + m_PowerupMode[USRINDEX] + "\r\n");
			configData.Append (CONSNUM + "=" + m_ConsecutiveNbr[USRINDEX] + "\r\n");
			configData.Append (CONSTUP + "=" + m_ConsNbrStartup[USRINDEX] + "\r\n");
			configData.Append (REGULAT + "=" + m_Regulatory[USRINDEX] + "\r\n");
			configData.Append (UID +	 "=" + m_UnitID[USRINDEX] + "\r\n");
			configData.Append (KYBDLK + "=" + m_KeyboardLock[USRINDEX] + "\r\n");
			configData.Append (ZERONLY + "=" + m_ZeroOnly[USRINDEX] + "\r\n");
			configData.Append (DECFMT + "=" + m_DecimalFormat[USRINDEX] + "\r\n");

			return configData.ToString();
		}

		/// <summary>
		/// Collects a message for every empty default slot and for every list with one entry or
		/// fewer, traces them together, and returns false if there was at least one. It checks the
		/// defaults, not the working values.
		/// </summary>
		private bool VerifyParameters() 
		{
			bool result = true;
			StringBuilder sb = new StringBuilder();

			if (m_DateFormat[DEFINDEX].ToString().Length == 0) sb.Append("Empty Parameter - DATEFMT\n");
			if (m_DateSeparator[DEFINDEX].ToString().Length == 0) sb.Append("Empty Parameter - DATESEP\n");
			if (m_TimeFormat[DEFINDEX].ToString().Length == 0) sb.Append("Empty Parameter - TIMEFMT\n");
			if (m_TimeSeparator[DEFINDEX].ToString().Length == 0) sb.Append("Empty Parameter - TIMESEP\n");
			if (m_PowerupMode[DEFINDEX].ToString().Length == 0) sb.Append("Empty Parameter - PWRUPMD\n");
			if (m_ConsecutiveNbr[DEFINDEX].ToString().Length == 0) sb.Append("Empty Parameter - CONSNUM\n");
			if (m_ConsNbrStartup[DEFINDEX].ToString().Length == 0) sb.Append("Empty Parameter - CONSTUP\n");
			if (m_Regulatory[DEFINDEX].ToString().Length == 0) sb.Append("Empty Parameter - REGULAT\n");
			if (m_UnitID[DEFINDEX].ToString().Length == 0) sb.Append("Empty Parameter - UID\n");
			if (m_KeyboardLock[DEFINDEX].ToString().Length == 0) sb.Append("Empty Parameter - KYBDLK\n");
			if (m_ZeroOnly[DEFINDEX].ToString().Length == 0) sb.Append("Empty Parameter - ZERONLY\n");
			if (m_DecimalFormat[DEFINDEX].ToString().Length == 0) sb.Append("Empty Parameter - DECFMT\n");
								
			if (m_DateFormats.Count <= 1) sb.Append("Empty Textlist  - DATEFMT\n");
			if (m_DateSeparators.Count <= 1) sb.Append("Empty Textlist  - DATESEP\n");
			if (m_TimeFormats.Count <= 1) sb.Append("Empty Textlist  - TIMEFMT\n");
			if (m_TimeSeparators.Count <= 1) sb.Append("Empty Textlist  - TIMESEP\n");
			if (m_PowerupModes.Count <= 1) sb.Append("Empty Textlist  - PWRUPMD\n");
			if (m_Regulatorys.Count <= 1) sb.Append("Empty Textlist  - REGULAT\n");
			if (m_KBLockStates.Count <= 1) sb.Append("Empty Textlist  - KYBDLK\n");
			if (m_ZeroOnlyStates.Count <= 1) sb.Append("Empty Textlist  - ZERONLY\n");
			if (m_DecimalFormats.Count <= 1) sb.Append("Empty Textlist  - DECFMT\n");
			
			if (sb.Length > 0)
			{
				Trace.WriteLine (sb.ToString());
				result = false;
			}

			return result;
		}
		#endregion

		#region IReloadDefaults Interface Function
		/// <summary>
		/// Resets every working value to its default and marks the object dirty, so callers see a
		/// change to save or send.
		/// </summary>
		void IReloadDefaults.ReloadDefaults () 
		{
			m_DateFormat[USRINDEX]		= m_DateFormat[DEFINDEX];
			m_DateSeparator[USRINDEX]	= m_DateSeparator[DEFINDEX];
			m_TimeFormat[USRINDEX]		= m_TimeFormat[DEFINDEX];
			m_TimeSeparator[USRINDEX]	= m_TimeSeparator[DEFINDEX];
			m_PowerupMode[USRINDEX]		= m_PowerupMode[DEFINDEX];
			m_ConsecutiveNbr[USRINDEX]	= m_ConsecutiveNbr[DEFINDEX];
			m_ConsNbrStartup[USRINDEX]	= m_ConsNbrStartup[DEFINDEX];
			m_Regulatory[USRINDEX]		= m_Regulatory[DEFINDEX];
			m_UnitID[USRINDEX]			= m_UnitID[DEFINDEX];
			m_KeyboardLock[USRINDEX]	= m_KeyboardLock[DEFINDEX];
			m_ZeroOnly[USRINDEX]		= m_ZeroOnly[DEFINDEX];
			m_DecimalFormat[USRINDEX]	= m_DecimalFormat[DEFINDEX];

			MarkAsDirty();
		}
		#endregion

		#region IChildPrint Interface Function
		/// <summary>
		/// Builds a print block: a section heading and an element heading prefixed by the
		/// controller's tokens, then one labelled line per setting using the human-readable
		/// property values. A blank line sets the keyboard lock and zero-key lines apart.
		/// </summary>
		string IChildPrint.GetPrintData (IPrintController pc)
		{
			StringBuilder sb = new StringBuilder (MaxPrintLength);

			sb.Append (pc.SectionToken + "Program Features\r\n");
			sb.Append (pc.ElementToken + "Program\r\n");
			sb.Append ("Date Format: " + DateFormat + "\r\n");
			sb.Append ("Date Separator: " + DateSeparator + "\r\n");
			sb.Append ("Time Format: " + TimeFormat + "\r\n");
			sb.Append ("Time Separator: " + TimeSeparator + "\r\n");
			sb.Append ("Powerup Mode: " + PowerupMode + "\r\n");
			sb.Append ("Consecutive Number: " + ConsecutiveNumber + "\r\n");
			sb.Append ("Consecutive Number Startup: " + ConsNumberStartup + "\r\n");
			sb.Append ("Regulatory Mode: " + Regulatory + "\r\n");
			sb.Append ("Unit ID: " + UnitID + "\r\n");
			sb.Append ("Decimal Format: " + DecimalFormat + "\r\n");
			sb.Append ("\r\n");
			sb.Append ("Keyboard Lock: " + KeyboardLock + "\r\n");
			sb.Append ("Zero Key Only: " + ZeroOnly + "\r\n");
		
			return sb.ToString();
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Reads each setting from a parsed configuration into the working slots. List-backed keys
		/// pass their TextList, while the two numeric settings and the unit ID pass null because
		/// they have no list; a null dictionary returns false with nothing changed.
		/// </summary>
		public override bool Load(ListDictionary dicConfig) 
		{
			bool result = false; // indicate failure

			if (dicConfig != null) 
			{
				LoadParmValueArray (dicConfig, m_DecimalFormats, DECFMT, m_DecimalFormat);
				LoadParmValueArray (dicConfig, m_DateFormats, DATEFMT, m_DateFormat);
				LoadParmValueArray (dicConfig, m_DateSeparators, DATESEP, m_DateSeparator);
				LoadParmValueArray (dicConfig, m_TimeFormats, TIMEFMT, m_TimeFormat);
				LoadParmValueArray (dicConfig, m_TimeSeparators, TIMESEP, m_TimeSeparator);
				LoadParmValueArray (dicConfig, m_PowerupModes, PWRUPMD, m_PowerupMode);
				LoadParmValueArray (dicConfig, m_Regulatorys, REGULAT, m_Regulatory);
				LoadParmValueArray (dicConfig, null, CONSNUM, m_ConsecutiveNbr);
				LoadParmValueArray (dicConfig, null, CONSTUP, m_ConsNbrStartup);
				LoadParmValueArray (dicConfig, null, UID, m_UnitID);
				LoadParmValueArray (dicConfig, m_KBLockStates, KYBDLK, m_KeyboardLock);
				LoadParmValueArray (dicConfig, m_ZeroOnlyStates, ZERONLY, m_ZeroOnly);

				// Values that came from stored configuration are not unsaved edits, so the dirty
				// flag is cleared.
				MarkAsNotDirty();
				result = true; // function completed successfully
			}
			return result;
		}

		/// <summary>
		/// Reads every setting from the indicator into the working slots and always returns true;
		/// unlike Load, it marks the object dirty, so values read from the indicator count as
		/// unsaved changes.
		/// </summary>
		public override bool GetFromIndicator(IIndicatorComm IndicatorComm) 
		{
			bool result = true;

			LoadParmValueArray (IndicatorComm, DECFMT, m_DecimalFormat);
			LoadParmValueArray (IndicatorComm, DATEFMT, m_DateFormat);
			LoadParmValueArray (IndicatorComm, DATESEP, m_DateSeparator);
			LoadParmValueArray (IndicatorComm, TIMEFMT, m_TimeFormat);
			LoadParmValueArray (IndicatorComm, TIMESEP, m_TimeSeparator);
			LoadParmValueArray (IndicatorComm, PWRUPMD, m_PowerupMode);
			LoadParmValueArray (IndicatorComm, CONSNUM, m_ConsecutiveNbr);
			LoadParmValueArray (IndicatorComm, CONSTUP, m_ConsNbrStartup);
			LoadParmValueArray (IndicatorComm, REGULAT, m_Regulatory);
			LoadParmValueArray (IndicatorComm, UID, m_UnitID);
			LoadParmValueArray (IndicatorComm, KYBDLK, m_KeyboardLock);
			LoadParmValueArray (IndicatorComm, ZERONLY, m_ZeroOnly);

			MarkAsDirty();

			return result;
		}

		#endregion

		#region Properties
		/// <summary>
		/// Re-exposes the base value through a getter only, hiding the base member with new.
		/// </summary>
		public new int MaxWeightValue
		{
			get { return base.MaxWeightValue; }
		}


		/// <summary>
		/// The getter translates the stored code into display text, and the setter does the
		/// reverse. An unknown text gives an empty lookup result, so the setter throws
		/// ArgumentOutOfRangeException and leaves the value unchanged; the other list-backed
		/// properties follow the same pattern.
		/// </summary>
		public string DateFormat
		{
			get { return m_DateFormats.GetHumanReadable( m_DateFormat[USRINDEX] ); }
			set 
			{ 
				string MRValue = m_DateFormats.GetMachineReadable ( value );

				if ( MRValue.Length > 0 ) 
				{
					m_DateFormat[USRINDEX] = MRValue;
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		public TextList DateFormats
		{
			get { return m_DateFormats; }
		}


		public string DateSeparator
		{
			get { return m_DateSeparators.GetHumanReadable( m_DateSeparator[USRINDEX]); }
			set 
			{ 
				string MRValue = m_DateSeparators.GetMachineReadable ( value );

				if ( MRValue.Length > 0 ) 
				{
					m_DateSeparator[USRINDEX] = MRValue;
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		public TextList DateSeparators
		{
			get { return m_DateSeparators; }
		}


		public string TimeFormat
		{
			get { return m_TimeFormats.GetHumanReadable( m_TimeFormat[USRINDEX] ); }
			set 
			{ 
				string MRValue = m_TimeFormats.GetMachineReadable ( value );

				if ( MRValue.Length > 0 ) 
				{
					m_TimeFormat[USRINDEX] = MRValue;
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		public TextList TimeFormats
		{
			get { return m_TimeFormats; }
		}

		
		public string TimeSeparator
		{
			get { return m_TimeSeparators.GetHumanReadable( m_TimeSeparator[USRINDEX] ); }
			set 
			{ 
				string MRValue = m_TimeSeparators.GetMachineReadable ( value );

				if ( MRValue.Length > 0 ) 
				{
					m_TimeSeparator[USRINDEX] = MRValue;
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		public TextList TimeSeparators
		{
			get { return m_TimeSeparators; }
		}

		
		public string PowerupMode
		{
			get { return m_PowerupModes.GetHumanReadable( m_PowerupMode[USRINDEX] ); }
			set 
			{ 
				string MRValue = m_PowerupModes.GetMachineReadable ( value );

				if ( MRValue.Length > 0 ) 
				{
					m_PowerupMode[USRINDEX] = MRValue;
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		public TextList PowerupModes
		{
			get { return m_PowerupModes; }
		}


		/// <summary>
		/// Accepts 0 through 9,999,999; for example, 10,000,000 or -1 throws and leaves the stored
		/// value unchanged.
		/// </summary>
		public int ConsecutiveNumber
		{
			get { return m_ConsecutiveNbr[USRINDEX]; }
			set 
			{ 
				if ( (value < 0) || (value > MAX_CONSNBR_VALUE) ) 
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
				
				m_ConsecutiveNbr[USRINDEX] = value;
				MarkAsDirty(); 
			}
		}

		/// <summary>
		/// Uses the same range check as ConsecutiveNumber.
		/// </summary>
		public int ConsNumberStartup
		{
			get { return m_ConsNbrStartup[USRINDEX]; }
			set 
			{ 
				if ( (value < 0) || (value > MAX_CONSNBR_VALUE) ) 
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
				
				m_ConsNbrStartup[USRINDEX] = value;
				MarkAsDirty();
			}
		}


		public string Regulatory
		{
			get { return m_Regulatorys.GetHumanReadable( m_Regulatory[USRINDEX] ); }
			set 
			{ 
				string MRValue = m_Regulatorys.GetMachineReadable ( value );

				if ( MRValue.Length > 0 ) 
				{
					m_Regulatory[USRINDEX] = MRValue;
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
			get { return m_Regulatorys; }
		}


		/// <summary>
		/// Unlike the other settings, this value is stored as given with no check, and the getter
		/// returns the raw value rather than a list translation.
		/// </summary>
		public string UnitID
		{
			get { return m_UnitID[USRINDEX]; }
			set 
			{ 
				m_UnitID[USRINDEX]	= value;
				MarkAsDirty();
			}
		}


		public string KeyboardLock
		{
			get { return m_KBLockStates.GetHumanReadable( m_KeyboardLock[USRINDEX] ); }			
			set
			{ 
				string MRValue = m_KBLockStates.GetMachineReadable ( value );

				if ( MRValue.Length > 0 ) 
				{
					m_KeyboardLock[USRINDEX] = MRValue;
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		public TextList KBLockStates
		{
			get { return m_KBLockStates; }
		}

		
		public string ZeroOnly
		{
			get { return m_ZeroOnlyStates.GetHumanReadable ( m_ZeroOnly[USRINDEX] ); }
			set 
			{ 
				string MRValue = m_ZeroOnlyStates.GetMachineReadable ( value );

				if ( MRValue.Length > 0 ) 
				{
					m_ZeroOnly[USRINDEX] = MRValue;
					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("Value out of range");
				}
			}
		}

		public TextList ZeroOnlyStates
		{
			get { return m_ZeroOnlyStates; }
		}

		public TextList DecimalFormatList
		{
			get { return m_DecimalFormats; }
		}

		public string DecimalFormat
		{
			get { return m_DecimalFormats.GetHumanReadable( m_DecimalFormat[USRINDEX] ); }
			set 
			{ 
				string MRValue = m_DecimalFormats.GetMachineReadable ( value );

				if ( MRValue.Length > 0 ) 
				{
					m_DecimalFormat[USRINDEX] = MRValue;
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
