/*
 * Keeps, for each non-total scale, which load cells are assigned to it, plus a calibration-type
 * code and a simulated-cell string, each held in two rows selected by DEFINDEX and USRINDEX.
 * Values come from XML defaults at construction, from a config dictionary (Load) or from the
 * indicator link (GetFromIndicator). They leave as "SCn.KEY=value" text lines (GetConfigData) or
 * as report text (GetPrintData). ReloadDefaults copies the DEFINDEX row over the USRINDEX row, and
 * the add, remove and replace methods edit only the USRINDEX row. A singleton collection builds
 * one assignment per scale, fans loading, reading and config output out to them, and an enumerator
 * walks that array.
 */
using System;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using System.Diagnostics;
using System.Xml;
using System.Collections.Specialized;
using System.Text;
using System.Globalization;

namespace EVTADOR.Revolution.revqube2
{
    public class ScaleLoadcellAssignment : IndicatorChildBase, IReloadDefaults, IChildPrint
    {
        #region member data
        #region constants
        /// <summary>
        /// Passed to the base constructor as the XPath of the Scales dataset node that holds the
        /// default and list values read below.
        /// </summary>
        private const string XPATH = "//Revolution/Indicator/Dataset[@type='Scales']";
        private const string NCELLS = "NCELLS";
        private const string CALTYPE = "CALTYPE";
        /// <summary>
        /// The SC1-prefixed keys are read only for scale index 0, whose command header is "SC1.",
        /// in LoadCustomFactoryDefaults.
        /// </summary>
        private const string SC1NCELLS = "SC1.NCELLS";
        private const string SC1CALTYPE = "SC1.CALTYPE";
        private const string SIM = "SIM";
        #endregion

        #region private attributes
        private int    m_scaleNumber;
        private Indicator m_indicator;
        #endregion

        #region class attributes
        /// <summary>
        /// Static, so it is shared by every scale; it turns true only after LoadLists succeeds, and
        /// until then each new instance tries again.
        /// </summary>
        static private bool                     m_haveLoadedLists;

        /// <summary>
        /// Static list shared by all scales; it maps calibration display text to the machine code
        /// stored in m_calibrationType and back.
        /// </summary>
        static private TextList                 m_calibrationTypeList;

        #endregion 
        #endregion

        #region instance property data
        #region instance private data
        /// <summary>
        /// Two rows, each sized Indicator.MaxCellsPerScale in CreateMyChildren. Assigned cells sit
        /// packed in the leading slots with null after them, because AddLoadCell fills the first
        /// null slot and RemoveLoadCell shifts later cells down.
        /// </summary>
        private Loadcell[][]          m_AssignedCells         = new Loadcell[2][];
        /// <summary>
        /// Stores the machine code, not the display text; the CalibrationType property converts in
        /// both directions.
        /// </summary>
        private string[]             m_calibrationType       = new string[2];

        /// <summary>
        /// One simulated-cell string per row; the setter accepts only 1 to 16 characters.
        /// </summary>
        private string[]             m_Sim                   = new string[2];
        #endregion 

        #region instance public properties
        #region instance public property functions.

        /// <summary>
        /// The maximum number of cells per scale
        /// </summary>
        public int MaxAssignedCells
        {
            get 
            {
                return Indicator.MaxCellsPerScale;
            }
        }
        /// <summary>
        /// To see if any cells are assigned
        /// </summary>
        public bool CellsAssigned
        {
            get
            {
                bool Result = false;

                // Returns true as soon as any slot holds a cell.
                for(int Index = 0; Index < m_AssignedCells[1].GetLength(0); Index++)
                {
                    if(m_AssignedCells[USRINDEX][Index] != null)
                    {
                        Result = true;
                        break;
                    }
                }
                
                return Result;
            }
        }

        /// <summary>
        /// ScaleNumber property
        /// </summary>
        public int ScaleNumber
        {
            get {return m_scaleNumber;}
        }

        public  TextList CalibrationTypeList
        {
            get {return m_calibrationTypeList;}
        }


