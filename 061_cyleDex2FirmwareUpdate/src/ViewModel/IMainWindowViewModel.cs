/*
 * Lists what the main window binds to: port and baud choices, the firmware file name, status text,
 * the busy flag, the version string and the browse, program and close commands.
 */
namespace cyleDex2FirmwareUpdate.ViewModel
{
   using EVTADOR.Windows.Wpf;
   using EVTADOR.Windows.Wpf.ViewModels;
   using System.Collections.ObjectModel;

   public interface IMainWindowViewModel : IViewModel
   {
      ObservableCollection<string> CommPortList { get; }
      string CommPort { get; set; }

      ObservableCollection<int> BaudRateList { get; }
      int BaudRate { get; set; }

      RelayCommand BrowseCommand { get; }

      bool IsProgramming { get; }

      string Status { get; }

      string Filename { get; set; }
      RelayCommand ProgramCommand { get; }

      RelayCommand CloseCommand { get; }

      string Version { get; }
   }
}
