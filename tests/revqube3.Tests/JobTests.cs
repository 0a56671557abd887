using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using IndicatorStandIn;
using Revolution.Testing;
using Xunit;

namespace revqube3.Tests
{
    /// <summary>
    /// The qube3 module's jobs, each run through Revolution's own menu handlers with MainForm open
    /// under Xvfb and the module loaded from the program folder; the indicator is the stand-in.
    /// </summary>
    [Collection("Revolution")]
    public class JobTests : IDisposable
    {
        /// <summary>
        /// Module file handed to every RevolutionApp here and expected as the template's ChildDLL
        /// name. Being internal, it can be reached from elsewhere in the test assembly.
        /// </summary>
        internal const string Dll = "revqube3.dll";

        /// <summary>
        /// xUnit makes a new instance of the class for each test, so each test gets its own folder.
        /// GetRandomFileName keeps repeated runs from meeting an old folder, and FullName keeps the
        /// path absolute.
        /// </summary>
        private readonly string m_folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "revqube3-" + Path.GetRandomFileName())).FullName;

        /// <summary>
        /// The delete is recursive, so the .rev and .txt files a test wrote go with the folder. A
        /// test that wrote nothing still has its empty folder removed.
        /// </summary>
        public void Dispose() => Directory.Delete(m_folder, true);

        /// <summary>Navigation item and the screen it opens.</summary>
        private static readonly string[][] SCREENS =
        {
            new[] { "Scale General", "ScaleGeneralControl" }, new[] { "Scales", "ScalesControl" },
            new[] { "Comm Ports", "CommControl" }, new[] { "System Config", "SystemConfigControl" },
        };

        /// <summary>File, New: the picker reads the template's header in the program folder, the module loads with its navigation groups and items and opens on the Scale General screen.</summary>
        [Fact]
        public void FileNewListsTheModelAndLoadsItsNavigationAndFirstScreen()
        {
            using (var app = new RevolutionApp(Dll))
            {
                var template = new XmlDocument();
                // The template is loaded straight from the program folder, so the expected header
                // values below are compared against that file as the picker reads it.
                template.Load(Path.Combine(RevolutionApp.ProgramFolder, "qube3.xml"));
                // SelectIndicatorForm is looked up by full name in the assembly that defines the
                // main form's type and built with its parameterless constructor. It is never
                // shown; the using only disposes it. If the name were not found, GetType would
                // give null and CreateInstance would throw.
                using (var picker = (Form)Activator.CreateInstance(app.Form.GetType().Assembly.GetType("EVTADOR.Revolution.SelectIndicatorForm")))
                {
                    // Calls the picker's ExtractXMLValue by name, passing the loaded template, an
                    // XPath to a header element and the attribute wanted. The result is cast to
                    // string, so any other return type fails the cast.
                    Func<string, string, string> read = (path, attribute) => (string)Ui.Call(picker, "ExtractXMLValue", template, path, attribute);
                    // The six fields are compared as one array so a failure shows all of them. The
                    // last must equal Dll, which ties the template to this module file.
                    Assert.Equal(new[] { "0", "qube3", "1.00", "VERSION", "qube3", Dll },
                                 new[] { read("//Revolution/ModelNbr", "Number"), read("//Revolution/ModelName", "Name"), read("//Revolution/ModelRev", "Version"),
                                         read("//Revolution/VerifyCommand", "Value"), read("//Revolution/VerifyPattern", "Value"), read("//Revolution/ChildDLL", "Name") });
                }

                // The generic NewDocument is used to get the indicator as the module's Indicator
                // type, so IndicatorName can be read without a cast.
                var qube = app.NewDocument<EVTADOR.Revolution.revqube3.Indicator>();
                Assert.Equal("qube3", qube.IndicatorName);
                Assert.Equal(new[] { "Scale", "Base Configuration", "System" }, app.ExplorerBar.Groups.Select(g => g.Text).ToArray());
                // SCREENS holds the expected navigation texts in order. Comparing the two
                // sequences fails if an item is missing, extra or moved.
                Assert.Equal(SCREENS.Select(s => s[0]), app.NavigationItems.Select(i => i.Text));
                Assert.Equal("ScaleGeneralControl", app.Screen.GetType().Name);
                // Messages must stay empty, so a load that reported anything fails even when every
                // screen came up.
                Assert.Empty(app.Messages);
            }
        }

        internal static StandInDevice Device(params string[] values)
        {
            var device = new StandInDevice { Version = "qube3 1.00" };
            device.Seed(values);
            return device;
        }

        /// <summary>The Scales screen with one of its scales chosen in its list.</summary>
        internal static Control Scale(RevolutionApp app, int number)
        {
            return Choose(app.Open("Scales"), "lvwScales", number);
        }

        /// <summary>The Comm Ports screen with one of its ports chosen in its list.</summary>
        internal static Control Port(RevolutionApp app, int number)
        {
            return Choose(app.Open("Comm Ports"), "lvwPorts", number);
        }

        /// <summary>
        /// Selects exactly one row of the named list on the screen. Rows are matched by their Tag,
        /// which must be the string "#" plus the number; for example, 2 matches "#2". Single throws
        /// when no row, or more than one, has that tag, so a missing scale or port fails right
        /// here. DoEvents then processes pending window messages, so the screen has reacted to the
        /// selection before callers read its controls.
        /// </summary>
        private static Control Choose(Control screen, string listName, int number)
        {
            ListView list = Ui.Find<ListView>(screen, listName);
            // ToList copies the selected rows first, because deselecting while walking
            // SelectedItems would change the collection being enumerated. Without this step, an
            // earlier choice would stay selected alongside the new one.
            list.SelectedItems.Cast<ListViewItem>().ToList().ForEach(i => i.Selected = false);
            // The string cast throws for a Tag of another type. A null Tag casts to null and
            // simply does not match.
            list.Items.Cast<ListViewItem>().Single(i => (string)i.Tag == "#" + number).Selected = true;
            Application.DoEvents();
            return screen;
        }

        /// <summary>Every navigation item opens its screen, and so do the Navigation menu's entry and the Go To dialog's.</summary>
        [Fact]
        public void EveryScreenOpensFromTheNavigationTheMenuAndGoTo()
        {
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                // Each screen is reached three ways: its navigation item, its Navigation menu
                // entry and Go To. Before each way, a different screen is opened, so the check
                // proves the route switched screens rather than finding the target already shown.
                foreach (string[] screen in SCREENS)
                {
                    // Scales serves as the other screen for every entry but itself; for Scales,
                    // Comm Ports is used instead.
                    string other = screen[0] == "Scales" ? "Comm Ports" : "Scales";
                    app.Open(other);
                    // Open returns the screen reached through the navigation item. Its type name
                    // must match the class paired with it in SCREENS.
                    Assert.Equal(screen[1], app.Open(screen[0]).GetType().Name);
                    app.Open(other);
                    // Single fails if the menu has no entry with this text, or more than one.
                    // PerformClick runs the entry's handler as a click would.
                    app.NavigationMenu.MenuItems.Cast<MenuItem>().Single(m => m.Text == screen[0]).PerformClick();
                    Assert.Equal(screen[1], app.Screen.GetType().Name);
                    app.Open(other);
                    Assert.Equal(screen[1], app.GoTo(screen[0]).GetType().Name);
                }
                Assert.Empty(app.Messages);
            }
        }

        /// <summary>The screens show the template's defaults; an edit marks the setup changed and is there when the screen is opened again.</summary>
        [Fact]
        public void EachScreenShowsTheTemplatesValuesAndKeepsAnEdit()
        {
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                Control general = app.Open("Scale General");
                // List boxes are compared by Text, their display text. For example, the screen
                // shows 60Hz while the saved file holds SMPRAT=60HZ.
                Assert.Equal("120Hz", Ui.Find<ListBox>(general, "lb_SMPRAT").Text);
                Assert.Equal("9.80665", Ui.Find<TextBox>(general, "origGravFactor").Text);
                Assert.Equal("NTEP", Ui.Find<ListBox>(general, "lb_REGULAT").Text);
                // Scale(app, 2) leaves the Scales screen shown with scale 2 chosen. The next two
                // lines read app.Screen, so they check scale 2's name and units. The same holds
                // for port 1 below.
                Assert.Equal("10000", Ui.Find<TextBox>(Scale(app, 2), "txtCapacity").Text);
                Assert.Equal("SCALE#2", Ui.Find<TextBox>(app.Screen, "tb_CMD_SC_NAME").Text);
                Assert.Equal("Pounds", Ui.Find<ListBox>(app.Screen, "primaryUnitsList").Text);
                Assert.Equal("9600", Ui.Find<ListBox>(Port(app, 1), "baudRateList").Text);
                Assert.Equal("Command", Ui.Find<ListBox>(app.Screen, "triggerList").Text);
                Assert.Equal("RS-485", Ui.Find<ListBox>(Port(app, 2), "portTypeList").Text);
                // The template leaves the first board ID empty.
                Assert.Equal("", Ui.Find<TextBox>(app.Open("System Config"), "tb_FCB_ID1").Text);
                // Opening screens and choosing rows must not mark the setup changed; only the
                // edits below may.
                Assert.False(app.Indicator.IsDirty);

                // The flag must be set as soon as the text changes, before any other screen is
                // opened.
                Ui.Find<TextBox>(Scale(app, 2), "txtCapacity").Text = "500";
                Assert.True(app.Indicator.IsDirty);
                Ui.Choose(Port(app, 2), "baudRateList", "19200");
                Ui.Choose(app.Open("Scale General"), "lb_SMPRAT", "60Hz");
                Ui.Find<TextBox>(app.Open("System Config"), "tb_FCB_ID3").Text = "B3";
                // Reopening each screen shows the edits outlived leaving it. Scale 1 keeping 10000
                // shows the capacity edit reached scale 2 only.
                Assert.Equal("500", Ui.Find<TextBox>(Scale(app, 2), "txtCapacity").Text);
                Assert.Equal("10000", Ui.Find<TextBox>(Scale(app, 1), "txtCapacity").Text);
                Assert.Equal("19200", Ui.Find<ListBox>(Port(app, 2), "baudRateList").Text);
                Assert.Equal("60Hz", Ui.Find<ListBox>(app.Open("Scale General"), "lb_SMPRAT").Text);
                Assert.Equal("B3", Ui.Find<TextBox>(app.Open("System Config"), "tb_FCB_ID3").Text);
                Assert.True(app.Indicator.IsDirty);
            }
        }

        /// <summary>Save As writes the setup under its ConfigHash and names the file in the title bar, Open reads it back (a changed Config is refused), and Import takes its values into a new setup.</summary>
        [Fact]
        public void SaveAndOpenRoundTripTheSetupAndImportTakesAnotherFilesValues()
        {
            // Written inside the test's own folder, so Dispose removes it. Each of the three using
            // blocks starts a fresh app, so the second and third see this setup only through the
            // file.
            string file = Path.Combine(m_folder, "setup.rev");
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                Ui.Find<TextBox>(Scale(app, 2), "txtCapacity").Text = "500";
                Ui.Choose(Port(app, 2), "baudRateList", "19200");
                Ui.Choose(app.Open("Scale General"), "lb_SMPRAT", "60Hz");
                Ui.Find<TextBox>(app.Open("System Config"), "tb_FCB_ID3").Text = "B3";
                app.SaveAs(file);
                string saved = File.ReadAllText(file);
                Assert.Contains("<ConfigHash value=", saved);
                // The list mixes the four edits with template values that were never touched, such
                // as SC.NCELLS#1=1,2,3,4 and LC.ID#24=LC24, so untouched settings must be written
                // too. Note that the list value 60Hz is saved as SMPRAT=60HZ.
                foreach (string line in new[] { "SC.CAPACITY#2=500", "EDP.BAUD#2=19200", "SMPRAT=60HZ", "FCB.ID#3=B3", "SC.NCELLS#1=1,2,3,4", "LC.ID#24=LC24", "HARDWARE=FF,FF" })
                    Assert.Contains(line, saved);
                // Saving clears the dirty flag and puts the file name into the window title.
                Assert.False(app.Indicator.IsDirty);
                Assert.Contains("setup.rev", app.Form.Text);
            }
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                app.OpenFile(file);
                Assert.Equal("500", Ui.Find<TextBox>(Scale(app, 2), "txtCapacity").Text);
                Assert.Equal("19200", Ui.Find<ListBox>(Port(app, 2), "baudRateList").Text);
                Assert.Equal("60Hz", Ui.Find<ListBox>(app.Open("Scale General"), "lb_SMPRAT").Text);
                Assert.Equal("B3", Ui.Find<TextBox>(app.Open("System Config"), "tb_FCB_ID3").Text);
                // A setup just opened from its file counts as unchanged.
                Assert.False(app.Indicator.IsDirty);

                string tampered = Path.Combine(m_folder, "tampered.rev");
                // The copy differs from the saved file only in one Config value, 500 becoming 600,
                // while its ConfigHash stays as saved. Load is called on the indicator directly,
                // so its false result can be asserted.
                File.WriteAllText(tampered, File.ReadAllText(file).Replace("SC.CAPACITY#2=500", "SC.CAPACITY#2=600"));
                Assert.False(app.Indicator.Load(tampered));
            }
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                app.ImportFile(file);
                Assert.Equal("500", Ui.Find<TextBox>(Scale(app, 2), "txtCapacity").Text);
                // After Import the setup must be dirty, unlike after Open above, where the flag
                // stayed false.
                Assert.True(app.Indicator.IsDirty);
            }
        }

        /// <summary>Revolution started with a saved setup as its argument (README: mono Revolution.exe [file.rev]) opens it while its splash screen is up: the window's title names the file. The Scale General screen's sample rate list scrolls to 60Hz as it is made.</summary>
        [Fact]
        public void StartedWithASavedSetupRevolutionOpensIt()
        {
            string file = Path.Combine(m_folder, "start.rev");
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                // The sample rate is moved off its default before saving, so the started program
                // opens a setup that differs from the template.
                Ui.Choose(app.Open("Scale General"), "lb_SMPRAT", "60Hz");
                // Under another name, so that only the started program's title can name start.rev.
                File.Copy(app.SaveAs(Path.Combine(m_folder, "setup.rev")), file);
            }
            // The host executable of the current process is reused to run Revolution.exe with the
            // setup path as its argument. The path is quoted so that spaces keep it one argument.
            // The working directory is the program folder, the same one
            // RevolutionApp.ProgramFolder names.
            var start = new ProcessStartInfo(Process.GetCurrentProcess().MainModule.FileName, "Revolution.exe \"" + file + "\"")
                { WorkingDirectory = RevolutionApp.ProgramFolder, UseShellExecute = false };
            using (Process revolution = Process.Start(start))
            {
                try
                {
                    bool opened = false;
                    // Polls up to 60 times with a 500 ms sleep, about 30 seconds in all. Each pass
                    // lists every X window with xwininfo -root -tree. The search text includes the
                    // double quotes xwininfo prints around window names, so only a title of
                    // exactly "Revolution start.rev" matches.
                    for (int i = 0; i < 60 && !opened; i++)
                    {
                        Thread.Sleep(500);
                        var windows = new ProcessStartInfo("xwininfo", "-root -tree") { UseShellExecute = false, RedirectStandardOutput = true };
                        using (Process xwininfo = Process.Start(windows))
                            opened = xwininfo.StandardOutput.ReadToEnd().Contains("\"Revolution start.rev\"");
                    }
                    Assert.True(opened);
                }
                finally
                {
                    // Kill and WaitForExit run even when the assertion fails, so the started
                    // program never outlives the test or keeps files open in the folder Dispose
                    // deletes.
                    revolution.Kill();
                    revolution.WaitForExit();
                }
            }
        }

        /// <summary>Import of a plain dump (.txt): lines end in CR LF or CR alone, only the first '=' splits a line, a line without one is skipped, and what the dump leaves out keeps the template's default.</summary>
        [Fact]
        public void ImportOfADumpTakesEachLineUpToItsFirstEqualsSign()
        {
            string dump = Path.Combine(m_folder, "dump.txt");
            // The first line splits at its first '=' into SC.NAME#1 and A=B. EDP.BAUD#2=4800 ends
            // in a lone CR. DUMPALL has no '=' and is skipped. SC.CAPACITY#3=250 sets scale 3,
            // while scale 1's capacity is absent and must stay at the template's 10000.
            File.WriteAllText(dump, "SC.NAME#1=A=B\r\nEDP.BAUD#2=4800\rDUMPALL\r\nSC.CAPACITY#3=250\r\n");
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                app.ImportFile(dump);
                Assert.Equal("A=B", Ui.Find<TextBox>(Scale(app, 1), "tb_CMD_SC_NAME").Text);
                // app.Screen is still the Scales screen with scale 1 chosen.
                Assert.Equal("10000", Ui.Find<TextBox>(app.Screen, "txtCapacity").Text);
                Assert.Equal("250", Ui.Find<TextBox>(Scale(app, 3), "txtCapacity").Text);
                Assert.Equal("4800", Ui.Find<ListBox>(Port(app, 2), "baudRateList").Text);
                Assert.True(app.Indicator.IsDirty);
            }
        }

        /// <summary>Get Configuration reads the indicator's DUMPALL and its version, and the screens show it.</summary>
        [Fact]
        public void GetConfigurationFillsTheScreensFromTheDump()
        {
            // Seeds the values the indicator reports: one scale setting, units, a port baud,
            // general and regulation settings, a board ID, a load cell assignment and ID, and the
            // option-card hardware line.
            using (var device = Device("SC.CAPACITY#1=750", "SC.PRI.UNITS#1=KG", "EDP.BAUD#2=4800", "SMPRAT=30HZ", "REGULAT=INDUST", "REG.ZTARE=YES",
                "FCB.ID#2=0B22", "SC.NCELLS#2=5,6", "LC.ID#3=CELL3", "HARDWARE=61,65"))
            using (var app = new RevolutionApp(Dll))
            {
                var qube = app.NewDocument<EVTADOR.Revolution.revqube3.Indicator>();
                app.Connect(device);
                // The menu handler is invoked by its method name. Here Upload is the read from the
                // indicator into the setup.
                app.Click("mnuCommUpload_Click");

                Assert.Empty(app.Messages);
                Assert.Contains("DUMPALL", device.Commands);
                Assert.Equal("qube3 1.00", qube.FirmwareRevision);
                Assert.Equal("750", Ui.Find<TextBox>(Scale(app, 1), "txtCapacity").Text);
                // The dump's KG must show as Kilograms in the units list.
                Assert.Equal("Kilograms", Ui.Find<ListBox>(app.Screen, "primaryUnitsList").Text);
                // SC.NCELLS#2=5,6 gives scale 2 load cells, so its no-load-cells warning must be
                // hidden.
                Assert.False(Ui.Find<Label>(Scale(app, 2), "lbl_NoLoadCellsWarning").Visible);
                Assert.Equal("4800", Ui.Find<ListBox>(Port(app, 2), "baudRateList").Text);
                // With HARDWARE=61,65 in the dump, the port list must have a fifth row, checked
                // here by index 4.
                Assert.Equal("Port #5 (Opt Slot 2 Fiber)", Ui.Find<ListView>(app.Screen, "lvwPorts").Items[4].Text);
                Control general = app.Open("Scale General");
                Assert.Equal("30Hz", Ui.Find<ListBox>(general, "lb_SMPRAT").Text);
                // REG.ZTARE=YES must tick the check box.
                Assert.True(Ui.Find<CheckBox>(general, "cb_REG_ZTARE").Checked);
                Assert.Equal("0B22", Ui.Find<TextBox>(app.Open("System Config"), "tb_FCB_ID2").Text);
                Assert.Equal("CELL3", qube.Loadcell.GetLoadcell("#3")["LC.ID"].ToString());
                // Filling the setup from the indicator leaves it unchanged as far as IsDirty goes.
                Assert.False(qube.IsDirty);
            }
        }

        /// <summary>Send Configuration (after the configuration-mode check) sends every setting of the setup, the load cell assignment after the old one is cleared.</summary>
        [Fact]
        public void SendConfigurationSendsEveryParameterAfterTheConfigModeCheck()
        {
            string file = Path.Combine(m_folder, "setup.rev");
            using (var device = Device())
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                Ui.Find<TextBox>(Scale(app, 3), "txtCapacity").Text = "2500";
                Ui.Choose(Port(app, 2), "terminationList", "CR");
                // The setup is saved before sending so that its Config text can serve below as the
                // list of what must be sent.
                app.SaveAs(file);
                app.Connect(device);

                string status = null;
                // The callback is registered before the menu click, because it must be waiting
                // when DownloadForm appears. Inside it, every section check box is ticked, Begin
                // is pressed, the status label is read and the form is closed, so the click can
                // return.
                Ui.WhenShown("DownloadForm", form =>
                {
                    foreach (CheckBox section in Ui.Descendants(form).OfType<CheckBox>())
                        section.Checked = true;
                    Ui.Press(form, "Begin");
                    status = Ui.Find<Label>(form, "lblSending").Text;
                    form.Close();
                });
                app.Click("mnuCommDownload_Click");

                Assert.Equal("Download Complete", status);
                // Only commands after KNIX count: what connecting sent is dropped, and Skip(1)
                // drops KNIX itself. If KNIX was never sent, the array is empty and the comparison
                // below fails.
                string[] sent = device.Commands.SkipWhile(c => c != "KNIX").Skip(1).ToArray();
                var config = new XmlDocument();
                config.Load(file);
                // Everything saved is sent but what the indicator only reports (ReadOnly in the
                // template) and the option cards; each scale's load cells are freed first.
                string[] readOnly = { "SC.NUMWEIGH#", "SC.MAX_WEIGHT#", "SC.MAX_DATE#", "SC.EMULSNAP#", "HARDWARE=" };
                // The Config text is split on CR LF, and lines starting with a listed prefix are
                // dropped; for example, a SC.NUMWEIGH#1 line goes while SC.CAPACITY#3=2500 stays.
                // Range(1, 4) then adds SC.NCELLS#1=NONE through SC.NCELLS#4=NONE.
                string[] expected = config.SelectSingleNode("//Indicator/Config").InnerText
                    .Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries)
                    .Where(l => !readOnly.Any(l.StartsWith))
                    .Concat(Enumerable.Range(1, 4).Select(n => "SC.NCELLS#" + n + "=NONE")).ToArray();
                // Sorting both sides ignores order but keeps counts, so a setting sent twice or
                // not at all fails.
                Assert.Equal(expected.OrderBy(l => l), sent.OrderBy(l => l));
                // Order is checked separately: the first SC.NCELLS command must be scale 1's
                // clearing, ahead of any assignment.
                Assert.Equal("SC.NCELLS#1=NONE", sent.First(c => c.StartsWith("SC.NCELLS#")));
                Assert.Equal("2500", device.GetValue("SC.CAPACITY#3"));
                Assert.Equal("CR", device.GetValue("EDP.TERMIN#2"));
                // Scale 1 must end with 1,2,3,4 in the device, so its assignment was sent after
                // its NONE.
                Assert.Equal("1,2,3,4", device.GetValue("SC.NCELLS#1"));
            }
        }

        /// <summary>Send and Get Section move only the settings of the screen shown (the port chosen), after the configuration-mode check.</summary>
        [Fact]
        public void GetAndSendSectionMoveOnlyTheScreensSection()
        {
            using (var device = Device())
            using (var app = new RevolutionApp(Dll))
            {
                var qube = app.NewDocument<EVTADOR.Revolution.revqube3.Indicator>();
                app.Connect(device);
                Ui.Choose(app.Open("Scale General"), "lb_SMPRAT", "15Hz");
                // Counting commands before the click sets apart what this action sends from what
                // connecting sent.
                int before = device.Commands.Length;
                app.Click("mnuCommDownloadSection_Click");
                string[] sent = device.Commands.Skip(before).ToArray();
                Assert.Equal("KNIX", sent[0]);
                // After KNIX, the lines must equal, in order, the ScalesGeneral section's own Save
                // text split into lines. No setting from another section may go out.
                Assert.Equal(qube.ScalesGeneral.Save().Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries), sent.Skip(1));
                Assert.Equal("15HZ", device.GetValue("SMPRAT"));

                // The two ports now report new baud rates, and port 2 is chosen before reading its
                // section.
                device.Seed(new[] { "EDP.BAUD#2=57600", "EDP.BAUD#1=38400" });
                Port(app, 2);
                before = device.Commands.Length;
                app.Click("mnuCommUploadSection_Click");
                Assert.Contains("EDP.BAUD#2", device.Commands.Skip(before));
                // No command after the click may end in anything but #2, so port 1 is not read.
                // That is why port 1 still shows 9600 although the device holds 38400.
                Assert.DoesNotContain(device.Commands.Skip(before), c => !c.EndsWith("#2"));
                Assert.Equal("57600", Ui.Find<ListBox>(app.Screen, "baudRateList").Text);
                Assert.Equal("9600", Ui.Find<ListBox>(Port(app, 1), "baudRateList").Text);
            }
        }

        /// <summary>Connect verifies the indicator and reads its version and option cards (the Comm Ports screen lists the cards' ports); an indicator that refuses KNIX is not in configuration mode, and nothing is sent.</summary>
        [Fact]
        public void ConnectVerifiesTheIndicatorAndTheConfigModeCheckGuardsASend()
        {
            using (var device = Device("HARDWARE=61,65"))
            using (var app = new RevolutionApp(Dll))
            {
                var qube = app.NewDocument<EVTADOR.Revolution.revqube3.Indicator>();
                app.Connect(device);
                Assert.Contains("VERSION", device.Commands);
                Assert.Contains("HARDWARE", device.Commands);
                Assert.Equal("qube3 1.00", qube.FirmwareRevision);
                // Slot 2's value is trimmed before the comparison, so whitespace around it is
                // accepted; slot 1's must match exactly.
                Assert.Equal(new[] { "61", "65" }, new[] { qube.OptionCardHardwareSlot1, qube.OptionCardHardwareSlot2.Trim() });
                Assert.Equal(new[] { "Port #1 (RS232)", "Port #2 (RS422/485)", "Port #3 (Opt Slot 1 Channel 1)", "Port #4 (Opt Slot 1 Channel 2)", "Port #5 (Opt Slot 2 Fiber)" },
                    Ui.Find<ListView>(app.Open("Comm Ports"), "lvwPorts").Items.Cast<ListViewItem>().Select(i => i.Text));

                device.Refuse = true;
                Ui.Choose(app.Open("Scale General"), "lb_SMPRAT", "15Hz");
                int before = device.Commands.Length;
                app.Click("mnuCommDownloadSection_Click");
                // Joining the messages with " | " lets one Contains search all of them.
                Assert.Contains("configuration mode", string.Join(" | ", app.Messages));
                // KNIX must be the only command after the click: once it is refused, nothing of
                // the section is sent.
                Assert.Equal(new[] { "KNIX" }, device.Commands.Skip(before));
            }
        }

        /// <summary>Print covers every section, Print Section the screen shown, as the printing library's page renderer asks them for their text.</summary>
        [Fact]
        public void PrintCoversEverySectionAndPrintSectionTheScreenShown()
        {
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                Ui.Choose(Port(app, 2), "baudRateList", "2400");
                // Builds the print controller that both GetPrintData calls below are given.
                IPrintController pc = RevolutionApp.PrintDocumentOf((IChildPrint)app.Indicator);
                string all = ((IChildPrint)app.Indicator).GetPrintData(pc);
                foreach (string heading in new[] { "Loadcell Configuration", "Loadcell Assignment", "Scale Configuration", "Scale #5", "General Scale Configuration",
                    "System Configuration - Board Assignments", "Comm Port Configuration", "USB", "Digital I/O", "Analog Out Configuration", "Fieldbus", "Data Formats" })
                    Assert.Contains(heading, all);
                // Port 2's edited baud rate must appear as "Baud Rate: 2400" in the full printout.
                Assert.Contains("Baud Rate: 2400", all);
                Assert.Contains("Scale #1 Load Cells: 1,2,3,4", all);

                // app.Screen is the Comm Ports screen left by Port(app, 2), so its section has the
                // baud rate but no scale lines.
                string section = ((IChildPrint)app.Screen).GetPrintData(pc);
                Assert.Contains("Baud Rate: 2400", section);
                Assert.DoesNotContain("Scale #1", section);
            }
        }

        /// <summary>Edit, Copy and Paste move text between the screen's boxes into the setting; Reload Defaults puts the scale's settings back to the template's.</summary>
        [Fact]
        public void EditCopyPasteAndReloadDefaultsWorkOnTheScreenShown()
        {
            using (var app = new RevolutionApp(Dll))
            {
                var qube = app.NewDocument<EVTADOR.Revolution.revqube3.Indicator>();
                // The screen is cast to ContainerControl for CopyAndPaste.
                var screen = (ContainerControl)Scale(app, 1);
                TextBox from = Ui.Find<TextBox>(screen, "txtCapacity"), to = Ui.Find<TextBox>(screen, "tb_CMD_SC_CONSNUM");
                from.Text = "750";
                app.CopyAndPaste(screen, from, to);
                Assert.Equal("750", to.Text);
                // The pasted text must reach the scale's SC.CONSNUM setting, not only the box.
                Assert.Equal("750", qube.Scales.GetScale("#1")["SC.CONSNUM"].ToString());

                // Reload Defaults resets scale 1: SC.CONSNUM goes from 750 to 0, and the capacity
                // typed as 750 above goes back to 10000.
                app.Click("mnuEditReloadDefaults_Click");
                Assert.Equal("0", qube.Scales.GetScale("#1")["SC.CONSNUM"].ToString());
                Assert.Equal("10000", Ui.Find<TextBox>(app.Screen, "txtCapacity").Text);
            }
        }

        /// <summary>Tools, Scale Wizard on the Scales screen sets the scale's capacity and format; Tools, Calibration Wizard calibrates the scale's assigned load cells on the indicator and keeps the new calibration.</summary>
        [Fact]
        public void TheScaleAndCalibrationWizardsRunFromTheToolsMenu()
        {
            // Seeds scale 1's calibration values on the indicator, including the test weight, load
            // cell values and linearization points.
            using (var device = Device("SC.WVAL#1=10000", "SC.LC.CD#1=8000", "SC.LC.CW#1=80000", "SC.WLIN.F1#1=0", "SC.WLIN.F2#1=0",
                "SC.WLIN.F3#1=0", "SC.WLIN.F4#1=0", "SC.WLIN.V1#1=0", "SC.WLIN.V2#1=0", "SC.WLIN.V3#1=0", "SC.WLIN.V4#1=0"))
            using (var app = new RevolutionApp(Dll))
            {
                var qube = app.NewDocument<EVTADOR.Revolution.revqube3.Indicator>();
                // Scale 1 is chosen first, so both wizards work on it.
                Scale(app, 1);
                Ui.WhenShown("ScaleWizardForm", wizard =>
                {
                    Button next = Ui.Field<Button>(wizard, "btnNext");
                    // Next is clicked at most six times, and the loop stops as soon as the wizard
                    // hides, so it ends whether the wizard needs fewer steps or not.
                    for (int i = 0; i < 6 && wizard.Visible; i++)
                        next.PerformClick();
                });
                app.Click("mnuToolsScaleWizard_Click");
                Assert.Equal("120000", Ui.Find<TextBox>(app.Screen, "txtCapacity").Text);
                Assert.Equal("8888820", qube.Scales.GetScale("#1")["SC.PRI.FMT"].ToString());

                app.Connect(device);
                device.ModeCommands.AddRange(new[] { "SC.WZERO*", "SC.WSPAN*" });
                string title = null;
                // The steps: two Nexts, a test weight of 250, Next, Cal Zero, Next, Cal Span, then
                // two more Nexts to finish. The title is kept for the check below.
                Ui.WhenShown("CalibrationWizardForm", wizard =>
                {
                    title = wizard.Text;
                    Button next = Ui.Find<Button>(wizard, "btnNext");
                    next.PerformClick();
                    next.PerformClick();
                    Ui.Find<TextBox>(wizard, "txtTestWeight").Text = "250";
                    next.PerformClick();
                    Ui.Find<Button>(wizard, "btnCalZero").PerformClick();
                    next.PerformClick();
                    Ui.Find<Button>(wizard, "btnCalSpan").PerformClick();
                    next.PerformClick();
                    next.PerformClick();
                });
                app.Click("mnuToolsCalWizard_Click");

                Assert.Contains("Scale #1 (Load Cells 1,2,3,4)", title);
                // Filtered to these three commands, the log must show zero, then the 250 test
                // weight for scale 1, then span, in that order.
                Assert.Equal(new[] { "SC.WZERO#1", "SC.WVAL#1=250", "SC.WSPAN#1" },
                    device.Commands.Where(c => c == "SC.WZERO#1" || c.StartsWith("SC.WVAL#1=") || c == "SC.WSPAN#1"));
                Assert.Equal("250", qube.Scales.GetScale("#1")["SC.WVAL"].ToString());
                // 80000 matches the SC.LC.CW#1 value the device was seeded with.
                Assert.Equal("80000", Ui.Find<TextBox>(app.Screen, "wSpan").Text);
                Assert.True(qube.IsDirty);
            }
        }

        /// <summary>A zero calibration the indicator refuses leaves the Calibration Wizard's Next disabled, so the wizard cannot go on without it.</summary>
        [Fact]
        public void TheCalibrationWizardStaysOnAZeroCalibrationTheIndicatorRefuses()
        {
            // Unlike the previous test, no SC.WZERO* entry is added to ModeCommands here.
            using (var device = Device("SC.WVAL#1=10000", "SC.LC.CD#1=8000", "SC.LC.CW#1=80000"))
            using (var app = new RevolutionApp(Dll))
            {
                app.NewDocument();
                Scale(app, 1);
                app.Connect(device);
                bool nextEnabled = true;
                Ui.WhenShown("CalibrationWizardForm", wizard =>
                {
                    Button next = Ui.Find<Button>(wizard, "btnNext");
                    next.PerformClick();
                    next.PerformClick();
                    Ui.Find<TextBox>(wizard, "txtTestWeight").Text = "250";
                    next.PerformClick();
                    Ui.Find<Button>(wizard, "btnCalZero").PerformClick();
                    // Enabled is read before Cancel, while the wizard is still on the zero step.
                    nextEnabled = next.Enabled;
                    // Cancel closes the wizard, so the menu click can return.
                    Ui.Find<Button>(wizard, "btnCancel").PerformClick();
                });
                app.Click("mnuToolsCalWizard_Click");

                Assert.Contains("SC.WZERO#1", device.Commands);
                Assert.False(nextEnabled);
            }
        }

        /// <summary>The System Config screen's Auto Assign has the indicator assign its load cell boards (waiting for its answer) and shows the board IDs it then reads; Clear Assignments clears them; a lost link fails the step with a message.</summary>
        [Fact]
        public void TheSystemConfigScreenAssignsAndClearsTheLoadCellBoards()
        {
            // Seeds the reply to FCB.AUTOID, three board IDs and the reply to the finishing
            // command used by Clear Assignments.
            using (var device = Device("FCB.AUTOID=3 BOARDS ASSIGNED 1-3", "FCB.ID#1=0A11", "FCB.ID#2=0A22", "FCB.ID#3=0A33",
                "FCB.PBASSIGNID.FINISH=0 BOARDS ASSIGNED"))
            using (var app = new RevolutionApp(Dll))
            {
                var qube = app.NewDocument<EVTADOR.Revolution.revqube3.Indicator>();
                app.Connect(device);
                device.ModeCommands.Add("FCB.PBASSIGNID.START");
                Control screen = app.Open("System Config");
                Ui.Find<Button>(screen, "btn_AutoAssign").PerformClick();
                // From KNIX on, the sequence must be exactly this. All five board IDs are read
                // back, although only three were seeded.
                Assert.Equal(new[] { "KNIX", "FCB.AUTOID", "FCB.ID#1", "FCB.ID#2", "FCB.ID#3", "FCB.ID#4", "FCB.ID#5" },
                    device.Commands.SkipWhile(c => c != "KNIX"));
                Assert.Equal("0A22", Ui.Find<TextBox>(screen, "tb_FCB_ID2").Text);
                // The IDs read back must reach the indicator's SystemConfig as well as the screen.
                Assert.Equal("0A33", qube.SystemConfig["FCB.ID#3"].ToString());
                Assert.Empty(app.Messages);

                // Empty IDs are seeded so that the read after clearing shows blanks.
                device.Seed(new[] { "FCB.ID#1=", "FCB.ID#2=", "FCB.ID#3=" });
                Ui.Find<Button>(screen, "btn_ClearAssignments").PerformClick();
                Assert.Contains("FCB.PBASSIGNID.FINISH", device.Commands);
                Assert.Equal("", Ui.Find<TextBox>(screen, "tb_FCB_ID2").Text);
                Assert.Contains("Board Assignments Were Cleared", string.Join(" | ", app.Messages));

                device.Dispose();    // the link is lost: the step fails with its message and the buttons come back
                Ui.Find<Button>(screen, "btn_AutoAssign").PerformClick();
                Assert.Contains("Auto Assignment of Load Cell Boards Failed", string.Join(" | ", app.Messages));
                // After the failure, Auto Assign must be enabled again so the step can be retried.
                Assert.True(Ui.Find<Button>(screen, "btn_AutoAssign").Enabled);
            }
        }
    }
}
