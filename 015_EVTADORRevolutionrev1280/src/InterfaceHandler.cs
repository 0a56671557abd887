using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev1280.Analog;
using EVTADOR.Revolution.rev1280.Communications;
using EVTADOR.Revolution.rev1280.DigitalIO;
using EVTADOR.Revolution.rev1280.Display;
using EVTADOR.Revolution.rev1280.General;
using EVTADOR.Revolution.rev1280.Hardware;
using EVTADOR.Revolution.rev1280.Network;
using EVTADOR.Revolution.rev1280.Database;
using EVTADOR.Revolution.rev1280.Scale;
using EVTADOR.Revolution.rev1280.Setpoints;
using EVTADOR.Revolution.rev1280.Stream;
using EVTADOR.Revolution.rev1280.Ticket;
using Revolution.Library;
using EVTADOR.Revolution.rev1280.Fieldbus;
using EVTADOR.Revolution.rev1280.Diagnostics;

namespace EVTADOR.Revolution.rev1280
{
	/// <summary>
	/// This class controls which controls are loaded, as well as processing some Revolution menu items
	/// </summary>
	public class InterfaceHandler : IDisposable
	{
        #region IndicatorFeature enum

        /// <summary>
		/// An enumeration of the indicator features.
		/// </summary>
		public enum IndicatorFeature
		{
			/// <summary>
			/// Configuration Overview/General Indicator Info
			/// </summary>
			IndicatorInfo,
			/// <summary>
			/// Hardware configuration
			/// </summary>
			Hardware,
			/// <summary>
			/// Scale configuration
			/// </summary>
			Scales,
			/// <summary>
			/// Calibration
			/// </summary>
			Calibration,
			/// <summary>
			/// General configuration
			/// </summary>
			General,
			/// <summary>
			/// Communication configuration
			/// </summary>
			Communications,
			/// <summary>
			/// Network configuration
			/// </summary>
			Networking,
			/// <summary>
			/// Analog output configuration
			/// </summary>
			AnalogOutput,
			/// <summary>
			/// Digital IO configuration
			/// </summary>
			DigitalIo,
			/// <summary>
			/// Ticket field selection
			/// </summary>
			TicketInfo,
			/// <summary>
			/// Ticket formatting
			/// </summary>
			TicketEditor,
			/// <summary>
			/// Setpoint configuration
			/// </summary>
			SetpointDefinition,
			/// <summary>
			/// Prompts editor
			/// </summary>
			Prompts,
			/// <summary>
			/// Stream formatting editor
			/// </summary>
			StreamFormatting,
			/// <summary>
			/// Macro editor
			/// </summary>
			MacroEditor,
			/// <summary>
			/// Macro overview
			/// </summary>
			MacroOverview,
			/// <summary>
			/// Indicator SDK commands
			/// </summary>
			Custom,
			/// <summary>
			/// Display formatting editor
			/// </summary>
			DisplayEditor,
			/// <summary>
			/// Database schema editor
			/// </summary>
			DatabaseSchema,
			/// <summary>
			/// Data table records editor
			/// </summary>
			DatabaseEditor,
			/// <summary>
			/// Audit trail report
			/// </summary>
			AuditTrail,
			/// <summary>
			/// Fieldbus configuration
			/// </summary>
			Fieldbus,
			/// <summary>
			/// Diagnostic feature
			/// </summary>
			Diagnostics,
		}

	    #endregion

        #region Constant Declarations

        /// <summary>
		/// The ID assigned to the Revolution "Goto" menu item.
		/// </summary>
		private const int GOTO_MENU_ID = -1;

        #endregion

        #region Member Variables/Arrays

        /// <summary>
		/// The Control to which child controls should be added.
		/// </summary>
		private readonly Control m_controlParent;
		
		/// <summary>
		/// The indicator that we are managing.
		/// </summary>
		private readonly Indicator m_indicator;
		
		/// <summary>
		/// The tree which performs feature navigation.
		/// </summary>
		private readonly NavigationBuilder m_navigation;
		
