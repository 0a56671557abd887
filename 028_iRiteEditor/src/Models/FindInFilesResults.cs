namespace iRiteEditor.Models
{
    /// <summary>
    /// One line that find in files matched: the file, the line's zero-based index and its text.
    /// </summary>
    public class FindInFilesResults
    {
        public string FilePath { get; set; }

        public int LineIndex { get; set; }

        public string Line { get; set; }
    }
}
