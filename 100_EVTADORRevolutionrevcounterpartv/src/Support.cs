/*
 * Static helpers that report the executing assembly's folder, full path and four-part version; the
 * private constructor prevents instances.
 */
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Drawing.Printing;

namespace EVTADOR.Revolution.revcounterpart.v204
{
	public class Support
	{
		private Support(){}

        #region 	Application Support
		
		/// <summary>
		/// Adda a '\' to file path
		/// </summary>
		static public string AddFinalSlash(string data)
		{
			// Appends a backslash only when it is missing: "C:\App" becomes "C:\App\", and
			// "C:\App\" comes back unchanged. A null argument throws.
			if (!(data.EndsWith(@"\")))
			{
				data+=@"\";
				return data;
			}
			else
			return data;
		}

		static public string AppPath
		{
			get
			{
				Assembly thisExe;
				thisExe = Assembly.GetExecutingAssembly();
                // Cuts the assembly path at its last backslash, then re-adds one, giving the
                // containing folder with a trailing slash.
                return AddFinalSlash(thisExe.Location.Substring(0, thisExe.Location.LastIndexOf('\\')));
			}
		}

		static public string AppVersion
		{
			get
			{
				Assembly thisExe;
				StringBuilder s = new StringBuilder();
				thisExe = Assembly.GetExecutingAssembly();
				AssemblyName o = thisExe.GetName();
				s.Append(o.Version.Major);
				s.Append(".");
				s.Append(o.Version.Minor);
				s.Append(".");
				s.Append(o.Version.Build);
				s.Append(".");
				s.Append(o.Version.Revision);
				return s.ToString();
			}
		}

		static public string AppEXEName
		{
			get
			{
				Assembly thisExe;
				thisExe = Assembly.GetExecutingAssembly();
				return thisExe.Location;
			}
		}
		#endregion
    }
}
