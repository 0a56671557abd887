using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EVTADOR.Revolution;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.Library;
using Infragistics.Win.UltraWinExplorerBar;
using IndicatorStandIn;
using Xunit;
using Indicator680 = EVTADOR.Revolution.rev680.v1.Indicator;

namespace Revolution.Tests
{
    [CollectionDefinition("rev680", DisableParallelization = true)]
    public class Rev680Collection
    {
    }

    /// <summary>
    /// The 680 module's jobs, each through Revolution's MainForm (its menu handlers and navigation
    /// bar) with the window open under Xvfb, against the indicator stand-in.
    /// </summary>
    [Collection("rev680")]
    public class Rev680Tests : IDisposable
    {
        private const string DLL = "rev680.v1.dll";
        private readonly string m_folder = Path.Combine(Path.GetTempPath(), "rev680-" + Path.GetRandomFileName());
        /// <summary>One program window serves every test; each starts a new document in it.</summary>
        private static MainForm s_form;

        public Rev680Tests()
        {
            Directory.CreateDirectory(m_folder);
            if (System.Diagnostics.Trace.Listeners.OfType<System.Diagnostics.ConsoleTraceListener>().Count() == 0)
            {
                System.Diagnostics.Trace.Listeners.Add(new System.Diagnostics.ConsoleTraceListener());
                // The program logs the errors it catches (log4net): they are written out.
                log4net.Config.BasicConfigurator.Configure(new log4net.Appender.ConsoleAppender { Threshold = log4net.Core.Level.Error, Layout = new log4net.Layout.SimpleLayout() });
            }
            using (AppSettings settings = AppSettings.Create())
            {
                settings.ShowFirmwareSupportedDialog = false;
                settings.LogCommunications = false;
                settings.SaveSettings();
            }
        }

        public void Dispose()
        {
            foreach (Timer watcher in m_watchers)
                watcher.Dispose();
            // The next test starts a new document in the same window, as File New does.
            if (s_form != null && Ui.Field<IIndicatorComm>(s_form, "m_indicatorComm") != null)
                Click("mnuCommDisconnect_Click");
            Directory.Delete(m_folder, true);
        }

        private MainForm Form
        {
            get
            {
                if (s_form == null)
                {
                    s_form = new MainForm();
                    // MainForm comes up 39720 px wide here, wider than libgdiplus can paint (its
                    // menu bar then fails to draw when the module adds its Navigation menu).
                    s_form.Size = new System.Drawing.Size(1024, 740);
                    s_form.Show();
                    Ui.Pump(200);
                }
                return s_form;
            }
        }

        private Indicator680 Module
        {
            get { return Ui.Field<IIndicator2>(Form, "m_indicator") as Indicator680; }
        }

        private Indicator680 NewDocument()
        {
            Ui.Call(Form, "CreateNewFromDefault", DLL);
            Assert.NotNull(Module);
            return Module;
        }

        private UltraExplorerBarItem NavigationItem(string text)
        {
            var bar = Ui.Field<UltraExplorerBar>(Form, "m_explorerBarControl");
            return bar.Groups.SelectMany(g => g.Items).First(i => i.Text == text);
        }

        private Control Open(string item)
        {
            Ui.Call(Form, "UltraExplorerBar_ItemClick", null, new ItemEventArgs(NavigationItem(item)));
            return Module.UserInterfaceControl;
        }

        private static void UseTcp(StandInDevice device)
        {
            int port = device.StartTcp(0);
            using (AppSettings settings = AppSettings.Create())
            {
                settings.CommunicationsType = CommunicationsTypesEnum.Ethernet;
                settings.LastTCPAddress = "127.0.0.1";
                settings.LastTCPPort = port.ToString();
                settings.AudibleDownloadNotification = false;
                settings.SaveSettings();
            }
        }

        /// <summary>A stand-in that answers the 680's verify command as a 680 does.</summary>
        private static StandInDevice Device()
        {
            return new StandInDevice { Version = "680 1.00" };
        }

        private void Connect(StandInDevice device)
        {
            UseTcp(device);
            Click("mnuCommConnect_Click");
            Assert.True(Ui.Field<IIndicatorComm>(Form, "m_indicatorComm").IsConnected);
        }

