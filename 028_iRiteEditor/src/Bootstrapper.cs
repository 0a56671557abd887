/*
 * Builds the Unity dependency-injection container that the editor resolves its services, dialogs,
 * panels and view models from, and hands it out through a Common Service Locator adapter. On its
 * first call, Initialize runs InitializeContainer and stores the result in the static m_container
 * field. Every call, the first included, wraps that one container in a new UnityServiceLocator.
 * InitializeContainer adds the interception extensions and then maps each interface or view type
 * to an implementation and a lifetime. CleanUp disposes the container and is meant to run after
 * the last resolve. Entry and exit of each step are logged at log4net Info level.
 */
#region Using Directives

using System;
using System.Reflection;
using log4net;
using Microsoft.Practices.ServiceLocation;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Unity.InterceptionExtension;
using EVTADOR.UnityContrib;
using EVTADOR.Windows.Wpf.Services;
using Communications;
using iRiteEditor.Models.Documents;
using iRiteEditor.Models.Languages;
using iRiteEditor.Models.Margins;
using iRiteEditor.Models.Projects;
using iRiteEditor.Models.Projects.Settings;
using iRiteEditor.Models.Settings;
using iRiteEditor.ViewModels;
using iRiteEditor.ViewModels.ProgramSettings;
using iRiteEditor.Views;
using iRiteEditor.Views.ProgramSettings;
using GalaSoft.MvvmLight.Messaging;
using EVTADOR.Settings;
using EVTADOR.Common;
using Message = GalaSoft.MvvmLight.Messaging.Messenger;
using EVTADOR.Support.Security;

#endregion

namespace iRiteEditor
{
    /// <summary>
    /// A static class with no instance state, so every caller in the process shares the one
    /// container that Initialize stores in m_container.
    /// </summary>
    public static class Bootstrapper
    {
        /// <summary>
        /// Initialize assigns this only while it is null, and CleanUp reads it. Because the field
        /// is public, code elsewhere can also read or replace it. Whatever it holds at the time is
        /// what Initialize wraps and CleanUp disposes.
        /// </summary>
        public static IUnityContainer m_container;

