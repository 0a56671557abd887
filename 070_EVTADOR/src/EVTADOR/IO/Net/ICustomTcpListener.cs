using System;
using System.Net.Sockets;

namespace EVTADOR.IO.Net
{
	/// <summary>
	/// A TCP listener that hands out accepted connections as ICustomTcpClient.
	/// </summary>
	public interface ICustomTcpListener
	{
		void Start();

		void Stop();

		Boolean Pending();

		TcpClient AcceptTcpClient();

		ICustomTcpClient Accept();
	}
}
