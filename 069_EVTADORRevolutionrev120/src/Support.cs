using System;
using System.Reflection;
using System.Text;
using System.IO;

namespace EVTADOR.Revolution.rev120
{
	/// <summary>
	/// Class for support routines.
	/// </summary>
	public class Support
	{
		/// <summary>
		/// Private so the class is used only through its static members.
		/// </summary>
		private Support()
		{}

        /// <summary>
        /// Add a final slash
        /// </summary>
        /// <param name="data">string to adjust</param>
        /// <returns>string with final slash</returns>
        public static string AddFinalSlash(string data)
        {
            // Appends a backslash only when one is missing, so "C:\App" and "C:\App\" both return
            // "C:\App\".
            if (!data.EndsWith("\\")) {
                data += "\\";
                return data;
            }
            return data;
        }

		/// <summary>
		/// This function queries the compiled version of a specified type for version information,
		/// formats the version number.
		/// </summary>
		/// <param name="typeName">typeof a type</param>
		/// <returns>a major.minor.build.revision assembly version string</returns>
		public static string GetAssemblyVersion(Type typeName)
		{
			StringBuilder builder = new StringBuilder();
			AssemblyName asmName  = Assembly.GetAssembly(typeName).GetName();
			builder.Append(asmName.Version.Major);
			builder.Append(".");
			builder.Append(asmName.Version.Minor);
			builder.Append(".");
			builder.Append(asmName.Version.Build);
			builder.Append(".");
			builder.Append(asmName.Version.Revision);
			return builder.ToString();
		}

		/// <summary>
		/// This function queries the compiled version of an assembly file for version information, then
		/// formats the version number.
		/// </summary>
		/// <returns>a major.minor.build.revision assembly version string</returns>
		public static string GetAssemblyVersion(string assemblyName, string assemblyPath)
		{
			// Loads the assembly into the current domain, which throws if the file is missing or
			// is not an assembly.
			AssemblyName asmName  = Assembly.LoadFrom(Path.Combine(assemblyPath, assemblyName)).GetName();
			StringBuilder builder = new StringBuilder();
			builder.Append(asmName.Version.Major);
			builder.Append(".");
			builder.Append(asmName.Version.Minor);
			builder.Append(".");
			builder.Append(asmName.Version.Build);
			builder.Append(".");
			builder.Append(asmName.Version.Revision);
			return builder.ToString();
		}


		/// <summary>
		/// This function formats the version number of an assembly file.
		/// </summary>
		/// <returns>a major.minor.build.revision assembly version string</returns>
		public static string GetAssemblyVersion(AssemblyName asmName)
		{
            // A null name returns the fixed text "Unknown Version" instead of throwing.
            if (asmName != null) {
                StringBuilder builder = new StringBuilder();
                builder.Append(asmName.Version.Major);
                builder.Append(".");
                builder.Append(asmName.Version.Minor);
                builder.Append(".");
                builder.Append(asmName.Version.Build);
                builder.Append(".");
                builder.Append(asmName.Version.Revision);
                return builder.ToString();
            }
            else {
                return "Unknown Version";
            }
		}

		/// <summary>
		/// Gets the path of the currently executing application
		/// </summary>
		public static string AppPath
		{
			get
			{
                Assembly assembly = Assembly.GetExecutingAssembly();
                // Cuts off the file name after the last backslash and gives back the directory
                // with a trailing backslash, for example "C:\App\tool.exe" becomes "C:\App\".
                return AddFinalSlash(Path.GetDirectoryName(assembly.Location));
			}
		}


		/// <summary>
		///  Gets the version of the currently executing application
		/// </summary>
		public static string AppVersion
		{
			get
			{
				AssemblyName asmName  = Assembly.GetExecutingAssembly().GetName();
				StringBuilder builder = new StringBuilder();
				builder.Append(asmName.Version.Major);
				builder.Append(".");
				builder.Append(asmName.Version.Minor);
				builder.Append(".");
				builder.Append(asmName.Version.Build);
				builder.Append(".");
				builder.Append(asmName.Version.Revision);
				return builder.ToString();
			}
		}

		/// <summary>
		///  Gets the name of the currently executing application
		/// </summary>
		public static string AppEXEName
		{
			get
			{
				// Returns the full file path of the executable, not just its name.
				return Assembly.GetExecutingAssembly().Location;
			}
		}
	}
}
