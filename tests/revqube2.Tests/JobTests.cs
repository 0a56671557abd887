/*
 * Runs the qube2 module's jobs through a RevolutionApp. For device work it uses a StandInDevice
 * seeded as a cyleDex2 that answers SYSMODE with setup mode. Tests build a setup from New and
 * reach screens through Open, Item, the menus or Go To. They then save, open, import, or drive the
 * Comm, Edit, Tools and Interactive handlers, and assert on both the screen controls and the
 * Indicator model behind them. Files go into a folder made for each test instance, which Dispose
 * deletes. Several tests first save a default setup and reuse its Config lines, either as the
 * expected send or as a dump to seed the device with.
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

namespace revqube2.Tests
{
    /// <summary>
    /// The qube2 (cyleDex2) module's jobs, each run through Revolution's own menu handlers with
    /// MainForm open under Xvfb and the module loaded from the program folder; the indicator is the
    /// stand-in.
    /// </summary>
    [Collection("Revolution")]
    public class JobTests : IDisposable
    {
        /// <summary>
        /// The module file that RevolutionApp loads and that the template's ChildDLL must name.
        /// </summary>
        internal const string Dll = "revqube2.dll";

        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets its own folder under the
        /// temp path, and fixed names such as setup.rev do not collide between tests.
        /// </summary>
        private readonly string m_folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "revqube2-" + Path.GetRandomFileName())).FullName;

        /// <summary>
        /// Deletes the folder recursively, together with every file the test wrote in it.
        /// </summary>
        public void Dispose() => Directory.Delete(m_folder, true);

        /// <summary>Each navigation item, the screen it opens and the Navigation menu's entry for it.</summary>
        private static readonly string[][] SCREENS =
        {
            new[] { "Indicator Info", "IndicatorInfoControl", "Indicator Info" }, new[] { "Primary Secondary", "MasterSlaveControl", "Primary Secondary" },
            new[] { "General", "GeneralControl", "General" }, new[] { "Load Cells", "LoadcellsControl", "Load Cells" },
            new[] { "Load Cell Assignment", "ScaleLoadcellAssignmentControl", "Load Cell Assignment" }, new[] { "Comm Ports", "CommControl", "Comm Ports" },
            new[] { "Digital I/O", "DigIOControl", "Digital I/O" }, new[] { "Diagnostics", "DiagnosticsControl", "Diagnostics" },
            new[] { "Scales", "ScalesControl", "Scales" }, new[] { "Format Editor", "TicketEditorControl", "Ticket Editor" },
            new[] { "Setpoint Definition", "SetpointsControl", "Setpoint Definition" },
        };

        /// <summary>The stand-in as a cyleDex2 in setup mode (it answers SYSMODE with SYSMODE=SETUP).</summary>
        internal static StandInDevice Device(params string[] values)
        {
            // Version 3.11 matches the template's ModelRev and VerifyPattern, as checked in the
            // File New test.
            var device = new StandInDevice { Version = "3.11" };
            // SYSMODE is seeded before the caller's values, so the mode check has an answer
            // whatever else is seeded.
            device.Seed(new[] { "SYSMODE=SYSMODE=SETUP" }.Concat(values));
            return device;
        }

        /// <summary>The Config text of a saved setup, one setting a line.</summary>
        internal static string[] ConfigOf(string file)
        {
            // Splits only on CRLF and drops empty entries, so a trailing line break yields no
            // blank setting.
            var saved = new XmlDocument();
            saved.Load(file);
            return saved.SelectSingleNode("//Indicator/Config").InnerText.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>A screen with one of the items of its list chosen.</summary>
        internal static Control Item(RevolutionApp app, string screen, string list, int index)
        {
            // Opens the screen, then leaves exactly one item of the named list selected. The
            // selected items are copied to a list before being deselected, because clearing
            // Selected changes the SelectedItems collection being enumerated.
            Control control = app.Open(screen);
            ListView items = Ui.Find<ListView>(control, list);
            items.SelectedItems.Cast<ListViewItem>().ToList().ForEach(i => i.Selected = false);
            // The index is zero-based: index 1 is the second port or setpoint, so a baud edit made
            // with index 1 on Comm Ports is saved as COM2.BAUD.
            items.Items[index].Selected = true;
            // DoEvents handles pending window messages, so the selection has reached the screen
            // before the caller reads or edits its controls.
            Application.DoEvents();
            return control;
        }

        /// <summary>File, New: the picker reads the template's header, the module loads with its navigation groups and items and opens on Indicator Info.</summary>
        [Fact]
        public void FileNewListsTheModelAndLoadsItsNavigationAndFirstScreen()
        {
            using (var app = new RevolutionApp(Dll))
            {
                var template = new XmlDocument();
                template.Load(Path.Combine(RevolutionApp.ProgramFolder, "qube2std.xml"));
                // The picker form is created by reflection from the main form's assembly. Its
                // ExtractXMLValue reads six header values: model number, name, revision, verify
                // command, verify pattern, and the module DLL.
                using (var picker = (Form)Activator.CreateInstance(app.Form.GetType().Assembly.GetType("EVTADOR.Revolution.SelectIndicatorForm")))
                {
                    Func<string, string, string> read = (path, attribute) => (string)Ui.Call(picker, "ExtractXMLValue", template, path, attribute);
                    Assert.Equal(new[] { "0", "cyleDex2", "3.11", "VERSION", "3.11", Dll },
                                 new[] { read("//Revolution/ModelNbr", "Number"), read("//Revolution/ModelName", "Name"), read("//Revolution/ModelRev", "Version"),
                                         read("//Revolution/VerifyCommand", "Value"), read("//Revolution/VerifyPattern", "Value"), read("//Revolution/ChildDLL", "Name") });
                }
                Assert.True(File.Exists(Path.Combine(RevolutionApp.ProgramFolder, Dll)));

                // The typed NewDocument returns the module's Indicator, so model properties such
                // as IndicatorName can be checked directly.
                var rev = app.NewDocument<EVTADOR.Revolution.revqube2.Indicator>();
                Assert.Equal("cyleDex2", rev.IndicatorName);
                Assert.Equal(new[] { "Indicator", "Base Configuration", "Scale", "Formatting", "Setpoints" }, app.ExplorerBar.Groups.Select(g => g.Text));
                Assert.Equal(SCREENS.Select(s => s[0]), app.NavigationItems.Select(i => i.Text));
                Assert.Equal("IndicatorInfoControl", app.Screen.GetType().Name);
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
                    // Before each further route another screen is shown: General, or Scales when
                    // the screen under test is General itself. That way the assert cannot pass
                    // just because the screen is already up.
                    app.Open(screen[0] == "General" ? "Scales" : "General");
                    // Menu entries are matched on the third column, which for Format Editor is
                    // Ticket Editor.
                    app.NavigationMenu.MenuItems.Cast<MenuItem>().First(m => m.Text == screen[2]).PerformClick();
                    Assert.Equal(screen[1], app.Screen.GetType().Name);

                    app.Open(screen[0] == "General" ? "Scales" : "General");
                    Assert.Equal(screen[1], app.GoTo(screen[0]).GetType().Name);
                }
                // None of the routes raised a message.
                Assert.Empty(app.Messages);
            }
        }

        /// <summary>The screens show the template's defaults; an edit (a scale's graduations, a print format) marks the setup changed and is there when the screen is opened again.</summary>
        [Fact]
        public void EachScreenShowsTheTemplatesValuesAndKeepsAnEdit()
        {
            using (var app = new RevolutionApp(Dll))
            {
                var rev = app.NewDocument<EVTADOR.Revolution.revqube2.Indicator>();
                Assert.Equal("00000000", Ui.Find<TextBox>(app.Open("Primary Secondary"), "uxSlaveOneId").Text);
                Assert.Equal("MMDDYY", Ui.Find<ListBox>(app.Open("General"), "uxDateFormat").Text);
                Assert.Equal("5000", Ui.Find<TextBox>(app.Open("Load Cells"), "uxCapacity").Text);
                // The check takes the first ComboBox on the screen, using a predicate that accepts
                // any control.
                Assert.Equal("Corner Match", Ui.Find<ComboBox>(app.Open("Load Cell Assignment"), c => true).Text);
                Assert.Equal("9600", Ui.Find<ListBox>(app.Open("Comm Ports"), "uxBaud").Text);
                Assert.Equal("Off", Ui.Find<ComboBox>(app.Open("Digital I/O"), "uxFunction").Text);
                Assert.Equal("60", Ui.Find<TextBox>(app.Open("Diagnostics"), "uxDriftTime").Text);
                Assert.Equal("10000", Ui.Find<TextBox>(app.Open("Scales"), "uxGraduations").Text);
                Assert.Equal("<G> GROSS<NL>", Ui.Find<TextBox>(app.Open("Format Editor"), "txtFormat").Text);
                Assert.Equal("Higher", Ui.Find<ListBox>(app.Open("Setpoint Definition"), "lstTripModes").Text);
                // Opening every screen reads values but leaves the setup unchanged.
                Assert.False(rev.IsDirty);

                // The Scales screen edits the first scale: ScalesChild[0] takes 5000 while
                // ScalesChild[1] keeps the template's 10000.
                Ui.Find<TextBox>(app.Open("Scales"), "uxGraduations").Text = "5000";
                Assert.True(rev.IsDirty);
                Assert.Equal("5000", Ui.Find<TextBox>(app.Open("Scales"), "uxGraduations").Text);
                Assert.Equal(5000, rev.ScalesChild[0].Grads);
                Assert.Equal(10000, rev.ScalesChild[1].Grads);
                // A format edit is kept exactly as typed, including the added <T>.
                Ui.Find<TextBox>(app.Open("Format Editor"), "txtFormat").Text = "<G> GROSS<T><NL>";
                Assert.Equal("<G> GROSS<T><NL>", Ui.Find<TextBox>(app.Open("Format Editor"), "txtFormat").Text);
            }
        }
        /// <summary>Save As writes the setup under its ConfigHash and names the file in the title bar, Save reports success, Open reads it back (a changed Config is refused), and Import takes its values into a new setup.</summary>
        [Fact]
        public void SaveAndOpenRoundTripTheSetupAndImportTakesAnotherFilesValues()
        {
            string file = Path.Combine(m_folder, "setup.rev");
            using (var app = new RevolutionApp(Dll))
            {
                var rev = app.NewDocument<EVTADOR.Revolution.revqube2.Indicator>();
                Ui.Find<TextBox>(app.Open("Scales"), "uxGraduations").Text = "5000";
                // Item selects the second port (index 1), so this baud edit is saved as
                // COM2.BAUD=19200, while the Scales edit is saved as SC1.GRADS=5000.
                Ui.Choose(Item(app, "Comm Ports", "lvwItemsList", 1), "uxBaud", "19200");
                Ui.Find<TextBox>(app.Open("Primary Secondary"), "uxSlaveOneId").Text = "0A1B2C3D";
                app.SaveAs(file);
                Assert.Contains("<ConfigHash value=", File.ReadAllText(file));
                Assert.Contains("SC1.GRADS=5000", ConfigOf(file));
                Assert.Contains("COM2.BAUD=19200", ConfigOf(file));
                Assert.False(rev.IsDirty);
                Assert.Contains("setup.rev", app.Form.Text);
                // With the file name now set, a plain Save returns true.
                Assert.True(rev.Save());
            }
            // A fresh app opens the file, so the values checked come from disk.
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                app.OpenFile(file);
                Assert.Equal("5000", Ui.Find<TextBox>(app.Open("Scales"), "uxGraduations").Text);
                Assert.Equal("19200", Ui.Find<ListBox>(Item(app, "Comm Ports", "lvwItemsList", 1), "uxBaud").Text);
                Assert.Equal("0A1B2C3D", Ui.Find<TextBox>(app.Open("Primary Secondary"), "uxSlaveOneId").Text);
                Assert.False(app.Indicator.IsDirty);

                // The tampered copy goes to another file, which leaves setup.rev intact for the
                // import below. It differs only in its SC1.GRADS value and keeps the old
                // ConfigHash, so Load returns false.
                string tampered = Path.Combine(m_folder, "tampered.rev");
                File.WriteAllText(tampered, File.ReadAllText(file).Replace("SC1.GRADS=5000", "SC1.GRADS=6000"));
                Assert.False(app.Indicator.Load(tampered));
            }
            // Importing into a new setup takes the file's values and marks the setup changed.
            using (var app = new RevolutionApp(Dll))
            {
                var rev = app.NewDocument<EVTADOR.Revolution.revqube2.Indicator>();
                app.ImportFile(file);
                Assert.Equal("5000", Ui.Find<TextBox>(app.Open("Scales"), "uxGraduations").Text);
                Assert.True(rev.IsDirty);
            }
        }

        /// <summary>Under a culture that writes a decimal comma, Save As still writes decimals with a point.</summary>
        [Fact]
        public void ACommaDecimalCultureSavesDecimalPoints()
        {
            string file = Path.Combine(m_folder, "comma.rev");
            // The thread culture is kept and restored in finally, so the German culture set for
            // SaveAs does not reach later tests that run on this thread.
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            using (var app = new RevolutionApp(Dll))
            {
                var rev = app.NewDocument<EVTADOR.Revolution.revqube2.Indicator>();
                // The value is set on the model directly, so only the save formats it.
                rev.DiagnosticsChild[0].DriftRange = 2.5;
                try
                {
                    System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                    app.SaveAs(file);
                }
                finally
                {
                    System.Threading.Thread.CurrentThread.CurrentCulture = culture;
                }
                // de-DE would write 2.5 as 2,5; the saved line must keep the point.
                Assert.Contains("SC1.DIA.DRIFT.RANGE=2.5", ConfigOf(file));
            }
        }

        /// <summary>Connect verifies the cyleDex2 by its version; the configuration-mode check reads SYSMODE, and a cyleDex2 not in setup mode gets no Send Section.</summary>
        [Fact]
        public void ConnectVerifiesTheIndicatorAndTheConfigModeCheckGuardsASend()
        {
            using (var device = Device())
            using (var app = new RevolutionApp(Dll))
            {
                var rev = app.NewDocument<EVTADOR.Revolution.revqube2.Indicator>();
                app.Connect(device);
                // Connect reads the firmware revision, 3.11 as set in Device.
                Assert.Equal("3.11", rev.FirmwareRevision);
                // IsInConfigMode is called through IIndicator with the app's Comm. Under the
                // seeded SYSMODE=SETUP answer it returns false.
                Assert.False(((IIndicator)rev).IsInConfigMode(app.Comm));

                // After SYSMODE is reseeded to WEIGH, the same call returns true.
                device.Seed(new[] { "SYSMODE=SYSMODE=WEIGH" });
                Assert.True(((IIndicator)rev).IsInConfigMode(app.Comm));
                Ui.Find<TextBox>(app.Open("Scales"), "uxGraduations").Text = "5000";
                // With that answer in place, Send Section from the Scales screen leaves SC1.GRADS
                // unset on the device, and a message mentions configuration mode.
                app.Click("mnuCommDownloadSection_Click");
                Assert.Null(device.GetValue("SC1.GRADS"));
                Assert.Contains("configuration mode", string.Join(" | ", app.Messages));
            }
        }

        /// <summary>Get Configuration reads the cyleDex2's DUMPALL and version, and the screens show it.</summary>
        [Fact]
        public void GetConfigurationFillsTheScreensFromTheDump()
        {
            string file = Path.Combine(m_folder, "setup.rev");
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                // The default setup saved here supplies a full set of Config lines to use as the
                // dump.
                app.SaveAs(file);
            }
            // Four lines change before seeding: SC1.GRADS 10000 to 7000, COM3.BAUD 9600 to 4800,
            // SC1.NCELLS 1,2 to 1,2,3, and SP2.KIND OFF to NET. Each Replace takes effect only if
            // the default line matches its text exactly.
            string[] dump = ConfigOf(file).Select(l => l.Replace("SC1.GRADS=10000", "SC1.GRADS=7000").Replace("COM3.BAUD=9600", "COM3.BAUD=4800")
                                                        .Replace("SC1.NCELLS=1,2", "SC1.NCELLS=1,2,3").Replace("SP2.KIND=OFF", "SP2.KIND=NET")).ToArray();
            using (var device = Device(dump))
            using (var app = new RevolutionApp(Dll))
            {
                var rev = app.NewDocument<EVTADOR.Revolution.revqube2.Indicator>();
                app.Connect(device);
                app.Click("mnuCommUpload_Click");

                Assert.Empty(app.Messages);
                Assert.Contains("DUMPALL", device.Commands);
                Assert.Equal("7000", Ui.Find<TextBox>(app.Open("Scales"), "uxGraduations").Text);
                // Index 2 is the third port, COM3, which now shows 4800.
                Assert.Equal("4800", Ui.Find<ListBox>(Item(app, "Comm Ports", "lvwItemsList", 2), "uxBaud").Text);
                // NCELLS 1,2,3 gives the first scale three assigned cells.
                Assert.Equal(3, rev.ScaleLoadcellAssignmentChild[0].AssignedCellCount());
                // Index 1 is the second setpoint, whose NET is shown as Net.
                Assert.Equal("Net", Ui.Find<ListBox>(Item(app, "Setpoint Definition", "lvwItemsList", 1), "lstSptKind").Text);
                // Values read from the device leave the setup unchanged.
                Assert.False(rev.IsDirty);
            }
        }

        /// <summary>Send Configuration checks setup mode, then sends every setting of the chosen sections; the cyleDex2 takes no closing command.</summary>
        [Fact]
        public void SendConfigurationSendsEveryParameterAfterTheConfigModeCheck()
        {
            string file = Path.Combine(m_folder, "setup.rev");
            using (var device = Device())
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                Ui.Find<TextBox>(app.Open("Scales"), "uxGraduations").Text = "5000";
                Ui.Choose(Item(app, "Setpoint Definition", "lvwItemsList", 0), "lstSptKind", "Gross");
                Ui.Find<TextBox>(app.Open("Primary Secondary"), "uxSlaveOneId").Text = "0A1B2C3D";
                // Saving before connecting gives the file whose lines the send must match.
                app.SaveAs(file);
                app.Connect(device);
                // Entries for the MS1, MS.RESCAN and AD.FIR commands are added to the device's
                // ModeCommands before the send.
                device.ModeCommands.AddRange(new[] { "MS1 *", "MS.RESCAN", "AD.FIR*" });

                string status = null;
                // The dialog handler ticks all four section boxes, starts the download, and reads
                // the status before closing the dialog.
                Ui.WhenShown("DownloadForm", form =>
                {
                    foreach (string section in new[] { "chkStandard", "chkCalibration", "chkTicketFormats", "chkSetpoints" })
                        Ui.Find<CheckBox>(form, section).Checked = true;
                    Ui.Find<Button>(form, "btnBegin").PerformClick();
                    status = Ui.Find<Label>(form, "lblSending").Text;
                    form.Close();
                });
                app.Click("mnuCommDownload_Click");

                Assert.Equal("Download Complete", status);
                // The messages are joined into the failure text, so any unexpected message shows
                // up in the test output.
                Assert.True(app.Messages.Count == 0, string.Join(" | ", app.Messages));
                // The file holds each setting as NAME=VALUE; the cyleDex2 takes its secondaries as
                // "MSn id address" and a rescan, and the A/D filter as one word.
                string[] sent = device.Commands.SkipWhile(c => c != "SYSMODE").Skip(1).Where(c => c.Length > 0).ToArray();
                string[] saved = ConfigOf(file);
                // sameForm keeps the lines that go out exactly as they are saved. Both sides are
                // sorted, so order is not compared, and Distinct lets a setting sent more than
                // once still match its single saved line.
                Func<string, bool> sameForm = l => !l.StartsWith("MS") && !l.StartsWith("AD.FIR");
                Assert.Equal(saved.Where(sameForm).OrderBy(l => l), sent.Where(sameForm).Distinct().OrderBy(l => l));
                // The remaining commands arrive in this order: the ID 0A1B2C3D typed on Primary
                // Secondary goes out as "MS1 0A1B2C3D 1", then the rescan, then the filter.
                Assert.Equal(new[] { "MS1 0A1B2C3D 1", "MS.RESCAN", "AD.FIRON" }, sent.Where(l => !sameForm(l)));
                Assert.Equal("5000", device.GetValue("SC1.GRADS"));
                Assert.Equal("GROSS", device.GetValue("SP1.KIND"));
                // Setpoint settings come last and nothing follows them; there is no closing
                // command after the send.
                Assert.StartsWith("SP4.", sent.Last());
            }
        }

        /// <summary>Send and Get Section move only the settings of the screen shown, after the setup-mode check.</summary>
        [Fact]
        public void GetAndSendSectionMoveOnlyTheScreensSection()
        {
            using (var device = Device())
            using (var app = new RevolutionApp(Dll))
            {
                var rev = app.NewDocument<EVTADOR.Revolution.revqube2.Indicator>();
                app.Connect(device);
                // Index 1 is the second digital I/O, so choosing Print sends DIGIO2=PRINT.
                Control screen = Item(app, "Digital I/O", "lvwItemsList", 1);
                Ui.Find<ComboBox>(screen, "uxFunction").SelectedItem = "Print";
                int before = device.Commands.Length;
                app.Click("mnuCommDownloadSection_Click");
                Assert.Equal("PRINT", device.GetValue("DIGIO2"));
                // Skipping one command beyond the count passes over the SYSMODE check; every other
                // non-empty command is a DIGIO setting.
                Assert.All(device.Commands.Skip(before + 1).Where(c => c.Length > 0), c => Assert.StartsWith("DIGIO", c));

                // Get Section reads DIGIO3=TARE, which shows on the third item (index 2) and in
                // DigIOChild[2].
                device.Seed(new[] { "DIGIO3=TARE" });
                app.Click("mnuCommUploadSection_Click");
                Assert.Equal("Tare", Ui.Find<ComboBox>(Item(app, "Digital I/O", "lvwItemsList", 2), "uxFunction").Text);
                Assert.Equal("Tare", rev.DigIOChild[2].Function);
            }
        }

        /// <summary>Print covers every section, Print Section the screen shown, as the printing library's page renderer asks them for their text.</summary>
        [Fact]
        public void PrintCoversEverySectionAndPrintSectionTheScreenShown()
        {
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                Ui.Choose(app.Open("Comm Ports"), "uxBaud", "2400");
                // The print controller comes from RevolutionApp.PrintDocumentOf rather than a
                // fixed-token class, so the asserts search the plain text for headings.
                IPrintController pc = RevolutionApp.PrintDocumentOf((IChildPrint)app.Indicator);
                string all = ((IChildPrint)app.Indicator).GetPrintData(pc);
                foreach (string heading in new[] { "Scales Configuration", "Total Scale", "General Features", "COM Port #3", "Loadcell #16", "Setpoint" })
                    Assert.Contains(heading, all);
                Assert.Contains("Baud: 2400", all);

                // The Comm Ports screen's own print data holds its baud edit and none of the
                // Scales headings.
                string section = ((IChildPrint)app.Open("Comm Ports")).GetPrintData(pc);
                Assert.Contains("Baud: 2400", section);
                Assert.DoesNotContain("Scales Configuration", section);
            }
        }

        /// <summary>Edit, Copy and Paste move text between the screen's boxes into the setting; Reload Defaults puts the screen's settings back to the template's.</summary>
        [Fact]
        public void EditCopyPasteAndReloadDefaultsWorkOnTheScreenShown()
        {
            using (var app = new RevolutionApp(Dll))
            {
                var rev = app.NewDocument<EVTADOR.Revolution.revqube2.Indicator>();
                var screen = (ContainerControl)app.Open("Primary Secondary");
                TextBox from = Ui.Find<TextBox>(screen, "uxSlaveOneId"), to = Ui.Find<TextBox>(screen, "uxSlaveTwoId");
                from.Text = "0A1B2C3D";
                // CopyAndPaste moves the first secondary's ID into the second box, and the model's
                // Slave2Id follows the pasted text.
                app.CopyAndPaste(screen, from, to);
                Assert.Equal("0A1B2C3D", to.Text);
                Assert.Equal("0A1B2C3D", rev.MasterSlaveChild.Slave2Id);

                // Reload Defaults on Primary Secondary returns both IDs to the template's
                // 00000000, both in the model and on screen.
                app.Click("mnuEditReloadDefaults_Click");
                Assert.Equal("00000000", rev.MasterSlaveChild.Slave2Id);
                Assert.Equal("00000000", Ui.Find<TextBox>(app.Screen, "uxSlaveOneId").Text);
            }
        }
        /// <summary>
        /// Tools, Calibration Wizard on the Scales screen: the indicator's calibration type and
        /// cells are checked against the setup, Standard opens the corner-match wizard of scale
        /// #1's two forks, which sets the serial number, calibrates the span and reads the new
        /// calibration back into the setup.
        /// </summary>
        [Fact]
        public void TheCalibrationWizardCalibratesTheScaleThroughTheIndicator()
        {
            // Ten linear settings, SC1.WLIN.W1 to W5 and SC1.WLIN.V1 to V5, all 0, are seeded
            // alongside the calibration values.
            string[] linear = Enumerable.Range(1, 5).SelectMany(n => new[] { "SC1.WLIN.W" + n + "=0", "SC1.WLIN.V" + n + "=0" }).ToArray();
            // Seeds a corner calibration on two cells, with span counts 123456, weight value 500
            // and multiplier 1.25. The asserts after the wizard expect the setup to hold these
            // same numbers.
            using (var device = Device(new[] { "SC1.CALTYPE=CORNER", "SC1.NCELLS=1,2", "SC1.CW=123456", "SC1.WVAL=500", "SC1.CALMULT=1.25" }.Concat(linear).ToArray()))
            using (var app = new RevolutionApp(Dll))
            {
                var rev = app.NewDocument<EVTADOR.Revolution.revqube2.Indicator>();
                // Over RS-232 (the stand-in's pty): the wizard reads some hundred settings, and a
                // serial read ends sooner than a TCP one.
                app.Connect(device, Path.Combine(m_folder, "tty"));
                // SC1.CALSPAN is added to ModeCommands; the asserts show that the wizard sends it.
                device.ModeCommands.Add("SC1.CALSPAN");
                app.Open("Scales");
                string status = null;
                // Both handlers are registered before the Tools click: the selection form presses
                // Standard, which opens the corner wizard.
                Ui.WhenShown("CalibrationSelectionForm", selection => Ui.Find<Button>(selection, "uxStandard").PerformClick());
                Ui.WhenShown("CornerCalibrationWizard", wizard =>
                {
                    // The wizard path is: serial number, Next, span-only calibration, Next twice,
                    // Calibrate Span, read the status bar's first panel, Next, then Finish.
                    Action next = () => Ui.Press(wizard, "Next >");
                    Ui.Find<TextBox>(wizard, "serialNumberTextBox").Text = "123456";
                    next();
                    Ui.Find<RadioButton>(wizard, "uxSpanOnlyCalibration").Checked = true;
                    next();
                    next();
                    Ui.Find<Button>(wizard, "uxCalibrateSpan").PerformClick();
                    status = Ui.Find<StatusBar>(wizard, s => true).Panels[0].Text;
                    next();
                    Ui.Press(wizard, "Finish");
                });
                app.Click("mnuToolsCalWizard_Click");

                Assert.Equal("Span Calibration Complete.", status);
                // The serial number typed in the wizard reaches the device as SERIAL_NUMBER.
                Assert.Equal("123456", device.GetValue("SERIAL_NUMBER"));
                Assert.Contains("SC1.CALSPAN", device.Commands);
                // SpanCounts, WeightValue and CalibrationMultiplier match the seeded SC1.CW,
                // SC1.WVAL and SC1.CALMULT, and the Scales screen shows the span counts.
                Assert.Equal(123456, rev.ScalesChild[0].SpanCounts);
                Assert.Equal(500, rev.ScalesChild[0].WeightValue);
                Assert.Equal(1.25, rev.ScalesChild[0].CalibrationMultiplier);
                Assert.Equal("123456", Ui.Find<TextBox>(app.Screen, "uxSpanCoefficient").Text);
            }
        }

        /// <summary>Cancelling the calibration wizard writes the load cells' trims and zeros read at its start back to the indicator.</summary>
        [Fact]
        public void CancellingTheCalibrationWizardRestoresTheLoadCellTrimsAndZeros()
        {
            // Seeds a trim of 1.000000 for cell 1 and a zero of 150 for cell 2, the values the
            // wizard reads when it starts.
            using (var device = Device("SC1.CALTYPE=CORNER", "SC1.NCELLS=1,2", "LC1.TRIM=1.000000", "LC2.ZERO=150"))
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                app.Connect(device, Path.Combine(m_folder, "tty"));
                app.Open("Scales");
                Ui.WhenShown("CalibrationSelectionForm", selection => Ui.Find<Button>(selection, "uxStandard").PerformClick());
                Ui.WhenShown("CornerCalibrationWizard", wizard =>
                {
                    Ui.Find<TextBox>(wizard, "serialNumberTextBox").Text = "123456";
                    Ui.Press(wizard, "Next >");
                    Ui.Press(wizard, "Next >");
                    // As the corners' normalization sets them.
                    device.Seed(new[] { "LC1.TRIM=0.981250", "LC2.ZERO=212" });
                    // Cancel comes after the device's values changed to 0.981250 and 212, and must
                    // write the starting values back.
                    Ui.Press(wizard, "Cancel");
                });
                app.Click("mnuToolsCalWizard_Click");

                Assert.Equal("1.000000", device.GetValue("LC1.TRIM"));
                Assert.Equal("150", device.GetValue("LC2.ZERO"));
                // The joined messages must contain no restore failure.
                Assert.DoesNotContain("Unable to restore", string.Join(" | ", app.Messages));
            }
        }

        /// <summary>
        /// The module's Interactive menu: Cell Emulation sends the simulated cell chosen for a
        /// scale of two or more cells; the Diagnostics Viewer shows the indicator's answer to the
        /// diagnostic chosen.
        /// </summary>
        [Fact]
        public void TheInteractiveMenusCellEmulationAndDiagnosticsViewerTalkToTheIndicator()
        {
            // SY1.VOLTSEXC is seeded with an answer that repeats its own name; the viewer's output
            // then shows the voltage 4.98.
            using (var device = Device("SY1.VOLTSEXC=SY1.VOLTSEXC=4.98"))
            using (var app = new RevolutionApp(Dll))
            {
                var rev = app.NewDocument<EVTADOR.Revolution.revqube2.Indicator>();
                app.Connect(device);
                // The Interactive menu sits on the main form's menu bar and is found by its
                // caption, ampersand included.
                MenuItem interactive = app.Form.Menu.MenuItems.Cast<MenuItem>().Single(m => m.Text == "&Interactive");

                Ui.WhenShown("CellEmulationForm", form =>
                {
                    ListView scales = Ui.Find<ListView>(form, "uxScaleList");
                    // The default setup has one scale, listed as Scale #1, and its two cells give
                    // the choices None, 1 and 2.
                    Assert.Equal(new[] { "Scale #1" }, scales.Items.Cast<ListViewItem>().Select(i => i.Text));
                    scales.Items[0].Selected = true;
                    ComboBox cells = Ui.Find<ComboBox>(form, "uxCellList");
                    Assert.Equal(new[] { "None", "1", "2" }, cells.Items.Cast<string>());
                    cells.SelectedItem = "2";
                    Ui.Find<Button>(form, "uxDownload").PerformClick();
                    form.Close();
                });
                interactive.MenuItems.Cast<MenuItem>().Single(m => m.Text == "&Cell Emulation").PerformClick();
                // Choosing cell 2 sends SC1.SIM=2 and stores it in the first scale's load cell
                // assignment.
                Assert.Equal("2", device.GetValue("SC1.SIM"));
                Assert.Equal("2", rev.ScaleLoadcellAssignmentChild[0].SimulatedCell);
                Assert.Contains("Download Complete", string.Join(" | ", app.Messages));

                string output = null;
                Ui.WhenShown("DiagnosticsViewerForm", form =>
                {
                    // Refresh with Excitation chosen fills the output box from the device's
                    // answer.
                    Ui.Choose(form, "uxDiagnosticList", "Excitation");
                    Ui.Find<Button>(form, "refreshButton").PerformClick();
                    output = Ui.Find<TextBox>(form, "outputTextbox").Text;
                    form.Close();
                });
                interactive.MenuItems.Cast<MenuItem>().Single(m => m.Text == "&Diagnostics Viewer").PerformClick();
                Assert.StartsWith("Board:1 Voltage:4.98", output);
            }
        }
    }
}