        private string SaveAs(string name)
        {
            string path = Path.Combine(m_folder, name);
            When("DialogForm", dialog => Ui.AnswerFileDialog(dialog, path));
            Click("mnuFileSaveAs_Click");
            return path;
        }

        private readonly System.Collections.Generic.List<Timer> m_watchers = new System.Collections.Generic.List<Timer>();

        /// <summary>
        /// Like Ui.WhenShown (answers a dialog once it is open), but the watch ends with the test,
        /// so it never answers a dialog of a later test.
        /// </summary>
        private void When(string formType, Action<Form> action)
        {
            var timer = new Timer { Interval = 100 };
            m_watchers.Add(timer);
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == formType && f.Visible);
                if (form == null)
                    return;
                timer.Stop();
                action(form);
            };
            timer.Start();
        }

        /// <summary>Runs a MainForm menu handler; a failure keeps its own stack trace.</summary>
        private void Click(string handler)
        {
            try
            {
                Form.GetType().GetMethod(handler, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(Form, new object[] { null, EventArgs.Empty });
            }
            catch (System.Reflection.TargetInvocationException ex)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
            }
        }

        private static T Find<T>(Control root, string name) where T : Control
        {
            return Ui.Find<T>(root, c => c.Name == name);
        }

        [Fact]
        public void NewDocumentShowsTheNavigationGroupsAndTheFirstScreen()
        {
            // File New picks the model in SelectIndicatorForm and then runs CreateNewFromDefault; the
            // picker lists the program folder's templates (Application.StartupPath), which under the
            // test runner is the runner's folder, so the tests start at CreateNewFromDefault.
            NewDocument();
            var bar = Ui.Field<UltraExplorerBar>(Form, "m_explorerBarControl");
            Assert.Equal(new[] { "Indicator", "Scale", "Base Configuration", "Stream Formatting", "Ticket Formatting", "Setpoints" },
                bar.Groups.Select(g => g.Text));
            Assert.Equal(12, bar.Groups.SelectMany(g => g.Items).Count());
            Assert.Equal("IndicatorInfoControl", Module.UserInterfaceControl.GetType().Name);
            Assert.Equal("680", Find<Label>(Module.UserInterfaceControl, "lblModelName").Text);
        }

        [Fact]
        public void EveryScreenOpensFromTheNavigationBar()
        {
            NewDocument();
            var bar = Ui.Field<UltraExplorerBar>(Form, "m_explorerBarControl");
            var opened = bar.Groups.SelectMany(g => g.Items).ToList().Select(item => Open(item.Text).GetType().Name).ToArray();
            Assert.Equal(new[] { "IndicatorInfoControl", "AuditControl", "ScalesControl", "GeneralControl", "CommControl", "EthernetTcpControl",
                "DigIOControl", "AnalogControl", "StreamControl", "TktInfoControl", "TicketEditorControl", "SetpointsControl" }, opened);
        }

        [Fact]
        public void EveryScreenOpensFromGoTo()
        {
            NewDocument();
            MenuItem goTo = Ui.Field<MainMenu>(Form, "mnuMain").MenuItems.Cast<MenuItem>()
                .First(m => m.Text == "&Navigation").MenuItems.Cast<MenuItem>().First(m => m.Text == "Go To...");
            var pages = new System.Collections.Generic.List<string>();
            for (int page = 0; ; page++)
            {
                bool chosen = false;
                When("GoToForm", dialog =>
                {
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
                pages.Add(Module.UserInterfaceControl.GetType().Name);
            }
            Assert.Equal(new[] { "IndicatorInfoControl", "ScalesControl", "GeneralControl", "CommControl", "EthernetTcpControl", "DigIOControl",
                "AnalogControl", "StreamControl", "TktInfoControl", "TicketEditorControl", "SetpointsControl" }, pages);
        }

        [Fact]
        public void ScreensShowTheTemplateValuesAndKeepAnEdit()
        {
            NewDocument();
            Control scale = Open("Scale");
            TextBox capacity = Find<TextBox>(scale, "txtCapacity");
            Assert.Equal("10000", capacity.Text);
            Assert.False(Module.IsDirty);

            capacity.Text = "25000";
            Assert.True(Module.IsDirty);
            Assert.Equal(25000d, Module.Scale["SC.CAPACITY"].Value);
            Open("Comm Ports");
            Assert.Equal("25000", Find<TextBox>(Open("Scale"), "txtCapacity").Text);

            Control comm = Open("Comm Ports");
            Assert.Equal("9600", Find<ListBox>(comm, "baudRateList").Text);
        }

        [Fact]
        public void SaveAndOpenRoundTripTheConfiguration()
        {
            NewDocument();
            Module.Scale["SC.CAPACITY"].Value = 500d;
            Module.Setpoints.GetSetpoint(3)["SP.ALIAS"].Value = "FILL";
            string path = SaveAs("680.rev");

            string saved = File.ReadAllText(path);
            Assert.Contains("<ConfigHash value=", saved);
            Assert.Contains("SC.CAPACITY#1=500", saved);
            Assert.Contains("SP.ALIAS#3=FILL", saved);
            Assert.False(Module.IsDirty);
            Assert.Equal("Revolution 680.rev", Form.Text);

            Click("mnuFileClose_Click");
            When("DialogForm", dialog => Ui.AnswerFileDialog(dialog, path));
            Click("mnuFileOpen_Click");
            Assert.Equal(500d, Module.Scale["SC.CAPACITY"].Value);
            Assert.Equal("FILL", Module.Setpoints.GetSetpoint(3)["SP.ALIAS"].Value);
            // Loading names the setpoints whose alias is empty ("SP1", ...), as the 680 does.
            Assert.Equal("SP1", Module.Setpoints.GetSetpoint(1)["SP.ALIAS"].Value);
            Assert.Equal("Revolution 680.rev", Form.Text);
        }

        [Fact]
        public void OpenStopsAtAFileWhoseConfigurationWasChanged()
        {
            NewDocument();
            string path = SaveAs("changed.rev");
            File.WriteAllText(path, File.ReadAllText(path).Replace("SC.CAPACITY#1=10000", "SC.CAPACITY#1=99999"));
            Module.Scale["SC.CAPACITY"].Value = 7d;
            Assert.False(Module.Load(path));
            Assert.Equal(7d, Module.Scale["SC.CAPACITY"].Value);
        }

        [Fact]
        public void ImportReadsADumpFile()
        {
            NewDocument();
            string path = Path.Combine(m_folder, "dump.txt");
            File.WriteAllText(path, "SC.CAPACITY#1=1500\r\nEDP.BAUD#2=19200\r\nSETPOINT=2\r\nSP.KIND=GROSS\r\nSP.VALUE=12.5\r\nHARDWARE=010\r\n");
            When("DialogForm", dialog => Ui.AnswerFileDialog(dialog, path));
            Click("importMenuItem_Click");
            Assert.Equal(1500d, Module.Scale["SC.CAPACITY"].Value);
            Assert.Equal("19200", Module.CommPorts.GetCommPort("#2")["EDP.BAUD"].ToString());
            Assert.Equal("GROSS", ((EVTADOR.Revolution.rev680.v1.Base.SerialCommandList)Module.Setpoints.GetSetpoint(2)["SP.KIND"]).MachineValue);
            Assert.Equal(12.5d, Module.Setpoints.GetSetpoint(2)["SP.VALUE"].Value);
            Assert.Equal("010", Module.OptionCardHardware);
            Assert.True(Module.IsDirty);
        }

        [Fact]
        public void ConnectVerifiesThe680AndReadsItsVersionAndHardware()
        {
            using (var device = Device())
            {
                device.Seed(new[] { "HARDWARE=001" });
                NewDocument();
                Connect(device);
                Assert.Equal("680 1.00", Module.FirmwareRevision);
                Assert.Equal("001", Module.OptionCardHardware.Trim());
                Assert.Contains("HARDWARE", device.Commands);
            }
        }

        [Fact]
        public void GetConfigurationFillsTheScreensFromTheDump()
        {
            using (var device = Device())
            {
                device.Seed(new[] { "SC.CAPACITY#1=3000", "SC.PRI.UNITS#1=KG", "EDP.BAUD#1=38400", "WIRED.IPADDR=10.1.2.3", "SP.KIND#1=NET" });
                NewDocument();
                Open("Scale");
                Connect(device);
                // MainForm.Upload hands its connection to the module's Upload (its progress form's
                // byte count fails on 082's "X0N0Bytes" text, which has no argument {1}).
                Module.Upload(Form, Ui.Field<IIndicatorComm>(Form, "m_indicatorComm"), true);
                Assert.Contains("DUMPALL", device.Commands);
                Assert.Equal("3000", Find<TextBox>(Module.UserInterfaceControl, "txtCapacity").Text);
                Assert.Equal("Kilograms", Module.Scale["SC.PRI.UNITS"].ToString());
                Assert.Equal("38400", Find<ListBox>(Open("Comm Ports"), "baudRateList").Text);
                Assert.Equal("10.1.2.3", Module.EthernetTcp["WIRED.IPADDR"].ToString());
            }
        }

        [Fact]
        public void SendConfigurationSendsEveryParameterToTheIndicator()
        {
            using (var device = Device())
            {
                NewDocument();
                Module.Scale["SC.CAPACITY"].Value = 2500d;
                Module.CommPorts.GetCommPort("#3")["EDP.ADDRESS"].Value = 7;
                Module.Setpoints.GetSetpoint(20).ChangeSetpointKind("GROSS");
                Module.Setpoints.GetSetpoint(20)["SP.ALIAS"].Value = "LAST";
                Connect(device);
                When("DownloadForm", download =>
                {
                    foreach (CheckBox box in new[] { "chkStandard", "chkCalibration", "chkTicketFormats", "chkSetpoints" }.Select(n => Ui.Field<CheckBox>(download, n)))
                        box.Checked = true;
                    Ui.Press(download, "Begin");
                    Assert.Equal("Download Complete", Ui.Field<Label>(download, "lblSending").Text);
                    Ui.Press(download, "Close");
                });
                Click("mnuCommDownload_Click");

                string[] sent = device.Commands;
                // The configuration-mode check comes first, then every section.
                Assert.True(Array.IndexOf(sent, "KNIX") < Array.IndexOf(sent, "SC.CAPACITY#1=2500"), string.Join(",", sent.Take(8)));
                Assert.Equal("2500", device.GetValue("SC.CAPACITY#1"));
                Assert.Equal("7", device.GetValue("EDP.ADDRESS#3"));
                Assert.Equal("LAST", device.GetValue("SP.ALIAS#20"));
                Assert.Equal("GROSS", device.GetValue("SP.KIND#20"));
                Assert.Equal("9600", device.GetValue("EDP.BAUD#1"));
                Assert.Equal("OFF", device.GetValue("DIO.1#0"));
                Assert.Equal("CMD", device.GetValue("TCPS.INPUT"));
                Assert.Equal("NTEP", device.GetValue("REGULAT"));
                Assert.NotNull(device.GetValue("GFMT"));
                Assert.NotNull(device.GetValue("SC.WVAL#1"));
                Assert.Null(device.GetValue("WIRED.MACID"));
            }
        }

        [Fact]
        public void SendAndGetSectionWorkOnTheOpenScreen()
        {
            using (var device = Device())
            {
                NewDocument();
                Control comm = Open("Comm Ports");
                Connect(device);
                Module.CommPorts.GetCommPort("#1")["EDP.BAUD"].Value = "19200";
                Click("mnuCommDownloadSection_Click");
                Assert.Equal("19200", device.GetValue("EDP.BAUD#1"));
                Assert.Null(device.GetValue("SC.CAPACITY#1"));

                device.Seed(new[] { "EDP.BAUD#1=4800" });
                Click("mnuCommUploadSection_Click");
                Assert.Equal("4800", Module.CommPorts.GetCommPort("#1")["EDP.BAUD"].ToString());
            }
        }

        [Fact]
        public void SendSectionStopsWhenTheIndicatorIsInConfigurationMode()
        {
            using (var device = Device())
            {
                NewDocument();
                Open("Comm Ports");
                Connect(device);
                device.ModeCommands.Remove("KNIX");
                string message = null;
                When("MessageBoxForm", box => { message = box.Text; Ui.Press(box, "OK"); });
                Click("mnuCommDownloadSection_Click");
                Assert.NotNull(message);
                Assert.Null(device.GetValue("EDP.BAUD#1"));
            }
        }

        [Fact]
        public void PrintDataCoversTheDocumentAndTheSection()
        {
            NewDocument();
            var pc = new PrintController();
            string all = ((IChildPrint)Module).GetPrintData(pc);
            Assert.Contains("Capacity: 10000", all);
            Assert.Contains("Baud Rate: 9600", all);
            Assert.Contains("Setpoint Configuration", all);
            Assert.Contains("Ticket Configuration", all);
            string section = ((IChildPrint)Open("Comm Ports")).GetPrintData(pc);
            Assert.Contains("Baud Rate: 9600", section);
            Assert.DoesNotContain("Capacity:", section);
        }

        [Fact]
        public void ReloadDefaultsRestoresTheTemplateValues()
        {
            NewDocument();
            Control scale = Open("Scale");
            Module.Scale["SC.CAPACITY"].Value = 1d;
            Click("mnuEditReloadDefaults_Click");
            Assert.Equal(10000d, Module.Scale["SC.CAPACITY"].Value);
        }

        [Fact]
        public void ScaleWizardWritesCapacityFormatAndUnits()
        {
            NewDocument();
            Open("Scale");
            When("ScaleWizardForm", wizard =>
            {
                Button next = Ui.Field<Button>(wizard, "btnNext");
                for (int i = 0; i < 6 && wizard.Visible; i++)
                    next.PerformClick();
            });
            Click("mnuToolsScaleWizard_Click");
            Assert.Equal(120000d, Module.Scale["SC.CAPACITY"].Value);
            Assert.Equal("8888820", Module.Scale["SC.PRI.FMT"].ToString()); // count by 20
            Assert.Equal("Pounds", Module.Scale["SC.PRI.UNITS"].ToString());
        }

        [Fact]
        public void BatchWizardBuildsSetpoints()
        {
            NewDocument();
            Open("Setpoint Definition");
            When("BatchingWizardForm", wizard =>
            {
                Button next = Ui.Field<Button>(wizard, "btnNext");
                for (int i = 0; i < 10 && wizard.Visible; i++)
                    next.PerformClick();
            });
            // The wizard ends with "The newly created setpoints require digital I/O, and target
            // weight configuration."
            When("MessageBoxForm", box => Ui.Press(box, "OK"));
            Click("mnuToolsBatchWizard_Click");
            Assert.NotEqual("OFF", ((EVTADOR.Revolution.rev680.v1.Base.SerialCommandList)Module.Setpoints.GetSetpoint(1)["SP.KIND"]).MachineValue);
            Assert.True(Module.IsDirty);
        }

        [Fact]
        public void CalibrationWizardOpensOnTheScaleForTheConnection()
        {
            using (var device = Device())
            {
                NewDocument();
                Open("Scale");
                Connect(device);
                bool shown = false;
                When("CalibrationWizardForm", wizard => { shown = true; Ui.Press(wizard, "Cancel"); });
                Click("mnuToolsCalWizard_Click");
                Assert.True(shown);
            }
        }

        [Fact]
        public void ParametersKeepToTheTemplatesRangeAndValueList()
        {
            NewDocument();
            var port = Module.CommPorts.GetCommPort("#3");
            port["EDP.ADDRESS"].Value = 255;
            Assert.Throws<ArgumentOutOfRangeException>(() => port["EDP.ADDRESS"].Value = 256);
            Assert.Equal(255, port["EDP.ADDRESS"].Value);

            var baud = (EVTADOR.Revolution.rev680.v1.Base.SerialCommandList)port["EDP.BAUD"];
            Assert.Equal(new[] { "1200", "2400", "4800", "9600", "19200", "38400", "57600", "115200" }, baud.ParameterList.HumanReadableArray);
            Assert.Throws<ArgumentException>(() => baud.Value = "300");
            var units = (EVTADOR.Revolution.rev680.v1.Base.SerialCommandList)Module.Scale["SC.PRI.UNITS"];
            units.Value = "Kilograms";
            Assert.Equal("KG", units.MachineValue);
            units.Value = "LB";
            Assert.Equal("Pounds", units.ToString());

            Assert.Throws<ArgumentOutOfRangeException>(() => Module.Scale["SC.ZRANGE"].Value = 100.5);
            Assert.Throws<ArgumentOutOfRangeException>(() => Module.Setpoints.GetSetpoint(1)["SP.ALIAS"].Value = "TOOLONGNAME");
        }

        [Fact]
        public void EditsMarkTheSectionDirtyUntilSaved()
        {
            NewDocument();
            Module.GeneralFeatures["UID"].Value = "1";
            Assert.False(Module.IsDirty);
            Module.GeneralFeatures["UID"].Value = "42";
            Assert.True(Module.GeneralFeatures.IsDirty);
            Assert.True(Module.IsDirty);
            SaveAs("dirty.rev");
            Assert.False(Module.GeneralFeatures.IsDirty);
            Assert.False(Module.IsDirty);
            Module.Setpoints.GetSetpoint(5)["SP.VALUE"].Value = 10d;
            Assert.True(Module.Setpoints.IsDirty);
        }

        [Fact]
        public void ADumpLoadsEachSectionUnderItsNameAndSuffix()
        {
            NewDocument();
            string path = Path.Combine(m_folder, "dump.txt");
            File.WriteAllText(path, "UID=7\r\nUSB.INPUT=STRIND\r\nDIO.2#0=TARE\r\nSTRM.FORMAT#1=CUSTOM\r\nALG.MODE#1=NET\r\n" +
                "SETPOINT=4\r\nSP.TRIP=LOWER\r\nHARDWARE=000\r\nTCPS.PORT=10002\r\nGFMT=<G><NL>\r\n");
            Assert.True(Module.Import(path));
            Assert.Equal("7", Module.GeneralFeatures["UID"].ToString());
            Assert.Equal("Industrial Stream", Module.CommPorts.GetCommPort("#4")["USB.INPUT"].ToString());
            Assert.Equal("Tare", Module.DigitalIo["DIO.2#0"].ToString());
            Assert.Equal("Net", Module.AnalogOutputs.GetChild("#1")["ALG.MODE"].ToString());
            Assert.Equal("Lower", Module.Setpoints.GetSetpoint(4)["SP.TRIP"].ToString());
            Assert.Equal(10002, Module.EthernetTcp["TCPS.PORT"].Value);
            Assert.Contains("GFMT=<G><NL>", Module.Tickets.Save());
        }

        [Fact]
        public void ASectionSendsItsSettingsAsNameEqualsValueLines()
        {
            using (var device = Device())
            {
                NewDocument();
                Connect(device);
                var comm = Ui.Field<IIndicatorComm>(Form, "m_indicatorComm");
                Assert.True(Module.CommPorts.GetCommPort("#4").SendToIndicator(comm, failed => true));
                Assert.Equal(new[] { "USB.INPUT=CMD", "USB.LINETERM=CR/LF", "USB.ECHO=ON", "USB.RESPONSE=ON", "USB.EOLDLY=0" },
                    device.Commands.Where(c => c.Contains("=")).ToArray());
                // A read-only setting is reported by the indicator and never sent.
                Assert.True(Module.EthernetTcp.SendToIndicator(comm, failed => true));
                Assert.DoesNotContain(device.Commands, c => c.StartsWith("WIRED.MACID"));
                device.Refuse = true;
                string refused = null;
                Assert.False(Module.GeneralFeatures.SendToIndicator(comm, failed => { refused = failed; return true; }));
                Assert.Equal("UID=1", refused);
            }
        }

        private class PrintController : IPrintController
        {
            public string SectionToken { get { return ""; } }
            public string ElementToken { get { return ""; } }
        }
    }
}
