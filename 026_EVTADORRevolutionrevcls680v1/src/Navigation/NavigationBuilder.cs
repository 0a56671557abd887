using System;
using System.Windows.Forms;
using System.Resources;

namespace EVTADOR.Revolution.revcls680.v1.Navigation
{
    /// <summary>
    /// Base Class for navigation builders
    /// </summary>
	public abstract class NavigationBuilder : IDisposable
	{ 

        #region constants

		/// <summary>
		/// Manifest resource names of embedded icons. They must match the embedded names exactly,
		/// or GetManifestResourceStream returns null.
		/// </summary>
		public const string ANALOG_ICON_PATH = "EVTADOR.Revolution.revcls680.v1.Resources.LargeIcons.AnalogOutputL.ico";
		public const string AUDIT_TRAIL_ICON_PATH = "EVTADOR.Revolution.revcls680.v1.Resources.LargeIcons.audit.ico";
		public const string CALIBRATION_ICON_PATH = "EVTADOR.Revolution.revcls680.v1.Resources.LargeIcons.CalibrationL.ico";
		public const string COMMUNICATIONS_ICON_PATH = "EVTADOR.Revolution.revcls680.v1.Resources.LargeIcons.CommL.ico";
		public const string DIGITALIO_ICON_PATH = "EVTADOR.Revolution.revcls680.v1.Resources.LargeIcons.DigioL.ico";
		public const string GENERAL_ICON_PATH = "EVTADOR.Revolution.revcls680.v1.Resources.LargeIcons.GeneralL.ico";
        public const string NETWORK_ICON_PATH = "EVTADOR.Revolution.revcls680.v1.Resources.LargeIcons.Network.ico";
        public const string IDS_ICON_PATH = "EVTADOR.Revolution.revcls680.v1.Resources.LargeIcons.Ids.ico";
		public const string INFO_ICON_PATH = "EVTADOR.Revolution.revcls680.v1.Resources.LargeIcons.IndicatorInfoL.ico";
		public const string PROMPTS_ICON_PATH = "EVTADOR.Revolution.revcls680.v1.Resources.LargeIcons.PromptsL.ico";
		public const string SCALES_ICON_PATH = "EVTADOR.Revolution.revcls680.v1.Resources.LargeIcons.ScalesL.ico";
		public const string SETPOINTS_ICON_PATH = "EVTADOR.Revolution.revcls680.v1.Resources.LargeIcons.SetpointL.ico";
		public const string STREAM_EDITOR_ICON_PATH = "EVTADOR.Revolution.revcls680.v1.Resources.LargeIcons.StreamEditorL.ico";
		public const string TICKETEDITOR_ICON_PATH = "EVTADOR.Revolution.revcls680.v1.Resources.LargeIcons.TicketEditorL.ico";
		public const string TICKETINFO_ICON_PATH = "EVTADOR.Revolution.revcls680.v1.Resources.LargeIcons.TicketInfoL.ico";
		public const string DATABASE_SCHEMA_ICON_PATH = "EVTADOR.Revolution.revcls680.v1.Resources.LargeIcons.database-edit.ico";
		public const string DATA_EDITOR_ICON_PATH = "EVTADOR.Revolution.revcls680.v1.Resources.LargeIcons.document_spreadsheet.ico";
		/// <summary>
		/// Fieldbus and diagnostics reuse the indicator info icon.
		/// </summary>
		public const string FIELDBUS_ICON_PATH = "EVTADOR.Revolution.revcls680.v1.Resources.LargeIcons.IndicatorInfoL.ico";
		public const string DIAGNOSTICS_ICON_PATH = "EVTADOR.Revolution.revcls680.v1.Resources.LargeIcons.IndicatorInfoL.ico";
        #endregion


		#region event definitions
		/// <summary>
		/// Occurs for each new menu item clicked
		/// </summary>
		public event ItemClickedEventHandler ItemClicked;

		/// <summary>
		/// Provides data for the MenuItemClicked event
		/// </summary>
		public class ItemClickedEventArgs : EventArgs
		{
			/// <summary>
			/// Indicator feature that was selected
			/// </summary>
			public readonly IndicatorFeature Feature;
			/// <summary>
			/// Creates a new instance of the ItemClickedEventArgs class
			/// </summary>
			/// <param name="FeatureIndicatorFeature"></param>
			public ItemClickedEventArgs(IndicatorFeature FeatureIndicatorFeature)
			{
				Feature = FeatureIndicatorFeature;
			}
		}
		/// <summary>
		/// Signature of event handler that will handle the MenuItemClicked event.
		/// </summary>
		public delegate void ItemClickedEventHandler (object sender, ItemClickedEventArgs args);
		#endregion

		#region member variables
		/// <summary>
		/// Guards Dispose(bool) so cleanup runs at most once, whether reached from Dispose or the
		/// finalizer.
		/// </summary>
		private bool m_disposed	= false;
        #endregion


        #region embedded system generated code

		#region internal and protected methods
		/// <summary>
		/// Cleans up unmanaged resources
		/// </summary>
		/// <param name="disposing">True if Dispose has been 
		///called, and false if this call is part of the
		///clean up performed by the object's finalizer.</param>
		protected virtual void Dispose(bool disposing)
		{
			if (m_disposed)
				return;

			if(disposing)
			{			
				// Suppression only happens on an explicit Dispose, after which the finalizer is
				// skipped. Overrides of Dispose(bool) need to call this base, or the flag and
				// suppression are lost.
				GC.SuppressFinalize(this);
			}                    
				
			// Set on both paths, so a repeated Dispose call returns at the guard above.
			m_disposed = true;
		}    
   
		/// <summary>
		/// Raises a MenuItemClicked Event.
		/// </summary>
		/// <param name="e">NavigationMenuItemEventArgs</param>
		protected virtual void OnItemClicked(ItemClickedEventArgs e)
		{
			// Nothing is raised when no handler is attached. InterfaceHandler attaches one in its
			// constructor.
			if (ItemClicked != null)
				ItemClicked(this, e);
		}		

		/// <summary>
		/// Cleans up resources.
		/// </summary>
		~NavigationBuilder()
		{
			// Do not re-create Dispose clean-up code here.
			// Calling Dispose(false) is optimal in terms of
			// readability and maintainability.
			Dispose(false);
		}
		#endregion

	    #region IDisposable Members
	    /// <summary>
		/// Disposes of object resources.
		/// </summary>
		public void Dispose()
		{
			// Do not change this code.  Put cleanup code in Dispose(bool disposing)
			// above.
			Dispose(true);
		}
	    #endregion

        #endregion

        /// <summary>
        /// No-op in the base class. Derived builders override it when they need to react to a
        /// feature.
        /// </summary>
        public virtual void Synchronize(IndicatorFeature indicatorFeature)
        {
        }
    }
}
