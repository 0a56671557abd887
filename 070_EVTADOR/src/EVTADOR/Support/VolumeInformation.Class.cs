/*
 * Reads volume details for a root path through the Win32 GetVolumeInformation call. The private
 * overload calls it with 260-character buffers and returns 0 on success or the Win32 error code on
 * failure. The public overload and GetVolumeSerialNumber are built on top of it and widen the
 * unsigned results to Int64.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;						// for StringBuilder

namespace EVTADOR.Support
{
	public static class VolumeInformation 
	{
		/// <summary>
		/// SetLastError is needed so that Marshal.GetLastWin32Error in GetVolumeInfo reads this
		/// call's error code.
		/// </summary>
		[DllImport("kernel32.dll", CharSet=CharSet.Auto, SetLastError=true)]
		private static extern bool GetVolumeInformation(
			string rootPathName,
			[Out]StringBuilder volumeNameBuffer,
			int volumeNameSize,
			out uint volumeSerialNumber,
			out uint maximumComponentLength,
			out uint fileSystemFlags,
			[Out]StringBuilder fileSystemNameBuffer,
			int fileSystemNameSize);

		private static int GetVolumeInfo(string rootPath,
			out string volumeName,
			out uint volumeSerial,
			out uint maxComponentLength,
			out uint fileSystemFlags,
			out string fileSystemName )
		{
			StringBuilder volName = new StringBuilder(260);
			StringBuilder sysName = new StringBuilder(260);
			int retval = 0;

			if (!GetVolumeInformation(rootPath, 
				volName, volName.Capacity,
				out volumeSerial, 
				out maxComponentLength,
				out fileSystemFlags,
				sysName, sysName.Capacity))
				retval = Marshal.GetLastWin32Error();

			fileSystemName = sysName.ToString();
			volumeName = volName.ToString();
			return retval;
		}

		/// <summary>
		/// Widening to Int64 keeps unsigned values positive: a serial of 4294967295 stays
		/// 4294967295 instead of turning into -1 as a signed 32-bit int.
		/// </summary>
		public static int GetVolumeInfo(string rootPath,
			out string volumeName,
			out Int64 volumeSerial,
			out Int64 maxComponentLength,
			out Int64 fileSystemFlags,
			out string fileSystemName )
		{
			uint serial, maxComponent, fileSystem;

			int result = GetVolumeInfo(rootPath, 
										out volumeName,
										out serial, 
										out maxComponent,
										out fileSystem,
										out fileSystemName);

			volumeSerial = Convert.ToInt64(serial);
			maxComponentLength = Convert.ToInt64(maxComponent);
			fileSystemFlags = Convert.ToInt64(fileSystem);
			return result;
		}

		public static Int64 GetVolumeSerialNumber( string rootPath )
		{
			string volName;
			string fileSysName;
			uint serialNum;
			uint maxComponentLength;
			uint fileSysFlags;
					
			// Returns -1 on any failure; because valid serials lie between 0 and 4294967295 after
			// widening, -1 cannot be mistaken for a real serial.
			if( GetVolumeInfo( rootPath, out volName, out serialNum, out maxComponentLength, 
				out fileSysFlags, out fileSysName ) == 0 )
				return Convert.ToInt64( serialNum );
			else
				return -1;
		}
	}
}