        public string CalibrationType
        {
            get 
            {
                // Converts the stored machine code to display text through the shared list.
                return m_calibrationTypeList.GetHumanReadable(m_calibrationType[USRINDEX]);
            }
            set 
            { 
                // The setter takes display text; an empty machine code means the text is not in
                // the list, so the exception is thrown and the stored value stays as it was.
                string CaltypeCommand = m_calibrationTypeList.GetMachineReadable( value );
                if( CaltypeCommand.Length > 0 )
                {
                    m_calibrationType[USRINDEX] = CaltypeCommand;
                    MarkAsDirty();
                }
                else
                {
                    throw new System.ArgumentOutOfRangeException("Value out of range");
                }
            }
        }

        /// <summary>
        /// LoadCell child array
        /// </summary>
        public Loadcell[] LoadCells
        {
            // Returns the live USRINDEX array, not a copy, so writes through it do not call
            // MarkAsDirty.
            get {return m_AssignedCells[USRINDEX];}
        }

        public string SimulatedCell
        {
            get 
            {
                return m_Sim[USRINDEX];
            }
           
            set 
            { 
                // For example "4" is accepted, while an empty string or a 17-character string
                // throws and leaves the value unchanged.
                if( value.Length > 0 && value.Length <= 16 )
                {
                    m_Sim[USRINDEX] = value;
                    MarkAsDirty();
                }
                else
                {
                    throw new System.ArgumentOutOfRangeException("Value out of range");
                }
            }
        }
        #endregion 
        #endregion
        #endregion 

        #region Constructor
        /// <summary>
        /// Create this scale's arm assignments
        /// </summary>
        /// <param name="ScaleNumber">What scale number</param>
        /// <param name="xmlDoc">the DOM</param>
        public ScaleLoadcellAssignment( int ScaleNumber, XmlDocument xmlDoc, Indicator indicator )
            : base( xmlDoc, XPATH, indicator )
        {
            // Both fields are set before LoadCustomFactoryDefaults, which uses the scale number
            // for the SC1 check and command header and the indicator for load cell lookup.
            m_scaleNumber = ScaleNumber;
            m_indicator   = indicator;
            if(!m_haveLoadedLists)
            {
                LoadLists();
            }
            // For scale 0 this replaces the DEFINDEX calibration type and cells with the SC1
            // defaults, then copies them into the USRINDEX row.
            LoadCustomFactoryDefaults();
        }
        #endregion

        #region instance interface
        /// <summary>
        /// Builds one block per scale; for scale index 1 with cells numbered 0 and 2 it produces
        /// "SC2.CALTYPE=code", "SC2.NCELLS=1,3", "SC2.SIM=value" and a blank line, each ending in
        /// CR LF.
        /// </summary>
        protected internal override string GetConfigData( bool savingToFile )
        {
            StringBuilder config = new StringBuilder( MaxDataLength );

            config.Append( BuildCommandHeader() + CALTYPE + "=" + m_calibrationType[USRINDEX] + "\r\n" );

            config.Append( BuildCommandHeader() + NCELLS + "=");
            bool HasCells = false;
            foreach( Loadcell loadCell in m_AssignedCells[USRINDEX] )
            {
                if( loadCell != null )
                {
                    // LoadcellNumber is written plus one; Load and LoadCustomFactoryDefaults
                    // subtract one when reading the list back.
                    config.Append( (loadCell.LoadcellNumber + 1).ToString() + "," );
                    HasCells = true;
                }
            }
            if( HasCells )
            {
                // Drops the comma after the last cell number.
                config.Remove(config.Length - 1, 1 );
            }
            else
            {
                // With no cells the line reads "SC1.NCELLS=NONE", which Load reads back as an
                // empty assignment.
                config.Append("NONE");
            }
            config.Append( "\r\n" );

            config.Append( BuildCommandHeader() + SIM + "=" + m_Sim[USRINDEX] + "\r\n" );
            
            config.Append("\r\n");
            return( config.ToString() );
        }

