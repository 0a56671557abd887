namespace EVTADOR.IO
{
	/// <summary>
	/// A server over one or more connections.
	/// </summary>
	public interface IServer
	{
		void Start();

		void Broadcast(string message);

		void Close();
	}
}