		/// <summary>
		/// The form that is parenting the child controls and the navigation bar.
		/// </summary>
		private readonly Form m_parentForm;
		
		/// <summary>
		/// The <see cref="IndicatorFeature"/> that is currently selected via <see cref="m_navigation"/>
		/// </summary>
		private IndicatorFeature m_currentFeature;

		/// <summary>
		/// Whether or not <see cref="Dispose"/> has been called.
		/// </summary>
		private bool m_disposed;
		
		/// <summary>
		/// The MenuItem which generates the iRite import file.
		/// </summary>
		private MenuItem m_generateImportFile;

		/// <summary>
		/// The MenuItem which manages the loading of the 920i Import file converter
		/// </summary>
		private MenuItem m_import920File;
		
		/// <summary>
		/// The MenuItem which allows for quick navigation.  
		/// </summary>
		private MenuItem m_navMenu;
		
		/// <summary>
		/// The MenuItem which starts iRite Editor
		/// </summary>
		private MenuItem m_startEditor;

        #endregion

        #region Constructor/Destructor

        #region Constructor

        /// <summary>
        /// Initializes an instance of the InterfaceHandler class.
        /// </summary>
        /// <param name="indicator">The <see cref="Indicator"/> object being configured.</param>
        /// <param name="parent">The <see cref="Form"/> which is parenting the child controls and navigation component.</param>
        /// <param name="navHost">The host of the navigation component.</param>
        /// <param name="childHost">The Control to which the child controls are added.</param>
        public InterfaceHandler(Indicator indicator, Form parent, INavigationHost navHost, Control childHost)
		{
			// Assigned before anything else because the menu builders and LoadChild read the form,
			// host and indicator.
			m_parentForm = parent;
			m_controlParent = childHost;
			m_indicator = indicator;
			// The factory throws ArgumentException when navHost is null, so construction fails
			// before any menu is added.
			m_navigation = NavigationBuilderFactory.Create(navHost);
            m_navigation.ItemClicked += m_navigation_ItemClicked;

			// Both menu builders add nothing unless the parent form implements IParentMenu.
			BuildGotoMenu();					// build the go to menu
			// The File menu is expected at index 0 and the Tools menu at index 3.
			// Remove1280MenuItems uses the same indices.
			Add1280MenuItems();
			// add main menu items
			LoadChild(GetChild(IndicatorFeature.IndicatorInfo));
		}

		#endregion

		#region Destructor
		/// <summary>
		/// Performs tasks associated with freeing/resetting/releasing resources.
		/// </summary>
		public void Dispose()
		{
			// Repeated calls do nothing. If a step inside the try throws, the remaining steps are
			// skipped and only traced. The object is still marked disposed, so a later call does
			// not retry them.
			if (!m_disposed)		// if not already disposed
			{
			    try
			    {
			        // The navigation is disposed first, so it no longer raises ItemClicked while
			        // the menus and child are torn down.
			        m_navigation.Dispose();			// call Dispose() method of tree control
			        RemoveGotoMenu();				// remove the goto menu item
			        Remove1280MenuItems();			// remove the revolution menu item
			        UnloadChild();					// dispose of the child control
			    }
			    catch (Exception e)
			    {
					Trace.WriteLine(e.ToString());
			    }
			    m_disposed = true;					// mark object as disposed
			}
		}
		#endregion

		#endregion

		#region Child Control Methods
		
