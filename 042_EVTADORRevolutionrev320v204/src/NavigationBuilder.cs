// From 047_EVTADORRevolutionrev320isplus/src/NavigationBuilder.cs, namespace renamed: the InterfaceHandler builds the navigation through it and no rev320 part holds it.
using System;
using System.Drawing;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev320.v204
{
	/// <summary>
	/// navigation handler to be used when programs have
	/// navigation image lists and different types of navigation
	/// bars
	/// 
	/// </summary>
	public abstract class NavigationBuilder : IDisposable
	{	
		#region Inner Types		

		/// <summary>
		/// Carries the page picked on the navigation bar from a concrete builder to
		/// InterfaceHandler.m_navigation_ItemClicked.
		/// </summary>
		public class ItemClickedEventArgs : EventArgs
		{			
			public readonly InterfaceHandler.IndicatorFeature Feature;

			public ItemClickedEventArgs(InterfaceHandler.IndicatorFeature FeatureIndicatorFeature)
			{
				Feature = FeatureIndicatorFeature;
			}
		}

		public delegate void ItemClickedEventHandler(object sender, ItemClickedEventArgs args);		    
        #endregion // Inner Types

        #region Constructors & Destructors        
        /// <summary>
        /// Protected, so only subclasses create builders; NavigationBuilderFactory picks which one.
        /// </summary>
        protected NavigationBuilder()
        {

        }

        ~NavigationBuilder()
        {
            Dispose(false);
        }
        #endregion // Constructors

        #region Disposers
        /// <summary>
        /// The base holds nothing to release: it only suppresses finalization on an explicit
        /// Dispose and marks itself disposed. Subclasses override this to release their own
        /// resources and then call it.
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
        public void Dispose()
        {
            Dispose(true);
        }
        #endregion // Disposers

        #region Event Declarations
        /// <summary>
        /// InterfaceHandler subscribes to this once, in its constructor.
        /// </summary>
        public event ItemClickedEventHandler ItemClicked;
        
        /// <summary>
        /// Subclasses call this after filtering host clicks; nothing happens when there are no
        /// subscribers.
        /// </summary>
        protected virtual void OnItemClicked(ItemClickedEventArgs e)
        {
            if (ItemClicked != null)
            {
                this.ItemClicked(this, e);
            }
        }

        #endregion

        #region Image Paths
        /// <summary>
        /// Manifest resource names of the embedded large icons, read by
        /// NavigationBuilderNew.GetItemImage. A name that matches no embedded resource yields an
        /// item without an image.
        /// </summary>
        public const string TICKETEDITOR_ICON_PATH = @"EVTADOR.Revolution.rev320.v204.Resources.LargeIcons.TicketEditorL.ico";
        public const string TICKETINFO_ICON_PATH = @"EVTADOR.Revolution.rev320.v204.Resources.LargeIcons.TicketInfoL.ico";
        public const string ANALOG_ICON_PATH = @"EVTADOR.Revolution.rev320.v204.Resources.LargeIcons.AnalogOutputL.ico";
        public const string DIGITALIO_ICON_PATH = @"EVTADOR.Revolution.rev320.v204.Resources.LargeIcons.DigioL.ico";
        public const string COMMUNICATIONS_ICON_PATH = @"EVTADOR.Revolution.rev320.v204.Resources.LargeIcons.CommL.ico";
        public const string GENERAL_ICON_PATH = @"EVTADOR.Revolution.rev320.v204.Resources.LargeIcons.GeneralL.ico";
        public const string CALIBRATION_ICON_PATH = @"EVTADOR.Revolution.rev320.v204.Resources.LargeIcons.CalibrationL.ico";
        public const string SCALES_ICON_PATH = @"EVTADOR.Revolution.rev320.v204.Resources.LargeIcons.ScalesL.ico";
        public const string INFO_ICON_PATH = @"EVTADOR.Revolution.rev320.v204.Resources.LargeIcons.IndicatorInfoL.ico";
        #endregion

        #region Members
        private bool m_disposed;
        #endregion

        #region Methods
        /// <summary>
        /// Called by InterfaceHandler after a page is chosen from the menu or the Go To dialog, so
        /// the bar shows the matching group. The base version does nothing.
        /// </summary>
        public virtual void Syncronize(InterfaceHandler.IndicatorFeature indicatorFeature)
        {           
        }
        #endregion 
    }
}
