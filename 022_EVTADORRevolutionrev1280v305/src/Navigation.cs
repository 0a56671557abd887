/*
 * Supplies the factory and the abstract base class for the navigation builder that
 * InterfaceHandler subscribes to. Create turns an INavigationHost into a NavigationBuilderNew.
 * Subclasses report clicks by calling OnItemClicked, which hands an ItemClickedEventArgs carrying
 * an IndicatorFeature to the ItemClicked handlers. The base also holds the embedded icon resource
 * names and a Dispose that takes effect only once.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinTabControl;
using EVTADOR.Revolution.Helper;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev1280.v305
{
    public static class NavigationBuilderFactory
    {
        /// <summary>
        /// Takes object and checks its type at run time. A null or non-INavigationHost argument
        /// throws ArgumentException, so InterfaceHandler's constructor fails when navHost is null.
        /// </summary>
        public static NavigationBuilder Create(object o)
        {
            var host = o as INavigationHost;
            if (host != null)
                return new NavigationBuilderNew(host);

            throw new ArgumentException("Invalid type");
        }
    }

    public abstract class NavigationBuilder : IDisposable
    {
        public class ItemClickedEventArgs : EventArgs
        {
            /// <summary>
            /// The page the clicked item stands for; InterfaceHandler compares it with its current
            /// feature before swapping pages.
            /// </summary>
            public readonly InterfaceHandler.IndicatorFeature Feature;

            public ItemClickedEventArgs(InterfaceHandler.IndicatorFeature featureIndicatorFeature)
            {
                Feature = featureIndicatorFeature;
            }
        }

        /// <summary>
        /// Manifest resource names for embedded icons, in the namespace.folder.file form. Several
        /// constants name the same file: HARDWARE and AUDIT_TRAIL both use audit.ico, and INFO,
        /// DISPLAYEDITOR, FIELDBUS and DIAGNOSTICS all use IndicatorInfoL.ico, so replacing one
        /// such file changes the icon for each of them.
        /// </summary>
        public const String HARDWARE_ICON_PATH = @"EVTADOR.Revolution.rev1280.v305.Resources.LargeIcons.audit.ico";
        public const String AUDIT_TRAIL_ICON_PATH = @"EVTADOR.Revolution.rev1280.v305.Resources.LargeIcons.audit.ico";
        public const String STREAM_EDITOR_ICON_PATH = @"EVTADOR.Revolution.rev1280.v305.Resources.LargeIcons.StreamEditorL.ico";
        public const String PROMPTS_ICON_PATH = @"EVTADOR.Revolution.rev1280.v305.Resources.LargeIcons.PromptsL.ico";
        public const String SETPOINTS_ICON_PATH = @"EVTADOR.Revolution.rev1280.v305.Resources.LargeIcons.SetpointL.ico";
        public const String TICKETEDITOR_ICON_PATH = @"EVTADOR.Revolution.rev1280.v305.Resources.LargeIcons.TicketEditorL.ico";
        public const String TICKETINFO_ICON_PATH = @"EVTADOR.Revolution.rev1280.v305.Resources.LargeIcons.TicketInfoL.ico";
        public const String ANALOG_ICON_PATH = @"EVTADOR.Revolution.rev1280.v305.Resources.LargeIcons.AnalogOutputL.ico";
        public const String DIGITALIO_ICON_PATH = @"EVTADOR.Revolution.rev1280.v305.Resources.LargeIcons.DigioL.ico";
        public const String COMMUNICATIONS_ICON_PATH = @"EVTADOR.Revolution.rev1280.v305.Resources.LargeIcons.CommL.ico";
        public const String GENERAL_ICON_PATH = @"EVTADOR.Revolution.rev1280.v305.Resources.LargeIcons.GeneralL.ico";
        public const String CALIBRATION_ICON_PATH = @"EVTADOR.Revolution.rev1280.v305.Resources.LargeIcons.CalibrationL.ico";
        public const String SCALES_ICON_PATH = @"EVTADOR.Revolution.rev1280.v305.Resources.LargeIcons.ScalesL.ico";
        public const String INFO_ICON_PATH = @"EVTADOR.Revolution.rev1280.v305.Resources.LargeIcons.IndicatorInfoL.ico";
        public const String DISPLAYEDITOR_ICON_PATH = @"EVTADOR.Revolution.rev1280.v305.Resources.LargeIcons.IndicatorInfoL.ico";
        public const String FIELDBUS_ICON_PATH = @"EVTADOR.Revolution.rev1280.v305.Resources.LargeIcons.IndicatorInfoL.ico";
        public const String DIAGNOSTICS_ICON_PATH = @"EVTADOR.Revolution.rev1280.v305.Resources.LargeIcons.IndicatorInfoL.ico";
        public const String DATABASE_CREATE_ICON_PATH = @"EVTADOR.Revolution.rev1280.v305.Resources.LargeIcons.database-new.ico";
        public const String DATABASE_EDIT_ICON_PATH = @"EVTADOR.Revolution.rev1280.v305.Resources.LargeIcons.database-edit.ico";
        public delegate void ItemClickedEventHandler(Object sender, ItemClickedEventArgs args);

        /// <summary>
        /// Backing delegate for ItemClicked; the explicit add and remove accessors only combine
        /// handlers into it and remove them from it.
        /// </summary>
        private ItemClickedEventHandler m_itemClickedEventHandlerDelegate;
        private Boolean m_disposed;

        //-------------------------------------------------------------------
        #region IDisposable Members

        public void Dispose()
        {
            // Goes through the virtual overload so that a subclass override runs.
            Dispose(true);
        }
        /// <summary>
        /// The finalizer runs only if Dispose was never called, because Dispose(true) suppresses
        /// finalization.
        /// </summary>
        ~NavigationBuilder()
        {
            Dispose(false);
        }
        protected virtual void Dispose(bool disposing)
        {
            // Second and later calls return at once.
            if (m_disposed) return;
            if (disposing)
                GC.SuppressFinalize(this);

            m_disposed = true;
        }

        #endregion

        //-------------------------------------------------------------------
        #region Events

        public event ItemClickedEventHandler ItemClicked
        {
            add { m_itemClickedEventHandlerDelegate += value; }
            remove { m_itemClickedEventHandlerDelegate -= value; }
        }
        protected virtual void OnItemClicked(ItemClickedEventArgs e)
        {
            // Does nothing when no handler is attached; handlers run on the thread that calls this
            // method.
            if (m_itemClickedEventHandlerDelegate != null)
                m_itemClickedEventHandlerDelegate(this, e);
        }

        /// <summary>
        /// Empty in the base class, so calling it does nothing unless a subclass overrides it.
        /// </summary>
        public virtual void Syncronize(InterfaceHandler.IndicatorFeature indicatorFeature) { }

        #endregion
    }
}
