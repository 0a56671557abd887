namespace EVTADOR.IO.Net
{
	/// <summary>
	/// A connection over one accepted TCP client (registered with the container by the program).
	/// </summary>
	public interface ITcpConnection
	{
	}
}
