using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EVTADOR.Revolution.Interfaces;
using IndicatorStandIn;
using Revolution.Testing;
using Xunit;
using Rev882d = EVTADOR.Revolution.rev882d.v1.Indicator;

namespace rev882d.Tests
{
    /// <summary>
    /// The module's jobs, each run through Revolution's own menu handlers with MainForm open under
    /// Xvfb and the module loaded from the program folder; the indicator is the stand-in.
    /// </summary>
    [Collection("Revolution")]
    public class JobTests : IDisposable
    {
        internal const string Dll = "rev882d.v1.dll";
        private readonly RevolutionApp m_revolution = new RevolutionApp(Dll);
        private readonly string m_folder = Path.Combine(Path.GetTempPath(), "rev882d-" + Path.GetRandomFileName());

        public JobTests()
        {
            Directory.CreateDirectory(m_folder);
        }

        public void Dispose()
        {
            m_revolution.Dispose();
            Directory.Delete(m_folder, true);
        }

        /// <summary>
        /// File, New: the model picker reads each template's header in the program folder (as
        /// SelectIndicatorForm.LoadIndicators does), lists the model when its ChildDLL is there,
        /// and OK loads it with its navigation and first screen.
        /// </summary>
        [Fact]
        public void FileNewListsThe882DInThePickerAndLoadsItsNavigationAndFirstScreen()
        {
            var template = new System.Xml.XmlDocument();
            template.Load(Path.Combine(RevolutionApp.ProgramFolder, "882d.v1.xml"));
            using (var picker = (Form)Activator.CreateInstance(m_revolution.Form.GetType().Assembly.GetType("EVTADOR.Revolution.SelectIndicatorForm")))
            {
                Func<string, string, string> read = (path, attribute) => (string)Ui.Call(picker, "ExtractXMLValue", template, path, attribute);
                Assert.Equal(new[] { "882", "882D", "1.00", "VERSION", "882D", Dll },
                             new[] { read("//Revolution/ModelNbr", "Number"), read("//Revolution/ModelName", "Name"), read("//Revolution/ModelRev", "Version"),
                                     read("//Revolution/VerifyCommand", "Value"), read("//Revolution/VerifyPattern", "Value"), read("//Revolution/ChildDLL", "Name") });
                Assert.True(File.Exists(Path.Combine(RevolutionApp.ProgramFolder, read("//Revolution/ChildDLL", "Name"))));
            }

            var module = m_revolution.NewDocument<Rev882d>();

            Assert.Equal("882D", module.IndicatorName);
            Assert.Equal(new[] { "Indicator", "Scale", "Base Configuration", "Stream Formatting", "Ticket Formatting", "Setpoints", "Databases" },
                         m_revolution.ExplorerBar.Groups.Select(g => g.Text).ToArray());
            Assert.Equal("IndicatorInfoControl", m_revolution.Screen.GetType().Name);
            Assert.Contains(m_revolution.Form.Menu.MenuItems.Cast<MenuItem>(), menu => menu.Text == "&Navigation");
        }

        private static readonly string[][] SCREENS =
        {
            new[] { "Hardware", "HardwareControl" }, new[] { "Audit Trail Info", "AuditControl" }, new[] { "FW Version Info", "VersionsControl" },
            new[] { "Scale", "ScalesControl" }, new[] { "Features", "GeneralControl" }, new[] { "Comm Ports", "CommControl" },
            new[] { "Ethernet TCP", "EthernetTcpControl" }, new[] { "Digital I/O", "DigIoControl" }, new[] { "Analog Outputs", "AnalogControl" },
            new[] { "Fieldbus", "FieldbusControl" }, new[] { "Stream Editor", "StreamControl" }, new[] { "Ticket Information", "TktInfoControl" },
            new[] { "Ticket Editor", "TicketEditorControl" }, new[] { "Setpoint Definition", "SetpointsControl" },
            new[] { "Database Schema", "DatabaseSchemaControl" }, new[] { "Data Editor", "DatabaseDataControl" }, new[] { "Indicator Info", "IndicatorInfoControl" },
        };

