using System;

namespace Communications
{
	/// <summary>
	/// Carries the text about to be written to the device.
	/// </summary>
	public class SendingEventArgs : EventArgs
	{
		public SendingEventArgs(string command)
		{
			Command = command;
		}

		public string Command { get; private set; }
	}
}
