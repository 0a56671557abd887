using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using IndicatorStandIn;
using Revolution.Testing;
using Xunit;
using Rev820 = EVTADOR.Revolution.rev820.v314.Indicator;

namespace rev820.Tests
{
    /// <summary>
    /// The module's jobs, each run through Revolution's own menu handlers with MainForm open under
    /// Xvfb and the module loaded from the program folder; the indicator is the stand-in.
    /// </summary>
    [Collection("Revolution")]
    public class JobTests : IDisposable
    {
        /// <summary>
        /// Given to RevolutionApp, and expected both as the template's ChildDLL and in the saved
        /// file's ChildAssembly element.
        /// </summary>
        internal const string Dll = "rev820.v314.dll";
        /// <summary>
        /// Built per test instance, and xUnit makes a new instance for each test, so every test
        /// starts with its own main form, disposed in Dispose.
        /// </summary>
        private readonly RevolutionApp m_revolution = new RevolutionApp(Dll);
        /// <summary>
        /// Only the path is built here; the constructor creates the folder.
        /// </summary>
        private readonly string m_folder = Path.Combine(Path.GetTempPath(), "rev820-" + Path.GetRandomFileName());

        public JobTests()
        {
            Directory.CreateDirectory(m_folder);
        }

        public void Dispose()
        {
            // The app is disposed before the folder is deleted.
            m_revolution.Dispose();
            Directory.Delete(m_folder, true);
        }

        /// <summary>
        /// The version is set before connecting because Connect checks the VERSION answer against
        /// the template's pattern; the device is returned so calls can be chained.
        /// </summary>
        private StandInDevice Connect(StandInDevice device)
        {
            device.Version = "3.14.00";
            m_revolution.Connect(device);
            return device;
        }

        /// <summary>
        /// File, New: the model picker reads the template's header in the program folder (as
        /// SelectIndicatorForm does), lists the model when its ChildDLL is there, and OK loads it.
        /// </summary>
        [Fact]
        public void FileNewListsThe820InThePickerAndLoadsItsNavigationAndFirstScreen()
        {
            var template = new System.Xml.XmlDocument();
            template.Load(Path.Combine(RevolutionApp.ProgramFolder, "820std.v314.xml"));
            using (var picker = (Form)Activator.CreateInstance(m_revolution.Form.GetType().Assembly.GetType("EVTADOR.Revolution.SelectIndicatorForm")))
            {
                Func<string, string, string> read = (path, attribute) => (string)Ui.Call(picker, "ExtractXMLValue", template, path, attribute);
                Assert.Equal(new[] { "820", "820", "3.14", "VERSION", "3.14", Dll },
                             new[] { read("//Revolution/ModelNbr", "Number"), read("//Revolution/ModelName", "Name"), read("//Revolution/ModelRev", "Version"),
                                     read("//Revolution/VerifyCommand", "Value"), read("//Revolution/VerifyPattern", "Value"), read("//Revolution/ChildDLL", "Name") });
                // Uses the template's own ChildDLL value, so the file that must exist is the one
                // the template names.
                Assert.True(File.Exists(Path.Combine(RevolutionApp.ProgramFolder, read("//Revolution/ChildDLL", "Name"))));
            }

            var module = m_revolution.NewDocument<Rev820>();

            Assert.Equal("820", module.IndicatorName);
            // Group titles and item texts are compared in display order.
            Assert.Equal(new[] { "Indicator", "Scale", "Base Configuration", "Stream Formatting", "Ticket Formatting", "Setpoints" },
                         m_revolution.ExplorerBar.Groups.Select(g => g.Text).ToArray());
            Assert.Equal(new[] { "Indicator Info", "Audit Trail Info", "Scale", "Program", "Comm Ports", "Digital I/O", "Analog Outputs", "Stream Editor",
                                 "Ticket Information", "Ticket Editor", "Setpoint Definition", "Prompts" },
                         m_revolution.NavigationItems.Select(i => i.Text).ToArray());
            Assert.Equal("IndicatorInfoControl", m_revolution.Screen.GetType().Name);
            // The first ListView found on the Info screen has the model name in the second column
            // of its first row.
            Assert.Equal("820", Ui.Find<ListView>(m_revolution.Screen, l => true).Items[0].SubItems[1].Text);
        }