        /// <summary>
        /// Every navigation item opens its screen; the Navigation menu's entries open the same
        /// ones, and its Go To dialog opens the one it lists.
        /// </summary>
        [Fact]
        public void EveryScreenOpensFromTheNavigationAndFromTheNavigationMenu()
        {
            m_revolution.NewDocument<Rev882d>();
            var entries = m_revolution.NavigationMenu.MenuItems.Cast<MenuItem>().Where(e => e.Tag is Enum).ToArray();
            foreach (string[] pair in SCREENS)
            {
                Assert.Equal(pair[1], m_revolution.Open(pair[0]).GetType().Name);
                Assert.Same(m_revolution.Screen, m_revolution.Form.Controls.Find("ChildControl", true).Single());
            }
            foreach (MenuItem entry in entries)
            {
                m_revolution.Open("Hardware");
                entry.PerformClick();
                Assert.Equal(SCREENS.First(p => p[0] == entry.Text || (p[0] == "Ticket Information" && entry.Text == "Ticket Formatting")
                                                || (p[0] == "Scale" && entry.Text == "Scale"))[1], m_revolution.Screen.GetType().Name);
            }
            m_revolution.Open("Hardware");
            Assert.Equal("IndicatorInfoControl", m_revolution.GoTo("Indicator Info").GetType().Name);
        }

        private StandInDevice Connect(StandInDevice device)
        {
            device.Version = "882D 2.05.00";
            device.Seed(new[] { "HARDWARE=000,032,153" });
            m_revolution.Connect(device);
            return device;
        }

        /// <summary>An edit on a screen is kept when the screen is left and opened again, and the document counts as changed.</summary>
        [Fact]
        public void AnEditOnAScreenIsKeptAndMarksTheDocumentChanged()
        {
            var module = m_revolution.NewDocument<Rev882d>();
            Assert.False(module.IsDirty);

            Control screen = m_revolution.Open("Scale");
            Assert.Equal("100", Ui.Field<TextBox>(screen, "beltLengthTextBox").Text);
            Ui.Field<TextBox>(screen, "beltLengthTextBox").Text = "250";
            Assert.True(module.IsDirty);

            m_revolution.Open("Features");
            screen = m_revolution.Open("Scale");
            Assert.Equal("250", Ui.Field<TextBox>(screen, "beltLengthTextBox").Text);
            Assert.Equal("250", module.Scale["SC.BELTLENGTH"].ToString());
        }

        /// <summary>
        /// Save As writes the setup with its ConfigHash; Open reads it back unchanged, and a file
        /// whose Config text was changed is refused; Import takes another file's values.
        /// </summary>
        [Fact]
        public void SaveAndOpenRoundTripTheSetupAndImportTakesAnotherFilesValues()
        {
            var module = m_revolution.NewDocument<Rev882d>();
            module.Scale["SC.BELTLENGTH"].Value = 250.0;
            module.Setpoints.GetSetpoint(2).ChangeSetpointKind("RATE");
            module.Database.Single().AddTable();
            string path = m_revolution.SaveAs(Path.Combine(m_folder, "setup.rev"));

            string saved = File.ReadAllText(path);
            Assert.Contains("<ChildAssembly value=\"rev882d.v1.dll\"", saved);
            Assert.Contains("<ConfigHash value=", saved);
            Assert.Contains("SC.BELTLENGTH#1=250", saved);
            Assert.Contains("DB.SCHEMA.2#0=1000,0", saved);
            Assert.False(module.IsDirty);
            Assert.Equal("Revolution setup.rev", m_revolution.Form.Text);

            m_revolution.Click("mnuFileClose_Click");
            Assert.Null(m_revolution.Indicator);
            m_revolution.OpenFile(path);
            module = (Rev882d)m_revolution.Indicator;
            Assert.Equal("250", module.Scale["SC.BELTLENGTH"].ToString());
            Assert.Equal("Rate", module.Setpoints.GetSetpoint(2)["SP.KIND"].ToString());
            Assert.Equal("Table2", module.Database.Single().Cast<EVTADOR.Revolution.rev882d.v1.Database.Table>().Single().TableName);
            Assert.False(module.IsDirty);

            string tampered = Path.Combine(m_folder, "tampered.rev");
            File.WriteAllText(tampered, saved.Replace("SC.BELTLENGTH#1=250", "SC.BELTLENGTH#1=251"));
            Assert.False(module.Load(tampered));

            m_revolution.Click("mnuFileClose_Click");
            m_revolution.NewDocument<Rev882d>();
            m_revolution.ImportFile(path);
            module = (Rev882d)m_revolution.Indicator;
            Assert.Equal("250", module.Scale["SC.BELTLENGTH"].ToString());
            Assert.True(module.IsDirty);
        }

