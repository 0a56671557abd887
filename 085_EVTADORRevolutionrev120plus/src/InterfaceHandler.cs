namespace EVTADOR.Revolution.rev120plus
{
	using System;
	using System.Windows.Forms;
	using System.Diagnostics;

	/// <summary>
	/// Loads the indicator's user interface controls into the host and
	/// keeps the navigation bar and menu in step with them.
	/// </summary>
	public class InterfaceHandler: IDisposable
	{

		#region public
		#region event
		/// <summary>
		/// A delegate for the ChildChange event.
		/// </summary>
		public delegate void ChildChangeEventHandler(object sender, EventArgs args);

		/// <summary>
		/// An event raised when the child control has been
		/// changed.
		/// </summary>
		public event ChildChangeEventHandler ChildChange;

		/// <summary>
		/// Raises the ChildChange event.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnChildChange(EventArgs e)
		{
			// We can rise safely because we just examine 
			// the delegate pointer and then call it with 
			// locally provided parameters. We don't access 
			// members of a potential event recipient here
			if (ChildChange != null) {
				// Handlers run synchronously, after the new child is already hosted, so they can
				// read UserInterfaceControl.
				ChildChange(this, e);
			}
		}
		#endregion
		#region enum
		/// <summary>
		/// Indicator features that can be mapped to a user interface control
		/// </summary>
		public enum IndicatorFeature {
			/// <summary>
			/// Indicator information
			/// </summary>
			eIndicatorInfo,
			/// <summary>
			/// Scale options
			/// </summary>
			eScales,
			/// <summary>
			/// Scale Calibration
			/// </summary>
			eCalibration,
			/// <summary>
			/// General settings
			/// </summary>
			eGeneral, 
			/// <summary>
			/// Communication configuration
			/// </summary>
			eCommunications,
			/// <summary>
			/// Ticket settings
			/// </summary>
			eTicketInfo,						
			/// <summary>
			/// Ticket editor
			/// </summary>
			eTicketEditor,
			/// <summary>
			/// Setpoints
			/// </summary>
			eSetpoints,
		};
		#endregion
		#region constructor
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="indicator">Indicator source of interfaces controls</param>
		/// <param name="parent">Form with the feature buttons</param>
		/// <param name="navHost">By supporting this interface, the parent provides me the
		/// ability to create and remove navigation buttons</param>
		/// <param name="childHost">Control to host the interface control</param>
		public InterfaceHandler(Indicator indicator, Form parent, Revolution.Interfaces.INavigationHost navHost, Control childHost)
		{
			// The fields are set first because BuildGotoMenu and LoadChild read them.
			// m_currentFeature stays at its default, eIndicatorInfo, which matches the screen
			// loaded below, so a side-bar click on that item is ignored.
			m_parentForm = parent;
			m_controlParent = childHost;
			m_indicator = indicator;

			// Throws ArgumentException when navHost is null, since the factory accepts only an
			// INavigationHost.
			m_navigation = NavigationBuilderFactory.Create(navHost);
			m_navigation.ItemClicked += new NavigationBuilder.ItemClickedEventHandler(m_navigation_ItemClicked);
			
			BuildGotoMenu();
			LoadChild(GetChild(IndicatorFeature.eIndicatorInfo));						
		}
		#endregion
		#region IDisposable member
		/// <summary>
		/// Dispose resources
		/// </summary>
		public void Dispose() {
				
			//give clients a way to force disposal
			if (!m_disposed) {
				// An exception from any step is traced, and the steps after it do not run.
				// m_disposed is set either way, so these steps run at most once.
				try {
					m_navigation.Dispose();
					RemoveGotoMenu();
					UnloadChild();
				} catch(Exception e) {
					Trace.WriteLine (e.ToString());
				}
				m_disposed = true;
			}
		}
		#endregion //IDisposable member
		public Revolution.Interfaces.IIndicatorComm Communications {
			// The parent form must implement IParentComm, or this getter throws
			// InvalidCastException. The reference is fetched anew on every read.
			get {return ((Revolution.Interfaces.IParentComm)m_parentForm).GetCommReference();}
		}
		/// <summary>
		/// Child control
		/// </summary>
		public Control UserInterfaceControl {
			get {return m_childControl;}
		}
		/// <summary>
		/// Parent form
		/// </summary>
		public Form ParentForm {
			get {return m_parentForm;}
		}
		/// <summary>
		/// Control of hosted child control
		/// </summary>
		public Control ParentControl {
			get {return m_controlParent;}
		}
		
		/// <summary>
		/// Update a user interface
		/// </summary>
		/// <remarks> We do this to refresh because the 
		/// user interface control won't repaint unless we 
		/// kick it out.
		/// </remarks>
		public void UpdateChild() {
			// The current control is disposed, and a new one for the same feature is built from
			// m_indicator.
			m_parentForm.Enabled = true;
			UnloadChild();
			LoadChild (GetChild(m_currentFeature));
		}

		#endregion
		#region local constants
		/// <summary>
		/// Negative so it never equals an IndicatorFeature value, since those start at zero.
		/// </summary>
		private const int GOTO_MENU_ID = -1;
		#endregion
		#region local
		#region delegates
		#endregion
		#region variables
		private NavigationBuilder m_navigation;
		private Form m_parentForm;
		private Control m_childControl;
		private Control m_controlParent;
		private Indicator m_indicator;
		private IndicatorFeature m_currentFeature;
		private MenuItem  m_navMenu ;
		private bool m_disposed;
		#endregion
		#region functions
		/// <summary>
		/// Create a resource
		/// </summary>
		/// <param name="Feature"></param>
		/// <returns></returns>
		private Control GetChild(IndicatorFeature Feature)
		{
			// Each call builds a new control, which the caller then owns. Every IndicatorFeature
			// needs a case here; a feature without one returns null, and LoadChild then throws.
			Control ret = null;
			switch (Feature) {
				case IndicatorFeature.eIndicatorInfo:
					ret = new IndicatorInfoControl(m_indicator);
					break;
				case IndicatorFeature.eScales:
					ret = new ScalesControl(m_indicator.ScalesChild);
					break;
				case IndicatorFeature.eCalibration:
					ret = new ScaleCalibrationControl(m_indicator.ScalesChild);
					break;
				case IndicatorFeature.eGeneral:
					ret = new GeneralControl(m_indicator.GeneralChild);
					break;
				case IndicatorFeature.eCommunications:
					ret = new CommControl(m_indicator.CommChild);
					break;
				case IndicatorFeature.eTicketInfo:
					ret = new TktInfoControl(m_indicator.TicketChild);
					break;
				case IndicatorFeature.eSetpoints:
					ret = new SetpointsControl(m_indicator.Setpoints);
					break;
				case IndicatorFeature.eTicketEditor:
					Revolution.Interfaces.IChildStatus refStatus = null;
					// A parent form without IChildStatus is allowed. The failed cast is swallowed
					// and the editor gets null.
					try {refStatus = (Revolution.Interfaces.IChildStatus)m_parentForm;} catch {}
					ret = new TicketEditorControl(m_indicator.TicketChild, m_indicator.ModelNumber, refStatus);
					break;
			}
			return ret;
		}

		/// <summary>
		/// Load a child interface control
		/// </summary>
		/// <param name="childControl"></param>
		private void LoadChild(Control childControl)
		{
			// Only one child is hosted at a time, so the previous one is removed and disposed
			// first.
			UnloadChild();
			// Layout is suspended so that adding and docking the child cause a single layout pass.
			m_parentForm.SuspendLayout();
			childControl.Name = "ChildControl";
			childControl.Location = new System.Drawing.Point(m_parentForm.Width, m_parentForm.Height / 2);
			childControl.TabIndex = 1;
			childControl.Dock = DockStyle.Fill;
			m_childControl = childControl;
			m_controlParent.Controls.Add (childControl);
			childControl.Parent = m_controlParent;
			m_parentForm.ResumeLayout(true);
		}

		/// <summary>
		/// Unload child interface control
		/// </summary>
		private void UnloadChild()
		{
			if (m_childControl != null) {
				// Focus moves to the host first so it does not stay on a control that is about to
				// be disposed.
				m_controlParent.Focus();
				m_controlParent.Controls.Remove (m_childControl);
				// A failing Dispose is only traced. The reference is still cleared, so the same
				// control is never removed twice.
				try {
					m_childControl.Dispose();
				} catch (Exception e) {
					Trace.WriteLine (e.ToString());
				}
				m_childControl = null;
			}
		}
		#endregion
		#region events
		#region navigation bar events
		/// <summary>
		/// Handle the user clicking a menu item by loading the associated feature
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void GotoMenuItem_Clicked(object sender, EventArgs e)
		{
			// Only NavigationMenuItem entries are wired to this handler, so the cast holds.
			NavigationMenuItem clickedItem = (NavigationMenuItem)sender;
			// Items other than GOTO load their feature directly
			if ((int)clickedItem.Tag != GOTO_MENU_ID) {
				m_parentForm.Refresh();
				// Tag holds a boxed IndicatorFeature here. The int test above also unboxes it,
				// because int is the enum's underlying type. Unlike the side bar, the menu reloads
				// the screen even when it is already current. The feature is recorded before
				// loading, so it keeps the new value if loading throws.
				m_currentFeature = (IndicatorFeature)clickedItem.Tag;
				try {
					UnloadChild();
					LoadChild(GetChild(m_currentFeature));
					OnChildChange(new EventArgs());
					// The menu sits outside the side bar, so the bar is told which group to show.
					m_navigation.Syncronize(m_currentFeature);
						
				} catch(Exception exp) {
					Trace.WriteLine (exp.ToString());
				}
			} else {	// Handle GoTo
				// The dialog is disposed on exit. Cancel leaves the current screen as it is.
				using (GoToForm dlg = new GoToForm()) {
					if (dlg.ShowDialog(m_parentForm) == DialogResult.OK) {
						m_parentForm.Refresh();
						m_currentFeature = dlg.SelectedFeature;
						try {
							UnloadChild();
							LoadChild(GetChild(m_currentFeature));
							OnChildChange(new EventArgs());
							m_navigation.Syncronize(m_currentFeature);
						} catch(Exception exp) {
							Trace.WriteLine (exp.ToString());
						}
					}
				}
			}
		}
		private void m_navigation_ItemClicked(object sender, NavigationBuilder.ItemClickedEventArgs args)
		{
			// A click on the current item is ignored. No Syncronize call is needed here because
			// the click came from the bar itself.
			if (m_currentFeature == args.Feature) {
				return;
			}
			m_currentFeature = args.Feature;
			try {
				UnloadChild();
				LoadChild(GetChild(m_currentFeature));
				OnChildChange(new EventArgs());
			} catch(Exception e) {
				Trace.WriteLine (e.ToString());
			}
		}
		#endregion
		#region menu events
		/// <summary>
		/// Handle the IParentMenu interface
		/// If presented with this interface, we are supposed to load ourselves
		/// into the host's menu.
		/// </summary>
		private void BuildGotoMenu()
		{
			// Without IParentMenu no menu is built, and m_navMenu stays null, which RemoveGotoMenu
			// checks.
			if (m_parentForm is Revolution.Interfaces.IParentMenu) {
				Revolution.Interfaces.IParentMenu parentMenu = (Revolution.Interfaces.IParentMenu)m_parentForm;

				m_navMenu = new MenuItem("&Navigation");
				NavigationMenuItem newItem;
				// index is each item's position, so items appear in the order they are added. The
				// text "-" makes a separator.
				int index = 0;
				// goto menu item
				newItem = new NavigationMenuItem("Go To...", new EventHandler (GotoMenuItem_Clicked), Shortcut.CtrlY);
				newItem.Tag = GOTO_MENU_ID;
				m_navMenu.MenuItems.Add(index, newItem); index ++;
				newItem = new NavigationMenuItem("-");
				m_navMenu.MenuItems.Add(index, newItem); index ++;
				// features menu items
				newItem = new NavigationMenuItem("Indicator Info", new EventHandler (GotoMenuItem_Clicked));
				newItem.Tag = IndicatorFeature.eIndicatorInfo;
				m_navMenu.MenuItems.Add(index, newItem); index ++;
				newItem = new NavigationMenuItem("Scale", new EventHandler (GotoMenuItem_Clicked));
				newItem.Tag = IndicatorFeature.eScales;
				m_navMenu.MenuItems.Add(index, newItem); index ++;
				newItem = new NavigationMenuItem("Calibration", new EventHandler (GotoMenuItem_Clicked));
				newItem.Tag = IndicatorFeature.eCalibration;
				m_navMenu.MenuItems.Add(index, newItem); index ++;
				newItem = new NavigationMenuItem("-");
				m_navMenu.MenuItems.Add(index, newItem); index ++;
				newItem = new NavigationMenuItem("Program", new EventHandler (GotoMenuItem_Clicked));
				newItem.Tag = IndicatorFeature.eGeneral;
				m_navMenu.MenuItems.Add(index, newItem); index ++;
				newItem = new NavigationMenuItem("Comm Ports", new EventHandler (GotoMenuItem_Clicked));
				newItem.Tag = IndicatorFeature.eCommunications;
				m_navMenu.MenuItems.Add(index, newItem); index ++;
				newItem = new NavigationMenuItem("-");
				m_navMenu.MenuItems.Add(index, newItem); index ++;
				newItem = new NavigationMenuItem("Setpoints", new EventHandler (GotoMenuItem_Clicked));
				newItem.Tag = IndicatorFeature.eSetpoints;
				m_navMenu.MenuItems.Add(index, newItem); index ++;
				newItem = new NavigationMenuItem("-");
				m_navMenu.MenuItems.Add(index, newItem); index ++;
				newItem = new NavigationMenuItem("Ticket Information", new EventHandler (GotoMenuItem_Clicked));
				newItem.Tag = IndicatorFeature.eTicketInfo;
				m_navMenu.MenuItems.Add(index, newItem); index ++;
				newItem = new NavigationMenuItem("Ticket Editor", new EventHandler (GotoMenuItem_Clicked));
				newItem.Tag = IndicatorFeature.eTicketEditor;
				m_navMenu.MenuItems.Add(index, newItem); index ++;
			
				parentMenu.AddMenuItem (4, m_navMenu);
			}
		}

		/// <summary>
		/// Removes the menu item from being on its host.
		/// </summary>
		private void RemoveGotoMenu()
		{
			if (m_parentForm is Revolution.Interfaces.IParentMenu && m_navMenu != null) {
				((Revolution.Interfaces.IParentMenu)m_parentForm).RemoveMenuItem (m_navMenu);
			}
		}
		#endregion
		#endregion //events
		#endregion //local
	}
}
