using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Reflection;
using System.ComponentModel;

namespace EVTADOR.Revolution.rev1280.v301
{
  public class Support
  {
    #region Constructor
    /// <summary>
    /// Private so the class is used only through its static members.
    /// </summary>
    private Support()
    {
    }
    #endregion

    #region Public Static Methods
    /// <summary>
    /// Appends a backslash only when missing, so the result ends with exactly one added; e.g.
    /// "C:\App" gives "C:\App\" and "C:\App\" is unchanged. Throws on null.
    /// </summary>
    public static string AddFinalSlash(string data)
    {
      if (!data.EndsWith(@"\"))
      {
        data += @"\";
        return data;
      }
      else
      {
        return data;
      }
    }

    /// <summary>
    /// Retrieves a string value (normally intended for creating a drop down list) for use with an enum declaration.
    /// If no  description exists for a particular field, we simply return tostring
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public static string GetEnumDescription(Enum value)
    {
        // Reads the DescriptionAttribute of the enum field named by the value; GetField returns
        // null for a value with no named field, such as a combined flags value.
        DescriptionAttribute[] attributes = (DescriptionAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);
        if (attributes != null && attributes.Length > 0)
        {
            return attributes[0].Description;
        }
        else
        {
            // Falls back to the field name when no description is set.
            return value.ToString();
        }
    }

    /// <summary>
    /// Provides a list of items from within an enum.
    /// </summary>
    /// <typeparam name="T">The type of enum</typeparam>
    /// <returns>A list of strings that contain the full enumlist of the enum</returns>
    public static List<string> GetEnumList<T>()
    {
        // T must be an enum type, or Enum.GetValues throws ArgumentException.
        Type enumtype = typeof(T);
        var values = new List<string>();
        // Values come in ascending numeric order, so the list order follows the underlying values
        // rather than declaration order.
        foreach (var field in Enum.GetValues(enumtype))
        {
            values.Add(GetEnumDescription((Enum)field));
        }
        return values;
    }
    #endregion
    #region Properties
    public static string AppPath
    {
      get
      {
        Assembly myAssembly;
        myAssembly = Assembly.GetExecutingAssembly();
        // Strips the file name from the assembly location to get its folder with a trailing
        // backslash, e.g. "C:\App\Tool.exe" gives "C:\App\".
        return AddFinalSlash(myAssembly.Location.Substring(0, myAssembly.Location.LastIndexOf(@"\")));
      }
    }

    public static string AppVersion
    {
      get
      {
        StringBuilder strValue = new StringBuilder();
        AssemblyName CA = Assembly.GetExecutingAssembly().GetName();
        strValue.Append(CA.Version.Major);
        strValue.Append(".");
        strValue.Append(CA.Version.Minor);
        strValue.Append(".");
        strValue.Append(CA.Version.Build);
        strValue.Append(".");
        strValue.Append(CA.Version.Revision);
        return strValue.ToString();
      }
    }
    public static string AppEXEName
    {
      get
      {
        // Full path of the executing assembly file, including its name.
        return Assembly.GetExecutingAssembly().Location;
      }
    }
    #endregion
  }
}
