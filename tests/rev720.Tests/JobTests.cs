using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using EVTADOR.Revolution.rev720.Base;
using EVTADOR.Revolution.rev720.Scale;
using IndicatorStandIn;
using Revolution.Testing;
using Xunit;
using Rev720 = EVTADOR.Revolution.rev720.Indicator;

namespace rev720.Tests
{
    /// <summary>
    /// The module's jobs, each run through Revolution's own menu handlers with MainForm open under
    /// Xvfb and the module loaded from the program folder; the indicator is the stand-in.
    /// </summary>
    [Collection("Revolution")]
    public class JobTests : IDisposable
    {
        internal const string Dll = "rev720.dll";
        private readonly RevolutionApp m_revolution = new RevolutionApp(Dll);
        private readonly string m_folder = Path.Combine(RevolutionApp.TestsFolder, "rev720-" + Path.GetRandomFileName());

        public JobTests()
        {
            Directory.CreateDirectory(m_folder);
        }

        public void Dispose()
        {
            m_revolution.Dispose();
            Directory.Delete(m_folder, true);
        }

        private StandInDevice Connect(StandInDevice device)
        {
            device.Version = "720 1.00";
            m_revolution.Connect(device);
            return device;
        }

        /// <summary>
        /// File, New: the model picker reads the template's header in the program folder, lists the
        /// 720 when its ChildDLL is there, and OK loads it with its navigation and first screen; the
        /// module adds no toolbar buttons.
        /// </summary>
        [Fact]
        public void FileNewListsThe720InThePickerAndLoadsItsNavigationAndFirstScreen()
        {
            var template = new System.Xml.XmlDocument();
            template.Load(Path.Combine(RevolutionApp.ProgramFolder, "720std.xml"));
            using (var picker = (Form)Activator.CreateInstance(m_revolution.Form.GetType().Assembly.GetType("EVTADOR.Revolution.SelectIndicatorForm")))
            {
                Func<string, string, string> read = (path, attribute) => (string)Ui.Call(picker, "ExtractXMLValue", template, path, attribute);
                Assert.Equal(new[] { "720", "720", "1.00", "VERSION", "720", Dll },
                             new[] { read("//Revolution/ModelNbr", "Number"), read("//Revolution/ModelName", "Name"), read("//Revolution/ModelRev", "Version"),
                                     read("//Revolution/VerifyCommand", "Value"), read("//Revolution/VerifyPattern", "Value"), read("//Revolution/ChildDLL", "Name") });
            }

            var module = m_revolution.NewDocument<Rev720>();

            Assert.Equal("720", module.IndicatorName);
            Assert.Equal(new[] { "Indicator", "Scale", "Base Configuration", "Stream Formatting", "Ticket Formatting" },
                         m_revolution.ExplorerBar.Groups.Select(g => g.Text).ToArray());
            Assert.Equal("IndicatorInfoControl", m_revolution.Screen.GetType().Name);
            Assert.Equal("Go To...", m_revolution.NavigationMenu.MenuItems[0].Text);
            Assert.Empty(m_revolution.ModuleButtons);
        }

        /// <summary>Each screen: its navigation item, its Go To entry and its class.</summary>
        private static readonly string[][] SCREENS =
        {
            new[] { "Indicator Info", "Indicator Info", "IndicatorInfoControl" }, new[] { "Scale", "Scale", "ScalesControl" },
            new[] { "Program", "Program", "GeneralControl" }, new[] { "Comm Ports", "Comm Ports", "CommControl" },
            new[] { "Digital I/O", "Digital Inputs", "DigIOControl" }, new[] { "Analog Outputs", "Analog Outputs", "AnalogControl" },
            new[] { "Stream Editor", "Stream Editor", "StreamControl" }, new[] { "Ticket Information", "Ticket Information", "TktInfoControl" },
            new[] { "Ticket Editor", "Ticket Editor", "TicketEditorControl" },
        };

        /// <summary>Every navigation item opens its screen, and Navigation, Go To opens the same one.</summary>
        [Fact]
        public void EveryScreenOpensFromTheNavigationAndFromGoTo()
        {
            m_revolution.NewDocument<Rev720>();
            Assert.Equal(SCREENS.Select(s => s[0]), m_revolution.NavigationItems.Select(i => i.Text));
            foreach (string[] screen in SCREENS)
            {
                Assert.Equal(screen[2], m_revolution.Open(screen[0]).GetType().Name);
                Assert.Same(m_revolution.Screen, m_revolution.Form.Controls.Find("ChildControl", true).Single());
                m_revolution.Open(screen == SCREENS[0] ? "Scale" : "Indicator Info");
                Assert.Equal(screen[2], m_revolution.GoTo(screen[1]).GetType().Name);
            }
            Assert.Empty(m_revolution.Messages);
        }

