using Revolution.Library;

namespace EVTADOR.Revolution.revqube
{
	/// <summary>
	/// This is the response enum that will be communicated by the cube to the host if a command cannot be successfully processed.
	/// </summary>
	public enum PacketNakResponseCode
	{
		NoError = 0,
		/// <summary>
		/// Every rejection code starts at 128, so the high bit separates a rejection from NoError
		/// at zero. Numbers on the wire must stay fixed, so add new codes at the end.
		/// </summary>
		BadCommand = 128,
		ParameterOutOfRange = 129,
		InternalError = 130,
		Timeout = 131,
		BadParameter = 132,
		BadDataEncountered = 133,
		NotAvailable = 134,
		CalibrationNotAvailable = 135,
		CalibrationFailure = 136,
		CRCError = 137,
		CellNotAttachedToPlatform = 138,
		CalOutOfSequence = 139,
		NoCalTypeDefined = 140,
		SetupNotEnabled = 141,
		CalmatchDataNotBigEnough = 142,
		NonSingularMatrix = 143,
		HostBAIOConflict = 144,
		DataExpected = 145,
		EOC_Expected = 146,
		BadCubCommand = 147,
		WrongIndeces = 148,
		ParameterRequired = 149,
		InvalidCalibrationType = 150,
		CalibrationDisabled = 151,
		CalibrationMissingValue = 152,
		TempChangeTooHigh = 153,
		CalibrationTerminated = 154,
		BadPassNumber = 155,
		CalibrationStepFailure = 156,
		/// <summary>
		/// BadCRC and CRCError are distinct codes, 157 and 137, and must not be merged.
		/// </summary>
		BadCRC = 157,
		NoCellsInPlatform = 158
	}
}
