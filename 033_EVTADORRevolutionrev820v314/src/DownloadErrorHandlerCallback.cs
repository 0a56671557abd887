/*
 * Declares a callback that takes the failed command text and returns a boolean.
 */
namespace EVTADOR.Revolution.rev820.v314
{
    public delegate bool DownloadErrorHandlerCallback(string failedCmd);
}
