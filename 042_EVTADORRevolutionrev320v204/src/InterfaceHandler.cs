// From 047_EVTADORRevolutionrev320isplus/src/InterfaceHandler.cs, namespace renamed: the v2.04 Indicator and GoToForm use it and no rev320 part holds it.
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev320.v204.General;
using EVTADOR.Revolution.rev320.v204.Scales;
using EVTADOR.Revolution.rev320.v204.Communications;
using EVTADOR.Revolution.rev320.v204.Analog;
using EVTADOR.Revolution.rev320.v204.DigitalIO;
using EVTADOR.Revolution.rev320.v204.Tickets;

namespace EVTADOR.Revolution.rev320.v204
{
	/// <summary>
	/// Summary description for InterfaceHandler.
	/// </summary>
	public class InterfaceHandler : IDisposable
    {
		#region Inner Classes and Structs

		/// <summary>
		/// Identifies each configuration page. The implicit values run 0 to 8 in declaration order.
		/// NavigationBuilderNew casts them to int for navigation item IDs and casts the IDs back,
		/// and its click filter relies on them staying non-negative.
		/// </summary>
		public enum IndicatorFeature
		{		
			IndicatorInfo,
			Scales,
			Calibration,
			General,
			Communications,
			AnalogOut,
			DigitalIO,
			TicketInfo,
			TicketEditor
		}
		#endregion // Inner Classes and Structs
		
		#region Members

        /// <summary>
        /// Tag for the "Go To..." menu entry. -1 cannot equal any feature value, so
        /// GotoMenuItem_Clicked can tell it apart from the page entries.
        /// </summary>
        private const int GOTO_MENU_ID = -1;		
		/// <summary>
		/// Raises ItemClicked when a page is picked on the navigation bar. When a page is picked
		/// from the menu instead, Syncronize tells it which group to show.
		/// </summary>
		private NavigationBuilder m_navigation;
		private Form m_parentForm;
        /// <summary>
        /// The page currently shown inside m_childHost, or null between UnloadChild and LoadChild.
        /// It is exposed through UserInterfaceControl.
        /// </summary>
        private Control m_childControl;
        private Control m_childHost;
        private Indicator m_indicator;
        /// <summary>
        /// Page the user last picked. Its default is IndicatorInfo (value 0), which matches the
        /// page the constructor loads, so a first click on Indicator Info is ignored as a repeat.
        /// </summary>
        private IndicatorFeature m_currentFeature;
        /// <summary>
        /// Top-level "&amp;Navigation" menu. It stays null when the parent form does not implement
        /// IParentMenu, which RemoveGotoMenu checks.
        /// </summary>
        private MenuItem m_navMenu;
        /// <summary>
        /// Set by Dispose so a second call does nothing.
        /// </summary>
        private bool m_disposed;

		#endregion // Members

		#region Constructors & Destructors

        /// <summary>
        /// The order matters: the navigation bar is built and subscribed first, then the menu, and
        /// only then is the Indicator Info page created and placed in childHost. The parent form
        /// must implement IParentToolbar and IParentComm, or creating that first page throws here,
        /// outside any try block.
        /// </summary>
        public InterfaceHandler(Indicator indicator,
                                Form parent,
                                INavigationHost navHost,
                                Control childHost)
		{
            m_parentForm = parent;
            m_childHost = childHost;
            m_indicator = indicator;

            // create navigation handler
		    m_navigation = NavigationBuilderFactory.Create(navHost);
                   
            // handle the user clicking on the navigation
            m_navigation.ItemClicked += new NavigationBuilder.ItemClickedEventHandler(m_navigation_ItemClicked);

            // build the goto dialog for display from the menu
            BuildGotoMenu();

            // load the initial control
            LoadChild(GetChild(IndicatorFeature.IndicatorInfo));		    
        }                

        /// <summary>
        /// The finalizer only marks the object disposed; the navigation, menu and page are released
        /// only through Dispose().
        /// </summary>
        ~InterfaceHandler()
        {
            Dispose(false);
        }

        /// <summary>
        /// With disposing true, this releases the navigation builder (which unhooks and resets the
        /// bar), then the menu entry, then the current page. An exception from any of them is
        /// traced and the rest of that block is skipped, but m_disposed is still set.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!m_disposed)
            {
                if (disposing)
                {
                    try
                    {
                        m_navigation.Dispose();
                        RemoveGotoMenu();    
                        UnloadChild();           
                    }
                    catch(Exception exc)
                    {
                        Trace.WriteLine(exc.ToString());
                    }

                    GC.SuppressFinalize(this);
                }
            }

