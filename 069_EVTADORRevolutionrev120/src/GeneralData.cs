/*
 * Holds the general indicator settings: powerup mode, consecutive number, consecutive-number
 * startup value and regulatory mode. Each is a two-slot array with a factory-default slot
 * (DEFINDEX) and a user slot (USRINDEX). Create returns one shared instance, built on the first
 * call over the XML dataset chosen by XPATH, and Dispose clears it. The two modes are stored as
 * machine-readable codes and translated to and from display text through static TextLists built
 * from the same XML. Values come in from XML defaults, a config dictionary or the indicator, and
 * go out as NAME=value config lines or a print block.
 */
using System;
using System.Xml;
using System.Text;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;
using System.Collections.Specialized;

namespace EVTADOR.Revolution.rev120
{
	/// <summary>
	/// General indicator settings: powerup mode, consecutive numbers and regulatory mode.
	/// </summary>
	public sealed class GeneralData : IndicatorChildBase, IReloadDefaults, IChildPrint, IDisposable
	{
		/// <summary>
		/// Static, and rebuilt by LoadLists each time the constructor runs.
		/// </summary>
		private static TextList m_PowerupModes;
		private static TextList m_Regulatorys;

		#region Singleton pattern
		/// <summary>
		/// After the first Create, later calls ignore their arguments and return this instance
		/// until Dispose clears it.
		/// </summary>
		private static GeneralData m_singletonInstance = null;

		private GeneralData(XmlDocument xmlDoc, IIndicator indicator) : 
			base(xmlDoc, GeneralData.XPATH, indicator)
		{
			LoadLists();
		}

		public static GeneralData Create(XmlDocument xmlDoc, IIndicator indicator)
		{
			if(m_singletonInstance == null)
			{
				m_singletonInstance = new GeneralData(xmlDoc, indicator);
			}
			return m_singletonInstance;
		}

		public void Dispose()
		{
			m_singletonInstance = null;
		}
		#endregion
		#region Internal Constants
		
		private const string XPATH = "//Revolution/Indicator/Dataset[@type='General']";
		/// <summary>
		/// Inclusive upper bound for both consecutive numbers; 0 is the lower bound.
		/// </summary>
		private const int MAX_CONSNBR_VALUE = 999999;

		#endregion

		/// <summary>
		/// Index DEFINDEX holds the factory default and USRINDEX holds the value being edited.
		/// </summary>
		private string[] m_PowerupMode = new string[2];
		private	int[]	 m_ConsecutiveNbr = new int[2];
		private int[]	 m_ConsNbrStartup = new int[2];
		private string[] m_Regulatory = new string[2];

		#region Serialization Labels

		/// <summary>
		/// Each key names its setting both in the default and list lookups and in the NAME=value
		/// config lines.
		/// </summary>
		private const string PWRUPMD	= "PWRUPMD";
		private const string CONSNUM	= "CONSNUM";
		private const string CONSTUP	= "CONSTUP";
		private const string REGULAT	= "REGULAT";

		#endregion

		#region Get/Set Methods

		public int MaxWeightValue
		{
			get{return base.MaxWeightValue;}
		}

