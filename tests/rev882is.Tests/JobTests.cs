using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using IndicatorStandIn;
using Revolution.Testing;
using Xunit;

namespace rev882is.Tests
{
    /// <summary>
    /// The 882IS module's jobs, each run through Revolution's own menu handlers with MainForm open
    /// under Xvfb and the module loaded from the program folder; the indicator is the stand-in.
    /// </summary>
    [Collection("Revolution")]
    public class JobTests : IDisposable
    {
        /// <summary>
        /// The module's library name: every test starts RevolutionApp with it, and the File New
        /// test checks that the template's ChildDLL entry names it and that it sits in the program
        /// folder.
        /// </summary>
        internal const string Dll = "rev882is.v2.dll";

        /// <summary>
        /// xUnit builds a new instance for each test, so each test writes into a fresh folder of
        /// its own and never sees another test's setup.rev.
        /// </summary>
        private readonly string m_folder = Folder();

        /// <summary>A folder of the test's own for its files (a file dialog lists the folder it opens in).</summary>
        internal static string Folder() => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "rev882is-" + Path.GetRandomFileName())).FullName;

        /// <summary>
        /// The recursive delete also removes the saved and altered .rev files the tests leave
        /// behind.
        /// </summary>
        public void Dispose() => Directory.Delete(m_folder, true);

        /// <summary>Navigation item, screen, Go To entry (the Navigation menu names them as the bar does).</summary>
        private static readonly string[][] SCREENS =
        {
            new[] { "Indicator Info", "IndicatorInfoControl" }, new[] { "Audit Trail Info", "AuditControl" }, new[] { "Scale", "ScalesControl" },
            new[] { "Features", "GeneralControl" }, new[] { "Comm Ports", "CommControl" }, new[] { "Ethernet TCP", "EthernetTCPControl" },
            new[] { "Digital I/O", "DigIoControl" }, new[] { "Analog Outputs", "AnalogControl" }, new[] { "Stream Editor", "StreamControl" },
            new[] { "Ticket Information", "TktInfoControl" }, new[] { "Ticket Editor", "TicketEditorControl" },
        };

        internal static StandInDevice Device(params string[] values)
        {
            var device = new StandInDevice { Version = "882IS 2.00" };
            device.Seed(values);
            return device;
        }

        /// <summary>The Comm Ports screen with one of its ports chosen in its list.</summary>
        internal static Control Port(RevolutionApp app, int number)
        {
            // Opening Comm Ports first guarantees the list belongs to the screen now shown, which
            // the callers then read through app.Screen.
            Control screen = app.Open("Comm Ports");
            ListView ports = Ui.Find<ListView>(screen, "lvwPorts");
            // Every selected item is cleared first, so the chosen port ends up the only selected
            // one and the screen cannot keep showing another port's settings.
            ports.SelectedItems.Cast<ListViewItem>().ToList().ForEach(i => i.Selected = false);
            // Items are matched on their Tag "#n", not their text; Single throws if no item, or
            // more than one item, carries that tag.
            ports.Items.Cast<ListViewItem>().Single(i => (string)i.Tag == "#" + number).Selected = true;
            // Lets the selection-change handling run before returning, so the screen's lists
            // already show the chosen port when the caller reads them.
            Application.DoEvents();
            return screen;
        }

        /// <summary>File, New: the picker reads the template's header in the program folder, the module loads with its navigation groups and items and opens on the Indicator Info screen.</summary>
        [Fact]
        public void FileNewListsTheModelAndLoadsItsNavigationAndFirstScreen()
        {
            using (var app = new RevolutionApp(Dll))
            {
                // The template is loaded straight from the program folder, the same file the
                // picker reads on File New.
                var template = new XmlDocument();
                template.Load(Path.Combine(RevolutionApp.ProgramFolder, "882is.v2.xml"));
                using (var picker = (Form)Activator.CreateInstance(app.Form.GetType().Assembly.GetType("EVTADOR.Revolution.SelectIndicatorForm")))
                {
                    // Ui.Call reaches the picker's ExtractXMLValue by name, and each read takes an
                    // XPath and the attribute to return.
                    Func<string, string, string> read = (path, attribute) => (string)Ui.Call(picker, "ExtractXMLValue", template, path, attribute);
                    // The six expected values match the six reads below in order: model number,
                    // name, revision, verify command, verify pattern and child library.
                    Assert.Equal(new[] { "882", "882IS", "2.00", "VERSION", "882", Dll },
                                 new[] { read("//Revolution/ModelNbr", "Number"), read("//Revolution/ModelName", "Name"), read("//Revolution/ModelRev", "Version"),
                                         read("//Revolution/VerifyCommand", "Value"), read("//Revolution/VerifyPattern", "Value"), read("//Revolution/ChildDLL", "Name") });
                }
                Assert.True(File.Exists(Path.Combine(RevolutionApp.ProgramFolder, Dll)));

                var rev = app.NewDocument<EVTADOR.Revolution.rev882is.v2.Indicator>();
                Assert.Equal("882IS", rev.IndicatorName);
                Assert.Equal(new[] { "Indicator", "Scale", "Base Configuration", "Stream Formatting", "Ticket Formatting" },
                    app.ExplorerBar.Groups.Select(g => g.Text).ToArray());
                // The bar's items come in the SCREENS order; FW Version Info has no entry in the
                // table, so the bar is expected to have no such item.
                Assert.Equal(SCREENS.Select(s => s[0]), app.NavigationItems.Select(i => i.Text));
                // A new document opens on Indicator Info without any navigation call.
                Assert.Equal("IndicatorInfoControl", app.Screen.GetType().Name);
                Assert.Equal("882IS", Ui.Find<Label>(app.Screen, "lblModelName").Text);
            }
        }

        /// <summary>Every navigation item opens its screen, and so do the Navigation menu's entry and the Go To dialog; the menu and Go To also reach the firmware versions.</summary>
        [Fact]
        public void EveryScreenOpensFromTheNavigationAndFromGoTo()
        {
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                // FW Version Info is added only here, because it is reached from the Navigation
                // menu and Go To but has no bar item.
                foreach (string[] screen in SCREENS.Concat(new[] { new[] { "FW Version Info", "VersionsControl" } }))
                {
                    // The bar has no FW Version Info item, so only the menu and Go To are checked
                    // for it.
                    if (screen[0] != "FW Version Info")
                        Assert.Equal(screen[1], app.Open(screen[0]).GetType().Name);
                    // Another screen is opened first so the menu click has to change the screen;
                    // Scale is used for every target but Scale itself, which starts from Features.
                    app.Open(screen[0] == "Scale" ? "Features" : "Scale");
                    // The menu names the Ticket Information screen "Ticket Formatting"; every
                    // other entry uses the bar's text, and First throws if no entry matches.
                    string menuName = screen[0].Replace("Ticket Information", "Ticket Formatting");
                    app.NavigationMenu.MenuItems.Cast<MenuItem>().First(m => m.Text == menuName).PerformClick();
                    Assert.Equal(screen[1], app.Screen.GetType().Name);

                    // The same switch away from the target is needed again, or Go To would pass
                    // with the screen already shown.
                    app.Open(screen[0] == "Scale" ? "Features" : "Scale");
                    Assert.Equal(screen[1], app.GoTo(screen[0]).GetType().Name);
                }
            }
        }

        /// <summary>The screens show the template's defaults; an edit marks the setup changed (and the title bar) and is there when the screen is opened again.</summary>
        [Fact]
        public void EachScreenShowsTheTemplatesValuesAndKeepsAnEdit()
        {
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                // Each expected value is the template's default for the first port, the scale and
                // so on, read from freshly opened screens.
                Assert.Equal("10000", Ui.Find<TextBox>(app.Open("Scale"), "txtGraduations").Text);
                Assert.Equal("lb", Ui.Find<ListBox>(app.Screen, "lstPriUnits").Text);
                DataGridView features = Ui.Find<DataGridView>(app.Open("Features"), c => true);
                Assert.Equal("Off", features.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == "POWERSAVINGMODE").Cells[1].Value);
                Assert.Equal("9600", Ui.Find<ListBox>(Port(app, 1), "baudRateList").Text);
                Assert.Equal("Command", Ui.Find<ListBox>(app.Screen, "triggerList").Text);
                Assert.Equal("255.255.255.0", Ui.Find<TextBox>(app.Open("Ethernet TCP"), "netmaskTextBox").Text);
                Assert.Equal("Off", Ui.Find<ComboBox>(app.Open("Digital I/O"), "functionCombo0").Text);
                Assert.Equal("Gross", Ui.Find<ListBox>(app.Open("Analog Outputs"), "modeList").Text);
                Assert.Equal("Generic", Ui.Find<ListBox>(app.Open("Ticket Information"), "lstPrinterModel").Text);
                // Only showing the screens must leave the setup unchanged.
                Assert.False(app.Indicator.IsDirty);

                // Setting the box's text is the edit; the assertion after it shows it reaches the
                // setting at once, without leaving the screen.
                Ui.Find<TextBox>(app.Open("Scale"), "txtGraduations").Text = "5000";
                Assert.True(app.Indicator.IsDirty);
                Ui.Choose(Port(app, 2), "baudRateList", "19200");
                // Opening Scale again and reading port 2 show the edits were kept in the setup,
                // not only in the controls.
                Assert.Equal("5000", Ui.Find<TextBox>(app.Open("Scale"), "txtGraduations").Text);
                Assert.Equal("19200", Ui.Find<ListBox>(Port(app, 2), "baudRateList").Text);
                // Port 1 still shows 9600, so an edit on one port stays in that port's settings.
                Assert.Equal("9600", Ui.Find<ListBox>(Port(app, 1), "baudRateList").Text);
            }
        }

        /// <summary>Save As writes the setup under its ConfigHash and names the file in the title bar, Open reads it back (a changed Config is refused), and Import takes its values into a new setup.</summary>
        [Fact]
        public void SaveAndOpenRoundTripTheSetupAndImportTakesAnotherFilesValues()
        {
            // The file goes into the test's own folder, which Dispose deletes.
            string file = Path.Combine(m_folder, "setup.rev");
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                Ui.Find<TextBox>(app.Open("Scale"), "txtGraduations").Text = "5000";
                Ui.Choose(Port(app, 3), "baudRateList", "38400");
                Ui.Find<TextBox>(app.Open("Ethernet TCP"), "ipAddressTextBox").Text = "10.0.0.5";
                app.SaveAs(file);
                string saved = File.ReadAllText(file);
                // The saved text holds the ConfigHash element and each setting as a "KEY#n=value"
                // line, with the edits from all three screens.
                Assert.Contains("<ConfigHash value=", saved);
                Assert.Contains("SC.GRADS#1=5000", saved);
                Assert.Contains("EDP.BAUD#3=38400", saved);
                Assert.Contains("ETH.IPADDRESS=10.0.0.5", saved);
                // Saving clears the changed mark and puts the file name in the title bar.
                Assert.False(app.Indicator.IsDirty);
                Assert.Contains("setup.rev", app.Form.Text);
            }
            // A second application reads the file, so the values can only come from disk and not
            // from the first setup still in memory.
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                app.OpenFile(file);
                Assert.Equal("5000", Ui.Find<TextBox>(app.Open("Scale"), "txtGraduations").Text);
                Assert.Equal("38400", Ui.Find<ListBox>(Port(app, 3), "baudRateList").Text);
                Assert.Equal("10.0.0.5", Ui.Find<TextBox>(app.Open("Ethernet TCP"), "ipAddressTextBox").Text);
                Assert.False(app.Indicator.IsDirty);

                string tampered = Path.Combine(m_folder, "tampered.rev");
                // Only one value is changed and the ConfigHash is left alone, so the hash no
                // longer matches and Load returns false.
                File.WriteAllText(tampered, File.ReadAllText(file).Replace("SC.GRADS#1=5000", "SC.GRADS#1=6000"));
                Assert.False(app.Indicator.Load(tampered));
            }
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                // Import brings in the same values as Open but, unlike Open, leaves the setup
                // marked changed.
                app.ImportFile(file);
                Assert.Equal("5000", Ui.Find<TextBox>(app.Open("Scale"), "txtGraduations").Text);
                Assert.True(app.Indicator.IsDirty);
            }
        }

        /// <summary>Get Configuration reads the indicator's DUMPALL and its version, and the screens show it.</summary>
        [Fact]
        public void GetConfigurationFillsTheScreensFromTheDump()
        {
            // Each seeded line exercises one screen; REGULAT=INDUST is what makes the industrial
            // mode button enabled and REG.ZTARE readable below.
            using (var device = Device("SC.GRADS#1=7000", "SC.PRI.UNITS#1=KG", "EDP.BAUD#2=4800", "EDP.TRIGGER#1=IOMOD", "EDP.BAUD#1=115200", "ETH.IPADDRESS=10.1.2.3",
                "DIO.3#0=TARE", "ALG.MODE#1=NET", "REGULAT=INDUST", "REG.ZTARE=YES", "GFMT.PRN=2"))
            using (var app = new RevolutionApp(Dll))
            {
                var rev = app.NewDocument<EVTADOR.Revolution.rev882is.v2.Indicator>();
                app.Connect(device);
                // Click runs the main form's menu handler by its method name, here the one for Get
                // Configuration.
                app.Click("mnuCommUpload_Click");

                // No message box is raised during the read.
                Assert.Empty(app.Messages);
                Assert.Contains("dumpall", device.Commands);
                Assert.Equal("882IS 2.00", rev.FirmwareRevision);
                Assert.Equal("7000", Ui.Find<TextBox>(app.Open("Scale"), "txtGraduations").Text);
                Assert.Equal("kg", Ui.Find<ListBox>(app.Screen, "lstPriUnits").Text);
                Assert.Equal("4800", Ui.Find<ListBox>(Port(app, 2), "baudRateList").Text);
                // The dump's IOMOD is shown as "IO Module", and KG as "kg" on the Scale screen.
                Assert.Equal("IO Module", Ui.Find<ListBox>(Port(app, 1), "triggerList").Text);
                // With port 1 set to that trigger, its baud list offers only 57600 and 115200, and
                // the dumped 115200 is selected.
                Assert.Equal(new[] { "57600", "115200" }, Ui.Find<ListBox>(app.Screen, "baudRateList").Items.Cast<string>());
                Assert.Equal("115200", Ui.Find<ListBox>(app.Screen, "baudRateList").Text);
                Assert.Equal("10.1.2.3", Ui.Find<TextBox>(app.Open("Ethernet TCP"), "ipAddressTextBox").Text);
                Assert.Equal("Tare", Ui.Find<ComboBox>(app.Open("Digital I/O"), "functionCombo2").Text);
                Assert.Equal("Net", Ui.Find<ListBox>(app.Open("Analog Outputs"), "modeList").Text);
                Assert.True(Ui.Find<Button>(app.Open("Features"), "btnIndustrialMode").Enabled);
                Assert.Equal("Yes", rev.GeneralFeatures.IndustrialModeSettings["REG.ZTARE"].ToString());
                // GFMT.PRN=2 becomes printer 2 on the ticket named "Gross Format".
                Assert.Equal(2, rev.Tickets.GetTicket("Gross Format").Printer);
                // Reading from the indicator leaves the setup unchanged.
                Assert.False(rev.IsDirty);
            }
        }

        /// <summary>Send Configuration (after the configuration-mode check) sends every setting of the setup: standard, ticket formats and calibration.</summary>
        [Fact]
        public void SendConfigurationSendsEveryParameterAfterTheConfigModeCheck()
        {
            string file = Path.Combine(m_folder, "setup.rev");
            using (var device = Device())
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                Ui.Choose(Port(app, 4), "terminationList", "CR");
                Ui.Find<TextBox>(app.Open("Scale"), "txtGraduations").Text = "2500";
                // The setup is saved before sending so the file's Config text gives the full list
                // of settings expected to go out.
                app.SaveAs(file);
                app.Connect(device);

                string status = null;
                // The callback runs when the modal DownloadForm appears; it ticks both boxes,
                // starts the send, reads the status and closes the form so the menu handler can
                // return.
                Ui.WhenShown("DownloadForm", form =>
                {
                    Ui.Find<CheckBox>(form, "chkCalibration").Checked = true;
                    Ui.Find<CheckBox>(form, "chkTicketFormats").Checked = true;
                    Ui.Find<Button>(form, "btnBegin").PerformClick();
                    status = Ui.Find<Label>(form, "lblSending").Text;
                    form.Close();
                });
                app.Click("mnuCommDownload_Click");

                Assert.Equal("Download Complete", status);
                // Commands sent before KNIX, such as Connect's own, are skipped; sent[0] is KNIX
                // and sent[1] the first setting.
                string[] sent = device.Commands.SkipWhile(c => c != "KNIX").ToArray();
                Assert.Equal("SC.ACCUM#1=OFF", sent[1]);
                var config = new XmlDocument();
                config.Load(file);
                // Everything saved is sent but the MAC address (read only) and the industrial mode
                // settings, which go only while the regulatory mode is INDUST.
                string[] expected = config.SelectSingleNode("//Indicator/Config").InnerText
                    .Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries)
                    .Where(l => !l.StartsWith("ETH.MACADDRESS=") && !l.StartsWith("REG.")).ToArray();
                // Both sides are sorted, so only the first setting's position is checked; the
                // comparison still counts duplicates and extra or missing lines.
                Assert.Equal(expected.OrderBy(l => l), sent.Skip(1).OrderBy(l => l));
                Assert.Equal("CR", device.GetValue("EDP.TERMIN#4"));
                Assert.Equal("2500", device.GetValue("SC.GRADS#1"));
            }
        }

        /// <summary>Send and Get Section move only the settings of the screen shown (the port chosen on Comm Ports), after the configuration-mode check.</summary>
        [Fact]
        public void GetAndSendSectionMoveOnlyTheScreensSection()
        {
            using (var device = Device())
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                app.Connect(device);
                Control screen = app.Open("Digital I/O");
                Ui.Choose(screen, "functionCombo1", "Print");
                int before = device.Commands.Length;
                app.Click("mnuCommDownloadSection_Click");
                // A Digital I/O section send is KNIX followed by the four DIO settings in order,
                // with only the second changed.
                Assert.Equal(new[] { "KNIX", "DIO.1#0=OFF", "DIO.2#0=PRINT", "DIO.3#0=OFF", "DIO.4#0=OFF" }, device.Commands.Skip(before));

                // The new value is seeded before port 3 is chosen, so the section read has
                // something different to fetch.
                device.Seed(new[] { "EDP.BAUD#3=57600" });
                Port(app, 3);
                before = device.Commands.Length;
                app.Click("mnuCommUploadSection_Click");
                Assert.Contains("EDP.BAUD#3", device.Commands.Skip(before));
                // No command ending in "#1" goes out, so the other ports' settings, port 1 among
                // them, are not read.
                Assert.DoesNotContain(device.Commands.Skip(before), c => c.EndsWith("#1"));
                // The screen shows the value just read without being opened again.
                Assert.Equal("57600", Ui.Find<ListBox>(app.Screen, "baudRateList").Text);
            }
        }

        /// <summary>Connect verifies the indicator and reads its version and option card; an indicator that refuses KNIX is not in configuration mode, and nothing is sent.</summary>
        [Fact]
        public void ConnectVerifiesTheIndicatorAndTheConfigModeCheckGuardsASend()
        {
            using (var device = Device("HARDWARE=153"))
            using (var app = new RevolutionApp(Dll))
            {
                var rev = app.NewDocument<EVTADOR.Revolution.rev882is.v2.Indicator>();
                app.Connect(device);
                Assert.Contains("VERSION", device.Commands);
                Assert.Contains("HARDWARE", device.Commands);
                Assert.Equal("882IS 2.00", rev.FirmwareRevision);
                // Trim is applied because only the card code is compared, not any padding around
                // it.
                Assert.Equal("153", rev.OptionCardHardware.Trim());

                device.Refuse = true;
                Ui.Choose(app.Open("Digital I/O"), "functionCombo1", "Print");
                int before = device.Commands.Length;
                app.Click("mnuCommDownloadSection_Click");
                Assert.Contains("configuration mode", string.Join(" | ", app.Messages));
                // After the refused KNIX no DIO setting is sent, so the check stops the whole
                // section.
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
                Ui.Choose(Port(app, 2), "baudRateList", "2400");
                // The print controller is the one the printing library builds for the whole
                // indicator, and it is reused for the single screen.
                IPrintController pc = RevolutionApp.PrintDocumentOf((IChildPrint)app.Indicator);
                // The whole setup's text carries every section heading plus the port 2 edit and
                // the Features default.
                string all = ((IChildPrint)app.Indicator).GetPrintData(pc);
                foreach (string heading in new[] { "Scale #1", "Features", "Industrial Regulatory Mode Settings", "Digital I/O", "Comm Port Configuration",
                    "Stream Format Configuration", "Analog Output Configuration", "Ethernet TCP/IP" })
                    Assert.Contains(heading, all);
                Assert.Contains("Baud Rate: 2400", all);
                Assert.Contains("Power Saving Mode: Off", all);

                // The screen shown also implements IChildPrint and returns only its own section,
                // so the port edit is there but the scale heading is not.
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
                var rev = app.NewDocument<EVTADOR.Revolution.rev882is.v2.Indicator>();
                var screen = (ContainerControl)app.Open("Ethernet TCP");
                TextBox from = Ui.Find<TextBox>(screen, "ipAddressTextBox"), to = Ui.Find<TextBox>(screen, "defaultGatewayTextBox");
                from.Text = "192.168.1.20";
                // CopyAndPaste works through the Edit menu on the focused boxes, and the gateway
                // setting takes the pasted text.
                app.CopyAndPaste(screen, from, to);
                Assert.Equal("192.168.1.20", to.Text);
                Assert.Equal("192.168.1.20", rev.EthernetTCP["ETH.DEFAULTGATEWAY"].ToString());

                // Reload Defaults on the Ethernet TCP screen puts both the gateway setting and the
                // IP box back to 0.0.0.0.
                app.Click("mnuEditReloadDefaults_Click");
                Assert.Equal("0.0.0.0", rev.EthernetTCP["ETH.DEFAULTGATEWAY"].ToString());
                Assert.Equal("0.0.0.0", Ui.Find<TextBox>(app.Screen, "ipAddressTextBox").Text);
            }
        }

        /// <summary>Tools, Calibration Wizard on the Scale screen: test weight, zero, span and Finish; the indicator's new calibration is written into the scale's settings.</summary>
        [Fact]
        public void TheCalibrationWizardCalibratesTheScaleFromTheToolsMenu()
        {
            // The seeded calibration values are what the wizard reads back after the span, so CW
            // 80000 and CZ 7990 are expected afterwards.
            using (var device = Device("SC.WVAL#1=10000", "SC.LC.CD#1=8000", "SC.LC.CW#1=80000", "SC.LC.CZ#1=7990", "SC.WLIN.F1#1=0", "SC.WLIN.F2#1=0",
                "SC.WLIN.F3#1=0", "SC.WLIN.F4#1=0", "SC.WLIN.V1#1=0", "SC.WLIN.V2#1=0", "SC.WLIN.V3#1=0", "SC.WLIN.V4#1=0"))
            using (var app = new RevolutionApp(Dll))
            {
                var rev = app.NewDocument<EVTADOR.Revolution.rev882is.v2.Indicator>();
                app.Open("Scale");
                app.Connect(device);
                device.ModeCommands.AddRange(new[] { "SC.WZERO*", "SC.WSPAN*" });
                // The wizard is driven step by step: the first two Next clicks reach the test
                // weight page, then zero, span and the final Next clicks finish it.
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
                    next.PerformClick();
                });
                app.Click("mnuToolsCalWizard_Click");

                // The indicator receives zero, then the test weight of 250, then span, in that
                // order.
                Assert.Equal(new[] { "SC.WZERO#1", "SC.WVAL#1=250", "SC.WSPAN#1" },
                    device.Commands.Where(c => c == "SC.WZERO#1" || c.StartsWith("SC.WVAL#1=") || c == "SC.WSPAN#1"));
                Assert.Equal("250", rev.Scale["SC.WVAL"].ToString());
                Assert.Equal("80000", rev.Scale["SC.LC.CW"].ToString());
                Assert.Equal("7990", rev.Scale["SC.LC.CZ"].ToString());
                // Taking the new calibration into the scale's settings marks the setup changed.
                Assert.True(rev.IsDirty);
            }
        }

        /// <summary>The Audit Trail and FW Version screens' toolbar buttons read the indicator's audit trail and firmware versions.</summary>
        [Fact]
        public void TheAuditAndVersionScreensToolbarButtonsReadTheIndicator()
        {
            using (var device = Device("DUMPAUDIT=CALIB 3 2024-01-02", "DUMPVERSIONS=CPU 2.00"))
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                app.Connect(device);
                app.Open("Audit Trail Info");
                app.ClickButton("Refresh Audit Trail Info");
                Assert.Contains("DUMPAUDIT", device.Commands);
                // The audit line can sit in any control of the screen, so the text of all
                // descendants is searched.
                Assert.Contains("CALIB 3 2024-01-02", string.Concat(Ui.Descendants(app.Screen).Select(c => c.Text)));
                // The versions are read on a worker thread and shown from the message loop: the
                // screen reads them as it opens, and Refresh is pressed once that read has ended.
                app.GoTo("FW Version Info");
                var output = Ui.Find<RichTextBox>(app.Screen, "versionOutput");
                void WaitForVersions()
                {
                    // The wait polls at most 50 times, pumping messages for 100 ms each time, so
                    // about five seconds before the assertion fails.
                    for (int wait = 0; wait < 50 && !output.Text.Contains("CPU 2.00"); wait++)
                        Ui.Pump(100);
                }
                WaitForVersions();
                // The box is emptied so the second wait ends only when the refresh's own result
                // arrives.
                output.Text = "";
                app.ClickButton("Refresh Firmware Version Info");
                WaitForVersions();
                // Two DUMPVERSIONS commands are sent: one read as the screen opens and one from
                // Refresh.
                Assert.Equal(2, device.Commands.Count(c => c == "DUMPVERSIONS"));
                Assert.Contains("CPU 2.00", output.Text);
            }
        }
    }
}
