/*
 * Holds three slave ID and address pairs for a cyleDex indicator dataset. Each value is kept in a
 * two-slot array: one slot holds the factory default and the other holds the user's working value,
 * chosen by the base class's DefaultIndex and UserIndex. Factory defaults are read from the XML
 * dataset and then copied into the user slots by ReloadDefaults. User values can also be replaced
 * from a config dictionary or from the indicator. They are written out as key=value config lines,
 * printed as a report section, and changed through validated properties that mark the object
 * dirty.
 */
using System;
using System.Text;
using System.Xml;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using System.Globalization;

using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;

// @MyNameSpace@
namespace EVTADOR.Revolution.rev1280.v308.cyleDex
{
	/// <summary>MasterSlaveData</summary>
	public sealed class MasterSlaveData : IndicatorChildBase, IReloadDefaults, IChildPrint
	{
		/// <summary>
		/// Passed to the base constructor to locate the dataset node whose entries supply the
		/// factory defaults.
		/// </summary>
		private const string XPATH = "//Revolution/Indicator/cyleDex/Dataset[@type='MasterSlave']";
		/// <summary>
		/// Only the length of this constant is used: the ID setters require exactly eight
		/// characters, with "00000000" meaning disabled.
		/// </summary>
		private const string EMPTY_ID_00000000 = "00000000";
		private const string EMPTY_ID_0 = "0";
		/// <summary>
		/// Inclusive bounds for the address setters, so 1 and 252 are accepted while 0 and 253
		/// throw.
		/// </summary>
		private const int MIN_ADDRESS = 1;
		private const int MAX_ADDRESS = 252;

		// XML nodes
		private const string MS1ID = "MS1.ID";
		/// <summary>
		/// Each key name is used in three places: as the XML default name, as the config file key,
		/// and as the indicator parameter name.
		/// </summary>
		private const string MS1ADDRESS = "MS1.ADDR";
		private const string MS2ID = "MS2.ID";
		private const string MS2ADDRESS = "MS2.ADDR";
		private const string MS3ID = "MS3.ID";
		private const string MS3ADDRESS = "MS3.ADDR";

		/// <summary>
		/// Each pair of arrays is indexed by DefaultIndex for the factory value and by UserIndex
		/// for the working value.
		/// </summary>
		private string[] m_ms1Id = new string[2];
		private int[] m_ms1Address = new int[2];
		private string[] m_ms2Id = new string[2];
		private int[] m_ms2Address = new int[2];
		private string[] m_ms3Id = new string[2];
		private int[] m_ms3Address = new int[2];

		/// <summary>construct host</summary>
		public MasterSlaveData(XmlDocument xmlDoc, Indicator indicator)
			: base(xmlDoc, XPATH, indicator)
		{
			LoadLists();
		}

		/// <summary>object name</summary>
		protected override internal string ObjectName()
		{
			return "Primary Secondary Data"; // @revlang@
		}

		/// <summary>CreateMyChildren</summary>
		protected override void CreateMyChildren(XmlDocument xmlDoc)
		{
			// none
		}

		/// <summary>LoadFactoryDefaults</summary>
		// required method
		protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
		{
			try
			{
				// Addresses are parsed with the invariant culture so the digits do not depend on
				// the machine's locale. A missing or non-numeric entry throws here and jumps to
				// the catch block.
				m_ms1Id[DefaultIndex] = GetDefaultValue(MS1ID);
				m_ms1Address[DefaultIndex] = int.Parse(GetDefaultValue(MS1ADDRESS), CultureInfo.InvariantCulture);
				m_ms2Id[DefaultIndex] = GetDefaultValue(MS2ID);
				m_ms2Address[DefaultIndex] = int.Parse(GetDefaultValue(MS2ADDRESS), CultureInfo.InvariantCulture);
				m_ms3Id[DefaultIndex] = GetDefaultValue(MS3ID);
				m_ms3Address[DefaultIndex] = int.Parse(GetDefaultValue(MS3ADDRESS), CultureInfo.InvariantCulture);

				// Load user data with defaults
				((IReloadDefaults)this).ReloadDefaults();
				// ReloadDefaults marks the object dirty, so the flag is cleared afterwards;
				// freshly loaded defaults should not count as unsaved edits.
				MarkAsNotDirty();
			}
			catch (Exception ex)
			{
				// Failures are only traced. Fields assigned before the failing entry keep their
				// values, later ones stay null or zero, and the user slots are not refreshed.
				Trace.WriteLine(ex.ToString());
			}
		}

		/// <summary>LoadLists</summary>
		private void LoadLists()
		{
			// none
		}

