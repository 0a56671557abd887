/*
 * Fills an INavigationHost with a fixed feature bar as soon as it is constructed. It clears the
 * host, adds seven groups with negative IDs, and adds items whose IDs are IndicatorFeature values
 * cast to int. Each group object is remembered by its ID so Synchronize can activate the group
 * holding a given feature. Host clicks on IDs of zero or above are re-raised as ItemClicked with
 * the matching feature. Dispose unsubscribes from the host and leaves it holding a single empty
 * Indicator group.
 */
#define DETAILED_TRACE
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev882d.v1.Navigation
{
    public class NavigationBuilderNew : NavigationBuilder
    {
        /// <summary>
        /// Group IDs are negative so the click handler, which forwards only IDs of zero or above,
        /// can ignore them.
        /// </summary>
        private const int DATABASE_FORMATTING_GROUP_ID = -8;

        private const int STREAM_FORMATTING_GROUP_ID = -6;

        private const int SETPOINT_GROUP_ID = -5;

        private const int TICKET_GROUP_ID = -4;

        private const int BASE_CONFIG_GROUP_ID = -3;

        private const int SCALE_GROUP_ID = -2;

        private const int INDICATOR_GROUP_ID = -1;

        private readonly INavigationHost m_navHost;

        /// <summary>
        /// Maps each group ID constant to the INavigationGroup returned by the host. It is filled
        /// once in BuildFeatureBar and read in Synchronize.
        /// </summary>
        private readonly Hashtable m_groups = new Hashtable();

        public NavigationBuilderNew(INavigationHost navHost)
        {
            this.m_navHost = navHost;

            // The bar is built and the click handler attached during construction, so the host is
            // ready as soon as the builder exists.
            BuildFeatureBar();
        }

        /// <summary>
        /// Features not listed here fall to the default and leave the active group unchanged. These
        /// include Hardware, AuditTrail, Versions and EthernetTCP.
        /// </summary>
        public override void Synchronize(IndicatorFeature indicatorFeature)
        {
            switch (indicatorFeature)
            {
                case IndicatorFeature.IndicatorInfo:
                    m_navHost.ActivateGroup(((INavigationGroup)(m_groups[INDICATOR_GROUP_ID])));
                    break;

                case IndicatorFeature.Scales:
                case IndicatorFeature.Calibration:
                    m_navHost.ActivateGroup(((INavigationGroup)(m_groups[SCALE_GROUP_ID])));
                    break;

                case IndicatorFeature.General:
                case IndicatorFeature.Communications:
                case IndicatorFeature.AnalogOutput:
                case IndicatorFeature.DigitalIO:
                case IndicatorFeature.Fieldbus:
                    m_navHost.ActivateGroup(((INavigationGroup)(m_groups[BASE_CONFIG_GROUP_ID])));
                    break;

                case IndicatorFeature.StreamFormatting:
                    m_navHost.ActivateGroup(((INavigationGroup)(m_groups[STREAM_FORMATTING_GROUP_ID])));
                    break;

                case IndicatorFeature.TicketInfo:
                case IndicatorFeature.TicketEditor:
                    m_navHost.ActivateGroup(((INavigationGroup)(m_groups[TICKET_GROUP_ID])));
                    break;

                case IndicatorFeature.SetpointDefinition:
                    m_navHost.ActivateGroup(((INavigationGroup)(m_groups[SETPOINT_GROUP_ID])));
                    break;

                case IndicatorFeature.DatabaseSchema:
                case IndicatorFeature.DatabaseEditor:
                    m_navHost.ActivateGroup(((INavigationGroup)(m_groups[DATABASE_FORMATTING_GROUP_ID])));
                    break;
                    
                default:
                    break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unsubscribing first stops the host from calling back into a disposed builder
                // while it is being cleared.
                m_navHost.NavigationItemClick -= m_navHost_NavigationItemClick;

                m_navHost.SuspendLayout();
                m_navHost.RemoveAll();

                // The host is left with just an empty Indicator group. It is not recorded in
                // m_groups.
                m_navHost.AddGroup(INDICATOR_GROUP_ID, "Indicator", null);

                m_navHost.ResumeLayout();
            }

            base.Dispose(disposing);
        }

        private void BuildFeatureBar()
        {
            // Layout is suspended while all groups and items are rebuilt and resumed once at the
            // end. RemoveAll drops anything already in the host.
            m_navHost.SuspendLayout();
            m_navHost.RemoveAll();

            // The Indicator group is added first, so it is the first group in the bar.
            AddIndicatorGroup();

            INavigationGroup ig = m_navHost.AddGroup(SCALE_GROUP_ID, "Scale", null);
            m_groups.Add(SCALE_GROUP_ID, ig);
            // Item IDs are the integer values of IndicatorFeature. The click handler casts them
            // back to the enum.
            m_navHost.AddItem((int)IndicatorFeature.Scales, "Scale", GetItemImage(SCALES_ICON_PATH), ig);

            ig = m_navHost.AddGroup(BASE_CONFIG_GROUP_ID, "Base Configuration", null);
            m_groups.Add(BASE_CONFIG_GROUP_ID, ig);
            m_navHost.AddItem((int)IndicatorFeature.General, "Features", GetItemImage(GENERAL_ICON_PATH), ig);
            m_navHost.AddItem((int)IndicatorFeature.Communications, "Comm Ports", GetItemImage(COMMUNICATIONS_ICON_PATH), ig);
            m_navHost.AddItem((int)IndicatorFeature.EthernetTCP, "Ethernet TCP", GetItemImage(NETWORK_ICON_PATH), ig);
            m_navHost.AddItem((int)IndicatorFeature.DigitalIO, "Digital I/O", GetItemImage(DIGITALIO_ICON_PATH), ig);
            m_navHost.AddItem((int)IndicatorFeature.AnalogOutput, "Analog Outputs", GetItemImage(ANALOG_ICON_PATH), ig);
            // This item uses a literal resource name, the same one held in FIELDBUS_ICON_PATH.
            m_navHost.AddItem((int)IndicatorFeature.Fieldbus, "Fieldbus", GetItemImage("EVTADOR.Revolution.rev882d.v1.Resources.LargeIcons.IndicatorInfoL.ico"), ig);

            ig = m_navHost.AddGroup(STREAM_FORMATTING_GROUP_ID, "Stream Formatting", null);
            m_groups.Add(STREAM_FORMATTING_GROUP_ID, ig);
            m_navHost.AddItem((int)IndicatorFeature.StreamFormatting, "Stream Editor", GetItemImage(STREAM_EDITOR_ICON_PATH), ig);

            ig = m_navHost.AddGroup(TICKET_GROUP_ID, "Ticket Formatting", null);
            m_groups.Add(TICKET_GROUP_ID, ig);
            m_navHost.AddItem((int)IndicatorFeature.TicketInfo, "Ticket Information", GetItemImage(TICKETINFO_ICON_PATH), ig);
            m_navHost.AddItem((int)IndicatorFeature.TicketEditor, "Ticket Editor", GetItemImage(TICKETEDITOR_ICON_PATH), ig);

            ig = m_navHost.AddGroup(SETPOINT_GROUP_ID, "Setpoints", null);
            m_groups.Add(SETPOINT_GROUP_ID, ig);
            m_navHost.AddItem((int)IndicatorFeature.SetpointDefinition, "Setpoint Definition", GetItemImage(SETPOINTS_ICON_PATH), ig);

            ig = m_navHost.AddGroup(DATABASE_FORMATTING_GROUP_ID, "Databases", null);
            m_groups.Add(DATABASE_FORMATTING_GROUP_ID, ig);
            m_navHost.AddItem((int)IndicatorFeature.DatabaseSchema, "Database Schema", GetItemImage(DATABASE_SCHEMA_ICON_PATH), ig);
            m_navHost.AddItem((int)IndicatorFeature.DatabaseEditor, "Data Editor", GetItemImage(DATA_EDITOR_ICON_PATH), ig);

            m_navHost.ResumeLayout();

            // The handler is attached only after every group and item exists.
            m_navHost.NavigationItemClick += m_navHost_NavigationItemClick;
        }

        private void AddIndicatorGroup()
        {
            INavigationGroup ig = m_navHost.AddGroup(INDICATOR_GROUP_ID, "Indicator", null);
            m_groups.Add(INDICATOR_GROUP_ID, ig);
            m_navHost.AddItem((int)IndicatorFeature.IndicatorInfo, "Indicator Info", GetItemImage("EVTADOR.Revolution.rev882d.v1.Resources.LargeIcons.IndicatorInfoL.ico"), ig);
            m_navHost.AddItem((int)IndicatorFeature.Hardware, "Hardware", GetItemImage("EVTADOR.Revolution.rev882d.v1.Resources.LargeIcons.audit.ico"), ig);
            m_navHost.AddItem((int)IndicatorFeature.AuditTrail, "Audit Trail Info", GetItemImage("EVTADOR.Revolution.rev882d.v1.Resources.LargeIcons.audit.ico"), ig);
            m_navHost.AddItem((int)IndicatorFeature.Versions, "FW Version Info", GetItemImage("EVTADOR.Revolution.rev882d.v1.Resources.LargeIcons.audit.ico"), ig);
        }

        /// <summary>
        /// Returns null for a null or empty name, or when the resource is missing. In the missing
        /// case it also writes a trace line. The resource stream is not closed here, which
        /// Image.FromStream needs for as long as the image is in use.
        /// </summary>
        private Image GetItemImage(string resourcePath)
        {
            Assembly asm = this.GetType().Assembly;

            if (string.IsNullOrEmpty(resourcePath) == false)
            {
                var stream = asm.GetManifestResourceStream(resourcePath);

                if (stream != null)
                    return Image.FromStream(stream);
                else
                    Trace.WriteLine("Can't read icon from resource stream:" + resourcePath);
            }

            return null;
        }

        void m_navHost_NavigationItemClick(object sender, NavigationItemEventArgs e)
        {
            // Negative IDs belong to group headers and are not reported. Any other ID is cast to
            // IndicatorFeature and raised through OnItemClicked.
            if (e.ID >= 0)
            {
                // create and fire the new event
                OnItemClicked(new ItemClickedEventArgs((IndicatorFeature)e.ID));
            }
        }
    }
}