        /// <summary>
        /// Each pair holds the navigation text and the type name of the control it must open.
        /// </summary>
        private static readonly string[][] SCREENS =
        {
            new[] { "Audit Trail Info", "AuditControl" }, new[] { "Scale", "ScalesControl" }, new[] { "Program", "GeneralControl" },
            new[] { "Comm Ports", "CommControl" }, new[] { "Digital I/O", "DigIOControl" }, new[] { "Analog Outputs", "AnalogControl" },
            new[] { "Stream Editor", "StreamControl" }, new[] { "Ticket Information", "TktInfoControl" }, new[] { "Ticket Editor", "TicketEditorControl" },
            new[] { "Setpoint Definition", "SetpointsControl" }, new[] { "Prompts", "PromptsControl" }, new[] { "Indicator Info", "IndicatorInfoControl" },
        };

        /// <summary>The InterfaceHandler feature a navigation item stands for (its item ID).</summary>
        private string FeatureOf(string itemText)
        {
            // Reads the navigation item's ID field and turns it into the name of the
            // IndicatorFeature member with that value; Enum.GetName gives null for an ID with no
            // member.
            int id = Ui.Field<int>(m_revolution.NavigationItems.First(i => i.Text == itemText), "ID");
            // The menu entries below are matched against this name through their Tag.
            return Enum.GetName(typeof(EVTADOR.Revolution.rev820.v314.InterfaceHandler.IndicatorFeature), id);
        }

        /// <summary>Every navigation item opens its screen, and the Navigation menu and Go To open the same ones.</summary>
        [Fact]
        public void EveryScreenOpensFromTheNavigationAndFromGoTo()
        {
            m_revolution.NewDocument<Rev820>();
            foreach (string[] pair in SCREENS)
            {
                string item = pair[0], screen = pair[1];
                // Steps to another screen first, Scale when the target is Indicator Info, so the
                // open below is a real switch.
                m_revolution.Open(item == "Indicator Info" ? "Scale" : "Indicator Info");
                Assert.Equal(screen, m_revolution.Open(item).GetType().Name);
                // The shown screen must be the only control named ChildControl on the main form,
                // so the old screen was replaced rather than kept beside it.
                Assert.Same(m_revolution.Screen, m_revolution.Form.Controls.Find("ChildControl", true).Single());

                m_revolution.Open(item == "Indicator Info" ? "Scale" : "Indicator Info");
                // Entries with no Tag or an int Tag are skipped; the rest are matched by the Tag's
                // text against the item's feature name, and First throws when none matches.
                MenuItem entry = m_revolution.NavigationMenu.MenuItems.Cast<MenuItem>().Where(e => e.Tag != null && !(e.Tag is int))
                                             .First(e => e.Tag.ToString() == FeatureOf(item));
                entry.PerformClick();
                Assert.Equal(screen, m_revolution.Screen.GetType().Name);
            }
            // Go To names the Digital I/O screen "Digital Inputs".
            foreach (string[] pair in SCREENS.Where(p => p[0] != "Audit Trail Info"))
            {
                m_revolution.Open(pair[0] == "Indicator Info" ? "Scale" : "Indicator Info");
                // Go To is checked from another screen, with the Digital I/O name mapped as the
                // comment above says.
                Assert.Equal(pair[1], m_revolution.GoTo(pair[0] == "Digital I/O" ? "Digital Inputs" : pair[0]).GetType().Name);
            }
        }

        /// <summary>
        /// Scale, Configure Scale Type (the scale list's menu): a load cell scale on A/D channel 1;
        /// the screen then shows the template's values for it.
        /// </summary>
        /// <summary>
        /// Scale, Configure Scale Type (the scale list's menu) for scale #1, chosen in the list: a
        /// load cell scale on A/D channel 1.
        /// </summary>
        private Control ConfigureLoadCellScale()
        {
            Control screen = m_revolution.Open("Scale");
            // Scale rows are found by their Tag, "#1", not by their position in the list.
            Ui.Find<ListView>(screen, "itemsList").Items.Cast<ListViewItem>().First(i => (string)i.Tag == "#1").Selected = true;
            // The configuration dialog appears during the menu handler below, so its handler is
            // set first. It chooses load cell channels, selects A/D #1, adds it through the Add
            // button's handler, and presses OK.
            Ui.WhenShown("ScaleConfigurationForm", form =>
            {
                Ui.Find<RadioButton>(form, "loadCellChannels").Checked = true;
                Ui.Find<ListView>(form, "sourcesList").Items.Cast<ListViewItem>().First(i => i.Text == "Load Cell A/D #1").Selected = true;
                Ui.Call(form, "addButton_Click", null, EventArgs.Empty);
                Ui.Press(form, "OK");
            });
            // Calls the screen's own menu handler directly, with no sender.
            Ui.Call(screen, "configureScaleTypeMenuItem_Click", null, EventArgs.Empty);
            return screen;
        }

