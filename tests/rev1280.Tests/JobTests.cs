using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev1280.v308.Scale;
using IndicatorStandIn;
using Xunit;

namespace rev1280.Tests
{
    /// <summary>
    /// The module's jobs, each run through Revolution's own menu handlers with MainForm open under
    /// Xvfb and the module loaded from the program folder; the indicator is the stand-in.
    /// </summary>
    [Collection("Revolution")]
    public class JobTests : IDisposable
    {
        private readonly Revolution m_revolution = new Revolution();
        private readonly string m_folder = Path.Combine(Path.GetTempPath(), "rev1280-" + Path.GetRandomFileName());

        public JobTests()
        {
            Directory.CreateDirectory(m_folder);
        }

        public void Dispose()
        {
            m_revolution.Dispose();
            Directory.Delete(m_folder, true);
        }

        private StandInDevice Connect(StandInDevice device)
        {
            device.Version = "3.08.00";
            Revolution.UseTcp(device);
            m_revolution.Click("mnuCommConnect_Click");
            Assert.True(m_revolution.Comm != null && m_revolution.Comm.IsConnected);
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
            var template = new System.Xml.XmlDocument();
            template.Load(Revolution.ProgramFolder + "1280std.v308.xml");
            using (var picker = (Form)Activator.CreateInstance(m_revolution.Form.GetType().Assembly.GetType("EVTADOR.Revolution.SelectIndicatorForm")))
            {
                Func<string, string, string> read = (path, attribute) => (string)Revolution.Call(picker, "ExtractXMLValue", template, path, attribute);
                Assert.Equal(new[] { "1280", "1280", "3.08", "VERSION", "3.08" },
                             new[] { read("//Revolution/ModelNbr", "Number"), read("//Revolution/ModelName", "Name"), read("//Revolution/ModelRev", "Version"),
                                     read("//Revolution/VerifyCommand", "Value"), read("//Revolution/VerifyPattern", "Value") });
                Assert.True(File.Exists(Revolution.ProgramFolder + read("//Revolution/ChildDLL", "Name")));
                Assert.Equal(Revolution.MODULE, read("//Revolution/ChildDLL", "Name"));
            }

            m_revolution.NewDocument();

            Assert.Equal("1280", m_revolution.Module.IndicatorName);
            Assert.Equal(new[] { "Indicator", "Scale", "Base Configuration", "Stream Formatting", "Database Formatting", "Ticket Formatting", "Display Formatting", "Setpoints" },
                         m_revolution.ExplorerBar.Groups.Select(g => g.Text).ToArray());
            Assert.Equal("IndicatorInfoControl", m_revolution.Screen.GetType().Name);
            Assert.Contains(m_revolution.Form.Menu.MenuItems.Cast<MenuItem>(), menu => menu.Text == "&Navigation");
        }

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

        /// <summary>Every navigation item opens its screen, and the Go To menu opens the same ones.</summary>
        [Fact]
        public void EveryScreenOpensFromTheNavigationAndFromGoTo()
        {
            m_revolution.NewDocument();
            MenuItem navigation = m_revolution.Form.Menu.MenuItems.Cast<MenuItem>().First(menu => menu.Text == "&Navigation");
            foreach (string[] pair in SCREENS)
            {
                string item = pair[0], screen = pair[1];
                Assert.Equal(screen, m_revolution.Open(item).GetType().Name);
                Assert.Same(m_revolution.Screen, m_revolution.Form.Controls.Find("ChildControl", true).Single());

                m_revolution.Open("Indicator Info");
                MenuItem entry = navigation.MenuItems.Cast<MenuItem>().Where(e => e.Tag != null && !(e.Tag is int))
                                           .First(e => e.Tag.ToString() == Revolution.FeatureOf(m_revolution, item));
                entry.PerformClick();
                Assert.Equal(screen, m_revolution.Screen.GetType().Name);
            }
        }

        /// <summary>An edit on a screen is kept when the screen is left and opened again, and the document counts as changed.</summary>
        [Fact]
        public void AnEditOnAScreenIsKeptAndMarksTheDocumentChanged()
        {
            var module = m_revolution.NewDocument();
            Assert.False(module.IsDirty);

            Control screen = m_revolution.Open("System Settings");
            Assert.Equal("25", Revolution.Find<TextBox>(screen, t => t.Name == "serverPortTextBox").Text);
            Revolution.Find<TextBox>(screen, t => t.Name == "serverPortTextBox").Text = "2525";
            Assert.True(module.IsDirty);

            m_revolution.Open("Scale");
            screen = m_revolution.Open("System Settings");
            Assert.Equal("2525", Revolution.Find<TextBox>(screen, t => t.Name == "serverPortTextBox").Text);
            Assert.Equal("2525", module.SysSettings["EMAIL.SERVER_PORT"].MachineValue);
        }