		/// <summary>
		/// Returns a Control built from an IndicatorFeature index.
		/// </summary>
		/// <param name="feature">The IndicatorFeature index of the component to return.</param>
		/// <returns>The Control created for the specified <see cref="IndicatorFeature"/>.</returns>
		private Control GetChild(IndicatorFeature feature)
		{
			// Calibration, MacroEditor, MacroOverview and Custom have no case and yield null.
			// Callers pass the result straight to LoadChild.
			Control returnControl = null;
			switch (feature)
			{
				case IndicatorFeature.IndicatorInfo:
					returnControl = new IndicatorInfoControl(m_indicator);
					break;
				case IndicatorFeature.Hardware:
					returnControl = new HardwareControl(m_indicator);
					break;
				case IndicatorFeature.Scales:
					returnControl = new ScalesControl(m_indicator);
					break;
				case IndicatorFeature.General:
					returnControl = new GeneralControl(m_indicator);
					break;
				case IndicatorFeature.Communications:
					// The second constructor argument is always null here.
					returnControl = new CommControl(m_indicator.CommPorts, null);
					break;
				case IndicatorFeature.Fieldbus:
					returnControl = new FieldbusControl(m_indicator.FieldBus);
					break;
                case IndicatorFeature.Networking:
                    returnControl = new EthernetTCPControl(m_indicator);
					break;
				case IndicatorFeature.DigitalIo:
					returnControl = new DigIoControl(m_indicator);
					break;
				case IndicatorFeature.AnalogOutput:
					returnControl = new AnalogControl(m_indicator);
					break;
				case IndicatorFeature.TicketInfo:
					returnControl = new TktInfoControl(m_indicator);
					break;
				case IndicatorFeature.TicketEditor:
					// The "as" casts give null when the parent form does not implement the
					// interface, and the control then receives null.
					returnControl = new TicketEditorControl(m_indicator, this.m_parentForm as IChildStatus);
					break;
				case IndicatorFeature.DisplayEditor:
					returnControl = new DisplayControl(m_indicator, this.m_parentForm as IParentToolbar);
					break;
				case IndicatorFeature.SetpointDefinition:
					returnControl = new SetpointsControl(m_indicator, this.m_parentForm as IParentToolbar);
					break;
				case IndicatorFeature.Prompts:
					returnControl = new PromptsControl(m_indicator.Prompts);
					break;
				case IndicatorFeature.StreamFormatting:
					returnControl = new StreamControl(m_indicator);
					break;
				case IndicatorFeature.DatabaseSchema:
					returnControl = new DatabaseSchemaControl(m_indicator, this.m_parentForm as IParentToolbar);
					break;
				case IndicatorFeature.DatabaseEditor:
					returnControl = new DatabaseDataControl(m_indicator, this.m_parentForm as IParentComm, this.m_parentForm as IParentToolbar);
					break;
				case IndicatorFeature.AuditTrail:
                    returnControl = new AuditControl(this.m_parentForm as IParentComm, this.m_parentForm as IParentToolbar);
                    break;
				case IndicatorFeature.Diagnostics:
					returnControl = new DiagnosticsControl(m_indicator);
					break;
			}
			return returnControl;
		}
		
		/// <summary>
		/// Loads the Control with the specified IndicatorFeature into the child window.
		/// </summary>
		/// <param name="childControl">The Control to load into the child window.</param>
		private void LoadChild(Control childControl)
		{
			// Layout is suspended so the property changes and the insertion below cause one layout
			// pass, done by ResumeLayout(true).
			m_parentForm.SuspendLayout();			// don't allow control changes

			childControl.Name = "ChildControl";		// set the control name
			// setup the control location
			childControl.Location = new System.Drawing.Point(
				m_parentForm.Width, m_parentForm.Height/2);
			childControl.TabIndex = 1;							// set the tabindex
			childControl.Dock = DockStyle.Fill;					// fill the child window
			// Stored before the control is added so that UnloadChild and Dispose can find and
			// release it.
			UserInterfaceControl = childControl;				// save reference of control in case of dispose

			m_controlParent.Controls.Add(childControl);	// add the control to the pane's collection
			childControl.Parent = m_controlParent;						// set parent to pane
			m_parentForm.ResumeLayout(true);		// allow control changes
		}
		
		/// <summary>
		/// Unloads the currently loaded control.
		/// </summary>
		private void UnloadChild()
		{
			if (UserInterfaceControl != null)
			{
				// Focus is moved to the host before the child is removed, so the control being
				// disposed does not hold focus.
				m_controlParent.Focus();		// make sure that not to dispose within a control
				m_controlParent.Controls.Remove(UserInterfaceControl);
	
                // An exception from the child's Dispose is only traced. The reference is still
                // cleared so the next panel can load.
                try
                {
				    UserInterfaceControl.Dispose();		// dispose of the control
                }
			    catch (Exception e)
			    {
					Trace.WriteLine(e.ToString());
			    }
				UserInterfaceControl = null;
			}
		}

