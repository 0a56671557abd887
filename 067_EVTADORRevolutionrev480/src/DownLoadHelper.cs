/*
 * Defines a callback signature taking a failed command's text and returning a bool.
 */
namespace EVTADOR.Revolution.rev480.v311
{
    public delegate bool DownloadErrorHandlerCallback(string failedCmd);
}