        /// <summary>
        /// Save As writes the setup with its ConfigHash; Open reads it back unchanged, and a file
        /// whose Config text was changed is refused; Import takes another file's values.
        /// </summary>
        [Fact]
        public void SaveAndOpenRoundTripTheSetupAndImportTakesAnotherFilesValues()
        {
            var module = m_revolution.NewDocument();
            module.SysSettings["EMAIL.SERVER_PORT"].Value = "2525";
            module.Scales.GetScaleData("#1")["SC.ALIAS"].Value = "Hopper";
            string path = m_revolution.SaveAs(Path.Combine(m_folder, "setup.rev"));

            string saved = File.ReadAllText(path);
            Assert.Contains("<ChildAssembly value=\"rev1280.v308.dll\"", saved);
            Assert.Contains("<ConfigHash value=", saved);
            Assert.Contains("EMAIL.SERVER_PORT=2525", saved);
            Assert.False(module.IsDirty);
            Assert.Equal("Revolution setup.rev", m_revolution.Form.Text.Replace(" - ", " "));

            m_revolution.Click("mnuFileClose_Click");
            Assert.Null(m_revolution.Indicator);
            Revolution.WhenShown("DialogForm", dialog => Revolution.AnswerFileDialog(dialog, path));
            m_revolution.Click("mnuFileOpen_Click");
            module = m_revolution.Module;
            Assert.Equal("2525", module.SysSettings["EMAIL.SERVER_PORT"].MachineValue);
            Assert.Equal("Hopper", module.Scales.GetScaleData("#1")["SC.ALIAS"].ToString());
            Assert.Equal("", m_revolution.DirtySections());
            Assert.False(module.IsDirty);

            string tampered = Path.Combine(m_folder, "tampered.rev");
            File.WriteAllText(tampered, saved.Replace("EMAIL.SERVER_PORT=2525", "EMAIL.SERVER_PORT=2526"));
            Assert.False(module.Load(tampered));

            m_revolution.Click("mnuFileClose_Click");
            m_revolution.NewDocument();
            Revolution.WhenShown("DialogForm", dialog => Revolution.AnswerFileDialog(dialog, path));
            m_revolution.Click("importMenuItem_Click");
            Assert.Equal("2525", m_revolution.Module.SysSettings["EMAIL.SERVER_PORT"].MachineValue);
            Assert.True(m_revolution.Module.IsDirty);
        }

