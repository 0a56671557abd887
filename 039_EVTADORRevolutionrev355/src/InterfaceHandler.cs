/*
 * Hosts one feature editor control at a time for an Indicator inside a child container and
 * switches it when the user picks a feature from the navigation bar or from a "&Navigation" menu
 * added to the parent form. Both entry points end in GetChild, which builds a new control for the
 * chosen feature, and LoadChild, which replaces and disposes the previous one. After a switch,
 * ChildChange is raised; menu-driven switches also call Syncronize so the navigation bar shows the
 * matching group. Dispose tears down the navigation, the menu and the current child, tracing any
 * exception instead of throwing.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using EVTADOR.Revolution;
using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev355
{
	public class InterfaceHandler: System.IDisposable
	{
		/// <summary>
		/// The numeric values 0 through 8 are passed to the navigation host as item IDs and stored
		/// as menu tags, so their order and values must stay stable.
		/// </summary>
		public enum IndicatorFeature
		{
			eIndicatorInfo = 0,
			eScales,
			eCalibration,
			eGeneral,
			eCommunications,
			eAnalogOut,
			eDigitalIO,
			eTicketInfo,
			eTicketEditor
		}
				
		public delegate void ChildChangeEventHandler(object sender,EventArgs args); 

		public event ChildChangeEventHandler ChildChange 
		{
			add 
			{
				ChildChangeEventHandlerDelegate += value;
			}
			remove 
			{
				ChildChangeEventHandlerDelegate -= value;
			}
		}

		protected virtual void OnChildChange(EventArgs e) 
		{
			if (ChildChangeEventHandlerDelegate != null) 
			{
				ChildChangeEventHandlerDelegate(this,e);
			}
		}
		
		private ChildChangeEventHandler ChildChangeEventHandlerDelegate;

		/// <summary>
		/// Tag of the "Go To..." menu item; as a negative value it cannot collide with any
		/// IndicatorFeature value.
		/// </summary>
		private const int GOTO_MENU_ID = -1;
		
		private NavigationBuilder m_navigation;
		private Form			  m_ParentForm;
		private Control			  m_ChildControl;
		private Control			  m_ControlParent;
		private Indicator		  m_Indicator;
		/// <summary>
		/// Starts at the enum default, eIndicatorInfo, which matches the control the constructor
		/// loads, so a first click on Indicator Info is ignored.
		/// </summary>
		private IndicatorFeature  m_CurrentFeature;		
		private MenuItem		  m_navMenu;
		private bool              m_disposed;

		/// <summary>
		/// The navigation builder is created and hooked before the menu and the first child
		/// control, so the nav bar exists by the time any child is shown.
		/// </summary>
		public InterfaceHandler(Indicator indicator,Form parent,INavigationHost navHost,Control childHost)
		{
			m_ParentForm			 = parent;
			m_ControlParent			 = childHost;
			m_Indicator				 = indicator;
			m_navigation			 = NavigationBuilderFactory.Create(navHost);
			m_navigation.ItemClicked += new NavigationBuilder.ItemClickedEventHandler(m_navigation_ItemClicked);
			BuildGotoMenu();
			LoadChild(GetChild(IndicatorFeature.eIndicatorInfo));
		}

		public void Dispose()
		{
			if (!m_disposed){
				// Navigation is disposed first, which unhooks its click handler before the menu
				// and child control go away.
				try{
					m_navigation.Dispose();
					RemoveGotoMenu();					
					UnLoadChild();					
				}
				catch(Exception e){
					Trace.WriteLine(e.ToString());
				}
				// Set even when teardown throws, so a failed Dispose is not retried.
				m_disposed = true;
			}
		}

        /// <summary>
        /// Every IndicatorFeature member has a case here, and each call builds a fresh control
        /// bound to the matching part of m_Indicator.
        /// </summary>
        private Control GetChild(IndicatorFeature Feature)
        {
	        Control childControl = null;
	        switch (Feature)
	        {
                case IndicatorFeature.eIndicatorInfo:
                    childControl = new IndicatorInfoControl(m_Indicator);
                     break;
                case IndicatorFeature.eScales:
                    childControl = new ScalesControl(m_Indicator.ScalesChild);
                    break;
                case IndicatorFeature.eCalibration:
                    childControl = new ScaleCalibrationControl(m_Indicator.ScalesChild);
                    break;
                case IndicatorFeature.eGeneral:
                    childControl = new GeneralControl(m_Indicator.GeneralChild);
                    break;
                case IndicatorFeature.eCommunications:
                    childControl = new CommControl(m_Indicator.CommChild);
                    break;
                case IndicatorFeature.eDigitalIO:
                    childControl = new DigIOControl(m_Indicator.DigIOChild);
                    break;
                case IndicatorFeature.eAnalogOut:
                    childControl = new AnalogControl(m_Indicator.AnalogChild);
                    break;
                case IndicatorFeature.eTicketInfo:
                    childControl = new TktInfoControl(m_Indicator.TicketChild);
                    break;
                case IndicatorFeature.eTicketEditor:
                    // The parent form is passed only if it implements IChildStatus; otherwise the
                    // editor receives null.
                    childControl = new TicketEditorControl(m_Indicator.TicketChild, m_Indicator.ModelNumber, m_ParentForm as IChildStatus);
                    break;
	        }
	        return childControl;
        }

        /// <summary>
        /// Removes and disposes any current child itself, so callers do not need to unload first;
        /// layout is suspended so the swap is laid out once on ResumeLayout.
        /// </summary>
        private void LoadChild(Control childControl)
        {
            UnLoadChild();
            m_ParentForm.SuspendLayout();
            childControl.Name = "ChildControl";
            childControl.Location = new System.Drawing.Point(m_ParentForm.Width, m_ParentForm.Height / 2);
            childControl.TabIndex = 1;
            childControl.Dock = DockStyle.Fill;
            m_ChildControl = childControl;
            m_ControlParent.Controls.Add(childControl);
            childControl.Parent = m_ControlParent;
            m_ParentForm.ResumeLayout(true);
        }
        private void UnLoadChild()
        {
            if (m_ChildControl != null)
            {
                // Moves focus to the container so it does not remain inside the control that is
                // about to be removed and disposed.
                m_ControlParent.Focus();
                m_ControlParent.Controls.Remove(m_ChildControl);
                try
                {
                    m_ChildControl.Dispose();
                }
                catch (Exception e)
                {
                    Trace.WriteLine(e.ToString());
                }
                m_ChildControl = null;
            }
        }
       
		/// <summary>
		/// Clicks on the already-shown feature do nothing. The current feature is recorded before
		/// loading, so it changes even if building the new control throws. No Syncronize call is
		/// made because the click came from the navigation bar.
		/// </summary>
		private void m_navigation_ItemClicked(object sender,NavigationBuilder.ItemClickedEventArgs args)
		{
			if (m_CurrentFeature == args.Feature) return;			
			m_CurrentFeature = args.Feature;
			try{
				UnLoadChild();
				LoadChild(GetChild(m_CurrentFeature));
				OnChildChange(new EventArgs());
			}
			catch(Exception e){
				Trace.WriteLine(e.ToString());
			}
		}

		private void GotoMenuItem_Clicked(object sender, System.EventArgs e)
		{
			NavigationMenuItem itm = (NavigationMenuItem) sender;
			// The Go To item's tag is the int -1, while feature items carry IndicatorFeature tags,
			// which compare here by their underlying values 0 to 8.
			if ((int) itm.Tag != GOTO_MENU_ID)
			{
				m_ParentForm.Refresh();
				m_CurrentFeature = (IndicatorFeature) itm.Tag;
				try{
					LoadChild(GetChild(m_CurrentFeature));
					OnChildChange(new EventArgs());
					m_navigation.Syncronize(m_CurrentFeature);					
				}
				catch(Exception exc){
					Trace.WriteLine(exc.ToString());
				}
			}
			else
			{
				// A cancelled dialog leaves the current feature and control unchanged.
				using(GoToForm goToForm = new GoToForm())
				{
					if (goToForm.ShowDialog(m_ParentForm) == DialogResult.OK )
					{
						m_ParentForm.Refresh();
						m_CurrentFeature = goToForm.SelectedFeature;
						try{
							LoadChild(GetChild(m_CurrentFeature));
							OnChildChange(new EventArgs());
							m_navigation.Syncronize(m_CurrentFeature);							
						}
						catch(Exception exc){
							Trace.WriteLine(exc.ToString());
						}
					}
				}
			}
		}
		
		/// <summary>
		/// The menu is only built when the parent form implements IParentMenu; items without a
		/// handler ("-") act as separators and carry no tag.
		/// </summary>
		private void BuildGotoMenu()
		{						
			// sretrieve the command menu from the parent			
			if (m_ParentForm is IParentMenu)
			{
				NavigationMenuItem itm;								
				IParentMenu parentMenu = (IParentMenu) m_ParentForm;
				m_navMenu = new MenuItem("&Navigation");
				int menuIndex = 0;								
				itm = new NavigationMenuItem("Go To...", new EventHandler(this.GotoMenuItem_Clicked),Shortcut.CtrlY);
				itm.Tag = (int) GOTO_MENU_ID;
				m_navMenu.MenuItems.Add( menuIndex, itm);
				menuIndex ++;				
				itm = new NavigationMenuItem("-"); 					
				m_navMenu.MenuItems.Add( menuIndex, itm);
				menuIndex ++;				
				itm = new NavigationMenuItem("Indicator Info", new EventHandler(this.GotoMenuItem_Clicked)); 
				itm.Tag = IndicatorFeature.eIndicatorInfo;
				m_navMenu.MenuItems.Add( menuIndex, itm );
				menuIndex ++;								
				itm = new NavigationMenuItem("Scale", new EventHandler(this.GotoMenuItem_Clicked)); 
				itm.Tag = IndicatorFeature.eScales;
				m_navMenu.MenuItems.Add( menuIndex, itm );
				menuIndex ++;				
				itm = new NavigationMenuItem("Calibration", new EventHandler(this.GotoMenuItem_Clicked)); 
				itm.Tag = IndicatorFeature.eCalibration;
				m_navMenu.MenuItems.Add( menuIndex, itm );
				menuIndex ++;				
				itm = new NavigationMenuItem("-"); 					
				m_navMenu.MenuItems.Add( menuIndex, itm );
				menuIndex ++;
				itm = new NavigationMenuItem("Program", new EventHandler(this.GotoMenuItem_Clicked)); 
				itm.Tag = IndicatorFeature.eGeneral;
				m_navMenu.MenuItems.Add( menuIndex, itm );
				menuIndex ++;				
				itm = new NavigationMenuItem("Comm Ports", new EventHandler(this.GotoMenuItem_Clicked)); 
				itm.Tag = IndicatorFeature.eCommunications;
				m_navMenu.MenuItems.Add( menuIndex, itm );
				menuIndex ++;				
				itm = new NavigationMenuItem("Digital I/O", new EventHandler(this.GotoMenuItem_Clicked)); 
				itm.Tag = IndicatorFeature.eDigitalIO;
				m_navMenu.MenuItems.Add( menuIndex, itm );
				menuIndex ++;				
				itm = new NavigationMenuItem("Analog Output", new EventHandler(this.GotoMenuItem_Clicked)); 
				itm.Tag = IndicatorFeature.eAnalogOut;
				m_navMenu.MenuItems.Add( menuIndex, itm );
				menuIndex ++;				
				itm = new NavigationMenuItem("-"); 					
				m_navMenu.MenuItems.Add( menuIndex, itm );
				menuIndex ++;				
				itm = new NavigationMenuItem("Ticket Information", new EventHandler(this.GotoMenuItem_Clicked)); 
				itm.Tag = IndicatorFeature.eTicketInfo;
				m_navMenu.MenuItems.Add( menuIndex, itm );
				menuIndex ++;								
				itm = new NavigationMenuItem("Ticket Editor", new EventHandler(this.GotoMenuItem_Clicked)); 
				itm.Tag = IndicatorFeature.eTicketEditor;
				m_navMenu.MenuItems.Add( menuIndex, itm );
				menuIndex ++;								
				// The finished menu is handed to the parent at index 4.
				parentMenu.AddMenuItem(4,m_navMenu);
			}			
		}

		/// <summary>
		/// Only removes a menu that BuildGotoMenu actually created.
		/// </summary>
		private void RemoveGotoMenu()
		{						
			// sretrieve the command menu from the parent
			if((m_ParentForm is IParentMenu) && (m_navMenu != null))
			{									
				((IParentMenu) m_ParentForm).RemoveMenuItem(m_navMenu);
			}						
		}

        /// <summary>
        /// Re-enables the parent form and rebuilds the control for the current feature, discarding
        /// any state held by the old control.
        /// </summary>
        public void UpdateChild()
        {
            m_ParentForm.Enabled = true;
            UnLoadChild();
            LoadChild(GetChild(m_CurrentFeature));
        }
        public Control UserInterfaceControl
        {
            get
            {
                return m_ChildControl;
            }
        }

        public Form ParentForm
        {
            get
            {
                return m_ParentForm;
            }
        }

        public Control ParentControl
        {
            get
            {
                return m_ControlParent;
            }
        }

    }
}
