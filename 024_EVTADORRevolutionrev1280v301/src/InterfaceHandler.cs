/*
 * Shows one editor control at a time inside a host control, choosing it by indicator feature, and
 * adds a "Navigation" submenu and some file and run commands to the parent form's menu. The
 * constructor subscribes to the navigation builder's ItemClicked event, builds the menus and then
 * loads the indicator info control. A user choice from the navigation builder, the Go To dialog or
 * a submenu entry sets m_currentFeature. The old control is then unloaded, the new one is built by
 * GetChild and added by LoadChild, and ChildChange is raised. Dispose removes the menu entries it
 * added and unloads the current control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EVTADOR.Revolution.rev1280.v301;
using EVTADOR.Revolution.Interfaces;
using INDICATOR = EVTADOR.Revolution.rev1280.v301.Indicator;
using IndicatorFeature = EVTADOR.Revolution.rev1280.v301.InterfaceHandler.IndicatorFeature;
using System.IO;
using System.Diagnostics;
using EVTADOR.Revolution.rev1280.v301.Setpoints;
using EVTADOR.Revolution.rev1280.v301.Scale;
using EVTADOR.Revolution.rev1280.v301.Properties;
using EVTADOR.Revolution.rev1280.v301.General;
using EVTADOR.Revolution.rev1280.v301.DigitalIO;
using EVTADOR.Revolution.rev1280.v301.Analog;
using EVTADOR.Revolution.rev1280.v301.Ticket;
using EVTADOR.Revolution.rev1280.v301.Network;
using EVTADOR.Revolution.rev1280.v301.Communications;
using EVTADOR.Revolution.rev1280.v301.Hardware;
using EVTADOR.Revolution.rev1280.v301.Display;
using EVTADOR.Revolution.rev1280.v301.Stream;


namespace EVTADOR.Revolution.rev1280.v301
{
    /// <summary>
    /// Holds the indicator model and the host controls; every switch of editor goes through
    /// UnloadChild followed by LoadChild(GetChild(...)), so UserInterfaceControl holds at most one
    /// control at a time.
    /// </summary>
    public class InterfaceHandler : IDisposable
    {
        /// <summary>
        /// Values are stored as menu tags and carried by navigation events. GetChild has no case
        /// for Calibration, MacroEditor, MacroOverview or Custom, so it returns null for them.
        /// </summary>
        public enum IndicatorFeature
        {
            /// <summary>
            /// The values that follow count up from Hardware=1, so Scales is 2 and so on through
            /// Diagnostics at 22; none of them can equal GOTO_MENU_ID.
            /// </summary>
            IndicatorInfo=0,
            Hardware=1,
            Scales,
            Calibration,
            General,
            Communications,
            Networking,
            AnalogOutput,
            DigitalIo,
            TicketInfo,
            TicketEditor,
            SetpointDefinition,
            Prompts,
            StreamFormatting,
            MacroEditor,
            MacroOverview,
            Custom,
            DisplayEditor,
            DatabaseSchema,
            DatabaseEditor,
            AuditTrail,
            Fieldbus,
            Diagnostics
        }

        /// <summary>
        /// Because feature values start at 0, -1 can never clash with a feature tag;
        /// GotoMenuItem_Clicked casts the tag to int and switches on it to tell the Go To entry
        /// apart from feature entries.
        /// </summary>
        const int GOTO_MENU_ID = -1; // value used for "Goto" menu tag

        private readonly Indicator m_indicator;

        /// <summary>
        /// Comes from NavigationBuilderFactory; only its ItemClicked event and Dispose are used
        /// here.
        /// </summary>
        private readonly NavigationBuilder m_navigation;

        /// <summary>
        /// Its menu is changed, it owns the modal dialogs, and it is cast to IParentMenu,
        /// IParentToolbar, IParentComm or IChildStatus; a failed cast gives null.
        /// </summary>
        private readonly Form m_parentForm;
        /// <summary>
        /// Host that receives the child control; the child is docked to fill it.
        /// </summary>
        private readonly Control m_controlParent;

        private bool m_disposed = false;

        /// <summary>
        /// Starts at the default value, IndicatorInfo, which is the control the constructor loads.
        /// A navigation click on that same feature therefore reloads nothing.
        /// </summary>
        private IndicatorFeature m_currentFeature;
        /// <summary>
        /// Kept so RemoveGotoMenu can remove the same instance it added; stays null when the parent
        /// form is not an IParentMenu.
        /// </summary>
        private MenuItem m_navMenu;

        /// <summary>
        /// These three fields keep the added menu items so Remove1280MenuItems can remove them by
        /// reference.
        /// </summary>
        private MenuItem m_startEditor;
        private MenuItem m_import920File;
        private MenuItem m_generateImportFile;

        /// <summary>
        /// The factory throws ArgumentException when navHost is null, because a null fails its
        /// INavigationHost type test.
        /// </summary>
        public InterfaceHandler(Indicator indicator, Form parent, INavigationHost navHost, Control childHost)
        {
            m_parentForm = parent;
            m_controlParent = childHost;
            m_indicator = indicator;
            m_navigation = NavigationBuilderFactory.Create(navHost);
            m_navigation.ItemClicked += m_navigation_ItemClicked;

            BuildGotoMenu();
            Add1280MenuItems();

            // Not wrapped in a try, so a failure while building the first control escapes the
            // constructor.
            LoadChild(GetChild(IndicatorFeature.IndicatorInfo));
        }

        #region IDisposable Members

        /// <summary>
        /// Runs its body once. An exception in any step skips the steps after it and is only
        /// traced, and m_disposed is still set, so a second call does not retry.
        /// </summary>
        public void Dispose()
        {
            if (!m_disposed)
            {
                try
                {
                    m_navigation.Dispose();
                    RemoveGotoMenu();
                    Remove1280MenuItems();
                    UnloadChild();
                }
                catch (Exception er)
                {
                    Trace.WriteLine(er.ToString());
                }

                m_disposed = true;
            }
        }

        #endregion

        /// <summary>
        /// Determines what child user interface control will be returned
        /// </summary>
        /// <param name="feature">Indicator feature the control is to interface with</param>
        /// <returns>User interface control to be used</returns>
        private Control GetChild(IndicatorFeature feature)
        {
            // Stays null for features that have no case below.
            Control retval = null;

            switch (feature)
            {
                case IndicatorFeature.IndicatorInfo:
                    retval = new IndicatorInfoControl(m_indicator);
                    break;

                case IndicatorFeature.Hardware:
                    retval = new HardwareControl(m_indicator);
                    break;

                case IndicatorFeature.Scales:
                    retval = new ScalesControl(m_indicator);
                    break;

                case IndicatorFeature.General:
                    retval = new GeneralControl(m_indicator);
                    break;

                case IndicatorFeature.Communications:
                    retval = new CommControl(m_indicator.CommPorts, null);
                    break;

                case IndicatorFeature.Fieldbus:
                    retval = new EVTADOR.Revolution.rev1280.v301.Fieldbus.FieldbusControl(m_indicator.FieldBus);
                    break;

                case IndicatorFeature.Networking:
                    retval = new EthernetTCPControl(m_indicator);
                    break;

                case IndicatorFeature.DigitalIo:
                    retval = new DigIoControl(m_indicator);
                    break;

                case IndicatorFeature.AnalogOutput:
                    retval = new AnalogControl(m_indicator);
                    break;

                case IndicatorFeature.TicketInfo:
                    retval = new TktInfoControl(m_indicator);
                    break;

                case IndicatorFeature.TicketEditor:
                    // The "as" casts pass null to the control when the parent form does not
                    // implement the interface.
                    retval = new TicketEditorControl(m_indicator, m_parentForm as IChildStatus);
                    break;

                case IndicatorFeature.DisplayEditor:
                    retval = new DisplayControl(m_indicator, m_parentForm as IParentToolbar);
                    break;

                case IndicatorFeature.SetpointDefinition:
                    retval = new SetpointsControl(m_indicator, m_parentForm as IParentToolbar);
                    break;

                case IndicatorFeature.Prompts:
                    retval = new PromptsControl(m_indicator.Prompts);
                    break;

                case IndicatorFeature.StreamFormatting:
                    retval = new StreamControl(m_indicator);
                    break;

                case IndicatorFeature.DatabaseSchema:
                    retval = new rev1280.v301.Database.DatabaseSchemaControl(m_indicator, m_parentForm as IParentToolbar);
                    break;
                case IndicatorFeature.DatabaseEditor:
                    retval = new rev1280.v301.Database.DatabaseDataControl(m_indicator, m_parentForm as IParentComm, m_parentForm as IParentToolbar);
                    break;

                case IndicatorFeature.AuditTrail:
                    retval = new AuditControl(m_parentForm as IParentComm, m_parentForm as IParentToolbar);
                    break;

                case IndicatorFeature.Diagnostics:
                    retval = new rev1280.v301.Diagnostics.DiagnosticsControl(m_indicator);
                    break;
            }

            return retval;
        }

        /// <summary>
        /// Throws a NullReferenceException when childControl is null, which is what GetChild
        /// returns for features it does not handle.
        /// </summary>
        private void LoadChild(Control childControl)
        {
            // The layout of the parent is suspended while the child's properties are set and it is
            // added, and it is resumed with an immediate layout pass at the end.
            m_parentForm.SuspendLayout();

            childControl.Name = "ChildControl";
            childControl.Location = new Point(m_parentForm.Width, m_parentForm.Height / 2);
            childControl.TabIndex = 1;
            childControl.Dock = DockStyle.Fill;

            // The property is set before the control is added, so UnloadChild can find it even
            // when a later step throws.
            UserInterfaceControl = childControl;
            m_controlParent.Controls.Add(childControl);
            childControl.Parent = m_controlParent;

            m_parentForm.ResumeLayout(true);
        }

        /// <summary>
        /// Does nothing when no control is loaded, so it is called before every load and again by
        /// Dispose.
        /// </summary>
        private void UnloadChild()
        {
            if (UserInterfaceControl != null)
            {
                m_controlParent.Focus();
                m_controlParent.Controls.Remove(UserInterfaceControl);
                try
                {
                    // A failure while disposing is only traced. The property is still cleared, so
                    // the next LoadChild goes ahead.
                    UserInterfaceControl.Dispose();
                }
                catch (Exception er)
                {
                    Trace.WriteLine(er.ToString());
                }
                UserInterfaceControl = null;
            }
        }

        private void BuildGotoMenu()
        {   // build navigation "go to" menu
            // The submenu is built only when the parent form implements IParentMenu, which is also
            // the condition RemoveGotoMenu checks.
            IParentMenu p = m_parentForm as IParentMenu;
            if (p != null)
            {
                // We have to handle the submenue ourselves because on a child form, 
                // we don't have access to manipulate the main menu.
                m_navMenu = new MenuItem(Resources.InterfaceHandler_BuildGotoMenu__Navigation);

                // Each entry is inserted at the running index pos, so entries appear in the order
                // written. That makes 23 entries including the separators, with Go To first and
                // Setpoint Definition last.
                int pos = 0;
                // Ctrl+Y opens the GoToForm dialog through the GOTO_MENU_ID case of
                // GotoMenuItem_Clicked.
                NavigationMenuItem item = new NavigationMenuItem(Resources.InterfaceHandler_BuildGotoMenu_Go_To___, GotoMenuItem_Clicked, Shortcut.CtrlY);
                item.Tag = GOTO_MENU_ID;
                m_navMenu.MenuItems.Add(pos, item);
                pos++;

                // Separators get neither a tag nor a click handler, so GotoMenuItem_Clicked never
                // sees them.
                item = new NavigationMenuItem("-");
                m_navMenu.MenuItems.Add(pos, item);
                pos++;

                item = new NavigationMenuItem(Resources.InterfaceHandler_BuildGotoMenu_Indicator_Info, GotoMenuItem_Clicked);
                item.Tag = IndicatorFeature.IndicatorInfo;
                m_navMenu.MenuItems.Add(pos, item);
                pos++;

                item = new NavigationMenuItem(Resources.InterfaceHandler_BuildGotoMenu_Hardware, GotoMenuItem_Clicked);
                item.Tag = IndicatorFeature.Hardware;
                m_navMenu.MenuItems.Add(pos, item);
                pos++;

                item = new NavigationMenuItem(Resources.InterfaceHandler_BuildGotoMenu_Audit_Trail_Info, GotoMenuItem_Clicked);
                item.Tag = IndicatorFeature.AuditTrail;
                m_navMenu.MenuItems.Add(pos, item);
                pos++;

                item = new NavigationMenuItem(Resources.InterfaceHandler_BuildGotoMenu_Scale, GotoMenuItem_Clicked);
                item.Tag = IndicatorFeature.Scales;
                m_navMenu.MenuItems.Add(pos, item);
                pos++;

                item = new NavigationMenuItem("-");
                m_navMenu.MenuItems.Add(pos, item);
                pos++;

                // Opens the General feature, although its text reads Program.
                item = new NavigationMenuItem("Program", GotoMenuItem_Clicked);
                item.Tag = IndicatorFeature.General;
                m_navMenu.MenuItems.Add(pos, item);
                pos++;

                item = new NavigationMenuItem(Resources.InterfaceHandler_BuildGotoMenu_Comm_Ports, GotoMenuItem_Clicked);
                item.Tag = IndicatorFeature.Communications;
                m_navMenu.MenuItems.Add(pos, item);
                pos++;

                item = new NavigationMenuItem("Ethernet", GotoMenuItem_Clicked);
                item.Tag = IndicatorFeature.Networking;
                m_navMenu.MenuItems.Add(pos, item);
                pos++;

                item = new NavigationMenuItem(Resources.InterfaceHandler_BuildGotoMenu_Digital_I_O, GotoMenuItem_Clicked);
                item.Tag = IndicatorFeature.DigitalIo;
                m_navMenu.MenuItems.Add(pos, item);
                pos++;

                item = new NavigationMenuItem(Resources.InterfaceHandler_BuildGotoMenu_Analog_Output, GotoMenuItem_Clicked);
                item.Tag = IndicatorFeature.AnalogOutput;
                m_navMenu.MenuItems.Add(pos, item);
                pos++;

                item = new NavigationMenuItem(Resources.InterfaceHandler_BuildGotoMenu_Fieldbus, GotoMenuItem_Clicked);
                item.Tag = IndicatorFeature.Fieldbus;
                m_navMenu.MenuItems.Add(pos, item);
                pos++;

                item = new NavigationMenuItem(Resources.InterfaceHandler_BuildGotoMenu_Diagnostics, GotoMenuItem_Clicked);
                item.Tag = IndicatorFeature.Diagnostics;
                m_navMenu.MenuItems.Add(pos, item);
                pos++;

                item = new NavigationMenuItem("-");
                m_navMenu.MenuItems.Add(pos, item);
                pos++;

                item = new NavigationMenuItem(Resources.InterfaceHandler_BuildGotoMenu_Stream_Editor, GotoMenuItem_Clicked);
                item.Tag = IndicatorFeature.StreamFormatting;
                m_navMenu.MenuItems.Add(pos, item);
                pos++;


                item = new NavigationMenuItem("-");
                m_navMenu.MenuItems.Add(pos, item);
                pos++;

                item = new NavigationMenuItem(Resources.InterfaceHandler_BuildGotoMenu_Ticket_Formatting, GotoMenuItem_Clicked);
                item.Tag = IndicatorFeature.TicketInfo;
                m_navMenu.MenuItems.Add(pos, item);
                pos++;

                item = new NavigationMenuItem(Resources.InterfaceHandler_BuildGotoMenu_Ticket_Editor, GotoMenuItem_Clicked);
                item.Tag = IndicatorFeature.TicketEditor;
                m_navMenu.MenuItems.Add(pos, item);
                pos++;

                item = new NavigationMenuItem("-");
                m_navMenu.MenuItems.Add(pos, item);
                pos++;

                item = new NavigationMenuItem(Resources.InterfaceHandler_BuildGotoMenu_Display_Editor, GotoMenuItem_Clicked);
                item.Tag = IndicatorFeature.DisplayEditor;
                m_navMenu.MenuItems.Add(pos, item);
                pos++;

                item = new NavigationMenuItem("-");
                m_navMenu.MenuItems.Add(pos, item);
                pos++;

                // Prompts, DatabaseSchema and DatabaseEditor have cases in GetChild but no entry
                // in this submenu.
                item = new NavigationMenuItem(Resources.InterfaceHandler_BuildGotoMenu_Setpoint_Definition, GotoMenuItem_Clicked);
                item.Tag = IndicatorFeature.SetpointDefinition;
                m_navMenu.MenuItems.Add(pos, item);
                pos++;

                // add the submenu
                p.AddMenuItem(4, m_navMenu);
            }
        }

        /// <summary>
        /// Checks both the interface and the field, because the submenu exists only when
        /// BuildGotoMenu found an IParentMenu.
        /// </summary>
        private void RemoveGotoMenu()
        {   // remove "goto" menu
            IParentMenu p = m_parentForm as IParentMenu;
            if ((p != null) && (m_navMenu != null)) p.RemoveMenuItem(m_navMenu);
        }

        /// <summary>
        /// Needs the parent form's main menu to have at least four top-level items, with index 0
        /// used as the file menu and index 3 as the run menu.
        /// </summary>
        private void Add1280MenuItems()
        {
            IParentMenu p = m_parentForm as IParentMenu;
            if (p != null)
            {
                MenuItem fileMenu = m_parentForm.Menu.MenuItems[0];

                m_generateImportFile = new MenuItem(Resources.InterfaceHandler_Add1280MenuItems_Generate_iRite_Import_File);
                m_generateImportFile.Click += (sender, args) =>
                {
                    // When the user accepts the dialog, the indicator writes the import file to
                    // the chosen path; when the user cancels, nothing happens.
                    SaveFileDialog saveFile = new SaveFileDialog { Filter = Resources.InterfaceHandler_Add1280MenuItems_iRite_Import_Files____iri____iri, Title = Resources.InterfaceHandler_Add1280MenuItems_Generate_iRite_Import_File };
                    if (saveFile.ShowDialog() == DialogResult.OK)
                    {
                        this.m_indicator.GenerateIncludeFile(saveFile.FileName);
                    }
                };
                // Both file menu items go in at index 8. The import item is added second and
                // pushes this one to index 9, so Import appears above Generate in the menu.
                fileMenu.MenuItems.Add(8, m_generateImportFile);

                m_import920File = new MenuItem(Resources.InterfaceHandler_Add1280MenuItems_Import_920i_File);
                m_import920File.Click += Import920FileMenuItem_Click;
                fileMenu.MenuItems.Add(8, m_import920File);

                
                MenuItem runMenu = m_parentForm.Menu.MenuItems[3];
                m_startEditor = new MenuItem("iRite Editor");
                m_startEditor.Click += (sender, args) =>
                    {
                        // The path is built as Program Files (x86)\Sample Vendor\Revolution\iRite
                        // Editor\iriteeditor.exe. When that file does not exist, the click does
                        // nothing and shows no message.
                        string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), "Sample Vendor");
                        path = Path.Combine(path, "Revolution");
                        path = Path.Combine(path, "iRite Editor");
                        path = Path.Combine(path, "iriteeditor.exe");
                        if (File.Exists(path))
                        {
                            Process.Start(path);
                        }
                    };
                // Inserted at index 4 of the run menu's items.
                runMenu.MenuItems.Add(4, m_startEditor);
            }
        }

        /// <summary>
        /// Uses the same top-level indexes, 0 and 3, as Add1280MenuItems and removes the items by
        /// reference. Null checks skip any item that was never created.
        /// </summary>
        private void Remove1280MenuItems()
        {
            IParentMenu p = m_parentForm as IParentMenu;
            if (p != null)
            {
                if (m_import920File != null)
                {
                    m_parentForm.Menu.MenuItems[0].MenuItems.Remove(m_import920File);
                }
                if (m_generateImportFile != null)
                {
                    m_parentForm.Menu.MenuItems[0].MenuItems.Remove(m_generateImportFile);
                }
                if (m_startEditor != null)
                {
                    m_parentForm.Menu.MenuItems[3].MenuItems.Remove(m_startEditor);
                }
            }
        }

        /// <summary>
        /// Raised after a successful switch chosen by the user. It is not raised by the
        /// constructor's first load or by UpdateChild.
        /// </summary>
        public event EventHandler ChildChange;

        protected virtual void OnChildChange(EventArgs e)
        {   // trigger control change event
            if (ChildChange != null) ChildChange(this, e);
        }

        /// <summary>
        /// Reloads only when a different feature is chosen. Choosing the current one again keeps
        /// the existing control and its unsaved edits.
        /// </summary>
        private void m_navigation_ItemClicked(object sender, NavigationBuilder.ItemClickedEventArgs args)
        {
            if (m_currentFeature!=args.Feature)
            {
                // Set before the reload, so it holds the new feature even when the reload throws
                // and only a trace is written.
                m_currentFeature = args.Feature;
                try
                {
                    UnloadChild();
                    LoadChild(GetChild(m_currentFeature));
                    OnChildChange(new EventArgs());
                }
                catch (Exception er)
                {
                    Trace.WriteLine(er.ToString());
                }
            }
        }

        /// <summary>
        /// Unlike the navigation path, this handler reloads even when the chosen feature is already
        /// shown.
        /// </summary>
        private void GotoMenuItem_Clicked(object sender, EventArgs e)
        {
            NavigationMenuItem item=(NavigationMenuItem)sender;

            // Feature tags are boxed IndicatorFeature values. Unboxing them as int works because
            // the enum's underlying type is int, so they reach the default case and GOTO_MENU_ID
            // reaches its own case.
            switch ((int)item.Tag)
            {
                case GOTO_MENU_ID:
                    using (GoToForm goToForm = new GoToForm())
                    {
                        // The dialog is owned by the parent form; Cancel leaves the current
                        // feature and control unchanged.
                        if (goToForm.ShowDialog(m_parentForm) == DialogResult.OK)
                        {
                            m_parentForm.Refresh();
                            m_currentFeature = goToForm.SelectedFeature;
                            try
                            {
                                UnloadChild();
                                LoadChild(GetChild(m_currentFeature));
                                OnChildChange(new EventArgs());
                            }
                            catch (Exception er)
                            {
                                Trace.WriteLine(er.ToString());
                            }
                        }
                    }
                    break;

                default:
                    m_parentForm.Refresh();
                    // Converts the boxed tag back to the feature that BuildGotoMenu stored.
                    m_currentFeature = (IndicatorFeature)item.Tag;
                    try
                    {
                        UnloadChild();
                        LoadChild(GetChild(m_currentFeature));
                        OnChildChange(new EventArgs());
                    }
                    catch (Exception er)
                    {
                        Trace.WriteLine(er.ToString());
                    }
                    break;
            }

        }

        /// <summary>
        /// Update child control based on current feature
        /// <remarks>When commands are sent to the indicator, incoming data may change and require an update to the child control</remarks>
        /// </summary>
        public void UpdateChild()
        {
            // Rebuilds a fresh control for the same feature, so the control re-reads the indicator
            // and any state held only in the old control is lost. It has no try and does not raise
            // ChildChange.
            UnloadChild();
            LoadChild(GetChild(m_currentFeature));
        }

        /// <summary>
        /// Null between an unload and the next load, and after Dispose.
        /// </summary>
        public Control UserInterfaceControl { get; private set; }

        /// <summary>
        /// Asks for a 920i file, then shows ImportFileForm for the indicator and that file. Only
        /// when that form returns OK is the current control rebuilt to show the imported data.
        /// </summary>
        void Import920FileMenuItem_Click(object sender, EventArgs args)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = Resources.InterfaceHandler_Add1280MenuItems__920_Files____920____920;
            dlg.Title = Resources.InterfaceHandler_Add1280MenuItems_Import_920i_File;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                ImportFileForm form = new ImportFileForm(m_indicator, dlg.FileName);
                if (form.ShowDialog() == DialogResult.OK)
                {
                    UpdateChild();
                }
            }
        }
    }
}
