using System;
using System.Xml.Serialization;

namespace EVTADOR.Revolution.revqube.v315 {

    /// <summary>
    /// PacketNakResponseCode identifies the ND5000's potential responses to a NAK
    /// </summary>
    public enum PacketNakResponseCode {
        /// <summary>
        /// Every failure code sets the high bit, from 0x80 through 0xA1. Only NoError is zero.
        /// </summary>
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
        /// <summary>
        /// BadCubCommand is spelled as written.
        /// </summary>
        BadCubCommand = 0x93,
        /// <summary>
        /// WrongIndeces is spelled as written.
        /// </summary>
        WrongIndeces = 0x94,
        ParameterRequired = 0x95,
        InvalidCalibrationType = 0x96,
        CalibrationDisabled = 0x97,
        CalibrationMissingValue = 0x98,
        TempChangeTooHigh = 0x99,
        CalibrationTerminated = 0x9A,
        BadPassNumber = 0x9B,
        CalibrationStepFailure = 0x9C,
        BadCRC = 0x9D,
        NoCellsInPlatform = 0x9E,
        WrongDeadLoadCellType = 0x9F,
        StabilityNeverAchieved = 0xA0,
        CellErrorDuringCalibration = 0xA1
    };
    /// <summary>PacketError identifies the PacketError returned from ParsePacketHelper </summary>
    public enum PacketError {
        /// <summary>
        /// These values are sequential from 0 and local to the parser. They are not the on-wire NAK
        /// codes, although several names match PacketNakResponseCode.
        /// </summary>
        Success = 0,
        /// <summary>Value is not a defined ND5000 command</summary>
        BadCommand = 1,
        /// <summary>The received value is out of range for the current context</summary>
        ParameterOutOfRange = 2,
        /// <summary>The received value is 'bad' for the current context, but in range for some other context</summary>
        BadParameter = 3,
        /// <summary>Invalid 7-bit checksum for packets</summary>
        BadCRC = 4,
        /// <summary>The packet is not well formed</summary>
        MalformedPacket = 5,
        /// <summary>Protocol violation where there was a packet start run on during a valid packet being sent - this only occurs during
        /// raw link communication with the underlying parsing engine - once set to BadHostCommand, a remainder of sent packet is flushed</summary>
        ContainedStartupPacket = 6
	};


	/// <summary>
	/// The callback receives the command that failed and returns a Boolean, which the caller
	/// decides how to use.
	/// </summary>
	public delegate Boolean DownloadErrorHandlerCallback(string failedCmd);

} // end of namespace