        /// <summary>
        /// Each screen shows the template's values, and an edit made there is kept when the screen
        /// is left and opened again; the document counts as changed.
        /// </summary>
        [Fact]
        public void EachScreenShowsTheTemplatesValuesAndKeepsAnEdit()
        {
            var module = m_revolution.NewDocument<Rev820>();
            Assert.False(module.IsDirty);
            

            Control screen = ConfigureLoadCellScale();
            // After the dialog, the row's text carries the scale type and the setup's SC.SRC for
            // #1 is A,1.
            Assert.Equal("Scale #1 [LoadCell]", Ui.Find<ListView>(screen, "itemsList").SelectedItems[0].Text);
            Assert.Equal("A,1", module.Scales.GetScaleData("#1")["SC.SRC"].ToString());
            // The template's values for a load cell scale then show on the screen.
            Assert.Equal("10000", Ui.Find<TextBox>(screen, "txtGraduations").Text);
            Assert.Equal("Both", Ui.Find<ListBox>(screen, "tareFunctionList").Text);
            // An edit on the Scale screen is enough to mark the document changed.
            Ui.Find<TextBox>(screen, "txtGraduations").Text = "5000";
            Assert.True(module.IsDirty);

            screen = m_revolution.Open("Comm Ports");
            Assert.Equal("9600", Ui.Find<ListBox>(screen, "baudRateList").Text);
            // SelectedItem picks the 19200 entry, which must be one of the list's items.
            Ui.Find<ListBox>(screen, "baudRateList").SelectedItem = "19200";

            screen = m_revolution.Open("Analog Outputs");
            Assert.Equal("10000", Ui.Find<TextBox>(screen, "txtMax").Text);
            Ui.Find<TextBox>(screen, "txtMax").Text = "500";

            screen = m_revolution.Open("Prompts");
            Ui.Find<TextBox>(screen, "promptEntry0").Text = "Load truck";

            screen = m_revolution.Open("Program");
            // The Program screen's features sit in a grid: rows are found by the name in their
            // first cell, and the value is in the second.
            DataGridView grid = Ui.Find<DataGridView>(screen, g => true);
            DataGridViewRow uid = grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == "UID");
            Assert.Equal("1", uid.Cells[1].Value);
            // Writing the cell's Value edits the setting, which is later read back through
            // GeneralFeatures.
            uid.Cells[1].Value = "42";

            // Passes through Indicator Info so the Scale screen is opened again before the edits
            // are read back.
            m_revolution.Open("Indicator Info");
            screen = m_revolution.Open("Scale");
            // Scale #1 is chosen again before its fields are read.
            Ui.Find<ListView>(screen, "itemsList").Items.Cast<ListViewItem>().First(i => (string)i.Tag == "#1").Selected = true;
            Assert.Equal("5000", Ui.Find<TextBox>(screen, "txtGraduations").Text);
            Assert.Equal("19200", Ui.Find<ListBox>(m_revolution.Open("Comm Ports"), "baudRateList").Text);
            Assert.Equal("500", Ui.Find<TextBox>(m_revolution.Open("Analog Outputs"), "txtMax").Text);
            Assert.Equal("Load truck", Ui.Find<TextBox>(m_revolution.Open("Prompts"), "promptEntry0").Text);
            // The grid edit reached the setup as UID 42.
            Assert.Equal("42", module.GeneralFeatures["UID"].ToString());
            // The baud list's choice is stored on comm port #1's EDP.BAUD as its machine value.
            Assert.Equal("19200", module.CommPorts.GetCommPort("#1")["EDP.BAUD"].MachineValue);
        }

