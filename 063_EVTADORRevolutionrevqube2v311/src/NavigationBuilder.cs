/*
 * Defines the base for objects that fill a navigation bar and report which indicator feature the
 * user picked. Subclasses raise ItemClicked through OnItemClicked, and may override Syncronize to
 * show a feature chosen elsewhere. The base also holds the resource names of the item icons and a
 * dispose pattern that callers end with Dispose.
 */
using System;
using System.Windows.Forms;

namespace EVTADOR.Revolution.revqube2.v311
{
	public abstract class NavigationBuilder: IDisposable
	{
		/// <summary>
		/// Manifest resource names of icons embedded in this assembly, which a subclass loads when
		/// it creates navigation items.
		/// </summary>
		public const string MACRO_EDITOR_ICON_PATH = "EVTADOR.Revolution.revqube2.v311.Resources.LargeIcons.MacrosL.ico";
		public const string SETPOINTS_ICON_PATH = "EVTADOR.Revolution.revqube2.v311.Resources.LargeIcons.SetpointL.ico";
		public const string TICKETEDITOR_ICON_PATH = "EVTADOR.Revolution.revqube2.v311.Resources.LargeIcons.TicketEditorL.ico";
		public const string TICKETINFO_ICON_PATH = "EVTADOR.Revolution.revqube2.v311.Resources.LargeIcons.TicketInfoL.ico";
		public const string ANALOG_ICON_PATH = "EVTADOR.Revolution.revqube2.v311.Resources.LargeIcons.AnalogOutputL.ico";
		public const string DIGITALIO_ICON_PATH = "EVTADOR.Revolution.revqube2.v311.Resources.LargeIcons.DigioL.ico";
		public const string DIAGNOSTICS_ICON_PATH = "EVTADOR.Revolution.revqube2.v311.Resources.LargeIcons.AnalogOutputL.ico";
		public const string LOADCELLS_ICON_PATH = "EVTADOR.Revolution.revqube2.v311.Resources.LargeIcons.Cell.ico";
		public const string LOADCELLS_ASSIGNMENT_ICON_PATH = "EVTADOR.Revolution.revqube2.v311.Resources.LargeIcons.PlatformL.ico";
		public const string COMMUNICATIONS_ICON_PATH = "EVTADOR.Revolution.revqube2.v311.Resources.LargeIcons.CommL.ico";
		public const string MASTER_SLAVE_ICON_PATH = "EVTADOR.Revolution.revqube2.v311.Resources.LargeIcons.MasterSlaveL.ico";
		public const string GENERAL_ICON_PATH = "EVTADOR.Revolution.revqube2.v311.Resources.LargeIcons.GeneralL.ico";
		public const string SCALES_ICON_PATH = "EVTADOR.Revolution.revqube2.v311.Resources.LargeIcons.ScalesL.ico";
		public const string INFO_ICON_PATH = "EVTADOR.Revolution.revqube2.v311.Resources.LargeIcons.IndicatorInfoL.ico";

		public delegate void ItemClickedEventHandler(object sender, ItemClickedEventArgs args);
		/// <summary>
		/// Carries the feature behind the clicked item to ItemClicked subscribers.
		/// </summary>
		public class ItemClickedEventArgs: EventArgs
		{
			public readonly InterfaceHandler.IndicatorFeature Feature;
			public ItemClickedEventArgs(InterfaceHandler.IndicatorFeature FeatureIndicatorFeature)
			{
				Feature = FeatureIndicatorFeature;
			}
		}

		#region Members
		/// <summary>
		/// Backing delegate for ItemClicked; it is null until the first handler is added and again
		/// after the last one is removed.
		/// </summary>
		private ItemClickedEventHandler ItemClickedEventHandlerDelegate;
		private bool m_disposed = false;
		#endregion //Members

		#region Ctor/Dtor
		protected NavigationBuilder()
		{
		}
		/// <summary>
		/// Runs only if Dispose was never called, because Dispose(true) suppresses finalization.
		/// </summary>
		~NavigationBuilder()
		{
			Dispose(false);
		}
		#endregion

		#region Virtuals
		/// <summary>
		/// Runs once, since later calls see m_disposed and return. An override should do its own
		/// cleanup and then call this base.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (m_disposed)
				return;

			if (disposing)
			{
				GC.SuppressFinalize(this);
			}
		
			m_disposed = true;
		}
		#endregion

		#region Protected
		/// <summary>
		/// The null check means that raising the event with no subscribers does nothing instead of
		/// throwing.
		/// </summary>
		protected virtual void OnItemClicked(ItemClickedEventArgs e)
		{
			if (ItemClickedEventHandlerDelegate != null)
			{
				ItemClickedEventHandlerDelegate(this, e);
			}
		}
		#endregion

		#region  Methods inherited from IDisposable
		public void Dispose()
		{
			Dispose(true);
		}
		#endregion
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
		/// <summary>
		/// Does nothing here; a subclass overrides it to bring its view in line with the given
		/// feature.
		/// </summary>
		public virtual void Syncronize(InterfaceHandler.IndicatorFeature indicatorFeature)
		{}
	}
}
