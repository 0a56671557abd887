/*
 * Base for navigation bars that report a chosen feature through ItemClicked and can be told
 * through Synchronize which feature is shown. Subclasses raise the event through OnItemClicked and
 * override Dispose(bool) for their own cleanup, calling this version to set the disposed flag. It
 * also holds the manifest resource names of the feature icons.
 */
using System;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev682.v114.Navigation
{
	/// <summary>
	/// Summary description used by NavigationFactory
	/// </summary>
	public abstract class NavigationBuilder:IDisposable
	{
		/// <summary>
		/// Manifest resource names, looked up with GetManifestResourceStream by the subclass; a
		/// name not in the assembly gives an item with no image, not an error.
		/// </summary>
		public const string ANALOG_ICON_PATH = "EVTADOR.Revolution.rev682.v114.Resources.LargeIcons.AnalogOutputL.ico";
		public const string AUDIT_TRAIL_ICON_PATH = "EVTADOR.Revolution.rev682.v114.Resources.LargeIcons.audit.ico";
		public const string CALIBRATION_ICON_PATH = "EVTADOR.Revolution.rev682.v114.Resources.LargeIcons.CalibrationL.ico";
		public const string COMMUNICATIONS_ICON_PATH = "EVTADOR.Revolution.rev682.v114.Resources.LargeIcons.CommL.ico";
		public const string DIGITALIO_ICON_PATH	= "EVTADOR.Revolution.rev682.v114.Resources.LargeIcons.DigioL.ico";
		public const string GENERAL_ICON_PATH = "EVTADOR.Revolution.rev682.v114.Resources.LargeIcons.GeneralL.ico";
		public const string NETWORK_ICON_PATH = "EVTADOR.Revolution.rev682.v114.Resources.LargeIcons.Network.ico";
		public const string INFO_ICON_PATH = "EVTADOR.Revolution.rev682.v114.Resources.LargeIcons.IndicatorInfoL.ico";
		public const string SCALES_ICON_PATH = "EVTADOR.Revolution.rev682.v114.Resources.LargeIcons.ScalesL.ico";
		public const string SETPOINTS_ICON_PATH = "EVTADOR.Revolution.rev682.v114.Resources.LargeIcons.SetpointL.ico";
		public const string STREAM_EDITOR_ICON_PATH = "EVTADOR.Revolution.rev682.v114.Resources.LargeIcons.StreamEditorL.ico";
		public const string TICKETEDITOR_ICON_PATH = "EVTADOR.Revolution.rev682.v114.Resources.LargeIcons.TicketEditorL.ico";
		public const string TICKETINFO_ICON_PATH = "EVTADOR.Revolution.rev682.v114.Resources.LargeIcons.TicketInfoL.ico";
		public const string FIELDBUS_ICON_PATH	= "EVTADOR.Revolution.rev682.v114.Resources.LargeIcons.IndicatorInfoL.ico";
		public const string IDS_ICON_PATH = "EVTADOR.Revolution.rev682.v114.Resources.LargeIcons.Ids.ico";
		/// <summary>
		/// Set once by Dispose(bool) so repeated calls return at once at this level.
		/// </summary>
		bool m_disposed;

		protected NavigationBuilder()
		{}

		#region NavigationItemClick Event

		public event ItemClickedEventHandler ItemClicked;

		public delegate void ItemClickedEventHandler( object sender, ItemClickedEventArgs args);

		public class ItemClickedEventArgs:EventArgs
		{		
			/// <summary>
			/// Feature chosen in the bar, fixed when the args are built.
			/// </summary>
			public readonly IndicatorFeature Feature;
			public ItemClickedEventArgs( IndicatorFeature FeatureIndicatorFeature)
			{
				Feature = FeatureIndicatorFeature;
			}
		}


		#endregion

		#region IDisposable Members -- Following recipe from section 'Implementing Strict Dispose and Finalizer Patterns' online help http://msdn.microsoft.com/library/en-us/dndotnet/html/bestpracticenet.asp?frame=true#bestpracticenet_topic11

		/// <summary>
		/// Dispose unmanaged and managed resources
		/// </summary>
		protected virtual void Dispose( bool disposing)
		{
			if( m_disposed)
				return;
			// Finalization is suppressed only on an explicit Dispose; on the finalizer path it is
			// no longer needed.
			if( disposing)
				GC.SuppressFinalize(this);
			m_disposed = true;
		}

		~NavigationBuilder()
		{
			// Passes false so overrides skip touching managed objects, such as the nav host,
			// during finalization.
			Dispose( false);
		}

		public void Dispose()
		{
			Dispose( true);
		}

		#endregion

		/// <summary>
		/// Default does nothing; subclasses override it to show the group holding the feature.
		/// </summary>
		public virtual void Synchronize ( IndicatorFeature indicatorFeature)
		{}

		protected virtual void OnItemClicked(ItemClickedEventArgs e)
		{
			// Raising is skipped when no handler is attached.
			if (null != ItemClicked)
				ItemClicked(this, e); 
		}
	}
}
