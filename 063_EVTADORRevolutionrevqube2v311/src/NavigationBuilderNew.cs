/*
 * Fills an INavigationHost with five fixed groups of feature items, keying each item by its
 * IndicatorFeature value. Host item clicks become the base class's ItemClicked event. Each group
 * is kept in a table so Syncronize can later open the group that owns a feature. Dispose unhooks
 * the click handler and leaves the host with a single empty Indicator group.
 */
using System.Collections;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.revqube2.v311
{
	public class NavigationBuilderNew: NavigationBuilder
	{
		#region Members
		
		private EVTADOR.Revolution.Interfaces.INavigationHost m_navHost = null;
		
		/// <summary>
		/// All group IDs are negative, and the click handler forwards only IDs of zero or more, so
		/// a click carrying one of these is never raised as a feature.
		/// </summary>
		private const int SETPOINT_GROUP_ID		= -5;
		private const int TICKET_GROUP_ID		= -4;
		private const int BASE_CONFIG_GROUP_ID	= -3;
		private const int SCALE_GROUP_ID		= -2;
		private const int INDICATOR_GROUP_ID	= -1;

		/// <summary>
		/// Maps each boxed group ID to the INavigationGroup the host returned; BuildFeatureBar
		/// fills it and Syncronize reads it.
		/// </summary>
		private Hashtable m_groups = new Hashtable();
		#endregion

		#region Ctor/Dtor
		public NavigationBuilderNew(EVTADOR.Revolution.Interfaces.INavigationHost navHost)
		{
			m_navHost = navHost;
			BuildFeatureBar();
		}
		#endregion
		
		/// <summary>
		/// Host changes run only on an explicit Dispose, not from the finalizer. The click handler
		/// is removed first, so later host clicks no longer reach this builder.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				m_navHost.NavigationItemClick -= new NavigationItemClickEventHandler(m_navHost_NavigationItemClick);
				m_navHost.SuspendLayout();
				m_navHost.RemoveAll();
				m_navHost.AddGroup(INDICATOR_GROUP_ID, "Indicator", null);
				m_navHost.ResumeLayout();
			}
			base.Dispose(disposing);
		}
		
		#region BuildFeatureBar
		/// <summary>
		/// An empty or null name gives null. A name with no matching resource also gives null and
		/// writes a trace line.
		/// </summary>
		private Image GetItemImage(string resourcePath)
		{
			Assembly assembly = this.GetType().Assembly;
			if (resourcePath != null && resourcePath != string.Empty)
			{
				Stream stream1 = assembly.GetManifestResourceStream(resourcePath);
				if (stream1 != null)
				{
					return Image.FromStream(stream1);
				}
				else
				{
					System.Diagnostics.Trace.WriteLine("Can't read icon from resource stream:" + resourcePath);
				}
			}
			return null;
		}

		/// <summary>
		/// Groups and items are added between SuspendLayout and ResumeLayout. Each item ID is its
		/// feature's int value, which the click handler casts back. Adding a group ID to m_groups a
		/// second time would throw, so this runs once per instance, from the constructor.
		/// </summary>
		private void BuildFeatureBar()
		{			
			m_navHost.SuspendLayout();
			m_navHost.RemoveAll();

			INavigationGroup navGroup = m_navHost.AddGroup(INDICATOR_GROUP_ID,"Indicator", null);
			m_groups.Add(INDICATOR_GROUP_ID, navGroup);
			m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.eIndicatorInfo,"Indicator Info", GetItemImage(INFO_ICON_PATH), navGroup);

			navGroup = m_navHost.AddGroup(BASE_CONFIG_GROUP_ID, "Base Configuration", null);
			m_groups.Add(BASE_CONFIG_GROUP_ID, navGroup);
			m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.eMasterSlave, "Primary Secondary", GetItemImage(MASTER_SLAVE_ICON_PATH), navGroup);
			m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.eGeneral, "General", GetItemImage(GENERAL_ICON_PATH), navGroup);
			m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.eLoadcells, "Load Cells", GetItemImage(LOADCELLS_ICON_PATH), navGroup);
			m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.eLoadcellAssignment, "Load Cell Assignment", GetItemImage(LOADCELLS_ASSIGNMENT_ICON_PATH), navGroup);
			m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.eCommunications, "Comm Ports", GetItemImage(COMMUNICATIONS_ICON_PATH), navGroup);
			m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.eDigitalIO, "Digital I/O", GetItemImage(DIGITALIO_ICON_PATH), navGroup);
			m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.eDiagnostics, "Diagnostics", GetItemImage(DIAGNOSTICS_ICON_PATH), navGroup);

			navGroup = m_navHost.AddGroup(SCALE_GROUP_ID, "Scale", null);
			m_groups.Add(SCALE_GROUP_ID, navGroup);
			m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.eScales,"Scales", GetItemImage(SCALES_ICON_PATH), navGroup);

			navGroup = m_navHost.AddGroup(TICKET_GROUP_ID, "Formatting", null);
			m_groups.Add(TICKET_GROUP_ID, navGroup);
			m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.eStreamFormatting, "Format Editor", GetItemImage(TICKETEDITOR_ICON_PATH), navGroup);

			navGroup = m_navHost.AddGroup(SETPOINT_GROUP_ID, "Setpoints", null);
			m_groups.Add(SETPOINT_GROUP_ID, navGroup);
			m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.eSetpointDefinition,"Setpoint Definition", GetItemImage(SETPOINTS_ICON_PATH), navGroup);

			m_navHost.ResumeLayout();

			// Dispose can remove this handler because delegates to the same method on the same
			// instance compare equal.
			m_navHost.NavigationItemClick += new NavigationItemClickEventHandler(m_navHost_NavigationItemClick);
		}

		/// <summary>
		/// A click on the Scales item raises ItemClicked with eScales.
		/// </summary>
		private void m_navHost_NavigationItemClick(object sender, NavigationItemEventArgs e)
		{
			if (e.ID >= 0)
			{
				base.OnItemClicked(new NavigationBuilder.ItemClickedEventArgs((InterfaceHandler.IndicatorFeature)e.ID));
			}
		}

		#endregion

		#region Override Syncronize
		/// <summary>
		/// For example, eLoadcells opens Base Configuration. eStreamFormatting, and any feature not
		/// listed, leave the active group unchanged.
		/// </summary>
		public override void Syncronize(InterfaceHandler.IndicatorFeature indicatorFeature)
		{
			switch (indicatorFeature)
			{				
				case InterfaceHandler.IndicatorFeature.eIndicatorInfo:
					m_navHost.ActivateGroup((INavigationGroup)m_groups[INDICATOR_GROUP_ID]);
					break;
				

				case InterfaceHandler.IndicatorFeature.eScales:
					m_navHost.ActivateGroup((INavigationGroup)m_groups[SCALE_GROUP_ID]);
					break;

				case InterfaceHandler.IndicatorFeature.eMasterSlave:
				case InterfaceHandler.IndicatorFeature.eGeneral:
				case InterfaceHandler.IndicatorFeature.eCommunications:
				case InterfaceHandler.IndicatorFeature.eDigitalIO:
				case InterfaceHandler.IndicatorFeature.eLoadcells:
				case InterfaceHandler.IndicatorFeature.eLoadcellAssignment:
				case InterfaceHandler.IndicatorFeature.eDiagnostics:
					m_navHost.ActivateGroup((INavigationGroup)m_groups[BASE_CONFIG_GROUP_ID]);
					break;

				case InterfaceHandler.IndicatorFeature.eTicketEditor:
					m_navHost.ActivateGroup((INavigationGroup)m_groups[TICKET_GROUP_ID]);
					break;

				case InterfaceHandler.IndicatorFeature.eSetpointDefinition:
					m_navHost.ActivateGroup((INavigationGroup)m_groups[SETPOINT_GROUP_ID]);
					break;

				case InterfaceHandler.IndicatorFeature.eStreamFormatting:
					break;				
			}
		}
		#endregion
	}
}