        /// <summary>
        /// Save As writes the setup with its ConfigHash; Open reads it back unchanged, and a file
        /// whose Config text was changed is refused; Import takes another file's values.
        /// </summary>
        [Fact]
        public void SaveAndOpenRoundTripTheSetupAndImportTakesAnotherFilesValues()
        {
            var module = m_revolution.NewDocument<Rev820>();
            // Edits are made straight on the module, with no screen involved.
            module.GeneralFeatures["UID"].Value = "42";
            module.Prompts["PROMPT#3"].Value = "Load truck";
            module.Setpoints.GetSetpoint(2).ChangeSetpointKind("NET");
            // SaveAs returns the path it wrote, which is used for reading and reopening.
            string path = m_revolution.SaveAs(Path.Combine(m_folder, "setup.rev"));

            string saved = File.ReadAllText(path);
            // The file names the module assembly it belongs to.
            Assert.Contains("<ChildAssembly value=\"rev820.v314.dll\"", saved);
            Assert.Contains("<ConfigHash value=", saved);
            Assert.Contains("UID=42", saved);
            // Setpoint 2's kind is saved with the setpoint number appended, as SP.KIND#2.
            Assert.Contains("SP.KIND#2=NET", saved);
            Assert.False(module.IsDirty);
            // Removing " - " lets the title check ignore the separator between the application
            // name and the file name.
            Assert.Equal("Revolution setup.rev", m_revolution.Form.Text.Replace(" - ", " "));

            m_revolution.Click("mnuFileClose_Click");
            // Close leaves no document, so the Open below starts from none.
            Assert.Null(m_revolution.Indicator);
            m_revolution.OpenFile(path);
            module = (Rev820)m_revolution.Indicator;
            Assert.Equal("42", module.GeneralFeatures["UID"].ToString());
            Assert.Equal("Load truck", module.Prompts["PROMPT#3"].ToString());
            // SP.KIND is a SerialCommandList, and its MachineValue is the code saved in the file.
            Assert.Equal("NET", ((EVTADOR.Revolution.rev820.v314.Base.SerialCommandList)module.Setpoints.GetSetpoint(2)["SP.KIND"]).MachineValue);
            Assert.False(module.IsDirty);

            string tampered = Path.Combine(m_folder, "tampered.rev");
            // One value is changed in the saved text without a new ConfigHash, so Load refuses the
            // file and returns false.
            File.WriteAllText(tampered, saved.Replace("UID=42", "UID=43"));
            Assert.False(module.Load(tampered));

            m_revolution.Click("mnuFileClose_Click");
            m_revolution.NewDocument<Rev820>();
            // Import into a new document takes the file's values and leaves the document marked as
            // changed.
            m_revolution.ImportFile(path);
            module = (Rev820)m_revolution.Indicator;
            Assert.Equal("42", module.GeneralFeatures["UID"].ToString());
            Assert.True(module.IsDirty);
        }

        /// <summary>After an import, Save writes the imported file and reports success.</summary>
        [Fact]
        public void SaveAfterAnImportWritesTheImportedFile()
        {
            m_revolution.NewDocument<Rev820>();
            // Saves an untouched new setup, then closes it, so the file can be imported into a
            // second document.
            string path = m_revolution.SaveAs(Path.Combine(m_folder, "setup.rev"));
            m_revolution.Click("mnuFileClose_Click");
            var module = m_revolution.NewDocument<Rev820>();
            m_revolution.ImportFile(path);
            // Edited after the import so the file written by Save can be told apart from the
            // imported one.
            module.GeneralFeatures["UID"].Value = "43";

            // Save, not Save As, writes to the imported file's path, as the file's text shows, and
            // returns true for success.
            Assert.True(module.Save());
            Assert.Contains("UID=43", File.ReadAllText(path));
        }

        /// <summary>
        /// Connect verifies the indicator (VERSION against the template's pattern) and reads its
        /// firmware; the configuration-mode check (KNIX) lets a section through when the indicator
        /// takes KNIX and stops it when the indicator refuses it.
        /// </summary>
        [Fact]
        public void ConnectVerifiesTheIndicatorAndTheConfigModeCheckGuardsASend()
        {
            using (var device = new StandInDevice())
            {
                var module = m_revolution.NewDocument<Rev820>();
                // A prompt is set so the Prompts screen's section has a setting to send.
                module.Prompts["PROMPT#1"].Value = "Load truck";
                Connect(device);
                Assert.Equal("3.14.00", module.FirmwareRevision);
                Assert.Contains("VERSION", device.Commands);

                m_revolution.Open("Prompts");
                Assert.False(((IIndicator)module).IsInConfigMode(m_revolution.Comm));
                device.ModeCommands.Remove("KNIX");
                Assert.True(((IIndicator)module).IsInConfigMode(m_revolution.Comm));
                m_revolution.Click("mnuCommDownloadSection_Click");
                Assert.Null(device.GetValue("PROMPT#1"));
                Assert.NotEmpty(m_revolution.Messages);
            }
        }

