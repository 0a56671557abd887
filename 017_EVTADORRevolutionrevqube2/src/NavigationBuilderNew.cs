/*
 * Fills an INavigationHost with five fixed groups of feature items as soon as it is constructed,
 * and turns host clicks into ItemClicked events that carry an IndicatorFeature. Each item's ID is
 * the integer value of its feature, while every group uses a negative ID. The click handler
 * forwards only IDs of zero or more. The group objects returned by the host are kept in a table
 * keyed by group ID, so Syncronize can later activate the group that holds a given feature.
 * Disposing unhooks the click handler and leaves the host with a single Indicator group and no
 * items.
 */
using System.Collections;
using System.Reflection;
using System.IO;
using System.Diagnostics;

using EVTADOR.Revolution.Interfaces;
using Revolution.Library;
using static EVTADOR.Revolution.revqube2.InterfaceHandler;

namespace EVTADOR.Revolution.revqube2
{
	public class NavigationBuilderNew : NavigationBuilder
	{
		/// <summary>
		/// Receives the groups and items, and is also the source of the click events subscribed to
		/// in BuildFeatureBar.
		/// </summary>
		private INavigationHost m_navHost;
		private const int SETPOINT_GROUP_ID = -5;
		private const int TICKET_GROUP_ID = -4;
		private const int BASE_CONFIG_GROUP_ID = -3;
		private const int SCALE_GROUP_ID = -2;
		private const int INDICATOR_GROUP_ID = -1;

		/// <summary>
		/// Maps each boxed group ID to the INavigationGroup that AddGroup returned. BuildFeatureBar
		/// fills it, and Syncronize reads it.
		/// </summary>
		private Hashtable m_groups = new Hashtable();		

		public NavigationBuilderNew( INavigationHost navHost )
		{
			m_navHost = navHost;
			// The host is populated and wired here, before any caller can subscribe to
			// ItemClicked. A click that arrives before a subscriber exists is dropped by
			// OnItemClicked's null check.
			BuildFeatureBar();
		}

		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				// Removing a new delegate instance still detaches the handler added in
				// BuildFeatureBar, because delegate removal matches on target and method.
				m_navHost.NavigationItemClick -= new NavigationItemClickEventHandler( this.m_navHost_NavigationItemClick );

