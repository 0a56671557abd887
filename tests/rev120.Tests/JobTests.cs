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
    /// The jobs of the 120 module, each from Revolution's own menus and navigation, against the
    /// indicator stand-in.
    /// </summary>
    [Collection("Revolution")]
    public class JobTests
    {
        internal const string Dll = "rev120.dll";

        /// <summary>Navigation item text, the screen it opens, and a control on it with the template's value.</summary>
        internal static readonly string[][] Screens =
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
                var template = new XmlDocument();
                template.Load(Path.Combine(RevolutionApp.ProgramFolder, "120std.xml"));
                using (var picker = (Form)Activator.CreateInstance(module.Form.GetType().Assembly.GetType("EVTADOR.Revolution.SelectIndicatorForm")))
                {
                    Func<string, string, string> read = (path, attribute) => (string)Ui.Call(picker, "ExtractXMLValue", template, path, attribute);
                    Assert.Equal(new[] { "120", "120", "1.00", Dll },
                        new[] { read("//Revolution/ModelNbr", "Number"), read("//Revolution/ModelName", "Name"), read("//Revolution/ModelRev", "Version"), read("//Revolution/ChildDLL", "Name") });
                    Assert.True(File.Exists(Path.Combine(RevolutionApp.ProgramFolder, Dll)));
                }

                module.NewDocument();
                Assert.Equal("EVTADOR.Revolution.rev120.Indicator", module.Indicator.GetType().FullName);
                Assert.Equal(new[] { "Indicator", "Scale", "Base Configuration", "Ticket Formatting" }, module.ExplorerBar.Groups.Select(g => g.Text));
                Assert.Equal(Screens.Select(s => s[0]), module.NavigationItems.Select(i => i.Text));
                Assert.Equal("120", Text(module.Screen, "lblModelName"));
                Assert.Equal("Go To...", module.NavigationMenu.MenuItems[0].Text);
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
                Ui.Choose(module.Open("Comm Ports"), "lstProtect", "On");
                Ui.Find<TextBox>(module.Open("Program"), "txtConsNbr").Text = "42";
                Assert.True(module.Indicator.IsDirty);

                module.Open("Scale");
                Assert.Equal("On", Text(module.Open("Comm Ports"), "lstProtect"));
                Assert.Equal("42", Text(module.Open("Program"), "txtConsNbr"));
            }
        }

        [Fact]
        public void SaveAndOpenRoundTripTheConfigurationUnderItsConfigHashAndImportTakesIt()
        {
            string file = TempFile();
            using (var module = new RevolutionApp(Dll))
            {
                module.NewDocument();
                Ui.Choose(module.Open("Program"), "lstPowerup", "Delay");
                Ui.Choose(module.Open("Scale"), "lstPGAMode", "Off");
                module.SaveAs(file);
                Assert.False(module.Indicator.IsDirty);
                Assert.EndsWith(Path.GetFileName(file), module.Form.Text);
            }

            var saved = new XmlDocument();
            saved.Load(file);
            Assert.Equal(Dll, saved.SelectSingleNode("//Indicator/ChildAssembly/@value").Value);
            string config = saved.SelectSingleNode("//Indicator/Config").InnerText;
            Assert.Contains("PWRUPMD=DELAY\r\n", config);
            Assert.Contains("PGA=OFF\r\n", config);
            byte[] hash = SHA1.Create().ComputeHash(new UnicodeEncoding().GetBytes(config));
            Assert.Equal(string.Join(" ", hash.Select(b => b.ToString())), saved.SelectSingleNode("//Indicator/ConfigHash/@value").Value.Trim());

            using (var module = new RevolutionApp(Dll))
            {
                module.NewDocument();
                module.OpenFile(file);
                Assert.Equal(file, module.Indicator.CurrentFilename);
                Assert.Equal("Delay", Text(module.Open("Program"), "lstPowerup"));
                Assert.Equal("Off", Text(module.Open("Scale"), "lstPGAMode"));
            }

            using (var module = new RevolutionApp(Dll))
            {
                module.NewDocument();
                module.ImportFile(file);
                Assert.Equal("Delay", Text(module.Open("Program"), "lstPowerup"));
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
                module.Open("Scale");
                Assert.Equal("120 V1.00", Text(module.Open("Indicator Info"), "lblFirmwareRev"));
            }
        }

        [Fact]
        public void GetConfigurationFillsTheScreensFromTheDump()
        {
            using (var device = Device("GRADS=2000", "PROTECT=ON", "CONSNUM=77", "LC.CD=123456", "DIGFLTR3=16", "WWPF=0"))
            using (var module = new RevolutionApp(Dll))
            {
                module.NewDocument();
                module.Connect(device);
                module.Click("mnuCommUpload_Click");

                Assert.Equal(new[] { "DUMPALL", "VERSION", "WWPF" }, device.Commands.SkipWhile(c => c != "DUMPALL"));
                Assert.Equal("2000", Text(module.Open("Scale"), "txtGraduations"));
                Assert.Equal("16", Text(module.Screen, "lstDigFilter3"));
                Assert.Equal("123456", Text(module.Open("Calibration"), "lblZeroCounts"));
                Assert.Equal("On", Text(module.Open("Comm Ports"), "lstProtect"));
                Assert.Equal("77", Text(module.Open("Program"), "txtConsNbr"));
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
                Ui.Choose(module.Open("Comm Ports"), "lstStream", "EDP");
                module.SaveAs(file);
                module.Connect(device);

                string status = null;
                Ui.WhenShown("DownloadForm", form =>
                {
                    Ui.Press(form, "Begin");
                    status = Ui.Find<Label>(form, "lblSending").Text;
                    form.Close();
                });
                module.Click("mnuCommDownload_Click");

                Assert.Equal("Download Complete", status);
                string[] sent = device.Commands.SkipWhile(c => c != "GRADS").ToArray();
                Assert.Equal(new[] { "GRADS", "GRADS=10000" }, sent.Take(2));
                var config = new XmlDocument();
                config.Load(file);
                string[] expected = config.SelectSingleNode("//Indicator/Config").InnerText.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries)
                    .Where(l => !l.StartsWith("WVAL=") && !l.StartsWith("LC.") && !l.StartsWith("WWPF="))
                    .Concat(new[] { "WWPF=0", "GROSS@S1@G@L1TARE@S2@T@L1NET@S3@N@L2" }).ToArray();
                // The ticket's line ends go out as CRs, so its last one makes an empty line.
                Assert.Equal(expected.OrderBy(l => l), sent.Skip(2).Where(l => l.Length > 0).OrderBy(l => l));
                Assert.Equal("EDP", device.GetValue("STREAM"));
            }
        }

        [Fact]
        public void GetAndSendSectionMoveOnlyTheScreensSectionWhileTheIndicatorIsInConfigMode()
        {
            using (var device = Device())
            using (var module = new RevolutionApp(Dll))
            {
                module.NewDocument();
                module.Connect(device);
                Control screen = module.Open("Program");
                Ui.Choose(screen, "lstRegulatory", "Canada");
                int before = device.Commands.Length;
                module.Click("mnuCommDownloadSection_Click");
                Assert.Equal(new[] { "GRADS", "GRADS=10000", "PWRUPMD=GO", "CONSNUM=0", "CONSTUP=0", "REGULAT=CANADA" }, device.Commands.Skip(before));

                device.Seed(new[] { "CONSNUM=31", "REGULAT=OIML" });
                module.Click("mnuCommUploadSection_Click");
                Assert.Equal("31", Text(module.Screen, "txtConsNbr"));
                Assert.Equal("OIML", Text(module.Screen, "lstRegulatory"));

                device.Refuse = true;    // the indicator refuses a setting while it is weighing
                before = device.Commands.Length;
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
                Control screen = module.Open("Comm Ports");
                module.Click("mnuViewTextView_Click");
                Assert.Contains("PROTECT=OFF", Ui.Descendants(screen).OfType<RichTextBox>().Single().Text);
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
                foreach (string section in new[] { "Scale Configuration", "Calibration Data", "Program Features", "Communications", "Print Formats" })
                    Assert.Contains("[S]" + section + "\r\n", document);

                Ui.Choose(module.Open("Comm Ports"), "lstProtect", "On");
                string shown = ((IChildPrint)module.Screen).GetPrintData(new PrintController());
                Assert.StartsWith("[S]Communications", shown);
                Assert.Contains("Protect: On", shown);
            }
        }

        [Fact]
        public void ReloadDefaultsPutsTheTemplateValuesBackOnTheScreen()
        {
            using (var module = new RevolutionApp(Dll))
            {
                module.NewDocument();
                Control screen = module.Open("Comm Ports");
                Ui.Choose(screen, "lstPRNBaud", "1200");
                module.Click("mnuEditReloadDefaults_Click");
                Assert.Equal("9600", Text(screen, "lstPRNBaud"));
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
                    next.PerformClick();
                    Ui.Find<RadioButton>(form, "optHopperScale").Checked = true;
                    next.PerformClick();
                    next.PerformClick();
                    Ui.Find<TextBox>(form, "txtCapacity").Text = "5000";
                    ComboBox countBy = Ui.Find<ComboBox>(form, "cboCountBy");
                    countBy.SelectedIndex = countBy.FindStringExact("1");
                    next.PerformClick();
                    next.PerformClick();
                    next.PerformClick();
                });
                module.Click("mnuToolsScaleWizard_Click");

                Assert.Equal("5000", Text(screen, "txtGraduations"));
                Assert.Equal("Pounds", Text(screen, "lstPriUnits"));
                Assert.Equal("16", Text(screen, "lstDigFilter3"));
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
                    next.PerformClick();
                    next.PerformClick();
                    Ui.Find<TextBox>(form, "txtTestWeight").Text = "250";
                    next.PerformClick();
                    device.Seed(new[] { "LC.CD=1111" });
                    Ui.Find<Button>(form, "btnCalZero").PerformClick();
                    next.PerformClick();
                    device.Seed(new[] { "LC.CW=2222" });
                    Ui.Find<Button>(form, "btnCalSpan").PerformClick();
                    next.PerformClick();
                    next.PerformClick();
                });
                module.Click("mnuToolsCalWizard_Click");

                Assert.Equal(new[] { "WVAL=250", "WSPAN" }, device.Commands.SkipWhile(c => c != "WVAL=250").Take(2));
                Assert.Equal("1111", Text(screen, "lblZeroCounts"));
                Assert.Equal("2222", Text(screen, "lblSpanCounts"));
                Assert.Equal("250", Text(screen, "lblWeightValue"));
            }
        }
    }
}