		/// <summary>GetConfigData</summary>
		protected override internal string GetConfigData(bool savingToFile)
		{
			StringBuilder szData = new StringBuilder(MaxDataLength);

			// Only the user slot is written, one "KEY=value" line per field ending in CRLF, for
			// example "MS1.ADDR=5\r\n".
			szData.Append(MS1ID + "=" + m_ms1Id[UserIndex] + "\r\n");
			szData.Append(MS1ADDRESS + "=" + m_ms1Address[UserIndex].ToString() + "\r\n");
			szData.Append(MS2ID + "=" + m_ms2Id[UserIndex] + "\r\n");
			szData.Append(MS2ADDRESS + "=" + m_ms2Address[UserIndex].ToString() + "\r\n");
			szData.Append(MS3ID + "=" + m_ms3Id[UserIndex] + "\r\n");
			szData.Append(MS3ADDRESS + "=" + m_ms3Address[UserIndex].ToString() + "\r\n");

			return(szData.ToString());
		}

		/// <summary>VerifyParameters</summary>
		private bool VerifyParameters()
		{
			bool bOkay = true;
			StringBuilder szMsg = new StringBuilder();

			// All six checks read the default slot, not the user slot. An int always converts to a
			// non-empty string, so only the three ID checks can add a message.
			if (m_ms1Id[DefaultIndex].ToString().Length == 0)
			{
				szMsg.Append("Empty Parameter - " + MS1ID + "\n");
			}
			if (m_ms1Address[DefaultIndex].ToString().Length == 0)
			{
				szMsg.Append("Empty Parameter - " + MS1ADDRESS + "\n");
			}
			if (m_ms2Id[DefaultIndex].ToString().Length == 0)
			{
				szMsg.Append("Empty Parameter - " + MS2ID + "\n");
			}
			if (m_ms2Address[DefaultIndex].ToString().Length == 0)
			{
				szMsg.Append("Empty Parameter - " + MS2ADDRESS + "\n");
			}
			if (m_ms3Id[DefaultIndex].ToString().Length == 0)
			{
				szMsg.Append("Empty Parameter - " + MS3ID + "\n");
			}
			if (m_ms3Address[DefaultIndex].ToString().Length == 0)
			{
				szMsg.Append("Empty Parameter - " + MS3ADDRESS + "\n");
			}

			// Every empty parameter is collected before the result is decided, so the trace lists
			// all of them at once.
			if (szMsg.Length > 0)
			{
				Trace.WriteLine(szMsg.ToString());
				bOkay = false;
			}
			
			return (bOkay);
		}

		/// <summary>IsHex</summary>
		private bool IsHex(String value)
		{
			bool ishex = true;
			string hexChars = value;

			// The loop does not stop at the first bad character, but the result is the same. An
			// empty string returns true, "00A1ff9B" passes and "0000001G" fails.
			for (int i = 0; i < hexChars.Length; i++)
			{
				char c = (char)hexChars[i];

				if ((c >= '0') && (c <= '9'))
					continue;

				if ((c >= 'a') && (c <= 'f'))
					continue;

				if ((c >= 'A') && (c <= 'F'))
					continue;

				ishex = false;
			}

			return ishex;
		}

		#region IReloadDefaults Members

		/// <summary>
		/// Copies the default slot into the user slot for all six fields, which discards user
		/// edits. The object is then marked dirty so the reset values are treated as pending
		/// changes.
		/// </summary>
		void IReloadDefaults.ReloadDefaults()
		{
			m_ms1Id[UserIndex] = m_ms1Id[DefaultIndex];
			m_ms1Address[UserIndex] = m_ms1Address[DefaultIndex];
			m_ms2Id[UserIndex] = m_ms2Id[DefaultIndex];
			m_ms2Address[UserIndex] = m_ms2Address[DefaultIndex];
			m_ms3Id[UserIndex] = m_ms3Id[DefaultIndex];
			m_ms3Address[UserIndex] = m_ms3Address[DefaultIndex];

			MarkAsDirty();
		}

		#endregion
		
		#region IChildPrint Members
		
		/// <summary>
		/// Values come through the public properties and so reflect the user slot. The section
		/// token from the print controller is placed before the heading line.
		/// </summary>
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			StringBuilder szData = new StringBuilder(MaxPrintLength);

			szData.Append(pc.SectionToken + "Primary Secondary Settings\r\n");

			szData.Append("Slave 1 ID: " + Slave1Id.ToString() + "\r\n");
			szData.Append("Slave 1 Address: " + Slave1Address.ToString() + "\r\n");
			szData.Append("Slave 2 ID: " + Slave2Id.ToString() + "\r\n");
			szData.Append("Slave 2 Address: " + Slave2Address.ToString() + "\r\n");
			szData.Append("Slave 3 ID: " + Slave3Id.ToString() + "\r\n");
			szData.Append("Slave 3 Address: " + Slave3Address.ToString() + "\r\n");

			szData.Append("\r\n");

			return(szData.ToString());
		}
		
		#endregion

		#region IndicatorChildBase Members
		
