/*
 * Keeps at most one editor control for the chosen indicator feature inside a host container, and
 * swaps it when the user picks a feature from the navigation builder, from a Navigation menu on
 * the parent form, or from the Go To dialog. Each swap follows the same order. UnloadChild removes
 * and disposes the current control, GetChild creates a new one for the feature, LoadChild docks it
 * into the container and records it in UserInterfaceControl, and ChildChange is raised. Dispose
 * releases the builder, removes the menu and unloads the current control.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev680.v1.Ticket;

namespace EVTADOR.Revolution.rev680.v1.Navigation
{
    public class InterfaceHandler : IDisposable
    {
        #region Members
        /// <summary>
        /// Tag of the Go To menu item; feature items carry an IndicatorFeature tag instead, and the
        /// click handler tells the two apart by this value.
        /// </summary>
        private const int GOTO_MENU_ID = -1;
        private readonly Control m_controlParent;
        private IndicatorFeature m_currentFeature;
        private bool m_disposed;
        private readonly Indicator m_indicator;
        private readonly NavigationBuilder m_navigation;
        private MenuItem m_navMenu;
        private readonly Form m_parentForm;
       
        #endregion

        #region Constructors
        /// <summary>
        /// The builder comes from NavigationBuilderFactory for the given host, and its ItemClicked
        /// event is subscribed before any page is loaded. The Indicator Info page is shown first,
        /// but m_currentFeature is not set here, so it keeps its default value until the first
        /// switch.
        /// </summary>
        public InterfaceHandler(Indicator indicator, Form parent, INavigationHost navHost, Control childHost)
        {
            m_parentForm = parent;
            m_controlParent = childHost;
            m_indicator = indicator;
            m_navigation = NavigationBuilderFactory.Create(navHost);
            m_navigation.ItemClicked += m_navigation_ItemClicked;

            BuildGotoMenu();

            LoadChild(GetChild(IndicatorFeature.IndicatorInfo));
        }

        #endregion

        #region Event Handlers
        /// <summary>
        /// Raised after a switch made from the menu, the Go To dialog or the navigation builder;
        /// the constructor and UpdateChild do not raise it.
        /// </summary>
        public event EventHandler ChildChange;

        protected virtual void OnChildChange(EventArgs e)
        {
            ChildChange?.Invoke(this, e);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Adds a Navigation menu only when the parent form implements IParentMenu; otherwise
        /// m_navMenu stays null and RemoveGotoMenu does nothing.
        /// </summary>
        private void BuildGotoMenu()
        {
            var menuParent = m_parentForm as IParentMenu;
           
            if (menuParent != null)
            {
                var menuServices = menuParent;
                m_navMenu = new MenuItem("&Navigation");
             
                // mnuIndex is advanced before each insert, so items appear in the order written
                // here: Go To first, then the feature items in groups divided by separators.
                var mnuIndex = 0;

                var nMenuItem = new NavigationMenuItem("Go To...", GotoMenuItem_Clicked, Shortcut.CtrlY)
                {Tag = GOTO_MENU_ID};
                m_navMenu.MenuItems.Add(mnuIndex, nMenuItem);

                mnuIndex++;
                // Separator items have no click handler and no tag, so they never reach
                // GotoMenuItem_Clicked.
                nMenuItem = new NavigationMenuItem("-");
                m_navMenu.MenuItems.Add(mnuIndex, nMenuItem);

                mnuIndex++;
                nMenuItem = new NavigationMenuItem("Indicator Info", GotoMenuItem_Clicked)
                {Tag = IndicatorFeature.IndicatorInfo};
                m_navMenu.MenuItems.Add(mnuIndex, nMenuItem);

                mnuIndex++;
                // Audit Trail is offered in this menu but not in the GoToForm tree.
                nMenuItem = new NavigationMenuItem("Audit Trail Info", GotoMenuItem_Clicked)
                {Tag = IndicatorFeature.AuditTrail};
                m_navMenu.MenuItems.Add(mnuIndex, nMenuItem);

                mnuIndex++;
                nMenuItem = new NavigationMenuItem("Scale", GotoMenuItem_Clicked) { Tag = IndicatorFeature.Scales };
                m_navMenu.MenuItems.Add(mnuIndex, nMenuItem);


                mnuIndex++;
                nMenuItem = new NavigationMenuItem("-");
                m_navMenu.MenuItems.Add(mnuIndex, nMenuItem);

                mnuIndex++;
                nMenuItem = new NavigationMenuItem("Features", GotoMenuItem_Clicked)
                {Tag = IndicatorFeature.General};
                m_navMenu.MenuItems.Add(mnuIndex, nMenuItem);

                mnuIndex++;
                nMenuItem = new NavigationMenuItem("Comm Ports", GotoMenuItem_Clicked)
                { Tag = IndicatorFeature.Communications };
                m_navMenu.MenuItems.Add(mnuIndex, nMenuItem);


                mnuIndex++;
                nMenuItem = new NavigationMenuItem("Ethernet TCP", GotoMenuItem_Clicked)
                { Tag = IndicatorFeature.EthernetTCP };
                m_navMenu.MenuItems.Add(mnuIndex, nMenuItem);

                mnuIndex++;
                nMenuItem = new NavigationMenuItem("Digital I/O", GotoMenuItem_Clicked)
                { Tag = IndicatorFeature.DigitalIO };
                m_navMenu.MenuItems.Add(mnuIndex, nMenuItem);

                mnuIndex++;
                nMenuItem = new NavigationMenuItem("Analog Outputs", GotoMenuItem_Clicked)
                { Tag = IndicatorFeature.AnalogOutput };
                m_navMenu.MenuItems.Add(mnuIndex, nMenuItem);


                mnuIndex++;
                nMenuItem = new NavigationMenuItem("-");
                m_navMenu.MenuItems.Add(mnuIndex, nMenuItem); 

                mnuIndex++;
                nMenuItem = new NavigationMenuItem("Stream Editor", GotoMenuItem_Clicked)
                { Tag = IndicatorFeature.StreamFormatting };
                m_navMenu.MenuItems.Add(mnuIndex, nMenuItem);

                mnuIndex++;
                nMenuItem = new NavigationMenuItem("-");
                m_navMenu.MenuItems.Add(mnuIndex, nMenuItem);

                mnuIndex++;
                nMenuItem = new NavigationMenuItem("Ticket Formatting", GotoMenuItem_Clicked)
                { Tag = IndicatorFeature.TicketInfo };
                m_navMenu.MenuItems.Add(mnuIndex, nMenuItem);

                mnuIndex++;
                nMenuItem = new NavigationMenuItem("Ticket Editor", GotoMenuItem_Clicked)
                { Tag = IndicatorFeature.TicketEditor };
                m_navMenu.MenuItems.Add(mnuIndex, nMenuItem);

                mnuIndex++;
                nMenuItem = new NavigationMenuItem("-");
                m_navMenu.MenuItems.Add(mnuIndex, nMenuItem); 

                mnuIndex++;
                nMenuItem = new NavigationMenuItem("Setpoint Definition", GotoMenuItem_Clicked)
                { Tag = IndicatorFeature.SetpointDefinition };
                m_navMenu.MenuItems.Add(mnuIndex, nMenuItem);

                menuServices.AddMenuItem(4, m_navMenu);
            }
        }

        /// <summary>
        /// Maps a feature to a new editor control built on the matching part of m_indicator. Some
        /// controls also receive the parent form cast with as to IParentComm, IChildStatus or
        /// IParentToolbar, which yields null when the form does not implement that interface. A
        /// feature without a case here returns null.
        /// </summary>
        private Control GetChild(IndicatorFeature feature)
        {
            Control child = null;

            switch (feature)
            {
                case IndicatorFeature.IndicatorInfo:
                    child = new IndicatorInfoControl(m_indicator, m_parentForm as IParentComm);
                    break;
                case IndicatorFeature.Scales:
                    child = new EVTADOR.Revolution.rev680.v1.Scale.ScalesControl(m_indicator.Scale);
                    break;
                case IndicatorFeature.General:
                    child = new General.GeneralControl(m_indicator);
                    break;
                case IndicatorFeature.Communications:
                    child = new Communications.CommControl(m_indicator.CommPorts);
                    break;
                case IndicatorFeature.EthernetTCP:
                    child = new Network.EthernetTcpControl(m_indicator);
                    break;
                case IndicatorFeature.DigitalIO:
                    child = new EVTADOR.Revolution.rev680.v1.DigitalIO.DigIOControl(m_indicator.DigitalIo);
                    break;
                case IndicatorFeature.AnalogOutput:
                    child = new Analog.AnalogControl(m_indicator.AnalogOutputs);
                    break;
                case IndicatorFeature.TicketInfo:
                    child = new Ticket.TktInfoControl(m_indicator);
                    break;
                case IndicatorFeature.TicketEditor:
                    child = new Ticket.TicketEditorControl(m_indicator, m_parentForm as IChildStatus);
                    break;
                case IndicatorFeature.SetpointDefinition:
                    child = new Setpoints.SetpointsControl(m_indicator);
                    break;
                case IndicatorFeature.StreamFormatting:
                    child = new EVTADOR.Revolution.rev680.v1.Stream.StreamControl(m_indicator);
                    break;
                case IndicatorFeature.AuditTrail:
                    child = new AuditControl(m_parentForm as IParentComm, m_parentForm as IParentToolbar);
                    break;
            }

            return child;
        }

        /// <summary>
        /// Handles both kinds of menu item. The Go To item opens GoToForm modally and switches only
        /// when it returns OK, so Cancel leaves the current page as it is. A feature item switches
        /// at once, even to the feature already shown, because this path does not compare with
        /// m_currentFeature as m_navigation_ItemClicked does.
        /// </summary>
        private void GotoMenuItem_Clicked(object sender, EventArgs e)
        {
            var item = (NavigationMenuItem) sender;

            if ((int) item.Tag == GOTO_MENU_ID)
            {
                // using disposes the dialog, and its image list with it, after the choice has been
                // read.
                using (var dlg = new GoToForm())
                {
                    if (dlg.ShowDialog(m_parentForm) == DialogResult.OK)
                    {
                        m_parentForm.Refresh();
                        m_currentFeature = dlg.SelectedFeature;
                        // Any exception during the swap is traced and swallowed; because
                        // UnloadChild runs first, a failure in GetChild or LoadChild leaves the
                        // container without a child.
                        try
                        {
                            UnloadChild();
                            LoadChild(GetChild(m_currentFeature));
                            OnChildChange(new EventArgs());
                        }
                        catch (Exception ex)
                        {
                            Trace.WriteLine(ex);
                        }
                    }
                }
            }
            else
            {
                m_parentForm.Refresh();

                m_currentFeature = (IndicatorFeature) item.Tag;
                try
                {
                    UnloadChild();
                    LoadChild(GetChild(m_currentFeature));
                    OnChildChange(new EventArgs());
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex);
                }
            }
        }

        /// <summary>
        /// Sets up the new control, records it in UserInterfaceControl and adds it to
        /// m_controlParent while layout of the parent form is suspended; ResumeLayout(true) then
        /// performs the pending layout. Dock Fill takes precedence over the Location set here, so
        /// the control fills the container.
        /// </summary>
        private void LoadChild(Control childControl)
        {
            m_parentForm.SuspendLayout();
            childControl.Name = "ChildControl";
            childControl.Location = new Point(m_parentForm.Width, m_parentForm.Height/2);
            childControl.TabIndex = 1;
            childControl.Dock = DockStyle.Fill;
            UserInterfaceControl = childControl;

            m_controlParent.Controls.Add(childControl);
            childControl.Parent = m_controlParent;

            m_parentForm.ResumeLayout(true);
        }

        /// <summary>
        /// A click on the feature already shown is ignored, so the current control is not disposed
        /// and recreated.
        /// </summary>
        private void m_navigation_ItemClicked(object sender, NavigationBuilder.ItemClickedEventArgs args)
        {
            if (m_currentFeature == args.Feature)
            {
                return;
            }

            m_currentFeature = args.Feature;

            try
            {
                UnloadChild();
                LoadChild(GetChild(m_currentFeature));
                OnChildChange(new EventArgs());
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex);
            }
        }

        /// <summary>
        /// Removes the Navigation menu only if one was built, which needs both an IParentMenu
        /// parent form and a non-null m_navMenu.
        /// </summary>
        private void RemoveGotoMenu()
        {
            var menuParent = m_parentForm as IParentMenu;
          
            if (menuParent != null && m_navMenu != null)
            {
                menuParent.RemoveMenuItem(m_navMenu);
            }
        }

        /// <summary>
        /// Focus moves to the container before the child is taken out, then the child is disposed.
        /// An exception from Dispose is traced and the reference is still cleared, so the next
        /// LoadChild starts from an empty slot; with no current child nothing happens.
        /// </summary>
        private void UnloadChild()
        {
            if (UserInterfaceControl != null)
            {
                m_controlParent.Focus();
                m_controlParent.Controls.Remove(UserInterfaceControl);
                try
                {
                    UserInterfaceControl.Dispose();
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex);
                }

                UserInterfaceControl = null;
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// The m_disposed flag makes repeat calls do nothing. The steps run in the order builder,
        /// menu, child; an exception skips the remaining steps and is traced, and the handler is
        /// still marked disposed.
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
                    Trace.WriteLine(ex);
                }
                m_disposed = true;
            }
        }
        /// <summary>
        /// Replaces the current control with a fresh one for the same feature, without raising
        /// ChildChange and without catching exceptions.
        /// </summary>
        public void UpdateChild()
        {
            UnloadChild();
            LoadChild(GetChild(m_currentFeature));
        }
       
        #endregion

        #region Public Properties
        /// <summary>
        /// The control currently hosted in m_controlParent, or null after UnloadChild; only
        /// LoadChild and UnloadChild set it.
        /// </summary>
        public Control UserInterfaceControl { get; private set; }

        #endregion

        
    }
}
