// Stand-in for ALRILIX.FlashMagic.Common, the shared types of the Flash Magic vendor SDK (not served,
// not in the repo). Written from its callers: 089 FlashMagicARM.cs, 090 FlashMagicEightBit.cs and
// 061 Services/FirmwareUpdateService.cs. The two wrappers were written against different versions of
// this assembly, so each enum carries the union of the names they use; names that mean the same
// thing share one value. The numbers are the ones the native stand-in (stubs/FlashMagicNative)
// returns and reads; the vendor's own numbers are unknown.
using System;
using System.Runtime.InteropServices;

namespace ALRILIX.FlashMagic.Common
{
	/// <summary>
	/// Implemented by both wrappers. No caller goes through the interface; the callers use the
	/// wrapper classes themselves.
	/// </summary>
	public interface IFlashMagic
	{
	}

	/// <summary>
	/// Result code of every native call (the first field of the result block, 32 bits). The
	/// native stand-in also returns codes without a name here: 4 the COM port cannot be opened or
	/// no device is connected, 5 the hex file is unreadable or invalid, 6 verify found a
	/// difference, 7 the progress callback cancelled the operation.
	/// </summary>
	public enum Errors
	{
		RESULT_OK = 0,
		RESULT_BLANK = 1,
		RESULT_NOT_BLANK = 2,
		RESULT_ARGUMENT = 3,
		// Names used by the 8-bit wrapper (090).
		S_OK = RESULT_OK,
		S_BLANK = RESULT_BLANK,
		S_NOTBLANK = RESULT_NOT_BLANK,
		E_INVALIDPARAM = RESULT_ARGUMENT,
	}

	/// <summary>
	/// Passed to the progress callback as the first argument; no caller reads it.
	/// </summary>
	public enum OperationStatus
	{
	}

	public enum Devices
	{
		LPC_1000 = 0,
	}

	public enum Interfaces
	{
		COMPort = 0,
	}

	/// <summary>
	/// Whole-chip erase. The wrappers also pass it, cast to an unsigned block number, to ReadCRC
	/// and ReadMISR to mean "all flash", hence the negative value.
	/// </summary>
	public enum EraseTypes
	{
		EraseTypesCHIP = -1,
		AllFlash = EraseTypesCHIP,
		EraseAll = EraseTypesCHIP,
	}

	public enum DebugModes
	{
	}

	public enum ResetTypes
	{
	}

	public enum ResetOptions
	{
	}

	public enum ProtocolOptions
	{
		BaudRateAutoDetection = 1,
	}

	public enum HardwareConfigurations
	{
		SignalToggling = 1,
	}

	public enum RawHardwareConfigurations
	{
	}

	public enum ProgrammingOptions
	{
		None = 0,
	}

	public enum ProgrammingFinishingOptions
	{
		None = 0,
	}

	public enum BlankCheckStatus
	{
		BLANK = 0,
		NOT_BLANK = 1,
		Blank = BLANK,
		NotBlank = NOT_BLANK,
	}

	/// <summary>
	/// Progress report from a long native operation. Returning 0 cancels it, anything else lets it
	/// go on.
	/// </summary>
	public delegate int PROGRESSFUNC(OperationStatus Status, uint Value, uint Value2, object CallbackParam);

	/// <summary>
	/// Serial connection settings, copied field by field into native memory by Connect. The port
	/// name is held inline (260 ANSI characters), so the block holds no pointer.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public struct COMOptions
	{
		public double osc;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
		public string port;
		public int baudrate;
		public Devices selecteddevice;
		public int highspeed;
		public int clocks;
		public int halfduplex;
		public HardwareConfigurations hwconfig;
		public int hwt1;
		public int hwt2;
		public int maxbaudrate;
		public int usinginterface;
		public Interfaces interfacetype;
		public ProtocolOptions protocoloptions;
	}

	/// <summary>
	/// Element of the production task array handed to Program2/Program3. The only caller (061)
	/// passes an empty array, so no field is read.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct ProductionTask
	{
	}

	public class BlankCheckResult
	{
		public BlankCheckStatus Status;
		public uint FirstNonBlankAddress;
	}

	public class BootVectorStatusByte
	{
		public uint BootVector;
		public byte StatusByte;
	}

	/// <summary>
	/// Thrown by the wrappers when a native call returns an error; the message is the details
	/// text of the result block.
	/// </summary>
	public class FMException : Exception
	{
		public FMException(Errors error, string message) : base(message)
		{
			Error = error;
		}

		public Errors Error { get; private set; }
	}
}
