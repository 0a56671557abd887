/*
 * Defines a callback that receives a failed download command's text and returns a bool.
 */
namespace EVTADOR.Revolution.rev320isplus
{
    public delegate bool DownloadErrorHandlerCallback(string failedCommand) ;
}
