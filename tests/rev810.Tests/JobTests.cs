/*
 * Runs each job of the 810 module end to end through the application object and checks the results
 * on the screens, in the indicator object, in the messages and in the commands the device
 * received. Each test builds its own RevolutionApp for the module file, opens a new document and
 * moves between screens by navigation, menu handler name or Go To. Tests that talk to a device
 * follow a fixed order: new document, then Connect, then the menu handler. The helpers share a
 * per-test temporary folder, a seeded device and a Scale screen with one row selected, and the
 * rule tests reuse them.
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

namespace rev810.Tests
{
    /// <summary>
    /// The 810 module's jobs, each run through Revolution's own menu handlers with MainForm open
    /// under Xvfb and the module loaded from the program folder; the indicator is the stand-in.
    /// </summary>
    [Collection("Revolution")]
    public class JobTests : IDisposable
    {
        /// <summary>
        /// The module's file name, passed to every RevolutionApp here and in the rule tests, and
        /// also compared with the template's ChildDLL entry.
        /// </summary>
        internal const string Dll = "rev810.dll";

        /// <summary>
        /// xUnit builds a new instance for each test method, so every test gets a fresh folder of
        /// its own.
        /// </summary>
        private readonly string m_folder = Folder();

        /// <summary>A folder of the test's own for its files (a file dialog lists the folder it opens in).</summary>
        internal static string Folder() => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "rev810-" + Path.GetRandomFileName())).FullName;

        /// <summary>
        /// Deletes recursively because tests leave files such as setup.rev and tampered.rev behind,
        /// and a non-recursive delete throws on a folder that is not empty.
        /// </summary>
        public void Dispose() => Directory.Delete(m_folder, true);

        /// <summary>
        /// Each row holds three values: [0] is the navigation item text and the key for app.Open,
        /// [1] is the type name of the screen control expected, and [2] is the title given to Go
        /// To. The rows are in the order the navigation items are asserted to have.
        /// </summary>
        private static readonly string[][] SCREENS =
        {
            new[] { "Indicator Info", "IndicatorInfoControl", "Indicator Info" }, new[] { "Scale", "ScalesControl", "Scales" },
            new[] { "Calibration", "ScaleCalibrationControl", "Calibration" }, new[] { "Program", "GeneralControl", "Program" },
            new[] { "Comm Ports", "CommControl", "Comm Ports" }, new[] { "Digital Inputs", "DigIOControl", "Digital Inputs" },
            new[] { "Analog Outputs", "AnalogControl", "Analog Outputs" }, new[] { "Ticket Information", "TktInfoControl", "Ticket Information" },
            new[] { "Ticket Editor", "TicketEditorControl", "Ticket Editor" }, new[] { "Setpoint Definition", "SetpointsControl", "Setpoint Definition" },
            new[] { "Prompts", "PromptsControl", "Prompts" },
        };

        /// <summary>
        /// Returns a device whose version reply is "810 1.00", seeded with GRADS#1=10000 and then
        /// with the caller's KEY=VALUE lines in the order given.
        /// </summary>
        internal static StandInDevice Device(params string[] values)
        {
            // Connect reads this version, and the tests assert it as the indicator's
            // FirmwareRevision.
            var device = new StandInDevice { Version = "810 1.00" };
            // GRADS#1 goes in first because the configuration-mode check before a send reads
            // GRADS#1 and writes the reply back, as the expected "GRADS#1", "GRADS#1=10000"
            // commands show.
            device.Seed(new[] { "GRADS#1=10000" }.Concat(values));
            return device;
        }

        /// <summary>The Scale screen with one of its scales chosen in its list (0 is the total scale).</summary>
        internal static Control Scale(RevolutionApp app, int number)
        {
            Control screen = app.Open("Scale");
            ListView scales = Ui.Find<ListView>(screen, "itemsList");
            // The selection is copied to a list first, because deselecting an item changes
            // SelectedItems while it is being walked.
            scales.SelectedItems.Cast<ListViewItem>().ToList().ForEach(i => i.Selected = false);
            // The row index is the scale number, with 0 for the total scale. For example,
            // Scale(app, 3) shows the GRADS#3 value the dump seeds.
            scales.Items[number].Selected = true;
            // Lets the selection-change handling run, so the screen's boxes show the chosen scale
            // before the caller reads them.
            Application.DoEvents();
            return screen;
        }

        /// <summary>File, New: the picker reads the template's header in the program folder, the module loads with its navigation groups and items and opens on the Indicator Info screen.</summary>
        [Fact]
        public void FileNewListsTheModelAndLoadsItsNavigationAndFirstScreen()
        {
            using (var app = new RevolutionApp(Dll))
            {
                var template = new XmlDocument();
                // Reads the template straight from the program folder, so the picker's extraction
                // can be checked against it.
                template.Load(Path.Combine(RevolutionApp.ProgramFolder, "810std.xml"));
                // The picker form is created by reflection from the main form's assembly and is
                // disposed when the block ends.
                using (var picker = (Form)Activator.CreateInstance(app.Form.GetType().Assembly.GetType("EVTADOR.Revolution.SelectIndicatorForm")))
                {
                    // Calls the picker's ExtractXMLValue with the template, an XPath and an
                    // attribute name, and returns its string result.
                    Func<string, string, string> read = (path, attribute) => (string)Ui.Call(picker, "ExtractXMLValue", template, path, attribute);
                    // The expected values are in the order of the six reads: number, name,
                    // version, verify command, verify pattern and child DLL.
                    Assert.Equal(new[] { "810", "810", "1.0", "VERSION", "810", Dll },
                                 new[] { read("//Revolution/ModelNbr", "Number"), read("//Revolution/ModelName", "Name"), read("//Revolution/ModelRev", "Version"),
                                         read("//Revolution/VerifyCommand", "Value"), read("//Revolution/VerifyPattern", "Value"), read("//Revolution/ChildDLL", "Name") });
                }
                Assert.True(File.Exists(Path.Combine(RevolutionApp.ProgramFolder, Dll)));

                // The typed overload returns the document as the module's Indicator, so its
                // properties can be asserted.
                var rev = app.NewDocument<EVTADOR.Revolution.rev810.Indicator>();
                Assert.Equal("810", rev.IndicatorName);
                Assert.Equal(new[] { "Indicator", "Scale", "Base Configuration", "Ticket Formatting", "Setpoints" },
                    app.ExplorerBar.Groups.Select(g => g.Text).ToArray());
                Assert.Equal(SCREENS.Select(s => s[0]), app.NavigationItems.Select(i => i.Text));
                // A new document lands on the first screen, Indicator Info.
                Assert.Equal("IndicatorInfoControl", app.Screen.GetType().Name);
                Assert.Equal("810", Ui.Find<Label>(app.Screen, "lblModelName").Text);
            }
        }

        /// <summary>Every navigation item opens its screen, and so do the Navigation menu's entry and the Go To dialog.</summary>
        [Fact]
        public void EveryScreenOpensFromTheNavigationAndFromGoTo()
        {
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                foreach (string[] screen in SCREENS)
                {
                    Assert.Equal(screen[1], app.Open(screen[0]).GetType().Name);
                    // Moves to a different screen first, so the menu click has to change the
                    // screen for the next assert to pass. The Scale row moves to Program instead,
                    // because opening Scale again would leave it where it is.
                    app.Open(screen[0] == "Scale" ? "Program" : "Scale");
                    // The Navigation menu names two screens differently ("Digital I/O", "Analog
                    // Output"), so the Replace chain maps those two and leaves every other name
                    // unchanged. First throws if no entry matches.
                    MenuItem entry = app.NavigationMenu.MenuItems.Cast<MenuItem>().First(m => m.Text == screen[0].Replace("Digital Inputs", "Digital I/O").Replace("Analog Outputs", "Analog Output"));
                    entry.PerformClick();
                    Assert.Equal(screen[1], app.Screen.GetType().Name);

                    // Moves away again so that Go To, which uses the title in screen[2], also has
                    // to switch screens.
                    app.Open(screen[0] == "Scale" ? "Program" : "Scale");
                    Assert.Equal(screen[1], app.GoTo(screen[2]).GetType().Name);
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
                // No device is connected here, so the 10000 shown comes from the template.
                Assert.Equal("10000", Ui.Find<TextBox>(Scale(app, 1), "txtGraduations").Text);
                // app.Screen is still the Scale screen that the previous line opened.
                Assert.Equal("Pounds", Ui.Find<ListBox>(app.Screen, "lstPriUnits").Text);
                Assert.Equal("MMDDYY", Ui.Find<ListBox>(app.Open("Program"), "lstDateFormat").Text);
                Assert.Equal("9600", Ui.Find<ListBox>(app.Open("Comm Ports"), "lstEDPBaud").Text);
                // The combos are numbered from 0, so combo0 is the first digital input.
                Assert.Equal("Off", Ui.Find<ComboBox>(app.Open("Digital Inputs"), "combo0").Text);
                Assert.Equal("Gross", Ui.Find<ListBox>(app.Open("Analog Outputs"), "lstSource").Text);
                Assert.Equal("Generic", Ui.Find<ListBox>(app.Open("Ticket Information"), "lstPrinterModel").Text);
                Assert.Equal("Off", Ui.Find<ComboBox>(app.Open("Setpoint Definition"), "cboKind").Text);
                Assert.Equal("PROMPT1", Ui.Find<TextBox>(app.Open("Prompts"), "txtPrompt0").Text);
                // Only viewing screens must not mark the setup as changed.
                Assert.False(app.Indicator.IsDirty);

                // Setting Text runs the box's change handling, which writes the value into the
                // setup and marks it dirty.
                Ui.Find<TextBox>(Scale(app, 1), "txtGraduations").Text = "5000";
                Assert.True(app.Indicator.IsDirty);
                // The edit is kept per scale: scale 1 shows 5000 when opened again, while scale 2
                // still shows 10000.
                Assert.Equal("5000", Ui.Find<TextBox>(Scale(app, 1), "txtGraduations").Text);
                Assert.Equal("10000", Ui.Find<TextBox>(Scale(app, 2), "txtGraduations").Text);
            }
        }

        /// <summary>Save As writes the setup under its ConfigHash and names the file in the title bar, Open reads it back (a changed Config is refused), and Import takes its values into a new setup.</summary>
        [Fact]
        public void SaveAndOpenRoundTripTheSetupAndImportTakesAnotherFilesValues()
        {
            // The file sits in the test's own folder, so Dispose removes it.
            string file = Path.Combine(m_folder, "setup.rev");
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                Ui.Find<TextBox>(Scale(app, 2), "txtGraduations").Text = "5000";
                Ui.Choose(app.Open("Comm Ports"), "lstEDPBaud", "2400");
                ListBox printers = Ui.Find<ListBox>(app.Open("Ticket Information"), "lstPrinterModel");
                // Picks the printer by its exact text, since the list is a plain ListBox.
                printers.SelectedIndex = printers.FindStringExact("TM-T88");
                app.SaveAs(file);
                string saved = File.ReadAllText(file);
                // The saved file holds a ConfigHash element and the setup's KEY=VALUE lines; scale
                // 2's edit appears as GRADS#2.
                Assert.Contains("<ConfigHash value=", saved);
                Assert.Contains("GRADS#2=5000", saved);
                Assert.Contains("EDP.BAUD=2400", saved);
                // Save As clears the dirty flag and puts the file name in the title bar.
                Assert.False(app.Indicator.IsDirty);
                Assert.Contains("setup.rev", app.Form.Text);
                // A plain Save after Save As reports success.
                Assert.True(app.Indicator.Save());
            }
            // A fresh app, so the values checked below can only come from the file.
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                app.OpenFile(file);
                Assert.Equal("5000", Ui.Find<TextBox>(Scale(app, 2), "txtGraduations").Text);
                Assert.Equal("2400", Ui.Find<ListBox>(app.Open("Comm Ports"), "lstEDPBaud").Text);
                Assert.Equal("TM-T88", Ui.Find<ListBox>(app.Open("Ticket Information"), "lstPrinterModel").Text);
                // Unlike Import, Open leaves the setup clean.
                Assert.False(app.Indicator.IsDirty);

                string tampered = Path.Combine(m_folder, "tampered.rev");
                // Changes one Config line but keeps the old ConfigHash, so the hash no longer
                // matches the Config and Load returns false.
                File.WriteAllText(tampered, File.ReadAllText(file).Replace("GRADS#2=5000", "GRADS#2=6000"));
                Assert.False(app.Indicator.Load(tampered));
            }
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                app.ImportFile(file);
                Assert.Equal("5000", Ui.Find<TextBox>(Scale(app, 2), "txtGraduations").Text);
                // Import takes the values in but marks the setup as changed.
                Assert.True(app.Indicator.IsDirty);
            }
        }

        /// <summary>Get Configuration reads the indicator's DUMPALL (the lines after SETPOINT=n are that setpoint's, up to HARDWARE) and its version, and the screens show it.</summary>
        [Fact]
        public void GetConfigurationFillsTheScreensFromTheDump()
        {
            // The seeded dump covers scale 3's graduations and zero counts, the EDP baud, the date
            // format, three digital inputs, an analog source and batching. It then has a
            // SETPOINT=2 block (KIND, VALUE, TRIP) that HARDWARE=4 closes, and finally a prompt.
            using (var device = Device("GRADS#3=7000", "WZERO#3=8000", "EDP.BAUD=4800", "DATEFMT=DDMMYY", "DIGIN1=OFF", "DIGIN2=OFF", "DIGIN3=TARE", "SOURCE2=NET",
                "BATCHNG=AUTO", "SETPOINT=2", "KIND=NETSP", "VALUE=150.5", "TRIP=LOWER", "HARDWARE=4", "SPNAME#0=FILL"))
            using (var app = new RevolutionApp(Dll))
            {
                var rev = app.NewDocument<EVTADOR.Revolution.rev810.Indicator>();
                app.Connect(device);
                // Invokes the main form's Get Configuration handler by its name.
                app.Click("mnuCommUpload_Click");

                Assert.Empty(app.Messages);
                // The whole configuration is requested with a single DUMPALL.
                Assert.Contains("DUMPALL", device.Commands);
                Assert.Equal("810 1.00", rev.FirmwareRevision);
                Assert.Equal("7000", Ui.Find<TextBox>(Scale(app, 3), "txtGraduations").Text);
                // WZERO#3 goes into scale 3's calibration data rather than onto the Scale screen.
                Assert.Equal("8000", rev.ScalesChild[3].Calibration.ZeroCounts);
                Assert.Equal("4800", Ui.Find<ListBox>(app.Open("Comm Ports"), "lstEDPBaud").Text);
                Assert.Equal("DDMMYY", Ui.Find<ListBox>(app.Open("Program"), "lstDateFormat").Text);
                // DIGIN3 shows in combo2 because inputs are numbered from 1 and combos from 0;
                // TARE is shown as "Tare".
                Assert.Equal("Tare", Ui.Find<ComboBox>(app.Open("Digital Inputs"), "combo2").Text);
                Assert.Equal("FILL", Ui.Find<TextBox>(app.Open("Prompts"), "txtPrompt0").Text);
                Assert.Equal("Auto", Ui.Find<ComboBox>(app.Open("Setpoint Definition"), "cmbGlobalBatching").Text);
                // Setpoint 1 is absent from the dump and stays Off.
                Assert.Equal(EVTADOR.Revolution.rev810.eSptKind.eOff, rev.Setpoints.GetSetpoint(1).Kind);
                var second = rev.Setpoints.GetSetpoint(2);
                // KIND=NETSP maps to eNet, VALUE is parsed as the float 150.5, and TRIP is kept as
                // its text.
                Assert.Equal(new object[] { EVTADOR.Revolution.rev810.eSptKind.eNet, 150.5f, "LOWER" }, new object[] { second.Kind, second.Value, second.Trip });
            }
        }

        /// <summary>With the indicator in bus mode, Get Configuration drops each reply's two trailing bytes and takes a setting the dump leaves empty.</summary>
        [Fact]
        public void GetConfigurationInBusModeTakesAnEmptySetting()
        {
            // Each reply here ends in the two extra bytes "@@", and UID= has an empty value. The
            // upload must drop the bytes and accept the empty setting.
            using (var device = Device("lflew=? UNKNOWN COMMAND@@", "GRADS#1=10000@@", "GRADS#3=7000@@", "UID="))
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument<EVTADOR.Revolution.rev810.Indicator>();
                app.Connect(device);
                app.Click("mnuCommUpload_Click");

                Assert.Contains("DUMPALL", device.Commands);
                // Shows 7000 rather than "7000@@", so the trailing bytes were dropped.
                Assert.Equal("7000", Ui.Find<TextBox>(Scale(app, 3), "txtGraduations").Text);
            }
        }

        /// <summary>Send Configuration checks the configuration mode (GRADS#1 read and written back), then sends every setting the setup holds, the prompts after the setpoints.</summary>
        [Fact]
        public void SendConfigurationSendsEveryParameterAfterTheConfigModeCheck()
        {
            string file = Path.Combine(m_folder, "setup.rev");
            using (var device = Device())
            using (var app = new RevolutionApp(Dll))
            {
                var rev = app.NewDocument<EVTADOR.Revolution.rev810.Indicator>();
                Ui.Choose(app.Open("Comm Ports"), "lstEDPBaud", "4800");
                Control setpoints = app.Open("Setpoint Definition");
                // Choosing Gross on the screen sends KIND=GROSSSP, as the setpoint block asserted
                // further down shows.
                Ui.Choose(setpoints, "cboKind", "Gross");
                Ui.Find<TextBox>(setpoints, "txtValueWt").Text = "25";
                // The setup is saved before sending, so the file's Config lines can serve as the
                // expected commands.
                app.SaveAs(file);
                app.Connect(device);

                string status = null;
                // Registered before the click that shows the form. It presses Begin, records the
                // status text and closes the form.
                Ui.WhenShown("DownloadForm", form =>
                {
                    Ui.Find<Button>(form, "btnBegin").PerformClick();
                    status = Ui.Find<Label>(form, "lblSending").Text;
                    form.Close();
                });
                app.Click("mnuCommDownload_Click");

                Assert.Equal("Download Complete", status);
                // SkipWhile drops the commands Connect sent before the first GRADS#1 read.
                string[] sent = device.Commands.SkipWhile(c => c != "GRADS#1").ToArray();
                Assert.Equal(new[] { "GRADS#1", "GRADS#1=10000" }, sent.Take(2));
                var config = new XmlDocument();
                config.Load(file);
                // The expected commands are the saved Config split on CRLF, with empty entries
                // dropped.
                string[] expected = config.SelectSingleNode("//Indicator/Config").InnerText
                    .Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                // Both sides are sorted, so every line and its count must match while order is
                // ignored. Order is checked separately for the setpoint block and the last
                // command.
                Assert.Equal(expected.OrderBy(l => l), sent.Skip(2).OrderBy(l => l));
                // The device keeps the last value sent for a key.
                Assert.Equal("4800", device.GetValue("EDP.BAUD"));
                // The first seven lines of setpoint 1's block are checked in the order they are
                // sent.
                Assert.Equal(new[] { "SETPOINT=1", "KIND=GROSSSP", "NAME=1", "SOURCE=SCALE1", "BATCH=OFF", "TRIP=HIGHER", "VALUE=25" },
                    sent.SkipWhile(c => c != "SETPOINT=1").Take(7));
                // The prompts come after the setpoints, so the send ends with the last prompt,
                // SPNAME#9.
                Assert.Equal("SPNAME#9=PRMPT10", sent.Last());
            }
        }

        /// <summary>Send and Get Section move only the settings of the screen shown, after the configuration-mode check.</summary>
        [Fact]
        public void GetAndSendSectionMoveOnlyTheScreensSection()
        {
            using (var device = Device())
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                app.Connect(device);
                Control screen = app.Open("Digital Inputs");
                // combo1 is the second input, so this sets DIGIN2.
                Ui.Choose(screen, "combo1", "Print");
                // The command count is kept so that only the section's commands are compared.
                int before = device.Commands.Length;
                app.Click("mnuCommDownloadSection_Click");
                // After the configuration-mode check, only the Digital Inputs lines are sent.
                Assert.Equal(new[] { "GRADS#1", "GRADS#1=10000", "DIGIN1=OFF", "DIGIN2=PRINT", "DIGIN3=OFF" }, device.Commands.Skip(before));

                device.Seed(new[] { "DIGIN3=TARE" });
                before = device.Commands.Length;
                app.Click("mnuCommUploadSection_Click");
                // Get Section asks for each key of the section by name instead of sending DUMPALL.
                Assert.Equal(new[] { "DIGIN1", "DIGIN2", "DIGIN3" }, device.Commands.Skip(before));
                Assert.Equal("Tare", Ui.Find<ComboBox>(app.Screen, "combo2").Text);
                // combo1 stays Print because the device now holds the DIGIN2=PRINT sent earlier.
                Assert.Equal("Print", Ui.Find<ComboBox>(app.Screen, "combo1").Text);
            }
        }

        /// <summary>Connect reads the version and the EDP end-of-line delay (a delay above zero is warned of); an indicator that refuses the GRADS#1 write-back is not in configuration mode, and nothing is sent.</summary>
        [Fact]
        public void ConnectVerifiesTheIndicatorAndTheConfigModeCheckGuardsASend()
        {
            // An EDP.EOLDLY above zero, so Connect has to warn about it.
            using (var device = Device("EDP.EOLDLY=5"))
            using (var app = new RevolutionApp(Dll))
            {
                var rev = app.NewDocument<EVTADOR.Revolution.rev810.Indicator>();
                app.Connect(device);
                // Blank commands and the first non-blank one are skipped, and the next three must
                // be VERSION, lflew and EDP.EOLDLY in that order.
                Assert.Equal(new[] { "VERSION", "lflew", "EDP.EOLDLY" }, device.Commands.Where(c => c.Trim().Length > 0).Skip(1).Take(3));
                Assert.Equal("810 1.00", rev.FirmwareRevision);
                Assert.Contains("End Of Line", string.Join(" | ", app.Messages));
                Assert.False(rev.BusEnabled);

                // With Refuse set, the send ends after the GRADS#1 write-back; no DIGIN line
                // follows, and a message names configuration mode.
                device.Refuse = true;
                Ui.Choose(app.Open("Digital Inputs"), "combo1", "Print");
                int before = device.Commands.Length;
                app.Click("mnuCommDownloadSection_Click");
                Assert.Contains("configuration mode", string.Join(" | ", app.Messages));
                Assert.Equal(new[] { "GRADS#1", "GRADS#1=??" }, device.Commands.Skip(before));
            }
        }

        /// <summary>Print covers every section, Print Section the screen shown, as the printing library's page renderer asks them for their text.</summary>
        [Fact]
        public void PrintCoversEverySectionAndPrintSectionTheScreenShown()
        {
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                Ui.Choose(app.Open("Comm Ports"), "lstEDPBaud", "2400");
                // The print controller that GetPrintData is given, taken from the indicator's
                // print document.
                IPrintController pc = RevolutionApp.PrintDocumentOf((IChildPrint)app.Indicator);
                // Asked through the indicator itself, GetPrintData returns the text of every
                // section.
                string all = ((IChildPrint)app.Indicator).GetPrintData(pc);
                foreach (string heading in new[] { "Scales Configuration", "Total Scale", "Scale #4", "Program Features", "Communications", "Digital I/O", "Analog Output #2", "Print Formats", "Prompts", "Setpoints" })
                    Assert.Contains(heading, all);
                // The baud edit appears in the printout as "EDP Baud: 2400".
                Assert.Contains("EDP Baud: 2400", all);

                // Asked through the screen shown, it returns only that screen's section.
                string section = ((IChildPrint)app.Open("Comm Ports")).GetPrintData(pc);
                Assert.Contains("EDP Baud: 2400", section);
                Assert.DoesNotContain("Scales Configuration", section);
            }
        }

        /// <summary>Edit, Copy and Paste move text between the screen's boxes into the setting; Reload Defaults puts the screen's settings back to the template's.</summary>
        [Fact]
        public void EditCopyPasteAndReloadDefaultsWorkOnTheScreenShown()
        {
            using (var app = new RevolutionApp(Dll))
            {
                var rev = app.NewDocument<EVTADOR.Revolution.rev810.Indicator>();
                // Cast to ContainerControl because CopyAndPaste takes the screen in that form.
                var screen = (ContainerControl)app.Open("Prompts");
                TextBox from = Ui.Find<TextBox>(screen, "txtPrompt0"), to = Ui.Find<TextBox>(screen, "txtPrompt1");
                from.Text = "MIX";
                app.CopyAndPaste(screen, from, to);
                Assert.Equal("MIX", to.Text);
                // The paste reaches the setting itself, not only the box.
                Assert.Equal("MIX", rev.PromptsChild[1]);

                app.Click("mnuEditReloadDefaults_Click");
                // Prompt indices start at 0 while the template's defaults are numbered from 1, so
                // index 1 goes back to PROMPT2.
                Assert.Equal("PROMPT2", rev.PromptsChild[1]);
                Assert.Equal("PROMPT1", Ui.Find<TextBox>(app.Screen, "txtPrompt0").Text);
            }
        }

        /// <summary>Tools: the Scale Wizard stores a truck scale's settings in the scale chosen, the Batching Wizard builds batch setpoints.</summary>
        [Fact]
        public void TheScaleAndBatchingWizardsRunFromTheToolsMenu()
        {
            using (var app = new RevolutionApp(Dll))
            {
                var rev = app.NewDocument<EVTADOR.Revolution.rev810.Indicator>();
                // Scale 2 is selected first, so the wizard stores its settings in scale 2.
                Scale(app, 2);
                Ui.WhenShown("ScaleWizardForm", wizard =>
                {
                    // Presses Next six times, leaving every page with the choices it shows.
                    for (int i = 0; i < 6; i++)
                        Ui.Find<Button>(wizard, "btnNext").PerformClick();
                });
                app.Click("mnuToolsScaleWizard_Click");
                Assert.Equal(6000, rev.ScalesChild[2].Grads);
                Assert.Equal("2", rev.ScalesChild[2].PrimaryDisplayDivision);
                Assert.Equal("888880", rev.ScalesChild[2].PrimaryDecimalPoint);
                // Scale 1 is left unchanged at the template's 10000.
                Assert.Equal(10000, rev.ScalesChild[1].Grads);
                // The screen shown is refreshed with the wizard's graduations.
                Assert.Equal("6000", Ui.Find<TextBox>(app.Screen, "txtGraduations").Text);

                app.Open("Setpoint Definition");
                Ui.WhenShown("BatchingWizardForm", wizard =>
                {
                    for (int i = 0; i < 5; i++)
                        Ui.Find<Button>(wizard, "btnNext").PerformClick();
                });
                app.Click("mnuToolsBatchWizard_Click");
                Assert.Equal(EVTADOR.Revolution.rev810.eSptKind.eGross, rev.Setpoints.GetSetpoint(1).Kind);
                Assert.Equal(EVTADOR.Revolution.rev810.eSptKind.eNet, rev.Setpoints.GetSetpoint(2).Kind);
                // Setpoint 2 is made a batch setpoint, and setpoint 1 gets push tare ON.
                Assert.True(rev.Setpoints.IsBatchSpt(2));
                Assert.Equal("ON", rev.Setpoints.GetSetpoint(1).PushTare);
                Assert.Contains("newly created setpoints", app.Messages.Last());
            }
        }

        /// <summary>The Info screen's toolbar button sets the indicator's time and date; the Setpoint screen's buttons toggle the chart's links and the drop mode.</summary>
        [Fact]
        public void TheSetpointAndInfoScreensToolbarButtonsDoTheirJobs()
        {
            using (var device = Device("DATEFMT=MMDDYY"))
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                app.Connect(device);
                // Single throws unless exactly one module button has this tooltip.
                ToolBarButton setTime = app.ModuleButtons.Single(b => b.ToolTipText == "Set Indicator Time and Date");
                // Raises Application.Idle before the Enabled check.
                Application.RaiseIdle(EventArgs.Empty);
                Assert.True(setTime.Enabled);
                app.ClickButton(setTime);
                Assert.Contains("Set indicator time and date complete.", app.Messages.Last());
                // ST= carries four digits.
                Assert.Matches("^ST=[0-9]{4}$", device.Commands.Single(c => c.StartsWith("ST=")));
                // SD= carries today's date as MMddyy, matching the seeded DATEFMT=MMDDYY.
                Assert.Equal("SD=" + DateTime.Now.ToString("MMddyy"), device.Commands.Single(c => c.StartsWith("SD=")));

                Control setpoints = app.Open("Setpoint Definition");
                // The set-time button belongs to the Info screen and is gone once the Setpoint
                // screen is shown.
                Assert.DoesNotContain(app.ModuleButtons, b => b.ToolTipText == "Set Indicator Time and Date");
                // Reads the screen's private m_showRelativeLinks field, which the toggle button
                // flips.
                Assert.False(Ui.Field<bool>(setpoints, "m_showRelativeLinks"));
                app.ClickButton(app.ModuleButtons.Single(b => b.ToolTipText == "Toggle Relative Setpoint Links"));
                Assert.True(Ui.Field<bool>(setpoints, "m_showRelativeLinks"));
                app.ClickButton(app.ModuleButtons.Single(b => b.ToolTipText == "Swap Mode"));
                Assert.Equal("Swap", app.StatusText);
                // Choosing Swap sets the status text and releases the Insert Mode button.
                Assert.False(app.ModuleButtons.Single(b => b.ToolTipText == "Insert Mode").Pushed);
            }
        }
    }
}
