/*
 * Supplies an IiRiteLanguage, the grammar and language pair.
 */
namespace iRiteEditor.Models.Languages
{
    public interface ILanguageFactory
    {
        IiRiteLanguage IRiteLanguage();
    }
}
