namespace iRiteEditor.Messages
{
    /// <summary>
    /// A message for the user, shown by the main window.
    /// </summary>
    public class ErrorMessage : GalaSoft.MvvmLight.Messaging.GenericMessage<string>
    {
        public ErrorMessage(string message)
            : base(message)
        {
        }
    }
}
