// From 018_EVTADORRevolutionrev710/src/InterfaceHandler.cs, namespace renamed, without the macro screen (the 810 has none) and with the 810's analog outputs collection.
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;

using EVTADOR.Revolution.Interfaces;

namespace EVTADOR.Revolution.rev810
{
	/// <summary>
	/// Handles all the GUI interface management for the Indicator
	/// </summary>
	public class InterfaceHandler:IDisposable
	{
		/// <summary>
		/// Values are stored as menu item Tags and compared with navigation clicks. They must stay
		/// distinct from GOTO_MENU_ID.
		/// </summary>
		public enum IndicatorFeature
		{
			eIndicatorInfo		= 0,
			eScales				= 1,
			eCalibration		= 2,
			eGeneral			= 3,
			eCommunications		= 4,
			eAnalogOut			= 5,
			eDigitalIO			= 6,
			eTicketInfo			= 7,
			eTicketEditor		= 8,
			eSetpointDefinition	= 9,
			ePrompts			= 10,
			eStreamFormatting	= 11,
			eCustom				= 14
		}

		/// <summary>
		/// Tag of the "Go To..." item; it must stay outside the IndicatorFeature values.
		/// </summary>
		const int GOTO_MENU_ID		= -1;

		private NavigationBuilder m_navigation;					// Models the feature selection tree

		private Form m_parentForm;								// Parent form to which the forms to be displayed are added
		
		private Control m_childControl;							// Current control displayed in the child form
		private Control m_childHost;							// Parent form to which the forms to be displayed are added

		private Indicator m_indicator;							// Indicator object

		/// <summary>
		/// Starts at its default, eIndicatorInfo, matching the page the constructor loads, so a
		/// tree click on that page at startup is ignored.
		/// </summary>
		private IndicatorFeature m_currentFeature;				// Current Feature being displayed

		private MenuItem m_navMenu;								// reference for removing after we're disposed.

		//***********************************************************************
		//
		//***********************************************************************
		private bool m_disposed;

		///Used for firing event when the child Control changes
		public delegate void ChildChangeEventHandler(object sender, EventArgs args);

		public event ChildChangeEventHandler ChildChange;
		//***********************************************************************
		//
		//***********************************************************************
		public InterfaceHandler(Indicator indicator, Form parent, EVTADOR.Revolution.Interfaces.INavigationHost navHost, Control childHost)
		{
			m_parentForm = parent;
			m_childHost = childHost;
			m_indicator = indicator;

			m_navigation = NavigationBuilderFactory.Create(navHost);
			m_navigation.ItemClicked += new NavigationBuilder.ItemClickedEventHandler(this.m_navigation_ItemClicked);

			BuildGotoMenu();

			// Load the indicator information form by pretending the user selected it
			// from the navigation control
			LoadChild(GetChild(InterfaceHandler.IndicatorFeature.eIndicatorInfo));
		}
		//***********************************************************************
		//
		//***********************************************************************
		public void Dispose()
		{
			// Runs once, and later calls do nothing. An exception in one step skips the remaining
			// steps but is only traced, and the object still counts as disposed.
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
					System.Diagnostics.Trace.WriteLine(e.ToString());
				}
			
