// From 047_EVTADORRevolutionrev320isplus/src/DownloadErrorHandler.cs, namespace renamed: the v2.04 screens and data classes use it and no rev320 part holds it.
namespace EVTADOR.Revolution.rev320.v204
{
    /// <summary>
    /// Receives the text of the command that failed. The invoker decides what the returned bool
    /// means.
    /// </summary>
    public delegate bool DownloadErrorHandlerCallback(string failedCommand) ;
}
