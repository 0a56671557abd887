/*
 * Keeps, for each non-total scale, which load cells are assigned to it, plus its calibration type
 * and simulated cell, and moves them between the factory defaults, a config dictionary, a live
 * indicator link, printed reports and `SCn.` command text. Every per-scale value sits in a
 * two-slot array indexed by DefaultIndex and UserIndex: defaults are filled first and then copied
 * into the user slot by ReloadDefaults, while edits, loads and output work on the user slot. A
 * collection builds one assignment per scale, forwards loads and config output to each, and ORs
 * their dirty flags.
 */
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Text;
using System.Xml;

namespace EVTADOR.Revolution.rev1280.v308.cyleDex
{
	/// <summary>
	/// Assigned cells are kept packed at the front of the user array: AddLoadCell fills the first
	/// null slot, and RemoveLoadCell shifts later cells down, so AssignedCellCount can stop at the
	/// first null.
	/// </summary>
	public class ScaleLoadcellAssignment
		: IndicatorChildBase, IReloadDefaults, IChildPrint
	{
		private const string XPATH = "//Revolution/Indicator/cyleDex/Dataset[@type='Scales']";

		private const string NCELLS			= "NCELLS";
		private const string CALTYPE		= "CALTYPE";
		private const string SC1_NCELLS	= "SC1.NCELLS";
		private const string SC1_CALTYPE	= "SC1.CALTYPE";
		private const string SIM			= "SIM";

		/// <summary>
		/// Static, so the first instance that loads the calibration list successfully shares it
		/// with all later instances; a failed load leaves this false and the next constructor tries
		/// again.
		/// </summary>
		private static bool m_haveLoadedLists = false;

		private static TextList m_calibrationTypeList;

		private Indicator	m_indicator;

		/// <summary>
		/// One load cell array per slot, both sized MaxCellsPerScale in CreateMyChildren.
		/// </summary>
		private Loadcell[][]	m_assignedCells = new Loadcell[2][];
		private string[]		m_calibrationType = new string[2];
		private string[]		m_sim = new string[2];


		public ScaleLoadcellAssignment(int scaleNumber, XmlDocument xmlDoc, Indicator indicator)
			: base(xmlDoc, XPATH, indicator)
		{
			ScaleNumber = scaleNumber;

			m_indicator	= indicator;

			if (!m_haveLoadedLists)
			{
				LoadLists();
			}

			LoadCustomFactoryDefaults();
		}

		public string GetPrintData(IPrintController pc)
		{
			StringBuilder sb = new StringBuilder(MaxDataLength);

			sb.Append("\r\n");

			sb.Append(pc.ElementToken);
			// ScaleNumber is zero-based, so scale 0 prints as "Scale #1".
			sb.Append(string.Format("Scale #{0}", (ScaleNumber + 1)));
			sb.Append("\r\n");

			sb.Append("Assigned Loadcells: ");

			foreach (Loadcell l in m_assignedCells[UserIndex])
			{
				if (null != l)
				{
					sb.Append(string.Format("{0},", l.LoadcellNumber));
				}
			}

			// Drops the trailing comma; with no cells it drops the space after the label instead,
			// though the collection prints only scales whose CellsAssigned is true.
			sb.Remove(sb.Length - 1, 1);
			sb.Append("\r\n");

			sb.Append("Calibration Type: " + CalibrationType + "\r\n");
			sb.Append("Simulated Load Cell: " + SimulatedCell + "\r\n");

			return sb.ToString();
		}


		// ***** IReloadDefaults Interface *****
		void IReloadDefaults.ReloadDefaults()
		{
			// The default cells are copied into the user array, so the two slots stay separate.
			Array.Copy(m_assignedCells[DefaultIndex], m_assignedCells[UserIndex], m_assignedCells[DefaultIndex].Length);
			m_calibrationType[UserIndex]= m_calibrationType[DefaultIndex];
			m_sim[UserIndex]			= m_sim[DefaultIndex];

			MarkAsDirty();
		}


		// ***** IndicatorChildBase Class *****
		protected internal override string GetConfigData(bool savingToFile)
		{
			StringBuilder sb = new StringBuilder(MaxDataLength);

			// For scale 0 the header is "SC1.", giving for example "SC1.CALTYPE=" plus the
			// machine-readable value.
			sb.Append(BuildCommandHeader() + CALTYPE + "=" + m_calibrationType[UserIndex] + "\r\n");

			sb.Append(BuildCommandHeader() + NCELLS + "=");

			bool hasCells = false;

			foreach (Loadcell l in m_assignedCells[UserIndex])
			{
				if (null != l)
				{
					// Cell numbers are written one-based, so cells with LoadcellNumber 0 and 2
					// give "SC1.NCELLS=1,3".
					sb.Append(((l.LoadcellNumber + 1).ToString()) + ",");
					hasCells = true;
				}
			}

			if (hasCells)
			{
				sb.Remove(sb.Length - 1, 1);
			}
			else
			{
				// An empty assignment is written as "NONE", which Load and GetFromIndicator treat
				// as no cells.
				sb.Append("NONE");
			}

			sb.Append("\r\n");

			sb.Append(BuildCommandHeader() + SIM + "=" + m_sim[UserIndex] + "\r\n");

			sb.Append("\r\n");

			return sb.ToString();
		}

		protected override void CreateMyChildren(XmlDocument xmlDoc)
		{
			m_assignedCells[0] = new Loadcell[Indicator.MaxCellsPerScale];
			m_assignedCells[1] = new Loadcell[Indicator.MaxCellsPerScale];
		}

		protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
		{
			try
			{
				m_calibrationType[DefaultIndex] = GetDefaultValue(CALTYPE);

				for (int i = 1; i < Indicator.MaxCellsPerScale; i++)
				{
					m_assignedCells[DefaultIndex][i] = null;
				}

				m_sim[DefaultIndex] = GetDefaultValue(SIM);

				((IReloadDefaults) this).ReloadDefaults();

				MarkAsNotDirty();
			}
			catch (Exception err)
			{
				Trace.WriteLine(err.ToString());
			}
		}

		private void LoadCustomFactoryDefaults()
		{
			try
			{
				// Only the first scale has SC1 defaults for its calibration type and cells; other
				// scales keep the values set by LoadFactoryDefaults.
				if (ScaleNumber == 0)
				{
					m_calibrationType[DefaultIndex] = GetDefaultValue(SC1_CALTYPE);

					string[] sLoads = GetDefaultValue(SC1_NCELLS).Split(new char[] {','});

					if (sLoads[0] != "NONE")
					{
						foreach (string s in sLoads)
						{
							// Default cell numbers are one-based, so "1,3" picks LoadcellChild[0]
							// and LoadcellChild[2].
							Loadcell l = m_indicator.LoadcellChild[Convert.ToInt32(s, CultureInfo.InvariantCulture) - 1];
							AddLoadCell(l);
							l.Used = true;
						}
					}

					// AddLoadCell writes into the user slot, so the cells just added are copied
					// into the default slot before ReloadDefaults copies them back.
					Array.Copy(m_assignedCells[UserIndex], m_assignedCells[DefaultIndex], m_assignedCells[UserIndex].Length);
				}

				((IReloadDefaults) this).ReloadDefaults();

				MarkAsNotDirty();
			}
			catch (Exception err)
			{
				Trace.WriteLine(err.ToString());
			}
		}

		private string BuildCommandHeader()
		{
			return "SC" + (ScaleNumber + 1) + ".";
		}

		private void LoadLists()
		{
			try
			{
				// Pairs the human-readable and machine-readable CALTYPE values so CalibrationType
				// can convert in both directions.
				m_calibrationTypeList = new TextList(GetHumanReadableValue(CALTYPE), GetMachineReadableValue(CALTYPE));

				m_haveLoadedLists = true;
			}
			catch (Exception err)
			{
				Trace.WriteLine(err.ToString());
			}
		}

		public override bool Load(Dictionary<string, string> dicConfig)
		{
			bool result = false;

			if (null != dicConfig)
			{
				LoadParmValueArray(dicConfig, m_calibrationTypeList, BuildCommandHeader() + CALTYPE, m_calibrationType);

				// Clears the user slot first so the loaded cells replace the current ones instead
				// of being appended after them.
				RemoveAllLoadCells();

				string sLoads;
				LoadParmValue(dicConfig, BuildCommandHeader() + NCELLS, out sLoads);

				if (false == string.IsNullOrEmpty(sLoads))
				{
					String[] loadArray;
					loadArray = sLoads.Split(new char[] { ',' });

					if (loadArray[0] != "NONE")
					{
						foreach (string num in loadArray)
						{
							// Empty entries are skipped, so "1,,3" assigns cells 1 and 3.
							if (false == string.IsNullOrEmpty(num))
							{
								Loadcell l = m_indicator.LoadcellChild[Convert.ToInt32(num, CultureInfo.InvariantCulture) - 1];
								AddLoadCell(l);
								l.Used = true;
							}
						}
					}
				}

				LoadParmValueArray(dicConfig, null, BuildCommandHeader() + SIM, m_sim);

				// Values just read from the dictionary are treated as saved, so the object is
				// clean afterwards.
				MarkAsNotDirty();

				result = true;
			}

			return result;
		}


		public override bool GetFromIndicator(IIndicatorComm indicatorComm)
		{
			string sLoads;
			LoadParmValue(indicatorComm, BuildCommandHeader() + NCELLS, out sLoads);

			String[] loadArray;
			loadArray = sLoads.Split(new char[] { ',' });

			RemoveAllLoadCells();

			// A reply of "NONE" leaves the scale with no cells.
			if (loadArray[0] != "NONE")
			{
				foreach (string num in loadArray)
				{
					Loadcell l = m_indicator.LoadcellChild[Convert.ToInt32(num, CultureInfo.InvariantCulture) - 1];
					AddLoadCell(l);
					l.Used = true;
				}
			}

			LoadParmValueArray(indicatorComm, BuildCommandHeader() + CALTYPE, m_calibrationType);

			LoadParmValueArray(indicatorComm, BuildCommandHeader() + SIM, m_sim);

			// Unlike Load, values read from the indicator leave the object dirty.
			MarkAsDirty();

			return true;
		}

		/// <summary>
		/// Puts the cell in the first empty slot and returns false when all MaxCellsPerScale slots
		/// are taken; it does not check whether the cell is already assigned.
		/// </summary>
		public bool AddLoadCell(Loadcell loadCell)
		{
			bool result = false;

			int i = 0;

			while ((i < m_assignedCells[UserIndex].GetLength(0)) && (null != (m_assignedCells[UserIndex][i])))
			{
				i++;
			}

			if (i < m_assignedCells[UserIndex].GetLength(0))
			{
				m_assignedCells[UserIndex][i] = loadCell;
				result = true;

				MarkAsDirty();
			}

			return result;
		}


		/// <summary>
		/// Finds the first matching slot, nulls it, then moves each following non-null cell down
		/// one place, stopping at the first null; for example [A,B,C,null] minus B gives
		/// [A,C,null,null].
		/// </summary>
		public bool RemoveLoadCell(Loadcell loadCell)
		{
			bool result = false;

			int i = 0;

			while ((i < m_assignedCells[UserIndex].GetLength(0)) && (m_assignedCells[UserIndex][i] != loadCell))
			{
				i++;
			}

			if (i < m_assignedCells[UserIndex].GetLength(0))
			{
				try
				{
					m_assignedCells[UserIndex][i] = null;
					result = true;

					int j = i;

					for (int k = (i + 1); ((k < m_assignedCells[UserIndex].GetLength(0)) && (null != (m_assignedCells[UserIndex][k]))); k++)
					{
						if (null != m_assignedCells[UserIndex][k])
						{
							m_assignedCells[UserIndex][j] = m_assignedCells[UserIndex][k];
							m_assignedCells[UserIndex][k] = null;
						}

						j++;
					}

					MarkAsDirty();
				}
				catch (Exception err)
				{
					Trace.WriteLine("Cell remove error: " + err);
				}
			}

			return result;
		}

		/// <summary>
		/// Each slot is cleared inside its own try, and the result is true once any slot has been
		/// cleared; this neither marks the object dirty nor resets any cell's Used flag.
		/// </summary>
		public bool RemoveAllLoadCells()
		{
			bool result = false;

			for (int i = 0; i < Indicator.NumberOfLoadcells; i++)
			{
				try
				{
					m_assignedCells[UserIndex][i] = null;
					result = true;
				}
				catch (Exception err)
				{
					Trace.WriteLine("Cell remove error: " + err);
				}
			}

			return result;
		}


		public bool ReplaceLoadCell(int cellIndex, Loadcell repCell)
		{
			bool result = false;

			if (cellIndex < m_assignedCells[UserIndex].GetLength(0))
			{
				// Writing null into a slot ahead of other cells breaks the packing, and
				// AssignedCellCount then counts only the cells before it.
				m_assignedCells[UserIndex][cellIndex] = repCell;
				result = true;

				MarkAsDirty();
			}

			return result;
		}

		public Loadcell GetLoadCell(int cellIndex)
		{
			if (cellIndex < m_assignedCells[UserIndex].GetLength(0))
			{
				return m_assignedCells[UserIndex][cellIndex];
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Counts the leading non-null entries, which equals the number of assigned cells only
		/// while the array stays packed.
		/// </summary>
		public int AssignedCellCount()
		{
			int i = 0;
			while ((i < m_assignedCells[UserIndex].GetLength(0)) && (null != m_assignedCells[UserIndex][i]))
			{
				i++;
			}

			return i;
		}

		public int MaxAssignedCells
		{
			get
			{
				return Indicator.MaxCellsPerScale;
			}
		}

		/// <summary>
		/// Scans the whole user slot, so it finds a cell even if it sits after a null.
		/// </summary>
		public bool CellsAssigned
		{
			get
			{
				bool result = false;

				for (int i = 0; i < m_assignedCells[1].GetLength(0); i++)
				{
					if (null != m_assignedCells[UserIndex][i])
					{
						result = true;
						break;
					}
				}

				return result;
			}
		}

		public int ScaleNumber
		{
			get;
		}

		public TextList	CalibrationTypeList
		{
			get
			{
				return m_calibrationTypeList;
			}
		}

		public string CalibrationType
		{
			get
			{
				return m_calibrationTypeList.GetHumanReadable(m_calibrationType[UserIndex]);
			}

			set
			{
				// An empty machine value means the name is not in the list, which raises
				// ArgumentOutOfRangeException.
				string cal = m_calibrationTypeList.GetMachineReadable(value);
				if (cal.Length > 0)
				{
					m_calibrationType[UserIndex] = cal;

					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("CalibrationType");
				}
			}
		}

		public Loadcell[] LoadCells
		{
			get
			{
				return m_assignedCells[UserIndex];
			}
		}

		public string SimulatedCell
		{
			get
			{
				return m_sim[UserIndex];
			}

			set
			{
				// Accepts values of 1 to 16 characters.
				if ((value.Length > 0) && (value.Length <= 16))
				{
					m_sim[UserIndex] = value;

					MarkAsDirty();
				}
				else
				{
					throw new ArgumentOutOfRangeException("SimulatedCell");
				}
			}
		}
	}

	/// <summary>
	/// Holds one ScaleLoadcellAssignment per non-total scale, indexed by scale number, and combines
	/// their config text, load results, dirty state and print output.
	/// </summary>
	public class ScaleLoadcellAssignmentCollection
		: IndicatorChildBase, IChildPrint, IEnumerable
	{
		private const string XPATH = "//Revolution/Indicator/cyleDex/Dataset[@type='Scales']";

		private ScaleLoadcellAssignment[]	m_childList;

		private LoadcellCollection			m_cells;

		public ScaleLoadcellAssignmentCollection(XmlDocument xmlDoc, Indicator indicator, LoadcellCollection cells)
			: base(xmlDoc, XPATH, indicator)
		{
			m_childList = new ScaleLoadcellAssignment[Indicator.NumberOfNonTotalScales];

			for (int i = 0; i < Indicator.NumberOfNonTotalScales; i++)
			{
				m_childList[i] = new ScaleLoadcellAssignment(i, xmlDoc, indicator);
			}

			m_cells = cells;
		}

		public ScaleLoadcellAssignment GetScaleLoadcellAssignment(int scaleNumber)
		{
			if ((scaleNumber >= 0) && (scaleNumber < Indicator.NumberOfNonTotalScales))
			{
				return m_childList[scaleNumber];
			}
			else
			{
				throw new ApplicationException("Scale Number out of range");
			}
		}

		/// <summary>
		/// Unlike GetScaleLoadcellAssignment, this goes straight to the array, so a bad number
		/// raises the array's IndexOutOfRangeException.
		/// </summary>
		public ScaleLoadcellAssignment this[int scaleNumber]
		{
			get
			{
				return m_childList[scaleNumber];
			}
		}

		// ***** IndicatorChildBase Class *****
		protected internal override string GetConfigData(bool savingToFile)
		{
			StringBuilder sb = new StringBuilder(MaxPrintLength);

			foreach (ScaleLoadcellAssignment s in m_childList)
			{
				// Each child's block already ends with a blank line, and another line break is
				// added after it.
				sb.Append(s.GetConfigData(false));

				sb.Append("\r\n");
			}

			return sb.ToString();
		}

		protected override void CreateMyChildren(XmlDocument xmlDoc)
		{
		}

		protected internal override string ObjectName()
		{
			return "Platforms";
		}

		protected override void LoadFactoryDefaults(XmlDocument xmlDoc)
		{
		}

		public override bool Load(Dictionary<string, string> dicConfig)
		{
			bool Ok = true;

			// Every child is loaded even after one fails; the result is false if any child
			// returned false.
			foreach (ScaleLoadcellAssignment s in m_childList)
			{
				bool result = s.Load(dicConfig);

				if (Ok)
				{
					if (!result)
					{
						Ok = false;
					}
				}
			}

			return Ok;
		}


		public override bool GetFromIndicator(IIndicatorComm indicatorComm)
		{
			bool Ok = true;

			foreach (ScaleLoadcellAssignment s in m_childList)
			{
				bool result = s.GetFromIndicator(indicatorComm);

				if (Ok)
				{
					if (!result)
					{
						Ok = false;
					}
				}
			}

			return Ok;
		}


		public override bool IsDirty
		{
			get
			{
				bool result = false;

				foreach (ScaleLoadcellAssignment s in m_childList)
				{
					// Only the children's flags are combined.
					result = result || s.IsDirty;
				}

				return result;
			}
		}

		public LoadcellCollection Loadcells
		{
			get
			{
				return m_cells;
			}
		}

		public string GetPrintData(IPrintController pc)
		{
			StringBuilder sb = new StringBuilder(MaxPrintLength);

			sb.Append(pc.SectionToken);
			sb.Append("Scale Load Cell Assignment");
			sb.Append("\r\n");

			int nAssigned = 0;

			// Prints only scales that have cells, then adds a note if at least one scale had none.
			for (int i = 0; i < Indicator.NumberOfNonTotalScales; i++)
			{
				if (m_childList[i].CellsAssigned)
				{
					sb.Append(m_childList[i].GetPrintData(pc));
					nAssigned++;
				}
			}

			if (nAssigned < Indicator.NumberOfNonTotalScales)
			{
				sb.Append("\r\nThe remaining scales do not have load cells assigned to them.\r\n\r\n");
			}

			return sb.ToString();
		}


		public IEnumerator GetEnumerator()
		{
			return new LoadcellAssignmentEnumerator(m_childList);
		}
	}

	/// <summary>
	/// Steps over the assignment array: Cursor starts at -1 before the first item and stops at
	/// Length after the last.
	/// </summary>
	public class LoadcellAssignmentEnumerator : IEnumerator
	{
		ScaleLoadcellAssignment[]	m_array;

		int Cursor;

		public LoadcellAssignmentEnumerator(ScaleLoadcellAssignment[] ScaleLoadcellArray)		// Constructor
		{
			m_array = ScaleLoadcellArray;
			Cursor = -1;
		}

		void IEnumerator.Reset()
		{
			Cursor = -1;
		}

		bool IEnumerator.MoveNext()
		{
			if (Cursor < m_array.Length)
			{
				Cursor++;
			}
			// With two items, MoveNext moves Cursor from -1 to 0 and to 1, returning true each
			// time, then to 2 and returns false; later calls keep it at 2.
			return Cursor == m_array.Length ? false : true;
		}

		object IEnumerator.Current
		{
			get
			{
				// Reading Current before the first MoveNext or after the end raises
				// InvalidOperationException.
				if (Cursor < 0 || Cursor == m_array.Length)
				{
					throw new InvalidOperationException();
				}
				return m_array[Cursor];
			}
		}
	}
}
