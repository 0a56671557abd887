// From 033_EVTADORRevolutionrev820v314/src/NavigationBuilder.cs, namespace renamed.
using System;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev720 
{
	/// <summary>
	/// This object will allow that navigation from one section of the type configuration to another
	/// </summary>
	public abstract class NavigationBuilder : IDisposable
	{
		#region ICONS
        /// <summary>
        /// Manifest resource names of embedded icons. GetItemImage in NavigationBuilderNew opens
        /// each one with GetManifestResourceStream on the assembly of the builder's runtime type. A
        /// name that does not match an embedded resource exactly gives an item with no image and a
        /// trace line, not an exception.
        /// </summary>
        public const string AUDIT_TRAIL_ICON_PATH    = "EVTADOR.Revolution.rev720.Resources.LargeIcons.audit.ico"; 
        public const string STREAM_EDITOR_ICON_PATH  = "EVTADOR.Revolution.rev720.Resources.LargeIcons.StreamEditorL.ico";
        public const string PROMPTS_ICON_PATH        = "EVTADOR.Revolution.rev720.Resources.LargeIcons.PromptsL.ico";
        public const string SETPOINTS_ICON_PATH      = "EVTADOR.Revolution.rev720.Resources.LargeIcons.SetpointL.ico";
        public const string TICKETEDITOR_ICON_PATH   = "EVTADOR.Revolution.rev720.Resources.LargeIcons.TicketEditorL.ico";
        public const string TICKETINFO_ICON_PATH     = "EVTADOR.Revolution.rev720.Resources.LargeIcons.TicketInfoL.ico";
        public const string ANALOG_ICON_PATH         = "EVTADOR.Revolution.rev720.Resources.LargeIcons.AnalogOutputL.ico";
        public const string DIGITALIO_ICON_PATH      = "EVTADOR.Revolution.rev720.Resources.LargeIcons.DigioL.ico"; 
        public const string COMMUNICATIONS_ICON_PATH = "EVTADOR.Revolution.rev720.Resources.LargeIcons.CommL.ico";
        public const string GENERAL_ICON_PATH        = "EVTADOR.Revolution.rev720.Resources.LargeIcons.GeneralL.ico";
        public const string CALIBRATION_ICON_PATH    = "EVTADOR.Revolution.rev720.Resources.LargeIcons.CalibrationL.ico";
        public const string SCALES_ICON_PATH         = "EVTADOR.Revolution.rev720.Resources.LargeIcons.ScalesL.ico";
        public const string INFO_ICON_PATH           = "EVTADOR.Revolution.rev720.Resources.LargeIcons.IndicatorInfoL.ico";
		#endregion

        #region EVENT HANDLERS

		//Event arguments
		public class ItemClickedEventArgs : System.EventArgs
		{
			/// <summary>
			/// Holds the clicked item's ID cast back to IndicatorFeature. NavigationBuilderNew
			/// registers each item under (int) of its feature, so the cast gives back the feature
			/// the item was built for.
			/// </summary>
			public readonly InterfaceHandler.IndicatorFeature Feature;
			public ItemClickedEventArgs(InterfaceHandler.IndicatorFeature FeatureIndicatorFeature)
			{
				Feature = FeatureIndicatorFeature;
			}
		}

		//Event handler
		public delegate void ItemClickedEventHandler(object sender, ItemClickedEventArgs args);
		/// <summary>
		/// Explicit accessors keep the subscribers in the private multicast delegate below, which
		/// OnItemClicked reads.
		/// </summary>
		public event ItemClickedEventHandler ItemClicked
		{
			add { ItemClickedEventHandlerDelegate += value; }
			remove { ItemClickedEventHandlerDelegate -= value; }
		}
		ItemClickedEventHandler ItemClickedEventHandlerDelegate;
		/// <summary>
		/// Raises ItemClicked with this builder as sender. With no subscribers the delegate is null
		/// and the call does nothing, so derived builders can call it at any time.
		/// </summary>
		protected virtual void OnItemClicked(ItemClickedEventArgs e)
		{
			if (ItemClickedEventHandlerDelegate != null)
				ItemClickedEventHandlerDelegate(this, e);
		}

        #endregion

        #region FLAGS / VARIABLES

        // Flag that holds the disposed state
		private bool m_disposed=false;

		#endregion

		#region CONSTRUCTION / FINALIZE
		/// <summary>
		/// Runs only if Dispose() was not called, because Dispose(true) suppresses finalization. It
		/// passes false so that overrides skip cleanup that touches other managed objects, such as
		/// the navigation host.
		/// </summary>
		~NavigationBuilder() 
		{ 
			Dispose(false);
		}

		protected NavigationBuilder()
		{
		}

		/// <summary>
		/// Overrides do their own cleanup first and then call this base method. The flag makes
		/// every later call to this base method return at once.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (m_disposed)
				return;

			// Finalization is suppressed only on the explicit Dispose path; on the finalizer path
			// it is already running.
			if(disposing) System.GC.SuppressFinalize(this);
			m_disposed = true;
		}
		public void Dispose()
		{
			Dispose(true);
		}
		#endregion

		/// <summary>
		/// The default does nothing. Overrides bring forward the navigation group that contains the
		/// given feature.
		/// </summary>
		public virtual void Syncronize(InterfaceHandler.IndicatorFeature indicatorFeature) 
		{
		}
	}
}
