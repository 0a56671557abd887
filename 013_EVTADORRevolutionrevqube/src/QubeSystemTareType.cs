using System;

namespace EVTADOR.Revolution.revqube
{
	#region Qube System Tare Type (TT) enumeration

	/// <summary>
	/// Types of tare that can be applied to the system
	/// </summary>
	public enum QubeSystemTareType : byte
	{
		/// <summary>
		/// Each tare type is a single value, so at most one applies at a time.
		/// </summary>
		Manual_Tare = 0x80,
		Forced_Net_Weight = 0x81,
		Snap_To_Zero = 0x82,
		Zero_Tracking = 0x83
	}

	#endregion ENUMS

}
