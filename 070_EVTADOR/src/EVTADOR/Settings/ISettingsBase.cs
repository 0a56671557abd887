namespace EVTADOR.Settings
{
	/// <summary>
	/// Settings object that reads and writes itself through an IPersistSettings store.
	/// </summary>
	public interface ISettingsBase
	{
		/// <summary>
		/// Reads the stored values; returns false when reading failed.
		/// </summary>
		bool Load();

		/// <summary>
		/// Writes the values to the store; returns false when writing failed.
		/// </summary>
		bool Save();

		/// <summary>
		/// Sets every value to its built-in default.
		/// </summary>
		void LoadDefaults();
	}
}