        /// <summary>
        /// Both rows start as MaxCellsPerScale nulls, and every loop in the class takes its bound
        /// from GetLength(0) of these arrays.
        /// </summary>
        protected override void CreateMyChildren( XmlDocument xmlDoc)
        {
            // Make some arrays to hold the children.
            m_AssignedCells[0] = new Loadcell[Indicator.MaxCellsPerScale];
            m_AssignedCells[1] = new Loadcell[Indicator.MaxCellsPerScale];
        }

        protected override void LoadFactoryDefaults( XmlDocument xmlDoc )
        {
            try
            {
                // The default machine code comes straight from the XML dataset under the CALTYPE
                // key.
                m_calibrationType[ DEFINDEX ]   = GetDefaultValue( CALTYPE );

                // Add the cells in afterwards
                for( int i = 1; i < Indicator.MaxCellsPerScale; i++ )
                {
                    m_AssignedCells[ DEFINDEX ][ i ] = null;
                }

                m_Sim[ DEFINDEX ]  = GetDefaultValue( SIM );

                ((IReloadDefaults)this).ReloadDefaults();
                MarkAsNotDirty();
            }
            catch( Exception e )
            {
                // Any exception is only traced; fields set before the failure keep their new
                // values.
                Trace.WriteLine( e.ToString() );
            }
        }

        private void LoadCustomFactoryDefaults()
        {
            try 
            {
                // Only scale index 0 has SC1 defaults; other scales keep the values
                // LoadFactoryDefaults set.
                if( m_scaleNumber == 0 )
                {
                    m_calibrationType[ DEFINDEX ]   = GetDefaultValue( SC1CALTYPE );
                    // The local NCELLS array hides the constant of the same name. A default of
                    // "1,3" gives entries "1" and "3", which select LoadcellChild[0] and
                    // LoadcellChild[2].
                    string[] NCELLS = GetDefaultValue( SC1NCELLS ).Split( new char[] { ',' } );
                    if( NCELLS[ 0 ] != "NONE" )
                    {
                        foreach( string CellNumber in NCELLS )
                        {
                            // A non-numeric entry makes Convert.ToInt32 throw; the catch below
                            // traces it and the cells added so far stay in place.
                            Loadcell TempCell = m_indicator.LoadcellChild[ Convert.ToInt32( CellNumber, CultureInfo.InvariantCulture ) - 1 ];
                            // AddLoadCell writes into the USRINDEX row. That row is copied
                            // into DEFINDEX below, so the cells added here become the defaults.
                            AddLoadCell( TempCell );
                            TempCell.Used = true;
                        }
                    }
                    // Cloned after the cells are added, so the DEFINDEX row gets its own array
                    // holding the same Loadcell objects.
                    m_AssignedCells[ DEFINDEX ] = (Loadcell[])m_AssignedCells[ USRINDEX ].Clone();
                }
                // Do a copy
                ((IReloadDefaults)this).ReloadDefaults();
                MarkAsNotDirty();
            }
            catch(Exception e)
            {
                Trace.WriteLine(e.ToString());
            }
        
        }

        private string BuildCommandHeader()
        {
            // Scale index 0 gives "SC1." and index 3 gives "SC4."; every key this class reads or
            // writes carries this prefix.
            return( "SC" + ( m_scaleNumber + 1 ).ToString() + "." );
        }

        private void LoadLists()
        {
            try
            {
                // The list is built from GetHRValue and GetMRValue for the CALTYPE key; if either
                // throws, the flag below stays false.
                m_calibrationTypeList   = new TextList( GetHRValue( CALTYPE ), GetMRValue( CALTYPE ) );

                m_haveLoadedLists = true;
            }
            catch(Exception e)
            {
                Trace.WriteLine( e.ToString() );
            }
        }

