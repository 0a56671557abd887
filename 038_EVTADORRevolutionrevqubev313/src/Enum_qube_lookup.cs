namespace EVTADOR.Revolution.revqube.v313 {
    using System;
    
    /// <summary>
    /// Board codes start at 128; AllBoards selects every board in one reset.
    /// </summary>
    public enum CoreBoardResetSelector : byte {
        // Master board.
        Master = 128,
        
        // Slave board one.
        SlaveOne = 129,
        
        // Slave board two.
        SlaveTwo = 130,
        
        // Slave board three.
        SlaveThree = 131,
        
        // Slave board four.
        SlaveFour = 132,
        
        // All boards.
        AllBoards = 143,
    }
    
    public enum CalibrationType : byte {
        
        /// <summary>
        /// Zero means no calibration type is in use.
        /// </summary>
        Disabled = 0,
        
        // Factory type.
        Factory = 1,
        
        // Measured type.
        Measured = 2,
        
        // Cal. Match type.
        CalMatch = 3,
        
        // Single cell type.
        SingleCell = 4,
        
        SectionMatch = 5,
    }
    
    /// <summary>
    /// Same board codes as the reset selector, but without an all-boards value, so it always names
    /// a single board.
    /// </summary>
    public enum CoreBoardSelector : byte {
        
        Master = 128,
        
        SlaveOne = 129,
        
        SlaveTwo = 130,
        
        SlaveThree = 131,
        
        SlaveFour = 132,
    }
    
    /// <summary>
    /// Bit values that combine; for example 9 is CellAtRail plus CellDrift. Test NoError with ==,
    /// since HasFlag(NoError) is always true.
    /// </summary>
    [Flags()]
    public enum CellStatusFlag : short {
        
        // No Error.
        NoError = 0,
        
        // Cell at rail.
        CellAtRail = 1,
        
        // Cell not detected.
        CellNotDetected = 2,
        
        // Cell AtoD not responding.
        CellAtoDNotResponding = 4,
        
        // Cell drift.
        CellDrift = 8,
        
        // Cell overUnder range.
        CellOverUnderRange = 16,
        
        // Cell balance error.
        CellBalanceError = 32,
        
        // Cell noise error.
        CellNoiseError = 64,
        
        // Cell drift at load.
        CellDriftAtLoad = 128,
        
        // Cell zero reference drift error.
        CellZeroReferenceDriftError = 256,
    }
    
    /// <summary>
    /// Numbered from 0, unlike the system status formats that RefreshData builds from 129.
    /// </summary>
    public enum CellStatusFormat : int {
        
        // AD count mV.
        ADCount = 0,
        
        // Raw mV.
        RawMilliVoltReading = 1,
        
        // Corrected mV.
        CorrectedMilliVoltReading = 2,
        
        // Weight.
        WeightReading = 3,
    }
    
    /// <summary>
    /// Port codes also start at 128.
    /// </summary>
    public enum CoreAutoTransmitCommPort : byte {
        
        // Comm 0 port (96 Series only).
        Comm0 = 128,
        
        // Comm 1 port.
        Comm1 = 129,
    }
}
