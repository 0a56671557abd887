using System;

namespace iRiteEditor.Models.Documents
{
    /// <summary>
    /// Creates documents through the container, each with its own editor control and view model.
    /// </summary>
    public class DocumentFactory : IDocumentFactory
    {
        private readonly Func<IDocument> _documentFactory;

        public DocumentFactory(Func<IDocument> documentFactory)
        {
            if (documentFactory == null)
                throw new ArgumentNullException("documentFactory", "documentFactory is null.");
            _documentFactory = documentFactory;
        }

        public IDocument CreateDocument()
        {
            return _documentFactory();
        }
    }
}
