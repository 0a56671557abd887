/*
 * Wraps the C-style exports of a native flash-programming library behind the IFlashMagic
 * interface, one public method per native entry point. Most imports return a pointer that the
 * wrappers copy into the managed RESULTS struct; a code other than S_OK becomes an FMException,
 * which is stored in LastError and thrown, and otherwise the answer is decoded from the struct's
 * data bytes or details text. Operations that report progress first store the caller's handler and
 * parameter in instance fields, then give the native call a delegate to
 * InternalProgressCallbackHandler, which forwards each report with that stored parameter. Because
 * these fields are shared, one instance can track only one progress-reporting operation at a time.
 */
using System;
using System.Runtime.InteropServices;
using ALRILIX.FlashMagic.Common;

namespace ALRILIX.FlashMagic.EightBit
{
	// This class provides a copy of the flash magic dll interface
	public class FlashMagicEightBit : IFlashMagic
	{
		#region Internal Structures & Definitions

		/// <summary>
		/// Mirrors the native result block field by field: a result code, 128 raw bytes, then a
		/// 400-character text buffer. Sequential layout with Pack=1 means Marshal.PtrToStructure
		/// reads the fields back to back with no padding, so changing their order, sizes or packing
		/// would misread every field after the code.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack=1)]
		private struct RESULTS{
			/// <summary>
			/// Success is S_OK for every method except BlankCheck, which treats S_BLANK and
			/// S_NOTBLANK as its two successful outcomes.
			/// </summary>
			public ALRILIX.FlashMagic.Common.Errors result;
			/// <summary>
			/// Fixed 128-byte payload copied inline from the native block. Methods read at most its
			/// first 96 bytes (the security-bit readers), so every index used stays inside the
			/// array.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
			public byte[] data;
			/// <summary>
			/// Inline fixed-size text buffer. The marshaller builds the string up to the first
			/// terminating null, and it is returned by the version and serial-number methods or
			/// placed in FMException on failure.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=400)]
			public string details;
		}
		#endregion

		#region Internal and External DLL Function Definitions

		/// <summary>
		/// Every import below names this library. It is loaded on the first call of any import, not
		/// when the class is constructed, so a missing library only shows up as an exception from
		/// that first call.
		/// </summary>
		private const string DLLName = "FlashMagic.dll";

		/// <summary>
		/// All imports share cdecl, ANSI string marshalling and an underscore-prefixed entry point.
		/// Those returning IntPtr hand back a pointer that the wrappers read as a RESULTS block.
		/// </summary>
		[DllImport(DLLName, CallingConvention = CallingConvention.Cdecl, CharSet=CharSet.Ansi, EntryPoint="_fm_version", SetLastError=true)]
		private static extern IntPtr fm_version();

		[DllImport(DLLName, CallingConvention = CallingConvention.Cdecl, CharSet=CharSet.Ansi, EntryPoint="_fm_longversion", SetLastError=true)]
		private static extern IntPtr fm_longversion();

		/// <summary>
		/// Takes the options as a raw pointer plus its byte size rather than as a typed struct;
		/// Connect builds that unmanaged copy.
		/// </summary>
		[DllImport(DLLName, CallingConvention = CallingConvention.Cdecl, CharSet=CharSet.Ansi, EntryPoint="_fm_connect", SetLastError=true)]
		private static extern IntPtr fm_connect(IntPtr options, int optionssize);

		[DllImport(DLLName, CallingConvention = CallingConvention.Cdecl, CharSet=CharSet.Ansi, EntryPoint="_fm_disconnect", SetLastError=true)]
		private static extern IntPtr fm_disconnect();

		/// <summary>
		/// The Devices enum value crosses the boundary as its underlying integer.
		/// </summary>
		[DllImport(DLLName, CallingConvention = CallingConvention.Cdecl, CharSet=CharSet.Ansi, EntryPoint="_fm_select_device", SetLastError=true)]
		private static extern IntPtr fm_select_device(Devices Device, uint flashbank);

		[DllImport(DLLName, CallingConvention = CallingConvention.Cdecl, CharSet=CharSet.Ansi, EntryPoint="_fm_read_signature", SetLastError=true)]
		private static extern IntPtr fm_read_signature();

		/// <summary>
		/// The progress delegate is paired with callbackparam. The wrappers always pass IntPtr.Zero
		/// there, because the managed parameter is swapped in on the managed side instead.
		/// </summary>
		[DllImport(DLLName, CallingConvention = CallingConvention.Cdecl, CharSet=CharSet.Ansi, EntryPoint="_fm_erase", SetLastError=true)]
		private static extern IntPtr fm_erase(EraseTypes mode, int [] blocks, int protectisp, INTERNALPROGRESSFUNC progress, IntPtr callbackparam, [MarshalAs(UnmanagedType.LPStr)] string path);

		[DllImport(DLLName, CallingConvention = CallingConvention.Cdecl, CharSet=CharSet.Ansi, EntryPoint="_fm_program", SetLastError=true)]
		private static extern IntPtr fm_program([MarshalAs(UnmanagedType.LPStr)] string path, int checksums, int fill, byte fillbyte, int protectisp, [MarshalAs(UnmanagedType.LPStr)] string jitcmd, [MarshalAs(UnmanagedType.LPStr)] string jitoptions, int jittimeout, ProgrammingFinishingOptions finishopt, ProgrammingOptions options, INTERNALPROGRESSFUNC progress, IntPtr callbackparam);

		/// <summary>
		/// Unlike fm_program, the production-task array travels with an explicit count,
		/// productiontasknum, which Program2 derives from the array length.
		/// </summary>
		[DllImport(DLLName, CallingConvention = CallingConvention.Cdecl, CharSet=CharSet.Ansi, EntryPoint="_fm_program2", SetLastError=true)]
		private static extern IntPtr fm_program2([MarshalAs(UnmanagedType.LPStr)] string path, int checksums, int fill, byte fillbyte, int protectisp, int productiontasknum, [MarshalAs(UnmanagedType.LPArray)]ProductionTask[] productiontasks, ProgrammingFinishingOptions finishopt, ProgrammingOptions options, INTERNALPROGRESSFUNC progress, IntPtr callbackparam);

		/// <summary>
		/// Combines the production-task array and count of fm_program2 with the JIT command,
		/// options and timeout of fm_program.
		/// </summary>
		[DllImport(DLLName, CallingConvention = CallingConvention.Cdecl, CharSet=CharSet.Ansi, EntryPoint="_fm_program3", SetLastError=true)]
		private static extern IntPtr fm_program3( [MarshalAs(UnmanagedType.LPStr)] string path, int checksums, int fill, byte fillbyte, int protectisp, int productiontasknum, [MarshalAs(UnmanagedType.LPArray)]ProductionTask[] productiontasks, [MarshalAs(UnmanagedType.LPStr)] string jitcmd, [MarshalAs(UnmanagedType.LPStr)] string jitoptions, int jittimeout, ProgrammingFinishingOptions finishopt, ProgrammingOptions options, INTERNALPROGRESSFUNC progress, IntPtr callbackparam);

		[DllImport(DLLName, CallingConvention = CallingConvention.Cdecl, CharSet=CharSet.Ansi, EntryPoint="_fm_verify", SetLastError=true)]
		private static extern IntPtr fm_verify([MarshalAs(UnmanagedType.LPStr)] string path, int ignorechecksumlocs, INTERNALPROGRESSFUNC progress, IntPtr callbackparam);

		[DllImport(DLLName, CallingConvention = CallingConvention.Cdecl, CharSet=CharSet.Ansi, EntryPoint="_fm_read_security_bits", SetLastError=true)]
		private static extern IntPtr fm_read_security_bits();

		/// <summary>
		/// The caller's int array is passed as a pointer. ReadSecurityBits returns the same count
		/// of 96 entries, so its result can be sent back here.
		/// </summary>
		[DllImport(DLLName, CallingConvention = CallingConvention.Cdecl, CharSet=CharSet.Ansi, EntryPoint="_fm_program_security_bits", SetLastError=true)]
		private static extern IntPtr fm_program_security_bits([MarshalAs(UnmanagedType.LPArray, SizeConst=96)] int[] bits);

		[DllImport(DLLName, CallingConvention = CallingConvention.Cdecl, CharSet=CharSet.Ansi, EntryPoint="_fm_blank_check", SetLastError=true)]
		private static extern IntPtr fm_blank_check(uint start, uint end);

