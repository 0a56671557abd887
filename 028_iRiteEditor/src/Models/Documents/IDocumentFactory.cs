/*
 * Creates document instances, so callers need no concrete document type.
 */
namespace iRiteEditor.Models.Documents
{
    public interface IDocumentFactory
    {
        IDocument CreateDocument();
    }
}