        /// <summary>
        /// GetCurrentMethod runs inside the static field initializer, whose declaring type is
        /// Bootstrapper. The logger is therefore named after this class without the type being
        /// written out.
        /// </summary>
        static readonly ILog m_logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Creates a new container, registers every application type on it and returns it. It never
        /// reads or writes m_container; Initialize decides when to call it and keeps the result.
        /// </summary>
        private static IUnityContainer InitializeContainer()
        {
            // The IsInfoEnabled guard skips the Info call when that level is off. Every entry and
            // exit log in this class uses the same pattern.
            if (m_logger.IsInfoEnabled) m_logger.Info("Entering Initialize");

            // The outer try has no catch. Its finally writes the exit log both on return and when
            // an exception escapes, for example one thrown by the UnityContainer constructor,
            // which sits outside the inner try.
            try
            {
                // Only these registrations keep one instance per container:
                // IWindowPositionManager, IDateTime, IiRiteLanguage, IDocumentManager,
                // IProjectControlViewModel, the error-list, find-in-files-results and output
                // panels with their Func and view-model registrations, IProgramSettings and
                // IPersistSettings. Every other RegisterType call is transient, so each IDocument
                // or IProject resolve builds a new object. ICommunicationsFactory is registered
                // three times and IProjectFactory twice. Unity keeps the last default registration
                // for a type, so the final intercepted transient mapping is the one that resolves.
                var container = new UnityContainer();

                // If any registration throws, the chain stops at that call and the empty handler
                // below absorbs the exception. The method then still returns the container,
                // holding only the registrations made before that point, and writes no log entry
                // for the failure.
                try
                {
                    // The Interception extension added first is what applies the Interceptor and
                    // InterceptionBehavior members given to later registrations. With
                    // InterfaceInterceptor, a resolve returns a proxy that implements the
                    // interface and routes each call through
                    // Log4NetInfoLoggingInterceptionBehavior before reaching the concrete class.
                    // Concrete view classes and the IMessenger instance are registered without
                    // interception, since an interface interceptor needs an interface to proxy.
                    // TransientLifetimeManager builds a new object on every resolve.
                    // ContainerControlledLifetimeManager keeps one instance for the container's
                    // life and releases it when the container is disposed.
                    container
                        .AddNewExtension<Interception>()
                        .AddNewExtension<BuildTracking>()
                        .AddNewExtension<LogCreation>()
                        .RegisterType<ISearchTermService, SearchTermService>(new TransientLifetimeManager(),
                                                                             new Interceptor<InterfaceInterceptor>(),
                                                                             new InterceptionBehavior
                                                                                 <Log4NetInfoLoggingInterceptionBehavior>())
                        .RegisterType<IWindowPositionManager, WindowPositionManager>(
                            new ContainerControlledLifetimeManager(),
                            new Interceptor<InterfaceInterceptor>(),
                            new InterceptionBehavior
                                <Log4NetInfoLoggingInterceptionBehavior>())
                        .RegisterType<IWindowsPrincipal, WindowsPrincipalAdapter>(
                            new TransientLifetimeManager(),
                            new Interceptor<InterfaceInterceptor>(),
                            new InterceptionBehavior
                                <Log4NetInfoLoggingInterceptionBehavior>())
                        .RegisterType<IDateTime, DateTimeAdapter>(
                            new ContainerControlledLifetimeManager(),
                            new Interceptor<InterfaceInterceptor>(),
                            new InterceptionBehavior
                                <Log4NetInfoLoggingInterceptionBehavior>())
                        .RegisterInstance<IMessenger>(Messenger.Default)
                        .RegisterType<ICommunicationsFactory, CommunicationsFactory>(new TransientLifetimeManager())
                        .RegisterType<IDocumentFactory, DocumentFactory>(new TransientLifetimeManager(),
                                                                         new Interceptor<InterfaceInterceptor>(),
                                                                         new InterceptionBehavior
                                                                             <Log4NetInfoLoggingInterceptionBehavior>())
                        .RegisterType<IDocument, Document>(new TransientLifetimeManager(),
                                                           new Interceptor<InterfaceInterceptor>(),
                                                           new InterceptionBehavior
                                                               <Log4NetInfoLoggingInterceptionBehavior>())
                        .RegisterType<IBookmarkMarginFactory, BookmarkMarginFactory>(new TransientLifetimeManager(),
                                                                                     new Interceptor<InterfaceInterceptor>
                                                                                         (),
                                                                                     new InterceptionBehavior
                                                                                         <Log4NetInfoLoggingInterceptionBehavior
                                                                                         >())
                        .RegisterType<IBookmarkMargin, BookmarkMargin>(new TransientLifetimeManager(),
                                                                       new Interceptor<InterfaceInterceptor>(),
                                                                       new InterceptionBehavior
                                                                           <Log4NetInfoLoggingInterceptionBehavior>())
                        .RegisterType<IProjectFactory, ProjectFactory>(new TransientLifetimeManager(),
                                                                       new Interceptor<InterfaceInterceptor>(),
                                                                       new InterceptionBehavior
                                                                           <Log4NetInfoLoggingInterceptionBehavior>())
                        .RegisterType<IProject, Project>(new TransientLifetimeManager(),
                                                         new Interceptor<InterfaceInterceptor>(),
                                                         new InterceptionBehavior
                                                             <Log4NetInfoLoggingInterceptionBehavior>())
                        .RegisterType<ILanguageFactory, LanguageFactory>(new TransientLifetimeManager(),
                                                                         new Interceptor<InterfaceInterceptor>(),
                                                                         new InterceptionBehavior
                                                                             <Log4NetInfoLoggingInterceptionBehavior>())
                        .RegisterType<IiRiteLanguage, iRiteLanguage>(new ContainerControlledLifetimeManager(),
                                                                     new Interceptor<InterfaceInterceptor>(),
                                                                     new InterceptionBehavior
                                                                         <Log4NetInfoLoggingInterceptionBehavior>())
                        .RegisterType<IDocumentManager, DocumentManager>(new ContainerControlledLifetimeManager(),
                                                                         new Interceptor<InterfaceInterceptor>(),
                                                                         new InterceptionBehavior
                                                                             <Log4NetInfoLoggingInterceptionBehavior>())
                        .RegisterType<IProjectControlViewModel, ProjectControlViewModel>(
                            new ContainerControlledLifetimeManager(),
                            new Interceptor<InterfaceInterceptor>(),
                            new InterceptionBehavior
                                <Log4NetInfoLoggingInterceptionBehavior>())
                        .RegisterType<ICommunicationsSettings, ProgramSettings>(new TransientLifetimeManager(),
                                                                                new Interceptor<InterfaceInterceptor>(),
                                                                                new InterceptionBehavior
                                                                                    <Log4NetInfoLoggingInterceptionBehavior
                                                                                    >())
                        .RegisterType<IProjectSettings, ProjectSettings>(new TransientLifetimeManager(),
                                                                         new Interceptor<InterfaceInterceptor>(),
                                                                         new InterceptionBehavior
                                                                             <Log4NetInfoLoggingInterceptionBehavior>())
                        .RegisterType<IProjectFactory, ProjectFactory>(new TransientLifetimeManager(),
                                                                       new Interceptor<InterfaceInterceptor>(),
                                                                       new InterceptionBehavior
                                                                           <Log4NetInfoLoggingInterceptionBehavior>())
                        .RegisterType<ICommunicationsFactory, CommunicationsFactory>(new TransientLifetimeManager(),
                                                                                     new Interceptor<InterfaceInterceptor>
                                                                                         (),
                                                                                     new InterceptionBehavior
                                                                                         <Log4NetInfoLoggingInterceptionBehavior
                                                                                         >())
                        .RegisterType<MainWindow>(new TransientLifetimeManager())
                        .RegisterType<IMainWindowViewModel, MainWindowViewModel>(new TransientLifetimeManager(),
                                                                                 new Interceptor<InterfaceInterceptor>(),
                                                                                 new InterceptionBehavior
                                                                                     <Log4NetInfoLoggingInterceptionBehavior
                                                                                     >())
                        .RegisterType<RibbonControl>(new TransientLifetimeManager())
                        .RegisterType<Func<RibbonControl>>(new TransientLifetimeManager())
                        .RegisterType<IRibbonControlViewModel, RibbonControlViewModel>(new TransientLifetimeManager(),
                                                                                       new Interceptor<InterfaceInterceptor>
                                                                                           (),
                                                                                       new InterceptionBehavior
                                                                                           <Log4NetInfoLoggingInterceptionBehavior
                                                                                           >())
                        .RegisterType<DockManagerControl>(new TransientLifetimeManager())
                        .RegisterType<Func<DockManagerControl>>(new TransientLifetimeManager())
                        .RegisterType<IDockManagerViewModel, DockManagerViewModel>(new TransientLifetimeManager(),
                                                                                   new Interceptor<InterfaceInterceptor>
                                                                                       (),
                                                                                   new InterceptionBehavior
                                                                                       <Log4NetInfoLoggingInterceptionBehavior
                                                                                       >())
                        .RegisterType<ProgramSettingsDialog>(new TransientLifetimeManager())
                        .RegisterType<Func<DockManagerControl>>(new TransientLifetimeManager())
                        .RegisterType<IProgramSettingsDialogViewModel, ProgramSettingsDialogViewModel>(
                            new TransientLifetimeManager(),
                            new Interceptor<InterfaceInterceptor>(),
                            new InterceptionBehavior
                                <Log4NetInfoLoggingInterceptionBehavior>())
                        .RegisterType<GoToLineDialog>(new TransientLifetimeManager())
                        .RegisterType<Func<GoToLineDialog>>(new TransientLifetimeManager())
                        .RegisterType<IGoToLineDialogViewModel, GoToLineDialogViewModel>(new TransientLifetimeManager(),
                                                                                         new Interceptor<InterfaceInterceptor>
                                                                                             (),
                                                                                         new InterceptionBehavior
                                                                                             <Log4NetInfoLoggingInterceptionBehavior
                                                                                             >())
                        .RegisterType<FindDialog>(new TransientLifetimeManager())
                        .RegisterType<Func<FindDialog>>(new TransientLifetimeManager())
                        .RegisterType<IFindDialogViewModel, FindDialogViewModel>(new TransientLifetimeManager(),
                                                                                 new Interceptor<InterfaceInterceptor>(),
                                                                                 new InterceptionBehavior
                                                                                     <Log4NetInfoLoggingInterceptionBehavior
                                                                                     >())
                        .RegisterType<FindReplaceDialog>(new TransientLifetimeManager())
                        .RegisterType<Func<FindReplaceDialog>>(new TransientLifetimeManager())
                        .RegisterType<IFindReplaceDialogViewModel, FindReplaceDialogViewModel>(
                            new TransientLifetimeManager(),
                            new Interceptor<InterfaceInterceptor>(),
                            new InterceptionBehavior
                                <Log4NetInfoLoggingInterceptionBehavior>())
                        .RegisterType<ProjectSettingsDialog>(new TransientLifetimeManager())
                        .RegisterType<Func<ProjectSettingsDialog>>(new TransientLifetimeManager())
                        .RegisterType<IProjectSettingsDialogViewModel, ProjectSettingsDialogViewModel>(
                            new TransientLifetimeManager(),
                            new Interceptor<InterfaceInterceptor>(),
                            new InterceptionBehavior
                                <Log4NetInfoLoggingInterceptionBehavior>())
                        .RegisterType<FindInFilesDialog>(new TransientLifetimeManager())
                        .RegisterType<Func<FindInFilesDialog>>(new TransientLifetimeManager())
                        .RegisterType<IFindInFilesDialogViewModel, FindInFilesDialogViewModel>(
                            new TransientLifetimeManager(),
                            new Interceptor<InterfaceInterceptor>(),
                            new InterceptionBehavior
                                <Log4NetInfoLoggingInterceptionBehavior>())
                        .RegisterType<DownloadDialog>(new TransientLifetimeManager())
                        .RegisterType<Func<DownloadDialog>>(new TransientLifetimeManager())
                        .RegisterType<IDownloadDialogViewModel, DownloadDialogViewModel>(new TransientLifetimeManager(),
                                                                                         new Interceptor<InterfaceInterceptor>
                                                                                             (),
                                                                                         new InterceptionBehavior
                                                                                             <Log4NetInfoLoggingInterceptionBehavior
                                                                                             >())
                        .RegisterType<ThemeSettingsControl>(new TransientLifetimeManager())
                        .RegisterType<Func<ThemeSettingsControl>>(new TransientLifetimeManager())
                        .RegisterType<IThemeSettingsViewModel, ThemeSettingsViewModel>(new TransientLifetimeManager(),
                                                                                       new Interceptor<InterfaceInterceptor>
                                                                                           (),
                                                                                       new InterceptionBehavior
                                                                                           <Log4NetInfoLoggingInterceptionBehavior
                                                                                           >())
                        .RegisterType<FontAndColorSettingsControl>(new TransientLifetimeManager())
                        .RegisterType<Func<FontAndColorSettingsControl>>(new TransientLifetimeManager())
                        .RegisterType<IFontAndColorSettingsViewModel, FontAndColorSettingsViewModel>(
                            new TransientLifetimeManager(),
                            new Interceptor<InterfaceInterceptor>(),
                            new InterceptionBehavior
                                <Log4NetInfoLoggingInterceptionBehavior>())
                        .RegisterType<TabsMarginSettingsControl>(new TransientLifetimeManager())
                        .RegisterType<Func<TabsMarginSettingsControl>>(new TransientLifetimeManager())
                        .RegisterType<ITabsMarginSettingsViewModel, TabsMarginSettingsViewModel>(
                            new TransientLifetimeManager(),
                            new Interceptor<InterfaceInterceptor>(),
                            new InterceptionBehavior
                                <Log4NetInfoLoggingInterceptionBehavior>())
                        .RegisterType<CommunicationSettingsControl>(new TransientLifetimeManager())
                        .RegisterType<Func<CommunicationSettingsControl>>(new TransientLifetimeManager())
                        .RegisterType<ICommunicationSettingsViewModel, CommunicationSettingsViewModel>(
                            new TransientLifetimeManager(),
                            new Interceptor<InterfaceInterceptor>(),
                            new InterceptionBehavior
                                <Log4NetInfoLoggingInterceptionBehavior>())
                        .RegisterType<DocumentControl>(new TransientLifetimeManager())
                        .RegisterType<Func<DocumentControl>>(new TransientLifetimeManager())
                        .RegisterType<IDocumentControlViewModel, DocumentControlViewModel>(new TransientLifetimeManager(),
                                                                                           new Interceptor<InterfaceInterceptor>
                                                                                               (),
                                                                                           new InterceptionBehavior
                                                                                               <Log4NetInfoLoggingInterceptionBehavior
                                                                                               >())
                        .RegisterType<ErrorListControl>(new ContainerControlledLifetimeManager())
                        .RegisterType<Func<ErrorListControl>>(new ContainerControlledLifetimeManager())
                        .RegisterType<IErrorListControlViewModel, ErrorListControlViewModel>(
                            new ContainerControlledLifetimeManager(),
                            new Interceptor<InterfaceInterceptor>(),
                            new InterceptionBehavior
                                <Log4NetInfoLoggingInterceptionBehavior>())
                        .RegisterType<FindInFileResultsControl>(new ContainerControlledLifetimeManager())
                        .RegisterType<Func<FindInFileResultsControl>>(new ContainerControlledLifetimeManager())
                        .RegisterType<IFindInFileResultsControlViewModel, FindInFileResultsControlViewModel>(
                            new ContainerControlledLifetimeManager(),
                            new Interceptor<InterfaceInterceptor>(),
                            new InterceptionBehavior
                                <Log4NetInfoLoggingInterceptionBehavior>())
                        .RegisterType<OutputResultsControl>(new ContainerControlledLifetimeManager())
                        .RegisterType<Func<OutputResultsControl>>(new ContainerControlledLifetimeManager())
                        .RegisterType<IOutputResultsViewModel, OutputResultsViewModel>(
                            new ContainerControlledLifetimeManager(),
                            new Interceptor<InterfaceInterceptor>(),
                            new InterceptionBehavior
                                <Log4NetInfoLoggingInterceptionBehavior>())
                        .RegisterType<ICommunicationsFactory, CommunicationsFactory>(new TransientLifetimeManager(),
                                                                                     new Interceptor<InterfaceInterceptor>
                                                                                         (),
                                                                                     new InterceptionBehavior
                                                                                         <Log4NetInfoLoggingInterceptionBehavior
                                                                                         >())
                        .RegisterType<IProgramSettings, ProgramSettings>(new ContainerControlledLifetimeManager(),
                                                                         new Interceptor<InterfaceInterceptor>(),
                                                                         new InterceptionBehavior
                                                                             <Log4NetInfoLoggingInterceptionBehavior>())
                        .RegisterType<AboutBox>(new TransientLifetimeManager())
                        .RegisterType<Func<AboutBox>>(new TransientLifetimeManager())
                        .RegisterType<IPersistSettings, XmlSettings>(new ContainerControlledLifetimeManager(),
                                                                     new InjectionConstructor(
                                                                         "iRiteEditor",
                                                                         "%{COMMONAPPDATA}\\DrasaTor\\iRiteEditor\\settings.xml"));
                }
                catch (Exception)
                {
                }

                // In the returned container, IMessenger maps to the existing Messenger.Default
                // object, so resolving it yields the same messenger as code that reads
                // Messenger.Default directly. IPersistSettings is built as a single XmlSettings
                // through the constructor that matches two string arguments: the application name
                // and a settings path. The %{COMMONAPPDATA} token in that path is passed exactly
                // as written.
                return container;
            }
            finally
            {
                // This runs after the return value has been computed, so on the normal path the
                // exit entry is the last thing logged by this method.
                if (m_logger.IsInfoEnabled) m_logger.Info("Exiting Initialize");
            }
        }

