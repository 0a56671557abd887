/*
 * Abstract base for the feature navigation bar. It supplies the manifest resource names of the
 * large icons, an ItemClicked event that subclasses raise through OnItemClicked, and the standard
 * Dispose pattern with a finalizer. Synchronize does nothing here. Subclasses override it to bring
 * the group for a feature into view. Some constants name the same resource, for example the
 * hardware and audit trail icons.
 */
#define DETAILED_TRACE
using System;

using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev882d.v1.Navigation
{
    public abstract class NavigationBuilder : IDisposable
    {
        /// <summary>
        /// Manifest resource names inside this assembly, meant for GetManifestResourceStream.
        /// </summary>
        public const string ANALOG_ICON_PATH = "EVTADOR.Revolution.rev882d.v1.Resources.LargeIcons.AnalogOutputL.ico";

        public const string FIELDBUS_ICON_PATH = "EVTADOR.Revolution.rev882d.v1.Resources.LargeIcons.IndicatorInfoL.ico";

        public const string AUDIT_TRAIL_ICON_PATH = "EVTADOR.Revolution.rev882d.v1.Resources.LargeIcons.audit.ico";

        public const string CALIBRATION_ICON_PATH = "EVTADOR.Revolution.rev882d.v1.Resources.LargeIcons.CalibrationL.ico";

        public const string COMMUNICATIONS_ICON_PATH = "EVTADOR.Revolution.rev882d.v1.Resources.LargeIcons.CommL.ico";

        public const string DIGITALIO_ICON_PATH = "EVTADOR.Revolution.rev882d.v1.Resources.LargeIcons.DigioL.ico";

        public const string GENERAL_ICON_PATH = "EVTADOR.Revolution.rev882d.v1.Resources.LargeIcons.GeneralL.ico";

        public const string HARDWARE_ICON_PATH = "EVTADOR.Revolution.rev882d.v1.Resources.LargeIcons.audit.ico";

        public const string IDS_ICON_PATH = "EVTADOR.Revolution.rev882d.v1.Resources.LargeIcons.Ids.ico";

        public const string INFO_ICON_PATH = "EVTADOR.Revolution.rev882d.v1.Resources.LargeIcons.IndicatorInfoL.ico";

        public const string NETWORK_ICON_PATH = "EVTADOR.Revolution.rev882d.v1.Resources.LargeIcons.Network.ico";

        public const string PROMPTS_ICON_PATH = "EVTADOR.Revolution.rev882d.v1.Resources.LargeIcons.PromptsL.ico";

        public const string SCALES_ICON_PATH = "EVTADOR.Revolution.rev882d.v1.Resources.LargeIcons.ScalesL.ico";

        public const string SETPOINTS_ICON_PATH = "EVTADOR.Revolution.rev882d.v1.Resources.LargeIcons.SetpointL.ico";

        public const string STREAM_EDITOR_ICON_PATH = "EVTADOR.Revolution.rev882d.v1.Resources.LargeIcons.StreamEditorL.ico";

        public const string TICKETEDITOR_ICON_PATH = "EVTADOR.Revolution.rev882d.v1.Resources.LargeIcons.TicketEditorL.ico";

        public const string TICKETINFO_ICON_PATH = "EVTADOR.Revolution.rev882d.v1.Resources.LargeIcons.TicketInfoL.ico";

        public const string DATABASE_SCHEMA_ICON_PATH = "EVTADOR.Revolution.rev882d.v1.Resources.LargeIcons.database-edit.ico";

        public const string DATA_EDITOR_ICON_PATH = "EVTADOR.Revolution.rev882d.v1.Resources.LargeIcons.document_spreadsheet.ico";

        /// <summary>
        /// Makes Dispose(bool) run its body at most once.
        /// </summary>
        private bool m_disposed = false;

        /// <summary>
        /// Carries the feature whose navigation item was clicked.
        /// </summary>
        public class ItemClickedEventArgs : EventArgs
        {
            public readonly IndicatorFeature Feature;

            public ItemClickedEventArgs(IndicatorFeature FeatureIndicatorFeature)
            {
                this.Feature = FeatureIndicatorFeature;
            }
        }

        public delegate void ItemClickedEventHandler(object sender, ItemClickedEventArgs args);

        public event ItemClickedEventHandler ItemClicked;

        protected NavigationBuilder()
        {
        }

        /// <summary>
        /// The first call marks the object disposed, and later calls return at once. When called
        /// from Dispose with disposing true, it also stops the finalizer from running. Overrides
        /// should call this base last.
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

            //free native resources if there are any
            m_disposed = true;
        }

        /// <summary>
        /// When no handler is attached, nothing happens.
        /// </summary>
        protected virtual void OnItemClicked(ItemClickedEventArgs e)
        {
            if (ItemClicked != null)
                ItemClicked(this, e);
        }

        #region IDisposable Members

        // Use C# destructor syntax for finalization code.
        // This destructor will run only if the Dispose method 
        // does not get called.
        // It gives your base class the opportunity to finalize.
        // Do not provide destructors in types derived from this class.
        ~NavigationBuilder()
        {
            // Do not re-create Dispose clean-up code here.
            // Calling Dispose(false) is optimal in terms of
            // readability and maintainability.
            Dispose(false);
        }

        public void Dispose()
        {
            // Call the public Dispose teardown method.
            Dispose(true);
        }

        #endregion IDisposable Members

        /// <summary>
        /// The default does nothing, so a builder without an override ignores synchronization
        /// requests.
        /// </summary>
        public virtual void Synchronize(IndicatorFeature indicatorFeature)
        {
        }
    }
}