            m_disposed = true;
        }
        public void Dispose()
         {
             Dispose(true);
         }
		#endregion // Constructors & Destructors
				
		#region Event Handlers and Notifiers

        /// <summary>
        /// The parent form is hard-cast to the interfaces each page needs, so a form lacking one
        /// throws InvalidCastException here.
        /// </summary>
        private Control GetChild(IndicatorFeature feature)
        {            
            // Stays null for a value outside the enum, and LoadChild then fails on it. Of the
            // callers, only the click handlers catch and trace that failure.
            Control childControl = null;
         
            switch(feature)
            {
                // This page and Ticket Editor are the only ones handed the parent form; the other
                // pages get only one part of m_indicator.
                case IndicatorFeature.IndicatorInfo:
                    childControl = new IndicatorInfoControl(m_indicator, (IParentToolbar)m_parentForm, (IParentComm)m_parentForm);
                    break;

                // Scales and Calibration are separate pages built over the same
                // m_indicator.ScalesChild object.
                case IndicatorFeature.Scales:                                         
                    childControl = new EVTADOR.Revolution.rev320.v204.Scales.ScalesControl(m_indicator.ScalesChild);                    
                    break;

                case IndicatorFeature.Calibration:
                    childControl = new EVTADOR.Revolution.rev320.v204.Scales.ScaleCalibrationControl(m_indicator.ScalesChild);
                    break;

                case IndicatorFeature.General:
                    childControl = new EVTADOR.Revolution.rev320.v204.General.GeneralControl(m_indicator.GeneralChild);                                         
                    break;

                case IndicatorFeature.Communications:
                    childControl = new EVTADOR.Revolution.rev320.v204.Communications.CommControl(m_indicator.CommChild);                  
                    break;

                case IndicatorFeature.DigitalIO:
                    childControl = new EVTADOR.Revolution.rev320.v204.DigitalIO.DigIOControl(m_indicator.DigIOChild);                    
                    break;

                case IndicatorFeature.AnalogOut:
                    childControl = new EVTADOR.Revolution.rev320.v204.Analog.AnalogControl(m_indicator.AnalogOutputs);                 
                    break;

                case IndicatorFeature.TicketInfo:
                    childControl = new EVTADOR.Revolution.rev320.v204.Tickets.TicketInfoControl(m_indicator.TicketChild);                    
                    break;

                case IndicatorFeature.TicketEditor:
                    // Unlike the hard casts above, 'as' lets a form without IChildStatus through;
                    // the editor then receives null.
                    IChildStatus parent = m_parentForm as IChildStatus;
                    childControl = new EVTADOR.Revolution.rev320.v204.Tickets.TicketEditorControl(m_indicator.TicketChild, m_indicator.ModelNumber, parent);
                    break;

            }
            

            return childControl;           
        }

        /// <summary>
        /// Takes ownership of the new page: it becomes m_childControl and fills m_childHost. Layout
        /// on the parent form is suspended while the properties are set and the control is added,
        /// then resumed with an immediate layout pass.
        /// </summary>
        private void LoadChild(Control childControl)
        {
            m_parentForm.SuspendLayout();                       
                                    
            childControl.Name = "ChildControl";          
            childControl.Location = new System.Drawing.Point(m_parentForm.Width ,m_parentForm.Height / 2);
            childControl.TabIndex = 1;      
            // Fill docking sizes the page to the host's client area.
            childControl.Dock = System.Windows.Forms.DockStyle.Fill; 
                    
            // Recorded before the add, so if the add throws, UnloadChild still finds and disposes
            // this page.
            m_childControl = childControl;          
            m_childHost.Controls.Add(childControl);                    
            childControl.Parent = m_childHost;

            m_parentForm.ResumeLayout(true);                                  
        }

        /// <summary>
        /// Does nothing when no page is loaded. Otherwise it removes the page from the host,
        /// disposes it and clears m_childControl. Every page switch calls this before LoadChild.
        /// </summary>
        private void UnloadChild()
        {
            if(m_childControl != null)
            {    
                // Focus moves to the host first, so it is not left on a control that is about to
                // be removed and disposed.
                m_childHost.Focus();            
                m_childHost.Controls.Remove(m_childControl);

                // Dispose of a control
                try
                {
                    // A failing Dispose is only traced. The field is still cleared below, so the
                    // next LoadChild proceeds.
                    m_childControl.Dispose();                
                }
                catch(Exception exc)
                {
                    Trace.WriteLine(exc.ToString());
                }

                m_childControl = null;
            }
        }

