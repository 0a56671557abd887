/*
 * Declares the failed-command callback; returning true aborts the download.
 */
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.revlaserlt
{
    public delegate bool DownloadErrorHandlerCallback(string failedCmd);
}
