using System.IO;
using System.Windows.Forms;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution
{
	/// <summary>
	/// Helper class for help localization
	/// </summary>
	public class Help
	{
		#region Static Constants

		private const string HELP_FILE_NAME = "RevCoreHelp.chm";

		#endregion

		/// <summary>
		/// Create a new instance
		/// </summary>
		public Help()
		{
		}

		/// <summary>
		/// Returns the help file path for the current culture.
		/// </summary>
		/// <returns>Help file path.</returns>
		public static string HelpFilePath()
		{
			string helpFilePath;
			// Only the neutral language is used, so "de-AT" and "de-DE" both look in the "de"
			// folder.
			string twoLetterLanguageCode = Application.CurrentCulture.TwoLetterISOLanguageName;

			// Expected layout is AppPath\<language>\RevCoreHelp.chm.
			if (File.Exists(string.Format("{0}\\{1}\\{2}", Support.AppPath, twoLetterLanguageCode, HELP_FILE_NAME)))
			{
				// Use the language specific help file.
				helpFilePath = string.Format("{0}\\{1}\\{2}", Support.AppPath, twoLetterLanguageCode, HELP_FILE_NAME);
			}
			else
			{
				// The language specific help file was not found. So use the default help file.
				helpFilePath = string.Format("{0}\\en\\{1}", Support.AppPath, HELP_FILE_NAME);
			}

			return helpFilePath;
		}
	}
}
