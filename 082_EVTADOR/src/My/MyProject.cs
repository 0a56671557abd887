using System.Windows.Forms;
using Microsoft.VisualBasic.ApplicationServices;
using Microsoft.VisualBasic.Devices;

// Revolution
//  Name: MyProject.cs
//
// The parts of the VB.NET My framework the code calls (a C# build does not generate them):
// My.MyProject.Forms (default form instances), My.MyProject.Computer and My.MyProject.Application
// (the shutdown event MySettings uses to auto-save).

namespace EVTADOR.Revolution.My
{
    internal static class MyProject
    {
        private static readonly MyForms m_forms = new MyForms();
        private static readonly Computer m_computer = new Computer();
        private static readonly MyApplication m_application = new MyApplication();

        internal static MyForms Forms
        {
            get { return m_forms; }
        }

        internal static Computer Computer
        {
            get { return m_computer; }
        }

        internal static MyApplication Application
        {
            get { return m_application; }
        }

        /// <summary>
        /// Default instances: a form that was closed and disposed is created anew on next use.
        /// </summary>
        internal sealed class MyForms
        {
            private LoadingPleaseWait m_LoadingPleaseWait;

            internal LoadingPleaseWait LoadingPleaseWait
            {
                get
                {
                    if (m_LoadingPleaseWait == null || m_LoadingPleaseWait.IsDisposed)
                        m_LoadingPleaseWait = new LoadingPleaseWait();
                    return m_LoadingPleaseWait;
                }
            }
        }

        internal sealed class MyApplication
        {
            internal MyApplication()
            {
                System.Windows.Forms.Application.ApplicationExit += (sender, e) =>
                {
                    if (Shutdown != null)
                        Shutdown(sender, e);
                };
            }

            internal bool SaveMySettingsOnExit
            {
                get { return true; }
            }

            internal event ShutdownEventHandler Shutdown;
        }
    }
}