        /// <summary>Get configuration: the indicator's DUMPALL fills the setup and the open screen shows it.</summary>
        [Fact]
        public void GetConfigurationLoadsTheIndicatorsDumpIntoTheScreens()
        {
            using (var device = new StandInDevice())
            {
                var module = m_revolution.NewDocument<Rev820>();
                Connect(device);
                // Seeded after Connect, these are the lines the dump returns; SETPOINT=3 opens the
                // block that SP.KIND and SP.VALUE belong to.
                device.Seed(new[] { "UID=7", "SC.SRC#1=A,1", "SC.GRADS#1=2500", "EDP.BAUD#2=19200", "SETPOINT=3", "SP.KIND=GROSS", "SP.VALUE=150", "HARDWARE=0,0,0", "PROMPT#2=Add water" });
                // The Scale screen stays open during the read, so it has to show the new values
                // afterwards.
                Control screen = m_revolution.Open("Scale");

                m_revolution.Click("mnuCommUpload_Click");

                // The messages are joined into the failure text, so a failed read shows what the
                // host reported.
                Assert.True(m_revolution.Messages.Count == 0, string.Join(" | ", m_revolution.Messages));
                Assert.Equal("7", module.GeneralFeatures["UID"].ToString());
                Assert.Equal("19200", module.CommPorts.GetCommPort("#2")["EDP.BAUD"].MachineValue);
                Assert.Equal("GROSS", ((EVTADOR.Revolution.rev820.v314.Base.SerialCommandList)module.Setpoints.GetSetpoint(3)["SP.KIND"]).MachineValue);
                Assert.Equal("150", module.Setpoints.GetSetpoint(3)["SP.VALUE"].ToString());
                Assert.Equal("Add water", module.Prompts["PROMPT#2"].ToString());
                ListViewItem scale1 = Ui.Find<ListView>(m_revolution.Screen, "itemsList").Items.Cast<ListViewItem>().First(i => (string)i.Tag == "#1");
                scale1.Selected = true;
                // SC.SRC#1=A,1 from the dump makes scale 1 a load cell scale in the list.
                Assert.Equal("Scale #1 [LoadCell]", scale1.Text);
                Assert.Equal("2500", Ui.Find<TextBox>(m_revolution.Screen, "txtGraduations").Text);
                // Values read from the indicator leave the setup unchanged.
                Assert.False(module.IsDirty);
            }
        }

        /// <summary>
        /// Send configuration: the download form sends every setting of the chosen sections, then
        /// the module's closing commands (the junction box download of a cyleDex port).
        /// </summary>
        [Fact]
        public void SendConfigurationSendsEverySettingThenTheClosingCommands()
        {
            using (var device = new StandInDevice())
            {
                var module = m_revolution.NewDocument<Rev820>();
                module.GeneralFeatures["UID"].Value = "42";
                // Convert takes CRLF-separated name=value lines into the setup; here scale 1 gets
                // source A,1 and scale 2 the total source T,1 that the order check below looks
                // for.
                module.Convert("SC.SRC#1=A,1\r\nSC.SRC#2=T,1\r\n");
                module.Scales.GetScaleData("#1")["SC.ALIAS"].Value = "Hopper";
                // Port 3's input is set to cyleDex; it is sent upper-cased and ends the download
                // with SJ.DOWNLOAD#3.
                module.CommPorts.GetCommPort("#3")["EDP.INPUT"].Value = "cyleDex";
                module.Setpoints.GetSetpoint(1).ChangeSetpointKind("GROSS");
                Connect(device);
                device.Seed(new[] { "HARDWARE=0,17,0" });
                device.ModeCommands.Add("SJ.DOWNLOAD*");

                Ui.WhenShown("DownloadForm", form =>
                {
                    // The three section boxes are the form's own fields and are ticked directly
                    // before Begin's handler runs.
                    foreach (string section in new[] { "chkStandard", "chkTicketFormats", "chkSetpoints" })
                        Ui.Field<CheckBox>(form, section).Checked = true;
                    Ui.Call(form, "btnBegin_Click", null, EventArgs.Empty);
                    // The status is checked inside the handler, while the form is still open.
                    Assert.Equal("Download Complete", Ui.Field<Label>(form, "lblSending").Text);
                    Ui.Call(form, "btnClose_Click", null, EventArgs.Empty);
                });
                m_revolution.Click("mnuCommDownload_Click");

                Assert.Equal("42", device.GetValue("UID"));
                Assert.Equal("A,1", device.GetValue("SC.SRC#1"));
                Assert.Equal("Hopper", device.GetValue("SC.ALIAS#1"));
                Assert.Equal("CYLEDEX", device.GetValue("EDP.INPUT#3"));
                // ALG.SOURCE#4 is sent although no analog output was edited, so the standard
                // section covers outputs that were left untouched.
                Assert.NotNull(device.GetValue("ALG.SOURCE#4"));
                Assert.Equal("GROSS", device.GetValue("SP.KIND#1"));
                Assert.NotNull(device.GetValue("GFMT.PORT"));
                // Commands are trimmed before positions are compared.
                string[] sent = device.Commands.Select(c => c.Trim()).ToArray();
                // The scales first clear the cyleDex ports' routing and every source, then set the
                // plain scales' sources before the totals'.
                int cleared = Array.IndexOf(sent, "SC.SRC#2=NONE"), loadCell = Array.IndexOf(sent, "SC.SRC#1=A,1"), total = Array.IndexOf(sent, "SC.SRC#2=T,1");
                // The cyleDex routing reset comes before the cleared source, which comes before
                // the load cell source, which comes before the total; the first twenty commands
                // are printed on failure.
                Assert.True(Array.IndexOf(sent, "EDP.INPUT#4=CMD") < cleared && cleared < loadCell && loadCell < total, string.Join(" ", sent.Take(20)));
                // The junction box download is the very last command sent.
                Assert.Equal("SJ.DOWNLOAD#3", sent.Last());
                Assert.True(m_revolution.Messages.Count == 0, string.Join(" | ", m_revolution.Messages));
            }
        }