        #endregion
        #region IChildPrint Members
        /// <summary>
        /// Prints LoadcellNumber as stored, without the plus one GetConfigData adds, so cells 0 and
        /// 2 print as "Assigned Loadcells: 0,2".
        /// </summary>
        public string GetPrintData(IPrintController pc)
        {
            StringBuilder config = new StringBuilder( MaxDataLength );
 
            config.Append("\r\n");
            config.Append( pc.ElementToken );
            config.Append( String.Format( "Scale #{0}", m_scaleNumber + 1 ) );
            config.Append("\r\n");

            config.Append( "Assigned Loadcells: ");
            foreach( Loadcell LoadCell in m_AssignedCells[USRINDEX] )
            {
                if( LoadCell != null )
                {
                    config.Append( String.Format( "{0},", LoadCell.LoadcellNumber ) );
                }
            }
            // The collection prints only scales whose CellsAssigned is true, so a comma normally
            // ends the text here and is the character removed.
            config.Remove(config.Length - 1, 1 );
            config.Append("\r\n");

            // Goes through the properties so the calibration type prints as display text.
            config.Append( String.Format( "Calibration Type: {0}\r\n", CalibrationType ) );

            config.Append( String.Format( "Simulated Load Cell: {0}\r\n", SimulatedCell ) );

            return( config.ToString() );
        }
        #endregion
        #region IReloadDefaults Members

        void IReloadDefaults.ReloadDefaults()
        {
            // This copies the elements into a new array, so the two rows stay separate.
            m_AssignedCells[ USRINDEX ]    = (Loadcell[])m_AssignedCells[ DEFINDEX ].Clone();

            m_calibrationType[ USRINDEX ]  = m_calibrationType[ DEFINDEX ];
            m_Sim[ USRINDEX ]              = m_Sim[ DEFINDEX ];

            // Marks dirty, so callers loading defaults clear the flag straight after.
            MarkAsDirty();
        }

        #endregion
        #region IIniConfig functions
        /// <summary>
        /// A null dictionary returns false and changes nothing; otherwise it returns true and
        /// leaves the object not dirty.
        /// </summary>
        public override bool Load(ListDictionary dicConfig) 
        {
            bool fSuccess = false;
            string NCELLSstring;
            if( dicConfig != null )
            {
                // The shared text list is passed for CALTYPE, and null is passed for SIM below.
                LoadParmValueArray( dicConfig, m_calibrationTypeList, BuildCommandHeader() + CALTYPE, m_calibrationType );

                // Load NCELLS
                LoadParmValue( dicConfig, BuildCommandHeader() + NCELLS, out NCELLSstring );
                // Split it between the commas.
                string[] CellNumberArray = NCELLSstring.Split( new char[] { ',' } );

                // Remove all loadcells if we have any.
                RemoveAllLoadCells();
                // "NONE" in the first entry means no cells, and the list was already cleared, so
                // the scale ends empty.
                if( CellNumberArray[ 0 ] != "NONE" )
                {
                    foreach( string CellNumber in CellNumberArray )
                    {
                        // The entry is the one-based number written by GetConfigData; once every
                        // slot is full, AddLoadCell returns false and the extra cell is not added,
                        // though its Used flag is still set.
                        Loadcell TempCell = m_indicator.LoadcellChild[ Convert.ToInt32( CellNumber, CultureInfo.InvariantCulture) - 1 ];
                        AddLoadCell( TempCell );
                        TempCell.Used = true;
                    }
                }
                
                LoadParmValueArray( dicConfig, null, BuildCommandHeader() + SIM, m_Sim );
                
                // After a load the object counts as unchanged relative to its source.
                MarkAsNotDirty();
                fSuccess = true;
            }

            return fSuccess;
        }

        /// <summary>
        /// Reads NCELLS first, then CALTYPE and SIM, and marks the object dirty so the values read
        /// from the indicator count as unsaved; it always returns true.
        /// </summary>
        public override bool GetFromIndicator( IIndicatorComm IndicatorComm )
        {
            bool    fSuccess            = true;
            string  NCELLSstring;

            LoadParmValue( IndicatorComm, BuildCommandHeader() + NCELLS, out NCELLSstring );
            string [] CellNumberArray = NCELLSstring.Split( new char[] { ',' } );

            // Remove all loadcells if we have any.
            RemoveAllLoadCells();
            if( CellNumberArray[ 0 ] != "NONE" )
            {
                foreach( string CellNumber in CellNumberArray )
                {
                    Loadcell TempCell = m_indicator.LoadcellChild[ Convert.ToInt32( CellNumber, CultureInfo.InvariantCulture ) - 1 ];
                    AddLoadCell( TempCell );
                    TempCell.Used = true;
                }
            }

            LoadParmValueArray( IndicatorComm, BuildCommandHeader() + CALTYPE, m_calibrationType);

            LoadParmValueArray( IndicatorComm, BuildCommandHeader() + SIM, m_Sim );

            MarkAsDirty();
            
            return fSuccess;
        }
        #endregion

