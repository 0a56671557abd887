// From 037_EVTADORRevolutionrev390/src/InterfaceHandler.cs (rev390's start), namespace renamed.
using System;
using System.Windows.Forms;
using System.Diagnostics;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev390.animalweigh
{
    /// <summary>
	/// Shows the indicator's screens in the host and keeps the navigation bar and menu in step.
	/// </summary>
	public class InterfaceHandler : IDisposable
	{
        /// <summary>
        /// The sections the 390's Go To lists. These values double as side-bar item IDs and menu
        /// item tags, so they must stay zero or above. Only eGeneral has a screen in the 390's parts.
        /// </summary>
        public enum IndicatorFeature
        {
            eIndicatorInfo,
            eScales,
            eCalibration,
            eGeneral,
            eCommunications,
            eTicketInfo,
            eTicketEditor,
        }

        private const int GOTO_MENU_ID = -1;


        private NavigationBuilder m_navigation;

        // Abstract host components
        private	Form		m_ParentForm;
		private Control		m_ChildControl;
		private Control		m_ControlParent;

		private	Indicator	m_Indicator;

        /// <summary>
        /// The screen the constructor loads, so a first side-bar click on Program does nothing.
        /// </summary>
        private IndicatorFeature m_CurrentFeature = IndicatorFeature.eGeneral;

		public delegate void ChildChangeEventHandler(object sender, EventArgs args);

		public event ChildChangeEventHandler ChildChange;

		private MenuItem		m_navMenu;

		private	bool			m_disposed = false;

		//-------------------------------------------------------------------------------
		// C T O R
		//-------------------------------------------------------------------------------
		
		public InterfaceHandler(Indicator indicator, Form parent, INavigationHost navHost, Control childHost)			
		{
            m_ParentForm = parent;
            m_ControlParent = childHost;

			m_Indicator = indicator;
            m_navigation = new NavigationBuilder(navHost);
            m_navigation.ItemClicked += new NavigationBuilder.ItemClickedEventHandler(m_navigation_ItemClicked);

            // Build goto menu
            BuildGotoMenu();

			// Load start up control
			LoadChild(GetChild(m_CurrentFeature));
		}		

		/// <summary>
		/// Repeat calls do nothing. Failures are traced, not rethrown, and the steps after a
		/// failing one are skipped. The handler counts as disposed either way.
		/// </summary>
		public void Dispose() 
		{
			if(!m_disposed)
			{
				try
				{
                    m_navigation.Dispose();
					
					RemoveGotoMenu();
					UnloadChild();
				}
				catch(Exception e)
				{
					Trace.WriteLine(e.ToString());
				}
			
			}

			m_disposed = true;
		}

        /// <summary>
        /// Builds a new page on each call, and the caller takes ownership of it. Returns null for a
        /// section the 390's parts hold no screen for.
        /// </summary>
        private Control	GetChild(IndicatorFeature Feature)
		{
			Control control = null;

			switch(Feature)
			{
				case IndicatorFeature.eGeneral:
					control = new GeneralControl(m_Indicator.GeneralChild);
					break;
			}

			return control;
		}

		
		/// <summary>
		/// Replaces the current page. childControl must not be null.
		/// </summary>
		private void LoadChild(Control childControl)
		{
			UnloadChild();
			
			m_ParentForm.SuspendLayout();

			childControl.Name		= "ChildControl";
			childControl.Location	= new System.Drawing.Point(m_ParentForm.Width, m_ParentForm.Height >> 1);
			childControl.TabIndex	= 1;
			childControl.Dock		= DockStyle.Fill;

			m_ChildControl			= childControl;

			m_ControlParent.Controls.Add(childControl);
			// Parent after Add
			childControl.Parent		= m_ControlParent;
			
			m_ParentForm.ResumeLayout(true);
		}

		private void UnloadChild()
		{
			if(m_ChildControl != null)
			{
				// Moves focus to the host before the page is removed and disposed, so focus does
				// not stay on a control that is going away.
				m_ControlParent.Focus();

				// Clean up controls
				m_ControlParent.Controls.Remove(m_ChildControl);
				try
				{
					m_ChildControl.Dispose();
				}
				catch(Exception e)
				{
					Trace.WriteLine(e.ToString());
				}
				m_ChildControl			= null;
			}
		}

		/// <summary>
		/// Raised after navigation shows a new page. Neither the constructor nor UpdateChild raises
		/// it.
		/// </summary>
		protected virtual void OnChildChange(EventArgs e)
		{
			if (ChildChange != null)
			{
				ChildChange(this, e);
			}
		}

		//-------------------------------------------------------------------------------
		// N A V I G A T I O N   M E T H O D S
		//-------------------------------------------------------------------------------

        private void m_navigation_ItemClicked(object sender, NavigationBuilder.ItemClickedEventArgs args)
        {
            // Clicking the page already shown keeps that page and its state instead of rebuilding
            // it.
            if (m_CurrentFeature == args.Feature)
                return;

            GoToMenuItem(args.Feature);
        }

        /// <summary>
        /// Separators carry no handler, so the sender here is always a tagged NavigationMenuItem.
        /// </summary>
        private void GotoMenuItem_Clicked(object sender, EventArgs e)
        {
            var navMenuItem = (NavigationMenuItem)sender;
            // The tag is either GOTO_MENU_ID or a boxed IndicatorFeature. The runtime allows
            // unboxing an enum as its underlying int.
            int tag = (int)navMenuItem.Tag;

            if (tag != GOTO_MENU_ID)
            {
                GoToMenuItem((IndicatorFeature)tag);
            }
            else
            {
                using (var gotoForm = new GoToForm())
                {
                    // Cancel leaves the current page as it is.
                    if (gotoForm.ShowDialog(m_ParentForm) == DialogResult.OK)
                    {
                        GoToMenuItem(gotoForm.SelectedFeature);
                    }
                }
            }
        }


        /// <summary>
        /// Unlike a side-bar click, this reloads even the page already shown. It then moves the
        /// side bar to the matching group. A section with no screen leaves the page shown as it is.
        /// </summary>
        private void GoToMenuItem(IndicatorFeature targetedFeature)
        {
            Control child = GetChild(targetedFeature);
            if (child == null)
                return;

            m_ParentForm.Refresh();
            m_CurrentFeature = targetedFeature;

            try
            {
                UnloadChild();
                LoadChild(child);
                OnChildChange(new EventArgs());
                // Runs last, so the side bar only follows a page that loaded without throwing.
                m_navigation.Syncronize(m_CurrentFeature);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }
        }

        private void BuildGotoMenu()
		{
			// Without IParentMenu no menu is built, and m_navMenu stays null.
			if(m_ParentForm is IParentMenu)
			{
				IParentMenu parentMenu = (IParentMenu) m_ParentForm;

                m_navMenu = new MenuItem("&Navigation");
				NavigationMenuItem item;

				int index = 0;

                item = new NavigationMenuItem("Go To...", 
                    new EventHandler(GotoMenuItem_Clicked), Shortcut.CtrlY);
                item.Tag = GOTO_MENU_ID;
				m_navMenu.MenuItems.Add(index++, item);
				
				item = new NavigationMenuItem("-");
				m_navMenu.MenuItems.Add(index++, item);

				// BSP Config
                item = new NavigationMenuItem("Program",
					new EventHandler(GotoMenuItem_Clicked));
				item.Tag = IndicatorFeature.eGeneral;
				m_navMenu.MenuItems.Add(index++, item);

				// The Navigation menu is inserted at position 4 of the parent's menu.
				parentMenu.AddMenuItem(4, m_navMenu);
			}
		}

		private void RemoveGotoMenu()
		{
			if(m_ParentForm is IParentMenu && m_navMenu != null)
			{
				IParentMenu parentMenu = (IParentMenu) m_ParentForm;
				parentMenu.RemoveMenuItem(m_navMenu);
			}
		}

		//-------------------------------------------------------------------------------
		// U P D A T E   M E T H O D S
		//-------------------------------------------------------------------------------

		public void UpdateChild()
		{
			// Re-enables the parent form and rebuilds the current page from m_Indicator.
			// ChildChange is not raised.
			m_ParentForm.Enabled = true;

			UnloadChild();
			LoadChild(GetChild(m_CurrentFeature));
		}

		//-------------------------------------------------------------------------------
		// P R O P E R T I E S
		//-------------------------------------------------------------------------------

        public Control UserInterfaceControl
		{
			get { return m_ChildControl; }
		}
	}  // class InterfaceHandler
}
