namespace EVTADOR.Revolution.Library
{
    using System;

    /// <summary>
    /// Data read from the indicator could not be used. The modules throw it with the failing
    /// conversion as InnerException and "command = value" as DetailedMessage; the main form shows
    /// both after a failed upload.
    /// </summary>
    [Serializable]
    public class CommunicationsDataException : ApplicationException
    {
        public CommunicationsDataException() { }
        public CommunicationsDataException(string message) : base(message) { }
        public CommunicationsDataException(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>The command and value that could not be used.</summary>
        public string DetailedMessage { get; set; } = string.Empty;
    }

    /// <summary>
    /// The network link to the indicator failed: it could not be made, or the remote host closed
    /// it or stopped answering.
    /// </summary>
    [Serializable]
    public class CommunicationsNetworkException : ApplicationException
    {
        public CommunicationsNetworkException() { }
        public CommunicationsNetworkException(string message) : base(message) { }
        public CommunicationsNetworkException(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>More about the failure, for display.</summary>
        public string DetailedMessage { get; set; } = string.Empty;
    }
}
