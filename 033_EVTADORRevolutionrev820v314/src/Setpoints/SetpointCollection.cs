// From 067_EVTADORRevolutionrev480/src/Setpoints/SetpointCollection.cs, namespace renamed; the 820 has 100 setpoints.
using System;
using System.Xml;
using System.Text;
using System.Collections;
using System.Collections.Specialized;
using System.Globalization;

using EVTADOR.Revolution.rev820.v314.Base;
using EVTADOR.Revolution.Interfaces;


namespace EVTADOR.Revolution.rev820.v314.Setpoints
{
    /// <summary>
    /// Holds exactly 100 setpoints in a fixed array where the setpoint at index i carries the
    /// suffix "#" followed by i + 1. Load, config text, upload, download, clean and print all walk
    /// the array in that order. Move and swap reorder the array and rewrite the suffixes so that
    /// rule still holds.
    /// </summary>
    public class SetpointCollection : IndicatorChildBase, IChildPrint, IDisposable, IEnumerable, IReloadDefaults
    {
        public enum MoveDirection
        {
            Up,
            Down
        }
        public const int MAX_SETPOINTS = 100;
        /// <summary>
        /// Set by MoveSetpoint and cleared by SaveImpl; IsDirty combines it with the setpoints' own
        /// flags.
        /// </summary>
        private bool m_isDirty = false;
        private Setpoint[] m_setpoints;
        /// <summary>
        /// Filled by Create and cleared by Dispose; an instance built through the public
        /// constructor is not stored here.
        /// </summary>
        private static SetpointCollection m_singletonInstance;
        public SetpointCollection(XmlDocument xmlDoc, Indicator indicator ) : base( xmlDoc, "", indicator, 4 ) 
        {  
            CreateChildren(xmlDoc, indicator);
        }

        #region Implementation of CIndicatorChildBase
        /// <summary>
        /// Concatenates each setpoint's config text in array order, so the output runs from #1 to
        /// #100.
        /// </summary>
        protected internal override string GetConfigData()
        {
            StringBuilder sbConfig = new StringBuilder();
            foreach( Setpoint setpoint in m_setpoints )
            {
                sbConfig.Append( setpoint.GetConfigData() );
            }
            return sbConfig.ToString();
        }
        /// <summary>
        /// In strict mode the first setpoint that fails ends the upload with false and later
        /// setpoints are not read. With ignoreUploadErrors every setpoint is read and the result is
        /// always true.
        /// </summary>
        protected override bool GetFromIndicatorImpl(IIndicatorComm IndicatorComm, bool ignoreUploadErrors)
        {
            foreach( Setpoint setpoint in m_setpoints )
            {
                if ( !ignoreUploadErrors )
                {
                    if( !setpoint.GetFromIndicator( IndicatorComm ) )
                        return false;
                }
                else 
                    setpoint.GetFromIndicator( IndicatorComm, ignoreUploadErrors );
            }
            return true;
        }
        protected override void LoadImpl(ListDictionary dicConfig)
        {
            foreach( Setpoint setpoint in m_setpoints )
            {
                setpoint.Load( dicConfig );
            }
        }
        protected override void MarkAsNotDirtyImpl()
        {
            foreach( Setpoint setpoint in m_setpoints )
            {
                setpoint.MarkAsNotDirty();
            }
        }
        /// <summary>
        /// Clears only the reorder flag before the base save runs; the setpoints' own flags are not
        /// touched here.
        /// </summary>
        protected override string SaveImpl()
        {
            m_isDirty = false;
            return base.SaveImpl();
        }
        /// <summary>
        /// Stops at the first setpoint that fails, so higher-numbered setpoints are left unsent and
        /// the result is false.
        /// </summary>
        protected override bool SendToIndicatorImpl(IIndicatorComm IndicatorComm, DownloadErrorHandlerCallback callbackFunc)
        {
            foreach( Setpoint setpoint in m_setpoints )
            {
                if( !setpoint.SendToIndicator( IndicatorComm, callbackFunc ) )
                    return false;
            }
            return true;
        }
        #endregion
        #region IChildPrint Members
        string IChildPrint.GetPrintData(IPrintController pc)
        {
            bool printOffSetpoints = EVTADOR.Revolution.Library.AppSettings.Create().PrintOffSetpoints;
            StringBuilder sbPrint = new StringBuilder(IndicatorChildBase.MaxPrintLength);
            sbPrint.Append( pc.SectionToken + "Setpoint Configuration\r\n" );
            for( int i = 0; i < MAX_SETPOINTS; i++ )
            {
                string sptype = ((SerialCommandList) m_setpoints[i]["SP.KIND"]).MachineValue;
                // A setpoint whose SP.KIND is not OFF, compared case-insensitively, always prints.
                // An OFF one prints only when PrintOffSetpoints is on. When that setting is off,
                // the note below stands in for the skipped ones.
                if(string.Compare(sptype, "OFF", true) != 0 || ((string.Compare(sptype, "OFF", true) == 0) && printOffSetpoints))
                {
                    sbPrint.Append( ((IChildPrint)m_setpoints[i]).GetPrintData(pc) );
                }
            }
            if(!printOffSetpoints)
                sbPrint.Append("\r\nAll setpoints not listed are off.\r\n");
            return sbPrint.ToString();
        }
        #endregion
        #region IEnumerable Members
        public IEnumerator GetEnumerator()
        {
            return m_setpoints.GetEnumerator();
        }
        #endregion