		[DllImport(DLLName, CallingConvention = CallingConvention.Cdecl, CharSet=CharSet.Ansi, EntryPoint="_fm_read_data", SetLastError=true)]
		private static extern IntPtr fm_read_data(uint start, uint end, [MarshalAs(UnmanagedType.LPStr)] string path, INTERNALPROGRESSFUNC progress, IntPtr callbackparam);

		[DllImport(DLLName, CallingConvention = CallingConvention.Cdecl, CharSet=CharSet.Ansi, EntryPoint="_fm_read_boot_vector_status_byte", SetLastError=true)]
		private static extern IntPtr fm_read_boot_vector_status_byte();

		[DllImport(DLLName, CallingConvention = CallingConvention.Cdecl, CharSet=CharSet.Ansi, EntryPoint="_fm_erase_boot_vector_status_byte", SetLastError=true)]
		private static extern IntPtr fm_erase_boot_vector_status_byte();

		[DllImport(DLLName, CallingConvention = CallingConvention.Cdecl, CharSet=CharSet.Ansi, EntryPoint="_fm_program_boot_vector", SetLastError=true)]
		private static extern IntPtr fm_program_boot_vector(int value);

		[DllImport(DLLName, CallingConvention = CallingConvention.Cdecl, CharSet=CharSet.Ansi, EntryPoint="_fm_program_status_byte", SetLastError=true)]
		private static extern IntPtr fm_program_status_byte(byte value);

		/// <summary>
		/// The In, Out attributes make bytes written by the native side visible in the caller's
		/// managed array after the call returns.
		/// </summary>
		[DllImport(DLLName, CallingConvention = CallingConvention.Cdecl, CharSet=CharSet.Ansi, EntryPoint="_fm_read_data_to_buffer", SetLastError=true)]
		private static extern IntPtr fm_read_data_to_buffer(uint start, uint end, [MarshalAs(UnmanagedType.LPArray, SizeConst=0), In, Out] byte[] buffer, INTERNALPROGRESSFUNC progress, IntPtr callbackparam);

		/// <summary>
		/// The options argument packs two values into one uint; Reset shows the bit layout.
		/// </summary>
		[DllImport(DLLName, CallingConvention = CallingConvention.Cdecl, CharSet=CharSet.Ansi, EntryPoint="_fm_reset", SetLastError=true)]
		private static extern IntPtr fm_reset(ResetTypes type, uint address, uint options);

		[DllImport(DLLName, CallingConvention = CallingConvention.Cdecl, CharSet=CharSet.Ansi, EntryPoint="_fm_select_debug_mode", SetLastError=true)]
		private static extern IntPtr fm_select_debug_mode(DebugModes mode, [MarshalAs(UnmanagedType.LPStr)] string path);

		/// <summary>
		/// interfacetype is a plain int here; the public wrapper casts its Interfaces enum to it.
		/// </summary>
		[DllImport(DLLName, CallingConvention = CallingConvention.Cdecl, CharSet=CharSet.Ansi, EntryPoint="_fm_start_bootloader", SetLastError=true)]
		private static extern IntPtr fm_start_bootloader([MarshalAs(UnmanagedType.LPStr)] string comportname, int baudrate, [MarshalAs(UnmanagedType.LPStr)] string command, int halfduplex, int brk, int interfacetype, [MarshalAs(UnmanagedType.LPStr)] string interfaceserialnumber);

		[DllImport(DLLName, CallingConvention = CallingConvention.Cdecl, CharSet=CharSet.Ansi, EntryPoint="_fm_read_clocks_bit", SetLastError=true)]
		private static extern IntPtr fm_read_clocks_bit();

		[DllImport(DLLName, CallingConvention = CallingConvention.Cdecl, CharSet=CharSet.Ansi, EntryPoint="_fm_program_clocks_bit", SetLastError=true)]
		private static extern IntPtr fm_program_clocks_bit();

		[DllImport(DLLName, CallingConvention = CallingConvention.Cdecl, CharSet=CharSet.Ansi, EntryPoint="_fm_read_configuration", SetLastError=true)]
		private static extern IntPtr fm_read_configuration();

		[DllImport(DLLName, CallingConvention = CallingConvention.Cdecl, CharSet=CharSet.Ansi, EntryPoint="_fm_program_configuration", SetLastError=true)]
		private static extern IntPtr fm_program_configuration(uint value);

		[DllImport(DLLName, CallingConvention = CallingConvention.Cdecl, CharSet=CharSet.Ansi, EntryPoint="_fm_clear_configuration_protection", SetLastError=true)]
		private static extern IntPtr fm_clear_configuration_protection();

		[DllImport(DLLName, CallingConvention = CallingConvention.Cdecl, CharSet=CharSet.Ansi, EntryPoint="_fm_erase_pages", SetLastError=true)]
		private static extern IntPtr fm_erase_pages([MarshalAs(UnmanagedType.LPArray)] int[] pages, int protectisp, INTERNALPROGRESSFUNC progress, IntPtr callbackparam);

		[DllImport(DLLName, CallingConvention = CallingConvention.Cdecl, CharSet=CharSet.Ansi, EntryPoint="_fm_read_crc", SetLastError=true)]
		private static extern IntPtr fm_read_crc(uint block);

		[DllImport(DLLName, CallingConvention = CallingConvention.Cdecl, CharSet=CharSet.Ansi, EntryPoint="_fm_read_misr", SetLastError=true)]
		private static extern IntPtr fm_read_misr(uint block);

		[DllImport(DLLName, CallingConvention = CallingConvention.Cdecl, CharSet=CharSet.Ansi, EntryPoint="_fm_cancelautobaud", SetLastError=true)]
		private static extern IntPtr fm_cancelautobaud();

		[DllImport(DLLName, CallingConvention = CallingConvention.Cdecl, CharSet=CharSet.Ansi, EntryPoint="_fm_set_password", SetLastError=true)]
		private static extern IntPtr fm_set_password(byte[] password, int passwordlength);

		[DllImport(DLLName, CallingConvention = CallingConvention.Cdecl, CharSet=CharSet.Ansi, EntryPoint="_fm_reset_password", SetLastError=true)]
		private static extern IntPtr fm_reset_password();

		[DllImport(DLLName, CallingConvention = CallingConvention.Cdecl, CharSet=CharSet.Ansi, EntryPoint="_fm_verify_password", SetLastError=true)]
		private static extern IntPtr fm_verify_password(byte[] password, int passwordlength);

		/// <summary>
		/// Returns nothing, so SetTimeouts has no result block to check and cannot report a
		/// failure.
		/// </summary>
		[DllImport(DLLName, CallingConvention = CallingConvention.Cdecl, CharSet=CharSet.Ansi, EntryPoint="_fm_set_timeouts", SetLastError=true)]
		private static extern void fm_set_timeouts(uint shorttimeout, uint longtimeout);

		[DllImport(DLLName, CallingConvention = CallingConvention.Cdecl, CharSet=CharSet.Ansi, EntryPoint="_fm_set_default_timeouts", SetLastError=true)]
		private static extern void fm_set_default_timeouts();

		[DllImport(DLLName, CallingConvention = CallingConvention.Cdecl, CharSet=CharSet.Ansi, EntryPoint="_fm_enable_softice", SetLastError=true)]
		private static extern IntPtr fm_enable_softice();

		/// <summary>
		/// Counterpart of fm_program_security_bits for the additional bits, sized for three entries
		/// to match ReadAdditionalSecurityBits.
		/// </summary>
		[DllImport(DLLName, CallingConvention = CallingConvention.Cdecl, CharSet=CharSet.Ansi, EntryPoint="_fm_program_addl_security_bits", SetLastError=true)]
		private static extern IntPtr fm_program_addl_security_bits([MarshalAs(UnmanagedType.LPArray, SizeConst=3)] int[] bits);

		[DllImport(DLLName, CallingConvention = CallingConvention.Cdecl, CharSet=CharSet.Ansi, EntryPoint="_fm_erase_addl_security_bits", SetLastError=true)]
		private static extern IntPtr fm_erase_addl_security_bits();

		[DllImport(DLLName, CallingConvention = CallingConvention.Cdecl, CharSet=CharSet.Ansi, EntryPoint="_fm_read_addl_security_bits", SetLastError=true)]
		private static extern IntPtr fm_read_addl_security_bits();