		/// <summary>LoadFromConfigFile</summary>
		public override bool Load(Dictionary<string, string> dicConfig)
		{
			// A null dictionary leaves every field untouched and returns false. Otherwise each key
			// is loaded into its array, the dirty flag is cleared, and the method returns true.
			bool fLoaded = false;

			if (dicConfig != null)
			{
				LoadParmValueArray(dicConfig, null, MS1ID, m_ms1Id);
				LoadParmValueArray(dicConfig, null, MS1ADDRESS, m_ms1Address);
				LoadParmValueArray(dicConfig, null, MS2ID, m_ms2Id);
				LoadParmValueArray(dicConfig, null, MS2ADDRESS, m_ms2Address);
				LoadParmValueArray(dicConfig, null, MS3ID, m_ms3Id);
				LoadParmValueArray(dicConfig, null, MS3ADDRESS, m_ms3Address);

				MarkAsNotDirty();
				fLoaded = true;
			}

			return(fLoaded);
		}
		
		/// <summary>GetFromIndicator</summary>
		public override bool GetFromIndicator(IIndicatorComm indicatorComm)
		{
			// Each field is read from the indicator under its key name, and the method returns
			// true whatever the reads produced.
			LoadParmValueArray(indicatorComm, MS1ID, m_ms1Id);
			LoadParmValueArray(indicatorComm, MS1ADDRESS, m_ms1Address);
			LoadParmValueArray(indicatorComm, MS2ID, m_ms2Id);
			LoadParmValueArray(indicatorComm, MS2ADDRESS, m_ms2Address);
			LoadParmValueArray(indicatorComm, MS3ID, m_ms3Id);
			LoadParmValueArray(indicatorComm, MS3ADDRESS, m_ms3Address);

			MarkAsDirty();	// doesn't really apply here (since this is so fresh)

			return(true);
		}

		#endregion

		#region Public properties

		/// <summary>Slave1Id</summary>
		public string Slave1Id
		{
			get { return(m_ms1Id[UserIndex]); }

			// The value must be exactly eight characters, all hexadecimal, in either case:
			// "0000001A" is stored, while "1A" or "0000001G" throws ArgumentOutOfRangeException. A
			// null value throws at value.Length before any check.
			set
			{
				// "00000000" for disabled
				if (value.Length == EMPTY_ID_00000000.Length && IsHex(value))
				{
					m_ms1Id[UserIndex] = value;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range"); // @revlang@
			}
		}

		/// <summary>Slave2Id</summary>
		public string Slave2Id
		{
			get { return (m_ms2Id[UserIndex]); }

			set
			{
				// "00000000" for disabled
				if (value.Length == EMPTY_ID_00000000.Length && IsHex(value))
				{
					// Slave2Id applies the same eight-character hexadecimal rule as Slave1Id.
					m_ms2Id[UserIndex] = value;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range"); // @revlang@
			}
		}
		/// <summary>Slave3Id</summary>
		public string Slave3Id
		{
			get { return(m_ms3Id[UserIndex]); }

			set
			{
				// "00000000" for disabled
				if (value.Length == EMPTY_ID_00000000.Length && IsHex(value))
				{
					// Slave3Id applies the same eight-character hexadecimal rule as Slave1Id.
					m_ms3Id[UserIndex] = value;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range"); // @revlang@
			}
		}

		/// <summary>Slave1Address</summary>
		public int Slave1Address
		{
			get { return (m_ms1Address[UserIndex]); }

			set
			{
				// Out-of-range values throw and leave the stored address and the dirty flag
				// unchanged. For example, 253 is rejected while 252 is stored.
				if (value < MIN_ADDRESS || value > MAX_ADDRESS)
				{
					throw new ArgumentOutOfRangeException("Value out of range"); // @revlang@
				}
				else
				{
					m_ms1Address[UserIndex] = value;
					MarkAsDirty();
				}
			}
		}

		/// <summary>Slave2Address</summary>
		public int Slave2Address
		{
			get { return (m_ms2Address[UserIndex]); }

			set
			{
				// Slave2Address uses the same 1 to 252 range check as Slave1Address.
				if (value < MIN_ADDRESS || value > MAX_ADDRESS)
				{
					throw new ArgumentOutOfRangeException("Value out of range"); // @revlang@
				}
				else
				{
					m_ms2Address[UserIndex] = value;
					MarkAsDirty();
				}
			}
		}
		/// <summary>Slave3Address</summary>
		public int Slave3Address
		{
			get { return (m_ms3Address[UserIndex]); }

			set
			{
				// Slave3Address uses the same 1 to 252 range check as Slave1Address.
				if (value < MIN_ADDRESS || value > MAX_ADDRESS)
				{
					throw new ArgumentOutOfRangeException("Value out of range"); // @revlang@
				}
				else
				{
					m_ms3Address[UserIndex] = value;
					MarkAsDirty();
				}
			}
		}

		#endregion

	}
}
