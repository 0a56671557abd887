/*
 * Serves as an abstract base for the indicator's menu and navigation builders, exposing a click
 * event that carries the chosen indicator feature. Subscribers are kept in a private delegate
 * field through custom add and remove accessors, and subclasses raise the event through
 * OnItemClicked. Syncronize is an empty hook that subclasses may override to react to a given
 * feature. Disposal follows the standard pattern: the public Dispose calls Dispose(true), which
 * suppresses finalization, while the finalizer calls Dispose(false), and a flag records that
 * disposal has run.
 */
using System;
using Revolution.GenericInterface.Interfaces;
using Revolution.GenericInterface.Interfaces.RCP;
using Revolution.GenericInterface.Library.File;
using Revolution.GenericInterface.Library.Schema;
using Revolution.Rcp.Notifications;
using Revolution.WeighingStack.Library;
using EVTADOR.Revolution.revcw90eu.v1.AxInterfaceHf;
using System.Windows.Forms;
using Revolution.GenericInterface.Interfaces.Generic;

namespace EVTADOR.Revolution.revcw90eu.v1
{
    /// <summary>
    ///     Factory class for creating navigation items.
    ///     This handles the menu and navigation panes in the indicator.
    /// </summary>
    public abstract class NavigationBuilder : IDisposable
    {
        #region Constants

        /// <summary>
        /// Each constant is a dotted resource name under Resources.LargeIcons, one per indicator
        /// area; this class only declares them.
        /// </summary>
        public const String AUDIT_TRAIL_ICON_PATH = "EVTADOR.Revolution.revcw90eu.v1.Resources.LargeIcons.audit.ico";
        public const String STREAM_EDITOR_ICON_PATH = "EVTADOR.Revolution.revcw90eu.v1.Resources.LargeIcons.StreamEditorL.ico";
        public const String PROMPTS_ICON_PATH = "EVTADOR.Revolution.revcw90eu.v1.Resources.LargeIcons.PromptsL.ico";
        public const String SETPOINTS_ICON_PATH = "EVTADOR.Revolution.revcw90eu.v1.Resources.LargeIcons.SetpointL.ico";
        public const String TICKETEDITOR_ICON_PATH = "EVTADOR.Revolution.revcw90eu.v1.Resources.LargeIcons.TicketEditorL.ico";
        public const String TICKETINFO_ICON_PATH = "EVTADOR.Revolution.revcw90eu.v1.Resources.LargeIcons.TicketInfoL.ico";
        public const String ANALOG_ICON_PATH = "EVTADOR.Revolution.revcw90eu.v1.Resources.LargeIcons.AnalogOutputL.ico";
        public const String DIGITALIO_ICON_PATH = "EVTADOR.Revolution.revcw90eu.v1.Resources.LargeIcons.DigioL.ico";
        public const String COMMUNICATIONS_ICON_PATH = "EVTADOR.Revolution.revcw90eu.v1.Resources.LargeIcons.CommL.ico";
        public const String GENERAL_ICON_PATH = "EVTADOR.Revolution.revcw90eu.v1.Resources.LargeIcons.GeneralL.ico";
        public const String CALIBRATION_ICON_PATH = "EVTADOR.Revolution.revcw90eu.v1.Resources.LargeIcons.CalibrationL.ico";
        public const String SCALES_ICON_PATH = "EVTADOR.Revolution.revcw90eu.v1.Resources.LargeIcons.ScalesL.ico";
        public const String INFO_ICON_PATH = "EVTADOR.Revolution.revcw90eu.v1.Resources.LargeIcons.IndicatorInfoL.ico";
        public const String IDS_ICON_PATH = "EVTADOR.Revolution.revcw90eu.v1.Resources.LargeIcons.Ids.ico";

        #endregion Constants

        #region Event Handlers

        /// <summary>
        /// The accessors combine subscribers into ItemClickedEventHandlerDelegate, so adding the
        /// same handler twice makes it run twice, and removing it drops one instance.
        /// </summary>
        public event ItemClickedEventHandler ItemClicked
        {
            add
            {
                ItemClickedEventHandlerDelegate += value;
            }
            remove
            {
                ItemClickedEventHandlerDelegate -= value;
            }
        }

        public delegate void ItemClickedEventHandler(object sender, ItemClickedEventArgs args);

        public class ItemClickedEventArgs : EventArgs
        {
            #region Variables

            /// <summary>
            /// This is readonly and set once in the constructor, so every handler sees the same
            /// feature.
            /// </summary>
            public readonly InterfaceHandler.IndicatorFeature Feature;

            #endregion Variables

            public ItemClickedEventArgs(InterfaceHandler.IndicatorFeature FeatureIndicatorFeature)
            {
                Feature = FeatureIndicatorFeature;
            }
        }

        #endregion Event Handlers

        #region Static methods

        #endregion Static methods

        #region Instance methods

        /// <summary>
        /// Subclasses call this when an item is picked; being virtual, it can be overridden to add
        /// work before or after notifying subscribers.
        /// </summary>
        protected virtual void OnItemClicked(ItemClickedEventArgs e)
        {
            // The delegate is copied to a local first, so an unsubscribe on another thread between
            // the null check and the call cannot lead to invoking null.
            ItemClickedEventHandler handler = ItemClickedEventHandlerDelegate;
            if (handler != null)
            {
                // The builder itself is passed as sender, and the event args hold the feature.
                handler(this, e);
            }
        }

        #endregion Instance methods

        #region Virtual Methods

        /// <summary>
        /// The base does nothing, so overriding it is optional.
        /// </summary>
        public virtual void Syncronize(InterfaceHandler.IndicatorFeature indicatorFeature)
        {
        }

        #endregion Virtual Methods

        #region Boiler plate dispose methods

        /// <summary>
        ///     Private members
        /// </summary>
        private Boolean m_disposed;
        /// <summary>
        /// This stays null until the first handler subscribes, which is why OnItemClicked checks
        /// for null.
        /// </summary>
        private ItemClickedEventHandler ItemClickedEventHandlerDelegate;

        /// <summary>
        ///     Protected constructor for abstract base class.
        /// </summary>
        protected NavigationBuilder()
        {
        }

        /// <summary>
        ///     This will be called when the object is being garbage collected,
        ///     "dispose(false)" is optimal in terms of readability and maintainability.
        /// </summary>
        ~NavigationBuilder()
        {
            // Passing false marks the finalizer path, where only the flag is set.
            Dispose(false);
        }

        /// <summary>
        ///     Clean-up IO and any unmanaged references (e.g. WIN32 HANDLEs).
        /// </summary>
        protected virtual void Dispose(Boolean disposing)
        {
            // The guard makes a second Dispose call do nothing inside the block.
            if (!m_disposed)
            {
                if (disposing)
                {
                    // This runs only on the explicit Dispose path, so the finalizer does not run
                    // later for an object already disposed.
                    GC.SuppressFinalize(this);
                }
            }
            // The flag is set whether or not the block ran, so later calls see the object as
            // disposed.
            m_disposed = true;
        }

        /// <summary>
        ///     Public accessible dispose method, call this in the base-class
        ///     destructor if you are overriding this method!
        /// </summary>
        public void Dispose()
        {
            // Subclasses that override Dispose(Boolean) are reached through this virtual call with
            // disposing set to true.
            Dispose(true);
        }

        #endregion Boiler plate dispose methods
    }
}
