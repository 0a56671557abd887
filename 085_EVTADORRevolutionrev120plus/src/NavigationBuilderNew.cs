/*
 * Fills a navigation host with five groups of feature items and turns the host's item clicks into
 * ItemClicked events that carry an IndicatorFeature. Each item's ID is the integer value of its
 * feature (for example 7 for eSetpoints), while groups use negative IDs, so the click handler
 * passes on only IDs of zero or more. Groups are stored in a table by ID so that Syncronize can
 * activate the group holding a feature chosen elsewhere. Dispose unhooks the click handler and
 * leaves the host with a single empty Indicator group.
 */
namespace EVTADOR.Revolution.rev120plus
{
	using System.Reflection;
	using System.IO;
	using System.Drawing;
	using System.Diagnostics;

	/// <summary>
	/// ConcreteClass NavigationBuilder
	/// 
	/// Overview: Builds the navigation bar. (ConcreteClass)
	/// </summary>
	public class NavigationBuilderNew : NavigationBuilder
	{
		/// <summary>
		/// Group IDs are negative so that none of them can be read as an IndicatorFeature value,
		/// since those start at 0.
		/// </summary>
		private const int TICKET_GROUP_ID = -5;
		private const int SETPOINT_GROUP_ID = -4;
		private const int BASE_CONFIG_GROUP_ID = -3;
		private const int SCALE_GROUP_ID = -2;
		private const int INDICATOR_GROUP_ID = -1;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="navHost">Pass a INavigationHost object</param>
		public NavigationBuilderNew(Revolution.Interfaces.INavigationHost navHost)
		{
			m_navHost = navHost;
			BuildFeatureBar();
		}

		/// <summary>
		/// Override Dispose to de-initialize ourselves
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			// Host cleanup runs only for an explicit Dispose; a call from the finalizer goes
			// straight to the base.
			if (disposing) {
				m_navHost.NavigationItemClick -= new Revolution.Interfaces.NavigationItemClickEventHandler(m_navHost_NavigationItemClick);
				m_navHost.SuspendLayout();
				m_navHost.RemoveAll();
				m_navHost.AddGroup (INDICATOR_GROUP_ID, "Indicator", null);
				m_navHost.ResumeLayout();
			}
			base.Dispose (disposing);
		}
	
		private Image GetItemImage(string resourcePath)
		{
			Assembly assembly = GetType().Assembly;
			// Returns null for an empty path or for a resource name not found in this assembly,
			// and AddItem then receives that null as the image.
			if (resourcePath != null && resourcePath != string.Empty) {
				Stream strm = assembly.GetManifestResourceStream(resourcePath);
				if (strm != null) {
					return Image.FromStream(strm);
				} else {
					Trace.WriteLine("Can't read icon from resource stream:" + resourcePath);
				}
			}
			return null;
		}

