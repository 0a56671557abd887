/*
 * Holds the main window's state and commands and drives a firmware update. The constructor fills
 * the port list from the system and picks the first port and 115200 baud. It then subscribes to
 * the messenger: OpenFileMessage sets Filename, status messages set Status, and the completion
 * message clears IsProgramming. ProgramCommand sets IsProgramming and starts the service on a
 * background task. That flag disables both Program and Close until completion arrives.
 */
namespace cyleDex2FirmwareUpdate.ViewModel
{
   using EVTADOR.Windows.Wpf;
   using EVTADOR.Windows.Wpf.ViewModels;
   using System;
   using System.Collections.ObjectModel;
   using System.IO.Ports;
   using System.Reflection;
   using System.Runtime.CompilerServices;
   using System.Threading.Tasks;
   using cyleDex2FirmwareUpdate.Messages;
   using GalaSoft.MvvmLight.Messaging;
   using GalaSoft.MvvmLight.Threading;
   using cyleDex2FirmwareUpdate.Services;

   public class MainWindowViewModel : ViewModelBase, IMainWindowViewModel
   {
      private readonly IMessenger m_messenger;
      private readonly IFirmwareUpdateService m_updateService;

      public MainWindowViewModel( IMessenger messenger, IFirmwareUpdateService updateService )
      {
         m_messenger = messenger;
         m_updateService = updateService;
         CommPortList = new ObservableCollection<string>();
         var ports = SerialPort.GetPortNames();
         foreach( var port in ports )
            CommPortList.Add( port );
         // With no serial ports the list stays empty and CommPort keeps its unset value.
         if( ports.Length > 0 )
            CommPort = ports[0];

         BaudRateList = new ObservableCollection<int>() { 9600, 19200, 38400, 57600, 115200 };
         BaudRate = 115200;

         Status = "Not Connected...";

         // Set directly without marshalling, because the window sends this message from the UI
         // thread.
         m_messenger.Register<OpenFileMessage>( this, msg =>
         {
            Filename = msg.Content;
         } );

         m_messenger.Register<ProgrammingStatusChangeMessage>( this, UpdateStatus );

         m_messenger.Register<ProgrammingCompleteMessage>( this, msg =>
         {
            // The completion message comes from the worker task, so the bound properties are
            // changed on the UI thread.
            DispatcherHelper.CheckBeginInvokeOnUI( () =>
            {
               Status = msg.Status ? "Device programmed successfully." : "Device programming error. Check for proper COM Port and USB cable per documentation.";
               IsProgramming = false;
            } );
         } );
      }
      
      public override void Cleanup()
      {
         m_messenger.Unregister<OpenFileMessage>( this );
         m_messenger.Unregister<ProgrammingStatusChangeMessage>( this );
         base.Cleanup();
      }

      public ObservableCollection<string> CommPortList
      {
         get { return GetValue( () => this.CommPortList ); }
         private set { SetValue( () => this.CommPortList, value ); }
      }

      public string CommPort
      {
         get { return GetValue( () => this.CommPort ); }
         set { SetValue( () => this.CommPort, value ); }
      }

      public ObservableCollection<int> BaudRateList
      {
         get { return GetValue( () => this.BaudRateList ); }
         private set { SetValue( () => this.BaudRateList, value ); }
      }

      public int BaudRate
      {
         get { return GetValue( () => this.BaudRate ); }
         set { SetValue( () => this.BaudRate, value ); }
      }

      public bool IsProgramming
      {
         get { return GetValue( () => this.IsProgramming ); }
         set { SetValue( () => this.IsProgramming, value ); }
      }

      private RelayCommand m_browseCommand;
      public RelayCommand BrowseCommand
      {
         get
         {
            // Created on first read and cached, so bindings always see the same command instance.
            return m_browseCommand ?? ( m_browseCommand = new RelayCommand( x =>
            {
               m_messenger.Send( new NotificationMessage( NotificationMessages.REQUEST_FIRMWARE_FILENAME ) );
            } ) );
         }
      }

      public string Status
      {
         get { return GetValue( () => this.Status ); }
         set { SetValue( () => this.Status, value ); }
      }

      public string Filename
      {
         get { return GetValue( () => this.Filename ); }
         set { SetValue( () => this.Filename, value ); }
      }

      private RelayCommand m_programCommand;
      public RelayCommand ProgramCommand
      {
         get
         {
            return m_programCommand ?? ( m_programCommand = new RelayCommand(
               x =>
               {
                  // Set before the task starts, so the CanExecute checks for Program and Close
                  // turn false at once. The completion handler resets it.
                  IsProgramming = true;
                  // The lambda reads CommPort, BaudRate and Filename when the task runs, on the
                  // worker thread.
                  Task.Factory.StartNew( () =>
                     m_updateService.ProgramDevice( CommPort, BaudRate, Filename ) );
               },
               x =>
               {
                  // Enabled only with a non-empty file name and no run in progress. For example,
                  // Filename "" or IsProgramming true each disable it.
                  return !string.IsNullOrEmpty( Filename ) && !IsProgramming;
               } ) );
         }
      }

      private RelayCommand m_closeCommand;
      public RelayCommand CloseCommand
      {
         get
         {
            return m_closeCommand ?? ( m_closeCommand = new RelayCommand( x => { 
               Close(); 
            }, x => { return !IsProgramming; } ) );
         }
      }

      public string Version
      {
         // Built from the executing assembly's version on every read.
         get { return string.Format( "Version: {0}", Assembly.GetExecutingAssembly().GetName().Version ); }
      }

      private void UpdateStatus( ProgrammingStatusChangeMessage msg )
      {
         // Status messages arrive from the worker task and device callbacks, so the update is
         // queued onto the UI thread.
         DispatcherHelper.CheckBeginInvokeOnUI( () =>
         {
            Status = msg.Content;
         } );
      }
   }
}
