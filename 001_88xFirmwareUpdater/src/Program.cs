using System;
using System.Windows.Forms;

namespace _88xFirmwareUpdater
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // EnableVisualStyles and SetCompatibleTextRenderingDefault must run before the first
            // form is created.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FirmwareUpdater88x());
        }
    }
}