        /// <summary>
        /// Builds the menu only when the parent form implements IParentMenu. Each entry carries its
        /// target in Tag: GOTO_MENU_ID for "Go To..." and an IndicatorFeature for each page;
        /// separators are given no Tag here. All entries share one click handler.
        /// </summary>
        private void BuildGotoMenu()
        {
            if(m_parentForm is IParentMenu)
            {
                IParentMenu parent = (IParentMenu)m_parentForm;
                NavigationMenuItem item;
                // Insertion position within m_navMenu, bumped after every entry so the 13 items
                // appear in the order written: Go To, separator, three pages, separator, four
                // pages, separator, two pages.
                int index = 0;

                m_navMenu = new MenuItem("&Navigation");

                // build goto item
                item = new NavigationMenuItem("Go To...", new EventHandler(GotoMenuItem_Clicked), Shortcut.CtrlY);                
                item.Tag = GOTO_MENU_ID;
                m_navMenu.MenuItems.Add(index, item);
                ++index;

                // seperator
                item = new NavigationMenuItem("-");
                m_navMenu.MenuItems.Add(index, item);
                ++index;                

                // info screen
                item = new NavigationMenuItem("Indicator Info", new EventHandler(GotoMenuItem_Clicked));                               
                item.Tag = IndicatorFeature.IndicatorInfo;
                m_navMenu.MenuItems.Add(index, item);
                ++index;

                // scales
                item = new NavigationMenuItem("Scale", new EventHandler(GotoMenuItem_Clicked));                               
                item.Tag = IndicatorFeature.Scales;
                m_navMenu.MenuItems.Add(index, item);
                ++index;

                // calibration
                item = new NavigationMenuItem("Calibration", new EventHandler(GotoMenuItem_Clicked));                               
                item.Tag = IndicatorFeature.Calibration;
                m_navMenu.MenuItems.Add(index, item);
                ++index;

                // seperator    
                item = new NavigationMenuItem("-");
                m_navMenu.MenuItems.Add(index, item);
                ++index;

                // general
                item = new NavigationMenuItem("Program", new EventHandler(GotoMenuItem_Clicked));
                item.Tag = IndicatorFeature.General;
                m_navMenu.MenuItems.Add(index, item);
                ++index;

                // comm ports
                item = new NavigationMenuItem("Comm Ports", new EventHandler(GotoMenuItem_Clicked));
                item.Tag = IndicatorFeature.Communications;
                m_navMenu.MenuItems.Add(index, item);
                ++index;

                // digital I/O
                item = new NavigationMenuItem("Digital I/O", new EventHandler(GotoMenuItem_Clicked));
                item.Tag = IndicatorFeature.DigitalIO;
                m_navMenu.MenuItems.Add(index, item);
                ++index;

                // analog out
                item = new NavigationMenuItem("Analog Output", new EventHandler(GotoMenuItem_Clicked));
                item.Tag = IndicatorFeature.AnalogOut;
                m_navMenu.MenuItems.Add(index, item);
                ++index;

                // seperator
                item = new NavigationMenuItem("-");
                m_navMenu.MenuItems.Add(index, item);
                ++index;

                // ticket information
                item = new NavigationMenuItem("Ticket Information", new EventHandler(GotoMenuItem_Clicked));                
                item.Tag = IndicatorFeature.TicketInfo;
                m_navMenu.MenuItems.Add(index, item);
                ++index;

                // ticket editor  
                item = new NavigationMenuItem("Ticket Editor", new EventHandler(GotoMenuItem_Clicked));                
                item.Tag = IndicatorFeature.TicketEditor;
                m_navMenu.MenuItems.Add(index, item);
                ++index;

                // add to parent menu
                parent.AddMenuItem(4, m_navMenu);           
            }
        }

        /// <summary>
        /// Mirrors BuildGotoMenu: it removes the "&amp;Navigation" menu only if that menu was
        /// added.
        /// </summary>
        private void RemoveGotoMenu()
        {
            if ((this.m_parentForm is IParentMenu) && (m_navMenu != null))
            {
                ((IParentMenu)this.m_parentForm).RemoveMenuItem(this.m_navMenu);
            }               
        }
		#endregion // Event Handlers and Notifiers
        
