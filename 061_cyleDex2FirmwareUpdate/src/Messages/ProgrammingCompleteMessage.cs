/*
 * Signals that a programming run has ended. Status exposes the carried flag, which is true once
 * connect, erase and program succeeded.
 */
using GalaSoft.MvvmLight.Messaging;
namespace cyleDex2FirmwareUpdate.Messages
{
   public class ProgrammingCompleteMessage : GenericMessage<bool>
   {
      public ProgrammingCompleteMessage( bool content ) : base( content ) { }
      public ProgrammingCompleteMessage( object sender, bool content ) : base( sender, content ) { }

      public bool Status { get { return this.Content; } }
   }

}
