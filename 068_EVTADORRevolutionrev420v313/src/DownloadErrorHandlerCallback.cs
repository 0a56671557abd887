/*
 * Declares a callback type that receives the text of a failed command and returns a bool.
 */
namespace EVTADOR.Revolution.rev420.v313
{
    public delegate bool DownloadErrorHandlerCallback( string failedCmd );
}