		/// <summary>
		/// Fires when the ChildChange event is fired.
		/// </summary>
		/// <param name="e">The EventArgs object to be passed.</param>
		protected virtual void OnChildChange(EventArgs e)
		{
			// The delegate is copied to a local so an unsubscribe between the null check and the
			// call cannot leave it null.
			EventHandler handler = ChildChange;
			if (handler != null)
				handler(this, e);
		}

        /// <summary>
        /// Fires the ChildChangeEvent when the child selection is changed.
        /// </summary>
        /// <param name="sender">A reference to the object sending the event.</param>
        /// <param name="args">The ItemClickedEventArgs containing information about the event.</param>
        private void m_navigation_ItemClicked(object sender, NavigationBuilder.ItemClickedEventArgs args)
        {
            // Clicking the feature already shown keeps the current panel and its unsaved state.
            // m_currentFeature starts as IndicatorInfo (value 0), which matches the panel the
            // constructor loads, so that first click is ignored too.
            if (m_currentFeature == args.Feature)
                return;
            // Set before the swap, so after a failed load it still names the new feature and
            // UpdateChild retries it.
            m_currentFeature = args.Feature;
            try
            {
                UnloadChild();                                      // unload the old components
                LoadChild(GetChild(m_currentFeature));							// load the new controls
                OnChildChange(new EventArgs());
            }
            catch (Exception e)
            {
				Trace.WriteLine(e.ToString());
            }
        }
        #endregion

