// From 064_EVTADORRevolutionrev1280v308/src/Support.cs, namespace renamed.
using System;
using System.Reflection;
using System.ComponentModel;
using System.Collections.Generic;

namespace EVTADOR.Revolution.rev882d.v1
{
    /// <summary>
    /// Static helpers only; the private constructor blocks instances.
    /// </summary>
    public class Support
    {
        #region Constructor

        private Support()
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Ensures the path ends with one backslash, for example "C:\App" gives "C:\App\". A null
        /// argument throws.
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

        /// <summary>
        /// Returns the [Description] text of an enum value, or its name if it has none. If the
        /// value matches no named member, as with combined flags, GetField returns null and the
        /// call throws.
        /// </summary>
        public static string GetEnumDescription(System.Enum value)
        {
            var enumAttribute = (DescriptionAttribute[])
                value.GetType().
                GetField(value.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (enumAttribute != null && enumAttribute.Length > 0)
                return enumAttribute[0].Description;
            return value.ToString();
        }

        /// <summary>
        /// T must be an enum type, or Enum.GetValues throws. The list follows the enum's declared
        /// value order.
        /// </summary>
        public static List<string> GetEnumList<T>()
        {
            var enumType = typeof(T);
            var list = new List<string>();
            foreach (var val in Enum.GetValues(enumType))
                list.Add(GetEnumDescription((System.Enum)val));
            return list;
        }
        #endregion

        #region properties

        /// <summary>
        /// Folder of the executing assembly, with a trailing backslash. It is cut at the last
        /// backslash, so a location without one would throw.
        /// </summary>
        public static string AppPath
        {
            get
            {
                Assembly asm = Assembly.GetExecutingAssembly();
                return AddFinalSlash(System.IO.Path.GetDirectoryName(asm.Location));
            }
        }

        /// <summary>
        /// All four version parts are always present, for example 3.8.0.0.
        /// </summary>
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
