/*
 * Base for navigation panels: it holds icon resource names, a click event that carries an
 * IndicatorFeature, and the dispose pattern. Subclasses raise ItemClicked through OnItemClicked,
 * and InterfaceHandler handles that event to swap its child. Syncronize does nothing here and is
 * left for subclasses to override.
 */
using System;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev1280.v308.Properties;

namespace EVTADOR.Revolution.rev1280.v308
{
    public abstract class NavigationBuilder : IDisposable
    {
        #region Navigation Icons

        /// <summary>
        /// Manifest resource names of embedded images. Hardware, audit trail and firmware versions
        /// share one icon, as do indicator info, display editor and fieldbus. System settings names
        /// a PNG instead of an icon.
        /// </summary>
        public const string HARDWARE_ICON_PATH = "EVTADOR.Revolution.rev1280.v308.Resources.LargeIcons.audit.ico";
        public const string AUDIT_TRAIL_ICON_PATH = "EVTADOR.Revolution.rev1280.v308.Resources.LargeIcons.audit.ico";
        public const string FIRMWARE_VERSIONS_ICON_PATH = "EVTADOR.Revolution.rev1280.v308.Resources.LargeIcons.audit.ico";
        public const string STREAM_EDITOR_ICON_PATH = "EVTADOR.Revolution.rev1280.v308.Resources.LargeIcons.StreamEditorL.ico";
        public const string PROMPTS_ICON_PATH = "EVTADOR.Revolution.rev1280.v308.Resources.LargeIcons.PromptsL.ico";
        public const string SETPOINTS_ICON_PATH = "EVTADOR.Revolution.rev1280.v308.Resources.LargeIcons.SetpointL.ico";
        public const string TICKETEDITOR_ICON_PATH = "EVTADOR.Revolution.rev1280.v308.Resources.LargeIcons.TicketEditorL.ico";
        public const string TICKETINFO_ICON_PATH = "EVTADOR.Revolution.rev1280.v308.Resources.LargeIcons.TicketInfoL.ico";
        public const string ANALOG_ICON_PATH = "EVTADOR.Revolution.rev1280.v308.Resources.LargeIcons.AnalogOutputL.ico";
        public const string DIGITALIO_ICON_PATH = "EVTADOR.Revolution.rev1280.v308.Resources.LargeIcons.DigioL.ico";
        public const string COMMUNICATIONS_ICON_PATH = "EVTADOR.Revolution.rev1280.v308.Resources.LargeIcons.CommL.ico";
        public const string GENERAL_ICON_PATH = "EVTADOR.Revolution.rev1280.v308.Resources.LargeIcons.GeneralL.ico";
        public const string CALIBRATION_ICON_PATH = "EVTADOR.Revolution.rev1280.v308.Resources.LargeIcons.CalibrationL.ico";
        public const string SCALES_ICON_PATH = "EVTADOR.Revolution.rev1280.v308.Resources.LargeIcons.ScalesL.ico";
        public const string INFO_ICON_PATH = "EVTADOR.Revolution.rev1280.v308.Resources.LargeIcons.IndicatorInfoL.ico";
        public const string DISPLAYEDITOR_ICON_PATH = "EVTADOR.Revolution.rev1280.v308.Resources.LargeIcons.IndicatorInfoL.ico";
        public const string FIELDBUS_ICON_PATH = "EVTADOR.Revolution.rev1280.v308.Resources.LargeIcons.IndicatorInfoL.ico";
        public const string SYSTEMSETTINGS_ICON_PATH = "EVTADOR.Revolution.rev1280.v308.Resources.LargeIcons.Gears.png";
        public const string DATABASE_CREATE_ICON_PATH = "EVTADOR.Revolution.rev1280.v308.Resources.LargeIcons.database-new.ico";
        public const string DATABASE_EDIT_ICON_PATH = "EVTADOR.Revolution.rev1280.v308.Resources.LargeIcons.database-edit.ico";
        public const string NETWORK_ICON_PATH = "EVTADOR.Revolution.rev1280.v308.Resources.LargeIcons.Network.ico";

        #endregion Navigation Icons

        #region Fields

        /// <summary>
        /// Keeps Dispose(bool) from running its body twice.
        /// </summary>
        private bool m_disposed;

        #endregion Fields

        #region Constructor/Dispose

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Runs Dispose(false) only when Dispose was never called, because Dispose(true) suppresses
        /// finalization.
        /// </summary>
        ~NavigationBuilder()
        {
            Dispose(false);
        }

        /// <summary>
        /// A subclass overriding this can release managed resources when disposing is true. It then
        /// calls the base so that m_disposed is set and finalization is suppressed.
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

        #endregion Constructor/Dispose

        #region Public Types

        /// <summary>
        /// Carries the feature a navigation item stands for; the readonly field is set once in the
        /// constructor.
        /// </summary>
        public class ItemClickedEventArgs : EventArgs
        {
            public readonly InterfaceHandler.IndicatorFeature Feature;

            public ItemClickedEventArgs(InterfaceHandler.IndicatorFeature featureIndicatorFeature)
            {
                Feature = featureIndicatorFeature;
            }
        }

        public delegate void ItemClickedEventHandler(object sender, ItemClickedEventArgs args);

        #endregion Public Types

        #region Public Events

        /// <summary>
        /// Explicit accessors store handlers in a private delegate, so subclasses raise the event
        /// only through OnItemClicked.
        /// </summary>
        public event ItemClickedEventHandler ItemClicked
        {
            add => m_itemClickedEventHandlerDelegate += value;
            remove => m_itemClickedEventHandlerDelegate -= value;
        }

        private ItemClickedEventHandler m_itemClickedEventHandlerDelegate;

        #endregion Public Events

        #region Event Triggers

        /// <summary>
        /// Does nothing when no handler is attached.
        /// </summary>
        protected virtual void OnItemClicked(ItemClickedEventArgs e)
        {
            m_itemClickedEventHandlerDelegate?.Invoke(this, e);
        }

        #endregion Event Triggers

        #region Public Methods

        /// <summary>
        /// The base version ignores the feature; a subclass can override it to bring its selection
        /// in line with the given feature.
        /// </summary>
        public virtual void Syncronize(InterfaceHandler.IndicatorFeature indicatorFeature)
        {
        }

        #endregion Public Methods
    }
}
