/*
 * Base for navigation views that report which indicator feature the user clicked. Subclasses raise
 * ItemClicked through OnItemClicked, passing the feature in ItemClickedEventArgs. They may
 * override Synchronize, which does nothing here. Disposal follows the standard pattern: Dispose
 * and the finalizer both go through Dispose(bool), and a flag makes that work run once.
 */
using System;

namespace EVTADOR.Revolution.rev880.Navigation
{
    public abstract class NavigationBuilder : IDisposable
    {
        #region Constants
        /// <summary>
        /// Manifest resource names of the section icons. Several of them match the strings GoToForm
        /// passes for the same sections.
        /// </summary>
        public const string INFO_ICON_PATH = "EVTADOR.Revolution.rev880.Resources.LargeIcons.IndicatorInfoL.ico";
        public const string AUDIT_TRAIL_ICON_PATH = "EVTADOR.Revolution.rev880.Resources.LargeIcons.audit.ico";
        public const string CALIBRATION_ICON_PATH = "EVTADOR.Revolution.rev880.Resources.LargeIcons.CalibrationL.ico";
        public const string COMMUNICATIONS_ICON_PATH = "EVTADOR.Revolution.rev880.Resources.LargeIcons.CommL.ico";
        public const string DIGITALIO_ICON_PATH = "EVTADOR.Revolution.rev880.Resources.LargeIcons.DigioL.ico";
        public const string GENERAL_ICON_PATH = "EVTADOR.Revolution.rev880.Resources.LargeIcons.GeneralL.ico";
        public const string NETWORK_ICON_PATH = "EVTADOR.Revolution.rev880.Resources.LargeIcons.Network.ico";
        public const string IDS_ICON_PATH = "EVTADOR.Revolution.rev880.Resources.LargeIcons.Ids.ico";
        public const string ANALOG_ICON_PATH = "EVTADOR.Revolution.rev880.Resources.LargeIcons.AnalogOutputL.ico";
        public const string PROMPTS_ICON_PATH = "EVTADOR.Revolution.rev880.Resources.LargeIcons.PromptsL.ico";
        public const string SCALES_ICON_PATH = "EVTADOR.Revolution.rev880.Resources.LargeIcons.ScalesL.ico";
        public const string SETPOINTS_ICON_PATH = "EVTADOR.Revolution.rev880.Resources.LargeIcons.SetpointL.ico";
        public const string STREAM_EDITOR_ICON_PATH = "EVTADOR.Revolution.rev880.Resources.LargeIcons.StreamEditorL.ico";
        public const string TICKETEDITOR_ICON_PATH = "EVTADOR.Revolution.rev880.Resources.LargeIcons.TicketEditorL.ico";
        public const string TICKETINFO_ICON_PATH = "EVTADOR.Revolution.rev880.Resources.LargeIcons.TicketInfoL.ico";
        #endregion // Constants

        #region ItemClickedEventHandler
        public delegate void ItemClickedEventHandler(object sender, ItemClickedEventArgs args);
        // raised when items in the navigation control are clicked.
        public event ItemClickedEventHandler ItemClicked;
        #endregion // ItemClickedEventHandler

        #region ItemClickedEventArgs
        public class ItemClickedEventArgs : EventArgs
        {
            /// <summary>
            /// Readonly, so it is fixed by the constructor for the life of the event args.
            /// </summary>
            public readonly IndicatorFeature Feature;
            public ItemClickedEventArgs(IndicatorFeature FeatureIndicatorFeature)
                : base()
            {
                Feature = FeatureIndicatorFeature;
            }
        }
        #endregion // ItemClickedEventArgs

        #region Private Data
        private bool m_disposed = false;
        #endregion // Private Data

        #region Constructors/Destructors
        protected NavigationBuilder()
        {
        }

        #endregion // Constructors/Destructors

        #region Protected Members

        /// <summary>
        /// The flag is set only here, so an override that skips the base call leaves it unset. With
        /// disposing true, finalization is suppressed because cleanup has already run. The
        /// finalizer passes false.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (m_disposed)
            {
                return;
            }

            if (disposing)
            {
                GC.SuppressFinalize(this);
            }
            m_disposed = true;
        }

        /// <summary>
        /// Calls handlers only if any are subscribed. With none subscribed, the click is dropped.
        /// </summary>
        protected virtual void OnItemClicked(ItemClickedEventArgs e)
        {
            if (ItemClicked != null)
            {
                ItemClicked(this, e);
            }
        }
        #endregion // Protected Members

        #region IDisposable Members
        ~NavigationBuilder()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
        }
        #endregion // IDisposable Members

        // set the proper indicator group as selected and 
        // select the proper control - the indicator at this point
        // should already be loaded into the control list
        public virtual void Synchronize(IndicatorFeature indicatorFeature)
        {
        } // Synchronize
    } // public abstract class NavigationBuilder : IDisposable
}