        /// <summary>
        /// Disposes the shared container. Unity then disposes the container-controlled singletons
        /// it created that implement IDisposable. Transient objects are not tracked by the
        /// container and stay with whoever resolved them. This must follow Initialize: the field is
        /// used without a null check, so calling CleanUp first raises a NullReferenceException
        /// inside the try.
        /// </summary>
        public static void CleanUp()
        {
            // Logged before Dispose, so an entry without a matching exit entry shows the call did
            // not return normally.
            if (m_logger.IsInfoEnabled) m_logger.Info("Entering CleanUp");

            try
            {
                // The field is not set back to null afterwards. A later Initialize call would find
                // it non-null and wrap the already disposed container rather than build a new one.
                m_container.Dispose();
            }
            finally
            {
                // Written from finally, so it appears even when Dispose throws; the exception
                // still reaches the caller after the log line.
                if (m_logger.IsInfoEnabled) m_logger.Info("Exiting CleanUp");
            }
        }

        #region

        /// <summary>
        /// Returns a service locator so that callers resolve types without depending on Unity
        /// interfaces. The container is built at most once per null field. Each call still
        /// allocates a fresh UnityServiceLocator over the same container, so every locator handed
        /// out shares the same singletons.
        /// </summary>
        public static IServiceLocator Initialize()
        {
            // A null field means no container exists yet. Any non-null value, including one
            // assigned from outside through the public field, is reused as it stands.
            if (m_container == null)
            {
                // For example, the first call finds null, runs the full registration and stores
                // the container. A second call skips this block and only creates a new wrapper.
                m_container = InitializeContainer();
            }

            // UnityServiceLocator passes each request straight to m_container. A type that was
            // never registered, or whose registration was lost to a failure in
            // InitializeContainer, is resolved by Unity's default rules or fails at resolve time.
            return new UnityServiceLocator(m_container);
        }

        #endregion
    }
}
