using System;

namespace EVTADOR.Revolution.revqube.v315 {
	#region Enumerations for v3.1.5
	/// <summary>This is used to indicate what the currently active platform cell or global mapping is, 
	/// cal match, which section in a Qube4, or sectioned QubeC is in calmatch, or which type of calibration
	/// is currently active</summary>
	public enum CalibrationType : byte {
		/// <summary>
		/// Not calibrated. Idle
		/// </summary>
		Disabled = 0x00,
		/// <summary>
		/// Factory calibration - gain calibration over 97% of platform range sent in and sequenced by pc
		/// </summary>
		Factory = 0x01,
		/// <summary>
		/// Measured calibration - zero, then weight are calibrations 
		/// </summary>
		Measured = 0x02,
		/// <summary>
		/// Cell to Cell matching - calibrate cells to the current platform factory or dead load setting first
		/// </summary>
		CalMatch = 0x03,
		/// <summary>
		/// Individual cell calibration 
		/// </summary>
		SingleCell = 0x04,
		/// <summary>
		/// Section match - Qube4, and QubeC
		/// </summary>
		SectionMatch = 0x05
	};
	/// <summary>Status bits reported for a single cell</summary>
	[Flags]
	public enum CellStatusFlag : short {
		/// <summary>
		/// These are single bits, so one reading can carry several errors at once. Test each with
		/// HasFlag or a mask, never by equality, except against NoError.
		/// </summary>
		NoError = 0x0000,
		CellAtRail = 0x0001,
		CellNotDetected = 0x0002,
		CellAtoDNotResponding = 0x0004,
		CellDrift = 0x0008,
		CellOverUnderRange = 0x0010,
		CellBalanceError = 0x0020,
		CellNoiseError = 0x0040,
		CellDriftAtLoad = 0x0080,
		/// <summary>
		/// The highest bit used is 0x0100, which is why the underlying type is short rather than
		/// byte.
		/// </summary>
		CellZeroReferenceDriftError = 0x0100
	}
	/// <summary>The format in which a cell reading is returned</summary>
	public enum CellStatusFormat {
		/// <summary>
		/// These values start at 0, while the platform and system formats start at 0x81, so a
		/// format value cannot be cast between the cell enum and the others.
		/// </summary>
		ADCount = 0,
		RawMilliVoltReading = 1,
		CorrectedMilliVoltReading = 2,
		WeightReading = 3
	}
	/// <summary>The comm port used for auto transmit messages</summary>
	public enum CoreAutoTransmitCommPort : byte {
		/// <summary>
		/// The port codes set the high bit, as the board selectors and tare types do, so a zero
		/// byte is never a valid port.
		/// </summary>
		Comm0 = 0x80,
		Comm1 = 0x81
	}
	/// <summary>Selects the board or boards to reset</summary>
	public enum CoreBoardResetSelector : byte {
		Master = 0x80,
		SlaveOne = 0x81,
		SlaveTwo = 0x82,
		SlaveThree = 0x83,
		SlaveFour = 0x84,
		/// <summary>
		/// AllBoards appears only in the reset selector. CoreBoardSelector lacks it, so a
		/// single-board command cannot target every board.
		/// </summary>
		AllBoards = 0x8F
	}
	/// <summary>Selects a single board</summary>
	public enum CoreBoardSelector : byte {
		Master = 0x80,
		SlaveOne = 0x81,
		SlaveTwo = 0x82,
		SlaveThree = 0x83,
		SlaveFour = 0x84
	}
	/// <summary>Adds or removes a stop cycle</summary>
	public enum CoreOffsetCycleAction : byte {
		RemoveStopCycle = 0x80,
		AddStopCycle = 0x81
	}
	/// <summary>This is the mode of the dead load cell matching</summary>
	public enum DeadLoadCellAlgorithmMode {
		/// <summary>
		/// use all cells
		/// </summary>
		Automatic = 0,
		/// <summary>
		/// define the matching process between a single fixed cell and a group of remaining
		/// </summary>
		Manual = 1,
		/// <summary>
		/// automatic between 2 cells (no specific number passed)
		/// </summary>
		AutomaticHopper = 2,
		/// <summary>
		/// manual between 2 cells (with the cell numbers)
		/// </summary>
		ManualHopper = 3
	};
	/// <summary>The cell conditions on which the dead load handling is performed</summary>
	[Flags]
	public enum DeadLoadCellPerformOn : byte {
		/// <summary>
		/// These are flags, so several triggering conditions can be combined. None disables dead
		/// load handling for every condition.
		/// </summary>
		None = 0x00,
		CellErrorAtoD = 0x01,
		TimeoutAtoDError = 0x02,
		CellAtRail = 0x04,
		CellErrorBoundary = 0x08
	}
	/// <summary>Direction of a digital I/O line</summary>
	public enum DigitalIODirection : byte {
		Input = 0x00,
		Output = 0x01
	}
	/// <summary>The object whose value triggers a digital I/O event</summary>
	public enum DigitalIOEventObject : byte {
		None = 0x00,
		/// <summary>
		/// System and Platform begin at 0x10, which leaves 0x01 to 0x0F unused by this enum.
		/// </summary>
		System = 0x10,
		Platform = 0x11
	}
	/// <summary>The comparison used for a digital I/O event</summary>
	public enum DigitalIOEventOperator : byte {
		None = 0x00,
		GreaterThan = 0x01,
		LessThan = 0x02,
		EqualTo = 0x03,
		NotEqualTo = 0x04
	}
	/// <summary>The operating mode of a digital I/O line</summary>
	public enum DigitalIOMode : byte {
		Host = 0x00,
		Input_Triggers_Serial_Output = 0x01,
		Multiple_Inputs_Trigger_Digital_Output = 0x02,
		Event = 0x03,
		/// <summary>
		/// Empty is its own mode at 0x04. It is not the zero value, which here is Host.
		/// </summary>
		Empty = 0x04
	}
	/// <summary>For qubec2 and later - shows where the cells attach to the wheels on platform. Defines the circle positions,
	/// and the repetition of each section paired or circular</summary>
	public enum PlatformSectionType : byte {
		/// <summary>
		/// use instead of one wheel, two wheels configuration
		/// </summary>
		Paired = 0x80,
		/// <summary>
		/// use instead of continuous circular configuration
		/// </summary>
		Circular = 0x81
	}
	/// <summary>Status bits reported for a platform</summary>
	[Flags]
	public enum PlatformStatusFlag : byte {
		/// <summary>
		/// PlatformErrorDueTOCellError is spelled as written, so keep that spelling wherever the
		/// name is used.
		/// </summary>
		NoError = 0x00,
		PlatformBoundaryError = 0x01,
		PlatformErrorDueTOCellError = 0x02
	}
	/// <summary>The format in which a platform reading is returned</summary>
	public enum PlatformStatusFormat : byte {
		RawMilliVoltReading = 0x81,
		CorrectedMilliVoltReading = 0x82,
		WeightReading = 0x83
	}
	/// <summary>Status bits reported for the system</summary>
	[Flags]
	public enum QubeSystemStatusFlag : byte {
		/// <summary>
		/// SystemIsStable shares these flags with the error bits, so a stable reading can still
		/// have error bits set. Test it on its own bit rather than comparing the whole value with
		/// NoError.
		/// </summary>
		NoError = 0x00,
		SystemErrorDueToPlatformError = 0x01,
		SystemIsStable = 0x02,
		SystemUnbalancedError = 0x04,
		SystemBoundaryError = 0x08
	}
	/// <summary>The format in which a system reading is returned</summary>
	public enum QubeSystemStatusFormat : byte {
		RawMilliVoltReading = 0x81,
		CorrectedMilliVoltReading = 0x82,
		/// <summary>
		/// Net and gross weight are separate codes here, whereas the platform format has a single
		/// WeightReading at the same 0x83.
		/// </summary>
		NetWeightReading = 0x83,
		GrossWeightReading = 0x84
	}
	/// <summary>The kind of tare applied to the system</summary>
	public enum QubeSystemTareType : byte {
		Manual_Tare = 0x80,
		Forced_Net_Weight = 0x81,
		Snap_To_Zero = 0x82,
		Zero_Tracking = 0x83
	}
	/// <summary>Status bits reported with an update</summary>
	[Flags]
	public enum UpdateStatusFlag : byte {
		NoError = 0x00,
		UpdateError = 0x01,
		CellUnAssigned = 0x02,
		PlatformNotCalibrated = 0x04,
		SystemNotCalibrated = 0x08,
		/// <summary>
		/// GeneralPacketError uses the top bit and leaves 0x10 to 0x40 unused, so it can be tested
		/// apart from the per-object bits.
		/// </summary>
		GeneralPacketError = 0x80
	}
	#endregion Enumerations for revqube315


} //end of namespace
