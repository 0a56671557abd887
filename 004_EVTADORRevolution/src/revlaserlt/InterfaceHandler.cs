using System;
using System.Windows.Forms;
using System.Diagnostics;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Communications.revlaserlt;
using EVTADOR.Revolution.revlaserlt.General;

namespace EVTADOR.Revolution.revlaserlt
{
	/// <summary>
	/// InterfaceHandler handles the "change-ability" of the user interface
	/// </summary>
	/// <remarks>
	/// Things that do not change the interface, like a new menu, should not be 
	/// placed here.
	/// </remarks>
	public class InterfaceHandler : IDisposable
	{
		#region Enum
		/// <summary>
		/// The values 0 to 3 must keep this order. The side bar item IDs and the menu item tags are
		/// cast to this enum.
		/// </summary>
		public enum IndicatorFeature
		{
			IndicatorInfo,
			General,
			Communications,
			Formatting
		}

		#endregion

		#region ChildChange Event
		/// <summary>
		/// Raised after a new page has been loaded from the menu or the Go To dialog, and after a
		/// side bar click.
		/// </summary>
		public event ChildChangeEventHandler ChildChange
		{
			add { ChildChangeEventHandlerDelegate += value;}
			remove {ChildChangeEventHandlerDelegate -= value;}
		}
		
		//Delegate
		public delegate void ChildChangeEventHandler(Object sender, EventArgs args);
		private ChildChangeEventHandler ChildChangeEventHandlerDelegate;

		protected virtual void OnChildChange(EventArgs e)
		{
			if (ChildChangeEventHandlerDelegate != null)
			{
				ChildChangeEventHandlerDelegate(this, e);
			}
		}
		#endregion

		#region Constructor
		/// <summary>
		/// The navigation is built and subscribed before the first page loads. m_currentFeature
		/// keeps its default, IndicatorInfo, which matches the Info page shown first, so a side bar
		/// click on Info is ignored.
		/// </summary>
		public InterfaceHandler(Indicator indicator, Form parent, INavigationHost navHost, Control childHost)
		{
			m_parentForm = parent;
			m_controlParent = childHost;
			m_indicator = indicator;

			m_navigation = NavigationBuilderFactory.Create(navHost);
			m_navigation.ItemClicked += new NavigationBuilder.ItemClickedEventHandler(m_navigation_ItemClicked);
			
			BuildGotoMenu();
			LoadChild(GetChild(IndicatorFeature.IndicatorInfo));
		}
		#endregion 

		#region Private Methods
		//build the Goto menu - if the parent is a menu containing class.
		private void BuildGotoMenu()
		{
			// The menu is only added for a form that implements IParentMenu. Otherwise m_navMenu
			// stays null and RemoveGotoMenu does nothing.
			if (m_parentForm is IParentMenu)
			{
				IParentMenu parentMenu = (IParentMenu)m_parentForm;
			
				//create the menu
                m_navMenu = new MenuItem("&Navigation");

				// Go To...
                int pos = 0;

                NavigationMenuItem mi = new NavigationMenuItem("Go To...", new EventHandler(GotoMenuItem_Clicked), Shortcut.CtrlY);
                // Tag -1 marks the Go To item. Every other clickable item carries an
                // IndicatorFeature as its tag.
                mi.Tag = GOTO_MENU_ID;

				m_navMenu.MenuItems.Add(pos, mi);
				pos ++;

				mi = new NavigationMenuItem("-"); //menu seperator
				m_navMenu.MenuItems.Add(pos, mi);
				pos ++;

				// indicator info
				mi = new NavigationMenuItem("Indicator Info", new EventHandler(GotoMenuItem_Clicked));
				mi.Tag = IndicatorFeature.IndicatorInfo;
				m_navMenu.MenuItems.Add(pos, mi);
				pos ++;

				// general
				mi = new NavigationMenuItem("General", new EventHandler(GotoMenuItem_Clicked));
				mi.Tag = IndicatorFeature.General;
				m_navMenu.MenuItems.Add(pos, mi);
				pos ++;

				// communications
				mi = new NavigationMenuItem("Communications", new EventHandler(GotoMenuItem_Clicked));
				mi.Tag = IndicatorFeature.Communications;
				m_navMenu.MenuItems.Add(pos, mi);
				pos ++;

				// Formatting
				mi = new NavigationMenuItem("Formatting", new EventHandler(GotoMenuItem_Clicked));
				mi.Tag = IndicatorFeature.Formatting;
				m_navMenu.MenuItems.Add(pos, mi);
				pos ++;

				//add the Goto menu to the parent
				parentMenu.AddMenuItem(4, m_navMenu);
			}//end if m_parentform is IParentMenu
		}

		//Load indicator child control into GUI
		private Control GetChild(IndicatorFeature Feature)
		{
			// Stays null for a value outside the four pages.
			Control child = null;
			switch (Feature)
			{
				case IndicatorFeature.IndicatorInfo:
					//Load the Indicator Info child
                    child = new IndicatorInfoControl(m_indicator);
                    break;
				case IndicatorFeature.General:
					//Load the General child
                    child = new GeneralControl(m_indicator.GeneralChild);
                    break;
				case IndicatorFeature.Communications:
					//Load the Comm child
                    child = new CommControl(m_indicator.CommChild);
                    break;
				case IndicatorFeature.Formatting:
					//Load the Formatting child
                    child = new EVTADOR.Revolution.revlaserlt.Formatting.FormattingControl(m_indicator.FormattingData);
                    break;
                default:
                    break;
            }
            return child;
		}

