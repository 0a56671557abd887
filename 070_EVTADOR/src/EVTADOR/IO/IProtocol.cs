using System;

namespace EVTADOR.IO
{
	/// <summary>
	/// Cuts received text into commands and raises CommandReceived for each.
	/// </summary>
	public interface IProtocol
	{
		event EventHandler<CommandReceivedEventArgs> CommandReceived;

		void Receive(string data);
	}
}
