// From 068_EVTADORRevolutionrev420v313/src/NavigationBuilder.cs, namespace renamed, with the icons of
// the screens the 520 has, under the names 023's GoToForm gives them.
using System;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev520.v314
{
	/// <summary>
	/// Abstract base for a navigation bar. It owns the ItemClicked event and the dispose pattern.
	/// Subclasses fill the host and call OnItemClicked when a feature item is picked.
	/// </summary>
	public abstract class NavigationBuilder : IDisposable
	{
		public delegate void ItemClickedEventHandler(object sender, ItemClickedEventArgs args);
		
		protected NavigationBuilder()
		{
		}

		/// <summary>
		/// The finalizer path passes false, so Dispose(bool) skips the managed cleanup and
		/// SuppressFinalize.
		/// </summary>
		~NavigationBuilder()
		{
			Dispose(false);
		}

		/// <summary>
		/// m_disposed makes every call after the first return at once. Overrides do their own
		/// cleanup and then call this version, which sets the flag.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if(m_disposed)
				return;

			if(disposing)
				GC.SuppressFinalize(this);

			m_disposed = true;
		}

		#region IDisposable Members

		/// <summary>
		/// Passes true, so the managed cleanup runs and the finalizer is suppressed.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
		}

		#endregion

		#region events
		public event ItemClickedEventHandler ItemClicked;

		/// <summary>
		/// Raises ItemClicked with this builder as sender. With no subscribers, nothing happens.
		/// </summary>
		protected virtual void OnItemClicked(ItemClickedEventArgs e)
		{
			if(ItemClicked != null)
			{
				ItemClicked(this, e);
			}
		}
		#endregion

		/// <summary>
		/// Does nothing here. Subclasses override it to match the bar to the shown feature.
		/// </summary>
		public virtual void Syncronize(InterfaceHandler.IndicatorFeature indicatorFeature)
		{
		}
		
		#region EventArgs

		public class ItemClickedEventArgs : EventArgs
		{
			public readonly InterfaceHandler.IndicatorFeature Feature;

			public ItemClickedEventArgs(InterfaceHandler.IndicatorFeature FeatureIndicatorFeature)
			{
				Feature = FeatureIndicatorFeature;
			}
		}
		#endregion

		#region constants
		/// <summary>
		/// These are manifest resource names of the large icons, read from the assembly by
		/// GetItemImage. A name with no matching resource yields a null image rather than an
		/// exception.
		/// </summary>
		public const string PROMPTS_ICON_PATH = "EVTADOR.Revolution.rev520.Resources.LargeIcons.PromptsL.ico";
		public const string STREAM_ICON_PATH = "EVTADOR.Revolution.rev520.Resources.LargeIcons.StreamEditorL.ico";
		public const string ANALOG_ICON_PATH = "EVTADOR.Revolution.rev520.Resources.LargeIcons.AnalogOutputL.ico";
		public const string COMMUNICATIONS_ICON_PATH = "EVTADOR.Revolution.rev520.Resources.LargeIcons.CommL.ico";
		public const string GENERAL_ICON_PATH = "EVTADOR.Revolution.rev520.Resources.LargeIcons.GeneralL.ico";
		public const string CALIBRATION_ICON_PATH = "EVTADOR.Revolution.rev520.Resources.LargeIcons.CalibrationL.ico";
		#endregion

		#region private
		private bool m_disposed;
		#endregion
	}
}