		private void BuildFeatureBar()
		{
			m_navHost.SuspendLayout();
			// Clears whatever the host held before, so the bar shows only the groups added below.
			m_navHost.RemoveAll();
			Revolution.Interfaces.INavigationGroup refGroup = m_navHost.AddGroup (INDICATOR_GROUP_ID, "Indicator", null);
			m_groups.Add (INDICATOR_GROUP_ID, refGroup);
			// The first AddItem argument is the feature's enum value: 0 is eIndicatorInfo, and the
			// Setpoints item uses 7 even though its group is added before the ticket items 5 and
			// 6.
			m_navHost.AddItem (0, "Indicator Info", GetItemImage (INFO_ICON_PATH), refGroup);

			refGroup = m_navHost.AddGroup (SCALE_GROUP_ID, "Scale", null);
			m_groups.Add (SCALE_GROUP_ID, refGroup);
			m_navHost.AddItem (1, "Scale", GetItemImage (SCALES_ICON_PATH), refGroup);
			m_navHost.AddItem (2, "Calibration", GetItemImage(CALIBRATION_ICON_PATH), refGroup);

			refGroup = m_navHost.AddGroup (BASE_CONFIG_GROUP_ID, "Base Configuration", null);
			m_groups.Add (BASE_CONFIG_GROUP_ID, refGroup);
			m_navHost.AddItem (3, "Program", GetItemImage(GENERAL_ICON_PATH), refGroup);
			m_navHost.AddItem (4, "Comm Ports", GetItemImage(COMMUNICATIONS_ICON_PATH), refGroup);

			refGroup = m_navHost.AddGroup (SETPOINT_GROUP_ID, "Setpoints", null);
			m_groups.Add (SETPOINT_GROUP_ID, refGroup);
			m_navHost.AddItem (7, "Setpoints", GetItemImage(SETPOINT_ICON_PATH), refGroup);

			refGroup = m_navHost.AddGroup (TICKET_GROUP_ID, "Ticket Formatting", null);
			m_groups.Add(TICKET_GROUP_ID, refGroup);
			m_navHost.AddItem (5, "Ticket Information", GetItemImage(TICKETINFO_ICON_PATH), refGroup);
			m_navHost.AddItem (6, "Ticket Editor", GetItemImage(TICKETEDITOR_ICON_PATH), refGroup);

			m_navHost.ResumeLayout();
			// The handler is hooked only after the bar is built, and Dispose removes this same
			// handler.
			m_navHost.NavigationItemClick += new Revolution.Interfaces.NavigationItemClickEventHandler(m_navHost_NavigationItemClick);
		}

		private void m_navHost_NavigationItemClick(object sender, Revolution.Interfaces.NavigationItemEventArgs e)
		{
			// Group headers carry negative IDs and are ignored here; an item with ID 4, for
			// example, becomes eCommunications.
			if (e.ID >= 0) {
				OnItemClicked (new ItemClickedEventArgs ((InterfaceHandler.IndicatorFeature)e.ID));
			}
		}
		
		/// <summary>
		/// Synchronize the UI with the selected child control
		/// </summary>
		/// <param name="indicatorFeature">Child control</param>
		public override void Syncronize(InterfaceHandler.IndicatorFeature indicatorFeature)
		{
			// Maps each feature to the group it was added under in BuildFeatureBar, so the lookup
			// depends on the constructor having filled m_groups.
			switch (indicatorFeature) {
				case InterfaceHandler.IndicatorFeature.eIndicatorInfo:
					m_navHost.ActivateGroup ((Revolution.Interfaces.INavigationGroup)m_groups[INDICATOR_GROUP_ID]);
					break;
				case InterfaceHandler.IndicatorFeature.eScales:
				case InterfaceHandler.IndicatorFeature.eCalibration:
					m_navHost.ActivateGroup ((Revolution.Interfaces.INavigationGroup)m_groups[SCALE_GROUP_ID]);
					break;
				case InterfaceHandler.IndicatorFeature.eGeneral:
				case InterfaceHandler.IndicatorFeature.eCommunications:
					m_navHost.ActivateGroup ((Revolution.Interfaces.INavigationGroup)m_groups[BASE_CONFIG_GROUP_ID]);
					break;
				case InterfaceHandler.IndicatorFeature.eTicketInfo:
				case InterfaceHandler.IndicatorFeature.eTicketEditor:
					m_navHost.ActivateGroup ((Revolution.Interfaces.INavigationGroup)m_groups[TICKET_GROUP_ID]);
					break;
				case InterfaceHandler.IndicatorFeature.eSetpoints:
					m_navHost.ActivateGroup((Revolution.Interfaces.INavigationGroup)m_groups[SETPOINT_GROUP_ID]);
					break;

			}
		}

		#region variables
		private Revolution.Interfaces.INavigationHost m_navHost;
		/// <summary>
		/// Keyed by group ID, this holds the INavigationGroup returned by AddGroup and is filled
		/// once in BuildFeatureBar.
		/// </summary>
		private System.Collections.Hashtable m_groups = new System.Collections.Hashtable();
		#endregion
	}
}
