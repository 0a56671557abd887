using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Collections.Specialized;
using System.Collections;
using System.Globalization;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev880.v302.Base;

namespace EVTADOR.Revolution.rev880.v302.Setpoints
{
    /// <summary>
    /// Fixed set of MAX_SETPOINTS setpoints numbered #1 to #20, where array index = number - 1.
    /// Setpoints refer to one another by number through SP.RELNUM, SP.START and SP.END. Moving or
    /// swapping therefore renumbers those references as well as the entries.
    /// </summary>
    public class SetpointCollection : IndicatorChildBase, IChildPrint, IEnumerable, IReloadDefaults
    {
        #region Class Constants
        public const int MAX_SETPOINTS = 20;
        #endregion

        #region Instance Fields
        /// <summary>
        /// Set by MoveSetpoint and SwapSetpoints to record a reordering that no single setpoint reports as its own
        /// change. Cleared only in SaveImpl.
        /// </summary>
        private bool _isDirty;
        private Setpoint[] m_setpoints;
        #endregion

        #region Constructors
        public enum MoveDirection
        {
            Up,
            Down
        }

        public SetpointCollection(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, string.Empty, indicator, 4)
        {
            CreateChildren(xmlDoc, indicator);
        }
        #endregion

        #region IChildPrint
		string IChildPrint.GetPrintData(IPrintController pc)
		{			
			AppSettings options = AppSettings.Create();
			bool bPrintOffSetpoints = options.PrintOffSetpoints;
			// MaxPrintLength is only the initial capacity; longer output still grows the builder.
			StringBuilder sb = new StringBuilder(MaxPrintLength);
			
			sb.Append(pc.SectionToken + "Setpoint Configuration\r\n");
			for (int i = 0; i < MAX_SETPOINTS; i++)
			{
				string setpointKind = m_setpoints[i]["SP.KIND"].MachineValue;
				// Case-insensitive. The condition reduces to "kind is not OFF, or printing OFF
				// setpoints is enabled".
				if (string.Compare(setpointKind, "OFF", true) != 0 || (string.Compare(setpointKind, "OFF", true) == 0 && bPrintOffSetpoints))
					sb.Append(((IChildPrint) m_setpoints[i]).GetPrintData( pc));
			}

			// The note is added only when OFF setpoints were left out.
			if (!bPrintOffSetpoints)
			{
				sb.Append("\r\nAll setpoints not listed are off.\r\n");
			}
			return sb.ToString();
		}

		#endregion

		#region Methods
        protected internal override string GetConfigData()
        {
            StringBuilder sb = new StringBuilder();

            foreach (Setpoint sp in m_setpoints)
            {
                sb.Append(sp.GetConfigData());
            }

            return sb.ToString();
        }

