using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Security.Permissions;
using Lassalle.Flow;
using EVTADOR.Gui.Boxes;

namespace EVTADOR.Revolution.revcounterpart.v204
{
	#region NavigationBuilder

	public abstract class NavigationBuilder : IDisposable
	{
		// Page Icons Constants
        public const string IDS_ICON_PATH = "EVTADOR.Revolution.revcounterpart.v204.Resources.LargeIcons.Ids.ico";
        public const string INFO_ICON_PATH = "EVTADOR.Revolution.revcounterpart.v204.Resources.LargeIcons.IndicatorInfoL.ico";
        public const string SCALES_ICON_PATH = "EVTADOR.Revolution.revcounterpart.v204.Resources.LargeIcons.ScalesL.ico";
        public const string STREAM_EDITOR_ICON_PATH = "EVTADOR.Revolution.revcounterpart.v204.Resources.LargeIcons.StreamEditorL.ico";
        public const string AUDIT_TRAIL_ICON_PATH = "EVTADOR.Revolution.revcounterpart.v204.Resources.LargeIcons.audit.ico";
        public const string ETHERNET_ICON_PATH = "EVTADOR.Revolution.revcounterpart.v204.Resources.LargeIcons.Network.ico";
        public const string GENERAL_ICON_PATH = "EVTADOR.Revolution.revcounterpart.v204.Resources.LargeIcons.GeneralL.ico";
        public const string COMMUNICATIONS_ICON_PATH = "EVTADOR.Revolution.revcounterpart.v204.Resources.LargeIcons.CommL.ico";
        public const string DIGITALIO_ICON_PATH = "EVTADOR.Revolution.revcounterpart.v204.Resources.LargeIcons.DigioL.ico";
        public const string SETPOINTS_ICON_PATH = "EVTADOR.Revolution.revcounterpart.v204.Resources.LargeIcons.SetpointL.ico";
        public const string TICKETEDITOR_ICON_PATH = "EVTADOR.Revolution.revcounterpart.v204.Resources.LargeIcons.TicketEditorL.ico";
        public const string TICKETINFO_ICON_PATH = "EVTADOR.Revolution.revcounterpart.v204.Resources.LargeIcons.TicketInfoL.ico";

        #region ItemClickedEventArgs
		public class ItemClickedEventArgs : EventArgs
		{
			public readonly InterfaceHandler.IndicatorFeature Feature;

			public ItemClickedEventArgs(InterfaceHandler.IndicatorFeature FeatureIndicatorFeature)
			{
				this.Feature = FeatureIndicatorFeature;
			}
		}
        #endregion

        public delegate void ItemClickedEventHandler(object sender, ItemClickedEventArgs args);
		private ItemClickedEventHandler ItemClickedEventHandlerDelegate;

		public event ItemClickedEventHandler ItemClicked
		{
			// Delegate.Combine and Delegate.Remove return new lists; removing the last handler
			// leaves the field null, and removing a handler never added leaves the list unchanged.
			add { ItemClickedEventHandlerDelegate = (ItemClickedEventHandler)Delegate.Combine(ItemClickedEventHandlerDelegate, value); }
            remove { ItemClickedEventHandlerDelegate = (ItemClickedEventHandler)Delegate.Remove(ItemClickedEventHandlerDelegate, value); }
		}

		protected NavigationBuilder()
		{
		}

		#region IDisposable Members

		private bool m_disposed;

		// This method will be called when the client is done using my object.
		protected virtual void Dispose(bool disposing)
		{
			if (m_disposed == false)
			{
				// Only the explicit path suppresses finalization; the finalizer path must not call
				// it again.
				if (disposing == true)
				{
					// called via myClass.Dispose().
					// OK to use any private object references.
					GC.SuppressFinalize(this);
				}
				else
				{
					// Called via finalize.
					// Do not rely on the existence of any private objects.
					// They may not exist anymore.
				}
			}
			// The flag is set outside the check, so a second Dispose call, or the finalizer after
			// an explicit Dispose, does nothing more.
			m_disposed = true;
		}

		protected virtual void OnItemClicked(ItemClickedEventArgs e)
		{
			// With no subscribers the delegate is null, and invoking it would throw.
			if (ItemClickedEventHandlerDelegate != null)
				ItemClickedEventHandlerDelegate(this, e);
		}

		// This destructor will run only if the Dispose method 
		// does not get called.
		~NavigationBuilder()
		{
			Dispose(false);
		}

		// Implement IDisposable.
		// Do not make this method virtual.
		// A derived class should not be able to override this method.

		public void Dispose()
		{
			Dispose(true);
		}
		#endregion

		/// <summary>
		/// The base does nothing; subclasses override this to show a feature selected elsewhere as
		/// the current item.
		/// </summary>
		virtual public void Syncronize(InterfaceHandler.IndicatorFeature indicatorFeature)
		{
		}
	}

    #endregion // NavigationBuilder
}
