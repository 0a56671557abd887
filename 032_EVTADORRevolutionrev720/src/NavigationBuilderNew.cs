// From 033_EVTADORRevolutionrev820v314/src/NavigationBuilderNew.cs, namespace renamed; the groups and items of the 720's screens (no audit trail or setpoints).
using System.Reflection;
using System.Drawing;
using System.IO;
using System.Diagnostics;
using System.Collections;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev720 
{
	/// <summary>
	/// This object will use the new Navigation Interface to serch the correct control to activate.
	/// </summary>
	public class NavigationBuilderNew : NavigationBuilder
	{
		//Group ids
		private const int CUSTOM_GROUP_ID = -9;
		private const int DATABASE_FORMATTING_GROUP_ID = -8;
		private const int DISPLAY_FORMATTING_GROUP_ID = -7;
		private const int STREAM_FORMATTING_GROUP_ID = -6;
		private const int SETPOINT_GROUP_ID = -5;
		private const int TICKET_GROUP_ID = -4;
		private const int BASE_CONFIG_GROUP_ID = -3;
		private const int SCALE_GROUP_ID = -2;
		/// <summary>
		/// The group IDs are negative, which keeps them apart from the feature item IDs: the click
		/// handler forwards an ID only when it is zero or more.
		/// </summary>
		private const int INDICATOR_GROUP_ID = -1;

		//Field members
		private INavigationHost m_navHost;
		/// <summary>
		/// Maps each group ID constant to the INavigationGroup that AddGroup returned, so that
		/// Syncronize can activate a group by its ID. It is filled in BuildFeatureBar.
		/// </summary>
		private Hashtable m_groups = new Hashtable();

		/// <summary>
		/// The host is filled at once. The builder keeps the host and its subscription to
		/// NavigationItemClick until Dispose(true).
		/// </summary>
		public NavigationBuilderNew(INavigationHost navHost)
		{
			m_navHost = navHost;
			// Must come after m_navHost is assigned, because BuildFeatureBar works entirely
			// through the host.
			BuildFeatureBar();
		}

		/// <summary>
		/// An explicit dispose unsubscribes from the host, clears it and leaves a single empty
		/// "Indicator" group. With disposing false the host is left alone, because it may already
		/// have been finalized.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				// A new delegate instance removes the earlier one because delegates compare equal
				// on target and method.
				m_navHost.NavigationItemClick -=new NavigationItemClickEventHandler(m_navHost_NavigationItemClick);
				m_navHost.SuspendLayout();
				m_navHost.RemoveAll();
				m_navHost.AddGroup(INDICATOR_GROUP_ID,"Indicator",null);
                m_navHost.ResumeLayout();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Returns null for a null or empty path, or when no resource has that name. AddItem then
		/// receives a null image.
		/// </summary>
		private Image GetItemImage(string resourcePath)
		{
			// get the resource into a stream
			Assembly myAssembly = this.GetType().Assembly;
			if ((resourcePath != null) && (resourcePath != string.Empty))
			{
				System.IO.Stream myStream = myAssembly.GetManifestResourceStream(resourcePath);

				// Only create if stream exists:
				if (myStream != null) 
					return(Image.FromStream(myStream));
				else
					Trace.WriteLine("Can't read icon from resource stream:"+resourcePath);
			}
			return(null);
		}

		//Building the collection of groups and items
		private void BuildFeatureBar()
		{
			this.m_navHost.SuspendLayout();
			// Clearing the host first means the host holds only the groups built below, not a copy
			// stacked on old content.
			this.m_navHost.RemoveAll();

			INavigationGroup group=null;
            //Indicator Info
			group = m_navHost.AddGroup(INDICATOR_GROUP_ID, "Indicator",null);
			// Hashtable.Add throws on a duplicate key, so this method can succeed only once per
			// instance unless m_groups is cleared first.
			m_groups.Add(INDICATOR_GROUP_ID,group);
            // The item ID is the IndicatorFeature value as an int. m_navHost_NavigationItemClick
            // casts it back, so an item's ID and its feature must stay the same value.
            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.IndicatorInfo, 
                              "Indicator Info", GetItemImage(INFO_ICON_PATH), group);

            //Scale
            group = m_navHost.AddGroup(SCALE_GROUP_ID, "Scale",null);
            m_groups.Add(SCALE_GROUP_ID, group);
            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.Scales, "Scale",
                              GetItemImage(SCALES_ICON_PATH), group);

            //Base Configuration
			group = m_navHost.AddGroup(BASE_CONFIG_GROUP_ID, "Base Configuration", null);
			m_groups.Add(BASE_CONFIG_GROUP_ID,group);
            // The display text can differ from the feature name: General is shown as "Program".
            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.General,
                              "Program", GetItemImage(GENERAL_ICON_PATH), group);
            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.Communications, 
                              "Comm Ports",GetItemImage(COMMUNICATIONS_ICON_PATH), group);
            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.DigitalIO, 
                              "Digital I/O",GetItemImage(DIGITALIO_ICON_PATH), group);
            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.AnalogOutput, 
                              "Analog Outputs",GetItemImage(ANALOG_ICON_PATH), group);

            //Stream Formatting
			group = m_navHost.AddGroup(STREAM_FORMATTING_GROUP_ID,"Stream Formatting",null);
			m_groups.Add(STREAM_FORMATTING_GROUP_ID,group);
			m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.StreamFormatting,"Stream Editor",
                              GetItemImage(STREAM_EDITOR_ICON_PATH),group);

            //Ticket Formatting
			group = m_navHost.AddGroup(TICKET_GROUP_ID,"Ticket Formatting",null);
			m_groups.Add(TICKET_GROUP_ID,group);
            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.TicketInfo, "Ticket Information",
                              GetItemImage(TICKETINFO_ICON_PATH), group);
            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.TicketEditor,"Ticket Editor",
                              GetItemImage(TICKETEDITOR_ICON_PATH), group);

			m_navHost.ResumeLayout();
			// The handler is subscribed only after the bar is complete, so no event the host
			// raises while items are being added reaches it.
			m_navHost.NavigationItemClick +=new NavigationItemClickEventHandler(m_navHost_NavigationItemClick);
		}

		/// <summary>
		/// Example: the Ticket Editor item was added with ID (int)IndicatorFeature.TicketEditor. It
		/// comes back as e.ID and is raised as ItemClicked with Feature set to TicketEditor.
		/// Negative IDs are dropped.
		/// </summary>
		private void m_navHost_NavigationItemClick(object sender, NavigationItemEventArgs e)
		{
			//The feature bar can send back the Goto ID which is to be ignored
			//because its function is to display the goto dialog box.
			if(e.ID >= 0)
			{
				this.OnItemClicked(new ItemClickedEventArgs((InterfaceHandler.IndicatorFeature)e.ID));
			}
		}

		//Syncronizing the feature bar
		public override void Syncronize(InterfaceHandler.IndicatorFeature indicatorFeature)
		{
			// Calibration has no item of its own but selects the Scale group. Features without a
			// case here, such as DigitalIO, AnalogOutput and StreamFormatting, leave the active
			// group unchanged.
			switch (indicatorFeature) 
			{
				case InterfaceHandler.IndicatorFeature.IndicatorInfo:
					this.m_navHost.ActivateGroup((INavigationGroup)this.m_groups[INDICATOR_GROUP_ID]);
					break;
				case InterfaceHandler.IndicatorFeature.Scales:
				case InterfaceHandler.IndicatorFeature.Calibration:
					this.m_navHost.ActivateGroup((INavigationGroup)this.m_groups[SCALE_GROUP_ID]);
					break;
				case InterfaceHandler.IndicatorFeature.General:
				case InterfaceHandler.IndicatorFeature.Communications:
					this.m_navHost.ActivateGroup((INavigationGroup)this.m_groups[BASE_CONFIG_GROUP_ID]);
					break;
				case InterfaceHandler.IndicatorFeature.TicketInfo:
				case InterfaceHandler.IndicatorFeature.TicketEditor:
					this.m_navHost.ActivateGroup((INavigationGroup)this.m_groups[TICKET_GROUP_ID]);
					break;
			}
		}
	}
}
