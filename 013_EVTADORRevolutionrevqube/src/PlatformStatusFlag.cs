using System;


namespace EVTADOR.Revolution.revqube
{
	#region Platform Status Flag enumeration (PSF)

	/// <summary>
	/// The various errors can accumulate (ie they are bitvalues) in the platform status flag. These are used when the cube processes a start acquisition request.
	/// </summary>
	[Flags]
	public enum PlatformStatusFlag : byte
	{
		/// <summary>
		/// These are bit values and may be combined, for example 0x03 carries both errors. Test
		/// them with HasFlag or a mask, not with equality.
		/// </summary>
		NoError = 0x00,
		PlatformBoundaryError = 0x01,
		PlatformErrorDueTOCellError = 0x02
	}

	#endregion ENUMS
}
