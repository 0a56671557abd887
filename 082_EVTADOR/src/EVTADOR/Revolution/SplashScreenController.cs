/*
 * A static helper that shows a SplashForm modally on its own background thread and later closes it
 * from another thread. Show stores the form and timeout in static fields that ShowForm reads on
 * the new thread. Hide then marshals the close onto the splash thread through Invoke.
 */
using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using System.Reflection;
using log4net;

namespace EVTADOR.Revolution {
	public class SplashScreenController {

		private static Thread m_splashThread;
		private static SplashForm m_splashForm;

		private static int m_maxDisplayTime;

		private static readonly ILog m_logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		private SplashScreenController() { }

		private static void ShowForm() {
			if (m_logger.IsInfoEnabled) m_logger.Info("Entering ShowForm");
			try {
				m_splashForm.MaximumDisplayTime = m_maxDisplayTime;
				m_splashForm.TopMost = true;
				m_splashForm.ShowDialog();
			}
			finally {
				if (m_logger.IsInfoEnabled) m_logger.Info("Exiting ShowForm");
			}
		}

		public static void Show(ref SplashForm splashScreen, int MaxDisplayTime) {
			if (m_logger.IsInfoEnabled) m_logger.Info("Entering Show");
			try {
				
				// Only one Show is allowed per process: m_splashThread is set below and nothing in
				// this class resets it, so any later call throws.
				if (!(m_splashThread == null)) {
					throw new InvalidOperationException("The splash screen is already visible.");
				}

				m_splashThread = new Thread(new ThreadStart(ShowForm));
				m_splashThread.Name = "SplashScreenWorker";
				// Marked as a background thread so that it does not keep the process alive after
				// the foreground threads exit.
				m_splashThread.IsBackground = true;
				
				// Both fields are assigned before Start, so ShowForm on the new thread reads the
				// values set here.
				m_splashForm = splashScreen;
				m_maxDisplayTime = MaxDisplayTime;
				
				m_splashThread.Start();

			}
			finally {
				if (m_logger.IsInfoEnabled) m_logger.Info("Exiting Show");
			}
		}

		public static void Hide() {
			if (m_logger.IsInfoEnabled) m_logger.Info("Entering Hide");
			try {
				MethodInvoker method = new MethodInvoker(m_splashForm.HideSplashScreen);

				try {
					// Invoke blocks until HideSplashScreen has run on the thread that owns the
					// form.
					m_splashForm.Invoke(method);
				}
				catch (Exception exc) {
					// Any exception from Invoke is recorded and then cleared at once, so Hide
					// still clears the form reference afterwards.
					ProjectData.SetProjectError(exc);
					ProjectData.ClearProjectError();
				}

				m_splashForm = null;
			}
			finally {
				if (m_logger.IsInfoEnabled) m_logger.Info("Exiting Hide");
			}
		}		
	}
}
