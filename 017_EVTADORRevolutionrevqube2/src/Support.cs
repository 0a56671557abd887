// From 020_EVTADORRevolutionrev1280v304/src/Support.cs (as the rev1280 cyleDex model takes it), namespace renamed.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using System.Reflection;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Xml.Schema;

namespace EVTADOR.Revolution.revqube2
{
	/// <summary>
	/// Support for working within the Indicator environment.
	/// </summary>
    public class Support
    {
        /// <summary>
        /// The private constructor keeps this a static helper class with no instances.
        /// </summary>
        private Support()
        {
        }

        #region String Support

        /// <summary>
        /// Throws on null. A string that already ends in a backslash is returned unchanged, so the
        /// call is idempotent: "C:\\App" and "C:\\App\\" both give "C:\\App\\".
        /// </summary>
        public static string AddFinalSlash(string data)
        {
            if (data.EndsWith("\\") == false)
            {
                data += @"\";
                return data;
            }
            else
            {
                return data;
            }

        }       

        #endregion String Support

        #region Enum Support

        /// <summary>
        /// Get the description for a an Enum.  Note that you must decorate your Enum with the System.ComponentModel DescriptionAttribute!
        /// </summary>
        /// <param name="value">The Enum value.</param>
        /// <returns>A description.</returns>
        public static string GetEnumDescription(Enum value)
        {

            // GetField fails for values with no declared name, such as combined flags or undefined
            // numbers cast to the enum; ToString then yields a number or a list and GetField
            // returns null.
            DescriptionAttribute[] attributes = (DescriptionAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);

            // Falls back to the member name when no DescriptionAttribute is present.
            return attributes.Length > 0 ? attributes[0].Description : value.ToString();

        }

        /// <summary>
        /// Get a List of strings representing the values of a given Enum type
        /// </summary>
        public static List<String> GetEnumList<T>()
        {
            // T is expected to be an enum type; Enum.GetValues throws ArgumentException otherwise.
            // Values come in ascending order of their underlying value, and aliases with the same
            // value give repeated entries.
            Type enumType = typeof(T); 
            List<String> enumNames = new List<string>(); 
            foreach (object o in Enum.GetValues(enumType)) 
            { 
                enumNames.Add(GetEnumDescription((Enum)o)); 
            } 
            return enumNames; 
        }

        #endregion Enum Support

        #region general support
        /// <summary>
        /// path of the dcuu
        /// </summary>

        public static string AppPath
        {
            get
            {
                Assembly oExecutingAssembly = Assembly.GetExecutingAssembly();
                string sfullPath = oExecutingAssembly.Location;
                // Takes the directory part of the assembly location and ensures a trailing
                // backslash. For example, "C:\\App\\x.exe" gives "C:\\App\\".
                return (AddFinalSlash(System.IO.Path.GetDirectoryName(sfullPath)));
            }

        }

        /// <summary>
        /// version of the dcuu
        /// </summary>
        public static string AppVersion
        {
            get
            {
                StringBuilder sbldr = new StringBuilder();
                AssemblyName appName = Assembly.GetExecutingAssembly().GetName();
                // Always four parts. An unset build or revision part is -1 in System.Version, so
                // "1.2" would show as "1.2.-1.-1".
                sbldr.Append(appName.Version.Major);
                sbldr.Append(".");
                sbldr.Append(appName.Version.Minor);
                sbldr.Append(".");
                sbldr.Append(appName.Version.Build);
                sbldr.Append(".");
                sbldr.Append(appName.Version.Revision);

                return sbldr.ToString();
            }

        }
        /// <summary>
        /// exe name of the dcuu
        /// </summary>
        public static string AppEXEName
        {
            get
            {
                // Returns the full path of the executing assembly, not just the file name.
                return Assembly.GetExecutingAssembly().Location;
            }
}
        #endregion general support

    }
}