		[DllImport(DLLName, CallingConvention = CallingConvention.Cdecl, CharSet=CharSet.Ansi, EntryPoint="_fm_update_bootloader", SetLastError=true)]
		private static extern IntPtr fm_update_bootloader([MarshalAs(UnmanagedType.LPStr)] string path, INTERNALPROGRESSFUNC progress, IntPtr callbackparam);

		[DllImport(DLLName, CallingConvention = CallingConvention.Cdecl, CharSet=CharSet.Ansi, EntryPoint="_fm_raw_connect", SetLastError=true)]
		private static extern IntPtr fm_raw_connect([MarshalAs(UnmanagedType.LPStr)] string comportname, int baudrate, RawHardwareConfigurations hwconfig, int interfacetype, [MarshalAs(UnmanagedType.LPStr)] string interfaceserialnumber);

		[DllImport(DLLName, CallingConvention = CallingConvention.Cdecl, CharSet=CharSet.Ansi, EntryPoint="_fm_raw_disconnect", SetLastError=true)]
		private static extern IntPtr fm_raw_disconnect();

		/// <summary>
		/// bytestowrite is passed separately from the array, so the native side sends that many
		/// bytes from the start of the buffer.
		/// </summary>
		[DllImport(DLLName, CallingConvention = CallingConvention.Cdecl, CharSet=CharSet.Ansi, EntryPoint="_fm_raw_transmit", SetLastError=true)]
		private static extern IntPtr fm_raw_transmit([MarshalAs(UnmanagedType.LPArray, SizeConst=0)] byte[] buffer, uint bytestowrite);

		/// <summary>
		/// The buffer is filled in place, and bytesread is returned through the out parameter
		/// alongside the result pointer.
		/// </summary>
		[DllImport(DLLName, CallingConvention = CallingConvention.Cdecl, CharSet=CharSet.Ansi, EntryPoint="_fm_raw_receive", SetLastError=true)]
		private static extern IntPtr fm_raw_receive([MarshalAs(UnmanagedType.LPArray, SizeConst=0), In, Out] byte[] buffer, uint bytestoread, out uint bytesread);

		[DllImport(DLLName, CallingConvention = CallingConvention.Cdecl, CharSet=CharSet.Ansi, EntryPoint="_fm_raw_cancelreceive", SetLastError=true)]
		private static extern IntPtr fm_raw_cancelreceive();

		[DllImport(DLLName, CallingConvention = CallingConvention.Cdecl, CharSet=CharSet.Ansi, EntryPoint="_fm_bootloader_version", SetLastError=true)]
		private static extern IntPtr fm_bootloader_version();

		[DllImport(DLLName, CallingConvention = CallingConvention.Cdecl, CharSet=CharSet.Ansi, EntryPoint="_fm_serial_number", SetLastError=true)]
		private static extern IntPtr fm_serial_number();

		[DllImport(DLLName, CallingConvention = CallingConvention.Cdecl, CharSet=CharSet.Ansi, EntryPoint="_fm_read_eeprom_security_bits", SetLastError=true)]
		private static extern IntPtr fm_read_eeprom_security_bits();

		[DllImport(DLLName, CallingConvention = CallingConvention.Cdecl, CharSet=CharSet.Ansi, EntryPoint="_fm_program_eeprom_security_bits", SetLastError=true)]
		private static extern IntPtr fm_program_eeprom_security_bits([MarshalAs(UnmanagedType.LPArray, SizeConst=96)] int[] bits);

		[DllImport(DLLName, CallingConvention = CallingConvention.Cdecl, CharSet=CharSet.Ansi, EntryPoint="_fm_erase_eeprom_pages", SetLastError=true)]
		private static extern IntPtr fm_erase_eeprom_pages([MarshalAs(UnmanagedType.LPArray)] int[] pages, INTERNALPROGRESSFUNC progress, IntPtr callbackparam);

		[DllImport(DLLName, CallingConvention = CallingConvention.Cdecl, CharSet=CharSet.Ansi, EntryPoint="_fm_read_eeprom_crc", SetLastError=true)]
		private static extern IntPtr fm_read_eeprom_crc(uint page);

		[DllImport(DLLName, CallingConvention = CallingConvention.Cdecl, CharSet=CharSet.Ansi, EntryPoint="_fm_program_eeprom", SetLastError=true)]
		private static extern IntPtr fm_program_eeprom([MarshalAs(UnmanagedType.LPStr)] string path, int checksums, int fill, byte fillbyte, [MarshalAs(UnmanagedType.LPStr)] string jitcmd, [MarshalAs(UnmanagedType.LPStr)]string jitoptions, int jittimeout, INTERNALPROGRESSFUNC progress, IntPtr callbackparam);

		/// <summary>
		/// Like the timeout setters, this returns no result block, so SetAutobaudConfiguration
		/// cannot detect failure.
		/// </summary>
		[DllImport(DLLName, CallingConvention = CallingConvention.Cdecl, CharSet=CharSet.Ansi, EntryPoint="_fm_set_autobaud_configuration", SetLastError=true)]
		private static extern void fm_set_autobaud_configuration(uint readtimeout, uint writetimeout, int retries);

		[DllImport(DLLName, CallingConvention = CallingConvention.Cdecl, CharSet=CharSet.Ansi, EntryPoint="_fm_activate_flash_bank", SetLastError=true)]
		private static extern IntPtr fm_activate_flash_bank(int flashbank);

		/// <summary>
		/// The buffer travels as a pointer to its first byte; eepromaddress and length tell the
		/// native side where to write and how many bytes to take.
		/// </summary>
		[DllImport(DLLName, CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi, EntryPoint="_fm_program_eeprom_from_buffer", SetLastError=true)]
		private static extern IntPtr fm_program_eeprom_from_buffer(
			byte[] buffer,
			uint eepromaddress,
			uint length);

		/// <summary>
		/// In, Out lets the EEPROM bytes read by the native side land in the caller's array.
		/// </summary>
		[DllImport(DLLName, CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi, EntryPoint="_fm_read_eeprom_to_buffer", SetLastError=true)]
		private static extern IntPtr fm_read_eeprom_to_buffer(
			[In, Out] byte[] buffer,
			uint eepromaddress,
			uint length);

		/// <summary>
		/// Only a length is passed, with no target address, unlike the EEPROM buffer writer.
		/// </summary>
		[DllImport(DLLName, CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi, EntryPoint="_fm_program_faim_from_buffer", SetLastError=true)]
		private static extern IntPtr fm_program_faim_from_buffer(
			byte[] buffer,
			uint length);

		/// <summary>
		/// Fills the caller's array in place with length bytes.
		/// </summary>
		[DllImport(DLLName, CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi, EntryPoint="_fm_read_faim_to_buffer", SetLastError=true)]
		private static extern IntPtr fm_read_faim_to_buffer(
			[In, Out] byte[] buffer,
			uint length);

		/// <summary>
		/// Shape of the native progress callback. The cdecl attribute must match what the native
		/// caller expects, or the stack is unbalanced on every report. The int returned by the
		/// managed handler is passed straight back to the native side.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private delegate int INTERNALPROGRESSFUNC(OperationStatus Status, uint Value, uint Value2, IntPtr CallbackParam);
		#endregion

		#region Internal Implementation Variables

		// Internal Callback Variables
		private PROGRESSFUNC ProgressCallbackHandler;
		/// <summary>
		/// Managed object returned to the caller's handler on every progress report. It is
		/// overwritten by each progress-reporting method just before its native call, together with
		/// ProgressCallbackHandler.
		/// </summary>
		private object CallbackParam;
		/// <summary>
		/// Most recent exception thrown by this instance. Only the constructor resets it to null,
		/// so after a failure it keeps that error even if later calls succeed. The invalid-options
		/// exception in Connect and a null name in GetDeviceFromName do not pass through it.
		/// </summary>
		private Exception LastError;

		#endregion
		
		#region Constructors


		/// <summary>
		/// Makes no native call, so constructing the object neither loads the library nor opens a
		/// connection.
		/// </summary>
		public FlashMagicEightBit()
		{
			LastError = null;
		}
		#endregion



