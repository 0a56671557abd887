using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using IndicatorStandIn;
using Revolution.Testing;
using Xunit;

namespace revqube.v313.Tests
{
    /// <summary>
    /// The cyleDex v3.13 module's jobs, each run through Revolution's own menu handlers with
    /// MainForm open under Xvfb and the module loaded from the program folder; the cyleDex is the
    /// indicator stand-in, which answers the module's binary packets.
    /// </summary>
    [Collection("Revolution")]
    public class JobTests : IDisposable
    {
        internal const string Dll = "revqube.v313.dll";

        private static readonly string[][] SCREENS =
        {
            new[] { "cyleDex Info", "InfoControl" }, new[] { "Core", "CoreControl" }, new[] { "Cells", "CellControl" },
            new[] { "Platforms", "PlatformControl" }, new[] { "Systems", "SystemControl" }, new[] { "Digital I/O", "DigitalIOControl" },
            new[] { "Analog Outputs", "AnalogControl" }, new[] { "Diagnostics Setup", "DiagnosticSetupControl" },
        };

        private readonly string m_folder = Folder();

        /// <summary>A folder of the test's own for its files (a file dialog lists the folder it opens in).</summary>
        internal static string Folder() => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "revqube-" + Path.GetRandomFileName())).FullName;

        public void Dispose() => Directory.Delete(m_folder, true);

        /// <summary>The stand-in as a cyleDex whose board A carries two cells (the board configuration it reports).</summary>
        internal static StandInDevice Device()
        {
            var device = new StandInDevice();
            device.KeepPacket(new byte[] { 0x64, 0x88, 2, 0, 0, 0, 0 });
            return device;
        }

        /// <summary>Through the screens: cells A1 and A2 used, on Platform 1 (named), which System 1 weighs.</summary>
        internal static void AssignCells(RevolutionApp app, string platformName)
        {
            ListView cells = Ui.Find<ListView>(app.Open("Cells"), "cellsList");
            cells.Items[0].Checked = true;
            cells.Items[1].Checked = true;
            Control platforms = app.Open("Platforms");
            TreeView tree = Ui.Find<TreeView>(platforms, "tvwAvailableCells");
            for (int i = 0; i < 2; i++)
            {
                tree.SelectedNode = tree.Nodes[0].Nodes[0].Nodes[0];
                Ui.Click(platforms, "btnAdd_Click");
            }
            Ui.Find<TextBox>(platforms, "txtName").Text = platformName;
            Ui.Find<ListView>(app.Open("Systems"), "assignedPlatforms").Items[0].Checked = true;
        }

        /// <summary>Communications, Send Configuration with every section of the Download window chosen.</summary>
        internal static string SendConfiguration(RevolutionApp app)
        {
            string status = null;
            Ui.WhenShown("DownloadForm", form =>
            {
                foreach (CheckBox section in Ui.Descendants(form).OfType<CheckBox>().Where(c => c.Enabled))
                    section.Checked = true;
                Ui.Press(form, "Begin");
                status = Ui.Find<Label>(form, "lblSending").Text;
                form.Close();
            });
            app.Click("mnuCommDownload_Click");
            return status;
        }

        /// <summary>The packet bytes (command, sub-command, data) of a packet the module wrapped.</summary>
        internal static byte[] Body(byte[] wrapped)
        {
            byte[] body;
            Assert.Equal(EVTADOR.Revolution.revqube.v313.PacketError.Success, EVTADOR.Revolution.revqube.v313.Packet.DewrapPacket(out body, wrapped));
            return body;
        }

        /// <summary>File, New: the template in the program folder names the module, which loads with its navigation and its Navigation and Interactive menus and opens on the cyleDex Info screen.</summary>
        [Fact]
        public void FileNewListsTheModelAndLoadsItsNavigationAndFirstScreen()
        {
            var template = new XmlDocument();
            template.Load(Path.Combine(RevolutionApp.ProgramFolder, "cyleDex.v313.xml"));
            Assert.Equal(Dll, template.SelectSingleNode("//Revolution/ChildDLL/@Name").Value);
            Assert.True(File.Exists(Path.Combine(RevolutionApp.ProgramFolder, Dll)));

            using (var app = new RevolutionApp(Dll))
            {
                var rev = app.NewDocument<EVTADOR.Revolution.revqube.v313.Indicator>();
                Assert.Equal("cyleDex", rev.IndicatorName);
                Assert.Equal("313", rev.SoftwareRevision);
                Assert.Equal(new[] { "cyleDex" }, app.ExplorerBar.Groups.Select(g => g.Text).ToArray());
                Assert.Equal(SCREENS.Select(s => s[0]), app.NavigationItems.Select(i => i.Text));
                Assert.Equal("InfoControl", app.Screen.GetType().Name);
                Assert.Equal("cyleDex", Ui.Find<Label>(app.Screen, "lblModelName").Text);
                Assert.Contains("&Interactive", app.Form.Menu.MenuItems.Cast<MenuItem>().Select(m => m.Text));
                Assert.Empty(app.Messages);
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
                    app.Open(screen[0] == "Core" ? "Cells" : "Core");
                    app.NavigationMenu.MenuItems.Cast<MenuItem>().First(m => m.Text == screen[0]).PerformClick();
                    Assert.Equal(screen[1], app.Screen.GetType().Name);
                    app.Open(screen[0] == "Core" ? "Cells" : "Core");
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
                Assert.Equal("Comm 1", Ui.Find<ComboBox>(app.Open("Core"), "autoTransmitPortList").Text);
                Control cells = app.Open("Cells");
                Assert.Equal("A1", Ui.Find<TextBox>(cells, "cellName").Text);
                Assert.Equal("1000", Ui.Find<TextBox>(cells, "capacity").Text);
                Assert.Equal("3", Ui.Find<TextBox>(cells, "factorySensitivity").Text);
                Control platforms = app.Open("Platforms");
                Assert.Equal("Platform 1", Ui.Find<TextBox>(platforms, "txtName").Text);
                Assert.Equal("Paired", Ui.Find<ListBox>(platforms, "platformSectionTypeList").Text);
                Control systems = app.Open("Systems");
                Assert.Equal("lb", Ui.Find<TextBox>(systems, "units").Text);
                Assert.Equal("XXXXXX", Ui.Find<ComboBox>(systems, "decimalPointList").Text);
                Assert.Equal("Manual Tare", Ui.Find<ListBox>(systems, "lstTareType").Text);
                Control io = app.Open("Digital I/O");
                Assert.Equal("Host", Ui.Find<ListBox>(io, "modeList").Text);
                Assert.Equal("Input", Ui.Find<ComboBox>(io, "directionList").Text);
                Assert.Equal("10000", Ui.Find<TextBox>(app.Open("Analog Outputs"), "fullScaleValue").Text);
                Control diagnostics = app.Open("Diagnostics Setup");
                Assert.Equal("10", Ui.Find<TextBox>(diagnostics, "txtPercentFullScale").Text);
                Assert.Equal("0.5", Ui.Find<TextBox>(diagnostics, "noiseAllowed").Text);
                Assert.False(app.Indicator.IsDirty);

                Ui.Find<TextBox>(app.Open("Systems"), "units").Text = "kg";
                Assert.True(app.Indicator.IsDirty);
                Assert.Equal("kg", Ui.Find<TextBox>(app.Open("Systems"), "units").Text);
            }
        }

        /// <summary>Save As writes the setup under its ConfigHash and names the file in the title bar; Open reads it back, and a changed Config is refused.</summary>
        [Fact]
        public void SaveAndOpenRoundTripTheSetup()
        {
            string file = Path.Combine(m_folder, "cyledex.rev");
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                AssignCells(app, "Hopper");
                app.SaveAs(file);
                string saved = File.ReadAllText(file);
                Assert.Contains("<ConfigHash value=", saved);
                Assert.Contains("<IndicatorModel value=\"cyleDex\"", saved);
                Assert.Contains("<ChildAssembly value=\"" + Dll + "\"", saved);
                Assert.False(app.Indicator.IsDirty);
                Assert.Contains("cyledex.rev", app.Form.Text);
            }
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                app.OpenFile(file);
                Control platforms = app.Open("Platforms");
                Assert.Equal("Hopper", Ui.Find<TextBox>(platforms, "txtName").Text);
                Assert.Equal(new[] { "A1", "A2" }, Ui.Find<ListView>(platforms, "lvwAssignedCells").Items.Cast<ListViewItem>().Select(i => i.Text));
                Assert.True(Ui.Find<ListView>(app.Open("Systems"), "assignedPlatforms").Items[0].Checked);
                Assert.False(app.Indicator.IsDirty);
                Assert.Empty(app.Messages);

                var xml = new XmlDocument();
                xml.Load(file);
                XmlNode config = xml.SelectSingleNode("//Indicator/Config");
                config.InnerText = config.InnerText.Substring(0, 100) + (config.InnerText[100] == 'A' ? 'B' : 'A') + config.InnerText.Substring(101);
                string tampered = Path.Combine(m_folder, "tampered.rev");
                xml.Save(tampered);
                Assert.False(app.Indicator.Load(tampered));

                // Settings of a type the module does not save (a plain Hashtable) under a matching hash are refused before any is made.
                var other = new MemoryStream();
                new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(other, new System.Collections.Hashtable { { "A", "B" } });
                config.InnerText = Convert.ToBase64String(other.ToArray());
                byte[] hash = System.Security.Cryptography.SHA1.Create().ComputeHash(new System.Text.UnicodeEncoding().GetBytes(config.InnerText));
                ((XmlElement)xml.SelectSingleNode("//Indicator/ConfigHash")).SetAttribute("value", string.Join(" ", hash.Select(b => b.ToString())) + " ");
                xml.Save(tampered);
                Assert.Throws<System.Runtime.Serialization.SerializationException>(() => app.Indicator.Load(tampered));
            }
        }

        /// <summary>Send Configuration (after the configuration-mode check) sends every section's packet to the cyleDex, which keeps it, then resets the cyleDex.</summary>
        [Fact]
        public void SendConfigurationSendsEverySectionThenResetsTheCyleDex()
        {
            using (var device = Device())
            using (var app = new RevolutionApp(Dll))
            {
                var rev = app.NewDocument<EVTADOR.Revolution.revqube.v313.Indicator>();
                AssignCells(app, "Hopper");
                app.Connect(device);
                Assert.Equal("Download Complete", SendConfiguration(app));
                Assert.Empty(app.Messages);

                var expected = new List<byte[]> { rev.Core.BuildSetMiscValuesPacket(), rev.Cells.getCell(0, 0).BuildInitPacket(), rev.Cells.getCell(1, 0).BuildInitPacket(),
                    rev.AnalogOutputs.getAnalogOutput(0).BuildInitPacket(), rev.Algorithm.BuildWriteDeadCellConfig(0), rev.Algorithm.BuildWriteEnableAlgorithmsPacket() };
                for (int i = 0; i < 4; i++)
                {
                    expected.Add(rev.Platforms.GetPlatform(i).BuildInitPacket());
                    expected.Add(rev.Systems.GetSystem(i).BuildInitPacket());
                    expected.Add(rev.Calibrations[(byte)i].BuildCalWritePacket());
                }
                for (int i = 0; i < 8; i++)
                    expected.Add(rev.DigitalIOs[i].BuildInitPacket());
                foreach (byte[] packet in expected)
                    Assert.Contains(Body(packet), device.Packets);
                Assert.Equal("64 80 8F", device.Commands.Last());
                Assert.DoesNotContain(device.Packets, p => p[0] == 0x61 && p[2] > 1);
            }
        }

        /// <summary>On the Systems screen, unticking a platform takes it off the system.</summary>
        [Fact]
        public void UntickingAPlatformTakesItOffTheSystem()
        {
            using (var app = new RevolutionApp(Dll))
            {
                var rev = app.NewDocument<EVTADOR.Revolution.revqube.v313.Indicator>();
                AssignCells(app, "Hopper");
                Assert.NotNull(rev.Systems.GetSystem(0).Platforms[0]);
                Ui.Find<ListView>(app.Screen, "assignedPlatforms").Items[0].Checked = false;
                Assert.Null(rev.Systems.GetSystem(0).Platforms[0]);
            }
        }

        /// <summary>On the Analog Outputs screen, choosing another source system sets the output's system.</summary>
        [Fact]
        public void ChoosingAnAnalogOutputsSystemKeepsIt()
        {
            using (var app = new RevolutionApp(Dll))
            {
                var rev = app.NewDocument<EVTADOR.Revolution.revqube.v313.Indicator>();
                AssignCells(app, "Hopper");
                rev.Systems.GetSystem(1).Platforms[0] = rev.Platforms.GetPlatform(0);
                Ui.Find<ListBox>(app.Open("Analog Outputs"), "systemsList").SelectedIndex = 1;
                Assert.Equal(1, rev.AnalogOutputs.getAnalogOutput(0).SystemNumber);
            }
        }

        /// <summary>Get Configuration reads the cyleDex's board (cell counts, serial numbers) and every section the stand-in keeps, and the screens show them.</summary>
        [Fact]
        public void GetConfigurationFillsTheScreensFromTheCyleDex()
        {
            using (var device = Device())
            using (var app = new RevolutionApp(Dll))
            {
                byte[] serial;
                EVTADOR.Revolution.revqube.v313.Packet.Encode32Bits(out serial, 123456);
                device.KeepPacket(new byte[] { 0x64, 0x82 }.Concat(serial).ToArray());
                app.NewDocument();
                AssignCells(app, "Hopper");
                Ui.Find<TextBox>(app.Open("Cells"), "capacity").Text = "250";
                Ui.Find<TextBox>(app.Open("Core"), "autoTransmitTime").Text = "5";
                Ui.Find<TextBox>(app.Open("Systems"), "name").Text = "Line";
                Ui.Find<TextBox>(app.Open("Digital I/O"), "name").Text = "Gate";
                Ui.Find<TextBox>(app.Open("Analog Outputs"), "zeroValue").Text = "12.5";
                Ui.Find<TextBox>(app.Open("Diagnostics Setup"), "cellBalanceValue").Text = "20";
                app.Connect(device);
                SendConfiguration(app);

                app.NewDocument();
                app.Click("mnuCommUpload_Click");
                Assert.Empty(app.Messages);
                Control core = app.Open("Core");
                Assert.Equal("5", Ui.Find<TextBox>(core, "autoTransmitTime").Text);
                Assert.Equal("123456", Ui.Find<ListBox>(core, "serialNumberList").Items[0]);
                Assert.Equal("2", Ui.Find<ListView>(core, "boardConfigList").Items[0].SubItems[1].Text);
                Assert.Equal("250", Ui.Find<TextBox>(app.Open("Cells"), "capacity").Text);
                Control platforms = app.Open("Platforms");
                Assert.Equal("Hopper", Ui.Find<TextBox>(platforms, "txtName").Text);
                Assert.Equal(new[] { "A1", "A2" }, Ui.Find<ListView>(platforms, "lvwAssignedCells").Items.Cast<ListViewItem>().Select(i => i.Text));
                Assert.Equal("Line", Ui.Find<TextBox>(app.Open("Systems"), "name").Text);
                Assert.Equal("Gate", Ui.Find<TextBox>(app.Open("Digital I/O"), "name").Text);
                Assert.Equal("12.5", Ui.Find<TextBox>(app.Open("Analog Outputs"), "zeroValue").Text);
                Assert.Equal("20", Ui.Find<TextBox>(app.Open("Diagnostics Setup"), "cellBalanceValue").Text);
            }
        }

        /// <summary>Send and Get Section move only the section of the screen shown.</summary>
        [Fact]
        public void GetAndSendSectionMoveOnlyTheScreensSection()
        {
            using (var device = Device())
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                app.Connect(device);
                Control platforms = app.Open("Platforms");
                Ui.Find<TextBox>(platforms, "txtName").Text = "Hopper";
                app.Click("mnuCommDownloadSection_Click");
                Assert.Equal(new[] { "62 81 80" }, device.Commands.Select(c => c.Substring(0, 8)));

                Ui.Find<TextBox>(platforms, "txtName").Text = "Conveyor";
                app.Click("mnuCommUploadSection_Click");
                Assert.Equal("62 80 80", device.Commands.Last());
                Assert.Equal("Hopper", Ui.Find<TextBox>(app.Screen, "txtName").Text);
                Assert.Empty(app.Messages);
            }
        }

        /// <summary>Connect asks the cyleDex for no verify reply (the template names no verify command) and the post-connect verification passes; the configuration-mode check lets a send go on a live link; a send with no section chosen asks for one.</summary>
        [Fact]
        public void ConnectNeedsNoVerifyReplyAndTheDownloadChecksGuardASend()
        {
            using (var device = Device())
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                app.Connect(device);
                Assert.Empty(device.Commands);
                Assert.True(app.Indicator.PostConnectVerification(app.Comm));
                Assert.False(app.Indicator.IsInConfigMode(app.Comm));

                Ui.WhenShown("DownloadForm", form =>
                {
                    foreach (CheckBox section in Ui.Descendants(form).OfType<CheckBox>())
                        section.Checked = false;
                    Ui.Press(form, "Begin");
                    form.Close();
                });
                app.Click("mnuCommDownload_Click");
                Assert.Contains("Please select a section to download.", string.Join(" | ", app.Messages));
                Assert.Empty(device.Commands);
            }
        }

        /// <summary>File, Print prints every section and Print Section the screen shown (printed to a file in the print dialog).</summary>
        [Fact]
        public void PrintCoversEverySectionAndPrintSectionTheScreenShown()
        {
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                AssignCells(app, "Hopper");
                Ui.Find<TextBox>(app.Open("Systems"), "name").Text = "Line";
                string all = app.PrintToFile("mnuFilePrint_Click", Path.Combine(m_folder, "all.ps"));
                foreach (string heading in new[] { "Core Configuration", "Load Cell Configuration", "Platform Configuration", "System Configuration",
                    "Analog Output Configuration", "Digital I/O Configuration", "Diagnostics Setup", "Calibration", "Hopper", "Line" })
                    Assert.Contains(heading, all);
                string section = app.PrintToFile("mnuFilePrintSection_Click", Path.Combine(m_folder, "section.ps"));
                Assert.Contains("Line", section);
                Assert.DoesNotContain("Core Configuration", section);
            }
        }

        /// <summary>Edit, Reload Defaults puts the screen's section back to the template's values (the screens offer no clipboard edits).</summary>
        [Fact]
        public void ReloadDefaultsPutsTheScreensSectionBack()
        {
            using (var app = new RevolutionApp(Dll))
            {
                var rev = app.NewDocument<EVTADOR.Revolution.revqube.v313.Indicator>();
                Ui.Find<TextBox>(app.Open("Core"), "autoTransmitTime").Text = "5";
                Assert.Equal(5f, rev.Core.AutoTransmitTime);

                app.Click("mnuEditReloadDefaults_Click");
                Assert.Equal(0f, rev.Core.AutoTransmitTime);
                Assert.Equal("0", Ui.Find<TextBox>(app.Screen, "autoTransmitTime").Text);
            }
        }
    }
}
