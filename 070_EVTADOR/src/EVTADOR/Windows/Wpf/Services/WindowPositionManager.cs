/*
 * Tracks windows whose placement should persist between runs. Registering a window restores its
 * saved position from the default file, or centers it when nothing usable is stored. The window's
 * Closing event then saves its position back, removes it from the list and unhooks the handler.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;

namespace EVTADOR.Windows.Wpf.Services
{
    /// <summary>
    /// WindowPositionManager
    /// </summary>
    public class WindowPositionManager : IWindowPositionManager
    {
        /// <summary>
        /// WindowPositionManager constructor.
        /// </summary>
        public WindowPositionManager()
        {
            _windows = new List<Window>();
        }

        private static List<Window> _windows;

        #region Constants, embedded Types

        #endregion

        #region Variables

        #endregion

        #region Delegates, events

        #endregion

        #region Properties

        #endregion

        /// <summary>
        /// window_Closing private method.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">CancelEventArgs</param>
        private void window_Closing(object sender, CancelEventArgs e)
        {
            Window window = sender as Window;
            if (window != null)
            {
                // The position is saved during Closing, while the window is still open, to the
                // default windowpos.xml file.
                WindowPosition.SaveForm(window);
                _windows.Remove(window);
                window.Closing -= window_Closing;
            }
        }

        /// <summary>
        /// RegisterForm public method.
        /// </summary>
        /// <param name="window">Window</param>
        public void RegisterForm(Window window)
        {
            // Manual startup makes WPF honor the Top and Left set by RestoreForm or CenterForm
            // instead of positioning the window itself.
            window.WindowStartupLocation = WindowStartupLocation.Manual;
            window.Closing += window_Closing;
            _windows.Add(window);
            if (!WindowPosition.RestoreForm(window))
            {
                WindowPosition.CenterForm(window);
            }
        }
    }
}
