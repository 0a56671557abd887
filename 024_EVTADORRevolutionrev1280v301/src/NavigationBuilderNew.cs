/*
 * Fills a navigation host with a fixed set of groups and feature items. It turns item clicks into
 * feature events for the base builder, and it moves the host's active group to match a feature
 * selected elsewhere. The constructor runs BuildFeatureBar, which creates each group under a
 * negative ID, records it in m_groups, adds its items under feature IDs and then subscribes to the
 * host's click event. Syncronize reads m_groups to pick a group. Dispose unsubscribes and leaves
 * the host holding only an empty Indicator group.
 */
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev1280.v301
{
    public class NavigationBuilderNew : NavigationBuilder
    {
        #region Fields

        /// <summary>
        /// The host is passed in by the caller; this builder fills it, listens to its clicks and,
        /// on dispose, resets its contents rather than disposing it.
        /// </summary>
        private readonly INavigationHost m_navHost;

        #endregion

        #region Constructors

        /// <summary>
        /// Group IDs are kept below zero. The click handler forwards only IDs of zero or above, so
        /// a click carrying one of these IDs raises no feature event.
        /// </summary>
        private const int DATABASE_FORMATTING_GROUP_ID = -8;
        private const int DISPLAY_FORMATTING_GROUP_ID = -7;
        private const int STREAM_FORMATTING_GROUP_ID = -6;
        private const int SETPOINT_GROUP_ID = -5;
        private const int TICKET_GROUP_ID = -4;
        private const int BASE_CONFIG_GROUP_ID = -3;
        private const int SCALE_GROUP_ID = -2;
        private const int INDICATOR_GROUP_ID = -1;

        /// <summary>
        /// Maps each boxed group ID constant to the INavigationGroup the host returned for it.
        /// BuildFeatureBar fills it and Syncronize reads it. Boxed int keys compare by value, so
        /// m_groups[SCALE_GROUP_ID] finds the entry added under that same constant.
        /// </summary>
        private readonly Hashtable m_groups = new Hashtable();

        public NavigationBuilderNew(INavigationHost navHost)
        {
            m_navHost = navHost;

            // Building here means the host is filled and the click handler attached before the
            // caller gets the builder back.
            BuildFeatureBar();
        }

        #endregion

        #region Protected methods

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Detaching first means later host clicks no longer reach this builder once it is
                // disposed.
                m_navHost.NavigationItemClick -= m_navHost_NavigationItemClick;

                m_navHost.SuspendLayout();

                // Clears every group and item this builder added, then adds back a single
                // Indicator group with no items; that new group is not stored in m_groups.
                m_navHost.RemoveAll();
                m_navHost.AddGroup(INDICATOR_GROUP_ID, "Indicator", null);

                m_navHost.ResumeLayout();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Loads an image from a resource embedded in the assembly that defines this object's type.
        /// Returns null for a null or empty path. It also returns null when no resource has that
        /// name, and in that case writes the name to the trace output. AddItem receives whatever
        /// comes back, null included.
        /// </summary>
        private Image GetItemImage(string resourcePath)
        {
            Assembly thisExe = GetType().Assembly;

            if (!string.IsNullOrEmpty(resourcePath))
            {
                Stream file = thisExe.GetManifestResourceStream(resourcePath);

                if (file != null)
                {
                    // The stream is left open here, which Image.FromStream needs for as long as
                    // the image is in use.
                    return Image.FromStream(file);
                }

                Trace.WriteLine("Can't read icon from resource stream:" + resourcePath);
            }

            return null;
        }

        /// <summary>
        /// Rebuilds the host's contents from scratch inside one SuspendLayout/ResumeLayout pair, so
        /// the host lays out once at the end. Hashtable.Add throws ArgumentException on a key it
        /// already holds, and m_groups is never cleared, so a second call on the same instance
        /// would throw at the first group.
        /// </summary>
        private void BuildFeatureBar()
        {
            m_navHost.SuspendLayout();
            m_navHost.RemoveAll();

            //General items
            INavigationGroup indicatorGroup = m_navHost.AddGroup(INDICATOR_GROUP_ID, "Indicator", null);
            // Stored under the same constant that Syncronize later looks up.
            m_groups.Add(INDICATOR_GROUP_ID, indicatorGroup);

            // Item IDs are feature enum values cast to int, so the click handler can cast e.ID
            // straight back to IndicatorFeature.
            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.IndicatorInfo, "Indicator Info", GetItemImage("EVTADOR.Revolution.rev1280.v301.Resources.LargeIcons.IndicatorInfoL.ico"), indicatorGroup);

            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.Hardware, "Hardware", GetItemImage("EVTADOR.Revolution.rev1280.v301.Resources.LargeIcons.audit.ico"), indicatorGroup);

            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.AuditTrail, "Audit Trail Info", GetItemImage("EVTADOR.Revolution.rev1280.v301.Resources.LargeIcons.audit.ico"), indicatorGroup);            

            //Scales group
            INavigationGroup scaleGroup = m_navHost.AddGroup(SCALE_GROUP_ID, "Scale", null);
            m_groups.Add(SCALE_GROUP_ID, scaleGroup);
            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.Scales, "Scale", GetItemImage(SCALES_ICON_PATH), scaleGroup);
            
            //Base configuration
            INavigationGroup baseConfig = m_navHost.AddGroup(BASE_CONFIG_GROUP_ID, "Base Configuration", null);
            m_groups.Add(BASE_CONFIG_GROUP_ID, baseConfig);
            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.General, "Program", GetItemImage(GENERAL_ICON_PATH), baseConfig);
            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.Communications, "Comm Ports", GetItemImage(COMMUNICATIONS_ICON_PATH), baseConfig);
            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.Networking, "Ethernet TCP", GetItemImage(COMMUNICATIONS_ICON_PATH), baseConfig);
            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.DigitalIo, "Digital I/O", GetItemImage(DIGITALIO_ICON_PATH), baseConfig);
            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.AnalogOutput, "Analog Outputs", GetItemImage(ANALOG_ICON_PATH), baseConfig);
            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.Fieldbus, "Fieldbus", GetItemImage("EVTADOR.Revolution.rev1280.v301.Resources.LargeIcons.IndicatorInfoL.ico"), baseConfig);
            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.Diagnostics, "Diagnostics", GetItemImage("EVTADOR.Revolution.rev1280.v301.Resources.LargeIcons.IndicatorInfoL.ico"), baseConfig);
            

            //Stream Formatting
            INavigationGroup streamFormatting = m_navHost.AddGroup(STREAM_FORMATTING_GROUP_ID, "Stream Formatting", null);
            m_groups.Add(STREAM_FORMATTING_GROUP_ID, streamFormatting);
            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.StreamFormatting, "Stream Editor", GetItemImage(STREAM_EDITOR_ICON_PATH), streamFormatting);

            //Database Formatting
            INavigationGroup DBFormatting = m_navHost.AddGroup(DATABASE_FORMATTING_GROUP_ID, "Database Formatting", null);
            m_groups.Add(DATABASE_FORMATTING_GROUP_ID, DBFormatting);
            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.DatabaseSchema, "Table Editor", GetItemImage(DATABASE_CREATE_ICON_PATH), DBFormatting);
            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.DatabaseEditor, "Data Editor", GetItemImage(DATABASE_EDIT_ICON_PATH), DBFormatting);

            //Tickets
            INavigationGroup ticketGroup = m_navHost.AddGroup(TICKET_GROUP_ID, "Ticket Formatting", null);
            m_groups.Add(TICKET_GROUP_ID, ticketGroup);            
            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.TicketInfo, "Ticket Information", GetItemImage(TICKETINFO_ICON_PATH), ticketGroup);
            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.TicketEditor, "Ticket Editor", GetItemImage(TICKETEDITOR_ICON_PATH), ticketGroup);

            //Display Formatting
            INavigationGroup displayFormatting = m_navHost.AddGroup(DISPLAY_FORMATTING_GROUP_ID, "Display Formatting", null);
            m_groups.Add(DISPLAY_FORMATTING_GROUP_ID, displayFormatting);
            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.DisplayEditor, "Display Editor", GetItemImage("EVTADOR.Revolution.rev1280.v301.Resources.LargeIcons.IndicatorInfoL.ico"), displayFormatting);

            //Setpoint Editor
            INavigationGroup setpoint = m_navHost.AddGroup(SETPOINT_GROUP_ID, "Setpoints", null);
            m_groups.Add(SETPOINT_GROUP_ID, setpoint);
            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.SetpointDefinition, "Setpoint Definition", GetItemImage(SETPOINTS_ICON_PATH), setpoint);

            m_navHost.ResumeLayout();

            // Subscribing last means every group and item is already in place before any click is
            // forwarded.
            m_navHost.NavigationItemClick += m_navHost_NavigationItemClick;
        }

        /// <summary>
        /// Forwards a host click to the base builder through OnItemClicked, but only for IDs of
        /// zero or above. For example, an ID of -2, which equals SCALE_GROUP_ID, raises nothing.
        /// </summary>
        private void m_navHost_NavigationItemClick(object sender, NavigationItemEventArgs e)
        {
            if (e.ID >= 0)
            {
                OnItemClicked(new ItemClickedEventArgs((InterfaceHandler.IndicatorFeature)e.ID));
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Activates the host group for the given feature by looking it up in m_groups under its
        /// group constant. Several features share a group: Scales and Calibration both select the
        /// Scale group, and Prompts and MacroEditor both select Setpoints. A value that matches no
        /// case does nothing.
        /// </summary>
        public override void Syncronize(InterfaceHandler.IndicatorFeature indicatorFeature)
        {
            switch (indicatorFeature)
            {                
                case InterfaceHandler.IndicatorFeature.IndicatorInfo:
                    // Every group ID looked up in this switch was added by BuildFeatureBar, so
                    // each cast receives a stored group.
                    m_navHost.ActivateGroup((INavigationGroup)m_groups[INDICATOR_GROUP_ID]);
                    break;                

                case InterfaceHandler.IndicatorFeature.Scales:
                case InterfaceHandler.IndicatorFeature.Calibration:
                    m_navHost.ActivateGroup((INavigationGroup)m_groups[SCALE_GROUP_ID]);
                    break;


                case InterfaceHandler.IndicatorFeature.General:
                case InterfaceHandler.IndicatorFeature.Communications:
                    m_navHost.ActivateGroup((INavigationGroup)m_groups[BASE_CONFIG_GROUP_ID]);
                    break;


                case InterfaceHandler.IndicatorFeature.DatabaseSchema:
                case InterfaceHandler.IndicatorFeature.DatabaseEditor:
                    m_navHost.ActivateGroup((INavigationGroup)m_groups[DATABASE_FORMATTING_GROUP_ID]);
                    break;


                case InterfaceHandler.IndicatorFeature.TicketInfo:
                case InterfaceHandler.IndicatorFeature.TicketEditor:
                    m_navHost.ActivateGroup((INavigationGroup)m_groups[TICKET_GROUP_ID]);
                    break;


                case InterfaceHandler.IndicatorFeature.SetpointDefinition:
                case InterfaceHandler.IndicatorFeature.Prompts:
                case InterfaceHandler.IndicatorFeature.MacroEditor:
                    m_navHost.ActivateGroup((INavigationGroup)m_groups[SETPOINT_GROUP_ID]);
                    break;

                // These cases end in a bare break, so selecting Hardware or DisplayEditor, for
                // example, leaves the active group as it was.
                case InterfaceHandler.IndicatorFeature.Hardware:
                case InterfaceHandler.IndicatorFeature.Networking:
                case InterfaceHandler.IndicatorFeature.AnalogOutput:
                case InterfaceHandler.IndicatorFeature.DigitalIo:
                case InterfaceHandler.IndicatorFeature.StreamFormatting:
                case InterfaceHandler.IndicatorFeature.MacroOverview:
                case InterfaceHandler.IndicatorFeature.Custom:
                case InterfaceHandler.IndicatorFeature.DisplayEditor:
                    break;
            }
        }

        #endregion
    }
}
