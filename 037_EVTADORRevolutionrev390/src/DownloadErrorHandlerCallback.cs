// From 018_EVTADORRevolutionrev710/src/DownloadErrorHandlerCallback.cs, namespace renamed.
namespace EVTADOR.Revolution.rev390
{
	/// <summary>
	/// Called with each command the indicator refuses during a download. A true result stops the
	/// transfer; false goes on with the next command.
	/// </summary>
	public delegate bool DownloadErrorHandlerCallback( string failedCmd );
}
