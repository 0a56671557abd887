/*
 * Code-behind for the main window, built by the container with a window position manager and the
 * shared messenger. It answers the view model's REQUEST_FIRMWARE_FILENAME notification by showing
 * a .hex file dialog and sending the chosen path back as OpenFileMessage. It closes when the view
 * model raises RequestClose.
 */
namespace cyleDex2FirmwareUpdate.View
{
   using cyleDex2FirmwareUpdate.Messages;
   using cyleDex2FirmwareUpdate.Properties;
   using cyleDex2FirmwareUpdate.ViewModel;
   using Microsoft.Win32;
   using EVTADOR.Windows.Wpf.Services;
   using System;
   using System.ComponentModel;
   using System.Windows;
   using System.Windows.Controls;
   using GalaSoft.MvvmLight.Messaging;
   using GalaSoft.MvvmLight.Threading;

   /// <summary>
   /// Interaction logic for MainWindow.xaml
   /// </summary>
   public partial class MainWindow : Window
   {
      private readonly IMessenger m_messenger;

      public MainWindow( IWindowPositionManager positionManager, IMessenger messenger )
      {
         InitializeComponent();

         positionManager.RegisterForm( this );
         this.Closing += ( s, e ) => ViewModelLocator.Cleanup();
         ( (IMainWindowViewModel) this.DataContext ).RequestClose += Close;
         // Initialized here on the UI thread, which the view model's CheckBeginInvokeOnUI calls
         // need so they can marshal worker-task updates back to this thread.
         DispatcherHelper.Initialize();

         m_messenger = messenger;
         m_messenger.Register<NotificationMessage>( this, msg =>
         {
            if( msg.Notification == NotificationMessages.REQUEST_FIRMWARE_FILENAME )
            {
               var dlg = new OpenFileDialog
               {
                  AddExtension = true,
                  DefaultExt = "hex",
                  Filter = "Firmware file (*.hex)|*.hex",
                  InitialDirectory = Environment.GetFolderPath( Environment.SpecialFolder.Personal ),
               };

               // ShowDialog returns a nullable bool. A null or false result (cancel) sends
               // nothing, so Filename keeps its old value.
               if( dlg.ShowDialog( this ) ?? false )
               {
                  m_messenger.Send( new OpenFileMessage( dlg.FileName ) );
               }
            }

         } );
      }

      private void Window_Closing( object sender, CancelEventArgs e )
      {
         // Unregisters only the notification handler that the constructor registered for this
         // window.
         m_messenger.Unregister<NotificationMessage>( this );
         ( (IMainWindowViewModel) this.DataContext ).Cleanup();
      }
   }
}