        /// <summary>
        /// The screens show the template's values; an edit is kept when the screen is left and
        /// opened again, and the document counts as changed.
        /// </summary>
        [Fact]
        public void TheScreensShowTheTemplatesValuesAndKeepAnEdit()
        {
            var module = m_revolution.NewDocument<Rev720>();
            Assert.Equal("720", Ui.Find<ListView>(m_revolution.Screen, l => true).Items[0].SubItems[1].Text);
            Assert.Contains("Scale #1 [None]", Ui.Find<ListView>(m_revolution.Open("Scale"), "itemsList").Items.Cast<ListViewItem>().Select(i => i.Text));
            Assert.Equal("9600", Ui.Find<ListBox>(m_revolution.Open("Comm Ports"), "baudRateList").Text);
            Assert.Equal("Off", Ui.Find<ComboBox>(m_revolution.Open("Digital I/O"), "onboardCombo0").Text);
            Assert.Equal("<2><P><W7.><U><M><S><CR><LF>", Ui.Find<TextBox>(m_revolution.Open("Stream Editor"), "txtFormat").Text);
            Assert.Equal("NTEP", Ui.Find<DataGridView>(m_revolution.Open("Program"), d => true).Rows.Cast<DataGridViewRow>()
                                   .Single(r => (string)r.Cells[0].Value == "REGULAT").Cells[1].Value);
            Control screen = m_revolution.Open("Analog Outputs");
            Assert.Equal("10000", Ui.Find<TextBox>(screen, "txtMax").Text);
            Assert.False(module.IsDirty);

            Ui.Find<TextBox>(screen, "txtMax").Text = "5000";
            Ui.Choose(screen, "lstSource", "Scale #2");
            Assert.True(module.IsDirty);

            m_revolution.Open("Scale");
            screen = m_revolution.Open("Analog Outputs");
            Assert.Equal("5000", Ui.Find<TextBox>(screen, "txtMax").Text);
            Assert.Equal("Scale #2", Ui.Find<ListBox>(screen, "lstSource").Text);
            Assert.Equal("5000", module.AnalogOut["ALG.MAX#2"].MachineValue);
            Assert.Equal("SCALE2", ((SerialCommandList)module.AnalogOut["ALG.SOURCE#2"]).MachineValue);
        }

        /// <summary>
        /// Save As writes the setup with its ConfigHash; Open reads it back unchanged, and a file
        /// whose Config text was changed is refused; Import takes another file's values.
        /// </summary>
        [Fact]
        public void SaveAndOpenRoundTripTheSetupAndImportTakesAnotherFilesValues()
        {
            var module = m_revolution.NewDocument<Rev720>();
            module.GeneralFeatures[EVTADOR.Revolution.rev720.General.GeneralData.COMPANY_NAME].Value = "Acme Feed";
            module.Scales.GetScaleData("#1")["SC.ALIAS"].Value = "Hopper";
            module.CommPorts.GetCommPort("#7")["EDP.BAUD"].Value = "19200";
            string path = m_revolution.SaveAs(Path.Combine(m_folder, "setup.rev"));

            string saved = File.ReadAllText(path);
            Assert.Contains("<ChildAssembly value=\"rev720.dll\"", saved);
            Assert.Contains("<ConfigHash value=", saved);
            Assert.Contains("CONTACT.COMPANY=Acme Feed", saved);
            Assert.Contains("EDP.BAUD#7=19200", saved);
            Assert.False(module.IsDirty);
            Assert.Equal("Revolution setup.rev", m_revolution.Form.Text.Replace(" - ", " "));

            m_revolution.Click("mnuFileClose_Click");
            Assert.Null(m_revolution.Indicator);
            m_revolution.OpenFile(path);
            module = (Rev720)m_revolution.Indicator;
            Assert.Equal("Acme Feed", module.GeneralFeatures[EVTADOR.Revolution.rev720.General.GeneralData.COMPANY_NAME].ToString());
            Assert.Equal("Hopper", module.Scales.GetScaleData("#1")["SC.ALIAS"].ToString());
            Assert.Equal("19200", module.CommPorts.GetCommPort("#7")["EDP.BAUD"].MachineValue);
            Assert.False(module.IsDirty);

            string tampered = Path.Combine(m_folder, "tampered.rev");
            File.WriteAllText(tampered, saved.Replace("EDP.BAUD#7=19200", "EDP.BAUD#7=38400"));
            var errors = new System.Collections.Generic.List<LoadErrors>();
            ((IIndicator)module).LoadError += (s, e) => { errors.Add(e.ErrorType); e.Continue = false; };
            Assert.False(module.Load(tampered));
            Assert.Equal(new[] { LoadErrors.HashValue }, errors.ToArray());

            m_revolution.Click("mnuFileClose_Click");
            m_revolution.NewDocument<Rev720>();
            m_revolution.ImportFile(path);
            module = (Rev720)m_revolution.Indicator;
            Assert.Equal("19200", module.CommPorts.GetCommPort("#7")["EDP.BAUD"].MachineValue);
            Assert.Equal("Hopper", module.Scales.GetScaleData("#1")["SC.ALIAS"].ToString());
            Assert.True(module.IsDirty);
            Assert.Empty(m_revolution.Messages);
        }

