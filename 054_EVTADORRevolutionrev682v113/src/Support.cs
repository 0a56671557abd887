using System;
using System.Linq;
using System.Text;
using System.Reflection;
using Lassalle.Flow;
using Revolution.Interfaces;

namespace EVTADOR.Revolution.rev682.v113
{
    /// <summary>
    /// Path and version helpers are always taken from the assembly holding this class, not from the
    /// host process that loaded the plug-in.
    /// </summary>
    public static class Support
    {
        /// <summary>
        /// Guarantees the sent String object ends in a backslash. Handy for simple directory naming controls.
        /// </summary>
        public static string AddFinalSlash(string data)
        {
            // A null argument throws here, and an empty string comes back as a lone backslash.
            if (!data.EndsWith(@"\"))
            {
                data += @"\";
                return data;
            }
            return data;
        }
        /// <summary>
        /// returns the Folder the executing assembly is currently sitting in.
        /// </summary>
        public static string AppPath
        {
            get
            {
                Assembly rVAssembly = System.Reflection.Assembly.GetExecutingAssembly();
                // Cutting at the last backslash drops the file name, so a location of
                // C:\Plugins\Mod.dll gives C:\Plugins\.
                return AddFinalSlash(rVAssembly.Location.Substring(0, rVAssembly.Location.LastIndexOf(@"\")));
            }
        }
        /// <summary>
        /// returns a formatted version number based on the AssemblyVersion tag.
        /// </summary>
        public static string AppVersion
        {
            get
            {
                var myAssemblyVersion = new StringBuilder();
                AssemblyName assemblyInfo = Assembly.GetExecutingAssembly().GetName();
                myAssemblyVersion.Append(assemblyInfo.Version.Major);
                myAssemblyVersion.Append(".");
                myAssemblyVersion.Append(assemblyInfo.Version.Minor);
                myAssemblyVersion.Append(".");
                myAssemblyVersion.Append(assemblyInfo.Version.Build);
                myAssemblyVersion.Append(".");
                myAssemblyVersion.Append(assemblyInfo.Version.Revision);
                return myAssemblyVersion.ToString();
            }
        }
        /// <summary>
        /// returns the full path and name of the executing assembly. 
        /// </summary>
        public static string AppEXEName
        {
            get
            {
                // Unlike AppPath, this keeps the file name and adds no trailing backslash.
                return Assembly.GetExecutingAssembly().Location;
            }
        }
    }
}
