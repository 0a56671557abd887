using System;
using System.Diagnostics;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev680he.v1.Analog;
using EVTADOR.Revolution.rev680he.v1.Communications;
using EVTADOR.Revolution.rev680he.v1.DigitalIO;
using EVTADOR.Revolution.rev680he.v1.General;
using EVTADOR.Revolution.rev680he.v1.Network;
using EVTADOR.Revolution.rev680he.v1.Scale;
using EVTADOR.Revolution.rev680he.v1.Setpoints;
using EVTADOR.Revolution.rev680he.v1.Stream;
using EVTADOR.Revolution.rev680he.v1.Ticket;

namespace EVTADOR.Revolution.rev680he.v1.Navigation
{
    /// <summary>
    /// Responsible for interacting with the navigation controls on the host for General Purpose
    /// applications
    /// </summary>
    /// <remarks>Will do all of our "Heavy Lifting" for us</remarks>
    public class InterfaceHandler : IDisposable
    {
        /// <summary>
        /// Special identifier for the "Go To..." menu item
        /// </summary>
        private const int GOTO_MENU_ID = -1;
        /// <summary>
        /// The navigation builder, the Navigation menu and the current child control are held here
        /// and released in Dispose.
        /// </summary>
        private readonly Control m_controlParent;
        private readonly Indicator m_indicator;
        private readonly NavigationBuilder m_navigation;
        private readonly Form m_parentForm;
        private IndicatorFeature m_currentFeature;
        private bool m_disposed;
        private MenuItem m_navMenu;

        /// <summary>
        /// Navigation events are wired before the menu and the first child exist. The first page
        /// shown is always Indicator Info.
        /// </summary>
        public InterfaceHandler(Indicator indicator, Form parent, INavigationHost navHost, Control childHost)
        {
            m_parentForm = parent;
            m_controlParent = childHost;

            //Save a reference to the data (given by parent)
            m_indicator = indicator;

            //Create an instance that handles interacting with the specific type of navigation host
            //And wire up the events so that the current control can be changed
            m_navigation = NavigationBuilderFactory.Create(navHost);
            m_navigation.ItemClicked += m_navigation_ItemClicked;

            //Add the "Go To" menu so the Ctrl-Y shortcut will work automatically
            BuildGotoMenu();

            //Load the first child, add it to the child container passed in by the user
            LoadChild(GetChild(IndicatorFeature.IndicatorInfo));
        }

        /// <summary>
        /// Houses the control handling most of the interactivity with the user (e.g. your treeview will handle most of your mouse clicks)
        /// </summary>
        public Control UserInterfaceControl
        {
            // This is null between UnloadChild and the next LoadChild. UnloadChild uses it to find
            // the control to remove.
            get;
            private set;
        }

        #region IDisposable Members

        /// <summary>
        /// Only the first call does anything. An exception is logged, and it skips the remaining
        /// steps inside the try. For example, if the builder throws, the menu and child stay in
        /// place. The flag is still set, so the cleanup is never retried.
        /// </summary>
        public void Dispose()
        {
            if (!m_disposed)
            {
                try
                {
                    m_navigation.Dispose();
                    RemoveGotoMenu();
                    UnloadChild();
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex.ToString());
                }

                m_disposed = true;
            }
        }

        #endregion

        /// <summary>
        /// Let interested parties know that the child is changing
        /// </summary>
        /// <remarks>Will act as a typical event handler</remarks>
        public event EventHandler ChildChange;

        /// <summary>
        /// Allow the parent form to initiate a reload of child controls (e.g. after a file is opened)
        /// </summary>
        public void UpdateChild()
        {
            //Remove child control from display
            UnloadChild();

            //Create new control and add to display
            LoadChild(GetChild(m_currentFeature));
        }

        /// <summary>
        /// Raises the distributable event ChildChange
        /// </summary>
        protected virtual void OnChildChange(EventArgs e)
        {
            // Raised only after a new child has loaded without an exception.
            if (ChildChange != null)
            {
                ChildChange(this, e);
            }
        }

