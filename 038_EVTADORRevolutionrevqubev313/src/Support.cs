/*
 * Static helpers that describe the running assembly. They return its folder with a trailing
 * backslash, its four-part version string and its full file path. The private constructor keeps
 * the class from being instantiated.
 */
using System;
using System.Reflection;
using System.Text;

namespace EVTADOR.Revolution.revqube.v313
{
	public class Support
	{
		private Support()
		{
		}

		static public string AddFinalSlash(string data)
		{
			// The backslash is added only when missing, so "C:\app" becomes "C:\app\" and
			// "C:\app\" comes back unchanged.
			if (!data.EndsWith(@"\"))
			{
				data += @"\";
				return data;
			}
			else
				return data;
		}
		
		static public string AppPath
		{
			get
			{
				Assembly assem = Assembly.GetExecutingAssembly();
				// The assembly's folder with a trailing separator.
				return AddFinalSlash(System.IO.Path.GetDirectoryName(assem.Location));
			}
		}

		static public string AppVersion
		{
			get
			{
				StringBuilder sb = new StringBuilder();
				AssemblyName an = Assembly.GetExecutingAssembly().GetName();

				sb.Append(an.Version.Major);
				sb.Append(".");
				sb.Append(an.Version.Minor);
				sb.Append(".");
				sb.Append(an.Version.Build);
				sb.Append(".");
				sb.Append(an.Version.Revision);

				return sb.ToString();
			}
		}

		static public string AppEXEName
		{
			get
			{
				return Assembly.GetExecutingAssembly().Location;
			}
		}
	}
}
