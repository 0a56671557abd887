using System;

namespace EVTADOR.Revolution.revqube
{
	#region Qube System Status Flag enumeration (QSF)

	/// <summary>
	/// The various errors can accumulate (ie they are bitvalues) in the system status flag. These are used when the cube processes a start acquisition request.
	/// </summary>
	[Flags]
	public enum QubeSystemStatusFlag : byte
	{
		NoError = 0x00,
		SystemErrorDueToPlatformError = 0x01,
		/// <summary>
		/// SystemIsStable is a state, not an error, so a stable system with no faults reads 0x02
		/// rather than NoError.
		/// </summary>
		SystemIsStable = 0x02,
		SystemUnbalancedError = 0x04,
		SystemBoundaryError = 0x08
	}

	#endregion ENUMS

}
