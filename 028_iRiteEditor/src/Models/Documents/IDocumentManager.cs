/*
 * Holds the open documents and the current one, and creates, opens and saves files; compiler
 * output is exposed as a sequence of strings.
 */
using System.Collections.Generic;

namespace iRiteEditor.Models.Documents
{
    public interface IDocumentManager
    {
        void NewFile();

        IDocument CurrentDocument { get; set; }
        
        void OpenFile(string filePath);
        
        void SaveFile(string filePath);
        
        IEnumerable<IDocument> Documents { get; }

        IEnumerable<string> CompilerResults { get; }
    }
}
