// From 047_EVTADORRevolutionrev320isplus/src/NavigationBuilderNew.cs, namespace renamed: the InterfaceHandler builds the navigation through it and no rev320 part holds it.
using System.Collections;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Diagnostics;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev320.v204
{
	/// <summary>
	/// Summary description for NavigationBuilderNew.
	/// </summary>
	public class NavigationBuilderNew : NavigationBuilder
	{
        #region Members

        /// <summary>
        /// Navigation bar that this builder fills in BuildFeatureBar and clears in Dispose.
        /// </summary>
        private INavigationHost m_navHost;
		/// <summary>
		/// Maps each group ID to the INavigationGroup returned by AddGroup. BuildFeatureBar fills
		/// it and Syncronize reads it. The boxed int keys compare by value, so lookups with the
		/// constants find the stored groups.
		/// </summary>
		private Hashtable m_groups = new Hashtable();

		

		// group identifiers
		/// <summary>
		/// Group IDs are negative so they never clash with item IDs, which are non-negative feature
		/// values. The click handler relies on this to skip group headers.
		/// </summary>
		private const int TICKET_GROUP_ID		= -4;		
		private const int BASE_CONFIG_GROUP_ID	= -3;
		private const int SCALE_GROUP_ID		= -2;
		private const int INDICATOR_GROUP_ID	= -1;

        #endregion // Members

        #region Constructors & Destructors

        /// <summary>
        /// Building happens at construction, so the bar is populated and click events are hooked
        /// before the factory returns the builder.
        /// </summary>
        public NavigationBuilderNew(INavigationHost navHost)
		{
            m_navHost = navHost;

            BuildFeatureBar();
        }

        /// <summary>
        /// Unhooks the click handler, then clears the bar and leaves a single empty "Indicator"
        /// group. Removing with a new delegate works because delegates compare equal by target and
        /// method.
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
        #endregion // Constructors & Destructors	
          
		#region Menu NavigationItem Functions
		/// <summary>
		/// Returns null for a null or empty name and for a name with no embedded resource (the
		/// latter is traced); the host then receives a null image. The stream stays open because
		/// Image.FromStream needs it for the image's lifetime.
		/// </summary>
		private Image GetItemImage(string resourcePath)
		{			
			Assembly assembly = this.GetType().Assembly;
	        
			if(resourcePath != null && resourcePath != string.Empty)
			{
				Stream resourceStream = assembly.GetManifestResourceStream(resourcePath);
		        
				if(resourceStream != null)
				{					
					return System.Drawing.Image.FromStream(resourceStream);
				}
				else
				{
					Trace.WriteLine("Can't read icon from resource stream:" + resourcePath);
				}
			}
			
			return null;
		}
        
		/// <summary>
		/// Clears the host and rebuilds four groups holding all nine pages (1, 2, 4 and 2 items),
		/// with layout suspended throughout. Each item ID is the page's IndicatorFeature cast to
		/// int, which the click handler casts back. The click handler is attached only after the
		/// bar is complete.
		/// </summary>
		private void BuildFeatureBar()
		{					
            INavigationGroup group;                        
            
            m_navHost.SuspendLayout();
            m_navHost.RemoveAll();                            

            // indicator group
            group = m_navHost.AddGroup(INDICATOR_GROUP_ID, "Indicator", null);  
			m_groups.Add(INDICATOR_GROUP_ID, group); 
            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.IndicatorInfo, "Indicator Info", GetItemImage(INFO_ICON_PATH), group);                      
            
            // scale group
            group = m_navHost.AddGroup(SCALE_GROUP_ID, "Scale", null);	
			m_groups.Add(SCALE_GROUP_ID, group); 
            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.Scales, "Scale", GetItemImage(SCALES_ICON_PATH), group);                      
            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.Calibration, "Calibration", GetItemImage(CALIBRATION_ICON_PATH), group);                                  
           
            // base configuration group
            group = m_navHost.AddGroup(BASE_CONFIG_GROUP_ID, "Base Configuration", null);
			m_groups.Add(BASE_CONFIG_GROUP_ID, group); 
			m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.General, "Program", GetItemImage(GENERAL_ICON_PATH), group);                      
			m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.Communications, "Comm Ports", GetItemImage(COMMUNICATIONS_ICON_PATH), group);                      
			m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.DigitalIO, "Digital Inputs", GetItemImage(DIGITALIO_ICON_PATH), group);                      
			m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.AnalogOut, "Analog Outputs", GetItemImage(ANALOG_ICON_PATH), group);                      
                  
			// ticket group
			group = m_navHost.AddGroup(TICKET_GROUP_ID, "Ticket Formatting", null);
			m_groups.Add(TICKET_GROUP_ID, group); 
			m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.TicketInfo, "Ticket Information", GetItemImage(TICKETINFO_ICON_PATH), group);                      
			m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.TicketEditor, "Ticket Editor", GetItemImage(TICKETEDITOR_ICON_PATH), group);                      
            
            m_navHost.ResumeLayout();

			m_navHost.NavigationItemClick += new NavigationItemClickEventHandler(m_navHost_NavigationItemClick);          
        }

		/// <summary>
		/// Passes item clicks on as ItemClicked. Example: ID 2 becomes Calibration, while ID -2,
		/// the Scale group header, is dropped.
		/// </summary>
		private void m_navHost_NavigationItemClick(object sender, NavigationItemEventArgs e)
		{
            // need to verify not click on group header
            if(e.ID >= 0)
            {
                OnItemClicked(new ItemClickedEventArgs((InterfaceHandler.IndicatorFeature)e.ID));
            }
		}
		#endregion // Menu NavigationItem Functions

		/// <summary>
		/// Activates the group that holds the page. This assumes BuildFeatureBar has filled
		/// m_groups.
		/// </summary>
		public override void Syncronize(InterfaceHandler.IndicatorFeature indicatorFeature)
		{
			// Maps each page to the group BuildFeatureBar put it in, for example AnalogOut to the
			// Base Configuration group. Values outside the enum do nothing.
			switch(indicatorFeature)
			{
				case InterfaceHandler.IndicatorFeature.IndicatorInfo:
					m_navHost.ActivateGroup((INavigationGroup)m_groups[INDICATOR_GROUP_ID]);
					break;
				case InterfaceHandler.IndicatorFeature.Scales:
				case InterfaceHandler.IndicatorFeature.Calibration:
					m_navHost.ActivateGroup((INavigationGroup)m_groups[SCALE_GROUP_ID]);
					break;
				case InterfaceHandler.IndicatorFeature.General:
				case InterfaceHandler.IndicatorFeature.Communications:
				case InterfaceHandler.IndicatorFeature.AnalogOut:
				case InterfaceHandler.IndicatorFeature.DigitalIO:
					m_navHost.ActivateGroup((INavigationGroup)m_groups[BASE_CONFIG_GROUP_ID]);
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
}
