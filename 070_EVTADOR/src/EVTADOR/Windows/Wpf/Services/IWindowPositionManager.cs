/*
 * Takes a WPF Window to register with a position manager.
 */
using System.Windows;

namespace EVTADOR.Windows.Wpf.Services
{
    public interface IWindowPositionManager
    {
        void RegisterForm(Window window);
    }
}
