using System.Collections.Generic;
using iRiteEditor.Models.Documents;

namespace iRiteEditor.Messages
{
    /// <summary>
    /// An editing request (one of the RibbonMessages names, such as FIND or GOTOLINE) for one open
    /// document; only that document's view model acts on it.
    /// </summary>
    public class DocumentMessage : GalaSoft.MvvmLight.Messaging.GenericMessage<string>
    {
        public DocumentMessage(string content, IDocument document, int lineNumber, SearchHelper searchHelper, IEnumerable<IDocument> documents)
            : base(content)
        {
            Document = document;
            LineNumber = lineNumber;
            SearchHelper = searchHelper;
            Documents = documents;
        }

        public IDocument Document { get; private set; }

        public int LineNumber { get; private set; }

        public SearchHelper SearchHelper { get; private set; }

        /// <summary>
        /// All open documents (find in files searches them).
        /// </summary>
        public IEnumerable<IDocument> Documents { get; private set; }
    }
}