        #region Event Definitions
        public delegate void ChildChangeEventHandler(object sender, System.EventArgs args);
		/// <summary>
		/// Raised after a new page has been loaded in response to a navigation click or a menu
		/// choice, so a handler reading UserInterfaceControl already gets the new page. The
		/// constructor and UpdateChild do not raise it.
		/// </summary>
		public event InterfaceHandler.ChildChangeEventHandler ChildChange;

		/// <summary>
		/// Invokes ChildChange with this handler as sender; nothing happens when no one subscribes.
		/// </summary>
		protected virtual void OnChildChange(System.EventArgs e)
		{
			if(ChildChange != null)
			{
				this.ChildChange(this, e);
			}
		}
        #endregion 
        
        #region Event handlers
        /// <summary>
        /// Reached through NavigationBuilder.ItemClicked. A click on the page already shown returns
        /// early and keeps the existing control and its state. Navigation is not re-synchronized
        /// here because the bar already shows what was clicked.
        /// </summary>
        private void m_navigation_ItemClicked(object sender, NavigationBuilder.ItemClickedEventArgs args)
        {                                          
            // Example: with Scales shown, clicking Scale again returns here, while clicking
            // Calibration unloads Scales and builds a new Calibration page.
            if(m_currentFeature == args.Feature)
            {
                return;
            }

            m_currentFeature = args.Feature;
                        
            // A failure to build or load the page is traced and not passed on to whatever raised
            // the click.
            try
            {
                UnloadChild();                
                LoadChild(this.GetChild(m_currentFeature));                
                this.OnChildChange(new System.EventArgs());
            }
            catch(Exception exc)
            {
                Trace.WriteLine(exc.ToString());
            }                                       
		}

        /// <summary>
        /// Handles every entry of the "&amp;Navigation" menu. Unlike the navigation click, it
        /// reloads even when the chosen page is already shown. After loading, it calls Syncronize
        /// so the navigation bar activates the group that holds the page.
        /// </summary>
        private void GotoMenuItem_Clicked(object sender, EventArgs e)
        {
            NavigationMenuItem item = (NavigationMenuItem)sender;

            // Unboxing to int works for both kinds of Tag because IndicatorFeature's underlying
            // type is int; only the "Go To..." entry holds -1.
            if((int)item.Tag != GOTO_MENU_ID)
            {
                m_parentForm.Refresh();
                                            
                m_currentFeature = (IndicatorFeature)item.Tag;
                                
                try
                {
                    this.UnloadChild();                
                    this.LoadChild(this.GetChild(m_currentFeature));                
                    this.OnChildChange(new System.EventArgs());
                    m_navigation.Syncronize(m_currentFeature);                    
                }
                catch(Exception exc)
                {
                    Trace.WriteLine(exc.ToString());
                }       
            }
            else
            {     // bring up the goto dialog          
                // The dialog is disposed when the using block ends. Any result other than OK
                // leaves the current page untouched.
                using(GoToForm goTo = new GoToForm())
                {
                    if(goTo.ShowDialog(m_parentForm) == DialogResult.OK)
                    {        
                        m_parentForm.Refresh();

                        // The page comes from the dialog's SelectedFeature rather than a menu tag;
                        // the loading steps that follow match the menu branch above.
                        m_currentFeature = goTo.SelectedFeature;

                        try
                        {
                            this.UnloadChild();                
                            this.LoadChild(this.GetChild(m_currentFeature));                
                            this.OnChildChange(new System.EventArgs());
                            m_navigation.Syncronize(m_currentFeature);     
                        }
                        catch(Exception exc)
                        {
                            Trace.WriteLine(exc.ToString());
                        }                                                              
                    }
                }
            }          
        }
        #endregion event Handlers

        #region Callable Functions
        /// <summary>
        /// Re-enables the parent form, then replaces the current page with a freshly built control
        /// over the current m_indicator parts. It neither raises ChildChange nor touches the
        /// navigation bar, and errors are not caught here.
        /// </summary>
        public void UpdateChild()
        {            
            m_parentForm.Enabled = true;
            this.UnloadChild();
            LoadChild(this.GetChild(m_currentFeature));  // don't update the Navigation           
        }        
        #endregion // Callable Functions

        #region Properties

        /// <summary>
        /// The page currently hosted; null only between an unload and the next load.
        /// </summary>
        public Control UserInterfaceControl
        {
            get {return m_childControl;}
        }

		#endregion // Properties
	}
}
