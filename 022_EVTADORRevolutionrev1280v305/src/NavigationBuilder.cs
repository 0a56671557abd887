/*
 * Abstract base for navigation builders. It holds one multicast delegate behind the ItemClicked
 * event, and derived classes report a clicked IndicatorFeature to every subscriber through
 * OnItemClicked. Syncronize is an empty hook that subclasses can override. Disposal follows the
 * standard pattern: the finalizer and the public Dispose both go through one guarded
 * Dispose(bool).
 */
using System;
using System.Windows.Forms;
using InterfaceHandler;

namespace EVTADOR.Revolution.rev1280.v305
{
    public abstract class NavigationBuilder : IDisposable
    {
        /// <summary>
        /// These strings are embedded resource names in namespace-dot-folder-dot-file form, so they
        /// are looked up in the assembly rather than on disk.
        /// </summary>
        public const string HARDWARE_ICON_PATH = @"EVTADOR.Revolution.rev1280.v305.Resources.LargeIcons.audit.ico";
        /// <summary>
        /// This has the same value as HARDWARE_ICON_PATH, so both features show the same icon.
        /// </summary>
        public const string AUDIT_TRAIL_ICON_PATH = @"EVTADOR.Revolution.rev1280.v305.Resources.LargeIcons.audit.ico";
        public const string STREAM_EDITOR_ICON_PATH = @"EVTADOR.Revolution.rev1280.v305.Resources.LargeIcons.StreamEditorL.ico";
        public const string PROMPTS_ICON_PATH = @"EVTADOR.Revolution.rev1280.v305.Resources.LargeIcons.PromptsL.ico";
        public const string SETPOINTS_ICON_PATH = @"EVTADOR.Revolution.rev1280.v305.Resources.LargeIcons.SetpointL.ico";
        public const string TICKETEDITOR_ICON_PATH = @"EVTADOR.Revolution.rev1280.v305.Resources.LargeIcons.TicketEditorL.ico";
        public const string TICKETINFO_ICON_PATH = @"EVTADOR.Revolution.rev1280.v305.Resources.LargeIcons.TicketInfoL.ico";
        public const string ANALOG_ICON_PATH = @"EVTADOR.Revolution.rev1280.v305.Resources.LargeIcons.AnalogOutputL.ico";
        public const string DIGITALIO_ICON_PATH = @"EVTADOR.Revolution.rev1280.v305.Resources.LargeIcons.DigioL.ico";
        public const string COMMUNICATIONS_ICON_PATH = @"EVTADOR.Revolution.rev1280.v305.Resources.LargeIcons.CommL.ico";
        public const string GENERAL_ICON_PATH = @"EVTADOR.Revolution.rev1280.v305.Resources.LargeIcons.GeneralL.ico";
        public const string CALIBRATION_ICON_PATH = @"EVTADOR.Revolution.rev1280.v305.Resources.LargeIcons.CalibrationL.ico";
        public const string SCALES_ICON_PATH = @"EVTADOR.Revolution.rev1280.v305.Resources.LargeIcons.ScalesL.ico";
        public const string INFO_ICON_PATH = @"EVTADOR.Revolution.rev1280.v305.Resources.LargeIcons.IndicatorInfoL.ico";
        /// <summary>
        /// DISPLAYEDITOR, FIELDBUS and DIAGNOSTICS all use the same resource as INFO_ICON_PATH.
        /// </summary>
        public const string DISPLAYEDITOR_ICON_PATH = @"EVTADOR.Revolution.rev1280.v305.Resources.LargeIcons.IndicatorInfoL.ico";
        public const string FIELDBUS_ICON_PATH = @"EVTADOR.Revolution.rev1280.v305.Resources.LargeIcons.IndicatorInfoL.ico";
        public const string DIAGNOSTICS_ICON_PATH = @"EVTADOR.Revolution.rev1280.v305.Resources.LargeIcons.IndicatorInfoL.ico";
        public const string DATABASE_CREATE_ICON_PATH = @"EVTADOR.Revolution.rev1280.v305.Resources.LargeIcons.database-new.ico";
        public const string DATABASE_EDIT_ICON_PATH = @"EVTADOR.Revolution.rev1280.v305.Resources.LargeIcons.database-edit.ico";

        /// <summary>
        /// Carries the clicked feature to handlers. The field is readonly, so a handler cannot
        /// replace the feature that later handlers see.
        /// </summary>
        public class ItemClickedEventArgs : EventArgs
        {
            public readonly IndicatorFeature Feature;            
            
            public ItemClickedEventArgs(IndicatorFeature featureIndicatorFeature)
            {
                this.Feature = featureIndicatorFeature;
            }
        }

        public delegate void ItemClickedEventHandler(object sender, ItemClickedEventArgs args);

        /// <summary>
        /// Backing delegate for ItemClicked. It is null while nobody is subscribed, and it returns
        /// to null when the last handler is removed.
        /// </summary>
        private ItemClickedEventHandler m_itemClickedEventHandlerDelegate;

        /// <summary>
        /// Set once the first Dispose(bool) call completes. Later calls return at the guard below.
        /// </summary>
        private bool m_disposed;

        public void Dispose()
        {
            // Passing true marks an explicit call, as opposed to the finalizer path.
            this.Dispose(true);
        }

        // destructor calls the Dispose(false) method
        ~NavigationBuilder()
        {
            this.Dispose(false);
        }

        // this method can be overriden in derived classes so
        // that the destructor frees up both base and derived
        // classes
        protected virtual void Dispose(bool disposing)
        {
            // This makes repeated Dispose calls, or a finalizer run after Dispose, a harmless
            // no-op.
            if (this.m_disposed)
            {
                return;
            }

            // Only the public Dispose passes true, so finalization is suppressed only after
            // explicit disposal.
            if (disposing)
            {
                // inhibit the destructor from calling this routine a
                // second time because the destructor of our base object
                // will call Dispose(FALSE) when the GC destroys the object
                System.GC.SuppressFinalize(this);
            }

            // set the current disposition state so that the object
            // won't be disposed a second time
            this.m_disposed = true;
        }

        /// <summary>
        /// Register the listener when the Item in the nav toolbar is clicked.
        /// </summary>
        public event ItemClickedEventHandler ItemClicked
        {
            add
            {
                // Delegates combine by value. If the same handler is added twice it runs twice per
                // click, and each remove takes off one occurrence.
                this.m_itemClickedEventHandlerDelegate += value;
            }
            remove
            {
                this.m_itemClickedEventHandlerDelegate -= value;
            }
        }

        /// <summary>
        /// Raises the ItemClicked event if a listener is registered.
        /// </summary>
        protected virtual void OnItemClicked(ItemClickedEventArgs e)
        {
            // The handler is copied to a local first. Delegates are immutable, so an unsubscribe
            // on another thread cannot turn the checked value null before it is invoked.
            ItemClickedEventHandler itemClickedEventHandler = this.m_itemClickedEventHandlerDelegate;

            if (itemClickedEventHandler != null)
            {
                itemClickedEventHandler(this, e);
            }
        }

        /// <summary>
        /// The base does nothing. Subclasses may override it, so callers can invoke it on any
        /// builder.
        /// </summary>
        public virtual void Syncronize(IndicatorFeature indicatorFeature)
        {
        }

        /// <summary>
        /// The constructor is protected, so only derived builders can create instances.
        /// </summary>
        protected NavigationBuilder()
        {
        }

    }
}
