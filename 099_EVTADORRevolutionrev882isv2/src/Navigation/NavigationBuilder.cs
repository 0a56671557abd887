/*
 * Abstract base for navigation builders: it holds embedded icon resource names, raises an
 * ItemClicked event carrying an IndicatorFeature, and implements the dispose pattern. Derived
 * builders call OnItemClicked to notify subscribers and may override Synchronize and
 * Dispose(bool).
 */
using System;
using System.Windows.Forms;
using EVTADOR.Revolution.Library;
using EVTADOR.Revolution.Indicator;
using RevLib = EVTADOR.Revolution.Library;

namespace EVTADOR.Revolution.rev882is.v2.Navigation {
    public abstract class NavigationBuilder : IDisposable {
        #region Constants

        /// <summary>
        /// Each value follows the dotted namespace.folder.file form of an embedded resource name,
        /// so moving or renaming an icon file needs the matching string changed here.
        /// </summary>
        public const string NETWORK_ICON_PATH =
            "EVTADOR.Revolution.rev882is.v2.Resources.LargeIcons.Network.ico";

        public const string INFO_ICON_PATH =
            "EVTADOR.Revolution.rev882is.v2.Resources.LargeIcons.IndicatorInfoL.ico";

        public const string GENERAL_ICON_PATH =
            "EVTADOR.Revolution.rev882is.v2.Resources.LargeIcons.GeneralL.ico";

        public const string STREAM_EDITOR_ICON_PATH =
            "EVTADOR.Revolution.rev882is.v2.Resources.LargeIcons.StreamEditorL.ico";

        public const string AUDIT_TRAIL_ICON_PATH =
            "EVTADOR.Revolution.rev882is.v2.Resources.LargeIcons.audit.ico";

        public const string COMMUNICATIONS_ICON_PATH =
            "EVTADOR.Revolution.rev882is.v2.Resources.LargeIcons.CommL.ico";

        public const string SCALES_ICON_PATH =
            "EVTADOR.Revolution.rev882is.v2.Resources.LargeIcons.ScalesL.ico";

        public const string ANALOG_ICON_PATH =
            "EVTADOR.Revolution.rev882is.v2.Resources.LargeIcons.AnalogOutputL.ico";

        public const string DIGITALIO_ICON_PATH =
            "EVTADOR.Revolution.rev882is.v2.Resources.LargeIcons.DigioL.ico";

        public const string TICKETINFO_ICON_PATH =
            "EVTADOR.Revolution.rev882is.v2.Resources.LargeIcons.TicketInfoL.ico";

        public const string TICKETEDITOR_ICON_PATH =
            "EVTADOR.Revolution.rev882is.v2.Resources.LargeIcons.TicketEditorL.ico";

        public const string CALIBRATION_ICON_PATH =
            "EVTADOR.Revolution.rev882is.v2.Resources.LargeIcons.CalibrationL.ico";

        #endregion Constants

        /// <summary>
        /// Carries the selected feature to ItemClicked handlers; the constructor stores it once
        /// without a null check.
        /// </summary>
        public class ItemClickedEventArgs : EventArgs {
            public readonly IndicatorFeature
                Feature;

            public ItemClickedEventArgs(IndicatorFeature featureIndicatorFeature) {
                Feature = featureIndicatorFeature;
            }
        }

        public delegate void ItemClickedEventHandler(object sender, ItemClickedEventArgs args);

        public event ItemClickedEventHandler
            ItemClicked;

        public void Dispose() { Dispose(true); }

        ~NavigationBuilder() { Dispose(false); }

        /// <summary>
        /// The base version ignores its argument, so calling it on a builder that does not override
        /// it has no effect.
        /// </summary>
        public virtual void Synchronize(IndicatorFeature indicatorFeature) { }

        /// <summary>
        /// The m_disposed guard turns repeat calls into no-ops. SuppressFinalize runs only on the
        /// explicit Dispose path, which stops the finalizer from calling this again. The flag is
        /// private, so overrides cannot read it and must track their own state.
        /// </summary>
        protected virtual void Dispose(bool disposing) {
            if (m_disposed) return;
            if (disposing) { GC.SuppressFinalize(this); }
            m_disposed = true;
        }

        protected virtual void OnItemClicked(ItemClickedEventArgs e) {
            // The null check skips raising the event when there are no subscribers.
            if (ItemClicked != null) { ItemClicked(this, e); }
        }

        #region Member Data

        private bool m_disposed;

        #endregion Member Data
    }
}
