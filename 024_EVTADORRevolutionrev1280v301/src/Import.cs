using System.Collections.Generic;

namespace EVTADOR.Revolution.rev1280.v301
{
    /// <summary>
    /// Signature of the delegate that's called in SendToIndicator
    /// when there's a failure to send a command.
    /// </summary>
    /// <param name="failedCmd"> The command that failed to download.</param>
    /// <returns> True to abandon. False to keep trying.</returns>
    public delegate bool DownloadErrorHandlerCallback(string failedCmd);

    #region Interfaces

    /// <summary>
    /// Supplies the text this object adds to an exported script header.
    /// </summary>
    internal interface IIRiteImport {
        string GetImportConfig();
    }

    /// <summary>
    /// Implemented by objects that can load their settings from a parsed key/value configuration.
    /// </summary>
    public interface ILoad920I {
        void Load920File(Dictionary<string, string> dicConfig);
    }

  #endregion Interfaces
}
