/*
 * Hosts one feature editor control at a time inside a child container and swaps it when the user
 * picks a feature in the navigation builder, the Navigation menu or the Go To dialog. Every swap
 * runs the same sequence, UnloadChild then LoadChild(GetChild(feature)). m_currentFeature and
 * UserInterfaceControl are the shared state that records which feature and control are shown. When
 * the parent form implements IParentMenu, the constructor also adds items to the first and fourth
 * top-level menus of the form's main menu. Dispose removes those items, the Navigation menu and
 * the current child.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev1280.v308.Analog;
using EVTADOR.Revolution.rev1280.v308.Communications;
using EVTADOR.Revolution.rev1280.v308.Database;
using EVTADOR.Revolution.rev1280.v308.DigitalIO;
using EVTADOR.Revolution.rev1280.v308.Display.SevenInch;
using EVTADOR.Revolution.rev1280.v308.Display.TwelveInch;
using EVTADOR.Revolution.rev1280.v308.DigitalLoadCell;
using EVTADOR.Revolution.rev1280.v308.Fieldbus;
using EVTADOR.Revolution.rev1280.v308.General;
using EVTADOR.Revolution.rev1280.v308.Hardware;
using EVTADOR.Revolution.rev1280.v308.Network;
using EVTADOR.Revolution.rev1280.v308.Scale;
using EVTADOR.Revolution.rev1280.v308.Setpoints;
using EVTADOR.Revolution.rev1280.v308.Stream;
using EVTADOR.Revolution.rev1280.v308.Ticket;
using EVTADOR.Revolution.rev1280.v308.SystemSettings;
using System.IO;

namespace EVTADOR.Revolution.rev1280.v308
{
    /// <summary>
    /// Owns the navigation builder and the current child control; Dispose must be called to take
    /// its menu items back out of the parent form.
    /// </summary>
    public class InterfaceHandler : IDisposable
    {
        #region Fields

        /// <summary>
        /// Tag value of the Go To entry; -1 lies outside the feature values, which start at 0, so
        /// GotoMenuItem_Clicked can tell it apart from a feature tag.
        /// </summary>
        private const int GOTO_MENU_ID = -1;

        /// <summary>
        /// Container that the child control is added to and removed from; it can be a different
        /// control from m_parentForm, which supplies layout suspension, menus and the interfaces
        /// passed to child constructors.
        /// </summary>
        private readonly Control m_controlParent;

        private readonly Indicator m_indicator;
        private readonly NavigationBuilder m_navigation;

        private readonly Form m_parentForm;
        /// <summary>
        /// Menu items added to the parent's main menu, kept so Remove1280MenuItems can remove
        /// exactly these instances.
        /// </summary>
        private MenuItem m_generateImportFile;
        private MenuItem m_import920File;
        private MenuItem m_navMenu;
        private MenuItem m_startEditor;
        private MenuItem m_featureFlagDialog;

        /// <summary>
        /// Feature of the child now shown; its default value 0 is IndicatorInfo, which matches the
        /// child the constructor loads.
        /// </summary>
        private IndicatorFeature m_currentFeature;

        /// <summary>
        /// Set by Dispose so a second call skips the teardown.
        /// </summary>
        private bool m_disposed;

        #endregion Fields

        #region Constructor/Dispose

        /// <summary>
        /// Order matters: m_indicator must be assigned before BuildGotoMenu reads its feature flags
        /// and before GetChild builds the first child. NavigationBuilderFactory throws
        /// ArgumentException unless navHost implements INavigationHost.
        /// </summary>
        public InterfaceHandler(Indicator indicator, Form parent, INavigationHost navHost, Control childHost)
        {
            m_parentForm = parent;
            m_controlParent = childHost;
            m_indicator = indicator;

            m_navigation = NavigationBuilderFactory.Create(navHost, indicator);
            m_navigation.ItemClicked += m_navigation_ItemClicked;

            BuildGotoMenu();
            Add1280MenuItems();

            // Starts on the indicator info page without raising ChildChange.
            LoadChild(GetChild(IndicatorFeature.IndicatorInfo));
        }

        /// <summary>
        /// Tears down in the reverse order of construction. An exception from any step is traced
        /// and skips the steps after it. m_disposed is set either way, so a later call does not
        /// retry.
        /// </summary>
        public void Dispose()
        {
            if (m_disposed == false)
            {
                try
                {
                    m_navigation.Dispose();
                    RemoveGotoMenu();
                    Remove1280MenuItems();
                    UnloadChild();
                }
                catch (Exception E)
                {
                    Trace.WriteLine(E.ToString());
                }
            }

            m_disposed = true;
        }

        #endregion Constructor/Dispose

        #region Public Events

        /// <summary>
        /// Raised after a navigation click or menu choice loads a new child, but not by the
        /// constructor or UpdateChild.
        /// </summary>
        public event EventHandler ChildChange;

        #endregion Public Events

        #region Event Triggers

        protected virtual void OnChildChange(EventArgs e)
        {
            ChildChange?.Invoke(this, e);
        }

        #endregion Event Triggers

        #region Features Enumeration

        /// <summary>
        /// Values run from 0 to 22 in declaration order; GOTO_MENU_ID must stay outside this range
        /// because menu Tags mix it with these values.
        /// </summary>
        public enum IndicatorFeature
        {
            IndicatorInfo = 0,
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
            Custom,
            DisplayEditor7Inch,
            DisplayEditor12Inch,
            DatabaseSchema,
            DatabaseEditor,
            AuditTrail,
            Fieldbus,
            SystemSettings,
            DigitalLoadCells,
            Versions,
        }

        #endregion Features Enumeration

        #region Public Properties

        /// <summary>
        /// The child control now hosted, or null between UnloadChild and LoadChild; hosts can read
        /// it after ChildChange.
        /// </summary>
        public Control UserInterfaceControl { get; private set; }

        #endregion Public Properties

        #region Private Methods

        /// <summary>
        /// Ignores a click on the feature already shown, so a first click on IndicatorInfo after
        /// construction leaves the existing child in place. m_currentFeature is updated before the
        /// load, so if loading throws it still names the requested feature and the exception is
        /// only traced.
        /// </summary>
        private void m_navigation_ItemClicked(object sender, NavigationBuilder.ItemClickedEventArgs args)
        {
            if (m_currentFeature == args.Feature)
            {
                return;
            }
            
            m_currentFeature = args.Feature;

            try
            {
                UnloadChild();
                LoadChild(GetChild(m_currentFeature));
                OnChildChange(EventArgs.Empty);
            }
            catch (Exception E)
            {
                Trace.WriteLine(E.ToString());
            }
        }

        /// <summary>
        /// Creates a new control on each call and caches nothing, so switching away and back builds
        /// a fresh editor. Features without a case, such as Calibration and Custom, return null.
        /// Some editors receive m_parentForm cast with "as" to IParentComm, IParentToolbar or
        /// IChildStatus, which yields null when the form lacks that interface.
        /// </summary>
        private Control GetChild(IndicatorFeature feature)
        {
            Control c = null;
            switch (feature)
            {
                case IndicatorFeature.IndicatorInfo:
                    c = new IndicatorInfoControl(m_indicator);
                    break;
                case IndicatorFeature.Hardware:
                    c = new HardwareControl(m_indicator);
                    break;
                case IndicatorFeature.Scales:
                    c = new ScalesControl(m_indicator);
                    break;
                case IndicatorFeature.DigitalLoadCells:
                    c = new LoadCellControl(m_indicator);
                    break;
                case IndicatorFeature.General:
                    c = new General.GeneralControl(m_indicator);
                    break;
                case IndicatorFeature.Communications:
                    c = new CommControl(m_indicator, m_parentForm as IParentComm);
                    break;
                case IndicatorFeature.Fieldbus:
                    // This editor gets the indicator's fieldbus object instead of the indicator
                    // itself.
                    c = new FieldbusControl(m_indicator.FieldBus);
                    break;
                case IndicatorFeature.Networking:
                    c = new EthernetTCPControl(m_indicator, m_parentForm as IParentComm);
                    break;
                case IndicatorFeature.DigitalIo:
                    c = new DigIoControl(m_indicator);
                    break;
                case IndicatorFeature.AnalogOutput:
                    c = new AnalogControl(m_indicator);
                    break;
                case IndicatorFeature.TicketInfo:
                    c = new TktInfoControl(m_indicator);
                    break;
                case IndicatorFeature.TicketEditor:
                    c = new TicketEditorControl(m_indicator, m_parentForm as IChildStatus);
                    break;
                case IndicatorFeature.DisplayEditor7Inch:
                    c = new Display.SevenInch.DisplayControl(m_indicator, m_parentForm as IParentToolbar, m_parentForm);
                    break;
                case IndicatorFeature.DisplayEditor12Inch:
                    c = new Display.TwelveInch.DisplayControl(m_indicator, m_parentForm as IParentToolbar, m_parentForm);
                    break;
                case IndicatorFeature.SetpointDefinition:
                    c = new SetpointsControl(m_indicator, m_parentForm as IParentToolbar);
                    break;
                case IndicatorFeature.StreamFormatting:
                    c = new StreamControl(m_indicator);
                    break;
                case IndicatorFeature.DatabaseSchema:
                    c = new Database.DatabaseSchemaControl(m_indicator, m_parentForm as IParentToolbar);
                    break;
                case IndicatorFeature.DatabaseEditor:
                    c = new Database.DatabaseDataControl(m_indicator, m_parentForm as IParentComm, m_parentForm as IParentToolbar);
                    break;
                case IndicatorFeature.AuditTrail:
                    // The audit and versions editors take no indicator, only the form's
                    // interfaces.
                    c = new AuditControl(m_parentForm as IParentComm, m_parentForm as IParentToolbar);
                    break;
                case IndicatorFeature.SystemSettings:
                    c = new SystemSettingsControl(m_indicator);
                    break;
                case IndicatorFeature.Versions:
                    c = new VersionsControl(m_parentForm as IParentComm, m_parentForm as IParentToolbar);
                    break;
            }
            return c;
        }

        /// <summary>
        /// Layout is suspended while the child is configured and added. ResumeLayout(true) then
        /// runs one layout pass, in which Dock Fill stretches the child over m_controlParent.
        /// </summary>
        private void LoadChild(Control childControl)
        {
            m_parentForm.SuspendLayout();

            childControl.Name = "ChildControl";
            childControl.Location = new Point(m_parentForm.Width, m_parentForm.Height / 2);
            childControl.TabIndex = 1;
            childControl.Dock = DockStyle.Fill;

            // Recorded so UnloadChild can later remove and dispose this same instance.
            UserInterfaceControl = childControl;
            m_controlParent.Controls.Add(childControl);
            childControl.Parent = m_controlParent;

            m_parentForm.ResumeLayout(true);
        }

        /// <summary>
        /// Does nothing when no child is loaded. Focus moves to the host first, so it is not left
        /// on a control that is about to be removed and disposed. A failing Dispose is traced and
        /// the reference is still cleared.
        /// </summary>
        private void UnloadChild()
        {
            if (UserInterfaceControl != null)
            {
                m_controlParent.Focus();
                m_controlParent.Controls.Remove(UserInterfaceControl);

                try
                {
                    UserInterfaceControl.Dispose();
                }
                catch (Exception E)
                {
                    Trace.WriteLine(E.ToString());
                }

                UserInterfaceControl = null;
            }
        }

        /// <summary>
        /// Builds the Navigation menu only when the parent form implements IParentMenu; otherwise
        /// m_navMenu stays null. i is the insertion index and advances after each item, so entries
        /// keep the order written here. With the digital load cell flag set, Go To sits at 0,
        /// separators at 1 and 6, Scale at 7 and Digital Load Cells at 8. Without the flag, the
        /// separator after Scale takes index 8 and every later item moves up one.
        /// </summary>
        private void BuildGotoMenu()
        {
            if (m_parentForm is IParentMenu)
            {
                var navMenu = (IParentMenu)m_parentForm;

                m_navMenu = new MenuItem(Properties.Resources.InterfaceHandler_BuildGotoMenu__Navigation);
                int i = 0;
                // Go To carries GOTO_MENU_ID and the Ctrl+Y shortcut. Every other entry with a
                // handler carries its IndicatorFeature as Tag; separators have neither.
                var item = new NavigationMenuItem(Properties.Resources.InterfaceHandler_BuildGotoMenu_Go_To___, GotoMenuItem_Clicked, Shortcut.CtrlY) { Tag = GOTO_MENU_ID };
                m_navMenu.MenuItems.Add(i, item);
                ++i;
                item = new NavigationMenuItem("-");
                m_navMenu.MenuItems.Add(i, item);
                ++i;

                item = new NavigationMenuItem(Properties.Resources.InterfaceHandler_BuildGotoMenu_Indicator_Info, GotoMenuItem_Clicked) { Tag = IndicatorFeature.IndicatorInfo };
                m_navMenu.MenuItems.Add(i, item);
                ++i;
                item = new NavigationMenuItem(Properties.Resources.InterfaceHandler_BuildGotoMenu_Hardware, GotoMenuItem_Clicked) { Tag = IndicatorFeature.Hardware };
                m_navMenu.MenuItems.Add(i, item);
                ++i;
                item = new NavigationMenuItem(Properties.Resources.InterfaceHandler_BuildGotoMenu_Audit_Trail_Info, GotoMenuItem_Clicked) { Tag = IndicatorFeature.AuditTrail };
                m_navMenu.MenuItems.Add(i, item);
                ++i;
                item = new NavigationMenuItem(Properties.Resources.InterfaceHandler_BuildGotoMenu_Firmware_Versions, GotoMenuItem_Clicked) { Tag = IndicatorFeature.Versions };
                m_navMenu.MenuItems.Add(i, item);
                ++i;
                item = new NavigationMenuItem("-");
                m_navMenu.MenuItems.Add(i, item);
                ++i;
                item = new NavigationMenuItem(Properties.Resources.InterfaceHandler_BuildGotoMenu_Scale, GotoMenuItem_Clicked) { Tag = IndicatorFeature.Scales };
                m_navMenu.MenuItems.Add(i, item);
                ++i;
                // The digital load cell entry is added only when the indicator's feature flags
                // contain the DlcEnable constant.
                if (m_indicator.FeatureFlags.Contains(EVTADOR.Revolution.Library.Constants.DlcEnable))
                {
                    item = new NavigationMenuItem(Properties.Resources.InterfaceHandler_BuildGotoMenu_Digital_Load_Cells, GotoMenuItem_Clicked) { Tag = IndicatorFeature.DigitalLoadCells };
                    m_navMenu.MenuItems.Add(i, item);
                    ++i;
                }
                item = new NavigationMenuItem("-");
                m_navMenu.MenuItems.Add(i, item);
                ++i;
                item = new NavigationMenuItem(Properties.Resources.InterfaceHandler_BuildGotoMenu_Features, GotoMenuItem_Clicked) { Tag = IndicatorFeature.General };
                m_navMenu.MenuItems.Add(i, item);
                ++i;
                item = new NavigationMenuItem(Properties.Resources.InterfaceHandler_BuildGotoMenu_Comm_Ports, GotoMenuItem_Clicked) { Tag = IndicatorFeature.Communications };
                m_navMenu.MenuItems.Add(i, item);
                ++i;
                item = new NavigationMenuItem(Properties.Resources.InterfaceHandler_BuildGotoMenu_Ethernet, GotoMenuItem_Clicked) { Tag = IndicatorFeature.Networking };
                m_navMenu.MenuItems.Add(i, item);
                ++i;
                item = new NavigationMenuItem(Properties.Resources.InterfaceHandler_BuildGotoMenu_Digital_I_O, GotoMenuItem_Clicked) { Tag = IndicatorFeature.DigitalIo };
                m_navMenu.MenuItems.Add(i, item);
                ++i;
                item = new NavigationMenuItem(Properties.Resources.InterfaceHandler_BuildGotoMenu_Analog_Output, GotoMenuItem_Clicked) { Tag = IndicatorFeature.AnalogOutput };
                m_navMenu.MenuItems.Add(i, item);
                ++i;
                item = new NavigationMenuItem(Properties.Resources.InterfaceHandler_BuildGotoMenu_Fieldbus, GotoMenuItem_Clicked) { Tag = IndicatorFeature.Fieldbus };
                m_navMenu.MenuItems.Add(i, item);
                ++i;
                item = new NavigationMenuItem(Properties.Resources.InterfaceHandler_BuildGotoMenu_SystemSettings, GotoMenuItem_Clicked) { Tag = IndicatorFeature.SystemSettings };
                m_navMenu.MenuItems.Add(i, item);
                ++i;
                item = new NavigationMenuItem("-");
                m_navMenu.MenuItems.Add(i, item);
                ++i;
                item = new NavigationMenuItem(Properties.Resources.InterfaceHandler_BuildGotoMenu_Stream_Editor, GotoMenuItem_Clicked) { Tag = IndicatorFeature.StreamFormatting };
                m_navMenu.MenuItems.Add(i, item);
                ++i;
                item = new NavigationMenuItem("-");
                m_navMenu.MenuItems.Add(i, item);
                ++i;
                item = new NavigationMenuItem(Properties.Resources.InterfaceHandler_BuildGotoMenu_Database_Schema, GotoMenuItem_Clicked) { Tag = IndicatorFeature.DatabaseSchema };
                m_navMenu.MenuItems.Add(i, item);
                ++i;
                item = new NavigationMenuItem(Properties.Resources.InterfaceHandler_BuildGotoMenu_Database_Editor, GotoMenuItem_Clicked) { Tag = IndicatorFeature.DatabaseEditor };
                m_navMenu.MenuItems.Add(i, item);
                ++i;
                item = new NavigationMenuItem("-");
                m_navMenu.MenuItems.Add(i, item);
                ++i;
                item = new NavigationMenuItem(Properties.Resources.InterfaceHandler_BuildGotoMenu_Ticket_Formatting, GotoMenuItem_Clicked) { Tag = IndicatorFeature.TicketInfo };
                m_navMenu.MenuItems.Add(i, item);
                ++i;
                item = new NavigationMenuItem(Properties.Resources.InterfaceHandler_BuildGotoMenu_Ticket_Editor, GotoMenuItem_Clicked) { Tag = IndicatorFeature.TicketEditor };
                m_navMenu.MenuItems.Add(i, item);
                ++i;
                item = new NavigationMenuItem("-");
                m_navMenu.MenuItems.Add(i, item);
                ++i;
                item = new NavigationMenuItem(Properties.Resources.InterfaceHandler_BuildGotoMenu_Display_Editor, GotoMenuItem_Clicked) { Tag = IndicatorFeature.DisplayEditor7Inch };
                m_navMenu.MenuItems.Add(i, item);
                ++i;
                item = new NavigationMenuItem(Properties.Resources.InterfaceHandler_BuildGotoMenu_Display_Editor_12, GotoMenuItem_Clicked) { Tag = IndicatorFeature.DisplayEditor12Inch };
                m_navMenu.MenuItems.Add(i, item);
                ++i;
                item = new NavigationMenuItem("-");
                m_navMenu.MenuItems.Add(i, item);
                ++i;
                item = new NavigationMenuItem(Properties.Resources.InterfaceHandler_BuildGotoMenu_Setpoint_Definition, GotoMenuItem_Clicked) { Tag = IndicatorFeature.SetpointDefinition };
                m_navMenu.MenuItems.Add(i, item);

                // Inserts the whole menu at position 4 of the parent form's menu.
                navMenu.AddMenuItem(4, m_navMenu);
            }
        }

        /// <summary>
        /// Removes the menu only if BuildGotoMenu created it.
        /// </summary>
        private void RemoveGotoMenu()
        {
            if (m_parentForm is IParentMenu)
            {
                var navMenu = (IParentMenu)m_parentForm;
                if (m_navMenu != null)
                {
                    navMenu.RemoveMenuItem(m_navMenu);
                }
            }
        }

        /// <summary>
        /// Inserts into the first and fourth top-level menus of m_parentForm.Menu at fixed indices,
        /// so those menus must exist with enough entries. Both file items are inserted at index 8;
        /// the second insert pushes the generate item to 9, so the import item ends up above it.
        /// </summary>
        private void Add1280MenuItems()
        {
            if (m_parentForm is IParentMenu)
            {
                var navMenu = m_parentForm.Menu.MenuItems[0];
                m_generateImportFile = new MenuItem(Properties.Resources.InterfaceHandler_Add1280MenuItems_Generate_iRite_Import_File);
                m_generateImportFile.Click += delegate
                {
                    var saveDialog = new SaveFileDialog
                    {
                        Filter = Properties.Resources.InterfaceHandler_Add1280MenuItems_iRite_Import_Files____iri____iri,
                        Title = Properties.Resources.InterfaceHandler_Add1280MenuItems_Generate_iRite_Import_File
                    };
                    if (saveDialog.ShowDialog() == DialogResult.OK)
                    {
                        // Writes the include file only when the user confirms a file name;
                        // cancelling writes nothing.
                        m_indicator.GenerateIncludeFile(saveDialog.FileName);
                    }
                };
                navMenu.MenuItems.Add(8, m_generateImportFile);
                m_import920File = new MenuItem(Properties.Resources.InterfaceHandler_Add1280MenuItems_Import_920i_File);
                m_import920File.Click += Import920File_Clicked;
                navMenu.MenuItems.Add(8, m_import920File);

                var toolsMenu = m_parentForm.Menu.MenuItems[3];
                m_startEditor = new System.Windows.Forms.MenuItem("iRite Editor");
                m_startEditor.Click += delegate
                {
                    // Builds the editor path under the 32-bit Program Files folder from fixed
                    // subfolder names and starts the program only if the file exists; otherwise
                    // the click does nothing.
                    string editorPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), "Northwind Instruments");
                    editorPath = Path.Combine(editorPath, "Revolution");
                    editorPath = Path.Combine(editorPath, "iRite Editor");
                    editorPath = Path.Combine(editorPath, "iriteeditor.exe");
                    if (File.Exists(editorPath))
                    {
                        Process.Start(editorPath);
                    }
                };
                toolsMenu.MenuItems.Add(4, m_startEditor);

                m_featureFlagDialog = new MenuItem("Feature Flags");
                m_featureFlagDialog.Click += delegate
                {
                    // Shown modally and disposed when it closes.
                    using (var featureFlagForm = new FeatureFlagsForm(m_indicator))
                    {
                        featureFlagForm.ShowDialog();
                    }
                };
                toolsMenu.MenuItems.Add(10, m_featureFlagDialog);
            }
        }

        /// <summary>
        /// Removes items by instance from the same top-level menus Add1280MenuItems used; the null
        /// checks cover items that were never created.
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
                if (m_featureFlagDialog != null)
                {
                    m_parentForm.Menu.MenuItems[3].MenuItems.Remove(m_featureFlagDialog);
                }
            }
        }

        #endregion Private Methods

        #region Event Handling

        /// <summary>
        /// Tag is unboxed to int. This works for both the int GOTO_MENU_ID and a boxed
        /// IndicatorFeature, because int is the enum's underlying type. The Go To branch loads the
        /// feature picked in GoToForm and does nothing on cancel; the other branch loads the tagged
        /// feature. Unlike a navigation click, neither branch skips the reload when the feature is
        /// already shown, so the page is rebuilt from a fresh control.
        /// </summary>
        private void GotoMenuItem_Clicked(object sender, EventArgs e)
        {
            var item = (NavigationMenuItem)sender;
            if ((int)item.Tag == GOTO_MENU_ID)
            {
                using (var goToForm = new GoToForm(m_indicator))
                {
                    if (goToForm.ShowDialog(m_parentForm) == DialogResult.OK)
                    {
                        // Repaints the form after the dialog closes and before the child swap.
                        m_parentForm.Refresh();
                        m_currentFeature = goToForm.SelectedFeature;
                        try
                        {
                            UnloadChild();
                            LoadChild(GetChild(m_currentFeature));
                            OnChildChange(EventArgs.Empty);
                        }
                        catch (Exception E)
                        {
                            Trace.WriteLine(E.ToString());
                        }
                    }
                }
            }
            else
            {
                m_parentForm.Refresh();
                m_currentFeature = (IndicatorFeature)item.Tag;
                try
                {
                    UnloadChild();
                    LoadChild(GetChild(m_currentFeature));
                    OnChildChange(EventArgs.Empty);
                }
                catch (Exception E)
                {
                    Trace.WriteLine(E.ToString());
                }
            }
        }

        /// <summary>
        /// Rebuilds the current feature's child without raising ChildChange and without catching
        /// exceptions, so any failure reaches the caller. Import920File_Clicked calls it after a
        /// confirmed import.
        /// </summary>
        public void UpdateChild()
        {
            UnloadChild();
            LoadChild(GetChild(m_currentFeature));
        }

        /// <summary>
        /// Shows two dialogs in sequence: a file picker, then an ImportFileForm for the chosen
        /// path. The child is rebuilt only when both return OK.
        /// </summary>
        private void Import920File_Clicked(object sender, EventArgs args)
        {
            var openDialog = new OpenFileDialog
            {
                Filter = Properties.Resources.InterfaceHandler_Add1280MenuItems__920_Files____920____920,
                Title = Properties.Resources.InterfaceHandler_Add1280MenuItems_Import_920i_File
            };
            if (openDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                var importDialog = new ImportFileForm(m_indicator, openDialog.FileName);
                if (importDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    UpdateChild();
                }
            }
        }

        #endregion Event Handling
    }
}
