namespace EVTADOR.Revolution.rev680.v1
{
    /// <summary>
    /// Delegate used in SendToIndicator methods.
    /// </summary>
    /// <param name="failedCmd">Command that failed.</param>
    /// <returns>false to stop sending, otherwise true.</returns>
    public delegate bool DownloadErrorHandlerCallback(string failedCmd);
}
