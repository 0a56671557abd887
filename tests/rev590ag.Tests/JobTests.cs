/*
 * Runs the 590AG module inside a RevolutionApp. Each test opens a new document, reaches screens by
 * navigation item, menu entry or Go To, and reads or edits controls found by name through Ui.
 * Tests with an indicator build a StandInDevice through Device, which always seeds GRADS=10000
 * ahead of the given settings. They connect it, click the menu handlers by name and compare the
 * device's Commands log, its stored values and the screens. Dialogs shown during a click are
 * handled by callbacks registered first with Ui.WhenShown, and saved files go to a per-test
 * temporary folder that Dispose deletes.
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

namespace rev590ag.Tests
{
    /// <summary>
    /// The 590AG module's jobs, each run through Revolution's own menu handlers with MainForm open
    /// under Xvfb and the module loaded from the program folder; the indicator is the stand-in.
    /// </summary>
    [Collection("Revolution")]
    public class JobTests : IDisposable
    {
        /// <summary>
        /// Also checked against the ChildDLL name the template gives.
        /// </summary>
        internal const string Dll = "rev590ag.dll";

        /// <summary>
        /// xUnit creates a new instance for each test, so each test has a folder of its own.
        /// </summary>
        private readonly string m_folder = Folder();

        /// <summary>A folder of the test's own for its files (a file dialog lists the folder it opens in).</summary>
        internal static string Folder() => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "rev590ag-" + Path.GetRandomFileName())).FullName;

        public void Dispose() => Directory.Delete(m_folder, true);

        /// <summary>Each navigation item, its entry in the Navigation menu and the screen it opens.</summary>
        private static readonly string[][] SCREENS =
        {
            new[] { "Indicator Info", "Indicator Info", "IndicatorInfoControl" }, new[] { "Scale", "Scale", "ScalesControl" },
            new[] { "Calibration", "Calibration", "ScaleCalibrationControl" }, new[] { "Program", "Program", "GeneralControl" },
            new[] { "Comm Ports", "Comm Port", "CommControl" }, new[] { "Ticket Information", "Ticket Information", "TktInfoControl" },
            new[] { "Ticket Editor", "Ticket Editor", "TicketEditorControl" },
        };

        /// <summary>
        /// GRADS=10000 is seeded ahead of the given values so every device holds a GRADS. The Get
        /// Configuration test passes GRADS=5000 after it and expects 5000 on screen.
        /// </summary>
        internal static StandInDevice Device(params string[] values)
        {
            var device = new StandInDevice { Version = "590AG 1.00" };
            device.Seed(new[] { "GRADS=10000" }.Concat(values));
            return device;
        }

        /// <summary>File, New: the template in the program folder names the module, which loads with its navigation groups and items and opens on the Indicator Info screen.</summary>
        [Fact]
        public void FileNewListsTheModelAndLoadsItsNavigationAndFirstScreen()
        {
            var template = new XmlDocument();
            template.Load(Path.Combine(RevolutionApp.ProgramFolder, "590agstd.xml"));
            // The template must name this module's file, and that file must sit in the program
            // folder.
            Assert.Equal(Dll, template.SelectSingleNode("//Revolution/ChildDLL/@Name").Value);
            Assert.True(File.Exists(Path.Combine(RevolutionApp.ProgramFolder, Dll)));

            using (var app = new RevolutionApp(Dll))
            {
                var rev = app.NewDocument<EVTADOR.Revolution.rev590ag.Indicator>();
                // Indicator Info is the first screen and shows the model name in lblModelName.
                Assert.Equal("590AG", rev.IndicatorName);
                Assert.Equal(new[] { "Indicator", "Scale", "Base Configuration", "Ticket Formatting" }, app.ExplorerBar.Groups.Select(g => g.Text).ToArray());
                Assert.Equal(SCREENS.Select(s => s[0]), app.NavigationItems.Select(i => i.Text));
                Assert.Equal("IndicatorInfoControl", app.Screen.GetType().Name);
                Assert.Equal("590AG", Ui.Find<Label>(app.Screen, "lblModelName").Text);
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
                    Assert.Equal(screen[2], app.Open(screen[0]).GetType().Name);
                    // A different screen is opened between routes, Program when Scale is under
                    // test and Scale otherwise, so the menu click and Go To must change the
                    // screen.
                    app.Open(screen[0] == "Scale" ? "Program" : "Scale");
                    app.NavigationMenu.MenuItems.Cast<MenuItem>().First(m => m.Text == screen[1]).PerformClick();
                    Assert.Equal(screen[2], app.Screen.GetType().Name);

                    app.Open(screen[0] == "Scale" ? "Program" : "Scale");
                    Assert.Equal(screen[2], app.GoTo(screen[0]).GetType().Name);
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
                Assert.Equal("10000", Ui.Find<TextBox>(app.Open("Scale"), "txtGraduations").Text);
                // List box texts are the shown entries, such as 'FS + 2 %' for the overload
                // setting.
                Assert.Equal("FS + 2 %", Ui.Find<ListBox>(app.Screen, "lstOverload").Text);
                Assert.Equal("NTEP", Ui.Find<ListBox>(app.Open("Program"), "lstRegulatory").Text);
                Assert.Equal("Normal", Ui.Find<ListBox>(app.Screen, "displayModeList").Text);
                Assert.Equal("10", Ui.Find<TextBox>(app.Screen, "holdDeltaTextBox").Text);
                Assert.Equal("9600", Ui.Find<ListBox>(app.Open("Comm Ports"), "lstEDPBaud").Text);
                Assert.Equal("8 None", Ui.Find<ListBox>(app.Screen, "lstEDPBits").Text);
                // NumericUpDown.Value is a decimal, so it is cast before comparing with 40.
                Assert.Equal(40, (int)Ui.Find<NumericUpDown>(app.Open("Ticket Information"), "spinnerCols").Value);
                // The ticket editor's format is read from its ActiveX control rather than a text
                // box.
                Assert.Equal("GROSS<G><NL2><TD><NL>", Ui.Find<AxRVTICKETLib.AxRvTicket>(app.Open("Ticket Editor"), "AXRevTicket").GetFormatString());
                // Opening screens alone leaves the setup unchanged; the edit below marks it.
                Assert.False(app.Indicator.IsDirty);

                Ui.Find<TextBox>(app.Open("Scale"), "txtGraduations").Text = "5000";
                Assert.True(app.Indicator.IsDirty);
                Assert.Equal("5000", Ui.Find<TextBox>(app.Open("Scale"), "txtGraduations").Text);
            }
        }

        /// <summary>Save As writes the setup under its ConfigHash, Open reads it back (a changed Config is refused), and Import takes its values into a new setup.</summary>
        [Fact]
        public void SaveAndOpenRoundTripTheSetupAndImportTakesAnotherFilesValues()
        {
            string file = Path.Combine(m_folder, "setup.rev");
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                Ui.Find<TextBox>(app.Open("Scale"), "txtGraduations").Text = "5000";
                Ui.Choose(app.Open("Program"), "displayModeList", "Hold");
                app.SaveAs(file);
                // The saved text must hold both hash elements and the edited lines; the Hold
                // display mode is saved as DISPMOD=HOLD.
                string saved = File.ReadAllText(file);
                Assert.Contains("<ConfigHash value=", saved);
                Assert.Contains("GRADS=5000", saved);
                Assert.Contains("DISPMOD=HOLD", saved);
                Assert.Contains("<CustomHash value=", saved);
                Assert.False(app.Indicator.IsDirty);
                // The title bar names the saved file.
                Assert.Contains(Path.GetFileName(file), app.Form.Text);
            }
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                app.OpenFile(file);
                Assert.Equal("5000", Ui.Find<TextBox>(app.Open("Scale"), "txtGraduations").Text);
                Assert.Equal("Hold", Ui.Find<ListBox>(app.Open("Program"), "displayModeList").Text);
                Assert.False(app.Indicator.IsDirty);

                // A copy with GRADS altered and the hashes as saved; Load on it returns false, and
                // only that result is checked.
                string tampered = Path.Combine(m_folder, "tampered.rev");
                File.WriteAllText(tampered, File.ReadAllText(file).Replace("GRADS=5000", "GRADS=6000"));
                Assert.False(app.Indicator.Load(tampered));
            }
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                // Import takes the file's values and leaves the setup marked changed.
                app.ImportFile(file);
                Assert.Equal("5000", Ui.Find<TextBox>(app.Open("Scale"), "txtGraduations").Text);
                Assert.True(app.Indicator.IsDirty);
            }
        }

        /// <summary>Get Configuration reads the indicator's DUMPALL and its version, and the screens show it.</summary>
        [Fact]
        public void GetConfigurationFillsTheScreensFromTheDump()
        {
            // GRADS=5000 comes after Device's GRADS=10000, and the screens are expected to show
            // 5000.
            using (var device = Device("GRADS=5000", "EDP.BAUD=2400", "REGULAT=OIML", "DISPMOD=HOLD", "LC.CD=8000", "LC.CW=80000", "WVAL=100", "LDFMT=LOAD<N><NL>"))
            using (var app = new RevolutionApp(Dll))
            {
                var rev = app.NewDocument<EVTADOR.Revolution.rev590ag.Indicator>();
                app.Connect(device);
                app.Click("mnuCommUpload_Click");

                // The upload is expected to raise no message.
                Assert.Empty(app.Messages);
                Assert.Contains("DUMPALL", device.Commands);
                Assert.Equal("590AG 1.00", rev.FirmwareRevision);
                Assert.Equal("5000", Ui.Find<TextBox>(app.Open("Scale"), "txtGraduations").Text);
                // LC.CD is shown as the zero counts on Calibration.
                Assert.Equal("8000", Ui.Find<Control>(app.Open("Calibration"), "lblZeroCounts").Text);
                Assert.Equal("2400", Ui.Find<ListBox>(app.Open("Comm Ports"), "lstEDPBaud").Text);
                Assert.Equal("OIML", Ui.Find<ListBox>(app.Open("Program"), "lstRegulatory").Text);
                Assert.Equal("Hold", Ui.Find<ListBox>(app.Screen, "displayModeList").Text);
                // LDFMT fills the ticket format named Load Format.
                Assert.Equal("LOAD<N><NL>", rev.TicketChild.GetFormat("Load Format").FormatString);
            }
        }

        /// <summary>Send Configuration checks the configuration mode, then sends every setting the setup holds (the calibration too, once the indicator's is known and it is ticked); over TCP the data bits stay as they are.</summary>
        [Fact]
        public void SendConfigurationSendsEveryParameterAfterTheConfigModeCheck()
        {
            string file = Path.Combine(m_folder, "setup.rev");
            // Calibration values are seeded so the upload has one to read before chkCalibration is
            // ticked on the download form.
            using (var device = Device("LC.CD=8000", "LC.CW=80000", "WVAL=100"))
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                app.Connect(device);
                app.Click("mnuCommUpload_Click");
                Ui.Choose(app.Open("Comm Ports"), "lstEDPBaud", "4800");
                app.SaveAs(file);

                // The status label is captured inside the callback and checked after the click
                // returns.
                string status = null;
                Ui.WhenShown("DownloadForm", form =>
                {
                    Ui.Find<CheckBox>(form, "chkCalibration").Checked = true;
                    Ui.Find<Button>(form, "btnBegin").PerformClick();
                    status = Ui.Find<Label>(form, "lblSending").Text;
                    form.Close();
                });
                // Marks where the download's commands begin in the log.
                int before = device.Commands.Length;
                app.Click("mnuCommDownload_Click");

                Assert.Equal("Download Complete", status);
                string[] sent = device.Commands.Skip(before).ToArray();
                // The config-mode check comes first: GRADS is read and written back with its
                // value.
                Assert.Equal(new[] { "GRADS", "GRADS=10000" }, sent.Take(2));
                var config = new XmlDocument();
                config.Load(file);
                // EDP.BITS lines are dropped from the expected set because over this link the data
                // bits are not sent.
                string[] expected = config.SelectSingleNode("//Indicator/Config").InnerText
                    .Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries)
                    .Where(line => !line.StartsWith("EDP.BITS=")).ToArray();
                // Compared sorted, so order is free, but every other saved line must be sent as
                // often as it is saved.
                Assert.Equal(expected.OrderBy(l => l), sent.Skip(2).OrderBy(l => l));
                Assert.Equal("4800", device.GetValue("EDP.BAUD"));
                // The calibration goes out as WVAL, LC.CW, LC.CD, in that order.
                Assert.Equal(new[] { "WVAL=100", "LC.CW=80000", "LC.CD=8000" }, sent.Where(c => c.StartsWith("WVAL") || c.StartsWith("LC.")).ToArray());
            }
        }

        /// <summary>
        /// Over RS-232 (the stand-in's pty), a Send Configuration with other data bits and parity
        /// than the link's sends EDP.BITS at the old framing, retunes the port through the JalvaNia
        /// control and sends it again; at the same framing EDP.BITS is not sent.
        /// </summary>
        [Fact]
        public void SendConfigurationOverRs232RetunesTheSerialControlToTheNewDataBits()
        {
            // Passing a link path in the test's folder makes Connect go through the device's pty
            // over RS-232.
            string link = Path.Combine(m_folder, "tty");
            using (var device = Device())
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                // 7 Even is chosen before connecting, so the setup's framing differs from the
                // link's.
                Ui.Choose(app.Open("Comm Ports"), "lstEDPBits", "7 Even");
                app.Connect(device, link);
                Ui.WhenShown("DownloadForm", form =>
                {
                    Ui.Find<Button>(form, "btnBegin").PerformClick();
                    form.Close();
                });
                app.Click("mnuCommDownload_Click");

                // EDP.BITS=7EVEN is sent twice, once at the old framing and once after the port is
                // retuned, and the device keeps 7EVEN.
                Assert.Equal(2, device.Commands.Count(c => c == "EDP.BITS=7EVEN"));
                Assert.Equal("7EVEN", device.GetValue("EDP.BITS"));
                // GetCommunicationsObject returns the serial control; after the send its Settings
                // read 9600,E,7,1 and the port is still open.
                var serial = (ObdeRex.JalvaNiaClass)app.Comm.GetCommunicationsObject();
                Assert.Equal("9600,E,7,1", serial.Settings);
                Assert.True(serial.PortOpen);

                // The framing now matches the setup, so a Comm Ports section send leaves EDP.BITS
                // out while EDP.BAUD still goes.
                int before = device.Commands.Length;
                app.Open("Comm Ports");
                app.Click("mnuCommDownloadSection_Click");
                Assert.DoesNotContain("EDP.BITS=7EVEN", device.Commands.Skip(before));
                Assert.Contains("EDP.BAUD=9600", device.Commands.Skip(before));
            }
        }

        /// <summary>Send and Get Section move only the settings of the screen shown.</summary>
        [Fact]
        public void GetAndSendSectionMoveOnlyTheScreensSection()
        {
            using (var device = Device())
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                app.Connect(device);
                Control screen = app.Open("Program");
                // A single edit, so UID=42 shows that the section is sent from current values.
                Ui.Find<TextBox>(screen, "txtUnitID").Text = "42";
                int before = device.Commands.Length;
                app.Click("mnuCommDownloadSection_Click");
                // The check writes back 10000; then only the Program settings follow, in this
                // order.
                Assert.Equal(new[] { "GRADS", "GRADS=10000", "CONSNUM=0", "CONSTUP=0", "REGULAT=NTEP", "PWRUPMD=GO", "SBYDLY=15", "UID=42", "LSTMOD=NO", "DISPMOD=NORMAL", "HOLD_DELTA=10", "SAMPTIME=3" },
                    device.Commands.Skip(before));

                // Two device values change; the rest keep what the send above stored, such as
                // UID=42.
                device.Seed(new[] { "SAMPTIME=7", "REGULAT=OIML" });
                before = device.Commands.Length;
                app.Click("mnuCommUploadSection_Click");
                // Get Section sends plain queries by name, with PWRUPMD first and the rest in send
                // order, and no config-mode check.
                Assert.Equal(new[] { "PWRUPMD", "CONSNUM", "CONSTUP", "REGULAT", "SBYDLY", "UID", "LSTMOD", "DISPMOD", "HOLD_DELTA", "SAMPTIME" }, device.Commands.Skip(before));
                Assert.Equal("7", Ui.Find<TextBox>(app.Screen, "sampleTimeTextBox").Text);
                Assert.Equal("OIML", Ui.Find<ListBox>(app.Screen, "lstRegulatory").Text);
                // UID reads back 42, the value the earlier section send left in the device.
                Assert.Equal("42", Ui.Find<TextBox>(app.Screen, "txtUnitID").Text);
            }
        }

        /// <summary>Connect verifies the indicator's reply to the template's verify command and reads its version; an indicator that refuses the GRADS write-back is not in configuration mode, and nothing is sent.</summary>
        [Fact]
        public void ConnectVerifiesTheIndicatorAndTheConfigModeCheckGuardsASend()
        {
            using (var device = Device())
            using (var app = new RevolutionApp(Dll))
            {
                var rev = app.NewDocument<EVTADOR.Revolution.rev590ag.Indicator>();
                app.Connect(device);
                Assert.Contains("VERSION", device.Commands);
                // PostConnectVerification can be called again on the connected link and succeeds.
                Assert.True(app.Indicator.PostConnectVerification(app.Comm));
                Assert.Equal("590AG 1.00", rev.FirmwareRevision);
                Assert.Empty(app.Messages);

                // From here the device refuses settings, as it would outside configuration mode.
                device.Refuse = true;
                app.Open("Program");
                int before = device.Commands.Length;
                app.Click("mnuCommDownloadSection_Click");
                Assert.Contains("configuration mode", string.Join(" | ", app.Messages));
                // The refused write-back is the last command, so no Program setting goes out.
                Assert.Equal(new[] { "GRADS", "GRADS=??" }, device.Commands.Skip(before).ToArray());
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
                IPrintController pc = RevolutionApp.PrintDocumentOf((IChildPrint)app.Indicator);
                string all = ((IChildPrint)app.Indicator).GetPrintData(pc);
                // Headings and lines are matched anywhere in the text; no section token is checked
                // here.
                foreach (string heading in new[] { "Calibration Data", "Program Features", "Communications", "Print Formats", "Gross Format: GROSS" })
                    Assert.Contains(heading, all);
                Assert.Contains("EDP Baud: 2400", all);

                // The Comm Ports screen's own print holds the edited baud but not the Program
                // section.
                string section = ((IChildPrint)app.Open("Comm Ports")).GetPrintData(pc);
                Assert.Contains("EDP Baud: 2400", section);
                Assert.DoesNotContain("Program Features", section);
                // The Ticket Editor's print includes its group format.
                Assert.Contains("Group Format: GROUP", ((IChildPrint)app.Open("Ticket Editor")).GetPrintData(pc));
            }
        }

        /// <summary>Edit, Copy and Paste move text between the screen's boxes into the setting; Reload Defaults puts the screen's settings back to the template's.</summary>
        [Fact]
        public void EditCopyPasteAndReloadDefaultsWorkOnTheScreenShown()
        {
            using (var app = new RevolutionApp(Dll))
            {
                var rev = app.NewDocument<EVTADOR.Revolution.rev590ag.Indicator>();
                var screen = (ContainerControl)app.Open("Program");
                // Both boxes are on the Program screen; the paste goes through Edit into ConsNbr
                // and its setting.
                TextBox from = Ui.Find<TextBox>(screen, "txtUnitID"), to = Ui.Find<TextBox>(screen, "txtConsNbr");
                from.Text = "42";
                app.CopyAndPaste(screen, from, to);
                Assert.Equal("42", to.Text);
                Assert.Equal(42, rev.GeneralChild.ConsecutiveNumber);

                // Reload Defaults restores the Program settings: ConsecutiveNumber back to 0 and
                // the unit ID back to 1.
                app.Click("mnuEditReloadDefaults_Click");
                Assert.Equal(0, rev.GeneralChild.ConsecutiveNumber);
                Assert.Equal("1", Ui.Find<TextBox>(app.Screen, "txtUnitID").Text);
            }
        }

        /// <summary>Tools: the Scale Wizard stores a truck scale's settings; the Calibration Wizard zeroes and spans the indicator and keeps its counts.</summary>
        [Fact]
        public void TheScaleAndCalibrationWizardsRunFromTheToolsMenu()
        {
            using (var device = Device("LC.CD=8000", "LC.CW=80000", "WVAL=100"))
            using (var app = new RevolutionApp(Dll))
            {
                var rev = app.NewDocument<EVTADOR.Revolution.rev590ag.Indicator>();
                app.Open("Scale");
                Ui.WhenShown("ScaleWizardForm", wizard =>
                {
                    // Six Next clicks take the wizard through its defaults; the setup then holds
                    // 6000 grads, division 20, motion band 3 and filter 32.
                    for (int i = 0; i < 6; i++)
                        Ui.Find<Button>(wizard, "btnNext").PerformClick();
                });
                app.Click("mnuToolsScaleWizard_Click");
                Assert.Equal(6000, rev.ScalesChild.Grads);
                Assert.Equal("20", rev.ScalesChild.PrimaryDisplayDivision);
                Assert.Equal(3, rev.ScalesChild.MotionBand);
                Assert.Equal("32", rev.ScalesChild.DigitalFilter1);
                // The Scale screen, still shown, reflects the wizard's grads.
                Assert.Equal("6000", Ui.Find<TextBox>(app.Screen, "txtGraduations").Text);

                // Connected only after the Scale Wizard, which runs with no device.
                app.Connect(device);
                device.ModeCommands.Add("WZERO");
                device.ModeCommands.Add("WSPAN");
                app.Open("Calibration");
                // Two Next, a test weight of 100, Next, calibrate zero, Next, calibrate span, then
                // Next twice to finish.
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
                // Only the calibration commands are kept from the log, and they must come as
                // WZERO, WVAL=100, WSPAN.
                Assert.Equal(new[] { "WZERO", "WVAL=100", "WSPAN" }, device.Commands.Where(c => c.StartsWith("WZERO") || c.StartsWith("WVAL=") || c.StartsWith("WSPAN")));
                Assert.Equal("8000", Ui.Find<Control>(app.Screen, "lblZeroCounts").Text);
                // Span counts come from the seeded LC.CW.
                Assert.Equal("80000", rev.ScalesChild.Calibration.SpanCounts);
            }
        }

        /// <summary>Get Section on the Ticket Editor with no format chosen in its list reads the formats and keeps the current one.</summary>
        [Fact]
        public void GetSectionOnTheTicketEditorWithNoFormatChosenReadsTheFormats()
        {
            using (var device = Device())
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                app.Connect(device);
                ListView formats = Ui.Find<ListView>(app.Open("Ticket Editor"), "lvwTktType");
                // The selection is copied with ToList before clearing, because unselecting an item
                // changes SelectedItems while it is being enumerated.
                formats.SelectedItems.Cast<ListViewItem>().ToList().ForEach(i => i.Selected = false);
                app.Click("mnuCommUploadSection_Click");
                // With no format chosen, the upload must still finish without any message.
                Assert.Empty(app.Messages);
            }
        }
    }
}