        /// <summary>
        /// Adds a "Navigation" menu in the conventional menu location, and then a "Go To" menu item that will allow
        /// the user to choose one of the navigation entries.
        /// </summary>
        private void BuildGotoMenu()
        {
            // Parents that do not implement IParentMenu get no Navigation menu, so Ctrl+Y does
            // nothing and m_navMenu stays null.
            if (m_parentForm is IParentMenu)
            {
                IParentMenu parentMenu = (IParentMenu)m_parentForm;

                //Create a new navigation menu with a label of 'Navigation'
                m_navMenu = new MenuItem("&Navigation");

                // The insert position follows the additions, so items appear in code order. The
                // last item does not advance it because nothing follows.
                int indexInNavigationMenu = 0;

                //Add the 'Go To...' item to the '&Navigation' menu
                NavigationMenuItem gotoMenuItem = new NavigationMenuItem("Go To...", GotoMenuItem_Clicked, Shortcut.CtrlY);
                // GOTO_MENU_ID marks the item that opens the dialog. Every other clickable item
                // carries an IndicatorFeature, and the click handler reads both kinds through an
                // (int) unbox.
                gotoMenuItem.Tag = GOTO_MENU_ID;
                m_navMenu.MenuItems.Add(indexInNavigationMenu, gotoMenuItem);
                indexInNavigationMenu++;

                NavigationMenuItem mnuSeparator = new NavigationMenuItem("-");
                m_navMenu.MenuItems.Add(indexInNavigationMenu, mnuSeparator);
                indexInNavigationMenu++;

                gotoMenuItem = new NavigationMenuItem("Indicator Info", GotoMenuItem_Clicked);
                gotoMenuItem.Tag = IndicatorFeature.IndicatorInfo;
                m_navMenu.MenuItems.Add(indexInNavigationMenu, gotoMenuItem);
                indexInNavigationMenu++;

                gotoMenuItem = new NavigationMenuItem("Audit Trail Info", GotoMenuItem_Clicked);
                gotoMenuItem.Tag = IndicatorFeature.AuditTrail;
                m_navMenu.MenuItems.Add(indexInNavigationMenu, gotoMenuItem);
                indexInNavigationMenu++;

                gotoMenuItem = new NavigationMenuItem("Scale", GotoMenuItem_Clicked);
                gotoMenuItem.Tag = IndicatorFeature.Scales;
                m_navMenu.MenuItems.Add(indexInNavigationMenu, gotoMenuItem);
                indexInNavigationMenu++;


                mnuSeparator = new NavigationMenuItem("-");
                m_navMenu.MenuItems.Add(indexInNavigationMenu, mnuSeparator);
                indexInNavigationMenu++;

                gotoMenuItem = new NavigationMenuItem("Features", GotoMenuItem_Clicked);
                gotoMenuItem.Tag = IndicatorFeature.General;
                m_navMenu.MenuItems.Add(indexInNavigationMenu, gotoMenuItem);
                indexInNavigationMenu++;

                gotoMenuItem = new NavigationMenuItem("Comm Ports", GotoMenuItem_Clicked);
                gotoMenuItem.Tag = IndicatorFeature.Communications;
                m_navMenu.MenuItems.Add(indexInNavigationMenu, gotoMenuItem);
                indexInNavigationMenu++;

                gotoMenuItem = new NavigationMenuItem("Ethernet TCP", GotoMenuItem_Clicked);
                gotoMenuItem.Tag = IndicatorFeature.EthernetTCP;
                m_navMenu.MenuItems.Add(indexInNavigationMenu, gotoMenuItem);
                indexInNavigationMenu++;

                gotoMenuItem = new NavigationMenuItem("Digital I/O", GotoMenuItem_Clicked);
                gotoMenuItem.Tag = IndicatorFeature.DigitalIO;
                m_navMenu.MenuItems.Add(indexInNavigationMenu, gotoMenuItem);
                indexInNavigationMenu++;

                gotoMenuItem = new NavigationMenuItem("Analog Outputs", GotoMenuItem_Clicked);
                gotoMenuItem.Tag = IndicatorFeature.AnalogOutput;
                m_navMenu.MenuItems.Add(indexInNavigationMenu, gotoMenuItem);
                indexInNavigationMenu++;

                mnuSeparator = new NavigationMenuItem("-");
                m_navMenu.MenuItems.Add(indexInNavigationMenu, mnuSeparator);
                indexInNavigationMenu++;

                gotoMenuItem = new NavigationMenuItem("Stream Editor", GotoMenuItem_Clicked);
                gotoMenuItem.Tag = IndicatorFeature.StreamFormatting;
                m_navMenu.MenuItems.Add(indexInNavigationMenu, gotoMenuItem);
                indexInNavigationMenu++;

                mnuSeparator = new NavigationMenuItem("-");
                m_navMenu.MenuItems.Add(indexInNavigationMenu, mnuSeparator);
                indexInNavigationMenu++;

                gotoMenuItem = new NavigationMenuItem("Ticket Formatting", GotoMenuItem_Clicked);
                gotoMenuItem.Tag = IndicatorFeature.TicketInfo;
                m_navMenu.MenuItems.Add(indexInNavigationMenu, gotoMenuItem);
                indexInNavigationMenu++;

                gotoMenuItem = new NavigationMenuItem("Ticket Editor", GotoMenuItem_Clicked);
                gotoMenuItem.Tag = IndicatorFeature.TicketEditor;
                m_navMenu.MenuItems.Add(indexInNavigationMenu, gotoMenuItem);
                indexInNavigationMenu++;


                mnuSeparator = new NavigationMenuItem("-");
                m_navMenu.MenuItems.Add(indexInNavigationMenu, mnuSeparator);
                indexInNavigationMenu++;

                gotoMenuItem = new NavigationMenuItem("Setpoint Definition", GotoMenuItem_Clicked);
                gotoMenuItem.Tag = IndicatorFeature.SetpointDefinition;
                m_navMenu.MenuItems.Add(indexInNavigationMenu, gotoMenuItem);

                //Add the menu at position 4, conventionally the navigation menu
                parentMenu.AddMenuItem(4, m_navMenu);
            }
        }

