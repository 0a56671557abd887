/*
 * Keeps one feature editor control at a time inside a given container control and swaps it on
 * request. The constructor creates a navigation builder for the host, subscribes to its
 * ItemClicked event, adds a Navigation menu when the parent form implements IParentMenu, and loads
 * the indicator info control. Requests from the builder, the menu items and the Go To dialog all
 * follow the same path. UnloadChild disposes the current control, GetChild builds one for the
 * feature, LoadChild docks it into the container, and ChildChange is then raised. Dispose tears
 * down the builder, the menu and the current control only once.
 */
namespace EVTADOR.Revolution.revtracerav2.v1.Navigation
{
    public class InterfaceHandler : System.IDisposable
    {

        /// <summary>
        /// Raised after a navigation replaces the child control. Neither the constructor nor
        /// UpdateChild raises it.
        /// </summary>
        public event System.EventHandler ChildChange;


        /// <summary>
        /// Tag of the Go To menu item. It tells GotoMenuItem_Clicked to open GoToForm instead of
        /// switching straight to a feature.
        /// </summary>
        private const int GOTO_MENU_ID = -1;
        /// <summary>
        /// Container that receives the child controls. Its Controls collection holds the control
        /// that UserInterfaceControl tracks.
        /// </summary>
        private readonly System.Windows.Forms.Control m_controlParent;
        /// <summary>
        /// Not set by the constructor. Each navigation updates it, and both the builder handler's
        /// same-feature check and UpdateChild read it.
        /// </summary>
        private IndicatorFeature m_currentFeature;
        private bool m_disposed;
        private readonly Indicator m_indicator;
        private readonly NavigationBuilder m_navigation;
        /// <summary>
        /// Stays null when the parent form is not an IParentMenu. RemoveGotoMenu checks for this
        /// before removing the menu.
        /// </summary>
        private System.Windows.Forms.MenuItem m_navMenu;
        private readonly System.Windows.Forms.Form m_parentForm;

        #region lifetime

        public InterfaceHandler(Indicator indicator, System.Windows.Forms.Form parent, Interfaces.INavigationHost navHost, System.Windows.Forms.Control childHost)
        {
            m_parentForm = parent;
            m_controlParent = childHost;
            m_indicator = indicator;

            // navHost is already typed as INavigationHost, so only a null value fails the
            // factory's type test, which throws ArgumentException.
            m_navigation = NavigationBuilderFactory.Create(navHost);
            m_navigation.ItemClicked += m_navigation_ItemClicked;

            BuildGotoMenu();
            // The first control is loaded directly because nothing is loaded yet, so there is
            // nothing to unload and no ChildChange event is raised.
            LoadChild(GetChild(IndicatorFeature.IndicatorInfo));
        }

        #endregion lifetime

        #region overrides

        protected virtual void OnChildChange(System.EventArgs e)
        {
            if (ChildChange != null)
                ChildChange(this, e);
        }

        #endregion overrides
        #region private methods