		public string PowerupMode
		{
			get{return m_PowerupModes.GetHumanReadable(m_PowerupMode[USRINDEX]);}
			set
			{ 
				string machreadablepowerup = m_PowerupModes.GetMachineReadable(value);
				// An empty code means the text is not in the list; the setter then throws and
				// leaves the stored code unchanged.
				if(machreadablepowerup.Length > 0)
				{
					m_PowerupMode[USRINDEX] = machreadablepowerup;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		public TextList PowerupModes
		{
			get{return m_PowerupModes;}
		}

		public int ConsecutiveNumber
		{
			get{return m_ConsecutiveNbr[USRINDEX];}
			set
			{ 
				// 0 and 999999 are accepted; -1 or 1000000 throw before anything is stored or
				// marked dirty.
				if((value < 0) || (value > MAX_CONSNBR_VALUE))
					throw new ArgumentOutOfRangeException("Value out of range");
				m_ConsecutiveNbr[USRINDEX] = value;
				MarkAsDirty();
			}
		}

		public int ConsNumberStartup
		{
			get{return m_ConsNbrStartup[USRINDEX];}
			set
			{ 
				if((value < 0) || (value > MAX_CONSNBR_VALUE))
					throw new ArgumentOutOfRangeException("Value out of range");

				m_ConsNbrStartup[USRINDEX] = value;
				MarkAsDirty();
			}
		}

		public string Regulatory
		{
			get{return m_Regulatorys.GetHumanReadable(m_Regulatory[USRINDEX]);}
			set
			{ 
				string machreadlbestr = m_Regulatorys.GetMachineReadable(value);
				if(machreadlbestr.Length > 0)
				{
					m_Regulatory[USRINDEX] = machreadlbestr;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		public TextList Regulatorys
		{
			get{return m_Regulatorys;}
		}

		#endregion
		
		#region Private Methods

		private void LoadLists()
		{
			try
			{
				// Each TextList pairs the human-readable values with their machine-readable codes.
				// If a build throws, the failure is only traced, and any list not yet assigned
				// keeps its old value (null before the first success).
				m_PowerupModes = new TextList(GetHRValue(PWRUPMD), GetMRValue(PWRUPMD));
				m_Regulatorys = new TextList(GetHRValue(REGULAT), GetMRValue(REGULAT));
			}			
			catch(Exception ex)
			{
				System.Diagnostics.Trace.WriteLine(ex.ToString());
			}
		}
		#endregion
		#region IndicatorChild Overrides

		/// <summary>
		/// See IChildSync.ObjectName for description.
		/// Provides a friendlier name for warning and error messages.
		/// </summary>
		protected internal override string ObjectName()
		{
			return "General Data";
		}
		/// <summary> Initializes the ArrayLists of IndicatorChild-based objects. </summary>
		protected override void CreateMyChildren(XmlDocument xmlDoc)
		{
			// There are no child objects
		}

		/// <summary>
		/// Parses the defaults with the invariant culture into the default slots, then copies them
		/// to the user slots. MarkAsNotDirty cancels the dirty mark that ReloadDefaults sets, so
		/// fresh defaults are not unsaved edits. A parse failure skips the remaining steps and is
		/// only traced.
		/// </summary>
		protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
		{
			try
			{
				m_PowerupMode[DEFINDEX] = GetDefaultValue(PWRUPMD);
				m_ConsecutiveNbr[DEFINDEX] = Convert.ToInt32(GetDefaultValue(CONSNUM), System.Globalization.CultureInfo.InvariantCulture);
				m_ConsNbrStartup[DEFINDEX] = Convert.ToInt32(GetDefaultValue(CONSTUP), System.Globalization.CultureInfo.InvariantCulture);
				m_Regulatory[DEFINDEX] = GetDefaultValue(REGULAT);

				((IReloadDefaults)this).ReloadDefaults();
				MarkAsNotDirty();
			}
			catch(Exception ex)
			{
				System.Diagnostics.Trace.WriteLine(ex.ToString());
			}
		}

		protected internal override string GetConfigData()
		{
			// Writes machine-readable codes, not display text; a consecutive number of 42 gives
			// the line "CONSNUM=42\r\n".
			StringBuilder sb = new StringBuilder(MaxDataLength);

			sb.Append(string.Format("{0}={1}\r\n",PWRUPMD , m_PowerupMode[USRINDEX]));
			sb.Append(string.Format("{0}={1}\r\n",CONSNUM , m_ConsecutiveNbr[USRINDEX]));
			sb.Append(string.Format("{0}={1}\r\n",CONSTUP , m_ConsNbrStartup[USRINDEX]));
			sb.Append(string.Format("{0}={1}\r\n",REGULAT , m_Regulatory[USRINDEX]));
								
			return sb.ToString();
		}

		#endregion
		#region IReloadDefaults and IChildPrint
		void IReloadDefaults.ReloadDefaults()
		{
			// Marked dirty because the user values may now differ from what was last saved.
			m_PowerupMode[USRINDEX] = m_PowerupMode[DEFINDEX];
			m_ConsecutiveNbr[USRINDEX] = m_ConsecutiveNbr[DEFINDEX];
			m_ConsNbrStartup[USRINDEX] = m_ConsNbrStartup[DEFINDEX];
			m_Regulatory[USRINDEX] = m_Regulatory[DEFINDEX];
			
			MarkAsDirty();
		}

		string IChildPrint.GetPrintData(IPrintController pc)
		{					
			// Reads through the property getters, so the modes print as display text.
			StringBuilder sbTextData = new StringBuilder(MaxPrintLength);

			// Setup Section
			sbTextData.Append(String.Format("{0}Program Features\r\n", pc.SectionToken));
			sbTextData.Append(String.Format("{0}Program\r\n", pc.ElementToken));
			sbTextData.Append(String.Format("Powerup Mode{0}{1}\r\n", ": ", this.PowerupMode));
			sbTextData.Append(String.Format("Consecutive Number{0}{1}\r\n", ": ", this.ConsecutiveNumber));
			sbTextData.Append(String.Format("Consecutive Number Startup{0}{1}\r\n", ": ", this.ConsNumberStartup));
			sbTextData.Append(String.Format("Regulatory Mode{0}{1}\r\n", ": ", this.Regulatory));

			return sbTextData.ToString();
		}
		#endregion
		#region File and IndicatorComm Read/Write Methods

		/// <summary>
		/// A null dictionary returns false and changes nothing. Otherwise the modes are mapped
		/// through their TextLists and the numbers with no list, then the data is marked clean
		/// because it matches its source.
		/// </summary>
		public override bool Load(ListDictionary dicConfig)
		{
			bool bLoaded = false;			
			
			if(dicConfig != null)
			{
				LoadParmValueArray(dicConfig, m_PowerupModes, GeneralData.PWRUPMD, m_PowerupMode);
				LoadParmValueArray(dicConfig, m_Regulatorys, GeneralData.REGULAT, m_Regulatory);
				LoadParmValueArray(dicConfig, (TextList)null, GeneralData.CONSNUM,	m_ConsecutiveNbr);
				LoadParmValueArray(dicConfig, (TextList)null, GeneralData.CONSTUP,	m_ConsNbrStartup);

				MarkAsNotDirty();
				bLoaded = true;
			}
			return bLoaded;
		}

		public override bool GetFromIndicator(IIndicatorComm IndicatorComm)
		{
			LoadParmValueArray(IndicatorComm, GeneralData.PWRUPMD, m_PowerupMode);
			LoadParmValueArray(IndicatorComm, GeneralData.CONSNUM, m_ConsecutiveNbr);
			LoadParmValueArray(IndicatorComm, GeneralData.CONSTUP, m_ConsNbrStartup);
			LoadParmValueArray(IndicatorComm, GeneralData.REGULAT, m_Regulatory);

			// Marked dirty so values read from the indicator count as unsaved changes; the method
			// always returns true.
			MarkAsDirty();
			
			return true;
		}
		#endregion
	}
}
