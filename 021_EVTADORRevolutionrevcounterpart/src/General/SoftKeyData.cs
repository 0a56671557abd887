/*
 * Keeps one shared set of twelve softkey list commands, SK#1 to SK#12, read from the Softkeys
 * dataset of the configuration XML. Loading records the first empty or "NONE" slot in
 * m_insertIndex. AddSoftkey fills that slot and advances the index, and RemoveSoftkey moves it
 * back after shifting later keys down one place. Swaps exchange the stored values as strings, so
 * keys keep their names and only their contents move. The set is sent to the indicator in key
 * order and printed without unused keys.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Text;
using System.Xml;
using System.Xml.XPath;
using System.Globalization;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.revcounterpart.Base;

namespace EVTADOR.Revolution.revcounterpart.General
{
	/// <summary>
	/// A singleton class that encapsulates all Softkey data.
	/// </summary>
	public sealed class SoftKeyData : IndicatorChildBase, IChildPrint, IDisposable
	{
		#region private configuration
		private const string XPATH = "//Revolution/Indicator/Dataset[@type='Softkeys']";
		/// <summary>
		/// Create returns this instance on every later call and ignores its new arguments; Dispose
		/// clears it so the next Create builds a fresh one.
		/// </summary>
		private static SoftKeyData m_singletonInstance = null;
		/// <summary>
		/// 0-based index of the next free slot, which fills key "SK#" + (m_insertIndex + 1); 12
		/// means load found no free slot.
		/// </summary>
		private int m_insertIndex;
		#endregion private configuration

		#region public declarations
		public const int MAX_DEFINED_SOFTKEYS = 12;
		public const string SOFTKEY_COMMAND = "SK#";
		#endregion public declarations

		#region properties
		public int MaxSoftkeys { get { return MAX_DEFINED_SOFTKEYS; } }
		#endregion properties

		#region constructors

		private SoftKeyData(XmlDocument xmlDoc, Indicator indicator)
			: base(xmlDoc, XPATH, indicator, 10)
		{
		}

		public static SoftKeyData Create(XmlDocument xmlDoc, Indicator indicator)
		{
			if (m_singletonInstance == null)
			{
				m_singletonInstance = new SoftKeyData(xmlDoc, indicator);
			}
			return m_singletonInstance;
		}
		#endregion constructors

		#region protected methods
		/// <summary>
		/// initialize the variables for the configuration object
		/// </summary>
		protected override void LoadXMLParameters()
		{
			string lable = "SK#1";
			SerialCommandList aParameter = new SerialCommandList(lable, ConfigDoc, XPATH, Indicator);	// create the "prototype" command datagram
			Parameters.Add(lable, aParameter);
			// SK#2 to SK#12 are built from this prototype's parameter list, so every key offers
			// the choices read for SK#1.
			TextList indList = aParameter.ParameterList;

			//create the parameters list by cloning the prototype command datagram
			for (int index = 1; index < MAX_DEFINED_SOFTKEYS; index++)
			{
				lable = String.Format("SK#{0}", index + 1);
				aParameter = new SerialCommandList(lable, indList, ConfigDoc, XPATH, Indicator);
				Parameters.Add(lable, aParameter);
			}
		}

		protected override bool SendToIndicatorImpl(IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc)
		{
			// Sends SK#1 to SK#12 in order, stopping with false at the first failure.
			for (int index = 0; index < MAX_DEFINED_SOFTKEYS; index++)
			{
				string command = String.Format("SK#{0}", index + 1);
				if (((SerialCommandBase)Parameters[command]).SendToIndicator(IndicatorComm, callbackFunc) == false)
					return false;
			}
			return true;
		}

		protected override void LoadImpl(ListDictionary dicConfig)
		{
			// check configuration
			if (dicConfig != null)
			{
				// Records the first key whose value is empty or "NONE" (compared case-insensitively),
				// less one. AddSoftkey fills that free slot, which the soft key list shows next.
				m_insertIndex = MAX_DEFINED_SOFTKEYS;
				foreach (DictionaryEntry entry in Parameters)
				{
					SerialCommandBase aParameter = (SerialCommandBase)entry.Value;

					//load commands from file
					aParameter.Load(dicConfig);

					// Only entries whose command starts with "SK#" are considered.
					if (aParameter.EDPCommand.StartsWith(SOFTKEY_COMMAND))
					{
						SerialCommandList commandList = (SerialCommandList)aParameter;
						if (commandList.Value.ToString().Length == 0
							|| String.Compare(commandList.Value.ToString(), "NONE", true) == 0)
						{
							// Example: with SK#3 and SK#7 empty, the minimum ends at 2, so the
							// next AddSoftkey fills SK#3.
							m_insertIndex = Math.Min(m_insertIndex, Int32.Parse(aParameter.EDPCommand.Substring(3), CultureInfo.InvariantCulture) - 1);//"SK#" is 3 characters
						}
					}
				}
				MarkAsNotDirty();
			}
		}
		#endregion protected methods

		#region public methods


		/// <summary>
		/// generates a print string for the softkeys
		/// </summary>
		/// <param name="pc"></param>
		/// <returns>print string</returns>
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			StringBuilder sb = new StringBuilder(MaxPrintLength);

			sb.Append(pc.SectionToken + "SoftKey Settings" + "\r\n");

			for (int index = 0; index < MAX_DEFINED_SOFTKEYS; index++)
			{
				string command = String.Format(CultureInfo.CurrentCulture, "SK#{0}", index + 1);
				SerialCommandList softkeyString = (SerialCommandList)Parameters[command];
				// Keys whose machine value starts with "NONE" are left out, so only used softkeys
				// print, as "SoftKey #n: value".
				if (softkeyString != null && !softkeyString.MachineValue.StartsWith("NONE"))
				{
					sb.Append("SoftKey #" + (index + 1) + ": " + softkeyString.ToString());
					sb.Append("\r\n");
				}
			}
			sb.Append("\r\n");
			return sb.ToString();
		}

		public void Dispose()
		{
			m_singletonInstance = null;
		}

		public bool SwapSoftKeys(string commandOne, string commandTwo)
		{
			// Both names must start with "SK#"; a missing key, or one that is not a
			// SerialCommandList, also returns false.
			if (!commandOne.StartsWith(SOFTKEY_COMMAND) || !commandTwo.StartsWith(SOFTKEY_COMMAND))
				return false;
			SerialCommandList softkey1 = Parameters[commandOne] as SerialCommandList;
			SerialCommandList softkey2 = Parameters[commandTwo] as SerialCommandList;
			if (softkey1 != null && softkey2 != null)
			{
				string temp = softkey1.Value.ToString();
				softkey1.Value = softkey2.Value.ToString();
				softkey2.Value = temp;
				return true;
			}
			return false;
		}

		public bool SwapSoftKeys(int indexFrom, int indexTo)
		{

			// Takes 1-based key numbers and builds "SK#n" without checking the range; a missing
			// key gives false.
			SerialCommandList softkey1 = Parameters["SK#" + indexFrom] as SerialCommandList;
			SerialCommandList softkey2 = Parameters["SK#" + indexTo] as SerialCommandList;
			if (softkey1 != null && softkey2 != null)
			{
				string temp = softkey1.Value.ToString();
				softkey1.Value = softkey2.Value.ToString();
				softkey2.Value = temp;
				return true;
			}
			return false;
		}

		public SerialCommandList AddSoftkey(string humanReadableListValue)
		{

			// Fills the first free slot. With SK#1 and SK#2 set, the new value goes into SK#3.
			SerialCommandList softkeyCmd = Parameters[SOFTKEY_COMMAND + (m_insertIndex + 1).ToString(CultureInfo.InvariantCulture)] as SerialCommandList;

			softkeyCmd.Value = humanReadableListValue;
			// Advancing the index makes the next call fill the following key.
			m_insertIndex++;
			return softkeyCmd;
		}

		public void RemoveSoftkey(SerialCommandList command)
		{
			// Example: removing SK#3 while SK#1 to SK#5 are set swaps 3 with 4, 4 with 5 and so on
			// up to 11 with 12. The old SK#4 and SK#5 values move down to SK#3 and SK#4, and the
			// removed value ends in SK#12, which is then set to "None". m_insertIndex drops from 5
			// to 4, pointing at SK#5.
			int index = Int32.Parse(command.EDPCommand.Substring(3), CultureInfo.InvariantCulture);//"SK#" is 3 characters

			for (int i = index; i < MAX_DEFINED_SOFTKEYS; i++)
			{
				SwapSoftKeys(i, i + 1);
			}
			SerialCommandList cmd = Parameters[SOFTKEY_COMMAND + MAX_DEFINED_SOFTKEYS.ToString()] as SerialCommandList;
			cmd.Value = "None";
			m_insertIndex--;
		}

		#endregion public methods
	}
}
