// From 033_EVTADORRevolutionrev820v314/src/NavigationBuilder.cs, namespace renamed; the icons of the cw90's items.
using System;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.revcw90.v313
{
	/// <summary>
	/// This object will allow that navigation from one section of the type configuration to another
	/// </summary>
	public abstract class NavigationBuilder : IDisposable
	{
		#region ICONS
        /// <summary>
        /// Each path is a dotted resource name under the cw90 LargeIcons folder, one for each of
        /// the five screens InterfaceHandler can load.
        /// </summary>
        public const string STREAM_EDITOR_ICON_PATH  = "EVTADOR.Revolution.revcw90.v313.Resources.LargeIcons.StreamEditorL.ico";
        public const string IDS_ICON_PATH            = "EVTADOR.Revolution.revcw90.v313.Resources.LargeIcons.Ids.ico";
        public const string DIGITALIO_ICON_PATH      = "EVTADOR.Revolution.revcw90.v313.Resources.LargeIcons.DigioL.ico"; 
        public const string COMMUNICATIONS_ICON_PATH = "EVTADOR.Revolution.revcw90.v313.Resources.LargeIcons.CommL.ico";
        public const string SCALES_ICON_PATH         = "EVTADOR.Revolution.revcw90.v313.Resources.LargeIcons.ScalesL.ico";
		#endregion

        #region EVENT HANDLERS

		//Event arguments
		public class ItemClickedEventArgs : System.EventArgs
		{
			/// <summary>
			/// Carries the chosen screen; InterfaceHandler ignores a click on the feature already
			/// shown and otherwise swaps in that screen.
			/// </summary>
			public readonly InterfaceHandler.IndicatorFeature Feature;
			public ItemClickedEventArgs(InterfaceHandler.IndicatorFeature FeatureIndicatorFeature)
			{
				Feature = FeatureIndicatorFeature;
			}
		}

		//Event handler
		public delegate void ItemClickedEventHandler(object sender, ItemClickedEventArgs args);
		public event ItemClickedEventHandler ItemClicked
		{
			add { ItemClickedEventHandlerDelegate += value; }
			remove { ItemClickedEventHandlerDelegate -= value; }
		}
		ItemClickedEventHandler ItemClickedEventHandlerDelegate;
		/// <summary>
		/// Subclasses call this to raise ItemClicked; with no handler attached the click is simply
		/// dropped.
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
		/// The finalizer passes false, so an undisposed builder is only marked disposed here.
		/// </summary>
		~NavigationBuilder() 
		{ 
			Dispose(false);
		}

		protected NavigationBuilder()
		{
		}

		/// <summary>
		/// The m_disposed guard makes repeat calls return at once; overrides can free their own
		/// resources and then call this base.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (m_disposed)
				return;

			// Only an explicit Dispose suppresses finalization, so the collector skips the
			// finalizer for an already disposed builder.
			if(disposing) System.GC.SuppressFinalize(this);
			m_disposed = true;
		}
		public void Dispose()
		{
			Dispose(true);
		}
		#endregion
	}
}
