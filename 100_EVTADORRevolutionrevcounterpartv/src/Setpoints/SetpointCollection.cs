/*
 * Keeps the indicator's six setpoints in a fixed array built once at construction, and passes the
 * base-class upload, download, load, save and dirty-tracking calls on to each setpoint in slot
 * order. One instance is shared through a static field: Create builds it on first use and Dispose
 * clears it. Move and swap operations reorder the array, rewrite each moved setpoint's "#n"
 * command suffix to match its new slot, and first renumber every SP.RELNUM value that points at a
 * slot that changes.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Globalization;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.revcounterpart.v204.Setpoints
{
	public class SetpointCollection : Base.IndicatorChildBase, IChildPrint, IDisposable, IEnumerable, IReloadDefaults
	{
		#region Enumerations
		public enum MoveDirection{
			Up, Down
		};
		#endregion

		#region Declarations
		/// <summary>
		/// Sizes the array and bounds both GetSetpoint overloads, which accept setpoint numbers 1
		/// to 6.
		/// </summary>
		public const int MAX_SETPOINTS = 6;
		/// <summary>
		/// Set only by MoveSetpoint and cleared by SaveImpl. It records a reordering that the
		/// setpoints' own dirty flags would not show.
		/// </summary>
		private bool m_isDirty = false;
		private Setpoint[] m_setpoints;
		/// <summary>
		/// Once set, Create hands back this object and ignores its arguments.
		/// </summary>
		private static SetpointCollection m_singletonInstance = null;
		#endregion

		#region CTor
		public SetpointCollection(XmlDocument xmlDoc, Indicator indicator) : base(xmlDoc, "", indicator, 4)
		{
			this.CreateChildren(xmlDoc, indicator);
		}
		#endregion

		#region Overrides
		protected internal override string GetConfigData()
		{
			System.Text.StringBuilder sbldr = new System.Text.StringBuilder();
			foreach (Setpoint sp in m_setpoints)
			{
				sbldr.Append(sp.GetConfigData());
			}
			return sbldr.ToString();
		}

		/// <summary>
		/// In strict mode the first setpoint that fails stops the upload and returns false. With
		/// ignoreUploadErrors, every setpoint is tried and the result is always true.
		/// </summary>
		protected override bool GetFromIndicatorImpl(IIndicatorComm IndicatorComm, bool ignoreUploadErrors)
		{
			foreach (Setpoint sp in m_setpoints)
			{
				if (!ignoreUploadErrors)
				{
					if (!sp.GetFromIndicator(IndicatorComm))
					{
						return false;
					}
				}
				else
				{
					sp.GetFromIndicator(IndicatorComm, ignoreUploadErrors);
				}
			}
			return true;
		}

		protected override void LoadImpl(ListDictionary dicConfig)
		{
			foreach (Setpoint sp in m_setpoints)
			{
				sp.Load(dicConfig);
			}
		}

		protected override void MarkAsNotDirtyImpl()
		{
			foreach (Setpoint s in m_setpoints)
			{
				s.MarkAsNotDirty();
			}
		}

		protected override string SaveImpl()
		{
			m_isDirty = false;
			return base.SaveImpl ();
		}

		/// <summary>
		/// Stops at the first failing setpoint, so the setpoints after it are not sent.
		/// </summary>
		protected override bool SendToIndicatorImpl(IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc)
		{
			foreach (Setpoint sp in m_setpoints)
			{
				if (!sp.SendToIndicator(IndicatorComm, callbackFunc))
				{
					return false;
				}
			}
			return true;
		}
		#endregion

		#region Helpers
		/// <summary>
		/// Setpoint #1 is built first and passed to each of the others. Slot index i gets suffix
		/// "#(i+1)", so index 5 gets "#6".
		/// </summary>
		private void CreateChildren(XmlDocument xmlDoc, Indicator indicator)
		{
			m_setpoints = new Setpoint[SetpointCollection.MAX_SETPOINTS];
			m_setpoints[0] = new Setpoint(xmlDoc, indicator, "#1");
			for (int setpNdx = 1; setpNdx < SetpointCollection.MAX_SETPOINTS; setpNdx++)
			{
				m_setpoints[setpNdx] = new Setpoint(xmlDoc, indicator, String.Format("#{0}", setpNdx + 1), m_setpoints[0]);
			}
		}

		string IChildPrint.GetPrintData(IPrintController pc)
		{
			// A setpoint whose SP.KIND machine value is "OFF" (in any case) is printed only when
			// this setting is on.
			bool printOffSetpoints = AppSettings.Create().PrintOffSetpoints;
			System.Text.StringBuilder printData = new System.Text.StringBuilder(Base.IndicatorChildBase.MaxPrintLength);
			printData.Append(String.Format("{0}Setpoint Configuration\r\n", pc.SectionToken));
			for (int sNdx = 0; sNdx < SetpointCollection.MAX_SETPOINTS; sNdx++)
			{
				string curSetpMachKind = ((Base.SerialCommandList) m_setpoints[sNdx]["SP.KIND"]).MachineValue;
				if (String.Compare(curSetpMachKind, "OFF", true) != 0 || (String.Compare(curSetpMachKind, "OFF", true) == 0 & printOffSetpoints))
				{
					printData.Append(((IChildPrint) m_setpoints[sNdx]).GetPrintData(pc));
				}
			}
			// The footer is written only when off setpoints were left out.
			if (!printOffSetpoints)
			{
				printData.Append("\r\nAll setpoints not listed are off.\r\n");
			}
			return printData.ToString();
		}

		/// <summary>
		/// Takes 1-based setpoint numbers. Swapping 2 and 5 puts the old #5 object at index 1 with
		/// suffix "#2", and a clone of the old #2 at index 4 with suffix "#5".
		/// </summary>
		private void SwapCommandSuffixes(int fromSetpoint, int toSetpoint)
		{
			Setpoint tempSetpoint = (Setpoint)m_setpoints[fromSetpoint - 1].Clone();
			m_setpoints[fromSetpoint - 1] = m_setpoints[toSetpoint - 1];
			m_setpoints[toSetpoint - 1] = tempSetpoint;
			m_setpoints[toSetpoint-1].CommandSuffix = "#" + toSetpoint.ToString(CultureInfo.InvariantCulture);
			m_setpoints[fromSetpoint-1].CommandSuffix = "#" + fromSetpoint.ToString(CultureInfo.InvariantCulture);
		}


		/// <summary>
		/// References are collected before any are rewritten, so a value changed once is not
		/// matched and changed again. On a swap, values equal to from and to trade places. On a
		/// move of 5 to 2, references to 5 are saved, then 4, 3 and 2 become 5, 4 and 3. The loop
		/// runs downward so a shifted value is never shifted twice. Finally the saved references
		/// become 2. A move of 2 to 5 mirrors this, shifting 3, 4 and 5 down by one.
		/// </summary>
		private void UpdateRelatives(int fromSetpoint, int toSetpoint, bool IsSwap)
		{
			if (IsSwap)
			{
				ArrayList fromSetpoints = new ArrayList();
				ArrayList toSetpoints = new ArrayList();

				for (int i = 0; i < m_setpoints.Length; i++)
				{
					Setpoint setp = m_setpoints[i];
					if ((int) setp["SP.RELNUM"].Value == fromSetpoint)
					{
						fromSetpoints.Add(setp);
					}

					if ((int) setp["SP.RELNUM"].Value == toSetpoint)
					{
						toSetpoints.Add(setp);
					}
				}

				foreach (object o in fromSetpoints)
				{
					((Setpoint)o)["SP.RELNUM"].Value = toSetpoint;
				}

				foreach (object o in toSetpoints)
				{
					((Setpoint)o)["SP.RELNUM"].Value = fromSetpoint;
				}
			}
			else 
			{
				if (fromSetpoint > toSetpoint)
				{
					ArrayList existingSetpoints = new ArrayList();

					for (int i = 0; i < m_setpoints.Length; i++)
					{
						Setpoint setp = m_setpoints[i];
						if ((int) setp["SP.RELNUM"].Value == fromSetpoint)
						{
							existingSetpoints.Add(setp);
						}
					}
					
					for (int i = fromSetpoint - 1; i >= toSetpoint; i--)
					{
						for (int j = 0; j < m_setpoints.Length; j++)
						{
							Setpoint setp = m_setpoints[j];
							if ((int) setp["SP.RELNUM"].Value == i)
							{
								//change the setpoints to the next one.
								setp["SP.RELNUM"].Value = i + 1;								
							}

						}
					}

					foreach (object o in existingSetpoints)
					{
						((Setpoint)o)["SP.RELNUM"].Value = toSetpoint;
					}
				}

				else 
				{
					ArrayList existingSetpoints = new ArrayList();
					
					for (int i = 0; i < m_setpoints.Length; i++)
					{
						Setpoint setp = m_setpoints[i];
						if ((int) setp["SP.RELNUM"].Value == fromSetpoint)
						{
							existingSetpoints.Add(setp);
						}
					}
					
					for (int i = fromSetpoint + 1; i <= toSetpoint; i++)
					{
						for (int j = 0; j < m_setpoints.Length; j++)
						{
							Setpoint setp = m_setpoints[j];
							if ((int) setp["SP.RELNUM"].Value == i)
							{
								//change the setpoints to the prev one.
								setp["SP.RELNUM"].Value = i - 1;								
							}

						}
					}

					foreach (object o in existingSetpoints)
					{
						((Setpoint)o)["SP.RELNUM"].Value = toSetpoint;
					}
				}

			}
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Builds the shared instance on the first call only. Later calls return it unchanged, even
		/// if they pass a different document or indicator.
		/// </summary>
		public static SetpointCollection Create(XmlDocument xmlDoc, Indicator indicator)
		{
			if (m_singletonInstance == null)
			{
				m_singletonInstance = new SetpointCollection(xmlDoc, indicator);
			}
			return m_singletonInstance;
		}

		/// <summary>
		/// Only clears the shared reference, so the next Create builds a new collection.
		/// </summary>
		public void Dispose()
		{
			m_singletonInstance = null;
		}

		public IEnumerator GetEnumerator()
		{
			return m_setpoints.GetEnumerator();
		}

		/// <summary>
		/// Returns the lowest-numbered setpoint whose SP.KIND machine value is exactly "OFF".
		/// Unlike printing, the match here is case-sensitive. Returns null when all six are in use.
		/// </summary>
		public Setpoint GetFirstFreeSetpoint()
		{
			for (int i = 0; i < m_setpoints.Length; i++)
			{
				Setpoint sp = m_setpoints[i];
				if (((Base.SerialCommandList) sp["SP.KIND"]).MachineValue == "OFF")
				{
					return sp;
				}
			}
			return null; //No open setpoints.
		}

		public Setpoint GetSetpoint(int setpointNumber)
		{
			if (setpointNumber <= 0 || setpointNumber > SetpointCollection.MAX_SETPOINTS)
			{
				throw new ArgumentOutOfRangeException("setpointNumber is out of range");
			}
			
			return m_setpoints[setpointNumber - 1]; // index 0 based
		}

		/// <summary>
		/// "#3" resolves to index 2. Input without a leading "#" throws ArgumentException. A
		/// non-numeric tail leaves the number at -1, so it throws the out-of-range exception
		/// instead of a parse error.
		/// </summary>
		public Setpoint GetSetpoint(string commandSuffix)
		{
			if (!commandSuffix.StartsWith("#"))
			{
				throw new ArgumentException("Improper commandSuffix");
			}
			int setpointNumber = -1;
			try
			{
				setpointNumber = int.Parse(commandSuffix.Substring(1), CultureInfo.InvariantCulture);
			}
			catch (Exception)
			{
			}
			if (setpointNumber <= 0 || setpointNumber > SetpointCollection.MAX_SETPOINTS)
			{
				throw new ArgumentOutOfRangeException("setpointNumber is out of range");
			}
			return m_setpoints[setpointNumber - 1]; // index 0 based
		}

		/// <summary>
		/// Relatives are renumbered before the array changes, because they refer to the old slot
		/// numbers. Moving 5 to 2 places the old #5 at index 1 as "#2" and shifts the old #2, #3
		/// and #4 up one slot each, every one relabelled. In the loop's last step, the clone taken
		/// at the from index still carries the moved object's new suffix. The final assignment
		/// after the loop corrects the entry at from.
		/// </summary>
		public void MoveSetpoint(int fromSetpoint, int toSetpoint)
		{
			UpdateRelatives(fromSetpoint, toSetpoint, false);

			if (fromSetpoint > toSetpoint)
			{
				Setpoint tempSetpoint = (Setpoint)m_setpoints[toSetpoint - 1].Clone();
				m_setpoints[toSetpoint - 1] = m_setpoints[fromSetpoint - 1];
				m_setpoints[toSetpoint - 1].CommandSuffix = tempSetpoint.CommandSuffix;

				for (int i = toSetpoint + 1; i <= fromSetpoint; i++)
				{
					Setpoint changeSetpoint = (Setpoint)m_setpoints[i-1].Clone();
					tempSetpoint.CommandSuffix = changeSetpoint.CommandSuffix;
					m_setpoints[i-1] = tempSetpoint;
					tempSetpoint = changeSetpoint;
				}

				m_setpoints[fromSetpoint-1].CommandSuffix = "#" + fromSetpoint.ToString();				
			}
			else 
			{
				Setpoint tempSetpoint = (Setpoint)m_setpoints[toSetpoint - 1].Clone();
				m_setpoints[toSetpoint - 1] = m_setpoints[fromSetpoint - 1];
				m_setpoints[toSetpoint - 1].CommandSuffix = tempSetpoint.CommandSuffix;

				for (int i = toSetpoint - 1; i >= fromSetpoint; i--)
				{
					Setpoint changeSetpoint = (Setpoint)m_setpoints[i-1].Clone();
					tempSetpoint.CommandSuffix = changeSetpoint.CommandSuffix;
					m_setpoints[i-1] = tempSetpoint;
					tempSetpoint = changeSetpoint;
				}
				
				m_setpoints[fromSetpoint-1].CommandSuffix = "#" + fromSetpoint.ToString();				
			}

			m_isDirty = true;
		}

		/// <summary>
		/// Each setpoint restores its own defaults. The slot order and the collection's own dirty
		/// flag are left unchanged.
		/// </summary>
		public void ReloadDefaults()
		{
			for (int i = 0; i < MAX_SETPOINTS; i++)
			{
				((IReloadDefaults) m_setpoints[i]).ReloadDefaults();
			}
		}

		/// <summary>
		/// Relatives must be rewritten while the slot numbers still mean the old positions, so this
		/// runs before the entries are exchanged.
		/// </summary>
		public void SwapSetpoints(int fromSetpoint, int toSetpoint)
		{
			UpdateRelatives(fromSetpoint, toSetpoint, true);
			SwapCommandSuffixes(fromSetpoint, toSetpoint);
		}
		#endregion

		#region Properties
		/// <summary>
		/// Dirty if any setpoint is dirty, if a move happened since the last save, or if the base
		/// reports changes.
		/// </summary>
		public override bool IsDirty
		{
			get
			{
				bool isOrphanedSetpointDirty = false;
				foreach (Setpoint sp in m_setpoints)
				{
					isOrphanedSetpointDirty = isOrphanedSetpointDirty || sp.IsDirty;
				}
				return (isOrphanedSetpointDirty || m_isDirty || base.IsDirty);
			}
		}
		#endregion
	}
}
