// From 030_EVTADORRevolutionrev680v1/src/Support.cs (taken there from 066 rev682.v114), namespace renamed to rev880.v302: the v3.02 Indicator and screens use it and no rev880 part holds it.
using System;
using System.Text;
using System.Reflection;
using System.Windows.Forms;

namespace EVTADOR.Revolution.rev880.v302
{
    /// <summary>
    /// Folder paths from AppPath and AddFinalSlash always end in a backslash, so callers can append
    /// a file name directly.
    /// </summary>
    public static class Support
    {
        /// <summary>
        /// Exactly one backslash is added, and only when none is present, so "C:\Tools" becomes
        /// "C:\Tools\".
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
                // Everything before the last backslash is the assembly's folder; the trailing
                // backslash itself is dropped here and added back by AddFinalSlash.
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
                return _ThisAssm.Location;
            }

        }

    }
}
