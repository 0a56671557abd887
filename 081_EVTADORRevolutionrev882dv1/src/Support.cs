// From 064_EVTADORRevolutionrev1280v308/src/Support.cs, namespace renamed; without its enum helpers, which nothing here calls.
using System;
using System.Reflection;

namespace EVTADOR.Revolution.rev882d.v1
{
    /// <summary>
    /// Static helpers for the application's location and version; every member is static, so
    /// callers use the type itself.
    /// </summary>
    public class Support
    {
        #region Constructor

        /// <summary>
        /// A private constructor stops any instance from being created outside this class.
        /// </summary>
        private Support()
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Appends a backslash only when one is missing, e.g. "C:\App" becomes "C:\App\" while
        /// "C:\App\" is returned as is; an empty string becomes "\".
        /// </summary>
        public static string AddFinalSlash(string data)
        {
            if (!data.EndsWith(@"\"))
            {
                data = data + @"\";
                return data;
            }
            return data;
        }

        #endregion

        #region properties

        public static string AppPath
        {
            get
            {
                Assembly asm = Assembly.GetExecutingAssembly();
                // Directory of the running assembly's file with a trailing backslash, so callers
                // can append a file name directly.
                return AddFinalSlash(System.IO.Path.GetDirectoryName(asm.Location));
            }
        }

        public static string AppVersion
        {
            get
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                Assembly asm = Assembly.GetExecutingAssembly();
                AssemblyName asb = asm.GetName();

                sb.Append(asb.Version.Major);
                sb.Append(".");
                sb.Append(asb.Version.Minor);
                sb.Append(".");
                sb.Append(asb.Version.Build);
                sb.Append(".");
                sb.Append(asb.Version.Revision);

                return sb.ToString();
            }
        }
        /// <summary>
        /// Full path of the assembly file, file name included, unlike AppPath, which gives only its
        /// folder.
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
