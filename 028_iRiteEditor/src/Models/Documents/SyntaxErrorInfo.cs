namespace iRiteEditor.Models.Documents
{
    /// <summary>
    /// A syntax error of the open document, as the error list shows it (one-based line and column).
    /// </summary>
    public class SyntaxErrorInfo
    {
        public string Message { get; set; }

        public int Line { get; set; }

        public int Character { get; set; }
    }
}
