/*
 * Runs each job of the module in revcounterpart.dll through the host application's own menu
 * handlers, with a StandInDevice answering the module's commands. xUnit creates a new JobTests
 * instance per test, so the RevolutionApp in m_app and the temp folder in m_folder are built fresh
 * for each test and released in Dispose. Tests build a device with Device, seeded with KEY=value
 * lines, attach it with Connect and act through Click or the dialog handlers. They then read
 * device.Commands to see what the module sent and in what order. SCREENS pairs each navigation
 * text with the control type it must open, and the navigation test indexes it in step with
 * parallel arrays.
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
using Counterpart = EVTADOR.Revolution.revcounterpart.Indicator;

namespace revcounterpart.Tests
{
    /// <summary>
    /// The Counterpart module's jobs, each run through Revolution's own menu handlers with MainForm
    /// open under Xvfb and the module loaded from the program folder; the indicator is the stand-in.
    /// </summary>
    [Collection("Revolution")]
    public class JobTests : IDisposable
    {
        /// <summary>
        /// Used both to build m_app and to check the template's ChildDLL entry and the file's
        /// presence in the program folder.
        /// </summary>
        internal const string Dll = "revcounterpart.dll";

        private readonly RevolutionApp m_app = new RevolutionApp(Dll);
        /// <summary>
        /// Created with each test instance. Dispose deletes it recursively, along with any setups a
        /// test saved there.
        /// </summary>
        private readonly string m_folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "revcounterpart-" + Path.GetRandomFileName())).FullName;

        /// <summary>
        /// xUnit calls this after each test, disposing the app first and then removing the test's
        /// folder.
        /// </summary>
        public void Dispose()
        {
            m_app.Dispose();
            Directory.Delete(m_folder, true);
        }

        /// <summary>A stand-in that answers VERSION as a Counterpart does.</summary>
        internal static StandInDevice Device(params string[] values)
        {
            // The Version text is what the module later reports as FirmwareRevision after Connect
            // or Get Configuration, as those tests assert.
            var device = new StandInDevice { Version = "Counterpart 1.00" };
            // Seeding supplies the values the device reports on a dump or a section read; the
            // upload tests then find these values on the screens.
            device.Seed(values);
            return device;
        }

        /// <summary>
        /// The order must match the navigation items' order, which the first test compares
        /// directly. The navigation test also indexes its menu and goTo arrays by the same
        /// positions.
        /// </summary>
        private static readonly string[][] SCREENS =
        {
            new[] { "Indicator Info", "IndicatorInfoControl" }, new[] { "Audit Trail Info", "AuditControl" }, new[] { "Scale", "ScalesControl" },
            new[] { "Program", "GeneralControl" }, new[] { "Comm Ports", "CommControl" }, new[] { "Ethernet", "EthernetControl" },
            new[] { "Digital I/O", "DigIOControl" }, new[] { "Ids", "IdControl" }, new[] { "Stream Editor", "StreamControl" },
            new[] { "Ticket Information", "TktInfoControl" }, new[] { "Ticket Editor", "TicketEditorControl" },
        };

        /// <summary>
        /// File, New: the picker reads the template's header in the program folder (as
        /// SelectIndicatorForm does) and lists the model with its DLL beside it; the module loads
        /// with its navigation and opens on the Indicator Info screen.
        /// </summary>
        [Fact]
        public void FileNewListsTheCounterpartLoadsItsNavigationAndOpensItsFirstScreen()
        {
            var template = new XmlDocument();
            template.Load(Path.Combine(RevolutionApp.ProgramFolder, "counterpart_std.xml"));
            // The picker form is found by name in the assembly of m_app.Form and created through
            // Activator, so the template is read with the picker's own code. The using block
            // disposes the picker afterwards.
            using (var picker = (Form)Activator.CreateInstance(m_app.Form.GetType().Assembly.GetType("EVTADOR.Revolution.SelectIndicatorForm")))
            {
                // ExtractXMLValue is called through Ui.Call with the template, an XPath and an
                // attribute name, giving the same reading the picker uses when it lists models.
                Func<string, string, string> read = (path, attribute) => (string)Ui.Call(picker, "ExtractXMLValue", template, path, attribute);
                // The six values are compared in order: model number 789, model name, revision,
                // verify command, verify pattern and the DLL name, which must equal Dll.
                Assert.Equal(new[] { "789", "Counterpart", "1.00", "VERSION", "Counterpart", Dll },
                    new[] { read("//Revolution/ModelNbr", "Number"), read("//Revolution/ModelName", "Name"), read("//Revolution/ModelRev", "Version"),
                            read("//Revolution/VerifyCommand", "Value"), read("//Revolution/VerifyPattern", "Value"), read("//Revolution/ChildDLL", "Name") });
                Assert.True(File.Exists(Path.Combine(RevolutionApp.ProgramFolder, Dll)));
            }

            // NewDocument<Counterpart> returns the module as its own Indicator type, so properties
            // such as ModelNumber can be checked.
            var module = m_app.NewDocument<Counterpart>();
            Assert.Equal(789, module.ModelNumber);
            // Five explorer groups, in this order, hold the eleven navigation items listed in
            // SCREENS. The first screen shown is Indicator Info, and its label carries the
            // template's model name.
            Assert.Equal(new[] { "Indicator", "Scale", "Base Configuration", "Stream Formatting", "Ticket Formatting" }, m_app.ExplorerBar.Groups.Select(g => g.Text));
            Assert.Equal(SCREENS.Select(s => s[0]), m_app.NavigationItems.Select(i => i.Text));
            Assert.Equal("IndicatorInfoControl", m_app.Screen.GetType().Name);
            Assert.Equal("Counterpart", Ui.Find<Label>(m_app.Screen, "lblModelName").Text);
        }

        /// <summary>Every navigation item opens its screen, and so do the Navigation menu's entries and the Go To dialog's items.</summary>
        [Fact]
        public void EveryScreenOpensFromTheNavigationTheNavigationMenuAndGoTo()
        {
            m_app.NewDocument();
            // Both arrays run in step with SCREENS, and null marks a screen with no entry on that
            // route. For example, Ids (index 7) has neither, and the routes name some screens
            // differently: Go To has Digital Inputs for Digital I/O, and the menu has Ticket
            // Formatting for Ticket Information.
            string[] menu = { "Indicator Info", "Audit Trail Info", "Scale", "Program", "Comm Ports", "Ethernet", "Digital I/O", null, "Stream Editor", "Ticket Formatting", "Ticket Editor" };
            string[] goTo = { "Indicator Info", null, "Scale", "Program", "Comm Ports", null, "Digital Inputs", null, "Stream Editor", "Ticket Information", "Ticket Editor" };
            for (int i = 0; i < SCREENS.Length; i++)
            {
                // Another screen is shown before each route, so each route must actually change
                // the screen. Index 2 is Scale itself, so Program is used there instead.
                string other = i == 2 ? "Program" : "Scale";
                m_app.Open(other);
                Assert.Equal(SCREENS[i][1], m_app.Open(SCREENS[i][0]).GetType().Name);

                if (menu[i] != null)
                {
                    m_app.Open(other);
                    // The menu item is clicked with PerformClick, which returns nothing, so the
                    // check reads m_app.Screen for the screen now shown.
                    m_app.NavigationMenu.MenuItems.Cast<MenuItem>().First(m => m.Text == menu[i]).PerformClick();
                    Assert.Equal(SCREENS[i][1], m_app.Screen.GetType().Name);
                }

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
            var module = m_app.NewDocument<Counterpart>();
            // Each assert reads one control on a different screen and finds the template's default
            // there. IsDirty stays false because nothing has been edited yet.
            Assert.Equal("10000", Ui.Find<TextBox>(m_app.Open("Scale"), "txtGraduations").Text);
            Assert.Equal("NTEP", Ui.Find<ComboBox>(m_app.Open("Program"), "REGULAT").Text);
            Assert.Equal("9600", Ui.Find<ListBox>(m_app.Open("Comm Ports"), "baudRateList").Text);
            Assert.Equal("On", Ui.Find<ListBox>(m_app.Open("Ethernet"), "dhcpListBox").Text);
            Assert.Equal("Off", Ui.Find<ComboBox>(m_app.Open("Digital I/O"), "onboardCombo0").Text);
            Assert.Equal("Pounds", Ui.Find<ListBox>(m_app.Open("Ids"), "unitsList").Text);
            Assert.Equal("<2><P><W7.><U><M><S><CR><LF>", Ui.Find<TextBox>(m_app.Open("Stream Editor"), "txtFormat").Text);
            Assert.Equal("Generic", Ui.Find<ListBox>(m_app.Open("Ticket Information"), "lstPrinterModel").Text);
            Assert.False(module.IsDirty);

            // Three edits on three screens set the dirty flag. Reopening each screen afterwards
            // shows that the module kept the edited values.
            Ui.Find<TextBox>(m_app.Open("Scale"), "txtGraduations").Text = "5000";
            Ui.Choose(m_app.Open("Comm Ports"), "baudRateList", "2400");
            Ui.Find<TextBox>(m_app.Open("Ids"), "codeTextBox").Text = "BOLT";
            Assert.True(module.IsDirty);
            Assert.Equal("5000", Ui.Find<TextBox>(m_app.Open("Scale"), "txtGraduations").Text);
            Assert.Equal("2400", Ui.Find<ListBox>(m_app.Open("Comm Ports"), "baudRateList").Text);
            Assert.Equal("BOLT", Ui.Find<TextBox>(m_app.Open("Ids"), "codeTextBox").Text);
        }

        /// <summary>Save As writes the setup under its ConfigHash and names the title bar; Open reads it back (a changed Config is refused); Import takes a file's values into the setup shown.</summary>
        [Fact]
        public void SaveOpenAndImportRoundTripTheSetup()
        {
            var module = m_app.NewDocument<Counterpart>();
            Ui.Find<TextBox>(m_app.Open("Scale"), "txtGraduations").Text = "5000";
            Ui.Choose(m_app.Open("Comm Ports"), "baudRateList", "2400");
            // SaveAs returns the path it wrote, and the rest of the test reuses that path for
            // Open, the altered copy and Import.
            string file = m_app.SaveAs(Path.Combine(m_folder, "setup.rev"));
            string saved = File.ReadAllText(file);
            Assert.Contains("<ConfigHash value=", saved);
            // Settings are written as KEY#n=value lines, so the graduations edit appears as
            // SC.GRADS#1=5000 and the baud edit as EDP.BAUD#1=2400.
            Assert.Contains("SC.GRADS#1=5000", saved);
            Assert.Contains("EDP.BAUD#1=2400", saved);
            Assert.False(module.IsDirty);
            // The title bar shows the file's name without its folder.
            Assert.Equal("Revolution setup.rev", m_app.Form.Text);

            // The document is closed and a new one made, so OpenFile loads into a setup without
            // the edits.
            m_app.Click("mnuFileClose_Click");
            m_app.NewDocument();
            m_app.OpenFile(file);
            Assert.Equal(file, m_app.Indicator.CurrentFilename);
            Assert.Equal("5000", Ui.Find<TextBox>(m_app.Open("Scale"), "txtGraduations").Text);
            Assert.Equal("2400", Ui.Find<ListBox>(m_app.Open("Comm Ports"), "baudRateList").Text);
            Assert.False(m_app.Indicator.IsDirty);

            string tampered = Path.Combine(m_folder, "tampered.rev");
            // One value changes in the text while the ConfigHash stays, so Load, called directly
            // with no menu or dialog, returns false.
            File.WriteAllText(tampered, saved.Replace("SC.GRADS#1=5000", "SC.GRADS#1=6000"));
            Assert.False(m_app.Indicator.Load(tampered));

            m_app.Click("mnuFileClose_Click");
            m_app.NewDocument();
            // Importing into a new document brings the saved graduations in but leaves the setup
            // marked changed, unlike Open.
            m_app.ImportFile(file);
            Assert.Equal("5000", Ui.Find<TextBox>(m_app.Open("Scale"), "txtGraduations").Text);
            Assert.True(m_app.Indicator.IsDirty);
        }

        /// <summary>Get Configuration reads the indicator's DUMPALL and its version, and the screens show it.</summary>
        [Fact]
        public void GetConfigurationFillsTheScreensFromTheDump()
        {
            // Each seeded line belongs to a different screen or collection, so one upload shows
            // whether every area is filled from the dump.
            using (var device = Device("SC.GRADS#1=5000", "SC.PRI.UNITS#2=KG", "EDP.BAUD#1=2400", "REGULAT=OIML", "DIO#3=TARE", "ETH.IPADDRESS=10.0.0.5",
                "ID.CODE#7=BOLT", "EDP.SFMT#2=<G><CR>", "GFMT.FMT=<G><NL>", "SK#1=TIMEDATE"))
            {
                var module = m_app.NewDocument<Counterpart>();
                m_app.Connect(device);
                // With the completion tone on, as Revolution starts.
                using (var settings = EVTADOR.Revolution.Library.AppSettings.Create())
                {
                    // SaveSettings writes the setting before the upload starts. The later check
                    // that Messages is empty shows the upload raised no message with the
                    // notification on.
                    settings.AudibleDownloadNotification = true;
                    settings.SaveSettings();
                }
                // mnuCommUpload_Click is Get Configuration. The device must receive the command in
                // lower case as dumpall, and the values the module takes in do not mark the setup
                // changed.
                m_app.Click("mnuCommUpload_Click");

                Assert.Empty(m_app.Messages);
                Assert.Contains("dumpall", device.Commands);
                Assert.Equal("Counterpart 1.00", module.FirmwareRevision);
                Assert.False(module.IsDirty);
                Assert.Equal("5000", Ui.Find<TextBox>(m_app.Open("Scale"), "txtGraduations").Text);
                // Dump values are shown as display text: KG for scale #2 reads back as Kilograms,
                // TARE as Tare and TIMEDATE as Time/Date.
                Assert.Equal("Kilograms", module.Scales.GetScaleData("#2")["SC.PRI.UNITS"].ToString());
                Assert.Equal("2400", Ui.Find<ListBox>(m_app.Open("Comm Ports"), "baudRateList").Text);
                Assert.Equal("OIML", Ui.Find<ComboBox>(m_app.Open("Program"), "REGULAT").Text);
                // The soft key list on the Program screen opened just above has no name to find it
                // by. It is picked as the list box with items whose parent's text is Soft Keys,
                // and its first item is soft key 1.
                Assert.Equal("Time/Date", Ui.Find<ListBox>(m_app.Screen, b => b.Items.Count > 0 && b.Parent.Text == "Soft Keys").Items[0]);
                Assert.Equal("Tare", Ui.Find<ComboBox>(m_app.Open("Digital I/O"), "onboardCombo2").Text);
                Assert.Equal("10.0.0.5", Ui.Find<TextBox>(m_app.Open("Ethernet"), "ipAddressTextBox").Text);
                Assert.Equal("<G><CR>", Ui.Find<TextBox>(m_app.Open("Stream Editor"), "txtFormat").Text);
                // Ids and tickets are checked through the module's collections rather than
                // screens: ID.CODE#7 lands on id #7, and GFMT.FMT lands on the Gross Format
                // ticket.
                Assert.Equal("BOLT", module.Ids.GetId("#7")["ID.CODE"].ToString());
                Assert.Equal("<G><NL>", module.Tickets.GetTicket("Gross Format").Format);
            }
        }

        /// <summary>
        /// Send Configuration checks the configuration mode (KNIX), then sends every section the
        /// download window offers: the scales (after the ports' inputs), the program settings, the
        /// comm ports, Ethernet, the digital I/O, the ticket formats, the calibration and the ids;
        /// the module sends no closing command.
        /// </summary>
        [Fact]
        public void SendConfigurationSendsEveryParameterAfterTheConfigModeCheck()
        {
            using (var device = Device())
            {
                var module = m_app.NewDocument<Counterpart>();
                Ui.Choose(m_app.Open("Comm Ports"), "baudRateList", "4800");
                module.Ids.GetId("#150")["ID.CODE"].Value = "LAST";
                // Saving after the edits gives a file whose Config holds every line, to compare
                // the sent commands against. Id #150 is given a value that the device must hold
                // afterwards.
                string file = m_app.SaveAs(Path.Combine(m_folder, "setup.rev"));
                m_app.Connect(device);

                string status = null;
                // The handler is registered before the menu click opens DownloadForm. It ticks
                // Calibration so calibration lines are sent too, then records the status label
                // before closing the form.
                Ui.WhenShown("DownloadForm", form =>
                {
                    Ui.Find<CheckBox>(form, "chkCalibration").Checked = true;
                    Ui.Press(form, "Begin");
                    status = Ui.Find<Label>(form, "lblSending").Text;
                    Ui.Press(form, "Close");
                });
                m_app.Click("mnuCommDownload_Click");

                Assert.Equal("Download Complete", status);
                // Commands sent before KNIX, such as VERSION from Connect, are dropped. The first
                // four left must be KNIX and the three port input commands, which come before the
                // scales.
                string[] sent = device.Commands.SkipWhile(c => c != "KNIX").ToArray();
                Assert.Equal(new[] { "KNIX", "EDP.INPUT#1=CMD", "EDP.INPUT#2=CMD", "EDP.INPUT#3=CMD" }, sent.Take(4));
                var config = new XmlDocument();
                config.Load(file);
                // The saved Config is split on CRLF into lines of the form KEY=value, the same
                // form as the commands sent.
                string[] saved = config.SelectSingleNode("//Indicator/Config").InnerText.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                // What stays unsent is the module's rule: scale #3's calibration, the industrial
                // settings outside the Industrial mode, the ports' print message and headers and,
                // with the stream off, their stream settings, and the MAC address.
                Assert.Empty(sent.Skip(1).Except(saved));
                // Each saved line that was not sent is reduced to a key. Lines starting SC.W or
                // SC.LC lose their .V or .F part, trailing digits and '#', then get "#3" back
                // unless they are SC.WLIN lines; other lines keep only the text before the first
                // dot. For example, SC.LC.CW#3=... becomes SC.LC.CW#3, SC.WLIN.V2#1=0 becomes
                // SC.WLIN and EDP.BAUD#2=... becomes EDP. The sorted distinct keys must be exactly
                // these nine.
                Assert.Equal(new[] { "EDP", "ETH", "REG", "SC.LC.CD#3", "SC.LC.CW#3", "SC.LC.CZ#3", "SC.WLIN", "SC.WVAL#3", "STR" },
                    saved.Except(sent).Select(l => l.StartsWith("SC.W") || l.StartsWith("SC.LC") ? l.Split('=')[0].Replace(".V", "").Replace(".F", "").TrimEnd('1', '2', '3', '4', '5', '#') + (l.Contains("WLIN") ? "" : "#3") : l.Split('.')[0])
                        .Distinct().OrderBy(k => k));
                // After the send, the device holds the edited baud rate, the id value set before
                // saving and a scale #2 linearization value of 0.
                Assert.Equal("4800", device.GetValue("EDP.BAUD#1"));
                Assert.Equal("LAST", device.GetValue("ID.CODE#150"));
                Assert.Equal("0", device.GetValue("SC.WLIN.F1#2"));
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
                Ui.Choose(screen, "onboardCombo1", "Print");
                // Counting commands before the click lets Skip(before) isolate what the section
                // send produced: KNIX, then the four DIO lines with only DIO#2 as PRINT. Combo
                // index 1 maps to DIO#2, just as onboardCombo2 maps to DIO#3 below.
                int before = device.Commands.Length;
                m_app.Click("mnuCommDownloadSection_Click");
                Assert.Equal(new[] { "KNIX", "DIO#1=OFF", "DIO#2=PRINT", "DIO#3=OFF", "DIO#4=OFF" }, device.Commands.Skip(before));

                // Get Section sends the four bare keys as reads. The screen then shows Tare from
                // the device's new DIO#3 while onboardCombo1 still shows Print.
                device.Seed(new[] { "DIO#3=TARE" });
                before = device.Commands.Length;
                m_app.Click("mnuCommUploadSection_Click");
                Assert.Equal(new[] { "DIO#1", "DIO#2", "DIO#3", "DIO#4" }, device.Commands.Skip(before));
                Assert.Equal("Tare", Ui.Find<ComboBox>(m_app.Screen, "onboardCombo2").Text);
                Assert.Equal("Print", Ui.Find<ComboBox>(m_app.Screen, "onboardCombo1").Text);
            }
        }

        /// <summary>Connect verifies the indicator and reads its version; an indicator that refuses KNIX is taken for one not in configuration mode, and nothing is sent.</summary>
        [Fact]
        public void ConnectVerifiesTheIndicatorAndTheConfigModeCheckGuardsASend()
        {
            using (var device = Device())
            {
                var module = m_app.NewDocument<Counterpart>();
                m_app.Connect(device);
                // Connect sends VERSION, and the reply becomes FirmwareRevision with no message
                // raised.
                Assert.Contains("VERSION", device.Commands);
                Assert.Equal("Counterpart 1.00", module.FirmwareRevision);
                Assert.Empty(m_app.Messages);

                // Once Refuse is set, the section send ends at KNIX: only that command goes out,
                // and a message mentioning configuration mode is raised.
                device.Refuse = true;
                Ui.Choose(m_app.Open("Digital I/O"), "onboardCombo1", "Print");
                int before = device.Commands.Length;
                m_app.Click("mnuCommDownloadSection_Click");
                Assert.Contains("configuration mode", string.Join(" | ", m_app.Messages));
                Assert.Equal(new[] { "KNIX" }, device.Commands.Skip(before));
            }
        }

        /// <summary>Print covers every section, Print Section the screen shown, as the printing library's page renderer asks them for their text.</summary>
        [Fact]
        public void PrintCoversEverySectionAndPrintSectionTheScreenShown()
        {
            m_app.NewDocument();
            Ui.Choose(m_app.Open("Comm Ports"), "baudRateList", "2400");
            // PrintDocumentOf gives the controller the page renderer would pass, so the text
            // checked here is what a printed page is built from.
            IPrintController pc = RevolutionApp.PrintDocumentOf((IChildPrint)m_app.Indicator);
            string all = ((IChildPrint)m_app.Indicator).GetPrintData(pc);
            foreach (string heading in new[] { "Scales Configuration", "Features", "Industrial Regulatory Mode Settings", "SoftKey Settings", "Digital I/O",
                "Comm Port Configuration", "Ethernet", "Ticket Configuration", "Product Registers" })
                Assert.Contains(heading, all);
            Assert.Contains("Baud Rate: 2400", all);

            // Open returns the Comm Ports screen, and printing it gives only its section: the 2400
            // edit appears but the Scales Configuration heading does not.
            string section = ((IChildPrint)m_app.Open("Comm Ports")).GetPrintData(pc);
            Assert.Contains("Baud Rate: 2400", section);
            Assert.DoesNotContain("Scales Configuration", section);
        }

        /// <summary>Edit, Copy and Paste move text between the screen's boxes into the setting; Reload Defaults puts the screen's settings back to the template's.</summary>
        [Fact]
        public void EditCopyPasteAndReloadDefaultsWorkOnTheScreenShown()
        {
            var module = m_app.NewDocument<Counterpart>();
            var screen = (ContainerControl)m_app.Open("Program");
            TextBox from = Ui.Find<TextBox>(screen, "UID"), to = Ui.Find<TextBox>(screen, "CONSNUM");
            from.Text = "42";
            // The paste must reach the setting as well as the box: CONSNUM holds the integer 42,
            // not only the text.
            m_app.CopyAndPaste(screen, from, to);
            Assert.Equal("42", to.Text);
            Assert.Equal(42, module.GeneralFeatures["CONSNUM"].Value);

            // Reload Defaults resets the setting and the screen together: CONSNUM goes back to 0,
            // and the UID box on the screen now shown reads 1.
            m_app.Click("mnuEditReloadDefaults_Click");
            Assert.Equal(0, module.GeneralFeatures["CONSNUM"].Value);
            Assert.Equal("1", Ui.Find<TextBox>(m_app.Screen, "UID").Text);
        }

        /// <summary>Tools, Calibration Wizard on the Scale screen zeroes and spans the indicator and keeps the counts it then holds.</summary>
        [Fact]
        public void TheCalibrationWizardCalibratesTheScaleAndKeepsItsCounts()
        {
            // The device starts with scale #1's calibration counts and a test weight of 100.
            // Range(1, 5) adds ten zeroed linearization lines, F1 to F5 and V1 to V5.
            using (var device = Device(new[] { "SC.LC.CD#1=8100", "SC.LC.CW#1=81000", "SC.LC.CZ#1=8100", "SC.WVAL#1=100" }
                .Concat(Enumerable.Range(1, 5).SelectMany(i => new[] { "SC.WLIN.F" + i + "#1=0", "SC.WLIN.V" + i + "#1=0" })).ToArray()))
            {
                var module = m_app.NewDocument<Counterpart>();
                m_app.Connect(device);
                // Listing the zero and span commands in ModeCommands lets the device accept them.
                // The next test shows the wizard without them.
                device.ModeCommands.Add("SC.WZERO#1");
                device.ModeCommands.Add("SC.WSPAN#1");
                m_app.Open("Scale");
                // Next is clicked between steps, the test weight is typed on its step, and the
                // zero and span buttons are pressed on their own steps before the last two Next
                // clicks finish the wizard.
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
                // Filtering to the zero, test weight and span commands shows their order: zero,
                // then SC.WVAL#1=500 from the typed weight, then span.
                Assert.Equal(new[] { "SC.WZERO#1", "SC.WVAL#1=500", "SC.WSPAN#1" }, device.Commands.Where(c => c.StartsWith("SC.WZERO") || c.StartsWith("SC.WVAL#1=") || c.StartsWith("SC.WSPAN")));
                // The module keeps the typed 500 and the 81000 counts the device holds, and the
                // setup is marked changed.
                Assert.Equal(500d, module.Scales.GetScaleData("#1")["SC.WVAL"].Value);
                Assert.Equal(81000, module.Scales.GetScaleData("#1")["SC.LC.CW"].Value);
                Assert.True(module.IsDirty);
            }
        }

        /// <summary>A zero, span or re-zero calibration the indicator refuses keeps the Calibration Wizard's Next disabled, so it stays on that step.</summary>
        [Fact]
        public void TheCalibrationWizardStaysOnAZeroOrSpanCalibrationTheIndicatorRefuses()
        {
            using (var device = Device("SC.LC.CD#1=8100", "SC.LC.CW#1=81000", "SC.LC.CZ#1=8100", "SC.WVAL#1=100"))
            {
                m_app.NewDocument<Counterpart>();
                m_app.Connect(device);
                m_app.Open("Scale");
                // Each flag starts true, so a false result can only come from reading next.Enabled
                // after a refused step.
                bool nextAfterZero = true, nextAfterSpan = true, nextAfterReZero = true;
                Ui.WhenShown("CalibrationWizardForm", wizard =>
                {
                    Button next = Ui.Find<Button>(wizard, "btnNext");
                    next.PerformClick();
                    Ui.Find<CheckBox>(wizard, "chkUsingChains").Checked = true;
                    next.PerformClick();
                    Ui.Find<TextBox>(wizard, "txtTestWeight").Text = "500";
                    next.PerformClick();
                    Ui.Find<Button>(wizard, "btnCalZero").PerformClick();     // the stand-in does not know SC.WZERO#1
                    // After the refused zero, Next stays disabled. The command is then allowed and
                    // the zero pressed again, so the wizard can move to the span step.
                    nextAfterZero = next.Enabled;
                    device.ModeCommands.Add("SC.WZERO#1");
                    Ui.Find<Button>(wizard, "btnCalZero").PerformClick();
                    next.PerformClick();
                    Ui.Find<Button>(wizard, "btnCalSpan").PerformClick();     // nor SC.WSPAN#1
                    nextAfterSpan = next.Enabled;
                    device.ModeCommands.Add("SC.WSPAN#1");
                    Ui.Find<Button>(wizard, "btnCalSpan").PerformClick();
                    next.PerformClick();
                    Ui.Find<Button>(wizard, "btnReZero").PerformClick();      // nor SC.REZERO#1
                    nextAfterReZero = next.Enabled;
                    Ui.Find<Button>(wizard, "btnCancel").PerformClick();
                });
                m_app.Click("mnuToolsCalWizard_Click");
                // SC.WSPAN#1 and SC.REZERO#1 are both sent even while refused, so the disabled
                // Next reflects the device's answer rather than a command never sent.
                Assert.Contains("SC.WSPAN#1", device.Commands);
                Assert.False(nextAfterZero);
                Assert.False(nextAfterSpan);
                Assert.Contains("SC.REZERO#1", device.Commands);
                Assert.False(nextAfterReZero);
            }
        }

        /// <summary>The Audit Trail screen's toolbar button reads the indicator's audit trail.</summary>
        [Fact]
        public void TheAuditTrailScreensRefreshButtonReadsTheAuditTrail()
        {
            // The DUMPAUDIT value holds the text the audit screen must show after the refresh.
            using (var device = Device("DUMPAUDIT=CONFIG 12 CALIB 3"))
            {
                m_app.NewDocument();
                m_app.Connect(device);
                Control audit = m_app.Open("Audit Trail Info");
                // ClickButton presses the toolbar button by its text. The reply to DUMPAUDIT then
                // appears in the screen's auditOutput control.
                m_app.ClickButton("Refresh Audit Trail Info");
                Assert.Contains("DUMPAUDIT", device.Commands);
                Assert.Contains("CONFIG 12 CALIB 3", Ui.Find<Control>(audit, "auditOutput").Text);
            }
        }
    }
}
