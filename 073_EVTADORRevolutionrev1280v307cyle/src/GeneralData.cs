/*
 * Holds the General dataset settings (date format and separator, time format and separator, sample
 * rate, warmup) in two-slot arrays: one slot holds the factory default and the other the user's
 * current value, indexed by DefaultIndex and UserIndex. Factory defaults are read from the XML
 * document, then ReloadDefaults copies them into the user slot. User values can also be filled
 * from a config dictionary (Load) or from the indicator (GetFromIndicator). They leave as
 * KEY=value lines or as a printable section. The text settings are stored as machine-readable
 * codes and are translated through the matching TextList whenever they are read or set through the
 * properties.
 */
using System;
using System.Diagnostics;
using System.Xml;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev1280.v308.cyleDex
{
	public sealed class GeneralData : IndicatorChildBase, IReloadDefaults, IChildPrint
	{
		/// <summary>
		/// These lists are static, so every constructor call rebuilds them and all instances share
		/// the lists from the most recent construction.
		/// </summary>
		private static TextList m_dateFormatList;
		private static TextList m_dateSeparatorList;
		private static TextList m_timeFormatList;
		private static TextList m_timeSeparatorList;
		private static TextList m_sampleRateList;

		/// <summary>
		/// Each array has exactly two elements: DefaultIndex holds the factory value and UserIndex
		/// the value being edited, saved and printed.
		/// </summary>
		private string[] m_dateFormat = new string[2];
		private string[] m_dateSeparator = new string[2];
		private string[] m_timeFormat = new string[2];
		private string[] m_timeSeparator = new string[2];
		private string[] m_sampleRate = new string[2];
		private int[] m_warmup = new int[2];

		private const string XPATH = "//Revolution/Indicator/cyleDex/Dataset[@type='General']";
		private const string DATEFMT = "DATEFMT";
		private const string DATESEP = "DATESEP";
		private const string TIMEFMT = "TIMEFMT";
		private const string TIMESEP = "TIMESEP";
		private const string SMPRAT = "SMPRAT";
		private const string WARMUP = "WARMUP";

		/// <summary>
		/// LoadLists runs only after the base constructor has finished.
		/// </summary>
		public GeneralData(XmlDocument xmlDoc, Indicator indicator) : base(xmlDoc, XPATH, indicator) { LoadLists(); }
		protected internal override string ObjectName() { return "General Data"; }

		protected override void CreateMyChildren(XmlDocument xmlDoc)
		{
			// no children
		}

		protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
		{
			// Any failure is traced and swallowed, for example a WARMUP default that is not an
			// integer (FormatException). ReloadDefaults and MarkAsNotDirty are then skipped, so
			// the user slots keep whatever they held before.
			try
			{
				m_dateFormat[DefaultIndex] = GetDefaultValue(DATEFMT);
				m_dateSeparator[DefaultIndex] = GetDefaultValue(DATESEP);
				m_timeFormat[DefaultIndex] = GetDefaultValue(TIMEFMT);
				m_timeSeparator[DefaultIndex] = GetDefaultValue(TIMESEP);
				m_sampleRate[DefaultIndex] = GetDefaultValue(SMPRAT);
				m_warmup[DefaultIndex] = Convert.ToInt32(GetDefaultValue(WARMUP), CultureInfo.InvariantCulture);

				((IReloadDefaults)this).ReloadDefaults();
				MarkAsNotDirty();
			}

			catch (Exception ex)
			{
				Trace.WriteLine(ex.ToString());
			}
		}

		private void LoadLists()
		{
			try
			{
				m_dateFormatList = CreateTextList(DATEFMT);
				m_dateSeparatorList = CreateTextList(DATESEP);
				m_timeFormatList = CreateTextList(TIMEFMT);
				m_timeSeparatorList = CreateTextList(TIMESEP);
				m_sampleRateList = CreateTextList(SMPRAT);
			}

			catch (Exception ex)
			{
				Trace.WriteLine(ex.ToString());
			}
		}

		/// <summary>
		/// Writes only the user slot, one KEY=value line per setting ending in CRLF, with the
		/// stored machine codes rather than display text. A warmup of 3 gives "WARMUP=3\r\n" in any
		/// culture.
		/// </summary>
		protected internal override string GetConfigData(bool savingToFile)
		{
			StringBuilder sb = new StringBuilder(MaxDataLength);
			sb.Append(DATEFMT + "=" + m_dateFormat[UserIndex] + "\r\n");
			sb.Append(DATESEP + "=" + m_dateSeparator[UserIndex] + "\r\n");
			sb.Append(TIMEFMT + "=" + m_timeFormat[UserIndex] + "\r\n");
			sb.Append(TIMESEP + "=" + m_timeSeparator[UserIndex] + "\r\n");
			sb.Append(SMPRAT + "=" + m_sampleRate[UserIndex] + "\r\n");
			sb.Append(WARMUP + "=" + m_warmup[UserIndex].ToString(CultureInfo.InvariantCulture) + "\r\n");
			return sb.ToString();
		}

		void IReloadDefaults.ReloadDefaults()
		{
			m_dateFormat[UserIndex] = m_dateFormat[DefaultIndex];
			m_dateSeparator[UserIndex] = m_dateSeparator[DefaultIndex];
			m_timeFormat[UserIndex] = m_timeFormat[DefaultIndex];
			m_timeSeparator[UserIndex] = m_timeSeparator[DefaultIndex];
			m_sampleRate[UserIndex] = m_sampleRate[DefaultIndex];
			m_warmup[UserIndex] = m_warmup[DefaultIndex];
			MarkAsDirty();
		}

		// IChildPrint
		string IChildPrint.GetPrintData(IPrintController pc)
		{
			// Goes through the public getters, so list-backed settings print as their
			// human-readable text rather than their stored codes.
			StringBuilder sb = new StringBuilder(MaxPrintLength);
			sb.Append(pc.SectionToken + "General Features" + "\r\n");
			sb.Append("Date Format: " + DateFormat + "\r\n");
			sb.Append("Date Separator: " + DateSeparator + "\r\n");
			sb.Append("Time Format: " + TimeFormat + "\r\n");
			sb.Append("Time Separator: " + TimeSeparator + "\r\n");
			sb.Append("Sample Rate: " + SampleRate + "\r\n");
			sb.Append("Warmup: " + Warmup.ToString(CultureInfo.InvariantCulture) + "\r\n");
			sb.Append("\r\n");
			return sb.ToString();
		}

		/// <summary>
		/// A null dictionary returns false and changes nothing. Otherwise each array is filled by
		/// LoadParmValueArray; the five text settings pass their lists, and warmup passes null
		/// because it has none. The data is then marked clean, so values just loaded count as
		/// saved.
		/// </summary>
		public override bool Load(Dictionary<string, string> dicConfig)
		{
			bool retValue = false;
			if (dicConfig != null)
			{
				LoadParmValueArray(dicConfig, DateFormatList, DATEFMT, m_dateFormat);
				LoadParmValueArray(dicConfig, DateSeparatorList, DATESEP, m_dateSeparator);
				LoadParmValueArray(dicConfig, TimeFormatList, TIMEFMT, m_timeFormat);
				LoadParmValueArray(dicConfig, TimeSeparatorList, TIMESEP, m_timeSeparator);
				LoadParmValueArray(dicConfig, SampleRateList, SMPRAT, m_sampleRate);
				LoadParmValueArray(dicConfig, null, WARMUP, m_warmup);
				MarkAsNotDirty();
				retValue = true;
			}
			return retValue;
		}

		/// <summary>
		/// Unlike Load, this always returns true and leaves the data marked dirty.
		/// </summary>
		public override bool GetFromIndicator(IIndicatorComm indicatorComm)
		{
			LoadParmValueArray(indicatorComm, DATEFMT, m_dateFormat);
			LoadParmValueArray(indicatorComm, DATESEP, m_dateSeparator);
			LoadParmValueArray(indicatorComm, TIMEFMT, m_timeFormat);
			LoadParmValueArray(indicatorComm, TIMESEP, m_timeSeparator);
			LoadParmValueArray(indicatorComm, SMPRAT, m_sampleRate);
			LoadParmValueArray(indicatorComm, WARMUP, m_warmup);
			MarkAsDirty();
			return true;
		}

		public TextList DateFormatList
		{
			get { return m_dateFormatList; }
		}

		public TextList DateSeparatorList
		{
			get { return m_dateSeparatorList; }
		}

		public TextList TimeFormatList
		{
			get { return m_timeFormatList; }
		}

		public TextList TimeSeparatorList
		{
			get { return m_timeSeparatorList; }
		}

		public TextList SampleRateList
		{
			get { return m_sampleRateList; }
		}

		public string DateFormat
		{
			get { return m_dateFormatList.GetHumanReadable(m_dateFormat[UserIndex]); }
			set
			{
				// An empty machine value means the display text is not in the list; the assignment
				// is then rejected with ArgumentOutOfRangeException and the stored value stays as
				// it was. The other text setters below follow the same pattern.
				string machineValue = m_dateFormatList.GetMachineReadable(value);
				if (machineValue.Length > 0)
				{
					m_dateFormat[UserIndex] = machineValue;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		public string DateSeparator
		{
			get { return m_dateSeparatorList.GetHumanReadable(m_dateSeparator[UserIndex]); }
			set
			{
				string machineValue = m_dateSeparatorList.GetMachineReadable(value);
				if (machineValue.Length > 0)
				{
					m_dateSeparator[UserIndex] = machineValue;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		public string TimeFormat
		{
			get { return m_timeFormatList.GetHumanReadable(m_timeFormat[UserIndex]); }
			set
			{
				string machineValue = m_timeFormatList.GetMachineReadable(value);
				if (machineValue.Length > 0)
				{
					m_timeFormat[UserIndex] = machineValue;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		public string TimeSeparator
		{
			get { return m_timeSeparatorList.GetHumanReadable(m_timeSeparator[UserIndex]); }
			set
			{
				string machineValue = m_timeSeparatorList.GetMachineReadable(value);
				if (machineValue.Length > 0)
				{
					m_timeSeparator[UserIndex] = machineValue;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		public string SampleRate
		{
			get { return m_sampleRateList.GetHumanReadable(m_sampleRate[UserIndex]); }
			set
			{
				string machineValue = m_sampleRateList.GetMachineReadable(value);
				if (machineValue.Length > 0)
				{
					m_sampleRate[UserIndex] = machineValue;
					MarkAsDirty();
				}
				else
					throw new ArgumentOutOfRangeException("Value out of range");
			}
		}

		public int Warmup
		{
			get { return m_warmup[UserIndex]; }
			set
			{
				// Only 0 through 10 inclusive are accepted; for example 11 or -1 throws and leaves
				// the stored warmup unchanged.
				if (value < 0 || value > 10)
					throw new ArgumentOutOfRangeException("Value out of range");
				else
				{
					m_warmup[UserIndex] = value;
					MarkAsDirty();
				}
			}
		}
	}
}
