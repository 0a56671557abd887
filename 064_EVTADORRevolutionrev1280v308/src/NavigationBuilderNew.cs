/*
 * Fills a navigation host with eight fixed groups of feature items, forwards item clicks as
 * feature events, and lets callers bring forward the group that holds a given feature. The
 * constructor builds everything once. It clears the host, adds each group under a negative ID and
 * records the group object returned for it in m_groups. It then adds items whose IDs are
 * IndicatorFeature values cast to int, and only after that subscribes to the host's click event.
 * Syncronize later reads m_groups to find the group to activate, and Dispose detaches the click
 * handler and leaves the host with a single bare Indicator group.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using static EVTADOR.Revolution.rev1280.v308.InterfaceHandler;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev1280.v308
{
    public class NavigationBuilderNew : NavigationBuilder
    {
        #region private variables

        /// <summary>
        /// Group IDs are all negative, which is the range the click handler refuses to forward. The
        /// numbers only key m_groups and the host; the order in which groups appear follows the
        /// regions in BuildFeatureBar, not these values.
        /// </summary>
        private const int DATABASE_FORMATTING_GROUP_ID = -8;
        private const int DISPLAY_FORMATTING_GROUP_ID = -7;
        private const int STREAM_FORMATTING_GROUP_ID = -6;
        private const int SETPOINT_GROUP_ID = -5;
        private const int TICKET_GROUP_ID = -4;
        private const int BASE_CONFIG_GROUP_ID = -3;
        private const int SCALE_GROUP_ID = -2;
        private const int INDICATOR_GROUP_ID = -1;


        private readonly INavigationHost m_navHost;
        private readonly Indicator m_indicator;
        /// <summary>
        /// Maps each group ID (a boxed int) to the INavigationGroup the host returned for it. It is
        /// filled once in BuildFeatureBar and read by Syncronize; a missing key reads as null from
        /// the Hashtable indexer.
        /// </summary>
        private readonly Hashtable m_groups = new Hashtable();

        #endregion

        public NavigationBuilderNew(INavigationHost navHost, Indicator indicator)
        {
            m_navHost = navHost;
            m_indicator = indicator;
            // Building from the constructor means the host is populated and the click handler
            // attached before the caller gets the instance. Calling BuildFeatureBar a second time
            // would throw from m_groups.Add on keys already present.
            BuildFeatureBar();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The handler is detached first, so later host clicks no longer raise ItemClicked
                // through this instance. The host is then left with just an item-less Indicator
                // group under the same ID, whose group object is not kept.
                m_navHost.NavigationItemClick -= m_navHost_NavigationItemClick;
                m_navHost.SuspendLayout();
                m_navHost.RemoveAll();
                m_navHost.AddGroup(INDICATOR_GROUP_ID, "Indicator", null);
                m_navHost.ResumeLayout();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Loads an embedded resource of this class's own assembly as an image. A null or empty
        /// path returns null. A name with no matching manifest resource also returns null, after a
        /// trace line. In both cases the host receives a null icon instead of an exception.
        /// </summary>
        private Image GetItemImage(string resourcePath)
        {
            Assembly asm = GetType().Assembly;
            if (string.IsNullOrEmpty(resourcePath) == false)
            {
                System.IO.Stream res = asm.GetManifestResourceStream(resourcePath);
                if (res != null)
                    return Image.FromStream(res);
                else
                    Trace.WriteLine("Can't read icon from resource stream:" + resourcePath);
            }
            return null;
        }

        /// <summary>
        ///  Builds the navigation structure.
        /// </summary>
        private void BuildFeatureBar()
        {
            // Layout stays suspended while every group and item is added, and is resumed once at
            // the end, after the Setpoints group.
            m_navHost.SuspendLayout();
            m_navHost.RemoveAll();

            #region Indicator
            INavigationGroup group;

            // Every region follows the same order: add the group, store it in m_groups under its
            // ID, then add items passing that group, so each item lands in the group just created.
            group = m_navHost.AddGroup(INDICATOR_GROUP_ID, "Indicator", null);
            m_groups.Add(INDICATOR_GROUP_ID, group);

            m_navHost.AddItem((int)IndicatorFeature.IndicatorInfo, "Indicator Info", GetItemImage("EVTADOR.Revolution.rev1280.v308.Resources.LargeIcons.IndicatorInfoL.ico"), group);
            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.Hardware, "Hardware", GetItemImage("EVTADOR.Revolution.rev1280.v308.Resources.LargeIcons.audit.ico"), group);
            m_navHost.AddItem((int)IndicatorFeature.AuditTrail, "Audit Trail Info", GetItemImage("EVTADOR.Revolution.rev1280.v308.Resources.LargeIcons.audit.ico"), group);
            m_navHost.AddItem((int)IndicatorFeature.Versions, "Firmware Versions", GetItemImage("EVTADOR.Revolution.rev1280.v308.Resources.LargeIcons.audit.ico"), group);

            #endregion

            #region Scale
            group = m_navHost.AddGroup(SCALE_GROUP_ID, "Scale", null);
            m_groups.Add(SCALE_GROUP_ID, group);

            m_navHost.AddItem((int)IndicatorFeature.Scales, "Scale", GetItemImage(SCALES_ICON_PATH), group);
            // Digital Load Cells appears only when the indicator's feature flags contain
            // DlcEnable; the Scale group and its Scale item are added either way.
            if (m_indicator.FeatureFlags.Contains(EVTADOR.Revolution.Library.Constants.DlcEnable))
            {
                m_navHost.AddItem((int)IndicatorFeature.DigitalLoadCells, "Digital Load Cells", GetItemImage(GENERAL_ICON_PATH), group);
            }
            #endregion

            #region Base Configuration
            group = m_navHost.AddGroup(BASE_CONFIG_GROUP_ID, "Base Configuration", null);
            m_groups.Add(BASE_CONFIG_GROUP_ID, group);

            m_navHost.AddItem((int)IndicatorFeature.General, "Features",
                GetItemImage(GENERAL_ICON_PATH), group);
            m_navHost.AddItem((int)IndicatorFeature.Communications, "Comm Ports",
                GetItemImage(COMMUNICATIONS_ICON_PATH), group);
            m_navHost.AddItem((int)IndicatorFeature.Networking, "Ethernet TCP",
                GetItemImage(NETWORK_ICON_PATH), group);
            m_navHost.AddItem((int)IndicatorFeature.DigitalIo, "Digital I/O",
                GetItemImage(DIGITALIO_ICON_PATH), group);
            m_navHost.AddItem((int)IndicatorFeature.AnalogOutput, "Analog Outputs",
                GetItemImage(ANALOG_ICON_PATH), group);
            m_navHost.AddItem((int)IndicatorFeature.Fieldbus, "Fieldbus",
                GetItemImage("EVTADOR.Revolution.rev1280.v308.Resources.LargeIcons.IndicatorInfoL.ico"), group);
            m_navHost.AddItem((int)IndicatorFeature.SystemSettings, "System Settings",
                GetItemImage(SYSTEMSETTINGS_ICON_PATH), group);
            #endregion

            #region Stream Formatting
            group = m_navHost.AddGroup(STREAM_FORMATTING_GROUP_ID, "Stream Formatting", null);
            m_groups.Add(STREAM_FORMATTING_GROUP_ID, group);

            m_navHost.AddItem((int)IndicatorFeature.StreamFormatting, "Stream Editor",
                GetItemImage(STREAM_EDITOR_ICON_PATH), group);

            #endregion

            #region Database Formatting
            group = m_navHost.AddGroup(DATABASE_FORMATTING_GROUP_ID, "Database Formatting", null);
            m_groups.Add(DATABASE_FORMATTING_GROUP_ID, group);

            m_navHost.AddItem((int)IndicatorFeature.DatabaseSchema, "Table Editor",
                GetItemImage(DATABASE_CREATE_ICON_PATH), group);

            m_navHost.AddItem((int)IndicatorFeature.DatabaseEditor, "Data Editor",
                GetItemImage(DATABASE_EDIT_ICON_PATH), group);
            #endregion

            #region Ticket Formatting
            group = m_navHost.AddGroup(TICKET_GROUP_ID, "Ticket Formatting", null);
            m_groups.Add(TICKET_GROUP_ID, group);

            m_navHost.AddItem((int)IndicatorFeature.TicketInfo, "Ticket Information",
                GetItemImage(TICKETINFO_ICON_PATH), group);
            m_navHost.AddItem((int)IndicatorFeature.TicketEditor, "Ticket Editor",
                GetItemImage(TICKETEDITOR_ICON_PATH), group);

            #endregion

            #region Display Formatting
            group = m_navHost.AddGroup(DISPLAY_FORMATTING_GROUP_ID, "Display Formatting", null);
            m_groups.Add(DISPLAY_FORMATTING_GROUP_ID, group);

            m_navHost.AddItem((int)IndicatorFeature.DisplayEditor7Inch, "7 Inch Display Editor",
                GetItemImage("EVTADOR.Revolution.rev1280.v308.Resources.LargeIcons.IndicatorInfoL.ico"), group);

            m_navHost.AddItem((int)IndicatorFeature.DisplayEditor12Inch, "12 Inch Display Editor",
                GetItemImage("EVTADOR.Revolution.rev1280.v308.Resources.LargeIcons.IndicatorInfoL.ico"), group);
            #endregion

            #region Setpoints
            group = m_navHost.AddGroup(SETPOINT_GROUP_ID, "Setpoints", null);
            m_groups.Add(SETPOINT_GROUP_ID, group);

            m_navHost.AddItem((int)IndicatorFeature.SetpointDefinition, "Setpoint Definition",
                GetItemImage(SETPOINTS_ICON_PATH), group);
            #endregion

            m_navHost.ResumeLayout();
            // Subscribing last attaches the handler once, after every group and item exists.
            m_navHost.NavigationItemClick += m_navHost_NavigationItemClick;
        }

        /// <summary>
        /// Clicks carrying a negative ID, the range used by the group constants, are dropped; any
        /// other ID is cast back to IndicatorFeature and raised through OnItemClicked. For example,
        /// an ID of -2 (SCALE_GROUP_ID) is ignored, while the ID given to the Scale item is
        /// forwarded as IndicatorFeature.Scales.
        /// </summary>
        private void m_navHost_NavigationItemClick(object sender, NavigationItemEventArgs e)
        {
            if (e.ID >= 0)
                OnItemClicked(new ItemClickedEventArgs((IndicatorFeature)e.ID));
        }

        /// <summary>
        /// Activates the group holding the given feature by looking it up in m_groups. Calibration
        /// maps to the Scale group even though no item is added for it, and DigitalLoadCells maps
        /// there even when its item was left out. Features with no case, such as Hardware, leave
        /// the active group unchanged.
        /// </summary>
        public override void Syncronize(IndicatorFeature indicatorFeature)
        {
            switch (indicatorFeature)
            {
                case IndicatorFeature.IndicatorInfo:
                case IndicatorFeature.AuditTrail:
                case IndicatorFeature.Versions:
                    m_navHost.ActivateGroup((INavigationGroup)m_groups[INDICATOR_GROUP_ID]);
                    break;
                case IndicatorFeature.Scales:
                case IndicatorFeature.Calibration:
                case IndicatorFeature.DigitalLoadCells:
                    m_navHost.ActivateGroup((INavigationGroup)m_groups[SCALE_GROUP_ID]);
                    break;
                case IndicatorFeature.General:
                case IndicatorFeature.Communications:
                case IndicatorFeature.Networking:
                case IndicatorFeature.AnalogOutput:
                case IndicatorFeature.DigitalIo:
                case IndicatorFeature.Fieldbus:
                case IndicatorFeature.SystemSettings:
                    m_navHost.ActivateGroup((INavigationGroup)m_groups[BASE_CONFIG_GROUP_ID]);
                    break;
                case IndicatorFeature.StreamFormatting:
                    m_navHost.ActivateGroup((INavigationGroup)m_groups[STREAM_FORMATTING_GROUP_ID]);
                    break;
                case IndicatorFeature.DatabaseSchema:
                case IndicatorFeature.DatabaseEditor:
                    m_navHost.ActivateGroup((INavigationGroup)m_groups[DATABASE_FORMATTING_GROUP_ID]);
                    break;
                case IndicatorFeature.TicketInfo:
                case IndicatorFeature.TicketEditor:
                    m_navHost.ActivateGroup((INavigationGroup)m_groups[TICKET_GROUP_ID]);
                    break;
                case IndicatorFeature.DisplayEditor7Inch:
                case IndicatorFeature.DisplayEditor12Inch:
                    m_navHost.ActivateGroup((INavigationGroup)m_groups[DISPLAY_FORMATTING_GROUP_ID]);
                    break;
                case IndicatorFeature.SetpointDefinition:
                    m_navHost.ActivateGroup((INavigationGroup)m_groups[SETPOINT_GROUP_ID]);
                    break;
            }
        }
    }
}