		//handle Goto menu item click
		private void GotoMenuItem_Clicked(Object sender, EventArgs e)
		{
			Control childControl = null;

			//get action from sender
			NavigationMenuItem mi = (NavigationMenuItem)sender;

			// Unboxing to int works for both the int tag and the IndicatorFeature tags, because an
			// enum unboxes to its underlying type.
			if ((int)mi.Tag == GOTO_MENU_ID)
			{
				//this is the goto menu - load the "really" goto form
				using (GoToForm gtf = new GoToForm())
				{
					if (gtf.ShowDialog(m_parentForm) == DialogResult.OK)
					{
						//Refresh screen (even thou the action is sub sequent
						//it is needed here, because it looks better.
						m_parentForm.Refresh();

						m_currentFeature = gtf.SelectedFeature;
						try
						{
							childControl = GetChild(m_currentFeature);
							LoadChild(childControl);

							//fire off ChildChange event
							OnChildChange(new System.EventArgs());

							//sycronize navigation
							m_navigation.Syncronize(m_currentFeature);
						}
						catch (Exception ex)
						{
							System.Diagnostics.Trace.WriteLine(ex.ToString());
						}

					}//end if ShowDialog
				}//end using GoToForm...
			}
			else
			{
				//this is a "real" item - load the selected child
				m_parentForm.Refresh();

				m_currentFeature = (IndicatorFeature)mi.Tag;
				try
				{
					childControl = GetChild(m_currentFeature);
					LoadChild(childControl);

					//fire off ChildChange event
					OnChildChange(System.EventArgs.Empty);

					//sycronize navigation
					m_navigation.Syncronize(m_currentFeature);
				}
				catch (Exception ex)
				{
					System.Diagnostics.Trace.WriteLine(ex.ToString());
				}
			}
		}

		//Load child item
		private void LoadChild(Control childControl)
		{
			// The previous page is removed and disposed first, so the host holds only one page at
			// a time.
			UnLoadChild();

			m_parentForm.SuspendLayout();
						
			childControl.Name = "ChildControl";
			childControl.Location = new System.Drawing.Point(m_parentForm.Width, m_parentForm.Height/2);
			childControl.TabIndex = 1;
			// Fill sizes the page to the host control.
			childControl.Dock = DockStyle.Fill;
			m_childControl = childControl;

			m_controlParent.Controls.Add(childControl);

            childControl.Parent = m_controlParent;

			m_parentForm.ResumeLayout(true);

		}

		//
		// For new navigation menu
		//
		private void m_navigation_ItemClicked(object sender, NavigationBuilder.ItemClickedEventArgs args)
		{
			// A click on the page already shown does nothing, so that page is not rebuilt and
			// keeps its state.
			if (m_currentFeature == args.Feature)
				return;

			m_currentFeature = args.Feature;

			try
			{
				UnLoadChild();
				LoadChild(GetChild(m_currentFeature));

				//fire off ChildChange event
				OnChildChange(new System.EventArgs());
			}
			catch (Exception ex)
			{
				System.Diagnostics.Trace.WriteLine(ex.ToString());
			}
			
		}

		//removes the Goto menu from the menu list - if it was added
		private void RemoveGotoMenu()
		{
			if (m_parentForm is IParentMenu && m_navMenu != null)
			{
				IParentMenu parentMenu = (IParentMenu)m_parentForm;				
				parentMenu.RemoveMenuItem(m_navMenu );
			}
		}

		//UnLoad current child
		private void UnLoadChild()
		{	
			if (m_childControl != null)
			{	
				// Focus moves to the host first, so it does not stay on a control that is about to
				// be disposed.
				m_controlParent.Focus();
				m_controlParent.Controls.Remove(m_childControl);
				try
				{
					m_childControl.Dispose();
				}
				catch (Exception ex)
				{
					System.Diagnostics.Trace.WriteLine(ex.ToString());
				}

				m_childControl = null;
			}
		}
		#endregion
		#region Public Methods
		/// <summary>
		/// Unloads current GUI object
		/// </summary>
		public void Dispose()
		{
			// Acts only once; later calls do nothing. A failure is traced, and the handler still
			// counts as disposed.
			if (!m_disposed)
			{
				//unload active gui item
				try
				{
					m_navigation.Dispose();
					RemoveGotoMenu();
					UnLoadChild();
				}
				catch (Exception ex)
				{
					System.Diagnostics.Trace.WriteLine(ex.ToString());
				}
				m_disposed = true;
			} //end if not disposed
		}

		/// <summary>
		/// Re-enables the parent form and rebuilds the current page as a fresh control.
		/// </summary>
		public void UpdateChild()
		{
			m_parentForm.Enabled = true;

			UnLoadChild();
			LoadChild(GetChild(m_currentFeature));
		}
		#endregion

		#region Properties

		/// <summary>
		/// Returns the current parent control - home for the indicator
		/// </summary>
		public Control ParentControl
		{
			get
			{
				return m_controlParent;
			}
		}

		/// <summary>
		/// Returns the parent form - needed for resizing
		/// </summary>
		public Form ParentForm
		{
			get
			{
				return m_parentForm;
			}
		}

		/// <summary>
		/// Returns the current child control (UserInterfaceControl)
		/// </summary>
		public Control UserInterfaceControl
		{
			get
			{
				return m_childControl;
			}
		}
		#endregion

		#region Data

		//declare variables
		private Indicator m_indicator;
		private Control m_childControl = null;
		private Control m_controlParent = null;
		private IndicatorFeature m_currentFeature;
		private NavigationBuilder m_navigation;
		private Form m_parentForm = null;
		private MenuItem m_navMenu = null;
		private bool m_disposed = false;
		
		/// <summary>
		/// Negative, so it cannot clash with IndicatorFeature values, which start at 0.
		/// </summary>
		private const int GOTO_MENU_ID = -1; //signifies the goto menu
		
		#endregion
	}
}
