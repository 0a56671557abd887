/*
 * Pairs an Infragistics parsing grammar with its language object.
 */
using Infragistics.Documents.Parsing;

namespace iRiteEditor.Models.Languages
{
    public interface IiRiteLanguage
    {
        Grammar Grammar { get; }

        LanguageBase Language { get; }
    }
}
