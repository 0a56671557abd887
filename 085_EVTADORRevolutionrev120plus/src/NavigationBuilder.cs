namespace EVTADOR.Revolution.rev120plus
{
	using System;

	/// <summary>
	/// AbstractClass NavigationBuilder
	/// 
	/// Overview: Builds the navigation bar. (AbstractClass)
	/// </summary>
	public abstract class NavigationBuilder : IDisposable
	{
		#region public implementation
		#region constants
		/// <summary>
		/// These must match the assembly's embedded resource names exactly. A mismatch gives an
		/// item with no image and a trace line.
		/// </summary>
		public const string TICKETEDITOR_ICON_PATH		= "EVTADOR.Revolution.rev120plus.Resources.LargeIcons.TicketEditorL.ico";
		public const string TICKETINFO_ICON_PATH		= "EVTADOR.Revolution.rev120plus.Resources.LargeIcons.TicketInfoL.ico";
		public const string COMMUNICATIONS_ICON_PATH	= "EVTADOR.Revolution.rev120plus.Resources.LargeIcons.CommL.ico";
		public const string GENERAL_ICON_PATH			= "EVTADOR.Revolution.rev120plus.Resources.LargeIcons.GeneralL.ico";
		public const string CALIBRATION_ICON_PATH		= "EVTADOR.Revolution.rev120plus.Resources.LargeIcons.CalibrationL.ico";
		public const string SCALES_ICON_PATH			= "EVTADOR.Revolution.rev120plus.Resources.LargeIcons.ScalesL.ico";
		public const string INFO_ICON_PATH				= "EVTADOR.Revolution.rev120plus.Resources.LargeIcons.IndicatorInfoL.ico";
		public const string SETPOINT_ICON_PATH			= "EVTADOR.Revolution.rev120plus.Resources.LargeIcons.SetpointL.ico";
		#endregion constants
		#region event
		/// <summary>
		/// A delegate for the ItemClicked event.
		/// </summary>
		public delegate void ItemClickedEventHandler(object sender, ItemClickedEventArgs args);

		/// <summary>
		/// An event raised when a navigation item has been
		/// clicked.
		/// </summary>
		public event ItemClickedEventHandler ItemClicked;

		/// <summary>
		/// Child event class
		/// </summary>
		public class ItemClickedEventArgs : EventArgs
		{
			/// <summary>
			/// Feature of item clicked
			/// </summary>
			public readonly InterfaceHandler.IndicatorFeature Feature;

			public ItemClickedEventArgs (InterfaceHandler.IndicatorFeature FeatureIndicatorFeature):base(){
				Feature = FeatureIndicatorFeature;
			}
		}

		/// <summary>
		/// Raises the ItemClicked event.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnItemClicked(ItemClickedEventArgs e)
		{
			// We can rise safely because we just examine 
			// the delegate pointer and then call it with 
			// locally provided parameters. We don't access 
			// members of a potential event recipient here
			if (ItemClicked != null) {
				// Handlers run synchronously on the thread that raised the click.
				ItemClicked(this, e);
			}
		}
		#endregion //events
		/// <summary>
		/// Override Constructor
		/// </summary>
		protected NavigationBuilder(){}		
		/// <summary>
		/// Destructor
		/// </summary>
		~NavigationBuilder() {Dispose (false);}
		/// <summary>
		/// Overridden function to synchronize the UI with the current InterfaceHandler.IndicatorFeature 
		/// child control
		/// </summary>
		/// <param name="indicatorFeature">Current feature</param>
		public virtual void Syncronize(InterfaceHandler.IndicatorFeature indicatorFeature){}

		#region IDisposable Members
		/// <summary>
		/// Dispose override
		/// </summary>
		/// <param name="disposing">Called from destructor or IDisposable.Dispose</param>
		/// <remarks>We aren't using for any unmanaged resources</remarks>
		protected virtual void Dispose (bool disposing) 
		{ 
			// Repeat calls return here, so the flag is set only once.
			if (m_disposed) {
				return;
			}
			if (disposing) {
				//suppress ourselves from finalization
				GC.SuppressFinalize(this);
			}
			m_disposed = true;
		}
		/// <summary>
		/// Call overridded Dispose
		/// </summary>
		public void Dispose() {Dispose (true);}
		#endregion //IDisposable Members
		#endregion
		#region local
		#region variables
		private bool m_disposed;
		#endregion
		#endregion //local
	}
}
