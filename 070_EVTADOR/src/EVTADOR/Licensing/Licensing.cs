using System;
using System.Security.Cryptography;
using System.Globalization;
using EVTADOR.Support;

namespace EVTADOR.Licensing
{
	/// <summary>
	/// Provides licensing helpers.
	/// </summary>
	public static class Licensing
	{

		/// <summary>
		/// Get the Machine Id
		/// </summary>
		public static string MachineID
		{
			get
			{
				// The serial of the C: volume is used. A result of -1 means it could not be read,
				// and the ID becomes "Unknown".
				Int64	volumeSerialNumber = EVTADOR.Support.VolumeInformation.GetVolumeSerialNumber("c:\\");
				if(volumeSerialNumber != -1)
					return (volumeSerialNumber.ToString(CultureInfo.InvariantCulture));
				else
					return "Unknown";
			}
		}

	}
}
