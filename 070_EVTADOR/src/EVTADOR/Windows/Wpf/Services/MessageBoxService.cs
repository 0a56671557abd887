using System.Windows;

namespace EVTADOR.Windows.Wpf.Services
{
    /// <summary>
    /// MessageBoxService
    /// </summary>
    public class MessageBoxService : IMessageBoxService
    {
        /// <summary>
        /// MessageBoxService constructor.
        /// </summary>
        public MessageBoxService()
        {
        }
        #region Constants, embedded Types

        #endregion

        #region Variables

        #endregion

        #region Delegates, events

        #endregion

        #region Properties

        #endregion

        /// <summary>
        /// The Show method.
        /// </summary>
        /// <param name="message">string</param>
        /// <param name="caption">string</param>
        /// <param name="button">MessageBoxButton</param>
        /// <param name="image">MessageBoxImage</param>
        /// <returns>MessageBoxResult</returns>
        public MessageBoxResult Show(string message, string caption, MessageBoxButton button, MessageBoxImage image)
        {
            // Returns the user's choice so callers can act on buttons other than OK.
            return MessageBox.Show(message, caption, button, image);
        }

        /// <summary>
        /// The Show method.
        /// </summary>
        /// <param name="message">string</param>
        /// <param name="caption">string</param>
        public void Show(string message, string caption)
        {
            // OK-only box; the result is discarded.
            MessageBox.Show(message, caption, MessageBoxButton.OK);
        }
    }
}