		#region Callback (internal) functions
		/// <summary>
		/// Invoked by the native side during erase, program, verify, read and bootloader-update
		/// operations. The native CallbackParam argument is ignored (the wrappers always send
		/// IntPtr.Zero), and the stored managed object is passed on instead. The handler's return
		/// value goes back to the native caller unchanged.
		/// </summary>
		private int InternalProgressCallbackHandler(OperationStatus Status, uint Value, uint Value2, IntPtr CallbackParam)
		{
			// When the caller passed null as Progress, every report falls through to the abort
			// value below. The native side therefore receives 1 from its first progress report.
			if  (ProgressCallbackHandler != null)
			{
				// Switch out the callback param
				return ProgressCallbackHandler(Status, Value, Value2, this.CallbackParam);
			}
			return 1; // abort.
		}

		#endregion

		#region IFlashMagic Interface Members

		/// <summary>
		/// Needs no connection state on the managed side. The version text comes from the details
		/// buffer of the returned block.
		/// </summary>
		public string  Version()
		{
			IntPtr rptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			// The returned pointer replaces rptr, and PtrToStructure then copies the whole block,
			// including the text, into a managed struct.
			rptr = fm_version();
			RESULTS r = (RESULTS) Marshal.PtrToStructure(rptr, typeof(RESULTS));
			if (r.result != Errors.S_OK)
			{
				LastError = new FMException(r.result, r.details);
				throw LastError;
			}
			else
				return r.details;
		}

		/// <summary>
		/// Same pattern as Version, but the text comes from the long-version export.
		/// </summary>
		public string  LongVersion()
		{
			IntPtr rptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			rptr = fm_longversion();
			RESULTS r = (RESULTS) Marshal.PtrToStructure(rptr, typeof(RESULTS));
			if (r.result != Errors.S_OK)
			{
				LastError = new FMException(r.result, r.details);
				throw LastError;
			}
			else
				return r.details;
		}

		/// <summary>
		/// Copies the boxed COMOptions into unmanaged memory, passes that pointer and its size, and
		/// releases it once fm_connect returns. On success, the first four data bytes are combined
		/// big-endian into an int: bytes 01 02 03 04 give 0x01020304. Because the bytes are shifted
		/// as int, a first byte of 0x80 or more gives a negative result; 80 00 00 01 yields
		/// -2147483647.
		/// </summary>
		public int Connect(object Optns)
		{
			// A null argument also fails this type test, so null and wrong types both produce
			// E_INVALIDPARAM.
			if  (!(Optns is COMOptions))
				throw new FMException(Errors.E_INVALIDPARAM, "Connect function requires a COMOptions object to be passed to it");
			COMOptions options = (COMOptions) Optns;
			// Sized with Marshal.SizeOf of the options instance, and the same size is passed to
			// fm_connect so both sides agree on the layout length.
			IntPtr optionsptr = Marshal.AllocHGlobal(Marshal.SizeOf(options));
			IntPtr rptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			Marshal.StructureToPtr(options, optionsptr, true);
			rptr = fm_connect(optionsptr, Marshal.SizeOf(options));
			RESULTS r = (RESULTS) Marshal.PtrToStructure(rptr, typeof(RESULTS));
			// Freed right after the native call and before the result is checked, so the options
			// memory is valid only for the duration of fm_connect.
			Marshal.FreeHGlobal(optionsptr);
			if (r.result != Errors.S_OK)
			{
				// Disconnect runs before the exception is built, so a partly opened link is
				// closed. Its own outcome is ignored, and the thrown exception carries the connect
				// error.
				Disconnect();
				LastError = new FMException(r.result, r.details);
				throw LastError;
			}
			else
				return r.data[0] << 24 | r.data[1] << 16 | r.data[2] << 8 | r.data[3];

		}

		/// <summary>
		/// The returned pointer is discarded, so this never throws for a native failure and never
		/// updates LastError.
		/// </summary>
		public void Disconnect()
		{
			fm_disconnect();
		}

		/// <summary>
		/// Turns a text name into a Devices value. Because ignoreCase is true, the match is not
		/// case-sensitive. Enum.Parse also accepts a numeric string such as "3", returning that
		/// value even if no member has it. A null Name throws from ToUpper before the try block is
		/// reached.
		/// </summary>
		public Devices GetDeviceFromName(string Name)
		{
			// The uppercased form is what appears in the error text: "abc" becomes "Device name
			// ABC is not recognized".
			Name = Name.ToUpper();
			try
			{
				return (Devices) Enum.Parse(typeof(Devices), Name, true);
			}
			catch(Exception)
			{
				// Replaces any parse exception with a plain Exception, so the type of the original
				// error is lost.
				LastError = new Exception("Device name " + Name + " is not recognized");
				throw LastError;
			}
		}
		
		/// <summary>
		/// Passes the device and flash bank straight through; failures arrive only as an
		/// FMException from the result code.
		/// </summary>
		public void SelectDevice(Devices Device, uint FlashBank)
		{
			IntPtr rptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			rptr = fm_select_device(Device, FlashBank);
			RESULTS r = (RESULTS) Marshal.PtrToStructure(rptr, typeof(RESULTS));
			if (r.result != Errors.S_OK)
			{
				LastError = new FMException(r.result, r.details);
				throw LastError;
			}
		}


		/// <summary>
		/// Formats the first three data bytes as two-digit uppercase hex joined by dashes: bytes
		/// 0x01, 0xA2, 0x3C give "0x01-0xA2-0x3C".
		/// </summary>
		public string ReadSignature()
		{
			IntPtr rptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			rptr = fm_read_signature();
			RESULTS r = (RESULTS) Marshal.PtrToStructure(rptr, typeof(RESULTS));
			if (r.result != Errors.S_OK)
			{
				LastError = new FMException(r.result, r.details);
				throw LastError;
			}
			else
				return String.Format("0x{0:X2}-0x{1:X2}-0x{2:X2}",r.data[0],r.data[1],r.data[2]);
		}

		/// <summary>
		/// The handler and parameter are stored before fm_erase because progress reports can arrive
		/// while that call is still running. Blocks and Path go to the native side unchanged.
		/// </summary>
		public  void  Erase(EraseTypes Mode, int[] Blocks, int ProtectISP, PROGRESSFUNC Progress, object CallbackParam, string Path)
		{
			IntPtr rptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			ProgressCallbackHandler = Progress;
			this.CallbackParam = CallbackParam;
			// A fresh delegate wrapping InternalProgressCallbackHandler is built for each call;
			// IntPtr.Zero stands in for the native parameter, since the managed one is substituted
			// on callback.
			rptr = fm_erase(Mode, Blocks, ProtectISP, new INTERNALPROGRESSFUNC(InternalProgressCallbackHandler), System.IntPtr.Zero, Path);
			RESULTS r = (RESULTS) Marshal.PtrToStructure(rptr, typeof(RESULTS));
			if (r.result != Errors.S_OK)
			{
				LastError = new FMException(r.result, r.details);
				throw LastError;
			}
		}

		/// <summary>
		/// File programming with JIT settings. It shares the stored-handler callback path with
		/// Erase, and failure surfaces only through the result code.
		/// </summary>
		public void Program(string Path, int Checksums, int Fill, byte FillByte, int ProtectISP, string JITCmd, string JITOptions, int JITTimeout, ProgrammingFinishingOptions FinishOpt, ProgrammingOptions Options, PROGRESSFUNC Progress, object CallbackParam)
		{
			IntPtr rptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			ProgressCallbackHandler = Progress;
			this.CallbackParam = CallbackParam;
			rptr = fm_program(Path, Checksums, Fill, FillByte, ProtectISP, JITCmd, JITOptions, JITTimeout, FinishOpt, Options, new INTERNALPROGRESSFUNC(InternalProgressCallbackHandler), System.IntPtr.Zero);
			RESULTS r = (RESULTS) Marshal.PtrToStructure(rptr, typeof(RESULTS));
			if (r.result != Errors.S_OK)
			{
				LastError = new FMException(r.result, r.details);
				throw LastError;
			}
		}


