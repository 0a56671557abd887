/*
 * Contract for a device exposing a read-only DeviceId string.
 */
namespace EVTADOR.Revolution.rev1280.Diagnostics
{
    public interface IDiagnosticDevice
    {
        string DeviceId { get; }
    }
}
