/*
 * Builds and owns the Unity container that is reached through the common service locator.
 * Initialize creates the container on its first call and wraps it in a new locator on every call.
 * CleanUp disposes the container; App calls it after the main window closes. The services and the
 * view model are registered with interface interception, so calls to their interface methods pass
 * through a log4net logging behavior.
 */
namespace cyleDex2FirmwareUpdate
{
   using System;
   using System.Reflection;
   using log4net;
   using Microsoft.Practices.ServiceLocation;
   using Microsoft.Practices.Unity;
   using Microsoft.Practices.Unity.InterceptionExtension;
   using EVTADOR.UnityContrib;
   using EVTADOR.Windows.Wpf.Services;
   using GalaSoft.MvvmLight.Messaging;
   using cyleDex2FirmwareUpdate.Services;
   using cyleDex2FirmwareUpdate.View;
   using cyleDex2FirmwareUpdate.ViewModel;

   public static class Bootstrapper
   {
      private static readonly ILog m_logger = LogManager.GetLogger( MethodInfo.GetCurrentMethod().DeclaringType );

      /// <summary>
      /// Shared by Initialize and CleanUp. CleanUp calls Dispose on it directly, so it expects
      /// Initialize to have run first.
      /// </summary>
      public static IUnityContainer m_container;

      public static void CleanUp()
      {
         if( m_logger.IsInfoEnabled )
            m_logger.Info( "Entering CleanUp" );

         try
         {
            m_container.Dispose();
         }
         finally
         {
            if( m_logger.IsInfoEnabled )
               m_logger.Info( "Exiting CleanUp" );
         }
      }

      public static IServiceLocator Initialize()
      {
         // Built lazily once. Later calls reuse the same container but return a fresh locator
         // around it.
         if( m_container == null )
            m_container = InitializeContainer();

         return new UnityServiceLocator( m_container );
      }

      private static IUnityContainer InitializeContainer()
      {
         var container = new UnityContainer();

         try
         {
            // The Interception extension must be added before the registrations below, which use
            // Interceptor and InterceptionBehavior members.
            container.AddNewExtension<Interception>()
                     .AddNewExtension<BuildTracking>()
                     .AddNewExtension<LogCreation>();

            // The single shared Messenger.Default is what every component receives as IMessenger,
            // so messages the service sends reach the view and the view model.
            container.RegisterInstance( Messenger.Default );
            // ContainerControlledLifetimeManager keeps one position manager for the container's
            // life. The other registrations use TransientLifetimeManager and build a new object
            // per resolve.
            container.RegisterType<IWindowPositionManager, WindowPositionManager>( new ContainerControlledLifetimeManager(),
                                                                                 new Interceptor<InterfaceInterceptor>(),
                                                                                 new InterceptionBehavior<Log4NetInfoLoggingInterceptionBehavior>()
                                                                               );
            container.RegisterType<IFirmwareUpdateService, FirmwareUpdateService>( new TransientLifetimeManager(),
                                                                                  new Interceptor<InterfaceInterceptor>(),
                                                                                  new InterceptionBehavior<Log4NetInfoLoggingInterceptionBehavior>()
                                                                               );
            // Registered as a concrete class without interception; InterfaceInterceptor only wraps
            // calls made through an interface.
            container.RegisterType<MainWindow>( new TransientLifetimeManager()
                                       );
            container.RegisterType<IMainWindowViewModel, MainWindowViewModel>( new TransientLifetimeManager(),
                                                                                   new Interceptor<InterfaceInterceptor>(),
                                                                                   new InterceptionBehavior<Log4NetInfoLoggingInterceptionBehavior>()
                                                                               );
         }

         catch( Exception )
         {
            //This is safe to ignore
         }
         return container;
      }
   }
}