		/// <summary>
		/// A null Tasks array gives a count of 0 and is passed on as null. Otherwise the count
		/// equals Tasks.Length, so the count and the array always agree.
		/// </summary>
		public void Program2(string Path, int Checksums, int Fill, byte FillByte, int ProtectISP, ProductionTask[] Tasks, ProgrammingFinishingOptions FinishOpt, ProgrammingOptions Options, PROGRESSFUNC Progress, object CallbackParam)
		{
			IntPtr rptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			int tasknum = 0;
			if (Tasks != null)
				tasknum = Tasks.Length;
			ProgressCallbackHandler = Progress;
			this.CallbackParam = CallbackParam;
			rptr = fm_program2(Path, Checksums, Fill, FillByte, ProtectISP, tasknum, Tasks, FinishOpt, Options, new INTERNALPROGRESSFUNC(InternalProgressCallbackHandler), System.IntPtr.Zero);
			RESULTS r = (RESULTS) Marshal.PtrToStructure(rptr, typeof(RESULTS));
			if (r.result != Errors.S_OK)
			{
				LastError = new FMException(r.result, r.details);
				throw LastError;
			}
		}

		/// <summary>
		/// Same task counting as Program2, and the JIT arguments are passed through as in Program.
		/// </summary>
		public void Program3(string Path, int Checksums, int Fill, byte FillByte, int ProtectISP, ProductionTask[] Tasks, string JITCmd, string JITOptions, int JITTimeout, ProgrammingFinishingOptions FinishOpt, ProgrammingOptions Options, PROGRESSFUNC Progress, object CallbackParam)
		{
			IntPtr rptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			int tasknum = 0;
			if (Tasks != null)
				tasknum = Tasks.Length;
			ProgressCallbackHandler = Progress;
			this.CallbackParam = CallbackParam;
			rptr = fm_program3(Path,Checksums,Fill,FillByte,ProtectISP, tasknum, Tasks, JITCmd, JITOptions, JITTimeout, FinishOpt, Options, new INTERNALPROGRESSFUNC(InternalProgressCallbackHandler), System.IntPtr.Zero);
			RESULTS r = (RESULTS) Marshal.PtrToStructure(rptr, typeof(RESULTS));
			if (r.result != Errors.S_OK)
			{
				LastError = new FMException(r.result, r.details);
				throw LastError;
			}
		}

		/// <summary>
		/// Compares the device against the file at Path. IgnoreChecksumLocs is passed through as an
		/// int flag, with progress routed like the other long operations.
		/// </summary>
		public void Verify(string Path, int IgnoreChecksumLocs, PROGRESSFUNC Progress, object CallbackParam)
		{
			IntPtr rptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			ProgressCallbackHandler = Progress;
			this.CallbackParam = CallbackParam;
			rptr = fm_verify(Path, IgnoreChecksumLocs, new INTERNALPROGRESSFUNC(InternalProgressCallbackHandler), System.IntPtr.Zero);
			RESULTS r = (RESULTS) Marshal.PtrToStructure(rptr, typeof(RESULTS));
			if (r.result != Errors.S_OK)
			{
				LastError = new FMException(r.result, r.details);
				throw LastError;
			}


		}

		/// <summary>
		/// Copies the first 96 data bytes into a new int array, widening each byte to a value from
		/// 0 to 255.
		/// </summary>
		public int[] ReadSecurityBits()
		{
			int[] bits = new int[96];
			IntPtr rptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			rptr = fm_read_security_bits();
			RESULTS r = (RESULTS) Marshal.PtrToStructure(rptr, typeof(RESULTS));
			if (r.result != Errors.S_OK)
			{
				LastError = new FMException(r.result, r.details);
				throw LastError;
			}
			else
			{
				for (int x=0; x<96; x++)
				{
					bits[x] = r.data[x];
				}
				return bits;
			}
		}

		/// <summary>
		/// The array is passed to the native side as is; managed code does not check its length.
		/// </summary>
		public void ProgramSecurityBits(int[] Bits)
		{
			IntPtr rptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			rptr = fm_program_security_bits(Bits);
			RESULTS r = (RESULTS) Marshal.PtrToStructure(rptr, typeof(RESULTS));
			if (r.result != Errors.S_OK)
			{
				LastError = new FMException(r.result, r.details);
				throw LastError;
			}
		}

		/// <summary>
		/// The two success codes are S_BLANK and S_NOTBLANK; any other code, S_OK included, throws.
		/// On NotBlank, the first non-blank address is built big-endian from three data bytes:
		/// 0x01, 0x20, 0x00 gives 0x012000, so it can be at most 0xFFFFFF.
		/// </summary>
		public BlankCheckResult BlankCheck(uint Start, uint End)
		{
			IntPtr rptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			rptr = fm_blank_check(Start, End);
			RESULTS r = (RESULTS) Marshal.PtrToStructure(rptr, typeof(RESULTS));
			if ((r.result != Errors.S_BLANK) && (r.result != Errors.S_NOTBLANK))
			{
				LastError = new FMException(r.result, r.details);
				throw LastError;
			}
			// For a blank result, FirstNonBlankAddress keeps its default value, because only the
			// NotBlank branch assigns it.
			BlankCheckResult bcr = new BlankCheckResult();
			if (r.result == Errors.S_BLANK)
			{
				bcr.Status = BlankCheckStatus.Blank;
			}
			if (r.result == Errors.S_NOTBLANK)
			{
				bcr.Status = BlankCheckStatus.NotBlank;
				bcr.FirstNonBlankAddress = ((uint) r.data[0]) << 16 | ((uint) r.data[1]) << 8 | ((uint) r.data[2]);
			}
			return bcr;
		}

		/// <summary>
		/// Reads the range from Start to End into the file at Path, with progress routed through
		/// the stored handler.
		/// </summary>
		public void ReadData(uint Start, uint End, string Path, PROGRESSFUNC Progress, object CallbackParam)
		{
			IntPtr rptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			ProgressCallbackHandler = Progress;
			this.CallbackParam = CallbackParam;
			rptr = fm_read_data(Start, End, Path, new INTERNALPROGRESSFUNC(InternalProgressCallbackHandler), System.IntPtr.Zero);
			RESULTS r = (RESULTS) Marshal.PtrToStructure(rptr, typeof(RESULTS));
			if (r.result != Errors.S_OK)
			{
				LastError = new FMException(r.result, r.details);
				throw LastError;
			}
		}

		/// <summary>
		/// The boot vector is built big-endian from the first two data bytes, and the status byte
		/// is the third: 0x1F, 0x00, 0xFF give BootVector 0x1F00 and StatusByte 0xFF.
		/// </summary>
		public BootVectorStatusByte ReadBootVectorStatusByte()
		{
			IntPtr rptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			rptr = fm_read_boot_vector_status_byte();
			RESULTS r = (RESULTS) Marshal.PtrToStructure(rptr, typeof(RESULTS));
			if (r.result != Errors.S_OK)
			{
				LastError = new FMException(r.result, r.details);
				throw LastError;
			}

			BootVectorStatusByte bsb = new BootVectorStatusByte();
			bsb.BootVector = (uint) r.data[0] << 8 | (uint) r.data[1];
			bsb.StatusByte = r.data[2];

			return bsb;
		}

		/// <summary>
		/// Takes no arguments, and success is only the absence of an exception.
		/// </summary>
		public void EraseBootVectorStatusByte()
		{
			IntPtr rptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			rptr = fm_erase_boot_vector_status_byte();
			RESULTS r = (RESULTS) Marshal.PtrToStructure(rptr, typeof(RESULTS));
			if (r.result != Errors.S_OK)
			{
				LastError = new FMException(r.result, r.details);
				throw LastError;
			}

		}

		/// <summary>
		/// The uint is cast to int in the default unchecked context, so values above int.MaxValue
		/// arrive with the same bits but a negative sign.
		/// </summary>
		public void ProgramBootVector(uint Value)
		{
			IntPtr rptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			rptr = fm_program_boot_vector((int) Value);
			RESULTS r = (RESULTS) Marshal.PtrToStructure(rptr, typeof(RESULTS));
			if (r.result != Errors.S_OK)
			{
				LastError = new FMException(r.result, r.details);
				throw LastError;
			}
		}


		/// <summary>
		/// The byte is passed as is, with no range handling needed.
		/// </summary>
		public void ProgramStatusByte(byte Value)
		{
			IntPtr rptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			rptr = fm_program_status_byte(Value);
			RESULTS r = (RESULTS) Marshal.PtrToStructure(rptr, typeof(RESULTS));
			if (r.result != Errors.S_OK)
			{
				LastError = new FMException(r.result, r.details);
				throw LastError;
			}
		}

