namespace EVTADOR.Revolution.rev210
{
	/// <summary>
	/// Summary description for DownloadErrorHandlerCallback.
	/// </summary>
	public delegate bool DownloadErrorHandlerCallback(string failedCmd);
}
