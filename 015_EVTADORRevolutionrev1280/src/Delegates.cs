/*
 * Callback taking a failed command's text and returning a bool.
 */
namespace EVTADOR.Revolution.rev1280 {
    public delegate bool DownloadErrorHandlerCallback(string failedCmd);
}
