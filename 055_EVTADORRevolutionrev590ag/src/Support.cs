using System;
using System.Reflection;
using System.IO;
using System.Text;

namespace EVTADOR.Revolution.rev590ag
{
	/// <summary>
	/// Revolution indicator support classes
	/// static methods
	/// </summary>
	public class Support
	{
		#region Constructors
		private Support()
		{
		}
		#endregion

		#region Support Methods
		public static string AddFinalSlash( string data )
		{
			// A trailing backslash is added only when missing, so "C:\App" becomes "C:\App\" and
			// "C:\App\" is left unchanged.
			if( !data.EndsWith("\\") )
			{
				data += "\\";
				return data;
			}
			else
			{
				return data;
			}
		}

		private static string FormatVersionNumber( Version ver )
		{
			StringBuilder sb = new StringBuilder();

			sb.Append(ver.Major);
			sb.Append(".");
			sb.Append(ver.Minor);
			sb.Append(".");
			sb.Append(ver.Build);
			sb.Append(".");
			sb.Append(ver.Revision);

			return sb.ToString();
		}

		public static string GetAssemblyVersion( System.Type typeName )
		{
			AssemblyName name = Assembly.GetAssembly(typeName).GetName();

			return FormatVersionNumber(name.Version);
		}

		/// <summary>
		/// Get the assembly version number from the assembly using assemblyName and assemblyPath
		/// that you pass in.
		/// assemblyName example:  MyDll.dll
		/// assemblyPath example:  c:\Temp
		/// the fully qualified path to the asembly would be c:\Temp\MyDll.dll
		/// </summary>
		/// <param name="assemblyName"></param>
		/// <param name="assemblyPath"></param>
		/// <returns></returns>
		public static string GetAssemblyVersion( string assemblyName, string assemblyPath )
		{
			// LoadFrom loads the assembly into the current domain, where it stays until the domain
			// unloads.
			AssemblyName name = Assembly.LoadFrom(Path.Combine(assemblyPath, assemblyName)).GetName();

			return FormatVersionNumber(name.Version);
		}		

		/// <summary>
		/// Gets the AssemblyVersion from AssemblyName structure
		/// handles if the name structure is null
		/// </summary>
		/// <param name="asmName">The AssemblyName object to return the AssemblyVersion 
		/// structure from</param>
		/// <returns>AssemblyVersion in major.minor.build.revision format.  
		/// Or "Unknown Version" if AssemblyName is null.</returns>
		public static string GetAssemblyVersion( AssemblyName asmName )
		{
			// A null name yields the fixed text "Unknown Version" and no exception.
			if( asmName != null )
			{
				return FormatVersionNumber(asmName.Version);
			}
			else
			{
				return "Unknown Version";		
			}
		}
		#endregion

		#region Application Properties
		/// <summary>
		/// gets the WINNT path of the currently executing assembly
		/// </summary>
		public static string AppPath
		{
			get
			{
				Assembly asm = Assembly.GetExecutingAssembly();
				string data = asm.Location;
				// Drops the file name, and AddFinalSlash puts a separator back. "C:\App\Tool.exe"
				// becomes "C:\App\".
				data = Path.GetDirectoryName( data );
				data = AddFinalSlash(data);
				return data;
			}
		}

		/// <summary>
		/// gets the application version from the executing assembly
		/// </summary>
		public static string AppVersion
		{
			get
			{
				return FormatVersionNumber((Assembly.GetExecutingAssembly().GetName()).Version);
			}
		}

		/// <summary>
		/// gets the fully qualified filename of the executing assembly
		/// </summary>
		public static string AppEXEName
		{
			get
			{
				return Assembly.GetExecutingAssembly().Location;
			}
		}
		#endregion
	}
}