        /// <summary>Send Section and Get Section move just the open screen's settings (the analog output shown).</summary>
        [Fact]
        public void SendAndGetSectionMoveTheOpenScreensSettings()
        {
            using (var device = new StandInDevice())
            {
                var module = m_revolution.NewDocument<Rev820>();
                // Output #2's ALG.MAX is set to 500 directly on the module.
                module.AnalogOutputs.GetAnalogOut("#2")["ALG.MAX"].Value = 500;
                module.Prompts["PROMPT#1"].Value = "Load truck";
                Connect(device);
                device.Seed(new[] { "HARDWARE=0,04,0" });
                // The Analog Outputs screen shows output #2, the one its section send covers.
                m_revolution.Open("Analog Outputs");

                m_revolution.Click("mnuCommDownloadSection_Click");
                // Output 4 and the prompts stay unsent, so the section covered the shown output
                // alone.
                Assert.Equal("500", device.GetValue("ALG.MAX#2"));
                Assert.Null(device.GetValue("ALG.MAX#4"));
                Assert.Null(device.GetValue("PROMPT#1"));

                device.Seed(new[] { "ALG.MAX#2=750" });
                m_revolution.Click("mnuCommUploadSection_Click");
                // The read updates both the box on screen and the setting behind it.
                Assert.Equal("750", Ui.Find<TextBox>(m_revolution.Screen, "txtMax").Text);
                Assert.Equal("750", module.AnalogOutputs.GetAnalogOut("#2")["ALG.MAX"].ToString());
            }
        }

        /// <summary>
        /// Print covers every section of the setup, Print Section the screen shown, as the printing
        /// library's page renderer asks them for their text.
        /// </summary>
        [Fact]
        public void PrintCoversTheSetupAndPrintSectionTheScreenShown()
        {
            var module = m_revolution.NewDocument<Rev820>();
            module.Prompts["PROMPT#1"].Value = "Load truck";
            module.CommPorts.GetCommPort("#2")["EDP.BAUD"].Value = "19200";
            // The print controller comes from the test helper, as the page renderer would supply
            // it.
            IPrintController pc = RevolutionApp.PrintDocumentOf((IChildPrint)module);

            string all = ((IChildPrint)module).GetPrintData(pc);
            // Headings from every section, plus the edited prompt and baud, must appear in the
            // full text.
            foreach (string text in new[] { "Scales Configuration", "Features", "Digital I/O", "Analog Output Configuration", "Comm Port Configuration",
                                            "cyleDex Junction Box Configuration", "Setpoint Configuration", "Load truck", "19200" })
                Assert.Contains(text, all);

            // The Comm Ports section has the edited baud but none of the prompts.
            string section = ((IChildPrint)m_revolution.Open("Comm Ports")).GetPrintData(pc);
            Assert.Contains("19200", section);
            Assert.DoesNotContain("Load truck", section);
        }