        /// <summary>
        /// Connect verifies the indicator and reads its firmware (VERSION); the configuration-mode
        /// check (KNIX) lets a section through when the indicator takes KNIX and stops it when the
        /// indicator refuses it.
        /// </summary>
        [Fact]
        public void ConnectVerifiesTheIndicatorAndTheConfigModeCheckGuardsASend()
        {
            using (var device = new StandInDevice())
            {
                var module = m_revolution.NewDocument<Rev720>();
                module.AnalogOut["ALG.MAX#2"].Value = "5000";
                Connect(device);
                Assert.Equal("720 1.00", module.FirmwareRevision);
                device.Seed(new[] { "HARDWARE=0,4,0,0" });

                m_revolution.Open("Analog Outputs");
                device.ModeCommands.Remove("KNIX");
                Assert.True(((IIndicator)module).IsInConfigMode(m_revolution.Comm));
                m_revolution.Click("mnuCommDownloadSection_Click");
                Assert.Null(device.GetValue("ALG.MAX#2"));
                Assert.NotEmpty(m_revolution.Messages);

                device.ModeCommands.Add("KNIX");
                Assert.False(((IIndicator)module).IsInConfigMode(m_revolution.Comm));
                m_revolution.Click("mnuCommDownloadSection_Click");
                Assert.Equal("5000", device.GetValue("ALG.MAX#2"));
            }
        }

        /// <summary>Get configuration: the indicator's DUMPALL fills the setup and the open screen shows it.</summary>
        [Fact]
        public void GetConfigurationLoadsTheIndicatorsDumpIntoTheScreens()
        {
            using (var device = new StandInDevice())
            {
                var module = m_revolution.NewDocument<Rev720>();
                Connect(device);
                device.Seed(new[] { "EDP.BAUD#2=19200", "SC.SRC#1=A,1", "SC.GRADS#1=5000", "CONTACT.COMPANY=Acme Feed", "ALG.MAX#2=2500", "GFMT.FMT=GROSS<G><NL>" });
                m_revolution.Open("Comm Ports");
                Ui.Find<ListView>(m_revolution.Screen, "lvwPorts").Items[1].Selected = true;

                m_revolution.Click("mnuCommUpload_Click");

                Assert.True(m_revolution.Messages.Count == 0, string.Join(" | ", m_revolution.Messages));
                Assert.Equal("19200", module.CommPorts.GetCommPort("#2")["EDP.BAUD"].MachineValue);
                Assert.Equal(ScaleData.ScaleOperatingType.LoadCell, module.Scales.GetScaleData("#1").ScaleType);
                Assert.Equal("5000", module.Scales.GetScaleData("#1")["SC.GRADS"].MachineValue);
                Assert.Equal("Acme Feed", module.GeneralFeatures[EVTADOR.Revolution.rev720.General.GeneralData.COMPANY_NAME].ToString());
                Assert.Equal("GROSS<G><NL>", module.Tickets.GetTicket("Gross Format").Format);
                Assert.Equal("720 1.00", module.FirmwareRevision);
                Assert.False(module.IsDirty);
                Assert.Equal("2500", Ui.Find<TextBox>(m_revolution.Open("Analog Outputs"), "txtMax").Text);
            }
        }

