// From 030_EVTADORRevolutionrev680v1/src/Navigation/NavigationBuilderNew.cs, namespace renamed to rev880.v302: the v3.02 NavigationBuilderFactory creates it and no rev880 part holds it.
using System.Diagnostics;
using System.Windows.Forms;
using System.Collections;
using System.IO;
using System.Reflection;
using EVTADOR.Revolution.Interfaces;
using System.Drawing;

namespace EVTADOR.Revolution.rev880.v302.Navigation
{
    /// <summary>
    /// Fills an INavigationHost with six fixed groups of feature items and turns host item clicks
    /// into ItemClicked events through the inherited OnItemClicked. Synchronize does the reverse:
    /// it activates the group that holds a given feature, so the bar can follow navigation made
    /// elsewhere.
    /// </summary>
    public class NavigationBuilderNew : NavigationBuilder
    {
        /// <summary>
        /// This is the host the bar is built into. It is kept for the builder's lifetime so that
        /// Dispose can unhook the click handler and clear the host.
        /// </summary>
        private readonly INavigationHost m_navHost;

        /// <summary>
        /// Group IDs are all negative, while item IDs are IndicatorFeature values cast to int. The
        /// click handler forwards only IDs of zero or more, so no ItemClicked is raised for an ID
        /// in this range.
        /// </summary>
        private const int STREAM_FORMATTING_GROUP_ID = -6;
        private const int SETPOINT_GROUP_ID = -5;
        private const int TICKET_GROUP_ID = -4;
        private const int BASE_CONFIG_GROUP_ID = -3;
        private const int SCALE_GROUP_ID = -2;
        private const int INDICATOR_GROUP_ID = -1;

        /// <summary>
        /// Maps each group ID to the INavigationGroup the host returned, so that Synchronize can
        /// find a group by ID. It is filled once, in BuildFeatureBar; Hashtable.Add throws if a key
        /// is added twice.
        /// </summary>
        private readonly Hashtable m_groups = new Hashtable();

        public NavigationBuilderNew(INavigationHost navHost)
        {
            this.m_navHost = navHost;            
            // The bar is built and the click handler subscribed during construction, so the host
            // is populated as soon as the builder exists.
            this.BuildFeatureBar();    
        }

        protected override void Dispose( bool disposing )
		{
            if( disposing )
            {
                // The handler is detached first, so clicks during teardown no longer reach this
                // builder. The host is then emptied and left with just an empty "Indicator" group.
                // Layout stays suspended during this, so the host lays out once.
                m_navHost.NavigationItemClick -= new NavigationItemClickEventHandler(this.m_navHost_NavigationItemClick);
                m_navHost.SuspendLayout();
                m_navHost.RemoveAll();
                m_navHost.AddGroup(INDICATOR_GROUP_ID,"Indicator",null);
                m_navHost.ResumeLayout();
            }
            base.Dispose( disposing );
        }
        /// <summary>
        /// Loads an icon embedded in this class's assembly by its manifest resource name. It
        /// returns null for a null or empty path. It also returns null when no resource has that
        /// name, and traces the name in that case, so a missing icon leaves the item without an
        /// image instead of failing.
        /// </summary>
        private Image GetItemImage(string resourcePath)
        {

            Assembly thisExe = this.GetType().Assembly;
            if (resourcePath != null && resourcePath != string.Empty)
            {
                System.IO.Stream s = thisExe.GetManifestResourceStream(resourcePath);
                if (s != null)
                {
                    return Image.FromStream(s);
                }
                Trace.WriteLine("Can't read icon from resource stream:" + resourcePath);
            }
            return null;
        }