        #region LoadCell functions
        /// <summary>
        /// Add given loadCell to this scale's list.
        /// </summary>
        /// <param name="loadCell">Load Cell to add</param>
        public bool AddLoadCell( Loadcell loadCell )
        {
            // Returns false, leaving the list and the dirty flag unchanged, when every slot is
            // already taken.
            bool    fSuccess    = false;
            int     i           = 0;

            // Fine the next unused array element.
            while( i < m_AssignedCells[ USRINDEX ].GetLength( 0 ) && m_AssignedCells[ USRINDEX ][ i ] != null )
            {
                i++;
            }

            // With four slots all filled, the scan ends at i = 4, which is not below 4, so nothing
            // is written.
            if( ( i < m_AssignedCells[ USRINDEX ].GetLength( 0 ) ) )
            {
                m_AssignedCells[ USRINDEX ][ i ] = loadCell;
                fSuccess = true;
                MarkAsDirty();
            }

            return fSuccess;
        }


        /// <summary>
        /// Remove given loadCell from this scale's list.
        /// </summary>
        /// <param name="loadCell">Load Cell to remove</param>
        public bool RemoveLoadCell( Loadcell loadCell )
        {
            bool    fSuccess    = false;
            int     i           = 0;

            // Fine the element containing true cell.
            while( i < m_AssignedCells[ USRINDEX ].GetLength( 0 ) && m_AssignedCells[ USRINDEX ][ i ] != loadCell )
            {
                i++;
            }

            if( ( i < m_AssignedCells[ USRINDEX ].GetLength( 0 ) ) )
            {
                try
                {
                    m_AssignedCells[ USRINDEX ][ i ] = null;
                    fSuccess = true;
                    
                    int Index = i;
                    // This causes the compacting of the list.
                    for( int J = i + 1; ( J < m_AssignedCells[ USRINDEX ].GetLength( 0 ) ) && ( m_AssignedCells[ USRINDEX ][ J ] != null ); J++ )
                    {
                        if( m_AssignedCells[ USRINDEX ][ J ] != null )
                        {
                            m_AssignedCells[ USRINDEX ][ Index ] = m_AssignedCells[ USRINDEX ][ J ]; 
                            m_AssignedCells[ USRINDEX ][ J ] = null;
                        }
                        Index++;
                    }

                    MarkAsDirty();
                }
                catch(Exception e)
                {
                    Trace.WriteLine("Cell remove error: " + e.ToString() );
                }
            }

            return fSuccess;
        }

        /// <summary>
        /// Remove all loadcells from this scale's array by setting each element to null.
        /// </summary>
        public bool RemoveAllLoadCells()
        {
            bool fSuccess = false;
            // Clears indexes 0 through 16. An index past the array length throws, and the catch
            // traces it so the loop carries on; the result is true if any slot was cleared, and
            // the dirty flag is not touched.
            for( int i = 0; i <= 16; i++ )
            {
                try
                {
                    m_AssignedCells[ USRINDEX ][ i ] = null;
                    fSuccess = true;
                }
                catch(Exception e)
                {
                    Trace.WriteLine("Cell remove error: " + e.ToString() );
                }
            }

            return fSuccess;
        }

        /// <summary>
        /// Replace the loadcell in the cellIndex position with repCell.
        /// </summary>
        /// <param name="cellIndex">Index into the load cell array.</param>
        /// <param name="repCell">Load Cell to replace with</param>
        public bool ReplaceLoadCell( int cellIndex, Loadcell repCell )
        {
            bool fSuccess = false;

            // Writes any slot directly, null included, without shifting other cells.
            if( cellIndex < m_AssignedCells[ USRINDEX ].GetLength( 0 ) )
            {
                m_AssignedCells[ USRINDEX ][ cellIndex ] = repCell;
                fSuccess = true;
                MarkAsDirty();
            }

            return fSuccess;
        }