        /// <summary>
        /// Send configuration: the download form sends every setting of the chosen sections, then
        /// the module's closing commands (the reset of each junction box on a cyleDex port).
        /// </summary>
        [Fact]
        public void SendConfigurationSendsEverySettingThenTheClosingCommands()
        {
            using (var device = new StandInDevice())
            {
                var module = m_revolution.NewDocument<Rev720>();
                module.GeneralFeatures[EVTADOR.Revolution.rev720.General.GeneralData.COMPANY_NAME].Value = "Acme Feed";
                module.CommPorts.GetCommPort("#3")["EDP.INPUT"].Value = "cyleDex";
                module.Scales.GetScaleData("#2").ScaleType = ScaleData.ScaleOperatingType.LoadCell;
                module.Scales.GetScaleData("#2").AddScaleComponent(1);
                module.Scales.GetScaleData("#2")["SC.ALIAS"].Value = "Hopper";
                Connect(device);
                device.Seed(new[] { "HARDWARE=0,4,0,0" });
                device.ModeCommands.Add("SJ.DOWNLOAD*");

                Ui.WhenShown("DownloadForm", form =>
                {
                    foreach (string section in new[] { "chkStandard", "chkTicketFormats", "chkCalibration" })
                        Ui.Field<CheckBox>(form, section).Checked = true;
                    Ui.Call(form, "btnBegin_Click", null, EventArgs.Empty);
                    Assert.Equal("Download Complete", Ui.Field<Label>(form, "lblSending").Text);
                    Ui.Call(form, "btnClose_Click", null, EventArgs.Empty);
                });
                m_revolution.Click("mnuCommDownload_Click");

                Assert.Equal("Acme Feed", device.GetValue("CONTACT.COMPANY"));
                Assert.Equal("A,1", device.GetValue("SC.SRC#2"));
                Assert.Equal("Hopper", device.GetValue("SC.ALIAS#2"));
                Assert.Equal("9600", device.GetValue("EDP.BAUD#4"));
                Assert.Equal("OFF", device.GetValue("DIO#4"));
                Assert.Equal("10000", device.GetValue("ALG.MAX#2"));
                Assert.Equal("PORT1", device.GetValue("GFMT.PORT"));
                Assert.Equal("808000", device.GetValue("SC.LC.CW#2"));
                Assert.NotNull(device.GetValue("SJ#PORT3.SC1.NCELLS"));
                string[] sent = device.Commands;
                Assert.Equal("SJ.DOWNLOAD#3", sent.Last());
                Assert.True(m_revolution.Messages.Count == 0, string.Join(" | ", m_revolution.Messages));
            }
        }

        /// <summary>Send Section and Get Section move just the open screen's settings.</summary>
        [Fact]
        public void SendAndGetSectionMoveTheOpenScreensSettings()
        {
            using (var device = new StandInDevice())
            {
                var module = m_revolution.NewDocument<Rev720>();
                module.DigitalIO["DIO#2"].Value = "Print";
                module.GeneralFeatures[EVTADOR.Revolution.rev720.General.GeneralData.COMPANY_NAME].Value = "Acme Feed";
                Connect(device);
                m_revolution.Open("Digital I/O");

                m_revolution.Click("mnuCommDownloadSection_Click");
                Assert.Equal("PRINT", device.GetValue("DIO#2"));
                Assert.Null(device.GetValue("CONTACT.COMPANY"));

                device.Seed(new[] { "DIO#3=TARE" });
                m_revolution.Click("mnuCommUploadSection_Click");
                Assert.Equal("Tare", Ui.Find<ComboBox>(m_revolution.Screen, "onboardCombo2").Text);
                Assert.Equal("TARE", ((SerialCommandList)module.DigitalIO["DIO#3"]).MachineValue);
            }
        }

        /// <summary>
        /// Print covers every section of the setup, Print Section the screen shown, as the printing
        /// library's page renderer asks them for their text.
        /// </summary>
        [Fact]
        public void PrintCoversTheSetupAndPrintSectionTheScreenShown()
        {
            var module = m_revolution.NewDocument<Rev720>();
            module.Scales.GetScaleData("#1")["SC.GRADS"].Value = "4321";
            IPrintController pc = RevolutionApp.PrintDocumentOf((IChildPrint)module);

            string all = ((IChildPrint)module).GetPrintData(pc);
            Assert.Contains("Graduations: 4321", all);
            foreach (string heading in new[] { "Scales Configuration", "Features", "Industrial Regulatory Mode Settings", "Digital I/O", "Analog Output",
                                               "Comm Port Configuration", "cyleDex Junction Box Configuration", "Gross Format" })
                Assert.Contains(heading, all);

            string section = ((IChildPrint)m_revolution.Open("Comm Ports")).GetPrintData(pc);
            Assert.Contains("Baud Rate", section);
            Assert.DoesNotContain("Graduations", section);
        }

