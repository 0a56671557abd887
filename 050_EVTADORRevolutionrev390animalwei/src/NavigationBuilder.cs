// From 037_EVTADORRevolutionrev390/src/NavigationBuilder.cs (rev390's start), namespace renamed.
using System;
using System.Reflection;
using System.IO;
using System.Diagnostics;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev390.animalweigh
{
    /// <summary>
    /// Handles navigation between the different features of the indicator
    /// </summary>
    public class NavigationBuilder : IDisposable
    {
        /// <summary>
        /// A manifest resource name, looked up in this assembly. A wrong name gives an item
        /// without an icon and a trace line.
        /// </summary>
        public const string GENERAL_ICON_PATH = "EVTADOR.Revolution.rev390.animalweigh.Resources.LargeIcons.GeneralL.ico";

        public class ItemClickedEventArgs : EventArgs
        {
            public readonly InterfaceHandler.IndicatorFeature Feature;

            public ItemClickedEventArgs(InterfaceHandler.IndicatorFeature FeatureIndicatorFeature)
            {
                Feature = FeatureIndicatorFeature;
            }
        }

        public delegate void ItemClickedEventHandler(object sender, NavigationBuilder.ItemClickedEventArgs args);

        public event ItemClickedEventHandler ItemClicked;

        private INavigationHost m_navHost;

        /// <summary>
        /// Group IDs are negative so they never collide with item IDs, which are feature values of
        /// zero or more.
        /// </summary>
        private const int BASE_CONFIG_GROUP_ID = -3;

        private const int INDICATOR_GROUP_ID = -1;

        private INavigationGroup m_group;

        public NavigationBuilder(INavigationHost navHost)
        {
            m_navHost = navHost;

            BuildFeatureBar();
        }

        /// <summary>
        /// Leaves the host with only an empty Indicator group and no click handler.
        /// </summary>
        public void Dispose()
        {
            m_navHost.NavigationItemClick -= new NavigationItemClickEventHandler(m_navHost_NavigationItemClick);

            m_navHost.SuspendLayout();
            m_navHost.RemoveAll();
            m_navHost.AddGroup(INDICATOR_GROUP_ID, "Indicator", null);
            m_navHost.ResumeLayout();
        }

        /// <summary>
        /// Returns null for a missing resource, and the item is then added without an image.
        /// Image.FromStream needs the stream to stay open for the image's lifetime.
        /// </summary>
        private System.Drawing.Image GetItemImage(string resourcePath)
        {
            Assembly assy =	GetType().Assembly;
            Stream imageStream = assy.GetManifestResourceStream(resourcePath);
            if(imageStream != null)
            {
                return System.Drawing.Image.FromStream(imageStream);
            }
            else
            {
                Trace.WriteLine("Can't read icon from resource stream:" + resourcePath);
            }

            return null;
        }

        private void BuildFeatureBar()
        {
            m_navHost.SuspendLayout();
            m_navHost.RemoveAll();

            // general group
            m_group = m_navHost.AddGroup(BASE_CONFIG_GROUP_ID, "Base Configuration", null);

            // Item IDs are feature values cast to int, and the click handler casts them back.
            m_navHost.AddItem((int)InterfaceHandler.IndicatorFeature.eGeneral, 
                "Program",
                GetItemImage(GENERAL_ICON_PATH),
                m_group);

            m_navHost.ResumeLayout();

            // Subscribed after the bar is built, so no click is forwarded while it is being
            // filled.
            m_navHost.NavigationItemClick += new NavigationItemClickEventHandler(m_navHost_NavigationItemClick);
        }

        private void m_navHost_NavigationItemClick(object sender, NavigationItemEventArgs e)
        {
            // Negative IDs are group headers and raise no ItemClicked.
            if(e.ID >= 0 && ItemClicked != null)
            {
                ItemClicked(this, new NavigationBuilder.ItemClickedEventArgs((InterfaceHandler.IndicatorFeature)e.ID));
            }
        }

        /// <summary>
        /// Moves the side bar to the group of the screen shown: the 390's one group.
        /// </summary>
        public void Syncronize(InterfaceHandler.IndicatorFeature indicatorFeature)
        {
            m_navHost.ActivateGroup(m_group);
        }
    }
}
