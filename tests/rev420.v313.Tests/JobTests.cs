using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using IndicatorStandIn;
using Revolution.Testing;
using Xunit;

namespace rev420.v313.Tests
{
    /// <summary>
    /// The 420 v3.13 module's jobs, each run through Revolution's own menu handlers with MainForm
    /// open under Xvfb and the module loaded from the program folder; the indicator is the stand-in.
    /// </summary>
    [Collection("Revolution")]
    public class JobTests : IDisposable
    {
        /// <summary>
        /// The module's file name: the template's ChildDLL must name it, it must stand in the
        /// program folder, and every RevolutionApp here is built with it.
        /// </summary>
        internal const string Dll = "rev420.v313.dll";

        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets a fresh, empty folder that
        /// Dispose removes.
        /// </summary>
        private readonly string m_folder = Folder();

        /// <summary>A folder of the test's own for its files (a file dialog lists the folder it opens in).</summary>
        internal static string Folder() => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "rev420-" + Path.GetRandomFileName())).FullName;

        /// <summary>
        /// Deletes recursively, so setup.rev, tampered.rev and ticket.txt written by the tests go
        /// with the folder.
        /// </summary>
        public void Dispose() => Directory.Delete(m_folder, true);

        /// <summary>
        /// Each pair is a navigation caption and the control type name it opens, in the
        /// navigation's own order; the first test compares this order with NavigationItems, so a
        /// new screen must go in its place in the list.
        /// </summary>
        private static readonly string[][] SCREENS =
        {
            new[] { "Indicator Info", "IndicatorInfoControl" }, new[] { "Scale", "ScalesControl" },
            new[] { "Calibration", "ScaleCalibrationControl" }, new[] { "Program", "GeneralControl" },
            new[] { "Comm Ports", "CommControl" }, new[] { "Digital Inputs", "DigIOControl" },
            new[] { "Analog Outputs", "AnalogControl" }, new[] { "Ticket Information", "TktInfoControl" },
            new[] { "Ticket Editor", "TicketEditorControl" }, new[] { "Setpoint Definition", "SetpointsControl" },
        };

        internal static StandInDevice Device(params string[] values)
        {
            // This version string is what Connect reads back into FirmwareRevision, as Get
            // Configuration asserts.
            var device = new StandInDevice { Version = "420 3.13" };
            // GRADS=10000 comes first so the configuration-mode check finds a value to read and
            // write back; that is why expected sends begin GRADS, GRADS=10000, and Get
            // Configuration expects its own later GRADS=5000 to be what the dump reports.
            device.Seed(new[] { "GRADS=10000" }.Concat(values));
            return device;
        }

        /// <summary>File, New: the template in the program folder names the module, which loads with its navigation groups and items and opens on the Indicator Info screen.</summary>
        [Fact]
        public void FileNewListsTheModelAndLoadsItsNavigationAndFirstScreen()
        {
            var template = new XmlDocument();
            template.Load(Path.Combine(RevolutionApp.ProgramFolder, "420std.v313.xml"));
            // The template ties the module to its file name; the picker only offers a template
            // whose ChildDLL stands beside it.
            Assert.Equal(Dll, template.SelectSingleNode("//Revolution/ChildDLL/@Name").Value);
            Assert.True(File.Exists(Path.Combine(RevolutionApp.ProgramFolder, Dll)));

            using (var app = new RevolutionApp(Dll))
            {
                var rev = app.NewDocument<EVTADOR.Revolution.rev420.v313.Indicator>();
                Assert.Equal("420", rev.IndicatorName);
                Assert.Equal("3.13", rev.SoftwareRevision);
                // The explorer groups are compared as an ordered array, so a renamed or reordered
                // group fails here.
                Assert.Equal(new[] { "Indicator", "Scale", "Base Configuration", "Ticket Formatting", "Setpoints" },
                    app.ExplorerBar.Groups.Select(g => g.Text).ToArray());
                Assert.Equal(SCREENS.Select(s => s[0]), app.NavigationItems.Select(i => i.Text));
                // A new setup opens on Indicator Info, the first of SCREENS.
                Assert.Equal("IndicatorInfoControl", app.Screen.GetType().Name);
                Assert.Equal("420", Ui.Find<Label>(app.Screen, "lblModelName").Text);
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
                    // Opening by navigation item must yield the paired control type.
                    Assert.Equal(screen[1], app.Open(screen[0]).GetType().Name);
                    // Moves to another screen first so the menu entry and Go To below really
                    // change what is shown; Scale cannot move to itself, so Program is used when
                    // Scale is the screen under test.
                    app.Open(screen[0] == "Scale" ? "Program" : "Scale");
                    // The Navigation menu names two screens differently from the explorer items,
                    // so their captions are mapped; First throws if an entry is missing.
                    MenuItem entry = app.NavigationMenu.MenuItems.Cast<MenuItem>().First(m => m.Text == screen[0].Replace("Digital Inputs", "Digital I/O").Replace("Analog Outputs", "Analog Output"));
                    entry.PerformClick();
                    Assert.Equal(screen[1], app.Screen.GetType().Name);

                    app.Open(screen[0] == "Scale" ? "Program" : "Scale");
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
                // Each value is the template's default as the screen shows it, for example 10000
                // graduations, matching the GRADS the template holds.
                Control scale = app.Open("Scale");
                Assert.Equal("10000", Ui.Find<TextBox>(scale, "txtGraduations").Text);
                Assert.Equal("1", Ui.Find<TextBox>(scale, "motionBandTextBox").Text);
                Assert.Equal("Pounds", Ui.Find<ListBox>(scale, "lstPriUnits").Text);
                Assert.Equal("NTEP", Ui.Find<ListBox>(app.Open("Program"), "lstRegulatory").Text);
                Assert.Equal("9600", Ui.Find<ListBox>(app.Open("Comm Ports"), "lstEDPBaud").Text);
                Assert.Equal("Off", Ui.Find<ComboBox>(app.Open("Digital Inputs"), "combo1").Text);
                Assert.Equal("Gross", Ui.Find<ListBox>(app.Open("Analog Outputs"), "lstSource").Text);
                Assert.Equal("Generic", Ui.Find<ListBox>(app.Open("Ticket Information"), "lstPrinterModel").Text);
                Assert.Equal("Off", Ui.Find<ListBox>(app.Open("Setpoint Definition"), "lstSptKind").Text);
                // Opening screens only shows values, so the setup must still be unchanged.
                Assert.False(app.Indicator.IsDirty);

                Ui.Find<TextBox>(app.Open("Scale"), "txtGraduations").Text = "5000";
                Assert.True(app.Indicator.IsDirty);
                // Reopening the Scale screen shows 5000, so the edit reached the setting and not
                // just the text box.
                Assert.Equal("5000", Ui.Find<TextBox>(app.Open("Scale"), "txtGraduations").Text);
            }
        }

        /// <summary>View, Text View shows the screen's settings as text, and a second click brings the screen back.</summary>
        [Fact]
        public void TextViewShowsEachScreensSettingsAndTurnsBack()
        {
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                // Indicator Info and Ticket Information are left out of this loop.
                foreach (string[] screen in SCREENS.Where(s => s[0] != "Indicator Info" && s[0] != "Ticket Information"))
                {
                    Control shown = app.Open(screen[0]);
                    app.Click("mnuViewTextView_Click");
                    // Single throws unless exactly one visible rich text box is found, so the text
                    // view must replace the screen rather than add a second view.
                    RichTextBox text = Ui.Descendants(shown).OfType<RichTextBox>().Single(t => t.Visible);
                    Assert.NotEqual("", text.Text);
                    app.Click("mnuViewTextView_Click");
                    // The second click must hide every rich text box again.
                    Assert.Empty(Ui.Descendants(shown).OfType<RichTextBox>().Where(t => t.Visible));
                }
            }
        }

        /// <summary>Save As writes the setup under its ConfigHash, Open reads it back (a changed Config is refused), and Import takes its values into a new setup.</summary>
        [Fact]
        public void SaveAndOpenRoundTripTheSetupAndImportTakesAnotherFilesValues()
        {
            // One file serves three app instances in turn: the first saves, the second opens, the
            // third imports.
            string file = Path.Combine(m_folder, "setup.rev");
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                Ui.Find<TextBox>(app.Open("Scale"), "txtGraduations").Text = "5000";
                Ui.Choose(app.Open("Comm Ports"), "lstEDPBaud", "2400");
                app.SaveAs(file);
                // The raw file is read as text, so the checks below see the Config lines and
                // attributes as written.
                string saved = File.ReadAllText(file);
                Assert.Contains("<ConfigHash value=", saved);
                Assert.Contains("<ChildAssembly value=\"" + Dll + "\"", saved);
                Assert.Contains("GRADS=5000", saved);
                Assert.Contains("EDP.BAUD=2400", saved);
                Assert.False(app.Indicator.IsDirty);
                Assert.Contains(Path.GetFileName(file), app.Form.Text);
            }
            // A new app starts with no memory of the edits, so the values below can only come from
            // the file.
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                app.OpenFile(file);
                Assert.Equal("5000", Ui.Find<TextBox>(app.Open("Scale"), "txtGraduations").Text);
                Assert.Equal("2400", Ui.Find<ListBox>(app.Open("Comm Ports"), "lstEDPBaud").Text);
                Assert.False(app.Indicator.IsDirty);

                string tampered = Path.Combine(m_folder, "tampered.rev");
                // Changing GRADS in the Config leaves the stored ConfigHash stale, so Load must
                // refuse the copy and return false.
                File.WriteAllText(tampered, File.ReadAllText(file).Replace("GRADS=5000", "GRADS=6000"));
                Assert.False(app.Indicator.Load(tampered));
            }
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                // Import takes the values and file name but leaves the setup marked changed,
                // unlike Open.
                app.ImportFile(file);
                Assert.Equal("5000", Ui.Find<TextBox>(app.Open("Scale"), "txtGraduations").Text);
                Assert.True(app.Indicator.IsDirty);
                Assert.Equal(file, app.Indicator.CurrentFilename);
            }
        }

        /// <summary>Get Configuration reads the indicator's DUMPALL and its version, and the screens show it.</summary>
        [Fact]
        public void GetConfigurationFillsTheScreensFromTheDump()
        {
            // Two setpoint values go to SP2 and SMPRAT=60HZ is expected to appear as the list text
            // 60 Hz.
            using (var device = Device("GRADS=5000", "EDP.BAUD=2400", "REGULAT=OIML", "DIGIN1=OFF", "DIGIN2=TARE", "SOURCE=NET",
                "SP2.KIND=NET", "SP2.VALUE=150.5", "SP2.TRIP=LOWER", "SMPRAT=60HZ"))
            using (var app = new RevolutionApp(Dll))
            {
                var rev = app.NewDocument<EVTADOR.Revolution.rev420.v313.Indicator>();
                app.Connect(device);
                app.Click("mnuCommUpload_Click");

                Assert.Empty(app.Messages);
                Assert.Contains("DUMPALL", device.Commands);
                Assert.Equal("420 3.13", rev.FirmwareRevision);
                Assert.Equal("5000", Ui.Find<TextBox>(app.Open("Scale"), "txtGraduations").Text);
                // The screen is still Scale here, since the sample-rate list sits on it.
                Assert.Equal("60 Hz", Ui.Find<ListBox>(app.Screen, "lstSampleRate").Text);
                Assert.Equal("2400", Ui.Find<ListBox>(app.Open("Comm Ports"), "lstEDPBaud").Text);
                Assert.Equal("OIML", Ui.Find<ListBox>(app.Open("Program"), "lstRegulatory").Text);
                Assert.Equal("Tare", Ui.Find<ComboBox>(app.Open("Digital Inputs"), "combo1").Text);
                Assert.Equal("Net", Ui.Find<ListBox>(app.Open("Analog Outputs"), "lstSource").Text);
                Control setpoints = app.Open("Setpoint Definition");
                ListView list = Ui.Find<ListView>(setpoints, "lvwItemsList");
                // The first setpoint starts selected; moving the selection to the second shows
                // SP2's values in the fields below.
                list.Items[0].Selected = false;
                list.Items[1].Selected = true;
                Assert.Equal("Net", Ui.Find<ListBox>(setpoints, "lstSptKind").Text);
                Assert.Equal("150.5", Ui.Find<TextBox>(setpoints, "txtTargetValue").Text);
                Assert.Equal("Lower", Ui.Find<ListBox>(setpoints, "lstTripModes").Text);
            }
        }

        /// <summary>Send Configuration checks the configuration mode, then sends every setting the setup holds.</summary>
        [Fact]
        public void SendConfigurationSendsEveryParameterAfterTheConfigModeCheck()
        {
            // The setup is saved first so the expected send can be read from its Config text.
            string file = Path.Combine(m_folder, "setup.rev");
            using (var device = Device())
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                Ui.Choose(app.Open("Comm Ports"), "lstEDPBaud", "4800");
                Control setpoints = app.Open("Setpoint Definition");
                Ui.Choose(setpoints, "lstSptKind", "Gross");
                Ui.Find<TextBox>(setpoints, "txtTargetValue").Text = "25";
                app.SaveAs(file);
                app.Connect(device);

                string status = null;
                // The download form is modal, so its handler is registered before the click; it
                // presses Begin, reads the status label and closes the form so the click can
                // return.
                Ui.WhenShown("DownloadForm", form =>
                {
                    Ui.Find<Button>(form, "btnBegin").PerformClick();
                    status = Ui.Find<Label>(form, "lblSending").Text;
                    form.Close();
                });
                app.Click("mnuCommDownload_Click");

                Assert.Equal("Download Complete", status);
                // Everything before the first GRADS came from Connect and is dropped.
                string[] sent = device.Commands.SkipWhile(c => c != "GRADS").ToArray();
                Assert.Equal(new[] { "GRADS", "GRADS=10000" }, sent.Take(2));
                var config = new XmlDocument();
                config.Load(file);
                // The expected send is every Config line except those starting WVAL=, LC. or
                // WLIN., in file order.
                string[] expected = config.SelectSingleNode("//Indicator/Config").InnerText
                    .Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries)
                    .Where(line => !line.StartsWith("WVAL=") && !line.StartsWith("LC.") && !line.StartsWith("WLIN.")).ToArray();
                Assert.Equal(expected, sent.Skip(2));
                Assert.Equal("4800", device.GetValue("EDP.BAUD"));
                // The setpoint edit was made with the first setpoint selected, so it goes out as
                // SP1.
                Assert.Equal("GROSS", device.GetValue("SP1.KIND"));
                Assert.Equal("25", device.GetValue("SP1.VALUE"));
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
                Control screen = app.Open("Digital Inputs");
                Ui.Choose(screen, "combo1", "Print");
                // Counts commands before the send so only the section's traffic is compared.
                int before = device.Commands.Length;
                app.Click("mnuCommDownloadSection_Click");
                // The section send is the GRADS check followed by the two digital-input settings
                // and nothing else.
                Assert.Equal(new[] { "GRADS", "GRADS=10000", "DIGIN1=OFF", "DIGIN2=PRINT" }, device.Commands.Skip(before));

                device.Seed(new[] { "DIGIN1=TARE" });
                before = device.Commands.Length;
                app.Click("mnuCommUploadSection_Click");
                // Get Section reads only the two digital inputs, by name without values.
                Assert.Equal(new[] { "DIGIN1", "DIGIN2" }, device.Commands.Skip(before));
                Assert.Equal("Tare", Ui.Find<ComboBox>(app.Screen, "combo0").Text);
                Assert.Equal("Print", Ui.Find<ComboBox>(app.Screen, "combo1").Text);
            }
        }

        /// <summary>Connect verifies the indicator's reply to the template's verify command; an indicator that refuses the GRADS write-back is not in configuration mode, and nothing is sent.</summary>
        [Fact]
        public void ConnectVerifiesTheIndicatorAndTheConfigModeCheckGuardsASend()
        {
            using (var device = Device())
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                app.Connect(device);
                Assert.Contains("VERSION", device.Commands);
                // The verification can be run again on the open connection and must still succeed
                // without a message.
                Assert.True(app.Indicator.PostConnectVerification(app.Comm));
                Assert.Empty(app.Messages);

                device.Refuse = true;
                Ui.Choose(app.Open("Digital Inputs"), "combo1", "Print");
                app.Click("mnuCommDownloadSection_Click");
                Assert.Contains("configuration mode", string.Join(" | ", app.Messages));
                Assert.Equal(new[] { "GRADS", "GRADS=??" }, device.Commands.SkipWhile(c => c != "GRADS").ToArray());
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
                // Setpoint #2 among the headings shows the full print covers more than the first
                // setpoint.
                foreach (string heading in new[] { "Scale Configuration", "Calibration Data", "Program Features", "Communications", "Digital I/O", "Analog Output", "Print Formats", "Setpoint #2" })
                    Assert.Contains(heading, all);
                Assert.Contains("EDP Baud: 2400", all);

                // Print Section on the Comm Ports screen gives its settings without the other
                // sections' headings.
                string section = ((IChildPrint)app.Open("Comm Ports")).GetPrintData(pc);
                Assert.Contains("EDP Baud: 2400", section);
                Assert.DoesNotContain("Scale Configuration", section);
            }
        }

        /// <summary>Edit, Copy and Paste move text between the screen's boxes into the setting; Reload Defaults puts the screen's settings back to the template's.</summary>
        [Fact]
        public void EditCopyPasteAndReloadDefaultsWorkOnTheScreenShown()
        {
            using (var app = new RevolutionApp(Dll))
            {
                var rev = app.NewDocument<EVTADOR.Revolution.rev420.v313.Indicator>();
                var screen = (ContainerControl)app.Open("Program");
                TextBox from = Ui.Find<TextBox>(screen, "txtUnitID"), to = Ui.Find<TextBox>(screen, "txtConsNbr");
                from.Text = "42";
                // Pasting 42 into the consecutive-number box must update the setting behind it,
                // not just the text.
                app.CopyAndPaste(screen, from, to);
                Assert.Equal("42", to.Text);
                Assert.Equal(42, rev.GeneralChild.ConsecutiveNumber);

                // Reload Defaults restores both the setting (0) and the other box's default (1).
                app.Click("mnuEditReloadDefaults_Click");
                Assert.Equal(0, rev.GeneralChild.ConsecutiveNumber);
                Assert.Equal("1", Ui.Find<TextBox>(app.Screen, "txtUnitID").Text);
            }
        }

        /// <summary>Tools: the Scale Wizard stores the capacity's graduations and units, the Calibration Wizard zeroes and spans the indicator and keeps its counts.</summary>
        [Fact]
        public void TheScaleAndCalibrationWizardsRunFromTheToolsMenu()
        {
            // LC.CD and LC.CW are the counts the calibration wizard is expected to read back after
            // zero and span.
            using (var device = Device("LC.CD=8000", "LC.CW=80000", "WVAL=100"))
            using (var app = new RevolutionApp(Dll))
            {
                var rev = app.NewDocument<EVTADOR.Revolution.rev420.v313.Indicator>();
                app.Open("Scale");
                // The wizard is modal, so its answers are registered before the menu click.
                Ui.WhenShown("ScaleWizardForm", wizard =>
                {
                    Ui.Choose(wizard, "cboUnits", "Kilograms");
                    Ui.Choose(wizard, "cboDisplayDivision", "5");
                    // A capacity of 300 with a division of 5 at two decimal places (0.05) gives
                    // 300 / 0.05 = 6000 graduations, the value asserted below.
                    Ui.Choose(wizard, "cboDecimalPoint", "8888.88");
                    Ui.Find<TextBox>(wizard, "txtCapacity").Text = "300";
                    Ui.Find<Button>(wizard, "btnOK").PerformClick();
                });
                app.Click("mnuToolsScaleWizard_Click");
                Assert.Equal(6000, rev.ScalesChild.Grads);
                Assert.Equal("Kilograms", rev.ScalesChild.PrimaryUnits);
                Assert.Equal("6000", Ui.Find<TextBox>(app.Screen, "txtGraduations").Text);

                app.Connect(device);
                device.ModeCommands.Add("WZERO");
                device.ModeCommands.Add("WSPAN");
                app.Open("Calibration");
                Ui.WhenShown("CalibrationWizardForm", wizard =>
                {
                    // The Next clicks step through the wizard's pages; the test weight is entered
                    // before zero, and span follows zero.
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
                // The calibration commands must go out in this order: zero, test weight, span.
                Assert.Equal(new[] { "WZERO", "WVAL=100", "WSPAN" }, device.Commands.Where(c => c.StartsWith("WZERO") || c.StartsWith("WVAL=") || c.StartsWith("WSPAN")));
                // The zero counts shown and the span counts stored are the seeded LC.CD and LC.CW
                // values.
                Assert.Equal("8000", Ui.Find<Control>(app.Screen, "lblZeroCounts").Text);
                Assert.Equal("80000", rev.ScalesChild.Calibration.SpanCounts);
            }
        }

        /// <summary>The Info screen's toolbar button sets the indicator's time and date; the Ticket Information screen imports a ticket format from a text file.</summary>
        [Fact]
        public void TheInfoScreensToolbarButtonAndTheTicketImportDoTheirJobs()
        {
            string ticket = Path.Combine(m_folder, "ticket.txt");
            // The ticket file uses CRLF between its two lines.
            File.WriteAllText(ticket, "GROSS<G>\r\nNET<N>");
            using (var device = Device("DATEFMT=MMDDYY"))
            using (var app = new RevolutionApp(Dll))
            {
                var rev = app.NewDocument<EVTADOR.Revolution.rev420.v313.Indicator>();
                app.Connect(device);
                ToolBarButton setTime = app.ModuleButtons.Single(b => b.ToolTipText == "Set Indicator Time and Date");
                // Raising Idle runs the application's idle handlers so the button's Enabled state
                // is updated before it is checked.
                Application.RaiseIdle(EventArgs.Empty);
                Assert.True(setTime.Enabled);
                app.ClickButton(setTime);
                Assert.Contains("Set indicator time and date complete.", app.Messages.Last());
                // The time goes out as four digits, and the date follows the seeded DATEFMT=MMDDYY
                // as MMddyy.
                Assert.Matches("^ST=[0-9]{4}$", device.Commands.Single(c => c.StartsWith("ST=")));
                Assert.Equal("SD=" + DateTime.Now.ToString("MMddyy"), device.Commands.Single(c => c.StartsWith("SD=")));

                Control info = app.Open("Ticket Information");
                // The import's file dialog is answered with the ticket file when it appears.
                Ui.WhenShown("DialogForm", dialog => Ui.AnswerFileDialog(dialog, ticket));
                Ui.Find<Button>(info, "btnImport").PerformClick();
                Assert.Contains("Ticket format successfully imported", app.Messages.Last());
                // The imported CRLF line break is stored as <NL> in the format string.
                Assert.Equal("GROSS<G><NL>NET<N>", rev.TicketChild.CurrentFormat.FormatString);
            }
        }
    }
}
