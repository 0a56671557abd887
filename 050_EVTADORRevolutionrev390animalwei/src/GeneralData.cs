/*
 * Holds the general program settings of an animal-weighing indicator, with two values per setting:
 * a factory default in the DEFINDEX slot and a user value in the USRINDEX slot, both indexes
 * coming from the base class. Create builds the single instance, which reads the factory defaults
 * and the option lists from the XML dataset selected by XPATH. Values then arrive from a
 * configuration dictionary through Load or from the indicator through GetFromIndicator. They
 * change through range-checked or list-checked properties and leave as KEY=value lines from
 * GetConfigData or as a printed report. Every change goes through the base class's dirty flag.
 */
using System;
using System.Collections.Specialized;
using System.Xml;
using System.Diagnostics;
using System.Globalization;
using System.Text;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev390.animalweigh
{
	/// <summary>
	/// Enumerated settings are stored as their machine-readable code and shown to callers as
	/// human-readable text through the matching static TextList.
	/// </summary>
	public sealed class GeneralData : IndicatorChildBase, IReloadDefaults, IChildPrint, IDisposable
	{
		#region object variables
		/// <summary>
		/// Each array has two slots: the factory default at DEFINDEX and the current user value at
		/// USRINDEX. ReloadDefaults copies the first into the second.
		/// </summary>
		private int[]		m_ConsecutiveNbr	= new int[2];
		private int[]		m_ConsNbrStartup	= new int[2];
		private string[]	m_Regulatory		= new string[2];
		private string[]	m_PowerupMode		= new string[2];
		private int[]		m_StandbyDelay		= new int[2];
		private int[]		m_UnitID			= new int[2];
		private string[]	m_CountMode			= new string[2];
		private string[]	m_LastMode			= new string[2];
		private string[]	m_SampleSize		= new string[2];
		private string[]	m_animalAccess		= new string[2];
		private int[]		m_sampleTime		= new int[2];
		private int[]		m_displayTime		= new int[2];
		private string[]	m_autoPrint			= new string[2];
		private string[]	m_weighMode			= new string[2];
		/// <summary>
		/// The option lists are static, so all instances share them, and each construction replaces
		/// them through LoadLists. A list whose construction throws, and any list after it, keeps
		/// its earlier value, which is null before the first successful load.
		/// </summary>
		private static TextList		m_Regulatorys		= null;
		private static TextList		m_PowerupModes		= null;
		private static TextList		m_CountModes		= null;
		private static TextList		m_LastModes			= null;
		private static TextList		m_SampleSizes		= null;
		private static TextList		m_animalAccessList	= null;
		private static TextList		m_autoPrintList		= null;
		private static TextList		m_weighModeList		= null;
		#endregion
		//
		// Singleton
		private static GeneralData m_singletonInstance;
		//
		#region constants
		private const string XPATH = "//Revolution/Indicator/Dataset[@type='General']";
		/// <summary>
		/// These inclusive upper bounds are checked by the UnitID, ConsecutiveNumber,
		/// ConsNumberStartup and StandbyDelay setters.
		/// </summary>
		private const int MAX_UNIT_ID			= 9999999;
		private const int MAX_CONSNBR_VALUE		= 9999999;
		private const int MAX_STANDBY_VALUE		= 120;
		/// <summary>
		/// The same key is used by the XML default lookups, the option lists, the configuration
		/// dictionary, the indicator reads and the KEY=value output, so changing one constant
		/// changes all of these together.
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
		private const string ACCESS = "ACCESS";
		private const string SMPTIM = "SMPTIM";
		private const string DSPTIM = "DSPTIM";
		private const string AUTPRT = "AUTPRT";
		private const string WEIMOD = "WEIMOD";
		#endregion

		// Singleton
		private GeneralData(XmlDocument xmlDoc, IIndicator indicator) : base(xmlDoc, XPATH, indicator)
		{
			// Load and the enumerated properties dereference these lists, so they must exist
			// before either is used.
			LoadLists();
		}

		// Singleton
		public static GeneralData Create(XmlDocument xmlDoc, IIndicator indicator)
		{
			// Later calls return the existing instance and ignore their xmlDoc and indicator
			// arguments. Only Dispose clears the instance so that the next call builds a new one.
			if (m_singletonInstance == null)
			{
				m_singletonInstance = new GeneralData(xmlDoc, indicator);
			}
			return m_singletonInstance;
		}

		#region IDisposable Members

		public void Dispose()
		{
			// This clears only the static instance reference. The static option lists stay in
			// place until the next construction replaces them.
			m_singletonInstance = null;
		}

		#endregion

		#region protected methods

		protected internal override string ObjectName()
		{
			return "General Data";
		}

		protected override void CreateMyChildren(XmlDocument xmlDoc) { }

		protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
		{
			try
			{
				// Numeric defaults are parsed with the invariant culture, so the XML must hold
				// plain digits such as 120. If a value fails to parse, the catch below traces it,
				// and every assignment after the failing one is skipped, along with ReloadDefaults
				// and MarkAsNotDirty.
				m_ConsecutiveNbr[DEFINDEX]	= Convert.ToInt32(GetDefaultValue(CONSNUM), System.Globalization.CultureInfo.InvariantCulture);
				m_ConsNbrStartup[DEFINDEX]	= Convert.ToInt32(GetDefaultValue(CONSTUP), System.Globalization.CultureInfo.InvariantCulture);
				m_Regulatory[DEFINDEX]		= GetDefaultValue(REGULAT);
				m_PowerupMode[DEFINDEX]		= GetDefaultValue(PWRUPMD);
				m_StandbyDelay[DEFINDEX]	= Convert.ToInt32(GetDefaultValue(SBYDLY), System.Globalization.CultureInfo.InvariantCulture);
				m_UnitID[DEFINDEX]			= Convert.ToInt32(GetDefaultValue(UID), System.Globalization.CultureInfo.InvariantCulture);
				m_CountMode[DEFINDEX]		= GetDefaultValue(CNTMOD);
				m_LastMode[DEFINDEX]		= GetDefaultValue(LSTMOD);
				m_SampleSize[DEFINDEX]		= GetDefaultValue(SAMPSIZ);
				m_animalAccess[DEFINDEX]	= GetDefaultValue(ACCESS);
				m_sampleTime[DEFINDEX]		= Convert.ToInt32(GetDefaultValue(SMPTIM), System.Globalization.CultureInfo.InvariantCulture);
				m_displayTime[DEFINDEX]		= Convert.ToInt32(GetDefaultValue(DSPTIM), System.Globalization.CultureInfo.InvariantCulture);
				m_autoPrint[DEFINDEX]		= GetDefaultValue(AUTPRT);
				m_weighMode[DEFINDEX]		= GetDefaultValue(WEIMOD);
				((IReloadDefaults)this).ReloadDefaults();
				MarkAsNotDirty();
			}
			catch (Exception exc) {Trace.WriteLine(exc.ToString());}
		}

		private void LoadLists()
		{
			try
			{
				// Each list pairs the human-readable and machine-readable entries read for the
				// same key; the properties use it to translate in both directions.
				m_Regulatorys		= new TextList(GetHRValue(REGULAT), GetMRValue(REGULAT));
				m_PowerupModes		= new TextList(GetHRValue(PWRUPMD), GetMRValue(PWRUPMD));
				m_CountModes		= new TextList(GetHRValue(CNTMOD), GetMRValue(CNTMOD));
				m_LastModes			= new TextList(GetHRValue(LSTMOD), GetMRValue(LSTMOD));
				m_SampleSizes		= new TextList(GetHRValue(SAMPSIZ), GetMRValue(SAMPSIZ));
				m_animalAccessList	= new TextList(GetHRValue(ACCESS), GetMRValue(ACCESS));
				m_autoPrintList		= new TextList(GetHRValue(AUTPRT), GetMRValue(AUTPRT));
				m_weighModeList		= new TextList(GetHRValue(WEIMOD), GetMRValue(WEIMOD));
			}
			catch (Exception exc) {Trace.WriteLine(exc.ToString());}
		}

		protected internal override string GetConfigData()
		{
			// Only user-slot values are written, one KEY=value pair per line ending in CRLF, and
			// enumerated settings go out as machine-readable codes. For example, a UnitID of 42
			// yields the line UID=42.
			StringBuilder strData = new StringBuilder(MaxDataLength);
			strData.Append(CONSNUM + "=" + m_ConsecutiveNbr[USRINDEX].ToString() + "\r\n");
			strData.Append(CONSTUP + "=" + m_ConsNbrStartup[USRINDEX].ToString() + "\r\n");
			strData.Append(REGULAT + "=" + m_Regulatory[USRINDEX] + "\r\n");
			strData.Append(PWRUPMD + "=" + m_PowerupMode[USRINDEX] + "\r\n");
			strData.Append(SBYDLY + "=" + m_StandbyDelay[USRINDEX].ToString() + "\r\n");
			strData.Append(UID + "=" + m_UnitID[USRINDEX].ToString() + "\r\n");
			strData.Append(CNTMOD + "=" + m_CountMode[USRINDEX] + "\r\n");
			strData.Append(LSTMOD + "=" + m_LastMode[USRINDEX] + "\r\n");
			strData.Append(SAMPSIZ + "=" + m_SampleSize[USRINDEX] + "\r\n");
			strData.Append(ACCESS + "=" + m_animalAccess[USRINDEX] + "\r\n");
			strData.Append(SMPTIM + "=" + m_sampleTime[USRINDEX].ToString() + "\r\n");
			strData.Append(DSPTIM + "=" + m_displayTime[USRINDEX].ToString() + "\r\n");
			strData.Append(AUTPRT + "=" + m_autoPrint[USRINDEX] + "\r\n");
			strData.Append(WEIMOD + "=" + m_weighMode[USRINDEX] + "\r\n");

			return strData.ToString();

		}

		/// <summary>
		/// Collects one message for every empty default string and for every option list holding
		/// fewer than two entries. It traces the messages together and returns false if there was
		/// any.
		/// </summary>
		private bool VerifyParameters()
		{
			bool bValid = true;
			StringBuilder sError = new StringBuilder();

			if (m_ConsecutiveNbr[DEFINDEX].ToString().Length == 0)	sError.Append("Empty Parameter - CONSNUM\n");
			if (m_ConsNbrStartup[DEFINDEX].ToString().Length == 0)	sError.Append("Empty Parameter - CONSTUP\n");
			if (m_Regulatory[DEFINDEX].ToString().Length == 0)		sError.Append("Empty Parameter - REGULAT\n");
			if (m_PowerupMode[DEFINDEX].ToString().Length == 0)		sError.Append("Empty Parameter - PWRUPMD\n");
			if (m_StandbyDelay[DEFINDEX].ToString().Length == 0)	sError.Append("Empty Parameter - SBYDLY\n");
			if (m_UnitID[DEFINDEX].ToString().Length == 0)			sError.Append("Empty Parameter - UID\n");
			if (m_CountMode[DEFINDEX].ToString().Length == 0)		sError.Append("Empty Parameter - CNTMOD\n");
			if (m_LastMode[DEFINDEX].ToString().Length == 0)		sError.Append("Empty Parameter - LSTMOD\n");
			if (m_SampleSize[DEFINDEX].ToString().Length == 0)		sError.Append("Empty Parameter - SAMPSIZ\n");
			if (m_sampleTime[DEFINDEX].ToString().Length == 0)		sError.Append("Empty Parameter - SMPTIM\n");
			if (m_displayTime[DEFINDEX].ToString().Length == 0)		sError.Append("Empty Parameter - DSPTIM\n");
			if (m_Regulatorys.Count <= 1)		sError.Append("Empty Textlist  - REGULAT\n");
			if (m_PowerupModes.Count <= 1)		sError.Append("Empty Textlist  - PWRUPMD\n");
			if (m_CountModes.Count <= 1)		sError.Append("Empty Textlist  - CNTMOD\n");
			if (m_LastModes.Count <= 1)			sError.Append("Empty Textlist  - LSTMOD\n");
			if (m_SampleSizes.Count <= 1)		sError.Append("Empty Textlist  - SAMPSIZ\n");
			if (m_animalAccessList.Count <= 1)	sError.Append("Empty Textlist  - ACCESS\n");
			if (m_autoPrintList.Count <= 1)		sError.Append("Empty Textlist  - AUTPRT\n");
			if (m_weighModeList.Count <= 1)		sError.Append("Empty Textlist  - WEIMOD\n");
			if (sError.Length > 0)
			{
				Trace.WriteLine(sError.ToString());
				bValid = false;
			}
			return bValid;
		}


		#endregion

		#region IReloadDefaults Members

		/// <summary>
		/// This is an explicit interface implementation, so callers reach it only through an
		/// IReloadDefaults reference, as LoadFactoryDefaults does with its cast.
		/// </summary>
		void IReloadDefaults.ReloadDefaults()
		{
			m_ConsecutiveNbr[USRINDEX]	= m_ConsecutiveNbr[DEFINDEX];
			m_ConsNbrStartup[USRINDEX]	= m_ConsNbrStartup[DEFINDEX];
			m_Regulatory[USRINDEX]		= m_Regulatory[DEFINDEX];
			m_PowerupMode[USRINDEX]		= m_PowerupMode[DEFINDEX];
			m_StandbyDelay[USRINDEX]	= m_StandbyDelay[DEFINDEX];
			m_UnitID[USRINDEX]			= m_UnitID[DEFINDEX];
			m_CountMode[USRINDEX]		= m_CountMode[DEFINDEX];
			m_LastMode[USRINDEX]		= m_LastMode[DEFINDEX];
			m_SampleSize[USRINDEX]		= m_SampleSize[DEFINDEX];
			m_animalAccess[USRINDEX]	= m_animalAccess[DEFINDEX];
			m_sampleTime[USRINDEX]		= m_sampleTime[DEFINDEX];
			m_displayTime[USRINDEX]		= m_displayTime[DEFINDEX];
			m_autoPrint[USRINDEX]		= m_autoPrint[DEFINDEX];
			m_weighMode[USRINDEX]		= m_weighMode[DEFINDEX];
			// The data is marked dirty so that restored defaults count as an unsaved change;
			// LoadFactoryDefaults clears the flag again afterwards.
			MarkAsDirty();
		}

		#endregion

		#region IChildPrint Members

		/// <summary>
		/// Reads through the public properties, so enumerated settings print as human-readable text
		/// rather than codes. The controller's section and element tokens prefix the two header
		/// lines, and blank lines split the settings into three groups.
		/// </summary>
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			StringBuilder strData = new StringBuilder(MaxPrintLength);

			strData.Append(pc.SectionToken + "Program Features\r\n");
			strData.Append(pc.ElementToken + "Program\r\n");
			strData.Append("Consecutive Number: " + ConsecutiveNumber.ToString() + "\r\n");
			strData.Append("Consecutive Number Startup: " + ConsNumberStartup.ToString() + "\r\n");
			strData.Append("Regulatory Mode: " + Regulatory + "\r\n");
			strData.Append("Powerup Mode: " + PowerupMode + "\r\n");
			strData.Append("Standby Mode Delay: " + StandbyDelay.ToString() + "\r\n");
			strData.Append("Unit ID: " + UnitID.ToString() + "\r\n");
			strData.Append("\r\n");
			strData.Append("Count Mode: " + CountMode + "\r\n");
			strData.Append("Resume Last Mode: " + LastMode + "\r\n");
			strData.Append("Sample Size: " + SampleSize + "\r\n");
			strData.Append("\r\n");
			strData.Append("Animal Mode: " + AnimalMode + "\r\n");
			strData.Append("Sample Time: " + SampleTime.ToString() + "\r\n");
			strData.Append("Display Time: " + DisplayTime.ToString() + "\r\n");
			strData.Append("Auto Print: " + AutoPrint + "\r\n");
			strData.Append("Weigh Mode: " + WeighMode + "\r\n");

			return strData.ToString();
		}


		#endregion

		#region Public Methods

		// Load the configuration dictionary, generally called when a file is loaded
		public override bool Load(ListDictionary dicConfig)
		{
			// Returns false only for a null dictionary, in which case nothing is changed.
			bool bLoaded = false;
			if (dicConfig != null)
			{
				// Enumerated keys pass their option list and numeric keys pass null;
				// LoadParmValueArray fills the given two-slot array for that key.
				LoadParmValueArray(dicConfig, null, CONSNUM, m_ConsecutiveNbr);
				LoadParmValueArray(dicConfig, null, CONSTUP, m_ConsNbrStartup);
				LoadParmValueArray(dicConfig, m_PowerupModes, PWRUPMD, m_PowerupMode);
				LoadParmValueArray(dicConfig, m_Regulatorys, REGULAT, m_Regulatory);
				LoadParmValueArray(dicConfig, null, SBYDLY, m_StandbyDelay);
				LoadParmValueArray(dicConfig, null, UID, m_UnitID);
				LoadParmValueArray(dicConfig, m_CountModes, CNTMOD, m_CountMode);
				LoadParmValueArray(dicConfig, m_LastModes, LSTMOD, m_LastMode);
				LoadParmValueArray(dicConfig, m_SampleSizes, SAMPSIZ, m_SampleSize);
				LoadParmValueArray(dicConfig, m_animalAccessList, ACCESS, m_animalAccess);
				LoadParmValueArray(dicConfig, null, SMPTIM, m_sampleTime);
				LoadParmValueArray(dicConfig, null, DSPTIM, m_displayTime);
				LoadParmValueArray(dicConfig, m_autoPrintList, AUTPRT, m_autoPrint);
				LoadParmValueArray(dicConfig, m_weighModeList, WEIMOD, m_weighMode);
				// Freshly loaded data is marked clean, unlike GetFromIndicator, which marks its
				// result dirty.
				MarkAsNotDirty();
				bLoaded = true;
			}
			return bLoaded;
		}

		// Load the data from the indicator
		public override bool GetFromIndicator(IIndicatorComm IndicatorComm)
		{
			// This method always returns true; this overload reads each key from the indicator
			// connection without an option list.
			bool bValid = true;
			LoadParmValueArray(IndicatorComm, PWRUPMD, m_PowerupMode);
			LoadParmValueArray(IndicatorComm, CONSNUM, m_ConsecutiveNbr);
			LoadParmValueArray(IndicatorComm, CONSTUP, m_ConsNbrStartup);
			LoadParmValueArray(IndicatorComm, REGULAT, m_Regulatory);
			LoadParmValueArray(IndicatorComm, SBYDLY, m_StandbyDelay);
			LoadParmValueArray(IndicatorComm, UID, m_UnitID);
			LoadParmValueArray(IndicatorComm, CNTMOD, m_CountMode);
			LoadParmValueArray(IndicatorComm, LSTMOD, m_LastMode);
			LoadParmValueArray(IndicatorComm, SAMPSIZ, m_SampleSize);
			LoadParmValueArray(IndicatorComm, ACCESS, m_animalAccess);
			LoadParmValueArray(IndicatorComm, SMPTIM, m_sampleTime);
			LoadParmValueArray(IndicatorComm, DSPTIM, m_displayTime);
			LoadParmValueArray(IndicatorComm, AUTPRT, m_autoPrint);
			LoadParmValueArray(IndicatorComm, WEIMOD, m_weighMode);
			// Values read from the indicator count as unsaved changes.
			MarkAsDirty();
			return bValid;
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Hides the base member to expose the base value publicly. SampleTime and DisplayTime use
		/// it as their upper bound.
		/// </summary>
		new public int		MaxWeightValue		{ get { return base.MaxWeightValue; } }
		public int			ConsecutiveNumber	
		{ 
			get { return m_ConsecutiveNbr[USRINDEX]; }
			set
			{
				// Accepts 0 through MAX_CONSNBR_VALUE inclusive, so 0 is valid here while UnitID
				// and StandbyDelay reject it.
				if ((value < 0) || (value > MAX_CONSNBR_VALUE))
					throw new ArgumentOutOfRangeException("Value out of range");
				m_ConsecutiveNbr[USRINDEX] = value;
				MarkAsDirty();
			}
		}
		public int			ConsNumberStartup
		{
			get { return m_ConsNbrStartup[USRINDEX]; }
			set
			{
				if ((value < 0) || (value > MAX_CONSNBR_VALUE))
					throw new ArgumentOutOfRangeException("Value out of range");
				m_ConsNbrStartup[USRINDEX] = value;
				MarkAsDirty();
			}
		}
		public string		Regulatory			
		{ 
			// Translates the stored code to its display text through the option list.
			get { return m_Regulatorys.GetHumanReadable(m_Regulatory[USRINDEX]); }
			set
			{
				// An empty result from the lookup means the text is not in the list. In that case
				// the stored code stays unchanged and the setter throws.
				string sValue = m_Regulatorys.GetMachineReadable(value);
				if (sValue.Length > 0)
				{
					m_Regulatory[USRINDEX] = sValue;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}
		/// <summary>
		/// Exposes the option list that Regulatory checks its input against.
		/// </summary>
		public TextList		Regulatorys { get { return m_Regulatorys; } }
		public string		PowerupMode			
		{ 
			get { return m_PowerupModes.GetHumanReadable(m_PowerupMode[USRINDEX]); }
			set
			{
				string sValue = m_PowerupModes.GetMachineReadable(value);
				if (sValue.Length > 0)
				{
					m_PowerupMode[USRINDEX] = sValue;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}

		}
		public TextList		PowerupModes { get { return m_PowerupModes; } }
		public int			StandbyDelay	
		{ 
			get { return m_StandbyDelay[USRINDEX]; }
			set
			{
				// Accepts 1 through MAX_STANDBY_VALUE: 0 and 121 throw, while 120 is stored.
				if ((value <= 0) || (value > MAX_STANDBY_VALUE))
					throw new ArgumentOutOfRangeException("Value out of range");

				m_StandbyDelay[USRINDEX] = value;
				MarkAsDirty();
			}

		}
		public int			UnitID			
		{ 
			get { return m_UnitID[USRINDEX]; }
			set
			{
				// Accepts 1 through MAX_UNIT_ID; unlike ConsecutiveNumber, 0 is rejected.
				if ((value <= 0) || (value > MAX_UNIT_ID))
					throw new ArgumentOutOfRangeException("Value out of range");

				m_UnitID[USRINDEX] = value;
				MarkAsDirty();
			}
		}
		public string		CountMode		
		{ 
			get { return m_CountModes.GetHumanReadable(m_CountMode[USRINDEX]); }
			set
			{
				// Uses the same translate-or-reject pattern as Regulatory, applied to the count
				// mode list.
				string sValue = m_CountModes.GetMachineReadable(value);
				if (sValue.Length > 0)
				{
					m_CountMode[USRINDEX] = sValue;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}
		public TextList		CountModes { get { return m_CountModes; } }
		public string		LastMode		
		{ 
			get { return m_LastModes.GetHumanReadable(m_LastMode[USRINDEX]); }
			set
			{
				string sValue = m_LastModes.GetMachineReadable(value);
				if (sValue.Length > 0)
				{
					m_LastMode[USRINDEX] = sValue;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}

		}
		public TextList		LastModes { get { return m_LastModes; } }
		public string		SampleSize		
		{ 
			get { return m_SampleSizes.GetHumanReadable(m_SampleSize[USRINDEX]); }
			set
			{
				string sValue = m_SampleSizes.GetMachineReadable(value);
				if (sValue.Length > 0)
				{
					m_SampleSize[USRINDEX] = sValue;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}
		public TextList		SampleSizes { get { return m_SampleSizes; } }
		public TextList		AnimalModeList { get { return m_animalAccessList; } }
		public TextList		AutoPrintList { get { return m_autoPrintList; } }
		public TextList		WeighModeList { get { return m_weighModeList; } }
		/// <summary>
		/// AnimalMode reads and writes the value stored under the ACCESS key.
		/// </summary>
		public string		AnimalMode
		{
			get { return m_animalAccessList.GetHumanReadable(m_animalAccess[USRINDEX]); }
			set 
			{
				string sValue = m_animalAccessList.GetMachineReadable(value);
				if (sValue.Length > 0)
				{
					m_animalAccess[USRINDEX] = sValue;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}
		public string		AutoPrint
		{
			get { return m_autoPrintList.GetHumanReadable(m_autoPrint[USRINDEX]); }
			set 
			{
				string sValue = m_autoPrintList.GetMachineReadable(value);
				if (sValue.Length > 0)
				{
					m_autoPrint[USRINDEX] = sValue;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}
		public string		WeighMode
		{
			get { return m_weighModeList.GetHumanReadable(m_weighMode[USRINDEX]); }
			set 
			{
				string sValue = m_weighModeList.GetMachineReadable(value);
				if (sValue.Length > 0)
				{
					m_weighMode[USRINDEX] = sValue;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}
		public int			SampleTime	
		{ 
			get { return m_sampleTime[USRINDEX]; }
			set
			{
				// The bound comes from MaxWeightValue, so the accepted range follows the base
				// class's weight limit rather than a time constant.
				if ((value <= 0) || (value > MaxWeightValue))
					throw new ArgumentOutOfRangeException("Value out of range");

				m_sampleTime[USRINDEX] = value;
				MarkAsDirty();
			}
		}
		public int			DisplayTime
		{ 
			get { return m_displayTime[USRINDEX]; }
			set
			{
				// Uses the same 1 to MaxWeightValue range as SampleTime.
				if ((value <= 0) || (value > MaxWeightValue))
					throw new ArgumentOutOfRangeException("Value out of range");

				m_displayTime[USRINDEX] = value;
				MarkAsDirty();
			}

		}
		#endregion
	}
}