        /// <summary>Edit, Reload Defaults puts the screen's settings back to the template's defaults; Edit, Copy and Paste move text between its boxes.</summary>
        [Fact]
        public void ReloadDefaultsRestoresTheTemplatesValuesAndCopyPasteMovesText()
        {
            var module = m_revolution.NewDocument<Rev820>();
            var screen = (ContainerControl)m_revolution.Open("Prompts");
            TextBox from = Ui.Find<TextBox>(screen, "promptEntry0"), to = Ui.Find<TextBox>(screen, "promptEntry1");
            from.Text = "Tare";
            m_revolution.CopyAndPaste(screen, from, to);
            Assert.Equal("Tare", to.Text);
            // promptEntry1 edits PROMPT#2: the boxes count from zero, the parameters from 1.
            Assert.Equal("Tare", module.Prompts["PROMPT#2"].ToString());

            // The Edit menu's state is refreshed by hand before checking that Reload Defaults is
            // enabled.
            Ui.Call(m_revolution.Form, "SetEditMenuState", null, EventArgs.Empty);
            Assert.True(Ui.Field<MenuItem>(m_revolution.Form, "mnuEditReloadDefaults").Enabled);
            m_revolution.Click("mnuEditReloadDefaults_Click");
            // The 820 template's prompts are empty, so both the settings and the two boxes go back
            // to empty.
            Assert.Equal("", module.Prompts["PROMPT#1"].ToString());
            Assert.Equal("", Ui.Find<TextBox>(m_revolution.Screen, "promptEntry0").Text);
            Assert.Equal("", Ui.Find<TextBox>(m_revolution.Screen, "promptEntry1").Text);
        }

        /// <summary>
        /// Tools, Scale Wizard sets the shown scale's graduations and formats; Tools, Calibration
        /// Wizard zeroes and spans it on the indicator and keeps its counts; Tools, Batching Wizard
        /// builds setpoints on the Setpoint screen.
        /// </summary>
        [Fact]
        public void TheScaleCalibrationAndBatchingWizardsRunFromTheToolsMenu()
        {
            using (var device = new StandInDevice())
            {
                var module = m_revolution.NewDocument<Rev820>();
                // Scale #1's data is held to read the wizards' results from.
                var scale = module.Scales.GetScaleData("#1");
                ConfigureLoadCellScale();

                Ui.WhenShown("ScaleWizardForm", wizard =>
                {
                    // Three Next presses reach the capacity page; capacity 5000 counted by 5 gives
                    // 5000 / 5 = 1000 graduations, checked below.
                    for (int step = 0; step < 3; step++)
                        Ui.Press(wizard, "Next >");
                    Ui.Find<TextBox>(wizard, "txtCapacity").Text = "5000";
                    Ui.Find<ComboBox>(wizard, "cboCountBy").SelectedItem = "5";
                    // The last button's label changes, so its current text, with the & accelerator
                    // removed, is what gets pressed.
                    for (int step = 0; step < 3; step++)
                        Ui.Press(wizard, Ui.Find<Button>(wizard, "btnNext").Text.Replace("&", ""));
                });
                m_revolution.Click("mnuToolsScaleWizard_Click");
                Assert.Equal("1000", scale["SC.GRADS"].ToString());
                Assert.Equal("5", scale["SC.PRI.DSPDIV"].ToString());
                Assert.Equal("1000", Ui.Find<TextBox>(m_revolution.Screen, "txtGraduations").Text);

                Connect(device);
                device.ModeCommands.Add("SC.WZERO*");
                device.ModeCommands.Add("SC.WSPAN*");
                // Seeds the counts and the test weight the wizard reads for scale 1, with every
                // linearization point at zero.
                device.Seed(new[] { "SC.LC.CD#1=8000", "SC.LC.CW#1=80000", "SC.LC.CZ#1=8000", "SC.WVAL#1=10000" });
                device.Seed(Enumerable.Range(1, 5).SelectMany(i => new[] { "SC.WLIN.F" + i + "#1=0", "SC.WLIN.V" + i + "#1=0" }));
                Ui.WhenShown("CalibrationWizardForm", wizard =>
                {
                    Ui.Press(wizard, "Next >");
                    Ui.Press(wizard, "Next >");
                    // The wizard takes a test weight of 100, then zeroes and spans the scale
                    // through its own button handlers.
                    Ui.Find<TextBox>(wizard, "txtTestWeight").Text = "100";
                    Ui.Press(wizard, "Next >");
                    Ui.Call(wizard, "btnCalZero_Click", null, EventArgs.Empty);
                    Ui.Press(wizard, "Next >");
                    Ui.Call(wizard, "btnCalSpan_Click", null, EventArgs.Empty);
                    Ui.Press(wizard, "Next >");
                    Ui.Press(wizard, Ui.Find<Button>(wizard, "btnNext").Text.Replace("&", ""));
                });
                m_revolution.Click("mnuToolsCalWizard_Click");
                // The entered test weight is sent as SC.WVAL#1, replacing the seeded 10000.
                Assert.Equal("100", device.GetValue("SC.WVAL#1"));
                Assert.Contains("SC.WZERO#1", device.Commands);
                Assert.Contains("SC.WSPAN#1", device.Commands);
                Assert.Equal("8000", scale["SC.LC.CD"].ToString());
                Assert.Equal("80000", scale["SC.LC.CW"].ToString());

                m_revolution.Open("Setpoint Definition");
                Ui.WhenShown("BatchingWizardForm", wizard =>
                {
                    Ui.Find<CheckBox>(wizard, "chkGenerateNames").Checked = true;
                    // Stops early once the wizard closes, after at most six presses.
                    for (int step = 0; step < 6 && wizard.Visible; step++)
                        Ui.Press(wizard, Ui.Find<Button>(wizard, "btnNext").Text.Replace("&", ""));
                });
                m_revolution.Click("mnuToolsBatchWizard_Click");
                Assert.Equal("GROSS", ((EVTADOR.Revolution.rev820.v314.Base.SerialCommandList)module.Setpoints.GetSetpoint(1)["SP.KIND"]).MachineValue);
                Assert.Equal("ON", ((EVTADOR.Revolution.rev820.v314.Base.SerialCommandList)module.Setpoints.GetSetpoint(1)["SP.BATCH"]).MachineValue);
                // The step's name is the prompt its SP.NAME selects.
                Assert.Equal("1", ((EVTADOR.Revolution.rev820.v314.Base.SerialCommandList)module.Setpoints.GetSetpoint(1)["SP.NAME"]).MachineValue);
                // Either name may end up in prompt 1, so the check accepts both.
                Assert.Contains(module.Prompts["PROMPT#1"].ToString(), new[] { "Tare Scale", "Change to Gross" });
            }
        }

