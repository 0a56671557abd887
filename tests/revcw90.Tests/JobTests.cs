/*
 * Runs the CW-90 module's jobs end to end: File New, navigation, editing, save, open and import,
 * get and send configuration and sections, connect, print, the edit menu, the calibration wizard
 * and saved stream formats. xUnit builds the class anew for every test, so each test gets a fresh
 * RevolutionApp and temp folder from the fields, and Dispose releases both. Device builds a
 * StandInDevice that reports "CW-90 3.13" and passes the given NAME=value lines to Seed. Tests
 * then read device.Commands, often slicing it from a count taken before an action. Dialogs are
 * answered by Ui.WhenShown callbacks registered before the click that opens them.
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
using Cw90 = EVTADOR.Revolution.revcw90.v313.Indicator;

namespace revcw90.Tests
{
    /// <summary>
    /// The CW-90 module's jobs, each run through Revolution's own menu handlers with MainForm open
    /// under Xvfb and the module loaded from the program folder; the indicator is the stand-in.
    /// </summary>
    [Collection("Revolution")]
    public class JobTests : IDisposable
    {
        /// <summary>
        /// This name must match the template's ChildDLL entry and a file in the program folder,
        /// both checked by the File New test.
        /// </summary>
        internal const string Dll = "revcw90.v313.dll";

        /// <summary>
        /// The app is built before each test runs, and Dispose disposes it before deleting the
        /// folder.
        /// </summary>
        private readonly RevolutionApp m_app = new RevolutionApp(Dll);
        /// <summary>
        /// A random name under the temp path gives every test a distinct folder; FullName keeps its
        /// absolute path.
        /// </summary>
        private readonly string m_folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "revcw90-" + Path.GetRandomFileName())).FullName;

        public void Dispose()
        {
            m_app.Dispose();
            Directory.Delete(m_folder, true);
        }

        /// <summary>
        /// params lets callers pass nothing, single values, or an array built with Concat. Connect
        /// reads Version back as FirmwareRevision.
        /// </summary>
        internal static StandInDevice Device(params string[] values)
        {
            var device = new StandInDevice { Version = "CW-90 3.13" };
            device.Seed(values);
            return device;
        }

        /// <summary>
        /// File, New: the picker reads the template's header in the program folder (as
        /// SelectIndicatorForm does) and lists the model with its DLL beside it; the module loads
        /// with its navigation and opens on the Scale screen.
        /// </summary>
        [Fact]
        public void FileNewListsTheCw90LoadsItsNavigationAndOpensItsFirstScreen()
        {
            // The template is loaded directly so the values the picker extracts can be compared
            // with its header.
            var template = new XmlDocument();
            template.Load(Path.Combine(RevolutionApp.ProgramFolder, "cw90std.v313.xml"));
            // SelectIndicatorForm is not referenced by the tests, so it is created by reflection
            // from MainForm's assembly and disposed at the end of the block.
            using (var picker = (Form)Activator.CreateInstance(m_app.Form.GetType().Assembly.GetType("EVTADOR.Revolution.SelectIndicatorForm")))
            {
                // Calls the picker's ExtractXMLValue with the template, an XPath and an attribute
                // name, as the picker does when listing models.
                Func<string, string, string> read = (path, attribute) => (string)Ui.Call(picker, "ExtractXMLValue", template, path, attribute);
                // Expected values line up by position: model number, name, version, verify
                // command, verify pattern and DLL name.
                Assert.Equal(new[] { "90", "CW-90", "3.13", "VERSION", "CW-90", Dll },
                    new[] { read("//Revolution/ModelNbr", "Number"), read("//Revolution/ModelName", "Name"), read("//Revolution/ModelRev", "Version"),
                            read("//Revolution/VerifyCommand", "Value"), read("//Revolution/VerifyPattern", "Value"), read("//Revolution/ChildDLL", "Name") });
                Assert.True(File.Exists(Path.Combine(RevolutionApp.ProgramFolder, Dll)));
            }

            var module = m_app.NewDocument<Cw90>();
            Assert.Equal(90, module.ModelNumber);
            Assert.Equal("CW-90", module.IndicatorName);
            // Three explorer groups and five navigation items are expected, with Scale opened
            // first.
            Assert.Equal(new[] { "Scale", "Base Configuration", "Stream Formatting" }, m_app.ExplorerBar.Groups.Select(g => g.Text));
            Assert.Equal(new[] { "Scale", "Comm Ports", "Digital I/O", "Ids", "Stream Editor" }, m_app.NavigationItems.Select(i => i.Text));
            Assert.Equal("ScalesControl", m_app.Screen.GetType().Name);
        }

        /// <summary>
        /// Pairs each navigation text with the type name of the control it must show; the order
        /// matches the goTo array in the navigation test.
        /// </summary>
        private static readonly string[][] SCREENS =
        {
            new[] { "Scale", "ScalesControl" }, new[] { "Comm Ports", "CommControl" }, new[] { "Digital I/O", "DigIOControl" },
            new[] { "Ids", "IdControl" }, new[] { "Stream Editor", "StreamControl" },
        };

        /// <summary>
        /// Every navigation item opens its screen, and so do the Navigation menu's entries and the
        /// Go To dialog's items; a Go To item the CW-90 holds no screen for leaves the screen shown.
        /// </summary>
        [Fact]
        public void EveryScreenOpensFromTheNavigationTheNavigationMenuAndGoTo()
        {
            m_app.NewDocument();
            // Go To names differ from the navigation texts ("Digital Inputs" for Digital I/O), and
            // null marks Ids, which has no Go To item, so that step is skipped.
            string[] goTo = { "Scale", "Comm Ports", "Digital Inputs", null, "Stream Editor" };
            for (int i = 0; i < SCREENS.Length; i++)
            {
                // A different screen is opened first, so every opening is a real switch; for Scale
                // (index 0) that screen is Ids.
                string other = i == 0 ? "Ids" : "Scale";
                m_app.Open(other);
                Assert.Equal(SCREENS[i][1], m_app.Open(SCREENS[i][0]).GetType().Name);

                m_app.Open(other);
                // Navigation menu entries carry the same text as the navigation items.
                m_app.NavigationMenu.MenuItems.Cast<MenuItem>().First(m => m.Text == SCREENS[i][0]).PerformClick();
                Assert.Equal(SCREENS[i][1], m_app.Screen.GetType().Name);

                if (goTo[i] != null)
                {
                    m_app.Open(other);
                    Assert.Equal(SCREENS[i][1], m_app.GoTo(goTo[i]).GetType().Name);
                }
            }
            // After the loop the Stream Editor is shown. Go To "Program" has no CW-90 screen, so
            // it must return that same control object.
            Control shown = m_app.Screen;
            Assert.Same(shown, m_app.GoTo("Program"));
        }

        /// <summary>The screens show the template's defaults; an edit marks the setup changed and is there when the screen is opened again.</summary>
        [Fact]
        public void TheScreensShowTheTemplatesValuesAndKeepAnEdit()
        {
            var module = m_app.NewDocument<Cw90>();
            // These are the template's defaults, for example 10000 graduations and 9600 baud.
            Assert.Equal("10000", Ui.Find<TextBox>(m_app.Open("Scale"), "txtGraduations").Text);
            Assert.Equal("9600", Ui.Find<ListBox>(m_app.Open("Comm Ports"), "baudRateList").Text);
            Assert.Equal("Off", Ui.Find<ComboBox>(m_app.Open("Digital I/O"), "onboardCombo0").Text);
            Assert.Equal("Pounds", Ui.Find<ListBox>(m_app.Open("Ids"), "unitsList").Text);
            Assert.Equal("L", Ui.Find<TextBox>(m_app.Open("Stream Editor"), "txtPrimaryUnits").Text);
            // Opening and reading screens must not mark the setup changed.
            Assert.False(module.IsDirty);

            // One edit is made on each screen; reopening each screen still shows the edit, so the
            // values live in the module rather than in the controls.
            Ui.Find<TextBox>(m_app.Open("Scale"), "txtGraduations").Text = "5000";
            Ui.Choose(m_app.Open("Comm Ports"), "baudRateList", "2400");
            Ui.Choose(m_app.Open("Digital I/O"), "onboardCombo1", "Tare");
            Ui.Find<TextBox>(m_app.Open("Ids"), "desc1TextBox").Text = "Bolts";
            Ui.Find<TextBox>(m_app.Open("Stream Editor"), "txtPrimaryUnits").Text = "LB";
            Assert.True(module.IsDirty);
            Assert.Equal("5000", Ui.Find<TextBox>(m_app.Open("Scale"), "txtGraduations").Text);
            Assert.Equal("2400", Ui.Find<ListBox>(m_app.Open("Comm Ports"), "baudRateList").Text);
            Assert.Equal("Tare", Ui.Find<ComboBox>(m_app.Open("Digital I/O"), "onboardCombo1").Text);
            Assert.Equal("Bolts", Ui.Find<TextBox>(m_app.Open("Ids"), "desc1TextBox").Text);
            Assert.Equal("LB", Ui.Find<TextBox>(m_app.Open("Stream Editor"), "txtPrimaryUnits").Text);
        }

        /// <summary>Save As writes the setup under its ConfigHash and names the title bar; Open reads it back (a changed Config is refused); Import takes a file's values into the setup shown.</summary>
        [Fact]
        public void SaveOpenAndImportRoundTripTheSetup()
        {
            var module = m_app.NewDocument<Cw90>();
            Ui.Find<TextBox>(m_app.Open("Scale"), "txtGraduations").Text = "5000";
            Ui.Choose(m_app.Open("Comm Ports"), "baudRateList", "2400");
            // SaveAs returns the path, which the open, tamper and import steps reuse.
            string file = m_app.SaveAs(Path.Combine(m_folder, "setup.rev"));
            string saved = File.ReadAllText(file);
            // The file holds a ConfigHash, the settings as NAME=value lines, and a Ticket element
            // written with single quotes.
            Assert.Contains("<ConfigHash value=", saved);
            Assert.Contains("SC.GRADS=5000", saved);
            Assert.Contains("EDP.BAUD#1=2400", saved);
            Assert.Contains("<Ticket value='Gross'>", saved);
            Assert.False(module.IsDirty);
            Assert.Equal("Revolution setup.rev", m_app.Form.Text);

            // Closing and starting a new document first means the values seen afterwards can only
            // have come from the file.
            m_app.Click("mnuFileClose_Click");
            m_app.NewDocument();
            m_app.OpenFile(file);
            Assert.Equal(file, m_app.Indicator.CurrentFilename);
            Assert.Equal("5000", Ui.Find<TextBox>(m_app.Open("Scale"), "txtGraduations").Text);
            Assert.Equal("2400", Ui.Find<ListBox>(m_app.Open("Comm Ports"), "baudRateList").Text);
            Assert.False(m_app.Indicator.IsDirty);

            string tampered = Path.Combine(m_folder, "tampered.rev");
            // The tampered copy changes one value but keeps the old ConfigHash, so Load refuses it
            // and returns false.
            File.WriteAllText(tampered, saved.Replace("SC.GRADS=5000", "SC.GRADS=6000"));
            Assert.False(m_app.Indicator.Load(tampered));

            m_app.Click("mnuFileClose_Click");
            m_app.NewDocument();
            // Import takes the file's values like Open does, but leaves the setup marked changed.
            m_app.ImportFile(file);
            Assert.Equal("5000", Ui.Find<TextBox>(m_app.Open("Scale"), "txtGraduations").Text);
            Assert.True(m_app.Indicator.IsDirty);
        }

        /// <summary>Get Configuration reads the indicator's dump and its version, and the screens show it.</summary>
        [Fact]
        public void GetConfigurationFillsTheScreensFromTheDump()
        {
            // One value is seeded per section, plus the regulatory mode and an industrial setting.
            using (var device = Device("SC.PRI.UNITS=KG", "EDP.BAUD#2=19200", "DIO#3=PRINT", "ID.DESC1#1=Nuts", "STR.GROSS=GR", "REGULAT=INDUST", "REG.NTARE=YES"))
            {
                var module = m_app.NewDocument<Cw90>();
                m_app.Connect(device);
                // With the completion tone on, as Revolution starts.
                using (var settings = EVTADOR.Revolution.Library.AppSettings.Create())
                {
                    settings.AudibleDownloadNotification = true;
                    settings.SaveSettings();
                }
                m_app.Click("mnuCommUpload_Click");

                Assert.Empty(m_app.Messages);
                Assert.Contains("dumpall", device.Commands);
                Assert.Equal("CW-90 3.13", module.FirmwareRevision);
                Assert.Equal("Kilograms", Ui.Find<ListBox>(m_app.Open("Scale"), "lstPriUnits").Text);
                Control comm = m_app.Open("Comm Ports");
                ListView ports = Ui.Find<ListView>(comm, "lvwPorts");
                // Every port is deselected before selecting the item tagged "#2", so the baud list
                // shows port #2's rate.
                ports.SelectedItems.Cast<ListViewItem>().ToList().ForEach(item => item.Selected = false);
                ports.Items.Cast<ListViewItem>().First(item => (string)item.Tag == "#2").Selected = true;
                Assert.Equal("19200", Ui.Find<ListBox>(comm, "baudRateList").Text);
                // Inputs count from #1 and combos from 0, so DIO#3=PRINT shows as "Print" in
                // onboardCombo2.
                Assert.Equal("Print", Ui.Find<ComboBox>(m_app.Open("Digital I/O"), "onboardCombo2").Text);
                Assert.Equal("Nuts", Ui.Find<TextBox>(m_app.Open("Ids"), "desc1TextBox").Text);
                Assert.Equal("GR", Ui.Find<TextBox>(m_app.Open("Stream Editor"), "txtGross").Text);
                Assert.Equal("YES", module.GeneralFeatures.IndustrialModeSettings["REG.NTARE"].MachineValue);
                // Settings read from the device leave the setup unchanged.
                Assert.False(module.IsDirty);
            }
        }

        /// <summary>
        /// Send Configuration checks the configuration mode, then sends every setting of the setup
        /// (the industrial mode's only in industrial mode), the ticket formats and the calibration.
        /// </summary>
        [Fact]
        public void SendConfigurationSendsEveryParameterAfterTheConfigModeCheck()
        {
            using (var device = Device())
            {
                var module = m_app.NewDocument<Cw90>();
                // The baud is changed before saving, so the file's Config text holds the value
                // that must be sent.
                Ui.Choose(m_app.Open("Comm Ports"), "baudRateList", "4800");
                string file = m_app.SaveAs(Path.Combine(m_folder, "setup.rev"));
                m_app.Connect(device);

                string status = null;
                Ui.WhenShown("DownloadForm", form =>
                {
                    foreach (string box in new[] { "chkStandard", "chkCalibration", "chkTicketFormats" })
                        Ui.Find<CheckBox>(form, box).Checked = true;
                    Ui.Press(form, "Begin");
                    status = Ui.Find<Label>(form, "lblSending").Text;
                    Ui.Press(form, "Close");
                });
                m_app.Click("mnuCommDownload_Click");

                Assert.Equal("Download Complete", status);
                // SkipWhile drops the commands sent while connecting, so the send starts at KNIX.
                string[] sent = device.Commands.SkipWhile(c => c != "KNIX").ToArray();
                Assert.Equal("KNIX", sent[0]);
                var config = new XmlDocument();
                config.Load(file);
                // The Config element's text is split on CRLF into NAME=value lines.
                string[] lines = config.SelectSingleNode("//Indicator/Config").InnerText.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                // REG. lines are left out because the template is not in industrial mode. The
                // distinct commands after KNIX must equal the remaining lines exactly, calibration
                // and ticket lines included.
                Assert.Equal(lines.Where(line => !line.StartsWith("REG.")).OrderBy(l => l), sent.Skip(1).Distinct().OrderBy(l => l));
                Assert.Equal("4800", device.GetValue("EDP.BAUD#1"));
                // The last 14 commands must be the calibration: SC.WVAL, the three SC.LC counts,
                // and five F and five V linear points (1 + 3 + 10).
                Assert.All(sent.Skip(sent.Length - 14), c => Assert.Matches(@"^SC\.(WVAL|LC\.C[DWZ]|WLIN\.[FV][1-5])=", c));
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
                int before = device.Commands.Length;
                m_app.Click("mnuCommDownloadSection_Click");
                // KNIX comes first, then for each of the four inputs its DIO, timer and trip;
                // onboardCombo1 set to Print is sent as DIO#2=PRINT.
                Assert.Equal(new[] { "KNIX", "DIO#1=OFF", "DIO.TIMER#1=0", "DIO.TRIP#1=OFF", "DIO#2=PRINT", "DIO.TIMER#2=0", "DIO.TRIP#2=OFF",
                    "DIO#3=OFF", "DIO.TIMER#3=0", "DIO.TRIP#3=OFF", "DIO#4=OFF", "DIO.TIMER#4=0", "DIO.TRIP#4=OFF" }, device.Commands.Skip(before));

                // Get Section queries the same twelve names without values. DIO#3=TARE and the
                // timer of 25 reach onboardCombo2 and timerEntry2, while onboardCombo1 keeps
                // Print, the value the section download gave the device.
                device.Seed(new[] { "DIO#3=TARE", "DIO.TIMER#3=25" });
                before = device.Commands.Length;
                m_app.Click("mnuCommUploadSection_Click");
                Assert.Equal(new[] { "DIO#1", "DIO.TIMER#1", "DIO.TRIP#1", "DIO#2", "DIO.TIMER#2", "DIO.TRIP#2", "DIO#3", "DIO.TIMER#3", "DIO.TRIP#3",
                    "DIO#4", "DIO.TIMER#4", "DIO.TRIP#4" }, device.Commands.Skip(before));
                Assert.Equal("Tare", Ui.Find<ComboBox>(m_app.Screen, "onboardCombo2").Text);
                Assert.Equal("25", Ui.Find<TextBox>(m_app.Screen, "timerEntry2").Text);
                Assert.Equal("Print", Ui.Find<ComboBox>(m_app.Screen, "onboardCombo1").Text);
            }
        }

        /// <summary>Connect verifies the indicator and reads its version; an indicator that refuses KNIX is taken for one not in configuration mode, and nothing is sent.</summary>
        [Fact]
        public void ConnectVerifiesTheIndicatorAndTheConfigModeCheckGuardsASend()
        {
            using (var device = Device())
            {
                var module = m_app.NewDocument<Cw90>();
                m_app.Connect(device);
                // Connect sends VERSION and stores the reply as FirmwareRevision.
                Assert.Contains("VERSION", device.Commands);
                Assert.Equal("CW-90 3.13", module.FirmwareRevision);
                Assert.Empty(m_app.Messages);

                // With KNIX removed from the accepted commands, the device refuses it; the
                // download stops after that single command and reports configuration mode.
                device.ModeCommands.Remove("KNIX");
                m_app.Open("Stream Editor");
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
            // PrintDocumentOf gives the print controller the renderer uses; the module's
            // GetPrintData returns every section, each heading prefixed with SectionToken.
            IPrintController pc = RevolutionApp.PrintDocumentOf((IChildPrint)m_app.Indicator);
            string all = ((IChildPrint)m_app.Indicator).GetPrintData(pc);
            foreach (string heading in new[] { "Scale ", "Features", "Industrial Regulatory Mode Settings", "Digital I/O", "Comm Port Configuration",
                "Ticket Configuration", "Stream Formatting", "Product Registers", "Register #50" })
                Assert.Contains(pc.SectionToken + heading, all);
            Assert.Contains("Baud Rate: 2400", all);

            // The screen control itself implements IChildPrint, and its text covers only the Comm
            // Ports section.
            string section = ((IChildPrint)m_app.Open("Comm Ports")).GetPrintData(pc);
            Assert.Contains("Baud Rate: 2400", section);
            Assert.DoesNotContain("Features", section);
        }

        /// <summary>Edit, Copy and Paste move text between the screen's boxes into the setting; Reload Defaults puts the screen's settings back to the template's.</summary>
        [Fact]
        public void EditCopyPasteAndReloadDefaultsWorkOnTheScreenShown()
        {
            var module = m_app.NewDocument<Cw90>();
            // CopyAndPaste needs the screen as a ContainerControl.
            var screen = (ContainerControl)m_app.Open("Ids");
            TextBox from = Ui.Find<TextBox>(screen, "desc1TextBox"), to = Ui.Find<TextBox>(screen, "desc2TextBox");
            from.Text = "Washers";
            m_app.CopyAndPaste(screen, from, to);
            Assert.Equal("Washers", to.Text);
            // Pasting into the second box writes ID.DESC2 of id #1.
            Assert.Equal("Washers", module.Ids.GetId("#1")["ID.DESC2"].Value);

            m_app.Click("mnuEditReloadDefaults_Click");
            // Reload Defaults puts both description settings back to the template's empty value.
            Assert.Equal("", module.Ids.GetId("#1")["ID.DESC2"].Value);
            Assert.Equal("", Ui.Find<TextBox>(m_app.Screen, "desc1TextBox").Text);
        }

        /// <summary>Tools, Calibration Wizard on the Scale screen zeroes and spans the indicator and keeps the counts (and linear points) it then holds.</summary>
        [Fact]
        public void TheCalibrationWizardCalibratesTheScaleAndKeepsItsCounts()
        {
            // Seeds the calibration counts, the test weight and four pairs of linear points.
            using (var device = Device(new[] { "SC.LC.CD=8100", "SC.LC.CW=81000", "SC.LC.CZ=8100", "SC.WVAL=100" }
                .Concat(Enumerable.Range(1, 4).SelectMany(i => new[] { "SC.WLIN.F" + i + "=0", "SC.WLIN.V" + i + "=0" })).ToArray()))
            {
                var module = m_app.NewDocument<Cw90>();
                m_app.Connect(device);
                // Adding these to ModeCommands makes the device accept the zero and span commands.
                device.ModeCommands.Add("SC.WZERO");
                device.ModeCommands.Add("SC.WSPAN");
                m_app.Open("Scale");
                Ui.WhenShown("CalibrationWizardForm", wizard =>
                {
                    // Next steps through the wizard's pages: the weight of 500 is entered, then
                    // zero and span are each run on their own page.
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
                // Only the calibration commands are kept, in the order they were sent: zero, the
                // weight, then span.
                Assert.Equal(new[] { "SC.WZERO", "SC.WVAL=500", "SC.WSPAN" }, device.Commands.Where(c => c.StartsWith("SC.WZERO") || c.StartsWith("SC.WVAL=") || c.StartsWith("SC.WSPAN")));
                // The test weight is kept as a double, 500d.
                Assert.Equal(500d, module.Scale["SC.WVAL"].Value);
                Assert.Equal(81000, module.Scale["SC.LC.CW"].Value);
                // The counts the device holds after the span, as seeded, are taken into the setup
                // and shown on the Scale screen.
                Assert.Equal("8100", Ui.Find<TextBox>(m_app.Screen, "wZero").Text);
            }
        }

        /// <summary>The Stream Editor's own toolbar inserts tokens and opens the weight token editor; a format saved under a name is listed and loads back.</summary>
        [Fact]
        public void TheStreamEditorsToolbarAndSavedFormatsWork()
        {
            var module = m_app.NewDocument<Cw90>();
            Control stream = m_app.Open("Stream Editor");
            TextBox format = Ui.Find<TextBox>(stream, "txtFormat");
            ToolBar toolbar = Ui.Find<ToolBar>(stream, "toolBar1");
            format.Text = "";
            // The toolbar handler is called directly with buttons 0, 5 and 7; with the weight
            // editor's Insert in between, the format must start with "<P><" and end with "><CR>".
            Ui.Call(stream, "toolBar1_ButtonClick", toolbar, new ToolBarButtonClickEventArgs(toolbar.Buttons[0]));
            Ui.Call(stream, "toolBar1_ButtonClick", toolbar, new ToolBarButtonClickEventArgs(toolbar.Buttons[5]));
            Ui.Find<Button>(Ui.Find<UserControl>(stream, c => c.GetType().Name == "WeightEditorControl"), "btnInsert").PerformClick();
            Ui.Call(stream, "toolBar1_ButtonClick", toolbar, new ToolBarButtonClickEventArgs(toolbar.Buttons[7]));
            Assert.StartsWith("<P><", format.Text);
            Assert.EndsWith("><CR>", format.Text);
            // Every insertion is written through to STRM.FMT.
            Assert.Equal(format.Text, module.StreamData["STRM.FMT"].Value);

            string mine = format.Text;
            // The InputBox is answered with the name "Mine".
            Ui.WhenShown("InputBox", box => { Ui.Find<TextBox>(box, t => true).Text = "Mine"; Ui.Press(box, "OK"); });
            Ui.Call(stream, "btnSaveFormatAs_Click", null, EventArgs.Empty);
            ListBox formats = Ui.Find<ListBox>(stream, "lstFormats");
            Assert.Contains("Mine", formats.Items.Cast<object>().Select(i => i.ToString()));
            // Overwriting the format first means the load must bring back the saved text.
            format.Text = "<N>";
            formats.SelectedIndex = formats.FindStringExact("Mine");
            Ui.Call(stream, "btnLoadFormat_Click", null, EventArgs.Empty);
            Assert.Equal(mine, format.Text);
            Assert.Contains("'Mine' stream format loaded.", string.Join(" | ", m_app.Messages));
            // Deleting the saved format is reported by name.
            Ui.Call(stream, "btnDeleteFormat_Click", null, EventArgs.Empty);
            Assert.Contains("'Mine' stream format deleted.", string.Join(" | ", m_app.Messages));
        }

        /// <summary>A format saved under a name keeps the centre-of-zero token, and loading it sets the token back.</summary>
        [Fact]
        public void ASavedStreamFormatKeepsTheCentreOfZeroToken()
        {
            var module = m_app.NewDocument<Cw90>();
            Control stream = m_app.Open("Stream Editor");
            // A random suffix keeps this name from matching a format saved by another run.
            string name = "Zero " + Path.GetRandomFileName();
            // STR.ZERO is set to "Z" before saving and to "Q" afterwards, so only the load can
            // bring back "Z".
            module.StreamData["STR.ZERO"].Value = "Z";
            Ui.WhenShown("InputBox", box => { Ui.Find<TextBox>(box, t => true).Text = name; Ui.Press(box, "OK"); });
            Ui.Call(stream, "btnSaveFormatAs_Click", null, EventArgs.Empty);
            module.StreamData["STR.ZERO"].Value = "Q";
            ListBox formats = Ui.Find<ListBox>(stream, "lstFormats");
            formats.SelectedIndex = formats.FindStringExact(name);
            Ui.Call(stream, "btnLoadFormat_Click", null, EventArgs.Empty);
            Assert.Equal("Z", module.StreamData["STR.ZERO"].Value);
            Ui.Call(stream, "btnDeleteFormat_Click", null, EventArgs.Empty);
        }
    }
}
