/// <summary>
/// Parameters passed to the error handler method
/// </summary>
/// <param name="failedCmd"></param>
namespace EVTADOR.Revolution.revqube
{
	/// <summary>
	/// The return value reports whether the failed download command should be handled; the command
	/// text is passed as given.
	/// </summary>
	public delegate bool DownloadErrorHandlerCallback(string failedCmd);
}