        /// <summary>The display editor places a label widget; the setup saves it, and Open brings back a label at the same place.</summary>
        [Fact]
        public void TheDisplayEditorsWidgetIsSavedAndOpenedAgain()
        {
            var module = m_revolution.NewDocument();
            Control screen = m_revolution.Open("7 Inch Display Editor");
            Revolution.Call(screen, "InsertNewWidget", EVTADOR.Revolution.rev1280.v308.Display.Widgets.WidgetType.LabelWidget, new System.Drawing.Point(120, 142));
            var placed = module.Widgets.Cast<EVTADOR.Revolution.rev1280.v308.Display.WidgetData>().Single().Widget;
            string path = m_revolution.SaveAs(Path.Combine(m_folder, "display.rev"));

            m_revolution.Click("mnuFileClose_Click");
            Revolution.WhenShown("DialogForm", dialog => Revolution.AnswerFileDialog(dialog, path));
            m_revolution.Click("mnuFileOpen_Click");
            var opened = m_revolution.Module.Widgets.Cast<EVTADOR.Revolution.rev1280.v308.Display.WidgetData>().Single().Widget;
            Assert.Equal(EVTADOR.Revolution.rev1280.v308.Display.Widgets.WidgetType.LabelWidget, opened.Type);
            Assert.Equal(new[] { placed.Left, placed.Top }, new[] { opened.Left, opened.Top });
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
                var module = m_revolution.NewDocument();
                Connect(device);
                Assert.Equal("3.08.00", module.FirmwareRevision);

                m_revolution.Open("System Settings");
                Assert.False(((IIndicator)module).IsInConfigMode(m_revolution.Comm));
                device.ModeCommands.Remove("KNIX");
                Assert.True(((IIndicator)module).IsInConfigMode(m_revolution.Comm));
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
                var module = m_revolution.NewDocument();
                Connect(device);
                device.Seed(new[] { "EMAIL.SERVER_PORT=587", "SC.ALIAS#1=Hopper", "EDP.BAUD#1=19200", "SP.KIND#2=GROSS", "HARDWARE=5,0,0,0,0,0" });
                Control screen = m_revolution.Open("System Settings");

                m_revolution.Click("mnuCommUpload_Click");

                Assert.True(m_revolution.Messages.Count == 0, string.Join(" | ", m_revolution.Messages));
                Assert.Equal("587", module.SysSettings["EMAIL.SERVER_PORT"].MachineValue);
                Assert.Equal("Hopper", module.Scales.GetScaleData("#1")["SC.ALIAS"].ToString());
                Assert.Equal("19200", module.CommPorts.GetCommPort("#1")["EDP.BAUD"].MachineValue);
                Assert.Equal("GROSS", ((EVTADOR.Revolution.rev1280.v308.Base.SerialCommandList)module.Setpoints.GetSetpoint(2)["SP.KIND"]).MachineValue);
                Assert.Equal("587", Revolution.Find<TextBox>(m_revolution.Screen, t => t.Name == "serverPortTextBox").Text);
                Assert.False(module.IsDirty);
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
                var module = m_revolution.NewDocument();
                module.SysSettings["EMAIL.SERVER_PORT"].Value = "2525";
                module.Scales.GetScaleData("#2")["SC.ALIAS"].Value = "Hopper";
                Connect(device);

                Revolution.WhenShown("DownloadForm", form =>
                {
                    foreach (string section in new[] { "chkStandard", "networkConfigurationCheckBox", "chkTicketFormats", "chkWidgets" })
                        Revolution.Field<CheckBox>(form, section).Checked = true;
                    Revolution.Call(form, "btnBegin_Click", null, EventArgs.Empty);
                    Revolution.Call(form, "btnClose_Click", null, EventArgs.Empty);
                });
                m_revolution.Click("mnuCommDownload_Click");

                Assert.Equal("2525", device.GetValue("EMAIL.SERVER_PORT"));
                Assert.Equal("Hopper", device.GetValue("SC.ALIAS#2"));
                Assert.NotNull(device.GetValue("GFMT.PORT"));
                Assert.NotNull(device.GetValue("WIRED.IPADDR"));
                string[] sent = device.Commands;
                Assert.Contains("KCOMMIT", sent);
                Assert.True(Array.LastIndexOf(sent, "KCOMMIT") > Array.IndexOf(sent, "EMAIL.SERVER_PORT=2525"));
                Assert.True(m_revolution.Messages.Count == 0, string.Join(" | ", m_revolution.Messages));
            }
        }

        /// <summary>Send Section and Get Section move just the open screen's settings.</summary>
        [Fact]
        public void SendAndGetSectionMoveTheOpenScreensSettings()
        {
            using (var device = new StandInDevice())
            {
                var module = m_revolution.NewDocument();
                module.SysSettings["EMAIL.SERVER_PORT"].Value = "2525";
                module.Scales.GetScaleData("#1")["SC.ALIAS"].Value = "Hopper";
                Connect(device);
                m_revolution.Open("System Settings");

                m_revolution.Click("mnuCommDownloadSection_Click");
                Assert.Equal("2525", device.GetValue("EMAIL.SERVER_PORT"));
                Assert.Null(device.GetValue("SC.ALIAS#1"));

                device.Seed(new[] { "EMAIL.SERVER_PORT=465" });
                m_revolution.Click("mnuCommUploadSection_Click");
                Assert.Equal("465", Revolution.Find<TextBox>(m_revolution.Screen, t => t.Name == "serverPortTextBox").Text);
                Assert.Equal("465", module.SysSettings["EMAIL.SERVER_PORT"].MachineValue);
            }
        }

        private static IPrintController PrintDocumentOf(Revolution revolution, IChildPrint child)
        {
            // The page renderer of the program's printing library, which is also the token source
            // it hands every section (CustomPrintDocument implements IPrintController).
            System.Reflection.Assembly printing = System.Reflection.Assembly.LoadFrom(Revolution.ProgramFolder + "EVTADOR.Revolution.Printing.dll");
            return (IPrintController)Activator.CreateInstance(printing.GetType("EVTADOR.Revolution.Printing.CustomPrintDocument"), child, "setup.rev");
        }

