/*
 * Abstracts WPF message boxes: one overload returns the user's MessageBoxResult, the other returns
 * nothing.
 */
using System.Windows;

namespace EVTADOR.Windows.Wpf.Services
{
    public interface IMessageBoxService
    {
        MessageBoxResult Show(string message, string caption, MessageBoxButton button, MessageBoxImage image);
        void Show(string message, string caption);
    }
}
