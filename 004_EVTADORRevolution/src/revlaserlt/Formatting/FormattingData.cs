/*
 * Keeps one shared set of output-formatting settings for an indicator: the character code and
 * field location for each status flag, plus the start, end and special markers. Each setting is a
 * two-slot array, with one slot for the factory default and one for the user's working value.
 * LoadFactoryDefaults fills the default slots and copies them into the user slots. Load,
 * GetFromIndicator and the property setters change the user slots, and GetConfigData and
 * GetPrintData read them back out. The constructor builds three static lookup lists that translate
 * between human- and machine-readable forms of the marker settings, so Create must run before
 * those properties are used.
 */
using System;
using System.Collections.Specialized;
using System.Globalization;
using System.Text;
using System.Xml;
using System.Diagnostics;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.revlaserlt.Formatting
{
	/// <summary>
	/// Summary description for FormattingData.
	/// </summary>
	public class FormattingData : IndicatorChildBase, IReloadDefaults, IChildPrint, IDisposable
	{
		/// <summary>
		/// Passed to the base constructor; it selects the Dataset element whose type attribute is
		/// 'Formatting' anywhere under Revolution/Indicator.
		/// </summary>
		private const String XPATH = "//Revolution/Indicator/Dataset[@type='Formatting']";

		/// <summary>
		/// Each key is used unchanged as the name in the CR-delimited config text, in the default
		/// lookup and in the indicator read, so renaming one changes all three formats.
		/// </summary>
		private const String COZ_CHAR = "COZ.CHAR";
		private const String COZ_LOC = "COZ.LOC";
		private const String ENDCHAR = "ENDCHAR";
		private const String GROSS_CHAR = "GROSS.CHAR";
		private const String GROSS_LOC = "GROSS.LOC";
		private const String LASTRECEIVED = "LASTRECEIVED";
		private const String LWPOS = "LWPOS";
		private const String MOTION_CHAR = "MOTION.CHAR";
		private const String MOTION_LOC = "MOTION.LOC";
		private const String NEG_CHAR = "NEG.CHAR";
		private const String NEG_LOC = "NEG.LOC";
		private const String NET_CHAR = "NET.CHAR";
		private const String NET_LOC = "NET.LOC";
		private const String OVER_CHAR = "OVER.CHAR";
		private const String OVER_LOC = "OVER.LOC";
		private const String PRI_CHAR = "PRI.CHAR";
		private const String PRI_LOC = "PRI.LOC";
		private const String SEC_CHAR = "SEC.CHAR";
		private const String SEC_LOC = "SEC.LOC";
		private const String SPECIALINDICATOR = "SPECIALINDICATOR";
		private const String STARTCHAR = "STARTCHAR";

		/// <summary>
		/// The one instance handed out by Create; Dispose clears it so that the next Create builds
		/// a fresh one.
		/// </summary>
		private static FormattingData m_singletonInstance = null;
		/// <summary>
		/// The lists are static and are rebuilt by each new instance's constructor, so they reflect
		/// whichever document the latest instance was built from.
		/// </summary>
		private static TextList m_endCharacterList = null;
		private static TextList m_startCharacterList = null;
		private static TextList m_specialIndicatorList = null;

		/// <summary>
		/// Every setting array holds two values: the slot at DEFINDEX holds the factory value and
		/// the slot at USRINDEX holds the working value that the properties read and write.
		/// </summary>
		private int[] m_cozChar = new int[2];
		private int[] m_cozLocation = new int[2];
		private String[] m_endCharacter = new String[2];
		private int[] m_grossChar = new int[2];
		private int[] m_grossLocation = new int[2];
		private String[] m_lastReceived = new String[2];
		private int[] m_lastWeightPosition = new int[2];
		private int[] m_motionChar = new int[2];
		private int[] m_motionLocation = new int[2];

		private int[] m_negativeChar = new int[2];
		private int[] m_negativeLocation = new int[2];
		private int[] m_netChar = new int[2];
		private int[] m_netLocation = new int[2];
		private int[] m_overChar = new int[2];
		private int[] m_overLocation = new int[2];
		private int[] m_primaryChar = new int[2];
		private int[] m_primaryLocation = new int[2];
		private int[] m_secondaryChar = new int[2];
		private int[] m_secondaryLocation = new int[2];
		private String[] m_specialIndicator = new String[2];
		private String[] m_startCharacter = new String[2];

		private FormattingData(XmlDocument xmlDoc, IIndicator indicator):
			base(xmlDoc, XPATH, indicator)
		{
			// Builds the three lookup lists before any marker property can be read; the getters
			// and setters of EndCharacter, StartCharacter and SpecialIndicator dereference them.
			LoadLists();
		}

		#region IndicatorChildBase overrides

		/// <summary>
		/// Formatting is a leaf dataset, so nothing is created under it.
		/// </summary>
		protected override void CreateMyChildren(XmlDocument xmlDoc)
		{
			// doesn't have any sub classes
		}

		/// <summary>
		/// Formats our Indicator data as a series of name=value pairs. CR is used 
		/// as the delimiter between parameter pairs.
		/// </summary>
		/// <returns></returns>
		protected internal override String GetConfigData()
		{
			// MaxDataLength only sets the starting capacity; the builder grows if the text exceeds
			// it.
			StringBuilder sb = new StringBuilder(MaxDataLength);
            
			// Each line has the form name=value, for example "COZ.CHAR=5\r\n" when the working
			// center-of-zero character is 5. Only the user slots are written.
			sb.Append(String.Format("{0}={1}\r\n", COZ_CHAR, m_cozChar[USRINDEX]));
			sb.Append(String.Format("{0}={1}\r\n", COZ_LOC, m_cozLocation[USRINDEX]));
			sb.Append(String.Format("{0}={1}\r\n", GROSS_CHAR, m_grossChar[USRINDEX]));
			sb.Append(String.Format("{0}={1}\r\n", GROSS_LOC, m_grossLocation[USRINDEX]));
			sb.Append(String.Format("{0}={1}\r\n", NET_CHAR, m_netChar[USRINDEX]));
			sb.Append(String.Format("{0}={1}\r\n", NET_LOC, m_netLocation[USRINDEX]));
			sb.Append(String.Format("{0}={1}\r\n", MOTION_CHAR, m_motionChar[USRINDEX]));
			sb.Append(String.Format("{0}={1}\r\n", MOTION_LOC, m_motionLocation[USRINDEX]));
			sb.Append(String.Format("{0}={1}\r\n", PRI_CHAR, m_primaryChar[USRINDEX]));
			sb.Append(String.Format("{0}={1}\r\n", PRI_LOC, m_primaryLocation[USRINDEX]));
			sb.Append(String.Format("{0}={1}\r\n", SEC_CHAR, m_secondaryChar[USRINDEX]));
			sb.Append(String.Format("{0}={1}\r\n", SEC_LOC, m_secondaryLocation[USRINDEX]));
			sb.Append(String.Format("{0}={1}\r\n", LWPOS, m_lastWeightPosition[USRINDEX]));
			// The three marker values are written in their stored, machine-readable form rather
			// than through the human-readable properties.
			sb.Append(String.Format("{0}={1}\r\n", ENDCHAR, m_endCharacter[USRINDEX]));
			sb.Append(String.Format("{0}={1}\r\n", SPECIALINDICATOR, m_specialIndicator[USRINDEX]));
			sb.Append(String.Format("{0}={1}\r\n", STARTCHAR, m_startCharacter[USRINDEX]));
			sb.Append(String.Format("{0}={1}\r\n", NEG_CHAR, m_negativeChar[USRINDEX]));
			sb.Append(String.Format("{0}={1}\r\n", NEG_LOC, m_negativeLocation[USRINDEX]));
			sb.Append(String.Format("{0}={1}\r\n", OVER_CHAR, m_overChar[USRINDEX]));
			sb.Append(String.Format("{0}={1}\r\n", OVER_LOC, m_overLocation[USRINDEX]));

			return sb.ToString();
		}

		protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
		{
			// If any default is missing or not numeric, the exception is traced and swallowed.
			// Fields after the failing one keep their previous values, and the copy to the user
			// slots and the clean marking are skipped.
			try
			{
				// Convert.ToInt32 with a null string yields 0, while text that is not numeric
				// throws a FormatException and lands in the catch.
				m_cozChar[DEFINDEX] = Convert.ToInt32(GetDefaultValue(COZ_CHAR), CultureInfo.InvariantCulture);
				m_cozLocation[DEFINDEX] = Convert.ToInt32(GetDefaultValue(COZ_LOC), CultureInfo.InvariantCulture);
				m_grossChar[DEFINDEX] = Convert.ToInt32(GetDefaultValue(GROSS_CHAR), CultureInfo.InvariantCulture);
				m_grossLocation[DEFINDEX] = Convert.ToInt32(GetDefaultValue(GROSS_LOC), CultureInfo.InvariantCulture);
				m_netChar[DEFINDEX] = Convert.ToInt32(GetDefaultValue(NET_CHAR), CultureInfo.InvariantCulture);
				m_netLocation[DEFINDEX] = Convert.ToInt32(GetDefaultValue(NET_LOC), CultureInfo.InvariantCulture);
				m_motionChar[DEFINDEX] = Convert.ToInt32(GetDefaultValue(MOTION_CHAR), CultureInfo.InvariantCulture);
				m_motionLocation[DEFINDEX] = Convert.ToInt32(GetDefaultValue(MOTION_LOC), CultureInfo.InvariantCulture);
				m_primaryChar[DEFINDEX] = Convert.ToInt32(GetDefaultValue(PRI_CHAR), CultureInfo.InvariantCulture);
				m_primaryLocation[DEFINDEX] = Convert.ToInt32(GetDefaultValue(PRI_LOC), CultureInfo.InvariantCulture);
				m_secondaryChar[DEFINDEX] = Convert.ToInt32(GetDefaultValue(SEC_CHAR), CultureInfo.InvariantCulture);
				m_secondaryLocation[DEFINDEX] = Convert.ToInt32(GetDefaultValue(SEC_LOC), CultureInfo.InvariantCulture);
				m_negativeChar[DEFINDEX] = Convert.ToInt32(GetDefaultValue(NEG_CHAR), CultureInfo.InvariantCulture);
				m_negativeLocation[DEFINDEX] = Convert.ToInt32(GetDefaultValue(NEG_LOC), CultureInfo.InvariantCulture);
				m_overChar[DEFINDEX] = Convert.ToInt32(GetDefaultValue(OVER_CHAR), CultureInfo.InvariantCulture);
				m_overLocation[DEFINDEX] = Convert.ToInt32(GetDefaultValue(OVER_LOC), CultureInfo.InvariantCulture);
				m_lastWeightPosition[DEFINDEX] = Convert.ToInt32(GetDefaultValue(LWPOS), CultureInfo.InvariantCulture);
				// The marker defaults stay as raw strings because they are stored in
				// machine-readable form.
				m_endCharacter[DEFINDEX] = GetDefaultValue(ENDCHAR);
				m_startCharacter[DEFINDEX] = GetDefaultValue(STARTCHAR);
				m_lastReceived[DEFINDEX] = GetDefaultValue(LASTRECEIVED); 
				m_specialIndicator[DEFINDEX] = GetDefaultValue(SPECIALINDICATOR);

				((IReloadDefaults)this).ReloadDefaults();
				// ReloadDefaults marks the object dirty, so this call comes after it; loading
				// factory values then leaves the object clean.
				MarkAsNotDirty();
			}
			catch(Exception ex)
			{
				Trace.WriteLine(ex.ToString());
			}
		}
		#endregion

		#region IChildPrint members

		string IChildPrint.GetPrintData(IPrintController pc)
		{
			// MaxPrintLength is only an initial capacity. The section and element tokens come from
			// the print controller and head the block.
			StringBuilder pd = new StringBuilder(MaxPrintLength);
			
			pd.Append(String.Format("{0}Formatting\r\n",pc.SectionToken));
			pd.Append(String.Format("{0}Formatting\r\n",pc.ElementToken));

			// Values are read through the properties, so the three marker settings print in
			// human-readable form, while the numeric settings print as raw integers.
			pd.Append(String.Format("Center of Zero Character: {0}\r\n", CenterOfZeroCharacter));
			pd.Append(String.Format("Center of Zero Location: {0}\r\n", CenterOfZeroLocation));
			pd.Append(String.Format("Overload Character: {0}\r\n", OverloadCharacter));
			pd.Append(String.Format("Overload Location: {0}\r\n", OverloadLocation));
			pd.Append(String.Format("Gross Character: {0}\r\n", GrossCharacter));
			pd.Append(String.Format("Gross Location: {0}\r\n", GrossLocation));
			pd.Append(String.Format("Net Character: {0}\r\n", NetCharacter));
			pd.Append(String.Format("Net Location: {0}\r\n", NetLocation));
			pd.Append(String.Format("Motion Character: {0}\r\n",  MotionCharacter));
			pd.Append(String.Format("Motion Location: {0}\r\n",  MotionLocation));
			pd.Append(String.Format("Primary Character: {0}\r\n", PrimaryCharacter));
			pd.Append(String.Format("Primary Location: {0}\r\n", PrimaryLocation));
			pd.Append(String.Format("Secondary Character: {0}\r\n", SecondaryCharacter));
			pd.Append(String.Format("Secondary Location: {0}\r\n", SecondaryLocation));
			pd.Append(String.Format("Negative Character: {0}\r\n", NegativeCharacter));
			pd.Append(String.Format("Negative Location: {0}\r\n", NegativeLocation));
			pd.Append(String.Format("Last Weight Position: {0}\r\n", LastWeightPosition));
			pd.Append(String.Format("End Character: {0}\r\n", EndCharacter));
			pd.Append(String.Format("Start Character: {0}\r\n", StartCharacter));
			pd.Append(String.Format("Special Indicator: {0}\r\n", SpecialIndicator));
			return pd.ToString();
		}
		#endregion

		#region IReloadDefaults Members

		void IReloadDefaults.ReloadDefaults()
		{
			// Copies each default slot into its user slot. The last-received value is not part of
			// this copy and keeps its current content.
			m_cozChar[USRINDEX] = m_cozChar[DEFINDEX];
			m_cozLocation[USRINDEX] = m_cozLocation[DEFINDEX];
			m_grossChar[USRINDEX] = m_grossChar[DEFINDEX];
			m_grossLocation[USRINDEX] = m_grossLocation[DEFINDEX];
			m_netChar[USRINDEX] = m_netChar[DEFINDEX];
			m_netLocation[USRINDEX] = m_netLocation[DEFINDEX];
			m_motionChar[USRINDEX] = m_motionChar[DEFINDEX];
			m_motionLocation[USRINDEX] = m_motionLocation[DEFINDEX];
			m_primaryChar[USRINDEX] = m_primaryChar[DEFINDEX];
			m_primaryLocation[USRINDEX] = m_primaryLocation[DEFINDEX];
			m_secondaryChar[USRINDEX] = m_secondaryChar[DEFINDEX];
			m_secondaryLocation[USRINDEX] = m_secondaryLocation[DEFINDEX];
			m_specialIndicator[USRINDEX] = m_specialIndicator[DEFINDEX];
			m_endCharacter[USRINDEX] = m_endCharacter[DEFINDEX];
			m_startCharacter[USRINDEX] = m_startCharacter[DEFINDEX];
			m_negativeChar[USRINDEX] = m_negativeChar[DEFINDEX];
			m_negativeLocation[USRINDEX] = m_negativeLocation[DEFINDEX];
			m_overChar[USRINDEX] = m_overChar[DEFINDEX];
			m_overLocation[USRINDEX] = m_overLocation[DEFINDEX];
			m_lastWeightPosition[USRINDEX] = m_lastWeightPosition[DEFINDEX];

			// Marks the object dirty because the working values may now differ from what was last
			// loaded or saved.
			MarkAsDirty();
		}

		#endregion

		#region Setup methods
		/// <summary>
		/// Each list pairs the human-readable and machine-readable value sets that the base class
		/// supplies for one key.
		/// </summary>
		private void LoadLists()
		{
			// A failure is traced and swallowed. Any list not yet built stays as it was, possibly
			// null, and the marker properties then fail when they use it.
			try
			{
				m_endCharacterList = new TextList(GetHRValue(ENDCHAR),
					GetMRValue(ENDCHAR));

				m_startCharacterList = new TextList(GetHRValue(STARTCHAR),
					GetMRValue(STARTCHAR));

				m_specialIndicatorList = new TextList(GetHRValue(SPECIALINDICATOR),
					GetMRValue(SPECIALINDICATOR));
			}
			catch(Exception ex)
			{
				Trace.WriteLine(ex.ToString());
			}
		}

		/// <summary>
		/// Lazy singleton: while an instance exists, later calls return it and ignore the document
		/// and indicator passed in.
		/// </summary>
		public static FormattingData Create(XmlDocument xmlDoc, IIndicator indicator)
		{
			if(m_singletonInstance==null)
				m_singletonInstance = new FormattingData(xmlDoc, indicator);

			return m_singletonInstance;
		}

		/// <summary>
		/// Releases only the static reference; the lookup lists are left in place until the next
		/// constructor rebuilds them.
		/// </summary>
		public void Dispose()
		{
			m_singletonInstance = null;
		}
		#endregion

		/// <summary>
		/// Reads every setting from the indicator connection into its array through the base
		/// helper, including the last-received value.
		/// </summary>
		public override bool GetFromIndicator(IIndicatorComm IndicatorComm)
		{
			LoadParmValueArray(IndicatorComm, COZ_CHAR, m_cozChar);
			LoadParmValueArray(IndicatorComm, COZ_LOC, m_cozLocation);
			LoadParmValueArray(IndicatorComm, MOTION_CHAR, m_motionChar);
			LoadParmValueArray(IndicatorComm, MOTION_LOC, m_motionLocation);
			LoadParmValueArray(IndicatorComm, GROSS_CHAR, m_grossChar);
			LoadParmValueArray(IndicatorComm, GROSS_LOC, m_grossLocation);
			LoadParmValueArray(IndicatorComm, NET_CHAR, m_netChar);
			LoadParmValueArray(IndicatorComm, NET_LOC, m_netLocation);
			LoadParmValueArray(IndicatorComm, PRI_CHAR, m_primaryChar);
			LoadParmValueArray(IndicatorComm, PRI_LOC, m_primaryLocation);
			LoadParmValueArray(IndicatorComm, SEC_CHAR, m_secondaryChar);
			LoadParmValueArray(IndicatorComm, SEC_LOC, m_secondaryLocation);
			LoadParmValueArray(IndicatorComm, NEG_CHAR, m_negativeChar);
			LoadParmValueArray(IndicatorComm, NEG_LOC, m_negativeLocation);
			LoadParmValueArray(IndicatorComm, OVER_CHAR, m_overChar);
			LoadParmValueArray(IndicatorComm, OVER_LOC, m_overLocation);
			LoadParmValueArray(IndicatorComm, LWPOS, m_lastWeightPosition);
			LoadParmValueArray(IndicatorComm, LASTRECEIVED, m_lastReceived);
			LoadParmValueArray(IndicatorComm, ENDCHAR, m_endCharacter);
			LoadParmValueArray(IndicatorComm, STARTCHAR, m_startCharacter);
			LoadParmValueArray(IndicatorComm, SPECIALINDICATOR, m_specialIndicator);

			// Always marks dirty and returns true; failures inside the base helper are not
			// reflected in the result.
			MarkAsDirty();
			return true;
		}

		/// <summary>
		/// Fills the settings from a parsed name/value dictionary. A null dictionary returns false
		/// and changes nothing.
		/// </summary>
		public override bool Load(ListDictionary dicConfig)
		{
			// The three marker keys pass their lookup list, and the numeric keys pass null.
			bool bReturn = false;

			if (dicConfig != null)
			{
				LoadParmValueArray(dicConfig, m_endCharacterList, 
					ENDCHAR, m_endCharacter); 
				LoadParmValueArray(dicConfig, m_startCharacterList, 
					STARTCHAR, m_startCharacter); 
				LoadParmValueArray(dicConfig, m_specialIndicatorList, 
					SPECIALINDICATOR, m_specialIndicator); 

				// order doesn't matter but the Config.CR file does. Best to keep same
				LoadParmValueArray(dicConfig, null, COZ_CHAR, m_cozChar);
				// Passing null for the list means the value is taken without any list translation.
				LoadParmValueArray(dicConfig, null, COZ_LOC, m_cozLocation);
				LoadParmValueArray(dicConfig, null, OVER_CHAR, m_overChar);
				LoadParmValueArray(dicConfig, null, OVER_LOC, m_overLocation);
				LoadParmValueArray(dicConfig, null, MOTION_CHAR, m_motionChar);
				LoadParmValueArray(dicConfig, null, MOTION_LOC, m_motionLocation);
				LoadParmValueArray(dicConfig, null, GROSS_CHAR, m_grossChar);
				LoadParmValueArray(dicConfig, null, GROSS_LOC, m_grossLocation);
				LoadParmValueArray(dicConfig, null, NET_CHAR, m_netChar);
				LoadParmValueArray(dicConfig, null, NET_LOC, m_netLocation);
				LoadParmValueArray(dicConfig, null, PRI_CHAR, m_primaryChar);
				LoadParmValueArray(dicConfig, null, PRI_LOC, m_primaryLocation);
				LoadParmValueArray(dicConfig, null, SEC_CHAR, m_secondaryChar);
				LoadParmValueArray(dicConfig, null, SEC_LOC, m_secondaryLocation);
				LoadParmValueArray(dicConfig, null, NEG_CHAR, m_negativeChar);
				LoadParmValueArray(dicConfig, null, NEG_LOC, m_negativeLocation);
				LoadParmValueArray(dicConfig, null, LWPOS, m_lastWeightPosition);
				LoadParmValueArray(dicConfig, null, LASTRECEIVED, m_lastReceived);

				// A successful load leaves the object clean, since the values now match their
				// source.
				MarkAsNotDirty();
				bReturn = true;
			}
			// True only when a dictionary was supplied.
			return bReturn;
		}

		public int CenterOfZeroCharacter
		{
			get
			{ 
				return m_cozChar[USRINDEX];
			}
			set
			{ 
				// Character codes must be 1 through 255. For example, 0 throws and 255 is
				// accepted, and a rejected value leaves the stored value and the dirty state
				// unchanged.
				if(value < 1 || value > 255)
					throw new ArgumentOutOfRangeException("Value out of range");

				m_cozChar[USRINDEX] = value;
				MarkAsDirty();
			}
		}

		public int CenterOfZeroLocation
		{
			get
			{ 
				return m_cozLocation[USRINDEX];
			}
			set
			{ 
				// Locations must be 0 through 63. For example, 64 throws and 63 is accepted.
				if(value < 0 || value > 63)
					throw new ArgumentOutOfRangeException("Value out of range");

				m_cozLocation[USRINDEX] = value;
				MarkAsDirty();
			}
		}

		public string EndCharacter
		{
			get
			{
				// The stored value is machine-readable; the getter translates it into the
				// human-readable form.
				return m_endCharacterList.GetHumanReadable(m_endCharacter[USRINDEX]);
			}
			set
			{ 
				// Translates the human-readable input into the machine-readable form that is
				// stored. An empty result means the list did not accept the value, and the setter
				// throws.
				string hrString = m_endCharacterList.GetMachineReadable(value);
				if(hrString.Length > 0)
				{
					m_endCharacter[USRINDEX] = hrString;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		/// <summary>
		/// Maps the stored mnemonic to its ASCII control code: CR is 13, LF is 10, FF is 12, STX is
		/// 2, SOH is 1 and ETX is 3. The match is case-sensitive, and any other value, including
		/// null, gives 0.
		/// </summary>
		public int EndCharacterAsciiValue
		{
			get
			{
				if(m_endCharacter[USRINDEX] == "CR")
					return 13;
				if(m_endCharacter[USRINDEX] == "STX")
					return 2;
				if(m_endCharacter[USRINDEX] == "SOH")
					return 1;
				if(m_endCharacter[USRINDEX] == "LF")
					return 10;
				if(m_endCharacter[USRINDEX] == "FF")
					return 12;
				if(m_endCharacter[USRINDEX] == "ETX")
					return 3;
				return 0;
			}
		}

		/// <summary>
		/// Exposes the shared static list so callers can offer the valid human-readable choices.
		/// </summary>
		public static TextList EndCharacterList
		{
			get
			{
				return m_endCharacterList;
			}
		}

		public int GrossCharacter
		{
			get
			{ 
				return m_grossChar[USRINDEX];
			}
			set
			{ 
				// Same 1 to 255 rule as the other character codes.
				if(value < 1 || value > 255)
					throw new ArgumentOutOfRangeException("Value out of range");

				m_grossChar[USRINDEX] = value;
				MarkAsDirty();
			}
		}

		public int GrossLocation
		{
			get
			{ 
				return m_grossLocation[USRINDEX];
			}
			set
			{ 
				// Same 0 to 63 rule as the other locations.
				if(value < 0 || value > 63)
					throw new ArgumentOutOfRangeException("Value out of range");

				m_grossLocation[USRINDEX] = value;
				MarkAsDirty();
			}
		}

		/// <summary>
		/// Read-only; it is set only by Load, GetFromIndicator or the defaults. Each literal
		/// "&lt;CR&gt;" token becomes a carriage return, so "1234&lt;CR&gt;" returns "1234\r", and
		/// null returns an empty string.
		/// </summary>
		public string LastReceieved
		{
			get
			{
				string s = m_lastReceived[USRINDEX];
				if(s != null)
					return s.Replace("<CR>", "\r");
				return "";
			}
		}

		public int LastWeightPosition
		{
			get
			{ 
				return m_lastWeightPosition[USRINDEX];
			}
			set
			{ 
				// Uses the same 0 to 63 range as the location settings.
				if(value < 0 || value > 63)
					throw new ArgumentOutOfRangeException("Value out of range");

				m_lastWeightPosition[USRINDEX] = value;
				MarkAsDirty();
			}
		}

		public int MotionCharacter
		{
			get
			{ 
				return m_motionChar[USRINDEX];
			}
			set
			{ 
				// Character range 1 to 255, checked before the store so that an invalid value
				// never reaches the user slot.
				if(value < 1 || value > 255)
					throw new ArgumentOutOfRangeException("Value out of range");

				m_motionChar[USRINDEX] = value;
				MarkAsDirty();
			}
		}

		public int MotionLocation
		{
			get
			{ 
				return m_motionLocation[USRINDEX];
			}
			set
			{ 
				// Location range 0 to 63; an out-of-range value throws before anything changes.
				if(value < 0 || value > 63)
					throw new ArgumentOutOfRangeException("Value out of range");

				m_motionLocation[USRINDEX] = value;
				MarkAsDirty();
			}
		}

		public int NegativeCharacter
		{
			get
			{ 
				return m_negativeChar[USRINDEX];
			}
			set
			{ 
				// Character range 1 to 255, the same rule as every other flag character.
				if(value < 1 || value > 255)
					throw new ArgumentOutOfRangeException("Value out of range");

				m_negativeChar[USRINDEX] = value;
				MarkAsDirty();
			}
		}

		public int NegativeLocation
		{
			get
			{ 
				return m_negativeLocation[USRINDEX];
			}
			set
			{ 
				// Location range 0 to 63.
				if(value < 0 || value > 63)
					throw new ArgumentOutOfRangeException("Value out of range");

				m_negativeLocation[USRINDEX] = value;
				MarkAsDirty();
			}
		}

		public int NetCharacter
		{
			get
			{ 
				return m_netChar[USRINDEX];
			}
			set
			{ 
				// Character range 1 to 255.
				if(value < 1 || value > 255)
					throw new ArgumentOutOfRangeException("Value out of range");

				m_netChar[USRINDEX] = value;
				MarkAsDirty();
			}
		}

		public int NetLocation
		{
			get
			{ 
				return m_netLocation[USRINDEX];
			}
			set
			{ 
				// Location range 0 to 63.
				if(value < 0 || value > 63)
					throw new ArgumentOutOfRangeException("Value out of range");

				m_netLocation[USRINDEX] = value;
				MarkAsDirty();
			}
		}

		public int OverloadCharacter
		{
			get
			{ 
				return m_overChar[USRINDEX];
			}
			set
			{ 
				// Character range 1 to 255.
				if(value < 1 || value > 255)
					throw new ArgumentOutOfRangeException("Value out of range");

				m_overChar[USRINDEX] = value;
				MarkAsDirty();
			}
		}

		public int OverloadLocation
		{
			get
			{ 
				return m_overLocation[USRINDEX];
			}
			set
			{ 
				// Location range 0 to 63.
				if(value < 0 || value > 63)
					throw new ArgumentOutOfRangeException("Value out of range");

				m_overLocation[USRINDEX] = value;
				MarkAsDirty();
			}
		}

		public int PrimaryCharacter
		{
			get
			{ 
				return m_primaryChar[USRINDEX];
			}
			set
			{ 
				// Character range 1 to 255.
				if(value < 1 || value > 255)
					throw new ArgumentOutOfRangeException("Value out of range");

				m_primaryChar[USRINDEX] = value;
				MarkAsDirty();
			}
		}

		public int PrimaryLocation
		{
			get
			{ 
				return m_primaryLocation[USRINDEX];
			}
			set
			{ 
				// Location range 0 to 63.
				if(value < 0 || value > 63)
					throw new ArgumentOutOfRangeException("Value out of range");

				m_primaryLocation[USRINDEX] = value;
				MarkAsDirty();
			}
		}

		public int SecondaryCharacter
		{
			get
			{ 
				return m_secondaryChar[USRINDEX];
			}
			set
			{ 
				// Character range 1 to 255.
				if(value < 1 || value > 255)
					throw new ArgumentOutOfRangeException("Value out of range");

				m_secondaryChar[USRINDEX] = value;
				MarkAsDirty();
			}
		}

		public int SecondaryLocation
		{
			get
			{ 
				return m_secondaryLocation[USRINDEX];
			}
			set
			{ 
				// Location range 0 to 63.
				if(value < 0 || value > 63)
					throw new ArgumentOutOfRangeException("Value out of range");

				m_secondaryLocation[USRINDEX] = value;
				MarkAsDirty();
			}
		}

		/// <summary>
		/// Returns the special indicator list, which is the list used to validate SpecialIndicator.
		/// </summary>
		public static TextList SpecialCharacterList
		{
			get
			{
				return m_specialIndicatorList;
			}
		}

		public string SpecialIndicator
		{
			get
			{
				// Translates the stored machine-readable value for display.
				return m_specialIndicatorList.GetHumanReadable(m_specialIndicator[USRINDEX]);
			}
			set
			{ 
				// An empty translation means the input is not in the list, so the setter throws
				// and the stored value is kept.
				string hrString = m_specialIndicatorList.GetMachineReadable(value);
				if(hrString.Length > 0)
				{
					m_specialIndicator[USRINDEX] = hrString;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		/// <summary>
		/// Uses the same mnemonic table as EndCharacterAsciiValue; for example, "STX" gives 2 and
		/// an unknown or null value gives 0.
		/// </summary>
		public int StartCharacterAsciiValue
		{
			get
			{
				if(m_startCharacter[USRINDEX] == "CR")
					return 13;
				if(m_startCharacter[USRINDEX] == "STX")
					return 2;
				if(m_startCharacter[USRINDEX] == "SOH")
					return 1;
				if(m_startCharacter[USRINDEX] == "LF")
					return 10;
				if(m_startCharacter[USRINDEX] == "FF")
					return 12;
				if(m_startCharacter[USRINDEX] == "ETX")
					return 3;
				return 0;
			}
		}

		public string StartCharacter
		{
			get
			{
				// Same translation pattern as EndCharacter, but backed by the start character
				// list.
				return m_startCharacterList.GetHumanReadable(m_startCharacter[USRINDEX]);
			}
			set
			{ 
				// Stores the machine-readable form when the list recognizes the input, and
				// otherwise throws without changing anything.
				string hrString = m_startCharacterList.GetMachineReadable(value);
				if(hrString.Length > 0)
				{
					m_startCharacter[USRINDEX] = hrString;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		/// <summary>
		/// Shared static list holding the valid start character choices.
		/// </summary>
		public static TextList StartCharacterList
		{
			get
			{
				return m_startCharacterList;
			}
		}
	}
}
