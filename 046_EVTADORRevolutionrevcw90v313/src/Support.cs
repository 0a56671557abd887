// From 033_EVTADORRevolutionrev820v314/src/Support.cs, namespace renamed; the folder taken with Path.GetDirectoryName, as rev480's copy (071) does.
using System;
using System.Windows.Forms;
using System.Reflection;
using System.Text;

namespace EVTADOR.Revolution.revcw90.v313
{
	/// <summary>
	/// Static helpers, with a private constructor so no instance can be made, that read the running
	/// assembly: its folder with a trailing backslash, its full file path, and its version as
	/// Major.Minor.Build.Revision.
	/// </summary>
	public class Support
	{
        private Support() { }

        public static string AddFinalSlash(string data)
        {
            // A null argument throws here. For example, C:\App becomes C:\App\ and C:\App\ comes
            // back unchanged.
            if (!data.EndsWith("\\"))
            {
                data = data + "\\";
                return data;
            }
            return(data);
        }

        public static string AppPath
        {
            get
            {
                //Get the data from the Assembly info.
                Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();
                // Location is the assembly's full file path, and GetDirectoryName drops the file
                // name before the backslash is added.
                return (AddFinalSlash(System.IO.Path.GetDirectoryName(asm.Location)));
            }
        }
        public static string AppVersion
        {
            get
            {
                StringBuilder buf = new StringBuilder();
                AssemblyName name = Assembly.GetExecutingAssembly().GetName();

                buf.Append(name.Version.Major);
                buf.Append(".");
                buf.Append(name.Version.Minor);
                buf.Append(".");
                buf.Append(name.Version.Build);
                buf.Append(".");
                buf.Append(name.Version.Revision);

                return (buf.ToString());
            }
        }
        public static string AppEXEName
        {
            get
            {
                // Unlike AppPath, this keeps the file name and gets no trailing backslash.
                return (Assembly.GetExecutingAssembly().Location);
            }
        }
	}
}
