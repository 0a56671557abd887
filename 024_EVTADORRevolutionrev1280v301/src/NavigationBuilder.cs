using EVTADOR.Revolution.Interfaces;
using System;
using System.Windows.Forms;
namespace EVTADOR.Revolution.rev1280.v301
{
    /// <summary>
    /// Abstract class for navigation to work on new or old frame work
    /// </summary>
    public abstract class NavigationBuilder : IDisposable
    {
        #region Constants
        /// <summary>
        /// These are manifest resource names: the default namespace followed by the folder path and
        /// file name, separated by dots.
        /// </summary>
        public const string HARDWARE_ICON_PATH = "EVTADOR.Revolution.rev1280.v301.Resources.LargeIcons.audit.ico";
        public const string AUDIT_TRAIL_ICON_PATH = "EVTADOR.Revolution.rev1280.v301.Resources.LargeIcons.audit.ico";
        public const string STREAM_EDITOR_ICON_PATH = "EVTADOR.Revolution.rev1280.v301.Resources.LargeIcons.StreamEditorL.ico";
        public const string PROMPTS_ICON_PATH = "EVTADOR.Revolution.rev1280.v301.Resources.LargeIcons.PromptsL.ico";
        public const string SETPOINTS_ICON_PATH = "EVTADOR.Revolution.rev1280.v301.Resources.LargeIcons.SetpointL.ico";
        public const string TICKETEDITOR_ICON_PATH = "EVTADOR.Revolution.rev1280.v301.Resources.LargeIcons.TicketEditorL.ico";
        public const string TICKETINFO_ICON_PATH = "EVTADOR.Revolution.rev1280.v301.Resources.LargeIcons.TicketInfoL.ico";
        public const string ANALOG_ICON_PATH = "EVTADOR.Revolution.rev1280.v301.Resources.LargeIcons.AnalogOutputL.ico";
        public const string DIGITALIO_ICON_PATH = "EVTADOR.Revolution.rev1280.v301.Resources.LargeIcons.DigioL.ico";
        public const string COMMUNICATIONS_ICON_PATH = "EVTADOR.Revolution.rev1280.v301.Resources.LargeIcons.CommL.ico";
        public const string GENERAL_ICON_PATH = "EVTADOR.Revolution.rev1280.v301.Resources.LargeIcons.GeneralL.ico";
        public const string CALIBRATION_ICON_PATH = "EVTADOR.Revolution.rev1280.v301.Resources.LargeIcons.CalibrationL.ico";
        public const string SCALES_ICON_PATH = "EVTADOR.Revolution.rev1280.v301.Resources.LargeIcons.ScalesL.ico";
        public const string INFO_ICON_PATH = "EVTADOR.Revolution.rev1280.v301.Resources.LargeIcons.IndicatorInfoL.ico";
        public const string DISPLAYEDITOR_ICON_PATH = "EVTADOR.Revolution.rev1280.v301.Resources.LargeIcons.IndicatorInfoL.ico";
        public const string FIELDBUS_ICON_PATH = "EVTADOR.Revolution.rev1280.v301.Resources.LargeIcons.IndicatorInfoL.ico";
        public const string DIAGNOSTICS_ICON_PATH = "EVTADOR.Revolution.rev1280.v301.Resources.LargeIcons.IndicatorInfoL.ico";
        public const string DATABASE_CREATE_ICON_PATH = "EVTADOR.Revolution.rev1280.v301.Resources.LargeIcons.database-new.ico";
        public const string DATABASE_EDIT_ICON_PATH = "EVTADOR.Revolution.rev1280.v301.Resources.LargeIcons.database-edit.ico";
        #endregion

        #region Events
        private ItemClickedEventHandler m_itemClickedEventHandlerDelegate;
        #endregion

        public delegate void ItemClickedEventHandler(object sender, ItemClickedEventArgs args);
        public class ItemClickedEventArgs : EventArgs
        {
            /// <summary>
            /// Fixed when the event args are created. It names the feature the handler should load.
            /// </summary>
            public readonly InterfaceHandler.IndicatorFeature Feature;
            public ItemClickedEventArgs(InterfaceHandler.IndicatorFeature featureIndicatorFeature)
            {
                Feature = featureIndicatorFeature;
            }
        }

        #region Destructor
        private bool m_disposed;

        /// <remarks>IDisposable implementation</remarks>
        public void Dispose()
        {
            /* must NOT be virtual! -> inheritors must override Dispose(bool disposing)!
             don't touch the m_disposed member here, because Dispose may be called multiple times, yet Dispose(bool disposing)
             is actually only called once (and as expected) */
            Dispose(true);
        }
        /// <summary>
        /// Runs only if Dispose was never called, because Dispose(true) suppresses finalization.
        /// </summary>
        ~NavigationBuilder()
        {
            /* must NOT be virtual! -> inheritors must override Dispose(bool disposing)!
             don't touch the m_disposed member here, because Dispose may be called multiple times, yet Dispose(bool disposing)
             is actually only called once (and as expected) */
            Dispose(false);
        }
        /// <summary>
        /// Guarded by m_disposed, so the body runs at most once. An override should release managed
        /// objects only when disposing is true, then call the base method.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {   // do not assume that disposing==true
            if (m_disposed) return;
            if (disposing) { GC.SuppressFinalize(this); }
            m_disposed = true;
        }
        #endregion

        /// <summary>
        /// Event that informs parent about a navigation selection by a user
        /// </summary>
        public event ItemClickedEventHandler ItemClicked
        {
            add { m_itemClickedEventHandlerDelegate += value; }
            remove { m_itemClickedEventHandlerDelegate -= value; }
        }

        protected virtual void OnItemClicked(ItemClickedEventArgs e)
        {
            if (m_itemClickedEventHandlerDelegate != null) { m_itemClickedEventHandlerDelegate(this, e); }
        }

        /// <summary>
        /// Synchronize the site navigation function... Default action is do nothing
        /// </summary>
        public virtual void Syncronize(InterfaceHandler.IndicatorFeature indicatorFeature) { }
    }

   /// <summary>
   /// Not meant to be instantiated; the constructor is private.
   /// </summary>
   public sealed class NavigationBuilderFactory
   {
      private NavigationBuilderFactory(){}
      /// <summary>
      /// Only an INavigationHost is accepted. Any other type, or null, throws ArgumentException.
      /// </summary>
      public static NavigationBuilder Create(object o)
      {
         if (o is INavigationHost)
         {
            return new NavigationBuilderNew((INavigationHost)o);
         }

         throw new ArgumentException("Invalid type");
      }
   }
}
