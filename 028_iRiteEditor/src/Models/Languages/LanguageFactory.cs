using System;

namespace iRiteEditor.Models.Languages
{
    /// <summary>
    /// Hands out the iRite language (one for the program) through the container.
    /// </summary>
    public class LanguageFactory : ILanguageFactory
    {
        private readonly Func<IiRiteLanguage> _languageFactory;

        public LanguageFactory(Func<IiRiteLanguage> languageFactory)
        {
            if (languageFactory == null)
                throw new ArgumentNullException("languageFactory", "languageFactory is null.");
            _languageFactory = languageFactory;
        }

        public IiRiteLanguage IRiteLanguage()
        {
            return _languageFactory();
        }
    }
}
