namespace EVTADOR.Revolution.rev710
{
	/// <summary>
	/// Called with each command the indicator refuses during a download. A true result stops the
	/// transfer; false goes on with the next command.
	/// </summary>
	public delegate bool DownloadErrorHandlerCallback( string failedCmd );
}
