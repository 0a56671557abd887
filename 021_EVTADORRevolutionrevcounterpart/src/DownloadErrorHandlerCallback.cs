// From 097_EVTADORRevolutionrev680v116/src/DownloadErrorHandlerCallback.cs, namespace renamed.
namespace EVTADOR.Revolution.revcounterpart
{
    /// <summary>
    /// Delegate used in SendToIndicator methods.
    /// </summary>
    /// <param name="failedCmd">Command that failed.</param>
    /// <returns>false to stop sending, otherwise true.</returns>
    public delegate bool DownloadErrorHandlerCallback(string failedCmd);
}
