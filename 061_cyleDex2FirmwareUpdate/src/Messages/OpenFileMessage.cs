/*
 * Carries the path of the firmware file the user picked, from the main window to the view model.
 */
using GalaSoft.MvvmLight.Messaging;
namespace cyleDex2FirmwareUpdate.Messages
{
   public class OpenFileMessage : GenericMessage<string>
   {
      public OpenFileMessage( string content ) : base( content ) { }
      public OpenFileMessage( object sender, object target, string content ) : base( sender, target, content ) { }
   }

}
