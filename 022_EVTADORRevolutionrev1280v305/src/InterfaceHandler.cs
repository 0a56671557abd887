/*
 * Swaps one child page at a time into a host control, one page per IndicatorFeature, all built
 * around a single Indicator. The constructor wires a NavigationBuilder's ItemClicked event, adds a
 * Navigation menu and extra File and editor items to the parent form, then loads the IndicatorInfo
 * page. Navigation clicks, Navigation menu entries and the Go To dialog each pick a feature, then
 * call UnloadChild and LoadChild(GetChild(...)) in that order and raise ChildChange.
 * UserInterfaceControl and m_currentFeature together record the page now shown. Dispose takes the
 * menus back off the form and unloads the page, and it runs only once.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev1280.v305.Database;

namespace EVTADOR.Revolution.rev1280.v305
{
    /// <summary>
    /// Owns the menu items it adds and the current child page; call Dispose to take them off the
    /// parent form again.
    /// </summary>
    public class InterfaceHandler : IDisposable
    {
        #region Enumerations

        /// <summary>
        /// Values start at 0 in declaration order, so IndicatorInfo is also the default value of
        /// m_currentFeature, and no value equals GOTO_MENU_ID.
        /// </summary>
        public enum IndicatorFeature
        {
            #region Custom MenuItem

            IndicatorInfo,
            Hardware,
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
            StreamFormatting,
            DisplayEditor7Inch,
            DisplayEditor12Inch,
            DatabaseSchema,
            DatabaseEditor,
            AuditTrail,
            Fieldbus,
            Diagnostics
            #endregion
        }

        #endregion

        #region Fields

        /// <summary>
        /// Tag of the Go To menu entry; -1 lies below every enum value, so GotoMenuItem_Clicked can
        /// tell it apart from page entries after casting Tag to int.
        /// </summary>
        private const int GOTO_MENU_ID = -1;

        /// <summary>
        /// Created from navHost; its ItemClicked event drives page changes, and it is the first
        /// thing Dispose releases.
        /// </summary>
        private readonly NavigationBuilder m_navigation;
        /// <summary>
        /// Control that holds the child page; it can differ from the parent form.
        /// </summary>
        private readonly Control m_controlParent;
        private readonly Indicator m_indicator;
        /// <summary>
        /// Cast with as to IParentMenu, IParentComm, IParentToolbar and IChildStatus where needed;
        /// a failed cast leaves the menus unbuilt or hands null to the page.
        /// </summary>
        private readonly Form m_parentForm;
        /// <summary>
        /// Feature of the page shown; its default, IndicatorInfo, matches the page the constructor
        /// loads.
        /// </summary>
        private IndicatorFeature m_currentFeature;
        private bool m_disposed;

        /// <summary>
        /// Kept so the remove methods take out exactly the items this instance added; each stays
        /// null when the parent form is not an IParentMenu.
        /// </summary>
        private MenuItem m_generateImportFile;
        private MenuItem m_import920File;
        private MenuItem m_importWidgetFile;
        private MenuItem m_navMenu;
        private MenuItem m_startEditor;

        #endregion

        //--------------------------------------------------------------------------
        #region Constructors

        public InterfaceHandler(Indicator indicator, Form parent, INavigationHost navHost, Control childHost)
        {
            // Fields are set first because the menu builders and the first page all read them.
            m_parentForm = parent;
            m_controlParent = childHost;
            m_indicator = indicator;
            m_navigation = NavigationBuilderFactory.Create(navHost);
            // Subscribed before any page loads; the builder reports each click as an
            // IndicatorFeature value.
            m_navigation.ItemClicked += m_navigation_ItemClicked;
            
            // Menus go in before the first page; if the parent form is not an IParentMenu, neither
            // call adds anything.
            BuildGotoMenu();
            Add1280MenuItems();

            // No ChildChange is raised for this first page, and an exception here is not caught.
            LoadChild(GetChild(IndicatorFeature.IndicatorInfo));
        }

        #endregion

        //-------------------------------------------------------------------
        #region IDisposable Members

        public void Dispose()
        {
            if (!m_disposed)
            {
                // If one step throws, the later steps are skipped and the exception is traced, yet
                // the instance is still marked disposed, so a second call does nothing.
                try
                {
                    m_navigation.Dispose();
                    RemoveGotoMenu();
                    Remove1280MenuItems();
                    UnloadChild();
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex);
                }
                m_disposed = true;
            }
        }

        #endregion

        //-------------------------------------------------------------------

        #region Public Methods

        private Control GetChild(IndicatorFeature feature)
        {
            // Builds a new control on every call and caches nothing, so each switch discards the
            // old page's state. Features with no case, such as Calibration, leave this null.
            Control childControl = null;

            // Pages that need the parent form's services get it through an as-cast and receive
            // null when the form lacks that interface.
            switch (feature)
            {
                #region Custom Page

                case IndicatorFeature.IndicatorInfo:
                    childControl = new IndicatorInfoControl(m_indicator);
                    break;

                case IndicatorFeature.Hardware:
                    childControl = new Hardware.HardwareControl(m_indicator);
                    break;

                case IndicatorFeature.Scales:
                    childControl = new Scale.ScalesControl(m_indicator);
                    break;

                case IndicatorFeature.General:
                    childControl = new General.GeneralControl(m_indicator);
                    break;

                case IndicatorFeature.Communications:
                    childControl = new Communications.CommControl(m_indicator, m_parentForm as IParentComm);
                    break;

                case IndicatorFeature.Fieldbus:
                    // This page gets only the indicator's FieldBus object, not the whole
                    // indicator.
                    childControl = new Fieldbus.FieldbusControl(m_indicator.FieldBus);
                    break;

                case IndicatorFeature.Networking:
                    childControl = new Network.EthernetTCPControl(m_indicator, m_parentForm as IParentComm);
                    break;

                case IndicatorFeature.DigitalIo:
                    childControl = new DigitalIO.DigIoControl(m_indicator);
                    break;

                case IndicatorFeature.AnalogOutput:
                    childControl = new Analog.AnalogControl(m_indicator);
                    break;

                case IndicatorFeature.TicketInfo:
                    childControl = new Ticket.TktInfoControl(m_indicator);
                    break;

                case IndicatorFeature.TicketEditor:
                    childControl = new Ticket.TicketEditorControl(m_indicator, m_parentForm as IChildStatus);
                    break;

                case IndicatorFeature.DisplayEditor7Inch:
                    childControl = new Display.SevenInch.DisplayControl(m_indicator, m_parentForm as IParentToolbar, m_parentForm);
                    break;

                case IndicatorFeature.DisplayEditor12Inch:
                    childControl = new Display.TwelveInch.DisplayControl(m_indicator, m_parentForm as IParentToolbar, m_parentForm);
                    break;

                case IndicatorFeature.SetpointDefinition:
                    childControl = new Setpoints.SetpointsControl(m_indicator, m_parentForm as IParentToolbar);
                    break;

                case IndicatorFeature.StreamFormatting:
                    childControl = new Stream.StreamControl(m_indicator);
                    break;

                case IndicatorFeature.DatabaseSchema:
                    childControl = new DatabaseSchemaControl(m_indicator, m_parentForm as IParentToolbar);
                    break;

                case IndicatorFeature.DatabaseEditor:
                    childControl = new DatabaseDataControl(m_indicator, m_parentForm as IParentComm, m_parentForm as IParentToolbar);
                    break;

                case IndicatorFeature.AuditTrail:
                    // The audit page is the only one built without the indicator.
                    childControl = new AuditControl(m_parentForm as IParentComm, m_parentForm as IParentToolbar);
                    break;

                case IndicatorFeature.Diagnostics:
                    childControl = new Diagnostics.DiagnosticsControl(m_indicator);
                    break;

                    #endregion
            }

            return childControl;
        }

        /// <summary>
        /// Configures the page and adds it to m_controlParent between SuspendLayout and
        /// ResumeLayout(true), so the form lays out once with the new page already in place.
        /// </summary>
        private void LoadChild(Control childControl)
        {
            m_parentForm.SuspendLayout();

            // Every page gets the same Name; UnloadChild removes the previous page first, so only
            // one child with this name is present at a time.
            childControl.Name = "ChildControl";
            childControl.Location = new Point(m_parentForm.Width, m_parentForm.Height / 2);
            childControl.TabIndex = 1;
            // Dock Fill makes the host size the page to its whole client area when layout runs, so
            // the Location above does not decide where the page shows.
            childControl.Dock = DockStyle.Fill;

            // Recorded here so UnloadChild can find and remove this page later.
            UserInterfaceControl = childControl;

            m_controlParent.Controls.Add(childControl);
            childControl.Parent = m_controlParent;

            m_parentForm.ResumeLayout(true);
        }

        /// <summary>
        /// Has no effect when no page is loaded, so it can be called before any load or twice in a
        /// row.
        /// </summary>
        private void UnloadChild()
        {
            if (UserInterfaceControl != null)
            {
                // Focus moves to the host first, so the page being removed no longer holds it.
                m_controlParent.Focus();
                m_controlParent.Controls.Remove(UserInterfaceControl);
                // Dispose errors are traced rather than thrown, so the reference is always cleared
                // afterwards.
                try
                {
                    UserInterfaceControl.Dispose();
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex);
                }
                UserInterfaceControl = null;
            }
        }

        /// <summary>
        /// Builds a Navigation menu of NavigationMenuItem entries tagged with an IndicatorFeature,
        /// all handled by GotoMenuItem_Clicked, and passes it to the form's IParentMenu. Nothing is
        /// built when the form is not an IParentMenu, and m_navMenu then stays null.
        /// </summary>
        private void BuildGotoMenu()
        {
            var parentMenu = m_parentForm as IParentMenu;
            if (parentMenu != null)
            {
                m_navMenu = new MenuItem(Properties.Resources.InterfaceHandler_BuildGotoMenu__Navigation);
                // i gives each entry the next index, so the menu order follows the code order;
                // entries made from "-" are separators with no handler or Tag.
                var i = 0;
                // The first entry opens the Go To dialog; Ctrl+Y also triggers it, and its Tag is
                // GOTO_MENU_ID rather than a feature.
                var tempMenuItem = new NavigationMenuItem(Properties.Resources.InterfaceHandler_BuildGotoMenu_Go_To___, GotoMenuItem_Clicked, Shortcut.CtrlY)
                {Tag = GOTO_MENU_ID};
                m_navMenu.MenuItems.Add(i, tempMenuItem);
                i++;
                tempMenuItem = new NavigationMenuItem("-");
                m_navMenu.MenuItems.Add(i, tempMenuItem);
                i++;
                tempMenuItem = new NavigationMenuItem(Properties.Resources.InterfaceHandler_BuildGotoMenu_Indicator_Info, GotoMenuItem_Clicked)
                {Tag = IndicatorFeature.IndicatorInfo};
                m_navMenu.MenuItems.Add(i, tempMenuItem);
                i++;
                tempMenuItem = new NavigationMenuItem(Properties.Resources.InterfaceHandler_BuildGotoMenu_Hardware, GotoMenuItem_Clicked)
                { Tag = IndicatorFeature.Hardware };
                m_navMenu.MenuItems.Add(i, tempMenuItem);
                i++;

                tempMenuItem = new NavigationMenuItem(Properties.Resources.InterfaceHandler_BuildGotoMenu_Audit_Trail_Info, GotoMenuItem_Clicked)
                {Tag = IndicatorFeature.AuditTrail};
                m_navMenu.MenuItems.Add(i, tempMenuItem);
                i++;

                tempMenuItem = new NavigationMenuItem(Properties.Resources.InterfaceHandler_BuildGotoMenu_Scale, GotoMenuItem_Clicked)
                {Tag = IndicatorFeature.Scales};
                m_navMenu.MenuItems.Add(i, tempMenuItem);
                i++;
                tempMenuItem = new NavigationMenuItem("-");
                m_navMenu.MenuItems.Add(i, tempMenuItem);
                i++;
                tempMenuItem = new NavigationMenuItem("Program", GotoMenuItem_Clicked) {Tag = IndicatorFeature.General};
                m_navMenu.MenuItems.Add(i, tempMenuItem);
                i++;
                tempMenuItem = new NavigationMenuItem(Properties.Resources.InterfaceHandler_BuildGotoMenu_Comm_Ports, GotoMenuItem_Clicked)
                { Tag = IndicatorFeature.Communications };
                m_navMenu.MenuItems.Add(i, tempMenuItem);
                i++;

                tempMenuItem = new NavigationMenuItem("Ethernet", GotoMenuItem_Clicked) {Tag = IndicatorFeature.Networking};
                m_navMenu.MenuItems.Add(i, tempMenuItem);
                i++;

                tempMenuItem = new NavigationMenuItem(Properties.Resources.InterfaceHandler_BuildGotoMenu_Digital_I_O, GotoMenuItem_Clicked)
                { Tag = IndicatorFeature.DigitalIo };
                m_navMenu.MenuItems.Add(i, tempMenuItem);
                i++;

                tempMenuItem = new NavigationMenuItem(Properties.Resources.InterfaceHandler_BuildGotoMenu_Analog_Output, GotoMenuItem_Clicked)
                {Tag = IndicatorFeature.AnalogOutput};
                m_navMenu.MenuItems.Add(i, tempMenuItem);
                i++;

                tempMenuItem = new NavigationMenuItem(Properties.Resources.InterfaceHandler_BuildGotoMenu_Fieldbus, GotoMenuItem_Clicked)
                { Tag = IndicatorFeature.Fieldbus };
                m_navMenu.MenuItems.Add(i, tempMenuItem);
                i++;

                tempMenuItem = new NavigationMenuItem(Properties.Resources.InterfaceHandler_BuildGotoMenu_Diagnostics, GotoMenuItem_Clicked)
                {Tag = IndicatorFeature.Diagnostics};
                m_navMenu.MenuItems.Add(i, tempMenuItem);
                i++;
                tempMenuItem = new NavigationMenuItem("-");
                m_navMenu.MenuItems.Add(i, tempMenuItem);
                i++;
                tempMenuItem = new NavigationMenuItem(Properties.Resources.InterfaceHandler_BuildGotoMenu_Stream_Editor, GotoMenuItem_Clicked)
                {Tag = IndicatorFeature.StreamFormatting};
                m_navMenu.MenuItems.Add(i, tempMenuItem);
                i++;

                tempMenuItem = new NavigationMenuItem("-");
                m_navMenu.MenuItems.Add(i, tempMenuItem);
                i++;
                tempMenuItem = new NavigationMenuItem(Properties.Resources.InterfaceHandler_BuildGotoMenu_Ticket_Formatting, GotoMenuItem_Clicked)
                { Tag = IndicatorFeature.TicketInfo };
                m_navMenu.MenuItems.Add(i, tempMenuItem);
                i++;
                tempMenuItem = new NavigationMenuItem(Properties.Resources.InterfaceHandler_BuildGotoMenu_Ticket_Editor, GotoMenuItem_Clicked)
                {Tag = IndicatorFeature.TicketEditor};
                m_navMenu.MenuItems.Add(i, tempMenuItem);
                i++;

                tempMenuItem = new NavigationMenuItem("-");
                m_navMenu.MenuItems.Add(i, tempMenuItem);
                i++;
                tempMenuItem = new NavigationMenuItem(Properties.Resources.InterfaceHandler_BuildGotoMenu_Display_Editor, GotoMenuItem_Clicked)
                {Tag = IndicatorFeature.DisplayEditor7Inch};
                m_navMenu.MenuItems.Add(i, tempMenuItem);
                i++;
                tempMenuItem = new NavigationMenuItem("12 Inch Display Editor", GotoMenuItem_Clicked)
                {Tag = IndicatorFeature.DisplayEditor12Inch};
                m_navMenu.MenuItems.Add(i, tempMenuItem);
                i++;

                tempMenuItem = new NavigationMenuItem("-");
                m_navMenu.MenuItems.Add(i, tempMenuItem);
                i++;
                // Last entry, and i is not advanced after it. The menu has no entries for
                // Calibration, DatabaseSchema or DatabaseEditor.
                tempMenuItem = new NavigationMenuItem(Properties.Resources.InterfaceHandler_BuildGotoMenu_Setpoint_Definition, GotoMenuItem_Clicked)
                {Tag = IndicatorFeature.SetpointDefinition};
                m_navMenu.MenuItems.Add(i, tempMenuItem);
                // RemoveGotoMenu later passes this same m_navMenu back to the interface to take it
                // out.
                parentMenu.AddMenuItem(4, m_navMenu);
            }
        }

        /// <summary>
        /// Removes only the menu this instance built, and skips the call when none was built.
        /// </summary>
        private void RemoveGotoMenu()
        {
            var parentMenu = m_parentForm as IParentMenu;
            if (parentMenu != null && m_navMenu != null)
            {
                parentMenu.RemoveMenuItem(m_navMenu);
            }
        }

        /// <summary>
        /// Adds items straight to the form's main Menu: top-level item 0 gets the generate and
        /// import entries, and top-level item 3 gets the editor launcher. The form's Menu needs at
        /// least four top-level items and at least eight sub-items under item 0, or these calls
        /// throw.
        /// </summary>
        private void Add1280MenuItems()
        {
            if (m_parentForm is IParentMenu)
            {
                var fileMenu = m_parentForm.Menu.MenuItems[0];
                m_generateImportFile = new MenuItem(Properties.Resources.InterfaceHandler_Add1280MenuItems_Generate_iRite_Import_File);
                // Asks for a save path and passes it to the indicator's GenerateIncludeFile only
                // when the user confirms; cancelling writes nothing.
                m_generateImportFile.Click += (sender, args) =>
                    {
                        var dlg = new SaveFileDialog
                        {
                            Filter = Properties.Resources.InterfaceHandler_Add1280MenuItems_iRite_Import_Files____iri____iri,
                            Title = Properties.Resources.InterfaceHandler_Add1280MenuItems_Generate_iRite_Import_File
                        };
                        if (dlg.ShowDialog() == DialogResult.OK)
                        {
                            m_indicator.GenerateIncludeFile(dlg.FileName);
                        }
                    };
                fileMenu.MenuItems.Add(8, m_generateImportFile);
                m_import920File = new MenuItem(Properties.Resources.InterfaceHandler_Add1280MenuItems_Import_920i_File);
                m_import920File.Click += Import920File_Clicked;
                // This is inserted at the same index 8 after the generate entry, which moves that
                // entry to 9, so the import entry ends up directly above it.
                fileMenu.MenuItems.Add(8, m_import920File);
                var editorMenu = m_parentForm.Menu.MenuItems[3];
                m_startEditor = new MenuItem("iRite Editor");
                m_startEditor.Click += (sender, args) =>
                    {
                        // Builds <Program Files (x86)>\DrasaTor\Revolution\iRite
                        // Editor\iriteeditor.exe. If the file is not there, the click does nothing
                        // and shows no message.
                        var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), "DrasaTor");
                        path = Path.Combine(path, "Revolution");
                        path = Path.Combine(path, "iRite Editor");
                        path = Path.Combine(path, "iriteeditor.exe");
                        if (File.Exists(path))
                        {
                            Process.Start(path);
                        }
                    };
                // Remove1280MenuItems later looks for this entry under the same top-level item 3.
                editorMenu.MenuItems.Add(4, m_startEditor);
            }
        }

        /// <summary>
        /// Removes the items by reference from the same top-level indexes used when adding them;
        /// each null check skips an item that was never created.
        /// </summary>
        private void Remove1280MenuItems()
        {
            if (m_parentForm is IParentMenu)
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



        #endregion

        //-------------------------------------------------------------------
        #region Events

        public Control UserInterfaceControl { get; private set; }

        /// <summary>
        /// Raised after a navigation click or a Navigation menu entry swaps the page. The
        /// constructor's first load and UpdateChild do not raise it.
        /// </summary>
        public event EventHandler ChildChange;
        protected virtual void OnChildChange(EventArgs e)
        {
            // The null check skips the call when no handler is attached.
            if (ChildChange != null) ChildChange(this, e);
        }

        #endregion

        //-------------------------------------------------------------------
        #region Control Event Handlers

        private void m_navigation_ItemClicked(object sender, NavigationBuilder.ItemClickedEventArgs args)
        {
            // A click on the feature already shown keeps the current page. Because
            // m_currentFeature starts at IndicatorInfo, clicking Indicator Info right after
            // construction does nothing.
            if (m_currentFeature == args.Feature) return;

            // Set before the swap, so if the swap throws and the exception is traced, this still
            // holds the newly chosen feature.
            m_currentFeature = args.Feature;
            try
            {
                UnloadChild();
                LoadChild(GetChild(m_currentFeature));
                OnChildChange(EventArgs.Empty);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex);
            }
        }

        /// <summary>
        /// Handles every entry of the Navigation menu. A feature Tag loads that page directly, with
        /// no check against the current feature, so choosing the page already shown rebuilds it.
        /// The GOTO_MENU_ID entry instead opens GoToForm and loads its SelectedFeature only on OK.
        /// </summary>
        private void GotoMenuItem_Clicked(object sender, EventArgs e)
        {
            var menuItem = (NavigationMenuItem) sender;
            // Tag holds either a boxed IndicatorFeature or the int GOTO_MENU_ID; unboxing to int
            // works for both because the enum's underlying type is int.
            if ((int) menuItem.Tag != GOTO_MENU_ID)
            {
                // The form is repainted before the old page is removed.
                m_parentForm.Refresh();
                m_currentFeature = (IndicatorFeature) menuItem.Tag;
                try
                {
                    UnloadChild();
                    LoadChild(GetChild(m_currentFeature));
                    OnChildChange(EventArgs.Empty);
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex);
                }
            } else
            using (var g2t = new GoToForm())
            {
                // The dialog is shown owned by the parent form and is disposed by the using block
                // once it closes; cancelling leaves the current page unchanged.
                if (g2t.ShowDialog(m_parentForm) == DialogResult.OK)
                {
                    m_parentForm.Refresh();
                    m_currentFeature = g2t.SelectedFeature;
                    try
                    {
                        UnloadChild();
                        LoadChild(GetChild(m_currentFeature));
                        OnChildChange(EventArgs.Empty);
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLine(ex);
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the current feature's page from a fresh control. It raises no ChildChange and
        /// catches no exceptions, so any failure reaches the caller.
        /// </summary>
        public void UpdateChild()
        {
            UnloadChild();
            LoadChild(GetChild(m_currentFeature));
        }

        /// <summary>
        /// Lets the user pick a file, then shows ImportFileForm for that path and the indicator;
        /// the page is rebuilt only when both dialogs return OK.
        /// </summary>
        private void Import920File_Clicked(object sender, EventArgs args)
        {
            var dlg = new OpenFileDialog
            {
                Filter =
                    Properties.Resources.InterfaceHandler_Add1280MenuItems__920_Files____920____920,
                Title =
                    Properties.Resources.InterfaceHandler_Add1280MenuItems_Import_920i_File
            };
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                var importDlg = new ImportFileForm(m_indicator, dlg.FileName);
                if (importDlg.ShowDialog() == DialogResult.OK)
                {
                    UpdateChild();
                }
            }
        }
        #endregion
    }
}
