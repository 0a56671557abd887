/*
 * Resolves the main window view model from the service locator, giving a new transient instance on
 * each read of Main.
 */
namespace cyleDex2FirmwareUpdate.ViewModel
{
   using Microsoft.Practices.ServiceLocation;

   public class ViewModelLocator
   {
      public IMainWindowViewModel Main
      {
         get { return ServiceLocator.Current.GetInstance<IMainWindowViewModel>(); }
      }

      public static void Cleanup( )
      {
      }
   }
}
