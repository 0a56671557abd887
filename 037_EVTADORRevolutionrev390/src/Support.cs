// From 069_EVTADORRevolutionrev120/src/Support.cs, namespace renamed, with the members the 390's
// Indicator reads.
using System;
using System.Reflection;
using System.Text;
using System.IO;

namespace EVTADOR.Revolution.rev390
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
		/// Gets the path of the currently executing application
		/// </summary>
		public static string AppPath
		{
			get
			{
                Assembly assembly = Assembly.GetExecutingAssembly();
                // The folder of this plug-in (the program folder), with a trailing backslash, for
                // example "C:\App\tool.dll" becomes "C:\App\".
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