        /// <summary>
        /// This function gets load cell array from this scale's array.
        /// </summary>
        /// <param name="cellIndex">Index into the longcell array.</param>
        public Loadcell GetLoadCell( int cellIndex)
        {
            // An index past the end returns null, the same as an empty slot.
            if( cellIndex < m_AssignedCells[USRINDEX].GetLength(0) )
            {
                return m_AssignedCells[USRINDEX][cellIndex];
            }
            return null;
        }

        public int AssignedCellCount()
        {
            int Result = 0;
            // Counts up to the first null, relying on the packed order, so cells after a gap are
            // not counted.
            for(int Index = 0; Index < m_AssignedCells[USRINDEX].GetLength(0); Index++)
            {
                if(m_AssignedCells[USRINDEX][Index] != null)
                {
                    Result++;
                }
                else
                {
                    break;
                }
            }
            return Result;            
        }
        #endregion
    }

    /// <summary>
    /// Singleton holding one ScaleLoadcellAssignment per non-total scale; it passes config, load,
    /// read and print calls on to each of them in scale order.
    /// </summary>
    public class ScaleLoadcellAssignmentCollection : IndicatorChildBase, IDisposable, IChildPrint, System.Collections.IEnumerable
    {
        #region member data
        #region constants
        private const string            XPATH           = "//Revolution/Indicator/Dataset[@type='Scales']";
        #endregion
        #region private attributes
        private ScaleLoadcellAssignment[]  m_childList;
        #endregion

        #region class attributes
        /// <summary>
        /// Create returns this instance on later calls and ignores their arguments; Dispose clears
        /// it so the next Create builds a new one.
        /// </summary>
        static private ScaleLoadcellAssignmentCollection m_singletonInstance;
        #endregion
        #endregion
        
        #region instance property data
        #region instance private data
        private LoadcellCollection      m_cells;
        #endregion 

        #region instance public properties
        #region instance public property functions

        public ScaleLoadcellAssignment this[int scaleNumber]
        {
            get {return m_childList[scaleNumber];}
        }
        
        public LoadcellCollection Loadcells
        {
            get {return m_cells;}
        }
        #endregion 
        #endregion
        #endregion 

        #region Constructor
        private ScaleLoadcellAssignmentCollection( XmlDocument xmlDoc, Indicator indicator, LoadcellCollection cells)
            : base( xmlDoc, XPATH, indicator )
        {
            // Create the array of children
            m_childList = new ScaleLoadcellAssignment[ Indicator.NumberOfNonTotalScales ];
            // Fill in the array
            for(int i = 0; i < Indicator.NumberOfNonTotalScales; i++)
            {
                // Each child constructor loads its own defaults, and scale 0 takes the SC1 values.
                m_childList[i] = new ScaleLoadcellAssignment( i, xmlDoc, indicator );
            }
            m_cells = cells;
        }

        //--singleton
        public static ScaleLoadcellAssignmentCollection Create( XmlDocument xmlDoc, Indicator indicator, LoadcellCollection cells)
        {
            if (m_singletonInstance == null)
                m_singletonInstance = new ScaleLoadcellAssignmentCollection( xmlDoc, indicator, cells);
            return m_singletonInstance;
        }

        public void Dispose()
        {
            m_singletonInstance = null;
        }
        //--end singleton

        #endregion

        #region Instance functions
        public ScaleLoadcellAssignment GetScaleLoadcellAssignment( int scaleNumber )
        {
            // Unlike the indexer, this checks the range and throws ApplicationException for a
            // negative or too-large scale number.
            if( scaleNumber >= 0 && scaleNumber < Indicator.NumberOfNonTotalScales )
            {
                return m_childList[scaleNumber];
            }
            else
            {
                throw new ApplicationException("Scale Number out of range");
            }
        }

        protected internal override string GetConfigData( bool savingToFile )
        {
            StringBuilder config = new StringBuilder( MaxPrintLength );

            foreach( ScaleLoadcellAssignment child in m_childList )
            {
                // Passes false whatever savingToFile is, and adds a blank line after each child's
                // block.
                config.Append( child.GetConfigData( false ));
                config.Append("\r\n");
            }
            return( config.ToString() );
        }

