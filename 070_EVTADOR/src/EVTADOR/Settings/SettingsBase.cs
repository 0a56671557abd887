using System;
using EVTADOR.Data.Entities.Base;

namespace EVTADOR.Settings
{
	/// <summary>
	/// Base of the settings classes: the values are notifying, validated properties, and a derived
	/// class reads and writes them to PersistSettings in LoadSettings and SaveSettings.
	/// </summary>
	public abstract class SettingsBase : NotifyingObject, ISettingsBase
	{
		protected SettingsBase(IPersistSettings persistSettings)
		{
			if (persistSettings == null) throw new ArgumentNullException("persistSettings", "persistSettings is null.");
			PersistSettings = persistSettings;
		}

		protected IPersistSettings PersistSettings { get; private set; }

		public bool Load()
		{
			return LoadSettings();
		}

		public bool Save()
		{
			return SaveSettings();
		}

		public abstract void LoadDefaults();

		protected abstract bool LoadSettings();

		protected abstract bool SaveSettings();
	}
}
