using System;
using System.Linq;
using System.Text;
using System.Reflection;
 
namespace EVTADOR.Revolution.rev882is.v2
{
    /// <summary>
    /// Path and version details are read from the assembly this code is compiled into, so they
    /// describe the plug-in's own library rather than the host application that loads it.
    /// </summary>
    public static class Support
    {
        public static String AddFinalSlash(String data)
        {
            // A path already ending in a backslash is returned unchanged, so calling this twice
            // never doubles the separator.
            if (!data.EndsWith("\\"))
            {
                data += "\\";
                return data;
            } else
                return data;
        }   

		// retrieve the application path to this plugin
        public static String AppPath 
        { 
            get 
            { 
                Assembly _ass = Assembly.GetExecutingAssembly();
                // The assembly's folder with a final backslash, so "C:\Plugins\x.dll" becomes
                // "C:\Plugins\" (and a path cut with / under Mono keeps its folder).
                return AddFinalSlash(System.IO.Path.GetDirectoryName(_ass.Location)); 
            } 
        }

		// retrieve the software version (calculated based on the plugin dll)
        public static String AppVersion 
        { 
            get 
            {
                StringBuilder _builder = new StringBuilder();

                AssemblyName _an = Assembly.GetExecutingAssembly().GetName();
                _builder.Append(_an.Version.Major);
                _builder.Append(".");
                _builder.Append(_an.Version.Minor);
                _builder.Append(".");
                _builder.Append(_an.Version.Build);
                _builder.Append(".");
                _builder.Append(_an.Version.Revision);

                return _builder.ToString();
            } 
        } 

		// retrieve the full path of the plugin dll
        public static String AppEXEName 
        { 
            get { return Assembly.GetExecutingAssembly().Location; } 
        } 
    }
}
