// From 018_EVTADORRevolutionrev710/src/NavigationBuilder.cs, namespace renamed, without the macro icon.
using System;

namespace EVTADOR.Revolution.rev810
{
	/// <summary>
	/// Summary description for NavigationBuilder.
	/// </summary>
	public abstract class NavigationBuilder : IDisposable
	{
		#region Public Data
		/// <summary>
		/// Carries the feature that a navigation click selected. InterfaceHandler compares it with
		/// its current feature and does not reload the page when the two are the same.
		/// </summary>
		public class ItemClickedEventArgs : EventArgs
		{
			/// <summary>
			/// Being readonly, the feature is fixed at construction, so no handler can change it
			/// for the handlers invoked after it.
			/// </summary>
			public readonly InterfaceHandler.IndicatorFeature Feature;
			public ItemClickedEventArgs( InterfaceHandler.IndicatorFeature FeatureIndicatorFeature )
			{
				Feature = FeatureIndicatorFeature;
			}
		}

		public delegate void ItemClickedEventHandler( object sender, ItemClickedEventArgs args );
		#endregion //Public Data

		#region Constructors
		/// <summary>
		/// Protected, so only subclasses can be built. The factory is what creates
		/// NavigationBuilderNew.
		/// </summary>
		protected NavigationBuilder()
		{
		}
		#endregion //Constructors

		#region Destructor
		/// <summary>
		/// Runs only if Dispose() was never called, because Dispose(true) suppresses finalization.
		/// It passes false so that overrides skip work on the host, as NavigationBuilderNew does.
		/// </summary>
		~NavigationBuilder()
		{
			Dispose( false );
		}
		#endregion //Destructor

		#region Implementations
		/// <summary>
		/// The m_disposed guard makes a second call return at once. Finalization is suppressed only
		/// on explicit disposal, because by then the finalizer has nothing left to do.
		/// </summary>
		protected virtual void Dispose( bool disposing )
		{
			if( m_disposed )
				return;

			if( disposing )
			{
				GC.SuppressFinalize( this );
			}
			
			m_disposed = true;
		}
		#endregion Implementations

		#region Public Methods

		public void Dispose()
		{
			Dispose( true );
		}

		#region Events

		/// <summary>
		/// The delegate is null while nothing is subscribed, and invoking null would throw a
		/// NullReferenceException, hence the check.
		/// </summary>
		protected virtual void OnItemClicked( ItemClickedEventArgs e )
		{
			if ( ItemClickedEventHandlerDelegate != null )
				ItemClickedEventHandlerDelegate( this, e );
		}

		/// <summary>
		/// The explicit add and remove store subscribers in the private field, so subclasses can
		/// raise the event only through OnItemClicked.
		/// </summary>
		public event ItemClickedEventHandler ItemClicked
		{
			add { ItemClickedEventHandlerDelegate += value; }
			remove { ItemClickedEventHandlerDelegate -= value; }
		}

		#endregion //Events

		/// <summary>
		/// Does nothing in the base class. InterfaceHandler calls it after a menu or Go To
		/// selection so the feature bar can follow.
		/// </summary>
		public virtual void Syncronize( InterfaceHandler.IndicatorFeature indicatorFeature )
		{
		}

		#endregion //Public Methods

		#region Private Data

		private bool	m_disposed;
		/// <summary>
		/// Combined subscriber list, which stays null until the first handler is added.
		/// </summary>
		private ItemClickedEventHandler ItemClickedEventHandlerDelegate;

		#endregion Private Data

		#region Icon Resources
		/// <summary>
		/// Manifest resource names read by GetItemImage. A name that does not match an embedded
		/// resource produces a trace line and a null image, not an exception.
		/// </summary>
		public const string PROMPTS_ICON_PATH		= "EVTADOR.Revolution.rev810.Resources.LargeIcons.PromptsL.ico";
		public const string SETPOINTS_ICON_PATH		= "EVTADOR.Revolution.rev810.Resources.LargeIcons.SetpointL.ico";
		public const string TICKETEDITOR_ICON_PATH	= "EVTADOR.Revolution.rev810.Resources.LargeIcons.TicketEditorL.ico";
		public const string TICKETINFO_ICON_PATH		= "EVTADOR.Revolution.rev810.Resources.LargeIcons.TicketInfoL.ico";
		public const string ANALOG_ICON_PATH			= "EVTADOR.Revolution.rev810.Resources.LargeIcons.AnalogOutputL.ico";
		public const string DIGITALIO_ICON_PATH		= "EVTADOR.Revolution.rev810.Resources.LargeIcons.DigioL.ico";
		public const string COMMUNICATIONS_ICON_PATH	= "EVTADOR.Revolution.rev810.Resources.LargeIcons.CommL.ico";
		public const string GENERAL_ICON_PATH		= "EVTADOR.Revolution.rev810.Resources.LargeIcons.GeneralL.ico";
		public const string CALIBRATION_ICON_PATH	= "EVTADOR.Revolution.rev810.Resources.LargeIcons.CalibrationL.ico";
		public const string SCALES_ICON_PATH			= "EVTADOR.Revolution.rev810.Resources.LargeIcons.ScalesL.ico";
		public const string INFO_ICON_PATH			= "EVTADOR.Revolution.rev810.Resources.LargeIcons.IndicatorInfoL.ico";
		#endregion Icon Resources
	}
}
