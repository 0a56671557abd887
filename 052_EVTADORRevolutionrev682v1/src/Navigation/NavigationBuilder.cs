/*
 * Base for objects that build a navigation bar and report clicks on its items as ItemClicked
 * events carrying an IndicatorFeature. It holds the embedded-resource names of the icons that
 * subclasses load, and the event plumbing through OnItemClicked. Dispose() and the finalizer both
 * route to Dispose(bool), which acts only once. Subclasses override Dispose(bool) to release their
 * own hookups and then call the base version. They override Synchronize to bring forward the part
 * of the bar that matches the feature on screen; the base Synchronize does nothing.
 */
using System;

namespace EVTADOR.Revolution.rev682.v1.Navigation {
	/// <summary>
	/// Summary description for NavigationBuilder.
	/// </summary>
	public abstract class NavigationBuilder : IDisposable {
		/// <summary>Image prefix</summary>
		public const string ANALOG_ICON_PATH = "EVTADOR.Revolution.rev682.v1.Resources.LargeIcons.AnalogOutputL.ico";
		/// <summary>
		/// Each path is a manifest resource name that a subclass passes to
		/// Assembly.GetManifestResourceStream, so it must match the embedded file's name exactly,
		/// including case.
		/// </summary>
		public const string AUDIT_TRAIL_ICON_PATH = "EVTADOR.Revolution.rev682.v1.Resources.LargeIcons.audit.ico";
		public const string CALIBRATION_ICON_PATH = "EVTADOR.Revolution.rev682.v1.Resources.LargeIcons.CalibrationL.ico";
		public const string COMMUNICATIONS_ICON_PATH = "EVTADOR.Revolution.rev682.v1.Resources.LargeIcons.CommL.ico";
		public const string DIGITALIO_ICON_PATH = "EVTADOR.Revolution.rev682.v1.Resources.LargeIcons.DigioL.ico";
		public const string GENERAL_ICON_PATH = "EVTADOR.Revolution.rev682.v1.Resources.LargeIcons.GeneralL.ico";
		public const string NETWORK_ICON_PATH = "EVTADOR.Revolution.rev682.v1.Resources.LargeIcons.Network.ico";
		public const string IDS_ICON_PATH = "EVTADOR.Revolution.rev682.v1.Resources.LargeIcons.Ids.ico";
		public const string INFO_ICON_PATH = "EVTADOR.Revolution.rev682.v1.Resources.LargeIcons.IndicatorInfoL.ico";
		public const string PROMPTS_ICON_PATH = "EVTADOR.Revolution.rev682.v1.Resources.LargeIcons.PromptsL.ico";
		public const string SCALES_ICON_PATH = "EVTADOR.Revolution.rev682.v1.Resources.LargeIcons.ScalesL.ico";
		public const string SETPOINTS_ICON_PATH = "EVTADOR.Revolution.rev682.v1.Resources.LargeIcons.SetpointL.ico";
		public const string STREAM_EDITOR_ICON_PATH = "EVTADOR.Revolution.rev682.v1.Resources.LargeIcons.StreamEditorL.ico";
		public const string TICKETEDITOR_ICON_PATH = "EVTADOR.Revolution.rev682.v1.Resources.LargeIcons.TicketEditorL.ico";
		public const string TICKETINFO_ICON_PATH = "EVTADOR.Revolution.rev682.v1.Resources.LargeIcons.TicketInfoL.ico";
		public const string DATABASE_SCHEMA_ICON_PATH = "EVTADOR.Revolution.rev682.v1.Resources.LargeIcons.database-edit.ico";
		public const string DATA_EDITOR_ICON_PATH = "EVTADOR.Revolution.rev682.v1.Resources.LargeIcons.document_spreadsheet.ico";
		/// <summary>
		/// FIELDBUS and DIAGNOSTICS use the same resource name as INFO_ICON_PATH, so all three
		/// items show the same icon.
		/// </summary>
		public const string FIELDBUS_ICON_PATH = "EVTADOR.Revolution.rev682.v1.Resources.LargeIcons.IndicatorInfoL.ico";
		public const string DIAGNOSTICS_ICON_PATH = "EVTADOR.Revolution.rev682.v1.Resources.LargeIcons.IndicatorInfoL.ico";

		/// <summary>
		/// Set once Dispose(bool) has run, so any later call returns at once.
		/// </summary>
		private bool m_disposed = false;

		/// <summary>
		/// Event data for ItemClicked; Feature is fixed when the object is constructed.
		/// </summary>
		public class ItemClickedEventArgs : EventArgs {
			public readonly IndicatorFeature Feature;

			public ItemClickedEventArgs(IndicatorFeature FeatureIndicatorFeature) {
				Feature = FeatureIndicatorFeature;
			}
		}

		public delegate void ItemClickedEventHandler(object sender,ItemClickedEventArgs args);
		/// <summary>
		/// Raised only through OnItemClicked; it stays null while nothing has subscribed.
		/// </summary>
		public event ItemClickedEventHandler ItemClicked;

		protected NavigationBuilder() {
		}

		#region IDisposable interface
		/// <summary>
		/// Both the public Dispose (disposing true) and the finalizer (disposing false) end up
		/// here.
		/// </summary>
		protected virtual void Dispose(bool disposing) {
			//Make sure Dispose doesn't get called more than once.
			if(m_disposed)
				return;

			// Only the explicit Dispose path suppresses finalization; on the finalizer path the
			// finalizer is already running.
			if(disposing)
				//Suppress inimediate finalization as all required cleansing is done
				GC.SuppressFinalize(this);

			m_disposed = true;
		}
		#endregion

		/// <summary>
		/// The null check is needed because invoking an event that has no subscribers would throw
		/// NullReferenceException.
		/// </summary>
		protected virtual void OnItemClicked(ItemClickedEventArgs e) {
			if(ItemClicked != null)
				ItemClicked(this,e);
		}

		/// <summary>
		/// Runs only if Dispose was never called, since Dispose(true) suppresses finalization.
		/// </summary>
		~NavigationBuilder() {
			Dispose(false);
		}

		/// <summary>Disposes current NavigationBuilder resources</summary>
		public void Dispose() {
			Dispose(true);
		}

		/// <summary>Synchronizes menu with current display feature</summary>
		public virtual void Synchronize(IndicatorFeature indicatorFeature) {
		}
	}
}
