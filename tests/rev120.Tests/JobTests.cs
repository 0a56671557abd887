/*
 * Drives each 120 module through a RevolutionApp: a new document from the template, screens opened
 * from the navigation, the menu and Go To, file save, open and import, and the communications jobs
 * against a StandInDevice. Every Theory runs once for rev120plus.dll and once for rev120.dll. The
 * Screens table lists the screens each module has, with a control and its template value where one
 * can be read. Device prepares an indicator with a firmware version and seeded parameters, and
 * tests that talk to it call Connect first. The Revolution collection keeps these tests from
 * running in parallel with the other tests in it.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using EVTADOR.Revolution.Interfaces;
using IndicatorStandIn;
using Revolution.Testing;
using Xunit;

namespace rev120.Tests
{
    /// <summary>
    /// The jobs of the two 120 modules, rev120plus and rev120 (whose start and most screens are
    /// rev120plus's, renamed), each from Revolution's own menus and navigation, against the
    /// indicator stand-in.
    /// </summary>
    [Collection("Revolution")]
    public class JobTests
    {
        /// <summary>
        /// The DLL names serve both as theory data and as the key Screens switches on; any name but
        /// Plus gets rev120's table.
        /// </summary>
        internal const string Plus = "rev120plus.dll";
        internal const string Rev120 = "rev120.dll";

        /// <summary>Navigation item text, the screen it opens, and a control on it with the template's value.</summary>
        internal static string[][] Screens(string dll) => dll == Plus ? new[]
        {
            new[] { "Indicator Info", "IndicatorInfoControl", "lblModelName", "120 Plus" },
            new[] { "Scale", "ScalesControl", "txtGraduations", "10000" },
            new[] { "Calibration", "ScaleCalibrationControl", "lblZeroCounts", "1073956864" },
            new[] { "Program", "GeneralControl", "lstRegulatory", "NTEP" },
            new[] { "Comm Ports", "CommControl", "lstEDPBaud", "9600" },
            new[] { "Setpoints", "SetpointsControl", "lstS1Kind", "Off" },
            new[] { "Ticket Information", "TktInfoControl", "spinnerCols", "40" },
            new[] { "Ticket Editor", "TicketEditorControl", "", "" },
        } : new[]
        {
            new[] { "Indicator Info", "IndicatorInfoControl", "lblModelName", "120" },
            new[] { "Scale", "ScalesControl", "txtGraduations", "10000" },
            new[] { "Calibration", "ScaleCalibrationControl", "lblZeroCounts", "" },
            new[] { "Program", "GeneralControl", "lstRegulatory", "NTEP" },
            new[] { "Comm Ports", "CommControl", "lstProtect", "Off" },
            new[] { "Ticket Information", "TktInfoControl", "spinnerCols", "40" },
            new[] { "Ticket Editor", "TicketEditorControl", "", "" },
        };

        /// <summary>A new file name in a folder of the tests' own, which the file dialogs list at once.</summary>
        internal static string TempFile() =>
            Path.Combine(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "rev120.Tests")).FullName, Path.GetRandomFileName() + ".rev");

        /// <summary>
        /// Reads the Text of the control Ui.Field returns for that name on the given screen or
        /// form.
        /// </summary>
        internal static string Text(Control screen, string name) => Ui.Field<Control>(screen, name).Text;

        /// <summary>
        /// Each device reports firmware 120 V1.00 and has GRADS=10000 seeded before the given
        /// values; a test that passes GRADS=5000 expects 5000 on the screen, so the later value
        /// wins.
        /// </summary>
        internal static StandInDevice Device(params string[] values)
        {
            var device = new StandInDevice { Version = "120 V1.00" };
            // WZERO, WSPAN and REZERO join the device's mode commands; the calibration test later
            // finds WZERO and WSPAN among those sent.
            device.ModeCommands.AddRange(new[] { "WZERO", "WSPAN", "REZERO" });
            device.Seed(new[] { "GRADS=10000" }.Concat(values));
            return device;
        }

        /// <summary>
        /// Splits configuration text on CRLF and drops empty entries, so a text ending in CRLF
        /// yields no empty last line.
        /// </summary>
        internal static string[] Lines(string text) => text.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

        /// <summary>
        /// Each case names the module's DLL, its template file and the model name the template
        /// carries.
        /// </summary>
        [Theory, InlineData(Plus, "120plusstd.xml", "120 Plus"), InlineData(Rev120, "120std.xml", "120")]
        public void FileNewListsTheModelLoadsItAndShowsItsNavigationAndFirstScreen(string dll, string template, string model)
        {
            using (var module = new RevolutionApp(dll))
            {
                // The picker reads the template's header; the model is listed as its DLL stands beside it.
                var header = new XmlDocument();
                // The template header is read from the program folder, where the picker reads it.
                header.Load(Path.Combine(RevolutionApp.ProgramFolder, template));
                // The picker form is created by reflection from the main form's assembly, so its
                // private ExtractXMLValue can be called on the header.
                using (var picker = (Form)Activator.CreateInstance(module.Form.GetType().Assembly.GetType("EVTADOR.Revolution.SelectIndicatorForm")))
                {
                    Func<string, string, string> read = (path, attribute) => (string)Ui.Call(picker, "ExtractXMLValue", header, path, attribute);
                    // The header's model number, name, version and DLL must match the theory's
                    // case.
                    Assert.Equal(new[] { "120", model, "1.00", dll },
                        new[] { read("//Revolution/ModelNbr", "Number"), read("//Revolution/ModelName", "Name"), read("//Revolution/ModelRev", "Version"), read("//Revolution/ChildDLL", "Name") });
                    // The DLL the header names has to exist in the program folder.
                    Assert.True(File.Exists(Path.Combine(RevolutionApp.ProgramFolder, dll)));
                }

                module.NewDocument();
                // The document's indicator is the loaded module's Indicator class, named after the
                // DLL.
                Assert.Equal("EVTADOR.Revolution." + dll.Replace(".dll", "") + ".Indicator", module.Indicator.GetType().FullName);
                // Only rev120plus has a Setpoints group.
                Assert.Equal(dll == Plus ? new[] { "Indicator", "Scale", "Base Configuration", "Setpoints", "Ticket Formatting" } : new[] { "Indicator", "Scale", "Base Configuration", "Ticket Formatting" },
                    module.ExplorerBar.Groups.Select(g => g.Text));
                // The navigation lists the screens in the table's order.
                Assert.Equal(Screens(dll).Select(s => s[0]), module.NavigationItems.Select(i => i.Text));
                Assert.Equal(model, Text(module.Screen, "lblModelName"));
                Assert.Equal("Go To...", module.NavigationMenu.MenuItems[0].Text);
                Assert.Equal(120, module.Indicator.ModelNumber);
            }
        }

        [Theory, InlineData(Plus), InlineData(Rev120)]
        public void EveryScreenOpensFromTheNavigationTheMenuAndGoToWithTheTemplatesValues(string dll)
        {
            using (var module = new RevolutionApp(dll))
            {
                module.NewDocument();
                // Screens are opened last to first; a screen with no control named in the table
                // only has its type checked.
                foreach (string[] screen in Enumerable.Reverse(Screens(dll)))
                {
                    Control control = module.Open(screen[0]);
                    Assert.Equal(screen[1], control.GetType().Name);
                    if (screen[2].Length > 0)
                        Assert.Equal(screen[3], Text(control, screen[2]));
                }
                // The template's ticket format, read from the ActiveX ticket control on the Ticket
                // Editor screen.
                Assert.Equal("GROSS<SP><G><NL>TARE<SP2><T><NL>NET<SP3><N><NL2>", Ui.Field<AxRVTICKETLib.AxRvTicket>(module.Open("Ticket Editor"), "AXRevTicket").GetFormatString());

                // Separators, whose text is "-", and the first item, Go To..., are left out; the
                // rest must match the table.
                MenuItem[] items = module.NavigationMenu.MenuItems.Cast<MenuItem>().Where(m => m.Text != "-").Skip(1).ToArray();
                Assert.Equal(Screens(dll).Select(s => s[0]), items.Select(i => i.Text));
                foreach (MenuItem item in items)
                {
                    // Clicking a menu item must make its screen module.Screen.
                    item.PerformClick();
                    Assert.Equal(Screens(dll).Single(s => s[0] == item.Text)[1], module.Screen.GetType().Name);
                }
                // Go To reaches each screen by its name as well.
                foreach (string[] screen in Screens(dll))
                    Assert.Equal(screen[1], module.GoTo(screen[0]).GetType().Name);
            }
        }

        [Theory, InlineData(Plus), InlineData(Rev120)]
        public void AnEditMarksTheDocumentDirtyAndStaysWhenTheScreenIsOpenedAgain(string dll)
        {
            using (var module = new RevolutionApp(dll))
            {
                module.NewDocument();
                // A new document from the template starts clean.
                Assert.False(module.Indicator.IsDirty);
                Ui.Choose(module.Open("Comm Ports"), "lstPRNBaud", "2400");
                Ui.Find<TextBox>(module.Open("Program"), "txtConsNbr").Text = "42";
                Assert.True(module.Indicator.IsDirty);

                // Opening another screen and coming back must keep both edits.
                module.Open("Scale");
                Assert.Equal("2400", Text(module.Open("Comm Ports"), "lstPRNBaud"));
                Assert.Equal("42", Text(module.Open("Program"), "txtConsNbr"));
            }
        }

        [Theory, InlineData(Plus), InlineData(Rev120)]
        public void SaveAndOpenRoundTripTheConfigurationUnderItsConfigHash(string dll)
        {
            string file = TempFile();
            using (var module = new RevolutionApp(dll))
            {
                module.NewDocument();
                // Three edits (two lists and a text box on the Scale screen) to find later in the
                // saved Config.
                Ui.Choose(module.Open("Program"), "lstRegulatory", "OIML");
                Ui.Choose(module.Open("Scale"), "lstPGAMode", "Off");
                // module.Screen is still the Scale screen just opened.
                Ui.Find<TextBox>(module.Screen, "txtSecMultiplier").Text = "0.00001";
                module.SaveAs(file);
                Assert.Equal(file, module.Indicator.CurrentFilename);
                Assert.False(module.Indicator.IsDirty);
                // The window title ends with the saved file's name.
                Assert.EndsWith(Path.GetFileName(file), module.Form.Text);
            }

            var saved = new XmlDocument();
            saved.Load(file);
            // The file records which module wrote it.
            Assert.Equal(dll, saved.SelectSingleNode("//Indicator/ChildAssembly/@value").Value);
            string config = saved.SelectSingleNode("//Indicator/Config").InnerText;
            // Config lines are NAME=VALUE followed by CRLF, with list values in upper case, as Off
            // is written PGA=OFF.
            Assert.Contains("REGULAT=OIML\r\n", config);
            Assert.Contains("PGA=OFF\r\n", config);
            Assert.Contains("SEC.MULT=0.00001\r\n", config);
            // The hash covers the Config text as UTF-16 bytes; UnicodeEncoding's GetBytes adds no
            // byte order mark.
            byte[] hash = SHA1.Create().ComputeHash(new UnicodeEncoding().GetBytes(config));
            // ConfigHash stores the 20 SHA-1 bytes as decimal numbers joined by spaces, e.g. bytes
            // 7 and 255 give "7 255"; the stored value is trimmed before comparing.
            Assert.Equal(string.Join(" ", hash.Select(b => b.ToString())), saved.SelectSingleNode("//Indicator/ConfigHash/@value").Value.Trim());

            using (var module = new RevolutionApp(dll))
            {
                module.NewDocument();
                // Opening the file replaces the new document's values and leaves it clean.
                module.OpenFile(file);
                Assert.Equal(file, module.Indicator.CurrentFilename);
                Assert.False(module.Indicator.IsDirty);
                Assert.Equal("OIML", Text(module.Open("Program"), "lstRegulatory"));
                Assert.Equal("Off", Text(module.Open("Scale"), "lstPGAMode"));
            }

            // A changed configuration no longer matches its hash, and the load is abandoned.
            saved.SelectSingleNode("//Indicator/Config").InnerText = config.Replace("REGULAT=OIML", "REGULAT=NONE");
            // The Config is changed, but the stored hash is not.
            saved.Save(file);
            using (var module = new RevolutionApp(dll))
            {
                module.NewDocument();
                module.OpenFile(file);
                // The rejected file does not become the current file, and the template's NTEP
                // stays on the screen.
                Assert.NotEqual(file, module.Indicator.CurrentFilename);
                Assert.Equal("NTEP", Text(module.Open("Program"), "lstRegulatory"));
            }
        }

        [Theory, InlineData(Plus), InlineData(Rev120)]
        public void ImportTakesTheConfigurationOfTheChosenFile(string dll)
        {
            string file = TempFile();
            using (var module = new RevolutionApp(dll))
            {
                module.NewDocument();
                // A non-default baud rate marks the configuration that is later imported.
                Ui.Choose(module.Open("Comm Ports"), "lstPRNBaud", "2400");
                module.SaveAs(file);
            }

            using (var module = new RevolutionApp(dll))
            {
                module.NewDocument();
                // Import copies the file's configuration into the open document, leaves it dirty
                // and takes the file's name, as the asserts below expect.
                module.ImportFile(file);
                Assert.Equal("2400", Text(module.Open("Comm Ports"), "lstPRNBaud"));
                Assert.True(module.Indicator.IsDirty);
                Assert.Equal(file, module.Indicator.CurrentFilename);
            }
        }

        [Theory, InlineData(Plus), InlineData(Rev120)]
        public void ConnectReadsTheFirmwareRevisionThatTheInfoScreenShows(string dll)
        {
            using (var device = Device())
            using (var module = new RevolutionApp(dll))
            {
                module.NewDocument();
                // Connecting sends VERSION, whose reply the info screen shows.
                module.Connect(device);
                Assert.Contains("VERSION", device.Commands);
                module.Open("Scale");
                // The info screen shows the version the device reported.
                Assert.Equal("120 V1.00", Text(module.Open("Indicator Info"), "lblFirmwareRev"));
            }
        }

        [Theory, InlineData(Plus), InlineData(Rev120)]
        public void GetConfigurationFillsTheScreensFromTheDump(string dll)
        {
            // The seeded values differ from the template, so each assert shows the dump reached
            // the screen.
            using (var device = Device("GRADS=5000", "DIGFLTR3=16", "EDP.BAUD=2400", "REGULAT=OIML", "LC.CD=123456", "WWPF=0",
                "S1.KIND=GROSS", "S1.WVAL=150.5", "PROTECT=ON"))
            using (var module = new RevolutionApp(dll))
            {
                module.NewDocument();
                module.Connect(device);
                // Menu jobs run through their handlers, named as on the main form.
                module.Click("mnuCommUpload_Click");

                // From DUMPALL on, the upload sends only VERSION and WWPF.
                Assert.Equal(new[] { "DUMPALL", "VERSION", "WWPF" }, device.Commands.SkipWhile(c => c != "DUMPALL"));
                Assert.Equal("5000", Text(module.Open("Scale"), "txtGraduations"));
                // module.Screen is still Scale, where the third digital filter is shown.
                Assert.Equal("16", Text(module.Screen, "lstDigFilter3"));
                Assert.Equal("123456", Text(module.Open("Calibration"), "lblZeroCounts"));
                Assert.Equal("2400", Text(module.Open("Comm Ports"), "lstEDPBaud"));
                Assert.Equal("OIML", Text(module.Open("Program"), "lstRegulatory"));
                // GROSS in the dump shows as Gross; rev120, whose table has no Setpoints screen,
                // shows the seeded PROTECT on Comm Ports instead.
                if (dll == Plus)
                {
                    Control setpoints = module.Open("Setpoints");
                    Assert.Equal("Gross", Text(setpoints, "lstS1Kind"));
                    Assert.Equal("150.5", Text(setpoints, "txtS1Value"));
                }
                else
                    Assert.Equal("On", Text(module.Open("Comm Ports"), "lstProtect"));
                // An upload replaces the document's values without marking it dirty.
                Assert.False(module.Indicator.IsDirty);
            }
        }

        [Theory, InlineData(Plus), InlineData(Rev120)]
        public void SendConfigurationSendsEveryParameterAfterTheConfigModeCheck(string dll)
        {
            string file = TempFile();
            using (var device = Device())
            using (var module = new RevolutionApp(dll))
            {
                module.NewDocument();
                // A changed stream setting, whose arrival the device's STREAM value confirms at
                // the end.
                Ui.Choose(module.Open("Comm Ports"), "lstStream", "EDP");
                // Saving first gives a file whose Config lists what the download should send.
                module.SaveAs(file);
                module.Connect(device);

                string status = null;
                // Ui.WhenShown answers the download form when it appears: it presses Begin, reads
                // the status and closes the form.
                Ui.WhenShown("DownloadForm", form =>
                {
                    Ui.Press(form, "Begin");
                    status = Ui.Find<Label>(form, "lblSending").Text;
                    form.Close();
                });
                module.Click("mnuCommDownload_Click");

                Assert.Equal("Download Complete", status);
                // Commands before the first GRADS came from Connect; empty ones are dropped.
                string[] sent = device.Commands.SkipWhile(c => c != "GRADS").Where(c => c.Length > 0).ToArray();
                // The config-mode check: GRADS is queried, then set to its current value.
                Assert.Equal(new[] { "GRADS", "GRADS=10000" }, sent.Take(2));
                // Every line of the configuration (the setpoints too) but the calibration, which is not
                // chosen, and the ticket, which goes as WWPF=0 and then its format's characters.
                var config = new XmlDocument();
                config.Load(file);
                // Expected: every Config line except WVAL=, LC. and WWPF= lines, plus WWPF=0 and
                // the ticket format, in which <SP> becomes @S1, <G> @G and <NL> @L1, so
                // GROSS<SP><G><NL> is sent as GROSS@S1@G@L1.
                string[] expected = Lines(config.SelectSingleNode("//Indicator/Config").InnerText)
                    .Where(l => !l.StartsWith("WVAL=") && !l.StartsWith("LC.") && !l.StartsWith("WWPF="))
                    .Concat(new[] { "WWPF=0", "GROSS@S1@G@L1TARE@S2@T@L1NET@S3@N@L2" }).ToArray();
                // Both sides are sorted, so only which lines were sent counts, not their order.
                Assert.Equal(expected.OrderBy(l => l), sent.Skip(2).OrderBy(l => l));
                Assert.Equal("EDP", device.GetValue("STREAM"));
            }
        }

        [Theory, InlineData(Plus), InlineData(Rev120)]
        public void GetAndSendSectionMoveOnlyTheScreensSectionWhileTheIndicatorIsInConfigMode(string dll)
        {
            using (var device = Device())
            using (var module = new RevolutionApp(dll))
            {
                module.NewDocument();
                module.Connect(device);
                Control screen = module.Open("Program");
                Ui.Choose(screen, "lstRegulatory", "Canada");
                // Counting the commands so far separates those of the section download.
                int before = device.Commands.Length;
                module.Click("mnuCommDownloadSection_Click");
                // The Program section's own text, whose lines are all that should follow the
                // check.
                string program = Ui.Field<object>(module.Indicator, "GeneralChild").ToString();
                Assert.Equal(new[] { "GRADS", "GRADS=10000" }.Concat(Lines(program)), device.Commands.Skip(before));
                // Canada reaches the device upper-cased.
                Assert.Equal("CANADA", device.GetValue("REGULAT"));

                // The section upload must bring these new values onto the Program screen.
                device.Seed(new[] { "CONSNU=31", "CONSNUM=31", "REGULAT=OIML" });
                module.Click("mnuCommUploadSection_Click");
                Assert.Equal("31", Text(module.Screen, "txtConsNbr"));
                Assert.Equal("OIML", Text(module.Screen, "lstRegulatory"));

                device.Refuse = true;    // the indicator refuses a setting while it is weighing
                before = device.Commands.Length;
                module.Click("mnuCommDownloadSection_Click");
                // This time the check ends with GRADS=?? and no Program line follows.
                Assert.Equal(new[] { "GRADS", "GRADS=??" }, device.Commands.Skip(before));
                // The user is told the indicator must be in configuration mode.
                Assert.Contains("configuration mode", string.Join(" | ", module.Messages), StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>
        /// Fixed tokens mark where print data starts a section or an element, so the asserts can
        /// find section titles.
        /// </summary>
        private class PrintController : IPrintController
        {
            public string SectionToken => "[S]";
            public string ElementToken => "[E]";
        }

        [Theory, InlineData(Plus), InlineData(Rev120)]
        public void PrintCoversEverySectionAndPrintSectionTheScreenShown(string dll)
        {
            using (var module = new RevolutionApp(dll))
            {
                module.NewDocument();
                // Printing the whole indicator gives every section, each as [S], its title and
                // CRLF.
                string document = ((IChildPrint)module.Indicator).GetPrintData(new PrintController());
                foreach (string section in new[] { "Scale Configuration", "Calibration Data", "Program Features", "Communications", "Print Formats" })
                    Assert.Contains("[S]" + section + "\r\n", document);
                // A Setpoints section appears only for rev120plus.
                Assert.Equal(dll == Plus, document.Contains("[S]Setpoints\r\n"));

                Ui.Choose(module.Open("Comm Ports"), "lstEDPBaud", "2400");
                // Printing a screen covers only its section, with the edited value.
                string shown = ((IChildPrint)module.Screen).GetPrintData(new PrintController());
                Assert.StartsWith("[S]Communications", shown);
                Assert.Contains("EDP Baud: 2400", shown);
            }
        }

        [Theory, InlineData(Plus), InlineData(Rev120)]
        public void ReloadDefaultsPutsTheTemplateValuesBackOnTheScreen(string dll)
        {
            using (var module = new RevolutionApp(dll))
            {
                module.NewDocument();
                Control screen = module.Open("Comm Ports");
                Ui.Choose(screen, "lstPRNBaud", "1200");
                // Reload Defaults puts the template's 9600 back on the open screen.
                module.Click("mnuEditReloadDefaults_Click");
                Assert.Equal("9600", Text(screen, "lstPRNBaud"));
            }
        }

        [Theory, InlineData(Plus), InlineData(Rev120)]
        public void EditCutAndPasteWorkInTheScreensTextBoxes(string dll)
        {
            using (var module = new RevolutionApp(dll))
            {
                module.NewDocument();
                Control screen = module.Open("Program");
                TextBox from = Ui.Find<TextBox>(screen, "txtConsNbr");
                TextBox to = Ui.Find<TextBox>(screen, "txtConsNbrStart");
                from.Text = "4321";
                from.Focus();
                from.SelectAll();
                // The screen offers CanCut while a focused text box has a selection.
                Assert.True(((IClipboard)screen).CanCut);
                module.Click("mnuEditCut_Click");
                to.Focus();
                to.SelectAll();
                // Pasting into the selected target replaces its text with the cut number.
                module.Click("mnuEditPaste_Click");
                // The cut number leaves its box; once left, the box shows its setting again.
                Assert.Equal("4321", to.Text);
            }
        }

        [Theory, InlineData(Plus), InlineData(Rev120)]
        public void TheTextViewShowsTheScreensConfigurationLines(string dll)
        {
            using (var module = new RevolutionApp(dll))
            {
                module.NewDocument();
                Control screen = module.Open("Comm Ports");
                // The first click swaps the tabs for a text box of the screen's configuration
                // lines; the second brings the tabs back.
                module.Click("mnuViewTextView_Click");
                // STREAM=OFF is the template's stream setting for Comm Ports.
                Assert.Contains("STREAM=OFF", Ui.Descendants(screen).OfType<RichTextBox>().Single().Text);
                module.Click("mnuViewTextView_Click");
                Assert.True(Ui.Field<Control>(screen, "tabSections").Visible);
            }
        }

        [Theory, InlineData(Plus), InlineData(Rev120)]
        public void TheScaleWizardSetsUnitsDivisionFiltersAndTheGraduationsOfTheCapacity(string dll)
        {
            using (var module = new RevolutionApp(dll))
            {
                module.NewDocument();
                Control screen = module.Open("Scale");
                // The handler runs when the wizard appears and walks its pages with Next.
                Ui.WhenShown("ScaleWizardForm", form =>
                {
                    Button next = Ui.Find<Button>(form, "btnNext");
                    next.PerformClick();                                                    // application
                    // A truck scale in ounces or grams takes count-bys from the list.
                    Ui.Find<RadioButton>(form, "optTruckScale").Checked = true;
                    ComboBox primary = Ui.Find<ComboBox>(form, "cboPrimaryUnits");
                    primary.SelectedIndex = primary.FindStringExact("Ounces");
                    // Ounces on a truck scale give a count-by of 50.
                    Assert.Equal("50", Text(form, "cboCountBy"));
                    primary.SelectedIndex = primary.FindStringExact("Grams");
                    // Grams give 5000 graduations.
                    Assert.Equal("5000", Text(form, "lblGraduations"));
                    // Bench scale is chosen again before moving on.
                    Ui.Find<RadioButton>(form, "optBenchScale").Checked = true;
                    next.PerformClick();                                                    // units
                    foreach (var units in new[] { Tuple.Create("cboPrimaryUnits", "Kilograms"), Tuple.Create("cboSecondaryUnits", "Pounds") })
                    {
                        ComboBox list = Ui.Find<ComboBox>(form, units.Item1);
                        list.SelectedIndex = list.FindStringExact(units.Item2);
                    }
                    next.PerformClick();                                                    // capacity
                    Ui.Find<TextBox>(form, "txtCapacity").Text = "30";
                    // 0.005 is formatted with N3 in the current culture, so the entry matches the
                    // list's text.
                    Ui.Choose(form, "cboCountBy", 0.005.ToString("N3"));
                    next.PerformClick();                                                    // filters
                    next.PerformClick();                                                    // summary
                    next.PerformClick();                                                    // finish
                });
                module.Click("mnuToolsScaleWizard_Click");

                // Capacity over count-by: 30 / 0.005 = 6000 graduations.
                Assert.Equal("6000", Text(screen, "txtGraduations"));
                Assert.Equal("Kilograms", Text(screen, "lstPriUnits"));
                // A count-by of 0.005 kg shows as a division of 5 with three decimals, 888.888.
                Assert.Equal("5", Text(screen, "lstPriDspDiv"));
                Assert.Equal("888.888", Text(screen, "lstPriDecPoint"));
                // The filters page is passed with Next alone; filter 1 at 8 and a motion band of 1
                // D are what the screen shows after.
                Assert.Equal("8", Text(screen, "lstDigFilter1"));
                Assert.Equal("1 D", Text(screen, "lstMotionBand"));
                Assert.True(module.Indicator.IsDirty);
            }
        }

        /// <summary>Takes the calibration wizard through its zero calibration, which leaves the zero counts given.</summary>
        internal static void CalibrateZero(StandInDevice device, Form form, string zeroCounts)
        {
            Button next = Ui.Find<Button>(form, "btnNext");
            next.PerformClick();                                                            // method
            next.PerformClick();                                                            // test weight
            Ui.Find<TextBox>(form, "txtTestWeight").Text = "250";
            next.PerformClick();                                                            // remove weight: reads the old calibration
            // The zero counts are seeded just before zero calibration, so the wizard reads them as
            // its result.
            device.Seed(new[] { "LC.CD=" + zeroCounts });
            Ui.Press(form, "Click to Calibrate Zero");
        }

        [Theory, InlineData(Plus), InlineData(Rev120)]
        public void TheCalibrationWizardCalibratesZeroAndSpanAndStoresTheNewCounts(string dll)
        {
            // The old calibration is 1000 and 2000 counts with a test weight of 500; the wizard
            // must replace all three.
            using (var device = Device("LC.CD=1000", "LC.CW=2000", "WVAL=500"))
            using (var module = new RevolutionApp(dll))
            {
                module.NewDocument();
                module.Connect(device);
                Control screen = module.Open("Calibration");
                Ui.WhenShown("CalibrationWizardForm", form =>
                {
                    CalibrateZero(device, form, "1111");
                    Button next = Ui.Find<Button>(form, "btnNext");
                    next.PerformClick();                                                    // add weight
                    // The new span counts are seeded before the span step.
                    device.Seed(new[] { "LC.CW=2222" });
                    Ui.Find<Button>(form, "btnCalSpan").PerformClick();
                    next.PerformClick();                                                    // summary: reads the new calibration
                    next.PerformClick();                                                    // finish
                });
                module.Click("mnuToolsCalWizard_Click");

                // The test weight of 250 is written right before WSPAN.
                Assert.Equal(new[] { "WVAL=250", "WSPAN" }, device.Commands.SkipWhile(c => c != "WVAL=250").Take(2));
                Assert.Contains("WZERO", device.Commands);
                // The screen shows the counts seeded during the wizard and the new test weight.
                Assert.Equal("1111", Text(screen, "lblZeroCounts"));
                Assert.Equal("2222", Text(screen, "lblSpanCounts"));
                Assert.Equal("250", Text(screen, "lblWeightValue"));
            }
        }
    }
}
