/*
 * Supplies the navigation builder for a host and the shared base that every builder derives from.
 * The factory accepts only an INavigationHost and wraps it in NavigationBuilderNew. The base class
 * holds the feature icon resource names and raises ItemClicked through OnItemClicked. It also
 * implements the dispose pattern and offers an empty Synchronize hook.
 */
namespace EVTADOR.Revolution.rev880.v302.Navigation
{
	using System;
	using EVTADOR.Revolution.Interfaces;
	using System.Windows.Forms;

	public sealed class NavigationBuilderFactory
	{
		/// <summary>
		/// The private constructor keeps the class to its static Create method.
		/// </summary>
		private NavigationBuilderFactory(){}

		/// <summary>
		/// An argument that is not an INavigationHost, including null, gets an ArgumentException.
		/// </summary>
		public static NavigationBuilder Create(object o)
		{
			if((o is INavigationHost))
			{
				return new NavigationBuilderNew((INavigationHost)o);
			}
			else
				throw new System.ArgumentException("Invalid type");
		}
	}

	/// <summary>
	/// Summary description for NavigationBuilder.
	/// </summary>
	public abstract class NavigationBuilder : IDisposable
	{
		/// <summary>
		/// Manifest resource names of the feature icons, available to derived builders.
		/// </summary>
		public const string ANALOG_ICON_PATH = "EVTADOR.Revolution.rev880.v302.Resources.LargeIcons.AnalogOutputL.ico";
		public const string AUDIT_TRAIL_ICON_PATH = "EVTADOR.Revolution.rev880.v302.Resources.LargeIcons.audit.ico";
		public const string CALIBRATION_ICON_PATH = "EVTADOR.Revolution.rev880.v302.Resources.LargeIcons.CalibrationL.ico";
		public const string COMMUNICATIONS_ICON_PATH = "EVTADOR.Revolution.rev880.v302.Resources.LargeIcons.CommL.ico";
		public const string DIGITALIO_ICON_PATH = "EVTADOR.Revolution.rev880.v302.Resources.LargeIcons.DigioL.ico";
		public const string GENERAL_ICON_PATH = "EVTADOR.Revolution.rev880.v302.Resources.LargeIcons.GeneralL.ico";
		public const string NETWORK_ICON_PATH = "EVTADOR.Revolution.rev880.v302.Resources.LargeIcons.Network.ico";
		public const string IDS_ICON_PATH = "EVTADOR.Revolution.rev880.v302.Resources.LargeIcons.Ids.ico";
		public const string INFO_ICON_PATH = "EVTADOR.Revolution.rev880.v302.Resources.LargeIcons.IndicatorInfoL.ico";
		public const string PROMPTS_ICON_PATH = "EVTADOR.Revolution.rev880.v302.Resources.LargeIcons.PromptsL.ico";
		public const string SCALES_ICON_PATH = "EVTADOR.Revolution.rev880.v302.Resources.LargeIcons.ScalesL.ico";
		public const string SETPOINTS_ICON_PATH = "EVTADOR.Revolution.rev880.v302.Resources.LargeIcons.SetpointL.ico";
		public const string STREAM_EDITOR_ICON_PATH = "EVTADOR.Revolution.rev880.v302.Resources.LargeIcons.StreamEditorL.ico";
		public const string TICKETEDITOR_ICON_PATH = "EVTADOR.Revolution.rev880.v302.Resources.LargeIcons.TicketEditorL.ico";
		public const string TICKETINFO_ICON_PATH = "EVTADOR.Revolution.rev880.v302.Resources.LargeIcons.TicketInfoL.ico";

		/// <summary>
		/// Set by the first Dispose(bool) call so that later calls return at once.
		/// </summary>
		private bool m_disposed;

		public event NavigationBuilder.ItemClickedEventHandler ItemClicked;

		public class ItemClickedEventArgs : EventArgs
		{			
			public readonly IndicatorFeature Feature;

			public ItemClickedEventArgs(IndicatorFeature FeatureIndicatorFeature)
			{
				this.Feature = FeatureIndicatorFeature;
			}

		}
	
		public delegate void ItemClickedEventHandler(object sender, ItemClickedEventArgs args);
		
		
		protected NavigationBuilder()
		{
		}
		
		/// <summary>
		/// Finalization is suppressed only on the explicit Dispose path; the finalizer passes false
		/// and just marks the object disposed.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if(m_disposed)
				return; 
		
			if(disposing)
			{
				// Suppress finalization.
				System.GC.SuppressFinalize(this);
			}
			
			m_disposed = true;
 		}
		
		/// <summary>
		/// Checks for subscribers first, so raising the event with none attached does nothing.
		/// </summary>
		protected virtual void OnItemClicked(ItemClickedEventArgs e)
		{
			if(ItemClicked != null)
				ItemClicked(this,e);
		}

		#region IDisposable Members
		~NavigationBuilder()
		{
			this.Dispose(false);
		}
		public void Dispose()
		{
			this.Dispose(true);
		}


		/// <summary>
		/// Does nothing by default; derived builders may override it.
		/// </summary>
		public virtual void Synchronize(IndicatorFeature indicatorFeature)
		{
		}
		#endregion
	}
}