				m_navHost.SuspendLayout();
				m_navHost.RemoveAll();
				// Rebuild the default group
				m_navHost.AddGroup( INDICATOR_GROUP_ID, "Indicator", null );
				m_navHost.ResumeLayout();
			}
			base.Dispose (disposing);
		}

		private System.Drawing.Image GetItemImage( string resourcePath )
		{
			Assembly thisAssembly = this.GetType().Assembly;
			// A null or empty path returns null without reading the assembly. A missing resource
			// writes its name to Trace and also returns null, so the item is added without an
			// image.
			if ( resourcePath != null && resourcePath != string.Empty )
			{
				Stream iconStream = thisAssembly.GetManifestResourceStream( resourcePath );
				if ( iconStream != null )
				{
					return System.Drawing.Image.FromStream(iconStream);
				}
				else
				{
					Trace.WriteLine("Can't read icon from resource stream:"+resourcePath);
				}
			}
			return null;
		}

		private void BuildFeatureBar()
		{
			// Clears anything already in the host. The batch of adds is wrapped in SuspendLayout
			// and ResumeLayout.
			m_navHost.SuspendLayout();

			m_navHost.RemoveAll();

			INavigationGroup group;
			// Indicator Group
			group = m_navHost.AddGroup( INDICATOR_GROUP_ID, "Indicator", null );
			// Hashtable.Add throws on a duplicate key, so each group ID must be added only once.
			// This holds because BuildFeatureBar runs only from the constructor, when m_groups is
			// empty.
			m_groups.Add( INDICATOR_GROUP_ID, group );
			m_navHost.AddItem( (int)IndicatorFeature.eIndicatorInfo, "Indicator Info", GetItemImage(INFO_ICON_PATH), group );

			// Base Setup
			group= m_navHost.AddGroup( BASE_CONFIG_GROUP_ID, "Base Configuration", null );
			m_groups.Add( BASE_CONFIG_GROUP_ID, group );
			m_navHost.AddItem( (int)IndicatorFeature.eMasterSlave, "Primary Secondary", GetItemImage(MASTER_SLAVE_ICON_PATH), group );
			m_navHost.AddItem( (int)IndicatorFeature.eGeneral, "General", GetItemImage(GENERAL_ICON_PATH), group );
			m_navHost.AddItem( (int)IndicatorFeature.eLoadcells, "Load Cells", GetItemImage(LOADCELLS_ICON_PATH), group );
			m_navHost.AddItem( (int)IndicatorFeature.eLoadcellAssignment, "Load Cell Assignment", GetItemImage(LOADCELLS_ASSIGNMENT_ICON_PATH), group );
			m_navHost.AddItem( (int)IndicatorFeature.eCommunications, "Comm Ports", GetItemImage(COMMUNICATIONS_ICON_PATH), group );
			m_navHost.AddItem( (int)IndicatorFeature.eDigitalIO, "Digital I/O", GetItemImage(DIGITALIO_ICON_PATH), group );
			m_navHost.AddItem( (int)IndicatorFeature.eDiagnostics, "Diagnostics", GetItemImage(ANALOG_ICON_PATH), group );

			// Scale
			group= m_navHost.AddGroup( SCALE_GROUP_ID, "Scale", null );
			m_groups.Add( SCALE_GROUP_ID, group );
			m_navHost.AddItem( (int)IndicatorFeature.eScales, "Scales", GetItemImage(SCALES_ICON_PATH), group );

			// Ticket
			group= m_navHost.AddGroup( TICKET_GROUP_ID, "Formatting", null );
			m_groups.Add( TICKET_GROUP_ID, group );
			m_navHost.AddItem( (int)IndicatorFeature.eTicketEditor, "Format Editor", GetItemImage(TICKETEDITOR_ICON_PATH), group );
			
			// Setpoint
			group= m_navHost.AddGroup( SETPOINT_GROUP_ID, "Setpoints", null );
			m_groups.Add( SETPOINT_GROUP_ID, group );
			m_navHost.AddItem( (int)IndicatorFeature.eSetpointDefinition, "Setpoint Definition", GetItemImage(SETPOINTS_ICON_PATH), group );

			m_navHost.ResumeLayout();

			m_navHost.NavigationItemClick += new NavigationItemClickEventHandler( this.m_navHost_NavigationItemClick );
		}

		private void m_navHost_NavigationItemClick( object sender, NavigationItemEventArgs e )
		{
			// Example: an ID of -3 (Base Configuration) raises nothing, while the ID added for
			// eGeneral raises ItemClicked with eGeneral.
			if ( e.ID >= 0 )
				OnItemClicked( new ItemClickedEventArgs( (IndicatorFeature)e.ID ) );
		}

		public override void Syncronize( IndicatorFeature indicatorFeature )
		{
			// Each feature activates the group it was added to in BuildFeatureBar. For example,
			// eDiagnostics looks up BASE_CONFIG_GROUP_ID (-3) and activates "Base Configuration".
			// A feature not listed here leaves the active group unchanged.
			switch( indicatorFeature )
			{
				case IndicatorFeature.eIndicatorInfo:
					m_navHost.ActivateGroup( (INavigationGroup) m_groups[INDICATOR_GROUP_ID] );
					break;
				case IndicatorFeature.eScales:
					m_navHost.ActivateGroup( (INavigationGroup) m_groups[SCALE_GROUP_ID] );
					break;

				case IndicatorFeature.eMasterSlave:
				case IndicatorFeature.eGeneral:
				case IndicatorFeature.eCommunications:
				case IndicatorFeature.eDigitalIO:
				case IndicatorFeature.eLoadcells:
				case IndicatorFeature.eLoadcellAssignment:
				case IndicatorFeature.eDiagnostics:
					m_navHost.ActivateGroup( (INavigationGroup) m_groups[BASE_CONFIG_GROUP_ID] );
					break;

				case IndicatorFeature.eTicketEditor:
					m_navHost.ActivateGroup( (INavigationGroup) m_groups[TICKET_GROUP_ID] );
					break;

				case IndicatorFeature.eSetpointDefinition:
					m_navHost.ActivateGroup( (INavigationGroup) m_groups[SETPOINT_GROUP_ID] );
					break;
			}
		}

	}
}
