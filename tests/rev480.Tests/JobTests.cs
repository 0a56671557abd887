/*
 * Drives the 480 module end to end through the host application's own menu handlers and screens,
 * and checks what reaches the StandInDevice and what the screens show. xUnit builds a new class
 * instance for every test, so each test gets its own host application and its own temporary folder
 * from the two fields, and Dispose removes both afterwards. Tests that talk to an indicator build
 * one with Device, which always seeds SC.GRADS so the configuration-mode check has a value to read
 * back. The SCREENS table pairs each navigation label with the control type it must open, and the
 * navigation, menu and print tests all key their checks on it.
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
using Rev480 = EVTADOR.Revolution.rev480.v311.Indicator;

namespace rev480.Tests
{
    /// <summary>
    /// The 480 module's jobs, each run through Revolution's own menu handlers with MainForm open
    /// under Xvfb and the module loaded from the program folder; the indicator is the stand-in.
    /// </summary>
    [Collection("Revolution")]
    public class JobTests : IDisposable
    {
        /// <summary>
        /// The module file the host loads from the program folder; the first test also requires the
        /// template's ChildDLL entry to name exactly this file.
        /// </summary>
        internal const string Dll = "rev480.v311.dll";

        /// <summary>
        /// Created per test instance, so no test sees another's open document, screens or
        /// connection.
        /// </summary>
        private readonly RevolutionApp m_app = new RevolutionApp(Dll);
        /// <summary>
        /// Created when the instance is built, under a random name, so files saved by one test
        /// never meet another's; it is removed with everything in it by Dispose.
        /// </summary>
        private readonly string m_folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "rev480-" + Path.GetRandomFileName())).FullName;

        public void Dispose()
        {
            // The application is closed before its folder is deleted, so nothing it still holds is
            // under the folder when it goes.
            m_app.Dispose();
            // Recursive, because the save tests leave .rev files behind.
            Directory.Delete(m_folder, true);
        }

        /// <summary>A stand-in that answers as a 480 does; the config-mode check reads SC.GRADS.</summary>
        internal static StandInDevice Device(params string[] values)
        {
            // This version string comes back from Connect as the module's FirmwareRevision, which
            // is what the connect and upload tests compare against.
            var device = new StandInDevice { Version = "480 3.11" };
            // SC.GRADS is seeded ahead of the caller's values, because the send tests expect the
            // check's write-back to read SC.GRADS=10000 even when the test seeds nothing else.
            device.Seed(new[] { "SC.GRADS=10000" }.Concat(values));
            return device;
        }

        /// <summary>
        /// The navigation text comes first, then the screen control's type name; the order is the
        /// navigation order asserted in the first test, and index 2 (Scale) is the one the
        /// navigation test treats specially.
        /// </summary>
        private static readonly string[][] SCREENS =
        {
            new[] { "Indicator Info", "IndicatorInfoControl" }, new[] { "Audit Trail Info", "AuditControl" }, new[] { "Scale", "ScalesControl" },
            new[] { "Program", "GeneralControl" }, new[] { "Comm Ports", "CommControl" }, new[] { "Ethernet TCP", "EthernetTCPControl" },
            new[] { "Digital I/O", "DigIOControl" }, new[] { "Analog Outputs", "AnalogControl" }, new[] { "Ticket Information", "TicketInfoControl" },
            new[] { "Ticket Editor", "TicketEditorControl" }, new[] { "Setpoint Definition", "SetpointsControl" },
        };

        /// <summary>
        /// File, New: the picker reads the template's header in the program folder (as
        /// SelectIndicatorForm does) and lists the model with its DLL beside it; the module loads
        /// with its navigation and opens on the Indicator Info screen.
        /// </summary>
        [Fact]
        public void FileNewListsThe480LoadsItsNavigationAndOpensItsFirstScreen()
        {
            // The template header is read straight from the program folder file the host ships
            // beside the module.
            var template = new XmlDocument();
            template.Load(Path.Combine(RevolutionApp.ProgramFolder, "480std.v311.xml"));
            // The picker type is fetched by name from the host's assembly and built by reflection,
            // so only its private ExtractXMLValue is exercised; the using block disposes the form.
            using (var picker = (Form)Activator.CreateInstance(m_app.Form.GetType().Assembly.GetType("EVTADOR.Revolution.SelectIndicatorForm")))
            {
                // read takes an XPath and an attribute name and returns what ExtractXMLValue finds
                // there in the loaded template.
                Func<string, string, string> read = (path, attribute) => (string)Ui.Call(picker, "ExtractXMLValue", template, path, attribute);
                // The six expected values line up with the six reads below: model number, model
                // name, revision, verify command, verify pattern and DLL name.
                Assert.Equal(new[] { "480", "480", "3.11", "VERSION", "480", Dll },
                    new[] { read("//Revolution/ModelNbr", "Number"), read("//Revolution/ModelName", "Name"), read("//Revolution/ModelRev", "Version"),
                            read("//Revolution/VerifyCommand", "Value"), read("//Revolution/VerifyPattern", "Value"), read("//Revolution/ChildDLL", "Name") });
                // The picker lists the model only with its DLL present, so the named file must
                // exist in the same folder.
                Assert.True(File.Exists(Path.Combine(RevolutionApp.ProgramFolder, Dll)));
            }

            // The typed overload returns the loaded module itself, so its own properties can be
            // checked directly.
            var module = m_app.NewDocument<Rev480>();
            Assert.Equal(480, module.ModelNumber);
            Assert.Equal(new[] { "Indicator", "Scale", "Base Configuration", "Ticket Formatting", "Setpoints" }, m_app.ExplorerBar.Groups.Select(g => g.Text));
            // The navigation items must appear in exactly the SCREENS order, not merely contain
            // them.
            Assert.Equal(SCREENS.Select(s => s[0]), m_app.NavigationItems.Select(i => i.Text));
            Assert.Equal("IndicatorInfoControl", m_app.Screen.GetType().Name);
            // The Indicator Info screen shows the model name taken from the template.
            Assert.Equal("480", Ui.Find<Label>(m_app.Screen, "lblModelName").Text);
        }

        /// <summary>Every navigation item opens its screen, and so do the Navigation menu's entries and the Go To dialog's items.</summary>
        [Fact]
        public void EveryScreenOpensFromTheNavigationTheNavigationMenuAndGoTo()
        {
            m_app.NewDocument();
            // The Navigation menu's label for each SCREENS entry, by the same index; entries 7 and
            // 8 differ from the navigation labels ("Analog Output", "Ticket Formatting").
            string[] menu = { "Indicator Info", "Audit Trail Info", "Scale", "Program", "Comm Ports", "Ethernet TCP", "Digital I/O", "Analog Output", "Ticket Formatting", "Ticket Editor", "Setpoint Definition" };
            // The Go To dialog's label for each SCREENS entry; null at index 5 means Ethernet TCP
            // has no Go To item, so that step is skipped for it.
            string[] goTo = { "Indicator Info", "Audit Trail Info", "Scale", "Program", "Communications", null, "Digital Inputs", "Analog Outputs", "Ticket Information", "Ticket Editor", "Setpoint Definition" };
            for (int i = 0; i < SCREENS.Length; i++)
            {
                // Another screen is opened first so every route really switches screens; Scale is
                // used as that other screen, except when Scale itself is under test (index 2),
                // where Program is used.
                string other = i == 2 ? "Program" : "Scale";
                m_app.Open(other);
                // Open returns the screen it brought up, so its type name is checked against
                // SCREENS.
                Assert.Equal(SCREENS[i][1], m_app.Open(SCREENS[i][0]).GetType().Name);

                m_app.Open(other);
                // The menu item is found by label and clicked, which runs the same handler a
                // user's click would.
                m_app.NavigationMenu.MenuItems.Cast<MenuItem>().First(m => m.Text == menu[i]).PerformClick();
                Assert.Equal(SCREENS[i][1], m_app.Screen.GetType().Name);

                // Only entries with a Go To label are tried through the dialog.
                if (goTo[i] != null)
                {
                    m_app.Open(other);
                    Assert.Equal(SCREENS[i][1], m_app.GoTo(goTo[i]).GetType().Name);
                }
            }
        }

        /// <summary>The screens show the template's defaults; an edit marks the setup changed and is there when the screen is opened again.</summary>
        [Fact]
        public void TheScreensShowTheTemplatesValuesAndKeepAnEdit()
        {
            var module = m_app.NewDocument<Rev480>();
            // These are the template's defaults for a new setup, one per screen that has an
            // editable setting.
            Assert.Equal("10000", Ui.Find<TextBox>(m_app.Open("Scale"), "txtGraduations").Text);
            Assert.Equal("NTEP", Ui.Find<ComboBox>(m_app.Open("Program"), "REGULAT").Text);
            Assert.Equal("9600", Ui.Find<ListBox>(m_app.Open("Comm Ports"), "baudRateList").Text);
            Assert.Equal("On", Ui.Find<ListBox>(m_app.Open("Ethernet TCP"), "dhcpList").Text);
            Assert.Equal("Off", Ui.Find<ComboBox>(m_app.Open("Digital I/O"), "onboardCombo0").Text);
            Assert.Equal("Gross", Ui.Find<ListBox>(m_app.Open("Analog Outputs"), "lstSource").Text);
            Assert.Equal("Generic", Ui.Find<ListBox>(m_app.Open("Ticket Information"), "lstPrinterModel").Text);
            // Only viewing the screens must leave the setup unchanged.
            Assert.False(module.IsDirty);

            // Typing into the box is enough to change the setting; no further commit step is
            // needed.
            Ui.Find<TextBox>(m_app.Open("Scale"), "txtGraduations").Text = "5000";
            Ui.Choose(m_app.Open("Comm Ports"), "baudRateList", "2400");
            Assert.True(module.IsDirty);
            // Both edits survive leaving their screens and coming back, so the screens read from
            // the setup rather than keeping defaults.
            Assert.Equal("5000", Ui.Find<TextBox>(m_app.Open("Scale"), "txtGraduations").Text);
            Assert.Equal("2400", Ui.Find<ListBox>(m_app.Open("Comm Ports"), "baudRateList").Text);
        }

        /// <summary>Save As writes the setup under its ConfigHash and names the title bar; Open reads it back (a changed Config is refused); Import takes a file's values into the setup shown.</summary>
        [Fact]
        public void SaveOpenAndImportRoundTripTheSetup()
        {
            var module = m_app.NewDocument<Rev480>();
            Ui.Find<TextBox>(m_app.Open("Scale"), "txtGraduations").Text = "5000";
            Ui.Choose(m_app.Open("Comm Ports"), "baudRateList", "2400");
            // SaveAs returns the full path written, used later for Open and Import.
            string file = m_app.SaveAs(Path.Combine(m_folder, "setup.rev"));
            string saved = File.ReadAllText(file);
            Assert.Contains("<ConfigHash value=", saved);
            Assert.Contains("SC.GRADS=5000", saved);
            // The edited baud rate is saved under the first comm port's indexed name, EDP.BAUD#1.
            Assert.Contains("EDP.BAUD#1=2400", saved);
            Assert.False(module.IsDirty);
            // The title bar shows the host name followed by the saved file's name.
            Assert.Equal("Revolution setup.rev", m_app.Form.Text);

            // The current document is closed through its menu handler, and a fresh one is made, so
            // Open starts from template values rather than the edits still on screen.
            m_app.Click("mnuFileClose_Click");
            m_app.NewDocument();
            m_app.OpenFile(file);
            // m_app.Indicator is the module now shown, a different object from the closed module
            // held in the local variable.
            Assert.Equal(file, m_app.Indicator.CurrentFilename);
            Assert.Equal("5000", Ui.Find<TextBox>(m_app.Open("Scale"), "txtGraduations").Text);
            Assert.Equal("2400", Ui.Find<ListBox>(m_app.Open("Comm Ports"), "baudRateList").Text);
            Assert.False(m_app.Indicator.IsDirty);

            string tampered = Path.Combine(m_folder, "tampered.rev");
            // The copy keeps the saved ConfigHash but changes one Config line, so hash and content
            // no longer agree.
            File.WriteAllText(tampered, saved.Replace("SC.GRADS=5000", "SC.GRADS=6000"));
            // Load returns false for that file, i.e. the changed setup is not taken.
            Assert.False(m_app.Indicator.Load(tampered));

            m_app.Click("mnuFileClose_Click");
            m_app.NewDocument();
            // Import takes the file's values into the new setup shown instead of opening the file
            // as the document.
            m_app.ImportFile(file);
            Assert.Equal("5000", Ui.Find<TextBox>(m_app.Open("Scale"), "txtGraduations").Text);
            // Unlike Open, imported values count as unsaved changes.
            Assert.True(m_app.Indicator.IsDirty);
        }

        /// <summary>Get Configuration reads the indicator's DUMPALL and its version, and the screens show it.</summary>
        [Fact]
        public void GetConfigurationFillsTheScreensFromTheDump()
        {
            // Each seeded value differs from the template default, so every assertion below can
            // only pass if the dump was read.
            using (var device = Device("SC.PRI.UNITS=KG", "EDP.BAUD#1=2400", "REGULAT=OIML", "DIGIN3=TARE", "ALG.SOURCE=NET", "ETH.DHCP=OFF",
                "ETH.IPADDRESS=10.0.0.5", "SP.KIND#1=NET", "SP.VALUE#1=150.5", "GFMT=<G><NL>"))
            {
                var module = m_app.NewDocument<Rev480>();
                // Connect must come before the upload, since Get Configuration reads through the
                // connected device.
                m_app.Connect(device);
                // With the completion tone on, as Revolution starts.
                using (var settings = EVTADOR.Revolution.Library.AppSettings.Create())
                {
                    // The upload runs with the completion tone enabled, so the check that no
                    // message appears covers that setting too.
                    settings.AudibleDownloadNotification = true;
                    settings.SaveSettings();
                }
                // Get Configuration is the Upload handler.
                m_app.Click("mnuCommUpload_Click");

                Assert.Empty(m_app.Messages);
                Assert.Contains("DUMPALL", device.Commands);
                Assert.Equal("480 3.11", module.FirmwareRevision);
                // Dump values are shown by display name: KG becomes Kilograms.
                Assert.Equal("Kilograms", Ui.Find<ListBox>(m_app.Open("Scale"), "lstPriUnits").Text);
                Assert.Equal("2400", Ui.Find<ListBox>(m_app.Open("Comm Ports"), "baudRateList").Text);
                Assert.Equal("OIML", Ui.Find<ComboBox>(m_app.Open("Program"), "REGULAT").Text);
                // DIGIN3 appears in onboardCombo2, so the combos are numbered from zero while the
                // inputs are numbered from one.
                Assert.Equal("Tare", Ui.Find<ComboBox>(m_app.Open("Digital I/O"), "onboardCombo2").Text);
                Assert.Equal("Net", Ui.Find<ListBox>(m_app.Open("Analog Outputs"), "lstSource").Text);
                Assert.Equal("10.0.0.5", Ui.Find<TextBox>(m_app.Open("Ethernet TCP"), "ipAddressTextBox").Text);
                Assert.Equal("Net", module.Setpoints.GetSetpoint(1)["SP.KIND"].ToString());
                // SP.VALUE is held as a number, so 150.5 compares as a double rather than as text.
                Assert.Equal(150.5, module.Setpoints.GetSetpoint(1)["SP.VALUE"].Value);
                // The ticket format is kept verbatim, markup included, in what the Tickets section
                // saves.
                Assert.Contains("GFMT=<G><NL>", module.Tickets.Save());
            }
        }

        /// <summary>
        /// Send Configuration checks the configuration mode, then sends every setting of the setup
        /// (each setpoint the settings of its kind, the IP address only with DHCP off), with the
        /// calibration and the ticket formats.
        /// </summary>
        [Fact]
        public void SendConfigurationSendsEveryParameterAfterTheConfigModeCheck()
        {
            // Only the SC.GRADS seed is needed; every other setting comes from the setup being
            // sent.
            using (var device = Device())
            {
                var module = m_app.NewDocument<Rev480>();
                // Three changes from the template: baud rate 4800, and setpoint 1 made a GROSS
                // setpoint with value 25.
                Ui.Choose(m_app.Open("Comm Ports"), "baudRateList", "4800");
                module.Setpoints.GetSetpoint(1).ChangeSetpointKind("GROSS");
                module.Setpoints.GetSetpoint(1)["SP.VALUE"].Value = 25d;
                // Saved before the send so the expected command list can be read from the file's
                // Config text.
                string file = m_app.SaveAs(Path.Combine(m_folder, "setup.rev"));
                m_app.Connect(device);

                // Filled inside the dialog handler, because the dialog is closed again before the
                // Download click returns.
                string status = null;
                // The handler is registered before the click that shows the dialog, and runs while
                // the dialog is up.
                Ui.WhenShown("DownloadForm", form =>
                {
                    // Every section box is ticked, so the send should cover the whole setup.
                    foreach (string box in new[] { "chkStandard", "chkCalibration", "chkTicketFormats", "chkSetpoints" })
                        Ui.Find<CheckBox>(form, box).Checked = true;
                    Ui.Press(form, "Begin");
                    // The status label is read after Begin has run and before the dialog closes.
                    status = Ui.Find<Label>(form, "lblSending").Text;
                    Ui.Press(form, "Close");
                });
                m_app.Click("mnuCommDownload_Click");

                Assert.Equal("Download Complete", status);
                // Everything before the first SC.GRADS query (the connect traffic) is dropped.
                string[] sent = device.Commands.SkipWhile(c => c != "SC.GRADS").ToArray();
                // The config-mode check is the first thing sent: SC.GRADS is queried and its value
                // written straight back.
                Assert.Equal(new[] { "SC.GRADS", "SC.GRADS=10000" }, sent.Take(2));
                var config = new XmlDocument();
                config.Load(file);
                // Each Config line becomes one expected command, split on CRLF with blank lines
                // removed.
                string[] expected = config.SelectSingleNode("//Indicator/Config").InnerText
                    .Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries)
                    .Where(line => !line.StartsWith("ETH.IPADDRESS=") && (!line.Split('=')[0].Contains("#") || !line.StartsWith("SP.") || line.StartsWith("SP.KIND#") || line.Split('=')[0].EndsWith("#1")))
                    .ToArray();
                // Both sides are sorted, so this checks the same set of commands and not their
                // order.
                Assert.Equal(expected.OrderBy(l => l), sent.Skip(2).OrderBy(l => l));
                // The device keeps the value written, so the edited baud rate really arrived.
                Assert.Equal("4800", device.GetValue("EDP.BAUD#1"));
                // The weight value goes after the two load-cell counts it is earned from.
                Assert.Equal(new[] { "SC.LC.CW", "SC.LC.CD", "SC.WVAL" },
                    sent.Where(c => c.StartsWith("SC.LC.CW=") || c.StartsWith("SC.LC.CD=") || c.StartsWith("SC.WVAL=")).Select(c => c.Split('=')[0]));
                // The 13 commands from setpoint 1's kind: its kind, the eleven settings a GROSS
                // setpoint has, then setpoint 2's kind alone, because an OFF setpoint sends
                // nothing else.
                Assert.Equal(new[] { "SP.KIND#1=GROSS", "SP.ENABLE#1=ON", "SP.VALUE#1=25", "SP.BATSEQ#1=OFF", "SP.TRIP#1=HIGHER", "SP.HYSTER#1=0", "SP.PREACT#1=0",
                    "SP.PUSHAC#1=OFF", "SP.PUSHPR#1=OFF", "SP.PUSHTR#1=OFF", "SP.DIGOUT#1=NONE", "SP.WAITSS#1=OFF", "SP.KIND#2=OFF" },
                    sent.SkipWhile(c => c != "SP.KIND#1=GROSS").Take(13));
            }
        }

        /// <summary>Send and Get Section move only the settings of the screen shown, after the config-mode check.</summary>
        [Fact]
        public void SendAndGetSectionMoveOnlyTheScreensSection()
        {
            using (var device = Device())
            {
                m_app.NewDocument();
                m_app.Connect(device);
                Control screen = m_app.Open("Digital I/O");
                // onboardCombo1 is digital input 2, so this should send DIGIN2=PRINT.
                Ui.Choose(screen, "onboardCombo1", "Print");
                // The command count before the click, so only this click's traffic is compared.
                int before = device.Commands.Length;
                m_app.Click("mnuCommDownloadSection_Click");
                // The section send is the check's query and write-back, then the four inputs of
                // this screen only, in order.
                Assert.Equal(new[] { "SC.GRADS", "SC.GRADS=10000", "DIGIN1=OFF", "DIGIN2=PRINT", "DIGIN3=OFF", "DIGIN4=OFF" }, device.Commands.Skip(before));

                // The device changes after the send, so the upload must fetch it.
                device.Seed(new[] { "DIGIN3=TARE" });
                before = device.Commands.Length;
                m_app.Click("mnuCommUploadSection_Click");
                // Get Section queries each input of the screen by its bare name, with no check
                // first.
                Assert.Equal(new[] { "DIGIN1", "DIGIN2", "DIGIN3", "DIGIN4" }, device.Commands.Skip(before));
                Assert.Equal("Tare", Ui.Find<ComboBox>(m_app.Screen, "onboardCombo2").Text);
                // Input 2 still reads Print, the value the section send stored in the device.
                Assert.Equal("Print", Ui.Find<ComboBox>(m_app.Screen, "onboardCombo1").Text);
            }
        }

        /// <summary>Connect verifies the indicator and reads its version; an indicator that refuses the SC.GRADS write-back is taken for one in configuration mode, and nothing is sent.</summary>
        [Fact]
        public void ConnectVerifiesTheIndicatorAndTheConfigModeCheckGuardsASend()
        {
            using (var device = Device())
            {
                var module = m_app.NewDocument<Rev480>();
                m_app.Connect(device);
                // Connect verifies the indicator by sending VERSION.
                Assert.Contains("VERSION", device.Commands);
                Assert.Equal("480 3.11", module.FirmwareRevision);
                Assert.Empty(m_app.Messages);

                // From here the device refuses writes.
                device.Refuse = true;
                Ui.Choose(m_app.Open("Digital I/O"), "onboardCombo1", "Print");
                int before = device.Commands.Length;
                m_app.Click("mnuCommDownloadSection_Click");
                // The refusal is reported in a message naming configuration mode.
                Assert.Contains("configuration mode", string.Join(" | ", m_app.Messages));
                // Only the check's query and its write-back are sent; the section itself never
                // goes out.
                Assert.Equal(new[] { "SC.GRADS", "SC.GRADS=??" }, device.Commands.Skip(before));
            }
        }

        /// <summary>Print covers every section, Print Section the screen shown, as the printing library's page renderer asks them for their text.</summary>
        [Fact]
        public void PrintCoversEverySectionAndPrintSectionTheScreenShown()
        {
            m_app.NewDocument();
            Ui.Choose(m_app.Open("Comm Ports"), "baudRateList", "2400");
            // The print controller the printing library's renderer would use, so the text is
            // produced exactly as for a printed page.
            IPrintController pc = RevolutionApp.PrintDocumentOf((IChildPrint)m_app.Indicator);
            // Asked of the indicator, GetPrintData returns every section.
            string all = ((IChildPrint)m_app.Indicator).GetPrintData(pc);
            foreach (string heading in new[] { "Scales Configuration", "Features", "Digital I/O", "Analog Output", "Comm Port Configuration", "Setpoint Configuration", "Ethernet TCP/IP", "Print Formats" })
                Assert.Contains(heading, all);
            // Edited values appear in the printout, not only the template's.
            Assert.Contains("Baud Rate: 2400", all);

            // Asked of a single screen, it returns that screen's section only.
            string section = ((IChildPrint)m_app.Open("Comm Ports")).GetPrintData(pc);
            Assert.Contains("Baud Rate: 2400", section);
            Assert.DoesNotContain("Scales Configuration", section);
        }

        /// <summary>Edit, Copy and Paste move text between the screen's boxes into the setting; Reload Defaults puts the screen's settings back to the template's.</summary>
        [Fact]
        public void EditCopyPasteAndReloadDefaultsWorkOnTheScreenShown()
        {
            var module = m_app.NewDocument<Rev480>();
            var screen = (ContainerControl)m_app.Open("Program");
            // Text is copied from the UID box to the CONSNUM box on the same screen.
            TextBox from = Ui.Find<TextBox>(screen, "UID"), to = Ui.Find<TextBox>(screen, "CONSNUM");
            from.Text = "42";
            m_app.CopyAndPaste(screen, from, to);
            Assert.Equal("42", to.Text);
            // The pasted text reaches the CONSNUM setting as the number 42.
            Assert.Equal(42, module.GeneralFeatures["CONSNUM"].Value);

            m_app.Click("mnuEditReloadDefaults_Click");
            // Reload Defaults restores every setting on the screen shown: CONSNUM returns to 0 and
            // UID to "1".
            Assert.Equal(0, module.GeneralFeatures["CONSNUM"].Value);
            Assert.Equal("1", Ui.Find<TextBox>(m_app.Screen, "UID").Text);
        }

        /// <summary>Tools, Calibration Wizard on the Scale screen zeroes and spans the indicator and keeps the counts it then holds.</summary>
        [Fact]
        public void TheCalibrationWizardCalibratesTheScaleAndKeepsItsCounts()
        {
            // Starting counts and test weight held by the device before the wizard runs.
            using (var device = Device("SC.LC.CD=8100", "SC.LC.CW=81000", "SC.WVAL=100"))
            {
                var module = m_app.NewDocument<Rev480>();
                m_app.Connect(device);
                // The zero and span commands are added to the device's ModeCommands before the
                // wizard needs them.
                device.ModeCommands.Add("SC.WZERO");
                device.ModeCommands.Add("SC.WSPAN");
                // The wizard is started from the Scale screen, which is also where the counts are
                // checked afterwards.
                m_app.Open("Scale");
                // The page sequence: two Next, a 500 test weight, Next, zero, Next, span, then two
                // Next to finish.
                Ui.WhenShown("CalibrationWizardForm", wizard =>
                {
                    Button next = Ui.Find<Button>(wizard, "btnNext");
                    next.PerformClick();
                    next.PerformClick();
                    Ui.Find<TextBox>(wizard, "txtTestWeight").Text = "500";
                    next.PerformClick();
                    Ui.Find<Button>(wizard, "btnCalZero").PerformClick();
                    next.PerformClick();
                    Ui.Find<Button>(wizard, "btnCalSpan").PerformClick();
                    next.PerformClick();
                    next.PerformClick();
                });
                m_app.Click("mnuToolsCalWizard_Click");
                // Zero is sent first, then the test weight, then span, with no other writes of
                // these between.
                Assert.Equal(new[] { "SC.WZERO", "SC.WVAL=500", "SC.WSPAN" }, device.Commands.Where(c => c.StartsWith("SC.WZERO") || c.StartsWith("SC.WVAL=") || c.StartsWith("SC.WSPAN")));
                // The module keeps the 500 test weight and the counts the device then holds.
                Assert.Equal(500d, module.Scales.GetScaleData("#1")["SC.WVAL"].Value);
                Assert.Equal(81000, module.Scales.GetScaleData("#1")["SC.LC.CW"].Value);
                // The Scale screen shows the zero counts read back from the device.
                Assert.Equal("8100", Ui.Find<TextBox>(m_app.Screen, "wZero").Text);
            }
        }

        /// <summary>The toolbar buttons the screens add: the Setpoint screen's links and drop modes, the Audit Trail screen's refresh.</summary>
        [Fact]
        public void TheSetpointAndAuditScreensToolbarButtonsDoTheirJobs()
        {
            // The reply the device gives to DUMPAUDIT.
            using (var device = Device("DUMPAUDIT=CONFIG 12 CALIB 3"))
            {
                m_app.NewDocument();
                Control setpoints = m_app.Open("Setpoint Definition");
                // The Setpoint screen starts with free-running links hidden; the flag is read from
                // its private field.
                Assert.False(Ui.Field<bool>(setpoints, "m_showFreeLinks"));
                m_app.ClickButton("Toggle Free Running Setpoint Links");
                Assert.True(Ui.Field<bool>(setpoints, "m_showFreeLinks"));
                // Swap and Insert are alternatives: choosing Swap shows in the status bar and
                // releases the Insert Mode button.
                m_app.ClickButton("Swap Mode");
                Assert.Equal("Swap", m_app.StatusText);
                Assert.False(m_app.ModuleButtons.Single(b => b.ToolTipText == "Insert Mode").Pushed);

                m_app.Connect(device);
                Control audit = m_app.Open("Audit Trail Info");
                // The refresh asks the connected device for DUMPAUDIT and shows its reply on the
                // Audit Trail screen.
                m_app.ClickButton("Refresh Audit Trail Info");
                Assert.Contains("DUMPAUDIT", device.Commands);
                Assert.Contains("CONFIG 12 CALIB 3", Ui.Find<Control>(audit, "auditOutput").Text);
            }
        }
    }
}
