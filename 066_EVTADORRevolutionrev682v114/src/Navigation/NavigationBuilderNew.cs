/*
 * Fills an INavigationHost with six groups of feature items and turns the host's item clicks into
 * ItemClicked events. Each group is kept in m_groups under a negative group ID, while each item is
 * registered under its feature cast to int, so the click handler treats IDs of zero or more as
 * features. Synchronize maps a feature back to its group and activates that group. Disposing
 * unhooks the host event and resets the host to a single empty Indicator group.
 */
using System.Collections;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Diagnostics;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev682.v114.Navigation
{
	/// <summary>
	/// Summary description for NavigationBuilderNew.
	/// </summary>
	public class NavigationBuilderNew:NavigationBuilder
	{
		private readonly INavigationHost m_navHost;

		/// <summary>
		/// Group ID to the INavigationGroup returned by AddGroup; Synchronize reads it to activate
		/// groups.
		/// </summary>
		private readonly Hashtable m_groups = new Hashtable();

		/// <summary>
		/// Group IDs are negative, so they fail the e.ID &gt;= 0 test in the click handler.
		/// </summary>
		private const int STREAM_FORMATTING_GROUP_ID = -6;

		private const int SETPOINT_GROUP_ID = -5;

		private const int TICKET_GROUP_ID = -4;

		private const int BASE_CONFIG_GROUP_ID = -3;

		private const int SCALE_GROUP_ID = -2;

		private const int INDICATOR_GROUP_ID = -1;

		public NavigationBuilderNew( INavigationHost navHost)
		{
			m_navHost = navHost;
			BuildFeatureBar();
		}

		protected override void Dispose(bool disposing)
		{
			if( disposing)
			{
				// Unhooking comes first so clicks during the rebuild no longer reach this builder.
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
		/// Returns null for a null or empty path or for a name missing from the assembly; the
		/// missing case is traced.
		/// </summary>
		private Image GetItemImage( string resourcePath)
		{
			var executable = GetType().Assembly;
			if( resourcePath != null && resourcePath != string.Empty)
			{
				var stream = executable.GetManifestResourceStream( resourcePath);
				if( null != stream)
				{
					// The stream is not closed here; an image from Image.FromStream needs its
					// stream kept open while the image is in use.
					return Image.FromStream( stream);
				}
				Trace.WriteLine("Can't read icon from resource stream:" + resourcePath);
			}
			return null;
		}

		private void BuildFeatureBar()
		{
			m_navHost.SuspendLayout();
			// RemoveAll clears the host first, so only the groups added below remain.
			m_navHost.RemoveAll();
			
			//Indicator Group
			var group = m_navHost.AddGroup (INDICATOR_GROUP_ID, "Indicator", null);
			// Hashtable.Add throws on a duplicate key, so a second run on the same instance would
			// fail here.
			m_groups.Add (INDICATOR_GROUP_ID, group);
			m_navHost.AddItem ((int) IndicatorFeature.IndicatorInfo, "Indicator Info", GetItemImage (INFO_ICON_PATH), group);
			m_navHost.AddItem ((int) IndicatorFeature.AuditTrail, "Audit Trail Info", GetItemImage (AUDIT_TRAIL_ICON_PATH), group);

			//Scale Group
			group = m_navHost.AddGroup (SCALE_GROUP_ID, "Scale", null);
			m_groups.Add (SCALE_GROUP_ID, group);
			m_navHost.AddItem ((int) IndicatorFeature.Scales, "Scale", GetItemImage (SCALES_ICON_PATH), group);

			//Base Configuration Group
			group = m_navHost.AddGroup (BASE_CONFIG_GROUP_ID, "Base Configuration", null);
			m_groups.Add (BASE_CONFIG_GROUP_ID, group);
			m_navHost.AddItem ((int) IndicatorFeature.General, "Features", GetItemImage (GENERAL_ICON_PATH), group);
			m_navHost.AddItem ((int) IndicatorFeature.Communications, "Comm Ports", GetItemImage (COMMUNICATIONS_ICON_PATH), group);
			// USB Comm reuses the comm ports icon.
			m_navHost.AddItem ((int) IndicatorFeature.UsbCommunications, "USB Comm", GetItemImage (COMMUNICATIONS_ICON_PATH), group);
			m_navHost.AddItem ((int) IndicatorFeature.EthernetTCP, "Ethernet TCP", GetItemImage (NETWORK_ICON_PATH), group);
			m_navHost.AddItem ((int) IndicatorFeature.DigitalIO, "Digital I/O", GetItemImage (DIGITALIO_ICON_PATH), group);
			m_navHost.AddItem ((int) IndicatorFeature.AnalogOutput, "Analog Outputs", GetItemImage (ANALOG_ICON_PATH), group);
			m_navHost.AddItem ((int) IndicatorFeature.Fieldbus, "Fieldbus", GetItemImage (FIELDBUS_ICON_PATH), group);
			m_navHost.AddItem ((int) IndicatorFeature.Ids, "Checkweigh IDs", GetItemImage (IDS_ICON_PATH), group);

			//Stream Formatting Group
			group = m_navHost.AddGroup (STREAM_FORMATTING_GROUP_ID, "Stream Formatting", null);
			m_groups.Add (STREAM_FORMATTING_GROUP_ID, group);
			m_navHost.AddItem ((int) IndicatorFeature.StreamFormatting, "Stream Editor", GetItemImage (STREAM_EDITOR_ICON_PATH), group);

			//Ticket Group
			group = m_navHost.AddGroup (TICKET_GROUP_ID, "Ticket Formatting", null);
			m_groups.Add (TICKET_GROUP_ID, group);
			m_navHost.AddItem ((int) IndicatorFeature.TicketInfo, "Ticket Information", GetItemImage (TICKETINFO_ICON_PATH), group);
			m_navHost.AddItem ((int) IndicatorFeature.TicketEditor, "Ticket Editor", GetItemImage (TICKETEDITOR_ICON_PATH), group);

			//Setpoint Group
			group = m_navHost.AddGroup (SETPOINT_GROUP_ID, "Setpoints", null);
			m_groups.Add (SETPOINT_GROUP_ID, group);
			m_navHost.AddItem ((int) IndicatorFeature.SetpointDefinition, "Setpoint Definition", GetItemImage (SETPOINTS_ICON_PATH), group);

			m_navHost.ResumeLayout();

			// Subscribing after the host is filled means no clicks reach the builder while it is
			// half built.
			m_navHost.NavigationItemClick += m_navHost_NavigationItemClick;
		}

		private void m_navHost_NavigationItemClick( object sender, NavigationItemEventArgs e)
		{
			// Negative IDs are skipped; a feature ID is cast back to IndicatorFeature and passed
			// on through OnItemClicked.
			if( e.ID >= 0)
				OnItemClicked( new ItemClickedEventArgs (( IndicatorFeature) e.ID));			
		}

		public override void Synchronize ( IndicatorFeature indicatorFeature)
		{
			// A feature with no case leaves the active group unchanged.
			switch( indicatorFeature)
			{
				case IndicatorFeature.IndicatorInfo:
				case IndicatorFeature.AuditTrail:
					// The Hashtable holds objects, so each lookup is cast back to
					// INavigationGroup.
					m_navHost.ActivateGroup( ((INavigationGroup) m_groups[ INDICATOR_GROUP_ID]));
					break;
				case IndicatorFeature.Scales:
					m_navHost.ActivateGroup( ((INavigationGroup) m_groups[ SCALE_GROUP_ID]));
					break;		
				case IndicatorFeature.General:
				case IndicatorFeature.Communications:
				case IndicatorFeature.AnalogOutput:
				case IndicatorFeature.Fieldbus:
				case IndicatorFeature.DigitalIO:
				case IndicatorFeature.EthernetTCP:
				case IndicatorFeature.UsbCommunications:
				case IndicatorFeature.Ids:
					m_navHost.ActivateGroup( ((INavigationGroup) m_groups[ BASE_CONFIG_GROUP_ID]));
					break;
				case IndicatorFeature.StreamFormatting:
					m_navHost.ActivateGroup( ((INavigationGroup) m_groups[ STREAM_FORMATTING_GROUP_ID]));
					break;
				case IndicatorFeature.TicketInfo:
				case IndicatorFeature.TicketEditor:
					m_navHost.ActivateGroup( ((INavigationGroup) m_groups[ TICKET_GROUP_ID]));
					break;
				case IndicatorFeature.SetpointDefinition:
					m_navHost.ActivateGroup( ((INavigationGroup) m_groups[ SETPOINT_GROUP_ID]));
					break;
			}
		}
	}

}
