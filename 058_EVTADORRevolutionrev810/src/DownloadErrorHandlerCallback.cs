// From 068_EVTADORRevolutionrev420v313/src/DownloadErrorHandlerCallback.cs, namespace renamed.
namespace EVTADOR.Revolution.rev810
{
    /// <summary>
    /// Receives the command that failed. Its bool result is the handler's decision on how the
    /// download should proceed.
    /// </summary>
    public delegate bool DownloadErrorHandlerCallback( string failedCmd );
}
