/*
 * Holds one indicator macro's settings, a start-batch on/off value and 30 macro keys, and converts
 * them between the indicator's command text and user-visible form. Values arrive from a
 * configuration dictionary (Load) or straight from the indicator (GetFromIndicator). They are
 * edited through StartBatch, the indexer and the key reordering methods, and leave as command
 * lines (GetConfigData) or printable text (GetPrintData). Every command name is built from the
 * zero-based macro index, so index 0 uses the MACRO1. prefix with keys K01 to K30.
 */
using System;
using System.Xml;
using System.Text;
using System.Collections.Specialized;

using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev710 {
	/// <summary>
	/// A class for storing the Macros related data for a Revolution indicator
	/// </summary>
	public class Macro : IndicatorChildBase, EVTADOR.Revolution.Interfaces.IReloadDefaults, EVTADOR.Revolution.Interfaces.IChildPrint {

		private const string XPATH  = @"//Revolution/Indicator/Dataset[@type='Macro']";
		/// <summary>
		/// Zero-based; GetEDPCommand adds one to form the command prefix.
		/// </summary>
		private int m_macroIndex;

		/// <summary>
		/// Static, so all Macro instances share one pair of lists, and each constructor replaces
		/// them through LoadLists.
		/// </summary>
		private static TextList m_typeList;
		private static TextList m_onOffList;

		private const int MAX_MACRO_KEYS = 30;
		// Setup
		private const string STARTBATCH = "STRTBAT";

		private string[] m_startBatch = new string[2];	// 0->usr,1->def
		private MacroKey[] m_macros = new MacroKey[MAX_MACRO_KEYS];

		//***********************************************************************************
		//
		//***********************************************************************************
		public Macro(int macroIndex, XmlDocument xmlDoc, Indicator indicator)
			: base (xmlDoc, XPATH, indicator)
		{
			// Order matters here. The lists must exist before CreateMyChildren hands m_typeList to
			// each key, and LoadFactoryDefaults runs last because ReloadDefaults rebuilds the keys
			// and copies the default start-batch value.
			m_macroIndex = macroIndex;
			LoadLists();
			CreateMyChildren();
			LoadFactoryDefaults();
		}

		//***********************************************************************************
		//
		//***********************************************************************************
		protected internal override string GetConfigData ()
		{
			StringBuilder sb = new StringBuilder(MaxDataLength);

			// For m_macroIndex 1, the output starts with MACRO2.STRTBAT= and the user value, then
			// continues with thirty lines MACRO2.K01= through MACRO2.K30=, each ending in CR LF.
			string Command = GetEDPCommand(m_macroIndex);

			sb.Append(Command);
			sb.Append(STARTBATCH);
			sb.Append("=");
			sb.Append(m_startBatch[USRINDEX]);
			sb.Append("\r\n");

			for(int i = 0; i < MAX_MACRO_KEYS; i ++)
			{
				sb.Append(Command);
				sb.Append(GetEDPKeyCommand(i+1));
				sb.Append("=");
				sb.Append(m_macros[i].GetEDPCommandText());
				sb.Append("\r\n");
			}

			return sb.ToString();
		}

		//***********************************************************************************
		//
		//***********************************************************************************
		protected internal override string ObjectName ()
		{
			return "Macros Data";
		}
		//***********************************************************************************
		//
		//***********************************************************************************
		protected override void CreateMyChildren(XmlDocument xmlDoc)
		{
		}

		//***********************************************************************************
		//
		//***********************************************************************************
		protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
		{
		}

		//***********************************************************************************
		//
		//***********************************************************************************
		private void CreateMyChildren()
		{
			// create the 30 MacroKey entries for the internal array and load the defaults for each
			string macroDefault = GetDefaultValue( GetEDPCommand(0) + GetEDPKeyCommand(1));
			// Every key of every macro starts from the single default looked up for MACRO1.K01,
			// and each key gets its own MacroKey object.
			for ( int i = 0; i < MAX_MACRO_KEYS; i ++ )
			{
				m_macros[i] = new MacroKey (macroDefault, m_typeList);
			}
		}

		//***********************************************************************************
		//
		//***********************************************************************************
		private void LoadFactoryDefaults ()
		{
			// grab the default and store them where they belong

			m_startBatch[DEFINDEX] = GetDefaultValue(GetEDPCommand(m_macroIndex) + STARTBATCH);

			// ReloadDefaults marks the object dirty; the following MarkAsNotDirty leaves a newly
			// built macro clean.
			ReloadDefaults();

			MarkAsNotDirty();
		}
		//***********************************************************************************
		//
		//***********************************************************************************
		private string GetEDPCommand (int macroIndex)
		{
			// the macros commands are 1 based, and talk to MACRO1-MACRO4 respectively
			return ("MACRO" + (macroIndex + 1).ToString() + ".");
		}
		//***********************************************************************************
		//
		//***********************************************************************************
		private string GetEDPKeyCommand (int keyIndex)
		{
			// The 00 format pads to two digits: key 1 gives K01 and key 30 gives K30.
			return ("K" + keyIndex.ToString("00"));
		}
		//***********************************************************************************
		//
		//***********************************************************************************
		private void LoadLists()
		{
			// The key type list is always taken from MACRO1.K01, whatever this macro's index. The
			// start-batch list comes from this macro's own STRTBAT entry.
			m_typeList = CreateTextList(GetEDPCommand(0) + GetEDPKeyCommand(1));
			m_onOffList = CreateTextList(GetEDPCommand(m_macroIndex) + STARTBATCH);
		}
		//***********************************************************************************
		//
		//***********************************************************************************
		public void ReloadDefaults( )
		{
			// Discards user edits: the start-batch value reverts to its stored default, and all 30
			// keys are replaced by fresh default keys.
			m_startBatch[USRINDEX] = m_startBatch[DEFINDEX];

			// reload all the individual keys
			CreateMyChildren();

			MarkAsDirty();
		}

		//***********************************************************************************
		//
		//***********************************************************************************
		public string GetPrintData(EVTADOR.Revolution.Interfaces.IPrintController pc)
		{
			StringBuilder sb = new StringBuilder (MaxPrintLength);

			// Shown one-based, so index 0 prints as Macro #1, matching the command prefix.
			sb.Append(pc.ElementToken + "Macro #" + (m_macroIndex+1).ToString() + "\r\n");
			sb.Append("Start Batch: " + StartBatch + "\r\n");
			for(int i = 0; i < MAX_MACRO_KEYS; i ++)
			{
				sb.Append("Macro Key #");
				sb.Append(i+1);
				sb.Append(": ");
				sb.Append(m_macros[i].GetEDPCommandText());
				sb.Append("\r\n");
			}
			sb.Append("\r\n");

			return (sb.ToString());
		}

		//***********************************************************************************
		//
		//***********************************************************************************
		public override bool Load(ListDictionary dicConfig)
		{
			bool ret = false;

			// A null dictionary loads nothing and returns false.
			if ( dicConfig != null)
			{
				string command = GetEDPCommand(m_macroIndex);
				LoadParmValueArray (dicConfig, m_onOffList, command + STARTBATCH, m_startBatch);
				for ( int i = 0; i < MAX_MACRO_KEYS; i ++ )
				{
					string keyCmd = command + GetEDPKeyCommand(i+1);
					// Keys missing from the dictionary, or holding only whitespace, keep their
					// current value.
					object val = dicConfig[keyCmd];
					if (val != null)
					{
						string data = val.ToString();
						if (data != null)
						{
							data = data.Trim();
							if (data.Length > 0)
							{
								m_macros[i].LoadFromEDPCommandText(data);
							}
						}
					}
				}
				// The object now matches the loaded configuration, so it is marked clean.
				MarkAsNotDirty ();
				ret = true;
			}	// if valid dictionary
			return (ret);
		}

		//***********************************************************************************
		//
		//***********************************************************************************
		public override bool GetFromIndicator(EVTADOR.Revolution.Interfaces.IIndicatorComm IndicatorComm)
		{
			string Command = GetEDPCommand(m_macroIndex);
			LoadParmValueArray (IndicatorComm, Command + STARTBATCH, m_startBatch);
			for ( int i = 0; i < MAX_MACRO_KEYS; i ++)
			{
				string sCommand = Command + GetEDPKeyCommand(i+1);
				// Only the text before the first CR is kept. A key is replaced only when
				// IsValidResponse accepts that text; otherwise the key keeps its earlier value.
				string data = IndicatorComm.GetData(sCommand, false, true).Trim();
				int eolIndex = data.IndexOf("\r");
				string sResponse = (eolIndex >= 0) ? data.Substring(0, eolIndex) : data;
				if (IsValidResponse(sResponse))
				{
					m_macros[i].LoadFromEDPCommandText (sResponse);
				}
			}
			// Unlike Load, data read from the indicator marks the object dirty. The method returns
			// true even if no key was accepted.
			MarkAsDirty ();
			return (true);
		}

		//***********************************************************************************
		//
		//***********************************************************************************
		public void SwapMacroKeys ( int FromIndex, int ToIndex)
		{
			// Example: swapping 2 and 5 puts a clone of key 2 at index 5 and the former key-5
			// object at index 2. Indexes outside 0 to 29 throw IndexOutOfRangeException.
			MacroKey macro = m_macros[FromIndex].Clone();
			m_macros[FromIndex] = m_macros[ToIndex];
			m_macros[ToIndex] = macro;
		}
		//***********************************************************************************
		//
		//***********************************************************************************
		public void MoveMacroKeys (int FromIndex, int ToIndex)
		{
			// Moves one key and shifts the keys in between by one place. With keys A B C D,
			// FromIndex 3 and ToIndex 1 put D at 1 and carry B to 2 and C to 3, giving A D B C.
			// FromIndex 1 and ToIndex 3 give A C D B. Equal indexes leave the order unchanged.
			MacroKey tgtMacro = m_macros[ToIndex].Clone();
			
			// move the macros we are interested in
			m_macros[ToIndex] = m_macros[FromIndex];
			if (FromIndex > ToIndex)
			{
				// going towards the beginning
				for ( int i = ToIndex+1; i <= FromIndex; i ++)
				{
					MacroKey t = m_macros[i].Clone();
					m_macros[i] = tgtMacro;
					tgtMacro = t;
				}
			}
			else
			{
				// going towards the end
				for (int i = ToIndex-1; i >= FromIndex; i --)
				{
					MacroKey t = m_macros[i].Clone();
					m_macros[i] = tgtMacro;
					tgtMacro = t;
				}
			}
		}

		//***********************************************************************************
		//
		//***********************************************************************************
		public void CopyInto ( Macro macro)
		{
			// StartBatch goes through the human-readable form and back, so the setter throws
			// ApplicationException if the source value has no entry in the shared on/off list.
			// Each key is cloned, so the two macros share no MacroKey objects.
			this.StartBatch = macro.StartBatch;
			for (int i = 0; i < MAX_MACRO_KEYS; i ++)
			{
				this[i] = macro[i].Clone();
			}
		}
		//
		// Public Properties
		//
		//***********************************************************************************
		//
		//***********************************************************************************
		public int MacroIndex
		{
			get {return m_macroIndex;}
		}

		//***********************************************************************************
		//
		//***********************************************************************************
		public TextList MacroKeyList
		{
			get {return m_typeList;}
		}

		//***********************************************************************************
		//
		//***********************************************************************************
		public TextList StartBatchList
		{
			get {return m_onOffList;}
		}
		//***********************************************************************************
		//
		//***********************************************************************************
		public MacroKey this [int index]
		{
			get {return m_macros[index]; }
			set {
				// Assigning a key through the indexer marks the macro dirty.
				m_macros[index] = value;
				MarkAsDirty();
			}
		}
		//***********************************************************************************
		//	Setup Properties
		//***********************************************************************************
		public string StartBatch
		{
			get
			{
				return m_onOffList.GetHumanReadable(m_startBatch[USRINDEX]);
			}
			set
			{
				// An empty machine value means the text is not in the on/off list. The value is
				// then rejected with ApplicationException, and the stored value is unchanged.
				string machineValue = m_onOffList.GetMachineReadable(value);
				if ( machineValue.Length > 0)
				{
					m_startBatch[USRINDEX] = machineValue;
					MarkAsDirty();
				}
				else
				{
					throw new ApplicationException("Value out of range");
				}
			}
		}
		//***********************************************************************************
		//
		//***********************************************************************************
		public static int MaxMacroKeys
		{
			get { return MAX_MACRO_KEYS;}
		}

		//
		// End Public Properties
		//
	}

}
