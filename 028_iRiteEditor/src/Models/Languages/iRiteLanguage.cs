using Infragistics.Documents.Parsing;

namespace iRiteEditor.Models.Languages
{
    /// <summary>
    /// The iRite language the editor's documents are parsed with. The grammar's rules belong to the
    /// Infragistics syntax engine, which is not here (see stubs/Infragistics.Wpf): the grammar is
    /// empty and documents show no syntax errors.
    /// </summary>
    public class iRiteLanguage : IiRiteLanguage
    {
        public iRiteLanguage()
        {
            Grammar = new Grammar();
            Language = new LanguageBase(Grammar);
        }

        public Grammar Grammar { get; private set; }

        public LanguageBase Language { get; private set; }
    }
}
