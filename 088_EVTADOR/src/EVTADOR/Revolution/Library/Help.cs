using System.IO;
using System.Windows.Forms;

namespace EVTADOR.Revolution.Library
{
    /// <summary>
    /// Where the program's help file is, for the parts below the program (the mail form) that
    /// cannot reach the program's own EVTADOR.Revolution.Help: the same rule, in the program
    /// folder this library is installed in.
    /// </summary>
    public class Help
    {
        private const string HELP_FILE_NAME = "RevCoreHelp.chm";

        /// <summary>
        /// The help file for the current culture's language, &lt;program folder&gt;\&lt;language&gt;\RevCoreHelp.chm,
        /// or the English one when that does not exist.
        /// </summary>
        public static string HelpFilePath()
        {
            string appPath = Path.GetDirectoryName(typeof(Help).Assembly.Location);
            string language = Application.CurrentCulture.TwoLetterISOLanguageName;
            string localized = Path.Combine(Path.Combine(appPath, language), HELP_FILE_NAME);
            return File.Exists(localized) ? localized : Path.Combine(Path.Combine(appPath, "en"), HELP_FILE_NAME);
        }
    }
}
