/*
 * Contract that builds an ITcpConnection on top of an ICustomTcpClient.
 */
namespace EVTADOR.IO.Net
{
	public interface ITcpConnectionFactory
	{
		ITcpConnection Create(ICustomTcpClient client);
	}
}
