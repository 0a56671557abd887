/*
 * Abstract base for objects that fill a navigation host and report clicks as IndicatorFeature
 * values. Subclasses call OnItemClicked, which raises ItemClicked through a private delegate
 * behind explicit add and remove accessors. It also supplies icon resource names, a dispose
 * pattern with a finalizer, and an overridable Syncronize that does nothing here.
 */
using System;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.revlaserlt
{
	public abstract class NavigationBuilder : IDisposable
	{
        /// <summary>
        /// Manifest resource names for the four item icons; each must match an embedded resource
        /// name exactly.
        /// </summary>
        public const string COMMUNICATIONS_ICON_PATH = "EVTADOR.Revolution.revlaserlt.Resources.LargeIcons.CommL.ico";
        public const string FORMATTING_ICON_PATH = "EVTADOR.Revolution.revlaserlt.Resources.LargeIcons.StreamEditorL.ico";
        public const string GENERAL_ICON_PATH = "EVTADOR.Revolution.revlaserlt.Resources.LargeIcons.GeneralL.ico";
        public const string INFO_ICON_PATH = "EVTADOR.Revolution.revlaserlt.Resources.LargeIcons.IndicatorInfoL.ico";

        #region Event Handling

        public event ItemClickedEventHandler ItemClicked
        {
            add { ItemClickedEventHandlerDelegate += value;}
            remove {ItemClickedEventHandlerDelegate -= value;}
        }

        public delegate void ItemClickedEventHandler(Object sender, ItemClickedEventArgs args);
        private ItemClickedEventHandler ItemClickedEventHandlerDelegate;

        protected virtual void OnItemClicked(ItemClickedEventArgs e)
        {
            // The delegate is null while no handler is subscribed.
            if (ItemClickedEventHandlerDelegate != null)
            {
                ItemClickedEventHandlerDelegate(this, e);
            }
        }

        public class ItemClickedEventArgs : EventArgs 
        {
            public readonly InterfaceHandler.IndicatorFeature Feature;

            public ItemClickedEventArgs(InterfaceHandler.IndicatorFeature FeatureIndicatorFeature)
            {
                this.Feature = FeatureIndicatorFeature;
            }
        }

        #endregion

        #region Constructors
        protected NavigationBuilder()
        {
        }
        #endregion

        #region Public Methods

        protected virtual void Dispose(bool disposing)
        {
            // The flag makes repeated calls no-ops.
            if (m_disposed)
                return;

            if (disposing)
            {
                GC.SuppressFinalize(this);
            }

            this.m_disposed = true;
        }

        ~NavigationBuilder()
        {
            // Passes false, so overrides skip managed cleanup when run from the finalizer.
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
        }
        
        /// <summary>
        /// Empty by default; subclasses may override it to mark the given feature as current.
        /// </summary>
        public virtual void Syncronize(InterfaceHandler.IndicatorFeature indicatorFeature)
        {}
        #endregion

        private bool m_disposed;
    }
}
