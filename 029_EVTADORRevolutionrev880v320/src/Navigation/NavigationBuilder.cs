/*
 * Abstract base for navigation builders that tells listeners which IndicatorFeature the user
 * picked, through the ItemClicked event. It also gives derived builders a shared set of icon
 * resource names and a Synchronize hook, which does nothing here, for aligning buttons with a
 * given feature. Derived classes raise the event by calling OnItemClicked. The Dispose(bool)
 * method keeps the standard pattern: the public Dispose passes true and the finalizer passes
 * false, and a private flag makes every call after the first return at once.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using System.Drawing;

namespace EVTADOR.Revolution.rev880.v320.Navigation
{
    /// <summary>
    /// Base class for the navigation builders.
    /// </summary>
    public abstract class NavigationBuilder : IDisposable
    {
        #region Icon Path Constants
        /// <summary>
        /// Each icon constant uses the dotted embedded-resource naming form, which is the
        /// namespace, then the Resources.LargeIcons folder, then the file name.
        /// </summary>
        public const string ANALOG_ICON_PATH = @"EVTADOR.Revolution.rev880.v320.Resources.LargeIcons.AnalogOutputL.ico";
        public const string AUDIT_TRAIL_ICON_PATH = @"EVTADOR.Revolution.rev880.v320.Resources.LargeIcons.audit.ico";
        public const string CALIBRATION_ICON_PATH = @"EVTADOR.Revolution.rev880.v320.Resources.LargeIcons.CalibrationL.ico";
        public const string COMMUNICATIONS_ICON_PATH = @"EVTADOR.Revolution.rev880.v320.Resources.LargeIcons.CommL.ico";
        public const string DIGITALIO_ICON_PATH = @"EVTADOR.Revolution.rev880.v320.Resources.LargeIcons.DigioL.ico";
        public const string GENERAL_ICON_PATH = @"EVTADOR.Revolution.rev880.v320.Resources.LargeIcons.GeneralL.ico";
        public const string NETWORK_ICON_PATH = @"EVTADOR.Revolution.rev880.v320.Resources.LargeIcons.Network.ico";
        public const string INFO_ICON_PATH = @"EVTADOR.Revolution.rev880.v320.Resources.LargeIcons.IndicatorInfoL.ico";
        public const string SCALES_ICON_PATH = @"EVTADOR.Revolution.rev880.v320.Resources.LargeIcons.ScalesL.ico";
        public const string SETPOINTS_ICON_PATH = @"EVTADOR.Revolution.rev880.v320.Resources.LargeIcons.SetpointL.ico";
        public const string STREAM_EDITOR_ICON_PATH = @"EVTADOR.Revolution.rev880.v320.Resources.LargeIcons.StreamEditorL.ico";
        public const string TICKETEDITOR_ICON_PATH = @"EVTADOR.Revolution.rev880.v320.Resources.LargeIcons.TicketEditorL.ico";
        public const string TICKETINFO_ICON_PATH = @"EVTADOR.Revolution.rev880.v320.Resources.LargeIcons.TicketInfoL.ico";
        public const string DATABASE_SCHEMA_ICON_PATH = @"EVTADOR.Revolution.rev880.v320.Resources.LargeIcons.database-edit.ico";
        public const string DATA_EDITOR_ICON_PATH = @"EVTADOR.Revolution.rev880.v320.Resources.LargeIcons.document_spreadsheet.ico";
        #endregion
        #region ItemClickedEventArgs & ItemClickedEventHandler
        /// <summary>
        /// Carries the clicked item's IndicatorFeature to ItemClicked subscribers. The field is
        /// readonly, so it is fixed once the constructor runs.
        /// </summary>
        public class ItemClickedEventArgs : EventArgs
        {
            #region Public Variables
            public readonly IndicatorFeature Feature;
            #endregion Public Variables
            #region Constructor
            public ItemClickedEventArgs(IndicatorFeature FeatureIndicatorFeature)
            {
                Feature = FeatureIndicatorFeature;
            }
            #endregion Constructor
        }

        /// <summary>
        /// Event Handler
        /// </summary>
        public delegate void ItemClickedEventHandler(object sender, ItemClickedEventArgs args);

        #endregion ItemClickedEventArgs & ItemClickedEventHandler

        #region Variables
        /// <summary>
        /// Indicates if this object has been disposed (true) or not (false)
        /// </summary>
        private bool m_disposed;
        #endregion Variables

        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        protected NavigationBuilder()
        {

        }
        #endregion Constructors

        #region Events
        /// <summary>
        /// Holds null until a handler subscribes, which is why OnItemClicked checks for null before
        /// invoking it.
        /// </summary>
        public event ItemClickedEventHandler ItemClicked;
        #endregion Events

        #region Protected Methods

        /// <summary>
        /// This base holds no resources of its own. It only records that disposal happened and, on
        /// the explicit path, stops the finalizer from running later.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Only dispose if not previously disposed...
            if (m_disposed)
                return;

            // if called from Dispose (not in finalizer) then prevent the
            // finalization code for this object from executing.
            if (disposing)
                GC.SuppressFinalize(this);

            // Set on both the disposing and finalizer paths, so a Dispose call after finalization,
            // or a second Dispose, does nothing.
            m_disposed = true;
        }

        /// <summary>
        /// Event called when an item is clicked.
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnItemClicked(ItemClickedEventArgs e)
        {
            // With no subscribers the event is null, and the click is silently dropped rather than
            // throwing.
            if (ItemClicked != null)
                ItemClicked(this, e);
        }

        #endregion Protected Methods

        #region IDisposable Members

        /// <summary>
        /// Destructor
        /// </summary>
        ~NavigationBuilder()
        {
            // Passes false so that GC.SuppressFinalize is skipped, since finalization is already
            // under way.
            Dispose(false);
        }

        public void Dispose()
        {
            // Passing true makes Dispose(bool) suppress finalization, so the destructor will not
            // run for an object disposed this way.
            Dispose(true);
        }

        #endregion IDisposable Members

        #region Public Methods
        /// <summary>
        /// Synchronize all buttons on the navigation bar to the given IndicatorFeature.
        /// </summary>
        /// <param name="indicatorFeature"></param>
        public virtual void Synchronize(IndicatorFeature indicatorFeature)
        {
        }
        #endregion Public Methods
    }
}
