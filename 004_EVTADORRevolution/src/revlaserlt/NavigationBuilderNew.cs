/*
 * Fills an INavigationHost with one group holding four items, one for each IndicatorFeature, and
 * turns host item clicks into ItemClicked events. Item IDs 0 to 3 are cast directly to
 * IndicatorFeature, so they depend on the enum's declared order: IndicatorInfo, General,
 * Communications, Formatting. Dispose detaches the handler, clears the host and re-adds an empty
 * group with the same ID and title.
 */
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Diagnostics;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.revlaserlt
{
    public class NavigationBuilderNew : NavigationBuilder
    {
        private INavigationHost m_navHost;
        /// <summary>
        /// Keyed by group ID; Hashtable.Add throws on a duplicate key, and BuildFeatureBar is
        /// called only from the constructor.
        /// </summary>
        private Hashtable m_groups = new Hashtable();
        /// <summary>
        /// Negative, so it stays apart from the item IDs 0 to 3 that the click handler forwards.
        /// </summary>
        private const int INDICATOR_GROUP_ID = -1;

        public NavigationBuilderNew(INavigationHost navHost)
        {
            m_navHost = navHost;
            BuildFeatureBar();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removing a new delegate works because delegates compare equal by target and
                // method.
                m_navHost.NavigationItemClick -= new NavigationItemClickEventHandler(m_navHost_NavigationItemClick);
                m_navHost.SuspendLayout();
                m_navHost.RemoveAll();
                m_navHost.AddGroup(INDICATOR_GROUP_ID, "LaserLT", null);
                m_navHost.ResumeLayout();
            }
            base.Dispose(disposing);
        }

        
        
        private Image GetItemImage(string resourcePath)
        {
            Assembly a = this.GetType().Assembly;
            // A null or empty path returns null without a lookup; a missing resource writes a
            // trace line and returns null, so the item is added without an icon.
            if (resourcePath != null && resourcePath != string.Empty)
            {
                Stream imgStream = a.GetManifestResourceStream(resourcePath);
                if (imgStream != null)
                {
                    return Image.FromStream(imgStream);
                }
                else
                {
                    Trace.WriteLine("Can't read icon from resource stream:" + resourcePath);
                }
            }
            return null;
        }

        private void BuildFeatureBar()
        {
            m_navHost.SuspendLayout();
            // Clears whatever the host showed before this group is added.
            m_navHost.RemoveAll();

            INavigationGroup group = m_navHost.AddGroup(INDICATOR_GROUP_ID, "LaserLT", null);
            m_groups.Add(INDICATOR_GROUP_ID, group);

            // The ID becomes the feature through the cast in the click handler; for example, ID 2
            // maps to Communications.
            m_navHost.AddItem(0, "Info", GetItemImage(INFO_ICON_PATH), group);
            m_navHost.AddItem(1, "General", GetItemImage(GENERAL_ICON_PATH), group);
            m_navHost.AddItem(2, "Comm Ports", GetItemImage(COMMUNICATIONS_ICON_PATH), group);
            m_navHost.AddItem(3, "Formatting", GetItemImage(FORMATTING_ICON_PATH), group);

            m_navHost.ResumeLayout();
            m_navHost.NavigationItemClick += new NavigationItemClickEventHandler(m_navHost_NavigationItemClick);
        }

        private void m_navHost_NavigationItemClick(object sender, NavigationItemEventArgs e)
        {
            // IDs below zero, such as INDICATOR_GROUP_ID, are not forwarded.
            if (e.ID >= 0)
            {
                base.OnItemClicked(new ItemClickedEventArgs((InterfaceHandler.IndicatorFeature)e.ID));
            }
        }

        public override void Syncronize(InterfaceHandler.IndicatorFeature indicatorFeature)
        { 
        }

    }
}
