/*
 * Runs the 680 module's jobs end to end through RevolutionApp against a StandInDevice. The device
 * records every command it receives and answers reads from seeded NAME#suffix=value lines. Each
 * test gets a fresh app on rev680.v1.dll and its own temporary folder; the constructor creates the
 * folder and Dispose deletes it with its contents. Tests build a document from the default
 * template, then edit it through screens or directly through the module's sections. Edited
 * documents are then saved, loaded, imported, or sent to and read from the device. Connect must
 * come before any menu command that talks to the indicator. Ui.WhenShown must be registered before
 * the click that opens a modal dialog.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using IndicatorStandIn;
using Revolution.Testing;
using Xunit;
using Indicator680 = EVTADOR.Revolution.rev680.v1.Indicator;

namespace rev680.Tests
{
    /// <summary>
    /// The 680 module's jobs, each through Revolution's MainForm (its menu handlers and navigation
    /// bar) with the window open under Xvfb, against the indicator stand-in.
    /// </summary>
    [Collection("Revolution")]
    public class Rev680Tests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so every test starts with its own app and no
        /// document or connection carries over.
        /// </summary>
        private readonly RevolutionApp m_app = new RevolutionApp("rev680.v1.dll");
        /// <summary>
        /// A random folder name keeps one run's saved and dump files apart from another's.
        /// </summary>
        private readonly string m_folder = Path.Combine(Path.GetTempPath(), "rev680-" + Path.GetRandomFileName());

        public Rev680Tests()
        {
            // The folder must exist before SaveAs or a dump file writes into it.
            Directory.CreateDirectory(m_folder);
        }

        public void Dispose()
        {
            m_app.Dispose();
            // A recursive delete removes every .rev and dump file the test wrote.
            Directory.Delete(m_folder, true);
        }

        /// <summary>A stand-in that answers the 680's verify command as a 680 does.</summary>
        private static StandInDevice Device()
        {
            // Connect reports this Version string as the module's FirmwareRevision.
            return new StandInDevice { Version = "680 1.00" };
        }

        /// <summary>
        /// Saves the open document into the test folder and returns the path that was written.
        /// </summary>
        private string SaveAs(string name) => m_app.SaveAs(Path.Combine(m_folder, name));

        [Fact]
        public void NewDocumentShowsTheNavigationGroupsAndTheFirstScreen()
        {
            // File New picks the model in SelectIndicatorForm and then runs CreateNewFromDefault; the
            // picker lists the program folder's templates (Application.StartupPath), which under the
            // test runner is the runner's folder, so the tests start at CreateNewFromDefault.
            var module = m_app.NewDocument<Indicator680>();
            var bar = m_app.ExplorerBar;
            // Six groups hold twelve items between them, and a new document opens on the indicator
            // information screen.
            Assert.Equal(new[] { "Indicator", "Scale", "Base Configuration", "Stream Formatting", "Ticket Formatting", "Setpoints" },
                bar.Groups.Select(g => g.Text));
            Assert.Equal(12, bar.Groups.SelectMany(g => g.Items).Count());
            Assert.Equal("IndicatorInfoControl", module.UserInterfaceControl.GetType().Name);
            Assert.Equal("680", Ui.Find<Label>(module.UserInterfaceControl, "lblModelName").Text);
        }

        [Fact]
        public void EveryScreenOpensFromTheNavigationBar()
        {
            m_app.NewDocument();
            var bar = m_app.ExplorerBar;
            // Opens every bar item in bar order and records the control type each one shows; the
            // expected list has one entry per item.
            var opened = bar.Groups.SelectMany(g => g.Items).ToList().Select(item => m_app.Open(item.Text).GetType().Name).ToArray();
            Assert.Equal(new[] { "IndicatorInfoControl", "AuditControl", "ScalesControl", "GeneralControl", "CommControl", "EthernetTcpControl",
                "DigIOControl", "AnalogControl", "StreamControl", "TktInfoControl", "TicketEditorControl", "SetpointsControl" }, opened);
        }

        [Fact]
        public void EveryScreenOpensFromGoTo()
        {
            // Reads each page's type from the module's UserInterfaceControl after the dialog
            // closes.
            var module = m_app.NewDocument<Indicator680>();
            MenuItem goTo = m_app.NavigationMenu.MenuItems.Cast<MenuItem>().First(m => m.Text == "Go To...");
            var pages = new System.Collections.Generic.List<string>();
            // Each pass opens Go To and picks the next second-level node. The first pass with no
            // node left presses Cancel, leaving chosen false, which ends the loop.
            for (int page = 0; ; page++)
            {
                bool chosen = false;
                Ui.WhenShown("GoToForm", dialog =>
                {
                    // Flattens the children of every top node into one list, so page counts across
                    // sections.
                    TreeNode[] nodes = Ui.Field<TreeView>(dialog, "tvwSections").Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).ToArray();
                    if (page < nodes.Length)
                    {
                        Ui.Field<TreeView>(dialog, "tvwSections").SelectedNode = nodes[page];
                        chosen = true;
                        Ui.Press(dialog, "OK");
                    }
                    else
                        Ui.Press(dialog, "Cancel");
                });
                goTo.PerformClick();
                if (!chosen)
                    break;
                pages.Add(module.UserInterfaceControl.GetType().Name);
            }
            // Eleven pages against the bar's twelve: the Go To tree has no entry for AuditControl.
            Assert.Equal(new[] { "IndicatorInfoControl", "ScalesControl", "GeneralControl", "CommControl", "EthernetTcpControl", "DigIOControl",
                "AnalogControl", "StreamControl", "TktInfoControl", "TicketEditorControl", "SetpointsControl" }, pages);
        }

        [Fact]
        public void ScreensShowTheTemplateValuesAndKeepAnEdit()
        {
            var module = m_app.NewDocument<Indicator680>();
            Control scale = m_app.Open("Scale");
            TextBox capacity = Ui.Find<TextBox>(scale, "txtCapacity");
            // The template's capacity is 10000, and a document that only came from the template is
            // not dirty.
            Assert.Equal("10000", capacity.Text);
            Assert.False(module.IsDirty);

            // Typing into the box writes through to the module as the double 25000 and marks the
            // document dirty.
            capacity.Text = "25000";
            Assert.True(module.IsDirty);
            Assert.Equal(25000d, module.Scale["SC.CAPACITY"].Value);
            // Switching away and back rebuilds the Scale screen, which must show the kept edit.
            m_app.Open("Comm Ports");
            Assert.Equal("25000", Ui.Find<TextBox>(m_app.Open("Scale"), "txtCapacity").Text);

            Control comm = m_app.Open("Comm Ports");
            Assert.Equal("9600", Ui.Find<ListBox>(comm, "baudRateList").Text);
        }

        [Fact]
        public void SaveAndOpenRoundTripTheConfiguration()
        {
            // The edits go straight to the module; SaveAs must write them.
            var module = m_app.NewDocument<Indicator680>();
            module.Scale["SC.CAPACITY"].Value = 500d;
            module.Setpoints.GetSetpoint(3)["SP.ALIAS"].Value = "FILL";
            string path = SaveAs("680.rev");

            string saved = File.ReadAllText(path);
            // The saved file carries a ConfigHash and each parameter as NAME#suffix=value, for
            // example capacity on scale 1 and the alias on setpoint 3.
            Assert.Contains("<ConfigHash value=", saved);
            Assert.Contains("SC.CAPACITY#1=500", saved);
            Assert.Contains("SP.ALIAS#3=FILL", saved);
            // Saving clears the dirty state and puts the file name in the window title.
            Assert.False(module.IsDirty);
            Assert.Equal("Revolution 680.rev", m_app.Form.Text);

            // The document is closed first, so the values checked afterwards can only come from
            // the file.
            m_app.Click("mnuFileClose_Click");
            m_app.OpenFile(path);
            module = (Indicator680)m_app.Indicator;
            Assert.Equal(500d, module.Scale["SC.CAPACITY"].Value);
            Assert.Equal("FILL", module.Setpoints.GetSetpoint(3)["SP.ALIAS"].Value);
            // Loading names the setpoints whose alias is empty ("SP1", ...), as the 680 does.
            Assert.Equal("SP1", module.Setpoints.GetSetpoint(1)["SP.ALIAS"].Value);
            Assert.Equal("Revolution 680.rev", m_app.Form.Text);
        }

        [Fact]
        public void OpenStopsAtAFileWhoseConfigurationWasChanged()
        {
            var module = m_app.NewDocument<Indicator680>();
            string path = SaveAs("changed.rev");
            // Changing the capacity line leaves the stored ConfigHash unmatched.
            File.WriteAllText(path, File.ReadAllText(path).Replace("SC.CAPACITY#1=10000", "SC.CAPACITY#1=99999"));
            // A value set after saving shows whether a refused load touched the document.
            module.Scale["SC.CAPACITY"].Value = 7d;
            // Load returns false and keeps the current values, so capacity stays 7.
            Assert.False(module.Load(path));
            Assert.Equal(7d, module.Scale["SC.CAPACITY"].Value);
        }

        [Fact]
        public void ImportReadsADumpFile()
        {
            var module = m_app.NewDocument<Indicator680>();
            string path = Path.Combine(m_folder, "dump.txt");
            // Suffixed names go to that instance. SETPOINT=2 picks the setpoint that the following
            // unsuffixed SP lines fill. HARDWARE sets the option card.
            File.WriteAllText(path, "SC.CAPACITY#1=1500\r\nEDP.BAUD#2=19200\r\nSETPOINT=2\r\nSP.KIND=GROSS\r\nSP.VALUE=12.5\r\nHARDWARE=010\r\n");
            m_app.ImportFile(path);
            Assert.Equal(1500d, module.Scale["SC.CAPACITY"].Value);
            // EDP.BAUD#2 lands on comm port "#2", read back as its shown text.
            Assert.Equal("19200", module.CommPorts.GetCommPort("#2")["EDP.BAUD"].ToString());
            // MachineValue compares the indicator's own word rather than the shown text.
            Assert.Equal("GROSS", ((EVTADOR.Revolution.rev680.v1.Base.SerialCommandList)module.Setpoints.GetSetpoint(2)["SP.KIND"]).MachineValue);
            Assert.Equal(12.5d, module.Setpoints.GetSetpoint(2)["SP.VALUE"].Value);
            Assert.Equal("010", module.OptionCardHardware);
            // An import marks the document dirty, unlike a new document.
            Assert.True(module.IsDirty);
        }

        [Fact]
        public void ConnectVerifiesThe680AndReadsItsVersionAndHardware()
        {
            using (var device = Device())
            {
                // Seeding before Connect lets the hardware query be answered with 001.
                device.Seed(new[] { "HARDWARE=001" });
                var module = m_app.NewDocument<Indicator680>();
                m_app.Connect(device);
                Assert.Equal("680 1.00", module.FirmwareRevision);
                // The reply is compared trimmed; the HARDWARE command in the log shows the query
                // was sent.
                Assert.Equal("001", module.OptionCardHardware.Trim());
                Assert.Contains("HARDWARE", device.Commands);
            }
        }

        [Fact]
        public void GetConfigurationFillsTheScreensFromTheDump()
        {
            using (var device = Device())
            {
                // Seeds one value from each section, so the upload's reach across sections can be
                // checked.
                device.Seed(new[] { "SC.CAPACITY#1=3000", "SC.PRI.UNITS#1=KG", "EDP.BAUD#1=38400", "WIRED.IPADDR=10.1.2.3", "SP.KIND#1=NET" });
                var module = m_app.NewDocument<Indicator680>();
                // Scale is opened first, so its text box shows whether the upload refreshed the
                // open screen.
                m_app.Open("Scale");
                m_app.Connect(device);
                // MainForm.Upload hands its connection to the module's Upload (its progress form's
                // byte count fails on 082's "X0N0Bytes" text, which has no argument {1}).
                module.Upload(m_app.Form, m_app.Comm, true);
                // Getting the configuration asks the indicator for DUMPALL.
                Assert.Contains("DUMPALL", device.Commands);
                Assert.Equal("3000", Ui.Find<TextBox>(module.UserInterfaceControl, "txtCapacity").Text);
                // The machine word KG is shown as Kilograms.
                Assert.Equal("Kilograms", module.Scale["SC.PRI.UNITS"].ToString());
                // Opening Comm Ports after the upload shows the uploaded 38400.
                Assert.Equal("38400", Ui.Find<ListBox>(m_app.Open("Comm Ports"), "baudRateList").Text);
                Assert.Equal("10.1.2.3", module.EthernetTcp["WIRED.IPADDR"].ToString());
            }
        }

        [Fact]
        public void SendConfigurationSendsEveryParameterToTheIndicator()
        {
            using (var device = Device())
            {
                var module = m_app.NewDocument<Indicator680>();
                // Edits in four sections, including setpoint 20, must reach the device along with
                // every default.
                module.Scale["SC.CAPACITY"].Value = 2500d;
                module.CommPorts.GetCommPort("#3")["EDP.ADDRESS"].Value = 7;
                module.Setpoints.GetSetpoint(20).ChangeSetpointKind("GROSS");
                module.Setpoints.GetSetpoint(20)["SP.ALIAS"].Value = "LAST";
                m_app.Connect(device);
                Ui.WhenShown("DownloadForm", download =>
                {
                    // All four download parts are checked, so every section is sent.
                    foreach (CheckBox box in new[] { "chkStandard", "chkCalibration", "chkTicketFormats", "chkSetpoints" }.Select(n => Ui.Field<CheckBox>(download, n)))
                        box.Checked = true;
                    Ui.Press(download, "Begin");
                    // The status reads Download Complete before Close is pressed.
                    Assert.Equal("Download Complete", Ui.Field<Label>(download, "lblSending").Text);
                    Ui.Press(download, "Close");
                });
                m_app.Click("mnuCommDownload_Click");

                string[] sent = device.Commands;
                // The configuration-mode check comes first, then every section.
                Assert.True(Array.IndexOf(sent, "KNIX") < Array.IndexOf(sent, "SC.CAPACITY#1=2500"), string.Join(",", sent.Take(8)));
                Assert.Equal("2500", device.GetValue("SC.CAPACITY#1"));
                Assert.Equal("7", device.GetValue("EDP.ADDRESS#3"));
                Assert.Equal("LAST", device.GetValue("SP.ALIAS#20"));
                Assert.Equal("GROSS", device.GetValue("SP.KIND#20"));
                // Untouched template values are sent as well: baud 9600, DIO.1 OFF, TCPS.INPUT
                // CMD, REGULAT NTEP.
                Assert.Equal("9600", device.GetValue("EDP.BAUD#1"));
                Assert.Equal("OFF", device.GetValue("DIO.1#0"));
                Assert.Equal("CMD", device.GetValue("TCPS.INPUT"));
                Assert.Equal("NTEP", device.GetValue("REGULAT"));
                Assert.NotNull(device.GetValue("GFMT"));
                Assert.NotNull(device.GetValue("SC.WVAL#1"));
                // WIRED.MACID never reaches the device.
                Assert.Null(device.GetValue("WIRED.MACID"));
            }
        }

        [Fact]
        public void SendAndGetSectionWorkOnTheOpenScreen()
        {
            using (var device = Device())
            {
                var module = m_app.NewDocument<Indicator680>();
                Control comm = m_app.Open("Comm Ports");
                m_app.Connect(device);
                module.CommPorts.GetCommPort("#1")["EDP.BAUD"].Value = "19200";
                // Send Section sends only the open screen's section: the comm port baud goes out,
                // the scale capacity does not.
                m_app.Click("mnuCommDownloadSection_Click");
                Assert.Equal("19200", device.GetValue("EDP.BAUD#1"));
                Assert.Null(device.GetValue("SC.CAPACITY#1"));

                // After reseeding, Get Section reads the device's 4800 back into the model.
                device.Seed(new[] { "EDP.BAUD#1=4800" });
                m_app.Click("mnuCommUploadSection_Click");
                Assert.Equal("4800", module.CommPorts.GetCommPort("#1")["EDP.BAUD"].ToString());
            }
        }

        [Fact]
        public void SendSectionStopsWhenTheIndicatorIsInConfigurationMode()
        {
            using (var device = Device())
            {
                m_app.NewDocument();
                m_app.Open("Comm Ports");
                m_app.Connect(device);
                // With KNIX taken out of ModeCommands, Send Section shows a message and writes no
                // setting.
                device.ModeCommands.Remove("KNIX");
                m_app.Click("mnuCommDownloadSection_Click");
                Assert.NotEmpty(m_app.Messages);
                Assert.Null(device.GetValue("EDP.BAUD#1"));
            }
        }

        [Fact]
        public void PrintDataCoversTheDocumentAndTheSection()
        {
            var module = m_app.NewDocument<Indicator680>();
            // PrintController gives empty tokens, so the printed text is plain.
            var pc = new PrintController();
            // The whole document's print covers scale, comm, setpoint and ticket sections.
            string all = ((IChildPrint)module).GetPrintData(pc);
            Assert.Contains("Capacity: 10000", all);
            Assert.Contains("Baud Rate: 9600", all);
            Assert.Contains("Setpoint Configuration", all);
            Assert.Contains("Ticket Configuration", all);
            // A screen's print covers only its own section, so scale capacity is absent.
            string section = ((IChildPrint)m_app.Open("Comm Ports")).GetPrintData(pc);
            Assert.Contains("Baud Rate: 9600", section);
            Assert.DoesNotContain("Capacity:", section);
        }

        [Fact]
        public void ReloadDefaultsRestoresTheTemplateValues()
        {
            var module = m_app.NewDocument<Indicator680>();
            Control scale = m_app.Open("Scale");
            // Capacity is set to 1 so that the reload has something to restore.
            module.Scale["SC.CAPACITY"].Value = 1d;
            m_app.Click("mnuEditReloadDefaults_Click");
            // Reload Defaults restores the template's 10000.
            Assert.Equal(10000d, module.Scale["SC.CAPACITY"].Value);
        }

        [Fact]
        public void ChangingThePrimaryUnitsTwiceKeepsTheCapacity()
        {
            var module = m_app.NewDocument<Indicator680>();
            Control scale = m_app.Open("Scale");
            // Switching to kilograms and back to pounds must leave capacity at 10000 and the box
            // filled.
            Ui.Choose(scale, "lstPriUnits", "Kilograms");
            Ui.Choose(scale, "lstPriUnits", "Pounds");
            Assert.Equal(10000d, module.Scale["SC.CAPACITY"].Value);
            Assert.NotEmpty(Ui.Find<TextBox>(scale, "txtCapacity").Text);
        }

        [Fact]
        public void ScaleWizardWritesCapacityFormatAndUnits()
        {
            var module = m_app.NewDocument<Indicator680>();
            m_app.Open("Scale");
            Ui.WhenShown("ScaleWizardForm", wizard =>
            {
                Button next = Ui.Field<Button>(wizard, "btnNext");
                // Next is pressed at most six times and stops once the wizard closes. The default
                // answers give capacity 120000, a count by 20 and pounds.
                for (int i = 0; i < 6 && wizard.Visible; i++)
                    next.PerformClick();
            });
            m_app.Click("mnuToolsScaleWizard_Click");
            Assert.Equal(120000d, module.Scale["SC.CAPACITY"].Value);
            Assert.Equal("8888820", module.Scale["SC.PRI.FMT"].ToString()); // count by 20
            Assert.Equal("Pounds", module.Scale["SC.PRI.UNITS"].ToString());
        }

        [Fact]
        public void BatchWizardBuildsSetpoints()
        {
            var module = m_app.NewDocument<Indicator680>();
            m_app.Open("Setpoint Definition");
            Ui.WhenShown("BatchingWizardForm", wizard =>
            {
                Button next = Ui.Field<Button>(wizard, "btnNext");
                // Up to ten Next presses, stopping once the wizard closes.
                for (int i = 0; i < 10 && wizard.Visible; i++)
                    next.PerformClick();
            });
            // The wizard ends with "The newly created setpoints require digital I/O, and target
            // weight configuration.", answered OK.
            m_app.Click("mnuToolsBatchWizard_Click");
            // After the wizard, setpoint 1 has a kind other than OFF.
            Assert.NotEqual("OFF", ((EVTADOR.Revolution.rev680.v1.Base.SerialCommandList)module.Setpoints.GetSetpoint(1)["SP.KIND"]).MachineValue);
            Assert.True(module.IsDirty);
        }

        /// <summary>
        /// Tools, Calibration Wizard on the Scale screen: test weight, zero, span and Finish; the
        /// indicator's new calibration is written into the scale's settings.
        /// </summary>
        [Fact]
        public void CalibrationWizardCalibratesTheScaleAndKeepsTheNewCalibration()
        {
            using (var device = Device())
            {
                var module = m_app.NewDocument<Indicator680>();
                m_app.Open("Scale");
                m_app.Connect(device);
                // Both calibration patterns are listed so the device accepts zero and span; the
                // refusal test below leaves span out.
                device.ModeCommands.AddRange(new[] { "SC.WZERO*", "SC.WSPAN*" });
                // These are the values the indicator reports after calibrating; the module copies
                // them into the scale's settings.
                device.Seed(new[] { "SC.WVAL#1=10000", "SC.LC.CD#1=8000", "SC.LC.CW#1=80000", "SC.LC.CZ#1=7990", "SC.WLIN.F1#1=0", "SC.WLIN.F2#1=0",
                    "SC.WLIN.F3#1=0", "SC.WLIN.F4#1=0", "SC.WLIN.V1#1=0", "SC.WLIN.V2#1=0", "SC.WLIN.V3#1=0", "SC.WLIN.V4#1=0" });
                Ui.WhenShown("CalibrationWizardForm", wizard =>
                {
                    Button next = Ui.Find<Button>(wizard, "btnNext");
                    // Two Next presses pass the opening pages before the test weight can be
                    // entered.
                    next.PerformClick();
                    next.PerformClick();
                    Ui.Find<TextBox>(wizard, "txtTestWeight").Text = "250";
                    next.PerformClick();
                    Ui.Find<Button>(wizard, "btnCalZero").PerformClick();
                    next.PerformClick();
                    Ui.Find<Button>(wizard, "btnCalSpan").PerformClick();
                    next.PerformClick();
                    Assert.Equal("&Finish", next.Text);
                    next.PerformClick();
                });
                m_app.Click("mnuToolsCalWizard_Click");

                // Zero is sent first, then the test weight, then span, in that order.
                Assert.Equal(new[] { "SC.WZERO#1", "SC.WVAL#1=250", "SC.WSPAN#1" },
                    device.Commands.Where(c => c == "SC.WZERO#1" || c.StartsWith("SC.WVAL#1=") || c == "SC.WSPAN#1"));
                // SC.WVAL takes the entered 250; the other three values come from the seeded
                // reply.
                Assert.Equal("250", module.Scale["SC.WVAL"].ToString());
                Assert.Equal("8000", module.Scale["SC.LC.CD"].ToString());
                Assert.Equal("80000", module.Scale["SC.LC.CW"].ToString());
                Assert.Equal("7990", module.Scale["SC.LC.CZ"].ToString());
                Assert.True(module.IsDirty);
            }
        }

        /// <summary>A span calibration the indicator refuses leaves the Calibration Wizard's Next disabled, so it cannot reach Finish.</summary>
        [Fact]
        public void CalibrationWizardStaysOnASpanCalibrationTheIndicatorRefuses()
        {
            using (var device = Device())
            {
                m_app.NewDocument();
                m_app.Open("Scale");
                m_app.Connect(device);
                // Only the zero pattern is listed, so the span command is refused.
                device.ModeCommands.Add("SC.WZERO*");
                device.Seed(new[] { "SC.WVAL#1=10000", "SC.LC.CD#1=8000", "SC.LC.CW#1=80000", "SC.LC.CZ#1=7990" });
                // It starts true, so the assertion passes only if the handler read Next as
                // disabled.
                bool nextEnabled = true;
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
                    nextEnabled = next.Enabled;
                    // Cancel closes the wizard, letting the menu click return.
                    Ui.Find<Button>(wizard, "btnCancel").PerformClick();
                });
                m_app.Click("mnuToolsCalWizard_Click");

                // The span command was still sent; the refusal came from the device.
                Assert.Contains("SC.WSPAN#1", device.Commands);
                Assert.False(nextEnabled);
            }
        }

        [Fact]
        public void ParametersKeepToTheTemplatesRangeAndValueList()
        {
            var module = m_app.NewDocument<Indicator680>();
            var port = module.CommPorts.GetCommPort("#3");
            // 255 is accepted; 256 throws and leaves 255 in place.
            port["EDP.ADDRESS"].Value = 255;
            Assert.Throws<ArgumentOutOfRangeException>(() => port["EDP.ADDRESS"].Value = 256);
            Assert.Equal(255, port["EDP.ADDRESS"].Value);

            var baud = (EVTADOR.Revolution.rev680.v1.Base.SerialCommandList)port["EDP.BAUD"];
            Assert.Equal(new[] { "1200", "2400", "4800", "9600", "19200", "38400", "57600", "115200" }, baud.ParameterList.HumanReadableArray);
            // 300 is not in the baud list, so it is refused.
            Assert.Throws<ArgumentException>(() => baud.Value = "300");
            var units = (EVTADOR.Revolution.rev680.v1.Base.SerialCommandList)module.Scale["SC.PRI.UNITS"];
            // Units accept either the shown text or the machine word, and map each to the other.
            units.Value = "Kilograms";
            Assert.Equal("KG", units.MachineValue);
            units.Value = "LB";
            Assert.Equal("Pounds", units.ToString());

            // 100.5 is past the zero range's limit.
            Assert.Throws<ArgumentOutOfRangeException>(() => module.Scale["SC.ZRANGE"].Value = 100.5);
            // TOOLONGNAME, 11 characters, is longer than an alias may be.
            Assert.Throws<ArgumentOutOfRangeException>(() => module.Setpoints.GetSetpoint(1)["SP.ALIAS"].Value = "TOOLONGNAME");
        }

        [Fact]
        public void EditsMarkTheSectionDirtyUntilSaved()
        {
            var module = m_app.NewDocument<Indicator680>();
            // Setting UID to "1" does not mark the document dirty, while "42" marks both the
            // section and the document.
            module.GeneralFeatures["UID"].Value = "1";
            Assert.False(module.IsDirty);
            module.GeneralFeatures["UID"].Value = "42";
            Assert.True(module.GeneralFeatures.IsDirty);
            Assert.True(module.IsDirty);
            // Saving clears the dirty state in both the section and the document.
            SaveAs("dirty.rev");
            Assert.False(module.GeneralFeatures.IsDirty);
            Assert.False(module.IsDirty);
            // Setpoints mark their own section dirty too.
            module.Setpoints.GetSetpoint(5)["SP.VALUE"].Value = 10d;
            Assert.True(module.Setpoints.IsDirty);
        }

        [Fact]
        public void ADumpLoadsEachSectionUnderItsNameAndSuffix()
        {
            var module = m_app.NewDocument<Indicator680>();
            string path = Path.Combine(m_folder, "dump.txt");
            // Each name is routed by its prefix and suffix. USB.INPUT goes to comm port "#4".
            // DIO.2#0 keeps its suffix in the name. ALG.MODE#1 goes to analog child "#1".
            // SETPOINT=4 picks the setpoint for SP.TRIP. GFMT goes to the tickets.
            File.WriteAllText(path, "UID=7\r\nUSB.INPUT=STRIND\r\nDIO.2#0=TARE\r\nSTRM.FORMAT#1=CUSTOM\r\nALG.MODE#1=NET\r\n" +
                "SETPOINT=4\r\nSP.TRIP=LOWER\r\nHARDWARE=000\r\nTCPS.PORT=10002\r\nGFMT=<G><NL>\r\n");
            Assert.True(module.Import(path));
            Assert.Equal("7", module.GeneralFeatures["UID"].ToString());
            Assert.Equal("Industrial Stream", module.CommPorts.GetCommPort("#4")["USB.INPUT"].ToString());
            Assert.Equal("Tare", module.DigitalIo["DIO.2#0"].ToString());
            Assert.Equal("Net", module.AnalogOutputs.GetChild("#1")["ALG.MODE"].ToString());
            Assert.Equal("Lower", module.Setpoints.GetSetpoint(4)["SP.TRIP"].ToString());
            // TCPS.PORT is stored as an integer.
            Assert.Equal(10002, module.EthernetTcp["TCPS.PORT"].Value);
            Assert.Contains("GFMT=<G><NL>", module.Tickets.Save());
        }

        [Fact]
        public void ADumpsOldOutbandTripLoadsAsOutOfBand()
        {
            var module = m_app.NewDocument<Indicator680>();
            string path = Path.Combine(m_folder, "dump.txt");
            // The older trip word OUTBND is read as Out of Band.
            File.WriteAllText(path, "SETPOINT=4\r\nSP.TRIP=OUTBND\r\nHARDWARE=000\r\n");
            Assert.True(module.Import(path));
            Assert.Equal("Out of Band", module.Setpoints.GetSetpoint(4)["SP.TRIP"].ToString());
        }

        [Fact]
        public void ASectionSendsItsSettingsAsNameEqualsValueLines()
        {
            using (var device = Device())
            {
                var module = m_app.NewDocument<Indicator680>();
                m_app.Connect(device);
                var comm = m_app.Comm;
                // Comm port "#4" sends its five USB settings as NAME=value lines, in this order.
                Assert.True(module.CommPorts.GetCommPort("#4").SendToIndicator(comm, failed => true));
                Assert.Equal(new[] { "USB.INPUT=CMD", "USB.LINETERM=CR/LF", "USB.ECHO=ON", "USB.RESPONSE=ON", "USB.EOLDLY=0" },
                    device.Commands.Where(c => c.Contains("=")).ToArray());
                // A read-only setting is reported by the indicator and never sent.
                Assert.True(module.EthernetTcp.SendToIndicator(comm, failed => true));
                Assert.DoesNotContain(device.Commands, c => c.StartsWith("WIRED.MACID"));
                // Refuse makes the device refuse what it is sent.
                device.Refuse = true;
                string refused = null;
                // The callback gets the first refused line, UID=1, and SendToIndicator returns
                // false.
                Assert.False(module.GeneralFeatures.SendToIndicator(comm, failed => { refused = failed; return true; }));
                Assert.Equal("UID=1", refused);
            }
        }

        /// <summary>
        /// Supplies empty section and element tokens for GetPrintData.
        /// </summary>
        private class PrintController : IPrintController
        {
            public string SectionToken { get { return ""; } }
            public string ElementToken { get { return ""; } }
        }
    }
}
