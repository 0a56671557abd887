namespace EVTADOR.Revolution.revtracerav2.v1.Navigation
{
    /// <summary>
    /// An abstract class that implements menu/toolbar feature builders.<br/><br/>
    /// This class does not provide direct access to the underlying navigation host,
    /// since we would need to obtain the correct interface to the host. The host can 
    /// be obtained from the structure "IndicatorFeature" and this will allow us to tailor-make
    /// our interface for each form.<br/><br/>
    /// A derived form needs to capture events for the "ItemClicked" event and take the appropriate action.
    /// A typical action would be to delete the current control and replace it with another one, given the indicator feature.
    /// </summary>
    public abstract class NavigationBuilder : System.IDisposable
    {

        #region event declarations

        public delegate void ItemClickedEventHandler(object sender, ItemClickedEventArgs args);

        /// <summary>
        /// Raised through OnItemClicked by derived builders when the user picks a feature.
        /// </summary>
        public event ItemClickedEventHandler ItemClicked;

        #endregion event declarations

        #region resource paths

        /// <summary>
        /// These must match embedded manifest resource names exactly. With a mismatch,
        /// GetManifestResourceStream returns null, Image.FromStream throws, and GoToForm traces the
        /// error and shows no icon.
        /// </summary>
        public const string ANALOG_ICON_PATH = "EVTADOR.Revolution.revtracerav2.v1.Resources.LargeIcons.AnalogOutputL.ico";

        public const string AUDIT_TRAIL_ICON_PATH = "EVTADOR.Revolution.revtracerav2.v1.Resources.LargeIcons.audit.ico";

        public const string CALIBRATION_ICON_PATH = "EVTADOR.Revolution.revtracerav2.v1.Resources.LargeIcons.CalibrationL.ico";

        public const string COMMUNICATIONS_ICON_PATH = "EVTADOR.Revolution.revtracerav2.v1.Resources.LargeIcons.CommL.ico";

        public const string DIGITALIO_ICON_PATH = "EVTADOR.Revolution.revtracerav2.v1.Resources.LargeIcons.DigioL.ico";

        public const string GENERAL_ICON_PATH = "EVTADOR.Revolution.revtracerav2.v1.Resources.LargeIcons.GeneralL.ico";

        public const string NETWORK_ICON_PATH = "EVTADOR.Revolution.revtracerav2.v1.Resources.LargeIcons.Network.ico";

        public const string IDS_ICON_PATH = "EVTADOR.Revolution.revtracerav2.v1.Resources.LargeIcons.Ids.ico";

        public const string INFO_ICON_PATH = "EVTADOR.Revolution.revtracerav2.v1.Resources.LargeIcons.IndicatorInfoL.ico";

        public const string PROMPTS_ICON_PATH = "EVTADOR.Revolution.revtracerav2.v1.Resources.LargeIcons.PromptsL.ico";

        public const string SCALES_ICON_PATH = "EVTADOR.Revolution.revtracerav2.v1.Resources.LargeIcons.ScalesL.ico";

        public const string SETPOINTS_ICON_PATH = "EVTADOR.Revolution.revtracerav2.v1.Resources.LargeIcons.SetpointL.ico";

        public const string STREAM_EDITOR_ICON_PATH = "EVTADOR.Revolution.revtracerav2.v1.Resources.LargeIcons.StreamEditorL.ico";

        public const string TICKETEDITOR_ICON_PATH = "EVTADOR.Revolution.revtracerav2.v1.Resources.LargeIcons.TicketEditorL.ico";

        public const string TICKETINFO_ICON_PATH = "EVTADOR.Revolution.revtracerav2.v1.Resources.LargeIcons.TicketInfoL.ico";

        public const string DATABASE_SCHEMA_ICON_PATH = "EVTADOR.Revolution.revtracerav2.v1.Resources.LargeIcons.database-edit.ico";

        public const string DATA_EDITOR_ICON_PATH = "EVTADOR.Revolution.revtracerav2.v1.Resources.LargeIcons.document_spreadsheet.ico";

        /// <summary>
        /// Fieldbus and diagnostics reuse the indicator info icon.
        /// </summary>
        public const string FIELDBUS_ICON_PATH = "EVTADOR.Revolution.revtracerav2.v1.Resources.LargeIcons.IndicatorInfoL.ico";

        public const string DIAGNOSTICS_ICON_PATH = "EVTADOR.Revolution.revtracerav2.v1.Resources.LargeIcons.IndicatorInfoL.ico";

        #endregion resource paths

        private bool m_disposed;

        #region lifetime

        protected NavigationBuilder()
        { }

        #endregion lifetime
        #region overrides

        /// <summary>
        /// Only sets the disposed flag; this base releases nothing itself. SuppressFinalize runs
        /// only on an explicit Dispose, so the finalizer will not run again afterwards.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (m_disposed)
                return;

            if (disposing)
                System.GC.SuppressFinalize(this);

            m_disposed = true;
        }

        /// <summary>
        /// Does nothing when no handler is attached.
        /// </summary>
        protected virtual void OnItemClicked(ItemClickedEventArgs e)
        {
            if (ItemClicked != null)
                ItemClicked(this, e);
        }

        #endregion overrides
        #region public methods

        /// <summary>
        /// The finalizer passes false, so managed state is not touched during finalization.
        /// </summary>
        ~NavigationBuilder()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Synchronizes the sender control with the specified indicator feature.
        /// </summary>
        /// <param name="indicatorFeature"></param>
        public virtual void Synchronize(IndicatorFeature indicatorFeature)
        { }

        #endregion public methods
        #region eventargs

        /// <summary>
        /// Carries the selected feature. The field is readonly and is set once, in the constructor.
        /// </summary>
        public class ItemClickedEventArgs : System.EventArgs
        {
            public readonly IndicatorFeature Feature;

            public ItemClickedEventArgs(IndicatorFeature FeatureIndicatorFeature)
            {
                Feature = FeatureIndicatorFeature;
            }
        }

        #endregion eventargs
    }
}
