// From 033_EVTADORRevolutionrev820v314/src/InterfaceHandler.cs, namespace renamed; the cw90's features and screens (Scale first, as the cw90 has no Info screen), and a Go To choice with no screen leaves the shown one.
using System;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.revcw90.v313.Scale;
using EVTADOR.Revolution.revcw90.v313.Stream;
using EVTADOR.Revolution.revcw90.v313.Communications;
using EVTADOR.Revolution.revcw90.v313.DigitalIO;

namespace EVTADOR.Revolution.revcw90.v313
{
	
	/// <summary>
	/// This object will allow that navigation from one section of the type configuration to another.
	/// This is done to support different ways of navigation between products.
	/// </summary>
	public class InterfaceHandler : IDisposable
	{
		//CONSTANTS
		private const int GOTO_MENU_ID=-1; //Id of the GoTo menu..should not conflict with the IndicatorFeature enums
		
		#region ENUMERATIONS

		#region INDICATOR FEATURE
		/// <summary>
		/// Flags that indicate which UserInterfaceComponent to load
		/// </summary>
		public enum IndicatorFeature
		{
			/// <summary>
			/// Values double as the sidebar item ids (cast to int) and come back from the host as
			/// ids. Negative ids are dropped there and -1 marks the Go To menu item, so every
			/// feature must stay zero or above.
			/// </summary>
			IndicatorInfo = 0,
			Scales,
            Calibration,
			General,
			Communications,
			AnalogOutput,
			DigitalIO,
			TicketInfo,
			TicketEditor,
			Prompts,
			StreamFormatting,
			Ids
		}
		#endregion

		#endregion

        #region EVENT HANDLERS

        /// <summary>
		/// Delegate to be called when the UserInterfaceComponent changes
		/// </summary>
		public delegate void ChildChangeEventHandler(object sender, EventArgs args);
		/// <summary>
		/// Raised only after a sidebar or menu choice has loaded a new child; the first load and
		/// UpdateChild do not raise it.
		/// </summary>
		public event ChildChangeEventHandler ChildChange
		{
			add { ChildChangeEventHandlerDelegate += value; }
			remove { ChildChangeEventHandlerDelegate -= value; }
		}
		ChildChangeEventHandler ChildChangeEventHandlerDelegate;
		protected virtual void OnChildChange(EventArgs e)
		{
			if (ChildChangeEventHandlerDelegate != null)
				ChildChangeEventHandlerDelegate(this, e);
		}
        #endregion

        #region FIELD MEMBERS
		//Flag used to release managed objects
		private bool m_disposed=false;

		//User Interface controls
		private NavigationBuilder m_navigation = null;
		private Form m_parentForm;
		private Control m_childControl;
		private Control m_controlParent;
		private Indicator m_indicator;

		//State Variables
		private IndicatorFeature m_currentFeature;

        private MenuItem m_navMenu = null;

		#endregion
		
		// Constructor:
		public InterfaceHandler(Indicator indicator, Form parent, INavigationHost navHost, Control childHost)
		{
			m_parentForm = parent;
			m_controlParent = childHost;
			m_indicator = indicator;


			// A null host fails the type check in the factory and throws ArgumentException, so no
			// menu or child is created.
			m_navigation = NavigationBuilderFactory.Create(navHost);
			m_navigation.ItemClicked += new NavigationBuilder.ItemClickedEventHandler(m_navigation_ItemClicked);

            BuildGotoMenu();

            // The Scale screen comes first, so a sidebar click on Scale is ignored.
            m_currentFeature = IndicatorFeature.Scales;
            LoadChild(GetChild(m_currentFeature));
        }

        //Called by the form that receives the event
        public void Dispose()
        {
            // Later calls do nothing. The steps share one try, so a failure skips the rest; the
            // exception is only traced and the handler still counts as disposed.
            if (!m_disposed)
            {
                try
                {
                    // Disposing the builder unhooks it from the host's click event first, so no
                    // sidebar click reaches this handler while the child is unloaded.
                    m_navigation.Dispose();

                    RemoveGotoMenu();

                    // Unload child
                    UnloadChild();
                }
                catch (Exception e)
                {
                    Trace.WriteLine(e.ToString());
                }
                m_disposed = true;
            }
        }

        //Determines which child to return.
		private Control GetChild(IndicatorFeature feature)
		{
			// The features the Go To dialog names that the cw90 holds no screen for (Indicator
			// Info, Calibration, Program, Analog Outputs, the ticket screens, Prompts) yield null.
			Control chd = null;
			switch(feature)
			{
				case IndicatorFeature.Scales:
					chd = new ScalesControl(m_indicator.Scale);
					break;
				case IndicatorFeature.Communications:
                    chd = new CommControl(m_indicator.CommPorts);
					break;
				case IndicatorFeature.DigitalIO:
                    chd = new DigIOControl(m_indicator.DigitalIO);
					break;
				case IndicatorFeature.Ids:
                    chd = new IdControl(m_indicator);
					break;
				case IndicatorFeature.StreamFormatting:
                    chd = new StreamControl(m_indicator);
					break;
			}

            return chd;
		}
		/// <summary>
		/// Expects a non-null control; null throws on the first property set.
		/// </summary>
		private void LoadChild(Control childControl)
		{
			// Layout is suspended so naming, docking and adding are laid out in one pass.
			m_parentForm.SuspendLayout();

			//Initialize the child
			childControl.Name = "ChildControl";
			childControl.Location = new Point(m_parentForm.Width, m_parentForm.Height / 2);
			childControl.TabIndex = 1;
			childControl.Dock=DockStyle.Fill;
			m_childControl = childControl;
			m_controlParent.Controls.Add(childControl);
			childControl.Parent=m_controlParent;

			//Resume the layout of the parent
			m_parentForm.ResumeLayout(true);

		}
		private void UnloadChild()
		{
			if (m_childControl != null) {
				// Focus moves to the host before the child is removed and disposed, so it is not
				// left on a control that is going away.
				m_controlParent.Focus();
				m_controlParent.Controls.Remove(m_childControl);
				try 
				{ 
					// A failing Dispose is only traced; the field is still cleared so the next
					// LoadChild starts from an empty host.
					m_childControl.Dispose();
				}
                catch (Exception e)
                {
                    Trace.WriteLine(e.ToString());
				}
				m_childControl = null;
			}

		}

