using System;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev1280
{
	/// <summary>
	/// Contains all of the base methods and properties needed to create a tree structure navigation builder for use with the 1280 GUI.
	/// Should be implemented by specific tree types.
	/// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public abstract class NavigationBuilder : IDisposable
	{
		#region Constants
		/// <summary>
		/// Manifest resource names are the default namespace plus the folder path. Renaming or
		/// moving an icon file breaks the lookup. HARDWARE and AUDIT_TRAIL share one file, and
		/// DISPLAYEDITOR, FIELDBUS and DIAGNOSTICS reuse the indicator-info icon.
		/// </summary>
		public const string HARDWARE_ICON_PATH = "EVTADOR.Revolution.rev1280.Resources.LargeIcons.audit.ico";
		public const string AUDIT_TRAIL_ICON_PATH = "EVTADOR.Revolution.rev1280.Resources.LargeIcons.audit.ico";
		public const string STREAM_EDITOR_ICON_PATH = "EVTADOR.Revolution.rev1280.Resources.LargeIcons.StreamEditorL.ico";
		public const string PROMPTS_ICON_PATH = "EVTADOR.Revolution.rev1280.Resources.LargeIcons.PromptsL.ico";
		public const string SETPOINTS_ICON_PATH = "EVTADOR.Revolution.rev1280.Resources.LargeIcons.SetpointL.ico";
		public const string TICKETEDITOR_ICON_PATH = "EVTADOR.Revolution.rev1280.Resources.LargeIcons.TicketEditorL.ico";
		public const string TICKETINFO_ICON_PATH = "EVTADOR.Revolution.rev1280.Resources.LargeIcons.TicketInfoL.ico";
		public const string ANALOG_ICON_PATH = "EVTADOR.Revolution.rev1280.Resources.LargeIcons.AnalogOutputL.ico";
		public const string DIGITALIO_ICON_PATH = "EVTADOR.Revolution.rev1280.Resources.LargeIcons.DigioL.ico";
		public const string COMMUNICATIONS_ICON_PATH = "EVTADOR.Revolution.rev1280.Resources.LargeIcons.CommL.ico";
		public const string GENERAL_ICON_PATH = "EVTADOR.Revolution.rev1280.Resources.LargeIcons.GeneralL.ico";
		public const string CALIBRATION_ICON_PATH = "EVTADOR.Revolution.rev1280.Resources.LargeIcons.CalibrationL.ico";
		public const string SCALES_ICON_PATH = "EVTADOR.Revolution.rev1280.Resources.LargeIcons.ScalesL.ico";
		public const string INFO_ICON_PATH = "EVTADOR.Revolution.rev1280.Resources.LargeIcons.IndicatorInfoL.ico";
		public const string DISPLAYEDITOR_ICON_PATH = "EVTADOR.Revolution.rev1280.Resources.LargeIcons.IndicatorInfoL.ico";
		public const string FIELDBUS_ICON_PATH = "EVTADOR.Revolution.rev1280.Resources.LargeIcons.IndicatorInfoL.ico";
		public const string DIAGNOSTICS_ICON_PATH = "EVTADOR.Revolution.rev1280.Resources.LargeIcons.IndicatorInfoL.ico";
		public const string DATABASE_CREATE_ICON_PATH = "EVTADOR.Revolution.rev1280.Resources.LargeIcons.database-new.ico";
		public const string DATABASE_EDIT_ICON_PATH = "EVTADOR.Revolution.rev1280.Resources.LargeIcons.database-edit.ico";
		#endregion

		#region Member Variables
		/// <summary>
		/// The delegate object pointing to the functions assigned to the ItemClicked event.
		/// </summary>
		private NavigationBuilder.ItemClickedEventHandler m_itemClickedEventHandlerDelegate;
		/// <summary>
		/// Set once by Dispose(bool) so that cleanup runs at most once, whether reached by Dispose
		/// or by the finalizer.
		/// </summary>
		private bool m_disposed;
		#endregion

        #region Event Dispatch methods

            /// <summary>
		/// Allows Dispose to be called from the object which implements the IDisposable interface.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
		}

		/// <summary>
		/// Handles the object destructor and calls Dispose(false)
		/// </summary>
		~NavigationBuilder()
		{
			// Runs only when Dispose was never called, because an explicit Dispose suppresses
			// finalization.
			Dispose(false);
		}

	    /// <summary>
	    /// Handles the Dispose logic and performs the actual cleanup work.
	    /// </summary>
	    /// <param name="disposing">True if called by <see cref="Dispose()"/>, false if called by the finalizer</param>
	    protected virtual void Dispose(bool disposing)
		{
			// Derived classes that override this should call the base last, because the flag set
			// here ends all further cleanup.
			if (m_disposed) return;

			if (disposing)
			{
				// Finalization is suppressed only on explicit disposal, since the finalizer path
				// is already running.
				GC.SuppressFinalize(this);
			}

			m_disposed = true;
		}

		/// <summary>
		/// Occurs when the ItemClicked Event is triggered.
		/// </summary>
		public event ItemClickedEventHandler ItemClicked
		{
			// Explicit accessors store handlers in the private delegate, so only OnItemClicked in
			// this class or a subclass can raise the event.
			add
			{
				m_itemClickedEventHandlerDelegate += value;
			}
			remove
			{
				m_itemClickedEventHandlerDelegate -= value;
			}
		}

		/// <summary>
		/// Calls all of the subscribed ItemClicked events
		/// </summary>
		/// <param name="e">The ItemClickedEventArgs containing the data to pass to the target function.</param>
		protected virtual void OnItemClicked(ItemClickedEventArgs e)
		{
		    // With no subscribers this does nothing.
		    m_itemClickedEventHandlerDelegate?.Invoke(this, e);
		}

		#endregion

		#region Virtual Methods
        /// <summary>
        /// Syncronizes the navigation control with the currently selected feature.
        /// </summary>
        /// <param name="indicatorFeature">The indicator feature to syncronize with.</param>
        public virtual void Syncronize(InterfaceHandler.IndicatorFeature indicatorFeature)
		{
			
		}
        #endregion

        #region ItemClickedEventHandler delegate

        /// <summary>
		/// The ItemClickedEventArgs used by the ItemClickedEventHandler delegate.
		/// </summary>
		public class ItemClickedEventArgs : EventArgs
		{
			/// <summary>
			/// The feature which was clicked on.
			/// </summary>
			public readonly InterfaceHandler.IndicatorFeature Feature;

			/// <summary>
			/// Creates an instance of the ItemClickedEventArgs.
			/// </summary>
			/// <param name="featureIndicatorFeature">The indicator feature that was clicked on.</param>
			public ItemClickedEventArgs(InterfaceHandler.IndicatorFeature featureIndicatorFeature)
			{
				Feature = featureIndicatorFeature;
			}
		}

		/// <summary>
		/// The event handler used by the ItemClicked event.
		/// </summary>
		/// <param name="sender">The object sending the event.</param>
		/// <param name="args">The ItemClickedEventArgs containing information about the event.</param>
		public delegate void ItemClickedEventHandler(object sender, ItemClickedEventArgs args);

		#endregion
    }
}