        /// <summary>
        /// With ignoreUploadErrors false, the first failing setpoint ends the upload with false and
        /// later setpoints are not read. With true, every setpoint is attempted and the result is
        /// always true.
        /// </summary>
        protected override bool GetFromIndicatorImpl(IIndicatorComm IndicatorComm, bool ignoreUploadErrors)
        {
            foreach (Setpoint sp in m_setpoints)
            {
                if (!ignoreUploadErrors)
                {
                    if (!sp.GetFromIndicator(IndicatorComm))
                        return false;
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
            // Loaded values become the clean baseline.
            MarkAsNotDirty();
        }

        protected override void MarkAsNotDirtyImpl()
        {
            foreach (Setpoint sp in m_setpoints)
            {
                sp.MarkAsNotDirty();
            }
        }

        protected override string SaveImpl()
        {
            // MarkAsNotDirtyImpl clears only the children, so the collection's own reorder flag is
            // cleared here.
            _isDirty = false;
            MarkAsNotDirty();
            return base.SaveImpl();
        }

        protected override bool SendToIndicatorImpl(IIndicatorComm IndicatorComm, Func<string, bool> callbackFunc)
        {
            // Stops at the first failed send; setpoints already sent are not rolled back.
            foreach (Setpoint sp in m_setpoints)
            {
                if (!sp.SendToIndicator(IndicatorComm, callbackFunc))
                    return false;
            }
            return true;
        }

        void CreateChildren(XmlDocument xmlDoc, Indicator indicator)
        {
            m_setpoints = new Setpoint[MAX_SETPOINTS];

            // Only #1 is built from the XML definition.
            m_setpoints[0] = new Setpoint(xmlDoc, indicator, "#1");
            // create all as clones from the first one
            for (int i = 1; i < MAX_SETPOINTS; i++)
            {
                // The others are cloned from #1 under their own suffix and marked clean, so
                // creating them does not count as an edit.
                m_setpoints[i] = new Setpoint(xmlDoc, indicator, string.Format("#{0}", i + 1), m_setpoints[0]);
                m_setpoints[i].MarkAsNotDirty();
            }
        }

        /// <summary>
        /// Gets an enumerator that can be used to iterate through the setpoints.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return m_setpoints.GetEnumerator();
        }

        /// <summary>
        /// Returns the lowest-numbered setpoint whose kind is exactly "OFF" (case-sensitive here,
        /// unlike printing). Returns null when all are in use.
        /// </summary>
        public Setpoint GetFirstFreeSetpoint()
        {
            for (int idx = 0; idx < m_setpoints.Length; ++idx)
            {
                Setpoint setpoint = m_setpoints[idx];
                if (setpoint["SP.KIND"].MachineValue == "OFF")
                {
                    return setpoint;
                }
            }

            return null;
        }

        /// <summary>
        /// Accepts "#n", so "#12" returns index 11. A missing '#' throws ArgumentException. Text
        /// that does not parse leaves number at -1, and ArgumentOutOfRangeException follows. A null
        /// argument fails at StartsWith with NullReferenceException.
        /// </summary>
        public Setpoint GetSetpoint(string commandSuffix)
        {
            if (!commandSuffix.StartsWith("#"))
                throw new ArgumentException("Improper commandSuffix");

            int number = -1;
            try
            {
                number = int.Parse(commandSuffix.Substring(1), CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
            }

            if (number <= 0 || number > 100)
                throw new ArgumentOutOfRangeException("setpointNumber is out of range");

            return m_setpoints[number - 1];
        }

        /// <summary>
        /// Gets the setpoint
        /// </summary>
        /// <param name="setpointNumber">the actual setpoint: 1 thru 20</param>
        /// <returns>the Setpoint</returns>
        public Setpoint GetSetpoint(int setpointNumber)
        {
            if (setpointNumber <= 0 || setpointNumber > 100)
                throw new ArgumentOutOfRangeException("setpointNumber is out of range");

            return m_setpoints[setpointNumber - 1];
        }

        /// <summary>
        /// Moves a setpoint to a new setpoint position
        /// </summary>
        /// <param name="fromSetpoint">the setpoint we are moving - range 1 thru 20</param>
        /// <param name="toSetpoint">the setpoint we are moving to. range 1 thru 20</param>
        /// <remarks>
        /// the setpoint that is being moved takes on the command suffix of the "toSetpoint".
        /// the rest of the setpoints are loaded with the correct configuration data.
        /// </remarks>
        public void MoveSetpoint(int fromSetpoint, int toSetpoint)
        {
            // References are renumbered first. Each Update method scans every entry by value, so
            // references are fixed regardless of which slot holds the setpoint.
            UpdateRelatives(fromSetpoint, toSetpoint, false);
            UpdateStart(fromSetpoint, toSetpoint, false);
            UpdateEnd(fromSetpoint, toSetpoint, false);

            // Moving 5 to 2: #5 lands at index 1 as "#2", and the old #2, #3 and #4 each shift one
            // slot later and take that slot's number. The order becomes 1,5,2,3,4, renumbered 1 to
            // 5.
            if (fromSetpoint > toSetpoint)
            {
                Setpoint tempSetpoint = (Setpoint)m_setpoints[toSetpoint - 1].Clone(); // save the toSetpoint
                m_setpoints[toSetpoint - 1] = m_setpoints[fromSetpoint - 1];
                m_setpoints[toSetpoint - 1].CommandSuffix = tempSetpoint.CommandSuffix;
                for (int i = toSetpoint + 1; i <= fromSetpoint; ++i)
                {
                    // The current occupant is cloned before its slot is overwritten, so the
                    // displaced setpoint can move on to the next slot.
                    Setpoint copy = (Setpoint)m_setpoints[i - 1].Clone();
                    tempSetpoint.CommandSuffix = copy.CommandSuffix;
                    m_setpoints[i - 1] = tempSetpoint;
                    tempSetpoint = copy;

                }

                // The last pass clones the moved setpoint, whose suffix is already the target
                // number, and hands that suffix to this slot. This line restores the slot's own
                // number.
                m_setpoints[fromSetpoint - 1].CommandSuffix = "#" + fromSetpoint.ToString();

            }
            else
            {
                // Moving 2 to 5 gives the order 1,3,4,5,2, renumbered. When from equals to,
                // nothing shifts, but the collection is still flagged dirty.
                Setpoint tempSetpoint = (Setpoint)m_setpoints[toSetpoint - 1].Clone(); // save the toSetpoint
                m_setpoints[toSetpoint - 1] = m_setpoints[fromSetpoint - 1];
                m_setpoints[toSetpoint - 1].CommandSuffix = tempSetpoint.CommandSuffix;
                for (int i = toSetpoint - 1; i >= fromSetpoint; --i)
                {
                    Setpoint copy = (Setpoint)m_setpoints[i - 1].Clone();
                    tempSetpoint.CommandSuffix = copy.CommandSuffix;
                    m_setpoints[i - 1] = tempSetpoint;
                    tempSetpoint = copy;
                }

                // Same restoring step as in the other branch.
                m_setpoints[fromSetpoint - 1].CommandSuffix = "#" + fromSetpoint.ToString(); 
            }
            _isDirty = true;
        }

        
        public void ReloadDefaults()
        {
            for (int i = 0; i < MAX_SETPOINTS; ++i)
            {
                ((IReloadDefaults)m_setpoints[i]).ReloadDefaults();
            }
        }

        /// <summary>
        /// Swaps setpoints
        /// </summary>
        /// <param name="fromSetpoint">the setpoint we are moving - range 1 thru 20</param>
        /// <param name="toSetpoint">the setpoint we are moving to. range 1 thru 20</param>
        /// <remarks>
        /// the setpoint that is being moved takes on the command suffix of the "toSetpoint".
        /// the rest of the setpoints are loaded with the correct configuration data.
        /// </remarks>
        public void SwapSetpoints(int fromSetpoint, int toSetpoint)
        {
            UpdateRelatives(fromSetpoint, toSetpoint, true);
            UpdateStart(fromSetpoint, toSetpoint, true);
            UpdateEnd(fromSetpoint, toSetpoint, true);


            SwapCommandSuffixes(fromSetpoint, toSetpoint);
            _isDirty = true;
        }

        /// <summary>
        /// Exchanges the entries at the two positions and rewrites both suffixes to match their new
        /// slots. Swapping 3 and 7 puts the old #7 at index 2 as "#3" and the old #3 at index 6 as
        /// "#7".
        /// </summary>
        private void SwapCommandSuffixes(int fromSetpoint, int toSetpoint)
        {
            Setpoint tempSetpoint = (Setpoint)m_setpoints[fromSetpoint-1].Clone();
            m_setpoints[fromSetpoint-1] = m_setpoints[toSetpoint-1];
            m_setpoints[toSetpoint-1] = tempSetpoint;          
            m_setpoints[toSetpoint - 1].CommandSuffix = "#" + toSetpoint.ToString(CultureInfo.InvariantCulture);
            m_setpoints[fromSetpoint - 1].CommandSuffix = "#" + fromSetpoint.ToString(CultureInfo.InvariantCulture);
        }

        private void UpdateEnd(int fromSetpoint, int toSetpoint, bool IsSwap)
        {
            // the from Setpoint is the setpoint we are going to place. The toSetpoint is the setpoint being dragged.
            // update any spc's that have a setpoint End configuration of fromSetpoint. These will become tospointsend numbers.
            // then update all the spc's that have their end set to the number being moved toward the actual move number
            
            if (IsSwap)
            {
                // Both lists are filled before any write. Otherwise a setpoint switched from A to
                // B would then match B and be switched back.
                ArrayList fromMatches = new ArrayList();
                ArrayList toMatches = new ArrayList();
                for (int i = 0; i < m_setpoints.Length; i++)
                {
                    Setpoint sp = m_setpoints[i];
                    if ((int)sp["SP.END"].Value == fromSetpoint)
                        fromMatches.Add(sp);

                    if ((int)sp["SP.END"].Value == toSetpoint)
                        toMatches.Add(sp);
                }

                foreach (Setpoint sp in fromMatches)
                {
                    sp["SP.END"].Value = toSetpoint;
                }

                foreach (Setpoint sp in toMatches)
                {
                    sp["SP.END"].Value = fromSetpoint;
                }

                return;

            }
            
            
            if (fromSetpoint > toSetpoint)
            {
                // Matches are collected before the shift. Afterwards, original references to
                // fromSetpoint could not be told apart from shifted ones.
                ArrayList fromMatches = new ArrayList();
                for (int i = 0; i < m_setpoints.Length; i++)
                {
                    Setpoint sp = m_setpoints[i];
                    if ((int)sp["SP.END"].Value == fromSetpoint)
                        fromMatches.Add(sp);
                }
                // Moving 5 to 2: references to 5 are saved, then 4→5, 3→4 and 2→3, then the saved
                // ones become 2. The loop descends so a value just raised to i + 1 is not raised
                // again; ascending would carry 2 all the way to 5.
                for (int i = fromSetpoint - 1; i >= toSetpoint; i--) // from the current toward the actual movement setpoint
                {
                    for (int n = 0; n < m_setpoints.Length; n++)
                    {
                        Setpoint sp = m_setpoints[n];
                        if ((int)sp["SP.END"].Value == i)
                            sp["SP.END"].Value = i + 1;
                    }
                }

                foreach (Setpoint sp in fromMatches)
                {
                    sp["SP.END"].Value = toSetpoint;
                }

            }
            else
            {
                ArrayList fromMatches = new ArrayList();
                for (int i = 0; i < m_setpoints.Length; i++)
                {
                    Setpoint sp = m_setpoints[i];
                    if ((int)sp["SP.END"].Value == fromSetpoint)
                        fromMatches.Add(sp);
                }
                // Ascends for the same reason: a value just lowered to i - 1 was already passed.
                for (int i = fromSetpoint + 1; i <= toSetpoint; i++) // from the current toward the actual movement setpoint
                {
                    for (int n = 0; n < m_setpoints.Length; n++)
                    {
                        Setpoint sp = m_setpoints[n];
                        if ((int)sp["SP.END"].Value == i)
                            sp["SP.END"].Value = i - 1;
                    }
                }

                foreach (Setpoint sp in fromMatches)
                {
                    sp["SP.END"].Value = toSetpoint;
                }

            }
        }

        /// <summary>
        /// Same scheme as UpdateEnd, applied to SP.RELNUM. The (int) casts require Value to hold a
        /// boxed int; anything else throws InvalidCastException.
        /// </summary>
        private void UpdateRelatives(int fromSetpoint, int toSetpoint, bool IsSwap)
        {
            // the from Setpoint is the setpoint we are going to place. The toSetpoint is the setpoint being dragged.
            // get all spc's that have a relative set to the fromSetpoint 
            // now update all the spc's in between the from and the sto
            // now update the sp's found in the list with the toSetpoint
            if (IsSwap)
            {
                ArrayList fromMatches = new ArrayList();
                ArrayList toMatches = new ArrayList();
                for (int i = 0; i < m_setpoints.Length; i++)
                {
                    Setpoint sp = m_setpoints[i];
                    if ((int)sp["SP.RELNUM"].Value == fromSetpoint)
                        fromMatches.Add(sp);

                    if ((int)sp["SP.RELNUM"].Value == toSetpoint)
                        toMatches.Add(sp);
                }

                foreach (Setpoint sp in fromMatches)
                {
                    sp["SP.RELNUM"].Value = toSetpoint;
                }

                foreach (Setpoint sp in toMatches)
                {
                    sp["SP.RELNUM"].Value = fromSetpoint;
                }

                return;
            }
            if (fromSetpoint > toSetpoint)
            {
                ArrayList fromMatches = new ArrayList();
                for (int i = 0; i < m_setpoints.Length; i++)
                {
                    Setpoint sp = m_setpoints[i];
                    if ((int)sp["SP.RELNUM"].Value == fromSetpoint)
                        fromMatches.Add(sp);
                }
                for (int i = fromSetpoint - 1; i >= toSetpoint; i--) // from the current toward the actual movement setpoint
                {
                    for (int n = 0; n < m_setpoints.Length; n++)
                    {
                        Setpoint sp = m_setpoints[n];
                        if ((int)sp["SP.RELNUM"].Value == i)
                            sp["SP.RELNUM"].Value = i + 1;
                    }
                }

                foreach (Setpoint sp in fromMatches)
                {
                    sp["SP.RELNUM"].Value = toSetpoint;
                }

            }
            else
            {
                ArrayList fromMatches = new ArrayList();
                for (int i = 0; i < m_setpoints.Length; i++)
                {
                    Setpoint sp = m_setpoints[i];
                    if ((int)sp["SP.RELNUM"].Value == fromSetpoint)
                        fromMatches.Add(sp);
                }
                for (int i = fromSetpoint + 1; i <= toSetpoint; i++) // from the current toward the actual movement setpoint
                {
                    for (int n = 0; n < m_setpoints.Length; n++)
                    {
                        Setpoint sp = m_setpoints[n];
                        if ((int)sp["SP.RELNUM"].Value == i)
                            sp["SP.RELNUM"].Value = i - 1;
                    }
                }

                foreach (Setpoint sp in fromMatches)
                {
                    sp["SP.RELNUM"].Value = toSetpoint;
                }

            }

        }

        /// <summary>
        /// Same scheme as UpdateEnd, applied to SP.START.
        /// </summary>
        private void UpdateStart(int fromSetpoint, int toSetpoint, bool IsSwap)
        {
            // the from Setpoint is the setpoint we are going to place. The toSetpoint is the setpoint being dragged.
            // update any spc's that have a setpoint start configuration of fromSetpoint. These will become tospointstart numbers.
            // then update all the spc's that have their start set to the number being moved toward the actual move number

            if (IsSwap)
            {
                ArrayList fromMatches = new ArrayList();
                ArrayList toMatches = new ArrayList();
                for (int i = 0; i < m_setpoints.Length; i++)
                {
                    Setpoint sp = m_setpoints[i];
                    if ((int)sp["SP.START"].Value == fromSetpoint)
                        fromMatches.Add(sp);

                    if ((int)sp["SP.START"].Value == toSetpoint)
                        toMatches.Add(sp);
                }

                foreach (Setpoint sp in fromMatches)
                {
                    sp["SP.START"].Value = toSetpoint;
                }

                foreach (Setpoint sp in toMatches)
                {
                    sp["SP.START"].Value = fromSetpoint;
                }

                return;
            }
            if (fromSetpoint > toSetpoint)
            {
                ArrayList fromMatches = new ArrayList();
                for (int i = 0; i < m_setpoints.Length; i++)
                {
                    Setpoint sp = m_setpoints[i];
                    if ((int)sp["SP.START"].Value == fromSetpoint)
                        fromMatches.Add(sp);
                }
                for (int i = fromSetpoint - 1; i >= toSetpoint; i--) // from the current toward the actual movement setpoint
                {
                    for (int n = 0; n < m_setpoints.Length; n++)
                    {
                        Setpoint sp = m_setpoints[n];
                        if ((int)sp["SP.START"].Value == i)
                            sp["SP.START"].Value = i + 1;
                    }
                }

                foreach (Setpoint sp in fromMatches)
                {
                    sp["SP.START"].Value = toSetpoint;
                }

            }
            else
            {
                ArrayList fromMatches = new ArrayList();
                for (int i = 0; i < m_setpoints.Length; i++)
                {
                    Setpoint sp = m_setpoints[i];
                    if ((int)sp["SP.START"].Value == fromSetpoint)
                        fromMatches.Add(sp);
                }
                for (int i = fromSetpoint + 1; i <= toSetpoint; i++) // from the current toward the actual movement setpoint
                {
                    for (int n = 0; n < m_setpoints.Length; n++)
                    {
                        Setpoint sp = m_setpoints[n];
                        if ((int)sp["SP.START"].Value == i)
                            sp["SP.START"].Value = i - 1;
                    }
                }

                foreach (Setpoint sp in fromMatches)
                {
                    sp["SP.START"].Value = toSetpoint;
                }

            }



        }


		#endregion
        #region Properties

        /// <summary>
        /// True when any setpoint changed, the order changed since the last save, or the base
        /// reports a change.
        /// </summary>
        public override bool IsDirty
        {
            get
            {
                bool isDirty = false;
                foreach (Setpoint sp in m_setpoints)
                {
                    isDirty = isDirty || sp.IsDirty;
                }
                return isDirty || _isDirty || base.IsDirty;
            }
        }

        #endregion



    }
}
