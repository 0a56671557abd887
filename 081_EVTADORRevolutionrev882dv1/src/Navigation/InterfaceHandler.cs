/*
 * Swaps the editor control shown in a host area of the main form according to which indicator
 * feature the user picks. Three routes lead to a feature: the navigation builder's ItemClicked
 * event, the Navigation menu this class inserts into a parent that implements IParentMenu, and the
 * GoToForm dialog opened from that menu. Each route unloads and disposes the current child, has
 * GetChild build a new control, docks it into the host and raises ChildChange. It also adds an
 * import-file item to the parent's File menu and an editor launcher to its Tools menu. Dispose
 * takes all of these back off the parent and unloads the last child.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev882d.v1.Analog;
using EVTADOR.Revolution.rev882d.v1.Base;
using EVTADOR.Revolution.rev882d.v1.Communications;
using EVTADOR.Revolution.rev882d.v1.Database;
using EVTADOR.Revolution.rev882d.v1.DigitalIO;
using EVTADOR.Revolution.rev882d.v1.Fieldbus;
using EVTADOR.Revolution.rev882d.v1.General;
using EVTADOR.Revolution.rev882d.v1.Hardware;
using EVTADOR.Revolution.rev882d.v1.Network;
using EVTADOR.Revolution.rev882d.v1.Scale;
using EVTADOR.Revolution.rev882d.v1.Setpoints;
using EVTADOR.Revolution.rev882d.v1.Stream;
using EVTADOR.Revolution.rev882d.v1.Ticket;
using EVTADOR.Revolution.rev882d.v1.Properties;

namespace EVTADOR.Revolution.rev882d.v1.Navigation
{
    /// <summary>
    /// Must be disposed to remove its menus and items from the parent form and release the current
    /// child control.
    /// </summary>
    public class InterfaceHandler : IDisposable
    {

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="InterfaceHandler" /> class.
        /// </summary>
        /// <param name="indicator">The indicator.</param>
        /// <param name="parent">The parent.</param>
        /// <param name="navHost">The nav host.</param>
        /// <param name="childHost">The child host.</param>
        public InterfaceHandler(Indicator indicator,Form parent,INavigationHost navHost,Control childHost)
        {
            m_parentForm = parent;
            m_controlParent = childHost;
            m_indicator = indicator;
            // ItemClicked is hooked before any child exists, so every later navigation click
            // reaches m_navigation_ItemClicked.
            m_navigation = NavigationBuilderFactory.Create(navHost);
            m_navigation.ItemClicked += m_navigation_ItemClicked;
            BuildGotoMenu();
            AddMenuItems();
            // Shows indicator info first. m_currentFeature is not set here, so the same-feature
            // check in m_navigation_ItemClicked compares against the enum default rather than
            // IndicatorInfo until the first navigation.
            LoadChild(GetChild(IndicatorFeature.IndicatorInfo));
        } 
        #endregion
        #region Constants
        /// <summary>
        /// Tag of the Go To menu item; GotoMenuItem_Clicked uses it to open the dialog instead of
        /// switching features directly.
        /// </summary>
        private const int GOTO_MENU_ID = -1;
        #endregion

        #region Events
        /// <summary>
        /// Raised after a child is swapped in by a navigation click, a menu item or the Go To
        /// dialog; the constructor and UpdateChild do not raise it.
        /// </summary>
        public event EventHandler ChildChange;
        /// <summary>
        /// Raises the <see cref="E:ChildChange" /> event.
        /// </summary>
        /// <param name="e">
        /// The <see cref="EventArgs"/> instance containing the event data.
        /// </param>
        protected virtual void OnChildChange(EventArgs e)
        {
            if(ChildChange != null)
            {
                ChildChange(this,e);
            }
        }
        #endregion

        #region Private Fields
        /// <summary>
        /// Host whose Controls collection holds the current child.
        /// </summary>
        private readonly Control m_controlParent;
        /// <summary>
        /// The feature the handlers consider loaded; UpdateChild rebuilds the control for this
        /// value.
        /// </summary>
        private IndicatorFeature m_currentFeature;
        private bool m_disposed;
        private readonly Indicator m_indicator;
        private readonly NavigationBuilder m_navigation;
        /// <summary>
        /// Stays null when the parent has no IParentMenu, and RemoveGotoMenu checks for that.
        /// </summary>
        private MenuItem m_navMenu;
        /// <summary>
        /// This field and m_startEditor are set only when the parent implements IParentMenu;
        /// Dispose removes each only when it is non-null.
        /// </summary>
        private MenuItem m_generateImportFile;
        private MenuItem m_startEditor;
        private readonly Form m_parentForm;

        #endregion

        #region Private Methods

        /// <summary>
        /// Builds the goto menu.
        /// </summary>
        private void BuildGotoMenu()
        {
            // Without IParentMenu the parent gets no Navigation menu, and m_navMenu stays null.
            var parentWithMenu = m_parentForm as IParentMenu;
            if(parentWithMenu == null)
            {
                return;
            }

            m_navMenu = new MenuItem("&Navigation");
            // Insertion index, advanced after each add so the items appear in the order written
            // below.
            var position = 0;
            NavigationMenuItem newItem;

            // Ctrl+Y opens the Go To dialog, and the GOTO_MENU_ID tag routes this item to that
            // branch of GotoMenuItem_Clicked.
            newItem = new NavigationMenuItem("Go To...",GotoMenuItem_Clicked,Shortcut.CtrlY)
                          {
                              Tag = GOTO_MENU_ID
                          };
            m_navMenu.MenuItems.Add(position,newItem);
            position++;

            // A "-" caption makes a menu separator; it gets no click handler or tag.
            newItem = new NavigationMenuItem("-");
            m_navMenu.MenuItems.Add(position,newItem);
            position++;

            newItem = new NavigationMenuItem("Indicator Info",GotoMenuItem_Clicked)
                          {
                              Tag = IndicatorFeature.IndicatorInfo
                          };
            m_navMenu.MenuItems.Add(position,newItem);
            position++;

            newItem = new NavigationMenuItem("FW Version Info",GotoMenuItem_Clicked)
                          {
                              Tag = IndicatorFeature.Versions
                          };
            m_navMenu.MenuItems.Add(position,newItem);
            position++;

            newItem = new NavigationMenuItem("FW Version Info",GotoMenuItem_Clicked)
            {
                Tag = IndicatorFeature.Versions
            };
            m_navMenu.MenuItems.Add(position, newItem);
            position++;

            newItem = new NavigationMenuItem("Scale",GotoMenuItem_Clicked)
                          {
                              Tag = IndicatorFeature.Scales
                          };
            m_navMenu.MenuItems.Add(position,newItem);
            position++;

            newItem = new NavigationMenuItem("-");
            m_navMenu.MenuItems.Add(position,newItem);
            position++;

            newItem = new NavigationMenuItem("Features",GotoMenuItem_Clicked)
                          {
                              Tag = IndicatorFeature.General
                          };
            m_navMenu.MenuItems.Add(position,newItem);
            position++;

            newItem = new NavigationMenuItem("Comm Ports",GotoMenuItem_Clicked)
                          {
                              Tag = IndicatorFeature.Communications
                          };
            m_navMenu.MenuItems.Add(position,newItem);
            position++;

            newItem = new NavigationMenuItem("Ethernet TCP",GotoMenuItem_Clicked)
                          {
                              Tag = IndicatorFeature.EthernetTCP
                          };
            m_navMenu.MenuItems.Add(position, newItem);
            position++;

			newItem = new NavigationMenuItem("Digital I/O",GotoMenuItem_Clicked)
						  {
							  Tag = IndicatorFeature.DigitalIO
						  };
			m_navMenu.MenuItems.Add(position,newItem);
			position++;

			newItem = new NavigationMenuItem("Analog Outputs",GotoMenuItem_Clicked)
						  {
							  Tag = IndicatorFeature.AnalogOutput
						  };
			m_navMenu.MenuItems.Add(position,newItem);
			position++;

            newItem = new NavigationMenuItem("-");
            m_navMenu.MenuItems.Add(position,newItem);
            position++;

            newItem = new NavigationMenuItem("Stream Editor",GotoMenuItem_Clicked)
                          {
                              Tag = IndicatorFeature.StreamFormatting
                          };
            m_navMenu.MenuItems.Add(position,newItem);
            position++;

            newItem = new NavigationMenuItem("-");
            m_navMenu.MenuItems.Add(position,newItem);
            position++;

            newItem = new NavigationMenuItem("Ticket Formatting",GotoMenuItem_Clicked)
                          {
                              Tag = IndicatorFeature.TicketInfo
                          };
            m_navMenu.MenuItems.Add(position,newItem);
            position++;

            newItem = new NavigationMenuItem("Ticket Editor",GotoMenuItem_Clicked)
                          {
                              Tag = IndicatorFeature.TicketEditor
                          };
            m_navMenu.MenuItems.Add(position,newItem);
            position++;

            newItem = new NavigationMenuItem("-");
            m_navMenu.MenuItems.Add(position,newItem);
            position++;

            newItem = new NavigationMenuItem("Setpoint Definition",GotoMenuItem_Clicked)
                          {
                              Tag = IndicatorFeature.SetpointDefinition
                          };
            m_navMenu.MenuItems.Add(position,newItem);
            position++;

            newItem = new NavigationMenuItem("-");
            m_navMenu.MenuItems.Add(position,newItem);
            position++;

            newItem = new NavigationMenuItem("Database Schema",GotoMenuItem_Clicked)
            {
                Tag = IndicatorFeature.DatabaseSchema
            };
            m_navMenu.MenuItems.Add(position,newItem);
            position++;

            newItem = new NavigationMenuItem("Data Editor",GotoMenuItem_Clicked)
            {
                Tag = IndicatorFeature.DatabaseEditor
            };
            m_navMenu.MenuItems.Add(position,newItem);

            // Inserts the finished menu at top-level position 4 of the parent's menu.
            parentWithMenu.AddMenuItem(4,m_navMenu);
        }

        private void AddMenuItems()
        {
            // Uses the same IParentMenu test as BuildGotoMenu. Index 0 is taken as the File menu
            // and 3 as the Tools menu, so the main menu must have at least four top-level items.
            if (m_parentForm is IParentMenu)
            {
                var fileMenu = m_parentForm.Menu.MenuItems[0];
                m_generateImportFile = new MenuItem("Generate iRite Import File");
                m_generateImportFile.Click += (sender, args) =>
                                            {
                                                // The include file is written only when the user
                                                // confirms the save dialog with OK; a cancel does
                                                // nothing.
                                                var dialog = new SaveFileDialog
                                                                 {
                                                                     Filter = Resources.InterfaceHandler_AddMenuItems_iRite_Import_Files____iri____iri,
                                                                     Title =
                                                                         Resources.InterfaceHandler_AddMenuItems_iRite_Import_File
                                                                 };
                                                if (dialog.ShowDialog() == DialogResult.OK)
                                                {
                                                    m_indicator.GenerateIncludeFile(dialog.FileName);
                                                }
                                            };
                // Inserted at position 8, so the File menu must already hold at least 8 items;
                // Dispose removes it from the same menu.
                fileMenu.MenuItems.Add(8, m_generateImportFile);

                var toolsMenu = m_parentForm.Menu.MenuItems[3];
                m_startEditor = new MenuItem(Resources.InterfaceHandler_AddMenuItems_iRite_Editor);
                m_startEditor.Click += (sender,args) =>
                {
                    // Builds the editor path from fixed subfolder names under the 32-bit Program
                    // Files folder.
                    var path = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86);
                    path = Path.Combine(path,"Example Vendor");
                    path = Path.Combine(path, "Revolution");
                    path = Path.Combine(path, "iRite Editor");
                    path = Path.Combine(path, "iriteeditor.exe");
                    // If the executable is not at that path, the click does nothing and shows no
                    // message.
                    if(File.Exists(path))
                    {
                        Process.Start(path);
                    }
                };
                // Inserted at position 4 of the Tools menu, which must already hold at least 4
                // items; Dispose removes it from menu index 3.
                toolsMenu.MenuItems.Add(4,m_startEditor);
            }
        }

        /// <summary>
        /// Gets the child.
        /// </summary>
        /// <param name="feature">The feature.</param>
        /// <returns></returns>
        private Control GetChild(IndicatorFeature feature)
        {
            // A feature with no case below leaves this null, and LoadChild dereferences its
            // argument.
            Control control = null;
            switch(feature)
            {
                case IndicatorFeature.IndicatorInfo:
                    // Controls that need comms, toolbar or status services get the parent cast
                    // with as, so they receive null when the parent lacks that interface.
                    control = new IndicatorInfoControl(m_indicator,m_parentForm as IParentComm);
                    break;
                case IndicatorFeature.Scales:
                    control = new ScalesControl(m_indicator.Scale,m_indicator.PulseInputs);
                    break;
                case IndicatorFeature.Hardware:
                    control = new HardwareControl(m_indicator);
                    break;
                case IndicatorFeature.General:
                    control = new GeneralControl(m_indicator);
                    break;
                case IndicatorFeature.Communications:
                    control = new CommControl(m_indicator.CommPorts);
                    break;
                case IndicatorFeature.Fieldbus:
                    control = new FieldbusControl(m_indicator.FieldBus);
                    break;
				case IndicatorFeature.EthernetTCP:
					control = new EthernetTcpControl(m_indicator);
					break;
				case IndicatorFeature.DigitalIO:
					control = new DigIoControl(m_indicator);
					break;
				case IndicatorFeature.AnalogOutput:
					control = new AnalogControl(m_indicator);
					break;
                case IndicatorFeature.TicketInfo:
                    control = new TktInfoControl(m_indicator);
                    break;
                case IndicatorFeature.TicketEditor:
                    control = new TicketEditorControl(m_indicator, m_parentForm as IChildStatus);
                    break;
				case IndicatorFeature.SetpointDefinition:
					control = new SetpointsControl(m_indicator);
					break;
                case IndicatorFeature.StreamFormatting:
                    control = new StreamControl(m_indicator);
                    break;
                case IndicatorFeature.AuditTrail:
                    control = new AuditControl(m_parentForm as IParentComm, m_parentForm as IParentToolbar);
                    break;
                case IndicatorFeature.Versions:
                    control = new VersionsControl(m_parentForm as IParentComm, m_parentForm as IParentToolbar);
                    break;
                case IndicatorFeature.DatabaseSchema:
                    control = new DatabaseSchemaControl(m_indicator, m_parentForm as IParentToolbar);
                    break;
                case IndicatorFeature.DatabaseEditor:
                    control = new DatabaseDataControl(m_indicator, m_parentForm as IParentComm, m_parentForm as IParentToolbar);
                    break;
            }


            return control;
        }

        #region Nav Menu events
        private void GotoMenuItem_Clicked(object sender,EventArgs e)
        {
            //Is it the GoTo form? Have to handle it separately.
            var ctrl = (NavigationMenuItem)sender;

            // Any tag other than GOTO_MENU_ID is treated as a feature and loaded at once. There is
            // no same-feature check here, so choosing the current feature rebuilds its control.
            if((int)ctrl.Tag != GOTO_MENU_ID)
            {
                m_parentForm.Refresh();
                // Set before the swap, so if loading throws, the field still names the new feature
                // even though no child may be loaded.
                m_currentFeature = (IndicatorFeature)ctrl.Tag;
                try
                {
                    // Unloading first removes and disposes the old control before the new one
                    // fills the host. ChildChange comes last, so listeners see the new
                    // UserInterfaceControl.
                    UnloadChild();
                    LoadChild(GetChild(m_currentFeature));
                    OnChildChange(new EventArgs());
                }
                catch(Exception ex)
                {
                    Trace.WriteLine(ex.ToString());
                }
            }
            else
            {
                // The using block disposes the dialog when it ends, after SelectedFeature has been
                // read.
                using(var form = new GoToForm())
                {
                    // Cancel leaves the current child and m_currentFeature unchanged.
                    if(form.ShowDialog(m_parentForm) == DialogResult.OK)
                    {
                        m_parentForm.Refresh();
                        m_currentFeature = form.SelectedFeature;
                        try
                        {
                            UnloadChild();
                            LoadChild(GetChild(m_currentFeature));
                            OnChildChange(new EventArgs());
                        }
                        catch(Exception ex)
                        {
                            Trace.WriteLine(ex.ToString());
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Loads the child.
        /// </summary>
        /// <param name="childControl">The child control.</param>
        private void LoadChild(Control childControl)
        {
            // Layout is suspended while the child is configured and added, then resumed with an
            // immediate layout pass.
            m_parentForm.SuspendLayout();
            // childControl must not be null; this is its first dereference.
            childControl.Name = "ChildControl";
            childControl.Location = new Point(m_parentForm.Width,m_parentForm.Height/2);
            childControl.TabIndex = 1;
            childControl.Dock = DockStyle.Fill;
            // Set before the add so that UnloadChild can later find, remove and dispose this
            // control.
            UserInterfaceControl = childControl;

            m_controlParent.Controls.Add(childControl);
            childControl.Parent = m_controlParent;
            m_parentForm.ResumeLayout(true);
        }

        /// <summary>
        /// Handles the ItemClicked event of the m_navigation control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="args">The <see cref="NavigationBuilder.ItemClickedEventArgs"/> instance containing the event data.</param>
        private void m_navigation_ItemClicked(object sender,NavigationBuilder.ItemClickedEventArgs args)
        {
            // Ignores a click on the feature already loaded, so its control is not rebuilt.
            if(m_currentFeature == args.Feature)
            {
                return;
            }
            m_currentFeature = args.Feature;
            try
            {
                UnloadChild();
                LoadChild(GetChild(m_currentFeature));
                OnChildChange(new EventArgs());
            }
            catch(Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Removes the goto menu.
        /// </summary>
        private void RemoveGotoMenu()
        {
            // Removes only what BuildGotoMenu added; it does nothing when the parent had no menu
            // support or no menu was built.
            var parentWithMenu = m_parentForm as IParentMenu;
            if(parentWithMenu != null && m_navMenu != null)
            {
                parentWithMenu.RemoveMenuItem(m_navMenu);
            }
        }

        /// <summary>
        /// Unloads the child.
        /// </summary>
        private void UnloadChild()
        {
            if(UserInterfaceControl != null)
            {
                // Focus moves to the host first, so the control being removed does not hold focus
                // when it is disposed.
                m_controlParent.Focus();
                m_controlParent.Controls.Remove(UserInterfaceControl);

                try
                {
                    // A failure while disposing is traced, and the property is still cleared so
                    // the next LoadChild starts with no child.
                    UserInterfaceControl.Dispose();
                }
                catch (Exception e)
                {

                    Trace.WriteLine(e.ToString());
                }

                UserInterfaceControl = null;
            }
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // The body runs once; later calls do nothing.
            if(!m_disposed)
            {
                
                try
                {
                    // These steps share one try block. An exception traces and skips the remaining
                    // steps, and the flag below is still set, so the skipped steps are never
                    // retried.
                    m_navigation.Dispose();
                    RemoveGotoMenu();

                    if (m_generateImportFile != null)
                    {
                        // Uses the same menu indexes, 0 and 3, that AddMenuItems inserted into.
                        m_parentForm.Menu.MenuItems[0].MenuItems.Remove(m_generateImportFile);
                    }

                    if (m_startEditor != null)
                    {
                        m_parentForm.Menu.MenuItems[3].MenuItems.Remove(m_startEditor);
                    }

                    UnloadChild();
                }
                catch(Exception ex)
                {
                    Trace.WriteLine(ex.ToString());
                }

                m_disposed = true;

            }
        }

        #endregion
        /// <summary>
        /// Rebuilds the control for the current feature in place; it raises no ChildChange and,
        /// unlike the navigation handlers, catches no exceptions.
        /// </summary>
        public void UpdateChild()
        {
            UnloadChild();
            LoadChild(GetChild(m_currentFeature));
        }

        

        #region Properties
        /// <summary>
        /// The child control now in the host, or null after UnloadChild; the private setter leaves
        /// LoadChild and UnloadChild as its only writers.
        /// </summary>
        public Control UserInterfaceControl { get; private set; }
        #endregion
    }
}
