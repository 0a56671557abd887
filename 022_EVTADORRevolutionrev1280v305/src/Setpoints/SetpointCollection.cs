/*
 * Holds the indicator's fixed set of 100 setpoints as one child section and fans each section
 * operation out to them: printing, import-config text, config data, upload from and download to
 * the indicator, loading, default reload and dirty tracking. Create hands out one shared instance
 * and Dispose drops it. The list keeps the rule that slot n-1 holds the setpoint whose command
 * suffix is "#n". GetSetpoint depends on that rule, and MoveSetpoint and SwapSetpoints restore it
 * by renaming suffixes after they rearrange slots. Before rearranging, those two methods renumber
 * every setpoint's SP.RELNUM, SP.START and SP.END so that references follow the setpoints that
 * moved.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.rev1280.v308.Base;

namespace EVTADOR.Revolution.rev1280.v308.Setpoints
{
    public sealed class SetpointCollection : IndicatorChildBase, IChildPrint, IDisposable,
                                             IEnumerable<Setpoint>, IEnumerable, IReloadDefaults,
                                             IIRiteImport
    {
        /// <summary>
        /// Fixed setpoint count. CreateChildren builds exactly this many, and ReloadDefaults and
        /// GetPrintData index slots 0 to MAX_SETPOINTS - 1 directly, so the list must keep this
        /// length. GetSetpoint accepts numbers 1 to MAX_SETPOINTS.
        /// </summary>
        public const int MAX_SETPOINTS = 100;
        /// <summary>
        /// Shared instance returned by Create. It is set on the first Create call and reset to null
        /// by Dispose, so the next Create builds a fresh collection.
        /// </summary>
        private static SetpointCollection m_singletonInstance;

        /// <summary>
        /// Collection-level change flag. MoveSetpoint and SwapSetpoints set it, and only SaveImpl
        /// clears it. IsDirty combines it with the setpoints' own flags.
        /// </summary>
        private bool m_isDirty;
        /// <summary>
        /// Setpoints by slot: index n-1 holds the setpoint whose CommandSuffix is "#n".
        /// </summary>
        private List<Setpoint> m_setpoints;

        /// <summary>
        /// Constructing directly does not store the instance in m_singletonInstance; only Create
        /// does that.
        /// </summary>
        public SetpointCollection(XmlDocument xmlDoc, Indicator indicator)
            : base(xmlDoc, "", indicator, 4)
        {
            CreateChildren(xmlDoc, indicator);
        }

        #region IChildPrint Members

        string IChildPrint.GetPrintData(IPrintController pc)
        {
            // When PrintOffSetpoints is set, setpoints whose kind is OFF are printed as well.
            // Otherwise they are skipped and a closing note says that unlisted setpoints are off.
            AppSettings appSettings = AppSettings.Create();
            bool printAll = appSettings.PrintOffSetpoints;
            var result =
                new StringBuilder((int) IndicatorChildBase.MaxPrintLength);
            result.AppendFormat(Properties.Resources.SetpointCollection_GetPrintData_Setpoint_Configuration, pc.SectionToken,
                                Environment.NewLine);
            // Each setpoint
            for (int i = 0; i < MAX_SETPOINTS; i++)
            {
                string setpointKind =
                    ((SerialCommandList) m_setpoints[i]["SP.KIND"]).MachineValue;
                // The condition reduces to two cases: print when the kind is not OFF (compared
                // ignoring case), and also print OFF setpoints when printAll is true.
                if (String.Compare(setpointKind, "OFF",
                                   StringComparison.OrdinalIgnoreCase) != 0 ||
                    (String.Compare(setpointKind, "OFF",
                                    StringComparison.OrdinalIgnoreCase) == 0 &
                     printAll))
                {
                    result.Append(((IChildPrint) m_setpoints[i]).GetPrintData(pc));
                }
            }
            if (!printAll)
            {
                result.AppendFormat(Properties.Resources.SetpointCollection_GetPrintData__All_setpoints_not_listed_are_off,
                                    Environment.NewLine);
            }

            return result.ToString();
        }

        #endregion

        /// <summary>
        /// Only releases the shared instance, so the next Create builds a new collection. The
        /// setpoints themselves are left as they are.
        /// </summary>
        public void Dispose()
        {
            m_singletonInstance = null;
        }

        /// <summary>
        /// Both enumerators walk the list in slot order, so setpoint n comes n-th.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return m_setpoints.GetEnumerator();
        }

        System.Collections.Generic.IEnumerator<Setpoint>
            IEnumerable<Setpoint>.GetEnumerator()
        {
            return m_setpoints.GetEnumerator();
        }

        public string GetImportConfig()
        {
            var result =
                new StringBuilder((int) IndicatorChildBase.MaxDataLength);
            result.AppendFormat(Properties.Resources.SetpointCollection_GetImportConfig_Setpoint_Aliases, Environment.NewLine);
            // A setpoint gets a line only when its SP.KIND text is not exactly "Off" (ordinal,
            // case-sensitive). GetPrintData instead compares the machine value with "OFF" and
            // ignores case.
            foreach (Setpoint setpoint in m_setpoints.Where(setpoint => String.CompareOrdinal(setpoint["SP.KIND"].ToString(), "Off") != 0))
            {
                // Each line is the alias left-aligned in 10 characters followed by the suffix
                // number without '#'. For alias FILL and suffix "#3" the line is "FILL      :
                // constant integer :=3;". Longer aliases are not cut.
                result.Append(string.Format("{0, -10}", setpoint["SP.ALIAS"]));
                result.Append(": constant integer :=");
                result.Append(string.Format("{0};",
                                            setpoint.CommandSuffix.TrimStart(
                                                new[] {'#'})));
                result.Append(Environment.NewLine);
            }
            result.Append(Environment.NewLine);
            return result.ToString();
        }

        public void ReloadDefaults()
        {
            // Resets every slot from 0 to MAX_SETPOINTS - 1, in slot order.
            for (int i = 0; i < MAX_SETPOINTS; i++)
            {
                ((IReloadDefaults) m_setpoints[i]).ReloadDefaults();
            }
        }

        public static SetpointCollection Create(XmlDocument xmlDoc,
                                                Indicator indicator)
        {
            // Returns the existing instance when there is one, and in that case the arguments
            // passed now are ignored. Otherwise it constructs a new instance and stores it.
            return m_singletonInstance ??
                   (m_singletonInstance =
                    new SetpointCollection(xmlDoc, indicator));
        }

        protected internal override string GetConfigData()
        {
            var result = new StringBuilder();
            // Concatenates each setpoint's config data in slot order; no separator is added here.
            foreach (Setpoint setpoint in m_setpoints)
            {
                result.Append(setpoint.GetConfigData());
            }
            return result.ToString();
        }

        protected override bool GetFromIndicatorImpl(
            IIndicatorComm indicatorComm, bool ignoreUploadErrors)
        {
            foreach (Setpoint setpont in m_setpoints)
            {
                // With ignoreUploadErrors, every setpoint is read, each result is discarded and
                // the method returns true. Otherwise the first setpoint that fails stops the loop,
                // later setpoints are not read, and false is returned.
                if (ignoreUploadErrors)
                {
                    setpont.GetFromIndicator(indicatorComm, true);
                }
                else if (!setpont.GetFromIndicator(indicatorComm))
                {
                    return false;
                }
            }
            return true;
        }

        protected override void LoadImpl(Dictionary<string, string> dicConfig)
        {
            foreach (Setpoint setpoint in m_setpoints)
            {
                setpoint.Load(dicConfig);
            }
            // Loaded values, with the defaults a setpoint fills in (an empty alias becomes "SPn"),
            // are the clean state.
            MarkAsNotDirty();
        }

        protected override bool SendToIndicatorImpl(IIndicatorComm indicatorComm,
                                                    DownloadErrorHandlerCallback
                                                        callbackFunc)
        {
            // Enumerable.All stops at the first setpoint whose SendToIndicator returns false, so
            // later setpoints are not sent and the result is false. True means every setpoint was
            // sent.
            return
                m_setpoints.All(
                    setpoint =>
                    setpoint.SendToIndicator(indicatorComm, callbackFunc));
        }

        protected override void MarkAsNotDirtyImpl()
        {
            // Clears only the setpoints' own flags. m_isDirty stays set until SaveImpl runs.
            foreach (Setpoint setpoint in m_setpoints)
            {
                setpoint.MarkAsNotDirty();
            }
        }

        /// <summary>
        /// Clears only the collection-level flag set by MoveSetpoint and SwapSetpoints. The setpoints' own flags are
        /// left to them.
        /// </summary>
        protected override string SaveImpl()
        {
            m_isDirty = false;
            return base.SaveImpl();
        }

        private void CreateChildren(XmlDocument xmlDoc, Indicator indicator)
        {
            // Setpoint 1 is built first with suffix "#1" and passed to the constructor of each of
            // the other 99. Slot i gets "#" + (i + 1), which sets up the rule that slot n-1 holds
            // "#n".
            m_setpoints = new List<Setpoint>(MAX_SETPOINTS);
            var setpoint = new Setpoint(xmlDoc, indicator, "#1");
            m_setpoints.Add(setpoint);
            for (int i = 1; i < MAX_SETPOINTS; i++)
            {
                m_setpoints.Add(new Setpoint(xmlDoc, indicator,
                                             string.Format("#{0}", i + 1),
                                             setpoint));
            }
        }

        /// <summary>
        /// Renumbers every setpoint's SP.RELNUM, which holds a setpoint number, so that references
        /// follow a swap or a move. For a swap the two numbers trade places. For a move, references
        /// to fromSetpoint become toSetpoint and the numbers in between shift by one toward the gap
        /// fromSetpoint left, matching the slot rotation in MoveSetpoint.
        /// </summary>
        private void UpdateRelatives(int fromSetpoint, int toSetpoint,
                                     bool isSwap)
        {
            if (isSwap)
            {
                // swap the relative setpoints values with the given relative
                // setpoints
                var fromSetpoints = new List<Setpoint>();
                var toSetpoints = new List<Setpoint>();
                // Both groups are collected before any value changes, so a setpoint just changed
                // from fromSetpoint to toSetpoint is not caught again and turned back. Swapping 3
                // and 7 turns every 3 into 7 and every 7 into 3. When the two numbers are equal,
                // both groups are the same and nothing changes.
                foreach (Setpoint setpoint in m_setpoints)
                {
                    if ((int) setpoint["SP.RELNUM"].Value == fromSetpoint)
                    {
                        fromSetpoints.Add(setpoint);
                    }
                    if ((int) setpoint["SP.RELNUM"].Value == toSetpoint)
                    {
                        toSetpoints.Add(setpoint);
                    }
                }
                foreach (Setpoint setpoint in fromSetpoints)
                {
                    setpoint["SP.RELNUM"].Value = toSetpoint;
                }
                foreach (Setpoint setpoint in toSetpoints)
                {
                    setpoint["SP.RELNUM"].Value = fromSetpoint;
                }
            }
            else if (fromSetpoint > toSetpoint)
            {
                // cache the relative setpoint values coming from
                List<Setpoint> setpoints =
                    m_setpoints.Where(
                        setpoint =>
                        (int) setpoint["SP.RELNUM"].Value == fromSetpoint).ToList();
                // adjust all relative setpoints going from - 1 down to toSetpoint
                for (int i = (fromSetpoint - 1); i >= toSetpoint; i--)
                {
                    // Counting down matters: a value just raised from i to i + 1 is not visited
                    // again, because i + 1 has already been handled. Moving 5 to 2 gives 4→5, then
                    // 3→4, then 2→3.
                    int oldSetpoint = i;
                    foreach (
                        Setpoint setpoint in
                            m_setpoints.Where(
                                setpoint =>
                                (int) setpoint["SP.RELNUM"].Value == oldSetpoint))
                    {
                        setpoint["SP.RELNUM"].Value = i + 1;
                    }
                }
                // update the cached relative setpoint values to the toSetpoint value
                foreach (Setpoint cachedSetpoint in setpoints)
                {
                    // The 5s were cached before the loop, so they stay apart from the 4s that
                    // became 5. Only the cached ones become toSetpoint (2 in the example).
                    cachedSetpoint["SP.RELNUM"].Value = toSetpoint;
                }
            }
            else // fromSetpoint < toSetpoint
            {
                // cache the relative setpoint values coming from
                List<Setpoint> setpoints =
                    m_setpoints.Where(
                        setpoint =>
                        (int) setpoint["SP.RELNUM"].Value == fromSetpoint).ToList();
                // adjust all relative setpoints going from + 1 up to
                // toSetpoint
                for (int i = (fromSetpoint + 1); i <= toSetpoint; i++)
                {
                    // Counting up mirrors the downward case. Moving 2 to 5 gives 3→2, then 4→3,
                    // then 5→4, and a value lowered to i - 1 is never revisited.
                    foreach (
                        Setpoint setpoint in
                            m_setpoints.Where(
                                setpoint =>
                                (int) setpoint["SP.RELNUM"].Value == i))
                    {
                        setpoint["SP.RELNUM"].Value = i - 1;
                    }
                }
                // update the cached relative setpoint values to the toSetpoint
                // value
                foreach (Setpoint cachedSetpoint in setpoints)
                {
                    // The cached 2s now become 5. When fromSetpoint equals toSetpoint the loop
                    // does not run and the cached values are set back to the same number.
                    cachedSetpoint["SP.RELNUM"].Value = toSetpoint;
                }
            }
        }

        /// <summary>
        /// Applies the same renumbering as UpdateRelatives, to SP.START.
        /// </summary>
        private void UpdateStart(int fromSetpoint, int toSetpoint, bool isSwap)
        {
            if (isSwap)
            {
                // swap the start values with the given start setpoints
                var fromSetpoints = new List<Setpoint>();
                var toSetpoints = new List<Setpoint>();
                // As in UpdateRelatives, both groups are gathered before writing so that no start
                // value is swapped twice.
                foreach (Setpoint setpoint in m_setpoints)
                {
                    if ((int) setpoint["SP.START"].Value == fromSetpoint)
                    {
                        fromSetpoints.Add(setpoint);
                    }
                    if ((int) setpoint["SP.START"].Value == toSetpoint)
                    {
                        toSetpoints.Add(setpoint);
                    }
                }
                foreach (Setpoint setpoint in fromSetpoints)
                {
                    setpoint["SP.START"].Value = toSetpoint;
                }
                foreach (Setpoint setpoint in toSetpoints)
                {
                    setpoint["SP.START"].Value = fromSetpoint;
                }
            }
            else if (fromSetpoint > toSetpoint)
            {
                // cache the start setpoint values coming from
                List<Setpoint> setpoints =
                    m_setpoints.Where(
                        setpoint =>
                        (int) setpoint["SP.START"].Value == fromSetpoint).ToList();
                // adjust all start setpoints going from - 1 down to toSetpoint
                for (int i = (fromSetpoint - 1); i >= toSetpoint; i--)
                {
                    int oldSetpoint = i;
                    foreach (
                        Setpoint setpoint in
                            m_setpoints.Where(
                                setpoint =>
                                (int) setpoint["SP.START"].Value == oldSetpoint))
                    {
                        setpoint["SP.START"].Value = i + 1;
                    }
                }
                // update the cached start setpoint values to the toSetpoint value
                foreach (Setpoint cachedSetpoint in setpoints)
                {
                    cachedSetpoint["SP.START"].Value = toSetpoint;
                }
            }
            else // fromSetpoint < toSetpoint
            {
                // cache the start setpoint values coming from
                List<Setpoint> setpoints =
                    m_setpoints.Where(
                        setpoint =>
                        (int) setpoint["SP.START"].Value == fromSetpoint).ToList();
                // adjust all start setpoints going from + 1 up to toSetpoint
                for (int i = (fromSetpoint + 1); i <= toSetpoint; i++)
                {
                    int oldSetpoint = i;
                    foreach (
                        Setpoint setpoint in
                            m_setpoints.Where(
                                setpoint =>
                                (int) setpoint["SP.START"].Value == oldSetpoint))
                    {
                        setpoint["SP.START"].Value = i - 1;
                    }
                }
                // update the cached start setpoint values to the toSetpoint value
                foreach (Setpoint cachedSetpoint in setpoints)
                {
                    cachedSetpoint["SP.START"].Value = toSetpoint;
                }
            }
        }

        /// <summary>
        /// Applies the same renumbering as UpdateRelatives, to SP.END.
        /// </summary>
        private void UpdateEnd(int fromSetpoint, int toSetpoint, bool isSwap)
        {
            if (isSwap)
            {
                // swap the end values with the given end setpoints
                var fromSetpoints = new List<Setpoint>();
                var toSetpoints = new List<Setpoint>();
                foreach (Setpoint setpoint in m_setpoints)
                {
                    if ((int) setpoint["SP.END"].Value == fromSetpoint)
                    {
                        fromSetpoints.Add(setpoint);
                    }
                    if ((int) setpoint["SP.END"].Value == toSetpoint)
                    {
                        toSetpoints.Add(setpoint);
                    }
                }
                foreach (Setpoint setpoint in fromSetpoints)
                {
                    setpoint["SP.END"].Value = toSetpoint;
                }
                foreach (Setpoint setpoint in toSetpoints)
                {
                    setpoint["SP.END"].Value = fromSetpoint;
                }
            }
            else if (fromSetpoint > toSetpoint)
            {
                // cache the end setpoint values coming from
                List<Setpoint> setpoints =
                    m_setpoints.Where(
                        setpoint =>
                        (int) setpoint["SP.END"].Value == fromSetpoint).ToList();
                // adjust all end setpoints going from - 1 down to toSetpoint
                for (int i = (fromSetpoint - 1); i >= toSetpoint; i--)
                {
                    int oldSetpoint = i;
                    foreach (
                        Setpoint setpoint in
                            m_setpoints.Where(
                                setpoint =>
                                (int) setpoint["SP.END"].Value == oldSetpoint))
                    {
                        setpoint["SP.END"].Value = i + 1;
                    }
                }
                // update the cached end setpoint values to the toSetpoint value
                foreach (Setpoint cachedSetpoint in setpoints)
                {
                    cachedSetpoint["SP.END"].Value = toSetpoint;
                }
            }
            else // fromSetpoint < toSetpoint
            {
                // cache the end setpoint values coming from
                List<Setpoint> setpoints =
                    m_setpoints.Where(
                        setpoint =>
                        (int) setpoint["SP.END"].Value == fromSetpoint).ToList();
                // adjust all end setpoints going from + 1 up to toSetpoint
                for (int i = (fromSetpoint + 1); i <= toSetpoint; i++)
                {
                    int oldSetpoint = i;
                    foreach (
                        Setpoint setpoint in
                            m_setpoints.Where(
                                setpoint =>
                                (int) setpoint["SP.END"].Value == oldSetpoint))
                    {
                        setpoint["SP.END"].Value = i - 1;
                    }
                }
                // update the cached end setpoint values to the toSetpoint value
                foreach (Setpoint cachedSetpoint in setpoints)
                {
                    cachedSetpoint["SP.END"].Value = toSetpoint;
                }
            }
        }

        /// <summary>
        /// Exchanges the setpoints in two slots and renames them so each again carries its slot's
        /// suffix. Swapping 2 and 6 puts the former #6 setpoint in list index 1, renamed "#2", and
        /// a clone of the former #2 in index 5, renamed "#6". The former #2 object itself leaves
        /// the list.
        /// </summary>
        private void SwapCommandSuffixes(int fromSetpoint, int toSetpoint)
        {
            Setpoint beginning = (Setpoint) m_setpoints[fromSetpoint - 1].Clone();
            m_setpoints[fromSetpoint - 1] =
                m_setpoints[toSetpoint - 1];
            m_setpoints[toSetpoint - 1] = beginning;
            m_setpoints[toSetpoint - 1].CommandSuffix = "#" +
                                                        toSetpoint.ToString(
                                                            CultureInfo.
                                                                InvariantCulture
                                                            );
            m_setpoints[fromSetpoint - 1].CommandSuffix = "#" +
                                                          fromSetpoint.ToString(
                                                              CultureInfo.
                                                                  InvariantCulture
                                                            );
        }

        #region Public members

        /// <summary>
        /// Numbers are 1-based: setpoint 12 is list index 11. Values outside 1 to MAX_SETPOINTS
        /// throw ArgumentOutOfRangeException.
        /// </summary>
        public Setpoint GetSetpoint(int setpointNumber)
        {
            if (setpointNumber <= 0 || setpointNumber > MAX_SETPOINTS)
            {
                throw new ArgumentOutOfRangeException("setpointNumber");
            }
            return m_setpoints[setpointNumber - 1];
        }

        /// <summary>
        /// Resolves a suffix by position rather than by searching. "#12" parses to 12 and returns
        /// index 11, which holds "#12" under the slot/suffix rule.
        /// </summary>
        public Setpoint GetSetpoint(string commandSuffix)
        {
            // A suffix that does not start with '#' throws ArgumentException.
            if (!commandSuffix.StartsWith("#"))
            {
                throw new ArgumentException("Improper commandSuffix");
            }
            int setpoint = -1;
            try
            {
                setpoint =
                    int.Parse(commandSuffix.Substring(1),
                              CultureInfo.InvariantCulture);
            }
            catch (Exception ex)
            {
                // When the rest of the text does not parse, the error is traced and the number
                // stays -1. The range check below then throws ArgumentOutOfRangeException, the
                // same as for an out-of-range number.
                System.Diagnostics.Trace.WriteLine(ex);
            }
            if (setpoint <= 0 || setpoint > MAX_SETPOINTS)
            {
                throw new ArgumentOutOfRangeException("commandSuffix");
            }
            return m_setpoints[setpoint - 1];
        }

        /// <summary>
        /// Moves one setpoint to another number and shifts the setpoints in between by one, as a
        /// list rotation. References are renumbered first and the slots are rotated afterwards.
        /// Numbers must be 1 to MAX_SETPOINTS: nothing checks them here, and for any other value
        /// the list indexer throws after the references have already been renumbered.
        /// </summary>
        public void MoveSetpoint(int fromSetpoint, int toSetpoint)
        {
            UpdateRelatives(fromSetpoint, toSetpoint, false);
            UpdateStart(fromSetpoint, toSetpoint, false);
            UpdateEnd(fromSetpoint, toSetpoint, false);
            // and finally move the setpoints setpoint commands
            if (fromSetpoint > toSetpoint)
            {
                // Moving 5 to 2: the #5 object goes to list index 1 and is renamed "#2". The loop
                // then places clones of the old #2, #3 and #4 in indexes 2 to 4, each taking the
                // suffix of the slot it lands in.
                Setpoint current =
                    (Setpoint) m_setpoints[toSetpoint - 1].Clone();
                m_setpoints[toSetpoint - 1] =
                    m_setpoints[fromSetpoint - 1];
                m_setpoints[toSetpoint - 1].CommandSuffix =
                    current.CommandSuffix;
                // copy the rest of the setpoints
                // the first one starts at the
                // toSetpoint + 1
                for (int i = (toSetpoint + 1); i <= fromSetpoint; i++)
                {
                    // next clone one to cache off
                    Setpoint temp = (Setpoint) m_setpoints[i - 1].Clone();
                    // now the next one should begin
                    // the cloned one
                    current.CommandSuffix = temp.CommandSuffix;
                    m_setpoints[i - 1] = current;
                    current = temp;
                }
                // The last loop step takes its suffix from index fromSetpoint - 1. That slot still
                // held the moved object, already renamed to toSetpoint's suffix, so this line
                // restores "#" + fromSetpoint there.
                m_setpoints[fromSetpoint - 1].CommandSuffix =
                    "#" + fromSetpoint;
            }
            else
            {
                // Moving 2 to 5 walks down instead. Index 4 gets the #2 object renamed "#5", and
                // clones of the old #5, #4 and #3 go to indexes 3, 2 and 1 as "#4", "#3" and "#2".
                Setpoint current =
                    (Setpoint) m_setpoints[toSetpoint - 1].Clone();
                m_setpoints[toSetpoint - 1] =
                    m_setpoints[fromSetpoint - 1];
                m_setpoints[toSetpoint - 1].CommandSuffix =
                    current.CommandSuffix;
                // copy the rest of the setpoints
                // the first one starts at the
                // toSetpoint - 1
                for (int i = (toSetpoint - 1); i >= fromSetpoint; i--)
                {
                    // next clone one to cache off
                    Setpoint temp = (Setpoint) m_setpoints[i - 1].Clone();
                    // now the next one should begin
                    // the cloned one
                    current.CommandSuffix = temp.CommandSuffix;
                    m_setpoints[i - 1] = current;
                    current = temp;
                }
                // Same suffix correction as in the other branch.
                m_setpoints[fromSetpoint - 1].CommandSuffix =
                    "#" + fromSetpoint;
            }
            // Records the rearrangement. IsDirty stays true until SaveImpl clears this flag.
            m_isDirty = true;
        }

        /// <summary>
        /// Exchanges two setpoints. References to either number are swapped in all three fields
        /// before the slots trade places. Like MoveSetpoint, it does no range check.
        /// </summary>
        public void SwapSetpoints(int fromSetpoint, int toSetpoint)
        {
            UpdateRelatives(fromSetpoint, toSetpoint, true);
            UpdateStart(fromSetpoint, toSetpoint, true);
            UpdateEnd(fromSetpoint, toSetpoint, true);
            SwapCommandSuffixes(fromSetpoint, toSetpoint);
            m_isDirty = true;
        }

        public Setpoint GetFirstFreeSetpoint()
        {
            // Returns the first setpoint in slot order whose machine kind is exactly "OFF"
            // (case-sensitive), or null when no setpoint is off.
            return m_setpoints.FirstOrDefault(setpoint => ((SerialCommandList) setpoint["SP.KIND"]).MachineValue == "OFF");
        }

        #endregion

        #region Properties

        public enum MoveDirection
        {
            Up,
            Down
        };

        public override bool IsDirty
        {
            get
            {
                // True when any setpoint, the collection flag or the base reports a change.
                // Aggregate visits every setpoint, but once current is true the lambda no longer
                // reads IsDirty.
                return m_setpoints.Aggregate(false,
                                             (current,
                                              setpoint) =>
                                             (current || setpoint.IsDirty)) ||
                       m_isDirty || base.IsDirty;
            }
        }

        #endregion
    }
}
