namespace EVTADOR.Revolution.rev1280.v301.Diagnostics {
    /// <summary>
    /// An interface to be implemented by all diagnostic devices. It specifies a unique ID for the device as well as
    /// mandatory device methods and or properties that the device should expose.
    /// </summary>
    public interface IDiagnosticDevice {
        /// <summary>
        /// DeviceId is a unique identifier string for the device. The IDATALink expects the device to have a
        /// DeviceId that identifies it otherwise it deems the device not valid and ignores it.
        /// </summary>
        string DeviceId { get; }
    }
}
