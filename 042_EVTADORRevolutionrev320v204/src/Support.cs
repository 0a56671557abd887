// From 047_EVTADORRevolutionrev320isplus/src/Support.cs, namespace renamed: the v2.04 Indicator uses it and no rev320 part holds it.
using System.Text;
using System.Reflection;

namespace EVTADOR.Revolution.rev320.v204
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
		/// Appends a backslash unless one already ends the string: C:\Data becomes C:\Data\, and an
		/// empty string becomes \. Null throws.
		/// </summary>
		public static string AddFinalSlash(string data)
		{
			if( ! data.EndsWith("\\"))
				data += "\\";

			return data;
		}

		/// <summary>
		/// Folder of the assembly that holds this class, not necessarily the process executable,
		/// with a trailing backslash.
		/// </summary>
		public static string AppPath
		{
			get
			{
				// Path.GetDirectoryName takes the folder whatever the platform's separator.
				return AddFinalSlash(System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
			}
		}

		/// <summary>
		/// Major.Minor.Build.Revision of this assembly, joined with dots.
		/// </summary>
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
		/// Full path of this assembly file, which is not the host .exe when this code is loaded as
		/// a library.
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
