/*
 * Fills a navigation host with feature groups and items for this indicator, and turns the host's
 * item clicks into feature-selection events. The constructor stores the host, then clears it and
 * adds eight groups, each holding one or more items whose ID is an IndicatorFeature value and
 * whose icon is read from an embedded resource. Each created group is kept in a table keyed by its
 * group ID, so that Syncronize can later bring forward the group that owns a given feature.
 * Dispose undoes the wiring by unsubscribing from the host and resetting it to a bare Indicator
 * group.
 */
#region Directives

using System;
using System.IO;
using System.Reflection;
using System.Diagnostics;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using Revolution.Library;
using System.Drawing;

#endregion Directives

namespace EVTADOR.Revolution.rev1280.v304
{
    //*************
	// NavigationBuilder class
	// -> This builds the navigation bar for this indicator based upon the shared interface with Revolution.
    public class NavigationBuilderNew : NavigationBuilder
	{
		#region " Member variables"

        /// <summary>
        /// Group IDs are all negative so they can never collide with item IDs, which are cast from
        /// IndicatorFeature values and which the click handler only forwards when they are zero or
        /// greater.
        /// </summary>
        private const int DATABASE_FORMATTING_GROUP_ID = -8;
        private const int DISPLAY_FORMATTING_GROUP_ID = -7;
        private const int STREAM_FORMATTING_GROUP_ID = -6;
        private const int SETPOINT_GROUP_ID = -5;
        private const int TICKET_GROUP_ID = -4;
        private const int BASE_CONFIG_GROUP_ID = -3;
        private const int SCALE_GROUP_ID = -2;
        private const int INDICATOR_GROUP_ID = -1;

        private readonly INavigationHost m_navHost;
        /// <summary>
        /// Maps a boxed group ID to the INavigationGroup the host returned for it; filled only by
        /// BuildFeatureBar and read by Syncronize.
        /// </summary>
        private readonly System.Collections.Hashtable m_groups = new System.Collections.Hashtable();

		#endregion " Member variables"

		#region " Constructors"// ---------------------------------------------------------------------

		public NavigationBuilderNew(INavigationHost navHost)
		{
			m_navHost = navHost;

			// The bar is built exactly once, here; a second call would throw on the Hashtable Add
			// of an existing group ID, because m_groups is never cleared.
			BuildFeatureBar();
		}

		#endregion " Constructors"

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // A new delegate over the same instance method compares equal to the one added in
                // BuildFeatureBar, so this removes that subscription.
                m_navHost.NavigationItemClick -= new NavigationItemClickEventHandler(m_navHost_NavigationItemClick);
                m_navHost.SuspendLayout();
                m_navHost.RemoveAll();
                // After clearing the host it is left holding a single empty Indicator group rather
                // than nothing, and that group is not recorded in m_groups.
                m_navHost.AddGroup(INDICATOR_GROUP_ID, "Indicator", null);
                m_navHost.ResumeLayout();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Returns the embedded image at the given manifest resource name, or null when the name is
        /// null or empty or no such resource exists in this assembly.
        /// </summary>
        private Image GetItemImage(string resourcePath)
        {
            Assembly assembly = this.GetType().Assembly;

            if ((resourcePath != null) && (resourcePath != ""))
            {
                Stream stream = assembly.GetManifestResourceStream(resourcePath);

                if (stream != null)
                {
                    return Image.FromStream(stream);
                }
                else
                {
                    // A missing resource is only traced, not thrown, so the item is still added,
                    // just with a null image.
                    Trace.WriteLine("Can't read icon from resource stream:" + resourcePath);
                }
            }

            return null;
        }