        /// <summary>
        /// Rebuilds the host from scratch. RemoveAll empties it, then each group is added, recorded
        /// in m_groups and followed by its items, in display order. Each item's ID is its
        /// IndicatorFeature value cast to int; the click handler casts it back. Layout is suspended
        /// across all the adds.
        /// </summary>
        private void BuildFeatureBar()
        {
            this.m_navHost.SuspendLayout();                
            this.m_navHost.RemoveAll();

            INavigationGroup group = m_navHost.AddGroup(INDICATOR_GROUP_ID, "Indicator", null);

            this.m_groups.Add(INDICATOR_GROUP_ID,group);
            
            this.m_navHost.AddItem((int)IndicatorFeature.IndicatorInfo, "Indicator Info", 
                                   GetItemImage("EVTADOR.Revolution.rev880.v302.Resources.LargeIcons.IndicatorInfoL.ico"), group);

            this.m_navHost.AddItem((int)IndicatorFeature.AuditTrail, "Audit Trail Info",
                                   GetItemImage(AUDIT_TRAIL_ICON_PATH), group);

            group = m_navHost.AddGroup(SCALE_GROUP_ID, "Scale", null);

            this.m_groups.Add(SCALE_GROUP_ID,group);

            this.m_navHost.AddItem((int)IndicatorFeature.Scales, "Scale", GetItemImage(SCALES_ICON_PATH), group);

            group = m_navHost.AddGroup(BASE_CONFIG_GROUP_ID, "Base Configuration", null);
 
            this.m_groups.Add(BASE_CONFIG_GROUP_ID,group);

            this.m_navHost.AddItem((int)IndicatorFeature.General,"Features", GetItemImage(GENERAL_ICON_PATH), group);       
            
            this.m_navHost.AddItem((int)IndicatorFeature.Communications,"Comm Ports", GetItemImage(COMMUNICATIONS_ICON_PATH), group);
            this.m_navHost.AddItem((int)IndicatorFeature.EthernetTCP, "Ethernet TCP", GetItemImage(NETWORK_ICON_PATH), group);
                
            this.m_navHost.AddItem((int)IndicatorFeature.DigitalIO ,  "Digital I/O", GetItemImage(DIGITALIO_ICON_PATH), group);        
            
            this.m_navHost.AddItem((int)IndicatorFeature.AnalogOutput, "Analog Outputs", GetItemImage(ANALOG_ICON_PATH), group);
           

             group = m_navHost.AddGroup(STREAM_FORMATTING_GROUP_ID, "Stream Formatting", null);
             this.m_groups.Add(STREAM_FORMATTING_GROUP_ID,group);            
             this.m_navHost.AddItem((int)IndicatorFeature.StreamFormatting,"Stream Editor", GetItemImage(STREAM_EDITOR_ICON_PATH), group);
            
             group = m_navHost.AddGroup(TICKET_GROUP_ID, "Ticket Formatting", null);
             this.m_groups.Add(TICKET_GROUP_ID,group);            
            this.m_navHost.AddItem((int)IndicatorFeature.TicketInfo,    "Ticket Information", GetItemImage(TICKETINFO_ICON_PATH), group);        
            this.m_navHost.AddItem((int)IndicatorFeature.TicketEditor,  "Ticket Editor", GetItemImage(TICKETEDITOR_ICON_PATH), group);
            
             group = m_navHost.AddGroup(SETPOINT_GROUP_ID, "Setpoints", null);
             this.m_groups.Add(SETPOINT_GROUP_ID,group);

            this.m_navHost.AddItem((int)IndicatorFeature.SetpointDefinition, "Setpoint Definition", GetItemImage(SETPOINTS_ICON_PATH), group);
                        
            this.m_navHost.ResumeLayout();
            // The handler is subscribed last, once every group and item exists; Dispose removes
            // this same handler.
            this.m_navHost.NavigationItemClick += new NavigationItemClickEventHandler(this.m_navHost_NavigationItemClick);    
        }

        /// <summary>
        /// An ID is cast straight back to IndicatorFeature. For example, the item added with
        /// (int)IndicatorFeature.Scales comes back as Scales.
        /// </summary>
        private void m_navHost_NavigationItemClick(object sender, NavigationItemEventArgs e)
        {
            if (e.ID >= 0)
            {
                OnItemClicked(new ItemClickedEventArgs((IndicatorFeature) e.ID));                                
            }
        }

        /// <summary>
        /// Looks up the group through m_groups and activates it. A feature with no case here leaves
        /// the active group unchanged. Calibration has no item of its own but shares the Scale
        /// group with Scales.
        /// </summary>
        public override void Synchronize(IndicatorFeature indicatorFeature)
        {
            switch(indicatorFeature)
            {
                case IndicatorFeature.IndicatorInfo : 
                    this.m_navHost.ActivateGroup((INavigationGroup)m_groups[INDICATOR_GROUP_ID]);
                    break;

                case IndicatorFeature.Scales :
                case IndicatorFeature.Calibration :
                    this.m_navHost.ActivateGroup((INavigationGroup)m_groups[SCALE_GROUP_ID]);
                    break;

                case IndicatorFeature.General:
                case IndicatorFeature.Communications :            
                case IndicatorFeature.AnalogOutput :                         
                case IndicatorFeature.DigitalIO :
                    this.m_navHost.ActivateGroup((INavigationGroup)m_groups[BASE_CONFIG_GROUP_ID]);
                    break;           
                case IndicatorFeature.StreamFormatting:
                    this.m_navHost.ActivateGroup((INavigationGroup)m_groups[STREAM_FORMATTING_GROUP_ID]);
                    break;

                case IndicatorFeature.TicketInfo:
                case IndicatorFeature.TicketEditor:
                    this.m_navHost.ActivateGroup((INavigationGroup)m_groups[TICKET_GROUP_ID]);
                    break;
                case IndicatorFeature.SetpointDefinition:               
                    this.m_navHost.ActivateGroup((INavigationGroup)m_groups[SETPOINT_GROUP_ID]);
                    break;         
            }
        }
       
    }
}
