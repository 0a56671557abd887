// From 018_EVTADORRevolutionrev710/src/NavigationBuilder.cs and NavigationBuilderNew.cs, namespace
// renamed, as one class with the one group and item the 210 has.
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev210
{
	/// <summary>
	/// Fills the navigation host with the 210's features and reports their clicks.
	/// </summary>
	public class NavigationBuilder : IDisposable
	{
		#region Public Data
		/// <summary>
		/// Carries the feature whose navigation item was clicked.
		/// </summary>
		public class ItemClickedEventArgs : EventArgs
		{
			public readonly InterfaceHandler.IndicatorFeature Feature;
			public ItemClickedEventArgs( InterfaceHandler.IndicatorFeature FeatureIndicatorFeature )
			{
				Feature = FeatureIndicatorFeature;
			}
		}

		public delegate void ItemClickedEventHandler( object sender, ItemClickedEventArgs args );

		public event ItemClickedEventHandler ItemClicked;
		#endregion //Public Data

		#region Constructor
		/// <summary>
		/// Building here means the host is filled and subscribed as soon as the builder exists.
		/// </summary>
		public NavigationBuilder( INavigationHost navHost )
		{
			m_navHost = navHost;

			BuildFeatureBar();
		}
		#endregion Constructor

		public void Dispose()
		{
			if( m_disposed )
				return;

			// Unsubscribing first stops clicks during teardown from being forwarded.
			m_navHost.NavigationItemClick -= new NavigationItemClickEventHandler( m_navHost_NavigationItemClick );

			// - Standard way to remove all.
			m_navHost.SuspendLayout();
			m_navHost.RemoveAll();
			// The host is left holding one empty Indicator group rather than nothing.
			m_navHost.AddGroup( INDICATOR_GROUP_ID, "Indicator", null );
			m_navHost.ResumeLayout();

			m_disposed = true;
		}

		#region Private Methods
		private Image GetItemImage( string resourcePath )
		{
			System.IO.Stream stream = this.GetType().Assembly.GetManifestResourceStream( resourcePath );
			if( stream != null)
			{
				// The stream stays open, since Image.FromStream needs it for the image's
				// lifetime.
				return Image.FromStream( stream );
			}
			Trace.WriteLine( "Can't read icon from resource stream:" + resourcePath );
			return null;
		}

		private void BuildFeatureBar()
		{
			// Layout is suspended while the host is cleared and refilled, and resumed at the end.
			m_navHost.SuspendLayout();
			m_navHost.RemoveAll();

			//-2 Scale
			INavigationGroup scaleGroup = m_navHost.AddGroup( SCALE_GROUP_ID, "Scale", null );
			m_groups.Add( SCALE_GROUP_ID, scaleGroup );

			m_navHost.AddItem( (int) InterfaceHandler.IndicatorFeature.eScales,
				"Scale",
				GetItemImage(SCALES_ICON_PATH),
				scaleGroup );

			m_navHost.ResumeLayout();
			// This is subscribed once, after the bar is built.
			m_navHost.NavigationItemClick += new NavigationItemClickEventHandler( m_navHost_NavigationItemClick );
		}
		#endregion Private Methods

		#region Event Handler
		private void m_navHost_NavigationItemClick( System.Object sender, NavigationItemEventArgs e )
		{
			// - Check for IDs other than those for specific items:
			if ( e.ID >= 0 && ItemClicked != null )
			{
				ItemClicked( this, new ItemClickedEventArgs( (InterfaceHandler.IndicatorFeature )e.ID ));
			}
		}
		#endregion Event Handler

		#region Public Methods
		/// <summary>
		/// Activates the group that holds the given feature.
		/// </summary>
		public void Syncronize( InterfaceHandler.IndicatorFeature indicatorFeature )
		{
			switch( indicatorFeature )
			{
				case InterfaceHandler.IndicatorFeature.eScales:
					m_navHost.ActivateGroup( (INavigationGroup)m_groups[SCALE_GROUP_ID] );
					break;
			}
		}
		#endregion

		#region Private Data
		private INavigationHost m_navHost;
		private bool m_disposed;

		/// <summary>
		/// These ids must stay negative to be told apart from item ids in the click handler.
		/// </summary>
		private const int SCALE_GROUP_ID = -2;
		private const int INDICATOR_GROUP_ID = -1;

		private Hashtable m_groups = new Hashtable();
		#endregion Private Data

		/// <summary>
		/// A manifest resource name built from namespace, folder and file name.
		/// </summary>
		public const string SCALES_ICON_PATH = "EVTADOR.Revolution.rev210.Resources.LargeIcons.ScalesL.ico";
	}
}
