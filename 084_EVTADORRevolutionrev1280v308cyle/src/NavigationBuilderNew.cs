/*
 * Fills an INavigationHost with five fixed groups of feature items as soon as it is constructed,
 * keeping each group in a hashtable keyed by a negative group ID. Host item clicks with
 * non-negative IDs come back out as ItemClicked events whose feature is the item ID cast to the
 * enum, and Syncronize activates the group that holds a given feature. Explicit disposal unhooks
 * the click handler and resets the host to a single empty Indicator group.
 */
using System.Collections;
using System.Drawing;
using System.Reflection;
using System.IO;
using System.Diagnostics;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev1280.v308.cyleDex 
{
    public class NavigationBuilderNew : NavigationBuilder 
    {
        /// <summary>
        /// Group IDs are negative, and the click handler ignores negative IDs, so a group is never
        /// reported as a feature.
        /// </summary>
        const int SETPOINT_GROUP_ID = -5;
        const int TICKET_GROUP_ID = -4;
        const int BASE_CONFIG_GROUP_ID = -3;
        const int SCALE_GROUP_ID = -2;
        const int INDICATOR_GROUP_ID = -1;

        private INavigationHost m_navHost;
        /// <summary>
        /// Maps each boxed group ID to the INavigationGroup returned by AddGroup; Hashtable.Add
        /// throws on a duplicate key, so BuildFeatureBar can fill it only once per instance.
        /// </summary>
        private Hashtable m_groups = new Hashtable();


        public NavigationBuilderNew(INavigationHost navHost)
        {
            m_navHost = navHost;
            // Creating an instance is enough to clear and repopulate the host and subscribe to its
            // clicks.
            BuildFeatureBar();
        }

        protected override void Dispose(bool disposing)
        {
            // Host cleanup runs only on an explicit Dispose, not from the finalizer, where the
            // host may no longer be usable.
            if(disposing)
            {
                // Removing a freshly created delegate works because delegates compare equal when
                // they share target and method.
                m_navHost.NavigationItemClick -= new NavigationItemClickEventHandler(m_navHost_NavigationItemClick);
                m_navHost.SuspendLayout();
                m_navHost.RemoveAll();
                // Leaves the host with one empty Indicator group instead of no groups at all.
                m_navHost.AddGroup(INDICATOR_GROUP_ID,"Indicator",null);
                m_navHost.ResumeLayout();
            }
            base.Dispose (disposing);
        }

        private Image GetItemImage(string resourcePath)
        {
            Assembly currentAssembly = this.GetType().Assembly;
            // A null or empty path returns null without tracing; a missing resource is traced and
            // also returns null, so an item may be added with no image.
            if (resourcePath != null && resourcePath.Length > 0)
            {
                Stream imageStream = currentAssembly.GetManifestResourceStream(resourcePath);
                if (imageStream != null) 
                    return Image.FromStream(imageStream);
                else 
                    Trace.WriteLine("Can't read icon from resource stream:" + resourcePath);
            }                       
            return null;
        }

        private void BuildFeatureBar() 
        {
            // SuspendLayout and ResumeLayout bracket the bulk changes, and RemoveAll drops
            // whatever the host showed before.
            m_navHost.SuspendLayout();
            m_navHost.RemoveAll();            
            INavigationGroup navGroup = m_navHost.AddGroup(INDICATOR_GROUP_ID,"Indicator",null);
            m_groups.Add(INDICATOR_GROUP_ID,navGroup);
            // Item IDs are feature enum values cast to int, which is how the click handler
            // converts an ID back into a feature.
            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.eIndicatorInfo,"Indicator Info",
                              GetItemImage(INFO_ICON_PATH),navGroup);

            navGroup = m_navHost.AddGroup(BASE_CONFIG_GROUP_ID,"Base Configuration",null);
            m_groups.Add(BASE_CONFIG_GROUP_ID,navGroup);
            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.eMasterSlave,"Primary Secondary",
                              GetItemImage(MASTER_SLAVE_ICON_PATH),navGroup);
            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.eGeneral,"General",
                              GetItemImage(GENERAL_ICON_PATH),navGroup);
            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.eLoadcells, "Load Cells", GetItemImage(LOADCELLS_ICON_PATH), navGroup);
            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.eLoadcellAssignment, "Load Cell Assignment", GetItemImage(LOADCELLS_ASSIGNMENT_ICON_PATH), navGroup);
            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.eCommunications,"Comm Ports",
                              GetItemImage(COMMUNICATIONS_ICON_PATH),navGroup);
            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.eDigitalIO,"Digital I/O",
                              GetItemImage(DIGITALIO_ICON_PATH),navGroup);
            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.eDiagnostics, "Diagnostics", GetItemImage(DIAGNOSTICS_ICON_PATH), navGroup);

            navGroup = m_navHost.AddGroup(SCALE_GROUP_ID,"Scale",null);
            m_groups.Add(SCALE_GROUP_ID,navGroup);
            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.eScales,"Scales",GetItemImage(SCALES_ICON_PATH),navGroup);

            // The Formatting group is stored under TICKET_GROUP_ID, and its only item carries
            // eStreamFormatting.
            navGroup = m_navHost.AddGroup(TICKET_GROUP_ID,"Formatting",null);
            m_groups.Add(TICKET_GROUP_ID,navGroup);
            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.eStreamFormatting,"Format Editor",
                              GetItemImage(TICKETEDITOR_ICON_PATH),navGroup);

            navGroup = m_navHost.AddGroup(SETPOINT_GROUP_ID,"Setpoints",null);
            m_groups.Add(SETPOINT_GROUP_ID,navGroup);
            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.eSetpointDefinition,"Setpoint Definition",
                              GetItemImage(SETPOINTS_ICON_PATH),navGroup);
            
            m_navHost.ResumeLayout();            

            // Subscribed after layout resumes, and only once, since the constructor is the only
            // caller.
            m_navHost.NavigationItemClick += new NavigationItemClickEventHandler(m_navHost_NavigationItemClick);
        }

        private void m_navHost_NavigationItemClick(object sender, NavigationItemEventArgs e)
        {
            // For example, clicking the Scales item raises an ID of (int)eScales, which becomes
            // ItemClicked with Feature eScales; group clicks carry negative IDs and are dropped.
            if (e.ID >= 0)
                OnItemClicked(new ItemClickedEventArgs((InterfaceHandler.IndicatorFeature)e.ID));
        }

        public override void Syncronize(InterfaceHandler.IndicatorFeature indicatorFeature)
        {
            // eTicketEditor activates the Formatting group, while eStreamFormatting, the feature
            // of that group's only item, and any feature not listed leave the active group
            // unchanged.
            switch(indicatorFeature)
            {
                case InterfaceHandler.IndicatorFeature.eIndicatorInfo:
                    // The hashtable returns object, so each lookup is cast back to
                    // INavigationGroup.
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
                    // All seven Base Configuration features share one group, so any of them
                    // activates it.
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
                default:
                    break;
            }
        }
    }
}