        /// <summary>
        /// Connect verifies the indicator (VERSION against the template's pattern), reads its
        /// firmware and option cards; the configuration-mode check (KNIX) lets a section through
        /// when the indicator takes KNIX and stops it when the indicator refuses it.
        /// </summary>
        [Fact]
        public void ConnectVerifiesTheIndicatorAndTheConfigModeCheckGuardsASend()
        {
            using (var device = new StandInDevice())
            {
                var module = m_revolution.NewDocument<Rev882d>();
                Connect(device);
                Assert.Equal("882D 2.05.00", module.FirmwareRevision);
                Assert.StartsWith("000,032,153", module.OptionCardHardware);

                module.CommPorts.GetCommPort("#1")["EDP.BAUD"].Value = "19200";
                m_revolution.Open("Comm Ports");
                Assert.False(((IIndicator)module).IsInConfigMode(m_revolution.Comm));
                device.ModeCommands.Remove("KNIX");
                Assert.True(((IIndicator)module).IsInConfigMode(m_revolution.Comm));
                m_revolution.Click("mnuCommDownloadSection_Click");
                Assert.Null(device.GetValue("EDP.BAUD#1"));
                Assert.NotEmpty(m_revolution.Messages);
            }
        }

        /// <summary>
        /// Get configuration: the indicator's DUMPALL fills the setup (its option cards, the
        /// settings of each, the setpoints and the database tables) and the open screen shows it.
        /// </summary>
        [Fact]
        public void GetConfigurationLoadsTheIndicatorsDumpIntoTheScreens()
        {
            using (var device = new StandInDevice())
            {
                var module = m_revolution.NewDocument<Rev882d>();
                Connect(device);
                device.Seed(new[] { "SC.BELTLENGTH#1=180", "EDP.BAUD#1=19200", "DIO.3#1=PRINT", "ALG.SOURCE#3=LOAD",
                                    "SP.KIND#2=TOTAL", "DB.ALIAS.1#0=Trucks", "DB.SCHEMA.1#0=50,1,PLATE,6,12" });
                Control screen = m_revolution.Open("Scale");

                m_revolution.Click("mnuCommUpload_Click");

                Assert.True(m_revolution.Messages.Count == 0, string.Join(" | ", m_revolution.Messages));
                Assert.Equal("180", module.Scale["SC.BELTLENGTH"].ToString());
                Assert.Equal("19200", module.CommPorts.GetCommPort("#1")["EDP.BAUD"].ToString());
                Assert.Equal(new[] { "#0", "#1" }, module.DigitalIo.Cast<EVTADOR.Revolution.rev882d.v1.DigitalIO.DigitalIo>().Select(d => d.CommandSuffix).ToArray());
                Assert.Equal("Print", module.DigitalIo.Cast<EVTADOR.Revolution.rev882d.v1.DigitalIO.DigitalIo>().Last()["DIO.3#1"].ToString());
                Assert.Equal("Load", module.AnalogOutputs.GetAnalogOut("#3")["ALG.SOURCE"].ToString());
                Assert.Equal("Total", module.Setpoints.GetSetpoint(2)["SP.KIND"].ToString());
                var table = module.Database.Single().Cast<EVTADOR.Revolution.rev882d.v1.Database.Table>().Single();
                Assert.Equal(new object[] { "Trucks", "50,1,PLATE,6,12" }, new object[] { table.TableName, table.SchemaString });
                Assert.Equal("180", Ui.Field<TextBox>(m_revolution.Screen, "beltLengthTextBox").Text);
                Assert.False(module.IsDirty);
            }
        }

        /// <summary>
        /// Send configuration: the download form sends every setting of the chosen sections, then
        /// the module's closing steps: the database is cleared and its tables sent, and a chosen
        /// iRite program replaces the indicator's (PCLR, then its lines).
        /// </summary>
        [Fact]
        public void SendConfigurationSendsEverySettingThenTheClosingCommands()
        {
            using (var device = new StandInDevice())
            {
                var module = m_revolution.NewDocument<Rev882d>();
                Connect(device);
                module.Scale["SC.BELTLENGTH"].Value = 250.0;
                module.Setpoints.GetSetpoint(1).ChangeSetpointKind("RATE");
                module.Database.Single().AddTable();
                string program = Path.Combine(m_folder, "belt.cod");
                File.WriteAllText(program, "P0001=0A0B\r\nP0002=0C0D\r\n");

                Ui.WhenShown("DownloadForm", form =>
                {
                    foreach (string section in new[] { "chkStandard", "chkTicketFormats", "chkCalibration", "chkSetpoints", "chkDatabaseTables", "chkProgramFile" })
                        Ui.Field<CheckBox>(form, section).Checked = true;
                    Ui.Field<TextBox>(form, "programFile").Text = program;
                    Ui.Call(form, "btnBegin_Click", null, EventArgs.Empty);
                    Ui.Call(form, "btnClose_Click", null, EventArgs.Empty);
                });
                m_revolution.Click("mnuCommDownload_Click");

                Assert.Equal("250", device.GetValue("SC.BELTLENGTH#1"));
                foreach (string name in new[] { "SC.ZEROCOUNTS#1", "SPEED.DPP#1", "EDP.BAUD#2", "STR.OK", "ETH.SERVER.PORT", "DIO.1#0", "PFMT4.FMT", "CONSNUM", "SP.VALUE#1" })
                    Assert.True(device.GetValue(name) != null, name + " not sent");
                Assert.Null(device.GetValue("SP.VALUE#2"));
                string[] sent = device.Commands;
                int clear = Array.IndexOf(sent, "DB.DELALL");
                Assert.True(clear > Array.IndexOf(sent, "SC.BELTLENGTH#1=250"));
                Assert.True(Array.IndexOf(sent, "DB.SCHEMA.2#0=1000,0") > clear);
                Assert.True(Array.IndexOf(sent, "PCLR") > clear);
                Assert.Equal("0C0D", device.GetValue("P0002"));
                Assert.True(m_revolution.Messages.All(m => m.Contains("overwrite")), string.Join(" | ", m_revolution.Messages));
            }
        }

