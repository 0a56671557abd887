/*
 * Drives the tracer module's jobs end to end through the host application's own menus, dialogs and
 * screens, and asserts what reaches the setup, the saved file and the StandInDevice. Each test
 * builds a RevolutionApp, calls NewDocument before touching any screen, and, where the indicator
 * is involved, calls Connect with a seeded StandInDevice before clicking a handler by name.
 * Screens are reached through Open, GoTo or the Port helper, and controls are found by name with
 * Ui.Find. Dialogs are modal, so their steps are registered with Ui.WhenShown before the click
 * that shows them. Each test class instance owns a temporary folder that Dispose removes.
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

namespace revtracerav2.Tests
{
    /// <summary>
    /// The tracer AV2 module's jobs, each run through Revolution's own menu handlers with MainForm
    /// open under Xvfb and the module loaded from the program folder; the indicator is the stand-in.
    /// </summary>
    [Collection("Revolution")]
    public class JobTests : IDisposable
    {
        /// <summary>
        /// Names the module the app loads. It is also the ChildDLL name the template must give and
        /// the file that must exist in the program folder.
        /// </summary>
        internal const string Dll = "revtracerav2.v1.dll";

        /// <summary>
        /// xUnit creates a new instance for every test, so each test gets its own random folder and
        /// saved files never collide between tests.
        /// </summary>
        private readonly string m_folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "revtracerav2-" + Path.GetRandomFileName())).FullName;

        /// <summary>
        /// Recursive delete removes setup.rev and tampered.rev together with the folder.
        /// </summary>
        public void Dispose() => Directory.Delete(m_folder, true);

        /// <summary>Navigation item and screen; the Navigation menu names them as the bar does.</summary>
        private static readonly string[][] SCREENS =
        {
            new[] { "Indicator Info", "IndicatorInfoControl" }, new[] { "Audit Trail Info", "AuditControl" }, new[] { "Scale", "ScalesControl" },
            new[] { "Features", "GeneralControl" }, new[] { "Comm Ports", "CommControl" }, new[] { "Ethernet TCP", "EthernetTCPControl" },
            new[] { "Digital I/O", "DigIOControl" }, new[] { "Stream Editor", "StreamControl" },
        };

        /// <summary>The Go To dialog's entries for those screens (it lists no Audit Trail or Ethernet TCP).</summary>
        private static readonly string[][] GOTO =
        {
            new[] { "Indicator Info", "IndicatorInfoControl" }, new[] { "Scale", "ScalesControl" }, new[] { "General", "GeneralControl" },
            new[] { "Comm Ports", "CommControl" }, new[] { "Digital Inputs", "DigIOControl" }, new[] { "Stream Editor", "StreamControl" },
        };

        /// <summary>
        /// Every device answers with the same version, which Connect and Get Configuration tests
        /// compare with FirmwareRevision. Values are "KEY=VALUE" lines. With no arguments nothing
        /// is seeded beyond the version.
        /// </summary>
        internal static StandInDevice Device(params string[] values)
        {
            var device = new StandInDevice { Version = "TRACER AV2 1.00" };
            device.Seed(values);
            return device;
        }

        /// <summary>The Comm Ports screen with one of its ports chosen in its list.</summary>
        internal static Control Port(RevolutionApp app, string suffix)
        {
            // Opening Comm Ports first makes it the shown screen, which the section and print
            // tests rely on.
            Control screen = app.Open("Comm Ports");
            ListView ports = Ui.Find<ListView>(screen, "lvwPorts");
            // Clears any earlier selection so that only the requested port is selected afterwards.
            ports.SelectedItems.Cast<ListViewItem>().ToList().ForEach(i => i.Selected = false);
            // Single throws when no port, or more than one, carries this tag, so a wrong suffix
            // fails the test here.
            ports.Items.Cast<ListViewItem>().Single(i => (string)i.Tag == suffix).Selected = true;
            // Lets the selection handlers run so the screen shows the chosen port's settings
            // before callers read them.
            Application.DoEvents();
            return screen;
        }

        /// <summary>File, New: the picker reads the template's header in the program folder, the module loads with its navigation groups and items and opens on the Indicator Info screen.</summary>
        [Fact]
        public void FileNewListsTheModelAndLoadsItsNavigationAndFirstScreen()
        {
            using (var app = new RevolutionApp(Dll))
            {
                // The template is read independently so the picker's parsing can be checked
                // against the same document.
                var template = new XmlDocument();
                template.Load(Path.Combine(RevolutionApp.ProgramFolder, "traceraV2.v1.xml"));
                // The picker type is fetched from the main form's assembly by name and created by
                // reflection; the using block disposes it.
                using (var picker = (Form)Activator.CreateInstance(app.Form.GetType().Assembly.GetType("EVTADOR.Revolution.SelectIndicatorForm")))
                {
                    // Each read passes the template, an XPath and an attribute name to the
                    // picker's own ExtractXMLValue.
                    Func<string, string, string> read = (path, attribute) => (string)Ui.Call(picker, "ExtractXMLValue", template, path, attribute);
                    // The expected values line up one to one with the five reads below, in the
                    // same order.
                    Assert.Equal(new[] { "Tracer AV2", "1.00", "VERSION", "TRACER", Dll },
                                 new[] { read("//Revolution/ModelName", "Name"), read("//Revolution/ModelRev", "Version"),
                                         read("//Revolution/VerifyCommand", "Value"), read("//Revolution/VerifyPattern", "Value"), read("//Revolution/ChildDLL", "Name") });
                }
                Assert.True(File.Exists(Path.Combine(RevolutionApp.ProgramFolder, Dll)));

                // The typed overload hands back the module's indicator so its properties can be
                // checked directly.
                var tracer = app.NewDocument<EVTADOR.Revolution.revtracerav2.v1.Indicator>();
                Assert.Equal("Tracer AV2", tracer.IndicatorName);
                Assert.Equal(new[] { "Indicator", "Scale", "Base Configuration", "Stream Formatting" }, app.ExplorerBar.Groups.Select(g => g.Text).ToArray());
                // SCREENS is compared in order, so the bar must list the items exactly as the
                // array does.
                Assert.Equal(SCREENS.Select(s => s[0]), app.NavigationItems.Select(i => i.Text));
                Assert.Equal("IndicatorInfoControl", app.Screen.GetType().Name);
                Assert.Equal("Tracer AV2", Ui.Find<Label>(app.Screen, "lblModelName").Text);
            }
        }

        /// <summary>Every navigation item opens its screen, and so do the Navigation menu's entry and the Go To dialog's.</summary>
        [Fact]
        public void EveryScreenOpensFromTheNavigationTheMenuAndGoTo()
        {
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                foreach (string[] screen in SCREENS)
                {
                    // The first route is the navigation item itself.
                    Assert.Equal(screen[1], app.Open(screen[0]).GetType().Name);
                    // The test moves away first, so the menu click has to change the screen rather
                    // than find it already shown. Scale moves to Features, because Scale is the
                    // usual place to leave.
                    app.Open(screen[0] == "Scale" ? "Features" : "Scale");
                    // First throws if the Navigation menu lacks an entry with the item's text.
                    app.NavigationMenu.MenuItems.Cast<MenuItem>().First(m => m.Text == screen[0]).PerformClick();
                    Assert.Equal(screen[1], app.Screen.GetType().Name);
                }
                foreach (string[] screen in GOTO)
                {
                    // Same move-away step as above, so GoTo has to actually switch screens.
                    app.Open(screen[0] == "Scale" ? "Features" : "Scale");
                    Assert.Equal(screen[1], app.GoTo(screen[0]).GetType().Name);
                }
            }
        }

        /// <summary>The screens show the template's defaults; an edit marks the setup changed and is there when the screen is opened again.</summary>
        [Fact]
        public void EachScreenShowsTheTemplatesValuesAndKeepsAnEdit()
        {
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                // These are the template's defaults, read straight after New.
                Assert.Equal("10000", Ui.Find<TextBox>(app.Open("Scale"), "txtCapacity").Text);
                Assert.Equal("NTEP", Ui.Find<ListBox>(app.Open("Features"), "regulatoryMode").Text);
                Assert.False(Ui.Find<CheckBox>(app.Screen, "bagOverweightAlarmEnable").Checked);
                // Port #1's settings; the next line reads the same screen without choosing again.
                Assert.Equal("9600", Ui.Find<ListBox>(Port(app, "#1"), "baudRateList").Text);
                Assert.Equal("Command", Ui.Find<ListBox>(app.Screen, "inputTypeList").Text);
                Assert.Equal("Command", Ui.Find<ComboBox>(app.Open("Ethernet TCP"), "cbServerTrigger").Text);
                Assert.Equal("Off", Ui.Find<ListBox>(app.Screen, "wifiEnableList").Text);
                Assert.Equal("Off", Ui.Find<ComboBox>(app.Open("Digital I/O"), "functionCombo0").Text);
                Assert.Equal("Off", Ui.Find<ComboBox>(app.Open("Stream Editor"), "streamFormatList").Text);
                // Opening screens and reading their controls must not mark the setup changed.
                Assert.False(app.Indicator.IsDirty);

                // A single text edit is enough to set IsDirty.
                Ui.Find<TextBox>(app.Open("Scale"), "txtCapacity").Text = "5000";
                Assert.True(app.Indicator.IsDirty);
                Ui.Choose(Port(app, "#2"), "baudRateList", "19200");
                Ui.Find<CheckBox>(app.Open("Features"), "bagOverweightAlarmEnable").Checked = true;
                Ui.Choose(app.Open("Stream Editor"), "streamFormatList", "Custom");
                // Each value is read after navigating away and back, so it must come from the
                // setup rather than from a control left alive.
                Assert.Equal("5000", Ui.Find<TextBox>(app.Open("Scale"), "txtCapacity").Text);
                Assert.Equal("19200", Ui.Find<ListBox>(Port(app, "#2"), "baudRateList").Text);
                // Port #1 keeps 9600 after port #2 was changed, which shows each port stores its
                // own settings.
                Assert.Equal("9600", Ui.Find<ListBox>(Port(app, "#1"), "baudRateList").Text);
                Assert.True(Ui.Find<CheckBox>(app.Open("Features"), "bagOverweightAlarmEnable").Checked);
                Assert.Equal("Custom", Ui.Find<ComboBox>(app.Open("Stream Editor"), "streamFormatList").Text);
            }
        }

        /// <summary>Save As writes the setup under its ConfigHash and names the file in the title bar, Open reads it back (a changed Config is refused), and Import takes its values into a new setup.</summary>
        [Fact]
        public void SaveAndOpenRoundTripTheSetupAndImportTakesAnotherFilesValues()
        {
            // Lives in the per-test folder, so Dispose removes it.
            string file = Path.Combine(m_folder, "setup.rev");
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                Ui.Find<TextBox>(app.Open("Scale"), "txtCapacity").Text = "5000";
                // The input type of port #4 is saved under the USB.TRIGGER key, as the assertions
                // below show.
                Ui.Choose(Port(app, "#4"), "inputTypeList", "Legal Stream");
                Ui.Find<TextBox>(app.Open("Ethernet TCP"), "ipAddressTextBox").Text = "10.0.0.5";
                // Saving clears IsDirty and puts the file name into the title.
                app.SaveAs(file);
                string saved = File.ReadAllText(file);
                Assert.Contains("<ConfigHash value=", saved);
                Assert.Contains("SC.CAPACITY#1=5000", saved);
                Assert.Contains("USB.TRIGGER=STRLGL", saved);
                Assert.Contains("WIRED.IPADDR=10.0.0.5", saved);
                Assert.False(app.Indicator.IsDirty);
                Assert.Equal("Revolution setup.rev", app.Form.Text);
            }
            // A fresh app, so every value checked here can only have come from the file.
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                app.OpenFile(file);
                Assert.Equal("5000", Ui.Find<TextBox>(app.Open("Scale"), "txtCapacity").Text);
                Assert.Equal("Legal Stream", Ui.Find<ListBox>(Port(app, "#4"), "inputTypeList").Text);
                Assert.Equal("10.0.0.5", Ui.Find<TextBox>(app.Open("Ethernet TCP"), "ipAddressTextBox").Text);
                // Opening a file leaves the setup unchanged, unlike Import below.
                Assert.False(app.Indicator.IsDirty);

                // Changes a value but keeps the old ConfigHash, so the hash no longer matches the
                // Config text.
                string tampered = Path.Combine(m_folder, "tampered.rev");
                File.WriteAllText(tampered, File.ReadAllText(file).Replace("SC.CAPACITY#1=5000", "SC.CAPACITY#1=6000"));
                // Load reports failure with false for a file whose Config no longer matches its
                // hash.
                Assert.False(app.Indicator.Load(tampered));
            }
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                // Import takes the values and marks the setup changed, so it still needs its own
                // save.
                app.ImportFile(file);
                Assert.Equal("5000", Ui.Find<TextBox>(app.Open("Scale"), "txtCapacity").Text);
                Assert.True(app.Indicator.IsDirty);
            }
        }

        /// <summary>Get Configuration reads the indicator's DUMPALL and its version, and the screens show it.</summary>
        [Fact]
        public void GetConfigurationFillsTheScreensFromTheDump()
        {
            // The seeded keys cover the scale, two ports, Ethernet, Digital I/O, stream,
            // regulatory mode and alarm, so one dump reaches every screen checked below.
            using (var device = Device("SC.CAPACITY#1=7000", "SC.PRI.UNITS#1=KG", "EDP.BAUD#2=4800", "USB.TRIGGER=STRIND", "WIRED.IPADDR=10.1.2.3",
                "WIFIBT.ENABLED=BT", "DIO.3#0=TARE", "STRM.FORMAT#1=CUSTOM", "REGULAT=INDUST", "REG.PRTMOT=YES", "ALARM.ENABLE=ON", "ALARM.MESSAGE=HEAVY"))
            using (var app = new RevolutionApp(Dll))
            {
                var tracer = app.NewDocument<EVTADOR.Revolution.revtracerav2.v1.Indicator>();
                app.Connect(device);
                // Handlers are invoked by method name; this one runs Get Configuration.
                app.Click("mnuCommUpload_Click");

                // No messages means the job raised no error dialogs.
                Assert.Empty(app.Messages);
                // Compared in lower case, so the command's case does not matter.
                Assert.Contains("dumpall", device.Commands.Select(c => c.ToLowerInvariant()));
                Assert.Equal("TRACER AV2 1.00", tracer.FirmwareRevision);
                Assert.Equal("7000", Ui.Find<TextBox>(app.Open("Scale"), "txtCapacity").Text);
                Assert.Equal("Kilograms", Ui.Find<ListBox>(app.Screen, "lstPriUnits").Text);
                Assert.Equal("4800", Ui.Find<ListBox>(Port(app, "#2"), "baudRateList").Text);
                // USB.TRIGGER=STRIND shows as Industrial Stream on port #4.
                Assert.Equal("Industrial Stream", Ui.Find<ListBox>(Port(app, "#4"), "inputTypeList").Text);
                Assert.Equal("10.1.2.3", Ui.Find<TextBox>(app.Open("Ethernet TCP"), "ipAddressTextBox").Text);
                Assert.Equal("Bluetooth", Ui.Find<ListBox>(app.Screen, "wifiEnableList").Text);
                // DIO.3#0 lands in functionCombo2: the combos count from zero, the keys from one.
                Assert.Equal("Tare", Ui.Find<ComboBox>(app.Open("Digital I/O"), "functionCombo2").Text);
                Assert.Equal("Custom", Ui.Find<ComboBox>(app.Open("Stream Editor"), "streamFormatList").Text);
                Control features = app.Open("Features");
                // REGULAT=INDUST enables the industrial options button.
                Assert.True(Ui.Find<Button>(features, "industrialOptionsButton").Enabled);
                Assert.True(Ui.Find<CheckBox>(features, "bagOverweightAlarmEnable").Checked);
                Assert.Equal("HEAVY", Ui.Find<TextBox>(features, "bagOverweightMessage").Text);
                // REG.PRTMOT goes into the industrial settings rather than onto a visible control.
                Assert.Equal("Yes", tracer.GeneralFeatures.IndustrialModeSettings["REG.PRTMOT"].ToString());
            }
        }

        /// <summary>Send Configuration (after the configuration-mode check) sends every setting of the setup, the calibration when chosen.</summary>
        [Fact]
        public void SendConfigurationSendsEveryParameterAfterTheConfigModeCheck()
        {
            string file = Path.Combine(m_folder, "setup.rev");
            using (var device = Device())
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                Ui.Choose(Port(app, "#1"), "terminationList", "CR");
                Ui.Find<TextBox>(app.Open("Scale"), "txtCapacity").Text = "2500";
                Ui.Choose(app.Open("Features"), "regulatoryMode", "Industrial");
                // Saved before sending, so the file's Config text is the full list of what the
                // setup holds.
                app.SaveAs(file);
                app.Connect(device);

                string status = null;
                // The download form is modal and the click below blocks until it closes, so its
                // steps must be registered first. They tick calibration, begin, read the status
                // and then close the form.
                Ui.WhenShown("DownloadForm", form =>
                {
                    Ui.Find<CheckBox>(form, "chkCalibration").Checked = true;
                    Ui.Find<Button>(form, "btnBegin").PerformClick();
                    status = Ui.Find<Label>(form, "lblSending").Text;
                    form.Close();
                });
                // Runs Send Configuration.
                app.Click("mnuCommDownload_Click");

                // The status is read while the form is still open.
                Assert.Equal("Download Complete", status);
                // The KNIX check comes first. Everything from it onward is the send itself, so
                // sent[0] is KNIX.
                string[] sent = device.Commands.SkipWhile(c => c != "KNIX").ToArray();
                // The capacity is the first setting after the check.
                Assert.Equal("SC.CAPACITY#1=2500", sent[1]);
                var config = new XmlDocument();
                config.Load(file);
                // Everything saved is sent but the MAC address (read only) and the weighment
                // statistics, which the indicator keeps.
                string[] expected = config.SelectSingleNode("//Indicator/Config").InnerText
                    .Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries)
                    .Where(l => !l.StartsWith("WIRED.MACID=") && !l.StartsWith("SC.NUMWEIGH") && !l.StartsWith("SC.MAX_")).ToArray();
                // Both sides are sorted, so after the first setting only the set of lines is
                // checked, not their order.
                Assert.Equal(expected.OrderBy(l => l), sent.Skip(1).OrderBy(l => l));
                // The device keeps each value it receives, so the chosen termination and mode can
                // be read back.
                Assert.Equal("CR", device.GetValue("EDP.TERMIN#1"));
                Assert.Equal("INDUST", device.GetValue("REGULAT"));
            }
        }

        /// <summary>Send and Get Section move only the settings of the screen shown (the port chosen on Comm Ports).</summary>
        [Fact]
        public void GetAndSendSectionMoveOnlyTheScreensSection()
        {
            using (var device = Device())
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                app.Connect(device);
                Ui.Choose(app.Open("Digital I/O"), "functionCombo1", "Print");
                // Counting commands first limits later checks to this job's commands only.
                int before = device.Commands.Length;
                app.Click("mnuCommDownloadSection_Click");
                // Only the shown Digital I/O section is sent, in key order after KNIX.
                // functionCombo1 maps to DIO.2#0.
                Assert.Equal(new[] { "KNIX", "DIO.1#0=OFF", "DIO.2#0=PRINT", "DIO.3#0=OFF", "DIO.4#0=OFF" }, device.Commands.Skip(before));

                // Reseeding changes the value the device will report for port #2's baud rate.
                device.Seed(new[] { "EDP.BAUD#2=57600" });
                // Port #2 becomes the shown selection, and so the section to get.
                Port(app, "#2");
                before = device.Commands.Length;
                app.Click("mnuCommUploadSection_Click");
                Assert.Contains("EDP.BAUD#2", device.Commands.Skip(before));
                // Nothing for port #1 is asked, so Get Section follows the chosen port.
                Assert.DoesNotContain(device.Commands.Skip(before), c => c.EndsWith("#1"));
                Assert.Equal("57600", Ui.Find<ListBox>(app.Screen, "baudRateList").Text);
            }
        }

        /// <summary>Connect verifies the indicator and reads its version; an indicator that refuses KNIX is not in configuration mode, and nothing is sent.</summary>
        [Fact]
        public void ConnectVerifiesTheIndicatorAndTheConfigModeCheckGuardsASend()
        {
            using (var device = Device())
            using (var app = new RevolutionApp(Dll))
            {
                var tracer = app.NewDocument<EVTADOR.Revolution.revtracerav2.v1.Indicator>();
                app.Connect(device);
                // Connect verifies the indicator with the VERSION command.
                Assert.Contains("VERSION", device.Commands);
                Assert.Equal("TRACER AV2 1.00", tracer.FirmwareRevision);

                // From here on the device refuses KNIX.
                device.Refuse = true;
                Ui.Choose(app.Open("Digital I/O"), "functionCombo1", "Print");
                int before = device.Commands.Length;
                app.Click("mnuCommDownloadSection_Click");
                Assert.Contains("configuration mode", string.Join(" | ", app.Messages));
                // Only the check reaches the device; no setting follows a refusal.
                Assert.Equal(new[] { "KNIX" }, device.Commands.Skip(before));
            }
        }

        /// <summary>Print covers every section, Print Section the screen shown, as the printing library's page renderer asks them for their text.</summary>
        [Fact]
        public void PrintCoversEverySectionAndPrintSectionTheScreenShown()
        {
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                // Port leaves Comm Ports shown with port #2 chosen, which the section print below
                // depends on.
                Ui.Choose(Port(app, "#2"), "baudRateList", "2400");
                // The controller comes from the indicator's print document and is shared by both
                // print calls.
                IPrintController pc = RevolutionApp.PrintDocumentOf((IChildPrint)app.Indicator);
                // The indicator's print data covers every section.
                string all = ((IChildPrint)app.Indicator).GetPrintData(pc);
                foreach (string heading in new[] { "Scale #1", "Features", "Industrial Regulatory Mode Settings", "Digital I/O", "Comm Port Configuration",
                    "Stream Format Configuration", "Ethernet TCP/IP", "Bag Overweight Alarm Enabled: Off" })
                    Assert.Contains(heading, all);
                Assert.Contains("Baud Rate: 2400", all);

                // The shown screen prints only its own section, port #2 included, and no scale
                // heading.
                string section = ((IChildPrint)app.Screen).GetPrintData(pc);
                Assert.Contains("Baud Rate: 2400", section);
                Assert.DoesNotContain("Scale #1", section);
            }
        }

        /// <summary>Edit, Copy and Paste move text between the screen's boxes into the setting; Reload Defaults puts the screen's settings back to the template's.</summary>
        [Fact]
        public void EditCopyPasteAndReloadDefaultsWorkOnTheScreenShown()
        {
            using (var app = new RevolutionApp(Dll))
            {
                var tracer = app.NewDocument<EVTADOR.Revolution.revtracerav2.v1.Indicator>();
                var screen = (ContainerControl)app.Open("Ethernet TCP");
                // Both boxes belong to the shown Ethernet TCP screen, so copy and paste stay
                // within it.
                TextBox from = Ui.Find<TextBox>(screen, "ipAddressTextBox"), to = Ui.Find<TextBox>(screen, "defaultGatewayTextBox");
                from.Text = "192.168.1.20";
                app.CopyAndPaste(screen, from, to);
                Assert.Equal("192.168.1.20", to.Text);
                // The pasted text reaches the WIRED.GATEWAY setting, not just the box.
                Assert.Equal("192.168.1.20", tracer.EthernetTcp["WIRED.GATEWAY"].ToString());

                // Reload Defaults acts on the shown screen; it resets the setting and the box to
                // the template's value.
                app.Click("mnuEditReloadDefaults_Click");
                Assert.Equal("0.0.0.0", tracer.EthernetTcp["WIRED.GATEWAY"].ToString());
                Assert.Equal("0.0.0.0", Ui.Find<TextBox>(app.Screen, "defaultGatewayTextBox").Text);
            }
        }

        /// <summary>Tools, Calibration Wizard on the Scale screen: test weight, zero, span and Finish; the indicator's new calibration is written into the scale's settings.</summary>
        [Fact]
        public void TheCalibrationWizardCalibratesTheScaleFromTheToolsMenu()
        {
            // The dump supplies the calibration values the wizard reads back after Finish,
            // including SC.LC.CW=80000.
            using (var device = Device("SC.WVAL#1=10000", "SC.LC.CD#1=8000", "SC.LC.CW#1=80000", "SC.LC.CZ#1=7990", "SC.WLIN.F1#1=0", "SC.WLIN.F2#1=0",
                "SC.WLIN.F3#1=0", "SC.WLIN.F4#1=0", "SC.WLIN.V1#1=0", "SC.WLIN.V2#1=0", "SC.WLIN.V3#1=0", "SC.WLIN.V4#1=0"))
            using (var app = new RevolutionApp(Dll))
            {
                var tracer = app.NewDocument<EVTADOR.Revolution.revtracerav2.v1.Indicator>();
                // The wizard is reached from the Scale screen, so it is opened before the click.
                app.Open("Scale");
                app.Connect(device);
                // The zero and span commands are added to the device's ModeCommands before the
                // wizard sends them.
                device.ModeCommands.AddRange(new[] { "SC.WZERO*", "SC.WSPAN*" });
                Ui.WhenShown("CalibrationWizardForm", wizard =>
                {
                    // Two Next clicks reach the test weight page. Then come zero, span, and two
                    // more clicks for Finish.
                    Button next = Ui.Find<Button>(wizard, "btnNext");
                    next.PerformClick();
                    next.PerformClick();
                    Ui.Find<TextBox>(wizard, "txtTestWeight").Text = "250";
                    next.PerformClick();
                    Ui.Find<Button>(wizard, "btnCalZero").PerformClick();
                    next.PerformClick();
                    Ui.Find<Button>(wizard, "btnCalSpan").PerformClick();
                    next.PerformClick();
                    next.PerformClick();
                });
                app.Click("mnuToolsCalWizard_Click");

                // The filter keeps only the three calibration commands, so their order is checked:
                // zero, the test weight, then span.
                Assert.Equal(new[] { "SC.WZERO#1", "SC.WVAL#1=250", "SC.WSPAN#1" },
                    device.Commands.Where(c => c == "SC.WZERO#1" || c.StartsWith("SC.WVAL#1=") || c == "SC.WSPAN#1"));
                Assert.Equal("250", tracer.Scale["SC.WVAL"].ToString());
                // After Finish the indicator's values are read back into the scale's settings, so
                // the seeded 80000 appears here and on the screen.
                Assert.Equal("80000", tracer.Scale["SC.LC.CW"].ToString());
                Assert.Equal("80000", Ui.Find<TextBox>(app.Screen, "wSpan").Text);
                // The new calibration marks the setup changed.
                Assert.True(tracer.IsDirty);
            }
        }

        /// <summary>Tools, Scale Wizard on the Scale screen writes the capacity, format and units chosen.</summary>
        [Fact]
        public void TheScaleWizardWritesCapacityFormatAndUnits()
        {
            using (var app = new RevolutionApp(Dll))
            {
                var tracer = app.NewDocument<EVTADOR.Revolution.revtracerav2.v1.Indicator>();
                app.Open("Scale");
                Ui.WhenShown("ScaleWizardForm", wizard =>
                {
                    // Ui.Field is used here instead of Ui.Find to get the wizard's Next button.
                    Button next = Ui.Field<Button>(wizard, "btnNext");
                    // Next is clicked at most six times and stops once the wizard hides, so every
                    // page keeps its defaults.
                    for (int i = 0; i < 6 && wizard.Visible; i++)
                        next.PerformClick();
                });
                app.Click("mnuToolsScaleWizard_Click");
                // The capacity is a number, while the format and units are compared through their
                // text.
                Assert.Equal(120000d, tracer.Scale["SC.CAPACITY"].Value);
                Assert.Equal("8888820", tracer.Scale["SC.PRI.FMT"].ToString());
                Assert.Equal("Pounds", tracer.Scale["SC.PRI.UNITS"].ToString());
                Assert.Equal("120000", Ui.Find<TextBox>(app.Screen, "txtCapacity").Text);
            }
        }

        /// <summary>The Audit Trail screen's toolbar button reads the indicator's audit trail.</summary>
        [Fact]
        public void TheAuditTrailToolbarButtonReadsTheIndicator()
        {
            // The seeded DUMPAUDIT line is what the device returns for the audit trail.
            using (var device = Device("DUMPAUDIT=CALIB 3 2024-01-02"))
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                app.Connect(device);
                app.Open("Audit Trail Info");
                // The toolbar button is found by its text.
                app.ClickButton("Refresh Audit Trail Info");
                Assert.Contains("DUMPAUDIT", device.Commands);
                // All the screen's control texts are joined, so the check does not depend on which
                // control shows the trail.
                Assert.Contains("CALIB 3 2024-01-02", string.Concat(Ui.Descendants(app.Screen).Select(c => c.Text)));
            }
        }
    }
}
