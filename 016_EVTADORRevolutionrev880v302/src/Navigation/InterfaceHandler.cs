namespace EVTADOR.Revolution.rev880.v302.Navigation
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Windows.Forms;

	using EVTADOR.Revolution.Interfaces;
	using EVTADOR.Revolution.rev880.v302.Ticket;
	using EVTADOR.Revolution.rev880.v302.Analog;
	using EVTADOR.Revolution.rev880.v302.DigitalIO;
	using EVTADOR.Revolution.rev880.v302.Setpoints;
	using EVTADOR.Revolution.rev880.v302.Scale;
	using EVTADOR.Revolution.rev880.v302.Communications;
	using EVTADOR.Revolution.rev880.v302.General;
	using EVTADOR.Revolution.rev880.v302.Stream;
	using EVTADOR.Revolution.rev880.v302.Network;


	/// <summary>
	/// Summary description for InterfaceHandler.
	/// </summary>
	public class InterfaceHandler : IDisposable
	{
		/// <summary>
		/// Tag of the "Go To..." item; the other items carry an IndicatorFeature, and the click
		/// handler separates them by casting Tag to int.
		/// </summary>
		private const int GOTO_MENU_ID = -1;

		// Used to store current child control.
		private Control _childControl;

		private Control _controlParent;
		//Holds the currently loaded feature.
		private IndicatorFeature _currentFeature;

		private bool _disposed;

		//Used to store a reference to control's indicator
		private Indicator _indicator;

		//Builds the navigation user interface.
		private NavigationBuilder _navigation;

		//Used to store a reference to Goto menu item
		private MenuItem _navMenu;

		//Used to store a reference to parent form.
		private Form _parentForm;
		
		/// <summary>
		/// A null navHost makes the factory throw ArgumentException. The tree subscription and the
		/// menu are set up before the first child loads. _currentFeature is not set here, so it
		/// keeps its default value.
		/// </summary>
		public InterfaceHandler(
			Indicator indicator,
			Form parent,
			INavigationHost navHost,
			Control childHost)
		{
			_parentForm = parent;

			_controlParent = childHost;

			_indicator = indicator;

			/*
			 * Create the NavigationBuilder from the navigation host object.
			 */
			_navigation = NavigationBuilderFactory.Create(navHost);
			
			//Register for the ItemCLicked event of the navigation tree or list view.
			_navigation.ItemClicked += new NavigationBuilder.ItemClickedEventHandler(m_navigation_ItemClicked);
			
			//Initialize the Goto menu.
			BuildGotoMenu();
			
			//Show the Indicator Info control.
			LoadChild(GetChild(IndicatorFeature.IndicatorInfo));

		}
		/// <summary>
		/// Raised only after a child swap succeeds from the tree or the menu; UpdateChild does not
		/// raise it.
		/// </summary>
		protected virtual void OnChildChange(EventArgs e)
		{
			if(ChildChange != null)
				ChildChange(this,e);
		}

		
		#region Private Methods ---------------------------------------------
		/// <summary>
		/// Runs only when the parent form implements IParentMenu; otherwise _navMenu stays null,
		/// which RemoveGotoMenu checks. i keeps items in the order they are added. The whole menu
		/// is inserted at position 4 of the parent menu.
		/// </summary>
		private void BuildGotoMenu()
		{
			if (_parentForm is IParentMenu)
			{
				IParentMenu parentMenu = (IParentMenu)_parentForm;

				_navMenu = new MenuItem("&Navigation");
				
				int i = 0;
				
				//Create a navigation menu item
				NavigationMenuItem mnu = new NavigationMenuItem("Go To...",new EventHandler(GotoMenuItem_Clicked),Shortcut.CtrlY);
				
				mnu.Tag = GOTO_MENU_ID;
				
				//Add the menu item to navigation menu
				_navMenu.MenuItems.Add(i,mnu);
				i++;
				
				mnu = new NavigationMenuItem("-");
				_navMenu.MenuItems.Add(i,mnu);
				i++;

				mnu = new NavigationMenuItem("Indicator Info",new EventHandler(GotoMenuItem_Clicked));
				mnu.Tag = IndicatorFeature.IndicatorInfo;
				_navMenu.MenuItems.Add(i,mnu);
				i++;

				mnu = new NavigationMenuItem("Audit Trail Info",new EventHandler(GotoMenuItem_Clicked));
				mnu.Tag = IndicatorFeature.AuditTrail;
				_navMenu.MenuItems.Add(i,mnu);
				i++;

				mnu = new NavigationMenuItem("Scale",new EventHandler(GotoMenuItem_Clicked));
				mnu.Tag = IndicatorFeature.Scales;
				_navMenu.MenuItems.Add(i,mnu);
				i++;

				mnu = new NavigationMenuItem("-");
				_navMenu.MenuItems.Add(i,mnu);
				i++;
				
				mnu = new NavigationMenuItem("Features",new EventHandler(GotoMenuItem_Clicked));
				mnu.Tag = IndicatorFeature.General;
				_navMenu.MenuItems.Add(i,mnu);
				i++;
				mnu = new NavigationMenuItem("Comm Ports",new EventHandler(GotoMenuItem_Clicked));
				mnu.Tag = IndicatorFeature.Communications;
				_navMenu.MenuItems.Add(i,mnu);
				i++;

				mnu = new NavigationMenuItem("Ethernet TCP",new EventHandler(GotoMenuItem_Clicked));
				mnu.Tag = IndicatorFeature.EthernetTCP;
				_navMenu.MenuItems.Add(i,mnu);
				i++;

				mnu = new NavigationMenuItem("Digital I/O",new EventHandler(GotoMenuItem_Clicked));
				mnu.Tag = IndicatorFeature.DigitalIO;
				_navMenu.MenuItems.Add(i,mnu);
				i++;

				mnu = new NavigationMenuItem("Analog Outputs",new EventHandler(GotoMenuItem_Clicked));
				mnu.Tag = IndicatorFeature.AnalogOutput;
				_navMenu.MenuItems.Add(i,mnu);
				i++;

				mnu = new NavigationMenuItem("-");
				_navMenu.MenuItems.Add(i,mnu);
				i++;
				
				mnu = new NavigationMenuItem("Stream Editor", new EventHandler(GotoMenuItem_Clicked)); 
				mnu.Tag = IndicatorFeature.StreamFormatting;
				_navMenu.MenuItems.Add(i,mnu);
				i++;

				mnu = new NavigationMenuItem("-");
				_navMenu.MenuItems.Add(i,mnu);
				i++;

				mnu = new NavigationMenuItem("Ticket Formatting",new EventHandler(GotoMenuItem_Clicked));
				mnu.Tag = IndicatorFeature.TicketInfo;
				_navMenu.MenuItems.Add(i,mnu);
				i++;
				
				mnu = new NavigationMenuItem("Ticket Editor",new EventHandler(GotoMenuItem_Clicked));
				mnu.Tag = IndicatorFeature.TicketEditor;
				_navMenu.MenuItems.Add(i,mnu);
				i++;

				mnu = new NavigationMenuItem("-");
				_navMenu.MenuItems.Add(i,mnu);
				i++;

				mnu = new NavigationMenuItem("Setpoint Definition",new EventHandler(GotoMenuItem_Clicked));
				mnu.Tag = IndicatorFeature.SetpointDefinition;
				_navMenu.MenuItems.Add(i,mnu);
				i++;

				parentMenu.AddMenuItem(4,_navMenu);
			}
		}
		/// <summary>
		/// Features without a case, such as Calibration or Prompts from GoToForm, return null.
		/// LoadChild then throws; the callers catch and trace it and reload the previous feature.
		/// </summary>
		private Control GetChild (IndicatorFeature feature)
		{
			Control child = null;

			switch(feature)
			{
				case IndicatorFeature.IndicatorInfo:
					
					child = new IndicatorInfoControl(_indicator,_parentForm as IParentComm);
				break;

				case IndicatorFeature.AuditTrail:
					
					child = new AuditControl(_parentForm as IParentComm,_parentForm as IParentToolbar);
				break;

				case IndicatorFeature.Scales:

					child = new ScalesControl(_indicator.Scale);
				break;
					
				case IndicatorFeature.General:

					child = new GeneralControl(_indicator);
				break;
					
				case IndicatorFeature.Communications:

					child = new CommControl(_indicator.CommPorts);
				break;

				case IndicatorFeature.EthernetTCP:

					child = new EthernetTCPControl(_indicator);
				break;

				case IndicatorFeature.DigitalIO:

					child = new DigIOControl(_indicator.DigitalIO);
				break;

				case IndicatorFeature.AnalogOutput:

					child = new AnalogControl(_indicator.AnalogOutputs);
				break;

				case IndicatorFeature.TicketInfo:
					
					child = new TktInfoControl(_indicator);
				break;

				case IndicatorFeature.TicketEditor:
					
					child = new TicketEditorControl(_indicator,_parentForm as IChildStatus);
				break;	

				case IndicatorFeature.SetpointDefinition:
					
					child = new SetpointsControl(_indicator);
				break;	

				case IndicatorFeature.StreamFormatting:
					
					child = new StreamControl(_indicator);
				break;	
			}

			return child;
		}
		
		/// <summary>
		/// Unlike a tree click, a menu click reloads the control even when the feature is already
		/// shown.
		/// </summary>
		private void GotoMenuItem_Clicked (object sender,EventArgs e)
		{
			NavigationMenuItem item = (NavigationMenuItem)sender;
			
			/*
			 * If the menu id is not GOTO_MENUID
			 * load the selected child control.
			 */
			if ((int)item.Tag != GOTO_MENU_ID)
			{
				_parentForm.Refresh();
				
				IndicatorFeature previousFeature = _currentFeature;
				_currentFeature = (IndicatorFeature) item.Tag;
					
				try
				{

					UnloadChild();
					LoadChild(GetChild(_currentFeature));
					OnChildChange(new System.EventArgs());
				}
				catch(Exception ex)
				{
					Trace.WriteLine(ex.ToString());
					_currentFeature = previousFeature;
					RestoreChild();
				}
			}
			else
			{   
				
				//Create a goto form object.
				using (GoToForm form = new GoToForm())
				{
					//Show the form.
					if (form.ShowDialog(_parentForm) == DialogResult.OK)
					{
	
						_parentForm.Refresh();
					
						IndicatorFeature previousFeature = _currentFeature;
						_currentFeature = form.SelectedFeature;
				
						try
						{
							UnloadChild();

							LoadChild(GetChild(_currentFeature));
							OnChildChange(new System.EventArgs());
						}
						catch(Exception ex)
						{
							Trace.WriteLine(ex.ToString());
							_currentFeature = previousFeature;
							RestoreChild();
						}	
					}
				}
			}
		}
		
		
		private void LoadChild(Control childControl)
		{	
			if (childControl == null)
				throw new ArgumentNullException("childControl");
			_parentForm.SuspendLayout();
			/*
			 * Configure the child control.
			 */
			childControl.Name = "ChildControl";
			// Dock Fill overrides this location once layout resumes.
			childControl.Location = new System.Drawing.Point(_parentForm.Width,_parentForm.Height/2);
			childControl.TabIndex = 1;
			childControl.Dock = DockStyle.Fill;
	
			/*
				 * Save the control in a member variable.
				 */
			_childControl = childControl;


			_controlParent.Controls.Add(childControl);
			
			//This call is needed specifically for TreeView because 
       		//it misses some of the parent message and does not 
       		//switch itself off.
			childControl.Parent = _controlParent;
			
			//Resume parent form's layout.
			_parentForm.ResumeLayout(true);

		}
		/// <summary>
		/// The feature is compared before any unload, so clicking the current item keeps the
		/// existing control and its unsaved state.
		/// </summary>
		private void m_navigation_ItemClicked(object sender, NavigationBuilder.ItemClickedEventArgs args)
		{
			/*
			 * If clicking on the same feature return.
			 */
			if(_currentFeature == args.Feature)
				return;

			IndicatorFeature previousFeature = _currentFeature;
			_currentFeature = args.Feature;

			try
			{
				UnloadChild();

				LoadChild(GetChild(_currentFeature));
				OnChildChange(new System.EventArgs());
			}
			catch(Exception ex)
			{
				Trace.WriteLine(ex.ToString());
				_currentFeature = previousFeature;
				RestoreChild();
			}

		}

		// Reloads the control of the current feature after a failed swap.
		private void RestoreChild()
		{
			try
			{
				UnloadChild();
				LoadChild(GetChild(_currentFeature));
			}
			catch(Exception ex)
			{
				Trace.WriteLine(ex.ToString());
			}
		}

		private void RemoveGotoMenu()
		{	
			if (_parentForm is IParentMenu)
			{
				IParentMenu parentMenu = (IParentMenu)_parentForm;
				if(_navMenu!=null)
				parentMenu.RemoveMenuItem(_navMenu);
	
			}
		}

		/// <summary>
		/// Safe to call when nothing is loaded. The control is removed before it is disposed. A
		/// dispose failure is only traced, and the reference is still cleared so the next load
		/// starts clean.
		/// </summary>
		private void UnloadChild()
		{
			/*
			 * Unload the child control.
			 */
			 if(_childControl != null)
			{
				_controlParent.Focus();

				_controlParent.Controls.Remove(_childControl);
	
				try
				{
					_childControl.Dispose();
				}
				catch(Exception ex)
				{
					Trace.WriteLine(ex.ToString());
				}

				_childControl = null;
			}
		}
		#endregion

		
		#region IDisposable Members

		/// <summary>
		/// Repeated calls do nothing. The steps share one try block, so an exception in one skips
		/// the rest, yet the object is still marked disposed.
		/// </summary>
		public void Dispose()
		{
			
			if(!_disposed)
			{
				try
				{
					//Give back the control of the navigation tree or list menu children.
					_navigation.Dispose();
		
					//Return control of the menu to the parent form.
					RemoveGotoMenu();
		
					UnloadChild();
				}
				catch(Exception ex)
				{
					Trace.WriteLine(ex.ToString());
				}

				_disposed = true;
			}

		}

		#endregion

		#region -- Public Members -----------------------------------------------------

		public event EventHandler ChildChange;
		

		/// <summary>
		/// Null when no child is loaded.
		/// </summary>
		public Control UserInterfaceControl
		{
			get{return _childControl;}
			
		}	

		/// <summary>
		/// Rebuilds the current feature's control. Exceptions are not caught here, and ChildChange
		/// is not raised.
		/// </summary>
		public void UpdateChild()
		{
			UnloadChild();
			LoadChild(GetChild(_currentFeature));
		}

		
		#endregion
		

	}
}
