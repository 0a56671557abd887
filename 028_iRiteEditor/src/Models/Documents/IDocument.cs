/*
 * Contract for an editor document: its hosting WPF control, its file names and header text, and
 * creating, loading and saving its file.
 */
using System.Windows.Controls;

namespace iRiteEditor.Models.Documents
{
    public interface IDocument
    {
        UserControl DocumentControl { get; }

        string FileName { get; }

        string FilePath { get; }

        string Name { get; }
        
        string Header { get; }
        
        void New(string fileName);
        
        void Load(string fileName);
        
        void Save(string filename);
    }
}
