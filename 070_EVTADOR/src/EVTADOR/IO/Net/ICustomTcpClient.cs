using System;
using System.Net.Sockets;

namespace EVTADOR.IO.Net
{
	/// <summary>
	/// A connected TCP client over an accepted socket.
	/// </summary>
	public interface ICustomTcpClient
	{
		Socket Client { get; }

		Boolean ConnectionAlive { get; }

		void Close();
	}
}
