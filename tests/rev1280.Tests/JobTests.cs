/*
 * Runs end-to-end xUnit tests of the rev1280 v3.08 module inside the Revolution host. xUnit builds
 * a new JobTests for each test, so each one gets its own RevolutionApp loaded with the module DLL
 * and its own temp folder, and Dispose removes both. Tests create a document with NewDocument,
 * drive screens, menus and dialogs by name through the Ui reflection helpers, and check both the
 * module's data and what the screens show. Tests that talk to an indicator connect a StandInDevice
 * through Connect, load its answers with Seed, and then inspect the values and the ordered command
 * log it received. Modal dialogs are handled by callbacks registered with Ui.WhenShown before the
 * click that opens them.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev1280.v308.Display;
using EVTADOR.Revolution.rev1280.v308.Display.Widgets;
using EVTADOR.Revolution.rev1280.v308.Scale;
using IndicatorStandIn;
using Revolution.Testing;
using Xunit;
using Rev1280 = EVTADOR.Revolution.rev1280.v308.Indicator;

namespace rev1280.Tests
{
    /// <summary>
    /// The module's jobs, each run through Revolution's own menu handlers with MainForm open under
    /// Xvfb and the module loaded from the program folder; the indicator is the stand-in.
    /// </summary>
    [Collection("Revolution")]
    public class JobTests : IDisposable
    {
        /// <summary>
        /// Module file name given to RevolutionApp and compared with the template's ChildDLL entry;
        /// internal, so the rest of the test assembly can see it.
        /// </summary>
        internal const string Dll = "rev1280.v308.dll";
        /// <summary>
        /// Field initializers run once per test instance, so every fact starts with a fresh host;
        /// Dispose releases it before the folder is deleted.
        /// </summary>
        private readonly RevolutionApp m_revolution = new RevolutionApp(Dll);
        /// <summary>
        /// A random name under the system temp path keeps runs from sharing files; saved setups,
        /// exports and import files are all written here.
        /// </summary>
        private readonly string m_folder = Path.Combine(Path.GetTempPath(), "rev1280-" + Path.GetRandomFileName());

        public JobTests()
        {
            // Created up front so SaveAs and File.WriteAllText can write straight into it.
            Directory.CreateDirectory(m_folder);
        }

        public void Dispose()
        {
            // The host is released first; the recursive delete then removes every file the test
            // wrote.
            m_revolution.Dispose();
            Directory.Delete(m_folder, true);
        }

        /// <summary>
        /// Connects a device that reports the version this module's template expects, and returns
        /// the same device.
        /// </summary>
        private StandInDevice Connect(StandInDevice device)
        {
            // Set before Connect because connecting reads the firmware; the connect test expects
            // FirmwareRevision to equal exactly this string.
            device.Version = "3.08.00";
            m_revolution.Connect(device);
            return device;
        }

        /// <summary>
        /// File, New: the model picker reads each template's header in the program folder (the
        /// same way SelectIndicatorForm.LoadIndicators does; under the test runner its own start
        /// folder is the runner's), lists the model when its ChildDLL is there, and OK loads it.
        /// </summary>
        [Fact]
        public void FileNewListsThe1280InThePickerAndLoadsItsNavigationAndFirstScreen()
        {
            // Loads the same template the picker reads, from the program folder rather than from
            // the runner's start folder.
            var template = new System.Xml.XmlDocument();
            template.Load(Path.Combine(RevolutionApp.ProgramFolder, "1280std.v308.xml"));
            // SelectIndicatorForm is not reachable by type from here, so it is created by
            // reflection from MainForm's assembly; the using block disposes it once the header is
            // checked.
            using (var picker = (Form)Activator.CreateInstance(m_revolution.Form.GetType().Assembly.GetType("EVTADOR.Revolution.SelectIndicatorForm")))
            {
                // Calls the picker's own ExtractXMLValue by reflection, returning the named
                // attribute of the node at the XPath, so the header is read exactly as the picker
                // reads it.
                Func<string, string, string> read = (path, attribute) => (string)Ui.Call(picker, "ExtractXMLValue", template, path, attribute);
                // The header must name model 1280 with name 1280, revision 3.08, and a VERSION
                // verify command matched against the pattern 3.08.
                Assert.Equal(new[] { "1280", "1280", "3.08", "VERSION", "3.08" },
                             new[] { read("//Revolution/ModelNbr", "Number"), read("//Revolution/ModelName", "Name"), read("//Revolution/ModelRev", "Version"),
                                     read("//Revolution/VerifyCommand", "Value"), read("//Revolution/VerifyPattern", "Value") });
                // The picker lists a model only when its ChildDLL file exists in the program
                // folder, so the named file must be present.
                Assert.True(File.Exists(Path.Combine(RevolutionApp.ProgramFolder, read("//Revolution/ChildDLL", "Name"))));
                // The ChildDLL named in the template must also be the DLL this test class loads.
                Assert.Equal(Dll, read("//Revolution/ChildDLL", "Name"));
            }

            // Runs File, New through the host and returns the loaded module typed as the Indicator
            // class.
            var module = m_revolution.NewDocument<Rev1280>();

            Assert.Equal("1280", module.IndicatorName);
            // Group texts are compared in order, so adding, renaming or moving a navigation group
            // changes this expected array.
            Assert.Equal(new[] { "Indicator", "Scale", "Base Configuration", "Stream Formatting", "Database Formatting", "Ticket Formatting", "Display Formatting", "Setpoints" },
                         m_revolution.ExplorerBar.Groups.Select(g => g.Text).ToArray());
            // The first screen shown after loading is the indicator info control.
            Assert.Equal("IndicatorInfoControl", m_revolution.Screen.GetType().Name);
            // The module adds its own &Navigation menu to MainForm; the Go To test below finds it
            // by this same text.
            Assert.Contains(m_revolution.Form.Menu.MenuItems.Cast<MenuItem>(), menu => menu.Text == "&Navigation");
        }

        /// <summary>
        /// Pairs of navigation item text and the type name of the screen it must open; both display
        /// editors share DisplayControl. The Go To test walks every row, so a new screen is covered
        /// only once it has a row here.
        /// </summary>
        private static readonly string[][] SCREENS =
        {
            new[] { "Hardware", "HardwareControl" }, new[] { "Audit Trail Info", "AuditControl" }, new[] { "Firmware Versions", "VersionsControl" },
            new[] { "Scale", "ScalesControl" }, new[] { "Features", "GeneralControl" }, new[] { "Comm Ports", "CommControl" },
            new[] { "Ethernet TCP", "EthernetTCPControl" }, new[] { "Digital I/O", "DigIoControl" }, new[] { "Analog Outputs", "AnalogControl" },
            new[] { "Fieldbus", "FieldbusControl" }, new[] { "System Settings", "SystemSettingsControl" }, new[] { "Stream Editor", "StreamControl" },
            new[] { "Table Editor", "DatabaseSchemaControl" }, new[] { "Data Editor", "DatabaseDataControl" }, new[] { "Ticket Information", "TktInfoControl" },
            new[] { "Ticket Editor", "TicketEditorControl" }, new[] { "7 Inch Display Editor", "DisplayControl" }, new[] { "12 Inch Display Editor", "DisplayControl" },
            new[] { "Setpoint Definition", "SetpointsControl" },
        };

        /// <summary>The InterfaceHandler feature a navigation item stands for (its item ID).</summary>
        private string FeatureOf(string itemText)
        {
            // Takes the first navigation item with this text and reads its private ID field by
            // reflection; First throws when no item has the text.
            int id = Ui.Field<int>(m_revolution.NavigationItems.First(i => i.Text == itemText), "ID");
            // Enum.GetName returns null for an ID that is not a defined IndicatorFeature member,
            // and then no Go To entry matches, so the caller's First throws.
            return Enum.GetName(typeof(EVTADOR.Revolution.rev1280.v308.InterfaceHandler.IndicatorFeature), id);
        }

        /// <summary>Every navigation item opens its screen, and the Go To menu opens the same ones.</summary>
        [Fact]
        public void EveryScreenOpensFromTheNavigationAndFromGoTo()
        {
            // The returned module is not kept; every check goes through the host's Screen and
            // Form.
            m_revolution.NewDocument<Rev1280>();
            // The module's navigation menu, whose entries are matched to features below.
            MenuItem navigation = m_revolution.Form.Menu.MenuItems.Cast<MenuItem>().First(menu => menu.Text == "&Navigation");
            foreach (string[] pair in SCREENS)
            {
                // Each row gives the navigation text to click and the expected screen type name.
                string item = pair[0], screen = pair[1];
                // Open clicks the navigation item and returns the screen it shows, which must be
                // of the expected type.
                Assert.Equal(screen, m_revolution.Open(item).GetType().Name);
                // Single throws when more than one control named ChildControl exists, so the new
                // screen must have replaced the old one, and it must be the one the host reports.
                Assert.Same(m_revolution.Screen, m_revolution.Form.Controls.Find("ChildControl", true).Single());

                // Moving to Indicator Info first makes the menu click below change the screen, so
                // its result is not left over from the navigation click.
                m_revolution.Open("Indicator Info");
                // Entries with a null or int Tag are skipped; the rest are matched by their Tag
                // text to the feature name of the navigation item, so both routes must map to the
                // same feature.
                MenuItem entry = navigation.MenuItems.Cast<MenuItem>().Where(e => e.Tag != null && !(e.Tag is int))
                                           .First(e => e.Tag.ToString() == FeatureOf(item));
                // PerformClick raises the entry's Click event as a user choice would.
                entry.PerformClick();
                Assert.Equal(screen, m_revolution.Screen.GetType().Name);
            }
        }

        /// <summary>An edit on a screen is kept when the screen is left and opened again, and the document counts as changed.</summary>
        [Fact]
        public void AnEditOnAScreenIsKeptAndMarksTheDocumentChanged()
        {
            // A new document starts unchanged.
            var module = m_revolution.NewDocument<Rev1280>();
            Assert.False(module.IsDirty);

            // Before any edit the port box shows the template's value 25.
            Control screen = m_revolution.Open("System Settings");
            Assert.Equal("25", Ui.Find<TextBox>(screen, t => t.Name == "serverPortTextBox").Text);
            // Setting Text raises TextChanged; the document must be dirty at once, before the
            // screen is left.
            Ui.Find<TextBox>(screen, t => t.Name == "serverPortTextBox").Text = "2525";
            Assert.True(module.IsDirty);

            // Leaving for Scale and reopening System Settings must show the edit again, and the
            // setting's MachineValue is checked directly as well.
            m_revolution.Open("Scale");
            screen = m_revolution.Open("System Settings");
            Assert.Equal("2525", Ui.Find<TextBox>(screen, t => t.Name == "serverPortTextBox").Text);
            Assert.Equal("2525", module.SysSettings["EMAIL.SERVER_PORT"].MachineValue);
        }

        /// <summary>
        /// Save As writes the setup with its ConfigHash; Open reads it back unchanged, and a file
        /// whose Config text was changed is refused; Import takes another file's values.
        /// </summary>
        [Fact]
        public void SaveAndOpenRoundTripTheSetupAndImportTakesAnotherFilesValues()
        {
            var module = m_revolution.NewDocument<Rev1280>();
            // Values are set on the module directly, not through a screen, so this test covers
            // only the file path.
            module.SysSettings["EMAIL.SERVER_PORT"].Value = "2525";
            module.Scales.GetScaleData("#1")["SC.ALIAS"].Value = "Hopper";
            // SaveAs returns the path it wrote, which Open and Import use below.
            string path = m_revolution.SaveAs(Path.Combine(m_folder, "setup.rev"));

            // The saved setup is text: the checks look for the ChildAssembly element naming the
            // DLL, a ConfigHash element, and the setting as a KEY=value line.
            string saved = File.ReadAllText(path);
            Assert.Contains("<ChildAssembly value=\"rev1280.v308.dll\"", saved);
            Assert.Contains("<ConfigHash value=", saved);
            Assert.Contains("EMAIL.SERVER_PORT=2525", saved);
            // Saving clears the dirty flag, and the caption then shows the file name; Replace
            // turns the caption's " - " separator into a single space before the compare.
            Assert.False(module.IsDirty);
            Assert.Equal("Revolution setup.rev", m_revolution.Form.Text.Replace(" - ", " "));

            // The host's close handler is invoked by name; afterwards no indicator is loaded.
            m_revolution.Click("mnuFileClose_Click");
            Assert.Null(m_revolution.Indicator);
            // Open creates a new module, so the variable is taken again from the host's Indicator.
            m_revolution.OpenFile(path);
            module = (Rev1280)m_revolution.Indicator;
            Assert.Equal("2525", module.SysSettings["EMAIL.SERVER_PORT"].MachineValue);
            Assert.Equal("Hopper", module.Scales.GetScaleData("#1")["SC.ALIAS"].ToString());
            // m_children is the module's private list of child sections; joining the names of the
            // dirty ones must give an empty string, and a failure then names each section left
            // dirty.
            Assert.Equal("", string.Join(",", Ui.Field<System.Collections.Generic.List<EVTADOR.Revolution.rev1280.v308.Base.IndicatorChildBase>>(module, "m_children")
                .Where(child => child.IsDirty).Select(child => child.GetType().Name)));
            // The module as a whole must also be unchanged after Open.
            Assert.False(module.IsDirty);

            string tampered = Path.Combine(m_folder, "tampered.rev");
            // Only the port value differs from the saved text while the ConfigHash element is
            // copied as is; Load on the open module must return false for this file.
            File.WriteAllText(tampered, saved.Replace("EMAIL.SERVER_PORT=2525", "EMAIL.SERVER_PORT=2526"));
            Assert.False(module.Load(tampered));

            // A new blank document is opened so Import has a document to take the saved file's
            // values into.
            m_revolution.Click("mnuFileClose_Click");
            m_revolution.NewDocument<Rev1280>();
            m_revolution.ImportFile(path);
            module = (Rev1280)m_revolution.Indicator;
            // Import brings the value in but, unlike Open, leaves the document dirty.
            Assert.Equal("2525", module.SysSettings["EMAIL.SERVER_PORT"].MachineValue);
            Assert.True(module.IsDirty);
        }

        /// <summary>The display editor places a label widget; the setup saves it, and Open brings back a label at the same place.</summary>
        [Fact]
        public void TheDisplayEditorsWidgetIsSavedAndOpenedAgain()
        {
            var module = m_revolution.NewDocument<Rev1280>();
            Control screen = m_revolution.Open("7 Inch Display Editor");
            // InsertNewWidget is a private method of the display screen, called by reflection with
            // the widget type and the drop point.
            Ui.Call(screen, "InsertNewWidget", EVTADOR.Revolution.rev1280.v308.Display.Widgets.WidgetType.LabelWidget, new System.Drawing.Point(120, 142));
            // Exactly one widget must now exist; its position as placed by the editor, not the
            // drop point, is what is compared after reopening.
            var placed = module.Widgets.Cast<EVTADOR.Revolution.rev1280.v308.Display.WidgetData>().Single().Widget;
            string path = m_revolution.SaveAs(Path.Combine(m_folder, "display.rev"));

            // Closing and opening the saved file rebuilds the widget list from the file.
            m_revolution.Click("mnuFileClose_Click");
            m_revolution.OpenFile(path);
            var opened = ((Rev1280)m_revolution.Indicator).Widgets.Cast<EVTADOR.Revolution.rev1280.v308.Display.WidgetData>().Single().Widget;
            Assert.Equal(EVTADOR.Revolution.rev1280.v308.Display.Widgets.WidgetType.LabelWidget, opened.Type);
            // The reopened widget must keep the type and both the Left and Top of the placed one.
            Assert.Equal(new[] { placed.Left, placed.Top }, new[] { opened.Left, opened.Top });
        }

        /// <summary>A widget whose data source is changed keeps a field and subfield the new source offers, so Print Section works.</summary>
        [Fact]
        public void PrintSectionWorksAfterAWidgetsDataSourceIsChanged()
        {
            var module = m_revolution.NewDocument<Rev1280>();
            Control screen = m_revolution.Open("7 Inch Display Editor");
            // Three widgets are dropped one under another: the y value grows by 100 for each
            // widget already present, giving 42, 142 and 242.
            foreach (var type in new[] { WidgetType.LabelWidget, WidgetType.BargraphWidget, WidgetType.SymbolWidget })
                Ui.Call(screen, "InsertNewWidget", type, new System.Drawing.Point(120, 42 + 100 * module.Widgets.Cast<WidgetData>().Count()));
            // The Widget objects are collected once; the type filters below edit these same
            // objects.
            var widgets = module.Widgets.Cast<WidgetData>().Select(w => w.Widget).ToList();
            var label = widgets.OfType<LabelWidget>().Single();
            // The label gets source 3 with field 50 and is then moved to source 1, so its field
            // must be brought into what source 1 offers.
            label.DataSource = 3;
            label.DataField = 50;
            label.DataSource = 1;
            // The bargraph moves to source 3 keeping whatever field it had.
            widgets.OfType<BargraphWidget>().Single().DataSource = 3;
            var symbol = widgets.OfType<SymbolWidget>().Single();
            // The symbol's subfield is set before its source, so the change of source must bring
            // that subfield into range too.
            symbol.DataSubField = 3;
            symbol.DataSource = 3;

            // Print Section: the screen builds its text against the module's print controller; the
            // call must complete and its text name both Scale 1 and Setpoint State.
            string section = ((IChildPrint)screen).GetPrintData(RevolutionApp.PrintDocumentOf((IChildPrint)module));
            Assert.Contains("Scale 1", section);
            Assert.Contains("Setpoint State", section);
        }

        /// <summary>
        /// Connect verifies the indicator (VERSION against the template's pattern) and reads its
        /// firmware; the configuration-mode check (KNIX) lets a section through when the indicator
        /// takes KNIX and stops it when the indicator refuses it.
        /// </summary>
        [Fact]
        public void ConnectVerifiesTheIndicatorAndTheConfigModeCheckGuardsASend()
        {
            // The using block disposes the device when the test ends, pass or fail.
            using (var device = new StandInDevice())
            {
                var module = m_revolution.NewDocument<Rev1280>();
                // Connect sets the device version to 3.08.00, which the module must report as its
                // firmware.
                Connect(device);
                Assert.Equal("3.08.00", module.FirmwareRevision);

                // System Settings is open so the section send below has a section to act on.
                m_revolution.Open("System Settings");
                // While the device's ModeCommands holds KNIX, IsInConfigMode returns false; once
                // KNIX is removed it returns true.
                Assert.False(((IIndicator)module).IsInConfigMode(m_revolution.Comm));
                device.ModeCommands.Remove("KNIX");
                Assert.True(((IIndicator)module).IsInConfigMode(m_revolution.Comm));
                // After the removal, Send Section must leave the device without EMAIL.SERVER_PORT,
                // and the host must have raised at least one message.
                m_revolution.Click("mnuCommDownloadSection_Click");
                Assert.Null(device.GetValue("EMAIL.SERVER_PORT"));
                Assert.NotEmpty(m_revolution.Messages);
            }
        }

        /// <summary>Get configuration: the indicator's DUMPALL fills the setup and the open screen shows it.</summary>
        [Fact]
        public void GetConfigurationLoadsTheIndicatorsDumpIntoTheScreens()
        {
            using (var device = new StandInDevice())
            {
                var module = m_revolution.NewDocument<Rev1280>();
                Connect(device);
                // Seed loads one key from each section checked below: a system setting, scale #1,
                // comm port #1, setpoint #2, and the HARDWARE line read for the Hardware screen.
                device.Seed(new[] { "EMAIL.SERVER_PORT=587", "SC.ALIAS#1=Hopper", "EDP.BAUD#1=19200", "SP.KIND#2=GROSS", "HARDWARE=5,0,0,0,0,0" });
                // System Settings is open before the upload so the test can check that the shown
                // screen is refreshed.
                Control screen = m_revolution.Open("System Settings");

                // The host's upload handler runs Get configuration over the connected device.
                m_revolution.Click("mnuCommUpload_Click");

                // No host message may be raised; the messages are joined into the failure text.
                Assert.True(m_revolution.Messages.Count == 0, string.Join(" | ", m_revolution.Messages));
                Assert.Equal("587", module.SysSettings["EMAIL.SERVER_PORT"].MachineValue);
                Assert.Equal("Hopper", module.Scales.GetScaleData("#1")["SC.ALIAS"].ToString());
                Assert.Equal("19200", module.CommPorts.GetCommPort("#1")["EDP.BAUD"].MachineValue);
                // The setpoint indexer's result is cast to SerialCommandList to reach
                // MachineValue.
                Assert.Equal("GROSS", ((EVTADOR.Revolution.rev1280.v308.Base.SerialCommandList)module.Setpoints.GetSetpoint(2)["SP.KIND"]).MachineValue);
                Assert.Equal("587", Ui.Find<TextBox>(m_revolution.Screen, t => t.Name == "serverPortTextBox").Text);
                // Values loaded from the indicator leave the document unchanged.
                Assert.False(module.IsDirty);
                // The Hardware screen shows the card read, and showing it keeps the card.
                string card = module.HardwareCards.OptionCards["#0"].ToString();
                // Slot #0 must hold a card after the upload, not NotInstalled.
                Assert.NotEqual("NotInstalled", card);
                // The Hardware screen's combo whose Tag is #0 must not show Not Installed.
                Assert.NotEqual("Not Installed", Ui.Find<ComboBox>(m_revolution.Open("Hardware"), c => (string)c.Tag == "#0").Text);
                // Opening the Hardware screen must not rewrite the card: the value taken before is
                // compared with the one after.
                Assert.Equal(card, module.HardwareCards.OptionCards["#0"].ToString());
            }
        }

        /// <summary>
        /// Send configuration: the download form sends every setting of the chosen sections, then
        /// the module's closing commands.
        /// </summary>
        [Fact]
        public void SendConfigurationSendsEverySettingThenTheClosingCommands()
        {
            using (var device = new StandInDevice())
            {
                var module = m_revolution.NewDocument<Rev1280>();
                module.SysSettings["EMAIL.SERVER_PORT"].Value = "2525";
                // Scale #2 is edited so the send must carry the #2 suffix, not only #1.
                module.Scales.GetScaleData("#2")["SC.ALIAS"].Value = "Hopper";
                Connect(device);

                // The download form is modal, so its handling is registered before the click: four
                // section boxes are ticked by field name, Begin runs the send, and Close ends the
                // dialog so the menu handler returns.
                Ui.WhenShown("DownloadForm", form =>
                {
                    foreach (string section in new[] { "chkStandard", "networkConfigurationCheckBox", "chkTicketFormats", "chkWidgets" })
                        Ui.Field<CheckBox>(form, section).Checked = true;
                    Ui.Call(form, "btnBegin_Click", null, EventArgs.Empty);
                    Ui.Call(form, "btnClose_Click", null, EventArgs.Empty);
                });
                m_revolution.Click("mnuCommDownload_Click");

                // Both edited values must arrive under their keys, with the scale's number as the
                // #2 suffix.
                Assert.Equal("2525", device.GetValue("EMAIL.SERVER_PORT"));
                Assert.Equal("Hopper", device.GetValue("SC.ALIAS#2"));
                // These keys show that other ticked sections went out too, whatever their values.
                Assert.NotNull(device.GetValue("GFMT.PORT"));
                Assert.NotNull(device.GetValue("WIRED.IPADDR"));
                // Commands is the device's log of received commands in the order they came.
                string[] sent = device.Commands;
                Assert.Contains("KCOMMIT", sent);
                // The last KCOMMIT must come after the port setting, so the closing commands
                // follow the settings.
                Assert.True(Array.LastIndexOf(sent, "KCOMMIT") > Array.IndexOf(sent, "EMAIL.SERVER_PORT=2525"));
                // The send must finish without any host message.
                Assert.True(m_revolution.Messages.Count == 0, string.Join(" | ", m_revolution.Messages));
            }
        }

        /// <summary>Send Section and Get Section move just the open screen's settings.</summary>
        [Fact]
        public void SendAndGetSectionMoveTheOpenScreensSettings()
        {
            using (var device = new StandInDevice())
            {
                var module = m_revolution.NewDocument<Rev1280>();
                module.SysSettings["EMAIL.SERVER_PORT"].Value = "2525";
                // The scale alias is set too so the section send can be shown to leave other
                // sections alone.
                module.Scales.GetScaleData("#1")["SC.ALIAS"].Value = "Hopper";
                Connect(device);
                m_revolution.Open("System Settings");

                // Send Section on System Settings sends the port, while SC.ALIAS#1 must stay unset
                // on the device.
                m_revolution.Click("mnuCommDownloadSection_Click");
                Assert.Equal("2525", device.GetValue("EMAIL.SERVER_PORT"));
                Assert.Null(device.GetValue("SC.ALIAS#1"));

                // The device now answers 465; Get Section must refresh both the box on the open
                // screen and the module.
                device.Seed(new[] { "EMAIL.SERVER_PORT=465" });
                m_revolution.Click("mnuCommUploadSection_Click");
                Assert.Equal("465", Ui.Find<TextBox>(m_revolution.Screen, t => t.Name == "serverPortTextBox").Text);
                Assert.Equal("465", module.SysSettings["EMAIL.SERVER_PORT"].MachineValue);
            }
        }

        /// <summary>Send Section on the Comm Ports screen sends every port, #4 too, not just the one selected.</summary>
        [Fact]
        public void SendSectionOnTheCommPortsScreenSendsEveryPort()
        {
            using (var device = new StandInDevice())
            {
                var module = m_revolution.NewDocument<Rev1280>();
                // Ports #2 and #4 are edited while no port is chosen in the list, so Send Section
                // must send both.
                module.CommPorts.GetCommPort("#2")["EDP.BAUD"].Value = "19200";
                module.CommPorts.GetCommPort("#4")["EDP.BAUD"].Value = "38400";
                Connect(device);
                m_revolution.Open("Comm Ports");

                m_revolution.Click("mnuCommDownloadSection_Click");
                Assert.Equal("19200", device.GetValue("EDP.BAUD#2"));
                Assert.Equal("38400", device.GetValue("EDP.BAUD#4"));
            }
        }

        /// <summary>Send Section on the Fieldbus screen sends every card, not just the one selected.</summary>
        [Fact]
        public void SendSectionOnTheFieldbusScreenSendsEveryCard()
        {
            using (var device = new StandInDevice())
            {
                var module = m_revolution.NewDocument<Rev1280>();
                ((IIndicator)module).Convert("HARDWARE=8,8,0,0,0,0\r\n");
                // The value is set as Float; the device must receive FLOAT for card #2, and
                // INTEGER for card #1, which was not edited.
                module.FieldBus.GetFieldbus("#2")["FB.DATAFORMAT"].Value = "Float";
                Connect(device);
                m_revolution.Open("Fieldbus");

                m_revolution.Click("mnuCommDownloadSection_Click");
                Assert.Equal("INTEGER", device.GetValue("FB.DATAFORMAT#1"));
                Assert.Equal("FLOAT", device.GetValue("FB.DATAFORMAT#2"));
            }
        }

        /// <summary>
        /// Print covers every section of the setup, Print Section the screen shown, as the printing
        /// library's page renderer asks them for their text.
        /// </summary>
        [Fact]
        public void PrintCoversTheSetupAndPrintSectionTheScreenShown()
        {
            var module = m_revolution.NewDocument<Rev1280>();
            // Scale #1 is made a load-cell scale before its alias is set; the alias is then
            // expected in the full printout.
            module.Scales.GetScaleData("#1").ScaleType = ScaleData.ScaleOperatingType.LoadCell;
            module.Scales.GetScaleData("#1")["SC.ALIAS"].Value = "Hopper";
            // One print controller serves both the full printout and the section below.
            IPrintController pc = RevolutionApp.PrintDocumentOf((IChildPrint)module);

            // The full printout must hold the alias and each listed section heading.
            string all = ((IChildPrint)module).GetPrintData(pc);
            Assert.Contains("Hopper", all);
            foreach (string heading in new[] { "Scales Configuration", "Features", "System Settings", "Comm Port#1", "Setpoint Configuration" })
                Assert.Contains(heading, all);

            // Print Section on Comm Ports must show port fields such as Baud Rate and leave out
            // the scale alias from another section.
            string section = ((IChildPrint)m_revolution.Open("Comm Ports")).GetPrintData(pc);
            Assert.Contains("Baud Rate", section);
            Assert.DoesNotContain("Hopper", section);
        }

        /// <summary>Print shows the FTP and mail passwords and the WiFi key masked, and the mail SSL line the SSL setting.</summary>
        [Fact]
        public void PrintMasksThePasswordsAndKeys()
        {
            var module = m_revolution.NewDocument<Rev1280>();
            // All three values contain the word secret, so a single DoesNotContain covers every
            // one of them.
            module.GeneralFeatures["FTP.PASSWORD"].Value = "ftpsecret";
            module.SysSettings["EMAIL.ACCOUNT_PASSWORD"].Value = "mailsecret";
            module.EthernetTcp["WIFI.CRYPTO_KEY"].Value = "wifisecret";

            string all = ((IChildPrint)module).GetPrintData(RevolutionApp.PrintDocumentOf((IChildPrint)module));
            Assert.DoesNotContain("secret", all);
            // The FTP line must show eight asterisks in place of the password.
            Assert.Contains("FTP Password: ********", all);
        }

        /// <summary>Edit, Reload Defaults puts the screen's settings back to the template's defaults.</summary>
        [Fact]
        public void ReloadDefaultsRestoresTheTemplatesValues()
        {
            var module = m_revolution.NewDocument<Rev1280>();
            Control screen = m_revolution.Open("System Settings");
            Ui.Find<TextBox>(screen, t => t.Name == "serverPortTextBox").Text = "2525";
            // SetEditMenuState, the form handler that sets the Edit menu for the current screen,
            // is called directly before the Reload Defaults item's Enabled is read.
            Ui.Call(m_revolution.Form, "SetEditMenuState", null, EventArgs.Empty);
            Assert.True(Ui.Field<MenuItem>(m_revolution.Form, "mnuEditReloadDefaults").Enabled);

            // Reload Defaults runs on the screen that holds the edit.
            m_revolution.Click("mnuEditReloadDefaults_Click");

            // Both the module and the box on the refreshed screen return to the template's 25.
            Assert.Equal("25", module.SysSettings["EMAIL.SERVER_PORT"].MachineValue);
            Assert.Equal("25", Ui.Find<TextBox>(m_revolution.Screen, t => t.Name == "serverPortTextBox").Text);
        }

        /// <summary>Edit, Copy and Paste move text between the screen's boxes, and the pasted text is the setting's.</summary>
        [Fact]
        public void EditCopyAndPasteMoveTextBetweenTheScreensBoxes()
        {
            var module = m_revolution.NewDocument<Rev1280>();
            // The screen is cast to ContainerControl, the type CopyAndPaste takes.
            var screen = (ContainerControl)m_revolution.Open("System Settings");
            TextBox from = Ui.Field<TextBox>(screen, "accountNameTextBox"), to = Ui.Field<TextBox>(screen, "defaultSubjectTextBox");
            from.Text = "scales";
            // CopyAndPaste drives Edit, Copy and Edit, Paste between the two boxes of the screen.
            m_revolution.CopyAndPaste(screen, from, to);

            Assert.Equal("scales", to.Text);
            // The pasted text must reach the module's EMAIL.DEFAULT_SUBJECT setting, not just the
            // box.
            Assert.Equal("scales", module.SysSettings["EMAIL.DEFAULT_SUBJECT"].ToString());
        }

        /// <summary>The scale type dialog keeps a program scale, which takes no sources, when OK is pressed.</summary>
        [Fact]
        public void TheScaleTypeDialogKeepsAProgramScale()
        {
            var module = m_revolution.NewDocument<Rev1280>();
            Control screen = m_revolution.Open("Scale");
            // The modal dialog's handler picks programScales and presses OK; the double-click on
            // the scale list opens it.
            Ui.WhenShown("ScaleConfigurationForm", form =>
            {
                Ui.Field<RadioButton>(form, "programScales").Checked = true;
                Ui.Press(form, "OK");
            });
            Ui.Call(screen, "itemsList_DoubleClick", null, EventArgs.Empty);

            // Scale #1 must now be a program scale.
            Assert.Equal(ScaleData.ScaleOperatingType.ProgramScale, module.Scales.GetScaleData("#1").ScaleType);
        }

        /// <summary>
        /// Tools, Scale Wizard stores the basic settings of the scale shown; Tools, Calibration
        /// Wizard zeroes and spans it on the indicator and keeps its counts; Tools, Batching Wizard
        /// opens on the Setpoint screen.
        /// </summary>
        [Fact]
        public void TheScaleCalibrationAndBatchingWizardsRunFromTheToolsMenu()
        {
            using (var device = new StandInDevice())
            {
                var module = m_revolution.NewDocument<Rev1280>();
                ScaleData scale = module.Scales.GetScaleData("#1");
                // Scale #1 is made a load-cell scale before the wizards run on it.
                scale.ScaleType = ScaleData.ScaleOperatingType.LoadCell;
                Connect(device);
                // The zero and span commands are added to the device's ModeCommands before the
                // calibration wizard sends them.
                device.ModeCommands.Add("SC.WZERO*");
                device.ModeCommands.Add("SC.WSPAN*");
                // The counts the device reports after calibration; the module must store exactly
                // these.
                device.Seed(new[] { "SC.LC.CD#1=8000", "SC.LC.CW#1=80000" });
                // The Scale screen is open so the wizards act on the scale it shows.
                m_revolution.Open("Scale");

                // The scale wizard's handler enters a capacity of 500 and presses Finish.
                Ui.WhenShown("ScaleWizardForm", wizard =>
                {
                    Ui.Find<TextBox>(wizard, t => t.Name == "SC.CAPACITY").Text = "500";
                    Ui.Press(wizard, "Finish");
                });
                m_revolution.Click("mnuToolsScaleWizard_Click");
                Assert.Equal("500", scale["SC.CAPACITY"].MachineValue);

                // Zero, then the first TextBox Ui.Find returns gets 100, then Span, then Close so
                // the menu handler returns.
                Ui.WhenShown("CalibrationWizardForm", wizard =>
                {
                    Ui.Press(wizard, "Zero");
                    Ui.Find<TextBox>(wizard, t => true).Text = "100";
                    Ui.Press(wizard, "Span");
                    Ui.Press(wizard, "Close");
                });
                m_revolution.Click("mnuToolsCalWizard_Click");
                // Both counts read back from the device are kept on scale #1.
                Assert.Equal("8000", scale["SC.LC.CD"].MachineValue);
                Assert.Equal("80000", scale["SC.LC.CW"].MachineValue);
                // The entered 100 reaches the device as SC.WVAL#1, and the zero command carries
                // the scale's #1 suffix.
                Assert.Equal("100", device.GetValue("SC.WVAL#1"));
                Assert.Contains("SC.WZERO#1", device.Commands);

                // The batching wizard is tried from the Setpoint Definition screen.
                m_revolution.Open("Setpoint Definition");
                bool opened = false;
                // The flag is set inside the callback, and the form is closed so the menu handler
                // returns.
                Ui.WhenShown("BatchingWizardForm", wizard => { opened = true; wizard.Close(); });
                m_revolution.Click("mnuToolsBatchWizard_Click");
                Assert.True(opened);
            }
        }

        /// <summary>
        /// Comm Ports, a port set to cyleDex 2: cyleDex Configuration opens the junction box's own
        /// cyleDex module (its navigation and screens); an edit there is saved with the 1280's
        /// setup under the port's SJ#PORTn. prefix.
        /// </summary>
        [Fact]
        public void TheCyleDexConfigurationButtonOpensTheJunctionBoxModule()
        {
            m_revolution.NewDocument<Rev1280>();
            Control screen = m_revolution.Open("Comm Ports");
            // Port #1 is chosen by the Tag of its list item.
            ListView ports = Ui.Field<ListView>(screen, "lvwPorts");
            ports.Items.Cast<ListViewItem>().First(i => (string)i.Tag == "#1").Selected = true;
            ListBox input = Ui.Field<ListBox>(screen, "inputTypeList");
            // Choosing the cyleDex 2 input type is what the button's Enabled check below then
            // depends on.
            input.SelectedIndex = input.FindStringExact("cyleDex 2");
            Button configure = Ui.Field<Button>(screen, "cyledexConfigurationButton");
            Assert.True(configure.Enabled);

            // Set inside the host form's callback and checked after the click returns.
            string[] items = null;
            string shown = null;
            Ui.WhenShown("JunctionBoxHostForm", host =>
            {
                // The host form's explorer bar is the first UltraExplorerBar found; its item texts
                // are gathered across all groups.
                var bar = Ui.Find<Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar>(host, b => true);
                items = bar.Groups.SelectMany(g => g.Items).Select(i => i.Text).ToArray();
                // OnItemClicked is called by reflection with the General item, and DoEvents lets
                // the screen switch finish before the spin control is looked up.
                Ui.Call(bar, "OnItemClicked", bar.Groups.SelectMany(g => g.Items).First(i => i.Text == "General"));
                Application.DoEvents();
                NumericUpDown warmup = Ui.Find<NumericUpDown>(host, n => n.Name == "warmupSpinControl");
                // The displayed warmup value is kept as text, then 7 is entered and the host is
                // closed.
                shown = warmup?.Value.ToString();
                warmup.Value = 7;
                Ui.Press(host, "Close");
            });
            // The click handler is invoked by reflection with the button as sender.
            Ui.Call(screen, "cyledexConfigurationButton_Click", configure, EventArgs.Empty);

            Assert.Contains("Load Cells", items);
            Assert.Contains("Scales", items);
            Assert.NotNull(shown);
            // Saving the 1280 setup must record the port's cyleDex input and the junction box edit
            // under the port's SJ#PORT1. prefix.
            string saved = File.ReadAllText(m_revolution.SaveAs(Path.Combine(m_folder, "cyledex.rev")));
            Assert.Contains("EDP.INPUT#1=CYLEDEX2", saved);
            Assert.Contains("SJ#PORT1.WARMUP=7", saved);
        }

        /// <summary>
        /// Tools, Feature Flags: a flag entered there is the module's at once; with DlcEnable the
        /// Comm Ports screen offers the Digital Load Cell input.
        /// </summary>
        [Fact]
        public void TheFeatureFlagsItemTurnsOnTheDigitalLoadCellInput()
        {
            var module = m_revolution.NewDocument<Rev1280>();
            Control screen = m_revolution.Open("Comm Ports");
            // FindStringExact returns -1: the Digital Load Cell input is absent before the flag.
            Assert.Equal(-1, Ui.Field<ListBox>(screen, "inputTypeList").FindStringExact("Digital Load Cell"));

            // The fourth top-level menu is taken as Tools by its position.
            MenuItem tools = m_revolution.Form.Menu.MenuItems[3];
            Ui.WhenShown("FeatureFlagsForm", form =>
            {
                // The flag is typed and submitted, then the form is closed so the menu click
                // returns.
                Ui.Field<TextBox>(form, "featureFlagEntry").Text = "DlcEnable";
                Ui.Call(form, "submit_Click", null, EventArgs.Empty);
                form.Close();
            });
            tools.MenuItems.Cast<MenuItem>().First(m => m.Text == "Feature Flags").PerformClick();

            // The flag must be in the module's FeatureFlags at once.
            Assert.Contains("DlcEnable", module.FeatureFlags);
            // Leaving Comm Ports and reopening it lets its input list reflect the flag.
            m_revolution.Open("Scale");
            screen = m_revolution.Open("Comm Ports");
            Assert.NotEqual(-1, Ui.Field<ListBox>(screen, "inputTypeList").FindStringExact("Digital Load Cell"));
        }

        /// <summary>
        /// The module's File menu items: Generate iRite Import File writes the aliases a program
        /// includes; Import 920i File takes the chosen sections of a 920i configuration.
        /// </summary>
        [Fact]
        public void TheFileMenusIRiteImportAnd920iImportItems()
        {
            var module = m_revolution.NewDocument<Rev1280>();
            // Scale #1 is made a load-cell scale and given an alias that the include file must
            // list.
            module.Scales.GetScaleData("#1").ScaleType = ScaleData.ScaleOperatingType.LoadCell;
            module.Scales.GetScaleData("#1")["SC.ALIAS"].Value = "Hopper";
            // The first top-level menu is taken as File by its position.
            MenuItem file = m_revolution.Form.Menu.MenuItems[0];

            string include = Path.Combine(m_folder, "setup.iri");
            // The file dialog is answered with the include's path inside the temp folder.
            Ui.WhenShown("DialogForm", dialog => Ui.AnswerFileDialog(dialog, include));
            file.MenuItems.Cast<MenuItem>().First(m => m.Text == "Generate iRite Import File").PerformClick();
            string aliases = File.ReadAllText(include);
            Assert.Contains("Hopper", aliases);
            // The include must also hold the USBPRN constant in exactly this padded form.
            Assert.Contains("USBPRN    : constant string := \"USBPRN\";", aliases);

            string config920 = Path.Combine(m_folder, "scale.920");
            // The 920i file is KEY=value lines joined by CR LF; only chkFeatures is ticked below,
            // and CONSNUM and UID must arrive in GeneralFeatures.
            File.WriteAllText(config920, "HARDWARE=0,0,0,0,0,0\r\nCONSNUM=42\r\nUID=7\r\n");
            Ui.WhenShown("DialogForm", dialog => Ui.AnswerFileDialog(dialog, config920));
            // Two dialogs are queued: the file dialog first, then the import form whose Import
            // button runs.
            Ui.WhenShown("ImportFileForm", form =>
            {
                Ui.Field<CheckBox>(form, "chkFeatures").Checked = true;
                Ui.Call(form, "btnImport_Click", null, EventArgs.Empty);
            });
            file.MenuItems.Cast<MenuItem>().First(m => m.Text == "Import 920i File").PerformClick();
            Assert.Equal("42", module.GeneralFeatures["CONSNUM"].MachineValue);
            Assert.Equal("7", module.GeneralFeatures["UID"].MachineValue);
        }

        /// <summary>Firmware Versions, Refresh: the screen shows what the indicator answers to DUMPVERSIONS.</summary>
        [Fact]
        public void TheFirmwareVersionsRefreshButtonReadsTheIndicatorsVersions()
        {
            using (var device = new StandInDevice())
            {
                m_revolution.NewDocument<Rev1280>();
                Control screen = m_revolution.Open("Firmware Versions");
                RichTextBox output = Ui.Field<RichTextBox>(screen, "versionOutput");
                // Before connecting, the output does not yet hold the seeded version.
                Assert.DoesNotContain("Core 3.08.00", output.Text);
                Connect(device);
                // Seeded after Connect, so the answer is read only through Refresh.
                device.Seed(new[] { "DUMPVERSIONS=Core 3.08.00" });

                // ClickButton presses the open screen's button found by its text.
                m_revolution.ClickButton("Refresh Firmware Version Info");
                // The output may not be filled when the click returns, so Ui.Pump(50) runs up to
                // 100 times, stopping as soon as the text appears.
                for (int i = 0; i < 100 && !output.Text.Contains("Core 3.08.00"); i++)
                    Ui.Pump(50);

                // The refresh must have sent DUMPVERSIONS and shown its answer.
                Assert.Contains("DUMPVERSIONS", device.Commands);
                Assert.Contains("Core 3.08.00", output.Text);
            }
        }

        /// <summary>Table Editor: Add Table adds a table, Edit Table's dialog names it and gives it fields, Delete Table removes it.</summary>
        [Fact]
        public void TheTableEditorsButtonsAddEditAndDeleteATable()
        {
            var module = m_revolution.NewDocument<Rev1280>();
            // The module holds exactly one database; Single throws otherwise.
            var database = module.Database.Single();
            Control screen = m_revolution.Open("Table Editor");
            DataGridView tables = Ui.Field<DataGridView>(screen, "m_tableList");

            // Add Table must create one table and one grid row.
            m_revolution.ClickButton("Add Table");
            var table = database.Cast<EVTADOR.Revolution.rev1280.v308.Database.Table>().Single();
            Assert.Equal(1, tables.Rows.Count);

            // The grid's current cell picks the table that Edit Table works on.
            tables.CurrentCell = tables.Rows[0].Cells[0];
            // The dialog names the table, sets 50 records and adds one PLATE field of fixed-length
            // string type with length 12.
            Ui.WhenShown("DatabaseConfigForm", form =>
            {
                Ui.Field<TextBox>(form, "tableName").Text = "Trucks";
                Ui.Field<NumericUpDown>(form, "maxRecords").Value = 50;
                Ui.Field<DataGridView>(form, "fields").Rows.Add("PLATE", "Fixed Length String", "12");
                Ui.Press(form, "OK");
            });
            m_revolution.ClickButton("Edit Table");
            Assert.Equal("Trucks", table.TableName);
            // SchemaString begins with the 50 set as maxRecords and ends with the field name PLATE
            // and its length 12.
            Assert.Equal("50,1,PLATE,6,12", table.SchemaString);
            // The grid's second column shows the new name.
            Assert.Equal("Trucks", tables.Rows[0].Cells[1].Value);

            // Row 0 is made current again so Delete Table acts on it.
            tables.CurrentCell = tables.Rows[0].Cells[0];
            m_revolution.ClickButton("Delete Table");
            // Both the database and the grid must be empty afterwards.
            Assert.Empty(database.Cast<object>());
            Assert.Equal(0, tables.Rows.Count);
        }

        /// <summary>The Data Editor's table: one with a key and a name field, chosen in the screen's tree.</summary>
        private System.Data.DataTable OpenDataEditorTable(out Control screen)
        {
            var database = ((Rev1280)m_revolution.Indicator).Database.Single();
            // AddTable on a new document yields the single table picked next.
            database.AddTable();
            var table = database.Cast<EVTADOR.Revolution.rev1280.v308.Database.Table>().Single();
            // Callers set ItemArray on rows 0 and 1 without adding rows, so the returned DataTable
            // must already hold them.
            table.MaxRecords = 3;
            // ID then NAME: this column order is the one the export header and the DB.ADD lines
            // show.
            table.Schema.Add(new EVTADOR.Revolution.rev1280.v308.Database.DatabaseField("ID", EVTADOR.Revolution.rev1280.v308.Database.DatabaseType.DBType.LongInt));
            table.Schema.Add(new EVTADOR.Revolution.rev1280.v308.Database.DatabaseField("NAME", EVTADOR.Revolution.rev1280.v308.Database.DatabaseType.DBType.FixedString));
            screen = m_revolution.Open("Data Editor");
            // memoryList's first root has exactly one child, the new table.
            TreeView tree = Ui.Field<TreeView>(screen, "memoryList");
            TreeNode node = tree.Nodes[0].Nodes.Cast<TreeNode>().Single();
            // The tree's NodeMouseClick handler is called with a left click on that node, which
            // opens the table in the editor.
            Ui.Call(screen, "memoryList_NodeMouseClick", tree, new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 0, 0));
            return table.DataTable;
        }

        /// <summary>
        /// Data Editor, Download sends each filled record of the table to the indicator, Upload
        /// fills the table with the indicator's records, Clear All clears the indicator's table and
        /// the editor's.
        /// </summary>
        [Fact]
        public void TheDataEditorsDownloadUploadAndClearAllButtonsTalkToTheIndicator()
        {
            using (var device = new StandInDevice())
            {
                m_revolution.NewDocument<Rev1280>();
                Control screen;
                System.Data.DataTable records = OpenDataEditorTable(out screen);
                // Two of the table's rows are filled; any remaining row stays empty.
                records.Rows[0].ItemArray = new object[] { 1, "Apple" };
                records.Rows[1].ItemArray = new object[] { 2, "Pear" };
                Connect(device);

                // Download must send exactly one DB.ADD#1 per filled row, in row order, and no
                // other DB.ADD.
                m_revolution.ClickButton("Download");
                Assert.Equal(new[] { "DB.ADD#1=1,Apple", "DB.ADD#1=2,Pear" }, device.Commands.Where(c => c.StartsWith("DB.ADD")).ToArray());

                // The device answers with one record, 7 and Plum.
                device.Seed(new[] { "DB.DATA#1=7,Plum" });
                m_revolution.ClickButton("Upload");
                // The uploaded rows are read from the grid's DataSource rather than from the table
                // returned earlier.
                var grid = Ui.Field<Infragistics.Win.UltraWinGrid.UltraGrid>(screen, "fieldList");
                var uploaded = (System.Data.DataTable)grid.DataSource;
                // The upload must replace the editor's rows with the single device record.
                Assert.Equal(new object[] { 7, "Plum" }, uploaded.Rows.Cast<System.Data.DataRow>().Single().ItemArray);

                // The clear command is added to the device's ModeCommands before Clear All sends
                // it.
                device.ModeCommands.Add("DB.CLEAR#*");
                m_revolution.ClickButton("Clear All");
                Assert.Contains("DB.CLEAR#1", device.Commands);
                // After Clear All every row's first column must be null; the host's messages form
                // the failure text.
                Assert.True(((System.Data.DataTable)grid.DataSource).Rows.Cast<System.Data.DataRow>().All(r => r.IsNull(0)), string.Join(" | ", m_revolution.Messages));
            }
        }

        /// <summary>Data Editor: Export writes the table's records to a file, Clear Table empties the editor's table, Import reads the file back.</summary>
        [Fact]
        public void TheDataEditorsExportClearTableAndImportButtons()
        {
            m_revolution.NewDocument<Rev1280>();
            Control screen;
            System.Data.DataTable records = OpenDataEditorTable(out screen);
            records.Rows[0].ItemArray = new object[] { 1, "Apple" };
            // The export file is written to the temp folder and read back below.
            string file = Path.Combine(m_folder, "fruit.txt");

            Ui.WhenShown("DialogForm", dialog => Ui.AnswerFileDialog(dialog, file));
            m_revolution.ClickButton("Export");
            // The export writes a header line of column names and then one line for the single
            // filled record.
            Assert.Equal(new[] { "ID,NAME", "1,Apple" }, File.ReadAllLines(file));

            var grid = Ui.Field<Infragistics.Win.UltraWinGrid.UltraGrid>(screen, "fieldList");
            // Clear Table acts only on the editor; no device is connected in this test.
            m_revolution.ClickButton("Clear Table");
            Assert.True(((System.Data.DataTable)grid.DataSource).Rows.Cast<System.Data.DataRow>().All(r => r.IsNull(0)));

            // Two callbacks are queued: the file dialog first, then the ImportWizard, whose Import
            // is pressed.
            Ui.WhenShown("DialogForm", dialog => Ui.AnswerFileDialog(dialog, file));
            Ui.WhenShown("ImportWizard", wizard => Ui.Press(wizard, "Import"));
            m_revolution.ClickButton("Import");
            // Row 0 must again hold the exported record.
            Assert.Equal(new object[] { 1, "Apple" }, ((System.Data.DataTable)grid.DataSource).Rows[0].ItemArray);
        }

        /// <summary>12 Inch Display Editor, File, Import Widgets to Current Screen: a setup with no widgets opens the dialog and imports nothing.</summary>
        [Fact]
        public void ImportWidgetsFromASetupWithoutWidgetsImportsNothing()
        {
            var module = m_revolution.NewDocument<Rev1280>();
            // Saved straight after New, so the setup holds no widgets.
            string path = m_revolution.SaveAs(Path.Combine(m_folder, "nowidgets.rev"));
            m_revolution.Open("12 Inch Display Editor");
            bool shown = false;
            Ui.WhenShown("DialogForm", dialog => Ui.AnswerFileDialog(dialog, path));
            // The flag is set only when the import form appears, and Import is pressed on it.
            Ui.WhenShown("ImportWidgetForm", form => { shown = true; Ui.Press(form, "Import"); });
            // The item is found by its text in the first top-level menu while the 12 Inch Display
            // Editor is open.
            m_revolution.Form.Menu.MenuItems[0].MenuItems.Cast<MenuItem>().First(m => m.Text == "Import Widgets to Current Screen").PerformClick();

            // The dialog must open, yet the module must still hold no widgets.
            Assert.True(shown);
            Assert.Empty(module.Widgets);
        }

        /// <summary>7 Inch Display Editor: Delete Widget removes the selected widget from the screen and the setup.</summary>
        [Fact]
        public void TheDisplayEditorsDeleteWidgetButtonRemovesTheSelectedWidget()
        {
            var module = m_revolution.NewDocument<Rev1280>();
            Control screen = m_revolution.Open("7 Inch Display Editor");
            // One label is inserted; no widget is chosen before Delete Widget, so the inserted one
            // is the one removed.
            Ui.Call(screen, "InsertNewWidget", EVTADOR.Revolution.rev1280.v308.Display.Widgets.WidgetType.LabelWidget, new System.Drawing.Point(120, 142));
            Assert.Single(module.Widgets);

            m_revolution.ClickButton("Delete Widget");

            Assert.Empty(module.Widgets);
            // The screen's addedWidgetList combo must also be emptied.
            Assert.Equal(0, Ui.Field<ComboBox>(screen, "addedWidgetList").Items.Count);
        }

        /// <summary>
        /// The cyleDex's settings sent to the indicator: the last command goes out also when no
        /// line break follows it.
        /// </summary>
        [Fact]
        public void ACyleDexSendSendsTheLastCommandWithoutALineBreak()
        {
            using (var device = new StandInDevice())
            {
                var module = m_revolution.NewDocument<Rev1280>();
                Connect(device);
                // The junction box on #PORT1 has a cyleDex on a new document; its first scale does
                // the transmit.
                var scale = module.JunctionBoxes.GetJunctionBox("#PORT1").CyleDex.ScalesChild[0];
                // A callback that returns true for every command is passed as the error handler.
                EVTADOR.Revolution.rev1280.v308.cyleDex.DownloadErrorHandlerCallback stop = command => true;

                // The parameter text ends with SC1.NAME=Hopper and no CR LF after it;
                // TransmitParameters must return true and both values must reach the device.
                Assert.True((bool)Ui.Call(scale, "TransmitParameters", m_revolution.Comm, stop, "SC1.GRADS=5000\r\nSC1.NAME=Hopper"));

                Assert.Equal("5000", device.GetValue("SC1.GRADS"));
                Assert.Equal("Hopper", device.GetValue("SC1.NAME"));
            }
        }

        /// <summary>
        /// A cyleDex indicator whose screens were never opened is disposed.
        /// </summary>
        [Fact]
        public void ACyleDexThatWasNeverOpenedIsDisposed()
        {
            var module = m_revolution.NewDocument<Rev1280>();
            var cyleDex = module.JunctionBoxes.GetJunctionBox("#PORT1").CyleDex;

            // Dispose is called directly without any cyleDex screen having been opened.
            cyleDex.Dispose();

            // The private m_disposed flag, read by reflection, must be set.
            Assert.True(Ui.Field<bool>(cyleDex, "m_disposed"));
        }

        /// <summary>
        /// cyleDex scale calibration checks the indicator's setup first: a load cell list that is
        /// only the end of the scale's own list is a mismatch.
        /// </summary>
        [Fact]
        public void ACyleDexCalibrationFindsALoadCellListThatDiffers()
        {
            using (var device = new StandInDevice())
            {
                var module = m_revolution.NewDocument<Rev1280>();
                Connect(device);
                var cyleDex = module.JunctionBoxes.GetJunctionBox("#PORT1").CyleDex;
                // Scale 0's assignment gets calibration On and the first and second load cells of
                // the cyleDex's list.
                var assignment = cyleDex.ScaleLoadcellAssignmentChild[0];
                assignment.CalibrationType = "On";
                assignment.AddLoadCell(cyleDex.LoadcellChild[0]);
                assignment.AddLoadCell(cyleDex.LoadcellChild[1]);
                // The device reports calibration ON and two cells for scale 1.
                device.Seed(new[] { "SC1.CALTYPE=ON", "SC1.NCELLS=2" });

                // ScalesControl is built directly on the cyleDex's scales, and its current scale
                // is set by reflection without any UI selection.
                using (var scales = new EVTADOR.Revolution.rev1280.v308.cyleDex.ScalesControl(cyleDex.ScalesChild))
                {
                    Ui.SetField(scales, "m_currentScale", cyleDex.ScalesChild[0]);
                    // CheckCriticalParameters must return false, reporting the mismatch.
                    Assert.False((bool)Ui.Call(scales, "CheckCriticalParameters", m_revolution.Comm));
                }
            }
        }

        /// <summary>
        /// The cyleDex calibration wizards' Finish keeps the values the indicator reports: a value
        /// it rejects (a linear point too) keeps the scale's own, and a fraction is read with a point
        /// on a PC that writes a comma.
        /// </summary>
        [Fact]
        public void TheCyleDexCalibrationWizardsKeepTheValuesReadBackAtFinish()
        {
            using (var device = new StandInDevice())
            {
                var module = m_revolution.NewDocument<Rev1280>();
                Connect(device);
                var cyleDex = module.JunctionBoxes.GetJunctionBox("#PORT1").CyleDex;
                var scale = cyleDex.ScalesChild[0];
                // The counts the device reports for the first cyleDex scale.
                device.Seed(new[] { "SC1.CD=8000", "SC1.CW=80000" });

                // GetNewCalibration and then WriteScaleSettings are called by reflection in that
                // order on a wizard for scale index 0.
                using (var wizard = new EVTADOR.Revolution.rev1280.v308.cyleDex.CalibrationWizardForm(0, m_revolution.Comm, cyleDex.ScalesChild))
                {
                    Ui.Call(wizard, "GetNewCalibration");
                    Ui.Call(wizard, "WriteScaleSettings");
                }
                // The scale must keep the counts read from the device.
                Assert.Equal(8000, scale.ZeroCounts);
                Assert.Equal(80000, scale.SpanCounts);

                // WVAL answers 12.5, and Range(1, 5) adds W and V lines for points 1 through 5,
                // each 0, so eleven lines are seeded.
                device.Seed(new[] { "SC1.WVAL=12.5" }.Concat(Enumerable.Range(1, 5).SelectMany(i => new[] { "SC1.WLIN.W" + i + "=0", "SC1.WLIN.V" + i + "=0" })));
                var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
                // de-DE writes a comma as its decimal separator; the wizard must still read 12.5
                // from the device.
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                try
                {
                    using (var wizard = new EVTADOR.Revolution.rev1280.v308.cyleDex.TempZeroCalibrationWizard(0, m_revolution.Comm, cyleDex.ScalesChild))
                        Ui.Call(wizard, "wizardWorksControl1_FinishButtonClick", null, null);
                }
                finally
                {
                    // Restored in finally, so later tests keep the runner's culture even if Finish
                    // throws.
                    System.Threading.Thread.CurrentThread.CurrentCulture = culture;
                }
                Assert.Equal(12.5, scale.WeightValue);

                // Point 5's V and W answer ?? and W1 answers 100: LinearValue5 must stay "0" and
                // LinearCounts1 must become "100".
                device.Seed(new[] { "SC1.WLIN.V5=??", "SC1.WLIN.W5=??", "SC1.WLIN.W1=100" });
                using (var wizard = new EVTADOR.Revolution.rev1280.v308.cyleDex.MultiCalibrationWizard(0, m_revolution.Comm, cyleDex.ScalesChild))
                    Ui.Call(wizard, "wizardWorksControl1_FinishButtonClick", null, null);
                Assert.Equal("0", scale.LinearValue5);
                Assert.Equal("100", scale.LinearCounts1);
            }
        }

        /// <summary>
        /// 12 Inch Display Editor: after a second line is turned vertical, clicking the first,
        /// horizontal line shows its Width editable and its Height read-only.
        /// </summary>
        [Fact]
        public void ClickingOrPickingAWidgetShowsItAndAHorizontalLineAfterAVerticalOneKeepsItsWidthEditable()
        {
            m_revolution.NewDocument<Rev1280>();
            Control screen = m_revolution.Open("12 Inch Display Editor");
            // addedWidgetList lists the screen's widgets in the order they were inserted.
            ComboBox added = Ui.Field<ComboBox>(screen, "addedWidgetList");
            Ui.Call(screen, "InsertNewWidget", WidgetType.LineWidget, new System.Drawing.Point(120, 142));
            Ui.Call(screen, "InsertNewWidget", WidgetType.LineWidget, new System.Drawing.Point(120, 242));
            // The two lines, first and second inserted.
            var lines = added.Items.Cast<LineWidget>().ToArray();
            // The lines are moved apart, and the second gets Orientation 2 as the summary's
            // vertical line.
            lines[0].Left = 100;
            lines[1].Left = 300;
            lines[1].Orientation = 2;

            // A left MouseDown 20 past the first line's DrawBounds X, on its top edge, must pick
            // that line.
            Ui.Call(screen, "displayEditor_MouseDown", Ui.Field<PictureBox>(screen, "displayEditor"),
                    new MouseEventArgs(MouseButtons.Left, 1, lines[0].DrawBounds.X + 20, lines[0].DrawBounds.Y, 0));

            // The picked widget must be the one shown in the property grid.
            Assert.Same(lines[0], Ui.Field<PropertyGrid>(screen, "propertyGrid").SelectedObject);
            // Read through TypeDescriptor, as the PropertyGrid reads them, so read-only state
            // comes from the widget's property descriptors.
            var properties = System.ComponentModel.TypeDescriptor.GetProperties(lines[0]);
            Assert.False(properties["Width"].IsReadOnly);
            Assert.True(properties["Height"].IsReadOnly);

            // A label is added and moved to Left 300, then clicked 2 inside its bounds so the grid
            // must show it.
            Ui.Call(screen, "InsertNewWidget", WidgetType.LabelWidget, new System.Drawing.Point(120, 342));
            var label = added.Items.OfType<LabelWidget>().Single();
            label.Left = 300;
            Ui.Call(screen, "displayEditor_MouseDown", Ui.Field<PictureBox>(screen, "displayEditor"),
                    new MouseEventArgs(MouseButtons.Left, 1, label.DrawBounds.X + 2, label.DrawBounds.Y + 2, 0));
            Assert.Same(label, Ui.Field<PropertyGrid>(screen, "propertyGrid").SelectedObject);

            // After the vertical line's Width changes, choosing the first line in the combo must
            // select it in the grid with Width still editable.
            lines[1].Width = 1;
            added.SelectedItem = lines[0];
            Assert.Same(lines[0], Ui.Field<PropertyGrid>(screen, "propertyGrid").SelectedObject);
            Assert.False(properties["Width"].IsReadOnly);
        }
    }
}
