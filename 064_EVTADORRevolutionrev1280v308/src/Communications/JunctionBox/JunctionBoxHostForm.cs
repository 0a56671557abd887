/*
 * Hosts a junction box's cyleDex module in its own dialog. The module receives this form as its
 * navigation host and communication parent, plus the panel for its screens. It builds its groups
 * and items through the INavigationHost members here and learns of clicks through
 * NavigationItemClick. The form owns no connection: every request for one is passed to the parent
 * that opened it. Close ends the dialog with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using Infragistics.Win.UltraWinExplorerBar;

namespace EVTADOR.Revolution.rev1280.v308.Communications.JunctionBox
{
    /// <summary>
    /// The window the "cyleDex Configuration" buttons of the Comm Ports and Ethernet screens open:
    /// the junction box's own cyleDex module (its navigation on the left, its screens on the
    /// right), editing the model the junction box holds. Its settings travel with the 1280's
    /// (JunctionBoxData prefixes them with "SJ#&lt;port&gt;.").
    /// </summary>
    public class JunctionBoxHostForm : Form, INavigationHost, IParentComm
    {
        /// <summary>
        /// With the first constructor this is junctionBox.CyleDex, so edits made in the dialog land
        /// in the model the junction box holds.
        /// </summary>
        private readonly rev1280.v308.cyleDex.Indicator m_cyleDex;
        private readonly IParentComm m_parentComm;
        private readonly UltraExplorerBar navigationBar = new UltraExplorerBar();
        private readonly Panel pnlHost = new Panel();
        private readonly Button btnClose = new Button();

        public event NavigationItemClickEventHandler NavigationItemClick;

        public JunctionBoxHostForm(Indicator indicator, JunctionBoxData junctionBox, IParentComm parentComm)
            : this(junctionBox.CyleDex, junctionBox, parentComm)
        {
        }

        public JunctionBoxHostForm(rev1280.v308.cyleDex.Indicator cyleDex, JunctionBoxData junctionBox, IParentComm parentComm)
        {
            m_cyleDex = cyleDex;
            m_parentComm = parentComm;

            SuspendLayout();
            Text = "cyleDex Junction Box " + junctionBox.CommandSuffix;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            MinimizeBox = false;
            ClientSize = new Size(960, 620);
            navigationBar.Dock = DockStyle.Left;
            navigationBar.Width = 200;
            // Only ExplorerBarNavItem clicks are forwarded, carrying the id and text given when
            // AddItem created them; other items are ignored.
            navigationBar.ItemClick += (s, e) =>
            {
                var item = e.Item as ExplorerBarNavItem;
                if (item != null)
                {
                    NavigationItemClick?.Invoke(this, new NavigationItemEventArgs(item.Id, item.Text));
                }
            };
            pnlHost.Dock = DockStyle.Fill;
            btnClose.Text = "Close";
            btnClose.Dock = DockStyle.Bottom;
            btnClose.DialogResult = DialogResult.OK;
            // Enter also closes the dialog with OK.
            AcceptButton = btnClose;
            Controls.Add(pnlHost);
            Controls.Add(navigationBar);
            // The Close button, added last, is docked first across the bottom. The bar then takes
            // the left side above it, and the panel fills the rest.
            Controls.Add(btnClose);
            ResumeLayout(false);

            // This is called only after the bar and panel exist. It passes this form both as the
            // navigation host and as the communication parent.
            m_cyleDex.Initialize(this, this, pnlHost);
        }

        /// <summary>
        /// The module gets the parent's current connection, or null when no parent was given.
        /// </summary>
        IIndicatorComm IParentComm.GetCommReference()
        {
            return m_parentComm?.GetCommReference();
        }

        #region INavigationHost
        INavigationGroup INavigationHost.AddGroup(int id, string text, Image icon)
        {
            // The group is returned to the module as its handle. RemoveGroup and ActivateGroup
            // cast handles back to UltraExplorerBarGroup, so only groups made here may be passed
            // to them.
            var group = new ExplorerBarNavGroup { Id = id, Icon = icon };
            ((INavigationGroup)group).Text = text;
            navigationBar.Groups.Add(group);
            return group;
        }

        INavigationItem INavigationHost.AddItem(int id, string text, Image icon, INavigationGroup parentGroup)
        {
            // parentGroup must be a group returned by AddGroup, because it is cast to
            // UltraExplorerBarGroup; any other object throws InvalidCastException.
            var item = new ExplorerBarNavItem { Id = id, Icon = icon };
            ((INavigationItem)item).Text = text;
            ((UltraExplorerBarGroup)parentGroup).Items.Add(item);
            return item;
        }

        void INavigationHost.RemoveItem(INavigationItem item)
        {
            ((UltraExplorerBarItem)item).Dispose();
        }

        void INavigationHost.ActivateItem(INavigationItem item)
        {
        }

        void INavigationHost.RemoveGroup(INavigationGroup group)
        {
            navigationBar.Groups.Remove((UltraExplorerBarGroup)group);
        }

        void INavigationHost.ActivateGroup(INavigationGroup group)
        {
            navigationBar.ActiveGroup = (UltraExplorerBarGroup)group;
        }

        void INavigationHost.RemoveAll()
        {
            // Clearing the groups also removes every item inside them from the bar.
            navigationBar.Groups.Clear();
        }

        void INavigationHost.ExpandAll()
        {
        }

        void INavigationHost.CollapseAll()
        {
        }

        void INavigationHost.ResumeLayout()
        {
            // This resumes and performs this form's layout.
            ResumeLayout();
        }
        #endregion
    }
}
