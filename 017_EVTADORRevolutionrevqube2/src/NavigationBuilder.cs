/*
 * Abstract base for builders that fill a navigation bar and report clicks as indicator features.
 * Subclasses raise ItemClicked through OnItemClicked, passing an ItemClickedEventArgs that carries
 * the chosen feature. Callers use Syncronize to make the builder show a feature selected
 * elsewhere, and the base version does nothing. Both the public Dispose and the finalizer go
 * through the virtual Dispose(bool). The icon constants name manifest resources in this assembly,
 * which subclasses load as item images.
 */
using System;

using EVTADOR.Revolution.Interfaces;
using Revolution.Library;
using static EVTADOR.Revolution.revqube2.InterfaceHandler;

namespace EVTADOR.Revolution.revqube2
{
	public abstract class NavigationBuilder: IDisposable
	{
		// Resource paths to navigation icons
		#region Resource paths

		public const string MACRO_EDITOR_ICON_PATH = "EVTADOR.Revolution.revqube2.Resources.LargeIcons.MacrosL.ico";
		public const string SETPOINTS_ICON_PATH = "EVTADOR.Revolution.revqube2.Resources.LargeIcons.SetpointL.ico";
		public const string TICKETEDITOR_ICON_PATH = "EVTADOR.Revolution.revqube2.Resources.LargeIcons.TicketEditorL.ico";
		public const string TICKETINFO_ICON_PATH = "EVTADOR.Revolution.revqube2.Resources.LargeIcons.TicketInfoL.ico";
		public const string ANALOG_ICON_PATH = "EVTADOR.Revolution.revqube2.Resources.LargeIcons.AnalogOutputL.ico";
		public const string DIGITALIO_ICON_PATH = "EVTADOR.Revolution.revqube2.Resources.LargeIcons.DigioL.ico";
		public const string DIAGNOSTICS_ICON_PATH = "EVTADOR.Revolution.revqube2.Resources.LargeIcons.AnalogOutputL.ico";
		public const string LOADCELLS_ICON_PATH = "EVTADOR.Revolution.revqube2.Resources.LargeIcons.Cell.ico";
		public const string LOADCELLS_ASSIGNMENT_ICON_PATH = "EVTADOR.Revolution.revqube2.Resources.LargeIcons.PlatformL.ico";
		public const string COMMUNICATIONS_ICON_PATH = "EVTADOR.Revolution.revqube2.Resources.LargeIcons.CommL.ico";
		public const string MASTER_SLAVE_ICON_PATH = "EVTADOR.Revolution.revqube2.Resources.LargeIcons.MasterSlaveL.ico";
		public const string GENERAL_ICON_PATH = "EVTADOR.Revolution.revqube2.Resources.LargeIcons.GeneralL.ico";
		public const string SCALES_ICON_PATH = "EVTADOR.Revolution.revqube2.Resources.LargeIcons.ScalesL.ico";
		public const string INFO_ICON_PATH = "EVTADOR.Revolution.revqube2.Resources.LargeIcons.IndicatorInfoL.ico";
		#endregion //Resource paths

		/// <summary>
		/// Set once the base Dispose(bool) has run, so any later call returns at once without
		/// repeating the work.
		/// </summary>
		private bool m_disposed;
		/// <summary>
		/// Backing delegate for ItemClicked. It stays null until a handler is added and goes back
		/// to null once the last handler is removed.
		/// </summary>
		private ItemClickedEventHandler ItemClickedEventHandlerDelegate = null;

		protected NavigationBuilder()
		{
		}

		~NavigationBuilder()
		{
			Dispose( false );
		}

		protected virtual void Dispose( bool disposing )
		{
			if(m_disposed)
			{
				return;
			}
			if (disposing)
			{
				// Finalization is suppressed only on an explicit Dispose. This stops the finalizer
				// from calling Dispose(false) later on an object that is already disposed.
				GC.SuppressFinalize(this);
			}
			m_disposed = true;
		}

		public void Dispose()
		{
			Dispose( true );
		}

		/// <summary>
		/// The custom accessors store subscribers in the private delegate. OnItemClicked can then
		/// test that delegate for null and invoke it directly.
		/// </summary>
		public event ItemClickedEventHandler ItemClicked
		{
			add
			{
				ItemClickedEventHandlerDelegate += value;
			}
			remove
			{
				ItemClickedEventHandlerDelegate -= value;
			}
		}

		protected virtual void OnItemClicked( ItemClickedEventArgs e )
		{
			// Invoking a null delegate throws NullReferenceException, so a click with no
			// subscribers is ignored here.
			if( ItemClickedEventHandlerDelegate != null )
			{
				ItemClickedEventHandlerDelegate( this, e );
			}
		}

		public delegate void ItemClickedEventHandler( object sender, ItemClickedEventArgs args );

		public class ItemClickedEventArgs : EventArgs
		{
			public readonly IndicatorFeature Feature;

			public ItemClickedEventArgs( IndicatorFeature Feature ):base()
			{
				this.Feature = Feature;
			}
		}

		/// <summary>
		/// Overrides move the navigation to match a feature chosen outside the bar. A feature that
		/// an override does not handle leaves the bar as it is.
		/// </summary>
		public virtual void Syncronize( InterfaceHandler.IndicatorFeature indicatorFeature )
		{
		}
	}
}