        private void BuildGotoMenu()
        {
            // Built only for forms implementing IParentMenu; otherwise m_navMenu stays null and
            // RemoveGotoMenu skips removal.
            if (m_parentForm is IParentMenu)
            {
                IParentMenu form = (IParentMenu)m_parentForm;

                m_navMenu = new MenuItem("&Navigation");

                int i = 0;

                NavigationMenuItem item = new NavigationMenuItem("Go To...", new EventHandler(GotoMenuItem_Clicked), Shortcut.CtrlY);
                // This Tag is a boxed int, the others boxed IndicatorFeature values; (int)item.Tag
                // unboxes both, since an enum unboxes to its underlying int. Separators have no
                // handler, so their null Tag is never read.
                item.Tag = GOTO_MENU_ID;
                m_navMenu.MenuItems.Add(i, item); i++;

                item = new NavigationMenuItem("-");
                m_navMenu.MenuItems.Add(i, item); i++;

                item = new NavigationMenuItem("Scale", new EventHandler(GotoMenuItem_Clicked));
                item.Tag = IndicatorFeature.Scales;
                m_navMenu.MenuItems.Add(i, item); i++;

                item = new NavigationMenuItem("-");
                m_navMenu.MenuItems.Add(i, item); i++;

                item = new NavigationMenuItem("Comm Ports", new EventHandler(GotoMenuItem_Clicked));
                item.Tag = IndicatorFeature.Communications;
                m_navMenu.MenuItems.Add(i, item); i++;

                item = new NavigationMenuItem("Digital I/O", new EventHandler(GotoMenuItem_Clicked));
                item.Tag = IndicatorFeature.DigitalIO;
                m_navMenu.MenuItems.Add(i, item); i++;

                item = new NavigationMenuItem("Ids", new EventHandler(GotoMenuItem_Clicked));
                item.Tag = IndicatorFeature.Ids;
                m_navMenu.MenuItems.Add(i, item); i++;

                item = new NavigationMenuItem("-");
                m_navMenu.MenuItems.Add(i, item); i++;

                item = new NavigationMenuItem("Stream Editor", new EventHandler(GotoMenuItem_Clicked));
                item.Tag = IndicatorFeature.StreamFormatting;
                m_navMenu.MenuItems.Add(i, item); i++;

                form.AddMenuItem(4, m_navMenu);
            }
        }
        private void RemoveGotoMenu()
        {
            if((m_parentForm is IParentMenu) && (m_navMenu != null))
            {
                ((IParentMenu)m_parentForm).RemoveMenuItem(m_navMenu);
            }
        }

        private void m_navigation_ItemClicked(object sender, NavigationBuilder.ItemClickedEventArgs args)
        {
            // Re-clicking the current feature keeps the loaded control as it is; the menu paths
            // below have no such check and always rebuild.
            if (m_currentFeature == args.Feature) 
				return;
			// The feature is recorded before loading, so if the load throws, the old child is
			// already gone and only a trace is left.
			m_currentFeature = args.Feature;

            //Load the selected child
	        try
	        {
		        UnloadChild();
                LoadChild(GetChild(m_currentFeature));
                OnChildChange(new EventArgs());
	        }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
	        }
        }

        private void GotoMenuItem_Clicked(object sender, EventArgs e)
        {
            NavigationMenuItem item = (NavigationMenuItem)sender;

            // Every item with a handler carries a Tag: GOTO_MENU_ID opens the dialog, any other
            // value is a feature to load.
            if((int)item.Tag != GOTO_MENU_ID)
            {
                //Since we are going from a menu or tool bar, we will not get the focus is lost.
                //So get ready for the next screen!
                m_parentForm.Refresh();

                m_currentFeature = (InterfaceHandler.IndicatorFeature)item.Tag;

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
                //Show the goto dlg box...
                GoToForm dlg = new GoToForm();

                // Cancelling, or a choice with no screen here, leaves the current child and feature
                // unchanged.
                Control child;
                if (dlg.ShowDialog(m_parentForm) == DialogResult.OK && (child = GetChild(dlg.SelectedFeature)) != null)
                {
                    //Since we are going from a menu or tool bar, we will not get the focus is lost.
                    //So get ready for the next screen!
                    m_parentForm.Refresh();

                    m_currentFeature = dlg.SelectedFeature;
                    //Load the selected child

                    try
                    {
                        UnloadChild();
                        LoadChild(child);
                        OnChildChange(new EventArgs());
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLine(ex.ToString());
                    }

                }

            }
        }
        /// <summary>
        /// Rebuilds the current feature's control from scratch. There is no try here, so exceptions
        /// reach the caller, and ChildChange is not raised.
        /// </summary>
        public void UpdateChild()
        {
            UnloadChild();
			LoadChild(GetChild(m_currentFeature));
        }

		public Control UserInterfaceControl 
		{
			// Null after Dispose or after a failed load.
			get{return m_childControl;}
		}
	}
}