        /// <summary>Send Section and Get Section move just the open screen's settings.</summary>
        [Fact]
        public void SendAndGetSectionMoveTheOpenScreensSettings()
        {
            using (var device = new StandInDevice())
            {
                var module = m_revolution.NewDocument<Rev882d>();
                module.CommPorts.GetCommPort("#1")["EDP.BAUD"].Value = "19200";
                module.Scale["SC.BELTLENGTH"].Value = 250.0;
                Connect(device);
                m_revolution.Open("Comm Ports");

                m_revolution.Click("mnuCommDownloadSection_Click");
                Assert.Equal("19200", device.GetValue("EDP.BAUD#1"));
                Assert.Null(device.GetValue("SC.BELTLENGTH#1"));

                device.Seed(new[] { "EDP.BAUD#1=38400" });
                m_revolution.Click("mnuCommUploadSection_Click");
                Assert.Equal("38400", module.CommPorts.GetCommPort("#1")["EDP.BAUD"].ToString());
                Assert.Equal("38400", Ui.Field<ListBox>(m_revolution.Screen, "baudRateList").Text);
            }
        }

        private static IPrintController PrintDocumentOf(IChildPrint child)
        {
            // The page renderer of the program's printing library, which is also the token source
            // it hands every section (CustomPrintDocument implements IPrintController).
            System.Reflection.Assembly printing = System.Reflection.Assembly.LoadFrom(Path.Combine(RevolutionApp.ProgramFolder, "EVTADOR.Revolution.Printing.dll"));
            return (IPrintController)Activator.CreateInstance(printing.GetType("EVTADOR.Revolution.Printing.CustomPrintDocument"), child, "setup.rev");
        }

        /// <summary>
        /// Print covers every section of the setup, Print Section the screen shown, as the printing
        /// library's page renderer asks them for their text.
        /// </summary>
        [Fact]
        public void PrintCoversTheSetupAndPrintSectionTheScreenShown()
        {
            var module = m_revolution.NewDocument<Rev882d>();
            module.Scale["SC.BELTLENGTH"].Value = 250.0;
            module.HardwareCards.LoadCards("153,000");
            module.AnalogOutputs.LoadChildren();
            module.Database.Single().AddTable();
            IPrintController pc = PrintDocumentOf((IChildPrint)module);

            string all = ((IChildPrint)module).GetPrintData(pc);
            foreach (string line in new[] { "Belt Length: 250", "Features", "COM (Port#1)", "Setpoint Configuration", "Analog Output #1", "Table 2", "Slot #1: SingleAnalogOut" })
                Assert.Contains(line, all);

            string section = ((IChildPrint)m_revolution.Open("Comm Ports")).GetPrintData(pc);
            Assert.Contains("Baud Rate", section);
            Assert.DoesNotContain("Belt Length", section);
        }

        /// <summary>Edit, Reload Defaults puts the screen's settings back to the template's defaults.</summary>
        [Fact]
        public void ReloadDefaultsRestoresTheTemplatesValues()
        {
            var module = m_revolution.NewDocument<Rev882d>();
            Control screen = m_revolution.Open("Scale");
            Ui.Field<TextBox>(screen, "beltLengthTextBox").Text = "250";
            Ui.Call(m_revolution.Form, "SetEditMenuState", null, EventArgs.Empty);
            Assert.True(Ui.Field<MenuItem>(m_revolution.Form, "mnuEditReloadDefaults").Enabled);

            m_revolution.Click("mnuEditReloadDefaults_Click");

            Assert.Equal("100", module.Scale["SC.BELTLENGTH"].ToString());
            Assert.Equal("100", Ui.Field<TextBox>(m_revolution.Screen, "beltLengthTextBox").Text);
        }
    }
}
