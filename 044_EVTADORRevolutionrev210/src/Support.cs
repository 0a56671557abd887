/*
 * Static helpers that find the running assembly and format assembly versions as
 * Major.Minor.Build.Revision strings. The private constructor leaves only the static members
 * usable, and AppPath uses AddFinalSlash so callers can append a file name directly.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using Microsoft.Win32;
namespace EVTADOR.Revolution.rev210
{
	/// <summary>
	/// Summary description for Support.
	/// </summary>
	public class Support
	{
		private Support()
		{
		}
		public static string AppPath
		{
			get
			{
				// GetExecutingAssembly returns the assembly holding this code, not the entry
				// program, so the folder is this library's own.
				Assembly me = Assembly.GetExecutingAssembly();
				// The assembly's folder, ending in a backslash.
				return AddFinalSlash(Path.GetDirectoryName(me.Location));
			}
		}
		public static string AppVersion
		{
			get
			{
				StringBuilder sb = new StringBuilder();
				AssemblyName asmName = Assembly.GetExecutingAssembly().GetName();
				sb.Append(asmName.Version.Major);
				sb.Append(".");
				sb.Append(asmName.Version.Minor);
				sb.Append(".");
				sb.Append(asmName.Version.Build);
				sb.Append(".");
				sb.Append(asmName.Version.Revision);
				return sb.ToString();
			}
		}

		public static string AddFinalSlash(string data)
		{
			// Only a backslash is checked, so "C:\App" becomes "C:\App\" and "C:\App\" comes back
			// unchanged.
			if (!data.EndsWith("\\"))
			{
				data = data + "\\";
				return data;
			}
			else
				return data;
		}

		public static string GetAssemblyVersion(Type typeName)
		{
			StringBuilder sb = new StringBuilder();
			AssemblyName asmName = Assembly.GetAssembly(typeName).GetName();

			sb.Append(asmName.Version.Major);
			sb.Append(".");
			sb.Append(asmName.Version.Minor);
			sb.Append(".");
			sb.Append(asmName.Version.Build);
			sb.Append(".");
			sb.Append(asmName.Version.Revision);
			return sb.ToString();
		}
		public static string GetAssemblyVersion(String assemblyName, String assemblyPath) 
		{
			StringBuilder sb = new StringBuilder();
			// LoadFrom loads the file at the combined path into the current application domain
			// just to read its name; a missing file throws.
			AssemblyName asmName = Assembly.LoadFrom(Path.Combine(assemblyPath, assemblyName)).GetName();

			sb.Append(asmName.Version.Major);
			sb.Append(".");
			sb.Append(asmName.Version.Minor);
			sb.Append(".");
			sb.Append(asmName.Version.Build);
			sb.Append(".");
			sb.Append(asmName.Version.Revision);
			return sb.ToString();
		}

		public static string GetAssemblyVersion(AssemblyName asmName)
		{
			StringBuilder sb = new StringBuilder();
			// A null name returns the literal "Unknown Version" instead of throwing.
			if (asmName != null)
			{
				sb.Append(asmName.Version.Major);
				sb.Append(".");
				sb.Append(asmName.Version.Minor);
				sb.Append(".");
				sb.Append(asmName.Version.Build);
				sb.Append(".");
				sb.Append(asmName.Version.Revision);
				return sb.ToString();
			}
			return "Unknown Version";
		}


        public static string AppEXEName
        {
            get
            {
              // Returns the full file path of this assembly, file name included, not only its
              // folder.
              return  Assembly.GetExecutingAssembly().Location;
            }
        }
	}
}
