namespace EVTADOR.Revolution.revqube
{
	#region Platform Section Type (PST) enumeration

	/// <summary>
	/// Sections in a revQube platform are either paired or circular.
	/// </summary>
	public enum PlatformSectionType : byte
	{
		/// <summary>
		/// The values start at 0x80 with the high bit set, like the other byte formats here.
		/// </summary>
		Paired = 0x80,
		Circular = 0x81
	}

	#endregion ENUMS
}
