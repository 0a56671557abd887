namespace EVTADOR.IO
{
	/// <summary>
	/// Carries out one received command and returns the response to send back.
	/// </summary>
	public interface IProtocolHandler
	{
		string ExecuteCommand(string command);
	}
}
