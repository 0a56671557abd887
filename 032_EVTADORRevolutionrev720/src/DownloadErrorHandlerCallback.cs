using System;

namespace EVTADOR.Revolution.rev720
{
	/// <summary>
	/// Delegate declaration for a Download Error Handler Callback passed as
	///   an argument to all methods taking in a Set command argument.
	/// </summary>
	public delegate bool DownloadErrorHandlerCallback(string failedCmd);
}