				m_disposed = true;
			}
		}
		//***********************************************************************
		//
		//***********************************************************************
		protected virtual void OnChildChange(EventArgs e)
		{
			if (ChildChange != null)
			{
				ChildChange(this,e);
			}
		}

		#region Private Methods
		//***********************************************************************
		// Returns a reference to the form that implements a user interface
		// feature
		//***********************************************************************
		private Control GetChild(IndicatorFeature Feature)
		{
			// Builds a fresh control on every call, so a page keeps no on-screen state between
			// visits. Returns null for eStreamFormatting and eCustom, which have
			// no case here. The direct casts of the parent form throw InvalidCastException if it
			// lacks IParentToolbar or IParentComm. The ticket editor uses as and may receive null.
			Control childControl = null;

			switch (Feature)
			{
				case IndicatorFeature.eIndicatorInfo:
					childControl = (Control)new IndicatorInfoControl(m_indicator, (IParentToolbar)m_parentForm, (IParentComm)m_parentForm);
					break;
				case IndicatorFeature.eScales:
					childControl = (Control)new ScalesControl(m_indicator.ScalesChild);
					break;
				case IndicatorFeature.eCalibration:
					childControl = (Control)new ScaleCalibrationControl(m_indicator.ScalesChild);
					break;
				case IndicatorFeature.eGeneral:
					childControl = (Control)new GeneralControl(m_indicator.GeneralChild);
					break;
				case IndicatorFeature.eCommunications:
					childControl = (Control)new CommControl(m_indicator.CommChild);
					break;
				case IndicatorFeature.eDigitalIO:
					childControl = (Control)new DigIOControl(m_indicator.DigIOChild);
					break;
				case IndicatorFeature.eAnalogOut:
					childControl = (Control)new AnalogControl(m_indicator.AnalogOutputs);
					break;
				case IndicatorFeature.eTicketInfo:
					childControl = (Control)new TktInfoControl(m_indicator.TicketChild);
					break;
				case IndicatorFeature.eTicketEditor:
					EVTADOR.Revolution.Interfaces.IChildStatus iChild = m_parentForm as EVTADOR.Revolution.Interfaces.IChildStatus;
					childControl = (Control)new TicketEditorControl(m_indicator.TicketChild, m_indicator.ModelNumber, iChild);
					break;
				case IndicatorFeature.eSetpointDefinition:
					childControl = (Control)new SetpointsControl(m_indicator, (IParentToolbar)m_parentForm);
					break;
				case IndicatorFeature.ePrompts:
					childControl = (Control)new PromptsControl(m_indicator.PromptsChild);
					break;
			}
			return childControl;
		}//*** END GetChildForm ***//

		//***********************************************************************
		// adds a form as a child to our form and displays it
		// preconditions: form is ready to be added.
		//***********************************************************************
		private void LoadChild(Control childControl)
		{
			//Disable controls until the form is loaded
			m_parentForm.SuspendLayout();
			// had to add
			childControl.Name = "ChildControl";
			//Position the child form outside of its parent (off screen)
			childControl.Location = new System.Drawing.Point(m_parentForm.Width,  
				(m_parentForm.Height)/2 );
			childControl.TabIndex = 1;
			childControl.Dock = DockStyle.Fill;
			// Kept so UnloadChild can later remove and dispose it.
			this.m_childControl = childControl;
	
			m_childHost.Controls.Add(childControl);
			childControl.Parent = m_childHost;
			m_parentForm.ResumeLayout(true);
		}//*** END LoadChildForm ***

		//***********************************************************************
		// unloads the current child form and destroys it.
		//***********************************************************************
		private void UnloadChild ()
		{
			if (m_childControl != null)
			{
				// Focus moves to the host first so it does not stay on the control being removed.
				m_childHost.Focus();
				m_childHost.Controls.Remove(m_childControl);
				try
				{
					// A failing Dispose is only traced; the reference is cleared either way.
					m_childControl.Dispose();
				}
				catch (Exception e)
				{
					System.Diagnostics.Trace.WriteLine(e.ToString());
				}
				m_childControl = null;
			}
		}
		//*** END UnloadChildForm ***

		//***********************************************************************
		//	create a standardized menu for feature selection
		//***********************************************************************
		private void BuildGotoMenu()
		{
			// Without IParentMenu no menu is built and m_navMenu stays null, which RemoveGotoMenu
			// checks.
			if( m_parentForm is IParentMenu)
			{
				IParentMenu menu = (IParentMenu)m_parentForm;
				m_navMenu = new MenuItem ("&Navigation");
				NavigationMenuItem navItem;
				int idx = 0;
				navItem = new NavigationMenuItem ("Go To...",new EventHandler(GotoMenuItem_Clicked), Shortcut.CtrlY);
				navItem.Tag = GOTO_MENU_ID;
				m_navMenu.MenuItems.Add (idx, navItem);
				idx ++;

				// Separators get no handler or Tag, so they never reach GotoMenuItem_Clicked.
				navItem = new NavigationMenuItem ("-");
				m_navMenu.MenuItems.Add (idx, navItem);
				idx ++;

				navItem = new NavigationMenuItem ("Indicator Info",new EventHandler(GotoMenuItem_Clicked));
				navItem.Tag = IndicatorFeature.eIndicatorInfo;
				m_navMenu.MenuItems.Add (idx, navItem);
				idx ++;
				navItem = new NavigationMenuItem ("Scale",new EventHandler(GotoMenuItem_Clicked));
				navItem.Tag = IndicatorFeature.eScales;
				m_navMenu.MenuItems.Add (idx, navItem);
				idx ++;
				navItem = new NavigationMenuItem ("Calibration",new EventHandler(GotoMenuItem_Clicked));
				navItem.Tag = IndicatorFeature.eCalibration;
				m_navMenu.MenuItems.Add (idx, navItem);
				idx ++;
				navItem = new NavigationMenuItem ("-");
				m_navMenu.MenuItems.Add (idx, navItem);
				idx ++;
				navItem = new NavigationMenuItem ("Program",new EventHandler(GotoMenuItem_Clicked));
				navItem.Tag = IndicatorFeature.eGeneral;
				m_navMenu.MenuItems.Add (idx, navItem);
				idx ++;
				navItem = new NavigationMenuItem ("Comm Ports",new EventHandler(GotoMenuItem_Clicked));
				navItem.Tag = IndicatorFeature.eCommunications;
				m_navMenu.MenuItems.Add (idx, navItem);
				idx ++;
				navItem = new NavigationMenuItem ("Digital I/O",new EventHandler(GotoMenuItem_Clicked));
				navItem.Tag = IndicatorFeature.eDigitalIO;
				m_navMenu.MenuItems.Add (idx, navItem);
				idx ++;
				navItem = new NavigationMenuItem ("Analog Output",new EventHandler(GotoMenuItem_Clicked));
				navItem.Tag = IndicatorFeature.eAnalogOut;
				m_navMenu.MenuItems.Add (idx, navItem);
				idx ++;
				navItem = new NavigationMenuItem ("-");
				m_navMenu.MenuItems.Add (idx, navItem);
				idx ++;
				navItem = new NavigationMenuItem ("Ticket Information",new EventHandler(GotoMenuItem_Clicked));
				navItem.Tag = IndicatorFeature.eTicketInfo;
				m_navMenu.MenuItems.Add (idx, navItem);
				idx ++;
				navItem = new NavigationMenuItem ("Ticket Editor",new EventHandler(GotoMenuItem_Clicked));
				navItem.Tag = IndicatorFeature.eTicketEditor;
				m_navMenu.MenuItems.Add (idx, navItem);
				idx ++;
				navItem = new NavigationMenuItem ("-");
				m_navMenu.MenuItems.Add (idx, navItem);
				idx ++;
				navItem = new NavigationMenuItem ("Setpoint Definition",new EventHandler(GotoMenuItem_Clicked));
				navItem.Tag = IndicatorFeature.eSetpointDefinition;
				m_navMenu.MenuItems.Add (idx, navItem);
				idx ++;
				navItem = new NavigationMenuItem ("Prompts",new EventHandler(GotoMenuItem_Clicked));
				navItem.Tag = IndicatorFeature.ePrompts;
				m_navMenu.MenuItems.Add (idx, navItem);
				idx ++;

				// Inserted at position 4 of the parent's menu; RemoveGotoMenu takes it out again
				// on Dispose.
				menu.AddMenuItem (4, m_navMenu);	// Navigation Menu
			}
		}
		//***********************************************************************
		//
		//***********************************************************************
		private void RemoveGotoMenu ()
		{
			if ((m_parentForm is IParentMenu) && (m_navMenu != null))
			{
				((IParentMenu)m_parentForm).RemoveMenuItem (m_navMenu);
			}
		}
		//*** END RemoveGotoMenu ***//

		#endregion

		#region Event Handlers

		//***********************************************************************
		//
		//***********************************************************************
		void m_navigation_ItemClicked(object sender, EVTADOR.Revolution.rev810.NavigationBuilder.ItemClickedEventArgs args)
		{
			// if we clicked on the same reference
			// throw it out...
			if(this.m_currentFeature == args.Feature)
				return;

			// got this far. Update the current feature
			m_currentFeature = args.Feature;

			// The tree already shows this choice, so no Syncronize call is made. Errors are only
			// traced, with m_currentFeature already updated.
			try
			{
				UnloadChild();
				LoadChild(GetChild(this.m_currentFeature));
				OnChildChange(new EventArgs());
			}
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}

		}
		//***********************************************************************
		//
		//***********************************************************************
		void GotoMenuItem_Clicked (object sender, EventArgs e)
		{
			NavigationMenuItem menu = (NavigationMenuItem) sender;
			// Tag holds either the int GOTO_MENU_ID or a boxed IndicatorFeature. Unboxing an enum
			// to its underlying int is allowed, so both cast.
			if ((int)menu.Tag != GOTO_MENU_ID)
			{
				// Unlike a tree click, choosing the page already shown reloads it. Syncronize then
				// moves the tree selection to match.
				m_parentForm.Refresh();
				m_currentFeature = (IndicatorFeature)menu.Tag;
				try
				{
					UnloadChild();
					LoadChild(GetChild(this.m_currentFeature));
					OnChildChange(new EventArgs());
					m_navigation.Syncronize(m_currentFeature);
				}
				catch(Exception ex)
				{
					System.Diagnostics.Trace.WriteLine(ex.ToString());
				}
			}
			else
			{
				// we're the cheapo goto form
				using (GoToForm goto_form = new GoToForm())
				{
					// Cancel leaves the current page as it is.
					if (goto_form.ShowDialog (m_parentForm) == DialogResult.OK)
					{
						m_parentForm.Refresh();
						m_currentFeature = goto_form.SelectedFeature;
						try
						{
							UnloadChild();
							LoadChild(GetChild(this.m_currentFeature));
							OnChildChange(new EventArgs());
							m_navigation.Syncronize(m_currentFeature);
						}
						catch(Exception ex)
						{
							System.Diagnostics.Trace.WriteLine(ex.ToString());
						}
					}
				}
			}

		}
		#endregion  Event Handlers

		#region Public Properties

		/// <summary>
		/// Null after Dispose and while no page is loaded.
		/// </summary>
		public Control UserInterfaceControl
		{
			get
			{
				return m_childControl;
			}
		}
		public Form ParentForm
		{
			get
			{
				return m_parentForm;
			}
		}
		public Control ParentControl
		{
			get
			{
				return m_childHost;
			}
		}
		
		#endregion Public Properties
		/// <summary>
		/// Rebuilds the current page from scratch without raising ChildChange.
		/// </summary>
		public void UpdateChild()
		{
			m_parentForm.Enabled = true;
			UnloadChild();
			LoadChild(GetChild(this.m_currentFeature));
		}
	}
}
