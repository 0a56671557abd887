using System;

namespace EVTADOR.Revolution.rev680he.v1.Navigation
{
    /// <summary>
    /// Base for navigation hosts. It turns user selections into ItemClicked events that carry an
    /// IndicatorFeature. The icon constants are manifest resource names and must match the embedded
    /// resource names exactly, or icon loading fails. The fieldbus and diagnostics entries reuse
    /// the Indicator Info icon.
    /// </summary>
    public abstract class NavigationBuilder : IDisposable
    {
        public const string ANALOG_ICON_PATH = "EVTADOR.Revolution.rev680he.v1.Resources.LargeIcons.AnalogOutputL.ico";
        public const string AUDIT_TRAIL_ICON_PATH = "EVTADOR.Revolution.rev680he.v1.Resources.LargeIcons.audit.ico";
        public const string CALIBRATION_ICON_PATH = "EVTADOR.Revolution.rev680he.v1.Resources.LargeIcons.CalibrationL.ico";
        public const string COMMUNICATIONS_ICON_PATH = "EVTADOR.Revolution.rev680he.v1.Resources.LargeIcons.CommL.ico";
        public const string DIGITALIO_ICON_PATH = "EVTADOR.Revolution.rev680he.v1.Resources.LargeIcons.DigioL.ico";
        public const string GENERAL_ICON_PATH = "EVTADOR.Revolution.rev680he.v1.Resources.LargeIcons.GeneralL.ico";
        public const string NETWORK_ICON_PATH = "EVTADOR.Revolution.rev680he.v1.Resources.LargeIcons.Network.ico";
        public const string IDS_ICON_PATH = "EVTADOR.Revolution.rev680he.v1.Resources.LargeIcons.Ids.ico";
        public const string INFO_ICON_PATH = "EVTADOR.Revolution.rev680he.v1.Resources.LargeIcons.IndicatorInfoL.ico";
        public const string PROMPTS_ICON_PATH = "EVTADOR.Revolution.rev680he.v1.Resources.LargeIcons.PromptsL.ico";
        public const string SCALES_ICON_PATH = "EVTADOR.Revolution.rev680he.v1.Resources.LargeIcons.ScalesL.ico";
        public const string SETPOINTS_ICON_PATH = "EVTADOR.Revolution.rev680he.v1.Resources.LargeIcons.SetpointL.ico";
        public const string STREAM_EDITOR_ICON_PATH = "EVTADOR.Revolution.rev680he.v1.Resources.LargeIcons.StreamEditorL.ico";
        public const string TICKETEDITOR_ICON_PATH = "EVTADOR.Revolution.rev680he.v1.Resources.LargeIcons.TicketEditorL.ico";
        public const string TICKETINFO_ICON_PATH = "EVTADOR.Revolution.rev680he.v1.Resources.LargeIcons.TicketInfoL.ico";
        public const string DATABASE_SCHEMA_ICON_PATH = "EVTADOR.Revolution.rev680he.v1.Resources.LargeIcons.database-edit.ico";
        public const string DATA_EDITOR_ICON_PATH = "EVTADOR.Revolution.rev680he.v1.Resources.LargeIcons.document_spreadsheet.ico";
        public const string FIELDBUS_ICON_PATH = "EVTADOR.Revolution.rev680he.v1.Resources.LargeIcons.IndicatorInfoL.ico";
        public const string DIAGNOSTICS_ICON_PATH = "EVTADOR.Revolution.rev680he.v1.Resources.LargeIcons.IndicatorInfoL.ico";

        private bool m_disposed;

        #region Event Handling

        protected NavigationBuilder() { }

        /// <summary>
        /// Overrides release their own resources and then call this. m_disposed is set on every
        /// call. SuppressFinalize runs only on an explicit Dispose, so the finalizer does not run
        /// afterwards.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!m_disposed)
            {
                if (disposing)
                {
                    GC.SuppressFinalize(this);
                }
            }
            m_disposed = true;
        }

        /// <summary>
        /// Called on user mouse selection
        /// </summary>
        /// <remarks>Provide ways for parent container to react to user action</remarks>
        protected virtual void OnItemClicked(ItemClickedEventArgs e)
        {
            // When nobody has subscribed, a selection is silently dropped.
            if (ItemClicked != null)
            {
                ItemClicked.Invoke(this, e);
            }
        }

        public delegate void ItemClickedEventHandler(object sender, ItemClickedEventArgs args);
        #endregion

        #region Event Optons

        public class ItemClickedEventArgs : EventArgs
        {
            public readonly IndicatorFeature Feature;
            public ItemClickedEventArgs(IndicatorFeature FeatureIndicatorFeature)
            {
                Feature = FeatureIndicatorFeature;
            }
        }
        #endregion

        public event ItemClickedEventHandler ItemClicked;

        #region IDisposable

        /// <summary>
        /// Reached only when Dispose was never called. Passing false means managed objects must not
        /// be touched here.
        /// </summary>
        ~NavigationBuilder()
        {
            //Reminder to get Dispose method called by user
            Dispose(false);
        }

        //Cleans up the resources for this object
        //Can be called more than once (thanks to m_disposed flag)
        public void Dispose()
        {
            // A repeated call finds m_disposed already set and does nothing.
            Dispose(true);
        }
        #endregion

        /// <summary>
        /// Force the navigation control to reflect the properties of a new feature
        /// </summary>
        /// <remarks>Useful when the user programmatically changes selection outside of navigation builder (e.g. by pressing the Custom Commands button in general settings)</remarks>
        public virtual void Synchronize(IndicatorFeature indicatorFeature)
        {
            //Empty for general purpose, do nothing in non super-class
        }
    }

}
