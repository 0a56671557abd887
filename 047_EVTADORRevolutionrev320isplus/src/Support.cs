/*
 * Static helpers about the assembly containing Support: its folder with a trailing backslash, its
 * version as a dotted four-part string, and its full file path.
 */
using System.Text;
using System.Reflection;

namespace EVTADOR.Revolution.rev320isplus
{
	/// <summary>
	/// used for general utility or support function
	/// </summary>
	public sealed class Support
	{
		private Support()
		{
		}		

		/// <summary>
		/// Appends a backslash only when one is missing, so "bin" becomes "bin\" and "bin\" is
		/// unchanged. A null argument throws NullReferenceException.
		/// </summary>
		public static string AddFinalSlash(string data)
		{
			if( ! data.EndsWith("\\"))
				data += "\\";

			return data;
		}

		/// <summary>
		/// The folder comes from the assembly containing Support, which need not be the process
		/// executable.
		/// </summary>
		public static string AppPath
		{
			get
			{
				Assembly assembly;
				assembly = Assembly.GetExecutingAssembly();
				string path = System.IO.Path.GetDirectoryName(assembly.Location);
				return AddFinalSlash(path);
			}
		}

		public static string AppVersion
		{
			get
			{
				StringBuilder version = new StringBuilder();
				Assembly assembly;
				AssemblyName assemblyName;
				assembly = Assembly.GetExecutingAssembly();
				assemblyName = assembly.GetName();
				version.Append(assemblyName.Version.Major);
				version.Append(".");
				version.Append(assemblyName.Version.Minor);
				version.Append(".");
				version.Append(assemblyName.Version.Build);
				version.Append(".");
				version.Append(assemblyName.Version.Revision);
				return version.ToString();
			}
		}

		/// <summary>
		/// Returns the full path including the file name, not the bare name.
		/// </summary>
		public static string AppEXEName
		{
			get
			{
				return Assembly.GetExecutingAssembly().Location;
			}
		}
	}
}
