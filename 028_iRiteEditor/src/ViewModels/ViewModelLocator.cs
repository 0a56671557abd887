/*
 * Gives XAML a single object whose properties supply view DataContexts. Each property asks the
 * global ServiceLocator for its interface on every read; the locator caches nothing.
 * ServiceLocator.Current must already be set when the first view reads a property, or resolution
 * fails. Whether two views share one view model depends on the container's registration, not on
 * this class. The four settings pages, for example, edit the same settings only if
 * IProgramSettings resolves to one instance.
 */
using Microsoft.Practices.ServiceLocation;
using iRiteEditor.ViewModels.ProgramSettings;

namespace iRiteEditor.ViewModels
{
    /// <summary>
    /// The Locator resource (App.xaml) the views take their DataContext from: each property resolves
    /// its view model from the container the Bootstrapper built, with that registration's lifetime.
    /// </summary>
    public class ViewModelLocator
    {
        private static T Get<T>()
        {
            // GetInstance throws an ActivationException when the type cannot be resolved, so a
            // missing registration shows up as a binding-time failure.
            return ServiceLocator.Current.GetInstance<T>();
        }

        /// <summary>
        /// Reading the same property twice resolves twice. Under a per-call registration, two
        /// controls bound to one property get two separate objects.
        /// </summary>
        public IMainWindowViewModel MainWindowViewModel { get { return Get<IMainWindowViewModel>(); } }
        public IRibbonControlViewModel RibbonControlViewModel { get { return Get<IRibbonControlViewModel>(); } }
        public IDockManagerViewModel DockManagerViewModel { get { return Get<IDockManagerViewModel>(); } }
        public IDocumentControlViewModel DocumentControlViewModel { get { return Get<IDocumentControlViewModel>(); } }
        public IProjectControlViewModel ProjectControlViewModel { get { return Get<IProjectControlViewModel>(); } }
        public IErrorListControlViewModel ErrorListControlViewModel { get { return Get<IErrorListControlViewModel>(); } }
        public IFindInFileResultsControlViewModel FindInFileResultsControlViewModel { get { return Get<IFindInFileResultsControlViewModel>(); } }
        public IOutputResultsViewModel OutputResultsViewModel { get { return Get<IOutputResultsViewModel>(); } }
        public IGoToLineDialogViewModel GoToLineDialogViewModel { get { return Get<IGoToLineDialogViewModel>(); } }
        public IFindDialogViewModel FindDialogViewModel { get { return Get<IFindDialogViewModel>(); } }
        public IFindReplaceDialogViewModel FindReplaceDialogViewModel { get { return Get<IFindReplaceDialogViewModel>(); } }
        public IFindInFilesDialogViewModel FindInFilesDialogViewModel { get { return Get<IFindInFilesDialogViewModel>(); } }
        public IProjectSettingsDialogViewModel ProjectSettingsDialogViewModel { get { return Get<IProjectSettingsDialogViewModel>(); } }
        public IProgramSettingsDialogViewModel ProgramSettingsDialogViewModel { get { return Get<IProgramSettingsDialogViewModel>(); } }
        public IDownloadDialogViewModel DownloadDialogViewModel { get { return Get<IDownloadDialogViewModel>(); } }
        public IThemeSettingsViewModel ThemeSettingsViewModel { get { return Get<IThemeSettingsViewModel>(); } }
        public IFontAndColorSettingsViewModel FontAndColorSettingsViewModel { get { return Get<IFontAndColorSettingsViewModel>(); } }
        public ITabsMarginSettingsViewModel TabsMarginSettingsViewModel { get { return Get<ITabsMarginSettingsViewModel>(); } }
        public ICommunicationSettingsViewModel CommunicationSettingsViewModel { get { return Get<ICommunicationSettingsViewModel>(); } }
    }
}
