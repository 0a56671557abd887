using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using IndicatorStandIn;
using Revolution.Testing;
using Xunit;

namespace rev520.Tests
{
    /// <summary>
    /// The 520 v3.14 module's jobs, each run through Revolution's own menu handlers with MainForm
    /// open under Xvfb and the module loaded from the program folder; the indicator is the stand-in.
    /// </summary>
    [Collection("Revolution")]
    public class JobTests : IDisposable
    {
        /// <summary>
        /// The module file handed to every RevolutionApp; the save test expects this same name in
        /// the saved file's ChildAssembly element.
        /// </summary>
        internal const string Dll = "rev520.v314.dll";

        /// <summary>
        /// xUnit makes a new class instance for each test, so each test gets a folder of its own
        /// and no test sees another's setup.rev.
        /// </summary>
        private readonly string m_folder = Folder();

        /// <summary>A folder of the test's own for its files (a file dialog lists the folder it opens in).</summary>
        internal static string Folder() => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "rev520-" + Path.GetRandomFileName())).FullName;

        /// <summary>
        /// The recursive delete takes any files a test saved. The stream-format test writes to the
        /// shared application-data folder instead and restores that file itself.
        /// </summary>
        public void Dispose() => Directory.Delete(m_folder, true);

        /// <summary>The navigation items, the Navigation menu's entries and the screens they open.</summary>
        internal static readonly string[][] SCREENS =
        {
            new[] { "Calibration", "Calibration", "ScaleCalibrationControl" }, new[] { "Program", "Program", "GeneralControl" },
            new[] { "Comm Ports", "Comm Ports", "CommControl" }, new[] { "Analog Outputs", "Analog Output", "AnalogControl" },
            new[] { "Stream Editor", "Stream Editor", "StreamControl" }, new[] { "Prompts", "Prompts", "PromptsControl" },
        };

        internal static StandInDevice Device(params string[] values)
        {
            var device = new StandInDevice { Version = "520 V3.14" };
            device.Seed(values);
            return device;
        }

        /// <summary>
        /// For list and combo boxes, Text is the shown choice, such as "MMDDYY", rather than the
        /// value that is sent.
        /// </summary>
        internal static string Text(Control screen, string name) => Ui.Find<Control>(screen, name).Text;

        /// <summary>File, New: the template in the program folder names the module, which loads with its navigation groups and items and opens on the Calibration screen.</summary>
        [Fact]
        public void FileNewListsTheModelAndLoadsItsNavigationAndFirstScreen()
        {
            // The template is read straight from the program folder. This checks the two facts
            // File, New relies on: the model number, and a ChildDLL file that actually exists
            // there.
            var template = new XmlDocument();
            template.Load(Path.Combine(RevolutionApp.ProgramFolder, "520std.v314.xml"));
            Assert.Equal("520", template.SelectSingleNode("//Revolution/ModelNbr/@Number").Value);
            Assert.True(File.Exists(Path.Combine(RevolutionApp.ProgramFolder, template.SelectSingleNode("//Revolution/ChildDLL/@Name").Value)));

            using (var app = new RevolutionApp(Dll))
            {
                // The generic NewDocument hands back the document as the module's own indicator
                // type, so module-only members such as ModelNumber can be read.
                var rev = app.NewDocument<EVTADOR.Revolution.rev520.v314.Indicator>();
                Assert.Equal(520, rev.ModelNumber);
                Assert.Equal("520", rev.IndicatorName);
                // Four groups come in this order, while the six navigation items below follow
                // SCREENS' first column.
                Assert.Equal(new[] { "Scale", "Base Configuration", "Stream Formatting", "Setpoints" }, app.ExplorerBar.Groups.Select(g => g.Text));
                Assert.Equal(SCREENS.Select(s => s[0]), app.NavigationItems.Select(i => i.Text));
                Assert.Equal("ScaleCalibrationControl", app.Screen.GetType().Name);
                // The screen must be parented to the form's pnlHost panel, which is found by field
                // name, not merely created.
                Assert.Same(Ui.Field<Control>(app.Form, "pnlHost"), app.Screen.Parent);
                // "-" entries are menu separators. The entry texts follow SCREENS' second column,
                // so the menu says "Analog Output" where the item says "Analog Outputs".
                Assert.Equal(new[] { "Go To...", "-", "Calibration", "-", "Program", "Comm Ports", "Analog Output", "-", "Stream Editor", "-", "Prompts" },
                    app.NavigationMenu.MenuItems.Cast<MenuItem>().Select(m => m.Text));
            }
        }

        /// <summary>Every navigation item opens its screen, and so do the Navigation menu's entry and the Go To dialog; the sidebar follows.</summary>
        [Fact]
        public void EveryScreenOpensFromTheNavigationTheMenuAndGoTo()
        {
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                foreach (string[] screen in SCREENS)
                {
                    string other = screen[0] == "Program" ? "Prompts" : "Program";
                    Assert.Equal(screen[2], app.Open(screen[0]).GetType().Name);
                    app.Open(other);
                    // The menu entry is picked by its text in SCREENS' second column and clicked
                    // as a user would.
                    app.NavigationMenu.MenuItems.Cast<MenuItem>().First(m => m.Text == screen[1]).PerformClick();
                    Assert.Equal(screen[2], app.Screen.GetType().Name);
                    app.Open(other);
                    Assert.Equal(screen[2], app.GoTo(screen[0]).GetType().Name);
                    // Go To must also move the explorer bar, so that the active group holds the
                    // item just opened.
                    Assert.Contains(app.ExplorerBar.ActiveGroup.Items.Cast<Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem>(), i => i.Text == screen[0]);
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
                Control calibration = app.Screen;
                // These values come from the template, since nothing has been loaded from a file
                // or an indicator yet.
                Assert.Equal("45", Text(calibration, "txtLatitude"));
                Assert.Equal("345", Text(calibration, "txtElevation"));
                Assert.False(Ui.Find<CheckBox>(calibration, "chkGravityComp").Checked);
                Control program = app.Open("Program");
                Assert.Equal("MMDDYY", Text(program, "lstDateFormat"));
                // The label shows a fixed sample date in the chosen date format.
                Assert.Equal("12/31/1999", Text(program, "lblDateDisplay"));
                Assert.Equal("NTEP", Text(program, "lstRegulatory"));
                Assert.Equal("Off", Text(program, "lstCwMode"));
                // Target weight stays disabled while the CW mode is Off; after "Percent of Target"
                // is chosen it becomes enabled.
                Assert.False(Ui.Find<TextBox>(program, "txtTargetWeight").Enabled);
                Assert.Equal("9600", Text(app.Open("Comm Ports"), "lstEDPBaud"));
                Control analog = app.Open("Analog Outputs");
                Assert.Equal("Gross", Text(analog, "lstSource"));
                Assert.Equal("10000", Text(analog, "txtMax"));
                Control stream = app.Open("Stream Editor");
                Assert.Equal("<P><G><U><M><CR><LF>", Text(stream, "txtFormat"));
                Assert.Equal("Space", Text(stream, "cboPositivePolarity"));
                Assert.Equal("L", Text(stream, "txtPrimaryUnits"));
                Assert.Equal("PROMPT1", Text(app.Open("Prompts"), "txtPrompt0"));
                // Opening every screen and only reading it must leave the setup unchanged.
                Assert.False(app.Indicator.IsDirty);

                // One edit is enough to mark the setup changed.
                Ui.Find<TextBox>(app.Open("Calibration"), "txtLatitude").Text = "30";
                Assert.True(app.Indicator.IsDirty);
                Ui.Choose(app.Open("Program"), "lstCwMode", "Percent of Target");
                Ui.Find<TextBox>(app.Open("Prompts"), "txtPrompt2").Text = "TRUCK";
                Ui.Find<TextBox>(app.Open("Stream Editor"), "txtPrimaryUnits").Text = "LB";
                Ui.Find<CheckBox>(app.Open("Analog Outputs"), "chkMinNeg").Checked = true;
                // Each edit is checked only after several other screens have been opened in
                // between, so the value must come back when its screen is built again.
                Assert.Equal("30", Text(app.Open("Calibration"), "txtLatitude"));
                Assert.Equal("Percent of Target", Text(app.Open("Program"), "lstCwMode"));
                // Screen is still the Program screen opened on the line before, now with a CW mode
                // that enables the target weight.
                Assert.True(Ui.Find<TextBox>(app.Screen, "txtTargetWeight").Enabled);
                Assert.Equal("TRUCK", Text(app.Open("Prompts"), "txtPrompt2"));
                Assert.Equal("LB", Text(app.Open("Stream Editor"), "txtPrimaryUnits"));
                Assert.True(Ui.Find<CheckBox>(app.Open("Analog Outputs"), "chkMinNeg").Checked);

                // View, Text View shows the screen's settings as they are sent, and back.
                foreach (string[] screen in SCREENS)
                {
                    Control shown = app.Open(screen[0]);
                    // Click invokes the form's handler by name. The first call turns text view on,
                    // and a visible RichTextBox then holds lines such as NAME=VALUE.
                    app.Click("mnuViewTextView_Click");
                    Assert.Contains("=", Ui.Find<RichTextBox>(shown, t => t.Visible).Text);
                    app.Click("mnuViewTextView_Click");
                    // The second call turns text view off and takes the rich text box out of the
                    // screen; a search that accepts any box finds nothing.
                    Assert.Null(Ui.Find<RichTextBox>(shown, t => true));
                }
            }
        }

        /// <summary>Save As writes the setup under its ConfigHash and names it in the title bar, Open reads it back (a changed Config is refused), and Import takes its values into a new setup.</summary>
        [Fact]
        public void SaveAndOpenRoundTripTheSetupAndImportTakesAnotherFilesValues()
        {
            // The file lives in the test's own folder, which Dispose deletes.
            string file = Path.Combine(m_folder, "setup.rev");
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                // After File, New the shown screen is Calibration, which holds the gravity check
                // box.
                Ui.Find<CheckBox>(app.Screen, "chkGravityComp").Checked = true;
                Ui.Choose(app.Open("Comm Ports"), "lstEDPBaud", "2400");
                Ui.Find<TextBox>(app.Open("Prompts"), "txtPrompt0").Text = "LOAD";
                // Save As clears the changed flag and puts the file name in the form's title.
                app.SaveAs(file);
                Assert.False(app.Indicator.IsDirty);
                Assert.EndsWith("setup.rev", app.Form.Text);
            }

            var saved = new XmlDocument();
            saved.Load(file);
            // The saved file's Indicator element names the module assembly and the model, and
            // carries Config and ConfigHash alongside them.
            Assert.Equal("rev520.v314.dll", saved.SelectSingleNode("//Indicator/ChildAssembly/@value").Value);
            Assert.Equal("520", saved.SelectSingleNode("//Indicator/IndicatorModel/@value").Value);
            string config = saved.SelectSingleNode("//Indicator/Config").InnerText;
            // Config holds one NAME=VALUE line per setting, each ended by CRLF. Edited values such
            // as EDP.BAUD=2400 sit beside untouched defaults such as LAT.LOC=45.
            foreach (string line in new[] { "GRAVADJ=ON", "EDP.BAUD=2400", "PROMPT#1=LOAD", "CWMODE=OFF", "STR.POS=SPACE", "MINNEG=OFF", "LAT.LOC=45" })
                Assert.Contains(line + "\r\n", config);
            // The expected hash is SHA-1 over the UTF-16 little-endian bytes of the Config text,
            // written as decimal bytes joined by spaces. For example, bytes 12 and 255 give "12
            // 255". The stored attribute is trimmed before it is compared.
            byte[] hash = SHA1.Create().ComputeHash(new UnicodeEncoding().GetBytes(config));
            Assert.Equal(string.Join(" ", hash.Select(b => b.ToString())), saved.SelectSingleNode("//Indicator/ConfigHash/@value").Value.Trim());

            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                // Opening over a fresh document takes the file's name and values and leaves the
                // setup unchanged.
                app.OpenFile(file);
                Assert.Equal(file, app.Indicator.CurrentFilename);
                Assert.False(app.Indicator.IsDirty);
                Assert.True(Ui.Find<CheckBox>(app.Screen, "chkGravityComp").Checked);
                Assert.Equal("2400", Text(app.Open("Comm Ports"), "lstEDPBaud"));
                Assert.Equal("LOAD", Text(app.Open("Prompts"), "txtPrompt0"));
            }

            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                // Import is expected to take the values, keep CurrentFilename equal to the
                // imported file, and mark the setup changed.
                app.ImportFile(file);
                Assert.Equal("2400", Text(app.Open("Comm Ports"), "lstEDPBaud"));
                Assert.Equal(file, app.Indicator.CurrentFilename);
                Assert.True(app.Indicator.IsDirty);
            }

            // A changed configuration no longer matches its hash, and the load is abandoned.
            saved.SelectSingleNode("//Indicator/Config").InnerText = config.Replace("EDP.BAUD=2400", "EDP.BAUD=4800");
            saved.Save(file);
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                app.OpenFile(file);
                // The refused load leaves the filename unset and keeps the template's 9600 baud.
                Assert.NotEqual(file, app.Indicator.CurrentFilename);
                Assert.Equal("9600", Text(app.Open("Comm Ports"), "lstEDPBaud"));
            }
        }

        /// <summary>Get Configuration reads the stand-in's DUMPALL into every screen.</summary>
        [Fact]
        public void GetConfigurationFillsTheScreensFromTheDump()
        {
            // The seeded raw values turn into display text on the screens. CWMODE=ABSOLUTE shows
            // as "Absolute Value", SOURCE=NET as "Net", and STR.POS=+ as "Plus". PROMPT#4 lands in
            // txtPrompt3, since prompts are numbered from one in commands and from zero in control
            // names.
            using (var device = Device("GRAVADJ=ON", "LAT.LOC=30", "LC.CD=8000", "DATEFMT=DDMMYY", "CWMODE=ABSOLUTE", "CWUNDER=950",
                "EDP.BAUD=19200", "SOURCE=NET", "MAXNEG=ON", "PROMPT#4=TARE", "STR.POS=+", "STRMFMT=<G><CR>"))
            using (var app = new RevolutionApp(Dll))
            {
                var rev = app.NewDocument<EVTADOR.Revolution.rev520.v314.Indicator>();
                app.Connect(device);
                app.Click("mnuCommUpload_Click");
                Assert.Contains("DUMPALL", device.Commands);
                Assert.True(Ui.Find<CheckBox>(app.Screen, "chkGravityComp").Checked);
                Assert.Equal("30", Text(app.Screen, "txtLatitude"));
                // The seeded LC.CD value is shown as the zero counts.
                Assert.Equal("8000", Text(app.Screen, "lblZeroCounts"));
                Control program = app.Open("Program");
                Assert.Equal("DDMMYY", Text(program, "lstDateFormat"));
                Assert.Equal("Absolute Value", Text(program, "lstCwMode"));
                Assert.Equal("950", Text(program, "txtWeightUnder"));
                Assert.Equal("19200", Text(app.Open("Comm Ports"), "lstEDPBaud"));
                Control analog = app.Open("Analog Outputs");
                Assert.Equal("Net", Text(analog, "lstSource"));
                Assert.True(Ui.Find<CheckBox>(analog, "chkMaxNeg").Checked);
                Assert.Equal("TARE", Text(app.Open("Prompts"), "txtPrompt3"));
                Control stream = app.Open("Stream Editor");
                Assert.Equal("Plus", Text(stream, "cboPositivePolarity"));
                Assert.Equal("<G><CR>", Text(stream, "txtFormat"));
                // The firmware revision comes from the version reply given at connect.
                Assert.Equal("520 V3.14", rev.FirmwareRevision);
            }
        }

        /// <summary>Send Configuration checks the config mode, then sends every parameter the saved file holds, the calibration last when chosen.</summary>
        [Fact]
        public void SendConfigurationSendsEveryParameterAfterTheConfigModeCheck()
        {
            string file = Path.Combine(m_folder, "setup.rev");
            // GRADS is seeded so the config-mode check has a real value to write back. The
            // calibration values are seeded so the download form offers calibration.
            using (var device = Device("GRADS=10000", "WVAL=100", "LC.CW=80000", "LC.CD=8000"))
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                app.Connect(device);
                // Getting the configuration first brings the indicator's calibration into the
                // document before it is edited and saved.
                app.Click("mnuCommUpload_Click");
                Ui.Choose(app.Open("Program"), "lstPeakHold", "Auto");
                app.SaveAs(file);

                // Only the commands sent after this count are compared, which leaves out those
                // from connect and upload.
                int before = device.Commands.Length;
                // WhenShown must be registered before the click that opens DownloadForm, because
                // the form is driven from inside this callback.
                Ui.WhenShown("DownloadForm", form =>
                {
                    CheckBox calibration = Ui.Find<CheckBox>(form, "chkCalibration");
                    Assert.True(calibration.Enabled);
                    calibration.Checked = true;
                    Ui.Press(form, "Begin");
                    // The form's status label must report completion before the form is closed.
                    Assert.Equal("Download Complete", Ui.Find<Label>(form, "lblSending").Text);
                    form.Close();
                });
                app.Click("mnuCommDownload_Click");

                string[] sent = device.Commands.Skip(before).ToArray();
                // The send starts with the config-mode check: a GRADS query, then a write of the
                // reply back (here GRADS=10000).
                Assert.Equal(new[] { "GRADS", "GRADS=10000" }, sent.Take(2));
                var saved = new XmlDocument();
                saved.Load(file);
                string[] config = saved.SelectSingleNode("//Indicator/Config").InnerText.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                // Sorting both sides means order is ignored. Each saved Config line must still be
                // sent, and nothing else beyond the check may be sent.
                Assert.Equal(config.OrderBy(c => c), sent.Skip(2).OrderBy(c => c));
                // The element at Length - 20 is the first of the last twenty commands; with 300
                // sent, that is index 280. The calibration block is expected to start there with
                // WVAL=100.
                Assert.Equal("WVAL=100", sent.Skip(sent.Length - 20).First());
                Assert.Equal("AUTO", device.GetValue("PEAKHLD"));
                Assert.Equal("PROMPT8", device.GetValue("PROMPT#8"));
            }
        }

        /// <summary>Send Section sends the screen shown, after the config-mode check; Get Section reads it back with plain queries.</summary>
        [Fact]
        public void GetAndSendSectionMoveOnlyTheScreensSection()
        {
            using (var device = Device())
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                app.Connect(device);
                // Only the Analog Outputs screen is edited before the section send.
                Ui.Find<TextBox>(app.Open("Analog Outputs"), "txtTWZero").Text = "55";
                int before = device.Commands.Length;
                app.Click("mnuCommDownloadSection_Click");
                Assert.Equal(new[] { "GRADS", "GRADS=??", "SOURCE=GROSS", "ERRACT=FULLSC", "OFFSET=0%", "MIN=0", "MAX=10000", "TWZERO=55", "TWSPAN=65000", "MINNEG=OFF", "MAXNEG=OFF" },
                    device.Commands.Skip(before));

                // New values are seeded after connect, so only a get issued later can see them.
                device.Seed(new[] { "PROMPT#2=GROSS WT", "STR.NET=NT", "STR.NEG=SPACE" });
                app.Open("Prompts");
                // Get Section on Prompts reads only the prompts. txtPrompt1 takes PROMPT#2, while
                // txtPrompt0 keeps the template's PROMPT1 because PROMPT#1 was not seeded.
                app.Click("mnuCommUploadSection_Click");
                Assert.Equal("GROSS WT", Text(app.Screen, "txtPrompt1"));
                Assert.Equal("PROMPT1", Text(app.Screen, "txtPrompt0"));
                app.Open("Stream Editor");
                // The same handler on the Stream Editor reads the stream settings; STR.NEG=SPACE
                // shows as "Space".
                app.Click("mnuCommUploadSection_Click");
                Assert.Equal("NT", Text(app.Screen, "txtNet"));
                Assert.Equal("Space", Text(app.Screen, "cboNegativePolarity"));
                // Values brought in by Get Section count as unsaved changes.
                Assert.True(app.Indicator.IsDirty);
            }
        }

        /// <summary>Connect verifies the indicator by its version reply; an indicator that refuses a setting is not in configuration mode, and a send is stopped before it starts.</summary>
        [Fact]
        public void ConnectVerifiesTheIndicatorAndTheConfigModeCheckStopsASend()
        {
            using (var device = Device("GRADS=5000"))
            using (var app = new RevolutionApp(Dll))
            {
                var rev = app.NewDocument<EVTADOR.Revolution.rev520.v314.Indicator>();
                app.Connect(device);
                // Connect sends VERSION and keeps the reply as the firmware revision.
                Assert.Contains("VERSION", device.Commands);
                Assert.Equal("520 V3.14", rev.FirmwareRevision);

                app.Open("Program");
                device.Refuse = true;    // the indicator refuses a setting while it is weighing
                int before = device.Commands.Length;
                app.Click("mnuCommDownloadSection_Click");
                // Only the GRADS query and its refused write-back go out; no setting follows. The
                // user is told about configuration mode, matched without regard to case.
                Assert.Equal(new[] { "GRADS", "GRADS=??" }, device.Commands.Skip(before));
                Assert.Contains("configuration mode", string.Join(" | ", app.Messages), StringComparison.OrdinalIgnoreCase);

                before = device.Commands.Length;
                // Pressing Begin on the full send stops the same way, after the same two commands.
                Ui.WhenShown("DownloadForm", form => { Ui.Press(form, "Begin"); form.Close(); });
                app.Click("mnuCommDownload_Click");
                Assert.Equal(new[] { "GRADS", "GRADS=??" }, device.Commands.Skip(before));
            }
        }

        /// <summary>Print covers every section, Print Section the screen shown, as the printing library's page renderer asks them for their text.</summary>
        [Fact]
        public void PrintCoversEverySectionAndPrintSectionTheScreenShown()
        {
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                Ui.Choose(app.Open("Program"), "lstPeakHold", "Peak");
                // The print controller comes from the same route the printing library takes for
                // the indicator. Its SectionToken marks where each section heading begins.
                IPrintController pc = RevolutionApp.PrintDocumentOf((IChildPrint)app.Indicator);
                string all = ((IChildPrint)app.Indicator).GetPrintData(pc);
                foreach (string heading in new[] { "Calibration Data", "Program Features", "Communications", "Analog Output", "Prompts", "Stream Formatting" })
                    Assert.Contains(pc.SectionToken + heading + "\r\n", all);
                // The edited peak hold and the template's latitude both show as "Label: value"
                // lines.
                Assert.Contains("Peak Hold: Peak\r\n", all);
                Assert.Contains("Latitude: 45\r\n", all);

                // The shown screen is itself an IChildPrint and prints only its own section, so
                // Program's text holds peak hold and no Communications heading.
                string section = ((IChildPrint)app.Screen).GetPrintData(pc);
                Assert.Contains("Peak Hold: Peak\r\n", section);
                Assert.DoesNotContain("Communications", section);
            }
        }

        /// <summary>Edit, Copy and Paste move text between the screen's boxes into the setting; Reload Defaults puts the screen's settings back to the template's.</summary>
        [Fact]
        public void EditCopyPasteAndReloadDefaultsWorkOnTheScreenShown()
        {
            using (var app = new RevolutionApp(Dll))
            {
                var rev = app.NewDocument<EVTADOR.Revolution.rev520.v314.Indicator>();
                // CopyAndPaste takes the screen as a ContainerControl, through which the copy and
                // paste between its boxes are made.
                var screen = (ContainerControl)app.Open("Program");
                TextBox from = Ui.Find<TextBox>(screen, "txtUnitID"), to = Ui.Find<TextBox>(screen, "txtConsNbr");
                from.Text = "42";
                app.CopyAndPaste(screen, from, to);
                Assert.Equal("42", to.Text);
                // The pasted text reaches the model as the number 42, not only the box's text.
                Assert.Equal(42, rev.GeneralChild.ConsecutiveNumber);

                // Reload Defaults on Program sets ConsecutiveNumber back to 0 and the unit ID back
                // to "1".
                app.Click("mnuEditReloadDefaults_Click");
                Assert.Equal(0, rev.GeneralChild.ConsecutiveNumber);
                Assert.Equal("1", Text(app.Screen, "txtUnitID"));

                Ui.Find<TextBox>(app.Open("Stream Editor"), "txtGross").Text = "GR";
                app.Click("mnuEditReloadDefaults_Click");
                // On the Stream Editor it restores the template's "G"; the setup stays marked
                // changed afterwards.
                Assert.Equal("G", Text(app.Screen, "txtGross"));
                Assert.True(rev.IsDirty);
            }
        }

        /// <summary>Tools, Calibration Wizard on the Calibration screen zeroes and spans the indicator and keeps its counts.</summary>
        [Fact]
        public void TheCalibrationWizardRunsFromTheToolsMenu()
        {
            using (var device = Device("LC.CD=8000", "LC.CW=80000", "WVAL=100"))
            using (var app = new RevolutionApp(Dll))
            {
                var rev = app.NewDocument<EVTADOR.Revolution.rev520.v314.Indicator>();
                app.Connect(device);
                device.ModeCommands.Add("WZERO");
                device.ModeCommands.Add("WSPAN");
                // The wizard is stepped with six Next clicks. The test weight of 100 is entered
                // before the zero, and the span step comes after the zero.
                Ui.WhenShown("CalibrationWizardForm", wizard =>
                {
                    Button next = Ui.Find<Button>(wizard, "btnNext");
                    next.PerformClick();
                    next.PerformClick();
                    Ui.Find<TextBox>(wizard, "txtTestWeight").Text = "100";
                    next.PerformClick();
                    Ui.Find<Button>(wizard, "btnCalZero").PerformClick();
                    next.PerformClick();
                    Ui.Find<Button>(wizard, "btnCalSpan").PerformClick();
                    next.PerformClick();
                    next.PerformClick();
                });
                app.Click("mnuToolsCalWizard_Click");
                // Filtered from all commands, the calibration commands must come in this order:
                // zero, then the test weight, then span.
                Assert.Equal(new[] { "WZERO", "WVAL=100", "WSPAN" }, device.Commands.Where(c => c.StartsWith("WZERO") || c.StartsWith("WVAL=") || c.StartsWith("WSPAN")));
                // The seeded LC.CD and LC.CW counts end up on the screen and in the model, and the
                // calibration is no longer new.
                Assert.Equal("8000", Text(app.Screen, "lblZeroCounts"));
                Assert.Equal("80000", rev.ScalesChild.Calibration.SpanCounts);
                Assert.False(rev.ScalesChild.Calibration.IsNew);
            }
        }

        /// <summary>
        /// The Stream Editor lists the presets of a stream format file in its binary form (a list
        /// of presets), and loads nothing from such a file whose list holds another type.
        /// </summary>
        [Fact]
        public void TheStreamEditorListsABinaryFormatFilesPresetsAndRefusesOtherTypes()
        {
            // The stream-format file is shared in the common application-data folder. Its prior
            // bytes, or its absence, are kept so the finally block can restore them.
            string file = Path.Combine(Application.CommonAppDataPath, "streams.dat");
            byte[] before = File.Exists(file) ? File.ReadAllBytes(file) : null;
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                // Writes a binary-serialized ArrayList of one entry. It then leaves the Stream
                // Editor and opens it again so the list is read afresh, and returns the listed
                // items' text.
                Func<object, string[]> listed = entry =>
                {
                    using (var stream = File.Create(file))
                        new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(stream, new System.Collections.ArrayList { entry });
                    app.Open("Program");
                    return Ui.Find<ListBox>(app.Open("Stream Editor"), "lstFormats").Items.Cast<object>().Select(i => i.ToString()).ToArray();
                };
                try
                {
                    // A UserStream entry is listed by its name.
                    Assert.Equal(new[] { "Truck" }, listed(new EVTADOR.Revolution.rev520.v314.UserStream("Truck")));
                    // A list holding a Hashtable, even one with a Name, yields no listed formats.
                    Assert.Empty(listed(new System.Collections.Hashtable { { "Name", "Truck" } }));

                    // The refused file is not held open: a format saved next replaces it.
                    Ui.WhenShown("InputBox", box => { Ui.Find<TextBox>(box, t => true).Text = "Mine"; Ui.Press(box, "OK"); });
                    // The save handler is called directly, with the name box answered "Mine". The
                    // rewritten file then contains that name, which shows the earlier refused read
                    // did not keep the file locked.
                    Ui.Call(app.Screen, "btnSaveFormatAs_Click", null, EventArgs.Empty);
                    Assert.Contains("Mine", File.ReadAllText(file));
                }
                finally
                {
                    // Restores the prior file, or deletes the file if there was none before.
                    if (before != null) File.WriteAllBytes(file, before); else File.Delete(file);
                }
            }
        }

        /// <summary>The Stream Editor's own toolbar inserts tokens and opens the weight token editor; a format saved under a name is listed and loads back.</summary>
        [Fact]
        public void TheStreamEditorsToolbarAndSavedFormatsWork()
        {
            using (var app = new RevolutionApp(Dll))
            {
                var rev = app.NewDocument<EVTADOR.Revolution.rev520.v314.Indicator>();
                Control stream = app.Open("Stream Editor");
                TextBox format = Ui.Find<TextBox>(stream, "txtFormat");
                ToolBar toolbar = Ui.Find<ToolBar>(stream, "toolBar1");
                // The format box starts empty, so the asserts below see only what the toolbar
                // inserted.
                format.Text = "";
                // Buttons are chosen by index. Per the asserts, button 0 inserts <P>, button 5
                // opens the weight token editor whose Insert adds a token, and button 6 ends the
                // format with <CR>.
                Ui.Call(stream, "toolBar1_ButtonClick", toolbar, new ToolBarButtonClickEventArgs(toolbar.Buttons[0]));
                Ui.Call(stream, "toolBar1_ButtonClick", toolbar, new ToolBarButtonClickEventArgs(toolbar.Buttons[5]));
                Ui.Find<Button>(Ui.Find<UserControl>(stream, c => c.GetType().Name == "WeightEditorControl"), "btnInsert").PerformClick();
                Ui.Call(stream, "toolBar1_ButtonClick", toolbar, new ToolBarButtonClickEventArgs(toolbar.Buttons[6]));
                Assert.StartsWith("<P><", format.Text);
                Assert.EndsWith("><CR>", format.Text);
                // Toolbar inserts go through the text box into the model's StreamFormat.
                Assert.Equal(format.Text, rev.StreamChild.StreamFormat);

                string mine = format.Text;
                Ui.WhenShown("InputBox", box => { Ui.Find<TextBox>(box, t => true).Text = "Mine"; Ui.Press(box, "OK"); });
                // The name box answers "Mine", and the save then lists that name in lstFormats.
                Ui.Call(stream, "btnSaveFormatAs_Click", null, EventArgs.Empty);
                ListBox formats = Ui.Find<ListBox>(stream, "lstFormats");
                Assert.Contains("Mine", formats.Items.Cast<object>().Select(i => i.ToString()));
                // The box is changed first, so a successful load visibly brings back the saved
                // text.
                format.Text = "<N>";
                formats.SelectedIndex = formats.FindStringExact("Mine");
                Ui.Call(stream, "btnLoadFormat_Click", null, EventArgs.Empty);
                Assert.Equal(mine, format.Text);
                Assert.Contains("'Mine' stream format loaded.", string.Join(" | ", app.Messages));
                // Delete acts on the still-selected "Mine" and reports it in a message.
                Ui.Call(stream, "btnDeleteFormat_Click", null, EventArgs.Empty);
                Assert.Contains("'Mine' stream format deleted.", string.Join(" | ", app.Messages));
            }
        }
    }
}
