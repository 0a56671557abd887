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
        /// <summary>
        /// The module's file name: the template's ChildDLL header and the saved file's
        /// ChildAssembly entry must both name it, and the app loads the module from it.
        /// </summary>
        internal const string Dll = "rev882d.v1.dll";
        /// <summary>
        /// xUnit builds a new instance of the class for each test, so every test gets its own app
        /// and starts with no document open.
        /// </summary>
        private readonly RevolutionApp m_revolution = new RevolutionApp(Dll);
        /// <summary>
        /// The random name gives each test instance its own folder, so saves, programs and exports
        /// from different runs cannot collide.
        /// </summary>
        private readonly string m_folder = Path.Combine(Path.GetTempPath(), "rev882d-" + Path.GetRandomFileName());

        public JobTests()
        {
            // Every file a test writes (setup files, iRite programs, include files, exports) goes
            // in this folder, so Dispose can remove them all at once.
            Directory.CreateDirectory(m_folder);
        }

        public void Dispose()
        {
            // The app is disposed first; the folder is then deleted recursively along with
            // everything the test left in it.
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
            // The template is read from the program folder, the same folder the picker scans for
            // headers.
            var template = new System.Xml.XmlDocument();
            template.Load(Path.Combine(RevolutionApp.ProgramFolder, "882d.v1.xml"));
            // The picker type is looked up by name in the main form's assembly and created without
            // being shown; using disposes it afterwards.
            using (var picker = (Form)Activator.CreateInstance(m_revolution.Form.GetType().Assembly.GetType("EVTADOR.Revolution.SelectIndicatorForm")))
            {
                // read calls the picker's private ExtractXMLValue by reflection, with an XPath to
                // a header element and the attribute to take from it.
                Func<string, string, string> read = (path, attribute) => (string)Ui.Call(picker, "ExtractXMLValue", template, path, attribute);
                // The six header values are model number, name, revision, the verify command, the
                // verify pattern and the module DLL, in that order.
                Assert.Equal(new[] { "882", "882D", "1.00", "VERSION", "882D", Dll },
                             new[] { read("//Revolution/ModelNbr", "Number"), read("//Revolution/ModelName", "Name"), read("//Revolution/ModelRev", "Version"),
                                     read("//Revolution/VerifyCommand", "Value"), read("//Revolution/VerifyPattern", "Value"), read("//Revolution/ChildDLL", "Name") });
                // The model is listed only when its ChildDLL file exists, so the test requires
                // that file next to the template.
                Assert.True(File.Exists(Path.Combine(RevolutionApp.ProgramFolder, read("//Revolution/ChildDLL", "Name"))));
            }

            // NewDocument does what the picker's OK does: it loads the module, its navigation and
            // its first screen.
            var module = m_revolution.NewDocument<Rev882d>();

            Assert.Equal("882D", module.IndicatorName);
            // The explorer bar groups must appear in exactly this order.
            Assert.Equal(new[] { "Indicator", "Scale", "Base Configuration", "Stream Formatting", "Ticket Formatting", "Setpoints", "Databases" },
                         m_revolution.ExplorerBar.Groups.Select(g => g.Text).ToArray());
            // The first screen shown after loading is the indicator information control.
            Assert.Equal("IndicatorInfoControl", m_revolution.Screen.GetType().Name);
            // Loading the module adds a Navigation menu to the main menu; the ampersand is the
            // menu's access-key marker.
            Assert.Contains(m_revolution.Form.Menu.MenuItems.Cast<MenuItem>(), menu => menu.Text == "&Navigation");
        }

        /// <summary>
        /// Pairs of navigation item text and the type name of the control it opens; both the
        /// navigation loop and the menu lookup below read them.
        /// </summary>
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
            // Only Navigation menu items tagged with an enum value open screens, so separators and
            // other items such as Go To are left out.
            var entries = m_revolution.NavigationMenu.MenuItems.Cast<MenuItem>().Where(e => e.Tag is Enum).ToArray();
            foreach (string[] pair in SCREENS)
            {
                // Open returns the new screen, which must be of the paired type.
                Assert.Equal(pair[1], m_revolution.Open(pair[0]).GetType().Name);
                // Find searches all children and Single fails on zero or several matches, so each
                // opened screen must replace the previous ChildControl rather than be added beside
                // it.
                Assert.Same(m_revolution.Screen, m_revolution.Form.Controls.Find("ChildControl", true).Single());
            }
            foreach (MenuItem entry in entries)
            {
                // Hardware is opened before every click, so the assertion shows that the click
                // itself switched screens.
                m_revolution.Open("Hardware");
                entry.PerformClick();
                // A menu entry opens the screen whose navigation text matches its own, except that
                // Ticket Formatting opens Ticket Information; First throws when no pair matches.
                Assert.Equal(SCREENS.First(p => p[0] == entry.Text || (p[0] == "Ticket Information" && entry.Text == "Ticket Formatting")
                                                || (p[0] == "Scale" && entry.Text == "Scale"))[1], m_revolution.Screen.GetType().Name);
            }
            m_revolution.Open("Hardware");
            // GoTo goes through the Navigation menu's Go To dialog and returns the screen it
            // opened.
            Assert.Equal("IndicatorInfoControl", m_revolution.GoTo("Indicator Info").GetType().Name);
        }

        /// <summary>
        /// The Stream Editor lists the presets of a stream format file in its binary form (a list
        /// of presets), and loads nothing from such a file whose list holds another type.
        /// </summary>
        [Fact]
        public void TheStreamEditorListsABinaryFormatFilesPresetsAndRefusesOtherTypes()
        {
            m_revolution.NewDocument<Rev882d>();
            // The editor reads its presets from streams880.dat in the machine-wide application
            // data folder, so the test works on a file outside its own folder.
            string file = Path.Combine(Application.CommonAppDataPath, "streams880.dat");
            // The earlier contents are kept so the finally block can put them back; null means
            // there was no file and it is deleted instead.
            byte[] before = File.Exists(file) ? File.ReadAllBytes(file) : null;
            // listed overwrites the file with a one-entry ArrayList serialized by BinaryFormatter,
            // then returns the texts the editor's lstFormats list shows for it.
            Func<object, string[]> listed = entry =>
            {
                using (var stream = File.Create(file))
                    new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(stream, new System.Collections.ArrayList { entry });
                // Opening Scale first means every call reaches the Stream Editor from another
                // screen, including the second call after the editor was already shown.
                m_revolution.Open("Scale");
                return Ui.Field<ListBox>(m_revolution.Open("Stream Editor"), "lstFormats").Items.Cast<object>().Select(i => i.ToString()).ToArray();
            };
            try
            {
                // A UserStream entry is listed by its text, which here is its Name.
                Assert.Equal(new[] { "Belt" }, listed(new EVTADOR.Revolution.rev882d.v1.Stream.UserStream { Name = "Belt" }));
                // A Hashtable holding the same name is not a preset, so the list stays empty.
                Assert.Empty(listed(new System.Collections.Hashtable { { "Name", "Belt" } }));
            }
            finally
            {
                // Restores the file as it was before the test, or deletes it if there was none.
                if (before != null) File.WriteAllBytes(file, before); else File.Delete(file);
            }
        }

        /// <summary>Communications, Connect to the stand-in answering as an 882D with a digital I/O and an analog output card.</summary>
        internal static void Connect(RevolutionApp revolution, StandInDevice device)
        {
            device.Version = "882D 2.05.00";
            // Seeded before Connect so the HARDWARE read made while connecting sees these option
            // cards.
            device.Seed(new[] { "HARDWARE=000,032,153" });
            revolution.Connect(device);
        }

        /// <summary>
        /// Instance shorthand for the static helper, using this test's app.
        /// </summary>
        private void Connect(StandInDevice device) => Connect(m_revolution, device);

        /// <summary>An edit on a screen is kept when the screen is left and opened again, and the document counts as changed.</summary>
        [Fact]
        public void AnEditOnAScreenIsKeptAndMarksTheDocumentChanged()
        {
            var module = m_revolution.NewDocument<Rev882d>();
            // A document just built from the template counts as unchanged.
            Assert.False(module.IsDirty);

            Control screen = m_revolution.Open("Scale");
            // 100 is the template's belt length.
            Assert.Equal("100", Ui.Field<TextBox>(screen, "beltLengthTextBox").Text);
            // Setting Text runs the box's change handling, which writes the value into the module;
            // the document is marked changed before the screen is left.
            Ui.Field<TextBox>(screen, "beltLengthTextBox").Text = "250";
            Assert.True(module.IsDirty);

            // Switching screens and back rebuilds the Scale screen, so the second read must come
            // from the module, not from the old box.
            m_revolution.Open("Features");
            screen = m_revolution.Open("Scale");
            Assert.Equal("250", Ui.Field<TextBox>(screen, "beltLengthTextBox").Text);
            // The box edits the SC.BELTLENGTH setting of the scale.
            Assert.Equal("250", module.Scale["SC.BELTLENGTH"].ToString());
        }

        /// <summary>
        /// The other screens show the template's values too, and keep an edit made in them: a
        /// port's baud rate, the Ethernet server's port, a stream token, a print format's width and text,
        /// an onboard digital I/O function, the cards in the option slots and the analog output
        /// and fieldbus they bring, a feature in the settings grid.
        /// </summary>
        [Fact]
        public void TheOtherScreensShowTheTemplatesValuesAndKeepAnEdit()
        {
            var module = m_revolution.NewDocument<Rev882d>();
            // field opens the named screen and returns the control the finder picks on it, so each
            // edit is made on a freshly opened screen and opening the next screen leaves the
            // previous one.
            Func<string, Func<Control, Control>, Control> field = (item, find) => find(m_revolution.Open(item));

            // Template defaults are checked before each edit, so every later assertion shows a
            // change: 9600 baud, server port 10001, OK token O, 80 columns.
            var baud = (ListBox)field("Comm Ports", screen => Ui.Field<ListBox>(screen, "baudRateList"));
            Assert.Equal("9600", baud.Text);
            baud.SelectedItem = "19200";
            var port = (TextBox)field("Ethernet TCP", screen => Ui.Field<TextBox>(screen, "txtServerPort"));
            Assert.Equal("10001", port.Text);
            port.Text = "10002";
            var ok = (TextBox)field("Stream Editor", screen => Ui.Field<TextBox>(screen, "txtOK"));
            Assert.Equal("O", ok.Text);
            ok.Text = "K";
            var columns = (NumericUpDown)field("Ticket Information", screen => Ui.Field<NumericUpDown>(screen, "spinnerCols"));
            Assert.Equal(80, columns.Value);
            columns.Value = 40;
            // The ticket editor is an ActiveX control; GetFormatString returns the format as print
            // codes and InsertPrintCodes adds codes to it.
            var ticket = (AxRVTICKETLib.AxRvTicket)field("Ticket Editor", screen => Ui.Field<AxRVTICKETLib.AxRvTicket>(screen, "AXRevTicket"));
            Assert.Equal("<G><NL>", ticket.GetFormatString());
            ticket.InsertPrintCodes("<T>");
            // onboardCombo0 is the first onboard point's function; it is stored as DIO.1#0.
            var input = (ComboBox)field("Digital I/O", screen => Ui.Find<ComboBox>(screen, "onboardCombo0"));
            Assert.Equal("Off", input.Text);
            input.SelectedItem = "Print";
            // Option slot combos are told apart by Tag; the first slot's combo carries #0.
            var slot1 = (ComboBox)field("Hardware", screen => Ui.Find<ComboBox>(screen, c => (string)c.Tag == "#0"));
            Assert.Equal("Not Installed", slot1.Text);
            slot1.SelectedIndex = slot1.FindStringExact("Single Analog Out Board");
            // Found on the Hardware screen still open, because field would reopen the screen.
            var slot2 = (ComboBox)Ui.Find<ComboBox>(m_revolution.Screen, c => (string)c.Tag == "#1");
            slot2.SelectedIndex = slot2.FindStringExact("Fieldbus");
            // With slot #0 holding the analog card the Analog Outputs screen has an output to
            // show, with Rate as its template source.
            var source = (ListBox)field("Analog Outputs", screen => Ui.Field<ListBox>(screen, "lstSource"));
            Assert.Equal("Rate", source.Text);
            source.SelectedItem = "Speed";
            // The fieldbus brought by slot #1 defaults to byte swap Off.
            var byteSwap = (ListBox)field("Fieldbus", screen => Ui.Field<ListBox>(screen, "byteSwapList"));
            Assert.Equal("Off", byteSwap.Text);
            byteSwap.SelectedItem = "On";
            var grid = (DataGridView)field("Features", screen => Ui.Find<DataGridView>(screen, g => true));
            // Rows are matched on the setting name in column 0; column 1 holds its value.
            DataGridViewRow unitId = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == "UID");
            Assert.Equal("1", unitId.Cells[1].Value);
            unitId.Cells[1].Value = "BELT2";

            // Checks six edits at once, each through its section's accessor: port #1's baud, the
            // Ethernet port, the stream OK token, Print Format 1's width, the onboard point, and
            // UID; Single also requires exactly one digital I/O set here.
            Assert.Equal(new[] { "19200", "10002", "K", "40", "Print", "BELT2" },
                         new[] { module.CommPorts.GetCommPort("#1")["EDP.BAUD"].ToString(), module.EthernetTcp["ETH.SERVER.PORT"].ToString(), module.StreamData["STR.OK"].ToString(),
                                 module.Tickets.GetTicket("Print Format 1").TicketWidth.ToString(), module.DigitalIo.Cast<EVTADOR.Revolution.rev882d.v1.DigitalIO.DigitalIo>().Single()["DIO.1#0"].ToString(),
                                 module.GeneralFeatures["UID"].ToString() });
            Assert.Contains("<T>", module.Tickets.GetTicket("Print Format 1").Format);
            // The cards' settings are numbered from one while slot tags start at zero: slot #0's
            // analog output is #1 and slot #1's fieldbus is #2.
            Assert.Equal(new[] { "Speed", "On" }, new[] { module.AnalogOutputs.GetAnalogOut("#1")["ALG.SOURCE"].ToString(), module.FieldBus.GetFieldbus("#2")["FB.BYTESWAP"].ToString() });
            // Reopening screens shows the slot choice, the baud rate and the grid value were kept,
            // not only the module values.
            Assert.Equal("Single Analog Out Board", ((ComboBox)field("Hardware", screen => Ui.Find<ComboBox>(screen, c => (string)c.Tag == "#0"))).Text);
            Assert.NotNull(module.AnalogOutputs.GetAnalogOut("#1"));
            Assert.True(module.IsDirty);
            Assert.Equal("19200", ((ListBox)field("Comm Ports", screen => Ui.Field<ListBox>(screen, "baudRateList"))).Text);
            Assert.Equal("BELT2", ((DataGridView)field("Features", screen => Ui.Find<DataGridView>(screen, g => true))).Rows.Cast<DataGridViewRow>()
                                      .Single(r => (string)r.Cells[0].Value == "UID").Cells[1].Value);
        }

        /// <summary>
        /// Save As writes the setup with its ConfigHash; Open reads it back unchanged, and a file
        /// whose Config text was changed is refused; Import takes another file's values.
        /// </summary>
        [Fact]
        public void SaveAndOpenRoundTripTheSetupAndImportTakesAnotherFilesValues()
        {
            // Three kinds of change are saved: a plain setting, a setpoint kind change and a new
            // database table.
            var module = m_revolution.NewDocument<Rev882d>();
            module.Scale["SC.BELTLENGTH"].Value = 250.0;
            module.Setpoints.GetSetpoint(2).ChangeSetpointKind("RATE");
            module.Database.Single().AddTable();
            // SaveAs drives the Save As handler and returns the path written.
            string path = m_revolution.SaveAs(Path.Combine(m_folder, "setup.rev"));

            string saved = File.ReadAllText(path);
            // The saved text names the module assembly, carries the ConfigHash and stores settings
            // as NAME#suffix=value lines, the new table as its DB.SCHEMA line.
            Assert.Contains("<ChildAssembly value=\"rev882d.v1.dll\"", saved);
            Assert.Contains("<ConfigHash value=", saved);
            Assert.Contains("SC.BELTLENGTH#1=250", saved);
            Assert.Contains("DB.SCHEMA.2#0=1000,0", saved);
            // Saving clears the changed flag and the title shows the file name.
            Assert.False(module.IsDirty);
            Assert.Equal("Revolution setup.rev", m_revolution.Form.Text);

            // Click invokes the main form's named handler; closing leaves no indicator loaded.
            m_revolution.Click("mnuFileClose_Click");
            Assert.Null(m_revolution.Indicator);
            m_revolution.OpenFile(path);
            // Opening builds a new module instance, so the variable is fetched again.
            module = (Rev882d)m_revolution.Indicator;
            Assert.Equal("250", module.Scale["SC.BELTLENGTH"].ToString());
            Assert.Equal("Rate", module.Setpoints.GetSetpoint(2)["SP.KIND"].ToString());
            // The added table takes the default name Table2.
            Assert.Equal("Table2", module.Database.Single().Cast<EVTADOR.Revolution.rev882d.v1.Database.Table>().Single().TableName);
            Assert.False(module.IsDirty);

            string tampered = Path.Combine(m_folder, "tampered.rev");
            // Only one value changes and the ConfigHash stays as saved, so the hash no longer
            // matches the Config text and Load refuses the file.
            File.WriteAllText(tampered, saved.Replace("SC.BELTLENGTH#1=250", "SC.BELTLENGTH#1=251"));
            Assert.False(module.Load(tampered));

            // Import goes into a new document, unlike Open, and leaves it marked changed because
            // its values came from elsewhere.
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

                // Gives the Comm Ports section a value to send.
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

                // The Upload handler is Get configuration.
                m_revolution.Click("mnuCommUpload_Click");

                // The messages are the assertion's text, so a failure shows what went wrong.
                Assert.True(m_revolution.Messages.Count == 0, string.Join(" | ", m_revolution.Messages));
                Assert.Equal("180", module.Scale["SC.BELTLENGTH"].ToString());
                Assert.Equal("19200", module.CommPorts.GetCommPort("#1")["EDP.BAUD"].ToString());
                // The dump leaves two digital I/O sets, with suffixes #0 and #1, in that order.
                Assert.Equal(new[] { "#0", "#1" }, module.DigitalIo.Cast<EVTADOR.Revolution.rev882d.v1.DigitalIO.DigitalIo>().Select(d => d.CommandSuffix).ToArray());
                // The indicator's PRINT is shown as Print; the other values are checked in the
                // same display form.
                Assert.Equal("Print", module.DigitalIo.Cast<EVTADOR.Revolution.rev882d.v1.DigitalIO.DigitalIo>().Last()["DIO.3#1"].ToString());
                Assert.Equal("Load", module.AnalogOutputs.GetAnalogOut("#3")["ALG.SOURCE"].ToString());
                Assert.Equal("Total", module.Setpoints.GetSetpoint(2)["SP.KIND"].ToString());
                var table = module.Database.Single().Cast<EVTADOR.Revolution.rev882d.v1.Database.Table>().Single();
                // The table takes its name from the DB.ALIAS line and its schema string as sent.
                Assert.Equal(new object[] { "Trucks", "50,1,PLATE,6,12" }, new object[] { table.TableName, table.SchemaString });
                // The Scale screen left open shows the new value without being reopened.
                Assert.Equal("180", Ui.Field<TextBox>(m_revolution.Screen, "beltLengthTextBox").Text);
                // Getting the configuration does not count as a change.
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

                // The download form blocks the menu click, so its handler must be registered
                // first; it ticks the sections, names the program, runs the send and closes the
                // form so the click returns.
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
                // Spot-checks one setting from each section sent; a missing one fails with its
                // name.
                foreach (string name in new[] { "SC.ZEROCOUNTS#1", "SPEED.DPP#1", "EDP.BAUD#2", "STR.OK", "ETH.SERVER.PORT", "DIO.1#0", "PFMT4.FMT", "CONSNUM", "SP.VALUE#1" })
                    Assert.True(device.GetValue(name) != null, name + " not sent");
                // Setpoint 1, changed to RATE, sends SP.VALUE#1, while setpoint 2's SP.VALUE is
                // not sent.
                Assert.Null(device.GetValue("SP.VALUE#2"));
                string[] sent = device.Commands;
                // Array.IndexOf gives -1 for a command never sent, so a missing DB.DELALL, schema
                // or PCLR fails the order checks below.
                int clear = Array.IndexOf(sent, "DB.DELALL");
                // The database clear comes after the settings; with the clear at index 120, for
                // example, the belt length line must sit below 120 and the schema and PCLR above
                // it.
                Assert.True(clear > Array.IndexOf(sent, "SC.BELTLENGTH#1=250"));
                Assert.True(Array.IndexOf(sent, "DB.SCHEMA.2#0=1000,0") > clear);
                Assert.True(Array.IndexOf(sent, "PCLR") > clear);
                Assert.Equal("0C0D", device.GetValue("P0002"));
                // The only messages allowed are the overwrite warnings the send shows.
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
                // Two sections are edited before connecting, so the send can show that only one of
                // them goes.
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

        /// <summary>Get Section on the Digital I/O screen rebuilds its one set of labels and combos.</summary>
        [Fact]
        public void GetSectionOnTheDigitalIoScreenKeepsOneSetOfCombos()
        {
            using (var device = new StandInDevice())
            {
                m_revolution.NewDocument<Rev882d>();
                Connect(device);
                TabPage page = Ui.Field<TabPage>(m_revolution.Open("Digital I/O"), "tabPage1");
                // The page's control count before the get; rebuilding must replace the labels and
                // combos, not add a second set.
                int controls = page.Controls.Count;

                m_revolution.Click("mnuCommUploadSection_Click");
                Assert.Equal(controls, page.Controls.Count);
            }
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
            // One card string is loaded and LoadChildren builds that card's analog output, so the
            // printout has an output section and a slot line.
            module.HardwareCards.LoadCards("153,000");
            module.AnalogOutputs.LoadChildren();
            module.Database.Single().AddTable();
            // PrintDocumentOf gives the print controller that GetPrintData renders with.
            IPrintController pc = RevolutionApp.PrintDocumentOf((IChildPrint)module);

            string all = ((IChildPrint)module).GetPrintData(pc);
            // One line from each printed section must appear in the whole-setup text.
            foreach (string line in new[] { "Belt Length: 250", "Features", "COM (Port#1)", "Setpoint Configuration", "Analog Output #1", "Table 2", "Slot #1: SingleAnalogOut" })
                Assert.Contains(line, all);

            // The open screen prints itself; it holds the port settings and none of the scale's.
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
            // Called directly so the Edit menu's items reflect the edit before Enabled is read.
            Ui.Call(m_revolution.Form, "SetEditMenuState", null, EventArgs.Empty);
            Assert.True(Ui.Field<MenuItem>(m_revolution.Form, "mnuEditReloadDefaults").Enabled);

            // The Reload Defaults handler restores the template's value in both the module and the
            // screen's box.
            m_revolution.Click("mnuEditReloadDefaults_Click");

            Assert.Equal("100", module.Scale["SC.BELTLENGTH"].ToString());
            Assert.Equal("100", Ui.Field<TextBox>(m_revolution.Screen, "beltLengthTextBox").Text);
        }

        /// <summary>Edit, Copy and Paste move text between the screen's boxes, and the pasted text is the setting's.</summary>
        [Fact]
        public void EditCopyAndPasteMoveTextBetweenTheScreensBoxes()
        {
            var module = m_revolution.NewDocument<Rev882d>();
            var screen = (ContainerControl)m_revolution.Open("Scale");
            TextBox from = Ui.Field<TextBox>(screen, "beltLengthTextBox"), to = Ui.Field<TextBox>(screen, "fixedSpeedTextBox");
            from.Text = "321";
            // CopyAndPaste selects the text in from, copies it and pastes it into to through the
            // Edit menu.
            m_revolution.CopyAndPaste(screen, from, to);

            Assert.Equal("321", to.Text);
            // The paste goes through the box's change handling, so the fixed speed setting takes
            // the text.
            Assert.Equal("321", module.Scale["SC.FIXEDSPEED"].ToString());
        }

        /// <summary>
        /// File, Generate iRite Import File writes the constants and database types an iRite
        /// program includes: the digital I/O, the analog outputs and each table with its fields.
        /// </summary>
        [Fact]
        public void TheFileMenusIRiteImportItemWritesTheAliases()
        {
            var module = m_revolution.NewDocument<Rev882d>();
            module.Database.Single().AddTable();
            var table = module.Database.Single().Cast<EVTADOR.Revolution.rev882d.v1.Database.Table>().Single();
            table.TableName = "Trucks";
            // A SingleReal field is written to the include file as a Real.
            table.Schema.Add(new EVTADOR.Revolution.rev882d.v1.Database.DatabaseField("Weight", EVTADOR.Revolution.rev882d.v1.Database.DatabaseType.DBType.SingleReal));
            // The File menu is the main menu's first item.
            MenuItem file = m_revolution.Form.Menu.MenuItems[0];

            string include = Path.Combine(m_folder, "belt.iri");
            // The save dialog is answered with the path before the menu item shows it.
            Ui.WhenShown("DialogForm", dialog => Ui.AnswerFileDialog(dialog, include));
            file.MenuItems.Cast<MenuItem>().First(m => m.Text == "Generate iRite Import File").PerformClick();

            string aliases = File.ReadAllText(include);
            // The include file pads names to a fixed width before the colon, so the expected lines
            // keep their exact spaces.
            Assert.Contains("DIOCRD0   : constant integer := 0;", aliases);
            Assert.Contains("DIO0_4    : constant integer := 4;", aliases);
            // Each table becomes a database type named after the table plus a variable of that
            // type.
            Assert.Contains("type TrucksDatabase is database (\"Trucks\")", aliases);
            Assert.Contains("    Weight: Real;", aliases);
            Assert.Contains("Trucks    : TrucksDatabase;", aliases);
        }

        /// <summary>Database Schema: Add Table adds a table, Edit Table's dialog names it and gives it fields, Delete Table removes it.</summary>
        [Fact]
        public void TheDatabaseSchemaButtonsAddEditAndDeleteATable()
        {
            var module = m_revolution.NewDocument<Rev882d>();
            var database = module.Database.Single();
            Control screen = m_revolution.Open("Database Schema");
            // The grid lists one row per table; the buttons act on its current row.
            DataGridView tables = Ui.Field<DataGridView>(screen, "m_databaseGrid");

            m_revolution.ClickButton("Add Table");
            var table = database.Cast<EVTADOR.Revolution.rev882d.v1.Database.Table>().Single();
            Assert.Equal(1, tables.Rows.Count);

            // Sets the current cell so Edit Table has a row to act on.
            tables.CurrentCell = tables.Rows[0].Cells[0];
            // Names the table, sets 50 records and adds a PLATE field of fixed-length strings 12
            // long, then presses OK.
            Ui.WhenShown("DatabaseConfigForm", form =>
            {
                Ui.Field<TextBox>(form, "tableName").Text = "Trucks";
                Ui.Field<NumericUpDown>(form, "maxRecords").Value = 50;
                Ui.Field<DataGridView>(form, "fields").Rows.Add("PLATE", "Fixed Length String", "12");
                Ui.Press(form, "OK");
            });
            m_revolution.ClickButton("Edit Table");
            Assert.Equal("Trucks", table.TableName);
            // The schema string begins with the 50 records and holds the field name and its 12
            // length; the grid shows the new name in column 1.
            Assert.Equal("50,1,PLATE,6,12", table.SchemaString);
            Assert.Equal("Trucks", tables.Rows[0].Cells[1].Value);

            // The row is selected again before Delete Table, which removes the table from both the
            // document and the grid.
            tables.CurrentCell = tables.Rows[0].Cells[0];
            m_revolution.ClickButton("Delete Table");
            Assert.Empty(database.Cast<object>());
            Assert.Equal(0, tables.Rows.Count);
        }

        /// <summary>The Data Editor's table: one with a key and a name field, chosen in the screen's tree.</summary>
        private System.Data.DataTable OpenDataEditorTable(out Control screen)
        {
            // Adds a table to the loaded document, gives it an ID and a NAME field, and opens the
            // Data Editor on it.
            var database = ((Rev882d)m_revolution.Indicator).Database.Single();
            database.AddTable();
            var table = database.Cast<EVTADOR.Revolution.rev882d.v1.Database.Table>().Single();
            table.MaxRecords = 3;
            table.Schema.Add(new EVTADOR.Revolution.rev882d.v1.Database.DatabaseField("ID", EVTADOR.Revolution.rev882d.v1.Database.DatabaseType.DBType.LongInt));
            table.Schema.Add(new EVTADOR.Revolution.rev882d.v1.Database.DatabaseField("NAME", EVTADOR.Revolution.rev882d.v1.Database.DatabaseType.DBType.FixedString));
            screen = m_revolution.Open("Data Editor");
            TreeView tree = Ui.Field<TreeView>(screen, "memoryList");
            // The tree's first node holds the tables; Single requires exactly one.
            TreeNode node = tree.Nodes[0].Nodes.Cast<TreeNode>().Single();
            // The private click handler is called with synthetic mouse arguments to choose the
            // table.
            Ui.Call(screen, "memoryList_NodeMouseClick", tree, new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 0, 0));
            // The table's DataTable is returned so tests can fill records directly.
            return table.DataTable;
        }

        /// <summary>
        /// Data Editor: Download sends each filled record of the table to the indicator, Upload
        /// fills the table with the indicator's records, Clear All clears the indicator's table and
        /// the editor's.
        /// </summary>
        [Fact]
        public void TheDataEditorsDownloadUploadAndClearAllButtonsTalkToTheIndicator()
        {
            using (var device = new StandInDevice())
            {
                m_revolution.NewDocument<Rev882d>();
                Control screen;
                System.Data.DataTable records = OpenDataEditorTable(out screen);
                records.Rows[0].ItemArray = new object[] { 1, "Belt1" };
                records.Rows[1].ItemArray = new object[] { 2, "Belt2" };
                // Connect comes after filling the records, so the table already holds them when
                // the indicator is reached.
                Connect(device);

                m_revolution.ClickButton("Download");
                // The table is numbered 2, so each filled record is sent as DB.ADD#2 with its
                // fields in order, comma-separated.
                Assert.Equal(new[] { "DB.ADD#2=1,Belt1", "DB.ADD#2=2,Belt2" }, device.Commands.Where(c => c.StartsWith("DB.ADD")).ToArray());

                device.Seed(new[] { "DB.DATA#2=7,Belt7" });
                m_revolution.ClickButton("Upload");
                var grid = Ui.Field<Infragistics.Win.UltraWinGrid.UltraGrid>(screen, "fieldList");
                Assert.Equal(new object[] { 7, "Belt7" }, ((System.Data.DataTable)grid.DataSource).Rows.Cast<System.Data.DataRow>().Single().ItemArray);

                device.ModeCommands.Add("DB.CLEAR#*");
                m_revolution.ClickButton("Clear All");
                Assert.Contains("DB.CLEAR#2", device.Commands);
                // Clear All sends DB.CLEAR#2 and leaves every row's key empty; the messages
                // explain a failure.
                Assert.True(((System.Data.DataTable)grid.DataSource).Rows.Cast<System.Data.DataRow>().All(r => r.IsNull(0)), string.Join(" | ", m_revolution.Messages));
            }
        }

        /// <summary>Data Editor: Export writes the table's records to a file, Clear Table empties the editor's table, Import reads the file back.</summary>
        [Fact]
        public void TheDataEditorsExportClearTableAndImportButtons()
        {
            m_revolution.NewDocument<Rev882d>();
            Control screen;
            System.Data.DataTable records = OpenDataEditorTable(out screen);
            records.Rows[0].ItemArray = new object[] { 1, "Belt1" };
            string file = Path.Combine(m_folder, "belts.txt");

            Ui.WhenShown("DialogForm", dialog => Ui.AnswerFileDialog(dialog, file));
            m_revolution.ClickButton("Export");
            // The export writes a header of field names and then one line per filled record.
            Assert.Equal(new[] { "ID,NAME", "1,Belt1" }, File.ReadAllLines(file));

            var grid = Ui.Field<Infragistics.Win.UltraWinGrid.UltraGrid>(screen, "fieldList");
            m_revolution.ClickButton("Clear Table");
            // Clear Table only empties the editor's rows; no indicator is involved.
            Assert.True(((System.Data.DataTable)grid.DataSource).Rows.Cast<System.Data.DataRow>().All(r => r.IsNull(0)));

            Ui.WhenShown("DialogForm", dialog => Ui.AnswerFileDialog(dialog, file));
            // Import shows a file dialog and then the import wizard, so both handlers are
            // registered before the click.
            Ui.WhenShown("ImportWizard", wizard => Ui.Press(wizard, "Import"));
            m_revolution.ClickButton("Import");
            Assert.Equal(new object[] { 1, "Belt1" }, ((System.Data.DataTable)grid.DataSource).Rows[0].ItemArray);
        }

        /// <summary>
        /// The Audit Trail and Firmware Versions screens' Refresh buttons show what the indicator
        /// answers to DUMPAUDIT and DUMPVERSIONS.
        /// </summary>
        [Fact]
        public void TheAuditTrailAndFirmwareVersionsRefreshButtonsReadTheIndicator()
        {
            using (var device = new StandInDevice())
            {
                m_revolution.NewDocument<Rev882d>();
                Control screen = m_revolution.Open("FW Version Info");
                RichTextBox output = Ui.Field<RichTextBox>(screen, "versionOutput");
                Assert.DoesNotContain("Core 2.05.00", output.Text);
                Connect(device);
                device.Seed(new[] { "DUMPAUDIT=Calibration changed 3 times", "DUMPVERSIONS=Core 2.05.00" });

                m_revolution.ClickButton("Refresh Firmware Version Info");
                // The firmware refresh answers asynchronously: messages are pumped in 50 ms steps,
                // at most 100 times, about five seconds, until the reply appears.
                for (int i = 0; i < 100 && !output.Text.Contains("Core 2.05.00"); i++)
                    Ui.Pump(50);
                Assert.Contains("Core 2.05.00", output.Text);

                screen = m_revolution.Open("Audit Trail Info");
                RichTextBox audit = Ui.Field<RichTextBox>(screen, "auditOutput");
                // The box is emptied first so the check proves Refresh wrote the text; this
                // refresh is checked at once, without waiting.
                audit.Text = "";
                m_revolution.ClickButton("Refresh Audit Trail Info");
                Assert.Contains("Calibration changed 3 times", audit.Text);
            }
        }

        /// <summary>
        /// Setpoint Definition: New Setpoint gives the first free setpoint the kind chosen in the
        /// dialog, and the grid shows it; a kind chosen in the grid resets the setpoint's other
        /// settings as the setpoint's kind change does.
        /// </summary>
        [Fact]
        public void TheSetpointScreensNewSetpointAndKindChange()
        {
            var module = m_revolution.NewDocument<Rev882d>();
            Control screen = m_revolution.Open("Setpoint Definition");

            // The add dialog's tree groups kinds under parent nodes, so the search looks one level
            // down for Pause Setpoint.
            Ui.WhenShown("SetpointAddForm", form =>
            {
                TreeView kinds = Ui.Field<TreeView>(form, "treeView1");
                kinds.SelectedNode = kinds.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).First(n => n.Text == "Pause Setpoint");
                Ui.Press(form, "Add Setpoint");
            });
            // New Setpoint's handler gives the kind to setpoint 1, the first free one.
            Ui.Call(screen, "btnNew_Click", null, EventArgs.Empty);

            var setpoint = module.Setpoints.GetSetpoint(1);
            Assert.Equal("Pause", setpoint["SP.KIND"].ToString());
            // A Pause setpoint starts with batch sequence On.
            Assert.Equal("On", setpoint["SP.BATSEQ"].ToString());
            DataGridView grid = Ui.Find<DataGridView>(screen, g => true);
            Assert.Equal("Pause", grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == "SP.KIND#1").Cells[1].Value);

            // A value is set first so the kind change has something to reset.
            setpoint["SP.VALUE"].Value = 50.0;
            DataGridViewRow kind = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == "SP.KIND#1");
            kind.Cells[1].Value = "Rate";
            // Pumping lets the grid's change handling run before the setpoint is read.
            Ui.Pump(100);
            Assert.Equal("Rate", setpoint["SP.KIND"].ToString());
            // After the change to Rate the value falls back to 0 and batch sequence to Off.
            Assert.Equal("0", setpoint["SP.VALUE"].ToString());
            Assert.Equal("Off", setpoint["SP.BATSEQ"].ToString());
        }
    }
}
