using System;
using System.Linq;
using System.Text;
using Revo_Calc_Interfaces;
using EVTADOR.Revolution.Library;
using System.Reflection;
using System.IO;
using System.Windows.Forms;
using Revo_Calc_Params.VBModule;
using EVTADOR.Revolution.Interfaces;
using System.Net.Mail;

namespace EVTADOR.Revolution.revqube3
{
    public static class Support
    {
        #region Basic utility functions

        /// <summary>
        /// Adds a final slash '\' to a file/directory path if it hasn't one yet.
        /// </summary>
        /// <param name="data">Path string.</param>
        /// <returns>Path with final slash ("\").</returns>
        public static string AddFinalSlash(string data)
        {
            // Only a backslash counts as a final separator; a path ending in "/" still gets "\"
            // appended. A null path throws here.
            if (!data.EndsWith(@"\"))
            {
                data = data + @"\";
                return data;
            }
            return data;
        }


        /// <summary>
        /// Get current app path
        /// </summary>
        public static string AppPath
        {
            get
            {
                Assembly assembly = Assembly.GetExecutingAssembly();
                // The assembly's folder with a final backslash, so "C:\App\revqube3.dll" gives
                // "C:\App\" (and a path cut with / under Mono keeps its folder).
                return Support.AddFinalSlash(Path.GetDirectoryName(assembly.Location));
            }
        }


        /// <summary>
        /// Get current app version
        /// </summary>
        public static string AppVersion
        {
            get
            {
                StringBuilder ret = new StringBuilder();
                Assembly assembly = Assembly.GetExecutingAssembly();
                System.Reflection.AssemblyName assemblyName = assembly.GetName();
                ret.Append(assemblyName.Version.Major);
                ret.Append(".");
                ret.Append(assemblyName.Version.Minor);
                ret.Append(".");
                ret.Append(assemblyName.Version.Build);
                ret.Append(".");
                ret.Append(assemblyName.Version.Revision);
                return ret.ToString();
            }
        }


        /// <summary>
        /// Get current app executable path
        /// </summary>
        public static string AppEXEName
        {
            get
            {
                // Full path including file name, unlike AppPath.
                return Assembly.GetExecutingAssembly().Location;
            }
        }

        #endregion
    }

}
