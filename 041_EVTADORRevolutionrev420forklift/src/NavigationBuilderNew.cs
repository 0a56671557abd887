// From 068_EVTADORRevolutionrev420v313/src/NavigationBuilderNew.cs, namespace renamed; one group with the comm ports.
using System;
using System.Collections;
using System.Reflection;
using System.IO;
using System.Diagnostics;
using System.Drawing;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev420.forklift
{
	/// <summary>
	/// Fills an INavigationHost sidebar with one Base Configuration group that holds the Comm Ports
	/// item, and turns item clicks into ItemClicked events.
	/// </summary>
	public class NavigationBuilderNew : NavigationBuilder
	{
		public NavigationBuilderNew(INavigationHost navHost)
		{
			m_navHost = navHost;

			BuildFeatureBar();
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				// Unsubscribing with a new delegate works because delegate removal matches on
				// target and method.
				m_navHost.NavigationItemClick -= new EVTADOR.Revolution.Interfaces.NavigationItemClickEventHandler(m_navHost_NavigationItemClick);
				
				m_navHost.SuspendLayout();
				// Clears the sidebar and leaves only an empty Indicator group, so none of this
				// builder's items stay in the host.
				m_navHost.RemoveAll();

				m_navHost.AddGroup(INDICATOR_GROUP_ID,"Indicator",null);
				m_navHost.ResumeLayout();
			}

			base.Dispose (disposing);
		}

		/// <summary>
		/// Returns null for a null or empty path, or for a resource not found in this assembly; the
		/// item is then added without an image.
		/// </summary>
		private Image GetItemImage(string resourcePath)
		{
			Assembly assembly = GetType().Assembly;

			if(resourcePath!=null && resourcePath != String.Empty)
			{
				Stream resStream = assembly.GetManifestResourceStream(resourcePath);

				if(resStream!=null)
					return Image.FromStream(resStream);
				else
					Trace.WriteLine("Can't read icon from resource stream:" + resourcePath);
			}

			return null;
		}

		private void BuildFeatureBar()
		{
			m_navHost.SuspendLayout();

			// Removes anything already in the host before this builder's group is added.
			m_navHost.RemoveAll();

			// Base Configuration
			INavigationGroup group = m_navHost.AddGroup(BASE_CONFIG_GROUP_ID,"Base Configuration",null);
			// The group is kept under its ID so that Syncronize can activate it later.
			m_groups.Add(BASE_CONFIG_GROUP_ID, group);
			// The enum value doubles as the item ID, which NavigationItemClick returns and the
			// handler casts back to the feature.
			m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.eCommunications, "Comm Ports", GetItemImage(COMMUNICATIONS_ICON_PATH),group);

			m_navHost.ResumeLayout();

			// Subscribed only after layout resumes; Dispose removes this same handler.
			m_navHost.NavigationItemClick += new EVTADOR.Revolution.Interfaces.NavigationItemClickEventHandler(m_navHost_NavigationItemClick);
		}

		#region eventhandlers
		/// <summary>
		/// Both group ID constants here are negative, so a click on a header never reaches
		/// ItemClicked.
		/// </summary>
		private void m_navHost_NavigationItemClick(object sender, NavigationItemEventArgs e)
		{
			// Exclude group headers
			if(e.ID >=0)
				OnItemClicked(new ItemClickedEventArgs((InterfaceHandler.IndicatorFeature)e.ID));
		}
		#endregion

		public override void Syncronize(InterfaceHandler.IndicatorFeature indicatorFeature)
		{
			switch(indicatorFeature)
			{
				case InterfaceHandler.IndicatorFeature.eCommunications:
					// Opens the Base Configuration group so the sidebar matches a page chosen from
					// the menu.
					m_navHost.ActivateGroup((INavigationGroup)m_groups[BASE_CONFIG_GROUP_ID]);
					break;
			}
		}

		#region member variables
		private INavigationHost m_navHost;
		#endregion

		#region constants
		private const int BASE_CONFIG_GROUP_ID = -3;
		private const int INDICATOR_GROUP_ID = -1;
		#endregion

		private Hashtable m_groups = new Hashtable();
	}
}