		#region Menu Item Related
		/// <summary>
		/// Creates the GoTo menu.
		/// </summary>
		private void BuildGotoMenu()
		{
			var parentForm = this.m_parentForm as IParentMenu;
			if (parentForm != null)											// if host form is parent interface
			{
				m_navMenu = new MenuItem(Properties.Resources.InterfaceHandler_BuildGotoMenu__Navigation);											// create a new menu item
				// Items are inserted at a running index, so the insertion order below is the menu
				// order.
				int i = 0;											// add the menu index variable
				// Tag holds the int -1 here and an IndicatorFeature on the feature items.
				// GotoMenuItem_Clicked unboxes both as int. This works because a boxed enum
				// unboxes to its underlying int. The enum values run from 0 upward, so -1 cannot
				// match a feature.
				var newItem = new NavigationMenuItem(Properties.Resources.InterfaceHandler_BuildGotoMenu_Go_To___, GotoMenuItem_Clicked, Shortcut.CtrlY) { Tag = GOTO_MENU_ID };
				m_navMenu.MenuItems.Add(i, newItem);			// add the MenuItem to menu system
				i++;
				// Separators get no click handler and no Tag.
				newItem = new NavigationMenuItem("-");			// add the separator
				m_navMenu.MenuItems.Add(i, newItem);
				i++;
				// Calibration, Prompts, the macro features, Custom and both database editors have
				// no item here. They are reached only through the navigation or the Go To dialog.
				newItem = new NavigationMenuItem(Properties.Resources.InterfaceHandler_BuildGotoMenu_Indicator_Info, GotoMenuItem_Clicked) { Tag = IndicatorFeature.IndicatorInfo };
				m_navMenu.MenuItems.Add(i, newItem);		// add the MenuItem to menu system
				i++;
				newItem = new NavigationMenuItem(Properties.Resources.InterfaceHandler_BuildGotoMenu_Hardware, GotoMenuItem_Clicked) { Tag = IndicatorFeature.Hardware };
				m_navMenu.MenuItems.Add(i, newItem);		// add the MenuItem to menu system
				i++;
				newItem = new NavigationMenuItem(Properties.Resources.InterfaceHandler_BuildGotoMenu_Audit_Trail_Info, GotoMenuItem_Clicked) { Tag = IndicatorFeature.AuditTrail };
				m_navMenu.MenuItems.Add(i, newItem);		// add the MenuItem to menu system
				i++;
				newItem = new NavigationMenuItem(Properties.Resources.InterfaceHandler_BuildGotoMenu_Scale, GotoMenuItem_Clicked) { Tag = IndicatorFeature.Scales };
				m_navMenu.MenuItems.Add(i, newItem);		// add the MenuItem to menu system
				i++;
				newItem = new NavigationMenuItem("-");		// add the separator
				m_navMenu.MenuItems.Add(i, newItem);
				i++;
				newItem = new NavigationMenuItem("Program", GotoMenuItem_Clicked) { Tag = IndicatorFeature.General };
				m_navMenu.MenuItems.Add(i, newItem);		// add the MenuItem to menu system
				i++;
				newItem = new NavigationMenuItem(Properties.Resources.InterfaceHandler_BuildGotoMenu_Comm_Ports, GotoMenuItem_Clicked) { Tag = IndicatorFeature.Communications };
				m_navMenu.MenuItems.Add(i, newItem);		// add the MenuItem to menu system
				i++;
				newItem = new NavigationMenuItem("Ethernet", GotoMenuItem_Clicked) { Tag = IndicatorFeature.Networking };
				m_navMenu.MenuItems.Add(i, newItem);		// add the MenuItem to menu system
				i++;
				newItem = new NavigationMenuItem(Properties.Resources.InterfaceHandler_BuildGotoMenu_Digital_I_O, GotoMenuItem_Clicked) { Tag = IndicatorFeature.DigitalIo };
				m_navMenu.MenuItems.Add(i, newItem);		// add the MenuItem to menu system
				i++;
				newItem = new NavigationMenuItem(Properties.Resources.InterfaceHandler_BuildGotoMenu_Analog_Output, GotoMenuItem_Clicked) { Tag = IndicatorFeature.AnalogOutput };
				m_navMenu.MenuItems.Add(i, newItem);		// add the MenuItem to menu system
				i++;
				newItem = new NavigationMenuItem(Properties.Resources.InterfaceHandler_BuildGotoMenu_Fieldbus, GotoMenuItem_Clicked) { Tag = IndicatorFeature.Fieldbus };
				m_navMenu.MenuItems.Add(i, newItem);		// add the MenuItem to menu system
				i++;
				newItem = new NavigationMenuItem(Properties.Resources.InterfaceHandler_BuildGotoMenu_Diagnostics, GotoMenuItem_Clicked) { Tag = IndicatorFeature.Diagnostics };
				m_navMenu.MenuItems.Add(i, newItem);		// add the MenuItem to menu system
                i++;
                newItem = new NavigationMenuItem("-");      // add the separator
                m_navMenu.MenuItems.Add(i, newItem);
                i++;
				newItem = new NavigationMenuItem(Properties.Resources.InterfaceHandler_BuildGotoMenu_Stream_Editor, GotoMenuItem_Clicked) { Tag = IndicatorFeature.StreamFormatting };
				m_navMenu.MenuItems.Add(i, newItem);		// add the MenuItem to menu system
				i++;
				newItem = new NavigationMenuItem("-");											// add the separator
				m_navMenu.MenuItems.Add(i, newItem);
				i++;
				newItem = new NavigationMenuItem(Properties.Resources.InterfaceHandler_BuildGotoMenu_Ticket_Formatting, GotoMenuItem_Clicked) { Tag = IndicatorFeature.TicketInfo };
				m_navMenu.MenuItems.Add(i, newItem);		// add the MenuItem to menu system
				i++;
				newItem = new NavigationMenuItem(Properties.Resources.InterfaceHandler_BuildGotoMenu_Ticket_Editor, GotoMenuItem_Clicked) { Tag = IndicatorFeature.TicketEditor };
				m_navMenu.MenuItems.Add(i, newItem);		// add the MenuItem to menu system
				i++;
				newItem = new NavigationMenuItem("-");											// add the separator
				m_navMenu.MenuItems.Add(i, newItem);
				i++;
				newItem = new NavigationMenuItem(Properties.Resources.InterfaceHandler_BuildGotoMenu_Display_Editor, GotoMenuItem_Clicked) { Tag = IndicatorFeature.DisplayEditor };
				m_navMenu.MenuItems.Add(i, newItem);		// add the MenuItem to menu system
				i++;
				newItem = new NavigationMenuItem("-");											// add the separator
				m_navMenu.MenuItems.Add(i, newItem);
				i++;
				newItem = new NavigationMenuItem(Properties.Resources.InterfaceHandler_BuildGotoMenu_Setpoint_Definition, GotoMenuItem_Clicked) { Tag = IndicatorFeature.SetpointDefinition };
				m_navMenu.MenuItems.Add(i, newItem);		// add the MenuItem to menu system

				// Inserted at position 4 of the parent form's main menu.
				parentForm.AddMenuItem(4, m_navMenu);	// add the control to the parent form
			}
		}
		
