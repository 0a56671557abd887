/*
 * Fills an INavigationHost with four groups of feature items and turns the host's item clicks into
 * ItemClicked events that carry an IndicatorFeature. Items use the feature's int value as their ID
 * and groups use negative IDs, which lets the click handler tell them apart. The group objects are
 * kept in m_groups so Syncronize can open the group holding a given feature. Dispose unhooks the
 * click handler and leaves the host with one empty Indicator group.
 */
using System.Reflection;
using System.Collections;
using System.IO;
using System.Diagnostics;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev120
{
    /// <summary>
    /// Summary description for NavigationBuilderNew.
    /// </summary>
    public class NavigationBuilderNew : NavigationBuilder
    {
        private INavigationHost m_navHost;

        /// <summary>
        /// Group IDs are negative so they never clash with item IDs, which are the feature values 0
        /// to 6.
        /// </summary>
        private const int TICKET_GROUP_ID = -4;

        private const int BASE_CONFIG_GROUP_ID = -3;

        private const int SCALE_GROUP_ID = -2;

        private const int INDICATOR_GROUP_ID = -1;

        /// <summary>
        /// Maps each group ID to the INavigationGroup that AddGroup returned; the keys are boxed
        /// ints, so lookups with the same constants match by value.
        /// </summary>
        private Hashtable m_groups = new Hashtable();

        public NavigationBuilderNew(INavigationHost navHost)
        {
            m_navHost = navHost;

            BuildFeatureBar();
        }

        /// <summary>
        /// Removing a newly built delegate works because delegates compare equal when their target
        /// and method match. The host is then cleared and one bare Indicator group is added back
        /// while layout is suspended.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                m_navHost.NavigationItemClick -= new NavigationItemClickEventHandler(m_navHost_NavigationItemClick);

                m_navHost.SuspendLayout();
                m_navHost.RemoveAll();
                m_navHost.AddGroup(INDICATOR_GROUP_ID, "Indicator", null);
                m_navHost.ResumeLayout();
            }

            base.Dispose (disposing);
        }

        /// <summary>
        /// Returns null for a null or empty path, and for a name not found among this assembly's
        /// manifest resources, tracing the second case; otherwise the image is decoded from the
        /// resource stream.
        /// </summary>
        private System.Drawing.Image GetItemImage(string resourcePath)
        {
            Assembly assy =	GetType().Assembly;
            if(resourcePath != null && resourcePath != string.Empty)
            {
                Stream imageStream = assy.GetManifestResourceStream(resourcePath);
                if(imageStream != null)
                {
                    return System.Drawing.Image.FromStream(imageStream);
                }
                else
                {
                    Trace.WriteLine("Can't read icon from resource stream:" + resourcePath);
                }
            }

            return null;
        }

        /// <summary>
        /// Clears the host before adding, so everything shown afterwards comes from this method;
        /// group IDs must be unique because Hashtable.Add throws on a duplicate key. The click
        /// handler is attached last, once per instance, matching the single removal in Dispose.
        /// </summary>
        private void BuildFeatureBar()
        {
            m_navHost.SuspendLayout();
            m_navHost.RemoveAll();

            // indicator group
            INavigationGroup group = m_navHost.AddGroup(INDICATOR_GROUP_ID, "Indicator", null);
            m_groups.Add(INDICATOR_GROUP_ID, group);

            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.eIndicatorInfo, 
                "Indicator Info", 
                GetItemImage(INFO_ICON_PATH),
                group);

            group = m_navHost.AddGroup(SCALE_GROUP_ID, "Scale", null);
            m_groups.Add(SCALE_GROUP_ID, group); 

            // scales group
            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.eScales, 
                "Scale", 
                GetItemImage(SCALES_ICON_PATH),
                group);

            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.eCalibration, 
                "Calibration", 
                GetItemImage(CALIBRATION_ICON_PATH),
                group);

            // general group
            group = m_navHost.AddGroup(BASE_CONFIG_GROUP_ID, "Base Configuration", null);
            m_groups.Add(BASE_CONFIG_GROUP_ID, group);

            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.eGeneral, 
                "Program",
                GetItemImage(GENERAL_ICON_PATH),
                group);

            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.eCommunications, 
                "Comm Ports",
                GetItemImage(COMMUNICATIONS_ICON_PATH),
                group);

            // ticketing
            group = m_navHost.AddGroup(TICKET_GROUP_ID, "Ticket Formatting", null);
            m_groups.Add(TICKET_GROUP_ID, group);

            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.eTicketInfo, 
                "Ticket Information",
                GetItemImage(TICKETINFO_ICON_PATH),
                group);

            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.eTicketEditor, 
                "Ticket Editor",
                GetItemImage(TICKETEDITOR_ICON_PATH),
                group);

            m_navHost.ResumeLayout();

            m_navHost.NavigationItemClick += new NavigationItemClickEventHandler(m_navHost_NavigationItemClick);

        }

        private void m_navHost_NavigationItemClick(object sender, NavigationItemEventArgs e)
        {
            // Negative IDs, which are the group IDs, are dropped; any other ID is cast to
            // IndicatorFeature with no range check. Example: ID 4 becomes eCommunications.
            if(e.ID >= 0)
            {
                OnItemClicked(new NavigationBuilder.ItemClickedEventArgs((InterfaceHandler.IndicatorFeature)e.ID));
            }
        }

        
        public override void Syncronize(InterfaceHandler.IndicatorFeature indicatorFeature)
        {
            // Maps each feature to the group it was added under in BuildFeatureBar; a value
            // outside the seven cases opens nothing. Example: eCalibration opens the Scale group,
            // ID -2.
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

    }
}