        /// <summary>
        /// Builds the Navigation menu only when the parent form is an IParentMenu. Each item is
        /// tagged with GOTO_MENU_ID or a feature, and all clickable items share
        /// GotoMenuItem_Clicked.
        /// </summary>
        private void BuildGotoMenu()
        {
            if (m_parentForm is Interfaces.IParentMenu t)
            {
                m_navMenu = new System.Windows.Forms.MenuItem("&Navigation");

                // Insertion position, so the items appear in the order they are added.
                var i = 0;

                // Ctrl+Y opens the Go To dialog.
                var mi = new NavigationMenuItem("Go To...", GotoMenuItem_Clicked, System.Windows.Forms.Shortcut.CtrlY);
                mi.Tag = GOTO_MENU_ID;
                m_navMenu.MenuItems.Add(i, mi);
                i++;

                mi = new NavigationMenuItem("-");
                m_navMenu.MenuItems.Add(i, mi);
                i++;


                mi = new NavigationMenuItem("Indicator Info", GotoMenuItem_Clicked);
                mi.Tag = IndicatorFeature.IndicatorInfo;
                m_navMenu.MenuItems.Add(i, mi);
                i++;

                // The menu offers Audit Trail Info and Ethernet TCP, which the GoToForm tree does
                // not list. The menu's Features item maps to General.
                mi = new NavigationMenuItem("Audit Trail Info", GotoMenuItem_Clicked);
                mi.Tag = IndicatorFeature.AuditTrail;
                m_navMenu.MenuItems.Add(i, mi);
                i++;

                mi = new NavigationMenuItem("Scale", GotoMenuItem_Clicked);
                mi.Tag = IndicatorFeature.Scales;
                m_navMenu.MenuItems.Add(i, mi);
                i++;

                mi = new NavigationMenuItem("-");
                m_navMenu.MenuItems.Add(i, mi);
                i++;


                mi = new NavigationMenuItem("Features", GotoMenuItem_Clicked);
                mi.Tag = IndicatorFeature.General;
                m_navMenu.MenuItems.Add(i, mi);
                i++;

                mi = new NavigationMenuItem("Comm Ports", GotoMenuItem_Clicked);
                mi.Tag = IndicatorFeature.Communications;
                m_navMenu.MenuItems.Add(i, mi);
                i++;

                mi = new NavigationMenuItem("Ethernet TCP", GotoMenuItem_Clicked);
                mi.Tag = IndicatorFeature.EthernetTCP;
                m_navMenu.MenuItems.Add(i, mi);
                i++;

                mi = new NavigationMenuItem("Digital I/O", GotoMenuItem_Clicked);
                mi.Tag = IndicatorFeature.DigitalIO;
                m_navMenu.MenuItems.Add(i, mi);
                i++;

                mi = new NavigationMenuItem("-");
                m_navMenu.MenuItems.Add(i, mi);
                i++;


                mi = new NavigationMenuItem("Stream Editor", GotoMenuItem_Clicked);
                mi.Tag = IndicatorFeature.StreamFormatting;
                m_navMenu.MenuItems.Add(i, mi);
                i++;

                mi = new NavigationMenuItem("-");
                m_navMenu.MenuItems.Add(i, mi);
                i++;

                mi = new NavigationMenuItem("-");
                m_navMenu.MenuItems.Add(i, mi);
                i++;

                // Hands the finished menu to the parent with position 4.
                t.AddMenuItem(4, m_navMenu);
            }
        }

        /// <summary>
        /// Builds a fresh control for the feature from the indicator's data. Any feature without a
        /// case gives null.
        /// </summary>
        private System.Windows.Forms.Control GetChild(IndicatorFeature feature)
        {
            System.Windows.Forms.Control childControl = null;

            switch (feature)
            {
                case IndicatorFeature.IndicatorInfo:
                    // The as casts give null when the parent form does not implement that
                    // interface, and null is then what the control receives.
                    childControl = new IndicatorInfoControl(m_indicator, m_parentForm as Interfaces.IParentComm);
                    break;
                case IndicatorFeature.Scales:
                    childControl = new Scale.ScalesControl(m_indicator.Scale);
                    break;
                case IndicatorFeature.General:
                    childControl = new General.GeneralControl(m_indicator);
                    break;
                case IndicatorFeature.Communications:
                    childControl = new Communications.CommControl(m_indicator.CommPorts);
                    break;
                case IndicatorFeature.EthernetTCP:
                    childControl = new Network.EthernetTCPControl(m_indicator);
                    break;
                case IndicatorFeature.DigitalIO:
                    childControl = new DigitalIO.DigIOControl(m_indicator.DigitalIo);
                    break;
                case IndicatorFeature.StreamFormatting:
                    childControl = new Stream.StreamControl(m_indicator);
                    break;
                case IndicatorFeature.AuditTrail:
                    childControl = new AuditControl(m_parentForm as Interfaces.IParentComm, m_parentForm as Interfaces.IParentToolbar);
                    break;

            }// control depends on current selection

            return childControl;
        }