		/// <summary>
		/// Removes the GoTo menu.
		/// </summary>
		private void RemoveGotoMenu()
		{
			IParentMenu parentForm = m_parentForm as IParentMenu;
			if (parentForm != null && m_navMenu != null)	// if host form is parent interface and menu not already removed
				parentForm.RemoveMenuItem(m_navMenu);		// remove the control to the parent form
		}
		
		/// <summary>
		/// Adds the 1280 specific menu items to the Revolution GUI.
		/// </summary>
		private void Add1280MenuItems()
		{
			var parentForm = this.m_parentForm as IParentMenu;
			if (parentForm != null)										// if host form is parent interface
			{
				// Assumes the form's main menu already has the File submenu at index 0.
				MenuItem tempMenu = m_parentForm.Menu.MenuItems[0]; // get the file submenu
				m_generateImportFile = new MenuItem(
					Properties.Resources.InterfaceHandler_Add1280MenuItems_Generate_iRite_Import_File);
				m_generateImportFile.Click += (_, __) =>
						{
							SaveFileDialog openFile = new SaveFileDialog
							{
								Filter = Properties.Resources.InterfaceHandler_Add1280MenuItems_iRite_Import_Files____iri____iri,
								Title = Properties.Resources.InterfaceHandler_Add1280MenuItems_Generate_iRite_Import_File
							};
							if (openFile.ShowDialog() == DialogResult.OK)
							{
								// Generate the include file
								m_indicator.GenerateIncludeFile(openFile.FileName);
							}
						};
				// add the include file generator menu item under the file menu
				tempMenu.MenuItems.Add(8, m_generateImportFile);
				// add the 920i file import menu item under the file menu
				m_import920File = new MenuItem(Properties.Resources.InterfaceHandler_Add1280MenuItems_Import_920i_File);
				m_import920File.Click += CheckFile;
				// Both items are inserted at index 8. This one pushes the include-file item down,
				// so "Import 920i File" appears above it.
				tempMenu.MenuItems.Add(8, m_import920File);

                // Index 3 must match the index used in Remove1280MenuItems.
                MenuItem toolsMenu = this.m_parentForm.Menu.MenuItems[3];
                this.m_startEditor = new MenuItem("iRite Editor");
                this.m_startEditor.Click += (object sender, EventArgs args) =>
                    {
                        string iriteFolder = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86);
                        iriteFolder = Path.Combine(iriteFolder, "DrasaTor");
                        iriteFolder = Path.Combine(iriteFolder, "Revolution");
                        iriteFolder = Path.Combine(iriteFolder, "iRite Editor");
                        iriteFolder = Path.Combine(iriteFolder, "iriteeditor.exe");
                        // When the editor is not installed at this path, the click does nothing
                        // and shows no message.
                        if (!File.Exists(iriteFolder))
                            return;

                        Process.Start(iriteFolder);
                    };
                toolsMenu.MenuItems.Add(4, this.m_startEditor);
			}
		}
		