		/// <summary>
		/// The native side writes the Start to End range directly into Buffer through the In, Out
		/// import. The caller must size Buffer for that range, since managed code does not check
		/// it.
		/// </summary>
		public void ReadDataToBuffer(uint Start, uint End, byte[] Buffer, PROGRESSFUNC Progress, object CallbackParam)
		{
			IntPtr rptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			ProgressCallbackHandler = Progress;
			this.CallbackParam = CallbackParam;
			rptr = fm_read_data_to_buffer(Start, End, Buffer, new INTERNALPROGRESSFUNC(InternalProgressCallbackHandler), System.IntPtr.Zero);
			RESULTS r = (RESULTS) Marshal.PtrToStructure(rptr, typeof(RESULTS));
			if (r.result != Errors.S_OK)
			{
				LastError = new FMException(r.result, r.details);
				throw LastError;
			}

		}
		
		/// <summary>
		/// Packs the options and close delay into one uint: the ResetOptions value sits in the low
		/// 16 bits and CloseDelay in the high 16. With Options 1 and CloseDelay 500, this gives 1 +
		/// (500 &lt;&lt; 16) = 0x01F40001. The two parts are added, so the Options value must fit
		/// in 16 bits to keep the fields apart.
		/// </summary>
		public void Reset(ResetTypes Type, uint Address, ResetOptions Options, ushort CloseDelay)
		{
			IntPtr rptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			uint realoptions = (uint)Options+(((uint)CloseDelay) << 16);
			rptr = fm_reset(Type, Address, realoptions);
			RESULTS r = (RESULTS) Marshal.PtrToStructure(rptr, typeof(RESULTS));
			if (r.result != Errors.S_OK)
			{
				LastError = new FMException(r.result, r.details);
				throw LastError;
			}
		}

		/// <summary>
		/// Mode and Path are passed through; Path is marshalled as an ANSI string.
		/// </summary>
		public void SelectDebugMode(DebugModes Mode, string Path)
		{
			IntPtr rptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			rptr = fm_select_debug_mode(Mode, Path);
			RESULTS r = (RESULTS) Marshal.PtrToStructure(rptr, typeof(RESULTS));
			if (r.result != Errors.S_OK)
			{
				LastError = new FMException(r.result, r.details);
				throw LastError;
			}
		}

		/// <summary>
		/// The Interfaces enum is cast to int to fit the import, and all three strings are
		/// marshalled as ANSI.
		/// </summary>
		public void StartBootloader(string ComPortName, int Baudrate, string Command, int HalfDuplex, int Brk, Interfaces InterfaceType, string InterfaceSerialNumber)
		{
			IntPtr rptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			rptr = fm_start_bootloader(ComPortName, Baudrate, Command, HalfDuplex, Brk, (int) InterfaceType, InterfaceSerialNumber);
			RESULTS r = (RESULTS) Marshal.PtrToStructure(rptr, typeof(RESULTS));
			if (r.result != Errors.S_OK)
			{
				LastError = new FMException(r.result, r.details);
				throw LastError;
			}
		}

		/// <summary>
		/// Returns the first data byte unchanged, with no decoding.
		/// </summary>
		public byte ReadClocksBit()
		{
			IntPtr rptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			rptr = fm_read_clocks_bit();
			RESULTS r = (RESULTS) Marshal.PtrToStructure(rptr, typeof(RESULTS));
			if (r.result != Errors.S_OK)
			{
				LastError = new FMException(r.result, r.details);
				throw LastError;
			}
			return r.data[0];
		}


		/// <summary>
		/// Takes no value; the native side decides what is programmed.
		/// </summary>
		public void ProgramClocksBit()
		{
			IntPtr rptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			rptr = fm_program_clocks_bit();
			RESULTS r = (RESULTS) Marshal.PtrToStructure(rptr, typeof(RESULTS));
			if (r.result != Errors.S_OK)
			{
				LastError = new FMException(r.result, r.details);
				throw LastError;
			}
		}

		/// <summary>
		/// Builds a uint big-endian from four data bytes. Each byte is cast to uint before
		/// shifting, so a high first byte stays positive: 0x80, 0x00, 0x00, 0x01 gives 0x80000001.
		/// </summary>
		public uint ReadConfiguration()
		{
			IntPtr rptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			rptr = fm_read_configuration();
			RESULTS r = (RESULTS) Marshal.PtrToStructure(rptr, typeof(RESULTS));
			if (r.result != Errors.S_OK)
			{
				LastError = new FMException(r.result, r.details);
				throw LastError;
			}
			return ((uint) r.data[0]) << 24 | ((uint) r.data[1]) << 16 | ((uint) r.data[2]) << 8 | ((uint) r.data[3]);
		}


		/// <summary>
		/// Sends the whole 32-bit configuration word in one call.
		/// </summary>
		public void ProgramConfiguration(uint Configuration)
		{
			IntPtr rptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			rptr = fm_program_configuration(Configuration);
			RESULTS r = (RESULTS) Marshal.PtrToStructure(rptr, typeof(RESULTS));
			if (r.result != Errors.S_OK)
			{
				LastError = new FMException(r.result, r.details);
				throw LastError;
			}
		}

		/// <summary>
		/// Takes no arguments and throws on any code other than S_OK.
		/// </summary>
		public void ClearConfigurationProtection()
		{
			IntPtr rptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			rptr = fm_clear_configuration_protection();
			RESULTS r = (RESULTS) Marshal.PtrToStructure(rptr, typeof(RESULTS));
			if (r.result != Errors.S_OK)
			{
				LastError = new FMException(r.result, r.details);
				throw LastError;
			}
		}


		/// <summary>
		/// Same callback setup as Erase, but the pages are given as an int array and there is no
		/// path argument.
		/// </summary>
		public  void ErasePages(int[] Pages, int ProtectISP, PROGRESSFUNC Progress, object CallbackParam)
			{
				IntPtr rptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			    ProgressCallbackHandler = Progress;
			    this.CallbackParam = CallbackParam;
			    rptr = fm_erase_pages(Pages, ProtectISP, new INTERNALPROGRESSFUNC(InternalProgressCallbackHandler), System.IntPtr.Zero);
				RESULTS r = (RESULTS) Marshal.PtrToStructure(rptr, typeof(RESULTS));
				if (r.result != Errors.S_OK)
				{
					LastError = new FMException(r.result, r.details);
					throw LastError;
				}
			}

		/// <summary>
		/// The CRC for the given block is decoded big-endian from four data bytes, cast to uint
		/// like ReadConfiguration.
		/// </summary>
		public uint ReadCRC(uint Block)
		{
			IntPtr rptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			rptr = fm_read_crc(Block);
			RESULTS r = (RESULTS) Marshal.PtrToStructure(rptr, typeof(RESULTS));
			if (r.result != Errors.S_OK)
			{
				LastError = new FMException(r.result, r.details);
				throw LastError;
			}
			else
			{
				return ((uint) r.data[0] << 24) | ((uint) r.data[1] << 16) | ((uint) r.data[2] << 8) | ((uint) r.data[3]);
			}

		}

		/// <summary>
		/// Passes the EraseTypes.AllFlash enum value as the block selector to request the
		/// whole-flash CRC. The unchecked cast lets a negative enum constant wrap into a uint
		/// instead of failing to compile.
		/// </summary>
		public uint ReadCRC()
		{
			IntPtr rptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			rptr = fm_read_crc(unchecked((uint) EraseTypes.AllFlash));
			RESULTS r = (RESULTS) Marshal.PtrToStructure(rptr, typeof(RESULTS));
			if (r.result != Errors.S_OK)
			{
				LastError = new FMException(r.result, r.details);
				throw LastError;
			}
			else
				return ((uint) r.data[0] << 24) | ((uint) r.data[1] << 16) | ((uint) r.data[2] << 8) | ((uint) r.data[3]);


		}

		/// <summary>
		/// Copies the first 16 data bytes into a new array for the given block.
		/// </summary>
		public byte[] ReadMISR(uint Block)
		{
			IntPtr rptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			byte[] MISR = new byte[16];
			rptr = fm_read_misr(Block);
			RESULTS r = (RESULTS) Marshal.PtrToStructure(rptr, typeof(RESULTS));
			if (r.result != Errors.S_OK)
			{
				LastError = new FMException(r.result, r.details);
				throw LastError;
			}
			else
			{
				for (int x=0; x<16; x++)
				{
					MISR[x] = r.data[x];
				}
				return MISR;
			}
		}

