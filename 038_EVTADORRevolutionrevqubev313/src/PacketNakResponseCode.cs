/*
 * Int-backed negative-acknowledgement codes: NoError is 0, and every failure code lies in one
 * unbroken run from 0x80 to 0xA1, so any failure sets the high bit of the low byte.
 */
namespace EVTADOR.Revolution.revqube.v313
{
  public enum PacketNakResponseCode: int
  {
    NoError = 0x00,
    BadCommand = 0x80,
    ParameterOutOfRange = 0x81,
    InternalError = 0x82,
    Timeout = 0x83,
    BadParameter = 0x84,
    BadDataEncountered = 0x85,
    NotAvailable = 0x86,
    CalibrationNotAvailable = 0x87,
    CalibrationFailure = 0x88,
    UnrecognizedSubCommand = 0x89,
    CellNotAttachedToPlatform = 0x8A,
    CalOutOfSequence = 0x8B,
    NoCalTypeDefined = 0x8C,
    SetupNotEnabled = 0x8D,
    CalmatchDataNotBigEnough = 0x8E,
    NonSingularMatrix = 0x8F,
    HostBAIOConflict = 0x90,
    DataExpected = 0x91,
    EOC_Expected = 0x92,
    BadCubCommand = 0x93,
    WrongIndeces = 0x94,
    ParameterRequired = 0x95,
    InvalidCalibrationType = 0x96,
    CalibrationDisabled = 0x97,
    CalibrationMissingValue = 0x98,
    TempChangeTooHigh = 0x99,
    CalibrationTerminated = 0x9A,
    BadPassNumber = 0x9B,
    CalibrationStepFailure = 0x9C,
    /// <summary>
    /// BadCRC is 0x9D here but 4 in PacketError, so a value cannot be cast between the two enums
    /// without remapping.
    /// </summary>
    BadCRC = 0x9D,
    NoCellsInPlatform = 0x9E,
    WrongDeadLoadCellType = 0x9F,
    StabilityNeverAchieved = 0xA0,
    CellErrorDuringCalibration=0xA1
  }
}
