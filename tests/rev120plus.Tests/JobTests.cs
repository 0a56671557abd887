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

namespace rev120plus.Tests
{
    /// <summary>
    /// The jobs of the 120 plus module, each from Revolution's own menus and navigation, against the
    /// indicator stand-in.
    /// </summary>
    [Collection("Revolution")]
    public class JobTests
    {
        internal const string Dll = "rev120plus.dll";

        /// <summary>Navigation item text, the screen it opens, and a control on it with the template's value.</summary>
        internal static readonly string[][] Screens =
        {
            new[] { "Indicator Info", "IndicatorInfoControl", "lblModelName", "120 Plus" },
            new[] { "Scale", "ScalesControl", "txtGraduations", "10000" },
            new[] { "Calibration", "ScaleCalibrationControl", "lblZeroCounts", "1073956864" },
            new[] { "Program", "GeneralControl", "lstRegulatory", "NTEP" },
            new[] { "Comm Ports", "CommControl", "lstEDPBaud", "9600" },
            new[] { "Setpoints", "SetpointsControl", "lstS1Kind", "Off" },
            new[] { "Ticket Information", "TktInfoControl", "spinnerCols", "40" },
            new[] { "Ticket Editor", "TicketEditorControl", "", "" },
        };

        /// <summary>A new file name in a folder of the tests' own, which the file dialogs list at once.</summary>
        internal static string TempFile() =>
            Path.Combine(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "rev120plus.Tests")).FullName, Path.GetRandomFileName() + ".rev");

        internal static string Text(Control screen, string name) => Ui.Field<Control>(screen, name).Text;

        internal static StandInDevice Device(params string[] values)
        {
            var device = new StandInDevice { Version = "120 V1.00" };
            device.ModeCommands.AddRange(new[] { "WZERO", "WSPAN", "REZERO" });
            device.Seed(new[] { "GRADS=10000" }.Concat(values));
            return device;
        }

        [Fact]
        public void FileNewListsTheModelLoadsItAndShowsItsNavigationAndFirstScreen()
        {
            using (var module = new RevolutionApp(Dll))
            {
                module.NewDocument();
                // The picker reads the template's header; the model is listed as its DLL stands beside it.
                var template = new XmlDocument();
                template.Load(Path.Combine(RevolutionApp.ProgramFolder, "120plusstd.xml"));
                using (var picker = (Form)Activator.CreateInstance(module.Form.GetType().Assembly.GetType("EVTADOR.Revolution.SelectIndicatorForm")))
                {
                    Func<string, string, string> read = (path, attribute) => (string)Ui.Call(picker, "ExtractXMLValue", template, path, attribute);
                    Assert.Equal(new[] { "120", "120 Plus", "1.00", Dll },
                        new[] { read("//Revolution/ModelNbr", "Number"), read("//Revolution/ModelName", "Name"), read("//Revolution/ModelRev", "Version"), read("//Revolution/ChildDLL", "Name") });
                    Assert.True(File.Exists(Path.Combine(RevolutionApp.ProgramFolder, Dll)));
                }

                Assert.Equal(new[] { "Indicator", "Scale", "Base Configuration", "Setpoints", "Ticket Formatting" }, module.ExplorerBar.Groups.Select(g => g.Text));
                Assert.Equal(Screens.Select(s => s[0]), module.NavigationItems.Select(i => i.Text));
                Assert.Equal("IndicatorInfoControl", module.Screen.GetType().Name);
                Assert.Equal("120 Plus", Text(module.Screen, "lblModelName"));
                Assert.Equal("Go To...", module.NavigationMenu.MenuItems[0].Text);
                Assert.Equal(120, module.Indicator.ModelNumber);
            }
        }

        [Fact]
        public void EveryScreenOpensFromTheNavigationTheMenuAndGoToWithTheTemplatesValues()
        {
            using (var module = new RevolutionApp(Dll))
            {
                module.NewDocument();
                foreach (string[] screen in Enumerable.Reverse(Screens))
                {
                    Control control = module.Open(screen[0]);
                    Assert.Equal(screen[1], control.GetType().Name);
                    if (screen[2].Length > 0)
                        Assert.Equal(screen[3], Text(control, screen[2]));
                }
                Assert.Equal("GROSS<SP><G><NL>TARE<SP2><T><NL>NET<SP3><N><NL2>", Ui.Field<AxRVTICKETLib.AxRvTicket>(module.Open("Ticket Editor"), "AXRevTicket").GetFormatString());

                MenuItem[] items = module.NavigationMenu.MenuItems.Cast<MenuItem>().Where(m => m.Text != "-").Skip(1).ToArray();
                Assert.Equal(Screens.Select(s => s[0]), items.Select(i => i.Text));
                foreach (MenuItem item in items)
                {
                    item.PerformClick();
                    Assert.Equal(Screens.Single(s => s[0] == item.Text)[1], module.Screen.GetType().Name);
                }

                foreach (string[] screen in Screens)
                    Assert.Equal(screen[1], module.GoTo(screen[0]).GetType().Name);
            }
        }

        [Fact]
        public void AnEditMarksTheDocumentDirtyAndStaysWhenTheScreenIsOpenedAgain()
        {
            using (var module = new RevolutionApp(Dll))
            {
                module.NewDocument();
                Assert.False(module.Indicator.IsDirty);
                Ui.Choose(module.Open("Comm Ports"), "lstEDPBaud", "19200");
                Ui.Choose(module.Open("Setpoints"), "lstS2Kind", "Net");
                Assert.True(module.Indicator.IsDirty);

                module.Open("Scale");
                Assert.Equal("19200", Text(module.Open("Comm Ports"), "lstEDPBaud"));
                Assert.Equal("Net", Text(module.Open("Setpoints"), "lstS2Kind"));
                Assert.True(module.Indicator.IsDirty);
            }
        }

        [Fact]
        public void SaveAndOpenRoundTripTheConfigurationUnderItsConfigHash()
        {
            string file = TempFile();
            using (var module = new RevolutionApp(Dll))
            {
                module.NewDocument();
                Ui.Choose(module.Open("Program"), "lstRegulatory", "OIML");
                Ui.Find<TextBox>(module.Open("Setpoints"), "txtS1Value").Text = "250";
                module.SaveAs(file);
                Assert.Equal(file, module.Indicator.CurrentFilename);
                Assert.False(module.Indicator.IsDirty);
                Assert.EndsWith(Path.GetFileName(file), module.Form.Text);
            }

            var saved = new XmlDocument();
            saved.Load(file);
            Assert.Equal(Dll, saved.SelectSingleNode("//Indicator/ChildAssembly/@value").Value);
            string config = saved.SelectSingleNode("//Indicator/Config").InnerText;
            Assert.Contains("REGULAT=OIML\r\n", config);
            Assert.Contains("S1.WVAL=250\r\n", config);
            byte[] hash = SHA1.Create().ComputeHash(new UnicodeEncoding().GetBytes(config));
            Assert.Equal(string.Join(" ", hash.Select(b => b.ToString())), saved.SelectSingleNode("//Indicator/ConfigHash/@value").Value.Trim());

            using (var module = new RevolutionApp(Dll))
            {
                module.NewDocument();
                module.OpenFile(file);
                Assert.Equal(file, module.Indicator.CurrentFilename);
                Assert.False(module.Indicator.IsDirty);
                Assert.Equal("OIML", Text(module.Open("Program"), "lstRegulatory"));
                Assert.Equal("250", Text(module.Open("Setpoints"), "txtS1Value"));
            }

            // A changed configuration no longer matches its hash, and the load is abandoned.
            saved.SelectSingleNode("//Indicator/Config").InnerText = config.Replace("REGULAT=OIML", "REGULAT=NONE");
            saved.Save(file);
            using (var module = new RevolutionApp(Dll))
            {
                module.NewDocument();
                module.OpenFile(file);
                Assert.NotEqual(file, module.Indicator.CurrentFilename);
                Assert.Equal("NTEP", Text(module.Open("Program"), "lstRegulatory"));
            }
        }

        [Fact]
        public void ImportTakesTheConfigurationOfTheChosenFile()
        {
            string file = TempFile();
            using (var module = new RevolutionApp(Dll))
            {
                module.NewDocument();
                Ui.Choose(module.Open("Comm Ports"), "lstPRNBaud", "2400");
                module.SaveAs(file);
            }

            using (var module = new RevolutionApp(Dll))
            {
                module.NewDocument();
                module.ImportFile(file);
                Assert.Equal("2400", Text(module.Open("Comm Ports"), "lstPRNBaud"));
                Assert.True(module.Indicator.IsDirty);
            }
        }

        [Fact]
        public void ConnectReadsTheFirmwareRevisionThatTheInfoScreenShows()
        {
            using (var device = Device())
            using (var module = new RevolutionApp(Dll))
            {
                module.NewDocument();
                module.Connect(device);
                Assert.Contains("VERSION", device.Commands);
                module.Open("Scale");
                Assert.Equal("120 V1.00", Text(module.Open("Indicator Info"), "lblFirmwareRev"));
            }
        }

        [Fact]
        public void GetConfigurationFillsTheScreensFromTheDump()
        {
            using (var device = Device("GRADS=5000", "EDP.BAUD=2400", "REGULAT=OIML", "S1.KIND=GROSS", "S1.WVAL=150.5",
                "LC.CD=123456", "GRAVADJ=ON", "WWPF=0"))
            using (var module = new RevolutionApp(Dll))
            {
                module.NewDocument();
                module.Connect(device);
                module.Click("mnuCommUpload_Click");

                Assert.Equal(new[] { "DUMPALL", "VERSION", "WWPF" }, device.Commands.SkipWhile(c => c != "DUMPALL"));
                Assert.Equal("5000", Text(module.Open("Scale"), "txtGraduations"));
                Assert.Equal("123456", Text(module.Open("Calibration"), "lblZeroCounts"));
                Assert.True(Ui.Find<CheckBox>(module.Screen, "chkGravityComp").Checked);
                Assert.Equal("2400", Text(module.Open("Comm Ports"), "lstEDPBaud"));
                Assert.Equal("OIML", Text(module.Open("Program"), "lstRegulatory"));
                Control setpoints = module.Open("Setpoints");
                Assert.Equal("Gross", Text(setpoints, "lstS1Kind"));
                Assert.Equal("150.5", Text(setpoints, "txtS1Value"));
                Assert.False(module.Indicator.IsDirty);
            }
        }

        [Fact]
        public void SendConfigurationSendsEveryParameterAfterTheConfigModeCheck()
        {
            string file = TempFile();
            using (var device = Device())
            using (var module = new RevolutionApp(Dll))
            {
                module.NewDocument();
                Ui.Choose(module.Open("Setpoints"), "lstS1Condition", "Less Than");
                Ui.Choose(module.Open("Comm Ports"), "lstStream", "EDP");
                module.SaveAs(file);
                module.Connect(device);

                string status = null;
                Ui.WhenShown("DownloadForm", form =>
                {
                    Ui.Find<Button>(form, "btnBegin").PerformClick();
                    status = Ui.Find<Label>(form, "lblSending").Text;
                    form.Close();
                });
                module.Click("mnuCommDownload_Click");

                Assert.Equal("Download Complete", status);
                string[] sent = device.Commands.SkipWhile(c => c != "GRADS").ToArray();
                Assert.Equal(new[] { "GRADS", "GRADS=10000" }, sent.Take(2));
                // Every line of the configuration but the calibration (not chosen) and the ticket, which
                // goes as WWPF=0 and then its format.
                var config = new XmlDocument();
                config.Load(file);
                string[] lines = config.SelectSingleNode("//Indicator/Config").InnerText.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                string[] expected = lines.Where(l => !l.StartsWith("WVAL=") && !l.StartsWith("LC.") && !l.StartsWith("WWPF="))
                    .Concat(new[] { "WWPF=0", "GROSS@S1@G@L1TARE@S2@T@L1NET@S3@N@L2" }).ToArray();
                Assert.Equal(expected.OrderBy(l => l), sent.Skip(2).OrderBy(l => l));
                Assert.Equal("LESS", device.GetValue("S1.CONDITI"));
                Assert.Equal("EDP", device.GetValue("STREAM"));
            }
        }

        [Fact]
        public void GetAndSendSectionMoveOnlyTheScreensSection()
        {
            using (var device = Device())
            using (var module = new RevolutionApp(Dll))
            {
                module.NewDocument();
                module.Connect(device);
                Control screen = module.Open("Setpoints");
                Ui.Choose(screen, "lstSwitchDefinition", "Tare");
                int before = device.Commands.Length;
                module.Click("mnuCommDownloadSection_Click");
                string[] sent = device.Commands.Skip(before).ToArray();
                Assert.Equal(new[] { "GRADS", "GRADS=10000", "S1.KIND=OFF" }, sent.Take(3));
                Assert.Equal(17, sent.Length);
                Assert.Equal("TARE", device.GetValue("RSWDEF"));

                device.Seed(new[] { "S2.WVAL=75", "S2.TIMER=5" });
                module.Click("mnuCommUploadSection_Click");
                screen = module.Screen;
                Assert.Equal("75", Text(screen, "txtS2Value"));
                Assert.Equal("5 Seconds", Text(screen, "lstS2Timer"));
                Assert.Equal("Tare", Text(screen, "lstSwitchDefinition"));
            }
        }

        [Fact]
        public void TheConfigModeCheckStopsASendTheIndicatorRefuses()
        {
            using (var device = Device())
            using (var module = new RevolutionApp(Dll))
            {
                module.NewDocument();
                module.Connect(device);
                module.Open("Program");
                device.Refuse = true;    // the indicator refuses a setting while it is weighing
                int before = device.Commands.Length;
                module.Click("mnuCommDownloadSection_Click");
                Assert.Equal(new[] { "GRADS", "GRADS=??" }, device.Commands.Skip(before));
                Assert.Contains("configuration mode", string.Join(" | ", module.Messages), StringComparison.OrdinalIgnoreCase);
            }
        }

        [Fact]
        public void EditCutAndPasteWorkInTheScreensTextBoxes()
        {
            using (var module = new RevolutionApp(Dll))
            {
                module.NewDocument();
                Control screen = module.Open("Program");
                TextBox from = Ui.Find<TextBox>(screen, "txtConsNbr");
                TextBox to = Ui.Find<TextBox>(screen, "txtConsNbrStart");
                from.Text = "4321";
                from.Focus();
                from.SelectAll();
                Assert.True(((IClipboard)screen).CanCut);
                module.Click("mnuEditCut_Click");
                to.Focus();
                to.SelectAll();
                module.Click("mnuEditPaste_Click");
                // The cut number leaves its box; once left, the box shows its setting again.
                Assert.Equal("4321", to.Text);
            }
        }

        [Fact]
        public void TheTextViewShowsTheScreensConfigurationLines()
        {
            using (var module = new RevolutionApp(Dll))
            {
                module.NewDocument();
                Control screen = module.Open("Setpoints");
                module.Click("mnuViewTextView_Click");
                Assert.Contains("S2.WVAL=200", Ui.Descendants(screen).OfType<RichTextBox>().Single().Text);
                module.Click("mnuViewTextView_Click");
                Assert.True(Ui.Field<Control>(screen, "tabSections").Visible);
            }
        }

        private class PrintController : IPrintController
        {
            public string SectionToken => "[S]";
            public string ElementToken => "[E]";
        }

        [Fact]
        public void PrintCoversEverySectionAndPrintSectionTheScreenShown()
        {
            using (var module = new RevolutionApp(Dll))
            {
                module.NewDocument();
                string document = ((IChildPrint)module.Indicator).GetPrintData(new PrintController());
                foreach (string section in new[] { "Scale Configuration", "Calibration Data", "Program Features", "Communications", "Print Formats", "Setpoints" })
                    Assert.Contains("[S]" + section + "\r\n", document);

                Ui.Choose(module.Open("Setpoints"), "lstS2Contact", "Normally Closed");
                string shown = ((IChildPrint)module.Screen).GetPrintData(new PrintController());
                Assert.StartsWith("[S]Setpoints", shown);
                Assert.Contains("Setpoint 2 Contact: Normally Closed", shown);
            }
        }

        [Fact]
        public void ReloadDefaultsPutsTheTemplateValuesBackOnTheScreen()
        {
            using (var module = new RevolutionApp(Dll))
            {
                module.NewDocument();
                Control screen = module.Open("Setpoints");
                Ui.Choose(screen, "lstS1Hysteresis", "5 D");
                module.Click("mnuEditReloadDefaults_Click");
                Assert.Equal("0 D", Text(screen, "lstS1Hysteresis"));

                screen = module.Open("Program");
                Ui.Choose(screen, "buzzerList", "Off");
                module.Click("mnuEditReloadDefaults_Click");
                Assert.Equal("On", Text(screen, "buzzerList"));
            }
        }

        [Fact]
        public void TheScaleWizardSetsUnitsDivisionFiltersAndTheGraduationsOfTheCapacity()
        {
            using (var module = new RevolutionApp(Dll))
            {
                module.NewDocument();
                Control screen = module.Open("Scale");
                Ui.WhenShown("ScaleWizardForm", form =>
                {
                    Button next = Ui.Find<Button>(form, "btnNext");
                    next.PerformClick();                                                    // application
                    Ui.Find<RadioButton>(form, "optBenchScale").Checked = true;
                    next.PerformClick();                                                    // units
                    Ui.Find<ComboBox>(form, "cboPrimaryUnits").SelectedIndex = Ui.Find<ComboBox>(form, "cboPrimaryUnits").FindStringExact("Kilograms");
                    Ui.Find<ComboBox>(form, "cboSecondaryUnits").SelectedIndex = Ui.Find<ComboBox>(form, "cboSecondaryUnits").FindStringExact("Pounds");
                    next.PerformClick();                                                    // capacity
                    Ui.Find<TextBox>(form, "txtCapacity").Text = "30";
                    ComboBox countBy = Ui.Find<ComboBox>(form, "cboCountBy");
                    countBy.SelectedIndex = countBy.FindStringExact(0.005.ToString("N3"));
                    next.PerformClick();                                                    // filters
                    next.PerformClick();                                                    // summary
                    next.PerformClick();                                                    // finish
                });
                module.Click("mnuToolsScaleWizard_Click");

                Assert.Equal("6000", Text(screen, "txtGraduations"));
                Assert.Equal("Kilograms", Text(screen, "lstPriUnits"));
                Assert.Equal("5", Text(screen, "lstPriDspDiv"));
                Assert.Equal("888.888", Text(screen, "lstPriDecPoint"));
                Assert.Equal("8", Text(screen, "lstDigFilter1"));
                Assert.Equal("1 D", Text(screen, "lstMotionBand"));
                Assert.True(module.Indicator.IsDirty);
            }
        }

        [Fact]
        public void TheCalibrationWizardCalibratesZeroAndSpanAndStoresTheNewCounts()
        {
            using (var device = Device("LC.CD=1000", "LC.CW=2000", "WVAL=500"))
            using (var module = new RevolutionApp(Dll))
            {
                module.NewDocument();
                module.Connect(device);
                Control screen = module.Open("Calibration");
                Ui.WhenShown("CalibrationWizardForm", form =>
                {
                    Button next = Ui.Find<Button>(form, "btnNext");
                    next.PerformClick();                                                    // method
                    next.PerformClick();                                                    // test weight
                    Ui.Find<TextBox>(form, "txtTestWeight").Text = "1000";
                    next.PerformClick();                                                    // remove weight: reads the old calibration
                    device.Seed(new[] { "LC.CD=1111" });                                    // what the zero calibration leaves
                    Ui.Find<Button>(form, "btnCalZero").PerformClick();
                    next.PerformClick();                                                    // add weight
                    device.Seed(new[] { "LC.CW=2222" });
                    Ui.Find<Button>(form, "btnCalSpan").PerformClick();
                    next.PerformClick();                                                    // summary: reads the new calibration
                    next.PerformClick();                                                    // finish
                });
                module.Click("mnuToolsCalWizard_Click");

                Assert.Contains("WZERO", device.Commands);
                Assert.Contains("WVAL=1000", device.Commands);
                Assert.Contains("WSPAN", device.Commands);
                Assert.Equal("1111", Text(screen, "lblZeroCounts"));
                Assert.Equal("2222", Text(screen, "lblSpanCounts"));
                Assert.Equal("1000", Text(screen, "lblWeightValue"));
            }
        }
    }
}