		/// <summary>
		/// Uses the same AllFlash selector as the argument-free ReadCRC.
		/// </summary>
		public byte[] ReadMISR()
		{
			IntPtr rptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			byte[] MISR = new byte[16];
			rptr = fm_read_misr(unchecked((uint) EraseTypes.AllFlash));
			RESULTS r = (RESULTS) Marshal.PtrToStructure(rptr, typeof(RESULTS));
			if (r.result != Errors.S_OK)
			{
				LastError = new FMException(r.result, r.details);
				throw LastError;
			}
			else
			{
				for (int x=0; x<16; x++)
				{
					MISR[x] = r.data[x];
				}
				return MISR;
			}
		}

		/// <summary>
		/// Takes no arguments and checks the result like the other calls.
		/// </summary>
		public void CancelAutobaud()
		{
			IntPtr rptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			rptr = fm_cancelautobaud();
			RESULTS r = (RESULTS) Marshal.PtrToStructure(rptr, typeof(RESULTS));
			if (r.result != Errors.S_OK)
			{
				LastError = new FMException(r.result, r.details);
				throw LastError;
			}
		}

		/// <summary>
		/// The native side gets the array pointer and PasswordLength separately; managed code does
		/// not check that the array holds that many bytes.
		/// </summary>
		public void SetPassword(byte[] Password, int PasswordLength)
		{
			IntPtr rptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			rptr = fm_set_password(Password, PasswordLength);
			RESULTS r = (RESULTS) Marshal.PtrToStructure(rptr, typeof(RESULTS));
			if (r.result != Errors.S_OK)
			{
				LastError = new FMException(r.result, r.details);
				throw LastError;
			}
		}


		/// <summary>
		/// The native function returns nothing, so this cannot fail through an FMException and
		/// never touches LastError.
		/// </summary>
		public void SetAutobaudConfiguration(uint ReadTimeout, uint WriteTimeout, int Retries)
		{
			fm_set_autobaud_configuration(ReadTimeout, WriteTimeout, Retries);
		}

		/// <summary>
		/// Takes no arguments and throws on any code other than S_OK.
		/// </summary>
		public void ResetPassword()
		{
			IntPtr rptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			rptr = fm_reset_password();
			RESULTS r = (RESULTS) Marshal.PtrToStructure(rptr, typeof(RESULTS));
			if (r.result != Errors.S_OK)
			{
				LastError = new FMException(r.result, r.details);
				throw LastError;
			}
		}

		/// <summary>
		/// Passes the array and length like SetPassword; a rejected password surfaces only as an
		/// FMException from the result code.
		/// </summary>
		public void VerifyPassword(byte[] Password, int PasswordLength)
		{
			IntPtr rptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			rptr = fm_verify_password(Password, PasswordLength);
			RESULTS r = (RESULTS) Marshal.PtrToStructure(rptr, typeof(RESULTS));
			if (r.result != Errors.S_OK)
			{
				LastError = new FMException(r.result, r.details);
				throw LastError;
			}
		}

		/// <summary>
		/// The values are passed through with no result to check, so any failure goes unreported.
		/// </summary>
		public void SetTimeouts(uint ShortTimeout, uint LongTimeout)
		{
			fm_set_timeouts(ShortTimeout, LongTimeout);	
		}

		/// <summary>
		/// Like SetTimeouts, this gives no feedback on success or failure.
		/// </summary>
		public void SetDefaultTimeouts()
		{
			fm_set_default_timeouts();
		}

		/// <summary>
		/// Takes no arguments and throws on any code other than S_OK.
		/// </summary>
		public void EnableSoftICE()
		{
			IntPtr rptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			rptr = fm_enable_softice();
			RESULTS r = (RESULTS) Marshal.PtrToStructure(rptr, typeof(RESULTS));
			if (r.result != Errors.S_OK)
			{
				LastError = new FMException(r.result, r.details);
				throw LastError;
			}
		}

		/// <summary>
		/// The array is passed as is; a three-entry array matches what ReadAdditionalSecurityBits
		/// returns.
		/// </summary>
		public void ProgramAdditionalSecurityBits(int[] Bits)
		{
			IntPtr rptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			rptr = fm_program_addl_security_bits(Bits);
			RESULTS r = (RESULTS) Marshal.PtrToStructure(rptr, typeof(RESULTS));
			if (r.result != Errors.S_OK)
			{
				LastError = new FMException(r.result, r.details);
				throw LastError;
			}
		}

		/// <summary>
		/// Takes no arguments and throws on any code other than S_OK.
		/// </summary>
		public void EraseAdditionalSecurityBits()
		{
			IntPtr rptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			rptr = fm_erase_addl_security_bits();
			RESULTS r = (RESULTS) Marshal.PtrToStructure(rptr, typeof(RESULTS));
			if (r.result != Errors.S_OK)
			{
				LastError = new FMException(r.result, r.details);
				throw LastError;
			}
		}

		/// <summary>
		/// Copies the first three data bytes into an int array, widening each byte to a value from
		/// 0 to 255.
		/// </summary>
		public int[] ReadAdditionalSecurityBits()
		{
			IntPtr rptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			int[] bits = new int[3];
			rptr = fm_read_addl_security_bits();
			RESULTS r = (RESULTS) Marshal.PtrToStructure(rptr, typeof(RESULTS));
			if (r.result != Errors.S_OK)
			{
				LastError = new FMException(r.result, r.details);
				throw LastError;
			}
			else
			{
				for (int x=0; x<3; x++)
				{
					bits[x] = r.data[x];
				}
				return bits;
			}

		}

		/// <summary>
		/// Writes the bootloader image from Path, with progress routed through the stored handler
		/// like the other long operations.
		/// </summary>
		public void UpdateBootloader(string Path, PROGRESSFUNC Progress, object CallbackParam)
		{
			IntPtr rptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			ProgressCallbackHandler = Progress;
			this.CallbackParam = CallbackParam;
			rptr = fm_update_bootloader(Path, new INTERNALPROGRESSFUNC(InternalProgressCallbackHandler), System.IntPtr.Zero);
			RESULTS r = (RESULTS) Marshal.PtrToStructure(rptr, typeof(RESULTS));
			if (r.result != Errors.S_OK)
			{
				LastError = new FMException(r.result, r.details);
				throw LastError;
			}
		}

		/// <summary>
		/// The interface type is cast to int. The port name and serial-number strings are
		/// marshalled as ANSI.
		/// </summary>
		public void RawConnect(string ComPortName, int Baudrate, RawHardwareConfigurations Configuration, Interfaces InterfaceType, string InterfaceSerialNumber)
		{
			IntPtr rptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			rptr = fm_raw_connect(ComPortName, Baudrate, Configuration, (int) InterfaceType, InterfaceSerialNumber);
			RESULTS r = (RESULTS) Marshal.PtrToStructure(rptr, typeof(RESULTS));
			if (r.result != Errors.S_OK)
			{
				LastError = new FMException(r.result, r.details);
				throw LastError;
			}
		}

		/// <summary>
		/// Unlike Disconnect, this checks the result and throws on failure.
		/// </summary>
		public void RawDisconnect()
		{
			IntPtr rptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			rptr = fm_raw_disconnect();
			RESULTS r = (RESULTS) Marshal.PtrToStructure(rptr, typeof(RESULTS));
			if (r.result != Errors.S_OK)
			{
				LastError = new FMException(r.result, r.details);
				throw LastError;
			}
		}

		/// <summary>
		/// BytesToWrite, not Buffer.Length, sets how many bytes are sent, so the caller must keep
		/// it within the array.
		/// </summary>
		public void RawTransmit(byte[] Buffer, uint BytesToWrite)
		{
			IntPtr rptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			rptr = fm_raw_transmit(Buffer, BytesToWrite);
			RESULTS r = (RESULTS) Marshal.PtrToStructure(rptr, typeof(RESULTS));
			if (r.result != Errors.S_OK)
			{
				LastError = new FMException(r.result, r.details);
				throw LastError;
			}
		}

		/// <summary>
		/// BytesRead is filled by the native call before the result is checked, so it holds the
		/// native value even when an FMException follows.
		/// </summary>
		public void RawReceive(byte[] Buffer, uint BytesToRead, out uint BytesRead)
		{
			IntPtr rptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			rptr = fm_raw_receive(Buffer, BytesToRead, out BytesRead);
			RESULTS r = (RESULTS) Marshal.PtrToStructure(rptr, typeof(RESULTS));
			if (r.result != Errors.S_OK)
			{
				LastError = new FMException(r.result, r.details);
				throw LastError;
			}
		}

