using System;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using System.Text;

namespace EVTADOR.Revolution.rev810
{
	/// <summary>
	/// Class containing static support functions.
	/// </summary>
	public class Support
	{

		/// <summary>
		/// Private Constructor to prevent instancing of this class since 
		/// all methods and properties are statics.
		/// </summary>
		private Support() {}



		/// <summary>
		/// Adds a final backslash to a path if one does not already exist.
		/// </summary>
		public static string AddFinalSlash(string data)
		{
			// Only a backslash counts; a path ending in a forward slash still gets a backslash
			// appended.
			if (data.EndsWith("\\"))
				return data;
			else
			{
				data += @"\";
				return data;
			}

		}

		/// <summary>
		/// Gets the current application path with a trailing backslash.
		/// </summary>
		public static string AppPath
		{
			get 
			{
				Assembly myAssem = Assembly.GetExecutingAssembly();
				// The assembly's folder, e.g. C:\Tools\App.exe gives C:\Tools\.
				return AddFinalSlash(Path.GetDirectoryName(myAssem.Location));
			}
		}

		/// <summary>
		/// Retrieves the assembly version of a specified assembly that 
		/// is located in a different directory than the calling assembly.
		/// </summary>
		public static string GetAssemblyVersion(string assemblyName, string assemblyPath)
		{
			StringBuilder buildString = new StringBuilder();
			// LoadFrom loads the assembly into this process just to read its name, and throws if
			// the combined path does not exist.
			AssemblyName asmName = Assembly.LoadFrom(
				Path.Combine(assemblyPath, assemblyName))
				.GetName();
			buildString.Append(asmName.Version.Major);
			buildString.Append(".");
			buildString.Append(asmName.Version.Minor);
			buildString.Append(".");
			buildString.Append(asmName.Version.Build);
			buildString.Append(".");
			buildString.Append(asmName.Version.Revision);
			return buildString.ToString();

		}

		/// <summary>
		/// Retrieves the assembly version of a specific type.
		/// </summary>
		public static string GetAssemblyVersion(Type typeName)
		{
			StringBuilder buildString = new StringBuilder();
			AssemblyName asmName = Assembly.GetAssembly(typeName).GetName();
			buildString.Append(asmName.Version.Major);
			buildString.Append(".");
			buildString.Append(asmName.Version.Minor);
			buildString.Append(".");
			buildString.Append(asmName.Version.Build);
			buildString.Append(".");
			buildString.Append(asmName.Version.Revision);
			return buildString.ToString();
		}

		/// <summary>
		/// Retrieves the assembly version of the passed AssemblyName
		/// </summary>
		public static string GetAssemblyVersion(AssemblyName asmName)
		{
			StringBuilder buildString = new StringBuilder();
			// A null name yields the text "Unknown Version" instead of throwing.
			if (asmName != null)
			{
				buildString.Append(asmName.Version.Major);
				buildString.Append(".");
				buildString.Append(asmName.Version.Minor);
				buildString.Append(".");
				buildString.Append(asmName.Version.Build);
				buildString.Append(".");
				buildString.Append(asmName.Version.Revision);
				return buildString.ToString();
			}
			else
			{
				return "Unknown Version";
			}
		}

		/// <summary>
		/// Retrieves the current application version.
		/// </summary>
		public static string AppVersion
		{
			get 
			{
				StringBuilder buildString = new StringBuilder();
				// Reports the assembly holding this class, which may be this library rather than
				// the host executable.
				AssemblyName asmName = Assembly.GetExecutingAssembly().GetName();
				buildString.Append(asmName.Version.Major);
				buildString.Append(".");
				buildString.Append(asmName.Version.Minor);
				buildString.Append(".");
				buildString.Append(asmName.Version.Build);
				buildString.Append(".");
				buildString.Append(asmName.Version.Revision);
				return buildString.ToString();
			}
		}

		/// <summary>
		/// Retrieves the current applications EXE filename.
		/// </summary>
		public static string AppEXEName
		{
			get 
			{
				// Full path of the executing assembly, including the file name.
				return Assembly.GetExecutingAssembly().Location;
			}
		}


	}
}
//------------------ End of file Support.cs ---------------------
