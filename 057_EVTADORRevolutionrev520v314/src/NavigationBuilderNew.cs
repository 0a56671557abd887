// From 068_EVTADORRevolutionrev420v313/src/NavigationBuilderNew.cs, namespace renamed, with the groups
// and items of the screens the 520 has, in the order of 023's GoToForm.
using System;
using System.Collections;
using System.Reflection;
using System.IO;
using System.Diagnostics;
using System.Drawing;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev520.v314
{
	public class NavigationBuilderNew : NavigationBuilder
	{
		/// <summary>
		/// The bar is built inside the constructor, so the host is cleared and filled, and the
		/// click handler is attached, as soon as the builder exists.
		/// </summary>
		public NavigationBuilderNew(INavigationHost navHost)
		{
			m_navHost = navHost;

			BuildFeatureBar();
		}

		/// <summary>
		/// When disposing, it detaches the click handler and clears the host, leaving just an empty
		/// "Indicator" group with ID -1. Then it lets the base mark the builder disposed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				m_navHost.NavigationItemClick -= new EVTADOR.Revolution.Interfaces.NavigationItemClickEventHandler(m_navHost_NavigationItemClick);
				
				m_navHost.SuspendLayout();
				m_navHost.RemoveAll();

				m_navHost.AddGroup(INDICATOR_GROUP_ID,"Indicator",null);
				m_navHost.ResumeLayout();
			}

			base.Dispose (disposing);
		}

		/// <summary>
		/// Loads an image from the assembly's embedded resources. A null or empty path gives null.
		/// A name with no resource also gives null and is written to the trace output.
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

		/// <summary>
		/// Clears the host, then adds the groups Scale, Base Configuration, Stream Formatting and
		/// Setpoints in that order. Each group goes into m_groups under its ID for Syncronize, and
		/// each item is keyed by its IndicatorFeature value cast to int. Layout is suspended while
		/// the host changes. The handler is attached last, after every item exists.
		/// </summary>
		private void BuildFeatureBar()
		{
			m_navHost.SuspendLayout();

			m_navHost.RemoveAll();

			// Scale
			INavigationGroup group = m_navHost.AddGroup(SCALE_GROUP_ID,"Scale",null);
			m_groups.Add(SCALE_GROUP_ID, group);
			m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.eCalibration, "Calibration", GetItemImage(CALIBRATION_ICON_PATH),group);

			// Base Configuration
			group = m_navHost.AddGroup(BASE_CONFIG_GROUP_ID,"Base Configuration",null);
			m_groups.Add(BASE_CONFIG_GROUP_ID, group);
			m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.eGeneral, "Program", GetItemImage(GENERAL_ICON_PATH),group);
			m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.eCommunications, "Comm Ports", GetItemImage(COMMUNICATIONS_ICON_PATH),group);
			m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.eAnalogOut, "Analog Outputs", GetItemImage(ANALOG_ICON_PATH),group);

			// Stream Formatting
			group = m_navHost.AddGroup(STREAM_GROUP_ID, "Stream Formatting", null);
			m_groups.Add(STREAM_GROUP_ID, group);
			m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.eStreamFormatting, "Stream Editor", GetItemImage(STREAM_ICON_PATH), group);
		
			// Setpoints
			group = m_navHost.AddGroup(SETPOINT_GROUP_ID, "Setpoints", null);
			m_groups.Add(SETPOINT_GROUP_ID, group);
			m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.ePrompts, "Prompts", GetItemImage(PROMPTS_ICON_PATH),group);

			m_navHost.ResumeLayout();

			m_navHost.NavigationItemClick += new EVTADOR.Revolution.Interfaces.NavigationItemClickEventHandler(m_navHost_NavigationItemClick);
		}

		#region eventhandlers
		/// <summary>
		/// Group headers carry the negative IDs declared below, so only IDs of 0 or more are cast
		/// back to IndicatorFeature and raised. For example, a click on the Base Configuration
		/// header (ID -3) raises nothing.
		/// </summary>
		private void m_navHost_NavigationItemClick(object sender, NavigationItemEventArgs e)
		{
			// Exclude group headers
			if(e.ID >=0)
				OnItemClicked(new ItemClickedEventArgs((InterfaceHandler.IndicatorFeature)e.ID));
		}
		#endregion

		/// <summary>
		/// Activates the group that holds the feature's item, e.g. eAnalogOut activates Base
		/// Configuration. Features with no item here match no case and change nothing.
		/// </summary>
		public override void Syncronize(InterfaceHandler.IndicatorFeature indicatorFeature)
		{
			// ePrompts has the setpoint group. A missing group key yields null.
			switch(indicatorFeature)
			{
				case InterfaceHandler.IndicatorFeature.eCalibration:
					m_navHost.ActivateGroup((INavigationGroup)m_groups[SCALE_GROUP_ID]);
					break;
				case InterfaceHandler.IndicatorFeature.eGeneral:
				case InterfaceHandler.IndicatorFeature.eCommunications:
				case InterfaceHandler.IndicatorFeature.eAnalogOut:
					m_navHost.ActivateGroup((INavigationGroup)m_groups[BASE_CONFIG_GROUP_ID]);
					break;
				case InterfaceHandler.IndicatorFeature.eStreamFormatting:
					m_navHost.ActivateGroup((INavigationGroup)m_groups[STREAM_GROUP_ID]);
					break;
				case InterfaceHandler.IndicatorFeature.ePrompts:
					m_navHost.ActivateGroup((INavigationGroup)m_groups[SETPOINT_GROUP_ID]);
					break;
			}
		}

		#region member variables
		/// <summary>
		/// Set once in the constructor. Every change to the bar goes through this host.
		/// </summary>
		private INavigationHost m_navHost;
		#endregion

		#region constants
		/// <summary>
		/// The group IDs are negative so the click handler can tell headers apart from feature
		/// items.
		/// </summary>
		private const int SETPOINT_GROUP_ID = -5;
		private const int STREAM_GROUP_ID = -4;
		private const int BASE_CONFIG_GROUP_ID = -3;
		private const int SCALE_GROUP_ID = -2;
		private const int INDICATOR_GROUP_ID = -1;
		#endregion

		/// <summary>
		/// Maps each group ID to its group object. BuildFeatureBar fills it and Syncronize reads
		/// it.
		/// </summary>
		private Hashtable m_groups = new Hashtable();
	}
}
