using System;
using System.Text;

namespace Communications
{
	/// <summary>
	/// A command channel to an indicator device (RS-232 or TCP), as the callers use it: open it,
	/// check that the device is in setup mode, send commands that the device acknowledges with OK,
	/// and close it.
	/// </summary>
	public interface IIndicatorCommunications : IDisposable
	{
		void Open();

		void Close();

		bool IsOpen { get; }

		bool IsInSetupMode { get; }

		bool SendImmediateCommand(string command, int characterDelay, TimeSpan responseTimeout, int maxRetryCount,
			Encoding encoding);
	}
}
