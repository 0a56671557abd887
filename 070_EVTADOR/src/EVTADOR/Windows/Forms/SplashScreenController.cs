/*
 * Runs one splash form on a background thread with its own modal message loop, so the main thread
 * can keep starting up. Show stores the form and the time limit and starts the thread, which
 * applies MaximumDisplayTime and calls ShowDialog. Hide asks the form to close on that thread,
 * clears the form reference and waits for the thread to end. SetStatusMessage forwards to the form
 * only while one is set.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace EVTADOR.Windows.Forms
{
    public static class SplashScreenController
    {
        static Thread _splashThread;
        static SplashForm _splashForm;
        static int _maxDisplayTime;

        static void ShowForm()
        {
            if (!_splashForm.InvokeRequired)
            {
                _splashForm.MaximumDisplayTime = _maxDisplayTime;
                _splashForm.ShowDialog();

                // Hide sets _splashForm to null as the dialog ends, so it is read once here.
                _splashForm?.Refresh();

                // Pumps messages still queued for this thread after the dialog closes.
                for (int i = 0; i < 12; i++)
                {
                    Application.DoEvents();
                }
            }
            else
            {
                _splashForm.Invoke(new MethodInvoker(ShowForm));
            }
        }

        public static void Show(SplashForm splashScreen, int maxDisplayTime)
        {
            // Only one splash thread is allowed; calling Show while one is recorded throws.
            if (_splashThread != null)
            {
                throw new InvalidOperationException("The splash screen is already visible.");
            }

            _splashThread = new Thread(new ThreadStart(ShowForm));
            _splashThread.Name = "SplashScreenWorker";
            // A background thread, so it does not keep the process alive if the application exits
            // without calling Hide.
            _splashThread.IsBackground = true;

            _splashForm = splashScreen;
            _maxDisplayTime = maxDisplayTime;
            _splashThread.Start();
        }

        public static void Hide()
        {
            HideSplashInvoker d = new HideSplashInvoker(_splashForm.HideSplashScreen);

            try
            {
                // If Invoke throws, for example because the form already closed itself through its
                // timer or a click, the error is printed and Hide continues.
                _splashForm.Invoke(d);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
            }
            _splashForm = null;
            // Its thread's last message loop ends first: under Mono both threads read one X display.
            _splashThread.Join();
        }

        public static void SetStatusMessage(string message)
        {
            // Does nothing before Show or after Hide, because the form reference is null then.
            if ( _splashForm != null )
            {
                _splashForm.SetStatus( message );
            }
        }
    }
}
