/*
 * A distinct FindAndReplaceMessage subtype, so messenger receivers registered for this type get it
 * separately; each constructor forwards its arguments unchanged to the matching base constructor.
 */
using iRiteEditor.Models.Documents;
using System.Collections.Generic;

namespace iRiteEditor.Messages
{
    public class ShowFindAndReplaceDialogsMessage : FindAndReplaceMessage
    {
        public ShowFindAndReplaceDialogsMessage(string msg, string defaultFind, bool selectionEnabled)
            : base(msg, defaultFind, selectionEnabled)
        { }

        public ShowFindAndReplaceDialogsMessage(string msg, string defaultFind, IEnumerable<IDocument> openDocuments)
            : base(msg, defaultFind, openDocuments)
        { }

        public ShowFindAndReplaceDialogsMessage(string msg, string defaultFind)
            : base(msg, defaultFind)
        { }
    }
}
