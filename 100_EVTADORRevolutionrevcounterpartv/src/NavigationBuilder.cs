/*
 * Fills a navigation host with grouped feature items and turns item clicks into IndicatorFeature
 * events for InterfaceHandler. NavigationBuilderFactory accepts only an INavigationHost and
 * returns a NavigationBuilderNew. That class builds every group and item on construction, keeps
 * each group in m_groups under its negative ID, and subscribes to the host's click event last.
 * Syncronize uses the stored groups to activate the one holding a feature. Disposal unhooks the
 * click event and resets the host to a single empty Indicator group.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.revcounterpart.v204
{
	public sealed class NavigationBuilderFactory
	{
		private NavigationBuilderFactory()
		{}

        /// <summary>
        /// Takes object and checks the type itself, so null or any other type throws
        /// ArgumentException.
        /// </summary>
        public static NavigationBuilder Create(object o)
        {
            if (o is INavigationHost)
            {
                return new NavigationBuilderNew((INavigationHost)o);
            }
            else
            {
                throw new ArgumentException("Invalid type");
            }
        }
	}

    public class NavigationBuilderNew : NavigationBuilder
    {
        private INavigationHost m_navHost;
        /// <summary>
        /// Group IDs are negative so they never collide with item IDs, which are IndicatorFeature
        /// values cast to int (0 and up). The click handler relies on this split.
        /// </summary>
        private const int STREAM_FORMATTING_GROUP_ID = -6;
        private const int TICKET_GROUP_ID = -4;
        private const int BASE_CONFIG_GROUP_ID = -3;
        private const int SCALE_GROUP_ID = -2;
        private const int INDICATOR_GROUP_ID = -1;

        /// <summary>
        /// Keys are boxed group IDs; boxed ints compare by value, so Syncronize finds groups with
        /// the same constants.
        /// </summary>
        private Hashtable m_groups = new Hashtable();

        public NavigationBuilderNew(INavigationHost navHost)
        {
            m_navHost = navHost;
            BuildFeatureBar();
        }

        /// <summary>
        /// Unsubscribing with a new delegate works because delegates match by target and method.
        /// The host is cleared and left holding only an empty Indicator group.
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

        /// <summary>
        /// Returns null for a null or empty path, and also (after tracing) for a resource the
        /// assembly lacks; the host then gets no image. The stream stays open, which
        /// Image.FromStream needs for the image's lifetime.
        /// </summary>
        private Image GetItemImage(string resourcePath)
        {
            Assembly asm = this.GetType().Assembly;
            if ((resourcePath != null) && (resourcePath != String.Empty))
            {
                Stream iconStream = asm.GetManifestResourceStream(resourcePath);
                if (iconStream != null)
                    return System.Drawing.Image.FromStream(iconStream);
                else
                    Trace.WriteLine("Can't read icon from resource stream:" + resourcePath);
            }
            return null;
        }

        private void BuildFeatureBar()
        {
            // Starts from an empty host inside a suspended layout, so the whole bar appears in one
            // layout pass.
            m_navHost.SuspendLayout();
            m_navHost.RemoveAll();

            INavigationGroup eventGroup = null;

            // indicator information group
            eventGroup = m_navHost.AddGroup(INDICATOR_GROUP_ID, "Indicator", null);
            // Hashtable.Add throws on a repeated key. Each group ID is added once, because this
            // method runs only from the constructor.
            m_groups.Add(INDICATOR_GROUP_ID, eventGroup);

            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.IndicatorInfo, "Indicator Info", GetItemImage(INFO_ICON_PATH), eventGroup);
            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.AuditTrail, "Audit Trail Info", GetItemImage(AUDIT_TRAIL_ICON_PATH), eventGroup);

            // scale group
            eventGroup = m_navHost.AddGroup(SCALE_GROUP_ID, "Scale", null);
            m_groups.Add(SCALE_GROUP_ID, eventGroup);

            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.Scales, "Scale", GetItemImage(SCALES_ICON_PATH), eventGroup);

            // Base config group
            eventGroup = m_navHost.AddGroup(BASE_CONFIG_GROUP_ID, "Base Configuration", null);
            m_groups.Add(BASE_CONFIG_GROUP_ID, eventGroup);

            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.General, "Features", GetItemImage(GENERAL_ICON_PATH), eventGroup);
            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.Communications, "Comm Ports", GetItemImage(COMMUNICATIONS_ICON_PATH), eventGroup);
            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.Ethernet, "Ethernet", GetItemImage(ETHERNET_ICON_PATH), eventGroup);
            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.DigitalIO, "Digital I/O", GetItemImage(DIGITALIO_ICON_PATH), eventGroup);
            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.IDs, "Ids", GetItemImage(IDS_ICON_PATH), eventGroup);
            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.SetpointDefinition, "Setpoints", GetItemImage(SETPOINTS_ICON_PATH), eventGroup);

            // Stream Formatting
            eventGroup = m_navHost.AddGroup(STREAM_FORMATTING_GROUP_ID, "Stream Formatting", null);
            m_groups.Add(STREAM_FORMATTING_GROUP_ID, eventGroup);

            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.StreamFormatting, "Stream Editor", GetItemImage(STREAM_EDITOR_ICON_PATH), eventGroup);

            // Ticket info
            eventGroup = m_navHost.AddGroup(TICKET_GROUP_ID, "Ticket Formatting", null);
            m_groups.Add(TICKET_GROUP_ID, eventGroup);
            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.TicketInfo, "Ticket Information", GetItemImage(TICKETINFO_ICON_PATH), eventGroup);
            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.TicketEditor, "Ticket Editor", GetItemImage(TICKETEDITOR_ICON_PATH), eventGroup);

            m_navHost.ResumeLayout();
            // Subscribing only after every item exists means no click is handled against a
            // half-built bar.
            m_navHost.NavigationItemClick += new NavigationItemClickEventHandler(m_navHost_NavigationItemClick);
        }

        private void m_navHost_NavigationItemClick(object sender, NavigationItemEventArgs e)
        {
            // Negative IDs are the group constants above, so only feature items raise ItemClicked.
            // The ID is cast straight back to IndicatorFeature.
            if (e.ID >= 0)
            {
                OnItemClicked(new ItemClickedEventArgs((InterfaceHandler.IndicatorFeature)e.ID));
            }
        }

        /// <summary>
        /// Every IndicatorFeature value has a case here, so default is reached only for undefined
        /// values.
        /// </summary>
        public override void Syncronize(InterfaceHandler.IndicatorFeature indicatorFeature)
        {
            switch (indicatorFeature)
            {
                case InterfaceHandler.IndicatorFeature.IndicatorInfo:
                case InterfaceHandler.IndicatorFeature.AuditTrail:
                    m_navHost.ActivateGroup((INavigationGroup)m_groups[INDICATOR_GROUP_ID]);
                    break;
                case InterfaceHandler.IndicatorFeature.Scales:
                    m_navHost.ActivateGroup((INavigationGroup)m_groups[SCALE_GROUP_ID]);
                    break;
                case InterfaceHandler.IndicatorFeature.General:
                case InterfaceHandler.IndicatorFeature.Communications:
                case InterfaceHandler.IndicatorFeature.Ethernet:
                case InterfaceHandler.IndicatorFeature.DigitalIO:
                case InterfaceHandler.IndicatorFeature.SetpointDefinition:
                case InterfaceHandler.IndicatorFeature.IDs:
                    m_navHost.ActivateGroup((INavigationGroup)m_groups[BASE_CONFIG_GROUP_ID]);
                    break;
                case InterfaceHandler.IndicatorFeature.StreamFormatting:
                    m_navHost.ActivateGroup((INavigationGroup)m_groups[STREAM_FORMATTING_GROUP_ID]);
                    break;
                case InterfaceHandler.IndicatorFeature.TicketInfo:
                case InterfaceHandler.IndicatorFeature.TicketEditor:
                    m_navHost.ActivateGroup((INavigationGroup)m_groups[TICKET_GROUP_ID]);
                    break;
                default:
                    break;
            }
        }
    }

	/// <summary>
	/// Adds no behaviour. GotoMenuItem_Clicked casts its sender to this type, so Navigation menu
	/// entries must be built from it.
	/// </summary>
	public class NavigationMenuItem : MenuItem
	{
		public NavigationMenuItem(string text) : base(text)
		{}

		public NavigationMenuItem(string text, EventHandler onClick) : base(text,onClick)
		{}

		public NavigationMenuItem(string text, EventHandler onClick, Shortcut shortCut) : base(text,onClick,shortCut)
		{}
	}
}
