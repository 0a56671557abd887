/*
 * Starts the WPF application. A single-instance guard lets only the first process go on.
 * Class-wide TextBox handlers make a click or a focus select the whole text. The container built
 * by Bootstrapper then supplies the main window, which is shown modally. Bootstrapper.CleanUp runs
 * after the window closes, even if showing it throws. Exceptions from startup and from the UI
 * dispatcher both end in HandleUnhandledException, which logs them as fatal and exits with code 1.
 */
namespace cyleDex2FirmwareUpdate
{
   using System;
   using System.Globalization;
   using System.Reflection;
   using System.Windows;
   using System.Windows.Controls;
   using System.Windows.Input;
   using System.Windows.Media;
   using System.Windows.Threading;
   using log4net;
   using Microsoft.Practices.ServiceLocation;
   using Microsoft.Practices.Unity;
   using EVTADOR.Support;
   using EVTADOR.UnityContrib;
   using EVTADOR.Windows.Wpf.Services;
   using GalaSoft.MvvmLight.Messaging;
   using cyleDex2FirmwareUpdate.Services;
   using cyleDex2FirmwareUpdate.ViewModel;
   using cyleDex2FirmwareUpdate.View;

   /// <summary>
   /// Interaction logic for App.xaml
   /// </summary>
   public partial class App : Application
   {
      private static readonly ILog m_logger = LogManager.GetLogger( MethodInfo.GetCurrentMethod().DeclaringType );

      protected override void OnStartup( StartupEventArgs e )
      {
         // The guard stays alive for the whole session, because the window is shown modally inside
         // this using block. A second instance returns here before base.OnStartup and never shows
         // a window.
         using( var singleInstanceSupport = new SingleInstance() )
         {
            if( !singleInstanceSupport.FirstInstance )
               return;

            // Registered once for the TextBox class, so every TextBox in any window gets these
            // handlers. The first click only gives focus, and the focus event then selects all the
            // text.
            EventManager.RegisterClassHandler( typeof( TextBox ), UIElement.PreviewMouseLeftButtonDownEvent, new MouseButtonEventHandler( SelectivelyIgnoreMouseButton ) );
            EventManager.RegisterClassHandler( typeof( TextBox ), UIElement.GotKeyboardFocusEvent, new RoutedEventHandler( SelectAllText ) );
            EventManager.RegisterClassHandler( typeof( TextBox ), Control.MouseDoubleClickEvent, new RoutedEventHandler( SelectAllText ) );

            Application.Current.DispatcherUnhandledException += Current_DispatcherUnhandledException;

            try
            {
               try
               {
                  // Bootstrapper.Initialize is only stored as the factory here; the container is
                  // built when ServiceLocator.Current is first read on the next line.
                  ServiceLocator.SetLocatorProvider( Bootstrapper.Initialize );       // Set up Dependency Injection
                  var mainWindow = ServiceLocator.Current.GetInstance<MainWindow>();  // Gets the main window, which will resolve all dependencies

                  // Set the Application.Main window, for the purpose of this application being the parent of all windows that may be created
                  Application.Current.MainWindow = mainWindow;
                  // ShowDialog blocks until the window closes, so the cleanup below runs only
                  // after the user is done.
                  Application.Current.MainWindow?.ShowDialog();
               }
               finally
               {
                  // In a finally block so the container is disposed even when resolving or showing
                  // the window throws. That exception then still reaches the catch below.
                  Bootstrapper.CleanUp();
               }
            }
            catch( Exception ex )
            {
               HandleUnhandledException( ex );
            }
         }

         base.OnStartup( e );
      }

      private static void Current_DispatcherUnhandledException( object sender, DispatcherUnhandledExceptionEventArgs e )
      {
         HandleUnhandledException( e.Exception );
      }

      /// <summary>
      /// Takes an object, so a non-Exception value is not logged and only causes the exit.
      /// </summary>
      private static void HandleUnhandledException( object o )
      {
         try
         {
            Exception ex = o as Exception;

            if( ex != null )
            {
               // Argument {0} is a carriage return, so the message text and then the stack trace
               // each follow a blank gap in the log entry.
               string message = string.Format( CultureInfo.InstalledUICulture, "An error has occurred: {0} {0} {1} {0} {0} {2}", "\r", ex.Message, ex.StackTrace );
               m_logger.Fatal( message, ex );
            }

            Environment.Exit( 1 );
         }
         catch( Exception innerException )
         {
            // If logging or formatting fails, one more attempt logs that secondary exception, and
            // the finally still forces the exit.
            try
            {
               m_logger.Fatal( string.Empty, innerException );
            }
            finally
            {
               Environment.Exit( 1 );
            }
         }
      }

      private void SelectAllText( object sender, RoutedEventArgs e )
      {
         var tb = e.OriginalSource as TextBox;
         if( tb != null )
            tb.SelectAll();
      }

      private void SelectivelyIgnoreMouseButton( object sender, MouseButtonEventArgs e )
      {
         // Find the TextBox
         DependencyObject parent = e.OriginalSource as UIElement;
         // Walks up the visual tree, because the click's original source is often an inner element
         // of the TextBox template rather than the TextBox itself.
         while( parent != null && !( parent is TextBox ) )
            parent = VisualTreeHelper.GetParent( parent );

         if( parent != null )
         {
            var textBox = (TextBox) parent;
            if( !textBox.IsKeyboardFocusWithin )
            {
               // If the text box is not yet focussed, give it the focus and
               // stop further processing of this click event.
               textBox.Focus();
               // Marking the click handled keeps it from placing the caret, so the selection made
               // by SelectAllText on focus survives.
               e.Handled = true;
            }
         }
      }
   }
}
