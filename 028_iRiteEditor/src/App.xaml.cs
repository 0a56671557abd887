using System.Windows;
using Microsoft.Practices.ServiceLocation;
using iRiteEditor.Models.Settings;
using iRiteEditor.Views;

namespace iRiteEditor
{
    /// <summary>
    /// The start: builds the container through the Bootstrapper, hands it to the service locator the
    /// Locator resource reads, loads the program settings and shows the main window. The container
    /// is disposed at exit.
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            ServiceLocator.SetLocatorProvider(Bootstrapper.Initialize);
            ServiceLocator.Current.GetInstance<IProgramSettings>().Load();
            MainWindow = ServiceLocator.Current.GetInstance<MainWindow>();
            MainWindow.Show();
        }

        protected override void OnExit(ExitEventArgs e)
        {
            Bootstrapper.CleanUp();
            base.OnExit(e);
        }
    }
}
