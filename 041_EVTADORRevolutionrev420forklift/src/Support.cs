// From 068_EVTADORRevolutionrev420v313/src/Support.cs, namespace renamed.
using System;
using System.Reflection;
using System.Text;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev420.forklift
{
	/// <summary>
	/// Static helpers for the folder, version and file path of the running assembly; the private
	/// constructor stops instances.
	/// </summary>
	public class Support
	{
		private Support()
		{
		}

		/// <summary>
		/// Adds one backslash only when it is missing: "bin" becomes "bin\" and "bin\" comes back
		/// unchanged. A null argument throws on EndsWith.
		/// </summary>
		public static string AddFinalSlash(string data)
		{
			if (data.EndsWith("\\") == false)
			{
				data += "\\";
				return data;
			}

			return data;
		}

		/// <summary>
		/// Folder of the executing assembly with a trailing backslash.
		/// </summary>
		public static string AppPath
		{
			get
			{
				Assembly CurAssm = Assembly.GetExecutingAssembly();
				return AddFinalSlash(System.IO.Path.GetDirectoryName(CurAssm.Location));
			}
		}

		public static string AppVersion
		{
			get
			{
				StringBuilder version = new StringBuilder();
				System.Reflection.AssemblyName name = System.Reflection.Assembly.GetExecutingAssembly().GetName();

				version.Append(name.Version.Major);
				version.Append(".");
				version.Append(name.Version.Minor);
				version.Append(".");
				version.Append(name.Version.Build);
				version.Append(".");
				version.Append(name.Version.Revision);

				return version.ToString();
			}
		}

		public static string AppEXEName
		{
			get
			{
				// Full path of the assembly file, not just its name.
				return Assembly.GetExecutingAssembly().Location;
			}
		}
	}
}
