/*
 * Holds eight monitor macro keys, indexed 0 to 7 and stored as MacroKeys TextN and MacroN entries
 * in macrokeys.xml under the common application data path. The constructor loads all eight, so the
 * collection is full before any caller indexes it. SaveKeys writes them back by position. Edits go
 * through the MonitorMacroKey objects returned by the indexer, whose setters cut the text to 15
 * characters and the macro to 40.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using log4net;
using Microsoft.VisualBasic.CompilerServices;

namespace EVTADOR.Revolution
{
	/// <summary>
	/// Represents a collection of revolution monitor macro keys.
	/// </summary>
	public class MonitorMacroKeyCollection : CollectionBase 
	{

		private const string DEFAULT_CONFIG_FILE = "macrokeys.xml";

		//used for trace logging
		private static readonly ILog m_logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		private string GetAppName()
		{
			if (m_logger.IsInfoEnabled) m_logger.Info("Entering GetAppName");
			try
			{
				return Assembly.GetExecutingAssembly().GetName().Name;
			}
			finally
			{
				if (m_logger.IsInfoEnabled) m_logger.Info("Exiting GetAppName");
			}
		}

		private string AddFinalSlash(string Path)
		{
			if (m_logger.IsInfoEnabled) m_logger.Info("Entering AddFinalSlash");
			try
			{
				if (!Path.EndsWith("\\"))
					return Path + "\\";
				else
					return Path;
			}
			finally
			{
				if (m_logger.IsInfoEnabled) m_logger.Info("Exiting AddFinalSlash");
			}
		}

		private void Save()
		{
			if (m_logger.IsInfoEnabled) m_logger.Info("Entering Save");
			try
			{
				MonitorMacroKey Current;

				// Uses the same application name and file path as Load, so saved keys are read
				// back the next time a collection is constructed.
				XMLSettings Settings = new XMLSettings(GetAppName(), AddFinalSlash(Application.CommonAppDataPath) + DEFAULT_CONFIG_FILE);

				int I = 0;
				do
				{
					// Expects exactly eight entries at indices 0 to 7; with fewer, List[I] throws
					// ArgumentOutOfRangeException.
					Current = (MonitorMacroKey)List[I];

					Settings.SaveSettingStr("MacroKeys", "Text" + Conversions.ToString(I), Current.KeyText);
					Settings.SaveSettingStr("MacroKeys", "Macro" + Conversions.ToString(I), Current.KeyMacro);

					I = checked(I + 1);
				} while (I <= 7);
			}
			finally
			{
				if (m_logger.IsInfoEnabled) m_logger.Info("Exiting Save");
			}
		}

		private void Load()
		{
			if (m_logger.IsInfoEnabled) m_logger.Info("Entering Load");
			try
			{
				MonitorMacroKey Current;

				XMLSettings Settings = new XMLSettings(GetAppName(), AddFinalSlash(Application.CommonAppDataPath) + DEFAULT_CONFIG_FILE);

				int I = 0;
				do
				{
					Current = new MonitorMacroKey(I);
					// A missing entry defaults to empty text, which gives a blank key rather than
					// a skipped one, so each list index stays equal to its key number.
					Current.KeyText = Settings.GetSettingStr("MacroKeys", "Text" + Conversions.ToString(I), "");
					Current.KeyMacro = Settings.GetSettingStr("MacroKeys", "Macro" + Conversions.ToString(I), "");
					List.Add(Current);

					I = checked(I + 1);
				} while (I <= 7);
			}
			finally
			{
				if (m_logger.IsInfoEnabled) m_logger.Info("Exiting Load");
			}
		}

		/// <summary>
		/// Create a new instance of a collection
		/// </summary>
		public MonitorMacroKeyCollection()
		{
			if (m_logger.IsInfoEnabled) m_logger.Info("Entering New");
			try
			{
				Load();
			}
			finally
			{
				if (m_logger.IsInfoEnabled) m_logger.Info("Exiting New");
			}
		}

		/// <summary>
		/// Save all macro keys in collection to config file.
		/// </summary>
		public void SaveKeys()
		{
			if (m_logger.IsInfoEnabled) m_logger.Info("Entering SaveKeys");
			try
			{
				Save();
			}
			finally
			{
				if (m_logger.IsInfoEnabled) m_logger.Info("Exiting SaveKeys");
			}
		}

		/// <summary>
		/// Returns a macro key item in the collection specified by its index
		/// </summary>
		/// <param name="Index">Specifies the item to be found in this collection</param>
		public MonitorMacroKey this[int Index]
		{
			// Returns the stored object itself, so changes made through it stay in memory and
			// reach the file only when SaveKeys is called.
			get { return (MonitorMacroKey)List[Index]; }
		}

	}

}
