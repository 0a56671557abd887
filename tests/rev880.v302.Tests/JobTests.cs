/*
 * Drives the 880 v3.02 module through Revolution's main window. Each test gets a fresh
 * RevolutionApp over the module DLL and its own temporary folder, both released in Dispose. A test
 * makes a document with NewDocument, opens screens by their navigation text, clicks menu handlers
 * by method name, then checks both the module's settings and the shown controls. Tests that talk
 * to an indicator make their own StandInDevice, seed it with command=value lines, connect it
 * through Connect, and read back the commands it received. Dialogs are driven by Ui.WhenShown
 * handlers, which are registered before the click that opens the dialog.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using IndicatorStandIn;
using Revolution.Testing;
using Xunit;
using Indicator880 = EVTADOR.Revolution.rev880.v302.Indicator;
using ListSetting = EVTADOR.Revolution.rev880.v302.Base.SerialCommandList;

namespace rev880.v302.Tests
{
    /// <summary>
    /// The 880 v3.02 module's jobs, each through Revolution's MainForm (its menu handlers,
    /// navigation bar and toolbar) with the window open under Xvfb, against the indicator stand-in.
    /// </summary>
    [Collection("Revolution")]
    public class JobTests : IDisposable
    {
        /// <summary>
        /// Both the picker test and the module loader use this name; the template's ChildDLL entry
        /// must give exactly this file name.
        /// </summary>
        internal const string Dll = "rev880.v302.dll";
        private readonly RevolutionApp m_app = new RevolutionApp(Dll);
        /// <summary>
        /// A random name keeps each test's folder apart from any other run's, and Dispose deletes
        /// it with all it holds.
        /// </summary>
        private readonly string m_folder = Path.Combine(Path.GetTempPath(), "rev880-" + Path.GetRandomFileName());

        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts with an empty folder and
        /// a fresh app.
        /// </summary>
        public JobTests()
        {
            Directory.CreateDirectory(m_folder);
        }

        public void Dispose()
        {
            // The app is disposed before the folder goes, so anything it still has open from the
            // saved files is closed before the recursive delete.
            m_app.Dispose();
            Directory.Delete(m_folder, true);
        }

        /// <summary>A stand-in that answers the verify command as an 880 does, connected over TCP.</summary>
        private StandInDevice Connect(StandInDevice device)
        {
            device.Version = "880 3.02";
            m_app.Connect(device);
            return device;
        }

        /// <summary>
        /// Each entry is a navigation text and the type of the screen it opens, in the navigation
        /// bar's order. The first entry is the screen a new document shows.
        /// </summary>
        private static readonly string[][] SCREENS =
        {
            new[] { "Indicator Info", "IndicatorInfoControl" }, new[] { "Audit Trail Info", "AuditControl" }, new[] { "Scale", "ScalesControl" },
            new[] { "Features", "GeneralControl" }, new[] { "Comm Ports", "CommControl" }, new[] { "Ethernet TCP", "EthernetTCPControl" },
            new[] { "Digital I/O", "DigIOControl" }, new[] { "Analog Outputs", "AnalogControl" }, new[] { "Stream Editor", "StreamControl" },
            new[] { "Ticket Information", "TktInfoControl" }, new[] { "Ticket Editor", "TicketEditorControl" }, new[] { "Setpoint Definition", "SetpointsControl" },
        };

        /// <summary>
        /// File, New: the picker reads the template's header in the program folder (as
        /// SelectIndicatorForm does; under the test runner its start folder is the runner's) and
        /// lists the model as its DLL stands beside it; OK loads the module with its navigation.
        /// </summary>
        [Fact]
        public void FileNewListsThe880AndLoadsItsNavigationAndFirstScreen()
        {
            var template = new XmlDocument();
            // RevolutionApp.ProgramFolder is used here, not the picker's start folder, because
            // under the runner that folder is the runner's.
            template.Load(Path.Combine(RevolutionApp.ProgramFolder, "880.v302.xml"));
            // The picker is created by name from the assembly that holds MainForm's type.
            using (var picker = (Form)Activator.CreateInstance(m_app.Form.GetType().Assembly.GetType("EVTADOR.Revolution.SelectIndicatorForm")))
            {
                // Calls the picker's ExtractXMLValue with an XPath and the attribute to read from
                // the matched node.
                Func<string, string, string> read = (path, attribute) => (string)Ui.Call(picker, "ExtractXMLValue", template, path, attribute);
                // The expected values follow the six reads in order: model number, name, revision,
                // verify command, verify pattern and child DLL.
                Assert.Equal(new[] { "880", "880", "3.02", "VERSION", "880", Dll },
                    new[] { read("//Revolution/ModelNbr", "Number"), read("//Revolution/ModelName", "Name"), read("//Revolution/ModelRev", "Version"),
                            read("//Revolution/VerifyCommand", "Value"), read("//Revolution/VerifyPattern", "Value"), read("//Revolution/ChildDLL", "Name") });
                // The model is listed only when its DLL stands beside the template.
                Assert.True(File.Exists(Path.Combine(RevolutionApp.ProgramFolder, Dll)));
            }

            var module = m_app.NewDocument<Indicator880>();
            Assert.Equal(880, module.ModelNumber);
            // The module puts six groups on the explorer bar, and the navigation items must match
            // SCREENS text for text.
            Assert.Equal(new[] { "Indicator", "Scale", "Base Configuration", "Stream Formatting", "Ticket Formatting", "Setpoints" },
                m_app.ExplorerBar.Groups.Select(g => g.Text));
            Assert.Equal(SCREENS.Select(s => s[0]), m_app.NavigationItems.Select(i => i.Text));
            Assert.Equal("IndicatorInfoControl", m_app.Screen.GetType().Name);
            Assert.Equal("880", Ui.Find<Label>(m_app.Screen, "lblModelName").Text);
            Assert.Equal("Go To...", m_app.NavigationMenu.MenuItems[0].Text);
        }

        /// <summary>The InterfaceHandler feature a navigation item stands for (its item ID).</summary>
        private object FeatureOf(string itemText)
        {
            // Reads the item's private ID field.
            int id = Ui.Field<int>(m_app.NavigationItems.First(i => i.Text == itemText), "ID");
            // The menu items' Tag holds a boxed IndicatorFeature. A boxed int never Equals a boxed
            // enum, so the ID is converted before the comparison at the menu lookup.
            return Enum.ToObject(typeof(EVTADOR.Revolution.rev880.v302.Navigation.IndicatorFeature), id);
        }

        /// <summary>
        /// Every screen opens from the navigation bar, from its Navigation menu entry and (those Go
        /// To lists) from Go To; it shows the template's values and keeps an edit, which marks the
        /// document changed.
        /// </summary>
        [Fact]
        public void EveryScreenOpensFromTheNavigationAndGoToShowsTheTemplateAndKeepsAnEdit()
        {
            var module = m_app.NewDocument<Indicator880>();
            // The document starts on the first screen, so going through the list in reverse means
            // every step asks for a screen other than the one shown.
            foreach (string[] screen in Enumerable.Reverse(SCREENS))
            {
                Assert.Equal(screen[1], m_app.Open(screen[0]).GetType().Name);
                // First throws if no menu item carries the feature, so every screen must have a
                // Navigation menu entry.
                m_app.NavigationMenu.MenuItems.Cast<MenuItem>().First(m => FeatureOf(screen[0]).Equals(m.Tag)).PerformClick();
                Assert.Equal(screen[1], m_app.Screen.GetType().Name);
            }
            // Go To uses its own names: "Program" opens GeneralControl and "Digital Inputs" opens
            // DigIOControl.
            foreach (string[] screen in new[] { new[] { "Scale", "ScalesControl" }, new[] { "Program", "GeneralControl" }, new[] { "Comm Ports", "CommControl" },
                new[] { "Digital Inputs", "DigIOControl" }, new[] { "Analog Outputs", "AnalogControl" }, new[] { "Stream Editor", "StreamControl" },
                new[] { "Ticket Information", "TktInfoControl" }, new[] { "Ticket Editor", "TicketEditorControl" }, new[] { "Indicator Info", "IndicatorInfoControl" } })
                Assert.Equal(screen[1], m_app.GoTo(screen[0]).GetType().Name);

            Control scale = m_app.Open("Scale");
            Assert.Equal("10000", Ui.Find<TextBox>(scale, "txtGraduations").Text);
            Assert.Equal("lb", Ui.Find<ListControl>(scale, "lstPriUnits").Text);
            // A new document is clean until the first edit, so the text change below alone must
            // make it dirty.
            Assert.False(module.IsDirty);
            Ui.Find<TextBox>(scale, "txtGraduations").Text = "20000";
            Assert.True(module.IsDirty);
            // Visiting other screens and then coming back checks that the edit was kept in the
            // module, not just in the control.
            Assert.Equal("9600", Ui.Find<ListBox>(m_app.Open("Comm Ports"), "baudRateList").Text);
            Assert.Equal("10001", Ui.Find<TextBox>(m_app.Open("Ethernet TCP"), "txtServerPort").Text);
            Assert.Equal("20000", Ui.Find<TextBox>(m_app.Open("Scale"), "txtGraduations").Text);
            // The textbox edit reaches the module as an int, 20000.
            Assert.Equal(20000, module.Scale["SC.GRADS"].Value);

            // Setpoint Definition, New: the kind chosen in the add dialog goes to the first free setpoint.
            Control setpoints = m_app.Open("Setpoint Definition");
            // The handler must be in place before btnNew is clicked, because the add dialog opens
            // during that click.
            Ui.WhenShown("SetpointAddForm", add => Ui.Press(add, "Add Setpoint"));
            Ui.Find<Button>(setpoints, "btnNew").PerformClick();
            // On a fresh template setpoint 1 is the first free one. The kind's machine value is
            // GROSS, while the combo shows the display text "Gross".
            Assert.Equal("GROSS", module.Setpoints.GetSetpoint(1)["SP.KIND"].MachineValue);
            Assert.Equal("Gross", Ui.Find<ComboBox>(setpoints, "cboKind").Text);
        }

        /// <summary>Go To a feature with no screen of its own (Calibration) keeps the screen shown.</summary>
        [Fact]
        public void GoToAFeatureWithoutAScreenKeepsTheScreenShown()
        {
            m_app.NewDocument();
            m_app.Open("Scale");
            // With ?. a null return gives null and fails the equality instead of throwing
            // NullReferenceException.
            Assert.Equal("ScalesControl", m_app.GoTo("Calibration")?.GetType().Name);
        }

        /// <summary>
        /// Save As writes the setup with its ConfigHash; Open reads it back, and a file whose Config
        /// text was changed is refused; Import takes a dump file's values.
        /// </summary>
        [Fact]
        public void SaveOpenAndImportRoundTripTheSetup()
        {
            var module = m_app.NewDocument<Indicator880>();
            module.Scale["SC.GRADS"].Value = 5000;
            module.Setpoints.GetSetpoint(3)["SP.VALUE"].Value = 12.5;
            // SaveAs returns the path that was written, which the rest of the test reads and
            // rewrites.
            string path = m_app.SaveAs(Path.Combine(m_folder, "880.rev"));

            string saved = File.ReadAllText(path);
            Assert.Contains("<ConfigHash value=", saved);
            // Settings are saved as command#index=value lines, for example scale 1's graduations
            // as SC.GRADS#1=5000.
            Assert.Contains("SC.GRADS#1=5000", saved);
            Assert.Contains("SP.VALUE#3=12.5", saved);
            Assert.False(module.IsDirty);
            // The " - " separator is folded into a space so the check does not depend on how the
            // title joins program and file.
            Assert.Equal("Revolution 880.rev", m_app.Form.Text.Replace(" - ", " "));

            // Closing first makes OpenFile load a new document, so module is taken again from
            // m_app.Indicator.
            m_app.Click("mnuFileClose_Click");
            m_app.OpenFile(path);
            module = (Indicator880)m_app.Indicator;
            Assert.Equal(5000, module.Scale["SC.GRADS"].Value);
            Assert.Equal(12.5, module.Setpoints.GetSetpoint(3)["SP.VALUE"].Value);
            Assert.False(module.IsDirty);

            // Only the Config text changes while the saved ConfigHash stays, so the hash no longer
            // matches.
            File.WriteAllText(path, saved.Replace("SC.GRADS#1=5000", "SC.GRADS#1=6000"));
            // Load returns false for the tampered file and leaves the loaded value at 5000.
            Assert.False(module.Load(path));
            Assert.Equal(5000, module.Scale["SC.GRADS"].Value);

            string dump = Path.Combine(m_folder, "dump.txt");
            // Lines end in a bare \r. SP.KIND and SP.VALUE carry no #index; they belong to
            // setpoint 2 because they follow SETPOINT=2 and come before HARDWARE.
            File.WriteAllText(dump, "SC.GRADS#1=7500\rEDP.BAUD#2=19200\rSETPOINT=2\rSP.KIND=GROSS\rSP.VALUE=40\rHARDWARE=085\r");
            m_app.ImportFile(dump);
            Assert.Equal(7500, module.Scale["SC.GRADS"].Value);
            Assert.Equal("19200", module.CommPorts.GetCommPort("#2")["EDP.BAUD"].MachineValue);
            Assert.Equal("GROSS", module.Setpoints.GetSetpoint(2)["SP.KIND"].MachineValue);
            Assert.Equal(40.0, module.Setpoints.GetSetpoint(2)["SP.VALUE"].Value);
            // Unlike Open, Import leaves the document marked changed.
            Assert.True(module.IsDirty);
        }

        /// <summary>
        /// Connect verifies the indicator and reads its firmware and option card (HARDWARE); the
        /// configuration-mode check (KNIX) stops a section send when the indicator refuses KNIX.
        /// </summary>
        [Fact]
        public void ConnectVerifiesThe880AndTheConfigModeCheckGuardsASend()
        {
            using (var device = new StandInDevice())
            {
                // The seed comes before Connect so the HARDWARE answer is there when connecting
                // reads the option card.
                device.Seed(new[] { "HARDWARE=085" });
                var module = m_app.NewDocument<Indicator880>();
                Connect(device);
                Assert.Equal("880 3.02", module.FirmwareRevision);
                // The answer is trimmed, so surrounding whitespace in it does not matter.
                Assert.Equal("085", module.OptionCardHardware.Trim());
                Assert.False(((IIndicator)module).IsInConfigMode(m_app.Comm));

                // Comm Ports is shown so Send Section would send EDP.BAUD#1, which is the value
                // checked below.
                m_app.Open("Comm Ports");
                device.ModeCommands.Remove("KNIX");
                Assert.True(((IIndicator)module).IsInConfigMode(m_app.Comm));
                m_app.Click("mnuCommDownloadSection_Click");
                Assert.Null(device.GetValue("EDP.BAUD#1"));
                Assert.NotEmpty(m_app.Messages);
            }
        }

        /// <summary>Get configuration: the indicator's dump fills the setup, the open screen shows it, and the download sound (on by default) ends it without an error box.</summary>
        [Fact]
        public void GetConfigurationFillsTheScreensFromTheDump()
        {
            using (var device = new StandInDevice())
            {
                var module = m_app.NewDocument<Indicator880>();
                Connect(device);
                // The seed comes after Connect here. Scale is opened before the upload so the
                // check can see the shown screen refresh.
                device.Seed(new[] { "SC.GRADS#1=3000", "SC.PRI.UNITS#1=KG", "EDP.BAUD#1=38400", "ETH.IPADDRESS=10.1.2.3", "SP.KIND#4=NET", "GFMT.FMT=<G><NL>" });
                m_app.Open("Scale");
                m_app.Click("mnuCommUpload_Click");
                // The upload reads the whole setup with one dumpall command.
                Assert.Contains("dumpall", device.Commands);
                Assert.Equal("3000", Ui.Find<TextBox>(m_app.Screen, "txtGraduations").Text);
                // The KG answer is stored as the setting's value and printed as "kg".
                Assert.Equal("kg", module.Scale["SC.PRI.UNITS"].ToString());
                Assert.Equal("38400", Ui.Find<ListBox>(m_app.Open("Comm Ports"), "baudRateList").Text);
                Assert.Equal("10.1.2.3", module.EthernetTCP["ETH.IPADDRESS"].ToString());
                Assert.Equal("NET", module.Setpoints.GetSetpoint(4)["SP.KIND"].MachineValue);
                Assert.Equal("<G><NL>", module.Tickets.GetTicket("Gross Format").Format);
                // Filling from the indicator leaves the document clean and raises no message.
                Assert.False(module.IsDirty);
                Assert.Empty(m_app.Messages);
            }
        }

        /// <summary>Send configuration: the download form checks the configuration mode, then sends every setting of the chosen sections.</summary>
        [Fact]
        public void SendConfigurationSendsEverySettingToTheIndicator()
        {
            using (var device = new StandInDevice())
            {
                var module = m_app.NewDocument<Indicator880>();
                module.Scale["SC.GRADS"].Value = 2500;
                module.CommPorts.GetCommPort("#2")["EDP.EOLDLY"].Value = 7;
                module.Setpoints.GetSetpoint(20)["SP.KIND"].Value = "Gross";
                Connect(device);
                Ui.WhenShown("DownloadForm", download =>
                {
                    foreach (string box in new[] { "chkStandard", "chkCalibration", "chkTicketFormats", "chkSetpoints" })
                        Ui.Field<CheckBox>(download, box).Checked = true;
                    Ui.Press(download, "Begin");
                    // The label is read before Close, while the form still shows the finished
                    // state.
                    Assert.Equal("Download Complete", Ui.Field<Label>(download, "lblSending").Text);
                    Ui.Press(download, "Close");
                });
                m_app.Click("mnuCommDownload_Click");

                string[] sent = device.Commands;
                // KNIX must come before the first setting. On failure the message lists the first
                // eight commands sent.
                Assert.True(Array.IndexOf(sent, "KNIX") < Array.IndexOf(sent, "SC.GRADS#1=2500"), string.Join(",", sent.Take(8)));
                Assert.Equal("7", device.GetValue("EDP.EOLDLY#2"));
                Assert.Equal("GROSS", device.GetValue("SP.KIND#20"));
                // Untouched sections send their template defaults too, for example REGULAT=NTEP
                // and DIO.1#0=OFF.
                Assert.Equal("NTEP", device.GetValue("REGULAT"));
                Assert.Equal("OFF", device.GetValue("DIO.1#0"));
                Assert.Equal("ON", device.GetValue("ETH.DHCP"));
                Assert.Equal("GROSS", device.GetValue("ALG.MODE#1"));
                // These are only checked for presence, since their template values are not pinned
                // here.
                Assert.NotNull(device.GetValue("STR.GROSS"));
                Assert.NotNull(device.GetValue("GFMT.FMT"));
                Assert.NotNull(device.GetValue("SC.WVAL#1"));
                Assert.True(m_app.Messages.Count == 0, string.Join(" | ", m_app.Messages));
            }
        }

        /// <summary>Send Section and Get Section move just the open screen's settings.</summary>
        [Fact]
        public void SendAndGetSectionMoveTheOpenScreensSettings()
        {
            using (var device = new StandInDevice())
            {
                var module = m_app.NewDocument<Indicator880>();
                Connect(device);
                Control comm = m_app.Open("Comm Ports");
                module.CommPorts.GetCommPort("#1")["EDP.BAUD"].Value = "19200";
                m_app.Click("mnuCommDownloadSection_Click");
                Assert.Equal("19200", device.GetValue("EDP.BAUD#1"));
                Assert.Null(device.GetValue("SC.GRADS#1"));

                device.Seed(new[] { "EDP.BAUD#1=4800" });
                m_app.Click("mnuCommUploadSection_Click");
                Assert.Equal("4800", module.CommPorts.GetCommPort("#1")["EDP.BAUD"].MachineValue);
                // Get Section updates both the module and the shown baud list.
                Assert.Equal("4800", Ui.Find<ListBox>(m_app.Screen, "baudRateList").Text);
            }
        }

        /// <summary>Print covers every section of the setup, Print Section the screen shown.</summary>
        [Fact]
        public void PrintCoversTheSetupAndPrintSectionTheScreenShown()
        {
            var module = m_app.NewDocument<Indicator880>();
            module.Scale["SC.GRADS"].Value = 4321;
            module.EthernetTCP["ETH.CLIENT.SFMT"].Value = "<G><CR><LF>";
            IPrintController pc = RevolutionApp.PrintDocumentOf((IChildPrint)module);

            string all = ((IChildPrint)module).GetPrintData(pc);
            // The full printout holds text from every screen, including the edited graduations and
            // the Ethernet stream format.
            foreach (string line in new[] { "Graduations: 4321", "Regulatory Mode: NTEP", "Industrial Regulatory Mode Settings", "Baud Rate", "Stream Positive Polarity",
                "Setpoint Configuration", "Analog Output", "IP Address: 0.0.0.0", "Onboard Digital I/O #1: Off", "Gross Format", "Stream Format: <G><CR><LF>" })
                Assert.Contains(line, all);

            // The shown screen itself is the print source for Print Section, so only comm port
            // text appears.
            string section = ((IChildPrint)m_app.Open("Comm Ports")).GetPrintData(pc);
            Assert.Contains("Baud Rate", section);
            Assert.DoesNotContain("Graduations", section);
        }

        /// <summary>Edit, Reload Defaults puts the screen's settings back to the template's defaults.</summary>
        [Fact]
        public void ReloadDefaultsRestoresTheTemplatesValues()
        {
            var module = m_app.NewDocument<Indicator880>();
            Control scale = m_app.Open("Scale");
            Ui.Find<TextBox>(scale, "txtGraduations").Text = "2500";
            // Called directly with a null sender, as the Edit menu's popup would call it, so
            // Enabled reflects the shown screen.
            Ui.Call(m_app.Form, "SetEditMenuState", null, EventArgs.Empty);
            Assert.True(Ui.Field<MenuItem>(m_app.Form, "mnuEditReloadDefaults").Enabled);

            m_app.Click("mnuEditReloadDefaults_Click");

            // Graduations return to the template's 10000, and the screen shown after the reload
            // shows it too.
            Assert.Equal(10000, module.Scale["SC.GRADS"].Value);
            Assert.Equal("10000", Ui.Find<TextBox>(m_app.Screen, "txtGraduations").Text);
        }

        /// <summary>Reload Defaults on the Stream Editor with the port list's selection cleared reloads the last port's screen.</summary>
        [Fact]
        public void StreamEditorReloadsDefaultsWithNoPortSelected()
        {
            m_app.NewDocument();
            Control stream = m_app.Open("Stream Editor");
            // The template's gross text is kept so it can be compared after the reload.
            string gross = Ui.Find<TextBox>(stream, "txtGross").Text;
            Ui.Find<TextBox>(stream, "txtGross").Text = "GR";
            // With no port selected, the reload falls back to the last port's screen.
            Ui.Find<ListView>(stream, "lvwPorts").SelectedItems.Clear();

            m_app.Click("mnuEditReloadDefaults_Click");

            // The screen is fetched again through m_app.Screen, because the reload shows the
            // screen anew.
            Assert.Equal(gross, Ui.Find<TextBox>(m_app.Screen, "txtGross").Text);
        }

        /// <summary>
        /// Tools, Calibration Wizard on the Scale screen zeroes and spans the scale on the
        /// indicator and keeps its new counts; Tools, Batching Wizard on the Setpoint screen builds
        /// a batch of setpoints.
        /// </summary>
        [Fact]
        public void TheCalibrationAndBatchingWizardsRunFromTheToolsMenu()
        {
            using (var device = new StandInDevice())
            {
                var module = m_app.NewDocument<Indicator880>();
                m_app.Open("Scale");
                Connect(device);
                device.ModeCommands.AddRange(new[] { "SC.WZERO*", "SC.WSPAN*" });
                // Seeds scale 1's three counts and four linearization points, giving eight
                // zero-valued F/V lines for n = 1 to 4.
                device.Seed(new[] { "SC.LC.CD#1=8000", "SC.LC.CW#1=80000", "SC.LC.CZ#1=7990" }.Concat(Enumerable.Range(1, 4).SelectMany(n => new[] { "SC.WLIN.F" + n + "#1=0", "SC.WLIN.V" + n + "#1=0" })));
                // Next twice, then a 250 test weight, zero, span, and Finish; each step needs the
                // earlier one.
                Ui.WhenShown("CalibrationWizardForm", wizard =>
                {
                    Button next = Ui.Find<Button>(wizard, "btnNext");
                    next.PerformClick();
                    next.PerformClick();
                    Ui.Find<TextBox>(wizard, "txtTestWeight").Text = "250";
                    next.PerformClick();
                    Ui.Find<Button>(wizard, "btnCalZero").PerformClick();
                    next.PerformClick();
                    Ui.Find<Button>(wizard, "btnCalSpan").PerformClick();
                    next.PerformClick();
                    Assert.Equal("&Finish", next.Text);
                    next.PerformClick();
                });
                m_app.Click("mnuToolsCalWizard_Click");
                // Only the calibration commands are kept, and they must come in the order zero,
                // test weight, span.
                Assert.Equal(new[] { "SC.WZERO#1", "SC.WVAL#1=250", "SC.WSPAN#1" },
                    device.Commands.Where(c => c == "SC.WZERO#1" || c.StartsWith("SC.WVAL#1=") || c == "SC.WSPAN#1"));
                Assert.Equal("250", module.Scale["SC.WVAL"].ToString());
                // The span count 80000 comes from the seeded SC.LC.CW#1 and is shown in the wSpan
                // box.
                Assert.Equal("80000", module.Scale["SC.LC.CW"].ToString());
                Assert.Equal("80000", Ui.Find<TextBox>(m_app.Screen, "wSpan").Text);

                m_app.Open("Setpoint Definition");
                Ui.WhenShown("BatchingWizardForm", wizard =>
                {
                    Button next = Ui.Field<Button>(wizard, "btnNext");
                    // Next is clicked until the wizard hides, at most ten times, so a wizard that
                    // never closes cannot hang the test.
                    for (int i = 0; i < 10 && wizard.Visible; i++)
                        next.PerformClick();
                });
                m_app.Click("mnuToolsBatchWizard_Click");
                Assert.NotEqual("OFF", module.Setpoints.GetSetpoint(1)["SP.KIND"].MachineValue);
                Assert.True(module.Setpoints.IsDirty);
            }
        }

        /// <summary>Audit Trail Info's toolbar button reads the indicator's audit trail (DUMPAUDIT) into the screen.</summary>
        [Fact]
        public void TheAuditTrailRefreshButtonReadsTheIndicatorsAuditTrail()
        {
            using (var device = new StandInDevice())
            {
                m_app.NewDocument<Indicator880>();
                Control screen = m_app.Open("Audit Trail Info");
                // The audit screen adds exactly one toolbar button with this tooltip.
                Assert.Single(m_app.ModuleButtons.Where(b => b.ToolTipText == "Refresh Audit Trail Info"));
                Connect(device);
                device.Seed(new[] { "DUMPAUDIT=CALIBRATED 12" });
                m_app.ClickButton("Refresh Audit Trail Info");
                Assert.Contains("DUMPAUDIT", device.Commands);
                // The seeded DUMPAUDIT answer appears in the screen's output box.
                Assert.Contains("CALIBRATED 12", Ui.Find<RichTextBox>(screen, "auditOutput").Text);
            }
        }
    }
}