        /// <summary>
        /// Group and item order here is the order they are added to the host; the icon path
        /// constants named in capitals come from the base class.
        /// </summary>
        private void BuildFeatureBar()
		{
			// Layout is suspended for the whole rebuild and resumed before the click handler is
			// attached, so no click is forwarded while groups are half built.
			m_navHost.SuspendLayout();

			//Indicator Bar//
			m_navHost.RemoveAll();

            INavigationGroup grp = m_navHost.AddGroup(INDICATOR_GROUP_ID, "Indicator", null);
            // The returned group is stored under its ID so Syncronize can reactivate it later; grp
            // is then reused for each following group.
            m_groups.Add(INDICATOR_GROUP_ID, grp);

			m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.IndicatorInfo, "Indicator Info", GetItemImage("EVTADOR.Revolution.rev1280.v304.Resources.LargeIcons.IndicatorInfoL.ico"), grp);
            // Hardware reuses the audit icon, and several later items reuse the IndicatorInfoL
            // icon; each call loads a separate Image from the stream.
            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.Hardware, "Hardware", GetItemImage("EVTADOR.Revolution.rev1280.v304.Resources.LargeIcons.audit.ico"), grp);
            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.AuditTrail, "Audit Trail Info", GetItemImage("EVTADOR.Revolution.rev1280.v304.Resources.LargeIcons.audit.ico"), grp);

			///Scale Bar//
            grp = m_navHost.AddGroup(SCALE_GROUP_ID, "Scale", null);
            m_groups.Add(SCALE_GROUP_ID, grp);
            
            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.Scales, "Scale", GetItemImage(SCALES_ICON_PATH), grp);

			////Base Configuration Bar and Base Configuration Items//
            grp = m_navHost.AddGroup(BASE_CONFIG_GROUP_ID, "Base Configuration", null);
            m_groups.Add(BASE_CONFIG_GROUP_ID, grp);
            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.General, "Program", GetItemImage(GENERAL_ICON_PATH), grp);
            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.Communications, "Comm Ports", GetItemImage(COMMUNICATIONS_ICON_PATH), grp);
            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.EthernetTcp, "Ethernet TCP", GetItemImage(COMMUNICATIONS_ICON_PATH), grp);
            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.DigitalIo, "Digital I/O", GetItemImage(DIGITALIO_ICON_PATH), grp);           
            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.AnalogOutput, "Analog Outputs", GetItemImage(ANALOG_ICON_PATH), grp);
            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.Fieldbus, "Fieldbus", GetItemImage("EVTADOR.Revolution.rev1280.v304.Resources.LargeIcons.IndicatorInfoL.ico"), grp);
            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.Diagnostics, "Diagnostics", GetItemImage("EVTADOR.Revolution.rev1280.v304.Resources.LargeIcons.IndicatorInfoL.ico"), grp);
			
			////Stream Data Bar and Stream Data Items//
            grp = m_navHost.AddGroup(STREAM_FORMATTING_GROUP_ID, "Stream Formatting", null);
            m_groups.Add(STREAM_FORMATTING_GROUP_ID, grp);
            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.StreamFormatting, "Stream Editor", GetItemImage(STREAM_EDITOR_ICON_PATH), grp);
			
			////Database Formatting Bar and Database Formatting Bar Items//
            grp = m_navHost.AddGroup(DATABASE_FORMATTING_GROUP_ID, "Database Formatting", null);
            m_groups.Add(DATABASE_FORMATTING_GROUP_ID, grp);
            
            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.DatabaseSchema, "Table Editor", GetItemImage(DATABASE_CREATE_ICON_PATH), grp);
            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.DatabaseEditor, "Data Editor", GetItemImage(DATABASE_EDIT_ICON_PATH), grp);
			
			////Ticket Formatting Bar and Ticket Formatting Bar Items//
            grp = m_navHost.AddGroup(TICKET_GROUP_ID, "Ticket Formatting", null);
            m_groups.Add(TICKET_GROUP_ID, grp);
            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.TicketInfo, "Ticket Information", GetItemImage(TICKETINFO_ICON_PATH), grp);
            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.TicketEditor, "Ticket Editor", GetItemImage(TICKETEDITOR_ICON_PATH), grp);

            ////Display Formatting Bar and Display Formatting Bar Items//
            grp = m_navHost.AddGroup(DISPLAY_FORMATTING_GROUP_ID, "Display Formatting", null);
            m_groups.Add(DISPLAY_FORMATTING_GROUP_ID, grp);
            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.DisplayEditor7Inch, "7 Inch Display Editor", GetItemImage("EVTADOR.Revolution.rev1280.v304.Resources.LargeIcons.IndicatorInfoL.ico"), grp);
            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.DisplayEditor12Inch, "12 Inch Display Editor", GetItemImage("EVTADOR.Revolution.rev1280.v304.Resources.LargeIcons.IndicatorInfoL.ico"), grp);
			
			////Setpoint Bar and Setpoint Bar Items//
            grp = m_navHost.AddGroup(SETPOINT_GROUP_ID, "Setpoints", null);
            m_groups.Add(SETPOINT_GROUP_ID, grp);
            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.SetpointDefinition, "Setpoint Definition", GetItemImage(SETPOINTS_ICON_PATH), grp);

            m_navHost.ResumeLayout();

            // Subscribed last and removed in Dispose; the handler is the only route by which host
            // clicks reach OnItemClicked.
            m_navHost.NavigationItemClick += new NavigationItemClickEventHandler(m_navHost_NavigationItemClick);
		}

        void m_navHost_NavigationItemClick(object sender, NavigationItemEventArgs e)
        {
            // Negative IDs, such as the group IDs above, are filtered out; for example an item
            // added with IndicatorFeature.Scales reports that feature's non-negative value and is
            // forwarded.
            if (e.ID >= 0)
            {
                // The raw ID is cast straight back to IndicatorFeature, relying on each item
                // having been added with a feature value as its ID.
                OnItemClicked(new NavigationBuilder.ItemClickedEventArgs((InterfaceHandler.IndicatorFeature)e.ID));
            }
        }
        /// <summary>
        /// Activates the group that owns the given feature; features with no case here (for example
        /// Hardware, EthernetTcp, StreamFormatting or the display editors) leave the active group
        /// unchanged.
        /// </summary>
        public override void Syncronize(InterfaceHandler.IndicatorFeature indicatorFeature)
        {
            switch (indicatorFeature)
            {
                case InterfaceHandler.IndicatorFeature.IndicatorInfo:
                    {
                        m_navHost.ActivateGroup(m_groups[INDICATOR_GROUP_ID] as INavigationGroup);
                        break;
                    }
                // Calibration has no item of its own but still maps to the Scale group, as Scales
                // does.
                case InterfaceHandler.IndicatorFeature.Calibration:
                case InterfaceHandler.IndicatorFeature.Scales:
                    {
                        m_navHost.ActivateGroup(m_groups[SCALE_GROUP_ID] as INavigationGroup);
                        break;
                    }
                // Only General and Communications select Base Configuration; the other items in
                // that group fall through the switch with no effect.
                case InterfaceHandler.IndicatorFeature.General:
                case InterfaceHandler.IndicatorFeature.Communications:
                    {
                        m_navHost.ActivateGroup(m_groups[BASE_CONFIG_GROUP_ID] as INavigationGroup);
                        break;
                    }
                case InterfaceHandler.IndicatorFeature.DatabaseSchema:
                case InterfaceHandler.IndicatorFeature.DatabaseEditor:
                    {
                        m_navHost.ActivateGroup(m_groups[DATABASE_FORMATTING_GROUP_ID] as INavigationGroup);
                        break;
                    }
                case InterfaceHandler.IndicatorFeature.TicketInfo:
                case InterfaceHandler.IndicatorFeature.TicketEditor:
                    {
                        m_navHost.ActivateGroup(m_groups[TICKET_GROUP_ID] as INavigationGroup);
                        break;
                    }
                // Prompts and MacroEditor also bring up the Setpoints group, which holds only the
                // Setpoint Definition item.
                case InterfaceHandler.IndicatorFeature.SetpointDefinition:
                case InterfaceHandler.IndicatorFeature.Prompts:
                case InterfaceHandler.IndicatorFeature.MacroEditor:
                    {
                        m_navHost.ActivateGroup(m_groups[SETPOINT_GROUP_ID] as INavigationGroup);
                        break;
                    }
            }
        }
    }
    /// <summary>
    /// Plain MenuItem subclass that only forwards its three constructors to the base, adding no
    /// state or behaviour.
    /// </summary>
    public class NavigationMenuItem : MenuItem
    {
        public NavigationMenuItem(string text) : base (text) {}
        public NavigationMenuItem(string text, System.EventHandler onClick) : base(text, onClick) { }
        public NavigationMenuItem(string text, System.EventHandler onClick, System.Windows.Forms.Shortcut shortCut) : base(text, onClick, shortCut) { }
    }
}
