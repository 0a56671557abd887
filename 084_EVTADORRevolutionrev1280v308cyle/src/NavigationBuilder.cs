/*
 * Abstract base for objects that fill a navigation bar and report item clicks as indicator
 * features. A subclass raises ItemClicked through OnItemClicked and overrides Syncronize to bring
 * the group holding a feature into view; the base Syncronize does nothing. Disposal follows the
 * standard pattern: Dispose() calls Dispose(true), the finalizer calls Dispose(false), and
 * overrides of Dispose(bool) do their own cleanup before calling the base.
 */
using System;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev1280.v308.cyleDex 
{
    public abstract class NavigationBuilder : IDisposable
    {
        //---------------------------------------------------
        #region public Constants
        public const string MACRO_EDITOR_ICON_PATH = "EVTADOR.Revolution.rev1280.v308.cyleDex.Resources.LargeIcons.MacrosL.ico";
        /// <summary>
        /// Each path is a manifest resource name (default namespace, folder and file name joined by
        /// dots) that NavigationBuilderNew passes to GetManifestResourceStream, so renaming or
        /// moving an icon file changes the string it must match.
        /// </summary>
        public const string SETPOINTS_ICON_PATH = "EVTADOR.Revolution.rev1280.v308.cyleDex.Resources.LargeIcons.SetpointL.ico";
        public const string TICKETEDITOR_ICON_PATH = "EVTADOR.Revolution.rev1280.v308.cyleDex.Resources.LargeIcons.TicketEditorL.ico";
        public const string TICKETINFO_ICON_PATH = "EVTADOR.Revolution.rev1280.v308.cyleDex.Resources.LargeIcons.TicketInfoL.ico";
        public const string ANALOG_ICON_PATH = "EVTADOR.Revolution.rev1280.v308.cyleDex.Resources.LargeIcons.AnalogOutputL.ico";
        public const string DIGITALIO_ICON_PATH = "EVTADOR.Revolution.rev1280.v308.cyleDex.Resources.LargeIcons.DigioL.ico";
        /// <summary>
        /// Holds the same resource name as ANALOG_ICON_PATH, so both load the same icon.
        /// </summary>
        public const string DIAGNOSTICS_ICON_PATH = "EVTADOR.Revolution.rev1280.v308.cyleDex.Resources.LargeIcons.AnalogOutputL.ico";
        public const string LOADCELLS_ICON_PATH = "EVTADOR.Revolution.rev1280.v308.cyleDex.Resources.LargeIcons.Cell.ico";
        public const string LOADCELLS_ASSIGNMENT_ICON_PATH = "EVTADOR.Revolution.rev1280.v308.cyleDex.Resources.LargeIcons.PlatformL.ico";
        public const string COMMUNICATIONS_ICON_PATH = "EVTADOR.Revolution.rev1280.v308.cyleDex.Resources.LargeIcons.CommL.ico";
        public const string MASTER_SLAVE_ICON_PATH = "EVTADOR.Revolution.rev1280.v308.cyleDex.Resources.LargeIcons.MasterSlaveL.ico";
        public const string GENERAL_ICON_PATH = "EVTADOR.Revolution.rev1280.v308.cyleDex.Resources.LargeIcons.GeneralL.ico";
        public const string SCALES_ICON_PATH = "EVTADOR.Revolution.rev1280.v308.cyleDex.Resources.LargeIcons.ScalesL.ico";
        public const string INFO_ICON_PATH = "EVTADOR.Revolution.rev1280.v308.cyleDex.Resources.LargeIcons.IndicatorInfoL.ico";
        #endregion
        //---------------------------------------------------
        #region Protected Fields
        /// <summary>
        /// Flag to detect redundant calls
        /// </summary>
        private bool m_disposed;
        #endregion
        //---------------------------------------------------
        #region Protected Construction

        /// <summary>
        /// Standard constructor
        /// </summary>
        protected NavigationBuilder()
        {
        }
        /// <summary>
        /// Runs only when Dispose() was never called, because Dispose(true) suppresses
        /// finalization; passing false lets overrides skip work on other objects, which may already
        /// be finalized.
        /// </summary>
        ~NavigationBuilder()
        {
            Dispose(false);
        }
        #endregion
        //---------------------------------------------------
        #region IDisposable Members

        /// <summary>
        /// Release the resources held by the object
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called.
            if (!m_disposed)
            {
                // If disposing equals true, dispose all managed
                // and unmanaged resources.
                if (disposing)
                {
                    // suppress finalization of this object (since Dispose has already been called)
                    GC.SuppressFinalize(this);
                }

                // Set on both the disposing and the finalizer path, so a later call to this base
                // method does nothing.
                m_disposed = true;
            }
        }

        #endregion
        //---------------------------------------------------
        #region public Methods
        /// <summary>
        /// Dispose of the object
        /// </summary>
        public void Dispose()
        {
            // Do not change this code.  Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
        }
        #endregion
        //---------------------------------------------------
        #region public Events
        public event ItemClickedEventHandler ItemClicked
        {
            // The custom accessors store handlers in the private delegate field, which lets
            // OnItemClicked invoke that field directly.
            add
            {
                // Delegate combination appends the handler; adding the same handler twice makes it
                // run twice per click.
                ItemClickedEventHandlerDelegate += value;
            }
            remove
            {
                // Removes the last matching handler; removing one that was never added leaves the
                // list unchanged.
                ItemClickedEventHandlerDelegate -= value;
            }
        }
        #endregion

        //---------------------------------------------------
        #region public Delegates
        public delegate void ItemClickedEventHandler(object sender, ItemClickedEventArgs args);
        #endregion
        //---------------------------------------------------
        #region Private Fields
        private ItemClickedEventHandler ItemClickedEventHandlerDelegate;
        #endregion
        //---------------------------------------------------
        #region Protected Methods
        protected virtual void OnItemClicked(ItemClickedEventArgs e)
        {
            // The field is null when nobody subscribes, and invoking it then would throw a
            // NullReferenceException; the sender passed to handlers is this builder.
            if (ItemClickedEventHandlerDelegate != null)
                ItemClickedEventHandlerDelegate(this, e);
        }
        #endregion
        //---------------------------------------------------
        #region public Classes
        public class ItemClickedEventArgs : EventArgs
        {
            /// <summary>
            /// Read-only, set once by the constructor to the feature whose navigation item was
            /// clicked.
            /// </summary>
            public readonly InterfaceHandler.IndicatorFeature Feature;
            public ItemClickedEventArgs(InterfaceHandler.IndicatorFeature FeatureIndicatorFeature)
            {
                Feature = FeatureIndicatorFeature;
            }
        }
        #endregion
        //---------------------------------------------------
        #region public Methods
        public virtual void Syncronize(InterfaceHandler.IndicatorFeature indicatorFeature)
        {
        }
        #endregion
    }
}
