/*
 * Exercises the 682 module end to end through a RevolutionApp that loads rev682.v114.dll, with
 * most tests checking settings on the module object, the screens' controls, or the values a
 * StandInDevice records. xUnit builds a new instance of this class for each test, so every test
 * gets its own app and its own temporary folder, and Dispose removes both afterwards. The
 * Revolution collection keeps these tests from running in parallel with the other tests in that
 * collection. Within a test the order matters: NewDocument comes before any Open or setting
 * access, Connect comes before any communication menu handler, and Ui.WhenShown is registered
 * before the click that shows a dialog.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using IndicatorStandIn;
using Revolution.Testing;
using Xunit;
using Indicator682 = EVTADOR.Revolution.rev682.v114.Indicator;
using TicketType = EVTADOR.Revolution.rev682.v114.Ticket.TicketType;

namespace rev682.Tests
{
    /// <summary>
    /// The 682 module's jobs, each through Revolution's MainForm (its menu handlers and navigation
    /// bar) with the window open under Xvfb, against the indicator stand-in.
    /// </summary>
    [Collection("Revolution")]
    public class Rev682Tests : IDisposable
    {
        /// <summary>
        /// The class names of the screens, listed in the order the navigation bar is expected to
        /// hold its items. The first test below compares this array element by element against the
        /// bar, so adding, removing or reordering a navigation item means editing this array in
        /// step. It holds 15 names, matching the item count checked in
        /// NewDocumentShowsTheNavigationGroupsAndTheFirstScreen.
        /// </summary>
        private static readonly string[] Screens =
        {
            "IndicatorInfoControl", "AuditControl", "ScalesControl", "GeneralControl", "CommControl", "UsbControl", "EthernetTcpControl",
            "DigIoControl", "AnalogControl", "FieldbusControl", "IdControl", "StreamControl", "TktInfoControl", "TicketEditorControl", "SetpointsControl"
        };

        /// <summary>
        /// Created once per test instance because xUnit builds a new object for each test. No test
        /// shares window state or a loaded indicator with another, and Dispose releases the app
        /// when the test ends.
        /// </summary>
        private readonly RevolutionApp m_app = new RevolutionApp("rev682.v114.dll");
        /// <summary>
        /// A random name under the system temp path keeps saved setups, dumps and print files apart
        /// between tests. Dispose deletes the whole tree recursively.
        /// </summary>
        private readonly string m_folder = Path.Combine(Path.GetTempPath(), "rev682-" + Path.GetRandomFileName());

        public Rev682Tests()
        {
            // Save As, dump writing and PrintToFile all expect this folder to exist before they
            // write into it.
            Directory.CreateDirectory(m_folder);
        }

        public void Dispose()
        {
            // The app is disposed before the folder is deleted.
            m_app.Dispose();
            Directory.Delete(m_folder, true);
        }

        /// <summary>A stand-in that answers the 682's verify command as a 682 does.</summary>
        private static StandInDevice Device()
        {
            // The Version string is what the module later reports as FirmwareRevision, as checked
            // in ConnectVerifiesThe682AndTheConfigModeCheckGuardsASend. Each call returns a new
            // device, and every test disposes its own.
            return new StandInDevice { Version = "682 1.14" };
        }

        /// <summary>
        /// File, New: the template in the program folder names the module (what the model picker
        /// lists), which loads with its navigation groups and items and opens on Indicator Info.
        /// </summary>
        [Fact]
        public void NewDocumentShowsTheNavigationGroupsAndTheFirstScreen()
        {
            // The template is read straight from disk, apart from the app. This checks the file
            // the model picker relies on, not the app's own loading of it.
            var template = new System.Xml.XmlDocument();
            template.Load(Path.Combine(RevolutionApp.ProgramFolder, "682.v114.xml"));
            // The ChildDLL Name attribute must name the module's assembly exactly, and the next
            // line checks that the assembly sits beside the template.
            Assert.Equal("rev682.v114.dll", template.SelectSingleNode("//Revolution/ChildDLL/@Name").Value);
            Assert.True(File.Exists(Path.Combine(RevolutionApp.ProgramFolder, "rev682.v114.dll")));

            var module = m_app.NewDocument<Indicator682>();
            // Groups are compared by their Text, in order.
            Assert.Equal(new[] { "Indicator", "Scale", "Base Configuration", "Stream Formatting", "Ticket Formatting", "Setpoints" },
                m_app.ExplorerBar.Groups.Select(g => g.Text));
            Assert.Equal(15, m_app.NavigationItems.Length);
            // A new document opens on the Indicator Info screen without any navigation.
            Assert.Equal("IndicatorInfoControl", m_app.Screen.GetType().Name);
            Assert.Equal("682", Ui.Find<Label>(m_app.Screen, "lblModelName").Text);
            Assert.Equal(682, module.ModelNumber);
        }

        /// <summary>Every navigation item opens its screen, and so does the Go To dialog (Navigation, Go To...).</summary>
        [Fact]
        public void EveryScreenOpensFromTheNavigationAndFromGoTo()
        {
            m_app.NewDocument();
            // Opens each navigation item by its text and collects the class name of the screen it
            // shows. The result must equal Screens in order, so one misrouted item fails the whole
            // comparison.
            Assert.Equal(Screens, m_app.NavigationItems.Select(item => m_app.Open(item.Text).GetType().Name));
            // Go To offers 14 destinations, which are every screen except AuditControl, in
            // navigation order. Each name is passed to GoTo and the resulting screen class is
            // compared against Screens with AuditControl removed.
            Assert.Equal(Screens.Where(s => s != "AuditControl"),
                new[] { "Indicator Info", "Scale", "Program", "Comm Ports", "USB Comm", "Ethernet TCP", "Digital Inputs", "Analog Outputs",
                    "Fieldbus", "Checkweigh IDs", "Stream Editor", "Ticket Information", "Ticket Editor", "Setpoint Definition" }
                    .Select(item => m_app.GoTo(item).GetType().Name));
        }

        /// <summary>The screens show the template's defaults; an edit marks the setup changed and is there when the screen is opened again.</summary>
        [Fact]
        public void EachScreenShowsTheTemplatesValuesAndKeepsAnEdit()
        {
            var module = m_app.NewDocument<Indicator682>();
            // Each line opens a screen and reads one control's text, which is the template's
            // default for that setting as displayed, not its machine value.
            Assert.Equal("10000", Ui.Find<TextBox>(m_app.Open("Scale"), "txtCapacity").Text);
            Assert.Equal("NTEP", Ui.Find<ListBox>(m_app.Open("Features"), "regulatoryMode").Text);
            Assert.Equal("9600", Ui.Find<ListBox>(m_app.Open("Comm Ports"), "baudRateList").Text);
            Assert.Equal("Command", Ui.Find<ListControl>(m_app.Open("USB Comm"), "triggerList").Text);
            Assert.Equal("10001", Ui.Find<TextBox>(m_app.Open("Ethernet TCP"), "txtServerPort").Text);
            Assert.Equal("Off", Ui.Find<ComboBox>(m_app.Open("Digital I/O"), "functionCombo0").Text);
            Assert.Equal("Gross", Ui.Find<ListControl>(m_app.Open("Analog Outputs"), "modeList").Text);
            Assert.Equal("None", Ui.Find<ListControl>(m_app.Open("Fieldbus"), "fieldbusNetwork").Text);
            Assert.Equal("Primary", Ui.Find<ListBox>(m_app.Open("Checkweigh IDs"), "lb_CW_ID_UNITS").Text);
            // Only reading the screens must not mark the setup changed.
            Assert.False(module.IsDirty);

            // Typing into the box alone updates the setting and sets IsDirty. Scale values are
            // held as doubles, hence the 25000d comparison below.
            Ui.Find<TextBox>(m_app.Open("Scale"), "txtCapacity").Text = "25000";
            Assert.True(module.IsDirty);
            Assert.Equal(25000d, module.Scale["SC.CAPACITY"].Value);
            // Reopening Scale shows the edited value again, so the edit lives in the setting and
            // not only in the text box.
            Assert.Equal("25000", Ui.Find<TextBox>(m_app.Open("Scale"), "txtCapacity").Text);
        }

        /// <summary>Import takes a dump's values; Save As writes the setup under its ConfigHash and Open reads it back.</summary>
        [Fact]
        public void SaveAndOpenRoundTripTheSetupAndImportTakesADumpsValues()
        {
            var module = m_app.NewDocument<Indicator682>();
            string dump = Path.Combine(m_folder, "dump.txt");
            // A #n suffix picks the instance: SC.CAPACITY#1 goes to scale 1 and EDP.BAUD#2 to comm
            // port #2. SP.KIND follows SETPOINT=2, so it lands on setpoint 2. HARDWARE=55 is
            // expected to set the option card to HARDWARE_RELAY.
            File.WriteAllText(dump, "SC.CAPACITY#1=1500\r\nEDP.BAUD#2=19200\r\nFIELDBUS.NETWORK=PROFINET\r\nSETPOINT=2\r\nSP.KIND=GROSS\r\nHARDWARE=55\r\n");
            m_app.ImportFile(dump);
            Assert.Equal(1500d, module.Scale["SC.CAPACITY"].Value);
            Assert.Equal("19200", module.CommPorts.GetCommPort("#2")["EDP.BAUD"].ToString());
            Assert.Equal("PROFINET", module.Fieldbus["FIELDBUS.NETWORK"].MachineValue);
            Assert.Equal("GROSS", module.Setpoints.GetSetpoint(2)["SP.KIND"].MachineValue);
            Assert.Equal(Indicator682.HARDWARE_RELAY, module.OptionCardHardware);
            // An import marks the setup changed, in the same way an edit does.
            Assert.True(module.IsDirty);

            module.Scale["SC.CAPACITY"].Value = 500d;
            module.Setpoints.GetSetpoint(3)["SP.ALIAS"].Value = "FILL";
            module.Ids.GetId("#2")["CW.ID.DESC1"].Value = "APPLES";
            // SaveAs returns the path it wrote, and that path is the one reopened below.
            string path = m_app.SaveAs(Path.Combine(m_folder, "682.rev"));
            string saved = File.ReadAllText(path);
            // Saved settings appear as NAME#instance=value lines beside a ConfigHash element.
            // OpenStopsAtAFileWhoseConfigurationWasChanged relies on that hash.
            Assert.Contains("<ConfigHash value=", saved);
            Assert.Contains("SC.CAPACITY#1=500", saved);
            Assert.Contains("CW.ID.DESC1#2=APPLES", saved);
            // Saving clears IsDirty and puts the file name in the window title.
            Assert.False(module.IsDirty);
            Assert.Equal("Revolution 682.rev", m_app.Form.Text);

            // The document is closed before reopening, so the values below can only come from the
            // file.
            m_app.Click("mnuFileClose_Click");
            m_app.OpenFile(path);
            // The indicator is fetched again from m_app.Indicator, so the assertions look at what
            // the app holds after Open, not at the old reference.
            module = (Indicator682)m_app.Indicator;
            Assert.Equal(500d, module.Scale["SC.CAPACITY"].Value);
            Assert.Equal("19200", module.CommPorts.GetCommPort("#2")["EDP.BAUD"].ToString());
            Assert.Equal("FILL", module.Setpoints.GetSetpoint(3)["SP.ALIAS"].Value);
            Assert.Equal("APPLES", module.Ids.GetId("#2")["CW.ID.DESC1"].ToString());
            // The option card from the earlier import survives Save and Open as well.
            Assert.Equal(Indicator682.HARDWARE_RELAY, module.OptionCardHardware);
            Assert.False(module.IsDirty);
        }

        /// <summary>Connect reads the version and the option card; a send stops while the indicator is in configuration mode.</summary>
        [Fact]
        public void ConnectVerifiesThe682AndTheConfigModeCheckGuardsASend()
        {
            using (var device = Device())
            {
                // Seeded before Connect, so the HARDWARE line is there when Connect reads the
                // option card. 99 is expected to map to HARDWARE_ANALOG_OUTPUT, compared after
                // Trim.
                device.Seed(new[] { "HARDWARE=99" });
                var module = m_app.NewDocument<Indicator682>();
                m_app.Open("Comm Ports");
                m_app.Connect(device);
                Assert.Equal("682 1.14", module.FirmwareRevision);
                Assert.Equal(Indicator682.HARDWARE_ANALOG_OUTPUT, module.OptionCardHardware.Trim());

                // With KNIX taken out of the device's ModeCommands, the section send must leave at
                // least one message and write nothing. EDP.BAUD#1, a Comm Ports setting, stays
                // unset on the device.
                device.ModeCommands.Remove("KNIX");
                m_app.Click("mnuCommDownloadSection_Click");
                Assert.NotEmpty(m_app.Messages);
                Assert.Null(device.GetValue("EDP.BAUD#1"));
            }
        }

        /// <summary>Get Configuration reads DUMPALL into every section and the screen shown.</summary>
        [Fact]
        public void GetConfigurationFillsTheScreensFromTheDump()
        {
            using (var device = Device())
            {
                // Each seeded line is expected to reach a different section: scale 1, comm port 1,
                // Ethernet, setpoint 4 through the SETPOINT line, the option card (61 is expected
                // as HARDWARE_DUAL_SERIAL), and ID #3.
                device.Seed(new[] { "SC.CAPACITY#1=3000", "SC.PRI.UNITS#1=KG", "EDP.BAUD#1=38400", "WIRED.IPADDR=10.1.2.3", "SETPOINT=4", "SP.KIND=NET",
                    "HARDWARE=61", "CW.ID.PRODID#3=P77" });
                var module = m_app.NewDocument<Indicator682>();
                m_app.Open("Scale");
                m_app.Connect(device);
                m_app.Click("mnuCommUpload_Click");
                // The joined messages are the failure text, so a failing run shows what Get
                // Configuration reported.
                Assert.True(m_app.Messages.Count == 0, string.Join(" | ", m_app.Messages));
                Assert.Contains("DUMPALL", device.Commands);
                // Scale was the screen shown during the upload, so its text box already shows the
                // new capacity without reopening.
                Assert.Equal("3000", Ui.Find<TextBox>(m_app.Screen, "txtCapacity").Text);
                // The machine value KG is shown as Kilograms through ToString.
                Assert.Equal("Kilograms", module.Scale["SC.PRI.UNITS"].ToString());
                Assert.Equal("38400", Ui.Find<ListBox>(m_app.Open("Comm Ports"), "baudRateList").Text);
                Assert.Equal("10.1.2.3", module.EthernetTcp["WIRED.IPADDR"].ToString());
                Assert.Equal("NET", module.Setpoints.GetSetpoint(4)["SP.KIND"].MachineValue);
                Assert.Equal("P77", module.Ids.GetId("#3")["CW.ID.PRODID"].ToString());
                Assert.Equal(Indicator682.HARDWARE_DUAL_SERIAL, module.OptionCardHardware);
            }
        }

        /// <summary>Send Configuration, after the configuration-mode check, sends every section and then the calibration.</summary>
        [Fact]
        public void SendConfigurationSendsEveryParameterToTheIndicator()
        {
            using (var device = Device())
            {
                var module = m_app.NewDocument<Indicator682>();
                // Edits in several sections (scale, comm port #3, setpoint 20, fieldbus), so the
                // download must cover each of them.
                module.Scale["SC.CAPACITY"].Value = 2500d;
                module.CommPorts.GetCommPort("#3")["EDP.ADDRESS"].Value = 7;
                module.Setpoints.GetSetpoint(20).ChangeSetpointKind("GROSS");
                module.Setpoints.GetSetpoint(20)["SP.ALIAS"].Value = "LAST";
                module.Fieldbus["FIELDBUS.NETWORK"].Value = "Modbus TCP";
                m_app.Connect(device);
                // The callback is registered before the menu click that shows DownloadForm. It
                // ticks all four parts, runs the download, and closes the form only after the
                // label reads Download Complete.
                Ui.WhenShown("DownloadForm", download =>
                {
                    foreach (var name in new[] { "chkStandard", "chkCalibration", "chkTicketFormats", "chkSetpoints" })
                        Ui.Field<CheckBox>(download, name).Checked = true;
                    Ui.Press(download, "Begin");
                    Assert.Equal("Download Complete", Ui.Field<Label>(download, "lblSending").Text);
                    Ui.Press(download, "Close");
                });
                m_app.Click("mnuCommDownload_Click");

                string[] sent = device.Commands;
                // The configuration-mode command KNIX must come before the first setting sent.
                Assert.True(Array.IndexOf(sent, "KNIX") < Array.IndexOf(sent, "SC.CAPACITY#1=2500"));
                // The calibration goes with Calibration Data, after the standard configuration.
                Assert.True(Array.IndexOf(sent, "SC.CAPACITY#1=2500") < Array.IndexOf(sent, "SC.WVAL#1=10000"));
                // LastIndexOf finds the final ID setting sent, here the tare of ID #10.
                // Calibration must follow even that, so all of the standard configuration precedes
                // it.
                Assert.True(Array.LastIndexOf(sent, "CW.ID.TARE#10=0") < Array.IndexOf(sent, "SC.WVAL#1=10000"));
                Assert.Equal("7", device.GetValue("EDP.ADDRESS#3"));
                Assert.Equal("LAST", device.GetValue("SP.ALIAS#20"));
                // Display values go out as machine values. For example, Modbus TCP is sent as
                // MODBUS_TCP, and the default USB trigger is sent as COMAND.
                Assert.Equal("MODBUS_TCP", device.GetValue("FIELDBUS.NETWORK"));
                Assert.Equal("COMAND", device.GetValue("USB.TRIGGER"));
                Assert.Equal("OFF", device.GetValue("DIO.4#0"));
                Assert.Equal("GROSS", device.GetValue("ALG.MODE#1"));
                Assert.Equal("BLANK", device.GetValue("SOFTKEY.FUNCTION#15"));
                // Ticket and stream formats are sent, and only their presence is checked.
                Assert.NotNull(device.GetValue("GFMT"));
                Assert.NotNull(device.GetValue("STRM.FORMAT#1"));
                // WIRED.MACID is never sent, even in a full download.
                Assert.Null(device.GetValue("WIRED.MACID"));
            }
        }

        /// <summary>Send and Get Section move the settings of the screen shown, and no others.</summary>
        [Fact]
        public void SendAndGetSectionMoveOnlyTheScreensSettings()
        {
            using (var device = Device())
            {
                var module = m_app.NewDocument<Indicator682>();
                m_app.Open("Fieldbus");
                m_app.Connect(device);
                // Changed after Connect with Fieldbus shown, so the section send picks up the
                // current value.
                module.Fieldbus["FIELDBUS.PROFIBUS.NODE"].Value = 12;
                m_app.Click("mnuCommDownloadSection_Click");
                Assert.Equal("12", device.GetValue("FIELDBUS.PROFIBUS.NODE"));
                // A setting from another screen stays unsent.
                Assert.Null(device.GetValue("SC.CAPACITY#1"));

                // The seeded node is read back by Get Section. The setting becomes the int 44, and
                // the shown canopenNode box updates to match.
                device.Seed(new[] { "FIELDBUS.CANOPEN.NODE=44" });
                m_app.Click("mnuCommUploadSection_Click");
                Assert.Equal(44, module.Fieldbus["FIELDBUS.CANOPEN.NODE"].Value);
                Assert.Equal("44", Ui.Find<TextBox>(m_app.Screen, "canopenNode").Text);
            }
        }

        /// <summary>File, Print prints every section and Print Section the screen shown (printed to a file in the print dialog).</summary>
        [Fact]
        public void PrintCoversTheSetupAndPrintSectionTheScreenShown()
        {
            var module = m_app.NewDocument<Indicator682>();
            module.Ids.GetId("#4")["CW.ID.DESC1"].Value = "PEARS";
            // The full print includes one line from each of several sections, among them the ID
            // description edited just above.
            string all = PrintToFile("mnuFilePrint_Click");
            foreach (string line in new[] { "Capacity: 10000", "Baud Rate: 9600", "Network: None", "PEARS", "Setpoint Configuration", "Function: Blank" })
                Assert.Contains(line, all);
            m_app.Open("Checkweigh IDs");
            // Print Section covers only Checkweigh IDs. The ID text is present and no Scale label
            // such as Capacity: appears.
            string section = PrintToFile("mnuFilePrintSection_Click");
            Assert.Contains("PEARS", section);
            Assert.DoesNotContain("Capacity:", section);
        }

        /// <summary>
        /// Each print goes to a file named after its handler, such as mnuFilePrint_Click.ps in the
        /// test folder, so the two prints in a test do not overwrite each other.
        /// </summary>
        private string PrintToFile(string handler) => m_app.PrintToFile(handler, Path.Combine(m_folder, handler + ".ps"));

        /// <summary>Edit, Copy and Paste move text between the screen's boxes into the setting; Reload Defaults restores the template's values.</summary>
        [Fact]
        public void EditCopyPasteAndReloadDefaultsWorkOnTheScreenShown()
        {
            var module = m_app.NewDocument<Indicator682>();
            var screen = (ContainerControl)m_app.Open("Scale");
            TextBox from = Ui.Find<TextBox>(screen, "txtCapacity"), to = Ui.Find<TextBox>(screen, "zeroRange");
            from.Text = "42";
            // The copy goes from txtCapacity to the zeroRange box. Pasting 42 there sets
            // SC.ZRANGE, the setting behind that box.
            m_app.CopyAndPaste(screen, from, to);
            Assert.Equal("42", to.Text);
            Assert.Equal(42d, module.Scale["SC.ZRANGE"].Value);

            // Reload Defaults restores capacity 10000 and refreshes the shown Scale screen too.
            m_app.Click("mnuEditReloadDefaults_Click");
            Assert.Equal(10000d, module.Scale["SC.CAPACITY"].Value);
            Assert.Equal("10000", Ui.Find<TextBox>(m_app.Screen, "txtCapacity").Text);
        }

        /// <summary>Tools: the Scale Wizard writes capacity and format, the Calibration Wizard zeroes and spans the indicator and keeps its counts, the Batching Wizard builds setpoints.</summary>
        [Fact]
        public void TheScaleCalibrationAndBatchingWizardsRunFromTheToolsMenu()
        {
            using (var device = Device())
            {
                var module = m_app.NewDocument<Indicator682>();
                m_app.Open("Scale");
                Ui.WhenShown("ScaleWizardForm", wizard =>
                {
                    Button next = Ui.Field<Button>(wizard, "btnNext");
                    // Presses Next at most six times, stopping as soon as the wizard hides. The
                    // loop ends whether the wizard closes early or not.
                    for (int i = 0; i < 6 && wizard.Visible; i++)
                        next.PerformClick();
                });
                m_app.Click("mnuToolsScaleWizard_Click");
                // Clicking through without entries is expected to leave capacity 120000 and format
                // 8888820, and the Scale screen shows the new capacity.
                Assert.Equal(120000d, module.Scale["SC.CAPACITY"].Value);
                Assert.Equal("8888820", module.Scale["SC.PRI.FMT"].ToString());
                Assert.Equal("120000", Ui.Find<TextBox>(m_app.Screen, "txtCapacity").Text);

                m_app.Connect(device);
                // The wizard's zero and span commands are added to ModeCommands, the same list
                // KNIX was removed from in the connect test.
                device.ModeCommands.AddRange(new[] { "SC.WZERO*", "SC.WSPAN*" });
                // These seeded values are what the wizard reads back after calibrating.
                // SC.LC.CW#1=80000 is the count expected later in the setting and in the wSpan
                // box.
                device.Seed(new[] { "SC.WVAL#1=10000", "SC.LC.CD#1=8000", "SC.LC.CW#1=80000", "SC.LC.CZ#1=7990", "SC.WLIN.F1#1=0", "SC.WLIN.F2#1=0",
                    "SC.WLIN.F3#1=0", "SC.WLIN.F4#1=0", "SC.WLIN.V1#1=0", "SC.WLIN.V2#1=0", "SC.WLIN.V3#1=0", "SC.WLIN.V4#1=0" });
                Ui.WhenShown("CalibrationWizardForm", wizard =>
                {
                    Button next = Ui.Find<Button>(wizard, "btnNext");
                    next.PerformClick();
                    next.PerformClick();
                    // The test weight is typed on the third page, after two Next presses. It is
                    // the 250 expected in the SC.WVAL#1 command.
                    Ui.Find<TextBox>(wizard, "txtTestWeight").Text = "250";
                    next.PerformClick();
                    Ui.Find<Button>(wizard, "btnCalZero").PerformClick();
                    next.PerformClick();
                    Ui.Find<Button>(wizard, "btnCalSpan").PerformClick();
                    next.PerformClick();
                    next.PerformClick();
                });
                m_app.Click("mnuToolsCalWizard_Click");
                // The filter keeps only zero, test-weight and span commands. They must appear
                // exactly once each and in this order: zero, then SC.WVAL#1=250, then span.
                Assert.Equal(new[] { "SC.WZERO#1", "SC.WVAL#1=250", "SC.WSPAN#1" },
                    device.Commands.Where(c => c == "SC.WZERO#1" || c.StartsWith("SC.WVAL#1=") || c == "SC.WSPAN#1"));
                Assert.Equal("80000", module.Scale["SC.LC.CW"].ToString());
                Assert.Equal("80000", Ui.Find<TextBox>(m_app.Screen, "wSpan").Text);

                m_app.Open("Setpoint Definition");
                Ui.WhenShown("BatchingWizardForm", wizard =>
                {
                    Button next = Ui.Field<Button>(wizard, "btnNext");
                    // Up to ten Next presses, stopping once the wizard closes.
                    for (int i = 0; i < 10 && wizard.Visible; i++)
                        next.PerformClick();
                });
                m_app.Click("mnuToolsBatchWizard_Click");
                // Setpoint 1 no longer has kind OFF once the Batching Wizard has run.
                Assert.NotEqual("OFF", module.Setpoints.GetSetpoint(1)["SP.KIND"].MachineValue);
            }
        }

        /// <summary>The Audit Trail screen's toolbar button reads the indicator's audit trail once connected.</summary>
        [Fact]
        public void TheAuditTrailScreensRefreshButtonReadsTheIndicatorsAuditTrail()
        {
            using (var device = Device())
            {
                device.Seed(new[] { "DUMPAUDIT=CFG 12 CAL 3" });
                m_app.NewDocument();
                Control audit = m_app.Open("Audit Trail Info");
                // Before a connection, the audit box holds text mentioning connecting, matched
                // without regard to case.
                Assert.Contains("connect", Ui.Find<RichTextBox>(audit, "auditOutput").Text, StringComparison.OrdinalIgnoreCase);
                m_app.Connect(device);
                // Single fails unless the module's toolbar holds exactly one push-style button.
                m_app.ClickButton(m_app.ModuleButtons.Single(b => b.Style == ToolBarButtonStyle.PushButton));
                Assert.Equal("CFG 12 CAL 3", Ui.Find<RichTextBox>(audit, "auditOutput").Text.Trim());
            }
        }

        /// <summary>
        /// What a section sends follows its own settings: an echo only without a remote trigger, a
        /// blank host name as 0, the industrial-mode settings only in industrial mode, the address
        /// and duplex only on ports 3 to 5 and the port type only on ports 4 and 5.
        /// </summary>
        [Fact]
        public void TheSectionsSendOnlyWhatTheirSettingsCallFor()
        {
            using (var device = Device())
            {
                var module = m_app.NewDocument<Indicator682>();
                m_app.Connect(device);
                IIndicatorComm comm = m_app.Comm;
                module.EthernetTcp["TCPS.TRIGGER"].Value = "Remote";
                module.EthernetTcp["TCPS.HOSTNAME"].Value = "";
                // Sections are sent directly through the app's comm object. The callback answers
                // true whatever it is given, and each send is expected to return true.
                Assert.True(module.EthernetTcp.SendToIndicator(comm, failed => true));
                // With trigger Remote and an empty host name, TCPS.HOSTNAME goes out as 0 and
                // TCPS.ECHO is not sent. TCPC1.ECHO still goes out, as ON.
                Assert.Equal("0", device.GetValue("TCPS.HOSTNAME"));
                Assert.Null(device.GetValue("TCPS.ECHO"));
                Assert.Equal("ON", device.GetValue("TCPC1.ECHO"));

                Assert.True(module.GeneralFeatures.SendToIndicator(comm, failed => true));
                // Under the template's NTEP regulatory mode REG.ZTARE is not sent. It is sent
                // after switching to Industrial.
                Assert.Null(device.GetValue("REG.ZTARE"));
                module.GeneralFeatures["REGULAT"].Value = "Industrial";
                Assert.True(module.GeneralFeatures.SendToIndicator(comm, failed => true));
                Assert.NotNull(device.GetValue("REG.ZTARE"));

                Assert.True(module.CommPorts.SendToIndicator(comm, failed => true));
                // EDP.ADDRESS is sent for port 3 but not port 1. EDP.TYPE is not sent for port 3
                // but is sent for port 5, as RS232.
                Assert.Null(device.GetValue("EDP.ADDRESS#1"));
                Assert.NotNull(device.GetValue("EDP.ADDRESS#3"));
                Assert.Null(device.GetValue("EDP.TYPE#3"));
                Assert.Equal("RS232", device.GetValue("EDP.TYPE#5"));
            }
        }

        /// <summary>
        /// In a dump the settings after SETPOINT=n belong to setpoint n until the HARDWARE line; a
        /// dump without HARDWARE leaves no option card, and one naming a setting twice is refused.
        /// </summary>
        [Fact]
        public void ADumpNumbersTheSetpointsUntilTheOptionCardLine()
        {
            var module = m_app.NewDocument<Indicator682>();
            string dump = Path.Combine(m_folder, "setpoints.txt");
            // SP.ALIAS and SP.VALUE follow SETPOINT=3, so they belong to setpoint 3. UID comes
            // after the HARDWARE line, so it goes to General Features.
            File.WriteAllText(dump, "SETPOINT=3\r\nSP.ALIAS=THIRD\r\nSP.VALUE=12.5\r\nHARDWARE=61\r\nUID=9\r\n");
            Assert.True(module.Import(dump));
            Assert.Equal("THIRD", module.Setpoints.GetSetpoint(3)["SP.ALIAS"].ToString());
            Assert.Equal(12.5d, module.Setpoints.GetSetpoint(3)["SP.VALUE"].Value);
            Assert.Equal("9", module.GeneralFeatures["UID"].ToString());
            Assert.Equal(Indicator682.HARDWARE_DUAL_SERIAL, module.OptionCardHardware);

            // The file is rewritten without a HARDWARE line, and this import resets the option
            // card to HARDWARE_NONE.
            File.WriteAllText(dump, "UID=10\r\n");
            module.Import(dump);
            Assert.Equal(Indicator682.HARDWARE_NONE, module.OptionCardHardware);

            // A dump naming UID twice makes ImportFile show an error. UID stays 10 from the import
            // before, so the refused file changes nothing.
            File.WriteAllText(dump, "UID=11\r\nUID=12\r\n");
            m_app.ImportFile(dump);
            Assert.Contains("There was an error importing the file.", m_app.Messages.Last());
            Assert.Equal("10", module.GeneralFeatures["UID"].ToString());
        }

        /// <summary>Open checks the file's ConfigHash: a file whose configuration was changed is not loaded.</summary>
        [Fact]
        public void OpenStopsAtAFileWhoseConfigurationWasChanged()
        {
            var module = m_app.NewDocument<Indicator682>();
            string path = m_app.SaveAs(Path.Combine(m_folder, "changed.rev"));
            // Only a value is edited and the stored ConfigHash stays as it was, so Load returns
            // false. The in-memory capacity of 7 is left untouched.
            File.WriteAllText(path, File.ReadAllText(path).Replace("SC.CAPACITY#1=10000", "SC.CAPACITY#1=99999"));
            module.Scale["SC.CAPACITY"].Value = 7d;
            Assert.False(module.Load(path));
            Assert.Equal(7d, module.Scale["SC.CAPACITY"].Value);
        }

        /// <summary>
        /// The screens follow their settings: the ID list marks a register that differs from the
        /// defaults, the display ranges refuse a low range above the capacity (a fractional one
        /// stays when the split changes), and the fieldbus
        /// settings open only while a port's trigger is Fieldbus.
        /// </summary>
        [Fact]
        public void TheScreensFollowTheirSettings()
        {
            var module = m_app.NewDocument<Indicator682>();
            // Only ID #2 differs from the defaults, so the second list item is red and the first
            // and third are black.
            module.Ids.GetId("#2")["CW.ID.TARGET"].Value = 5d;
            ListView ids = Ui.Find<ListView>(m_app.Open("Checkweigh IDs"), "itemsList");
            Assert.Equal(new[] { System.Drawing.Color.Black, System.Drawing.Color.Red, System.Drawing.Color.Black },
                ids.Items.Cast<ListViewItem>().Take(3).Select(i => i.ForeColor));

            module.Scale["SC.SPLIT"].Value = "2 Range";
            Control scale = m_app.Open("Scale");
            TextBox low = Ui.Find<TextBox>(scale, "lowRangeCapacity");
            // 20000 is above the template capacity of 10000 and is refused with the error text.
            // 5000 clears the error and reaches SC.RANGE1.
            low.Text = "20000";
            Assert.Equal("Low Range must be less than mid range and scale capacities", Ui.Field<ErrorProvider>(scale, "ErrorProvider1").GetError(low));
            low.Text = "5000";
            Assert.Equal("", Ui.Field<ErrorProvider>(scale, "ErrorProvider1").GetError(low));
            Assert.Equal(5000d, module.Scale["SC.RANGE1"].Value);
            // A fractional range is kept (and refused) while another split is chosen.
            low.Text = "2.5";
            // Choosing 3 Range changes SC.SPLIT to 3RNG, and the box keeps the fractional 2.5 it
            // was given.
            Ui.Choose(scale, "splitList_orig", "3 Range");
            Assert.Equal("3RNG", module.Scale["SC.SPLIT"].MachineValue);
            Assert.Equal("2.5", low.Text);

            // Fieldbus controls are disabled while no port's trigger is Fieldbus. Port #2 is then
            // set to Fieldbus, and Comm Ports is opened before Fieldbus is checked again.
            Assert.False(Ui.Find<Control>(m_app.Open("Fieldbus"), "fieldbusNetwork").Enabled);
            module.CommPorts.GetCommPort("#2")["EDP.TRIGGER"].Value = "Fieldbus";
            m_app.Open("Comm Ports");
            Assert.True(Ui.Find<Control>(m_app.Open("Fieldbus"), "fieldbusNetwork").Enabled);
        }

        /// <summary>Swapping two setpoints (each copied whole) keeps their settings under their new numbers and marks the setup changed.</summary>
        [Fact]
        public void SwappedSetpointsKeepTheirSettingsUnderTheirNewNumbers()
        {
            var module = m_app.NewDocument<Indicator682>();
            module.Setpoints.GetSetpoint(1).ChangeSetpointKind("GROSS");
            module.Setpoints.GetSetpoint(1)["SP.ALIAS"].Value = "FIRST";
            module.Setpoints.GetSetpoint(2)["SP.ALIAS"].Value = "SECOND";
            // The swap moves whole setpoints: aliases change places, and setpoint 1's GROSS kind
            // is now under number 2. Save writes the moved alias with its new suffix, #2.
            module.Setpoints.SwapSetpoints(1, 2);
            Assert.Equal("SECOND", module.Setpoints.GetSetpoint(1)["SP.ALIAS"].ToString());
            Assert.Equal("FIRST", module.Setpoints.GetSetpoint(2)["SP.ALIAS"].ToString());
            Assert.Equal("GROSS", module.Setpoints.GetSetpoint(2)["SP.KIND"].MachineValue);
            Assert.Contains("SP.ALIAS#2=FIRST", module.Setpoints.Save());

            // A swap of two setpoints that no other links to marks the setup changed too.
            m_app.SaveAs(Path.Combine(m_folder, "swap.rev"));
            // SaveAs has just cleared IsDirty, so IsDirty being true here comes from this swap
            // alone.
            module.Setpoints.SwapSetpoints(3, 4);
            Assert.True(module.IsDirty);
        }

        /// <summary>The four print format ticket types are told apart, each by its own code.</summary>
        [Fact]
        public void ThePrintFormatTicketTypesAreDistinct()
        {
            // Each of the four values' ToString gives its own name, in order from PrintFormat1 to
            // PrintFormat4.
            Assert.Equal(new[] { "PrintFormat1", "PrintFormat2", "PrintFormat3", "PrintFormat4" },
                new[] { TicketType.PrintFormat1, TicketType.PrintFormat2, TicketType.PrintFormat3, TicketType.PrintFormat4 }.Select(t => t.ToString()));
        }
    }
}
