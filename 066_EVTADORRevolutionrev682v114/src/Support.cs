/*
 * Static helpers report where the executing assembly lives and which version it is. AppPath gives
 * its folder with a trailing backslash, AppVersion a four-part version string, and AppEXEName its
 * full file path.
 */
using System;
using System.Text;
using System.Reflection;
using System.Windows.Forms;

namespace EVTADOR.Revolution.rev682.v114
{
    public static class Support
    {
        /// <summary>
        /// Appends a backslash only when one is missing, so "C:\App" becomes "C:\App\" while
        /// "C:\App\" comes back unchanged; a null argument throws at EndsWith.
        /// </summary>
        public static string AddFinalSlash(string data)
        {

            //If there is no closing "\" at the end of the path
            //append one.
            if (!data.EndsWith("\\"))
            {
                data += "\\";
                return data;
            }
            else
            {
                return data;
            }
        }
        public static string AppPath
        {
            get
            {
                //Returns the folder of the executing assembly.
                Assembly _ThisAssm = Assembly.GetExecutingAssembly();
                string s;
                // The assembly's folder, without a trailing separator; AddFinalSlash adds a
                // backslash.
                s = System.IO.Path.GetDirectoryName(_ThisAssm.Location);
                return AddFinalSlash(s);
            }
        }

        public static string AppVersion
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                AssemblyName assemblyName = Assembly.GetExecutingAssembly().GetName();

                sb.Append(assemblyName.Version.Major);
                sb.Append(".");
                sb.Append(assemblyName.Version.Minor);
                sb.Append(".");
                sb.Append(assemblyName.Version.Build);
                sb.Append(".");
                sb.Append(assemblyName.Version.Revision);

                return sb.ToString();
            }

        }

        public static string AppEXEName
        {
            get
            {
                Assembly _ThisAssm = Assembly.GetExecutingAssembly();
                // Unlike AppPath, this keeps the file name and adds no trailing backslash.
                return _ThisAssm.Location;
            }

        }

    }
}
