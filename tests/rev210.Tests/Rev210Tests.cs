/*
 * Drives the rev210 module through Revolution's own menus and screens, using the RevolutionApp
 * harness with this module's DLL and, where an indicator is needed, a StandInDevice that answers
 * from seeded values and records each command it receives. Each test opens a fresh document
 * through NewDocument and disposes it with using, so tests share no document state; files go to a
 * new temp folder each time. Device tests connect first, then call menu handlers by name through
 * Click, and compare device.Commands after a recorded count. The Collection attribute stops xUnit
 * from running these tests in parallel with other Revolution classes.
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

namespace rev210.Tests
{
    /// <summary>
    /// The jobs of the rev210 module from Revolution's own menus, against the indicator stand-in,
    /// then the rules of its Scale screen and data.
    /// </summary>
    [Collection("Revolution")]
    public class Rev210Tests
    {
        /// <summary>
        /// Module assembly the harness loads; a saved file records this same name as its
        /// ChildAssembly.
        /// </summary>
        private const string Dll = "rev210.dll";

        /// <summary>A setup file in a folder of its own (a file dialog lists the folder it opens in).</summary>
        internal static string TempFile() =>
            Path.Combine(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "rev210-" + Path.GetRandomFileName())).FullName, "setup.rev");

        internal static StandInDevice Device(params string[] values)
        {
            // The connect test expects this exact string back as the document's FirmwareRevision.
            var device = new StandInDevice { Version = "210 V1.00" };
            // The defaults are seeded before the extra values, and tests rely on a later value
            // replacing one of them. For example, Device("EDP.BUS=ON") leads to the bus warning on
            // connect, and Device("GRADS=6000") shows 6000 after an upload.
            device.Seed(new[] { "GRADS=10000", "EDP.BUS=OFF", "EDP.EOLDLY=0" }.Concat(values));
            return device;
        }

        /// <summary>
        /// Reads any named control's Text, so a list is compared by its shown entry, e.g. "1 D"
        /// rather than the MOTBAND value "1D".
        /// </summary>
        private static string Text(Control screen, string name) => Ui.Find<Control>(screen, name).Text;

        /// <summary>
        /// Returns the harness itself, not the indicator; the caller owns it and must dispose it.
        /// </summary>
        private static RevolutionApp NewDocument()
        {
            var app = new RevolutionApp(Dll);
            app.NewDocument();
            return app;
        }

        /// <summary>
        /// The template in the program folder names model 210 and a child DLL that exists there.
        /// File New then builds one Scale group, one navigation item and a Go To menu whose third
        /// item is Scale.
        /// </summary>
        [Fact]
        public void FileNewListsTheModelLoadsItAndShowsItsNavigationAndFirstScreen()
        {
            var template = new XmlDocument();
            template.Load(Path.Combine(RevolutionApp.ProgramFolder, "210std.xml"));
            Assert.Equal("210", template.SelectSingleNode("//Revolution/ModelNbr/@Number").Value);
            Assert.True(File.Exists(Path.Combine(RevolutionApp.ProgramFolder, template.SelectSingleNode("//Revolution/ChildDLL/@Name").Value)));

            using (var module = NewDocument())
            {
                Assert.Equal(new[] { "Scale" }, module.ExplorerBar.Groups.Select(g => g.Text));
                Assert.Equal(new[] { "Scale" }, module.NavigationItems.Select(i => i.Text));
                Assert.Equal("ScalesControl", module.Screen.GetType().Name);
                Assert.Equal(new[] { "Go To...", "-", "Scale" }, module.NavigationMenu.MenuItems.Cast<MenuItem>().Select(m => m.Text));
                Assert.Equal(210, module.Indicator.ModelNumber);
            }
        }

        /// <summary>
        /// A screen rebuilt through navigation still shows the edits. The values therefore live in
        /// the indicator data, not in the control.
        /// </summary>
        [Fact]
        public void TheScaleScreenOpensFromTheNavigationAndGoToShowsTheTemplateAndKeepsAnEdit()
        {
            using (var module = NewDocument())
            {
                Control screen = module.Open("Scale");
                Assert.Same(Ui.Field<Control>(module.Form, "pnlHost"), screen.Parent);
                Assert.Equal("10000", Text(screen, "txtGraduations"));
                Assert.Equal("1 D", Text(screen, "lstMotionBand"));
                Assert.Equal("88888", Text(screen, "lstPriDecPoint"));
                Assert.Equal("Pounds", Text(screen, "lstPriUnits"));
                Assert.Equal("Off", Text(screen, "lstAltOZ"));
                Assert.Equal("4", Text(screen, "lstDigFilter1"));

                Assert.False(module.Indicator.IsDirty);
                Ui.Find<TextBox>(screen, "txtGraduations").Text = "5000";
                Ui.Choose(screen, "lstOverload", "FS");
                Assert.True(module.Indicator.IsDirty);

                // Item 2 is "Scale", after "Go To..." and the separator.
                module.NavigationMenu.MenuItems[2].PerformClick();
                Assert.NotSame(screen, module.Screen);
                Assert.Equal("ScalesControl", module.GoTo("Scales").GetType().Name);
                Assert.Equal("Scale", module.ExplorerBar.ActiveGroup.Text);
                Assert.Equal("5000", Text(module.Screen, "txtGraduations"));
                Assert.Equal("FS", Text(module.Screen, "lstOverload"));
                Assert.True(module.Indicator.IsDirty);
            }
        }

        /// <summary>
        /// Config holds the settings as CRLF-ended NAME=VALUE lines. ConfigHash is the SHA-1 of
        /// that text in UTF-16 little-endian, written as decimal byte values joined by spaces;
        /// bytes 12 and 255 would read "12 255".
        /// </summary>
        [Fact]
        public void SaveAndOpenRoundTripTheConfigurationUnderItsConfigHash()
        {
            string file = TempFile();
            using (var module = NewDocument())
            {
                Control screen = module.Screen;
                Ui.Find<TextBox>(screen, "txtGraduations").Text = "2500";
                Ui.Choose(screen, "lstPriUnits", "Kilograms");
                module.SaveAs(file);
                Assert.Equal(file, module.Indicator.CurrentFilename);
                Assert.EndsWith(Path.GetFileName(file), module.Form.Text);
                Assert.False(module.Indicator.IsDirty);
            }

            var saved = new XmlDocument();
            saved.Load(file);
            Assert.Equal("rev210.dll", saved.SelectSingleNode("//Indicator/ChildAssembly/@value").Value);
            Assert.Equal("210", saved.SelectSingleNode("//Indicator/IndicatorModel/@value").Value);
            string config = saved.SelectSingleNode("//Indicator/Config").InnerText;
            Assert.Contains("GRADS=2500\r\n", config);
            Assert.Contains("PRI.UNITS=KG\r\n", config);
            byte[] hash = SHA1.Create().ComputeHash(new UnicodeEncoding().GetBytes(config));
            // The stored attribute is trimmed before comparing, so surrounding whitespace in the
            // file does not matter.
            Assert.Equal(string.Join(" ", hash.Select(b => b.ToString())), saved.SelectSingleNode("//Indicator/ConfigHash/@value").Value.Trim());

            using (var module = NewDocument())
            {
                module.OpenFile(file);
                Assert.Equal(file, module.Indicator.CurrentFilename);
                Assert.False(module.Indicator.IsDirty);
                Assert.Equal("2500", Text(module.Screen, "txtGraduations"));
                Assert.Equal("Kilograms", Text(module.Screen, "lstPriUnits"));
            }

            // A changed configuration no longer matches its hash, and the load is abandoned.
            saved.SelectSingleNode("//Indicator/Config").InnerText = config.Replace("GRADS=2500", "GRADS=3000");
            saved.Save(file);
            using (var module = NewDocument())
            {
                module.OpenFile(file);
                // A rejected load neither takes the file name nor changes values, so graduations
                // stay at the template's 10000.
                Assert.NotEqual(file, module.Indicator.CurrentFilename);
                Assert.Equal("10000", Text(module.Screen, "txtGraduations"));
            }
        }

        /// <summary>
        /// Unlike Open, Import takes the file name but leaves the document marked changed.
        /// </summary>
        [Fact]
        public void ImportTakesTheConfigurationOfTheChosenFile()
        {
            string file = TempFile();
            using (var module = NewDocument())
            {
                Ui.Choose(module.Screen, "lstZeroRange", "100 %");
                module.SaveAs(file);
            }

            using (var module = NewDocument())
            {
                module.ImportFile(file);
                Assert.Equal("100 %", Text(module.Screen, "lstZeroRange"));
                Assert.Equal(file, module.Indicator.CurrentFilename);
                Assert.True(module.Indicator.IsDirty);
            }
        }

        /// <summary>
        /// Short markers make the printed output easy to match: section headings start with [S] and
        /// element lines with [E].
        /// </summary>
        private class PrintController : IPrintController
        {
            public string SectionToken => "[S]";
            public string ElementToken => "[E]";
        }

        /// <summary>
        /// The screen's print and the indicator's print must produce the same text.
        /// </summary>
        [Fact]
        public void PrintCoversTheScaleAndItsCalibrationAndPrintSectionTheScreenShown()
        {
            using (var module = NewDocument())
            {
                Ui.Choose(module.Screen, "lstAltLBOZ", "On");
                string document = ((IChildPrint)module.Indicator).GetPrintData(new PrintController());
                Assert.StartsWith("[S]Scale Configuration\r\n[E]Scale\r\n", document);
                Assert.Contains("Alternate Units LB/OZ: On\r\n", document);
                Assert.Contains("[S]Calibration Data", document);
                Assert.Equal(document, ((IChildPrint)module.Screen).GetPrintData(new PrintController()));
            }
        }

        /// <summary>
        /// Cut then two pastes of the cut "10000" give "1000010000". This shows the cut text
        /// reached the clipboard and that each paste inserts at the caret instead of replacing the
        /// box. Reload Defaults restores template values and counts as a change.
        /// </summary>
        [Fact]
        public void EditCutAndPasteAndReloadDefaultsWorkOnTheScaleScreen()
        {
            using (var module = NewDocument())
            {
                Control screen = module.Screen;
                TextBox grads = Ui.Find<TextBox>(screen, "txtGraduations");
                grads.Focus();
                ((ContainerControl)screen).ActiveControl = grads;
                grads.SelectAll();
                module.Click("mnuEditCut_Click");
                Assert.Equal("", grads.Text);
                module.Click("mnuEditPaste_Click");
                module.Click("mnuEditPaste_Click");
                Assert.Equal("1000010000", grads.Text);

                grads.Text = "800";
                Ui.Choose(screen, "lstZeroTrackBand", "3 D");
                module.Click("mnuEditReloadDefaults_Click");
                Assert.Equal("10000", grads.Text);
                Assert.Equal("Off", Text(screen, "lstZeroTrackBand"));
                Assert.True(module.Indicator.IsDirty);
            }
        }

        /// <summary>
        /// Everything after the first VERSION must be exactly a second VERSION, then EDP.BUS, then
        /// EDP.EOLDLY, with nothing else sent.
        /// </summary>
        [Fact]
        public void ConnectVerifiesTheVersionAndReadsTheBusAndEndOfLineSettings()
        {
            using (var device = Device())
            using (var module = NewDocument())
            {
                module.Connect(device);
                Assert.Equal(new[] { "VERSION", "EDP.BUS", "EDP.EOLDLY" }, device.Commands.SkipWhile(c => c != "VERSION").Skip(1));
                Assert.Equal("210 V1.00", module.Indicator.FirmwareRevision);
            }

            using (var device = Device("EDP.BUS=ON"))
            using (var module = NewDocument())
            {
                module.Connect(device);
                // The seeded EDP.BUS=ON leads to a message warning that the bus command is
                // enabled.
                Assert.Contains("'Bus' command is enabled", string.Join(" | ", module.Messages));
            }
        }

        /// <summary>
        /// Upload asks for DUMPALL and maps machine values to shown entries: 5D becomes "5 D",
        /// LB/OZ becomes "Pounds and Ounces", and ALT.GM=ON becomes "On". The calibration values
        /// WVAL and LC.CW show only in the print.
        /// </summary>
        [Fact]
        public void GetConfigurationFillsTheScreenFromTheDump()
        {
            using (var device = Device("GRADS=6000", "MOTBAND=5D", "PRI.UNITS=LB/OZ", "PRI.DECPNT=888 88", "ALT.GM=ON", "WVAL=100", "LC.CW=50000", "LC.CD=1000"))
            using (var module = NewDocument())
            {
                module.Connect(device);
                module.Click("mnuCommUpload_Click");
                Assert.Contains("DUMPALL", device.Commands);
                Control screen = module.Screen;
                Assert.Equal("6000", Text(screen, "txtGraduations"));
                Assert.Equal("5 D", Text(screen, "lstMotionBand"));
                Assert.Equal("Pounds and Ounces", Text(screen, "lstPriUnits"));
                Assert.Equal("888 88", Text(screen, "lstPriDecPoint"));
                Assert.Equal("On", Text(screen, "lstAltG"));
                string print = ((IChildPrint)screen).GetPrintData(new PrintController());
                Assert.Contains("Weight Value: 100\r\n", print);
                Assert.Contains("Span Counts: 50000\r\n", print);
            }
        }

        /// <summary>
        /// The file is saved after the upload and edit, so its Config lines are exactly what a full
        /// download should send.
        /// </summary>
        [Fact]
        public void SendConfigurationSendsEveryParameterAfterTheConfigModeCheckAndCalibrationWhenChosen()
        {
            string file = TempFile();
            using (var device = Device("WVAL=50", "LC.CW=40000", "LC.CD=900"))
            using (var module = NewDocument())
            {
                module.Connect(device);
                module.Click("mnuCommUpload_Click");
                Ui.Choose(module.Screen, "lstPriDspDiv", "5");
                module.SaveAs(file);

                int before = device.Commands.Length;
                Ui.WhenShown("DownloadForm", form =>
                {
                    Assert.True(Ui.Find<CheckBox>(form, "chkCalibration").Enabled);
                    Ui.Find<CheckBox>(form, "chkCalibration").Checked = true;
                    Ui.Press(form, "Begin");
                    // Begin runs the download before returning, since the label already reads
                    // complete here.
                    Assert.Equal("Download Complete", Ui.Find<Label>(form, "lblSending").Text);
                    form.Close();
                });
                module.Click("mnuCommDownload_Click");

                string[] sent = device.Commands.Skip(before).ToArray();
                // Each send opens with the configuration-mode check: a GRADS query, then the
                // current 10000 written back.
                Assert.Equal(new[] { "GRADS", "GRADS=10000" }, sent.Take(2));
                var saved = new XmlDocument();
                saved.Load(file);
                string[] config = saved.SelectSingleNode("//Indicator/Config").InnerText.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                // The scale parameters first, the calibration last, as the saved file has them.
                Assert.Equal(config, sent.Skip(2));
                // With calibration chosen, WVAL, LC.CW and LC.CD are the final three commands,
                // carrying the uploaded values.
                Assert.Equal(new[] { "WVAL=50", "LC.CW=40000", "LC.CD=900" }, sent.Skip(sent.Length - 3));
                Assert.Equal("5", device.GetValue("PRI.DSPDIV"));
            }
        }

        /// <summary>
        /// A section download repeats the check pair, then sends the scale parameters in screen
        /// order, with FILTER=16 from the edit and no calibration. A section upload maps FILTER=64
        /// and ZRANGE=100% to "64" and "100 %".
        /// </summary>
        [Fact]
        public void GetAndSendSectionMoveTheScaleParametersWithoutTheCalibration()
        {
            using (var device = Device("WVAL=50"))
            using (var module = NewDocument())
            {
                module.Connect(device);
                Ui.Choose(module.Screen, "lstDigFilter1", "16");
                int before = device.Commands.Length;
                module.Click("mnuCommDownloadSection_Click");
                Assert.Equal(new[] { "GRADS", "GRADS=10000", "GRADS=10000", "MOTBAND=1D", "OVRLOAD=FS+2%", "ZRANGE=1.9%", "ZTRKBND=OFF", "FILTER=16",
                    "PRI.DECPNT=88888", "PRI.DSPDIV=1", "PRI.UNITS=LB", "ALT.LB=ON", "ALT.KG=ON", "ALT.GM=OFF", "ALT.OZ=OFF", "ALT.LBOZ=OFF" },
                    device.Commands.Skip(before));

                device.Seed(new[] { "FILTER=64", "ZRANGE=100%" });
                module.Click("mnuCommUploadSection_Click");
                Assert.Equal("64", Text(module.Screen, "lstDigFilter1"));
                Assert.Equal("100 %", Text(module.Screen, "lstZeroRange"));
            }
        }

        /// <summary>
        /// The refused write-back ends the send after exactly two commands, and the user sees a
        /// message about configuration mode.
        /// </summary>
        [Fact]
        public void TheConfigModeCheckStopsASendTheIndicatorRefuses()
        {
            using (var device = Device("GRADS=7500"))
            using (var module = NewDocument())
            {
                module.Connect(device);
                device.Refuse = true;    // the indicator refuses a setting while it is weighing
                int before = device.Commands.Length;
                module.Click("mnuCommDownloadSection_Click");
                Assert.Equal(new[] { "GRADS", "GRADS=??" }, device.Commands.Skip(before));
                Assert.Contains("configuration mode", string.Join(" | ", module.Messages), StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>
        /// A layout with a space, such as "88 88.8", is refused under Pounds and the choice reverts
        /// to 88888. Once units and layout are both Pounds and Ounces, a change to Kilograms is
        /// refused and the units stay.
        /// </summary>
        [Fact]
        public void PoundsAndOuncesLayoutsGoOnlyWithPoundsAndOuncesUnits()
        {
            using (var module = NewDocument())
            {
                Control screen = module.Screen;
                // SelectedItem is set directly so the screen's own check runs and can undo the
                // choice.
                Ui.Find<ListBox>(screen, "lstPriDecPoint").SelectedItem = "88 88.8";
                Assert.Contains("unless the units is set to Pounds and Ounces", string.Join(" | ", module.Messages));
                Assert.Equal("88888", Text(screen, "lstPriDecPoint"));

                Ui.Choose(screen, "lstPriUnits", "Pounds and Ounces");
                Ui.Choose(screen, "lstPriDecPoint", "88 88.8");
                Ui.Find<ListBox>(screen, "lstPriUnits").SelectedItem = "Kilograms";
                Assert.Contains("while the decimal point is set to display Pounds and Ounces", string.Join(" | ", module.Messages));
                Assert.Equal("Pounds and Ounces", Text(screen, "lstPriUnits"));
            }
        }

        /// <summary>
        /// Graduations must be within 1 to 10000. Both 10001 and 0 get the error text, and on Leave
        /// the box returns to the last accepted 10000 with the error cleared. The data's Grads
        /// never took either refused value.
        /// </summary>
        [Fact]
        public void GraduationsOutsideOneToTenThousandAreRefusedAndTheOldValueComesBack()
        {
            using (var module = NewDocument())
            {
                Control screen = module.Screen;
                TextBox grads = Ui.Find<TextBox>(screen, "txtGraduations");
                ErrorProvider errors = Ui.Field<ErrorProvider>(screen, "ErrorProvider1");
                grads.Text = "10001";
                Assert.Equal("Value out of range", errors.GetError(grads));
                grads.Text = "0";
                Assert.Equal("Value out of range", errors.GetError(grads));
                Ui.Call(screen, "txtGraduations_Leave", grads, EventArgs.Empty);
                Assert.Equal("10000", grads.Text);
                Assert.Equal("", errors.GetError(grads));
                Assert.Equal(10000, ((EVTADOR.Revolution.rev210.Indicator)module.Indicator).ScalesChild.Grads);
            }
        }
    }
}
