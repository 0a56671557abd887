using System;
using System.IO;
using System.Reflection;
using System.Diagnostics;
using log4net;

namespace EVTADOR.Revolution
{
	/// <summary>
	/// Layer that provides "What's This" style access to the IDE.
	/// </summary>
	public class IDEIntegration
	{
		private static readonly ILog m_logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		#region Construction and Destruction

		/// <summary>
		/// Create a new instance
		/// </summary>
		public IDEIntegration()
		{
		}

		#endregion Construction and Destruction

		/// <summary>
		/// Start the IDE application
		/// </summary>
		public static void StartIDE()
		{
			if (m_logger.IsInfoEnabled) m_logger.Info("Entering StartIDE");
			try
			{
				// check to see if the IDE is installed.
				if (IsInstalledInDefaultPath)
				{
					// start it up as its own process
					Process.Start(DefaultPath);
				}
			}
			finally
			{
				if (m_logger.IsInfoEnabled) m_logger.Info("Exiting StartIDE");
			}
		}

		/// <summary>
		/// The Default Path
		/// </summary>
		public static string DefaultPath
		{
			get
			{
				// build up the default path
				string defaultPath = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
				defaultPath = Path.Combine(defaultPath, "Contoso Instruments");
				defaultPath = Path.Combine(defaultPath, "iRite IDE");
				defaultPath = Path.Combine(defaultPath, "AppStart.exe");
				return defaultPath;
			}
		}

		/// <summary>
		/// Is it installed in the default path
		/// </summary>
		public static bool IsInstalledInDefaultPath
		{
			get
			{
				// Re-evaluates DefaultPath on every call, so the check reflects the file system at
				// that moment.
				return System.IO.File.Exists(DefaultPath);
			}
		}
	}
}
