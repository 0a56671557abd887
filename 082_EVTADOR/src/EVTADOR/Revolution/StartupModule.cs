using System;
using System.Security;
using System.Security.Permissions;

// Revolution
//  Name: StartupModule.cs
//
// This module is provided as the instance to start-up execution with and is in charge
// of anything that must execute before the application can initialize.

namespace EVTADOR.Revolution
{
    using System.Diagnostics;
    using System.Reflection;
    using System.Windows.Forms;
    using System.Threading;
    using log4net;
    using EVTADOR.Windows.Forms;

    /// <summary>
    /// Runs before anything else in the application, so the trust check and error handlers are in
    /// place before any form exists.
    /// </summary>
    internal static class StartupModule
    {
        private static readonly ILog m_logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        [STAThread()]
        public static void Main()
        {
            try
            {
                // first demand the needed permissions (full trust)
                PermissionSet ps = new PermissionSet(PermissionState.Unrestricted);
                // Throws SecurityException unless the process has full trust; the outer catch
                // reports it and exits with code 1 before any UI is created.
                ps.Demand();

                // set default UI settings (copied from VB.NET MyApplication)
                Application.EnableVisualStyles();
                // This must be called before the first window is created, or Windows Forms throws
                // InvalidOperationException.
                Application.SetCompatibleTextRenderingDefault(false);

                // register our unhandled exception handler
                Application.ThreadException += OnGuiUnhandedException;
                // Both handlers are registered before the splash and main forms. ThreadException
                // covers UI thread errors and UnhandledException covers other threads, so every
                // path ends in HandleUnhandledException.
                AppDomain.CurrentDomain.UnhandledException += OnUnhandledException;
                Thread.CurrentThread.Name = "Main UI Thread";

                // load the splash screen
                SplashForm splashForm = new SplashForm();
                // A splash screen failure is only logged, and startup goes on to the main form.
                try
                {
                    splashForm.StatusLocation = new System.Drawing.Rectangle(184, 153, 300, 20);
                    splashForm.SetStatus(string.Format(Revolution.My.Resources.Resources.VersionX0X1, Microsoft.VisualBasic.Strings.Space(1), Support.AppVersion));
                    // poll for preference change interval and use in display call
                    SplashScreenController.Show(splashForm, Revolution.My.MySettingsProperty.Settings.SplashScreenTime);
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.WriteLine(ex.ToString());
                    if (m_logger.IsErrorEnabled)
                    {
                        m_logger.Error(ex);
                    }
                }

                try
                {
                    // load the main form
                    Application.Run(new MainForm());
                }
                catch (Exception ex)
                {
                    // Exceptions that escape the message loop get the same fatal report and exit
                    // code 1 as the event handlers.
                    HandleUnhandledException(ex);
                }

                Application.Exit();
            }
            catch (System.Security.SecurityException se)
            {
                try
                {
                    m_logger.Error(se);
                    // I don't think this will ever display! :(
                    MessageBox.Show(Revolution.My.Resources.Resources.ThisApplicationRequiresFullTrustSecurityPe, Revolution.My.Resources.Resources.SecurityError1, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(Revolution.My.Resources.Resources.ThisApplicationRequiresFullTrustSecurityPe);
                }
                // Exit code 1 marks the trust failure, whether or not the message box could be
                // shown.
                Environment.Exit(1);
            }
        }

        private static void OnGuiUnhandedException(object sender, ThreadExceptionEventArgs e)
        {
            HandleUnhandledException(e.Exception);
        }
        private static void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // Aborted threads are not reported as fatal errors.
            if (!(e.ExceptionObject is System.Threading.ThreadAbortException))
            {
                HandleUnhandledException(e.ExceptionObject);
            }
        }

        /// <summary>
        /// Takes object because UnhandledExceptionEventArgs.ExceptionObject is not guaranteed to be
        /// an Exception. Every path ends in Environment.Exit(1).
        /// </summary>
        private static void HandleUnhandledException(object o)
        {
            try
            {
                // why all this extra stuff, because there didn't seem to be another way to get this
                // before .NET 3.0, maybe StackTrace exists, but in the exceptions we received before
                // it was not in it, even thought it was passed to us in the exception object
                Exception ex = null;
                if (o is Exception)
                {
                    ex = (Exception)o;
                }

                if (ex != null)
                {
                    // The resource format receives '\r' as argument 0, the message as 1 and the
                    // stack trace as 2.
                    string message = string.Format(Revolution.My.Resources.Resources.AnErrorHasOccuredX0X0X1X0X0X2, '\r', ex.Message, ex.StackTrace);
                    if (m_logger.IsFatalEnabled)
                    {
                        m_logger.Fatal(message, ex);
                    }
                    System.Diagnostics.Trace.WriteLine(ex.ToString());
                    // Logging and tracing come before the modal box, so the record exists even if
                    // the user never closes it.
                    MessageBox.Show(message, Revolution.My.Resources.Resources.ApplicationError1, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    Environment.Exit(1);
                }
                else
                {
                    string message = string.Format(Revolution.My.Resources.Resources.AnErrorHasOccuredX0X0X1X0X0X2, '\r', ex.GetType(), ex.ToString());
                    if (m_logger.IsFatalEnabled)
                    {
                        m_logger.Fatal(message, ex);
                    }
                    Console.WriteLine("Exception = " + o.GetType().ToString());
                    Console.WriteLine("FullText = " + o.ToString());
                    Environment.Exit(1);
                }
            }
            catch (Exception ex)
            {
                // The finally guarantees termination even if showing the box or logging throws
                // again.
                try
                {
                    MessageBox.Show(Revolution.My.Resources.Resources.TheApplicationWillBeTerminated, Revolution.My.Resources.Resources.FatalError, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    if (m_logger.IsFatalEnabled)
                    {
                        m_logger.Fatal("Fatal Error: The application will be terminated.");
                    }
                }
                finally
                {
                    Environment.Exit(1);
                }
            }
        }
    }

}