        private void GotoMenuItem_Clicked(object sender, System.EventArgs e)
        {
            // The direct cast works because every item wired to this handler is a
            // NavigationMenuItem.
            var menuItem = (NavigationMenuItem)sender;

            // Unboxing to int works both for GOTO_MENU_ID and for the feature enum tags.
            if ((int)menuItem.Tag != GOTO_MENU_ID)
            {

                m_parentForm.Refresh();

                // Unlike m_navigation_ItemClicked, choosing the feature already shown is not
                // skipped here, so a fresh control replaces it.
                m_currentFeature = (IndicatorFeature)menuItem.Tag;

                // Failures are only traced. If UnloadChild succeeded but building or loading the
                // new control fails, the container is left without a child.
                try
                {
                    UnloadChild();
                    LoadChild(GetChild(m_currentFeature));
                    OnChildChange(new System.EventArgs());
                }
                catch (System.Exception e2)
                {
                    System.Diagnostics.Trace.WriteLine(e2.ToString());
                }
            }
            else
            {
                // The using block disposes the dialog after ShowDialog. Any result other than OK
                // leaves the current control in place.
                using (var dlg = new GoToForm())
                {
                    switch (dlg.ShowDialog(m_parentForm))
                    {
                        case System.Windows.Forms.DialogResult.OK:

                            m_parentForm.Refresh();

                            m_currentFeature = dlg.SelectedFeature;

                            try
                            {
                                UnloadChild();
                                LoadChild(GetChild(m_currentFeature));
                                OnChildChange(new System.EventArgs());
                            }
                            catch (System.Exception e3)
                            {
                                System.Diagnostics.Trace.WriteLine(e3.ToString());
                            }

                            break;
                    }
                }//dlg
            }
        }

        /// <summary>
        /// Configures the new control and docks it, with layout suspended on the parent form while
        /// this happens.
        /// </summary>
        private void LoadChild(System.Windows.Forms.Control childControl)
        {
            m_parentForm.SuspendLayout();

            childControl.Name = "ChildControl";
            childControl.Location = new System.Drawing.Point(m_parentForm.Width, m_parentForm.Height / 2);
            childControl.TabIndex = 1;
            // Dock Fill sizes the control to the container's client area, whatever Location was
            // set to just before.
            childControl.Dock = System.Windows.Forms.DockStyle.Fill;

            // Recorded before the control is added, so that a later UnloadChild can find it and
            // remove it.
            UserInterfaceControl = childControl;
            m_controlParent.Controls.Add(childControl);
            childControl.Parent = m_controlParent;

            // ResumeLayout(true) runs the pending layout, so the docked control is sized at once.
            m_parentForm.ResumeLayout(true);
        }

        private void m_navigation_ItemClicked(object sender, NavigationBuilder.ItemClickedEventArgs args)
        {
            // A click on the feature already shown is ignored, so the current control and its
            // state stay as they are.
            if (m_currentFeature == args.Feature)
                return;

            m_currentFeature = args.Feature;

            try
            {
                UnloadChild();
                LoadChild(GetChild(m_currentFeature));
                OnChildChange(new System.EventArgs());
            }
            catch (System.Exception e)
            {
                System.Diagnostics.Trace.WriteLine(e.ToString());
            }
        }

        private void RemoveGotoMenu()
        {
            // Removes the menu only if BuildGotoMenu actually created it.
            if (m_parentForm is Interfaces.IParentMenu t && m_navMenu != null)
            {
                t.RemoveMenuItem(m_navMenu);
            }
        }

        /// <summary>
        /// Does nothing when no control is loaded. Otherwise it removes and disposes the current
        /// control and clears the property.
        /// </summary>
        private void UnloadChild()
        {
            if (UserInterfaceControl == null)
                return;

            // Focus moves to the container first, so focus does not stay on a control that is
            // about to be disposed.
            m_controlParent.Focus();
            m_controlParent.Controls.Remove(UserInterfaceControl);

            try
            {
                UserInterfaceControl.Dispose();
            }
            catch (System.Exception e)
            {
                System.Diagnostics.Trace.WriteLine(e.ToString());
            }

            // Cleared even when Dispose threw, so the next LoadChild starts from an empty slot.
            UserInterfaceControl = null;
        }

        #endregion private methods
        #region public methods

        /// <summary>
        /// Performs Idisposable functionality.
        /// </summary>
        public void Dispose()
        {
            // m_disposed makes repeated calls harmless. It is set even when a step throws, in
            // which case the steps after that one are skipped.
            if (!m_disposed)
            {
                try
                {
                    m_navigation.Dispose();
                    RemoveGotoMenu();
                    UnloadChild();
                }
                catch (System.Exception e)
                {
                    System.Diagnostics.Trace.WriteLine(e.ToString());
                }

                m_disposed = true;
            }
        }

        /// <summary>
        /// Rebuilds the control for the current feature without raising ChildChange.
        /// </summary>
        public void UpdateChild()
        {
            UnloadChild();
            LoadChild(GetChild(m_currentFeature));
        }

        #endregion public methods
        #region properties

        /// <summary>
        /// Returns the child control being managed by the interface handler.
        /// </summary>
        public System.Windows.Forms.Control UserInterfaceControl
        {
            get; private set;
        }

        #endregion properties
    }
}