		/// <summary>
		/// Removes the 1280 specific menu items to the Revolution GUI.
		/// </summary>
		private void Remove1280MenuItems()
		{
			// Items are removed by reference from the same submenu indices they were added to.
			// Entries left null because the form had no menu are skipped.
			if (m_parentForm is IParentMenu)		// if host form is parent interface
			{
				if (m_import920File != null)		// remove the Import File Menu Item
					m_parentForm.Menu.MenuItems[0].MenuItems.Remove(m_import920File);
				if (m_generateImportFile != null)		// remove the Generate Include File Menu Item
					m_parentForm.Menu.MenuItems[0].MenuItems.Remove(m_generateImportFile);
                if (this.m_startEditor != null)
                    m_parentForm.Menu.MenuItems[3].MenuItems.Remove(this.m_startEditor);
			}
		}

		/// <summary>
		/// Imports a 920i file and refreshes the child control when the import is accepted.
		/// </summary>
		/// <param name="sender">Unused.</param>
		/// <param name="args">Unused.</param>
		private void CheckFile(object sender, EventArgs args)
		{
			OpenFileDialog openFile = new OpenFileDialog();
			openFile.Filter = Properties.Resources.InterfaceHandler_Add1280MenuItems__920_Files____920____920;
			openFile.Title = Properties.Resources.InterfaceHandler_Add1280MenuItems_Import_920i_File;

			if (openFile.ShowDialog() == DialogResult.OK)
			{
				ImportFileForm helper = new ImportFileForm(m_indicator, openFile.FileName);
				// The current panel is rebuilt only when the import is accepted, so it shows the
				// imported settings.
				if (helper.ShowDialog() == DialogResult.OK)
                    this.UpdateChild();
			}
		}
        #endregion

        /// <summary>
        /// Triggers the GoToForm and loads the selected child.
        /// </summary>
        /// <param name="sender">A reference to the object sending the event.</param>
        /// <param name="e">The EventArgs associated with the event.</param>
        private void GotoMenuItem_Clicked(object sender, EventArgs e)
		{
			var item = (NavigationMenuItem)sender;
			// Unlike the navigation handler, there is no same-feature check here, so choosing the
			// current feature rebuilds its panel.
			if ((int)item.Tag != GOTO_MENU_ID)
			{
                // The form is repainted before the old panel is torn down.
                m_parentForm.Refresh();
				m_currentFeature = (IndicatorFeature)item.Tag;
                try
                {
                    UnloadChild();                                      // unload the old components
                    LoadChild(GetChild(m_currentFeature));                          // load the new controls
                    OnChildChange(new EventArgs()); 
                }
                catch (Exception err)
                {
					Trace.WriteLine(err.ToString());
                }
			}
			else
			{
				// The using block disposes the dialog whether or not a feature was chosen.
				using (GoToForm gotoForm = new GoToForm())				// create a goto form instance
				{
					if (gotoForm.ShowDialog(m_parentForm) == DialogResult.OK)
					{
					    m_parentForm.Refresh();
						m_currentFeature = gotoForm.SelectedFeature;
						try
						{
							UnloadChild();							// unload the old component
							LoadChild(GetChild(m_currentFeature));	// load the new controls
							OnChildChange(new EventArgs());			// fire the event
						}
						catch (Exception err)
						{
							Trace.WriteLine(err.ToString());
						}
					}
				}
			}
		}

		/// <summary>
		/// Refreshes the child control.
		/// </summary>
		public void UpdateChild()
		{
			// Unlike the click handlers, this has no try block, so load failures reach the caller.
			UnloadChild();
			LoadChild(GetChild(m_currentFeature));
		}

		#region Events
		
		/// <summary>
		/// Event fires when the child control is changed.
		/// </summary>
		public event EventHandler ChildChange;
        #endregion

        #region Properties
        /// <summary>
		/// The UserControl which is currently loaded onto the form.
		/// </summary>
		public Control UserInterfaceControl
		{
			get;
            private set;
		}

        #endregion
    }
}