        /// <summary>
        /// Print covers every section of the setup, Print Section the screen shown, as the printing
        /// library's page renderer asks them for their text.
        /// </summary>
        [Fact]
        public void PrintCoversTheSetupAndPrintSectionTheScreenShown()
        {
            var module = m_revolution.NewDocument();
            module.Scales.GetScaleData("#1").ScaleType = ScaleData.ScaleOperatingType.LoadCell;
            module.Scales.GetScaleData("#1")["SC.ALIAS"].Value = "Hopper";
            IPrintController pc = PrintDocumentOf(m_revolution, (IChildPrint)module);

            string all = ((IChildPrint)module).GetPrintData(pc);
            Assert.Contains("Hopper", all);
            foreach (string heading in new[] { "Scales Configuration", "Features", "System Settings", "Comm Port#1", "Setpoint Configuration" })
                Assert.Contains(heading, all);

            string section = ((IChildPrint)m_revolution.Open("Comm Ports")).GetPrintData(pc);
            Assert.Contains("Baud Rate", section);
            Assert.DoesNotContain("Hopper", section);
        }

        /// <summary>Edit, Reload Defaults puts the screen's settings back to the template's defaults.</summary>
        [Fact]
        public void ReloadDefaultsRestoresTheTemplatesValues()
        {
            var module = m_revolution.NewDocument();
            Control screen = m_revolution.Open("System Settings");
            Revolution.Find<TextBox>(screen, t => t.Name == "serverPortTextBox").Text = "2525";
            Revolution.Call(m_revolution.Form, "SetEditMenuState", null, EventArgs.Empty);
            Assert.True(Revolution.Field<MenuItem>(m_revolution.Form, "mnuEditReloadDefaults").Enabled);

            m_revolution.Click("mnuEditReloadDefaults_Click");

            Assert.Equal("25", module.SysSettings["EMAIL.SERVER_PORT"].MachineValue);
            Assert.Equal("25", Revolution.Find<TextBox>(m_revolution.Screen, t => t.Name == "serverPortTextBox").Text);
        }

        /// <summary>Edit, Copy and Paste move text between the screen's boxes, and the pasted text is the setting's.</summary>
        [Fact]
        public void EditCopyAndPasteMoveTextBetweenTheScreensBoxes()
        {
            var module = m_revolution.NewDocument();
            var screen = (ContainerControl)m_revolution.Open("System Settings");
            TextBox from = Revolution.Field<TextBox>(screen, "accountNameTextBox"), to = Revolution.Field<TextBox>(screen, "defaultSubjectTextBox");
            from.Text = "scales";
            screen.ActiveControl = from;
            from.SelectAll();
            m_revolution.Click("mnuEditCopy_Click");

            screen.ActiveControl = to;
            to.SelectAll();
            m_revolution.Click("mnuEditPaste_Click");

            Assert.Equal("scales", to.Text);
            Assert.Equal("scales", module.SysSettings["EMAIL.DEFAULT_SUBJECT"].ToString());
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
                var module = m_revolution.NewDocument();
                ScaleData scale = module.Scales.GetScaleData("#1");
                scale.ScaleType = ScaleData.ScaleOperatingType.LoadCell;
                Connect(device);
                device.ModeCommands.Add("SC.WZERO*");
                device.ModeCommands.Add("SC.WSPAN*");
                device.Seed(new[] { "SC.LC.CD#1=8000", "SC.LC.CW#1=80000" });
                m_revolution.Open("Scale");

                Revolution.WhenShown("ScaleWizardForm", wizard =>
                {
                    Revolution.Find<TextBox>(wizard, t => t.Name == "SC.CAPACITY").Text = "500";
                    Revolution.Press(wizard, "Finish");
                });
                m_revolution.Click("mnuToolsScaleWizard_Click");
                Assert.Equal("500", scale["SC.CAPACITY"].MachineValue);

                Revolution.WhenShown("CalibrationWizardForm", wizard =>
                {
                    Revolution.Press(wizard, "Zero");
                    Revolution.Find<TextBox>(wizard, t => true).Text = "100";
                    Revolution.Press(wizard, "Span");
                    Revolution.Press(wizard, "Close");
                });
                m_revolution.Click("mnuToolsCalWizard_Click");
                Assert.Equal("8000", scale["SC.LC.CD"].MachineValue);
                Assert.Equal("80000", scale["SC.LC.CW"].MachineValue);
                Assert.Equal("100", device.GetValue("SC.WVAL#1"));
                Assert.Contains("SC.WZERO#1", device.Commands);

                m_revolution.Open("Setpoint Definition");
                bool opened = false;
                Revolution.WhenShown("BatchingWizardForm", wizard => { opened = true; wizard.Close(); });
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
            m_revolution.NewDocument();
            Control screen = m_revolution.Open("Comm Ports");
            ListView ports = Revolution.Field<ListView>(screen, "lvwPorts");
            ports.Items.Cast<ListViewItem>().First(i => (string)i.Tag == "#1").Selected = true;
            ListBox input = Revolution.Field<ListBox>(screen, "inputTypeList");
            input.SelectedIndex = input.FindStringExact("cyleDex 2");
            Button configure = Revolution.Field<Button>(screen, "cyledexConfigurationButton");
            Assert.True(configure.Enabled);

            string[] items = null;
            string shown = null;
            Revolution.WhenShown("JunctionBoxHostForm", host =>
            {
                var bar = Revolution.Find<Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar>(host, b => true);
                items = bar.Groups.SelectMany(g => g.Items).Select(i => i.Text).ToArray();
                Revolution.Call(bar, "OnItemClicked", bar.Groups.SelectMany(g => g.Items).First(i => i.Text == "General"));
                Application.DoEvents();
                NumericUpDown warmup = Revolution.Find<NumericUpDown>(host, n => n.Name == "warmupSpinControl");
                shown = warmup?.Value.ToString();
                warmup.Value = 7;
                Revolution.Press(host, "Close");
            });
            Revolution.Call(screen, "cyledexConfigurationButton_Click", configure, EventArgs.Empty);

            Assert.Contains("Load Cells", items);
            Assert.Contains("Scales", items);
            Assert.NotNull(shown);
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
            var module = m_revolution.NewDocument();
            Control screen = m_revolution.Open("Comm Ports");
            Assert.Equal(-1, Revolution.Field<ListBox>(screen, "inputTypeList").FindStringExact("Digital Load Cell"));

            MenuItem tools = m_revolution.Form.Menu.MenuItems[3];
            Revolution.WhenShown("FeatureFlagsForm", form =>
            {
                Revolution.Field<TextBox>(form, "featureFlagEntry").Text = "DlcEnable";
                Revolution.Call(form, "submit_Click", null, EventArgs.Empty);
                form.Close();
            });
            tools.MenuItems.Cast<MenuItem>().First(m => m.Text == "Feature Flags").PerformClick();

            Assert.Contains("DlcEnable", module.FeatureFlags);
            m_revolution.Open("Scale");
            screen = m_revolution.Open("Comm Ports");
            Assert.NotEqual(-1, Revolution.Field<ListBox>(screen, "inputTypeList").FindStringExact("Digital Load Cell"));
        }

