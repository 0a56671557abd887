using System;

namespace EVTADOR.Revolution.revqube
{
	#region Update Status Flag enumeration (USF)

	/// <summary>
	/// Error codes returned from system at end of update packet transmission.
	/// </summary>
	[Flags]
	public enum UpdateStatusFlag : byte
	{
		NoError = 0x00,
		UpdateError = 0x01,
		CellUnAssigned = 0x02,
		PlatformNotCalibrated = 0x04,
		SystemNotCalibrated = 0x08,
		/// <summary>
		/// GeneralPacketError sits on the high bit, apart from the low bits, so a value such as
		/// 0x84 reports both it and PlatformNotCalibrated.
		/// </summary>
		GeneralPacketError = 0x80
	}

	#endregion ENUMS

}
