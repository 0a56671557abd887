namespace EVTADOR.Revolution.Library
{
    /// <summary>
    /// Choice of what to do when a download fails: stop, record it, or carry on.
    /// </summary>
    public enum DownloadErrorHandling
    {
        Halt, Log, Ignore
    }
}