        /// <summary>
        /// Create the child control for the given feature
        /// </summary>
        private Control GetChild(IndicatorFeature feature)
        {
            // This returns null for a feature without a case. Every caller passes the result
            // straight to LoadChild, which dereferences it, so each navigable feature needs a
            // case. Children that take the parent form get null for any interface the form does
            // not implement.
            Control tempControl = null;

            switch (feature)
            {
                case IndicatorFeature.IndicatorInfo:
                    tempControl = new IndicatorInfoControl(m_indicator, m_parentForm as IParentComm);
                    break;
                case IndicatorFeature.Scales:
                    tempControl = new ScalesControl(m_indicator.Scale);
                    break;
                case IndicatorFeature.General:
                    tempControl = new GeneralControl(m_indicator);
                    break;
                case IndicatorFeature.Communications:
                    tempControl = new CommControl(m_indicator.CommPorts);
                    break;
                case IndicatorFeature.EthernetTCP:
                    tempControl = new EthernetTcpControl(m_indicator);
                    break;
                case IndicatorFeature.DigitalIO:
                    tempControl = new DigIOControl(m_indicator.DigitalIo);
                    break;
                case IndicatorFeature.AnalogOutput:
                    tempControl = new AnalogControl(m_indicator.AnalogOutputs);
                    break;
                case IndicatorFeature.TicketInfo:
                    tempControl = new TktInfoControl(m_indicator);
                    break;
                case IndicatorFeature.TicketEditor:
                    tempControl = new TicketEditorControl(m_indicator, m_parentForm as IChildStatus);
                    break;
                case IndicatorFeature.SetpointDefinition:
                    tempControl = new SetpointsControl(m_indicator);
                    break;
                case IndicatorFeature.StreamFormatting:
                    tempControl = new StreamControl(m_indicator);
                    break;
                case IndicatorFeature.AuditTrail:
                    tempControl = new AuditControl(m_parentForm as IParentComm, m_parentForm as IParentToolbar);
                    break;
            }
            return tempControl;
        }

