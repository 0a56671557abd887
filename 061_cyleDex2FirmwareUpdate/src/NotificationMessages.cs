/*
 * Holds the notification string the view model sends to ask the main window for a firmware file.
 */
namespace cyleDex2FirmwareUpdate
{
   public class NotificationMessages
   {
      public const string REQUEST_FIRMWARE_FILENAME = "REQUEST_FIRMWARE_FILENAME";
   }
}
