/*
 * Builds a navigation bar of grouped feature items on a supplied host, keeps the host in step with
 * the feature being shown, and turns item clicks into feature events. The constructor fills the
 * host at once, recording each group in a table keyed by a negative group ID. Synchronize later
 * reads that table to choose which group the host activates. The click handler forwards feature
 * IDs to the base class, and Dispose unhooks it and leaves the host with a single indicator group.
 * A menu item subclass that only passes its arguments to MenuItem is also declared.
 */
using System;
using System.IO;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev882is.v2.Navigation
{
	public class NavigationBuilderNew : NavigationBuilder
	{
		#region Private Data Members

		/// <summary>
		/// Group IDs are kept below zero; the click handler forwards only IDs of zero or more, so a
		/// click carrying one of these IDs raises no event.
		/// </summary>
		private const int STREAM_FORMATTING_GROUP_ID = -5;
		private const int TICKET_GROUP_ID = -4;
		private const int BASE_CONFIG_GROUP_ID = -3;
		private const int SCALE_GROUP_ID = -2;
		private const int INDICATOR_GROUP_ID = -1;

		private readonly INavigationHost		m_navHost ;
		/// <summary>
		/// Maps each group ID, boxed as an int key, to the group object the host returned for it;
		/// Synchronize reads it to pick the group to activate.
		/// </summary>
		private readonly Hashtable				m_groups   = new Hashtable();

		#endregion Private Data Members

		#region Constructor(s)

		/// <summary>
		/// The host must already be usable, because the constructor clears and refills it and
		/// subscribes to its click event right away.
		/// </summary>
		public NavigationBuilderNew(INavigationHost navHost)
		{
			m_navHost = navHost;
			BuildFeatureBar ();
		}

		#endregion Constructor(s)

		#region Public and Protected Methods

		public override void Synchronize(IndicatorFeature indicatorFeature)
		{
			// Features not listed here fall through and leave the active group unchanged.
			switch(indicatorFeature)
			{
				case IndicatorFeature.IndicatorInfo:
					m_navHost.ActivateGroup ((INavigationGroup)m_groups[INDICATOR_GROUP_ID]);
					break;

				case IndicatorFeature.Scales:
				case IndicatorFeature.Calibration:
					m_navHost.ActivateGroup ((INavigationGroup)m_groups[SCALE_GROUP_ID]);
					break;

				case IndicatorFeature.General:
				case IndicatorFeature.Communications:
				case IndicatorFeature.AnalogOutput:
				case IndicatorFeature.DigitalIO:
					m_navHost.ActivateGroup ((INavigationGroup)m_groups[BASE_CONFIG_GROUP_ID]);
					break;

				case IndicatorFeature.StreamFormatting:
					m_navHost.ActivateGroup ((INavigationGroup)m_groups[STREAM_FORMATTING_GROUP_ID]);
					break;

				case IndicatorFeature.TicketInfo:
				case IndicatorFeature.TicketEditor:
					m_navHost.ActivateGroup ((INavigationGroup)m_groups[TICKET_GROUP_ID]);
					break;
			}
		}

		#endregion Public and Protected Methods

		#region Overrides

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				// The handler is removed before the host is cleared, so this builder raises no
				// more item events.
				m_navHost.NavigationItemClick -=new NavigationItemClickEventHandler(m_navHost_NavigationItemClick);

				m_navHost.SuspendLayout ();
				// m_groups is not cleared here, so calling Synchronize after Dispose would hand
				// the host groups it no longer shows.
				m_navHost.RemoveAll ();

				// Provide reset UI state that shows indicator info only.
				m_navHost.AddGroup (INDICATOR_GROUP_ID, "Indicator",  null);
				m_navHost.ResumeLayout ();
			}
			base.Dispose (disposing);
		}

		#endregion Overrides

		#region Private Methods

		private void AddBaseNavGroup()
		{
			INavigationGroup g =  m_navHost.AddGroup(BASE_CONFIG_GROUP_ID, "Base Configuration",null);
			// Hashtable.Add throws on a duplicate key, so each Add*NavGroup method can run only
			// once per instance.
			m_groups.Add (BASE_CONFIG_GROUP_ID, g);

			m_navHost.AddItem((int)IndicatorFeature.General, "Features", 
				GetItemImage(GENERAL_ICON_PATH), g);

			m_navHost.AddItem((int)IndicatorFeature.Communications, "Comm Ports", 
				GetItemImage(COMMUNICATIONS_ICON_PATH), g);

			m_navHost.AddItem((int)IndicatorFeature.EthernetTCP, "Ethernet TCP", 
				GetItemImage(NETWORK_ICON_PATH), g);

			m_navHost.AddItem((int)IndicatorFeature.DigitalIO, "Digital I/O", 
				GetItemImage(DIGITALIO_ICON_PATH), g);

			m_navHost.AddItem((int)IndicatorFeature.AnalogOutput, "Analog Outputs", 
				GetItemImage(ANALOG_ICON_PATH), g);
		}

		private void AddIndicatorNavGroup ()
		{
			INavigationGroup g =  m_navHost.AddGroup(INDICATOR_GROUP_ID, "Indicator", null);
			m_groups.Add (INDICATOR_GROUP_ID, g);

			m_navHost.AddItem((int)IndicatorFeature.IndicatorInfo, "Indicator Info",
				GetItemImage(INFO_ICON_PATH), g);

			m_navHost.AddItem((int)IndicatorFeature.AuditTrail, "Audit Trail Info",
				GetItemImage(AUDIT_TRAIL_ICON_PATH), g);
		}

		private void AddScalesNavGroup ()
		{
			INavigationGroup scalesGroup = m_navHost.AddGroup(SCALE_GROUP_ID, "Scale", null);
			m_groups.Add (SCALE_GROUP_ID, scalesGroup);
			m_navHost.AddItem((int)IndicatorFeature.Scales, "Scale",
				GetItemImage(SCALES_ICON_PATH), scalesGroup);
		}

		private void AddStreamNavGroup ()
		{
			INavigationGroup g =  m_navHost.AddGroup(STREAM_FORMATTING_GROUP_ID, "Stream Formatting", 
				null);
			m_groups.Add (STREAM_FORMATTING_GROUP_ID, g);

			m_navHost.AddItem((int)IndicatorFeature.StreamFormatting, "Stream Editor",
				GetItemImage(STREAM_EDITOR_ICON_PATH), g);
		}

		private void AddTicketNavGroup ()
		{
			INavigationGroup g =  m_navHost.AddGroup(TICKET_GROUP_ID, "Ticket Formatting",  null);
			m_groups.Add (TICKET_GROUP_ID, g);

			m_navHost.AddItem((int)IndicatorFeature.TicketInfo, "Ticket Information",
				GetItemImage(TICKETINFO_ICON_PATH), g);

			m_navHost.AddItem((int)IndicatorFeature.TicketEditor, "Ticket Editor",
				GetItemImage(TICKETEDITOR_ICON_PATH), g);
		}

		/// <summary>
		/// Items take their order from the order of these calls: Indicator, Scale, Base
		/// Configuration, Stream Formatting, then Ticket Formatting.
		/// </summary>
		private void BuildFeatureBar()
		{
			m_navHost.SuspendLayout ();
			// The finally block resumes layout even if adding a group or loading an icon throws.
			try
			{
				m_navHost.RemoveAll ();

				AddIndicatorNavGroup ();
				AddScalesNavGroup ();
				AddBaseNavGroup ();
				AddStreamNavGroup();
				AddTicketNavGroup ();

			}
			finally
			{
				m_navHost.ResumeLayout ();
			}
			
			// The handler is attached after the groups exist; if building throws, it is never
			// attached.
			m_navHost.NavigationItemClick +=new NavigationItemClickEventHandler(m_navHost_NavigationItemClick);
		}

		/// <summary>
		/// Returns null for a null or empty path, or when no embedded resource has that name; the
		/// missing-resource case is also written to the trace.
		/// </summary>
		private Image GetItemImage(string resourcePath)
		{
			Assembly assembly = this.GetType().Assembly;
			
			if(!String.IsNullOrEmpty(resourcePath))
			{
				System.IO.Stream stream = assembly.GetManifestResourceStream(resourcePath);
				
				if(stream != null)
				{
					return Image.FromStream(stream);
				}
				else
					Trace.WriteLine("Can't read icon from resource stream:" + resourcePath);
			}
				
			return null;
		}

		private void m_navHost_NavigationItemClick(object sender, NavigationItemEventArgs e)
		{
			// A click with ID 3 is cast to the IndicatorFeature of value 3 and passed on; a
			// negative ID raises nothing.
			if (e.ID >= 0)
				OnItemClicked(new NavigationBuilder.ItemClickedEventArgs((IndicatorFeature) e.ID));
		}

		#endregion Private Methods

	}

    /// <summary>
    /// Menu item whose constructors pass their text, click handler and shortcut unchanged to
    /// MenuItem.
    /// </summary>
    public class NavigationMenuItem : MenuItem
    {
        public NavigationMenuItem(string text, EventHandler onClick)
            : base(text, onClick)
        {

        }

        public NavigationMenuItem(string text)
            : base(text)
        {

        }

        public NavigationMenuItem(string text, EventHandler onClick, Shortcut shortCut)
            : base(text, onClick, shortCut)
        {
        }
  
    }
}
