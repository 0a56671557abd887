// From 033_EVTADORRevolutionrev820v314/src/DownloadErrorHandlerCallback.cs, namespace renamed.
namespace EVTADOR.Revolution.revcw90.v313
{
    /// <summary>
    /// Called with the text of a failed command. Its bool result is left to SendToIndicator to
    /// interpret.
    /// </summary>
    public delegate bool DownloadErrorHandlerCallback(string failedCmd);
}