        /// <summary>
        /// The Setpoint screen's toolbar buttons switch its drop mode (shown in the status bar), and
        /// its New button adds a setpoint of the kind chosen in the dialog.
        /// </summary>
        [Fact]
        public void TheSetpointScreensToolbarAndNewButtonWork()
        {
            var module = m_revolution.NewDocument<Rev820>();
            Control screen = m_revolution.Open("Setpoint Definition");
            // The first button has no tooltip, so ?? turns its null into an empty string for the
            // comparison.
            Assert.Equal(new[] { "", "Toggle Free Running Setpoint Links", "Toggle Relative Setpoint Links", "Insert Mode", "Swap Mode" },
                         m_revolution.ModuleButtons.Select(b => b.ToolTipText ?? "").ToArray());
            // Insert is the starting mode shown in the status bar.
            Assert.Equal("Insert", m_revolution.StatusText);
            m_revolution.ClickButton("Swap Mode");
            Assert.Equal("Swap", m_revolution.StatusText);

            Ui.WhenShown("SetpointAddForm", form =>
            {
                TreeView kinds = Ui.Find<TreeView>(form, t => true);
                // Kinds sit one level below the dialog's top tree nodes; SelectMany flattens that
                // level to find Net Setpoint.
                kinds.SelectedNode = kinds.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).First(n => n.Text == "Net Setpoint");
                Ui.Press(form, "Add Setpoint");
            });
            // Calls the screen's own New handler directly, which shows the dialog handled above.
            Ui.Call(screen, "btnNew_Click", null, EventArgs.Empty);
            // The new setpoint became setpoint 1 with kind NET, and the document counts as
            // changed.
            Assert.Equal("NET", ((EVTADOR.Revolution.rev820.v314.Base.SerialCommandList)module.Setpoints.GetSetpoint(1)["SP.KIND"]).MachineValue);
            Assert.True(module.IsDirty);
        }

        /// <summary>Audit Trail Info, Get Audit Trail: the screen shows what the indicator answers to DUMPAUDIT.</summary>
        [Fact]
        public void TheAuditTrailScreenReadsTheIndicatorsAuditTrail()
        {
            using (var device = new StandInDevice())
            {
                m_revolution.NewDocument<Rev820>();
                Control screen = m_revolution.Open("Audit Trail Info");
                Connect(device);
                device.Seed(new[] { "DUMPAUDIT=Calibration 3" });

                // The button is found by its text, and PerformClick runs its own handler.
                Ui.Find<Button>(screen, b => b.Text == "Get Audit Trail").PerformClick();

                Assert.Contains("DUMPAUDIT", device.Commands);
                // The screen's only rich text box shows the indicator's answer.
                Assert.Contains("Calibration 3", Ui.Find<RichTextBox>(screen, r => true).Text);
            }
        }
    }
}