        public static SetpointCollection Create( XmlDocument xmlDoc, Indicator indicator )
        {
            if( m_singletonInstance == null )
            {
                m_singletonInstance = new SetpointCollection( xmlDoc, indicator );
            }
            return m_singletonInstance;
        }
        public Setpoint GetSetpoint( int setpointNumber )
        {
            // Setpoint numbers are 1-based, so 1 to 100 map to array indices 0 to 99.
            if( setpointNumber <= 0 || setpointNumber > Setpoints.SetpointCollection.MAX_SETPOINTS )
                throw new ArgumentOutOfRangeException("setpointNumber is out of range");

            return m_setpoints[setpointNumber - 1];
        }
        /// <summary>
        /// Gets a reference to the setpoint identified by the given command suffix
        /// </summary>
        /// <param name="commandSuffix">The command suffix of the setpoint to retrieve. This 
        /// may be an "#n", where n is an integer between 1 and 100</param>
        /// <returns></returns>
        public Setpoint GetSetpoint( string commandSuffix )
        {
            // A null suffix throws from StartsWith; text without a leading '#' gives
            // ArgumentException.
            if( !commandSuffix.StartsWith( "#" ) )
                throw new ArgumentException("Improper commandSuffix");
            int setpointNumber = -1;

            // A body that does not parse, such as "#A", leaves setpointNumber at -1, so the range
            // check below throws ArgumentOutOfRangeException, as it does for "#0" and "#101".
            try
            {
                setpointNumber = int.Parse( commandSuffix.Substring(1), CultureInfo.InvariantCulture );
            }
            catch(Exception)
            {}
            if( setpointNumber <= 0 || setpointNumber > Setpoints.SetpointCollection.MAX_SETPOINTS )
                throw new ArgumentOutOfRangeException("setpointNumber is out of range");

            return m_setpoints[setpointNumber - 1];
        }
        public Setpoint GetFirstFreeSetpoint()
        {
            // Scans in array order, so the lowest-numbered OFF setpoint is returned.
            for(int i = 0; i < m_setpoints.Length; i++)
            {
                Setpoint sp = m_setpoints[i];
                // This comparison is case-sensitive, unlike the one used for printing. Returns
                // null when all the setpoints are in use.
                if( ((SerialCommandList) sp["SP.KIND"]).MachineValue == "OFF" )
                    return sp;
            }
            return null;
        }
        public void SwapSetpoints(int fromSetpoint, int toSetpoint)
        {
            this.SwapCommandSuffixes( fromSetpoint, toSetpoint );
        }
        /// <summary>
        /// Moves one setpoint to a new 1-based position and shifts those in between one place
        /// toward the gap, each slot keeping the suffix of its position. Numbers outside 1 to 100
        /// throw from the array index. Equal numbers leave the order as it is but still set the
        /// reorder flag.
        /// </summary>
        public void MoveSetpoint( int fromSetpoint, int toSetpoint )
        {
            if( fromSetpoint > toSetpoint )
            {
                // For fromSetpoint 5 and toSetpoint 2, the object at #5 goes to slot 2 as "#2",
                // then the loop carries the old #2, #3 and #4 into slots 3, 4 and 5, each taking
                // the suffix of the slot it enters.
                Setpoint setpointToMove = (Setpoint)m_setpoints[toSetpoint - 1].Clone();
                m_setpoints[toSetpoint - 1] = m_setpoints[fromSetpoint - 1];
                m_setpoints[toSetpoint - 1].CommandSuffix = setpointToMove.CommandSuffix;
                for(int i = toSetpoint + 1; i <= fromSetpoint; i++)
                {
                    Setpoint nextSetpoint = (Setpoint)m_setpoints[i - 1].Clone();
                    setpointToMove.CommandSuffix = nextSetpoint.CommandSuffix;
                    m_setpoints[i - 1] = setpointToMove;
                    setpointToMove = nextSetpoint;
                }
                // The last pass copied its suffix from the object that was moved out of this slot,
                // which by then reads the toSetpoint suffix, so the slot's own suffix is restored
                // here.
                m_setpoints[fromSetpoint - 1].CommandSuffix = "#" + fromSetpoint.ToString();
            }
            else
            {
                // For fromSetpoint 2 and toSetpoint 5, the old #2 goes to slot 5 as "#5". The loop
                // then walks from slot 4 down to slot 2, placing the old #5, #4 and #3 there.
                Setpoint setpointToMove = (Setpoint)m_setpoints[toSetpoint - 1].Clone();
                m_setpoints[toSetpoint - 1] = m_setpoints[fromSetpoint - 1];
                m_setpoints[toSetpoint - 1].CommandSuffix = setpointToMove.CommandSuffix;
                for(int i = toSetpoint - 1; i >= fromSetpoint; i--)
                {
                    Setpoint nextSetpoint = (Setpoint)m_setpoints[i - 1].Clone();
                    setpointToMove.CommandSuffix = nextSetpoint.CommandSuffix;
                    m_setpoints[i - 1] = setpointToMove;
                    setpointToMove = nextSetpoint;
                }
                // As in the other branch, the final pass took the moved object's new suffix, so
                // this slot's own suffix is restored.
                m_setpoints[fromSetpoint - 1].CommandSuffix = "#" + fromSetpoint.ToString();
            }
            m_isDirty = true;
        }

