/*
 * Static helpers that describe the executing assembly: its folder with a trailing backslash, its
 * four-part dotted version and its full file path.
 */
namespace EVTADOR.Revolution.rev820.v312
{
	using System;
	using System.Reflection;

	public class Support
	{
		private Support() {}
		
		public static string AddFinalSlash(string data)
		{
			// Only a backslash counts as the separator, so "C:\App" becomes "C:\App\" while
			// "C:\App\" is returned unchanged.
			if(data.EndsWith("\\") == false)
			{   
				data = data + "\\";
				return data;
			}
			else 
				return data;
		}

		public static string  AppPath
		{
			get
			{
				Assembly currentassembly = Assembly.GetExecutingAssembly();
				// Cuts the location at the last backslash to drop the file name, then restores the
				// trailing slash.
				return AddFinalSlash(currentassembly.Location.Substring(0, currentassembly.Location.LastIndexOf("\\")));
			}
		}

		#region AppVersion
		public static string  AppVersion
		{
			get
			{	
				// Joins the parts as Major.Minor.Build.Revision, for example 1.2.0.5.
				System.Text.StringBuilder	sb				= new System.Text.StringBuilder();
				AssemblyName				currentassembly = Assembly.GetExecutingAssembly().GetName();

				sb.Append(		currentassembly.Version.Major);
				sb.Append(".");
				sb.Append(		currentassembly.Version.Minor);
				sb.Append(".");
				sb.Append(		currentassembly.Version.Build);
				sb.Append(".");
				sb.Append(		currentassembly.Version.Revision);
				return			sb.ToString();
			}
		}
		#endregion

		public static string AppEXEName
		{
			get
			{
				Assembly currentassembly = Assembly.GetExecutingAssembly();
				return currentassembly.Location;
			}
		}
	}
}
