/*
 * Fills an INavigationHost panel with fixed groups of indicator feature items and turns the host's
 * clicks into ItemClicked events. The constructor builds the whole bar at once. Each group is
 * added with a negative ID and kept in m_groups under that ID. Each item gets an IndicatorFeature
 * value cast to int as its ID and an icon loaded from embedded resources. The host's
 * NavigationItemClick is hooked after building and unhooked on Dispose, which also resets the
 * panel to one empty Indicator group. Synchronize maps a feature back to its group through
 * m_groups and activates it.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using System.Reflection;
using System.IO;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev682.v1.Navigation {
	/// <summary>
	/// Summary description for NavigationBuilderNew.
	/// </summary>
	public class NavigationBuilderNew : NavigationBuilder {
		/// <summary>
		/// Used by the constructor with no null check, so a null host throws on the first host
		/// call.
		/// </summary>
		private readonly INavigationHost m_navHost;
		/// <summary>
		/// Group IDs are negative so the click handler can tell group clicks apart from item
		/// clicks, whose IDs are feature values.
		/// </summary>
		private const int STREAM_FORMATTING_GROUP_ID = -6;
		private const int SETPOINT_GROUP_ID = -5;
		private const int TICKET_GROUP_ID = -4;
		private const int BASE_CONFIG_GROUP_ID = -3;
		private const int SCALE_GROUP_ID = -2;
		private const int INDICATOR_GROUP_ID = -1;
		/// <summary>
		/// Maps each group ID (boxed int) to the INavigationGroup the host returned.
		/// BuildFeatureBar fills it and Synchronize reads it. Hashtable.Add throws on a repeated
		/// key, so each ID can be added only once.
		/// </summary>
		private readonly System.Collections.Hashtable m_groups = new System.Collections.Hashtable();

		public NavigationBuilderNew(INavigationHost navHost) {
			m_navHost = navHost;
			// The bar is built here, so the host is populated and subscribed as soon as the
			// factory returns.
			BuildFeatureBar();
		}

		#region IDisposable interface
		protected override void Dispose(bool disposing) {
			if(disposing) {
				// Removing through a new delegate instance works because delegates compare equal
				// by target and method.
				m_navHost.NavigationItemClick -= new NavigationItemClickEventHandler(m_navHost_NavigationItemClick);
				//Add empty group to clean panel
				m_navHost.SuspendLayout();
				// The panel is cleared and left with a single empty Indicator group rather than
				// nothing.
				m_navHost.RemoveAll();
				m_navHost.AddGroup(INDICATOR_GROUP_ID,"Indicator",null);
				m_navHost.ResumeLayout();
			}

			// The base call comes last, so its once-only flag and SuppressFinalize apply after the
			// host has been released.
			base.Dispose(disposing);
		}
		#endregion

		#region Private methods

		/// <summary>Gets image from resource file</summary>
		private Image GetItemImage(string resourcePath) {
			Assembly assembly = GetType().Assembly;
			// Returns null for a null or empty path, and also when no resource has that name,
			// after writing a trace line; AddItem then receives that null image.
			if((resourcePath != null) && (resourcePath != String.Empty)) {
				// GetManifestResourceStream returns null when no embedded resource matches the
				// name.
				Stream stream = assembly.GetManifestResourceStream(resourcePath);
				if(stream != null)
					return Image.FromStream(stream);
				else
					Trace.WriteLine("Can't read icon from resource stream:"+resourcePath);
			}
			return(null);
		}

		/// <summary>Builds feature navigation bar</summary>
		private void BuildFeatureBar() {
			// Layout is suspended while all groups and items are added, and resumed before the
			// click handler is attached.
			m_navHost.SuspendLayout();
			//Remove all groups and items from panel
			m_navHost.RemoveAll();

			//INDICATOR group
			INavigationGroup group = m_navHost.AddGroup(INDICATOR_GROUP_ID,"Indicator",null);
			// Each group is stored under its ID for Synchronize; the items that follow are added
			// to the group just returned.
			m_groups.Add(INDICATOR_GROUP_ID,group);
			m_navHost.AddItem((int)IndicatorFeature.IndicatorInfo,"Indicator Info",GetItemImage(INFO_ICON_PATH),group);
			m_navHost.AddItem((int)IndicatorFeature.AuditTrailInfo,"Audit Trail Info", GetItemImage(AUDIT_TRAIL_ICON_PATH), group);

			//SCALE group
			group = m_navHost.AddGroup(SCALE_GROUP_ID,"Scale",null);
			m_groups.Add(SCALE_GROUP_ID,group);
			m_navHost.AddItem((int)IndicatorFeature.Scales,"Scale",GetItemImage(SCALES_ICON_PATH),group);

			//BASE CONFIGURATION Group
			group = m_navHost.AddGroup(BASE_CONFIG_GROUP_ID,"Base Configuration",null);
				m_groups.Add(BASE_CONFIG_GROUP_ID,group);
			m_navHost.AddItem((int)IndicatorFeature.General,"Features",GetItemImage(GENERAL_ICON_PATH),group);
			m_navHost.AddItem((int)IndicatorFeature.Communications,"Comm Ports",GetItemImage(COMMUNICATIONS_ICON_PATH),group);
			m_navHost.AddItem((int)IndicatorFeature.UsbPortSettings,"USB Comm",GetItemImage(COMMUNICATIONS_ICON_PATH),group);
			m_navHost.AddItem((int)IndicatorFeature.EthernetTcp,"Ethernet TCP",GetItemImage(NETWORK_ICON_PATH),group);
			m_navHost.AddItem((int)IndicatorFeature.DigitalIO,"Digital I/O",GetItemImage(DIGITALIO_ICON_PATH),group);
			m_navHost.AddItem((int)IndicatorFeature.AnalogOutput,"Analog Outputs",GetItemImage(ANALOG_ICON_PATH),group);
			m_navHost.AddItem((int)IndicatorFeature.Fieldbus,"Fieldbus",GetItemImage(FIELDBUS_ICON_PATH),group);
			m_navHost.AddItem((int)IndicatorFeature.Diagnostics,"Diagnostics",GetItemImage(DIAGNOSTICS_ICON_PATH),group);

			//STREAM FORMATTING Group
			group = m_navHost.AddGroup(STREAM_FORMATTING_GROUP_ID,"Stream Formatting",null);
				m_groups.Add(STREAM_FORMATTING_GROUP_ID,group);
			m_navHost.AddItem((int)IndicatorFeature.StreamFormatting,"Stream Editor",GetItemImage(STREAM_EDITOR_ICON_PATH),group);

			//TICKET FORMATTING Group
			group = m_navHost.AddGroup(TICKET_GROUP_ID,"Ticket Formatting",null);
				m_groups.Add(TICKET_GROUP_ID,group);
			m_navHost.AddItem((int)IndicatorFeature.TicketInfo,"Ticket Information",GetItemImage(TICKETINFO_ICON_PATH),group);
			m_navHost.AddItem((int)IndicatorFeature.TicketEditor,"Ticket Editor",GetItemImage(TICKETEDITOR_ICON_PATH),group);

			//SETPOINT Group
			group = m_navHost.AddGroup(SETPOINT_GROUP_ID,"Setpoints",null);
				m_groups.Add(SETPOINT_GROUP_ID,group);
			m_navHost.AddItem((int)IndicatorFeature.SetpointDefinition,"Setpoint Definition",GetItemImage(SETPOINTS_ICON_PATH),group);

			// The handler is attached only after the bar is complete; Dispose removes this same
			// handler.
			m_navHost.ResumeLayout();

			//Add an event handler
			m_navHost.NavigationItemClick += new NavigationItemClickEventHandler(m_navHost_NavigationItemClick);
		}

		/// <summary>
		/// Host clicks arrive here for both groups and items. A click on the Scale group has ID -2
		/// and is dropped. A click on the Scale item has ID (int)IndicatorFeature.Scales, is cast
		/// back, and raises ItemClicked with IndicatorFeature.Scales, as long as that enum value is
		/// not negative.
		/// </summary>
		private void m_navHost_NavigationItemClick(object sender,NavigationItemEventArgs e) {
			//Ignore group ID
			if(e.ID < 0)
				return;

			OnItemClicked(new ItemClickedEventArgs((IndicatorFeature)e.ID));
		}
		#endregion

		#region NavigationBuilder interface

		/// <summary>
		/// Activates the group that holds the given feature's item, and Calibration maps to the
		/// Scale group. Features in the final case list, and any feature without a case, leave the
		/// active group unchanged.
		/// </summary>
		public override void Synchronize(IndicatorFeature indicatorFeature) {
			switch(indicatorFeature) {
				case IndicatorFeature.IndicatorInfo:
					// The Hashtable indexer returns object, so each lookup is cast back to
					// INavigationGroup; all six IDs used here are added in BuildFeatureBar.
					m_navHost.ActivateGroup((INavigationGroup)m_groups[INDICATOR_GROUP_ID]);
					break;
				case IndicatorFeature.Scales:
				case IndicatorFeature.Calibration:
					m_navHost.ActivateGroup((INavigationGroup)m_groups[SCALE_GROUP_ID]);
					break;
				case IndicatorFeature.General:
				case IndicatorFeature.Communications:
				case IndicatorFeature.AnalogOutput:
				case IndicatorFeature.DigitalIO:
					m_navHost.ActivateGroup((INavigationGroup)m_groups[BASE_CONFIG_GROUP_ID]);
					break;
				case IndicatorFeature.StreamFormatting:
					m_navHost.ActivateGroup((INavigationGroup)m_groups[STREAM_FORMATTING_GROUP_ID]);
					break;
				case IndicatorFeature.TicketInfo:
				case IndicatorFeature.TicketEditor:
					m_navHost.ActivateGroup((INavigationGroup)m_groups[TICKET_GROUP_ID]);
					break;
				case IndicatorFeature.SetpointDefinition:
					m_navHost.ActivateGroup((INavigationGroup)m_groups[SETPOINT_GROUP_ID]);
					break;
				case IndicatorFeature.Fieldbus:
				case IndicatorFeature.Diagnostics:
				case IndicatorFeature.Prompts:
				case IndicatorFeature.MacroEditor:
				case IndicatorFeature.MacroOverview:
				case IndicatorFeature.Custom:
				case IndicatorFeature.DisplayEditor:
				case IndicatorFeature.DatabaseSchema:
				case IndicatorFeature.DatabaseEditor:
					break;
			}
		}
		#endregion
	}
}
