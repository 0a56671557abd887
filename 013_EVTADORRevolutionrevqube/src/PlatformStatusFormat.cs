namespace EVTADOR.Revolution.revqube
{
	#region Platform Status Format (PSF) enumeration

	/// <summary>
	/// Control how valid platform data is returned
	/// </summary>
	public enum PlatformStatusFormat : byte
	{
		/// <summary>
		/// The values match the first three of the system format, but the weight reading has no net
		/// or gross split.
		/// </summary>
		RawMilliVoltReading = 0x81,
		CorrectedMilliVoltReading = 0x82,
		WeightReading = 0x83
	}

	#endregion ENUMS
}
