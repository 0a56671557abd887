/*
 * Fills an INavigationHost with four groups holding seven items, and turns the host's item clicks
 * into ItemClicked events that carry an IndicatorFeature. Item IDs 0 to 6 are cast straight to the
 * feature enum. Groups use negative IDs and are kept in m_groups, so Syncronize can activate the
 * group that owns a feature. The constructor builds the bar and subscribes to the host, and
 * Dispose unsubscribes and resets the host to a lone Indicator group.
 */
using EVTADOR.Revolution.Interfaces;
using System.Reflection;
using System.IO;
using System.Drawing;
using System.Diagnostics;
using System.Collections;

namespace EVTADOR.Revolution.rev590ag
{
	/// <summary>
	/// This class builds the feature bar in revolution.
	/// </summary>
	public class NavigationBuilderNew : NavigationBuilder
	{
		private EVTADOR.Revolution.Interfaces.INavigationHost m_navHost;
		/// <summary>
		/// Group IDs are negative so they stay apart from the item IDs 0–6; the click handler drops
		/// any ID below zero.
		/// </summary>
		private const int TICKET_GROUP_ID = -4;
		private const int BASE_CONFIG_GROUP_ID = -3;
		private const int SCALE_GROUP_ID = -2;
		private const int INDICATOR_GROUP_ID = -1;
		/// <summary>
		/// Maps each group ID to the INavigationGroup that AddGroup returned. It is filled only in
		/// BuildFeatureBar.
		/// </summary>
		private Hashtable m_groups = new Hashtable();

		public NavigationBuilderNew(EVTADOR.Revolution.Interfaces.INavigationHost navHost) : base()
		{
			m_navHost = navHost;
			BuildFeatureBar();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Removing a freshly created delegate works because delegates compare by target
				// and method. The Indicator group added afterwards has no items and is not
				// recorded in m_groups.
				m_navHost.NavigationItemClick -= new NavigationItemClickEventHandler(m_navHost_NavigationItemClick);
				m_navHost.SuspendLayout();
				m_navHost.RemoveAll();
				m_navHost.AddGroup(INDICATOR_GROUP_ID,"Indicator", null);
				m_navHost.ResumeLayout();
			}
			base.Dispose (disposing);
		}


		/// <summary>
		/// Returns null, after tracing, when the resource is not found, and also returns null when
		/// the path is empty. Either null is passed on to AddItem as the image.
		/// </summary>
		private Image GetItemImage(string resourcePath)
		{
			//Get a reference to this assembly
			Assembly a = this.GetType().Assembly;

			// Attempt to get the item image if we have a name
			if(resourcePath != null && resourcePath != string.Empty)
			{
				Stream imageStream = a.GetManifestResourceStream(resourcePath);
				if(imageStream != null)
				{

					return Image.FromStream(imageStream);;
				}
				else
					Trace.WriteLine("Can't read icon from resource stream:" + resourcePath);
			}
			return null;
		}

		/// <summary>
		/// Each item ID must equal its IndicatorFeature value: 0 Indicator Info, 1 Scale, 2
		/// Calibration, 3 Program, 4 Comm Ports, 5 Ticket Information, 6 Ticket Editor. The click
		/// handler is attached after layout resumes.
		/// </summary>
		private void BuildFeatureBar()
		{
			m_navHost.SuspendLayout();
			m_navHost.RemoveAll();
			INavigationGroup group;
			group = m_navHost.AddGroup(INDICATOR_GROUP_ID,"Indicator", null);
			m_groups.Add(INDICATOR_GROUP_ID,group);
			m_navHost.AddItem(0,"Indicator Info",GetItemImage(NavigationBuilder.INFO_ICON_PATH), group);
			group = m_navHost.AddGroup(SCALE_GROUP_ID,"Scale",null);
			m_groups.Add(SCALE_GROUP_ID,group);
			m_navHost.AddItem(1,"Scale", GetItemImage(NavigationBuilder.SCALES_ICON_PATH), group);
			m_navHost.AddItem(2,"Calibration",GetItemImage(NavigationBuilder.CALIBRATION_ICON_PATH), group);
			group = m_navHost.AddGroup(BASE_CONFIG_GROUP_ID,"Base Configuration",null);
			m_groups.Add(BASE_CONFIG_GROUP_ID,group);
			m_navHost.AddItem(3,"Program",GetItemImage(NavigationBuilder.GENERAL_ICON_PATH),group);
			m_navHost.AddItem(4,"Comm Ports",GetItemImage(NavigationBuilder.COMMUNICATIONS_ICON_PATH),group);
			group = m_navHost.AddGroup(TICKET_GROUP_ID,"Ticket Formatting",null);
			m_groups.Add(TICKET_GROUP_ID,group);
			m_navHost.AddItem(5,"Ticket Information",GetItemImage(NavigationBuilder.TICKETINFO_ICON_PATH), group);
			m_navHost.AddItem(6,"Ticket Editor",GetItemImage(NavigationBuilder.TICKETEDITOR_ICON_PATH),group);
			m_navHost.ResumeLayout();
			m_navHost.NavigationItemClick +=new NavigationItemClickEventHandler(m_navHost_NavigationItemClick);

		}

		private void m_navHost_NavigationItemClick(object sender, NavigationItemEventArgs e)
		{
			// Negative IDs, the range the group constants use, are not forwarded. For example, ID
			// 2 is forwarded as eCalibration.
			if(e.ID >= 0)
			{
				base.OnItemClicked(new ItemClickedEventArgs((InterfaceHandler.IndicatorFeature)e.ID));

			}
		}

		#region Sync
		/// <summary>
		/// Maps each feature to its group; for example, eCommunications activates Base
		/// Configuration. A value outside the enum matches no case and changes nothing.
		/// </summary>
		public override void Syncronize(InterfaceHandler.IndicatorFeature indicatorFeature)
		{
			switch(indicatorFeature)
			{
				case InterfaceHandler.IndicatorFeature.eIndicatorInfo:
					m_navHost.ActivateGroup((INavigationGroup)m_groups[INDICATOR_GROUP_ID]);
					break;
				case InterfaceHandler.IndicatorFeature.eScales:
				case InterfaceHandler.IndicatorFeature.eCalibration:
					m_navHost.ActivateGroup((INavigationGroup)m_groups[SCALE_GROUP_ID]);
					break;
				case InterfaceHandler.IndicatorFeature.eGeneral:
				case InterfaceHandler.IndicatorFeature.eCommunications:
					m_navHost.ActivateGroup((INavigationGroup)m_groups[BASE_CONFIG_GROUP_ID]);
					break;
				case InterfaceHandler.IndicatorFeature.eTicketInfo:
				case InterfaceHandler.IndicatorFeature.eTicketEditor:
					m_navHost.ActivateGroup((INavigationGroup)m_groups[TICKET_GROUP_ID]);
					break;
			}

		}
		#endregion

	}
}
