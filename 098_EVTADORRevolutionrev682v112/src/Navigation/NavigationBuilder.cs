using System;

namespace EVTADOR.Revolution.rev682.v112.Navigation
{
    /// <summary>
    /// Base class for navigation builders.
    /// </summary>
    public abstract class NavigationBuilder : IDisposable
    {
        #region Constants

        /// <summary>
        /// Each path is a dotted embedded-resource name built from namespace, folder and file name,
        /// so it must match the icon file exactly, including case.
        /// </summary>
        public const string ANALOG_ICON_PATH = "EVTADOR.Revolution.rev682.v112.Resources.LargeIcons.AnalogOutputL.ico";
        public const string AUDIT_TRAIL_ICON_PATH = "EVTADOR.Revolution.rev682.v112.Resources.LargeIcons.audit.ico";
        public const string CALIBRATION_ICON_PATH = "EVTADOR.Revolution.rev682.v112.Resources.LargeIcons.CalibrationL.ico";
        public const string COMMUNICATIONS_ICON_PATH = "EVTADOR.Revolution.rev682.v112.Resources.LargeIcons.CommL.ico";
        public const string DIGITALIO_ICON_PATH = "EVTADOR.Revolution.rev682.v112.Resources.LargeIcons.DigioL.ico";
        public const string GENERAL_ICON_PATH = "EVTADOR.Revolution.rev682.v112.Resources.LargeIcons.GeneralL.ico";
        public const string NETWORK_ICON_PATH = "EVTADOR.Revolution.rev682.v112.Resources.LargeIcons.Network.ico";
        public const string INFO_ICON_PATH = "EVTADOR.Revolution.rev682.v112.Resources.LargeIcons.IndicatorInfoL.ico";
        public const string SCALES_ICON_PATH = "EVTADOR.Revolution.rev682.v112.Resources.LargeIcons.ScalesL.ico";
        public const string SETPOINTS_ICON_PATH = "EVTADOR.Revolution.rev682.v112.Resources.LargeIcons.SetpointL.ico";
        public const string STREAM_EDITOR_ICON_PATH = "EVTADOR.Revolution.rev682.v112.Resources.LargeIcons.StreamEditorL.ico";
        public const string TICKETEDITOR_ICON_PATH = "EVTADOR.Revolution.rev682.v112.Resources.LargeIcons.TicketEditorL.ico";
        public const string TICKETINFO_ICON_PATH = "EVTADOR.Revolution.rev682.v112.Resources.LargeIcons.TicketInfoL.ico";
        public const string FIELDBUS_ICON_PATH = "EVTADOR.Revolution.rev682.v112.Resources.LargeIcons.IndicatorInfoL.ico";

        #endregion

        #region Member Data

        private bool m_disposed;

        #endregion

        #region Constructor / Destructor

        /// <summary>
        /// Protected because the class is abstract; only derived builders create instances.
        /// </summary>
        protected NavigationBuilder()
        {
        }

        /// <summary>
        /// Releases the unmanaged resources and disposes of the managed resources used.
        /// </summary>
        /// <param name="disposing"> Determines if managed resources should be disposed of.</param>
        protected virtual void Dispose(bool disposing)
        {
            // Makes repeated Dispose calls and a later finalizer run no-ops.
            if (m_disposed)
                return;

            // True only on the public Dispose path. False from the finalizer, where other managed
            // objects may already be finalized.
            if (disposing)
            {
                // After an explicit Dispose the finalizer no longer needs to run, so it is removed
                // from the finalization queue.
                System.GC.SuppressFinalize(this);
            }

            m_disposed = true;
        }

        protected virtual void OnItemClicked(ItemClickedEventArgs e)
        {
            // The event is null while nobody has subscribed, so raising it without this check
            // would throw.
            if (null != ItemClicked) ItemClicked(this, e);
        }

        /// <summary>
        /// Use C# destructor syntax for finalization code.
        /// </summary>
        ~NavigationBuilder()
        {
            // Passes false so that overrides skip managed cleanup during finalization.
            Dispose(false);
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Releases all resources used by this <see cref="NavigationBuilder" />.
        /// </summary>
        public void Dispose()
        {
            // Derived classes extend cleanup by overriding Dispose(bool), not this method.
            Dispose(true);
        }

        /// <summary>
        /// Synchronizes the navigation with the given indicator feature
        /// </summary>
        /// <param name="indicatorFeature">Feature that should synced</param>
        public virtual void Synchronize(IndicatorFeature indicatorFeature)
        {
        }

        #endregion

        #region ItemClickedEventArgs

        /// <summary>
        /// Contains information about the <see cref="NavigationBuilder.ItemClicked"/> event
        /// </summary>
        public class ItemClickedEventArgs : EventArgs
        {
            /// <summary>
            /// Feature that was clicked
            /// </summary>
            public readonly IndicatorFeature Feature;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="FeatureIndicatorFeature">Feature that was clicked.</param>
            public ItemClickedEventArgs(IndicatorFeature FeatureIndicatorFeature)
            {
                // Feature is readonly, so handlers see the value given at construction.
                Feature = FeatureIndicatorFeature;
            }
        }

        #endregion

        #region Delegates

        /// <summary>
        /// Public event delegates for <see cref="ItemClicked"/>
        /// </summary>
        public delegate void ItemClickedEventHandler(object sender, ItemClickedEventArgs args);

        #endregion

        #region Events

        /// <summary>
        /// Event fired when menu item is clicked
        /// </summary>
        public event ItemClickedEventHandler ItemClicked;

        #endregion
    }
}
