/*
 * Delegate that receives the text of the failed command and returns a bool to its caller.
 */
namespace EVTADOR.Revolution.revqube.v313
{
  public delegate bool DownloadErrorHandlerCallback(string failedCmd);
}
