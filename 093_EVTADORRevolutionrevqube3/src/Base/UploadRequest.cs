namespace EVTADOR.Revolution.revqube3.Base
{
	/// <summary>
	/// The sections of the configuration an upload request names (CommPortCollection and CommPort
	/// build their sections with one). Each value is the size of the section: the ports of the
	/// communication section, the settings of one EDP port.
	/// </summary>
	public enum UploadRequest : uint
	{
		COMMUNICATION = 6,
		EDP = 12
	}
}
