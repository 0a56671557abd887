/*
 * Serves as the base type for the feature bar. Subclasses build the bar and report item clicks
 * through ItemClicked as an IndicatorFeature. They may override Syncronize to activate the group
 * for a feature chosen elsewhere. A subclass overrides Dispose(bool) and calls this base version
 * last, so the disposed flag and finalizer suppression are handled in one place.
 */
using System;

namespace EVTADOR.Revolution.rev590ag
{
	/// <summary>
	/// This is an abstract class for building the feature bar collapsible groups panel.
	/// </summary>
	public abstract class NavigationBuilder : IDisposable
	{
		/// <summary>
		/// These are manifest resource names that NavigationBuilderNew looks up with
		/// GetManifestResourceStream. Moving or renaming an icon file changes its name, and the
		/// matching item then shows no image.
		/// </summary>
		public const string SETPOINTS_ICON_PATH = "EVTADOR.Revolution.rev590ag.Resources.LargeIcons.SetpointL.ico";
		public const string TICKETEDITOR_ICON_PATH = "EVTADOR.Revolution.rev590ag.Resources.LargeIcons.TicketEditorL.ico";
		public const string TICKETINFO_ICON_PATH = "EVTADOR.Revolution.rev590ag.Resources.LargeIcons.TicketInfoL.ico";
		public const string ANALOG_ICON_PATH = "EVTADOR.Revolution.rev590ag.Resources.LargeIcons.AnalogOutputL.ico";
		public const string DIGITALIO_ICON_PATH = "EVTADOR.Revolution.rev590ag.Resources.LargeIcons.DigioL.ico";
		public const string COMMUNICATIONS_ICON_PATH = "EVTADOR.Revolution.rev590ag.Resources.LargeIcons.CommL.ico";
		public const string GENERAL_ICON_PATH = "EVTADOR.Revolution.rev590ag.Resources.LargeIcons.GeneralL.ico";
		public const string CALIBRATION_ICON_PATH = "EVTADOR.Revolution.rev590ag.Resources.LargeIcons.CalibrationL.ico";
		public const string SCALES_ICON_PATH = "EVTADOR.Revolution.rev590ag.Resources.LargeIcons.ScalesL.ico";
		public const string INFO_ICON_PATH = "EVTADOR.Revolution.rev590ag.Resources.LargeIcons.IndicatorInfoL.ico";

		private bool m_disposed = false;

		public delegate void ItemClickedEventHandler(object sender, ItemClickedEventArgs args);
		public class ItemClickedEventArgs : EventArgs
		{
			public readonly InterfaceHandler.IndicatorFeature Feature;

			public ItemClickedEventArgs(InterfaceHandler.IndicatorFeature FeatureIndicatorFeature) : base()
			{
				Feature = FeatureIndicatorFeature;
			}
		}

		public event ItemClickedEventHandler ItemClicked;

		protected NavigationBuilder():base()
		{
		}

		/// <summary>
		/// The finalizer passes false so that subclasses skip work on other managed objects, which
		/// may already have been finalized.
		/// </summary>
		~NavigationBuilder()
		{
			Dispose(false);
		}

		/// <summary>
		/// Repeated calls return at once. SuppressFinalize is called only on an explicit Dispose,
		/// because on the finalizer path finalization is already under way.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if(m_disposed)
			{
				return;
			}
			if(disposing)
			{
				GC.SuppressFinalize(this);
			}
			m_disposed = true;
		}

		#region Dispose
		/// <summary>
		/// The dispose method to be called when you are destroying this object
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
		}
		#endregion

		#region Events
		protected virtual void OnItemClicked(ItemClickedEventArgs e)
		{
			if(this.ItemClicked != null)
			{
				this.ItemClicked(this,e);
			}
		}
		#endregion

		#region Synch
		/// <summary>
		/// The base version does nothing, so calling it on a builder that does not override it has
		/// no effect.
		/// </summary>
		public virtual void Syncronize(InterfaceHandler.IndicatorFeature indicatorFeature)
		{
		}
		#endregion
	}
}
