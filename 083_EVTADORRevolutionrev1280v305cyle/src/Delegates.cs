/*
 * Declares two delegate signatures: one for a download-error callback and one for a button-style
 * event handler.
 */
namespace EVTADOR.Revolution.rev1280.v305.cyleDex
{
    using EVTADOR.Revolution;
    using EVTADOR.Revolution.Interfaces;
    using EVTADOR.Revolution.Library;
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Receives the failed command text and returns a bool to whoever invokes it.
    /// </summary>
    public delegate bool DownloadErrorHandlerCallback(string failedCmd);

    public delegate void FactoryCalibrationControlMeasurePressEventHandler(object sender, EventArgs e);
}