        protected override void CreateMyChildren( XmlDocument xmlDoc)
        {
        }

        protected internal override string ObjectName()
        {
            return "Platforms";
        }

        protected override void LoadFactoryDefaults( XmlDocument xmlDoc )
        {
        }
        #endregion
        #region IIniConfig functions
        public override bool Load(ListDictionary dicConfig) 
        {
            bool    fSuccess    = true;

            foreach( ScaleLoadcellAssignment child in m_childList )
            {
                // Every child is loaded even after one fails; the result is true only if all
                // succeed.
                bool fCurrent = child.Load( dicConfig );

                if( fSuccess && !fCurrent )
                {
                    fSuccess = false;
                }
            }
            return fSuccess;
        }

        public override bool GetFromIndicator( IIndicatorComm IndicatorComm )
        {		
            bool    fSuccess    = true;

            foreach( ScaleLoadcellAssignment child in m_childList )
            {
                bool fCurrent = child.GetFromIndicator( IndicatorComm );

                if( fSuccess && !fCurrent )
                {
                    fSuccess = false;
                }
            }
            return fSuccess;
        }

        public override bool IsDirty
        {
            get
            {
                bool result = false;
                foreach (ScaleLoadcellAssignment obj in m_childList)
                {
                    // Once result is true, || stops asking the remaining children.
                    result = result || obj.IsDirty;
                }
                return result;
            }
        }
        #endregion

        #region IChildPrint Members
        public string GetPrintData(IPrintController pc)
        {
            StringBuilder config = new StringBuilder( MaxPrintLength );

            config.Append( pc.SectionToken );
            config.Append("Scale Load Cell Assignment");
            config.Append("\r\n");

            int ScalesPrinted = 0;
            for(int i = 0; i < Indicator.NumberOfNonTotalScales; i++)
            {
                // Scales without cells are skipped; a single note below covers them all.
                if( m_childList[i].CellsAssigned )
                {
                    config.Append( ( (IChildPrint) m_childList[ i ] ).GetPrintData( pc ) );
                    ScalesPrinted++;
                }
            }

            if( ScalesPrinted < Indicator.NumberOfNonTotalScales )
            {
                config.Append( "\r\nThe remaining scales do not have load cells assigned to them.\r\n\r\n" );
            }

            return( config.ToString() );

        }
        #endregion
        #region IEnumerable Members

        public System.Collections.IEnumerator GetEnumerator()
        {
            // The enumerator walks the live child array, not a copy.
            return new LoadcellAssignmentEnumerator(m_childList);
        }

        #endregion
    }

    public class LoadcellAssignmentEnumerator: System.Collections.IEnumerator
    {

        private ScaleLoadcellAssignment[] m_array;
        /// <summary>
        /// Starts at -1, before the first element, and stops at m_array.Length, after the last.
        /// </summary>
        private int Cursor;

        public LoadcellAssignmentEnumerator(ScaleLoadcellAssignment[] ScaleLoadcellArray)
        {
            m_array = ScaleLoadcellArray;
            Cursor = -1;
        }

        #region IEnumerator Members

        void System.Collections.IEnumerator.Reset()
        {
            Cursor = -1;
        }

        bool System.Collections.IEnumerator.MoveNext()
        {
            // The cursor never passes Length, so calls after the end keep returning false. For two
            // elements: -1 to 0 true, 0 to 1 true, 1 to 2 false, then it stays at 2 and returns
            // false.
            if (Cursor < m_array.Length)
            {
                Cursor++;
            }
            return !(Cursor == m_array.Length);
        }

        object System.Collections.IEnumerator.Current
        {
            get
            {
                // Reading before the first MoveNext or after the end throws
                // InvalidOperationException.
                if ( (Cursor < 0) || (Cursor == m_array.Length) )
                {
                    throw new InvalidOperationException ();
                }
                else
                {
                    return m_array[Cursor];
                }
            }
        }

        #endregion
    }
}
