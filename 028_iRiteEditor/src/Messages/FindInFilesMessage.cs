using System.Collections.Generic;
using iRiteEditor.Models;

namespace iRiteEditor.Messages
{
    /// <summary>
    /// The lines find in files matched, for the results pane.
    /// </summary>
    public class FindInFilesMessage : GalaSoft.MvvmLight.Messaging.GenericMessage<IEnumerable<FindInFilesResults>>
    {
        public FindInFilesMessage(IEnumerable<FindInFilesResults> results)
            : base(results)
        {
        }

        public IEnumerable<FindInFilesResults> Results
        {
            get { return Content; }
        }
    }
}
