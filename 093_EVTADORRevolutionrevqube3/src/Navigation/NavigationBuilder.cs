// From 066_EVTADORRevolutionrev682v114/src/Navigation/NavigationBuilder.cs (rev682 v1.14's), namespace renamed; the icons of the qube3's screens.
using System;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.revqube3.Navigation
{
	/// <summary>
	/// Summary description used by NavigationFactory
	/// </summary>
	public abstract class NavigationBuilder:IDisposable
	{
		/// <summary>
		/// Manifest resource names of the side-bar icons; each must match an embedded resource or
		/// the item gets a null image.
		/// </summary>
		public const string COMMUNICATIONS_ICON_PATH = "EVTADOR.Revolution.revqube3.Resources.LargeIcons.CommL.ico";
		public const string GENERAL_ICON_PATH = "EVTADOR.Revolution.revqube3.Resources.LargeIcons.GeneralL.ico";
		public const string SCALES_ICON_PATH = "EVTADOR.Revolution.revqube3.Resources.LargeIcons.ScalesL.ico";
		bool m_disposed;

		protected NavigationBuilder()
		{}

		#region NavigationItemClick Event

		/// <summary>
		/// Raised only through OnItemClicked, which subclasses call with the chosen feature.
		/// </summary>
		public event ItemClickedEventHandler ItemClicked;

		public delegate void ItemClickedEventHandler( object sender, ItemClickedEventArgs args);

		public class ItemClickedEventArgs:EventArgs
		{		
			/// <summary>
			/// The screen chosen, cast from the side-bar item ID.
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
			// Runs once; an explicit Dispose also stops the finalizer, which calls with false so
			// subclasses skip managed cleanup.
			if( m_disposed)
				return;
			if( disposing)
				GC.SuppressFinalize(this);
			m_disposed = true;
		}

		~NavigationBuilder()
		{
			Dispose( false);
		}

		public void Dispose()
		{
			Dispose( true);
		}

		#endregion

		/// <summary>
		/// Default does nothing; subclasses override it to show the group that holds the given
		/// feature.
		/// </summary>
		public virtual void Synchronize ( IndicatorFeature indicatorFeature)
		{}

		protected virtual void OnItemClicked(ItemClickedEventArgs e)
		{
			// With no subscribers the click is dropped.
			if (null != ItemClicked)
				ItemClicked(this, e); 
		}
	}
}