        #region IReloadDefaults Members
        /// <summary>
        /// Each setpoint restores its own defaults in place; the array order and the reorder flag
        /// are left unchanged.
        /// </summary>
        public void ReloadDefaults()
        {
            for(int i = 0; i < MAX_SETPOINTS; i++)
            {
                ((IReloadDefaults)m_setpoints[i]).ReloadDefaults();
            }
        }
        #endregion
        #region IDisposable Members
        public void Dispose()
        {
            m_singletonInstance = null;
        }
        #endregion
        void CreateChildren(XmlDocument xmlDoc, Indicator indicator)
        {
            // Suffixes "#1" to "#100" follow the index plus one, the mapping both GetSetpoint
            // overloads rely on.
            m_setpoints = new Setpoint[MAX_SETPOINTS];
            m_setpoints[0] = new Setpoint(xmlDoc, indicator, "#1");
            for (int i = 1; i < MAX_SETPOINTS; i++)
            {
                // Setpoint 1 is built first because setpoints 2 to 100 are each given a reference to
                // it.
                m_setpoints[i] = new Setpoint(xmlDoc, indicator, "#" + (i + 1).ToString(), m_setpoints[0]);
            }
        }
        void SwapCommandSuffixes(int fromSetpoint, int toSetpoint)
        {
            // The fromSetpoint slot receives the original object from toSetpoint, and the
            // toSetpoint slot receives a clone of the original fromSetpoint; both then take their
            // slot's suffix. Swapping 3 and 7 puts the old #7 in slot 3 as "#3" and a copy of the
            // old #3 in slot 7 as "#7". This path leaves the reorder flag unset.
            Setpoint sptemp = (Setpoint)m_setpoints[fromSetpoint - 1].Clone();
            m_setpoints[fromSetpoint - 1] = m_setpoints[toSetpoint - 1];
            m_setpoints[toSetpoint - 1] = sptemp;
            m_setpoints[toSetpoint - 1].CommandSuffix = "#" + toSetpoint.ToString(CultureInfo.InvariantCulture);
            m_setpoints[fromSetpoint - 1].CommandSuffix = "#" + fromSetpoint.ToString(CultureInfo.InvariantCulture);
        }
        public override bool IsDirty
        {
            get
            {
                // Every setpoint is visited even after a dirty one is found; the result is also
                // true if the reorder flag or the base reports a change.
                bool hasDirtySetpoint = false;
                foreach( Setpoint setpoint in m_setpoints)
                {
                    hasDirtySetpoint |= setpoint.IsDirty;
                }
                return hasDirtySetpoint || m_isDirty || base.IsDirty;
            }
        }
    }
}
