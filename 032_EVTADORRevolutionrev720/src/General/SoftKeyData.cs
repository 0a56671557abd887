// From 033_EVTADORRevolutionrev820v314/src/General/SoftKeyData.cs, namespace renamed (and two usings of namespaces that exist nowhere dropped).
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Globalization;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using System.Xml;

using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev720.Base;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev720.General
{
    /// <summary>
    /// Holds the softkey assignments (SK#1..SK#32) and the user softkey texts (SKT#1..SKT#10) of
    /// one indicator, created once through Create.
    /// </summary>
    public sealed class SoftKeyData : IndicatorChildBase , IChildPrint , IDisposable   
    {
        //***Instance Variables

        #region Constants
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='Softkeys']";

        private static SoftKeyData m_singletonInstance = null;

        // Index to insert new values at.
        private int m_insertIndex;

        public const int MAX_USER_DEFINED_SOFTKEYS = 10;
        public const int MAX_DEFINED_SOFTKEYS = 32;

        public const string SOFTKEY_COMMAND = "SK#";
        public const string USERSOFTKEY_COMMAND = "SKT#";
        #endregion

        private SoftKeyData(XmlDocument xmlDoc, Indicator indicator) : base(xmlDoc, XPATH, indicator , MAX_USER_DEFINED_SOFTKEYS)
        {
        }

        // Make the class invocable from the outside w/o instancing.
        public static SoftKeyData Create( XmlDocument xmlDoc ,  Indicator indicator)
        {
            // Only the first call builds the instance; later calls return it and ignore their
            // arguments until Dispose clears it.
            if (m_singletonInstance == null)
            {
                m_singletonInstance = new SoftKeyData(xmlDoc , indicator);
            }
            return m_singletonInstance;
        }
		#region ================= Protected methods
		protected override void LoadXMLParameters() 
		{
			int count;
			string key;
			SerialCommandString commandString;
			SerialCommandList listCommand;

			/// ***There are some assumptions here. It assume that all entries are
			/// Repated for "SoftKeys". It also expects that they are in order and
			/// and all present.

			// Load the user defined softkeys.
			for (count = 0; count < MAX_USER_DEFINED_SOFTKEYS; ++count)
			{
				// Fill in the SoftKeyAssocation
				key = USERSOFTKEY_COMMAND + (count + 1).ToString();
				commandString = new SerialCommandString(key, ConfigDoc, XPATH, Indicator);
				Parameters.Add(key , commandString);
			}

			// Load the defined softkeys. Note that the existing and new types differ in config.

			// Load the first well known type.
			key = SOFTKEY_COMMAND + 1;
			listCommand = new SerialCommandList(key, ConfigDoc, XPATH, Indicator);
			Parameters.Add(key , listCommand);

			// Use its list for the rest.
			TextList values = listCommand.ParameterList;
			// Starts at 1 because SK#1 was added above; SK#2..SK#32 reuse its choice list instead
			// of reading their own.
			for (count = 1; count < MAX_DEFINED_SOFTKEYS; ++count)
			{
				key = SOFTKEY_COMMAND + (count + 1).ToString();
				listCommand = new SerialCommandList(key ,values , ConfigDoc ,  XPATH, Indicator);
				Parameters.Add(key , listCommand);
			}
		}

		protected override bool SendToIndicatorImpl(IIndicatorComm IndicatorComm,
			DownloadErrorHandlerCallback callbackFunc)
		{
			string key;

			// User texts go out first, then SK#1..SK#32 in number order; the first failed send
			// stops the rest and returns false.
			for (int count = 0; count < MAX_USER_DEFINED_SOFTKEYS; ++count)
			{
				// Fill in the SoftKeyAssocation
				key = USERSOFTKEY_COMMAND + (count + 1).ToString();
                SerialCommandBase command = (SerialCommandBase)Parameters[key];
                if (!command.SendToIndicator(IndicatorComm, callbackFunc))
				{
					return false;
				}
			}
			for (int count = 0; count < MAX_DEFINED_SOFTKEYS; ++count)
			{
				key = SOFTKEY_COMMAND + (count + 1).ToString();
                SerialCommandBase command = (SerialCommandBase)Parameters[key];
                if (!command.SendToIndicator(IndicatorComm, callbackFunc))
				{
					return false;
				}
			}
			return true;
		}

		protected override void LoadImpl(ListDictionary dicConfig) 
		{
			if (dicConfig != null)
			{
				// Recounted on every load: each SK# entry whose value is neither empty nor "NONE"
				// (any case) moves the insert point by one.
				m_insertIndex = 0;

				// Each command will config itself.
				foreach (DictionaryEntry entry in Parameters)
				{
                    SerialCommandBase command = (SerialCommandBase)entry.Value;
					command.Load(dicConfig);

					// Check for empty softkeys.
					if (command.EDPCommand.StartsWith(SOFTKEY_COMMAND))
					{
						SerialCommandList commandList = (SerialCommandList)command;

						// Don't count's "NONE".
						if (commandList.Value.ToString().Length > 0 &&
							string.Compare(commandList.Value.ToString(), "NONE", true) != 0)
						{
							++m_insertIndex;
						}
					}
				}
				// A fresh load matches the settings, so it does not count as an unsaved change.
				MarkAsNotDirty();
			}
		}
		#endregion

		#region ================= Public Methods
		// We know this is a printable item.
		#region IChildPrint Members
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			StringBuilder output = new StringBuilder(MaxPrintLength);

			output.Append(pc.SectionToken + "SoftKey Settings\r\n");

			for (int count = 0; count < MAX_DEFINED_SOFTKEYS; ++count)
			{
				string key = SOFTKEY_COMMAND + (count + 1).ToString();
                
				SerialCommandList input = (SerialCommandList)Parameters[key];
                // Unassigned keys, whose machine value starts with "NONE", are left out of the
                // printout; every user text line is printed.
                if ((input != null) && (!input.MachineValue.StartsWith("NONE")))
				{
					output.Append("SoftKey #" + (count + 1).ToString() + ": " +
						input.ToString());
					output.Append("\r\n");
				}
			}

			for (int count = 0; count < MAX_USER_DEFINED_SOFTKEYS; ++count)
			{
				// Fill in the SoftKeyAssocation
				string key = USERSOFTKEY_COMMAND + (count + 1).ToString();
				SerialCommandString input = (SerialCommandString)Parameters[key];
				if (input != null)
				{
					output.Append("SoftKey Text #" + (count + 1).ToString() + ": " +
						input.ToString());
					output.Append("\r\n");
				}
		
			}
			output.Append("\r\n");
			return output.ToString();
		}
		#endregion
		#endregion

		public void Dispose() 
		{
			// Clears the shared instance so the next Create builds a new one.
			m_singletonInstance  = null;
		}

		#region ================= Add/Swap/Remove
		// Note: These items are an array . Hence, they must be treated as such,
		// when moved , and updated with each move. So , this is all here, the list
		// item just puts the item into a well known state (None).
		public bool SwapSoftKeys(string commandOne, string commandTwo)
		{
			// Only SK# entries can swap; SKT# texts or unknown keys return false and nothing
			// changes.
			if (commandOne.StartsWith(SOFTKEY_COMMAND) && commandTwo.StartsWith(SOFTKEY_COMMAND))
			{
				SerialCommandList One,Two;
				One = Parameters[commandOne] as SerialCommandList;
				Two = Parameters[commandTwo] as SerialCommandList;
				if (One != null && Two != null)
				{
					// Values are exchanged as strings, so each entry keeps its own key and list.
					string value = One.Value.ToString();
					One.Value = Two.Value.ToString();
					Two.Value = value;
					
					return true;
				}
				return false;
				
			}
			return false;
		}

		public bool SwapSoftKeys(int indexFrom, int indexTo)
		{
			SerialCommandList One,Two;
			// Indexes are 1-based softkey numbers; an index outside 1..32 finds no entry and
			// returns false.
			One = Parameters[SOFTKEY_COMMAND + indexFrom.ToString()] as SerialCommandList;
			Two = Parameters[SOFTKEY_COMMAND + indexTo.ToString()] as SerialCommandList;
			if (One != null && Two != null)
			{
				string value = One.Value.ToString();
				One.Value = Two.Value.ToString();
				Two.Value = value;

				return true;
			}
			return false;
		}

		/// <summary>
		/// Fills the next free slot: with 3 keys assigned the value goes to SK#4. The counter is
		/// not checked against 32.
		/// </summary>
		public SerialCommandList AddSoftkey(string humanReadableListValue)
		{
			// Value is the human readable form.
			SerialCommandList command = (SerialCommandList)Parameters[SOFTKEY_COMMAND + (m_insertIndex+1).ToString(CultureInfo.InvariantCulture)];
			command.Value = humanReadableListValue;
			++m_insertIndex;
			return command;
		}
		
		public void RemoveSoftkey(SerialCommandList command)
		{
			// Skips the 3-character "SK#" prefix, so "SK#5" gives 5.
			int commandPos = int.Parse(command.EDPCommand.Substring(3), CultureInfo.InvariantCulture);

			// Bubbles the removed value up one slot at a time; at count 32 the swap with SK#33
			// finds no entry and does nothing. Example: removing SK#5 moves SK#6..SK#32 down one
			// place.
			for (int count = commandPos; count < MAX_DEFINED_SOFTKEYS ; ++count)
			{
				SwapSoftKeys(count ,count+1);
			}

			SerialCommandBase tempCommand = (SerialCommandBase)Parameters[SOFTKEY_COMMAND +
											MAX_DEFINED_SOFTKEYS.ToString()];
			// The removed value now sits in the last slot; this overwrites it so the slot is
			// empty.
			tempCommand.Value = "None";
			--m_insertIndex;
		}
		#endregion

		#region Public Properties
		public int MaxSoftkeys
		{
			get{return MAX_DEFINED_SOFTKEYS;}
		}

		public int MaxUserSoftkeys
		{
			get
			{
				return MAX_USER_DEFINED_SOFTKEYS;
			}
		}
		#endregion
	}
}
