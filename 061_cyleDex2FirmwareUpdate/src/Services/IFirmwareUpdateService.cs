/*
 * The view model calls the service through this interface, which is what lets the container wrap
 * it with logging interception.
 */
namespace cyleDex2FirmwareUpdate.Services
{
   public interface IFirmwareUpdateService
   {
      void ProgramDevice( string portName, int baudRate, string filename );
   }
}
