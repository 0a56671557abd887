using System;
using System.Reflection;
using Microsoft.VisualBasic;
using log4net;

namespace EVTADOR.Revolution.Updates
{
    /// <summary>
    /// Static helpers only. The private constructor prevents instances.
    /// </summary>
    internal class Support
    {
        private static readonly ILog m_logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Declarations
        /// </summary>
        private Support()
        {
        }

        /// <summary>
        /// Adds a slash to the end of a path if there isn't one already.
        /// </summary>
        /// <param name="Path"></param>
        /// <returns>Path with a slash at the end</returns>
        /// <remarks></remarks>
        public static string AddFinalSlash(string Path)
        {
            if (m_logger.IsInfoEnabled) { m_logger.Info("Entering AddFinalSlash"); }
            try
            {
                if (!Path.EndsWith("\\"))
                {
                    return Path + "\\";
                }
                else  {
                    return Path;
                }
            }
            finally
            {
                if (m_logger.IsInfoEnabled) { m_logger.Info("Exiting AddFinalSlash"); }
            }
        }


        /// <summary>
        /// This function is used to filter key presses on numeric fields allowing
        /// just the numeric characters to be entered.
        /// </summary>
        /// <param name="KeyChar">character to check</param>
        /// <returns>True if character is numeric, false otherwise.</returns>
        /// <remarks></remarks>
        public static bool FilterKeyPressNumeric(char KeyChar)
        {
            if (m_logger.IsInfoEnabled) { m_logger.Info("Entering FilterKeyPressNumeric"); }
            try
            {
                // Defaults to allowing decimal and signed numbers.
                return Support.FilterKeyPressNumeric(KeyChar, false);
            }
            finally
            {
                if (m_logger.IsInfoEnabled) { m_logger.Info("Exiting FilterKeyPressNumeric"); }
            }
        }


        /// <summary>
        /// This function is used to filter key presses on numeric fields allowing
        /// just the numeric characters to be entered.
        /// </summary>
        /// <param name="KeyChar">character to check</param>
        /// <param name="IntegerOnly">Indicates whether to allow only integers or all numbers</param>
        /// <returns>True if character is numeric, false otherwise.</returns>
        /// <remarks></remarks>
        public static bool FilterKeyPressNumeric(char KeyChar, bool IntegerOnly)
        {
            if (m_logger.IsInfoEnabled) { m_logger.Info("Entering FilterKeyPressNumeric"); }
            try
            {
                // The result is reversed from a plain "is numeric" test: true means reject the
                // key. It can be assigned straight to KeyPressEventArgs.Handled.
                if (IntegerOnly)
                {
                    int iKeyAscii = Strings.Asc(KeyChar);
                    // 8 is backspace and 48 to 57 are '0' to '9'. Strings.Asc uses the ANSI code
                    // page, but codes below 128 match ASCII.
                    if (iKeyAscii == 8 || iKeyAscii >= 48 && iKeyAscii <= 57)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    int iKeyAscii = Strings.Asc(KeyChar);
                    switch (iKeyAscii)
                    {
                        // Each key is judged alone. '+', '-' and '.' are accepted at any position
                        // and any number of times, and only '.' counts as a decimal point,
                        // whatever the culture.
                        case 8:
                        // backspace
                        case 43:
                        // +
                        case 45:
                        // -
                        case 46:
                            // .
                            return false;
                        default:
                            // 0 - 9
                            if (iKeyAscii >= 48 && iKeyAscii <= 57)
                            {
                                return false;
                            }
                            else
                            {
                                return true;
                            }
                    }
                }
            }
            finally
            {
                if (m_logger.IsInfoEnabled) {m_logger.Info("Exiting FilterKeyPressNumeric"); }
            }
        }
        // FilterKeyPressNumeric

        /// <summary>
        /// Returns the assembyl path.
        /// </summary>
        public static string AppPath
        {
            get
            {
                // GetExecutingAssembly is this library, not the host program. The path, name and
                // version properties describe this assembly.
                Assembly Asm = Assembly.GetExecutingAssembly();
                // Example: "C:\App\Lib.dll" gives "C:\App\". An empty Location gives LastIndexOf
                // -1, and Substring throws ArgumentOutOfRangeException.
                return Support.AddFinalSlash(Asm.Location.Substring(0, Asm.Location.LastIndexOf("\\")));
            }
        }

        /// <summary>
        /// Returns the executable path.
        /// </summary>
        public static string AppEXEName
        {
            get
            {
                Assembly Asm = Assembly.GetExecutingAssembly();
                return Asm.Location;
            }
        }

        /// <summary>
        /// Returns the executable name.
        /// </summary>
        public static string AppName
        {
            get
            {
                AssemblyName AsmName = Assembly.GetExecutingAssembly().GetName();
                return AsmName.Name;
            }
        }

        /// <summary>
        /// Returns the executable version.
        /// </summary>
        public static string AppVersion
        {
            get
            {
                Version m_Version = Assembly.GetExecutingAssembly().GetName().Version;
                return m_Version.ToString();
            }
        }

        /// <summary>
        /// Get the application title.
        /// </summary>
        public static string Title
        {
            get
            {
                AssemblyTitleAttribute Att = (AssemblyTitleAttribute)Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false)[0];
                return Att.Title;
            }
        }

        /// <summary>
        /// Get the applicaiton's code base.
        /// </summary>
        public static string CodeBase
        {
            get
            {
                return Assembly.GetExecutingAssembly().CodeBase;
            }
        }

        /// <summary>
        /// Get the application copyright.
        /// </summary>
        public static string Copyright
        {
            get
            {
                AssemblyCopyrightAttribute Att = (AssemblyCopyrightAttribute)Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false)[0];
                return Att.Copyright;
            }
        }

        /// <summary>
        /// Get the application company.
        /// </summary>
        public static string Company
        {
            get
            {
                AssemblyCompanyAttribute Att = (AssemblyCompanyAttribute)Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false)[0];
                return Att.Company;
            }
        }

        /// <summary>
        /// Get the application description.
        /// </summary>
        public static string Description
        {
            get
            {
                AssemblyDescriptionAttribute Att = (AssemblyDescriptionAttribute)Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false)[0];
                return Att.Description;
            }
        }

        /// <summary>
        /// Get the application product.
        /// </summary>
        public static string Product
        {
            get
            {
                AssemblyProductAttribute Att = (AssemblyProductAttribute)Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false)[0];
                return Att.Product;
            }
        }
    }
}
