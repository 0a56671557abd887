/*
 * Base for navigation bars that report which indicator feature the user picked: subclasses call
 * OnItemClicked, InterfaceHandler listens on ItemClicked, and InterfaceHandler calls Syncronize
 * when it changes feature some other way. It also holds the manifest resource names of the large
 * feature icons and a standard dispose pattern.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev120
{
    /// <summary>
    /// Handles navigation between the different features of the indicator
    /// </summary>
    public abstract class NavigationBuilder : IDisposable
    {
        #region image paths

        /// <summary>
        /// Manifest resource names read by NavigationBuilderNew.GetItemImage; a wrong name gives no
        /// icon and only a trace line.
        /// </summary>
        public const string TICKETEDITOR_ICON_PATH = "rev120.Resources.LargeIcons.TicketEditorL.ico";

        public const string TICKETINFO_ICON_PATH = "rev120.Resources.LargeIcons.TicketInfoL.ico";

        public const string COMMUNICATIONS_ICON_PATH = "rev120.Resources.LargeIcons.CommL.ico";

        public const string GENERAL_ICON_PATH = "rev120.Resources.LargeIcons.GeneralL.ico";

        public const string CALIBRATION_ICON_PATH = "rev120.Resources.LargeIcons.CalibrationL.ico";
      
        public const string SCALES_ICON_PATH = "rev120.Resources.LargeIcons.ScalesL.ico";

        public const string INFO_ICON_PATH = "rev120.Resources.LargeIcons.IndicatorInfoL.ico";

        #endregion

        public class ItemClickedEventArgs : EventArgs
        {
            public readonly InterfaceHandler.IndicatorFeature Feature;

            public ItemClickedEventArgs(InterfaceHandler.IndicatorFeature FeatureIndicatorFeature)
            {
                Feature = FeatureIndicatorFeature;
            }
        }

        public delegate void ItemClickedEventHandler(object sender, NavigationBuilder.ItemClickedEventArgs args);

        private ItemClickedEventHandler ItemClickedEventHandlerDelegate;

        private bool m_disposed;

        protected NavigationBuilder()
        {

        }

        ~NavigationBuilder()
        {
            Dispose(false);
        }

        /// <summary>
        /// Runs once; later calls return at once. An explicit Dispose suppresses the finalizer, and
        /// subclasses release their own resources only when disposing is true, then call this base
        /// version.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (m_disposed) return;

            if (disposing)
            {
                GC.SuppressFinalize(this);
            }

            m_disposed = true;
        }

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
        }

        #endregion

        public event ItemClickedEventHandler ItemClicked
        {
            add
            {
                ItemClickedEventHandlerDelegate += value;
            }

            remove
            {
                ItemClickedEventHandlerDelegate -= value;
            }
        }

        protected virtual void OnItemClicked(ItemClickedEventArgs e)
        {
            // With no subscribers the click is dropped.
            if (ItemClickedEventHandlerDelegate != null)
            {
                ItemClickedEventHandlerDelegate(this, e);
            }
        }

        /// <summary>
        /// Does nothing here; subclasses override it to bring the given feature into view.
        /// </summary>
        public virtual void Syncronize(InterfaceHandler.IndicatorFeature indicatorFeature)
        {                      
          
        }

    }
}