        /// <summary>
        /// The module's File menu items: Generate iRite Import File writes the aliases a program
        /// includes; Import 920i File takes the chosen sections of a 920i configuration.
        /// </summary>
        [Fact]
        public void TheFileMenusIRiteImportAnd920iImportItems()
        {
            var module = m_revolution.NewDocument();
            module.Scales.GetScaleData("#1").ScaleType = ScaleData.ScaleOperatingType.LoadCell;
            module.Scales.GetScaleData("#1")["SC.ALIAS"].Value = "Hopper";
            MenuItem file = m_revolution.Form.Menu.MenuItems[0];

            string include = Path.Combine(m_folder, "setup.iri");
            Revolution.WhenShown("DialogForm", dialog => Revolution.AnswerFileDialog(dialog, include));
            file.MenuItems.Cast<MenuItem>().First(m => m.Text == "Generate iRite Import File").PerformClick();
            string aliases = File.ReadAllText(include);
            Assert.Contains("Hopper", aliases);
            Assert.Contains("USBPRN    : constant string := \"USBPRN\";", aliases);

            string config920 = Path.Combine(m_folder, "scale.920");
            File.WriteAllText(config920, "HARDWARE=0,0,0,0,0,0\r\nCONSNUM=42\r\nUID=7\r\n");
            Revolution.WhenShown("DialogForm", dialog => Revolution.AnswerFileDialog(dialog, config920));
            Revolution.WhenShown("ImportFileForm", form =>
            {
                Revolution.Field<CheckBox>(form, "chkFeatures").Checked = true;
                Revolution.Call(form, "btnImport_Click", null, EventArgs.Empty);
            });
            file.MenuItems.Cast<MenuItem>().First(m => m.Text == "Import 920i File").PerformClick();
            Assert.Equal("42", module.GeneralFeatures["CONSNUM"].MachineValue);
            Assert.Equal("7", module.GeneralFeatures["UID"].MachineValue);
        }
    }
}
