// From 066_EVTADORRevolutionrev682v114/src/Navigation/NavigationBuilderNew.cs (rev682 v1.14's), namespace renamed; its groups cut to the qube3's screens.
using System.Collections;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Diagnostics;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.revqube3.Navigation
{
	/// <summary>
	/// Summary description for NavigationBuilderNew.
	/// </summary>
	public class NavigationBuilderNew:NavigationBuilder
	{
		private readonly INavigationHost m_navHost;

		/// <summary>
		/// Group ID to the group object AddGroup returned, so Synchronize can activate a group by
		/// ID.
		/// </summary>
		private readonly Hashtable m_groups = new Hashtable();

		/// <summary>
		/// Group IDs are negative so they never clash with item IDs, which are feature values 0 and
		/// up.
		/// </summary>
		private const int SYSTEM_GROUP_ID = -4;

		private const int BASE_CONFIG_GROUP_ID = -3;

		private const int SCALE_GROUP_ID = -2;

		/// <summary>
		/// Used only when disposing, to leave the host with a single Indicator group.
		/// </summary>
		private const int INDICATOR_GROUP_ID = -1;

		public NavigationBuilderNew( INavigationHost navHost)
		{
			m_navHost = navHost;
			BuildFeatureBar();
		}

		/// <summary>
		/// Unhooks before clearing the host, so no later click reaches this builder, then restores
		/// the Indicator group.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing)
			{
				m_navHost.NavigationItemClick -= m_navHost_NavigationItemClick;

				m_navHost.SuspendLayout();
				m_navHost.RemoveAll();

				//Add back the basic groups
				m_navHost.AddGroup(INDICATOR_GROUP_ID, "Indicator", null);
				m_navHost.ResumeLayout();
			}
			
			base.Dispose (disposing);
		}

		/// <summary>
		/// A null or empty path gives null without a lookup; a path with no matching resource is
		/// traced and also gives null.
		/// </summary>
		private Image GetItemImage( string resourcePath)
		{
			var executable = GetType().Assembly;
			if( resourcePath != null && resourcePath != string.Empty)
			{
				var stream = executable.GetManifestResourceStream( resourcePath);
				if( null != stream)
				{
					return Image.FromStream( stream);
				}
				Trace.WriteLine("Can't read icon from resource stream:" + resourcePath);
			}
			return null;
		}

		private void BuildFeatureBar()
		{
			m_navHost.SuspendLayout();
			// Clearing first drops whatever groups the host held, such as the Indicator group left
			// by a previous builder's Dispose.
			m_navHost.RemoveAll();
			
			//Scale Group
			var group = m_navHost.AddGroup (SCALE_GROUP_ID, "Scale", null);
			m_groups.Add (SCALE_GROUP_ID, group);
			m_navHost.AddItem ((int) IndicatorFeature.ScalesGeneral, "Scale General", GetItemImage (GENERAL_ICON_PATH), group);
			m_navHost.AddItem ((int) IndicatorFeature.Scales, "Scales", GetItemImage (SCALES_ICON_PATH), group);

			//Base Configuration Group
			group = m_navHost.AddGroup (BASE_CONFIG_GROUP_ID, "Base Configuration", null);
			m_groups.Add (BASE_CONFIG_GROUP_ID, group);
			m_navHost.AddItem ((int) IndicatorFeature.Communications, "Comm Ports", GetItemImage (COMMUNICATIONS_ICON_PATH), group);

			//System Group
			group = m_navHost.AddGroup (SYSTEM_GROUP_ID, "System", null);
			m_groups.Add (SYSTEM_GROUP_ID, group);
			m_navHost.AddItem ((int) IndicatorFeature.SystemConfig, "System Config", GetItemImage (GENERAL_ICON_PATH), group);

			m_navHost.ResumeLayout();

			m_navHost.NavigationItemClick += m_navHost_NavigationItemClick;
		}

		private void m_navHost_NavigationItemClick( object sender, NavigationItemEventArgs e)
		{
			// Negative IDs are groups and are ignored; an item ID such as 6 casts back to
			// Communications.
			if( e.ID >= 0)
				OnItemClicked( new ItemClickedEventArgs (( IndicatorFeature) e.ID));			
		}

		/// <summary>
		/// Opens the group holding the feature, using the objects stored at build time; features
		/// without an item here change nothing.
		/// </summary>
		public override void Synchronize ( IndicatorFeature indicatorFeature)
		{
			switch( indicatorFeature)
			{
				case IndicatorFeature.ScalesGeneral:
				case IndicatorFeature.Scales:
					m_navHost.ActivateGroup( ((INavigationGroup) m_groups[ SCALE_GROUP_ID]));
					break;
				case IndicatorFeature.Communications:
					m_navHost.ActivateGroup( ((INavigationGroup) m_groups[ BASE_CONFIG_GROUP_ID]));
					break;
				case IndicatorFeature.SystemConfig:
					m_navHost.ActivateGroup( ((INavigationGroup) m_groups[ SYSTEM_GROUP_ID]));
					break;
			}
		}
	}

}