		/// <summary>
		/// Takes no arguments and throws on any code other than S_OK.
		/// </summary>
		public void RawCancelReceive()
		{
			IntPtr rptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			rptr = fm_raw_cancelreceive();
			RESULTS r = (RESULTS) Marshal.PtrToStructure(rptr, typeof(RESULTS));
			if (r.result != Errors.S_OK)
			{
				LastError = new FMException(r.result, r.details);
				throw LastError;
			}
		}


		/// <summary>
		/// The version text comes from the details buffer, like Version.
		/// </summary>
		public string BootloaderVersion()
		{
			IntPtr rptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			rptr = fm_bootloader_version();
			RESULTS r = (RESULTS) Marshal.PtrToStructure(rptr, typeof(RESULTS));
			if (r.result != Errors.S_OK)
			{
				LastError = new FMException(r.result, r.details);
				throw LastError;
			}
			else
				return r.details;
		}

		/// <summary>
		/// The serial number is returned as the text from the details buffer, not decoded from the
		/// data bytes.
		/// </summary>
		public string SerialNumber()
		{
			IntPtr rptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			rptr = fm_serial_number();
			RESULTS r = (RESULTS) Marshal.PtrToStructure(rptr, typeof(RESULTS));
			if (r.result != Errors.S_OK)
			{
				LastError = new FMException(r.result, r.details);
				throw LastError;
			}
			else
				return r.details;
		}

		/// <summary>
		/// Same 96-byte widening copy as ReadSecurityBits, taken from the EEPROM security-bit
		/// export.
		/// </summary>
		public int[] ReadEEPROMSecurityBits()
		{
			int[] bits = new int[96];
			IntPtr rptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			rptr = fm_read_eeprom_security_bits();
			RESULTS r = (RESULTS) Marshal.PtrToStructure(rptr, typeof(RESULTS));
			if (r.result != Errors.S_OK)
			{
				LastError = new FMException(r.result, r.details);
				throw LastError;
			}
			else
			{
				for (int x=0; x<96; x++)
				{
					bits[x] = r.data[x];
				}
				return bits;
			}
		}

		/// <summary>
		/// The array is passed unchanged with no length check; ReadEEPROMSecurityBits returns a
		/// matching 96 entries.
		/// </summary>
		public void ProgramEEPROMSecurityBits(int[] Bits)
		{
			IntPtr rptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			rptr = fm_program_eeprom_security_bits(Bits);
			RESULTS r = (RESULTS) Marshal.PtrToStructure(rptr, typeof(RESULTS));
			if (r.result != Errors.S_OK)
			{
				LastError = new FMException(r.result, r.details);
				throw LastError;
			}
		}

		/// <summary>
		/// Same callback setup as ErasePages, but there is no ProtectISP argument.
		/// </summary>
		public  void EraseEEPROMPages(int[] Pages,  PROGRESSFUNC Progress, object CallbackParam)
		{
			IntPtr rptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			ProgressCallbackHandler = Progress;
			this.CallbackParam = CallbackParam;
			rptr = fm_erase_eeprom_pages(Pages, new INTERNALPROGRESSFUNC(InternalProgressCallbackHandler), System.IntPtr.Zero);
			RESULTS r = (RESULTS) Marshal.PtrToStructure(rptr, typeof(RESULTS));
			if (r.result != Errors.S_OK)
			{
				LastError = new FMException(r.result, r.details);
				throw LastError;
			}
		}

		/// <summary>
		/// The EEPROM page CRC is decoded big-endian from four data bytes, like ReadCRC.
		/// </summary>
		public uint ReadEEPROMCRC(uint Page)
		{
			IntPtr rptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			rptr = fm_read_eeprom_crc(Page);
			RESULTS r = (RESULTS) Marshal.PtrToStructure(rptr, typeof(RESULTS));
			if (r.result != Errors.S_OK)
			{
				LastError = new FMException(r.result, r.details);
				throw LastError;
			}
			else
				return ((uint) r.data[0] << 24) | ((uint) r.data[1] << 16) | ((uint) r.data[2] << 8) | ((uint) r.data[3]);
		}

		/// <summary>
		/// File programming for EEPROM. Checksum, fill and JIT arguments are passed through, but
		/// there are no ISP-protection or finishing options.
		/// </summary>
		public void ProgramEEPROM(string Path, int Checksums, int Fill, byte FillByte, string JITCmd, string JITOptions, int JITTimeout, PROGRESSFUNC Progress, object CallbackParam)
		{
			IntPtr rptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			ProgressCallbackHandler = Progress;
			this.CallbackParam = CallbackParam;
			rptr = fm_program_eeprom(Path, Checksums, Fill, FillByte, JITCmd, JITOptions, JITTimeout, new INTERNALPROGRESSFUNC(InternalProgressCallbackHandler), System.IntPtr.Zero);
			RESULTS r = (RESULTS) Marshal.PtrToStructure(rptr, typeof(RESULTS));
			if (r.result != Errors.S_OK)
			{
				LastError = new FMException(r.result, r.details);
				throw LastError;
			}
		}

		/// <summary>
		/// The uint bank number is cast to int in the default unchecked context, so values above
		/// int.MaxValue keep their bits but arrive negative.
		/// </summary>
		public void ActivateFlashBank(uint FlashBank)
		{
			IntPtr rptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			rptr = fm_activate_flash_bank((int) FlashBank);
			RESULTS r = (RESULTS) Marshal.PtrToStructure(rptr, typeof(RESULTS));
			if (r.result != Errors.S_OK)
			{
				LastError = new FMException(r.result, r.details);
				throw LastError;
			}
		}

		/// <summary>
		/// Writes Length bytes from the start of Buffer at EEPROMAddress; managed code does not
		/// check the array's size against Length.
		/// </summary>
		public void ProgramEEPROMFromBuffer(byte[] Buffer, uint EEPROMAddress, uint Length)
		{
			IntPtr rptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			rptr = fm_program_eeprom_from_buffer(Buffer, EEPROMAddress, Length);
			RESULTS r = (RESULTS) Marshal.PtrToStructure(rptr, typeof(RESULTS));
			if (r.result != Errors.S_OK)
			{
				LastError = new FMException(r.result, r.details);
				throw LastError;
			}
		}

		/// <summary>
		/// The native side fills Buffer in place through the In, Out import, so the caller must
		/// provide at least Length bytes.
		/// </summary>
		public void ReadEEPROMToBuffer(byte[] Buffer, uint EEPROMAddress, uint Length)
		{
			IntPtr rptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			rptr = fm_read_eeprom_to_buffer(Buffer, EEPROMAddress, Length);
			RESULTS r = (RESULTS) Marshal.PtrToStructure(rptr, typeof(RESULTS));
			if (r.result != Errors.S_OK)
			{
				LastError = new FMException(r.result, r.details);
				throw LastError;
			}
		}

		/// <summary>
		/// Sends Length bytes from the start of Buffer; no address is given.
		/// </summary>
		public void ProgramFAIMFromBuffer(byte[] Buffer, uint Length)
		{
			IntPtr rptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			rptr = fm_program_faim_from_buffer(Buffer, Length);
			RESULTS r = (RESULTS) Marshal.PtrToStructure(rptr, typeof(RESULTS));
			if (r.result != Errors.S_OK)
			{
				LastError = new FMException(r.result, r.details);
				throw LastError;
			}
		}

		/// <summary>
		/// Fills Buffer in place with Length bytes read by the native side.
		/// </summary>
		public void ReadFAIMToBuffer(byte[] Buffer, uint Length)
		{
			IntPtr rptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			rptr = fm_read_faim_to_buffer(Buffer, Length);
			RESULTS r = (RESULTS) Marshal.PtrToStructure(rptr, typeof(RESULTS));
			if (r.result != Errors.S_OK)
			{
				LastError = new FMException(r.result, r.details);
				throw LastError;
			}
		}


		/// <summary>
		/// Returns an empty string when no failure has been recorded since construction, and
		/// otherwise the Message of the stored exception, even if later calls succeeded.
		/// </summary>
		public string GetLastError()
		{
			if (LastError == null)
				return "";
			else
				return LastError.Message;
		}
		#endregion

	}
}
