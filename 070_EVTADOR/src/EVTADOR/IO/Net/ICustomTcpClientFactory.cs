/*
 * Contract that turns a Socket into an ICustomTcpClient through Create.
 */
using System.Net.Sockets;

namespace EVTADOR.IO.Net
{
	public interface ICustomTcpClientFactory
	{
		ICustomTcpClient Create(Socket socket);
	}
}
