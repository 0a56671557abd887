/*
 * Declares the callback shape that receives a failed download command and returns a Boolean.
 */
using System;

using System.Windows.Forms;

using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev1280.v310.cyleDex3
{
    public delegate Boolean DownloadErrorHandlerCallback(string failedCmd);
}
