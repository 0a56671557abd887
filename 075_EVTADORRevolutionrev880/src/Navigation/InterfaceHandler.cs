/*
 * Swaps the configuration page shown in a host control to match the section the user picks. The
 * constructor creates a NavigationBuilder for the navigation host and subscribes to its
 * ItemClicked event. It also adds a Navigation menu when the parent form implements IParentMenu,
 * then loads the indicator information page. Clicks from the builder, from the menu and from the
 * Go To dialog all follow one path: record the feature, unload the current child, build a new
 * control with GetChild, load it into the host and raise ChildChange. Only UnloadChild and
 * LoadChild change the shared child control, and Dispose undoes the setup.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using EVTADOR.Revolution.rev880;
using EVTADOR.Revolution.rev880.General;
using EVTADOR.Revolution.rev880.Communications;
using EVTADOR.Revolution.rev880.Scale;
using EVTADOR.Revolution.rev880.DigitalIO;
using EVTADOR.Revolution.rev880.Ticket;
using EVTADOR.Revolution.rev880.Analog;
using EVTADOR.Revolution.rev880.Network;
using EVTADOR.Revolution.rev880.Stream;
using EVTADOR.Revolution.rev880.Setpoints;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev880.Navigation
{
    /// <summary>
    /// Owns each child control it loads. Replacing the page, or disposing this handler, disposes
    /// the old control.
    /// </summary>
    public class InterfaceHandler : System.IDisposable
    {
        #region Event Handlers
        /// <summary>
        /// Raised after a click has replaced the child control. The constructor and UpdateChild do
        /// not raise it.
        /// </summary>
        public event EventHandler         ChildChange;
        #endregion // Event Handlers

        #region Constants
        /// <summary>
        /// Tag of the Go To... menu entry. GotoMenuItem_Clicked uses it to open the dialog instead
        /// of loading a feature directly.
        /// </summary>
        private const Int32 GOTO_MENU_ID = -1;
        #endregion // Constants

        #region Private Data
        private Control                  _childControl = null;
        private Control                  _controlParent = null;
        /// <summary>
        /// Feature whose page is recorded as showing. Clicks from the navigation builder for this
        /// same feature are ignored.
        /// </summary>
        private IndicatorFeature         _currentFeature;   
        private bool                     _disposed = false;
        private Indicator                _indicator = null;
        private NavigationBuilder        _navigation = null;
        /// <summary>
        /// The Navigation menu added to the parent form. It stays null when the parent does not
        /// implement IParentMenu, and RemoveGotoMenu checks for that.
        /// </summary>
        private MenuItem                 _navMenu = null;
        private Form                     _parentForm = null;
        #endregion // Private Data

        #region Constructor
        // form required for parent form ref, control required for child control add
        public InterfaceHandler(Indicator indicator, Form parent, INavigationHost navHost, Control childHost)
        {
            // parent and childHost are used by LoadChild and the menu handlers without null
            // checks, so both must be set.
            _parentForm = parent;
            _controlParent = childHost;
            _indicator = indicator;

            // create the navigation interface
            _navigation = NavigationBuilderFactory.Create(navHost);

            // set the clicked event
            _navigation.ItemClicked += new NavigationBuilder.ItemClickedEventHandler(m_navigation_ItemClicked);

            // build the goto menu in the parent form
            BuildGotoMenu();

            // load the indicator child feature
            LoadChild(GetChild(IndicatorFeature.IndicatorInfo));
        }
        #endregion // Constructor

        #region Private Methods
        // build the navigation menu and add it to the parent form
        private void BuildGotoMenu()
        {
            // The menu is built only for parents that implement IParentMenu. Otherwise nothing is
            // added and _navMenu stays null.
            if (_parentForm is IParentMenu)
            {
                IParentMenu parent = (IParentMenu)_parentForm;
                NavigationMenuItem item;
                // Insertion index, advanced after each Add so the items appear in the order
                // written here.
                Int32 i = 0;

                _navMenu = new MenuItem("&Navigation");

                item = new NavigationMenuItem("Go To...", new System.EventHandler(this.GotoMenuItem_Clicked), Shortcut.CtrlY);
                // The -1 tag is the only thing that tells the Go To entry apart from feature
                // entries. Ctrl+Y opens it.
                item.Tag = GOTO_MENU_ID;
                _navMenu.MenuItems.Add(i, item);
                i++;

                // Separators get no click handler and no Tag.
                item = new NavigationMenuItem("-"); // NavigationMenuItem("-") is actually a Split Bar.
                _navMenu.MenuItems.Add(i, item);
                i++;

                item = new NavigationMenuItem("Indicator Info", new System.EventHandler(this.GotoMenuItem_Clicked));
                item.Tag = IndicatorFeature.IndicatorInfo;
                _navMenu.MenuItems.Add(i, item);
                i++;

                item = new NavigationMenuItem("Audit Trail Info", new System.EventHandler(this.GotoMenuItem_Clicked));
                item.Tag = IndicatorFeature.AuditTrail;
                _navMenu.MenuItems.Add(i, item);
                i++;

                item = new NavigationMenuItem("Scale", new System.EventHandler(this.GotoMenuItem_Clicked));
                item.Tag = IndicatorFeature.Scales;
                _navMenu.MenuItems.Add(i, item);
                i++;

                item = new NavigationMenuItem("-"); // NavigationMenuItem("-") is actually a Split Bar.
                _navMenu.MenuItems.Add(i, item);
                i++;

                item = new NavigationMenuItem("Program", new System.EventHandler(this.GotoMenuItem_Clicked));
                item.Tag = IndicatorFeature.General;
                _navMenu.MenuItems.Add(i, item);
                i++;

                item = new NavigationMenuItem("Comm Ports", new System.EventHandler(this.GotoMenuItem_Clicked));
                item.Tag = IndicatorFeature.Communications;
                _navMenu.MenuItems.Add(i, item);
                i++;

                item = new NavigationMenuItem("Ethernet TCP", new System.EventHandler(this.GotoMenuItem_Clicked));
                item.Tag = IndicatorFeature.EthernetTCP;
                _navMenu.MenuItems.Add(i, item);
                i++;

                item = new NavigationMenuItem("Digital I/O", new System.EventHandler(this.GotoMenuItem_Clicked));
                item.Tag = IndicatorFeature.DigitalIO;
                _navMenu.MenuItems.Add(i, item);
                i++;

                item = new NavigationMenuItem("Analog Outputs", new System.EventHandler(this.GotoMenuItem_Clicked));
                item.Tag = IndicatorFeature.AnalogOutput;
                _navMenu.MenuItems.Add(i, item);
                i++;

                item = new NavigationMenuItem("-"); // NavigationMenuItem("-") is actually a Split Bar.
                _navMenu.MenuItems.Add(i, item);
                i++;

                item = new NavigationMenuItem("Stream Editor", new System.EventHandler(this.GotoMenuItem_Clicked));
                item.Tag = IndicatorFeature.StreamFormatting;
                _navMenu.MenuItems.Add(i, item);
                i++;

                item = new NavigationMenuItem("-"); // NavigationMenuItem("-") is actually a Split Bar.
                _navMenu.MenuItems.Add(i, item);
                i++;

                item = new NavigationMenuItem("Ticket Formatting", new System.EventHandler(this.GotoMenuItem_Clicked));
                item.Tag = IndicatorFeature.TicketInfo;
                _navMenu.MenuItems.Add(i, item);
                i++;

                item = new NavigationMenuItem("Ticket Editor", new System.EventHandler(this.GotoMenuItem_Clicked));
                item.Tag = IndicatorFeature.TicketEditor;
                _navMenu.MenuItems.Add(i, item);
                i++;

                item = new NavigationMenuItem("-"); // NavigationMenuItem("-") is actually a Split Bar.
                _navMenu.MenuItems.Add(i, item);
                i++;

                item = new NavigationMenuItem("Setpoint Definition", new System.EventHandler(this.GotoMenuItem_Clicked));
                item.Tag = IndicatorFeature.SetpointDefinition;
                _navMenu.MenuItems.Add(i, item);
                i++;

                // Hands the finished menu to the parent together with the position value 4. Where
                // it ends up depends on the parent's AddMenuItem.
                parent.AddMenuItem(4, _navMenu);
            }
        } // BuildGotoMenu
      
        // return the control associated with this indicator feature
        private Control GetChild(IndicatorFeature feature)
        {
            Control control = null;

            // Each call creates a new control. A feature with no case here returns null. The
            // parent form is cast with as, so a parent that lacks IParentComm, IChildStatus or
            // IParentToolbar passes null for that argument.
            switch (feature)
            {
                case IndicatorFeature.IndicatorInfo:
                    control = new IndicatorInfoControl(_indicator,_parentForm as IParentComm);
                    break;
                case IndicatorFeature.Scales:
                    control = new ScalesControl(_indicator.Scale);
                    break;
                case IndicatorFeature.General:
                    control = new GeneralControl(_indicator);
                    break;
                case IndicatorFeature.Communications:
                    control = new CommControl(_indicator.CommPorts);
                    break;
                case IndicatorFeature.EthernetTCP:
                    control = new EthernetTCPControl(_indicator);
                    break;
                case IndicatorFeature.DigitalIO:
                    control = new DigIOControl(_indicator.DigitalIO);
                    break;
                case IndicatorFeature.AnalogOutput:
                    control = new AnalogControl(_indicator.AnalogOutputs);
                    break;
                case IndicatorFeature.TicketInfo:
                    control = new TktInfoControl(_indicator);
                    break;
                case IndicatorFeature.TicketEditor:
                    control = new TicketEditorControl(_indicator, _parentForm as IChildStatus); 
                    break;
                case IndicatorFeature.SetpointDefinition:
                    control = new SetpointsControl(_indicator);
                    break;
                case IndicatorFeature.StreamFormatting:
                    control = new StreamControl(_indicator);
                    break;
	            case IndicatorFeature.AuditTrail:
	                control = new AuditControl(_parentForm as IParentComm, _parentForm as IParentToolbar);
	                break;
            }
            return control;
        } // GetChild
      
        // event handler when an item in the goto dropdown menu is clicked
        private void GotoMenuItem_Clicked(object sender, System.EventArgs e)
        {
            NavigationMenuItem item = (NavigationMenuItem)sender;

            // Every feature entry and the Go To entry share this handler. The tag is unboxed as
            // Int32 to test for -1 before it is used as a feature.
            if (((Int32)item.Tag) == GOTO_MENU_ID)
            {
                // goto menu item was clicked, show the goto form
                using (GoToForm goTo = new GoToForm())
                {  
                    // show goto dialog
                    if (goTo.ShowDialog(_parentForm) == DialogResult.OK)
                    {
                        _parentForm.Refresh();
                        // Cancel leaves the current page alone. On OK the chosen feature is
                        // reloaded even if it is already showing, since this path has no
                        // same-feature check.
                        _currentFeature = goTo.SelectedFeature;
                        // An exception from unloading, creating or loading is written to the
                        // trace. ChildChange is then not raised, and the host may be left with no
                        // child.
                        try
                        {
                            this.UnloadChild();
                            this.LoadChild(this.GetChild(_currentFeature));
                            OnChildChange(new EventArgs());
                        }
                        catch (Exception ex)
                        {
                            Trace.WriteLine(ex.ToString());
                        }
                    }
                }
            }
            else if ((Int32)item.Tag != -1)
            {
                // navigation menu item was clicked
                _parentForm.Refresh();
                // Menu entries also reload the page when it is the one already showing.
                _currentFeature = (IndicatorFeature)item.Tag;
                try
                {
                    this.UnloadChild();
                    this.LoadChild(this.GetChild(_currentFeature));
                    OnChildChange(new EventArgs());
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex.ToString());
                }
            }
        } // GotoMenuItem_Clicked

        // event handler for a navigation item click event
        private void m_navigation_ItemClicked(object sender, NavigationBuilder.ItemClickedEventArgs args)
        {
            // check if current feature is shown
            if (_currentFeature == args.Feature)
            {
                return;
            }
            // The feature is recorded before the reload is tried. After a failed load, a second
            // click on the same item is therefore ignored by the check above.
            _currentFeature = args.Feature;

            // attempt to unload and reload indicator child control
            try
            {
                this.UnloadChild();
                this.LoadChild(this.GetChild(_currentFeature));
                OnChildChange(new EventArgs());
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
            }
        } // m_navigation_ItemClicked

        // remove Goto menu item from parent form
        private void RemoveGotoMenu()
        {
            // Removes the menu only if BuildGotoMenu added one.
            if ((_parentForm is IParentMenu) && (_navMenu != null))
            {
                ((IParentMenu)_parentForm).RemoveMenuItem(_navMenu);
            }
        } // RemoveGotoMenu

        /// <summary>
        /// Does nothing when no child is loaded. Focus moves to the host first so it does not stay
        /// on the control being removed. A failing Dispose is traced, and the field is cleared
        /// either way, so the next LoadChild starts from an empty slot.
        /// </summary>
        private void UnloadChild()
        {
            if (_childControl != null)
            {
                _controlParent.Focus();

                _controlParent.Controls.Remove(_childControl);
                try
                {
                    _childControl.Dispose();
                }
                catch (Exception e)
                {
                    Trace.WriteLine(e.ToString());
                }
                _childControl = null;
            }
        } // UnloadChild
      
        /// <summary>
        /// Invokes ChildChange handlers, with this handler as sender, only when at least one is
        /// subscribed. Subclasses may override it.
        /// </summary>
        protected virtual void OnChildChange(EventArgs e)
        {
            if (ChildChange != null)
            {
                ChildChange(this, e);
            }
        } // OnChildChange
      

        /// <summary>
        /// Sets the new control to fill _controlParent and adds it there while the parent form's
        /// layout is suspended, so the form lays out once on resume. It does not remove the
        /// previous child, so callers run UnloadChild first.
        /// </summary>
        private void LoadChild(Control childControl)
        {
            _parentForm.SuspendLayout();
            childControl.Name = "ChildControl";
            childControl.Location = new System.Drawing.Point(_parentForm.Width, _parentForm.Height / 2);
            childControl.TabIndex = 1;
            childControl.Dock = DockStyle.Fill;

            _childControl = childControl;
            _controlParent.Controls.Add(childControl);
            childControl.Parent = _controlParent;
            _parentForm.ResumeLayout(true);
        } // LoadChild

        #endregion // Private Methods

        #region IDisposable implementation

        /// <summary>
        /// Runs once. It disposes the navigation builder, removes the menu and unloads the child.
        /// An exception in one step skips the later steps and is traced, but the handler is still
        /// marked disposed, so a second call does nothing.
        /// </summary>
        public void Dispose()
        {
            if (!_disposed)
            {
                try
                {
                    _navigation.Dispose();

                    RemoveGotoMenu();

                    UnloadChild();
                }
                catch (Exception e)
                {
                    Trace.WriteLine(e.ToString());
                }
                _disposed = true;
            }
        } // Dispose

        #endregion // IDisposable implementation

        #region Public Methods
        
        /// <summary>
        /// Rebuilds the page for the current feature. Unlike the click handlers, it neither catches
        /// exceptions nor raises ChildChange.
        /// </summary>
        public void UpdateChild()
        {
            UnloadChild();
            LoadChild(GetChild(_currentFeature)); // returns the child for the given feature
        }

        #endregion // Public Methods

        #region Public Properties
        /// <summary>
        /// The currently loaded page, or null after an unload or a failed load.
        /// </summary>
        public Control UserInterfaceControl
        {
            get
            {
                return _childControl;
            }
        }

        #endregion // Public Properties
    } // public class InterfaceHandler
}
