// From 033_EVTADORRevolutionrev820v314/src/NavigationBuilderNew.cs, namespace renamed; the cw90's groups and items.
using System.Reflection;
using System.Drawing;
using System.IO;
using System.Diagnostics;
using System.Collections;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.revcw90.v313
{
	/// <summary>
	/// This object will use the new Navigation Interface to serch the correct control to activate.
	/// </summary>
	public class NavigationBuilderNew : NavigationBuilder
	{
		//Group ids
		/// <summary>
		/// Group ids are negative so they never clash with item ids, which are the non-negative
		/// feature values, and any negative id reaching the click handler is dropped.
		/// </summary>
		private const int STREAM_FORMATTING_GROUP_ID = -6;
		private const int BASE_CONFIG_GROUP_ID = -3;
		private const int SCALE_GROUP_ID = -2;
		private const int INDICATOR_GROUP_ID = -1;

		//Field members
		private INavigationHost m_navHost;

		public NavigationBuilderNew(INavigationHost navHost)
		{
			m_navHost = navHost;
			BuildFeatureBar();
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				// Unhooks the click event first so teardown cannot forward clicks; the host is
				// then left with one empty Indicator group rather than nothing.
				m_navHost.NavigationItemClick -=new NavigationItemClickEventHandler(m_navHost_NavigationItemClick);
				m_navHost.SuspendLayout();
				m_navHost.RemoveAll();
				m_navHost.AddGroup(INDICATOR_GROUP_ID,"Indicator",null);
                m_navHost.ResumeLayout();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// A null or empty path gives null; a missing resource is traced and also gives null, so
		/// callers get null rather than an exception.
		/// </summary>
		private Image GetItemImage(string resourcePath)
		{
			// get the resource into a stream
			Assembly myAssembly = this.GetType().Assembly;
			if ((resourcePath != null) && (resourcePath != string.Empty))
			{
				// The stream is not closed: Image.FromStream needs it open for as long as the
				// image is used.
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
			// Clears whatever the host shows before the groups are added.
			this.m_navHost.RemoveAll();

			INavigationGroup group=null;
            //Scale
            group = m_navHost.AddGroup(SCALE_GROUP_ID, "Scale",null);
            // Item ids are feature values cast to int; the click handler casts them back to
            // IndicatorFeature.
            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.Scales, "Scale",
                              GetItemImage(SCALES_ICON_PATH), group);

            //Base Configuration
			group = m_navHost.AddGroup(BASE_CONFIG_GROUP_ID, "Base Configuration", null);
            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.Communications, 
                              "Comm Ports",GetItemImage(COMMUNICATIONS_ICON_PATH), group);
            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.DigitalIO, 
                              "Digital I/O",GetItemImage(DIGITALIO_ICON_PATH), group);
            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.Ids, 
                              "Ids",GetItemImage(IDS_ICON_PATH), group);

            //Stream Formatting
			group = m_navHost.AddGroup(STREAM_FORMATTING_GROUP_ID,"Stream Formatting",null);
            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.StreamFormatting, "Stream Editor",
                              GetItemImage(STREAM_EDITOR_ICON_PATH), group);

			m_navHost.ResumeLayout();
			// Subscribed only after the bar is complete, so no click is forwarded mid-build.
			m_navHost.NavigationItemClick +=new NavigationItemClickEventHandler(m_navHost_NavigationItemClick);
		}

		private void m_navHost_NavigationItemClick(object sender, NavigationItemEventArgs e)
		{
			//The feature bar can send back the Goto ID which is to be ignored
			//because its function is to display the goto dialog box.
			if(e.ID >= 0)
			{
				this.OnItemClicked(new ItemClickedEventArgs((InterfaceHandler.IndicatorFeature)e.ID));
			}
		}
	}
}
