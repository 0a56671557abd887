using System.IO.Ports;
using EVTADOR.Settings;

namespace Communications
{
	/// <summary>
	/// The stored settings of the link to the indicator; Load (from ISettingsBase) reads them again.
	/// </summary>
	public interface ICommunicationsSettings : ISettingsBase
	{
		CommunicationMethods CommMethod { get; set; }

		string CommPort { get; set; }

		int BaudRate { get; set; }

		Parity Parity { get; set; }

		int DataBits { get; set; }

		StopBits StopBits { get; set; }

		string IpAddress { get; set; }

		int TcpPort { get; set; }
	}
}
