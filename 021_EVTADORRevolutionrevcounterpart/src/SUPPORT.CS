using System;
using System.Windows.Forms;
using System.Text;
using Microsoft.Win32;

namespace EVTADOR.Revolution.revcounterpart
{
    public class Support
    {
        private Support()
        {

        }

        public static string AddFinalSlash(string data)
        {
            if (!data.EndsWith("\\"))
            {
                data += "\\";
                return data;
            }
            else
                return data;
        }
        public static string AppPath
        {
            get
            {
                System.Reflection.Assembly oApplication;
                //This retrieves the name of the current application
                oApplication = System.Reflection.Assembly.GetExecutingAssembly();

                //strip off the filename from the location path
                return (AddFinalSlash(System.IO.Path.GetDirectoryName(oApplication.Location)));				
            }
        }
        public static string AppVersion
        {
            get
            {
                StringBuilder sVersion = new StringBuilder();

                System.Reflection.AssemblyName oName = System.Reflection.Assembly.GetExecutingAssembly().GetName();

                sVersion.Append(oName.Version.Major);
                sVersion.Append(".");
                sVersion.Append(oName.Version.Minor);
                sVersion.Append(".");
                sVersion.Append(oName.Version.Build);
                sVersion.Append(".");
                sVersion.Append(oName.Version.Revision);

                return sVersion.ToString();
            }
        }
        public static string AppEXEName
        {
            get
            {
                return(System.Reflection.Assembly.GetExecutingAssembly().Location);
            }
        }
    }
}
