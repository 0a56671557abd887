namespace EVTADOR.Settings
{
	/// <summary>
	/// A store of text settings by section and key.
	/// </summary>
	public interface IPersistSettings
	{
		/// <summary>
		/// Returns defaultValue when the section or key is not stored.
		/// </summary>
		string GetSetting(string sectionName, string keyName, string defaultValue);

		void SaveSetting(string sectionName, string keyName, string setting);
	}
}
