using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using System.Diagnostics;
using System.IO;
using System.Collections;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.revcounterpart
{
	/// <summary>
	/// Summary description for NavigationBuilderNew.
	/// </summary>
	public class NavigationBuilderNew : NavigationBuilder
	{
		#region Private members   

		private INavigationHost m_navHost;

		private const int STREAM_FORMATTING_GROUP_ID = -6;
		private const int TICKET_GROUP_ID = -4;
		private const int BASE_CONFIG_GROUP_ID = -3;
		private const int SCALE_GROUP_ID = -2;
		private const int INDICATOR_GROUP_ID = -1;
                private Hashtable m_groups = new Hashtable();

		#endregion Private members   
		#region Constructor/Destructor
		/***************************************************
		   Constructor/Destructor
		 ***************************************************/		
		public NavigationBuilderNew(INavigationHost navHost)
		{
			m_navHost = navHost;
			BuildFeatureBar();
		}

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
			base.Dispose (disposing);
		}
		#endregion Constructor/Destructor
		#region Private methods
		/***************************************************
		   private methods
		 ***************************************************/	
		private Image GetItemImage(string resourcePath)
		{
			Assembly thisAssembly = this.GetType().Assembly;

			//Get the icon resource file
			if ((resourcePath != null)&&(resourcePath != string.Empty))
			{
				System.IO.Stream iconStream = thisAssembly.GetManifestResourceStream(resourcePath);

				if (iconStream != null)
				{
					Image image = Image.FromStream(iconStream) ;

					return image;
				}
				else
				{
					Trace.WriteLine("Can't read icon from resource stream:" + resourcePath);
				}
			}
	

			return null ;
		}

		private void BuildFeatureBar()
		{
			m_navHost.SuspendLayout();
			m_navHost.RemoveAll();

			//Add the Indicator Group
			INavigationGroup group;
            group = m_navHost.AddGroup(INDICATOR_GROUP_ID, "Indicator", null);
            m_groups.Add(INDICATOR_GROUP_ID, group);
            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.IndicatorInfo, "Indicator Info", GetItemImage(NavigationBuilderNew.INFO_ICON_PATH), group);
            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.AuditTrail, "Audit Trail Info", GetItemImage(NavigationBuilderNew.AUDIT_TRAIL_ICON_PATH), group);

			//Add the Scale Group
            group = m_navHost.AddGroup(SCALE_GROUP_ID, "Scale", null);
            m_groups.Add(SCALE_GROUP_ID, group);
			m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.Scales,"Scale",GetItemImage(NavigationBuilderNew.SCALES_ICON_PATH),group);

			//Add the Base Configuration Group
			group = m_navHost.AddGroup(BASE_CONFIG_GROUP_ID,"Base Configuration", null);
            m_groups.Add(BASE_CONFIG_GROUP_ID, group);
			m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.General,"Program",GetItemImage(NavigationBuilderNew.GENERAL_ICON_PATH),group);
            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.Communications, "Comm Ports", GetItemImage(NavigationBuilderNew.COMMUNICATIONS_ICON_PATH), group);
			m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.Ethernet, "Ethernet", GetItemImage(NavigationBuilderNew.ETHERNET_ICON_PATH), group);
			m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.DigitalIO,"Digital I/O",GetItemImage(NavigationBuilderNew.DIGITALIO_ICON_PATH),group);
			m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.IDs, "Ids", GetItemImage(NavigationBuilderNew.IDS_ICON_PATH), group);

			//Add the Stream Formatting Group
			group = m_navHost.AddGroup(STREAM_FORMATTING_GROUP_ID,"Stream Formatting", null);
            m_groups.Add(STREAM_FORMATTING_GROUP_ID, group);
			m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.StreamFormatting,"Stream Editor",GetItemImage(NavigationBuilderNew.STREAM_EDITOR_ICON_PATH),group);
			
			//Add the Ticket Formatting Group
			group = m_navHost.AddGroup(TICKET_GROUP_ID,"Ticket Formatting", null);
            m_groups.Add(TICKET_GROUP_ID, group);
            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.TicketInfo, "Ticket Information", GetItemImage(NavigationBuilderNew.TICKETINFO_ICON_PATH), group);
			m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.TicketEditor,"Ticket Editor",GetItemImage(NavigationBuilderNew.TICKETEDITOR_ICON_PATH),group);

			//Hook to NavigationItemClick event
			m_navHost.ResumeLayout();
			m_navHost.NavigationItemClick += new NavigationItemClickEventHandler(m_navHost_NavigationItemClick);
		}
		
		
		#endregion Private methods
		#region Event Reactors

		override public void Syncronize(InterfaceHandler.IndicatorFeature indicatorFeature)
		{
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
					m_navHost.ActivateGroup((INavigationGroup)m_groups[BASE_CONFIG_GROUP_ID]);
					break;
				case InterfaceHandler.IndicatorFeature.StreamFormatting:
					m_navHost.ActivateGroup((INavigationGroup)m_groups[STREAM_FORMATTING_GROUP_ID]);
					break;
				case InterfaceHandler.IndicatorFeature.TicketInfo:
				case InterfaceHandler.IndicatorFeature.TicketEditor:
					m_navHost.ActivateGroup((INavigationGroup)m_groups[TICKET_GROUP_ID]);
					break;
				case InterfaceHandler.IndicatorFeature.Ethernet:
				case InterfaceHandler.IndicatorFeature.AnalogOutput:
				case InterfaceHandler.IndicatorFeature.DigitalIO:
				case InterfaceHandler.IndicatorFeature.SetpointDefinition:
				case InterfaceHandler.IndicatorFeature.Prompts:
				case InterfaceHandler.IndicatorFeature.MacroEditor:
					break;
			}
		}
		#endregion Event Reactors

		private void m_navHost_NavigationItemClick(object sender, NavigationItemEventArgs e)
		{
			if (e.ID >= 0)
				base.OnItemClicked(new ItemClickedEventArgs((InterfaceHandler.IndicatorFeature)e.ID));
		}

		
	}
}
