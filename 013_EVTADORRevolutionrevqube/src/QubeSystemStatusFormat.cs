namespace EVTADOR.Revolution.revqube
{
	#region Qube System Status Format (QSF) enumeration

	/// <summary>
	/// Control how valid system data is returned
	/// </summary>
	public enum QubeSystemStatusFormat : byte
	{
		RawMilliVoltReading = 0x81,
		CorrectedMilliVoltReading = 0x82,
		NetWeightReading = 0x83,
		GrossWeightReading = 0x84
	}

	#endregion ENUMS

}
