/*
 * Wraps a native flash-programming library behind the IFlashMagic interface. Most public methods
 * make one cdecl call that returns a pointer to a result block: a status code, a 128-byte data
 * area and a 400-character text field. The method copies that block into a managed RESULTS value.
 * If the status is not the expected one, it stores an FMException in LastError and throws it.
 * Otherwise it decodes its answer either from data, as big-endian bytes, or from details, as text.
 * Long operations share one pair of fields, ProgressCallbackHandler and CallbackParam, that the
 * native side reaches through InternalProgressCallbackHandler, so overlapping calls on one
 * instance would overwrite each other's callback.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using ALRILIX.FlashMagic.Common;

namespace ALRILIX.FlashMagic.ARM
{
	/// <summary>
	/// Holds no native handle of its own. The session lives in the native library, and the instance
	/// carries only the progress callback pair and the last recorded error.
	/// </summary>
	public class FlashMagicARM : IFlashMagic
	{
		private const string DLLName = "FlashMagicARM.dll";

		/// <summary>
		/// Mirrors the block each native call returns. Pack = 1 removes padding, so the status, the
		/// 128 data bytes and the 400-character ANSI text sit back to back. PtrToStructure copies
		/// exactly that many bytes from the returned pointer.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		private struct RESULTS
		{
			/// <summary>
			/// Status code. RESULT_OK means success for every call here except BlankCheck, which
			/// treats RESULT_BLANK and RESULT_NOT_BLANK as its two success outcomes.
			/// </summary>
			public Errors result;
			/// <summary>
			/// Binary payload, of which callers read only a prefix: 4 bytes for a 32-bit value, 3
			/// for a blank-check address, 3 for the boot vector and status byte, 16 for a MISR, 3
			/// or 96 for security bits.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
			public byte[] data;
			/// <summary>
			/// Text payload. It serves both as the error message on failure and as the answer of
			/// the version, signature, bootloader-version and serial-number queries on success.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 400)]
			public String details;
		}
		/// <summary>
		/// Signature the native library calls back through, declared cdecl to match the exports.
		/// Every call in this class passes IntPtr.Zero as its last argument, so the caller's
		/// context object comes from the CallbackParam field instead.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private delegate Int32 INTERNALPROGRESSFUNC(OperationStatus Status, UInt32 Value, UInt32 Value2, IntPtr CallbackParam);
		/// <summary>
		/// Caller's progress callback. Every progress-taking method sets it just before its native
		/// call and never clears it afterwards; null is allowed.
		/// </summary>
		private PROGRESSFUNC ProgressCallbackHandler;
		/// <summary>
		/// Caller's context object, handed back unchanged to ProgressCallbackHandler on each
		/// progress report. It is kept here because the native side only ever receives IntPtr.Zero.
		/// </summary>
		private object CallbackParam;
		/// <summary>
		/// Most recent exception raised by this instance. It is only written on failure and never
		/// reset on success, so GetLastError can still report an old failure after later calls
		/// succeed.
		/// </summary>
		private System.Exception LastError;

		public FlashMagicARM()
		{
			// Starting with null makes GetLastError return an empty string until the first
			// recorded failure.
			LastError = null;
		}
        /// <summary>
        /// Adapter between the native callback and the caller's PROGRESSFUNC. It forwards Status,
        /// Value and Value2, swaps the native pointer for the stored context object, and returns
        /// the caller's answer to the native side. The parameter named CallbackParam shadows the
        /// field, which is why the field is reached through this.
        /// </summary>
        private int InternalProgressCallbackHandler(OperationStatus Status, UInt32 Value, UInt32 Value2, IntPtr CallbackParam)
		{
			if (ProgressCallbackHandler != null)
			{
				return ProgressCallbackHandler(Status, Value, Value2, this.CallbackParam);
			}
			// With no caller callback set, the adapter answers 1 to every progress report.
			return 1;
		}

		[DllImport("FlashMagicARM.dll", EntryPoint = "_fm_version", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr fm_version();
		/// <summary>
		/// Returns the library's short version text, taken from details once the status is OK.
		/// </summary>
		public String Version()
		{
			IntPtr pTemp = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			pTemp = fm_version();
			// PtrToStructure copies the native block into a managed value, so every field read
			// below comes from this copy.
			RESULTS Result = (RESULTS)Marshal.PtrToStructure(pTemp, typeof(RESULTS));
			if (Result.result != Errors.RESULT_OK)
			{
				// The exception is recorded before it is thrown, so GetLastError reports the same
				// message the caller catches.
				this.LastError = new FMException(Result.result, Result.details);
				throw LastError;
			}
			// On success details carries the version; on failure the same field carries the error
			// text used above.
			return Result.details;
		}

		[DllImport("FlashMagicARM.dll", EntryPoint = "_fm_longversion", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr fm_longversion();
		/// <summary>
		/// Same pattern as Version but with the long-version export; the answer is limited to the
		/// 400 characters the struct layout allows.
		/// </summary>
		public String LongVersion()
		{
			IntPtr pTemp = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			pTemp = fm_longversion();
			RESULTS Result = (RESULTS)Marshal.PtrToStructure(pTemp, typeof(RESULTS));
			if (Result.result != Errors.RESULT_OK)
			{
				this.LastError = new FMException(Result.result, Result.details);
				throw this.LastError;
			}
			return Result.details;
		}

		[DllImport("FlashMagicARM.dll", EntryPoint = "_fm_connect", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr fm_connect(IntPtr options, int optionssize);
		/// <summary>
		/// Opens a session from a COMOptions value passed as object. The options are marshalled
		/// into unmanaged memory and passed together with their marshalled size. The buffer is
		/// freed as soon as the result has been copied out.
		/// </summary>
		public int Connect(object Optns)
		{
			// Any other type, including null, is rejected before any native call with
			// RESULT_ARGUMENT. This path throws without updating LastError.
			if (!(Optns is COMOptions))
			{
				throw new FMException(Errors.RESULT_ARGUMENT, "Connect function requires a COMOptions object to be passed to it");
			}
			COMOptions o = (COMOptions)Optns;
			IntPtr pOptions = Marshal.AllocHGlobal(Marshal.SizeOf(o));
			IntPtr pResult = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			// Copies the options into the unmanaged buffer in their marshalled layout, so the
			// pointer handed to fm_connect sees the same fields the caller set.
			Marshal.StructureToPtr(o, pOptions, true);
			pResult = fm_connect(pOptions, Marshal.SizeOf(o));
			RESULTS Result = (RESULTS)Marshal.PtrToStructure(pResult, typeof(RESULTS));
			// Freed before the status is examined, so the buffer is released on the success and
			// failure paths alike.
			Marshal.FreeHGlobal(pOptions);
			if (Result.result != Errors.RESULT_OK)
			{
                // On a failed connect the native session is closed before the exception is raised.
                // Disconnect discards its own status, so it cannot replace the original error.
                this.Disconnect();
				this.LastError = new FMException(Result.result, Result.details);
				throw this.LastError;
			}
            // Returns data[0..3] as a big-endian 32-bit value: bytes 0x00, 0x00, 0x01, 0x2C give
            // 300. The value is built as UInt32 and cast to Int32, so a first byte of 0x80 or more
            // comes out negative.
            return (Int32)((((UInt32)Result.data[0]) << 24) | (((UInt32)Result.data[1]) << 16) | (((UInt32)Result.data[2]) << 8) | ((UInt32)Result.data[3]));
		}

		[DllImport("FlashMagicARM.dll", EntryPoint = "_fm_disconnect", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr fm_disconnect();
		/// <summary>
		/// Closes the session. The native status is discarded, so a failed disconnect is not
		/// reported and LastError stays as it was.
		/// </summary>
		public void Disconnect()
		{
			IntPtr pTemp = fm_disconnect();
		}

		/// <summary>
		/// Maps a name to the Devices enum without any native call, comparing names without regard
		/// to case. Enum.Parse also accepts a numeric string such as "3" and returns that value
		/// even if no member has it.
		/// </summary>
		public Devices GetDeviceFromName(String Name)
		{
			// A null Name throws NullReferenceException here, before the try, so that case is not
			// turned into the message below.
			Name = Name.ToUpper();
			try
			{
				return (Devices)System.Enum.Parse(typeof(Devices), Name, true);
			}
			catch(System.Exception)
			{
				// Every parse failure, including an empty or whitespace name, becomes a plain
				// Exception naming the upper-cased input. It is stored in LastError but is not an
				// FMException, so handlers catching only FMException will not see it.
				LastError = new System.Exception("Device name " + Name + " is not recognized");
				throw LastError;
			}
		}
		
		[DllImport("FlashMagicARM.dll", EntryPoint = "_fm_select_device", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr fm_select_device(Devices Device, UInt32 flashbank);
		/// <summary>
		/// Sends the device enum value and the flash-bank number unchanged. Success returns
		/// nothing, and any non-OK status is raised.
		/// </summary>
		public void SelectDevice(Devices Device, UInt32 FlashBank)
		{
			IntPtr pTemp = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			pTemp = fm_select_device(Device, FlashBank);
			RESULTS Result = (RESULTS)Marshal.PtrToStructure(pTemp, typeof(RESULTS));
			if (Result.result != Errors.RESULT_OK)
			{
				this.LastError = new FMException(Result.result, Result.details);
				throw this.LastError;
			}
		}

		[DllImport("FlashMagicARM.dll", EntryPoint = "_fm_read_signature", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr fm_read_signature();
		/// <summary>
		/// Returns the signature exactly as the native side writes it into details; no data bytes
		/// are decoded.
		/// </summary>
		public String ReadSignature()
		{
			IntPtr pTemp = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			pTemp = fm_read_signature();
			RESULTS Result = (RESULTS)Marshal.PtrToStructure(pTemp, typeof(RESULTS));
			if (Result.result != Errors.RESULT_OK)
			{
				this.LastError = new FMException(Result.result, Result.details);
				throw this.LastError;
			}
			return Result.details; 
		}

		[DllImport("FlashMagicARM.dll", EntryPoint = "_fm_erase", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr fm_erase
		(
			EraseTypes mode,
			Int32[] blocks,
			Int32 protectisp,
			INTERNALPROGRESSFUNC progress,
			IntPtr callbackparam,
			[MarshalAs(UnmanagedType.LPStr)] String path
		);
		/// <summary>
		/// Erases according to Mode. Blocks goes as a pointer to its first element with no count
		/// beside it, while ProtectISP and Path pass through unchanged.
		/// </summary>
		public void Erase(EraseTypes Mode, Int32[] Blocks, Int32 ProtectISP, PROGRESSFUNC Progress, object CallbackParam, String Path)
		{
			IntPtr pTemp = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
            // Both fields must be set before the native call, because progress reports arrive
            // through the adapter and the adapter reads them.
            this.ProgressCallbackHandler = Progress;
            this.CallbackParam = CallbackParam;
            // A new adapter delegate is built for each call and bound to this instance, which is
            // how the native callback finds the fields set just above.
            pTemp = fm_erase(Mode, Blocks, ProtectISP, new INTERNALPROGRESSFUNC(InternalProgressCallbackHandler), IntPtr.Zero, Path);
			RESULTS Result = (RESULTS)Marshal.PtrToStructure(pTemp, typeof(RESULTS));
			if (Result.result != Errors.RESULT_OK)
			{
				this.LastError = new FMException(Result.result, Result.details);
				throw this.LastError;
			}
		}

		[DllImport("FlashMagicARM.dll", EntryPoint = "_fm_program", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr fm_program
		(
			[MarshalAs(UnmanagedType.LPStr)] String path,
			Int32 checksums,
			Int32 fill,
			Byte fillbyte,
			Int32 protectisp,
			[MarshalAs(UnmanagedType.LPStr)] String jitcmd,
			[MarshalAs(UnmanagedType.LPStr)] String jitoptions,
			Int32 jittimeout,
			ProgrammingFinishingOptions finishopt,
			ProgrammingOptions options,
			INTERNALPROGRESSFUNC progress,
			IntPtr callbackparam
		);
		/// <summary>
		/// Programs from the file at Path. Checksums, Fill, FillByte and ProtectISP are passed as
		/// plain values. JITCmd and JITOptions go as ANSI strings, where a null string becomes a
		/// null pointer, and JITTimeout goes as an integer.
		/// </summary>
		public void Program(String Path, Int32 Checksums, Int32 Fill, Byte FillByte, Int32 ProtectISP, String JITCmd, String JITOptions, Int32 JITTimeout, ProgrammingFinishingOptions FinishOpt, ProgrammingOptions Options, PROGRESSFUNC Progress, object CallbackParam)
		{
			IntPtr pTemp = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
            this.ProgressCallbackHandler = Progress;
            this.CallbackParam = CallbackParam;
            pTemp = fm_program(Path, Checksums, Fill, FillByte, ProtectISP, JITCmd, JITOptions, JITTimeout, FinishOpt, Options, new INTERNALPROGRESSFUNC(InternalProgressCallbackHandler), IntPtr.Zero);
			RESULTS Result = (RESULTS)Marshal.PtrToStructure(pTemp, typeof(RESULTS));
			if (Result.result != Errors.RESULT_OK)
			{
				this.LastError = new FMException(Result.result, Result.details);
				throw this.LastError;
			}
		}

		[DllImport("FlashMagicARM.dll", EntryPoint = "_fm_program2", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr fm_program2
		(
			[MarshalAs(UnmanagedType.LPStr)] String path,
			Int32 checksums,
			Int32 fill,
			Byte fillbyte,
			Int32 protectisp,
			Int32 productiontasknum,
			[MarshalAs(UnmanagedType.LPArray)] ProductionTask[] productiontasks, 
			ProgrammingFinishingOptions finishopt,
			ProgrammingOptions options,
			INTERNALPROGRESSFUNC progress,
			IntPtr callbackparam
		);
		/// <summary>
		/// Like Program, but the JIT arguments are replaced by an array of production tasks whose
		/// count is worked out here.
		/// </summary>
		public void Program2(string Path, Int32 Checksums, Int32 Fill, Byte FillByte, Int32 ProtectISP, ProductionTask[] Tasks, ProgrammingFinishingOptions FinishOpt, ProgrammingOptions Options, PROGRESSFUNC Progress, object CallbackParam)
		{
			IntPtr pTemp = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			// A null Tasks is sent as count 0 with a null pointer. Otherwise the count is
			// Tasks.Length, so three tasks send 3, and the count always matches the array that
			// goes with it.
			Int32 ProductionTaskNum = 0;
			if (Tasks != null)
			{
				ProductionTaskNum = Tasks.Length;
			}
            this.ProgressCallbackHandler = Progress;
            this.CallbackParam = CallbackParam;
			pTemp = fm_program2(Path, Checksums, Fill, FillByte, ProtectISP, ProductionTaskNum, Tasks, FinishOpt, Options, new INTERNALPROGRESSFUNC(InternalProgressCallbackHandler), IntPtr.Zero);
			RESULTS Result = (RESULTS)Marshal.PtrToStructure(pTemp, typeof(RESULTS));
			if (Result.result != Errors.RESULT_OK)
			{
				this.LastError = new FMException(Result.result, Result.details);
				throw this.LastError;
			}
		}

		[DllImport("FlashMagicARM.dll", EntryPoint = "_fm_program3", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr fm_program3
		(
			[MarshalAs(UnmanagedType.LPStr)] String path,
			Int32 checksums,
			Int32 fill,
			Byte fillbyte,
			Int32 protectisp,
			Int32 productiontasknum,
			[MarshalAs(UnmanagedType.LPArray)] ProductionTask[] productiontasks, 
			[MarshalAs(UnmanagedType.LPStr)] String jitcmd,
			[MarshalAs(UnmanagedType.LPStr)] String jitoptions,
			Int32 jittimeout,
			ProgrammingFinishingOptions finishopt,
			ProgrammingOptions options,
			INTERNALPROGRESSFUNC progress,
			IntPtr callbackparam
		);
		/// <summary>
		/// Combines Program2's production tasks with Program's JIT command, options and timeout in
		/// one native call. The task count is worked out the same way as in Program2.
		/// </summary>
		public void Program3(string Path, Int32 Checksums, Int32 Fill, Byte FillByte, Int32 ProtectISP, ProductionTask[] Tasks, String JITCmd, String JITOptions, Int32 JITTimeout, ProgrammingFinishingOptions FinishOpt, ProgrammingOptions Options, PROGRESSFUNC Progress, object CallbackParam)
		{
			IntPtr pTemp = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			Int32 ProductionTaskNum = 0;
			if (Tasks != null)
			{
				ProductionTaskNum = Tasks.Length;
			}
            this.ProgressCallbackHandler = Progress;
            this.CallbackParam = CallbackParam;
			pTemp = fm_program3(Path, Checksums, Fill, FillByte, ProtectISP, ProductionTaskNum, Tasks, JITCmd, JITOptions, JITTimeout, FinishOpt, Options, new INTERNALPROGRESSFUNC(InternalProgressCallbackHandler), IntPtr.Zero);
			RESULTS Result = (RESULTS)Marshal.PtrToStructure(pTemp, typeof(RESULTS));
			if (Result.result != Errors.RESULT_OK)
			{
				this.LastError = new FMException(Result.result, Result.details);
				throw this.LastError;
			}
		}

		[DllImport("FlashMagicARM.dll", EntryPoint = "_fm_verify", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr fm_verify
		(
			[MarshalAs(UnmanagedType.LPStr)] String path,
			Int32 ignorechecksumlocs,
			INTERNALPROGRESSFUNC progress,
			IntPtr callbackparam
		);
		/// <summary>
		/// Checks the device against the file at Path, passing IgnoreChecksumLocs through. Success
		/// returns nothing, and any non-OK status, whatever its cause, is raised as an FMException.
		/// </summary>
		public void Verify(String Path, Int32 IgnoreChecksumLocs, PROGRESSFUNC Progress, object CallbackParam)
		{
			IntPtr pTemp = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
            this.ProgressCallbackHandler = Progress;
            this.CallbackParam = CallbackParam;
            pTemp = fm_verify(Path, IgnoreChecksumLocs, new INTERNALPROGRESSFUNC(InternalProgressCallbackHandler), IntPtr.Zero);
			RESULTS Result = (RESULTS)Marshal.PtrToStructure(pTemp, typeof(RESULTS));
			if (Result.result != Errors.RESULT_OK)
			{
				this.LastError = new FMException(Result.result, Result.details);
				throw this.LastError;
			}
		}

		[DllImport("FlashMagicARM.dll", EntryPoint = "_fm_read_security_bits", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr fm_read_security_bits();
		public Int32[] ReadSecurityBits()
		{
			// The array is always 96 entries long, whatever the native side put in the rest of the
			// data area.
			Int32[] Bits = new Int32[96];
			IntPtr pTemp = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			pTemp = fm_read_security_bits();
			RESULTS Result = (RESULTS)Marshal.PtrToStructure(pTemp, typeof(RESULTS));
			if (Result.result != Errors.RESULT_OK)
			{
				this.LastError = new FMException(Result.result, Result.details);
				throw this.LastError;
			}
			// Each byte is widened to Int32 without sign extension, so every element lies in
			// 0..255; a byte of 0xFF becomes 255, not -1.
			for(int i=0; i<96; i++)
			{
				Bits[i] = Result.data[i];
			}
			return Bits;
		}

		[DllImport("FlashMagicARM.dll", EntryPoint = "_fm_program_security_bits", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr fm_program_security_bits(Int32[] bits);
		/// <summary>
		/// Bits is passed as a pointer to its first Int32 with no length alongside it.
		/// </summary>
		public void ProgramSecurityBits(Int32[] Bits)
		{
			IntPtr pTemp = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			pTemp = fm_program_security_bits(Bits);
			RESULTS Result = (RESULTS)Marshal.PtrToStructure(pTemp, typeof(RESULTS));
			if (Result.result != Errors.RESULT_OK)
			{
				this.LastError = new FMException(Result.result, Result.details);
				throw LastError;
			}
		}

		[DllImport("FlashMagicARM.dll", EntryPoint = "_fm_blank_check", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr fm_blank_check(UInt32 start, UInt32 end);
		/// <summary>
		/// Blank-checks the range Start..End, with both bounds passed unchanged. Unlike the other
		/// calls, success here is RESULT_BLANK or RESULT_NOT_BLANK.
		/// </summary>
		public BlankCheckResult BlankCheck(UInt32 Start, UInt32 End)
		{
			IntPtr pTemp = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			pTemp = fm_blank_check(Start, End);
			RESULTS Result = (RESULTS)Marshal.PtrToStructure(pTemp, typeof(RESULTS));
			// RESULT_OK is not in this list, so it is raised as an error here just like any real
			// failure code.
			if ((Result.result != Errors.RESULT_NOT_BLANK) && (Result.result != Errors.RESULT_BLANK))
			{
				this.LastError = new FMException(Result.result, Result.details);
				throw this.LastError;
			}
			BlankCheckResult FMResult = new BlankCheckResult();
			if(Result.result == Errors.RESULT_BLANK)
			{
				FMResult.Status = BlankCheckStatus.BLANK;
			}
			else if(Result.result == Errors.RESULT_NOT_BLANK)
			{
				FMResult.Status = BlankCheckStatus.NOT_BLANK;
				// The first non-blank address is data[0..2] read big-endian: 0x01, 0x23, 0x45 give
				// 0x012345. Only 24 bits are carried, so it never exceeds 0xFFFFFF. For a BLANK
				// result this field is never assigned.
				FMResult.FirstNonBlankAddress = ((UInt32)Result.data[0] << 16) + ((UInt32)Result.data[1] << 8) + Result.data[2]; 
			}
			return FMResult;
		}

		[DllImport("FlashMagicARM.dll", EntryPoint = "_fm_read_data", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr fm_read_data(UInt32 start, UInt32 end, [MarshalAs(UnmanagedType.LPStr)] String path, INTERNALPROGRESSFUNC progress, IntPtr callbackparam);
		/// <summary>
		/// Reads the device range Start..End into the file at Path, with both bounds passed
		/// unchanged and progress going through the shared callback fields.
		/// </summary>
		public void ReadData(UInt32 Start, UInt32 End, String Path, PROGRESSFUNC Progress, object CallbackParam)
		{
			IntPtr pTemp = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
            this.ProgressCallbackHandler = Progress;
            this.CallbackParam = CallbackParam;
            pTemp = fm_read_data(Start, End, Path, new INTERNALPROGRESSFUNC(InternalProgressCallbackHandler), IntPtr.Zero);
			RESULTS Result = (RESULTS)Marshal.PtrToStructure(pTemp, typeof(RESULTS));
			if (Result.result != Errors.RESULT_OK)
			{
				this.LastError = new FMException(Result.result, Result.details);
				throw this.LastError;
			}
		}

		[DllImport("FlashMagicARM.dll", EntryPoint = "_fm_read_boot_vector_status_byte", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr fm_read_boot_vector_status_byte();
		public BootVectorStatusByte ReadBootVectorStatusByte()
		{
			IntPtr pTemp = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			pTemp = fm_read_boot_vector_status_byte();
			RESULTS Result = (RESULTS)Marshal.PtrToStructure(pTemp, typeof(RESULTS));
			if (Result.result != Errors.RESULT_OK)
			{
				this.LastError = new FMException(Result.result, Result.details);
				throw this.LastError;
			}
			BootVectorStatusByte bvsb = new BootVectorStatusByte();
			// The boot vector is data[0] and data[1] big-endian, so 0x1F, 0xFC give 0x1FFC; it
			// always fits in 16 bits even though it is stored as UInt32. The status byte is
			// data[2] as is.
			bvsb.BootVector = ((UInt32)Result.data[0] << 8) + (UInt32)Result.data[1];
			bvsb.StatusByte = Result.data[2];
			return bvsb;
		}

		[DllImport("FlashMagicARM.dll", EntryPoint = "_fm_erase_boot_vector_status_byte", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr fm_erase_boot_vector_status_byte();
		public void EraseBootVectorStatusByte()
		{
			IntPtr pTemp = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			pTemp = fm_erase_boot_vector_status_byte();
			RESULTS Result = (RESULTS)Marshal.PtrToStructure(pTemp, typeof(RESULTS));
			if (Result.result != Errors.RESULT_OK)
			{
				this.LastError = new FMException(Result.result, Result.details);
				throw this.LastError;
			}
		}

		[DllImport("FlashMagicARM.dll", EntryPoint = "_fm_program_boot_vector", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr fm_program_boot_vector(Int32 value);
		/// <summary>
		/// The UInt32 is cast to the Int32 the export takes. The bit pattern is kept, so values
		/// above Int32.MaxValue arrive as negative numbers.
		/// </summary>
		public void ProgramBootVector(UInt32 Value)
		{
			IntPtr pTemp = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			pTemp = fm_program_boot_vector((Int32)Value);
			RESULTS Result = (RESULTS)Marshal.PtrToStructure(pTemp, typeof(RESULTS));
			if (Result.result != Errors.RESULT_OK)
			{
				this.LastError = new FMException(Result.result, Result.details);
				throw this.LastError;
			}
		}

		[DllImport("FlashMagicARM.dll", EntryPoint = "_fm_program_status_byte", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr fm_program_status_byte(Byte value);
		/// <summary>
		/// Sends the single byte unchanged; success returns nothing.
		/// </summary>
		public void ProgramStatusByte(Byte Value)
		{
			IntPtr pTemp = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			pTemp = fm_program_status_byte(Value);
			RESULTS Result = (RESULTS)Marshal.PtrToStructure(pTemp, typeof(RESULTS));
			if (Result.result != Errors.RESULT_OK)
			{
				this.LastError = new FMException(Result.result, Result.details);
				throw this.LastError;
			}
		}

		[DllImport("FlashMagicARM.dll", EntryPoint = "_fm_read_data_to_buffer", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr fm_read_data_to_buffer(UInt32 start, UInt32 end, [In, Out]Byte[] buffer, INTERNALPROGRESSFUNC progress, IntPtr callbackparam);
		/// <summary>
		/// Reads the device range Start..End into the caller's array. The array is marshalled [In,
		/// Out] so that the native writes land in it. No size is passed, so the array must hold the
		/// whole range.
		/// </summary>
		public void ReadDataToBuffer(UInt32 Start, UInt32 End, byte[] Buffer, PROGRESSFUNC Progress, object CallbackParam)
		{
			IntPtr pTemp = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			this.ProgressCallbackHandler = Progress;
			this.CallbackParam = CallbackParam;
			pTemp = fm_read_data_to_buffer(Start, End, Buffer, new INTERNALPROGRESSFUNC(this.InternalProgressCallbackHandler), IntPtr.Zero);
			RESULTS Result = (RESULTS)Marshal.PtrToStructure(pTemp, typeof(RESULTS));
			if (Result.result != Errors.RESULT_OK)
			{
				this.LastError = new FMException(Result.result, Result.details);
				throw this.LastError;
			}
		}

		[DllImport("FlashMagicARM.dll", EntryPoint = "_fm_reset", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr fm_reset(ResetTypes type, UInt32 address, UInt32 options);
		/// <summary>
		/// Sends the reset type, the address and one packed 32-bit options word.
		/// </summary>
		public void Reset(ResetTypes Type, UInt32 Address, ResetOptions Options, UInt16 CloseDelay)
		{
			IntPtr pTemp = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			// ResetOptions fills the low 16 bits and CloseDelay the high 16. For example, options
			// 0x3 with a delay of 500 (0x1F4) give 0x01F40003. The two parts are added, not
			// masked, so ResetOptions values must fit in 16 bits or they spill into the delay
			// field.
			UInt32 Opts = (UInt32)Options + ((UInt32)CloseDelay << 16);
			pTemp = fm_reset(Type, Address, Opts);
			RESULTS Result = (RESULTS)Marshal.PtrToStructure(pTemp, typeof(RESULTS));
			if (Result.result != Errors.RESULT_OK)
			{
				this.LastError = new FMException(Result.result, Result.details);
				throw this.LastError;
			}
		}

		[DllImport("FlashMagicARM.dll", EntryPoint = "_fm_select_debug_mode", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr fm_select_debug_mode(DebugModes mode, [MarshalAs(UnmanagedType.LPStr)] String path);
		/// <summary>
		/// Sends the mode enum and Path as an ANSI string. A null Path is marshalled as a null
		/// pointer.
		/// </summary>
		public void SelectDebugMode(DebugModes Mode, String Path)
		{
			IntPtr pTemp = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			pTemp = fm_select_debug_mode(Mode, Path);
			RESULTS Result = (RESULTS)Marshal.PtrToStructure(pTemp, typeof(RESULTS));
			if (Result.result != Errors.RESULT_OK)
			{
				this.LastError = new FMException(Result.result, Result.details);
				throw this.LastError;
			}
		}

		[DllImport("FlashMagicARM.dll", EntryPoint = "_fm_start_bootloader", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr fm_start_bootloader([MarshalAs(UnmanagedType.LPStr)] String comportname, Int32 baudrate, [MarshalAs(UnmanagedType.LPStr)] String command, Int32 halfduplex, Int32 brk, Int32 interfacetype, [MarshalAs(UnmanagedType.LPStr)] String interfaceserialnumber);
		/// <summary>
		/// All arguments pass straight through. InterfaceType is cast to Int32 because the export
		/// takes a plain integer, and null strings become null pointers.
		/// </summary>
		public void StartBootloader(String ComPortName, Int32 Baudrate, String Command, Int32 HalfDuplex, Int32 Brk, Interfaces InterfaceType, String InterfaceSerialNumber)
		{
			IntPtr pTemp = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			pTemp = fm_start_bootloader(ComPortName, Baudrate, Command, HalfDuplex, Brk, (Int32)InterfaceType, InterfaceSerialNumber);
			RESULTS Result = (RESULTS)Marshal.PtrToStructure(pTemp, typeof(RESULTS));
			if (Result.result != Errors.RESULT_OK)
			{
				this.LastError = new FMException(Result.result, Result.details);
				throw this.LastError;
			}
		}

		[DllImport("FlashMagicARM.dll", EntryPoint = "_fm_read_clocks_bit", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr fm_read_clocks_bit();
		/// <summary>
		/// Only data[0] is returned; the other 127 bytes are ignored.
		/// </summary>
		public Byte ReadClocksBit()
		{
			IntPtr pTemp = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			pTemp = fm_read_clocks_bit();
			RESULTS Result = (RESULTS)Marshal.PtrToStructure(pTemp, typeof(RESULTS));
			if (Result.result != Errors.RESULT_OK)
			{
				this.LastError = new FMException(Result.result, Result.details);
				throw this.LastError;
			}
			return Result.data[0];
		}

		[DllImport("FlashMagicARM.dll", EntryPoint = "_fm_program_clocks_bit", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr fm_program_clocks_bit();
		/// <summary>
		/// Takes no arguments; any non-OK status is raised.
		/// </summary>
		public void ProgramClocksBit()
		{
			IntPtr pTemp = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			pTemp = fm_program_clocks_bit();
			RESULTS Result = (RESULTS)Marshal.PtrToStructure(pTemp, typeof(RESULTS));
			if (Result.result != Errors.RESULT_OK)
			{
				this.LastError = new FMException(Result.result, Result.details);
				throw this.LastError;
			}
		}

		[DllImport("FlashMagicARM.dll", EntryPoint = "_fm_read_configuration", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr fm_read_configuration();
		/// <summary>
		/// Returns the 32-bit configuration word decoded from data.
		/// </summary>
		public UInt32 ReadConfiguration()
		{
			IntPtr pTemp = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			pTemp = fm_read_configuration();
			RESULTS Result = (RESULTS)Marshal.PtrToStructure(pTemp, typeof(RESULTS));
			if (Result.result != Errors.RESULT_OK)
			{
				this.LastError = new FMException(Result.result, Result.details);
				throw this.LastError;
			}
			// Big-endian decode of data[0..3]: 0x12, 0x34, 0x56, 0x78 become 0x12345678.
			return ((UInt32)Result.data[0] << 24) | ((UInt32)Result.data[1] << 16) | ((UInt32)Result.data[2] << 8) | ((UInt32)Result.data[3]);
		}

		[DllImport("FlashMagicARM.dll", EntryPoint = "_fm_program_configuration", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr fm_program_configuration(uint value);
		/// <summary>
		/// The value is passed as a native unsigned integer. Byte order only matters on the read
		/// side, where ReadConfiguration rebuilds the value from data bytes.
		/// </summary>
		public void ProgramConfiguration(UInt32 Configuration)
		{
			IntPtr pTemp = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			pTemp = fm_program_configuration(Configuration);
			RESULTS Result = (RESULTS)Marshal.PtrToStructure(pTemp, typeof(RESULTS));
			if (Result.result != Errors.RESULT_OK)
			{
				this.LastError = new FMException(Result.result, Result.details);
				throw this.LastError;
			}
		}

		[DllImport("FlashMagicARM.dll", EntryPoint = "_fm_clear_configuration_protection", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr fm_clear_configuration_protection();
		public void ClearConfigurationProtection()
		{
			IntPtr pTemp = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			pTemp = fm_clear_configuration_protection();
			RESULTS Result = (RESULTS)Marshal.PtrToStructure(pTemp, typeof(RESULTS));
			if (Result.result != Errors.RESULT_OK)
			{
				this.LastError = new FMException(Result.result, Result.details);
				throw this.LastError;
			}
		}

		[DllImport("FlashMagicARM.dll", EntryPoint = "_fm_erase_pages", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr fm_erase_pages
		(
			Int32[] pages,
			Int32 protectisp,
			INTERNALPROGRESSFUNC progress,
			IntPtr callbackparam
		);
		/// <summary>
		/// Page-wise erase. Pages goes as a pointer with no count, ProtectISP passes through, and
		/// progress uses the shared callback fields.
		/// </summary>
		public void ErasePages(Int32[] Pages, Int32 ProtectISP, PROGRESSFUNC Progress, object CallbackParam)
		{
			IntPtr pTemp = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			this.ProgressCallbackHandler = Progress;
			this.CallbackParam = CallbackParam;
			pTemp = fm_erase_pages(Pages, ProtectISP, new INTERNALPROGRESSFUNC(InternalProgressCallbackHandler), IntPtr.Zero);
			RESULTS Result = (RESULTS)Marshal.PtrToStructure(pTemp, typeof(RESULTS));
			if (Result.result != Errors.RESULT_OK)
			{
				this.LastError = new FMException(Result.result, Result.details);
				throw this.LastError;
			}
		}

		[DllImport("FlashMagicARM.dll", EntryPoint = "_fm_read_crc", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr fm_read_crc(UInt32 block);
		/// <summary>
		/// Returns the CRC for the given block as the big-endian value in data[0..3].
		/// </summary>
		public UInt32 ReadCRC(UInt32 Block)
		{
			IntPtr pTemp = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			pTemp = fm_read_crc(Block);
			RESULTS Result = (RESULTS)Marshal.PtrToStructure(pTemp, typeof(RESULTS));
			if (Result.result != Errors.RESULT_OK)
			{
				this.LastError = new FMException(Result.result, Result.details);
				throw this.LastError;
			}
			return ((UInt32)Result.data[0] << 24) | ((UInt32)Result.data[1] << 16) | ((UInt32)Result.data[2] << 8) | ((UInt32)Result.data[3]);
		}
		/// <summary>
		/// Whole-device form. It passes the EraseTypesCHIP value as the block number, reinterpreted
		/// as UInt32 inside unchecked so that a negative enum value converts without an overflow
		/// error.
		/// </summary>
		public UInt32 ReadCRC()
		{
			IntPtr pTemp = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			pTemp = fm_read_crc(unchecked((UInt32)EraseTypes.EraseTypesCHIP));
			RESULTS Result = (RESULTS)Marshal.PtrToStructure(pTemp, typeof(RESULTS));
			if (Result.result != Errors.RESULT_OK)
			{
				this.LastError = new FMException(Result.result, Result.details);
				throw LastError;
			}
			return ((UInt32)Result.data[0] << 24) | ((UInt32)Result.data[1] << 16) | ((UInt32)Result.data[2] << 8) | ((UInt32)Result.data[3]);
		}

		[DllImport("FlashMagicARM.dll", EntryPoint = "_fm_read_misr", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr fm_read_misr(UInt32 block);
		/// <summary>
		/// Returns a fresh 16-byte array copied from data[0..15]; the rest of the data area is
		/// dropped.
		/// </summary>
		public Byte[] ReadMISR(UInt32 Block)
		{
			IntPtr pTemp = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			Byte[] MISR = new Byte[16];
			pTemp = fm_read_misr(Block);
			RESULTS Result = (RESULTS)Marshal.PtrToStructure(pTemp, typeof(RESULTS));
			if (Result.result != Errors.RESULT_OK)
			{
				this.LastError = new FMException(Result.result, Result.details);
				throw this.LastError;
			}
			for(int i=0; i<16; i++)
			{
				MISR[i] = Result.data[i];
			}
			return MISR;
		}
		/// <summary>
		/// Whole-device form. It passes the same EraseTypesCHIP value as ReadCRC() in place of a
		/// block number.
		/// </summary>
		public Byte[] ReadMISR()
		{
			IntPtr pTemp = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
		    byte[] MISR = new Byte[16];
		    pTemp = fm_read_misr(unchecked((UInt32)EraseTypes.EraseTypesCHIP));
			RESULTS Result = (RESULTS)Marshal.PtrToStructure(pTemp, typeof(RESULTS));
			if (Result.result != Errors.RESULT_OK)
			{
				this.LastError = new FMException(Result.result, Result.details);
				throw LastError;
			}
			for (int i = 0; i < 16; i++)
			{
				MISR[i] = Result.data[i];
			}
			return MISR;
		}

		[DllImport("FlashMagicARM.dll", EntryPoint = "_fm_cancelautobaud", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr fm_cancelautobaud();
		/// <summary>
		/// Takes no arguments; any non-OK status is raised.
		/// </summary>
		public void CancelAutobaud()
		{
			IntPtr pTemp = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			pTemp = fm_cancelautobaud();
			RESULTS Result = (RESULTS)Marshal.PtrToStructure(pTemp, typeof(RESULTS));
			if (Result.result != Errors.RESULT_OK)
			{
				this.LastError = new FMException(Result.result, Result.details);
				throw this.LastError;
			}
		}

		[DllImport("FlashMagicARM.dll", EntryPoint = "_fm_set_password", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr fm_set_password(Byte[] password, Int32 passwordlength);
		/// <summary>
		/// The password goes as a pointer to its bytes with PasswordLength as a separate count. The
		/// two are not compared here, so PasswordLength must not exceed the array's length.
		/// </summary>
		public void SetPassword(Byte[] Password, Int32 PasswordLength)
		{
			IntPtr pTemp = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			pTemp = fm_set_password(Password, PasswordLength);
			RESULTS Result = (RESULTS)Marshal.PtrToStructure(pTemp, typeof(RESULTS));
			if (Result.result != Errors.RESULT_OK)
			{
				this.LastError = new FMException(Result.result, Result.details);
				throw this.LastError;
			}
		}

		[DllImport("FlashMagicARM.dll", EntryPoint = "_fm_set_autobaud_configuration", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		private static extern void fm_set_autobaud_configuration(UInt32 readtimeout, UInt32 writetimeout, Int32 retries);
		/// <summary>
		/// The export returns no result block, so this method cannot report a native failure and
		/// never sets LastError.
		/// </summary>
		public void SetAutobaudConfiguration(UInt32 ReadTimeout, UInt32 WriteTimeout, Int32 Retries)
		{
			fm_set_autobaud_configuration(ReadTimeout, WriteTimeout, Retries);
		}

		[DllImport("FlashMagicARM.dll", EntryPoint = "_fm_reset_password", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr fm_reset_password();
		/// <summary>
		/// Takes no arguments; any non-OK status is raised.
		/// </summary>
		public void ResetPassword()
		{
			IntPtr pTemp = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			pTemp = fm_reset_password();
			RESULTS Result = (RESULTS)Marshal.PtrToStructure(pTemp, typeof(RESULTS));
			if (Result.result != Errors.RESULT_OK)
			{
				this.LastError = new FMException(Result.result, Result.details);
				throw this.LastError;
			}
		}

		[DllImport("FlashMagicARM.dll", EntryPoint = "_fm_verify_password", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr fm_verify_password(Byte[] password, Int32 passwordlength);
		/// <summary>
		/// Same marshalling as SetPassword, with the length again unchecked against the array. Any
		/// status other than RESULT_OK is raised.
		/// </summary>
		public void VerifyPassword(Byte[] Password, Int32 PasswordLength)
		{
			IntPtr pTemp = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			pTemp = fm_verify_password(Password, PasswordLength);
			RESULTS Result = (RESULTS)Marshal.PtrToStructure(pTemp, typeof(RESULTS));
			if (Result.result != Errors.RESULT_OK)
			{
				this.LastError = new FMException(Result.result, Result.details);
				throw this.LastError;
			}
		}

		[DllImport("FlashMagicARM.dll", EntryPoint = "_fm_set_timeouts", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		private static extern void fm_set_timeouts(UInt32 shorttimeout, UInt32 longtimeout);
		/// <summary>
		/// The export returns nothing, so the two timeouts are sent without any status check and
		/// LastError is never set here.
		/// </summary>
		public void SetTimeouts(UInt32 ShortTimeout, UInt32 LongTimeout)
		{
			fm_set_timeouts(ShortTimeout, LongTimeout);
		}

		[DllImport("FlashMagicARM.dll", EntryPoint = "_fm_set_default_timeouts", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		private static extern void fm_set_default_timeouts();
		/// <summary>
		/// No result block comes back, so this call cannot fail through FMException.
		/// </summary>
		public void SetDefaultTimeouts()
		{
			fm_set_default_timeouts();
		}

		[DllImport("FlashMagicARM.dll", EntryPoint = "_fm_enable_softice", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr fm_enable_softice();
		/// <summary>
		/// Takes no arguments; any non-OK status is raised.
		/// </summary>
		public void EnableSoftICE()
		{
			IntPtr pTemp = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			pTemp = fm_enable_softice();
			RESULTS Result = (RESULTS)Marshal.PtrToStructure(pTemp, typeof(RESULTS));
			if (Result.result != Errors.RESULT_OK)
			{
				this.LastError = new FMException(Result.result, Result.details);
				throw this.LastError;
			}
		}

		[DllImport("FlashMagicARM.dll", EntryPoint = "_fm_program_addl_security_bits", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr fm_program_addl_security_bits(Int32[] bits);
		/// <summary>
		/// Bits goes as a pointer with no length, as in ProgramSecurityBits.
		/// </summary>
		public void ProgramAdditionalSecurityBits(Int32[] Bits)
		{
			IntPtr pTemp = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			pTemp = fm_program_addl_security_bits(Bits);
			RESULTS Result = (RESULTS)Marshal.PtrToStructure(pTemp, typeof(RESULTS));
			if (Result.result != Errors.RESULT_OK)
			{
				this.LastError = new FMException(Result.result, Result.details);
				throw this.LastError;
			}
		}

		[DllImport("FlashMagicARM.dll", EntryPoint = "_fm_erase_addl_security_bits", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr fm_erase_addl_security_bits();
		/// <summary>
		/// Takes no arguments; any non-OK status is raised.
		/// </summary>
		public void EraseAdditionalSecurityBits()
		{
			IntPtr pTemp = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			pTemp = fm_erase_addl_security_bits();
			RESULTS Result = (RESULTS)Marshal.PtrToStructure(pTemp, typeof(RESULTS));
			if (Result.result != Errors.RESULT_OK)
			{
				this.LastError = new FMException(Result.result, Result.details);
				throw this.LastError;
			}
		}

		[DllImport("FlashMagicARM.dll", EntryPoint = "_fm_read_addl_security_bits", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr fm_read_addl_security_bits();
		/// <summary>
		/// Reads only data[0..2], widening each byte to an Int32 in 0..255.
		/// </summary>
		public Int32[] ReadAdditionalSecurityBits()
		{
			IntPtr pTemp = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			Int32[] Bits = new Int32[3];
			pTemp = fm_read_addl_security_bits();
			RESULTS Result = (RESULTS)Marshal.PtrToStructure(pTemp, typeof(RESULTS));
			if (Result.result != Errors.RESULT_OK)
			{
				this.LastError = new FMException(Result.result, Result.details);
				throw this.LastError;
			}
			for(int i=0; i<3; i++)
			{
				Bits[i] = Result.data[i];
			}
			return Bits;
		}

		[DllImport("FlashMagicARM.dll", EntryPoint = "_fm_update_bootloader", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr fm_update_bootloader([MarshalAs(UnmanagedType.LPStr)] String path, INTERNALPROGRESSFUNC progress, IntPtr callbackparam);
		/// <summary>
		/// Sends the file at Path, reporting progress through the shared callback fields.
		/// </summary>
		public void UpdateBootloader(String Path, PROGRESSFUNC Progress, object CallbackParam)
		{
			IntPtr pTemp = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
            this.ProgressCallbackHandler = Progress;
            this.CallbackParam = CallbackParam;
            pTemp = fm_update_bootloader(Path, new INTERNALPROGRESSFUNC(InternalProgressCallbackHandler), IntPtr.Zero);
			RESULTS Result = (RESULTS)Marshal.PtrToStructure(pTemp, typeof(RESULTS));
			if (Result.result != Errors.RESULT_OK)
			{
				this.LastError = new FMException(Result.result, Result.details);
				throw this.LastError;
			}
		}

		[DllImport("FlashMagicARM.dll", EntryPoint = "_fm_raw_connect", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr fm_raw_connect([MarshalAs(UnmanagedType.LPStr)] String comportname, Int32 baudrate, RawHardwareConfigurations hwconfig, Int32 interfacetype, [MarshalAs(UnmanagedType.LPStr)] String interfaceserialnumber);
		/// <summary>
		/// Opens a link without a COMOptions block, using just the port name, baud rate, hardware
		/// configuration enum, interface and serial number. InterfaceType is cast to Int32 because
		/// the export takes a plain integer.
		/// </summary>
		public void RawConnect(String ComPortName, Int32 Baudrate, RawHardwareConfigurations Configuration, Interfaces InterfaceType, String InterfaceSerialNumber)
		{
			IntPtr pTemp = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			pTemp = fm_raw_connect(ComPortName, Baudrate, Configuration, (Int32)InterfaceType, InterfaceSerialNumber);
			RESULTS Result = (RESULTS)Marshal.PtrToStructure(pTemp, typeof(RESULTS));
			if (Result.result != Errors.RESULT_OK)
			{
				this.LastError = new FMException(Result.result, Result.details);
				throw this.LastError;
			}
		}

		[DllImport("FlashMagicARM.dll", EntryPoint = "_fm_raw_disconnect", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr fm_raw_disconnect();
		/// <summary>
		/// Unlike Disconnect, this checks the native status and raises any failure.
		/// </summary>
		public void RawDisconnect()
		{
			IntPtr pTemp = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			pTemp = fm_raw_disconnect();
			RESULTS Result = (RESULTS)Marshal.PtrToStructure(pTemp, typeof(RESULTS));
			if (Result.result != Errors.RESULT_OK)
			{
				this.LastError = new FMException(Result.result, Result.details);
				throw this.LastError;
			}
		}

		[DllImport("FlashMagicARM.dll", EntryPoint = "_fm_raw_transmit", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr fm_raw_transmit(Byte[] buffer, UInt32 bytestowrite);
		/// <summary>
		/// Sends the first BytesToWrite bytes of Buffer. The count is not checked against
		/// Buffer.Length here.
		/// </summary>
		public void RawTransmit(byte[] Buffer, UInt32 BytesToWrite)
		{
			IntPtr pTemp = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			pTemp = fm_raw_transmit(Buffer, BytesToWrite);
			RESULTS Result = (RESULTS)Marshal.PtrToStructure(pTemp, typeof(RESULTS));
			if (Result.result != Errors.RESULT_OK)
			{
				this.LastError = new FMException(Result.result, Result.details);
				throw this.LastError;
			}
		}

		[DllImport("FlashMagicARM.dll", EntryPoint = "_fm_raw_receive", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr fm_raw_receive([In, Out] Byte[] buffer, UInt32 bytestoread, out UInt32 bytesread);
		/// <summary>
		/// Buffer is marshalled [In, Out] so that received bytes land in the caller's array. The
		/// native side reports through BytesRead how many it wrote, up to BytesToRead.
		/// </summary>
		public void RawReceive(byte[] Buffer, UInt32 BytesToRead, out UInt32 BytesRead)
		{
			IntPtr pTemp = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			pTemp = fm_raw_receive(Buffer, BytesToRead, out BytesRead);
			RESULTS Result = (RESULTS)Marshal.PtrToStructure(pTemp, typeof(RESULTS));
			if (Result.result != Errors.RESULT_OK)
			{
				this.LastError = new FMException(Result.result, Result.details);
				throw this.LastError;
			}
		}

		[DllImport("FlashMagicARM.dll", EntryPoint = "_fm_raw_cancelreceive", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr fm_raw_cancelreceive();
		/// <summary>
		/// Takes no arguments; any non-OK status is raised.
		/// </summary>
		public void RawCancelReceive()
		{
			IntPtr pTemp = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			pTemp = fm_raw_cancelreceive();
			RESULTS Result = (RESULTS)Marshal.PtrToStructure(pTemp, typeof(RESULTS));
			if (Result.result != Errors.RESULT_OK)
			{
				this.LastError = new FMException(Result.result, Result.details);
				throw this.LastError;
			}
		}

		[DllImport("FlashMagicARM.dll", EntryPoint = "_fm_bootloader_version", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr fm_bootloader_version();
		/// <summary>
		/// Returns the details text when the status is OK.
		/// </summary>
		public String BootloaderVersion()
		{
			IntPtr pTemp = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			pTemp = fm_bootloader_version();
			RESULTS Result = (RESULTS)Marshal.PtrToStructure(pTemp, typeof(RESULTS));
			if (Result.result != Errors.RESULT_OK)
			{
				this.LastError = new FMException(Result.result, Result.details);
				throw this.LastError;
			}
			return Result.details;
		}

		[DllImport("FlashMagicARM.dll", EntryPoint = "_fm_serial_number", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr fm_serial_number();
		/// <summary>
		/// Returns the serial number as the details text, not as data bytes.
		/// </summary>
		public String SerialNumber()
		{
			IntPtr pTemp = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			pTemp = fm_serial_number();
			RESULTS Result = (RESULTS)Marshal.PtrToStructure(pTemp, typeof(RESULTS));
			if (Result.result != Errors.RESULT_OK)
			{
				this.LastError = new FMException(Result.result, Result.details);
				throw this.LastError;
			}
			return Result.details;
		}

		[DllImport("FlashMagicARM.dll", EntryPoint = "_fm_read_eeprom_security_bits", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr fm_read_eeprom_security_bits();
		/// <summary>
		/// Same decoding as ReadSecurityBits: 96 entries, each one data byte in 0..255.
		/// </summary>
		public Int32[] ReadEEPROMSecurityBits()
		{
			Int32[] Bits = new Int32[96];
			IntPtr pTemp = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			pTemp = fm_read_eeprom_security_bits();
			RESULTS Result = (RESULTS)Marshal.PtrToStructure(pTemp, typeof(RESULTS));
			if (Result.result != Errors.RESULT_OK)
			{
				this.LastError = new FMException(Result.result, Result.details);
				throw this.LastError;
			}
			for(int i=0; i<96; i++)
			{
				Bits[i] = Result.data[i];
			}
			return Bits;
		}

		[DllImport("FlashMagicARM.dll", EntryPoint = "_fm_program_eeprom_security_bits", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr fm_program_eeprom_security_bits(Int32[] bits);
		/// <summary>
		/// Bits goes as a pointer with no length beside it.
		/// </summary>
		public void ProgramEEPROMSecurityBits(Int32[] Bits)
		{
			IntPtr pTemp = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			pTemp = fm_program_eeprom_security_bits(Bits);
			RESULTS Result = (RESULTS)Marshal.PtrToStructure(pTemp, typeof(RESULTS));
			if (Result.result != Errors.RESULT_OK)
			{
				this.LastError = new FMException(Result.result, Result.details);
				throw LastError;
			}
		}

		[DllImport("FlashMagicARM.dll", EntryPoint = "_fm_erase_eeprom_pages", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr fm_erase_eeprom_pages(Int32[] pages, INTERNALPROGRESSFUNC progress, IntPtr callbackparam);
        /// <summary>
        /// Same as ErasePages but with no ProtectISP argument; progress goes through the shared
        /// callback fields.
        /// </summary>
        public void EraseEEPROMPages(Int32[] Pages, PROGRESSFUNC Progress, object CallbackParam)
		{
			IntPtr pTemp = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
            this.ProgressCallbackHandler = Progress;
            this.CallbackParam = CallbackParam;
            pTemp = fm_erase_eeprom_pages(Pages, new INTERNALPROGRESSFUNC(InternalProgressCallbackHandler), IntPtr.Zero);
			RESULTS Result = (RESULTS)Marshal.PtrToStructure(pTemp, typeof(RESULTS));
			if (Result.result != Errors.RESULT_OK)
			{
				this.LastError = new FMException(Result.result, Result.details);
				throw this.LastError;
			}
		}

		[DllImport("FlashMagicARM.dll", EntryPoint = "_fm_read_eeprom_crc", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr fm_read_eeprom_crc(UInt32 page);
		/// <summary>
		/// Returns the page CRC as the big-endian value in data[0..3], decoded the same way as
		/// ReadCRC.
		/// </summary>
		public UInt32 ReadEEPROMCRC(UInt32 Page)
		{
			IntPtr pTemp = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			pTemp = fm_read_eeprom_crc(Page);
			RESULTS Result = (RESULTS)Marshal.PtrToStructure(pTemp, typeof(RESULTS));
			if (Result.result != Errors.RESULT_OK)
			{
				this.LastError = new FMException(Result.result, Result.details);
				throw this.LastError;
			}
			return ((UInt32)Result.data[0] << 24) | ((UInt32)Result.data[1] << 16) | ((UInt32)Result.data[2] << 8) | ((UInt32)Result.data[3]);
		}

		[DllImport("FlashMagicARM.dll", EntryPoint = "_fm_program_eeprom", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr fm_program_eeprom
		(
			[MarshalAs(UnmanagedType.LPStr)] String path,
			Int32 checksums,
			Int32 fill,
			Byte fillbyte,
			[MarshalAs(UnmanagedType.LPStr)] String jitcmd,
			[MarshalAs(UnmanagedType.LPStr)] String jitoptions,
			Int32 jittimeout,
			INTERNALPROGRESSFUNC progress,
			IntPtr callbackparam
		);
		/// <summary>
		/// Takes Program's file and JIT arguments but has no ProtectISP, finishing options or
		/// programming options.
		/// </summary>
		public void ProgramEEPROM(String Path, Int32 Checksums, Int32 Fill, Byte FillByte, String JITCmd, String JITOptions, Int32 JITTimeout, PROGRESSFUNC Progress, object CallbackParam)
		{
			IntPtr pTemp = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
            this.ProgressCallbackHandler = Progress;
            this.CallbackParam = CallbackParam;
            pTemp = fm_program_eeprom(Path, Checksums, Fill, FillByte, JITCmd, JITOptions, JITTimeout, new INTERNALPROGRESSFUNC(InternalProgressCallbackHandler), IntPtr.Zero);
			RESULTS Result = (RESULTS)Marshal.PtrToStructure(pTemp, typeof(RESULTS));
			if (Result.result != Errors.RESULT_OK)
			{
				this.LastError = new FMException(Result.result, Result.details);
				throw this.LastError;
			}
		}

		[DllImport("FlashMagicARM.dll", EntryPoint = "_fm_activate_flash_bank", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr fm_activate_flash_bank(Int32 flashbank);
		/// <summary>
		/// The UInt32 bank is cast to the export's Int32 with its bits kept, whereas SelectDevice's
		/// export takes the bank as UInt32 directly.
		/// </summary>
		public void ActivateFlashBank(UInt32 FlashBank)
		{
			IntPtr pTemp = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			pTemp = fm_activate_flash_bank((Int32)FlashBank);
			RESULTS Result = (RESULTS)Marshal.PtrToStructure(pTemp, typeof(RESULTS));
			if (Result.result != Errors.RESULT_OK)
			{
				this.LastError = new FMException(Result.result, Result.details);
				throw this.LastError;
			}
		}

		[DllImport("FlashMagicARM.dll", EntryPoint = "_fm_program_eeprom_from_buffer", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr fm_program_eeprom_from_buffer(Byte[] buffer, UInt32 eepromaddress, UInt32 length);
		/// <summary>
		/// Writes Length bytes from Buffer starting at EEPROMAddress. Length is not checked against
		/// Buffer.Length here.
		/// </summary>
		public void ProgramEEPROMFromBuffer(byte[] Buffer, UInt32 EEPROMAddress, UInt32 Length)
		{
			IntPtr pTemp = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			pTemp = fm_program_eeprom_from_buffer(Buffer, EEPROMAddress, Length);
			RESULTS Result = (RESULTS)Marshal.PtrToStructure(pTemp, typeof(RESULTS));
			if (Result.result != Errors.RESULT_OK)
			{
				this.LastError = new FMException(Result.result, Result.details);
				throw this.LastError;
			}
		}

		[DllImport("FlashMagicARM.dll", EntryPoint = "_fm_read_eeprom_to_buffer", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr fm_read_eeprom_to_buffer([In, Out]Byte[] buffer, UInt32 eepromaddress, UInt32 length);
		/// <summary>
		/// Buffer is marshalled [In, Out] so the bytes read land in the caller's array, which must
		/// hold at least Length bytes.
		/// </summary>
		public void ReadEEPROMToBuffer(byte[] Buffer, UInt32 EEPROMAddress, UInt32 Length)
		{
			IntPtr pTemp = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
			pTemp = fm_read_eeprom_to_buffer(Buffer, EEPROMAddress, Length);
			RESULTS Result = (RESULTS)Marshal.PtrToStructure(pTemp, typeof(RESULTS));
			if (Result.result != Errors.RESULT_OK)
			{
				this.LastError = new FMException(Result.result, Result.details);
				throw this.LastError;
			}
		}
        
        [DllImport("FlashMagicARM.dll", EntryPoint = "_fm_program_faim_from_buffer", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr fm_program_faim_from_buffer(Byte[] buffer, UInt32 length);
        /// <summary>
        /// Like ProgramEEPROMFromBuffer but with no address, only a byte count that is not checked
        /// against the array.
        /// </summary>
        public void ProgramFAIMFromBuffer(byte[] Buffer, UInt32 Length)
        {
            IntPtr pTemp = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
            pTemp = fm_program_faim_from_buffer(Buffer, Length);
            RESULTS Result = (RESULTS)Marshal.PtrToStructure(pTemp, typeof(RESULTS));
            if (Result.result != Errors.RESULT_OK)
            {
                this.LastError = new FMException(Result.result, Result.details);
                throw this.LastError;
            }
        }
        
        [DllImport("FlashMagicARM.dll", EntryPoint = "_fm_read_faim_to_buffer", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr fm_read_faim_to_buffer([In, Out]Byte[] buffer, UInt32 length);
        /// <summary>
        /// Buffer is marshalled [In, Out] so the native writes reach the caller; it must hold at
        /// least Length bytes.
        /// </summary>
        public void ReadFAIMToBuffer(byte[] Buffer, UInt32 Length)
        {
            IntPtr pTemp = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RESULTS)));
            pTemp = fm_read_faim_to_buffer(Buffer, Length);
            RESULTS Result = (RESULTS)Marshal.PtrToStructure(pTemp, typeof(RESULTS));
            if (Result.result != Errors.RESULT_OK)
            {
                this.LastError = new FMException(Result.result, Result.details);
                throw this.LastError;
            }
        }

		/// <summary>
		/// Returns the message of the last recorded failure, or an empty string if none has been
		/// recorded since construction. Success never clears it. Connect's argument check and
		/// Disconnect never set it.
		/// </summary>
		public String GetLastError()
		{
			if(LastError == null)
			{
				return "";
			}
			return LastError.Message;
		}
	}
}
