/*
 * Base for the navigation views that let the user pick an indicator feature. A subclass reports a
 * pick by calling OnItemClicked, which raises ItemClicked with the chosen IndicatorFeature for
 * subscribers such as InterfaceHandler. The constants name embedded icon resources, which GoToForm
 * reads through GetManifestResourceStream. Disposal follows the usual public Dispose plus
 * protected Dispose(bool) pattern, and Synchronize is an empty hook for subclasses.
 */
using System;

namespace EVTADOR.Revolution.rev680.v1.Navigation
{
    public abstract class NavigationBuilder : IDisposable
    {

        public const string ANALOG_ICON_PATH = "EVTADOR.Revolution.rev680.v1.Resources.LargeIcons.AnalogOutputL.ico";
        public const string AUDIT_TRAIL_ICON_PATH = "EVTADOR.Revolution.rev680.v1.Resources.LargeIcons.audit.ico";
        public const string CALIBRATION_ICON_PATH = "EVTADOR.Revolution.rev680.v1.Resources.LargeIcons.CalibrationL.ico";
        public const string COMMUNICATIONS_ICON_PATH = "EVTADOR.Revolution.rev680.v1.Resources.LargeIcons.CommL.ico";
        public const string DIGITALIO_ICON_PATH = "EVTADOR.Revolution.rev680.v1.Resources.LargeIcons.DigioL.ico";
        public const string GENERAL_ICON_PATH = "EVTADOR.Revolution.rev680.v1.Resources.LargeIcons.GeneralL.ico";
        public const string NETWORK_ICON_PATH = "EVTADOR.Revolution.rev680.v1.Resources.LargeIcons.Network.ico";
        public const string IDS_ICON_PATH = "EVTADOR.Revolution.rev680.v1.Resources.LargeIcons.Ids.ico";
        public const string INFO_ICON_PATH = "EVTADOR.Revolution.rev680.v1.Resources.LargeIcons.IndicatorInfoL.ico";
        public const string PROMPTS_ICON_PATH = "EVTADOR.Revolution.rev680.v1.Resources.LargeIcons.PromptsL.ico";
        public const string SCALES_ICON_PATH = "EVTADOR.Revolution.rev680.v1.Resources.LargeIcons.ScalesL.ico";
        public const string SETPOINTS_ICON_PATH = "EVTADOR.Revolution.rev680.v1.Resources.LargeIcons.SetpointL.ico";
        public const string STREAM_EDITOR_ICON_PATH = "EVTADOR.Revolution.rev680.v1.Resources.LargeIcons.StreamEditorL.ico";
        public const string TICKETEDITOR_ICON_PATH = "EVTADOR.Revolution.rev680.v1.Resources.LargeIcons.TicketEditorL.ico";
        public const string TICKETINFO_ICON_PATH = "EVTADOR.Revolution.rev680.v1.Resources.LargeIcons.TicketInfoL.ico";
        public const string DATABASE_SCHEMA_ICON_PATH = "EVTADOR.Revolution.rev680.v1.Resources.LargeIcons.database-edit.ico";
        public const string DATA_EDITOR_ICON_PATH = "EVTADOR.Revolution.rev680.v1.Resources.LargeIcons.document_spreadsheet.ico";
        /// <summary>
        /// FIELDBUS_ICON_PATH and DIAGNOSTICS_ICON_PATH name the same resource as INFO_ICON_PATH,
        /// so these entries share one icon.
        /// </summary>
        public const string FIELDBUS_ICON_PATH = "EVTADOR.Revolution.rev680.v1.Resources.LargeIcons.IndicatorInfoL.ico";
        public const string DIAGNOSTICS_ICON_PATH = "EVTADOR.Revolution.rev680.v1.Resources.LargeIcons.IndicatorInfoL.ico";

        #region Members
        /// <summary>
        /// Set by the first Dispose(bool) call, so later calls, including the one from the
        /// finalizer, return at once.
        /// </summary>
        private bool m_disposed;
        #endregion

        #region Constructors/Destructor
        protected NavigationBuilder()
        {
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Called with true from Dispose and with false from the finalizer. Only the explicit path
        /// suppresses finalization, so after Dispose() the finalizer no longer runs.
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
        #endregion

        #region Event Handlers
        public event ItemClickedEventHandler ItemClicked;

        /// <summary>
        /// Raises ItemClicked with this builder as sender; when there are no subscribers nothing
        /// happens.
        /// </summary>
        protected virtual void OnItemClicked(ItemClickedEventArgs e)
        {
            if (ItemClicked != null)
            {
                ItemClicked(this, e);
            }
        }

        #endregion

        #region IDisposable Members

        ~NavigationBuilder()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Empty by default; a subclass may override it to react to the given feature.
        /// </summary>
        public virtual void Synchronize(IndicatorFeature indicatorFeature)
        {
        }
        #endregion

        #region Helper Classes
        /// <summary>
        /// Carries the feature the user picked; Feature is readonly and fixed at construction.
        /// </summary>
        public class ItemClickedEventArgs : EventArgs
        {
            public readonly IndicatorFeature Feature;

            public ItemClickedEventArgs(IndicatorFeature FeatureIndicatorFeature)
            {
                Feature = FeatureIndicatorFeature;
            }
        }
        public delegate void ItemClickedEventHandler(object sender, ItemClickedEventArgs args);

        #endregion
    }

}
