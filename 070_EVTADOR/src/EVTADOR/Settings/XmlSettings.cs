using System;
using System.IO;
using EVTADOR.Revolution.Library;

namespace EVTADOR.Settings
{
	/// <summary>
	/// The XML settings file (&lt;ApplicationSettings&gt;&lt;Section Name&gt;&lt;Key Name Value/&gt;) of the
	/// Library's XMLSettings, as an IPersistSettings. The file path may start with %{COMMONAPPDATA},
	/// the machine-wide application data folder; the file's folder is created when missing so the
	/// first save can write it.
	/// </summary>
	public class XmlSettings : XMLSettings, IPersistSettings
	{
		private const string COMMON_APP_DATA = "%{COMMONAPPDATA}";

		public XmlSettings(string appName, string settingsFile) : base(appName, PrepareSettingsFile(settingsFile))
		{
		}

		public string GetSetting(string sectionName, string keyName, string defaultValue)
		{
			return GetSettingStr(sectionName, keyName, defaultValue);
		}

		public void SaveSetting(string sectionName, string keyName, string setting)
		{
			SaveSettingStr(sectionName, keyName, setting);
		}

		private static string PrepareSettingsFile(string settingsFile)
		{
			if (settingsFile.StartsWith(COMMON_APP_DATA, StringComparison.OrdinalIgnoreCase))
			{
				settingsFile = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) +
				               settingsFile.Substring(COMMON_APP_DATA.Length);
			}

			var folder = Path.GetDirectoryName(settingsFile.Replace('\\', Path.DirectorySeparatorChar));
			if (!string.IsNullOrEmpty(folder) && !Directory.Exists(folder))
			{
				Directory.CreateDirectory(folder);
			}

			return settingsFile;
		}
	}
}
