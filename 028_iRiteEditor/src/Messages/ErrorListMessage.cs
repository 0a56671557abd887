using System.Collections.ObjectModel;
using iRiteEditor.Models.Documents;

namespace iRiteEditor.Messages
{
    /// <summary>
    /// The syntax errors of the active document, for the error list.
    /// </summary>
    public class ErrorListMessage : GalaSoft.MvvmLight.Messaging.GenericMessage<ObservableCollection<SyntaxErrorInfo>>
    {
        public ErrorListMessage(ObservableCollection<SyntaxErrorInfo> errors)
            : base(errors)
        {
        }

        public ObservableCollection<SyntaxErrorInfo> Errors
        {
            get { return Content; }
        }
    }
}