        /// <summary>Edit, Reload Defaults puts the screen's settings back to the template's defaults.</summary>
        [Fact]
        public void ReloadDefaultsRestoresTheTemplatesValues()
        {
            var module = m_revolution.NewDocument<Rev720>();
            Control screen = m_revolution.Open("Analog Outputs");
            Ui.Find<TextBox>(screen, "txtMax").Text = "5000";
            Ui.Call(m_revolution.Form, "SetEditMenuState", null, EventArgs.Empty);
            Assert.True(Ui.Field<MenuItem>(m_revolution.Form, "mnuEditReloadDefaults").Enabled);

            m_revolution.Click("mnuEditReloadDefaults_Click");

            Assert.Equal("10000", module.AnalogOut["ALG.MAX#2"].MachineValue);
            Assert.Equal("10000", Ui.Find<TextBox>(m_revolution.Screen, "txtMax").Text);
        }

        /// <summary>Edit, Copy and Paste move text between the screen's boxes, and the pasted text is the setting's.</summary>
        [Fact]
        public void EditCopyAndPasteMoveTextBetweenTheScreensBoxes()
        {
            var module = m_revolution.NewDocument<Rev720>();
            var screen = (ContainerControl)m_revolution.Open("Analog Outputs");
            TextBox from = Ui.Find<TextBox>(screen, "txtMax"), to = Ui.Find<TextBox>(screen, "txtMin");
            screen.ActiveControl = from;
            from.SelectAll();
            m_revolution.Click("mnuEditCopy_Click");

            screen.ActiveControl = to;
            to.SelectAll();
            m_revolution.Click("mnuEditPaste_Click");

            Assert.Equal("10000", to.Text);
            Assert.Equal("10000", module.AnalogOut["ALG.MIN#2"].MachineValue);
        }

        /// <summary>
        /// Tools, Scale Wizard stores the basic settings of the scale chosen on the Scale screen;
        /// Tools, Calibration Wizard zeroes and spans it on the indicator and keeps its counts.
        /// </summary>
        [Fact]
        public void TheScaleAndCalibrationWizardsRunFromTheToolsMenu()
        {
            using (var device = new StandInDevice())
            {
                var module = m_revolution.NewDocument<Rev720>();
                ScaleData scale = module.Scales.GetScaleData("#1");
                scale.ScaleType = ScaleData.ScaleOperatingType.LoadCell;
                scale.AddScaleComponent(1);
                Connect(device);
                device.ModeCommands.Add("SC.WZERO*");
                device.ModeCommands.Add("SC.WSPAN*");
                device.Seed(new[] { "SC.LC.CD#1=8000", "SC.LC.CW#1=80000", "SC.LC.CZ#1=8000" });
                device.Seed(Enumerable.Range(1, 5).SelectMany(i => new[] { $"SC.WLIN.F{i}#1=0", $"SC.WLIN.V{i}#1=0" }));
                Control screen = m_revolution.Open("Scale");
                Ui.Find<ListView>(screen, "itemsList").Items.Cast<ListViewItem>().Single(i => (string)i.Tag == "#1").Selected = true;

                Ui.WhenShown("ScaleWizardForm", wizard =>
                {
                    Ui.Find<TextBox>(wizard, t => t.Name == "SC.GRADS").Text = "5000";
                    Ui.Press(wizard, "Finish");
                });
                m_revolution.Click("mnuToolsScaleWizard_Click");
                Assert.Equal("5000", scale["SC.GRADS"].MachineValue);
                Assert.Equal("5000", Ui.Find<TextBox>(m_revolution.Screen, "txtGraduations").Text);

                Ui.WhenShown("CalibrationWizardForm", wizard =>
                {
                    Ui.Press(wizard, "Next >");
                    Ui.Press(wizard, "Next >");
                    Ui.Find<TextBox>(wizard, "txtTestWeight").Text = "100";
                    Ui.Press(wizard, "Next >");
                    Ui.Press(wizard, "Click to Calibrate Zero");
                    Ui.Press(wizard, "Next >");
                    Ui.Press(wizard, "Click to Calibrate Span");
                    Ui.Press(wizard, "Next >");
                    Ui.Press(wizard, "Finish");
                });
                m_revolution.Click("mnuToolsCalWizard_Click");
                Assert.Equal(new[] { "SC.WZERO#1", "SC.WVAL#1=100", "SC.WSPAN#1" }, device.Commands.Where(c => c.StartsWith("SC.WZERO") || c.StartsWith("SC.WVAL#1=") || c.StartsWith("SC.WSPAN")));
                Assert.Equal("80000", scale["SC.LC.CW"].MachineValue);
                Assert.Equal("100", scale["SC.WVAL"].MachineValue);
                Assert.Equal("80000", Ui.Find<TextBox>(m_revolution.Screen, "wSpan").Text);
            }
        }
    }
}