        /// <summary>
        /// Handler for the user clicking an item of the navigation menu
        /// </summary>
        private void GotoMenuItem_Clicked(object sender, EventArgs e)
        {
            //Find out which item was clicked on, and how it was clicked (via Goto or somewhere else)
            NavigationMenuItem menuItem = ((NavigationMenuItem)sender);

            //Check if selection return value...
            if ((int)(menuItem.Tag) != GOTO_MENU_ID)
            {
                //Selection found on tree, handle accordingly
                m_parentForm.Refresh();
                // This is reached only for feature items, so the tag here is an IndicatorFeature.
                m_currentFeature = (IndicatorFeature)menuItem.Tag;

                // The old child is removed before the new one is built. If construction throws,
                // the error is logged, the host stays empty and ChildChange is not raised. Unlike
                // the navigation builder path, choosing the current page again still recreates it.
                try
                {
                    UnloadChild();
                    LoadChild(GetChild(m_currentFeature));
                    OnChildChange(new EventArgs());
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex.ToString());
                }
            }
            else
            {
                //Present modal selection dialog (Goto form)
                using (GoToForm objGo = new GoToForm())
                {
                    // Cancel or closing the dialog leaves the current page untouched.
                    if (objGo.ShowDialog(m_parentForm) == DialogResult.OK)
                    {
                        m_parentForm.Refresh();
                        m_currentFeature = objGo.SelectedFeature;

                        try
                        {
                            UnloadChild();
                            LoadChild(GetChild(m_currentFeature));
                            OnChildChange(new EventArgs());
                        }
                        catch (Exception ex)
                        {
                            Trace.WriteLine(ex.ToString());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Add a control to the child host of the main window
        /// </summary>
        private void LoadChild(Control childControl)
        {
            //Provided for very slow systems where size can cause problems when initializing control
            m_parentForm.SuspendLayout();

            //Make it as big as possible
            childControl.Name = "ChildControl";
            // Dock = Fill overrides this position once layout resumes.
            childControl.Location = new System.Drawing.Point(m_parentForm.Width, m_parentForm.Height / 2);
            childControl.TabIndex = 1;
            childControl.Dock = DockStyle.Fill;

            //Save reference for UnloadChild
            UserInterfaceControl = childControl;

            //Add our control to the child zone of the parent
            m_controlParent.Controls.Add(childControl);
            childControl.Parent = m_controlParent;

            // Passing true runs the pending layout immediately, so the docked child fills the
            // host.
            m_parentForm.ResumeLayout(true);
        }

        /// <summary>
        /// Handler for the navigation control for when the user makes an item selection (to change left panels, for example)
        /// </summary>
        private void m_navigation_ItemClicked(object sender, NavigationBuilder.ItemClickedEventArgs args)
        {
            //If old and new features are the same, do nothing
            if (m_currentFeature == args.Feature)
            {
                // Selecting the page already shown keeps the existing control instead of
                // rebuilding it.
                return;
            }

            //If user choice is different, update it, and re-create the child control
            m_currentFeature = args.Feature;

            try
            {
                UnloadChild();
                LoadChild(GetChild(m_currentFeature));
                OnChildChange(new EventArgs());
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Remove the "Navigation" menu/"Go To" menu when it is no longer needed (from Dispose, for example) 
        /// </summary>
        private void RemoveGotoMenu()
        {
            if (m_parentForm is IParentMenu)
            {
                IParentMenu parentMenu = (IParentMenu)m_parentForm;
                if (m_navMenu != null)
                {
                    parentMenu.RemoveMenuItem(m_navMenu);
                }
            }
        }

        /// <summary>
        /// Removes and disposes the current child control
        /// </summary>
        private void UnloadChild()
        {
            if (UserInterfaceControl != null)
            {
                // Focus moves to the host first so that it does not stay on a control that is
                // about to be disposed.
                m_controlParent.Focus();
                m_controlParent.Controls.Remove(UserInterfaceControl);
                try
                {
                    UserInterfaceControl.Dispose();
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex.ToString());
                }
                // The reference is cleared even when Dispose throws, so UnloadChild is never
                // repeated for the same control.
                UserInterfaceControl = null;
            }
        }
    }
}
