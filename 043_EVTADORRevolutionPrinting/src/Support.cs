using System;
using System.Linq;
using System.Reflection;
using log4net;
using Microsoft.VisualBasic;

namespace EVTADOR.Revolution.Printing
{
    /// <summary>
    /// General support for the print object
    /// </summary>
    internal class Support
    {
        /// <summary>Temperary log object</summary>
        private static readonly ILog m_logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>Disable constructor</summary>
        private Support() { }
        /// <summary>
        /// Adds the final \ when needed
        /// </summary>
        /// <param name="Path">The value to add the final \ to</param>
        /// <returns>Returns the path with a final \</returns>
        public static string AddFinalSlash(string Path)
        {
            // Path must not be null, or EndsWith throws NullReferenceException. An empty string
            // comes back as a single backslash.
            if (m_logger.IsInfoEnabled) { m_logger.Info("Entering AddFinalSlash"); }
            try
            {
                //If the last char is already a \ return it otherwise add one
                if (Path.EndsWith("\\"))
                {
                    return Path;
                }
                // Only a backslash counts as a trailing separator, so a path ending in a forward
                // slash still gets a backslash added.
                return Path + "\\";
            }
            finally
            {
                if (m_logger.IsInfoEnabled) { m_logger.Info("Exiting AddFinalSlash"); }
            }
        }
        /// <summary>
        /// Filters a keypress event to numeric characters
        /// </summary>
        /// <param name="KeyChar">The value to check for numeric</param>
        /// <returns>Returns true if the character is not numeric</returns>
        public static bool FilterKeyPressNumeric(char KeyChar)
        {
            // Defaults to the looser filter that also accepts signs and the decimal point.
            if (m_logger.IsInfoEnabled) { m_logger.Info("Entering FilterKeyPressNumeric"); }
            try
            {
                return FilterKeyPressNumeric(KeyChar, false);
            }
            finally
            {
                if (m_logger.IsInfoEnabled) { m_logger.Info("Exiting FilterKeyPressNumeric"); }
            }
        }
        /// <summary>
        /// Filters a keypress event to numeric characters
        /// </summary>
        /// <param name="KeyChar">The value to check for numeric</param>
        /// <param name="IntegerOnly">Tells the system that only integers are allowed, match double not checked if true</param>
        /// <returns>Returns true if the character is not numeric</returns>
        public static bool FilterKeyPressNumeric(char KeyChar, bool IntegerOnly)
        {
            // The return value is inverted: true means reject the key, which suits assigning it to
            // KeyPressEventArgs.Handled.
            if (m_logger.IsInfoEnabled) { m_logger.Info("Entering FilterKeyPressNumeric"); }
            try
            {
                //If only integers are allowed then filter per that
                if (IntegerOnly)
                {
                    // Asc returns the character code, which for these keys is the plain ASCII
                    // value, so the comparisons below are on character codes.
                    int iAsc = Strings.Asc(KeyChar);
                    // Backspace is kept so the user can still delete. Any other character that is
                    // not a digit is rejected.
                    if (iAsc != 8 && (iAsc < 48 || iAsc > 57))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    //We must allow backspace and any decimals and numeric (also + and - signs)
                    switch (Strings.Asc(KeyChar))
                    {
                        // The same character can be accepted more than once, so a text such as
                        // "1..2" or "+-3" gets through. A full value still needs parsing after
                        // entry.
                        case 8:
                        case 43:
                        case 45:
                        case 46:
                        case 48:
                        case 49:
                        case 50:
                        case 51:
                        case 52:
                        case 53:
                        case 54:
                        case 55:
                        case 56:
                        case 57:
                            //We will accept the key
                            return false;
                        // Every other key is rejected, including the comma, so a locale that uses
                        // a comma as the decimal separator cannot type fractions here.
                        default:
                            //We will ignore the key
                            return true;
                    }
                }
            }
            finally
            {
                if (m_logger.IsInfoEnabled) { m_logger.Info("Exiting FilterKeyPressNumeric"); }
            }
        }
        /// <summary>
        /// Returns the path of the current program
        /// </summary>
        /// <returns>Returns the path of the current program</returns>
        public static string AppPath
        {
            // The result is the folder of the assembly that holds this class, which may differ
            // from the folder of the starting executable.
            get
            {
                Assembly oAssembly = Assembly.GetExecutingAssembly();
                // This relies on Location containing a backslash. A location without one, such as
                // an empty string, makes LastIndexOf return -1, and Substring then throws
                // ArgumentOutOfRangeException.
                return AddFinalSlash(oAssembly.Location.Substring(0, oAssembly.Location.LastIndexOf("\\")));
            }
        }
        /// <summary>
        /// Returns the name of the current program
        /// </summary>
        /// <returns>Returns the name of the current program</returns>
        public static string AppEXEName
        {
            get
            {
                // Despite its name, this returns the full path of this assembly file, not just the
                // program name.
                return (Assembly.GetExecutingAssembly().Location);
            }
        }
        /// <summary>
        /// Returns the name of the program
        /// </summary>
        /// <returns>A string containing the name of the program.</returns>
        /// <remarks>
        /// This is the name of the assembly.
        /// </remarks>
        public static string AppName
        {
            get
            {
                return Assembly.GetExecutingAssembly().GetName().Name;
            }
        }
        /// <summary>
        /// Returns the version of the program
        /// </summary>
        /// <returns>A string containing the version of the program.</returns>
        /// <remarks>
        /// This is the version specified in the AssemblyInfo file.
        /// </remarks>
        public static string AppVersion
        {
            get
            {
                // The version comes as four dot-separated numbers, for example 1.2.0.0.
                return Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
        }
        /// <summary>
        /// Returns the title of the program
        /// </summary>
        /// <returns>A string containing the title of the assembly.</returns>
        /// <remarks>
        /// This is the title specified in the AssemblyInfo file.
        /// </remarks>
        public static string Title
        {
            get
            {
                //Get the custom attributes containing the title.
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);

                //Get the first title attribute for the assembly.
                AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)(attributes[0]);

                return titleAttribute.Title;
            }
        }
        /// <summary>
        /// Returns the Codebase of the program
        /// </summary>
        /// <returns>A string with the CodeBase</returns>
        /// <remarks>
        /// This is the location the assembly was loaded from.
        /// </remarks>
        public static string CodeBase
        {
            get
            {
                // CodeBase is given as a URI, unlike the plain file path in AppEXEName.
                return Assembly.GetExecutingAssembly().CodeBase;
            }
        }
        /// <summary>
        /// Returns the Copyright of the program
        /// </summary>
        /// <returns>A string with the Copyright</returns>
        /// <remarks>
        /// This is the copyright specified in the AssemblyInfo file.
        /// </remarks>
        public static string Copyright
        {
            get
            {
                //Get the custom attributes containing the copyright.
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);

                //Get the first copyright attribute for the assembly.
                AssemblyCopyrightAttribute Attribute = (AssemblyCopyrightAttribute)(attributes[0]);

                return Attribute.Copyright;
            }
        }
        /// <summary>
        /// Returns the company info of the program
        /// </summary>
        /// <returns>A string with the company info</returns>
        /// <remarks>
        /// This is the company info specified in the AssemblyInfo file.
        /// </remarks>
        public static string Company
        {
            get
            {
                //Get the custom attributes containing the company.
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);

                //Get the first company attribute for the assembly.
                AssemblyCompanyAttribute Attribute = (AssemblyCompanyAttribute)(attributes[0]);

                return Attribute.Company;
            }
        }
        /// <summary>
        /// Returns the description of the program
        /// </summary>
        /// <returns>A string with the description</returns>
        /// <remarks>
        /// This is the description specified in the AssemblyInfo file.
        /// </remarks>
        public static string Description
        {
            get
            {
                //Get the custom attributes containing the description.
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);

                //Get the first description attribute for the assembly.
                AssemblyDescriptionAttribute Attribute = (AssemblyDescriptionAttribute)(attributes[0]);

                return Attribute.Description;
            }
        }
        /// <summary>
        /// Returns the product of the program
        /// </summary>
        /// <returns>A string with the product</returns>
        /// <remarks>
        /// This is the product specified in the AssemblyInfo file.
        /// </remarks>
        public static string Product
        {
            get
            {
                //Get the custom attributes containing the product.
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);

                //Get the first product attribute for the assembly.
                AssemblyProductAttribute Attribute = (AssemblyProductAttribute)(attributes[0]);

                return Attribute.Product;
            }
        }
    }
}
