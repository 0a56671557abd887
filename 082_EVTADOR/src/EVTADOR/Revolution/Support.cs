using System;
using System.IO;
using System.Reflection;
using Microsoft.VisualBasic;

namespace EVTADOR.Revolution
{
    using log4net;

    /// <summary>
    /// Holds static helpers only; the private constructor prevents instances.
    /// </summary>
    internal class Support
    {
        private static readonly ILog m_logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        #region " Constructor "

        // Create an instant of this instance
        private Support()
        {
        }
        #endregion

        #region " Methods "

        /// <summary>
        /// Only a backslash counts as a final separator. "C:\data" becomes "C:\data\", "C:\data\"
        /// is returned unchanged, and "C:/data/" becomes "C:/data/\". A null Path throws at
        /// EndsWith.
        /// </summary>
        public static string AddFinalSlash(string Path)
        {
            if (m_logger.IsInfoEnabled) { m_logger.Info("Entering AddFinalSlash"); }
            try
            {

                if (!Path.EndsWith(@"\"))
                {
                    return Path + @"\";
                }
                else
                {
                    return Path;
                }
            }
            finally
            {
                if (m_logger.IsInfoEnabled) { m_logger.Info("Exiting AddFinalSlash"); }
            }
        }

        public static bool FilterKeyPressNumeric(char KeyChar)
        {
            if (m_logger.IsInfoEnabled) { m_logger.Info("Entering FilterKeyPressNumeric"); }
            try
            {
                // Defaults to the decimal character set.
                return FilterKeyPressNumeric(KeyChar, false);
            }
            finally
            {
                if (m_logger.IsInfoEnabled) { m_logger.Info("Exiting FilterKeyPressNumeric"); }
            }
        }

        /// <summary>
        /// Returns true when the key is not allowed, which suits assigning the result to
        /// KeyPressEventArgs.Handled. Each keystroke is checked on its own, so the position and
        /// count of '.', '+' and '-' are not checked.
        /// </summary>
        public static bool FilterKeyPressNumeric(char KeyChar, bool IntegerOnly)
        {
            string LegalChars;
            bool retval;

            if (m_logger.IsInfoEnabled) { m_logger.Info("Entering FilterKeyPressNumeric"); }
            try
            {

                // Valid signed integer: 0 - 9
                if ((IntegerOnly))
                {
                    // ChrW(8) is backspace, so editing keys still get through the filter.
                    LegalChars = "0123456789" + Strings.ChrW(8);
                    // Valid signed Decimal:  0 - 9, "+", "-", "."
                }
                else
                {
                    LegalChars = "0123456789.+-" + Strings.ChrW(8);
                }

                int spot = Strings.Asc(KeyChar);
                if (LegalChars.IndexOf(Strings.ChrW(spot)) < 0)
                {
                    retval = true;
                }
                else
                {
                    retval = false;
                }
            }
            finally
            {
                if (m_logger.IsInfoEnabled) { m_logger.Info("Exiting FilterKeyPressNumeric"); }
            }
            return retval;
        }
        #endregion

        /// <summary>
        /// Gets the full path location the application resides.
        /// </summary>
        /// <value>Path and filename location of the executing assembly</value>
        public static string AppPath
        {

            get
            {
                // fix to resolve dependency on System.Windows.Form
                Assembly a = Assembly.GetExecutingAssembly();
                // Location is the full file path. Cutting it at the last backslash leaves the
                // directory, for example "C:\App\Revolution.exe" gives "C:\App\".
                return Path.GetDirectoryName(a.Location) + Path.DirectorySeparatorChar;
            }

        }

        /// <summary>
        /// Gets the EXE Name of the application as it is known to the O/S
        /// </summary>
        /// <value>The name as known to the Operating System</value>
        public static string AppEXEName
        {

            get
            {
                // This is the full path including the file name, not only the name.
                return Assembly.GetExecutingAssembly().Location;
            }

        }

        /// <summary>
        /// Gets the name of the executing assembly
        /// </summary>
        /// <value>The name of this Assembly</value>
        public static string AppName
        {

            get
            {
                return Assembly.GetExecutingAssembly().GetName().Name;
            }

        }

        /// <summary>
        /// Gets the version number of the application
        /// </summary>
        /// <value>Version of this Assembly</value>
        public static string AppVersion
        {

            get
            {
                return Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }

        }

        /// <summary>
        /// Gets application title
        /// </summary>
        /// <value>Title of this Assembly</value>
        public static string Title
        {
            get
            {
                return ((AssemblyTitleAttribute)Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false)[0]).Title;
            }
        }

        /// <summary>
        /// Gets the full path and assembly name of the executing assembly
        /// </summary>
        /// <value>Path and filename of the executing assembly</value>
        public static string CodeBase
        {
            get
            {
                return Assembly.GetExecutingAssembly().CodeBase;
            }
        }

        /// <summary>
        /// Gets the copyright information stored in the application.
        /// </summary>
        /// <value>Copyright information of this Assembly</value>
        public static string Copyright
        {

            get
            {
                return ((AssemblyCopyrightAttribute)Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false)[0]).Copyright;
            }

        }

        /// <summary>
        /// Gets the company that made this application
        /// </summary>
        /// <value>Company information of this Assembly</value>
        public static string Company
        {

            get
            {
                return ((AssemblyCompanyAttribute)Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false)[0]).Company;
            }

        }

        /// <summary>
        /// Gets description information embedded within the assemblies meta-data.
        /// </summary>
        /// <value>Description information of this Assembly</value>
        public static string Description
        {

            get
            {
                return ((AssemblyDescriptionAttribute)Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false)[0]).Description;
            }

        }

        /// <summary>
        /// Gets product name embedded in the executing assemblies meta-data
        /// </summary>
        /// <value>Name of the reporting assembly</value>
        public static string Product
        {

            get
            {
                return ((AssemblyProductAttribute)Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false)[0]).Product;
            }

        }

    }

}
